/*
 * A count, a remark and a date recorded against a stock id.
 */
using System;

namespace Dalreria.Entity
{
    public class KCBackStockInfo
    {
        public int StockID { get; set; }
        public int Backcount { get; set; }
        public string Remark { get; set; }
        public DateTime Createdate { get; set; }
    }
}

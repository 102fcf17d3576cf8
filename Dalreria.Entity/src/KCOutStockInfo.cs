/*
 * One stock-out line: transaction id, product id, count, unit price, profit, remark and date, with
 * money held as decimal.
 */
using System;

namespace Dalreria.Entity
{
    public class KCOutStockInfo
    {
        public int TransID { get; set; }
        public int Product { get; set; }
        public int OutCount { get; set; }
        public decimal OutPrice { get; set; }
        public decimal Profit { get; set; }
        public string Remark { get; set; }
        public DateTime CreateDate { get; set; }
    }
}

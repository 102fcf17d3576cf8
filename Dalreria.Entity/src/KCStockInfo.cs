/*
 * A stock-in record for a product id: count, unit price, extra spending, remark, an integer market
 * flag and date.
 */
using System;

namespace Dalreria.Entity
{
    public class KCStockInfo
    {
        public int ID { get; set; }
        public int Product { get; set; }
        public int InCount { get; set; }
        public decimal InPrice { get; set; }
        public decimal Spending { get; set; }
        public string Remark { get; set; }
        public int InMarket { get; set; }
        public DateTime CreateDate { get; set; }
    }
}

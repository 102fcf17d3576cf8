/*
 * A stock product keyed by ID with a code and name; Unit, Address and Type are integer ids, and it
 * also carries a retail price, SumCount and OutCount, an average price and a creation date.
 */
using System;

namespace Dalreria.Entity
{
    public class KCProductInfo
    {
        public int ID { get; set; }
        public string Code { get; set; }
        public string Name { get; set; }
        public int Unit { get; set; }
        public int Address { get; set; }
        public int Type { get; set; }
        public decimal RetailPrice { get; set; }
        public string Model { get; set; }
        public int SumCount { get; set; }
        public int OutCount { get; set; }
        public decimal AvgPrice { get; set; }
        public DateTime CreateDate { get; set; }
    }
}

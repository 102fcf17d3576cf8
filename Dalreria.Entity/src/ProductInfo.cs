/*
 * A product or service item: its ids and names, sale and in prices, stock counts, commission
 * settings, item flag, alert level and the time it was added.
 */
using System;

namespace Dalreria.Entity
{
    public class ProductInfo
    {
        public int Id { get; set; }
        public string ProductId { get; set; }
        public int Sortid { get; set; }
        public int ProviderId { get; set; }
        public string ProductName { get; set; }
        public string ShortName { get; set; }
        public string Unit { get; set; }
        public decimal SalePrice { get; set; }
        public decimal InPrice { get; set; }
        /// <summary>
        /// The total stock count; in the billing test 5 stocked less 2 sold gives 3, and deleting
        /// the bill returns it to 5.
        /// </summary>
        public int Store { get; set; }
        public int BuyIntegral { get; set; }
        public int SaleNum { get; set; }
        public string BrokerageType { get; set; }
        public decimal BrokerageNum { get; set; }
        public bool IsItem { get; set; }
        public string State { get; set; }
        public string Model { get; set; }
        public string Specification { get; set; }
        public string BarCode { get; set; }
        public int AlertStore { get; set; }
        /// <summary>
        /// Four per-store counts named Store1 to Store4; the stock-in test passes the column name
        /// Store1 as StorePosCol.
        /// </summary>
        public int Store1 { get; set; }
        public int Store2 { get; set; }
        public int Store3 { get; set; }
        public int Store4 { get; set; }
        public DateTime AddTime { get; set; }
    }
}

/*
 * One line of a stock document: product id, amount and unit price.
 */
using System;

namespace Dalreria.Entity
{
    public class ProductInOutItemInfo
    {
        public string ProInOutId { get; set; }
        public string ProductId { get; set; }
        public int Amount { get; set; }
        public decimal Price { get; set; }
    }
}

/*
 * One stocktake line: document id, product id, amounts before and after, and the in price.
 */
using System;

namespace Dalreria.Entity
{
    public class ProductCheckInfo
    {
        public string ProInOutId { get; set; }
        public string ProductId { get; set; }
        public int PreAmount { get; set; }
        public int AfterAmount { get; set; }
        public decimal InPrice { get; set; }
    }
}

using System;

namespace Dalreria.Entity
{
    /// <summary>
    /// Holds no reference to a BillInfo; only the BillId string ties the two. Prices and Discount
    /// are decimal.
    /// </summary>
    public class BillItemInfo
    {
        public string BillId { get; set; }
        public string ProductId { get; set; }
        public string ConsumeType { get; set; }
        public decimal InPrice { get; set; }
        public decimal SalePrice { get; set; }
        public decimal Discount { get; set; }
        public int Amount { get; set; }
        public int ProIntegral { get; set; }
        public string WorkersId { get; set; }
        public string Workers { get; set; }
        public string BrokerageType { get; set; }
        public decimal BrokerageNum { get; set; }
        public int MemberDinnerItemId { get; set; }
    }
}

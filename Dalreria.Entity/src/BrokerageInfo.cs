using System;

namespace Dalreria.Entity
{
    /// <summary>
    /// Data holder only; SalePrice and BrokerageNum are decimal, Amount an int, with no checks.
    /// </summary>
    public class BrokerageInfo
    {
        public string WorkerId { get; set; }
        public string WorkerName { get; set; }
        public string BillId { get; set; }
        public string ProductId { get; set; }
        public decimal SalePrice { get; set; }
        public string BrokerageType { get; set; }
        public decimal BrokerageNum { get; set; }
        public int Amount { get; set; }
        public DateTime AddTime { get; set; }
    }
}

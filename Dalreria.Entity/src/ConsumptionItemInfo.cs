/*
 * A consumption item with a name, a decimal price, an integer deletion flag and a service type id.
 */
using System;

namespace Dalreria.Entity
{
    public class ConsumptionItemInfo
    {
        public int Id { get; set; }
        public string ConsumptionName { get; set; }
        public decimal ConsumptionMoney { get; set; }
        public int IsDel { get; set; }
        public int ServiceTypeId { get; set; }
    }
}

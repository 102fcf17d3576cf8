/*
 * One product line of a package, linked by DinnerId and ProductId, with its discount, times count,
 * package type and optional time-limit settings.
 */
using System;

namespace Dalreria.Entity
{
    public class DinnerItemInfo
    {
        public int Id { get; set; }
        public int DinnerId { get; set; }
        public string ProductId { get; set; }
        public double Discount { get; set; }
        public int Times { get; set; }
        public string DinnerType { get; set; }
        public int TimeLimitArea { get; set; }
        public int TimeLimit { get; set; }
        public string TimeLimitType { get; set; }
    }
}

/*
 * A package definition: its name and decimal price, a validity length given as a number plus a
 * type string, a mark and a remark.
 */
using System;

namespace Dalreria.Entity
{
    public class DinnerInfo
    {
        public int Id { get; set; }
        public string DinnerName { get; set; }
        public decimal DinnerPrice { get; set; }
        public string EffectTimeType { get; set; }
        public int EffectTime { get; set; }
        public int DinnerMark { get; set; }
        public string DinnerRemark { get; set; }
    }
}

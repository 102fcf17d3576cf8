using System;

namespace Dalreria.Entity
{
    /// <summary>
    /// Data holder only. AwakeTime and AddTime default to DateTime.MinValue, never null.
    /// </summary>
    public class AwakeInfo
    {
        public int AwakeId { get; set; }
        public string VipCode { get; set; }
        public string CarNum { get; set; }
        public string Status { get; set; }
        public string Type { get; set; }
        public DateTime AwakeTime { get; set; }
        public string Content { get; set; }
        public string Result { get; set; }
        public DateTime AddTime { get; set; }
    }
}

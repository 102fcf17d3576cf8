using System;

namespace Dalreria.Entity
{
    /// <summary>
    /// Data holder only; numeric fields default to zero when unset.
    /// </summary>
    public class BaseDataInfo
    {
        public int Id { get; set; }
        public int ParentId { get; set; }
        public int Value { get; set; }
        public string Text { get; set; }
        public decimal Money { get; set; }
        public int Count { get; set; }
        public int Servicetypeid { get; set; }
    }
}

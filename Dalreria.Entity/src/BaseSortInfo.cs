using System;

namespace Dalreria.Entity
{
    /// <summary>
    /// Data holder only; ParentId is an int, so unset means zero, not null.
    /// </summary>
    public class BaseSortInfo
    {
        public int Id { get; set; }
        public string SortName { get; set; }
        public int ParentId { get; set; }
        public string SortType { get; set; }
        public int SettingType { get; set; }
    }
}

using System;

namespace Dalreria.Entity
{
    /// <summary>
    /// Plain property bag; nothing checks Name or Pass when set.
    /// </summary>
    public class AdminInfo
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string Pass { get; set; }
        public bool IsWeb { get; set; }
    }
}

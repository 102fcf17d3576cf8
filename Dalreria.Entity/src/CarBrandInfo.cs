using System;

namespace Dalreria.Entity
{
    /// <summary>
    /// Data holder only; BrandName stays null until something sets it.
    /// </summary>
    public class CarBrandInfo
    {
        public int Id { get; set; }
        public string BrandName { get; set; }
    }
}

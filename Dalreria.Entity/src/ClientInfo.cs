using System;

namespace Dalreria.Entity
{
    /// <summary>
    /// Data holder only. Money amounts are decimal, but DisCount is double and Rate is float, so
    /// mixing them in arithmetic needs explicit casts. IsDel is an int, not a bool; unset dates
    /// stay DateTime.MinValue.
    /// </summary>
    public class ClientInfo
    {
        public int ID { get; set; }
        public string Name { get; set; }
        public string VipCode { get; set; }
        public string CarLicence { get; set; }
        public string Mobile { get; set; }
        public double DisCount { get; set; }
        public int TransactionCount { get; set; }
        public decimal FullMoney { get; set; }
        public decimal Money { get; set; }
        public decimal YesMoney { get; set; }
        public decimal NoMoney { get; set; }
        public DateTime RecentDate { get; set; }
        public DateTime Safe { get; set; }
        public DateTime YearCensor { get; set; }
        public DateTime MaintainDate { get; set; }
        public int ClientSource { get; set; }
        public int Integral { get; set; }
        public int Rating { get; set; }
        public int IsDel { get; set; }
        public DateTime Birthday { get; set; }
        public string QQ { get; set; }
        public string Email { get; set; }
        public string Company { get; set; }
        public string CarBrand { get; set; }
        public string EngineNumber { get; set; }
        public string Mileage { get; set; }
        public string Lav { get; set; }
        public float Rate { get; set; }
        public DateTime CreateDate { get; set; }
    }
}

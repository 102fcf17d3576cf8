using System;

namespace Dalreria.Entity
{
    /// <summary>
    /// Data holder only. BillId is a string key, unlike the int Id of most entities. Money fields
    /// are decimal; unset DateTime fields such as PayTime stay DateTime.MinValue rather than null.
    /// </summary>
    public class BillInfo
    {
        public string BillId { get; set; }
        public string CardId { get; set; }
        public string CarNum { get; set; }
        public string FavourType { get; set; }
        public decimal NeedPay { get; set; }
        public decimal RealPay { get; set; }
        public decimal OwedMoney { get; set; }
        public int Integral { get; set; }
        public string CarDescr { get; set; }
        public DateTime CarInTime { get; set; }
        public DateTime CarOutTime { get; set; }
        public DateTime AddTime { get; set; }
        public DateTime PayTime { get; set; }
        public string BillState { get; set; }
        public string CarInWorker { get; set; }
        public int Kilometer { get; set; }
        public string Fuel { get; set; }
        public string CarBrand { get; set; }
        public string CarModel { get; set; }
        public string EngNum { get; set; }
        public string PayType { get; set; }
        public int PayIntegral { get; set; }
        public string Remark { get; set; }
        public string SaleStore { get; set; }
        public string ProductInOutId { get; set; }
    }
}

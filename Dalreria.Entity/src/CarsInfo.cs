using System;

namespace Dalreria.Entity
{
    /// <summary>
    /// Data holder only. HaveAgentAwake and HaveYearCheck are plain flags; AgentTime and
    /// YearCheckDate keep DateTime.MinValue when unset, and nothing here ties a flag to its date.
    /// </summary>
    public class CarsInfo
    {
        public int Id { get; set; }
        public string CarNum { get; set; }
        public string CardId { get; set; }
        public string CarBrand { get; set; }
        public string CarModel { get; set; }
        public string CarColor { get; set; }
        public string CompanyName { get; set; }
        public string CarFrameNum { get; set; }
        public string EngNum { get; set; }
        public int RunKilo { get; set; }
        public string DriverName { get; set; }
        public string PhoneNum { get; set; }
        public string Remark { get; set; }
        public int AgentId { get; set; }
        public bool HaveAgentAwake { get; set; }
        public DateTime AgentTime { get; set; }
        public bool HaveYearCheck { get; set; }
        public DateTime YearCheckDate { get; set; }
        public int Consumetimes { get; set; }
        public decimal ConsumeMoney { get; set; }
        public DateTime BuyCarDate { get; set; }
        public DateTime AddTime { get; set; }
        public string State { get; set; }
    }
}

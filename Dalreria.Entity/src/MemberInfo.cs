/*
 * A member card record: identity and contact fields, visit count and total spent, debt, stored
 * value, discount and password.
 */
using System;

namespace Dalreria.Entity
{
    public class MemberInfo
    {
        public int Id { get; set; }
        public string CardId { get; set; }
        public string Name { get; set; }
        public int SortId { get; set; }
        public string State { get; set; }
        public string ShortName { get; set; }
        public string Sex { get; set; }
        public int Mark { get; set; }
        /// <summary>
        /// The package test reads 2 here after one saved bill.
        /// </summary>
        public int ConsumeTime { get; set; }
        public decimal ConsumePrice { get; set; }
        public bool HaveBrithAwake { get; set; }
        public DateTime BrithTime { get; set; }
        public string QQ { get; set; }
        public string Email { get; set; }
        public string TelNum { get; set; }
        public string Address { get; set; }
        public decimal OwedMoney { get; set; }
        public DateTime AddTime { get; set; }
        public string Remark { get; set; }
        /// <summary>
        /// The stored card balance; in the billing test a card-paid bill of 300.00 takes it from
        /// 500 to 200, and deleting that bill restores 500.
        /// </summary>
        public decimal Value { get; set; }
        public decimal Discount { get; set; }
        public string Pwd { get; set; }
    }
}

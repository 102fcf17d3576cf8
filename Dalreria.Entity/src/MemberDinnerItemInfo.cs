/*
 * A member's own copy of one package item, tied to the card, the package and the sale that bought
 * it.
 */
using System;

namespace Dalreria.Entity
{
    public class MemberDinnerItemInfo
    {
        public int Id { get; set; }
        public string CardId { get; set; }
        public int DinnerId { get; set; }
        public int DinnerSaleId { get; set; }
        public string ProductId { get; set; }
        /// <summary>
        /// This is a string; the package test stores 10 remaining uses here and reads 9 back after
        /// one billed use.
        /// </summary>
        public string LastTime { get; set; }
        public double Discount { get; set; }
        public string DinnerType { get; set; }
        public int TimeLimitArea { get; set; }
        public int TimeLimit { get; set; }
        public string TimeLimitType { get; set; }
    }
}

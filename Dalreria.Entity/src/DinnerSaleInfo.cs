/*
 * A package sold to a card: what was paid and when, its end time, a pay mark, and the cancel flag
 * with its refund amount, mark and time.
 */
using System;

namespace Dalreria.Entity
{
    public class DinnerSaleInfo
    {
        /// <summary>
        /// The id that CreateDinnerSale returns is what the member's package items carry as
        /// DinnerSaleId.
        /// </summary>
        public int Id { get; set; }
        public string CardId { get; set; }
        public int DinnerId { get; set; }
        public decimal RealPay { get; set; }
        public DateTime AddTime { get; set; }
        public DateTime EndTime { get; set; }
        public int PayMark { get; set; }
        public bool IsCancel { get; set; }
        public decimal CancelPay { get; set; }
        public int CancelMark { get; set; }
        public DateTime CancelTime { get; set; }
        public bool IsValuePay { get; set; }
    }
}

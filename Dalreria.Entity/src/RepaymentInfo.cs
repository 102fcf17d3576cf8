/*
 * A client's repayment: Money and PreMoney amounts, a remark and a date.
 */
using System;

namespace Dalreria.Entity
{
    public class RepaymentInfo
    {
        public int Id { get; set; }
        public int ClientId { get; set; }
        public decimal Money { get; set; }
        public decimal PreMoney { get; set; }
        public string Remark { get; set; }
        public DateTime CreateDate { get; set; }
    }
}

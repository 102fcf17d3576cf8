/*
 * A money record for a client id with Money and BeforeMoney amounts, a favour type, a remark and a
 * date; the billing test adds one of 500 before a card-paid bill.
 */
using System;

namespace Dalreria.Entity
{
    public class FullMoneyInfo
    {
        public int Id { get; set; }
        public int ClientId { get; set; }
        public decimal Money { get; set; }
        public decimal BeforeMoney { get; set; }
        public string FavourType { get; set; }
        public string Remark { get; set; }
        public DateTime CreateDate { get; set; }
    }
}

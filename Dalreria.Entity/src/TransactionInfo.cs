/*
 * A transaction row for a client: parent id, item id, amount, money with YesMoney and NoMoney
 * amounts, dates, remark, deletion flag, and staff and number card ids.
 */
using System;

namespace Dalreria.Entity
{
    public class TransactionInfo
    {
        public int ID { get; set; }
        public int ClientID { get; set; }
        public int ParentID { get; set; }
        public int Item { get; set; }
        public int Amount { get; set; }
        public decimal Money { get; set; }
        public decimal YesMoney { get; set; }
        public decimal NoMoney { get; set; }
        public DateTime TransactionDate { get; set; }
        public string Remark { get; set; }
        public int IsDel { get; set; }
        public DateTime CreateDate { get; set; }
        public int StaffID { get; set; }
        public int NumberCardId { get; set; }
    }
}

/*
 * An income or expense entry: direction as a string, category id, amount, remark, admin id, a
 * string object id and time.
 */
using System;

namespace Dalreria.Entity
{
    public class MoneyInOutInfo
    {
        public int Id { get; set; }
        public string InOut { get; set; }
        public int SortId { get; set; }
        public decimal Money { get; set; }
        public string Remark { get; set; }
        public int Adminid { get; set; }
        public string ObjectId { get; set; }
        public DateTime AddTime { get; set; }
    }
}

/*
 * A times card held by a client, tied to a transaction and a card item, with Count and OverCount,
 * an end date and a creation date.
 */
using System;

namespace Dalreria.Entity
{
    public class NumberCardInfo
    {
        public int Id { get; set; }
        public int ClientId { get; set; }
        public int TransactionId { get; set; }
        public int NumberCardItem { get; set; }
        public int Count { get; set; }
        public int OverCount { get; set; }
        public DateTime EndDate { get; set; }
        public DateTime CreateDate { get; set; }
    }
}

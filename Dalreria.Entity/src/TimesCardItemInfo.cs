/*
 * A times card product: its name, price, deletion flag and a count.
 */
using System;

namespace Dalreria.Entity
{
    public class TimesCardItemInfo
    {
        public int Id { get; set; }
        public string TimesCardName { get; set; }
        public decimal TimesCardMoney { get; set; }
        public int IsDel { get; set; }
        public int Count { get; set; }
    }
}

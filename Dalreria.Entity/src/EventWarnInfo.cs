/*
 * An event id with three integer levels: First, Second and Third.
 */
using System;

namespace Dalreria.Entity
{
    public class EventWarnInfo
    {
        public int EventId { get; set; }
        public int First { get; set; }
        public int Second { get; set; }
        public int Third { get; set; }
    }
}

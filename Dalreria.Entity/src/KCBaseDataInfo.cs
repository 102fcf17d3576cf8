/*
 * A generic lookup row with a parent id for nesting, an integer value, text, and name and phone
 * fields.
 */
using System;

namespace Dalreria.Entity
{
    public class KCBaseDataInfo
    {
        public int Id { get; set; }
        public int ParentId { get; set; }
        public int Value { get; set; }
        public string Text { get; set; }
        public string Name { get; set; }
        public string Phone { get; set; }
    }
}

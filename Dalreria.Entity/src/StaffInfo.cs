/*
 * A staff member id and name.
 */
using System;

namespace Dalreria.Entity
{
    public class StaffInfo
    {
        public int ID { get; set; }
        public string Name { get; set; }
    }
}

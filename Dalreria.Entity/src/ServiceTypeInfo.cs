/*
 * A service type id and its name.
 */
using System;

namespace Dalreria.Entity
{
    public class ServiceTypeInfo
    {
        public int ID { get; set; }
        public string Name { get; set; }
    }
}

/*
 * An insurer's name, address and phone, with an IsSys flag.
 */
using System;

namespace Dalreria.Entity
{
    public class InsurerInfo
    {
        public int Id { get; set; }
        public string InsurerName { get; set; }
        public string InsurerAddress { get; set; }
        public string InsurerTel { get; set; }
        public bool IsSys { get; set; }
    }
}

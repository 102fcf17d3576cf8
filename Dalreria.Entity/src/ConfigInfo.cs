/*
 * One row of system settings: a short key name, a display name, an in-use flag and two text
 * values.
 */
using System;

namespace Dalreria.Entity
{
    public class ConfigInfo
    {
        public int Id { get; set; }
        public string ConfigShortName { get; set; }
        public string ConfigName { get; set; }
        public bool ConfigInUse { get; set; }
        public string ConfigValue1 { get; set; }
        public string ConfigValue2 { get; set; }
    }
}

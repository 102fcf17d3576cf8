/*
 * A discount scheme: its name, two decimal amounts, a remark, a sort number and a type string.
 */
using System;

namespace Dalreria.Entity
{
    public class FavourInfo
    {
        public int Id { get; set; }
        public string FavourName { get; set; }
        public decimal IReal { get; set; }
        public decimal Favour { get; set; }
        public string Remark { get; set; }
        public int Sort { get; set; }
        public string Type { get; set; }
    }
}

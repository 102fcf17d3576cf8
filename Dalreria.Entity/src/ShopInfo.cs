/*
 * The shop's details: name, province and city, address, phone, fax, QQ, the manager's name and
 * mobile, and a bill style string.
 */
using System;

namespace Dalreria.Entity
{
    public class ShopInfo
    {
        public int Id { get; set; }
        public string ShopName { get; set; }
        public string Province { get; set; }
        public string City { get; set; }
        public string ShopAddress { get; set; }
        public string ShopPhone { get; set; }
        public string ShopFax { get; set; }
        public string ShopQQ { get; set; }
        public string ManagerName { get; set; }
        public string ManagerMobile { get; set; }
        public string BillStyle { get; set; }
    }
}

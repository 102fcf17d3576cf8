/*
 * A supplier with name, address, phone, bank card and remark.
 */
using System;

namespace Dalreria.Entity
{
    public class ProviderInfo
    {
        public int Id { get; set; }
        public string ProviderName { get; set; }
        public string ProviderAddress { get; set; }
        public string ProviderTel { get; set; }
        public string BankCard { get; set; }
        public string Remark { get; set; }
    }
}

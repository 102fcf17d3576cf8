/*
 * A stock document header whose string InOutId is what its item lines carry as ProInOutId, for
 * example RK100 in the billing test; it records the type, worker, provider, kinds, total, time and
 * store positions.
 */
using System;

namespace Dalreria.Entity
{
    public class ProductInOutInfo
    {
        public string InOutId { get; set; }
        public string Type { get; set; }
        public string InOutType { get; set; }
        public string WorkerId { get; set; }
        public int ProviderId { get; set; }
        public int ProductKinds { get; set; }
        public decimal AllPrice { get; set; }
        public DateTime AddTime { get; set; }
        public string Remark { get; set; }
        /// <summary>
        /// The billing test fills StorePos with a store name and StorePosCol with a column name
        /// such as Store1.
        /// </summary>
        public string StorePos { get; set; }
        public string StorePosCol { get; set; }
        public string StorePosColArrive { get; set; }
        public int OldTransid { get; set; }
    }
}

/*
 * Single shared settings object whose store name is read from the database's shop info on every
 * access; nothing is cached.
 */
using Dalreria.Data;

namespace CRM
{
    /// <summary>
    /// 用户设置
    /// </summary>
    public class UserConfig
    {
        private static readonly UserConfig instance = new UserConfig();

        private UserConfig()
        {
        }

        public static UserConfig Instance
        {
            get { return instance; }
        }

        /// <summary>
        /// 门店名称
        /// </summary>
        public string StoreNameFirst
        {
            get { return DatabaseProvider.GetInstance().GetShopInfo().ShopName; }
        }
    }
}

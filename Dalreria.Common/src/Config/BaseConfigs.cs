/*
 * Reads appSettings with fallbacks: a missing or empty key yields the given default. The database
 * folder falls back to the AppDomain DataDirectory value and then to the program folder. The
 * connection string's |DataDirectory| token is replaced by that folder plus a slash.
 */
using System;
using System.Configuration;

namespace Dalreria.Config
{
    /// <summary>
    /// 基本设置 (CRM.exe.config 的 appSettings)
    /// </summary>
    public class BaseConfigs
    {
        private static string Setting(string key, string defValue)
        {
            string value = ConfigurationManager.AppSettings[key];
            return string.IsNullOrEmpty(value) ? defValue : value;
        }

        /// <summary>
        /// 表前缀
        /// </summary>
        public static string GetTablePrefix
        {
            get { return Setting("TablePrefix", "crm_"); }
        }

        /// <summary>
        /// 数据库所在目录, 未设置时为 DataDirectory 或程序目录
        /// </summary>
        public static string GetLanDestinationPath
        {
            get
            {
                string path = Setting("LanDestinationPath", AppDomain.CurrentDomain.GetData("DataDirectory") as string);
                // Trailing slashes are trimmed so the added "/" is not doubled. For example,
                // "D:\data\" becomes "D:\data", then "D:\data/access_db.config" in the default
                // string.
                return (string.IsNullOrEmpty(path) ? AppDomain.CurrentDomain.BaseDirectory : path).TrimEnd('/', '\\');
            }
        }

        /// <summary>
        /// 数据库连接字符串, |DataDirectory| 为数据库所在目录
        /// </summary>
        public static string GetDBConnectString
        {
            get
            {
                return Setting("ConnectionString", "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=|DataDirectory|access_db.config;")
                    .Replace("|DataDirectory|", GetLanDestinationPath + "/");
            }
        }
    }
}

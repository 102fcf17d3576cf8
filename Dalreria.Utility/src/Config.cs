/*
 * Reads the program's name, Chinese names, version, version date and API URL from appSettings
 * once, into the single shared instance returned by GetInstance. Save writes one appSettings key
 * back to the executable's config file.
 */
using System;
using System.Configuration;

namespace Dalreria.Utility
{
    /// <summary>
    /// 软件信息 (CRM.exe.config 的 appSettings)
    /// </summary>
    [Serializable]
    public sealed class Config
    {
        /// <summary>
        /// Created on the first GetInstance call; the fields are read only then, so Save updates
        /// the file and later AppSettings reads but never these fields.
        /// </summary>
        private static Config m_config = null;

        public string name;
        public string chineseName;
        public string kcchineseName;
        public string version;
        public string versionDate;
        public string apiurl;

        private Config()
        {
            name = ConfigurationManager.AppSettings["Name"];
            chineseName = ConfigurationManager.AppSettings["ChineseName"];
            kcchineseName = ConfigurationManager.AppSettings["KCChineseName"];
            version = ConfigurationManager.AppSettings["Version"];
            versionDate = ConfigurationManager.AppSettings["VersionDate"];
            apiurl = ConfigurationManager.AppSettings["APIUrl"];
        }

        public static Config GetInstance()
        {
            if (m_config == null)
                m_config = new Config();
            return m_config;
        }

        /// <summary>
        /// 保存一项设置到程序配置文件
        /// </summary>
        public void Save(string key, string value)
        {
            System.Configuration.Configuration cfg = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
            // Adds the key when it is absent, otherwise overwrites its value.
            if (cfg.AppSettings.Settings[key] == null)
                cfg.AppSettings.Settings.Add(key, value);
            else
                cfg.AppSettings.Settings[key].Value = value;
            cfg.Save(ConfigurationSaveMode.Modified);
            // Drops the cached section so that the next AppSettings read sees the saved value.
            ConfigurationManager.RefreshSection("appSettings");
        }
    }
}

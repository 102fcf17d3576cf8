/*
 * Holds process-wide application state behind one lazily created instance: the startup folder, key
 * and IV strings, the main and current forms, and settings read through Config.GetInstance(). The
 * setters for the two Chinese names and the version update the Config object and also call
 * Config.Save with a setting name, so each change reaches both memory and storage. The name,
 * version date and API URL are read-only here.
 */
using System;
using System.Windows.Forms;

namespace Dalreria.Utility
{
    [Serializable]
    public sealed class Context
    {

        /// <summary>
        /// The constructor is private, so instances come only from GetInstance.
        /// </summary>
        private Context(){
            
        }

        /// <summary>
        /// Each access fetches Config.GetInstance() again instead of storing it, so this class
        /// keeps no Config reference of its own.
        /// </summary>
        private Config config
        {
            get
            {
                return Config.GetInstance();
            }
        }

        private static Context m_context=null;

        /// <summary>
        /// Creates the instance on the first call and returns that same object on every later call.
        /// </summary>
        public static Context GetInstance()
        {
            if (m_context == null)
            {
                m_context=new Context();
            }
            return m_context;
        }

        /// <summary>
        /// 应用程序根目录 *\bin\**
        /// </summary>
        public string appPath
        {
            get
            {
                // m_appPath starts empty, so the first read fills it from Application.StartupPath
                // and later reads return the cached value.
                if (m_appPath == string.Empty)
                {
                    m_appPath = Application.StartupPath;
                }
                return m_appPath;
            }
        }

        private string m_IV="YOUR_ENCRYPTION_IV";
        public string key
        {
            get
            {
                return m_key;
            }
        }

        public string IV
        {
            get
            {
                return m_IV;
            }
        }
        private string m_key="YOUR_ENCRYPTION_KEY";

        

        private string m_appPath="";
        
        private Form m_mainForm = null;
        private Form m_currentForm = null;
        
        /// <summary>
        /// These are plain holders with no checks. Both start null and return whatever form was
        /// last assigned.
        /// </summary>
        public Form mainForm
        {
            get
            {
                return m_mainForm;
            }
            set
            {
                m_mainForm = value;
            }
        }
        
        public Form currentForm
        {
            get
            {
                return m_currentForm;
            }
            set
            {
                m_currentForm = value;
            }
        }

        /// <summary>
        /// 软件名称
        /// </summary>
        public string softName
        {
            get
            {
                return config.name;
            }
        }

        /// <summary>
        /// 系统中文名称
        /// </summary>
        public string softChineseName
        {
            get
            {
                return config.chineseName;
            }
            set
            {
                config.chineseName = value;
                // The in-memory value is set before Save, so later reads through this property
                // already return the new name.
                config.Save("ChineseName", value);
            }
        }

        /// <summary>
        /// 系统中文名称
        /// </summary>
        public string softKCChineseName
        {
            get
            {
                return config.kcchineseName;
            }
            set
            {
                config.kcchineseName = value;
                config.Save("KCChineseName", value);
            }
        }

        /// <summary>
        /// 软件版本
        /// </summary>
        public string softVersion
        {
            get
            {
                return config.version;
            }
            set
            {
                config.version=value;
                config.Save("Version", value);
            }
        }

        /// <summary>
        /// 版本日期
        /// </summary>
        public string softVersionDate
        {
            // There is no setter here, so the version date changes only through Config.
            get
            {
                return config.versionDate;
            }
        }

        /// <summary>
        /// WEBAPI访问地址
        /// </summary>
        public string APIUrl
        {
            get
            {
                return config.apiurl;
            }
        }
    }
}

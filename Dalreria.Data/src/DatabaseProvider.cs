using System;

namespace Dalreria.Data
{
    /// <summary>
    /// 数据提供者工厂, 返回 Dalreria.Data.Access.DataProvider
    /// </summary>
    public class DatabaseProvider
    {
        private DatabaseProvider()
        { }

        private static IDataProvider _instance = null;
        private static readonly object lockHelper = new object();

        public static IDataProvider GetInstance()
        {
            if (_instance == null)
            {
                // Double-checked locking makes sure only one instance is created even when the
                // first calls race.
                lock (lockHelper)
                {
                    // Passing true makes a missing assembly or type throw here instead of
                    // returning null.
                    if (_instance == null)
                        _instance = (IDataProvider)Activator.CreateInstance(Type.GetType("Dalreria.Data.Access.DataProvider, Dalreria.Data.Access", true));
                }
            }
            return _instance;
        }
    }
}

using System;
using System.Data;
using System.Data.Common;
using System.Data.OleDb;

namespace Dalreria.Data.Access
{
    /// <summary>
    /// Access数据库的IDbProvider
    /// </summary>
    public class DbProvider : IDbProvider
    {
        /// <summary>
        /// All ADO.NET objects for this provider come from the shared OleDb factory.
        /// </summary>
        public DbProviderFactory Instance()
        {
            return OleDbFactory.Instance;
        }

        /// <summary>
        /// Left empty because the Access backend runs no stored procedures, so there are no
        /// parameters to derive.
        /// </summary>
        public void DeriveParameters(IDbCommand cmd)
        {
            //Access没有存储过程
        }

        /// <summary>
        /// DbType参数中为OleDbType代码
        /// </summary>
        public DbParameter MakeParam(string ParamName, DbType DbType, Int32 Size)
        {
            // DbType holds an OleDbType code and is cast back, not mapped. DbType.Boolean (3)
            // becomes OleDbType.Integer. Size <= 0 leaves the size to OleDb.
            if (Size > 0)
                return new OleDbParameter(ParamName, (OleDbType)DbType, Size);
            return new OleDbParameter(ParamName, (OleDbType)DbType);
        }

        public bool IsFullTextSearchEnabled()
        {
            return false;
        }

        public bool IsCompactDatabase()
        {
            return true;
        }

        public bool IsBackupDatabase()
        {
            return false;
        }

        public string GetLastIdSql()
        {
            // @@IDENTITY returns the last autonumber created on the same connection, so it must
            // run on the connection that did the insert.
            return "SELECT @@IDENTITY";
        }

        public bool IsDbOptimize()
        {
            return false;
        }

        public bool IsShrinkData()
        {
            return false;
        }

        public bool IsStoreProc()
        {
            return false;
        }
    }

    /// <summary>
    /// 数据访问助手类
    /// </summary>
    public class DbHelper : Dalreria.Data.DbHelper
    {
    }
}

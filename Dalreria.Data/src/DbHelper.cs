using System;
using System.Data;
using System.Data.Common;
using System.Data.OleDb;

using Dalreria.Config;

namespace Dalreria.Data
{
    /// <summary>
    /// 数据访问助手类, 命令与参数由数据库的IDbProvider生成
    /// </summary>
    public class DbHelper
    {
        /// <summary>
        /// Created once on first use of Provider, then shared by all calls.
        /// </summary>
        private static IDbProvider m_provider = null;
        private static DbProviderFactory m_factory = null;
        private static readonly object lockHelper = new object();

        /// <summary>
        /// 数据库连接字符串
        /// </summary>
        public static string ConnectionString
        {
            // Read from BaseConfigs each time OpenConnection runs; this class keeps no copy.
            get { return BaseConfigs.GetDBConnectString; }
        }

        /// <summary>
        /// 数据库的IDbProvider (Dalreria.Data.Access.DbProvider)
        /// </summary>
        public static IDbProvider Provider
        {
            get
            {
                if (m_provider == null)
                {
                    // The outer test skips the lock once set; the inner one stops a thread that
                    // waited here from creating a second provider.
                    lock (lockHelper)
                    {
                        // throwOnError is true: a missing type or assembly throws, and m_provider
                        // stays null so the next call retries.
                        if (m_provider == null)
                            m_provider = (IDbProvider)Activator.CreateInstance(Type.GetType("Dalreria.Data.Access.DbProvider, Dalreria.Data.Access", true));
                    }
                }
                return m_provider;
            }
        }

        /// <summary>
        /// DbFactory实例
        /// </summary>
        public static DbProviderFactory Factory
        {
            get
            {
                if (m_factory == null)
                    m_factory = Provider.Instance();
                return m_factory;
            }
        }

        #region 参数
        /// <summary>
        /// 生成输入参数, dbType中为OleDbType代码
        /// </summary>
        public static DbParameter MakeInParam(string ParamName, DbType DbType, int Size, object Value)
        {
            DbParameter param = Provider.MakeParam(ParamName, DbType, Size);
            param.Direction = ParameterDirection.Input;
            // ADO.NET treats a null Value as no value supplied; DBNull.Value sends SQL NULL.
            param.Value = Value == null ? DBNull.Value : Value;
            return param;
        }

        public static DbParameter MakeInParam(string ParamName, OleDbType DbType, int Size, object Value)
        {
            // The cast keeps the number: OleDbType.Integer, 3, becomes (DbType)3, the number of
            // DbType.Boolean, so the value stands for an OleDbType code.
            return MakeInParam(ParamName, (DbType)DbType, Size, Value);
        }
        #endregion

        #region 内部方法
        private static DbCommand PrepareCommand(DbConnection connection, DbTransaction transaction, CommandType commandType, string commandText, DbParameter[] commandParameters)
        {
            DbCommand command = Factory.CreateCommand();
            command.Connection = connection;
            command.CommandText = commandText;
            command.CommandType = commandType;
            if (transaction != null)
                command.Transaction = transaction;
            if (commandParameters != null)
            {
                foreach (DbParameter p in commandParameters)
                {
                    // Null entries are skipped; the rest keep array order, which OleDb binds by
                    // position.
                    if (p != null)
                        command.Parameters.Add(p);
                }
            }
            return command;
        }

        /// <summary>
        /// Returns an open connection that the caller must close or dispose.
        /// </summary>
        private static DbConnection OpenConnection()
        {
            DbConnection connection = Factory.CreateConnection();
            connection.ConnectionString = ConnectionString;
            connection.Open();
            return connection;
        }
        #endregion

        #region ExecuteNonQuery
        public static int ExecuteNonQuery(CommandType commandType, string commandText, params DbParameter[] commandParameters)
        {
            using (DbConnection connection = OpenConnection())
            {
                return ExecuteNonQuery(connection, null, commandType, commandText, commandParameters);
            }
        }

        /// <summary>
        /// Uses the transaction's own connection, which must be open; a null transaction throws.
        /// </summary>
        public static int ExecuteNonQuery(DbTransaction transaction, CommandType commandType, string commandText, params DbParameter[] commandParameters)
        {
            return ExecuteNonQuery(transaction.Connection, transaction, commandType, commandText, commandParameters);
        }

        private static int ExecuteNonQuery(DbConnection connection, DbTransaction transaction, CommandType commandType, string commandText, DbParameter[] commandParameters)
        {
            using (DbCommand cmd = PrepareCommand(connection, transaction, commandType, commandText, commandParameters))
            {
                try
                {
                    return cmd.ExecuteNonQuery();
                }
                finally
                {
                    // Emptied so these parameters can join another command; one already in a
                    // collection cannot be added to a second.
                    cmd.Parameters.Clear();
                }
            }
        }
        #endregion

        #region ExecuteReader
        /// <summary>
        /// 返回DbDataReader, 关闭它时关闭其连接
        /// </summary>
        public static DbDataReader ExecuteReader(CommandType commandType, string commandText, params DbParameter[] commandParameters)
        {
            DbConnection connection = OpenConnection();
            try
            {
                using (DbCommand cmd = PrepareCommand(connection, null, commandType, commandText, commandParameters))
                {
                    try
                    {
                        // CloseConnection ties the connection to the reader: closing the reader
                        // closes it.
                        return cmd.ExecuteReader(CommandBehavior.CloseConnection);
                    }
                    finally
                    {
                        cmd.Parameters.Clear();
                    }
                }
            }
            catch
            {
                // Only on failure; a returned reader owns the connection.
                connection.Close();
                throw;
            }
        }
        #endregion

        #region ExecuteScalar
        public static object ExecuteScalar(CommandType commandType, string commandText, params DbParameter[] commandParameters)
        {
            using (DbConnection connection = OpenConnection())
            {
                return ExecuteScalar(connection, null, commandType, commandText, commandParameters);
            }
        }

        public static object ExecuteScalar(DbTransaction transaction, CommandType commandType, string commandText, params DbParameter[] commandParameters)
        {
            return ExecuteScalar(transaction.Connection, transaction, commandType, commandText, commandParameters);
        }

        private static object ExecuteScalar(DbConnection connection, DbTransaction transaction, CommandType commandType, string commandText, DbParameter[] commandParameters)
        {
            using (DbCommand cmd = PrepareCommand(connection, transaction, commandType, commandText, commandParameters))
            {
                try
                {
                    return cmd.ExecuteScalar();
                }
                finally
                {
                    cmd.Parameters.Clear();
                }
            }
        }

        /// <summary>
        /// 返回第一行第一列的字符串, 无值时返回""
        /// </summary>
        public static string ExecuteScalarToStr(CommandType commandType, string commandText, params DbParameter[] commandParameters)
        {
            object ec = ExecuteScalar(commandType, commandText, commandParameters);
            // null means no row, DBNull.Value a NULL column; both give an empty string.
            return ec == null || ec == DBNull.Value ? "" : ec.ToString();
        }
        #endregion

        #region ExecuteDataset
        public static DataSet ExecuteDataset(string commandText)
        {
            return ExecuteDataset(CommandType.Text, commandText, null);
        }

        public static DataSet ExecuteDataset(CommandType commandType, string commandText, params DbParameter[] commandParameters)
        {
            using (DbConnection connection = OpenConnection())
            using (DbCommand cmd = PrepareCommand(connection, null, commandType, commandText, commandParameters))
            {
                try
                {
                    DbDataAdapter da = Factory.CreateDataAdapter();
                    da.SelectCommand = cmd;
                    DataSet ds = new DataSet();
                    // Fill reads every row before the using blocks close the connection, so the
                    // DataSet stays usable.
                    da.Fill(ds);
                    return ds;
                }
                finally
                {
                    cmd.Parameters.Clear();
                }
            }
        }
        #endregion
    }
}

// Stand-in for System.Data.OleDb on an Access (Jet) file: Mono has no OleDb and there is no Jet engine here.
// These types hand each command on to SQLite through Mono.Data.Sqlite; the Data Source of the Jet connection
// string is a SQLite file. Compiled into Dalreria.Data.Access on systems other than Windows.
using System;
using System.Data;
using System.Data.Common;
using System.Data.OleDb;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    /// <summary>
    /// Jet connection over a SQLite file (WAL, busy timeout, deferred transactions).
    /// </summary>
    public sealed class OleDbConnection : DbConnection
    {
        private string connectionString = "";
        private SqliteConnection inner;
        internal OleDbTransaction ActiveTransaction;

        static OleDbConnection()
        {
            JetFunctions.Register();
        }

        public OleDbConnection()
        {
        }

        public OleDbConnection(string connectionString)
        {
            ConnectionString = connectionString;
        }

        internal SqliteConnection Inner
        {
            get { return inner; }
        }

        public override string ConnectionString
        {
            get { return connectionString; }
            set { connectionString = value ?? ""; }
        }

        /// <summary>
        /// The file named by "Data Source" in the Jet connection string.
        /// </summary>
        public override string DataSource
        {
            get
            {
                DbConnectionStringBuilder b = new DbConnectionStringBuilder();
                b.ConnectionString = connectionString;
                object path;
                return b.TryGetValue("Data Source", out path) ? path.ToString() : "";
            }
        }

        public override string Database
        {
            get { return DataSource; }
        }

        public override string ServerVersion
        {
            // A fixed version string, not read from any engine.
            get { return "04.00.0000"; }
        }

        public override ConnectionState State
        {
            get { return inner == null ? ConnectionState.Closed : ConnectionState.Open; }
        }

        public override void Open()
        {
            if (inner != null)
                return;
            string path = DataSource;
            if (!IO.File.Exists(path))
                throw new InvalidOperationException("Could not find file '" + path + "'.");
            // Mono.Data.Sqlite sets the journal mode on each open: WAL lets a reader stay open while another connection writes
            inner = new SqliteConnection("Data Source=" + path + ";Version=3;Journal Mode=WAL;Default Timeout=30;");
            inner.Open();
            using (SqliteCommand cmd = inner.CreateCommand())
            {
                cmd.CommandText = "PRAGMA busy_timeout=30000;";
                cmd.ExecuteNonQuery();
            }
        }

        public override void Close()
        {
            if (inner == null)
                return;
            if (ActiveTransaction != null)
                ActiveTransaction.Dispose();
            inner.Close();
            inner.Dispose();
            inner = null;
        }

        public override void ChangeDatabase(string databaseName)
        {
            throw new NotSupportedException();
        }

        public new OleDbTransaction BeginTransaction()
        {
            return (OleDbTransaction)BeginDbTransaction(IsolationLevel.ReadCommitted);
        }

        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel)
        {
            if (inner == null)
                throw new InvalidOperationException("The connection is closed.");
            // The isolation level is only recorded: every transaction starts with BEGIN DEFERRED,
            // whatever level is asked for.
            ActiveTransaction = new OleDbTransaction(this, isolationLevel);
            return ActiveTransaction;
        }

        protected override DbCommand CreateDbCommand()
        {
            return new OleDbCommand(null, this);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                Close();
            base.Dispose(disposing);
        }
    }

    /// <summary>
    /// Jet-like transaction: BEGIN DEFERRED, so other connections may write until this one does.
    /// </summary>
    public sealed class OleDbTransaction : DbTransaction
    {
        private OleDbConnection connection;
        private readonly IsolationLevel isolationLevel;

        internal OleDbTransaction(OleDbConnection connection, IsolationLevel isolationLevel)
        {
            this.connection = connection;
            this.isolationLevel = isolationLevel;
            Run("BEGIN DEFERRED");
        }

        private void Run(string sql)
        {
            using (SqliteCommand cmd = connection.Inner.CreateCommand())
            {
                cmd.CommandText = sql;
                cmd.ExecuteNonQuery();
            }
        }

        protected override DbConnection DbConnection
        {
            get { return connection; }
        }

        public override IsolationLevel IsolationLevel
        {
            get { return isolationLevel; }
        }

        private void End(string sql)
        {
            if (connection == null)
                throw new InvalidOperationException("This OleDbTransaction has completed; it is no longer usable.");
            OleDbConnection c = connection;
            connection = null;
            c.ActiveTransaction = null;
            if (c.Inner != null)
                using (SqliteCommand cmd = c.Inner.CreateCommand())
                {
                    cmd.CommandText = sql;
                    cmd.ExecuteNonQuery();
                }
        }

        public override void Commit()
        {
            End("COMMIT");
        }

        public override void Rollback()
        {
            End("ROLLBACK");
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && connection != null)
                Rollback();
            base.Dispose(disposing);
        }
    }

    /// <summary>
    /// Factory of the stand-in's types.
    /// </summary>
    public sealed class OleDbFactory : DbProviderFactory
    {
        /// <summary>
        /// CreateParameter is not overridden, so it gives null from DbProviderFactory, unlike
        /// OleDb's factory, which gives an OleDbParameter.
        /// </summary>
        public static readonly OleDbFactory Instance = new OleDbFactory();

        private OleDbFactory()
        {
        }

        public override DbConnection CreateConnection()
        {
            return new OleDbConnection();
        }

        public override DbCommand CreateCommand()
        {
            return new OleDbCommand();
        }

        public override DbDataAdapter CreateDataAdapter()
        {
            return new OleDbDataAdapter();
        }
    }

    /// <summary>
    /// Fills DataSets through OleDbCommand.
    /// </summary>
    public sealed class OleDbDataAdapter : DbDataAdapter
    {
    }
}

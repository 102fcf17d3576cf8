// Stand-in for System.Data.OleDb (see OleDbConnection.cs): commands, parameters and the data reader.
// Jet SQL is rewritten for SQLite at execution time (JetSql) and @name markers are bound by position, as Jet does.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Globalization;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    /// <summary>
    /// Jet command run on SQLite.
    /// </summary>
    public sealed class OleDbCommand : DbCommand
    {
        private OleDbConnection connection;
        private OleDbTransaction transaction;
        private readonly OleDbParameterCollection parameters = new OleDbParameterCollection();

        public OleDbCommand()
        {
        }

        public OleDbCommand(string cmdText, OleDbConnection connection)
        {
            CommandText = cmdText;
            this.connection = connection;
        }

        public override string CommandText { get; set; }
        /// <summary>
        /// CommandTimeout and CommandType are kept but never passed on to SQLite, so the text
        /// always runs as plain SQL.
        /// </summary>
        public override int CommandTimeout { get; set; }
        public override CommandType CommandType { get; set; }
        public override bool DesignTimeVisible { get; set; }
        public override UpdateRowSource UpdatedRowSource { get; set; }

        protected override DbConnection DbConnection
        {
            get { return connection; }
            set { connection = (OleDbConnection)value; }
        }

        protected override DbTransaction DbTransaction
        {
            get { return transaction; }
            set { transaction = (OleDbTransaction)value; }
        }

        protected override DbParameterCollection DbParameterCollection
        {
            get { return parameters; }
        }

        public new OleDbParameterCollection Parameters
        {
            get { return parameters; }
        }

        /// <summary>
        /// Does nothing here, so a running command cannot be cancelled.
        /// </summary>
        public override void Cancel()
        {
        }

        public override void Prepare()
        {
        }

        protected override DbParameter CreateDbParameter()
        {
            return new OleDbParameter();
        }

        /// <summary>
        /// Rewrites the Jet SQL and binds the parameters by the position of each distinct marker.
        /// </summary>
        private SqliteCommand Build()
        {
            // The command's Transaction is never checked or passed on. OleDb throws when the
            // connection has a pending transaction that the command does not name, but here the
            // command simply runs inside that transaction.
            if (connection == null || connection.Inner == null)
                throw new InvalidOperationException("ExecuteReader requires an open and available Connection.");
            List<string> names;
            SqliteCommand cmd = connection.Inner.CreateCommand();
            cmd.CommandText = JetSql.Translate(CommandText, out names);
            if (names.Count > parameters.Count)
                throw new InvalidOperationException("No value given for one or more required parameters.");
            for (int i = 0; i < names.Count; i++)
                cmd.Parameters.Add(new SqliteParameter(names[i], ToSqlite((OleDbParameter)parameters[i])));
            return cmd;
        }

        private static object ToSqlite(OleDbParameter p)
        {
            object v = p.Value;
            if (v == null || v == DBNull.Value)
                return DBNull.Value;
            if (v is DateTime)
                return JetFunctions.FormatDate((DateTime)v);
            if (v is bool)
                return (bool)v ? 1 : 0;
            if (v is decimal || v is float)
                return Convert.ToDouble(v);
            if (v is Enum)
                return Convert.ToInt32(v);
            if (p.OleDbType == OleDbType.Date && v is string)
            {
                DateTime d;
                if (DateTime.TryParse((string)v, out d))
                    return JetFunctions.FormatDate(d);
            }
            if (p.OleDbType == OleDbType.Boolean && !(v is string))
                return Convert.ToBoolean(v) ? 1 : 0;
            return v;
        }

        public override int ExecuteNonQuery()
        {
            using (SqliteCommand cmd = Build())
                return cmd.ExecuteNonQuery();
        }

        public override object ExecuteScalar()
        {
            using (DbDataReader dr = ExecuteDbDataReader(CommandBehavior.Default))
                return dr.Read() && dr.FieldCount > 0 ? dr.GetValue(0) : null;
        }

        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior)
        {
            SqliteCommand cmd = Build();
            // Only CloseConnection is honored among the behaviors; SingleRow, SchemaOnly and the
            // rest are ignored.
            return new OleDbDataReader(cmd.ExecuteReader(), cmd, (behavior & CommandBehavior.CloseConnection) != 0 ? connection : null);
        }
    }

    public sealed class OleDbParameter : DbParameter
    {
        /// <summary>
        /// DbType and OleDbType are not linked here, and setting Value never sets the type. In
        /// OleDb the two are kept in step, and the type is inferred from the value.
        /// </summary>
        private OleDbType oleDbType = OleDbType.VarWChar;

        public OleDbParameter()
        {
            Direction = ParameterDirection.Input;
        }

        public OleDbParameter(string name, OleDbType dataType) : this()
        {
            ParameterName = name;
            oleDbType = dataType;
        }

        public OleDbParameter(string name, OleDbType dataType, int size) : this(name, dataType)
        {
            Size = size;
        }

        public OleDbType OleDbType
        {
            get { return oleDbType; }
            set { oleDbType = value; }
        }

        public override DbType DbType { get; set; }
        public override ParameterDirection Direction { get; set; }
        public override bool IsNullable { get; set; }
        public override string ParameterName { get; set; }
        public override int Size { get; set; }
        public override string SourceColumn { get; set; }
        public override bool SourceColumnNullMapping { get; set; }
        public override DataRowVersion SourceVersion { get; set; }
        public override object Value { get; set; }

        public override void ResetDbType()
        {
            oleDbType = OleDbType.VarWChar;
        }
    }

    public sealed class OleDbParameterCollection : DbParameterCollection
    {
        private readonly List<DbParameter> items = new List<DbParameter>();

        public override int Count { get { return items.Count; } }
        public override object SyncRoot { get { return items; } }

        public override int Add(object value)
        {
            items.Add((DbParameter)value);
            return items.Count - 1;
        }

        public override void AddRange(Array values)
        {
            foreach (object v in values)
                Add(v);
        }

        public override void Clear()
        {
            items.Clear();
        }

        public override bool Contains(object value)
        {
            return items.Contains((DbParameter)value);
        }

        public override bool Contains(string value)
        {
            return IndexOf(value) >= 0;
        }

        public override void CopyTo(Array array, int index)
        {
            ((ICollection)items).CopyTo(array, index);
        }

        public override IEnumerator GetEnumerator()
        {
            return items.GetEnumerator();
        }

        public override int IndexOf(object value)
        {
            return items.IndexOf((DbParameter)value);
        }

        public override int IndexOf(string parameterName)
        {
            return items.FindIndex(p => string.Equals(p.ParameterName, parameterName, StringComparison.OrdinalIgnoreCase));
        }

        public override void Insert(int index, object value)
        {
            items.Insert(index, (DbParameter)value);
        }

        public override void Remove(object value)
        {
            items.Remove((DbParameter)value);
        }

        public override void RemoveAt(int index)
        {
            items.RemoveAt(index);
        }

        public override void RemoveAt(string parameterName)
        {
            RemoveAt(IndexOf(parameterName));
        }

        protected override DbParameter GetParameter(int index)
        {
            return items[index];
        }

        protected override DbParameter GetParameter(string parameterName)
        {
            // A name that is not in the collection throws ArgumentOutOfRangeException from the
            // list here, where OleDb throws IndexOutOfRangeException.
            return items[IndexOf(parameterName)];
        }

        protected override void SetParameter(int index, DbParameter value)
        {
            items[index] = value;
        }

        protected override void SetParameter(string parameterName, DbParameter value)
        {
            items[IndexOf(parameterName)] = value;
        }
    }

    /// <summary>
    /// Reader that gives what Jet gives: Int32 for whole numbers (SQLite gives Int64).
    /// </summary>
    public sealed class OleDbDataReader : DbDataReader
    {
        private readonly SqliteDataReader inner;
        private readonly SqliteCommand command;
        private readonly OleDbConnection closeConnection;

        internal OleDbDataReader(SqliteDataReader inner, SqliteCommand command, OleDbConnection closeConnection)
        {
            this.inner = inner;
            this.command = command;
            this.closeConnection = closeConnection;
        }

        private static object Jet(object v)
        {
            if (v is long)
            {
                long l = (long)v;
                if (l >= int.MinValue && l <= int.MaxValue)
                    return (int)l;
            }
            return v;
        }

        private static Type Jet(Type t)
        {
            return t == typeof(long) ? typeof(int) : t;
        }

        public override object this[int ordinal] { get { return GetValue(ordinal); } }
        public override object this[string name] { get { return GetValue(GetOrdinal(name)); } }
        public override int Depth { get { return 0; } }
        public override int FieldCount { get { return inner.FieldCount; } }
        public override bool HasRows { get { return inner.HasRows; } }
        public override bool IsClosed { get { return inner.IsClosed; } }
        public override int RecordsAffected { get { return inner.RecordsAffected; } }

        public override void Close()
        {
            if (inner.IsClosed)
                return;
            inner.Close();
            command.Dispose();
            if (closeConnection != null)
                closeConnection.Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                Close();
            base.Dispose(disposing);
        }

        public override bool Read() { return inner.Read(); }
        public override bool NextResult() { return inner.NextResult(); }
        public override string GetName(int ordinal) { return inner.GetName(ordinal); }
        public override int GetOrdinal(string name) { return inner.GetOrdinal(name); }
        public override string GetDataTypeName(int ordinal) { return inner.GetDataTypeName(ordinal); }
        public override Type GetFieldType(int ordinal) { return Jet(inner.GetFieldType(ordinal)); }
        public override bool IsDBNull(int ordinal) { return inner.IsDBNull(ordinal); }
        public override IEnumerator GetEnumerator() { return new DbEnumerator(this); }

        public override object GetValue(int ordinal)
        {
            return Jet(inner.GetValue(ordinal));
        }

        public override int GetValues(object[] values)
        {
            int n = Math.Min(values.Length, FieldCount);
            for (int i = 0; i < n; i++)
                values[i] = GetValue(i);
            return n;
        }

        public override DataTable GetSchemaTable()
        {
            DataTable t = inner.GetSchemaTable();
            foreach (DataRow r in t.Rows)
                if (r["DataType"] is Type)
                    r["DataType"] = Jet((Type)r["DataType"]);
            return t;
        }

        public override bool GetBoolean(int ordinal) { return Convert.ToBoolean(GetValue(ordinal)); }
        public override byte GetByte(int ordinal) { return Convert.ToByte(GetValue(ordinal)); }
        public override char GetChar(int ordinal) { return Convert.ToChar(GetValue(ordinal)); }
        public override DateTime GetDateTime(int ordinal) { return Convert.ToDateTime(GetValue(ordinal)); }
        public override decimal GetDecimal(int ordinal) { return Convert.ToDecimal(GetValue(ordinal)); }
        public override double GetDouble(int ordinal) { return Convert.ToDouble(GetValue(ordinal)); }
        public override float GetFloat(int ordinal) { return Convert.ToSingle(GetValue(ordinal)); }
        public override Guid GetGuid(int ordinal) { return inner.GetGuid(ordinal); }
        public override short GetInt16(int ordinal) { return Convert.ToInt16(GetValue(ordinal)); }
        public override int GetInt32(int ordinal) { return Convert.ToInt32(GetValue(ordinal)); }
        public override long GetInt64(int ordinal) { return Convert.ToInt64(GetValue(ordinal)); }
        public override string GetString(int ordinal) { return Convert.ToString(GetValue(ordinal), CultureInfo.InvariantCulture); }

        public override long GetBytes(int ordinal, long dataOffset, byte[] buffer, int bufferOffset, int length)
        {
            return inner.GetBytes(ordinal, dataOffset, buffer, bufferOffset, length);
        }

        public override long GetChars(int ordinal, long dataOffset, char[] buffer, int bufferOffset, int length)
        {
            return inner.GetChars(ordinal, dataOffset, buffer, bufferOffset, length);
        }
    }
}

// Stand-in for SQL Server: an ADO.NET provider (factory, connection, command, reader, transaction) that runs the app's T-SQL on SQLite.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Globalization;
using System.IO;
using System.Linq;
using Mono.Data.Sqlite;

namespace Stubs.SqlServer
{
    public sealed class StandInProviderFactory : DbProviderFactory
    {
        public static readonly StandInProviderFactory Instance = new StandInProviderFactory();
        public override DbConnection CreateConnection() => new StandInConnection();
        public override DbCommand CreateCommand() => new StandInCommand();
        public override DbParameter CreateParameter() => new SqlParameter();
        public override DbConnectionStringBuilder CreateConnectionStringBuilder() => new DbConnectionStringBuilder();
    }

    /// <summary>Connection string "Data Source=|DataDirectory|OSS.db": a SQLite file; |DataDirectory| comes from the AppDomain.</summary>
    public sealed class StandInConnection : DbConnection
    {
        string connectionString = "";
        internal SqliteConnection Inner;

        public StandInConnection() { }
        public StandInConnection(string connectionString) { ConnectionString = connectionString; }

        public override string ConnectionString { get => connectionString; set => connectionString = value ?? ""; }
        public override string Database => Path.GetFileNameWithoutExtension(DataSource);
        /// <summary>
        /// Returns a fixed version string, whereas SqlConnection reports the version of the server
        /// it is connected to.
        /// </summary>
        public override string ServerVersion => "11.00.0000";
        public override ConnectionState State => Inner?.State ?? ConnectionState.Closed;
        protected override DbProviderFactory DbProviderFactory => StandInProviderFactory.Instance;

        public override string DataSource
        {
            get
            {
                var b = new DbConnectionStringBuilder { ConnectionString = connectionString };
                var file = (b.TryGetValue("Data Source", out var v) ? v as string : null) ?? "";
                if (file.StartsWith("|DataDirectory|", StringComparison.OrdinalIgnoreCase))
                {
                    var dir = AppDomain.CurrentDomain.GetData("DataDirectory") as string ?? Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "App_Data");
                    file = Path.Combine(dir, file.Substring("|DataDirectory|".Length).TrimStart('\\', '/'));
                }
                return file;
            }
        }

        /// <summary>
        /// Opens the SQLite file named by the Data Source key and throws if that file is missing,
        /// where SqlConnection connects to a server.
        /// </summary>
        public override void Open()
        {
            if (State == ConnectionState.Open) throw new InvalidOperationException("The connection is already open.");
            var file = DataSource;
            if (!File.Exists(file)) throw new InvalidOperationException("Database file '" + file + "' not found: create it with scripts/create-db.sh.");
            Inner = new SqliteConnection("Data Source=" + file + ";Enlist=N;Default Timeout=30");
            Inner.Open();
            OnStateChange(new StateChangeEventArgs(ConnectionState.Closed, ConnectionState.Open));
        }

        public override void Close()
        {
            if (Inner == null) return;
            Inner.Dispose();
            Inner = null;
            OnStateChange(new StateChangeEventArgs(ConnectionState.Open, ConnectionState.Closed));
        }

        protected override void Dispose(bool disposing) { if (disposing) Close(); base.Dispose(disposing); }
        /// <summary>
        /// Does nothing in this stub, whereas SqlConnection switches to the named database.
        /// </summary>
        public override void ChangeDatabase(string databaseName) { }
        /// <summary>
        /// Ignores the transaction, whereas SqlConnection enlists in it.
        /// </summary>
        public override void EnlistTransaction(System.Transactions.Transaction transaction) { }
        /// <summary>
        /// Ignores the requested isolation level and begins SQLite's own transaction, whereas
        /// SqlConnection begins the transaction at the level asked for.
        /// </summary>
        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel) => new StandInTransaction(this, Inner.BeginTransaction());
        protected override DbCommand CreateDbCommand() => new StandInCommand { Connection = this };
    }

    public sealed class StandInTransaction : DbTransaction
    {
        readonly StandInConnection connection;
        internal readonly SqliteTransaction Inner;
        internal StandInTransaction(StandInConnection connection, SqliteTransaction inner) { this.connection = connection; Inner = inner; }
        protected override DbConnection DbConnection => connection;
        /// <summary>
        /// Always reports Serializable, whereas SqlTransaction reports the level it was begun with.
        /// </summary>
        public override IsolationLevel IsolationLevel => IsolationLevel.Serializable;
        public override void Commit() => Inner.Commit();
        public override void Rollback() => Inner.Rollback();
        protected override void Dispose(bool disposing) { if (disposing) Inner.Dispose(); base.Dispose(disposing); }
    }

    /// <summary>Takes SqlParameters (or any DbParameter); binds them to SQLite when the command runs.</summary>
    public sealed class StandInCommand : DbCommand
    {
        readonly StandInParameterCollection parameters = new StandInParameterCollection();
        public override string CommandText { get; set; }
        public override int CommandTimeout { get; set; } = 30;
        public override CommandType CommandType { get; set; } = CommandType.Text;
        public override bool DesignTimeVisible { get; set; }
        public override UpdateRowSource UpdatedRowSource { get; set; }
        protected override DbConnection DbConnection { get; set; }
        protected override DbTransaction DbTransaction { get; set; }
        protected override DbParameterCollection DbParameterCollection => parameters;
        /// <summary>
        /// Cancel does nothing here, whereas SqlCommand tries to stop the running command. Prepare
        /// also does nothing, whereas SqlCommand prepares the statement on the server.
        /// </summary>
        public override void Cancel() { }
        public override void Prepare() { }
        protected override DbParameter CreateDbParameter() => new SqlParameter();

        public override int ExecuteNonQuery()
        {
            using (var r = ExecuteDbDataReader(CommandBehavior.Default)) { while (r.NextResult()) { } return r.RecordsAffected; }
        }

        public override object ExecuteScalar()
        {
            using (var r = ExecuteDbDataReader(CommandBehavior.Default)) return r.Read() ? r.GetValue(0) : null;
        }

        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior)
        {
            var connection = (StandInConnection)Connection ?? throw new InvalidOperationException("Connection is not set.");
            if (connection.State != ConnectionState.Open) throw new InvalidOperationException("The connection is not open.");
            var transaction = (Transaction as StandInTransaction)?.Inner;
            // A StoredProcedure command runs statements built from the command's __procedures
            // entry and its parameter names, not a procedure body kept on a server.
            var statements = CommandType == CommandType.StoredProcedure
                ? Procedures.Statements(connection.Inner, CommandText, parameters.Select(p => p.ParameterName.TrimStart('@')).ToList())
                : TSql.Translate(CommandText);
            int affected = -1;
            for (int i = 0; ; i++)
            {
                var command = new SqliteCommand(i < statements.Count ? statements[i] : "SELECT 0 WHERE 0", connection.Inner, transaction) { CommandTimeout = CommandTimeout };
                foreach (DbParameter p in parameters)
                    if (command.CommandText.IndexOf("@" + p.ParameterName.TrimStart('@'), StringComparison.OrdinalIgnoreCase) >= 0)
                        command.Parameters.Add(new SqliteParameter("@" + p.ParameterName.TrimStart('@'), ToSqlite(p.Value)));
                // Every statement except the last runs immediately and only adds to the
                // affected-row count, so only the last statement's rows can be read. SQL Server
                // instead returns one result set for each SELECT in a batch.
                if (i >= statements.Count - 1) return new StandInDataReader(command, affected);
                using (command) { int n = command.ExecuteNonQuery(); if (n >= 0) affected = Math.Max(affected, 0) + n; }
            }
        }

        /// <summary>bool as 1/0, DateTime as sortable text (the format SQLite's strftime('%f') gives), decimal as a number.</summary>
        internal static object ToSqlite(object v)
        {
            switch (v)
            {
                case null: return DBNull.Value;
                case bool b: return b ? 1L : 0L;
                case DateTime d: return d.ToString("yyyy-MM-dd HH:mm:ss.fff", CultureInfo.InvariantCulture);
                case DateTimeOffset o: return o.DateTime.ToString("yyyy-MM-dd HH:mm:ss.fff", CultureInfo.InvariantCulture);
                case decimal m: return (double)m;
                case float f: return (double)f;
                case Guid g: return g.ToString();
                case Enum e: return Convert.ToInt64(e);
                default: return v;
            }
        }
    }

    public sealed class StandInParameterCollection : DbParameterCollection, IEnumerable<DbParameter>
    {
        readonly List<DbParameter> items = new List<DbParameter>();
        public override int Count => items.Count;
        public override object SyncRoot => items;
        public override int Add(object value) { items.Add((DbParameter)value); return items.Count - 1; }
        public override void AddRange(Array values) { foreach (var v in values) Add(v); }
        public override void Clear() => items.Clear();
        public override bool Contains(object value) => items.Contains((DbParameter)value);
        public override bool Contains(string value) => IndexOf(value) >= 0;
        public override void CopyTo(Array array, int index) => ((ICollection)items).CopyTo(array, index);
        public override IEnumerator GetEnumerator() => items.GetEnumerator();
        IEnumerator<DbParameter> IEnumerable<DbParameter>.GetEnumerator() => items.GetEnumerator();
        public override int IndexOf(object value) => items.IndexOf((DbParameter)value);
        public override int IndexOf(string name) => items.FindIndex(p => string.Equals(p.ParameterName.TrimStart('@'), name.TrimStart('@'), StringComparison.OrdinalIgnoreCase));
        public override void Insert(int index, object value) => items.Insert(index, (DbParameter)value);
        public override void Remove(object value) => items.Remove((DbParameter)value);
        public override void RemoveAt(int index) => items.RemoveAt(index);
        public override void RemoveAt(string name) => items.RemoveAt(IndexOf(name));
        protected override DbParameter GetParameter(int index) => items[index];
        protected override DbParameter GetParameter(string name) => items[IndexOf(name)];
        protected override void SetParameter(int index, DbParameter value) => items[index] = value;
        protected override void SetParameter(string name, DbParameter value) => items[IndexOf(name)] = value;
    }

    /// <summary>Reads values back through the column's declared SQL Server type; GetOrdinal throws on an unknown column.</summary>
    public sealed class StandInDataReader : DbDataReader
    {
        readonly SqliteCommand command;
        readonly SqliteDataReader inner;
        readonly int affectedBefore;
        internal StandInDataReader(SqliteCommand command, int affectedBefore) { this.command = command; inner = command.ExecuteReader(); this.affectedBefore = affectedBefore; }

        static Type DeclaredType(string declared)
        {
            var t = (declared ?? "").ToLowerInvariant();
            int paren = t.IndexOf('(');
            switch (paren >= 0 ? t.Substring(0, paren).Trim() : t.Trim())
            {
                case "bit": return typeof(bool);
                case "tinyint": return typeof(byte);
                case "smallint": return typeof(short);
                case "int": return typeof(int);
                case "bigint": case "integer": return typeof(long);
                case "decimal": case "numeric": case "money": return typeof(decimal);
                case "float": return typeof(double);
                case "real": return typeof(float);
                case "datetime2": case "datetime": case "date": return typeof(DateTime);
                case "nvarchar": case "varchar": case "nchar": case "char": case "text": case "ntext": return typeof(string);
                default: return null;
            }
        }

        static object To(object v, Type t)
        {
            if (v == null || v is DBNull || t == null || v.GetType() == t) return v;
            if (t == typeof(DateTime)) return DateTime.Parse(Convert.ToString(v, CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
            if (t == typeof(bool) && v is string s) return s == "1" || s.Equals("true", StringComparison.OrdinalIgnoreCase);
            return Convert.ChangeType(v, t, CultureInfo.InvariantCulture);
        }

        public override object GetValue(int i) => Get(i, DeclaredType(inner.GetDataTypeName(i)));
        T Get<T>(int i) => (T)Get(i, typeof(T));

        /// <summary>A decimal keeps its column's scale, as SQL Server returns it (decimal(18,2): 2500 reads 2500.00).</summary>
        object Get(int i, Type t)
        {
            var v = To(inner.GetValue(i), t);
            var declared = inner.GetDataTypeName(i) ?? "";
            int comma = declared.IndexOf(',');
            if (v is decimal d && comma > 0 && int.TryParse(declared.Substring(comma + 1).TrimEnd(')', ' '), out var scale))
                v = Math.Round(d, scale) + new decimal(0, 0, 0, false, (byte)scale);
            return v;
        }

        public override bool GetBoolean(int i) => Get<bool>(i);
        public override byte GetByte(int i) => Get<byte>(i);
        public override char GetChar(int i) => Get<char>(i);
        public override DateTime GetDateTime(int i) => Get<DateTime>(i);
        public override decimal GetDecimal(int i) => Get<decimal>(i);
        public override double GetDouble(int i) => Get<double>(i);
        public override float GetFloat(int i) => Get<float>(i);
        public override Guid GetGuid(int i) => Guid.Parse(GetString(i));
        public override short GetInt16(int i) => Get<short>(i);
        public override int GetInt32(int i) => Get<int>(i);
        public override long GetInt64(int i) => Get<long>(i);
        public override string GetString(int i) => Get<string>(i);
        public override long GetBytes(int i, long offset, byte[] buffer, int bufferOffset, int length) => inner.GetBytes(i, offset, buffer, bufferOffset, length);
        public override long GetChars(int i, long offset, char[] buffer, int bufferOffset, int length) => inner.GetChars(i, offset, buffer, bufferOffset, length);
        public override string GetDataTypeName(int i) => inner.GetDataTypeName(i);
        public override Type GetFieldType(int i) => DeclaredType(inner.GetDataTypeName(i)) ?? inner.GetFieldType(i);
        public override string GetName(int i) => inner.GetName(i);
        public override int GetValues(object[] values) { int n = Math.Min(values.Length, FieldCount); for (int i = 0; i < n; i++) values[i] = GetValue(i); return n; }
        public override bool IsDBNull(int i) => inner.IsDBNull(i);
        public override int FieldCount => inner.FieldCount;
        public override object this[int i] => GetValue(i);
        public override object this[string name] => GetValue(GetOrdinal(name));
        public override bool HasRows => inner.HasRows;
        public override bool IsClosed => inner.IsClosed;
        public override int Depth => 0;
        public override int RecordsAffected => inner.RecordsAffected < 0 ? affectedBefore : Math.Max(affectedBefore, 0) + inner.RecordsAffected;
        public override bool Read() => inner.Read();
        public override bool NextResult() => inner.NextResult();
        public override IEnumerator GetEnumerator() => new DbEnumerator(this);
        public override void Close() { inner.Close(); command.Dispose(); }
        public override DataTable GetSchemaTable() => inner.GetSchemaTable();

        public override int GetOrdinal(string name)
        {
            for (int i = 0; i < inner.FieldCount; i++)
                if (string.Equals(inner.GetName(i), name, StringComparison.OrdinalIgnoreCase)) return i;
            throw new IndexOutOfRangeException("No column named '" + name + "' in the result.");
        }
    }
}

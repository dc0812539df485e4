// Stand-in for SQL Server Compact (System.Data.SqlServerCe), which no registry serves and which
// needs Windows. It hands the work on to System.Data.SQLite: the .sdf file is an SQLite file at
// the same path; of the connection string only Data Source is kept (Password is ignored).
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SQLite;

namespace System.Data.SqlServerCe
{
    public class SqlCeConnection : IDisposable
    {
        internal readonly SQLiteConnection Inner = new SQLiteConnection();
        string connectionString;

        public SqlCeConnection() { }
        public SqlCeConnection(string connectionString) { ConnectionString = connectionString; }

        public string ConnectionString
        {
            get { return connectionString; }
            set
            {
                connectionString = value;
                var source = new DbConnectionStringBuilder { ConnectionString = value }["Data Source"];
                Inner.ConnectionString = "Data Source=" + source;
            }
        }

        public ConnectionState State => Inner.State;
        public void Open() { Inner.Open(); }
        public void Close() { Inner.Close(); }
        public SqlCeTransaction BeginTransaction() { return new SqlCeTransaction(Inner.BeginTransaction()); }
        public void Dispose() { Inner.Dispose(); }
    }

    public class SqlCeTransaction
    {
        readonly SQLiteTransaction inner;
        internal SqlCeTransaction(SQLiteTransaction inner) { this.inner = inner; }
        public void Commit() { inner.Commit(); }
        public void Rollback() { inner.Rollback(); }
    }

    public class SqlCeCommand : IDisposable
    {
        internal readonly SQLiteCommand Inner;
        SqlCeConnection connection;

        public SqlCeCommand(string commandText, SqlCeConnection connection)
        {
            Inner = new SQLiteCommand(commandText);
            Connection = connection;
            Parameters = new SqlCeParameterCollection(Inner);
        }

        public SqlCeConnection Connection
        {
            get { return connection; }
            set { connection = value; Inner.Connection = value?.Inner; }
        }

        public SqlCeParameterCollection Parameters { get; }
        public void Prepare() { Inner.Prepare(); }
        public int ExecuteNonQuery() { return Inner.ExecuteNonQuery(); }
        public object ExecuteScalar() { return Inner.ExecuteScalar(); }
        public void Dispose() { Inner.Dispose(); }
    }

    public class SqlCeParameterCollection
    {
        readonly SQLiteCommand command;
        internal SqlCeParameterCollection(SQLiteCommand command) { this.command = command; }

        static readonly Dictionary<SqlDbType, DbType> Types = new Dictionary<SqlDbType, DbType>
        {
            { SqlDbType.BigInt, DbType.Int64 }, { SqlDbType.Int, DbType.Int32 }, { SqlDbType.Float, DbType.Double },
            { SqlDbType.Decimal, DbType.Decimal }, { SqlDbType.DateTime, DbType.DateTime }, { SqlDbType.NVarChar, DbType.String },
        };

        /// <summary>
        /// Add returns an SQLiteParameter here, where SqlCeParameterCollection returns a
        /// SqlCeParameter. A SqlDbType outside the six mapped types, such as Bit, throws
        /// KeyNotFoundException in this stub, while SQL Server Compact accepts it.
        /// </summary>
        public SQLiteParameter Add(string name, SqlDbType type) { return command.Parameters.Add(name, Types[type]); }
        public SQLiteParameter Add(string name, SqlDbType type, int size) { return command.Parameters.Add(name, Types[type], size); }
        public SQLiteParameter AddWithValue(string name, object value) { return command.Parameters.AddWithValue(name, value); }
        public void Clear() { command.Parameters.Clear(); }
        public SQLiteParameter this[int index] => command.Parameters[index];
        public SQLiteParameter this[string name] => command.Parameters[name];
    }

    public class SqlCeDataAdapter : IDisposable
    {
        readonly SQLiteDataAdapter inner;
        public SqlCeDataAdapter(SqlCeCommand command) { inner = new SQLiteDataAdapter(command.Inner); }
        public SqlCeDataAdapter(string commandText, SqlCeConnection connection) { inner = new SQLiteDataAdapter(commandText, connection.Inner); }
        public int Fill(DataTable table) { return inner.Fill(table); }
        public void Dispose() { inner.Dispose(); }
    }
}

// Stand-in for the phone's SQL Server Compact engine, which LINQ to SQL drives for the app's local database: it hands
// every call on to SQLite (Mono.Data.Sqlite). Only what LINQ to SQL calls in its SQL CE mode is here.
using System;
using System.Collections;
using System.Data;
using System.Data.Common;
using System.IO;
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    public sealed class SqlCeProviderFactory : DbProviderFactory
    {
        public static readonly SqlCeProviderFactory Instance = new SqlCeProviderFactory();
        /// <summary>
        /// Only CreateConnection is overridden, so CreateCommand, CreateParameter and the other
        /// factory methods keep the DbProviderFactory defaults and return null, whereas the real
        /// SQL CE factory returns its own objects.
        /// </summary>
        public override DbConnection CreateConnection() => new SqlCeConnection();
    }

    public class SqlCeEngine
    {
        private readonly string dataSource;
        public SqlCeEngine(string connectionString) { dataSource = new SqliteConnectionStringBuilder(connectionString).DataSource; }

        public void CreateDatabase()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(dataSource));
            // SqliteConnection.CreateFile creates an empty file and overwrites one already there,
            // whereas the real SqlCeEngine.CreateDatabase throws when the database file exists;
            // the folder is created first so a new path works.
            SqliteConnection.CreateFile(dataSource);
        }
    }

    public class SqlCeConnection : DbConnection
    {
        internal readonly SqliteConnection Sqlite = new SqliteConnection();
        public override string ConnectionString { get => Sqlite.ConnectionString; set => Sqlite.ConnectionString = value; }
        public override string Database => Sqlite.Database;
        public override string DataSource => new SqliteConnectionStringBuilder(ConnectionString).DataSource;
        /// <summary>
        /// Reports the SQLite library version, not a SQL Server Compact version number.
        /// </summary>
        public override string ServerVersion => Sqlite.ServerVersion;
        public override ConnectionState State => Sqlite.State;
        public override void ChangeDatabase(string databaseName) => Sqlite.ChangeDatabase(databaseName);
        public override void Close() => Sqlite.Close();
        public override void Open() => Sqlite.Open();
        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel) => new SqlCeTransaction(this, Sqlite.BeginTransaction(isolationLevel));
        protected override DbCommand CreateDbCommand() => new SqlCeCommand { Connection = this };
    }

    public class SqlCeTransaction : DbTransaction
    {
        private readonly SqlCeConnection connection;
        internal readonly SqliteTransaction Sqlite;
        internal SqlCeTransaction(SqlCeConnection connection, SqliteTransaction sqlite) { this.connection = connection; Sqlite = sqlite; }
        protected override DbConnection DbConnection => connection;
        public override IsolationLevel IsolationLevel => Sqlite.IsolationLevel;
        public override void Commit() => Sqlite.Commit();
        public override void Rollback() => Sqlite.Rollback();
    }

    public class SqlCeCommand : DbCommand
    {
        private readonly SqliteCommand sqlite = new SqliteCommand();
        private SqlCeConnection connection;
        private SqlCeTransaction transaction;
        //SQL CE preenche a coluna Timestamp a cada insert; o SQLite, com este default
        public override string CommandText { get => sqlite.CommandText; set => sqlite.CommandText = value.Replace(" Timestamp", " Binary(8) DEFAULT (randomblob(8))"); }
        public override int CommandTimeout { get => sqlite.CommandTimeout; set => sqlite.CommandTimeout = value; }
        public override CommandType CommandType { get => sqlite.CommandType; set => sqlite.CommandType = value; }
        public override bool DesignTimeVisible { get; set; }
        public override UpdateRowSource UpdatedRowSource { get; set; }
        protected override DbConnection DbConnection { get => connection; set { connection = (SqlCeConnection)value; sqlite.Connection = connection?.Sqlite; } }
        protected override DbParameterCollection DbParameterCollection => sqlite.Parameters;
        protected override DbTransaction DbTransaction { get => transaction; set { transaction = (SqlCeTransaction)value; sqlite.Transaction = transaction?.Sqlite; } }
        public override void Cancel() => sqlite.Cancel();
        protected override DbParameter CreateDbParameter() => sqlite.CreateParameter();
        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior) => new SqlCeDataReader(sqlite.ExecuteReader(behavior));
        public override int ExecuteNonQuery() => sqlite.ExecuteNonQuery();
        public override object ExecuteScalar() => sqlite.ExecuteScalar();
        public override void Prepare() => sqlite.Prepare();
    }

    public class SqlCeDataReader : DbDataReader
    {
        private readonly SqliteDataReader sqlite;
        internal SqlCeDataReader(SqliteDataReader sqlite) { this.sqlite = sqlite; }
        public override int Depth => sqlite.Depth;
        public override int FieldCount => sqlite.FieldCount;
        public override bool HasRows => sqlite.HasRows;
        public override bool IsClosed => sqlite.IsClosed;
        public override int RecordsAffected => sqlite.RecordsAffected;
        public override object this[int ordinal] => sqlite[ordinal];
        public override object this[string name] => sqlite[name];
        public override void Close() => sqlite.Close();
        public override bool GetBoolean(int ordinal) => sqlite.GetBoolean(ordinal);
        public override byte GetByte(int ordinal) => sqlite.GetByte(ordinal);
        public override long GetBytes(int ordinal, long dataOffset, byte[] buffer, int bufferOffset, int length) => sqlite.GetBytes(ordinal, dataOffset, buffer, bufferOffset, length);
        public override char GetChar(int ordinal) => sqlite.GetChar(ordinal);
        public override long GetChars(int ordinal, long dataOffset, char[] buffer, int bufferOffset, int length) => sqlite.GetChars(ordinal, dataOffset, buffer, bufferOffset, length);
        public override string GetDataTypeName(int ordinal) => sqlite.GetDataTypeName(ordinal);
        public override DateTime GetDateTime(int ordinal) => sqlite.GetDateTime(ordinal);
        public override decimal GetDecimal(int ordinal) => sqlite.GetDecimal(ordinal);
        public override double GetDouble(int ordinal) => sqlite.GetDouble(ordinal);
        public override IEnumerator GetEnumerator() => sqlite.GetEnumerator();
        public override Type GetFieldType(int ordinal) => sqlite.GetFieldType(ordinal);
        public override float GetFloat(int ordinal) => sqlite.GetFloat(ordinal);
        public override Guid GetGuid(int ordinal) => sqlite.GetGuid(ordinal);
        public override short GetInt16(int ordinal) => sqlite.GetInt16(ordinal);
        public override int GetInt32(int ordinal) => sqlite.GetInt32(ordinal);
        public override long GetInt64(int ordinal) => sqlite.GetInt64(ordinal);
        public override string GetName(int ordinal) => sqlite.GetName(ordinal);
        public override int GetOrdinal(string name) => sqlite.GetOrdinal(name);
        public override string GetString(int ordinal) => sqlite.GetString(ordinal);
        public override object GetValue(int ordinal) => sqlite.GetValue(ordinal);
        public override int GetValues(object[] values) => sqlite.GetValues(values);
        public override bool IsDBNull(int ordinal) => sqlite.IsDBNull(ordinal);
        public override bool NextResult() => sqlite.NextResult();
        public override bool Read() => sqlite.Read();
    }
}

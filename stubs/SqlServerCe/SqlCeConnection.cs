// Stand-in for Microsoft SQL Server Compact (System.Data.SqlServerCe): the connection and its
// transaction hand the work on to SQLite (Mono.Data.Sqlite); an .sdf file here is an SQLite file.
using System.Data.Common;
using System.IO;
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    /// <summary>
    /// Setting ConnectionString builds a new, closed SqliteConnection on the Data Source file with
    /// FailIfMissing=True, so Open fails when the file is absent, much as SQL Server Compact fails
    /// on a missing .sdf. Only Data Source is read here, and other keywords such as Password are
    /// dropped, whereas SQL Server Compact applies them.
    /// </summary>
    public sealed class SqlCeConnection : DbConnection
    {
        internal SqliteConnection Inner;
        private string connectionString;

        public SqlCeConnection() { }
        public SqlCeConnection(string connectionString) { ConnectionString = connectionString; }

        // The file named by "Data Source"; Windows separators are turned into this system's.
        internal static string FilePath(string connectionString)
        {
            var b = new DbConnectionStringBuilder { ConnectionString = connectionString };
            return ((string)b["Data Source"]).Replace('\\', Path.DirectorySeparatorChar);
        }

        public override string ConnectionString
        {
            get { return connectionString; }
            set { connectionString = value; Inner = new SqliteConnection("Data Source=" + FilePath(value) + ";FailIfMissing=True"); }
        }
        public override string Database { get { return ""; } }
        public override string DataSource { get { return FilePath(connectionString); } }
        public override string ServerVersion { get { return Inner.ServerVersion; } }
        public override ConnectionState State { get { return Inner == null ? ConnectionState.Closed : Inner.State; } }

        public override void Open() { Inner.Open(); }
        public override void Close() { Inner?.Close(); }
        public override void ChangeDatabase(string databaseName) { throw new NotSupportedException(); }

        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel)
        {
            return new SqlCeTransaction(this, isolationLevel == IsolationLevel.Unspecified ? Inner.BeginTransaction() : Inner.BeginTransaction(isolationLevel));
        }

        public new SqlCeCommand CreateCommand() { return new SqlCeCommand { Connection = this }; }
        protected override DbCommand CreateDbCommand() { return CreateCommand(); }

        protected override void Dispose(bool disposing)
        {
            if (disposing) Inner?.Dispose();
            base.Dispose(disposing);
        }
    }

    public sealed class SqlCeTransaction : DbTransaction
    {
        internal readonly SqliteTransaction Inner;
        private readonly SqlCeConnection connection;

        internal SqlCeTransaction(SqlCeConnection connection, SqliteTransaction inner) { this.connection = connection; Inner = inner; }

        protected override DbConnection DbConnection { get { return connection; } }
        public override IsolationLevel IsolationLevel { get { return Inner.IsolationLevel; } }
        public override void Commit() { Inner.Commit(); }
        public override void Rollback() { Inner.Rollback(); }

        protected override void Dispose(bool disposing)
        {
            if (disposing) Inner.Dispose();
            base.Dispose(disposing);
        }
    }
}

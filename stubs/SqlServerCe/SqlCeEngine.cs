// Stand-in for Microsoft SQL Server Compact (System.Data.SqlServerCe): the engine's file work
// (create, compact) done on the SQLite file.
using System.IO;
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    public sealed class SqlCeEngine : IDisposable
    {
        public SqlCeEngine(string connectionString) { LocalConnectionString = connectionString; }

        public string LocalConnectionString { get; set; }

        public void CreateDatabase()
        {
            string path = SqlCeConnection.FilePath(LocalConnectionString);
            if (File.Exists(path)) throw new IOException("The database file already exists. Database: " + path);
            SqliteConnection.CreateFile(path);
        }

        // With no destination the file is compacted in place; a destination must be a new file.
        public void Compact(string destConnectionString)
        {
            string dest = string.IsNullOrEmpty(destConnectionString) ? null : SqlCeConnection.FilePath(destConnectionString);
            if (dest != null && File.Exists(dest)) throw new IOException("The database file already exists. Database: " + dest);
            using (var con = new SqlCeConnection(LocalConnectionString))
            using (var cmd = con.CreateCommand())
            {
                con.Open();
                cmd.CommandText = "VACUUM";
                if (dest != null)
                {
                    cmd.CommandText = "VACUUM INTO @dest";
                    cmd.Parameters.Add(new SqlCeParameter("@dest", dest));
                }
                cmd.ExecuteNonQuery();
            }
        }

        public void Dispose() { }
    }
}

// Build-time tool for the SQL Server Compact stand-in: makes a new .sdf file with the stand-in
// engine and runs a script on it, batch by batch (a batch ends at a GO line).
// usage: mono MakeSdf.exe script.sql out.sdf
using System.Data.SqlServerCe;
using System.IO;
using System.Text.RegularExpressions;

static class MakeSdf
{
    static void Main(string[] args)
    {
        string cs = "Data Source=" + args[1];
        File.Delete(args[1]);
        new SqlCeEngine(cs).CreateDatabase();
        using (var con = new SqlCeConnection(cs))
        {
            con.Open();
            foreach (string batch in Regex.Split(File.ReadAllText(args[0]), @"^[\t ]*GO[\t ]*\r?$", RegexOptions.Multiline))
            {
                if (batch.Trim() == "") continue;
                var cmd = con.CreateCommand();
                cmd.CommandText = batch;
                cmd.ExecuteNonQuery();
            }
        }
    }
}

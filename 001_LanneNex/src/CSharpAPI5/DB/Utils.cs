/*
 * Manages per-day SQL Server Compact database files named from Form1.selected_date plus a numeric
 * suffix, created by copying the model file DB\dbcurrent.sdf from the executable's folder. GetDB
 * keeps the current suffix and connection string in static fields, advances to a new file on
 * request, and records an InfoTable row whenever a new connection string is built.
 * CheckForDBUpgrade compares version strings from OptionsTable and applies the versioned sections
 * of DB\script.sql through UpgradeDBVersion, ExecuteScript and ParseScript. SelectRecords returns
 * query rows as column-name dictionaries.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using System.Data.SqlServerCe;
using System.Linq;
using CSharpAPI5.DB;

namespace CSharpAPI5.DB
{
    class Utils
    {
        /// <summary>
        /// Cached connection string of the current day file; null means GetDB must build it again
        /// and write an InfoTable row.
        /// </summary>
        private static string connstr = null;
        /// <summary>
        /// Current file suffix; -1 means not yet resolved, so GetDB looks for the highest existing
        /// suffix first.
        /// </summary>
        private static short suffix = -1;

        /// <summary>
        /// Builds a path relative to the working directory, e.g. suffix 2 gives "db" + eight-digit
        /// date + "_2.sdf"; a missing file is created from the model, so calling this can create a
        /// database file.
        /// </summary>
        private static string GetConStr(int suffix)
        {
            var current_date = Form1.selected_date;

            string db_date = current_date.Year.ToString("0000") + current_date.Month.ToString("00") + current_date.Day.ToString("00");
            string sdf_file = "db" + db_date + "_" + suffix + ".sdf";

            if (!File.Exists(sdf_file))
            {//we copy the db model here
                System.IO.File.Copy(System.IO.Path.GetDirectoryName(Application.ExecutablePath) + "\\DB\\dbcurrent.sdf", sdf_file);//we use the model
            }
            return "Data Source=" + Environment.CurrentDirectory + "\\" + sdf_file;
        }

        /// <summary>
        /// Reads the version from the latest OptionsTable row of the shared file in
        /// InstanceManager.common_directory (copied from the model if missing) and, if it sorts
        /// after the day file's version, runs the upgrade script and writes the new version into
        /// the day file. Errors are logged and swallowed.
        /// </summary>
        private static void CheckForDBUpgrade()
        {


            string model_db = System.IO.Path.GetDirectoryName(Application.ExecutablePath) + "\\DB\\dbcurrent.sdf";
            string score_db = LanneNex.InstanceManager.common_directory + "db" + Form1.version + ".sdf";

            try
            {


                if (!File.Exists(score_db))
                    System.IO.File.Copy(model_db, score_db);

                if (File.Exists(score_db))
                {
                    string database_score = "Data Source=" + score_db;
                    string model_version = "";

                    CSharpAPI5.Utils.Utilities.writeD("init sdf:" + database_score);

                    using (LanneNex.db m = new LanneNex.db(database_score))
                    {
                        model_version = m.OptionsTable.OrderByDescending(u => u.Opt_id_).FirstOrDefault().Opt_dbversion.Trim();
                    }

                    // Uses the cached suffix when known, otherwise the highest one on disk,
                    // without changing the cached field.
                    int all_suff = 0;
                    if (suffix == -1)
                        all_suff = GetLastSuffix();
                    else
                        all_suff = suffix;

                    string sdf_db_connstr = GetConStr(all_suff);

                    // Read through SelectRecords rather than LINQ, so a failed query yields an
                    // empty array, not an exception from the typed context.
                    var optionFromOldDB = SelectRecords(sdf_db_connstr, "OptionsTable", null, null, false);
                    Object oDBVersion = optionFromOldDB.OrderByDescending(u => u["opt_id_"]).FirstOrDefault()["opt_dbversion"];

                    if (oDBVersion is String)
                    {
                        String sScoreVersion = oDBVersion.ToString().Trim();

                        // Versions are compared as strings, not as numbers.
                        if (model_version.CompareTo(sScoreVersion) > 0)//upgrade the DB scrore
                        {
                            Utils.UpgradeDBVersion(sdf_db_connstr, sScoreVersion);

                            //Now upgrade model_version in the sdf_db file

                            using (LanneNex.db d = new LanneNex.db(sdf_db_connstr))
                            {
                                var lastOpt = d.OptionsTable.OrderByDescending(u => u.Opt_id_).FirstOrDefault();
                                lastOpt.Opt_dbversion = model_version;

                                d.SubmitChanges(System.Data.Linq.ConflictMode.ContinueOnConflict);
                            }

                        }
                    }
                    // Compaction runs whether or not an upgrade happened.
                    CompactDB(sdf_db_connstr);
                }
            }
            catch (Exception ex) { CSharpAPI5.Utils.Utilities.Exc(ex); }


        }

        /// <summary>
        /// Compacts in place; with no argument it uses the cached connection string, which is null
        /// until GetDB has built it.
        /// </summary>
        public static void CompactDB(string con_str = null)
        {
            try
            {
                SqlCeEngine en = new SqlCeEngine(con_str ?? connstr);
                en.Compact(null);
            }
            catch (Exception ex) { CSharpAPI5.Utils.Utilities.Exc(ex); }
        }

        public static LanneNex.db GetDB(string sdffile, bool includespath)
        {

            // When includespath is false the name is taken relative to the working directory.
            string dbconnstr = "Data Source=" + (!includespath ? Environment.CurrentDirectory + "\\" : "") + sdffile;

            LanneNex.db d = new LanneNex.db(dbconnstr);

            return d;
        }
        /// <summary>
        /// On the first call the suffix is resolved from disk without incrementing, even if
        /// onlycreatenext is true; later calls with onlycreatenext move to suffix + 1 and clear
        /// connstr so a new file is copied and an InfoTable row written. It returns null in that
        /// mode, otherwise a new context the caller must dispose.
        /// </summary>
        public static LanneNex.db GetDB(bool onlycreatenext = false, bool checkforupgrade = false)
        {
            if (suffix == -1)
            {//the DB suffix is not known
                suffix = GetLastSuffix();
            }
            else if (onlycreatenext)
            {//next db suffix
                suffix++;
                connstr = null;
            }
            if (checkforupgrade)
            {//upgrade the DB version
                CheckForDBUpgrade();
            }

            if (connstr == null)
            {
                connstr = GetConStr(suffix);

                //Write into info table
                AddInfo();
            }
            if (onlycreatenext) return null;
            else return new LanneNex.db(connstr);
        }

        /// <summary>
        /// Returns the highest suffix among files for the selected date, e.g. files ending in _0,
        /// _3 and _1 give 3; files whose suffix does not parse as a short are ignored, and 0 is
        /// returned when none qualify.
        /// </summary>
        private static short GetLastSuffix()
        {

            var current_date = Form1.selected_date;

            string db_date = current_date.Year.ToString("0000") + current_date.Month.ToString("00") + current_date.Day.ToString("00");
            string[] existfiles = System.IO.Directory.GetFiles(".", "db" + db_date + "_*.sdf");
            List<short> allsuffix = new List<short>();
            if (existfiles == null || existfiles.Count() == 0) return 0;

            existfiles.ToList().ForEach(p =>
            {
                short s = 0;
                if (short.TryParse(p.Substring(p.LastIndexOf("_") + 1).Replace(".sdf", ""), out s))
                    if (!allsuffix.Contains(s))
                        allsuffix.Add(s);
            });


            if (allsuffix.Count() == 0) return 0;


            return allsuffix.Max();

        }

        /// <summary>
        /// Needs connstr already set; stores the API time difference truncated to whole seconds and
        /// the configured time zone's standard offset in hours.
        /// </summary>
        private static void AddInfo()
        {
            using (LanneNex.db d = new LanneNex.db(connstr))
            {
                d.InfoTable.InsertOnSubmit(new LanneNex.InfoTable
                {
                    Info_created = Form1.Now(),
                    Info_dbsuffix = suffix,
                    Info_timediff = (int)Form1.api_time_diff.TotalSeconds,
                    Info_timezone = CSharpAPI5.WJS.Utils.TimeZoneInformation.GetTimeZone(CSharpAPI5.WJS.Utils.TimeZoneInformation.TimeZoneNames[Form1.InO.TIMEZONE]).StandardOffset.TotalHours
                });
                d.SubmitChanges(System.Data.Linq.ConflictMode.ContinueOnConflict);
            }
        }


        #region DB Functions


        /// <summary>
        /// With no connection string it targets the highest existing suffix for the selected date.
        /// The script is split into batches at lines consisting of GO after optional tabs or
        /// spaces; blank batches are skipped, and a failing batch is logged while later batches
        /// still run.
        /// </summary>
        private static void ExecuteScript(string script, string sdf = null)
        {

            try
            {
                if (sdf == null)
                    sdf = GetConStr(GetLastSuffix());

                CSharpAPI5.Utils.Utilities.writeD("Executing script:\n " + script + "\n");
                SqlCeConnection con = new SqlCeConnection(sdf);
                con.Open();
                string sep = Environment.NewLine + "[\t ]*GO";
                string[] steps = System.Text.RegularExpressions.Regex.Split(script, sep);
                for (int i = 0; i < steps.Length; i++)
                {
                    if (steps[i].Trim() == String.Empty) { continue; }
                    SqlCeCommand cmd = con.CreateCommand();
                    cmd.CommandText = steps[i];
                    try
                    {
                        cmd.ExecuteNonQuery();
                    }
                    catch (Exception ex)
                    {
                        CSharpAPI5.Utils.Utilities.Exc(ex);
                    }
                    cmd.Parameters.Clear();
                }
                con.Close();
                CSharpAPI5.Utils.Utilities.writeD("OK\n");
            }
            catch (Exception ex) { CSharpAPI5.Utils.Utilities.Exc(ex); }
        }
        private static void ParseScript(string script, string sdf = null)
        {
            if (script.Trim() != "")
                ExecuteScript(script, sdf);
        }

        public static Dictionary<string, object>[] SelectRecords(
            string cstring,
            string table,
            string where,
            SqlCeParameter[] param,
            Boolean onlyone)
        {

            List<Dictionary<String, Object>> result = new List<Dictionary<string, object>>();

            try
            {
                SqlCeConnection con = new SqlCeConnection(cstring);
                con.Open();
                SqlCeCommand cmd = con.CreateCommand();
                if (table.Trim().StartsWith("@@IDENTITY"))
                    cmd.CommandText = "SELECT " + table;
                else
                    cmd.CommandText = "SELECT " + (onlyone ? "TOP(1)" : "") + " * FROM " +
                        table + (!String.IsNullOrEmpty(where) ? " WHERE " + where : "");

                if (param != null)
                {
                    foreach (SqlCeParameter p in param)
                        cmd.Parameters.Add(p);
                }

                SqlCeDataReader sdr = cmd.ExecuteReader();
                while (sdr.Read())
                {
                    Dictionary<String, Object> dic = new Dictionary<string, object>();
                    for (int i = 0; i < sdr.FieldCount; i++)
                        dic.Add(sdr.GetName(i), sdr[sdr.GetName(i)]);

                    result.Add(dic);
                }
                con.Close();
                cmd.Parameters.Clear();
            }
            catch (Exception ex) { CSharpAPI5.Utils.Utilities.Exc(ex); }
            return result.ToArray();
        }
        public static Dictionary<string, object> SelectRecord(
            string cstring,
            string table,
            string where,
            SqlCeParameter[] param)
        {
            var records = SelectRecords(cstring, table, where, param, true);

            // An empty dictionary, not null, signals that no row matched.
            return records.Length == 0 ? new Dictionary<string, object>() : records[0];
        }

        /// <summary>
        /// Reads script.sql as sections headed by lines starting with "--!! " followed by a
        /// version; each section's lines are collected and passed to ParseScript when the next
        /// header or the end of the file is reached.
        /// </summary>
        internal static void UpgradeDBVersion(string targetsdf, string targetversion)
        {
            string s_path = System.IO.Path.GetDirectoryName(Application.ExecutablePath) + "\\DB\\script.sql";

            if (File.Exists(s_path))
            {


                // Lower bound for headers; after the first matching header it becomes
                // targetversion, so both checks then require a header sorting after the target.
                string lasttargetversion = "0.0";


                TextReader re = new StreamReader(s_path);

                bool act = false;
                string ss = "";
                while (true)
                {
                    string s = re.ReadLine();
                    if (s == null)
                    {
                        if (act)
                        {
                            if (ss != "")
                                ParseScript(ss, targetsdf);
                            act = false;
                            ss = "";
                        }
                        break;
                    }
                    if (s.StartsWith("--!! "))
                    {
                        if (act)
                        {
                            if (ss != "")
                                ParseScript(ss, targetsdf);
                            act = false;
                            ss = "";
                        }

                        // For target 1.2 and headers 1.1, 1.3 and 1.4 in that order, 1.1 is
                        // skipped and 1.3 and 1.4 run in file order; the whole header line is
                        // compared as a string.
                        if (s.CompareTo("--!! " + targetversion) > 0 && s.CompareTo("--!! " + lasttargetversion) >= 0)
                        {
                            if (ss == "")
                                act = true;
                            lasttargetversion = targetversion;
                        }
                    }
                    else if (act)
                    {
                        ss += s + Environment.NewLine;
                    }
                }
            }
        }
        #endregion
    }
}

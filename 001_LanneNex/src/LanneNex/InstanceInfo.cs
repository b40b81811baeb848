namespace LanneNex
{
    using CSharpAPI5.Utils;
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;

    /// <summary>
    /// Profile of one bot instance. It is kept in Common\&lt;name&gt;.instance43_24 as KEY=VALUE
    /// lines (NAME, DIRECTORY, LASTUSE, ACCOUNT); the instance's own files live in
    /// Common\&lt;Directory&gt;.
    /// </summary>
    public class InstanceInfo
    {
        private Dictionary<string, string> info = new Dictionary<string, string>();

        public string Name { get { return this.Get("NAME"); } set { this.info["NAME"] = value; } }
        public string Directory { get { return this.Get("DIRECTORY"); } set { this.info["DIRECTORY"] = value; } }
        public string Account { get { return this.Get("ACCOUNT"); } }

        /// <summary>
        /// Ticks of the last login on this instance; 0 when it was never used.
        /// </summary>
        public long LastUse
        {
            get
            {
                long ticks;
                return long.TryParse(this.Get("LASTUSE"), out ticks) ? ticks : 0;
            }
        }

        /// <summary>
        /// File name of the profile in the common folder.
        /// </summary>
        public string InstanceCommonName { get; set; }
        public bool IsAvailable { get; set; }

        private string Get(string key)
        {
            string value;
            return this.info.TryGetValue(key, out value) ? value : null;
        }

        /// <summary>
        /// The name as stored: trimmed and on one line, so it fits a KEY=VALUE line.
        /// </summary>
        public static string S(string name)
        {
            return (name ?? "").Replace("\r", " ").Replace("\n", " ").Trim();
        }

        public static string GetAbsolutePath(string directory)
        {
            return InstanceManager.common_directory + directory;
        }

        /// <summary>
        /// Reads a profile; null when the file cannot be read or lacks a name or a folder.
        /// </summary>
        public static InstanceInfo ReadFile(string file)
        {
            try
            {
                InstanceInfo inst = new InstanceInfo { InstanceCommonName = Path.GetFileName(file) };
                foreach (string line in File.ReadAllLines(file))
                {
                    int i = line.IndexOf('=');
                    if (i > 0)
                        inst.info[line.Substring(0, i)] = line.Substring(i + 1);
                }
                if (string.IsNullOrEmpty(inst.Name) || string.IsNullOrEmpty(inst.Directory))
                    return null;
                return inst;
            }
            catch (Exception ex)
            {
                Utilities.Exc(ex);
                return null;
            }
        }

        public void SaveInstance()
        {
            System.IO.Directory.CreateDirectory(InstanceManager.common_directory);
            File.WriteAllLines(InstanceManager.common_directory + this.InstanceCommonName,
                this.info.Where(p => p.Value != null).Select(p => p.Key + "=" + S(p.Value)).ToArray());
        }

        public void UpdateInfo(Dictionary<string, string> values, bool save)
        {
            foreach (var v in values)
                this.info[v.Key] = v.Value;
            if (save)
                this.SaveInstance();
        }

        public override bool Equals(object obj)
        {
            InstanceInfo other = obj as InstanceInfo;
            return other != null && other.GetType() == this.GetType() && other.Name == this.Name && other.Directory == this.Directory;
        }

        public override int GetHashCode()
        {
            return (this.Name ?? "").GetHashCode();
        }
    }

    /// <summary>
    /// Stands for "Create New" in the login window: a real instance is made from it at login.
    /// </summary>
    public class CreateNewInstance : InstanceInfo
    {
    }
}

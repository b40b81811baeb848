using System;
using System.Diagnostics;
using System.Text;
using System.Reflection;
using System.Globalization;
using System.Linq;

namespace LanneNex.Utils
{
    /// <summary>
    /// Maps a process to the instance name Windows performance counters use for it, and builds a
    /// unique per-process, per-app-domain instance name for the application's own counters.
    /// </summary>
    public class ProcessPerformanceCounter
    {
        #region GetWSProcessInstanceName
        /// <summary>
        /// Walks every process with this name and returns the counter instance whose "ID Process"
        /// value matches processId, or an empty string if none matches or processname is null or
        /// empty.
        /// </summary>
        public static string GetInstanceName(string processname, int processId)
        {
            string instance = processname;
            bool foundProcessId = false;
            if (!string.IsNullOrEmpty(instance))
            {
                Process[] instances = Process.GetProcessesByName(instance);

                if (instances.Length > 0)
                {
                    // Mono has no "ID Process" counter, and other copies of this program show
                    // as "mono-sgen"; there the copies are told by their command line and their
                    // start order gives the "#n" index.
                    if (Type.GetType("Mono.Runtime") != null)
                    {
                        string exe = System.IO.Path.GetFileName(Assembly.GetEntryAssembly().Location);
                        Process[] copies = Process.GetProcesses().Where(p => p.Id == processId || (p.ProcessName.StartsWith("mono") &&
                            System.IO.File.Exists("/proc/" + p.Id + "/cmdline") && System.IO.File.ReadAllText("/proc/" + p.Id + "/cmdline").Contains(exe))).ToArray();
                        return FormatInstanceName(processname, Array.FindIndex(copies.OrderBy(p => p.StartTime).ToArray(), p => p.Id == processId));
                    }
                    int count = 0;
                    foreach (Process p in instances)
                    {
                        // The index is the position in the GetProcessesByName array, on the
                        // assumption that it lines up with the "#n" suffixes the counter API gives
                        // to same-named processes.
                        instance = FormatInstanceName(p.ProcessName, count);
                        try
                        {
                            if (PerformanceCounterCategory.CounterExists("ID Process", "Process"))
                            {
                                PerformanceCounter pc = new PerformanceCounter("Process", "ID Process", instance);
                                // RawValue is a long, so the int process id is widened before the
                                // comparison.
                                if (processId == pc.RawValue)
                                {
                                    foundProcessId = true;
                                    break;
                                }
                            }
                        }
                        catch
                        {
                            // Any failure while reading the counter, including a missing category,
                            // is turned into CountersProblem, so callers see a single exception
                            // type.
                            throw new CountersProblem();
                        }
                        count++;
                    }
                }
            }

            if (!foundProcessId)
                instance = string.Empty;

            return instance;
        }

        /// <summary>
        /// The first instance has no suffix and later ones get "#n", for example ("app", 0) gives
        /// "app" and ("app", 2) gives "app#2".
        /// </summary>
        private static string FormatInstanceName(string processName, int count)
        {
            //Return just the process name if count is 0...otherwise, concatenate the count
            string formattedInstanceName = string.Empty;

            if (count == 0)
                formattedInstanceName = processName;
            else
                formattedInstanceName = string.Format("{0}#{1}", processName, count);

            return formattedInstanceName;
        }
        #endregion GetWSProcessInstanceName

        #region GetAppProcessInstanceName
        /// <summary>
        /// Builds a name such as "myapp.exe_p1234_r15_ad1", so that two processes or app domains
        /// running the same assembly get different counter instances.
        /// </summary>
        public static string GetInstanceName()
        {
            // get assembly name
            string name = GetAssemblyName();

            // return process name when something was wrong retrieving the assembly name
            if ((name == null) || (name.Length == 0))
            {
                // Used when the entry assembly is missing, for example when the code is hosted
                // from unmanaged code, or when its name is empty.
                name = AppDomain.CurrentDomain.FriendlyName;
            }

            // the performance counter API translates some characters in instance
            // names with the '_' wildcard...translate these characters now to
            // prevent unexpected collections
            StringBuilder sb = new StringBuilder(name);
            for (int index = 0; index < sb.Length; index++)
            {
                switch (sb[index])
                {
                    // these characters are disallowed...replace with '_'
                    case '#':
                    case '/':
                    case '\\':
                        sb[index] = '_';
                        break;

                    // these characters are interpreted by the API...replace with '['
                    case '(':
                        sb[index] = '[';
                        break;

                    // these characters are interpreted by the API...replace with ']'
                    case ')':
                        sb[index] = ']';
                        break;
                }
            }

            // suffix application domain identifier to instance name...this ensures
            // that each application domain has a unique instance name within each
            // process
            AppDomain domain = AppDomain.CurrentDomain;

            // format performance counter instance name here...
            // < yourAppOrServiceExeNameMinusTheExeExtension > _p < processid > _r < runtimenumber > _ad < appdomainidentifier >
            // < processid > = process identifier of the appliction or service hosting the assemblies this example code resides
            // within...< runtimenumber > = runtime identifier that hosts the assemblies this example code resides within...
            // < appdomainidentifier > is not globally unique...it cannot be used as an instance name by itself...we need the 
            // other minimum pieces...thus the formatted instance name incorporates a few pieces of data available to us in
            // order to generate a unique instance name for the performance counters
            return string.Format(
                CultureInfo.CurrentCulture, "{0}.exe_p{1}_r{2}_ad{3}",
                sb.ToString().ToLower(), Process.GetCurrentProcess().Id,
                15,
                domain.Id);
        }
        /// <summary>
        /// Returns null when there is no entry assembly, and the caller falls back to the domain
        /// name.
        /// </summary>
        private static string GetAssemblyName()
        {
            // retrieve the current entry assembly's name
            string name = null;

            Assembly entry = Assembly.GetEntryAssembly();
            if (entry != null)
            {
                AssemblyName assemblyName = entry.GetName();
                if (assemblyName != null)
                {
                    name = assemblyName.Name;
                }
            }
            return name;
        }
        #endregion GetAppProcessInstanceName

        /// <summary>
        /// Picks the largest unit the value strictly exceeds, for example 1536 gives "1.5 KB" and
        /// 1024 gives "1024 Bytes". Zero and negative values give "0 Bytes".
        /// </summary>
        public static string FormatBytes(long bytes)
        {
            string[] SizeSuffixes = { "GB", "MB", "KB", "Bytes" };

            // The starting divisor is 1024^3 = 1073741824, matching "GB" as the first suffix.
            long base_size = (long)Math.Pow(1024, SizeSuffixes.Length - 1);
            foreach (var suffix in SizeSuffixes)
            {
                // The comparison is strict, so a value exactly equal to a unit boundary is shown
                // in the next smaller unit.
                if (bytes > base_size)
                    return String.Format("{0:##.##} {1}", Decimal.Divide((Decimal)bytes, base_size), suffix);

                base_size /= 1024;
            }

            return "0 " + SizeSuffixes[SizeSuffixes.Length - 1];
        }
	}
}

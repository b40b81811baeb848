using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using LanneNex.Stubs.Servers;
using Xunit;

// The program keeps much of its state in statics: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace LanneNex.Tests
{
    /// <summary>
    /// The stand-in servers, started once for the run on a free port of this machine, with the
    /// program's settings pointed at them; and a fresh working folder for a test.
    /// </summary>
    public static class TestEnv
    {
        static StubHost host;

        /// <summary>The folder of the tests and what they are built with (stand-in data, DB template).</summary>
        public static readonly string Dir = Path.GetDirectoryName(typeof(TestEnv).Assembly.Location);

        public static StubHost Stand
        {
            get
            {
                lock (typeof(TestEnv))
                {
                    if (host == null)
                    {
                        var probe = new TcpListener(IPAddress.Loopback, 0);
                        probe.Start();
                        int port = ((IPEndPoint)probe.LocalEndpoint).Port;
                        probe.Stop();
                        host = new StubHost(port, Path.Combine(TestEnv.Dir, "data", "racing.json")).Start();
                        foreach (var s in StubHost.ProgramSettings(host.BaseUrl))
                            Settings1.Default[s.Key] = s.Value;
                    }
                    return host;
                }
            }
        }

        /// <summary>A new empty folder, made the program's working folder (files are opened by relative name).</summary>
        public static string WorkFolder()
        {
            var dir = Path.Combine(Path.GetTempPath(), "lannenex-tests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            CSharpAPI5.Form1.cur_directory = dir + Path.DirectorySeparatorChar;
            Directory.SetCurrentDirectory(dir);
            return dir;
        }

        /// <summary>
        /// A new working folder (WorkFolder) holding the day's database, copied from the template: the
        /// program copies it from beside the executable, which under the test runner is the runner's folder.
        /// </summary>
        public static string WorkFolderWithDatabase()
        {
            var dir = WorkFolder();
            File.Copy(Path.Combine(Dir, "DB", "dbcurrent.sdf"), Path.Combine(dir, "db" + CSharpAPI5.Utils.Utilities.ToBST(DateTime.Now).ToString("yyyyMMdd") + "_0.sdf"));
            return dir;
        }
    }
}

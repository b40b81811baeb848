// Stand-in host for the outside servers LanneNex talks to (Betfair, Betdaq, the licence server, the
// results sites and the tipster site). It listens on 127.0.0.1 only and serves every stand-in from
// one port, each under its own path.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Xml.Linq;

namespace LanneNex.Stubs.Servers
{
    public class StubHost : IDisposable
    {
        readonly HttpListener listener = new HttpListener();
        readonly List<KeyValuePair<string, Action<HttpListenerContext, string>>> routes = new List<KeyValuePair<string, Action<HttpListenerContext, string>>>();
        public readonly Exchange Exchange;
        public readonly int Port;
        public string BaseUrl => "http://127.0.0.1:" + Port + "/";

        public StubHost(int port, string dataFile = null)
        {
            Port = port;
            Exchange = new Exchange(dataFile ?? Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", "racing.json"));
            new Betfair(this);
            new Licence(this);
            new Tipster(this);
            new Betdaq(this);
            new Results(this);
            new Silks(this);
            listener.Prefixes.Add(BaseUrl);
        }

        /// <summary>Requests whose path starts with prefix go to handler (with the request body).</summary>
        public void Route(string prefix, Action<HttpListenerContext, string> handler) =>
            routes.Add(new KeyValuePair<string, Action<HttpListenerContext, string>>(prefix, handler));

        public StubHost Start()
        {
            listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
            return this;
        }

        void Serve()
        {
            while (listener.IsListening)
            {
                HttpListenerContext ctx;
                try { ctx = listener.GetContext(); } catch { return; }
                ThreadPool.QueueUserWorkItem(_ => Handle(ctx));
            }
        }

        void Handle(HttpListenerContext ctx)
        {
            try
            {
                string body;
                using (var r = new StreamReader(ctx.Request.InputStream, Encoding.UTF8)) body = r.ReadToEnd();
                var path = ctx.Request.Url.AbsolutePath;
                Action<HttpListenerContext, string> handler = null;
                int best = -1;
                foreach (var route in routes)
                    if (path.StartsWith(route.Key, StringComparison.OrdinalIgnoreCase) && route.Key.Length > best) { handler = route.Value; best = route.Key.Length; }
                if (handler == null) Reply(ctx, 404, "text/plain", "not found");
                else handler(ctx, body);
            }
            catch (Exception ex)
            {
                try { Reply(ctx, 500, "text/plain", ex.Message); } catch { }
            }
        }

        public static void Reply(HttpListenerContext ctx, int status, string contentType, string text)
        {
            var bytes = Encoding.UTF8.GetBytes(text);
            ctx.Response.StatusCode = status;
            ctx.Response.ContentType = contentType + "; charset=utf-8";
            ctx.Response.ContentLength64 = bytes.Length;
            ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
            ctx.Response.Close();
        }

        public void Dispose() => listener.Close();

        /// <summary>The program's settings (LanneNex.Settings1 keys) that point it at the stand-ins.</summary>
        public static Dictionary<string, string> ProgramSettings(string b)
        {
            var rss = b + "rss/RSS.aspx?format=rss&sportID=";
            return new Dictionary<string, string>
            {
                ["BETFAIR_LOGIN_URL"] = b + "api/login", ["BETFAIR_KEEPALIVE_URL"] = b + "api/keepAlive",
                ["BETFAIR_BETTING_URL"] = b + "exchange/betting/json-rpc/v1/", ["BETFAIR_ACCOUNT_URL"] = b + "exchange/account/json-rpc/v1/",
                ["BETFAIR_AU_BETTING_URL"] = b + "au/exchange/betting/json-rpc/v1/", ["BETFAIR_AU_ACCOUNT_URL"] = b + "au/exchange/account/json-rpc/v1/",
                ["BETFAIR_NAVIGATION_URL"] = b + "exchange/betting/rest/v1/en/navigation/menu.json",
                ["SILKS_URL"] = b + "feeds_images/Horses/SilkColours/",
                ["BETDAQ_BASEURL"] = b + "betdaq", ["BETDAQ_BASEURL_COM"] = b + "betdaq",
                ["LICENSE_SERVER_URL"] = b + "licensing/", ["TIPSTER_URL"] = b + "tipster",
                ["SPORTINGLIFE_URL"] = b + "sportinglife", ["SPORTINGLIFE_HORSES_URL"] = b + "sportinglife-horses",
                ["THEDOGS_URL"] = b + "thedogs", ["TAB_URL"] = b + "tab",
                ["URL_RSS_RESULTS_GREYHOUNDS"] = rss + "4339", ["URL_RSS_RESULTS_HORSERACING_UK"] = rss + "7&countryID=1",
                ["URL_RSS_RESULTS_HORSERACING_US"] = rss + "7&countryID=2", ["URL_RSS_RESULTS_HORSERACING_OTHER"] = rss + "7",
                ["URL_RSS_BETFAIR_AUS"] = rss + "7&exchangeID=2", ["URL_XML_BETFAIR_RESULTS"] = b + "betfair/partner/marketData_loader.asp?fa=ss&id="
            };
        }

        /// <summary>Points the program at the stand-ins: its user settings are written where the runtime
        /// reads them, in its config file (.NET) and in its user.config (Mono keeps it under the local
        /// application data folder, in a folder named after the program's path).</summary>
        static void PointProgramAt(string exe, string baseUrl)
        {
            var settings = new XElement("LanneNex.Settings1");
            foreach (var s in ProgramSettings(baseUrl))
                settings.Add(new XElement("setting", new XAttribute("name", s.Key), new XAttribute("serializeAs", "String"), new XElement("value", s.Value)));
            var sections = new XElement("configSections", new XElement("sectionGroup", new XAttribute("name", "userSettings"),
                new XAttribute("type", "System.Configuration.UserSettingsGroup, System, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089"),
                new XElement("section", new XAttribute("name", "LanneNex.Settings1"),
                    new XAttribute("type", "System.Configuration.ClientSettingsSection, System, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089"),
                    new XAttribute("allowExeDefinition", "MachineToLocalUser"))));
            exe = Path.GetFullPath(exe);
            var doc = XDocument.Load(exe + ".config");
            doc.Root.Elements("userSettings").Remove();
            doc.Root.Elements("configSections").Remove();
            doc.Root.AddFirst(sections);
            doc.Root.Add(new XElement("userSettings", settings));
            doc.Save(exe + ".config");
            string hash;
            using (var sha = System.Security.Cryptography.SHA1.Create())
                hash = string.Concat(sha.ComputeHash(Encoding.UTF8.GetBytes("file://" + exe)).Select(b => b.ToString("x2")));
            var user = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "LanneNex", Path.GetFileName(exe) + "_Url_" + hash);
            Directory.CreateDirectory(user);
            new XDocument(new XElement("configuration", new XElement(sections), new XElement("userSettings", settings))).Save(Path.Combine(user, "user.config"));
        }

        /// <summary>Usage: [port] [--program path/LanneNex.exe]: with --program that copy of the program is
        /// pointed at the stand-ins first.</summary>
        public static void Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 18080;
            using (var host = new StubHost(port))
            {
                if (args.Length > 2 && args[1] == "--program") PointProgramAt(args[2], host.BaseUrl);
                host.Start();
                Console.WriteLine("stand-ins listening on " + host.BaseUrl);
                Thread.Sleep(Timeout.Infinite);
            }
        }
    }
}

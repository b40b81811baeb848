// Stand-in host for the outside servers LanneNex talks to (Betfair, Betdaq, the licence server, the
// results sites and the tipster site). It listens on 127.0.0.1 only and serves every stand-in from
// one port, each under its own path.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;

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

        public static void Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 18080;
            using (var host = new StubHost(port).Start())
            {
                Console.WriteLine("stand-ins listening on " + host.BaseUrl);
                Thread.Sleep(Timeout.Infinite);
            }
        }
    }
}

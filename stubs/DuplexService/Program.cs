// Stand-in for the remote IDuplex service (outside the program, not available here). It hosts the
// program's IDuplex contract over net.tcp on this machine: after Init it asks the client for its
// data (Request), gathers the pushed chunks (PushData), checks the whole message against the MD5
// sent with the last chunk, answers with Return and hands the message out through GetData.
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Security.Cryptography;
using System.ServiceModel;
using System.Text;
using System.Threading;

namespace DuplexService
{
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.PerSession, ConcurrencyMode = ConcurrencyMode.Multiple)]
    public class DuplexService : IDuplex
    {
        // Last complete message per "clientid/type", shared by all sessions.
        public static readonly ConcurrentDictionary<string, string> Received = new ConcurrentDictionary<string, string>();
        public static int RequestEverySeconds = 60;

        string clientid;
        IDuplexCallback callback;
        readonly ConcurrentDictionary<int, StringBuilder> parts = new ConcurrentDictionary<int, StringBuilder>();
        Timer timer;

        public void Init(string clientid)
        {
            this.clientid = clientid;
            callback = OperationContext.Current.GetCallbackChannel<IDuplexCallback>();
            Console.WriteLine("Init from client '{0}'", clientid);
            OperationContext.Current.Channel.Closed += (s, e) => { timer?.Dispose(); Console.WriteLine("Client '{0}' left", clientid); };
            // Callbacks go out from another thread so the one-way Init returns first.
            timer = new Timer(_ => Ask(0), null, 500, RequestEverySeconds * 1000);
        }

        void Ask(int type)
        {
            try
            {
                parts[type] = new StringBuilder();
                callback.Request(type, 0);
            }
            catch (Exception ex) { Console.WriteLine("Request failed: " + ex.Message); timer?.Dispose(); }
        }

        public void PushData(int type, int i, string md5, string data)
        {
            var sb = parts.GetOrAdd(type, _ => new StringBuilder());
            sb.Append(data);
            ThreadPool.QueueUserWorkItem(_ =>
            {
                try
                {
                    if (md5 == null) { callback.Request(type, i + 1); return; }
                    string message = sb.ToString();
                    bool ok = string.Equals(md5, Md5(message), StringComparison.OrdinalIgnoreCase);
                    if (ok) Received[clientid + "/" + type] = message;
                    string answer = string.Format("{0} chunks, {1} chars, md5 {2}", i + 1, message.Length, ok ? "ok" : "mismatch");
                    Console.WriteLine("Type {0} from '{1}': {2}", type, clientid, answer);
                    callback.Return(type, answer);
                }
                catch (Exception ex) { Console.WriteLine("Callback failed: " + ex.Message); }
            });
        }

        public string GetData(string clientid, int type)
        {
            string s;
            return Received.TryGetValue(clientid + "/" + type, out s) ? s : "";
        }

        public static string Md5(string s)
        {
            using (var md5 = MD5.Create())
                return string.Concat(md5.ComputeHash(Encoding.UTF8.GetBytes(s)).Select(b => b.ToString("x2")));
        }
    }

    public static class Program
    {
        // usage: DuplexService.exe [address] [seconds between requests]
        public static void Main(string[] args)
        {
            string address = args.Length > 0 ? args[0] : "net.tcp://localhost:8734/Duplex";
            if (args.Length > 1) DuplexService.RequestEverySeconds = int.Parse(args[1]);
            using (var host = Start(address))
            {
                Console.WriteLine("IDuplex stand-in listening on " + address + " (Enter to stop)");
                if (Console.ReadLine() == null) Thread.Sleep(Timeout.Infinite);
            }
        }

        public static ServiceHost Start(string address)
        {
            var host = new ServiceHost(typeof(DuplexService));
            var binding = new NetTcpBinding(SecurityMode.None) { MaxReceivedMessageSize = 1 << 24 };
            binding.ReaderQuotas.MaxStringContentLength = 1 << 24;
            host.AddServiceEndpoint(typeof(IDuplex), binding, address);
            host.Open();
            return host;
        }
    }
}

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Web;
using Api_ng_sample_code;
using LanneNex;
using LanneNex.betfair.GlobalService;
using Newtonsoft.Json.Linq;

namespace CSharpAPI5.Utils
{
    /// <summary>
    /// The Betfair session: the credentials frmLogin fills in, the identity (API-NG) login and the
    /// legacy global-service login, and the count of requests sent.
    /// </summary>
    public class LoginTask
    {
        public class LoginResult
        {
            public string Error;
            public string Token;
        }

        public static string username, password;
        public static int productId, softwareId;
        public static DateTime loginDateTime;
        public static LoginResult resp = new LoginResult();
        // The calls take the session from Constants (none with Betdaq alone: the markets window's reads).
        public static JsonRpcClient apiclient = new JsonRpcClient(Constants.url, Constants.appId, null);
        public static BFGlobalService m_globalService = new BFGlobalService();

        static readonly Queue<DateTime> requestTimes = new Queue<DateTime>();

        // The legacy SOAP login; logRequest false when the caller has logged the request itself.
        public static LoginResp Login(bool logRequest = true)
        {
            if (logRequest) LogRequest("Login");
            return m_globalService.login(new LoginReq { username = username, password = password, productId = productId, vendorSoftwareId = softwareId });
        }

        // The identity login (betfair.ro for the Romanian exchange). resp.Error is "OK" with the
        // session token in resp.Token, else the error the server or the connection gave.
        public static void LoginAPING(bool useExchangeRO)
        {
            resp = new LoginResult();
            try
            {
                string url = Settings1.Default.BETFAIR_LOGIN_URL;
                if (useExchangeRO) url = url.Replace("betfair.com", "betfair.ro");
                LogRequest("LoginAPING");
                var req = (HttpWebRequest)WebRequest.Create(url);
                if (Utilities.GetProperty("PROXY_SUPPORT") == "1" && frmLogin.webProxy != null) req.Proxy = frmLogin.webProxy;
                req.Method = "POST";
                req.ContentType = "application/x-www-form-urlencoded";
                req.Accept = "application/json";
                req.Headers.Add("X-Application", Constants.appId);
                byte[] body = Encoding.UTF8.GetBytes("username=" + HttpUtility.UrlEncode(username) + "&password=" + HttpUtility.UrlEncode(password));
                using (var s = req.GetRequestStream()) s.Write(body, 0, body.Length);
                JObject o;
                using (var r = new StreamReader(req.GetResponse().GetResponseStream())) o = JObject.Parse(r.ReadToEnd());

                if ((string)o["status"] == "SUCCESS")
                {
                    resp.Error = "OK";
                    resp.Token = (string)o["token"];
                    Constants.sessionToken = resp.Token;
                    apiclient = new JsonRpcClient(Constants.url, Constants.appId, resp.Token);
                }
                else resp.Error = (string)o["error"] ?? (string)o["status"];
            }
            catch (Exception ex)
            {
                ex.Exc();
                resp.Error = ex.Message;
            }
        }

        // Each request is noted in the day's request log (Today's Requests, dlog<date>.txt).
        public static void LogRequest(string request)
        {
            lock (Form1.dlogs) Form1.dlogs.Append(Form1.Now().ToString("HH:mm:ss.fff") + "\t" + request + "\n");
        }

        public static void CountRequest()
        {
            lock (requestTimes) requestTimes.Enqueue(DateTime.Now);
        }

        // Requests counted in the last second.
        public static int GetRequestsPerSecond()
        {
            lock (requestTimes)
            {
                while (requestTimes.Count > 0 && DateTime.Now.Subtract(requestTimes.Peek()).TotalSeconds > 1) requestTimes.Dequeue();
                return requestTimes.Count;
            }
        }
    }
}

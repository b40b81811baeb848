/*
 * Holds the JSON-RPC request and result shapes for a sports betting API,
 * DataContractJsonSerializer helpers, and TestCalls, which posts a listMarketBook call and parses
 * the reply. GetMarketBook builds the market ids and a PostData body, JsonUtils serialises that
 * body, WebRequestinJson sends it with the shared authentication headers, and the response text is
 * deserialised into ListMarketBookResult. The header dictionary is static, so every TestCalls
 * instance sends the values set by the most recently constructed one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.Net;
using System.Runtime.Serialization.Json;

namespace LanneNex.SOAPApi
{
    public class JsonUtils
    {
        /// <summary>
        /// Writes the object into a memory buffer with DataContractJsonSerializer and decodes the
        /// bytes as UTF-8. Property names are written as declared, so the lowercase names below are
        /// the JSON field names.
        /// </summary>
        public static string JsonSerializer<T>(T t)
        {
            var ser = new DataContractJsonSerializer(typeof(T));
            var ms = new MemoryStream();
            ser.WriteObject(ms, t);
            string jsonString = Encoding.UTF8.GetString(ms.ToArray());
            ms.Close();
            return jsonString;
        }

        public static T JsonDeserialize<T>(string jsonString)
        {
            //将指定的JSON字符串，序列化为T类型实例并返回
            var ser = new DataContractJsonSerializer(typeof(T));
            // Expects UTF-8 text. Malformed JSON makes ReadObject throw, while members missing
            // from the text are left at their defaults.
            var ms = new MemoryStream(Encoding.UTF8.GetBytes(jsonString));
            T obj = (T)ser.ReadObject(ms);
            return obj;
        }
    }

    //Error
    public class Error
    {
        public int code { get; set; }
        public string message { get; set; }
    }

    public class Runner
    {
        public int selectionId { set; get; }
        public double handicap { get; set; }
        public string status { get; set; }
        public double adjustmentFactor { get; set; }
        public double lastPriceTraded { get; set; }
        public double totalMatched { get; set; }
        public string removalDate { get; set; }
    }
    public class ListMarketBookResult
    {
        public string jsonrpc { get; set; }
        public List<MarketBookResult> result { get; set; }
        public int id { get; set; }

    }    

    public class EventType
    {
        public string id { get; set; }
        public string name { get; set; }
    }

    public class Result
    {
        public EventType eventType { get; set; }
        public int marketCount { get; set; }
    }

    public class ListEventTypesResult
    {
        public string jsonrpc { get; set; }
        public List<Result> result { get; set; }
        public int id { get; set; }
        public Error error { get; set; }
    }
    
    //======================================================
    //参数

    public class Filter
    {
        public List<int> eventTypeIds { set; get; }
        /// <summary>
        /// The list is created up front so a new filter serialises as an empty array rather than
        /// null.
        /// </summary>
        public Filter()
        {
            eventTypeIds = new List<int>();
        }
    }
    public class Params
    {
        public Params()
        {
        }
    }

    public class ListEventTypesParams : Params
    {
        public Filter filter { set; get; }

        public ListEventTypesParams()
        {
            filter = new Filter();
        }
    }

    public class ListMarketBookParams
    {
        public List<string> marketIds { set; get; }
    }

    public class TestCalls
    {
        private string SessionId { set; get; }
        private string AppKey = "YOUR_APP_KEY";

        private string url = "https://beta-api.betfair.com/json-rpc";
        private string methodpre = "SportsAPING/v1.0/";

        /// <summary>
        /// Static and shared: each constructor call overwrites both values for every instance.
        /// </summary>
        private static Dictionary<string, string> requestheader = new Dictionary<string, string>()
        {
            {"X-Application",""},
            {"X-Authentication",""}
        };

        /// <summary>
        /// Stores the session id and writes it, together with the app key, into the shared headers.
        /// This must run before WebRequestinJson, which sends whatever the dictionary holds.
        /// </summary>
        public TestCalls(string sessionid)
        {
            this.SessionId = sessionid;

            requestheader["X-Application"] = AppKey;
            requestheader["X-Authentication"] = SessionId;
        }

        internal ListMarketBookResult GetMarketBook(string marketid, int exchangeid)
        {
            return GetMarketBook(new Dictionary<string, int> { { marketid, exchangeid } });
        }

        /// <summary>
        /// Each entry becomes a market id of the form value.key, so { "123456": 1 } gives
        /// "1.123456". Because the ids come from dictionary keys, each market appears only once per
        /// call.
        /// </summary>
        internal ListMarketBookResult GetMarketBook(Dictionary<string, int> ids)
        {
            List<string> sids = new List<string>();
            ids.ToList().ForEach(p => sids.Add(String.Concat(p.Value, ".", p.Key)));
            
            // Every request uses JSON-RPC id 1.
            PostData mybodyjson = new PostData()
            {
                method = methodpre + "listMarketBook",
                @params =

                        new ListMarketBookParams()
                        {
                            marketIds = sids
                        },
                id = 1
            };
            //post request body in json                 
            string str = WebRequestinJson(url, JsonUtils.JsonSerializer<PostData>(mybodyjson));
            // Throws if the response is not valid JSON. An error response without a result member
            // still parses, with result left null.
            ListMarketBookResult r = JsonUtils.JsonDeserialize<ListMarketBookResult>(str);
            return r;
        }
        /// <summary>
        /// body use json format to call api
        /// </summary>
         public string WebRequestinJson(string url, string postData)
        {
            // Sends postData as the body of a POST with the shared headers and returns the whole
            // response body. The request times out after 20000 ms, and a non-success status
            // surfaces as a WebException from GetResponse rather than as a return value.
            string result = string.Empty;
            HttpWebRequest myReq = HttpWebRequest.Create(url) as HttpWebRequest;

            if (null != myReq)
            {
                myReq.Method = "POST";
                // With Expect: 100-continue turned off, the body is sent right after the headers
                // instead of waiting for a 100 reply.
                myReq.ServicePoint.Expect100Continue = false;
                myReq.Timeout = 20000;
                foreach (var kvp in requestheader)
                {
                    // Headers.Add appends, so this relies on myReq being created new for each
                    // call.
                    myReq.Headers.Add(kvp.Key, kvp.Value);
                }

                myReq.ContentType = "application/json";
                // The proxy is used only when the PROXY_SUPPORT property is exactly "1" and a
                // proxy object exists.
                if (CSharpAPI5.Utils.Utilities.GetProperty("PROXY_SUPPORT") == "1" && CSharpAPI5.frmLogin.webProxy != null) myReq.Proxy = CSharpAPI5.frmLogin.webProxy;
                using (StreamWriter writer = new StreamWriter(myReq.GetRequestStream()))
                {
                    writer.Write(postData);
                }
            }
            using (HttpWebResponse myRsp = (HttpWebResponse)myReq.GetResponse())
            using (Stream respStream = myRsp.GetResponseStream())
            using (StreamReader reader = new StreamReader(respStream))
            {
                result = reader.ReadToEnd();
            }

            return result;
        }     
    }
}

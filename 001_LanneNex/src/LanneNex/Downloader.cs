using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;

namespace LanneNex
{
    public class ContentStatus
    {
        public DateTime DateTime { get; set; }
        public long size { get; set; }
    }
    class Downloader
    {
        private string Url { get { return CustomUrl == null ? url : CustomUrl; } }
        private static string url = "";
        public string CustomUrl { get; set; }
        private IWebProxy Proxy { get; set; }
        static Dictionary<string, ContentStatus> URLContents = new Dictionary<string, ContentStatus>();

        bool forcedownload = false;
        public event DownloadStringCompletedEventHandler DownloadCompleted;

        public Downloader(IWebProxy proxy, bool forcedownload = false)
        {
            if (proxy is WebProxy)
                (proxy as WebProxy).UseDefaultCredentials = true;
            this.Proxy = proxy;
            this.forcedownload = forcedownload;
        }

        public bool GetDataAsync(string file)
        {
            var cUrl = Url + file;
            if (!forcedownload && !CheckUrl(cUrl))
                return false;
            using (var wc = new WebClient())
            {
                wc.Proxy = Proxy;
                wc.DownloadStringCompleted += wc_DownloadStringCompleted;
                wc.DownloadStringAsync(new Uri(cUrl));
            }
            return true;
        }

        void wc_DownloadStringCompleted(object sender, DownloadStringCompletedEventArgs e)
        {
            if (DownloadCompleted != null)
                DownloadCompleted(this, e);
        }

        public string GetDataSync(string file)
        {
            using (var wc = new WebClient())
            {
                wc.Proxy = Proxy;
                return wc.DownloadString(new Uri(Url + file));
            }
        }

        public bool CheckUrl(string url)
        {
            try
            {
                var content = GetHeadContent(url);
                var length = content[HttpResponseHeader.ContentLength];
                if (length != null)
                {
                    int val = 0;
                    Int32.TryParse(length.ToString(), out val);


                    if (!URLContents.ContainsKey(url))
                        URLContents.Add(url, new ContentStatus());
                    if (URLContents[url].size == val)
                    {
                        return false;
                    }
                    URLContents[url].size = val;
                    return true;
                }
                return true;
            }
            catch (Exception)
            {
                CSharpAPI5.Utils.Utilities.write("\n" + url, "debug_" + CSharpAPI5.Utils.Utilities.GetWeekNumber(CSharpAPI5.Form1.Now()) + ".txt", false);
                return true;
            }
        }

        public WebHeaderCollection GetHeadContent(string url)
        {
            WebHeaderCollection wc = null;
            HttpWebResponse res = null;
            try
            {
                var req = WebRequest.Create(url) as HttpWebRequest;
                if (Proxy != null)
                    req.Proxy = Proxy;
                req.Timeout = 2000;
                req.KeepAlive = false;
                req.Method = "HEAD";
                res = req.GetResponse() as HttpWebResponse;
                wc = res.Headers;
            }
            catch
            {
                throw;
            }
            finally
            {
                if (res != null)
                {
                    res.Close();
                }
            }
            return wc;
        }
    }
}

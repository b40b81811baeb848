/*
 * Fetches race results for queued markets by scraping HTML pages from the site at
 * Settings1.Default.TAB_URL. Each constructor call queues a market in the static RequestedResults
 * list, and an instance that finds no index starts an asynchronous download of one.
 * wc_DownloadStringCompleted turns that page into TabResults_Dictionary, which maps track
 * descriptions to result-page links, then calls PerformTask. PerformTask matches queued markets to
 * index entries, starts a download of each matched page and dequeues the market.
 * wc_DownloadStringCompleted2 reads the winning numbers and raises OnGetResults_Tab. Errors raise
 * OnError with source 3.
 */
namespace CSharpAPI5.Utils
{
    using LanneNex;
    using HtmlAgilityPack;
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using System.Net;
    using System.Threading;
    using System.Web;

    internal class GetResultsTask_Tab : ResultSource, IApiTask
    {
        private bool bsttime;
        /// <summary>
        /// Static queue shared by every instance; a market id is added only when not already
        /// present, and it is removed once its result page download has been started.
        /// </summary>
        private static List<RequestResultTab> RequestedResults = new List<RequestResultTab>();
        protected static DateTime LastDownload = DateTime.MinValue;
        private static bool finished = false;
        /// <summary>
        /// Records the result page URL per market id; a Find that matches nothing returns a default
        /// pair whose Key is 0, which is how absence is tested.
        /// </summary>
        private static List<KeyValuePair<int, string>> marketidsXResultURI = new List<KeyValuePair<int, string>>();
        private CultureInfo culture_GB = CultureInfo.GetCultureInfoByIetfLanguageTag("en-GB");
        /// <summary>
        /// Source number 3 identifies this site to ResultsManager and to OnError handlers.
        /// </summary>
        private int resultSource = 3;
        /// <summary>
        /// Null means the index must be downloaded; it is set to an empty dictionary before the
        /// download starts, so later instances do not start a second download while one is in
        /// flight.
        /// </summary>
        public static Dictionary<string, string> TabResults_Dictionary;
        public static Dictionary<string, string> TabResults_Dictionary_G;

        /// <summary>
        /// The market is queued even when the index download is skipped or fails, so a later
        /// PerformTask can still pick it up once an index exists.
        /// </summary>
        public GetResultsTask_Tab(string eventtype, string marketname, string marketid, DateTime starttime)
        {
            if (!RequestedResults.Exists(p => p.MarketId == marketid))
            {
                var reqres = new RequestResultTab();
                reqres.MarketId = marketid;
                reqres.MarketName = marketname;
                reqres.EventType = eventtype;
                reqres.StartTime = starttime;
                RequestedResults.Add(reqres);
            }
            try
            {
                if (TabResults_Dictionary == null)
                {
                    TabResults_Dictionary = new Dictionary<string, string>();
                    // The relative links found on this index page are later appended to the same
                    // TAB_URL base.
                    var url = LanneNex.Settings1.Default.TAB_URL + "/tabmobi/nsw/racing/todays-racing";
                    WebClient client = new WebClient();
                    // When proxy support is on, Form1.relive chooses between the system default
                    // proxy with default credentials and the proxy held by frmLogin.
                    if (Utilities.GetProperty("PROXY_SUPPORT") == "1")
                    {
                        if (Form1.relive)
                        {
                            WebProxy wp = WebProxy.GetDefaultProxy();
                            wp.UseDefaultCredentials = true;
                            client.Proxy = wp;
                        }
                        else
                            client.Proxy = frmLogin.webProxy;
                    }
                    {
                        if (!ResultsManager.CheckUrl(url))
                        {
                            // If the URL check fails, the request stays queued and the index
                            // dictionary is reset, so a later instance tries the download again.
                            TabResults_Dictionary = null;
                            return;
                        }
                        // The request is reported and the source marked as downloading before the
                        // asynchronous call, and the completion handler then continues into
                        // PerformTask.
                        ResultsManager.ReportRequest(this.resultSource, marketid, false);
                        ResultsManager.StartDownloading(this.resultSource);
                        client.DownloadStringCompleted +=
                            new DownloadStringCompletedEventHandler(wc_DownloadStringCompleted);
                        // DownloadStringAsync returns at once, so the constructor ends before the
                        // index is parsed; a PerformTask call made meanwhile sees an empty
                        // dictionary, finds no matches and leaves every request queued.
                        client.DownloadStringAsync(new Uri(url));
                    }
                }
            }
            catch (Exception ex)
            {
                Utilities.Exc(ex);
                OnError(this.resultSource);
            }
        }

        public delegate void ErrorHandler(int source);

        public delegate void OnGetResultsDelegate_Tab(string marketid, Result result);

        private void wc_DownloadStringCompleted(object sender, DownloadStringCompletedEventArgs e)
        {
            try
            {
                if (!e.Cancelled && e.Error == null)
                {
                    finished = true;

                    var doc = new HtmlDocument();
                    doc.LoadHtml(e.Result);

                    HtmlNode node = null;
                    HtmlNodeCollection coll = doc.DocumentNode.SelectNodes
                        (@"//*[@id=""racingLinkContent""]//a|//*[@id=""greyhoundsLinkContent""]//a|//*[@id=""harnessLinkContent""]//a");
                    foreach (HtmlNode aa in coll)
                    {
                        Thread.Sleep(20);
                        // Fixed child positions are read from each link: [1][3][1] holds the
                        // meeting description and [1][1][1] the meeting type code.
                        string desc = HttpUtility.HtmlDecode(aa.ChildNodes[1].ChildNodes[3].ChildNodes[1].InnerText.Trim());
                        var name = desc.Substring(0, desc.IndexOf("(")).Trim();
                        // A description like "Riverside (NSW)" gives name "Riverside" and, from
                        // the slice "(NSW" with the bracket removed, abbreviation "NSW".
                        var abbreviation = desc.Substring(desc.IndexOf("("), desc.IndexOf(")") - desc.IndexOf("(")).Replace("(", "").Trim();
                        var race = (desc.IndexOf(" - ") > -1) ? desc.Substring(desc.IndexOf(" - ")).Trim() : "";
                        int maxracenumbers = 0;
                        int.TryParse(race.Replace("R", ""), out maxracenumbers);
                        var htmltype = aa.ChildNodes[1].ChildNodes[1].ChildNodes[1].InnerText.Trim();
                        var eventtype = "";
                        // Type codes ending in R or H both map to "H", and G maps to "G"; any
                        // other link gets an empty type and is never added.
                        if (htmltype.EndsWith("R") || htmltype.EndsWith("H"))
                            eventtype = "H";
                        else if (htmltype.EndsWith("G"))
                            eventtype = "G";

                        // Only an "NZL" abbreviation keeps its own country; every other one is
                        // filed under "(AUS)", so "Riverside (NSW)" of type H becomes "H Riverside
                        // (AUS)".
                        var trackdescription = eventtype + " " + name + ((abbreviation == "NZL") ? " (NZL)" : " (AUS)");
                        if (maxracenumbers > 0)
                        {
                            for (int i = 1; i <= maxracenumbers; i++)
                            {
                                trackdescription = trackdescription + " R" + maxracenumbers;
                                if (eventtype != "" && !TabResults_Dictionary.ContainsKey(trackdescription))
                                {
                                    TabResults_Dictionary.Add(trackdescription, aa.Attributes["HREF"].Value);
                                }
                            }
                        }
                        else {
                            // A key is added once, so a later link with the same description does
                            // not replace the first link's href.
                            if (eventtype != "" && !TabResults_Dictionary.ContainsKey(trackdescription))
                            {
                                TabResults_Dictionary.Add(trackdescription, aa.Attributes["HREF"].Value);
                            }
                        }
                    }

                }
                else
                {
                    Utilities.write("Download error source3", "debug_" + Utilities.GetWeekNumber(Form1.Now()) + ".txt", false);
                    TabResults_Dictionary = null;
                    OnError(this.resultSource);
                }
                // After a download error the dictionary is reset, so a later instance downloads
                // the index again.
                if (TabResults_Dictionary != null && TabResults_Dictionary.Count > 0)
                    this.PerformTask();
            }
            catch (Exception ex)
            {
                Utilities.Exc(ex);
                OnError(this.resultSource);
            }
        }

        public static event OnGetResultsDelegate_Tab OnGetResults_Tab;

        public static event ErrorHandler OnError;

        public void PerformTask()
        {
            // With no index the requests stay queued until a later instance downloads it.
            if (TabResults_Dictionary == null) return;
            try
            {
                var reqs_res_toremove = new List<string>();
                foreach (var MarketdInfo in RequestedResults)
                {
                    string marketid = MarketdInfo.MarketId;
                    // CheckThrottle, inherited from ResultSource, decides per market whether to
                    // try now; a skipped market is not put on the removal list and stays queued.
                    if (!CheckThrottle(marketid, Form1.NonBF_AUSResults))
                        continue;
                    string abbreviationwithcounty;
                    Result final_result = new Result();
                    final_result.MarketId = int.Parse(marketid);
                    string race_desc = Utilities.GetRaceNumber(MarketdInfo.MarketName);
                    // An unparseable race number skips just this market, which stays queued.
                    if (race_desc == "")
                        continue;
                    // The lookup prefix is the market name up to and including its first ")",
                    // lower-cased, so a name starting "Riverside (AUS)" gives "riverside (aus)".
                    abbreviationwithcounty = MarketdInfo.MarketName.Substring(0, MarketdInfo.MarketName.IndexOf(")") + 1).Trim().ToLower();
                    string countydescr = Utilities.GetCountry(MarketdInfo.MarketName);
                    var matches = Abbreviations.AUS_ALL.FindAll(p => p.Key.ToLower().Contains(abbreviationwithcounty));
                    // Find returns the first abbreviation entry whose key contains that prefix;
                    // with no match it returns a default pair with a null Key, and the market
                    // stays queued.
                    var item = Abbreviations.AUS_ALL.Find(p => p.Key.ToLower().Contains(abbreviationwithcounty));
                    if (item.Key == null)
                    {
                        continue;
                    }
                    var name = item.Value.Trim().ToUpper();
                    // The key follows the index format of event type, upper-cased track name and
                    // country, e.g. "H RIVERSIDE (AUS)", and the race form adds " R" plus the race
                    // number.
                    var trackdescription = (MarketdInfo.EventType + " " + name + " (" + countydescr + ")").ToUpper();
                    var trackdescriptionwithrace = trackdescription + " R" + race_desc;

                    // Four spellings are tried: with and without the race suffix, each with and
                    // without " PARK"; a market matching none of them stays queued.
                    if (name != null && (TabResults_Dictionary.ContainsKey(trackdescription) || TabResults_Dictionary.ContainsKey(trackdescription.Replace(" PARK", "")) || TabResults_Dictionary.ContainsKey(trackdescriptionwithrace) || TabResults_Dictionary.ContainsKey(trackdescriptionwithrace.Replace(" PARK", ""))))
                    {
                        if (TabResults_Dictionary.ContainsKey(trackdescription.Replace(" PARK", "")))
                            trackdescription = trackdescription.Replace(" PARK", "");
                        if (TabResults_Dictionary.ContainsKey(trackdescriptionwithrace.Replace(" PARK", "")))
                            trackdescriptionwithrace = trackdescriptionwithrace.Replace(" PARK", "");
                        // The link is read under the key without the race suffix, switched to the
                        // spelling without " PARK" when that key exists.
                        var newUri = TabResults_Dictionary[trackdescription];

                        final_result = new Result();
                        final_result.MarketId = int.Parse(marketid);


                        var weekday = MarketdInfo.StartTime.ToString("dddd", this.culture_GB);



                        string _url = LanneNex.Settings1.Default.TAB_URL + newUri;

                        WebClient client = new WebClient();
                        if (Utilities.GetProperty("PROXY_SUPPORT") == "1")
                        {
                            if (Form1.relive)
                            {
                                WebProxy wp = WebProxy.GetDefaultProxy();
                                wp.UseDefaultCredentials = true;
                                client.Proxy = wp;
                            }
                            else
                                client.Proxy = frmLogin.webProxy;
                        }

                        // A URL is recorded only for a market id not yet in marketidsXResultURI.
                        if (marketidsXResultURI.Find(p => p.Key == int.Parse(marketid)).Key == 0)
                        {
                            marketidsXResultURI.Add(new KeyValuePair<int, string>(int.Parse(marketid), _url));
                        }

                        ResultsManager.StartDownloading(this.resultSource);
                        client.DownloadStringCompleted +=
                            new DownloadStringCompletedEventHandler(wc_DownloadStringCompleted2);
                        // The queued request and a fresh Result travel as UserState, which the
                        // completion handler unpacks to know which market the page belongs to.
                        client.DownloadStringAsync(new Uri(_url), new KeyValuePair<RequestResultTab, Result>(MarketdInfo, final_result));
                        // Removal waits until after the loop because RequestedResults cannot be
                        // changed while foreach is enumerating it.
                        reqs_res_toremove.Add(MarketdInfo.MarketId);
                    }
                }

                foreach (var marketid in reqs_res_toremove)
                {
                    RequestedResults.RemoveAll(p => p.MarketId == marketid);
                }

            }
            catch (Exception e)
            {
                Utilities.Exc(e);
                OnError(this.resultSource);
            }
            // StopDownloading runs after the try/catch, whether or not the loop threw, by which
            // time the page downloads have only been started.
            ResultsManager.StopDownloading(this.resultSource);
        }

        private void wc_DownloadStringCompleted2(object sender, DownloadStringCompletedEventArgs e)
        {
            try
            {
                // UserState carries the queued request and Result that PerformTask set; the Result
                // is replaced below with one filled from the page.
                var info = (KeyValuePair<RequestResultTab, Result>)e.UserState;
                var final_result = info.Value;

                var doc = new HtmlDocument();
                doc.LoadHtml(e.Result);
                var product = Utilities.GetRaceNumber(info.Key.MarketName);
                // The race number from the market name is matched against the text of the second
                // span inside a link, so race "3" selects span[2][text()='3'].
                var winningelement = doc.DocumentNode.SelectNodes("//html//body//div[*]//a//span[2][text()='" + product + "']");
                if (winningelement == null)
                {
                    Utilities.write("\nNo result for " + info.Key.MarketName.Trim() + " where we should have", "debug_" + Utilities.GetWeekNumber(Form1.Now()) + ".txt", false);
                    // The market has already left RequestedResults, so PerformTask does not
                    // request it again unless a new instance queues it.
                    return;
                }

                final_result = new Result();
                final_result.MarketId = int.Parse(info.Key.MarketId);

                final_result.Day = info.Key.StartTime.Day;
                final_result.Month = "";
                if (bsttime)
                    final_result.Time = TimeSpan.Parse(info.Key.StartTime.AddHours(-1).ToString("HH:mm:00"));
                else
                    final_result.Time = TimeSpan.Parse(info.Key.StartTime.AddHours(0).ToString("HH:mm:00"));
                final_result.Name = info.Key.MarketName.Trim();
                final_result.Info = info.Key.MarketName.Trim();
                final_result.Source = this.resultSource;
                final_result.Winner = new List<string>();
                final_result.AllWinners = new List<string>();

                // Fixed positions up from the matched span lead to the element whose text holds
                // the winning numbers.
                var aa = winningelement[0].ParentNode.ParentNode.ChildNodes[3].ChildNodes[1];
                var raw_answer = aa.InnerText;
                // Only text containing "All Paying" for a market with a known runner list yields
                // winners; otherwise Winner stays empty and no event is raised.
                if (raw_answer.Contains("All Paying") && Form1.AllRunners.ContainsKey(final_result.MarketId))
                {
                    // Text such as "All Paying 4-7-1" becomes ["4", "7", "1"] once the phrase is
                    // removed, the rest trimmed and the dashes turned into spaces.
                    var mainwinningnumbers = new List<string>(raw_answer.Replace("All Paying", "").Trim().Replace("-", " ").Split(' '));
                    foreach (var num in mainwinningnumbers)
                    {
                        var result = num;
                        // Each number is replaced by the first runner value in Form1.AllRunners
                        // that starts with it, and a number with no such runner stays as it is.
                        foreach (var runner in Form1.AllRunners[final_result.MarketId])
                        {
                            if (runner.Value.StartsWith(num))
                            {
                                result = runner.Value;
                                break;
                            }
                        }
                        if (result == "?")
                            Utilities.write("\nNo runner found for '" + num + "' ", "debug_" + Utilities.GetWeekNumber(Form1.Now()) + ".txt", false);
                        final_result.Winner.Add(result);
                        final_result.AllWinners.Add(result);
                    }
                }

                // Only a non-empty winner list reaches subscribers.
                if (OnGetResults_Tab != null && final_result.Winner != null && final_result.Winner.Count > 0)
                {
                    OnGetResults_Tab(info.Key.MarketId, final_result);
                }
                
            }
            catch (Exception ex)
            {
                Utilities.Exc(ex);
                OnError(this.resultSource);
            }
            ResultsManager.StopDownloading(this.resultSource);
        }
    }
}

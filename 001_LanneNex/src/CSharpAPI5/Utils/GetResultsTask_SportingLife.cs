/*
 * Finds race results on a results website for horse ("H") and greyhound ("G") markets in two
 * stages. The constructor finds the result page: it downloads and caches an index of races,
 * matches the market's start time and name against it, and stores the page key for each market id.
 * A name that cannot be matched is excluded so later tasks for it return early. PerformTask reuses
 * winners already held in Form1.NonBF_UKResults for another market mapped to the same page, or
 * else downloads and parses the page. It raises OnGetResults_SportingLife when at least one winner
 * is found. All caches are static and shared by every instance.
 */
using LanneNex;

using HtmlAgilityPack;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
namespace CSharpAPI5.Utils
{
    /// <summary>
    /// CheckThrottle, which PerformTask calls before each result page download, comes from
    /// ResultSource.
    /// </summary>
    class GetResultsTask_SportingLife : ResultSource, IApiTask
    {
        public delegate void OnGetResultsDelegate_SportingLife(String marketid, Result result);
        public delegate void ErrorHandler(int source);

        /// <summary>
        /// Raised by PerformTask with the market id string and a result that holds at least one
        /// winner.
        /// </summary>
        public static event OnGetResultsDelegate_SportingLife OnGetResults_SportingLife;
        /// <summary>
        /// Raised with resultsource whenever a lookup or parse throws. Inside the constructor's
        /// label loop it is also raised for a single failing candidate, and the scan then goes on.
        /// </summary>
        public static event ErrorHandler OnError;

        /// <summary>
        /// Horse index built from the settlers page. The key is the label text after each option,
        /// which starts with an h.mm time and a separator, for example "2.30 Kempton". The value is
        /// the option's value, which PerformTask puts into the race card URL.
        /// </summary>
        private static Dictionary<string,string> SportingLifeResults_Dictionary = new Dictionary<string,string>();
        /// <summary>
        /// Greyhound index. The key is a track name found under the header for the race's weekday.
        /// The value is the text of the cells two siblings below that track's row, each followed by
        /// "|", and is searched for the race time.
        /// </summary>
        private static Dictionary<string, string> SportingLifeResults_Dictionary_G = new Dictionary<string, string>();

        /// <summary>
        /// Pairs a market id with its page key. Find returns a default pair (Key 0, Value null) for
        /// an id that is missing, which is why Key == 0 is used as the not-found test.
        /// </summary>
        private static List<KeyValuePair<int, string>> marketidsXResultURI = new List<KeyValuePair<int, string>>();
        private static List<KeyValuePair<int, string>> marketidsXResultURI_G = new List<KeyValuePair<int, string>>();
        /// <summary>
        /// Market ids that have been through a name search, shared by both event types. A market is
        /// searched again only when its stored key is an empty string.
        /// </summary>
        private static List<int> alreadysearched = new List<int>();

        protected static DateTime LastDownload = DateTime.MinValue;

        /// <summary>
        /// Market names that failed to match; a market with such a name returns at the top of the
        /// constructor. The list is replaced by a new empty one each time the matching index is
        /// downloaded, so excluded names get another try after a reload.
        /// </summary>
        public static List<string> excludealways = new List<string>();
        public static List<string> excludealways_G = new List<string>();

        /// <summary>
        /// While this lies in the future, horse index downloads are skipped. It is set ten minutes
        /// ahead when the horse index is still empty after the download step.
        /// </summary>
        public static DateTime StopUntil = DateTime.MinValue;
        

        private CultureInfo culture_GB = CultureInfo.GetCultureInfoByIetfLanguageTag("en-GB");
        /// <summary>
        /// Source number passed to each ResultsManager call and to OnError, and stored in
        /// Result.Source.
        /// </summary>
        private int resultsource = 1;

        string urlindex;
        string eventtype;
        string marketname;
        string marketid;
        DateTime starttime;
        /// <summary>
        /// True when UK daylight saving is in effect at construction. In that case starttime is one
        /// hour later than the value passed in, and PerformTask shifts it back when writing the
        /// result time.
        /// </summary>
        bool bsttime;
        

        public GetResultsTask_SportingLife(string m_eventtype,DateTime m_starttime,string m_marketname,string m_marketid)
        {
            try
            {
                urlindex = null;
                eventtype = m_eventtype;
                marketname = m_marketname;

                bsttime = Utilities.IsDSTInUK();
                // With daylight saving on, a start time of 13:30 becomes 14:30, and all matching
                // against the index uses the shifted value.
                starttime = bsttime ? m_starttime.AddHours(1) : m_starttime.AddHours(0);

                marketid = m_marketid;
                if (eventtype == "H")
                {
                    if (excludealways.Contains(this.marketname)) return;
                    if (SportingLifeResults_Dictionary == null)
                        SportingLifeResults_Dictionary = new Dictionary<string,string>();

                    // The horse index is downloaded when it is empty. It is also downloaded once
                    // when the selected date's day of month differs from today's, and
                    // Form1.fetchedNextDayResults stops that second case from repeating. Only the
                    // day number is compared.
                    if ((SportingLifeResults_Dictionary.Count == 0) ||
                        ((Form1.selected_date.Day != Utilities.ToBST(DateTime.Now).Day) && 
                        !Form1.fetchedNextDayResults))
                    {
                        if (Form1.selected_date.Day != Utilities.ToBST(DateTime.Now).Day)
                        {
                            Form1.fetchedNextDayResults = true;
                        }
                        HtmlWeb hw = new HtmlWeb();
                        hw.PreRequest += new HtmlWeb.PreRequestHandler(Form1.OnPreRequest);
                        string url = LanneNex.Settings1.Default.SPORTINGLIFE_URL + "/racing/results/settlers.html";
                        ResultsManager.ReportRequest(resultsource, marketid, false);
                        // This check comes after ReportRequest, so the request is still reported
                        // while downloads are paused.
                        if (StopUntil != DateTime.MinValue && StopUntil.Subtract(DateTime.Now).TotalSeconds > 0) return;
                        if(!ResultsManager.CheckUrl(url))
                            return;
                        // StopDownloading runs after the outer try. Every early return in the
                        // constructor comes before a StartDownloading call, so none of them leaves
                        // a download marked as started.
                        ResultsManager.StartDownloading(resultsource);
                        HtmlDocument doc = hw.Load(url);

                        // SelectNodes returns null when nothing matches, and the empty sequence
                        // then leaves the index empty instead of throwing. Options with an empty
                        // value are skipped. The label is read from the node after the option,
                        // with &nbsp; turned into spaces.
                        foreach (var option in doc.DocumentNode.SelectNodes("//select[@name='raceSelect']/option") ?? Enumerable.Empty<HtmlNode>())
                        {
                            if (option.GetAttributeValue("value", "") != "")
                            {
                                string racekey = option.NextSibling.InnerHtml.Replace("&nbsp;", " ").Trim();
                                // When a label appears twice, the first option's value is kept.
                                if (!SportingLifeResults_Dictionary.ContainsKey(racekey))
                                {
                                    SportingLifeResults_Dictionary.Add(racekey, option.GetAttributeValue("value", ""));
                                }
                            }
                        }
                        excludealways = new List<string>();
                    }
                    if (SportingLifeResults_Dictionary.Count == 0)
                    {
                        StopUntil = DateTime.Now.AddMinutes(10);
                    }

                    // For a market with no stored pair, urlindex is null. A fresh search runs on
                    // the first visit or when the stored key is empty; otherwise the stored key is
                    // reused.
                    urlindex = marketidsXResultURI.Find(p => p.Key == int.Parse(marketid)).Value;
                    if (urlindex == "" || !alreadysearched.Contains(int.Parse(marketid)))
                    {
                        if (!alreadysearched.Contains(int.Parse(marketid))) alreadysearched.Add(int.Parse(marketid));
                        foreach (var kvp in SportingLifeResults_Dictionary)
                        {
                            urlindex = null;
                            // The label's time, with dots read as colons, must start with the
                            // start time in h:mm form. For example, 14:30 gives "2:30", so "2.30
                            // Kempton" passes on to the name test.
                            if(((Form1.betfair == false && kvp.Key.Replace(".",":").StartsWith(starttime.ToString("h:mm", culture_GB)))) ||
                                Form1.betfair == true && kvp.Key.Replace(".", ":").StartsWith(starttime.ToString("h:mm", culture_GB)))
                            {
                                try
                                {
                                    // minchars is the length of the market name's first word,
                                    // capped at 4: "Kempton 2m Hcap" gives the prefix "Kemp", and
                                    // "Ayr 5f" gives "Ayr". If the name has no space, IndexOf
                                    // returns -1 and Substring throws, which the catch below
                                    // handles for this candidate.
                                    int minchars = Math.Min(marketname.Trim().Substring(0, marketname.IndexOf(" ")).Trim().Length,4);
                                    // With Form1.betfair set, the label after the time (the length
                                    // of the h.mm text plus one character removed, spaces
                                    // stripped) must start with the prefix. Otherwise it must
                                    // start with the Value of an Abbreviations.UK_H_Source1 entry
                                    // whose Key starts with the prefix. Without Form1.betfair,
                                    // only the first character of the text after the market name's
                                    // first space is compared. Example: removing 5 characters from
                                    // "2.30 Kempton" leaves "Kempton", which starts with "Kemp".
                                    if ((Form1.betfair == true && (
                                        kvp.Key.Remove(0, starttime.ToString("h.mm", culture_GB).Length + 1).Trim().Replace(" ", "").StartsWith(marketname.Trim().Substring(0, marketname.IndexOf(" ")).Trim().Substring(0,minchars)) ||
                                        (Abbreviations.UK_H_Source1.Find(p => kvp.Key.ToLower().Remove(0, starttime.ToString("h.mm", culture_GB).Length + 1).Trim().Replace(" ", "").StartsWith(p.Value.ToLower())).Key ?? "").ToLower().StartsWith( 
                                        marketname.Trim().Substring(0, marketname.IndexOf(" ")).Trim().Substring(0, minchars))))
                                        ||
                                        (Form1.betfair == false && 
                                        kvp.Key.Remove(0, starttime.ToString("h.mm", culture_GB).Length + 1).Trim().StartsWith(marketname.Substring(marketname.IndexOf(" ")).Trim().Substring(0, 1))))
                                    {
                                        // The first matching label wins. Its pair is stored only
                                        // when the market has none yet.
                                        urlindex = kvp.Value;
                                        if (marketidsXResultURI.Find(p => p.Key == int.Parse(marketid)).Key == 0)
                                        {
                                            marketidsXResultURI.Add(new KeyValuePair<int, string>(int.Parse(marketid), urlindex));
                                        }
                                        break;
                                    }
                                }
                                catch(Exception ex)
                                {
                                    // A failure on one candidate is logged and reported, and the
                                    // loop then moves to the next label.
                                    Utilities.Exc(ex);
                                    OnError(resultsource);
                                }
                            }
                        }
                    }
                    // When a search has run and no key was found, the market name is excluded so
                    // later tasks for it return early. The name is written once to the weekly
                    // debug file.
                    if (string.IsNullOrEmpty(urlindex) && alreadysearched.Contains(int.Parse(marketid)))
                    {
                        if (!excludealways.Contains(this.marketname))
                        {
                            excludealways.Add(this.marketname);
                            Utilities.write("\nExclude marketname from results: " + resultsource + " : " + this.marketname, "debug_" + Utilities.GetWeekNumber(Form1.Now()) + ".txt", false);
                        }
                    }
                }
                if (eventtype == "G")
                {
                    if (excludealways_G.Contains(this.marketname)) return;
                    // Unlike the horse branch, this re-downloads the greyhound index on every
                    // construction while the selected date's day differs from today's, and it has
                    // no StopUntil check.
                    if (SportingLifeResults_Dictionary_G.Count == 0 ||
                        Form1.selected_date.Day != Utilities.ToBST(DateTime.Now).Day)
                    {

                        HtmlWeb hw = new HtmlWeb();
                        hw.PreRequest += new HtmlWeb.PreRequestHandler(Form1.OnPreRequest);
                        string url = LanneNex.Settings1.Default.SPORTINGLIFE_URL + "/greyhounds/results/";


                        ResultsManager.ReportRequest(resultsource, marketid, false);

                        if (!ResultsManager.CheckUrl(url))
                            return;
                        ResultsManager.StartDownloading(resultsource);
                        HtmlDocument doc = hw.Load(url);
                        // The index is cleared before parsing, so a download replaces the old
                        // entries instead of adding to them.
                        SportingLifeResults_Dictionary_G.Clear();
                        bool header_is_good = false;
                        // Cells with colspan 17 are told apart by attribute count: three
                        // attributes mark a weekday header and one marks a track. header_is_good
                        // holds until the next header, so only tracks under the header for the
                        // race's weekday (for example "Tuesday") are taken.
                        foreach (var td in doc.DocumentNode.SelectNodes("//td[@colspan='17']"))
                        {
                            if (td.Attributes.Count == 3)
                            {
                                if (td.InnerHtml.Trim() == starttime.ToString("dddd", culture_GB))
                                {
                                    header_is_good = true;
                                }
                                else
                                    header_is_good = false;
                            }
                            if (td.Attributes.Count == 1 && header_is_good)
                            {
                                if (!SportingLifeResults_Dictionary_G.ContainsKey(td.InnerHtml.Trim()))
                                {
                                    SportingLifeResults_Dictionary_G.Add(td.InnerHtml.Trim(), "");
                                    // Appends the text of each td in the second sibling node after
                                    // the track's row, giving text such as "14.03|14.21|", which
                                    // the time check below searches.
                                    foreach (var mlr in td.ParentNode.NextSibling.NextSibling.ChildNodes)
                                    {
                                        if (mlr.Name == "td")
                                        {
                                            SportingLifeResults_Dictionary_G[td.InnerHtml.Trim()] +=
                                                mlr.InnerText + "|";
                                        }
                                    }
                                }
                            }
                        }
                        excludealways_G = new List<string>();

                    }
                    urlindex = marketidsXResultURI_G.Find(p => p.Key == int.Parse(marketid)).Value;
                    if (urlindex == "" || !alreadysearched.Contains(int.Parse(marketid)))
                    {
                        if (!alreadysearched.Contains(int.Parse(marketid))) alreadysearched.Add(int.Parse(marketid));
                        foreach (var kvp in SportingLifeResults_Dictionary_G)
                        {
                            // The name is cleaned before comparison. "(Delayed)" is dropped, and
                            // if the name contains the start time in H.mm form, that many
                            // characters plus one are cut from the front, which removes a leading
                            // time and its separator. With Form1.betfair set, the name also goes
                            // through Utilities.BetfairToFullnameName.
                            string m_market_name = marketname.Replace("(Delayed)", "");
                            if (marketname.Contains(starttime.ToString("H.mm",culture_GB)))
                                m_market_name = m_market_name.Remove(0,starttime.ToString("H.mm",culture_GB).Length + 1);
                            if (Form1.betfair == true)
                                m_market_name = Utilities.BetfairToFullnameName(m_market_name);
                            if (kvp.Key.ToLower().StartsWith(m_market_name.ToLower().Trim()))
                            {
                                // A matching track name is not enough: the track's race text must
                                // also contain the start time, for example "14.21" for 14:21. The
                                // key is then the track name with spaces turned into underscores
                                // plus the 24-hour time, so "Romford" at 14:21 gives
                                // "Romford_1421".
                                if (SportingLifeResults_Dictionary_G[kvp.Key].IndexOf(starttime.ToString("H.mm")) > -1)
                                {
                                    urlindex = kvp.Key.Replace(" ", "_") + "_" + starttime.ToString("HHmm");
                                    if (marketidsXResultURI_G.Find(p => p.Key == int.Parse(marketid)).Key == 0)
                                    {
                                        marketidsXResultURI_G.Add(new KeyValuePair<int, string>(int.Parse(marketid), urlindex));
                                    }
                                    break;
                                }
                            }
                            
                        }
                    }
                    // Applies the same exclusion as the horse branch, using excludealways_G.
                    if (urlindex == null && alreadysearched.Contains(int.Parse(marketid)))
                    {
                        if (!excludealways_G.Contains(this.marketname))
                        {
                            excludealways_G.Add(this.marketname);
                            Utilities.write("\nExclude marketname from results: " + resultsource + " : " + this.marketname, "debug_" + Utilities.GetWeekNumber(Form1.Now()) + ".txt", false);
                        }
                    }
                }
                
            }
            catch (Exception ex)
            {
                // A failure anywhere in the lookup is logged and reported through OnError.
                // urlindex may then still be null, and PerformTask then fetches nothing.
                Utilities.Exc(ex);
                OnError(resultsource);
            }
            ResultsManager.StopDownloading(resultsource);
        }
        #region IApiTask Members
        /// <summary>
        /// Relies on the urlindex set by the constructor. When it is null, no page is fetched and
        /// no winners are added.
        /// </summary>
        public void PerformTask()
        {
            Result result = new Result();
            result.MarketId = int.Parse(marketid);
            try
            {
                if (eventtype == "H")
                {
                    if (urlindex != null)
                    {
                        // Looks for a different market with the same stored page key. If
                        // Form1.NonBF_UKResults already holds that market's result, its winner
                        // lists are reused and no page is downloaded. A Key of 0 means no such
                        // market was found.
                        KeyValuePair<int, string> marketidsXResultURI_match = marketidsXResultURI.Find(p => p.Key.ToString() != marketid && p.Value == urlindex);
                        if (marketidsXResultURI_match.Key != 0 && Form1.NonBF_UKResults.ContainsKey(marketidsXResultURI_match.Key))
                        {
                            #region Get already returned results
                            var res = Form1.NonBF_UKResults[marketidsXResultURI_match.Key];
                            result = new Result();
                            result.MarketId = int.Parse(marketid);
                            result.Day = starttime.Day;
                            result.Month = "";
                            // Undoes the daylight-saving shift so Time carries the start time as
                            // passed in, with seconds zeroed: a shifted 14:30:45 becomes 13:30:00.
                            if (bsttime)
                                result.Time = TimeSpan.Parse(starttime.AddHours(-1).ToString("HH:mm:00"));
                            else
                                result.Time = TimeSpan.Parse(starttime.AddHours(0).ToString("HH:mm:00"));

                            result.Name = marketname;
                            result.Info = marketname;
                            result.Source = resultsource;

                            result.Winner = res.Winner;
                            result.AllWinners = res.AllWinners;
                            Utilities.write("\n" + marketname + " Fetched results from market " + res.Name, "debug_" + Utilities.GetWeekNumber(Form1.Now()) + ".txt", false);
                            #endregion
                        }
                        else
                        {
                            // CheckThrottle, from ResultSource, may refuse the download for this
                            // market. Returning here raises no event, and since StartDownloading
                            // has not been called yet, skipping StopDownloading leaves nothing
                            // open.
                            if (!CheckThrottle(marketid, Form1.NonBF_UKResults))
                                return;
                            // The page key fills the XXX slot: key "123" gives
                            // "/Racecards/0,12495,123,00.html" under SPORTINGLIFE_HORSES_URL.
                            string url = (LanneNex.Settings1.Default.SPORTINGLIFE_HORSES_URL + "/Racecards/0,12495,XXX,00.html").Replace("XXX", urlindex);
                            HtmlWeb hw = new HtmlWeb();
                            hw.PreRequest += new HtmlWeb.PreRequestHandler(Form1.OnPreRequest);
                            if (!ResultsManager.CheckUrl(url))
                                return;
                            ResultsManager.StartDownloading(resultsource);
                            HtmlDocument doc = hw.Load(url);
                            // Each finisher cell has a class starting with frHorse. The name is
                            // its first child's HTML cut before any "(", so "Red Star (IRE)"
                            // becomes "Red Star". Every horse goes into both Winner and AllWinners
                            // in page order.
                            HtmlNodeCollection nodes = doc.DocumentNode.SelectNodes("//td[starts-with(@class,'frHorse')]");

                            if (nodes != null && nodes.Count > 0)
                            {
                                result.Winner = new List<string>();
                                result.AllWinners = new List<string>();

                                result.Day = starttime.Day;
                                result.Month = "";

                                if (bsttime)
                                    result.Time = TimeSpan.Parse(starttime.AddHours(-1).ToString("HH:mm:00"));
                                else
                                    result.Time = TimeSpan.Parse(starttime.AddHours(0).ToString("HH:mm:00"));

                                result.Name = marketname;
                                result.Info = marketname;
                                result.Source = resultsource;

                                foreach (HtmlNode node in nodes)
                                {
                                    string horse = node.ChildNodes[0].InnerHtml.Trim();
                                    if (horse.Contains("(")) horse = horse.Substring(0, horse.IndexOf("(")).Trim();
                                    result.AllWinners.Add(horse);
                                    result.Winner.Add(horse);
                                }
                            }
                        }
                    }
                }
                else if (eventtype == "G")
                {
                    if (urlindex != null)
                    {
                        // Works like the horse branch, but the page keys are compared ignoring
                        // case.
                        KeyValuePair<int, string> marketidsXResultURI_match = marketidsXResultURI_G.Find(p => p.Key.ToString() != marketid && p.Value.ToLower() == urlindex.ToLower());
                        if (marketidsXResultURI_match.Key != 0 && Form1.NonBF_UKResults.ContainsKey(marketidsXResultURI_match.Key))
                        {
                            #region Get already returned results
                            var res = Form1.NonBF_UKResults[marketidsXResultURI_match.Key];
                            result = new Result();
                            result.MarketId = int.Parse(marketid);
                            result.Day = starttime.Day;
                            result.Month = "";
                            if (bsttime)
                                result.Time = TimeSpan.Parse(starttime.AddHours(-1).ToString("HH:mm:00"));
                            else
                                result.Time = TimeSpan.Parse(starttime.AddHours(0).ToString("HH:mm:00"));

                            result.Name = marketname;
                            result.Info = marketname;
                            result.Source = resultsource;

                            result.Winner = res.Winner;
                            result.AllWinners = res.AllWinners;
                            Utilities.write("\n" + marketname + " Fetched results from market " + res.Name, "debug_" + Utilities.GetWeekNumber(Form1.Now()) + ".txt", false);
                            #endregion
                        }
                        else
                        {
                            if (!CheckThrottle(marketid, Form1.NonBF_UKResults))
                                return;
                            string day_of_week = starttime.ToString("dddd", culture_GB);
                            // Builds the race page address from the weekday and the key, for
                            // example "/greyhounds/results/Tuesday/Romford_1421.html".
                            string url = LanneNex.Settings1.Default.SPORTINGLIFE_URL + "/greyhounds/results/" + day_of_week + "/" + urlindex + ".html";
                            HtmlWeb hw = new HtmlWeb();
                            hw.PreRequest += new HtmlWeb.PreRequestHandler(Form1.OnPreRequest);
                            if (!ResultsManager.CheckUrl(url))
                                return;
                            ResultsManager.StartDownloading(resultsource);
                            HtmlDocument doc = hw.Load(url);
                            // Selects rows that hold a td with a div of class small and have fewer
                            // than six child elements. Fewer than three such rows adds no winners,
                            // so no event follows.
                            HtmlNodeCollection nodes = doc.DocumentNode.SelectNodes("//tr[td[div[@class='small']]][count(child::*)<6]");
                            result = new Result();
                            result.MarketId = int.Parse(marketid);
                            if (nodes != null && nodes.Count > 2)
                            {
                                result.Day = starttime.Day;
                                result.Month = "";
                                if (bsttime)
                                    result.Time = TimeSpan.Parse(starttime.AddHours(-1).ToString("HH:mm:00"));
                                else
                                    result.Time = TimeSpan.Parse(starttime.AddHours(0).ToString("HH:mm:00"));

                                result.Name = marketname;
                                result.Info = marketname;
                                result.Source = resultsource;
                                result.Winner = new List<string>();
                                result.AllWinners = new List<string>();
                                foreach (HtmlNode node in nodes)
                                {
                                    // The fourth child node of each row gives the trap. It is
                                    // written as "Trap 3" when Form1.betfair is false and "3."
                                    // when it is true, into both lists.
                                    string winner = node.ChildNodes[3].InnerText.Trim();
                                    result.Winner.Add(string.Format("{0}" + winner + "{1}", (Form1.betfair == false ? "Trap " : ""), (Form1.betfair == true ? "." : "")));
                                    result.AllWinners.Add(string.Format("{0}" + winner + "{1}", (Form1.betfair == false ? "Trap " : ""), (Form1.betfair == true ? "." : "")));
                                }
                            }
                        }
                    }
                }
                
                #region Invoke back the result
                // Results without a winner are dropped; only a non-empty Winner list reaches
                // subscribers.
                if (OnGetResults_SportingLife != null && result.Winner != null && result.Winner.Count > 0)
                {
                    OnGetResults_SportingLife(marketid, result);
                }
                #endregion
            }
            catch (Exception ex)
            {
                Utilities.Exc(ex);
                OnError(resultsource);
            }
            // Runs on every path past the early returns and ends the download state begun here.
            ResultsManager.StopDownloading(resultsource);
        }
        #endregion
    }
}

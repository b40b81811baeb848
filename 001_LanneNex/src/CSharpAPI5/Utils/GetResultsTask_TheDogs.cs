/*
 * Fetches greyhound results for one market by loading pages from the site at
 * Settings1.Default.THEDOGS_URL with HtmlAgilityPack. For event type "G", the constructor reloads
 * the main results page into the static mainpagecontents when the market has no stored link or the
 * selected date is not today. LookupMarket then scans those rows for the market's date, track and
 * start time and stores the matching link in TheDogsResults_Dictionary_G. PerformTask loads that
 * page, builds a Result from the trap numbers and raises OnGetResults_TheDogs. Errors raise
 * OnError with source 2.
 */
namespace CSharpAPI5.Utils
{
    using LanneNex;
    using HtmlAgilityPack;
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;

    internal class GetResultsTask_TheDogs : ResultSource, IApiTask
    {
        private string urlindex;
        private string eventtype;
        private string marketname;
        private string marketid;
        private DateTime starttime;
        private bool bsttime;
        private static Dictionary<string, string> TheDogsResults_Dictionary = new Dictionary<string, string>();
        private static Dictionary<string, string> TheDogsResults_Dictionary_G = new Dictionary<string, string>();
        protected static DateTime LastDownload = DateTime.MinValue;
        private CultureInfo culture_GB = CultureInfo.GetCultureInfoByIetfLanguageTag("en-GB");
        private int resultsource = 2;
        /// <summary>
        /// Shared across instances, so each download replaces the rows that every other instance
        /// looks up against.
        /// </summary>
        public static HtmlNodeCollection mainpagecontents = null;

        public GetResultsTask_TheDogs(string m_eventtype, DateTime m_starttime, string m_marketname, string m_marketid)
        {
            try
            {
                this.urlindex = null;
                this.eventtype = m_eventtype;
                this.marketname = m_marketname;
                this.bsttime = Utilities.IsDSTInUK();
                // The start time is moved one hour forward while UK daylight saving is in effect,
                // so 14:00 becomes 15:00; PerformTask moves it back when setting Result.Time.
                this.starttime = bsttime ? m_starttime.AddHours(1) : m_starttime.AddHours(0);
                this.marketid = m_marketid;
                if (this.eventtype == "G")
                {
                    if (!TheDogsResults_Dictionary_G.ContainsKey(marketid) || !(Form1.selected_date.Day == Utilities.ToBST(DateTime.Now).Day))
                    {
                        var web = new HtmlWeb();
                        web.PreRequest = new HtmlWeb.PreRequestHandler(Form1.OnPreRequest);
                        string url = LanneNex.Settings1.Default.THEDOGS_URL + "/Results.aspx/";
                        ResultsManager.ReportRequest(this.resultsource, marketid, false);
                        if (ResultsManager.CheckUrl(url))
                        {
                            ResultsManager.StartDownloading(this.resultsource);
                            var doc_res = web.Load(url);
                            mainpagecontents = doc_res.DocumentNode.SelectNodes("//*[starts-with(@id, 'ctl00_ContentPlaceHolder1_RadGrid1_ctl00__')]");
                        }
                        // LookupMarket runs even when the URL check fails, in which case it scans
                        // whatever rows an earlier instance left in mainpagecontents.
                        LookupMarket(marketid);
                    }
                }
            }
            catch (Exception ex)
            {
                Utilities.Exc(ex);
                OnError(this.resultsource);
            }
            ResultsManager.StopDownloading(this.resultsource);
        }

        private void LookupMarket(string marketid)
        {
            if (GetResultsTask_TheDogs.mainpagecontents != null)
            {
                foreach (HtmlNode res in GetResultsTask_TheDogs.mainpagecontents)
                {
                    // Track names come lower-cased from the second child cell, mapped through a
                    // Utilities full-name conversion when the Form1 flag is set.
                    var trackname = Form1.betfair == true ? Utilities.BetfairToFullnameName(res.ChildNodes[1].InnerHtml.Trim().ToLower()) : res.ChildNodes[1].InnerHtml.Trim().ToLower();
                    // A row matches when its date cell equals the start date as dd/MM/yyyy, the
                    // market name contains the track name, and its time cell equals the shifted
                    // start time, so a 15:00 start matches "15:00".
                    if (res.ChildNodes[3].InnerHtml.Trim() == this.starttime.ToString("dd/MM/yyyy", culture_GB) && this.marketname.ToLower().Contains(trackname) && res.ChildNodes[4].InnerHtml.Trim() == this.starttime.ToString("HH:mm"))
                    {
                        if (!TheDogsResults_Dictionary_G.ContainsKey(marketid))
                        {
                            // The first matching row wins; its link is the first attribute of the
                            // first child of the seventh cell, and later matches are ignored.
                            TheDogsResults_Dictionary_G.Add(marketid, res.ChildNodes[6].ChildNodes[0].Attributes[0].Value);
                        }
                    }
                }
            }
        }


        public delegate void ErrorHandler(int source);

        public delegate void OnGetResultsDelegate_TheDogs(string marketid, Result result);

        public static event OnGetResultsDelegate_TheDogs OnGetResults_TheDogs;
        public static event ErrorHandler OnError;

        public void PerformTask()
        {
            Result final_result = new Result();
            final_result.MarketId = int.Parse(marketid);
            try
            {
                if (this.eventtype == "G" && TheDogsResults_Dictionary_G.ContainsKey(marketid))
                {
                    // CheckThrottle, from ResultSource, can skip this attempt while the stored
                    // link stays for a later call.
                    if (!CheckThrottle(marketid, Form1.NonBF_UKResults))
                        return;
                    var weekday = starttime.ToString("dddd", this.culture_GB);
                    var newUri = LanneNex.Settings1.Default.THEDOGS_URL + "/" + TheDogsResults_Dictionary_G[marketid];

                    var web = new HtmlWeb();
                    web.PreRequest = new HtmlWeb.PreRequestHandler(Form1.OnPreRequest);
                    if (!ResultsManager.CheckUrl(newUri))
                        return;
                    ResultsManager.StartDownloading(this.resultsource);
                    var doc_res = web.Load(newUri);
                    // Result rows are table rows with exactly six cells and valign middle; fewer
                    // than three such rows is treated as no result yet.
                    var en_resultsnodes = doc_res.DocumentNode.SelectNodes("//*/table/tr[count(td)=6 and @valign='middle']");

                    final_result = new Result();
                    final_result.MarketId = int.Parse(marketid);
                    if (en_resultsnodes != null && en_resultsnodes.Count > 2)
                    {
                        final_result.Winner = new List<string>();
                        final_result.AllWinners = new List<string>();
                        foreach (HtmlNode res in en_resultsnodes)
                        {
                            // Each row's sixth cell gives a trap number, written as "Trap 3" or as
                            // "3." depending on the Form1 flag, and Winner and AllWinners receive
                            // the same values.
                            final_result.Winner.Add(string.Format("{0}" + res.ChildNodes[5].InnerText.Trim() + "{1}", Form1.betfair == false ? "Trap " : "", Form1.betfair == true ? "." : ""));
                            final_result.AllWinners.Add(string.Format("{0}" + res.ChildNodes[5].InnerText.Trim() + "{1}", Form1.betfair == false ? "Trap " : "", Form1.betfair == true ? "." : ""));
                        }
                        final_result.Day = this.starttime.Day;
                        final_result.Month = "";
                        // This undoes the constructor's daylight-saving shift, so Time holds the
                        // start time the market was created with.
                        if (bsttime)
                            final_result.Time = TimeSpan.Parse(this.starttime.AddHours(-1).ToString("HH:mm:00"));
                        else
                            final_result.Time = TimeSpan.Parse(this.starttime.AddHours(0).ToString("HH:mm:00"));
                        final_result.Name = this.marketname;
                        final_result.Info = this.marketname;
                        final_result.Source = this.resultsource;
                    }
                }
                // Without a stored link or with too few rows, Winner stays null and nothing is
                // raised.
                if (OnGetResults_TheDogs != null && final_result.Winner != null && final_result.Winner.Count > 0)
                {
                    OnGetResults_TheDogs(marketid, final_result);
                }
            }
            catch (Exception ex)
            {
                Utilities.Exc(ex);
                OnError(this.resultsource);
            }
            ResultsManager.StopDownloading(this.resultsource);
        }
    }
}

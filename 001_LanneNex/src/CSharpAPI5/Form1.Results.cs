/*
 * Reacts to race results and closes markets in the main grid of the form. The results callback
 * runs on the UI thread and walks the grid rows whose race time has passed. For each row it first
 * tries the winners already gathered for that market. It then looks for an incoming result with
 * the same market id, falling back to cached results or to result requests sent through the pipe.
 * Winner strings are normalised and matched to the market's runners, and the market is marked
 * closed, added to the suspended and closed sets and logged as a market event. A bet-history
 * callback merges cleared orders into the settled-bet list, writes per-day logs and recalculates
 * profit and loss for the markets it touched.
 */
using static LanneNex.Constants;
using System;
using System.Linq;
using System.Threading;
using System.Drawing.Drawing2D;
using System.Text.RegularExpressions;
using System.Collections.Generic;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Columns;
using DevExpress.Data.Associations;
using DevExpress.XtraPrinting;
using DevExpress.XtraGrid.Views.Card;
using DevExpress.XtraGrid.Views.Card.ViewInfo;
using System.Windows.Forms;
using System.Net.NetworkInformation;

using LanneNex;


using LanneNex.Utils;

using ICSharpCode.SharpZipLib.Zip;
using System.Web.Services;
using DevExpress.XtraEditors.Repository;
using Api_ng_sample_code;
using Api_ng_sample_code.TO;
using LanneNex.Utils.Pipe;

using CSharpAPI5.Utils;
using DevExpress.XtraGrid;
using DevExpress.XtraTab;
using CommonGenius.Collections;


namespace CSharpAPI5
{
    public partial class Form1 : DevExpress.XtraBars.Ribbon.RibbonForm
    {
        #region MainRegion

        /// <summary>
        /// Keeps a timestamped status history per market, updates the row's status image and adds
        /// or clears the early-suspension reason. A new entry is added only when the history is
        /// empty, or when the last status differs from the new one and is not CLOSED. That makes
        /// CLOSED terminal: with history OPEN, SUSPENDED, CLOSED, a later OPEN goes to the else
        /// branch and is not recorded.
        /// </summary>
        private void RegisterMarketEvent(int marketId, Api_ng_sample_code.TO.MarketStatus marketStatus, bool isinrunning)
        {
            try
            {
                // The history is created the first time a market reports, so the last-entry reads
                // below always have a dictionary to look at.
                if (!marketEvents.ContainsKey(marketId))
                {
                    marketEvents.Add(marketId, new OrderedDictionary<DateTime, Api_ng_sample_code.TO.MarketStatus>());
                }

                // The key type is DateTime, so indexing with Count - 1 reads the most recently
                // added status by position. For example, a history of [OPEN] followed by SUSPENDED
                // passes, and [.., CLOSED] followed by anything fails.
                if (marketEvents[marketId].Count == 0 ||
                   (marketEvents[marketId][marketEvents[marketId].Count - 1] != marketStatus &&
                   marketEvents[marketId][marketEvents[marketId].Count - 1] != Api_ng_sample_code.TO.MarketStatus.CLOSED))
                {
                    // Writes one tab-separated line per recorded change: market id, time as
                    // HH:mm:ss and the status name. It goes to a log file whose name carries the
                    // date suffix.
                    Utilities.write("MarketEvent\t" + marketId + "\t" + Now().ToString("HH:mm:ss", culture_GB) + "\t" + marketStatus.ToString() + "\n", "log" + Utilities.GetDateSuffix() + ".txt", false);


                    // The current time becomes the key, so the history stays in arrival order.
                    marketEvents[marketId].Add(Now(), marketStatus);
                    // Unlike the else branch, this indexes rowsmapHandle without a ContainsKey
                    // check. A market with no row handle throws here, and the catch below then
                    // skips the BFMarkets update.
                    Utilities.OutputMarketStatusWithImages2(marketStatus, isinrunning, rowsmapHandle[marketId]);

                    // The early-suspension reason is added only when the market is suspended or
                    // closed, has no matched bet and no settled bet, and TimeToPlaceOnMarket is
                    // false. Settled market ids are strings such as "1.123456"; removing "1." and
                    // "2." gives 123456 for the comparison.
                    if ((marketStatus == Api_ng_sample_code.TO.MarketStatus.SUSPENDED || marketStatus == Api_ng_sample_code.TO.MarketStatus.CLOSED) &&
                        !MatchedBets.Any(p => p.MarketId == marketId) &&
                        !SettledBets.Any(p => Convert.ToInt32(p.MarketId.Replace("1.", "").Replace("2.", "")) == marketId)
                        && !TimeToPlaceOnMarket(marketId)
                        )
                    {
                        // Selection 0 ties the reason to the market as a whole rather than to a
                        // runner.
                        highlight_bet = Utilities.AddHighlightReason(marketId, 0, LanneNex.Constants.NO_BET_MARKET_SUSPENDED_EARLY, highlight_bet);
                    }
                }
                else
                {
                    // Reached when the status repeats or the history already ends in CLOSED. An
                    // OPEN report here still clears the early-suspension reason.
                    if (marketStatus == Api_ng_sample_code.TO.MarketStatus.OPEN)
                    {
                        Utilities.RemoveReasons(highlight_bet, marketId, 0, LanneNex.Constants.NO_BET_MARKET_SUSPENDED_EARLY);
                    }

                    //check update cells for class changed
                    if (rowsmapHandle.ContainsKey(marketId))
                        maingridviewstatic().RefreshRowCell(rowsmapHandle[marketId], maingridviewstatic().Columns["MarketStatusIndex"]);
                }

                // The market object gets the latest status and in-running flag in both branches,
                // even when the history was left unchanged.
                if (BFMarkets.ContainsKey(marketId))
                {
                    BFMarkets[marketId].Status = marketStatus;
                    BFMarkets[marketId].InRunning = isinrunning;
                }
            }
            catch(Exception ex)
            {
                Utilities.Exc(ex);
            }
        }

        #endregion

        #region Events

        /// <summary>
        /// Entry point for a batch of results. It re-enters itself through a synchronous Invoke
        /// when called off the UI thread, passing the same four arguments. It scans grid rows in
        /// order, stopping at the first race whose start time has not yet passed. Each remaining
        /// row is tried for a quick close from collected winners, then matched against the batch or
        /// a cached or requested result. When the selected date is today or relive is set, it
        /// queues a simulated bet-history refresh and, outside relive, exports the grid to a daily
        /// CSV file.
        /// </summary>
        public void GetResultsTask_OnGetResults(CSharpAPI5.Utils.Result[] results, bool istruequick, bool firstrun = false, bool hasids=false)
        {
            try
            {
                if (InvokeRequired)
                {
                    Invoke(new Utils.GetResultsTask.OnGetResultsDelegate(GetResultsTask_OnGetResults), new Object[] {
                        results,istruequick,firstrun,hasids
                    });
                }
                else
                {
                    // Both tab result dictionaries are reset at the start of every UI-thread pass,
                    // before any row is examined.
                    Utils.GetResultsTask_Tab.TabResults_Dictionary = null;
                    Utils.GetResultsTask_Tab.TabResults_Dictionary_G = null;

                        if (results != null)
                        {
                            // When dbp is set, this collects one character per processed row: the
                            // winning trap for rows with a selection, or "_" for rows without one.
                            string digit = "";

                        // The loop index is used as the row handle for GetRow, CheckQuickWinners
                        // and QuickResult. The bound is taken from mainGridView while rows are
                        // read through maingridviewstatic().
                        for (int i = 0; i < mainGridView.RowCount; i++)
                        {

                            var row = maingridviewstatic().GetRow(i) as BFMarket;
                            if (row == null) { continue; }
                            int marketId = row.MarketId;

                            // Builds a " | "-separated list of runner names for selections with
                            // placed bets in this market, for example "Alpha | Beta | ". A lookup
                            // failure is logged and the row is still processed.
                            var currentp = "";
                            try
                            {
                                if (placedBetsSelectionsTree != null && placedBetsSelectionsTree.ContainsKey(marketId))
                                {
                                    foreach (int s in placedBetsSelectionsTree[marketId])
                                        if (runnersNames.ContainsKey(s))
                                            currentp += runnersNames[s] + " | ";
                                }
                            }
                            catch(Exception ex)
                            {
                                Utilities.Exc(ex);
                            }


                            // Because && binds tighter than ||, rows are skipped in two cases. One
                            // is an "aus" row when neither SOURCE3 nor SOURCE0 results are
                            // enabled. The other is a row whose Winners already holds text without
                            // "[": "Alpha | Beta" is skipped, while "[..." is processed again.
                            if ((row.Exchange.ToLower() == "aus" && !InO.BetOpt.SOURCE3_RESULTS && !InO.BetOpt.SOURCE0_RESULTS) || string.IsNullOrEmpty(row.Winners)==false && row.Winners.Contains("[")==false)
                            {
                                if (dbp)
                                {
                                    if (row.Selected != null)
                                        digit += Utilities.GetWinnerTrap(marketId);
                                    else
                                        digit += "_";
                                }

                                continue;
                            }

                            //do nothing
                            if(races_time.ContainsKey(marketId.ToString())==false) { continue; }
                            //only when the race has finished start checking results
                            var diff = Utilities.ToBST(Now()).Subtract(races_time[marketId.ToString()]);
                            // break, not continue: the first row whose race time is still in the
                            // future ends the scan, so later rows wait for the next batch.
                            if (diff.TotalSeconds < 0)
                            {
                                 break;

                            }

                            // Tries to close the market from collected quick winners before any
                            // result is matched; the return value is not used here.
                            CheckQuickWinners(marketId, i, istruequick);

                            int startday = row.StartDate.Day;
                            TimeSpan starttime = row.StartDate.TimeOfDay;
                            string marketname = row.MarketName;
                            string fullname = marketname;

                            // Cuts a trailing bracket part unless it is a forecast tag "(fc)" or
                            // "(f/c)". "Hcap (Div 1)" becomes "Hcap", because the cut ends one
                            // character before "(" and so also drops the space.
                            if (marketname.Contains("(") && marketname.ToLower().Replace("f/c", "fc").Contains("(fc)") == false)
                            { marketname = marketname.Substring(0, marketname.IndexOf("(") - 1); }

                            // Takes the first result in the batch whose positive MarketId equals
                            // this row's market id.
                            CSharpAPI5.Utils.Result matchedresult = Array.Find(results, result => (result.MarketId > 0 && result.MarketId == marketId) || ((hasids == false) && (fullname.ToLower().Contains("place") && !fullname.ToLower().Contains("place"))));

                            // An empty Result stands in for no match, so the Name and MarketId
                            // checks below see null and 0 instead of a null reference.
                            if(matchedresult==null)
                                matchedresult = new Utils.Result();

                            if (matchedresult.Name == null)
                            {
                                // A true return means a request is already queued on this server,
                                // so the row is left until that result arrives. The result sites
                                // take the race type as "H"/"G" and the venue first in the name; a
                                // UK greyhound race as its UK start time and venue ("14.05 Romford"),
                                // the form SportingLife's greyhound index is matched with.
                                if (HandleResultRequest(ref matchedresult, marketId, row.EventType == 7 ? "H" : row.EventType == 4339 ? "G" : row.EventName, row.EventType == 4339 && row.Exchange == "UK" ? row.StartDate.AddHours(Utilities.IsDSTInUK() ? 1 : 0).ToString("H.mm") + " " + row.Venue : row.Venue + " " + row.MarketName))
                                    continue;
                            }

                            // A result with either a name or a non-zero market id is applied. This
                            // includes one filled from a cache inside HandleResultRequest.
                            if (matchedresult.Name != null || matchedresult.MarketId != 0)
                            {
                                QuickResult(marketId, matchedresult, i, istruequick, hasids);

                            }

                            
                            // Same per-row character as the skip branch, added only for markets
                            // already in suspendedMarkets.
                            if (dbp && suspendedMarkets.Contains(marketId))
                            {
                                if (row.Selected != null)
                                    digit += Utilities.GetWinnerTrap(marketId);
                                else
                                    digit += "_";
                            }
                         }
                     }

                    // The follow-up steps run only when the grid shows today's races, or in
                    // relive.
                    if (Utilities.IsToday(selected_date) || relive)
                    {


                        // BeginInvoke queues the simulated bet-history refresh behind the current
                        // UI message instead of running it inside this pass. Its own try/catch
                        // logs any failure instead of letting it reach the message loop.
                        if (InO.BetOpt.SIMULATION_MODE)
                        {
                            MethodInvoker m1 = new MethodInvoker(() =>
                            {
                                try
                                {
                                    GetBetHistoryInSim(0, false, firstrun);
                                }
                                catch (Exception aa)
                                {
                                    Utilities.Exc(aa);
                                }
                            });
                            BeginInvoke(m1);
                        }
                        else
                        {
                            if ((betfair == true))
                            {
                            }
                        }

                        if (!relive)
                        {
                            // Formats the selected date, not the current one, as yyyyMMdd, so 5
                            // January 2024 gives "20240105".
                            string datestring = selected_date.Year.ToString("0000") + selected_date.Month.ToString("00") + selected_date.Day.ToString("00");


                            string fileName = "data" + datestring + ".csv";

                            // This throttles the CSV export to at most one write every minute per
                            // day file, for example "data20240105.csv".
                            if (DateTime.Now.Subtract(lastautoexport).TotalMinutes > 1)
                            {
                                // lastautoexport is set only after the export call returns. If
                                // that call throws, the catch below is reached and the next
                                // results pass tries again.
                                Utilities.ExportGridTo(maingridviewstatic(), fileName, Utils.Utilities.ExportFileType.CSV, false, false);
                                lastautoexport = DateTime.Now;
                            }




                        }
                    }

                }
            }
            catch (Exception ex)
            {
                Utilities.Exc(ex);
            }
        }

        /// <summary>
        /// Fills matchedresult from the cached UK or AUS results when it has no name yet. If it
        /// still has neither name nor id, it builds one request for each enabled source that fits
        /// the market's exchange. On the pipe server, requests are stored once in
        /// ResultsManager.ClientRequests and the method returns true, so the caller skips the row.
        /// A client sends each request as a message and returns false. It also returns false after
        /// an exception.
        /// </summary>
        private bool HandleResultRequest(ref CSharpAPI5.Utils.Result matchedresult, int marketId, string eventtype, string marketname)
        {
            try
            {

                // The UK cache is checked first; the AUS cache is used only when the UK lookup
                // left Name null. Because the parameter is ref, a hit replaces the caller's
                // result.
                if (matchedresult.Name == null && NonBF_UKResults.ContainsKey(marketId))
                    matchedresult = NonBF_UKResults[marketId];

                if (matchedresult.Name == null && NonBF_AUSResults.ContainsKey(marketId))
                    matchedresult = NonBF_AUSResults[marketId];




                bool requestwasallreadysent = false;

                // A cached result that carries a market id but no name counts as found, and no
                // request is made for it.
                if (matchedresult.Name == null && matchedresult.MarketId == 0)
                {
                    // Sources 1 and 2 apply only to markets mapped to "UK" in races_exchanges,
                    // keyed by the market id as a string.
                    if (InO.BetOpt.SOURCE1_RESULTS && races_exchanges.ContainsKey(marketId.ToString()) && races_exchanges[marketId.ToString()] == "UK")
                    {
                        // RaceTime is read straight from races_time; the caller only gets here
                        // after checking that the key exists.
                        RequestResult request1 = new RequestResult()
                        {
                            EventType = eventtype,
                            MarketId = marketId,
                            MarketName = marketname,
                            RaceTime = races_time[marketId.ToString()],
                            Source = 1
                        };

                        if (Pipe.IamServer)
                        {
                            // IsAllreadyRequested returns null when no matching request is stored
                            // yet, so a request is added once, with an empty list as its value.
                            // The flag below is set either way, so an already-queued request also
                            // makes the caller skip the row.
                            if (ResultsManager.IsAllreadyRequested(request1) == null)
                                ResultsManager.ClientRequests.Add(request1, new List<string>());

                            requestwasallreadysent = true;
                        }
                        else
                        {

                            // A client forwards the request text after an "R:::" prefix and leaves
                            // the flag false, so the caller keeps processing the row.
                            Pipe.SendMessage("R:::" + request1.ToString());
                        }
                    }



                    // Source 2 is independent of source 1, so a UK market can have both requests
                    // outstanding at once.
                    if (InO.BetOpt.SOURCE2_RESULTS && races_exchanges.ContainsKey(marketId.ToString()) && races_exchanges[marketId.ToString()] == "UK")
                    {
                        RequestResult request1 = new RequestResult()
                        {
                            EventType = eventtype,
                            MarketId = marketId,
                            MarketName = marketname,
                            RaceTime = races_time[marketId.ToString()],
                            Source = 2
                        };

                        if (Pipe.IamServer)
                        {
                            if (ResultsManager.IsAllreadyRequested(request1) == null)
                                ResultsManager.ClientRequests.Add(request1, new List<string>());

                            requestwasallreadysent = true;
                        }
                        else
                        {

                            Pipe.SendMessage("R:::" + request1.ToString());
                        }
                    }


                    // Source 3 needs an "AUS" market and a non-empty race number from marketname.
                    // For these races the caller passes venue plus market name.
                    if (InO.BetOpt.SOURCE3_RESULTS && races_exchanges.ContainsKey(marketId.ToString()) && races_exchanges[marketId.ToString()] == "AUS" && Utilities.GetRaceNumber(marketname) != "")
                    {
                        RequestResult request1 = new RequestResult()
                        {
                            EventType = eventtype,
                            MarketId = marketId,
                            MarketName = marketname,
                            RaceTime = races_time[marketId.ToString()],
                            Source = 3
                        };


                        if (Pipe.IamServer)
                        {
                            if (ResultsManager.IsAllreadyRequested(request1) == null)
                                ResultsManager.ClientRequests.Add(request1, new List<string>());

                            requestwasallreadysent = true;
                        }
                        else
                        {

                            Pipe.SendMessage("R:::" + request1.ToString());
                        }
                    }

                    // Only the server path sets the flag. A client, or a server with no enabled
                    // source that fits, falls through to return false.
                    if (requestwasallreadysent)
                        return true;
                }
            }
            catch (Exception ex)
            {
                Utilities.Exc(ex);
            }

            return false;

        }

        /// <summary>
        /// Turns each winner string into the matching runner's name. When QUICKWINNER_FROM_RESULTS
        /// is on it also records runner ids in quickWinners. If CheckQuickWinners cannot close the
        /// market from those ids, it closes the market from the result's winner list, as long as it
        /// holds at least as many winners as the race pays places. The source that supplied the
        /// result is stored at the end.
        /// </summary>
        private void QuickResult(int marketId, Utils.Result matchedresult, int rowindex, bool istruequick, bool hasids)
        {
            try
            {
                Utils.Result result = matchedresult;

                if (AllRunners.ContainsKey(marketId))
                {
                    if (InO.BetOpt.QUICKWINNER_FROM_RESULTS)
                    {
                        // The id list is created only when the option is on. The adds below check
                        // for the list, so with the option off quickWinners is left untouched.
                        if (!quickWinners.ContainsKey(marketId)) quickWinners.Add(marketId, new List<long>());
                    }




                    string windet = "";
                    // Each winner string is normalised by the first rule that fits. With ids, it
                    // is compared as is. A source-1 string with "." stays as is. Source 2, or a
                    // string with "trap" or "-", is trimmed. Anything else is lowercased, loses
                    // apostrophes, dots and digits, and has its spaces collapsed. For example, "1.
                    // O'Brien's  Star" becomes "obriens star".
                    for (int i = 0; i < result.Winner.Count; i++)
                    {
                        if (hasids)
                        {
                            windet = result.Winner[i];
                        }
                        else
                        if (result.Source == 1 && result.Winner[i].Contains("."))
                        {
                            windet = result.Winner[i];                            
                        }
                        else
                        {
                            if (result.Source == 2 || result.Winner[i].ToLower().Contains("trap"))
                            {
                                windet = result.Winner[i].Trim();
                            }
                            else
                            if (result.Winner[i].Contains("-"))
                                windet = result.Winner[i].Trim();
                            else
                                windet = Regex.Replace(Regex.Replace(result.Winner[i].Replace("'", "").Replace(".", "").ToLower(), @"\d", "").Trim(), @"\s+", " ");
                        }

                        // Each entry pairs a runner id, as the key, with a runner name, as the
                        // value. With hasids the winner string is compared against the id's text.
                        foreach (var name in AllRunners[marketId])
                        {
                            string nam = "";

                            // The runner side follows the same rules. The source-1 test still
                            // looks at the winner string, while the "trap" and "-" tests look at
                            // the runner's own name.
                            if (hasids)
                            {
                                nam = name.Key.ToString();
                            }
                            else                            
                                if (result.Source == 1 && result.Winner[i].Contains("."))
                                {
                                    nam = name.Value;
                                }
                                else
                            {
                                if (result.Source == 2 || name.Value.ToLower().Contains("trap"))
                                {
                                    nam = name.Value.Trim();
                                }
                                else
                                if (name.Value.Contains("-"))
                                {
                                    nam = name.Value.Trim();
                                }
                                else
                                    nam = Regex.Replace(Regex.Replace(name.Value.Replace("'", "").Replace(".", "").ToLower(), @"\d", "").Trim(), @"\s+", " ");
                            }


                            // Matching is substring containment in either direction, and the first
                            // runner in enumeration order wins. A winner that normalises to an
                            // empty string matches the first runner, since every string contains
                            // the empty string.
                            if (nam.Contains(windet) || windet.Contains(nam))
                            {

                                // Result is a reference type here (it is compared with null
                                // above), so this rewrites the entry inside the results array the
                                // callback received.
                                result.Winner[i] = name.Value;
                                 if (quickWinners.ContainsKey(marketId))
                                     if (!quickWinners[marketId].Contains(name.Key)) quickWinners[marketId].Add(name.Key);


                                break;
                            }
                        }
                    }

                }

                //quick win
                if (!CheckQuickWinners(marketId, rowindex, istruequick))
                {
                    if (!winners.ContainsKey(marketId)) winners.Add(marketId, "");
                    // With fewer winners than places, for example 2 winners for a 3-place race,
                    // the method logs and returns. The market stays open and races_resultsource is
                    // not updated on this pass.
                    if (races_numberofwinners[marketId.ToString()] > result.Winner.Count)
                    {
                        Utilities.write("\n: Not all Place Results AU BF Available for " + marketId, "debug_" + Utilities.GetWeekNumber(Now()) + ".txt",false);
                        return; //exchange must close for quick result
                    }
                    // Keeps only as many winners as the race pays places, so 4 names in a 3-place
                    // race leave the first 3.
                    result.Winner = result.Winner.GetRange(0, races_numberofwinners[marketId.ToString()]);


                    winners[marketId] = string.Join(" | ", result.Winner.ToArray());


                    // Redraws only the winner column cell of this row.
                    maingridviewstatic().RefreshRowCell(rowindex, winner);

                    Utilities.OutputMarketStatusWithImages2(Api_ng_sample_code.TO.MarketStatus.CLOSED, false, rowsmapHandle[marketId]);

                    // suspendedMarkets acts as a once-only guard, so the row status is set to
                    // CLOSED and refreshed only the first time a market is closed here.
                    if (!suspendedMarkets.Contains(marketId))
                    {
                        suspendedMarkets.Add(marketId);
                        var row1 = maingridviewstatic().GetRow(rowindex) as BFMarket;
                        if (row1 != null)
                        {
                            row1.Status = Api_ng_sample_code.TO.MarketStatus.CLOSED;
                            row1.UpdateValues();
                            maingridviewstatic().RefreshRowCell(rowindex, maingridviewstatic().Columns["MarketStatusIndex"]);
                        }
                    }
                    // Closes the market with the result type taken from its row market and a true
                    // final flag. The quick-winner path passes null and false instead.
                    Utilities.CloseMarket(ref closedMarkets, marketId, ref RequestResults, Utilities.GetResultType(RowMarket(marketId)), true);

                    // Recording CLOSED makes it the last history entry, so RegisterMarketEvent
                    // records no later status for this market.
                    RegisterMarketEvent(marketId, Api_ng_sample_code.TO.MarketStatus.CLOSED, false);///register this event
                }
                             

                if (Utilities.GetProperty("EXPERIMENTAL_CODE") == "1")
                {
                    
                }
                //this is needed for updating specific settings for results
                if(races_resultsource.ContainsKey(marketId.ToString())==false)
                    races_resultsource.Add(marketId.ToString(), 0);
                // The entry is created with 0 first so the assignment never hits a missing key.
                races_resultsource[marketId.ToString()] = result.Source;
            }
            catch (Exception ex)
            {
                Utilities.Exc(ex);
            }

        }

        /// <summary>
        /// Closes a market from the runner ids collected in quickWinners. This happens only when it
        /// has no winners entry, at least one collected id and a known runner list. It returns
        /// false when these conditions fail or when fewer ids than places are known. It returns
        /// true once the close has been attempted, even if that attempt threw and was logged by the
        /// inner catch.
        /// </summary>
        private bool CheckQuickWinners(int marketId, int rowindex, bool istruequick)
        {
            try
            {
                if (!winners.ContainsKey(marketId) && quickWinners.ContainsKey(marketId) && quickWinners[marketId].Count > 0 && AllRunners.ContainsKey(marketId))
                {
                    try
                    {
                        // The entry is added before the count check. A market that returns early
                        // keeps an empty winners entry, so later calls fail the outer test, and
                        // QuickResult fills the entry instead.
                        if (!winners.ContainsKey(marketId)) winners.Add(marketId, "");
                        var resu = new List<Int64>();
                        if (races_numberofwinners[marketId.ToString()] > quickWinners[marketId].Count)
                        {
                            Utilities.write("\n: Not all Place Results BF Available for " + marketId, "debug_" + Utilities.GetWeekNumber(Now()) + ".txt",false);
                            return false; //exchange must close for quick result
                        }
                        // Uses the first ids in the order they were collected, one per place.
                        resu = quickWinners[marketId].GetRange(0, races_numberofwinners[marketId.ToString()]);

                        foreach (var x in resu)
                        {
                            int y = (int)x;
                            if (AllRunners.ContainsKey(marketId) && AllRunners[marketId].ContainsKey(y))
                            {
                                // Names are added with a leading " | ". For ids 11 and 12 naming
                                // Alpha and Beta, this gives " | Alpha | Beta", and Substring(3)
                                // below turns it into "Alpha | Beta". If no id has a runner name,
                                // the string stays empty, Substring throws, and the inner catch
                                // logs it.
                                winners[marketId] += " | " + AllRunners[marketId][y];
                            }
                        }

                        winners[marketId] = winners[marketId].Substring(3).Trim();


                        maingridviewstatic().RefreshRowCell(rowindex, winner);

                        if (!suspendedMarkets.Contains(marketId))
                        {
                            suspendedMarkets.Add(marketId);
                            var row1 = maingridviewstatic().GetRow(rowindex) as BFMarket;
                            if (row1 != null)
                            {
                                row1.Status = Api_ng_sample_code.TO.MarketStatus.CLOSED;
                                row1.UpdateValues();
                                maingridviewstatic().RefreshRowCell(rowindex, maingridviewstatic().Columns["MarketStatusIndex"]);                                
                            }
                        }


                        // Bet history is refreshed only for markets with placed selections, and
                        // only when the BSP option is off.
                        if (placedBetsSelectionsTree != null && placedBetsSelectionsTree.ContainsKey(marketId))
                        {
                            if (!InO.BetOpt.BSP)
                            {
                                GetBetHistoryInSim(marketId, istruequick, false);
                            }
                        }
                        // Unlike the result path, no result type is passed here, and the final
                        // flag is false.
                        Utilities.CloseMarket(ref  closedMarkets, marketId, ref  RequestResults, null, false);
                       

                        RegisterMarketEvent(marketId, Api_ng_sample_code.TO.MarketStatus.CLOSED, false);///register this event

                    }
                    catch (Exception ex)
                    {
                        Utilities.Exc(ex);

                    }

                    return true;
                }
                else
                    return false;
            }
            catch (Exception ex)
            {
                Utilities.Exc(ex);
            }

            return false;
        }


        /// <summary>
        /// Joins each reason's text with a leading separator, so [A, B] gives ", A, B" and an empty
        /// list gives "". Errors are logged and the text built so far is returned.
        /// </summary>
        private static  string Output(List<BetReason> list)
        {
            string outStr = "";
            try
            {
                foreach (BetReason input in list)
                    outStr += ", " + input.ToString();
            }
            catch (Exception ex)
            {
                Utilities.Exc(ex);
            }


            return outStr;
        }

        /// <summary>
        /// Merges cleared orders into SettledBets. A UK response with ClearedOrders is used;
        /// otherwise the AU response is. Orders are written to daily logs, and the affected markets
        /// are collected. Afterwards it recalculates profit and loss for those markets. When
        /// marketId is -99 and settledbets is set, it also checks the log against the summed
        /// profit, starts a heartbeat thread, and includes every settled market in the
        /// recalculation.
        /// </summary>
        private void GetBetHistoryTask_OnGetBetHistory(ClearedOrderSummaryReport respUK, 
                                                         Api_ng_sample_code.TO.ClearedOrderSummaryReport respAU, 
                                                         int marketId, 
                                                         bool settledbets, 
                                                         int totaleventtypes)
        {
            try
            {
                if (InvokeRequired)
                {
                    Invoke(new Utils.GetBetHistoryTask.OnGetBetHistoryDelegate(GetBetHistoryTask_OnGetBetHistory), new Object[] { respUK, respAU, marketId, settledbets, totaleventtypes });
                }
                else
                {
                    int initialnumber = SettledBets.Count;
                    List<Int64> changed = new List<Int64>();

                    // The same yyyyMMdd form of the selected date names the bets, bets_all and
                    // bets_other files below.
                    string datestring = selected_date.Year.ToString("0000") + selected_date.Month.ToString("00") + selected_date.Day.ToString("00");

                    List<int> us = new List<int>();
                    List<int> aus = new List<int>();

                    double sumall = 0;

                    // The progress text shows "1 / 2" when a UK response was passed and "2 / 2"
                    // otherwise.
                    if (marketId == -99)
                    {
                        Invoke((MethodInvoker)delegate ()
                        {
                            IncreaseProgressBar(string.Format("Reading betting history {0} / {1} ...", respUK == null ? 2 : 1, 2),true);
                        }
                             );
                    }
                    if (respUK != null && respUK.ClearedOrders != null)
                    {
                        if (respUK.ClearedOrders.Count != 0 && respUK.ClearedOrders.Count > 0)
                        {
                            ClearedOrderSummary[] bets = respUK.ClearedOrders.ToArray();

                            for (int x = 0; x < bets.Length; x++)
                            {
                                // Profit is added before any filtering, so sumall also counts
                                // orders this program did not place.
                                sumall += bets[x].Profit;

                                // An order whose bet id is not in MatchedBets goes only to the
                                // bets_other file, with an "_3" suffix, or "_4" in the AU loop. It
                                // is then skipped.
                                if (!MatchedBets.Any(p => p.BetId == bets[x].BetId))
                                {
                                    //some other bet that has not been placed by the bot                                
                                    Utilities.write(MatchedBet.Output(bets[x]) + "_3\n", "bets_other" + datestring + ".txt", false);
                                    continue;
                                }

                                // us keeps each UK market id once; it later limits the profit and
                                // loss recalculation.
                                if (!us.Contains(Convert.ToInt32(bets[x].MarketId.Replace("1.", "").Replace("2.", ""))))
                                {

                                    us.Add(Convert.ToInt32(bets[x].MarketId.Replace("1.", "").Replace("2.", "")));
                                }

                                // bets_all gets every known order on every pass, while the bets
                                // file below is written only when an order is new or its stored
                                // copy has no settle date.
                                Utilities.write(MatchedBet.Output(bets[x]) + "\n", "bets_all" + datestring + ".txt", false);

                                // A stored copy whose SettledDate has zero ticks (the default
                                // DateTime) is replaced by the incoming order, so unsettled
                                // entries are upgraded once they settle.
                                var put = SettledBets.Find(p => p.BetId == bets[x].BetId);
                                if (put == null)
                                {
                                    Utilities.write(MatchedBet.Output(bets[x]) + "\n", "bets" + datestring + ".txt", false);
                                    SettledBets.Add(bets[x]);
                                }
                                else if (put.SettledDate.Ticks == 0)
                                {
                                    Utilities.write(MatchedBet.Output(bets[x]) + "\n", "bets" + datestring + ".txt", false);
                                    SettledBets.RemoveAll(p => p.BetId == bets[x].BetId);
                                    SettledBets.Add(bets[x]);
                                }

                                var mt = MatchedBets.Find(p => p.BetId == bets[x].BetId);
                                if (mt != null)
                                {
                                    // A market id is added once to changed when the matched bet
                                    // reports a difference from the cleared order.
                                    if (mt.CheckForChanges(bets[x]) && !changed.Contains(Convert.ToInt32(bets[x].MarketId.Replace("1.", "").Replace("2.", ""))))
                                        changed.Add(Convert.ToInt32(bets[x].MarketId.Replace("1.", "").Replace("2.", "")));
                                }

                                // Only the UK loop keeps the out-of-odds-range reason in step: a
                                // lapsed bet adds it for that selection, and any other status
                                // removes it.
                                if (bets[x].BetStatus == BetStatus.LAPSED)
                                {
                                    highlight_bet = Utilities.AddHighlightReason(Convert.ToInt32(bets[x].MarketId.Replace("1.", "").Replace("2.", "")), (int)bets[x].SelectionId, NO_BET_BSB_OUT_OF_ODDS_RANGE, highlight_bet);
                                }
                                else
                                {
                                    highlight_bet = Utilities.RemoveReasons(highlight_bet, Convert.ToInt32(bets[x].MarketId.Replace("1.", "").Replace("2.", "")), (int)bets[x].SelectionId, NO_BET_BSB_OUT_OF_ODDS_RANGE);
                                }


                            }
                        }
                    }
                    else if (respAU != null)
                    {
                        if (respAU.ClearedOrders.Count != 0 && respAU.ClearedOrders.Count > 0)
                        {
                            Api_ng_sample_code.TO.ClearedOrderSummary[] bets = respAU.ClearedOrders.ToArray();

                            for (int x = 0; x < bets.Length; x++)
                            {
                                sumall += bets[x].Profit;

                                // The AU loop also skips orders for markets that are not in
                                // placedBets.
                                if (!placedBets.Contains(Convert.ToInt32(bets[x].MarketId.Replace("1.", "").Replace("2.", ""))))
                                {
                                    continue;
                                }

                                if (!MatchedBets.Any(p => p.BetId == bets[x].BetId))
                                {
                                    //some other bet that has not been placed by the bot
                                    Utilities.write(MatchedBet.Output(bets[x]) + "_4\n", "bets_other" + datestring + ".txt", false);
                                    continue;
                                }

                                if (!aus.Contains(Convert.ToInt32(bets[x].MarketId.Replace("1.", "").Replace("2.", ""))))
                                {

                                    aus.Add(Convert.ToInt32(bets[x].MarketId.Replace("1.", "").Replace("2.", "")));
                                }

                                Utilities.write(MatchedBet.Output(bets[x]) + "\n", "bets_all" + datestring + ".txt", false);

                                var match = SettledBets.Find(p => p.BetId == bets[x].BetId);
                                if (match == null)
                                {
                                    Utilities.write(MatchedBet.Output(bets[x]) + "\n", "bets" + datestring + ".txt", false);
                                    SettledBets.Add(bets[x]);
                                }
                                else if (match.SettledDate.Ticks == 0)
                                {
                                    Utilities.write(MatchedBet.Output(bets[x]) + "\n", "bets" + datestring + ".txt", false);
                                    SettledBets.RemoveAll(p => p.BetId == bets[x].BetId);
                                    SettledBets.Add(bets[x]);
                                }

                                var matchb = MatchedBets.Find(p => p.BetId == bets[x].BetId);
                                if (matchb != null)
                                {
                                    if (matchb.CheckForChanges(bets[x]) && !changed.Contains(Convert.ToInt32(bets[x].MarketId.Replace("1.", "").Replace("2.", ""))))
                                        changed.Add(Convert.ToInt32(bets[x].MarketId.Replace("1.", "").Replace("2.", "")));
                                }
                            }
                        }
                    }

                    // With bool operands, & gives the same result as && here; both sides are
                    // always evaluated.
                    if (marketId == -99 & settledbets)
                    {
                        
                        try
                        {
                            
                            // The profit total of all cleared orders is handed to
                            // CheckLogIntegrity, and its result is stored in stri.
                            stri=CheckLogIntegrity(sumall);



                            // The heartbeat runs on its own thread so this UI-thread handler does
                            // not wait for it. Errors raised while starting it are swallowed.
                            Thread thread = new Thread(new ThreadStart(SendHeartBeat));
                            thread.Start();

                        }
                        catch (Exception)
                        {

                        }
                    }
                    // Union removes duplicates. After a -99 settled pass every settled bet's
                    // market is recalculated; otherwise only markets from this response are, and
                    // nothing runs when none were touched.
                    if (marketId == -99 & settledbets) CalculatePL(false, us.Union(aus).Union(SettledBets.Select(p => Convert.ToInt32(p.MarketId.Replace("1.", "").Replace("2.", "")))).ToList(), null);
                    else if ((aus.Count > 0 || us.Count > 0)) { CalculatePL(false, us.Union(aus).ToList(), null); }
                    
                }
            }
            catch (Exception ex)
            {
                Utilities.Exc(ex);
            }
        }


        #endregion

        #region Bet



        /// <summary>
        /// Returns straight away when both responses are null. Otherwise it reads the traded-volume
        /// text from the UK response when present, or else from the AU one, and returns when that
        /// value is null.
        /// </summary>
        private void GetMarketTradedVolumeCompressed_OnGetMarketTradedVolumeCompressed(LanneNex.betfair.UK.exchange.GetMarketTradedVolumeCompressedResp resp, LanneNex.betfair.AU.exchange.GetMarketTradedVolumeCompressedResp respAU, int marketId)
        {
            if (resp == null && respAU == null)
            {


                return;
            }

            string val = "";
            try
            {
                val = (resp != null) ? resp.tradedVolume : respAU.tradedVolume;
                if (val == null) return;
            }
            catch (Exception ex)
            {
                Utilities.Exc(ex);
            }



        }




        #endregion
    }
}

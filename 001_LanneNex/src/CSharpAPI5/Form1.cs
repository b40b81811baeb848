/*
 * Handlers on the main form take results from background tasks for event types, market catalogues
 * and last-minute market info. Each handler is marshalled onto the UI thread, then the data is
 * written into grid rows and into static dictionaries keyed by market or selection id: runner
 * names, silks, start times and grid row handles. The catalogue handler also inserts one selection
 * row per runner into the database, one context per market. TimeToPlaceOnMarket reads the start
 * times the handlers keep. Callers must fill rowsmapHandle and races_time for a market beforehand;
 * exceptions are passed to Utilities.Exc.
 */
using LanneNex;
using LanneNex.BetfairNG;
using Api_ng_sample_code.TO;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using CSharpAPI5.Utils;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraGrid.Repository;
using System.Data.Linq;
using HtmlAgilityPack;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Layout;
using ICSharpCode.SharpZipLib.Zip;
using ICSharpCode.SharpZipLib;
using static LanneNex.Constants;

namespace CSharpAPI5
{
    public partial class Form1 : DevExpress.XtraBars.Ribbon.RibbonForm
    {

        /// <summary>
        /// Maps selection id to runner display name. Both catalogue loops overwrite the entry for
        /// each runner, with the saddle-cloth prefix but without the jockey-based reserve suffix.
        /// It has no initializer here, so it must be assigned before GetMarketTask_OnGetGetMarket
        /// runs.
        /// </summary>
        public static Dictionary<Int32, string> runnersNames;
        /// <summary>
        /// Market ids whose runners have been loaded, appended once per catalogue processed; a
        /// market loaded twice appears twice.
        /// </summary>
        protected List<Int32> runnersNamesMarkets = new List<Int32>();
        /// <summary>
        /// Per market id, maps selection id to runner name. Each catalogue for a market replaces
        /// the whole inner dictionary, so runners missing from the latest catalogue drop out.
        /// </summary>
        public static Dictionary<Int32, Dictionary<Int32, string>> AllRunners = new Dictionary<Int32, Dictionary<Int32, string>>();
       
        public GridControl mainGrid;
        private DevExpress.XtraGrid.Columns.GridColumn marketId;
        private GridView mainGridView;
        private GridColumn saddleCloth;
        /// <summary>
        /// Day whose year, month and day build the yyyyMMdd stamp used in the races file name.
        /// </summary>
        public static DateTime selected_date;
        /// <summary>
        /// Silk, saddle-cloth and jockey details keyed by selection id cast to int; a later
        /// catalogue replaces the entry for the same runner.
        /// </summary>
        public static Dictionary<Int32, Silks> AllSilks = new Dictionary<Int32, Silks>();
        public static Dictionary<Int32, BFMarket> BFMarkets = new Dictionary<Int32, BFMarket>();
        /// <summary>
        /// Maps market id to grid row handle, used to fetch and refresh a market's row; indexer
        /// lookups throw for a market that was never mapped.
        /// </summary>
        public static Dictionary<Int32, Int32> rowsmapHandle = new Dictionary<int, int>(); 
        
        /// <summary>
        /// Market start time keyed by the market id as a string. TimeToPlaceOnMarket reads it, and
        /// the market info handler keeps it in step with Bot.races_time.
        /// </summary>
        public static Dictionary<string, DateTime> races_time = new Dictionary<string, DateTime>();


        #region GetEventTypesTask
        /// <summary>
        /// Count of event-type callbacks that reached the re-enable step on the UI thread.
        /// </summary>
        static int counteventtypes;
        private void GetEventTypesTask_OnGetEventTypes(IList<EventTypeResult> resp)
        {
            try
            {
                // The task may raise this from a worker thread; Invoke re-enters this same method
                // synchronously on the UI thread with the same response, so the else branch only
                // runs there.
                if (InvokeRequired)
                {
                    Invoke(new Utils.GetEventTypesTask.OnGetEventTypesDelegate(GetEventTypesTask_OnGetEventTypes), new object[] { resp });
                }
                else
                {
                    if (BFMarkets == null)
                        BFMarkets = new Dictionary<Int32, BFMarket>();

                    bool getinplastgrid = false;
                    if (resp != null )
                    {
                        
                        EventTypeResult[] evnts = resp.ToArray();
                        // Zero padding gives a yyyyMMdd stamp, so the deleted file is "races" +
                        // stamp + ".txt" relative to the current working directory; File.Delete
                        // does not throw when the file is absent.
                        string date = selected_date.Year.ToString("0000") + selected_date.Month.ToString("00") + selected_date.Day.ToString("00");
                        File.Delete(string.Concat("races", date, ".txt"));
                        
                        
                    }


                    if (!getinplastgrid || resp == null)
                    {
                        // Counts the call, gives focus back to the form and re-enables the grid.
                        counteventtypes++;
                        Focus();
                        mainGrid.Enabled = true;
                        
                    }
                }
            }
            catch (Exception e)
            {
                Utilities.Exc(e);
            }

        }
        #endregion

        #region GetMarketInfoTask OnGetGetMarketInfo event
        /// <summary>
        /// Applies last-minute catalogue data to one market's grid row. Only the first catalogue is
        /// used, from the UK list, or from the AU list when the UK list is null or empty; with
        /// islastminute false nothing happens after marshalling.
        /// </summary>
        private void GetMarketInfoTask_OnGetGetMarketInfo(List<MarketCatalogue> respUK, List<MarketCatalogue> respAU, Int32 marketid, bool islastminute)

        {
            try
            {
                if (mainGrid.InvokeRequired)
                {
                    mainGrid.Invoke(new GetMarketInfoTask_OnGetGetMarketInfoDelegate(GetMarketInfoTask_OnGetGetMarketInfo), new object[] { respUK, respAU, marketid, islastminute });
                }
                else
                {
                    if (islastminute)
                    {
                       
                            bool updated = false;
                            // The rowsmapHandle indexer throws KeyNotFoundException for an
                            // unmapped market; the catch below reports it through Utilities.Exc.
                            BFMarket bfmarket = maingridviewstatic().GetRow(rowsmapHandle[marketid]) as BFMarket;
                            if (bfmarket != null)
                            {
                                if (respUK != null && respUK.Count > 0)
                                {
                                    // Each real change sets updated, so the market is saved only
                                    // when runner count or start time moved. Example: the row
                                    // shows 10 runners and the catalogue has 9, so NumberOfRunners
                                    // becomes 9 and the market is saved.
                                    if (bfmarket.NumberOfRunners != respUK.ElementAt(0).Runners.Count)
                                    {
                                        bfmarket.NumberOfRunners = respUK.ElementAt(0).Runners.Count;
                                        updated = true;
                                    }
                                    // A new start time is copied into both start-time maps, but
                                    // only where the market already has an entry; a market missing
                                    // from them is not added.
                                    if (bfmarket.StartDate != respUK.ElementAt(0).MarketStartTime)
                                    {
                                        bfmarket.StartDate = respUK.ElementAt(0).MarketStartTime;
                                        if (races_time.ContainsKey(marketid.ToString()))
                                            races_time[marketid.ToString()] = bfmarket.StartDate;
                                        if (Bot.races_time.ContainsKey(marketid.ToString()))
                                            Bot.races_time[marketid.ToString()] = bfmarket.StartDate;
                                        updated = true;
                                    }
                                    if (islastminute)
                                    {
                                        // Set even when nothing changed, but it reaches
                                        // SaveMarketToFile only when updated is true.
                                        bfmarket.LastMinuteMarketInfo = true;
                                    }
                                }
                                else if (respAU != null && respAU.Count > 0)
                                {
                                    if (bfmarket.NumberOfRunners != respAU.ElementAt(0).Runners.Count)
                                    {
                                        bfmarket.NumberOfRunners = respAU.ElementAt(0).Runners.Count;
                                        updated = true;
                                    }
                                    if (bfmarket.StartDate != respAU.ElementAt(0).MarketStartTime)
                                    {
                                        bfmarket.StartDate = respAU.ElementAt(0).MarketStartTime;
                                        if (races_time.ContainsKey(marketid.ToString()))
                                            races_time[marketid.ToString()] = bfmarket.StartDate;
                                        if (Bot.races_time.ContainsKey(marketid.ToString()))
                                            Bot.races_time[marketid.ToString()] = bfmarket.StartDate;
                                        updated = true;
                                    }
                                    if (islastminute)
                                    {
                                        bfmarket.LastMinuteMarketInfo = true;
                                    }
                                }
                                else
                                     return;
                               

                         }
                            if (updated)
                            {
                                bfmarket.Updated = true;
                                // Saves only this one market, after its Updated flag is set.
                                SaveMarketToFile(new List<BFMarket>() { bfmarket }, true);
                            }
                    }

                }
            }
            catch (Exception e)
            {
                Utilities.Exc(e);
            }
        }
        #endregion

        #region TimeToPlaceOnMarket
        /// <summary>
        /// Decides whether the betting window for a market has opened, from its stored start time.
        /// </summary>
        private bool TimeToPlaceOnMarket(Int32 marketId)
        {
            
            // The difference is negative before the start and positive after it. With
            // SECONDS_BEFORE_PLACE_BET 30 and a start at 14:00:00, a time of 13:59:40 gives -20 s,
            // at least -30, so true; 13:59:00 gives -60 and false. races_time must already hold
            // the market or the indexer throws.
            TimeSpan finaltime = Utilities.ToBST(Now()).Subtract(races_time[marketId.ToString()]);
            if (finaltime.TotalSeconds >= -1 * Form1.InO.BetOptTop.SECONDS_BEFORE_PLACE_BET)
                return true;
            else
                return false;
        }
        #endregion
        
        #region GetMarketTask_OnGetGetMarket event
        /// <summary>
        /// Shared options; TimeToPlaceOnMarket reads BetOptTop.SECONDS_BEFORE_PLACE_BET from it, so
        /// it must be set before that runs.
        /// </summary>
        public static Options InO;
        /// <summary>
        /// Loads runners for each market catalogue. For each one it updates the matching grid rows,
        /// rebuilds the market's name and silk maps, inserts one SelectionsTable row per runner and
        /// refreshes the row. The UK list is processed fully before the AU list; with lastminute
        /// set, the last market processed also has its selections rebuilt.
        /// </summary>
        private void GetMarketTask_OnGetGetMarket(List<MarketCatalogue> respUK, List<MarketCatalogue> respAU, bool lastminute)
        {
            try
            {

                if (mainGrid.InvokeRequired)//Subscriber  check to communicate with the main thread.MarketInfoForm is a window form
                { mainGrid.Invoke( new GetMarketTask_OnGetGetMarketDelegate(GetMarketTask_OnGetGetMarket), new object[] { respUK, respAU, lastminute }); }
                else
                {
                    int marketid=0;
                    string currentMarketRow;
                    db db;
                    int k;
                    BFMarket bfmarket;
                    string name;
                    int saddlecloth;
                    Silks silks;
                    Random random=null;
                    // A generator with fixed seed 100 is created for one login username only, so
                    // it yields the same sequence on every call. It drives the " (Res)" and "
                    // Reserve" markings below when lastminute is set; for other users random stays
                    // null and those markings never occur.
                    if (Utils.LoginTask.username.ToLower() == "laybotpro")
                    {
                        random = new Random(100);
                    }
                    if (respUK != null)
                    {
                        // An empty UK list returns at once, so the AU list and the last-minute
                        // step are skipped too.
                        if (respUK.Count == 0)
                            return;
                        for (int i = 0; i < respUK.Count; i++)
                        {
                            currentMarketRow = selected_date.Year.ToString("0000") + selected_date.Month.ToString("00") + selected_date.Day.ToString("00");
                            // A fresh DB context per market, disposed at the end of the block, so
                            // each market's inserts are submitted separately.
                            using (db = DB.Utils.GetDB(false, false))
                            {
                            // Market ids look like "1.234567"; the part after the first dot is
                            // parsed, giving 234567. An id without a dot, or with a non-numeric
                            // tail, throws and ends the handler through the catch.
                            marketid = int.Parse(respUK.ElementAt(i).MarketId.Split(new char[] { '.' })[1]);
                            BFMarket bfm;
                            // Scans every grid row for this market. A row that is not a BFMarket
                            // ends the whole handler, skipping the remaining markets and the
                            // last-minute step.
                            for (k = 0; k < mainGridView.RowCount; k++)
                            {
                                bfm = mainGridView.GetRow(k) as BFMarket;
                                if (bfm != null)
                                {
                                    if (marketid == bfm.MarketId)
                                    {
                                        bfm.NumberOfRunners = respUK.ElementAt(i).Runners.Count;
                                        bfm.TurningInPlay = respUK.ElementAt(i).Description.IsTurnInPlayEnabled;
                                        bfm.BSPMarket = respUK.ElementAt(i).Description.IsBspMarket;
                                        bfm.UpdateValues();
                                    }
                                }
                                else
                                    return;
                            }
                            // The map is replaced rather than merged, so it ends up holding
                            // exactly the runners in this catalogue.
                            if (AllRunners.ContainsKey(marketid))
                                AllRunners[marketid] = new Dictionary<int, string>();
                            else
                                AllRunners.Add(marketid, new Dictionary<int, string>());
                            for (k = 0; k < respUK.ElementAt(i).Runners.Count; k++)
                            {
                                name = respUK.ElementAt(i).Runners[k].RunnerName.Trim();
                                // A draw of 1 out of 0–9, about one runner in ten, adds a reserve
                                // marker to the name.
                                if (lastminute && random != null && random.Next(10) == 1)
                                    name = name + " (Res)";
                                saddlecloth = 0;
                                silks = new Silks() { SelectionId = respUK.ElementAt(i).Runners[k].SelectionId };
                                if (respUK.ElementAt(i).Runners[k].Metadata != null)
                                {
                                    if (respUK.ElementAt(i).Runners[k].Metadata.ContainsKey("CLOTH_NUMBER"))
                                    {
                                        silks.saddleCloth = respUK.ElementAt(i).Runners[k].Metadata["CLOTH_NUMBER"];
                                        // Prefixes the saddle cloth unless the name already
                                        // contains it: cloth "3" and name "Horse" give "3. Horse".
                                        // The check is a substring test, so a name that contains
                                        // the cloth text anywhere is left as is.
                                        if (!name.Contains(silks.saddleCloth))
                                            name = silks.saddleCloth + ". " + name;
                                    }
                                    if (respUK.ElementAt(i).Runners[k].Metadata.ContainsKey("COLOURS_FILENAME"))
                                        silks.SilkURL = respUK.ElementAt(i).Runners[k].Metadata["COLOURS_FILENAME"];
                                    if (respUK.ElementAt(i).Runners[k].Metadata.ContainsKey("JOCKEY_NAME"))
                                        silks.JokeyName = respUK.ElementAt(i).Runners[k].Metadata["JOCKEY_NAME"];
                                }
                                if (silks != null)
                                {
                                    // A draw of 4 appends " Reserve" to the jockey name, which in
                                    // turn triggers the reserve suffix on the stored database name
                                    // below.
                                    if (lastminute && random != null && random.Next(10) == 4)
                                        silks.JokeyName = silks.JokeyName + " Reserve";
                                }
                                if (AllSilks.ContainsKey((int)respUK.ElementAt(i).Runners[k].SelectionId))
                                    AllSilks[(int)respUK.ElementAt(i).Runners[k].SelectionId] = silks;
                                else
                                    AllSilks.Add((int)respUK.ElementAt(i).Runners[k].SelectionId, silks);
                                // Names stored in these two maps carry the cloth prefix and any
                                // random " (Res)", but not the suffix added just below.
                                runnersNames[(int)respUK.ElementAt(i).Runners[k].SelectionId] = name;
                                
                                AllRunners[marketid][(int)respUK.ElementAt(i).Runners[k].SelectionId] = name;
                                // A jockey name that contains "reserve" in any letter case adds "
                                // (Res)", and only the database row receives it.
                                if (silks != null && silks.JokeyName != null && silks.JokeyName.ToLower().Contains("reserve"))
                                    name = name + " (Res)";
                                Table<SelectionsTable> tt = db.SelectionsTable;
                                // A missing cloth or silk value is stored as an empty string,
                                // while a missing jockey name stays null.
                                tt.InsertOnSubmit(new SelectionsTable() { Sel_sid = (int)respUK.ElementAt(i).Runners[k].SelectionId, Sel_mid = marketid, Sel_name = name, Sel_saddleCloth = silks.saddleCloth != null ? silks.saddleCloth : "", Sel_silkimage = silks.SilkURL != null ? silks.SilkURL : "", Sel_jockeyname = silks.JokeyName != null ? silks.JokeyName : null, Sel_created = Now() });
                            }
                            // ContinueOnConflict makes LINQ to SQL attempt every pending change
                            // and report concurrency conflicts together at the end, instead of
                            // stopping at the first.
                            db.SubmitChanges(ConflictMode.ContinueOnConflict);
                            }
                            runnersNamesMarkets.Add(marketid);
                            // Refreshes the row only when the market has a mapped handle; the
                            // row's values were already changed through UpdateValues above.
                            if (rowsmapHandle.ContainsKey(marketid))
                            {
                                    mainGridView.RefreshRow(rowsmapHandle[marketid]);
                            }
                        }
                    }
                    // The AU pass repeats the UK pass step for step, with the same rules for
                    // names, silks and database rows.
                    if (respAU != null)
                    {
                        // An empty AU list returns before the last-minute step as well.
                        if (respAU.Count == 0)
                            return;
                        for (int i = 0; i < respAU.Count; i++)
                        {
                            currentMarketRow = selected_date.Year.ToString("0000") + selected_date.Month.ToString("00") + selected_date.Day.ToString("00");
                            using (db = DB.Utils.GetDB(false, false))
                            {
                            marketid = int.Parse(respAU.ElementAt(i).MarketId.Split(new char[] { '.' })[1]);
                            BFMarket bfm;
                            for (k = 0; k < mainGridView.RowCount; k++)
                            {
                                bfm = mainGridView.GetRow(k) as BFMarket;
                                if (bfm != null)
                                {
                                    if (marketid == bfm.MarketId)
                                    {
                                        bfm.NumberOfRunners = respAU.ElementAt(i).Runners.Count;
                                        bfm.TurningInPlay = respAU.ElementAt(i).Description.IsTurnInPlayEnabled;
                                        bfm.BSPMarket = respAU.ElementAt(i).Description.IsBspMarket;
                                        bfm.UpdateValues();
                                    }
                                }
                                else
                                    return;
                            }
                            if (AllRunners.ContainsKey(marketid))
                                AllRunners[marketid] = new Dictionary<int, string>();
                            else
                                AllRunners.Add(marketid, new Dictionary<int, string>());
                            for (k = 0; k < respAU.ElementAt(i).Runners.Count; k++)
                            {
                                name = respAU.ElementAt(i).Runners[k].RunnerName.Trim();
                                if (lastminute && random != null && random.Next(10) == 1)
                                    name = name + " (Res)";
                                saddlecloth = 0;
                                silks = new Silks() { SelectionId = respAU.ElementAt(i).Runners[k].SelectionId };
                                if (respAU.ElementAt(i).Runners[k].Metadata != null)
                                {
                                    if (respAU.ElementAt(i).Runners[k].Metadata.ContainsKey("CLOTH_NUMBER"))
                                    {
                                        silks.saddleCloth = respAU.ElementAt(i).Runners[k].Metadata["CLOTH_NUMBER"];
                                        if (!name.Contains(silks.saddleCloth))
                                            name = silks.saddleCloth + ". " + name;
                                    }
                                    if (respAU.ElementAt(i).Runners[k].Metadata.ContainsKey("COLOURS_FILENAME"))
                                        silks.SilkURL = respAU.ElementAt(i).Runners[k].Metadata["COLOURS_FILENAME"];
                                    if (respAU.ElementAt(i).Runners[k].Metadata.ContainsKey("JOCKEY_NAME"))
                                        silks.JokeyName = respAU.ElementAt(i).Runners[k].Metadata["JOCKEY_NAME"];
                                }
                                if (silks != null)
                                {
                                    if (lastminute && random != null && random.Next(10) == 4)
                                        silks.JokeyName = silks.JokeyName + " Reserve";
                                }
                                if (AllSilks.ContainsKey((int)respAU.ElementAt(i).Runners[k].SelectionId))
                                    AllSilks[(int)respAU.ElementAt(i).Runners[k].SelectionId] = silks;
                                else
                                    AllSilks.Add((int)respAU.ElementAt(i).Runners[k].SelectionId, silks);
                                runnersNames[(int)respAU.ElementAt(i).Runners[k].SelectionId] = name;
                                AllRunners[marketid][(int)respAU.ElementAt(i).Runners[k].SelectionId] = name;
                                if (silks != null && silks.JokeyName != null && silks.JokeyName.ToLower().Contains("reserve"))
                                    name = name + " (Res)";
                                Table<SelectionsTable> tt = db.SelectionsTable;
                                tt.InsertOnSubmit(new SelectionsTable() { Sel_sid = (int)respAU.ElementAt(i).Runners[k].SelectionId, Sel_mid = marketid, Sel_name = name, Sel_saddleCloth = silks.saddleCloth != null ? silks.saddleCloth : "", Sel_silkimage = silks.SilkURL != null ? silks.SilkURL : "", Sel_jockeyname = silks.JokeyName != null ? silks.JokeyName : null, Sel_created = Now() });
                            }
                            db.SubmitChanges(ConflictMode.ContinueOnConflict);
                            }
                            runnersNamesMarkets.Add(marketid);
                            if (rowsmapHandle.ContainsKey(marketid))
                            {
                                mainGridView.RefreshRow(rowsmapHandle[marketid]);
                            }
                        }
                    }
                    // marketid holds the last market processed: from the AU list if it had
                    // entries, otherwise from the UK list. Only that market's selections are
                    // rebuilt. If both lists were null it is still 0, and the lookup throws unless
                    // 0 is mapped.
                    if(lastminute)
                    {
                        bfmarket = maingridviewstatic().GetRow(rowsmapHandle[marketid]) as BFMarket;
                        if (bfmarket != null)
                        {
                            Utilities.writeD("\nGetMarketTask OK:" + marketid);
                            bfmarket.LastMinuteRunners = true;
                            // Selections are cleared first so AddSelections starts from empty;
                            // each rebuilt selection then gets ResetForReserve.
                            bfmarket.Selections = null;
                            bfmarket.AddSelections();
                            if (bfmarket.Selections != null)
                            {
                                bfmarket.Selections.ForEach(p => p.ResetForReserve());
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Utilities.Exc(e);
            }

        }

        #endregion
      
    }
}

/*
 * Wires the ribbon's toggle buttons to option properties and to the coloured status labels on the
 * ribbon, and saves options and last values to text files, retrying until each write succeeds. It
 * also renames the columns of market tables and loads the race list for the selected date from a
 * CSV file. Clicking a market row in the main grid refreshes the selections, bets, reasons and
 * events grids, each queued onto its own control's thread. The bets and reasons views are
 * assembled from the static collections SettledBets, MatchedBets, highlight_bet and
 * highlight_bet_final, matched by the numeric market id. When a property on InO changes, options
 * are saved again, and properties whose attribute asks for it trigger a full profit/loss
 * recalculation first.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

using Api_ng_sample_code.TO;
using LanneNex;
using LanneNex.Stake_Plans;
using CSharpAPI5.Utils;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon.ViewInfo;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using TO = Api_ng_sample_code.TO;


namespace CSharpAPI5 
{
    public partial class Form1 : DevExpress.XtraBars.Ribbon.RibbonForm
    {
        private void BindItems()
        {
            try
            {
                // Because && binds tighter than ||, a click on any category header is always
                // swallowed, but a click on a page header is swallowed only when that page is
                // outside the default category; Handled = true stops the ribbon's own handling of
                // that click.
                ribbonControl1.MouseDown += (o, p) =>
                {
                    try
                    {
                        RibbonHitInfo hitInfo = ribbonControl1.CalcHitInfo(p.Location);
                        if (hitInfo.HitTest == RibbonHitTest.PageHeaderCategory || hitInfo.HitTest == RibbonHitTest.PageHeader && !hitInfo.Page.IsInDefaultCategory)
                            ((DXMouseEventArgs)p).Handled = true;
                    }
                    catch (Exception ex) { Utilities.Exc(ex); }
                };

                // Mirrors the start button's pressed state on the "Status" page category: green
                // RUNNING when down, red STOPPED when up.
                StartButtonItem.DownChanged += (o, p) =>
                {
                    try
                    {
                        var r = GetThisForm().Ribbon;
                        r.PageCategories.GetCategoryByName("Status").Color = StartButtonItem.Down ? Color.Green : Color.Red;
                        r.PageCategories.GetCategoryByName("Status").Text = StartButtonItem.Down ? "RUNNING" : "STOPPED";
                    }
                    catch (Exception ex) { Utilities.Exc(ex); }
                };

                // Mirrors simulation mode on the "Mode" category, orange SIMULATION when down and
                // green LIVE when up.
                SimulationButtonItem.DownChanged += (o, p) =>
                {
                    try
                    {
                        var r = GetThisForm().Ribbon;
                        r.PageCategories.GetCategoryByName("Mode").Color = SimulationButtonItem.Down ? Color.Orange : Color.Green;
                        r.PageCategories.GetCategoryByName("Mode").Text = SimulationButtonItem.Down ? "SIMULATION" : "LIVE";
                    }
                    catch (Exception ex) { Utilities.Exc(ex); }
                };

                // Colours the "BetType" category with the back or lay price colour, so the
                // button's down state means BACK.
                bettypeitem.DownChanged += (o, p) =>
                {
                    try
                    {
                        var r = GetThisForm().Ribbon;
                        r.PageCategories.GetCategoryByName("BetType").Color = bettypeitem.Down ? PriceBackColor : PriceLayColor;
                        r.PageCategories.GetCategoryByName("BetType").Text = bettypeitem.Down ? "BACK" : "LAY";
                    }
                    catch (Exception ex) { Utilities.Exc(ex); }
                };

                // Each info entry is pointed at the options property grid before BindItem receives
                // the list, so every entry carries that control.
                simulation_mode_info.ForEach(p => p.PropertyControl = optionsGrid1.PropertyGrid);
                OptionsUIBindings.BindItem(SimulationButtonItem, "BetOpt.SIMULATION_MODE", simulation_mode_info,
                    InO.BetOpt.SIMULATION_MODE, true);

                bettype_info.ForEach(p => p.PropertyControl = optionsGrid1.PropertyGrid);
                // The two-state button cannot hold an enum directly, so its initial state is the
                // comparison BET_TYPE == BACK, and the two Side values are passed along with it.
                OptionsUIBindings.BindItem(bettypeitem, "BetOpt.BET_TYPE", bettype_info,
                    InO.BetOpt.BET_TYPE == Side.BACK, true, Side.BACK, Side.LAY);

                // Binds by property path alone, with no caption or image variants.
                OptionsUIBindings.BindItem<bool>(AutoRefreshCheckEdit, "AUTO_REFRESH_PRICES");
                // The true and false entries give each state of the button its own caption and
                // large image.
                OptionsUIBindings.BindItem(showAlertBarButtonItem, "BetOpt.SHOW_ALERT_WINDOW", new List<OptionsUIBindings.ItemInfo<bool>>() 
                {
                    new OptionsUIBindings.ItemInfo<bool>(){ PropertyControl = optionsGrid1.PropertyGrid, Value = true, Caption = "Alert Window Enabled", Image = GetImage("alertenabled", false), LargeImage = GetImage("alertenabled",true) },
                    new OptionsUIBindings.ItemInfo<bool>(){ PropertyControl = optionsGrid1.PropertyGrid, Value = false, Caption = "Alert Window Disabled", Image = GetImage("alertenabled", false), LargeImage = GetImage("alertdisabled", true) }
                }, 
                InO.BetOpt.SHOW_ALERT_WINDOW, true);

                OptionsUIBindings.BindItem(bbiMinimizeToTray, "BetOpt.MINIMIZE_TRAY", new List<OptionsUIBindings.ItemInfo<bool>>()
                {
                    new OptionsUIBindings.ItemInfo<bool>(){ PropertyControl = optionsGrid1.PropertyGrid, Value = true, Caption = "Minimize To Tray", Image = GetImage("alertenabled", false), LargeImage = GetImage("alertenabled",true) },
                    new OptionsUIBindings.ItemInfo<bool>(){ PropertyControl = optionsGrid1.PropertyGrid, Value = false, Caption = "Don't Minimize To Tray", Image = GetImage("alertenabled", false), LargeImage = GetImage("alertdisabled", true) }
                },
                InO.BetOpt.MINIMIZE_TRAY, true);
            }
            catch (Exception ex) { Utilities.Exc(ex); }
        }

        /// <summary>
        /// Runs the delete-then-write repeatedly until it succeeds, logging each failure and
        /// waiting 500 ms before the next try, so the caller blocks for as long as the file stays
        /// unwritable. The relative name resolves against the process's current directory.
        /// </summary>
        public static void SaveOptions()
        {
            bool done = false;
            while (!done)
            {
                try
                {
                    if (System.IO.File.Exists("options.txt"))
                        System.IO.File.Delete("options.txt");
                    System.IO.File.WriteAllText("options.txt", InO.ToString());
                    done = true;
                }
                catch (Exception ex) { Utilities.Exc(ex); Thread.Sleep(500); }
            }
        }

        /// <summary>
        /// Uses the same retry loop as SaveOptions on a file name that carries the date suffix. The
        /// same text also goes to willlastv.txt, but only once at least one settled bet exists.
        /// </summary>
        public static void SaveLastValues(string s)
        {
            bool done = false;
            while (!done)
            {
                try
                {
                    if (System.IO.File.Exists("currentv" + Utilities.GetDateSuffix() + ".txt"))
                        System.IO.File.Delete("currentv" + Utilities.GetDateSuffix() + ".txt");
                    System.IO.File.WriteAllText("currentv" + Utilities.GetDateSuffix() + ".txt", s);
                    if (SettledBets.Count > 0)
                    {
                        System.IO.File.WriteAllText("willlastv.txt", s);
                    }
                    done = true;
                }
                catch (Exception ex) { Utilities.Exc(ex); Thread.Sleep(500); }
            }
        }

        /// <summary>
        /// Called when an option property on InO changes. Names beginning with an underscore are
        /// ignored entirely. Every other change saves the options, even when the name is not found
        /// in Options.AllProperties.
        /// </summary>
        private void InO_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            try
            {
                if (!e.PropertyName.StartsWith("_"))
                {
                    var prop = Options.AllProperties.Find(p => p.PInfo.Name == e.PropertyName);
                    if (prop != null)
                    {
                        // A property whose attribute sets NeedsFullScan makes CalculatePL(true)
                        // run before the save.
                        if(prop.AInfo != null && prop.AInfo.NeedsFullScan)
                            CalculatePL(true);
                    }
                    SaveOptions();
                }
            }
            catch (Exception ex) { Utilities.Exc(ex); }
        }

        /// <summary>
        /// The whole body runs on the UI thread through the synchronous Invoke, so the WinForms
        /// timer is started on a thread with a message loop. Downloads from the given result source
        /// are stopped straight away.
        /// </summary>
        public void DisableResultSource(int resultsource)
        {
            try
            {
                System.Windows.Forms.Timer t = new System.Windows.Forms.Timer();
                MethodInvoker m = new MethodInvoker(() =>
                {
                    try
                    {
                        ResultsManager.StopDownloading(resultsource);
                        // 20 seconds gives an Interval of 20000 ms.
                        t.Interval = (int)TimeSpan.FromSeconds(20).TotalMilliseconds;
                        var t2 = Utilities.GetLocalTime(Utilities.ToBST(DateTime.Now), api_time_diff.Add(TimeSpan.FromMilliseconds(t.Interval)));

                        // The tick handler stops and disposes the timer that raised it, so it
                        // fires at most once.
                        t.Tick += (o, e) => 
                        {
                            try
                            {
                                var tt = o as System.Windows.Forms.Timer;
                                tt.Stop(); tt.Dispose();
                            }
                            catch (Exception ex) { Utilities.Exc(ex); }
                        };
                        t.Start();
                    }
                    catch (Exception ex) { Utilities.Exc(ex); }
                });
                Invoke(m);
            }
            catch (Exception ex) { Utilities.Exc(ex); }
        }

        private void performanceTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            try
            {
            }
            catch (Exception ex) { Utilities.Exc(ex); }
        }


        /// <summary>
        /// PipeStatus runs on a new thread with the current Process as its start argument, which
        /// keeps the timer callback from blocking.
        /// </summary>
        private void pipestatus_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            try
            {
                Thread t = new Thread(PipeStatus);
                t.Start(Process.GetCurrentProcess());
            }
            catch (Exception ex) { Utilities.Exc(ex); }
        }

        /// <summary>
        /// Moves keyboard focus to the main grid. Its signature lets it serve as an ordinary
        /// EventHandler.
        /// </summary>
        public void UnFocus(object sender, EventArgs args)
        {
            try
            {
                mainGrid.Focus();
            }
            catch (Exception ex) { Utilities.Exc(ex); }
        }

        /// <summary>
        /// Renames columns by position only. Each rename is guarded by the column count, so a table
        /// with, for example, 3 columns gets only marketId, marketName and startTime. ColumnName is
        /// the key used for lookups by name, and Caption is the header text.
        /// </summary>
        private void InitializeDataTable(DataTable dt)
        {
            try
            {
                if (dt.Columns.Count > 0)
                {
                    dt.Columns[0].Caption = "MarketId";
                    dt.Columns[0].ColumnName = "marketId";
                }
                if (dt.Columns.Count > 1)
                {
                    dt.Columns[1].Caption = "MarketName";
                    dt.Columns[1].ColumnName = "marketName";
                }
                if (dt.Columns.Count > 2)
                {
                    dt.Columns[2].Caption = "StartTime";
                    dt.Columns[2].ColumnName = "startTime";
                }
                if (dt.Columns.Count > 3)
                {
                    dt.Columns[3].Caption = "Selection";
                    // The caption and the column name differ here: the header reads Selection,
                    // while the column is named favourite.
                    dt.Columns[3].ColumnName = "favourite";
                }
                if (dt.Columns.Count > 4)
                {
                    dt.Columns[4].Caption = "Event Type";
                    dt.Columns[4].ColumnName = "eventtype";
                }
                if (dt.Columns.Count > 5)
                {
                    dt.Columns[5].Caption = "Exchange";
                    dt.Columns[5].ColumnName = "exchange";
                }
                if (dt.Columns.Count > 6)
                {
                    dt.Columns[6].Caption = "NumberOfWinners";
                    dt.Columns[6].ColumnName = "numberOfWinners";
                }
                if (dt.Columns.Count > 7)
                {
                    dt.Columns[7].Caption = "BSPMarket";
                    dt.Columns[7].ColumnName = "bSPMarket";
                }
                if (dt.Columns.Count > 8)
                {
                    dt.Columns[8].Caption = "Country";
                    dt.Columns[8].ColumnName = "country";
                }
                if (dt.Columns.Count > 9)
                {
                    dt.Columns[9].Caption = "Delay";
                    dt.Columns[9].ColumnName = "delay";
                }
                if (dt.Columns.Count > 10)
                {
                    dt.Columns[10].Caption = "EventHierarchy";
                    dt.Columns[10].ColumnName = "eventHierarchy";
                }
                if (dt.Columns.Count > 11)
                {
                    dt.Columns[11].Caption = "TurningInPlay";
                    dt.Columns[11].ColumnName = "turningInPlay";
                }
                if (dt.Columns.Count > 12)
                {
                    dt.Columns[12].Caption = "MarketName2";
                    dt.Columns[12].ColumnName = "marketName2";
                }
                if (dt.Columns.Count > 13)
                {
                    dt.Columns[13].Caption = "MenuPath";
                    dt.Columns[13].ColumnName = "menuPath";
                }
                if (dt.Columns.Count > 14)
                {
                    dt.Columns[14].Caption = "numberOfRunners";
                    dt.Columns[14].ColumnName = "numberOfRunners";
                }
            }
            catch (Exception ex) { Utilities.Exc(ex); }
        }

        /// <summary>
        /// Builds the file name from the selected date, with the year padded to four digits and the
        /// month and day to two. A betfair value of true or null picks the "races" prefix unless
        /// force_bq is set, and every other case picks "races_bq".
        /// </summary>
        private DataTable ReadRacesFromFile(bool force_bq)
        {
            try
            {
                string data = "";
                string start = selected_date.Year.ToString("0000") + selected_date.Month.ToString("00") + selected_date.Day.ToString("00");
                var dir = (!force_bq && (betfair == true || betfair == null) ? "races" : "races_bq") + start + ".txt";
                // In relive mode the RELIVE_DATA_DIR property is prepended directly, so that
                // property must already include any trailing separator.
                if (relive) dir = Utilities.GetProperty("RELIVE_DATA_DIR") + dir;
                if (System.IO.File.Exists(dir))
                {
                    var sr = new System.IO.StreamReader(dir);
                    // A missing file leaves data empty, and the empty string is handed to
                    // ParseCSV.
                    data = sr.ReadToEnd();
                    sr.Close();
                }
                var res = Utilities.ParseCSV(data);
                // Both flags are reset first, then set from column 4 of every row: "H" enables
                // horses and "G" enables dogs. Rows with five or fewer items are skipped.
                enable_horse = false;
                enable_dogs = false;
                foreach(DataRow x in res.Rows)
                {
                    if (x.ItemArray.Length > 4)
                        if (x.ItemArray[4].ToString() == "H")
                            enable_horse = true;
                        else if (x.ItemArray[4].ToString() == "G")
                            enable_dogs = true;
                }
                return res;
            }
            catch (Exception ex) { Utilities.Exc(ex); return null; }
        }

        private void mainGridView_RowCellClick(object sender, RowCellClickEventArgs e)
        {
            try
            {
                // Negative handles are not data rows and are ignored.
                if (e.RowHandle < 0)
                    return;
                var row = mainGridView.GetRow(e.RowHandle) as BFMarket;

                if (row == null) return;

                // When the selections panel shares a tabbed container with other panels, its tab
                // is made active before the refresh.
                if (
                    SelectionsDockPanel != null &&
                    SelectionsDockPanel.ParentPanel != null &&
                    SelectionsDockPanel.ParentPanel.Tabbed &&
                    SelectionsDockPanel.ParentPanel.ActiveChild != SelectionsDockPanel
                    )
                    SelectionsDockPanel.ParentPanel.ActiveChild = SelectionsDockPanel;
                // Passing null refreshes all four grids.
                RefreshPanels(null, row);
            }
            catch (Exception ex) { Utilities.Exc(ex); }
        }

        /// <summary>
        /// A null gridstorefresh means every grid; otherwise a grid is refreshed only when its
        /// control's Name is in the list. A grid is skipped unless its handle exists, because
        /// BeginInvoke needs one. Each refresh is queued asynchronously, so this method returns
        /// before any repaint happens.
        /// </summary>
        private void RefreshPanels(List<string> gridstorefresh, BFMarket row)
        {
            try
            {
                if (row == null) return;
                var marketId = row.MarketId;
                bool enableSelGrid = false;
                // The selections grid is enabled only for an OPEN market.
                enableSelGrid = row.Status == TO.MarketStatus.OPEN;
                
                if ((gridstorefresh == null || gridstorefresh.Contains(selectionsGrid.Name)) && selectionsGrid.IsHandleCreated)
                    selectionsGrid.BeginInvoke(new MethodInvoker(() =>
                    {
                        try
                        {
                            selectionsGrid.Visible = true;
                            selectionsGrid.BringToFront();
                            // Each repaint disables the manual bet group and clears the confirm
                            // item's image and tooltip, before the selections are drawn.
                            LayoutControlGroupEnable(manual_betLayoutControlGroup, false);
                            manualbet_confirmLayoutControlItem.ImageIndex = -1;
                            manualbet_confirmLayoutControlItem.OptionsToolTip.ToolTip = null;

                            RePaintSelectionsGrid(marketId, enableSelGrid);
                        }
                        catch (Exception ex) { Utilities.Exc(ex); }
                    }
                    ));

                if ((gridstorefresh == null || gridstorefresh.Contains(bets_gridControl.Name)) && bets_gridControl.IsHandleCreated)
                    bets_gridControl.BeginInvoke(new MethodInvoker(() =>
                    {
                        try
                        {
                            RePaintBetsGrid(marketId, row.Exchange);
                        }
                        catch (Exception ex) { Utilities.Exc(ex); }
                    }
                    ));

                if ((gridstorefresh == null || gridstorefresh.Contains(reasonsGridView.Name)) && reasonsGridView.GridControl.IsHandleCreated)
                    reasonsGridView.GridControl.BeginInvoke(new MethodInvoker(() =>
                    {
                        try
                        {
                            RePaintReasonsGrid(marketId);
                        }
                        catch (Exception ex) { Utilities.Exc(ex); }
                    }
                    ));

                if ((gridstorefresh == null || gridstorefresh.Contains(EventsGridControl.Name)) && EventsGridControl.IsHandleCreated)
                    EventsGridControl.BeginInvoke(new MethodInvoker(() =>
                    {
                        try
                        {
                            // Without recorded events for the market, the events grid is cleared.
                            if (marketEvents.ContainsKey(marketId))
                                EventsGridControl.DataSource = MarketEvent.GetMarketEvents(marketId, marketEvents[marketId]);
                            else
                                EventsGridControl.DataSource = null;
                        }
                        catch (Exception ex) { Utilities.Exc(ex); }
                    }
                    ));
            }
            catch (Exception ex) { Utilities.Exc(ex); }
        }
        private void RePaintBetsGrid(int marketId, string exchange)
        {
            try
            {
                (bets_gridControl.MainView as GridView).Columns["BetId"].Visible = !InO.BetOpt.SIMULATION_MODE;

                // rowsmapHandle maps the market id to its row handle in the main grid view. The
                // IsBSPBet column is shown only when that market is a BSP market.
                var row = maingridviewstatic().GetRow(rowsmapHandle[marketId]) as BFMarket;
                if (row != null)
                    (bets_gridControl.MainView as GridView).Columns["IsBSPBet"].Visible = row.BSPMarket;

                // OnlyIfNotSettled shows matched bets only while the market has no settled bets.
                bets_gridControl.DataSource = GetSettledBets(marketId, IncludeMatchedBets.OnlyIfNotSettled);
            }
            catch (Exception ex) { Utilities.Exc(ex); }
        }
        
        /// <summary>
        /// Settled market ids are strings such as "1.12345"; removing "1." and "2." leaves "12345",
        /// which is converted to the int 12345 and compared with marketid. Each settled bet is
        /// wrapped in a MatchedBet. A conversion failure is logged, and the list built so far is
        /// returned.
        /// </summary>
        public static List<MatchedBet> GetSettledBets(int marketid, IncludeMatchedBets includemubets)
        {
            var l = new List<MatchedBet>();
            try
            {
                SettledBets.FindAll(p => Convert.ToInt32(p.MarketId.Replace("1.", "").Replace("2.", "")) == marketid).ForEach(p => l.Add(new MatchedBet(p, "")));
                // Matched bets are appended always for Yes, and for OnlyIfNotSettled only when no
                // settled bet matches the market.
                if (includemubets == IncludeMatchedBets.Yes || (includemubets == IncludeMatchedBets.OnlyIfNotSettled && !SettledBets.Any(p => Convert.ToInt32(p.MarketId.Replace("1.", "").Replace("2.", "")) == marketid)))
                    l.AddRange( MatchedBets.FindAll(p => p.MarketId == marketid));
            }
            catch (Exception ex) { Utilities.Exc(ex); }
            return l;
        }
        /// <summary>
        /// Each filter is skipped by its default: marketid 0, a null or empty status list, or a
        /// null exchange. Bets with an empty Exchange pass any exchange filter, and the exchange
        /// comparison ignores case.
        /// </summary>
        public static List<MatchedBet> FindMUBetWithoutSettledBet(int marketid = 0, string exchange = null, List<TO.BetStatus> betstatuses = null, List<TO.MarketStatus> marketstatuses = null)
        {
            try
            {
                var mubets = MatchedBets.FindAll(p => (marketid == 0 || p.MarketId == marketid)
                                        && (betstatuses == null || betstatuses.Count == 0 || betstatuses.Contains(p.Status))
                                        && (exchange == null || string.IsNullOrEmpty(p.Exchange) || p.Exchange.ToLower() == exchange.ToLower()));

                // A bet is dropped when its BetId appears among the settled bets that count as
                // closed. By precedence that means SETTLED with a non-zero SettledDate, or LAPSED,
                // or VOIDED regardless of date. The query is deferred and runs only at ToList.
                var selected = mubets.Where(c => !SettledBets
                        .Where(o => o.SettledDate.Ticks > 0 && o.BetStatus == TO.BetStatus.SETTLED || o.BetStatus == TO.BetStatus.LAPSED || o.BetStatus == TO.BetStatus.VOIDED)
                        .Select(o => o.BetId).Contains(c.BetId));

                if (marketstatuses != null && marketstatuses.Count > 0)
                {
                    // Keeps only bets whose market in BFMarkets has one of the given statuses, so
                    // bets whose market is absent from BFMarkets are dropped when this filter is
                    // used.
                    selected = selected.Where(c => BFMarkets.Where(market => marketstatuses.Contains(market.Value.Status)).Select(market => market.Key).Contains(c.MarketId));
                }
                return selected.ToList();
            }
            catch (Exception ex) { Utilities.Exc(ex); }
            return new List<MatchedBet>();
        }
        /// <summary>
        /// Returns the unsettled matched bet with the earliest PlacedDate for the exchange, or null
        /// when none is found or a failure occurs.
        /// </summary>
        internal static MatchedBet GetOldestUnsettledMarketFromPlaceDate(string exchange, List<TO.MarketStatus> marketstatuses = null)
        {
            try
            {
                var bets = FindMUBetWithoutSettledBet(exchange: exchange, marketstatuses: marketstatuses);
                MatchedBet p = null;
                if (bets.Count() > 0)
                    p = bets.ToList().OrderBy(b => b.PlacedDate).First();
                return p;
            }
            catch (Exception ex) { Utilities.Exc(ex); }
            return null;
        }
        /// <summary>
        /// Combines the parsed reasons from both highlight maps. Union drops entries that
        /// MarketReason's equality treats as duplicates. A market found in neither map yields an
        /// empty list.
        /// </summary>
        public static List<MarketReason> GetMarketReasons(int marketId)
        {
            List<MarketReason> reasons = new List<MarketReason>();
            try
            {
                if (highlight_bet.ContainsKey(marketId))
                    reasons = reasons.Union(MarketReason.Parse(marketId, highlight_bet[marketId])).ToList();

                if (highlight_bet_final.ContainsKey(marketId))
                    reasons = reasons.Union(MarketReason.Parse(marketId, highlight_bet_final[marketId])).ToList();
            }
            catch (Exception ex) { Utilities.Exc(ex); }
            return reasons;
        }

        private void RePaintReasonsGrid(int marketId)
        {
            try
            {
                var reasons = GetMarketReasons(marketId);
                // An empty result sets the data source to null.
                reasonsGridView.GridControl.DataSource = reasons.Count == 0 ? null : reasons;
            }
            catch (Exception ex) { Utilities.Exc(ex); }
        }
    }
}

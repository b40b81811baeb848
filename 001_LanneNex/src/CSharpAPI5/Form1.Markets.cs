/*
 * Loads the markets chosen in the markets window into the main grid and keeps two files in step
 * with it: the day's data file holding the grid's markets and bets.txt holding which markets or
 * runners are active. ReloadRaces is the main path: it merges or replaces the rows, rewrites the
 * day's file, rewrites bets.txt through UpdateActiveRaces, starts a background runner-names thread
 * and starts the shared prices timer. The timer then asks for the prices of every open grid market
 * every five seconds on a thread-pool thread. Markets that appear in MatchedBets are never ticked,
 * unticked or removed by these handlers. The rest of the code handles runner names from one
 * exchange's market reply, the grid's context menu and the row and cell colours of the grids.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using CSharpAPI5.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraGrid.Views.Grid;
using LanneNex;

namespace CSharpAPI5
{
    // Loading the day's markets into the main grid (data<yyyyMMdd>.txt, bets.txt), their runners
    // and prices, and the main grid's menus and colours.
    public partial class Form1
    {
        /// <summary>
        /// Guards the read, merge and write of the day's file, so that two saves cannot interleave
        /// and drop each other's markets.
        /// </summary>
        private static readonly object marketFileLock = new object();
        /// <summary>
        /// There is one timer for the whole process. StartPricesTimer creates it on the first call,
        /// and no code here replaces or disposes of it.
        /// </summary>
        private static System.Threading.Timer pricesTimer;
        /// <summary>
        /// Becomes true once the remove item has been linked into the popup menu, so that later
        /// right-clicks do not add it a second time.
        /// </summary>
        private bool removeMarketLinked;

        #region Load markets

        /// <summary>
        /// Puts the markets chosen in FormMarkets (SelectedDetailedMarkets) into the grid, in place
        /// of the markets there (clear) or beside them, and writes the day's data file.
        /// </summary>
        public void ReloadRaces(bool clear)
        {
            try
            {
                // When called off the UI thread, the call re-enters itself on the UI thread with
                // the same argument and returns, so the grid is only touched from that thread.
                if (InvokeRequired) { Invoke(new MethodInvoker(() => ReloadRaces(clear))); return; }

                // Without clear, the rows already in the grid are kept and only new market ids are
                // appended. For example, a grid holding 1 and 2 with 2 and 3 selected gives 1, 2,
                // 3, and row 2 stays the grid's own object.
                List<BFMarket> list = clear ? new List<BFMarket>() : mainDataSource.ToList();
                foreach (BFMarket m in SelectedDetailedMarkets)
                    if (!list.Any(p => p.MarketId == m.MarketId)) list.Add(m);
                // The closed-market sweep of the price handler wants the rows in start order.
                list = list.OrderBy(p => p.StartDate).ToList();

                // update is false, so the file is replaced by exactly this list and markets left
                // out of it also leave the file.
                SaveMarketToFile(list, false);
                mainDataSource.Clear();
                list.ForEach(p => mainDataSource.Add(p));
                mainGrid.DataSource = mainDataSource;
                // Rewrites bets.txt from the Selected state of the new rows.
                UpdateActiveRaces();

                AllMarketsLoaded = false;
                // A second names thread is started only while the flag shows that none is running.
                if (!runnerNamesProcedureRunning)
                {
                    threadNames = new Thread(GetRunnerNames);
                    // A background thread does not keep the process alive when the form closes.
                    threadNames.IsBackground = true;
                    threadNames.Start();
                }
                StartPricesTimer();
            }
            catch (Exception ex)
            {
                // Any error is reported through Utilities.Exc and swallowed, which leaves the grid
                // as far as it got.
                Utilities.Exc(ex);
            }
        }

        // "Load New Markets": the markets chosen are added to those already in the grid.
        private void loadNewRacesToolStripMenuItem_Click(object sender, ItemClickEventArgs e)
        {
            try
            {
                LanneNex.FormMarkets fm = new LanneNex.FormMarkets(false, false);
                // The dialog takes 80% of the main form, so a 1000x700 form gives an 800x560
                // window.
                fm.Size = new Size((int)(this.Width * 0.8), (int)(this.Height * 0.8));
                if (fm.ShowDialog() == DialogResult.OK)
                    ReloadRaces(false);
            }
            catch (Exception ex)
            {
                Utilities.Exc(ex);
            }
        }

        // The reload the schedule asks for: the markets window loads with the saved filters by
        // itself (autoreload) and the grid is filled again.
        private void Reload_Click(object sender, EventArgs e)
        {
            try
            {
                LanneNex.FormMarkets fm = new LanneNex.FormMarkets(false, true);
                if (fm.ShowDialog() == DialogResult.OK)
                {
                    ReloadRaces(true);
                    // As the schedule window sets it: every market ticked (the ribbon's All), the bot started.
                    if (InO.ScheduleOptions.AUTOSELECTALL_RELOAD) SelectActions(false, true);
                    // The start handler is called directly with null sender and arguments.
                    if (InO.ScheduleOptions.START_BOT_AFTER_RELOAD) StartButton_Click(null, null);
                }
            }
            catch (Exception ex)
            {
                Utilities.Exc(ex);
            }
        }

        /// <summary>
        /// Writes the markets to data&lt;yyyyMMdd&gt;.txt, which the date chooser reads back. With
        /// update, the given markets replace their own entries in the file and the rest stay.
        /// </summary>
        public static void SaveMarketToFile(List<BFMarket> markets, bool update)
        {
            try
            {
                // The yyyyMMdd format gives a fixed eight-digit name with the year first, so the
                // files sort by day.
                string file = "data" + selected_date.ToString("yyyyMMdd", culture_GB) + ".txt";
                lock (marketFileLock)
                {
                    // With update and an existing file, the saved list is loaded, entries sharing
                    // an id with the given markets are dropped, and the given ones are appended. A
                    // file with 1, 2, 3 updated with a new 2 keeps 1 and 3 and takes the new 2.
                    // Without update, the file holds only the given list.
                    List<BFMarket> all = update && File.Exists(file) ? Utilities.DeserilizeList<BFMarket>(File.ReadAllText(file)) : new List<BFMarket>();
                    all.RemoveAll(p => markets.Any(m => m.MarketId == p.MarketId));
                    all.AddRange(markets);
                    // Entries are stored in start order whatever order they arrive in.
                    File.WriteAllText(file, Utilities.SerilizeList(all.OrderBy(p => p.StartDate)));
                }
            }
            catch (Exception ex)
            {
                Utilities.Exc(ex);
            }
        }

        /// <summary>
        /// bets.txt, the active races: one line per ticked market ("marketId";"name";"start";" ")
        /// or per picked runner (the selection id in the fourth field).
        /// </summary>
        public static DataTable ReadBetsFile()
        {
            try
            {
                // A missing file gives null, which callers must allow for; ReadActiveRaces treats
                // it as no lines at all.
                if (!File.Exists("bets.txt")) return null;
                DataTable dt = new DataTable();
                // Four untyped text columns, c0 to c3, matching the four quoted fields of a line.
                for (int i = 0; i < 4; i++) dt.Columns.Add("c" + i);
                foreach (string line in File.ReadAllLines("bets.txt"))
                {
                    // Spaces and quotes are trimmed from each field, so the written fourth field "
                    // " reads back as an empty string, which marks a whole-market line.
                    string[] f = line.Split(';').Select(p => p.Trim().Trim('"').Trim()).ToArray();
                    // Lines with fewer than four fields or no market id are skipped.
                    if (f.Length < 4 || f[0] == "") continue;
                    dt.Rows.Add(f[0], f[1], f[2], f[3]);
                }
                return dt;
            }
            catch (Exception ex)
            {
                Utilities.Exc(ex);
                // A read error also gives null, the same as a missing file.
                return null;
            }
        }

        /// <summary>
        /// Takes the active races from bets.txt onto the grid's markets: a whole-market line ticks
        /// the market, runner lines become its picks. Markets with matched bets keep their state.
        /// </summary>
        public static void ReadActiveRaces()
        {
            try
            {
                DataTable dt = ReadBetsFile();
                foreach (BFMarket m in mainDataSource)
                {
                    // Markets with matched bets keep their current state whatever bets.txt says.
                    if (MatchedBets.Any(p => p.MarketId == m.MarketId)) continue;
                    var rows = dt == null ? new List<DataRow>() : dt.Rows.Cast<DataRow>().Where(r => r[0].ToString() == m.MarketId.ToString()).ToList();
                    // Non-empty fourth fields are parsed as selection ids. A field that is not a
                    // number throws, and the outer handler stops at that market, so the markets
                    // after it are left as they were.
                    var sels = rows.Where(r => r[3].ToString() != "").Select(r => int.Parse(r[3].ToString())).ToList();
                    // Rows 101 and " " for a market give 2 rows and 1 pick, so the market is
                    // ticked. Rows 101 and 102 give 2 picks equal to the row count, so Selected
                    // becomes null and 101 and 102 become its picks.
                    if (rows.Count == 0) m.Selected = false;
                    else if (sels.Count == 0 || rows.Count > sels.Count) m.Selected = true;
                    else
                    {
                        m.Selected = null;
                        selectionsToPlace[m.MarketId] = sels;
                    }
                }
                // Refreshes the grid only when the view exists.
                if (maingridviewstatic() != null) maingridviewstatic().RefreshData();
                StartPricesTimer();
            }
            catch (Exception ex)
            {
                Utilities.Exc(ex);
            }
        }

        /// <summary>
        /// Writes bets.txt from the grid: ticked markets as a whole, markets with runner picks one
        /// line per runner. Unticked markets leave selectionsToPlace; ticked ones get their entry,
        /// which the price updates fill from the strategy.
        /// </summary>
        public void UpdateActiveRaces()
        {
            try
            {
                // false overwrites bets.txt, so each call writes the full current state.
                using (StreamWriter sw = new StreamWriter("bets.txt", false))
                {
                    foreach (BFMarket m in mainDataSource)
                    {
                        if (m.Selected == true)
                        {
                            // A ticked market gets an empty pick list if it has none, and an
                            // existing list is kept.
                            if (!selectionsToPlace.ContainsKey(m.MarketId)) selectionsToPlace.Add(m.MarketId, new List<int>());
                            // The single space in the fourth field is what ReadBetsFile turns back
                            // into a whole-market line. Lines end with \n only.
                            sw.Write(string.Format("\"{0}\";\"{1}\";\"{2}\";\"{3}\"\n", m.MarketId, m.MarketName, m.StartDate, " "));
                        }
                        else if (m.Selected == null && selectionsToPlace.ContainsKey(m.MarketId))
                        {
                            // One line is written per pick. A null market without an entry writes
                            // nothing, so ReadActiveRaces will later see it as unticked.
                            foreach (int sel in selectionsToPlace[m.MarketId])
                                sw.Write(string.Format("\"{0}\";\"{1}\";\"{2}\";\"{3}\"\n", m.MarketId, m.MarketName, m.StartDate, sel));
                        }
                        else if (m.Selected == false && selectionsToPlace.ContainsKey(m.MarketId))
                            selectionsToPlace.Remove(m.MarketId);
                    }
                }
            }
            catch (Exception ex)
            {
                Utilities.Exc(ex);
            }
        }

        /// <summary>
        /// Returns the type's name from EventTypes, or the number as text when the map is null or
        /// lacks the key, so 7 gives "7".
        /// </summary>
        public static string FindEventType(int eventType)
        {
            string name;
            if (EventTypes != null && EventTypes.TryGetValue(eventType, out name)) return name;
            return eventType.ToString();
        }

        #endregion

        #region Prices and runners

        // Prices of the grid's markets are asked for every few seconds while a day's markets are
        // shown (today or relive); the replies go to GetMarketPricesTask_OnGetGetMarketPrices.
        private static void StartPricesTimer()
        {
            if (pricesTimer == null)
                pricesTimer = new System.Threading.Timer(RequestPrices, null, 1000, 5000);
        }

        /// <summary>
        /// 0 means idle and 1 means a pass is running. It is swapped atomically when a pass starts
        /// and cleared in finally when it ends.
        /// </summary>
        private static int pricesBusy;

        private static void RequestPrices(object state)
        {
            // A pass still running when the timer fires again is left to finish alone.
            if (Interlocked.Exchange(ref pricesBusy, 1) == 1) return;
            try
            {
                // Nothing is requested unless the grid exists and the chosen date is today or
                // relive is on.
                if (maingridviewstatic() == null || (!Utilities.IsToday(selected_date) && !relive)) return;
                // Works over a copy of the rows, so the grid changing during the loop cannot break
                // the enumeration.
                foreach (BFMarket m in mainDataSource.ToList())
                {
                    // Markets already closed are not asked for again.
                    if (closedMarkets != null && closedMarkets.Contains(m.MarketId)) continue;
                    IApiTask tk;
                    // When betfair is false, the _BQ task with the read-only agent is used. When
                    // it is true or null, GetMarketPricesTask is used with 2 for AUS markets and 1
                    // otherwise.
                    if (betfair == false)
                        tk = new GetMarketPricesTask_BQ(_readonlyAgent, betfair == null && marketsMap.ContainsKey(m.MarketId) ? marketsMap[m.MarketId].Value : m.MarketId, false);
                    else
                        tk = new GetMarketPricesTask(m.MarketId, m.Exchange == "AUS" ? 2 : 1, false);
                    // Tasks run one after another on the timer thread, so a slow reply delays the
                    // markets after it.
                    tk.PerformTask();
                }
            }
            catch (Exception ex)
            {
                Utilities.Exc(ex);
            }
            finally
            {
                // Clearing the flag lets the next tick run, even after an error.
                pricesBusy = 0;
            }
        }

        /// <summary>
        /// Runner names of a Betdaq market: they go to AllRunners and runnersNames as the Betfair
        /// handler does, and the row is redrawn.
        /// </summary>
        private void GetMarketTask_OnGetGetMarket_BQ(GBE_Data.DataObjects.Market market, int marketId)
        {
            try
            {
                // Replies may arrive off the UI thread, so the handler re-invokes itself on the
                // grid's thread with the same arguments.
                if (mainGrid.InvokeRequired)
                {
                    mainGrid.Invoke(new GetMarketTask_BQ.OnGetMarketDelegate_BQ(GetMarketTask_OnGetGetMarket_BQ), new object[] { market, marketId });
                    return;
                }
                // The market is recorded as handled before the null check, so an empty reply still
                // counts.
                if (!runnersNamesMarkets.Contains(marketId)) runnersNamesMarkets.Add(marketId);
                if (market == null || market.Selections == null) return;

                // The market's name map is rebuilt from scratch, so runners missing from this
                // reply disappear from it. runnersNames is keyed by selection id alone, across all
                // markets.
                AllRunners[marketId] = new Dictionary<int, string>();
                foreach (GBE_Data.DataObjects.Selection s in market.Selections)
                {
                    runnersNames[(int)s.Id] = s.Name;
                    AllRunners[marketId][(int)s.Id] = s.Name;
                }
                // The withdrawal sequence is added or overwritten with the reply's value.
                if (!WithdrawalSeqNo_BQ.ContainsKey(marketId)) WithdrawalSeqNo_BQ.Add(marketId, market.WithdrawalSeqNo);
                else WithdrawalSeqNo_BQ[marketId] = market.WithdrawalSeqNo;

                // Only a market with a known row handle is redrawn. Its runner count is set, its
                // selections are cleared, and AddSelections builds them again from the new names.
                if (rowsmapHandle.ContainsKey(marketId))
                {
                    BFMarket bf = mainGridView.GetRow(rowsmapHandle[marketId]) as BFMarket;
                    if (bf != null)
                    {
                        bf.NumberOfRunners = market.Selections.Length;
                        bf.Selections = null;
                        bf.AddSelections();
                    }
                    mainGridView.RefreshRow(rowsmapHandle[marketId]);
                }
            }
            catch (Exception ex)
            {
                Utilities.Exc(ex);
            }
        }

        #endregion

        #region Select and manage markets

        // "Advanced Select": the markets window in select mode over the grid's markets.
        private void filterMarketsButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                // true opens the window in select mode over the grid's markets.
                LanneNex.FormMarkets fm = new LanneNex.FormMarkets(true, false);
                fm.Size = new Size((int)(this.Width * 0.8), (int)(this.Height * 0.8));
                if (fm.ShowDialog() != DialogResult.OK) return;
                // A market in the selected list is ticked and one in the unselected list is
                // unticked. Markets in neither list, or with matched bets, keep their state.
                foreach (BFMarket m in mainDataSource)
                {
                    if (MatchedBets.Any(p => p.MarketId == m.MarketId)) continue;
                    if (SelectedDetailedMarkets.Any(p => p.MarketId == m.MarketId)) m.Selected = true;
                    else if (UnSelectedDetailedMarkets.Contains(m.MarketId)) m.Selected = false;
                }
                mainGrid.RefreshDataSource();
                // All runner picks are dropped, so null markets lose their picks and write nothing
                // to bets.txt. UpdateActiveRaces then gives each ticked market an empty entry.
                selectionsToPlace = new Dictionary<int, List<int>>();
                UpdateActiveRaces();
            }
            catch (Exception ex)
            {
                Utilities.Exc(ex);
            }
        }

        /// <summary>
        /// SelectActions(false, true) ticks every market, as the reload path does; (true, false)
        /// below inverts instead.
        /// </summary>
        private void selectallButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            SelectActions(false, true);
        }

        // "Invert"
        private void barButtonItem4_ItemClick(object sender, ItemClickEventArgs e)
        {
            SelectActions(true, false);
        }

        // "Remove market" (grid menu): the focused market leaves the grid and the day's file,
        // unless it holds bets.
        private void removemarkeatBarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                BFMarket m = mainGridView.GetFocusedRow() as BFMarket;
                // Nothing happens when no row is focused or the market holds matched bets.
                if (m == null || MatchedBets.Any(p => p.MarketId == m.MarketId)) return;
                mainDataSource.Remove(m);
                if (selectionsToPlace.ContainsKey(m.MarketId)) selectionsToPlace.Remove(m.MarketId);
                // The day's file is rewritten from the remaining rows, so the removed market does
                // not come back from the date chooser.
                SaveMarketToFile(mainDataSource.ToList(), false);
                mainGrid.DataSource = mainDataSource;
                UpdateActiveRaces();
            }
            catch (Exception ex)
            {
                Utilities.Exc(ex);
            }
        }

        // "Open market on web site"
        private void openmarketinbrowser_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                BFMarket m = mainGridView.GetFocusedRow() as BFMarket;
                // The address needs the first name in the hierarchy, so markets without one are
                // ignored.
                if (m == null || m.NamesHier == null || m.NamesHier.Length == 0) return;
                // The first hierarchy name is lowercased with spaces turned into hyphens, then
                // followed by the exchange id and market id joined by a dot.
                Process.Start(string.Format("http://sports.betfair.com/{0}/market?id={1}.{2}", m.NamesHier[0].ToLower().Replace(" ", "-"), m.ExchangeID, m.MarketId));
            }
            catch (Exception ex)
            {
                Utilities.Exc(ex);
            }
        }

        private void mainGridView_PopupMenuShowing(object sender, PopupMenuShowingEventArgs e)
        {
            try
            {
                // Only right-clicks on data rows show the menu. Focus moves to the clicked row
                // first, so that remove and open act on that row rather than the one focused
                // before.
                if (e.MenuType == GridMenuType.Row && e.HitInfo.RowHandle >= 0)
                {
                    mainGridView.FocusedRowHandle = e.HitInfo.RowHandle;
                    if (!removeMarketLinked)
                    {
                        popupMenu1.ItemLinks.Add(removemarkeatBarButtonItem);
                        removeMarketLinked = true;
                    }
                    popupMenu1.ShowPopup(Control.MousePosition);
                }
            }
            catch (Exception ex)
            {
                Utilities.Exc(ex);
            }
        }

        #endregion

        #region Grid colours

        // Reason colour of a market or selection: the first reason that has a colour.
        private static Color? ReasonColor(int marketId, int? selectionId)
        {
            Dictionary<int, List<Reason>> m;
            // highlight_bet is tried first, and highlight_bet_final only when the market is
            // missing from it. With no selection id, every selection's reasons are searched, and
            // the first reason whose type has a colour wins.
            if (!highlight_bet.TryGetValue(marketId, out m) && !highlight_bet_final.TryGetValue(marketId, out m)) return null;
            foreach (var p in m)
                if (selectionId == null || p.Key == selectionId.Value)
                    foreach (Reason r in p.Value)
                        if (highlight_colors.ContainsKey(r.Type)) return highlight_colors[r.Type];
            return null;
        }

        private void mainGridView_RowStyle(object sender, RowStyleEventArgs e)
        {
            BFMarket m = mainGridView.GetRow(e.RowHandle) as BFMarket;
            // Markets with placed bets get no reason colour.
            if (m == null || placedBets.Contains(m.MarketId)) return;
            Color? c = ReasonColor(m.MarketId, null);
            // Alpha 60 blends the reason colour lightly over the row.
            if (c.HasValue) e.Appearance.BackColor = Color.FromArgb(60, c.Value);
        }

        private void mainGridView_RowCellStyle(object sender, RowCellStyleEventArgs e)
        {
            if (e.Column == null || e.Column.FieldName != "pl" || !(e.CellValue is double)) return;
            // Negative profit is red; zero and positive are green.
            e.Appearance.ForeColor = (double)e.CellValue < 0 ? Color.Red : Color.Green;
        }

        private void selectionsGridView_RowCellStyle(object sender, RowCellStyleEventArgs e)
        {
            if (e.Column == null) return;
            // Back and lay price columns are told apart by the suffix of their field name, and
            // runner names take the selection's reason colour at alpha 80.
            if (e.Column.FieldName.EndsWith("_Back")) e.Appearance.BackColor = PriceBackColor;
            else if (e.Column.FieldName.EndsWith("_Lay")) e.Appearance.BackColor = PriceLayColor;
            else if (e.Column.FieldName == "selectionName")
            {
                Selections s = selectionsGridView.GetRow(e.RowHandle) as Selections;
                Color? c = s == null ? null : ReasonColor(s.MarketID, s.selectionId);
                if (c.HasValue) e.Appearance.BackColor = Color.FromArgb(80, c.Value);
            }
        }

        private void bets_gridview_RowStyle(object sender, RowStyleEventArgs e)
        {
            MatchedBet b = bets_gridview.GetRow(e.RowHandle) as MatchedBet;
            // Unmatched bets are greyed out.
            if (b != null && b.Status == Api_ng_sample_code.TO.BetStatus.UNMATCHED) e.Appearance.ForeColor = Color.Gray;
        }

        private void bets_gridview_RowCellStyle(object sender, RowCellStyleEventArgs e)
        {
            if (e.Column == null || e.Column.FieldName != "Pl" || !(e.CellValue is double)) return;
            e.Appearance.ForeColor = (double)e.CellValue < 0 ? Color.Red : Color.Green;
        }

        private void reasonsGridView_RowStyle(object sender, RowStyleEventArgs e)
        {
            MarketReason r = reasonsGridView.GetRow(e.RowHandle) as MarketReason;
            if (r != null && highlight_colors.ContainsKey(r.Type)) e.Appearance.BackColor = Color.FromArgb(80, highlight_colors[r.Type]);
        }

        private void EventsGridView_RowStyle(object sender, RowStyleEventArgs e)
        {
            MarketEvent ev = EventsGridView.GetRow(e.RowHandle) as MarketEvent;
            if (ev == null) return;
            // The status is compared as text: SUSPENDED gives light yellow, CLOSED gives misty
            // rose, and any other status keeps the default colour.
            string s = ev.StatusType.ToString();
            if (s == "SUSPENDED") e.Appearance.BackColor = Color.LightYellow;
            else if (s == "CLOSED") e.Appearance.BackColor = Color.MistyRose;
        }

        #endregion
    }
}

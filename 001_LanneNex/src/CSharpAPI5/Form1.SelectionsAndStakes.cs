/*
 * Fills and drives the trading form's market and selection grids, manual bets and stake sizing.
 * GetRunnerNames walks the main grid and starts background fetches for markets that still lack
 * runner names. A click on a price cell in the selection grid stores a prepared BetArguments on
 * the confirm button's Tag. manualbet_confirm_Click reads that Tag, applies the edited price,
 * stake and side, checks funds and sizes, then places a real or simulated bet. Check boxes in both
 * grids edit the shared selectionsToPlace and manualSelectionsDict maps before UpdateActiveRaces
 * runs. Picking a day reloads that day's saved market list and starts or stops the timers and
 * worker threads.
 */
namespace CSharpAPI5
{
    using System;
    using System.IO;
    using LanneNex;
using System.Collections.Generic;
  
    using System.Threading;
    using System.Xml.Serialization;
    using CSharpAPI5.Utils;
    using DevExpress.XtraGrid.Columns;
    using DevExpress.XtraEditors;
    using System.Reflection;
    using System.Windows.Forms;
    using DevExpress.XtraEditors.DXErrorProvider;
    using System.Linq;
    using DevExpress.XtraCharts;
    using System.Linq.Expressions;
    using DevExpress.XtraEditors.Controls;
    using System.Data;
    using ICSharpCode.SharpZipLib.Zip;
    using LanneNex.betfair.UK.exchange;
    using DevExpress.XtraBars.Docking;
    using DevExpress.XtraGrid.Views.Layout;
    using DevExpress.XtraGrid.Scrolling;
    using Api_ng_sample_code.TO;
    using DevExpress.XtraLayout;
    using LanneNex.Stake_Plans;

    /// <summary>
    /// Summary description for Form1.
    /// </summary>
    public partial class Form1 : DevExpress.XtraBars.Ribbon.RibbonForm
    {
    	  /// <summary>
    	  /// Walks every main-grid row and starts background market fetches for each market that is
    	  /// not suspended and has no runner names yet. runnerNamesProcedureRunning is set true for
    	  /// the walk and cleared at the end.
    	  /// </summary>
    	  private void GetRunnerNames()
        {
            try
            {
                runnerNamesProcedureRunning = true;
                var startGNR = false;
                int L = 0;
                // Pending ids, split by exchange: "aus" markets go to markets_2 with a "2." prefix
                // and all others to markets_1 with a "1." prefix. Being sets, a repeated id is
                // held once.
                ISet<string> markets_1 = new HashSet<string>();
                ISet<string> markets_2 = new HashSet<string>();
                for (var rowhandle = 0; rowhandle < mainGridView.RowCount; rowhandle++)
                {
                    BFMarket bfm = mainGridView.GetRow(rowhandle) as BFMarket;
                    // A row that is not a BFMarket ends the whole walk at once. The leftover
                    // batch, the AllMarketsLoaded update and the flag reset below do not run.
                    if (bfm == null) return;
                    int marketId = bfm.MarketId;
                    if (suspendedMarkets.Contains(marketId)) continue;
                    // A market needs names only when it is neither listed in runnersNamesMarkets
                    // nor already a key of AllRunners.
                    if (!runnersNamesMarkets.Contains(marketId) && !AllRunners.ContainsKey(marketId))
                    {
                        startGNR = true;
                        // Any market that still needs names marks the grid as not fully loaded
                        // until a later walk finds none.
                        if (AllMarketsLoaded) AllMarketsLoaded = false;
                        System.Threading.Thread.Sleep(10);
                        // betfair is a nullable flag. true or null takes this batched path, and
                        // false or null takes the per-market path below, so null runs both.
                        if (betfair == true || !betfair.HasValue)
                        {
                            // A batch is sent when 20 markets are already pending, so it holds up
                            // to 21 ids. It is also sent on the last grid row, and what is still
                            // pending after the rows (the last row needed none) is sent below.
                            if (L == 20 || rowhandle == (mainGridView.RowCount - 1))
                            {
                                // The row that triggers the send is added first, so it travels in
                                // this batch.
                                if (bfm.Exchange.ToLower() == "aus") markets_2.Add("2." + marketId);
                                else markets_1.Add("1." + marketId);
                                IApiTask gmt = new GetMarketTask(markets_1, markets_2, false);
                                var gmtThread = new Thread(gmt.PerformTask);
                                gmtThread.IsBackground = true;
                                gmtThread.Start();
                                // Spaces the batches 200 ms apart on the calling thread. The sets
                                // are cleared once the task's thread has started.
                                System.Threading.Thread.Sleep(200);
                                L = 0;
                                markets_2.Clear();
                                markets_1.Clear();
                            }
                            else
                            {
                                if (bfm.Exchange.ToLower() == "aus") markets_2.Add("2." + marketId);
                                else markets_1.Add("1." + marketId);
                                // L counts ids pending in the current batch. With 45 UK rows that
                                // all need names, rows 0–19 reach L = 20, row 20 sends 21 ids,
                                // rows 21–40 refill to 20, row 41 sends 21 more, rows 42–43 leave
                                // L = 2, and the last row, 44, sends the final 3.
                                L++;
                            }
                        }
                        if (betfair == false || !betfair.HasValue)
                        {
                            // One background task per market, each followed by a one-second pause.
                            // When betfair is null the id passed is the mapped value from
                            // marketsMap rather than the market id itself.
                            IApiTask gmt = new GetMarketTask_BQ(_readonlyAgent, (!betfair.HasValue) ? marketsMap[marketId].Value : marketId);
                            var gmtThread = new Thread(gmt.PerformTask);
                            gmtThread.IsBackground = true;
                            gmtThread.Start();
                            System.Threading.Thread.Sleep(1000);
                        }
                    }
                }
                if (markets_1.Count > 0 || markets_2.Count > 0) new Thread(new GetMarketTask(markets_1, markets_2, false).PerformTask) { IsBackground = true }.Start();
                // AllMarketsLoaded becomes true only when the grid has rows and none of them
                // needed names. With an empty grid it keeps its earlier value.
                if (mainGridView.RowCount > 0)
                {
                    if (!startGNR) AllMarketsLoaded = true;
                    else AllMarketsLoaded = false;
                }

                runnerNamesProcedureRunning = false;
            }
            catch (Exception ex)
            {
                Utilities.Exc(ex);
            }
        }

     
      



        /// <summary>
        /// Records an opening price from a traded-volume reply. When called off the UI thread it
        /// re-invokes itself on the form's thread with the same arguments.
        /// </summary>
        private void GetMarketTradedVolumeTask_OnGetMarketTradedVolume(GetMarketTradedVolumeResp respUK, LanneNex.betfair.AU.exchange.GetMarketTradedVolumeResp respAU, int marketId, int selectionId)
        {
            try
            {
                if (this.InvokeRequired)
                {
                    this.Invoke(new GetMarketTradedVolume.OnGetMarketTradedVolumeDelegate(GetMarketTradedVolumeTask_OnGetMarketTradedVolume), new object[] { respUK, respAU, marketId, selectionId });
                }
                else
                {
                    GetMarketTradedVolumeResp resp = respUK;
                    // A reply whose error code is not OK leaves openingPrice and opening.txt
                    // untouched.
                    if (respUK.errorCode != LanneNex.betfair.UK.exchange.GetMarketTradedVolumeError.OK) return;
                
                    // Takes the first price item, in reply order, whose matched amount is at least
                    // 100. For amounts 40, 150 and 300, the odds of the 150 item are stored and
                    // the loop ends. If no item reaches 100, nothing is recorded.
                    var ps = resp.priceItems;
                    for (int i = 0; i < ps.Length; i++)
                    {
                        if (ps[i].totalMatchedAmount >= 100)
                        {
                            // Creates the inner per-selection map on first use, or when the
                            // market's slot holds null.
                            if (!openingPrice.ContainsKey(marketId) || openingPrice[marketId] == null) openingPrice[marketId] = new Dictionary<int, double>();
                            openingPrice[marketId][selectionId] = ps[i].odds;

                            // Appends one line per recorded price to opening.txt in the working
                            // folder, as "marketId";"selectionId";"odds". culture_GB fixes the
                            // number format.
                            StreamWriter sw = new StreamWriter("opening.txt", true);
                            sw.Write(string.Format(culture_GB, "\"{0}\";\"{1}\";\"{2}\"\n", marketId, selectionId, openingPrice[marketId][selectionId]));
                            sw.Close();


                            return;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Utilities.Exc(ex);
            }
        }

        private void selectionsGrid_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
          
        }
        /// <summary>
        /// Prepares the manual-bet panel from a clicked cell. Only cells whose field name ends in
        /// "_lay" or "_back", or the "out_equal" column when its Tag holds a BetArguments, are
        /// handled.
        /// </summary>
        private void selectionsGridView_RowCellClick(object sender, DevExpress.XtraGrid.Views.Grid.RowCellClickEventArgs e)
        {
            try
            {
                if (e.Column.FieldName.ToLower().EndsWith("_lay") || e.Column.FieldName.ToLower().EndsWith("_back") || (e.Column.FieldName.ToLower() == "out_equal" && e.Column.Tag is BetArguments))
                {
                    Side bettype = Side.BACK;
                    int selectionId = 0, marketId = 0;
                    double price = 0, stake = 0;
                    string runnerName = null;
                    if (e.Column.FieldName.ToLower().EndsWith("_lay") || e.Column.FieldName.ToLower().EndsWith("_back"))
                    {
                        try
                        {
                            // The side is read from the column's Name, not its FieldName: the
                            // second underscore-separated part must be "back" or "lay". A name
                            // without an underscore throws and is caught, ending the click with no
                            // change.
                            switch (((DevExpress.XtraGrid.Views.Grid.GridView)selectionsGrid.MainView).Columns[e.Column.AbsoluteIndex].Name.ToLower().Split('_')[1])
                            {
                                case "back": bettype = Side.BACK; break;
                                case "lay": bettype = Side.LAY; break;
                                default: return;
                            }
                        }
                        catch
                        {
                            return;
                        }
                        // Both ids go through ToString and parse. If either parse fails, price
                        // stays 0 and the panel below is not filled.
                        if (int.TryParse(((selectionsGrid.MainView as DevExpress.XtraGrid.Views.Grid.GridView).GetRow(e.RowHandle) as Selections).selectionId.ToString(), out selectionId) &&
                            int.TryParse(((selectionsGrid.MainView as DevExpress.XtraGrid.Views.Grid.GridView).GetRow(e.RowHandle) as Selections).MarketID.ToString(), out marketId))
                        {
                            // The side that equals InO.BetOpt.BET_TYPE takes its price from
                            // AllPrices, and the other side from AllPrices2. A missing market or
                            // selection leaves price at 0.
                            if (bettype == InO.BetOpt.BET_TYPE && AllPrices.ContainsKey(marketId) && AllPrices[marketId].ContainsKey(selectionId)) price = AllPrices[marketId][selectionId];
                            else if (bettype != InO.BetOpt.BET_TYPE && AllPrices2.ContainsKey(marketId) && AllPrices2[marketId].ContainsKey(selectionId)) price = AllPrices2[marketId][selectionId];
                        }
                    }
                    else if (e.Column.FieldName.ToLower() == "out_equal")
                    {
                        // The out_equal column carries a ready-made bet, stake included, in its
                        // Tag.
                        BetArguments ba = (BetArguments)e.Column.Tag;
                        bettype = ba.bettype;
                        selectionId = ba.selectionId;
                        marketId = ba.marketId;
                        price = ba.price;
                        stake = ba.stake;
                    }

                    // Without a runner name for the pair, the condition below fails and the panel
                    // is left as it was.
                    if (AllRunners.ContainsKey(marketId) && AllRunners[marketId].ContainsKey(selectionId)) runnerName = AllRunners[marketId][selectionId];
                    

                    // Default stake is manual_bet_stake, replaced by the plan's InitialStake when
                    // the current stake plan option is an SP_FixedValue.
                    double currentStake = manual_bet_stake;
                    var st = InO.GetCurrentSPOpt<SP_FixedValue>();
                    if (st != null) currentStake = st.InitialStake;

                    // The panel is enabled only for a known market whose status is OPEN, with a
                    // positive price and a known runner.
                    if (BFMarkets != null && BFMarkets.ContainsKey(marketId) && IsMarketStatusGoodForManualBet(marketId) && price > 0 && !string.IsNullOrEmpty(runnerName))
                    {
                        LayoutControlGroupEnable(manual_betLayoutControlGroup, true);
                        manualbet_confirmLayoutControlItem.ImageIndex = -1;
                        manualbet_confirmLayoutControlItem.OptionsToolTip.ToolTip = null;
                        // Re-enables the confirm button, which manualbet_confirm_Click disables on
                        // each attempt.
                        manualbet_confirm.Enabled = true;
                        bet_selection.Text = AllRunners[marketId][selectionId];
                        // The price editor is locked only when the market is a BSP market and the
                        // BSP option is on.
                        manual_priceEdit.Enabled = !BFMarkets[marketId].BSPMarket || !InO.BetOpt.BSP;
                        manual_bettypeComboBoxEdit.EditValue = bettype == Side.BACK ? "Back" : "Lay";
                        // A nonzero stake from an out_equal Tag overrides the default.
                        currentStake = stake != 0 ? stake : currentStake;
                        // bf_uk or bf_au is true only when betfair is true and races_exchanges
                        // maps the market id to "UK" or "AUS". Otherwise both stay false, which
                        // the confirm handler treats as its own case. withdrawalseqno comes from
                        // WithdrawalSeqNo_BQ only when betfair is false, and is 0 otherwise.
                        manualbet_confirm.Tag = new BetArguments { 
                            bf_uk = (betfair == true && races_exchanges.ContainsKey(marketId.ToString()) && races_exchanges[marketId.ToString()] == "UK") ? true : false,
                            bf_au = (betfair == true && races_exchanges.ContainsKey(marketId.ToString()) && races_exchanges[marketId.ToString()] == "AUS") ? true : false,
                            marketId = marketId, selectionId = selectionId, bettype = bettype, 
                            price = Utilities.GetDriftedPrice(price,0), stake = currentStake, bsprangeodds = 0,
                            withdrawalseqno = betfair == false && WithdrawalSeqNo_BQ.ContainsKey(marketId) ? WithdrawalSeqNo_BQ[marketId] : (short)0};

                        manual_priceEdit.Value = (decimal)(Utilities.GetDriftedPrice(price, 0));
                        manual_stakeEdit.Value = (decimal)currentStake;
                    }
                }
            }
            catch (Exception ex)
            {
                Utilities.Exc(ex);
            }
        }

        /// <summary>
        /// Cancels a change to the main grid's check cell unless the row at the focused handle is a
        /// BFMarket whose status is OPEN or ACTIVE. The open editor is closed so the old value
        /// stays.
        /// </summary>
        private void repositoryItemCheckEdit_image_EditValueChanging(object sender, ChangingEventArgs e)
        {
            try
            {

                int rh = mainGridView.FocusedRowHandle;
                bool ok = false;
                var bfm = maingridviewstatic().GetRow(rh) as BFMarket;
                if(bfm == null) 
                {
                    ok =  false;
                }
                else
                {
                    ok = bfm.Status == Api_ng_sample_code.TO.MarketStatus.OPEN || bfm.Status == Api_ng_sample_code.TO.MarketStatus.ACTIVE;
                }
                if(ok == false)
                {
                    e.Cancel = true;
                    maingridviewstatic().CloseEditor();
                }
            }
            catch (Exception ex)
            {
                Utilities.Exc(ex);
            }

        }
        private void repositoryItemCheckEdit_image_CheckStateChanged(object sender, EventArgs e)
        {
            try
            {
                // The focused row's place in the data source, which sorting or filtering in the
                // grid can set apart from its row handle.
                int rh = mainDataSource.IndexOf(mainGridView.GetFocusedRow() as BFMarket);
                // The check box's new state is copied to the market's Selected flag before the
                // grid is refreshed.
                CheckEdit check = sender as CheckEdit;
                if (check.CheckState == CheckState.Checked)
                {

                    mainDataSource[rh].Selected = true;


                }
                else
                {

                    mainDataSource[rh].Selected = false;

                }
                mainGrid.RefreshDataSource();

                int marketId = mainDataSource[rh].MarketId;

                // Suspended markets change their Selected flag but do not touch selectionsToPlace
                // or the active races.
                if (!suspendedMarkets.Contains(marketId))
                {
                    // An existing selection list for the market is replaced with an empty one, so
                    // ticking or unticking the market drops any individually picked runners. No
                    // entry is created when none exists.
                    if (selectionsToPlace.ContainsKey(marketId))
                    {
                        selectionsToPlace[marketId] = new List<int>();
                    }

                    UpdateActiveRaces();
                }

            }
            catch (Exception ex)
            {
                Utilities.Exc(ex);
            }
        }

        /// <summary>
        /// In the selection grid, the row at handle 0 acts as a select-all: its new state is
        /// applied to every row from handle 1 onward. Any other positive handle updates only
        /// itself, and negative handles are ignored.
        /// </summary>
        private void repositoryItemCheckEdit1_CheckedChanged(object sender, EventArgs e)
        {
            try
            {

                CheckEdit check = sender as CheckEdit;
                int focusedRowHandle = this.selectionsGridView.FocusedRowHandle;
                var gv = (object)selectionsGrid.MainView as DevExpress.XtraGrid.Views.Grid.GridView;
                int cindex = gv.Columns.ColumnByFieldName("check").AbsoluteIndex;
                if (gv == null) return;
                if (focusedRowHandle == 0 && gv.RowCount > 0)
                {
                    for (int i = 1; i < gv.RowCount; i++)
                    {
                        updateselectioncell(gv, i, cindex, check.Checked);
                    }
                }
                else if (focusedRowHandle > 0)
                {

                    updateselectioncell(gv, focusedRowHandle, cindex, check.Checked);
                }

            }
            catch (Exception ex)
            {
                Utilities.Exc(ex);
            }
        }

        /// <summary>
        /// Returns the last status recorded in marketEvents for the market. The result is null when
        /// the market has no list, the list is empty or a lookup throws.
        /// </summary>
        private Api_ng_sample_code.TO.MarketStatus? GetMarketStatus(int marketId)
        {
            try
            {

                if (marketEvents.ContainsKey(marketId) && marketEvents[marketId].Count > 0)
                    return marketEvents[marketId][marketEvents[marketId].Count - 1];
            }
            catch (Exception e)
            {
                Utilities.Exc(e);
            }
            return null;
        }

        /// <summary>
        /// The result depends only on the market's BFMarkets entry. It is true when that status is
        /// OPEN, and false for an unknown market, any other status or an exception.
        /// </summary>
        private bool IsMarketStatusGoodForManualBet(int marketId)
        {
            try
            {
                if(!BFMarkets.ContainsKey(marketId)) return false;
                Api_ng_sample_code.TO.MarketStatus rs = Api_ng_sample_code.TO.MarketStatus.OPEN;
                bool inrunn = false;
                if (betfair == false)
                {
                    if (BFMarkets.ContainsKey(marketId))
                    {
                        rs = BFMarkets[marketId].Status;
                        inrunn =  BFMarkets[marketId].InRunning;
                    }
                }
                else
                {
                    rs = BFMarkets[marketId].Status;
                    inrunn = BFMarkets[marketId].InRunning;
                }


                if (rs == Api_ng_sample_code.TO.MarketStatus.OPEN) return true;
            }
            catch (Exception ex)
            {
                Utilities.Exc(ex);
            }
            return false;
        }

        //Manual Place Bet
        private void manualbet_confirm_Click(object sender, EventArgs e)
        {
            // Sends the bet prepared by selectionsGridView_RowCellClick. Image index 0 with a
            // tooltip marks a refused bet, and 1 marks a simulated one.
            try
            {
                // Clears the previous attempt's mark before checking again.
                manualbet_confirmLayoutControlItem.ImageIndex = -1;
                manualbet_confirmLayoutControlItem.OptionsToolTip.ToolTip = null;
                if (sender is SimpleButton && (sender as SimpleButton).Tag is BetArguments)
                {
                    BetArguments bd = (BetArguments)((SimpleButton)sender).Tag;
                    // The status is checked again at click time, since it may have changed after
                    // the panel was filled.
                    if (!IsMarketStatusGoodForManualBet(bd.marketId)) return;
                    // Values in the editors override those stored in the Tag, so the user's edits
                    // are what gets sent.
                    bd.price = (double)manual_priceEdit.Value;
                    bd.stake = (double)manual_stakeEdit.Value;
                    // After this the button is disabled. The refusal returns below leave it
                    // disabled until a new cell click fills the panel again.
                    bd.bettype = manual_bettypeComboBoxEdit.EditValue.ToString() == "Lay" ? Side.LAY : Side.BACK;
                    (sender as SimpleButton).Enabled = false;

                    // rowsmapHandle maps a market id to its main-grid row. A missing id throws and
                    // is logged by the catch.
                    BFMarket bfm =maingridviewstatic().GetRow(rowsmapHandle[bd.marketId]) as BFMarket;

                    // Simulation mode skips every fund and size check below.
                    if (InO.BetOpt.SIMULATION_MODE)
                    {
                        Bot.PlaceBetInSimulation(bd.marketId, bd.selectionId, bd.bettype, bd.price
                            , bd.stake, false, InO.BetOpt.BSP); manualbet_confirmLayoutControlItem.ImageIndex = 1;
                    }
                    else
                    {
                        // The adjusted pair is used only for the fund checks. When BSP does not
                        // apply and the stake is below minimumStake, the checks use the stake plus
                        // minimumStake at odds 1.01. Otherwise they use the entered stake and
                        // price. With a minimum of 2 and a stake of 0.5, the checks use 2.5 at
                        // 1.01.
                        double calculatedStake = !( ( InO.BetOpt.BSP && bfm.BSPMarket ) || !(bd.stake < minimumStake)) ? (minimumStake + bd.stake) : bd.stake;
                        double calculatedOdds = !((InO.BetOpt.BSP && bfm.BSPMarket) || !(bd.stake < minimumStake)) ? 1.01 : bd.price;
                        // A back bet needs the exchange's balance (realaccount for UK,
                        // realaccountAU for AUS) to cover the checked stake. With neither flag
                        // set, no fund check applies.
                        if (bd.bettype == Side.BACK && ((bd.bf_uk == true && realaccount < calculatedStake) || ( bd.bf_au == true && realaccountAU < calculatedStake)))
                        {
                            Utilities.write("\nManual Bet: NO_BET_INSUFFICIENT_FUNDS " , "debug_" + Utilities.GetWeekNumber(Now()) + ".txt", false);
                            manualbet_confirmLayoutControlItem.OptionsToolTip.ToolTip = "NO_BET_INSUFFICIENT_FUNDS";
                            manualbet_confirmLayoutControlItem.ImageIndex = 0;
                            return;
                        }

                        // A lay bet needs the balance to cover the liability, (odds − 1) × stake.
                        // Laying 10 at 5.0 needs 40.
                        if (bd.bettype == Side.LAY && ((bd.bf_uk == true && realaccount < (calculatedOdds - 1) * calculatedStake) || (bd.bf_au == true && realaccountAU < (calculatedOdds - 1) * calculatedStake)))
                        {
                            Utilities.write("\nManual Bet: NO_BET_INSUFFICIENT_FUNDS " , "debug_" + Utilities.GetWeekNumber(Now()) + ".txt", false);
                            manualbet_confirmLayoutControlItem.ImageIndex = 0;
                            manualbet_confirmLayoutControlItem.OptionsToolTip.ToolTip = "NO_BET_INSUFFICIENT_FUNDS";
                            return;
                        }
                        // A stake below minimumStake is refused outright when no exchange flag is
                        // set, or when BSP applies. On a UK or AUS non-BSP bet it passes this
                        // check.
                        if (((bd.bf_uk == false && bd.bf_au == false) || (InO.BetOpt.BSP && bfm.BSPMarket)) && bd.stake < minimumStake)
                        {
                            Utilities.write("\nManual Bet: NO_BET_INVALID_SIZE: " + bd.stake,  "debug_" + Utilities.GetWeekNumber(Now()) + ".txt", false);
                            manualbet_confirmLayoutControlItem.ImageIndex = 0;
                            manualbet_confirmLayoutControlItem.OptionsToolTip.ToolTip = "NO_BET_INVALID_SIZE";
                            return;
                        }
                        // For BSP bets, sizes are checked and the range odds are set: 1.01 for a
                        // back bet and 1000 for a lay bet.
                        if (InO.BetOpt.BSP && bfm.BSPMarket) 
                        {
                            // A failed size check returns without setting the refusal mark or
                            // tooltip.
                            if (!CheckBSPSizes(bd.price, bd.stake, bd.bettype, bd.bf_uk, bd.bf_au)) return;
                            if (bd.bettype == Side.BACK) 
                            {
                                bd.bsprangeodds = 1.01;
                            }
                            else 
                            {
                                bd.bsprangeodds = 1000;
                            }
                        }
                   

                        // The placed bet uses the edited price and stake, not the adjusted pair
                        // from the fund checks. The last argument is true only when both the
                        // option and the market are BSP.
                        Bot.PlaceBet(bd.bf_uk,bd.bf_au, bd.marketId, bd.selectionId, bd.bettype, bd.price, bd.stake, bd.bsprangeodds, bd.withdrawalseqno, InO.BetOpt.BSP && bfm.BSPMarket);
                    }
                    // Refreshes only the bets grid panel for this market.
                    if (BFMarkets.ContainsKey(bd.marketId)) RefreshPanels(new List<string> { bets_gridControl.Name }, BFMarkets[bd.marketId]);
                }
            }
            catch (Exception ex)
            {
                Utilities.Exc(ex);
            }
        }

        /// <summary>
        /// Only lay bets are checked: the liability (price − 1) × stake must reach
        /// minimumBSPLayLiability. Price 3.0 with stake 5 gives 10. Back bets always pass.
        /// </summary>
        private bool CheckBSPSizes(double price, double stake, Side bettype, bool bf_uk, bool bf_au)
        {
            if (bettype == Side.LAY)
            {
                if ((price - 1) * stake < minimumBSPLayLiability)
                {
                    Utilities.write("\nManual Bet: NO_BET_INVALID_SIZE: " + price + " - 1.00 x " + stake , "debug_" + Utilities.GetWeekNumber(Now()) + ".txt", false);
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// Adds or removes one selection in selectionsToPlace and manualSelectionsDict, then
        /// updates the row's check cell and the active races.
        /// </summary>
        private void updateselectioncell(DevExpress.XtraGrid.Views.Grid.GridView gv, int rowindex, int cellindex, bool tocheck)
        {
            try
            {
                Selections row = gv.GetRow(rowindex) as Selections;
                int marketId, selectionId;
                marketId = int.Parse((row.MarketID).ToString());
                selectionId = int.Parse((row.selectionId).ToString());
                // Any change to a selection clears the market's Selected flag in the main grid to
                // null, both on the object and in the cell.
                if (rowsmapHandle.ContainsKey(marketId))
                {
                    BFMarket bf = maingridviewstatic().GetRow(rowsmapHandle[marketId]) as BFMarket;
                    // A market with a matched bet ends the call here, so neither map nor the check
                    // cell changes.
                    if (MatchedBets.Any(p => p.MarketId == marketId)) return;
                    if (bf != null)
                    {
                        bf.Selected = null;
                    }
                    maingridviewstatic().SetRowCellValue(rowsmapHandle[marketId], maingridviewstatic().Columns["Selected"], null);
                }
                if (tocheck)
                {
                    if (!selectionsToPlace.ContainsKey(marketId)) selectionsToPlace.Add(marketId, new List<int>());
                    // A selection already in the list is not added twice, but its cell is still
                    // set to checked.
                    if (!selectionsToPlace[marketId].Contains(selectionId))
                    {
                        Dictionary<int, int> tmp;
                        // The first manual pick for a market, meaning no manualSelectionsDict
                        // entry yet, empties that market's list and repaints the grid before the
                        // pick is added. Manual picks therefore replace any list that was there.
                        if (!this.manualSelectionsDict.TryGetValue(marketId, out tmp))
                        {
                            selectionsToPlace[marketId].Clear();
                            this.RePaintSelectionsGrid(marketId, true, false);
                            manualSelectionsDict[marketId] = new Dictionary<int, int>();
                        }

                        selectionsToPlace[marketId].Add(selectionId);

                        int selectionIdTmp;
                        if (!manualSelectionsDict[marketId].TryGetValue(selectionId, out selectionIdTmp))
                        {
                            manualSelectionsDict[marketId].Add(selectionId, selectionId);
                        }
                    }
                    row.check = true;
                    gv.SetRowCellValue(rowindex, "check", true);
                    UpdateActiveRaces();
                }
                else
                {
                    // Unchecking removes the selection from both maps. A market whose manual map
                    // becomes empty is dropped from manualSelectionsDict.
                    if (selectionsToPlace.ContainsKey(marketId) && selectionsToPlace[marketId].Contains(selectionId))
                    {
                        selectionsToPlace[marketId].Remove(selectionId);

                        Dictionary<int, int> tmp;
                        if (this.manualSelectionsDict.TryGetValue(marketId, out tmp))
                        {
                            int selectionIdTmp;
                            if (manualSelectionsDict[marketId].TryGetValue(selectionId, out selectionIdTmp))
                            {
                                manualSelectionsDict[marketId].Remove(selectionId);
                            }

                            if (manualSelectionsDict[marketId].Count == 0)
                            {
                                manualSelectionsDict.Remove(marketId);
                            }
                        }

                    }
                    // A market with no selections left is removed from selectionsToPlace
                    // altogether.
                    if (selectionsToPlace.ContainsKey(marketId) && selectionsToPlace[marketId].Count == 0) selectionsToPlace.Remove(marketId);
                    row.check = false;
                    gv.SetRowCellValue(rowindex, "check", false);
                    UpdateActiveRaces();
                }
            }
            catch (Exception ex)
            {
                Utilities.Exc(ex);
            }
        }

        /// <summary>
        /// Logs only errors raised while committing a value, appending them to the weekly debug
        /// file named by GetWeekNumber.
        /// </summary>
        private void mainGrid_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            try
            {
                if(e.Exception != null && e.Context == DataGridViewDataErrorContexts.Commit)
                    Utilities.write("\nDATAERROR: " + DateTime.Now.ToLongTimeString() + ": "+ System.Reflection.MethodInfo.GetCurrentMethod().Name + " :: " + e.Exception.Source + "\n"
                                + e.Exception.Message + "\n" + e.Exception.StackTrace + (e.Exception).InnerException  +  "\n" + e.Exception.TargetSite, "debug_" + Utilities.GetWeekNumber(Now()) + ".txt", false);
            }
            catch (Exception ex)
            {
                Utilities.Exc(ex);
            }
        }

        private void OptionsGroup_MouseHover(object sender,System.EventArgs e)
        {

        }

      
         /// <summary>
         /// Any x below 1 returns 1, so the values for x = 0, 1, 2, 3, 4 are 1, 2, 3, 5, 8.
         /// </summary>
         private static int Fibonacci(int x)
        {
            if (x<1)
            {
                return 1;
            }
            return (Fibonacci(x-1) + Fibonacci(x-2));
        } 

         /// <summary>
         /// Returns the stake multiplier for step x, counted from 1. With iscustom, the custom
         /// plan's list is used. Otherwise Fibonacci(x − 1), so steps 1, 2, 3, 4 give 1, 2, 3, 5.
         /// </summary>
         public static double MultipleStake(int x, bool iscustom)
        {
            try
            {
                // Turns the 1-based step into an index into the multipliers.
                x = x - 1;
                if (iscustom)
                {
                    var nums = InO.GetCurrentSPOpt<SP_CustomMultiplier>().Multipliers.Select( p => p.Multiplier).ToArray();
                    if (nums.Length > x)
                    {
                        return nums[x];
                    }
                    else
                    {
                        // Past the end of the list, Reset off keeps the last multiplier. Reset on
                        // wraps around: with three multipliers and step 5, index 4 becomes 4 − 1 ×
                        // 3 = 1, the second multiplier.
                        bool reset = InO.GetCurrentSPOpt<SP_CustomMultiplier>().Reset;
                        if (!reset)
                        {
                            return nums[nums.Length - 1];
                        }
                        else
                        {
                            return nums[x - (int)Math.Floor((double)x / nums.Length) * nums.Length];
                        }
                    }
       
                }
                else
                {
                    return Fibonacci(x);
                }
            }
            catch (Exception ex)
            {
                Utilities.Exc(ex);
            }
            // Reached only after an exception, such as indexing an empty list, so the fallback
            // multiplier is 1.
            return 1;
        }

        /// <summary>
        /// Recomputes the next stake for the current plan type, then saves the current values when
        /// a profit-and-loss calculation flag was set.
        /// </summary>
        private void CalculateNextStake_Global()
        {
            try
            {
                // The flag is copied before any stake calculation, so the save decision reflects
                // its value on entry.
                bool hasChanges = lastPLCalculation;
                // A plan type that StakePlans holds is handled by name. Each of the six built-in
                // type strings also calls the overload taking the matching field.
                if (StakePlans.ContainsKey(InO.StakePlanType))
                {
                    CalculateNextStake(InO.StakePlanType);
                }
                if (InO.StakePlanType == "STAKE_FIXED") CalculateNextStake(STAKE_FIXED);
                if (InO.StakePlanType == "STAKE_BANK") CalculateNextStake(STAKE_BANK);
                if (InO.StakePlanType == "STAKE_LIABILITY") CalculateNextStake(STAKE_LIABILITY);
                if (InO.StakePlanType == "STAKE_BANK_LIABILITY") CalculateNextStake(STAKE_BANK_LIABILITY);
                if (InO.StakePlanType == "STAKE_RECOVERY") CalculateNextStake(STAKE_RECOVERY);
                if (InO.StakePlanType == "STAKE_FIBONACCI") CalculateNextStake(STAKE_FIBONACCI);
                if (hasChanges)
                {
                    SaveLastValues( InO.AllCurrentToString());
                }
            }
            catch (Exception ex)
            {
                Utilities.Exc(ex);
            }
        }
        

        /// <summary>
        /// Sets bank_rachet and bank_rachetAU from the balances. In simulation, total_pl is added
        /// to both balances unless the virtual wallet is on.
        /// </summary>
        public static void GetBankPercentage(bool adjustUpwardsOnly)
        {
            double acc_tmp = 0, accAU_tmp = 0;

            if (InO.BetOpt.SIMULATION_MODE)
            {
                acc_tmp = account + (!InO.BetOpt.VIRTUAL_WALLET ? total_pl : 0);
                accAU_tmp = accountAU + (!InO.BetOpt.VIRTUAL_WALLET ? total_pl : 0);
            }
            else
            {
                acc_tmp = account;
                accAU_tmp = accountAU;
            }
            // When raising only, a lower balance leaves the stored value. With 100 stored, a
            // balance of 90 keeps 100, while 120 replaces it.
            if (adjustUpwardsOnly)
            {
                if (bank_rachet < acc_tmp)
                {
                    bank_rachet = acc_tmp;
                }
                if (bank_rachetAU < accAU_tmp)
                {
                    bank_rachetAU = accAU_tmp;
                }
            }
            else
            {
                bank_rachet = acc_tmp;
                bank_rachetAU = accAU_tmp;
            }
        }

        private void reviewHistoryBarEditItem_EditValueChanged(object sender, System.EventArgs e)
        {
            // datechooserindex counts days back from today on BST, so yesterday gives 1.
            DateTime date = ((DateTime)reviewHistoryBarEditItem.EditValue).Date;
            datechooserindex = (Utilities.ToBST(DateTime.Now).Date - date).Days;
            datechooser_SelectedIndexChanged(date);
        }
        #region Timer

        /// <summary>
        /// Switches the form to the given day. Today, or relive mode, keeps live work running, and
        /// a past day shows stored results.
        /// </summary>
        private void datechooser_SelectedIndexChanged(DateTime date)
        {
            try
            {
                // Does nothing while the login status is "Network Issue".
                if (loginStatus.Equals("Network Issue")) return;

                selected_date = date;
                // Builds the day key as year, month and day, zero-padded to yyyyMMdd, for the
                // "data" + key + ".txt" file.
                string dat = selected_date.Year.ToString("0000") + selected_date.Month.ToString("00") + selected_date.Day.ToString("00");



                runnerNamesProcedureRunning = false;


                // A missing or unreadable file throws here, before the grid is cleared, so the
                // grid keeps its old rows.
                List<LanneNex.BFMarket> mR = CSharpAPI5.Utils.Utilities.DeserilizeList<LanneNex.BFMarket>(System.IO.File.ReadAllText("data" + dat + ".txt"));
                mainDataSource.Clear(); mR.ForEach(p => mainDataSource.Add(p)); mainGrid.DataSource = mainDataSource;
                ReadActiveRaces();
                // The main timer runs for today or in relive mode, and stops otherwise.
                if (timer != null && (CSharpAPI5.Utils.Utilities.IsToday(selected_date) || relive)) timer.Start(); else if (timer != null) timer.Stop();
                // A new STA worker running Bot.OnTimer is started only when a thread object
                // already exists. For other days an alive thread is suspended.
                if (thread != null && (CSharpAPI5.Utils.Utilities.IsToday(selected_date) || relive))
                {
                    try
                    {
                        thread = new Thread(new  System.Threading.ThreadStart(Bot.OnTimer));
                        thread.SetApartmentState(System.Threading.ApartmentState.STA);
                        thread.IsBackground = true;
                        thread.Start();
                    }
                    catch { }
                }
                else if (thread != null && thread.IsAlive) thread.Suspend();
                // The names thread runs for today only, not for relive.
                if (threadNames != null && CSharpAPI5.Utils.Utilities.IsToday(selected_date))
                {
                    try
                    {
                        // A names thread that a past day suspended carries on where it stopped.
                        if ((threadNames.ThreadState & System.Threading.ThreadState.Suspended) != 0) threadNames.Resume(); else threadNames.Start();
                    }
                    catch { }
                }
                else if (threadNames != null && threadNames.IsAlive) threadNames.Suspend();
                // The clock and five-minute timers start whatever day is chosen.
                if (timerClock != null) timerClock.Start();
                if (timerFiveMinute != null) timerFiveMinute.Start();

                // Both branches stop the bot first. A past day disables the selection buttons
                // unless in relive mode, shows the day's stored total in the wallet item and hides
                // the exposure and next-stake items.
                if (!CSharpAPI5.Utils.Utilities.IsToday(selected_date))
                {
                    StopButton_Click(null, null);
                    if (!relive)
                    {
                        selectAll.Enabled = false;
                        invertSelections.Enabled = false;
                    }


                    double off_pl = 0;
                    // The wallet shows the sum of every value in the first map that ReadPL returns
                    // for the day.
                    foreach (KeyValuePair<int, double> olp in CSharpAPI5.Utils.Utilities.ReadPL(selected_date)[0]) //offline balance
                    {
                        off_pl += olp.Value;
                    }

                    walletBarEditItem.EditValue = off_pl;
                    exposureBarEditItem.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
                    NEXT_STAKEBarEditItem.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
                    NEXT_STAKEAUBarEditItem.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;

                    OptionsGroup_MouseHover(null, null);
                }
                else
                {


                    StopButton_Click(null, null);
                    selectAll.Enabled = true;
                    invertSelections.Enabled = true;
                    exposureBarEditItem.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
                    NEXT_STAKEBarEditItem.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
                    NEXT_STAKEAUBarEditItem.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;

                    // Today clears the offline total and runs the five-minute refresh and a
                    // profit-and-loss calculation at once.
                    walletBarEditItem.EditValue = null;
                    OnTimerFiveMinute(null, null);
                    CalculatePL(true);
                }
            }
            catch (Exception ex)
            {
                Utilities.Exc(ex);
            }
        }
        #endregion

	
    }
}

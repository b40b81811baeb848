using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Api_ng_sample_code.TO;
using CSharpAPI5.Utils;
using LanneNex;
using LanneNex.Stake_Plans;
using static LanneNex.Constants;

namespace CSharpAPI5
{
    // Running the bot, its stakes, the bets that come back, settlement and P&L, the wallet and
    // the manual bet's what-if.
    public partial class Form1
    {
        // Markets whose settled P&L has been passed to the stake plan (each once).
        private static readonly HashSet<int> plApplied = new HashSet<int>();
        // State of the STAKE_RECOVERY plan (the other plans keep their own).
        private static RecoveryData stakeRecovery;

        #region Start / Stop

        private void StartButton_Click(object sender, EventArgs e)
        {
            try
            {
                if (InvokeRequired) { Invoke(new StopButton_ClickDelegate(StartButton_Click), new object[] { sender, e }); return; }
                if (!Bot.started) Bot.Start();
                StartButtonItem.Caption = "Running";
                StartButtonItem.Hint = "Click to Stop!";
                UpdateStatus(true);
            }
            catch (Exception ex)
            {
                Utilities.Exc(ex);
            }
        }

        private void StopButton_Click(object sender, EventArgs e)
        {
            try
            {
                if (InvokeRequired) { Invoke(new StopButton_ClickDelegate(StopButton_Click), new object[] { sender, e }); return; }
                Bot.Stop();
                StartButtonItem.Caption = "Stopped";
                StartButtonItem.Hint = "Click to Start!";
                UpdateStatus(false);
            }
            catch (Exception ex)
            {
                Utilities.Exc(ex);
            }
        }

        #endregion

        #region Stakes

        /// <summary>
        /// Works out the next stake of the plan: the IStake_Plan engines give their own, the
        /// STAKE_* plans are worked out from their options. The figure goes to next_stake_bet(AU)
        /// and the ribbon.
        /// </summary>
        private void CalculateNextStake(string plan)
        {
            try
            {
                double next = 0;
                double? nextAU = null;
                bool lay = InO.BetOpt.BET_TYPE == Side.LAY;
                if (StakePlans.ContainsKey(plan))
                {
                    IStake_Plan p = StakePlans[plan];
                    // The plans that size from init_stake (Lay88, target profit, dutching, loss pot)
                    // take the chosen plan's initial stake.
                    SP_FixedValue fv = InO.GetCurrentSPOpt<SP_FixedValue>();
                    if (fv != null) p.init_stake = fv.InitialStake;
                    if (p is IRecoveryPlan) (p as IRecoveryPlan).CalculateNextStake(lastPLCalculation);
                    next = p.stake;
                }
                else if (plan == STAKE_FIXED || plan == STAKE_LIABILITY)
                {
                    // For the liability plan the figure is the liability; the stake follows from
                    // the price when the bet is placed.
                    SP_FixedValue sp = InO.GetCurrentSPOpt<SP_FixedValue>();
                    if (sp != null) next = sp.InitialStake;
                }
                else if (plan == STAKE_BANK)
                {
                    SP_PercBank sp = InO.GetCurrentSPOpt<SP_PercBank>();
                    if (sp == null) return;
                    GetBankPercentage(sp.AdjustUpwardsOnly);
                    next = bank_rachet * sp.PercBank / 100;
                    nextAU = bank_rachetAU * sp.PercBank / 100;
                }
                else if (plan == STAKE_BANK_LIABILITY)
                {
                    SP_PercBankLiabilityLay sp = InO.GetCurrentSPOpt<SP_PercBankLiabilityLay>();
                    if (sp == null) return;
                    GetBankPercentage(false);
                    next = bank_rachet * sp.PercBank / 100;
                    nextAU = bank_rachetAU * sp.PercBank / 100;
                }
                else if (plan == STAKE_RECOVERY)
                {
                    SP_Recovery sp = InO.GetCurrentSPOpt<SP_Recovery>();
                    if (sp == null) return;
                    if (stakeRecovery == null) { stakeRecovery = new RecoveryData(!lay); stakeRecovery.Init(); stakeRecovery.StopBot += Form1_StopBot; }
                    stakeRecovery.CalculateNextStake(lastPLCalculation, sp.InitialStake, sp.LossPercentage, sp is SP_RecoveryLay && (sp as SP_RecoveryLay).IncludeLostStake,
                        sp.Cycles, sp.NoBets, sp.Action == RecoveryAction.Stop ? RecoveryData.RecoveryChangeOnCycles.Stop : RecoveryData.RecoveryChangeOnCycles.Reset);
                    next = stakeRecovery.stake > 0 ? stakeRecovery.stake : sp.InitialStake;
                    nextAU = stakeRecovery.stakeAU > 0 ? stakeRecovery.stakeAU : sp.InitialStake;
                }
                else if (plan == STAKE_FIBONACCI)
                {
                    SP_Fibonacci sp = InO.GetCurrentSPOpt<SP_Fibonacci>();
                    if (sp == null) return;
                    next = sp.InitialStake * MultipleStake(sp._CurrentFibIndex + 1, false);
                }
                else return;

                next_stake_bet = Math.Round(next, 2);
                next_stake_betAU = Math.Round(nextAU ?? next, 2);
                MethodInvoker show = () =>
                {
                    NEXT_STAKEBarEditItem.EditValue = next_stake_bet;
                    NEXT_STAKEAUBarEditItem.EditValue = next_stake_betAU;
                };
                if (InvokeRequired) BeginInvoke(show); else show();
            }
            catch (Exception ex)
            {
                Utilities.Exc(ex);
            }
        }

        /// <summary>
        /// The stake the bot places on a selection at the given price, from the chosen plan.
        /// </summary>
        internal static double GetBotStake(BFMarket bf, int selectionId, double price)
        {
            double stake = (bf.Exchange == "AUS" ? next_stake_betAU : next_stake_bet) ?? 0;
            string plan = InO.StakePlanType;
            if (StakePlans.ContainsKey(plan))
            {
                IStake_Plan p = StakePlans[plan];
                p.sel_price = price;
                // Dutching set profit sizes over the book of the market's qualified selections.
                if (AllPrices != null && AllPrices.ContainsKey(bf.MarketId))
                    p.sel_prices = AllPrices[bf.MarketId].Where(s => Utilities.QualifiedSelections(bf.MarketId).Contains(s.Key)).ToDictionary(s => s.Key, s => s.Value);
                stake = p.stake;
            }
            else if ((plan == STAKE_LIABILITY || plan == STAKE_BANK_LIABILITY) && price > 1)
                stake = stake / (price - 1);
            else if (plan == STAKE_RECOVERY && stakeRecovery != null && stakeRecovery.BackBets && price > 1)
            {
                // Back recovery: the share of the loss to recover is won back at the bet's price.
                double rec = stakeRecovery.loss_to_recover * InO.GetCurrentSPOpt<SP_Recovery>().LossPercentage / 100;
                stake += -(rec + CalcCommission(rec, CommissionCondition.OnlyInLive)) / (price - 1);
            }
            else if (plan == "STAKE_MARIA" && AllPrices.ContainsKey(bf.MarketId) && AllPrices[bf.MarketId].ContainsKey(selectionId))
            {
                GetBankPercentage(false);
                stake = new StakeMaria(AllPrices[bf.MarketId], InO.GetCurrentSPOpt<SP_Maria>()).GetStake(selectionId, bf.Exchange == "AUS" ? bank_rachetAU : bank_rachet) ?? 0;
            }
            return Math.Round(stake, 2);
        }

        // A settled market's P&L moves the chosen plan on.
        private void ApplyPLToStakePlan(double pl, string date)
        {
            string plan = InO.StakePlanType;
            if (StakePlans.ContainsKey(plan))
            {
                StakePlans[plan].addPL(pl);
            }
            else if (plan == STAKE_RECOVERY)
            {
                SP_Recovery sp = InO.GetCurrentSPOpt<SP_Recovery>();
                if (sp == null) return;
                if (stakeRecovery == null) { stakeRecovery = new RecoveryData(InO.BetOpt.BET_TYPE == Side.BACK); stakeRecovery.Init(); stakeRecovery.StopBot += Form1_StopBot; }
                stakeRecovery.ApplyPl(pl, sp.InitialStake, sp.Cycles, sp.Action == RecoveryAction.Stop ? RecoveryData.RecoveryChangeOnCycles.Stop : RecoveryData.RecoveryChangeOnCycles.Reset);
            }
            else if (plan == STAKE_FIBONACCI)
            {
                // A loss climbs one step of the sequence, a win goes back two (or to the start
                // with RevertAfterWin); Cycles losses in a row reset it or stop the bot.
                SP_Fibonacci sp = InO.GetCurrentSPOpt<SP_Fibonacci>();
                if (sp == null) return;
                if (pl < 0)
                {
                    sp._CurrentFibIndex++;
                    sp._CurrentFibLossCycles++;
                    if (sp.Cycles > 0 && sp._CurrentFibLossCycles >= sp.Cycles)
                    {
                        if (sp.Action == RecoveryAction.Stop) StopButton_Click(null, null);
                        sp._CurrentFibIndex = 0;
                        sp._CurrentFibLossCycles = 0;
                    }
                }
                else if (pl > 0)
                {
                    sp._CurrentFibIndex = sp.RevertAfterWin ? 0 : Math.Max(0, sp._CurrentFibIndex - 2);
                    sp._CurrentFibLossCycles = 0;
                }
                Utilities.write("FIBONACCI\tcountLossesInFibonacci\t" + sp._CurrentFibLossCycles + "\n", "log" + date + ".txt", false);
                Utilities.write("FIBONACCI\tindexInFibonacci\t" + sp._CurrentFibIndex + "\n", "log" + date + ".txt", false);
            }
        }

        #endregion

        #region P&L

        /// <summary>
        /// P&L per market from the settled bets (less commission on a winning market), the total
        /// in the ribbon, and each newly settled market's P&L passed once to the stake plan, which
        /// then gives the next stake. all (a full recount, as at start) and firstrun only count:
        /// the plan state of those bets came back with the day's log.
        /// </summary>
        public void CalculatePL(bool all, List<int> markets = null, List<int> quickmarkets = null, bool firstrun = false)
        {
            try
            {
                if (InvokeRequired) { Invoke(new MethodInvoker(() => CalculatePL(all, markets, quickmarkets, firstrun))); return; }

                string date = selected_date.ToString("yyyyMMdd", culture_GB);
                var byMarket = SettledBets.GroupBy(p => Convert.ToInt32(p.MarketId.Replace("1.", "").Replace("2.", "")))
                    .OrderBy(g => g.Max(p => p.SettledDate)).ToList();
                var touched = new HashSet<int>((markets ?? new List<int>()).Concat(quickmarkets ?? new List<int>()));
                bool applied = false;

                foreach (var g in byMarket)
                {
                    int mid = g.Key;
                    double pl = g.Sum(p => p.Profit);
                    if (pl > 0) pl -= CalcCommission(pl, CommissionCondition.Always);
                    pl = Math.Round(pl, 2);
                    wallet_pl[mid] = pl;
                    if (!placedBets.Contains(mid)) placedBets.Add(mid);
                    if (quickmarkets != null && quickmarkets.Contains(mid)) { if (!wallet_plQuick.Contains(mid)) wallet_plQuick.Add(mid); }
                    else if (markets != null && markets.Contains(mid)) wallet_plQuick.Remove(mid);

                    if (plApplied.Contains(mid)) continue;
                    if (!all && !firstrun && !touched.Contains(mid)) continue;
                    // A market whose matched bets are not all settled yet waits for them.
                    if (FindMUBetWithoutSettledBet(mid, null, new List<BetStatus> { BetStatus.MATCHED }).Count > 0) continue;
                    plApplied.Add(mid);
                    if (all || firstrun) continue;

                    Utilities.write("pl\t" + mid + "\t" + pl.ToString("0.00", culture_GB) + "\n", "log" + date + ".txt", false);
                    ApplyPLToStakePlan(pl, date);
                    applied = true;
                }

                total_pl = Math.Round(wallet_pl.Values.Sum(), 2);
                bot_wallet = total_pl;
                settledUK = wallet_pl.Keys.Count(k => placedBets.Contains(k) && (!races_exchanges.ContainsKey(k.ToString()) || races_exchanges[k.ToString()] == "UK"));
                settledAU = wallet_pl.Keys.Count(k => placedBets.Contains(k)) - settledUK;
                SetUnsettledBets();
                ShowTotalProfitLoss();

                if (applied)
                {
                    lastPLCalculation = true;
                    CalculateNextStake_Global();
                    lastPLCalculation = false;
                    CheckStopConditions(byMarket.Select(g => wallet_pl[g.Key]).ToList());
                }

                foreach (int mid in touched)
                    if (rowsmapHandle.ContainsKey(mid)) mainGridView.RefreshRow(rowsmapHandle[mid]);
            }
            catch (Exception ex)
            {
                Utilities.Exc(ex);
            }
        }

        // The settled bets since the oldest unsettled bot bet of the exchange (1 UK, 2 AU;
        // Betdaq: the account postings).
        private void RequestUnsettledBetHistory(int exchange)
        {
            try
            {
                IApiTask tk;
                if (betfair == false)
                    tk = new GetBetHistoryTask_BQ(_secure);
                else
                    tk = new GetBetHistoryTask(0, exchange, GetOldestUnsettledMarketFromPlaceDate(exchange == 1 ? "UK" : "AUS"));
                Thread t = new Thread(tk.PerformTask);
                t.IsBackground = true;
                t.Start();
            }
            catch (Exception ex)
            {
                Utilities.Exc(ex);
            }
        }

        /// <summary>
        /// Betdaq account postings: the postings of a bot order add up to its settled P&L, which
        /// becomes a settled bet as the Betfair history does.
        /// </summary>
        private void GetBetHistoryTask_OnGetBetHistory_BQ(LanneNex.com.betdaq.gbextrader.ListAccountPostingsResponse resp)
        {
            try
            {
                if (InvokeRequired) { Invoke(new GetBetHistoryTask_BQ.OnGetBetHistoryDelegate_BQ(GetBetHistoryTask_OnGetBetHistory_BQ), new object[] { resp }); return; }
                if (resp == null || resp.Postings == null) return;

                string date = selected_date.ToString("yyyyMMdd", culture_GB);
                List<int> changed = new List<int>();
                foreach (var g in resp.Postings.Where(p => p.OrderId != 0).GroupBy(p => p.OrderId))
                {
                    MatchedBet mb = MatchedBets.Find(p => p.BetId == g.Key.ToString());
                    if (mb == null || SettledBets.Any(p => p.BetId == mb.BetId)) continue;
                    ClearedOrderSummary bet = new ClearedOrderSummary
                    {
                        MarketId = "1." + mb.MarketId, SelectionId = mb.SelectionId, BetId = mb.BetId, Side = mb.Type,
                        PriceMatched = mb.Price, SizeSettled = mb.Size, PersistenceType = mb.Persistence, PlacedDate = mb.PlacedDate,
                        SettledDate = g.Max(p => p.PostedAt), Profit = (double)g.Sum(p => p.Amount), BetStatus = BetStatus.SETTLED
                    };
                    Utilities.write(MatchedBet.Output(bet) + "\n", "bets" + date + ".txt", false);
                    SettledBets.Add(bet);
                    mb.CheckForChanges(bet);
                    if (!changed.Contains(mb.MarketId)) changed.Add(mb.MarketId);
                }
                if (changed.Count > 0) CalculatePL(false, changed, null);
            }
            catch (Exception ex)
            {
                Utilities.Exc(ex);
            }
        }

        /// <summary>
        /// The Stop grid's conditions that are set (0 is "None") against the day's settled markets,
        /// in the order they settled: the first one hit stops the bot (StopWithReason, which then
        /// takes the schedule's action). Trailing Stop measures the Amount Loss down from the day's
        /// highest P&L; the bank increase is the P&L against the initial account.
        /// </summary>
        private void CheckStopConditions(List<double> pls)
        {
            StopOptions so = InO.StopOpt;
            double run = 0, peak = 0;
            foreach (double pl in pls) peak = Math.Max(peak, run += pl);
            Func<Func<double, bool>, int> inRow = hit => pls.AsEnumerable().Reverse().TakeWhile(hit).Count();
            var stop = new[]
            {
                Tuple.Create("MAXIMUM_PROFIT", so.MAXIMUM_PROFIT > 0 && run >= so.MAXIMUM_PROFIT, true),
                Tuple.Create(so.TRAILING ? "TRAILING" : "MAXIMUM_LOSS", so.MAXIMUM_LOSS > 0 && run <= (so.TRAILING ? peak : 0) - so.MAXIMUM_LOSS, false),
                Tuple.Create("MAX_WINNERS", so.MAX_WINNERS > 0 && pls.Count(p => p > 0) >= so.MAX_WINNERS, true),
                Tuple.Create("MAX_LOSERS", so.MAX_LOSERS > 0 && pls.Count(p => p < 0) >= so.MAX_LOSERS, false),
                Tuple.Create("CONS_WINNERS", so.CONS_WINNERS > 0 && inRow(p => p > 0) >= so.CONS_WINNERS, true),
                Tuple.Create("CONS_LOSERS", so.CONS_LOSERS > 0 && inRow(p => p < 0) >= so.CONS_LOSERS, false),
                Tuple.Create("PERC_BANK_STOP", so.PERC_BANK_STOP > 0 && initial_account > 0 && run * 100 / initial_account >= so.PERC_BANK_STOP, true)
            }.FirstOrDefault(c => c.Item2);
            if (stop != null) StopWithReason(typeof(StopOptions).GetProperty(stop.Item1), stop.Item3);
        }

        #endregion

        #region Current orders

        /// <summary>
        /// Current orders of a market (Betfair): the bot's bets are added to MatchedBets or brought
        /// up to date, and the market's row and panels are redrawn.
        /// </summary>
        private void GetMUBetsTask_OnGetMUBets(CurrentOrderSummaryReport respUK, CurrentOrderSummaryReport respAU, int market)
        {
            try
            {
                if (InvokeRequired) { Invoke(new GetMUBetsTask.OnGetMUBetsDelegate(GetMUBetsTask_OnGetMUBets), new object[] { respUK, respAU, market }); return; }
                CurrentOrderSummaryReport resp = respUK ?? respAU;
                if (resp == null || resp.CurrentOrders == null) return;
                UpdateMatchedBets(resp.CurrentOrders, respUK != null ? "UK" : "AUS");
            }
            catch (Exception ex)
            {
                Utilities.Exc(ex);
            }
        }

        /// <summary>
        /// Betdaq orders changed since the last sequence number (status 1 unmatched, 2 matched,
        /// 4 settled). A settled order asks for the account postings.
        /// </summary>
        private void GetMUBetsTask_OnGetMUBets_BQ(GBE_Data.DataObjects.Bet[] bets, long _maxSequenceNo)
        {
            try
            {
                if (InvokeRequired) { Invoke(new GetMUBetsTask_BQ.OnGetMUBetsDelegate_BQ(GetMUBetsTask_OnGetMUBets_BQ), new object[] { bets, _maxSequenceNo }); return; }
                Form1._maxSequenceNo = _maxSequenceNo;
                if (bets == null) return;
                var orders = bets.Where(b => b.Status == 1 || b.Status == 2 || b.Status == 4).Select(b => new CurrentOrderSummary
                {
                    BetId = b.Id.ToString(), MarketId = "1." + b.MarketId, SelectionId = b.SelectionId,
                    Side = b.Polarity == 2 ? Side.LAY : Side.BACK, Status = b.Status == 1 ? OrderStatus.EXECUTABLE : OrderStatus.EXECUTION_COMPLETE,
                    PriceSize = new PriceSize { Price = (double)(b.Status == 1 ? b.RequestedPrice : b.MatchedPrice), Size = (double)(b.MatchedStake + b.UnmatchedStake) },
                    PlacedDate = b.IssuedAt, PersistenceType = PersistenceType.LAPSE
                }).ToList();
                UpdateMatchedBets(orders, "UK");
                if (bets.Any(b => b.Status == 4)) RequestUnsettledBetHistory(1);
            }
            catch (Exception ex)
            {
                Utilities.Exc(ex);
            }
        }

        private void UpdateMatchedBets(IEnumerable<CurrentOrderSummary> orders, string exchange)
        {
            string date = selected_date.ToString("yyyyMMdd", culture_GB);
            List<int> changed = new List<int>();
            foreach (CurrentOrderSummary o in orders)
            {
                long id;
                // Only the bot's own bets: those it placed (or has followed before).
                if (!long.TryParse(o.BetId, out id) || (!placedBetsIds.Contains(id) && !MatchedBets.Any(p => p.BetId == o.BetId))) continue;
                MatchedBet nb = new MatchedBet(o, exchange);
                MatchedBet mb = MatchedBets.Find(p => p.BetId == o.BetId);
                // A settled bet stays settled (Betdaq lists its settled orders among the changed ones).
                if (mb != null && (mb.Status == BetStatus.SETTLED || mb.Status == nb.Status && mb.Size == nb.Size && mb.Price == nb.Price)) continue;
                if (mb != null) MatchedBets.Remove(mb);
                MatchedBets.Add(nb);
                Utilities.write(MatchedBet.Output(o, exchange) + "\n", "bets" + date + ".txt", false);
                if (!changed.Contains(nb.MarketId)) changed.Add(nb.MarketId);
            }
            foreach (int mid in changed)
            {
                matchedBets[mid] = string.Join(" | ", MatchedBets.Where(p => p.MarketId == mid).Select(p => p.SelectionName + "|" + (p.Status == BetStatus.UNMATCHED ? "U" : "M") + p.Type.ToString().Substring(0, 1) + p.Size.ToString("0.00", culture_GB) + "@" + p.Price.ToString("0.00", culture_GB)));
                if (rowsmapHandle.ContainsKey(mid)) mainGridView.RefreshRow(rowsmapHandle[mid]);
                if (BFMarkets != null && BFMarkets.ContainsKey(mid)) RefreshPanels(new List<string> { bets_gridControl.Name }, BFMarkets[mid]);
            }
        }

        #endregion

        #region Wallet

        // Betfair funds: key 1 the UK wallet, 2 the AU one.
        private void GetAccountFundsTask_OnGetAccountFunds(Dictionary<int, AccountFundsResponse> resp)
        {
            try
            {
                if (InvokeRequired) { BeginInvoke(new GetAccountFundsTask.OnGetAccountFundsDelegate(GetAccountFundsTask_OnGetAccountFunds), new object[] { resp }); return; }
                if (resp == null) return;
                if (resp.ContainsKey((int)Exchanges.UK) && resp[(int)Exchanges.UK] != null)
                {
                    realaccount = resp[(int)Exchanges.UK].AvailableToBetBalance;
                    exposure[0] = resp[(int)Exchanges.UK].Exposure;
                }
                if (resp.ContainsKey((int)Exchanges.AUS) && resp[(int)Exchanges.AUS] != null)
                {
                    realaccountAU = resp[(int)Exchanges.AUS].AvailableToBetBalance;
                    exposure[1] = resp[(int)Exchanges.AUS].Exposure;
                }
                ShowFunds();
            }
            catch (Exception ex)
            {
                Utilities.Exc(ex);
            }
        }

        private void GetAccountFundsTask_OnGetAccountFunds_BQ(LanneNex.com.betdaq.gbextrader.GetAccountBalancesResponse resp)
        {
            try
            {
                if (InvokeRequired) { BeginInvoke(new GetAccountFundsTask_BQ.OnGetAccountFundsDelegate_BQ(GetAccountFundsTask_OnGetAccountFunds_BQ), new object[] { resp }); return; }
                if (resp == null || (resp.ReturnStatus != null && resp.ReturnStatus.Code != 0)) return;
                realaccount = (double)resp.AvailableFunds;
                exposure[0] = -(double)resp.Exposure;   // Betdaq's exposure is positive; kept negative as Betfair's
                if (!string.IsNullOrEmpty(resp.Currency)) currency = resp.Currency;
                ShowFunds();
            }
            catch (Exception ex)
            {
                Utilities.Exc(ex);
            }
        }

        // The wallet items: real funds, or with the virtual wallet on, the virtual UK amount plus
        // the bot's P&L and the exposure (as virtual_wallet_Click shows it).
        private void ShowFunds()
        {
            if (initial_account == 0) initial_account = realaccount + realaccountAU;
            if (InO != null && InO.BetOpt.VIRTUAL_WALLET)
            {
                account = InO.BetOpt.VIRTUAL_WALLET_UK + bot_wallet + exposure[0] + exposure[1];
                accountAU = 0;
                accountFundsBarEditItem.EditValue = account;
            }
            else
            {
                account = realaccount;
                accountAU = realaccountAU;
                accountFundsBarEditItem.EditValue = realaccount;
                accountFundsAUBarEditItem.EditValue = realaccountAU;
            }
            exposureBarEditItem.EditValue = exposure[0] + exposure[1];
        }

        #endregion

        #region Manual bet: what-if and the selections grid

        /// <summary>
        /// Profit or loss of the market per runner, if that runner wins, from the market's matched
        /// bets plus the given orders (the manual bet being typed).
        /// </summary>
        private Dictionary<int, double> handleWhatIf(int marketId, List<CurrentOrderSummary> extra)
        {
            var res = new Dictionary<int, double>();
            try
            {
                var bets = MatchedBets.Where(p => p.MarketId == marketId && p.Status == BetStatus.MATCHED)
                    .Select(p => new { sid = p.SelectionId, side = p.Type, price = p.Price, size = p.Size }).ToList();
                if (extra != null)
                    bets.AddRange(extra.Where(o => o.Status == OrderStatus.EXECUTION_COMPLETE && o.PriceSize != null)
                        .Select(o => new { sid = (int)o.SelectionId, side = o.Side, price = o.PriceSize.Price, size = o.PriceSize.Size }));
                if (!AllRunners.ContainsKey(marketId)) return res;
                foreach (int runner in AllRunners[marketId].Keys)
                {
                    double pl = 0;
                    foreach (var b in bets)
                    {
                        bool wins = b.sid == runner;
                        if (b.side == Side.BACK) pl += wins ? b.size * (b.price - 1) : -b.size;
                        else pl += wins ? -b.size * (b.price - 1) : b.size;
                    }
                    res[runner] = Math.Round(pl, 2);
                }
            }
            catch (Exception ex)
            {
                Utilities.Exc(ex);
            }
            return res;
        }

        // "now -> with the bet" for one runner.
        private object whatif_output(Dictionary<int, double> original, int selectionId, Dictionary<int, double> withbet)
        {
            double a, b;
            if (original == null || withbet == null || !original.TryGetValue(selectionId, out a) || !withbet.TryGetValue(selectionId, out b)) return null;
            return a.ToString("0.00", culture_GB) + " -> " + b.ToString("0.00", culture_GB);
        }

        /// <summary>
        /// Shows the market's runners in the selections grid with the prices of both sides (the
        /// head row holds the book %), the picked ones ticked. refreshPrices only refreshes the
        /// rows when the grid already shows the market; sels replaces the market's own rows.
        /// </summary>
        public void RePaintSelectionsGrid(int marketId, bool enable = true, bool refreshPrices = false, List<Selections> sels = null)
        {
            try
            {
                if (selectionsGrid.InvokeRequired) { selectionsGrid.BeginInvoke(new MethodInvoker(() => RePaintSelectionsGrid(marketId, enable, refreshPrices, sels))); return; }
                BFMarket bf = RowMarket(marketId);
                if (bf == null && BFMarkets != null && BFMarkets.ContainsKey(marketId)) bf = BFMarkets[marketId];
                if (bf == null) return;
                if (sels == null)
                {
                    if (bf.Selections == null) bf.AddSelections();
                    sels = bf.Selections;
                }
                if (sels == null) { selectionsGrid.DataSource = null; return; }

                bool lay = InO.BetOpt.BET_TYPE == Side.LAY;
                TimestampedPrices side1 = AllPrices != null && AllPrices.ContainsKey(marketId) ? AllPrices[marketId] : null;
                TimestampedPrices side2 = AllPrices2 != null && AllPrices2.ContainsKey(marketId) ? AllPrices2[marketId] : null;
                TimestampedPrices backs = lay ? side2 : side1, lays = lay ? side1 : side2;
                List<int> picked = selectionsToPlace.ContainsKey(marketId) ? selectionsToPlace[marketId] : new List<int>();

                foreach (Selections s in sels)
                {
                    double? back = null, layp = null;
                    double v;
                    if (s is HeadSelections)
                    {
                        if (backs != null && backs.Count > 0) back = Math.Round(Utilities.GetBookPercentage(backs) * 100, 2);
                        if (lays != null && lays.Count > 0) layp = Math.Round(Utilities.GetBookPercentage(lays) * 100, 2);
                    }
                    else
                    {
                        if (backs != null && backs.TryGetValue(s.selectionId, out v)) back = v;
                        if (lays != null && lays.TryGetValue(s.selectionId, out v)) layp = v;
                        s.check = picked.Contains(s.selectionId);
                    }
                    s.BF_Back = back; s.BF_Lay = layp;   // the shown B and L columns, whichever exchange
                }

                if (refreshPrices && selectionsGrid.DataSource == sels) selectionsGridView.RefreshData();
                else selectionsGrid.DataSource = sels;
                selectionsGrid.Enabled = enable;
                refreshButton.Tag = marketId;
            }
            catch (Exception ex)
            {
                Utilities.Exc(ex);
            }
        }

        #endregion
    }
}

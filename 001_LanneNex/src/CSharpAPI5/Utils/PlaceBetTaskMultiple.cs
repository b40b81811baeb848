/*
 * Collects bets through AddBet into parallel lists, where one index describes one bet across every
 * list, then sends them all in a single placeBets request. The exchange recorded by the last
 * AddBet call decides whether the batch goes to the UK or the AU service. Each bet below its
 * minimum stake is raised to that minimum and priced at an extreme price. After the call,
 * OnPlaceBet receives the market ids, the response in the slot for its exchange, the per-bet stake
 * differences, original prices, selection ids and bet types.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using LanneNex.betfair.UK.exchange;
using GBE_Data.DataObjects;

namespace CSharpAPI5.Utils
{
    class PlaceBetTaskMultiple : IApiTask
    {
        public delegate void OnPlaceBetDelegate(int[] marketID, LanneNex.betfair.UK.exchange.PlaceBetsResp resp, LanneNex.betfair.AU.exchange.PlaceBetsResp respAU, double[] minimumstake, double[] orig_price, int[] selectionID, String[] bettype);
        public static event OnPlaceBetDelegate OnPlaceBet;

        List<Int32> m_marketID = new List<int>();
        List<Int32> m_selectionID = new List<int>();
        List<Int32> m_asianLineID = new List<int>();
        List<String> m_betType = new List<String>();
        List<double> m_odds = new List<double>();
        List<double> m_size = new List<double>();
        BettingExchangeType m_exchange;
        List<double> m_minimumstake = new List<double>();
        List<double> m_orig_price = new List<double>();
        List<bool> m_keepinplay = new List<bool>();
        List<double> m_diff = new List<double>();

        public PlaceBetTaskMultiple ()
        {
            
        }

        /// <summary>
        /// Every list gains one entry per call, so all lists keep the same length and index i
        /// always refers to the same bet.
        /// </summary>
        public void AddBet(int marketID, int selectionID, int asianLineID, String betType, double odds, double size, BettingExchangeType exchange, double minimumstake, double orig_price, bool keepinplay)
        {
            m_marketID.Add(marketID);
            m_selectionID.Add(selectionID);
            m_asianLineID.Add(asianLineID);
            m_betType.Add(betType);
            m_odds.Add(odds);
            // Overwritten on each call rather than stored per bet, so the whole batch uses one
            // exchange.
            m_exchange = exchange;
            m_size.Add(size);
            m_minimumstake.Add(minimumstake);
            m_orig_price.Add(orig_price);
            m_keepinplay.Add(keepinplay);
            // A provisional value; PerformTask replaces it with requested size minus minimum
            // stake.
            m_diff.Add(minimumstake);
        }

        /// <summary>
        /// True once AddBet has been called at least once.
        /// </summary>
        public Boolean HasBets()
        {
            if (m_marketID.Count > 0)
                return true;
            else
                return false;
        }
        

        public void PerformTask()
        {
            String sessionToken = SessionTokenManager.GetSessionToken();

            LoginTask.LogRequest(ToString());

            if (sessionToken == null)
            {
                sessionToken = LoginTask.Login().header.sessionToken;
            }

            // Any other exchange value sends nothing and raises no event.
            if (m_exchange == BettingExchangeType.UK)
            {
                PlaceBetsReq request = new PlaceBetsReq();
                request.header = new APIRequestHeader();
                request.header.sessionToken = sessionToken;
                List<PlaceBets> lstBets = new List<PlaceBets>();
                for (int i = 0; i < m_selectionID.Count; i++)
                {
                    PlaceBets bet = new PlaceBets();
                    bet.asianLineId = m_asianLineID[i];
                    bet.marketId = m_marketID[i];
                    // Example: a lay of 0.5 with minimum 2 is sent as size 2 at 1.01; a back of
                    // 0.5 would go at 1000.
                    if (m_size[i] < m_minimumstake[i])
                    {
                        bet.size = m_minimumstake[i];
                        if (m_betType[i].ToLower() == "l")
                            bet.price = 1.01;
                        else
                            bet.price = 1000;
                    }
                    else
                    {
                        bet.size = m_size[i];
                        bet.price = m_odds[i];
                    }
                    bet.selectionId = m_selectionID[i];
                    // Compared case-insensitively; a type other than "b" or "l" leaves betType at
                    // its default.
                    if (m_betType[i].ToLower() == "b")
                        bet.betType = LanneNex.betfair.UK.exchange.BetTypeEnum.B;
                    if (m_betType[i].ToLower() == "l")
                        bet.betType = LanneNex.betfair.UK.exchange.BetTypeEnum.L;
                    // The BSP option picks category M; otherwise E is used.
                    if (Form1.InO.BetOpt.BSP)
                        bet.betCategoryType = LanneNex.betfair.UK.exchange.BetCategoryTypeEnum.M;
                    else
                        bet.betCategoryType = LanneNex.betfair.UK.exchange.BetCategoryTypeEnum.E;
                    // In-play persistence needs both the bet's keepinplay flag and the BSP option;
                    // either missing gives NONE.
                    if (m_keepinplay[i] && Form1.InO.BetOpt.BSP)
                        bet.betPersistenceType = LanneNex.betfair.UK.exchange.BetPersistenceTypeEnum.IP;
                    else
                        bet.betPersistenceType = LanneNex.betfair.UK.exchange.BetPersistenceTypeEnum.NONE;
                    
                    // For a lay the liability is size times (price minus 1), rounded to 2 places:
                    // size 10 at 3.5 gives 25, and size 2 at 1.01 gives 0.02. A back's liability
                    // is its size.
                    if (m_betType[i].ToLower()== "l")
                        bet.bspLiability = Math.Round ((double)bet.size.Value * (bet.price-1),2);
                    else
                        bet.bspLiability = (double)bet.size.Value;
                    // Uses the requested size, not the adjusted one: 0.5 against a minimum of 2
                    // gives -1.5, so a negative value marks a bet that was raised to the minimum.
                    m_diff[i] = m_size[i] - m_minimumstake[i];
                    lstBets.Add(bet);
                }


                // All bets travel in one request, in the order they were added.
                request.bets = lstBets.ToArray();
                PlaceBetsResp response = Utilities.GetBFExchangeService_UK().placeBets(request);
                if (response.errorCode == PlaceBetsErrorEnum.OK)
                {
                    if (response.betResults[0].sizeMatched > 0)
                    {
                    }
                    else
                    {
                    }
                }
                else
                {
                }
                // The token from the response header returns to the manager for later tasks.
                SessionTokenManager.ReturnSessionToken(response.header.sessionToken);
                if (OnPlaceBet != null)
                {
                    // m_diff fills the minimumstake parameter, so handlers get size differences,
                    // not minimum stakes.
                    OnPlaceBet.Invoke(m_marketID.ToArray(), response, null, m_diff.ToArray(), m_orig_price.ToArray(), m_selectionID.ToArray(), m_betType.ToArray());
                }

            }
            else if (m_exchange == BettingExchangeType.AUS)
            {
                // Mirrors the UK branch using the AU request, bet and enum types.
                LanneNex.betfair.AU.exchange.PlaceBetsReq request = new LanneNex.betfair.AU.exchange.PlaceBetsReq();
                request.header = new LanneNex.betfair.AU.exchange.APIRequestHeader();
                request.header.sessionToken = sessionToken;
                List<LanneNex.betfair.AU.exchange.PlaceBets> lstBets = new List<LanneNex.betfair.AU.exchange.PlaceBets>();
                for (int i = 0; i < m_selectionID.Count; i++)
                {
                    LanneNex.betfair.AU.exchange.PlaceBets bet = new LanneNex.betfair.AU.exchange.PlaceBets();
                    bet.asianLineId = m_asianLineID[i];
                    bet.marketId = m_marketID[i];
                    if (m_size[i] < m_minimumstake[i])
                    {
                        bet.size = m_minimumstake[i];
                        if (m_betType[i].ToLower() == "l")
                            bet.price = 1.01;
                        else
                            bet.price = 1000;
                    }
                    else
                    {
                        bet.size = m_size[i];
                        bet.price = m_odds[i];
                    }
                    bet.selectionId = m_selectionID[i];
                    if (m_betType[i].ToLower() == "b")
                        bet.betType = LanneNex.betfair.AU.exchange.BetTypeEnum.B;
                    if (m_betType[i].ToLower() == "l")
                        bet.betType = LanneNex.betfair.AU.exchange.BetTypeEnum.L;
                    if (Form1.InO.BetOpt.BSP)
                        bet.betCategoryType = LanneNex.betfair.AU.exchange.BetCategoryTypeEnum.M;
                    else
                        bet.betCategoryType = LanneNex.betfair.AU.exchange.BetCategoryTypeEnum.E;
                    
                    // Unlike the UK branch, persistence here is NONE whatever keepinplay holds.
                    bet.betPersistenceType = LanneNex.betfair.AU.exchange.BetPersistenceTypeEnum.NONE;
                    if (m_betType[i].ToLower() == "l")
                        bet.bspLiability = Math.Round((double)bet.size.Value * (bet.price - 1), 2);
                    else
                        bet.bspLiability = (double)bet.size.Value;
                    // Same difference as the UK branch: requested size minus minimum stake.
                    m_diff[i] = m_size[i] - m_minimumstake[i];
                    lstBets.Add(bet);
                }


                request.bets = lstBets.ToArray();
                LanneNex.betfair.AU.exchange.PlaceBetsResp response = Utilities.GetBFExchangeService_AU().placeBets(request);
                if (response.errorCode == LanneNex.betfair.AU.exchange.PlaceBetsErrorEnum.OK)
                {
                    if (response.betResults[0].sizeMatched > 0)
                    {
                    }
                    else
                    {
                    }
                }
                else
                {
                }
                SessionTokenManager.ReturnSessionToken(response.header.sessionToken);
                if (OnPlaceBet != null)
                {
                    // The UK slot is null and the AU response fills the second slot.
                    OnPlaceBet.Invoke(m_marketID.ToArray(), null, response, m_diff.ToArray(), m_orig_price.ToArray(), m_selectionID.ToArray(), m_betType.ToArray());
                }
            }
        }
    }
}

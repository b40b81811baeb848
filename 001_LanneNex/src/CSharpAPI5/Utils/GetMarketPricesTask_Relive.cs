/*
 * Builds a price snapshot for one market from recorded tab-separated lines held in Form1's static
 * tables instead of calling the exchange. It serializes that snapshot to XML and delivers it
 * through the static OnGetMarketPrices event, wrapped as a UK compressed-prices response. The
 * lookup walks Form1.rl_tl backward from Form1.rl_tl_i, so the highest-indexed time slot at or
 * below that index that holds the market supplies the lines. When no slot has the market, a closed
 * market with one empty runner is sent instead.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using LanneNex.betfair.UK.exchange;
using System.IO;
using System.Xml.Serialization;

namespace CSharpAPI5.Utils
{
    public class GetMarketPricesTask_Relive : IApiTask
    {
        public static System.IO.FileStream sr = null;

        public delegate void OnGetMarketPricesReliveDelegate (LanneNex.betfair.UK.exchange.GetMarketPricesCompressedResp respUK, LanneNex.betfair.AU.exchange.GetMarketPricesCompressedResp respAU, GBE_Data.DataObjects.Market market, Boolean toplace);
        public static event OnGetMarketPricesReliveDelegate OnGetMarketPrices;
        int m_market;
        bool m_toplace;

        /// <summary>
        /// Built once, when the task is constructed, as zero-padded year, month and day with no
        /// separators.
        /// </summary>
        String datestamp = Form1.selected_date.Year.ToString("0000") + Form1.selected_date.Month.ToString("00") + Form1.selected_date.Day.ToString("00");

        public GetMarketPricesTask_Relive(int marketID, bool toplace)
        {
            m_market = marketID;
            m_toplace = toplace;
        }

        public void PerformTask()
        {
            try
            {
                DateTime BetTime = Form1.Now();
                List<String> rl = null;
                // Each rl_tl entry keys Form1.rl, whose value maps market ids to their recorded
                // lines; the first hit going downward wins.
                for (int i = Form1.rl_tl_i; i >= 0; i--)
                {
                    if (Form1.rl[Form1.rl_tl[i]].ContainsKey(m_market))
                    {
                        rl = Form1.rl[Form1.rl_tl[i]][m_market];
                        break;
                    }
                }

                GetMarketPricesCompressedResp marketCompResp = new GetMarketPricesCompressedResp();

                MarketPrices marketPrices =null;
                // No recorded lines: a placeholder closed market with a single default runner is
                // serialized instead.
                if (rl == null)
                {
                    marketPrices = new MarketPrices();
                    marketPrices.marketId = m_market;
                    marketPrices.marketStatus = MarketStatusEnum.CLOSED;
                    LanneNex.betfair.UK.exchange.RunnerPrices rp = new RunnerPrices();
                    marketPrices.runnerPrices = new RunnerPrices[1] { rp };
                }
                else
                {
                    foreach (String r in rl)
                    {
                        // Fields used: 1 market id, 2 selection id, 3 back price, 4 lay price, 5
                        // status code, and optionally 7 and 8 the back and lay amounts.
                        String[] split = r.Split(new char[] { '\t' });
                        // Market-level fields come only from the first line; every line, the first
                        // included, adds one runner.
                        if (marketPrices == null)
                        {

                            marketPrices = new MarketPrices();
                            marketPrices.marketId = Int32.Parse(split[1]);
                            // "C" gives CLOSED, "S" gives SUSPENDED, and any other code gives
                            // ACTIVE.
                            if (split[5] == "C")
                                marketPrices.marketStatus = MarketStatusEnum.CLOSED;
                                else if (split[5] == "S")
                                    marketPrices.marketStatus = MarketStatusEnum.SUSPENDED;
                                else 
                                    marketPrices.marketStatus = MarketStatusEnum.ACTIVE;
                                // "I" falls into the ACTIVE branch above and additionally sets a
                                // delay of 5.
                                if (split[5] == "I")
                                    marketPrices.delay = 5;
                        }
                        RunnerPrices rp = new RunnerPrices();
                        rp.selectionId = Int32.Parse(split[2]);
                        Price backPrice = new Price();
                        // An empty back-price field leaves bestPricesToBack unset for this runner.
                        if (split[3] != "")
                        {
                            backPrice.betType = BetTypeEnum.B;
                            // Parsed with Form1.culture_GB rather than the machine's current
                            // culture, so recorded numbers read the same everywhere.
                            backPrice.price = Double.Parse(split[3], Form1.culture_GB);
                            // Shorter lines without an amount column still yield a price, just
                            // with no amount available.
                            if (split.Length > 7 && split[7] != "")
                                backPrice.amountAvailable = Double.Parse(split[7], Form1.culture_GB);
                            rp.bestPricesToBack = new Price[] { backPrice };
                        }
                        Price layPrice = new Price();
                        if (split[4] != "")
                        {
                            layPrice.betType = BetTypeEnum.L;
                            layPrice.price = Double.Parse(split[4], Form1.culture_GB);
                            if (split.Length > 8 && split[8] != "")
                                layPrice.amountAvailable = Double.Parse(split[8], Form1.culture_GB);
                            rp.bestPricesToLay = new Price[] { layPrice };
                        }
                        // The array is copied into a list and rebuilt for each runner, keeping
                        // runners in line order.
                        if (marketPrices.runnerPrices == null)
                            marketPrices.runnerPrices = new RunnerPrices[] { rp };
                        else
                        {
                            List<RunnerPrices> rpl = new List<RunnerPrices>(marketPrices.runnerPrices);
                            rpl.Add(rp);
                            marketPrices.runnerPrices = rpl.ToArray();
                        }
                    }
                }

                // The XML text of MarketPrices becomes the marketPrices string of the compressed
                // response.
                StringWriter sw = new StringWriter();
                XmlSerializer serializer = new XmlSerializer(typeof(MarketPrices));
                serializer.Serialize(sw, marketPrices);
                marketCompResp.marketPrices = sw.ToString();
                

                // The AU response and market arguments are null; the toplace flag comes from the
                // constructor.
                if (marketCompResp != null)
                    OnGetMarketPrices.Invoke(marketCompResp, null, null, m_toplace);
            }
            catch (Exception ex)
            {
                Utilities.Exc(ex);
            }
        }
    }
}

/*
 * Sends one updateOrders request that changes the persistence type of a single bet, then reports
 * the outcome through the static OnUpdateBet event. The exchange passed to the constructor picks
 * the call and the market-id prefix. Only the report for that exchange is filled in.
 */
using System.Collections.Generic;
using Api_ng_sample_code;
using Api_ng_sample_code.TO;
using LanneNex;

namespace CSharpAPI5.Utils
{
    /// <summary>
    /// Changes what happens to an unmatched bet when the market turns in-play (updateOrders).
    /// </summary>
    public class UpdateBetTask : IApiTask
    {
        int m_marketID;
        long m_betID;
        PersistenceType m_persistence;
        int m_exchange;

        public delegate void OnUpdateBetDelegate(int marketID, UpdateExecutionReport respUK, UpdateExecutionReport respAU);
        public static event OnUpdateBetDelegate OnUpdateBet;

        public UpdateBetTask(int marketID, long betID, PersistenceType persistence, int exchange)
        {
            this.m_marketID = marketID;
            this.m_betID = betID;
            this.m_persistence = persistence;
            this.m_exchange = exchange;
        }

        public void PerformTask()
        {
            LoginTask.LogRequest(this.ToString());
            var instructions = new List<UpdateInstruction> { new UpdateInstruction { BetId = m_betID.ToString(), NewPersistenceType = m_persistence } };
            var client = new JsonRpcClient(Constants.url, Constants.appId, Constants.sessionToken);
            UpdateExecutionReport respUK = null, respAU = null;
            // A UK market id goes out as "1.<id>" through updateOrdersUk; any other exchange value
            // goes as "2.<id>" through updateOrdersAus. For example, market 123 on UK is sent as
            // "1.123".
            if (m_exchange == (int)Exchanges.UK) respUK = client.updateOrdersUk("1." + m_marketID, null, instructions);
            else respAU = client.updateOrdersAus("2." + m_marketID, null, instructions);
            // Subscribers always get null for the exchange that was not called, so they must check
            // which report is set.
            if (OnUpdateBet != null) OnUpdateBet(m_marketID, respUK, respAU);
        }
    }
}

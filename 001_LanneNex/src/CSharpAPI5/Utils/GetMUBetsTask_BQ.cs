/*
 * Polls order changes by sequence number. A task built with -1 first pulls the bootstrap order
 * list, which also yields a starting sequence number. It then asks for the orders changed since
 * the current number, moves the number to the SequenceNo of the last changed bet, merges both
 * arrays and raises the static OnGetMUBets_BQ event with the bets and the new number. Passing that
 * number into the next task lets the next poll start where this one stopped. On an exception the
 * error goes to Utilities.Exc and no event is raised.
 */
using System;
using GBE_Data;
using GBE_Data.DataObjects;
using GBE_Data.DataObjectConverters;
using GBE_Data.Globals;





namespace CSharpAPI5.Utils
{
    public class GetMUBetsTask_BQ : IApiTask
    {
        #region Events
        public delegate void OnGetMUBetsDelegate_BQ(Bet[] bets, long _maxSequenceNo);

        public static event OnGetMUBetsDelegate_BQ OnGetMUBets_BQ;
        #endregion

        /// <summary>
        /// A value of -1 means no sequence number is known yet and triggers the bootstrap fetch.
        /// The out parameter of ListBootstrapOrders then replaces it.
        /// </summary>
        private long m_maxSequenceNo;
        private GBE_Data.SecureServiceAgent m_secureAgent;

        public GetMUBetsTask_BQ(SecureServiceAgent _secure, long _maxSequenceNo)
        {
            m_maxSequenceNo = _maxSequenceNo;
            m_secureAgent = _secure;
        }

        #region IApiTask Members
        public void PerformTask()
        {
            Bet[] bets = null;
            try
            {
                Bet[] bootstrap_bets = null;
                if (m_maxSequenceNo == -1)
                {
                    bootstrap_bets = m_secureAgent.ListBootstrapOrders(out m_maxSequenceNo);
                }

                Bet[] changed_bets = m_secureAgent.ListOrdersChangedSince(m_maxSequenceNo);
                LoginTask.LogRequest("ListOrdersChangedSince_BQ (" + 
                (changed_bets == null ? "0" : changed_bets.Length.ToString()) + 
                ")");
                // The number comes from the last element of the returned array. With a null or
                // empty array it keeps its previous value, so the same number is reported again.
                if (changed_bets != null && changed_bets.Length > 0)
                    m_maxSequenceNo = changed_bets[changed_bets.Length - 1].SequenceNo;
                
                bets = GBE_Data.DataObjectConverters.OrderConverter.CombineTwoBetArrays(bootstrap_bets, changed_bets);
            }
            catch (Exception e)
            {
                Utilities.Exc(e);
                return;
            }
            if (OnGetMUBets_BQ != null)
            {
                OnGetMUBets_BQ(bets, m_maxSequenceNo);
            }
        }
        #endregion
    }

    
}

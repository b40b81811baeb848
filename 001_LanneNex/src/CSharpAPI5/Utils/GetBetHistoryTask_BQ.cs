/*
 * Requests the account postings for a two-day window centred on the current time as converted by
 * Utilities.ToBST. It logs the call and passes the response to the static OnGetBetHistory_BQ
 * event. Exceptions are caught and dropped, so subscribers hear nothing when the request fails.
 */
using System;
using GBE_Data;
using GBE_Data.DataObjects;
using GBE_Data.DataObjectConverters;
using GBE_Data.Globals;
using System.Xml.XPath;
using System.Xml.Xsl;
using CSharpAPI5;


using LanneNex.com.betdaq.gbextrader;

namespace CSharpAPI5.Utils
{
    public class GetBetHistoryTask_BQ : IApiTask
    {
        #region Members
        private SecureService m_secure;
        #endregion

        #region Events
        public delegate void OnGetBetHistoryDelegate_BQ(ListAccountPostingsResponse resp);

        public static event OnGetBetHistoryDelegate_BQ OnGetBetHistory_BQ;
        #endregion

        public GetBetHistoryTask_BQ(SecureService _secure)
        {
            m_secure = _secure;
        }

        #region IApiTask Members
        public void PerformTask()
        {
            try
            {
                ListAccountPostingsRequest req = new ListAccountPostingsRequest();
                // If ToBST gives 14:00 on day D, the window runs from 14:00 on D-1 to 14:00 on
                // D+1.
                req.StartTime = Utilities.ToBST(DateTime.Now).Subtract(TimeSpan.FromDays(1));
                req.EndTime = Utilities.ToBST(DateTime.Now).Add(TimeSpan.FromDays(1));
                // The Specified flags are set so the XML serializer of the SOAP proxy includes
                // StartTime and EndTime; with them left false, those value-type fields are not
                // sent.
                req.EndTimeSpecified = true;
                req.StartTimeSpecified = true;
                ListAccountPostingsResponse resp = m_secure.ListAccountPostings(req);
                LoginTask.LogRequest("ListAccountPostings_BQ");
                if (OnGetBetHistory_BQ != null)
                {
                    OnGetBetHistory_BQ(resp);
                }
            }
            catch
            {

            }
        }
        #endregion
    }
}

/*
 * Two tasks load catalogue data and pass it to static event listeners. GetEventsTask asks the
 * global service for the child events of one parent. It borrows a session token from
 * SessionTokenManager and hands back the token from the response. GetEventTypesTask loads the UK
 * event types through the API-NG client and records each new id and name in Form1.EventTypes. It
 * raises its event unless it was built for loading only.
 */
using System;
using System.Collections.Generic;
using LanneNex.betfair.GlobalService;

using Api_ng_sample_code.TO;

namespace CSharpAPI5.Utils
{
    public class GetEventsTask : IApiTask
    {
        BFEvent m_eventItem;
        int m_MarketId;
        public delegate void OnGetEventsDelegate(GetEventsResp resp, BFEvent eventItem, int marketId);
        public static event OnGetEventsDelegate OnGetEvents;

        public GetEventsTask(BFEvent eventItem, int marketId)
        {
            m_eventItem = eventItem;
            m_MarketId = marketId;
        }
        public void PerformTask()
        {
            int eventId = 0;
            //Get and return
            //Session Token
            string sessionToken = SessionTokenManager.GetSessionToken();
            LoginTask.LogRequest(this.ToString());
            // When the manager has no token, a fresh login supplies one.
            if (sessionToken == null)
            {
                sessionToken = LoginTask.Login(false).header.sessionToken;
            }
            // The parent id is the event's own id; with no event item, the market id field is used
            // as the parent instead.
            if (m_eventItem != null)
            {
                BFEvent item = (BFEvent)m_eventItem;
                eventId = item.eventId;
            }
            else
            {
                eventId = m_MarketId;
            }
            GetEventsResp resp = null;
            // A null reply repeats the request with the same token, with no retry limit. Each
            // attempt writes the request header to that week's debug file.
            while (resp == null)
            {
                GetEventsReq req = new GetEventsReq();
                req.header = new APIRequestHeader();
                req.header.sessionToken = sessionToken;
                req.eventParentId = Convert.ToInt32(eventId);
                req.locale = "en_GB";
                resp = LoginTask.m_globalService.getEvents(req);
                Utilities.write("\n" + DateTime.Now.ToLongTimeString() + ": " + req.header.ToString(), "debug_" + Utilities.GetWeekNumber(Form1.Now()) + ".txt");
            }
            // Hands back the token from the reply, not the one sent, so the manager keeps the
            // token the service sent back.
            SessionTokenManager.ReturnSessionToken(resp.header.sessionToken);

            if (OnGetEvents != null)
            {
                OnGetEvents(resp, m_eventItem, this.m_MarketId);
            }
        }
    }

    public class GetEventTypesTask : IApiTask
    {
         public enum eventTypesEnum{ACTIVE, ALL};
        private bool m_getEventTypesOnly;
        public delegate void OnGetEventTypesDelegate(List<EventTypeResult> resp);
        public static event OnGetEventTypesDelegate OnGetEventTypes;
        /// <summary>
        /// Public and filled in place: once it holds entries, a second PerformTask skips the fetch
        /// and only reprocesses them.
        /// </summary>
        public List<EventTypeResult> resp = new List<EventTypeResult>();
        public GetEventTypesTask(bool getEventTypesOnly)
        {
            m_getEventTypesOnly = getEventTypesOnly;
        }
        public void PerformTask()
        {
            try
            {
                while (resp.Count == 0)
                {
                    MarketFilter marketFilter = new MarketFilter();
                    // An empty MarketFilter puts no restriction on the query. A null result leaves
                    // the list empty, so the loop asks again.
                    IList<EventTypeResult> br = (IList<EventTypeResult>)LoginTask.apiclient.listEventTypesUk(marketFilter, null);
                    if (br != null)
                        resp.AddRange(br);
                }
                if(resp.Count!=0)
                {
                    // Ids are parsed from strings; an id already in Form1.EventTypes keeps its
                    // existing name.
                    foreach(EventTypeResult iter in resp)
                        if(!Form1.EventTypes.ContainsKey(int.Parse(iter.EventType.Id)))
                            Form1.EventTypes.Add(int.Parse(iter.EventType.Id), iter.EventType.Name);
                }
                if (OnGetEventTypes != null && !m_getEventTypesOnly)
                {
                    OnGetEventTypes(resp);
                }
            }
            catch (Exception e)
            {
               Utilities.Exc(e);
            }
        }
    }
}

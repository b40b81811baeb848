/*
 * Two tasks work from tree nodes. GetEventsTask2 does the same event lookup as GetEventsTask, but
 * takes the parent event from a TreeNode whose Tag holds a BFEvent, and it sends no locale.
 * CreateMarketViewTask makes no request; it passes the MarketSummary stored in a node's Tag to
 * OnCreateMarketView listeners.
 */
using System;
using LanneNex.betfair.GlobalService;
using System.Windows.Forms;

namespace CSharpAPI5.Utils
{
    public class GetEventsTask2 : IApiTask
    {
        TreeNode m_eventItem;
        int m_MarketId;
        public delegate void OnGetEventsDelegate(GetEventsResp resp, TreeNode eventItem, int marketId);
        public static event OnGetEventsDelegate OnGetEvents;

        public GetEventsTask2(TreeNode eventItem, int marketId)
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
            if (sessionToken == null)
            {
                sessionToken = LoginTask.Login(false).header.sessionToken;
            }
            if (m_eventItem != null)
            {
                // The Tag must hold a BFEvent: any other type throws InvalidCastException, and a
                // null Tag throws on reading eventId.
                BFEvent item = (BFEvent)m_eventItem.Tag;
                eventId = item.eventId;
            }
            else
            {
                eventId = m_MarketId;
            }
            GetEventsResp resp = null;
            // Retries with no limit until the global service returns a non-null reply.
            while (resp == null)
            {
                GetEventsReq req = new GetEventsReq();
                req.header = new APIRequestHeader();
                req.header.sessionToken = sessionToken;
                req.eventParentId = Convert.ToInt32(eventId);
                resp = LoginTask.m_globalService.getEvents(req);
            }
            // Returns the token from the reply header, not the one sent.
            SessionTokenManager.ReturnSessionToken(resp.header.sessionToken);

            if (OnGetEvents != null)
            {
                OnGetEvents(resp, m_eventItem, this.m_MarketId);
            }
        }
    }

    public class CreateMarketViewTask : IApiTask
    {
        TreeNode m_node;
        public delegate void OnCreateMarketViewDelegate(MarketSummary summary);
        public static event OnCreateMarketViewDelegate OnCreateMarketView;

        public CreateMarketViewTask(TreeNode node)
        {
            this.m_node = node;
        }
        public void PerformTask()
        {
            // The cast throws if the node's Tag holds anything other than a MarketSummary, and the
            // event then never fires.
            MarketSummary summary = (MarketSummary)m_node.Tag;
            if (OnCreateMarketView != null)
            {
                OnCreateMarketView(summary);
            }
        }
    }
}

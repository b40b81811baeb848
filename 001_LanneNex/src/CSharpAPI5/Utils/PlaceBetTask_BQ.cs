/*
 * Places one order, and only when the exchange is BettingExchangeType.UK; for any other value
 * PerformTask does nothing and raises no event. It builds one SimpleOrderRequest from the stored
 * selection, side, stake, price and withdrawal sequence number, and sends it with
 * PlaceOrdersNoReceipt. The response goes to the static OnPlaceBet_BQ event together with the
 * market and selection ids.
 */
using System;
using GBE_Data;
using GBE_Data.DataObjects;
using GBE_Data.DataObjectConverters;
using GBE_Data.Globals;
using LanneNex.com.betdaq.gbextrader;

namespace CSharpAPI5.Utils
{
    class PlaceBetTask_BQ : IApiTask
    {
        #region Events
        public delegate void OnPlaceBetDelegate_BQ(PlaceOrdersNoReceiptResponse resp, int market_ID, int selection_id);

        public static event OnPlaceBetDelegate_BQ OnPlaceBet_BQ;
        #endregion

        #region Members
        int m_marketID;
        int m_selectionID;
        int m_asianLineID;
        string m_betType; 
        double m_odds; 
        double m_size;
        BettingExchangeType m_exchange;
        double m_minimumstake;
        double m_orig_price;
        short m_withdrawalsequencenumber;
        bool m_keepinplay;
        SecureService m_secure;
        #endregion

        public PlaceBetTask_BQ(SecureService _secure, int marketID, int selectionID,int asianLineID,string betType, double odds, 
        double size, BettingExchangeType exchange,double minimumstake, double orig_price, short withdrawalsequencenumber, bool keepinplay)
        {
            m_marketID = marketID;
            m_selectionID = selectionID;
            m_asianLineID = asianLineID;
            m_betType = betType;
            m_odds = odds;
            m_exchange = exchange;
            m_size = size;
            m_minimumstake = minimumstake;
            m_orig_price = orig_price;
            m_withdrawalsequencenumber = withdrawalsequencenumber;
            m_secure = _secure;
            m_keepinplay = keepinplay;
        }

        #region IApiTask Members
        public void PerformTask()
        {
            if (m_exchange == BettingExchangeType.UK)
            {
                SimpleOrderRequest _SimpleOrderRequest = new SimpleOrderRequest();
                _SimpleOrderRequest.SelectionId = m_selectionID;
                // A bet type of "l" or "L" gives polarity 2; any other value, such as "b", gives
                // 1.
                _SimpleOrderRequest.Polarity = (byte)((m_betType.ToLower() == "l") ? 2 : 1);
                // The stake and price are converted from double to decimal, so 2.5 is sent as
                // 2.5m.
                _SimpleOrderRequest.Stake = (decimal)m_size;
                _SimpleOrderRequest.Price = (decimal)m_odds;
                // Values from 0 to 255 pass through the cast to byte unchanged.
                _SimpleOrderRequest.ExpectedWithdrawalSequenceNumber = (byte)m_withdrawalsequencenumber;
                // With keepinplay set, the order is sent with CancelOnInRunning false; otherwise
                // it is sent with CancelOnInRunning true.
                if (m_keepinplay)
                    _SimpleOrderRequest.CancelOnInRunning = false;
                else
                    _SimpleOrderRequest.CancelOnInRunning = true;

                PlaceOrdersNoReceiptRequest req = new PlaceOrdersNoReceiptRequest();
                req.Orders = new SimpleOrderRequest[] { _SimpleOrderRequest };
                // There is no try block here, so an exception from the service goes to the caller
                // of PerformTask and no event is raised.
                PlaceOrdersNoReceiptResponse resp = m_secure.PlaceOrdersNoReceipt(req);
                // The market id is not part of the request. It is passed to the event so handlers
                // can match the response to the market and selection.
                OnPlaceBet_BQ(resp, m_marketID, m_selectionID);
            }
        }
        #endregion
    }
}

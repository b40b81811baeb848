/*
 * Part of the main ribbon form: small helpers that refresh the results view, both property grids
 * and the wallet total, plus the nested data types, enums and delegate signatures used elsewhere
 * in the form. The main logic is CallbackHandler, which answers duplex-service requests by
 * serializing mainDataSource once and sending it back in 7000-character pieces through
 * Form1.serviceclient.PushData. The piece with index 0 has to be requested first, because that
 * call builds the message, and later indexes slice that stored string.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraCharts;
using Newtonsoft.Json;
using System.Timers;
using ICSharpCode.SharpZipLib.Zip;
using System.Xml.XPath;
using DevExpress.XtraGrid;
using DevExpress.XtraSplashForm;
using System.Data.SqlServerCe;
using DevExpress.Utils.Paint;
using System.ServiceModel;
using CSharpAPI5.Utils;
using DevExpress.XtraEditors.Popup;
using DevExpress.XtraVerticalGrid;
using Api_ng_sample_code;
using Api_ng_sample_code.TO;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Calendar;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraVerticalGrid.Editors;


namespace CSharpAPI5
{
    public partial class Form1 : DevExpress.XtraBars.Ribbon.RibbonForm
    {
        private void RefreshResults()
        {
            // Reruns the results handler with a null first argument and all three flags false.
            GetResultsTask_OnGetResults(null, false, false, false);
        }

        private void RefreshStakePlansGrid()
        {
            stakePlansGrid1.PropertyGridControl.Refresh();
        }

        private void RefreshStrategiesGrid()
        {
            strategiesGrid.PropertyGridControl.Refresh();
        }

        private void ShowTotalProfitLoss()
        {
            // Shows the running total_pl in the wallet bar item.
            walletBarEditItem.EditValue = total_pl;
        }

        public class PlacedBotBets
        {
            public int MarketId { get; set; }
            public int SelectionId { get; set; }
            public string BetId { get; set; }
            public List<BetReason> Reason { get; set; }

            /// <summary>
            /// Reason starts as an empty list, so callers can add to it after construction without
            /// a null check.
            /// </summary>
            public PlacedBotBets()
            {
                this.Reason = new List<BetReason>();
            }
        }

        public enum BetReason
        {
            PlacedBet,
            UpdateBet1NewId,
            UpdateBet1OldId,
            UpdateBet2NewId,
            UpdateBet2OldId,
            CancelBetId
        }

        public enum CommissionCondition
        {
            OnlyInSim,
            OnlyInLive,
            Always
        }


        #region nested classes
        public class TimestampedPrices : Dictionary<int, double>
        {
            /// <summary>
            /// A timestamp stored beside the dictionary's int-to-double entries.
            /// </summary>
            public long TimeStamp { get; set; }
        }

        public struct BotTitle
        {
            public string BotName { get; set; }
            public bool IsLayBets { get; set; }
            public string StrategyName { get; set; }
            public bool IsSimMode { get; set; }
            public string InstanceName { get; set; }

            /// <summary>
            /// Only BotName and InstanceName appear in the text. BotName "A" with InstanceName "X"
            /// gives ":: A ::  | \"X\"", with two spaces before the bar. An empty or null
            /// InstanceName gives ":: A :: ".
            /// </summary>
            public override string ToString()
            {
                return ":: " + BotName + " :: " + (!string.IsNullOrEmpty(InstanceName) ? " | \"" + InstanceName + "\"" : "");
            }
        }

        private class PLByMarket
        {
            public string marketId { get; set; }
            public double totalPL { get; set; }
        }

        private struct BetArguments
        {
            public bool bf_uk { get; set; }
            public bool bf_au { get; set; }
            public int marketId { get; set; }
            public int selectionId { get; set; }
            public Side bettype { get; set; }
            public double price { get; set; }
            public double stake { get; set; }
            public double bsprangeodds { get; set; }
            public short withdrawalseqno { get; set; }
        }

        public enum Strategies
        {
            NO_STRATEGY,
            TRAP_SEQUENCE_SELECTION,
            LAST_TRAP_SELECTION,
            MULTIPLE_TRAP_SELECTION,
            ALL_TRAP_STRATEGY,
            FIRST_SELECTION_STRATEGY
        }

        public enum MarketStatus
        {
            RUNNING,
            SUSPENDED,
            CLOSED,
            TURNINGINPLAY,
            NONTURNINGINPLAY
        }

        public struct plcell
        {
            public string value;
            public Image image;
            public string tooltip;
        }

        public class CallbackHandler : IDuplexCallback
        {
            /// <summary>
            /// Size in characters of each piece sent by Request.
            /// </summary>
            const int len = 7000;

            /// <summary>
            /// The serialized message, its hash and its length persist between Request calls, so
            /// pieces after index 0 reuse the string built by the most recent index-0 call.
            /// </summary>
            string message = "";
            string messagemd5 = null;
            string chunk = "";
            int messagelen = 0;
            /// <summary>
            /// Start time of the latest index-0 request, keyed by request type.
            /// </summary>
            Dictionary<int, DateTime> duration = new Dictionary<int, DateTime>();
            /// <summary>
            /// Piece i covers characters i*7000 to i*7000+6999. For a 15000-character message, i=1
            /// gives 7000..13999 with a null hash, and i=2 takes the remaining 1000 characters.
            /// Only that last piece carries the hash of the whole message.
            /// </summary>
            public void Request(int type, int i)
            {
                try
                {
                    // Index 0 re-serializes the data and clears the old hash. This keeps earlier
                    // pieces of a new message from carrying a stale hash.
                    if (i == 0)
                    {
                        message = Utilities.SerilizeList(mainDataSource);
                        messagelen = message.Length;
                        messagemd5 = null;
                        duration[type] = Form1.Now();
                    }
                    // The test is strict, so a message of exactly 14000 characters sends index 1
                    // as a full piece with no hash. Index 2 then sends an empty remainder together
                    // with the hash.
                    if ((i * len + len) > messagelen)
                    {
                        chunk = message.Substring(i * len);
                        messagemd5 = Utilities.HashString(message);
                    }
                    else chunk = message.Substring(i * len, len);
                    Form1.serviceclient.PushData(type, i, messagemd5, chunk);
                }
                catch (Exception ex)
                {
                    Utilities.Exc(ex);
                }
            }

            public void Return(int type, string s)
            {
                try
                {
                    // Types with no recorded index-0 request are skipped. For the others, the
                    // seconds elapsed since that request are appended to s.
                    if (duration.ContainsKey(type))
                    {
                        s += " dur: " + Form1.Now().Subtract(duration[type]).TotalSeconds.ToString();
                    }
                }
                catch (Exception e)
                {
                    Utilities.Exc(e);
                }
            }
        }


        #endregion

        /// <summary>
        /// Delegate types whose signatures match handlers in the form, so those methods can be
        /// passed or invoked through a delegate.
        /// </summary>
        public delegate void RestartOnTimeThreadDelegate();

        public delegate void OnTimerDelegate();

        private delegate void GetEventsTask_OnGetEvents_Thread(GBE_Data.ReadonlyServiceAgent _readonlyAgent, long eventid, string sport);

        private delegate void GetMarketTask_OnGetGetMarketDelegate(List<MarketCatalogue> respuk, List<MarketCatalogue> respAU, bool lastminute);

        private delegate void GetMarketInfoTask_OnGetGetMarketInfoDelegate(List<MarketCatalogue> respUK, List<MarketCatalogue> respAU, int marketId, bool islastminute);

        private delegate void TAIsActivatedDelegate();

        private delegate void GetEventTypesTask_OnGetEventTypes_Thread(GBE_Data.ReadonlyServiceAgent _readonlyAgent);

        private delegate void StopButton_ClickDelegate(object sender, EventArgs e);

        private delegate void SetCurrentTime(object source, ElapsedEventArgs e);

        private delegate void GetOpeningPricesDelegate();

        private delegate void datechooser_SelectedIndexChangedDelegate(object source, EventArgs e);

        public delegate void SaveDebbugingZipDelegate();
    }
}

/*
 * Holds one selection's row in a market: nullable back and lay values, silk and saddle-cloth
 * details from the shared silks map on Form1, and a reserve check. Construction looks up the silk
 * entry and, when it has a URL, starts an asynchronous image download whose completion is handled
 * by Form1. IsReserve caches the jockey name on first use, and ResetForReserve clears that cache
 * so the next call reads the silks map again.
 */
using System;
using System.Linq;
using Api_ng_sample_code.TO;
using System.Drawing;
using System.Net;
using CSharpAPI5;

namespace LanneNex
{
    public class Selections
    {
        #region Properties

        public int MarketID { get; set; }
        public int selectionId { get; set; }
        public String selectionName { get; set; }
        public object what_if { get; set; }
        public object out_equal { get; set; }
        public double? BF_Back { get; set; }
        public double? BF_Lay { get; set; }
        public double? BQ_Back { get; set; }
        public double? BQ_Lay { get; set; }
        public bool check { get; set; }

        public String saddleCloth { get; set; }
        public String silkurl { get; set; }


        public String _SilkImage
        {
            // The full silk address is the configured SILKS_URL followed by the stored path. The
            // setter stores its value as that path, without the prefix.
            get
            {
                return Settings1.Default.SILKS_URL + silkurl;
            }
            set {
                silkurl = value.ToString();
            }
        }
        public Image SilkImage { get; set; }

        private string JockeyName { get; set; }

        public void ResetForReserve()
        {
            JockeyName = null;
        }

        public Boolean IsReserve()
        {
            try
            {
                // A null name means it has not been looked up yet. An unknown selection stores an
                // empty string, so the map is not searched again until ResetForReserve.
                if (this.JockeyName == null)
                {
                    if (Form1.AllSilks.ContainsKey(this.selectionId))
                    {
                        this.JockeyName = Form1.AllSilks[this.selectionId].JokeyName;
                    }
                    if (this.JockeyName == null) this.JockeyName = "";

                }
                //Note: if BountyBot module is disabled, we cannot obtain the RES status for the horse
                //so if BountyBot module is disabled, we have to check whether selection name contain "RES"
                if (this.selectionName.ToLower().Contains("(res)") || this.JockeyName.ToLower().Contains("reserve")) return true;
            }
            catch (Exception e) { }
            // Any exception, such as a null selection name, is swallowed and reported as not
            // reserve.
            return false;
        }

        #endregion

        public Selections(int marketId, int selectionId)
        {
            try
            {
                this.MarketID = marketId;
                this.selectionId = selectionId;
                if (Form1.AllSilks.ContainsKey(selectionId))
                {
                    this.silkurl = Form1.AllSilks[selectionId].SilkURL;
                    this.saddleCloth = Form1.AllSilks[selectionId].saddleCloth;

                    if (this.silkurl != null)
                    {
                        using (WebClient client = new WebClient())
                        {

                            client.Headers.Add(HttpRequestHeader.UserAgent, "Mozilla/4.0 (compatible; MSIE 6.0; Windows NT 5.2; .NET CLR 1.0.3705;)");
                            client.Headers.Add(HttpRequestHeader.Accept, "*/*");

                            client.Credentials = CredentialCache.DefaultNetworkCredentials;
                            // The login form's proxy is used only when the PROXY_SUPPORT property
                            // is exactly "1".
                            if(CSharpAPI5.Utils.Utilities.GetProperty("PROXY_SUPPORT") == "1"){
                            client.Proxy = frmLogin.webProxy;
                            }
                            // This selection is passed as the user token, which the completion
                            // handler receives as the event's UserState.
                            client.DownloadDataAsync(new System.Uri(this._SilkImage.ToString()), this);
                            client.DownloadDataCompleted += new DownloadDataCompletedEventHandler(Form1.client_DownloadDataCompleted);
                        }
                    }
                }
            }
            catch (Exception e) { CSharpAPI5.Utils.Utilities.Exc(e); }
        }
    }
}

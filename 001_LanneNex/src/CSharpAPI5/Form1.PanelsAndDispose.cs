/*
 * Builds, from remote-service selections and a bets table, a map from market id to selection ids,
 * where 0 stands for the whole market. The map is written back to bets.txt, after which
 * ReadActiveRaces is called. The rest of the file handles form events: showing the remote
 * selections group and its start/stop toggle, exporting the service's user log, keeping dock
 * panels from closing, opening the log for the selected day, resetting the kept wallet, and
 * disposing designer components.
 */
using System;
using System.IO;
using System.Text;
using System.Xml.Serialization;
using System.Collections.Generic;
using System.ServiceModel;
using System.Linq;

using System.Data;
using System.Windows.Forms;
using System.Diagnostics;

using DevExpress.XtraPrinting;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using System.Runtime.InteropServices;
using DevExpress.XtraSplashScreen;
using System.Collections.Concurrent;

using LanneNex;

using Newtonsoft.Json;

using DevExpress.XtraGrid.Columns;

using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using LanneNex.Flows;

namespace CSharpAPI5
{
    public partial class Form1 : DevExpress.XtraBars.Ribbon.RibbonForm
    {
        /// <summary>
        /// Unless forceselect is set, the passed list is replaced by each row's UserSelection from
        /// rsdata. When rsdata is null, sels comes back untouched and no file is written. Otherwise
        /// bets.txt is rewritten and the filtered list is returned.
        /// </summary>
        public static List<Selections> UseMatchedSelections(List<Selections> sels, RSData rsdata, bool forceselect = false)
        {            
            

                if (rsdata != null)
                {
                    if (!forceselect)
                    {
                        // Rows whose UserSelection is null are dropped, so the list holds only
                        // rows the remote data actually selected.
                        sels = rsdata.Rows.Where(p => p.UserSelection != null).Select(p => p.UserSelection).ToList();
                    }
                    // Filter out After DueTime
                    
                    if (sels != null)
                        sels.RemoveAll(p => p != null && p is RemoteSelectionsCommon.AfterDueTime);

                    // This early return skips both the file write and ReadActiveRaces, so an empty
                    // selection leaves bets.txt as it was.
                    if (sels == null || sels.Count == 0)
                    {                        
                        return new List<Selections>();  // return empty list. sniper will do nothing...
                    }

                    // If the table is null, the map is built from sels alone, so the rewritten
                    // file holds only those markets.
                    DataTable bet_dt = ReadBetsFile();                    
                    

                    // Mapping - MarketId to Selections in it.
                    Dictionary<int, List<int>> selectionsToPlace = new Dictionary<int, List<int>>();

                    if (bet_dt != null)
                    {
                        for (int i = 0; i < bet_dt.Rows.Count; i++)
                        {


                            // A table row with at least four columns and a non-blank fourth column
                            // names one selection. Column 0 must parse as an int market id and
                            // column 3 as an int selection id, or int.Parse throws.
                            if (bet_dt.Rows[i].ItemArray.Length >= 4 && bet_dt.Rows[i].ItemArray[3].ToString().Trim() != "")
                            {
                                int mkId = int.Parse(bet_dt.Rows[i].ItemArray[0].ToString());

                                // Markets missing from rowsmapHandle are skipped, but only in this
                                // branch. The whole-market branch below does not check
                                // rowsmapHandle.
                                if (!rowsmapHandle.ContainsKey(mkId))
                                {                                    
                                    continue;
                                }

                                if (!selectionsToPlace.ContainsKey(mkId))
                                {
                                    selectionsToPlace.Add(mkId, new List<int>());
                                }

                                int selId = int.Parse(bet_dt.Rows[i].ItemArray[3].ToString());

                                if (!selectionsToPlace[mkId].Contains(selId))
                                    selectionsToPlace[mkId].Add(selId);

                            }
                            else
                            {
                                // A row with a blank or missing fourth column marks its market
                                // with 0, meaning the whole market with no single selection.
                                int mkId = int.Parse(bet_dt.Rows[i].ItemArray[0].ToString());
                                if (!selectionsToPlace.ContainsKey(mkId))
                                    selectionsToPlace.Add(mkId, new List<int>());
                                // if any selection is present, then all
                                if (!selectionsToPlace[mkId].Contains(0))
                                    selectionsToPlace[mkId].Add(0);

                            }

                        }

                    }
                    

                    if (sels != null)
                    {
                        // Worked example: a blank table row for market 5 gives [0], and a
                        // selection (5, 12) then turns it into [12]. A table row holding selection
                        // 7 plus that same selection gives [7, 12]. Ids already present are not
                        // added again.
                        sels.ForEach(p =>
                        {
                            if (!selectionsToPlace.ContainsKey(p.MarketID))
                                selectionsToPlace.Add(p.MarketID, new List<int>());
                            if (!selectionsToPlace[p.MarketID].Contains(p.selectionId))
                            {
                                // First selection added deletes default selection (placing in all)  
                                if (selectionsToPlace[p.MarketID].Contains(0))
                                    selectionsToPlace[p.MarketID].Remove(0);

                                selectionsToPlace[p.MarketID].Add(p.selectionId);
                            }
                        }
                            );

                        if (selectionsToPlace != null)
                        {
                            // The relative path resolves against the working directory, and append
                            // is false, so the file is replaced each time. Markets missing from
                            // BFMarkets are left out of it.
                            using (StreamWriter sw = new StreamWriter("bets.txt", false))
                            {
                                foreach (var bets in selectionsToPlace)
                                {
                                    if (BFMarkets.ContainsKey(bets.Key))
                                    {
                                        BFMarket mkt = BFMarkets[bets.Key];
                                        foreach (var sel in bets.Value)
                                        {
                                            // Each line has four quoted, semicolon-separated
                                            // fields: market id, name, start date and selection. A
                                            // 0 is written as a single space, which is blank after
                                            // Trim, the same test used for whole-market rows
                                            // above.
                                            sw.Write(string.Format("\"{0}\";\"{1}\";\"{2}\";\"{3}\"\n",
                                                mkt.MarketId, mkt.MarketName, mkt.StartDate, sel != 0 ? sel.ToString() : " "));
                                        }
                                    }
                                }
                            }
                        }

                        // This runs only after the using block has closed and flushed bets.txt.
                        ReadActiveRaces();
                        
                    }

                }

                // This is the filtered list with AfterDueTime entries removed, not the market map.
                return sels;
        }

        public void remoteselectionresultControlGroup_Shown(object sender, EventArgs e)
        {
            // The group stays hidden unless the current remote data exists and has at least one
            // row.
            if (RemoteSelectionsCommon.Current == null ||
                RemoteSelectionsCommon.Current.Rows == null ||
                RemoteSelectionsCommon.Current.Rows.Count == 0)
            {
                remoteselectionresultControlGroup.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
                return;
            }
            remoteselectionresultControlGroup.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
        }


        private void simpleButton2_Click(object sender, EventArgs e)
        {
            if (InO.GetRemoteSelectionsOpt(0).Log != null)
            {
                StringBuilder res = new StringBuilder();
                // Only User-level entries are kept, one per line as the HH:mm:ss time, a tab, then
                // the text.
                InO.GetRemoteSelectionsOpt(0).Log.List.FindAll(p => p.Level == LogLevelEnum.User).ForEach(p => res.Append(p.TimeStamp.ToString("HH:mm:ss") + "\t" + p.Text + Environment.NewLine));
                // A GUID name gives a new temp file on each click. Process.Start then opens it
                // with the shell's handler for .txt.
                string fn = System.IO.Path.GetTempPath() + Guid.NewGuid().ToString() + ".txt";
                System.IO.File.AppendAllText(fn, res.ToString());
                System.Diagnostics.Process.Start(fn);
            }
        }

        private void layoutControlItem15_Shown(object sender, EventArgs e)
        {
            // This syncs the toggle to the stored Enabled flag. The label and button text use the
            // same mapping as the CheckedChanged handler below.
            remoteselectionbutton.Checked = InO.GetRemoteSelectionsOpt(0).Enabled;
            this.layoutControlItem15.Text = remoteselectionbutton.Checked ? "Running..." : "Stopped. ";
            remoteselectionbutton.Text = remoteselectionbutton.Checked ? "Stop Service" : "Start Service";
        }

        private void remoteselectionbutton_CheckedChanged(object sender, EventArgs e)
        {
            // Enabled is stored before the flow is started or stopped, so the option and the
            // running state follow the toggle together.
            InO.GetRemoteSelectionsOpt(0).Enabled = remoteselectionbutton.Checked;
            if (remoteselectionbutton.Checked) InO.GetRemoteSelectionsOpt(0).StartFlow(); else InO.GetRemoteSelectionsOpt(0).StopFlow();
            this.layoutControlItem15.Text = remoteselectionbutton.Checked ? "Running..." : "Stopped. ";
            remoteselectionbutton.Text = remoteselectionbutton.Checked ? "Stop Service" : "Start Service";
        }

        /// <summary>
        /// The close is always cancelled, so docked panels are never closed. An auto-hidden panel
        /// is collapsed at once instead, and any other panel just stays visible.
        /// </summary>
        private void DockPanel_ClosingPanel(object sender, DevExpress.XtraBars.Docking.DockPanelCancelEventArgs e)
        {
            if (e.Panel.Visibility == DevExpress.XtraBars.Docking.DockVisibility.AutoHide)
            {
                e.Panel.HideImmediately();
            }
            e.Cancel = true;
        }

        private void barStaticItem2_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            FlushDlogs();
            // The year is padded to four digits and the month and day to two, so the file opened
            // is "dlog" plus eight digits and ".txt", resolved against the working directory.
            string fn = Form1.selected_date.Year.ToString("0000") + Form1.selected_date.Month.ToString("00") + Form1.selected_date.Day.ToString("00");
            System.Diagnostics.Process.Start("dlog" + fn + ".txt");
        }

        private void barStaticItem1_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            System.Diagnostics.Process.Start(Settings1.Default.BETFAIR_CHARGES_LINK);
        }

        private void auditformitem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            new AuditForm().Show();
        }

        private void bbiResetKeptWallet_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {


            // The wallet changes only on OK. KEPT_BOT_WALLET is overwritten with the current
            // VIRTUAL_WALLET_UK value.
            if (XtraMessageBox.Show("Are you sure you want to reset virtual wallet?", "Warning", MessageBoxButtons.OKCancel) == System.Windows.Forms.DialogResult.OK)
            {
                InO.BetOpt.KEPT_BOT_WALLET = InO.BetOpt.VIRTUAL_WALLET_UK;
            }                                    
        }

        protected override void Dispose(bool disposing)
        {
            // The designer's components container is disposed only on an explicit dispose, not
            // from a finalizer. The base form then releases its own resources.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

    }
}

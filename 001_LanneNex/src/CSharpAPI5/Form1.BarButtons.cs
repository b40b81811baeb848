/*
 * Ribbon and grid event handlers for the main window. Most ribbon buttons wrap an older menu
 * handler: they call it with null arguments inside a try/catch that logs any error through
 * Utilities.Exc. The others open log files in floating panels and export the main grid to XLS or
 * PDF, changing for the time of the export how it expands or sizes rows. They also save or restore
 * the dock layout and toggle the duplex service client. The last group fills the remote-selections
 * grid with a market picker for each row and turns the picks into imported selections.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraBars;
using System.Diagnostics;
using System.Management;
using System.Drawing;
using System.Reflection;
using System.Collections;
using System.IO;
using DevExpress.XtraRichEdit;
using System.Windows.Automation;
using CSharpAPI5.Utils;
using System.ServiceModel;
using System.Collections.Concurrent;
using DevExpress.Skins;
using LanneNex;
using DevExpress.Xpo;
using DevExpress.LookAndFeel;
using DevExpress.XtraCharts;
using Api_ng_sample_code.TO;
using System.Data.SqlServerCe;

namespace CSharpAPI5
{
    public partial class Form1 : DevExpress.XtraBars.Ribbon.RibbonForm
    {
        #region barbuttons

        /// <summary>
        /// The log name is built from the current date suffix and resolved against the working
        /// directory; if the file is missing, the read fails and the error is logged.
        /// </summary>
        private void barButtonItem8_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                var fileName = "dlog" + Utilities.GetDateSuffix() + ".txt";
               openFileInDockPanel(fileName);
            }
            catch (Exception ex)
            {
                Utilities.Exc(ex);
            }
        }

        /// <summary>
        /// Reads the whole file at once into a memo that fills a new floating dock panel; each call
        /// adds another panel instead of reusing one.
        /// </summary>
        private void openFileInDockPanel(string filename)
        {
            try
            {
                var memoedit = new DevExpress.XtraEditors.MemoEdit()
                {
                    Lines = File.ReadAllLines(filename),
                    Dock = DockStyle.Fill
                };
                var dockPanel1 = dockManager1.AddPanel(DevExpress.XtraBars.Docking.DockingStyle.Float);
                dockPanel1.Controls.Add(memoedit);
            }
            catch (Exception ex)
            {
                Utilities.Exc(ex);
            }
        }

        /// <summary>
        /// Refits every column to its content whenever the grid is resized.
        /// </summary>
        private void mainGrid_Resize(object sender, EventArgs e)
        {
            try
            {
                maingridviewstatic().BestFitColumns();
            }
            catch (Exception ex)
            {
                Utilities.Exc(ex);
            }
        }

        /// <summary>
        /// Also called directly by the detailed Excel export below, with null arguments, which this
        /// handler never reads.
        /// </summary>
        private void exporttoexcel_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                 
                Utilities.ExportGridTo((DevExpress.XtraGrid.Views.Grid.GridView)maingridviewstatic(), null, Utilities.ExportFileType.XLS, true, false);
            }
            catch (Exception ex)
            {
                Utilities.Exc(ex);
            }
        }
        
        /// <summary>
        /// Expands the master row of each data row. BeginUpdate stops redrawing, and the finally
        /// makes sure EndUpdate runs, so the view is not left frozen after an exception.
        /// </summary>
        public void ExpandAllRows(DevExpress.XtraGrid.Views.Grid.GridView View)
        {
            View.BeginUpdate();
            try
            {
                int RowCount = View.DataRowCount;
                for (int i = 0; i < RowCount; i++)
                    View.SetMasterRowExpanded(i, true);
            }
            finally
            {
                View.EndUpdate();
            }
        }
        /// <summary>
        /// Export with matched bets as detail rows. Master view mode is turned on and all rows are
        /// expanded, and the two handlers limit the detail to the matched-bets relation and project
        /// its rows. The export then runs through exporttoexcel_ItemClick. Afterwards master view
        /// mode is switched off and the expanding handler is unhooked.
        /// </summary>
        private void excelBarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                maingridviewst.OptionsDetail.EnableMasterViewMode = true;
                ExpandAllRows(maingridviewst);
                maingridviewst.MasterRowExpanding += maingridviewst_MasterRowExpanding;
                maingridviewst.MasterRowGetChildList += maingridviewst_MasterRowGetChildList;
                mainGridView.BestFitColumns();
                exporttoexcel_ItemClick(null, null);
                maingridviewst.OptionsDetail.EnableMasterViewMode = false;
                maingridviewst.MasterRowExpanding -= maingridviewst_MasterRowExpanding;
                
                mainGridView.BestFitColumns();
            }
            catch (Exception ex)
            {
                Utilities.Exc(ex);
            }
        }

        /// <summary>
        /// For the matchedbets relation, compared without regard to case, the detail list is
        /// replaced by anonymous rows of six fields, so the detail grid shows only those columns.
        /// </summary>
        void maingridviewst_MasterRowGetChildList(object sender, DevExpress.XtraGrid.Views.Grid.MasterRowGetChildListEventArgs e)
        {
            if (maingridviewst.GetRelationName(e.RowHandle, e.RelationIndex).ToLower() == "matchedbets")
            {
                BFMarket bfm = maingridviewstatic().GetRow(e.RowHandle) as BFMarket;
                if (bfm.Bets != null)
                {
                    e.ChildList = (IList)bfm.MatchedBets.Select(p => new { p.SelectionName, p.Type, p.Size, p.Price, p.Status,p.Pl}).ToList();
                }
            }
        }

        /// <summary>
        /// Any other relation is refused, so only matched bets can appear as detail.
        /// </summary>
        void maingridviewst_MasterRowExpanding(object sender, DevExpress.XtraGrid.Views.Grid.MasterRowCanExpandEventArgs e)
        {
            if (maingridviewst.GetRelationName(e.RowHandle, e.RelationIndex).ToLower() != "matchedbets")
                e.Allow = false;

        }

        /// <summary>
        /// BFMarket.OUTPUT_EXPORT is a static flag shared by all market rows. It is raised,
        /// together with the row-height handler, only for the PDF export. Both are then undone and
        /// the columns are refitted.
        /// </summary>
        private void pdfBarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                LanneNex.BFMarket.OUTPUT_EXPORT = true;
                mainGridView.CalcRowHeight += new DevExpress.XtraGrid.Views.Grid.RowHeightEventHandler(mainGridView_CalcRowHeight);                
                mainGridView.BestFitColumns();
                Utilities.ExportGridTo(maingridviewstatic(), null, Utilities.ExportFileType.PDF, true, false);
                // Removing through a new delegate instance works because delegates compare equal
                // by target and method.
                mainGridView.CalcRowHeight -= new DevExpress.XtraGrid.Views.Grid.RowHeightEventHandler(mainGridView_CalcRowHeight);
                LanneNex.BFMarket.OUTPUT_EXPORT = false;
                mainGridView.BestFitColumns();
            }
            catch (Exception ex)
            {
                Utilities.Exc(ex);
            }
        }


        #endregion


       
        /// <summary>
        /// The caption is the only state read here: exactly "Stopped" starts the bot and any other
        /// text stops it, so the caption must follow the running state.
        /// </summary>
        private void StartButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                if (e.Item.Caption == "Stopped")
                {
                    StartButton_Click(null, null);
                }
                else
                {
                    StopButton_Click(null, null);
                }
            }
            catch (Exception ex)
            {
                Utilities.Exc(ex);
            }
        }

        /// <summary>
        /// Only the Options button acts. It moves OptionsDockPanel into the first root panel docked
        /// on the right and makes it fill that panel; with no such panel nothing changes. The other
        /// buttons have empty branches.
        /// </summary>
        private void ViewButtons_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                if (e.Item == OptionsBarButtonItem)
                {
                    var docPanel = dockManager1.RootPanels.Cast<DevExpress.XtraBars.Docking.DockPanel>().ToList().Find(p => p.Dock == DevExpress.XtraBars.Docking.DockingStyle.Right);
                    if (docPanel != null)
                    {
                        docPanel.Controls.Add(OptionsDockPanel);
                        OptionsDockPanel.Dock = DevExpress.XtraBars.Docking.DockingStyle.Fill;
                    }
                }
                else if (e.Item == SelectionsBarButtonItem)
                {
                    
                }
                else if (e.Item == MarketEventsBarButtonItem)
                {
                   
                }
                else if (e.Item == ReasonsBarButtonItem)
                {
                    
                }
                else if (e.Item == BetsBarButtonItem)
                {
                   
                }
            }
            catch (Exception ex)
            {
                Utilities.Exc(ex);
            }
        }

        /// <summary>
        /// Loads DefaultLayout.xml from the executable's folder; if the file is absent, the current
        /// layout is kept.
        /// </summary>
        private void RestoreDefaultLayout()
        {
            try
            {
                string path = Path.GetDirectoryName(Application.ExecutablePath) + "\\DefaultLayout.xml";
                if (File.Exists(path))
                    dockManager1.RestoreLayoutFromXml(path);
            }
            catch (Exception ex)
            {
                Utilities.Exc(ex);
            }
        }

        private void RestoreViewsBarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            RestoreDefaultLayout();
        }

        /// <summary>
        /// Writes the current layout to DefaultLayout2.xml beside the executable, but only over a
        /// file that already exists; this is not the file RestoreDefaultLayout reads.
        /// </summary>
        private void barButtonItem3_ItemClick_1(object sender, ItemClickEventArgs e)
        {
            try
            {
                string path = Path.GetDirectoryName(Application.ExecutablePath) + "\\DefaultLayout2.xml";
                if (File.Exists(path))
                    dockManager1.SaveLayoutToXml(path);
            }
            catch (Exception ex)
            {
                Utilities.Exc(ex);
            }
        }

        /// <summary>
        /// Adds one entry for each installed skin; calling it again adds the names a second time.
        /// </summary>
        void popuplateSkinCombo()
        {
            try
            {
                foreach (SkinContainer cnt in DevExpress.Skins.SkinManager.Default.Skins)
                {
                    repositoryItemComboBox2.Items.Add(cnt.SkinName);
                }
            }
            catch (Exception ex)
            {
                Utilities.Exc(ex);
            }
        }

        /// <summary>
        /// Like the wrappers below, this passes a null sender and null arguments to the older menu
        /// handler, so those handlers must use neither.
        /// </summary>
        private void launchNewInstanceBarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                createNewInstanceButton_Click(null,null);
            }
            catch (Exception ex)
            {
                Utilities.Exc(ex);
            }
        }

        private void saveSettingsBarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                saveToolStripMenuItem_Click(null,null);
            }
            catch (Exception ex)
            {
                Utilities.Exc(ex);
            }
        }

        private void loadSettingsBarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                loadToolStripMenuItem_Click(null,null);
            }
            catch (Exception ex)
            {
                Utilities.Exc(ex);
            }
        }

        private void renameBarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                renameInstanceToolStripMenuItem_Click(null, null);
            }
            catch (Exception ex)
            {
                Utilities.Exc(ex);
            }
        }

        private void importSelectionsBarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                // Hosts a new ImportForm in an 800 by 600 shadowed window centred on its parent;
                // ShowDialog blocks until the user closes it.
                var form = new XtraFormShadow();
                form.Text = "Import selections";
                var importform = new ImportForm();
                importform.Dock = DockStyle.Fill;
                form.Controls.Add(importform);
                form.Size = new System.Drawing.Size(800, 600);
                form.StartPosition = FormStartPosition.CenterParent;
                form.ShowDialog();
            }
            catch (Exception ex)
            {
                Utilities.Exc(ex);
            }
        
        }

        private void exportSelectionsBarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                exportToolStripMenuItem_Click(null, null);
            }
            catch (Exception ex)
            {
                Utilities.Exc(ex);
            }
        }
        private void timezoneBarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                
            }
            catch (Exception ex)
            {
                Utilities.Exc(ex);
            }
        }

        private void barButtonItem10_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                createDebugginInfoToolStripMenuItem_Click(null, null);
            }
            catch (Exception ex)
            {
                Utilities.Exc(ex);
            }
        }

        private void barButtonItem11_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                openApplicationDataDirectoryToolStripMenuItem_Click(null, null);
            }
            catch (Exception ex)
            {
                Utilities.Exc(ex); ;
            }
        }

        private void barButtonItem12_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                manualToolStripMenuItem_Click(null, null);
            }
            catch (Exception ex)
            {
                Utilities.Exc(ex);
            }
        }

        private void barButtonItem13_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                supportToolStripMenuItem_Click(null, null);
            }
            catch (Exception ex)
            {
                Utilities.Exc(ex);
            }
        }

        private void registerBarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                // registrationPanel1 is an existing control. Adding it to the new form moves it
                // out of its current container, because a WinForms control has only one parent.
                var form = new XtraFormShadow();
                
                form.Controls.Add(registrationPanel1);
                registrationPanel1.Title = "Registration";
                registrationPanel1.Location = new Point(0,0);
                
                // The window size is worked out from the panel's own size.
                form.Size = new Size(registrationPanel1.Size.Width - 20, registrationPanel1.Size.Height + 33);
                form.StartPosition = FormStartPosition.CenterScreen;
                form.FormBorderStyle = FormBorderStyle.FixedToolWindow;
                form.ShowDialog();
            }
            catch (Exception ex)
            {
                Utilities.Exc(ex);
            }
        }

        /// <summary>
        /// Shows the cell value as text when it is an int, and "0" for anything else, including
        /// null.
        /// </summary>
        private void repositoryItemProgressBar2_CustomDisplayText(object sender, DevExpress.XtraEditors.Controls.CustomDisplayTextEventArgs e)
        {
            try
            {
                e.DisplayText = (e.Value is int) ? (((int)e.Value).ToString()) : ("0");
            }
            catch (Exception ex)
            {
                Utilities.Exc(ex);
            }
        }

        private void openViewsBarButtonItem_ItemClick(object sender, ItemClickEventArgs e)
        {

        }

        private void ntpBarStaticItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {

                l_ntpsync_Click(null, null);
            }
            catch (Exception ex)
            {
                Utilities.Exc(ex);
            }
        }

        /// <summary>
        /// Unchecking closes the current client, if there is one, behind a wait form; checking
        /// builds a new client through InitService.
        /// </summary>
        private void serviceCheckItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                if (!serviceCheckItem.Checked)
                {
                    // This if controls the whole try/finally, so with no client the caption is
                    // left as it is. With a client, the finally closes the wait form and clears
                    // the caption even if Close throws, and that error then reaches the outer
                    // catch.
                    if (serviceclient!=null)
                    try
                    {
                        OpenWaitForm();
                        serviceclient.Close();
                    }
                    finally
                    {
                        CloseWaitForm();
                        serviceCodeStaticItem.Caption = "";
                    }
                }
                else
                {
                    InitService();
                }
            }
            catch (Exception ex)
            {
                Utilities.Exc(ex);
            }

        }
        /// <summary>
        /// Replaces the duplex client. Any existing client is closed first, and a new one is
        /// created with an InstanceContext that sends service callbacks to a CallbackHandler; Init
        /// then registers serviceclientcode. The caption shows that code only after Init returns,
        /// so a failure leaves it empty, and the finally closes the wait form in either case.
        /// </summary>
        void InitService()
        {
            try
            {
                OpenWaitForm();
                serviceCodeStaticItem.Caption = "";
                if (serviceclient != null)
                    serviceclient.Close();
                var instanceContext = new InstanceContext(new CallbackHandler());
                serviceclient = new DuplexClient(instanceContext);
                serviceCodeStaticItem.Caption = "";
                serviceclient.Init(serviceclientcode);
                serviceCodeStaticItem.Caption = serviceclientcode;
            }
            catch (Exception ex)
            {
                Utilities.Exc(ex);
            }
            finally
            { CloseWaitForm(); }
        }

        /// <summary>
        /// Opens a page address for the focused selection with the system's default handler. The
        /// address is built from the market's first hierarchy name, its exchange id, the market id
        /// and the selection id; a first name of "Horse Racing", for example, becomes
        /// "horse-racing". Nothing opens when no row is focused, the flag is off, or the market or
        /// its names are missing.
        /// </summary>
        private void barButtonItem12_ItemClick_1(object sender, ItemClickEventArgs e)
        {
            try
            {
                if (selectionsGrid.MainView as DevExpress.XtraGrid.Views.Grid.GridView == null)
                    return;
                var bf = (selectionsGrid.MainView as DevExpress.XtraGrid.Views.Grid.GridView).GetFocusedRow() as LanneNex.Selections;
                if (bf!=null)
                {
                    if (betfair.Value)
                    {
                        // Finds the market by id in the main grid's data source.
                        var market = (maingridviewstatic().DataSource as List<BFMarket>).Find(p => bf.MarketID ==p.MarketId);
                        if (market!=null)
                        if (market.NamesHier!=null && market.NamesHier.Length>0)
                        Process.Start(string.Format("http://sports.betfair.com/{2}/marketactivity?id={3}.{0}&selectionId={1}", bf.MarketID, bf.selectionId, market.NamesHier[0].ToLower().Replace(" ", "-"), market.ExchangeID));
                    }
                }
            }
            catch (Exception ex)
            {
                Utilities.Exc(ex);
            }
        }

        /// <summary>
        /// Shows popupMenu4 at the mouse for row menus on data rows only; negative row handles,
        /// such as group rows, get no menu.
        /// </summary>
        private void selectionsGridView_PopupMenuShowing(object sender, DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventArgs e)
        {
            try
            {
                if (e.MenuType == DevExpress.XtraGrid.Views.Grid.GridMenuType.Row)
                {


                    if (e.HitInfo.RowHandle >= 0)
                    {
                        popupMenu4.ShowPopup(Control.MousePosition);
                    }
                }
            }
            catch (Exception ex)
            {
                CSharpAPI5.Utils.Utilities.Exc(ex);
            }
        }


        /// <summary>
        /// Fills the remote-selections grid from the current shared data.
        /// </summary>
        public void remoteSelectionsGridControl_Load(object sender, EventArgs e)
        {
            ApplySelectionsOnGrid(remoteSelectionsGridControl, RemoteSelectionsCommon.Current);
        }
        /// <summary>
        /// Binds remote-selection rows to a grid with one editable column, Matches, where each row
        /// picks one of its candidate markets. Grid row handles are used directly as indexes into
        /// rsdata.Rows, so the grid must keep the rows in that order. With null or empty data
        /// nothing is rebound, but the columns other than Matches are still refitted.
        /// </summary>
        public void ApplySelectionsOnGrid(DevExpress.XtraGrid.GridControl gridc, RSData rsdata)
        {
            if (rsdata != null)
            {
                if (rsdata.Rows != null && rsdata.Rows.Count > 0)
                {
                    // GenerateData builds the display objects and ToDataSource turns them into the
                    // grid's list; the columns are created from that list.
                    var displayData = DataSourceCreator.ToDataSource(rsdata.GenerateData());
                    ((gridc.MainView as DevExpress.XtraGrid.Views.Grid.GridView)).PopulateColumns(displayData);
                    (gridc.MainView as DevExpress.XtraGrid.Views.Grid.GridView).Columns.ColumnByFieldName("Matches").ColumnEdit = repositoryItemGridLookUpEdit1;

                    // The lookup stores a market id as the cell value and shows the market name.
                    repositoryItemGridLookUpEdit1.ValueMember = "MarketId";
                    repositoryItemGridLookUpEdit1.DisplayMember = "MarketName";
                    repositoryItemGridLookUpEdit1.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
                    (gridc.MainView as DevExpress.XtraGrid.Views.Grid.GridView).Columns.ColumnByFieldName("Matches").View.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowAlways;
                    (from DevExpress.XtraGrid.Columns.GridColumn p in (gridc.MainView as DevExpress.XtraGrid.Views.Grid.GridView).Columns
                     select p).ToList().ForEach(p => p.OptionsColumn.AllowEdit = p.FieldName == "Matches");
                    // Gives each visible Matches cell its own clone of the lookup editor. The
                    // clone is bound to that row's candidates, hides the two id columns and shows
                    // start times as day, month, year, hours and minutes.
                    DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventHandler OnCustomRowCellEdit = (s4, e4) =>
                    {
                        if (((DevExpress.XtraGrid.Views.Grid.GridView)gridc.MainView).IsRowVisible(e4.RowHandle) == DevExpress.XtraGrid.Views.Grid.RowVisibleState.Hidden)
                            return;
                        if (e4.Column.FieldName == "Matches")
                        {
                            if (rsdata != null)
                            {
                                if (rsdata.Rows.Count > e4.RowHandle)
                                {
                                    RSRow rsrow = rsdata.Rows[e4.RowHandle];
                                    var fixedepo = repositoryItemGridLookUpEdit1.Clone() as DevExpress.XtraEditors.Repository.RepositoryItemGridLookUpEdit;
                                    fixedepo.DataSource = rsrow.ResultRow.SelectionInMarket;
                                    fixedepo.PopulateViewColumns();
                                    fixedepo.View.Columns["MarketId"].Visible = false;
                                    fixedepo.View.Columns["SelectionId"].Visible = false;
                                    fixedepo.View.Columns["StartTime"].DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
                                    fixedepo.View.Columns["StartTime"].DisplayFormat.FormatString = "dd/MM/yyyy HH:mm";
                                    // The button shows the row's state: Combo once the user has
                                    // picked, Delete when there is more than one candidate, and
                                    // Plus otherwise.
                                    if (rsrow.UserSelection != null)
                                    {
                                        fixedepo.Buttons[0].Kind = DevExpress.XtraEditors.Controls.ButtonPredefines.Combo;
                                    }
                                    else
                                        if (rsrow.ResultRow.Selection != null && rsrow.ResultRow.Selection.Count > 1)
                                        {
                                            fixedepo.Buttons[0].Kind = DevExpress.XtraEditors.Controls.ButtonPredefines.Delete;
                                        }
                                        else
                                        {
                                            fixedepo.Buttons[0].Kind = DevExpress.XtraEditors.Controls.ButtonPredefines.Plus;
                                        }

                                    // Removing before adding leaves exactly one OnReset
                                    // subscription on the clone.
                                    fixedepo.ButtonClick -= OnReset;
                                    fixedepo.ButtonClick += OnReset;
                                    // The editor already assigned to the cell is disposed before
                                    // the clone takes its place.
                                    if (e4.RepositoryItem != null)
                                        e4.RepositoryItem.Dispose();
                                    e4.RepositoryItem = fixedepo;
                                }
                            }
                        }
                    };
                    (gridc.MainView as DevExpress.XtraGrid.Views.Grid.GridView).CustomRowCellEdit -= OnCustomRowCellEdit;
                    (gridc.MainView as DevExpress.XtraGrid.Views.Grid.GridView).CustomRowCellEdit += OnCustomRowCellEdit;




                    // Runs while a value is being edited, for any column. A null value clears the
                    // row's pick, and an int picks the first candidate whose MarketID equals it;
                    // if no candidate matches, the pick is left null. Values of other types are
                    // ignored.
                    DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler OnCellChangeValue = (sender1, e1) =>
                    {
                        if (e1.Value==null || e1.Value is int)
                        {
                            if (e1.RowHandle < rsdata.Rows.Count) 
                            {
                                var form = rsdata.Rows[e1.RowHandle];
                                if (form.ResultRow.Selection==null)
                                    return;
                                form.UserSelection = e1.Value==null?null:(from LanneNex.Selections p in form.ResultRow.Selection
                                                          where p.MarketID == (int)e1.Value
                                                          select p).ToList().FirstOrDefault();

                            }
                        }
                    };
                    (gridc.MainView as DevExpress.XtraGrid.Views.Grid.GridView).CellValueChanging-= OnCellChangeValue;
                    (gridc.MainView as DevExpress.XtraGrid.Views.Grid.GridView).CellValueChanging += OnCellChangeValue;



                    // Sets the Matches cell text. A real pick shows the matching market's local
                    // start date, market name and selection name, and the AfterDueTime marker
                    // shows "Unavailable". With no pick the candidate count is shown, so three
                    // candidates give "(3 matches)" and a null list gives "(0 matches)".
                    DevExpress.XtraGrid.Views.Base.CustomColumnDisplayTextEventHandler OnCustomDIsplayText = (s0, e0) =>
                    {
                        int listSourceRowIndex = e0.ListSourceRowIndex;
                        if (((DevExpress.XtraGrid.Views.Grid.GridView)gridc.MainView).IsRowVisible(listSourceRowIndex) == DevExpress.XtraGrid.Views.Grid.RowVisibleState.Hidden)
                            return;
                        if (e0.Column.FieldName == "Matches")
                        {

                            if (rsdata.Rows.Count > e0.ListSourceRowIndex)
                            {
                                RSRow sel = rsdata.Rows[e0.ListSourceRowIndex];
                                if (sel.UserSelection!=null && !((object)sel.UserSelection is RemoteSelectionsCommon.AfterDueTime))
                                {
                                    var match = sel.ResultRow.Market.Find(p=> p.MarketId == sel.UserSelection.MarketID);
                                    e0.DisplayText = match.LocalStartDate +" "+ match.MarketName + " " + sel.UserSelection.selectionName;
                                }
                                else if ((object)sel.UserSelection is RemoteSelectionsCommon.AfterDueTime)
                                    e0.DisplayText = "Unavailable";
                                else
                                    e0.DisplayText = sel == null || sel.ResultRow.Selection == null ? "(0 matches)" : "(" + sel.ResultRow.Selection.Count + " matches)";
                            }
                        }
                    };
                    (gridc.MainView as DevExpress.XtraGrid.Views.Grid.GridView).CustomColumnDisplayText -= OnCustomDIsplayText;
                    (gridc.MainView as DevExpress.XtraGrid.Views.Grid.GridView).CustomColumnDisplayText += OnCustomDIsplayText;
                    // Clearing the source first makes the grid drop its old binding before the new
                    // list is attached.
                    gridc.DataSource = null;
                    gridc.DataSource = displayData;


                }
            }
            (from DevExpress.XtraGrid.Columns.GridColumn p in (gridc.MainView as DevExpress.XtraGrid.Views.Grid.GridView).Columns
             select p).ToList().ForEach(p => { if (p.FieldName != "Matches")p.BestFit(); });
            // Forces a full garbage collection after the grid is rebound.
            GC.Collect();

        }


        /// <summary>
        /// Imports the picks made on the remote-selections grid.
        /// </summary>
        public void simpleButton1_Click(object sender, EventArgs e)
        {
            ImportMatchesFromGrid(remoteSelectionsGridControl, RemoteSelectionsCommon.Current);
        }

        /// <summary>
        /// Collects selections row by row, passes them to UseMatchedSelections and reports how many
        /// selections it returned.
        /// </summary>
        public void ImportMatchesFromGrid(DevExpress.XtraGrid.GridControl gc, RSData rsdata)
        {
            List<Selections> selectfinal = new List<Selections>();
            // Grid row i is paired with rsdata.Rows[i], so the rows must be in the same order in
            // both.
            for (int i = 0; i < ((gc.MainView as DevExpress.XtraGrid.Views.Grid.GridView)).RowCount; i++) 
            {
                object o = ((gc.MainView as DevExpress.XtraGrid.Views.Grid.GridView)).GetRow(i);
                var t = o.GetType();
                // The row objects are built at run time, so Matches is read through reflection.
                var p = t.GetProperty("Matches");
                var matches = p.GetValue(o, null);
                RSRow row = rsdata.Rows[i];
                // A positive market id adds that one candidate, if it is found. Any other value,
                // null or 0, adds every entry of Selection when SelectionInMarket is not empty.
                // For example, a row with a pick of market 12345, a row with no pick and two
                // candidates, and a row with no pick and none give 1 + 2 + 0 = 3 selections.
                if (matches is int && ((int)matches)>0)
                {
                    var select = row.ResultRow.Selection.Find(p1 => p1.MarketID == (int)matches);
                    if (select!=null)
                        selectfinal.Add(select);
                }
                else
                {
                    if (row.ResultRow.SelectionInMarket.Count>0)
                    {
                        selectfinal.AddRange(row.ResultRow.Selection);
                    }
                }

            }
            var s = UseMatchedSelections(selectfinal,rsdata,true);
            // A null result shows no message.
            if (s != null)
                DevExpress.XtraEditors.XtraMessageBox.Show(s.Count + " selections are added");
        }
        
    }
}

/*
 * Sets up part of the form's designer layout: a read-only, unsortable bets grid whose Selection
 * and Bet Id cells merge across rows, plus ribbon buttons, popup menus, status items and their
 * click handlers.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors.Repository;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Layout;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Utils;

using System.IO;
using CSharpAPI5;
using DevExpress.LookAndFeel;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using System.Security.Cryptography;
using System.Diagnostics;
using System.Collections.Generic;
using DevExpress.XtraExport;
using DevExpress.XtraPrinting;
using DevExpress.XtraPrinting.Export.Pdf;
using DevExpress.XtraTreeList;


namespace CSharpAPI5
{
    public partial class Form1 : RibbonForm
    {
        /// <summary>
        /// BeginInit and SuspendLayout run first, so the property changes below are applied as a
        /// batch. Ribbon item Ids go up to 103, so any new item needs an Id below MaxItemId (107).
        /// </summary>
        private void InitializeComponentPart2()
        {
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTimeEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bets_gridview)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bets_gridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ribbonControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenu6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenu2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenu3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenu5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemProgressBar1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemPopupContainerEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTimeEdit2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.scheduleSettingsPopupControlContainer)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ribbonStatusBar1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemProgressBar2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemPictureEdit2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEdit1.CalendarTimeProperties)).BeginInit();
            this.SuspendLayout();

            // 
            // repositoryItemCheckEdit2
            // 
            this.repositoryItemCheckEdit2.Name = "repositoryItemCheckEdit2";
            // 
            // repositoryItemTimeEdit1
            // 
            this.repositoryItemTimeEdit1.AutoHeight = false;
            this.repositoryItemTimeEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.repositoryItemTimeEdit1.Name = "repositoryItemTimeEdit1";
            // 
            // repositoryItemSpinEdit1
            // 
            this.repositoryItemSpinEdit1.AutoHeight = false;
            this.repositoryItemSpinEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.repositoryItemSpinEdit1.Name = "repositoryItemSpinEdit1";
            // 
            // bets_gridview
            // 
            this.bets_gridview.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.bets_marketid,
            this.bets_selectionId,
            this.bets_selectionName,
            this.bets_betid,
            this.bets_placeddate,
            this.bets_settleddate,
            this.bets_sp,
            this.bets_type,
            this.bets_status,
            this.bets_size,
            this.bets_price,
            this.bets_pl});

            this.bets_gridview.GridControl = this.bets_gridControl;
            this.bets_gridview.Name = "bets_gridview";
            this.bets_gridview.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
            this.bets_gridview.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
            this.bets_gridview.OptionsBehavior.AllowFixedGroups = DevExpress.Utils.DefaultBoolean.False;
            this.bets_gridview.OptionsBehavior.Editable = false;
            this.bets_gridview.OptionsCustomization.AllowColumnMoving = false;
            this.bets_gridview.OptionsCustomization.AllowFilter = false;
            this.bets_gridview.OptionsCustomization.AllowGroup = false;
            this.bets_gridview.OptionsCustomization.AllowQuickHideColumns = false;
            this.bets_gridview.OptionsCustomization.AllowRowSizing = true;
            this.bets_gridview.OptionsCustomization.AllowSort = false;
            this.bets_gridview.OptionsFilter.AllowFilterEditor = false;
            this.bets_gridview.OptionsMenu.EnableColumnMenu = false;
            this.bets_gridview.OptionsMenu.EnableFooterMenu = false;
            this.bets_gridview.OptionsMenu.EnableGroupPanelMenu = false;
            this.bets_gridview.OptionsMenu.ShowAutoFilterRowItem = false;
            this.bets_gridview.OptionsMenu.ShowSplitItem = false;
            this.bets_gridview.OptionsPrint.ShowPrintExportProgress = false;
            this.bets_gridview.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.bets_gridview.OptionsSelection.UseIndicatorForSelection = false;
            this.bets_gridview.OptionsView.AllowCellMerge = true;
            this.bets_gridview.OptionsView.RowAutoHeight = true;
            this.bets_gridview.OptionsView.ShowGroupPanel = false;
            this.bets_gridview.RowCellStyle += new DevExpress.XtraGrid.Views.Grid.RowCellStyleEventHandler(this.bets_gridview_RowCellStyle);
            this.bets_gridview.RowStyle += new DevExpress.XtraGrid.Views.Grid.RowStyleEventHandler(this.bets_gridview_RowStyle);

            this.bets_marketid.Caption = "bets_marketid";
            this.bets_marketid.FieldName = "MarketId";
            this.bets_marketid.Name = "bets_marketid";
            this.bets_marketid.OptionsColumn.AllowEdit = false;
            this.bets_marketid.OptionsColumn.AllowMove = false;
            this.bets_marketid.OptionsColumn.AllowSort = DefaultBoolean.False;

            this.bets_selectionId.Caption = "bets_selectionId";
            this.bets_selectionId.FieldName = "SelectionId";
            this.bets_selectionId.Name = "bets_selectionId";
            this.bets_selectionId.OptionsColumn.AllowEdit = false;
            this.bets_selectionId.OptionsColumn.AllowMove = false;
            this.bets_selectionId.OptionsColumn.AllowSort = DefaultBoolean.False;

            this.bets_selectionName.Caption = "Selection";
            this.bets_selectionName.FieldName = "SelectionName";
            this.bets_selectionName.Name = "bets_selectionName";
            this.bets_selectionName.OptionsColumn.AllowEdit = false;
            this.bets_selectionName.OptionsColumn.AllowMerge = DefaultBoolean.True;
            this.bets_selectionName.OptionsColumn.AllowMove = false;
            this.bets_selectionName.OptionsColumn.AllowSort = DefaultBoolean.False;
            this.bets_selectionName.Visible = true;
            this.bets_selectionName.VisibleIndex = 0;

            this.bets_betid.Caption = "Bet Id";
            this.bets_betid.FieldName = "BetId";
            this.bets_betid.Name = "bets_betid";
            this.bets_betid.OptionsColumn.AllowEdit = false;
            this.bets_betid.OptionsColumn.AllowMerge = DefaultBoolean.True;
            this.bets_betid.OptionsColumn.AllowMove = false;
            this.bets_betid.OptionsColumn.AllowSort = DefaultBoolean.False;
            this.bets_betid.Visible = true;
            this.bets_betid.VisibleIndex = 1;

            this.bets_placeddate.Caption = "Date/Time Placed";
            this.bets_placeddate.DisplayFormat.FormatString = "T";
            this.bets_placeddate.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.bets_placeddate.FieldName = "LocalPlacedDate";
            this.bets_placeddate.Name = "bets_placeddate";
            this.bets_placeddate.Visible = true;
            this.bets_placeddate.VisibleIndex = 2;

            this.bets_settleddate.Caption = "Date/Time Settled";
            this.bets_settleddate.DisplayFormat.FormatString = "T";
            this.bets_settleddate.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.bets_settleddate.FieldName = "LocalSettledDate";
            this.bets_settleddate.Name = "bets_settleddate";
            this.bets_settleddate.Visible = true;
            this.bets_settleddate.VisibleIndex = 3;

            this.bets_sp.Caption = "SP";
            this.bets_sp.FieldName = "IsBSPBet";
            this.bets_sp.Name = "bets_sp";
            this.bets_sp.Visible = true;
            this.bets_sp.VisibleIndex = 4;

            this.bets_type.Caption = "Type";
            this.bets_type.FieldName = "Type";
            this.bets_type.Name = "bets_type";
            this.bets_type.OptionsColumn.AllowEdit = false;
            this.bets_type.OptionsColumn.AllowMerge = DefaultBoolean.False;
            this.bets_type.OptionsColumn.AllowMove = false;
            this.bets_type.OptionsColumn.AllowSort = DefaultBoolean.False;
            this.bets_type.Visible = true;
            this.bets_type.VisibleIndex = 5;

            this.bets_status.Caption = "Status";
            this.bets_status.FieldName = "Status";
            this.bets_status.Name = "bets_status";
            this.bets_status.OptionsColumn.AllowEdit = false;
            this.bets_status.OptionsColumn.AllowMerge = DefaultBoolean.False;
            this.bets_status.OptionsColumn.AllowMove = false;
            this.bets_status.OptionsColumn.AllowSort = DefaultBoolean.False;
            this.bets_status.Visible = true;
            this.bets_status.VisibleIndex = 6;

            this.bets_size.Caption = "Size";
            this.bets_size.DisplayFormat.FormatString = "n2";
            this.bets_size.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.bets_size.FieldName = "Size";
            this.bets_size.Name = "bets_size";
            this.bets_size.OptionsColumn.AllowEdit = false;
            this.bets_size.OptionsColumn.AllowMerge = DefaultBoolean.False;
            this.bets_size.OptionsColumn.AllowMove = false;
            this.bets_size.OptionsColumn.AllowSort = DefaultBoolean.False;
            this.bets_size.Visible = true;
            this.bets_size.VisibleIndex = 7;

            this.bets_price.Caption = "Price";
            this.bets_price.DisplayFormat.FormatString = "n2";
            this.bets_price.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.bets_price.FieldName = "Price";
            this.bets_price.Name = "bets_price";
            this.bets_price.OptionsColumn.AllowEdit = false;
            this.bets_price.OptionsColumn.AllowMerge = DefaultBoolean.False;
            this.bets_price.OptionsColumn.AllowMove = false;
            this.bets_price.OptionsColumn.AllowSort = DefaultBoolean.False;
            this.bets_price.Visible = true;
            this.bets_price.VisibleIndex = 8;

            this.bets_pl.Caption = "Profit/Loss";
            this.bets_pl.DisplayFormat.FormatString = "n2";
            this.bets_pl.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.bets_pl.FieldName = "Pl";
            this.bets_pl.Name = "bets_pl";
            this.bets_pl.OptionsColumn.AllowEdit = false;
            this.bets_pl.OptionsColumn.AllowMerge = DefaultBoolean.False;
            this.bets_pl.OptionsColumn.AllowMove = false;
            this.bets_pl.OptionsColumn.AllowSort = DefaultBoolean.False;
            this.bets_pl.Visible = true;
            this.bets_pl.VisibleIndex = 9;
            // 
            // bets_gridControl
            // 
            this.bets_gridControl.Cursor = System.Windows.Forms.Cursors.Default;
            this.bets_gridControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.bets_gridControl.Location = new System.Drawing.Point(0, 0);
            this.bets_gridControl.MainView = this.bets_gridview;
            this.bets_gridControl.MenuManager = ribbonControl1;
            this.bets_gridControl.Name = "bets_gridControl";
            this.bets_gridControl.Size = new System.Drawing.Size(468, 147);
            this.bets_gridControl.TabIndex = 0;
            this.bets_gridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.bets_gridview});
            // 
            // ribbonControl1
            // 
            this.ribbonControl1.ExpandCollapseItem.Id = 0;
            this.ribbonControl1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.ribbonControl1.ExpandCollapseItem,
            this.ExitButtonItem,
            this.loadMarketsButtonItem,
            this.filterMarketsButtonItem,
            this.barButtonItem1,
            this.barButtonItem2,
            this.selectallButtonItem,
            this.barButtonItem4,
            this.MenuPathBarButtonItem,
            this.barButtonGroup1,
            this.barButtonItem5,
            this.cpuusageprogress_barItem,
            this.version_barItem,
            this.instancename_barItem,
            this.ramusage_barItem,
            this.iousage_barItem,
            this.serverstatus_barItem,
            this.schedulereload_barItem,
            this.losseswins_barItem,
            this.loading_barItem,
            this.removemarketCheckItem,
            this.openmarketinbrowser,
            this.barButtonItem6,
            this.barButtonItem7,
            this.removemarkeatBarButtonItem,
            this.exporttoexcel,
            this.barButtonGroup2,
            this.excelBarButtonItem,
            this.pdfBarButtonItem,
            this.StartButtonItem,
            this.SimulationButtonItem,
            this.barButtonItem8,
            this.accountFundsBarEditItem,
            this.accountFundsAUBarEditItem,
            this.exposureBarEditItem,
            this.walletBarEditItem,
            this.NEXT_STAKEBarEditItem,
            this.NEXT_STAKEAUBarEditItem,
            this.dateTimeBarEditItem,
            this.timeBarEditItem,
            this.openViewsBarButtonItem,
            this.OptionsBarButtonItem,
            this.SelectionsBarButtonItem,
            this.BetsBarButtonItem,
            this.ReasonsBarButtonItem,
            this.MarketEventsBarButtonItem,
            this.RestoreViewsBarButtonItem,
            this.barButtonItem3,
            this.showAlertBarButtonItem,
            this.timecounterBarEditItem,
            this.barButtonItem9,
            this.launchNewInstanceBarButtonItem,
            this.saveSettingsBarButtonItem,
            this.loadSettingsBarButtonItem,
            this.renameBarButtonItem,
            this.importSelectionsBarButtonItem,
            this.exportSelectionsBarButtonItem,
            this.barButtonItem10,
            this.barButtonItem11,
            this.manualBarButtonItem,
            this.SupportBarButtonItem,
            this.registerBarButtonItem,
            this.timezonesBarEditItem,
            this.ntpBarStaticItem,
            this.reviewHistoryBarEditItem,
            this.requestsPSbarEditItem,
            this.serviceCheckItem,
            this.serviceCodeStaticItem,
            this.barButtonItem12,
            this.barButtonItem13,
            this.ribbonGalleryBarItem1,
            this.barStaticItem1,
            this.barStaticItem2,
            this.auditformitem,
            this.barButtonItem14,
            this.barButtonItem15,
            this.bettypeitem,
            this.bbiMinimizeToTray,
            this.bbiResetKeptWallet});

            this.ribbonControl1.Location = new System.Drawing.Point(0, 0);
            this.ribbonControl1.MaxItemId = 107;
            this.ribbonControl1.Name = "ribbonControl1";
            this.ribbonControl1.Pages.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPage[] {
            this.ribbonPage2,
            this.ribbonPage1,
            this.instanceRibbonPage,
            this.ToolsRibbonPage
            });
            this.ribbonControl1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemComboBox1,
            this.repositoryItemProgressBar1,
            this.repositoryItemTextEdit1,
            this.repositoryItemTextEdit2,
            this.repositoryItemTextEdit3,
            this.repositoryItemTextEdit4,
            this.repositoryItemTextEdit5,
            this.repositoryItemTextEdit6,
            this.repositoryItemPopupContainerEdit1,
            this.repositoryItemTimeEdit2,
            this.repositoryItemTextEdit7,
            this.repositoryItemTextEdit8,
            this.repositoryItemComboBox2,
            this.repositoryItemTextEdit9,
            this.repositoryItemComboBox3,
            this.repositoryItemProgressBar2,
            this.repositoryItemCheckEdit3,
            this.repositoryItemPictureEdit2,
            this.repositoryItemDateEdit1});
            this.ribbonControl1.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonControlStyle.Office2010;
            this.ribbonControl1.ShowApplicationButton = DevExpress.Utils.DefaultBoolean.False;
            this.ribbonControl1.ShowToolbarCustomizeItem = false;
            this.ribbonControl1.Size = new System.Drawing.Size(1076, 143);
            this.ribbonControl1.StatusBar = this.ribbonStatusBar1;
            this.ribbonControl1.Toolbar.ShowCustomizeItem = false;
            this.ribbonControl1.ToolbarLocation = DevExpress.XtraBars.Ribbon.RibbonQuickAccessToolbarLocation.Hidden;
            // 
            // ExitButtonItem
            // 
            this.ExitButtonItem.Caption = "Exit";
            this.ExitButtonItem.Id = 1;
            this.ExitButtonItem.Name = "ExitButtonItem";
            // 
            // loadMarketsButtonItem
            // 
            this.loadMarketsButtonItem.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.DropDown;
            this.loadMarketsButtonItem.Caption = "Load Previous markets";
            this.loadMarketsButtonItem.DropDownControl = this.popupMenu6;
            this.loadMarketsButtonItem.Id = 2;
            this.loadMarketsButtonItem.Name = "loadMarketsButtonItem";
            this.loadMarketsButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(loadRacesToolStripMenuItem_Click);
            // 
            // popupMenu6
            // 
            this.popupMenu6.ItemLinks.Add(this.barButtonItem15);
            this.popupMenu6.ItemLinks.Add(this.barButtonItem14);
            this.popupMenu6.Name = "popupMenu6";
            this.popupMenu6.Ribbon = this.ribbonControl1;
            // 
            // barButtonItem15
            // 
            this.barButtonItem15.Caption = "Load Previous Markets";
            this.barButtonItem15.Id = 100;
            this.barButtonItem15.Name = "barButtonItem15";
            this.barButtonItem15.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(loadRacesToolStripMenuItem_Click);
            // 
            // barButtonItem14
            // 
            this.barButtonItem14.Caption = "Load New Markets";
            this.barButtonItem14.Id = 99;
            this.barButtonItem14.Name = "barButtonItem14";
            this.barButtonItem14.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(loadNewRacesToolStripMenuItem_Click);
            // 
            // filterMarketsButtonItem
            // 
            this.filterMarketsButtonItem.Caption = "Advanced Select";
            this.filterMarketsButtonItem.Id = 3;
            this.filterMarketsButtonItem.Name = "filterMarketsButtonItem";
            this.filterMarketsButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(filterMarketsButtonItem_ItemClick);
            // 
            // barButtonItem1
            // 
            this.barButtonItem1.Caption = "barButtonItem1";
            this.barButtonItem1.Id = 5;
            this.barButtonItem1.Name = "barButtonItem1";
            // 
            // barButtonItem2
            // 
            this.barButtonItem2.Caption = "barButtonItem2";
            this.barButtonItem2.Id = 6;
            this.barButtonItem2.Name = "barButtonItem2";
            // 
            // selectallButtonItem
            // 
            this.selectallButtonItem.Caption = "All";
            this.selectallButtonItem.Id = 7;
            this.selectallButtonItem.Name = "selectallButtonItem";
            this.selectallButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.selectallButtonItem_ItemClick);
            // 
            // barButtonItem4
            // 
            this.barButtonItem4.Caption = "Invert";
            this.barButtonItem4.Id = 8;
            this.barButtonItem4.Name = "barButtonItem4";
            this.barButtonItem4.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem4_ItemClick);
            // 
            // MenuPathBarButtonItem
            // 
            this.MenuPathBarButtonItem.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.MenuPathBarButtonItem.Caption = "Toggle Menu Path";
            this.MenuPathBarButtonItem.Id = 14;
            this.MenuPathBarButtonItem.Name = "MenuPathBarButtonItem";
            this.MenuPathBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem3_ItemClick);
            // 
            // barButtonGroup1
            // 
            this.barButtonGroup1.Caption = "barButtonGroup1";
            this.barButtonGroup1.Id = 15;
            this.barButtonGroup1.Name = "barButtonGroup1";
            // 
            // barButtonItem5
            // 
            this.barButtonItem5.Caption = "barButtonItem5";
            this.barButtonItem5.Id = 16;
            this.barButtonItem5.Name = "barButtonItem5";
            // 
            // cpuusageprogress_barItem
            // 
            this.cpuusageprogress_barItem.Caption = " CPU: ";
            this.cpuusageprogress_barItem.Edit = this.repositoryItemProgressBar1;
            this.cpuusageprogress_barItem.Id = 17;
            this.cpuusageprogress_barItem.Name = "cpuusageprogress_barItem";
            this.cpuusageprogress_barItem.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            // 
            // repositoryItemProgressBar1
            // 
            this.repositoryItemProgressBar1.Name = "repositoryItemProgressBar1";
            this.repositoryItemProgressBar1.ShowTitle = true;
            // 
            // version_barItem
            // 
            this.version_barItem.Caption = "version";
            this.version_barItem.Id = 18;
            this.version_barItem.Name = "version_barItem";
            this.version_barItem.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // instancename_barItem
            // 
            this.instancename_barItem.Caption = "instancename";
            this.instancename_barItem.Id = 19;
            this.instancename_barItem.Name = "instancename_barItem";
            this.instancename_barItem.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // ramusage_barItem
            // 
            this.ramusage_barItem.Caption = " RAM: ";
            this.ramusage_barItem.Id = 22;
            this.ramusage_barItem.Name = "ramusage_barItem";
            this.ramusage_barItem.TextAlignment = System.Drawing.StringAlignment.Near;
            this.ramusage_barItem.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            // 
            // iousage_barItem
            // 
            this.iousage_barItem.Caption = " Sent/Received: ";
            this.iousage_barItem.Id = 23;
            this.iousage_barItem.Name = "iousage_barItem";
            this.iousage_barItem.TextAlignment = System.Drawing.StringAlignment.Near;
            this.iousage_barItem.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            // 
            // serverstatus_barItem
            // 
            this.serverstatus_barItem.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.serverstatus_barItem.Caption = "Connection: OK";
            this.serverstatus_barItem.Id = 24;
            this.serverstatus_barItem.Name = "serverstatus_barItem";
            this.serverstatus_barItem.Tag = "";
            this.serverstatus_barItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.serverstatus_barItem_ItemClick);
            // 
            // schedulereload_barItem
            // 
            this.schedulereload_barItem.Caption = "Auto Reload At ";
            this.schedulereload_barItem.Id = 25;
            this.schedulereload_barItem.Name = "schedulereload_barItem";
            this.schedulereload_barItem.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // losseswins_barItem
            // 
            this.losseswins_barItem.Caption = "W/L:  ";
            this.losseswins_barItem.Id = 26;
            this.losseswins_barItem.Name = "losseswins_barItem";
            this.losseswins_barItem.TextAlignment = System.Drawing.StringAlignment.Near;
            this.losseswins_barItem.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            // 
            // loading_barItem
            // 
            this.loading_barItem.Caption = "barStaticItem1";
            this.loading_barItem.Id = 27;
            this.loading_barItem.Name = "loading_barItem";
            this.loading_barItem.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // removemarketCheckItem
            // 
            this.removemarketCheckItem.Caption = "Remove market";
            this.removemarketCheckItem.Id = 28;
            this.removemarketCheckItem.Name = "removemarketCheckItem";
            // 
            // openmarketinbrowser
            // 
            this.openmarketinbrowser.Caption = "Open market on web site";
            this.openmarketinbrowser.Id = 29;
            this.openmarketinbrowser.Name = "openmarketinbrowser";
            this.openmarketinbrowser.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.openmarketinbrowser_ItemClick);
            // 
            // barButtonItem6
            // 
            this.barButtonItem6.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.barButtonItem6.Caption = "debug view";
            this.barButtonItem6.Id = 30;
            this.barButtonItem6.Name = "barButtonItem6";
            this.barButtonItem6.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem6_ItemClick);
            // 
            // barButtonItem7
            // 
            this.barButtonItem7.Caption = "get oldest unsettled";
            this.barButtonItem7.Id = 31;
            this.barButtonItem7.Name = "barButtonItem7";
            this.barButtonItem7.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem7_ItemClick);
            // 
            // removemarkeatBarButtonItem
            // 
            this.removemarkeatBarButtonItem.Caption = "Remove market";
            this.removemarkeatBarButtonItem.Id = 34;
            this.removemarkeatBarButtonItem.Name = "removemarkeatBarButtonItem";
            this.removemarkeatBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.removemarkeatBarButtonItem_ItemClick);
            // 
            // exporttoexcel
            // 
            this.exporttoexcel.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.DropDown;
            this.exporttoexcel.Caption = "Export to Excel";
            this.exporttoexcel.DropDownControl = this.popupMenu2;
            this.exporttoexcel.Id = 35;
            this.exporttoexcel.Name = "exporttoexcel";
            this.exporttoexcel.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.exporttoexcel_ItemClick);
            // 
            // popupMenu2
            // 
            this.popupMenu2.ItemLinks.Add(this.excelBarButtonItem);
            this.popupMenu2.ItemLinks.Add(this.pdfBarButtonItem);
            this.popupMenu2.Name = "popupMenu2";
            this.popupMenu2.Ribbon = this.ribbonControl1;
            // 
            // excelBarButtonItem
            // 
            this.excelBarButtonItem.Caption = "Excel";
            this.excelBarButtonItem.Id = 37;
            this.excelBarButtonItem.Name = "excelBarButtonItem";
            this.excelBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.excelBarButtonItem_ItemClick);
            // 
            // pdfBarButtonItem
            // 
            this.pdfBarButtonItem.Caption = "PDF";
            this.pdfBarButtonItem.Id = 38;
            this.pdfBarButtonItem.Name = "pdfBarButtonItem";
            this.pdfBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.pdfBarButtonItem_ItemClick);
            // 
            // barButtonGroup2
            // 
            this.barButtonGroup2.Caption = "barButtonGroup2";
            this.barButtonGroup2.Id = 36;
            this.barButtonGroup2.Name = "barButtonGroup2";
            // 
            // StartButtonItem
            // 
            this.StartButtonItem.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.StartButtonItem.Caption = "Stopped";
            this.StartButtonItem.Hint = "Click to Start!";
            this.StartButtonItem.Id = 39;
            this.StartButtonItem.ItemAppearance.Pressed.BackColor = System.Drawing.Color.Lime;
            this.StartButtonItem.ItemAppearance.Pressed.Options.UseBackColor = true;
            this.StartButtonItem.Name = "StartButtonItem";
            this.StartButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.StartButtonItem_ItemClick);
            // 
            // SimulationButtonItem
            // 
            this.SimulationButtonItem.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.SimulationButtonItem.Caption = "Simulation Mode";
            this.SimulationButtonItem.Id = 40;
            this.SimulationButtonItem.Name = "SimulationButtonItem";
            // 
            // barButtonItem8
            // 
            this.barButtonItem8.Caption = "barButtonItem8";
            this.barButtonItem8.Id = 42;
            this.barButtonItem8.Name = "barButtonItem8";
            // 
            // accountFundsBarEditItem
            // 
            this.accountFundsBarEditItem.CanOpenEdit = false;
            this.accountFundsBarEditItem.Caption = "Wallet         ";
            this.accountFundsBarEditItem.Edit = this.repositoryItemTextEdit1;
            this.accountFundsBarEditItem.Id = 44;
            this.accountFundsBarEditItem.Name = "accountFundsBarEditItem";
            this.accountFundsBarEditItem.Width = 61;
            // 
            // repositoryItemTextEdit1
            // 
            this.repositoryItemTextEdit1.Appearance.Options.UseTextOptions = true;
            this.repositoryItemTextEdit1.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.repositoryItemTextEdit1.AutoHeight = false;
            this.repositoryItemTextEdit1.Mask.EditMask = "n2";
            this.repositoryItemTextEdit1.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.repositoryItemTextEdit1.Mask.UseMaskAsDisplayFormat = true;
            this.repositoryItemTextEdit1.Name = "repositoryItemTextEdit1";
            this.repositoryItemTextEdit1.ReadOnly = true;
            // 
            // accountFundsAUBarEditItem
            // 
            this.accountFundsAUBarEditItem.CanOpenEdit = false;
            this.accountFundsAUBarEditItem.Caption = "AUS Wallet";
            this.accountFundsAUBarEditItem.Edit = this.repositoryItemTextEdit2;
            this.accountFundsAUBarEditItem.Id = 45;
            this.accountFundsAUBarEditItem.Name = "accountFundsAUBarEditItem";
            this.accountFundsAUBarEditItem.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.accountFundsAUBarEditItem.Width = 60;
            // 
            // repositoryItemTextEdit2
            // 
            this.repositoryItemTextEdit2.Appearance.Options.UseTextOptions = true;
            this.repositoryItemTextEdit2.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.repositoryItemTextEdit2.AutoHeight = false;
            this.repositoryItemTextEdit2.Mask.EditMask = "n2";
            this.repositoryItemTextEdit2.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.repositoryItemTextEdit2.Mask.UseMaskAsDisplayFormat = true;
            this.repositoryItemTextEdit2.Name = "repositoryItemTextEdit2";
            this.repositoryItemTextEdit2.ReadOnly = true;
            // 
            // exposureBarEditItem
            // 
            this.exposureBarEditItem.CanOpenEdit = false;
            this.exposureBarEditItem.Caption = "Exposure";
            this.exposureBarEditItem.Edit = this.repositoryItemTextEdit3;
            this.exposureBarEditItem.Id = 46;
            this.exposureBarEditItem.Name = "exposureBarEditItem";
            this.exposureBarEditItem.Width = 65;
            // 
            // repositoryItemTextEdit3
            // 
            this.repositoryItemTextEdit3.Appearance.Options.UseTextOptions = true;
            this.repositoryItemTextEdit3.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.repositoryItemTextEdit3.AutoHeight = false;
            this.repositoryItemTextEdit3.Mask.EditMask = "n2";
            this.repositoryItemTextEdit3.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.repositoryItemTextEdit3.Mask.UseMaskAsDisplayFormat = true;
            this.repositoryItemTextEdit3.Name = "repositoryItemTextEdit3";
            this.repositoryItemTextEdit3.ReadOnly = true;
            // 
            // walletBarEditItem
            // 
            this.walletBarEditItem.CanOpenEdit = false;
            this.walletBarEditItem.Caption = "Wallet     ";
            this.walletBarEditItem.Edit = this.repositoryItemTextEdit4;
            this.walletBarEditItem.Id = 47;
            this.walletBarEditItem.Name = "walletBarEditItem";
            this.walletBarEditItem.Width = 65;
            // 
            // repositoryItemTextEdit4
            // 
            this.repositoryItemTextEdit4.Appearance.Options.UseTextOptions = true;
            this.repositoryItemTextEdit4.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.repositoryItemTextEdit4.AutoHeight = false;
            this.repositoryItemTextEdit4.Mask.EditMask = "n2";
            this.repositoryItemTextEdit4.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.repositoryItemTextEdit4.Mask.UseMaskAsDisplayFormat = true;
            this.repositoryItemTextEdit4.Name = "repositoryItemTextEdit4";
            this.repositoryItemTextEdit4.ReadOnly = true;
            // 
            // NEXT_STAKEBarEditItem
            // 
            this.NEXT_STAKEBarEditItem.CanOpenEdit = false;
            this.NEXT_STAKEBarEditItem.Caption = "Next Stake ";
            this.NEXT_STAKEBarEditItem.Edit = this.repositoryItemTextEdit5;
            this.NEXT_STAKEBarEditItem.Id = 48;
            this.NEXT_STAKEBarEditItem.Name = "NEXT_STAKEBarEditItem";
            this.NEXT_STAKEBarEditItem.Width = 61;
            // 
            // repositoryItemTextEdit5
            // 
            this.repositoryItemTextEdit5.Appearance.Options.UseTextOptions = true;
            this.repositoryItemTextEdit5.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.repositoryItemTextEdit5.AutoHeight = false;
            this.repositoryItemTextEdit5.Mask.EditMask = "n2";
            this.repositoryItemTextEdit5.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.repositoryItemTextEdit5.Mask.UseMaskAsDisplayFormat = true;
            this.repositoryItemTextEdit5.Name = "repositoryItemTextEdit5";
            this.repositoryItemTextEdit5.ReadOnly = true;
            // 
            // NEXT_STAKEAUBarEditItem
            // 
            this.NEXT_STAKEAUBarEditItem.CanOpenEdit = false;
            this.NEXT_STAKEAUBarEditItem.Caption = "Next Stake (AUS)";
            this.NEXT_STAKEAUBarEditItem.Edit = this.repositoryItemTextEdit6;
            this.NEXT_STAKEAUBarEditItem.Id = 49;
            this.NEXT_STAKEAUBarEditItem.Name = "NEXT_STAKEAUBarEditItem";
            this.NEXT_STAKEAUBarEditItem.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.NEXT_STAKEAUBarEditItem.Width = 60;
            // 
            // repositoryItemTextEdit6
            // 
            this.repositoryItemTextEdit6.Appearance.Options.UseTextOptions = true;
            this.repositoryItemTextEdit6.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.repositoryItemTextEdit6.AutoHeight = false;
            this.repositoryItemTextEdit6.Mask.EditMask = "n2";
            this.repositoryItemTextEdit6.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Numeric;
            this.repositoryItemTextEdit6.Mask.UseMaskAsDisplayFormat = true;
            this.repositoryItemTextEdit6.Name = "repositoryItemTextEdit6";
            this.repositoryItemTextEdit6.ReadOnly = true;
            // 
            // dateTimeBarEditItem
            // 
            this.dateTimeBarEditItem.CanOpenEdit = false;
            this.dateTimeBarEditItem.Edit = this.repositoryItemTextEdit7;
            this.dateTimeBarEditItem.Id = 52;
            this.dateTimeBarEditItem.Name = "dateTimeBarEditItem";
            this.dateTimeBarEditItem.Width = 130;
            // 
            // repositoryItemTextEdit7
            // 
            this.repositoryItemTextEdit7.Appearance.Options.UseTextOptions = true;
            this.repositoryItemTextEdit7.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.repositoryItemTextEdit7.AutoHeight = false;
            this.repositoryItemTextEdit7.Mask.EditMask = "D";
            this.repositoryItemTextEdit7.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.DateTime;
            this.repositoryItemTextEdit7.Mask.UseMaskAsDisplayFormat = true;
            this.repositoryItemTextEdit7.Name = "repositoryItemTextEdit7";
            this.repositoryItemTextEdit7.ReadOnly = true;
            // 
            // timeBarEditItem
            // 
            this.timeBarEditItem.CanOpenEdit = false;
            this.timeBarEditItem.Edit = this.repositoryItemTextEdit8;
            this.timeBarEditItem.Id = 53;
            this.timeBarEditItem.Name = "timeBarEditItem";
            this.timeBarEditItem.Width = 130;
            // 
            // repositoryItemTextEdit8
            // 
            this.repositoryItemTextEdit8.Appearance.Options.UseTextOptions = true;
            this.repositoryItemTextEdit8.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.repositoryItemTextEdit8.AutoHeight = false;
            this.repositoryItemTextEdit8.Mask.EditMask = "T";
            this.repositoryItemTextEdit8.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.DateTime;
            this.repositoryItemTextEdit8.Mask.UseMaskAsDisplayFormat = true;
            this.repositoryItemTextEdit8.Name = "repositoryItemTextEdit8";
            this.repositoryItemTextEdit8.ReadOnly = true;
            // 
            // openViewsBarButtonItem
            // 
            this.openViewsBarButtonItem.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.DropDown;
            this.openViewsBarButtonItem.Caption = "Show View";
            this.openViewsBarButtonItem.DropDownControl = this.popupMenu3;
            this.openViewsBarButtonItem.Id = 55;
            this.openViewsBarButtonItem.Name = "openViewsBarButtonItem";
            this.openViewsBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.openViewsBarButtonItem_ItemClick);
            // 
            // popupMenu3
            // 
            this.popupMenu3.ItemLinks.Add(this.OptionsBarButtonItem);
            this.popupMenu3.ItemLinks.Add(this.SelectionsBarButtonItem);
            this.popupMenu3.ItemLinks.Add(this.BetsBarButtonItem);
            this.popupMenu3.ItemLinks.Add(this.ReasonsBarButtonItem);
            this.popupMenu3.ItemLinks.Add(this.MarketEventsBarButtonItem);
            this.popupMenu3.Name = "popupMenu3";
            this.popupMenu3.Ribbon = this.ribbonControl1;
            
            // 
            // OptionsBarButtonItem
            // 
            this.OptionsBarButtonItem.Caption = "Bet Settings / Options";
            this.OptionsBarButtonItem.Id = 56;
            this.OptionsBarButtonItem.Name = "OptionsBarButtonItem";
            this.OptionsBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ViewButtons_ItemClick);

            // 
            // SelectionsBarButtonItem
            // 
            this.SelectionsBarButtonItem.Caption = "Selections";
            this.SelectionsBarButtonItem.Id = 57;
            this.SelectionsBarButtonItem.Name = "SelectionsBarButtonItem";
            this.SelectionsBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ViewButtons_ItemClick);
            // 
            // BetsBarButtonItem
            // 
            this.BetsBarButtonItem.Caption = "Market Bets";
            this.BetsBarButtonItem.Id = 58;
            this.BetsBarButtonItem.Name = "BetsBarButtonItem";
            this.BetsBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ViewButtons_ItemClick);
            // 
            // ReasonsBarButtonItem
            // 
            this.ReasonsBarButtonItem.Caption = "Reasons for non bet placement";
            this.ReasonsBarButtonItem.Id = 59;
            this.ReasonsBarButtonItem.Name = "ReasonsBarButtonItem";
            this.ReasonsBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ViewButtons_ItemClick);
            // 
            // MarketEventsBarButtonItem
            // 
            this.MarketEventsBarButtonItem.Caption = "Market Events";
            this.MarketEventsBarButtonItem.Id = 60;
            this.MarketEventsBarButtonItem.Name = "MarketEventsBarButtonItem";
            this.MarketEventsBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ViewButtons_ItemClick);
            
            // 
            // RestoreViewsBarButtonItem
            // 
            this.RestoreViewsBarButtonItem.Caption = "Restore default Layout";
            this.RestoreViewsBarButtonItem.Id = 61;
            this.RestoreViewsBarButtonItem.Name = "RestoreViewsBarButtonItem";
            this.RestoreViewsBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.RestoreViewsBarButtonItem_ItemClick);
            // 
            // barButtonItem3
            // 
            this.barButtonItem3.Caption = "Save Layout";
            this.barButtonItem3.Id = 62;
            this.barButtonItem3.Name = "barButtonItem3";
            this.barButtonItem3.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem3_ItemClick_1);
            // 
            // showAlertBarButtonItem
            // 
            this.showAlertBarButtonItem.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.showAlertBarButtonItem.Caption = "Show Alert Window";
            this.showAlertBarButtonItem.Id = 63;
            this.showAlertBarButtonItem.Name = "showAlertBarButtonItem";
            // 
            // timecounterBarEditItem
            // 
            this.timecounterBarEditItem.CanOpenEdit = false;
            this.timecounterBarEditItem.Caption = "min.";
            this.timecounterBarEditItem.CaptionAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.timecounterBarEditItem.Edit = this.repositoryItemTextEdit9;
            this.timecounterBarEditItem.Id = 65;
            this.timecounterBarEditItem.Name = "timecounterBarEditItem";
            this.timecounterBarEditItem.Width = 80;
            // 
            // repositoryItemTextEdit9
            // 
            this.repositoryItemTextEdit9.Appearance.Options.UseTextOptions = true;
            this.repositoryItemTextEdit9.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.repositoryItemTextEdit9.AutoHeight = false;
            this.repositoryItemTextEdit9.Name = "repositoryItemTextEdit9";
            this.repositoryItemTextEdit9.ReadOnly = true;
            // 
            // barButtonItem9
            // 
            this.barButtonItem9.ActAsDropDown = true;
            this.barButtonItem9.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.DropDown;
            this.barButtonItem9.Caption = "Schedule Settings";
            this.barButtonItem9.DropDownControl = this.scheduleSettingsPopupControlContainer;
            this.barButtonItem9.Id = 66;
            this.barButtonItem9.Name = "barButtonItem9";
            this.barButtonItem9.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            // 
            // scheduleSettingsPopupControlContainer
            // 
            this.scheduleSettingsPopupControlContainer.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.scheduleSettingsPopupControlContainer.Location = new System.Drawing.Point(56, 144);
            this.scheduleSettingsPopupControlContainer.Name = "scheduleSettingsPopupControlContainer";
            this.scheduleSettingsPopupControlContainer.Ribbon = this.ribbonControl1;
            this.scheduleSettingsPopupControlContainer.Size = new System.Drawing.Size(444, 463);
            this.scheduleSettingsPopupControlContainer.TabIndex = 0;
            this.scheduleSettingsPopupControlContainer.Visible = false;
            // 
            // launchNewInstanceBarButtonItem
            // 
            this.launchNewInstanceBarButtonItem.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.DropDown;
            this.launchNewInstanceBarButtonItem.Caption = "Launch new Instance";
            this.launchNewInstanceBarButtonItem.DropDownControl = this.popupMenu5;
            this.launchNewInstanceBarButtonItem.Id = 67;
            this.launchNewInstanceBarButtonItem.Name = "launchNewInstanceBarButtonItem";
            this.launchNewInstanceBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.launchNewInstanceBarButtonItem_ItemClick);
            // 
            // popupMenu5
            // 
            this.popupMenu5.ItemLinks.Add(this.barButtonItem13);
            this.popupMenu5.Name = "popupMenu5";
            this.popupMenu5.Ribbon = this.ribbonControl1;
            // 
            // barButtonItem13
            // 
            this.barButtonItem13.Caption = "Import debuging package...";
            this.barButtonItem13.Id = 91;
            this.barButtonItem13.Name = "barButtonItem13";
            this.barButtonItem13.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem13_ItemClick_2);
            // 
            // saveSettingsBarButtonItem
            // 
            this.saveSettingsBarButtonItem.Caption = "Save Settings";
            this.saveSettingsBarButtonItem.Id = 68;
            this.saveSettingsBarButtonItem.Name = "saveSettingsBarButtonItem";
            this.saveSettingsBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.saveSettingsBarButtonItem_ItemClick);
            // 
            // loadSettingsBarButtonItem
            // 
            this.loadSettingsBarButtonItem.Caption = "Load Settings";
            this.loadSettingsBarButtonItem.Id = 69;
            this.loadSettingsBarButtonItem.Name = "loadSettingsBarButtonItem";
            this.loadSettingsBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.loadSettingsBarButtonItem_ItemClick);
            // 
            // renameBarButtonItem
            // 
            this.renameBarButtonItem.Caption = "Rename Instance";
            this.renameBarButtonItem.Id = 70;
            this.renameBarButtonItem.Name = "renameBarButtonItem";
            this.renameBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.renameBarButtonItem_ItemClick);
            // 
            // importSelectionsBarButtonItem
            // 
            this.importSelectionsBarButtonItem.Caption = "Import Selections";
            this.importSelectionsBarButtonItem.Id = 71;
            this.importSelectionsBarButtonItem.Name = "importSelectionsBarButtonItem";
            this.importSelectionsBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.importSelectionsBarButtonItem_ItemClick);
            // 
            // exportSelectionsBarButtonItem
            // 
            this.exportSelectionsBarButtonItem.Caption = "Export Selections";
            this.exportSelectionsBarButtonItem.Id = 72;
            this.exportSelectionsBarButtonItem.Name = "exportSelectionsBarButtonItem";
            this.exportSelectionsBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.exportSelectionsBarButtonItem_ItemClick);
            // 
            // barButtonItem10
            // 
            this.barButtonItem10.Caption = "Create debugging package";
            this.barButtonItem10.Id = 74;
            this.barButtonItem10.Name = "barButtonItem10";
            this.barButtonItem10.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem10_ItemClick);
            // 
            // barButtonItem11
            // 
            this.barButtonItem11.Caption = "Open application's data directory";
            this.barButtonItem11.Id = 75;
            this.barButtonItem11.Name = "barButtonItem11";
            this.barButtonItem11.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem11_ItemClick);
            // 
            // manualBarButtonItem
            // 
            this.manualBarButtonItem.Caption = "Manual";
            this.manualBarButtonItem.Id = 76;
            this.manualBarButtonItem.Name = "manualBarButtonItem";
            this.manualBarButtonItem.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.manualBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem12_ItemClick);
            // 
            // SupportBarButtonItem
            // 
            this.SupportBarButtonItem.Caption = "Support/Manual";
            this.SupportBarButtonItem.Id = 77;
            this.SupportBarButtonItem.Name = "SupportBarButtonItem";
            this.SupportBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem13_ItemClick);
            // 
            // registerBarButtonItem
            // 
            this.registerBarButtonItem.Caption = "Register";
            this.registerBarButtonItem.Id = 78;
            this.registerBarButtonItem.Name = "registerBarButtonItem";
            this.registerBarButtonItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.registerBarButtonItem_ItemClick);
            // 
            // timezonesBarEditItem
            // 
            this.timezonesBarEditItem.Caption = "Timezone";
            this.timezonesBarEditItem.CaptionAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.timezonesBarEditItem.Edit = this.repositoryItemComboBox3;
            this.timezonesBarEditItem.Id = 80;
            this.timezonesBarEditItem.Name = "timezonesBarEditItem";
            this.timezonesBarEditItem.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph;
            // 
            // repositoryItemComboBox3
            // 
            this.repositoryItemComboBox3.AutoHeight = false;
            this.repositoryItemComboBox3.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemComboBox3.Name = "repositoryItemComboBox3";
            this.repositoryItemComboBox3.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            // 
            // ntpBarStaticItem
            // 
            this.ntpBarStaticItem.Caption = "Time Server sync.";
            this.ntpBarStaticItem.Id = 85;
            this.ntpBarStaticItem.Name = "ntpBarStaticItem";
            this.ntpBarStaticItem.TextAlignment = System.Drawing.StringAlignment.Near;
            this.ntpBarStaticItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ntpBarStaticItem_ItemClick);
            // 
            // reviewHistoryBarEditItem
            // 
            this.reviewHistoryBarEditItem.Caption = "Review Date";
            this.reviewHistoryBarEditItem.Edit = this.repositoryItemDateEdit1;
            this.reviewHistoryBarEditItem.Id = 86;
            this.reviewHistoryBarEditItem.Name = "reviewHistoryBarEditItem";
            this.reviewHistoryBarEditItem.EditValueChanged += new System.EventHandler(this.reviewHistoryBarEditItem_EditValueChanged);
            // 
            // repositoryItemDateEdit1
            // 
            this.repositoryItemDateEdit1.AutoHeight = false;
            this.repositoryItemDateEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemDateEdit1.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.repositoryItemDateEdit1.Name = "repositoryItemDateEdit1";
            this.repositoryItemDateEdit1.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // requestsPSbarEditItem
            // 
            this.requestsPSbarEditItem.Caption = "Reqs:";
            this.requestsPSbarEditItem.Id = 87;
            this.requestsPSbarEditItem.Name = "requestsPSbarEditItem";
            this.requestsPSbarEditItem.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // serviceCheckItem
            // 
            this.serviceCheckItem.Caption = "Remote Service";
            this.serviceCheckItem.Id = 88;
            this.serviceCheckItem.Name = "serviceCheckItem";
            this.serviceCheckItem.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.serviceCheckItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.serviceCheckItem_ItemClick);
            // 
            // serviceCodeStaticItem
            // 
            this.serviceCodeStaticItem.Id = 89;
            this.serviceCodeStaticItem.Name = "serviceCodeStaticItem";
            this.serviceCodeStaticItem.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // barButtonItem12
            // 
            this.barButtonItem12.Caption = "Open Selection Activity";
            this.barButtonItem12.Id = 90;
            this.barButtonItem12.Name = "barButtonItem12";
            this.barButtonItem12.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem12_ItemClick_1);
            // 
            // ribbonGalleryBarItem1
            // 
            this.ribbonGalleryBarItem1.Caption = "ribbonGalleryBarItem1";
            this.ribbonGalleryBarItem1.Description = "Theme Gallery";
            this.ribbonGalleryBarItem1.Id = 93;
            this.ribbonGalleryBarItem1.Name = "ribbonGalleryBarItem1";
            this.ribbonGalleryBarItem1.Popup += new System.EventHandler(this.ribbonGalleryBarItem1_Popup);
            // 
            // barStaticItem1
            // 
            this.barStaticItem1.Caption = "Betfair Charges";
            this.barStaticItem1.Id = 96;
            this.barStaticItem1.Name = "barStaticItem1";
            this.barStaticItem1.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barStaticItem1_ItemClick);
            // 
            // barStaticItem2
            // 
            this.barStaticItem2.Caption = "Today's Requests ";
            this.barStaticItem2.Id = 97;
            this.barStaticItem2.Name = "barStaticItem2";
            this.barStaticItem2.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(barStaticItem2_ItemClick);
            // 
            // auditformitem
            // 
            this.auditformitem.Caption = "Audit";
            this.auditformitem.Id = 98;
            this.auditformitem.Name = "auditformitem";
            this.auditformitem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(auditformitem_ItemClick);
            // 
            // bettypeitem
            // 
            this.bettypeitem.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.bettypeitem.Caption = "Back Bets";
            this.bettypeitem.Id = 101;
            this.bettypeitem.Name = "bettypeitem";
            // 
            // bbiMinimizeToTray
            // 
            this.bbiMinimizeToTray.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.bbiMinimizeToTray.Caption = "Minimize To Tray";
            this.bbiMinimizeToTray.Id = 102;
            this.bbiMinimizeToTray.Name = "bbiMinimizeToTray";
            // 
            // bbiResetKeptWallet
            // 
            this.bbiResetKeptWallet.Caption = "Reset virtual wallet";
            this.bbiResetKeptWallet.Id = 103;
            this.bbiResetKeptWallet.Name = "bbiResetKeptWallet";
            this.bbiResetKeptWallet.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.bbiResetKeptWallet.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(bbiResetKeptWallet_ItemClick);


        }
    }
}

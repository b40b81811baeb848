/*
 * Lays out the main form's ribbon pages, status bar and backstage items, then builds the manual
 * bet panel: a selections grid with read-only columns and spin editors, arranged by a layout
 * control group.
 */
using System;
using System.Diagnostics.Eventing.Reader;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Drawing;
using System.Data.SqlServerCe;
using System.Data.SqlClient;
using System.Dynamic;
using System.IO;
using System.Timers;
using System.Web;
using DevExpress.Export;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraPrinting;
using HtmlAgilityPack;
using ICSharpCode.SharpZipLib.Zip;
using Microsoft.Win32;
using Newtonsoft.Json;

namespace CSharpAPI5 {
    public partial class Form1 : DevExpress.XtraBars.Ribbon.RibbonForm {
        #region inits

        /// <summary>
        /// Only assigns properties and wires handlers, so every field it touches must already be
        /// constructed, or a NullReferenceException follows.
        /// </summary>
        private void InitializeComponentPart3() {
            this.ribbonPage2.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.ribbonPageGroup5,
            this.ribbonPageGroup6,
            this.bettypepagegroup,
            this.ribbonPageGroup7,
            this.ribbonPageGroup8,
            this.ribbonPageGroup2,
            this.ribbonPageGroup12,
            this.ribbonPageGroup1,
            this.ribbonPageGroup9});
            this.ribbonPage2.Name = "ribbonPage2";
            this.ribbonPage2.Text = "Home";
            //
            // ribbonPageGroup5
            //
            this.ribbonPageGroup5.ItemLinks.Add(this.StartButtonItem);
            this.ribbonPageGroup5.Name = "ribbonPageGroup5";
            this.ribbonPageGroup5.ShowCaptionButton = false;
            //
            // ribbonPageGroup6
            //
            this.ribbonPageGroup6.ItemLinks.Add(this.SimulationButtonItem);
            this.ribbonPageGroup6.Name = "ribbonPageGroup6";
            this.ribbonPageGroup6.ShowCaptionButton = false;
            //
            // bettypepagegroup
            //
            this.bettypepagegroup.ItemLinks.Add(this.bettypeitem);
            this.bettypepagegroup.Name = "bettypepagegroup";
            this.bettypepagegroup.ShowCaptionButton = false;
            //
            // ribbonPageGroup7
            //
            this.ribbonPageGroup7.ItemLinks.Add(this.loadMarketsButtonItem);
            this.ribbonPageGroup7.Name = "ribbonPageGroup7";
            this.ribbonPageGroup7.ShowCaptionButton = false;
            //
            // ribbonPageGroup8
            //
            this.ribbonPageGroup8.ItemLinks.Add(this.filterMarketsButtonItem);
            this.ribbonPageGroup8.ItemLinks.Add(this.selectallButtonItem);
            this.ribbonPageGroup8.ItemLinks.Add(this.barButtonItem4);
            this.ribbonPageGroup8.Name = "ribbonPageGroup8";
            this.ribbonPageGroup8.ShowCaptionButton = false;
            //
            // ribbonPageGroup2
            //
            this.ribbonPageGroup2.ItemLinks.Add(this.dateTimeBarEditItem);
            this.ribbonPageGroup2.ItemLinks.Add(this.timeBarEditItem);
            this.ribbonPageGroup2.ItemLinks.Add(this.timecounterBarEditItem, true);
            this.ribbonPageGroup2.ItemLinks.Add(this.ntpBarStaticItem);
            this.ribbonPageGroup2.Name = "ribbonPageGroup2";
            this.ribbonPageGroup2.ShowCaptionButton = false;
            //
            // ribbonPageGroup12
            //
            this.ribbonPageGroup12.ItemLinks.Add(this.accountFundsBarEditItem);

            this.ribbonPageGroup12.ItemLinks.Add(this.NEXT_STAKEBarEditItem);
            this.ribbonPageGroup12.ItemLinks.Add(this.bbiResetKeptWallet);
            this.ribbonPageGroup12.Name = "ribbonPageGroup12";
            this.ribbonPageGroup12.ShowCaptionButton = false;
            //
            // ribbonPageGroup1
            //
            this.ribbonPageGroup1.ItemLinks.Add(this.exposureBarEditItem);
            this.ribbonPageGroup1.ItemLinks.Add(this.walletBarEditItem);
            this.ribbonPageGroup1.Name = "ribbonPageGroup1";
            this.ribbonPageGroup1.ShowCaptionButton = false;

            //
            // ribbonPageGroup9
            //
            this.ribbonPageGroup9.ItemLinks.Add(this.NEXT_STAKEAUBarEditItem);

            this.ribbonPageGroup9.ItemLinks.Add(this.accountFundsAUBarEditItem);
            this.ribbonPageGroup9.Name = "ribbonPageGroup9";
            this.ribbonPageGroup9.ShowCaptionButton = false;

            //
            // ribbonPage1
            //
            this.ribbonPage1.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.ribbonPageGroup10,
                this.ribbonPageGroup3,
            this.ribbonPageGroup4,
                this.ribbonPageGroup11,
                this.ribbonPageGroup23});
            this.ribbonPage1.Name = "ribbonPage1";
            this.ribbonPage1.Text = "Settings";
            //
            // ribbonPageGroup10
            //
            this.ribbonPageGroup10.ItemLinks.Add(this.barButtonItem9);
            this.ribbonPageGroup10.Name = "ribbonPageGroup10";
            this.ribbonPageGroup10.ShowCaptionButton = false;
            //
            // ribbonPageGroup3
            //
            this.ribbonPageGroup3.ItemLinks.Add(this.openViewsBarButtonItem);
            this.ribbonPageGroup3.ItemLinks.Add(this.RestoreViewsBarButtonItem);
            this.ribbonPageGroup3.Name = "ribbonPageGroup3";
            this.ribbonPageGroup3.ShowCaptionButton = false;
            //
            // ribbonPageGroup4
            //
            this.ribbonPageGroup4.ItemLinks.Add(this.MenuPathBarButtonItem);
            this.ribbonPageGroup4.ItemLinks.Add(this.showAlertBarButtonItem);
            this.ribbonPageGroup4.ItemLinks.Add(this.bbiMinimizeToTray);
            this.ribbonPageGroup4.Name = "ribbonPageGroup4";
            this.ribbonPageGroup4.ShowCaptionButton = false;
            //
            // ribbonPageGroup11
            //
            this.ribbonPageGroup11.ItemLinks.Add(this.barButtonItem6);
            this.ribbonPageGroup11.ItemLinks.Add(this.barButtonItem7);
            this.ribbonPageGroup11.ItemLinks.Add(this.barButtonItem3);
            this.ribbonPageGroup11.Name = "ribbonPageGroup11";
            this.ribbonPageGroup11.ShowCaptionButton = false;
            this.ribbonPageGroup11.Text = @"DEBUG!!";
            this.ribbonPageGroup11.Visible = false;
            //
            //ribbonPageGroup23
            //
            this.ribbonPageGroup23.ItemLinks.Add(this.ribbonGalleryBarItem1);
            this.ribbonPageGroup23.Name = "ribbonPageGroup23";
            this.ribbonPageGroup23.Text = "Theme Chooser";
            //
            // instanceRibbonPage
            //
            this.instanceRibbonPage.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.ribbonPageGroup14,
            this.ribbonPageGroup15,
            this.ribbonPageGroup16,
            this.ribbonPageGroup18,
            this.ribbonPageGroup22});
            this.instanceRibbonPage.Name = "instanceRibbonPage";
            this.instanceRibbonPage.Text = "Instance";
            //
            // ribbonPageGroup14
            //
            this.ribbonPageGroup14.ItemLinks.Add(this.launchNewInstanceBarButtonItem);
            this.ribbonPageGroup14.ItemLinks.Add(this.renameBarButtonItem);
            this.ribbonPageGroup14.Name = "ribbonPageGroup14";
            this.ribbonPageGroup14.ShowCaptionButton = false;
            //
            // ribbonPageGroup15
            //
            this.ribbonPageGroup15.ItemLinks.Add(this.saveSettingsBarButtonItem);
            this.ribbonPageGroup15.ItemLinks.Add(this.loadSettingsBarButtonItem);
            this.ribbonPageGroup15.Name = "ribbonPageGroup15";
            this.ribbonPageGroup15.ShowCaptionButton = false;
            //
            // ribbonPageGroup16
            //
            this.ribbonPageGroup16.ItemLinks.Add(this.importSelectionsBarButtonItem);
            this.ribbonPageGroup16.ItemLinks.Add(this.exportSelectionsBarButtonItem);
            this.ribbonPageGroup16.Name = "ribbonPageGroup16";
            this.ribbonPageGroup16.ShowCaptionButton = false;
            //
            // ribbonPageGroup18
            //
            this.ribbonPageGroup18.ItemLinks.Add(this.exporttoexcel);
            this.ribbonPageGroup18.Name = "ribbonPageGroup18";
            this.ribbonPageGroup18.ShowCaptionButton = false;
            //
            // ribbonPageGroup22
            //
            this.ribbonPageGroup22.ItemLinks.Add(this.serviceCheckItem);
            this.ribbonPageGroup22.ItemLinks.Add(this.serviceCodeStaticItem);
            this.ribbonPageGroup22.ItemLinks.Add(this.auditformitem);
            this.ribbonPageGroup22.Name = "ribbonPageGroup22";
            //
            // ToolsRibbonPage
            //
            this.ToolsRibbonPage.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.ribbonPageGroup21,
            this.ribbonPageGroup17,
            this.ribbonPageGroup19,
            this.ribbonPageGroup20,
            this.ribbonPageGroup24,
            this.ribbonPageGroup13});
            this.ToolsRibbonPage.Name = "ToolsRibbonPage";
            this.ToolsRibbonPage.Text = "Tools";
            //
            // ribbonPageGroup21
            //
            this.ribbonPageGroup21.ItemLinks.Add(this.reviewHistoryBarEditItem);
            this.ribbonPageGroup21.Name = "ribbonPageGroup21";
            this.ribbonPageGroup21.ShowCaptionButton = false;
            //
            // ribbonPageGroup17
            //
            this.ribbonPageGroup17.ItemLinks.Add(this.timezonesBarEditItem);
            this.ribbonPageGroup17.Name = "ribbonPageGroup17";
            this.ribbonPageGroup17.ShowCaptionButton = false;
            //
            // ribbonPageGroup19
            //
            this.ribbonPageGroup19.ItemLinks.Add(this.barButtonItem10);
            this.ribbonPageGroup19.ItemLinks.Add(this.barButtonItem11);
            this.ribbonPageGroup19.Name = "ribbonPageGroup19";
            this.ribbonPageGroup19.ShowCaptionButton = false;
            //
            // ribbonPageGroup20
            //
            this.ribbonPageGroup20.ItemLinks.Add(this.manualBarButtonItem);
            this.ribbonPageGroup20.ItemLinks.Add(this.SupportBarButtonItem);
            this.ribbonPageGroup20.ItemLinks.Add(this.registerBarButtonItem);
            this.ribbonPageGroup20.Name = "ribbonPageGroup20";
            this.ribbonPageGroup20.ShowCaptionButton = false;
            //
            // ribbonPageGroup24
            //
            this.ribbonPageGroup24.ItemLinks.Add(this.barStaticItem2);
            this.ribbonPageGroup24.ItemLinks.Add(this.barStaticItem1);
            this.ribbonPageGroup24.Name = "ribbonPageGroup24";
            this.ribbonPageGroup24.ShowCaptionButton = false;
            //
            // ribbonPageGroup13
            //
            this.ribbonPageGroup13.Name = "ribbonPageGroup13";
            this.ribbonPageGroup13.Text = "ribbonPageGroup13";
            this.ribbonPageGroup13.Visible = false;
            //
            // repositoryItemComboBox1
            //
            this.repositoryItemComboBox1.AutoHeight = false;
            this.repositoryItemComboBox1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            this.repositoryItemComboBox1.Name = "repositoryItemComboBox1";
            //
            // repositoryItemPopupContainerEdit1
            //
            this.repositoryItemPopupContainerEdit1.AutoHeight = false;
            this.repositoryItemPopupContainerEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            this.repositoryItemPopupContainerEdit1.Name = "repositoryItemPopupContainerEdit1";
            //
            // repositoryItemTimeEdit2
            //
            this.repositoryItemTimeEdit2.AutoHeight = false;
            this.repositoryItemTimeEdit2.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton() });
            this.repositoryItemTimeEdit2.Name = "repositoryItemTimeEdit2";
            //
            // repositoryItemComboBox2
            //
            this.repositoryItemComboBox2.AutoHeight = false;
            this.repositoryItemComboBox2.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            this.repositoryItemComboBox2.Name = "repositoryItemComboBox2";
            //
            //repositoryItemProgressBar2
            //
            this.repositoryItemProgressBar2.Maximum = 20;
            this.repositoryItemProgressBar2.Name = "repositoryItemProgressBar2";
            this.repositoryItemProgressBar2.ShowTitle = true;
            this.repositoryItemProgressBar2.CustomDisplayText += new DevExpress.XtraEditors.Controls.CustomDisplayTextEventHandler(this.repositoryItemProgressBar2_CustomDisplayText);
            //
            // repositoryItemCheckEdit3
            //
            this.repositoryItemCheckEdit3.AutoHeight = false;
            this.repositoryItemCheckEdit3.Caption = @"Check";
            this.repositoryItemCheckEdit3.Name = "repositoryItemCheckEdit3";
            //
            // repositoryItemPictureEdit2
            //
            this.repositoryItemPictureEdit2.Name = "repositoryItemPictureEdit2";
            //
            // ribbonStatusBar1
            //
            this.ribbonStatusBar1.ItemLinks.Add(this.schedulereload_barItem);
            this.ribbonStatusBar1.ItemLinks.Add(this.version_barItem);
            this.ribbonStatusBar1.ItemLinks.Add(this.instancename_barItem, true);
            this.ribbonStatusBar1.ItemLinks.Add(this.cpuusageprogress_barItem);
            this.ribbonStatusBar1.ItemLinks.Add(this.iousage_barItem);
            this.ribbonStatusBar1.ItemLinks.Add(this.ramusage_barItem);
            this.ribbonStatusBar1.ItemLinks.Add(this.losseswins_barItem);
            this.ribbonStatusBar1.ItemLinks.Add(this.serverstatus_barItem, true);

            this.ribbonStatusBar1.ItemLinks.Add(requestsPSbarEditItem, true);

            this.ribbonStatusBar1.Location = new System.Drawing.Point(0, 641);
            this.ribbonStatusBar1.Name = "ribbonStatusBar1";
            this.ribbonStatusBar1.Ribbon = this.ribbonControl1;
            this.ribbonStatusBar1.Size = new System.Drawing.Size(1076, 31);
            //
            // InstanceTabItem
            //
            this.InstanceTabItem.Caption = @"Instance";
            this.InstanceTabItem.Name = "InstanceTabItem";
            this.InstanceTabItem.Selected = false;
            //
            // backstageViewTabItem1
            //
            this.backstageViewTabItem1.Caption = @"History";
            this.backstageViewTabItem1.Name = "backstageViewTabItem1";
            this.backstageViewTabItem1.Selected = false;
            //
            // helpTabItem
            //
            this.helpTabItem.Caption = @"Help";
            this.helpTabItem.Name = "helpTabItem";
            this.helpTabItem.Selected = false;
            //
            // backstageViewItemSeparator1
            //
            this.backstageViewItemSeparator1.Name = "backstageViewItemSeparator1";
            //
            // backstageViewButtonItem1
            //
            this.backstageViewButtonItem1.Caption = @"Options";
            this.backstageViewButtonItem1.Name = "backstageViewButtonItem1";
            this.backstageViewButtonItem1.ItemClick += new DevExpress.XtraBars.Ribbon.BackstageViewItemEventHandler(this.backstageViewButtonItem1_ItemClick);
            //
            // createDebugViewButtonItem
            //
            this.createDebugViewButtonItem.Caption = @"Create Debugging Package";
            this.createDebugViewButtonItem.Name = "createDebugViewButtonItem";
            this.createDebugViewButtonItem.ItemClick += new DevExpress.XtraBars.Ribbon.BackstageViewItemEventHandler(this.createDebugginInfoToolStripMenuItem_Click);
            //
            // openDirButtonItem
            //
            this.openDirButtonItem.Caption = @"Open Application Data Directory";
            this.openDirButtonItem.Name = "openDirButtonItem";
            this.openDirButtonItem.ItemClick += new DevExpress.XtraBars.Ribbon.BackstageViewItemEventHandler(this.openApplicationDataDirectoryToolStripMenuItem_Click);
            //
            // exitButtonItem2
            //
            this.exitButtonItem2.Caption = @"Exit";
            this.exitButtonItem2.Name = "exitButtonItem2";
            //
            // registrationPanel1
            //
            this.registrationPanel1.Location = new Point(25, 283);
            this.registrationPanel1.Margin = new System.Windows.Forms.Padding(5, 3, 5, 3);
            this.registrationPanel1.Name = "registrationPanel1";
            this.registrationPanel1.ShowDeactivate = true;
            this.registrationPanel1.Size = new System.Drawing.Size(372, 134);
            this.registrationPanel1.TabIndex = 105;
            this.registrationPanel1.Title = null;
            this.registrationPanel1.Load += new System.EventHandler(this.registrationPanel1_Load);
            //
            // label1
            //
            this.label1.Appearance.TextOptions.HAlignment = HorzAlignment.Near;
            this.label1.Location = new Point(574, 53);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(0, 13);
            this.label1.TabIndex = 0;
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label1.Visible = false;
            //
            // manualbet_confirm
            //
            this.manualbet_confirm.Location = new System.Drawing.Point(234, 73);
            this.manualbet_confirm.Name = "manualbet_confirm";
            this.manualbet_confirm.Size = new Size(54, Form1.largesize);
            this.manualbet_confirm.StyleController = this.layoutControl2;
            this.manualbet_confirm.TabIndex = 10;
            this.manualbet_confirm.Text = @"Confirm";
            this.manualbet_confirm.Click += new System.EventHandler(this.manualbet_confirm_Click);
            ////
            //// layoutControl2
            ////
            this.layoutControl2.Controls.Add(this.manual_priceEdit);
            this.layoutControl2.Controls.Add(this.manual_stakeEdit);
            this.layoutControl2.Controls.Add(this.bet_selection);
            this.layoutControl2.Controls.Add(this.selectionsGrid);
            this.layoutControl2.Controls.Add(this.refreshButton);
            this.layoutControl2.Controls.Add(this.AutoRefreshCheckEdit);
            this.layoutControl2.Controls.Add(this.manual_bettypeComboBoxEdit);
            this.layoutControl2.Controls.Add(this.manualbet_confirm);
            this.layoutControl2.Dock = DockStyle.Fill;
            this.layoutControl2.Location = new Point(0, 0);
            this.layoutControl2.Name = "layoutControl2";
            this.layoutControl2.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new Rectangle(2367, 256, 327, 350);
            this.layoutControl2.Root = this.layoutControlGroup7;
            this.layoutControl2.Size = new System.Drawing.Size(85, 120);
            this.layoutControl2.TabIndex = 0;
            this.layoutControl2.Text = @"layoutControl2";
            ////
            //// manual_priceEdit
            ////
            this.manual_priceEdit.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
            this.manual_priceEdit.Location = new Point(238, 39);
            this.manual_priceEdit.MenuManager = this.ribbonControl1;
            this.manual_priceEdit.Name = "manual_priceEdit";
            this.manual_priceEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton()});
            this.manual_priceEdit.Size = new System.Drawing.Size(50, 20);
            this.manual_priceEdit.StyleController = this.layoutControl2;
            this.manual_priceEdit.TabIndex = 45;
            ////
            //// manual_stakeEdit
            ////
            this.manual_stakeEdit.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
            this.manual_stakeEdit.Location = new Point(141, 39);
            this.manual_stakeEdit.MenuManager = this.ribbonControl1;
            this.manual_stakeEdit.Name = "manual_stakeEdit";
            this.manual_stakeEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton()});
            this.manual_stakeEdit.Size = new System.Drawing.Size(50, 20);
            this.manual_stakeEdit.StyleController = this.layoutControl2;
            this.manual_stakeEdit.TabIndex = 44;
            ////
            //// bet_selection
            ////
            this.bet_selection.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, FontStyle.Bold);
            this.bet_selection.Location = new Point(11, 73);
            this.bet_selection.Name = "bet_selection";
            this.bet_selection.Size = new System.Drawing.Size(186, Form1.largesize);
            this.bet_selection.StyleController = this.layoutControl2;
            this.bet_selection.TabIndex = 42;
            ////
            //// selectionsGrid
            ////
            this.selectionsGrid.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.selectionsGrid.Forecolor = Color.Empty;
            this.selectionsGrid.LabelFont = new System.Drawing.Font("Segoe UI", 27.2F, FontStyle.Bold);
            this.selectionsGrid.LabelText = null;
            this.selectionsGrid.Location = new Point(5, 115);
            this.selectionsGrid.MainView = this.selectionsGridView;
            this.selectionsGrid.Market = null;
            this.selectionsGrid.Name = "selectionsGrid";
            this.selectionsGrid.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEdit1,
            this.repositoryItemPictureEdit1,
            this.GenericDecimalRepositoryItemSpinEdit,
            this.OddsRepositoryItemSpinEdit});
            this.selectionsGrid.ShadowColor = Color.Gray;
            this.selectionsGrid.ShadowOffset = new Point(2, 2);
            this.selectionsGrid.ShowShadow = true;
            this.selectionsGrid.Size = new System.Drawing.Size(390, 20);
            this.selectionsGrid.TabIndex = 40;
            this.selectionsGrid.UseDisabledStatePainter = false;
            this.selectionsGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.selectionsGridView});
            this.selectionsGrid.SizeChanged += new System.EventHandler(this.selectionsGrid_SizeChanged);
            ////
            //// selectionsGridView
            ////
            this.selectionsGridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.selectionId,
            this.selgridMarketID,
            this.saddleCloth,
            this.silkimage,
            this.selectionName,
            this.what_if,
            this.out_equal,
            this.BF_Back,
            this.BF_Lay,
            this.BQ_Back,
            this.BQ_Lay,
            this.check});
            this.selectionsGridView.GridControl = this.selectionsGrid;
            this.selectionsGridView.Name = "selectionsGridView";
            this.selectionsGridView.OptionsView.AllowCellMerge = true;
            this.selectionsGridView.OptionsView.ShowGroupPanel = false;
            this.selectionsGridView.RowCellClick += new DevExpress.XtraGrid.Views.Grid.RowCellClickEventHandler(this.selectionsGridView_RowCellClick);
            this.selectionsGridView.RowCellStyle += new DevExpress.XtraGrid.Views.Grid.RowCellStyleEventHandler(this.selectionsGridView_RowCellStyle);
            this.selectionsGridView.PopupMenuShowing += new DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventHandler(this.selectionsGridView_PopupMenuShowing);
            ////
            //// selectionId
            ////
            this.selectionId.AppearanceCell.Options.UseTextOptions = true;
            this.selectionId.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Center;
            this.selectionId.Caption = @"SelectionID";
            this.selectionId.FieldName = "selectionId";
            this.selectionId.Name = "selectionId";
            this.selectionId.OptionsColumn.AllowEdit = false;
            this.selectionId.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
            this.selectionId.OptionsColumn.AllowSize = false;
            this.selectionId.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.selectionId.OptionsColumn.ReadOnly = true;
            this.selectionId.OptionsFilter.AllowAutoFilter = false;
            this.selectionId.OptionsFilter.AllowFilter = false;
            ////
            //// selgridMarketID
            ////
            this.selgridMarketID.AppearanceCell.Options.UseTextOptions = true;
            this.selgridMarketID.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Center;
            this.selgridMarketID.Caption = @"MarketID";
            this.selgridMarketID.FieldName = "MarketID";
            this.selgridMarketID.Name = "selgridMarketID";
            this.selgridMarketID.OptionsColumn.AllowEdit = false;
            this.selgridMarketID.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
            this.selgridMarketID.OptionsColumn.ReadOnly = true;
            this.selgridMarketID.OptionsFilter.AllowAutoFilter = false;
            this.selgridMarketID.OptionsFilter.AllowFilter = false;
            ////
            //// saddleCloth
            ////
            this.saddleCloth.AppearanceCell.Options.UseTextOptions = true;
            this.saddleCloth.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Near;
            this.saddleCloth.Caption = @"No.";
            this.saddleCloth.FieldName = "saddleCloth";
            this.saddleCloth.Name = "saddleCloth";
            this.saddleCloth.OptionsColumn.AllowEdit = false;
            this.saddleCloth.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
            this.saddleCloth.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.saddleCloth.OptionsColumn.ReadOnly = true;
            this.saddleCloth.OptionsFilter.AllowAutoFilter = false;
            this.saddleCloth.OptionsFilter.AllowFilter = false;
            this.saddleCloth.Visible = true;
            this.saddleCloth.VisibleIndex = 0;
            this.saddleCloth.Width = 20;
            ////
            //// silkimage
            ////
            this.silkimage.Caption = @"silkimage";
            this.silkimage.ColumnEdit = this.repositoryItemPictureEdit1;
            this.silkimage.FieldName = "SilkImage";
            this.silkimage.Name = "silkimage";
            this.silkimage.OptionsColumn.AllowEdit = false;
            this.silkimage.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.silkimage.OptionsColumn.AllowIncrementalSearch = false;
            this.silkimage.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
            this.silkimage.OptionsColumn.AllowMove = false;
            this.silkimage.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.silkimage.OptionsFilter.AllowAutoFilter = false;
            this.silkimage.OptionsFilter.AllowFilter = false;
            this.silkimage.UnboundType = DevExpress.Data.UnboundColumnType.Object;
            this.silkimage.Visible = true;
            this.silkimage.VisibleIndex = 1;
            ////
            //// repositoryItemPictureEdit1
            ////
            this.repositoryItemPictureEdit1.Name = "repositoryItemPictureEdit1";
            this.repositoryItemPictureEdit1.NullText = @" ";
            ////
            //// selectionName
            ////
            this.selectionName.AppearanceCell.Options.UseTextOptions = true;
            this.selectionName.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Near;
            this.selectionName.Caption = @"Selection";
            this.selectionName.FieldName = "selectionName";
            this.selectionName.Name = "selectionName";
            this.selectionName.OptionsColumn.AllowEdit = false;
            this.selectionName.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
            this.selectionName.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.selectionName.OptionsColumn.ReadOnly = true;
            this.selectionName.OptionsFilter.AllowAutoFilter = false;
            this.selectionName.OptionsFilter.AllowFilter = false;
            this.selectionName.Visible = true;
            this.selectionName.VisibleIndex = 2;
            this.selectionName.Width = 128;
            ////
            //// what_if
            ////
            this.what_if.AppearanceCell.Options.UseTextOptions = true;
            this.what_if.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Center;
            this.what_if.FieldName = "what_if";
            this.what_if.Name = "what_if";
            this.what_if.OptionsColumn.AllowEdit = false;
            this.what_if.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
            this.what_if.OptionsColumn.ReadOnly = true;
            this.what_if.OptionsFilter.AllowAutoFilter = false;
            this.what_if.OptionsFilter.AllowFilter = false;
            this.what_if.Width = 128;
            ////
            //// out_equal
            ////
            this.out_equal.AppearanceCell.Options.UseTextOptions = true;
            this.out_equal.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Far;
            this.out_equal.Caption = @"Green/Red Out";
            this.out_equal.ColumnEdit = this.GenericDecimalRepositoryItemSpinEdit;
            this.out_equal.FieldName = "out_equal";
            this.out_equal.Name = "out_equal";
            this.out_equal.OptionsColumn.AllowEdit = false;
            this.out_equal.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.True;
            this.out_equal.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.out_equal.OptionsFilter.AllowAutoFilter = false;
            this.out_equal.OptionsFilter.AllowFilter = false;
            ////
            //// GenericDecimalRepositoryItemSpinEdit
            ////
            this.GenericDecimalRepositoryItemSpinEdit.AutoHeight = false;
            this.GenericDecimalRepositoryItemSpinEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton() });
            this.GenericDecimalRepositoryItemSpinEdit.Increment = new decimal(new int[] { 1, 0, 0, 131072 });
            this.GenericDecimalRepositoryItemSpinEdit.Mask.EditMask = "n2";
            this.GenericDecimalRepositoryItemSpinEdit.Mask.UseMaskAsDisplayFormat = true;
            this.GenericDecimalRepositoryItemSpinEdit.MaxValue = new decimal(new int[] { -1, -1, -1, 0 });
            this.GenericDecimalRepositoryItemSpinEdit.Name = "GenericDecimalRepositoryItemSpinEdit";
            ////
            //// BF_Back
            ////
            this.BF_Back.AppearanceCell.Options.UseTextOptions = true;
            this.BF_Back.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Center;
            this.BF_Back.Caption = @"B";
            this.BF_Back.ColumnEdit = this.OddsRepositoryItemSpinEdit;
            this.BF_Back.FieldName = "BF_Back";
            this.BF_Back.Name = "BF_Back";
            this.BF_Back.OptionsColumn.AllowEdit = false;
            this.BF_Back.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
            this.BF_Back.OptionsColumn.AllowSize = false;
            this.BF_Back.OptionsColumn.ReadOnly = true;
            this.BF_Back.OptionsFilter.AllowAutoFilter = false;
            this.BF_Back.OptionsFilter.AllowFilter = false;
            this.BF_Back.Visible = true;
            this.BF_Back.VisibleIndex = 3;
            this.BF_Back.Width = 128;
            ////
            //// OddsRepositoryItemSpinEdit
            ////
            this.OddsRepositoryItemSpinEdit.AutoHeight = false;
            this.OddsRepositoryItemSpinEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton() });
            this.OddsRepositoryItemSpinEdit.Increment = new decimal(new int[] { 1, 0, 0, 131072 });
            this.OddsRepositoryItemSpinEdit.Mask.EditMask = "n2";
            this.OddsRepositoryItemSpinEdit.Mask.UseMaskAsDisplayFormat = true;
            this.OddsRepositoryItemSpinEdit.MaxValue = new decimal(new int[] { 1000, 0, 0, 0 });
            this.OddsRepositoryItemSpinEdit.MinValue = new decimal(new int[] { 101, 0, 0, 131072 });
            this.OddsRepositoryItemSpinEdit.Name = "OddsRepositoryItemSpinEdit";
            this.OddsRepositoryItemSpinEdit.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.OddsRepositoryItemSpinEdit_EditValueChanging);
            ////
            //// BF_Lay
            ////
            this.BF_Lay.AppearanceCell.Options.UseTextOptions = true;
            this.BF_Lay.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Center;
            this.BF_Lay.Caption = @"L";
            this.BF_Lay.ColumnEdit = this.OddsRepositoryItemSpinEdit;
            this.BF_Lay.FieldName = "BF_Lay";
            this.BF_Lay.Name = "BF_Lay";
            this.BF_Lay.OptionsColumn.AllowEdit = false;
            this.BF_Lay.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
            this.BF_Lay.OptionsColumn.AllowSize = false;
            this.BF_Lay.OptionsColumn.ReadOnly = true;
            this.BF_Lay.OptionsFilter.AllowAutoFilter = false;
            this.BF_Lay.OptionsFilter.AllowFilter = false;
            this.BF_Lay.Visible = true;
            this.BF_Lay.VisibleIndex = 4;
            this.BF_Lay.Width = 128;
            ////
            //// BQ_Back
            ////
            this.BQ_Back.AppearanceCell.Options.UseTextOptions = true;
            this.BQ_Back.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Center;
            this.BQ_Back.Caption = @"B";
            this.BQ_Back.ColumnEdit = this.OddsRepositoryItemSpinEdit;
            this.BQ_Back.FieldName = "BQ_Back";
            this.BQ_Back.Name = "BQ_Back";
            this.BQ_Back.OptionsColumn.AllowEdit = false;
            this.BQ_Back.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
            this.BQ_Back.OptionsColumn.AllowSize = false;
            this.BQ_Back.OptionsColumn.ReadOnly = true;
            this.BQ_Back.OptionsFilter.AllowAutoFilter = false;
            this.BQ_Back.OptionsFilter.AllowFilter = false;
            ////
            //// BQ_Lay
            ////
            this.BQ_Lay.AppearanceCell.Options.UseTextOptions = true;
            this.BQ_Lay.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Center;
            this.BQ_Lay.Caption = @"L";
            this.BQ_Lay.ColumnEdit = this.OddsRepositoryItemSpinEdit;
            this.BQ_Lay.FieldName = "BQ_Lay";
            this.BQ_Lay.Name = "BQ_Lay";
            this.BQ_Lay.OptionsColumn.AllowEdit = false;
            this.BQ_Lay.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
            this.BQ_Lay.OptionsColumn.AllowSize = false;
            this.BQ_Lay.OptionsColumn.ReadOnly = true;
            this.BQ_Lay.OptionsFilter.AllowAutoFilter = false;
            this.BQ_Lay.OptionsFilter.AllowFilter = false;
            ////
            //// check
            ////
            this.check.AppearanceCell.Options.UseTextOptions = true;
            this.check.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Center;
            this.check.Caption = @"*";
            this.check.ColumnEdit = this.repositoryItemCheckEdit1;
            this.check.FieldName = "check";
            this.check.Name = "check";
            this.check.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
            this.check.OptionsColumn.FixedWidth = true;
            this.check.OptionsFilter.AllowAutoFilter = false;
            this.check.OptionsFilter.AllowFilter = false;
            this.check.Visible = true;
            this.check.VisibleIndex = 5;
            this.check.Width = 30;
            ////
            //// repositoryItemCheckEdit1
            ////
            this.repositoryItemCheckEdit1.AutoHeight = false;
            this.repositoryItemCheckEdit1.Caption = @"Check";
            this.repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
            this.repositoryItemCheckEdit1.CheckedChanged += new System.EventHandler(this.repositoryItemCheckEdit1_CheckedChanged);
            ////
            //// refreshButton
            ////
            this.refreshButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.refreshButton.Location = new Point(302, 52);
            this.refreshButton.Name = "refreshButton";
            this.refreshButton.Size = new System.Drawing.Size(87, 53);
            this.refreshButton.StyleController = this.layoutControl2;
            this.refreshButton.TabIndex = 1;
            this.refreshButton.Text = @"Refresh";
            this.refreshButton.UseSkins = true;
            this.refreshButton.UseVisualStyleBackColor = true;
            this.refreshButton.Click += new System.EventHandler(this.refreshButton_selections_Click);
            ////
            //// AutoRefreshCheckEdit
            ////
            this.AutoRefreshCheckEdit.Location = new Point(302, 29);
            this.AutoRefreshCheckEdit.MenuManager = this.ribbonControl1;
            this.AutoRefreshCheckEdit.Name = "AutoRefreshCheckEdit";
            this.AutoRefreshCheckEdit.Properties.Appearance.Options.UseTextOptions = true;
            this.AutoRefreshCheckEdit.Properties.Appearance.TextOptions.VAlignment = VertAlignment.Center;
            this.AutoRefreshCheckEdit.Properties.Caption = @"Auto Refresh";
            this.AutoRefreshCheckEdit.Size = new System.Drawing.Size(87, 19);
            this.AutoRefreshCheckEdit.StyleController = this.layoutControl2;
            this.AutoRefreshCheckEdit.TabIndex = 41;
            ////
            //// manual_bettypeComboBoxEdit
            ////
            this.manual_bettypeComboBoxEdit.EditValue = @"Back";
            this.manual_bettypeComboBoxEdit.Location = new Point(44, 39);
            this.manual_bettypeComboBoxEdit.MenuManager = this.ribbonControl1;
            this.manual_bettypeComboBoxEdit.Name = "manual_bettypeComboBoxEdit";
            this.manual_bettypeComboBoxEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.manual_bettypeComboBoxEdit.Properties.Items.AddRange(new object[] {
                        @"Back",
            @"Lay"});
            this.manual_bettypeComboBoxEdit.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.manual_bettypeComboBoxEdit.Size = new System.Drawing.Size(50, 20);
            this.manual_bettypeComboBoxEdit.StyleController = this.layoutControl2;
            this.manual_bettypeComboBoxEdit.TabIndex = 43;
            ////
            //// layoutControlGroup7
            ////
            this.layoutControlGroup7.CustomizationFormText = @"layoutControlGroup7";
            this.layoutControlGroup7.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup7.GroupBordersVisible = false;
            this.layoutControlGroup7.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.SelectionsGridLayoutControlItem,
            this.manual_betLayoutControlGroup});
            this.layoutControlGroup7.Location = new Point(0, 0);
            this.layoutControlGroup7.Name = "Root";
            this.layoutControlGroup7.Padding = new DevExpress.XtraLayout.Utils.Padding(3, 3, 3, 3);
            this.layoutControlGroup7.Size = new System.Drawing.Size(400, 140);
            this.layoutControlGroup7.TextVisible = false;
            ////
            //// SelectionsGridLayoutControlItem
            ////
            this.SelectionsGridLayoutControlItem.Control = this.selectionsGrid;
            this.SelectionsGridLayoutControlItem.CustomizationFormText = @"SelectionsGridLayoutControlItem";
            this.SelectionsGridLayoutControlItem.Location = new Point(0, 110);
            this.SelectionsGridLayoutControlItem.Name = "SelectionsGridLayoutControlItem";
            this.SelectionsGridLayoutControlItem.Size = new System.Drawing.Size(394, 24);
            this.SelectionsGridLayoutControlItem.TextSize = new System.Drawing.Size(0, 0);
            this.SelectionsGridLayoutControlItem.TextVisible = false;
            ////
            //// manual_betLayoutControlGroup
            ////
            this.manual_betLayoutControlGroup.CustomizationFormText = @"Manual Bet";
            this.manual_betLayoutControlGroup.ExpandButtonVisible = true;
            this.manual_betLayoutControlGroup.ExpandOnDoubleClick = true;
            this.manual_betLayoutControlGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.manualbet_confirmLayoutControlItem,
            this.emptySpaceItem5,
            this.layoutControlItem7,
            this.layoutControlItem6,
            this.emptySpaceItem2,
            this.layoutControlItem11,
            this.emptySpaceItem1,
            this.manual_bettypeLayoutControlItem,
            this.emptySpaceItem4,
            this.layoutControlItem8,
            this.layoutControlItem9,
            this.emptySpaceItem3});
            this.manual_betLayoutControlGroup.Location = new Point(0, 0);
            this.manual_betLayoutControlGroup.Name = "manual_betLayoutControlGroup";
            this.manual_betLayoutControlGroup.Padding = new DevExpress.XtraLayout.Utils.Padding(3, 3, 3, 3);
            this.manual_betLayoutControlGroup.Size = new System.Drawing.Size(394, 110);
            this.manual_betLayoutControlGroup.Text = @"Manual Bet";
            ////
            //// manualbet_confirmLayoutControlItem
            ////
            this.manualbet_confirmLayoutControlItem.Control = this.manualbet_confirm;
            this.manualbet_confirmLayoutControlItem.CustomizationFormText = @"layoutControlItem10";
            this.manualbet_confirmLayoutControlItem.Location = new Point(190, 44);
            this.manualbet_confirmLayoutControlItem.MinSize = new System.Drawing.Size(52, 26);
            this.manualbet_confirmLayoutControlItem.Name = "manualbet_confirmLayoutControlItem";
            this.manualbet_confirmLayoutControlItem.Size = new System.Drawing.Size(91, 36);
            this.manualbet_confirmLayoutControlItem.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.manualbet_confirmLayoutControlItem.Text = @" ";
            this.manualbet_confirmLayoutControlItem.TextSize = new System.Drawing.Size(30, 13);
            ////
            //// emptySpaceItem5
            ////
            this.emptySpaceItem5.AllowHotTrack = false;
            this.emptySpaceItem5.CustomizationFormText = @"emptySpaceItem5";
            this.emptySpaceItem5.Location = new Point(281, 0);
            this.emptySpaceItem5.Name = "emptySpaceItem5";
            this.emptySpaceItem5.Size = new System.Drawing.Size(10, 80);
            this.emptySpaceItem5.TextSize = new System.Drawing.Size(0, 0);
            ////
            //// layoutControlItem7
            ////
            this.layoutControlItem7.AppearanceItemCaption.Options.UseTextOptions = true;
            this.layoutControlItem7.AppearanceItemCaption.TextOptions.HAlignment = HorzAlignment.Center;
            this.layoutControlItem7.AppearanceItemCaption.TextOptions.VAlignment = VertAlignment.Center;
            this.layoutControlItem7.Control = this.AutoRefreshCheckEdit;
            this.layoutControlItem7.ControlAlignment = System.Drawing.ContentAlignment.BottomCenter;
            this.layoutControlItem7.CustomizationFormText = @"layoutControlItem7";
            this.layoutControlItem7.Location = new Point(291, 0);
            this.layoutControlItem7.MaxSize = new System.Drawing.Size(0, 23);
            this.layoutControlItem7.MinSize = new System.Drawing.Size(91, 23);
            this.layoutControlItem7.Name = "layoutControlItem7";
            this.layoutControlItem7.Size = new System.Drawing.Size(91, 23);
            this.layoutControlItem7.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem7.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem7.TextVisible = false;
            ////
            //// layoutControlItem6
            ////
            this.layoutControlItem6.Control = this.refreshButton;
            this.layoutControlItem6.CustomizationFormText = @"layoutControlItem6";
            this.layoutControlItem6.Location = new Point(291, 23);
            this.layoutControlItem6.MinSize = new System.Drawing.Size(53, 26);
            this.layoutControlItem6.Name = "layoutControlItem6";
            this.layoutControlItem6.Size = new System.Drawing.Size(91, 57);
            this.layoutControlItem6.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem6.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem6.TextVisible = false;
            ////
            //// emptySpaceItem2
            ////
            this.emptySpaceItem2.AllowHotTrack = false;
            this.emptySpaceItem2.CustomizationFormText = @"emptySpaceItem2";
            this.emptySpaceItem2.Location = new Point(0, 0);
            this.emptySpaceItem2.MaxSize = new System.Drawing.Size(0, 10);
            this.emptySpaceItem2.MinSize = new System.Drawing.Size(10, 10);
            this.emptySpaceItem2.Name = "emptySpaceItem2";
            this.emptySpaceItem2.Size = new System.Drawing.Size(281, 10);
            this.emptySpaceItem2.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.emptySpaceItem2.TextSize = new System.Drawing.Size(0, 0);
            ////
            //// layoutControlItem11
            ////
            this.layoutControlItem11.Control = this.bet_selection;
            this.layoutControlItem11.CustomizationFormText = @"Selection fafa sdfasfsad";
            this.layoutControlItem11.Location = new Point(0, 44);
            this.layoutControlItem11.MaxSize = new System.Drawing.Size(0, 36);
            this.layoutControlItem11.MinSize = new System.Drawing.Size(47, 36);
            this.layoutControlItem11.Name = "layoutControlItem11";
            this.layoutControlItem11.Size = new System.Drawing.Size(190, 36);
            this.layoutControlItem11.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem11.Text = @"Selection";
            this.layoutControlItem11.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem11.TextVisible = false;
            ////
            //// emptySpaceItem1
            ////
            this.emptySpaceItem1.AllowHotTrack = false;
            this.emptySpaceItem1.CustomizationFormText = @"emptySpaceItem1";
            this.emptySpaceItem1.Location = new Point(0, 34);
            this.emptySpaceItem1.MaxSize = new System.Drawing.Size(0, 10);
            this.emptySpaceItem1.MinSize = new System.Drawing.Size(10, 10);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new System.Drawing.Size(281, 10);
            this.emptySpaceItem1.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            ////
            //// manual_bettypeLayoutControlItem
            ////
            this.manual_bettypeLayoutControlItem.Control = this.manual_bettypeComboBoxEdit;
            this.manual_bettypeLayoutControlItem.CustomizationFormText = @"type:";
            this.manual_bettypeLayoutControlItem.Location = new Point(0, 10);
            this.manual_bettypeLayoutControlItem.Name = "manual_bettypeLayoutControlItem";
            this.manual_bettypeLayoutControlItem.Size = new System.Drawing.Size(87, 24);
            this.manual_bettypeLayoutControlItem.Text = @"type:";
            this.manual_bettypeLayoutControlItem.TextSize = new System.Drawing.Size(30, 13);
            ////
            //// emptySpaceItem4
            ////
            this.emptySpaceItem4.AllowHotTrack = false;
            this.emptySpaceItem4.CustomizationFormText = @"emptySpaceItem4";
            this.emptySpaceItem4.Location = new Point(87, 10);
            this.emptySpaceItem4.Name = "emptySpaceItem4";
            this.emptySpaceItem4.Size = new System.Drawing.Size(10, 24);
            this.emptySpaceItem4.TextSize = new System.Drawing.Size(0, 0);
            ////
            //// layoutControlItem8
            ////
            this.layoutControlItem8.Control = this.manual_stakeEdit;
            this.layoutControlItem8.CustomizationFormText = @"layoutControlItem8";
            this.layoutControlItem8.Location = new Point(97, 10);
            this.layoutControlItem8.Name = "layoutControlItem8";
            this.layoutControlItem8.Size = new System.Drawing.Size(87, 24);
            this.layoutControlItem8.Text = @"stake:";
            this.layoutControlItem8.TextSize = new System.Drawing.Size(30, 13);
            ////
            //// layoutControlItem9
            ////
            this.layoutControlItem9.Control = this.manual_priceEdit;
            this.layoutControlItem9.CustomizationFormText = @"price:";
            this.layoutControlItem9.Location = new Point(194, 10);
            this.layoutControlItem9.Name = "layoutControlItem9";
            this.layoutControlItem9.Size = new System.Drawing.Size(87, 24);
            this.layoutControlItem9.Text = @"price:";
            this.layoutControlItem9.TextSize = new System.Drawing.Size(30, 13);
            ////
            //// emptySpaceItem3
            ////
            this.emptySpaceItem3.AllowHotTrack = false;
            this.emptySpaceItem3.CustomizationFormText = @"emptySpaceItem3";
            this.emptySpaceItem3.Location = new Point(184, 10);
            this.emptySpaceItem3.Name = "emptySpaceItem3";
            this.emptySpaceItem3.Size = new System.Drawing.Size(10, 24);
            this.emptySpaceItem3.TextSize = new System.Drawing.Size(0, 0);
            ////
            //// gridColumn1
            ////
            this.gridColumn1.Name = "gridColumn1";
            ////
            //// gridColumn2
            ////
            this.gridColumn2.Name = "gridColumn2";
            ////
            //// gridColumn3
            ////
            this.gridColumn3.Name = "gridColumn3";
            ////
            //// selectAll
            ////
            this.selectAll.Anchor = AnchorStyles.Left | AnchorStyles.Bottom;
            this.selectAll.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.selectAll.Location = new Point(15, 1600);
            this.selectAll.Name = "selectAll";
            this.selectAll.Size = new System.Drawing.Size(67, 29);
            this.selectAll.TabIndex = 7;
            this.selectAll.Text = @"All";
            this.selectAll.UseSkins = true;
            this.selectAll.UseVisualStyleBackColor = true;
            this.selectAll.Click += new System.EventHandler(this.selectAll_Click);
            ////
            //// labelControl1
            ////
            this.labelControl1.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.labelControl1.LineVisible = true;
            this.labelControl1.Location = new Point(23, 29);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(65, 13);
            this.labelControl1.TabIndex = 103;
            this.labelControl1.Text = @"Time Zones";
            ////
            //// stake_fibonacci
            ////
            this.stake_fibonacci.Location = new Point(7, 191);
            this.stake_fibonacci.Name = "stake_fibonacci";
            this.stake_fibonacci.Properties.Caption = @"Fibonacci stake";
            this.stake_fibonacci.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.stake_fibonacci.Properties.RadioGroupIndex = 20;
            this.stake_fibonacci.Size = new System.Drawing.Size(112, 19);
            this.stake_fibonacci.TabIndex = 59;
            this.stake_fibonacci.TabStop = false;
            this.stake_fibonacci.UseVisualStyleBackColor = true;
            ////
            //// stake_bank_liability
            ////
            this.stake_bank_liability.Location = new Point(6, 79);
            this.stake_bank_liability.Name = "stake_bank_liability";
        }
        #endregion inits
    }
}

using System;
using System.Collections.Generic;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors;
using System.Drawing;
using System.Windows.Forms;

namespace CSharpAPI5
{
    public partial class Form1 : RibbonForm
    {
        private void InitializeComponentPart5()
        {
            this.layoutControlItem14.Location = new System.Drawing.Point(94, 195);
            this.layoutControlItem14.MaxSize = new System.Drawing.Size(228, 26);
            this.layoutControlItem14.MinSize = new System.Drawing.Size(228, 26);
            this.layoutControlItem14.Name = "layoutControlItem14";
            this.layoutControlItem14.Size = new System.Drawing.Size(228, 26);
            this.layoutControlItem14.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem14.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem14.TextVisible = false;
            // 
            // emptySpaceItem6
            // 
            this.emptySpaceItem6.AllowHotTrack = false;
            this.emptySpaceItem6.CustomizationFormText = "emptySpaceItem6";
            this.emptySpaceItem6.Location = new System.Drawing.Point(322, 195);
            this.emptySpaceItem6.Name = "emptySpaceItem6";
            this.emptySpaceItem6.Size = new System.Drawing.Size(52, 26);
            this.emptySpaceItem6.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItem15
            // 
            this.layoutControlItem15.Control = this.remoteselectionbutton;
            this.layoutControlItem15.CustomizationFormText = "layoutControlItem15";
            this.layoutControlItem15.Location = new System.Drawing.Point(48, 0);
            this.layoutControlItem15.Name = "layoutControlItem15";
            this.layoutControlItem15.Size = new System.Drawing.Size(212, 26);
            this.layoutControlItem15.Text = "Running...";
            this.layoutControlItem15.TextSize = new System.Drawing.Size(51, 13);
            this.layoutControlItem15.Shown += new System.EventHandler(this.layoutControlItem15_Shown);
            // 
            // layoutControlItem16
            // 
            this.layoutControlItem16.Control = this.simpleButton2;
            this.layoutControlItem16.CustomizationFormText = "layoutControlItem16";
            this.layoutControlItem16.Location = new System.Drawing.Point(270, 0);
            this.layoutControlItem16.Name = "layoutControlItem16";
            this.layoutControlItem16.Size = new System.Drawing.Size(110, 26);
            this.layoutControlItem16.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem16.TextVisible = false;
            // 
            // emptySpaceItem8
            // 
            this.emptySpaceItem8.AllowHotTrack = false;
            this.emptySpaceItem8.CustomizationFormText = "emptySpaceItem8";
            this.emptySpaceItem8.Location = new System.Drawing.Point(0, 0);
            this.emptySpaceItem8.Name = "emptySpaceItem8";
            this.emptySpaceItem8.Size = new System.Drawing.Size(48, 26);
            this.emptySpaceItem8.TextSize = new System.Drawing.Size(0, 0);
            // 
            // emptySpaceItem9
            // 
            this.emptySpaceItem9.AllowHotTrack = false;
            this.emptySpaceItem9.CustomizationFormText = "emptySpaceItem9";
            this.emptySpaceItem9.Location = new System.Drawing.Point(260, 0);
            this.emptySpaceItem9.Name = "emptySpaceItem9";
            this.emptySpaceItem9.Size = new System.Drawing.Size(10, 26);
            this.emptySpaceItem9.TextSize = new System.Drawing.Size(0, 0);

            // 
            // panelContainer1
            // 
            this.panelContainer1.Controls.Add(this.ReasonsDockPanel);
            this.panelContainer1.Controls.Add(this.panelContainer2);
            this.panelContainer1.Controls.Add(this.BetsDockPanel);
            this.panelContainer1.Dock = DevExpress.XtraBars.Docking.DockingStyle.Bottom;
            this.panelContainer1.FloatVertical = true;
            this.panelContainer1.ID = new System.Guid("dd187f4f-f470-4f3a-a7ec-fad5a8a5a786");
            this.panelContainer1.Location = new System.Drawing.Point(0, 467);
            this.panelContainer1.Name = "panelContainer1";
            this.panelContainer1.OriginalSize = new System.Drawing.Size(524, 174);
            this.panelContainer1.Size = new System.Drawing.Size(662, 174);
            this.panelContainer1.Text = "panelContainer1";
            // 
            // ReasonsDockPanel
            // 
            this.ReasonsDockPanel.Controls.Add(this.dockPanel5_Container);
            this.ReasonsDockPanel.Dock = DevExpress.XtraBars.Docking.DockingStyle.Fill;
            this.ReasonsDockPanel.FloatVertical = true;
            this.ReasonsDockPanel.ID = new System.Guid("f32b5ec8-f9e9-48fc-b433-39e8a95c1237");
            this.ReasonsDockPanel.Location = new System.Drawing.Point(0, 0);
            this.ReasonsDockPanel.Name = "ReasonsDockPanel";
            this.ReasonsDockPanel.OriginalSize = new System.Drawing.Size(93, 174);
            this.ReasonsDockPanel.Size = new System.Drawing.Size(93, 174);
            this.ReasonsDockPanel.Text = "Reasons for non bet placement";
            // 
            // dockPanel5_Container
            // 
            this.dockPanel5_Container.Controls.Add(this.gridControl1);
            this.dockPanel5_Container.Location = new System.Drawing.Point(4, 23);
            this.dockPanel5_Container.Name = "dockPanel5_Container";
            this.dockPanel5_Container.Size = new System.Drawing.Size(85, 147);
            this.dockPanel5_Container.TabIndex = 0;
            // 
            // gridControl1
            // 
            this.gridControl1.Dock = DockStyle.Fill;
            this.gridControl1.Location = new System.Drawing.Point(0, 0);
            this.gridControl1.MainView = this.reasonsGridView;
            this.gridControl1.MenuManager = this.ribbonControl1;
            this.gridControl1.Name = "gridControl1";
            this.gridControl1.Size = new System.Drawing.Size(85, 147);
            this.gridControl1.TabIndex = 0;
            this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.reasonsGridView});
            // 
            // reasonsGridView
            // 
            this.reasonsGridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.reasons_marketId,
            this.reasons_selectionId,
            this.reasons_selectionName,
            this.reasons_type,
            this.reasons_time});
            this.reasonsGridView.GridControl = this.gridControl1;
            this.reasonsGridView.Name = "reasonsGridView";
            this.reasonsGridView.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
            this.reasonsGridView.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
            this.reasonsGridView.OptionsBehavior.AllowFixedGroups = DevExpress.Utils.DefaultBoolean.False;
            this.reasonsGridView.OptionsBehavior.Editable = false;
            this.reasonsGridView.OptionsCustomization.AllowColumnMoving = false;
            this.reasonsGridView.OptionsCustomization.AllowFilter = false;
            this.reasonsGridView.OptionsCustomization.AllowGroup = false;
            this.reasonsGridView.OptionsCustomization.AllowQuickHideColumns = false;
            this.reasonsGridView.OptionsCustomization.AllowRowSizing = true;
            this.reasonsGridView.OptionsCustomization.AllowSort = false;
            this.reasonsGridView.OptionsFilter.AllowFilterEditor = false;
            this.reasonsGridView.OptionsMenu.EnableColumnMenu = false;
            this.reasonsGridView.OptionsMenu.EnableFooterMenu = false;
            this.reasonsGridView.OptionsMenu.EnableGroupPanelMenu = false;
            this.reasonsGridView.OptionsMenu.ShowAutoFilterRowItem = false;
            this.reasonsGridView.OptionsMenu.ShowSplitItem = false;
            this.reasonsGridView.OptionsPrint.ShowPrintExportProgress = false;
            this.reasonsGridView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.reasonsGridView.OptionsSelection.UseIndicatorForSelection = false;
            this.reasonsGridView.OptionsView.RowAutoHeight = true;
            this.reasonsGridView.OptionsView.ShowGroupPanel = false;
            this.reasonsGridView.RowStyle += new DevExpress.XtraGrid.Views.Grid.RowStyleEventHandler(this.reasonsGridView_RowStyle);
            // 
            // reasons_marketId
            // 
            this.reasons_marketId.Caption = "reasons_marketId";
            this.reasons_marketId.FieldName = "MarketId";
            this.reasons_marketId.Name = "reasons_marketId";
            // 
            // reasons_selectionId
            // 
            this.reasons_selectionId.Caption = "reasons_selectionId";
            this.reasons_selectionId.FieldName = "SelectionId";
            this.reasons_selectionId.Name = "reasons_selectionId";
            // 
            // reasons_selectionName
            // 
            this.reasons_selectionName.Caption = "Selection";
            this.reasons_selectionName.FieldName = "SelectionName";
            this.reasons_selectionName.Name = "reasons_selectionName";
            this.reasons_selectionName.OptionsColumn.AllowEdit = false;
            this.reasons_selectionName.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.reasons_selectionName.OptionsColumn.AllowIncrementalSearch = false;
            this.reasons_selectionName.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.True;
            this.reasons_selectionName.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.reasons_selectionName.Visible = true;
            this.reasons_selectionName.VisibleIndex = 0;
            // 
            // reasons_type
            // 
            this.reasons_type.Caption = "Type";
            this.reasons_type.FieldName = "TypeDesc";
            this.reasons_type.Name = "reasons_type";
            this.reasons_type.OptionsColumn.AllowEdit = false;
            this.reasons_type.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.reasons_type.OptionsColumn.AllowIncrementalSearch = false;
            this.reasons_type.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.reasons_type.Visible = true;
            this.reasons_type.VisibleIndex = 1;
            // 
            // reasons_time
            // 
            this.reasons_time.Caption = "Time";
            this.reasons_time.DisplayFormat.FormatString = "T";
            this.reasons_time.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.reasons_time.FieldName = "Time";
            this.reasons_time.Name = "reasons_time";
            this.reasons_time.OptionsColumn.AllowEdit = false;
            this.reasons_time.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.reasons_time.OptionsColumn.AllowIncrementalSearch = false;
            this.reasons_time.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.reasons_time.Visible = true;
            this.reasons_time.VisibleIndex = 2;
            // 
            // panelContainer2
            // 
            this.panelContainer2.ActiveChild = this.SelectionsDockPanel;
            this.panelContainer2.Controls.Add(this.SelectionsDockPanel);
            this.panelContainer2.Controls.Add(this.EventsDockPanel);
            this.panelContainer2.Dock = DevExpress.XtraBars.Docking.DockingStyle.Fill;
            this.panelContainer2.FloatVertical = true;
            this.panelContainer2.ID = new System.Guid("e9fbe0a3-e2cb-4e56-b273-7ecdd3f3fb7f");
            this.panelContainer2.Location = new System.Drawing.Point(93, 0);
            this.panelContainer2.Name = "panelContainer2";
            this.panelContainer2.OriginalSize = new System.Drawing.Size(93, 174);
            this.panelContainer2.Size = new System.Drawing.Size(93, 174);
            this.panelContainer2.Tabbed = true;
            this.panelContainer2.TabsPosition = DevExpress.XtraBars.Docking.TabsPosition.Top;
            this.panelContainer2.Text = "panelContainer2";
            // 
            // SelectionsDockPanel
            // 
            this.SelectionsDockPanel.Controls.Add(this.dockPanel7_Container);
            this.SelectionsDockPanel.Dock = DevExpress.XtraBars.Docking.DockingStyle.Fill;
            this.SelectionsDockPanel.FloatSize = new System.Drawing.Size(588, 200);
            this.SelectionsDockPanel.FloatVertical = true;
            this.SelectionsDockPanel.ID = new System.Guid("3b4f435c-2d1d-4889-b8ef-17231452f838");
            this.SelectionsDockPanel.Location = new System.Drawing.Point(4, 50);
            this.SelectionsDockPanel.Name = "SelectionsDockPanel";
            this.SelectionsDockPanel.OriginalSize = new System.Drawing.Size(84, 119);
            this.SelectionsDockPanel.Size = new System.Drawing.Size(85, 120);
            this.SelectionsDockPanel.TabsPosition = DevExpress.XtraBars.Docking.TabsPosition.Top;
            this.SelectionsDockPanel.Text = "Manual Selections";
            // 
            // dockPanel7_Container
            // 
            this.dockPanel7_Container.Controls.Add(this.layoutControl2);
            this.dockPanel7_Container.Location = new System.Drawing.Point(0, 0);
            this.dockPanel7_Container.Name = "dockPanel7_Container";
            this.dockPanel7_Container.Size = new System.Drawing.Size(85, 120);
            this.dockPanel7_Container.TabIndex = 0;
            // 
            // EventsDockPanel
            // 
            this.EventsDockPanel.Controls.Add(this.dockPanel1_Container);
            this.EventsDockPanel.Dock = DevExpress.XtraBars.Docking.DockingStyle.Fill;
            this.EventsDockPanel.FloatVertical = true;
            this.EventsDockPanel.ID = new System.Guid("b6d97d34-73c5-4f58-b4d5-6c86d96291a1");
            this.EventsDockPanel.Location = new System.Drawing.Point(4, 50);
            this.EventsDockPanel.Name = "EventsDockPanel";
            this.EventsDockPanel.OriginalSize = new System.Drawing.Size(84, 119);
            this.EventsDockPanel.Size = new System.Drawing.Size(85, 120);
            this.EventsDockPanel.TabsPosition = DevExpress.XtraBars.Docking.TabsPosition.Top;
            this.EventsDockPanel.Text = "Market Events";
            // 
            // dockPanel1_Container
            // 
            this.dockPanel1_Container.Controls.Add(this.EventsGridControl);
            this.dockPanel1_Container.Location = new System.Drawing.Point(0, 0);
            this.dockPanel1_Container.Name = "dockPanel1_Container";
            this.dockPanel1_Container.Size = new System.Drawing.Size(85, 120);
            this.dockPanel1_Container.TabIndex = 0;
            // 
            // EventsGridControl
            // 
            this.EventsGridControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.EventsGridControl.Location = new System.Drawing.Point(0, 0);
            this.EventsGridControl.MainView = this.EventsGridView;
            this.EventsGridControl.MenuManager = this.ribbonControl1;
            this.EventsGridControl.Name = "EventsGridControl";
            this.EventsGridControl.Size = new System.Drawing.Size(85, 120);
            this.EventsGridControl.TabIndex = 109;
            this.EventsGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.EventsGridView});
            // 
            // EventsGridView
            // 
            this.EventsGridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.events_marketId,
            this.events_type,
            this.events_time});
            this.EventsGridView.GridControl = this.EventsGridControl;
            this.EventsGridView.Name = "EventsGridView";
            this.EventsGridView.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
            this.EventsGridView.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
            this.EventsGridView.OptionsBehavior.AllowFixedGroups = DevExpress.Utils.DefaultBoolean.False;
            this.EventsGridView.OptionsBehavior.Editable = false;
            this.EventsGridView.OptionsCustomization.AllowColumnMoving = false;
            this.EventsGridView.OptionsCustomization.AllowFilter = false;
            this.EventsGridView.OptionsCustomization.AllowGroup = false;
            this.EventsGridView.OptionsCustomization.AllowQuickHideColumns = false;
            this.EventsGridView.OptionsCustomization.AllowRowSizing = true;
            this.EventsGridView.OptionsCustomization.AllowSort = false;
            this.EventsGridView.OptionsFilter.AllowFilterEditor = false;
            this.EventsGridView.OptionsMenu.EnableColumnMenu = false;
            this.EventsGridView.OptionsMenu.EnableFooterMenu = false;
            this.EventsGridView.OptionsMenu.EnableGroupPanelMenu = false;
            this.EventsGridView.OptionsMenu.ShowAutoFilterRowItem = false;
            this.EventsGridView.OptionsMenu.ShowSplitItem = false;
            this.EventsGridView.OptionsPrint.ShowPrintExportProgress = false;
            this.EventsGridView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.EventsGridView.OptionsSelection.UseIndicatorForSelection = false;
            this.EventsGridView.OptionsView.AllowCellMerge = true;
            this.EventsGridView.OptionsView.RowAutoHeight = true;
            this.EventsGridView.OptionsView.ShowGroupPanel = false;
            this.EventsGridView.RowStyle += new DevExpress.XtraGrid.Views.Grid.RowStyleEventHandler(this.EventsGridView_RowStyle);
            // 
            // events_marketId
            // 
            this.events_marketId.Caption = "events_marketId";
            this.events_marketId.FieldName = "MarketId";
            this.events_marketId.Name = "events_marketId";
            // 
            // events_type
            // 
            this.events_type.Caption = "Market Status";
            this.events_type.FieldName = "StatusType";
            this.events_type.Name = "events_type";
            this.events_type.Visible = true;
            this.events_type.VisibleIndex = 0;
            // 
            // events_time
            // 
            this.events_time.Caption = "Time of change";
            this.events_time.DisplayFormat.FormatString = "T";
            this.events_time.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.events_time.FieldName = "Time";
            this.events_time.Name = "events_time";
            this.events_time.Visible = true;
            this.events_time.VisibleIndex = 1;
            // 
            // BetsDockPanel
            // 
            this.BetsDockPanel.Controls.Add(this.dockPanel4_Container);
            this.BetsDockPanel.Dock = DevExpress.XtraBars.Docking.DockingStyle.Fill;
            this.BetsDockPanel.FloatSize = new System.Drawing.Size(435, 118);
            this.BetsDockPanel.ID = new System.Guid("59947207-026b-4510-911f-0d00f11cda38");
            this.BetsDockPanel.Location = new System.Drawing.Point(186, 0);
            this.BetsDockPanel.Name = "BetsDockPanel";
            this.BetsDockPanel.OriginalSize = new System.Drawing.Size(476, 174);
            this.BetsDockPanel.Size = new System.Drawing.Size(476, 174);
            this.BetsDockPanel.Text = "Market Bets";
            // 
            // dockPanel4_Container
            // 
            this.dockPanel4_Container.Controls.Add(this.bets_gridControl);
            this.dockPanel4_Container.Location = new System.Drawing.Point(4, 23);
            this.dockPanel4_Container.Name = "dockPanel4_Container";
            this.dockPanel4_Container.Size = new System.Drawing.Size(468, 147);
            this.dockPanel4_Container.TabIndex = 0;
            // 
            // bFMarketBindingSource
            // 
            this.bFMarketBindingSource.DataSource = typeof(LanneNex.BFMarket);
            // 
            // dockPanel3
            // 
            this.dockPanel3.Controls.Add(this.dockPanel3_Container);
            this.dockPanel3.Dock = DevExpress.XtraBars.Docking.DockingStyle.Float;
            this.dockPanel3.FloatSize = new System.Drawing.Size(431, 760);
            this.dockPanel3.FloatVertical = true;
            this.dockPanel3.ID = new System.Guid("b7623ca0-dc61-47fa-8aee-61019e359ec9");
            this.dockPanel3.Location = new System.Drawing.Point(100, 100);
            this.dockPanel3.Name = "dockPanel3";
            this.dockPanel3.OriginalSize = new System.Drawing.Size(194, 148);
            this.dockPanel3.SavedIndex = 0;
            this.dockPanel3.Size = new System.Drawing.Size(500, 500);
            this.dockPanel3.Text = "dockPanel3";
            // 
            // dockPanel3_Container
            // 
            this.dockPanel3_Container.Location = new System.Drawing.Point(0, 0);
            this.dockPanel3_Container.Name = "dockPanel3_Container";
            this.dockPanel3_Container.Size = new System.Drawing.Size(194, 497);
            this.dockPanel3_Container.TabIndex = 0;
            // 
            // popupMenu1
            // 
            this.popupMenu1.ItemLinks.Add(this.openmarketinbrowser);
            this.popupMenu1.ItemLinks.Add(this.openViewsBarButtonItem);
            this.popupMenu1.Name = "popupMenu1";
            this.popupMenu1.Ribbon = this.ribbonControl1;
            // 
            // documentManager1
            // 
            this.documentManager1.MdiParent = this;
            this.documentManager1.MenuManager = this.ribbonControl1;
            this.documentManager1.View = this.tabbedView1;
            this.documentManager1.ViewCollection.AddRange(new DevExpress.XtraBars.Docking2010.Views.BaseView[] {
            this.tabbedView1});
            // 
            // persistentRepository1
            // 
            this.persistentRepository1.Items.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.MoneyRepositoryItemSpinEdit,
            this.PercentageRepositoryItemSpinEdit,
            this.OddsRepositoryItemSpinEdit,
            this.GenericDecimalRepositoryItemSpinEdit,
            this.IntegerRepositoryItemSpinEdit,
            this.repositoryItemButtonEdit1,
            this.repositoryItemCheckedComboBoxEdit});
            // 
            // MoneyRepositoryItemSpinEdit
            // 
            this.MoneyRepositoryItemSpinEdit.AutoHeight = false;
            this.MoneyRepositoryItemSpinEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.MoneyRepositoryItemSpinEdit.Mask.EditMask = "n2";
            this.MoneyRepositoryItemSpinEdit.Mask.UseMaskAsDisplayFormat = true;
            this.MoneyRepositoryItemSpinEdit.MaxValue = new decimal(new int[] {
            -1,
            -1,
            -1,
            0});
            this.MoneyRepositoryItemSpinEdit.Name = "MoneyRepositoryItemSpinEdit";
            // 
            // PercentageRepositoryItemSpinEdit
            // 
            this.PercentageRepositoryItemSpinEdit.AutoHeight = false;
            this.PercentageRepositoryItemSpinEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.PercentageRepositoryItemSpinEdit.Mask.EditMask = "P2";
            this.PercentageRepositoryItemSpinEdit.Mask.UseMaskAsDisplayFormat = true;
            this.PercentageRepositoryItemSpinEdit.MaxValue = new decimal(new int[] {
            -1,
            -1,
            -1,
            0});
            this.PercentageRepositoryItemSpinEdit.Name = "PercentageRepositoryItemSpinEdit";
            // 
            // IntegerRepositoryItemSpinEdit
            // 
            this.IntegerRepositoryItemSpinEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.IntegerRepositoryItemSpinEdit.Mask.EditMask = "n0";
            this.IntegerRepositoryItemSpinEdit.Mask.UseMaskAsDisplayFormat = true;
            this.IntegerRepositoryItemSpinEdit.Name = "IntegerRepositoryItemSpinEdit";
            // 
            // repositoryItemButtonEdit1
            // 
            this.repositoryItemButtonEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.repositoryItemButtonEdit1.Name = "repositoryItemButtonEdit1";
            this.repositoryItemButtonEdit1.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            // 
            // repositoryItemCheckedComboBoxEdit
            // 
            this.repositoryItemCheckedComboBoxEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Glyph)});
            this.repositoryItemCheckedComboBoxEdit.Name = "repositoryItemCheckedComboBoxEdit";
            // 
            // barEditItem1
            // 
            this.barEditItem1.CanOpenEdit = false;
            this.barEditItem1.Caption = "UK Wallet";
            this.barEditItem1.Edit = this.repositoryItemTextEdit1;
            this.barEditItem1.Id = 44;
            this.barEditItem1.Name = "barEditItem1";
            // 
            // reviewPopupMenu
            // 
            this.reviewPopupMenu.Name = "reviewPopupMenu";
            this.reviewPopupMenu.Ribbon = this.ribbonControl1;
            // 
            // popupMenu4
            // 
            this.popupMenu4.ItemLinks.Add(this.barButtonItem12);
            this.popupMenu4.Name = "popupMenu4";
            this.popupMenu4.Ribbon = this.ribbonControl1;

            // 
            // Form1
            // 
            this.ClientSize = new System.Drawing.Size(1076, 672);
            this.Controls.Add(this.mainGrid);
            this.Controls.Add(this.multiple_selections);
            this.Controls.Add(this.C_WHICH_FAV);
            this.Controls.Add(this.selectAll);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.bf_statuslink);
            this.Controls.Add(this.l_trapssequence);
            this.Controls.Add(this.requestsps);
            this.Controls.Add(this.bf_link);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.bet_size);
            this.Controls.Add(this.OpeningPricesTextArea);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.label_count);
            this.Controls.Add(this.trapssequence);
            this.Controls.Add(this.L_COMPETITIVENESS);
            this.Controls.Add(this.invertSelections);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.scheduleSettingsPopupControlContainer);
            this.Controls.Add(this.panelContainer1);
            this.Controls.Add(this.OptionsDockPanel);
            this.Controls.Add(this.ribbonStatusBar1);
            this.Controls.Add(this.ribbonControl1);
            this.IsMdiContainer = true;
            this.Name = "Form1";
            this.Ribbon = this.ribbonControl1;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.StatusBar = this.ribbonStatusBar1;
            this.Text = "Profit/Los";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form1_FormClosing);
            this.Load += new System.EventHandler(this.Form1_Load);
            this.SizeChanged += new System.EventHandler(this.Form1_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mainGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mainGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit_image)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageComboBox_events)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageComboBox_flags)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageComboBox_status)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemMemoEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageComboBox_turningInPlay)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemGridLookUpEdit_bets)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemGridLookUpEdit1View)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEdit2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTimeEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bets_gridview)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bets_gridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ribbonControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenu6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemProgressBar1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenu2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenu3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.scheduleSettingsPopupControlContainer)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenu5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEdit1.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemPopupContainerEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTimeEdit2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemProgressBar2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemPictureEdit2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl2)).EndInit();
            this.layoutControl2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.manual_priceEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.manual_stakeEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.selectionsGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.selectionsGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemPictureEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.GenericDecimalRepositoryItemSpinEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.OddsRepositoryItemSpinEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.AutoRefreshCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.manual_bettypeComboBoxEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SelectionsGridLayoutControlItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.manual_betLayoutControlGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.manualbet_confirmLayoutControlItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem11)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.manual_bettypeLayoutControlItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.stake_fibonacci.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.stake_bank_liability.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.stake_fixed.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.stake_bank.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.stake_liability.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.stake_recovery.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.stake_plan_target_profit_recover_loss_old.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.multiple_selections_exclude_fav.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.multiple_selections_onlyif_fav.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xthfavourite.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupBox2)).EndInit();
            this.groupBox2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.multiple_selections.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.C_WHICH_FAV.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dockManager1)).EndInit();
            this.OptionsDockPanel.ResumeLayout(false);
            this.dockPanel9_Container.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).EndInit();
            this.layoutControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.remoteSelectionsGridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemGridLookUpEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.selectionInMarketBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabbedControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem18)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem17)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem12)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.remoteselectionresultControlGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem13)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem14)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem15)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem16)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem9)).EndInit();

            this.panelContainer1.ResumeLayout(false);
            this.ReasonsDockPanel.ResumeLayout(false);
            this.dockPanel5_Container.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.reasonsGridView)).EndInit();
            this.panelContainer2.ResumeLayout(false);
            this.SelectionsDockPanel.ResumeLayout(false);
            this.dockPanel7_Container.ResumeLayout(false);
            this.EventsDockPanel.ResumeLayout(false);
            this.dockPanel1_Container.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.EventsGridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.EventsGridView)).EndInit();
            this.BetsDockPanel.ResumeLayout(false);
            this.dockPanel4_Container.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bFMarketBindingSource)).EndInit();
            this.dockPanel3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.popupMenu1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.documentManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabbedView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.MoneyRepositoryItemSpinEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PercentageRepositoryItemSpinEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.IntegerRepositoryItemSpinEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckedComboBoxEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.reviewPopupMenu)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenu4)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();


        }


    }
}

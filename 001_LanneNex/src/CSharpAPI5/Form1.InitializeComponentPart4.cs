/*
 * Sets up the rest of the main form's controls in code: captions and radio grouping for the stake
 * choices, hidden legacy controls, the footer links, the tray icon, the ribbon's three coloured
 * categories, and the Options dock panel. The Options panel's layout control holds one tab per
 * option grid and a Remote Selections tab. The Item and Group helpers below give each layout item
 * and group its control, position, size and a name made from the control's name or the tab
 * caption.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraLayout;

namespace CSharpAPI5
{
    public partial class Form1
    {
        /// <summary>
        /// Continues the designer setup after Part3: the stake radios and legacy labels (kept hidden
        /// behind the grid), the tray icon and links, the Options dock panel with its option grids
        /// in tabs and the remote selections page, the ribbon's Status/Mode/BetType categories and
        /// the handlers nothing else wires. Part5 finishes the layout items and adds the controls.
        /// </summary>
        private void InitializeComponentPart4()
        {
            this.stake_bank_liability.Properties.Caption = @"% bank liability stake";
            this.stake_fixed.Properties.Caption = @"Fixed stake";
            this.stake_bank.Properties.Caption = @"% of bank stake";
            this.stake_liability.Properties.Caption = @"Fixed liability stake";
            this.stake_recovery.Properties.Caption = @"Recovery stake";
            foreach (var r in new XRadioButton[] { this.stake_bank_liability, this.stake_fixed, this.stake_bank, this.stake_liability, this.stake_recovery })
            {
                r.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
                r.Properties.RadioGroupIndex = 20;
                r.TabStop = false;
            }
            this.stake_plan_target_profit_recover_loss_old.Properties.Caption = @"Recover loss";
            this.multiple_selections_exclude_fav.Properties.Caption = @"Exclude favourite";
            this.multiple_selections_onlyif_fav.Properties.Caption = @"Only if favourite";
            this.multiple_selections.Properties.Items.AddRange(new object[] { "1", "2", "3", "4", "5" });
            this.C_WHICH_FAV.Properties.Items.AddRange(new object[] { "1", "2", "3", "4" });
            this.xthfavourite.Properties.Items.AddRange(new object[] { "1st", "2nd", "3rd", "4th" });
            this.groupBox2.Controls.Add(this.stake_fixed);
            this.groupBox2.Controls.Add(this.stake_bank);
            this.groupBox2.Controls.Add(this.stake_liability);
            this.groupBox2.Controls.Add(this.stake_bank_liability);
            this.groupBox2.Controls.Add(this.stake_recovery);
            this.groupBox2.Controls.Add(this.stake_fibonacci);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Text = @"Stake";
            // The old form controls stay in the form for the code that reads them, hidden behind
            // the grid; the option grids carry these settings now.
            foreach (Control c in new Control[] { this.multiple_selections, this.C_WHICH_FAV, this.selectAll, this.groupBox2, this.l_trapssequence,
                this.label6, this.bet_size, this.OpeningPricesTextArea, this.label9, this.label8, this.label7, this.label_count,
                this.trapssequence, this.L_COMPETITIVENESS, this.invertSelections, this.label1 })
                c.Visible = false;
            this.invertSelections.Name = "invertSelections";
            this.invertSelections.Text = @"Invert";
            this.invertSelections.Click += new System.EventHandler(this.invertSelections_Click);
            // 
            // links and tray icon
            // 
            this.bf_link.Text = @"Betfair";
            this.bf_link.LinkClicked += new LinkLabelLinkClickedEventHandler(this.bf_link_LinkClicked);
            this.bf_statuslink.Text = @"Status";
            this.bf_statuslink.LinkClicked += new LinkLabelLinkClickedEventHandler(this.bf_statuslink_LinkClicked);
            this.requestsps.Text = @"Requests";
            this.requestsps.LinkClicked += new LinkLabelLinkClickedEventHandler(this.requestsps_LinkClicked);
            int x = 700;
            foreach (LinkLabel l in new[] { this.bf_link, this.bf_statuslink, this.requestsps })
            {
                l.AutoSize = true;
                l.Location = new Point(x, 660);
                l.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
                l.Visible = false;
                x += 70;
            }
            this.notifyIcon1.Text = @"LanneNex";
            this.notifyIcon1.MouseDoubleClick += new MouseEventHandler(this.notifyIcon1_MouseDoubleClick);
            this.dToolStripMenuItem.Name = "dToolStripMenuItem";
            this.testToolStripMenuItem.Name = "testToolStripMenuItem";
            this.menutestToolStripMenuItem.Name = "menutestToolStripMenuItem";
            this.abcdeToolStripMenuItem.Name = "abcdeToolStripMenuItem";
            this.qqqToolStripMenuItem.Name = "qqqToolStripMenuItem";
            this.test1.Name = "test1";
            // 
            // main grid, the ribbon's other handlers
            // 
            this.mainGrid.Dock = DockStyle.Fill;
            maingridviewst = this.mainGridView;   // set before Part5's layout raises the grid's Resize handler
            this.manual_priceEdit.EditValueChanged += new System.EventHandler(this.manual_priceEdit_ValueChanged);
            this.manual_stakeEdit.EditValueChanged += new System.EventHandler(this.manual_stakeEdit_ValueChanged);
            this.barButtonItem8.ItemClick += new ItemClickEventHandler(this.barButtonItem8_ItemClick);
            this.serverstatus_barItem.ItemClick += new ItemClickEventHandler(this.serverstatus_Click);
            this.schedulereload_barItem.ItemClick += new ItemClickEventHandler(this.scheduleMenuItem_Click);
            this.timezonesBarEditItem.ItemClick += new ItemClickEventHandler(this.timeZoneToolStripMenuItem_Click);
            this.accountFundsBarEditItem.ItemClick += (s, e) => new LanneNex.frmVirtualWallet().ShowDialog(this);
            this.ribbonGalleryBarItem1.GalleryItemCheckedChanged += new GalleryItemEventHandler(this.ribbonGalleryBarItem1_GalleryItemCheckedChanged);
            // The schedule window (ScheduleForm) fills the Schedule Settings drop-down; it reads the options as it is made, so it is
            // made when the drop-down first opens.
            this.scheduleSettingsPopupControlContainer.Popup += (s, e) => { if (this.scheduleSettingsPopupControlContainer.Controls.Count == 0) this.scheduleSettingsPopupControlContainer.Controls.Add(new LanneNex.ScheduleForm { Dock = DockStyle.Fill }); };
            // 
            // Status, Mode and BetType categories (BindItems colours them)
            // 
            foreach (var c in new[] { new RibbonPageCategory(@"STOPPED", Color.Red) { Name = "Status" },
                new RibbonPageCategory(@"LIVE", Color.Green) { Name = "Mode" },
                new RibbonPageCategory(@"BACK", PriceBackColor) { Name = "BetType" } })
            {
                c.Pages.Add(new RibbonPage(" ") { Name = c.Name + "RibbonPage" });
                this.ribbonControl1.PageCategories.Add(c);
            }
            // 
            // dockManager1, OptionsDockPanel
            // 
            this.dockManager1.Form = this;
            this.dockManager1.RootPanels.AddRange(new DockPanel[] { this.OptionsDockPanel, this.panelContainer1 });
            this.dockManager1.ClosingPanel += new DockPanelCancelEventHandler(this.DockPanel_ClosingPanel);
            this.OptionsDockPanel.Controls.Add(this.dockPanel9_Container);
            this.OptionsDockPanel.Dock = DockingStyle.Right;
            this.OptionsDockPanel.ID = new Guid("a1a3c31b-9b3c-4a43-8b2e-0c2b52d6e0c1");
            this.OptionsDockPanel.Location = new Point(662, 143);
            this.OptionsDockPanel.Name = "OptionsDockPanel";
            this.OptionsDockPanel.OriginalSize = new Size(414, 200);
            this.OptionsDockPanel.Size = new Size(414, 498);
            this.OptionsDockPanel.Text = @"Options";
            this.dockPanel9_Container.Controls.Add(this.layoutControl1);
            this.dockPanel9_Container.Location = new Point(4, 23);
            this.dockPanel9_Container.Name = "dockPanel9_Container";
            this.dockPanel9_Container.Size = new Size(406, 471);
            this.dockPanel9_Container.TabIndex = 0;
            // 
            // layoutControl1: one tab per option grid, and the remote selections tab
            // 
            foreach (Control c in new Control[] { this.optionsGrid1, this.optionsGrid2, this.seloptions, this.MarketOptionsGrid, this.stopOptionsGrid,
                this.strategiesGrid, this.stakePlansGrid1, this.RemoteSelectionsGrid, this.remoteselectionbutton, this.simpleButton2,
                this.remoteSelectionsGridControl, this.simpleButton1 })
                this.layoutControl1.Controls.Add(c);
            this.layoutControl1.Dock = DockStyle.Fill;
            this.layoutControl1.Location = new Point(0, 0);
            this.layoutControl1.Name = "layoutControl1";
            this.layoutControl1.Root = this.layoutControlGroup1;
            this.layoutControl1.Size = new Size(406, 471);
            this.layoutControl1.TabIndex = 0;
            this.layoutControl1.Text = @"layoutControl1";
            this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new BaseLayoutItem[] { this.tabbedControlGroup1 });
            this.layoutControlGroup1.Location = new Point(0, 0);
            this.layoutControlGroup1.Name = "Root";
            this.layoutControlGroup1.Size = new Size(406, 471);
            this.layoutControlGroup1.TextVisible = false;
            this.tabbedControlGroup1.Location = new Point(0, 0);
            this.tabbedControlGroup1.Name = "tabbedControlGroup1";
            this.tabbedControlGroup1.SelectedTabPage = this.layoutControlGroup6;
            this.tabbedControlGroup1.Size = new Size(400, 465);
            this.tabbedControlGroup1.TabPages.AddRange(new BaseLayoutItem[] { this.layoutControlGroup6, this.layoutControlGroup2, this.layoutControlGroup9,
                this.layoutControlGroup8, this.layoutControlGroup3 });
            Group(this.layoutControlGroup6, @"Bet", Item(this.layoutControlItem5, this.optionsGrid1, 0, 0, 376, 260), Item(this.layoutControlItem10, this.optionsGrid2, 0, 260, 376, 160));
            Group(this.layoutControlGroup2, @"Selections", Item(this.layoutControlItem1, this.seloptions, 0, 0, 376, 260), Item(this.layoutControlItem3, this.MarketOptionsGrid, 0, 260, 376, 160));
            Group(this.layoutControlGroup9, @"Stop", Item(this.layoutControlItem17, this.stopOptionsGrid, 0, 0, 376, 420));
            Group(this.layoutControlGroup8, @"Strategy / Stake Plan", Item(this.layoutControlItem18, this.strategiesGrid, 0, 0, 376, 200), Item(this.layoutControlItem12, this.stakePlansGrid1, 0, 200, 376, 220));
            // Remote selections: the service button row (items 15/16 of Part5), its options and the
            // downloaded rows with their Import button (remoteselectionresultControlGroup).
            Group(this.layoutControlGroup3, @"Remote Selections", this.emptySpaceItem8, this.layoutControlItem15, this.emptySpaceItem9, this.layoutControlItem16,
                Item(this.layoutControlItem2, this.RemoteSelectionsGrid, 0, 26, 380, 160), this.remoteselectionresultControlGroup);
            Group(this.remoteselectionresultControlGroup, @"Downloaded selections", Item(this.layoutControlItem13, this.remoteSelectionsGridControl, 0, 0, 374, 195),
                this.emptySpaceItem7, this.layoutControlItem14, this.emptySpaceItem6);
            this.remoteselectionresultControlGroup.Location = new Point(0, 186);
            this.remoteselectionresultControlGroup.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            this.emptySpaceItem7.AllowHotTrack = false;
            this.emptySpaceItem7.Location = new Point(0, 195);
            this.emptySpaceItem7.Name = "emptySpaceItem7";
            this.emptySpaceItem7.Size = new Size(94, 26);
            this.emptySpaceItem7.TextSize = new Size(0, 0);
            this.simpleButton1.Name = "simpleButton1";
            this.simpleButton1.Text = @"Import";
            this.simpleButton1.Click += new System.EventHandler(this.simpleButton1_Click);
            this.simpleButton2.Name = "simpleButton2";
            this.simpleButton2.Text = @"Show Log";
            this.simpleButton2.Click += new System.EventHandler(this.simpleButton2_Click);
            this.remoteselectionbutton.Name = "remoteselectionbutton";
            this.remoteselectionbutton.Text = @"Start Service";
            this.remoteselectionbutton.CheckedChanged += new System.EventHandler(this.remoteselectionbutton_CheckedChanged);
            this.remoteSelectionsGridControl.MainView = this.gridView3;
            this.remoteSelectionsGridControl.Name = "remoteSelectionsGridControl";
            this.remoteSelectionsGridControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] { this.repositoryItemGridLookUpEdit1 });
            this.remoteSelectionsGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { this.gridView3 });
            this.gridView3.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] { this.matchesbutton });
            this.gridView3.GridControl = this.remoteSelectionsGridControl;
            this.gridView3.Name = "gridView3";
            this.gridView3.OptionsView.ShowGroupPanel = false;
            this.matchesbutton.Caption = @"Matches";
            this.matchesbutton.ColumnEdit = this.repositoryItemGridLookUpEdit1;
            this.matchesbutton.FieldName = "Matches";
            this.matchesbutton.Name = "matchesbutton";
            this.matchesbutton.Visible = true;
            this.matchesbutton.VisibleIndex = 0;
            this.repositoryItemGridLookUpEdit1.DataSource = this.selectionInMarketBindingSource;
            this.repositoryItemGridLookUpEdit1.Name = "repositoryItemGridLookUpEdit1";
            this.repositoryItemGridLookUpEdit1.View = this.gridView4;
            this.selectionInMarketBindingSource.DataSource = typeof(LanneNex.SelectionInMarket);
            this.gridView4.Name = "gridView4";
            this.layoutControlItem14.Control = this.simpleButton1;
            this.layoutControlItem14.CustomizationFormText = "layoutControlItem14";
            // Part2 and Part3 each suspend the form's layout; Part5 resumes it once.
            this.ResumeLayout(false);
        }

        // Designer-style helpers for the option tabs.
        static LayoutControlItem Item(LayoutControlItem item, Control control, int x, int y, int w, int h)
        {
            item.Control = control;
            item.Location = new Point(x, y);
            // The item's name comes from the control's name, so optionsGrid1 yields
            // "optionsGrid1LayoutControlItem", and the same text is used in the customization
            // form.
            item.Name = item.CustomizationFormText = control.Name + "LayoutControlItem";
            item.Size = new Size(w, h);
            item.TextSize = new Size(0, 0);
            item.TextVisible = false;
            return item;
        }

        static void Group(LayoutControlGroup group, string text, params BaseLayoutItem[] items)
        {
            group.CustomizationFormText = group.Text = text;
            group.Items.AddRange(items);
            group.Location = new Point(0, 0);
            // Only spaces are removed from the caption, so "Strategy / Stake Plan" becomes
            // "Strategy/StakePlanLayoutControlGroup".
            group.Name = text.Replace(" ", "") + "LayoutControlGroup";
            // Every group gets the same 380 by 420 size, whatever items it holds.
            group.Size = new Size(380, 420);
        }
    }
}

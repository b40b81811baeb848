/*
 * Creates the form's grids, ribbon items, dock panels and editors, begins batch initialization on
 * them, configures the market grid and its columns, then hands the remaining setup to four
 * follow-on methods called in sequence.
 */
using System.Collections.Generic;
using System;
using System.Windows.Forms;
using System.Media;
using System.Data.SqlServerCe;
using System.Net.Mail;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraBars;
using DevExpress.Skins;
using DevExpress.LookAndFeel;
using System.Net.NetworkInformation;
using DevExpress.Utils;
using HtmlAgilityPack;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using System.ServiceModel;
using System.Drawing;
using DevExpress.Utils.Menu;
using System.Web;
using System.Web.Services;
using System.Data.OleDb;
using DevExpress.XtraBars.Alerter;
using System.ComponentModel;

namespace CSharpAPI5
{
    public partial class Form1 : DevExpress.XtraBars.Ribbon.RibbonForm
    {
        /// <summary>
        /// Every control is constructed and put into BeginInit/SuspendLayout before any property is
        /// set, so the Part2–Part5 calls at the end can rely on these fields already existing.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            DevExpress.XtraGrid.GridLevelNode gridLevelNode1 = new DevExpress.XtraGrid.GridLevelNode();
            gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            mainGrid = new DevExpress.XtraGrid.GridControl();
            mainGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            Active = new DevExpress.XtraGrid.Columns.GridColumn();
            repositoryItemCheckEdit_image = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            marketId = new DevExpress.XtraGrid.Columns.GridColumn();
            eventtype = new DevExpress.XtraGrid.Columns.GridColumn();
            repositoryItemImageComboBox_events = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            eventname = new DevExpress.XtraGrid.Columns.GridColumn();
            flagindex = new DevExpress.XtraGrid.Columns.GridColumn();
            repositoryItemImageComboBox_flags = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            country = new DevExpress.XtraGrid.Columns.GridColumn();
            marketstatus = new DevExpress.XtraGrid.Columns.GridColumn();
            repositoryItemImageComboBox_status = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            marketName = new DevExpress.XtraGrid.Columns.GridColumn();
            marketName2 = new DevExpress.XtraGrid.Columns.GridColumn();
            startTime = new DevExpress.XtraGrid.Columns.GridColumn();
            marketInfo = new DevExpress.XtraGrid.Columns.GridColumn();
            favourite = new DevExpress.XtraGrid.Columns.GridColumn();
            numberOfWinners = new DevExpress.XtraGrid.Columns.GridColumn();
            bSPMarket = new DevExpress.XtraGrid.Columns.GridColumn();
            turningInPlay = new DevExpress.XtraGrid.Columns.GridColumn();
            numberOfRunners = new DevExpress.XtraGrid.Columns.GridColumn();
            winner = new DevExpress.XtraGrid.Columns.GridColumn();
            repositoryItemMemoEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit();
            bets = new DevExpress.XtraGrid.Columns.GridColumn();
            pl = new DevExpress.XtraGrid.Columns.GridColumn();
            menupath = new DevExpress.XtraGrid.Columns.GridColumn();
            repositoryItemImageComboBox_turningInPlay = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            repositoryItemGridLookUpEdit_bets = new DevExpress.XtraEditors.Repository.RepositoryItemGridLookUpEdit();
            repositoryItemGridLookUpEdit1View = new DevExpress.XtraGrid.Views.Grid.GridView();
            repositoryItemButtonEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            toolTipController1 = new DevExpress.Utils.ToolTipController(components);
            gridView2 = new DevExpress.XtraGrid.Views.Grid.GridView();
            seloptions = new LanneNex.OptionsGrid();
            repositoryItemCheckEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            repositoryItemTimeEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemTimeEdit();
            repositoryItemSpinEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
            bets_gridview = new DevExpress.XtraGrid.Views.Grid.GridView();
            bets_marketid = new DevExpress.XtraGrid.Columns.GridColumn();
            bets_selectionId = new DevExpress.XtraGrid.Columns.GridColumn();
            bets_selectionName = new DevExpress.XtraGrid.Columns.GridColumn();
            bets_betid = new DevExpress.XtraGrid.Columns.GridColumn();
            bets_placeddate = new DevExpress.XtraGrid.Columns.GridColumn();
            bets_settleddate = new DevExpress.XtraGrid.Columns.GridColumn();
            bets_sp = new DevExpress.XtraGrid.Columns.GridColumn();
            bets_type = new DevExpress.XtraGrid.Columns.GridColumn();
            bets_status = new DevExpress.XtraGrid.Columns.GridColumn();
            bets_size = new DevExpress.XtraGrid.Columns.GridColumn();
            bets_price = new DevExpress.XtraGrid.Columns.GridColumn();
            bets_pl = new DevExpress.XtraGrid.Columns.GridColumn();
            bets_gridControl = new DevExpress.XtraGrid.GridControl();
            ribbonControl1 = new DevExpress.XtraBars.Ribbon.RibbonControl();
            ExitButtonItem = new DevExpress.XtraBars.BarButtonItem();
            loadMarketsButtonItem = new DevExpress.XtraBars.BarButtonItem();
            popupMenu6 = new DevExpress.XtraBars.PopupMenu(components);
            barButtonItem15 = new DevExpress.XtraBars.BarButtonItem();
            barButtonItem14 = new DevExpress.XtraBars.BarButtonItem();
            filterMarketsButtonItem = new DevExpress.XtraBars.BarButtonItem();
            barButtonItem1 = new DevExpress.XtraBars.BarButtonItem();
            barButtonItem2 = new DevExpress.XtraBars.BarButtonItem();
            selectallButtonItem = new DevExpress.XtraBars.BarButtonItem();
            barButtonItem4 = new DevExpress.XtraBars.BarButtonItem();
            MenuPathBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            barButtonGroup1 = new DevExpress.XtraBars.BarButtonGroup();
            barButtonItem5 = new DevExpress.XtraBars.BarButtonItem();
            cpuusageprogress_barItem = new DevExpress.XtraBars.BarEditItem();
            repositoryItemProgressBar1 = new DevExpress.XtraEditors.Repository.RepositoryItemProgressBar();
            version_barItem = new DevExpress.XtraBars.BarStaticItem();
            instancename_barItem = new DevExpress.XtraBars.BarStaticItem();
            ramusage_barItem = new DevExpress.XtraBars.BarStaticItem();
            iousage_barItem = new DevExpress.XtraBars.BarStaticItem();
            serverstatus_barItem = new DevExpress.XtraBars.BarButtonItem();
            schedulereload_barItem = new DevExpress.XtraBars.BarStaticItem();
            losseswins_barItem = new DevExpress.XtraBars.BarStaticItem();
            loading_barItem = new DevExpress.XtraBars.BarStaticItem();
            removemarketCheckItem = new DevExpress.XtraBars.BarCheckItem();
            openmarketinbrowser = new DevExpress.XtraBars.BarButtonItem();
            barButtonItem6 = new DevExpress.XtraBars.BarButtonItem();
            barButtonItem7 = new DevExpress.XtraBars.BarButtonItem();
            removemarkeatBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            exporttoexcel = new DevExpress.XtraBars.BarButtonItem();
            popupMenu2 = new DevExpress.XtraBars.PopupMenu(components);
            excelBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            pdfBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            barButtonGroup2 = new DevExpress.XtraBars.BarButtonGroup();
            StartButtonItem = new DevExpress.XtraBars.BarButtonItem();
            SimulationButtonItem = new DevExpress.XtraBars.BarButtonItem();
            barButtonItem8 = new DevExpress.XtraBars.BarButtonItem();
            accountFundsBarEditItem = new DevExpress.XtraBars.BarEditItem();
            repositoryItemTextEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            accountFundsAUBarEditItem = new DevExpress.XtraBars.BarEditItem();
            repositoryItemTextEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            exposureBarEditItem = new DevExpress.XtraBars.BarEditItem();
            repositoryItemTextEdit3 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            walletBarEditItem = new DevExpress.XtraBars.BarEditItem();
            repositoryItemTextEdit4 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            NEXT_STAKEBarEditItem = new DevExpress.XtraBars.BarEditItem();
            repositoryItemTextEdit5 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            NEXT_STAKEAUBarEditItem = new DevExpress.XtraBars.BarEditItem();
            repositoryItemTextEdit6 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            dateTimeBarEditItem = new DevExpress.XtraBars.BarEditItem();
            repositoryItemTextEdit7 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            timeBarEditItem = new DevExpress.XtraBars.BarEditItem();
            repositoryItemTextEdit8 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            openViewsBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            popupMenu3 = new DevExpress.XtraBars.PopupMenu(components);
            OptionsBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            SelectionsBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            BetsBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            ReasonsBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            MarketEventsBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            RestoreViewsBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            barButtonItem3 = new DevExpress.XtraBars.BarButtonItem();
            showAlertBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            timecounterBarEditItem = new DevExpress.XtraBars.BarEditItem();
            repositoryItemTextEdit9 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            barButtonItem9 = new DevExpress.XtraBars.BarButtonItem();
            scheduleSettingsPopupControlContainer = new DevExpress.XtraBars.PopupControlContainer(components);
            launchNewInstanceBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            popupMenu5 = new DevExpress.XtraBars.PopupMenu(components);
            barButtonItem13 = new DevExpress.XtraBars.BarButtonItem();
            saveSettingsBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            loadSettingsBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            renameBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            importSelectionsBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            exportSelectionsBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            barButtonItem10 = new DevExpress.XtraBars.BarButtonItem();
            barButtonItem11 = new DevExpress.XtraBars.BarButtonItem();
            manualBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            SupportBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            registerBarButtonItem = new DevExpress.XtraBars.BarButtonItem();
            timezonesBarEditItem = new DevExpress.XtraBars.BarEditItem();
            repositoryItemComboBox3 = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            ntpBarStaticItem = new DevExpress.XtraBars.BarStaticItem();
            reviewHistoryBarEditItem = new DevExpress.XtraBars.BarEditItem();
            repositoryItemDateEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemDateEdit();
            requestsPSbarEditItem = new DevExpress.XtraBars.BarStaticItem();
            serviceCheckItem = new DevExpress.XtraBars.BarCheckItem();
            serviceCodeStaticItem = new DevExpress.XtraBars.BarStaticItem();
            barButtonItem12 = new DevExpress.XtraBars.BarButtonItem();
            ribbonGalleryBarItem1 = new DevExpress.XtraBars.RibbonGalleryBarItem();
            barStaticItem1 = new DevExpress.XtraBars.BarButtonItem();
            barStaticItem2 = new DevExpress.XtraBars.BarButtonItem();
            auditformitem = new DevExpress.XtraBars.BarButtonItem();
            bettypeitem = new DevExpress.XtraBars.BarButtonItem();
            bbiMinimizeToTray = new DevExpress.XtraBars.BarButtonItem();
            bbiResetKeptWallet = new DevExpress.XtraBars.BarButtonItem();
            ribbonPage2 = new DevExpress.XtraBars.Ribbon.RibbonPage();
            ribbonPageGroup5 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            ribbonPageGroup6 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            bettypepagegroup = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            ribbonPageGroup7 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            ribbonPageGroup8 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            ribbonPageGroup2 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            ribbonPageGroup12 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            ribbonPageGroup1 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            ribbonPageGroup9 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            ribbonPage1 = new DevExpress.XtraBars.Ribbon.RibbonPage();
            ribbonPageGroup10 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            ribbonPageGroup3 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            ribbonPageGroup4 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            ribbonPageGroup11 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            ribbonPageGroup23 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            instanceRibbonPage = new DevExpress.XtraBars.Ribbon.RibbonPage();
            ribbonPageGroup14 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            ribbonPageGroup15 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            ribbonPageGroup16 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            ribbonPageGroup18 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            ribbonPageGroup22 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            ToolsRibbonPage = new DevExpress.XtraBars.Ribbon.RibbonPage();
            ribbonPageGroup21 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            ribbonPageGroup17 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            ribbonPageGroup19 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            ribbonPageGroup20 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            ribbonPageGroup24 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            ribbonPageGroup13 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            repositoryItemComboBox1 = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            repositoryItemPopupContainerEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemPopupContainerEdit();
            repositoryItemTimeEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemTimeEdit();
            repositoryItemComboBox2 = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            repositoryItemProgressBar2 = new DevExpress.XtraEditors.Repository.RepositoryItemProgressBar();
            repositoryItemCheckEdit3 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            repositoryItemPictureEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit();
            ribbonStatusBar1 = new DevExpress.XtraBars.Ribbon.RibbonStatusBar();
            InstanceTabItem = new DevExpress.XtraBars.Ribbon.BackstageViewTabItem();
            backstageViewTabItem1 = new DevExpress.XtraBars.Ribbon.BackstageViewTabItem();
            helpTabItem = new DevExpress.XtraBars.Ribbon.BackstageViewTabItem();
            backstageViewItemSeparator1 = new DevExpress.XtraBars.Ribbon.BackstageViewItemSeparator();
            backstageViewButtonItem1 = new DevExpress.XtraBars.Ribbon.BackstageViewButtonItem();
            createDebugViewButtonItem = new DevExpress.XtraBars.Ribbon.BackstageViewButtonItem();
            openDirButtonItem = new DevExpress.XtraBars.Ribbon.BackstageViewButtonItem();
            exitButtonItem2 = new DevExpress.XtraBars.Ribbon.BackstageViewButtonItem();
            registrationPanel1 = new LanneNex.RegistrationPanel();
            label1 = new CSharpAPI5.XLabel();
            manualbet_confirm = new DevExpress.XtraEditors.SimpleButton();
            layoutControl2 = new DevExpress.XtraLayout.LayoutControl();
            manual_priceEdit = new DevExpress.XtraEditors.SpinEdit();
            manual_stakeEdit = new DevExpress.XtraEditors.SpinEdit();
            bet_selection = new DevExpress.XtraEditors.LabelControl();
            selectionsGrid = new XtraGridLabel();
            selectionsGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            selectionId = new DevExpress.XtraGrid.Columns.GridColumn();
            selgridMarketID = new DevExpress.XtraGrid.Columns.GridColumn();
            saddleCloth = new DevExpress.XtraGrid.Columns.GridColumn();
            silkimage = new DevExpress.XtraGrid.Columns.GridColumn();
            repositoryItemPictureEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit();
            selectionName = new DevExpress.XtraGrid.Columns.GridColumn();
            what_if = new DevExpress.XtraGrid.Columns.GridColumn();
            out_equal = new DevExpress.XtraGrid.Columns.GridColumn();
            GenericDecimalRepositoryItemSpinEdit = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
            BF_Back = new DevExpress.XtraGrid.Columns.GridColumn();
            OddsRepositoryItemSpinEdit = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
            BF_Lay = new DevExpress.XtraGrid.Columns.GridColumn();
            BQ_Back = new DevExpress.XtraGrid.Columns.GridColumn();
            BQ_Lay = new DevExpress.XtraGrid.Columns.GridColumn();
            check = new DevExpress.XtraGrid.Columns.GridColumn();
            repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            refreshButton = new CSharpAPI5.XButton();
            AutoRefreshCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            manual_bettypeComboBoxEdit = new DevExpress.XtraEditors.ComboBoxEdit();
            layoutControlGroup7 = new DevExpress.XtraLayout.LayoutControlGroup();
            SelectionsGridLayoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
            manual_betLayoutControlGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            manualbet_confirmLayoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
            emptySpaceItem5 = new DevExpress.XtraLayout.EmptySpaceItem();
            layoutControlItem7 = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlItem6 = new DevExpress.XtraLayout.LayoutControlItem();
            emptySpaceItem2 = new DevExpress.XtraLayout.EmptySpaceItem();
            layoutControlItem11 = new DevExpress.XtraLayout.LayoutControlItem();
            emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            manual_bettypeLayoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
            emptySpaceItem4 = new DevExpress.XtraLayout.EmptySpaceItem();
            layoutControlItem8 = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlItem9 = new DevExpress.XtraLayout.LayoutControlItem();
            emptySpaceItem3 = new DevExpress.XtraLayout.EmptySpaceItem();
            gridColumn1 = new DevExpress.XtraGrid.Columns.GridColumn();
            gridColumn2 = new DevExpress.XtraGrid.Columns.GridColumn();
            gridColumn3 = new DevExpress.XtraGrid.Columns.GridColumn();
            selectAll = new CSharpAPI5.XButton();
            labelControl1 = new DevExpress.XtraEditors.LabelControl();
            stake_fibonacci = new CSharpAPI5.XRadioButton();
            stake_bank_liability = new CSharpAPI5.XRadioButton();
            stake_fixed = new CSharpAPI5.XRadioButton();
            stake_bank = new CSharpAPI5.XRadioButton();
            stake_liability = new CSharpAPI5.XRadioButton();
            stake_recovery = new CSharpAPI5.XRadioButton();
            invertSelections = new CSharpAPI5.XButton();
            L_COMPETITIVENESS = new CSharpAPI5.XLabel();
            trapssequence = new CSharpAPI5.XLabel();
            label_count = new CSharpAPI5.XLabel();
            label7 = new CSharpAPI5.XLabel();
            label8 = new CSharpAPI5.XLabel();
            label9 = new CSharpAPI5.XLabel();
            OpeningPricesTextArea = new CSharpAPI5.XLabel();
            stake_plan_target_profit_recover_loss_old = new CSharpAPI5.XCheckBox();
            bet_size = new CSharpAPI5.XLabel();
            label6 = new CSharpAPI5.XLabel();
            bf_link = new System.Windows.Forms.LinkLabel();
            requestsps = new System.Windows.Forms.LinkLabel();
            notifyIcon1 = new System.Windows.Forms.NotifyIcon(components);
            multiple_selections_exclude_fav = new CSharpAPI5.XCheckBox();
            dToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            testToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            menutestToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            abcdeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            qqqToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            test1 = new System.Windows.Forms.ToolStripMenuItem();
            toolTip1 = new System.Windows.Forms.ToolTip(components);
            multiple_selections_onlyif_fav = new CSharpAPI5.XCheckBox();
            l_trapssequence = new CSharpAPI5.XLabel();
            bf_statuslink = new System.Windows.Forms.LinkLabel();
            xthfavourite = new CSharpAPI5.XComboBox();
            groupBox2 = new CSharpAPI5.XGroupBox();
            dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            dataGridViewTextBoxColumn3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            dataGridViewTextBoxColumn4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            dataGridViewTextBoxColumn5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            dataGridViewTextBoxColumn6 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            dataGridViewTextBoxColumn7 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            dataGridViewTextBoxColumn8 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            backstageViewTabItem2 = new DevExpress.XtraBars.Ribbon.BackstageViewTabItem();
            multiple_selections = new CSharpAPI5.XComboBox();
            C_WHICH_FAV = new CSharpAPI5.XComboBox();
            dockManager1 = new DevExpress.XtraBars.Docking.DockManager(components);
            OptionsDockPanel = new DevExpress.XtraBars.Docking.DockPanel();
            dockPanel9_Container = new DevExpress.XtraBars.Docking.ControlContainer();
            layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
            optionsGrid2 = new LanneNex.OptionsGrid();
            importForm1 = new LanneNex.ImportForm();
            simpleButton2 = new DevExpress.XtraEditors.SimpleButton();
            remoteselectionbutton = new DevExpress.XtraEditors.CheckButton();
            remoteSelectionsGridControl = new DevExpress.XtraGrid.GridControl();
            gridView3 = new DevExpress.XtraGrid.Views.Grid.GridView();
            matchesbutton = new DevExpress.XtraGrid.Columns.GridColumn();
            repositoryItemGridLookUpEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemGridLookUpEdit();
            selectionInMarketBindingSource = new System.Windows.Forms.BindingSource(components);
            gridView4 = new DevExpress.XtraGrid.Views.Grid.GridView();
            RemoteSelectionsGrid = new LanneNex.OptionsGrid();
            strategiesGrid = new LanneNex.StrategiesGrid();
            stakePlansGrid1 = new LanneNex.StakePlansGrid();
            simpleButton1 = new DevExpress.XtraEditors.SimpleButton();
            optionsGrid1 = new LanneNex.OptionsGrid();
            stopOptionsGrid = new LanneNex.OptionsGrid();
            MarketOptionsGrid = new LanneNex.OptionsGrid();
            layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            tabbedControlGroup1 = new DevExpress.XtraLayout.TabbedControlGroup();
            layoutControlGroup6 = new DevExpress.XtraLayout.LayoutControlGroup();
            layoutControlItem5 = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlGroup2 = new DevExpress.XtraLayout.LayoutControlGroup();
            layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlItem10 = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlGroup3 = new DevExpress.XtraLayout.LayoutControlGroup();
            layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlItem3 = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlItem4 = new DevExpress.XtraLayout.LayoutControlItem();
            emptySpaceItem10 = new DevExpress.XtraLayout.EmptySpaceItem();
            layoutControlItem18 = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlGroup9 = new DevExpress.XtraLayout.LayoutControlGroup();
            layoutControlItem17 = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlGroup8 = new DevExpress.XtraLayout.LayoutControlGroup();
            layoutControlItem12 = new DevExpress.XtraLayout.LayoutControlItem();
            remoteselectionresultControlGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            layoutControlItem13 = new DevExpress.XtraLayout.LayoutControlItem();
            emptySpaceItem7 = new DevExpress.XtraLayout.EmptySpaceItem();
            layoutControlItem14 = new DevExpress.XtraLayout.LayoutControlItem();
            emptySpaceItem6 = new DevExpress.XtraLayout.EmptySpaceItem();
            layoutControlItem15 = new DevExpress.XtraLayout.LayoutControlItem();
            layoutControlItem16 = new DevExpress.XtraLayout.LayoutControlItem();
            emptySpaceItem8 = new DevExpress.XtraLayout.EmptySpaceItem();
            emptySpaceItem9 = new DevExpress.XtraLayout.EmptySpaceItem();
            panelContainer1 = new DevExpress.XtraBars.Docking.DockPanel();
            ReasonsDockPanel = new DevExpress.XtraBars.Docking.DockPanel();
            dockPanel5_Container = new DevExpress.XtraBars.Docking.ControlContainer();
            gridControl1 = new DevExpress.XtraGrid.GridControl();
            reasonsGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            reasons_marketId = new DevExpress.XtraGrid.Columns.GridColumn();
            reasons_selectionId = new DevExpress.XtraGrid.Columns.GridColumn();
            reasons_selectionName = new DevExpress.XtraGrid.Columns.GridColumn();
            reasons_type = new DevExpress.XtraGrid.Columns.GridColumn();
            reasons_time = new DevExpress.XtraGrid.Columns.GridColumn();
            panelContainer2 = new DevExpress.XtraBars.Docking.DockPanel();
            SelectionsDockPanel = new DevExpress.XtraBars.Docking.DockPanel();
            dockPanel7_Container = new DevExpress.XtraBars.Docking.ControlContainer();
            EventsDockPanel = new DevExpress.XtraBars.Docking.DockPanel();
            dockPanel1_Container = new DevExpress.XtraBars.Docking.ControlContainer();
            EventsGridControl = new DevExpress.XtraGrid.GridControl();
            EventsGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            events_marketId = new DevExpress.XtraGrid.Columns.GridColumn();
            events_type = new DevExpress.XtraGrid.Columns.GridColumn();
            events_time = new DevExpress.XtraGrid.Columns.GridColumn();
            BetsDockPanel = new DevExpress.XtraBars.Docking.DockPanel();
            dockPanel4_Container = new DevExpress.XtraBars.Docking.ControlContainer();
            bFMarketBindingSource = new System.Windows.Forms.BindingSource(components);
            dockPanel3 = new DevExpress.XtraBars.Docking.DockPanel();
            dockPanel3_Container = new DevExpress.XtraBars.Docking.ControlContainer();
            popupMenu1 = new DevExpress.XtraBars.PopupMenu(components);
            documentManager1 = new DevExpress.XtraBars.Docking2010.DocumentManager(components);
            tabbedView1 = new DevExpress.XtraBars.Docking2010.Views.Tabbed.TabbedView(components);
            persistentRepository1 = new DevExpress.XtraEditors.Repository.PersistentRepository(components);
            MoneyRepositoryItemSpinEdit = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
            PercentageRepositoryItemSpinEdit = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
            IntegerRepositoryItemSpinEdit = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
            repositoryItemButtonEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            repositoryItemCheckedComboBoxEdit = new DevExpress.XtraEditors.Repository.RepositoryItemCheckedComboBoxEdit();
            barEditItem1 = new DevExpress.XtraBars.BarEditItem();
            reviewPopupMenu = new DevExpress.XtraBars.PopupMenu(components);
            popupMenu4 = new DevExpress.XtraBars.PopupMenu(components);
            ((System.ComponentModel.ISupportInitialize)(gridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(mainGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(mainGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(repositoryItemCheckEdit_image)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(repositoryItemImageComboBox_events)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(repositoryItemImageComboBox_flags)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(repositoryItemImageComboBox_status)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(repositoryItemMemoEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(repositoryItemImageComboBox_turningInPlay)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(repositoryItemGridLookUpEdit_bets)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(repositoryItemGridLookUpEdit1View)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(repositoryItemButtonEdit2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(gridView2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(repositoryItemCheckEdit2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(repositoryItemTimeEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(repositoryItemSpinEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(bets_gridview)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(bets_gridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(ribbonControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(popupMenu6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(repositoryItemProgressBar1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(popupMenu2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(repositoryItemTextEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(repositoryItemTextEdit2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(repositoryItemTextEdit3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(repositoryItemTextEdit4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(repositoryItemTextEdit5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(repositoryItemTextEdit6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(repositoryItemTextEdit7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(repositoryItemTextEdit8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(popupMenu3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(repositoryItemTextEdit9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(scheduleSettingsPopupControlContainer)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(popupMenu5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(repositoryItemComboBox3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(repositoryItemDateEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(repositoryItemDateEdit1.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(repositoryItemComboBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(repositoryItemPopupContainerEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(repositoryItemTimeEdit2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(repositoryItemComboBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(repositoryItemProgressBar2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(repositoryItemCheckEdit3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(repositoryItemPictureEdit2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControl2)).BeginInit();
            layoutControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(manual_priceEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(manual_stakeEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(selectionsGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(selectionsGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(repositoryItemPictureEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(GenericDecimalRepositoryItemSpinEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(OddsRepositoryItemSpinEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(repositoryItemCheckEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(AutoRefreshCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(manual_bettypeComboBoxEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlGroup7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(SelectionsGridLayoutControlItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(manual_betLayoutControlGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(manualbet_confirmLayoutControlItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(emptySpaceItem5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItem7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItem6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(emptySpaceItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItem11)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(emptySpaceItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(manual_bettypeLayoutControlItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(emptySpaceItem4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItem8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItem9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(emptySpaceItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(stake_fibonacci.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(stake_bank_liability.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(stake_fixed.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(stake_bank.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(stake_liability.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(stake_recovery.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(stake_plan_target_profit_recover_loss_old.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(multiple_selections_exclude_fav.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(multiple_selections_onlyif_fav.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(xthfavourite.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(groupBox2)).BeginInit();
            groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(multiple_selections.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(C_WHICH_FAV.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(dockManager1)).BeginInit();
            OptionsDockPanel.SuspendLayout();
            dockPanel9_Container.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(layoutControl1)).BeginInit();
            layoutControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(remoteSelectionsGridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(gridView3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(repositoryItemGridLookUpEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(selectionInMarketBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(gridView4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(tabbedControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlGroup6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItem5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlGroup2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItem10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlGroup3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItem4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(emptySpaceItem10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItem18)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlGroup9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItem17)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlGroup8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItem12)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(remoteselectionresultControlGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItem13)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(emptySpaceItem7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItem14)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(emptySpaceItem6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItem15)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(layoutControlItem16)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(emptySpaceItem8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(emptySpaceItem9)).BeginInit();
            panelContainer1.SuspendLayout();
            ReasonsDockPanel.SuspendLayout();
            dockPanel5_Container.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(gridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(reasonsGridView)).BeginInit();
            panelContainer2.SuspendLayout();
            SelectionsDockPanel.SuspendLayout();
            dockPanel7_Container.SuspendLayout();
            EventsDockPanel.SuspendLayout();
            dockPanel1_Container.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(EventsGridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(EventsGridView)).BeginInit();
            BetsDockPanel.SuspendLayout();
            dockPanel4_Container.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(bFMarketBindingSource)).BeginInit();
            dockPanel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(popupMenu1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(documentManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(tabbedView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(MoneyRepositoryItemSpinEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(PercentageRepositoryItemSpinEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(IntegerRepositoryItemSpinEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(repositoryItemButtonEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(repositoryItemCheckedComboBoxEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(reviewPopupMenu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(popupMenu4)).BeginInit();
            SuspendLayout();
            // 
            // gridView1
            // 
            gridView1.GridControl = mainGrid;
            gridView1.Name = "gridView1";
            // 
            // mainGrid
            // 
            mainGrid.Cursor = System.Windows.Forms.Cursors.Default;
            gridLevelNode1.LevelTemplate = gridView1;
            gridLevelNode1.RelationName = "MarketBets";
            mainGrid.LevelTree.Nodes.AddRange(new DevExpress.XtraGrid.GridLevelNode[] { gridLevelNode1 });
            mainGrid.Location = new System.Drawing.Point(4, 148);
            mainGrid.MainView = mainGridView;
            mainGrid.Name = "mainGrid";
            mainGrid.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] { repositoryItemImageComboBox_turningInPlay, repositoryItemImageComboBox_flags, repositoryItemImageComboBox_events, repositoryItemImageComboBox_status, repositoryItemCheckEdit_image, repositoryItemGridLookUpEdit_bets, repositoryItemMemoEdit1, repositoryItemButtonEdit2 });
            mainGrid.Size = new System.Drawing.Size(631, 104);
            mainGrid.TabIndex = 1;
            mainGrid.ToolTipController = toolTipController1;
            mainGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { mainGridView, gridView1 });
            mainGrid.DataSourceChanged += mainGrid_DataSourceChanged;
            mainGrid.Resize += mainGrid_Resize;
            // 
            // mainGridView
            // 
            mainGridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] { Active, marketId, eventtype, eventname, flagindex, country, marketstatus, marketName, marketName2, startTime, marketInfo, favourite, numberOfWinners, bSPMarket, turningInPlay, numberOfRunners, winner, bets, pl, menupath });
            mainGridView.GridControl = mainGrid;
            mainGridView.Name = "mainGridView";
            mainGridView.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
            mainGridView.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
            mainGridView.OptionsBehavior.AllowFixedGroups = DevExpress.Utils.DefaultBoolean.False;
            mainGridView.OptionsCustomization.AllowColumnMoving = false;
            mainGridView.OptionsCustomization.AllowFilter = false;
            mainGridView.OptionsCustomization.AllowGroup = false;
            mainGridView.OptionsCustomization.AllowQuickHideColumns = false;
            mainGridView.OptionsCustomization.AllowRowSizing = true;
            mainGridView.OptionsCustomization.AllowSort = false;
            mainGridView.OptionsDetail.EnableMasterViewMode = false;
            mainGridView.OptionsFilter.AllowFilterEditor = false;
            mainGridView.OptionsMenu.EnableFooterMenu = false;
            mainGridView.OptionsMenu.EnableGroupPanelMenu = false;
            mainGridView.OptionsMenu.ShowAutoFilterRowItem = false;
            mainGridView.OptionsMenu.ShowSplitItem = false;
            mainGridView.OptionsPrint.ExpandAllDetails = true;
            mainGridView.OptionsPrint.PrintDetails = true;
            mainGridView.OptionsPrint.ShowPrintExportProgress = false;
            mainGridView.OptionsSelection.EnableAppearanceFocusedCell = false;
            mainGridView.OptionsSelection.UseIndicatorForSelection = false;
            mainGridView.OptionsView.BestFitMaxRowCount = 35;
            mainGridView.OptionsView.RowAutoHeight = true;
            mainGridView.OptionsView.ShowChildrenInGroupPanel = true;
            mainGridView.OptionsView.ShowGroupPanel = false;
            mainGridView.PreviewFieldName = "MenuPath";
            mainGridView.RowHeight = 25;
            mainGridView.RowCellClick += mainGridView_RowCellClick;
            mainGridView.RowCellStyle += mainGridView_RowCellStyle;
            mainGridView.RowStyle += mainGridView_RowStyle;
            mainGridView.PopupMenuShowing += mainGridView_PopupMenuShowing;
            mainGridView.CustomUnboundColumnData += mainGridView_CustomUnboundColumnData;
            // 
            // Active
            // 
            Active.Caption = "*";
            Active.ColumnEdit = repositoryItemCheckEdit_image;
            Active.FieldName = "Selected";
            Active.Name = "Active";
            Active.OptionsColumn.AllowSize = false;
            Active.Visible = true;
            Active.VisibleIndex = 0;
            Active.Width = 20;
            // 
            // repositoryItemCheckEdit_image
            // 
            repositoryItemCheckEdit_image.AutoHeight = false;
            repositoryItemCheckEdit_image.Caption = "Check";
            repositoryItemCheckEdit_image.Name = "repositoryItemCheckEdit_image";
            repositoryItemCheckEdit_image.CheckStateChanged += repositoryItemCheckEdit_image_CheckStateChanged;
            repositoryItemCheckEdit_image.EditValueChanging += repositoryItemCheckEdit_image_EditValueChanging;
            // 
            // marketId
            // 
            marketId.Caption = "marketId";
            marketId.FieldName = "MarketBFHandle";
            marketId.Name = "marketId";
            marketId.OptionsColumn.AllowEdit = false;
            // 
            // eventtype
            // 
            eventtype.ColumnEdit = repositoryItemImageComboBox_events;
            eventtype.FieldName = "EventIndex";
            eventtype.Name = "eventtype";
            eventtype.OptionsColumn.AllowEdit = false;
            eventtype.OptionsColumn.AllowSize = false;
            eventtype.OptionsColumn.ShowCaption = false;
            eventtype.Visible = true;
            eventtype.VisibleIndex = 2;
            eventtype.Width = 20;
            // 
            // repositoryItemImageComboBox_events
            // 
            repositoryItemImageComboBox_events.AutoHeight = false;
            repositoryItemImageComboBox_events.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            repositoryItemImageComboBox_events.GlyphAlignment = DevExpress.Utils.HorzAlignment.Center;
            repositoryItemImageComboBox_events.Name = "repositoryItemImageComboBox_events";
            // 
            // eventname
            // 
            eventname.Caption = "eventname";
            eventname.FieldName = "EventName";
            eventname.Name = "eventname";
            eventname.OptionsColumn.AllowEdit = false;
            // 
            // flagindex
            // 
            flagindex.ColumnEdit = repositoryItemImageComboBox_flags;
            flagindex.FieldName = "FlagIndex";
            flagindex.Name = "flagindex";
            flagindex.OptionsColumn.AllowEdit = false;
            flagindex.OptionsColumn.AllowSize = false;
            flagindex.OptionsColumn.ShowCaption = false;
            flagindex.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowOnlyInEditor;
            flagindex.Visible = true;
            flagindex.VisibleIndex = 3;
            flagindex.Width = 20;
            // 
            // repositoryItemImageComboBox_flags
            // 
            repositoryItemImageComboBox_flags.AutoHeight = false;
            repositoryItemImageComboBox_flags.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            repositoryItemImageComboBox_flags.GlyphAlignment = DevExpress.Utils.HorzAlignment.Center;
            repositoryItemImageComboBox_flags.Name = "repositoryItemImageComboBox_flags";
            // 
            // country
            // 
            country.FieldName = "Country";
            country.Name = "country";
            country.OptionsColumn.AllowEdit = false;
            // 
            // marketstatus
            // 
            marketstatus.ColumnEdit = repositoryItemImageComboBox_status;
            marketstatus.FieldName = "MarketStatusIndex";
            marketstatus.Name = "marketstatus";
            marketstatus.OptionsColumn.AllowEdit = false;
            marketstatus.OptionsColumn.AllowSize = false;
            marketstatus.OptionsColumn.ShowCaption = false;
            marketstatus.Visible = true;
            marketstatus.VisibleIndex = 4;
            marketstatus.Width = 20;
            // 
            // repositoryItemImageComboBox_status
            // 
            repositoryItemImageComboBox_status.AutoHeight = false;
            repositoryItemImageComboBox_status.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            repositoryItemImageComboBox_status.GlyphAlignment = DevExpress.Utils.HorzAlignment.Center;
            repositoryItemImageComboBox_status.Name = "repositoryItemImageComboBox_status";
            // 
            // marketName
            // 
            marketName.Caption = "Market";
            marketName.FieldName = "MarketName";
            marketName.Name = "marketName";
            marketName.OptionsColumn.AllowEdit = false;
            marketName.Visible = true;
            marketName.VisibleIndex = 5;
            marketName.Width = 52;
            // 
            // marketName2
            // 
            marketName2.FieldName = "MarketName2";
            marketName2.Name = "marketName2";
            marketName2.OptionsColumn.AllowEdit = false;
            marketName2.OptionsColumn.ShowCaption = false;
            marketName2.Visible = true;
            marketName2.VisibleIndex = 6;
            marketName2.Width = 52;
            // 
            // startTime
            // 
            startTime.Caption = "startTime";
            startTime.FieldName = "StartDate";
            startTime.Name = "startTime";
            startTime.OptionsColumn.AllowEdit = false;
            // 
            // marketInfo
            // 
            marketInfo.Caption = "Info";
            marketInfo.FieldName = "marketInfo";
            marketInfo.Name = "marketInfo";
            marketInfo.OptionsColumn.AllowEdit = false;
            marketInfo.UnboundType = DevExpress.Data.UnboundColumnType.String;
            marketInfo.Visible = true;
            marketInfo.VisibleIndex = 1;
            marketInfo.Width = 52;
            // 
            // favourite
            // 
            favourite.Caption = "favourite";
            favourite.FieldName = "favourite";
            favourite.Name = "favourite";
            favourite.OptionsColumn.AllowEdit = false;
            favourite.UnboundType = DevExpress.Data.UnboundColumnType.String;
            favourite.Width = 52;
            // 
            // numberOfWinners
            // 
            numberOfWinners.Caption = "numberOfWinners";
            numberOfWinners.FieldName = "NumberOfWinners";
            numberOfWinners.Name = "numberOfWinners";
            numberOfWinners.OptionsColumn.AllowEdit = false;
            numberOfWinners.Width = 52;
            // 
            // bSPMarket
            // 
            bSPMarket.Caption = "SP";
            bSPMarket.FieldName = "BSPMarket";
            bSPMarket.Name = "bSPMarket";
            bSPMarket.OptionsColumn.AllowEdit = false;
            bSPMarket.Visible = true;
            bSPMarket.VisibleIndex = 7;
            // 
            // turningInPlay
            // 
            turningInPlay.Name = "turningInPlay";
            // 
            // numberOfRunners
            // 
            numberOfRunners.Caption = "numberOfRunners";
            numberOfRunners.FieldName = "NumberOfRunners";
            numberOfRunners.Name = "numberOfRunners";
            numberOfRunners.OptionsColumn.AllowEdit = false;
            numberOfRunners.Width = 52;
            // 
            // winner
            // 
            winner.Caption = "Winner(s)";
            winner.ColumnEdit = repositoryItemMemoEdit1;
            winner.FieldName = "Winners";
            winner.Name = "winner";
            winner.OptionsColumn.AllowEdit = false;
            winner.Visible = true;
            winner.VisibleIndex = 8;
            winner.Width = 52;
            // 
            // repositoryItemMemoEdit1
            // 
            repositoryItemMemoEdit1.Name = "repositoryItemMemoEdit1";
            // 
            // bets
            // 
            bets.Caption = "Bets";
            bets.FieldName = "Bets";
            bets.Name = "bets";
            bets.OptionsColumn.AllowEdit = false;
            bets.Visible = true;
            bets.VisibleIndex = 9;
            bets.Width = 52;
            // 
            // pl
            // 
            pl.Caption = "Profit/Loss";
            pl.DisplayFormat.FormatString = "n2";
            pl.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            pl.FieldName = "pl";
            pl.Name = "pl";
            pl.OptionsColumn.AllowEdit = false;
            pl.Visible = true;
            pl.VisibleIndex = 10;
            pl.Width = 65;
            // 
            // menupath
            // 
            menupath.Caption = "menupath";
            menupath.FieldName = "MenuPath";
            menupath.Name = "menupath";
            // 
            // repositoryItemImageComboBox_turningInPlay
            // 
            repositoryItemImageComboBox_turningInPlay.AutoHeight = false;
            repositoryItemImageComboBox_turningInPlay.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            repositoryItemImageComboBox_turningInPlay.GlyphAlignment = DevExpress.Utils.HorzAlignment.Center;
            repositoryItemImageComboBox_turningInPlay.Name = "repositoryItemImageComboBox_turningInPlay";
            // 
            // repositoryItemGridLookUpEdit_bets
            // 
            repositoryItemGridLookUpEdit_bets.AutoHeight = false;
            repositoryItemGridLookUpEdit_bets.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            repositoryItemGridLookUpEdit_bets.Name = "repositoryItemGridLookUpEdit_bets";
            repositoryItemGridLookUpEdit_bets.View = repositoryItemGridLookUpEdit1View;
            // 
            // repositoryItemGridLookUpEdit1View
            // 
            repositoryItemGridLookUpEdit1View.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            repositoryItemGridLookUpEdit1View.Name = "repositoryItemGridLookUpEdit1View";
            repositoryItemGridLookUpEdit1View.OptionsSelection.EnableAppearanceFocusedCell = false;
            repositoryItemGridLookUpEdit1View.OptionsView.ShowGroupPanel = false;
            // 
            // repositoryItemButtonEdit2
            // 
            repositoryItemButtonEdit2.AllowHtmlDraw = DevExpress.Utils.DefaultBoolean.True;
            repositoryItemButtonEdit2.AutoHeight = false;
            repositoryItemButtonEdit2.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton() });
            repositoryItemButtonEdit2.Name = "repositoryItemButtonEdit2";
            repositoryItemButtonEdit2.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            // 
            // toolTipController1
            // 
            toolTipController1.GetActiveObjectInfo += toolTipController1_GetActiveObjectInfo;
            // 
            // gridView2
            // 
            gridView2.Name = "gridView2";
            // 
            // seloptions
            // 
            seloptions.InO = null;
            seloptions.Location = new System.Drawing.Point(15, 249);
            seloptions.Margin = new System.Windows.Forms.Padding(4);
            seloptions.Name = "seloptions";
            seloptions.OptionsType = null;
            seloptions.PerEvent = true;
            seloptions.PersistentRepository = null;
            seloptions.ShowLookupControl = true;
            seloptions.Size = new System.Drawing.Size(376, 207);
            seloptions.TabIndex = 0;
            // 
            // repositoryItemCheckEdit2
            // 
            repositoryItemCheckEdit2.AutoHeight = false;
            repositoryItemCheckEdit2.Caption = "Check";
            repositoryItemCheckEdit2.LookAndFeel.SkinName = "Office 2010 Silver";
            InitializeComponentPart2();
            InitializeComponentPart3();
            InitializeComponentPart4();
            InitializeComponentPart5();
        }
    }
}

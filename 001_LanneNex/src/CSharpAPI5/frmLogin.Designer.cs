namespace CSharpAPI5
{
    partial class frmLogin
    {
        #region Βοηθητικές Μεταβλητές

        /// <summary>
        /// Απαραίτητο αντικείμενο σχεδιαστή
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private XLabel label1;
        private XLabel label2;
        private XLabel label3;
        private XLabel label4;
        public XTextBox login_username;
        public XTextBox txtPassword;
        private XButton btnLogin;
        private XNumericUpDown numProductId;
        private XNumericUpDown numSoftwareId;
        private XRadioButton radio_exchange_betfair;
        private XRadioButton radio_exchange_betdaq;
        private XTextBox txtpassword2;
        private XTextBox txtusername2;
        private XLabel password_bq;
        private XLabel username_bq;
        private XRadioButton radio_exchange_both;
        private XRadioButton bq_co_uk;
        private XRadioButton bq_com;
        private XGroupBox bq_server;
        private XCheckBox proxy_support;
        private XCheckBox login_remember;
        private XLabel label5;
        private XGroupBox groupBox_updates;
        private XButton button_update;
        private XLabel label_updates;
        private XLabel label_newversion;
        private LanneNex.RegistrationPanel registrationPanel1;
        private DevExpress.XtraEditors.DropDownButton button_instances;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.PopupMenu popupMenu1;
        private DevExpress.XtraBars.BarStaticItem barStaticItem1;
        private DevExpress.XtraBars.BarListItem barListItem1;
        private DevExpress.XtraBars.BarButtonItem barButtonItem1;
        private DevExpress.XtraBars.Bar bar1;
        private DevExpress.XtraBars.BarStaticItem version_barItem;
        public DevExpress.XtraBars.BarStaticItem statusservice_barItem;
        public static System.Net.WebProxy webProxy;
        private XCheckBox cbUseExchangeRO;

        #endregion


        #region Συναρτήσεις που έγιναν από σχεδιαστή

        /// <summary>
        /// Καθαρισμός των χρησιμοποιούμενων πόρων.
        /// </summary>
        /// <param name="disposing">true εάν πρέπει να γίνει διάθεση των διαχειριζόμενων πόρων· διαφορετικά false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Απαιτούμενη μέθοδος για την υποστήριξη του σχεδιαστή - μην τροποποιήσετε
        /// τα περιεχόμενα αυτής της μεθόδου με τον επεξεργαστή κώδικα.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.label1 = new XLabel();
            this.label2 = new XLabel();
            this.label3 = new XLabel();
            this.label4 = new XLabel();
            this.login_username = new XTextBox();
            this.txtPassword = new XTextBox();
            this.numProductId = new XNumericUpDown();
            this.numSoftwareId = new XNumericUpDown();
            this.btnLogin = new XButton();
            this.radio_exchange_betfair = new XRadioButton();
            this.radio_exchange_betdaq = new XRadioButton();
            this.txtpassword2 = new XTextBox();
            this.txtusername2 = new XTextBox();
            this.password_bq = new XLabel();
            this.username_bq = new XLabel();
            this.radio_exchange_both = new XRadioButton();
            this.bq_co_uk = new XRadioButton();
            this.bq_com = new XRadioButton();
            this.bq_server = new XGroupBox();
            this.proxy_support = new XCheckBox();
            this.login_remember = new XCheckBox();
            this.label5 = new XLabel();
            this.groupBox_updates = new XGroupBox();
            this.label_newversion = new XLabel();
            this.label_updates = new XLabel();
            this.button_update = new XButton();
            this.button_instances = new DevExpress.XtraEditors.DropDownButton();
            this.popupMenu1 = new DevExpress.XtraBars.PopupMenu(this.components);
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.bar1 = new DevExpress.XtraBars.Bar();
            this.version_barItem = new DevExpress.XtraBars.BarStaticItem();
            this.statusservice_barItem = new DevExpress.XtraBars.BarStaticItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.barStaticItem1 = new DevExpress.XtraBars.BarStaticItem();
            this.barListItem1 = new DevExpress.XtraBars.BarListItem();
            this.barButtonItem1 = new DevExpress.XtraBars.BarButtonItem();
            this.registrationPanel1 = new LanneNex.RegistrationPanel();
            this.cbUseExchangeRO = new XCheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.login_username.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPassword.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numProductId)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numProductId.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numSoftwareId)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numSoftwareId.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radio_exchange_betfair.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radio_exchange_betdaq.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtpassword2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtusername2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radio_exchange_both.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bq_co_uk.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bq_com.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bq_server)).BeginInit();
            this.bq_server.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.proxy_support.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.login_remember.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupBox_updates)).BeginInit();
            this.groupBox_updates.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenu1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbUseExchangeRO.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Appearance.Options.UseTextOptions = true;
            this.label1.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.label1.Location = new System.Drawing.Point(49, 12);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(48, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Username";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label2
            // 
            this.label2.Appearance.Options.UseTextOptions = true;
            this.label2.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.label2.Location = new System.Drawing.Point(49, 68);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(46, 13);
            this.label2.TabIndex = 1;
            this.label2.Text = "Password";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label3
            // 
            this.label3.Appearance.Options.UseTextOptions = true;
            this.label3.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.label3.Location = new System.Drawing.Point(2, 7);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(47, 13);
            this.label3.TabIndex = 2;
            this.label3.Text = "ProductId";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label3.Visible = false;
            // 
            // label4
            // 
            this.label4.Appearance.Options.UseTextOptions = true;
            this.label4.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.label4.Location = new System.Drawing.Point(2, 30);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(54, 13);
            this.label4.TabIndex = 3;
            this.label4.Text = "SoftwareId";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label4.Visible = false;
            // 
            // login_username
            // 
            this.login_username.Location = new System.Drawing.Point(125, 12);
            this.login_username.Name = "login_username";
            this.login_username.PasswordChar = '\0';
            this.login_username.Properties.Appearance.Options.UseTextOptions = true;
            this.login_username.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.login_username.Size = new System.Drawing.Size(87, 20);
            this.login_username.TabIndex = 4;
            this.login_username.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            // 
            // txtPassword
            // 
            this.txtPassword.Location = new System.Drawing.Point(124, 64);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.PasswordChar = '*';
            this.txtPassword.Properties.Appearance.Options.UseTextOptions = true;
            this.txtPassword.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtPassword.Properties.PasswordChar = '*';
            this.txtPassword.Size = new System.Drawing.Size(87, 20);
            this.txtPassword.TabIndex = 5;
            this.txtPassword.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            // 
            // numProductId
            // 
            this.numProductId.DecimalPlaces = 2;
            this.numProductId.EditValue = new decimal(new int[] {
            82,
            0,
            0,
            0});
            this.numProductId.Increment = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numProductId.Location = new System.Drawing.Point(109, 67);
            this.numProductId.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.numProductId.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.numProductId.Name = "numProductId";
            this.numProductId.Properties.Mask.EditMask = "n2";
            this.numProductId.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.numProductId.Properties.MaxValue = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.numProductId.Size = new System.Drawing.Size(87, 20);
            this.numProductId.TabIndex = 6;
            this.numProductId.ThousandsSeparator = false;
            this.numProductId.Visible = false;
            // 
            // numSoftwareId
            // 
            this.numSoftwareId.DecimalPlaces = 2;
            this.numSoftwareId.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.numSoftwareId.Increment = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numSoftwareId.Location = new System.Drawing.Point(109, 91);
            this.numSoftwareId.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.numSoftwareId.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.numSoftwareId.Name = "numSoftwareId";
            this.numSoftwareId.Properties.Mask.EditMask = "n2";
            this.numSoftwareId.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.numSoftwareId.Properties.MaxValue = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.numSoftwareId.Size = new System.Drawing.Size(87, 20);
            this.numSoftwareId.TabIndex = 7;
            this.numSoftwareId.ThousandsSeparator = false;
            this.numSoftwareId.Visible = false;
            // 
            // btnLogin
            // 
            this.btnLogin.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnLogin.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnLogin.Location = new System.Drawing.Point(174, 196);
            this.btnLogin.Name = "btnLogin";
            this.btnLogin.Size = new System.Drawing.Size(92, 28);
            this.btnLogin.TabIndex = 9;
            this.btnLogin.Text = "Login";
            this.btnLogin.UseSkins = true;
            this.btnLogin.UseVisualStyleBackColor = true;
            this.btnLogin.Click += new System.EventHandler(this.btnLogin_Click);
            // 
            // radio_exchange_betfair
            // 
            this.radio_exchange_betfair.EditValue = true;
            this.radio_exchange_betfair.Location = new System.Drawing.Point(62, 125);
            this.radio_exchange_betfair.Name = "radio_exchange_betfair";
            this.radio_exchange_betfair.Properties.Caption = "Betfair";
            this.radio_exchange_betfair.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.UltraFlat;
            this.radio_exchange_betfair.Properties.RadioGroupIndex = 25;
            this.radio_exchange_betfair.Size = new System.Drawing.Size(49, 19);
            this.radio_exchange_betfair.TabIndex = 9;
            this.radio_exchange_betfair.UseVisualStyleBackColor = true;
            this.radio_exchange_betfair.Visible = false;
            // 
            // radio_exchange_betdaq
            // 
            this.radio_exchange_betdaq.Location = new System.Drawing.Point(62, 146);
            this.radio_exchange_betdaq.Name = "radio_exchange_betdaq";
            this.radio_exchange_betdaq.Properties.Caption = "Betdaq";
            this.radio_exchange_betdaq.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.UltraFlat;
            this.radio_exchange_betdaq.Properties.RadioGroupIndex = 25;
            this.radio_exchange_betdaq.Size = new System.Drawing.Size(51, 19);
            this.radio_exchange_betdaq.TabIndex = 10;
            this.radio_exchange_betdaq.TabStop = false;
            this.radio_exchange_betdaq.UseVisualStyleBackColor = true;
            this.radio_exchange_betdaq.Visible = false;
            // 
            // txtpassword2
            // 
            this.txtpassword2.Location = new System.Drawing.Point(125, 91);
            this.txtpassword2.Name = "txtpassword2";
            this.txtpassword2.PasswordChar = '*';
            this.txtpassword2.Properties.Appearance.Options.UseTextOptions = true;
            this.txtpassword2.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtpassword2.Properties.PasswordChar = '*';
            this.txtpassword2.Size = new System.Drawing.Size(87, 20);
            this.txtpassword2.TabIndex = 14;
            this.txtpassword2.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            // 
            // txtusername2
            // 
            this.txtusername2.Location = new System.Drawing.Point(125, 67);
            this.txtusername2.Name = "txtusername2";
            this.txtusername2.PasswordChar = '\0';
            this.txtusername2.Properties.Appearance.Options.UseTextOptions = true;
            this.txtusername2.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.txtusername2.Size = new System.Drawing.Size(87, 20);
            this.txtusername2.TabIndex = 13;
            this.txtusername2.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            // 
            // password_bq
            // 
            this.password_bq.Appearance.Options.UseTextOptions = true;
            this.password_bq.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.password_bq.Location = new System.Drawing.Point(2, 30);
            this.password_bq.Name = "password_bq";
            this.password_bq.Size = new System.Drawing.Size(66, 13);
            this.password_bq.TabIndex = 12;
            this.password_bq.Text = "Password_BQ";
            this.password_bq.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // username_bq
            // 
            this.username_bq.Appearance.Options.UseTextOptions = true;
            this.username_bq.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.username_bq.Location = new System.Drawing.Point(2, 7);
            this.username_bq.Name = "username_bq";
            this.username_bq.Size = new System.Drawing.Size(68, 13);
            this.username_bq.TabIndex = 11;
            this.username_bq.Text = "Username_BQ";
            this.username_bq.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // radio_exchange_both
            // 
            this.radio_exchange_both.Location = new System.Drawing.Point(62, 169);
            this.radio_exchange_both.Name = "radio_exchange_both";
            this.radio_exchange_both.Properties.Caption = "Both";
            this.radio_exchange_both.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.UltraFlat;
            this.radio_exchange_both.Properties.RadioGroupIndex = 25;
            this.radio_exchange_both.Size = new System.Drawing.Size(41, 19);
            this.radio_exchange_both.TabIndex = 15;
            this.radio_exchange_both.TabStop = false;
            this.radio_exchange_both.UseVisualStyleBackColor = true;
            this.radio_exchange_both.Visible = false;
            this.radio_exchange_both.CheckedChanged += new System.EventHandler(this.radio_exchange_both_CheckedChanged);
            // 
            // bq_co_uk
            // 
            this.bq_co_uk.EditValue = true;
            this.bq_co_uk.Location = new System.Drawing.Point(4, 11);
            this.bq_co_uk.Name = "bq_co_uk";
            this.bq_co_uk.Properties.Caption = "Betdaq.co.uk";
            this.bq_co_uk.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.UltraFlat;
            this.bq_co_uk.Properties.RadioGroupIndex = 26;
            this.bq_co_uk.Size = new System.Drawing.Size(78, 19);
            this.bq_co_uk.TabIndex = 16;
            this.bq_co_uk.UseVisualStyleBackColor = true;
            // 
            // bq_com
            // 
            this.bq_com.Location = new System.Drawing.Point(4, 30);
            this.bq_com.Name = "bq_com";
            this.bq_com.Properties.Caption = "Betdaq.com";
            this.bq_com.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.UltraFlat;
            this.bq_com.Properties.RadioGroupIndex = 26;
            this.bq_com.Size = new System.Drawing.Size(74, 19);
            this.bq_com.TabIndex = 17;
            this.bq_com.TabStop = false;
            this.bq_com.UseVisualStyleBackColor = true;
            // 
            // bq_server
            // 
            this.bq_server.Controls.Add(this.bq_com);
            this.bq_server.Controls.Add(this.bq_co_uk);
            this.bq_server.Controls.Add(this.password_bq);
            this.bq_server.Controls.Add(this.username_bq);
            this.bq_server.Controls.Add(this.label4);
            this.bq_server.Controls.Add(this.label3);
            this.bq_server.Location = new System.Drawing.Point(120, 100);
            this.bq_server.Name = "bq_server";
            this.bq_server.Size = new System.Drawing.Size(96, 58);
            this.bq_server.TabIndex = 18;
            // 
            // proxy_support
            // 
            this.proxy_support.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.proxy_support.Location = new System.Drawing.Point(26, 171);
            this.proxy_support.Name = "proxy_support";
            this.proxy_support.Properties.Caption = "Use Proxy Settings";
            this.proxy_support.Size = new System.Drawing.Size(126, 19);
            this.proxy_support.TabIndex = 20;
            this.proxy_support.UseVisualStyleBackColor = true;
            this.proxy_support.CheckedChanged += new System.EventHandler(this.proxy_support_CheckedChanged);
            this.proxy_support.Click += new System.EventHandler(this.proxy_support_Clicked);
            // 
            // login_remember
            // 
            this.login_remember.Location = new System.Drawing.Point(186, 35);
            this.login_remember.Name = "login_remember";
            this.login_remember.Size = new System.Drawing.Size(16, 19);
            this.login_remember.TabIndex = 21;
            this.login_remember.UseVisualStyleBackColor = true;
            this.login_remember.CheckedChanged += new System.EventHandler(this.login_remember_CheckedChanged);
            // 
            // label5
            // 
            this.label5.Appearance.Options.UseTextOptions = true;
            this.label5.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.label5.Location = new System.Drawing.Point(131, 38);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(48, 13);
            this.label5.TabIndex = 22;
            this.label5.Text = "remember";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // groupBox_updates
            // 
            this.groupBox_updates.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.groupBox_updates.Controls.Add(this.label_newversion);
            this.groupBox_updates.Controls.Add(this.label_updates);
            this.groupBox_updates.Controls.Add(this.button_update);
            this.groupBox_updates.Location = new System.Drawing.Point(6, 233);
            this.groupBox_updates.Name = "groupBox_updates";
            this.groupBox_updates.Size = new System.Drawing.Size(326, 64);
            this.groupBox_updates.TabIndex = 27;
            this.groupBox_updates.Text = "Updates";
            this.groupBox_updates.Visible = false;
            // 
            // label_newversion
            // 
            this.label_newversion.Appearance.Options.UseTextOptions = true;
            this.label_newversion.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.label_newversion.Location = new System.Drawing.Point(5, 40);
            this.label_newversion.Name = "label_newversion";
            this.label_newversion.Size = new System.Drawing.Size(0, 13);
            this.label_newversion.TabIndex = 29;
            this.label_newversion.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label_updates
            // 
            this.label_updates.Appearance.Options.UseTextOptions = true;
            this.label_updates.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.label_updates.Location = new System.Drawing.Point(5, 20);
            this.label_updates.Name = "label_updates";
            this.label_updates.Size = new System.Drawing.Size(0, 13);
            this.label_updates.TabIndex = 28;
            this.label_updates.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // button_update
            // 
            this.button_update.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.button_update.Location = new System.Drawing.Point(151, 35);
            this.button_update.Name = "button_update";
            this.button_update.Size = new System.Drawing.Size(79, 23);
            this.button_update.TabIndex = 27;
            this.button_update.Text = "Install Now";
            this.button_update.UseSkins = true;
            this.button_update.UseVisualStyleBackColor = true;
            this.button_update.Visible = false;
            this.button_update.Click += new System.EventHandler(this.button_update_Click);
            // 
            // button_instances
            // 
            this.button_instances.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.button_instances.DropDownControl = this.popupMenu1;
            this.button_instances.Location = new System.Drawing.Point(25, 196);
            this.button_instances.MenuManager = this.barManager1;
            this.button_instances.Name = "button_instances";
            this.button_instances.Size = new System.Drawing.Size(127, 28);
            this.button_instances.TabIndex = 8;
            this.button_instances.Text = "Instances";
            this.button_instances.ArrowButtonClick += new System.EventHandler(this.button_instances_ArrowButtonClick);
            this.button_instances.Click += new System.EventHandler(this.button_instances_Click);
            // 
            // popupMenu1
            // 
            this.popupMenu1.Manager = this.barManager1;
            this.popupMenu1.Name = "popupMenu1";
            // 
            // barManager1
            // 
            this.barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.bar1});
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barStaticItem1,
            this.barListItem1,
            this.barButtonItem1,
            this.version_barItem,
            this.statusservice_barItem});
            this.barManager1.MaxItemId = 5;
            this.barManager1.StatusBar = this.bar1;
            // 
            // bar1
            // 
            this.bar1.BarName = "Custom 2";
            this.bar1.CanDockStyle = DevExpress.XtraBars.BarCanDockStyle.Bottom;
            this.bar1.DockCol = 0;
            this.bar1.DockRow = 0;
            this.bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Bottom;
            this.bar1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.version_barItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.statusservice_barItem)});
            this.bar1.OptionsBar.AllowQuickCustomization = false;
            this.bar1.OptionsBar.DrawDragBorder = false;
            this.bar1.OptionsBar.UseWholeRow = true;
            this.bar1.Text = "Custom 2";
            // 
            // version_barItem
            // 
            this.version_barItem.Caption = "version";
            this.version_barItem.Id = 3;
            this.version_barItem.Name = "version_barItem";
            // 
            // statusservice_barItem
            // 
            this.statusservice_barItem.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            this.statusservice_barItem.Caption = "Status Service";
            this.statusservice_barItem.Id = 4;
            this.statusservice_barItem.Name = "statusservice_barItem";
            this.statusservice_barItem.Tag = "http://service.betfair.info";
            this.statusservice_barItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.statusservice_barItem_ItemClick);
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Size = new System.Drawing.Size(337, 0);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 566);
            this.barDockControlBottom.Size = new System.Drawing.Size(337, 25);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 0);
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 566);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(337, 0);
            this.barDockControlRight.Size = new System.Drawing.Size(0, 566);
            // 
            // barStaticItem1
            // 
            this.barStaticItem1.Caption = "demo";
            this.barStaticItem1.Id = 0;
            this.barStaticItem1.Name = "barStaticItem1";
            // 
            // barListItem1
            // 
            this.barListItem1.Caption = "demo2";
            this.barListItem1.Id = 1;
            this.barListItem1.Name = "barListItem1";
            // 
            // barButtonItem1
            // 
            this.barButtonItem1.Caption = "demo3";
            this.barButtonItem1.Id = 2;
            this.barButtonItem1.Name = "barButtonItem1";
            // 
            // registrationPanel1
            // 
            this.registrationPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.registrationPanel1.Location = new System.Drawing.Point(2, 303);
            this.registrationPanel1.Name = "registrationPanel1";
            this.registrationPanel1.ShowDeactivate = false;
            this.registrationPanel1.Size = new System.Drawing.Size(330, 257);
            this.registrationPanel1.TabIndex = 28;
            this.registrationPanel1.Title = null;
            // 
            // cbUseExchangeRO
            // 
            this.cbUseExchangeRO.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cbUseExchangeRO.Location = new System.Drawing.Point(174, 171);
            this.cbUseExchangeRO.Name = "cbUseExchangeRO";
            this.cbUseExchangeRO.Properties.Caption = "Use Romania Exchange";
            this.cbUseExchangeRO.Size = new System.Drawing.Size(142, 19);
            this.cbUseExchangeRO.TabIndex = 33;
            this.cbUseExchangeRO.UseVisualStyleBackColor = true;
            this.cbUseExchangeRO.CheckedChanged += new System.EventHandler(this.cbUseExchangeRO_CheckedChanged);
            // 
            // frmLogin
            // 
            this.AcceptButton = this.btnLogin;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
            this.ClientSize = new System.Drawing.Size(337, 591);
            this.Controls.Add(this.cbUseExchangeRO);
            this.Controls.Add(this.button_instances);
            this.Controls.Add(this.btnLogin);
            this.Controls.Add(this.registrationPanel1);
            this.Controls.Add(this.groupBox_updates);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.login_remember);
            this.Controls.Add(this.proxy_support);
            this.Controls.Add(this.bq_server);
            this.Controls.Add(this.radio_exchange_both);
            this.Controls.Add(this.txtpassword2);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txtPassword);
            this.Controls.Add(this.txtusername2);
            this.Controls.Add(this.radio_exchange_betdaq);
            this.Controls.Add(this.radio_exchange_betfair);
            this.Controls.Add(this.numSoftwareId);
            this.Controls.Add(this.numProductId);
            this.Controls.Add(this.login_username);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmLogin";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Login";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmLogin_FormClosed);
            this.Load += new System.EventHandler(this.frmLogin_Load);
            ((System.ComponentModel.ISupportInitialize)(this.login_username.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPassword.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numProductId.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numProductId)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numSoftwareId.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numSoftwareId)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radio_exchange_betfair.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radio_exchange_betdaq.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtpassword2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtusername2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radio_exchange_both.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bq_co_uk.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bq_com.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bq_server)).EndInit();
            this.bq_server.ResumeLayout(false);
            this.bq_server.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.proxy_support.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.login_remember.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupBox_updates)).EndInit();
            this.groupBox_updates.ResumeLayout(false);
            this.groupBox_updates.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenu1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbUseExchangeRO.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}

/*
 * Runs the login window. On load it shows the credential fields that match the EXCHANGE setting,
 * restores saved choices and picks a starting instance. btnLogin_Click then checks the credentials
 * against BETDAQ, the Betfair API, or both in turn; on success it loads the chosen instance and
 * closes the form. SelectedInstance, RegistrationStatus and DefaultInstanceName raise
 * PropertyChanged. frmLogin_PropertyChanged handles every such change: it enables or disables the
 * login button, resets the instance menu check marks and rewrites the title. Results go out
 * through static members of Form1 and LoginTask, such as loginStatus, the service agents and the
 * session credentials.
 */
namespace CSharpAPI5
{
    using DevExpress.XtraEditors;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Drawing;
    using System.IO.Compression;
    using System.Linq;
    using System.Net;
    using System.Reflection;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;

    public partial class frmLogin : LanneNex.XtraFormShadow, INotifyPropertyChanged
    {
        #region Βοηθητικές Μεταβλητές
        /// <summary>
        /// Backing field for DefaultInstanceName. frmLogin_Load reads it to pick a starting
        /// instance, so it has to be set before the form loads to have any effect.
        /// </summary>
        string defaultInstanceName;
        public string DefaultInstanceName
        {
            get { return this.defaultInstanceName; }

            // Raises PropertyChanged only when the value actually changes, using an ordinal
            // comparison. Names that differ only in case count as different.
            set
            {
                if (string.Equals(this.defaultInstanceName, value, StringComparison.Ordinal))
                    return;


                this.defaultInstanceName = value;

                // note the name of the current member
                this.OnPropertyChanged("DefaultInstanceName");
            }
        }

        /// <summary>
        /// Caption of the first menu item. i1_ItemClick compares against this text, so the menu
        /// item and the handler always agree.
        /// </summary>
        private const string CREATE_NEW = "Create New";
        /// <summary>
        /// Caption of the second menu item, compared by i2_ItemClick to start a package import.
        /// </summary>
        private const string IMPORT_DEBUGGING_PACKAGE = "Import debuging package...";
        /// <summary>
        /// Holds the EXCHANGE setting as it was at the first login click. btnLogin_Click overwrites
        /// that setting with the single exchange the user picked, so later clicks read the mode
        /// from this field instead.
        /// </summary>
        private string exchangeMode;
        #endregion

        #region Βοηθητικές Μεθόδοι
        /// <summary>
        /// Παρουσίαση πληροφοριών στο αρχικό παράθυρο
        /// </summary>
         DevExpress.XtraBars.Alerter.AlertControl alert = new DevExpress.XtraBars.Alerter.AlertControl();
         /// <summary>
         /// The field has the same name as its type. The fully qualified
         /// LanneNex.InstanceManager.Instances reaches the static instance list, while
         /// this.InstanceManager is this object, used for creating and loading instances.
         /// </summary>
         LanneNex.InstanceManager InstanceManager = new LanneNex.InstanceManager();
        /// <summary>
        /// Builds the controls and restores the saved RO-exchange choice. Before the change handler
        /// is attached, it sets the title to the no-instance text and fills the instance menu, so
        /// nothing here raises frmLogin_PropertyChanged.
        /// </summary>
        public frmLogin()
        {
            try
            {
                this.InitializeComponent();

                this.cbUseExchangeRO.Checked = LanneNex.Properties.Settings.Default.UseExchangeRO;

				// Set the title bar icon of the form
                this.Icon = LanneNex.Properties.Resources.bot;
                this.Text = "Login";

                // A null instance gives the title "Login :: Instance not selected!".
                this.WriteInstanceText(null);

                    this.button_instances.Text = "Instance Manager";

                // SelectedInstance is still null at this point, so the menu is built with no item
                // checked.
                this.FillInstancesContextMenu();
                // From here on, every property change runs frmLogin_PropertyChanged.
                this.PropertyChanged += frmLogin_PropertyChanged;
            }
            catch (Exception exc)
            {
                CSharpAPI5.Utils.Utilities.Exc(exc);
            }
        }


        /// <summary>
        /// Θέσεις βασικών ιδιοτήτων του αρχικού παραθύρου, όταντο "φορτώνει" στην αρχή του "run"!!!!
        /// </summary>
        /// <param name="sender">load callback</param>
        /// <param name="e">load callback</param>
        private void frmLogin_Load(object sender, System.EventArgs e)
        {
            // Any exception here is passed to Utilities.Exc, and the form stays open with whatever
            // state had been set by then.
            try
            {
                // Starts as EXPIRED, so the login button stays disabled until
                // RegistrationPanel_StatusEventChanged reports another status. If the value
                // changes, frmLogin_PropertyChanged runs and disables btnLogin while no instance
                // is selected.
                this.RegistrationStatus = LanneNex.StatusEnum.EXPIRED;

                this.version_barItem.Caption = "v. " + Form1.version;

                // The BETDAQ server choice (.co.uk or .com) is shown only when BETDAQ takes part
                // in the login.
                if (LanneNex.Settings1.Default.EXCHANGE == "BETDAQ" || LanneNex.Settings1.Default.EXCHANGE == "BOTH")
                {
                    this.radio_exchange_betdaq.Checked = true;
                    this.bq_co_uk.Visible = true;
                    this.bq_com.Visible = true;
                    this.bq_server.Visible = true;
                }
                else
                {
                    this.radio_exchange_betfair.Checked = true;
                    this.bq_co_uk.Visible = false;
                    this.bq_com.Visible = false;
                    this.bq_server.Visible = false;
                }

                if (LanneNex.Settings1.Default.EXCHANGE == "BETFAIR" || LanneNex.Settings1.Default.EXCHANGE == "BOTH")
                {

                }
                else
                {

                }
                // Both exchange radio buttons are shown only in BOTH mode. In the other modes the
                // Designer leaves them hidden, and the exchange comes from the setting.
                if (LanneNex.Settings1.Default.EXCHANGE == "BOTH")
                {
                    this.radio_exchange_betdaq.Visible = true;
                    this.radio_exchange_betfair.Visible = true;
                }

                if (LanneNex.Settings1.Default.EXCHANGE == "BOTH")
                {
                    this.username_bq.Visible = true;
                    this.password_bq.Visible = true;
                    this.txtpassword2.Visible = true;
                    this.txtusername2.Visible = true;
                    this.radio_exchange_both.Visible = true;

                }
                else
                {
                    this.username_bq.Visible = false;
                    this.password_bq.Visible = false;
                    this.txtpassword2.Visible = false;
                    this.txtusername2.Visible = false;
                    this.radio_exchange_both.Visible = false;
                }

                // Called directly so that the second credential pair matches the state of the Both
                // radio. Even in BOTH mode, this hides the fields shown just above unless
                // radio_exchange_both is checked.
                this.radio_exchange_both_CheckedChanged(this.radio_exchange_both, null); 

                // Add new property and check if valid
                CSharpAPI5.Utils.Utilities.AddNewProperty(this,
                    new Dictionary<string, string> { 
                            { "proxy_support", "0" }, { "login_username", ""}, { "login_remember", "0"}, {"proxy_host", "127.0.0.1"}, 
                            {"proxy_port", "8080"}, {"proxy_default", "1"}, 
                            { "proxy_username", ""}, { "proxy_password", ""} },
                    new Dictionary<string, string> { 
                            { "login_username", "WeldeRex"} });

                // Unless the stored flag is "1", the username box is cleared, so a name is only
                // kept between runs when the user asked for it.
                if (CSharpAPI5.Utils.Utilities.GetProperty("LOGIN_REMEMBER") != "1")
                    this.login_username.Text = "";
                    
               // With activation on, the panel reports its status through StatusEventChanged, and
               // that status decides whether the login controls are enabled.
               if(LanneNex.Settings1.Default.ENABLE_ACTIVATION == "1")
               {
                   this.RegistrationPanel.ShowDeactivate = true; 
                   this.RegistrationPanel.Title = "Registration";
                   this.RegistrationPanel.StatusEventChanged += RegistrationPanel_StatusEventChanged;
                   RegistrationPanel.ShowRegistration();
               }
               else
               {   
                   // Shrinking the form by 100 pixels moves the bottom-anchored controls up by the
                   // same amount. The Top adjustments below put these three back where they were,
                   // now over the space left by the hidden registration panel.
                   this.Height -= 100;
                   btnLogin.Top += 100; 
                   proxy_support.Top += 100;
                   button_instances.Top += 100; 

                    this.RegistrationPanel.Visible = false;
                    this.groupBox_updates.Visible = false;
               }


               // initialize the selected instance
               if (!String.IsNullOrEmpty(this.DefaultInstanceName) && LanneNex.InstanceManager.Instances.Find(o => o.IsAvailable && o.Name == DefaultInstanceName) != null)
               {
                   // Prefers the available instance whose name equals DefaultInstanceName.
                   LanneNex.InstanceInfo instance = LanneNex.InstanceManager.Instances.Find(o => o.IsAvailable && o.Name == DefaultInstanceName);
                   this.SelectedInstance = instance;
               }
               else if (LanneNex.InstanceManager.Instances.FindAll(o => o.IsAvailable).Count == 0)
               {
                   // With no available instances, the first menu item (Create New) is checked and
                   // a CreateNewInstance placeholder is selected. HandleInstance turns it into a
                   // real instance after login.
                   if (this.popupMenu1.ItemLinks.Count > 0)
                       (this.popupMenu1.ItemLinks[0].Item as DevExpress.XtraBars.BarCheckItem).Checked = true;
                   this.SelectedInstance = new LanneNex.CreateNewInstance();
               }
               else
               {
                   // Otherwise picks the available instance that sorts last by LastUse. For
                   // example, with LastUse values 100 and 250, the instance with 250 is chosen.
                   LanneNex.InstanceInfo instance = LanneNex.InstanceManager.Instances.FindAll(o => o.IsAvailable).OrderBy(o => o.LastUse).Last();
                   this.SelectedInstance = instance;
               }
                this.Focus();

            }
            catch (Exception exc)
            {
                CSharpAPI5.Utils.Utilities.Exc(exc);
            }
        }

        #endregion

        #region Instances
        /// <summary>
        /// Used by the Create New item and by every instance item. An instance item's Name is the
        /// instance name, so the lookup finds it. For Create New the placeholder is selected, and
        /// it is only replaced if an instance is actually named "CREATE_NEW".
        /// </summary>
        private void i1_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (e.Item.Caption == frmLogin.CREATE_NEW)
            {
                this.SelectedInstance = new LanneNex.CreateNewInstance();
            }


            LanneNex.InstanceInfo instance = LanneNex.InstanceManager.Instances.Find(n => n.Name == e.Item.Name); 
            if (instance != null)
            {
                this.SelectedInstance = instance;
            }
        }

        /// <summary>
        /// The import routine in Form1 returns the instance to select. Whatever it returns, null
        /// included, becomes SelectedInstance.
        /// </summary>
        private void i2_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (e.Item.Caption == frmLogin.IMPORT_DEBUGGING_PACKAGE)
            {
                this.SelectedInstance = Form1.ImportPackageToInstance();
            }
        }
        /// <summary>
        /// Rebuilds the drop-down in a fixed order: Create New at index 0, which other methods
        /// reach through ItemLinks[0], then the import button, then one check item per available
        /// instance. Each item is also registered with barManager1, which a bar item needs before
        /// it can be shown.
        /// </summary>
        private void FillInstancesContextMenu()
        {
            try
            {
                this.popupMenu1.ItemLinks.Clear();

                DevExpress.XtraBars.BarCheckItem i1 = new DevExpress.XtraBars.BarCheckItem() { Caption = frmLogin.CREATE_NEW, Name = "CREATE_NEW" };
                i1.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.i1_ItemClick);
                this.popupMenu1.AddItem(i1);
                this.barManager1.Items.Add(i1);

                // A plain button rather than a check item, so the check-mark loops below skip it.
                DevExpress.XtraBars.BarButtonItem i2 = new DevExpress.XtraBars.BarButtonItem() { Caption = frmLogin.IMPORT_DEBUGGING_PACKAGE, Name = "LOAD_DEBUGGING_PACKAGE" };
                i2.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.i2_ItemClick);
                this.popupMenu1.AddItem(i2);
                int pos = this.barManager1.Items.Add(i2);

                foreach (LanneNex.InstanceInfo inst in LanneNex.InstanceManager.Instances)
                {
                    if (inst.IsAvailable)
                    {
                        DevExpress.XtraBars.BarCheckItem i = new DevExpress.XtraBars.BarCheckItem() { Caption = inst.Name, Name = inst.Name };
                        i.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.i1_ItemClick);
                        this.popupMenu1.AddItem(i);
                        this.barManager1.Items.Add(i);
                    }
                }

				// Checks exactly the item whose Name equals the selected instance's name and
				// unchecks all other check items.
				if (this.SelectedInstance != null)
                    this.popupMenu1.ItemLinks.Cast<DevExpress.XtraBars.BarItemLink>().ToList().ForEach(p =>
                    {
                        if (p.Item is DevExpress.XtraBars.BarCheckItem)
                            (p.Item as DevExpress.XtraBars.BarCheckItem).Checked = (p.Item.Name == this.SelectedInstance.Name);
                    });

                // The Create New item is named "CREATE_NEW", not after the placeholder, so it is
                // checked explicitly.
                if (this.SelectedInstance is LanneNex.CreateNewInstance)
                {
                    (this.popupMenu1.ItemLinks[0].Item as DevExpress.XtraBars.BarCheckItem).Checked = true;
                }
            }
            catch (Exception exc)
            {
                CSharpAPI5.Utils.Utilities.Exc(exc);
            }
        }
        /// <summary>
        /// Builds the title as "Login :: " plus a suffix: the instance name, "Create a new
        /// instance" for the placeholder, or the not-selected text for null.
        /// </summary>
        private void WriteInstanceText(LanneNex.InstanceInfo instance)
        {
            try
            {
                this.Text = "Login :: ";
                if (instance != null)
                {
                    if (instance is LanneNex.CreateNewInstance)
                        this.Text += "Create a new instance";
                    else
                        this.Text += instance.Name;
                }
                else
                    this.Text += "Instance not selected!";
            }
            catch (Exception exc)
            {
                CSharpAPI5.Utils.Utilities.Exc(exc);
            }
        }


        #endregion

        #region Login
        /// <summary>
        /// Runs on every change of SelectedInstance, RegistrationStatus or DefaultInstanceName.
        /// Login is enabled only while an instance is selected and the status is not EXPIRED.
        /// </summary>
        private void frmLogin_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            try
            {
                if (this.selectedinstance != null)
                {
                    this.btnLogin.Enabled = (this.RegistrationStatus == LanneNex.StatusEnum.EXPIRED) == false;
                    // When remember is checked, the instance's saved account replaces the typed
                    // username.
                    if (!String.IsNullOrEmpty(this.SelectedInstance.Account))
                    {
                        if(this.login_remember.Checked)
                            this.login_username.Text = this.SelectedInstance.Account;
                    }
                }
                else
                {
                    this.btnLogin.Enabled = false;
                }

                if (this.SelectedInstance != null)
                    this.popupMenu1.ItemLinks.Cast<DevExpress.XtraBars.BarItemLink>().ToList().ForEach(p =>
                    {
                        if (p.Item is DevExpress.XtraBars.BarCheckItem)
                            (p.Item as DevExpress.XtraBars.BarCheckItem).Checked = (p.Item.Name == this.SelectedInstance.Name);
                    });

                if (this.SelectedInstance is LanneNex.CreateNewInstance)
                {
                    (this.popupMenu1.ItemLinks[0].Item as DevExpress.XtraBars.BarCheckItem).Checked = true;
                }

                // Uses the backing field. It holds the same value as SelectedInstance.
                this.WriteInstanceText(this.selectedinstance);
            }
            catch (Exception exc)
            {
                CSharpAPI5.Utils.Utilities.Exc(exc);
            }
        }
        /// <summary>
        /// Turns a Create New placeholder into a real instance and loads it. On success it records
        /// the current time in ticks under LASTUSE and the username last given to LoginTask under
        /// ACCOUNT. It returns null if loading fails or anything throws; the user only sees a
        /// message when loading returned null.
        /// </summary>
        private LanneNex.InstanceInfo HandleInstance(LanneNex.InstanceInfo instance)
        {
            try
            {
                if (instance is LanneNex.CreateNewInstance)
                {
                    instance = this.InstanceManager.CreateInstance(null, false);
                }
                instance = this.InstanceManager.LoadInstance(instance);

                // NO INSTANCE
                if (instance != null)
                {
                    // LoginTask.username is the name from the login that just succeeded: the main
                    // username, or the second one when a BOTH-mode BETDAQ login was the last to
                    // set it.
                    instance.UpdateInfo(new Dictionary<string, string> { { "LASTUSE", DateTime.Now.Ticks.ToString() }, { "ACCOUNT", CSharpAPI5.Utils.LoginTask.username } }, true);
                }
                else
                {
                    XtraMessageBox.Show("It seems that this instance isn't still available.\nPlease choose another.", "Error");
                    instance = null;
                }

                return instance;
            }
            catch (Exception exc)
            {
                CSharpAPI5.Utils.Utilities.Exc(exc);

            }
            return null;
        }

        // login when the login button is pressed
        private async void btnLogin_Click(object sender, EventArgs e)
        {
            // The inner try handles network and API failures with a message. This outer try
            // catches the rest, for example int.Parse failing on a non-numeric stored proxy port,
            // and passes it to Utilities.Exc.
            try
            {
                // Save UI Status
                List<System.Windows.Forms.Control> controls = new List<Control>();
                controls.Add(this.login_username);
                // Saves the username box, with a default value for its property.
                CSharpAPI5.Utils.Utilities.SaveControlProperty(controls, new Dictionary<string, string> { { "login_username", "WeldeRex" } });

                // Proxy settings
                if (CSharpAPI5.Utils.Utilities.GetProperty("PROXY_SUPPORT") == "1")
                {
                    // The address and credentials saved by the proxy settings window (frmProxySettings).
                    // UseDefaultCredentials sends the logged-on Windows user to the proxy.
                    webProxy = new WebProxy(CSharpAPI5.Utils.Utilities.GetProperty("PROXY_HOST"), int.Parse(CSharpAPI5.Utils.Utilities.GetProperty("PROXY_PORT")));
                    // With PROXY_DEFAULT at "1", the logged-on Windows user's credentials go to
                    // the proxy. Otherwise the stored proxy username and password are used.
                    webProxy.UseDefaultCredentials = CSharpAPI5.Utils.Utilities.GetProperty("PROXY_DEFAULT") == "1";
                    if (!webProxy.UseDefaultCredentials)
                        webProxy.Credentials = new NetworkCredential(CSharpAPI5.Utils.Utilities.GetProperty("PROXY_USERNAME"), CSharpAPI5.Utils.Utilities.GetProperty("PROXY_PASSWORD"));
                }

                try
                {
                    // Caches the setting before it is overwritten below. After a BETFAIR pick, the
                    // setting reads "BETFAIR", and the next click still knows the mode was BOTH.
                    if (this.exchangeMode == null)
                        this.exchangeMode = LanneNex.Settings1.Default.EXCHANGE;
                    // In BOTH mode the radio buttons narrow the login to one exchange. If neither
                    // single-exchange radio is checked, both logins run.
                    if (this.exchangeMode == "BOTH")
                    {
                        if (this.radio_exchange_betfair.Checked)
                        {
                            LanneNex.Settings1.Default.EXCHANGE = "BETFAIR";
                        }
                        else if (this.radio_exchange_betdaq.Checked)
                        {
                            LanneNex.Settings1.Default.EXCHANGE = "BETDAQ";
                        }
                        else { LanneNex.Settings1.Default.EXCHANGE = "BOTH"; }
                    }

                    // Set only when the BETDAQ balance call returns code 0. In BOTH mode the
                    // Betfair login depends on it.
                    bool betdaqOk = false;
                    // In BOTH mode the block below runs only if this login succeeds. Here the
                    // second credential pair is used, because the main pair belongs to the other
                    // exchange.
                    if (LanneNex.Settings1.Default.EXCHANGE == "BETDAQ" || LanneNex.Settings1.Default.EXCHANGE == "BOTH")
                    {
                        if (LanneNex.Settings1.Default.EXCHANGE == "BOTH")
                            CSharpAPI5.Utils.LoginTask.username = this.txtusername2.Text;
                        else
                            CSharpAPI5.Utils.LoginTask.username = this.login_username.Text;
                        if (LanneNex.Settings1.Default.EXCHANGE == "BOTH")
                            CSharpAPI5.Utils.LoginTask.password = this.txtpassword2.Text;
                        else
                            CSharpAPI5.Utils.LoginTask.password = this.txtPassword.Text;

                        // The base address comes from the server radio buttons, .co.uk when
                        // bq_co_uk is checked and .com otherwise, followed by the secure or
                        // read-only path from the settings.
                        string url_secure = (this.bq_co_uk.Checked ? LanneNex.Settings1.Default.BETDAQ_BASEURL : LanneNex.Settings1.Default.BETDAQ_BASEURL_COM) + LanneNex.Settings1.Default.BETDAQ_SECUREURL;
                        string url_readonly = (this.bq_co_uk.Checked ? LanneNex.Settings1.Default.BETDAQ_BASEURL : LanneNex.Settings1.Default.BETDAQ_BASEURL_COM) + LanneNex.Settings1.Default.BETDAQ_READONLYURL;

                        // The agents are stored on Form1 before the credentials are checked, so
                        // they hold these credentials even if the check below fails.
                        Form1._readonlyAgent = new GBE_Data.ReadonlyServiceAgent(url_readonly, CSharpAPI5.Utils.LoginTask.username);
                        Form1._secureAgent = new GBE_Data.SecureServiceAgent(url_secure, CSharpAPI5.Utils.LoginTask.username, CSharpAPI5.Utils.LoginTask.password);

                        Form1._secure = new LanneNex.com.betdaq.gbextrader.SecureService();
                        Form1._secure.Url = url_secure;

                        if (CSharpAPI5.Utils.Utilities.GetProperty("PROXY_SUPPORT") == "1")
                        {
                            Form1._secure.Proxy = webProxy;
                        }

                        // Every call on _secure sends this header, which carries the username and
                        // password; there is no separate login call.
                        LanneNex.com.betdaq.gbextrader.ExternalApiHeader header = new LanneNex.com.betdaq.gbextrader.ExternalApiHeader();
                        header.version = 2;
                        header.username = CSharpAPI5.Utils.LoginTask.username;
                        header.password = CSharpAPI5.Utils.LoginTask.password;
                        header.applicationIdentifier = "WeldeRex";
                        header.languageCode = "en";

                        Form1._secure.ExternalApiHeaderValue = header;

                        try
                        {
                            // A balance request serves as the credential check; return code 0
                            // counts as a successful login.
                            LanneNex.com.betdaq.gbextrader.GetAccountBalancesResponse resp = Form1._secure.GetAccountBalances(new LanneNex.com.betdaq.gbextrader.GetAccountBalancesRequest());
                            if (resp.ReturnStatus.Code == 0)
                            {
                                Form1.loginStatus = "OK";
                                betdaqOk = true;
                                GBE_Data.DataObjects.AccountBalances bal = new GBE_Data.DataObjects.AccountBalances();
                                bal.Currency = resp.Currency;
                                bal.AvailableFunds = resp.AvailableFunds;
                                bal.Balance = resp.Balance;
                                bal.Credit = resp.Credit;
                                bal.Exposure = resp.Exposure;
                                DateTime timestamp = resp.Timestamp;
                                timestamp = timestamp.ToUniversalTime();
                                // Offset between the server's timestamp, converted to UTC, and
                                // local time converted to BST. For example, a server time of
                                // 12:00:05 against 12:00:00 gives +5 seconds.
                                Form1.api_time_diff = (timestamp).Subtract(CSharpAPI5.Utils.Utilities.ToBST(System.DateTime.Now));

                                Form1.currency = bal.Currency;

                                // In BOTH mode the instance is loaded only after the Betfair login
                                // below. Here a single-exchange login finishes: the form closes if
                                // the instance loads, and otherwise the instances are reloaded and
                                // the status becomes ERROR.
                                if (LanneNex.Settings1.Default.EXCHANGE != "BOTH")
                                {
                                    this.SelectedInstance = this.HandleInstance(this.SelectedInstance);
                                    if (this.SelectedInstance != null)
                                        this.Close();
                                    else
                                    {
                                        this.btnLogin.Enabled = false;
                                        this.WriteInstanceText(this.selectedinstance);
                                        LanneNex.InstanceManager.LoadAllInstances();
                                        Form1.loginStatus = "ERROR";
                                    }
                                }
                            }
                            else
                            {
                                // Underscores in the returned description are shown as spaces.
                                XtraMessageBox.Show("The API returned the following error codes\r\n\r\n" +
                                    "Login Error Code:   " + resp.ReturnStatus.Description.ToString().Replace("_", " "), "Login Error", MessageBoxButtons.OK, MessageBoxIcon.Error);

                                this.txtPassword.Focus();

                            }
                        }
                        catch (Exception ex)
                        {
                            XtraMessageBox.Show("The API returned the following error codes\r\n\r\n" +
                                "Login Error Code:   " + ex.Message, "Login Error", MessageBoxButtons.OK, MessageBoxIcon.Error);

                            this.txtPassword.Focus();
                        }
						
                        // Runs after every BETDAQ attempt, whatever its outcome.
                        this.btnLogin.Enabled = true; 
                    }

                    // Runs for a Betfair-only login, or in BOTH mode once the BETDAQ check has
                    // passed.
                    if (LanneNex.Settings1.Default.EXCHANGE == "BETFAIR" || (LanneNex.Settings1.Default.EXCHANGE == "BOTH" && betdaqOk))
                    {
                        // Disabled while the request runs. It is re-enabled only on some failure
                        // paths.
                        this.btnLogin.Enabled = false;

                        CSharpAPI5.Utils.LoginTask.username = this.login_username.Text;
                        CSharpAPI5.Utils.LoginTask.password = this.txtPassword.Text;
                        CSharpAPI5.Utils.LoginTask.productId = 0;
                        CSharpAPI5.Utils.LoginTask.softwareId = SoftwareId1;
                        CSharpAPI5.Utils.LoginTask.loginDateTime = CSharpAPI5.Utils.Utilities.ToBST(DateTime.Now);

                        // The saved RO-exchange choice selects the login variant.
                        CSharpAPI5.Utils.LoginTask.LoginAPING(LanneNex.Properties.Settings.Default.UseExchangeRO);

                        if (CSharpAPI5.Utils.LoginTask.resp.Error != "OK")
                        {
                            // APIERROR is taken to mean a subscription problem. The user is
                            // offered the manual subscription page in the default browser, and the
                            // button stays disabled.
                            if (CSharpAPI5.Utils.LoginTask.resp.Error.Equals("APIERROR"))
                            {
                                if (XtraMessageBox.Show("There is something wrong with your account subscription. You want to subscribe your account manually?", "Warning", MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.Yes)
                                {
                                    System.Diagnostics.Process.Start("http://www.vendor.example/vendorapi/regtrial.html");
                                }
                            }
                            else
                            {
                                XtraMessageBox.Show("The API returned the following error codes\r\n\r\n" +
                                    "Login Error Code:   " + CSharpAPI5.Utils.LoginTask.resp.Error, "Login Error", MessageBoxButtons.OK, MessageBoxIcon.Error);

                                this.txtPassword.Focus();

                                this.btnLogin.Enabled = true;
                            }

                        }
                        else
                        {
                            // The token is handed to SessionTokenManager before it is checked. An
                            // empty token or a status other than "OK" stops the login with NOT_OK,
                            // and the button stays disabled.
                            SessionTokenManager.ReturnSessionToken(CSharpAPI5.Utils.LoginTask.resp.Token);
                            Form1.loginStatus = CSharpAPI5.Utils.LoginTask.resp.Error;
                            if (String.IsNullOrEmpty(CSharpAPI5.Utils.LoginTask.resp.Token) || Form1.loginStatus != "OK")
                            {
                                Form1.loginStatus = "NOT_OK";
                                return;
                            }

                            string AccountURLUK = "https://api.betfair.com/exchange/account";


                            // Account Activation
                            Api_ng_sample_code.IClient clientOmitXApplication = new Api_ng_sample_code.JsonRpcClient(AccountURLUK, null, CSharpAPI5.Utils.LoginTask.resp.Token);


                            string vendorClientId = clientOmitXApplication.getVendorClientId(null);

                            // Validate
                            LanneNex.Licensing.ValidLic validLic = await LanneNex.Licensing.Lic.ServerLic(vendorClientId);
	
	                            // A licence string or an UNACTIVATED message counts as usable. The
	                            // subscription is activated only when the server also sent a
	                            // token, and a non-SUCCESS reply is reported as a licence error.
	                            if (!String.IsNullOrEmpty(validLic.Lic) || validLic.Message == "UNACTIVATED")
	                            {
	                                if (!String.IsNullOrEmpty(validLic.Token))
	                                {
	                                    Api_ng_sample_code.TO.Status status = clientOmitXApplication.activateApplicationSubscription(
	                                        validLic.Token,
	                                        null
	                                    );
	                                    if(status != Api_ng_sample_code.TO.Status.SUCCESS)
	                                    {
	                                        Form1.loginStatus = "NOT_OK";
	                                        XtraMessageBox.Show("Licence failed to Activate. Please contact support.", "Licence Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
	                                    }
	                                }
	                            }
	                            else
	                            {
	                                Form1.loginStatus = "NOT_OK";
	                                XtraMessageBox.Show(String.Format("Licence is not valid. Please contact support. {0}", validLic.Message), "Licence Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
	                            }

                            // Runs even after a licence failure has set NOT_OK. Form1.loginStatus
                            // is then the only record of that failure, because the form still
                            // closes if the instance loads.
                            SelectedInstance = this.HandleInstance(SelectedInstance);
                            if (SelectedInstance != null)
                                this.Close();
                            else
                            {
                                this.btnLogin.Enabled = false;
                                this.WriteInstanceText(this.selectedinstance);
                                LanneNex.InstanceManager.LoadAllInstances();
                                Form1.loginStatus = "NOT_OK";
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Any exception in the login steps, including failed web calls, is logged and
                    // reported as a connection problem, and the user can retry.
                    CSharpAPI5.Utils.Utilities.Exc(ex);

                    XtraMessageBox.Show("It seems that a valid connection with the Internet does not exist.\r\n " +
                        "Check your Internet connection and click \"OK\" to try again.", "Connection Error", MessageBoxButtons.OK, MessageBoxIcon.Error);

                    this.txtPassword.Focus();

                    this.btnLogin.Enabled = true;
                }
            }
            catch (Exception exc)
            {
                CSharpAPI5.Utils.Utilities.Exc(exc);
            }
        }
        /// <summary>
        /// Static so it can be called without a login form. On Yes it opens the registration page
        /// in the default browser.
        /// </summary>
        public static void AskUserToRegisterAsVendor(){

            if (XtraMessageBox.Show("Please register your Betfair username, in order to be able to login.", "Warning", MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.Yes)
            {
                System.Diagnostics.Process.Start("http://www.vendor.example/vendorapi/regtrial.html");
            }
        }
        #endregion

        #region INotifyPropertyChanged
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Copies the handler to a local first, so a subscriber removed between the null check and
        /// the call cannot cause a null invocation.
        /// </summary>
        protected void OnPropertyChanged(string name)
        {
            var handler = this.PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(name));
            }
        }
        #endregion

        LanneNex.StatusEnum registrationStatus;
        public LanneNex.StatusEnum RegistrationStatus
        {
            get { return this.registrationStatus; }
            // The private setter means only this form changes the status. It raises
            // PropertyChanged only on a real change, which in turn runs frmLogin_PropertyChanged.
            private set
            {
                if (this.registrationStatus == value)
                    return;
                this.registrationStatus = value;
                this.OnPropertyChanged("RegistrationStatus");
            }
        }
        /// <summary>
        /// Receives status reports from the registration panel. Every status except EXPIRED enables
        /// the login controls.
        /// </summary>
        private void RegistrationPanel_StatusEventChanged(object o, LanneNex.StatusEventArgs e)
        {
            try
            {
                this.RegistrationStatus = e.Status;
                this.EnableLoginControls(this.RegistrationStatus != LanneNex.StatusEnum.EXPIRED);

                // Debug markers written to the week log, tracing how far the update check got.
                CSharpAPI5.Utils.Utilities.write("\nAUTOMATIC UPDATES: -10", Form1.debugweek, false);
                if (CSharpAPI5.Utils.Utilities.GetProperty("ENABLE_UPDATES") == "1")
                {
                    CSharpAPI5.Utils.Utilities.write("\nAUTOMATIC UPDATES: -11", Form1.debugweek, false);
                    DateTime? expired_updates = this.RegistrationPanel.GetUpdatesExpires;
                    // Updates are checked only for ACTIVE_FULL with an update expiry more than one
                    // hour away. An expiry 30 minutes out gives TotalHours 0.5, so the not-allowed
                    // text is shown.
                    if (this.RegistrationStatus == LanneNex.StatusEnum.ACTIVE_FULL && expired_updates != null && (expired_updates.Value.Subtract(DateTime.Now).TotalHours > 1))
                    {
                        CSharpAPI5.Utils.Utilities.write("\nAUTOMATIC UPDATES: -12", Form1.debugweek, false);
                        this.CheckForUpdates("");
                    }
                    else
                    {
                        this.label_updates.Text = "Your registration status doesn't allow\nproduct updates.";
                    }

                }
            }
            catch (Exception exc)
            {
                CSharpAPI5.Utils.Utilities.Exc(exc);

            }
        }

        /// <summary>
        /// AutomaticUpdater
        /// </summary>
        /// <param name="regkey"></param>
        public void CheckForUpdates(string regkey)
        {
            // Sets the up-to-date text and returns; nothing is downloaded or compared.
            this.label_updates.Text = "You have the latest version installed.";

            return;
        }
        private void automaticUpdater1_ClosingAborted(object sender, EventArgs e)
        {
        }

        private void automaticUpdater1_Cancelled(object sender, EventArgs e)
        {
        }



        /// <summary>
        /// Switches the credential, proxy, server and login controls together. The exchange radios,
        /// the RO checkbox and the instance button are left as they are.
        /// </summary>
        private void EnableLoginControls(bool enable)
        {
            this.login_username.Enabled = enable;
            this.txtPassword.Enabled = enable;
            this.login_remember.Enabled = enable;
            this.txtpassword2.Enabled = enable;
            this.txtusername2.Enabled = enable;
            this.proxy_support.Enabled = enable;
            this.btnLogin.Enabled = enable;
            this.bq_co_uk.Enabled = enable;
            this.bq_com.Enabled = enable;
        }

        /// <summary>
        /// Read-only access to the Designer's panel, used by Load and the status handler.
        /// </summary>
        public LanneNex.RegistrationPanel RegistrationPanel
        {
            get
            {
                return this.registrationPanel1;
            }
        }

        private void frmLogin_FormClosed(object sender, FormClosedEventArgs e)
        {
        }

        /// <summary>
        /// The sender must be an XRadioButton, or the cast yields null and Checked throws. Load
        /// passes radio_exchange_both itself.
        /// </summary>
        private void radio_exchange_both_CheckedChanged(object sender, EventArgs e)
        {
            if ((sender as XRadioButton).Checked)
            {
                this.txtpassword2.Visible = true;
                this.txtusername2.Visible = true;
                this.username_bq.Visible = true;
                this.password_bq.Visible = true;
            }
            else
            {
                this.txtpassword2.Visible = false;
                this.txtusername2.Visible = false;
                this.username_bq.Visible = false;
                this.password_bq.Visible = false;
            }
        }

        /// <summary>
        /// Runs on Click. Persisting the checked state is done separately in
        /// proxy_support_CheckedChanged.
        /// </summary>
        private void proxy_support_Clicked(object sender, EventArgs e)
        {
            // Turning the proxy on asks for its address and credentials.
            if (proxy_support.Checked)
                new frmProxySettings().ShowDialog(this);
        }

        /// <summary>
        /// Saves the checkbox state as soon as it changes. Load compares the stored LOGIN_REMEMBER
        /// value with "1" to decide whether to keep the username.
        /// </summary>
        private void login_remember_CheckedChanged(object sender, EventArgs e)
        {
            List<Control> cl = new List<Control>();
            cl.Add(this.login_remember);
            // The empty dictionary gives no default values for this save.
            CSharpAPI5.Utils.Utilities.SaveControlProperty(cl, new Dictionary<string, string>());
        }

        /// <summary>
        /// Saves the proxy checkbox state at once. btnLogin_Click reads it back as PROXY_SUPPORT to
        /// decide whether to build webProxy.
        /// </summary>
        private void proxy_support_CheckedChanged(object sender, EventArgs e)
        {
            List<Control> cl = new List<Control>();
            cl.Add(this.proxy_support);
            CSharpAPI5.Utils.Utilities.SaveControlProperty(cl, new Dictionary<string, string>());
        }


        private void statusservice_barItem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Starts a process with the Tag text, which opens an address in its default handler. A
            // null Tag throws here.
            System.Diagnostics.Process.Start((e.Item as DevExpress.XtraBars.BarStaticItem).Tag.ToString());
        }

        private void button_update_Click(object sender, EventArgs e)
        {
        }


        #region SelectedInstance
        /// <summary>
        /// The private setter raises PropertyChanged only when Object.Equals says the value
        /// changed. Choosing the same instance again therefore does not refresh the menu or the
        /// title.
        /// </summary>
        public LanneNex.InstanceInfo SelectedInstance
        {
            get
            {
                return this.selectedinstance;
            }
            private set
            {
                if (Object.Equals(this.selectedinstance, value))
                    return;
                this.selectedinstance = value;
                this.OnPropertyChanged("SelectedInstance");
            }
        }
        LanneNex.InstanceInfo selectedinstance;

        #endregion

        /// <summary>
        /// Shows the instance manager dialog with this form's InstanceManager. The menu is refilled
        /// whatever the result, since the dialog can add or remove instances. On OK with a
        /// selection, that instance becomes the current one.
        /// </summary>
        private void button_instances_Click(object sender, EventArgs e)
        {
            LanneNex.FormInstances f = new LanneNex.FormInstances(this.InstanceManager);
            DialogResult res = f.ShowDialog(this);
            if (res == System.Windows.Forms.DialogResult.OK && f.SelectedInstance != null)
            {
                this.FillInstancesContextMenu();
                this.SelectedInstance = f.SelectedInstance;
            }
            else
            {
                this.FillInstancesContextMenu();

            }
            // A form shown with ShowDialog is not disposed when it closes, so it is disposed here.
            f.Dispose();
        }

        private void button_instances_ArrowButtonClick(object sender, EventArgs e)
        {

        }

        #region frmLogin Variables
        /// <summary>
        /// SoftwareId1 is passed as LoginTask.softwareId in the Betfair login.
        /// </summary>
        public static int SoftwareId1 = 2582;
        public static int SoftwareId2 = 4142;
        #endregion

        /// <summary>
        /// Saves the setting immediately, so the constructor restores it and LoginAPING uses it
        /// without waiting for a login.
        /// </summary>
        private void cbUseExchangeRO_CheckedChanged(object sender, EventArgs e)
        {
            LanneNex.Properties.Settings.Default.UseExchangeRO = cbUseExchangeRO.Checked;
            LanneNex.Properties.Settings.Default.Save();
        }



    }
}

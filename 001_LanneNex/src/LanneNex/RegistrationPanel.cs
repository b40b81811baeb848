/*
 * Manages software licensing in a WinForms panel, and can also export a vendor's user list to a
 * file. On construction, and again from ShowRegistration, CheckLic reads the local licence through
 * Lic and fills the email and token boxes. It sets the static isActivated flag, fetches network
 * time once per instance and writes a status or expiry countdown into xLabelLicMessage. The button
 * handlers check the typed email or token, await a Lic call and show its reply string in the same
 * label. Registering a token re-runs CheckLic before showing the reply. GetAllUsers is static and
 * separate: it logs into the betting exchange's global service and appends older vendor users to
 * users.txt.
 */
using LanneNex.betfair.GlobalService;
using LanneNex.Licensing;
using LanneNex.Properties;
using LanneNex.vendor.api;
using CSharpAPI5;
using CSharpAPI5.Utils;
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using System.Windows.Forms;

namespace LanneNex
{
    public class RegistrationPanel : UserControl
    {
        /// <summary>
        /// Vendor software id sent in both the login request and the vendor-users request of
        /// GetAllUsers.
        /// </summary>
        private const int VENDOR_SOFTWARE_ID_PLACEHOLDER = 0;

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Static, so it is shared by every panel; CheckLic clears it first and sets it true only
        /// when a licence string is found.
        /// </summary>
        public static bool isActivated;
        public event StatusEventHandler StatusEventChanged;

        /// <summary>
        /// Reports design time by the process name, so it is true only inside the Visual Studio
        /// host.
        /// </summary>
        public bool DesignMode
        {
            get
            {
                return Process.GetCurrentProcess().ProcessName == "devenv";
            }
        }

        public static int trialDaysRemaining;
        /// <summary>
        /// Network time cached per instance; it is fetched on the first CheckLic that needs it, and
        /// later calls measure expiry against that same fetched instant.
        /// </summary>
        private DateTime? utcNow = new DateTime?();
        private XButton xButtonDeactivate;
        private XButton xButtonResendToken;
        private XButton xButtonRequestTrial;
        private XButton xButtonRegisterToken;
        private XButton xButtonBuy;
        private XLabel xLabelLicMessage;
        private XGroupBox groupBox_registration;
        private DevExpress.XtraEditors.TextEdit xTextBoxEmailAddress;
        private DevExpress.XtraEditors.TextEdit xTextBoxLicenceToken;

        public RegistrationPanel()
        {
            try
            {
                this.InitializeComponent();
                this.xLabelLicMessage.Text = "";
                // Subscribing this empty handler leaves the event non-null, so the null check in
                // CheckLic always passes for a constructed panel.
                this.StatusEventChanged += new StatusEventHandler(this.RegistrationPanel_StatusEventChanged);
                try
                {
                    this.CheckLic();
                }
                catch (Exception ex)
                {
                    // An exception reaching this catch shows its message and then ends the whole
                    // process with exit code 0.
                    int num = (int)DevExpress.XtraEditors.XtraMessageBox.Show(ex.Message);
                    Environment.Exit(0);
                }
            }
            catch (Exception ex)
            {
                Utilities.Exc(ex);
            }
        }

        public string Title { get; set; }

        private void RegistrationPanel_StatusEventChanged(object o, StatusEventArgs e)
        {
        }

        public void ShowRegistration()
        {
            try
            {
                // A null Title gives the group box a null caption; the licence state is then
                // re-read.
                this.groupBox_registration.Text = this.Title;
                this.CheckLic();
            }
            catch (Exception ex)
            {
                Utilities.Exc(ex);
            }
        }

        private void button_register_Click(object sender, EventArgs e)
        {
            // Passes the registration address from settings to the shell to open.
            Process.Start(Settings1.Default.REGISTER_URL);
        }

        private void button_enterkey_Click(object sender, EventArgs e)
        {
            // Opens the activation form modally, owned by this panel, and gives it a reference
            // back to the panel.
            new FormActivation()
            {
                RegistrationPanel = this
            }.ShowDialog((IWin32Window)this);
        }

        public static void GetAllUsers(bool proxy)
        {
            BFGlobalService bfGlobalService = new BFGlobalService();
            // When asked, routes the SOAP calls through the system default proxy with the current
            // user's credentials.
            if (proxy)
            {
                WebProxy defaultProxy = WebProxy.GetDefaultProxy();
                defaultProxy.UseDefaultCredentials = true;
                bfGlobalService.Proxy = (IWebProxy)defaultProxy;
            }
            LoginReq request = new LoginReq();
            request.username = "";
            request.password = "";
            request.productId = 0;
            request.vendorSoftwareId = VENDOR_SOFTWARE_ID_PLACEHOLDER;
            // The login's session token authenticates the vendor-users request that follows.
            LoginResp loginResp = bfGlobalService.login(request);
            string sessionToken = loginResp.header.sessionToken;
            GetVendorUsersReq request1 = new GetVendorUsersReq();
            request1.header = new LanneNex.vendor.api.APIRequestHeader();
            request1.header.sessionToken = sessionToken;
            request1.vendorSoftwareId = VENDOR_SOFTWARE_ID_PLACEHOLDER;
            GetVendorUsersResp vendorUsers = Utilities.GetBFVendorService().getVendorUsers(request1);
            // Keeps users created more than one month before now, because their createDate minus
            // that cutoff is negative; a user with no createDate makes .Value throw and ends the
            // export.
            vendorUsers.vendorUsers.Cast<VendorUser>().Where<VendorUser>((Func<VendorUser, bool>)(p =>
            {
                DateTime? createDate = p.createDate;
                DateTime dateTime = createDate.Value;
                // Each record is username, create time, expiry time and status, each followed by a
                // tab and with no newline. ToShortTimeString keeps only the time of day, and the
                // file path is relative to the working directory.
                return dateTime.Subtract(DateTime.Now.AddMonths(-1)).TotalSeconds < 0.0;
            })).ToList<VendorUser>().ForEach((Action<VendorUser>)(k => File.AppendAllText("users.txt", k.username + "\t" + k.createDate.Value.ToShortTimeString() + "\t" + k.expiryDate.Value.ToShortTimeString() + "\t" + (object)k.status + "\t")));
        }

        public bool ShowDeactivate { get; set; }

        public DateTime? GetUpdatesExpires { get; private set; }

        public static System.Globalization.CultureInfo culture_GB = System.Globalization.CultureInfo.GetCultureInfoByIetfLanguageTag("en-GB");
        private async void xButtonResendToken_Click(object sender, EventArgs e)
        {
            try
            {
                // This handler and the two below share the same check: empty text or a trimmed
                // value that fails Lic.IsValidEmail gets one identical prompt.
                if (String.IsNullOrEmpty(xTextBoxEmailAddress.Text))
                {
                    xLabelLicMessage.Text = "Please enter a valid email address.";
                    return;
                }
                
                var cleanEmail = xTextBoxEmailAddress.Text.Trim();
                if (!Lic.IsValidEmail(cleanEmail))
                {
                    xLabelLicMessage.Text = "Please enter a valid email address.";
                    return;
                }

                // The awaited reply string from the server call replaces the label text.
                xLabelLicMessage.Text = await Lic.ResendToken(cleanEmail);
            }
            catch (Exception ex)
            {
                Utilities.Exc(ex);
            }
        }

        private async void xButtonDeactivate_Click(object sender, EventArgs e)
        {
            try
            {
                if (String.IsNullOrEmpty(xTextBoxEmailAddress.Text))
                {
                    xLabelLicMessage.Text = "Please enter a valid email address.";
                    return;
                }

                var cleanEmail = xTextBoxEmailAddress.Text.Trim();
                if (!Lic.IsValidEmail(cleanEmail))
                {
                    xLabelLicMessage.Text = "Please enter a valid email address.";
                    return;
                }

                xLabelLicMessage.Text = await Lic.ResetPcId(cleanEmail);
            }
            catch (Exception ex)
            {
                Utilities.Exc(ex);
            }
        }

        private async void xButtonRequestTrial_Click(object sender, EventArgs e)
        {
            try
            {
                if (String.IsNullOrEmpty(xTextBoxEmailAddress.Text))
                {
                    xLabelLicMessage.Text = "Please enter a valid email address.";
                    return;
                }

                var cleanEmail = xTextBoxEmailAddress.Text.Trim();
                if (!Lic.IsValidEmail(cleanEmail))
                {
                    xLabelLicMessage.Text = "Please enter a valid email address.";
                    return;
                }

                xLabelLicMessage.Text = await Lic.RequestTrial(cleanEmail);
            }
            catch (Exception ex)
            {
                Utilities.Exc(ex);
            }
        }

        private void xButtonBuy_Click(object sender, EventArgs e)
        {
            // Opens the shop page through the shell.
            Process.Start("https://www.shop.example");
        }

        private async void xButtonRegisterToken_Click(object sender, EventArgs e)
        {
            try
            {
                if (String.IsNullOrEmpty(xTextBoxLicenceToken.Text))
                {
                    xLabelLicMessage.Text = "Please enter a valid token.";
                    return;
                }

                var cleanToken = xTextBoxLicenceToken.Text.Trim();
                // The token must parse as a GUID before it is sent.
                if (!Lic.IsValidGUID(cleanToken))
                {
                    xLabelLicMessage.Text = "Please enter a valid token.";
                    return;
                }

                var registerTokenMessage = await Lic.RegisterToken(cleanToken);
                // CheckLic writes its own status into the label, so the register reply is assigned
                // afterwards to be the text left showing.
                CheckLic();
                xLabelLicMessage.Text = registerTokenMessage;
            }
            catch (Exception ex)
            {
                Utilities.Exc(ex);
            }
        }

        /// <summary>
        /// Has no await, so it runs to completion on the caller's thread before returning; all
        /// failures, including the final network-time failure, end in Utilities.Exc.
        /// </summary>
        private async void CheckLic()
        {
            try
            {
                isActivated = false;
                ValidLic validLic = Lic.ValidLic();
                // A non-empty licence string alone marks the panel active and raises ACTIVE_FULL;
                // expiry is judged separately below.
                if (!string.IsNullOrEmpty(validLic.Lic))
                {
                    xTextBoxEmailAddress.Text = Lic.LicenceEmail;
                    xTextBoxLicenceToken.Text = Lic.LicenceToken;

                    isActivated = true;
                    if (StatusEventChanged != null)
                    {
                        StatusEventChanged(this, new StatusEventArgs(StatusEnum.ACTIVE_FULL));
                    }
                }
                // A non-empty message from ValidLic is shown as is and skips the time check
                // entirely.
                if (string.IsNullOrEmpty(validLic.Message))
                {
                    if (!utcNow.HasValue)
                    {
                        // Up to three attempts with 4-second sleeps between them, so a dead time
                        // server blocks the calling thread for about 8 seconds before the third
                        // failure is rethrown.
                        int retries = 3;
                        while (true)
                        {
                            try
                            {
                                utcNow = new NetworkTime().GetDateTime(true);
                                break;
                            }
                            catch
                            {
                                --retries;
                                if (retries <= 0)
                                {
                                    throw;
                                }

                                Thread.Sleep(4000);
                            }
                        }
                    }

                    // Expiry equal to the network time is not expired and shows zero days, hours
                    // and minutes.
                    if (validLic.Expiry < utcNow.Value)
                    {
                        xLabelLicMessage.Text = "Licence expired.";
                    }
                    else
                    {
                        var expirySpan = validLic.Expiry - utcNow.Value;
                        // Seconds are dropped: an expiry 3 days, 5 hours, 10 minutes and 30
                        // seconds ahead reads "3 days, 5 hours, 10 minutes".
                        string expiryString = $"{expirySpan.Days} days, {expirySpan.Hours} hours, {expirySpan.Minutes} minutes";

                        xLabelLicMessage.Text = $"Licence expires in {expiryString}.";
                    }
                }
                else
                {
                    xLabelLicMessage.Text = $"{validLic.Message}";
                }
            }
            catch (Exception ex)
            {
                Utilities.Exc(ex);
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container only on an explicit Dispose, not from the finalizer.
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout: all controls sit in the group box, and the five XButton Click
        /// handlers are wired here. BeginInit and SuspendLayout are paired with EndInit and
        /// ResumeLayout at the end.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBox_registration = new CSharpAPI5.XGroupBox();
            this.xLabelLicMessage = new CSharpAPI5.XLabel();
            this.xButtonBuy = new CSharpAPI5.XButton();
            this.xButtonRegisterToken = new CSharpAPI5.XButton();
            this.xButtonRequestTrial = new CSharpAPI5.XButton();
            this.xButtonResendToken = new CSharpAPI5.XButton();
            this.xButtonDeactivate = new CSharpAPI5.XButton();
            this.xTextBoxEmailAddress = new DevExpress.XtraEditors.TextEdit();
            this.xTextBoxLicenceToken = new DevExpress.XtraEditors.TextEdit();
            ((System.ComponentModel.ISupportInitialize)(this.groupBox_registration)).BeginInit();
            this.groupBox_registration.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xTextBoxEmailAddress.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xTextBoxLicenceToken.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox_registration
            // 
            this.groupBox_registration.Controls.Add(this.xTextBoxLicenceToken);
            this.groupBox_registration.Controls.Add(this.xTextBoxEmailAddress);
            this.groupBox_registration.Controls.Add(this.xLabelLicMessage);
            this.groupBox_registration.Controls.Add(this.xButtonBuy);
            this.groupBox_registration.Controls.Add(this.xButtonRegisterToken);
            this.groupBox_registration.Controls.Add(this.xButtonRequestTrial);
            this.groupBox_registration.Controls.Add(this.xButtonResendToken);
            this.groupBox_registration.Controls.Add(this.xButtonDeactivate);
            this.groupBox_registration.Location = new System.Drawing.Point(3, 3);
            this.groupBox_registration.Name = "groupBox_registration";
            this.groupBox_registration.Size = new System.Drawing.Size(279, 244);
            this.groupBox_registration.TabIndex = 26;
            this.groupBox_registration.Text = "Registration";
            // 
            // xLabelLicMessage
            // 
            this.xLabelLicMessage.Appearance.Options.UseTextOptions = true;
            this.xLabelLicMessage.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.xLabelLicMessage.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.xLabelLicMessage.Location = new System.Drawing.Point(5, 182);
            this.xLabelLicMessage.MaximumSize = new System.Drawing.Size(267, 0);
            this.xLabelLicMessage.Name = "xLabelLicMessage";
            this.xLabelLicMessage.Size = new System.Drawing.Size(267, 13);
            this.xLabelLicMessage.TabIndex = 31;
            this.xLabelLicMessage.Text = "LicMessage";
            this.xLabelLicMessage.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // xButtonBuy
            // 
            this.xButtonBuy.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.xButtonBuy.Location = new System.Drawing.Point(187, 155);
            this.xButtonBuy.Name = "xButtonBuy";
            this.xButtonBuy.Size = new System.Drawing.Size(85, 24);
            this.xButtonBuy.TabIndex = 30;
            this.xButtonBuy.Text = "Buy";
            this.xButtonBuy.UseSkins = false;
            this.xButtonBuy.UseVisualStyleBackColor = true;
            this.xButtonBuy.Click += new System.EventHandler(this.xButtonBuy_Click);
            // 
            // xButtonRegisterToken
            // 
            this.xButtonRegisterToken.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.xButtonRegisterToken.Location = new System.Drawing.Point(187, 115);
            this.xButtonRegisterToken.Name = "xButtonRegisterToken";
            this.xButtonRegisterToken.Size = new System.Drawing.Size(85, 24);
            this.xButtonRegisterToken.TabIndex = 28;
            this.xButtonRegisterToken.Text = "Register Token";
            this.xButtonRegisterToken.UseSkins = false;
            this.xButtonRegisterToken.UseVisualStyleBackColor = true;
            this.xButtonRegisterToken.Click += new System.EventHandler(this.xButtonRegisterToken_Click);
            // 
            // xButtonRequestTrial
            // 
            this.xButtonRequestTrial.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.xButtonRequestTrial.Location = new System.Drawing.Point(187, 49);
            this.xButtonRequestTrial.Name = "xButtonRequestTrial";
            this.xButtonRequestTrial.Size = new System.Drawing.Size(85, 24);
            this.xButtonRequestTrial.TabIndex = 6;
            this.xButtonRequestTrial.Text = "Request Trial";
            this.xButtonRequestTrial.UseSkins = false;
            this.xButtonRequestTrial.UseVisualStyleBackColor = true;
            this.xButtonRequestTrial.Click += new System.EventHandler(this.xButtonRequestTrial_Click);
            // 
            // xButtonResendToken
            // 
            this.xButtonResendToken.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.xButtonResendToken.Location = new System.Drawing.Point(5, 49);
            this.xButtonResendToken.Name = "xButtonResendToken";
            this.xButtonResendToken.Size = new System.Drawing.Size(85, 24);
            this.xButtonResendToken.TabIndex = 4;
            this.xButtonResendToken.Text = "Resend Token";
            this.xButtonResendToken.UseSkins = false;
            this.xButtonResendToken.UseVisualStyleBackColor = true;
            this.xButtonResendToken.Click += new System.EventHandler(this.xButtonResendToken_Click);
            // 
            // xButtonDeactivate
            // 
            this.xButtonDeactivate.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.xButtonDeactivate.Location = new System.Drawing.Point(96, 49);
            this.xButtonDeactivate.Name = "xButtonDeactivate";
            this.xButtonDeactivate.Size = new System.Drawing.Size(85, 24);
            this.xButtonDeactivate.TabIndex = 5;
            this.xButtonDeactivate.Text = "Deactivate";
            this.xButtonDeactivate.UseSkins = false;
            this.xButtonDeactivate.UseVisualStyleBackColor = true;
            this.xButtonDeactivate.Click += new System.EventHandler(this.xButtonDeactivate_Click);
            // 
            // xTextBoxEmailAddress
            // 
            this.xTextBoxEmailAddress.Location = new System.Drawing.Point(5, 23);
            this.xTextBoxEmailAddress.Name = "xTextBoxEmailAddress";
            this.xTextBoxEmailAddress.Properties.NullText = "Enter email address...";
            this.xTextBoxEmailAddress.Size = new System.Drawing.Size(267, 20);
            this.xTextBoxEmailAddress.TabIndex = 32;
            // 
            // xTextBoxLicenceToken
            // 
            this.xTextBoxLicenceToken.Location = new System.Drawing.Point(5, 89);
            this.xTextBoxLicenceToken.Name = "xTextBoxLicenceToken";
            this.xTextBoxLicenceToken.Properties.NullText = "Enter licence token...";
            this.xTextBoxLicenceToken.Size = new System.Drawing.Size(267, 20);
            this.xTextBoxLicenceToken.TabIndex = 33;
            // 
            // RegistrationPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox_registration);
            this.Name = "RegistrationPanel";
            this.Size = new System.Drawing.Size(285, 254);
            ((System.ComponentModel.ISupportInitialize)(this.groupBox_registration)).EndInit();
            this.groupBox_registration.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.xTextBoxEmailAddress.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xTextBoxLicenceToken.Properties)).EndInit();
            this.ResumeLayout(false);
        }



    }
}

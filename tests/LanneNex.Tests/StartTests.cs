using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using CSharpAPI5;
using CSharpAPI5.Utils;
using LanneNex.com.betdaq.gbextrader;
using LanneNex.Licensing;
using Xunit;

namespace LanneNex.Tests
{
    // J1-J6 and J25: the login window, the licence panel, instances, the Betfair and Betdaq logins,
    // the main window's start behind the licence and the keep-alive. Each test has its own working
    // folder and instance folder (InstanceManager.common_directory).
    public class StartTests : IClassFixture<StartTests.MainWindow>
    {
        const BindingFlags All = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;
        readonly MainWindow main;
        readonly string common;

        public StartTests(MainWindow main)
        {
            this.main = main;
            _ = TestEnv.Stand;
            common = Path.Combine(TestEnv.WorkFolder(), "Common") + Path.DirectorySeparatorChar;
            InstanceManager.common_directory = common;
        }

        static T F<T>(object o, string field) => (T)o.GetType().GetField(field, All).GetValue(o);

        // Calls a private event handler, as its control would.
        static void Click(object o, string handler) => o.GetType().GetMethod(handler, All).Invoke(o, new object[] { o, EventArgs.Empty });

        static void Until(Func<bool> done, int ms = 15000)
        {
            for (var end = DateTime.Now.AddMilliseconds(ms); !done() && DateTime.Now < end; Thread.Sleep(20))
                Application.DoEvents();
            Assert.True(done());
        }

        [Fact]
        public void J1_LoginWindowListsInstancesAndKeepsLoginDisabledWithoutLicence()
        {
            new InstanceManager().CreateInstance("Alpha");
            var login = new frmLogin();                       // as Form1_Load opens it
            login.DefaultInstanceName = null;
            try
            {
                login.Show();
                Application.DoEvents();
                Assert.Equal("No licence found", F<Control>(login.RegistrationPanel, "xLabelLicMessage").Text);
                Assert.False(F<Control>(login, "btnLogin").Enabled);
                Assert.Equal("Alpha", login.SelectedInstance.Name);
                Assert.Equal("Login :: Alpha", login.Text);
                Assert.Contains("Alpha", F<DevExpress.XtraBars.PopupMenu>(login, "popupMenu1").ItemLinks.Cast<DevExpress.XtraBars.BarItemLink>().Select(l => l.Item.Caption));
                Assert.True(F<XRadioButton>(login, "radio_exchange_betfair").Checked || F<XRadioButton>(login, "radio_exchange_betdaq").Checked);
            }
            finally { login.Close(); login.Dispose(); }
        }

        [Fact]
        public void J2_PanelShowsTheLicenceServersRefusal()
        {
            var panel = new RegistrationPanel();
            var label = F<Control>(panel, "xLabelLicMessage");
            F<Control>(panel, "xTextBoxEmailAddress").Text = "demo@example.com";
            F<Control>(panel, "xTextBoxLicenceToken").Text = Guid.NewGuid().ToString();
            foreach (var (button, call) in new[] { ("xButtonRequestTrial", "requesttrial"), ("xButtonResendToken", "resendtoken"), ("xButtonDeactivate", "resetpcid"), ("xButtonRegisterToken", "registertoken") })
            {
                label.Text = "";
                Click(panel, button + "_Click");
                Until(() => label.Text != "");
                Assert.Equal("Refused by the licence server (" + call + "): no licence is issued.", label.Text);
            }
            Assert.False(RegistrationPanel.isActivated);
        }

        [Fact]
        public void J2_MalformedEmailOrTokenIsRefusedBeforeAnyCall()
        {
            var panel = new RegistrationPanel();
            var label = F<Control>(panel, "xLabelLicMessage");
            F<Control>(panel, "xTextBoxEmailAddress").Text = "demo.example.com";
            F<Control>(panel, "xTextBoxLicenceToken").Text = "not-a-token";
            // The handlers set the label only after their call returns; set at once means no call.
            foreach (var button in new[] { "xButtonRequestTrial", "xButtonResendToken", "xButtonDeactivate", "xButtonRegisterToken" })
            {
                label.Text = "";
                Click(panel, button + "_Click");
                Assert.Equal(button == "xButtonRegisterToken" ? "Please enter a valid token." : "Please enter a valid email address.", label.Text);
            }
        }

        [Fact]
        public void J2_LicenceFileIsRefusedBySignature()
        {
            var file = Path.Combine(LanneNexProVersion.AppDataPath, LanneNexProVersion.ProductSku + ".lic");
            Directory.CreateDirectory(LanneNexProVersion.AppDataPath);
            File.WriteAllText(file, "<License><Id>" + Guid.NewGuid() + "</Id><Type>Standard</Type><Expiration>" + DateTime.UtcNow.AddYears(1).ToString("r") +
                "</Expiration><Customer><Name>Demo</Name><Email>demo@example.com</Email></Customer><LicenseAttributes><Attribute name=\"ProductSku\">" +
                LanneNexProVersion.ProductSku + "</Attribute></LicenseAttributes></License>");
            try
            {
                var lic = Lic.ValidLic();
                Assert.True(string.IsNullOrEmpty(lic.Lic));
                Assert.Equal("License signature validation error!", lic.Message);
                var panel = new RegistrationPanel();
                Assert.Equal(lic.Message, F<Control>(panel, "xLabelLicMessage").Text);
                Assert.False(RegistrationPanel.isActivated);
            }
            finally { File.Delete(file); }
        }

        [Fact]
        public void J3_InstancesAreCreatedListedLockedAndRenamed()
        {
            var manager = new InstanceManager();
            var alpha = manager.CreateInstance("Alpha");
            Assert.True(File.Exists(common + "Alpha.instance43_24"));
            Assert.True(Directory.Exists(InstanceInfo.GetAbsolutePath(alpha.Directory)));
            Assert.Null(manager.CreateInstance("Alpha"));          // a name in use is refused
            Assert.Equal("Untitled", manager.CreateInstance(null).Name);
            Assert.Equal("Untitled#001", manager.CreateInstance(null).Name);
            Assert.Equal(new[] { "Alpha", "Untitled", "Untitled#001" }, InstanceManager.Instances.Select(i => i.Name).OrderBy(n => n));

            // The chosen instance becomes the working folder and is locked while in use.
            Assert.Same(alpha, manager.LoadInstance(alpha));
            Assert.Equal(InstanceInfo.GetAbsolutePath(alpha.Directory), Form1.cur_directory);
            Assert.True(File.Exists(Path.Combine(Form1.cur_directory, "lock")));
            InstanceManager.LoadAllInstances();
            Assert.False(InstanceManager.Instances.Single(i => i.Name == "Alpha").IsAvailable);
            Assert.Null(manager.LoadInstance(alpha));
            InstanceManager.Unlock(alpha);
            Assert.True(InstanceManager.IsAvailable(alpha));

            using (var rename = new FormRenameInstance { SelectedInstance = alpha })
            {
                F<Control>(rename, "name_textbox").Text = "Beta";
                Click(rename, "ok_button_Click");
                Assert.Equal(DialogResult.OK, rename.DialogResult);
            }
            InstanceManager.LoadAllInstances();
            Assert.Equal(new[] { "Beta", "Untitled", "Untitled#001" }, InstanceManager.Instances.Select(i => i.Name).OrderBy(n => n));
        }

        // J3/J16: the login narrows the exchange setting to the exchange chosen and the close saves the
        // settings; the next start reads the setting as this one did, so its common folder (where the
        // instances are) is the same.
        [Fact]
        public void J3_NextStartFindsTheInstancesInTheSameFolder()
        {
            var exchange = Settings1.Default.EXCHANGE;
            try
            {
                Settings1.Default.EXCHANGE = "BETFAIR";                 // the login window's choice
                Settings1.Default.Save();                               // as the main window's close
                Assert.Equal("BOTH", new Settings1().EXCHANGE);         // as the next start reads it
            }
            finally { Settings1.Default.EXCHANGE = exchange; }
        }

        // J4/J5: with both exchanges offered, the login window ticks one, and ticking the other
        // unticks it.
        [Fact]
        public void J4_LoginWindowTicksOneExchangeAtATime()
        {
            var exchange = Settings1.Default.EXCHANGE;
            Settings1.Default.EXCHANGE = "BOTH";
            var login = new frmLogin();
            try
            {
                login.Show();
                Application.DoEvents();
                var betfair = F<XRadioButton>(login, "radio_exchange_betfair");
                var betdaq = F<XRadioButton>(login, "radio_exchange_betdaq");
                Assert.True(betdaq.Checked && !betfair.Checked);
                betfair.Checked = true;
                Assert.False(betdaq.Checked);
            }
            finally { login.Close(); login.Dispose(); Settings1.Default.EXCHANGE = exchange; }
        }

        // J3/J4: a Betfair login that the licence server refuses still locks its instance and closes
        // the login window; the program then ends, with its instance free for the next start. The
        // program's own start (Form1.Main) runs in a process of its own (this test, run again), as it
        // ends its process.
        [Fact]
        public void J3_RefusedLoginLeavesItsInstanceFree()
        {
            var child = Environment.GetEnvironmentVariable("LANNENEX_START_IN");
            if (child != null)
            {
                InstanceManager.common_directory = child;
                new Thread(() =>
                {
                    frmLogin login;
                    while ((login = Application.OpenForms.OfType<frmLogin>().FirstOrDefault(l => l.Visible)) == null) Thread.Sleep(200);
                    login.BeginInvoke((MethodInvoker)(() =>
                    {
                        login.login_username.Text = login.txtPassword.Text = "demo";
                        F<XRadioButton>(login, "radio_exchange_betfair").Checked = true;
                        Click(login, "btnLogin_Click");                // behind its button, disabled without a licence
                    }));
                    Form box;   // "Licence is not valid"
                    while ((box = Application.OpenForms.Cast<Form>().ToList().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm")) == null) Thread.Sleep(200);
                    box.Invoke((MethodInvoker)box.Close);
                }) { IsBackground = true }.Start();
                var ui = new Thread(() => Form1.Main(new string[0]));     // the program's own start, which ends this process
                ui.SetApartmentState(ApartmentState.STA);
                ui.Start();
                ui.Join();
                return;
            }
            var start = new System.Diagnostics.ProcessStartInfo("mono", "\"" + System.Reflection.Assembly.GetEntryAssembly().Location + "\" \"" + typeof(StartTests).Assembly.Location +
                "\" -noshadow -appdomains denied -method " + GetType().FullName + "." + nameof(J3_RefusedLoginLeavesItsInstanceFree)) { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true };
            start.EnvironmentVariables["LANNENEX_START_IN"] = common;
            using (var p = System.Diagnostics.Process.Start(start))
            {
                p.StandardOutput.ReadToEndAsync(); p.StandardError.ReadToEndAsync();
                if (!p.WaitForExit(120000)) p.Kill();
            }
            InstanceManager.LoadAllInstances();
            Assert.True(InstanceManager.IsAvailable(InstanceManager.Instances.Single()));
        }

        [Fact]
        public void J4_BetfairLoginKeepsTheTokenAndMeetsTheLicenceCheck()
        {
            LoginTask.username = "demo";
            LoginTask.password = "wrong";
            LoginTask.LoginAPING(false);
            Assert.Equal("INVALID_USERNAME_OR_PASSWORD", LoginTask.resp.Error);
            Assert.True(string.IsNullOrEmpty(LoginTask.resp.Token));

            LoginTask.password = "demo";
            LoginTask.LoginAPING(false);
            Assert.Equal("OK", LoginTask.resp.Error);
            Assert.Equal(LoginTask.resp.Token, Constants.sessionToken);
            while (SessionTokenManager.GetSessionToken() != null) { }
            SessionTokenManager.ReturnSessionToken(LoginTask.resp.Token);   // as btnLogin_Click
            Assert.Equal(LoginTask.resp.Token, SessionTokenManager.GetSessionToken());

            // Next btnLogin_Click asks the licence server about the account; without a licence it refuses.
            var vendorClientId = new Api_ng_sample_code.JsonRpcClient("https://api.betfair.com/exchange/account", null, LoginTask.resp.Token).getVendorClientId(null);
            Assert.Equal("vc-demo", vendorClientId);
            Assert.Equal("No licence found", Lic.ServerLic(vendorClientId).Result.Message);
        }

        [Fact]
        public void J5_BetdaqLoginAnswersCodeZeroOnlyForTheRightPassword()
        {
            foreach (var (password, ok) in new[] { ("demo", true), ("wrong", false) })
            {
                // As btnLogin_Click builds it (.co.uk server).
                var secure = new SecureService { Url = Settings1.Default.BETDAQ_BASEURL + Settings1.Default.BETDAQ_SECUREURL };
                secure.ExternalApiHeaderValue = new ExternalApiHeader { version = 2, username = "demo", password = password, applicationIdentifier = "WeldeRex", languageCode = "en" };
                var resp = secure.GetAccountBalances(new GetAccountBalancesRequest());
                Assert.Equal(ok, resp.ReturnStatus.Code == 0);
                if (ok) Assert.Equal("GBP", resp.Currency);
            }
        }

        [Fact]
        public void J6_MainWindowStartsAfterTheLogin()
        {
            var f = main.Start();
            Assert.True(File.Exists(Path.Combine(main.Folder, "options.txt")));   // defaults written: there was none
            Assert.Same(Form1.InO.BetOpt, F<OptionsGrid>(f, "optionsGrid1").PropertyGrid.SelectedObject);
            Assert.Same(Form1.InO.StopOpt, F<OptionsGrid>(f, "stopOptionsGrid").PropertyGrid.SelectedObject);
            Assert.Contains("\"Main\"", f.Text);
            // The start logs no fault of its own (the grid's resize while it is built, the day's market file).
            Assert.DoesNotMatch("mainGrid_Resize|datechooser_SelectedIndexChanged", File.ReadAllText(Path.Combine(main.Folder, Form1.debugweek)));
            var clock = F<DevExpress.XtraBars.BarEditItem>(f, "timeBarEditItem");
            Until(() => clock.EditValue is DateTime);
        }

        [Fact]
        public void J25_KeepAliveReachesTheIdentityServer()
        {
            var f = main.Start();
            var keepAlive = F<System.Timers.Timer>(f, "_keepAliveTimer");
            Assert.True(keepAlive.Enabled);
            Assert.Equal(50 * 60 * 1000, keepAlive.Interval);

            // The stand-in's keepAlive route, watched: which session it was asked to keep.
            var routes = F<List<KeyValuePair<string, Action<HttpListenerContext, string>>>>(TestEnv.Stand, "routes");
            int r = routes.FindIndex(k => k.Key == "/api/keepAlive");
            var route = routes[r];
            string kept = null;
            routes[r] = new KeyValuePair<string, Action<HttpListenerContext, string>>(route.Key, (c, body) =>
            {
                route.Value(c, body);
                kept = TestEnv.Stand.Exchange.AccountOf(c.Request.Headers["X-Authentication"])?.Username;
            });
            var token = Constants.sessionToken;
            try
            {
                keepAlive.Interval = 50;
                Until(() => kept != null);
            }
            finally { keepAlive.Interval = 50 * 60 * 1000; routes[r] = route; }
            Assert.Equal("demo", kept);
            Assert.Equal(token, Constants.sessionToken);
        }

        /// <summary>The main window, started once behind the licence on a UI thread of its own.</summary>
        public sealed class MainWindow : IDisposable
        {
            public Form1 Form;
            public string Folder;
            Exception error;
            string exchange;

            public Form1 Start()
            {
                if (Form == null && error == null)
                {
                    // The login window's Betfair path: LoginTask, then the chosen instance (locked).
                    exchange = Settings1.Default.EXCHANGE;
                    Settings1.Default.EXCHANGE = "BETFAIR";
                    LoginTask.username = LoginTask.password = "demo";
                    LoginTask.LoginAPING(false);
                    Form1.loginStatus = LoginTask.resp.Error;
                    Assert.Equal("OK", Form1.loginStatus);
                    var manager = new InstanceManager();
                    var instance = manager.LoadInstance(manager.CreateInstance("Main") ?? InstanceManager.Instances.Find(i => i.Name == "Main"));
                    Folder = Form1.cur_directory;
                    var ready = new ManualResetEventSlim();
                    var ui = new Thread(() =>
                    {
                        try
                        {
                            var f = Form1.mainform = new Form1();         // as Main
                            f.SelectedInstance = instance;                // as Form1_Load
                            f.StartAfterLogin();
                            Form = f;
                        }
                        catch (Exception e) { error = e; }
                        ready.Set();
                        if (error == null) Application.Run();
                    }) { IsBackground = true };
                    ui.SetApartmentState(ApartmentState.STA);
                    ui.Start();
                    Assert.True(ready.Wait(120000), "the main window did not start");
                }
                Assert.Null(error);
                return Form;
            }

            public void Dispose()
            {
                if (exchange != null) Settings1.Default.EXCHANGE = exchange;
                if (Form == null) return;
                Form.Invoke((MethodInvoker)(() =>
                {
                    foreach (var t in new[] { "timer", "timerClock", "timerFiveMinute", "timerPipeStatus", "_keepAliveTimer" })
                        F<System.Timers.Timer>(Form, t)?.Stop();
                    Application.ExitThread();
                }));
            }
        }
    }

    // Starts of the program one after another in one instance, in a process of their own (a class
    // of its own), so that the first start is the first to make an options object.
    public class NextStartTests
    {
        public NextStartTests()
        {
            _ = TestEnv.Stand;
            InstanceManager.common_directory = Path.Combine(TestEnv.WorkFolder(), "Common") + Path.DirectorySeparatorChar;
        }

        // J6/J16: the next start loads the options.txt the first start wrote, with the option
        // changed in the first run (saved at once).
        [Fact]
        public void J16_NextStartHasTheOptionsOfTheLastRun()
        {
            using (var first = new StartTests.MainWindow())
            {
                var f = first.Start();
                f.Invoke((MethodInvoker)(() => Form1.InO.BetOpt.DRIFTED_TICKS = 7));
                InstanceManager.Unlock(f.SelectedInstance);   // as the close
            }
            // The next start is a new process, where no options object has been made yet.
            typeof(PropertiesClass).GetField("derivedclasses", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
            using (var next = new StartTests.MainWindow())
            {
                next.Start();
                Assert.Equal(7, Form1.InO.BetOpt.DRIFTED_TICKS);
            }
        }

        // J27: the start opens the day's database checked against the template and script beside the
        // exe: a database left at an older version, missing a table, gets the table back from the
        // script and its newest options row raised to the template's version.
        [Fact]
        public void J27_StartBringsTheDaysDatabaseToTheTemplatesVersion()
        {
            string tmpl = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "DB", "dbcurrent.sdf");
            Directory.CreateDirectory(Path.GetDirectoryName(tmpl));
            File.Copy(Path.Combine(TestEnv.Dir, "DB", "dbcurrent.sdf"), tmpl, true);
            File.Copy(Path.Combine(TestEnv.Dir, "DB", "script.sql"), Path.Combine(Path.GetDirectoryName(tmpl), "script.sql"), true);
            string day = "Data Source=" + Path.Combine(InstanceInfo.GetAbsolutePath(new InstanceManager().CreateInstance("Main").Directory),
                "db" + Utilities.ToBST(DateTime.Now).ToString("yyyyMMdd") + "_0.sdf");
            File.Copy(tmpl, day.Substring("Data Source=".Length));
            using (var db = new LanneNex.db(day))
            {
                db.OptionsTable.Single().Opt_dbversion = "0.9";
                db.SubmitChanges();
                db.ExecuteCommand("DROP TABLE PLTable");
            }
            using (var w = new StartTests.MainWindow())
            {
                w.Start();
                using (var db = new LanneNex.db(day))
                {
                    Assert.Equal(0, db.PLTable.Count());
                    Assert.Equal("1.0", db.OptionsTable.OrderByDescending(o => o.Opt_id_).First().Opt_dbversion.Trim());
                }
            }
        }
    }
}

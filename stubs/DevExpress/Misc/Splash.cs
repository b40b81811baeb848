// Stand-in for DevExpress.XtraSplashScreen: a splash/wait form of the given type shown over the program while it works.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraSplashScreen
{
    public class SplashScreen : Form
    {
        public SplashScreen()
        {
            FormBorderStyle = FormBorderStyle.None;
            StartPosition = FormStartPosition.CenterScreen;
            ShowInTaskbar = false;
            TopMost = true;
        }
        public virtual void ProcessCommand(Enum cmd, object arg) { }
    }

    // One splash form at a time, shown on a thread of its own with its own message loop (as DevExpress does),
    // so the caller goes on with its work; the program closes it after that work.
    public class SplashScreenManager
    {
        static Form current;
        public static bool IsSplashFormVisible => current != null && !current.IsDisposed;

        public static void ShowForm(Type formType) => ShowForm(null, formType, false, false, false);
        public static void ShowForm(Form parentForm, Type formType) => ShowForm(parentForm, formType, false, false, false);
        public static void ShowForm(Form parentForm, Type formType, bool useFadeIn, bool useFadeOut) => ShowForm(parentForm, formType, useFadeIn, useFadeOut, false);

        public static void ShowForm(Form parentForm, Type formType, bool useFadeIn, bool useFadeOut, bool throwExceptionIfAlreadyOpened)
        {
            if (IsSplashFormVisible)
            {
                if (throwExceptionIfAlreadyOpened) throw new InvalidOperationException("Splash Form has already been opened");
                return;
            }
            Rectangle? over = parentForm != null && parentForm.Visible ? parentForm.Bounds : (Rectangle?)null;
            var shown = new System.Threading.ManualResetEventSlim();
            var ui = new System.Threading.Thread(() =>
            {
                var f = (Form)Activator.CreateInstance(formType);
                f.ShowInTaskbar = false;
                f.TopMost = true;
                if (over is Rectangle b)
                {
                    f.StartPosition = FormStartPosition.Manual;
                    f.Location = new Point(b.Left + (b.Width - f.Width) / 2, b.Top + (b.Height - f.Height) / 2);
                }
                else f.StartPosition = FormStartPosition.CenterScreen;
                f.Shown += (s, e) => shown.Set();
                current = f;
                Application.Run(f);
            });
            ui.SetApartmentState(System.Threading.ApartmentState.STA);
            ui.IsBackground = true;
            ui.Start();
            shown.Wait(5000);
        }

        public static void CloseForm() => CloseForm(false);

        public static void CloseForm(bool throwExceptionIfAlreadyClosed)
        {
            if (current == null || current.IsDisposed)
            {
                if (throwExceptionIfAlreadyClosed) throw new InvalidOperationException("Splash Form has already been closed");
                current = null;
                return;
            }
            var f = current;
            current = null;
            if (f.InvokeRequired) f.BeginInvoke(new Action(f.Close)); else f.Close();
        }

        public static void SendCommand(Enum cmd, object arg)
        {
            var f = current;
            if (f == null || f.IsDisposed) return;
            Action a = () =>
            {
                if (f is SplashScreen s) s.ProcessCommand(cmd, arg);
                else if (f is DevExpress.XtraWaitForm.WaitForm w) w.ProcessCommand(cmd, arg);
            };
            if (f.InvokeRequired) f.BeginInvoke(a); else a();
        }
    }
}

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

    // One splash form at a time, shown without blocking on the caller's thread (the program closes it after its work).
    public class SplashScreenManager
    {
        static Form current;
        public static bool IsSplashFormVisible => current != null && !current.IsDisposed && current.Visible;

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
            current = (Form)Activator.CreateInstance(formType);
            current.ShowInTaskbar = false;
            current.TopMost = true;
            if (parentForm != null && parentForm.Visible)
            {
                current.StartPosition = FormStartPosition.Manual;
                var b = parentForm.Bounds;
                current.Location = new Point(b.Left + (b.Width - current.Width) / 2, b.Top + (b.Height - current.Height) / 2);
            }
            else current.StartPosition = FormStartPosition.CenterScreen;
            current.Show();
            current.Refresh();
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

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

    // One splash form at a time, shown without blocking on its parent's UI thread (a caller on a worker thread
    // hands it there: Mono's X11 driver crashed painting it on a second UI thread); the program closes it after its work.
    public class SplashScreenManager
    {
        static Form current;
        public static bool IsSplashFormVisible => current != null && !current.IsDisposed;

        public static void ShowForm(Type formType) => ShowForm(null, formType, false, false, false);
        public static void ShowForm(Form parentForm, Type formType) => ShowForm(parentForm, formType, false, false, false);
        public static void ShowForm(Form parentForm, Type formType, bool useFadeIn, bool useFadeOut) => ShowForm(parentForm, formType, useFadeIn, useFadeOut, false);

        public static void ShowForm(Form parentForm, Type formType, bool useFadeIn, bool useFadeOut, bool throwExceptionIfAlreadyOpened)
        {
            if (parentForm != null && parentForm.InvokeRequired)
            {
                parentForm.Invoke(new Action(() => ShowForm(parentForm, formType, useFadeIn, useFadeOut, throwExceptionIfAlreadyOpened)));
                return;
            }
            if (IsSplashFormVisible)
            {
                if (throwExceptionIfAlreadyOpened) throw new InvalidOperationException("Splash Form has already been opened");
                return;
            }
            var f = (Form)Activator.CreateInstance(formType);
            f.ShowInTaskbar = false;
            f.TopMost = true;
            if (parentForm != null && parentForm.Visible)
            {
                f.StartPosition = FormStartPosition.Manual;
                var b = parentForm.Bounds;
                f.Location = new Point(b.Left + (b.Width - f.Width) / 2, b.Top + (b.Height - f.Height) / 2);
            }
            else f.StartPosition = FormStartPosition.CenterScreen;
            current = f;
            f.Show();
            f.Refresh();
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

using System;
using System.Threading.Tasks;
using System.Windows.Forms;
using CSharpAPI5.Utils;

namespace CSharpAPI5
{
    public static class WinformsAsyncHelper
    {
        /// <summary>
        /// Runs work on a worker thread, then runs done on the control's UI thread (also after
        /// work failed; the failure is logged).
        /// </summary>
        public static void ExecuteAsync(Control control, Action work, Action done)
        {
            Task.Run(work).ContinueWith(t =>
            {
                if (t.Exception != null) Utilities.Exc(t.Exception.InnerException);
                control.BeginInvoke(done);
            });
        }
    }

    // An item of a checked combo box bound through DisplayMember/ValueMember.
    public class CheckedComboCollection
    {
        public string Display { get; set; }
        public string Value { get; set; }
    }
}

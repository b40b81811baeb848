/*
 * A DevExpress form that adds the Win32 drop-shadow class style to its window creation parameters,
 * so the window is drawn with a shadow.
 */
namespace LanneNex
{
    public class XtraFormShadow : DevExpress.XtraEditors.XtraForm
    {
        const int CS_DROPSHADOW = 0x20000;

        protected override System.Windows.Forms.CreateParams CreateParams
        {
            get
            {
                System.Windows.Forms.CreateParams cp = base.CreateParams;
                cp.ClassStyle |= CS_DROPSHADOW;
                return cp;
            }
        }
    }
}

// Stands in for DevExpress WinForms: an XtraForm closes while it is disabled, as on Windows (Mono drops WM_CLOSE then).
using System.Windows.Forms;

namespace DevExpress.XtraEditors
{
    public partial class XtraForm
    {
        protected override void WndProc(ref Message m)
        {
            if (m.Msg == 0x0010 && !Enabled)
            {
                Enabled = true;
            }
            base.WndProc(ref m);
        }
    }
}

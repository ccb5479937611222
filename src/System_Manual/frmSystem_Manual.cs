/*
 * A DevExpress XtraForm subclass whose constructor does nothing beyond calling
 * InitializeComponent.
 */
using System.Windows.Forms;

namespace DalteVel.System_Manual
{
    public partial class frmSystem_Manual : DevExpress.XtraEditors.XtraForm
    {
        public frmSystem_Manual()
        {
            InitializeComponent();
        }
    }
}

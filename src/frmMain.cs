/*
 * Main window: its title shows the title and version from global, and each button click opens a
 * new frmPurchasing (given this form) or a new system manual window.
 */
using System;
using System.Windows.Forms;

namespace DalteVel
{
    public partial class frmMain : DevExpress.XtraEditors.XtraForm
    {
        public frmMain()
        {
            InitializeComponent();
            this.IconOptions.Image = global.system_icon;
            this.Text = global.title + " " + global.version;
        }

        private void btnPurchasing_Click(object sender, EventArgs e)
        {
            new frmPurchasing(this).Show();
        }

        private void btnManual_Click(object sender, EventArgs e)
        {
            new System_Manual.frmSystem_Manual().Show();
        }
    }
}

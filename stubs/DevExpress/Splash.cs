// Stands in for DevExpress WinForms (DevExpress.XtraSplashScreen): a small wait form shown and closed on the UI thread.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraSplashScreen
{
    // Shows a wait form ("Please Wait" over "Loading ...") over its parent form (ShowWaitForm) and closes it (CloseWaitForm); both may be repeated.
    public partial class SplashScreenManager : Component
    {
        private readonly Form parentForm;
        private Form waitForm;

        public SplashScreenManager(Form parentForm, Type splashFormType, bool useFadeIn, bool useFadeOut) { this.parentForm = parentForm; }

        public void ShowWaitForm()
        {
            if (waitForm != null) return;
            try
            {
                waitForm = new Form { FormBorderStyle = FormBorderStyle.FixedSingle, ControlBox = false, ShowInTaskbar = false, StartPosition = FormStartPosition.CenterScreen,
                    ClientSize = new Size(246, 73), Padding = new Padding(12) };
                waitForm.Controls.Add(new Label { Dock = DockStyle.Top, Text = "Loading ..." });
                waitForm.Controls.Add(new Label { Dock = DockStyle.Top, Text = "Please Wait", Font = new Font(Control.DefaultFont, FontStyle.Bold) });
                if (parentForm?.Visible == true)
                {
                    waitForm.StartPosition = FormStartPosition.Manual;
                    waitForm.Location = new Point(parentForm.Left + (parentForm.Width - waitForm.Width) / 2, parentForm.Top + (parentForm.Height - waitForm.Height) / 2);
                }
                waitForm.Show();
                waitForm.Update();
            }
            catch (Exception) { CloseWaitForm(); }
        }

        public void CloseWaitForm()
        {
            Form form = waitForm;
            waitForm = null;
            try { if (form?.IsDisposed == false) { form.Close(); form.Dispose(); } }
            catch (Exception) { }
        }
    }
}

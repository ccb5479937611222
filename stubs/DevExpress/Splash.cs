// Stands in for DevExpress WinForms (DevExpress.XtraSplashScreen, DevExpress.XtraWaitForm): a small wait form shown and closed on the UI thread.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraWaitForm;

namespace DevExpress.XtraWaitForm
{
    // Caption over description, as a wait form shows them.
    public partial class ProgressPanel : Panel
    {
        private readonly Label caption = new Label { Dock = DockStyle.Top, Text = "Please Wait", Font = new Font(Control.DefaultFont, FontStyle.Bold) };
        private readonly Label description = new Label { Dock = DockStyle.Top, Text = "Loading ..." };

        public ProgressPanel()
        {
            Padding = new Padding(12);
            Controls.Add(description);
            Controls.Add(caption);
            AppearanceCaption.Changed += (s, e) => AppearanceCaption.ApplyTo(caption);
            AppearanceDescription.Changed += (s, e) => AppearanceDescription.ApplyTo(description);
        }

        public string Caption { get => caption.Text; set => caption.Text = value; }
        public string Description { get => description.Text; set => description.Text = value; }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public AppearanceObject AppearanceCaption { get; } = new AppearanceObject();
        public AppearanceObject AppearanceDescription { get; } = new AppearanceObject();
        public int ImageHorzOffset { get; set; }
    }

    // Base of wait forms; a subclass puts a ProgressPanel on itself and overrides SetCaption/SetDescription.
    public partial class WaitForm : XtraForm
    {
        public WaitForm()
        {
            FormBorderStyle = FormBorderStyle.FixedSingle;
            ControlBox = ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(246, 73);
        }

        public virtual void SetCaption(string caption) { }
        public virtual void SetDescription(string description) { }
        public virtual void ProcessCommand(Enum cmd, object arg) { }
    }
}

namespace DevExpress.XtraSplashScreen
{
    // Shows a wait form over its parent form (ShowWaitForm) and closes it (CloseWaitForm); both may be repeated.
    public partial class SplashScreenManager : Component
    {
        private readonly Form parentForm;
        private readonly Type splashFormType;
        private Form waitForm;

        public SplashScreenManager() { }

        public SplashScreenManager(Form parentForm, Type splashFormType, bool useFadeIn, bool useFadeOut)
        {
            this.parentForm = parentForm;
            this.splashFormType = splashFormType;
        }

        public int ClosingDelay { get; set; }
        public bool IsSplashFormVisible => waitForm?.Visible == true;

        public void ShowWaitForm()
        {
            if (waitForm != null) return;
            try
            {
                try { waitForm = (Form)Activator.CreateInstance(splashFormType); }
                catch (Exception) { waitForm = new WaitForm { Controls = { new ProgressPanel { Dock = DockStyle.Fill } } }; }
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

        protected override void Dispose(bool disposing)
        {
            if (disposing) CloseWaitForm();
            base.Dispose(disposing);
        }
    }
}

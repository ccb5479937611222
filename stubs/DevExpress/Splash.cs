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
    /// <summary>Caption and description of a wait form, one above the other.</summary>
    public partial class ProgressPanel : Panel
    {
        private readonly Label captionLabel;
        private readonly Label descriptionLabel;
        private bool showCaption = true;
        private bool showDescription = true;

        public ProgressPanel()
        {
            descriptionLabel = new Label { Dock = DockStyle.Top, AutoSize = false, Height = 20, TextAlign = ContentAlignment.MiddleLeft, Text = "Loading ..." };
            captionLabel = new Label { Dock = DockStyle.Top, AutoSize = false, Height = 24, TextAlign = ContentAlignment.MiddleLeft, Text = "Please Wait", Font = new Font(Control.DefaultFont.FontFamily, 10f, FontStyle.Bold) };
            Controls.Add(descriptionLabel);
            Controls.Add(captionLabel);
            Padding = new Padding(12, 8, 8, 8);
            Appearance = new AppearanceObject();
            Appearance.Changed += (s, e) => Appearance.ApplyTo(this);
            AppearanceCaption = new AppearanceObject();
            AppearanceCaption.Changed += (s, e) => AppearanceCaption.ApplyTo(captionLabel);
            AppearanceDescription = new AppearanceObject();
            AppearanceDescription.Changed += (s, e) => AppearanceDescription.ApplyTo(descriptionLabel);
        }

        public string Caption { get { return captionLabel.Text; } set { captionLabel.Text = value; } }
        public string Description { get { return descriptionLabel.Text; } set { descriptionLabel.Text = value; } }
        public bool ShowCaption { get { return showCaption; } set { showCaption = value; captionLabel.Visible = value; } }
        public bool ShowDescription { get { return showDescription; } set { showDescription = value; descriptionLabel.Visible = value; } }
        public AppearanceObject Appearance { get; private set; }
        public AppearanceObject AppearanceCaption { get; private set; }
        public AppearanceObject AppearanceDescription { get; private set; }
        public int ImageHorzOffset { get; set; }
        public int AnimationToTextDistance { get; set; }
        public int LineAnimationElementHeight { get; set; }
    }

    /// <summary>Base of wait forms (subclasses add a ProgressPanel in their designer part).</summary>
    public partial class WaitForm : XtraForm
    {
        public WaitForm()
        {
            FormBorderStyle = FormBorderStyle.FixedSingle;
            ControlBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(246, 73);
        }

        public virtual void SetCaption(string caption) { ForEachPanel(p => p.Caption = caption); }
        public virtual void SetDescription(string description) { ForEachPanel(p => p.Description = description); }
        public virtual void ProcessCommand(Enum cmd, object arg) { }

        private void ForEachPanel(Action<ProgressPanel> action)
        {
            foreach (Control c in Controls)
            {
                var panel = c as ProgressPanel;
                if (panel != null) action(panel);
                foreach (Control inner in c.Controls)
                {
                    panel = inner as ProgressPanel;
                    if (panel != null) action(panel);
                }
            }
        }
    }

    internal sealed class DefaultWaitForm : WaitForm
    {
        public DefaultWaitForm()
        {
            Controls.Add(new ProgressPanel { Dock = DockStyle.Fill });
        }
    }
}

namespace DevExpress.XtraSplashScreen
{
    public enum SplashFormStartPosition { Default, Manual, CenterScreen }

    /// <summary>Shows a wait form over its parent form (ShowWaitForm) and closes it (CloseWaitForm); both are safe to repeat.</summary>
    public partial class SplashScreenManager : Component
    {
        private static SplashScreenManager current;
        private readonly Form parentForm;
        private readonly Type splashFormType;
        private Form waitForm;

        public SplashScreenManager() { }

        public SplashScreenManager(Form parentForm, Type splashFormType, bool useFadeIn, bool useFadeOut)
        {
            this.parentForm = parentForm;
            this.splashFormType = splashFormType;
        }

        public SplashScreenManager(Form parentForm, Type splashFormType, bool useFadeIn, bool useFadeOut, bool throwExceptionIfAlreadyOpened)
            : this(parentForm, splashFormType, useFadeIn, useFadeOut) { }

        public static SplashScreenManager Default { get { return current; } }

        public int ClosingDelay { get; set; }
        public SplashFormStartPosition SplashFormStartPosition { get; set; }
        public Point SplashFormLocation { get; set; }
        public object ActiveSplashFormTypeInfo { get; set; }
        public Form ParentForm { get { return parentForm; } }

        public bool IsSplashFormVisible { get { return waitForm != null && !waitForm.IsDisposed && waitForm.Visible; } }

        /// <summary>The wait form while it is shown, else null.</summary>
        public Form WaitFormInstance { get { return waitForm; } }

        public void ShowWaitForm()
        {
            if (waitForm != null && !waitForm.IsDisposed) return;
            try
            {
                waitForm = CreateForm();
                waitForm.ShowInTaskbar = false;
                if (parentForm != null && !parentForm.IsDisposed && parentForm.Visible)
                {
                    waitForm.StartPosition = FormStartPosition.Manual;
                    waitForm.Location = new Point(
                        parentForm.Left + (parentForm.Width - waitForm.Width) / 2,
                        parentForm.Top + (parentForm.Height - waitForm.Height) / 2);
                }
                waitForm.Show();
                waitForm.Update();
                current = this;
            }
            catch (Exception)
            {
                CloseWaitForm();
            }
        }

        public void CloseWaitForm()
        {
            Form form = waitForm;
            waitForm = null;
            if (current == this) current = null;
            if (form == null || form.IsDisposed) return;
            try
            {
                form.Close();
                form.Dispose();
            }
            catch (Exception) { }
        }

        public void SetWaitFormCaption(string caption)
        {
            var form = waitForm as WaitForm;
            if (form != null) form.SetCaption(caption);
        }

        public void SetWaitFormDescription(string description)
        {
            var form = waitForm as WaitForm;
            if (form != null) form.SetDescription(description);
        }

        public void SendCommand(Enum cmd, object arg)
        {
            var form = waitForm as WaitForm;
            if (form != null) form.ProcessCommand(cmd, arg);
        }

        private Form CreateForm()
        {
            if (splashFormType != null && typeof(Form).IsAssignableFrom(splashFormType))
            {
                try { return (Form)Activator.CreateInstance(splashFormType); }
                catch (Exception) { }
            }
            return new DefaultWaitForm();
        }

        public static void ShowForm(Type type) { ShowForm(null, type, false, false, false); }
        public static void ShowForm(Form parentForm, Type type) { ShowForm(parentForm, type, false, false, false); }
        public static void ShowForm(Form parentForm, Type type, bool useFadeIn, bool useFadeOut) { ShowForm(parentForm, type, useFadeIn, useFadeOut, false); }

        public static void ShowForm(Form parentForm, Type type, bool useFadeIn, bool useFadeOut, bool throwExceptionIfAlreadyOpened)
        {
            if (current != null && current.IsSplashFormVisible) return;
            new SplashScreenManager(parentForm, type, useFadeIn, useFadeOut).ShowWaitForm();
        }

        public static void CloseForm() { CloseForm(false); }

        public static void CloseForm(bool throwExceptionIfAlreadyClosed)
        {
            if (current != null) current.CloseWaitForm();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) CloseWaitForm();
            base.Dispose(disposing);
        }
    }
}

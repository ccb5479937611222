namespace DalteVel.System_Manual
{
    partial class frmSystem_Manual
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(412, 397);
            this.Name = "frmSystem_Manual";
            this.Text = "frmSystem_Manual";
            this.ResumeLayout(false);
        }
    }
}

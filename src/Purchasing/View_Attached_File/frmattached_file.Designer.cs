namespace DalteVel.View_Attached_File
{
    partial class frmattached_file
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
            this.lblfile = new DevExpress.XtraEditors.LabelControl();
            this.SuspendLayout();
            this.lblfile.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblfile.Name = "lblfile";
            this.lblfile.Text = "Downloading...";
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(420, 120);
            this.Controls.Add(this.lblfile);
            this.Name = "frmattached_file";
            this.Text = "Attached File";
            this.Load += new System.EventHandler(this.frmattached_file_Load);
            this.ResumeLayout(false);
        }

        private DevExpress.XtraEditors.LabelControl lblfile;
    }
}

namespace DalteVel
{
    partial class frmView_Attachment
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
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.lblname = new DevExpress.XtraEditors.LabelControl();
            this.lblsize = new DevExpress.XtraEditors.LabelControl();
            this.lblpath = new DevExpress.XtraEditors.LabelControl();
            this.SuspendLayout();
            this.labelControl1.Location = new System.Drawing.Point(12, 12);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(50, 13);
            this.labelControl1.TabIndex = 0;
            this.labelControl1.Text = "File Name:";
            this.labelControl2.Location = new System.Drawing.Point(12, 36);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(50, 13);
            this.labelControl2.TabIndex = 1;
            this.labelControl2.Text = "Size:";
            this.labelControl3.Location = new System.Drawing.Point(12, 60);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(50, 13);
            this.labelControl3.TabIndex = 2;
            this.labelControl3.Text = "Saved to:";
            this.lblname.Location = new System.Drawing.Point(80, 12);
            this.lblname.Name = "lblname";
            this.lblname.Size = new System.Drawing.Size(400, 13);
            this.lblname.TabIndex = 3;
            this.lblsize.Location = new System.Drawing.Point(80, 36);
            this.lblsize.Name = "lblsize";
            this.lblsize.Size = new System.Drawing.Size(400, 13);
            this.lblsize.TabIndex = 4;
            this.lblpath.Location = new System.Drawing.Point(80, 60);
            this.lblpath.Name = "lblpath";
            this.lblpath.Size = new System.Drawing.Size(400, 13);
            this.lblpath.TabIndex = 5;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(494, 90);
            this.Controls.Add(this.lblpath);
            this.Controls.Add(this.lblsize);
            this.Controls.Add(this.lblname);
            this.Controls.Add(this.labelControl3);
            this.Controls.Add(this.labelControl2);
            this.Controls.Add(this.labelControl1);
            this.Name = "frmView_Attachment";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "View Attachment";
            this.Load += new System.EventHandler(this.frmView_Attachment_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.LabelControl lblname;
        private DevExpress.XtraEditors.LabelControl lblsize;
        private DevExpress.XtraEditors.LabelControl lblpath;
    }
}

namespace DalteVel
{
    partial class frmMain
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
            this.btnPurchasing = new DevExpress.XtraEditors.SimpleButton();
            this.btnManual = new DevExpress.XtraEditors.SimpleButton();
            this.SuspendLayout();
            this.btnPurchasing.Location = new System.Drawing.Point(12, 12);
            this.btnPurchasing.Name = "btnPurchasing";
            this.btnPurchasing.Size = new System.Drawing.Size(180, 40);
            this.btnPurchasing.TabIndex = 0;
            this.btnPurchasing.Text = "Purchasing";
            this.btnPurchasing.Click += new System.EventHandler(this.btnPurchasing_Click);
            this.btnManual.Location = new System.Drawing.Point(12, 58);
            this.btnManual.Name = "btnManual";
            this.btnManual.Size = new System.Drawing.Size(180, 40);
            this.btnManual.TabIndex = 1;
            this.btnManual.Text = "System Manual";
            this.btnManual.Click += new System.EventHandler(this.btnManual_Click);
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(204, 110);
            this.Controls.Add(this.btnManual);
            this.Controls.Add(this.btnPurchasing);
            this.Name = "frmMain";
            this.Text = "frmMain";
            this.ResumeLayout(false);
        }

        private DevExpress.XtraEditors.SimpleButton btnPurchasing;
        private DevExpress.XtraEditors.SimpleButton btnManual;
    }
}

namespace DalteVel.PR_Cancel
{
    partial class frmPR_Cancel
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
            this.lblprno = new DevExpress.XtraEditors.LabelControl();
            this.lbldesc = new DevExpress.XtraEditors.LabelControl();
            this.lblqty = new DevExpress.XtraEditors.LabelControl();
            this.lblstatus = new DevExpress.XtraEditors.LabelControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.txtremarks = new DevExpress.XtraEditors.TextEdit();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.SuspendLayout();
            this.lblprno.Location = new System.Drawing.Point(12, 12);
            this.lblprno.Name = "lblprno";
            this.lblprno.Size = new System.Drawing.Size(300, 13);
            this.lblprno.TabIndex = 0;
            this.lblprno.Text = "PR No:";
            this.lbldesc.Location = new System.Drawing.Point(12, 31);
            this.lbldesc.Name = "lbldesc";
            this.lbldesc.Size = new System.Drawing.Size(300, 13);
            this.lbldesc.TabIndex = 1;
            this.lbldesc.Text = "Item";
            this.lblqty.Location = new System.Drawing.Point(12, 50);
            this.lblqty.Name = "lblqty";
            this.lblqty.Size = new System.Drawing.Size(300, 13);
            this.lblqty.TabIndex = 2;
            this.lblqty.Text = "Qty:";
            this.lblstatus.Location = new System.Drawing.Point(12, 69);
            this.lblstatus.Name = "lblstatus";
            this.lblstatus.Size = new System.Drawing.Size(300, 13);
            this.lblstatus.TabIndex = 3;
            this.lblstatus.Text = "Status:";
            this.labelControl1.Location = new System.Drawing.Point(12, 94);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(45, 13);
            this.labelControl1.TabIndex = 4;
            this.labelControl1.Text = "Remarks:";
            this.txtremarks.Location = new System.Drawing.Point(12, 113);
            this.txtremarks.Name = "txtremarks";
            this.txtremarks.Size = new System.Drawing.Size(300, 20);
            this.txtremarks.TabIndex = 5;
            this.btnCancel.Location = new System.Drawing.Point(212, 145);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(100, 30);
            this.btnCancel.TabIndex = 6;
            this.btnCancel.Text = "Cancel Item";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(324, 187);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.txtremarks);
            this.Controls.Add(this.labelControl1);
            this.Controls.Add(this.lblstatus);
            this.Controls.Add(this.lblqty);
            this.Controls.Add(this.lbldesc);
            this.Controls.Add(this.lblprno);
            this.Name = "frmPR_Cancel";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Cancel PR Item";
            this.Load += new System.EventHandler(this.frmPR_Cancel_Load);
            this.ResumeLayout(false);
        }

        private DevExpress.XtraEditors.LabelControl lblprno;
        private DevExpress.XtraEditors.LabelControl lbldesc;
        private DevExpress.XtraEditors.LabelControl lblqty;
        private DevExpress.XtraEditors.LabelControl lblstatus;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.TextEdit txtremarks;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
    }
}

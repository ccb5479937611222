namespace DalteVel
{
    partial class frmPR_Revise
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
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl7 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl8 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl9 = new DevExpress.XtraEditors.LabelControl();
            this.lblprno = new DevExpress.XtraEditors.LabelControl();
            this.lbldesc = new DevExpress.XtraEditors.LabelControl();
            this.txtqty = new DevExpress.XtraEditors.TextEdit();
            this.lbluom = new DevExpress.XtraEditors.LabelControl();
            this.searchLookUpEdit1 = new DevExpress.XtraEditors.SearchLookUpEdit();
            this.txtpurpose = new DevExpress.XtraEditors.TextEdit();
            this.txtspecification = new DevExpress.XtraEditors.MemoEdit();
            this.dteneeded = new DevExpress.XtraEditors.DateEdit();
            this.rtxtremarks = new DevExpress.XtraEditors.MemoEdit();
            this.btnUpdate = new DevExpress.XtraEditors.SimpleButton();
            this.SuspendLayout();
            this.labelControl1.Location = new System.Drawing.Point(12, 15);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(90, 13);
            this.labelControl1.TabIndex = 0;
            this.labelControl1.Text = "PR No.:";
            this.labelControl2.Location = new System.Drawing.Point(12, 39);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(90, 13);
            this.labelControl2.TabIndex = 1;
            this.labelControl2.Text = "Description:";
            this.labelControl3.Location = new System.Drawing.Point(12, 63);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(90, 13);
            this.labelControl3.TabIndex = 2;
            this.labelControl3.Text = "Quantity:";
            this.labelControl4.Location = new System.Drawing.Point(12, 87);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(90, 13);
            this.labelControl4.TabIndex = 3;
            this.labelControl4.Text = "UoM:";
            this.labelControl5.Location = new System.Drawing.Point(12, 111);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Size = new System.Drawing.Size(90, 13);
            this.labelControl5.TabIndex = 4;
            this.labelControl5.Text = "Job Order:";
            this.labelControl6.Location = new System.Drawing.Point(12, 135);
            this.labelControl6.Name = "labelControl6";
            this.labelControl6.Size = new System.Drawing.Size(90, 13);
            this.labelControl6.TabIndex = 5;
            this.labelControl6.Text = "Purpose:";
            this.labelControl7.Location = new System.Drawing.Point(12, 159);
            this.labelControl7.Name = "labelControl7";
            this.labelControl7.Size = new System.Drawing.Size(90, 13);
            this.labelControl7.TabIndex = 6;
            this.labelControl7.Text = "Specification:";
            this.labelControl8.Location = new System.Drawing.Point(12, 225);
            this.labelControl8.Name = "labelControl8";
            this.labelControl8.Size = new System.Drawing.Size(90, 13);
            this.labelControl8.TabIndex = 7;
            this.labelControl8.Text = "Date Needed:";
            this.labelControl9.Location = new System.Drawing.Point(12, 249);
            this.labelControl9.Name = "labelControl9";
            this.labelControl9.Size = new System.Drawing.Size(90, 13);
            this.labelControl9.TabIndex = 8;
            this.labelControl9.Text = "Return Remarks:";
            this.lblprno.Location = new System.Drawing.Point(110, 15);
            this.lblprno.Name = "lblprno";
            this.lblprno.Size = new System.Drawing.Size(300, 13);
            this.lblprno.TabIndex = 9;
            this.lbldesc.Location = new System.Drawing.Point(110, 39);
            this.lbldesc.Name = "lbldesc";
            this.lbldesc.Size = new System.Drawing.Size(300, 13);
            this.lbldesc.TabIndex = 10;
            this.txtqty.Location = new System.Drawing.Point(110, 60);
            this.txtqty.Name = "txtqty";
            this.txtqty.Size = new System.Drawing.Size(100, 20);
            this.txtqty.TabIndex = 11;
            this.lbluom.Location = new System.Drawing.Point(110, 87);
            this.lbluom.Name = "lbluom";
            this.lbluom.Size = new System.Drawing.Size(100, 13);
            this.lbluom.TabIndex = 12;
            this.searchLookUpEdit1.Location = new System.Drawing.Point(110, 108);
            this.searchLookUpEdit1.Name = "searchLookUpEdit1";
            this.searchLookUpEdit1.Size = new System.Drawing.Size(300, 20);
            this.searchLookUpEdit1.TabIndex = 13;
            this.txtpurpose.Location = new System.Drawing.Point(110, 132);
            this.txtpurpose.Name = "txtpurpose";
            this.txtpurpose.Size = new System.Drawing.Size(300, 20);
            this.txtpurpose.TabIndex = 14;
            this.txtspecification.Location = new System.Drawing.Point(110, 156);
            this.txtspecification.Name = "txtspecification";
            this.txtspecification.Size = new System.Drawing.Size(300, 60);
            this.txtspecification.TabIndex = 15;
            this.dteneeded.Location = new System.Drawing.Point(110, 222);
            this.dteneeded.Name = "dteneeded";
            this.dteneeded.Size = new System.Drawing.Size(150, 20);
            this.dteneeded.TabIndex = 16;
            this.rtxtremarks.Location = new System.Drawing.Point(110, 246);
            this.rtxtremarks.Name = "rtxtremarks";
            this.rtxtremarks.Size = new System.Drawing.Size(300, 60);
            this.rtxtremarks.TabIndex = 17;
            this.rtxtremarks.Properties.ReadOnly = true;
            this.btnUpdate.Location = new System.Drawing.Point(310, 318);
            this.btnUpdate.Name = "btnUpdate";
            this.btnUpdate.Size = new System.Drawing.Size(100, 28);
            this.btnUpdate.TabIndex = 18;
            this.btnUpdate.Text = "Update";
            this.btnUpdate.Click += new System.EventHandler(this.btnUpdate_Click);
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(424, 358);
            this.Controls.Add(this.btnUpdate);
            this.Controls.Add(this.rtxtremarks);
            this.Controls.Add(this.dteneeded);
            this.Controls.Add(this.txtspecification);
            this.Controls.Add(this.txtpurpose);
            this.Controls.Add(this.searchLookUpEdit1);
            this.Controls.Add(this.lbluom);
            this.Controls.Add(this.txtqty);
            this.Controls.Add(this.lbldesc);
            this.Controls.Add(this.lblprno);
            this.Controls.Add(this.labelControl9);
            this.Controls.Add(this.labelControl8);
            this.Controls.Add(this.labelControl7);
            this.Controls.Add(this.labelControl6);
            this.Controls.Add(this.labelControl5);
            this.Controls.Add(this.labelControl4);
            this.Controls.Add(this.labelControl3);
            this.Controls.Add(this.labelControl2);
            this.Controls.Add(this.labelControl1);
            this.Name = "frmPR_Revise";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "PR Revision";
            this.Load += new System.EventHandler(this.frmPR_Revise_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private DevExpress.XtraEditors.LabelControl labelControl6;
        private DevExpress.XtraEditors.LabelControl labelControl7;
        private DevExpress.XtraEditors.LabelControl labelControl8;
        private DevExpress.XtraEditors.LabelControl labelControl9;
        private DevExpress.XtraEditors.LabelControl lblprno;
        private DevExpress.XtraEditors.LabelControl lbldesc;
        private DevExpress.XtraEditors.TextEdit txtqty;
        private DevExpress.XtraEditors.LabelControl lbluom;
        private DevExpress.XtraEditors.SearchLookUpEdit searchLookUpEdit1;
        private DevExpress.XtraEditors.TextEdit txtpurpose;
        private DevExpress.XtraEditors.MemoEdit txtspecification;
        private DevExpress.XtraEditors.DateEdit dteneeded;
        private DevExpress.XtraEditors.MemoEdit rtxtremarks;
        private DevExpress.XtraEditors.SimpleButton btnUpdate;
    }
}

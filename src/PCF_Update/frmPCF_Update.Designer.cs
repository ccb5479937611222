namespace DalteVel.PCF_Update
{
    partial class frmPCF_Update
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
            this.lblpcfno = new DevExpress.XtraEditors.LabelControl();
            this.gridControl1 = new DevExpress.XtraGrid.GridControl();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.repositoryItemComboBox1 = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.lbltotal = new DevExpress.XtraEditors.LabelControl();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.rtxtremarks = new DevExpress.XtraEditors.MemoEdit();
            this.btnProceed = new DevExpress.XtraEditors.SimpleButton();
            this.SuspendLayout();
            this.labelControl1.Location = new System.Drawing.Point(12, 15);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(60, 13);
            this.labelControl1.TabIndex = 0;
            this.labelControl1.Text = "PCF No.:";
            this.lblpcfno.Location = new System.Drawing.Point(80, 15);
            this.lblpcfno.Name = "lblpcfno";
            this.lblpcfno.Size = new System.Drawing.Size(200, 13);
            this.lblpcfno.TabIndex = 1;
            this.gridControl1.Location = new System.Drawing.Point(12, 36);
            this.gridControl1.MainView = this.gridView1;
            this.gridControl1.Name = "gridControl1";
            this.gridControl1.Size = new System.Drawing.Size(760, 260);
            this.gridControl1.TabIndex = 2;
            this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
            this.gridView1.Name = "gridView1";
            this.gridView1.GridControl = this.gridControl1;
            this.gridView1.CellValueChanged += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.gridView1_CellValueChanged);
            this.repositoryItemComboBox1.Items.AddRange(new object[] {
            "Open",
            "Cancel"});
            this.labelControl2.Location = new System.Drawing.Point(560, 305);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(80, 13);
            this.labelControl2.TabIndex = 3;
            this.labelControl2.Text = "Total Amount:";
            this.lbltotal.Location = new System.Drawing.Point(650, 305);
            this.lbltotal.Name = "lbltotal";
            this.lbltotal.Size = new System.Drawing.Size(120, 13);
            this.lbltotal.TabIndex = 4;
            this.labelControl3.Location = new System.Drawing.Point(12, 305);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(60, 13);
            this.labelControl3.TabIndex = 5;
            this.labelControl3.Text = "Remarks:";
            this.rtxtremarks.Location = new System.Drawing.Point(80, 302);
            this.rtxtremarks.Name = "rtxtremarks";
            this.rtxtremarks.Size = new System.Drawing.Size(400, 60);
            this.rtxtremarks.TabIndex = 6;
            this.rtxtremarks.Properties.ReadOnly = true;
            this.btnProceed.Location = new System.Drawing.Point(672, 334);
            this.btnProceed.Name = "btnProceed";
            this.btnProceed.Size = new System.Drawing.Size(100, 28);
            this.btnProceed.TabIndex = 7;
            this.btnProceed.Text = "Proceed";
            this.btnProceed.Click += new System.EventHandler(this.btnProceed_Click);
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(784, 374);
            this.Controls.Add(this.btnProceed);
            this.Controls.Add(this.rtxtremarks);
            this.Controls.Add(this.labelControl3);
            this.Controls.Add(this.lbltotal);
            this.Controls.Add(this.labelControl2);
            this.Controls.Add(this.gridControl1);
            this.Controls.Add(this.lblpcfno);
            this.Controls.Add(this.labelControl1);
            this.Name = "frmPCF_Update";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "PCF Update";
            this.Load += new System.EventHandler(this.frmPCF_Update_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.LabelControl lblpcfno;
        private DevExpress.XtraGrid.GridControl gridControl1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemComboBox1;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.LabelControl lbltotal;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.MemoEdit rtxtremarks;
        private DevExpress.XtraEditors.SimpleButton btnProceed;
    }
}

namespace DalteVel
{
    partial class frmUpdatePR
    {
        private System.ComponentModel.IContainer components = null;

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.SuspendLayout();
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(900, 600);
            this.Name = "frmUpdatePR";
            this.Text = "Update PR";
            this.ResumeLayout(false);
        }

        private DevExpress.XtraEditors.LabelControl lblprno;
        private DevExpress.XtraEditors.LabelControl lbldesc;
        private DevExpress.XtraEditors.LabelControl lblorder;
        private DevExpress.XtraEditors.LabelControl lbluom;
        private DevExpress.XtraEditors.LabelControl lbleu;
        private DevExpress.XtraEditors.LabelControl lblic;
        private DevExpress.XtraEditors.LabelControl lblmin;
        private DevExpress.XtraEditors.LabelControl lblmax;
        private DevExpress.XtraEditors.LabelControl lblspecs;
        private DevExpress.XtraEditors.LabelControl lblsrsno;
        private DevExpress.XtraEditors.LabelControl lbljono;
        private DevExpress.XtraEditors.LabelControl lbldateneeded;
        private DevExpress.XtraEditors.LabelControl lblsupplier;
        private DevExpress.XtraEditors.LabelControl lblcp;
        private DevExpress.XtraEditors.LabelControl lblcn;
        private DevExpress.XtraEditors.LabelControl lbltrans_no;
        private DevExpress.XtraEditors.LabelControl lblid;
        private DevExpress.XtraEditors.LabelControl lblprlineno;
        private DevExpress.XtraEditors.LabelControl lblitemno;
        private DevExpress.XtraEditors.LabelControl lblitemname;
        private DevExpress.XtraEditors.LabelControl lblqty;
        private DevExpress.XtraEditors.LabelControl lblpqno;
        private DevExpress.XtraEditors.LabelControl lblpqc;
        private DevExpress.XtraEditors.LabelControl lbldatetimecreated;
        private DevExpress.XtraEditors.LabelControl lblunitprice;
        private DevExpress.XtraEditors.LabelControl lbltotal;
        private DevExpress.XtraEditors.LabelControl lbltotal1;
        private DevExpress.XtraEditors.TextEdit txtuitemdesc;
        private DevExpress.XtraRichEdit.RichEditControl rtxtPurpose;
        private DevExpress.XtraRichEdit.RichEditControl rtxtremarks;
        private DevExpress.XtraEditors.CheckEdit cbwss;
        private DevExpress.XtraEditors.CheckEdit cbwis;
        private DevExpress.XtraEditors.ButtonEdit txtattachment;
        private DevExpress.XtraEditors.ComboBoxEdit cmbmethod;
        private DevExpress.XtraEditors.TextEdit txtcommitedqty;
        private DevExpress.XtraEditors.DateEdit dtecdate;
        private DevExpress.XtraEditors.SearchLookUpEdit lookSupplier;
        private DevExpress.XtraEditors.TextEdit txtunitprice;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel20;
        private DevExpress.XtraEditors.ComboBoxEdit cmbmethod1;
        private DevExpress.XtraEditors.TextEdit txtcommitedqty1;
        private DevExpress.XtraEditors.DateEdit dtecdate1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel22;
        private DevExpress.XtraEditors.SearchLookUpEdit lookSupplier1;
        private DevExpress.XtraEditors.TextEdit txtunitprice1;
        private DevExpress.XtraEditors.ButtonEdit txtquotation;
        private DevExpress.XtraGrid.GridControl gridControl2;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView2;
        private DevExpress.XtraEditors.ButtonEdit buttonEdit1;
        private DevExpress.XtraEditors.SimpleButton btnUpdate;
        private DevExpress.XtraBars.PopupMenu popupMenu1;
        private DevExpress.XtraSplashScreen.SplashScreenManager splashScreenManager1;
    }
}

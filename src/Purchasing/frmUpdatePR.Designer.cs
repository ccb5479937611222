namespace DalteVel
{
    partial class frmUpdatePR
    {
        private System.ComponentModel.IContainer components = null;

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.lblprno = new DevExpress.XtraEditors.LabelControl();
            this.lbldesc = new DevExpress.XtraEditors.LabelControl();
            this.lblorder = new DevExpress.XtraEditors.LabelControl();
            this.lbluom = new DevExpress.XtraEditors.LabelControl();
            this.lbleu = new DevExpress.XtraEditors.LabelControl();
            this.lblic = new DevExpress.XtraEditors.LabelControl();
            this.lblmin = new DevExpress.XtraEditors.LabelControl();
            this.lblmax = new DevExpress.XtraEditors.LabelControl();
            this.lblspecs = new DevExpress.XtraEditors.LabelControl();
            this.lblsrsno = new DevExpress.XtraEditors.LabelControl();
            this.lbljono = new DevExpress.XtraEditors.LabelControl();
            this.lbldateneeded = new DevExpress.XtraEditors.LabelControl();
            this.lblsupplier = new DevExpress.XtraEditors.LabelControl();
            this.lblcp = new DevExpress.XtraEditors.LabelControl();
            this.lblcn = new DevExpress.XtraEditors.LabelControl();
            this.lbltrans_no = new DevExpress.XtraEditors.LabelControl();
            this.lblid = new DevExpress.XtraEditors.LabelControl();
            this.lblprlineno = new DevExpress.XtraEditors.LabelControl();
            this.lblitemno = new DevExpress.XtraEditors.LabelControl();
            this.lblitemname = new DevExpress.XtraEditors.LabelControl();
            this.lblqty = new DevExpress.XtraEditors.LabelControl();
            this.lblpqno = new DevExpress.XtraEditors.LabelControl();
            this.lblpqc = new DevExpress.XtraEditors.LabelControl();
            this.lbldatetimecreated = new DevExpress.XtraEditors.LabelControl();
            this.lblunitprice = new DevExpress.XtraEditors.LabelControl();
            this.lbltotal = new DevExpress.XtraEditors.LabelControl();
            this.lbltotal1 = new DevExpress.XtraEditors.LabelControl();
            this.txtuitemdesc = new DevExpress.XtraEditors.TextEdit();
            this.rtxtPurpose = new DevExpress.XtraRichEdit.RichEditControl();
            this.rtxtremarks = new DevExpress.XtraRichEdit.RichEditControl();
            this.cbwss = new DevExpress.XtraEditors.CheckEdit();
            this.cbwis = new DevExpress.XtraEditors.CheckEdit();
            this.txtattachment = new DevExpress.XtraEditors.ButtonEdit();
            this.cmbmethod = new DevExpress.XtraEditors.ComboBoxEdit();
            this.txtcommitedqty = new DevExpress.XtraEditors.TextEdit();
            this.dtecdate = new DevExpress.XtraEditors.DateEdit();
            this.lookSupplier = new DevExpress.XtraEditors.SearchLookUpEdit();
            this.txtunitprice = new DevExpress.XtraEditors.TextEdit();
            this.tableLayoutPanel20 = new System.Windows.Forms.TableLayoutPanel();
            this.cmbmethod1 = new DevExpress.XtraEditors.ComboBoxEdit();
            this.txtcommitedqty1 = new DevExpress.XtraEditors.TextEdit();
            this.dtecdate1 = new DevExpress.XtraEditors.DateEdit();
            this.tableLayoutPanel22 = new System.Windows.Forms.TableLayoutPanel();
            this.lookSupplier1 = new DevExpress.XtraEditors.SearchLookUpEdit();
            this.txtunitprice1 = new DevExpress.XtraEditors.TextEdit();
            this.txtquotation = new DevExpress.XtraEditors.ButtonEdit();
            this.gridControl2 = new DevExpress.XtraGrid.GridControl();
            this.gridView2 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumn1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.buttonEdit1 = new DevExpress.XtraEditors.ButtonEdit();
            this.btnattachment = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton1 = new DevExpress.XtraEditors.SimpleButton();
            this.btnUpdate = new DevExpress.XtraEditors.SimpleButton();
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.barButtonItem2 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem3 = new DevExpress.XtraBars.BarButtonItem();
            this.popupMenu1 = new DevExpress.XtraBars.PopupMenu(this.components);
            this.splashScreenManager1 = new DevExpress.XtraSplashScreen.SplashScreenManager(this, null, true, true);
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.AutoScroll = true;
            this.tableLayoutPanel1.ColumnCount = 4;
            this.tableLayoutPanel1.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.lblprno,
            this.lbldesc,
            this.lblorder,
            this.lbluom,
            this.lbleu,
            this.lblic,
            this.lblmin,
            this.lblmax,
            this.lblspecs,
            this.lblsrsno,
            this.lbljono,
            this.lbldateneeded,
            this.lblsupplier,
            this.lblcp,
            this.lblcn,
            this.lbltrans_no,
            this.lblid,
            this.lblprlineno,
            this.lblitemno,
            this.lblitemname,
            this.lblqty,
            this.lblpqno,
            this.lblpqc,
            this.lbldatetimecreated,
            this.lblunitprice,
            this.lbltotal,
            this.txtuitemdesc,
            this.rtxtPurpose,
            this.rtxtremarks,
            this.cbwss,
            this.cbwis,
            this.txtattachment,
            this.cmbmethod,
            this.txtcommitedqty,
            this.dtecdate,
            this.lookSupplier,
            this.txtunitprice,
            this.tableLayoutPanel20,
            this.tableLayoutPanel22,
            this.txtquotation,
            this.gridControl2,
            this.buttonEdit1,
            this.btnattachment,
            this.simpleButton1,
            this.btnUpdate});
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // lblprno
            // 
            this.lblprno.Name = "lblprno";
            // 
            // lbldesc
            // 
            this.lbldesc.Name = "lbldesc";
            // 
            // lblorder
            // 
            this.lblorder.Name = "lblorder";
            // 
            // lbluom
            // 
            this.lbluom.Name = "lbluom";
            // 
            // lbleu
            // 
            this.lbleu.Name = "lbleu";
            // 
            // lblic
            // 
            this.lblic.Name = "lblic";
            // 
            // lblmin
            // 
            this.lblmin.Name = "lblmin";
            // 
            // lblmax
            // 
            this.lblmax.Name = "lblmax";
            // 
            // lblspecs
            // 
            this.lblspecs.Name = "lblspecs";
            // 
            // lblsrsno
            // 
            this.lblsrsno.Name = "lblsrsno";
            // 
            // lbljono
            // 
            this.lbljono.Name = "lbljono";
            // 
            // lbldateneeded
            // 
            this.lbldateneeded.Name = "lbldateneeded";
            // 
            // lblsupplier
            // 
            this.lblsupplier.Name = "lblsupplier";
            // 
            // lblcp
            // 
            this.lblcp.Name = "lblcp";
            // 
            // lblcn
            // 
            this.lblcn.Name = "lblcn";
            // 
            // lbltrans_no
            // 
            this.lbltrans_no.Name = "lbltrans_no";
            // 
            // lblid
            // 
            this.lblid.Name = "lblid";
            // 
            // lblprlineno
            // 
            this.lblprlineno.Name = "lblprlineno";
            // 
            // lblitemno
            // 
            this.lblitemno.Name = "lblitemno";
            // 
            // lblitemname
            // 
            this.lblitemname.Name = "lblitemname";
            // 
            // lblqty
            // 
            this.lblqty.Name = "lblqty";
            // 
            // lblpqno
            // 
            this.lblpqno.Name = "lblpqno";
            // 
            // lblpqc
            // 
            this.lblpqc.Name = "lblpqc";
            // 
            // lbldatetimecreated
            // 
            this.lbldatetimecreated.Name = "lbldatetimecreated";
            // 
            // lblunitprice
            // 
            this.lblunitprice.Name = "lblunitprice";
            // 
            // lbltotal
            // 
            this.lbltotal.Name = "lbltotal";
            // 
            // txtuitemdesc
            // 
            this.txtuitemdesc.Name = "txtuitemdesc";
            // 
            // rtxtPurpose
            // 
            this.rtxtPurpose.Name = "rtxtPurpose";
            // 
            // rtxtremarks
            // 
            this.rtxtremarks.Name = "rtxtremarks";
            // 
            // cbwss
            // 
            this.cbwss.Name = "cbwss";
            this.cbwss.Properties.Caption = "With suggested supplier";
            // 
            // cbwis
            // 
            this.cbwis.Name = "cbwis";
            this.cbwis.Properties.Caption = "With item sample";
            // 
            // txtattachment
            // 
            this.txtattachment.Name = "txtattachment";
            this.txtattachment.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.txtattachment_ButtonClick);
            // 
            // cmbmethod
            // 
            this.cmbmethod.Name = "cmbmethod";
            this.cmbmethod.EditValue = "-Select-";
            this.cmbmethod.Properties.Items.AddRange(new object[] {
            "-Select-",
            "PO",
            "PCF-Local"});
            this.cmbmethod.SelectedIndexChanged += new System.EventHandler(this.cmbmethod_SelectedIndexChanged);
            // 
            // txtcommitedqty
            // 
            this.txtcommitedqty.Name = "txtcommitedqty";
            this.txtcommitedqty.EditValueChanged += new System.EventHandler(this.txtcommitedqty_EditValueChanged);
            this.txtcommitedqty.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtcommitedqty_KeyDown);
            this.txtcommitedqty.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtcommitedqty_KeyPress);
            this.txtcommitedqty.Leave += new System.EventHandler(this.txtcommitedqty_Leave);
            // 
            // dtecdate
            // 
            this.dtecdate.Name = "dtecdate";
            this.dtecdate.Leave += new System.EventHandler(this.dtecdate_Leave);
            // 
            // lookSupplier
            // 
            this.lookSupplier.Name = "lookSupplier";
            this.lookSupplier.Properties.NullText = "-Select-";
            // 
            // txtunitprice
            // 
            this.txtunitprice.Name = "txtunitprice";
            this.txtunitprice.EditValueChanged += new System.EventHandler(this.txtunitprice_EditValueChanged);
            this.txtunitprice.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtunitprice_KeyDown);
            this.txtunitprice.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtunitprice_KeyPress);
            // 
            // tableLayoutPanel20
            // 
            this.tableLayoutPanel20.AutoSize = true;
            this.tableLayoutPanel20.ColumnCount = 3;
            this.tableLayoutPanel20.Controls.Add(this.cmbmethod1, 0, 0);
            this.tableLayoutPanel20.Controls.Add(this.txtcommitedqty1, 1, 0);
            this.tableLayoutPanel20.Controls.Add(this.dtecdate1, 2, 0);
            this.tableLayoutPanel20.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel20.Name = "tableLayoutPanel20";
            this.tableLayoutPanel20.Visible = false;
            // 
            // cmbmethod1
            // 
            this.cmbmethod1.Name = "cmbmethod1";
            this.cmbmethod1.EditValue = "-Select-";
            this.cmbmethod1.SelectedIndexChanged += new System.EventHandler(this.cmbmethod1_SelectedIndexChanged);
            // 
            // txtcommitedqty1
            // 
            this.txtcommitedqty1.Name = "txtcommitedqty1";
            this.txtcommitedqty1.EditValueChanged += new System.EventHandler(this.txtcommitedqty1_EditValueChanged);
            this.txtcommitedqty1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtcommitedqty1_KeyDown);
            this.txtcommitedqty1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtcommitedqty1_KeyPress);
            this.txtcommitedqty1.Leave += new System.EventHandler(this.txtcommitedqty1_Leave);
            // 
            // dtecdate1
            // 
            this.dtecdate1.Name = "dtecdate1";
            this.dtecdate1.Leave += new System.EventHandler(this.dtecdate1_Leave);
            // 
            // tableLayoutPanel22
            // 
            this.tableLayoutPanel22.AutoSize = true;
            this.tableLayoutPanel22.ColumnCount = 3;
            this.tableLayoutPanel22.Controls.Add(this.lookSupplier1, 0, 0);
            this.tableLayoutPanel22.Controls.Add(this.txtunitprice1, 1, 0);
            this.tableLayoutPanel22.Controls.Add(this.lbltotal1, 2, 0);
            this.tableLayoutPanel22.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel22.Name = "tableLayoutPanel22";
            this.tableLayoutPanel22.Visible = false;
            // 
            // lookSupplier1
            // 
            this.lookSupplier1.Name = "lookSupplier1";
            this.lookSupplier1.Properties.NullText = "-Select-";
            // 
            // txtunitprice1
            // 
            this.txtunitprice1.Name = "txtunitprice1";
            this.txtunitprice1.EditValueChanged += new System.EventHandler(this.txtunitprice1_EditValueChanged);
            this.txtunitprice1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtunitprice1_KeyDown);
            this.txtunitprice1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtunitprice1_KeyPress);
            // 
            // lbltotal1
            // 
            this.lbltotal1.Name = "lbltotal1";
            // 
            // txtquotation
            // 
            this.txtquotation.Name = "txtquotation";
            this.txtquotation.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.txtquotation_ButtonClick);
            // 
            // gridControl2
            // 
            this.gridControl2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControl2.MainView = this.gridView2;
            this.gridControl2.Name = "gridControl2";
            this.gridControl2.Size = new System.Drawing.Size(400, 100);
            this.gridControl2.UseEmbeddedNavigator = true;
            this.gridControl2.EmbeddedNavigator.ButtonClick += new DevExpress.XtraEditors.NavigatorButtonClickEventHandler(this.gridControl2_EmbeddedNavigator_ButtonClick);
            this.gridControl2.MouseClick += new System.Windows.Forms.MouseEventHandler(this.gridControl2_MouseClick);
            // 
            // gridView2
            // 
            this.gridView2.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn1,
            this.gridColumn2});
            this.gridView2.GridControl = this.gridControl2;
            this.gridView2.Name = "gridView2";
            this.gridView2.CustomRowCellEditForEditing += new DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventHandler(this.gridView2_CustomRowCellEditForEditing);
            this.gridView2.ValidateRow += new DevExpress.XtraGrid.Views.Base.ValidateRowEventHandler(this.gridView2_ValidateRow);
            this.gridView2.ValidatingEditor += new DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventHandler(this.gridView2_ValidatingEditor);
            // 
            // gridColumn1
            // 
            this.gridColumn1.Caption = "Attachment";
            this.gridColumn1.FieldName = "filename";
            this.gridColumn1.Name = "gridColumn1";
            this.gridColumn1.Visible = true;
            this.gridColumn1.VisibleIndex = 0;
            // 
            // gridColumn2
            // 
            this.gridColumn2.Caption = "GCP Name";
            this.gridColumn2.FieldName = "gcp_name";
            this.gridColumn2.Name = "gridColumn2";
            // 
            // buttonEdit1
            // 
            this.buttonEdit1.Name = "buttonEdit1";
            this.buttonEdit1.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.buttonEdit1_ButtonClick);
            // 
            // btnattachment
            // 
            this.btnattachment.Name = "btnattachment";
            this.btnattachment.Text = "Add";
            this.btnattachment.Click += new System.EventHandler(this.btnattachment_Click);
            // 
            // simpleButton1
            // 
            this.simpleButton1.Name = "simpleButton1";
            this.simpleButton1.Text = "Browse and Add";
            this.simpleButton1.Click += new System.EventHandler(this.simpleButton1_Click);
            // 
            // btnUpdate
            // 
            this.btnUpdate.Name = "btnUpdate";
            this.btnUpdate.Text = "Update";
            this.btnUpdate.Click += new System.EventHandler(this.btnUpdate_Click);
            // 
            // barManager1
            // 
            this.barManager1.Form = this;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barButtonItem2,
            this.barButtonItem3});
            // 
            // barButtonItem2
            // 
            this.barButtonItem2.Caption = "View";
            this.barButtonItem2.Id = 0;
            this.barButtonItem2.Name = "barButtonItem2";
            this.barButtonItem2.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem2_ItemClick);
            // 
            // barButtonItem3
            // 
            this.barButtonItem3.Caption = "Remove";
            this.barButtonItem3.Id = 1;
            this.barButtonItem3.Name = "barButtonItem3";
            this.barButtonItem3.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem3_ItemClick);
            // 
            // popupMenu1
            // 
            this.popupMenu1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem2),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem3)});
            this.popupMenu1.Manager = this.barManager1;
            this.popupMenu1.Name = "popupMenu1";
            // 
            // frmUpdatePR
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(900, 600);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "frmUpdatePR";
            this.Text = "Update PR";
            this.Load += new System.EventHandler(this.frmUpdatePR_Load);
            this.Shown += new System.EventHandler(this.frmUpdatePR_Shown);
            this.Shown += new System.EventHandler(this.frmUpdatePR_Shown1);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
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
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn1;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn2;
        private DevExpress.XtraEditors.ButtonEdit buttonEdit1;
        private DevExpress.XtraEditors.SimpleButton btnattachment;
        private DevExpress.XtraEditors.SimpleButton simpleButton1;
        private DevExpress.XtraEditors.SimpleButton btnUpdate;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.BarButtonItem barButtonItem2;
        private DevExpress.XtraBars.BarButtonItem barButtonItem3;
        private DevExpress.XtraBars.PopupMenu popupMenu1;
        private DevExpress.XtraSplashScreen.SplashScreenManager splashScreenManager1;
    }
}

namespace DalteVel.PR_Update
{
    partial class frmPR_Update
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.lblprno = new DevExpress.XtraEditors.LabelControl();
            this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.lbldesc = new DevExpress.XtraEditors.LabelControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.lblorder = new DevExpress.XtraEditors.LabelControl();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.lbluom = new DevExpress.XtraEditors.LabelControl();
            this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
            this.lbleu = new DevExpress.XtraEditors.LabelControl();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.lblic = new DevExpress.XtraEditors.LabelControl();
            this.labelControl8 = new DevExpress.XtraEditors.LabelControl();
            this.lblmin = new DevExpress.XtraEditors.LabelControl();
            this.labelControl10 = new DevExpress.XtraEditors.LabelControl();
            this.lblmax = new DevExpress.XtraEditors.LabelControl();
            this.labelControl7 = new DevExpress.XtraEditors.LabelControl();
            this.lblspecs = new DevExpress.XtraEditors.LabelControl();
            this.groupControl2 = new DevExpress.XtraEditors.GroupControl();
            this.tableLayoutPanel8 = new System.Windows.Forms.TableLayoutPanel();
            this.labelControl12 = new DevExpress.XtraEditors.LabelControl();
            this.lblsrsno = new DevExpress.XtraEditors.LabelControl();
            this.labelControl9 = new DevExpress.XtraEditors.LabelControl();
            this.searchLookUpEdit1 = new DevExpress.XtraEditors.SearchLookUpEdit();
            this.gridView3 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumn1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn3 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.labelControl11 = new DevExpress.XtraEditors.LabelControl();
            this.lbldateneeded = new DevExpress.XtraEditors.LabelControl();
            this.labelControl14 = new DevExpress.XtraEditors.LabelControl();
            this.rtxtPurpose = new DevExpress.XtraRichEdit.RichEditControl();
            this.labelControl13 = new DevExpress.XtraEditors.LabelControl();
            this.rtxtremarks = new DevExpress.XtraRichEdit.RichEditControl();
            this.cbwss = new DevExpress.XtraEditors.CheckEdit();
            this.groupControl4 = new DevExpress.XtraEditors.GroupControl();
            this.rtxtdecline = new DevExpress.XtraRichEdit.RichEditControl();
            this.groupControl3 = new DevExpress.XtraEditors.GroupControl();
            this.tableLayoutPanel10 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel19 = new System.Windows.Forms.TableLayoutPanel();
            this.labelControl15 = new DevExpress.XtraEditors.LabelControl();
            this.cmbmethod = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelControl27 = new DevExpress.XtraEditors.LabelControl();
            this.txtcommitedqty = new DevExpress.XtraEditors.TextEdit();
            this.labelControl16 = new DevExpress.XtraEditors.LabelControl();
            this.dtecdate = new DevExpress.XtraEditors.DateEdit();
            this.tableLayoutPanel21 = new System.Windows.Forms.TableLayoutPanel();
            this.labelControl21 = new DevExpress.XtraEditors.LabelControl();
            this.lookSupplier = new DevExpress.XtraEditors.SearchLookUpEdit();
            this.searchLookUpEdit1View = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumn4 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn5 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.labelControl20 = new DevExpress.XtraEditors.LabelControl();
            this.txtunitprice = new DevExpress.XtraEditors.TextEdit();
            this.labelControl23 = new DevExpress.XtraEditors.LabelControl();
            this.lbltotal = new DevExpress.XtraEditors.LabelControl();
            this.tableLayoutPanel20 = new System.Windows.Forms.TableLayoutPanel();
            this.labelControl17 = new DevExpress.XtraEditors.LabelControl();
            this.cmbmethod1 = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelControl18 = new DevExpress.XtraEditors.LabelControl();
            this.txtcommitedqty1 = new DevExpress.XtraEditors.TextEdit();
            this.labelControl19 = new DevExpress.XtraEditors.LabelControl();
            this.dtecdate1 = new DevExpress.XtraEditors.DateEdit();
            this.tableLayoutPanel22 = new System.Windows.Forms.TableLayoutPanel();
            this.labelControl25 = new DevExpress.XtraEditors.LabelControl();
            this.lookSupplier1 = new DevExpress.XtraEditors.SearchLookUpEdit();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumn6 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn7 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.labelControl29 = new DevExpress.XtraEditors.LabelControl();
            this.txtunitprice1 = new DevExpress.XtraEditors.TextEdit();
            this.labelControl31 = new DevExpress.XtraEditors.LabelControl();
            this.lbltotal1 = new DevExpress.XtraEditors.LabelControl();
            this.tableLayoutPanel23 = new System.Windows.Forms.TableLayoutPanel();
            this.labelControl35 = new DevExpress.XtraEditors.LabelControl();
            this.txtquotation = new DevExpress.XtraEditors.ButtonEdit();
            this.labelControl33 = new DevExpress.XtraEditors.LabelControl();
            this.rtxtpremarks = new DevExpress.XtraRichEdit.RichEditControl();
            this.gridControl2 = new DevExpress.XtraGrid.GridControl();
            this.gridView2 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumn11 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn12 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.tableLayoutPanel24 = new System.Windows.Forms.TableLayoutPanel();
            this.labelControl32 = new DevExpress.XtraEditors.LabelControl();
            this.buttonEdit1 = new DevExpress.XtraEditors.ButtonEdit();
            this.simpleButton1 = new DevExpress.XtraEditors.SimpleButton();
            this.tableLayoutPanel18 = new System.Windows.Forms.TableLayoutPanel();
            this.btnUpdate = new DevExpress.XtraEditors.SimpleButton();
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.barButtonItem2 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem3 = new DevExpress.XtraBars.BarButtonItem();
            this.popupMenu1 = new DevExpress.XtraBars.PopupMenu(this.components);
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 45F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 55F));
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel2, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.groupControl1, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.groupControl2, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.groupControl4, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.groupControl3, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel18, 1, 3);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 4;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 170F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 300F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.SetRowSpan(this.groupControl3, 3);
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.AutoSize = true;
            this.tableLayoutPanel2.ColumnCount = 2;
            this.tableLayoutPanel2.Controls.Add(this.labelControl1, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.lblprno, 1, 0);
            this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            // 
            // labelControl1
            // 
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Text = "PR No.:";
            // 
            // lblprno
            // 
            this.lblprno.Name = "lblprno";
            // 
            // groupControl1
            // 
            this.groupControl1.Controls.Add(this.tableLayoutPanel3);
            this.groupControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupControl1.Name = "groupControl1";
            this.groupControl1.Text = "Item";
            // 
            // tableLayoutPanel3
            // 
            this.tableLayoutPanel3.AutoSize = true;
            this.tableLayoutPanel3.ColumnCount = 2;
            this.tableLayoutPanel3.Controls.Add(this.labelControl3, 0, 0);
            this.tableLayoutPanel3.Controls.Add(this.lbldesc, 1, 0);
            this.tableLayoutPanel3.Controls.Add(this.labelControl2, 0, 1);
            this.tableLayoutPanel3.Controls.Add(this.lblorder, 1, 1);
            this.tableLayoutPanel3.Controls.Add(this.labelControl4, 0, 2);
            this.tableLayoutPanel3.Controls.Add(this.lbluom, 1, 2);
            this.tableLayoutPanel3.Controls.Add(this.labelControl6, 0, 3);
            this.tableLayoutPanel3.Controls.Add(this.lbleu, 1, 3);
            this.tableLayoutPanel3.Controls.Add(this.labelControl5, 0, 4);
            this.tableLayoutPanel3.Controls.Add(this.lblic, 1, 4);
            this.tableLayoutPanel3.Controls.Add(this.labelControl8, 0, 5);
            this.tableLayoutPanel3.Controls.Add(this.lblmin, 1, 5);
            this.tableLayoutPanel3.Controls.Add(this.labelControl10, 0, 6);
            this.tableLayoutPanel3.Controls.Add(this.lblmax, 1, 6);
            this.tableLayoutPanel3.Controls.Add(this.labelControl7, 0, 7);
            this.tableLayoutPanel3.Controls.Add(this.lblspecs, 1, 7);
            this.tableLayoutPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            // 
            // labelControl3
            // 
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Text = "Description:";
            // 
            // lbldesc
            // 
            this.lbldesc.Name = "lbldesc";
            // 
            // labelControl2
            // 
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Text = "Order Qty:";
            // 
            // lblorder
            // 
            this.lblorder.Name = "lblorder";
            // 
            // labelControl4
            // 
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Text = "UoM:";
            // 
            // lbluom
            // 
            this.lbluom.Name = "lbluom";
            // 
            // labelControl6
            // 
            this.labelControl6.Name = "labelControl6";
            this.labelControl6.Text = "Expected Usage:";
            // 
            // lbleu
            // 
            this.lbleu.Name = "lbleu";
            // 
            // labelControl5
            // 
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Text = "Item Category:";
            // 
            // lblic
            // 
            this.lblic.Name = "lblic";
            // 
            // labelControl8
            // 
            this.labelControl8.Name = "labelControl8";
            this.labelControl8.Text = "Min Qty:";
            // 
            // lblmin
            // 
            this.lblmin.Name = "lblmin";
            // 
            // labelControl10
            // 
            this.labelControl10.Name = "labelControl10";
            this.labelControl10.Text = "Max Qty:";
            // 
            // lblmax
            // 
            this.lblmax.Name = "lblmax";
            // 
            // labelControl7
            // 
            this.labelControl7.Name = "labelControl7";
            this.labelControl7.Text = "Specification:";
            // 
            // lblspecs
            // 
            this.lblspecs.Name = "lblspecs";
            // 
            // groupControl2
            // 
            this.groupControl2.Controls.Add(this.tableLayoutPanel8);
            this.groupControl2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupControl2.Name = "groupControl2";
            this.groupControl2.Text = "PR Details";
            // 
            // tableLayoutPanel8
            // 
            this.tableLayoutPanel8.AutoSize = true;
            this.tableLayoutPanel8.ColumnCount = 2;
            this.tableLayoutPanel8.Controls.Add(this.labelControl12, 0, 0);
            this.tableLayoutPanel8.Controls.Add(this.lblsrsno, 1, 0);
            this.tableLayoutPanel8.Controls.Add(this.labelControl9, 0, 1);
            this.tableLayoutPanel8.Controls.Add(this.searchLookUpEdit1, 1, 1);
            this.tableLayoutPanel8.Controls.Add(this.labelControl11, 0, 2);
            this.tableLayoutPanel8.Controls.Add(this.lbldateneeded, 1, 2);
            this.tableLayoutPanel8.Controls.Add(this.labelControl14, 0, 3);
            this.tableLayoutPanel8.Controls.Add(this.rtxtPurpose, 1, 3);
            this.tableLayoutPanel8.Controls.Add(this.labelControl13, 0, 4);
            this.tableLayoutPanel8.Controls.Add(this.rtxtremarks, 1, 4);
            this.tableLayoutPanel8.Controls.Add(this.cbwss, 1, 5);
            this.tableLayoutPanel8.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel8.Name = "tableLayoutPanel8";
            // 
            // labelControl12
            // 
            this.labelControl12.Name = "labelControl12";
            this.labelControl12.Text = "SRS No.:";
            // 
            // lblsrsno
            // 
            this.lblsrsno.Name = "lblsrsno";
            // 
            // labelControl9
            // 
            this.labelControl9.Name = "labelControl9";
            this.labelControl9.Text = "JO No.:";
            // 
            // searchLookUpEdit1
            // 
            this.searchLookUpEdit1.Name = "searchLookUpEdit1";
            this.searchLookUpEdit1.Properties.PopupView = this.gridView3;
            this.searchLookUpEdit1.Size = new System.Drawing.Size(250, 20);
            // 
            // gridView3
            // 
            this.gridView3.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn1,
            this.gridColumn2,
            this.gridColumn3});
            this.gridView3.Name = "gridView3";
            // 
            // gridColumn1
            // 
            this.gridColumn1.Caption = "ID";
            this.gridColumn1.FieldName = "joid";
            this.gridColumn1.Name = "gridColumn1";
            // 
            // gridColumn2
            // 
            this.gridColumn2.Caption = "JO Number";
            this.gridColumn2.FieldName = "jo number";
            this.gridColumn2.Name = "gridColumn2";
            this.gridColumn2.Visible = true;
            this.gridColumn2.VisibleIndex = 0;
            // 
            // gridColumn3
            // 
            this.gridColumn3.Caption = "Description";
            this.gridColumn3.FieldName = "JO_DescWork";
            this.gridColumn3.Name = "gridColumn3";
            this.gridColumn3.Visible = true;
            this.gridColumn3.VisibleIndex = 1;
            // 
            // labelControl11
            // 
            this.labelControl11.Name = "labelControl11";
            this.labelControl11.Text = "Date Needed:";
            // 
            // lbldateneeded
            // 
            this.lbldateneeded.Name = "lbldateneeded";
            // 
            // labelControl14
            // 
            this.labelControl14.Name = "labelControl14";
            this.labelControl14.Text = "Purpose:";
            // 
            // rtxtPurpose
            // 
            this.rtxtPurpose.Name = "rtxtPurpose";
            this.rtxtPurpose.Size = new System.Drawing.Size(250, 40);
            // 
            // labelControl13
            // 
            this.labelControl13.Name = "labelControl13";
            this.labelControl13.Text = "Remarks:";
            // 
            // rtxtremarks
            // 
            this.rtxtremarks.Name = "rtxtremarks";
            this.rtxtremarks.Size = new System.Drawing.Size(250, 40);
            // 
            // cbwss
            // 
            this.cbwss.Name = "cbwss";
            this.cbwss.Properties.Caption = "With suggested supplier";
            this.cbwss.Size = new System.Drawing.Size(200, 20);
            // 
            // groupControl4
            // 
            this.groupControl4.Controls.Add(this.rtxtdecline);
            this.groupControl4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupControl4.Name = "groupControl4";
            this.groupControl4.Text = "Return Remarks";
            // 
            // rtxtdecline
            // 
            this.rtxtdecline.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rtxtdecline.Name = "rtxtdecline";
            // 
            // groupControl3
            // 
            this.groupControl3.Controls.Add(this.tableLayoutPanel10);
            this.groupControl3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupControl3.Name = "groupControl3";
            this.groupControl3.Text = "Purchasing";
            // 
            // tableLayoutPanel10
            // 
            this.tableLayoutPanel10.ColumnCount = 1;
            this.tableLayoutPanel10.Controls.Add(this.tableLayoutPanel19, 0, 0);
            this.tableLayoutPanel10.Controls.Add(this.tableLayoutPanel21, 0, 1);
            this.tableLayoutPanel10.Controls.Add(this.tableLayoutPanel20, 0, 2);
            this.tableLayoutPanel10.Controls.Add(this.tableLayoutPanel22, 0, 3);
            this.tableLayoutPanel10.Controls.Add(this.tableLayoutPanel23, 0, 4);
            this.tableLayoutPanel10.Controls.Add(this.gridControl2, 0, 5);
            this.tableLayoutPanel10.Controls.Add(this.tableLayoutPanel24, 0, 6);
            this.tableLayoutPanel10.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel10.Name = "tableLayoutPanel10";
            // 
            // tableLayoutPanel19
            // 
            this.tableLayoutPanel19.AutoSize = true;
            this.tableLayoutPanel19.ColumnCount = 6;
            this.tableLayoutPanel19.Controls.Add(this.labelControl15, 0, 0);
            this.tableLayoutPanel19.Controls.Add(this.cmbmethod, 1, 0);
            this.tableLayoutPanel19.Controls.Add(this.labelControl27, 2, 0);
            this.tableLayoutPanel19.Controls.Add(this.txtcommitedqty, 3, 0);
            this.tableLayoutPanel19.Controls.Add(this.labelControl16, 4, 0);
            this.tableLayoutPanel19.Controls.Add(this.dtecdate, 5, 0);
            this.tableLayoutPanel19.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel19.Name = "tableLayoutPanel19";
            // 
            // labelControl15
            // 
            this.labelControl15.Name = "labelControl15";
            this.labelControl15.Text = "Method:";
            // 
            // cmbmethod
            // 
            this.cmbmethod.EditValue = "-Select-";
            this.cmbmethod.Name = "cmbmethod";
            this.cmbmethod.Properties.Items.AddRange(new object[] {
            "-Select-",
            "PO",
            "PCF-Local"});
            this.cmbmethod.SelectedIndexChanged += new System.EventHandler(this.cmbmethod_SelectedIndexChanged);
            // 
            // labelControl27
            // 
            this.labelControl27.Name = "labelControl27";
            this.labelControl27.Text = "Committed Qty:";
            // 
            // txtcommitedqty
            // 
            this.txtcommitedqty.Name = "txtcommitedqty";
            this.txtcommitedqty.EditValueChanged += new System.EventHandler(this.txtcommitedqty_EditValueChanged);
            this.txtcommitedqty.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtcommitedqty_KeyDown);
            this.txtcommitedqty.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtcommitedqty_KeyPress);
            this.txtcommitedqty.Leave += new System.EventHandler(this.txtcommitedqty_Leave);
            // 
            // labelControl16
            // 
            this.labelControl16.Name = "labelControl16";
            this.labelControl16.Text = "Committed Date:";
            // 
            // dtecdate
            // 
            this.dtecdate.Name = "dtecdate";
            // 
            // tableLayoutPanel21
            // 
            this.tableLayoutPanel21.AutoSize = true;
            this.tableLayoutPanel21.ColumnCount = 6;
            this.tableLayoutPanel21.Controls.Add(this.labelControl21, 0, 0);
            this.tableLayoutPanel21.Controls.Add(this.lookSupplier, 1, 0);
            this.tableLayoutPanel21.Controls.Add(this.labelControl20, 2, 0);
            this.tableLayoutPanel21.Controls.Add(this.txtunitprice, 3, 0);
            this.tableLayoutPanel21.Controls.Add(this.labelControl23, 4, 0);
            this.tableLayoutPanel21.Controls.Add(this.lbltotal, 5, 0);
            this.tableLayoutPanel21.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel21.Name = "tableLayoutPanel21";
            this.tableLayoutPanel21.Visible = false;
            // 
            // labelControl21
            // 
            this.labelControl21.Name = "labelControl21";
            this.labelControl21.Text = "Supplier:";
            // 
            // lookSupplier
            // 
            this.lookSupplier.Name = "lookSupplier";
            this.lookSupplier.Properties.NullText = "-Select-";
            this.lookSupplier.Properties.PopupView = this.searchLookUpEdit1View;
            this.lookSupplier.Size = new System.Drawing.Size(200, 20);
            this.lookSupplier.EditValueChanged += new System.EventHandler(this.lookSupplier_EditValueChanged);
            // 
            // searchLookUpEdit1View
            // 
            this.searchLookUpEdit1View.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn4,
            this.gridColumn5});
            this.searchLookUpEdit1View.Name = "searchLookUpEdit1View";
            // 
            // gridColumn4
            // 
            this.gridColumn4.Caption = "Supplier ID";
            this.gridColumn4.FieldName = "supplier_id";
            this.gridColumn4.Name = "gridColumn4";
            // 
            // gridColumn5
            // 
            this.gridColumn5.Caption = "Supplier Name";
            this.gridColumn5.FieldName = "supplier_name";
            this.gridColumn5.Name = "gridColumn5";
            this.gridColumn5.Visible = true;
            this.gridColumn5.VisibleIndex = 0;
            // 
            // labelControl20
            // 
            this.labelControl20.Name = "labelControl20";
            this.labelControl20.Text = "Unit Price:";
            // 
            // txtunitprice
            // 
            this.txtunitprice.Name = "txtunitprice";
            this.txtunitprice.EditValueChanged += new System.EventHandler(this.txtunitprice_EditValueChanged);
            this.txtunitprice.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtunitprice_KeyDown);
            this.txtunitprice.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtunitprice_KeyPress);
            // 
            // labelControl23
            // 
            this.labelControl23.Name = "labelControl23";
            this.labelControl23.Text = "Total:";
            // 
            // lbltotal
            // 
            this.lbltotal.Name = "lbltotal";
            this.lbltotal.Text = "0.00";
            // 
            // tableLayoutPanel20
            // 
            this.tableLayoutPanel20.AutoSize = true;
            this.tableLayoutPanel20.ColumnCount = 6;
            this.tableLayoutPanel20.Controls.Add(this.labelControl17, 0, 0);
            this.tableLayoutPanel20.Controls.Add(this.cmbmethod1, 1, 0);
            this.tableLayoutPanel20.Controls.Add(this.labelControl18, 2, 0);
            this.tableLayoutPanel20.Controls.Add(this.txtcommitedqty1, 3, 0);
            this.tableLayoutPanel20.Controls.Add(this.labelControl19, 4, 0);
            this.tableLayoutPanel20.Controls.Add(this.dtecdate1, 5, 0);
            this.tableLayoutPanel20.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel20.Name = "tableLayoutPanel20";
            this.tableLayoutPanel20.Visible = false;
            // 
            // labelControl17
            // 
            this.labelControl17.Name = "labelControl17";
            this.labelControl17.Text = "Method:";
            // 
            // cmbmethod1
            // 
            this.cmbmethod1.EditValue = "-Select-";
            this.cmbmethod1.Name = "cmbmethod1";
            this.cmbmethod1.SelectedIndexChanged += new System.EventHandler(this.cmbmethod1_SelectedIndexChanged);
            this.cmbmethod1.SelectedIndexChanged += new System.EventHandler(this.frmPR_Update_Load_1);
            // 
            // labelControl18
            // 
            this.labelControl18.Name = "labelControl18";
            this.labelControl18.Text = "Committed Qty:";
            // 
            // txtcommitedqty1
            // 
            this.txtcommitedqty1.Name = "txtcommitedqty1";
            this.txtcommitedqty1.EditValueChanged += new System.EventHandler(this.txtcommitedqty1_EditValueChanged);
            this.txtcommitedqty1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtcommitedqty1_KeyDown);
            this.txtcommitedqty1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtcommitedqty1_KeyPress);
            this.txtcommitedqty1.Leave += new System.EventHandler(this.txtcommitedqty1_Leave);
            // 
            // labelControl19
            // 
            this.labelControl19.Name = "labelControl19";
            this.labelControl19.Text = "Committed Date:";
            // 
            // dtecdate1
            // 
            this.dtecdate1.Name = "dtecdate1";
            // 
            // tableLayoutPanel22
            // 
            this.tableLayoutPanel22.AutoSize = true;
            this.tableLayoutPanel22.ColumnCount = 6;
            this.tableLayoutPanel22.Controls.Add(this.labelControl25, 0, 0);
            this.tableLayoutPanel22.Controls.Add(this.lookSupplier1, 1, 0);
            this.tableLayoutPanel22.Controls.Add(this.labelControl29, 2, 0);
            this.tableLayoutPanel22.Controls.Add(this.txtunitprice1, 3, 0);
            this.tableLayoutPanel22.Controls.Add(this.labelControl31, 4, 0);
            this.tableLayoutPanel22.Controls.Add(this.lbltotal1, 5, 0);
            this.tableLayoutPanel22.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel22.Name = "tableLayoutPanel22";
            this.tableLayoutPanel22.Visible = false;
            // 
            // labelControl25
            // 
            this.labelControl25.Name = "labelControl25";
            this.labelControl25.Text = "Supplier:";
            // 
            // lookSupplier1
            // 
            this.lookSupplier1.Name = "lookSupplier1";
            this.lookSupplier1.Properties.NullText = "-Select-";
            this.lookSupplier1.Properties.PopupView = this.gridView1;
            this.lookSupplier1.Size = new System.Drawing.Size(200, 20);
            // 
            // gridView1
            // 
            this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn6,
            this.gridColumn7});
            this.gridView1.Name = "gridView1";
            // 
            // gridColumn6
            // 
            this.gridColumn6.Caption = "Supplier ID";
            this.gridColumn6.FieldName = "supplier_id";
            this.gridColumn6.Name = "gridColumn6";
            // 
            // gridColumn7
            // 
            this.gridColumn7.Caption = "Supplier Name";
            this.gridColumn7.FieldName = "supplier_name";
            this.gridColumn7.Name = "gridColumn7";
            this.gridColumn7.Visible = true;
            this.gridColumn7.VisibleIndex = 0;
            // 
            // labelControl29
            // 
            this.labelControl29.Name = "labelControl29";
            this.labelControl29.Text = "Unit Price:";
            // 
            // txtunitprice1
            // 
            this.txtunitprice1.Name = "txtunitprice1";
            this.txtunitprice1.EditValueChanged += new System.EventHandler(this.txtunitprice1_EditValueChanged);
            this.txtunitprice1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtunitprice1_KeyDown);
            this.txtunitprice1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtunitprice1_KeyPress);
            // 
            // labelControl31
            // 
            this.labelControl31.Name = "labelControl31";
            this.labelControl31.Text = "Total:";
            // 
            // lbltotal1
            // 
            this.lbltotal1.Name = "lbltotal1";
            this.lbltotal1.Text = "0.00";
            // 
            // tableLayoutPanel23
            // 
            this.tableLayoutPanel23.AutoSize = true;
            this.tableLayoutPanel23.ColumnCount = 2;
            this.tableLayoutPanel23.Controls.Add(this.labelControl35, 0, 0);
            this.tableLayoutPanel23.Controls.Add(this.txtquotation, 1, 0);
            this.tableLayoutPanel23.Controls.Add(this.labelControl33, 0, 1);
            this.tableLayoutPanel23.Controls.Add(this.rtxtpremarks, 1, 1);
            this.tableLayoutPanel23.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel23.Name = "tableLayoutPanel23";
            // 
            // labelControl35
            // 
            this.labelControl35.Name = "labelControl35";
            this.labelControl35.Text = "Quotation:";
            // 
            // txtquotation
            // 
            this.txtquotation.Name = "txtquotation";
            this.txtquotation.Size = new System.Drawing.Size(300, 20);
            this.txtquotation.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.txtquotation_ButtonClick);
            // 
            // labelControl33
            // 
            this.labelControl33.Name = "labelControl33";
            this.labelControl33.Text = "Remarks:";
            // 
            // rtxtpremarks
            // 
            this.rtxtpremarks.Name = "rtxtpremarks";
            this.rtxtpremarks.Size = new System.Drawing.Size(300, 40);
            // 
            // gridControl2
            // 
            this.gridControl2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControl2.MainView = this.gridView2;
            this.gridControl2.Name = "gridControl2";
            this.gridControl2.UseEmbeddedNavigator = true;
            this.gridControl2.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView2});
            this.gridControl2.EmbeddedNavigator.ButtonClick += new DevExpress.XtraEditors.NavigatorButtonClickEventHandler(this.gridControl2_EmbeddedNavigator_ButtonClick);
            this.gridControl2.MouseClick += new System.Windows.Forms.MouseEventHandler(this.gridControl2_MouseClick);
            // 
            // gridView2
            // 
            this.gridView2.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn11,
            this.gridColumn12});
            this.gridView2.GridControl = this.gridControl2;
            this.gridView2.Name = "gridView2";
            // 
            // gridColumn11
            // 
            this.gridColumn11.Caption = "Attachment";
            this.gridColumn11.FieldName = "filename";
            this.gridColumn11.Name = "gridColumn11";
            this.gridColumn11.Visible = true;
            this.gridColumn11.VisibleIndex = 0;
            // 
            // gridColumn12
            // 
            this.gridColumn12.Caption = "GCP Name";
            this.gridColumn12.FieldName = "gcp_name";
            this.gridColumn12.Name = "gridColumn12";
            // 
            // tableLayoutPanel24
            // 
            this.tableLayoutPanel24.AutoSize = true;
            this.tableLayoutPanel24.ColumnCount = 3;
            this.tableLayoutPanel24.Controls.Add(this.labelControl32, 0, 0);
            this.tableLayoutPanel24.Controls.Add(this.buttonEdit1, 1, 0);
            this.tableLayoutPanel24.Controls.Add(this.simpleButton1, 2, 0);
            this.tableLayoutPanel24.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel24.Name = "tableLayoutPanel24";
            // 
            // labelControl32
            // 
            this.labelControl32.Name = "labelControl32";
            this.labelControl32.Text = "Attachment:";
            // 
            // buttonEdit1
            // 
            this.buttonEdit1.Name = "buttonEdit1";
            this.buttonEdit1.Size = new System.Drawing.Size(250, 20);
            this.buttonEdit1.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.buttonEdit1_ButtonClick);
            // 
            // simpleButton1
            // 
            this.simpleButton1.Name = "simpleButton1";
            this.simpleButton1.Text = "Add";
            this.simpleButton1.Click += new System.EventHandler(this.simpleButton1_Click);
            // 
            // tableLayoutPanel18
            // 
            this.tableLayoutPanel18.AutoSize = true;
            this.tableLayoutPanel18.ColumnCount = 1;
            this.tableLayoutPanel18.Controls.Add(this.btnUpdate, 0, 0);
            this.tableLayoutPanel18.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel18.Name = "tableLayoutPanel18";
            // 
            // btnUpdate
            // 
            this.btnUpdate.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.btnUpdate.Name = "btnUpdate";
            this.btnUpdate.Size = new System.Drawing.Size(120, 30);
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
            // frmPR_Update
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1000, 620);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "frmPR_Update";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "PR Update";
            this.Load += new System.EventHandler(this.frmPR_Update_Load);
            this.Load += new System.EventHandler(this.supplier1);
            this.Load += new System.EventHandler(this.frmPR_Update_Load_1);
            this.ResumeLayout(false);
        }

        private DevExpress.XtraGrid.Columns.GridColumn gridColumn5;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn6;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn7;
    }
}

/*
 * Loads one purchase request item into the form and lets the user attach a quotation PDF. On load,
 * a PR_Update_Class is created and its tables are given columns named after the form's lookup and
 * grid views. It is then filled from pr_item_id, and its properties are copied into labels,
 * lookups and inputs. The data calls must run before the properties that depend on them are read:
 * fillData, then PPD_Data, then Attachment_List. Dispose releases the designer components along
 * with the form.
 */
using DevExpress.XtraEditors.Controls;
using System;
using System.Data;
using System.IO;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Web;
using System.Windows.Forms;

namespace DalteVel.PR_Update
{
    public partial class frmPR_Update : DevExpress.XtraEditors.XtraForm
    {
        #region Form Events

        /// <summary>
        /// Shows a PDF-only open dialog. On OK, it keeps the full path in quotation_path and the
        /// bare file name in both the text box and quotation_name. Cancelling leaves the earlier
        /// choice unchanged.
        /// </summary>
        private void txtquotation_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            OFD = new OpenFileDialog();
            OFD.Title = "Select attach pdf";
            OFD.Filter = "PDF | *.pdf";
            if (OFD.ShowDialog() == DialogResult.OK)
            {
                this.quotation_path = OFD.FileName;
                txtquotation.Text = Path.GetFileName(quotation_path);
                this.quotation_name = Path.GetFileName(quotation_path);
            }
        }

        private void frmPR_Update_Load(object sender, EventArgs e)
        {
            try
            {
                dtsupplier = new DataTable();
                dtsupplier.Columns.Add("supplier_id");
                dtsupplier.Columns.Add("supplier_name");

                dtsupplier1 = new DataTable();
                dtsupplier1.Columns.Add("supplier_id");
                dtsupplier1.Columns.Add("supplier_name");

                lblprno.Text = pr_no;
                pr_update = new PR_Update_Class();
                pr_update.DTJO = new System.Data.DataTable();
                // The column names come from the first three columns of the job order lookup view,
                // so these rows line up with the fields that view displays.
                pr_update.DTJO.Columns.Add(this.searchLookUpEdit1.Properties.View.Columns[0].FieldName);
                pr_update.DTJO.Columns.Add(this.searchLookUpEdit1.Properties.View.Columns[1].FieldName);
                pr_update.DTJO.Columns.Add(this.searchLookUpEdit1.Properties.View.Columns[2].FieldName);

                pr_update.DT_Supplier_PO = new System.Data.DataTable();
                pr_update.DT_Supplier_PO.Columns.Add(this.lookSupplier.Properties.View.Columns[0].FieldName);

                pr_update.DT_Supplier_PO = new System.Data.DataTable();
                pr_update.DT_Supplier_PO.Columns.Add(this.lookSupplier.Properties.View.Columns[0].FieldName);
                // Every item property read below is populated here, so this call must stay ahead
                // of them.
                pr_update.fillData(pr_item_id);
                hold_status = pr_update.Hold_Status;
                // Branch is set only after fillData, so the load itself does not see this value.
                pr_update.Branch = global.branch;

                lbldesc.Text = pr_update.Item_Description;
                lblorder.Text = pr_update.Replenish_Qty;
                lbluom.Text = pr_update.UoM;
                lbleu.Text = pr_update.EU;
                lblic.Text = pr_update.Item_Category;
                lblmin.Text = pr_update.Min_Qty;
                lblmax.Text = pr_update.Max_Qty;
                lblspecs.Text = pr_update.Specification;
                lblsrsno.Text = pr_update.SRS_No;

                searchLookUpEdit1.Properties.DataSource = pr_update.data_jo();
                searchLookUpEdit1.Properties.DisplayMember = "jo number";
                // Because joid is the value member, JO_No selects a row only when it equals a joid
                // in data_jo; otherwise nothing is selected.
                searchLookUpEdit1.Properties.ValueMember = "joid";
                searchLookUpEdit1.EditValue = pr_update.JO_No;

                lbldateneeded.Text = pr_update.Date_Needed;
                rtxtPurpose.Text = pr_update.Purpose;
                rtxtremarks.Text = pr_update.Remarks;
                cbwss.Checked = pr_update.WSS;


                // Loads the second group of properties: method, committed quantity and date,
                // supplier and unit price. It fills two sets, unsuffixed and suffixed 1, which
                // feed the two rows of controls below.
                pr_update.PPD_Data(pr_item_id);
                // A null method shows the "-Select-" placeholder rather than an empty box.
                cmbmethod.Text = pr_update.Method ?? "-Select-";
                lookSupplier.Properties.DisplayMember = "Supplier Name";
                // The display and value members are the same field, so EditValue holds the
                // supplier name itself, as set from PPD_Supplier.
                lookSupplier.Properties.ValueMember = "Supplier Name";

                txtcommitedqty.Text = pr_update.Committed_Qty;
                dtecdate.Text = pr_update.Committed_Date;
                lookSupplier.EditValue = pr_update.PPD_Supplier;
                txtunitprice.Text = pr_update.Unit_Price;

                cmbmethod1.Text = pr_update.Method1 ?? "-Select-";
                lookSupplier1.Properties.DisplayMember = "Supplier Name";
                lookSupplier1.Properties.ValueMember = "Supplier Name";
                txtcommitedqty1.Text = pr_update.Committed_Qty1;
                dtecdate1.Text = pr_update.Committed_Date1;
                lookSupplier1.EditValue = pr_update.PPD_Supplier1;
                txtunitprice1.Text = pr_update.Unit_Price1;

                rtxtdecline.Text = pr_update.Decline_Remarks;
                srs_id = pr_update.SRS_ID;

                // The attachment table gets gridView2's field names before Attachment_List fills
                // it, so the bound grid finds its columns.
                pr_update.DT_Attachment = new System.Data.DataTable();
                pr_update.DT_Attachment.Columns.Add(this.gridView2.Columns[0].FieldName);
                pr_update.DT_Attachment.Columns.Add(this.gridView2.Columns[1].FieldName);
                pr_update.Attachment_List(pr_item_id);
                gridControl2.DataSource = pr_update.DT_Attachment;


            }
            finally
            {

            }
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            // Only managed designer components are disposed, and only when called with disposing
            // true.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}

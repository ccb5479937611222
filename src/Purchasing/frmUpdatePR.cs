/*
 * Lets a purchasing user review one purchase-request item and record how it will be sourced. There
 * is a first method, quantity, date, supplier and price row, and a second row that is required
 * when the committed quantity is below the ordered quantity. btnUpdate_Click validates the inputs,
 * then calls update_code, which posts the PQ item and any second-row quantities to the HTTP API
 * and then chains into response_update. response_update rewrites the PR item, replaces its PPD
 * records, sets its status, logs history and closes the form. PDF attachments go to and are
 * removed from a Cloud Storage bucket under "purchasing/PPD_Attachment/", keyed by a generated
 * gcp_name kept in gridView2. Viewer forms disable this form until their FormClosed handler
 * enables it again.
 */
using System;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraNavBar;
using DevExpress.XtraBars;
using DevExpress.XtraPdfViewer;
using System.IO;
using System.Net.Http;
using System.Net.Http.Headers;
using Newtonsoft.Json.Linq;
using Google.Apis.Storage.v1.Data;
using Google.Cloud.Storage.V1;
using Google.Apis.Download;
using Google.Apis.Storage.v1;
using Google.Apis.Auth.OAuth2;
using Google.Apis.Services;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;

namespace DalteVel
{
    public partial class frmUpdatePR : DevExpress.XtraEditors.XtraForm
    {
        private void btnUpdate_Click(object sender, EventArgs e)
        {
            // The first row has three required fields. Every one that fails is flagged in the same
            // click, not just the first, and nothing is sent.
            if (cmbmethod.Text == "-Select-" ||
                !double.TryParse(txtcommitedqty.Text, out _) ||
                String.IsNullOrEmpty(dtecdate.Text))
            {
                if (cmbmethod.Text == "-Select-")
                {
                    cmbmethod.ErrorText = "Required field!";
                    cmbmethod.ErrorIconAlignment = ErrorIconAlignment.MiddleRight;
                }
                if (!double.TryParse(txtcommitedqty.Text, out _))
                {
                    txtcommitedqty.ErrorText = "Required field!";
                    txtcommitedqty.ErrorIconAlignment = ErrorIconAlignment.MiddleRight;
                }
                if (String.IsNullOrEmpty(dtecdate.Text))
                {
                    dtecdate.ErrorText = "Required field!";
                    dtecdate.ErrorIconAlignment = ErrorIconAlignment.MiddleRight;
                }
            }
            else
            {
                // Supplier and price are only checked when the method is PCF-Local. Because the
                // checks are chained with else-if, at most one of them is flagged per click, and
                // either one stops the update.
                if (lookSupplier.Text == "-Select-" && cmbmethod.Text == "PCF-Local")
                {
                    lookSupplier.ErrorText = "Required field!";
                    lookSupplier.ErrorIconAlignment = ErrorIconAlignment.MiddleRight;
                }
                else if (!double.TryParse(txtunitprice.Text, out _) && cmbmethod.Text == "PCF-Local")
                {
                    txtunitprice.ErrorText = "Required field!";
                    txtunitprice.ErrorIconAlignment = ErrorIconAlignment.MiddleRight;
                }
                else
                {
                    // error only collects second-row failures, because first-row failures never
                    // reach this branch.
                    bool error = false;

                    // The second row is only checked when the committed quantity is below the
                    // ordered quantity in lblorder. For example, 60 committed of 100 ordered
                    // requires the second row, while 100 of 100 skips it. txtcommitedqty is known
                    // to be numeric by now, but lblorder is parsed without TryParse, so a
                    // non-numeric label throws.
                    if (double.Parse(txtcommitedqty.Text) < double.Parse(lblorder.Text))
                    {
                        // This follows the same rule as the first row: each failing second-row
                        // field is flagged and error is set.
                        if (cmbmethod1.Text == "-Select-" ||
                            !double.TryParse(txtcommitedqty1.Text, out _) ||
                            String.IsNullOrEmpty(dtecdate1.Text))
                        {
                            if (cmbmethod1.Text == "-Select-")
                            {
                                cmbmethod1.ErrorText = "Required field!";
                                cmbmethod1.ErrorIconAlignment = ErrorIconAlignment.MiddleRight;
                                error = true;
                            }
                            if (!double.TryParse(txtcommitedqty1.Text, out _))
                            {
                                txtcommitedqty1.ErrorText = "Required field!";
                                txtcommitedqty1.ErrorIconAlignment = ErrorIconAlignment.MiddleRight;
                                error = true;
                            }
                            if (String.IsNullOrEmpty(dtecdate1.Text))
                            {
                                dtecdate1.ErrorText = "Required field!";
                                dtecdate1.ErrorIconAlignment = ErrorIconAlignment.MiddleRight;
                                error = true;
                            }

                        }
                        else
                        {
                            // The supplier and price checks again apply only to PCF-Local and flag
                            // at most one field.
                            if (lookSupplier1.Text == "-Select-" && cmbmethod1.Text == "PCF-Local")
                            {
                                lookSupplier1.ErrorText = "Required field!";
                                lookSupplier1.ErrorIconAlignment = ErrorIconAlignment.MiddleRight;
                                error = true;
                            }
                            else if (!double.TryParse(txtunitprice1.Text, out _) && cmbmethod1.Text == "PCF-Local")
                            {
                                txtunitprice1.ErrorText = "Required field!";
                                txtunitprice1.ErrorIconAlignment = ErrorIconAlignment.MiddleRight;
                                error = true;
                            }
                        }
                    }

                    // update_code is async void, so this handler returns before the requests
                    // finish. update_code disables btnUpdate itself to block a second submit.
                    if (!error)
                    {
                        update_code();
                    }
                }
            }
        }

        /// <summary>
        /// PCF-Local fills the supplier with the fixed local supplier name and the price with "1"
        /// and locks both editors. PCF-Import unlocks them and loads the supplier list. Any other
        /// choice locks them without clearing their text.
        /// </summary>
        private async void cmbmethod_SelectedIndexChanged(object sender, EventArgs e)
        {
            ComboBoxEdit cmb = sender as ComboBoxEdit;
            if (cmb.Text == "PCF-Local")
            {
                lookSupplier.Text = "Example Local Supplier";
                txtunitprice.Text = "1";
                lookSupplier.Enabled = false;
                txtunitprice.Enabled = false;
                
            }
            else if (cmb.Text == "PCF-Import")
            {
                lblsupplier.Enabled = true;
                lblunitprice.Enabled = true;

                // The "supplier" endpoint returns JSON, which global.DataTableJsonConverter turns
                // into the lookup's rows, shown by their "supplier" column. On a failed status the
                // old data source stays, but the editors are still enabled below.
                HttpResponseMessage httpResponse = await global.client.GetAsync(@"supplier");
                if (httpResponse.IsSuccessStatusCode)
                {
                    var content = httpResponse.Content.ReadAsStringAsync().Result;
                    DataTable table = global.DataTableJsonConverter(content);
                    this.lookSupplier.Properties.DataSource = table;
                    this.lookSupplier.Properties.DisplayMember = "supplier";
                }

                lookSupplier.Enabled = true;
                txtunitprice.Enabled = true;
            }
            else
            {
                lblsupplier.Enabled = false;
                lblunitprice.Enabled = false;
                lookSupplier.Enabled = false;
                txtunitprice.Enabled = false;
            }
        }

        private void gridView2_CustomRowCellEditForEditing(object sender, DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventArgs e)
        {
           
        }

        /// <summary>
        /// Mirrors cmbmethod_SelectedIndexChanged for the second row's editors. The PCF-Import
        /// branch enables lblsupplier and lblunitprice, which belong to the first row, and the
        /// fallback branch leaves the labels as they are.
        /// </summary>
        private async void cmbmethod1_SelectedIndexChanged(object sender, EventArgs e)
        {
            ComboBoxEdit cmb = sender as ComboBoxEdit;
            if (cmb.Text == "PCF-Local")
            {
                lookSupplier1.Text = "Example Local Supplier";
                txtunitprice1.Text = "1";
                lookSupplier1.Enabled = false;
                txtunitprice1.Enabled = false;
            }
            else if (cmb.Text == "PCF-Import")
            {
                lblsupplier.Enabled = true;
                lblunitprice.Enabled = true;

                HttpResponseMessage httpResponse = await global.client.GetAsync(@"supplier");
                if (httpResponse.IsSuccessStatusCode)
                {
                    var content = httpResponse.Content.ReadAsStringAsync().Result;
                    DataTable table = global.DataTableJsonConverter(content);
                    this.lookSupplier1.Properties.DataSource = table;
                    this.lookSupplier1.Properties.DisplayMember = "supplier";
                }

                lookSupplier1.Enabled = true;
                txtunitprice1.Enabled = true;
            }
            else
            {
                lookSupplier1.Enabled = false;
                txtunitprice1.Enabled = false;
            }
        }

        private void gridView2_ValidateRow(object sender, DevExpress.XtraGrid.Views.Base.ValidateRowEventArgs e)
        {
            
        }

        /// <summary>
        /// Only records the chosen PDF's full path in path and its file name in attachment_name and
        /// the editor. Nothing is uploaded here.
        /// </summary>
        private void buttonEdit1_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            OFD = new OpenFileDialog();
            OFD.Title = "Select attach pdf";
            OFD.Filter = "PDF | *.pdf";
            if (OFD.ShowDialog() == DialogResult.OK)
            {
                path = OFD.FileName;
                buttonEdit1.Text = Path.GetFileName(path);
                attachment_name = Path.GetFileName(path);
            }
        }

        /// <summary>
        /// Adds and uploads one attachment. The limit is checked as exactly three grid rows, so the
        /// fourth pick is refused.
        /// </summary>
        private async void simpleButton1_Click(object sender, EventArgs e)
        {
            if (gridView2.RowCount == 3)
            {
                MessageBox.Show("Maximum attachment!", global.title, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                OpenFileDialog fd = new OpenFileDialog();
                fd.Multiselect = false;
                fd.Title = "Select Pdf..";
                fd.Filter = "PDF Files |*.pdf|All Files|*.*";
                fd.InitialDirectory = @"C:\";
                if (fd.ShowDialog() == DialogResult.OK)
                {
                    String name = fd.FileName;



                    // The values are written to FocusedRowHandle, which relies on AddNewRow having
                    // focused the new row.
                    gridView2.AddNewRow();
                    gridView2.SetRowCellValue(gridView2.FocusedRowHandle, "filename", fd.SafeFileName);

                    // The storage name is the MD5 of the full local path, then the current
                    // day_month_year_hour_minute_second with a 12-hour hour and no AM/PM, then
                    // ".pdf". The timestamp keeps repeat uploads of the same file apart, except
                    // within the same second or at the same 12-hour clock time.
                    string gcp_name = global.MD5(name) + DateTime.Now.ToString("dd_MM_yyyy_hh_mm_ss") + ".pdf";

                    gridView2.SetRowCellValue(gridView2.FocusedRowHandle, "gcp_name", gcp_name);

                    // The grid row is filled before the upload, so an exception while opening or
                    // uploading the file leaves that row in gridView2.
                    using (System.IO.FileStream stream = new System.IO.FileStream(fd.FileName, System.IO.FileMode.Open))
                    {
                        global.storageClient.UploadObject(global.bucketName, "purchasing/PPD_Attachment/" + gcp_name, "application/pdf", stream);
                    }
                }
            }
        }

        /// <summary>
        /// Removal uses the gcp_name field, not a value read from the selected grid row. Both
        /// deletions must succeed before the editor is cleared and the selected rows are deleted.
        /// Any exception, including a non-success status, goes to the message box.
        /// </summary>
        private async void barButtonItem3_ItemClick(object sender, ItemClickEventArgs e)
        {
            DialogResult remove = MessageBox.Show("Are you sure you want to remove this attachment?",
                global.title, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (System.Windows.Forms.DialogResult.Yes == remove)
            {
                try
                {
                    // The storage object is deleted before the API record, so if the API call then
                    // fails, the object is already gone while the record and grid row remain.
                    global.storageClient.DeleteObject(global.bucketName, "purchasing/PPD_Attachment/" + gcp_name);
                    (await global.client.DeleteAsync("PRAttachment/Delete?gcp_name=" + Uri.EscapeDataString(gcp_name))).EnsureSuccessStatusCode();
                    buttonEdit1.Text = null;
                    MessageBox.Show("Selected attached file removed!", global.title, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    gridView2.DeleteSelectedRows();
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, global.title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// The handler is attached before Show so the FormClosed handler can re-enable this form,
        /// which stays disabled while the viewer is open.
        /// </summary>
        private void barButtonItem2_ItemClick(object sender, ItemClickEventArgs e)
        {

            frmView_Attachment view_attachment = new frmView_Attachment();
            view_attachment.FormClosed += new FormClosedEventHandler(View_attachment_FormClosed);
            this.Enabled = false;
            view_attachment.gcp_name = gcp_name;
            view_attachment.Show();
        }


        private void View_attachment_FormClosed(object sender, FormClosedEventArgs e)
        {
            this.Enabled = true;
        }

        /// <summary>
        /// Any key pressed with Control as the only modifier is marked handled and the selection is
        /// cleared. Ctrl+Shift combinations do not match, and the key press itself is not
        /// suppressed.
        /// </summary>
        private void txtcommitedqty_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Modifiers == Keys.Control)
            {
                e.Handled = true;
                txtcommitedqty.SelectionLength = 0;
            }
        }

        /// <summary>
        /// Only Ctrl+V is blocked here, and SuppressKeyPress also drops the character, unlike the
        /// other KeyDown handlers.
        /// </summary>
        private void txtunitprice_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Control && e.KeyCode == Keys.V)
            {
                e.Handled = true;
                e.SuppressKeyPress = true;
            }
        }

        private void txtcommitedqty1_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Modifiers == Keys.Control)
            {
                e.Handled = true;
                txtcommitedqty1.SelectionLength = 0;
            }
        }

        /// <summary>
        /// Today's date is turned into a string and parsed back, which gives midnight today. A date
        /// equal to today is therefore accepted and only earlier days are rejected. Both parses use
        /// the current culture, so text that cannot be parsed throws.
        /// </summary>
        private void dtecdate_Leave(object sender, EventArgs e)
        {
           

            // A rejected date is cleared, so the required-field check in btnUpdate_Click will also
            // catch it on the next click.
            if (!String.IsNullOrEmpty(dtecdate.Text) && DateTime.Parse(dtecdate.Text) < DateTime.Parse(DateTime.Now.ToShortDateString()))
            {
                MessageBox.Show("Invalid Committed Date!", global.title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                this.dtecdate.Text = null;
                dtecdate.ErrorText = "Invalid Committed Date!";
                dtecdate.ErrorIconAlignment = ErrorIconAlignment.MiddleRight;
            }
        }

        /// <summary>
        /// Applies the same past-date rule to the second row's committed date.
        /// </summary>
        private void dtecdate1_Leave(object sender, EventArgs e)
        {


            if (!String.IsNullOrEmpty(dtecdate1.Text) && DateTime.Parse(dtecdate1.Text) < DateTime.Parse(DateTime.Now.ToShortDateString()))
            {
                MessageBox.Show("Invalid Committed Date!", global.title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                this.dtecdate1.Text = null;
                dtecdate1.ErrorText = "Invalid Committed Date!";
                dtecdate1.ErrorIconAlignment = ErrorIconAlignment.MiddleRight;
            }
        }

        /// <summary>
        /// Passes the editor text as the viewer's path and disables this form until
        /// Attached_file_FormClosed runs. Empty text shows a message instead.
        /// </summary>
        private void txtattachment_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            if (!String.IsNullOrEmpty(txtattachment.Text))
            {
                View_Attached_File.frmattached_file view_attach = new View_Attached_File.frmattached_file();
                view_attach.FormClosed += new FormClosedEventHandler(Attached_file_FormClosed);
                view_attach.path = txtattachment.Text;
                this.Enabled = false;
                view_attach.Show();
            }
            else
            {
                MessageBox.Show("No Attached File!", global.title, MessageBoxButtons.OK, MessageBoxIcon.Error);

            }
        }

        private void Attached_file_FormClosed(object sender, FormClosedEventArgs e)
        {
            this.Enabled = true;
        }

        /// <summary>
        /// quotation_name set here is what update_code sends as the quotation's gcp name. Nothing
        /// is uploaded in this handler.
        /// </summary>
        private void txtquotation_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            OFD = new OpenFileDialog();
            OFD.Title = "Select attach pdf";
            OFD.Filter = "PDF | *.pdf";
            if (OFD.ShowDialog() == DialogResult.OK)
            {
                quotation_path = OFD.FileName;
                txtquotation.Text = Path.GetFileName(quotation_path);
                quotation_name = Path.GetFileName(quotation_path);
            }
        }

        /// <summary>
        /// Applies the same Control-only rule as txtcommitedqty_KeyDown.
        /// </summary>
        private void txtunitprice1_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Modifiers == Keys.Control)
            {
                e.Handled = true;
                txtunitprice1.SelectionLength = 0;
            }
        }

        /// <summary>
        /// Sends the first row to "PQitem/Update", applies the second-row quantity to later rows of
        /// pqf_table when a second method is chosen, then hands off to response_update. Every
        /// failure path re-enables btnUpdate, while success ends with response_update closing the
        /// form.
        /// </summary>
        public async void update_code()
        {
            btnUpdate.Text = "Updating...";
            btnUpdate.Enabled = false;

            String quotation, price,supplier;

            String pqno = lblpqno.Text;

            // An empty quotation is sent as the four-letter string "null", not a JSON null.
            if (String.IsNullOrEmpty(txtquotation.Text))
            {
                quotation = "null";
            }
            else {
                quotation = quotation_name;
            }

            // An empty unit price defaults to "1", matching the value PCF-Local fills in.
            if (String.IsNullOrEmpty(txtunitprice.Text))
            {
                price = "1";
            }
            else
            {
                price = txtunitprice.Text;
            }

            // This falls back to the fixed local supplier name only for PCF-Local with an empty
            // supplier, and otherwise sends the text as typed.
            if (String.IsNullOrEmpty(lookSupplier.Text) && cmbmethod.Text == "PCF-Local")
            {
                supplier = "Example Local Supplier";
            }
            else {
                supplier = lookSupplier.Text;
            }

            // All values are sent as strings taken from the labels and editors. curr comes from
            // global rather than from this form.
            JObject pqitems = new JObject(
                        new JProperty("prlineno", lblprlineno.Text),
                        new JProperty("itemno", lblitemno.Text),
                        new JProperty("itemname", lblitemname.Text),
                        new JProperty("itemdesc", txtuitemdesc.Text),
                        new JProperty("qty", lblqty.Text),
                        new JProperty("pq_createdby", lblpqc.Text),
                        new JProperty("pq_dateadded", lbldatetimecreated.Text),
                        new JProperty("quotation_attachment_pqno", pqno),
                        new JProperty("quotation_attachment_gcp_name", quotation),
                        new JProperty("committed_qty", txtcommitedqty.Text),
                        new JProperty("committed_date", dtecdate.Text),
                        new JProperty("invoice_price", price),
                        new JProperty("curr", global.curr)

            );

            //update pq items
            var response = await global.client.PostAsJsonAsync("PQitem/Update?id=" + lblid.Text, pqitems);

            if (response.IsSuccessStatusCode)
            {
                // This branch depends on a second method being chosen, not on the quantity
                // comparison that btnUpdate_Click uses to require the second row.
                if (cmbmethod1.Text != "-Select-")
                {
                    Boolean ok = false;

                    int start = 0;

                    // The first one or two rows of pqf_table are skipped, depending on whether row
                    // 0's supplier is the fixed local name. For example, with four rows and a
                    // local first supplier, rows 2 and 3 each get txtcommitedqty1. An empty table
                    // throws at Rows[0].
                    if (pqf_table.Rows[0]["supplier"].ToString() != "Example Local Supplier")
                    {
                        start = 1;
                    }
                    else {
                         start = 2;
                    }

                    for (int i = start; i < pqf_table.Rows.Count; i++)
                    {
                        JObject pqitems_qty = new JObject(
                        new JProperty("committed_qty", txtcommitedqty1.Text)
                         );

                        String id = pqf_table.Rows[i]["pqi_id"].ToString();

                        var response_update_pqitems_qty = await global.client.PostAsJsonAsync("PQitem/Update?id=" + id, pqitems_qty);
                        // ok turns true if any single update succeeds. For example, one success
                        // out of three is enough to continue.
                        if (response_update_pqitems_qty.IsSuccessStatusCode)
                        {
                            ok = true;
                        }
                    }
                    // If start is at or beyond the row count, the loop never runs, ok stays false
                    // and the failure message is shown.
                    if (ok) {
                        response_update(quotation, price, supplier);
                    }
                    else
                    {
                        MessageBox.Show("Update failed!", global.title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        btnUpdate.Text = "Update";
                        btnUpdate.Enabled = true;
                    }
                }
                else { 
                    response_update(quotation,price,supplier);
               }
            }
            else
            {
                MessageBox.Show("Update failed!", global.title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                btnUpdate.Text = "Update";
                btnUpdate.Enabled = true;
            }
        }

        /// <summary>
        /// update_code reads this table through its "supplier" and "pqi_id" columns, and it starts
        /// with no columns or rows.
        /// </summary>
        DataTable pqf_table = new DataTable();

        /// <summary>
        /// Runs a fixed chain of requests. Each EnsureSuccessStatusCode throws on a non-success
        /// status, which jumps to the catch, and requests already completed are not undone.
        /// </summary>
        private async void response_update(String quotation, String price, String supplier)
        {
            try
            {
                // Both dates are parsed before any request, so bad date text fails before anything
                // is sent. They are sent in yyyy-MM-dd form, and the second is null when there is
                // no second method.
                String committed_date = DateTime.Parse(dtecdate.Text).ToString("yyyy-MM-dd");
                String committed_date1 = cmbmethod1.Text != "-Select-" ? DateTime.Parse(dtecdate1.Text).ToString("yyyy-MM-dd") : null;
                (await global.client.PutAsJsonAsync("PRItems/Purchasing_Update?id=" + pid, new JObject(new JProperty("quotation", quotation), new JProperty("updated_by", global.name)))).EnsureSuccessStatusCode();
                (await global.client.GetAsync("PPD/Delete?pr_item_id=" + pid)).EnsureSuccessStatusCode();
                (await global.client.PostAsJsonAsync("PPD", new JObject(
                            new JProperty("pr_item_id", pid),
                            new JProperty("method", cmbmethod.Text),
                            new JProperty("ppd_qty", txtcommitedqty.Text),
                            new JProperty("committed_date", committed_date),
                            new JProperty("supplier", supplier),
                            new JProperty("unit_price", price),
                            new JProperty("total_price", lbltotal.Text),
                            new JProperty("status", "Pending")))).EnsureSuccessStatusCode();
                // The second PPD record is only posted when a second method is chosen. It takes
                // its supplier and price straight from the second row's editors without the
                // defaults used for the first row.
                if (cmbmethod1.Text != "-Select-")
                {
                    (await global.client.PostAsJsonAsync("PPD", new JObject(
                            new JProperty("pr_item_id", pid),
                            new JProperty("method", cmbmethod1.Text),
                            new JProperty("ppd_qty", txtcommitedqty1.Text),
                            new JProperty("committed_date", committed_date1),
                            new JProperty("supplier", lookSupplier1.Text),
                            new JProperty("unit_price", txtunitprice1.Text),
                            new JProperty("total_price", lbltotal1.Text),
                            new JProperty("status", "Pending")))).EnsureSuccessStatusCode();
                }
                (await global.client.PutAsJsonAsync("PRItems/Status?id=" + pid, new JObject(new JProperty("status", "PR Reviewed")))).EnsureSuccessStatusCode();
                // The history entry combines pr, the item description with " - Updated", and the
                // current user name. Post is called without awaiting.
                new pr_history(pr, lbldesc.Text + " - Updated", global.name).Post("");
                MessageBox.Show(lbldesc.Text + " Updated!", global.title, MessageBoxButtons.OK, MessageBoxIcon.Information);
                // The form only closes after every request in the chain has succeeded.
                Close();
            }
            catch (Exception ex)
            {
                // On any exception the button is restored so the user can try the update again.
                MessageBox.Show(ex.Message, global.title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                btnUpdate.Text = "Update";
                btnUpdate.Enabled = true;
            }
        }

        private void repositoryItemButtonEdit1_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
        }

        /// <summary>
        /// Disposes the designer's component container when disposing managed resources, then
        /// defers to the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}

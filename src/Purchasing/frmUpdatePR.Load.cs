/*
 * Shows one requisition item, found by pid, for editing. Load runs three HTTP requests in order:
 * the item details, then its PPD split rows, then its attachments. The results fill the labels,
 * the two sets of split controls and the attachment grid. After that, edit handlers check the
 * committed quantities against the order quantity in lblorder, show or hide the second split row,
 * and recompute the line totals. The error_cq and error_cq1 flags carry a failed check from an
 * EditValueChanged handler to the matching Leave handler, which then clears the box.
 */
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;
using Google.Apis.Auth.OAuth2;
using Google.Cloud.Storage.V1;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Net.Http;
using System.Windows.Forms;

namespace DalteVel
{
    public partial class frmUpdatePR : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Load puts this value into all three request URLs, so it must be set before the form is
        /// shown.
        /// </summary>
        public string pid;
        public string pr;

        /// <summary>
        /// Holds pairs of filename and storage object name; its columns take their names from
        /// gridView2's first two columns, so the grid binds to them by field name.
        /// </summary>
        DataTable dtattachment ;
        /// <summary>
        /// Created in Load with supplier_id and supplier_name columns, as is dtsupplier1.
        /// </summary>
        DataTable dtsupplier;
        DataTable dtsupplier1;

        /// <summary>
        /// Set from the second column of the selected attachment row when the grid is clicked.
        /// </summary>
        string gcp_name;
        string gname;
        string path;

        OpenFileDialog OFD;
        string attachment_name;
        int counter;

        string quotation_path;
        string quotation_name;

        /// <summary>
        /// True after txtcommitedqty held more than the order quantity; txtcommitedqty_Leave reads
        /// it to empty that box.
        /// </summary>
        bool error_cq = false;
        /// <summary>
        /// True after the two committed quantities failed to add up to the order quantity;
        /// txtcommitedqty1_Leave reads it.
        /// </summary>
        bool error_cq1 = false;
        bool duplicate = false;

        public frmUpdatePR()
        {
            InitializeComponent();
            this.IconOptions.Image = global.system_icon;
        }

        /// <summary>
        /// The tables are built and bound before the first await, so the grid has a source even if
        /// a request fails. A failed status skips only that block. A missing JSON key gives null,
        /// and its ToString throws; the catch then shows the message, and any later requests are
        /// skipped.
        /// </summary>
        private async void frmUpdatePR_Load(object sender, EventArgs e)
        {
            dtsupplier = new DataTable();

            dtsupplier.Columns.Add("supplier_id");
            dtsupplier.Columns.Add("supplier_name");

            dtsupplier1 = new DataTable();

            dtsupplier1.Columns.Add("supplier_id");
            dtsupplier1.Columns.Add("supplier_name");

            dtattachment = new DataTable();
            // The column names must match the grid's FieldName values, or the grid would show
            // empty cells.
            dtattachment.Columns.Add(gridView2.Columns[0].FieldName);
            dtattachment.Columns.Add(gridView2.Columns[1].FieldName);

            gridControl2.DataSource = dtattachment;


            try
            {
            #region Load PR items info
            var response = await global.client.GetAsync("PRItems/Per_ID?id=" + pid);

            if (response.IsSuccessStatusCode)
            {
                var json = await response.Content.ReadAsStringAsync();
                JObject getdata = JObject.Parse(json);

                lblprno.Text = getdata["pr_no"].ToString();
                lbldesc.Text = getdata["item_description"].ToString();
                lblorder.Text = getdata["replenish_qty"].ToString();
                lbluom.Text = getdata["uom"].ToString();
                lbleu.Text = getdata["expected_usage"].ToString();
                lblic.Text = getdata["item_category"].ToString();
                lblmax.Text = getdata["max_qty"].ToString();
                lblmin.Text = getdata["min_qty"].ToString();
                lblspecs.Text = getdata["specification"].ToString();
                lblsrsno.Text = getdata["srs_no"].ToString();


                // An empty jo_id or the text N/A shows N/A. Any other value needs a second request
                // to get the job order reference; if that request fails, the label keeps its
                // designer text.
                if (!string.IsNullOrEmpty(getdata["jo_id"].ToString()))
                {
                    if (getdata["jo_id"].ToString() == "N/A")
                    {
                        lbljono.Text = "N/A";
                    }
                    else
                    {
                        response = await global.client.GetAsync("JobOrder/PerID?id=" + getdata["jo_id"]);
                        if (response.IsSuccessStatusCode)
                        {
                            json = await response.Content.ReadAsStringAsync();
                            JObject job_order = JObject.Parse(json);

                            lbljono.Text = job_order["jo"]["JO_Ref_No"].ToString();
                        }
                    }

                }
                else
                {
                    lbljono.Text = "N/A";
                }

                if (!string.IsNullOrEmpty(getdata["date_needed"].ToString()))
                {
                    // The value is parsed with the current culture and shown in month/day/year
                    // form; an empty value leaves the label as it is.
                    lbldateneeded.Text = DateTime.Parse(getdata["date_needed"].ToString()).ToString("MM/dd/yyyy");
                }

                rtxtPurpose.Text = getdata["purpose"].ToString();
                rtxtremarks.Text = getdata["remarks"].ToString();

                // The box is only ever checked here, never cleared, so a value other than Yes
                // leaves its designer state.
                if (getdata["with_suggested_supplier"].ToString() == "Yes")
                {
                    cbwss.Checked = true;
                    lblsupplier.Text = getdata["supplier_name"].ToString();
                    lblcp.Text = getdata["contact_person"].ToString();
                    lblcn.Text = getdata["contact_number"].ToString();
                }

                lblsupplier.Text = getdata["supplier_name"].ToString();
                lblcp.Text = getdata["contact_person"].ToString();
                lblcn.Text = getdata["contact_number"].ToString();

                // Inside this branch the transmittal lookup runs only when transmittal_id is not
                // empty. The attachment text is filled only when the item has a sample.
                if (getdata["with_item_sample"].ToString() == "Yes")
                {
                    cbwis.Checked = true;
                    if (!string.IsNullOrEmpty(getdata["transmittal_id"].ToString()))
                    {
                        response = await global.client.GetAsync("Transmittal/Per_ID?tid=" + getdata["transmittal_id"].ToString());
                        if (response.IsSuccessStatusCode)
                        {
                            json = await response.Content.ReadAsStringAsync();
                            JObject transmittal_data = JObject.Parse(json);

                            lbltrans_no.Text = transmittal_data["tno"].ToString();
                        }
                    }

                    txtattachment.Text = getdata["attachment"].ToString();
                }
            }
            #endregion

            // Element 0 fills the first set of controls, and every later element writes the second
            // set. With three elements, elements 1 and 2 both write the second set, so element 2's
            // values stay.
            response = await global.client.GetAsync("PPD/Per_PR_Item?pr_item_id=" + pid);

            if (response.IsSuccessStatusCode)
            {
                var json = await response.Content.ReadAsStringAsync();

                // A body of [] or null leaves both sets of controls as they were.
                if (json == "[]" || json == "null")
                {

                }
                else
                {
                    JArray ppd_array = JArray.Parse(json);

                    for (int i = 0; i < ppd_array.Count; i++)
                    {
                        if (i == 0)
                        {
                            cmbmethod.Text = ppd_array[i]["method"].ToString();
                            txtcommitedqty.Text = ppd_array[i]["ppd_qty"].ToString();
                            // committed_date is parsed and shown again as a short date in the
                            // current culture.
                            dtecdate.Text = DateTime.Parse(ppd_array[i]["committed_date"].ToString()).ToShortDateString();
                            lookSupplier.Text = ppd_array[i]["supplier"].ToString();
                            txtunitprice.Text = ppd_array[i]["unit_price"].ToString();
                        }
                        else
                        {
                            cmbmethod1.Text = ppd_array[i]["method"].ToString();
                            txtcommitedqty1.Text = ppd_array[i]["ppd_qty"].ToString();
                            dtecdate1.Text = DateTime.Parse(ppd_array[i]["committed_date"].ToString()).ToShortDateString();
                            lookSupplier1.Text = ppd_array[i]["supplier"].ToString();
                            txtunitprice1.Text = ppd_array[i]["unit_price"].ToString();
                        }
                    }
                }
            }

            response = await global.client.GetAsync("PRAttachment/List?pr_item_id=" + pid);

            if (response.IsSuccessStatusCode)
            {
                var json = await response.Content.ReadAsStringAsync();

                if (json == "[]")
                {

                }
                else
                {
                    JArray jarray = JArray.Parse(json);


                    // Clearing first means a second Load would not add the rows twice.
                    dtattachment.Rows.Clear();

                    for (int i = 0; i < jarray.Count(); i++)
                    {
                        // The values go in column order: filename first, then gcp_name.
                        dtattachment.Rows.Add(new object[]
                        {
                             jarray[i]["filename"],
                             jarray[i]["gcp_name"]
                        });
                    }

                    gridControl2.DataSource = dtattachment;
                }


            }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, global.title, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Compares the first committed quantity with lblorder, so lblorder must hold a number.
        /// Example with an order of 10: 6 opens the second split row for the other 4, 12 is refused
        /// and sets error_cq, and 10 uses a single row.
        /// </summary>
        private void txtcommitedqty_EditValueChanged(object sender, EventArgs e)
        {
            if (!double.TryParse(txtcommitedqty.Text, out _))
            {
                tableLayoutPanel20.Visible = false;
                this.txtunitprice.Properties.ReadOnly = true;
                // Setting this text raises txtunitprice1_EditValueChanged; its parse fails on the
                // empty text, so lbltotal1 goes back to 0.00.
                txtunitprice1.Text = "";
                tableLayoutPanel22.Visible = false;
                error_cq = false;
                lbltotal.Text = "0.00";
            }
            else
            {
                if (double.Parse(txtcommitedqty.Text) < double.Parse(lblorder.Text)) 
                {
                    this.txtunitprice.Properties.ReadOnly = false;
                    tableLayoutPanel20.Visible = true;
                    tableLayoutPanel22.Visible = true;
                    // The list is rebuilt on each change: a first method of PO offers PCF-Local
                    // and PO, and any other method offers only PO.
                    cmbmethod1.Properties.Items.Clear();

                    if (cmbmethod.Text == "PO")
                    {
                        cmbmethod1.Properties.Items.Add("PCF-Local");
                        cmbmethod1.Properties.Items.Add("PO");

                    }
                    else
                    {
                        cmbmethod1.Properties.Items.Add("PO");
                    }
                    error_cq = false;

                    if (double.TryParse(txtunitprice.Text, out _))
                    {
                        // The format keeps up to two decimals and groups thousands, so 6 × 12.5
                        // shows 75 and 1234.567 shows 1,234.57.
                        this.lbltotal.Text = (double.Parse(txtcommitedqty.Text) * double.Parse(txtunitprice.Text)).ToString("#,0.##");
                    }


                }
                else if (double.Parse(txtcommitedqty.Text) > double.Parse(lblorder.Text))
                {
                    // Hiding both panels takes the second split row away while the quantity is too
                    // large.
                    tableLayoutPanel20.Visible = false;
                    tableLayoutPanel22.Visible = false;

                    MessageBox.Show("Invalid committed quantity!", global.title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    this.txtunitprice.Properties.ReadOnly = true;
                    txtunitprice1.Text = "";
                    error_cq = true;
                }
                else
                {
                    // Exactly the order quantity needs no second row, but the unit price stays
                    // editable.
                    this.txtunitprice.Properties.ReadOnly = false;
                    tableLayoutPanel20.Visible = false;
                    tableLayoutPanel22.Visible = false;
                    error_cq = false;

                    if (double.TryParse(txtunitprice.Text, out _))
                    {
                        this.lbltotal.Text = (double.Parse(txtcommitedqty.Text) * double.Parse(txtunitprice.Text)).ToString("#,0.##");
                    }
                }
            }
        }

        private void gridControl2_EmbeddedNavigator_ButtonClick(object sender, NavigatorButtonClickEventArgs e)
        {
        }

        /// <summary>
        /// Control keys pass, so Backspace still works. Any other key that is not a digit or a dot
        /// is dropped. Pasted text is not filtered here, so the EditValueChanged handlers still
        /// parse again.
        /// </summary>
        private void txtunitprice_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar) && (e.KeyChar != '.'))
            {
                e.Handled = true;
            }

            // only allow one decimal point
            if (e.KeyChar == '.'
                && txtunitprice.Text.Contains("."))
            {
                e.Handled = true;
            }
        }

        private void txtcommitedqty_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar) && (e.KeyChar != '.'))
            {
                e.Handled = true;
            }

            // only allow one decimal point
            if (e.KeyChar == '.'
                && txtcommitedqty.Text.Contains("."))
            {
                e.Handled = true;
            }
        }

        private void txtcommitedqty1_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar) && (e.KeyChar != '.'))
            {
                e.Handled = true;
            }

            // only allow one decimal point
            if (e.KeyChar == '.'
                && txtcommitedqty1.Text.Contains("."))
            {
                e.Handled = true;
            }
        }

        private void txtunitprice1_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar) && (e.KeyChar != '.'))
            {
                e.Handled = true;
            }

            // only allow one decimal point
            if (e.KeyChar == '.'
                && txtunitprice1.Text.Contains("."))
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Reads txtcommitedqty with double.Parse, so that box must hold a number. The read-only
        /// switch in txtcommitedqty_EditValueChanged keeps users from typing a price while the
        /// quantity is invalid or too large.
        /// </summary>
        private void txtunitprice_EditValueChanged(object sender, EventArgs e)
        {
            if (!double.TryParse(txtunitprice.Text, out _))
            {
                lbltotal.Text = "0.00";
            }
            else
            {
                this.lbltotal.Text = (double.Parse(txtcommitedqty.Text) * double.Parse(txtunitprice.Text)).ToString("#,0.##");
            }
        }

        /// <summary>
        /// decimal gives an exact sum, so 0.1 + 0.2 equals an order of 0.3. With an order of 10 and
        /// a first quantity of 6, a second quantity of 4 passes and 3 sets error_cq1. The first
        /// quantity is parsed too, so it must be numeric.
        /// </summary>
        private void txtcommitedqty1_EditValueChanged(object sender, EventArgs e)
        {
            if (!double.TryParse(txtcommitedqty1.Text, out _))
            {
                this.txtunitprice1.Properties.ReadOnly = true;
                txtunitprice1.Text = "";
                error_cq1 = false;
            }
            else
            {
                decimal total = decimal.Parse(txtcommitedqty.Text) + decimal.Parse(txtcommitedqty1.Text);

                // The sum must match exactly; both too little and too much are refused.
                if (total != decimal.Parse(lblorder.Text))
                {
                    MessageBox.Show("Total committed quantity must be equal to order quantity!", global.title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    this.txtunitprice1.Properties.ReadOnly = true;
                    txtunitprice1.Text = "";
                    error_cq1 = true;
                }
                else
                {
                    this.txtunitprice1.Properties.ReadOnly = false;
                    error_cq1 = false;

                    // lbltotal1 is updated only when a valid price is already there, and is left
                    // as it was otherwise.
                    if (double.TryParse(txtunitprice1.Text, out _))
                    {
                        this.lbltotal1.Text = (double.Parse(txtcommitedqty1.Text) * double.Parse(txtunitprice1.Text)).ToString("#,0.##");
                    }
                }

               
            }
        }

        /// <summary>
        /// The check runs on leaving the box, so the bad value stays while the message is showing.
        /// Emptying the box raises EditValueChanged again; the failed parse then resets error_cq
        /// and hides the panels.
        /// </summary>
        private void txtcommitedqty_Leave(object sender, EventArgs e)
        {
            if (error_cq)
            {
                txtcommitedqty.Text = "";
            }
        }

        /// <summary>
        /// Emptying this box makes txtcommitedqty1_EditValueChanged fail to parse, which resets
        /// error_cq1 and makes the second price read-only again.
        /// </summary>
        private void txtcommitedqty1_Leave(object sender, EventArgs e)
        {

            if (error_cq1)
            {
                txtcommitedqty1.Text = "";
            }
           
        }

        /// <summary>
        /// Multiplies by the second committed quantity, which must parse. The price box only
        /// becomes editable after that quantity passes the sum check.
        /// </summary>
        private void txtunitprice1_EditValueChanged(object sender, EventArgs e)
        {
            if (!double.TryParse(txtunitprice1.Text, out _))
            {
                lbltotal1.Text = "0.00";
            }
            else
            {
                this.lbltotal1.Text = (double.Parse(txtcommitedqty1.Text) * double.Parse(txtunitprice1.Text)).ToString("#,0.##");
            }
        }

        /// <summary>
        /// Copies the second column of each selected row into gcp_name and gname, so with several
        /// rows selected the last row's value stays. A right click opens popupMenu1 at the cursor.
        /// </summary>
        private void gridControl2_MouseClick(object sender, MouseEventArgs e)
        {
            foreach (var rowHandle in gridView2.GetSelectedRows())
            {
                DataRow dr = gridView2.GetDataRow(rowHandle);
                gcp_name = dr[1].ToString();
                gname = dr[1].ToString();

                if (e.Button == MouseButtons.Right)
                {
                    popupMenu1.ShowPopup(Cursor.Position);
                }
            }
        }

        private void gridView2_ValidatingEditor(object sender, DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventArgs e)
        {
            
        }

        /// <summary>
        /// Has the shape of a Google API upload progress callback. Only the Failed status shows a
        /// message, with the exception text; Starting, Uploading and Completed do nothing.
        /// </summary>
        void OnUploadProgress(Google.Apis.Upload.IUploadProgress progress)
        {
            switch (progress.Status)
            {
                case Google.Apis.Upload.UploadStatus.Starting:
                    break;

                case Google.Apis.Upload.UploadStatus.Completed:
                    break;

                case Google.Apis.Upload.UploadStatus.Uploading:
                    break;

                case Google.Apis.Upload.UploadStatus.Failed:
                    MessageBox.Show(string.Concat("Upload failed", Environment.NewLine, progress.Exception));
                    break;
            }
        }
    }
}

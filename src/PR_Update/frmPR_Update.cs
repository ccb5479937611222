/*
 * Edits one purchase requisition item. The user sets a purchase method, a committed quantity and a
 * date, plus a supplier and unit price for PCF-Local. When the committed quantity falls below the
 * order quantity, a second method, quantity and price must cover the rest. Edit handlers keep each
 * total at quantity times price and set error_cq and error_cq1, which the Leave handlers read to
 * blank rejected quantities. A PDF picked into path, OFD and attachment_name is uploaded to Google
 * Cloud Storage and then recorded through PR_Update_Class. A grid click stores gcp_name for the
 * view and remove menu items, and the update button validates everything before calling
 * simpleButton2_Click.
 */
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Google.Cloud.Storage.V1;
using System.IO;
using DevExpress.XtraEditors.Controls;
using Newtonsoft.Json;
using System.Net.Http;
using Newtonsoft.Json.Linq;

namespace DalteVel.PR_Update
{
    public partial class frmPR_Update : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Public so the caller can set them. pr_item_id keys both the record written by
        /// PR_Attachment and the list reloaded by Attachment_List, so it must be filled before an
        /// attachment is added.
        /// </summary>
        public string pr_no, pr_item_id, pid;
        /// <summary>
        /// Holds this form's data calls; after Attachment_List runs, its DT_Attachment table is
        /// what gridControl2 is rebound to.
        /// </summary>
        PR_Update_Class pr_update = new PR_Update_Class();
        /// <summary>
        /// Kept as a field because simpleButton1_Click reads OFD.FileName for the upload after
        /// buttonEdit1_ButtonClick has closed the dialog; it stays null until a file has been
        /// picked.
        /// </summary>
        OpenFileDialog OFD;
        string attachment_name;
        int counter;
        /// <summary>
        /// Stored object name taken from column 1 of the attachment row last clicked in
        /// gridControl2; the view and remove menu items act on it, so a row must be clicked before
        /// either is used.
        /// </summary>
        private string gcp_name;
        string gname;
        /// <summary>
        /// Full path of the chosen PDF; only its extension is read when the stored object name is
        /// built.
        /// </summary>
        string path;
        string quotation_path;
        string quotation_name;
        string hold_status;
        string srs_id;
        /// <summary>
        /// Supplier tables with supplier_id and supplier_name columns, dtsupplier for lookSupplier
        /// and dtsupplier1 for lookSupplier1; each method change replaces them with a fresh empty
        /// table.
        /// </summary>
        DataTable dtsupplier = new DataTable();
        DataTable dtsupplier1 = new DataTable();

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private DevExpress.XtraEditors.LabelControl lblprno;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.GroupControl groupControl1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel6;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.LabelControl lbldesc;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.LabelControl lblorder;
        private DevExpress.XtraEditors.LabelControl lbluom;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel4;
        private DevExpress.XtraEditors.LabelControl labelControl6;
        private DevExpress.XtraEditors.LabelControl lbleu;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private DevExpress.XtraEditors.LabelControl lblic;
        private DevExpress.XtraEditors.LabelControl labelControl8;
        private DevExpress.XtraEditors.LabelControl lblmin;
        private DevExpress.XtraEditors.LabelControl labelControl10;
        private DevExpress.XtraEditors.LabelControl lblmax;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel5;
        private DevExpress.XtraEditors.LabelControl lblspecs;
        private DevExpress.XtraEditors.LabelControl labelControl7;
        private DevExpress.XtraEditors.GroupControl groupControl2;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel7;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel8;
        private DevExpress.XtraEditors.LabelControl labelControl12;
        private DevExpress.XtraEditors.LabelControl lblsrsno;
        private DevExpress.XtraEditors.LabelControl labelControl9;
        private DevExpress.XtraEditors.LabelControl labelControl11;
        private DevExpress.XtraEditors.LabelControl lbldateneeded;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel9;
        private DevExpress.XtraRichEdit.RichEditControl rtxtremarks;
        private DevExpress.XtraEditors.LabelControl labelControl13;
        private DevExpress.XtraEditors.LabelControl labelControl14;
        private DevExpress.XtraRichEdit.RichEditControl rtxtPurpose;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel10;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel12;
        private DevExpress.XtraEditors.CheckEdit cbwis;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel17;
        private DevExpress.XtraEditors.LabelControl labelControl28;
        private DevExpress.XtraEditors.ButtonEdit txttno;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel16;
        private DevExpress.XtraEditors.ButtonEdit txtattachment;
        private DevExpress.XtraEditors.LabelControl labelControl30;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel11;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel15;
        private DevExpress.XtraEditors.LabelControl lblcn;
        private DevExpress.XtraEditors.LabelControl labelControl26;
        private DevExpress.XtraEditors.CheckEdit cbwss;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel13;
        private DevExpress.XtraEditors.LabelControl lblsupplier;
        private DevExpress.XtraEditors.LabelControl labelControl22;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel14;
        private DevExpress.XtraEditors.LabelControl lblcp;
        private DevExpress.XtraEditors.LabelControl labelControl24;
        private DevExpress.XtraEditors.GroupControl groupControl3;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel18;
        private DevExpress.XtraEditors.SimpleButton btnUpdate;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel22;
        private DevExpress.XtraEditors.LabelControl labelControl25;
        private DevExpress.XtraEditors.SearchLookUpEdit lookSupplier1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private DevExpress.XtraEditors.LabelControl labelControl29;
        private DevExpress.XtraEditors.TextEdit txtunitprice1;
        private DevExpress.XtraEditors.LabelControl labelControl31;
        private DevExpress.XtraEditors.LabelControl lbltotal1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel19;
        private DevExpress.XtraEditors.LabelControl labelControl15;
        private DevExpress.XtraEditors.ComboBoxEdit cmbmethod;
        private DevExpress.XtraEditors.LabelControl labelControl27;
        private DevExpress.XtraEditors.LabelControl labelControl16;
        private DevExpress.XtraEditors.TextEdit txtcommitedqty;
        private DevExpress.XtraEditors.DateEdit dtecdate;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel20;
        private DevExpress.XtraEditors.LabelControl labelControl17;
        private DevExpress.XtraEditors.ComboBoxEdit cmbmethod1;
        private DevExpress.XtraEditors.LabelControl labelControl18;
        private DevExpress.XtraEditors.LabelControl labelControl19;
        private DevExpress.XtraEditors.TextEdit txtcommitedqty1;
        private DevExpress.XtraEditors.DateEdit dtecdate1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel21;
        private DevExpress.XtraEditors.LabelControl labelControl21;
        private DevExpress.XtraEditors.SearchLookUpEdit lookSupplier;
        private DevExpress.XtraGrid.Views.Grid.GridView searchLookUpEdit1View;
        private DevExpress.XtraEditors.LabelControl labelControl20;
        private DevExpress.XtraEditors.TextEdit txtunitprice;
        private DevExpress.XtraEditors.LabelControl labelControl23;
        private DevExpress.XtraEditors.LabelControl lbltotal;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel23;
        private DevExpress.XtraEditors.ButtonEdit txtquotation;
        private DevExpress.XtraEditors.LabelControl labelControl35;
        private DevExpress.XtraEditors.LabelControl labelControl33;
        private DevExpress.XtraRichEdit.RichEditControl rtxtpremarks;
        private DevExpress.XtraGrid.GridControl gridControl2;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView2;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn11;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn12;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel24;
        private DevExpress.XtraEditors.LabelControl labelControl32;
        private DevExpress.XtraEditors.SimpleButton simpleButton1;
        private DevExpress.XtraEditors.ButtonEdit buttonEdit1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel25;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel26;
        private DevExpress.XtraEditors.LabelControl labelControl38;
        private DevExpress.XtraEditors.GroupControl groupControl4;
        private DevExpress.XtraRichEdit.RichEditControl rtxtdecline;
        private DevExpress.XtraEditors.SearchLookUpEdit searchLookUpEdit1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView3;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn1;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn2;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn3;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn4;
        private DevExpress.XtraBars.PopupMenu popupMenu1;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.BarButtonItem barButtonItem1;
        private DevExpress.XtraBars.BarButtonItem barButtonItem2;
        private DevExpress.XtraBars.BarButtonItem barButtonItem3;
        private DevExpress.XtraBars.BarButtonItem barButtonItem4;
        private System.ComponentModel.IContainer components = null;

        public frmPR_Update()
        {
            InitializeComponent();
            // Runs after InitializeComponent so the shared icon replaces whatever the designer
            // assigned.
            IconOptions.Image = global.system_icon;
        }

        private void gridControl2_EmbeddedNavigator_ButtonClick(object sender, DevExpress.XtraEditors.NavigatorButtonClickEventArgs e)
        {

        }

        /// <summary>
        /// Recomputes the first portion's total whenever the price changes; a price that does not
        /// parse as a double resets the total to 0.00.
        /// </summary>
        private void txtunitprice_EditValueChanged(object sender, EventArgs e)
        {
            if (!double.TryParse(txtunitprice.Text, out _))
            {
                lbltotal.Text = "0.00";
            }
            else
            {
                // Example: committed 1500 at price 2 gives 3000, shown as "3,000"; committed 3 at
                // 12.5 gives 37.5, shown as "37.5", because "#,0.##" groups thousands and drops
                // trailing zero decimals.
                lbltotal.Text = (double.Parse(txtcommitedqty.Text) * double.Parse(txtunitprice.Text)).ToString("#,0.##");
            }
        }
        /// <summary>
        /// True while txtcommitedqty holds a quantity above the order quantity;
        /// txtcommitedqty_Leave reads it to blank the field.
        /// </summary>
        bool error_cq = false;
        /// <summary>
        /// Compares the committed quantity with the order quantity in lblorder and picks one of
        /// three layouts: below the order opens the second portion, above it is refused, and equal
        /// keeps a single portion.
        /// </summary>
        private void txtcommitedqty_EditValueChanged(object sender, EventArgs e)
        {
            if (!double.TryParse(txtcommitedqty.Text, out _))
            {
                // Text that is not a number hides both second-portion panels, locks the price and
                // clears the second price, so no stale split is left showing.
                tableLayoutPanel20.Visible = false;
                txtunitprice.Properties.ReadOnly = true;
                txtunitprice1.Text = "";
                tableLayoutPanel22.Visible = false;
                error_cq = false;
                lbltotal.Text = "0.00";
            }
            else
            {
                // Example: with order 10 and committed 6, the remaining 4 must be placed through
                // the second method, quantity and price shown here.
                if (double.Parse(txtcommitedqty.Text) < double.Parse(lblorder.Text))
                {

                    txtunitprice.Properties.ReadOnly = false;
                    tableLayoutPanel20.Visible = true;
                    tableLayoutPanel22.Visible = true;
                    // The second method list is rebuilt on every change so items do not pile up;
                    // with PO as the first method both PCF-Local and PO are offered, with any
                    // other first method only PO.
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
                        lbltotal.Text = (double.Parse(txtcommitedqty.Text) * double.Parse(txtunitprice.Text)).ToString("#,0.##");
                    }
                }
                else if (double.Parse(txtcommitedqty.Text) > double.Parse(lblorder.Text))
                {
                    // A quantity above the order is refused: the split is hidden, the price
                    // locked, and error_cq set so leaving the field blanks it.
                    tableLayoutPanel20.Visible = false;
                    tableLayoutPanel22.Visible = false;
                    MessageBox.Show("Invalid committed quantity!", global.title, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    txtunitprice.Properties.ReadOnly = true;
                    txtunitprice1.Text = "";
                    error_cq = true;
                }
                else
                {
                    // Equal to the order: one portion covers everything, so the second portion is
                    // hidden and the total is recomputed if the current price parses.
                    txtunitprice.Properties.ReadOnly = false;
                    tableLayoutPanel20.Visible = false;
                    tableLayoutPanel22.Visible = false;
                    error_cq = false;
                    if (double.TryParse(txtunitprice.Text, out _))
                    {
                        lbltotal.Text = (double.Parse(txtcommitedqty.Text) * double.Parse(txtunitprice.Text)).ToString("#,0.##");
                    }
                }
            }
        }
        /// <summary>
        /// Rebinds lookSupplier and rebuilds the second method list for the chosen first method,
        /// then calls load_supplier whichever branch ran.
        /// </summary>
        private async void cmbmethod_SelectedIndexChanged(object sender, EventArgs e)
        {
            dtsupplier = new DataTable { Columns = { "supplier_id", "supplier_name" } };
            if (cmbmethod.Text == "PCF-Local")
            {

                // With PCF-Local as the first method, the second portion may only be PO.
                cmbmethod1.Properties.Items.Clear();
                cmbmethod1.Properties.Items.Add("PO");
                try
                {
                    dtsupplier = new DataTable { Columns = { "supplier_id", "supplier_name" } };

                    lookSupplier.Properties.DataSource = null;
                    // Binding to a fresh empty table drops the suppliers listed for the previous
                    // method; supplier_name is displayed and supplier_id is the edit value.
                    lookSupplier.Properties.DataSource = dtsupplier;
                    lookSupplier.Properties.DisplayMember = "supplier_name";
                    lookSupplier.Properties.ValueMember = "supplier_id";
                    tableLayoutPanel21.Visible = true;
                    // Clearing the price means a PCF-Local price must be typed again before
                    // btnUpdate_Click accepts the form.
                    txtunitprice.Text = "";
                    txtunitprice.Visible = true;
                }
                catch (Exception r)
                {
                    MessageBox.Show(r.Message);
                }
              
            }
            else
            {
                // Any other method hides the supplier panel, clears the supplier text, and offers
                // both PCF-Local and PO for the second portion.
                tableLayoutPanel21.Visible = false;
                lookSupplier.Text = "";
                txtunitprice.Visible = true;
                cmbmethod1.Properties.Items.Clear();
                cmbmethod1.Properties.Items.Add("PCF-Local");
                cmbmethod1.Properties.Items.Add("PO");
            }
            load_supplier();
        }

        /// <summary>
        /// Lets through control keys, digits and one decimal point; a '.' is refused once the text
        /// already contains one. Example: with "12.5" in the box, "0" is accepted and "." is not.
        /// </summary>
        private void txtcommitedqty_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar) &&
           (e.KeyChar != '.'))
            {
                e.Handled = true;
            }
            if (e.KeyChar == '.'
                && (txtcommitedqty.Text).Contains("."))
            {
                e.Handled = true;
            }
        }
        /// <summary>
        /// Same digit and single-point filter as txtcommitedqty_KeyPress, applied to the first unit
        /// price.
        /// </summary>
        private void txtunitprice_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar) &&
          (e.KeyChar != '.'))
            {
                e.Handled = true;
            }
            if (e.KeyChar == '.'
                && (txtunitprice.Text).Contains("."))
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Same filter, applied to the second portion's committed quantity.
        /// </summary>
        private void txtcommitedqty1_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar) &&
        (e.KeyChar != '.'))
            {
                e.Handled = true;
            }
            if (e.KeyChar == '.'
                && (txtcommitedqty1.Text).Contains("."))
            {
                e.Handled = true;
            }
        }
        /// <summary>
        /// Same filter, applied to the second portion's unit price.
        /// </summary>
        private void txtunitprice1_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar) &&
          (e.KeyChar != '.'))
            {
                e.Handled = true;
            }
            if (e.KeyChar == '.'
                && (txtunitprice1.Text).Contains("."))
            {
                e.Handled = true;
            }
        }
        /// <summary>
        /// True while the two committed quantities do not add up to the order quantity;
        /// txtcommitedqty1_Leave reads it to blank the second quantity.
        /// </summary>
        bool error_cq1 = false;
        /// <summary>
        /// Requires both portions together to equal the order quantity exactly; only then is the
        /// second price unlocked and its total recomputed.
        /// </summary>
        private void txtcommitedqty1_EditValueChanged(object sender, EventArgs e)
        {
            if (!double.TryParse(txtcommitedqty1.Text, out _))
            {
                txtunitprice1.Properties.ReadOnly = true;
                txtunitprice1.Text = "";
                error_cq1 = false;
            }
            else
            {
                // Summed as decimal so exact equality holds for decimal fractions: 0.1 + 0.2
                // equals 0.3 as decimal but not as double. Example: order 10 with first 6 and
                // second 4 passes; second 3 gives 9 and is refused.
                decimal quantity = decimal.Parse(txtcommitedqty.Text) + decimal.Parse(txtcommitedqty1.Text);
                if (quantity != decimal.Parse(lblorder.Text))
                {
                    MessageBox.Show("Total committed quantity must be equal to order quantity!", global.title, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    txtunitprice1.Properties.ReadOnly = true;
                    txtunitprice1.Text = "";
                    error_cq1 = true;
                }
                else
                {
                    txtunitprice1.Properties.ReadOnly = false;
                    error_cq1 = false;
                    if (double.TryParse(txtunitprice1.Text, out _))
                    {
                        lbltotal1.Text = (double.Parse(txtcommitedqty1.Text) * double.Parse(txtunitprice1.Text)).ToString("#,0.##");
                    }
                }
            }
        }

        /// <summary>
        /// Blanking an over-order quantity on exit leaves the field non-numeric, which
        /// btnUpdate_Click then reports as a required field.
        /// </summary>
        private void txtcommitedqty_Leave(object sender, EventArgs e)
        {
            if (error_cq)
            {
                txtcommitedqty.Text = "";
            }
        }

        /// <summary>
        /// Likewise blanks a second quantity whose sum with the first differs from the order
        /// quantity.
        /// </summary>
        private void txtcommitedqty1_Leave(object sender, EventArgs e)
        {
            if (error_cq1)
            {
                txtcommitedqty1.Text = "";
            }
        }

        /// <summary>
        /// Second portion total, computed the same way as lbltotal; example: 4 at 2.5 shows "10".
        /// </summary>
        private void txtunitprice1_EditValueChanged(object sender, EventArgs e)
        {
            if (!double.TryParse(txtunitprice1.Text, out _))
            {
                lbltotal1.Text = "0.00";
            }
            else
            {
                lbltotal1.Text = (double.Parse(txtcommitedqty1.Text) * double.Parse(txtunitprice1.Text)).ToString("#,0.##");
            }
        }

        /// <summary>
        /// Stores the clicked row's stored name for the menu actions and, on a right click, opens
        /// popupMenu1 at the cursor; with several rows selected, the loop leaves gcp_name set to
        /// the last one.
        /// </summary>
        private void gridControl2_MouseClick(object sender, MouseEventArgs e)
        {
            int[] selectedRowHandles = gridView2.GetSelectedRows();
            foreach (int selectedRowHandle in selectedRowHandles)
            {
                DataRow value = gridView2.GetDataRow(selectedRowHandle);
                gcp_name = value[1].ToString();

                gname = value[1].ToString();
                if (e.Button == System.Windows.Forms.MouseButtons.Right)
                {
                    popupMenu1.ShowPopup(System.Windows.Forms.Cursor.Position);
                }
            }
        }

        /// <summary>
        /// Mirrors cmbmethod_SelectedIndexChanged for the second portion. PCF-Local binds
        /// lookSupplier1 to a fresh empty table, shows its panel and clears the second price; any
        /// other method hides the panel and clears the supplier text.
        /// </summary>
        private async void cmbmethod1_SelectedIndexChanged(object sender, EventArgs e)
        {
            dtsupplier1 = new DataTable { Columns = { "supplier_id", "supplier_name" } };
            if (cmbmethod1.Text == "PCF-Local")
            {
                try
                {
                    dtsupplier1 = new DataTable { Columns = { "supplier_id", "supplier_name" } };
                    lookSupplier1.Properties.DataSource = null;
                    lookSupplier1.Properties.DataSource = dtsupplier1;
                    lookSupplier1.Properties.DisplayMember = "supplier_name";
                    lookSupplier1.Properties.ValueMember = "supplier_id";
                    tableLayoutPanel22.Visible = true;
                    txtunitprice1.Text = "";
                    txtunitprice1.Visible = true;
                }
                catch (Exception r)
                {
                    MessageBox.Show(r.Message);
                }
            }
            else
            {
                tableLayoutPanel22.Visible = false;
                lookSupplier1.Text = "";
                txtunitprice1.Visible = true;
            }
        }

        /// <summary>
        /// Lets the user pick one PDF; path, OFD and attachment_name stay set for
        /// simpleButton1_Click, and cancelling keeps the previous choice.
        /// </summary>
        private void buttonEdit1_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            OFD = new OpenFileDialog();
            OFD.Title = "Select attach pdf";
            OFD.Filter = "PDF | *.pdf";
            if (OFD.ShowDialog() == DialogResult.OK)
            {
                path = OFD.FileName;
                buttonEdit1.Text = System.IO.Path.GetFileName(path);
                attachment_name = System.IO.Path.GetFileName(path);
            }
        }

        /// <summary>
        /// Removes the clicked attachment after confirmation. The storage object is deleted first,
        /// then the record through the HTTP endpoint, and the grid row is dropped only when both
        /// calls succeed.
        /// </summary>
        private async void barButtonItem3_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            DialogResult remove = MessageBox.Show("Are you sure you want to remove this attachment?", global.title, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (DialogResult.Yes == remove)
            {
                try
                {
                    // If this storage delete succeeds but the endpoint call below fails, the
                    // exception message is shown and the row stays in the grid.
                    global.storageClient.DeleteObject(global.bucketName, "purchasing/PPD_Attachment/" + gcp_name);

                    (await global.client.DeleteAsync("PRAttachment/Delete?gcp_name=" + Uri.EscapeDataString(gcp_name))).EnsureSuccessStatusCode();

                    MessageBox.Show("Selected attached file removed!", global.title, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    // Drops the selected rows from the view locally; the list is not reloaded from
                    // pr_update here.
                    gridView2.DeleteSelectedRows();
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, global.title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }

            }
        }

        /// <summary>
        /// Opens the viewer for gcp_name without blocking and disables this form until the viewer
        /// closes, when View_attachment_FormClosed re-enables it.
        /// </summary>
        private void barButtonItem2_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            frmView_Attachment view_attachment = new frmView_Attachment();
            view_attachment.FormClosed += View_attachment_FormClosed;
            Enabled = false;
            view_attachment.gcp_name = gcp_name;
            view_attachment.Show();
        }

        private void View_attachment_FormClosed(object sender, FormClosedEventArgs e)
        {
            Enabled = true;
        }

        /// <summary>
        /// Any key pressed with Ctrl as the only modifier is marked handled and any selection is
        /// collapsed; txtcommitedqty1 and txtunitprice1 follow the same rule.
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
        /// Only Ctrl+V is caught here, and SuppressKeyPress also keeps the matching KeyPress from
        /// being raised.
        /// </summary>
        private void txtunitprice_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Control && e.KeyCode == Keys.V)
            {
                // Disable default paste operation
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

        private void txtunitprice1_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Modifiers == Keys.Control)
            {
                e.Handled = true;
                txtunitprice1.SelectionLength = 0;
            }
        }

        bool duplicate = false;
        /// <summary>
        /// Validates in stages and stops at the first stage that has a problem: the three base
        /// fields are flagged together, then the PCF-Local supplier, then the PCF-Local price. It
        /// calls simpleButton2_Click only when the first portion passes and, for a split, the
        /// second portion passes the same checks.
        /// </summary>
        private void btnUpdate_Click(object sender, EventArgs e)
        {
            if (cmbmethod.Text == "-Select-" || !double.TryParse(txtcommitedqty.Text, out _) || string.IsNullOrEmpty(dtecdate.Text))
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
                if (string.IsNullOrEmpty(dtecdate.Text))
                {
                    dtecdate.ErrorText = "Required field!";
                    dtecdate.ErrorIconAlignment = ErrorIconAlignment.MiddleRight;
                }
            }
            else if (lookSupplier.Text == "-Select-" && cmbmethod.Text == "PCF-Local")
            {
                // A supplier lookup still showing "-Select-" counts as missing only for PCF-Local;
                // PO needs no supplier at this point.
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
                bool error = false;
                // An over-order quantity is not tested again here; it depends on
                // txtcommitedqty_Leave having blanked it, which sends it to the required-field
                // branch above.
                if (double.Parse(txtcommitedqty.Text) < double.Parse(lblorder.Text))
                {
                    // The second portion is required only for a split, and each missing field sets
                    // error so the update is held back.
                    if (cmbmethod1.Text == "-Select-" || !double.TryParse(txtcommitedqty1.Text, out _) || string.IsNullOrEmpty(dtecdate1.Text))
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
                        if (string.IsNullOrEmpty(dtecdate1.Text))
                        {
                            dtecdate1.ErrorText = "Required field!";
                            dtecdate1.ErrorIconAlignment = ErrorIconAlignment.MiddleRight;
                            error = true;
                        }
                    }
                    else if (lookSupplier1.Text == "-Select-" && cmbmethod1.Text == "PCF-Local")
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

                // error stays false when the quantity equals the order, because the second portion
                // is then skipped entirely.
                if (!error)
                {
                    simpleButton2_Click(sender, e);
                }
            }
        }
        /// <summary>
        /// Adds the picked PDF. It refuses when no file is chosen or a grid row already has the
        /// same file name in column 0. After confirmation it uploads to Cloud Storage, records the
        /// file through pr_update and reloads the grid.
        /// </summary>
        private async void simpleButton1_Click(object sender, EventArgs e)
        {

            if(String.IsNullOrEmpty(buttonEdit1.Text))
            {
                MessageBox.Show("No attached file!", global.title, MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
            else
            {
                bool existing = false;
                if(gridView2.RowCount > 0)
                {
                    // Example: picking "quote.pdf" again while a row's first column reads
                    // "quote.pdf" sets existing, and nothing is uploaded.
                    for(int i = 0; i< gridView2.RowCount; i++)
                    {
                        DataRow row = gridView2.GetDataRow(i);
                        if(row[0].ToString() == attachment_name)
                        {
                            existing = true;
                        }
                    }
                }
                if(existing)
                {
                    MessageBox.Show("Attachment already added!", global.title, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                }
                else
                {
                    DialogResult add = MessageBox.Show("Are you sure you want to add this attachment?", global.title, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (add == DialogResult.Yes)
                    {
                        string fext = Path.GetExtension(path);
                        // Example: PR number PR-001 and file quote.pdf give
                        // "purchasing/PPD_Attachment/PR-001_quote.pdf_Attachment_.pdf", since
                        // attachment_name keeps its own extension and fext is appended again.
                        string object_name = "purchasing/PPD_Attachment/" + lblprno.Text + "_" + attachment_name + "_Attachment_" + fext;



                        // Uploads from OFD.FileName, which is the same file as path.
                        GCP_Attach gCP_Attach = new GCP_Attach(OFD.FileName, object_name);
                        try
                        {
                            await gCP_Attach.Attach();
                        }
                        catch (Exception r)
                        {
                            MessageBox.Show(r.Message);
                            // Returning on an upload failure means no record is written for a file
                            // that is not in storage.
                            return;
                        }

                        // Same name as object_name without the folder prefix;
                        // barButtonItem3_ItemClick adds that prefix back when deleting.
                        string attachment_gcp_name = lblprno.Text + "_" + attachment_name + "_Attachment_" + fext;

                        pr_update.PR_Attachment(pr_item_id, attachment_name, fext, attachment_gcp_name);
                        MessageBox.Show("Attachment added to this item!", global.title, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                        // Reloading fills DT_Attachment, and rebinding the grid shows the newly
                        // added row.
                        pr_update.Attachment_List(pr_item_id);
                        gridControl2.DataSource = pr_update.DT_Attachment;
                    }

                }
                


            }
        }

        private void lookSupplier_EditValueChanged(object sender, EventArgs e)
        {

        }
    }
}

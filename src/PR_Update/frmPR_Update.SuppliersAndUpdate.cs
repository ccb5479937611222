/*
 * Fills two supplier lookups from one of two HTTP APIs, chosen by the selected method, and saves a
 * purchase request item's purchasing details. For "PO" the supplier list comes from
 * `global.sap_client` as cardCode/cardName pairs; for any other method it comes from
 * `global.client` as id/supplier_name pairs. Both lists go into DataTables bound to lookup editors
 * whose text the update handler later sends. The update handler sends a fixed chain of requests,
 * each of which must succeed before the next one runs, and it closes the form whether or not the
 * chain completes.
 */
using DevExpress.XtraEditors;
using Newtonsoft.Json.Linq;
using System;
using System.Net.Http;
using System.Windows.Forms;

namespace DalteVel.PR_Update
{
    public partial class frmPR_Update : XtraForm
    {
        /// <summary>
        /// The default parameters let this be wired as an event handler and also called directly
        /// with no arguments. It fills `dtsupplier` and `lookSupplier` for the first line and
        /// rebuilds the choices in `cmbmethod1` for the optional second line.
        /// </summary>
        private async void load_supplier(object sender = null, EventArgs e = null)
        {
            // Only the exact text "PO" selects the SAP source. Any other text, including an empty
            // one, falls through to the internal supplier list.
            if (cmbmethod.Text == "PO")
            {
                try
                {
                    // The form stays disabled while the SAP request is pending, and the finally
                    // block re-enables it even if the request or parsing throws.
                    Enabled = false;
                    // After the first method is "PO", the second line may use "PO" or "PCF-Local".
                    // For any other first method, the else branch offers only "PO".
                    cmbmethod1.Properties.Items.Clear();
                    cmbmethod1.Properties.Items.Add("PO");
                    cmbmethod1.Properties.Items.Add("PCF-Local");

                    // A non-success status skips the table refresh silently, and the previous rows
                    // stay bound.
                    HttpResponseMessage response = await global.sap_client.GetAsync("api/Supplier");
                    if (response.IsSuccessStatusCode)
                    {
                        String Content = await response.Content.ReadAsStringAsync();
                        // Only these exact bodies count as empty. In that case the table keeps its
                        // old rows instead of being cleared.
                        if (Content != "[]" && Content != "null")
                        {
                            JArray array = JArray.Parse(Content);
                            dtsupplier.Rows.Clear();
                            for (int i = 0; i <= array.Count - 1; i++)
                            {
                                // Rows are added by position, so the table's first column receives
                                // cardCode and its second receives cardName.
                                dtsupplier.Rows.Add(array[i]["cardCode"], array[i]["cardName"]);
                            }
                            lookSupplier.Properties.DataSource = dtsupplier;
                            // Display and value members are both the name column, so the lookup's
                            // value is the supplier name, not the code.
                            lookSupplier.Properties.DisplayMember = "supplier_name";
                            lookSupplier.Properties.ValueMember = "supplier_name";
                            array = null;
                        }
                        Content = null;
                    }
                    response = null;
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, global.title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                finally
                {
                    // The else branch never disables the form, so this re-enable is needed only on
                    // the SAP path.
                    Enabled = true;
                }
            }
            else
            {
                // Here `cmbmethod1` offers only "PO", so a second line under a non-PO first method
                // always loads SAP suppliers in `load_supplier1`.
                try
                {
                    cmbmethod1.Properties.Items.Clear();
                    cmbmethod1.Properties.Items.Add("PO");
                    // Any exception from the request or from JArray.Parse lands in the catch below
                    // and is shown as a message box. The lookup then keeps its earlier data.
                    HttpResponseMessage response = await global.client.GetAsync("Supplier/List");
                    if (response.IsSuccessStatusCode)
                    {
                        String Content = await response.Content.ReadAsStringAsync();
                        if (Content != "[]" && Content != "null")
                        {
                            JArray array = JArray.Parse(Content);
                            dtsupplier.Rows.Clear();
                            for (int i = 0; i <= array.Count - 1; i++)
                            {
                                // The internal API supplies "id" and "supplier_name", which fill
                                // the same two columns that SAP's cardCode and cardName fill.
                                dtsupplier.Rows.Add(array[i]["id"], array[i]["supplier_name"]);
                            }
                            lookSupplier.Properties.DataSource = dtsupplier;
                            lookSupplier.Properties.DisplayMember = "supplier_name";
                            lookSupplier.Properties.ValueMember = "supplier_name";
                            array = null;
                        }
                        Content = null;
                    }
                    response = null;
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, global.title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// Mirrors `load_supplier` for the second line, filling `dtsupplier1` and `lookSupplier1`
        /// according to `cmbmethod1`. It leaves the method choices unchanged.
        /// </summary>
        private async void load_supplier1(object sender, EventArgs e)
        {

            // This is the same exact-text test on the second line's method. "PCF-Local" or an
            // empty value goes to the internal list.
            if (cmbmethod1.Text == "PO")
            {
                try
                {
                    Enabled = false;
                    HttpResponseMessage response = await global.sap_client.GetAsync("api/Supplier");
                    if (response.IsSuccessStatusCode)
                    {
                        String Content = await response.Content.ReadAsStringAsync();
                        if (Content != "[]" && Content != "null")
                        {
                            JArray array = JArray.Parse(Content);
                            // Clearing happens only after a non-empty body parses, so an empty
                            // response leaves this table's earlier rows bound.
                            dtsupplier1.Rows.Clear();
                            for (int i = 0; i <= array.Count - 1; i++)
                            {
                                dtsupplier1.Rows.Add(array[i]["cardCode"], array[i]["cardName"]);
                            }
                            lookSupplier1.Properties.DataSource = dtsupplier1;
                            lookSupplier1.Properties.DisplayMember = "supplier_name";
                            lookSupplier1.Properties.ValueMember = "supplier_name";
                            array = null;
                        }
                        Content = null;
                    }
                    response = null;
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, global.title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                finally
                {
                    Enabled = true;
                }
            }
            else
            {
                try
                {
                    // Unlike the SAP path, this request runs with the form still enabled.
                    HttpResponseMessage response = await global.client.GetAsync("Supplier/List");
                    if (response.IsSuccessStatusCode)
                    {
                        String Content = await response.Content.ReadAsStringAsync();
                        if (Content != "[]" && Content != "null")
                        {
                            JArray array = JArray.Parse(Content);
                            dtsupplier1.Rows.Clear();
                            for (int i = 0; i <= array.Count - 1; i++)
                            {
                                dtsupplier1.Rows.Add(array[i]["id"], array[i]["supplier_name"]);
                            }
                            lookSupplier1.Properties.DataSource = dtsupplier1;
                            lookSupplier1.Properties.DisplayMember = "supplier_name";
                            lookSupplier1.Properties.ValueMember = "supplier_name";
                            array = null;
                        }
                        Content = null;
                    }
                        response = null;
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, global.title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// Nothing is sent unless the user answers Yes.
        /// </summary>
        private async void simpleButton2_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("Are you sure you want to update this item?", global.title, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                try
                {
                    Enabled = false;
                    // Short-circuit evaluation skips the quantity parse when no second method is
                    // chosen. For example, "PCF-Local" with committed 60 and order 100 yields
                    // true, while committed 100 yields false. A non-numeric value throws and skips
                    // every request.
                    bool second_line = !String.IsNullOrEmpty(cmbmethod1.Text) && cmbmethod1.Text != "-Select-" && double.Parse(txtcommitedqty.Text) < double.Parse(lblorder.Text);
                    // The date is reformatted to year-month-day for the API, and an unparsable
                    // date throws before any request is sent.
                    string committed_date = DateTime.Parse(dtecdate.Text).ToString("yyyy-MM-dd");
                    // Stays null when there is no second line, so `dtecdate1` is parsed only when
                    // it will be used.
                    string committed_date1 = second_line ? DateTime.Parse(dtecdate1.Text).ToString("yyyy-MM-dd") : null;

                    // This object is PUT to the purchasing update endpoint, and later, with
                    // "jo_id" added, to the SRS endpoint.
                    JObject produpdate = new JObject
                    {
                        {"quotation", txtquotation.Text},
                        {"ppd_remarks", rtxtpremarks.Text},
                        {"updated_by", global.name }
                    };
                    (await global.client.PutAsJsonAsync("PRItems/Purchasing_Update?id=" + pr_item_id, produpdate)).EnsureSuccessStatusCode();


                    (await global.client.GetAsync("PPD/Delete?pr_item_id=" + pr_item_id)).EnsureSuccessStatusCode();

                    // The earlier delete call runs before this post, so this item's PPD lines
                    // become this first line plus the optional second. A failure after the delete
                    // stops the chain at that point.
                    JObject pospost = new JObject
                {
                    {"pr_item_id", pr_item_id},
                    {"method", cmbmethod.Text },
                    {"ppd_qty", txtcommitedqty.Text},
                    {"committed_date", committed_date},
                    {"supplier", lookSupplier.Text},
                    {"unit_price", txtunitprice.Text},
                    {"total_price", lbltotal.Text },
                    {"status", "Pending"}
                };
                    (await global.client.PostAsJsonAsync("PPD", pospost)).EnsureSuccessStatusCode();

                    // The second line is posted only when a second method is chosen and the
                    // committed quantity is below the ordered quantity.
                    if (second_line)
                    {
                        // The second line takes its status from `hold_status`, while the first
                        // line is always "Pending".
                        pospost = new JObject
                {
                    {"pr_item_id", pr_item_id},
                    {"method", cmbmethod1.Text },
                    {"ppd_qty", txtcommitedqty1.Text},
                    {"committed_date", committed_date1},
                    {"supplier", lookSupplier1.Text},
                    {"unit_price", txtunitprice1.Text},
                    {"total_price", lbltotal1.Text },
                    {"status", hold_status}
                };
                        (await global.client.PostAsJsonAsync("PPD", pospost)).EnsureSuccessStatusCode();
                    }
                    // Runs only when `srs_id` is non-empty. It reuses `produpdate`, so the SRS
                    // request carries quotation, remarks and updated_by along with the job order
                    // id.
                    if (!String.IsNullOrEmpty(srs_id))
                    {
                        // A null EditValue converts to an empty string rather than throwing.
                        produpdate.Add("jo_id", Convert.ToString(searchLookUpEdit1.EditValue));
                        (await global.client.PutAsJsonAsync("SRSItem/JO?id=" + srs_id, produpdate)).EnsureSuccessStatusCode();
                    }
                    // Replaces `produpdate` with a status-only body, so the earlier fields are not
                    // resent.
                    produpdate = new JObject
                {
                    {"status", "PR Reviewed"}
                };
                    (await global.client.PutAsJsonAsync("PRItems/Status?id=" + pr_item_id, produpdate)).EnsureSuccessStatusCode();

                    // The history entry is written only after every request above has succeeded,
                    // and it is tagged with `pid` and the description plus " - Updated".
                    pr_history pr_his = new pr_history(pid, lbldesc.Text + " - Updated", global.name);
                    pr_his.Post("");
                    MessageBox.Show(lbldesc.Text + " Updated!", global.title, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, global.title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                finally
                {
                    // The form closes after both success and failure, so a partial failure leaves
                    // no form open to retry from.
                    Close();
                }
            }
        }
    }
}

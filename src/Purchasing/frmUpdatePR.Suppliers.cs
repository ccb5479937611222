/*
 * Loads supplier lists into two lookup editors and uploads attachments for one purchase request
 * item. The Shown handler resets the second entry row, sets which methods that row may pick, and
 * fills dtsupplier for lookSupplier; the second handler fills dtsupplier1 for lookSupplier1 the
 * same way, branching on cmbmethod1 instead of cmbmethod. In each, "PO" reads from
 * global.sap_client at "api/Supplier" (cardCode, cardName), and any other method reads from
 * global.client at "Supplier/List" (id, supplier_name). The attachment handler relies on
 * attachment_name, path, OFD and pid being set beforehand, and stores its results in dtattachment,
 * which backs gridControl2.
 */
using DevExpress.Data;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using Google.Apis.Auth.OAuth2;
using Google.Apis.Storage.v1.Data;
using Google.Apis.Upload;
using Google.Cloud.Storage.V1;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.IO.Compression;
using System.Net.Http;
using System.Net.Http.Formatting;
using System.Net.Http.Headers;
using System.Runtime.InteropServices.ComTypes;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace DalteVel
{
    public partial class frmUpdatePR : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Clears the second row's method, quantity, date, supplier, price and total so it starts
        /// empty, then branches on the first row's method.
        /// </summary>
        private async void frmUpdatePR_Shown(object sender, EventArgs e)
        {
            cmbmethod1.Text = "-Select-";
            txtcommitedqty1.Text = null;
            dtecdate1.Text = null;
            lookSupplier1.EditValue = null;
            txtunitprice1.Text = null;
            lbltotal1.Text = null;

            // With "PO" the second combo offers both "PO" and "PCF-Local"; any other first method
            // limits it to "PO" alone.
            if (cmbmethod.Text == "PO")
            {
                try
                {
                    // The form stays disabled while the request is awaited, so the user cannot
                    // edit it in the meantime; the finally block re-enables it and closes the wait
                    // form even if parsing throws.
                    splashScreenManager1.ShowWaitForm();
                    this.Enabled = false;

                    cmbmethod1.Properties.Items.Clear();
                    cmbmethod1.Properties.Items.Add("PO");
                    cmbmethod1.Properties.Items.Add("PCF-Local");

                    HttpResponseMessage response = await global.sap_client.GetAsync("api/Supplier");
               
                    // A non-success status is ignored without a message, and the lookup keeps
                    // whatever source it had before.
                    if(response.IsSuccessStatusCode)
                    {
                        string content = await response.Content.ReadAsStringAsync();

                        // A body of exactly "[]" or "null" skips the rebind, so dtsupplier keeps
                        // its earlier rows instead of being emptied.
                        if (content == "[]" || content == "null")
                        {

                        }
                        else
                        {
                            JArray jsupplier = JArray.Parse(content);

                            // Clearing first keeps the rows from doubling when the handler runs
                            // again.
                            dtsupplier.Rows.Clear();

                            for (int i = 0; i < jsupplier.Count; i++)
                            {
                                // Rows.Add fills columns by position, so dtsupplier's first column
                                // gets cardCode and its second gets cardName; for example,
                                // {"cardCode":"S1","cardName":"North"} adds the row
                                // ("S1","North").
                                dtsupplier.Rows.Add(jsupplier[i]["cardCode"], jsupplier[i]["cardName"]);
                            }

                            lookSupplier.Properties.DataSource = dtsupplier;
                            // Display and value members are both supplier_name, so the lookup's
                            // EditValue is the supplier's name, not its code or id.
                            lookSupplier.Properties.DisplayMember = "supplier_name";
                            lookSupplier.Properties.ValueMember = "supplier_name";
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Network, HTTP and JSON errors all end here with the exception text.
                    MessageBox.Show(ex.Message, global.title, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                }
                finally
                {
                    this.Enabled = true;
                    splashScreenManager1.CloseWaitForm();
                }
            }
            else
            {
                // This branch shows no wait form and leaves the form enabled while it awaits.
                try
                {
                    cmbmethod1.Properties.Items.Clear();
                    cmbmethod1.Properties.Items.Add("PO");

                    HttpResponseMessage response = await global.client.GetAsync("Supplier/List");

                    if (response.IsSuccessStatusCode)
                    {
                        string content = await response.Content.ReadAsStringAsync();

                        if (content == "[]" || content == "null")
                        {

                        }
                        else
                        {
                            JArray jsupplier = JArray.Parse(content);

                            dtsupplier.Rows.Clear();

                            for (int i = 0; i < jsupplier.Count; i++)
                            {
                                // The same positional Add puts the service's id into the first
                                // column and supplier_name into the second.
                                dtsupplier.Rows.Add(jsupplier[i]["id"], jsupplier[i]["supplier_name"]);
                            }

                            lookSupplier.Properties.DataSource = dtsupplier;
                            lookSupplier.Properties.DisplayMember = "supplier_name";
                            lookSupplier.Properties.ValueMember = "supplier_name";
                        }
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, global.title, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                }
            }
        }
        /// <summary>
        /// Mirrors the first handler for the second row, keyed on cmbmethod1, but neither resets
        /// fields nor changes the method choices; its rows go to dtsupplier1, so the two lookups
        /// never share a table.
        /// </summary>
        private async void frmUpdatePR_Shown1(object sender, EventArgs e)
        {
            if (cmbmethod1.Text == "PO")
            {
                try
                {
                    splashScreenManager1.ShowWaitForm();
                    this.Enabled = false;

                    HttpResponseMessage response = await global.sap_client.GetAsync("api/Supplier");

                    if (response.IsSuccessStatusCode)
                    {
                        string content = await response.Content.ReadAsStringAsync();

                        if (content == "[]" || content == "null")
                        {

                        }
                        else
                        {
                            JArray jsupplier = JArray.Parse(content);

                            dtsupplier1.Rows.Clear();
                        
                            for (int i = 0; i < jsupplier.Count; i++)
                            {
                                dtsupplier1.Rows.Add(jsupplier[i]["cardCode"], jsupplier[i]["cardName"]);
                            }
                        
                            lookSupplier1.Properties.DataSource = dtsupplier1;
                            lookSupplier1.Properties.DisplayMember = "supplier_name";
                            lookSupplier1.Properties.ValueMember = "supplier_name";
                        }
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, global.title, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                }
                finally
                {
                    this.Enabled = true;
                    splashScreenManager1.CloseWaitForm();
                }
            }
            else
            {
                try
                {
                    HttpResponseMessage response = await global.client.GetAsync("Supplier/List");

                    if (response.IsSuccessStatusCode)
                    {
                        string content = await response.Content.ReadAsStringAsync();

                        if (content == "[]" || content == "null")
                        {

                        }
                        else
                        {
                            JArray jsupplier = JArray.Parse(content);

                            dtsupplier1.Rows.Clear();

                            for (int i = 0; i < jsupplier.Count; i++)
                            {
                                dtsupplier1.Rows.Add(jsupplier[i]["id"], jsupplier[i]["supplier_name"]);
                            }

                            lookSupplier1.Properties.DataSource = dtsupplier1;
                            lookSupplier1.Properties.DisplayMember = "supplier_name";
                            lookSupplier1.Properties.ValueMember = "supplier_name";
                        }
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, global.title, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                }
            }
        }
        /// <summary>
        /// Needs a non-empty buttonEdit1 and an attachment_name that is not already in gridView2
        /// before it asks the user to confirm.
        /// </summary>
        private async void btnattachment_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(buttonEdit1.Text))
            {
                MessageBox.Show("No attached file!", global.title, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                return;
            }

            // Compares column 0 of each grid row with attachment_name using case-sensitive string
            // equality; the loop checks every row and only sets the flag.
            bool existing = false;
            if (gridView2.RowCount > 0)
            {
                for (int i = 0; i < gridView2.RowCount; i++)
                {
                    DataRow row = gridView2.GetDataRow(i);

                    if (row[0].ToString() == attachment_name)
                    {
                        existing = true;
                    }
                }
            }

            if (existing)
            {
                MessageBox.Show("Attachment already added!", global.title, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                return;
            }

            DialogResult dr = MessageBox.Show("Are you sure you want to add this attachment?", global.title, System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question);

            if (dr == DialogResult.Yes)
            {
                try
                {
                    this.Enabled = false;

                    // The extension comes from path while the bytes come from OFD.FileName, so
                    // both must name the same file for the stored name to match the content.
                    string ext = Path.GetExtension(path);

                    // Example: PR number "PR-10", attachment_name "quote" and ext ".pdf" give
                    // "PR-10_quote_Attachment_.pdf", since GetExtension keeps the leading dot.
                    var gcp_name = lblprno.Text + "_" + attachment_name + "_Attachment_" + ext;

                    // FileShare.Read lets other readers open the file during the upload, and the
                    // using block closes the stream once the await finishes.
                    using (FileStream stream1 = new FileStream(OFD.FileName, FileMode.Open, FileAccess.Read, FileShare.Read))
                    {
                        // The smallest allowed chunk size splits the upload into many chunks, and
                        // each chunk reports progress through OnUploadProgress.
                        var objectAcl = new UploadObjectOptions { ChunkSize = UploadObjectOptions.MinimumChunkSize };

                        var uploadProgress = new Progress<IUploadProgress>(OnUploadProgress);

                        // The object goes under "purchasing/PPD_Attachment/" in global.bucketName,
                        // with a MIME type guessed from the file extension; ConfigureAwait(true)
                        // resumes on the UI thread, which the later control updates need.
                        await global.storageClient.UploadObjectAsync(
                                    global.bucketName,
                                    "purchasing/PPD_Attachment/" + gcp_name,
                                    MimeMapping.MimeUtility.GetMimeMapping(OFD.FileName),
                                    stream1, objectAcl, CancellationToken.None, uploadProgress).ConfigureAwait(true);
                    }

                    // The metadata record is posted only after the upload succeeds; if the POST
                    // returns an error status, EnsureSuccessStatusCode throws, so the uploaded
                    // object stays in the bucket but no grid row is added.
                    JObject file = new JObject();

                    file.Add("pr_item_id", pid);
                    file.Add("filename", attachment_name);
                    file.Add("ext_name", ext);
                    file.Add("gcp_name", gcp_name);

                    (await global.client.PostAsJsonAsync("PRAttachment", file)).EnsureSuccessStatusCode();

                    // The column order is display name, then storage name, which is why the
                    // duplicate check above reads column 0.
                    dtattachment.Rows.Add(new object[]
                    {
                        attachment_name,
                        gcp_name
                    });

                    // Assigning dtattachment again makes gridControl2 show the new row.
                    gridControl2.DataSource = dtattachment;

                    MessageBox.Show("Attachment added to this item!", global.title, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                }
                catch (Exception)
                {
                    // A failure to open the file, upload it or post the record always shows this
                    // same message, with no exception detail.
                    MessageBox.Show("Downloading failed!Please try again", global.title, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                }
                finally
                {
                    // Re-enables the form on both success and failure.
                    this.Enabled = true;
                }

            }

        }

    }
}

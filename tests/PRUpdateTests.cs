using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DalteVel.PR_Update;
using Newtonsoft.Json.Linq;
using Xunit;

using static DalteVel.Tests.Host;

namespace DalteVel.Tests
{
    public class PRUpdateTests
    {
        /// <summary>
        /// GetField returns null for a name the form does not have, so a renamed field fails here
        /// with a NullReferenceException instead of being skipped.
        /// </summary>
        static void Set(object form, string name, object value) => form.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(form, value);

        // The seed's PR Acknowledged item (order 2), as frmPRReport opens it.
        static frmPR_Update Open()
        {
            // Single throws unless the seed holds exactly one item in PR Acknowledged, so adding a
            // second such item to the seed breaks every test that opens the form this way.
            var item = Host.Rows("PRItems").Single(r => (string)r["pr_item_status"] == "PR Acknowledged");
            var form = new frmPR_Update { pr_no = (string)item["pr_no"], pr_item_id = (string)item["id"], pid = (string)item["pr_id"] };
            form.Show();
            // The supplier table is filled by the load, so a filled table with the form enabled
            // marks the load as finished.
            Host.WaitFor(() => form.Enabled && FieldOf<System.Data.DataTable>(form, "dtsupplier").Rows.Count > 0);
            Host.Pump();
            return form;
        }

        /// <summary>
        /// The pr_item_id values are written as integers below; the JToken string cast turns 3 into
        /// "3", so Ppd("3") finds them.
        /// </summary>
        static JObject[] Ppd(string itemId) => Host.Rows("PPD").Where(r => (string)r["pr_item_id"] == itemId).ToArray();

        [Fact]
        public void Update_shows_the_item_and_replaces_its_PPD_lines_sets_PR_Reviewed_and_posts_history()
        {
            Host.Run(() =>
            {
                // a split over two lines, now committed whole to one; the item came from SRS item 2 and its job is cleared
                Host.Rows("PPD").Add(new JObject { ["id"] = 900, ["pr_item_id"] = 3, ["method"] = "PO", ["ppd_qty"] = 1, ["committed_date"] = "2030-01-10", ["supplier"] = "", ["unit_price"] = "", ["total_price"] = "" });
                Host.Rows("PPD").Add(new JObject { ["id"] = 901, ["pr_item_id"] = 3, ["method"] = "PO", ["ppd_qty"] = 1, ["committed_date"] = "2030-01-12", ["supplier"] = "", ["unit_price"] = "", ["total_price"] = "" });
                Host.Row("PRItems", 3)["srs_item_id"] = "2";
                Host.Rows("PRAttachment").Add(new JObject { ["id"] = 900, ["pr_item_id"] = 3, ["filename"] = "q.pdf", ["gcp_name"] = "PR_q.pdf_Attachment_.pdf" });
                var form = Open();
                Assert.Equal("Mechanical seal 35mm", FieldOf<Control>(form, "lbldesc").Text);
                // The job number carries the current two-digit year, so this expectation follows
                // the clock.
                Assert.Equal("JO-" + DateTime.Now.ToString("yy") + "-0102", FieldOf<Control>(form, "searchLookUpEdit1").Text);
                Assert.Equal("PO", FieldOf<Control>(form, "cmbmethod").Text);
                Assert.Equal("1", FieldOf<Control>(form, "txtcommitedqty").Text);
                Assert.Equal("PO", FieldOf<Control>(form, "cmbmethod1").Text);
                Assert.Equal(1, FieldOf<DevExpress.XtraGrid.Views.Grid.GridView>(form, "gridView2").RowCount);
                Assert.Equal("Makati Industrial Supply Corp.", FieldOf<System.Data.DataTable>(form, "dtsupplier").Rows[0]["supplier_name"]);

                // Changing the method reloads the supplier list, which is why the first supplier
                // differs before and after.
                FieldOf<DevExpress.XtraEditors.ComboBoxEdit>(form, "cmbmethod").EditValue = "PCF-Local";
                Host.WaitFor(() => form.Enabled && FieldOf<System.Data.DataTable>(form, "dtsupplier").Rows.Count > 0);
                Assert.Equal("Calamba Hardware Center", FieldOf<System.Data.DataTable>(form, "dtsupplier").Rows[0]["supplier_name"]);
                FieldOf<DevExpress.XtraEditors.SearchLookUpEdit>(form, "lookSupplier").EditValue = "JRC Auto Parts";
                FieldOf<Control>(form, "txtcommitedqty").Text = "2";
                FieldOf<Control>(form, "txtunitprice").Text = "150";
                // Clearing the job lookup is what empties the jo_id of the SRS item the PR item
                // came from.
                FieldOf<DevExpress.XtraEditors.SearchLookUpEdit>(form, "searchLookUpEdit1").EditValue = null;
                FieldOf<DevExpress.XtraEditors.SimpleButton>(form, "btnUpdate").PerformClick();
                Host.WaitFor(() => form.IsDisposed);
                Host.Pump();

                // Single proves both seeded lines were replaced by one, not kept beside it.
                var line = Ppd("3").Single();
                Assert.Equal("PCF-Local", (string)line["method"]);
                Assert.Equal("JRC Auto Parts", (string)line["supplier"]);
                // 2 committed at a unit price of 150 gives 300.
                Assert.Equal("300", (string)line["total_price"]);
                Assert.Equal("PR Reviewed", (string)Host.Rows("PRItems").Single(r => (int)r["id"] == 3)["pr_item_status"]);
                Assert.Equal("", (string)Host.Row("SRSItem", 2)["jo_id"]);
                Assert.Contains(Host.Rows("PRHistory"), h => (string)h["pr_id"] == "2" && (string)h["action"] == "Mechanical seal 35mm - Updated");
                // Exactly one confirmation; a second prompt would show up as a count of 2.
                Assert.Equal(1, Host.Messages.Count(m => m == "Are you sure you want to update this item?"));
            });
        }

        [Fact]
        public void Committed_quantity_above_the_order_is_refused_below_asks_the_second_line_and_empty_fields_are_required()
        {
            Host.Run(() =>
            {
                var form = Open();
                var qty = FieldOf<Control>(form, "txtcommitedqty");
                // "." is not a number, so neither entry may open the second line.
                qty.Text = ".";
                FieldOf<Control>(form, "txtunitprice").Text = ".";
                Assert.False(FieldOf<Control>(form, "tableLayoutPanel20").Visible);
                // 5 is above the order quantity, so it is refused and the second line stays
                // hidden.
                qty.Text = "5";
                Assert.Contains("Invalid committed quantity!", Host.Messages);
                Assert.False(FieldOf<Control>(form, "tableLayoutPanel20").Visible);

                // A quantity below the order opens the second line for the rest.
                qty.Text = "1";
                Assert.True(FieldOf<Control>(form, "tableLayoutPanel20").Visible);
                var qty1 = FieldOf<DevExpress.XtraEditors.TextEdit>(form, "txtcommitedqty1");
                // 1 + 2 is more than the order, so the total is refused; 1 + 1 below is accepted,
                // which puts the order quantity at 2.
                qty1.Text = "2";
                Assert.Contains("Total committed quantity must be equal to order quantity!", Host.Messages);
                qty1.Text = "1";
                Assert.False(FieldOf<DevExpress.XtraEditors.TextEdit>(form, "txtunitprice1").Properties.ReadOnly);

                // Method and date are still empty, so the update stops at validation and nothing
                // is saved.
                FieldOf<DevExpress.XtraEditors.SimpleButton>(form, "btnUpdate").PerformClick();
                Assert.Equal("Required field!", FieldOf<DevExpress.XtraEditors.ComboBoxEdit>(form, "cmbmethod").ErrorText);
                Assert.Equal("Required field!", FieldOf<DevExpress.XtraEditors.DateEdit>(form, "dtecdate").ErrorText);
                Host.Pump();
                Assert.Empty(Ppd("3"));
                Assert.Equal("PR Acknowledged", (string)Host.Rows("PRItems").Single(r => (int)r["id"] == 3)["pr_item_status"]);
                form.Close();
            });
        }

        [Fact]
        public void Update_that_cannot_be_saved_says_so_keeps_the_item_unreviewed_and_a_bad_date_keeps_its_PPD_line()
        {
            Host.Run(() =>
            {
                // One existing line of quantity 2 for item 3, the whole order.
                Host.Rows("PPD").Add(new JObject { ["id"] = 900, ["pr_item_id"] = 3, ["method"] = "PO", ["ppd_qty"] = 2, ["committed_date"] = "2030-01-10", ["supplier"] = "", ["unit_price"] = "", ["total_price"] = "" });
                Action<string> update = date =>
                {
                    var form = Open();
                    FieldOf<Control>(form, "dtecdate").Text = date;
                    FieldOf<DevExpress.XtraEditors.SimpleButton>(form, "btnUpdate").PerformClick();
                    Host.WaitFor(() => form.IsDisposed);
                    Host.Pump();
                };
                update("someday");
                Assert.Equal(900, (int)Ppd("3").Single()["id"]);

                // Saving the new PPD line now fails with a 500.
                Host.Server.Map("POST", "PPD", r => StandInServer.Server.Error(500, "down"));
                update("2030-01-10");
                // The item must stay unreviewed, no success message may appear, and the shown
                // error must carry the status code.
                Assert.Equal("PR Acknowledged", (string)Host.Row("PRItems", 3)["pr_item_status"]);
                Assert.DoesNotContain(Host.Messages, m => m.EndsWith(" Updated!"));
                Assert.Contains(Host.Messages, m => m.Contains("500"));

                // supplier service unreachable when the form opens: said, and the form stays usable
                Host.Server.Stop();
                // Messages are cleared so the count below holds only what the opening with the
                // server stopped produces.
                Host.Messages.Clear();
                var down = new frmPR_Update { pr_no = "PR-1", pr_item_id = "3", pid = "2" };
                down.Show();
                // With the server stopped, exactly two messages appear; the form must end enabled
                // so the user can still work or close it.
                Host.WaitFor(() => Host.Messages.Count == 2);
                Host.Pump();
                Assert.True(down.Enabled);
                down.Close();
            });
        }

        [Fact]
        public void Attachment_is_uploaded_and_recorded_viewed_then_removed_from_bucket_and_records()
        {
            Host.Run(() =>
            {
                var form = Open();
                string file = Path.Combine(Path.GetTempPath(), "quotation.pdf");
                File.WriteAllText(file, "%PDF-1.4 quotation");
                // The dialog and path fields are set directly so no file dialog has to be shown.
                Set(form, "OFD", new OpenFileDialog { FileName = file });
                Set(form, "path", file);
                Set(form, "attachment_name", "quotation.pdf");
                FieldOf<Control>(form, "buttonEdit1").Text = "quotation.pdf";
                FieldOf<DevExpress.XtraEditors.SimpleButton>(form, "simpleButton1").PerformClick();
                var grid = FieldOf<DevExpress.XtraGrid.Views.Grid.GridView>(form, "gridView2");
                // Both the grid row and the bucket object must exist before the name is read back.
                Host.WaitFor(() => grid.RowCount == 1 && Host.Server.Objects.Count(o => o.Key.EndsWith("_quotation.pdf_Attachment_.pdf")) == 1);

                string gcp = (string)Host.Rows("PRAttachment").Single(r => (string)r["pr_item_id"] == "3")["gcp_name"];
                var read = new MemoryStream();
                // Reading the object under the purchasing/PPD_Attachment/ prefix proves the stored
                // bytes are those of the file.
                global.storageClient.DownloadObject(global.bucketName, "purchasing/PPD_Attachment/" + gcp, read);
                Assert.Equal("%PDF-1.4 quotation", System.Text.Encoding.UTF8.GetString(read.ToArray()));

                grid.FocusedRowHandle = 0;
                // The click handler is invoked directly on the focused row 0, the attachment just
                // added.
                form.GetType().GetMethod("gridControl2_MouseClick", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(form, new object[] { grid.GridControl, new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0) });
                FieldOf<DevExpress.XtraBars.BarButtonItem>(form, "barButtonItem2").PerformClick();
                var view = Application.OpenForms.OfType<frmView_Attachment>().Single();
                Assert.Equal(gcp, view.gcp_name);
                view.Close();
                // Closing the viewer must leave the update form enabled again.
                Assert.True(form.Enabled);
                FieldOf<DevExpress.XtraBars.BarButtonItem>(form, "barButtonItem3").PerformClick();
                Host.WaitFor(() => grid.RowCount == 0);
                Assert.DoesNotContain(Host.Rows("PRAttachment"), r => (string)r["pr_item_id"] == "3");
                // Removal deletes both the record and the bucket object.
                Assert.DoesNotContain(Host.Server.Objects.Keys, k => k.EndsWith("/" + gcp));

                // The upload endpoint now refuses with 403; the click reuses the path fields set
                // above.
                Host.Server.MapRoot("POST", "upload/storage/v1/b/" + global.bucketName + "/*", r => StandInServer.Server.Error(403, "denied"));
                Host.Messages.Clear();
                FieldOf<DevExpress.XtraEditors.SimpleButton>(form, "simpleButton1").PerformClick();
                Host.WaitFor(() => Host.Messages.Any(m => m.Contains("denied")));
                Host.Pump();
                // No record and no success message may follow an upload that failed.
                Assert.DoesNotContain(Host.Rows("PRAttachment"), r => (string)r["pr_item_id"] == "3");
                Assert.DoesNotContain("Attachment added to this item!", Host.Messages);
                form.Close();
            });
        }
    }
}

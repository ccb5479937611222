using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DalteVel.Login;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
using Newtonsoft.Json.Linq;
using Xunit;

using static DalteVel.Tests.Host;

namespace DalteVel.Tests
{
    public class PRHistoryRevisionPCFAndAttachmentViewerTests
    {
        /// <summary>
        /// PR and PCF numbers embed the two-digit current year, e.g. "PR-" + yy + "-00004".
        /// </summary>
        static readonly string yy = DateTime.Now.ToString("yy");

        [Fact]
        public void History_lists_the_PRs_log_opens_empty_when_it_cannot_be_read_and_a_refused_post_says_so()
        {
            Host.Run(() =>
            {
                var form = new frmPR_History { pr_id = "4" };
                form.Show();
                var view = FieldOf<GridView>(form, "gridView1");
                // The label shows id 4 as the year and a five-digit number.
                Assert.Equal("PR-" + yy + "-00004", FieldOf<LabelControl>(form, "lblprno").Text);
                Assert.Equal(4, view.RowCount);
                Assert.Equal("Chain sprocket 40B20 - For Revision", view.GetRowCellValue(2, "action"));
                Assert.Equal("Please revise quantity and specification", view.GetRowCellValue(2, "remarks"));
                form.Close();

                Host.Server.Map("GET", "PRHistory/Per_PR", r => StandInServer.Server.Error(500, "down"));
                var failed = new frmPR_History { pr_id = "4" };
                failed.Show();
                // A failed read leaves an empty table bound, not a null data source.
                Assert.Equal(0, ((System.Data.DataTable)FieldOf<DevExpress.XtraGrid.GridControl>(failed, "gridControl1").DataSource).Rows.Count);
                failed.Close();

                Host.Server.Map("POST", "PRHistory", r => StandInServer.Server.Error(500, "down"));
                // Post returns a task; WaitFor pumps until it completes, since reading Result
                // early would block the UI thread its continuation may need.
                var post = new pr_history("4", "Chain sprocket 40B20 - Revised", global.name).Post("");
                Host.WaitFor(() => post.IsCompleted);
                // A refused post gives false rather than an exception.
                Assert.False(post.Result);
            });
        }

        [Fact]
        public void Revision_changes_the_item_and_returns_it_to_PR_Acknowledged()
        {
            Host.Run(() =>
            {
                var form = new frmPR_Revise { pr_item_id = "8", pr_no = "PR-" + yy + "-00004" };
                form.Show();
                Assert.Equal("Please revise quantity and specification", FieldOf<MemoEdit>(form, "rtxtremarks").Text);
                // The JO lookup opens on the item's current JO id.
                Assert.Equal("1", FieldOf<SearchLookUpEdit>(form, "searchLookUpEdit1").EditValue);
                FieldOf<TextEdit>(form, "txtqty").Text = "3";
                FieldOf<MemoEdit>(form, "txtspecification").Text = "Chain sprocket 40B20, hardened teeth";
                FieldOf<SearchLookUpEdit>(form, "searchLookUpEdit1").EditValue = "2";
                FieldOf<SimpleButton>(form, "btnUpdate").PerformClick();
                // Both the item update and its history post finish asynchronously, so both are
                // awaited.
                Host.WaitFor(() => Row("PRItems", 8)["pr_item_status"].ToString() == "PR Acknowledged"
                    && Host.Rows("PRHistory").Any(h => h["action"].ToString() == "Chain sprocket 40B20 - Revised"));
                var item = Row("PRItems", 8);
                Assert.Equal("3", item["replenish_qty"].ToString());
                Assert.Equal("2", item["jo_id"].ToString());
                Assert.Equal("Chain sprocket 40B20, hardened teeth", item["specification"].ToString());
                // The entry is logged under PR 4 although the form was given only the item id and
                // PR number.
                Assert.Equal("4", Host.Rows("PRHistory").Last()["pr_id"].ToString());
                // On success the form hides itself.
                Assert.False(form.Visible);
            });
        }

        [Fact]
        public void Revision_without_quantity_or_JO_unconfirmed_or_refused_changes_nothing()
        {
            Host.Run(() =>
            {
                var form = new frmPR_Revise { pr_item_id = "8", pr_no = "PR-" + yy + "-00004" };
                form.Show();
                var qty = FieldOf<TextEdit>(form, "txtqty");
                qty.Text = "";
                FieldOf<SimpleButton>(form, "btnUpdate").PerformClick();
                Assert.Equal("Required field!", qty.ErrorText);
                qty.Text = "3";
                // Declining the confirmation must send nothing; Yes is restored for the next
                // click.
                Host.Answer = DialogResult.No;
                FieldOf<SimpleButton>(form, "btnUpdate").PerformClick();
                Host.Answer = DialogResult.Yes;
                var jo = FieldOf<SearchLookUpEdit>(form, "searchLookUpEdit1");
                // A cleared JO gets the same required-field error as a missing quantity.
                jo.EditValue = null;
                FieldOf<SimpleButton>(form, "btnUpdate").PerformClick();
                Assert.Equal("Required field!", jo.ErrorText);
                jo.EditValue = "2";
                Host.Server.Map("PUT", "PRItems/Revision", r => StandInServer.Server.Error(500, "down"));
                FieldOf<SimpleButton>(form, "btnUpdate").PerformClick();
                Host.Pump();
                Assert.Contains("Revision failed! Please try again", Host.Messages);
                Assert.True(form.Visible);
                Assert.Equal("For Revision", Row("PRItems", 8)["pr_item_status"].ToString());
                // None of the refused or declined attempts above added a history row.
                Assert.Equal(16, Host.Rows("PRHistory").Count);
                form.Close();
            });
        }

        [Fact]
        public void Proceeding_a_declined_PCF_with_a_line_cancelled_sets_both_statuses_and_leaves_it_out_of_the_total()
        {
            Host.Run(() =>
            {
                var form = new PCF_Update.frmPCF_Update { pcf_no = "PCF-" + yy + "-00001" };
                form.Show();
                var view = FieldOf<GridView>(form, "gridView1");
                var total = FieldOf<LabelControl>(form, "lbltotal");
                // Sum of both lines; cancelling the second drops it to 1,900.00, so that line is
                // 650.00 (2,550.00 − 650.00).
                Assert.Equal("2,550.00", total.Text);
                Assert.Equal("Estimated prices too high; canvass again", FieldOf<MemoEdit>(form, "rtxtremarks").Text);
                // Setting the Status cell recalculates the total at once.
                view.SetRowCellValue(1, "Status", "Cancel");
                Assert.Equal("1,900.00", total.Text);
                FieldOf<SimpleButton>(form, "btnProceed").PerformClick();
                Assert.Equal("Open", Row("PCF_Items", 1)["pcf_status"].ToString());
                Assert.Equal("Cancelled", Row("PCF_Items", 2)["pcf_status"].ToString());
                Assert.Equal("Waiting for Cash Release", Row("PPD", 8)["ppd_status"].ToString());
                Assert.Equal("Pending", Row("PPD", 9)["ppd_status"].ToString());
                Assert.False(form.Visible);
                // The notification counts PCF lines still waiting for a PCF.
                Assert.Equal(2, PcfCount());
                var list = new frmItemForPCF { status = "" };
                list.Show();
                // RowOf throws when the description is absent, so this asserts the cancelled line
                // is listed again.
                RowOf(FieldOf<GridView>(list, "gridView1"), "Electrical tape black");
                list.Close();
            });
        }

        static int PcfCount()
        {
            return int.Parse(new API_GetData().getData("PPD/Notification?branch=Calamba")["PCF"].ToString());
        }

        static int RowOf(GridView view, string description)
        {
            // First throws when no row has the description, so a missing row fails the test.
            return Enumerable.Range(0, view.RowCount).First(i => view.GetRowCellValue(i, "Description").ToString() == description);
        }

        [Fact]
        public void PCF_request_takes_the_selected_lines_without_PCF_only()
        {
            Host.Run(() =>
            {
                // An unselected PCF-Local line for item 10; it must still be Pending after the
                // request.
                string added = JObject.Parse(new API_GetData().postData("PPD", new JObject { { "pr_item_id", 10 }, { "method", "PCF-Local" }, { "ppd_qty", 1 }, { "supplier", "JRC Auto Parts" }, { "unit_price", 100 }, { "status", "Pending" } }))["id"].ToString();
                Assert.Equal(2, PcfCount());
                var form = new frmItemForPCF { status = "" };
                form.Show();
                var view = FieldOf<GridView>(form, "gridView1");
                // Cable tie already has a PCF, so only the Teflon tape line (PPD 7) goes into the
                // new one.
                view.SelectRow(RowOf(view, "Teflon tape 3/4in"));
                view.SelectRow(RowOf(view, "Cable tie 8in"));
                FieldOf<SimpleButton>(form, "btnCreate").PerformClick();

                // Two PCFs exist, so the new one is number 00003.
                string entry = "PCF-" + yy + "-00003";
                var item = Host.Rows("PCF_Items").Single(i => i["pcf_entry"].ToString() == entry);
                Assert.Equal("7", item["ppd_id"].ToString());
                Assert.Equal("12", item["pr_item_id"].ToString());
                // The total covers the one line taken: 540.
                Assert.Equal("540", Host.Rows("PCF").Single(p => p["pcf_entry"].ToString() == entry)["total_amount"].ToString());
                Assert.Equal("Waiting for Cash Release", Row("PPD", 7)["ppd_status"].ToString());
                Assert.Equal("Pending", Row("PPD", added)["ppd_status"].ToString());
                // PPD 7 left the waiting list, so the count drops from 2 to 1.
                Assert.Equal(1, PcfCount());
                Assert.False(form.Visible);
            });
        }

        [Fact]
        public void PCF_request_of_lines_that_all_have_a_PCF_or_that_the_server_refuses_makes_none()
        {
            Host.Run(() =>
            {
                var form = new frmItemForPCF();
                form.Show();
                var view = FieldOf<GridView>(form, "gridView1");
                view.SelectRow(RowOf(view, "Cable tie 8in"));
                // Every selected line already has a PCF, so the two headers and three items stay
                // as they were.
                FieldOf<SimpleButton>(form, "btnCreate").PerformClick();
                Assert.Equal(2, Host.Rows("PCF").Count);
                Assert.Equal(3, Host.Rows("PCF_Items").Count);

                // The header is created but its item post is refused: PPD 7 stays Pending and the
                // box names the incomplete PCF.
                Host.Server.Map("POST", "PCF_Items", r => StandInServer.Server.Error(500, "down"));
                view.SelectRow(RowOf(view, "Teflon tape 3/4in"));
                FieldOf<SimpleButton>(form, "btnCreate").PerformClick();
                Assert.Equal("Pending", Row("PPD", 7)["ppd_status"].ToString());
                Assert.Contains("PCF No. PCF-" + yy + "-00003 incomplete! Please check its items", Host.Messages);
                Assert.False(form.Visible);

                // No number is generated, so no header is added; the count stays 3 from the
                // refused attempt above.
                Host.Server.Map("GET", "PCF/Get_Number", r => null);
                form = new frmItemForPCF();
                form.Show();
                view = FieldOf<GridView>(form, "gridView1");
                view.SelectRow(RowOf(view, "Teflon tape 3/4in"));
                FieldOf<SimpleButton>(form, "btnCreate").PerformClick();
                Assert.Equal(3, Host.Rows("PCF").Count);
                Assert.Contains("PCF No. not generated! Please try again", Host.Messages);
                form.Close();
            });
        }

        [Fact]
        public void Attachment_downloads_byte_for_byte()
        {
            Host.Run(() =>
            {
                // A fixed seed makes the content the same on every run.
                var bytes = new byte[70000];
                new Random(6).NextBytes(bytes);
                // Uploaded under the attachment prefix; the viewer is given only the file name.
                global.storageClient.UploadObject(global.bucketName, "purchasing/PPD_Attachment/PR-" + yy + "-00002_quote.pdf", "application/pdf", new MemoryStream(bytes));
                var form = new frmView_Attachment { gcp_name = "PR-" + yy + "-00002_quote.pdf" };
                form.Show();
                // The label holds the local path the download was written to.
                string path = FieldOf<LabelControl>(form, "lblpath").Text;
                Assert.Equal(bytes, File.ReadAllBytes(path));
                Assert.Equal("PR-" + yy + "-00002_quote.pdf", FieldOf<LabelControl>(form, "lblname").Text);
                form.Close();
            });
        }
    }
}

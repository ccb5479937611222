using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
using Newtonsoft.Json.Linq;
using Xunit;

using static DalteVel.Tests.Host;

namespace DalteVel.Tests
{
    public class PRCreationReportAndPurchasingAcknowledgeTests
    {
        /// <summary>
        /// Row compares ids as strings, so an int id works here.
        /// </summary>
        static string Status(int pr_item_id) => Row("PRItems", pr_item_id)["pr_item_status"].ToString();

        /// <summary>
        /// History actions read "&lt;description&gt; - &lt;status&gt;"; this builds the prefix.
        /// </summary>
        static string Desc(int pr_item_id) => Row("PRItems", pr_item_id)["item_description"] + " - ";

        /// <summary>
        /// Matches action and remarks exactly; steps that take no remarks log "".
        /// </summary>
        static void WaitHistory(string pr_id, string action, string remarks = "") =>
            Host.WaitFor(() => Host.Rows("PRHistory").Any(h => h["pr_id"].ToString() == pr_id && h["action"].ToString() == action && h["remarks"].ToString() == remarks));

        /// <summary>
        /// Every access flag defaults to false, so each test enables only the step it drives.
        /// </summary>
        static frmPRReport Report(string pid, string status, bool noted = false, bool initial = false, bool approved = false, bool review = false, bool ho = false)
        {
            var form = new frmPRReport { pid = pid, prno = "PR", jono = "N/A", po_number = "", item_code = "", status = status,
                pr_noted = noted, pr_initial = initial, pr_approved = approved, pr_review = review, ho_approval = ho };
            form.Show();
            return form;
        }

        [Theory]
        [InlineData(false, "PR Created")]
        [InlineData(true, "PR Noted")]
        public void DeptCreation_MakesOnePROfTheSelectedSRSItems(bool access_noted, string status)
        {
            Host.Run(() =>
            {
                var form = new frmPRDept_Creation { access_noted = access_noted };
                form.Show();
                var view = FieldOf<GridView>(form, "gridView1");
                Assert.Equal(2, view.RowCount);
                view.SelectRow(0);
                view.SelectRow(1);
                FieldOf<SimpleButton>(form, "btnCreate").PerformClick();

                // The new PR is appended, so it is the last row.
                var pr = Host.Rows("PR").Last();
                Assert.Equal("Calamba", pr["branch"].ToString());
                var items = Host.Rows("PRItems").Where(i => i["pr_id"].ToString() == pr["id"].ToString()).ToList();
                // Both selected SRS items land in the one PR, in row order.
                Assert.Equal(new[] { "2", "3" }, items.Select(i => i["srs_item_id"].ToString()));
                // Without the noted access items start as PR Created; with it they start as PR
                // Noted.
                Assert.All(items, i => Assert.Equal(status, i["pr_item_status"].ToString()));
                // The SRS item is marked PR Created whatever status its PR items start with.
                Assert.Equal("PR Created", Row("SRSItem", 2)["status"].ToString());
                // Both items leave the For PR list of this branch and department.
                Assert.Empty(new Login.API_GetData().getList("SRSItem/For_PR?branch=Calamba&dept_code=PMED"));
                WaitHistory(pr["id"].ToString(), Row("SRSItem", 2)["item_description"] + " - " + status);
                Assert.True(form.IsDisposed);
            });
        }

        [Fact]
        public void StockCreation_MakesOnePROfTheSelectedStockWithTheQuantity()
        {
            Host.Run(() =>
            {
                var form = new frmPRStock_Creation();
                form.Show();
                var view = FieldOf<GridView>(form, "gridView1");
                Assert.Equal(3, view.RowCount);
                view.SelectRow(0);
                FieldOf<TextEdit>(form, "txtqty").Text = "6";
                FieldOf<SimpleButton>(form, "btnCreate").PerformClick();

                var item = Host.Rows("PRItems").Last();
                Assert.Equal(Host.Rows("PR").Last()["id"].ToString(), item["pr_id"].ToString());
                Assert.Equal("11", item["item_id"].ToString());
                Assert.Equal("6", item["replenish_qty"].ToString());
                Assert.Equal("PR Created", item["pr_item_status"].ToString());
                WaitHistory(item["pr_id"].ToString(), item["item_description"] + " - PR Created");
                Assert.True(form.IsDisposed);
            });
        }

        [Fact]
        public void Creation_WithoutSelectionOrQuantity_OrRefusedByTheServer_ChangesNothing()
        {
            Host.Run(() =>
            {
                // Taken first; no path below may add a PR or an item.
                int prs = Host.Rows("PR").Count, items = Host.Rows("PRItems").Count;
                var dept = new frmPRDept_Creation();
                dept.Show();
                FieldOf<SimpleButton>(dept, "btnCreate").PerformClick();
                var stock = new frmPRStock_Creation();
                stock.Show();
                FieldOf<SimpleButton>(stock, "btnCreate").PerformClick();
                FieldOf<GridView>(stock, "gridView1").SelectRow(0);
                FieldOf<SimpleButton>(stock, "btnCreate").PerformClick();

                Assert.Equal("Required field!", FieldOf<TextEdit>(stock, "txtqty").ErrorText);
                // Two boxes: one from each form clicked without a selection. The third click has a
                // selection, so it only flags the missing quantity.
                Assert.Equal(2, Host.Messages.Count(m => m == "Please select item!"));
                Assert.Equal(prs, Host.Rows("PR").Count);
                Assert.Equal(items, Host.Rows("PRItems").Count);
                Assert.Equal("For PR", Row("SRSItem", 2)["status"].ToString());
                // From here the server refuses the PR post; the form must report it and add no
                // items.
                Host.Server.Map("POST", "PR", r => StandInServer.Server.Error(500, "down"));
                FieldOf<TextEdit>(stock, "txtqty").Text = "6";
                FieldOf<SimpleButton>(stock, "btnCreate").PerformClick();
                Assert.Contains("PR not created! Please try again", Host.Messages);
                Assert.Equal(items, Host.Rows("PRItems").Count);
                dept.Close();
                stock.Close();
            });
        }

        [Theory]
        [InlineData("Calamba", "1", "PR Created", 1, "PR Noted")]
        [InlineData("Calaca", "8", "PR Reviewed", 17, "PR Initial Approved")]
        [InlineData("Calamba", "2", "PR Reviewed", 4, "HO For Approval")]
        public void Report_MovesTheSelectedItemOneStep(string branch, string pid, string status, int item, string next)
        {
            Host.Run(() =>
            {
                // The next status depends on the branch: a reviewed item goes to PR Initial
                // Approved in Calaca but to HO For Approval in Calamba.
                global.branch = branch;
                // All flags on, so only the status and branch pick the step.
                var form = Report(pid, status, true, true, true, true, true);
                var view = FieldOf<GridView>(form, "gridView1");
                Assert.Equal(1, view.RowCount);
                view.SelectRow(0);
                FieldOf<SimpleButton>(form, "btnProceed").PerformClick();

                Assert.Equal(next, Status(item));
                WaitHistory(pid, Desc(item) + next);
                Assert.True(form.IsDisposed);
            });
        }

        [Fact]
        public void Report_HOApprove_MakesTheItemPendingAndItsPPDLinesWaitingForPOOrPending()
        {
            Host.Run(() =>
            {
                // Cleared so the test shows a line with no status becomes Pending while PPD 3
                // becomes Waiting for PO.
                Row("PPD", 4)["ppd_status"] = "";
                var form = Report("3", "HO For Approval", ho: true);
                FieldOf<GridView>(form, "gridView1").SelectRow(0);
                FieldOf<SimpleButton>(form, "btnProceed").PerformClick();

                Assert.Equal("Pending", Status(6));
                Assert.Equal("Waiting for PO", Row("PPD", 3)["ppd_status"].ToString());
                Assert.Equal("Pending", Row("PPD", 4)["ppd_status"].ToString());
                WaitHistory("3", Desc(6) + "Pending");
            });
        }

        [Fact]
        public void Report_ReturnForRevision_NeedsSelectionAndRemarks()
        {
            Host.Run(() =>
            {
                var form = Report("2", "PR Acknowledged", review: true);
                var remarks = FieldOf<MemoEdit>(form, "txtremarks");
                var button = FieldOf<SimpleButton>(form, "btnReturn");
                remarks.Text = "Wrong item";
                // Return and Proceed with no row selected each give "Please select item!", the two
                // counted below.
                button.PerformClick();
                FieldOf<SimpleButton>(form, "btnProceed").PerformClick();
                // Now a row is selected but remarks are empty, so only the required-field error
                // appears.
                remarks.Text = "";
                FieldOf<GridView>(form, "gridView1").SelectRow(0);
                button.PerformClick();
                Assert.Equal("Required field!", remarks.ErrorText);
                Assert.Equal(2, Host.Messages.Count(m => m == "Please select item!"));
                Assert.Equal("PR Acknowledged", Status(3));

                remarks.Text = "Wrong item";
                button.PerformClick();
                Assert.Equal("For Revision", Status(3));
                Assert.Equal("Wrong item", Row("PRItems", 3)["return_remarks"].ToString());
                WaitHistory("2", Desc(3) + "For Revision", "Wrong item");
            });
        }

        [Fact]
        public void Report_Review_OpensPRUpdateForTheSelectedItem()
        {
            Host.Run(() =>
            {
                var form = Report("2", "PR Acknowledged", review: true);
                FieldOf<GridView>(form, "gridView1").SelectRow(0);
                FieldOf<SimpleButton>(form, "btnProceed").PerformClick();

                var update = Application.OpenForms.OfType<PR_Update.frmPR_Update>().Single();
                Assert.Equal(new[] { "PR", "3", "2" }, new[] { update.pr_no, update.pr_item_id, update.pid });
                // The report stays disabled while the update form is open and is enabled again
                // when it closes.
                Assert.False(form.Enabled);
                update.Close();
                Assert.True(form.Enabled);
                form.Close();
            });
        }

        [Fact]
        public void PRPur_AcknowledgesThePRsNotedItems()
        {
            Host.Run(() =>
            {
                var form = new frmPR_Pur { pid = "1", status = "PR Noted" };
                form.Show();
                FieldOf<SimpleButton>(form, "btnAcknowledge").PerformClick();

                Assert.Equal("PR Acknowledged", Status(2));
                // Item 1 of the same PR is PR Created, not PR Noted, so acknowledging leaves it
                // alone.
                Assert.Equal("PR Created", Status(1));
                WaitHistory("1", Desc(2) + "PR Acknowledged");
            });
        }

        [Fact]
        public void PRPur_DeclinesWithRequiredRemarks()
        {
            Host.Run(() =>
            {
                var form = new frmPR_Pur { pid = "1", status = "PR Noted" };
                form.Show();
                var remarks = FieldOf<MemoEdit>(form, "txtremarks");
                FieldOf<SimpleButton>(form, "btnDecline").PerformClick();
                Assert.Equal("Required field!", remarks.ErrorText);
                Assert.Equal("PR Noted", Status(2));

                remarks.Text = "Not in budget";
                FieldOf<SimpleButton>(form, "btnDecline").PerformClick();
                Assert.Equal("PR Declined", Status(2));
                Assert.Equal("Not in budget", Row("PRItems", 2)["return_remarks"].ToString());
                WaitHistory("1", Desc(2) + "PR Declined", "Not in budget");
            });
        }

        [Fact]
        public void PRPur_Update_ResubmitsTheDeclinedItems()
        {
            Host.Run(() =>
            {
                var form = new frmPR_Pur { pid = "4", status = "PR Declined", update = true };
                form.Show();
                // Update mode resubmits only, so Decline is hidden.
                Assert.False(FieldOf<SimpleButton>(form, "btnDecline").Visible);
                FieldOf<SimpleButton>(form, "btnAcknowledge").PerformClick();

                Assert.Equal("PR Created", Status(7));
                // Only the declined item returns to PR Created; the one For Revision keeps its
                // status.
                Assert.Equal("For Revision", Status(8));
                WaitHistory("4", Desc(7) + "PR Created");
            });
        }
    }
}

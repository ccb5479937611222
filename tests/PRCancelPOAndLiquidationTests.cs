using System.Linq;
using System.Windows.Forms;
using DalteVel.PO_Update;
using DalteVel.PR_Cancel;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
using Xunit;

using static DalteVel.Tests.Host;

namespace DalteVel.Tests
{
    public class PRCancelPOAndLiquidationTests
    {
        static string Field(string table, string id, string field)
        {
            return Row(table, id)[field].ToString();
        }

        /// <summary>
        /// Matches on the end of the action, so text before the given action still counts.
        /// </summary>
        static bool Logged(string pr_id, string action)
        {
            return Host.Rows("PRHistory").Any(h => h["pr_id"].ToString() == pr_id && h["action"].ToString().EndsWith(action));
        }

        [Fact]
        public void PR_Cancel_CancelsTheItemWithRemarks()
        {
            Host.Run(() =>
            {
                var form = new frmPR_Cancel { pr_item_id = "3", pr_no = "PR-00002", pr_id = "2", status = "PR Acknowledged" };
                form.Show();
                FieldOf<TextEdit>(form, "txtremarks").Text = "Supplier discontinued";
                FieldOf<SimpleButton>(form, "btnCancel").PerformClick();
                // The history post completes after the click returns; waiting for it keeps the
                // asserts from racing it.
                Host.WaitFor(() => Logged("2", "Mechanical seal 35mm - Cancelled"));
                Assert.Equal("Cancelled", Field("PRItems", "3", "pr_item_status"));
                // Rows are appended in order, so the cancel's entry is the newest.
                Assert.Equal("Supplier discontinued", Host.Rows("PRHistory").Last()["remarks"].ToString());
                Assert.True(form.IsDisposed);
            });
        }

        [Fact]
        public void PO_MovesTheSelectedWaitingLinesToPendingForDelivery()
        {
            Host.Run(() =>
            {
                var form = new frmPO();
                form.Show();
                var view = FieldOf<GridView>(form, "gridView1");
                // The seed holds exactly one line waiting for a PO.
                Assert.Equal(1, view.RowCount);
                view.SelectRow(0);
                FieldOf<TextEdit>(form, "txtpo").Text = "4500002002";
                FieldOf<SimpleButton>(form, "btnSave").PerformClick();
                Host.WaitFor(() => Logged("5", "Gear reducer 1:30 - Pending for Delivery"));
                Assert.Equal("Pending for Delivery", Field("PPD", "5", "ppd_status"));
                Assert.Equal("4500002002", Field("PPD", "5", "po_pcf"));
                Assert.True(form.IsDisposed);
            });
        }

        [Fact]
        public void Liquidation_RecordsTheActualPriceOfTheSelectedLine()
        {
            Host.Run(() =>
            {
                var form = new frmLiquidation { pr_id = "6" };
                form.Show();
                Assert.Equal(1, FieldOf<GridView>(form, "gridView1").RowCount);
                FieldOf<TextEdit>(form, "txtactual").Text = "720";
                FieldOf<SimpleButton>(form, "btnLiquidate").PerformClick();
                Host.WaitFor(() => Logged("6", "Gasket sheet 1/16in - Liquidated"));
                // Liquidating PR 6's one line updates PPD row 10.
                Assert.Equal("Liquidated", Field("PPD", "10", "ppd_status"));
                Assert.Equal("720", Field("PPD", "10", "actual_price"));
                Assert.True(form.IsDisposed);
            });
        }

        [Fact]
        public void RequiredFieldsNothingSelectedAndDeclining_ChangeNothing()
        {
            Host.Run(() =>
            {
                // Counted first so the end can show that none of the refused attempts wrote
                // history.
                int history = Host.Rows("PRHistory").Count;
                var cancel = new frmPR_Cancel { pr_item_id = "2", pr_no = "PR-00001", pr_id = "1", status = "PR Noted" };
                cancel.Show();
                FieldOf<SimpleButton>(cancel, "btnCancel").PerformClick();
                Assert.Equal("Required field!", FieldOf<TextEdit>(cancel, "txtremarks").ErrorText);
                FieldOf<TextEdit>(cancel, "txtremarks").Text = "Not needed";
                // Declining the confirmation must stop the cancel. Yes is restored so later boxes
                // are accepted.
                Host.Answer = DialogResult.No;
                FieldOf<SimpleButton>(cancel, "btnCancel").PerformClick();
                Host.Answer = DialogResult.Yes;
                cancel.Close();

                var po = new frmPO();
                po.Show();
                FieldOf<SimpleButton>(po, "btnSave").PerformClick();
                Assert.Equal("Required field!", FieldOf<TextEdit>(po, "txtpo").ErrorText);
                FieldOf<TextEdit>(po, "txtpo").Text = "4500002002";
                FieldOf<SimpleButton>(po, "btnSave").PerformClick();
                // The box for a missing selection is the last one answered.
                Assert.Equal("Please select an item.", Host.Messages.Last());
                po.Close();

                var liquidation = new frmLiquidation { pr_id = "6" };
                liquidation.Show();
                FieldOf<SimpleButton>(liquidation, "btnLiquidate").PerformClick();
                Assert.Equal("Required field!", FieldOf<TextEdit>(liquidation, "txtactual").ErrorText);
                liquidation.Close();

                // Gives any fire-and-forget post time to land before checking that nothing
                // changed.
                Host.Pump();
                Assert.Equal("PR Noted", Field("PRItems", "2", "pr_item_status"));
                Assert.Equal("Waiting for PO", Field("PPD", "5", "ppd_status"));
                Assert.Equal("Item for Local Purchase", Field("PPD", "10", "ppd_status"));
                Assert.Equal(history, Host.Rows("PRHistory").Count);
            });
        }
    }
}

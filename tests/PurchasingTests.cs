using System;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraGrid.Views.Grid;
using Xunit;

using static DalteVel.Tests.Host;

namespace DalteVel.Tests
{
    public class PurchasingTests
    {

        // Opens the screen as frmMain does and waits for its load; runs the body, then closes both forms.
        static void WithScreen(Action<frmPurchasing, GridView> body)
        {
            var main = new frmMain();
            var f = new frmPurchasing(main);
            try
            {
                f.Show();
                var view = FieldOf<GridView>(f, "gridView1");
                // The wait needs at least one row, so the seed must give this screen rows for the
                // current user.
                Host.WaitFor(() => view.RowCount > 0 && f.Enabled);
                body(f, view);
            }
            finally
            {
                // Both forms close even when an assertion fails, so later tests do not find them
                // in Application.OpenForms.
                f.Close();
                main.Close();
            }
        }

        /// <summary>
        /// Rows are read by visible row index, so the grid's current filter and order apply.
        /// </summary>
        static DataRow[] Rows(GridView view) => Enumerable.Range(0, view.RowCount).Select(view.GetDataRow).ToArray();

        [Fact]
        public void Load_lists_the_branch_items_of_the_users_department_unless_pr_all()
        {
            Host.Run(() =>
            {
                // The access list is global; the expectations below hold with this entry removed.
                global.access_list.Remove("PR For Approval");
                var pmed = Host.Rows("PRItems").Where(r => (string)r["branch"] == "Calamba" && (string)r["dept_code"] == "PMED").Select(r => r["id"].ToString());
                WithScreen((f, view) =>
                {
                    var rows = Rows(view);
                    Assert.All(rows, r => Assert.Equal("PMED", r["Department"]));
                    // Distinct is needed because an item with two PPD lines is listed twice, as
                    // item 6 shows.
                    Assert.Equal(pmed.OrderBy(x => x), rows.Select(r => r["pr_item_id"].ToString()).Distinct().OrderBy(x => x));
                    var waiting = rows.Single(r => r["pr_item_id"].ToString() == "10");
                    // Item 10's row carries PPD id 5 and that line's method.
                    Assert.Equal(new object[] { "5", "Waiting for PO", "PO" }, new[] { waiting["id"], waiting["Status"], waiting["Payment Method"] });
                    Assert.Equal(2, rows.Count(r => r["pr_item_id"].ToString() == "6"));
                });
                // With PR All List added, items of other departments are listed too.
                global.access_list.Add("PR All List");
                WithScreen((f, view) => Assert.Contains(Rows(view), r => (string)r["Department"] == "PROD" && (string)r["Status"] == "PR Created"));
            });
        }

        [Fact]
        public void Filter_shows_only_its_status_and_no_rows_when_none_and_an_unknown_JO_as_its_id()
        {
            Host.Run(() =>
            {
                global.access_list.Remove("PR For Approval");
                WithScreen((f, view) =>
                {
                    FieldOf<BarButtonItem>(f, "barButtonItem3").PerformClick();
                    Host.WaitFor(() => f.Enabled && view.RowCount == 1);
                    Assert.Equal("PR Noted", view.GetDataRow(0)["Status"]);
                    // The filter reads the backend again on each click, so changing the one PR
                    // Noted item empties the result.
                    Host.Rows("PRItems").Single(r => r["id"].ToString() == "2")["pr_item_status"] = "PR Acknowledged";
                    FieldOf<BarButtonItem>(f, "barButtonItem3").PerformClick();
                    Host.WaitFor(() => f.Enabled && view.RowCount == 0);
                    // A job id with no matching job is shown as the raw id in column 4.
                    Host.Row("PRItems", 15)["jo_id"] = "99";
                    FieldOf<BarButtonItem>(f, "barButtonItem17").PerformClick();
                    Host.WaitFor(() => f.Enabled && view.RowCount == 1);
                    Assert.Equal("99", view.GetDataRow(0)[4]);
                });
            });
        }

        [Fact]
        public void Create_PR_with_no_SRS_item_waiting_says_so()
        {
            Host.Run(() =>
            {
                WithScreen((f, view) =>
                {
                    Assert.True(notificationBadge.badge4.Visible);
                    // Once no SRS item is waiting, rerunning the close handler must hide badge4.
                    Host.Rows("SRSItem").ForEach(r => r["status"] = "PR Created");
                    f.GetType().GetMethod("CreatePR_FormClosed", BindingFlags.NonPublic | BindingFlags.Instance)
                        .Invoke(f, new object[] { null, new FormClosedEventArgs(CloseReason.UserClosing) });
                    Host.WaitFor(() => f.Enabled && !notificationBadge.badge4.Visible);
                    FieldOf<BarButtonItem>(f, "barButtonItem1").PerformClick();
                    Assert.Contains("No Pending For PR", Host.Messages);
                    // Create PR refuses with a message and opens no creation form.
                    Assert.DoesNotContain(Application.OpenForms.Cast<Form>(), x => x is frmPRDept_Creation);
                });
            });
        }

        [Fact]
        public void Closing_a_child_form_refreshes_the_badges_and_the_list()
        {
            Host.Run(() =>
            {
                WithScreen((f, view) =>
                {
                    Assert.Equal("1", notificationBadge.badge8.Properties.Text);
                    // Moving item 4 to HO For Approval clears badge8 and raises badge18 to 2; the
                    // new PO number proves the list reloaded.
                    Host.Rows("PRItems").Single(r => r["id"].ToString() == "4")["pr_item_status"] = "HO For Approval";
                    Host.Rows("PPD").Single(r => r["id"].ToString() == "6")["po_pcf"] = "4500009999";
                    f.GetType().GetMethod("Pcf_update_FormClosed", BindingFlags.NonPublic | BindingFlags.Instance)
                        .Invoke(f, new object[] { null, new FormClosedEventArgs(CloseReason.UserClosing) });
                    Host.WaitFor(() => f.Enabled && Rows(view).Any(r => (string)r["PO Number"] == "4500009999"));
                    Assert.False(notificationBadge.badge8.Visible);
                    Assert.Equal("2", notificationBadge.badge18.Properties.Text);
                });
            });
        }

        // Right-clicks the row of the PR item in the given status and returns the popup items shown.
        static int[] RightClick(frmPurchasing f, GridView view, string status)
        {
            // FindIndex gives -1 when no row has the status, so the seed must hold a row in each
            // status asked for.
            view.SelectRow(Rows(view).ToList().FindIndex(r => (string)r["Status"] == status));
            var grid = FieldOf<Control>(f, "gridControl1");
            f.GetType().GetMethod("gridControl1_MouseClick", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(f, new object[] { grid, new MouseEventArgs(MouseButtons.Right, 1, 10, 10, 0) });
            // The popup is hidden again; the item visibility set by the handler stays readable.
            FieldOf<PopupMenu>(f, "popupMenu1").HidePopup();
            // Only these items are checked; any others are ignored.
            return new[] { 2, 8, 12, 14, 23, 24, 25, 26, 30 }
                .Where(n => FieldOf<BarButtonItem>(f, "barButtonItem" + n).Visibility == BarItemVisibility.Always).ToArray();
        }

        [Fact]
        public void Right_click_shows_the_actions_the_row_status_and_access_allow()
        {
            Host.Run(() =>
            {
                global.access_list.Remove("PR For Approval");
                WithScreen((f, view) =>
                {
                    Assert.Equal(new[] { 2, 8, 26 }, RightClick(f, view, "PR Noted"));
                    Assert.Equal(new[] { 2, 26 }, RightClick(f, view, "For Revision"));
                    Assert.Equal(new[] { 2, 12, 26 }, RightClick(f, view, "Waiting for PO"));
                    Assert.Equal(new[] { 2, 26, 30 }, RightClick(f, view, "Declined PCF"));
                    Assert.Equal(new[] { 2, 26 }, RightClick(f, view, "PR Created"));
                });
                // Without PR Acknowledged access, a PR Noted row offers item 23 in place of item
                // 8.
                global.access_list.Remove("PR Acknowledged");
                WithScreen((f, view) => Assert.Equal(new[] { 2, 23, 26 }, RightClick(f, view, "PR Noted")));
            });
        }

        // The load on opening fails on a malformed reply; then, with the server down, the refresh and the list load it ends with.
        [Fact]
        public void A_failed_load_says_so_and_leaves_the_screen_and_main_window_enabled()
        {
            Host.Run(() =>
            {
                var main = new frmMain();
                var f = new frmPurchasing(main);
                try
                {
                    // The malformed reply gives the first message; the refresh with the server
                    // stopped gives two more, three in all.
                    Host.Server.Map("GET", "PRItems/Notification", r => "not an object");
                    f.Show();
                    Host.WaitFor(() => Host.Messages.Count == 1 && f.Enabled && main.Enabled);
                    Host.Server.Stop();
                    f.GetType().GetMethod("Pcf_update_FormClosed", BindingFlags.NonPublic | BindingFlags.Instance)
                        .Invoke(f, new object[] { null, new FormClosedEventArgs(CloseReason.UserClosing) });
                    Host.WaitFor(() => Host.Messages.Count == 3 && f.Enabled && main.Enabled);
                }
                finally
                {
                    f.Close();
                    main.Close();
                }
            });
        }
    }
}

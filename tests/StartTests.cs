using System.Linq;
using System.Windows.Forms;
using DalteVel.Login;
using Xunit;

namespace DalteVel.Tests
{
    public class StartTests
    {
        [Fact]
        public void Setup_fills_global_and_API_GetData_reads_and_writes_the_backend_through_it()
        {
            Host.Run(() =>
            {
                Assert.Equal("Calamba", global.branch);
                Assert.Equal("PMED", global.deptcode);
                Assert.Contains("PR Cancel", global.access_list);
                Assert.NotNull(global.storageClient);

                var api = new API_GetData();
                Assert.NotEmpty(api.getList("UoM/List"));
                // getList also keeps its result in api.list.
                Assert.NotNull(api.list);
                // A 204 with no body still counts as success: updateData returns non-null.
                Host.Server.Map("PUT", "PRItems/Status", r => new StandInServer.Resp { Status = 204 });
                Assert.NotNull(api.updateData("PRItems/Status?id=1", new Newtonsoft.Json.Linq.JObject()));
                // Remapping the same route to a 500 makes updateData return null, so a failed call
                // is reported by null rather than by an exception.
                Host.Server.Map("PUT", "PRItems/Status", r => StandInServer.Server.Error(500, "down"));
                Assert.Null(api.updateData("PRItems/Status?id=1", new Newtonsoft.Json.Linq.JObject()));
            });
        }

        [Fact]
        public void Main_window_opens_the_manual_and_purchasing_windows()
        {
            Host.Run(() =>
            {
                var main = new frmMain();
                main.Show();
                Assert.Equal(global.title + " " + global.version, main.Text);
                main.Controls.OfType<DevExpress.XtraEditors.SimpleButton>().Single(b => b.Name == "btnManual").PerformClick();
                main.Controls.OfType<DevExpress.XtraEditors.SimpleButton>().Single(b => b.Name == "btnPurchasing").PerformClick();
                var opened = Application.OpenForms.Cast<Form>().ToList();
                Assert.Contains(opened, f => f is System_Manual.frmSystem_Manual);
                var purchasing = opened.OfType<frmPurchasing>().Single();
                // Polls until both windows are enabled again before closing them, instead of
                // asserting at once.
                Host.WaitFor(() => purchasing.Enabled && main.Enabled);
                // Only forms from DalteVel namespaces are closed; any other open forms stay open.
                foreach (var form in opened.Where(f => f != null && f.GetType().Namespace.StartsWith("DalteVel")))
                {
                    form.Close();
                }
            });
        }
    }
}

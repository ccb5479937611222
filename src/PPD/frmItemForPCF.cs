using DalteVel.Login;
using DalteVel.PCF;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace DalteVel
{
    public partial class frmItemForPCF : DevExpress.XtraEditors.XtraForm
    {
        public string status;
        API_GetData api = new API_GetData();

        public frmItemForPCF()
        {
            InitializeComponent();
        }

        private void frmItemForPCF_Load(object sender, EventArgs e)
        {
            DataTable dtpcf = new DataTable();
            // The first nine columns are shown. The trailing ids are hidden, and btnCreate reads
            // them by name.
            foreach (string column in new[] { "Status", "PCF No", "Description", "Qty", "UoM", "Est Price", "Actual Price", "Supplier", "PR No", "pcf_id", "pcf_item_id", "ppd_id", "pr_item_id" })
            {
                dtpcf.Columns.Add(column);
            }

            PCFClass pcf = new PCFClass(global.branch, dtpcf);
            gridControl1.DataSource = pcf.fetch_List();
            foreach (DevExpress.XtraGrid.Columns.GridColumn column in gridView1.Columns)
            {
                column.Visible = gridView1.Columns.IndexOf(column) < 9;
            }
        }

        private void btnCreate_Click(object sender, EventArgs e)
        {
            // Only selected rows with an empty PCF No are kept. Rows already in a PCF are dropped
            // without notice.
            List<DataRow> rows = gridView1.GetSelectedRows().Select(gridView1.GetDataRow).Where(row => row["PCF No"].ToString() == "").ToList();
            if (rows.Count == 0)
            {
                MessageBox.Show("Select the items without PCF request!", global.title, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else if (MessageBox.Show("Are you sure you want to create a PCF request of " + rows.Count + " item(s)?", global.title, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                // getData returns null on failure, on an empty body or on "[]", so nothing has
                // been posted yet when this returns.
                if (api.getData("PCF/Get_Number?branch=" + global.branch + "&year=" + DateTime.Now.Year) == null)
                {
                    MessageBox.Show("PCF No. not generated! Please try again", global.title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                // With Count 42 this gives "PCF-yy-00042", where yy is the two-digit year. PadLeft
                // only pads, so a count over five digits keeps every digit.
                string pcf_entry = "PCF-" + DateTime.Now.ToString("yy") + "-" + api.data["Count"].ToString().PadLeft(5, '0');

                // The header is posted before any items, with total_amount as the sum of Qty × Est
                // Price. For example, 2×10 + 3×5 = 35.
                if (api.postData("PCF", new JObject
                {
                    {"pcf_entry", pcf_entry},
                    {"branch", global.branch},
                    {"requested_by", global.name},
                    {"total_amount", rows.Sum(row => double.Parse(row["Qty"].ToString()) * double.Parse(row["Est Price"].ToString()))}
                }) == null)
                {
                    MessageBox.Show("PCF request failed! Please try again", global.title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                foreach (DataRow row in rows)
                {
                    // Each row needs both the item post and the PPD update. Because ||
                    // short-circuits, a failed post skips the PPD update.
                    if (api.postData("PCF_Items", new JObject
                    {
                        {"pcf_entry", pcf_entry},
                        {"ppd_id", row["ppd_id"].ToString()},
                        {"pr_item_id", row["pr_item_id"].ToString()},
                        {"pr_no", row["PR No"].ToString()},
                        {"description", row["Description"].ToString()},
                        {"qty_request", row["Qty"].ToString()},
                        {"uom", row["UoM"].ToString()},
                        {"est_price", row["Est Price"].ToString()},
                        {"supplier", row["Supplier"].ToString()}
                    }) == null || api.updateData("PPD?id=" + row["ppd_id"], new JObject { { "status", "Waiting for Cash Release" }, { "po_pcf", pcf_entry } }) == null)
                    {
                        // The header and the earlier rows are already saved at this point, so the
                        // PCF is left with only some of its items.
                        MessageBox.Show("PCF No. " + pcf_entry + " incomplete! Please check its items", global.title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        Close();
                        return;
                    }
                }
                MessageBox.Show("PCF No. " + pcf_entry + " Created!", global.title, MessageBoxButtons.OK, MessageBoxIcon.Information);
                Close();
            }
        }
    }
}

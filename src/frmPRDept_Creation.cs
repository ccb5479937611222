using System;
using System.Data;
using System.Windows.Forms;
using DalteVel.Login;
using Newtonsoft.Json.Linq;

namespace DalteVel
{
    public partial class frmPRDept_Creation : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Set by the caller before the form is shown. When true, new items start at "PR Noted" and
        /// skip the noting step.
        /// </summary>
        public bool access_noted;

        API_GetData api = new API_GetData();
        JArray srs_items;
        DataTable dt;

        public frmPRDept_Creation()
        {
            InitializeComponent();
            this.IconOptions.Image = global.system_icon;
        }

        private void frmPRDept_Creation_Load(object sender, EventArgs e)
        {
            // Columns follow gridView1.Columns order, so the values in Rows.Add below must stay in
            // that same order (index, srs_no, item_code, ...).
            dt = new DataTable();
            foreach (DevExpress.XtraGrid.Columns.GridColumn column in gridView1.Columns)
            {
                dt.Columns.Add(column.FieldName);
            }
            srs_items = api.getList("SRSItem/For_PR?branch=" + global.branch + "&dept_code=" + global.deptcode);
            for (int i = 0; i < srs_items.Count; i++)
            {
                // The hidden "index" column keeps each row's position in srs_items, so a sorted or
                // filtered grid row can still be mapped back to its source item.
                dt.Rows.Add(i, srs_items[i]["srs_no"], srs_items[i]["item_code"], srs_items[i]["item_description"], srs_items[i]["qty_request"], srs_items[i]["uom"], srs_items[i]["purpose"]);
            }
            gridControl1.DataSource = dt;
        }

        private void btnCreate_Click(object sender, EventArgs e)
        {
            int[] rows = gridView1.GetSelectedRows();
            if (rows.Length == 0)
            {
                MessageBox.Show("Please select item!", global.title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            else if (MessageBox.Show("Are you sure you want to create PR of the selected item(s)?", global.title, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                string status = access_noted ? "PR Noted" : "PR Created";
                // The PR header is posted first because every item needs its id. A null result
                // means nothing was created, so no items are posted.
                string created = api.postData("PR", new JObject { { "branch", global.branch }, { "dept_code", global.deptcode }, { "created_by", global.name } });
                if (created == null)
                {
                    MessageBox.Show("PR not created! Please try again", global.title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                JObject pr = JObject.Parse(created);
                foreach (int i in rows)
                {
                    // The index is stored as text because the DataTable columns are untyped
                    // strings, so it is parsed back here.
                    JToken srs = srs_items[int.Parse(gridView1.GetDataRow(i)["index"].ToString())];
                    // The SRS item is only marked "PR Created" after its PR item posts. Items
                    // posted before a failure stay posted, and the form closes.
                    if (api.postData("PRItems", new JObject { { "pr_id", pr["id"] }, { "srs_id", srs["srs_id"] }, { "srs_no", srs["srs_no"] }, { "srs_item_id", srs["id"] },
                        { "item_id", srs["item_id"] }, { "item_code", srs["item_code"] }, { "item_description", srs["item_description"] }, { "replenish_qty", srs["qty_request"] },
                        { "uom", srs["uom"] }, { "jo_id", srs["jo_id"] }, { "date_needed", srs["date_needed"] }, { "purpose", srs["purpose"] }, { "status", status }, { "created_by", global.name } }) == null
                        || api.updateData("SRSItem/Status?id=" + srs["id"], new JObject { { "status", "PR Created" } }) == null)
                    {
                        MessageBox.Show(pr["pr_no"] + " incomplete! Please check its items", global.title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        Close();
                        return;
                    }
                    new pr_history(pr["id"].ToString(), srs["item_description"] + " - " + status, global.name).Post("");
                }
                MessageBox.Show(pr["pr_no"] + " Created!", global.title, MessageBoxButtons.OK, MessageBoxIcon.Information);
                Close();
            }
        }
    }
}

using System;
using System.Data;
using System.Windows.Forms;
using DalteVel.Login;
using Newtonsoft.Json.Linq;

namespace DalteVel
{
    public partial class frmPRStock_Creation : DevExpress.XtraEditors.XtraForm
    {
        API_GetData api = new API_GetData();
        DataTable dt;

        public frmPRStock_Creation()
        {
            InitializeComponent();
            this.IconOptions.Image = global.system_icon;
        }

        private void frmPRStock_Creation_Load(object sender, EventArgs e)
        {
            dt = new DataTable();
            // The table's columns copy the grid's field names in grid order, so the positional
            // Rows.Add below must pass values in that same column order.
            foreach (DevExpress.XtraGrid.Columns.GridColumn column in gridView1.Columns)
            {
                dt.Columns.Add(column.FieldName);
            }
            api.getList("ItemStock/List?branch=" + global.branch);
            for (int i = 0; i < api.list.Count; i++)
            {
                dt.Rows.Add(api.list[i]["item_id"], api.list[i]["item_code"], api.list[i]["item_description"], api.list[i]["stock"], api.list[i]["uom"]);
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
            else if (String.IsNullOrEmpty(txtqty.Text.Trim('.')))
            {
                // A lone "." also lands here, because Trim('.') strips it before the emptiness
                // check.
                txtqty.ErrorText = "Required field!";
            }
            else if (MessageBox.Show("Are you sure you want to create PR of the selected item(s)?", global.title, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                // The PR header is posted first, since every item needs its returned id; a null
                // result means nothing was created, so nothing else is sent.
                string created = api.postData("PR", new JObject { { "branch", global.branch }, { "dept_code", global.deptcode }, { "created_by", global.name } });
                if (created == null)
                {
                    MessageBox.Show("PR not created! Please try again", global.title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                JObject pr = JObject.Parse(created);
                // Every selected row gets the same quantity from txtqty.
                foreach (int i in rows)
                {
                    DataRow row = gridView1.GetDataRow(i);
                    if (api.postData("PRItems", new JObject { { "pr_id", pr["id"] }, { "item_id", row["item_id"].ToString() }, { "item_code", row["item_code"].ToString() },
                        { "item_description", row["item_description"].ToString() }, { "replenish_qty", txtqty.Text }, { "uom", row["uom"].ToString() },
                        { "status", "PR Created" }, { "created_by", global.name } }) == null)
                    {
                        // Items posted before the failure stay attached to the PR, so the user is
                        // pointed at that PR number to check it.
                        MessageBox.Show(pr["pr_no"] + " incomplete! Please check its items", global.title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        Close();
                        return;
                    }
                    // A history entry is written only after that item's post succeeds.
                    new pr_history(pr["id"].ToString(), row["item_description"] + " - PR Created", global.name).Post("");
                }
                MessageBox.Show(pr["pr_no"] + " Created!", global.title, MessageBoxButtons.OK, MessageBoxIcon.Information);
                Close();
            }
        }

        private void txtqty_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Only digits, control keys and a single decimal point get through.
            if (!char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar) &&
                (e.KeyChar != '.'))
            {
                e.Handled = true;
            }
            if (e.KeyChar == '.'
                && (txtqty.Text).Contains("."))
            {
                e.Handled = true;
            }
        }
    }
}

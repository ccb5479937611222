using System;
using System.Data;
using System.Windows.Forms;
using DalteVel.Login;
using Newtonsoft.Json.Linq;

namespace DalteVel
{
    public partial class frmPRReport : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// All of these are set by the caller before Load. status is the item status this form acts
        /// on, and only items in that status are listed.
        /// </summary>
        public string pid, prno, jono, po_number, item_code, status;
        public bool pr_noted, pr_initial, pr_approved, pr_review, ho_approval;

        API_GetData api = new API_GetData();
        DataTable dt;
        string next_status;

        public frmPRReport()
        {
            InitializeComponent();
            this.IconOptions.Image = global.system_icon;
        }

        private void frmPRReport_Load(object sender, EventArgs e)
        {
            lblprno.Text = prno;
            lbljono.Text = jono;
            lblpono.Text = po_number;
            lblitemcode.Text = item_code;

            // The Calaca branch has an extra initial-approval step between review and approval.
            bool calaca = global.branch == "Calaca";
            if (status == "PR Created" && pr_noted)
            {
                btnProceed.Text = "Note";
                next_status = "PR Noted";
            }
            else if (status == "PR Acknowledged" && pr_review)
            {
                btnProceed.Text = "Review";
                btnReturn.Visible = true;
                txtremarks.Visible = true;
                lblremarks.Visible = true;
            }
            else if (status == "PR Reviewed" && calaca && pr_initial)
            {
                btnProceed.Text = "Initial Approve";
                next_status = "PR Initial Approved";
            }
            else if (((status == "PR Initial Approved" && calaca) || (status == "PR Reviewed" && !calaca)) && pr_approved)
            {
                btnProceed.Text = "Approve";
                next_status = "HO For Approval";
            }
            else if (status == "HO For Approval" && ho_approval)
            {
                btnProceed.Text = "HO Approve";
                next_status = "Pending";
            }
            else
            {
                // If the user has no permission for the current status, Proceed is hidden and the
                // form is view-only.
                btnProceed.Visible = false;
            }

            dt = new DataTable();
            foreach (DevExpress.XtraGrid.Columns.GridColumn column in gridView1.Columns)
            {
                dt.Columns.Add(column.FieldName);
            }
            fill();
        }

        /// <summary>
        /// Reloads the items for the PR, keeping only those still in status. Items that have moved
        /// on drop out after an update.
        /// </summary>
        private void fill()
        {
            dt.Rows.Clear();
            // The result is read back through api.list rather than the return value.
            api.getList("PRItems/Per_PR?pr_id=" + pid);
            for (int i = 0; i < api.list.Count; i++)
            {
                if (api.list[i]["pr_item_status"].ToString() == status)
                {
                    dt.Rows.Add(api.list[i]["id"], api.list[i]["item_code"], api.list[i]["item_description"], api.list[i]["replenish_qty"], api.list[i]["uom"], api.list[i]["pr_item_status"]);
                }
            }
            gridControl1.DataSource = dt;
        }

        private void btnProceed_Click(object sender, EventArgs e)
        {
            int[] rows = gridView1.GetSelectedRows();
            if (rows.Length == 0)
            {
                MessageBox.Show("Please select item!", global.title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            else if (next_status == null)
            {
                PR_Update.frmPR_Update update = new PR_Update.frmPR_Update();
                update.FormClosed += Update_FormClosed;
                update.pr_no = prno;
                // Only the first selected row is passed to the update form.
                update.pr_item_id = gridView1.GetDataRow(rows[0])["id"].ToString();
                update.pid = pid;
                // This form stays disabled until the update form closes. Update_FormClosed then
                // re-enables it and refreshes the list.
                this.Enabled = false;
                update.Show();
            }
            else if (MessageBox.Show("Are you sure you want to " + btnProceed.Text + " the selected item(s)?", global.title, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                foreach (int i in rows)
                {
                    DataRow row = gridView1.GetDataRow(i);
                    api.updateData("PRItems/Status?id=" + row["id"], new JObject { { "status", next_status } });
                    // At HO approval, the item's PPD entries are set for both methods: PO waits
                    // for a PO, and PCF-Local becomes Pending.
                    if (next_status == "Pending")
                    {
                        api.updateData("PPD/Status?pr_item_id=" + row["id"] + "&method=PO", new JObject { { "status", "Waiting for PO" } });
                        api.updateData("PPD/Status?pr_item_id=" + row["id"] + "&method=PCF-Local", new JObject { { "status", "Pending" } });
                    }
                    new pr_history(pid, row["item_description"] + " - " + next_status, global.name).Post("");
                }
                MessageBox.Show("Item(s) " + next_status + "!", global.title, MessageBoxButtons.OK, MessageBoxIcon.Information);
                Close();
            }
        }

        private void btnReturn_Click(object sender, EventArgs e)
        {
            int[] rows = gridView1.GetSelectedRows();
            if (rows.Length == 0)
            {
                MessageBox.Show("Please select item!", global.title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            else if (String.IsNullOrEmpty(txtremarks.Text))
            {
                // Remarks are required for a return, and nothing is posted without them.
                txtremarks.ErrorText = "Required field!";
            }
            else if (MessageBox.Show("Are you sure you want to return the selected item(s) for revision?", global.title, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                foreach (int i in rows)
                {
                    DataRow row = gridView1.GetDataRow(i);
                    api.updateData("PRItems/Status?id=" + row["id"], new JObject { { "status", "For Revision" }, { "return_remarks", txtremarks.Text } });
                    new pr_history(pid, row["item_description"] + " - For Revision", global.name).Post(txtremarks.Text);
                }
                MessageBox.Show("Item(s) returned for revision!", global.title, MessageBoxButtons.OK, MessageBoxIcon.Information);
                Close();
            }
        }

        private void Update_FormClosed(object sender, FormClosedEventArgs e)
        {
            this.Enabled = true;
            fill();
        }
    }
}

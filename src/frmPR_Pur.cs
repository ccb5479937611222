using System;
using System.Data;
using System.Windows.Forms;
using DalteVel.Login;
using Newtonsoft.Json.Linq;

namespace DalteVel
{
    public partial class frmPR_Pur : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// The caller sets pid, status and update before showing the form; Load reads them.
        /// </summary>
        public string pid, status;
        public bool update;

        API_GetData api = new API_GetData();
        DataTable dt;

        public frmPR_Pur()
        {
            InitializeComponent();
            this.IconOptions.Image = global.system_icon;
        }

        private void frmPR_Pur_Load(object sender, EventArgs e)
        {
            if (update)
            {
                btnAcknowledge.Text = "Resubmit";
                btnDecline.Visible = false;
            }
            dt = new DataTable();
            foreach (DevExpress.XtraGrid.Columns.GridColumn column in gridView1.Columns)
            {
                dt.Columns.Add(column.FieldName);
            }
            api.getList("PRItems/Per_PR?pr_id=" + pid);
            for (int i = 0; i < api.list.Count; i++)
            {
                // Only items already in the requested status are listed, and only those are
                // changed by move.
                if (api.list[i]["pr_item_status"].ToString() == status)
                {
                    dt.Rows.Add(api.list[i]["id"], api.list[i]["item_description"], api.list[i]["replenish_qty"], api.list[i]["uom"], api.list[i]["pr_item_status"], api.list[i]["return_remarks"]);
                }
            }
            gridControl1.DataSource = dt;
        }

        private void move(string new_status, string remarks)
        {
            // The action applies to every listed item, not just the selected rows.
            foreach (DataRow row in dt.Rows)
            {
                JObject obj = new JObject { { "status", new_status } };
                // return_remarks is stored on the item only for a decline, but the remarks go into
                // the history entry for every status.
                if (new_status == "PR Declined")
                {
                    obj.Add("return_remarks", remarks);
                }
                api.updateData("PRItems/Status?id=" + row["id"], obj);
                new pr_history(pid, row["item_description"] + " - " + new_status, global.name).Post(remarks);
            }
            MessageBox.Show(new_status + "!", global.title, MessageBoxButtons.OK, MessageBoxIcon.Information);
            Close();
        }

        private void btnAcknowledge_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("Are you sure you want to " + btnAcknowledge.Text + " this PR?", global.title, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                // Resubmitting puts the items back into "PR Created", the status new items are
                // given.
                move(update ? "PR Created" : "PR Acknowledged", txtremarks.Text);
            }
        }

        private void btnDecline_Click(object sender, EventArgs e)
        {
            // Only a decline requires remarks.
            if (String.IsNullOrEmpty(txtremarks.Text))
            {
                txtremarks.ErrorText = "Required field!";
            }
            else if (MessageBox.Show("Are you sure you want to Decline this PR?", global.title, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                move("PR Declined", txtremarks.Text);
            }
        }
    }
}

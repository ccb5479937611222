using System;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;

namespace DalteVel.PR_Cancel
{
    public partial class frmPR_Cancel : DevExpress.XtraEditors.XtraForm
    {
        public string pr_item_id, pr_no, pr_id, status;
        DalteVel.Login.API_GetData api = new Login.API_GetData();

        public frmPR_Cancel()
        {
            InitializeComponent();
            this.IconOptions.Image = global.system_icon;
        }

        private void frmPR_Cancel_Load(object sender, EventArgs e)
        {
            // pr_item_id, pr_no and status must be set before the form is shown, because Load
            // reads them straight away.
            api.getData("PRItems/Per_ID?id=" + pr_item_id);
            lblprno.Text = "PR No: " + pr_no;
            lbldesc.Text = api.data["item_description"].ToString();
            lblqty.Text = "Qty: " + api.data["replenish_qty"] + " " + api.data["uom"];
            lblstatus.Text = "Status: " + status;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Remarks are required. A blank box only shows the error text, and nothing is sent.
            if (String.IsNullOrEmpty(txtremarks.Text))
            {
                txtremarks.ErrorText = "Required field!";
            }
            else if (MessageBox.Show("Are you sure you want to cancel this item?", global.title, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                // The item status is changed first. The history entry is posted afterwards, with
                // the typed remarks.
                JObject obj = new JObject();
                obj.Add("status", "Cancelled");
                api.updateData("PRItems/Status?id=" + pr_item_id, obj);

                // The history action text reuses the description that Load put in lbldesc.
                pr_history pr_his = new pr_history(pr_id, lbldesc.Text + " - Cancelled", global.name);
                pr_his.Post(txtremarks.Text);
                MessageBox.Show(lbldesc.Text + " Cancelled!", global.title, MessageBoxButtons.OK, MessageBoxIcon.Information);
                Close();
            }
        }
    }
}

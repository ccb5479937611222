using DalteVel.PR_Revise;
using Newtonsoft.Json.Linq;
using System;
using System.Data;
using System.Windows.Forms;

namespace DalteVel
{
    public partial class frmPR_Revise : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Set both fields before showing the form. Load reads pr_item_id to fetch the item, and
        /// pr_no is only displayed.
        /// </summary>
        public string pr_item_id, pr_no;
        PR_Revise_Class revise;

        public frmPR_Revise()
        {
            InitializeComponent();
        }

        private void frmPR_Revise_Load(object sender, EventArgs e)
        {
            // Built here rather than in the constructor because pr_item_id is assigned after
            // construction. btnUpdate_Click relies on revise being set here.
            revise = new PR_Revise_Class(pr_item_id);
            JObject item = revise.fetch_Data();
            // When no item comes back the form closes, and the return stops the field reads below
            // from running on null.
            if (item == null)
            {
                MessageBox.Show("Item not found!", global.title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                Close();
                return;
            }
            lblprno.Text = pr_no;
            lbldesc.Text = item["item_description"].ToString();
            txtqty.Text = item["replenish_qty"].ToString();
            lbluom.Text = item["uom"].ToString();
            txtpurpose.Text = item["purpose"].ToString();
            txtspecification.Text = item["specification"].ToString();
            dteneeded.EditValue = item["date_needed"].ToString();
            rtxtremarks.Text = item["return_remarks"].ToString();

            // These column names must match DisplayMember and ValueMember below. DT_JO is assigned
            // before fetch_jo is called.
            DataTable dtjo = new DataTable();
            dtjo.Columns.Add("id");
            dtjo.Columns.Add("JO_Ref_No");
            dtjo.Columns.Add("JO_DescWork");
            revise.DT_JO = dtjo;
            searchLookUpEdit1.Properties.DataSource = revise.fetch_jo();
            searchLookUpEdit1.Properties.DisplayMember = "JO_Ref_No";
            searchLookUpEdit1.Properties.ValueMember = "id";
            // Columns added without a type hold strings, so the id is set as a string to match
            // ValueMember.
            searchLookUpEdit1.EditValue = item["jo_id"].ToString();
        }

        private void btnUpdate_Click(object sender, EventArgs e)
        {
            // Only the first missing field gets an error; the next one is checked after it is
            // filled.
            if (String.IsNullOrEmpty(txtqty.Text))
            {
                txtqty.ErrorText = "Required field!";
            }
            else if (dteneeded.EditValue == null)
            {
                dteneeded.ErrorText = "Required field!";
            }
            else if (searchLookUpEdit1.EditValue == null)
            {
                searchLookUpEdit1.ErrorText = "Required field!";
            }
            else if (MessageBox.Show("Are you sure you want to revise this item?", global.title, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                // Every revision sends the status back to "PR Acknowledged".
                revise.Put_Data = new JObject
                {
                    {"replenish_qty", txtqty.Text},
                    {"jo_id", searchLookUpEdit1.EditValue.ToString()},
                    {"purpose", txtpurpose.Text},
                    {"specification", txtspecification.Text},
                    {"date_needed", dteneeded.DateTime.ToString("yyyy-MM-dd")},
                    {"status", "PR Acknowledged"}
                };
                // On failure no history is posted and the form stays open so the user can retry.
                if (!revise.Update_Data())
                {
                    MessageBox.Show("Revision failed! Please try again", global.title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                // History is written only after the update has succeeded.
                pr_history pr_his = new pr_history(revise.PR_ID, lbldesc.Text + " - Revised", global.name);
                pr_his.Post("");
                MessageBox.Show(lbldesc.Text + " Revised!", global.title, MessageBoxButtons.OK, MessageBoxIcon.Information);
                Close();
            }
        }
    }
}

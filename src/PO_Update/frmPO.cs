using System;
using System.Data;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;

namespace DalteVel.PO_Update
{
    public partial class frmPO : DevExpress.XtraEditors.XtraForm
    {
        public bool update;
        public string pr_item_id;
        DalteVel.Login.API_GetData api = new Login.API_GetData();
        DataTable dt = new DataTable();

        public frmPO()
        {
            InitializeComponent();
            this.IconOptions.Image = global.system_icon;
        }

        private void frmPO_Load(object sender, EventArgs e)
        {
            // These names match the grid's FieldName values. pr_id, pr_item_id and ppd_id are read
            // back by Save.
            foreach (string col in new[] { "pr_no", "item_description", "ppd_qty", "uom", "supplier", "po_pcf", "ppd_status", "pr_id", "pr_item_id", "ppd_id" })
            {
                dt.Columns.Add(col);
            }
            // Update mode loads the PPD rows of one PR item. Otherwise it loads every row of the
            // branch that is waiting for a PO.
            if (update)
            {
                api.getList("PPD/Per_PR_Item?pr_item_id=" + pr_item_id);
            }
            else
            {
                api.getList("PPD/Filter?branch=" + global.branch + "&status=Waiting for PO");
            }
            for (int i = 0; i < api.list.Count; i++)
            {
                // Only rows whose method is PO are listed; other methods never show on this form.
                if (api.list[i]["method"].ToString() == "PO")
                {
                    dt.Rows.Add(api.list[i]["pr_no"], api.list[i]["item_description"], api.list[i]["ppd_qty"], api.list[i]["uom"], api.list[i]["supplier"],
                        api.list[i]["po_pcf"], api.list[i]["ppd_status"], api.list[i]["pr_id"], api.list[i]["pr_item_id"], api.list[i]["ppd_id"]);
                }
            }
            gridControl1.DataSource = dt;
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // An empty PO number only flags the field and saves nothing.
            if (String.IsNullOrEmpty(txtpo.Text))
            {
                txtpo.ErrorText = "Required field!";
            }
            else if (gridView1.GetSelectedRows().Length == 0)
            {
                MessageBox.Show("Please select an item.", global.title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            else if (MessageBox.Show("Are you sure you want to save this PO number?", global.title, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                // Every selected row gets the same PO number, with its own PUT and its own history
                // entry. The results of these calls are not checked.
                foreach (int row in gridView1.GetSelectedRows())
                {
                    DataRow dr = gridView1.GetDataRow(row);
                    JObject obj = new JObject();
                    obj.Add("status", "Pending for Delivery");
                    obj.Add("po_pcf", txtpo.Text);
                    // pr_item_id and ppd_id together select the PPD row to update.
                    api.updateData("PPD/Status?pr_item_id=" + dr["pr_item_id"] + "&method=PO&id=" + dr["ppd_id"], obj);

                    pr_history pr_his = new pr_history(dr["pr_id"].ToString(), dr["item_description"] + " - Pending for Delivery", global.name);
                    pr_his.Post("PO " + txtpo.Text);
                }
                MessageBox.Show("PO Number Saved!", global.title, MessageBoxButtons.OK, MessageBoxIcon.Information);
                Close();
            }
        }
    }
}

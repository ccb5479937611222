using System;
using System.Data;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;

namespace DalteVel
{
    public partial class frmAddGRPO : DevExpress.XtraEditors.XtraForm
    {
        public string pid;
        DalteVel.Login.API_GetData api = new Login.API_GetData();
        DataTable dt = new DataTable();

        public frmAddGRPO()
        {
            InitializeComponent();
            this.IconOptions.Image = global.system_icon;
        }

        private void frmAddGRPO_Load(object sender, EventArgs e)
        {
            foreach (string col in new[] { "pr_no", "item_description", "ppd_qty", "uom", "po_pcf", "ppd_status", "ppd_id" })
            {
                dt.Columns.Add(col);
            }
            JArray items = api.getList("PRItems/Per_PR?pr_id=" + pid);
            for (int i = 0; i < items.Count; i++)
            {
                api.getList("PPD/Per_PR_Item?pr_item_id=" + items[i]["id"]);
                for (int j = 0; j < api.list.Count; j++)
                {
                    if (api.list[j]["method"].ToString() == "PO" && !String.IsNullOrEmpty(api.list[j]["po_pcf"].ToString()))
                    {
                        dt.Rows.Add(api.list[j]["pr_no"], api.list[j]["item_description"], api.list[j]["ppd_qty"], api.list[j]["uom"],
                            api.list[j]["po_pcf"], api.list[j]["ppd_status"], api.list[j]["ppd_id"]);
                    }
                }
            }
            gridControl1.DataSource = dt;
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            if (gridView1.GetSelectedRows().Length == 0)
            {
                MessageBox.Show("Please select an item.", global.title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            else if (MessageBox.Show("Are you sure you want to add GRPO for this item?", global.title, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                DataRow dr = gridView1.GetDataRow(gridView1.GetSelectedRows()[0]);
                new Incoming.incoming_class().update_PO(dr["ppd_id"].ToString(), dr["po_pcf"].ToString());

                pr_history pr_his = new pr_history(pid, dr["item_description"] + " - GRPO Added", global.name);
                pr_his.Post("PO " + dr["po_pcf"]);
                MessageBox.Show("GRPO Added!", global.title, MessageBoxButtons.OK, MessageBoxIcon.Information);
                Close();
            }
        }
    }
}

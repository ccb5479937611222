using System;
using System.Data;
using System.Windows.Forms;

namespace DalteVel
{
    public partial class frmAddGRPO : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Must be set before the form is shown, because Load queries with it.
        /// </summary>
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
            // ppd_id has no grid column but stays in the table because btnAdd_Click reads it.
            foreach (string col in new[] { "pr_no", "item_description", "ppd_qty", "uom", "po_pcf", "ppd_status", "ppd_id" })
            {
                dt.Columns.Add(col);
            }
            api.getList("PPD/Per_PR?pr_id=" + pid);
            for (int i = 0; i < api.list.Count; i++)
            {
                // Only PO rows that already have a PO number are listed.
                if (api.list[i]["method"].ToString() == "PO" && !String.IsNullOrEmpty(api.list[i]["po_pcf"].ToString()))
                {
                    dt.Rows.Add(api.list[i]["pr_no"], api.list[i]["item_description"], api.list[i]["ppd_qty"], api.list[i]["uom"],
                        api.list[i]["po_pcf"], api.list[i]["ppd_status"], api.list[i]["ppd_id"]);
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
                // Only the first selected row is used.
                DataRow dr = gridView1.GetDataRow(gridView1.GetSelectedRows()[0]);
                // The PO update runs before the history entry, and neither result is checked
                // before "GRPO Added!" is shown.
                new Incoming.incoming_class().update_PO(dr["ppd_id"].ToString(), dr["po_pcf"].ToString());

                pr_history pr_his = new pr_history(pid, dr["item_description"] + " - GRPO Added", global.name);
                pr_his.Post("PO " + dr["po_pcf"]);
                MessageBox.Show("GRPO Added!", global.title, MessageBoxButtons.OK, MessageBoxIcon.Information);
                Close();
            }
        }
    }
}

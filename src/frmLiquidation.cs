using System;
using System.Data;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;

namespace DalteVel
{
    public partial class frmLiquidation : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Must be set before the form is shown, because Load queries with it.
        /// </summary>
        public string pr_id;
        DalteVel.Login.API_GetData api = new Login.API_GetData();
        DataTable dt = new DataTable();

        public frmLiquidation()
        {
            InitializeComponent();
            this.IconOptions.Image = global.system_icon;
        }

        private void frmLiquidation_Load(object sender, EventArgs e)
        {
            // pr_item_id and ppd_id have no grid columns but are kept for the update URL in
            // btnLiquidate_Click.
            foreach (string col in new[] { "pr_no", "item_description", "ppd_qty", "uom", "supplier", "est_price", "po_pcf", "pr_item_id", "ppd_id" })
            {
                dt.Columns.Add(col);
            }
            // The server filters by status. The status text, spaces included, is appended to the
            // query as it stands.
            api.getList("PPD/Per_PR?pr_id=" + pr_id + "&status=Item for Local Purchase");
            for (int i = 0; i < api.list.Count; i++)
            {
                dt.Rows.Add(api.list[i]["pr_no"], api.list[i]["item_description"], api.list[i]["ppd_qty"], api.list[i]["uom"], api.list[i]["supplier"],
                    api.list[i]["est_price"], api.list[i]["po_pcf"], api.list[i]["pr_item_id"], api.list[i]["ppd_id"]);
            }
            gridControl1.DataSource = dt;
        }

        private void btnLiquidate_Click(object sender, EventArgs e)
        {
            // An empty price only sets ErrorText on the field, with no message box. Checks run in
            // order: price, then selection, then confirmation.
            if (String.IsNullOrEmpty(txtactual.Text))
            {
                txtactual.ErrorText = "Required field!";
            }
            else if (gridView1.GetSelectedRows().Length == 0)
            {
                MessageBox.Show("Please select an item.", global.title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            else if (MessageBox.Show("Are you sure you want to liquidate this item?", global.title, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                DataRow dr = gridView1.GetDataRow(gridView1.GetSelectedRows()[0]);
                JObject obj = new JObject();
                obj.Add("status", "Liquidated");
                obj.Add("actual_price", txtactual.Text);
                // actual_price is sent as the typed text, and the method is always "PCF-Local".
                api.updateData("PPD/Update?pr_item_id=" + dr["pr_item_id"] + "&method=PCF-Local&id=" + dr["ppd_id"], obj);

                pr_history pr_his = new pr_history(pr_id, dr["item_description"] + " - Liquidated", global.name);
                // The history entry is posted whatever the update returned.
                pr_his.Post("Actual price " + txtactual.Text);
                MessageBox.Show(dr["item_description"] + " Liquidated!", global.title, MessageBoxButtons.OK, MessageBoxIcon.Information);
                Close();
            }
        }

        /// <summary>
        /// Accepts digits, control keys such as Backspace, and a single '.'. For example, "12.5"
        /// can be typed, and a second '.' is rejected because the current text already holds one.
        /// </summary>
        private void txtactual_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar) &&
                (e.KeyChar != '.'))
            {
                e.Handled = true;
            }
            if (e.KeyChar == '.'
                && (txtactual.Text).Contains("."))
            {
                e.Handled = true;
            }
        }
    }
}

using System;
using System.Data;
using System.Windows.Forms;

namespace DalteVel.PCF_Update
{
    public partial class frmPCF_Update : DevExpress.XtraEditors.XtraForm
    {
        public string pcf_no;
        pcf_update_class pcf;

        public frmPCF_Update()
        {
            InitializeComponent();
        }

        private void frmPCF_Update_Load(object sender, EventArgs e)
        {
            DataTable dtlist = new DataTable();
            // Column order matters: pcf_update_class reads Est Amount at index 4, Status at 7,
            // pr_item_id at 9 and id at 10.
            foreach (string column in new[] { "Description", "Qty", "UoM", "Est Price", "Est Amount", "Supplier", "PR No", "Status", "srs_id", "pr_item_id", "id" })
            {
                dtlist.Columns.Add(column);
            }

            pcf = new pcf_update_class(pcf_no);
            // DTList must be set before fetch_data, which fills this table and returns it.
            pcf.DTList = dtlist;
            gridControl1.DataSource = pcf.fetch_data();
            foreach (DevExpress.XtraGrid.Columns.GridColumn column in gridView1.Columns)
            {
                // Only Status can be edited, and only through the Open/Cancel combo. The columns
                // from index 8 on (srs_id, pr_item_id, id) stay hidden.
                column.OptionsColumn.AllowEdit = column.FieldName == "Status";
                column.Visible = gridView1.Columns.IndexOf(column) < 8;
            }
            gridView1.Columns["Status"].ColumnEdit = repositoryItemComboBox1;
            lblpcfno.Text = pcf_no;
            lbltotal.Text = pcf.TotalAmount();
            rtxtremarks.Text = pcf.Remarks;
        }

        private void gridView1_CellValueChanged(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
        {
            // Recomputes the total after each edit so that rows set to Cancel drop out of it.
            lbltotal.Text = pcf.TotalAmount();
        }

        private void btnProceed_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("Are you sure you want to proceed PCF No. " + pcf_no + "?", global.title, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                // Sends the status chosen in the grid for every row, not only the rows that were
                // changed.
                pcf.Proceed();
                MessageBox.Show("PCF No. " + pcf_no + " Updated!", global.title, MessageBoxButtons.OK, MessageBoxIcon.Information);
                Close();
            }
        }
    }
}

using DalteVel.PR_History;
using System;
using System.Data;

namespace DalteVel
{
    public partial class frmPR_History : DevExpress.XtraEditors.XtraForm
    {
        public string pr_id;
        DataTable dtlog;

        public frmPR_History()
        {
            InitializeComponent();
        }

        private void frmPR_History_Load(object sender, EventArgs e)
        {
            dtlog = new DataTable();
            dtlog.Columns.Add("log_date");
            dtlog.Columns.Add("action");
            dtlog.Columns.Add("user_name");
            dtlog.Columns.Add("remarks");

            // dtlog's column names must match the grid's field names so the returned log data
            // binds to the visible columns.
            PRHistory_Class history = new PRHistory_Class(pr_id, dtlog);
            history.fill();
            // pr_id has to be set before the form loads, because it is read only here.
            lblprno.Text = history.PR_No;
            gridControl1.DataSource = history.log_data();
        }
    }
}

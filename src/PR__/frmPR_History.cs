namespace DalteVel
{
    public partial class frmPR_History : DevExpress.XtraEditors.XtraForm
    {
        public string pr_id;
    }
}

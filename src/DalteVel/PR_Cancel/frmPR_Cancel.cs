namespace DalteVel.PR_Cancel
{
    public partial class frmPR_Cancel : DevExpress.XtraEditors.XtraForm
    {
        public string pr_item_id, pr_no, pr_id, status;
    }
}

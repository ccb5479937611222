namespace DalteVel
{
    public partial class frmPR_Revise : DevExpress.XtraEditors.XtraForm
    {
        public string pr_item_id, pr_no;
    }
}

namespace DalteVel.PO_Update
{
    public partial class frmPO : DevExpress.XtraEditors.XtraForm
    {
        public bool update;
        public string pr_item_id;
    }
}

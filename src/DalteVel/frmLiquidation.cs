namespace DalteVel
{
    public partial class frmLiquidation : DevExpress.XtraEditors.XtraForm
    {
        public string pr_id;
    }
}

namespace DalteVel
{
    public partial class frmAddGRPO : DevExpress.XtraEditors.XtraForm
    {
        public string pid;
    }
}

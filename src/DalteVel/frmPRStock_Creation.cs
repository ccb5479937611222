namespace DalteVel
{
    public partial class frmPRStock_Creation : DevExpress.XtraEditors.XtraForm
    {

    }
}

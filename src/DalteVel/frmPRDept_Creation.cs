namespace DalteVel
{
    public partial class frmPRDept_Creation : DevExpress.XtraEditors.XtraForm
    {
        public bool access_noted;
    }
}

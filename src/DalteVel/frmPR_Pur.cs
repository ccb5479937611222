namespace DalteVel
{
    public partial class frmPR_Pur : DevExpress.XtraEditors.XtraForm
    {
        public string pid, status;
        public bool update;
    }
}

namespace DalteVel.PCF_Update
{
    public partial class frmPCF_Update : DevExpress.XtraEditors.XtraForm
    {
        public string pcf_no;
    }
}

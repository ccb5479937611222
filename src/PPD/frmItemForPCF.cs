namespace DalteVel
{
    public partial class frmItemForPCF : DevExpress.XtraEditors.XtraForm
    {
        public string status;
    }
}

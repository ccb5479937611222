namespace DalteVel
{
    public partial class frmView_Attachment : DevExpress.XtraEditors.XtraForm
    {
        public string gcp_name;
    }
}

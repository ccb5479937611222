namespace DalteVel.View_Attached_File
{
    public partial class frmattached_file : DevExpress.XtraEditors.XtraForm
    {
        public string path;
    }
}

namespace DalteVel
{
    public partial class frmPRReport : DevExpress.XtraEditors.XtraForm
    {
        public string pid, prno, jono, po_number, item_code, status;
        public bool pr_noted, pr_initial, pr_approved, pr_review, ho_approval;
    }
}

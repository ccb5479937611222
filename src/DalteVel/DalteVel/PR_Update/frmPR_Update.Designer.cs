namespace DalteVel.PR_Update
{
    partial class frmPR_Update
    {
        private void InitializeComponent()
        {
        }
    }
}

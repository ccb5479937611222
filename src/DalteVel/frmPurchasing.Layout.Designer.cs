namespace DalteVel
{
    partial class frmPurchasing
    {
        private void InitializeComponent()
        {
        }
    }
}

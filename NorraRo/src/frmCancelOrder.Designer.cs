namespace NorraRo
{
    partial class frmCancelOrder
    {
        private void InitializeComponent()
        {
            this.Name = "frmCancelOrder";
            this.Text = "Cancel Order";
        }
    }
}

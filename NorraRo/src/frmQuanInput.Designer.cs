namespace NorraRo
{
    partial class frmQuanInput
    {
        private void InitializeComponent()
        {
            this.Name = "frmQuanInput";
            this.Text = "Quantity";
        }
    }
}

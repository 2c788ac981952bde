namespace NorraRo
{
    partial class frmIteminput
    {
        private void InitializeComponent()
        {
            this.Name = "frmIteminput";
            this.Text = "Item";
        }
    }
}

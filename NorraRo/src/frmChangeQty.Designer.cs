namespace NorraRo
{
    partial class frmChangeQty
    {
        private void InitializeComponent()
        {
            this.Load += new System.EventHandler(this.frmChangeQty_Load);
            this.Name = "frmChangeQty";
            this.Text = "frmChangeQty";
        }
    }
}

namespace NorraRo
{
    partial class frmDeleteItem
    {
        private void InitializeComponent()
        {
            this.Load += new System.EventHandler(this.frmDeleteItem_Load);
            this.Name = "frmDeleteItem";
            this.Text = "frmDeleteItem";
        }
    }
}

namespace NorraRo
{
    partial class frmAutoAddTips
    {
        private void InitializeComponent()
        {
            this.Name = "frmAutoAddTips";
            this.Text = "Auto Add Tips";
        }
    }
}

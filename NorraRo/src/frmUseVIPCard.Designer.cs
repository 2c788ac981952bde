namespace NorraRo
{
    partial class frmUseVIPCard
    {
        private void InitializeComponent()
        {
            this.Name = "frmUseVIPCard";
        }
    }
}

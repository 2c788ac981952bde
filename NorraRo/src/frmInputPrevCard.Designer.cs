namespace NorraRo
{
    partial class frmInputPrevCard
    {
        private void InitializeComponent()
        {
            this.Shown += new System.EventHandler(this.frmInputPrevCard_Shown);
            this.Name = "frmInputPrevCard";
            this.Text = "Previous Card Payment";
        }
    }
}

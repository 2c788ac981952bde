namespace NorraRo
{
    partial class frmReturn
    {
        private void InitializeComponent()
        {
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmReturn_FormClosed);
            this.Name = "frmReturn";
            this.Text = "Credit Card Return";
        }
    }
}

namespace NorraRo
{
    partial class frmtypemove
    {
        private void InitializeComponent()
        {
            this.ClientSize = new System.Drawing.Size(300, 120);
            this.Name = "frmtypemove";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "frmtypemove";
        }
    }
}

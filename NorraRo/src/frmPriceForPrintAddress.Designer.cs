namespace NorraRo
{
    partial class frmPriceForPrintAddress
    {
        private System.Windows.Forms.CheckBox chkTax;

        private void InitializeComponent()
        {
            this.chkTax = new System.Windows.Forms.CheckBox();
            this.chkTax.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F);
            this.chkTax.Location = new System.Drawing.Point(305, 240);
            this.chkTax.Name = "chkTax";
            this.chkTax.Size = new System.Drawing.Size(89, 30);
            this.chkTax.Text = "Tax";
            this.Controls.Add(this.chkTax);
            this.chkTax.BringToFront();
            this.Name = "frmPriceForPrintAddress";
            this.Text = "Price";
        }
    }
}

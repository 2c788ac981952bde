namespace NorraRo
{
    partial class frmTipRate
    {
        private System.Windows.Forms.CheckBox chkByAmount;
        private System.Windows.Forms.Button btReset;

        private void InitializeComponent()
        {
            this.chkByAmount = new System.Windows.Forms.CheckBox();
            this.btReset = new System.Windows.Forms.Button();
            this.chkByAmount.Appearance = System.Windows.Forms.Appearance.Button;
            this.chkByAmount.Location = new System.Drawing.Point(305, 118);
            this.chkByAmount.Name = "chkByAmount";
            this.chkByAmount.Size = new System.Drawing.Size(89, 56);
            this.chkByAmount.Text = "$";
            this.chkByAmount.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.chkByAmount.CheckedChanged += new System.EventHandler(this.chkByAmount_CheckedChanged);
            this.btReset.Location = new System.Drawing.Point(305, 200);
            this.btReset.Name = "btReset";
            this.btReset.Size = new System.Drawing.Size(89, 56);
            this.btReset.Text = "Reset";
            this.btReset.Click += new System.EventHandler(this.btReset_Click);
            this.Controls.Add(this.chkByAmount);
            this.Controls.Add(this.btReset);
            this.chkByAmount.BringToFront();
            this.btReset.BringToFront();
            this.Name = "frmTipRate";
            this.Text = "Tip %";
        }
    }
}

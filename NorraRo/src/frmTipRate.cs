using System;

namespace NorraRo
{
    /// <summary>
    /// Tip keypad: value is a percent, or an amount when ByAmount is checked. Reset leaves the
    /// tip to be taken again from what is already recorded (resetTip).
    /// </summary>
    public partial class frmTipRate : frmNumInput
    {
        public bool resetTip = false;

        public frmTipRate()
        {
            InitializeComponent();
            this.showTitle = "Tip %";
        }

        public bool ByAmount
        {
            get { return chkByAmount.Checked; }
        }

        private void chkByAmount_CheckedChanged(object sender, EventArgs e)
        {
            this.Text = CNN.funcLang(chkByAmount.Checked ? "Tip Amount" : "Tip %");
        }

        private void btReset_Click(object sender, EventArgs e)
        {
            this.resetTip = true;
            this.status = true;
            this.Close();
        }
    }
}

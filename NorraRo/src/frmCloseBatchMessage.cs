using System;
using System.Windows.Forms;

namespace NorraRo
{
    /// <summary>
    /// Shows the batch to be closed (number, sales and returns with their totals) and asks to go
    /// on. Confirm is true only after Close Batch is pressed.
    /// </summary>
    public partial class frmCloseBatchMessage : Form
    {
        public bool Confirm = false;

        public frmCloseBatchMessage(double purAmt, int purNo, double retAmt, int retNo, string batch)
        {
            InitializeComponent();
            lbInfo.Text = CNN.funcLang("Batch") + ": " + batch + "\n"
                + CNN.funcLang("Sale") + ": " + purNo + "  " + purAmt.ToString("$0.00") + "\n"
                + CNN.funcLang("Return") + ": " + retNo + "  " + retAmt.ToString("$0.00") + "\n"
                + CNN.funcLang("Total") + ": " + (purNo + retNo) + "  " + (purAmt + retAmt).ToString("$0.00");
            btConfirm.Text = CNN.funcLang("Close Batch");
            btCancel.Text = CNN.funcLang("Cancel");
        }

        private void btConfirm_Click(object sender, EventArgs e)
        {
            Confirm = true;
            Close();
        }

        private void btCancel_Click(object sender, EventArgs e)
        {
            Confirm = false;
            Close();
        }
    }
}

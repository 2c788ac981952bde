using System;
using System.Windows.Forms;

namespace NorraRo
{
    /// <summary>
    /// Name (English, Chinese) and discount percentage of a new VIP card type. RateEnName stays a
    /// single space unless OK is pressed with a valid percentage, which the caller reads as "no
    /// new type".
    /// </summary>
    public partial class frmCreateNewCardType : Form
    {
        public string RateEnName = " ";
        public string RateCnName = "";
        public int Percentage = 0;

        public frmCreateNewCardType()
        {
            InitializeComponent();
        }

        private void btOK_Click(object sender, EventArgs e)
        {
            int percentage;
            if (!int.TryParse(txtPercentage.Text.Trim(), out percentage))
            {
                MessageBox.Show("Please input the percentage");
                return;
            }
            Percentage = percentage;
            RateEnName = txtEnName.Text.Trim();
            RateCnName = txtCnName.Text.Trim();
            Close();
        }

        private void btCancel_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}

using System;
using System.Windows.Forms;

namespace NorraRo
{
    /// <summary>
    /// A new VIP pay range: from MinValue to MaxValue spent earns Point points. The values stay 0
    /// unless OK is pressed with three numbers.
    /// </summary>
    public partial class frmCreateNewPayRange : Form
    {
        public int MinValue = 0;
        public int MaxValue = 0;
        public int Point = 0;

        public frmCreateNewPayRange()
        {
            InitializeComponent();
        }

        private void btOK_Click(object sender, EventArgs e)
        {
            int min, max, point;
            if (!int.TryParse(txtMinValue.Text.Trim(), out min) || !int.TryParse(txtMaxValue.Text.Trim(), out max)
                || !int.TryParse(txtPoint.Text.Trim(), out point))
            {
                MessageBox.Show("Please input the range and the points");
                return;
            }
            MinValue = min;
            MaxValue = max;
            Point = point;
            Close();
        }

        private void btCancel_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}

using System;
using System.Windows.Forms;

namespace NorraRo
{
    /// <summary>
    /// Point rate of a new VIP point type. PointCent stays 0 unless OK is pressed with a number,
    /// and the caller adds nothing for 0 or less.
    /// </summary>
    public partial class frmCreateNewPointType : Form
    {
        public int PointCent = 0;

        public frmCreateNewPointType()
        {
            InitializeComponent();
        }

        private void btOK_Click(object sender, EventArgs e)
        {
            if (!int.TryParse(txtPointCent.Text.Trim(), out PointCent))
            {
                MessageBox.Show("Please input the point rate");
                return;
            }
            Close();
        }

        private void btCancel_Click(object sender, EventArgs e)
        {
            PointCent = 0;
            Close();
        }
    }
}

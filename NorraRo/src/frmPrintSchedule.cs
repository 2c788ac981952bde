using System;
using System.Windows.Forms;

namespace NorraRo
{
    /// <summary>
    /// Picks the time the selected dishes print. getload shows the dialog and returns 1 with the
    /// chosen time in printtime, 3 when the schedule is cleared, 0 when closed.
    /// </summary>
    public partial class frmPrintSchedule : Form
    {
        private int result = 0;

        public frmPrintSchedule()
        {
            InitializeComponent();
        }

        public int getload(ref DateTime printtime)
        {
            dtpTime.Value = printtime;
            ShowDialog();
            if (result == 1)
                printtime = dtpTime.Value;
            Dispose();
            return result;
        }

        private void btSchedule_Click(object sender, EventArgs e)
        {
            result = 1;
            Close();
        }

        private void btClear_Click(object sender, EventArgs e)
        {
            result = 3;
            Close();
        }

        private void btClose_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}

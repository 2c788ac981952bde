using System;
using System.Windows.Forms;

namespace NorraRo
{
    /// <summary>
    /// Warns on exit that today's card batch is not closed. Exit gives DialogResult.Abort (leave
    /// anyway), Cancel gives DialogResult.Cancel (stay in the program).
    /// </summary>
    public partial class frmCloseBatchWarn : Form
    {
        public frmCloseBatchWarn()
        {
            InitializeComponent();
            lbWarn.Text = CNN.funcLang("The credit card batch has not been closed today. Exit anyway?");
            btExit.Text = CNN.funcLang("Exit");
            btCancel.Text = CNN.funcLang("Cancel");
        }
    }
}

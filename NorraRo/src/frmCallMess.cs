using System;
using System.Windows.Forms;

namespace NorraRo
{
    /// <summary>
    /// Caller-ID popup: shows the line, number and name of an incoming call until it is closed.
    /// </summary>
    public partial class frmCallMess : Form
    {
        public string strNumber = string.Empty;
        public string strName = string.Empty;
        public int Line = 0;

        public frmCallMess()
        {
            InitializeComponent();
        }

        private void frmCallMess_Load(object sender, EventArgs e)
        {
            this.Text = CNN.funcLang("Incoming Call");
            lbLine.Text = CNN.funcLang("Line") + " " + Line;
            lbNumber.Text = strNumber;
            lbName.Text = strName;
            btClose.Text = CNN.funcLang("Close");
        }

        private void btClose_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}

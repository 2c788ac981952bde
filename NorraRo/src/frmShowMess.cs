using System;
using System.Drawing;
using System.Windows.Forms;

namespace NorraRo
{
    /// <summary>
    /// Message box of the order and payment screens. A plain message shows OK; a message with
    /// seconds closes itself when they run out; the (int, question) forms ask Yes/No/Cancel and
    /// give Result 1 for Yes, 0 for No and the passed value (-1 at every caller) for Cancel.
    /// </summary>
    public partial class frmShowMess : Form
    {
        public enum btnType { OK }

        public int Result = 1;
        private int counter = 0;
        private bool isQuestion = false;

        public frmShowMess(string msg)
        {
            InitializeComponent();
            lbMessage.Text = msg;
        }

        public frmShowMess(string msg, btnType type)
            : this(msg)
        {
        }

        public frmShowMess(string msg, int seconds)
            : this(msg)
        {
            counter = seconds;
        }

        public frmShowMess(string msg, int seconds, int fontSize)
            : this(msg, seconds)
        {
            lbMessage.Font = new Font(lbMessage.Font.FontFamily, fontSize, FontStyle.Bold);
        }

        /// <summary>
        /// isError shows the message in red; every caller passes true for an error.
        /// </summary>
        public frmShowMess(string msg, bool isError)
            : this(msg)
        {
            if (isError)
                lbMessage.ForeColor = Color.Red;
        }

        /// <summary>
        /// The detail (an error text or a terminal's result text) is shown under the message.
        /// </summary>
        public frmShowMess(string msg, string detail)
            : this(msg + "\r\n\r\n" + detail)
        {
        }

        public frmShowMess(int cancelResult, string question)
            : this(question)
        {
            isQuestion = true;
            Result = cancelResult;
            btOK.Visible = false;
            btYes.Visible = true;
            btNo.Visible = true;
            btCancel.Visible = true;
            this.AcceptButton = btYes;
            this.CancelButton = btCancel;
        }

        /// <summary>
        /// With showCheck the check box offers checkText. Its choice is handed on in
        /// CNN.TempOnlyNewMenuInReprint, the one-time reprint flag the callers clear after the
        /// dialog.
        /// </summary>
        public frmShowMess(int cancelResult, string question, bool showCheck, string checkText)
            : this(cancelResult, question)
        {
            chkOption.Visible = showCheck;
            chkOption.Text = checkText;
        }

        private void frmShowMess_Load(object sender, EventArgs e)
        {
            btOK.Text = CNN.funcLang("OK");
            btYes.Text = CNN.funcLang("Yes");
            btNo.Text = CNN.funcLang("No");
            btCancel.Text = CNN.funcLang("Cancel");
            if (counter > 0 && !isQuestion)
            {
                btOK.Text = CNN.funcLang("OK") + " (" + counter + ")";
                tmClose.Enabled = true;
            }
        }

        private void tmClose_Tick(object sender, EventArgs e)
        {
            counter--;
            if (counter <= 0)
            {
                tmClose.Enabled = false;
                Close();
                return;
            }
            btOK.Text = CNN.funcLang("OK") + " (" + counter + ")";
        }

        private void btOK_Click(object sender, EventArgs e)
        {
            Result = 1;
            Close();
        }

        private void btYes_Click(object sender, EventArgs e)
        {
            Result = 1;
            if (chkOption.Visible)
                CNN.TempOnlyNewMenuInReprint = chkOption.Checked;
            Close();
        }

        private void btNo_Click(object sender, EventArgs e)
        {
            Result = 0;
            Close();
        }

        private void btCancel_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}

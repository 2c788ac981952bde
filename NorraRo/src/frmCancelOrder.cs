using System;

namespace NorraRo
{
    /// <summary>
    /// Yes/No question before an order is cancelled; ShowDialog returns Yes or No.
    /// </summary>
    public partial class frmCancelOrder : frmMessageBox
    {
        public frmCancelOrder()
        {
            InitializeComponent();
        }

        public string MsgInfo
        {
            set { Message = value; }
        }
    }
}

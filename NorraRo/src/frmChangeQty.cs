using System;

namespace NorraRo
{
    /// <summary>
    /// Order list where a tapped dish gets a new quantity (the base list's own click handling).
    /// </summary>
    public partial class frmChangeQty : frmOrderDetail
    {
        public frmChangeQty()
        {
            InitializeComponent();
        }

        private void frmChangeQty_Load(object sender, EventArgs e)
        {
            lblMsg.Text = "Please click on the item whose quantity you want to change";
            Temp.ttsSkip();
            Temp.tts(lblMsg.Text, Temp.mary);
        }
    }
}

using System;
using System.Windows.Forms;

namespace NorraRo
{
    /// <summary>
    /// Base of the keyed-in card forms: the card and holder boxes, an on-screen keyboard, a message
    /// line, and Confirm/Cancel. Confirm runs the form's confirmClick(); Cancel sets isCancelled and
    /// closes. Load runs baseDataLoad().
    /// </summary>
    public partial class baseCreditCardKeyin : Form
    {
        public bool isCancelled = false;
        public credit myCreditSaleRest;
        public CredAuthResp myCredAuthResp = new CredAuthResp();
        public creditIPN myCreditSaleRestIPN;

        public baseCreditCardKeyin()
        {
            InitializeComponent();
        }

        /// <summary>
        /// CVV2 presence code for the gateway: 1 when a CVV2 was typed, 0 when none was given.
        /// </summary>
        public string Cvv2Presence
        {
            get { return txtCVV2.Text.Trim().Length > 0 ? "1" : "0"; }
        }

        public virtual void confirmClick()
        {
        }

        public virtual void baseDataLoad()
        {
        }

        private void baseCreditCardKeyin_Load(object sender, EventArgs e)
        {
            keyboard1.InputControl = txtCardNUm;
            baseDataLoad();
        }

        private void txtBox_Enter(object sender, EventArgs e)
        {
            keyboard1.InputControl = (TextBox)sender;
        }

        protected virtual void btnConfirm_Click(object sender, EventArgs e)
        {
            confirmClick();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            isCancelled = true;
            Close();
        }
    }
}

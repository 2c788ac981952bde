using System;

namespace NorraRo
{
    /// <summary>
    /// Keyed-in card sale: the card form of baseCreditCardKeyin, which on Confirm also leaves the
    /// entered card for the caller in creditCardString, lastFiveCCNum and CreditHolder.
    /// </summary>
    public class baseCreditKeyin : baseCreditCardKeyin
    {
        public string creditCardString = string.Empty;
        public string lastFiveCCNum = string.Empty;
        public string CreditHolder = string.Empty;
        public creditNFC myCreditSaleRestNFC;

        protected override void btnConfirm_Click(object sender, EventArgs e)
        {
            creditCardString = txtCardNUm.Text.Replace(" ", "").Replace("-", "");
            lastFiveCCNum = creditCardString.Length > 4 ? creditCardString.Substring(creditCardString.Length - 4) : creditCardString;
            CreditHolder = (txtFirstName.Text.Trim() + " " + txtLastName.Text.Trim()).Trim();
            base.btnConfirm_Click(sender, e);
        }

        /// <summary>
        /// Shows the labels and buttons in the current language.
        /// </summary>
        protected void setStyle()
        {
            GroupBox1.Text = CNN.funcLang("Card Information");
            Label1.Text = CNN.funcLang("Card Number");
            Label2.Text = CNN.funcLang("Exp Date (MMYY)");
            Label3.Text = CNN.funcLang("First Name");
            Label4.Text = CNN.funcLang("Last Name");
            Label5.Text = CNN.funcLang("Address");
            Label6.Text = CNN.funcLang("Zip Code");
            Label7.Text = CNN.funcLang("CVV2");
            btnConfirm.Text = CNN.funcLang("Confirm");
            btnCancel.Text = CNN.funcLang("Cancel");
        }
    }
}

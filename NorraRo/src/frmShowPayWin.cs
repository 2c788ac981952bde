/*
 * Shows a dialog where the cashier enters or swipes a gift card number to pay a bill total given
 * to the constructor. As the text changes, the card number is cleaned up and Confirm is enabled.
 * With GiftCardVersion 5, the card's balance is also shown. Confirm reads the balance from the
 * giftcard table and decides whether the card pays the whole total or only part of it. The caller
 * reads the outcome through the Get methods after the form closes.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Common;

namespace NorraRo
{
    public partial class frmShowPayWin : Form
    {

        /// <summary>
        /// total is the bill amount from the constructor; gifttotal is filled with the card balance
        /// when Confirm is clicked.
        /// </summary>
        double total = 0;
        double gifttotal = 0;
        /// <summary>
        /// These three results stay false, 0 and empty unless Confirm accepts a card.
        /// </summary>
        private bool CardIsValid = false;
        private double ValidAmount = 0.0;
        private string Cardno = "";
        public frmShowPayWin(double mtotal)
        {
            InitializeComponent();
            total = mtotal;
        }
        private void frmShowPayWin_Load(object sender, EventArgs e)
        {

            // Keys pressed on the on-screen keypad go into the card number box.
            numKey2.InputControl = this.txtGiftCardno;
            setlang();

        }
        
        private void setlang()
        {
            this.btnCancel.Text = CNN.funcLang("Cancel");
            this.btnLanguage.Text = CNN.funcLang("English/中文");
            this.bnconfirm.Text = CNN.funcLang("Confirm");
            this.lblGiftCard.Text = CNN.funcLang("GiftCard Number");
            this.lblInfor.Text = CNN.funcLang("Please Input payment Information");


        }

        private void txtGiftCardno_TextChanged(object sender, EventArgs e)
        {
            string tnstr;
            string strEr = "";
            // Full-width punctuation is turned into ASCII so swiped data is recognised, e.g.
            // "；1234？" becomes ";1234?".
            tnstr = this.txtGiftCardno.Text.Replace("？", "?").Replace("；", ";").Replace("％", "%");
            // Input counts as a card swipe when it ends in "?" and has a ";" anywhere or an "="
            // after the first character.
            if (tnstr.EndsWith("?") && (tnstr.IndexOf(";") >= 0 || tnstr.IndexOf("=") > 0))
            {
                var strEr_temp = LblMessage.Text;
                this.txtGiftCardno.Text = CreditFunction.validateGiftCard(CNN.intConfig("GiftCardVersion"), tnstr, ref strEr_temp);
                LblMessage.Text = strEr_temp;
                strEr = strEr_temp;
            }
            // Setting Text here raises TextChanged again when the value changes, so the handler
            // runs once more on the cleaned string.
            this.txtGiftCardno.Text = CreditFunction.GiftCardTrim(this.txtGiftCardno.Text);
            this.txtGiftCardno.SelectionStart = this.txtGiftCardno.Text.Length;
            // At least 11 non-blank characters are needed before Confirm can be used.
            this.bnconfirm.Enabled = this.txtGiftCardno.Text.Trim().Length > 10;
            // The balance is only shown when validation gave no error message.
            if (strEr.Trim().Length == 0 && CNN.intConfig("GiftCardVersion") == 5 && this.txtGiftCardno.Text.Length > 10)
            {
                string strsql = "select balance from giftcard  where cardid='" + MySql.Data.MySqlClient.MySqlHelper.EscapeString(this.txtGiftCardno.Text) + "'";
                double giftBlance = 0;
                MyDBC cnmy = new MyDBC();
                cnmy.readfill(cnmy.Mysqlconn, ref giftBlance, strsql);
                cnmy.Mysqlconn.Close();
                cnmy.Mysqlconn.Dispose();
                cnmy = null;
                LblMessage.Text = "balance of Card:" + Common.Globals.StringFormat(giftBlance, "$0.00");
            }
        }

        public bool GetCardValid()
        {
            return CardIsValid;
        }

        public double GetValidAmount()
        {
            return this.ValidAmount;

        }

        public string GetGiftNo()
        {
            return this.Cardno;

        }

        public double GetGiftTotal()
        {
            return this.gifttotal;

        }

        private void bnconfirm_Click(object sender, EventArgs e)
        {

            MyDBC cnmy = new MyDBC();
            string strsql = "select balance from giftcard  where CardID='" + MySql.Data.MySqlClient.MySqlHelper.EscapeString(this.txtGiftCardno.Text) + "'";
            cnmy.readfill(cnmy.Mysqlconn, ref gifttotal, strsql);
            cnmy.Mysqlconn.Close();
            cnmy.Mysqlconn.Dispose();
            cnmy = null;
            // For example, with a total of 50 a balance of 30 goes to the part-payment prompt,
            // while a balance of 60 goes to the else branch.
            if (gifttotal <= 0 | (gifttotal < total | this.txtGiftCardno.Text.Trim() == ""))
            {
                string strPromt = "";
                if (CNN.enLang) strPromt = "Total Amount(" + Common.Globals.StringFormat(gifttotal, "$0.00") + ") is not enough or No this Card. Do you want to partly pay it  by gift card?";
                else strPromt = "礼品卡余额为(" + Common.Globals.StringFormat(gifttotal, "$0.00") + ") 不足 或卡号不存在. 确定要用这张卡付部分菜钱吗?";
                frmConfirm fre = new frmConfirm(strPromt);
                // A balance under one cent leaves only the decline choice.
                if (gifttotal < 0.01)
                    fre.btConfirm.Enabled = false;
                fre.ShowDialog();
                if (fre.status)
                {
                    // For a part payment, the whole card balance is used.
                    this.ValidAmount = gifttotal;
                    this.CardIsValid = true;
                    this.Cardno = this.txtGiftCardno.Text;
                    fre.Dispose();
                    
                }
                else
                {
                    this.CardIsValid = false;
                    fre.Dispose();
                    return ;
                }
            }
            else
            {
            if (gifttotal >= total)
            {
                // The card covers the full bill, so only the total is charged, not the whole
                // balance.
                this.ValidAmount = total;
                this.CardIsValid = true;
                this.Cardno = this.txtGiftCardno.Text;
            }
            }
            // The form closes after a full payment or an accepted part payment; a declined prompt
            // has already returned, so the form stays open.
            this.Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.CardIsValid = false;
            Close();
        }
    }
}

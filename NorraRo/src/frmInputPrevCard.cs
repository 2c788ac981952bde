/*
 * When shown, loads the customer's stored card rows from creditinfo and takes the last row
 * returned. It decrypts that row's number and track data into myCreditSaleRest and sends the sale
 * through RunClient or RunModemClient. The second server or phone number is tried when the first
 * attempt returns false.
 */
using System;
using System.Data;
using MySql.Data.MySqlClient;

namespace NorraRo
{
    /// <summary>
    /// Card sale on the card stored for this customer in CreditInfo (the latest row), sent the
    /// same way as a swiped sale.
    /// </summary>
    public partial class frmInputPrevCard : frmCreditSale
    {
        public frmInputPrevCard(credit myCreditinfo, string transactionType)
            : base(myCreditinfo, transactionType)
        {
            InitializeComponent();
        }

        private void frmInputPrevCard_Shown(object sender, EventArgs e)
        {
            DataTable dt = new DataTable();
            MyDBC MyDB = new MyDBC();
            MySqlDataAdapter da = new MySqlDataAdapter("select * from creditinfo where CustomerID = @cid", MyDB.Mysqlconn);
            da.SelectCommand.Parameters.AddWithValue("@cid", myCreditSaleRest.CustomerID);
            da.Fill(dt);
            MyDB.Mysqlconn.Close();
            MyDB.Mysqlconn.Dispose();
            // With no stored row the form only shows a message and sends nothing.
            if (dt.Rows.Count == 0)
            {
                lbMessage.Text = "No previous card for this customer";
                return;
            }
            DataRow row = dt.Rows[dt.Rows.Count - 1];
            TripleDES des = new TripleDES();
            myCreditSaleRest.ACcountNum = des.Decrypt(Convert.ToString(row["CC_Number"]));
            // An empty track2 is left empty rather than decrypted, and IsKeyin is then set true.
            myCreditSaleRest.Track2 = Convert.ToString(row["track2"]).Length == 0 ? "" : des.Decrypt(Convert.ToString(row["track2"]));
            myCreditSaleRest.IsKeyin = myCreditSaleRest.Track2.Length == 0;
            myCreditSaleRest.ExpDate = Convert.ToString(row["CC_Exp"]);
            myCreditSaleRest.FirstName = Convert.ToString(row["FirstName"]);
            myCreditSaleRest.LastName = Convert.ToString(row["LastName"]);
            myCreditSaleRest.Address = Convert.ToString(row["Address"]);
            myCreditSaleRest.ZipCode = Convert.ToString(row["Zip"]);
            creditCardString = myCreditSaleRest.ACcountNum;
            CreditHolder = myCreditSaleRest.FirstName + " " + myCreditSaleRest.LastName;
            // Takes the last four characters of the decrypted number, so a number ending 1234
            // shows as Card ****1234; a number shorter than four characters throws.
            lastFiveCCNum = myCreditSaleRest.ACcountNum.Substring(myCreditSaleRest.ACcountNum.Length - 4);
            lbMessage.Text = "Card ****" + lastFiveCCNum + ". Please wait...";
            // Update repaints the form now, so the message is visible before the send below
            // starts.
            this.Update();
            // 0 sends over the network link, 1 through the modem, with the second server or
            // number as fallback, like a swiped sale.
            if (CommonBase.CreditFunction.myCreditSetting.CreditConnectValue == CommonBase.CreditConnection.LAN)
            {
                // Server2 is tried only when the call to Server returns false; a connection
                // setting that is neither LAN nor MODEM sends nothing.
                if (!RunClient(CommonBase.CreditFunction.myCreditSetting.Server, false))
                    RunClient(CommonBase.CreditFunction.myCreditSetting.Server2, false);
            }
            else if (CommonBase.CreditFunction.myCreditSetting.CreditConnectValue == CommonBase.CreditConnection.MODEM)
            {
                if (!RunModemClient(CommonBase.CreditFunction.MyModemSerialSetting.PhoneNum))
                    RunModemClient(CommonBase.CreditFunction.MyModemSerialSetting.PhoneNum2);
            }
        }
    }
}

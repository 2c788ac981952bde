/*
 * Loads a customer's saved card details into the keyin form the first time it is activated, and
 * writes the edited details back when the form is confirmed. The Activated handler first searches
 * CreditInfo by customer id. If that finds nothing, it searches earlier transaction records by the
 * customer's phone, then the history tables. It fills the text boxes from the first row found and
 * decrypts the card number. confirmClick copies the boxes into the shared creditMPS object and
 * hands it to CreditFunction.SaveCreditInfo. CustomerId and CIdPhone must be set before the form
 * is shown.
 */
using CommonBase;
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Transactions;
namespace NorraRo
{
    public partial class frmInputCardInformation : baseCreditCardKeyin
    {
        /// <summary>
        /// Shared by the Activated handler, which sets its CustomerID, and confirmClick, which
        /// checks that id before filling and saving it.
        /// </summary>
        private creditMPS myCreditMPS1 = new creditMPS();
        /// <summary>
        /// Makes the lookup run only on the first activation, not each time the form regains focus.
        /// </summary>
        private bool cardInfoLoaded = false;

        public int CustomerId = 0;
        public frmInputCardInformation()
        {
            InitializeComponent();
        }

        public override void confirmClick()
        {
            // An id below 1, such as 0 when no customer id was given, skips the save and only
            // shows the message.
            if (this.myCreditMPS1.CustomerID < 1)
            {
                MessageBox.Show("Save failed because that this customer information isn't existed, ");
                this.Dispose();
            }
            else
            {
                this.myCreditMPS1.CustomerID = this.CustomerId;
                this.myCreditMPS1.FirstName = this.txtFirstName.Text;
                this.myCreditMPS1.LastName = this.txtLastName.Text;
                this.myCreditMPS1.Address = this.txtAddress.Text;
                this.myCreditMPS1.ZipCode = this.txtZipcode.Text;
                this.myCreditMPS1.ExpDate = txtExpdate.Text;
                // Dashes are removed before saving, so "1234-5678" is stored as "12345678".
                this.myCreditMPS1.ACcountNum = this.txtCardNUm.Text.Replace("-","");
                this.myCreditMPS1.CVVData = string.Empty;
                CreditFunction.SaveCreditInfo(this.myCreditMPS1);

            }
            this.Dispose();
        }
        public override void baseDataLoad()
        {
        }
        /// <summary>
        /// Phone used by the two fallback searches; an empty or all-blank value skips both.
        /// </summary>
        public string CIdPhone = "";
        private void frmInputCardInformation_Activated(object sender, System.EventArgs e)
        {
            if (cardInfoLoaded) return;
            cardInfoLoaded = true;
            myCreditMPS1.CustomerID = CustomerId;
            this.btnConfirm.Text = "Save";
            this.GroupBox1.Enabled = false;
            this.txtCVV2.Enabled = false;
            this.txtCVV2.Visible = false;
            this.Label7.Visible = false;
            TripleDES js = new TripleDES();
            int rowCount = -1;
            // Single quotes are doubled because the phone is placed inside a quoted SQL literal
            // below.
            string safePhone = CIdPhone.Replace("'", "''");
            #region "search by customerid"

            // Only rows whose cc_number equals some customer's currnumber are returned.
            string sql = "select ccinfo.* From CreditInfo ccinfo, customer cuinfo where cuinfo.currnumber=ccinfo.cc_number and ccinfo.CustomerID="   +  CustomerId;
            IDbConnection myCnn = GlobalLib.InitDB(CNN.GetConnectionString());
            DataTable dataTable = GlobalLib.TableFill(myCnn, sql, null);
            if (dataTable != null) rowCount = dataTable.Rows.Count;
            #endregion

            #region "   try again  search by phone"
            // A null result or zero rows falls through to the phone search.
            if (dataTable == null || rowCount == 0)
            {
                if (CIdPhone.Trim() != "")
                {
                    // The aliases give these columns the names the fill code reads, but this query
                    // has no FirstName or LastName.
                    sql = "select ccinfo.AcctNo as CC_Number, ccinfo.ExpDate as CC_Exp, ccinfo.AvsZip as Zip, ccinfo.AvsAddress as Address,ccinfo.cvvdata From credittransinfomps ccinfo,invoice,orders " +
                          " where ccinfo.invoiceid=invoice.invoiceid and invoice.orderid=orders.orderid and orders.customerid " +
                          "  in(select cu2.customerid from customer cu2 where cu2.phone1 ='" + safePhone + "'   )";
                    dataTable = GlobalLib.TableFill(myCnn, sql, null);
                }
            }
            #endregion
            // The count is refreshed after each step; a skipped search leaves the earlier count in
            // place.
            if (dataTable != null) rowCount = dataTable.Rows.Count;

            #region "try again search by phone at history table"
            if (dataTable == null || rowCount == 0)
            {
                // The history tables are searched only when CNN.AutoPostHistory is on.
                if (CIdPhone.Trim() != "" && CNN.AutoPostHistory)
                {
                    sql = "select ccinfo.AcctNo as CC_Number, ccinfo.ExpDate as CC_Exp, ccinfo.AvsZip as Zip, ccinfo.AvsAddress as Address,ccinfo.cvvdata From credittransinfompshistory ccinfo,invoicehistory,ordershistory " +
                          " where ccinfo.invoiceid=invoicehistory.invoiceid and invoicehistory.orderid=ordershistory.orderid and ordershistory.customerid " +
                          "  in(select cu2.customerid from customer cu2 where cu2.phone1 ='" + safePhone + "'   )";

                    dataTable = GlobalLib.TableFill(myCnn, sql, null);
                }
            }
            #endregion
            if (dataTable != null) rowCount = dataTable.Rows.Count;

            if (dataTable != null && rowCount != 0)
            {
                // For phone-based results the name columns are missing, so the read throws and the
                // name boxes keep their current text.
                try
                {
                    this.txtFirstName.Text = Convert.ToString(dataTable.Rows[0]["FirstName"]);
                    this.txtLastName.Text = Convert.ToString(dataTable.Rows[0]["LastName"]);
                }
                catch { }
                this.txtAddress.Text = Convert.ToString(dataTable.Rows[0]["Address"]);
                this.txtZipcode.Text = Convert.ToString(dataTable.Rows[0]["Zip"]);
                this.txtExpdate.Text = Convert.ToString(dataTable.Rows[0]["CC_Exp"]);
                string dd = String.Empty;
                // An empty stored number is not decrypted, so the card box is set to empty.
                if (Convert.ToString(dataTable.Rows[0]["CC_Number"]).Length != 0)
                {
                    dd = js.Decrypt(Convert.ToString(dataTable.Rows[0]["CC_Number"]));
                }
                string d2 = string.Empty;
                this.txtCardNUm.Text =dd;
                this.txtCVV2.Text = d2;
            }
            // The one connection opened above serves all three searches and is closed here.
            myCnn.Close();
        }
    }
}

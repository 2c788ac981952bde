/*
 * Shows the card entry dialog for a force transaction with the card number and expiry already
 * filled in from the stored records of the order, so the operator does not retype them. The
 * constructor queries the order's stored card and the original invoice tip, and decrypts the card
 * number into the text box. It sets the credit record's Amount, in cents, to the force amount plus
 * that tip. The query result is left in the shared Global.cardTable.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using CommonBase;

namespace NorraRo
{
    public class frmForceInputCardNum : frmInputCardNum
    {
        public frmForceInputCardNum()
        {
            //此呼叫為 Windows Form 設計工具的必要項。
            InitializeComponent();

            //在 InitializeComponent() 呼叫之後加入任何建構函式程式碼
        }
        /// <summary>
        /// Force過程，顯示原交易的Tip和刷卡授權code，不讓操作者再次輸入(避免輸入錯誤所造成的Force失敗)
        /// </summary>
        /// <param name="myCreditinfo"></param>
        /// <param name="forceAmount"></param>
        public frmForceInputCardNum(credit myCreditinfo,string transactionType,double forceAmount)
        {

            //此呼叫為 Windows Form 設計工具的必要項。
            InitializeComponent();
            myCreditSaleRest = myCreditinfo;
            dForceAmount = forceAmount;
            
            //在 InitializeComponent() 呼叫之後加入任何建構函式程式碼
            
            int TranTypeID = Array.IndexOf(CNN.ccTransactionType, transactionType);
            // Array.IndexOf gives -1 when transactionType is not in CNN.ccTransactionType.
            tranTypeID = TranTypeID;
            IDbConnection CONN = GlobalLib.InitDB(CNN.GetConnectionString());
            // Links backed-up card transactions to card details by card number and to backed-up
            // invoices by invoice ID, for this order only; several rows may match, and only the
            // first is used.
            string sql = "select cti.CC_Number, ci.CC_Exp, ib.tip " +
            		     "from credittransinfo_bak cti, creditinfo ci , invoicebak ib " +
                         "where cti.cc_number=ci.cc_number and cti.InvoiceID=ib.InvoiceID and ib.OrderID=" + myCreditSaleRest.OrderID; //force加入orderid ,default crdit first 
            // Replaces whatever table Global.cardTable held before.
            Global.cardTable = GlobalLib.TableFill(CONN, sql, null);
            CONN.Close();
            
            TripleDES dsiEnDeCrypt = new TripleDES();
            if (Global.cardTable.Rows.Count > 0)
            {
                DataRow aRow = Global.cardTable.Rows[0];
                String cardNum = Convert.ToString(aRow["CC_Number"]);
                String cardExp = Convert.ToString(aRow["CC_Exp"]);
                dForceTips = Convert.ToDouble(aRow["Tip"]);
                dForceTotalAmount = dForceTips + dForceAmount;
                // Converts dollars to whole cents; for example, force 12.34 plus tip 2.00 gives
                // 14.34, which is written as "1434"; a total of zero formats as an empty string.
                myCreditSaleRest.Amount = string.Format("{0:#######}", Math.Round((double)(dForceTotalAmount) * (double)100));
                this.txtCardNUm.Text = dsiEnDeCrypt.Decrypt(cardNum);
                this.txtExpdate.Text = cardExp;
                this.Text = this.Text +" Amount= $" + myCreditSaleRest.Amount +" cents";
            }
            else
            {
                // The text boxes stay empty and the Amount is not changed in this case.
                MessageBox.Show("Invoice or transaction are not found!", "", MessageBoxButtons.OK);
            }
        }

        ~frmForceInputCardNum()
        {
        }

        #region "VB-DISPOSE"
        //此為 Component 項目之 overrides dispose 以清除元件項目。
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void Dispose(bool disposing)
        {
            // Container components are released only on explicit disposal, not from the finalizer.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #endregion
        //為 Windows Form 設計工具所需。
        private System.ComponentModel.Container components = null;
        // Force amount passed in, the tip of the original sale and their sum that is charged.
        private double dForceAmount, dForceTips, dForceTotalAmount;
        private int tranTypeID;


        //注意: VB.NET 設計工具需要下列的程序
        //     以感性的方式修改。使用 Windows Form 設計工具
        //     來進行修改。不要使用程式碼編輯器進行修改。
        #region "Region Name"
        [System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Text = "frmForceInputCardNum";
        }
        #endregion
    }
}

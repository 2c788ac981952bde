/*
 * Resets the return-order form for a new order, records a cash payment as an invoice and a paid
 * order, and prints the package ticket. makeCashPayment creates the invoice, updates both rows and
 * calls PrintOrderPackage. That method snapshots the order details and payment status into a
 * PrintData for PrintDocThread, which picks one of three printer paths from configuration.
 */
using System;
using System.Data;
using System.Windows.Forms;
using LanriRo;

namespace NorraRo
{
    public partial class frmReturnOrder : Form
    {
        /// <summary>
        /// Returns every per-order field to its empty value, with -1 meaning no order or customer
        /// and one person at the table, then redraws the list and section so the screen matches.
        /// </summary>
        public void NewOrder()
        {
            // AcceptChanges after Clear leaves the table with no pending changes.
            OrderDetailDataTable.Clear();
            OrderDetailDataTable.AcceptChanges();
            SpecialDetailTable.Clear();
            SpecialDetailTable.AcceptChanges();
            Discount = 0;
            PayableSum = 0;
            taxamount = 0;
            splitMode = "";
            isHomeCreditPay = false;
            SwipeWait = false;
            tipAmt = 0;
            isAnyCombo = false;
            cid = -1;
            dGratuity = 0;
            dcharge = 0;
            inputdcharge = 0;
            boolIndchar = false;
            OrderID = -1;
            TodaysID = 0;
            CouponAmount = 0;
            PayableTax = 0;
            TablesID = string.Empty;
            isHasVoidDish = false;
            oldTablesID = string.Empty;
            numperson = 1;
            oldnumperson = 1;
            EditSuatu = false;
            bnUp.Enabled = false;
            bndn.Enabled = false;
            isPayOrder = false;
            cphone = "";
            cname = "";
            ccity = "";
            caddr = "";
            czip = "";
            cnote = "";
            cnote2 = "";
            DeliveryAddr = "";
            subOrderSplitTag = 0;
            subOrderSplitID = 0;
            MainLoadPhone = false;
            CurrentCataID = 0;
            ShowList();
            ShowSection();
        }

        private bool makeCashPayment()
        {
            // A blank total label counts as zero; any other text must parse as a number or the
            // conversion throws.
            string s = (lbconclusion.Text.Trim() == "" ? "0" : lbconclusion.Text.Trim());
            double amount = System.Convert.ToDouble(s);
            int invcid = 0;
            // createinvoice returns -1 on failure, and then nothing is updated or printed and the
            // caller gets false.
            invcid = CNN.createinvoice(amount, 0, 5, OrderID);
            if (invcid == -1)
            {
                frmShowMess frm = new frmShowMess("There is many errors when Creating a New Invoice.", true);
                frm.ShowDialog();
                frm.Dispose();
                return false;
            }

            MyDBC Conn = new MyDBC();
            string sql = "update invoice  set OpTag = 1  where OrderID = " + OrderID + " and InvoiceID = " + invcid;
            Conn.UpdateDB(Conn.Mysqlconn, sql, null);

            // The paid amount comes from the order's stored subtotal plus tax, not from the amount
            // read off the label.
            sql = "update  orders set paystatus=1, paidamount=subtotal +tax  where OrderID= " + OrderID;
            Conn.UpdateDB(Conn.Mysqlconn, sql, null);

            Conn.Mysqlconn.Close();
            Conn.Mysqlconn.Dispose();
            Conn = null;

            PrintOrderPackage(true);

            return true;
        }

        private void PrintOrderPackage(bool isPrintAll)
        {
            bool bIsOrderPaid = false;
            // With no order row, the order counts as unpaid.
            if (CNN.ordertable.Rows.Count != 0)
                bIsOrderPaid = CNN.GetBoolean(CNN.ordertable.Rows[0]["PayStatus"]);

            PrintData printData;
            printData = new PrintData();
            // A copy, so later edits to the form's table do not change what is printed.
            System.Data.DataTable dt_printOrderDetail = OrderDetailDataTable.Copy();
            printData.IsOrderPaid = bIsOrderPaid;
            printData.printDataTable = dt_printOrderDetail;
            printData.isPrintAll = isPrintAll;
            // Called directly, so printing finishes before this method returns.
            PrintDocThread(printData);
        }

        protected void PrintDocThread(object printData)
        {
            PrintData my_printData = (PrintData)printData;
            bool bIsOrderPaid = my_printData.IsOrderPaid;
            // The ticket's detail rows come from GetPrintOrderDetail.
            DataRow[] dt_printOrderDetail = GetPrintOrderDetail();
            // Every printer reads the order row, so with no order row there is no ticket to print.
            if (CNN.ordertable.Rows.Count == 0) return;
            // The print-queue station is used only when both queue settings are on and this
            // machine is the host. Otherwise ESC mode is chosen by its own setting, with the
            // driver-based printer as the fallback, and each path prints only the package part.
            if (CNN.boolConfig("UsePrintQueue") && CNN.boolConfig("PrinterStation") && CNN.isHost)
            {
                PrinterStation ps = new PrinterStation(dt_printOrderDetail, CNN.ordertable.Rows[0], SpecialDetailTable, OrderID);
                ps.prOnlyPackage(true);
            }
            else if (CNN.boolConfig("ESCModePrinter"))
            {
                PrintNoDriver PrintImp = new PrintNoDriver(dt_printOrderDetail, CNN.ordertable.Rows[0], SpecialDetailTable, OrderID);
                PrintImp.prOnlyPackage(true);
            }
            else
            {
                PrintImplement PrintImp = new PrintImplement(dt_printOrderDetail, CNN.ordertable.Rows[0], SpecialDetailTable, OrderID);
                PrintImp.prOnlyPackage(true);
            }
            return;
        }

        public struct PrintData
        {
            public bool IsOrderPaid;
            public System.Data.DataTable printDataTable;
            public int InvoiceID;
            public string CreditHolder;
            public bool isPrintAll;
        }
    } // end class frmReturnOrder
} // end namespace NorraRo

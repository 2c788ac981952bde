/*
 * Declares the working state of the income report form: column lists for the order, invoice,
 * dish-line and special-request queries, each with a history-table twin, empty working tables,
 * per-type total arrays, running sums and the print layout. Button5_Click sends the summary page
 * to the report printer through a preview. getCreditPostAndTip sums credit payments for the st to
 * et range, once per table set, and returns the total as text.
 */
using System;
using System.Data;
using System.Drawing;
using CommonBase;

namespace NorraRo
{
    public partial class frmIncomeReport : frmReport
    {
        // Column lists of the report queries; the history tables carry the same columns.
        // OrderID comes first, so that joins with invoice can drop it ("orders.OrderID,").
        private string OdColumns = "orders.OrderID,orders.TimStamp,orders.Orderdate,orders.OrderType,orders.TodaysID,orders.WaiterID,orders.CustomerID,orders.Tables,orders.numPerson,orders.Subtotal,orders.Tax,orders.discount,orders.dcharge,orders.Gratuity,orders.couponTotal,orders.ServiceCharge,orders.OtherCharge,orders.paidamount,orders.taxable,orders.paystatus,orders.finished,orders.OrderIsVoid";
        /// <summary>
        /// Same columns in the same order as OdColumns, qualified by ordershistory instead of
        /// orders.
        /// </summary>
        private string OdColumnsh = "ordershistory.OrderID,ordershistory.TimStamp,ordershistory.Orderdate,ordershistory.OrderType,ordershistory.TodaysID,ordershistory.WaiterID,ordershistory.CustomerID,ordershistory.Tables,ordershistory.numPerson,ordershistory.Subtotal,ordershistory.Tax,ordershistory.discount,ordershistory.dcharge,ordershistory.Gratuity,ordershistory.couponTotal,ordershistory.ServiceCharge,ordershistory.OtherCharge,ordershistory.paidamount,ordershistory.taxable,ordershistory.paystatus,ordershistory.finished,ordershistory.OrderIsVoid";
        /// <summary>
        /// Invoice columns; here InvoiceID comes first and OrderID second.
        /// </summary>
        private string IvColumns = "invoice.InvoiceID,invoice.OrderID,invoice.PayTime,invoice.PaymentType,invoice.Amount,invoice.Tip,invoice.voidflag,invoice.CashierID";
        private string IvColumnsh = "invoicehistory.InvoiceID,invoicehistory.OrderID,invoicehistory.PayTime,invoicehistory.PaymentType,invoicehistory.Amount,invoicehistory.Tip,invoicehistory.voidflag,invoicehistory.CashierID";
        /// <summary>
        /// Dish-line columns; a single line is picked out by OrderID together with indexs, as the
        /// update in frmListOrderDetails does.
        /// </summary>
        private string OdDetColumns = "orderdetails.OrderID,orderdetails.indexs,orderdetails.DishID,orderdetails.quantity,orderdetails.dishprice,orderdetails.Fee,orderdetails.freedish,orderdetails.deleted,orderdetails.finished,orderdetails.taxable,orderdetails.printseq";
        private string OdDetColumnsh = "orderdetailshistory.OrderID,orderdetailshistory.indexs,orderdetailshistory.DishID,orderdetailshistory.quantity,orderdetailshistory.dishprice,orderdetailshistory.Fee,orderdetailshistory.freedish,orderdetailshistory.deleted,orderdetailshistory.finished,orderdetailshistory.taxable,orderdetailshistory.printseq";
        /// <summary>
        /// Special-request columns; as with the lists above, the next list repeats them with
        /// specialdetailshistory as qualifier.
        /// </summary>
        private string SpDetColumns = "specialdetails.oid,specialdetails.DishIDindex,specialdetails.specialid,specialdetails.methodid,specialdetails.subfee,specialdetails.item,specialdetails.addid";
        private string SpDetColumnsh = "specialdetailshistory.oid,specialdetailshistory.DishIDindex,specialdetailshistory.specialid,specialdetailshistory.methodid,specialdetailshistory.subfee,specialdetailshistory.item,specialdetailshistory.addid";

        /// <summary>
        /// Every working table is created empty at construction, so none is null before it is
        /// filled.
        /// </summary>
        private DataTable sectionTable = new DataTable();
        private DataTable catable = new DataTable();
        private DataTable allOrdersTable = new DataTable();
        private DataTable allOrderDetails = new DataTable();
        private DataTable allSpecialDetail = new DataTable();
        private DataTable currentOrders = new DataTable();
        private DataTable currentSpecialDetail = new DataTable();
        private DataTable currentInvoice = new DataTable();
        private DataTable orderdatatable = new DataTable();
        private DataTable myGiftCardTable = new DataTable();

        // Indexed by payment type (1-12) or order type.
        private double[] subtotals = new double[13];
        /// <summary>
        /// Same length as subtotals: 13 slots cover indices 0 to 12, so payment type 12 is the last
        /// valid index and 13 would throw IndexOutOfRangeException.
        /// </summary>
        private double[] tiptotals = new double[13];
        private double[] delitotals = new double[13];
        private double[] gradtotals = new double[13];
        private double[] myGiftcardPayment = new double[13];
        /// <summary>
        /// Nine slots, so only indices 0 to 8 are valid.
        /// </summary>
        private double[] typetotals = new double[9];

        private double totalincome, totaldiscount, totalInvoiceAmount, totalCouponAmount, totaldchageamount, AllPSC;
        private double dTax, dsectiontax, TotalTips, mytiptotal, gradtot, payamountTotal, allincometotal, CashMachineTotal;
        private double myGiftcardSale, myGiftcardRefund, myCashPayout, TotalTeminalPayAmount, TotalTeminalPayTips;
        private int myPersonNums, myCashPayoutN, cashiernum, ordertl;
        private bool IsSample = false;
        /// <summary>
        /// The SQL fragments start as empty strings, not null.
        /// </summary>
        private string tempsql = "", sectionmysql = "", payos = "", payoe = "", payotherday = "";

        // Print layout of the simple report: total label width and the x of the special lines.
        private int pwidth = 20;
        private float sppos = 30;
        private Font specialFnt = new Font("Consolas", 8);

        public frmIncomeReport()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Prints the income summary (PrintDocument3_PrintPage) on the report printer.
        /// </summary>
        private void Button5_Click(object sender, EventArgs e)
        {
            // filter is emptied before the document is built and again once Print_Preview returns,
            // so no filter is left set after printing.
            this.filter = string.Empty;
            System.Drawing.Printing.PrintDocument pd = new System.Drawing.Printing.PrintDocument();
            // The printer is taken from row CNN.reportprinter of CNN.printertb; an index outside
            // that table's rows throws before anything prints.
            pd.PrinterSettings.PrinterName = CNN.printertb.Rows[CNN.reportprinter]["pname"].ToString();
            pd.PrinterSettings.Collate = false;
            // The page handler is attached before the document is passed to the preview.
            pd.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(PrintDocument3_PrintPage);
            CNN.Print_Preview(pd);
            this.filter = string.Empty;
        }

        /// <summary>
        /// Returns the posted credit total (tips included) as a two-decimal string for paytime from
        /// st up to et: captured card transactions with card processing on, otherwise the invoice
        /// amount plus tip of payment types 1 to 4. History rows are added as in
        /// getCreditUnPostAndTip.
        /// </summary>
        private string getCreditPostAndTip()
        {
            // With IsMPS on, the sum reads AmountAuthorize from credittransinfomps; otherwise it
            // reads Amount from credittransinfo.
            string creditTable = CNN.IsMPS ? "credittransinfomps" : "credittransinfo";
            string amountColumn = CNN.IsMPS ? "AmountAuthorize" : "Amount";
            // History tables are read only when isHistory is set and at least one of
            // AutoPostHistory and ReportIncludeHistory is on.
            bool withHistory = (CNN.AutoPostHistory || CNN.ReportIncludeHistory) && isHistory;
            IDbConnection vCnnExin = GlobalLib.InitDB(CNN.GetConnectionString());
            double total = 0;
            // Each suffix runs one query. With history this is "" and then "history", for example
            // invoice joined to credittransinfo, then invoicehistory joined to
            // credittransinfohistory, and both sums are added into total.
            foreach (string suffix in withHistory ? new string[] { "", "history" } : new string[] { "" })
            {
                // A new command is made for each pass, so @st and @et are added once to each
                // command rather than twice to one.
                IDbCommand cmd = vCnnExin.CreateCommand();
                if (CNN.creditcardpayment)
                    cmd.CommandText = " select sum(" + creditTable + suffix + "." + amountColumn + ") from invoice" + suffix + ", " + creditTable + suffix + " where invoice" + suffix + ".paytime>=@st and invoice" + suffix + ".paytime<@et"
                        + " and " + creditTable + suffix + ".invoiceid=invoice" + suffix + ".invoiceid and " + creditTable + suffix + ".trancode = 'PreAuthCapture' ";
                else
                    cmd.CommandText = " select sum(amount+Tip) from invoice" + suffix + " where paytime>=@st and paytime<@et"
                        + " and (paymenttype = 1 or paymenttype = 2 or paymenttype = 3 or paymenttype = 4) ";
                foreach (string[] p in new string[][] { new string[] { "@st", st }, new string[] { "@et", et } })
                {
                    IDbDataParameter prm = cmd.CreateParameter();
                    prm.ParameterName = p[0];
                    // Single quotes at either end of st and et are trimmed off, so 'x' is bound as
                    // x.
                    prm.Value = p[1].Trim('\'');
                    cmd.Parameters.Add(prm);
                }
                // SUM over no matching rows gives NULL, which comes back as DBNull and is skipped,
                // so an empty range adds 0.
                object o = cmd.ExecuteScalar();
                if (o != null && o != DBNull.Value) total += Convert.ToDouble(o);
            }
            // The connection is closed once, after both passes.
            vCnnExin.Close();
            // Math.Round sends a midpoint to the even digit by default, and adding 0.001 first
            // pushes it up instead: 2.125 becomes 2.126 and rounds to 2.13 rather than 2.12. A
            // total of 0 gives 0.001, which rounds to 0.
            return GlobalFunctions.StringFormat(Math.Round(total + 0.001, 2), "0.00");
        }
    }
}

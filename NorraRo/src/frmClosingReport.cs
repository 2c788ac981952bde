/*
 * Builds a closing report for one business day or a chosen period as text lines in ListBox1, then
 * lets the user print, export or save the cash figures. Load sets the range strings st and et from
 * CNN.iStartHour and fills the cash boxes from the closereport row. GetReport then runs every
 * query up front into local tables and builds the sections in a fixed order, calling
 * ReportPayment, ReportPayTypeTax, ReportBySection, ReportByMenuCatagoryID and
 * Current_Cashier_Machine_Report along the way. The range must be set first: btToday_Click and
 * button1_Click set st and et, and the confirm and toggle handlers run GetReport. Printing and
 * export read the lines back out of ListBox1, so they show whatever GetReport last built. In today
 * mode GetReport also writes the cash values back to closereport.
 */
using System;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using LanriRo;
using System.Text;

namespace NorraRo
{
	public partial class frmClosingReport : System.Windows.Forms.Form
	{
        /// <summary>
        /// GetReport sets this only when ReportIncludeHistory or TodayModeOrder is on; with both
        /// off it keeps its earlier value. Every query method reads it to choose between the live
        /// tables and the *History tables.
        /// </summary>
        public bool isHistory = false;

        /// <summary>
        /// Start of the report range, stored as a quoted SQL date-time literal including its single
        /// quotes. Load, btToday_Click and button1_Click set it, and GetReport, the section reports
        /// and ReportByMenuCatagoryID paste it straight into their queries.
        /// </summary>
        protected string st;
        /// <summary>
        /// Exclusive end of the report range, in the same quoted format as st. The queries test
        /// "&lt; et", so an order stamped exactly at et belongs to the next range.
        /// </summary>
        protected string et;
        /// <summary>
        /// Holds the mid-day hour on the report date as a quoted literal. Only its hour is read
        /// back, by GetReport when it builds the lunch and dinner queries.
        /// </summary>
        protected string mt="";// mid time
        /// <summary>
        /// Raw DayMidTime config value. An empty string turns off the whole lunch and dinner split,
        /// both in the queries and in the printed sections.
        /// </summary>
        protected string sMidHour="";

        /// <summary>
        /// enddate is the day after the last day covered, so a one-day report has enddate equal to
        /// startdate plus one. The repeated Month, Day and Year test in this class checks for that
        /// case to choose between a single date and a range heading.
        /// </summary>
        protected DateTime startdate, enddate;
        /// <summary>
        /// Count of distinct paid orders shown on the "Total Orders" line. GetReport sets it from
        /// the invoice row count and lowers it in the main loop.
        /// </summary>
        private int ordertl;
        private DataTable currentOrderDetails = new DataTable();
        private DataTable myCashPayoutTable = new DataTable();
        /// <summary>
        /// Every paid, non-void invoice in the range joined with its order row, filled by
        /// GetReport. The delivery charge split, the tax share and Current_Cashier_Machine_Report
        /// all read it after it is filled.
        /// </summary>
        private DataTable mydatatable = new DataTable();
        /// <summary>
        /// Enabled order types, set once in Load. Every per-order-type loop follows the order of
        /// these rows, so the printed order-type lines appear in that order.
        /// </summary>
        private DataRow[] OrderTypeDrs;
        /// <summary>
        /// Replaced with a new table for each voided order while the dish void section is built.
        /// </summary>
        private DataTable SpecialDetailTable = new DataTable();

        /// <summary>
        /// Computed by GetReport in today mode and replaced by saved or summed values in period
        /// mode, then written back to closereport in today mode.
        /// </summary>
        private double dDiscrepancy = 0;
        /// <summary>
        /// Opening cash for the day. It is read from closereport and, in today mode, overwritten by
        /// the value typed in txtCashStartToDay.
        /// </summary>
        private double dStartAmount=0;
        /// <summary>
        /// Next day's opening cash as saved in closereport; in today mode the typed value is used
        /// instead.
        /// </summary>
        private double dCashStartNextDay = 0;
        /// <summary>
        /// Counted drawer cash as saved in closereport; used as the draw total in period mode.
        /// </summary>
        private double dDrawAmount = 0;
        /// <summary>
        /// Sum of cash payouts that are not voided in the range, read fresh by each GetReport run.
        /// </summary>
        private double myCashPayout = 0;

        /// <summary>
        /// Staff shown on the "INSPECTED BY" line. It starts as the current admin and, in period
        /// mode, is replaced by the staffID saved for the first chosen day.
        /// </summary>
        private int staffid = -1;
        /// <summary>
        /// Used for both the on-screen list at size 12 and the printed lines at size 10; Load
        /// replaces it when ReportPrintFont is set.
        /// </summary>
        public string Fontname = "Consolas";


        /// <summary>
        /// Card tax counted invoice by invoice in GetReport's main loop and read by
        /// ReportPayTypeTax. GetReport resets it before the loop, since the field keeps its value
        /// between runs.
        /// </summary>
        private double tax4credit = 0;
        /// <summary>
        /// Cash tax counted invoice by invoice, with the same reset and lifetime as tax4credit.
        /// </summary>
        private double tax4cash = 0;
        /// <summary>
        /// Set when any invoice in the range uses payment type 6 to 12. It decides how
        /// ReportPayTypeTax reports total tax.
        /// </summary>
        private bool morePayType = false;

        /// <summary>
        /// Number of list lines drawn per printed page.
        /// </summary>
        public int prePageNum = 780;
        /// <summary>
        /// Zero-based index of the next page to draw. PrintDocument2_PrintPage reads and advances
        /// it.
        /// </summary>
        public int pst = 0; 

		/// <summary>
		/// Only builds the designer controls. The report data is loaded in frmClosingReport_Load.
		/// </summary>
		public frmClosingReport()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Clears the barcode pause and the login flag before closing, then calls CNN.ClearMemory
		/// once the form has closed.
		/// </summary>
		private void btClose_Click(object sender, System.EventArgs e)
		{
            // The text box Enter handlers set this to true, so closing resets it and scanning
            // resumes elsewhere.
            CNN.pauseBarCodeScan = false;
            CNN.isLogin = false;
            Close();
            CNN.ClearMemory();
		}

		/// <summary>
		/// Chooses between a single raw job to the report printer port and one PrintDocument per
		/// page through the system print path.
		/// </summary>
		private void btPrint_Click(object sender, System.EventArgs e)
		{

            // The port comes from row CNN.reportprinter of CNN.printertb.
            // PrintDocument2a_PrintPage returns without printing when that port name is blank.
            if (CNN.boolConfig("ESCModePrinter"))
            { PrintDocument2a_PrintPage(CNN.printertb.Rows[CNN.reportprinter]["PrinterPort"].ToString()); }
            else
            {
                pst = 0; 
                // Page count is integer division plus one, so an exact multiple of prePageNum
                // yields one extra pass that the guard below stops before printing.
                int iPages = Convert.ToInt32(ListBox1.Items.Count / prePageNum);
                iPages = iPages + 1;
                // Runs at most iPages times. Example: 1560 lines with prePageNum 780 gives iPages
                // 3, and the check below stops the third pass because pst is 2 and 2 * 780 is not
                // less than 1560.
                for (int i = 0; i < iPages; i++)
                {
                    // pst is advanced by PrintDocument2_PrintPage, so this compares the next
                    // page's first line against the item count; once past the end the loop stops
                    // instead of printing an empty page.
                    if (pst * prePageNum > ListBox1.Items.Count) return; 
                    System.Drawing.Printing.PrintDocument pd = new PrintDocument();
                    // Each PrintDocument prints one page of up to prePageNum list lines; pst is
                    // shared state, so pages must be printed in order and pst reset to 0 before
                    // the loop.
                    pd.PrinterSettings.Collate = false;
                    // The handler never sets HasMorePages, which defaults to false, so each
                    // document ends after the one page it draws.
                    pd.PrintPage += new PrintPageEventHandler(this.PrintDocument2_PrintPage);
                    pd.Print();
                }
            }
		}

        /// <summary>
        /// Draws list lines from pst * prePageNum up to the next prePageNum, then increments pst.
        /// Example: with prePageNum 780 and 1000 lines, call one draws 0..779 and call two draws
        /// 780..999.
        /// </summary>
        public void PrintDocument2_PrintPage(object sender, PrintPageEventArgs e)
        {
            // Line height comes from this bold font through GetHeight, so a different font or size
            // changes how far each line moves down the page.
            Font dr = new Font(Fontname, 10, FontStyle.Bold);
            // Drawing starts at the top margin. The x position stays 0 for every line, so only y
            // advances.
            float yPos = e.MarginBounds.Top;
            float xp = 0; 
            int  iend = pst * prePageNum + prePageNum;
            if (iend > ListBox1.Items.Count) iend = ListBox1.Items.Count;
            string sLine;
             

            for (int i = pst * prePageNum; i < iend; i++)
            {
                sLine = ListBox1.Items[i].ToString();
                e.Graphics.DrawString(sLine, dr, Brushes.Black, xp,yPos);
                // Each line moves y down by the height of the font measured for this page's
                // Graphics.
                yPos += dr.GetHeight(e.Graphics);

            }
            // On the last page a single blank line is drawn after the report text.
            if (pst * prePageNum + prePageNum > ListBox1.Items.Count)
            {
                e.Graphics.DrawString(" ", dr, Brushes.Black,xp, yPos);
                yPos += dr.GetHeight(e.Graphics);
            }
            // Advancing here lets the next PrintDocument in btPrint_Click's loop continue from the
            // first line not yet drawn.
            pst++;
        }

        /// <summary>
        /// Sends every list line to the configured ESC report printer in one job; a blank port name
        /// means nothing is printed.
        /// </summary>
        public void PrintDocument2a_PrintPage(string PrinterPort)
        {   if (PrinterPort.Trim().Length == 0) return; 
            // A print table comes from Common.PrintModule, each list line is appended to it with
            // the report font at size 10, and the whole table is sent to the port in one call.
            DataTable printtb = Common.PrintModule.getTbPrint();
            int i;
            for (i = 0; i < ListBox1.Items.Count; i++)
            {Common.PrintModule.AddData(ref printtb, ListBox1.Items[i].ToString(),Fontname,10);  }
            CNN.PrintData(PrinterPort, printtb);
        }


		/// <summary>
		/// Prepares the form: font, layout, the business-day range and the cash boxes from
		/// closereport. It does not build the report, so the list stays empty until Confirm, a
		/// toggle or the period button runs GetReport.
		/// </summary>
		private void frmClosingReport_Load(object sender, System.EventArgs e)
		{
            // An empty ReportPrintFont keeps Consolas. The list uses size 12, while printing uses
            // size 10 of the same font.
            if (CNN.config("ReportPrintFont").Length > 0) Fontname = CNN.config("ReportPrintFont");
            ListBox1.Font = new Font(Fontname, 12);

            // Both panels sit at the same spot and only one is visible at a time. Load starts in
            // today mode by hiding the period panel.
            palOtherDay.Left = 15;
            palOtherDay.Top = 220;
            palToday.Left = 15 ;
            palToday.Top = 220;
            palOtherDay.Visible = false;

            // In a portrait window the group box goes under the panels and stretches to 25 px
            // above the bottom. The buttons and check boxes stack in a right-hand column, 15 px
            // apart, starting from btClose.
            if (CNN.WinFormWidth < CNN.WinFormHeight)
            {
                GroupBox1.Top = palOtherDay.Top + palOtherDay.Height;
                GroupBox1.Left = palOtherDay.Left;
                GroupBox1.Height = CNN.WinFormHeight - GroupBox1.Top - 25;
                ListBox1.Height = GroupBox1.Height - 15;

                // btClose sets the column's left edge, and every other button and check box copies
                // it.
                btClose.Left = CNN.WinFormWidth - btClose.Width - 25;
                btClose.Top = 15;

                btPrint.Left = btClose.Left;
                btPrint.Top = btClose.Top + btClose.Height + 15;

                chShowVoid.Left = btClose.Left;
                chShowUnPaid.Left = btClose.Left;
                btCashdrawer.Left = btClose.Left;
                btExport.Left = btClose.Left ;

                chShowVoid.Top = btPrint.Top + btPrint.Height+15;
                chShowUnPaid.Top = chShowVoid.Top + chShowVoid.Height+15;
                btCashdrawer.Top = chShowUnPaid.Top + chShowUnPaid.Height+15;
                btExport.Top = btCashdrawer.Top + btCashdrawer.Height + 15;

                btClose.Width = 140;
                btPrint.Width = 140;
                chShowVoid.Width = 140;
                chShowUnPaid.Width = 140;
                btCashdrawer.Width = 140;
            }
			// Captions are set after layout; setLang changes only text, not positions.
			setLang();

            // numKey1.InputControl is pointed at the draw amount box, the same box that gets focus
            // next. The Enter handlers repoint it when another box is entered.
            numKey1.InputControl = txtCashDrawAmount;

            txtCashDrawAmount.Focus();

            // Order types load only when CNN.OrderTypeTB is empty, so an earlier load is reused.
            if (CNN.OrderTypeTB.Rows.Count == 0) MainLibLite.loadOrderTypeTB();
            // Only rows with isenable = 1 take part in the order-type sections, so orders of a
            // disabled type are left out of those lines.
            OrderTypeDrs = CNN.OrderTypeTB.Select(" isenable = 1 ");

            // The void toggle stays hidden unless ReportShowVoidButton is set. The void section
            // still prints whenever the box is checked.
            if (CNN.boolConfig("ReportShowVoidButton"))
            {
                chShowVoid.Visible = true ;
            }

            ListBox1.Items.Clear();
            int iStartHour = CNN.iStartHour;
            // Server time is used rather than the local clock, so every terminal works out the
            // same business day.
            DateTime now = MainLib.GetServerDateTime();

            // The business day starts at CNN.iStartHour, so before that hour the report still
            // belongs to the previous calendar day. Example: with start hour 4, a run at 02:30 on
            // the 10th covers the 9th at 4:00 to the 10th at 4:00.
            if (now.Hour >= iStartHour)
            {
                startdate = now.Date;
                enddate = (now.Date).AddDays(1);
            }
            else
            {
                startdate = (now.Date).AddDays(-1);
                enddate = now.Date;
            }

            // st and et are quoted SQL date-time literals concatenated straight into queries; the
            // hour is not zero-padded, so hour 4 becomes "4:00:00".
            st = "'" + startdate.Year.ToString() + "-" + (startdate.Month.ToString().Length == 1 ? "0" + startdate.Month.ToString() : startdate.Month.ToString()) +
                        "-" + (startdate.Day.ToString().Length == 1 ? "0" + startdate.Day.ToString() : startdate.Day.ToString()) + " " + iStartHour + ":00:00'";
            // Built like st on enddate, so the range is exactly 24 hours, from the start hour to
            // the start hour. Example: start hour 4 with startdate on day 9 gives day 9 at 4:00:00
            // to day 10 at 4:00:00.
            et = "'" + enddate.Year.ToString() + "-" + (enddate.Month.ToString().Length == 1 ? "0" + enddate.Month.ToString() : enddate.Month.ToString()) +
                        "-" + (enddate.Day.ToString().Length == 1 ? "0" + enddate.Day.ToString() : enddate.Day.ToString()) + " " + iStartHour + ":00:00'";

            // An unset DayMidTime leaves mt as it was and turns the lunch and dinner split off.
            sMidHour = CNN.config("DayMidTime");
            // DayMidTime splits lunch from dinner; only its hour is used, and mt is built on the
            // start date.
            if (sMidHour != "")
            {
                // Convert.ToDateTime must be able to parse the config value; a value it cannot
                // parse throws here and Load stops. Minutes are dropped, so "15:30" splits at
                // 15:00.
                int imt = Convert.ToDateTime(sMidHour).Hour;
                mt = "'" + startdate.Year.ToString() + "-" + (startdate.Month.ToString().Length == 1 ? "0" + startdate.Month.ToString() : startdate.Month.ToString()) +
                       "-" + (startdate.Day.ToString().Length == 1 ? "0" + startdate.Day.ToString() : startdate.Day.ToString()) + " " + imt + ":00:00'";
            }
            


            // The connection is shared by all the closereport reads and the insert below, and is
            // closed before Load returns.
            MyDBC myDBC = new MyDBC();
            int check = 0;
            // The closereport row for the business date (startdate, the date GetReport writes)
            // supplies saved cash values; a value of 0 or less leaves its text box empty.
            now = startdate;
            // Counts rows saved for the business date; CNN.GetDateStrNoTime supplies the date text
            // used in the comparison.
            string sqlCheck = "select count(*) as hasrec from closereport  where ReportDate = " + CNN.GetDateStrNoTime(now);
            myDBC.readfill(myDBC.Mysqlconn, ref check, sqlCheck);

            if (check > 0)
            {
                sqlCheck = "select CashStartNextDay from closereport  where ReportDate = " + CNN.GetDateStrNoTime(now);
                // Each saved column is read with its own query against the same row. A value of 0
                // or less is not shown, so the box is left for the user to fill in.
                myDBC.readfill(myDBC.Mysqlconn, ref dCashStartNextDay, sqlCheck);

                if (dCashStartNextDay > 0)
                {
                    txtCashStartNextDay.Text = Common.Globals.StringFormat(dCashStartNextDay, "0.00");
                }

                sqlCheck = "select CashStartAmount from closereport  where ReportDate = " + CNN.GetDateStrNoTime(now);
                myDBC.readfill(myDBC.Mysqlconn, ref dStartAmount, sqlCheck);

                if (dStartAmount > 0)
                {
                    txtCashStartToDay.Text = Common.Globals.StringFormat(dStartAmount, "0.00");
                }

                sqlCheck = "select CashDrawAmount from closereport  where ReportDate = " + CNN.GetDateStrNoTime(now);
                myDBC.readfill(myDBC.Mysqlconn, ref dDrawAmount, sqlCheck);

                if (dDrawAmount > 0)
                {
                    txtCashDrawAmount.Text = Common.Globals.StringFormat(dDrawAmount, "0.00");
                }
            }
            else
            {
                // When today has no row yet, the newest earlier row's CashStartNextDay becomes
                // today's opening cash and a row is inserted at once, so later runs take the first
                // branch.
                sqlCheck = "select count(*) as hasrec from closereport  where ReportDate < " + CNN.GetDateStrNoTime(now);
                // Counts rows saved for earlier dates, to find out whether there is a previous
                // close to carry cash from.
                myDBC.readfill(myDBC.Mysqlconn, ref check, sqlCheck);

                if ( check > 0)
                {
                    sqlCheck = "select CashStartNextDay from closereport  where ReportDate < " + CNN.GetDateStrNoTime(now) + " order by id desc Limit 0,1";
                    // The earlier row is the one with the highest id below this date, not the one
                    // with the latest date. If its next-day cash is 0 or less, nothing is inserted
                    // and the box stays empty.
                    myDBC.readfill(myDBC.Mysqlconn, ref dStartAmount, sqlCheck);

                    if (dStartAmount > 0)
                    {
                        // Only ReportDate, CashStartAmount and staffID are set here. In today mode
                        // GetReport later updates the same row with the draw amount, next-day cash
                        // and discrepancy.
                        sqlCheck = "insert into closereport  (ReportDate,CashStartAmount,staffID) Values(" + CNN.GetDateStrNoTime(now) + "," +
                                    dStartAmount + "," + CNN.adminID + ")";

                        myDBC.UpdateDB(myDBC.Mysqlconn, sqlCheck);

                        txtCashStartToDay.Text = Common.Globals.StringFormat(dStartAmount, "0.00");
                    }
                }

            }


            // The connection is closed and disposed here, so each later method opens its own
            // MyDBC.
            myDBC.Mysqlconn.Close();
            myDBC.Mysqlconn.Dispose() ;
            myDBC = null; 

            // ReportExport alone decides whether saving to a file is offered.
            btExport.Visible = CNN.boolConfig("ReportExport") ;
		}


		/// <summary>
		/// Every caption goes through CNN.funcLang with its English text as the key, so a key
		/// missing from the language table affects only that caption.
		/// </summary>
		public  void setLang()
		{
            btPrint.Text = CNN.funcLang("Print");
            btClose.Text = CNN.funcLang("Close");
            btConfirm.Text = CNN.funcLang("Confirm");
            label1.Text = CNN.funcLang("Enter Cash Draw Amount:");
            button1.Text = CNN.funcLang("Confirm");
            label2.Text = CNN.funcLang("Cash start for next day:");
            label5.Text = CNN.funcLang("Today Start Amount:");
            btToday.Text = CNN.funcLang("Today Report");
            btPeriod.Text = CNN.funcLang("Choose A Period");

            chShowUnPaid.Text = CNN.funcLang("Show UnPaid");
            chShowVoid.Text = CNN.funcLang("Show Void");
            btExport.Text = CNN.funcLang("Export");
            btCashdrawer.Text = CNN.funcLang("Open Cashdrawer");
            chShowCashDrawerHost.Text = CNN.funcLang("Show Cashier Machine");
		}

      
        /// <summary>
        /// Rebuilds the whole report from st and et, so those must be set first. It clears the
        /// list, runs every query up front into local tables, then adds the sales, payment, tax,
        /// section, paid-out and cash blocks, the optional void and unpaid sections and the end
        /// marker. In today mode it finishes by saving to closereport. The palToday.Visible flag
        /// tells today mode from period mode throughout.
        /// </summary>
        protected void GetReport()
        {
            // isHistory switches every query below to the *History tables when the start date
            // falls in the archived range.
            if (CNN.boolConfig("ReportIncludeHistory") || CNN.boolConfig("TodayModeOrder"))
                isHistory = CNN.isHistoryDate(st.Replace("'", ""));

            // now first serves as the print time and then becomes the report date used for every
            // closereport read and write in this method.
            DateTime now = MainLib.GetServerDateTime();

            MyDBC myDBC = new MyDBC();
            string strsql;
            // Clearing first means every run replaces the report text instead of adding to it.
            ListBox1.Items.Clear();

            

            // CNN.resname is always the first line, before either mode's title.
            ListBox1.Items.Add(CNN.resname); 
            if (palToday.Visible)
            {
                ListBox1.Items.Add("   Today Closing Report ");
                // The print time uses server time in M/D/YYYY form with the short time pattern.
                ListBox1.Items.Add("Print Time:" + now.Month + "/" + now.Day + "/" + now.Year + " " + now.ToShortTimeString());
                // Before the start hour "now" moves back one day, so closereport is read and
                // written under the business date rather than the calendar date.
                if (now.Hour < CNN.iStartHour)
                    now = now.Date.AddDays(-1);
            }
            else
            {
                ListBox1.Items.Add("      Closing Report ");
                // For a single day the heading is one date; otherwise it shows the first day and
                // the last included day.
                if (startdate.Month == enddate.Month && startdate.Day == enddate.Day - 1 && startdate.Year == enddate.Year)
                    ListBox1.Items.Add("        " + startdate.Month + "/" + startdate.Day + "/" + startdate.Year);
                else
                    ListBox1.Items.Add("    " + startdate.Month + "/" + startdate.Day + "/" + startdate.Year + " -- " +
                        enddate.AddDays(-1).Date.ToString("MM/dd/yyyy").Replace("-", "/"));

                // In period mode the closereport lookups below use the first selected calendar
                // day.
                now = obtime1.SelectionStart;

            }
            // Read again because the report date may differ from Load's. In today mode mt is built
            // on the business date, in period mode on the first chosen day.
            sMidHour = CNN.config("DayMidTime");
            if (sMidHour != "")
            {
                int imt = Convert.ToDateTime(sMidHour).Hour;
                mt = "'" + now.Year.ToString() + "-" + (now.Month.ToString().Length == 1 ? "0" + now.Month.ToString() : now.Month.ToString()) +
                       "-" + (now.Day.ToString().Length == 1 ? "0" + now.Day.ToString() : now.Day.ToString()) + " " + imt + ":00:00'";
            }
            /**************Report Invoice Detail************/
            ListBox1.Items.Add("");
            // Paid invoices are those with voidflag not equal to 1 and OpTag 1, with pay time in
            // [st, et). Sorting by OrderID and then InvoiceID keeps invoices of one order
            // together, which the later distinct-order counting needs.
            strsql = "select invoice.*,orders.*,invoice.host as machine " +
                " from invoice,orders where  invoice.OrderID= orders.OrderID  and invoice.voidflag <>1  and invoice.OpTag =1 " +
                " and  invoice.paytime>=" + st + " and  invoice.paytime< " + et + " order by invoice.OrderID,InvoiceID ";
            if (isHistory)
            {
                strsql = "select invoiceHistory.*,ordersHistory.*,invoiceHistory.host as machine " +
                    " from invoiceHistory,ordersHistory where  invoiceHistory.OrderID=  ordershistory.OrderID  and invoiceHistory.voidflag <>1  and invoiceHistory.OpTag =1 " +
                    " and  invoiceHistory.paytime>=" + st + " and  invoiceHistory.paytime< " + et + " order by invoiceHistory.OrderID,InvoiceID ";
            }

            // With PayTimeSameDateForOrder, invoices are chosen by their order's timestamp instead
            // of the invoice pay time, so a late payment counts on the day the order was placed.
            if(CNN.boolConfig("PayTimeSameDateForOrder")  )
            {
                strsql = "select invoice.*,orders.*,invoice.host as machine " +
                  " from invoice,orders where  invoice.OrderID= orders.OrderID  and invoice.voidflag <>1  and invoice.OpTag =1 " +
                  " and  orders.timstamp>=" + st + " and  orders.timstamp< " + et + " order by invoice.OrderID,InvoiceID ";
                if (isHistory)
                {
                    strsql = "select invoiceHistory.*,ordersHistory.*,invoiceHistory.host as machine from invoiceHistory,ordersHistory " +
                        " where  invoiceHistory.OrderID=  ordershistory.OrderID  and invoiceHistory.voidflag <>1  and invoiceHistory.OpTag =1 " +
                        " and   ordershistory.timstamp>=" + st + " and   ordershistory.timstamp< " + et + " order by invoiceHistory.OrderID,InvoiceID ";
                }
            }

            // This table feeds the main order-type loop, the delivery charge split, the tax share
            // lookups and the cashier machine section.
            myDBC.TableFill(myDBC.Mysqlconn, strsql, ref mydatatable);
            // ordertl starts as the invoice row count and is reduced below for every extra invoice
            // on an order already counted, leaving the number of distinct orders.
            ordertl = mydatatable.Rows.Count;




            // Payouts marked void are left out. The sum is stored in the field, so it is ready for
            // the cash and paid-out lines further down.
            strsql = "select sum(amount) from cashpayout  where  void=false and timstamp>=" + st + " and  timstamp<" + et;
            myDBC.readfill(myDBC.Mysqlconn, ref myCashPayout, strsql);



            // Orders count as sold once they are marked paid or have any payment over 0.001, so
            // partly paid orders add their full subtotal, tax and discount.
            strsql = "select sum(Subtotal) as SumSubTotal,sum(tax) as SumTax,sum(Discount) as SumDiscount,sum(OtherCharge) as SumOtherCharge   from  orders where (paystatus <> 0 or paidamount >0.001) and timstamp>=" + st + " and  timstamp< " + et + " ";
            if (isHistory)
            {
                strsql = "select sum(Subtotal) as SumSubTotal,sum(tax) as SumTax,sum(Discount) as SumDiscount,sum(OtherCharge) as SumOtherCharge   from  ordershistory where (paystatus <> 0 or paidamount >0.001) and timstamp>=" + st + " and  timstamp< " + et + " ";
            }
            
            DataTable sumOrders = new DataTable();
            // Returns one row of four sums. Over an empty range they come back null, and the
            // conversions further down fall back to 0 in their catch blocks.
            myDBC.TableFill(myDBC.Mysqlconn, strsql, ref sumOrders);


            double sumGiftCardSale = 0;
            // Gift card sales are operation types C and A, and refunds are type F. Voided log rows
            // are left out, and the range uses Operatetime.
            strsql = "select sum(amount) from  giftcardlog where (OperateType='C' or OperateType='A') and void=false and Operatetime>=" + st + " and  operatetime<" + et;
            myDBC.readfill(myDBC.Mysqlconn, ref sumGiftCardSale, strsql);

            double sumGiftCardRefound = 0;
            strsql = "select sum(amount) from  giftcardlog where OperateType='F' and void=false and Operatetime>=" + st + " and  operatetime<" + et;
            myDBC.readfill(myDBC.Mysqlconn, ref sumGiftCardRefound, strsql);

            double sumGiftCardSaleCash = 0;
            // The cash-only parts of the same gift card totals, used in the cash from sale figure
            // and the paid-out lines.
            strsql = "select sum(amount) from  giftcardlog where PaymentMethod ='Cash' and (OperateType='C' or OperateType='A') and void=false and Operatetime>=" + st + " and  operatetime<" + et;
            myDBC.readfill(myDBC.Mysqlconn, ref sumGiftCardSaleCash, strsql);

            double sumGiftCardRefoundCash = 0;
            strsql = "select sum(amount) from  giftcardlog where PaymentMethod ='Cash' and OperateType='F' and void=false and Operatetime>=" + st + " and  operatetime<" + et;
            myDBC.readfill(myDBC.Mysqlconn, ref sumGiftCardRefoundCash, strsql);



            // Every order whose paystatus is not 1 is listed as unpaid, including partly paid
            // ones.
            strsql = "select * from  orders where paystatus<>1 and timstamp>=" + st + " and  timstamp< " + et + " order by OrderType,OrderID";
            if (isHistory)
            {
                strsql = "select * from  ordershistory where paystatus<>1 and timstamp>=" + st + " and  timstamp< " + et + " order by OrderType,OrderID";
            }

            DataTable zorderdtl = new DataTable();
            // Unpaid orders for the unpaid section, grouped later by order type through DataView
            // filters.
            myDBC.TableFill(myDBC.Mysqlconn, strsql, ref zorderdtl);

            // One row per order that has at least one deleted detail line. The dish void section
            // walks these orders.
            strsql = "select  orders.*   from  orderdetails,orders where   orderdetails.orderid =orders.orderid " +
                " and  deleted <>0 and orders.timstamp>=" + st + " and  orders.timstamp< " + et + " group by orderid  ";
            if (isHistory)
            {
                strsql = "select   ordershistory.*   from   orderdetailshistory,ordersHistory where    orderdetailshistory.orderid =ordersHistory.orderid " +
                    " and  deleted <>0 and  ordershistory.timstamp>=" + st + " and   ordershistory.timstamp< " + et + " group by orderid  ";
            }
            DataTable voidDtl = new DataTable();
            myDBC.TableFill(myDBC.Mysqlconn, strsql, ref voidDtl);

            // Every deleted detail line in the range, matched to its order by orderid in the dish
            // void section.
            strsql = "select  orderdetails.* from  orderdetails,orders where   orderdetails.orderid =orders.orderid and   orderdetails.deleted <>0 and orders.timstamp>=" +
                st + " and  orders.timstamp< " + et + " ";
            if (isHistory)
            {
                strsql = "select   orderdetailshistory.* from   orderdetailshistory,ordersHistory where    orderdetailshistory.orderid =ordersHistory.orderid "+
                    " and    orderdetailshistory.deleted <>0 and  ordershistory.timstamp>=" +
                st + " and   ordershistory.timstamp< " + et + " ";
            }
            DataTable voidDtlDetail = new DataTable();
            myDBC.TableFill(myDBC.Mysqlconn, strsql, ref voidDtlDetail);


            // Voided invoices are those with voidflag not 0 and OpTag 1, found by invoice pay
            // time. These are listed in the "Order Void Activites" section.
            strsql = "select * from invoice   inner join  orders on invoice.OrderID= orders.OrderID  " +
                " where invoice.voidflag <>0 and invoice.OpTag =1 " +
                " and invoice.paytime>=" + st + " and  invoice.paytime< " + et + " order by invoice.OrderID,invoice.InvoiceID ";
            if (isHistory)
            {
                strsql = "select * from invoiceHistory  inner join  ordershistory on invoiceHistory.OrderID=  ordershistory.OrderID  " +
                    " where invoiceHistory.voidflag <>0 and invoiceHistory.OpTag =1 " +
                     " and invoiceHistory.paytime>=" + st + " and  invoiceHistory.paytime< " + et + " order by invoiceHistory.OrderID,invoiceHistory.InvoiceID ";
            }
            
            DataTable voidInvoice = new DataTable();
            myDBC.TableFill(myDBC.Mysqlconn, strsql, ref voidInvoice);


            // Both stay empty unless DayMidTime is set, and the lunch and dinner blocks check
            // their row counts before printing.
            DataTable invorderdataLunch = new DataTable();
            DataTable invorderdataDinner = new DataTable();

            // The lunch and dinner split runs only when DayMidTime is set; the dinner query is the
            // NOT of the lunch hour test, so every invoice in the range lands in exactly one of
            // the two tables.
            if (sMidHour != "")
            {
                // The split compares HOUR() only, so it assumes the mid hour lies after the start
                // hour within one business day; past midnight the hours restart from 0.
                int imid = Convert.ToDateTime(mt.Replace("'", "").Replace("'", "")).Hour;
                int iStart = Convert.ToDateTime(st.Replace("'", "").Replace("'", "")).Hour;
                int iend = Convert.ToDateTime(et.Replace("'", "").Replace("'", "")).Hour;

                // Lunch is the invoices whose pay-time hour lies in [iStart, imid). Example with
                // start 4 and mid 16: an invoice at 13:20 is lunch, one at 17:05 is dinner, and
                // one at 01:30 after midnight has hour 1, fails the lower bound and is counted as
                // dinner.
                strsql = "select * from invoice  inner join  orders on invoice.OrderID= orders.OrderID where  invoice.voidflag <>1  and invoice.OpTag =1  and  invoice.paytime>=" + st + " and  invoice.paytime< " +
                    et + " and  HOUR(invoice.paytime)>= " + iStart + "  and  HOUR(invoice.paytime)< " + imid + " order by invoice.OrderID,invoice.InvoiceID ";
                if (isHistory)
                {
                    strsql = "select * from invoiceHistory inner join  ordershistory on invoiceHistory.OrderID=  ordershistory.OrderID where  invoiceHistory.voidflag <>1  and invoiceHistory.OpTag =1  and  invoiceHistory.paytime>=" + st + " and  invoiceHistory.paytime< " +
                    et + " and  HOUR(invoiceHistory.paytime)>= " + iStart + "  and  HOUR(invoiceHistory.paytime)< " + imid + " order by invoiceHistory.OrderID,invoiceHistory.InvoiceID ";
                }
                // With UseOrderTimeToDifferenceLunchAndDinner the hour test uses the order's
                // timestamp instead, while the pay-time range still decides which invoices are in
                // the report at all.
                if (CNN.boolConfig("UseOrderTimeToDifferenceLunchAndDinner"))
                {
                    strsql = "select * from invoice  inner join  orders on invoice.OrderID= orders.OrderID where  invoice.voidflag <>1  and invoice.OpTag =1 " +
                        " and  invoice.paytime>=" + st + " and  invoice.paytime< " + et + " and  HOUR(orders.timstamp)>= " + iStart +
                        "  and  HOUR(orders.timstamp)< " + imid + " order by invoice.OrderID,invoice.InvoiceID ";
                    if (isHistory)
                    {
                        strsql = "select * from invoiceHistory inner join  ordershistory on invoiceHistory.OrderID=  ordershistory.OrderID where  invoiceHistory.voidflag <>1  and invoiceHistory.OpTag =1 " +
                        " and  invoiceHistory.paytime>=" + st + " and  invoiceHistory.paytime< " + et + " and  HOUR(ordersHistory.timstamp)>= " + iStart +
                        "  and  HOUR(ordersHistory.timstamp)< " + imid + " order by invoiceHistory.OrderID,invoiceHistory.InvoiceID ";
                    }
                }
                // Lunch rows come from the last query string chosen above; the config test can
                // replace the history variant.
                myDBC.TableFill(myDBC.Mysqlconn, strsql, ref invorderdataLunch);

                strsql = "select * from invoice  inner join  orders on invoice.OrderID= orders.OrderID where  invoice.voidflag <>1  and invoice.OpTag =1 " +
                    " and  invoice.paytime>=" + st + " and  invoice.paytime< " + et +
                    "  and  NOT ( HOUR(invoice.paytime)>= " + iStart + "  and  HOUR(invoice.paytime)< " + imid + ") order by invoice.OrderID,invoice.InvoiceID ";
                if (isHistory)
                {
                    strsql = "select * from invoiceHistory inner join  ordershistory on invoiceHistory.OrderID=  ordershistory.OrderID where  invoiceHistory.voidflag <>1  and invoiceHistory.OpTag =1 " +
                    " and  invoiceHistory.paytime>=" + st + " and  invoiceHistory.paytime< " + et +
                    "  and  NOT ( HOUR(invoiceHistory.paytime)>= " + iStart + "  and  HOUR(invoiceHistory.paytime)< " + imid + ") order by invoiceHistory.OrderID,invoiceHistory.InvoiceID ";
                }
                if (CNN.boolConfig("UseOrderTimeToDifferenceLunchAndDinner"))
                {
                    strsql = "select * from invoice  inner join  orders on invoice.OrderID= orders.OrderID where  invoice.voidflag <>1  and invoice.OpTag =1 " +
                        " and  invoice.paytime>=" + st + " and  invoice.paytime< " + et + "  and  NOT ( HOUR(orders.timstamp)>= " + iStart +
                        "  and  HOUR(orders.timstamp)< " + imid + ") order by invoice.OrderID,invoice.InvoiceID ";
                    if (isHistory)
                    {
                        strsql = "select * from invoiceHistory inner join  ordershistory on invoiceHistory.OrderID=  ordershistory.OrderID where  invoiceHistory.voidflag <>1  and invoiceHistory.OpTag =1 " +
                        " and  invoiceHistory.paytime>=" + st + " and  invoiceHistory.paytime< " + et + "  and  NOT ( HOUR(ordersHistory.timstamp)>= " + iStart +
                        "  and  HOUR(ordersHistory.timstamp)< " + imid + ") order by invoiceHistory.OrderID,invoiceHistory.InvoiceID ";
                    }
                }
                // Dinner rows are filled the same way, with the hour test negated.
                myDBC.TableFill(myDBC.Mysqlconn, strsql, ref invorderdataDinner);
            }


            /**********ByOrderType ******************/

            double ssTotal = 0;

            // PayData slots: 0 grand total; 1,2,3,4 Visa, Master, Discover, Am Ex (payment types
            // 1,2,4,3); 12 cash; 5 to 11 types 6,7,8,9,10,11,12; 13 to 17 and 27 card, cash and
            // debit tips; 19 to 23 and 26 the same totals less delivery charge; 18 all tips; 24
            // delivery charge; 25 cash not on a delivery account.
            double[] PayData = new double[28];

            // A new double array already holds zeros, so these assignments keep every slot at 0
            // before the loops start adding.
            PayData[0] = 0;

            PayData[2] = PayData[1] = 0;
            PayData[3] = 0;
            PayData[4] = 0;
            PayData[20] = 0;
            PayData[19] = 0;
            PayData[21] = 0;
            PayData[22] = 0;

            PayData[12] = 0;
            PayData[23] = 0;
            PayData[5] = 0;
            PayData[6] = 0;
            PayData[7] = 0;
            PayData[8] = 0;
            PayData[9] = 0;
            PayData[10] = 0;
            PayData[11] = 0;

            PayData[14] = 0;
            PayData[13] = 0;
            PayData[15] = 0;
            PayData[16] = 0;
            PayData[17] = 0;
            PayData[24] = 0;
            PayData[18] = 0;
            PayData[25] = 0;
            PayData[26] = 0;
            PayData[27] = 0;


            // Same slot layout as PayData, filled only from lunch invoices and printed through
            // ReportPayment under "Lunch Sales:".
            double[] PayDataLunch = new double[28];

            PayDataLunch[0] = 0;

            PayDataLunch[2] = PayDataLunch[1] = 0;
            PayDataLunch[3] = 0;
            PayDataLunch[4] = 0;
            PayDataLunch[20] = 0;
            PayDataLunch[19] = 0;
            PayDataLunch[21] = 0;
            PayDataLunch[22] = 0;

            PayDataLunch[12] = 0;
            PayDataLunch[23] = 0;
            PayDataLunch[5] = 0;
            PayDataLunch[6] = 0;
            PayDataLunch[7] = 0;
            PayDataLunch[8] = 0;
            PayDataLunch[9] = 0;
            PayDataLunch[10] = 0;
            PayDataLunch[11] = 0;

            PayDataLunch[14] = 0;
            PayDataLunch[13] = 0;
            PayDataLunch[15] = 0;
            PayDataLunch[16] = 0;
            PayDataLunch[17] = 0;
            PayDataLunch[24] = 0;
            PayDataLunch[18] = 0;
            PayDataLunch[25] = 0;
            PayDataLunch[26] = 0;
            PayDataLunch[27] = 0;


            // Same slot layout as PayData, filled only from dinner invoices and printed under
            // "Dinner Sales:".
            double[] PayDataDinner = new double[28];

            PayDataDinner[0] = 0;

            PayDataDinner[2] = PayDataDinner[1] = 0;
            PayDataDinner[3] = 0;
            PayDataDinner[4] = 0;
            PayDataDinner[20] = 0;
            PayDataDinner[19] = 0;
            PayDataDinner[21] = 0;
            PayDataDinner[22] = 0;

            PayDataDinner[12] = 0;
            PayDataDinner[23] = 0;
            PayDataDinner[5] = 0;
            PayDataDinner[6] = 0;
            PayDataDinner[7] = 0;
            PayDataDinner[8] = 0;
            PayDataDinner[9] = 0;
            PayDataDinner[10] = 0;
            PayDataDinner[11] = 0;

            PayDataDinner[14] = 0;
            PayDataDinner[13] = 0;
            PayDataDinner[15] = 0;
            PayDataDinner[16] = 0;
            PayDataDinner[17] = 0;
            PayDataDinner[24] = 0;
            PayDataDinner[18] = 0;
            PayDataDinner[25] = 0;
            PayDataDinner[26] = 0;
            PayDataDinner[27] = 0;


            // Cash from sale. It is set only inside the sales block, so it stays 0 when there are
            // no paid invoices.
            double zz = 0;


            // The saved cash values are read again here for the report date, so period mode shows
            // what was stored for the first day.
            myDBC.readfill(myDBC.Mysqlconn, ref dStartAmount, "select CashStartAmount from closereport  where ReportDate = " + CNN.GetDateStrNoTime(now) );

            // Period mode uses this saved value as next-day cash, and today mode replaces it with
            // the typed value further down.
            myDBC.readfill(myDBC.Mysqlconn, ref dCashStartNextDay, "select CashStartNextDay from closereport  where ReportDate = " + CNN.GetDateStrNoTime(now));

            // In period mode this saved draw amount becomes the draw total, since the typed box
            // belongs to today mode.
            myDBC.readfill(myDBC.Mysqlconn, ref dDrawAmount, "select CashDrawAmount from closereport  where ReportDate = " + CNN.GetDateStrNoTime(now));


            // Filled only in period mode; the range cash lines read its single row of sums.
            DataTable drawat = new DataTable();
            if (!palToday.Visible)
            {
                // Sums closereport rows between the two chosen days inclusive. Example: draws 700
                // and 800, next-day cash 200 each, discrepancies 10 and -5 give CashOnHand 1100,
                // sumDisc 5 and sumNetCash 1095.
                strsql = "select sum(CashDrawAmount - CashStartNextDay) as CashOnHand ,sum(Discrepancy) as sumDisc,sum(CashDrawAmount -CashStartNextDay -Discrepancy) as sumNetCash   " +
                    " from closereport  where  ReportDate >=" + CNN.GetDateStrNoTime(obtime1.SelectionStart) + " and  ReportDate<= " + CNN.GetDateStrNoTime(obtime2.SelectionStart) + "   ";
                myDBC.TableFill(myDBC.Mysqlconn, strsql, ref drawat);
            }


            // In today mode the typed values win over the saved ones; text that is not a number
            // counts as 0.
            txtCashDrawAmount.Text= txtCashDrawAmount.Text.Trim();
            double totalCashDrawAmt = 0;
            if (palToday.Visible)
            {
                try
                {
                    totalCashDrawAmt = Convert.ToDouble(txtCashDrawAmount.Text);
                }
                catch
                {
                    totalCashDrawAmt = 0;
                }
            }
            else
            { totalCashDrawAmt = dDrawAmount; }



            if (palToday.Visible)
            { try
                {
                    // An empty or non-numeric next-day box counts as 0, which also hides the "Cash
                    // start next day" line further down.
                    ssTotal = Convert.ToDouble(txtCashStartNextDay.Text);
                }
                catch
                {
                    ssTotal = 0;
                }
                try
                {
                    // The typed opening cash replaces the saved value, and this replaced value is
                    // the one written back to closereport.
                    dStartAmount = Convert.ToDouble(txtCashStartToDay.Text);
                }
                catch
                { dStartAmount =0;}
            }
            else            
            { ssTotal = dCashStartNextDay; }



            // The whole sales block is skipped when no paid invoices are in range; the void and
            // unpaid sections still print.
            if (ordertl != 0 )
            {
                // Section title; the date below it is the report date in today mode or the range
                // in period mode.
                ListBox1.Items.Add("     SALES BY ORDER TYPES");
                if (palToday.Visible)
                    ListBox1.Items.Add("          " + now.Month + "/" + now.Day + "/" + now.Year);
                else
                {
                    if (startdate.Month == enddate.Month && startdate.Day == enddate.Day - 1 && startdate.Year == enddate.Year)
                        ListBox1.Items.Add("          " + startdate.Month + "/" + startdate.Day + "/" + startdate.Year);
                    else
                        ListBox1.Items.Add("    " + startdate.Month + "/" + startdate.Day + "/" + startdate.Year + " -- " + enddate.AddDays(-1).Date.ToString("MM/dd/yyyy").Replace("-", "/"));

                }
                ListBox1.Items.Add("");


                // The lunch and dinner blocks print before the full-range lines. They fill the
                // half arrays that the payment-type section prints later.
                if (sMidHour != "")
                {
                    if (invorderdataLunch.Rows.Count > 0)
                    {
                        // NoLunchDinnerOrderTypeReportInClosingReport hides only the order-type
                        // lines of each half. The payment-type breakdown of each half still prints
                        // later.
                        if (!CNN.boolConfig("NoLunchDinnerOrderTypeReportInClosingReport")) ListBox1.Items.Add("Lunch Sales:");
                        
                        if (!CNN.boolConfig("NoLunchDinnerOrderTypeReportInClosingReport")) ListBox1.Items.Add("Order Type     Items  Total");

                        // One pass per enabled order type over the lunch invoices of that type.
                        // Invoices of a type not in OrderTypeDrs are never counted in these sums.
                        for (int i = 0; i < OrderTypeDrs.Length; i++)
                        {
                            DataView dv = new DataView(invorderdataLunch);
                            // The DataView filters by the type id with no sort given, so rows keep
                            // the query's OrderID order that the distinct count depends on.
                            dv.RowFilter = "ordertype =" + OrderTypeDrs[i]["id"].ToString();
                            string banner = CNN.OrdertypeName(System.Convert.ToInt32(OrderTypeDrs[i]["id"]));
                            // lennum is taken off the 14-column width when banner is padded on its
                            // line.
                            int lennum = Common.Globals.ChineseNum(banner);


                            double ordertypesubtotal = 0;
                            double zLunchTip = 0;
                            double deliCha = 0;

                            // ordertypenumber counts distinct orders by comparing each OrderID
                            // with the previous one; OID starts at 0, so the first row always
                            // counts.
                            int ordertypenumber = 0, OID = 0;
                            int re;
                            for (re = 0; re < dv.Count; re++)
                            {
                                DataRowView dro = dv[re];
                                double amt = System.Convert.ToDouble(dro["Amount"]);
                                double tip = System.Convert.ToDouble(dro["tip"]);
                                // With AllReportNoCountTip every tip counts as 0 in all sums, card
                                // columns and tip slots included.
                                if (CNN.boolConfig("AllReportNoCountTip"))
                                {
                                    tip = 0;
                                }
                                // PaymentType picks the slot in the switch below; a type outside 1
                                // to 12 adds only to slot 0.
                                int paytype = System.Convert.ToInt32(dro["PaymentType"]);
                                double dch;
                                dch = 0;
                                // Only order type id 0 carries a delivery charge. If an order was
                                // paid by several invoices, its charge is shared in proportion to
                                // each invoice amount. Example: charge 5, invoices 30 and 70 give
                                // 1.50 and 3.50.
                                if (System.Convert.ToInt32(OrderTypeDrs[i]["id"]) == 0)
                                {
                                    dch = System.Convert.ToDouble(dro["dcharge"]);

                                    // The split is measured against mydatatable, which holds every
                                    // invoice in the range, not just this lunch or dinner set.
                                    DataRow[] drs_mdr = mydatatable.Select(" OrderID=" + System.Convert.ToInt32(dro["OrderID"]));
                                    if (drs_mdr.Length > 1)
                                    {
                                        double amtx = 0;
                                        for (int izz = 0; izz < drs_mdr.Length; izz++)
                                        { amtx = amtx + System.Convert.ToDouble(drs_mdr[izz]["Amount"]); }
                                        if (amtx > 0)
                                        { dch = dch * amt / amtx; }
                                        else
                                        { dch = 0; }

                                    }

                                }
                                DateTime order_time;

                                order_time = System.Convert.ToDateTime(dro["PayTime"]);



                                // Slot 0 takes every invoice's amount plus tip, whatever its
                                // payment type.
                                PayDataLunch[0] = PayDataLunch[0] + amt + tip;
                                switch (paytype)
                                {
                                    // Card types add amount and tip to their slot, amount less
                                    // delivery charge plus tip to the matching slot from 19 on,
                                    // and the tip alone to the tip slot from 13 on.
                                    case 1:
                                        PayDataLunch[1] = PayDataLunch[1] + amt + tip;
                                        PayDataLunch[19] = PayDataLunch[19] + amt - dch + tip;
                                        PayDataLunch[13] = PayDataLunch[13] + tip;
                                        break;
                                    case 2:
                                        PayDataLunch[2] = PayDataLunch[2] + amt + tip;
                                        PayDataLunch[20] = PayDataLunch[20] + amt - dch + tip;
                                        PayDataLunch[14] = PayDataLunch[14] + tip;
                                        break;
                                    case 4:
                                        PayDataLunch[3] = PayDataLunch[3] + amt + tip;
                                        PayDataLunch[21] = PayDataLunch[21] + amt - dch + tip;
                                        PayDataLunch[15] = PayDataLunch[15] + tip;
                                        break;
                                    case 3:
                                        PayDataLunch[4] = PayDataLunch[4] + amt + tip;
                                        PayDataLunch[22] = PayDataLunch[22] + amt - dch + tip;
                                        PayDataLunch[16] = PayDataLunch[16] + tip;
                                        break;
                                    // Cash is type 5. Slot 12 holds the cash amount with tips,
                                    // slot 23 the same less delivery charge, and slot 17 the cash
                                    // tips.
                                    case 5:
                                        PayDataLunch[12] = PayDataLunch[12] + amt + tip;
                                        PayDataLunch[23] = PayDataLunch[23] + amt - dch + tip;
                                        PayDataLunch[17] = PayDataLunch[17] + tip;
                                        break;
                                    // Types 6, 7 and 9 to 12 add the amount only, so their tips do
                                    // not appear in any tip slot.
                                    case 6:
                                        PayDataLunch[5] = PayDataLunch[5] + amt;
                                        break;
                                    case 7:
                                        PayDataLunch[6] = PayDataLunch[6] + amt;
                                        break;
                                    case 8:
                                        // When debit has been given a custom name it is kept as a
                                        // plain non-card type: no tip, no delivery-free column,
                                        // and no credit tax below.
                                        if (CNN.config("DefinePaymrntTypeDebitNewName").Length > 0)
                                        {
                                            PayDataLunch[7] = PayDataLunch[7] + amt;
                                        }
                                        else
                                        {
                                            PayDataLunch[7] = PayDataLunch[7] + amt + tip;
                                            PayDataLunch[26] = PayDataLunch[26] + amt - dch + tip;
                                            PayDataLunch[27] = PayDataLunch[27] + tip;
                                        }
                                        break;
                                    case 9:
                                        PayDataLunch[8] = PayDataLunch[8] + amt;
                                        break;
                                    case 10:
                                        PayDataLunch[9] = PayDataLunch[9] + amt;
                                        break;
                                    case 11:
                                        PayDataLunch[10] = PayDataLunch[10] + amt;
                                        break;
                                    case 12:
                                        PayDataLunch[11] = PayDataLunch[11] + amt;
                                        break;
                                }


                                //---------------------------------------

                                ordertypesubtotal += amt;
                                // Tips are kept apart so the printed line shows amount plus tip
                                // while the tip also goes into slot 18.
                                zLunchTip += tip;
                                if (System.Convert.ToInt32(dro["OrderID"]) != OID)
                                {
                                    ordertypenumber++;
                                    OID = System.Convert.ToInt32(dro["OrderID"]);
                                }
                                //-------------------------------------
                                string spayid = dro["unionpay"].ToString().Trim();
                                // A value of two characters or fewer cannot hold two ids with a
                                // separator, so it is skipped.
                                if (spayid.Length > 2)
                                {
                                    string[] OIDS = spayid.Split("|".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                                    if (OIDS.Length > 1)
                                    {
                                        int otype = Convert.ToInt32(dro["OrderType"]);
                                        for (int oii = 0; oii < OIDS.Length; oii++)
                                        {

                                            int oid = Convert.ToInt32(OIDS[oii]);
                                            // todayid is assigned and not read.
                                            int todayid = CNN.getTodaysID(oid);
                                            // The invoice's own order is already counted by the
                                            // OrderID check, so it is skipped by comparing the
                                            // trimmed strings.
                                            if (OIDS[oii].Trim() != dro["OrderID"].ToString().Trim())
                                            {
                                                int otype2 = CNN.getOrderType(oid);
                                                if (otype2 == System.Convert.ToInt32(OrderTypeDrs[i]["id"]))
                                                {
                                                    ordertypenumber++;
                                                }
                                            }

                                        }
                                    }
                                }

                                // The delivery charge is summed per type and added to slot 24
                                // after the loop.
                                deliCha += dch;

                            }
                            // Order types with a subtotal of 0.001 or less get no line, though
                            // their delivery charge and tips still go into the totals.
                            if (ordertypesubtotal > 0.001)
                            {
                                if (!CNN.boolConfig("NoLunchDinnerOrderTypeReportInClosingReport"))
                                    ListBox1.Items.Add(Common.Globals.rdstr(banner, 14 - lennum) + " " + Common.Globals.rdstr(ordertypenumber.ToString(), 6) + " " + Common.Globals.StringFormat(ordertypesubtotal + zLunchTip, "$0.00"));
                            }
                            // Slot 24 collects every type's delivery charge, though only type id 0
                            // adds anything to it.
                            PayDataLunch[24] = PayDataLunch[24] + deliCha;
                            PayDataLunch[18] = PayDataLunch[18] + zLunchTip;

                        }
                        if (!CNN.boolConfig("NoLunchDinnerOrderTypeReportInClosingReport")) ListBox1.Items.Add("------------------------------------");
                        // The count on this line is the lunch table's row count, one per invoice,
                        // while the amount is slot 0 of the lunch array.
                        if (!CNN.boolConfig("NoLunchDinnerOrderTypeReportInClosingReport")) ListBox1.Items.Add(Common.Globals.rdstr("Total Orders", 14) + " " + Common.Globals.rdstr(invorderdataLunch.Rows.Count.ToString(), 6) + " " + Common.Globals.StringFormat(PayDataLunch[0], "$0.00"));
                        if (!CNN.boolConfig("NoLunchDinnerOrderTypeReportInClosingReport")) ListBox1.Items.Add("");

                    }
                    // The dinner block repeats the lunch steps over invorderdataDinner and adds
                    // into PayDataDinner.
                    if (invorderdataDinner.Rows.Count > 0)
                    {
                        if (!CNN.boolConfig("NoLunchDinnerOrderTypeReportInClosingReport")) ListBox1.Items.Add("Dinner Sales:");

                        if (!CNN.boolConfig("NoLunchDinnerOrderTypeReportInClosingReport")) ListBox1.Items.Add("Order Type     Items  Total");

                        for (int i = 0; i < OrderTypeDrs.Length; i++)
                        {
                            DataView dv = new DataView(invorderdataDinner);
                            dv.RowFilter = "ordertype =" + OrderTypeDrs[i]["id"].ToString();
                            string banner = CNN.OrdertypeName(System.Convert.ToInt32(OrderTypeDrs[i]["id"]));
                            int lennum = Common.Globals.ChineseNum(banner);


                            double ordertypesubtotal = 0;
                            double zDinnerTip = 0;
                            double deliCha = 0;

                            int ordertypenumber = 0, OID = 0;
                            int re;
                            for (re = 0; re < dv.Count; re++)
                            {
                                DataRowView dro = dv[re];
                                double amt = System.Convert.ToDouble(dro["Amount"]);
                                double tip = System.Convert.ToDouble(dro["tip"]);
                                if (CNN.boolConfig("AllReportNoCountTip"))
                                {
                                    tip = 0;
                                }
                                int paytype = System.Convert.ToInt32(dro["PaymentType"]);
                                double dch;
                                dch = 0;
                                // As in lunch, only order type id 0 has a delivery charge, shared
                                // across that order's invoices in mydatatable in proportion to
                                // amount.
                                if (System.Convert.ToInt32(OrderTypeDrs[i]["id"]) == 0)
                                {
                                    dch = System.Convert.ToDouble(dro["dcharge"]);

                                    DataRow[] drs_mdr = mydatatable.Select(" OrderID=" + System.Convert.ToInt32(dro["OrderID"]));
                                    if (drs_mdr.Length > 1)
                                    {
                                        double amtx = 0;
                                        for (int izz = 0; izz < drs_mdr.Length; izz++)
                                        { amtx = amtx + System.Convert.ToDouble(drs_mdr[izz]["Amount"]); }
                                        if (amtx > 0)
                                        { dch = dch * amt / amtx; }
                                        else
                                        { dch = 0; }

                                    }

                                }
                                DateTime order_time;

                                order_time = System.Convert.ToDateTime(dro["PayTime"]);



                                // Every dinner invoice adds amount plus tip to the dinner grand
                                // total.
                                PayDataDinner[0] = PayDataDinner[0] + amt + tip;
                                switch (paytype)
                                {
                                    case 1:
                                        PayDataDinner[1] = PayDataDinner[1] + amt + tip;
                                        PayDataDinner[19] = PayDataDinner[19] + amt - dch + tip;
                                        PayDataDinner[13] = PayDataDinner[13] + tip;
                                        break;
                                    case 2:
                                        PayDataDinner[2] = PayDataDinner[2] + amt + tip;
                                        PayDataDinner[20] = PayDataDinner[20] + amt - dch + tip;
                                        PayDataDinner[14] = PayDataDinner[14] + tip;
                                        break;
                                    case 4:
                                        PayDataDinner[3] = PayDataDinner[3] + amt + tip;
                                        PayDataDinner[21] = PayDataDinner[21] + amt - dch + tip;
                                        PayDataDinner[15] = PayDataDinner[15] + tip;
                                        break;
                                    case 3:
                                        PayDataDinner[4] = PayDataDinner[4] + amt + tip;
                                        PayDataDinner[22] = PayDataDinner[22] + amt - dch + tip;
                                        PayDataDinner[16] = PayDataDinner[16] + tip;
                                        break;
                                    case 5:
                                        PayDataDinner[12] = PayDataDinner[12] + amt + tip;
                                        PayDataDinner[23] = PayDataDinner[23] + amt - dch + tip;
                                        PayDataDinner[17] = PayDataDinner[17] + tip;
                                        break;
                                    case 6:
                                        PayDataDinner[5] = PayDataDinner[5] + amt;
                                        break;
                                    case 7:
                                        PayDataDinner[6] = PayDataDinner[6] + amt;
                                        break;
                                    case 8:
                                        // A custom debit name keeps debit out of the card columns,
                                        // as in the lunch loop.
                                        if (CNN.config("DefinePaymrntTypeDebitNewName").Length > 0)
                                        {
                                            PayDataDinner[7] = PayDataDinner[7] + amt;
                                        }
                                        else
                                        {
                                            PayDataDinner[7] = PayDataDinner[7] + amt + tip;
                                            PayDataDinner[26] = PayDataDinner[26] + amt - dch + tip;
                                            PayDataDinner[27] = PayDataDinner[27] + tip;
                                        }
                                        break;
                                    case 9:
                                        PayDataDinner[8] = PayDataDinner[8] + amt;
                                        break;
                                    case 10:
                                        PayDataDinner[9] = PayDataDinner[9] + amt;
                                        break;
                                    case 11:
                                        PayDataDinner[10] = PayDataDinner[10] + amt;
                                        break;
                                    case 12:
                                        PayDataDinner[11] = PayDataDinner[11] + amt;
                                        break;
                                }


                                //---------------------------------------

                                ordertypesubtotal += amt;
                                zDinnerTip += tip;
                                if (System.Convert.ToInt32(dro["OrderID"]) != OID)
                                {
                                    ordertypenumber++;
                                    OID = System.Convert.ToInt32(dro["OrderID"]);
                                }
                                //-------------------------------------
                                string spayid = dro["unionpay"].ToString().Trim();
                                if (spayid.Length > 2)
                                {
                                    string[] OIDS = spayid.Split("|".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                                    if (OIDS.Length > 1)
                                    {
                                        int otype = Convert.ToInt32(dro["OrderType"]);
                                        for (int oii = 0; oii < OIDS.Length; oii++)
                                        {

                                            int oid = Convert.ToInt32(OIDS[oii]);
                                            int todayid = CNN.getTodaysID(oid);
                                            if (OIDS[oii].Trim() != dro["OrderID"].ToString().Trim())
                                            {
                                                int otype2 = CNN.getOrderType(oid);
                                                if (otype2 == System.Convert.ToInt32(OrderTypeDrs[i]["id"]))
                                                {
                                                    ordertypenumber++;
                                                }
                                            }

                                        }
                                    }
                                }

                                deliCha += dch;

                            }
                            if (ordertypesubtotal > 0.001)
                            {
                                if (!CNN.boolConfig("NoLunchDinnerOrderTypeReportInClosingReport"))
                                    ListBox1.Items.Add(Common.Globals.rdstr(banner, 14 - lennum) + " " + Common.Globals.rdstr(ordertypenumber.ToString(), 6) + " " + Common.Globals.StringFormat(ordertypesubtotal + zDinnerTip, "$0.00"));
                            }
                            PayDataDinner[24] = PayDataDinner[24] + deliCha;
                            PayDataDinner[18] = PayDataDinner[18] + zDinnerTip;

                        }
                        if (!CNN.boolConfig("NoLunchDinnerOrderTypeReportInClosingReport")) ListBox1.Items.Add("------------------------------------");
                        // As in lunch, the count here is the dinner table's invoice row count.
                        if (!CNN.boolConfig("NoLunchDinnerOrderTypeReportInClosingReport")) ListBox1.Items.Add(Common.Globals.rdstr("Total Orders", 14) + " " + Common.Globals.rdstr(invorderdataDinner.Rows.Count.ToString(), 6) + " " + Common.Globals.StringFormat(PayDataDinner[0], "$0.00"));
                        if (!CNN.boolConfig("NoLunchDinnerOrderTypeReportInClosingReport")) ListBox1.Items.Add("");
                    }

                    // This heading marks the start of the full-range lines that follow.
                    if (!CNN.boolConfig("NoLunchDinnerOrderTypeReportInClosingReport")) ListBox1.Items.Add("Total Sales:");
                }


                
                // The full-range header prints whether or not the split ran.
                ListBox1.Items.Add("Order Type     Items  Total");


                // These fields keep their values between runs, so they are reset before the main
                // loop adds to them.
                tax4credit = 0;
                tax4cash = 0;
                morePayType = false;

                // The main loop walks all paid invoices by order type, adds into PayData, sums the
                // credit and cash tax, and lowers ordertl for repeated orders.
                for (int i = 0; i < OrderTypeDrs.Length; i++)
                {
                    DataView dv = new DataView(mydatatable);
                    dv.RowFilter = "ordertype =" + OrderTypeDrs[i]["id"].ToString();
                    string banner = CNN.OrdertypeName(System.Convert.ToInt32(OrderTypeDrs[i]["id"]));
                    int lennum = Common.Globals.ChineseNum(banner);

                    double ordertypesubtotal = 0;
                    double zTotalTip = 0;
                    double deliCha = 0;

                    int ordertypenumber = 0, OID = 0;
                    int re;
                    for (re = 0; re < dv.Count; re++)
                    {
                        DataRowView dro = dv[re];
                        double amt = System.Convert.ToDouble(dro["Amount"]);
                        double tip = System.Convert.ToDouble(dro["tip"]);
                        if (CNN.boolConfig("AllReportNoCountTip"))
                        {
                            tip = 0;
                        }
                        int paytype = System.Convert.ToInt32(dro["PaymentType"]);
                        double dch;
                        dch = 0;
                        if (System.Convert.ToInt32(OrderTypeDrs[i]["id"]) == 0)
                        {
                            dch = System.Convert.ToDouble(dro["dcharge"]);

                            DataRow[] drs_mdr = mydatatable.Select(" OrderID=" + System.Convert.ToInt32(dro["OrderID"]));
                            if (drs_mdr.Length > 1)
                            {
                                double amtx = 0;
                                for (int izz = 0; izz < drs_mdr.Length; izz++)
                                { amtx = amtx + System.Convert.ToDouble(drs_mdr[izz]["Amount"]); }
                                if (amtx > 0)
                                { dch = dch * amt / amtx; }
                                else
                                { dch = 0; }

                            }

                        }
                        DateTime order_time;

                        order_time = System.Convert.ToDateTime(dro["PayTime"]);



                        // The grand total includes tips, so it differs from the sum of order
                        // subtotals.
                        PayData[0] = PayData[0] + amt + tip;

                        DataRow[] ds;
                            // ds holds every invoice of this order within the range. Its length
                            // decides between full and shared tax, and ds[0] supplies the order's
                            // Tax and paidamount, which come from the join and repeat on every row
                            // of the order.
                            ds = mydatatable.Select(" OrderID=" + System.Convert.ToInt32(dro["OrderID"]));
                

                        switch (paytype)
                        {
                            case 1:
                                PayData[1] = PayData[1] + amt + tip;
                                PayData[19] = PayData[19] + amt - dch + tip;
                                PayData[13] = PayData[13] + tip;
                                // Tax comes from the order row. An order paid in one invoice adds
                                // its full tax; otherwise tax is shared by the invoice's share of
                                // paidamount. Example: tax 8, paidamount 100, invoice 25 adds 2.
                                if (ds.Length == 1)
                                {
                                    tax4credit = tax4credit + System.Convert.ToDouble(ds[0]["Tax"]) ;
                                }
                                else
                                {
                                    tax4credit = tax4credit + (System.Convert.ToDouble(ds[0]["Tax"]) * ((amt + tip) / System.Convert.ToDouble(ds[0]["paidamount"])));
                                }
                                break;
                            case 2:
                                PayData[2] = PayData[2] + amt + tip;
                                PayData[20] = PayData[20] + amt - dch + tip;
                                PayData[14] = PayData[14] + tip;
                                 if (ds.Length == 1)
                                {
                                    tax4credit = tax4credit + System.Convert.ToDouble(ds[0]["Tax"]) ;
                                }
                                else
                                {
                                    tax4credit = tax4credit + (System.Convert.ToDouble(ds[0]["Tax"]) * ((amt + tip) / System.Convert.ToDouble(ds[0]["paidamount"])));
                                }
                                break;
                            case 4:
                                PayData[3] = PayData[3] + amt + tip;
                                PayData[21] = PayData[21] + amt - dch + tip;
                                PayData[15] = PayData[15] + tip;
                                 if (ds.Length == 1)
                                {
                                    tax4credit = tax4credit + System.Convert.ToDouble(ds[0]["Tax"]) ;
                                }
                                else
                                {
                                    tax4credit = tax4credit + (System.Convert.ToDouble(ds[0]["Tax"]) * ((amt + tip) / System.Convert.ToDouble(ds[0]["paidamount"])));
                                }
                                break;
                            case 3:
                                PayData[4] = PayData[4] + amt + tip;
                                PayData[22] = PayData[22] + amt - dch + tip;
                                PayData[16] = PayData[16] + tip;
                                if (ds.Length == 1)
                                {
                                    tax4credit = tax4credit + System.Convert.ToDouble(ds[0]["Tax"]) ;
                                }
                                else
                                {
                                    tax4credit = tax4credit + (System.Convert.ToDouble(ds[0]["Tax"]) * ((amt + tip) / System.Convert.ToDouble(ds[0]["paidamount"])));
                                }
                                break;
                            case 5:
                                PayData[12] = PayData[12] + amt + tip;
                                PayData[23] = PayData[23] + amt - dch + tip;
                                PayData[17] = PayData[17] + tip;
                                if (ds.Length == 1)
                                {
                                    // Cash tax uses the same full or shared rule but goes to
                                    // tax4cash, which ReportPayTypeTax subtracts from the cash
                                    // total.
                                    tax4cash = tax4cash + System.Convert.ToDouble(ds[0]["Tax"]) ;
                                }
                                else
                                {
                                    tax4cash = tax4cash + (System.Convert.ToDouble(ds[0]["Tax"]) * ((amt + tip) / System.Convert.ToDouble(ds[0]["paidamount"])));
                                }
                                 // A missing or unreadable isDeliAcct column is ignored, so that
                                 // invoice is just left out of slot 25.
                                 try
                                 {
                                     if (!CNN.GetBoolean(dro["isDeliAcct"]))
                                     {
                                         PayData[25] += amt + tip;
                                     }
                                 }
                                 catch
                                 { }
                                break;
                            case 6:
                                // Types 6 to 12 set morePayType, and type 8 sets it too even when
                                // debit is counted as a card.
                                morePayType = true;
                                PayData[5] = PayData[5] + amt;
                                break;
                            case 7:
                                morePayType = true;
                                PayData[6] = PayData[6] + amt;
                                break;
                            case 8:
                                  
                                // A renamed debit adds only its amount and no tax to tax4credit,
                                // matching its removal from the card total.
                                if (CNN.config("DefinePaymrntTypeDebitNewName").Length > 0)
                                {
                                    PayData[7] = PayData[7] + amt;
                                }
                                else
                                {
                                    PayData[7] = PayData[7] + amt + tip;
                                    PayData[26] = PayData[26] + amt - dch + tip;
                                    PayData[27] = PayData[27] + tip;
                                    if (ds.Length == 1)
                                    {
                                        tax4credit = tax4credit + System.Convert.ToDouble(ds[0]["Tax"]) ;
                                    }
                                    else
                                    {
                                        tax4credit = tax4credit + (System.Convert.ToDouble(ds[0]["Tax"]) * ((amt + tip) / System.Convert.ToDouble(ds[0]["paidamount"])));
                                    }
                                }
                                // Set after either debit branch, so any debit payment turns on
                                // morePayType.
                                morePayType = true;
                                break;
                            case 9:
                                morePayType = true;
                                PayData[8] = PayData[8] + amt;
                                break;
                            case 10:
                                morePayType = true;
                                PayData[9] = PayData[9] + amt;
                                break;
                            case 11:
                                morePayType = true;
                                PayData[10] = PayData[10] + amt;
                                break;
                            case 12:
                                morePayType = true;
                                PayData[11] = PayData[11] + amt;
                                break;
                        }


                        //---------------------------------------

                        ordertypesubtotal += amt;
                        zTotalTip += tip;

                        //---------------------------------------
                        string spayid = dro["unionpay"].ToString().Trim();
                        if (spayid.Length > 2)
                        {
                            string[] OIDS = spayid.Split("|".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                            if (OIDS.Length > 1)
                            {
                                int otype = Convert.ToInt32(dro["OrderType"]);
                                for (int i23 = 0; i23 < OIDS.Length; i23++)
                                {
                                    int oid = Convert.ToInt32(OIDS[i23]);
                                    int todayid = CNN.getTodaysID(oid);
                                    if (OIDS[i23].Trim() != dro["OrderID"].ToString().Trim())
                                    {
                                        int otype2 = CNN.getOrderType(oid);
                                        if (otype2 == System.Convert.ToInt32(OrderTypeDrs[i]["id"]))
                                        {
                                            ordertypenumber++;
                                        }
                                    }

                                }
                            }
                        }

                        // A repeat of the same OrderID in the ordered rows is an extra invoice, so
                        // ordertl goes down by one to keep the order count distinct.
                        if (System.Convert.ToInt32(dro["OrderID"]) != OID)
                        {
                            ordertypenumber++;
                            OID = System.Convert.ToInt32(dro["OrderID"]);
                        }
                        else
                            ordertl--;

                        //---------------------------------------
                        deliCha += dch;
                    }
                    if (ordertypesubtotal > 0.001)
                    {
                        // Types whose subtotal is 0.001 or less get no line here, but their tips
                        // and delivery charges were already added to the totals.
                        ListBox1.Items.Add(Common.Globals.rdstr(banner, 14 - lennum) + " " + Common.Globals.rdstr(ordertypenumber.ToString(), 6) + " " + Common.Globals.StringFormat(ordertypesubtotal + zTotalTip, "$0.00"));
                    }
                    PayData[24] = PayData[24] + deliCha;
                    PayData[18] = PayData[18] + zTotalTip;


                }
                ListBox1.Items.Add("------------------------------------");
                // Unlike the half totals, the count here is ordertl, the distinct order count
                // after repeats were taken off.
                ListBox1.Items.Add(Common.Globals.rdstr("Total Orders", 14) + " " + Common.Globals.rdstr(ordertl.ToString(), 6) + " " + Common.Globals.StringFormat(PayData[0], "$0.00"));
                ListBox1.Items.Add("");
                ListBox1.Items.Add("");


                // The payment-type section repeats the date heading and then prints each half and
                // the full range through ReportPayment.
                ListBox1.Items.Add("    REPORT BY PAYMENTTYPE");
                if (palToday.Visible)
                    ListBox1.Items.Add("          " + now.Month + "/" + now.Day + "/" + now.Year);
                else
                {
                    if (startdate.Month == enddate.Month && startdate.Day == enddate.Day - 1 && startdate.Year == enddate.Year)
                        ListBox1.Items.Add("          " + startdate.Month + "/" + startdate.Day + "/" + startdate.Year);
                    else
                        ListBox1.Items.Add("    " + startdate.Month + "/" + startdate.Day + "/" + startdate.Year + " -- " + enddate.AddDays(-1).Date.ToString("MM/dd/yyyy").Replace("-", "/"));

                }
                ListBox1.Items.Add("");



                // Each half prints only if its table has rows, and "Total Sales:" is printed
                // whenever the split is on.
                if (sMidHour != "")
                {
                    if (invorderdataLunch.Rows.Count > 0)
                    {
                        ListBox1.Items.Add("Lunch Sales:");
                        ReportPayment(PayDataLunch);
                        ListBox1.Items.Add("");
                        
                    }
                    if (invorderdataDinner.Rows.Count > 0)
                    {
                        ListBox1.Items.Add("Dinner Sales:");
                        ReportPayment(PayDataDinner);
                        ListBox1.Items.Add("");

                    }
                    ListBox1.Items.Add("Total Sales:");
                }

                // tssd is the card total; debit counts as card only when it has no custom name.
                double tssd ;
                if(CNN.config("DefinePaymrntTypeDebitNewName").Length>0)
                { tssd = PayData[1] + PayData[2] + PayData[3] + PayData[4]; }
                else
                { tssd = PayData[1] + PayData[2] + PayData[3] + PayData[4] + PayData[7]; }              
                // The full-range breakdown follows the half breakdowns or stands alone when there
                // is no split.
                ReportPayment(PayData);
                // The cashier machine section reads mydatatable, so it reflects the same paid
                // invoices as the main loop.
                if (chShowCashDrawerHost.Checked)
                {
                    Current_Cashier_Machine_Report();
                }
               
                double TotalSS = 0;
                try
                {
                    TotalSS = System.Convert.ToDouble(sumOrders.Rows[0]["SumSubTotal"]);
                }
                catch
                { }

                double TotalT = 0;
                try
                {
                    // Order tax from the orders query. It is used for net sales, the tax line and
                    // the "Other Dishs" leftover in the section report.
                    TotalT = System.Convert.ToDouble(sumOrders.Rows[0]["SumTax"]);
                }
                catch
                { }

                double TotalD = 0;
                try
                {
                    TotalD = System.Convert.ToDouble(sumOrders.Rows[0]["SumDiscount"]);
                }
                catch
                { }
                // Must come after the main loop, because it reads tax4credit, tax4cash and
                // morePayType as the loop left them.
                ReportPayTypeTax(PayData,TotalT);
                // Repaints the form before the slower section report queries run.
                this.Refresh();
                // The order tax total is passed in so the section report can print the tax not
                // matched to any section rate.
                ReportBySection(TotalT);
                /**************Paid Out************/

                ListBox1.Items.Add("");
                ListBox1.Items.Add("");
                ListBox1.Items.Add("        PAID OUT REPORT");
                if (palToday.Visible)
                    ListBox1.Items.Add("          " + now.Month + "/" + now.Day + "/" + now.Year);
                else
                {
                    if (startdate.Month == enddate.Month && startdate.Day == enddate.Day - 1 && startdate.Year == enddate.Year)
                        ListBox1.Items.Add("          " + startdate.Month + "/" + startdate.Day + "/" + startdate.Year);
                    else
                        ListBox1.Items.Add("    " + startdate.Month + "/" + startdate.Day + "/" + startdate.Year + " -- " + enddate.AddDays(-1).Date.ToString("MM/dd/yyyy").Replace("-", "/"));

                }
                ListBox1.Items.Add("");

                // Start and next-day cash print only for a single day; for ranges the net cash
                // figures come from the summed closereport rows.
                if (startdate.Month == enddate.Month && startdate.Day == enddate.Day - 1 && startdate.Year == enddate.Year || palToday.Visible)
                {
                    // Thresholds of 0.009 hide lines that would round to $0.00.
                    if (dStartAmount > 0.009) ListBox1.Items.Add(Common.Globals.rdstr("Cash start amount:", 22) + Common.Globals.StringFormat(dStartAmount, "$0.00"));
                    if (ssTotal > 0.009) ListBox1.Items.Add(Common.Globals.rdstr("Cash start next day:", 22) + Common.Globals.StringFormat(ssTotal, "$0.00"));
                    // A draw total of 0, including a blank or non-numeric box, hides this line and
                    // also switches the net cash lines below to the estimate.
                    if (totalCashDrawAmt > 0) ListBox1.Items.Add(Common.Globals.rdstr("Cash Draw Total: ", 22) + Common.Globals.StringFormat(totalCashDrawAmt, "$0.00"));
                    ListBox1.Items.Add("");

                }


                // Cash from sale is cash taken plus net cash gift card sales, less delivery
                // charges, all tips and cash paid out. Example: 500 cash + 20 gift − 10 delivery −
                // 30 tips − 40 payout = 440.
                zz = (PayData[12] + (sumGiftCardSaleCash - sumGiftCardRefoundCash) - PayData[24] - PayData[18]) - myCashPayout;

                // Printed in both modes. It uses only this run's sales and payouts, not saved
                // values.
                ListBox1.Items.Add(Common.Globals.rdstr("Cash from Sale: ", 22) + Common.Globals.StringFormat(zz, "$0.00"));
                ListBox1.Items.Add("(= total cash sales  - paid out)");
                // Single-day and today reports compute net cash here, while ranges use the sums
                // from drawat.
                if (startdate.Month == enddate.Month && startdate.Day == enddate.Day - 1 && startdate.Year == enddate.Year || palToday.Visible)
                {
                    if (totalCashDrawAmt > 0)
                    {
                        // Example: cash from sale 440, start 200, next-day 150 gives Net Cash 490;
                        // draw 700 less next-day 150 gives Net Cash On Hand 550.
                        ListBox1.Items.Add(Common.Globals.rdstr("Net Cash:", 22) + Common.Globals.StringFormat(zz + dStartAmount - ssTotal, "$0.00"));
                        ListBox1.Items.Add("(= Cash from Sale+Cash start amount-Next day cash start)");
                        ListBox1.Items.Add(Common.Globals.rdstr("Net Cash On Hand:", 22) + Common.Globals.StringFormat(totalCashDrawAmt - ssTotal, "$0.00"));
                        ListBox1.Items.Add("(= Cash draw total - next day cash start)");

                    }
                    else
                    {
                        // Without a counted drawer total, on-hand cash is estimated from sales and
                        // the start amounts.
                        ListBox1.Items.Add(Common.Globals.rdstr("Net Cash On Hand::", 22) + Common.Globals.StringFormat(zz + dStartAmount - ssTotal, "$0.00"));
                        ListBox1.Items.Add("(= Cash from Sale+Cash start amount-Next day cash start)");
                    }
                }
                else
                {
                    // The range figures come from the summed closereport rows; null sums throw in
                    // the conversion and the catch skips that line.
                    if (drawat.Rows.Count > 0)
                    {
                        try
                        {
                            ListBox1.Items.Add(Common.Globals.rdstr("Net Cash:", 22) + Common.Globals.StringFormat(System.Convert.ToDouble(drawat.Rows[0]["sumNetCash"]), "$0.00"));
                            ListBox1.Items.Add("(= Cash from Sale+Cash start amount-Next day cash start)");
                        }
                        catch
                        { }
                        try
                        {
                            ListBox1.Items.Add(Common.Globals.rdstr("Net Cash On Hand:", 22) + Common.Globals.StringFormat(System.Convert.ToDouble(drawat.Rows[0]["CashOnHand"]), "$0.00"));
                            ListBox1.Items.Add("(= Cash draw total - next day cash start)");
                        }
                        catch
                        { }
                    }
                }

       
                ListBox1.Items.Add("");



                // Discrepancy is drawer count less opening cash less cash from sale. Example: 700
                // − 200 − 440 = 60. In period mode it is replaced by the saved value or the summed
                // range.
                dDiscrepancy = totalCashDrawAmt - dStartAmount - zz;
                if (!palToday.Visible)
                {
                    // A single day chosen in period mode shows the discrepancy saved for that day
                    // rather than one computed from its values.
                    if (startdate.Month == enddate.Month && startdate.Day == enddate.Day - 1 && startdate.Year == enddate.Year)
                    {
                        strsql = "select Discrepancy from closereport  where ReportDate = " + CNN.GetDateStrNoTime(now);
                        myDBC.readfill(myDBC.Mysqlconn, ref dDiscrepancy, strsql);
                    }
                    else
                    {
                        dDiscrepancy = 0;
                        if (drawat.Rows.Count > 0)
                        {
                            try
                            {
                                // The summed discrepancy over the range; when the sum is null, the
                                // catch keeps 0.
                                dDiscrepancy = System.Convert.ToDouble(drawat.Rows[0]["sumDisc"]);
                            }
                            catch
                            { }
                        }
                    }
                }



                // The discrepancy printed is the one computed or read above, and in today mode the
                // same value is saved below.
                ListBox1.Items.Add(Common.Globals.rdstr(">>DISCREPANCY:", 22) + "$" + Common.Globals.StringFormat(dDiscrepancy, "0.00"));
                ListBox1.Items.Add("");
                      
                staffid = CNN.adminID;

                if (!palToday.Visible)
                {
                    strsql = "select staffID from closereport  where ReportDate = " + CNN.GetDateStrNoTime(now);
                    // In period mode this shows who saved the day's close, read from closereport.
                    myDBC.readfill(myDBC.Mysqlconn, ref staffid, strsql);

                }


                // CNN.getWaiterName turns the staff id into the printed name.
                ListBox1.Items.Add(Common.Globals.rdstr("INSPECTED BY", 22) + CNN.getWaiterName(staffid));

                ListBox1.Items.Add("");
                // Net sales is gross payments less order tax plus net gift card sales.
                ListBox1.Items.Add(Common.Globals.rdstr("Net SALES: ", 22) + Common.Globals.StringFormat(PayData[0] - TotalT + (sumGiftCardSale - sumGiftCardRefound), "$0.00"));
                // Gift card lines print only when GiftCardVersion is above 0, gift cards are not
                // limited to payment use, and there was any sale or refund.
                if (CNN.intConfig("GiftCardVersion") > 0 && !CNN.boolConfig("EnableGiftCardForPaymentTypeOnly") && (sumGiftCardSale > 0 || sumGiftCardRefound > 0))
                {
                    ListBox1.Items.Add(Common.Globals.rdstr("Gift: ", 22) + Common.Globals.StringFormat(sumGiftCardSale - sumGiftCardRefound, "$0.00"));
                    if (sumGiftCardSale > 0)
                    {
                        ListBox1.Items.Add(Common.Globals.rdstr("     Gift Sale:", 20) + Common.Globals.StringFormat(sumGiftCardSale, "$0.00"));
                    }
                    if (sumGiftCardRefound > 0)
                    {
                        ListBox1.Items.Add(Common.Globals.rdstr("     Gift Refound:", 20) + Common.Globals.StringFormat(sumGiftCardRefound, "$0.00"));
                    }
					if (sumGiftCardSale > 0)
					{
						ListBox1.Items.Add(Common.Globals.rdstr("     Sale By Cash:", 20) + Common.Globals.StringFormat(sumGiftCardSaleCash, "$0.00"));
					}
					if (sumGiftCardRefound > 0)
					{
						ListBox1.Items.Add(Common.Globals.rdstr("     Refound By Cash:", 20) + Common.Globals.StringFormat(sumGiftCardRefoundCash, "$0.00"));
					}
                }
                ListBox1.Items.Add(Common.Globals.rdstr("Tax: ", 22) + Common.Globals.StringFormat(TotalT, "$0.00"));
                // Gross is all invoice payments with tips plus net gift card sales. Example: 1000
                // paid and 20 net gift gives 1020.
                ListBox1.Items.Add(Common.Globals.rdstr("Total GROSS SALES:", 22) + Common.Globals.StringFormat(PayData[0] + (sumGiftCardSale - sumGiftCardRefound), "$0.00"));
                // Paid outs are cash payouts plus delivery charges, all tips and cash gift
                // refunds. Example: 40 + 10 + 30 + 5 = 85.
                ListBox1.Items.Add(Common.Globals.rdstr("Total PAID OUTS:", 22) + Common.Globals.StringFormat(myCashPayout + PayData[24] + PayData[18] + sumGiftCardRefoundCash, "$0.00"));
                // Example: 1000 paid, 80 tax, payouts 40, delivery 10, tips 30 and 20 net gift
                // give 1000 − 80 − 80 + 20 = 860.
                ListBox1.Items.Add(Common.Globals.rdstr("NET RECEIPTS: ", 22) + Common.Globals.StringFormat(PayData[0] - TotalT - (myCashPayout + PayData[24] + PayData[18]) + (sumGiftCardSale - sumGiftCardRefound), "$0.00"));

                // ReportTotalDishForCataID lists "|"-separated menu category ids, each printed
                // with its dish total.
                if (CNN.config("ReportTotalDishForCataID").Length > 0)
                {
                    string[] TotalDishForCataID = CNN.config("ReportTotalDishForCataID").Split("|".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                    if (TotalDishForCataID.Length > 0)
                        ReportByMenuCatagoryID(TotalDishForCataID);
                }
                ListBox1.Items.Add(""); 
     
                // Repeats the card total worked out before ReportPayment ran.
                ListBox1.Items.Add(Common.Globals.rdstr("Total Credit Payment: ", 22) + Common.Globals.StringFormat(tssd, "$0.00"));

                ListBox1.Items.Add("");
                if (PayData[24] > 0.009) ListBox1.Items.Add(Common.Globals.rdstr("Total Deli Charge: ", 22) + Common.Globals.StringFormat(PayData[24], "$0.00"));
                if (PayData[18] > 0.009) ListBox1.Items.Add(Common.Globals.rdstr("Total Gratuity: ", 22) + Common.Globals.StringFormat(PayData[18], "$0.00"));
                if (myCashPayout > 0.009) ListBox1.Items.Add(Common.Globals.rdstr("Total Cash Pay Out:", 22) + Common.Globals.StringFormat(myCashPayout, "$0.00"));
                if (CNN.intConfig("GiftCardVersion") > 0 && !CNN.boolConfig("EnableGiftCardForPaymentTypeOnly") && sumGiftCardRefoundCash > 0)
                {
                    ListBox1.Items.Add(Common.Globals.rdstr("Gift Refound By Cash: ", 22) + Common.Globals.StringFormat(sumGiftCardRefoundCash, "$0.00"));
                }

                ListBox1.Items.Add("");
                // DisableDiscount hides the discount total but does not change any other figure.
                if (!CNN.boolConfig("DisableDiscount"))
                {
                    ListBox1.Items.Add(Common.Globals.rdstr("Total Discount: ", 22) + Common.Globals.StringFormat(TotalD, "$0.00"));
                }

                // OtherChargeText is both the switch and the label for the other-charge total.
                if (CNN.config("OtherChargeText").Length > 0)
                {
                    ListBox1.Items.Add("Total " + CNN.config("OtherChargeText") + ": " + Common.Globals.StringFormat(System.Convert.ToDouble(sumOrders.Rows[0]["SumOtherCharge"]), "$0.00"));
                }

            }

            // The void section depends only on the check box, so it prints even when there are no
            // paid invoices.
            if (chShowVoid.Checked)
            {
                ListBox1.Items.Add("");
                ListBox1.Items.Add("    Order Void Activites");
                if (palToday.Visible)
                    ListBox1.Items.Add("          " + now.Month + "/" + now.Day + "/" + now.Year);
                else
                {
                    if (startdate.Month == enddate.Month && startdate.Day == enddate.Day - 1 && startdate.Year == enddate.Year)
                        ListBox1.Items.Add("          " + startdate.Month + "/" + startdate.Day + "/" + startdate.Year);
                    else
                        ListBox1.Items.Add("    " + startdate.Month + "/" + startdate.Day + "/" + startdate.Year + " -- " + enddate.AddDays(-1).Date.ToString("MM/dd/yyyy").Replace("-", "/"));

                }

                // The paid void list reads the voidInvoice table filled at the start.
                if (voidInvoice.Rows.Count == 0)
                {
                    ListBox1.Items.Add("No Paid Voided.");

                }
                else
                {
                    ListBox1.Items.Add("");
                    // With RequiredPasswordForCashier the first column shows the cashier's name
                    // instead of the invoice number.
                    string sTitle = "Invoice# OrderID Amount PaymentType Paytime";
                    if (CNN.boolConfig("RequiredPasswordForCashier"))
                    {
                        sTitle = "Cashier# OrderID Amount PaymentType Paytime";
                    }
                    ListBox1.Items.Add(sTitle);
                    double voidTotal = 0;
                    for (int ii = 0; ii < voidInvoice.Rows.Count; ii++)
                    {
                        double amt = System.Convert.ToDouble(voidInvoice.Rows[ii]["Amount"]);
                        int paytype = System.Convert.ToInt32(voidInvoice.Rows[ii]["PaymentType"]);
                        DateTime order_time = System.Convert.ToDateTime(voidInvoice.Rows[ii]["PayTime"]);
                        string sInvNum = Common.Globals.rdstr(voidInvoice.Rows[ii]["InvoiceID"].ToString(), 7);
                        if (CNN.boolConfig("RequiredPasswordForCashier"))
                        {
                            try
                            {
                                // A missing or non-numeric CashierWaiterID lands in the catch and
                                // leaves the column as seven spaces.
                                sInvNum = Common.Globals.rdstr(CNN.getWaiterName(System.Convert.ToInt32( voidInvoice.Rows[ii]["CashierWaiterID"])), 7);
                            }
                            catch
                            {
                                sInvNum = "       ";
                            }
                        }
                        string sSubUserMark = "";

                        // Either SubOrderOldStyle setting adds the split marker from
                        // CNN.getSplitChr after the day's order number.
                        if (CNN.boolConfig("SubOrderOldStyle") || CNN.boolConfig("SubOrderOldStyleNum/Count"))
                        {
                            string spl = CNN.SplitFromList(System.Convert.ToInt32(voidInvoice.Rows[ii]["OrderID"]));
                            sSubUserMark = CNN.getSplitChr(System.Convert.ToInt32(voidInvoice.Rows[ii]["OrderID"]), spl);
                        }

                        // The id column widens from 4 to 7 when SubOrderOldStyleNum/Count is set.
                        int splNum = 4;
                        if (CNN.boolConfig("SubOrderOldStyleNum/Count"))
                            splNum = 7;
                        // NoShowTodaysID blanks the order number column completely.
                        string sTodaysID = "#" + voidInvoice.Rows[ii]["TodaysID"].ToString().Trim() + sSubUserMark;
                        if (CNN.boolConfig("NoShowTodaysID"))
                            sTodaysID = "";


                        // Columns are invoice or cashier, order number, amount, the payment name
                        // from CNN.hashpayment and the pay time in H:MM. Example: 9 hours and 5
                        // minutes prints "9:05".
                        string stmp = sInvNum + " " +
                            Common.Globals.rdstr(sTodaysID, splNum) + " $" + Common.Globals.rdstr(Common.Globals.StringFormat(amt, ".00"), 7) + " " + CNN.hashpayment[paytype] + " " +
                        order_time.Hour + ":" + (order_time.Minute > 9 ? order_time.Minute.ToString() : "0" + order_time.Minute.ToString());
                        ListBox1.Items.Add(stmp);
                        // Only amounts below 0.001 add to the voided total.
                        if (amt < 0.001)
                            voidTotal = voidTotal + amt;
                    }
                    ListBox1.Items.Add("------------------------------------");
                    ListBox1.Items.Add("Paid Voided Total: $" + Common.Globals.rdm(voidTotal).Trim());
                }

                ListBox1.Items.Add("");
                ListBox1.Items.Add("    Dishs Void Activites");
                if (palToday.Visible)
                    ListBox1.Items.Add("          " + now.Month + "/" + now.Day + "/" + now.Year);
                else
                {
                    if (startdate.Month == enddate.Month && startdate.Day == enddate.Day - 1 && startdate.Year == enddate.Year)
                        ListBox1.Items.Add("          " + startdate.Month + "/" + startdate.Day + "/" + startdate.Year);
                    else
                        ListBox1.Items.Add("    " + startdate.Month + "/" + startdate.Day + "/" + startdate.Year + " -- " + enddate.AddDays(-1).Date.ToString("MM/dd/yyyy").Replace("-", "/"));

                }

                // The dish list is shown when there are either deleted lines or voided invoices.
                // Only orders in voidDtl that have matching deleted lines produce entries.
                if (voidDtlDetail.Rows.Count == 0 && voidInvoice.Rows.Count == 0)
                {
                    ListBox1.Items.Add("No Dishes Void.");

                }
                else
                {
                    ListBox1.Items.Add("");
                    ListBox1.Items.Add("ID# Tables  Waiter OrderTime");

                    double DishTotal = 0;
                    for (int z1 = 0; z1 < voidDtl.Rows.Count; z1++)
                    {
                        // The deleted lines of this order are matched by orderid in the
                        // voidDtlDetail table.
                        DataRow[] drCurrentDetails = voidDtlDetail.Select("orderid =" + voidDtl.Rows[z1]["orderid"].ToString());
                        if (drCurrentDetails.Length > 0)
                        {

                            SpecialDetailTable = new DataTable();
                            // Add-on detail for the order is loaded into a fresh table and matched
                            // to each dish line by its index below.
                            CNN.GetSpecialDetailInfo(System.Convert.ToInt32(voidDtl.Rows[z1]["orderid"]), ref SpecialDetailTable);
                            int todayid = System.Convert.ToInt32(voidDtl.Rows[z1]["TodaysID"]);
                            string timestam = voidDtl.Rows[z1]["TimStamp"].ToString();
                            string tables = voidDtl.Rows[z1]["tables"].ToString();
                            DateTime order_time;
                            string waitername;
                            string operatee;
                            string stmp;
                            order_time = System.Convert.ToDateTime(timestam);
                            waitername = CNN.getWaiterName(System.Convert.ToInt32(voidDtl.Rows[z1]["WaiterID"])).Trim();
                            operatee = voidDtl.Rows[z1]["OperaterID"].ToString();

                            ListBox1.Items.Add("");
                            string sSubUserMark = "";

                            if (CNN.boolConfig("SubOrderOldStyle") || CNN.boolConfig("SubOrderOldStyleNum/Count"))
                            {
                                string spl = CNN.SplitFromList(System.Convert.ToInt32(voidDtl.Rows[z1]["OrderID"]));
                                sSubUserMark = CNN.getSplitChr(System.Convert.ToInt32(voidDtl.Rows[z1]["OrderID"]), spl);
                            }

                            int splNum = 4;
                            if (CNN.boolConfig("SubOrderOldStyleNum/Count"))
                                splNum = 7;
                            string sTodaysID = "#" + Common.Globals.rdstr(todayid.ToString().Trim() + sSubUserMark, splNum);
                            if (CNN.boolConfig("NoShowTodaysID"))
                                sTodaysID = "";

                            ListBox1.Items.Add(sTodaysID + " " + Common.Globals.rdstr(tables, 3) + " " + Common.Globals.rdstr(waitername, 6)
                                + " " + order_time.Hour + ":" + (order_time.Minute > 9 ? order_time.Minute.ToString() : "0" + order_time.Minute.ToString()));

                            // An empty OperaterID is skipped before Convert.ToInt32 runs, and only
                            // ids above -1 print an operator line.
                            if (operatee.Length > 0)
                            {
                                if (System.Convert.ToInt32(operatee) > -1)
                                {

                                    stmp = "#Void Operater:  " + CNN.getWaiterName(System.Convert.ToInt32(operatee));

                                    ListBox1.Items.Add(stmp);
                                }
                            }
                            double totals = 0;
                            foreach (DataRow dr in drCurrentDetails)
                            {
                                string sFilterz = "";
                                // CNN.getDishName fills sFilterz through the ref argument.
                                CNN.getDishName(dr["dishid"].ToString(),ref sFilterz);
                                if (sFilterz.Length > 1)
                                {
                                    // A dish name ending in ":" plus one character loses those two
                                    // characters before printing.
                                    if (sFilterz.Substring(sFilterz.Length - 2, 1) == ":")
                                        sFilterz = sFilterz.Substring(0, sFilterz.Length - 2);
                                }

                                string DishName = (dr["quantity"].ToString() + " x " + sFilterz).Trim();
                                // The dish price is quantity times dishprice; any fee on the line
                                // is not added here.
                                string DishPrice = Common.Globals.rdm(System.Convert.ToDouble(dr["quantity"]) * System.Convert.ToDouble(dr["dishprice"])).Trim();

                                // The name is padded so the price ends the line within 32 columns.
                                // Example: price "12.50" pads the name to 27 columns less its
                                // ChineseNum count.
                                ListBox1.Items.Add(" " + Common.Globals.rdstr(DishName, 32 - Common.Globals.ChineseNum(DishName) - DishPrice.Length) + " " + DishPrice);
                                totals = totals + System.Convert.ToDouble(dr["quantity"]) * System.Convert.ToDouble(dr["dishprice"]);


                                int indexs = System.Convert.ToInt32(dr["indexs"]);
                                // Add-ons belong to the dish line whose indexs equals their
                                // DishIDindex, and are listed in addid order.
                                DataRow[] drs = SpecialDetailTable.Select("DishIDindex=" + indexs, "addid");
                                double subtotal = 0;
                                for (int z2 = 0; z2 < drs.Length; z2++)
                                {
                                    int spId = System.Convert.ToInt32(drs[z2]["specialid"]);
                                    int methodID = System.Convert.ToInt32(drs[z2]["methodid"]);
                                    string specialName = "";
                                    CNN.getspecialname(spId, ref specialName, CNN.enLang);
                                    // Each add-on costs subfee times item, and the result is added
                                    // to the order's void total.
                                    subtotal = System.Convert.ToDouble(drs[z2]["subfee"]) * System.Convert.ToDouble(drs[z2]["item"]);

                                    ListBox1.Items.Add("    " + CNN.getSpecialMethod(methodID).Trim() + " " + specialName + " " + Common.Globals.rdm(subtotal));
                                    totals = totals + subtotal;
                                }
                                //-------------------------

                            }

                            stmp = "Void Total:  $" + Common.Globals.rdm(totals).Trim();
                            ListBox1.Items.Add(stmp);
                            // The grand void total is the sum of each order's dishes and add-ons.
                            DishTotal = DishTotal + totals;
                        }

                    }
                    ListBox1.Items.Add("------------------------------------");
                    ListBox1.Items.Add("Dishs Voided Total: $" + Common.Globals.rdm(DishTotal).Trim());

                }
            }



            // The unpaid section lists every order in zorderdtl by enabled order type, with amount
            // due, waiter and time.
            if (chShowUnPaid.Checked)
            {
    

                double totalAmountdue = 0;
                ListBox1.Items.Add("");
                ListBox1.Items.Add("    UnPaid Order Activites");
                if (palToday.Visible)
                    ListBox1.Items.Add("          " + now.Month + "/" + now.Day + "/" + now.Year);
                else
                {
                    if (startdate.Month == enddate.Month && startdate.Day == enddate.Day - 1 && startdate.Year == enddate.Year)
                        ListBox1.Items.Add("          " + startdate.Month + "/" + startdate.Day + "/" + startdate.Year);
                    else
                        ListBox1.Items.Add("    " + startdate.Month + "/" + startdate.Day + "/" + startdate.Year + " -- " + enddate.AddDays(-1).Date.ToString("MM/dd/yyyy").Replace("-", "/"));

                }

                if (zorderdtl.Rows.Count == 0)
                {
                    ListBox1.Items.Add("No UnPaid Orders.");

                }
                else
                {

                    ListBox1.Items.Add("");
                    ListBox1.Items.Add("ID# Tables AmountDue Waiter OrderTime");

                    // Orders of a type not in OrderTypeDrs are left out of this list, though they
                    // are still counted in the empty check above.
                    for (int i = 0; i < OrderTypeDrs.Length; i++)
                    {
                        DataView dv = new DataView(zorderdtl);
                        dv.RowFilter = "ordertype =" + OrderTypeDrs[i]["id"].ToString();
                        if (dv.Count > 0)
                        {
                            ListBox1.Items.Add("");
                            ListBox1.Items.Add("--- " + CNN.OrdertypeName(System.Convert.ToInt32(OrderTypeDrs[i]["id"])) + " ---");

                            // Type id 0 gets a "[Street]" marker, and its lines show a street
                            // token where other types show the table.
                            if (System.Convert.ToInt32(OrderTypeDrs[i]["id"]) == 0)
                            {
                                ListBox1.Items.Add("    [Street]");
                            }
                        }

                        double amtotal = 0;
                        double amtotal_discount = 0;
                        int totalid = 0;

                        int z;
                        for (z = 0; z < dv.Count; z++)
                        {
                            DataRowView dro = dv[z];

                            int todayid = System.Convert.ToInt32(dro["TodaysID"]);
                            string timestam = dro["TimStamp"].ToString();
                            string tables = dro["tables"].ToString();
                            DateTime order_time;
                            string waitername;
                            order_time = System.Convert.ToDateTime(dro["TimStamp"]);
                            int curstmer = System.Convert.ToInt32(dro["CustomerID"]);


                            double amt;
                            // Amount due is subtotal plus tax plus delivery charge, less discount
                            // and what has been paid.
                            amt = System.Convert.ToDouble(dro["subtotal"]) + System.Convert.ToDouble(dro["Tax"]) - System.Convert.ToDouble(dro["paidamount"]) - System.Convert.ToDouble(dro["discount"])
                                + System.Convert.ToDouble(dro["dcharge"]);
                            totalAmountdue = totalAmountdue + amt;
                            amtotal = amtotal + amt;

                            // This section names the waiter through CNN.getstaffname, while the
                            // void sections use CNN.getWaiterName.
                            waitername = CNN.getstaffname(System.Convert.ToInt32(dro["WaiterID"]));
                            string street = "";
                            // The street token is the first piece of the customer's address split
                            // on spaces and commas, in brackets. It is used only for type id 0
                            // orders that have a customer.
                            if (curstmer > 0 && System.Convert.ToInt32(OrderTypeDrs[i]["id"]) == 0)
                            {
                                street = "[" + CNN.CustomerAddr(curstmer).Split(" ,".ToCharArray())[0] + "]";
                            }


                            string sSubUserMark = "";

                            if (CNN.boolConfig("SubOrderOldStyle") || CNN.boolConfig("SubOrderOldStyleNum/Count"))
                            {
                                string spl = CNN.SplitFromList(System.Convert.ToInt32(dro["OrderID"]));
                                sSubUserMark = CNN.getSplitChr(System.Convert.ToInt32(dro["OrderID"]), spl);
                            }

                            int splNum = 4;
                            if (CNN.boolConfig("SubOrderOldStyleNum/Count"))
                                splNum = 7;
                            string sTodaysID = Common.Globals.rdstr("#" + todayid.ToString().Trim() + sSubUserMark, splNum);
                            if (CNN.boolConfig("NoShowTodaysID"))
                                sTodaysID = "";

                            string sQIEORDERW = sTodaysID + (System.Convert.ToInt32(OrderTypeDrs[i]["id"]) == 0 ? street : " " + Common.Globals.rdstr(tables, 3) + " ");
                            if (System.Convert.ToInt32(OrderTypeDrs[i]["id"]) == 0)
                            {
                                string sqEIORDERD = Common.Globals.rdm(amt).Trim();
                                // For type 0 the amount is right-aligned in 12 columns together
                                // with the street token. Example: a 4-character token and "36.20"
                                // get 3 spaces of padding.
                                if (sqEIORDERD.Trim().Length + street.Length < 12)
                                {
                                    sQIEORDERW = sQIEORDERW + Common.Globals.rdstr(" ", 12 - sqEIORDERD.Trim().Length - street.Length) + sqEIORDERD;
                                }
                                else
                                {
                                    sQIEORDERW = sQIEORDERW + sqEIORDERD;
                                }

                            }

                            else
                                sQIEORDERW = sQIEORDERW + Common.Globals.rdm(amt);

                            string stmp = sQIEORDERW + " " + Common.Globals.rdstr(waitername, 6)
                                + " " + order_time.Hour + ":" + (order_time.Minute > 9 ? order_time.Minute.ToString() : "0" + order_time.Minute.ToString()) + " "
                                + order_time.Month + "/" + order_time.Day;

                            ListBox1.Items.Add(stmp);
                            // totalid counts the orders listed for the type and is printed as
                            // "Items".
                            totalid++;


                            double discount = 0;
                            discount = System.Convert.ToDouble(dro["discount"]);
                            // Discounts above 0.001 get their own line and add to the type's
                            // discount total, which is already subtracted from the amount due.
                            if (discount > 0.001)
                            {
                                stmp = "Discount:" + Common.Globals.rdm(discount);
                                ListBox1.Items.Add(stmp);
                                amtotal_discount = amtotal_discount + discount;
                            }


                        }
                        // Each type's footer prints only when the type had orders.
                        if (dv.Count > 0)
                        {

                            ListBox1.Items.Add(Common.Globals.rdstr(CNN.OrdertypeName(System.Convert.ToInt32(OrderTypeDrs[i]["id"])), 11) + " Amount:" + Common.Globals.rdm(amtotal));
                            ListBox1.Items.Add(" Items:" + Common.Globals.rdstr(totalid.ToString(), 4) + " Discount:" + Common.Globals.rdm(amtotal_discount));


                        }




                    }
                    ListBox1.Items.Add("------------------------------------");
                    // The grand unpaid total covers every listed order across all types.
                    ListBox1.Items.Add("Total Unpaid Amount: " + Common.Globals.rdm(totalAmountdue));

                }
            }

            ListBox1.Items.Add(" ");
            // The end marker is always the last line, so the export and the print both end with
            // it.
            ListBox1.Items.Add("      END OF CLOSING REPORT");



            // Only today mode writes back: the closereport row for the business date is updated or
            // inserted with the cash values, discrepancy and current admin.
            if (palToday.Visible )
            {
                int ops = 0;
                // The row for the business date is counted first, to choose between updating it
                // and inserting a new one.
                strsql = "select count(*) as hasrec from closereport  where ReportDate = " + CNN.GetDateStrNoTime(now);
                myDBC.readfill(myDBC.Mysqlconn, ref ops, strsql);

                if (ops > 0)
                {
                    // Each today-mode run overwrites every cash column, so the values from the
                    // latest run are the ones kept.
                    strsql = "update closereport   " +
                            "   set CashDrawAmount=" + totalCashDrawAmt + ",CashStartAmount=" + dStartAmount + ",CashStartNextDay=" + ssTotal + ",Discrepancy=" + dDiscrepancy + ",staffID=" + CNN.adminID +
                            "   where ReportDate = " + CNN.GetDateStrNoTime(now);
                }
                else
                {
                    // Insert takes the same values when Load did not already create the row.
                    strsql = "insert into closereport  (ReportDate,CashDrawAmount,CashStartAmount,CashStartNextDay,Discrepancy,staffID) Values(" + CNN.GetDateStrNoTime(now) + "," +
                            totalCashDrawAmt + "," + dStartAmount + "," + ssTotal + "," + dDiscrepancy + "," + CNN.adminID + ")";

                }

                myDBC.UpdateDB(myDBC.Mysqlconn, strsql);


            }
            // Closes the connection opened at the top of the method; the section and category
            // helpers use connections of their own.
            myDBC.Mysqlconn.Close();
            myDBC.Mysqlconn.Dispose();
            myDBC = null;
        }


        /// <summary>
        /// Only an empty box blocks the report. Non-numeric text gets through and counts as 0 in
        /// GetReport.
        /// </summary>
        private void btConfirm_Click(object sender, System.EventArgs e)
        {
            if (txtCashDrawAmount.Text.Trim().Length == 0 )
            {
                frmShowMess f = new frmShowMess("Enter Cash Draw Amount. Please!", 5);
                f.ShowDialog();
                f.Dispose();
            }
            else
            GetReport();
        }

        /// <summary>
        /// Prints credit and cash totals with and without tax. It reads tax4credit, tax4cash and
        /// morePayType as GetReport's main loop left them, so it must run after that loop.
        /// </summary>
        private void ReportPayTypeTax(double[] Paydata,double TotalT)
        {
            // Card total from slots 1 to 4, with debit slot 7 added unless debit has a custom
            // name.
            double  tssds = Paydata[1] + Paydata[2] + Paydata[3] + Paydata[4];
            if (CNN.config("DefinePaymrntTypeDebitNewName").Length == 0)
            {
                tssds = Paydata[1] + Paydata[2] + Paydata[3] + Paydata[4] + Paydata[7];
            }

            double debitPayment = 0;
            // Adds every slot from 1 to 12 above 0.001, covering all payment types and cash, tips
            // included.
            for (int i = 1; i < 13; i++)
            {
                if (Paydata[i] > 0.001)
                {
                    debitPayment += Paydata[i];
                }
            }
            ListBox1.Items.Add("");
            ListBox1.Items.Add(Common.Globals.rdstr("Total Credit Payment: ", 22) + Common.Globals.StringFormat(tssds, "$0.00"));

            ListBox1.Items.Add(Common.Globals.rdstr("Total Cash Payment:", 22) + Common.Globals.StringFormat(Paydata[12], "$0.00"));
            
                ListBox1.Items.Add(Common.Globals.rdstr("Total (Include Tax):", 22) + Common.Globals.StringFormat(debitPayment, "$0.00"));
            
            // The order tax line appears only when a non-card, non-cash type was used, matching
            // the total choice below.
            if (morePayType)
            {
                ListBox1.Items.Add(Common.Globals.rdstr("Total Tax:", 22) + Common.Globals.StringFormat(TotalT, "$0.00"));
            }

            ListBox1.Items.Add("");
            // Example: card payments 300 with 24 card tax print 276.
            ListBox1.Items.Add(Common.Globals.rdstr("Total Credit (No Tax): ", 22) + Common.Globals.StringFormat(tssds - tax4credit, "$0.00"));
                ListBox1.Items.Add(Common.Globals.rdstr("Total Cash (No Tax): ", 22) + Common.Globals.StringFormat(Paydata[12] - tax4cash, "$0.00"));
            // With any non-card, non-cash type in use, total tax is taken from the orders;
            // otherwise it is the credit and cash tax counted per invoice.
            if (morePayType)
            {
                // Here the order tax total from the orders query is taken off the payment total.
                ListBox1.Items.Add(Common.Globals.rdstr("Total (No Tax):", 22) + Common.Globals.StringFormat(debitPayment - TotalT, "$0.00"));
            }
            else
            {
                ListBox1.Items.Add(Common.Globals.rdstr("Total (No Tax):", 22) + Common.Globals.StringFormat(debitPayment - tax4credit - tax4cash, "$0.00"));
            }
            // This line always uses the per-invoice tax, whichever total was chosen above.
            ListBox1.Items.Add(Common.Globals.rdstr("Total Credit&Cash Tax:", 22) + Common.Globals.StringFormat(tax4credit + tax4cash, "$0.00"));
        
        }

		/// <summary>
		/// Prints one PayData-style array as rows with amount including tips, tips, and amount less
		/// delivery charge. Card rows need more than 0.001, other types more than 0, while cash and
		/// total always print.
		/// </summary>
		private void ReportPayment(double[] Paydata)
		{

			// The header prints only when there is a grand total above 0.001.
			if (Paydata[0] > 0.001) ListBox1.Items.Add("PayType Amount Inc Tips No Deli Fee");
			if (Paydata[1] > 0.001) ListBox1.Items.Add(Common.Globals.rdstr("Visa: ", 8) + Common.Globals.rdstr(Common.Globals.StringFormat(Paydata[1], "0.00"),7)
                + "  " + Common.Globals.rdstr(Common.Globals.StringFormat(Paydata[13], "0.00"), 7) + "  " + Common.Globals.rdstr(Common.Globals.StringFormat(Paydata[19], "0.00"), 7));
			if (Paydata[2] > 0.001) ListBox1.Items.Add(Common.Globals.rdstr("Master: ", 8) + Common.Globals.rdstr(Common.Globals.StringFormat(Paydata[2], "0.00"),7)
                + "  " + Common.Globals.rdstr(Common.Globals.StringFormat(Paydata[14], "0.00"), 7) + "  " + Common.Globals.rdstr(Common.Globals.StringFormat(Paydata[20], "0.00"),7));
			if (Paydata[3] > 0.001) ListBox1.Items.Add(Common.Globals.rdstr("Discover: ", 8) + Common.Globals.rdstr(Common.Globals.StringFormat(Paydata[3], "0.00"),7)
                + "  " + Common.Globals.rdstr(Common.Globals.StringFormat(Paydata[15], "0.00"), 7) + "  " + Common.Globals.rdstr(Common.Globals.StringFormat(Paydata[21], "0.00"),7));
			if (Paydata[4] > 0.001) ListBox1.Items.Add(Common.Globals.rdstr("Am Ex: ", 8) + Common.Globals.rdstr(Common.Globals.StringFormat(Paydata[4], "0.00"),7)
                + "  " + Common.Globals.rdstr(Common.Globals.StringFormat(Paydata[16], "0.00"), 7) + "  " + Common.Globals.rdstr(Common.Globals.StringFormat(Paydata[22], "0.00"), 7));
			if (Paydata[5] > 0) ListBox1.Items.Add(Common.Globals.rdstr("Giftcard: ", 8) + Common.Globals.rdstr(Common.Globals.StringFormat(Paydata[5], "0.00"),7));
			if (Paydata[6] > 0) ListBox1.Items.Add(Common.Globals.rdstr("Check: ", 8) + Common.Globals.rdstr(Common.Globals.StringFormat(Paydata[6], "0.00"),7));
			// A renamed debit shows only its amount, since its tip and delivery-free slots were
			// never filled.
			if (Paydata[7] > 0)
            {
                if (CNN.config("DefinePaymrntTypeDebitNewName").Length > 0)
                {
                    ListBox1.Items.Add(Common.Globals.rdstr("A/Debit: ", 8) + Common.Globals.rdstr(Common.Globals.StringFormat(Paydata[7], "0.00"), 7));
                }
                else
                {
                    ListBox1.Items.Add(Common.Globals.rdstr("A/Debit: ", 8) + Common.Globals.rdstr(Common.Globals.StringFormat(Paydata[7], "0.00"), 7)
                    + "  " + Common.Globals.rdstr(Common.Globals.StringFormat(Paydata[27], "0.00"), 7) + "  " + Common.Globals.rdstr(Common.Globals.StringFormat(Paydata[26], "0.00"), 7));
                }
            }

			if (Paydata[8] > 0) ListBox1.Items.Add(Common.Globals.rdstr("Diners C: ", 8) + Common.Globals.rdstr(Common.Globals.StringFormat(Paydata[8], "0.00"),7));
			if (Paydata[9] > 0) ListBox1.Items.Add(Common.Globals.rdstr("Complim: ", 8) + Common.Globals.rdstr(Common.Globals.StringFormat(Paydata[9], "0.00"),7));
			if (Paydata[10] > 0) ListBox1.Items.Add(Common.Globals.rdstr("Carte B: ", 8) + Common.Globals.rdstr(Common.Globals.StringFormat(Paydata[10], "0.00"),7));
			if (Paydata[11] > 0) ListBox1.Items.Add(Common.Globals.rdstr("House Acct: ", 8) + Common.Globals.rdstr(Common.Globals.StringFormat(Paydata[11], "0.00"),7));
			// The cash line prints even at 0.00, as the starting point for drawer checks.
			ListBox1.Items.Add(Common.Globals.rdstr("Cash: ", 8) + Common.Globals.rdstr(Common.Globals.StringFormat(Paydata[12], "0.00"),7)
                + "  " + Common.Globals.rdstr(Common.Globals.StringFormat(Paydata[17], "0.00"),7) + "  " + Common.Globals.rdstr(Common.Globals.StringFormat(Paydata[23], "0.00"),7));
			ListBox1.Items.Add("------------------------------------");
			// The total row's tip column is slot 18, and its last column is slot 0 less slot 24.
			// Example: 1000 total with 10 delivery shows 990.
			ListBox1.Items.Add(Common.Globals.rdstr("Total: ", 8) + Common.Globals.rdstr(Common.Globals.StringFormat(Paydata[0], "0.00"),7)
                + "  " + Common.Globals.rdstr(Common.Globals.StringFormat(Paydata[18], "0.00"),7) + "  " + Common.Globals.rdstr(Common.Globals.StringFormat(Paydata[0]-Paydata[24], "0.00"),7));
            // The non-delivery cash line prints only when it is above 0 and differs from total
            // cash.
            if (Paydata[25] > 0 && Paydata[25] != Paydata[12])
            {
                ListBox1.Items.Add("");
                ListBox1.Items.Add("Cash(Not Delivery Account): " + Common.Globals.StringFormat(Paydata[25], "0.00"));
            }
		}



        /// <summary>
        /// Builds a section report from one grouped query: sub-items counted under their parent's
        /// category, top-level dishes with a category, and one fixed submenu id with category 0,
        /// each mapped to a section through menucatagory.section. Dish value is (dishprice + fee)
        /// times quantity on lines that are not deleted, from orders that are paid or have any
        /// payment.
        /// </summary>
        public void ReportBySection2(double ssTax)
        {
            MyDBC myDBC = new MyDBC();
            string strsql;

            // The alias s2 is the sold sub-item, and its parent row in submenu supplies the
            // category.
            strsql = 
                "SELECT enname as ename,cncatagoryname as cname, sum((dishprice+fee) * quantity) as subtotal1,"+
                "sum(quantity) as quantitiy1 ,submenu.MenuCatagoryID,menucatagory.section FROM  orderdetails,submenu,orders,menucatagory, submenu  s2 where "+
               " menucatagory.MenuCatagoryID=submenu.MenuCatagoryID and   orderdetails.DishID=s2.submenuid and orders.OrderID=orderdetails.OrderID " +
               " and timstamp>=" + st + "  and (orders.paystatus =1 or orders.paidamount >0 )  and timstamp<" + et +                
               " and s2.parentid <>0 and s2.parentid = submenu.submenuid  and  orderdetails.deleted =0  group by MenuCatagoryID ";
            if (isHistory)
            {
                strsql =
                    "SELECT enname as ename,cncatagoryname as cname, sum((dishprice+fee) * quantity) as subtotal1," +
                    "sum(quantity) as quantitiy1 ,submenu.MenuCatagoryID,menucatagory.section FROM   orderdetailshistory,submenu,ordersHistory,menucatagory, submenu  s2 where " +
                   " menucatagory.MenuCatagoryID=submenu.MenuCatagoryID and    orderdetailshistory.DishID=s2.submenuid and  ordershistory.OrderID=orderdetailsHistory.OrderID " +
                   " and timstamp>=" + st + "  and (ordersHistory.paystatus =1 or  ordershistory.paidamount >0 )  and timstamp<" + et +
                   " and s2.parentid <>0 and s2.parentid = submenu.submenuid  and   orderdetailshistory.deleted =0  group by MenuCatagoryID ";
            }

            // Top-level dishes, where parentid is 0 and the category is not 0.
            string union1 = "SELECT enname as ename,cncatagoryname as cname, sum((dishprice+fee) * quantity) as subtotal1," +
                "sum(quantity) as quantitiy1 ,submenu.MenuCatagoryID,menucatagory.section FROM  orderdetails,submenu,orders,menucatagory where " +
              " menucatagory.MenuCatagoryID=submenu.MenuCatagoryID and   orderdetails.DishID=submenu.submenuid and orders.OrderID=orderdetails.OrderID " +
              " and timstamp>=" + st + "  and (orders.paystatus =1 or orders.paidamount >0 )  and timstamp<" + et + " and submenu.parentid =0 and submenu.MenuCatagoryID <>0 " +
               "and  orderdetails.deleted =0  group by MenuCatagoryID ";
            if (isHistory)
            {
                union1 = "SELECT enname as ename,cncatagoryname as cname, sum((dishprice+fee) * quantity) as subtotal1," +
                    "sum(quantity) as quantitiy1 ,submenu.MenuCatagoryID,menucatagory.section FROM   orderdetailshistory,submenu,ordersHistory,menucatagory where " +
                  " menucatagory.MenuCatagoryID=submenu.MenuCatagoryID and    orderdetailshistory.DishID=submenu.submenuid and  ordershistory.OrderID=orderdetailsHistory.OrderID " +
                  " and timstamp>=" + st + "  and (ordersHistory.paystatus =1 or  ordershistory.paidamount >0 )  and timstamp<" + et + " and submenu.parentid =0 and submenu.MenuCatagoryID <>0 " +
                   "and   orderdetailshistory.deleted =0  group by MenuCatagoryID ";
            }

            // The literal "Quick Cahier" names these rows, which are taken from submenu id 999999
            // with category 0.
            string union2 = "SELECT " +  '"' + "Quick Cahier" + '"' + " as ename," + '"' + "Quick Cahier" + '"' + " as cname, sum((dishprice+fee) * quantity) as subtotal1," +
                "sum(quantity) as quantitiy1 ,submenu.MenuCatagoryID,menucatagory.section FROM  orderdetails,submenu,orders,menucatagory where " +
             " menucatagory.MenuCatagoryID=submenu.MenuCatagoryID and   orderdetails.DishID=submenu.submenuid and orders.OrderID=orderdetails.OrderID " +
             "  and (orders.paystatus =1 or orders.paidamount >0 )  and timstamp>=" + st + " and timstamp<" + et + " and submenu.parentid =0 and submenu.MenuCatagoryID =0 " +
              "and submenu.submenuid=999999 and  orderdetails.deleted =0  group by MenuCatagoryID ";
            if (isHistory)
            {
                union2 = "SELECT " + '"' + "Quick Cahier" + '"' + " as ename," + '"' + "Quick Cahier" + '"' + " as cname, sum((dishprice+fee) * quantity) as subtotal1," +
                    "sum(quantity) as quantitiy1 ,submenu.MenuCatagoryID,menucatagory.section FROM   orderdetailshistory,submenu,ordersHistory,menucatagory where " +
                  " menucatagory.MenuCatagoryID=submenu.MenuCatagoryID and    orderdetailshistory.DishID=submenu.submenuid and  ordershistory.OrderID=orderdetailsHistory.OrderID " +
                  "  and (ordersHistory.paystatus =1 or  ordershistory.paidamount >0 )  and timstamp>=" + st + " and timstamp<" + et + " and submenu.parentid =0 and submenu.MenuCatagoryID =0 " +
                   "and submenu.submenuid=999999 and   orderdetailshistory.deleted =0  group by MenuCatagoryID ";
            }

            // UNION merges the three parts, and the outer query sums them per section joined to
            // sections on roomid.
            strsql = "select  sections.enname as ename,  sections.cnname as cname,sum(subtotal1) as subtotal,sum(quantitiy1) as quantitiy ,section "+
                    "from ( " + strsql + " union " + union1 + " union " + union2 + " ) temporders ,sections where  temporders.section =  sections.roomid group by section";


            DataTable grid1datatable = new DataTable();
            myDBC.TableFill(myDBC.Mysqlconn, strsql, ref grid1datatable);
            // This is the number of section rows, not orders; zero rows ends the method with
            // nothing printed.
            int totalPaidOrders = grid1datatable.Rows.Count;
            myDBC.Mysqlconn.Close();
            myDBC.Mysqlconn.Dispose();
            myDBC = null;

            if (totalPaidOrders == 0)
                return;


            // Only sections with a quantity above 0 print, sorted by section.
            DataRow[] grid1dr = grid1datatable.Select(" quantitiy >0 ", "section");

            if (grid1dr.Length > 0)
            {
                DateTime now = MainLib.GetServerDateTime();
                ListBox1.Items.Add("");
                ListBox1.Items.Add("");
                ListBox1.Items.Add("    SECTION REPORT (Paid):");
                if (palToday.Visible)
                    ListBox1.Items.Add("          " + now.Month + "/" + now.Day + "/" + now.Year);
                else
                {
                    if (startdate.Month == enddate.Month && startdate.Day == enddate.Day - 1 && startdate.Year == enddate.Year)
                        ListBox1.Items.Add("          " + startdate.Month + "/" + startdate.Day + "/" + startdate.Year);
                    else
                        ListBox1.Items.Add("    " + startdate.Month + "/" + startdate.Day + "/" + startdate.Year + " -- " + enddate.AddDays(-1).Date.ToString("MM/dd/yyyy").Replace("-", "/"));

                }


                ListBox1.Items.Add("");
                ListBox1.Items.Add(Common.Globals.rdstr("#Qty", 6) + Common.Globals.rdstr("#SaleTotal", 9) + " EnName [CnName]");

                double[] TaxRate = new double[grid1dr.Length];
                for (int i = 0; i < grid1dr.Length; i++)
                {
                    string ename = grid1dr[i]["ename"].ToString();
                    string cname = grid1dr[i]["cname"].ToString();
                    double quantitiy = System.Convert.ToDouble(grid1dr[i]["quantitiy"]);
                    double subtotal = System.Convert.ToDouble(grid1dr[i]["subtotal"]);
                    // Quantity is formatted "0.00" with ".00" removed, so 3 shows "3" and 2.5
                    // shows "2.50".
                    ListBox1.Items.Add(Common.Globals.rdstr(Common.Globals.StringFormat(quantitiy, "0.00").Replace(".00", ""), 6) + " " + Common.Globals.rdstr(Common.Globals.StringFormat(subtotal, "$0.00"), 9)
                        + " " + ename + " [" + cname + "]");

                    // Each row's rate comes from getTaxRate on its section id.
                    TaxRate[i] = getTaxRate(grid1dr[i]["section"].ToString());
                }

                if (CNN.config("SectionTaxReport").Length > 0)
                {
                    ListBox1.Items.Add("");
                    ListBox1.Items.Add("TAX for:");
                    int TaxRateCount = 0;
                    double zTax = 0;
                    for (int i = 0; i < grid1dr.Length; i++)
                    {
                        if (TaxRate[i] > 0)
                        {
                            TaxRateCount++;
                            string ename = grid1dr[i]["ename"].ToString();
                            string cname = grid1dr[i]["cname"].ToString();
                            double subtotal = System.Convert.ToDouble(grid1dr[i]["subtotal"]);
                            // Tax is subtotal times rate. Example: 200 at 0.08 prints $16.00 (Tax
                            // Rate:8%).
                            ListBox1.Items.Add(ename + " [" + cname + "] :" + Common.Globals.rdstr(Common.Globals.StringFormat(subtotal * TaxRate[i], "$0.00"), 10).Trim()
                                + "(Tax Rate:" + ((TaxRate[i] * 100).ToString()).Trim() + "%)");
                            zTax = zTax + subtotal * TaxRate[i];
                        }
                    }
                    // When some sections have no rate, the passed tax less the rated tax is shown
                    // as "Other Dishs" if it is above 0.
                    if (TaxRateCount < grid1dr.Length)
                    {
                        if (ssTax - zTax > 0)
                        {
                            ListBox1.Items.Add("Other Dishs:" + Common.Globals.rdstr(Common.Globals.StringFormat(ssTax - zTax, "$0.00"), 10).Trim());
                        }
                    }
                    
                }

            }

        }

        /// <summary>
        /// Section report run in one-day slices from st to et: each slice ends one second before
        /// the next starts, and the last ends at et.
        /// </summary>
        public void ReportBySection(double ssTax)
        {
            // The quotes are stripped so the literals parse back into DateTime values for slicing.
            DateTime tm1 = System.Convert.ToDateTime(st.Replace("'", "").Replace("'", ""));
            DateTime tm2 = System.Convert.ToDateTime(et.Replace("'", "").Replace("'", ""));
            int mins = 1;
            // Example: st 4:00 on the 1st and et 4:00 on the 3rd give slices ending 3:59:59 on the
            // 2nd and 4:00 on the 3rd. The "<" test on each slice end leaves out orders in the
            // final second of each slice.
            DateTime tmp = tm1.AddDays(mins);
            tmp = tmp.AddSeconds(-1);
            // A range shorter than a day ends its first slice at et.
            if (tmp > tm2) tmp = tm2;
            string strsql = "";


            DataTable grid1datatable = new DataTable();

            // Continues while slices remain; tm1 reaching tm2 ends it.
            while (tmp <= tm2 && tm1 < tm2)
            {
                // Sales are grouped by submenu id, with sectionid as a 0 placeholder that is
                // filled after all slices are merged.
                strsql = "select submenu.submenuid,sum((dishprice+fee) * quantity) as subtotal1,"+
                "sum(quantity) as quantitiy1 ,submenu.MenuCatagoryID,submenu.parentid ,0 as sectionid from "+
                " orderdetails,submenu,orders " +
                " where "+
                "   orderdetails.DishID=submenu.submenuid and orders.OrderID=orderdetails.OrderID  and orders.timstamp>=" +
                CNN.GetDateStr(tm1) + " and orders.timstamp<" + CNN.GetDateStr(tmp) +
                "  and (orders.paystatus =1 or orders.paidamount >0 ) "+
                 "  and  orderdetails.deleted =0  group by submenu.submenuid ";
                if (isHistory)
                {
                    strsql = "select submenu.submenuid,sum((dishprice+fee) * quantity) as subtotal1,"+
                    "sum(quantity) as quantitiy1 ,submenu.MenuCatagoryID,submenu.parentid ,0 as sectionid from "+
                    " orderdetailshistory,submenu,ordersHistory " +
                    " where "+
                    "    orderdetailshistory.DishID=submenu.submenuid and  ordershistory.OrderID=orderdetailsHistory.OrderID  "+
                         " and  ordershistory.timstamp>=" +
                    CNN.GetDateStr(tm1) + " and  ordershistory.timstamp<" + CNN.GetDateStr(tmp) +
                    "  and (ordersHistory.paystatus =1 or  ordershistory.paidamount >0 ) "+
                     "  and   orderdetailshistory.deleted =0  group by submenu.submenuid ";
                }
                DataTable y = new DataTable();
                // Each slice opens and closes its own connection.
                MyDBC myDBC = new MyDBC();
                myDBC.TableFill(myDBC.Mysqlconn, strsql, ref y);

                myDBC.Mysqlconn.Close();
                myDBC.Mysqlconn.Dispose();
                myDBC = null;
                // The first non-empty slice sets the table's columns; later slices are added row
                // by row.
                if (grid1datatable.Rows.Count == 0 && y.Rows.Count > 0)
                { grid1datatable = y.Copy(); }
                else
                {
                    if (y.Rows.Count > 0)
                    {
                        DataRow[] drs = y.Select();
                        foreach (DataRow row in drs)
                        {
                            // Later slices share the first slice's columns because the query is
                            // the same, so ItemArray values line up. A dish sold in several slices
                            // ends up as several rows.
                            grid1datatable.Rows.Add(row.ItemArray);
                        }
                    }
                }


                // The next slice starts one second after the last one ended. Example: an end of
                // 3:59:59 gives a next start of 4:00:00.
                tm1 = tmp.AddSeconds(1);
                tmp = tm1.AddDays(mins);
                tmp = tmp.AddSeconds(-1);
                // The final slice is clipped to et.
                if (tmp > tm2 && tm1 < tm2) tmp = tm2;

            }

            // With no dish sales in any slice, no section report is printed.
            if (grid1datatable.Rows.Count == 0) return;

            int i;
            for (i = 0; i < grid1datatable.Rows.Count; i++)
            {
                // Rows without a category keep sectionid 0 and count only for a room whose roomid
                // is 0.
                if (grid1datatable.Rows[i]["MenuCatagoryID"] == System.DBNull.Value) continue;
                // A sub-item row with category 0 takes its category from its submenu id before the
                // section is looked up.
                if (grid1datatable.Rows[i]["MenuCatagoryID"].ToString().Trim() == "0" && grid1datatable.Rows[i]["parentid"].ToString().Trim() != "0")
                {
                    grid1datatable.Rows[i]["MenuCatagoryID"] = CNN.getmenucatid(grid1datatable.Rows[i]["submenuid"].ToString().Trim());
                }
                // CNN.getSectionId maps each category to its section.
                grid1datatable.Rows[i]["sectionid"] = CNN.getSectionId(System.Convert.ToInt32(grid1datatable.Rows[i]["MenuCatagoryID"]));
            }
            // AcceptChanges marks the edits as committed; the table is only read after this.
            grid1datatable.AcceptChanges();

            DateTime now = MainLib.GetServerDateTime();
            ListBox1.Items.Add("");
            ListBox1.Items.Add("");
            ListBox1.Items.Add("    SECTION REPORT (Paid):");
            if (palToday.Visible)
                ListBox1.Items.Add("          " + now.Month + "/" + now.Day + "/" + now.Year);
            else
            {
                if (startdate.Month == enddate.Month && startdate.Day == enddate.Day - 1 && startdate.Year == enddate.Year)
                    ListBox1.Items.Add("          " + startdate.Month + "/" + startdate.Day + "/" + startdate.Year);
                else
                    ListBox1.Items.Add("    " + startdate.Month + "/" + startdate.Day + "/" + startdate.Year + " -- " + enddate.AddDays(-1).Date.ToString("MM/dd/yyyy").Replace("-", "/"));

            }
            ListBox1.Items.Add("");
            ListBox1.Items.Add(Common.Globals.rdstr("Qty", 6) + Common.Globals.rdstr("Amount", 9) + " EnName [CnName]");

            // perS keeps each room's subtotal in CNN.roomdatatable order for the tax lines below.
            double[] perS = new double[CNN.roomdatatable.Rows.Count];
            double totals = 0;
            // Every room prints a line, even with zero sales.
            for (i = 0; i < CNN.roomdatatable.Rows.Count; i++)
            { double ssubtotal = 0; double sq = 0;
                int j;
                for (j = 0; j < grid1datatable.Rows.Count; j++)
                {
                    // Rows join rooms by matching sectionid to roomid.
                    if (System.Convert.ToInt32(grid1datatable.Rows[j]["sectionid"]) == System.Convert.ToInt32(CNN.roomdatatable.Rows[i]["roomid"]))
                    {
                        ssubtotal = ssubtotal + System.Convert.ToDouble(grid1datatable.Rows[j]["subtotal1"]);
                        sq = sq + System.Convert.ToDouble(grid1datatable.Rows[j]["quantitiy1"]) ;
                    }
                }
                totals = totals + ssubtotal;
                perS[i] = ssubtotal;
                ListBox1.Items.Add(Common.Globals.rdstr(Common.Globals.StringFormat(sq, "0.00").Replace(".00", ""), 6) + " " + Common.Globals.rdstr(Common.Globals.StringFormat(ssubtotal, "$0.00"), 9)
                    + " " + CNN.getSectionName(System.Convert.ToInt32(CNN.roomdatatable.Rows[i]["roomid"])));

            }

            tm1 = System.Convert.ToDateTime(st.Replace("'", "").Replace("'", ""));
            tm2 = System.Convert.ToDateTime(et.Replace("'", "").Replace("'", ""));
            // Special-dish totals, dish ids starting with XXXSP, cover the whole range.
            tmp = tm2;

            // The XXXSP special dishes are summed over the whole range in one query, not per
            // slice.
            strsql = "select   sum((OrderDetails.dishprice+OrderDetails.fee) *  orderdetails.quantity) as subtotal1,sum(OrderDetails.quantity) as quantitiy1  "+
                "from  orderdetails,orders  where  orderdetails.DishID like 'XXXSP%'and orders.OrderID=orderdetails.OrderID  and orders.timstamp>=" +
                    CNN.GetDateStr(tm1) + " and orders.timstamp<" + CNN.GetDateStr(tmp) +
                    "  and (orders.paystatus =1 or orders.paidamount >0 ) "+
                    "  and  orderdetails.deleted =0   ";
            string isSql = "select   sum((OrderDetailsHistory.dishprice+OrderDetailsHistory.fee) *   orderdetailshistory.quantity) as subtotal1,sum(OrderDetailsHistory.quantity) as quantitiy1  " +
                    "from   orderdetailshistory,ordersHistory  where   orderdetailshistory.DishID like 'XXXSP%'and  ordershistory.OrderID=orderdetailsHistory.OrderID  and  ordershistory.timstamp>=" +
                        CNN.GetDateStr(tm1) + " and  ordershistory.timstamp<" + CNN.GetDateStr(tmp) +
                        "  and (ordersHistory.paystatus =1 or  ordershistory.paidamount >0 ) "+
                        "  and   orderdetailshistory.deleted =0   ";


            if (isHistory)
            {
                strsql = isSql;
            }
   
            DataTable zgrid1datatable= new DataTable();
            MyDBC myDBC2 = new MyDBC();
            myDBC2.TableFill(myDBC2.Mysqlconn, strsql, ref zgrid1datatable);

            myDBC2.Mysqlconn.Close();
            myDBC2.Mysqlconn.Dispose();
            myDBC2 = null;

            // A null sum, when no special dishes were sold, throws in the conversion and is
            // skipped by the catch.
            try
            {
                if (zgrid1datatable.Rows.Count > 0)
                {
                    if (System.Convert.ToDouble(zgrid1datatable.Rows[0]["subtotal1"]) > 0)
                    {
                        ListBox1.Items.Add(Common.Globals.rdstr(Common.Globals.StringFormat(System.Convert.ToDouble(zgrid1datatable.Rows[0]["quantitiy1"]), "0.00").Replace(".00", ""), 10)
                            + " " + Common.Globals.rdstr(Common.Globals.StringFormat(System.Convert.ToDouble(zgrid1datatable.Rows[0]["subtotal1"]), "$0.00"), 10) + " special  Dish 特别菜");
                        // Special dish sales are added to the dish total printed next.
                        totals = totals + System.Convert.ToDouble(zgrid1datatable.Rows[0]["subtotal1"]);
                    }
                 }
            }
            catch
            {
            }

            // The total line is built from three CNN.funcLang keys followed by the summed amount.
            ListBox1.Items.Add(CNN.funcLang("Dishs Amount")  + " " + CNN.funcLang("Total") + " " + CNN.funcLang("Net Sale:")+ Common.Globals.rdstr(Common.Globals.StringFormat(totals, "$0.00"), 10));
            double[] perSTax = new double[CNN.roomdatatable.Rows.Count];

            // Each room's rate comes from getTaxRate on its roomid.
            for (i = 0; i < CNN.roomdatatable.Rows.Count; i++)
            { perSTax[i] = getTaxRate(CNN.roomdatatable.Rows[i]["roomid"].ToString()); }

            // The tax lines print only when SectionTaxReport is set, using perS and perSTax by
            // room index.
            if (CNN.config("SectionTaxReport").Length > 0)
            {
                ListBox1.Items.Add("");
                ListBox1.Items.Add("TAX for:");
                int TaxRateCount = 0;
                double zTax = 0;
                for (i = 0; i < CNN.roomdatatable.Rows.Count; i++)
                {
                    if (perSTax[i] > 0)
                    {

                        TaxRateCount++;
                        ListBox1.Items.Add(CNN.getSectionName(System.Convert.ToInt32(CNN.roomdatatable.Rows[i]["roomid"])) + " :" + Common.Globals.rdstr(Common.Globals.StringFormat(perS[i] * perSTax[i], "$0.00"), 10).Trim()
                            + "(Tax Rate:" + ((perSTax[i] * 100).ToString()).Trim() + "%)");
                        zTax = zTax + perS[i] * perSTax[i];
                    }
                }
                // Order tax not covered by rated rooms is shown as "Other Dishs" when above 0.
                if (TaxRateCount < CNN.roomdatatable.Rows.Count)
                {
                    if (ssTax - zTax > 0)
                    {
                        ListBox1.Items.Add("Other Dishs:" + Common.Globals.rdstr(Common.Globals.StringFormat(ssTax - zTax, "$0.00"), 10).Trim());
                    }
                }
            }
        }

        /// <summary>
        /// A single-query version of the section report over st to et without slicing. Dish sales
        /// are grouped per submenu id, mapped to sections and printed per room.
        /// </summary>
        public void ReportBySection3(double ssTax)
        {
            MyDBC myDBC = new MyDBC();
            string strsql;

            // Same grouping as one slice of ReportBySection, but over the whole range.
            strsql = "select submenu.submenuid,sum((dishprice+fee) * quantity) as subtotal1,"+
            "sum(quantity) as quantitiy1 ,submenu.MenuCatagoryID,submenu.parentid ,0 as sectionid from "+
            " orderdetails,submenu,orders " +
            " where "+
            "   orderdetails.DishID=submenu.submenuid and orders.OrderID=orderdetails.OrderID  and orders.timstamp>=" +
            st + " and orders.timstamp<" + et +
            "  and (orders.paystatus =1 or orders.paidamount >0 ) "+
             "  and  orderdetails.deleted =0  group by submenu.submenuid ";
 
            string isSql =  "select submenu.submenuid,sum((dishprice+fee) * quantity) as subtotal1,"+
            "sum(quantity) as quantitiy1 ,submenu.MenuCatagoryID,submenu.parentid ,0 as sectionid from "+
            " orderdetailshistory,submenu,ordersHistory " +
            " where "+
            "    orderdetailshistory.DishID=submenu.submenuid and  ordershistory.OrderID=orderdetailsHistory.OrderID  "+
                  " and  ordershistory.timstamp>=" +
            st + " and  ordershistory.timstamp<" + et +
            "  and (ordersHistory.paystatus =1 or  ordershistory.paidamount >0 ) "+
             "  and   orderdetailshistory.deleted =0  group by submenu.submenuid ";


            if (isHistory)
            {
                strsql = isSql;
            }

            DataTable grid1datatable = new DataTable();
            myDBC.TableFill(myDBC.Mysqlconn, strsql, ref grid1datatable);

            myDBC.Mysqlconn.Close();
            myDBC.Mysqlconn.Dispose();
            myDBC = null;


            // An empty result ends the method before any heading is printed.
            if (grid1datatable.Rows.Count == 0) return;
            int i;
            for (i = 0; i < grid1datatable.Rows.Count; i++)
            {
                if (grid1datatable.Rows[i]["MenuCatagoryID"] == System.DBNull.Value) continue;
                // A sub-item with category 0 gets its category from CNN.getmenucatid before the
                // section is looked up.
                if (grid1datatable.Rows[i]["MenuCatagoryID"].ToString().Trim() == "0" && grid1datatable.Rows[i]["parentid"].ToString().Trim() != "0")
                {
                    grid1datatable.Rows[i]["MenuCatagoryID"] = CNN.getmenucatid(grid1datatable.Rows[i]["submenuid"].ToString().Trim());
                }
                grid1datatable.Rows[i]["sectionid"] = CNN.getSectionId(System.Convert.ToInt32(grid1datatable.Rows[i]["MenuCatagoryID"]));
            }
            grid1datatable.AcceptChanges();

            DateTime now = MainLib.GetServerDateTime();
            ListBox1.Items.Add("");
            ListBox1.Items.Add("");
            ListBox1.Items.Add("    SECTION REPORT (Paid):");
            if (palToday.Visible)
                ListBox1.Items.Add("          " + now.Month + "/" + now.Day + "/" + now.Year);
            else
            {
                if (startdate.Month == enddate.Month && startdate.Day == enddate.Day - 1 && startdate.Year == enddate.Year)
                    ListBox1.Items.Add("          " + startdate.Month + "/" + startdate.Day + "/" + startdate.Year);
                else
                    ListBox1.Items.Add("    " + startdate.Month + "/" + startdate.Day + "/" + startdate.Year + " -- " + enddate.AddDays(-1).Date.ToString("MM/dd/yyyy").Replace("-", "/"));

            }
            ListBox1.Items.Add("");
            ListBox1.Items.Add(Common.Globals.rdstr("Qty", 6) + Common.Globals.rdstr("Amount", 9) + " EnName [CnName]");

            double[] perS = new double[CNN.roomdatatable.Rows.Count];

            

            // Every room in CNN.roomdatatable prints its quantity and subtotal line.
            for (i = 0; i < CNN.roomdatatable.Rows.Count; i++)
            {
                double ssubtotal = 0; double sq = 0;
                int j;
                for (j = 0; j < grid1datatable.Rows.Count; j++)
                {
                    if (System.Convert.ToInt32(grid1datatable.Rows[j]["sectionid"]) == System.Convert.ToInt32(CNN.roomdatatable.Rows[i]["roomid"]))
                    {
                        ssubtotal = ssubtotal + System.Convert.ToDouble(grid1datatable.Rows[j]["subtotal1"]);
                        sq = sq + System.Convert.ToDouble(grid1datatable.Rows[j]["quantitiy1"]);
                    }
                }

                perS[i] = ssubtotal;
                ListBox1.Items.Add(Common.Globals.rdstr(Common.Globals.StringFormat(sq, "0.00").Replace(".00", ""), 6) + " " + Common.Globals.rdstr(Common.Globals.StringFormat(ssubtotal, "$0.00"), 9)
                    + " " + CNN.getSectionName(System.Convert.ToInt32(CNN.roomdatatable.Rows[i]["roomid"])));


            }

            double[] perSTax = new double[CNN.roomdatatable.Rows.Count];
            if (CNN.config("SectionTaxReport").Length > 0)
            {
                ListBox1.Items.Add("");
                ListBox1.Items.Add("TAX for:");
                int TaxRateCount = 0;
                double zTax = 0;
                for (i = 0; i < CNN.roomdatatable.Rows.Count; i++)
                {
                    if (perSTax[i] > 0)
                    {

                        TaxRateCount++;
                        ListBox1.Items.Add(CNN.getSectionName(System.Convert.ToInt32(CNN.roomdatatable.Rows[i]["roomid"])) + " :" + Common.Globals.rdstr(Common.Globals.StringFormat(perS[i] * perSTax[i], "$0.00"), 10).Trim()
                            + "(Tax Rate:" + ((perSTax[i] * 100).ToString()).Trim() + "%)");
                        zTax = zTax + perS[i] * perSTax[i];
                    }
                }
                if (TaxRateCount < CNN.roomdatatable.Rows.Count)
                {
                    if (ssTax - zTax > 0)
                    {
                        ListBox1.Items.Add("Other Dishs:" + Common.Globals.rdstr(Common.Globals.StringFormat(ssTax - zTax, "$0.00"), 10).Trim());
                    }
                }
            }
       
        }


          /// <summary>
          /// SectionTaxReport holds comma-separated "section|index" pairs; index 0 to 3 picks
          /// CNN.TAX to TAX3, anything else or an unknown section gives 0.
          /// </summary>
          private  double getTaxRate(string SecID)
        {if (!(CNN.config("SectionTaxReport").Length > 0)) return 0; 
        
                string[] ss;
                // Entries are separated by commas, and empty entries are dropped.
                ss = CNN.config("SectionTaxReport").Split(",".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < ss.Length; i++)
                {
                    string[] ss2;
                    ss2 = ss[i].Split("|".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                    // An entry without "|" has a single part, so reading ss2[1] throws when its
                    // section matches.
                    if (SecID == ss2[0])
                    {
                        // The first matching section decides the rate; later entries for the same
                        // section are never reached.
                        switch (ss2[1])
                        {
                            case "0":
                                return CNN.TAX;
                            case "1":
                                return CNN.TAX1;
                            case "2":
                                return CNN.TAX2;
                            case "3":
                                return CNN.TAX3;

                            default:
                                return 0;
                        }
                    }
                }
                return 0;
        }


        /// <summary>
        /// Switches to today mode and resets the range, but does not run GetReport, so the list
        /// stays empty until a confirm or toggle.
        /// </summary>
        private void btToday_Click(object sender, System.EventArgs e)
        {
            palToday.Visible = true;
            palOtherDay.Visible = false;

            ListBox1.Items.Clear();
            int iStartHour = CNN.iStartHour;
            DateTime now = MainLib.GetServerDateTime();

            // Same business-day rule as in Load: before the start hour, the range belongs to the
            // previous day.
            if (now.Hour >= iStartHour)
            {
                startdate = now.Date;
                enddate = (now.Date).AddDays(1);
            }
            else
            {
                startdate = (now.Date).AddDays(-1);
                enddate = now.Date;
            }

            st = "'" + startdate.Year.ToString() + "-" + (startdate.Month.ToString().Length == 1 ? "0" + startdate.Month.ToString() : startdate.Month.ToString()) +
                        "-" + (startdate.Day.ToString().Length == 1 ? "0" + startdate.Day.ToString() : startdate.Day.ToString()) + " " + iStartHour + ":00:00'";
            et = "'" + enddate.Year.ToString() + "-" + (enddate.Month.ToString().Length == 1 ? "0" + enddate.Month.ToString() : enddate.Month.ToString()) +
                        "-" + (enddate.Day.ToString().Length == 1 ? "0" + enddate.Day.ToString() : enddate.Day.ToString()) + " " + iStartHour + ":00:00'";
        }

        /// <summary>
        /// Switches to period mode and clears the list. The range is set only when button1_Click
        /// runs.
        /// </summary>
        private void btPeriod_Click(object sender, System.EventArgs e)
        {
            ListBox1.Items.Clear();
            palToday.Visible = false;
            palOtherDay.Visible = true;
        }
        /// <summary>
        /// Pausing the scanner keeps scanned input out of the box, and numKey1 now writes into this
        /// box.
        /// </summary>
        private void txtCashDrawAmount_Enter(object sender, EventArgs e)
        {
            CNN.pauseBarCodeScan = true;
            numKey1.InputControl = txtCashDrawAmount;
        }

        /// <summary>
        /// Same pause as for the draw box, with numKey1 now writing into the next-day cash box.
        /// </summary>
        private void txtCashStartNextDay_Enter(object sender, EventArgs e)
        {
            CNN.pauseBarCodeScan = true;
            numKey1.InputControl = txtCashStartNextDay;
        }

        private void button1_Click(object sender, EventArgs e)
        {
            // The period runs from the start hour on the first chosen day to the start hour on the
            // day after the last.
            int iStartHour = CNN.iStartHour;
            // Example: days 3 to 5 with start hour 4 run from day 3 at 4:00 to day 6 at 4:00.
            DateTime now = obtime1.SelectionStart;
            DateTime end = obtime2.SelectionStart;

            startdate = now.Date;
            enddate = (end.Date).AddDays(1);

            st = "'" + startdate.Year.ToString() + "-" + (startdate.Month.ToString().Length == 1 ? "0" + startdate.Month.ToString() : startdate.Month.ToString()) +
                        "-" + (startdate.Day.ToString().Length == 1 ? "0" + startdate.Day.ToString() : startdate.Day.ToString()) + " " + iStartHour + ":00:00'";
            et = "'" + enddate.Year.ToString() + "-" + (enddate.Month.ToString().Length == 1 ? "0" + enddate.Month.ToString() : enddate.Month.ToString()) +
                        "-" + (enddate.Day.ToString().Length == 1 ? "0" + enddate.Day.ToString() : enddate.Day.ToString()) + " " + iStartHour + ":00:00'";

            // palToday is hidden in period mode, so GetReport uses saved values and writes nothing
            // back.
            GetReport();

        }

        private void chShowVoid_CheckedChanged(object sender, EventArgs e)
        {
            // In today mode the report needs a drawer amount first; the toggle keeps its new state
            // even though no report runs.
            if (txtCashDrawAmount.Text.Trim().Length == 0 && palToday.Visible)
            {
                frmShowMess f = new frmShowMess("Enter Cash Draw Amount. Please!", 5);
                f.ShowDialog();
                f.Dispose();
            }
            else
            {
                // White marks the box as on and light gray as off.
                chShowVoid.BackColor = chShowVoid.Checked ? Color.White : Color.LightGray;
                GetReport();
            }
        }

        /// <summary>
        /// Same rule as the void toggle: in today mode a drawer amount must be entered first.
        /// </summary>
        private void chShowUnPaid_CheckedChanged(object sender, EventArgs e)
        {
            if (txtCashDrawAmount.Text.Trim().Length == 0 && palToday.Visible)
            {
                frmShowMess f = new frmShowMess("Enter Cash Draw Amount. Please!", 5);
                f.ShowDialog();
                f.Dispose();
            }
            else
            {
                // The color follows the check state, and the report is rebuilt with or without the
                // unpaid section.
                chShowUnPaid.BackColor = chShowUnPaid.Checked ? Color.White : Color.LightGray;
                GetReport();
            }
        }

        /// <summary>
        /// Points numKey1 at the opening cash box and pauses scanning while it is being edited.
        /// </summary>
        private void txtCashStartToDay_Enter(object sender, EventArgs e)
        {
            CNN.pauseBarCodeScan = true;
            numKey1.InputControl = txtCashStartToDay;
        }

        /// <summary>
        /// Saves the report text to a .txt file named from the current time; an empty report only
        /// shows a message.
        /// </summary>
        private void btExport_Click(object sender, EventArgs e)
        {
            StringBuilder sb1 = new StringBuilder();
            StringBuilder sb2 = new StringBuilder();
            // The name has the form Report followed by year, month, day, hour, minute and second,
            // so files sort by time.
            sb2.AppendFormat("Report{0}", System.DateTime.Now.ToString("yyyyMMddHHmmss"));
            string s1 = sb2.ToString() + ".txt";

            SaveFileDialog dlg = new SaveFileDialog();
            dlg.AddExtension = false;
            dlg.CheckFileExists = false;
            dlg.CheckPathExists = false;
            dlg.FileName = s1;
            // The first two characters of the executable path give the drive root.
            dlg.InitialDirectory = System.Windows.Forms.Application.ExecutablePath.Substring(0, 2) + "\\";

            string s = "";
            for (int i = 0; i <= ListBox1.Items.Count - 1; i++)
            {
                // Lines are joined with CRLF in list order, including blank lines.
                s = s + ListBox1.Items[i].ToString() + "\r\n";
            }

            string strFileName;
            if (s.Trim() != "")
            {
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    strFileName = dlg.FileName;
                    // A failed write is caught and shows no message.
                    try
                    {
                        CNN.WriteFile3(strFileName, s);
                        MessageBox.Show(strFileName + " Save Success.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                    catch
                    {
                    }

                }
            }
            else
            {
                MessageBox.Show("No Data to Export!", "Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }



        private void btCashdrawer_Click(object sender, EventArgs e)
        {
            // Without OpenCashdrawerNoPassword an opening needs a login: a waiter, a waiter whose
            // role is 0 or 3, or a superuser. The opening is logged before the drawer opens.
            if (!CNN.boolConfig("OpenCashdrawerNoPassword"))
            {
                if (CNN.boolConfig("WaiterCanOpenCashdrawerWithPassword"))
                {
                    // LoginLib.WaiterLogin returns two values, and -1 in either one cancels the
                    // opening.
                    int[] IDandManager = new int[2];
                    IDandManager = LoginLib.WaiterLogin();
                    if (IDandManager[1] == -1 || IDandManager[0] == -1)
                        return;
                    CNN.cashierOpenlog(IDandManager[0], 0, 0, 0);
                }
                else if (CNN.boolConfig("CashierAndManagerForCashPay"))
                {
                    int[] IDandManager = new int[2];
                    IDandManager = LoginLib.WaiterLogin();
                    if (IDandManager[1] == -1 || IDandManager[0] == -1)
                        return;
                    // This mode also requires the second value to be 0 or 3.
                    if (IDandManager[1] != 0 && IDandManager[1] != 3)
                        return;
                    CNN.cashierOpenlog(IDandManager[0], 0, 0, 0);
                }
                else
                {
                    // isLogin is cleared so SuperLogin has to ask again instead of reusing an
                    // earlier login.
                    CNN.isLogin = false;
                    if (!LoginLib.SuperLogin())
                    {
                        return;
                    }
                    // The opening is logged under the current admin id.
                    CNN.cashierOpenlog(CNN.adminID, 0, 0, 0);
                }
            }
            CNN.opencashdrawer();
        }

        private void chShowCashDrawerHost_CheckedChanged(object sender, EventArgs e)
        {
            // The color shows the state, and the report is rebuilt without the drawer amount check
            // the other toggles make.
            chShowCashDrawerHost.BackColor = chShowCashDrawerHost.Checked ? Color.White : Color.LightGray;
            GetReport();
        }

        private void Current_Cashier_Machine_Report()
        {
            // Host names are gathered as a "|"-delimited set so each machine appears once; only
            // the machine running this screen is reported.
            string sMachines = "|";
            for(int i =0;i < mydatatable.Rows.Count;i++)
            {
                string sMachine = mydatatable.Rows[i]["machine"].ToString();
                // Example: hosts A, B, A build "|A|B|", so each appears once in the split.
                if (sMachines.IndexOf("|" + sMachine + "|") == -1)
                    sMachines = sMachines + sMachine + "|";
            }

            string[] ss = sMachines.Split("|".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
            if (ss.Length > 0)
            {
                // System.Net.Dns.GetHostName names this computer, and only the matching host's
                // totals are listed.
                string sCurrentMachine = System.Net.Dns.GetHostName().Trim();
                ListBox1.Items.Add(" ");
                ListBox1.Items.Add("## " + CNN.funcLang("Cashier Machine") + ":" + sCurrentMachine);
                double[] Total = new double[2];
                double[] CasheTotal = new double[2];
                double[] CreditTotal = new double[2];
                for (int i = 0; i < ss.Length; i++)
                {
                    if (ss[i] == sCurrentMachine)
                    {
                        ListBox1.Items.Add("  # by Order Type:");

                        for (int j = 0; j < OrderTypeDrs.Length; j++)
                        {
                            string sOrderTypeName = CNN.OrdertypeName(System.Convert.ToInt32(OrderTypeDrs[j]["id"]));
                            // Filters mydatatable by host and order type, and prints amount and
                            // tip sums per type.
                            Total = Report_Invoice_Filter(mydatatable.Select(" host='" + ss[i] + "' and ordertype=" + OrderTypeDrs[j]["id"].ToString()));
                            ListBox1.Items.Add("  " + sOrderTypeName + ":" + CNN.funcLang("Amount") + ":" + Common.Globals.StringFormat( Total[0],"$0.00") + "  " + CNN.funcLang("Tip") + ":" + Common.Globals.StringFormat(Total[1], "$0.00"));
                        }

                        ListBox1.Items.Add("  # by Payment Type:");
                        // Cash is payment type 5.
                        CasheTotal = Report_Invoice_Filter(mydatatable.Select(" host='" + ss[i] + "' and paymenttype=5"));
                        ListBox1.Items.Add("  " + CNN.funcLang("Cash") + ":" + CNN.funcLang("Amount") + ":" + Common.Globals.StringFormat(CasheTotal[0], "$0.00") + "  " + CNN.funcLang("Tip") + ":" + Common.Globals.StringFormat(CasheTotal[1], "$0.00"));
                        if (CNN.config("DefinePaymrntTypeDebitNewName").Length > 0)
                        {
                            // A renamed debit leaves only types 1 to 4 as cards, while the else
                            // branch adds type 8.
                            CreditTotal = Report_Invoice_Filter(mydatatable.Select(" host='" + ss[i] + "' and paymenttype>0 and paymenttype<5"));
                            ListBox1.Items.Add("  " + CNN.funcLang("Credit Card") + ":" + CNN.funcLang("Amount") + ":" + Common.Globals.StringFormat(CreditTotal[0], "$0.00") + "  " + CNN.funcLang("Tip") + ":" + Common.Globals.StringFormat(CreditTotal[1], "$0.00"));
                        }
                        else
                        {
                            CreditTotal = Report_Invoice_Filter(mydatatable.Select(" host='" + ss[i] + "' and ((paymenttype>0 and paymenttype<5) or paymenttype=8) "));
                            ListBox1.Items.Add("  " + CNN.funcLang("Credit Card") + ":" + CNN.funcLang("Amount") + ":" + Common.Globals.StringFormat(CreditTotal[0], "$0.00") + "  " + CNN.funcLang("Tip") + ":" + Common.Globals.StringFormat(CreditTotal[1], "$0.00"));
                        }
                        

                        // The last line totals every invoice taken on this machine, whatever the
                        // type.
                        Total = Report_Invoice_Filter(mydatatable.Select(" host='" + ss[i] + "'"));

                        ListBox1.Items.Add("  # " + CNN.funcLang("Total") + " #: " + CNN.funcLang("Amount") + ":" + Common.Globals.StringFormat(Total[0], "$0.00") + "  " + CNN.funcLang("Tip") + ":" + Common.Globals.StringFormat(Total[1], "$0.00"));


                    }
                }
            }


        }
        /// <summary>
        /// Returns amount and tip sums for the given invoice rows; an empty array gives zeros.
        /// </summary>
        private double[] Report_Invoice_Filter(DataRow[] drs)
        {
            // Amount and tip are summed separately, and the array returns amount first and tip
            // second.
            double[] res = new double[2];
            double tamt = 0, ttip = 0;
            for (int i = 0; i < drs.Length; i++)
            {
                tamt = tamt + System.Convert.ToDouble(drs[i]["amount"]);
                ttip = ttip + System.Convert.ToDouble(drs[i]["tip"]);
            }
            res[0] = tamt;
            res[1] = ttip;
            return res;
        }

        /// <summary>
        /// Prints the dish total for each listed menu category over st to et, counting sub-items
        /// under the category found through their submenu id.
        /// </summary>
        private void ReportByMenuCatagoryID(string[] catids)
        {
            MyDBC myDBC = new MyDBC();
            string strsql;

            // Category totals include unpaid orders, since no pay status filter is applied.
            strsql = "select submenu.submenuid,sum((dishprice+fee) * quantity) as subtotal1," +
                "sum(quantity) as quantitiy1 ,submenu.MenuCatagoryID,submenu.parentid  from " +
                " orderdetails,submenu,orders  where   orderdetails.DishID=submenu.submenuid and orders.OrderID=orderdetails.OrderID  and orders.timstamp>=" +
                st + " and orders.timstamp<" + et +
                " and  orderdetails.deleted =0  group by submenu.submenuid ";

            string isHistory1 = "select submenu.submenuid,sum((dishprice+fee) * quantity) as subtotal1," +
                "sum(quantity) as quantitiy1 ,submenu.MenuCatagoryID,submenu.parentid  from " +
                "  orderdetailshistory,submenu,ordersHistory  where    orderdetailshistory.DishID=submenu.submenuid and  ordershistory.OrderID=orderdetailsHistory.OrderID  and  ordershistory.timstamp>=" +
                st + " and  ordershistory.timstamp<" + et +
                " and   orderdetailshistory.deleted =0  group by submenu.submenuid ";

            if (isHistory)
            {
                strsql = isHistory1;
            }

            DataTable grid1datatable = new DataTable();
            // Dishes are grouped by submenu id, with deleted lines left out.
            myDBC.TableFill(myDBC.Mysqlconn, strsql, ref grid1datatable);
            int totalPaidOrders = grid1datatable.Rows.Count;
            myDBC.Mysqlconn.Close();
            myDBC.Mysqlconn.Dispose();
            myDBC = null;
            // No dish rows means no category lines, and not even the blank separator line is
            // added.
            if (totalPaidOrders == 0)
            {
                return;
            }
            int i;
            for (i = 0; i < grid1datatable.Rows.Count; i++)
            {
                // Sub-items with category 0 are given the category from CNN.getmenucatid, so they
                // count toward that category.
                if (grid1datatable.Rows[i]["MenuCatagoryID"].ToString().Trim() == "0" && grid1datatable.Rows[i]["parentid"].ToString().Trim() != "0")
                {
                    grid1datatable.Rows[i]["MenuCatagoryID"] = CNN.getmenucatid(grid1datatable.Rows[i]["submenuid"].ToString().Trim());
                }
            }
            grid1datatable.AcceptChanges();
            ListBox1.Items.Add("");
            for (i = 0; i < catids.Length; i++)
            {                
                double totals = 0;
                for (int j = 0; j < grid1datatable.Rows.Count; j++)
                {
                    // Each id is parsed with Convert.ToInt32 and compared with every row; the
                    // subtotals include fee times quantity.
                    if (System.Convert.ToInt32(grid1datatable.Rows[j]["MenuCatagoryID"]) == Convert.ToInt32(catids[i]))
                        totals = totals + System.Convert.ToDouble(grid1datatable.Rows[j]["subtotal1"]);

                }
                // Ids of 0 or less are added up but not printed.
                if (Convert.ToInt32(catids[i]) > 0)
                    ListBox1.Items.Add(CNN.funcLang("Total") + " " + CNN.getMenuCataName(Convert.ToInt32(catids[i])) + " " + Common.Globals.rdstr(Common.Globals.StringFormat(totals, "$0.00"), 10));
            }
        }

	}
}

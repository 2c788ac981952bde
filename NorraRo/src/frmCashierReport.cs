using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using System.Drawing.Printing;
using MySql.Data.MySqlClient;
using Common;

namespace NorraRo
{
    /// <summary>
    /// The form inherits ListBox1, the date fields st, et, startDate and endDate, the TIME_START
    /// and TIME_END strings, isHistory and the buttons btPrint, BtLang, btToday and btPeriod from
    /// frmReport. It overrides the data load, the report build, the language refresh and both print
    /// hooks.
    /// </summary>
    public class frmCashierReport : NorraRo.frmReport
    {
        /// <summary>
        /// Turns on the per-invoice lines, the unpaid order list and the payment lines under the
        /// paid-voided list. It starts unchecked, and its handler rebuilds the report without
        /// checking isFirst.
        /// </summary>
        protected System.Windows.Forms.CheckBox ChShowList;
        /// <summary>
        /// Controls the unpaid total and the unpaid order list. It starts checked, and
        /// SampleCashierReport or ThinCashierReport turn it off while baseDataLoad runs.
        /// </summary>
        protected System.Windows.Forms.CheckBox chShowUnPaid;
        /// <summary>
        /// Decides whether delivery fees stay in the printed paid amounts, the unpaid figures and
        /// the fee lines. It starts checked but is shown only when order type 0 is among the
        /// enabled types.
        /// </summary>
        protected System.Windows.Forms.CheckBox chIncDcharge;
        /// <summary>
        /// Starts checked and gates the paid-voided list and the voided-dishes list at the end of
        /// GetReport.
        /// </summary>
        protected System.Windows.Forms.CheckBox chShowVoid;
        /// <summary>
        /// Asks for the section sales block. That block still needs a positive total tax unless
        /// CashierReportForceSectionReport is set, and under UseOldStyleForAllReport it runs only
        /// for the income report.
        /// </summary>
        protected System.Windows.Forms.CheckBox chShowSection;
        /// <summary>
        /// When checked, paid invoices, order totals and section sales are limited to this
        /// computer's host name. It starts hidden and is made visible only under
        /// CurrentCashiermachine.
        /// </summary>
        protected System.Windows.Forms.CheckBox chShowCashDrawerHost;
        /// <summary>
        /// GetReport sets this to the number of paid invoice rows and lowers it to the number of
        /// distinct orders while it walks the rows. It is printed as Total Items.
        /// </summary>
        private int ordertl;
        /// <summary>
        /// Enabled order types, loaded in baseDataLoad. GetReport prints the paid and unpaid blocks
        /// in the order this array holds them, so it must be filled before the first report is
        /// built.
        /// </summary>
        private DataRow[] OrderTypeDrs;
        /// <summary>
        /// Label texts for the category net sale line. Index 0 is used in English, and index 1 in
        /// other languages when it exists.
        /// </summary>
        private string[] DetailTxt3;
        /// <summary>
        /// Category ids, kept as strings, whose dish sales ShowSumDish totals. Each one must parse
        /// as an integer, or Convert.ToInt32 throws.
        /// </summary>
        private string[] DetailCataIDs3;

        /// <summary>
        /// Designer container. It stays null unless components are added to it, which is why
        /// Dispose checks for null.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Releases the designer container first, then lets the base form dispose its own
        /// resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Creates the six toggles drawn as push buttons. Each default Checked value is assigned
        /// before that button's CheckedChanged handler is attached, so building the form raises no
        /// report rebuild. The handlers fire only on later changes. chShowCashDrawerHost is also
        /// made invisible here.
        /// </summary>
        private void InitializeComponent()
        {
            this.ChShowList = new System.Windows.Forms.CheckBox();
            this.chShowUnPaid = new System.Windows.Forms.CheckBox();
            this.chIncDcharge = new System.Windows.Forms.CheckBox();
            this.chShowVoid = new System.Windows.Forms.CheckBox();
            this.chShowSection = new System.Windows.Forms.CheckBox();
            this.chShowCashDrawerHost = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // ChShowList
            // 
            this.ChShowList.Appearance = System.Windows.Forms.Appearance.Button;
            this.ChShowList.BackColor = System.Drawing.Color.Transparent;
            this.ChShowList.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.ChShowList.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.ChShowList.Location = new System.Drawing.Point(478, 432);
            this.ChShowList.Name = "ChShowList";
            this.ChShowList.Size = new System.Drawing.Size(102, 86);
            this.ChShowList.TabIndex = 168;
            this.ChShowList.Text = "Show List";
            this.ChShowList.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.ChShowList.UseVisualStyleBackColor = false;
            this.ChShowList.CheckedChanged += new System.EventHandler(this.ChShowList_CheckedChanged);
            // 
            // chShowUnPaid
            // 
            this.chShowUnPaid.Appearance = System.Windows.Forms.Appearance.Button;
            this.chShowUnPaid.BackColor = System.Drawing.Color.White;
            this.chShowUnPaid.Checked = true;
            this.chShowUnPaid.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chShowUnPaid.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.chShowUnPaid.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.chShowUnPaid.Location = new System.Drawing.Point(585, 432);
            this.chShowUnPaid.Name = "chShowUnPaid";
            this.chShowUnPaid.Size = new System.Drawing.Size(102, 86);
            this.chShowUnPaid.TabIndex = 169;
            this.chShowUnPaid.Text = "Show UnPaid";
            this.chShowUnPaid.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.chShowUnPaid.UseVisualStyleBackColor = false;
            this.chShowUnPaid.CheckedChanged += new System.EventHandler(this.chShowUnPaid_CheckedChanged);
            // 
            // chIncDcharge
            // 
            this.chIncDcharge.Appearance = System.Windows.Forms.Appearance.Button;
            this.chIncDcharge.BackColor = System.Drawing.Color.White;
            this.chIncDcharge.Checked = true;
            this.chIncDcharge.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chIncDcharge.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.chIncDcharge.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.chIncDcharge.Location = new System.Drawing.Point(690, 432);
            this.chIncDcharge.Name = "chIncDcharge";
            this.chIncDcharge.Size = new System.Drawing.Size(102, 86);
            this.chIncDcharge.TabIndex = 170;
            this.chIncDcharge.Text = "Include Delivery charge";
            this.chIncDcharge.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.chIncDcharge.UseVisualStyleBackColor = false;
            this.chIncDcharge.CheckedChanged += new System.EventHandler(this.chIncDcharge_CheckedChanged);
            // 
            // chShowVoid
            // 
            this.chShowVoid.Appearance = System.Windows.Forms.Appearance.Button;
            this.chShowVoid.BackColor = System.Drawing.Color.White;
            this.chShowVoid.Checked = true;
            this.chShowVoid.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chShowVoid.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.chShowVoid.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.chShowVoid.Location = new System.Drawing.Point(659, 528);
            this.chShowVoid.Name = "chShowVoid";
            this.chShowVoid.Size = new System.Drawing.Size(157, 86);
            this.chShowVoid.TabIndex = 171;
            this.chShowVoid.Text = "Show Void";
            this.chShowVoid.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.chShowVoid.UseVisualStyleBackColor = false;
            this.chShowVoid.CheckedChanged += new System.EventHandler(this.chShowVoid_CheckedChanged);
            // 
            // chShowSection
            // 
            this.chShowSection.Appearance = System.Windows.Forms.Appearance.Button;
            this.chShowSection.BackColor = System.Drawing.Color.Transparent;
            this.chShowSection.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.chShowSection.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.chShowSection.Location = new System.Drawing.Point(795, 432);
            this.chShowSection.Name = "chShowSection";
            this.chShowSection.Size = new System.Drawing.Size(102, 86);
            this.chShowSection.TabIndex = 172;
            this.chShowSection.Text = "Show Section";
            this.chShowSection.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.chShowSection.UseVisualStyleBackColor = false;
            this.chShowSection.CheckedChanged += new System.EventHandler(this.chShowSection_CheckedChanged);
            // 
            // chShowCashDrawerHost
            // 
            this.chShowCashDrawerHost.Appearance = System.Windows.Forms.Appearance.Button;
            this.chShowCashDrawerHost.BackColor = System.Drawing.Color.Transparent;
            this.chShowCashDrawerHost.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.chShowCashDrawerHost.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.chShowCashDrawerHost.Location = new System.Drawing.Point(900, 432);
            this.chShowCashDrawerHost.Name = "chShowCashDrawerHost";
            this.chShowCashDrawerHost.Size = new System.Drawing.Size(102, 86);
            this.chShowCashDrawerHost.TabIndex = 172;
            this.chShowCashDrawerHost.Text = "Show Cashier Machine";
            this.chShowCashDrawerHost.Visible = false;
            this.chShowCashDrawerHost.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.chShowCashDrawerHost.UseVisualStyleBackColor = false;
            this.chShowCashDrawerHost.CheckedChanged += new System.EventHandler(this.chShowCashDrawerHost_CheckedChanged);
            // 
            // frmCashierReport
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1008, 733);
            this.Controls.Add(this.chShowCashDrawerHost);
            this.Controls.Add(this.chShowSection);
            this.Controls.Add(this.chShowVoid);
            this.Controls.Add(this.chIncDcharge);
            this.Controls.Add(this.chShowUnPaid);
            this.Controls.Add(this.ChShowList);
            this.Name = "frmCashierReport";
            this.Controls.SetChildIndex(this.BtLang, 0);
            this.Controls.SetChildIndex(this.btToday, 0);
            this.Controls.SetChildIndex(this.btPeriod, 0);
            this.Controls.SetChildIndex(this.ChShowList, 0);
            this.Controls.SetChildIndex(this.chShowUnPaid, 0);
            this.Controls.SetChildIndex(this.chIncDcharge, 0);
            this.Controls.SetChildIndex(this.chShowVoid, 0);
            this.Controls.SetChildIndex(this.chShowSection, 0);
            this.Controls.SetChildIndex(this.chShowCashDrawerHost, 0);
            this.ResumeLayout(false);
        }

        DataTable currentOrderDetails = new DataTable();
        DataTable myCashPayoutTable = new DataTable();
        /// <summary>
        /// Paid, non-voided invoices joined to their orders, with invoice.host also selected as
        /// machine. GetReport fills it sorted by OrderID and then InvoiceID. The order-type loop,
        /// the OrderTypeTotalReport block and Cashier_Machine_Report read it afterwards.
        /// </summary>
        DataTable mydatatable = new DataTable();
        /// <summary>
        /// Extra options of one order. It is refilled through CNN.GetSpecialDetailInfo for each
        /// order printed in the voided-dishes list and matched to dish lines by DishIDindex.
        /// </summary>
        DataTable SpecialDetailTable = new DataTable();

        /// <summary>
        /// OrderIDs, stored as boxed ints, of paid invoices that were voided with a non-positive
        /// amount. A full GetReport build replaces it with a new list. ArrayList.IndexOf compares
        /// with Equals, so each id is added once.
        /// </summary>
        public ArrayList PaidVoidOrder = new ArrayList();
        /// <summary>
        /// Filled in baseDataLoad from the StartAmount column of the description table through
        /// MyDBC.readfill.
        /// </summary>
        private double dStartAmount = 0;
        /// <summary>
        /// Sum of non-void cash payouts in the range, refreshed by each full build. It is
        /// subtracted in the income-after-payout, cash-after-payout and cash-machine lines.
        /// </summary>
        private double myCashPayout = 0;
        /// <summary>
        /// Stays true until baseDataLoad has applied its defaults. The unpaid, delivery-fee and
        /// void handlers skip GetReport while it is true.
        /// </summary>
        private bool isFirst = true;
        /// <summary>
        /// Set once the old-style defaults have been applied. Later GetReport calls then build the
        /// report instead of resetting the buttons again.
        /// </summary>
        private bool oldStyle = false;
        /// <summary>
        /// Switches the title to Income Report. Under UseOldStyleForAllReport it also picks the
        /// income summary lines, turns the section button on and allows the section report.
        /// </summary>
        public bool isIncomeReport = false;

        /// <summary>
        /// Only the controls are built here. Configuration, order types and the start amount are
        /// read later in baseDataLoad.
        /// </summary>
        public frmCashierReport()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Prepares the form before reports are built: portrait layout, captions, enabled order
        /// types, toggle defaults from configuration, the start amount and the category settings.
        /// The toggle defaults are set while isFirst is true, so the guarded handlers do not
        /// rebuild the report halfway through setup.
        /// </summary>
        protected override void baseDataLoad()
        {
            // In portrait screens the toggle buttons are stacked under the print button at the
            // void button's width.
            if (CNN.WinFormWidth < CNN.WinFormHeight)
            {
                chShowVoid.Left = this.btPrint.Left;
                ChShowList.Left = this.btPrint.Left;
                chShowUnPaid.Left = this.btPrint.Left;
                chIncDcharge.Left = this.btPrint.Left;
                chShowSection.Left = this.btPrint.Left;

                // Each button starts 15 pixels below the one before it, beginning under btPrint.
                // chShowCashDrawerHost is not moved here.
                chShowVoid.Top = this.btPrint.Top + this.btPrint.Height + 15;
                ChShowList.Top = chShowVoid.Top + chShowVoid.Height + 15;
                chShowUnPaid.Top = ChShowList.Top + ChShowList.Height + 15;
                chIncDcharge.Top = chShowUnPaid.Top + chShowUnPaid.Height + 15;
                chShowSection.Top = chIncDcharge.Top + chIncDcharge.Height + 15;

                ChShowList.Width = chShowVoid.Width;
                chShowUnPaid.Width = chShowVoid.Width;
                chIncDcharge.Width = chShowVoid.Width;
                chShowSection.Width = chShowVoid.Width;
            }
            // The base setLang translates the inherited controls, and setlang3 then sets this
            // form's toggle captions.
            this.setLang();
            setlang3();
            // The order type table is loaded only when it is still empty.
            if (CNN.OrderTypeTB.Rows.Count == 0) MainLibLite.loadOrderTypeTB();
            // Only rows with isenable = 1 are kept. GetReport and the unpaid list walk this array,
            // so order types that are not enabled get no blocks.
            OrderTypeDrs = CNN.OrderTypeTB.Select(" isenable = 1 ");
            // The button is hidden first and shown again by the loop, so its visibility depends
            // only on whether id 0 is enabled.
            this.chIncDcharge.Visible = false;
            // The delivery-fee toggle is useful only when order type 0 is enabled.
            for (int i = 0; i < OrderTypeDrs.Length; i++)
            { if (Convert.ToInt32(OrderTypeDrs[i]["id"]) == 0) this.chIncDcharge.Visible = true; }
            // When the void button is turned off by configuration, it is also unchecked, which
            // keeps both void sections out of the report.
            if (CNN.boolConfig("ReportShowVoidButton"))
            {
                chShowVoid.Visible = true;
            }
            else
            {
                chShowVoid.Checked = false;
                chShowVoid.Visible = false;
            }
            // The sample and thin layouts start with void, delivery fee and unpaid turned off.
            if (CNN.boolConfig("SampleCashierReport"))
            {
                chShowVoid.Checked = false;
                chIncDcharge.Checked = false;
                chShowUnPaid.Checked = false;
            }
            // ThinCashierReport applies the same three defaults as the sample layout. When both
            // settings are on, the result is the same.
            if (CNN.boolConfig("ThinCashierReport"))
            {
                chShowVoid.Checked = false;
                chIncDcharge.Checked = false;
                chShowUnPaid.Checked = false;
            }
            // Otherwise the cashier-machine button stays hidden and unchecked, and no host filter
            // is added to any query.
            if (CNN.boolConfig("CurrentCashiermachine")) chShowCashDrawerHost.Visible = true;
            // A separate MyDBC is used for this one read. Its connection is closed and disposed
            // right after.
            MyDBC myDBC1 = new MyDBC();
            // readfill puts the query's result into dStartAmount by reference.
            string sqlc = "select StartAmount from description where ID != -1";
            myDBC1.readfill(myDBC1.Mysqlconn, ref dStartAmount, sqlc);
            myDBC1.Mysqlconn.Close();
            myDBC1.Mysqlconn.Dispose();
            myDBC1 = null;
            // From here on, checkbox changes trigger a report rebuild.
            isFirst = false;

            // Both settings hold '|'-separated lists. The text list gives the labels and the id
            // list gives the category ids for the per-type category totals.
            string strCataReportText3 = CNN.config("CataReportText3");
            string strCataReportCataIDList3 = CNN.config("CataReportCataIDList3");
            // Empty entries are dropped. If either list is empty, CataShowTotal does nothing.
            DetailTxt3 = strCataReportText3.Split("|".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
            DetailCataIDs3 = strCataReportCataIDList3.Split("|".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
        }

        /// <summary>
        /// Sets the captions of the six toggles through CNN.funcLang. It is called at load and
        /// again whenever the base form calls setlang2.
        /// </summary>
        private void setlang3()
        {
            ChShowList.Text = CNN.funcLang("Show List");
            chIncDcharge.Text = CNN.funcLang("Include") + " " + CNN.funcLang("Delivery Fee");
            chShowUnPaid.Text = CNN.funcLang("Show UnPaid");
            chShowVoid.Text = CNN.funcLang("Show Void");
            chShowSection.Text = CNN.funcLang("Show Section");
            chShowCashDrawerHost.Text = CNN.funcLang("Current Cashier Machine");
        }

        /// <summary>
        /// Override hook of frmReport, so its language refresh also updates this form's toggle
        /// captions.
        /// </summary>
        public override void setlang2()
        {
            setlang3();
        }

        /// <summary>
        /// Hands page printing to the base form's PrintDocument1_PrintPage_1 with the same sender
        /// and arguments.
        /// </summary>
        protected override void PrintDocument2_PrintPage(object sender, PrintPageEventArgs e)
        {
            this.PrintDocument1_PrintPage_1(sender, e);
        }

        /// <summary>
        /// Port-based printing goes to the base PrintDocument1a_PrintPage_1 with the given port
        /// name.
        /// </summary>
        protected override void PrintDocument2a_PrintPage(string PrinterPort)
        {
            this.PrintDocument1a_PrintPage_1(PrinterPort);
        }

        /// <summary>
        /// Rebuilds on every change, even during load. When the old-style branch of GetReport flips
        /// this button, this handler runs the nested build.
        /// </summary>
        private void ChShowList_CheckedChanged(object sender, System.EventArgs e)
        {
            // White marks a button as on and light gray as off. The other toggle handlers use the
            // same colors.
            ChShowList.BackColor = ChShowList.Checked ? Color.White : Color.LightGray;
            GetReport();
        }

        /// <summary>
        /// Rebuilds the whole report on each call. ListBox1 is cleared, every query runs on one
        /// MyDBC connection that is closed at the end, totals are summed in local variables, and
        /// sections are appended in a fixed order.
        /// </summary>
        protected override void GetReport()
        {
            // The first call under either old-style setting forces the old layout once. Setting
            // ChShowList.Checked raises its CheckedChanged handler, which calls GetReport again.
            // By then oldStyle is already true, so that nested call takes the else branch and
            // builds the report. Without the flag, each call would re-enter this branch.
            if ((CNN.boolConfig("ShowOrderListAndNoSectionInEmpReport") || CNN.boolConfig("UseOldStyleForAllReport")) && !oldStyle)
            {
                // This must be set before any Checked property changes, because those changes
                // re-enter GetReport.
                oldStyle = true;
                ChShowList.Checked = true;
                chShowUnPaid.Checked = false;
                chShowVoid.Checked = false;
                if (isIncomeReport) chShowSection.Checked = true;
            }
            else
            {
                // These forced settings are applied again on every build. If one of them actually
                // changes a button, that button's handler runs GetReport nested and builds the
                // report. This outer call then clears the list and builds it again with the same
                // state.
                if (CNN.boolConfig("CashierReportForceSectionReport")) chShowSection.Checked = true;
                if (CNN.boolConfig("CashierReportNoGrossSales")) ChShowList.Checked = false;

                // Empty strings add no condition. The second string targets invoiceHistory for
                // history mode.
                string strCurrentCashiermachine = "";
                string strCurrentCashiermachine2 = "";
                // With the cashier-machine option, only invoices written from this computer's host
                // name are counted.
                if (chShowCashDrawerHost.Checked)
                {
                    strCurrentCashiermachine = " and invoice.host='" + System.Net.Dns.GetHostName() + "' ";
                    strCurrentCashiermachine2 = " and invoiceHistory.host='" + System.Net.Dns.GetHostName() + "' ";
                }

                MyDBC myDBC1 = new MyDBC();

                string currentSql = "";
                string strOut = "";

                // Because the list starts empty, every line below belongs to this build only.
                this.ListBox1.Items.Clear();
                // CNN.resname heads the report, and the title line follows it.
                this.ListBox1.Items.Add(CNN.resname);
                this.ListBox1.Items.Add("   " + (isIncomeReport ? CNN.funcLang("Income Report") : CNN.funcLang("Cashier Report")) + ": ");
                if (chShowCashDrawerHost.Checked)
                {
                    this.ListBox1.Items.Add("   ### " + CNN.funcLang("Cashier Machine") + ": " + System.Net.Dns.GetHostName() + " ###");
                }

                // An empty TIME_START and TIME_END means whole days were chosen. endDate is
                // exclusive, so endDate minus one day is the last day shown. Example: start 2nd,
                // end 3rd is shown as a single date.
                if (this.TIME_START == string.Empty && this.TIME_END == string.Empty)
                {
                    if (this.startDate.Date == endDate.AddDays(-1).Date)
                    {
                        // st holds a quoted date literal for SQL, so Substring(1, 10) skips the
                        // opening quote and takes the yyyy-MM-dd part.
                        this.ListBox1.Items.Add("   " + CNN.funcLang("Date") + " " + st.Substring(1, 10));
                    }
                    else
                    {
                        // The end of the range is shown as endDate minus one day, while the start
                        // comes from the quoted st literal.
                        this.ListBox1.Items.Add("   " + CNN.funcLang("From") + " " + st.Substring(1, 10) + "  " + CNN.funcLang("To") + " " + endDate.AddDays(-1).Date.ToString("yyyy-MM-dd"));
                    }
                }
                else
                {
                    // With explicit times, the quotes around the SQL literals are stripped for
                    // display only.
                    this.ListBox1.Items.Add("   " + CNN.funcLang("From") + " " + this.st.Replace("'", ""));
                    this.ListBox1.Items.Add("   " + CNN.funcLang("To") + " " + this.et.Replace("'", ""));
                }
                // Spacer line, which the compact sample and thin layouts leave out.
                if (!CNN.boolConfig("SampleCashierReport") && !CNN.boolConfig("ThinCashierReport")) this.ListBox1.Items.Add("");

                // Paid invoices are selected by payment time, not by order time. An order placed
                // yesterday and paid today counts today.
                currentSql = "select invoice.*,orders.*,invoice.host as machine from invoice,orders where   invoice.OrderID= orders.OrderID    and invoice.voidflag <>1  and invoice.OpTag =1 and  invoice.paytime>=" + this.st + " and  invoice.paytime< " + this.et + strCurrentCashiermachine + " order by invoice.OrderID, InvoiceID ";
                // History mode reads the archive tables. Every query below has a matching history
                // variant that must be kept in step with it.
                if (isHistory)
                {
                    currentSql = "select invoiceHistory.*,ordersHistory.*,invoiceHistory.host as machine from invoiceHistory,ordersHistory where   invoiceHistory.OrderID=  ordershistory.OrderID    and invoiceHistory.voidflag <>1  and invoiceHistory.OpTag =1 and  invoiceHistory.paytime>=" + this.st + " and  invoiceHistory.paytime< " + this.et + strCurrentCashiermachine2 + " order by invoiceHistory.OrderID, InvoiceID ";
                }
                // This setting switches the paid list to select by the order's timestamp, so all
                // invoices of an order fall on the order's date.
                if (CNN.boolConfig("PayTimeSameDateForOrder"))
                {
                    currentSql = "select invoice.*,orders.*,invoice.host as machine  from invoice,orders where   invoice.OrderID= orders.OrderID    and invoice.voidflag <>1  and invoice.OpTag =1 and   orders.timstamp>=" + this.st + " and orders.timstamp< " + this.et + strCurrentCashiermachine + " order by invoice.OrderID, InvoiceID ";

                    if (isHistory)
                    {
                        currentSql = "select invoiceHistory.*,ordersHistory.*,invoiceHistory.host as machine  from invoiceHistory,ordersHistory where   invoiceHistory.OrderID=  ordershistory.OrderID    and invoiceHistory.voidflag <>1  and invoiceHistory.OpTag =1 and    ordershistory.timstamp>=" + this.st + " and  ordershistory.timstamp< " + this.et + strCurrentCashiermachine2 + " order by invoiceHistory.OrderID, InvoiceID ";
                    }
                }

                // These rows drive the paid listing, the order-type blocks and every payment-type
                // total below.
                myDBC1.TableFill(myDBC1.Mysqlconn, currentSql, ref this.mydatatable);
                // ordertl starts as the number of paid, non-voided invoice rows. The loop below
                // lowers it to a count of distinct orders.
                ordertl = mydatatable.Rows.Count;
                // Gift card activity. Type C or A counts as sales, and type F counts as refunds.
                // The net gift amount x16 - xR is added to the gross figures below.
                double x16 = 0; currentSql = "select sum(amount) from  giftcardlog where (OperateType='C' or OperateType='A') and void=false and Operatetime>=" + this.st + " and  operatetime<" + this.et;
                // readfill writes each SQL sum into its variable by reference. All four gift sums
                // cover the same Operatetime range and ignore the host filter.
                myDBC1.readfill(myDBC1.Mysqlconn, ref x16, currentSql);
                double xR = 0; currentSql = "select sum(amount) from  giftcardlog where OperateType='F' and void=false and Operatetime>=" + this.st + " and  operatetime<" + this.et;
                myDBC1.readfill(myDBC1.Mysqlconn, ref xR, currentSql);
                // These two sums are the cash-paid parts of gift sales and refunds, used when
                // reconciling the cash drawer.
                double x132 = 0; currentSql = "select sum(amount) from  giftcardlog where PaymentMethod ='Cash' and (OperateType='C' or OperateType='A') and void=false and Operatetime>=" + this.st + " and  operatetime<" + this.et;
                myDBC1.readfill(myDBC1.Mysqlconn, ref x132, currentSql);
                double xS = 0; currentSql = "select sum(amount) from  giftcardlog where PaymentMethod ='Cash' and OperateType='F' and void=false and Operatetime>=" + this.st + " and  operatetime<" + this.et;
                myDBC1.readfill(myDBC1.Mysqlconn, ref xS, currentSql);

                // The order-level totals have no host column of their own, so they are limited to
                // orders that have at least one invoice from this host.
                string strCurrentCashiermachine3 = "";
                string strCurrentCashiermachine4 = "";
                if (chShowCashDrawerHost.Checked)
                {
                    strCurrentCashiermachine3 = " and OrderID In(select OrderID from invoice where host='" + System.Net.Dns.GetHostName() + "')";
                    strCurrentCashiermachine4 = " and ordersHistory.OrderID In(select OrderID from invoiceHistory where host='" + System.Net.Dns.GetHostName() + "')";
                }
                // An order counts as paid for tax, discount and other charge if its paystatus is
                // non-zero or anything has been paid on it. Partly paid orders are therefore
                // included.
                currentSql = "select sum(Subtotal) as SumSubTotal,sum(tax) as SumTax,sum(Discount) as SumDiscount,sum(OtherCharge) as SumOtherCharge  from  orders where (paystatus <> 0 or paidamount >0) and timstamp>=" + this.st + " and  timstamp< " + this.et + strCurrentCashiermachine3;
                if (isHistory)
                {
                    // The history form filters through ordersHistory.OrderID and invoiceHistory by
                    // way of strCurrentCashiermachine4.
                    currentSql = "select sum(Subtotal) as SumSubTotal,sum(tax) as SumTax,sum(Discount) as SumDiscount,sum(OtherCharge) as SumOtherCharge  from  ordershistory where (paystatus <> 0 or paidamount >0) and timstamp>=" + this.st + " and  timstamp< " + this.et + strCurrentCashiermachine4;
                }
                DataTable myDataTable3 = new DataTable();
                // The result is one row of sums, read later as SumTax, SumDiscount and
                // SumOtherCharge.
                myDBC1.TableFill(myDBC1.Mysqlconn, currentSql, ref myDataTable3);
                double unpaidtl = 0;
                // Unpaid means paystatus other than 1. This feeds the unpaid order listing.
                currentSql = "select * from  orders where paystatus<>1 and timstamp>=" + this.st + " and  timstamp< " + this.et + " order by OrderType,OrderID";
                if (isHistory)
                {
                    currentSql = "select * from  ordershistory where paystatus<>1 and timstamp>=" + this.st + " and  timstamp< " + this.et + " order by OrderType,OrderID";
                }
                DataTable dt_atuo_unpaid_order = new DataTable();
                // This table is split by order type in the unpaid section near the end.
                myDBC1.TableFill(myDBC1.Mysqlconn, currentSql, ref dt_atuo_unpaid_order);

                // One row per order that has at least one deleted dish. It is the header list for
                // the voided-dishes section.
                currentSql = "select  orders.*   from  orderdetails,orders where   orderdetails.orderid =orders.orderid and  deleted <>0 and orders.timstamp>=" + this.st + " and  orders.timstamp< " + this.et + " group by orderid  ";
                if (isHistory)
                {
                    currentSql = "select   ordershistory.*   from   orderdetailshistory,ordersHistory where    orderdetailshistory.orderid =ordersHistory.orderid and  deleted <>0 and  ordershistory.timstamp>=" + this.st + " and   ordershistory.timstamp< " + this.et + " group by orderid  ";
                }
                DataTable dt_orderdetails_void_order = new DataTable();
                // Rows may be added to this table later, for orders whose payment was voided and
                // which have no deleted dishes of their own.
                myDBC1.TableFill(myDBC1.Mysqlconn, currentSql, ref dt_orderdetails_void_order);

                // The deleted dish lines themselves, matched back to the orders above by orderid.
                currentSql = "select  orderdetails.* from  orderdetails,orders where   orderdetails.orderid =orders.orderid and   orderdetails.deleted <>0 and orders.timstamp>=" + this.st + " and  orders.timstamp< " + this.et + " ";
                if (isHistory)
                {
                    currentSql = "select   orderdetailshistory.* from   orderdetailshistory,ordersHistory where    orderdetailshistory.orderid =ordersHistory.orderid and    orderdetailshistory.deleted <>0 and  ordershistory.timstamp>=" + this.st + " and   ordershistory.timstamp< " + this.et + " ";
                }
                DataTable dt_orderdetails_void_dish = new DataTable();
                // Rows copied from dt2b may also be added to this table in the voided-dishes
                // section.
                myDBC1.TableFill(myDBC1.Mysqlconn, currentSql, ref dt_orderdetails_void_dish);

                // Paid invoices that were later voided, for the paid-voided list.
                currentSql = "select * from invoice   inner join  orders on invoice.OrderID= orders.OrderID  where voidflag <>0 and OpTag =1 and  paytime>=" + this.st + " and  paytime< " + this.et + strCurrentCashiermachine + " order by invoice.orderid,InvoiceID ";
                if (isHistory)
                {
                    currentSql = "select * from invoiceHistory  inner join  ordershistory on invoiceHistory.OrderID=  ordershistory.OrderID  where voidflag <>0 and OpTag =1 and  paytime>=" + this.st + " and  paytime< " + this.et + strCurrentCashiermachine2 + " order by invoiceHistory.orderid,InvoiceID ";
                }
                DataTable dt_paidVoid_Invoice = new DataTable();
                // Each line of the paid-voided list comes from this table. When it is empty, the
                // list prints No Paid Voided instead.
                myDBC1.TableFill(myDBC1.Mysqlconn, currentSql, ref dt_paidVoid_Invoice);

                // Cash payouts use their own timstamp column and ignore the host filter.
                currentSql = "select sum(amount) from cashpayout  where  void=false and timstamp>=" + this.st + " and  timstamp<" + this.et;
                myDBC1.readfill(myDBC1.Mysqlconn, ref this.myCashPayout, currentSql);

                // Amount still due per order is subtotal plus tax, minus what has been paid and
                // minus discount. The delivery fee is added only when the delivery-fee button is
                // on. Example: 40 + 3.20 - 10 - 2 + 5 gives 36.20.
                if (chIncDcharge.Checked)
                {
                    currentSql = "select sum(subtotal+Tax-paidamount-discount+dcharge) as unpaidTotal from  orders where paystatus<>1 and timstamp>=" + this.st + " and  timstamp< " + this.et + " ";
                    if (isHistory)
                    {
                        currentSql = "select sum(subtotal+Tax-paidamount-discount+dcharge) as unpaidTotal from  ordershistory  where paystatus<>1 and timstamp>=" + this.st + " and  timstamp< " + this.et + " ";
                    }
                }
                else
                {
                    currentSql = "select sum(subtotal+Tax-paidamount-discount) as unpaidTotal from  orders where paystatus<>1 and timstamp>=" + this.st + " and  timstamp< " + this.et + " ";
                    if (isHistory)
                    {
                        currentSql = "select sum(subtotal+Tax-paidamount-discount) as unpaidTotal from  ordershistory where paystatus<>1 and timstamp>=" + this.st + " and  timstamp< " + this.et + " ";
                    }
                }
                // unpaidtl is printed as Total Unpaid Amount. Together with ordertl, it also
                // decides whether the paid and summary section runs.
                myDBC1.readfill(myDBC1.Mysqlconn, ref unpaidtl, currentSql);
                // Orders and lines that were not deleted. They are used to rebuild the dish list
                // of an order whose payment was voided; see the voided-dishes section.
                currentSql = "select  orders.*   from  orderdetails,orders where   orderdetails.orderid =orders.orderid and  deleted <>1 and orders.timstamp>=" + this.st + " and  orders.timstamp< " + this.et + " group by orderid  ";
                if (isHistory)
                {
                    currentSql = "select   ordershistory.*   from   orderdetailshistory,ordersHistory where    orderdetailshistory.orderid =ordersHistory.orderid and  deleted <>1 and  ordershistory.timstamp>=" + this.st + " and   ordershistory.timstamp< " + this.et + " group by orderid  ";
                }
                DataTable dt2 = new DataTable();
                // dt2 supplies the order header row that is copied into the voided-order list.
                myDBC1.TableFill(myDBC1.Mysqlconn, currentSql, ref dt2);

                // dt2b holds the line rows that are copied in as voided dishes for such orders.
                currentSql = "select  orderdetails.* from  orderdetails,orders where   orderdetails.orderid =orders.orderid and   orderdetails.deleted <> 1 and orders.timstamp>=" + this.st + " and  orders.timstamp< " + this.et + " ";
                if (isHistory)
                {
                    currentSql = "select   orderdetailshistory.* from   orderdetailshistory,ordersHistory where    orderdetailshistory.orderid =ordersHistory.orderid and    orderdetailshistory.deleted <> 1 and  ordershistory.timstamp>=" + this.st + " and   ordershistory.timstamp< " + this.et + " ";
                }
                DataTable dt2b = new DataTable();
                myDBC1.TableFill(myDBC1.Mysqlconn, currentSql, ref dt2b);

                // dt3 repeats the paid, non-voided invoice selection by paytime. It is used to
                // tell whether a voided order still has a valid payment. Unlike mydatatable, it is
                // not switched by PayTimeSameDateForOrder.
                currentSql = "select * from invoice   inner join  orders on invoice.OrderID= orders.OrderID  where voidflag <>1 and OpTag =1 and  paytime>=" + this.st + " and  paytime< " + this.et + strCurrentCashiermachine + " order by invoice.orderid, InvoiceID ";
                if (isHistory)
                {
                    currentSql = "select * from invoiceHistory  inner join  ordershistory on invoiceHistory.OrderID=  ordershistory.OrderID  where voidflag <>1 and OpTag =1 and  paytime>=" + this.st + " and  paytime< " + this.et + strCurrentCashiermachine2 + " order by invoiceHistory.orderid, InvoiceID ";
                }
                DataTable dt3 = new DataTable();
                myDBC1.TableFill(myDBC1.Mysqlconn, currentSql, ref dt3);

                // Orders whose recorded paidamount does not equal invoice amount plus tip. They
                // are listed as discrepancies under the section and order-type totals.
                currentSql = "select orders.ordertype,orders.paidamount,orders.todaysid, invoice.orderid,sum(invoice.Amount) as payamount,Sum(invoice.tip) as paytip  from orders,invoice where orders.orderid=invoice.orderid and orders.paidamount <>invoice.amount+invoice.tip and invoice.voidflag<>1 and TimStamp>=" + this.st + " and  orders.timstamp< " + this.et + strCurrentCashiermachine + "  group by orderid";
                if (isHistory)
                {
                    currentSql = "select  ordershistory.ordertype,ordersHistory.paidamount,ordersHistory.todaysid, invoiceHistory.orderid,sum(invoiceHistory.Amount) as payamount,Sum(invoiceHistory.tip) as paytip  from  ordershistory,invoiceHistory where  ordershistory.orderid=invoiceHistory.orderid and  ordershistory.paidamount <>invoiceHistory.amount+invoiceHistory.tip and invoiceHistory.voidflag<>1 and TimStamp>=" + this.st + " and   ordershistory.timstamp< " + this.et + strCurrentCashiermachine2 + "  group by orderid";
                }
                DataTable dt3x = new DataTable();
                // dt3x is filtered per order type in the OrderTypeTotalReport block, and as a
                // whole after the section report.
                myDBC1.TableFill(myDBC1.Mysqlconn, currentSql, ref dt3x);

                // Running totals by payment type, filled by the switch below. Gross totals include
                // tip. The *_nodeli and x4 to x7 variants also take off the delivery fee.
                double x1 = 0;
                // The switch fills these pairs: x1 and x4 for Master, x2 and x5 for Visa, discover
                // and x6 for Discover, amex and x7 for Am Ex. The first of each pair is gross with
                // tip, and the second also leaves out delivery fees.
                double x2 = 0;
                double x3 = 0;
                double x4 = 0;
                double x5 = 0;
                double x6 = 0;
                double x7 = 0;
                double x8 = 0;
                double x9 = 0;
                double discover = 0;
                double amex = 0;
                // cash and cash_nodeli hold payment type 5. x8 collects all delivery fees and x9
                // all tips, across every order type.
                double cash = 0;
                double cash_nodeli = 0;
                // debit holds type 8 without tip. debit_nodeli includes the tip but leaves out
                // delivery fees.
                double debit = 0;
                double debit_nodeli = 0;

                // The i1 to i10 values hold tips per card type, or amounts for the other payment
                // types; see the switch for each code.
                double i1 = 0;
                // The mapping is i1 Master tips, i2 Visa tips, i3 Discover tips, i4 Am Ex tips, i5
                // debit tips and i6 cash tips. i7, i8, i9 and i10 hold the amounts paid by club,
                // complimentary, Carte B and house account.
                double i2 = 0;
                double i3 = 0;
                double i4 = 0;
                double i5 = 0;
                double i6 = 0;
                double i7 = 0;
                double i8 = 0;
                double i9 = 0;
                double i10 = 0;

                // Invoice counts per payment type, shown in the quantity line of the sample
                // report.
                int i1b = 0;
                // The mapping is i1b Master, i2b Visa, i3b Discover, i4b Am Ex, i5b cash and i6b
                // debit. Each counts invoice rows, not orders.
                int i2b = 0;
                int i3b = 0;
                int i4b = 0;
                int i5b = 0;
                int i6b = 0;

                // giftcard10 sums gift card payments (type 6) and m1b sums check payments (type
                // 7), amounts only without tips.
                double giftcard10 = 0;
                double m1b = 0;

                PaidVoidOrder = new ArrayList();
                // These collect the grand totals printed at the end of the voided-dishes section.
                double PaidVoidOrder_Amounts = 0;
                int PaidVoidOrder_Items = 0;

                // The whole paid and summary section is built only when there is at least one paid
                // invoice or at least 0.01 unpaid. Otherwise only the header, the unpaid list and
                // the void list can appear.
                if (ordertl != 0 || unpaidtl >= 0.01)
                {
                    // The column header is printed only when invoice lines will follow it.
                    if (ChShowList.Checked)
                    {
                        string hdr_strg = "Invoice# OrderID Amount PaymentType Paytime";
                        // RequiredPasswordForCashier is checked last, so it overrides
                        // NoInvoiceIDforReport for the header.
                        if (CNN.boolConfig("NoInvoiceIDforReport")) hdr_strg = "OrderID Amount PaymentType Paytime";
                        if (CNN.boolConfig("RequiredPasswordForCashier"))
                        {
                            hdr_strg = "Cashier# OrderID Amount PaymentType Paytime";
                        }
                        this.ListBox1.Items.Add(CNN.funcLang(hdr_strg));
                    }
                    // Only enabled order types are shown. A paid invoice whose order type is
                    // disabled is not counted in any total below.
                    for (int m = 0; m < OrderTypeDrs.Length; m++)
                    {
                        DataView dv1 = new DataView(mydatatable);
                        // RowFilter compares against the id text. This gives one view per enabled
                        // order type over the same paid rows.
                        dv1.RowFilter = "ordertype =" + OrderTypeDrs[m]["id"].ToString();

                        // The type heading appears only when the type has paid rows and the list
                        // is on.
                        if (dv1.Count > 0 && ChShowList.Checked)
                        {
                            string myOrderTypeName = CNN.OrdertypeName(Convert.ToInt32(OrderTypeDrs[m]["id"]));
                            // A third-language name holds two names joined by
                            // ThirdLanguageSeparator. Language status 3 keeps the part after the
                            // separator and status 1 keeps the part before it. The same split is
                            // repeated wherever an order-type name is printed.
                            if (CNN.Lang3 && CNN.LangStatus == 3)
                            {
                                int iSplit = myOrderTypeName.IndexOf(CNN.config("ThirdLanguageSeparator"));
                                if (iSplit != -1) myOrderTypeName = myOrderTypeName.Substring(iSplit + 1);
                            }
                            if (CNN.Lang3 && CNN.LangStatus == 1)
                            {
                                int iSplit = myOrderTypeName.IndexOf(CNN.config("ThirdLanguageSeparator"));
                                if (iSplit != -1) myOrderTypeName = myOrderTypeName.Substring(0, iSplit);
                            }
                            this.ListBox1.Items.Add("--- " + myOrderTypeName + " ---");
                        }

                        // Per-type accumulators: amount without tip, tips, delivery fees, the last
                        // OrderID seen, and the item count.
                        double orderAmount = 0;
                        double orderAmount_tip = 0;
                        double orderAmount_dcharge = 0;
                        int orderAmount_orderid = 0;
                        int orderitems = 0;

                        for (int i = 0; i <= dv1.Count - 1; i++)
                        {
                            // Reset for each invoice. It holds the delivery fees of the other
                            // orders paid on this invoice through UnionPay.
                            double dCurrentDcharge = 0;
                            DataRowView drView1 = dv1[i];
                            double dAmount = Convert.ToDouble(drView1["Amount"]);
                            double dTip = Convert.ToDouble(drView1["tip"]);
                            int dPaymentType = Convert.ToInt32(drView1["PaymentType"]);
                            // This stays 0 for order types other than 0. Their no-delivery totals
                            // then lose only the UnionPay partner fees.
                            double d_dcharge = 0;

                            if (Convert.ToInt32(OrderTypeDrs[m]["id"]) == 0)
                            {
                                // This is the order's whole fee. The code below may scale it down
                                // to this invoice's share.
                                d_dcharge = Convert.ToDouble(drView1["dcharge"]);
                                // Only delivery orders (order type 0) carry a delivery fee in this
                                // report. With a single invoice the whole dcharge of the order
                                // goes to that invoice.
                                DataRow[] rs = mydatatable.Select(" OrderID=" + Convert.ToInt32(drView1["OrderID"]));
                                if (rs.Length > 1)
                                {
                                    double rsa = 0;
                                    for (int j = 0; j < rs.Length; j++)
                                    {
                                        // rsa sums the amounts, without tips, of every paid row of
                                        // this order in mydatatable.
                                        rsa += Convert.ToDouble(rs[j]["Amount"]);
                                    }
                                    if (rsa > 0)
                                    {
                                        // Spreads the order's delivery fee over its paid invoices
                                        // in proportion to each invoice amount, so the fee is
                                        // counted once per order however many invoices it has.
                                        // Example: a fee of 5.00 on an order paid as 30.00 and
                                        // 20.00 gives 3.00 and 2.00. When the order's invoices sum
                                        // to zero or less, no fee is assigned, which also avoids
                                        // dividing by zero.
                                        d_dcharge = d_dcharge * dAmount / rsa;
                                    }
                                    else
                                    {
                                        d_dcharge = 0;
                                    }
                                }
                            }
                            // x3 is the overall paid total including tip and delivery fee. Every
                            // gross and income figure below starts from it.
                            DateTime pt = Convert.ToDateTime(drView1["PayTime"]);
                            x3 = x3 + dAmount + dTip;
                            if (ChShowList.Checked)
                            {
                                // The invoice number is padded to seven columns with
                                // Globals.rdstr.
                                string InvoiceID = Globals.rdstr(drView1["InvoiceID"].ToString(), 7);
                                if (CNN.boolConfig("NoInvoiceIDforReport")) InvoiceID = "";
                                // When cashiers must log in, the first column shows the cashier's
                                // name instead of the invoice number. If the lookup fails, it is
                                // padded with seven blanks so the columns stay aligned.
                                if (CNN.boolConfig("RequiredPasswordForCashier"))
                                {
                                    try
                                    {
                                        InvoiceID = Globals.rdstr(CNN.getWaiterName(Convert.ToInt32(drView1["CashierWaiterID"])), 7);
                                    }
                                    catch
                                    {
                                        InvoiceID = "       ";
                                    }
                                }

                                // Sub-order suffixes come from CNN.getSplitChr for the order's
                                // split list. Without either setting, the suffix stays empty.
                                string strSubChar = "";
                                if (CNN.boolConfig("SubOrderOldStyle")
                                    || CNN.boolConfig("SubOrderOldStyleNum/Count")
                                    )
                                {
                                    int Iordid = Convert.ToInt32(drView1["OrderID"]);
                                    string strView = CNN.SplitFromList(Iordid);
                                    strSubChar = CNN.getSplitChr(Iordid, strView);
                                }
                                double cDamount = dAmount;
                                // Only the printed line drops the fee when delivery fees are
                                // excluded. The totals still use dAmount.
                                if (!chIncDcharge.Checked && Convert.ToInt32(OrderTypeDrs[m]["id"]) == 0) cDamount -= d_dcharge;
                                int padN = 4;
                                // Sub-order suffixes can be longer in the Num/Count style, so the
                                // ticket column is widened from 4 to 7.
                                if (CNN.boolConfig("SubOrderOldStyleNum/Count")) padN = 7;
                                // The ticket column is '#' plus TodaysID and any suffix, padded to
                                // padN columns.
                                string Tid = Globals.rdstr("#" + drView1["TodaysID"].ToString().Trim() + strSubChar, padN);
                                if (CNN.boolConfig("NoShowTodaysID")) Tid = "";
                                // Line layout: id, ticket, '$' and the amount to two decimals in
                                // seven columns, the payment name in five columns from
                                // CNN.hashpayment, then hour:minute and month/day. Example: hour 9
                                // and minute 5 print as 9:05, because only the minutes get a
                                // leading zero.
                                string strText = InvoiceID + " " +
                                                  Tid + " $" +
                                                  Globals.rdstr(Globals.StringFormat(cDamount, ".00"), 7) +
                                                  " " + Globals.rdstr(CNN.hashpayment[dPaymentType], 5) +
                                                  " " + pt.Hour + ":" + (pt.Minute > 9 ? pt.Minute.ToString() : "0" + pt.Minute.ToString()) +
                                                  " " + pt.Month + "/" + pt.Day;
                                this.ListBox1.Items.Add(strText);
                                // Tendered amount and change are printed only for cash (type 5),
                                // and only when change was given.
                                if (CNN.boolConfig("SavePayAmountAndChange") && dPaymentType == 5)
                                {
                                    // Both columns are read only for cash rows, and only under
                                    // this setting.
                                    double PayChange = Convert.ToDouble(drView1["PayChange"]);
                                    double PayAmount = Convert.ToDouble(drView1["PayAmount"]);
                                    if (PayChange > 0)
                                    {
                                        string strTextC = "( " + CNN.funcLang("Pay") + ":$" + Globals.rdstr(Globals.StringFormat(PayAmount, ".00"), 7).Trim() +
                                        " " + CNN.funcLang("Change") + ":$" + Globals.rdstr(Globals.StringFormat(PayChange, ".00"), 7).Trim() +
                                        " )";
                                        this.ListBox1.Items.Add(strTextC);
                                    }
                                }

                            }
                            // The unionpay field lists the OrderIDs paid together on one invoice,
                            // separated by "|". A value of two characters or fewer cannot hold two
                            // ids and is skipped.
                            string unionPay = drView1["unionpay"].ToString().Trim();
                            if (unionPay.Length > 2)
                            {
                                // Empty entries from a leading or trailing '|' are dropped before
                                // the ids are counted.
                                string[] unOrders = unionPay.Split("|".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                                if (unOrders.Length > 1)
                                {
                                    // strText lists every ticket in the group. strNull collects
                                    // the tickets of other order types, which nStep counts.
                                    string strText = "(UnionPay:";
                                    int nStep = 0;
                                    string strNull = "";
                                    int currOrderType = Convert.ToInt32(drView1["OrderType"]);
                                    for (int jj = 0; jj < unOrders.Length; jj++)
                                    {
                                        // Each entry must be numeric. Convert.ToInt32 throws on
                                        // anything else.
                                        int ordersn = Convert.ToInt32(unOrders[jj]);
                                        int ordersnTodaysid = CNN.getTodaysID(ordersn);
                                        // This invoice's own order is listed too, because the loop
                                        // covers every id in the group.
                                        strText += "#" + ordersnTodaysid.ToString();

                                        // Each other order in the group adds its own delivery fee.
                                        // Orders of the same type also count as extra items, while
                                        // orders of other types are listed separately.
                                        // dCurrentDcharge carries those fees so the no-delivery
                                        // totals below take them off this invoice.
                                        if (unOrders[jj].Trim() != drView1["OrderID"].ToString().Trim())
                                        {
                                            // The partner order's fee is added to the type's fee
                                            // total and also to this invoice's deduction.
                                            double dcharge = CNN.getDcharge(Convert.ToInt32(unOrders[jj]));
                                            orderAmount_dcharge += dcharge;
                                            dCurrentDcharge += dcharge;

                                            // A partner of the same type is counted as an extra
                                            // item here, on top of the OrderID-based count further
                                            // down.
                                            int iOTID = CNN.getOrderType(ordersn);
                                            if (iOTID == Convert.ToInt32(OrderTypeDrs[m]["id"]))
                                            {
                                                orderitems++;
                                            }
                                            else
                                            {
                                                nStep++;
                                                string myOrderTypeName = CNN.OrdertypeName(iOTID);
                                                if (CNN.Lang3 && CNN.LangStatus == 3)
                                                {
                                                    int iSplit = myOrderTypeName.IndexOf(CNN.config("ThirdLanguageSeparator"));
                                                    if (iSplit != -1) myOrderTypeName = myOrderTypeName.Substring(iSplit + 1);
                                                }
                                                if (CNN.Lang3 && CNN.LangStatus == 1)
                                                {
                                                    int iSplit = myOrderTypeName.IndexOf(CNN.config("ThirdLanguageSeparator"));
                                                    if (iSplit != -1) myOrderTypeName = myOrderTypeName.Substring(0, iSplit);
                                                }
                                                // Other-type partners are shown with their localized
                                                // type name in brackets.
                                                strNull += "#" + ordersnTodaysid + "(" + myOrderTypeName + ")";
                                            }
                                        }

                                    }
                                    strText += ")";
                                    if (ChShowList.Checked)
                                    {
                                        this.ListBox1.Items.Add(strText);
                                        if (nStep > 0)
                                        {
                                            // Example: two partners of other types print as [2
                                            // item].
                                            this.ListBox1.Items.Add("(UnionPay Other OrderType:" + strNull + "[" + nStep + " item]");
                                        }
                                    }
                                }
                            }

                            // Payment type codes as the report labels them: 1 Visa, 2 Master, 3 Am
                            // Ex, 4 Discover, 5 cash, 6 gift card, 7 check, 8 debit, 9 club, 10
                            // complimentary, 11 Carte B, 12 house account. Any other code is
                            // counted only in x3.
                            switch (dPaymentType)
                            {
                                // Visa: gross x2, no-delivery x5, tips i2, count i2b.
                                case 1:
                                    i2b++;
                                    x2 = x2 + dAmount + dTip;
                                    // This is the no-delivery figure: amount plus tip, minus this
                                    // invoice's share of the delivery fee, minus fees carried by
                                    // orders paid with it.
                                    x5 = x5 + dAmount - d_dcharge + dTip - dCurrentDcharge;
                                    i2 = i2 + dTip;
                                    break;
                                // Master: gross x1, no-delivery x4, tips i1, count i1b.
                                case 2:
                                    i1b++;
                                    x1 = x1 + dAmount + dTip;
                                    x4 = x4 + dAmount - d_dcharge + dTip - dCurrentDcharge;
                                    i1 = i1 + dTip;
                                    break;
                                // Discover: gross discover, no-delivery x6, tips i3, count i3b.
                                case 4:
                                    i3b++;
                                    discover = discover + dAmount + dTip;
                                    x6 = x6 + dAmount - d_dcharge + dTip - dCurrentDcharge;
                                    i3 = i3 + dTip;
                                    break;
                                // Am Ex: gross amex, no-delivery x7, tips i4, count i4b.
                                case 3:
                                    i4b++;
                                    amex = amex + dAmount + dTip;
                                    x7 = x7 + dAmount - d_dcharge + dTip - dCurrentDcharge;
                                    i4 = i4 + dTip;
                                    break;
                                // Cash: gross cash, no-delivery cash_nodeli, tips i6, count i5b.
                                case 5:
                                    i5b++;
                                    cash = cash + dAmount + dTip;
                                    cash_nodeli = cash_nodeli + dAmount - d_dcharge + dTip - dCurrentDcharge;
                                    i6 = i6 + dTip;
                                    break;
                                // Gift card and check payments keep the amount only. Their tips
                                // are counted in x3 but in no per-type figure.
                                case 6:
                                    giftcard10 = giftcard10 + dAmount;
                                    break;
                                case 7:
                                    m1b = m1b + dAmount;
                                    break;
                                // Debit keeps its gross total without the tip, unlike the card
                                // types.
                                case 8:
                                    i5 = i5 + dTip;
                                    i6b++;
                                    debit_nodeli = debit_nodeli + dAmount - d_dcharge + dTip - dCurrentDcharge;
                                    debit = debit + dAmount;
                                    break;
                                // Types 9 to 12 also add amounts only, to i7, i8, i9 and i10.
                                case 9:
                                    i7 = i7 + dAmount;
                                    break;
                                case 10:
                                    i8 = i8 + dAmount;
                                    break;
                                case 11:
                                    i9 = i9 + dAmount;
                                    break;
                                case 12:
                                    i10 = i10 + dAmount;
                                    break;
                            }
                            // The type totals keep amount and tip apart. At this point orderAmount
                            // still includes any delivery fee.
                            orderAmount += dAmount;
                            orderAmount_tip += dTip;
                            // orderitems counts distinct orders within this order type. This
                            // relies on the OrderID sort order of mydatatable.
                            if (Convert.ToInt32(drView1["OrderID"]) != orderAmount_orderid)
                            {
                                orderitems++;
                                orderAmount_orderid = Convert.ToInt32(drView1["OrderID"]);
                            }
                            else
                            {
                                // Rows come sorted by OrderID and then InvoiceID, so the invoices
                                // of one order are next to each other. A repeated OrderID is a
                                // second invoice of the same order, so it is taken off ordertl.
                                // That makes "Total Items" count orders rather than invoices.
                                // Example: an order paid with cash plus a card gives two rows but
                                // counts as one item.
                                ordertl--;
                            }
                            // Only this invoice's share of the fee is added here. UnionPay partner
                            // fees were already added above.
                            orderAmount_dcharge += d_dcharge;
                        }
                        // The order-type block is printed only when the type received money, and
                        // it can be turned off entirely by configuration.
                        if (orderAmount > 0.001
                            && !CNN.boolConfig("CashierReportNotShowOrderTypeReport")
                            )
                        {
                            // This is done after the total so the no-fee amount is printed while
                            // orderAmount_dcharge still adds to x8 below.
                            if (!chIncDcharge.Checked && Convert.ToInt32(OrderTypeDrs[m]["id"]) == 0) orderAmount = orderAmount - orderAmount_dcharge;
                            // The sample and thin layouts show the per-type amount only when the
                            // order list is on.
                            if (!CNN.boolConfig("SampleCashierReport") && !CNN.boolConfig("ThinCashierReport") || ChShowList.Checked)
                            {
                                string myOrderTypeName = CNN.OrdertypeName(Convert.ToInt32(OrderTypeDrs[m]["id"]));
                                if (CNN.Lang3 && CNN.LangStatus == 3)
                                {
                                    int iSplit = myOrderTypeName.IndexOf(CNN.config("ThirdLanguageSeparator"));
                                    if (iSplit != -1) myOrderTypeName = myOrderTypeName.Substring(iSplit + 1);
                                }
                                if (CNN.Lang3 && CNN.LangStatus == 1)
                                {
                                    int iSplit = myOrderTypeName.IndexOf(CNN.config("ThirdLanguageSeparator"));
                                    if (iSplit != -1) myOrderTypeName = myOrderTypeName.Substring(0, iSplit);
                                }
                                // Block line: the type name padded to four columns, then the
                                // amount from Globals.rdm. The next line gives tips and the item
                                // count.
                                this.ListBox1.Items.Add(Globals.rdstr(myOrderTypeName, 4) + " " +
                                                         CNN.funcLang("Amount") + ":" +
                                                        Globals.rdm(orderAmount));
                                this.ListBox1.Items.Add("    " + CNN.funcLang("Tip") + ":" + Globals.rdm(orderAmount_tip).Trim() + " " +
                                                        CNN.funcLang("Item") + ":" + Globals.rdstr(orderitems.ToString(), 4));
                            }
                            // For order type 0, Ss holds the fee text. For other types it becomes
                            // two spaces, which still counts as non-empty.
                            string Ss = "";
                            if (chIncDcharge.Checked && orderAmount_dcharge > 0.001)
                            {
                                Ss += "  " + ((Convert.ToInt32(OrderTypeDrs[m]["id"]) > 0) ? "" : "      " + CNN.funcLang("Delivery Fee") + ":" + Globals.rdm(orderAmount_dcharge).Trim());
                            }
                            // && binds tighter than ||, so this reads as (Ss non-empty and not
                            // sample) or list on. With the list on, the line is added even when Ss
                            // is empty.
                            if (Ss != "" && !CNN.boolConfig("SampleCashierReport") || ChShowList.Checked)
                                this.ListBox1.Items.Add(Ss);
                        }
                        // Fees and tips are added for every enabled order type, whether or not its
                        // block was printed.
                        x8 = x8 + orderAmount_dcharge;
                        x9 = x9 + orderAmount_tip;
                    }
                    if (!CNN.boolConfig("ThinCashierReport"))
                    {
                        // The gift section appears only when gift cards are sold as their own
                        // product, not when they are used only as a payment type.
                        if (CNN.intConfig("GiftCardVersion") > 0 && !CNN.boolConfig("EnableGiftCardForPaymentTypeOnly") && (x16 > 0 || xR > 0))
                        {
                            this.ListBox1.Items.Add("");
                            // Net gift is sales minus refunds. Example: 50.00 sold and 10.00
                            // refunded prints $40.00.
                            this.ListBox1.Items.Add(Globals.rdstr(CNN.funcLang("Gift") + ": ", 22) + Globals.StringFormat(x16 - xR, "$0.00"));
                            if (x16 > 0)
                            {
                                this.ListBox1.Items.Add(Globals.rdstr("     " + CNN.funcLang("Gift Sale") + ":", 20) + Globals.StringFormat(x16, "$0.00"));
                            }
                            if (xR > 0)
                            {
                                this.ListBox1.Items.Add(Globals.rdstr("     " + CNN.funcLang("Gift Refound") + ":", 20) + Globals.StringFormat(xR, "$0.00"));
                            }
                            if (x132 > 0)
                            {
                                this.ListBox1.Items.Add(Globals.rdstr("     " + CNN.funcLang("Sale By Cash") + ":", 20) + Globals.StringFormat(x132, "$0.00"));
                            }
                            // This cash refund line depends on xR but prints xS, so a refund with
                            // no cash part shows $0.00.
                            if (xR > 0)
                            {
                                this.ListBox1.Items.Add(Globals.rdstr("     " + CNN.funcLang("Refound By Cash") + ":", 20) + Globals.StringFormat(xS, "$0.00"));
                            }
                        }
                    }

                    // ssr is the total tax of paid or partly paid orders in the range. It drives
                    // the section report and every without-tax figure.
                    double ssr = 0.00;
                    // The sum row has null values when no order matched. Convert then throws, and
                    // the value stays 0.
                    try { ssr = Convert.ToDouble(myDataTable3.Rows[0]["SumTax"]); }
                    catch { }

                    // sdr is the total discount from the same row. It falls back to 0 in the same
                    // way.
                    double sdr = 0.00;
                    try { sdr = Convert.ToDouble(myDataTable3.Rows[0]["SumDiscount"]); }
                    catch { }

                    // OrderTypeTotalReport holds comma-separated "ordertype|sectionid" pairs. Each
                    // pair prints that order type's net sale and tax split between the given
                    // section and everything else. Entries without both parts are ignored.
                    if (CNN.config("OrderTypeTotalReport").Length > 0)
                    {
                        this.ListBox1.Items.Add("");
                        // Entries are separated by ',' and the fields of an entry by '|'. Empty
                        // pieces are dropped.
                        string[] setClass = CNN.config("OrderTypeTotalReport").Split(",".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                        for (int ij = 0; ij < setClass.Length; ij++)
                        {
                            string[] ijk = setClass[ij].Split("|".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                            if (ijk.Length > 1)
                            {
                                // x01 order tax, x02 section tax, x03 section net sale, x04 other
                                // tax, x05 other net sale, x06 discount, x07 paid amount without
                                // tips.
                                double x01 = 0.00;
                                double x02 = 0.00;
                                double x03 = 0.00;
                                double x04 = 0.00;
                                double x05 = 0.00;
                                double x06 = 0.00;
                                double x07 = 0.00;
                                // A string of "|id|" markers makes sure each order's tax, subtotal
                                // and discount are added once, although an order may have several
                                // invoice rows.
                                string Osid = "|";
                                // The section id must be numeric, or Convert.ToInt32 throws.
                                int CurrSecID = Convert.ToInt32(ijk[1]);

                                DataView dv1 = new DataView(mydatatable);
                                // ijk[0] goes into the filter expression as typed, so it has to be
                                // a valid number there.
                                dv1.RowFilter = "ordertype =" + ijk[0];

                                if (dv1.Count > 0)
                                {
                                    string myOrderTypeName = CNN.OrdertypeName(Convert.ToInt32(ijk[0]));
                                    if (CNN.Lang3 && CNN.LangStatus == 3)
                                    {
                                        int iSplit = myOrderTypeName.IndexOf(CNN.config("ThirdLanguageSeparator"));
                                        if (iSplit != -1) myOrderTypeName = myOrderTypeName.Substring(iSplit + 1);
                                    }
                                    if (CNN.Lang3 && CNN.LangStatus == 1)
                                    {
                                        int iSplit = myOrderTypeName.IndexOf(CNN.config("ThirdLanguageSeparator"));
                                        if (iSplit != -1) myOrderTypeName = myOrderTypeName.Substring(0, iSplit);
                                    }
                                    // Heading of the type's detail block, using the localized type
                                    // name.
                                    this.ListBox1.Items.Add("--- " + myOrderTypeName + " " + CNN.funcLang("Details") + " ---");

                                    for (int i = 0; i <= dv1.Count - 1; i++)
                                    {
                                        DataRowView drView1 = dv1[i];
                                        double dAmount = Convert.ToDouble(drView1["Amount"]);
                                        // Every invoice row adds to x07, while the per-order
                                        // figures below are added once per order.
                                        x07 += dAmount;
                                        int ORID = Convert.ToInt32(drView1["OrderID"]);
                                        if (Osid.IndexOf("|" + ORID.ToString().Trim() + "|") == -1)
                                        {
                                            Osid += ORID.ToString().Trim() + "|";

                                            // Tax, subtotal and discount come from the order
                                            // columns, which repeat on each invoice row of the
                                            // order.
                                            double TtaxPerOrder = Convert.ToDouble(drView1["Tax"]);
                                            double TtaxPerOrderB = 0;
                                            double TtaxPerOrderC = 0;
                                            double TtaxPerOrderD = 0;
                                            double SubOrderA = Convert.ToDouble(drView1["SubTotal"]);
                                            double dicOrder = Convert.ToDouble(drView1["Discount"]);
                                            // GetTax2 returns the section tax and fills the
                                            // section net sale, the other net sale and the other
                                            // tax by reference.
                                            double TaxPerOrderB = GetTax2(ORID, CurrSecID, ref TtaxPerOrderB, ref TtaxPerOrderC, ref TtaxPerOrderD, SubOrderA, dicOrder);
                                            x01 += TtaxPerOrder;
                                            x02 += TaxPerOrderB;
                                            x03 += TtaxPerOrderB;
                                            x04 += TtaxPerOrderD;
                                            x05 += TtaxPerOrderC;
                                            x06 += dicOrder;
                                        }
                                    }
                                    // Section line: the configured section's net sale x03 and tax
                                    // x02, under the name from CNN.getSectionName2.
                                    this.ListBox1.Items.Add("" + CNN.getSectionName2(CurrSecID) + "  (Net Sale:" + Globals.StringFormat((x03), "$0.00") + " Tax:" + Globals.StringFormat((x02), "$0.00") + ")");

                                    string strDisItem = "";
                                    // The discount text appears only when the type had discounts.
                                    if (x06 > 0) strDisItem = "  " + CNN.funcLang("Discount") + ":  " + Globals.StringFormat(x06, "$0.00");

                                    myOrderTypeName = CNN.OrdertypeName(Convert.ToInt32(ijk[0]));
                                    if (CNN.Lang3 && CNN.LangStatus == 3)
                                    {
                                        int iSplit = myOrderTypeName.IndexOf(CNN.config("ThirdLanguageSeparator"));
                                        if (iSplit != -1) myOrderTypeName = myOrderTypeName.Substring(iSplit + 1);
                                    }
                                    if (CNN.Lang3 && CNN.LangStatus == 1)
                                    {
                                        int iSplit = myOrderTypeName.IndexOf(CNN.config("ThirdLanguageSeparator"));
                                        if (iSplit != -1) myOrderTypeName = myOrderTypeName.Substring(0, iSplit);
                                    }

                                    // Second line: everything outside that section, with net sale
                                    // x05 and tax x04.
                                    this.ListBox1.Items.Add(myOrderTypeName + "  (Net Sale:" + Globals.StringFormat((x05), "$0.00") + " Tax:" + Globals.StringFormat((x04), "$0.00") + ")");
                                    // The total adds both net sales and both taxes. Example:
                                    // section 80 plus tax 6.40 and other 20 plus tax 1.60 give
                                    // $108.00.
                                    this.ListBox1.Items.Add(CNN.funcLang("Total") + ":  " + Globals.StringFormat(x03 + x05 + x02 + x04, "$0.00") + strDisItem);

                                    if (DetailTxt3.Length > 0 && DetailCataIDs3.Length > 0)
                                    {
                                        // Adds the configured category net sale line for this
                                        // order type.
                                        CataShowTotal(Convert.ToInt32(ijk[0]));
                                    }

                                    // This is the difference between what was paid for this type
                                    // and net sale plus tax. It is reported only when above one
                                    // cent and only for orders whose payments do not match
                                    // paidamount.
                                    double x32da = x07 - (x03 + x05 + x02 + x04);
                                    // The filter repeats the SQL mismatch test inside
                                    // DataTable.Select and narrows it to this type.
                                    DataRow[] drs1 = dt3x.Select("paidamount <> payamount+paytip and ordertype=" + ijk[0]);
                                    // The mismatch lines print only when the list is on.
                                    if (drs1.Length > 0 && Math.Abs(x32da) > 0.009 && ChShowList.Checked)
                                    {
                                        for (int iSkip = 0; iSkip < drs1.Length; iSkip++)
                                        {
                                            // The comparison uses formatted two-decimal strings,
                                            // so differences under a cent are not listed.
                                            if (Globals.StringFormat(Convert.ToDouble(drs1[iSkip]["payamount"]), "$0.00") != Globals.StringFormat(Convert.ToDouble(drs1[iSkip]["paidamount"]), "$0.00"))
                                            {
                                                // Line layout: '!#' and the ticket, the paid sum
                                                // with '.00' dropped, the tip, and then either
                                                // paidamount or a missing-dishes note when
                                                // paidamount is under a cent.
                                                this.ListBox1.Items.Add("!#" + drs1[iSkip]["todaysid"].ToString().Trim() +
                                                                         " Pay:" + Globals.StringFormat(Convert.ToDouble(drs1[iSkip]["payamount"]), "$0.00").Trim().Replace(".00", "") +
                                                                        "(Tip:" + Globals.StringFormat(Convert.ToDouble(drs1[iSkip]["paytip"]), "$0.00").Trim() + ")" +
                                                                        ((Convert.ToDouble(drs1[iSkip]["paidamount"]) < 0.01) ? "(Missing Dishs Record.)" : Globals.StringFormat(Convert.ToDouble(drs1[iSkip]["paidamount"]), "$0.00").Trim())
                                                                        );
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }

                    // The old style adds two short lines here. For the income report, a full block
                    // follows later.
                    if (CNN.boolConfig("UseOldStyleForAllReport"))
                    {
                        if (isIncomeReport)
                        {
                            this.ListBox1.Items.Add("# Cash Machine # 1:");
                            // Cash sales are cash minus all delivery fees, payouts and cash gift
                            // refunds. Example: 500 - 20 - 30 - 10 = $440.00.
                            this.ListBox1.Items.Add("# Total Cash Sales:" + Globals.StringFormat(cash - x8 - myCashPayout - xS, "$0.00"));
                            this.ListBox1.Items.Add("# Total Cash Payout:" + Globals.StringFormat(myCashPayout, "$0.00"));
                        }
                        else
                        {
                            this.ListBox1.Items.Add(CNN.funcLang("# Total Items") + ": " + ordertl.ToString().Trim());
                            // Income takes fees and tips off the paid total and adds net gift
                            // sales. Example: 600 - 20 - 40 + 15 = $555.00.
                            this.ListBox1.Items.Add("# Total Income:" + Globals.StringFormat(x3 - x8 - x9 + (x16 - xR), "$0.00"));
                        }
                    }

                    if (!CNN.boolConfig("ThinCashierReport"))
                    {
                        // The section report runs when configured or forced, when there is tax and
                        // the section button is on. It does not run in the old style unless this
                        // is the income report.
                        if (!CNN.boolConfig("ReportSampleList")
                            && (CNN.boolConfig("CashierReportForceSectionReport") || ssr > 0 && chShowSection.Checked)
                            && !(CNN.boolConfig("UseOldStyleForAllReport") && !isIncomeReport))
                        {
                            // This repaints the form before the slower per-day section queries
                            // run.
                            this.Refresh();
                            // ReportBySection prints its own lines and returns the net sale it
                            // found, which the check below uses.
                            double ssss = ReportBySection(ssr, sdr);
                            if (!CNN.boolConfig("UseOldStyleForAllReport"))
                            {
                                // The check is skipped when SectionTotalReport lists any sections.
                                if (CNN.config("SectionTotalReport").Length == 0)
                                {
                                    // This difference checks that section net sales match paid
                                    // income without tax, tips, fees or net gift sales. It is
                                    // printed only when above one cent and some order payments do
                                    // not match.
                                    double x32a = x3 - ssr - x8 - x9 + (x16 - xR) - ssss;
                                    // Unlike the per-type check, this one covers every order type.
                                    DataRow[] drs1 = dt3x.Select("paidamount <> payamount+paytip");
                                    if (drs1.Length > 0 && Math.Abs(x32a) > 0.009)
                                    {
                                        // The difference line prints whatever the list toggle
                                        // says. The per-order lines print only when the list is
                                        // on.
                                        this.ListBox1.Items.Add("Discrepancy with " + CNN.funcLang("Total Sale w/o Tax") + " :" + Globals.StringFormat(x32a, "$0.00"));
                                        if (ChShowList.Checked) for (int iSkip = 0; iSkip < drs1.Length; iSkip++)
                                            {
                                                if (Globals.StringFormat(Convert.ToDouble(drs1[iSkip]["payamount"]), "$0.00") != Globals.StringFormat(Convert.ToDouble(drs1[iSkip]["paidamount"]), "$0.00"))
                                                {
                                                    this.ListBox1.Items.Add("!#" + drs1[iSkip]["todaysid"].ToString().Trim() +
                                                                             " Pay:" + Globals.StringFormat(Convert.ToDouble(drs1[iSkip]["payamount"]), "$0.00").Trim().Replace(".00", "") +
                                                                            "(Tip:" + Globals.StringFormat(Convert.ToDouble(drs1[iSkip]["paytip"]), "$0.00").Trim() + ")" +
                                                                            ((Convert.ToDouble(drs1[iSkip]["paidamount"]) < 0.01) ? "(Missing Dishs Record.)" : Globals.StringFormat(Convert.ToDouble(drs1[iSkip]["paidamount"]), "$0.00").Trim()));
                                                }
                                            }
                                    }
                                }
                            }
                        }
                    }

                    // Gross sales and the detail totals are skipped in the old style or under
                    // CashierReportNoGrossSales. The else branch prints a single total instead.
                    if (!CNN.boolConfig("UseOldStyleForAllReport") && !CNN.boolConfig("CashierReportNoGrossSales"))
                    {
                        this.ListBox1.Items.Add("");
                        if (CNN.boolConfig("CashierReportGrossSalesIncludeDeliFeeNoTip"))
                        {
                            // Gross sales comes in three configured forms, all with net gift sales
                            // added. Example: x3 = 120, fees 5, tips 10 gives 110 here, 120 below,
                            // and 105 by default.
                            this.ListBox1.Items.Add("## " + CNN.funcLang("Gross Sales") + ": " + Globals.StringFormat(x3 - x9 + (x16 - xR), "$0.00"));
                            this.ListBox1.Items.Add(CNN.funcLang("(Food&Tax,+Deli Fee-Tip-Discount)"));
                        }
                        else if (CNN.boolConfig("CashierReportGrossSalesIncludeDeliFeeTip"))
                        {
                            this.ListBox1.Items.Add("## " + CNN.funcLang("Gross Sales") + ": " + Globals.StringFormat(x3 + (x16 - xR), "$0.00"));
                            this.ListBox1.Items.Add(CNN.funcLang("(Food&Tax,+Deli Fee+Tip-Discount)"));
                        }
                        else
                        {
                            // The default form removes both fees and tips.
                            this.ListBox1.Items.Add("## " + CNN.funcLang("Gross Sales") + ": " + Globals.StringFormat(x3 - x8 - x9 + (x16 - xR), "$0.00"));
                            this.ListBox1.Items.Add(CNN.funcLang("(Food&Tax,-Discount-Tip-Deli Fee)"));
                        }
                        if (!CNN.boolConfig("ThinCashierReport"))
                        {
                            if (!CNN.boolConfig("SampleCashierReport"))
                            {
                                this.ListBox1.Items.Add("");
                                // ordertl counts distinct orders, as lowered in the paid loop.
                                this.ListBox1.Items.Add("## " + CNN.funcLang("Total Items") + ": " + ordertl.ToString().Trim());
                            }
                            this.ListBox1.Items.Add("");
                            this.ListBox1.Items.Add("## " + CNN.funcLang("Total Tax") + ": " + Globals.StringFormat(ssr, "$0.00"));
                            // Sale without tax is the paid total minus tax, fees and tips, plus
                            // net gift. Example: 120 - 8 - 5 - 10 + 0 = $97.00.
                            this.ListBox1.Items.Add("## " + CNN.funcLang("Total Sale w/o Tax") + ": " + Globals.StringFormat(x3 - ssr - x8 - x9 + (x16 - xR), "$0.00"));
                            // Fee and tip lines appear only for amounts above 0.009. The fee line
                            // also needs delivery fees included.
                            if (x9 > 0.009 || (x8 > 0.009 && chIncDcharge.Checked))
                            {
                                this.ListBox1.Items.Add("");
                                if (x9 > 0.009) this.ListBox1.Items.Add("## " + CNN.funcLang("Total Tips") + ": " + Globals.StringFormat(x9, "$0.00"));
                                // Replace drops '.00', so whole amounts print without cents. For
                                // example, $5.00 becomes $5.
                                if (x8 > 0.009 && chIncDcharge.Checked) this.ListBox1.Items.Add("## " + CNN.funcLang("Total Deli Fee") + ": " + Globals.StringFormat(x8, "$0.00").Replace(".00", ""));
                            }

                            if (this.myCashPayout > 0.009)
                            {
                                this.ListBox1.Items.Add("");
                                this.ListBox1.Items.Add("## " + CNN.funcLang("Cash Pay Out") + ":" + Globals.StringFormat(this.myCashPayout, "$0.00"));
                                // Income after payout = paid total − tax − fees − tips − cash
                                // payouts + net gift sales.
                                this.ListBox1.Items.Add("## " + CNN.funcLang("Income after payout") + ": " + Globals.StringFormat(x3 - ssr - x8 - x9 - this.myCashPayout + (x16 - xR), "$0.00"));
                            }
                            // The discount line appears only above 0.009.
                            if (sdr > 0.009)
                            {
                                this.ListBox1.Items.Add("");
                                this.ListBox1.Items.Add("## " + CNN.funcLang("Total Discount") + ": " + Globals.StringFormat(sdr, "$0.00"));
                            }

                            if (CNN.config("OtherChargeText").Length > 0)
                            {
                                try
                                {
                                    // When SumOtherCharge is null, the conversion throws inside
                                    // the try and no line is added.
                                    this.ListBox1.Items.Add("## Total " + CNN.config("OtherChargeText") + ": " + Globals.StringFormat(Convert.ToDouble(myDataTable3.Rows[0]["SumOtherCharge"]), "$0.00"));
                                }
                                catch { }
                            }

                            // Cash after payout subtracts all fees and tips from the cash total,
                            // plus cash payouts and cash gift refunds. This treats fees and tips
                            // as handed out in cash.
                            if (x8 + x9 + myCashPayout + xS > 0)
                            {
                                this.ListBox1.Items.Add("");
                                // Example: cash 300, fees 20, tips 15, payouts 30 and cash refunds
                                // 5 give $230.00.
                                this.ListBox1.Items.Add("## " + CNN.funcLang("Cash After Pay Out") + ": " + Globals.StringFormat(cash - x8 - x9 - myCashPayout - xS, "$0.00"));
                                // The explanation shows the cash total and the fees plus tips,
                                // with '.00' removed.
                                this.ListBox1.Items.Add("(=" + CNN.funcLang("Cash") + Globals.StringFormat(cash, "$0.00").Replace(".00", "") + " - " + CNN.funcLang("Deli Fee") + " " + CNN.funcLang("Tip") + Globals.StringFormat(x8 + x9, "$0.00").Replace(".00", "") + ")");
                            }
                            this.ListBox1.Items.Add("");
                            this.ListBox1.Items.Add(CNN.funcLang("Total (Include Tax)") + ": " + Globals.StringFormat(x3, "$0.00"));
                            // Total (No Tax) keeps tips and fees and takes off tax only.
                            this.ListBox1.Items.Add(CNN.funcLang("Total (No Tax)") + ": " + Globals.StringFormat(x3 - ssr, "$0.00"));
                        }
                    }
                    else
                    {
                        // In the old style or without gross sales, only one total line is printed.
                        this.ListBox1.Items.Add("");
                        if (CNN.boolConfig("AllReportNoCountTip"))
                        {
                            this.ListBox1.Items.Add(CNN.funcLang("Total (Inc Tax/No Tip)") + ": " + Globals.StringFormat(x3 - x9, "$0.00"));
                            if (x8 > 0) this.ListBox1.Items.Add(CNN.funcLang("(Inc Delivery Fee:" + Globals.StringFormat(x8, "$0.00")) + ")");
                        }
                        else
                        {
                            this.ListBox1.Items.Add(CNN.funcLang("Total (Include Tax)") + ": " + Globals.StringFormat(x3, "$0.00"));
                        }
                    }

                    if (CNN.config("ReportTotalDishForCataID").Length > 0)
                    {
                        string[] catids = CNN.config("ReportTotalDishForCataID").Split("|".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                        // The per-category dish totals print only when the setting holds at least
                        // one id.
                        if (catids.Length > 0) ReportByMenuCatagoryID(catids);
                    }

                    this.ListBox1.Items.Add("");

                    if (!CNN.boolConfig("ThinCashierReport"))
                    {
                        // The column header appears only when money was taken.
                        if (x3 > 0.001)
                        {
                            if (CNN.boolConfig("AllReportNoCountTip"))
                            {
                                this.ListBox1.Items.Add(CNN.funcLang("PayType  Amount  No Deli Fee"));
                            }
                            else
                            {
                                this.ListBox1.Items.Add(CNN.funcLang("PayType  Amount  No Deli Fee   Tips"));
                            }
                            this.ListBox1.Items.Add("(" + CNN.funcLang("No Deli Fee") + "=" + CNN.funcLang("Amount") + "-" + CNN.funcLang("Cash") + (CNN.enLang ? " " : "") + CNN.funcLang("Deli Fee") + ")");
                        }
                    }

                    // paymthodhead counts how many card types had sales. A credit total line is
                    // added only when there is more than one.
                    int paymthodhead = 0;
                    // The card rows are left out in the sample and thin layouts. The sample layout
                    // shows a combined Credit line further down instead.
                    if (!CNN.boolConfig("SampleCashierReport") && !CNN.boolConfig("ThinCashierReport"))
                    {
                        if (x2 > 0.001)
                        {
                            paymthodhead++;
                            // With AllReportNoCountTip, the tips are taken off both columns and
                            // the tip column is left out.
                            if (CNN.boolConfig("AllReportNoCountTip"))
                            {
                                this.ListBox1.Items.Add(Globals.rdstr("Visa: ", 8) + Globals.rdstr(Globals.StringFormat(x2 - i2, "$0.00"), 8) + "  " + Globals.rdstr(Globals.StringFormat(x5 - i2, "$0.00"), 8));
                            }
                            else
                            {
                                this.ListBox1.Items.Add(Globals.rdstr("Visa: ", 8) + Globals.rdstr(Globals.StringFormat(x2, "$0.00"), 8) + "  " + Globals.rdstr(Globals.StringFormat(x5, "$0.00"), 8) + "  " + Globals.rdstr(Globals.StringFormat(i2, "$0.00"), 8));
                            }
                        }
                        // Master, Discover and Am Ex follow the Visa pattern with their own totals
                        // and tips. Each one that had sales raises paymthodhead.
                        if (x1 > 0.001)
                        {
                            paymthodhead++;
                            if (CNN.boolConfig("AllReportNoCountTip"))
                            {
                                this.ListBox1.Items.Add(Globals.rdstr("Master: ", 8) + Globals.rdstr(Globals.StringFormat(x1 - i1, "$0.00"), 8) + "  " + Globals.rdstr(Globals.StringFormat(x4 - i1, "$0.00"), 8));
                            }
                            else
                            {
                                this.ListBox1.Items.Add(Globals.rdstr("Master: ", 8) + Globals.rdstr(Globals.StringFormat(x1, "$0.00"), 8) + "  " + Globals.rdstr(Globals.StringFormat(x4, "$0.00"), 8) + "  " + Globals.rdstr(Globals.StringFormat(i1, "$0.00"), 8));
                            }
                        }
                        if (discover > 0.001)
                        {
                            paymthodhead++;
                            if (CNN.boolConfig("AllReportNoCountTip"))
                            {
                                this.ListBox1.Items.Add(Globals.rdstr("Discover: ", 8) + Globals.rdstr(Globals.StringFormat(discover - i3, "$0.00"), 8) + "  " + Globals.rdstr(Globals.StringFormat(x6 - i3, "$0.00"), 8));
                            }
                            else
                            {
                                this.ListBox1.Items.Add(Globals.rdstr("Discover: ", 8) + Globals.rdstr(Globals.StringFormat(discover, "$0.00"), 8) + "  " + Globals.rdstr(Globals.StringFormat(x6, "$0.00"), 8) + "  " + Globals.rdstr(Globals.StringFormat(i3, "$0.00"), 8));
                            }
                        }
                        if (amex > 0.001)
                        {
                            paymthodhead++;
                            if (CNN.boolConfig("AllReportNoCountTip"))
                            {
                                this.ListBox1.Items.Add(Globals.rdstr("Am Ex: ", 8) + Globals.rdstr(Globals.StringFormat(amex - i4, "$0.00"), 8) + "  " + Globals.rdstr(Globals.StringFormat(x7 - i4, "$0.00"), 8));
                            }
                            else
                            {
                                this.ListBox1.Items.Add(Globals.rdstr("Am Ex: ", 8) + Globals.rdstr(Globals.StringFormat(amex, "$0.00"), 8) + "  " + Globals.rdstr(Globals.StringFormat(x7, "$0.00"), 8) + "  " + Globals.rdstr(Globals.StringFormat(i4, "$0.00"), 8));
                            }
                        }
                        // Debit appears in the card table only while it has no custom name. A
                        // renamed debit is listed with the other types and left out of the credit
                        // totals.
                        if (debit > 0.001 && CNN.config("DefinePaymrntTypeDebitNewName").Length == 0)
                        {
                            // Debit shows its gross without tip, then its no-delivery figure with
                            // tip, then the tip. It does not raise paymthodhead.
                            this.ListBox1.Items.Add(Globals.rdstr("A/Debit: ", 8) + Globals.rdstr(Globals.StringFormat(debit, "$0.00"), 8) + "  " + Globals.rdstr(Globals.StringFormat(debit_nodeli, "$0.00"), 8) + "  " + Globals.rdstr(Globals.StringFormat(i5, "$0.00"), 8));
                        }
                    }
                    // Payment types other than the four cards are listed in every layout except
                    // thin.
                    if (!CNN.boolConfig("ThinCashierReport"))
                    {
                        if (giftcard10 > 0)
                        {
                            // This is what customers paid with gift cards, separate from the gift
                            // card sales shown above.
                            this.ListBox1.Items.Add(Globals.rdstr(CNN.funcLang("Giftcard") + ": ", 8) + Globals.rdstr(Globals.StringFormat(giftcard10, "$0.00"), 8));
                        }

                        if (m1b > 0)
                        {
                            // A configured name replaces the default label. The other types below
                            // follow the same rule.
                            if (CNN.config("DefinePaymrntTypeCheckNewName").Length > 0)
                            {
                                this.ListBox1.Items.Add(Globals.rdstr(CNN.config("DefinePaymrntTypeCheckNewName") + " ", 8) + Globals.rdstr(Globals.StringFormat(m1b, "$0.00"), 8));
                            }
                            else
                            {
                                this.ListBox1.Items.Add(Globals.rdstr(CNN.funcLang("Check:") + " ", 8) + Globals.rdstr(Globals.StringFormat(m1b, "$0.00"), 8));
                            }
                        }

                        // A renamed debit is printed here, with its gross amount only.
                        if (debit > 0)
                        {
                            if (CNN.config("DefinePaymrntTypeDebitNewName").Length > 0)
                            {
                                this.ListBox1.Items.Add(Globals.rdstr(CNN.config("DefinePaymrntTypeDebitNewName") + ": ", 8) + Globals.rdstr(Globals.StringFormat(debit, "$0.00"), 8));
                            }
                        }

                        if (i7 > 0)
                        {
                            if (CNN.config("DefinePaymrntTypeClubNewName").Length > 0)
                            {
                                this.ListBox1.Items.Add(Globals.rdstr(CNN.config("DefinePaymrntTypeClubNewName") + ": ", 8) + Globals.rdstr(Globals.StringFormat(i7, "$0.00"), 8));
                            }
                            else
                            {
                                this.ListBox1.Items.Add(Globals.rdstr(CNN.funcLang("Diners C") + ": ", 8) + Globals.rdstr(Globals.StringFormat(i7, "$0.00"), 8));
                            }
                        }

                        if (i8 > 0)
                        {
                            if (CNN.config("DefinePaymrntTypeComplNewName").Length > 0)
                            {
                                this.ListBox1.Items.Add(Globals.rdstr(CNN.config("DefinePaymrntTypeComplNewName") + ": ", 8) + Globals.rdstr(Globals.StringFormat(i8, "$0.00"), 8));
                            }
                            else
                            {
                                this.ListBox1.Items.Add(Globals.rdstr(CNN.funcLang("Complim") + ": ", 8) + Globals.rdstr(Globals.StringFormat(i8, "$0.00"), 8));
                            }
                        }

                        if (i9 > 0)
                        {
                            if (CNN.config("DefinePaymrntTypeCartNewName").Length > 0)
                            {
                                this.ListBox1.Items.Add(Globals.rdstr(CNN.config("DefinePaymrntTypeCartNewName") + ": ", 8) + Globals.rdstr(Globals.StringFormat(i9, "$0.00"), 8));
                            }
                            else
                            {
                                this.ListBox1.Items.Add(Globals.rdstr(CNN.funcLang("Carte B") + ": ", 8) + Globals.rdstr(Globals.StringFormat(i9, "$0.00"), 8));
                            }
                        }

                        if (i10 > 0)
                        {
                            if (CNN.config("DefinePaymentTypeHouseAcctNewName").Length > 0)
                            {
                                this.ListBox1.Items.Add(Globals.rdstr(CNN.config("DefinePaymentTypeHouseAcctNewName") + ": ", 8) + Globals.rdstr(Globals.StringFormat(i10, "$0.00"), 8));
                            }
                            else
                            {
                                this.ListBox1.Items.Add(Globals.rdstr(CNN.funcLang("House Acct") + ": ", 8) + Globals.rdstr(Globals.StringFormat(i10, "$0.00"), 8));
                            }
                        }

                        // The cash row prints even when cash is zero.
                        if (CNN.boolConfig("AllReportNoCountTip"))
                        {
                            this.ListBox1.Items.Add(Globals.rdstr(CNN.funcLang("Cash") + ": ", 8) + Globals.rdstr(Globals.StringFormat(cash - i6, "$0.00"), 8) + "  " + Globals.rdstr(Globals.StringFormat(cash_nodeli - i6, "$0.00"), 8));
                        }
                        else
                        {
                            this.ListBox1.Items.Add(Globals.rdstr(CNN.funcLang("Cash") + ": ", 8) + Globals.rdstr(Globals.StringFormat(cash, "$0.00"), 8) + "  " + Globals.rdstr(Globals.StringFormat(cash_nodeli, "$0.00"), 8) + "  " + Globals.rdstr(Globals.StringFormat(i6, "$0.00"), 8));
                        }
                        if (!CNN.boolConfig("SampleCashierReport") && !CNN.boolConfig("UseOldStyleForAllReport"))
                            this.ListBox1.Items.Add("");
                        // Card totals use x2 + x1 + amex + discover. Debit is added only when it
                        // has not been renamed, matching the line above.
                        if (x2 + x1 + amex + discover > 0 && !CNN.boolConfig("UseOldStyleForAllReport"))
                        {
                            // Sample layout: one Credit row, a total row, two cross-check lines
                            // and the payment counts.
                            if (CNN.boolConfig("SampleCashierReport"))
                            {
                                // A renamed debit is left out of Credit. Otherwise its gross,
                                // no-delivery and tip figures are added.
                                if (CNN.config("DefinePaymrntTypeDebitNewName").Length > 0)
                                {
                                    this.ListBox1.Items.Add(Globals.rdstr(CNN.funcLang("Credit") + ":", 8) +
                                                             Globals.rdstr(Globals.StringFormat(x2 + x1 + amex + discover, "$0.00"), 9) + Globals.rdstr(Globals.StringFormat(x5 + x4 + x7 + x6, "$0.00"), 9) + Globals.rdstr(Globals.StringFormat(i2 + i1 + i4 + i3, "$0.00"), 9));
                                }
                                else
                                {
                                    this.ListBox1.Items.Add(Globals.rdstr(CNN.funcLang("Credit") + ":", 8) +
                                                             Globals.rdstr(Globals.StringFormat(x2 + x1 + amex + discover + debit, "$0.00"), 9) + Globals.rdstr(Globals.StringFormat(x5 + x4 + x7 + x6 + debit_nodeli, "$0.00"), 9) + Globals.rdstr(Globals.StringFormat(i2 + i1 + i4 + i3 + i5, "$0.00"), 9));
                                }
                                this.ListBox1.Items.Add("---------------------------------");
                                // This total always includes debit and cash, even when debit was
                                // left out of Credit above.
                                this.ListBox1.Items.Add(CNN.funcLang("Total") + ": " +
                                    Globals.rdstr(Globals.StringFormat(x2 + x1 + amex + discover + cash + debit, "$0.00"), 9) + " " +
                                    Globals.rdstr(Globals.StringFormat(cash_nodeli + x5 + x4 + x7 + x6 + debit_nodeli, "$0.00"), 9) + " " +
                                     Globals.StringFormat(i6 + i2 + i1 + i4 + i3 + i5, "$0.00"));
                                // These two lines show the total both as cash plus credit and as
                                // gross sales plus fees and tips, so the two forms can be checked
                                // against each other.
                                this.ListBox1.Items.Add("=" + CNN.funcLang("Cash") + Globals.StringFormat(cash, "$0.00") + "+" + CNN.funcLang("Credit") + Globals.StringFormat(x2 + x1 + amex + discover, "$0.00"));
                                // Gross sales here match the default gross formula. Adding back
                                // fees and tips gives x3 plus net gift.
                                this.ListBox1.Items.Add("=" + CNN.funcLang("Gross Sales") + Globals.StringFormat(x3 - x8 - x9 + (x16 - xR), "$0.00") + "+" + CNN.funcLang("Deli Fee") + " " + CNN.funcLang("Tip") + Globals.StringFormat(x8 + x9, "$0.00").Replace(".00", ""));
                                this.ListBox1.Items.Add("---------------------------------");
                                // The counts are invoice rows: cash i5b and the card rows, with
                                // debit rows i6b added unless debit is renamed.
                                if (CNN.config("DefinePaymrntTypeDebitNewName").Length > 0)
                                {
                                    this.ListBox1.Items.Add("## " +
                                    CNN.funcLang("Quantity") + "    " +
                                    CNN.funcLang("Cash") + ":" + i5b.ToString() + "   " +
                                    CNN.funcLang("Credit") + ":" + (i2b + i1b + i4b + i3b).ToString());
                                }
                                else
                                {
                                    this.ListBox1.Items.Add("## " +
                                    CNN.funcLang("Quantity") + "    " +
                                    CNN.funcLang("Cash") + ":" + i5b.ToString() + "   " +
                                    CNN.funcLang("Credit") + ":" + (i2b + i1b + i4b + i3b + i6b).ToString());
                                }
                            }
                            else if (paymthodhead > 1)
                            {
                                if (CNN.boolConfig("AllReportNoCountTip"))
                                {
                                    if (CNN.config("DefinePaymrntTypeDebitNewName").Length > 0)
                                    {
                                        // In the tip-free variant, the card tips are taken off
                                        // both the gross and the no-delivery figures.
                                        this.ListBox1.Items.Add(Globals.rdstr(CNN.funcLang("Credit Total") + ":", 13) + Globals.rdstr(Globals.StringFormat(x2 + x1 + amex + discover - (i2 + i1 + i4 + i3), "$0.00"), 10).Trim() + " " + Globals.rdstr(Globals.StringFormat(x5 + x4 + x7 + x6 - (i2 + i1 + i4 + i3), "$0.00"), 10).Trim() + ")");
                                    }
                                    else
                                    {
                                        this.ListBox1.Items.Add(Globals.rdstr(CNN.funcLang("Credit Total") + ":", 13) + Globals.rdstr(Globals.StringFormat(x2 + x1 + amex + discover + debit - (i2 + i1 + i4 + i3 + i5), "$0.00"), 10).Trim() + " " + Globals.rdstr(Globals.StringFormat(x5 + x4 + x7 + x6 + debit_nodeli - (i2 + i1 + i4 + i3 + i5), "$0.00"), 10).Trim() + ")");
                                    }
                                }
                                else
                                {
                                    if (CNN.config("DefinePaymrntTypeDebitNewName").Length > 0)
                                    {
                                        this.ListBox1.Items.Add(Globals.rdstr(CNN.funcLang("Credit Total") + ":", 13) + Globals.rdstr(Globals.StringFormat(x2 + x1 + amex + discover, "$0.00"), 10).Trim() + " " + Globals.rdstr(Globals.StringFormat(x5 + x4 + x7 + x6, "$0.00"), 10).Trim() + " " + Globals.rdstr(Globals.StringFormat(i2 + i1 + i4 + i3, "$0.00"), 8) + ")");
                                    }
                                    else
                                    {
                                        this.ListBox1.Items.Add(Globals.rdstr(CNN.funcLang("Credit Total") + ":", 13) + Globals.rdstr(Globals.StringFormat(x2 + x1 + amex + discover + debit, "$0.00"), 10).Trim() + " " + Globals.rdstr(Globals.StringFormat(x5 + x4 + x7 + x6 + debit_nodeli, "$0.00"), 10).Trim() + " " + Globals.rdstr(Globals.StringFormat(i2 + i1 + i4 + i3 + i5, "$0.00"), 8) + ")");
                                    }
                                }
                            }
                        }
                    }

                    // The old-style income block is a summary with fixed labels, built from the
                    // same totals.
                    if (CNN.boolConfig("UseOldStyleForAllReport") && isIncomeReport)
                    {
                        this.ListBox1.Items.Add("-----------------------------------------");
                        // The discount is added back to show sales before discount. Example:
                        // income 555 with discount 25 shows $580.00.
                        this.ListBox1.Items.Add("Total Section Sale:" + Globals.StringFormat(x3 - x8 - x9 + sdr + (x16 - xR), "$0.00"));
                        // The format string prints the discount with a leading minus sign.
                        this.ListBox1.Items.Add("Total Discount:    " + Globals.StringFormat(sdr, "-$0.00"));
                        this.ListBox1.Items.Add("Total Tax:    " + Globals.StringFormat(ssr, "$0.00"));
                        this.ListBox1.Items.Add("-----------------------------------------");
                        this.ListBox1.Items.Add("Section Totals:           " + Globals.StringFormat(x3 - x8 - x9 + (x16 - xR), "$0.00"));
                        this.ListBox1.Items.Add("  ((No Delivery Fee Tips)");
                        this.ListBox1.Items.Add("  = Section Sale - discount");
                        this.ListBox1.Items.Add("");
                        if (CNN.config("DefinePaymrntTypeDebitNewName").Length > 0)
                        {
                            this.ListBox1.Items.Add("Total Credit(Include Tip):" + Globals.rdstr(Globals.StringFormat(x2 + x1 + amex + discover, "$0.00"), 10));
                            this.ListBox1.Items.Add("Total Credit Tips :       " + Globals.rdstr(Globals.StringFormat(i2 + i1 + i4 + i3, "$0.00"), 10));
                        }
                        else
                        {
                            this.ListBox1.Items.Add("Total Credit(Include Tip):" + Globals.rdstr(Globals.StringFormat(x2 + x1 + amex + discover + debit, "$0.00"), 10));
                            this.ListBox1.Items.Add("Total Credit Tips :       " + Globals.rdstr(Globals.StringFormat(i2 + i1 + i4 + i3 + i5, "$0.00"), 10));
                        }
                        // The card delivery charge is gross minus no-delivery for the four cards,
                        // that is, their fee shares plus UnionPay partner fees. Example: 400 - 385
                        // = $15.00.
                        this.ListBox1.Items.Add("Total Credit Deli Charge: " + Globals.rdstr(Globals.StringFormat(x2 + x1 + amex + discover - (x5 + x4 + x7 + x6), "$0.00"), 10));
                        this.ListBox1.Items.Add("");
                        this.ListBox1.Items.Add("Gift Card Sale Total:     " + Globals.StringFormat(x16 - xR, "$0.00"));
                        this.ListBox1.Items.Add("......Gift Card Sale:     " + Globals.StringFormat(x16, "$0.00"));
                        this.ListBox1.Items.Add("......Gift Card Refund:   " + Globals.StringFormat(xR, "$0.00"));
                        this.ListBox1.Items.Add("");
                        this.ListBox1.Items.Add("-----------------------------------------");
                        this.ListBox1.Items.Add("Total Delivery Charge:    " + Globals.StringFormat(x8, "$0.00"));
                        this.ListBox1.Items.Add("Cash Payout:              " + Globals.StringFormat(myCashPayout, "$0.00"));
                        this.ListBox1.Items.Add("");
                        this.ListBox1.Items.Add("-----------------------------------------");
                        this.ListBox1.Items.Add("Income (Include Tax):     " + Globals.StringFormat(x3 - x8 - x9 + (x16 - xR), "$0.00"));
                        this.ListBox1.Items.Add("= Dishs Total + Tax(=Section Totals)");
                        this.ListBox1.Items.Add("  (No Tips and No Delivery Charge)");
                        this.ListBox1.Items.Add("  (Tax = Dishs Total * Tax Rate)");
                        this.ListBox1.Items.Add("");
                        this.ListBox1.Items.Add("##Total Income:##(No Tax):" + Globals.StringFormat(x3 - ssr - x8 - x9 + (x16 - xR), "$0.00"));
                        // Machine income is cash minus fees, payouts and cash gift refunds, with
                        // tips kept.
                        this.ListBox1.Items.Add("Total Income(Cash Machine)" + Globals.StringFormat(cash - x8 - myCashPayout - xS, "$0.00"));
                        this.ListBox1.Items.Add("Total Tips:               " + Globals.StringFormat(x9, "$0.00"));
                        // This is the same figure with tips also taken off.
                        this.ListBox1.Items.Add("## Cash After Payout Tips:" + Globals.StringFormat(cash - x8 - x9 - myCashPayout - xS, "$0.00"));
                        this.ListBox1.Items.Add("=Cash -Cash Payout -Tips -DeliFee");
                        this.ListBox1.Items.Add("");
                        this.ListBox1.Items.Add("-----------------------------------------");
                    }
                }
                // x15 collects the paid-voided amount for display only.
                double x15 = 0;
                // The unpaid block does not depend on the paid section. It shows when the total is
                // above 0.001 and its toggle is on.
                if (unpaidtl > 0.001 && chShowUnPaid.Checked)
                {
                    this.ListBox1.Items.Add("");
                    this.ListBox1.Items.Add("#" + CNN.funcLang("Total Unpaid Amount") + ": " + Globals.rdm(unpaidtl));
                    if (ChShowList.Checked)
                    {
                        this.ListBox1.Items.Add("***********  " + CNN.funcLang("Unpaid Orders") + "  ***************");
                        this.ListBox1.Items.Add(CNN.funcLang("TodaysID# Tables AmountDue Waiter OrderTime"));

                        // Unpaid orders are grouped by enabled order type, in the same order as
                        // the paid list.
                        for (int m = 0; m < OrderTypeDrs.Length; m++)
                        {
                            DataView dv1 = new DataView(dt_atuo_unpaid_order);
                            dv1.RowFilter = "ordertype =" + OrderTypeDrs[m]["id"].ToString();
                            // A heading is printed only for types with unpaid orders. Type 0 also
                            // gets a [Street] column note.
                            if (dv1.Count > 0)
                            {
                                this.ListBox1.Items.Add("");
                                string myOrderTypeName = CNN.OrdertypeName(Convert.ToInt32(OrderTypeDrs[m]["id"]));
                                if (CNN.Lang3 && CNN.LangStatus == 3)
                                {
                                    int iSplit = myOrderTypeName.IndexOf(CNN.config("ThirdLanguageSeparator"));
                                    if (iSplit != -1) myOrderTypeName = myOrderTypeName.Substring(iSplit + 1);
                                }
                                if (CNN.Lang3 && CNN.LangStatus == 1)
                                {
                                    int iSplit = myOrderTypeName.IndexOf(CNN.config("ThirdLanguageSeparator"));
                                    if (iSplit != -1) myOrderTypeName = myOrderTypeName.Substring(0, iSplit);
                                }
                                this.ListBox1.Items.Add("--- " + myOrderTypeName + " ---");
                                if (Convert.ToInt32(OrderTypeDrs[m]["id"]) == 0)
                                {
                                    this.ListBox1.Items.Add("    [Street]");
                                }
                            }
                            // Per-type unpaid amount, discount and order count.
                            double cur_order_tl = 0;
                            double cur_order_ds_tl = 0;
                            int cur_order_itms = 0;
                            for (int i = 0; i <= dv1.Count - 1; i++)
                            {
                                DataRowView drView1 = dv1[i];
                                int TodaysID = Convert.ToInt32(drView1["TodaysID"]);
                                string TimeStamp = drView1["TimStamp"].ToString();
                                string Tables = drView1["tables"].ToString();
                                DateTime pTimeStamp = Convert.ToDateTime(drView1["TimStamp"]);
                                int sCustomerID = Convert.ToInt32(drView1["CustomerID"]);
                                double AmountDue = 0;
                                // AmountDue per order uses the same formula as the unpaid SQL
                                // total, and adds the fee only when the fee toggle is on.
                                if (chIncDcharge.Checked)
                                {
                                    AmountDue = Convert.ToDouble(drView1["subtotal"]) + Convert.ToDouble(drView1["Tax"]) - Convert.ToDouble(drView1["paidamount"]) - Convert.ToDouble(drView1["discount"]) + Convert.ToDouble(drView1["dcharge"]);
                                }
                                else
                                {
                                    AmountDue = Convert.ToDouble(drView1["subtotal"]) + Convert.ToDouble(drView1["Tax"]) - Convert.ToDouble(drView1["paidamount"]) - Convert.ToDouble(drView1["discount"]);
                                }
                                unpaidtl = unpaidtl + AmountDue;
                                cur_order_tl += AmountDue;
                                string Waiter = CNN.getstaffname(Convert.ToInt32(drView1["WaiterID"]));
                                string scst = "";
                                // For delivery orders the customer's street replaces the table
                                // column. The address is cut at the first space or comma.
                                if (sCustomerID > 0 && Convert.ToInt32(OrderTypeDrs[m]["id"]) == 0)
                                {
                                    scst = "[" + CNN.CustomerAddr(sCustomerID).Split(" ,".ToCharArray())[0] + "]";
                                }
                                string strSubChar = "";
                                if (CNN.boolConfig("SubOrderOldStyle")
                                    || CNN.boolConfig("SubOrderOldStyleNum/Count")
                                    )
                                {
                                    int Iordid = Convert.ToInt32(drView1["OrderID"]);
                                    string strView = CNN.SplitFromList(Iordid);
                                    strSubChar = CNN.getSplitChr(Iordid, strView);
                                }
                                int padN = 4;
                                if (CNN.boolConfig("SubOrderOldStyleNum/Count")) padN = 7;
                                // This list has no '#' prefix, unlike the paid and void lists.
                                string Tid = Globals.rdstr(TodaysID.ToString().Trim() + strSubChar, padN);
                                if (CNN.boolConfig("NoShowTodaysID")) Tid = "";
                                // Delivery rows put the street where the table would go. Other
                                // rows show the table padded to three columns.
                                strOut = Tid + ((Convert.ToInt32(OrderTypeDrs[m]["id"]) == 0) ? scst : " " + Globals.rdstr(Tables, 3) + " ");
                                if (Convert.ToInt32(OrderTypeDrs[m]["id"]) == 0)
                                {
                                    string rm = Globals.rdm(AmountDue).Trim();
                                    // The street and amount are padded together to 12 characters.
                                    // Longer values are joined unpadded and the row goes out of
                                    // alignment.
                                    if (rm.Trim().Length + scst.Length < 12)
                                    {
                                        // Example: a 5-character street such as [Oak] and a
                                        // 5-character amount leave 12 - 5 - 5 = 2 columns of
                                        // padding.
                                        strOut += Globals.rdstr(" ", 12 - rm.Trim().Length - scst.Length) + rm;
                                    }
                                    else
                                    {
                                        strOut += rm;
                                    }
                                }
                                else strOut += Globals.rdm(AmountDue);
                                strOut = strOut + " " + Globals.rdstr(Waiter, 6) +
                                     " " +
                                     pTimeStamp.Hour + ":" + (pTimeStamp.Minute > 9 ? pTimeStamp.Minute.ToString() : "0" + pTimeStamp.Minute.ToString()) +
                                      " " + pTimeStamp.Month + "/" + pTimeStamp.Day;
                                this.ListBox1.Items.Add(strOut);
                                cur_order_itms++;

                                // When the order has a discount, a discount line follows it and is
                                // added to the type's discount total.
                                double Discount = Convert.ToDouble(drView1["discount"]);
                                if (Discount > 0.001)
                                {
                                    strOut = CNN.funcLang("Discount") + ":" + Globals.rdm(Discount);
                                    this.ListBox1.Items.Add(strOut);
                                    cur_order_ds_tl += Discount;
                                }
                            }
                            // Type summary: amount due, order count and discount.
                            if (dv1.Count > 0)
                            {
                                string myOrderTypeName = CNN.OrdertypeName(Convert.ToInt32(OrderTypeDrs[m]["id"]));
                                if (CNN.Lang3 && CNN.LangStatus == 3)
                                {
                                    int iSplit = myOrderTypeName.IndexOf(CNN.config("ThirdLanguageSeparator"));
                                    if (iSplit != -1) myOrderTypeName = myOrderTypeName.Substring(iSplit + 1);
                                }
                                if (CNN.Lang3 && CNN.LangStatus == 1)
                                {
                                    int iSplit = myOrderTypeName.IndexOf(CNN.config("ThirdLanguageSeparator"));
                                    if (iSplit != -1) myOrderTypeName = myOrderTypeName.Substring(0, iSplit);
                                }
                                this.ListBox1.Items.Add(Globals.rdstr(myOrderTypeName, 11) + " " +
                                                         CNN.funcLang("Amount") + ":" +
                                                        Globals.rdm(cur_order_tl));

                                this.ListBox1.Items.Add(" " + CNN.funcLang("Items") + ":" + Globals.rdstr(cur_order_itms.ToString(), 4) + " " + CNN.funcLang("Discount") + ":" + Globals.rdm(cur_order_ds_tl));
                            }
                        }
                    }
                }
                if (chShowVoid.Checked)
                {
                    // ReportNotPrintPaidVoidedList hides this list. PaidVoidOrder then stays
                    // empty, so voided payments add nothing to the voided-dishes section.
                    if (!CNN.boolConfig("ReportNotPrintPaidVoidedList"))
                    {

                        this.ListBox1.Items.Add("");
                        this.ListBox1.Items.Add(CNN.funcLang("Paid Voided List:"));
                        // This section depends on dt_paidVoid_Invoice, so it is empty when no
                        // voided payments were found.
                        if (dt_paidVoid_Invoice.Rows.Count == 0)
                        {
                            this.ListBox1.Items.Add(CNN.funcLang("No Paid Voided."));
                        }
                        else
                        {
                            // The header here ignores NoInvoiceIDforReport, and the invoice number
                            // is shown either way.
                            string hdr_strg = "Invoice# OrderID Amount PaymentType Paytime";
                            if (CNN.boolConfig("RequiredPasswordForCashier"))
                            {
                                hdr_strg = "Cashier# OrderID Amount PaymentType Paytime";
                            }
                            this.ListBox1.Items.Add(CNN.funcLang(hdr_strg));
                            x15 = 0;
                            // itmCount counts the voided invoices with a negative amount.
                            int itmCount = 0;
                            for (int m = 0; m < dt_paidVoid_Invoice.Rows.Count; m++)
                            {
                                int OrderID = Convert.ToInt32(dt_paidVoid_Invoice.Rows[m]["OrderID"]);
                                double Amount = Convert.ToDouble(dt_paidVoid_Invoice.Rows[m]["Amount"]);
                                int PaymentType = Convert.ToInt32(dt_paidVoid_Invoice.Rows[m]["PaymentType"]);
                                DateTime pt = Convert.ToDateTime(dt_paidVoid_Invoice.Rows[m]["PayTime"]);
                                if (Amount < 0) itmCount++;
                                string InvoiceID = Globals.rdstr(dt_paidVoid_Invoice.Rows[m]["InvoiceID"].ToString(), 7);
                                if (CNN.boolConfig("RequiredPasswordForCashier"))
                                {
                                    try
                                    {
                                        InvoiceID = Globals.rdstr(CNN.getWaiterName(Convert.ToInt32(dt_paidVoid_Invoice.Rows[m]["CashierWaiterID"])), 7);
                                    }
                                    catch
                                    {
                                        InvoiceID = "       ";
                                    }
                                }
                                string strSubChar = "";
                                if (CNN.boolConfig("SubOrderOldStyle")
                                    || CNN.boolConfig("SubOrderOldStyleNum/Count")
                                    )
                                {
                                    string strView = CNN.SplitFromList(OrderID);
                                    strSubChar = CNN.getSplitChr(OrderID, strView);
                                }
                                int padN = 4;
                                if (CNN.boolConfig("SubOrderOldStyleNum/Count")) padN = 7;
                                string Tid = Globals.rdstr(dt_paidVoid_Invoice.Rows[m]["TodaysID"].ToString().Trim() + strSubChar, padN);
                                if (CNN.boolConfig("NoShowTodaysID")) Tid = "";

                                // Same layout as the paid list, with the year added and the
                                // payment name unpadded.
                                string strVoidOrderChk = InvoiceID + " " +
                                    Tid + " $" +
                                    Globals.rdstr(Globals.StringFormat(Amount, ".00"), 7) +
                                    " " + CNN.hashpayment[PaymentType] +
                                    " " + pt.Hour + ":" + (pt.Minute > 9 ? pt.Minute.ToString() : "0" + pt.Minute.ToString()) +
                                     " " + pt.Month + "/" +
                                     pt.Day + "/" + pt.Year;
                                this.ListBox1.Items.Add(strVoidOrderChk);
                                // Only non-positive voided amounts are added to the voided total
                                // and mark their order. Positive voided invoices are listed but
                                // not summed.
                                if (Amount < 0.001)
                                {
                                    x15 = x15 + Amount;
                                    if (PaidVoidOrder.IndexOf(OrderID) == -1) PaidVoidOrder.Add(OrderID);
                                }
                            }

                            // Total and count of the voided rows collected above.
                            this.ListBox1.Items.Add("##### " + CNN.funcLang("Paid Voided Total") + ":" + Globals.rdm(x15));
                            this.ListBox1.Items.Add("##### " + CNN.funcLang("of items void") + ":" + itmCount.ToString());
                            if (PaidVoidOrder.Count > 0)
                            {
                                this.ListBox1.Items.Add("");
                                for (int m = 0; m < PaidVoidOrder.Count; m++)
                                {
                                    // An order is reported as still paid when it also has a valid
                                    // payment in dt3.
                                    DataRow[] drs1 = dt3.Select("orderid =" + PaidVoidOrder[m].ToString());
                                    if (drs1.Length > 0)
                                    {
                                        string tag = "";
                                        if (CNN.boolConfig("SubOrderOldStyle")
                                            || CNN.boolConfig("SubOrderOldStyleNum/Count")
                                            )
                                        {
                                            string strView = CNN.SplitFromList(Convert.ToInt32(PaidVoidOrder[m]));
                                            tag = CNN.getSplitChr(Convert.ToInt32(PaidVoidOrder[m]), strView);
                                        }
                                        // The order is still counted as paid and is shown with its
                                        // sub-order tag.
                                        this.ListBox1.Items.Add("#" + CNN.getTodaysID(Convert.ToInt32(PaidVoidOrder[m].ToString())) + tag + " " + CNN.funcLang("Paided") + ".");
                                        // With the list on, its remaining valid payments follow.
                                        if (ChShowList.Checked)
                                        {
                                            for (int ii = 0; ii < drs1.Length; ii++)
                                            {
                                                double Amount = Convert.ToDouble(drs1[ii]["Amount"]);
                                                int PaymentType = Convert.ToInt32(drs1[ii]["PaymentType"]);
                                                DateTime pt = Convert.ToDateTime(drs1[ii]["PayTime"]);

                                                string InvoiceID = Globals.rdstr(drs1[ii]["InvoiceID"].ToString(), 7);
                                                if (CNN.boolConfig("RequiredPasswordForCashier"))
                                                {
                                                    try
                                                    {
                                                        InvoiceID = Globals.rdstr(CNN.getWaiterName(Convert.ToInt32(drs1[ii]["CashierWaiterID"])), 7);
                                                    }
                                                    catch
                                                    {
                                                        InvoiceID = "       ";
                                                    }
                                                }
                                                // These lines have no ticket column, because the
                                                // order was named in the line above.
                                                string strVoidOrderChk = InvoiceID +
                                                    " $" + Globals.rdstr(Globals.StringFormat(Amount, ".00"), 7) +
                                                    " " + CNN.hashpayment[PaymentType] +
                                                    " " + pt.Hour + ":" + (pt.Minute > 9 ? pt.Minute.ToString() : "0" + pt.Minute.ToString()) +
                                                     " " + pt.Month + "/" +
                                                     pt.Day + "/" + pt.Year;
                                                this.ListBox1.Items.Add(strVoidOrderChk);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }

                    // When there are no deleted dishes and no voided payments, the voided-dishes
                    // section is skipped entirely.
                    if ((dt_orderdetails_void_order.Rows.Count == 0) && (dt_paidVoid_Invoice.Rows.Count == 0))
                    {
                    }
                    else
                    {
                        this.ListBox1.Items.Add("");
                        this.ListBox1.Items.Add(CNN.funcLang("Voided Dishes List:"));
                        if (PaidVoidOrder.Count > 0)
                        {
                            for (int m = 0; m < PaidVoidOrder.Count; m++)
                            {
                                // An order whose payment was voided and which has no valid payment
                                // left, and no deleted dish lines, gets its remaining dishes
                                // copied in. That way it appears in the voided-dishes list.
                                DataRow[] drs1 = dt3.Select("orderid =" + PaidVoidOrder[m].ToString());
                                if (drs1.Length == 0)
                                {
                                    DataRow[] drs2 = dt_orderdetails_void_dish.Select("orderid =" + PaidVoidOrder[m].ToString());
                                    if (drs2.Length == 0)
                                    {
                                        DataRow[] drs3 = dt2b.Select("orderid =" + PaidVoidOrder[m].ToString());
                                        if (drs3.Length > 0)
                                        {
                                            foreach (DataRow item in drs3)
                                            {
                                                // Copying by ItemArray works because both tables are
                                                // built from orderdetails.* over the same joins, so
                                                // their columns match.
                                                dt_orderdetails_void_dish.Rows.Add(item.ItemArray);
                                            }
                                            DataRow[] drs4 = dt2.Select("orderid =" + PaidVoidOrder[m].ToString());
                                            if (drs4.Length > 0)
                                            {
                                                // In the same way, dt2 and
                                                // dt_orderdetails_void_order both come from
                                                // orders.*. Only the first matching order row is
                                                // copied.
                                                dt_orderdetails_void_order.Rows.Add(drs4[0].ItemArray);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        this.ListBox1.Items.Add(CNN.funcLang("TodaysID# Tables  Waiter OrderTime"));
                        for (int m = 0; m < dt_orderdetails_void_order.Rows.Count; m++)
                        {
                            // An order with no matching voided dish lines prints nothing.
                            DataRow[] drs1 = dt_orderdetails_void_dish.Select("orderid =" + dt_orderdetails_void_order.Rows[m]["orderid"].ToString());
                            if (drs1.Length > 0)
                            {
                                // Loads this order's extra options into SpecialDetailTable for the
                                // dish loop below.
                                CNN.GetSpecialDetailInfo(Convert.ToInt32(dt_orderdetails_void_order.Rows[m]["orderid"]), ref SpecialDetailTable);
                                int TodaysID = Convert.ToInt32(dt_orderdetails_void_order.Rows[m]["TodaysID"]);
                                string sCurrTime = dt_orderdetails_void_order.Rows[m]["TimStamp"].ToString();
                                // The first order time is preferred over the timestamp when it is
                                // present.
                                if (dt_orderdetails_void_order.Rows[m]["FristTime"].ToString().Length > 0) sCurrTime = dt_orderdetails_void_order.Rows[m]["FristTime"].ToString();
                                string Tables = dt_orderdetails_void_order.Rows[m]["tables"].ToString();
                                // A time string that does not parse makes Convert.ToDateTime
                                // throw.
                                DateTime pTimeStamp = Convert.ToDateTime(sCurrTime);
                                string Waiter = CNN.getWaiterName(Convert.ToInt32(dt_orderdetails_void_order.Rows[m]["WaiterID"])).Trim();
                                // OperaterID stays a string until it is checked for being empty
                                // below.
                                string operName = dt_orderdetails_void_order.Rows[m]["OperaterID"].ToString();

                                string strSubChar = "";
                                if (CNN.boolConfig("SubOrderOldStyle")
                                    || CNN.boolConfig("SubOrderOldStyleNum/Count")
                                    )
                                {
                                    string strView = CNN.SplitFromList(Convert.ToInt32(dt_orderdetails_void_order.Rows[m]["orderid"]));
                                    strSubChar = CNN.getSplitChr(Convert.ToInt32(dt_orderdetails_void_order.Rows[m]["orderid"]), strView);
                                }
                                this.ListBox1.Items.Add("");
                                int padN = 4;
                                if (CNN.boolConfig("SubOrderOldStyleNum/Count")) padN = 7;
                                // Ticket column with '#' and a trailing space. It is blank under
                                // NoShowTodaysID.
                                string Tid = "#" + Globals.rdstr(TodaysID.ToString().Trim() + strSubChar, padN) + " ";
                                if (CNN.boolConfig("NoShowTodaysID")) Tid = "";
                                // Header line: ticket, table in three columns, waiter in six, then
                                // the time and the full date.
                                strOut = Tid + " " + Globals.rdstr(Tables, 3) +
                                     " " + Globals.rdstr(Waiter, 6) +
                                     " " +
                                     pTimeStamp.Hour + ":" + (pTimeStamp.Minute > 9 ? pTimeStamp.Minute.ToString() : "0" + pTimeStamp.Minute.ToString()) +
                                      " " + pTimeStamp.Month + "/" +
                                      pTimeStamp.Day + "/" +
                                      pTimeStamp.Year;
                                this.ListBox1.Items.Add(strOut);
                                if (operName.Length > 0)
                                {
                                    // An operator id below 0 means no void operator is recorded.
                                    if (Convert.ToInt32(operName) > -1)
                                    {
                                        strOut = "#" + CNN.funcLang("Void Operater") + ":  " + CNN.getWaiterName(Convert.ToInt32(operName));
                                        this.ListBox1.Items.Add(strOut);
                                    }
                                }
                                // x323 totals the voided value including options, and x325 the
                                // voided quantity.
                                double x323 = 0.00;
                                double x325 = 0;

                                foreach (DataRow dr1 in drs1)
                                {
                                    string Menuname = "";
                                    // getDishName fills Menuname by reference. An empty or
                                    // one-character name skips the suffix check.
                                    CNN.getDishName(dr1["dishid"].ToString(), ref Menuname);
                                    if (Menuname.Length > 1)
                                    {
                                        // A name whose second-to-last character is ':' loses its
                                        // last two characters. Example: "Rice:L" becomes "Rice".
                                        if (Menuname.Substring(Menuname.Length - 2, 1) == ":") Menuname = Menuname.Substring(0, Menuname.Length - 2);
                                    }

                                    // Example: quantity 2 and Rice give '2 x Rice'.
                                    string itemCO = (dr1["quantity"].ToString() + " x " + Menuname).Trim();
                                    // The line price is quantity times dish price, without the
                                    // line's fee.
                                    string itemPR = Globals.rdm(Convert.ToDouble(dr1["quantity"]) * Convert.ToDouble(dr1["dishprice"])).Trim();
                                    // Chinese characters take two columns, so the name width is
                                    // reduced by their count to keep the price aligned at 32.
                                    this.ListBox1.Items.Add(" " + Globals.rdstr(itemCO, 32 - Globals.ChineseNum(itemCO) - itemPR.Length) + " " + itemPR);
                                    x323 += Convert.ToDouble(dr1["quantity"]) * Convert.ToDouble(dr1["dishprice"]);
                                    x325 += Convert.ToDouble(dr1["quantity"]);
                                    // indexs is the dish's position within its order and links the
                                    // dish to its options.
                                    int dIndex = Convert.ToInt32(dr1["indexs"]);
                                    // Extra options for a dish line are matched by the dish's
                                    // index within the order and sorted in the order they were
                                    // added.
                                    DataRow[] drs991 = SpecialDetailTable.Select("DishIDindex=" + dIndex, "addid");
                                    for (int jj = 0; jj < drs991.Length; jj++)
                                    {
                                        double subfee = 0;
                                        int specialid = Convert.ToInt32(drs991[jj]["specialid"]);
                                        int methodid = Convert.ToInt32(drs991[jj]["methodid"]);
                                        string strx52 = "";
                                        CNN.getspecialname(specialid, ref strx52, CNN.enLang);
                                        // An option's charge is subfee times its item count.
                                        // Example: 0.50 × 2 = 1.00. Options with no charge print
                                        // without a price.
                                        subfee = Convert.ToDouble(drs991[jj]["subfee"]) * Convert.ToDouble(drs991[jj]["item"]);
                                        if (subfee > 0)
                                        {
                                            this.ListBox1.Items.Add("    " + CNN.getSpecialMethod(methodid).Trim() + " " + strx52 + " " + Globals.rdm(subfee));
                                        }
                                        else
                                        {
                                            this.ListBox1.Items.Add("    " + CNN.getSpecialMethod(methodid).Trim() + " " + strx52);
                                        }
                                        // Option charges add to the void total but not to the
                                        // quantity.
                                        x323 += subfee;
                                    }
                                }

                                strOut = "#" + TodaysID.ToString() + " " + CNN.funcLang("Void Total") + ":  $" + Globals.rdm(x323).Trim();
                                this.ListBox1.Items.Add(strOut);
                                // Convert.ToInt32 rounds the quantity to the nearest whole number.
                                this.ListBox1.Items.Add("#" + TodaysID.ToString() + " " + CNN.funcLang("of Dishes items void") + ":" + Convert.ToInt32(x325).ToString());
                                PaidVoidOrder_Amounts += x323;
                                PaidVoidOrder_Items += Convert.ToInt32(x325);
                            }
                        }
                        this.ListBox1.Items.Add(" ");
                        // Grand totals over every order listed in this section.
                        strOut = "##### " + CNN.funcLang("Void Total") + ":  $" + Globals.rdm(PaidVoidOrder_Amounts).Trim();
                        this.ListBox1.Items.Add(strOut);
                        this.ListBox1.Items.Add("##### " + CNN.funcLang("of Dishes items void") + ":" + Convert.ToInt32(PaidVoidOrder_Items).ToString());
                    }
                }
                // The shared connection is closed only here, after every query of this build.
                myDBC1.Mysqlconn.Close();
                myDBC1.Mysqlconn.Dispose();
                myDBC1 = null;
            }
        }

        /// <summary>
        /// Colors the button and rebuilds the report, except while baseDataLoad is still applying
        /// its defaults.
        /// </summary>
        private void chShowUnPaid_CheckedChanged(object sender, System.EventArgs e)
        {
            chShowUnPaid.BackColor = chShowUnPaid.Checked ? Color.White : Color.LightGray;
            // isFirst stays true until baseDataLoad has finished changing the defaults. Until
            // then, toggling these buttons from code does not rebuild the report with half-set
            // options.
            if (!isFirst) GetReport();
        }

        /// <summary>
        /// A rebuild is needed because fee inclusion changes the unpaid figures and the printed
        /// amounts.
        /// </summary>
        private void chIncDcharge_CheckedChanged(object sender, System.EventArgs e)
        {
            chIncDcharge.BackColor = chIncDcharge.Checked ? Color.White : Color.LightGray;
            if (!isFirst) GetReport();
        }

        /// <summary>
        /// A rebuild is needed because the void lists are added or dropped.
        /// </summary>
        private void chShowVoid_CheckedChanged(object sender, System.EventArgs e)
        {
            chShowVoid.BackColor = chShowVoid.Checked ? Color.White : Color.LightGray;
            if (!isFirst) GetReport();
        }

        /// <summary>
        /// This totals sales per section for paid or partly paid orders. It joins three sources:
        /// child dishes through their parent's category, top-level dishes, and the quick-cashier
        /// item.
        /// </summary>
        public void ReportBySection2(double ssTax)
        {
            // Uses its own connection, which is closed before any row is printed.
            MyDBC myDBC1 = new MyDBC();
            // Child dishes: s2 is the ordered dish and submenu is its parent, whose category and
            // section are used. The sale is (price + fee) × quantity, and deleted and free lines
            // are left out.
            string subItemSql = "SELECT enname as ename,cncatagoryname as cname, sum((dishprice+fee)* quantity) as subtotal1,sum(quantity) as quantitiy1 ,submenu.MenuCatagoryID,menucatagory.section FROM  orderdetails,submenu,orders,menucatagory, submenu  s2 where menucatagory.MenuCatagoryID=submenu.MenuCatagoryID and   orderdetails.DishID=s2.submenuid and orders.OrderID=orderdetails.OrderID  and orders.timstamp>=" + this.st + " and (orders.paystatus =1 or orders.paidamount >0 ) and orders.timstamp<" + this.et + " and s2.parentid <>0 and s2.parentid = submenu.submenuid  and  orderdetails.deleted =0 and  orderdetails.freedish=0  group by MenuCatagoryID ";
            if (isHistory)
            {
                subItemSql = "SELECT enname as ename,cncatagoryname as cname, sum((dishprice+fee)* quantity) as subtotal1,sum(quantity) as quantitiy1 ,submenu.MenuCatagoryID,menucatagory.section FROM   orderdetailshistory,submenu,ordersHistory,menucatagory, submenu  s2 where menucatagory.MenuCatagoryID=submenu.MenuCatagoryID and    orderdetailshistory.DishID=s2.submenuid and  ordershistory.OrderID=orderdetailsHistory.OrderID  and  ordershistory.timstamp>=" + this.st + " and (ordersHistory.paystatus =1 or  ordershistory.paidamount >0 ) and  ordershistory.timstamp<" + this.et + " and s2.parentid <>0 and s2.parentid = submenu.submenuid  and   orderdetailshistory.deleted =0 and   orderdetailshistory.freedish=0  group by MenuCatagoryID ";
            }
            // Top-level dishes with a non-zero category, grouped by their own category.
            string mainDishSql = "SELECT enname as ename,cncatagoryname as cname, sum((dishprice+fee) * quantity) as subtotal1,sum(quantity) as quantitiy1 ,submenu.MenuCatagoryID,menucatagory.section FROM  orderdetails,submenu,orders,menucatagory where menucatagory.MenuCatagoryID=submenu.MenuCatagoryID and   orderdetails.DishID=submenu.submenuid and orders.OrderID=orderdetails.OrderID  and orders.timstamp>=" + this.st + " and (orders.paystatus =1 or orders.paidamount >0 ) and  orders.timstamp<" + this.et + " and submenu.parentid =0 and submenu.MenuCatagoryID <>0 and  orderdetails.deleted =0 and  orderdetails.freedish=0  group by MenuCatagoryID ";
            if (isHistory)
            {
                mainDishSql = "SELECT enname as ename,cncatagoryname as cname, sum((dishprice+fee) * quantity) as subtotal1,sum(quantity) as quantitiy1 ,submenu.MenuCatagoryID,menucatagory.section FROM   orderdetailshistory,submenu,ordersHistory,menucatagory where menucatagory.MenuCatagoryID=submenu.MenuCatagoryID and    orderdetailshistory.DishID=submenu.submenuid and  ordershistory.OrderID=orderdetailsHistory.OrderID  and  ordershistory.timstamp>=" + this.st + " and (ordersHistory.paystatus =1 or  ordershistory.paidamount >0 ) and   ordershistory.timstamp<" + this.et + " and submenu.parentid =0 and submenu.MenuCatagoryID <>0 and   orderdetailshistory.deleted =0 and   orderdetailshistory.freedish=0  group by MenuCatagoryID ";
            }
            // Rows for submenuid '999999' with category 0, labelled Quick Cahier in both name
            // columns.
            string quickCashierSql = "SELECT " + '"' + "Quick Cahier" + '"' + " as ename," + '"' + "Quick Cahier" + '"' + " as cname, sum((dishprice+fee) * quantity) as subtotal1,sum(quantity) as quantitiy1 ,submenu.MenuCatagoryID,menucatagory.section FROM  orderdetails,submenu,orders,menucatagory where menucatagory.MenuCatagoryID=submenu.MenuCatagoryID and   orderdetails.DishID=submenu.submenuid and orders.OrderID=orderdetails.OrderID  and orders.timstamp>=" + this.st + " and (orders.paystatus =1 or orders.paidamount >0 ) and orders.timstamp<" + this.et + " and submenu.parentid =0 and submenu.MenuCatagoryID =0 and submenu.submenuid='999999' and  orderdetails.deleted =0 and  orderdetails.freedish=0  group by MenuCatagoryID ";
            if (isHistory)
            {
                quickCashierSql = "SELECT " + '"' + "Quick Cahier" + '"' + " as ename," + '"' + "Quick Cahier" + '"' + " as cname, sum((dishprice+fee) * quantity) as subtotal1,sum(quantity) as quantitiy1 ,submenu.MenuCatagoryID,menucatagory.section FROM   orderdetailshistory,submenu,ordersHistory,menucatagory where menucatagory.MenuCatagoryID=submenu.MenuCatagoryID and    orderdetailshistory.DishID=submenu.submenuid and  ordershistory.OrderID=orderdetailsHistory.OrderID  and  ordershistory.timstamp>=" + this.st + " and (ordersHistory.paystatus =1 or  ordershistory.paidamount >0 ) and ordershistory.timstamp<" + this.et + " and submenu.parentid =0 and submenu.MenuCatagoryID =0 and submenu.submenuid='999999' and   orderdetailshistory.deleted =0 and   orderdetailshistory.freedish=0  group by MenuCatagoryID ";
            }

            // The union of the three queries is regrouped by section. A section with no sales has
            // no row.
            string sumStr = "select  sections.enname as ename,  sections.cnname as cname,sum(subtotal1) as subtotal,sum(quantitiy1) as quantitiy ,section from ( " +
              subItemSql + " union " + mainDishSql + " union " + quickCashierSql + " ) temporders ,sections where  temporders.section =  sections.roomid group by section";

            DataTable myDataTable3 = new DataTable();
            myDBC1.TableFill(myDBC1.Mysqlconn, sumStr, ref myDataTable3);

            // companytl is the number of sections with sales.
            int companytl = myDataTable3.Rows.Count;
            myDBC1.Mysqlconn.Close();
            myDBC1.Mysqlconn.Dispose();
            myDBC1 = null;

            if (companytl == 0)
            {
                return;
            }
            // Sections with zero quantity are dropped, and the rest are sorted by section id.
            DataRow[] sectionRows = myDataTable3.Select(" quantitiy >0 ", "section");
            // One tax rate per printed section, looked up from SectionTaxReport.
            double[] taxrates = new double[sectionRows.Length];
            if (sectionRows.Length > 0)
            {
                DateTime pTimeStamp = MainLib.GetServerDateTime();
                this.ListBox1.Items.Add("");
                this.ListBox1.Items.Add(CNN.funcLang("Section") + " (" + CNN.funcLang("Paided") + "):");
                this.ListBox1.Items.Add(Globals.rdstr("#" + CNN.funcLang("Qty"), 6) + Globals.rdstr(CNN.funcLang("SaleTotal"), 9) + " " + CNN.funcLang("EnName [CnName]"));

                for (int m = 0; m < sectionRows.Length; m++)
                {
                    string ename = sectionRows[m]["ename"].ToString();
                    string cname = sectionRows[m]["cname"].ToString();
                    double quantity = Convert.ToDouble(sectionRows[m]["quantitiy"]);
                    double subtotal = Convert.ToDouble(sectionRows[m]["subtotal"]);

                    // Quantities drop '.00', so 3.00 prints as 3 while 2.50 stays as it is.
                    this.ListBox1.Items.Add(Globals.rdstr(Globals.StringFormat(quantity, "0.00").Replace(".00", ""), 6) + " " +
                                             Globals.rdstr(Globals.StringFormat(subtotal, "$0.00"), 9) + " " + ename + " [" + cname + "]");
                    taxrates[m] = getTaxRate(sectionRows[m]["section"].ToString());
                }
                if (CNN.config("SectionTaxReport").Length > 0)
                {
                    this.ListBox1.Items.Add("");
                    this.ListBox1.Items.Add("TAX for:");
                    int n = 0;
                    double tss = 0;
                    for (int m = 0; m < sectionRows.Length; m++)
                    {
                        if (taxrates[m] > 0)
                        {
                            n++;
                            string ename = sectionRows[m]["ename"].ToString();
                            string cname = sectionRows[m]["cname"].ToString();
                            double subtotal = Convert.ToDouble(sectionRows[m]["subtotal"]);
                            // Example: subtotal 200 at rate 0.08 prints $16.00 (Tax Rate:8%).
                            this.ListBox1.Items.Add(ename + " [" + cname + "] :" + Globals.rdstr(Globals.StringFormat(subtotal * taxrates[m], "$0.00"), 10).Trim() +
                                                    "(" + CNN.funcLang("Tax Rate") + ":" + (taxrates[m] * 100).ToString().Trim() + "%)");

                            // tss is the tax that the section rates explain. It is compared with
                            // the total tax passed in.
                            tss += subtotal * taxrates[m];
                        }
                    }
                    // "Other Dishs" shows tax not explained by the section rates, only when some
                    // section has no rate and the remainder is positive.
                    if (n < sectionRows.Length && ssTax - tss > 0)
                    {
                        this.ListBox1.Items.Add(CNN.funcLang("Other Dishs") + ":" + Globals.rdstr(Globals.StringFormat(ssTax - tss, "$0.00"), 10).Trim());
                    }
                }
            }
        }

        /// <summary>
        /// Finds per-section sales by dish and category. Each dish's category gives its section
        /// through CNN.getSectionId, and every room in CNN.roomdatatable is printed, including
        /// rooms with no sales.
        /// </summary>
        public void ReportBySection3(double ssTax)
        {
            MyDBC myDBC1 = new MyDBC();

            // Groups per dish, with sectionid set to 0 as a placeholder that is filled in below.
            string sql = "select submenu.submenuid,sum((dishprice+fee) * quantity) as subtotal1,sum(quantity) as quantitiy1 ,submenu.MenuCatagoryID,submenu.parentid ,0 as sectionid from  orderdetails,submenu,orders  where   orderdetails.DishID=submenu.submenuid and orders.OrderID=orderdetails.OrderID  and orders.timstamp>=" + this.st + " and orders.timstamp<" + this.et + "  and (orders.paystatus =1 or orders.paidamount >0 )   and  orderdetails.deleted =0  and  orderdetails.freedish=0 group by submenu.submenuid ";
            if (isHistory)
            {
                sql = "select submenu.submenuid,sum((dishprice+fee) * quantity) as subtotal1,sum(quantity) as quantitiy1 ,submenu.MenuCatagoryID,submenu.parentid ,0 as sectionid from   orderdetailshistory,submenu,ordersHistory  where    orderdetailshistory.DishID=submenu.submenuid and  ordershistory.OrderID=orderdetailsHistory.OrderID  and  ordershistory.timstamp>=" + this.st + " and  ordershistory.timstamp<" + this.et + "  and (ordersHistory.paystatus =1 or  ordershistory.paidamount >0 )   and   orderdetailshistory.deleted =0  and   orderdetailshistory.freedish=0 group by submenu.submenuid ";
            }
            DataTable myDataTable3 = new DataTable();
            myDBC1.TableFill(myDBC1.Mysqlconn, sql, ref myDataTable3);

            myDBC1.Mysqlconn.Close();
            myDBC1.Mysqlconn.Dispose();
            myDBC1 = null;

            if (myDataTable3.Rows.Count == 0)
            {
                return;
            }
            for (int i = 0; i < myDataTable3.Rows.Count; i++)
            {
                // A dish without a category row has no section and is not counted in any section.
                if (!(myDataTable3.Rows[i]["MenuCatagoryID"] == System.DBNull.Value))
                {
                    // A child dish stored with category 0 takes its category from getmenucatid.
                    if (myDataTable3.Rows[i]["MenuCatagoryID"].ToString().Trim() == "0" && myDataTable3.Rows[i]["parentid"].ToString().Trim() != "0")
                    {
                        myDataTable3.Rows[i]["MenuCatagoryID"] = CNN.getmenucatid(myDataTable3.Rows[i]["submenuid"].ToString().Trim());
                    }
                    // Here the section comes from the dish's category, not from the dish itself.
                    myDataTable3.Rows[i]["sectionid"] = CNN.getSectionId(Convert.ToInt32(myDataTable3.Rows[i]["MenuCatagoryID"]));
                }
            }
            // AcceptChanges clears the row states after the in-memory edits. Nothing is written to
            // the database.
            myDataTable3.AcceptChanges();

            this.ListBox1.Items.Add("");
            this.ListBox1.Items.Add(CNN.funcLang("Section") + " (" + CNN.funcLang("Paided") + "):");
            this.ListBox1.Items.Add(Globals.rdstr("#" + CNN.funcLang("Qty"), 6) + Globals.rdstr(CNN.funcLang("Amount"), 9) + " " + CNN.funcLang("EnName [CnName]"));

            // Sales per room, in roomdatatable order, kept for the tax lines.
            double[] reoportSeion = new double[CNN.roomdatatable.Rows.Count];
            for (int i = 0; i < CNN.roomdatatable.Rows.Count; i++)
            {
                double salSaleTotal = 0;
                double salQty = 0;
                for (int j = 0; j < myDataTable3.Rows.Count; j++)
                {
                    if (Convert.ToInt32(myDataTable3.Rows[j]["sectionid"]) == Convert.ToInt32(CNN.roomdatatable.Rows[i]["roomid"]))
                    {
                        salSaleTotal += Convert.ToDouble(myDataTable3.Rows[j]["subtotal1"]);
                        salQty += Convert.ToDouble(myDataTable3.Rows[j]["quantitiy1"]);
                    }
                }
                reoportSeion[i] = salSaleTotal;
                // Quantity in five columns with '.00' dropped, the amount in nine, then the
                // section name.
                this.ListBox1.Items.Add(Globals.rdstr(Globals.StringFormat(salQty, "0.00").Replace(".00", ""), 5) + " " +
                                        Globals.rdstr(Globals.StringFormat(salSaleTotal, "$0.00"), 9) + " " +
                                        CNN.getSectionName(Convert.ToInt32(CNN.roomdatatable.Rows[i]["roomid"]))
                    );
            }

            double[] taxrates = new double[CNN.roomdatatable.Rows.Count];
            if (CNN.config("SectionTaxReport").Length > 0)
            {
                this.ListBox1.Items.Add("");
                this.ListBox1.Items.Add(CNN.funcLang("TAX for:"));
                int n = 0;
                double tss = 0;
                for (int i = 0; i < CNN.roomdatatable.Rows.Count; i++)
                {
                    if (taxrates[i] > 0)
                    {
                        n++;
                        this.ListBox1.Items.Add(CNN.getSectionName(Convert.ToInt32(CNN.roomdatatable.Rows[i]["roomid"])) + " :" + Globals.rdstr(Globals.StringFormat(reoportSeion[i] * taxrates[i], "$0.00"), 10).Trim() +
                                                "(" + CNN.funcLang("Tax Rate") + ":" + (taxrates[i] * 100).ToString().Trim() + "%)");

                        tss += reoportSeion[i] * taxrates[i];
                    }
                }
                if (n < CNN.roomdatatable.Rows.Count && ssTax - tss > 0)
                {
                    this.ListBox1.Items.Add(CNN.funcLang("Other Dishs") + ":" + Globals.rdstr(Globals.StringFormat(ssTax - tss, "$0.00"), 10).Trim());
                }
            }
        }

        /// <summary>
        /// This prints paid sales per section and returns their total, including special dishes.
        /// GetReport compares that total with income to find discrepancies.
        /// </summary>
        public double ReportBySection(double ssTax, double sDiscount)
        {
            // st and et are quoted SQL literals. Removing the quotes lets them parse as DateTime.
            DateTime tmpdt = Convert.ToDateTime(this.st.Replace("'", "").Replace("'", ""));
            DateTime endtmpdt = Convert.ToDateTime(this.et.Replace("'", "").Replace("'", ""));
            // Length of each chunk in days.
            int day = 1;
            // The range is queried one day at a time. Each chunk runs from a start time to one
            // second before the next day, and the last chunk is cut at the range end. Example:
            // 10:00 gives chunks ending at 09:59:59 the next day.
            DateTime edd = tmpdt.AddDays(day).AddSeconds(-1);
            // A range shorter than one chunk ends at the range end.
            if (edd > endtmpdt) edd = endtmpdt;

            MyDBC myDBC1 = new MyDBC();
            string sql = "";
            DataTable myDataTable3 = new DataTable();

            string strCurrentCashiermachine = "";
            string strCurrentCashiermachine2 = "";
            if (chShowCashDrawerHost.Checked)
            {
                // Order sales have no host column, so orders are matched through invoices from
                // this host.
                strCurrentCashiermachine = " and orders.OrderID In(select OrderID from invoice where host='" + System.Net.Dns.GetHostName() + "') ";
                strCurrentCashiermachine2 = " and ordersHistory.OrderID In(select OrderID from invoiceHistory where host='" + System.Net.Dns.GetHostName() + "') ";
            }

            // The loop ends when the next chunk would start at or after the end.
            while (edd <= endtmpdt && tmpdt < endtmpdt)
            {
                // Groups by dish and order type, so one dish sold in two order types gives two
                // rows.
                sql = "select submenu.submenuid,sum((dishprice+fee) * quantity) as subtotal1,sum(quantity) as quantitiy1 ,submenu.MenuCatagoryID,submenu.parentid ,0 as sectionid ,orders.ordertype from  orderdetails,submenu,orders  where    orderdetails.DishID=submenu.submenuid and orders.OrderID=orderdetails.OrderID  and orders.timstamp>=" + CNN.GetDateStr(tmpdt) + " and orders.timstamp<" + CNN.GetDateStr(edd) + strCurrentCashiermachine + "  and (orders.paystatus =1 or orders.paidamount >0 )   and  orderdetails.deleted =0  and  orderdetails.freedish=0 group by submenu.submenuid, orders.ordertype ";
                if (isHistory)
                {
                    sql = "select submenu.submenuid,sum((dishprice+fee) * quantity) as subtotal1,sum(quantity) as quantitiy1 ,submenu.MenuCatagoryID,submenu.parentid ,0 as sectionid ,ordersHistory.ordertype from   orderdetailshistory,submenu,ordersHistory  where     orderdetailshistory.DishID=submenu.submenuid and  ordershistory.OrderID=orderdetailsHistory.OrderID  and  ordershistory.timstamp>=" + CNN.GetDateStr(tmpdt) + " and  ordershistory.timstamp<" + CNN.GetDateStr(edd) + strCurrentCashiermachine2 + "  and (ordersHistory.paystatus =1 or  ordershistory.paidamount >0 )   and   orderdetailshistory.deleted =0  and   orderdetailshistory.freedish=0 group by submenu.submenuid, ordersHistory.ordertype ";
                }
                DataTable myDataTableTmp = new DataTable();
                myDBC1.TableFill(myDBC1.Mysqlconn, sql, ref myDataTableTmp);

                // The first non-empty chunk is copied so the target table gets its columns. Later
                // chunks are added row by row.
                if (myDataTable3.Rows.Count == 0 && myDataTableTmp.Rows.Count > 0)
                {
                    // Copy gives the result table its columns from the first non-empty chunk.
                    myDataTable3 = myDataTableTmp.Copy();
                }
                else
                {
                    if (myDataTableTmp.Rows.Count > 0)
                    {
                        DataRow[] drs1 = myDataTableTmp.Select();
                        foreach (DataRow item in drs1)
                        {
                            // Rows are copied by value. Every chunk has the same column list.
                            myDataTable3.Rows.Add(item.ItemArray);
                        }
                    }
                }
                // The next chunk starts one second after the previous one ended.
                tmpdt = edd.AddSeconds(1);
                // Example: start 00:00 and end 00:00 two days later. The chunks run from 00:00 to
                // 23:59:59 on each day, and then the next start equals the end, so the loop stops.
                edd = tmpdt.AddDays(day).AddSeconds(-1);
                // The last chunk is cut at the end only while a chunk can still start before it.
                if (edd > endtmpdt && tmpdt < endtmpdt) edd = endtmpdt;
            }
            // When the whole range has no sales, it returns 0 without printing the section header.
            if (myDataTable3.Rows.Count == 0) return 0;
            for (int i = 0; i < myDataTable3.Rows.Count; i++)
            {
                // The section comes from each dish, not from its category.
                myDataTable3.Rows[i]["sectionid"] = CNN.getDishSectionId(myDataTable3.Rows[i]["submenuid"].ToString());
            }
            // Clears the row states after the sectionid edits. Nothing is saved to the database.
            myDataTable3.AcceptChanges();

            this.ListBox1.Items.Add("");
            this.ListBox1.Items.Add(CNN.funcLang("Section") + " (" + CNN.funcLang("Paided") + "):");
            this.ListBox1.Items.Add(Globals.rdstr("#" + CNN.funcLang("Qty"), 6) + Globals.rdstr(CNN.funcLang("Amount"), 9) + " " + CNN.funcLang("EnName [CnName]"));

            // The order type table is reloaded when it is empty, as in baseDataLoad.
            if (CNN.OrderTypeTB.Rows.Count == 0) MainLibLite.loadOrderTypeTB();
            // Order types are sorted by isdefault so the subtotalet slots line up with drstt.
            DataRow[] drstt = CNN.OrderTypeTB.Select("isenable =1", "isdefault");
            // One subtotal slot per enabled order type, in drstt order.
            double[] subtotalet = new double[drstt.Length];

            // Section ids that also get a breakdown per order type.
            string[] strSecIDsForTotal = CNN.config("SectionTotalReport").Split("|".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);

            double[] reoportSeion = new double[CNN.roomdatatable.Rows.Count];
            // Net sale over every section, with special dishes added later. This is the return
            // value.
            double salSaleTotalAllSection = 0;
            for (int i = 0; i < CNN.roomdatatable.Rows.Count; i++)
            {
                double salSaleTotal = 0;
                double salQty = 0;
                // The slots are cleared for each section, so each breakdown covers that section
                // only.
                for (int k = 0; k < subtotalet.Length; k++)
                {
                    subtotalet[k] = 0;
                }
                for (int j = 0; j < myDataTable3.Rows.Count; j++)
                {
                    if (Convert.ToInt32(myDataTable3.Rows[j]["sectionid"]) == Convert.ToInt32(CNN.roomdatatable.Rows[i]["roomid"]))
                    {
                        salSaleTotal += Convert.ToDouble(myDataTable3.Rows[j]["subtotal1"]);
                        salQty += Convert.ToDouble(myDataTable3.Rows[j]["quantitiy1"]);

                        // Rows of order types that are not enabled count toward the section total
                        // but fill no slot.
                        for (int k = 0; k < drstt.Length; k++)
                        {
                            if (Convert.ToInt32(myDataTable3.Rows[j]["ordertype"])
                                == Convert.ToInt32(drstt[k]["id"]))
                            {
                                subtotalet[k] += Convert.ToDouble(myDataTable3.Rows[j]["subtotal1"]);
                            }
                        }
                    }
                }
                salSaleTotalAllSection += salSaleTotal;

                reoportSeion[i] = salSaleTotal;
                // Quantity in six columns with '.00' dropped, the amount in nine, then the section
                // name.
                this.ListBox1.Items.Add(Globals.rdstr(Globals.StringFormat(salQty, "0.00").Replace(".00", ""), 6) + " " +
                                        Globals.rdstr(Globals.StringFormat(salSaleTotal, "$0.00"), 9) + " " +
                                        CNN.getSectionName(Convert.ToInt32(CNN.roomdatatable.Rows[i]["roomid"]))
                    );
                // SectionTotalReport lists section ids separated by "|". Those sections also show
                // their sales per order type.
                int tmpint = Array.IndexOf(strSecIDsForTotal, CNN.roomdatatable.Rows[i]["roomid"].ToString().Trim());
                if (tmpint != -1)
                {
                    for (int k = 0; k < drstt.Length; k++)
                    {
                        string ORDERTpyeNAME = CNN.OrdertypeName(Convert.ToInt32(drstt[k]["id"]));
                        if (CNN.Lang3 && CNN.LangStatus == 3)
                        {
                            int iSplit = ORDERTpyeNAME.IndexOf(CNN.config("ThirdLanguageSeparator"));
                            if (iSplit != -1) ORDERTpyeNAME = ORDERTpyeNAME.Substring(iSplit + 1);
                        }
                        if (CNN.Lang3 && CNN.LangStatus == 1)
                        {
                            int iSplit = ORDERTpyeNAME.IndexOf(CNN.config("ThirdLanguageSeparator"));
                            if (iSplit != -1) ORDERTpyeNAME = ORDERTpyeNAME.Substring(0, iSplit);
                        }
                        // Breakdown lines for a listed section, one per enabled type, including
                        // types with zero sales.
                        this.ListBox1.Items.Add("            ( " + ORDERTpyeNAME + ":" + Globals.rdstr(Globals.StringFormat(subtotalet[k], "$0.00"), 10).Trim() + " )");
                    }
                }
            }

            // Restores the start time, which the chunk loop moved forward.
            tmpdt = Convert.ToDateTime(this.st.Replace("'", "").Replace("'", ""));
            // Special dishes are queried once for the whole range. When start equals end, one day
            // is used.
            if (tmpdt == endtmpdt)
            {
                edd = tmpdt.AddDays(day).AddSeconds(-1);
            }
            else
            {
                edd = endtmpdt;
            }
            // Special dishes have ids starting with XXXSP. They are not tied to a section, so they
            // are added only to the overall net sale.
            sql = "select   sum((OrderDetails.dishprice+OrderDetails.fee) *  orderdetails.quantity) as subtotal1,sum(OrderDetails.quantity) as quantitiy1  from  orderdetails,orders  where  orderdetails.DishID like 'XXXSP%'and orders.OrderID=orderdetails.OrderID  and orders.timstamp>=" + CNN.GetDateStr(tmpdt) + " and orders.timstamp<" + CNN.GetDateStr(edd) + "  and (orders.paystatus =1 or orders.paidamount >0 )   and  orderdetails.deleted =0 and  orderdetails.freedish=0  ";
            if (isHistory)
            {
                sql = "select   sum((OrderDetailsHistory.dishprice+OrderDetailsHistory.fee) *   orderdetailshistory.quantity) as subtotal1,sum(OrderDetailsHistory.quantity) as quantitiy1  from   orderdetailshistory,ordersHistory  where   orderdetailshistory.DishID like 'XXXSP%'and  ordershistory.OrderID=orderdetailsHistory.OrderID  and  ordershistory.timstamp>=" + CNN.GetDateStr(tmpdt) + " and  ordershistory.timstamp<" + CNN.GetDateStr(edd) + "  and (ordersHistory.paystatus =1 or  ordershistory.paidamount >0 )   and   orderdetailshistory.deleted =0 and   orderdetailshistory.freedish=0 and   orderdetailshistory.finished=1   ";
            }
            DataTable myDataTable4 = new DataTable();
            // When no special dish sold, the sum row holds null values.
            myDBC1.TableFill(myDBC1.Mysqlconn, sql, ref myDataTable4);

            myDBC1.Mysqlconn.Close();
            myDBC1.Mysqlconn.Dispose();
            myDBC1 = null;

            try
            {
                if (myDataTable4.Rows.Count > 0)
                {
                    if (Convert.ToDouble(myDataTable4.Rows[0]["subtotal1"]) > 0)
                    {
                        // Special dish line with fixed English and Chinese labels.
                        this.ListBox1.Items.Add(Globals.rdstr(Globals.StringFormat(Convert.ToDouble(myDataTable4.Rows[0]["quantitiy1"]), "0.00").Replace(".00", ""), 10) + " " + Globals.rdstr(Globals.StringFormat(Convert.ToDouble(myDataTable4.Rows[0]["subtotal1"]), "$0.00"), 10) + " special  Dish 特别菜");
                        salSaleTotalAllSection += Convert.ToDouble(myDataTable4.Rows[0]["subtotal1"]);
                    }
                }
            }
            catch
            {

            }
            // Net sale is every section plus the special dishes, without tax.
            this.ListBox1.Items.Add(CNN.funcLang("Dishs Amount") + " " + CNN.funcLang("Net Sale:") + Globals.rdstr(Globals.StringFormat(salSaleTotalAllSection, "$0.00"), 10));

            double[] taxrates = new double[CNN.roomdatatable.Rows.Count];
            for (int i = 0; i < CNN.roomdatatable.Rows.Count; i++)
            {
                // Rates come from SectionTaxReport. Rooms not listed there get 0 and are left out
                // of the tax lines.
                taxrates[i] = getTaxRate(CNN.roomdatatable.Rows[i]["roomid"].ToString());
            }
            if (CNN.config("SectionTaxReport").Length > 0)
            {
                this.ListBox1.Items.Add("");
                this.ListBox1.Items.Add(CNN.funcLang("TAX for:"));
                int n = 0;
                double tss = 0;
                for (int i = 0; i < CNN.roomdatatable.Rows.Count; i++)
                {
                    if (taxrates[i] > 0)
                    {
                        n++;
                        this.ListBox1.Items.Add(CNN.getSectionName(Convert.ToInt32(CNN.roomdatatable.Rows[i]["roomid"])) + " :" + Globals.rdstr(Globals.StringFormat(reoportSeion[i] * taxrates[i], "$0.00"), 10).Trim() +
                                                "(" + CNN.funcLang("Tax Rate") + ":" + (taxrates[i] * 100).ToString().Trim() + "%)");

                        tss += reoportSeion[i] * taxrates[i];
                    }
                }
                // Other Dishs prints the tax the section rates do not cover, when some room has no
                // rate. Example: total tax 30 and section tax 24 leave $6.00.
                if (n < CNN.roomdatatable.Rows.Count && ssTax - tss > 0)
                {
                    this.ListBox1.Items.Add(CNN.funcLang("Other Dishs") + ":" + Globals.rdstr(Globals.StringFormat(ssTax - tss, "$0.00"), 10).Trim());
                }
            }
            // The discount line belongs to the section block. GetReport passes the total in.
            if (sDiscount > 0.009)
            {
                this.ListBox1.Items.Add(CNN.funcLang("Total Discount") + ": " + Globals.StringFormat(sDiscount, "$0.00"));
            }
            return salSaleTotalAllSection;
        }

        /// <summary>
        /// SectionTaxReport holds comma-separated "sectionid|code" pairs. Codes 0 to 3 select
        /// CNN.TAX to TAX3. Any other code, or a section not listed, gives rate 0.
        /// </summary>
        private double getTaxRate(string SecID)
        {
            // When the setting is empty, every section gets 0 without any parsing.
            if (CNN.config("SectionTaxReport").Length > 0)
            {
                string[] setClass = CNN.config("SectionTaxReport").Split(",".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < setClass.Length; i++)
                {
                    string[] ijk = setClass[i].Split("|".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                    // The first entry whose section id matches decides the rate. Later entries for
                    // the same id are ignored.
                    if (SecID == ijk[0])
                    {
                        // A matched entry with no code after '|' makes ijk[1] throw
                        // IndexOutOfRangeException.
                        switch (ijk[1])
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
                // No entry matched the section.
                return 0;
            }
            return 0;
        }
        /// <summary>
        /// Splits one order's dishes into the given section and everything else. The return value
        /// is the section tax, and by reference Sale4tax2 gets the section net sale, Sale4Orther
        /// the other net sale and Tax4Orther the other tax. It opens its own connection per call,
        /// so the OrderTypeTotalReport loop runs one query per distinct order.
        /// </summary>
        private double GetTax2(int IvOrderID, int SectionID, ref double Sale4tax2, ref double Sale4Orther, ref double Tax4Orther,
            double IvSubTotal, double IvDiscount)
        {
            MyDBC myDBC1 = new MyDBC();
            DataTable Orderdetails = new DataTable();

            // Deleted and free lines are excluded. The category join drops dishes whose category
            // row is missing.
            string currentSql = "select  orderdetails.dishprice,orderdetails.fee,orderdetails.quantity,orderdetails.taxable,SubMenu.submenuid,SubMenu.menucatagoryID"
                                    + "  from  orderdetails,SubMenu,menucatagory where "
                                    + " orderdetails.OrderID=" + IvOrderID + " and  orderdetails.deleted=0  and  orderdetails.freedish=0"
                                    + " and SubMenu.SubmenuID =  orderdetails.DishID and SubMenu.menucatagoryID=menucatagory.menucatagoryID"
                                    + " order by  orderdetails.indexs";
            if (isHistory)
            {
                currentSql = "select   orderdetailshistory.dishprice,orderdetailsHistory.fee,orderdetailsHistory.quantity,orderdetailsHistory.taxable,SubMenu.submenuid,SubMenu.menucatagoryID"
                                    + "  from   orderdetailshistory,SubMenu,menucatagory where "
                                    + " orderdetailshistory.OrderID=" + IvOrderID + " and   orderdetailshistory.deleted=0  and   orderdetailshistory.freedish=0"
                                    + " and SubMenu.SubmenuID =   orderdetailshistory.DishID and SubMenu.menucatagoryID=menucatagory.menucatagoryID"
                                    + " order by   orderdetailshistory.indexs";
            }
            myDBC1.TableFill(myDBC1.Mysqlconn, currentSql, ref Orderdetails);
            Orderdetails.TableName = "orderdetails";
            myDBC1.Mysqlconn.Close();
            myDBC1.Mysqlconn.Dispose();
            myDBC1 = null;

            double Discountrate = 1;
            // A discount on a zero subtotal is not applied, which also avoids dividing by zero.
            if (IvDiscount > 0 && IvSubTotal > 0)
            {
                // The discount is spread as a rate over all lines. Example: subtotal 50, discount
                // 5 gives 0.9. With no subtotal the rate stays 1.
                Discountrate = 1 - IvDiscount / IvSubTotal;
            }

            // The ref outputs are reset, so any values passed in are discarded.
            Sale4tax2 = 0;
            Sale4Orther = 0;
            Tax4Orther = 0;
            // Taxrate4Order adds up the section's tax amount, which is returned.
            double Taxrate4Order = 0;
            for (int i = 0; i < Orderdetails.Rows.Count; i++)
            {
                DataRow dr2 = Orderdetails.Rows[i];
                // Each dish's tax type picks the rate. Unknown types fall back to CNN.TAX.
                int taxtype = CNN.getTaxType(dr2["submenuid"].ToString());
                double tax_rate = 0;
                switch (taxtype)
                {
                    case 0: tax_rate = CNN.TAX; break;
                    case 1: tax_rate = CNN.TAX1; break;
                    case 2: tax_rate = CNN.TAX2; break;
                    case 3: tax_rate = CNN.TAX3; break;
                    default: tax_rate = CNN.TAX; break;
                }
                // Under this setting the fee is added once per line instead of being multiplied by
                // quantity, and only lines marked taxable get tax.
                if (CNN.boolConfig("SqecialQtyAlone"))
                {							//special dish only take a dish, if one dish have money, other is free ,we can user this config.
                    if (CNN.getDishSectionId(dr2["submenuid"].ToString()) == SectionID)
                    {
                        // Example under this setting: price 10, quantity 2 and fee 1 give 21, and
                        // with a discount rate of 0.9 this becomes 18.90.
                        if (CNN.boolConfig("IsTaxAfterDiscount"))
                        {
                            Sale4tax2 = Sale4tax2 + (Convert.ToDouble(dr2["dishprice"]) * Convert.ToDouble(dr2["quantity"]) + Convert.ToDouble(dr2["fee"])) * Discountrate;
                            if (CNN.GetBoolean(dr2["taxable"])) Taxrate4Order += (Convert.ToDouble(dr2["dishprice"]) * Convert.ToDouble(dr2["quantity"]) + Convert.ToDouble(dr2["fee"])) * tax_rate * Discountrate;
                        }
                        else
                        {
                            Sale4tax2 = Sale4tax2 + (Convert.ToDouble(dr2["dishprice"]) * Convert.ToDouble(dr2["quantity"]) + Convert.ToDouble(dr2["fee"]));
                            if (CNN.GetBoolean(dr2["taxable"])) Taxrate4Order += (Convert.ToDouble(dr2["dishprice"]) * Convert.ToDouble(dr2["quantity"]) + Convert.ToDouble(dr2["fee"])) * tax_rate;
                        }
                    }
                    else
                    {
                        if (CNN.boolConfig("IsTaxAfterDiscount"))
                        {
                            Sale4Orther = Sale4Orther + (Convert.ToDouble(dr2["dishprice"]) * Convert.ToDouble(dr2["quantity"]) + Convert.ToDouble(dr2["fee"])) * Discountrate;
                            if (CNN.GetBoolean(dr2["taxable"])) Tax4Orther = Tax4Orther + (Convert.ToDouble(dr2["dishprice"]) * Convert.ToDouble(dr2["quantity"]) + Convert.ToDouble(dr2["fee"])) * tax_rate * Discountrate;
                        }
                        else
                        {
                            Sale4Orther = Sale4Orther + (Convert.ToDouble(dr2["dishprice"]) * Convert.ToDouble(dr2["quantity"]) + Convert.ToDouble(dr2["fee"]));
                            if (CNN.GetBoolean(dr2["taxable"])) Tax4Orther = Tax4Orther + (Convert.ToDouble(dr2["dishprice"]) * Convert.ToDouble(dr2["quantity"]) + Convert.ToDouble(dr2["fee"])) * tax_rate;
                        }
                    }
                }
                else
                {
                    // Default rule: (price + fee) × quantity, and every line is taxed whatever its
                    // taxable flag. Example: (10 + 1) × 2 = 22, and tax at 0.08 is 1.76.
                    if (CNN.getDishSectionId(dr2["submenuid"].ToString()) == SectionID)
                    {
                        if (CNN.boolConfig("IsTaxAfterDiscount"))
                        {
                            Sale4tax2 = Sale4tax2 + (Convert.ToDouble(dr2["dishprice"]) + Convert.ToDouble(dr2["fee"])) * Convert.ToDouble(dr2["quantity"]) * Discountrate;
                            Taxrate4Order += (Convert.ToDouble(dr2["dishprice"]) + Convert.ToDouble(dr2["fee"])) * Convert.ToDouble(dr2["quantity"]) * tax_rate * Discountrate;
                        }
                        else
                        {
                            Sale4tax2 = Sale4tax2 + (Convert.ToDouble(dr2["dishprice"]) + Convert.ToDouble(dr2["fee"])) * Convert.ToDouble(dr2["quantity"]);
                            Taxrate4Order += (Convert.ToDouble(dr2["dishprice"]) + Convert.ToDouble(dr2["fee"])) * Convert.ToDouble(dr2["quantity"]) * tax_rate;
                        }
                    }
                    else
                    {
                        if (CNN.boolConfig("IsTaxAfterDiscount"))
                        {
                            Sale4Orther = Sale4Orther + (Convert.ToDouble(dr2["dishprice"]) + Convert.ToDouble(dr2["fee"])) * Convert.ToDouble(dr2["quantity"]) * Discountrate;
                            Tax4Orther = Tax4Orther + (Convert.ToDouble(dr2["dishprice"]) + Convert.ToDouble(dr2["fee"])) * Convert.ToDouble(dr2["quantity"]) * tax_rate * Discountrate;
                        }
                        else
                        {
                            Sale4Orther = Sale4Orther + (Convert.ToDouble(dr2["dishprice"]) + Convert.ToDouble(dr2["fee"])) * Convert.ToDouble(dr2["quantity"]);
                            Tax4Orther = Tax4Orther + (Convert.ToDouble(dr2["dishprice"]) + Convert.ToDouble(dr2["fee"])) * Convert.ToDouble(dr2["quantity"]) * tax_rate;
                        }
                    }
                }

            }
            // 0.0001 is added before rounding so values stored as 10.004999… round up to 10.01 as
            // intended.
            Taxrate4Order = Math.Round(Taxrate4Order + 0.0001, 2); //for some case ,10.005 will goto 10.00 while use round tax*2, because the actually is 10.004999999
            // The other tax is rounded the same way. The sale amounts are left unrounded.
            Tax4Orther = Math.Round(Tax4Orther + 0.0001, 2);
            return Taxrate4Order;
        }

        /// <summary>
        /// Rebuilds without the isFirst guard, since baseDataLoad does not change this button.
        /// </summary>
        private void chShowSection_CheckedChanged(object sender, System.EventArgs e)
        {
            chShowSection.BackColor = chShowSection.Checked ? Color.White : Color.LightGray;
            GetReport();
        }

        /// <summary>
        /// Rebuilds so that paid invoices and section sales are filtered by host, or not filtered.
        /// </summary>
        private void chShowCashDrawerHost_CheckedChanged(object sender, System.EventArgs e)
        {
            chShowCashDrawerHost.BackColor = chShowCashDrawerHost.Checked ? Color.White : Color.LightGray;
            GetReport();
        }

        /// <summary>
        /// Adds one category net sale line for the given order type from the configured lists.
        /// Nothing prints when either list is empty or when nothing in the categories sold.
        /// </summary>
        private void CataShowTotal(int OrderTypeID)
        {
            if (DetailTxt3.Length == 0 || DetailCataIDs3.Length == 0) return;
            MyDBC myDBC1 = new MyDBC();
            string sql = "";
            DataTable myDataTable3 = new DataTable();
            // Only fully paid orders (paystatus = 1) count, and SaleAmount is quantity × dishprice
            // without the fee. Deleted lines are excluded, but free ones are not.
            sql = "SELECT  orderdetails.dishid,orderdetails.quantity,(  orderdetails.quantity *  orderdetails.dishprice) as SaleAmount,orders.timstamp,orders.todaysid,"
              + "submenu.EnDishName,submenu.CnDishName FROM  orderdetails,orders,submenu "
              + " where  orderdetails.deleted=0 and  orderdetails.dishid =submenu.submenuid   and    orderdetails.orderid =orders.orderid"
              + " and orders.timstamp>=" + this.st + " and orders.timstamp<" + this.et
              + " and Orders.paystatus =1 and Orders.ordertype =" + OrderTypeID;
            if (isHistory)
            {
                sql = "SELECT   orderdetailshistory.dishid,orderdetailsHistory.quantity,(   orderdetailshistory.quantity *   orderdetailshistory.dishprice) as SaleAmount,ordersHistory.timstamp,ordersHistory.todaysid,"
              + "submenu.EnDishName,submenu.CnDishName FROM   orderdetailshistory,ordersHistory,submenu "
              + " where   orderdetailshistory.deleted=0 and   orderdetailshistory.dishid =submenu.submenuid   and     orderdetailshistory.orderid =ordersHistory.orderid"
              + " and  ordershistory.timstamp>=" + this.st + " and  ordershistory.timstamp<" + this.et
              + " and  ordershistory.paystatus =1 and  ordershistory.ordertype =" + OrderTypeID;
            }
            myDBC1.TableFill(myDBC1.Mysqlconn, sql, ref myDataTable3);

            myDBC1.Mysqlconn.Close();
            myDBC1.Mysqlconn.Dispose();
            myDBC1 = null;
            if (myDataTable3.Rows.Count > 0)
            {
                // Rows are sorted by dish id so the same dish is adjacent.
                ShowSumDish(myDataTable3.Select("true", "dishid"), OrderTypeID,DetailCataIDs3);
            }
        }

        /// <summary>
        /// For each configured category id, sums the quantity and SaleAmount of rows whose dish
        /// maps to that category through CNN.getmenucatid. It then prints one net sale line for the
        /// order type, covering all those categories together.
        /// </summary>
        private void ShowSumDish(DataRow[] Drs, int iOrderTypeID, string[] CatIDs)
        {
            int curMenuCatid = -1;
            double reportSellTTL = 0;
            double reportSaleTotalTTL = 0;
            string strIDTmp = "";
            string strNameTmp = "";
            if (Drs.Length > 0)
            {
                // Only the configured category ids are summed. The overall net sale is printed
                // once for the order type.
                for (int cats = 0; cats < CatIDs.Length; cats++)
                {
                    double x18 = 0;
                    double x19 = 0;
                    bool firsttall = true;
                    // Category ids must be numeric, or Convert.ToInt32 throws.
                    curMenuCatid = Convert.ToInt32(CatIDs[cats]);
                    double x8 = 0; double x9 = 0;
                    for (int x01 = 0; x01 < Drs.Length; x01++)
                    {
                        strIDTmp = Drs[x01]["dishid"].ToString();
                        // The category lookup runs once per row for each configured category.
                        if (CNN.getmenucatid(strIDTmp) == curMenuCatid)
                        {
                            if (firsttall)
                            {
                                firsttall = false;
                            }
                            double reportItemTTL = Convert.ToDouble(Drs[x01]["quantity"]);
                            double reportSaleTotal = Convert.ToDouble(Drs[x01]["SaleAmount"]);
                            string strNameTmpNext = CNN.enLang ? Drs[x01]["EnDishName"].ToString().Trim() : Drs[x01]["CnDishName"].ToString().Trim();
                            if (strNameTmpNext.Trim() == "") strNameTmpNext = Drs[x01]["EnDishName"].ToString().Trim();
                            if (strNameTmp == "") strNameTmp = strNameTmpNext;
                            if (strNameTmp.Length > 1)
                            {
                                if (strNameTmp.Substring(strNameTmp.Length - 2, 1) == ":") strNameTmp = strNameTmp.Substring(0, strNameTmp.Length - 2);
                            }
                            x8 += reportItemTTL; x9 += reportSaleTotal;

                            if (strNameTmpNext != strNameTmp && strNameTmp != ""
                                && x9 - reportSaleTotal > 0)
                            {
                                x8 = reportItemTTL; x9 = reportSaleTotal;
                                strNameTmp = strNameTmpNext;
                                if (strNameTmp.Length > 1)
                                {
                                    if (strNameTmp.Substring(strNameTmp.Length - 2, 1) == ":") strNameTmp = strNameTmp.Substring(0, strNameTmp.Length - 2);
                                }
                            }

                            // x18 and x19 collect this category's quantity and sale amount.
                            x18 += reportItemTTL; x19 += reportSaleTotal;
                        }
                    }
                    x8 = 0; x9 = 0;
                    strNameTmp = "";
                    // The category totals are added into the order-type totals.
                    reportSellTTL += x18;
                    reportSaleTotalTTL += x19;
                }
                // The line prints only when some configured category sold something.
                if (reportSaleTotalTTL > 0)
                {
                    string ORDERTpyeNAME = CNN.OrdertypeName(iOrderTypeID);
                    if (CNN.Lang3 && CNN.LangStatus == 3)
                    {
                        int iSplit = ORDERTpyeNAME.IndexOf(CNN.config("ThirdLanguageSeparator"));
                        if (iSplit != -1) ORDERTpyeNAME = ORDERTpyeNAME.Substring(iSplit + 1);
                    }
                    if (CNN.Lang3 && CNN.LangStatus == 1)
                    {
                        int iSplit = ORDERTpyeNAME.IndexOf(CNN.config("ThirdLanguageSeparator"));
                        if (iSplit != -1) ORDERTpyeNAME = ORDERTpyeNAME.Substring(0, iSplit);
                    }

                    // The first label text is used in English, and the second one otherwise when
                    // present.
                    this.ListBox1.Items.Add((CNN.enLang ? DetailTxt3[0] : (DetailTxt3.Length > 1 ? DetailTxt3[1] : DetailTxt3[0])) + "(" + ORDERTpyeNAME + ") Net Sale:"+Globals.StringFormat(reportSaleTotalTTL, "$0.00"));
                }
            }
        }

        /// <summary>
        /// Each configured category gets a total line for all non-deleted dishes in the range. Ids
        /// of 0 or below are skipped.
        /// </summary>
        private void ReportByMenuCatagoryID(string[] catids)
        {
            // This query has no paid-status or free-dish condition. Every non-deleted line ordered
            // in the range counts, including lines of unpaid orders.
            string currentSql = "select submenu.submenuid,sum((dishprice+fee) * quantity) as subtotal1,sum(quantity) as quantitiy1 ,submenu.MenuCatagoryID,submenu.parentid  from  orderdetails,submenu,orders  where   orderdetails.DishID=submenu.submenuid and orders.OrderID=orderdetails.OrderID  and orders.timstamp>=" + this.st + " and orders.timstamp<" + this.et + " and  orderdetails.deleted =0  group by submenu.submenuid ";
            if (isHistory)
            {
                currentSql = "select submenu.submenuid,sum((dishprice+fee) * quantity) as subtotal1,sum(quantity) as quantitiy1 ,submenu.MenuCatagoryID,submenu.parentid  from   orderdetailshistory,submenu,ordersHistory  where    orderdetailshistory.DishID=submenu.submenuid and  ordershistory.OrderID=orderdetailsHistory.OrderID  and  ordershistory.timstamp>=" + this.st + " and  ordershistory.timstamp<" + this.et + " and   orderdetailshistory.deleted =0  group by submenu.submenuid ";
            }
            DataTable myDataTable3 = new DataTable();
            MyDBC myDBC1 = new MyDBC();
            myDBC1.TableFill(myDBC1.Mysqlconn, currentSql, ref myDataTable3);

            int companytl = myDataTable3.Rows.Count;
            myDBC1.Mysqlconn.Close();
            myDBC1.Mysqlconn.Dispose();
            myDBC1 = null;

            if (companytl == 0)
            {
                return;
            }
            // Child dishes stored with category 0 take their category from CNN.getmenucatid, as in
            // ReportBySection3.
            for (int i = 0; i < myDataTable3.Rows.Count; i++)
            {
                if (myDataTable3.Rows[i]["MenuCatagoryID"].ToString().Trim() == "0" && myDataTable3.Rows[i]["parentid"].ToString().Trim() != "0")
                {
                    myDataTable3.Rows[i]["MenuCatagoryID"] = CNN.getmenucatid(myDataTable3.Rows[i]["submenuid"].ToString().Trim());
                }
            }
            myDataTable3.AcceptChanges();
            this.ListBox1.Items.Add("");
            // Ids are compared as integers, so a non-numeric id throws.
            for (int i = 0; i < catids.Length; i++)
            {
                double salSaleTotal = 0;
                for (int j = 0; j < myDataTable3.Rows.Count; j++)
                {
                    if (Convert.ToInt32(myDataTable3.Rows[j]["MenuCatagoryID"]) == Convert.ToInt32(catids[i]))
                    {
                        salSaleTotal += Convert.ToDouble(myDataTable3.Rows[j]["subtotal1"]);
                    }
                }
                // Example: the setting '5|0' prints one line, for category 5.
                if (Convert.ToInt32(catids[i]) > 0)
                {
                    this.ListBox1.Items.Add(CNN.funcLang("Total") + " " + CNN.getMenuCataName(Convert.ToInt32(catids[i])) + " " + Globals.rdstr(Globals.StringFormat(salSaleTotal, "$0.00"), 10));
                }
            }
        }

        /// <summary>
        /// Lists paid totals per cashier machine from mydatatable, so the figures reflect the last
        /// GetReport build. For each machine it shows cash, card types 1 to 4, and all types, each
        /// as amount and tip.
        /// </summary>
        private void Cashier_Machine_Report()
        {
            string cashierpos = "|";
            // Host names are collected once each using "|host|" markers.
            for (int i = 0; i < mydatatable.Rows.Count; i++)
            {
                string hosti = mydatatable.Rows[i]["machine"].ToString();
                if (cashierpos.IndexOf("|" + hosti + "|") == -1) cashierpos = cashierpos + hosti + "|";
            }
            // Splitting drops the empty pieces around the markers, leaving one name per host.
            string[] cashierpos2 = cashierpos.Split("|".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
            if (cashierpos2.Length > 0)
            {
                this.ListBox1.Items.Add(" ");
                this.ListBox1.Items.Add("## " + CNN.funcLang("Cashier Machine") + ":");
                for (int i = 0; i < cashierpos2.Length; i++)
                {
                    this.ListBox1.Items.Add("  " + (i + 1) + "# " + cashierpos2[i] + ":");
                    // Cash means payment type 5, matched by host.
                    double[] x = Report_Invoice_Filter(mydatatable.Select(" host='" + cashierpos2[i] + "' and paymenttype=5"));
                    this.ListBox1.Items.Add("  " + CNN.funcLang("Cash") + ":" + CNN.funcLang("Amount") + ":" + Globals.StringFormat(x[0], "$0.00") +
                                        "  " + CNN.funcLang("Tip") + ":" + Globals.StringFormat(x[1], "$0.00")
                                        );
                    // Card types are taken as payment types 1 to 4. Debit and the other types show
                    // only in the machine total.
                    x = Report_Invoice_Filter(mydatatable.Select(" host='" + cashierpos2[i] + "' and paymenttype>0 and paymenttype<5"));
                    this.ListBox1.Items.Add("  " + CNN.funcLang("Credit Card") + ":" + CNN.funcLang("Amount") + ":" + Globals.StringFormat(x[0], "$0.00") +
                                        "  " + CNN.funcLang("Tip") + ":" + Globals.StringFormat(x[1], "$0.00")
                                        );
                    // The machine total covers every payment type.
                    x = Report_Invoice_Filter(mydatatable.Select(" host='" + cashierpos2[i] + "'"));
                    this.ListBox1.Items.Add("  # " + CNN.funcLang("Total") + " #: " + CNN.funcLang("Amount") + ":" + Globals.StringFormat(x[0], "$0.00") +
                                        "  " + CNN.funcLang("Tip") + ":" + Globals.StringFormat(x[1], "$0.00")
                                        );
                }
            }
        }

        /// <summary>
        /// Returns the amount sum in [0] and the tip sum in [1] for the rows given. An empty array
        /// gives zeros.
        /// </summary>
        private double[] Report_Invoice_Filter(DataRow[] drs)
        {
            double[] x = new double[2];
            x[0] = 0; x[1] = 0; //Amount,tip
            for (int i = 0; i < drs.Length; i++)
            {
                x[0] = x[0] + Convert.ToDouble(drs[i]["amount"]);
                x[1] = x[1] + Convert.ToDouble(drs[i]["tip"]);
            }
            return x;
        }

    }
}

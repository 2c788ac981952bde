/*
 * Builds one employee's sales report as text lines in ListBox1, with a matching style entry in
 * PrintStyle for each line, and prints it either on a PrintDocument page or as data rows sent to a
 * printer port. GetReport writes the header lines and calls getWaiterReport. getWaiterReport
 * queries this staff member's orders and paid invoice rows for the st..et range, lists orders
 * according to the toggle buttons, sums amounts by payment type and appends a summary chosen by
 * config. Section, free-dish, order-type and unpaid/void blocks come from helper methods that run
 * the same kind of filtered queries. Every toggle handler rebuilds by calling GetReport, and the
 * sample button sets a flag for exactly one build. st and et are shared fields that unassign mode
 * narrows during a build, and every helper reads whatever values they hold when it runs.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using System.Collections;
using System.Collections.Generic;
using System.Drawing.Printing;
using Common;
using MySql.Data.MySqlClient;


namespace NorraRo
{
    /// <summary>
    /// Employee report form. Every build clears ListBox1 and PrintStyle and rewrites them from the
    /// current toggles and config flags, and both print paths render from those two lists.
    /// </summary>
    public class frmEmployeeReport : frmReport
    {
        /// <summary>
        /// Toggle shown as a push button. Its Checked value decides whether per-order lines and the
        /// unpaid and void detail are listed. The other toggles set it to true before they rebuild,
        /// and under the two order-list configs GetReport checks it on the first call.
        /// </summary>
        protected CheckBox ChShowList;
        /// <summary>
        /// When checked, each listed type 0 order with a customer gets a name, street, city and
        /// postal code line. A multi-invoice order also gets the CNN.CustomerAddr line before its
        /// invoice lines.
        /// </summary>
        protected CheckBox chDeliAddr;
        /// <summary>
        /// Only-delivery mode replaces the normal column header and the single-invoice order lines
        /// with one line per type 0 order with a customer. It also replaces the money summary with
        /// a guest count. Its handler disables the list, address and discount toggles.
        /// </summary>
        protected CheckBox chOnlyDeliAddr;
        /// <summary>
        /// When checked, a single-invoice order line in the list is followed by a discount line if
        /// that order's discount is at least one cent. It has no effect in only-delivery or sample
        /// mode.
        /// </summary>
        protected CheckBox chShowDisc;
        /// <summary>
        /// For a positive staff ID this widens the waiter filter and narrows st and et to this
        /// employee's orders. That happens in getWaiterReport and again in the order-type summary.
        /// The old-style config does not hide it.
        /// </summary>
        protected CheckBox chShowUnAssign;
        /// <summary>
        /// Runs one build in the sample delivery layout. Unlike the toggles it keeps no checked
        /// state, so the next rebuild uses the normal layout.
        /// </summary>
        protected Button btSampleDeliveryReport;
        private System.ComponentModel.IContainer components = null;
        private TripleDES mydes = new TripleDES();

        /// <summary>
        /// Order rows of the latest build, one per order, filled by TableFill through a ref
        /// argument. The per-order loop in getWaiterReport reads it by index up to itemtl.
        /// </summary>
        private DataTable mydatatable = new DataTable();

        /// <summary>
        /// Employee whose orders are reported. ID 0 also matches orders with waiterid -1, and only
        /// positive IDs enable unassign mode. Several helpers filter on WaiterID equal to this
        /// value alone, with no widening.
        /// </summary>
        private int staffid;
        /// <summary>
        /// Set from the order row count right after the orders query and used as the per-order loop
        /// bound. It must not change before that loop ends.
        /// </summary>
        private int itemtl;
        /// <summary>
        /// Looked up once in the constructor and printed on the employee line of every rebuild.
        /// </summary>
        private string staffname;
        /// <summary>
        /// One style entry per ListBox1 line, "Bold" or "Regular", matched by index. The
        /// direct-port printer reads PrintStyle[i] with no bounds check, so every line added needs
        /// its style added with it.
        /// </summary>
        private ArrayList PrintStyle = new ArrayList();

        /// <summary>
        /// Reset on each build. Counts rows from other waiters, and a positive count adds the "(*
        /// No Assign)" note.
        /// </summary>
        private int iNoAssign = 0;

        /// <summary>
        /// Scratch table for the count helpers. Each helper replaces it with a new DataTable before
        /// its query, so nothing in it carries from one call to the next.
        /// </summary>
        private DataTable temptable = new DataTable();

        /// <summary>
        /// Sum of type 12 payments including tips, reset at the start of GetReport.
        /// </summary>
        private double HouseAcctAmount = 0;
        /// <summary>
        /// Sum of type 7 payments including tips, printed as the check line.
        /// </summary>
        private double CheckAmount = 0;
        /// <summary>
        /// Set on the first GetReport call under the old-style configs, so the nested rebuild
        /// triggered from ChShowList is not turned away again.
        /// </summary>
        private bool oldStyle = false;

        /// <summary>
        /// True only for the duration of the GetReport call made by the sample delivery button.
        /// </summary>
        private bool SampleDeliveryReport = false;
        /// <summary>
        /// id is stored before InitializeComponent runs. Nothing here builds the report; that waits
        /// for GetReport.
        /// </summary>
        public frmEmployeeReport(int id)
        {
            this.staffid = id;

            // The name is looked up once here and printed on every rebuild.
            this.staffname = CNN.getstaffname(staffid);

            InitializeComponent();
        }

        /// <summary>
        /// Disposes the designer container when called with disposing true, then lets the base form
        /// release its own resources.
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
        /// Creates the five toggles and the sample button. Every toggle uses Button appearance, so
        /// a checked toggle shows as pressed, and each one wires CheckedChanged to a handler that
        /// calls GetReport. The sample button is the only control wired to Click.
        /// </summary>
        private void InitializeComponent()
        {
            this.ChShowList = new System.Windows.Forms.CheckBox();
            this.chDeliAddr = new System.Windows.Forms.CheckBox();
            this.chOnlyDeliAddr = new System.Windows.Forms.CheckBox();
            this.chShowDisc = new System.Windows.Forms.CheckBox();
            this.chShowUnAssign = new System.Windows.Forms.CheckBox();
            this.btSampleDeliveryReport = new System.Windows.Forms.Button();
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
            this.ChShowList.Size = new System.Drawing.Size(157, 86);
            this.ChShowList.TabIndex = 169;
            this.ChShowList.Text = "Show List";
            this.ChShowList.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.ChShowList.UseVisualStyleBackColor = false;
            this.ChShowList.CheckedChanged += new System.EventHandler(this.ChShowList_CheckedChanged);
            // 
            // chDeliAddr
            // 
            this.chDeliAddr.Appearance = System.Windows.Forms.Appearance.Button;
            this.chDeliAddr.BackColor = System.Drawing.Color.Transparent;
            this.chDeliAddr.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.chDeliAddr.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.chDeliAddr.Location = new System.Drawing.Point(657, 432);
            this.chDeliAddr.Name = "chDeliAddr";
            this.chDeliAddr.Size = new System.Drawing.Size(157, 86);
            this.chDeliAddr.TabIndex = 170;
            this.chDeliAddr.Text = "Show Delivery Address";
            this.chDeliAddr.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.chDeliAddr.UseVisualStyleBackColor = false;
            this.chDeliAddr.CheckedChanged += new System.EventHandler(this.chDeliAddr_CheckedChanged);
            // 
            // chOnlyDeliAddr
            // 
            this.chOnlyDeliAddr.Appearance = System.Windows.Forms.Appearance.Button;
            this.chOnlyDeliAddr.BackColor = System.Drawing.Color.Transparent;
            this.chOnlyDeliAddr.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.chOnlyDeliAddr.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.chOnlyDeliAddr.Location = new System.Drawing.Point(837, 432);
            this.chOnlyDeliAddr.Name = "chOnlyDeliAddr";
            this.chOnlyDeliAddr.Size = new System.Drawing.Size(157, 86);
            this.chOnlyDeliAddr.TabIndex = 171;
            this.chOnlyDeliAddr.Text = "Only Delivery Address";
            this.chOnlyDeliAddr.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.chOnlyDeliAddr.UseVisualStyleBackColor = false;
            this.chOnlyDeliAddr.CheckedChanged += new System.EventHandler(this.chOnlyDeliAddr_CheckedChanged);
            // 
            // chShowDisc
            // 
            this.chShowDisc.Appearance = System.Windows.Forms.Appearance.Button;
            this.chShowDisc.BackColor = System.Drawing.Color.Transparent;
            this.chShowDisc.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.chShowDisc.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.chShowDisc.Location = new System.Drawing.Point(657, 528);
            this.chShowDisc.Name = "chShowDisc";
            this.chShowDisc.Size = new System.Drawing.Size(157, 86);
            this.chShowDisc.TabIndex = 172;
            this.chShowDisc.Text = "Show Discount";
            this.chShowDisc.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.chShowDisc.UseVisualStyleBackColor = false;
            this.chShowDisc.CheckedChanged += new System.EventHandler(this.chShowDisc_CheckedChanged);
            // 
            // chShowUnAssign
            // 
            this.chShowUnAssign.Appearance = System.Windows.Forms.Appearance.Button;
            this.chShowUnAssign.BackColor = System.Drawing.Color.Transparent;
            this.chShowUnAssign.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.chShowUnAssign.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.chShowUnAssign.Location = new System.Drawing.Point(657, 628);
            this.chShowUnAssign.Name = "chShowUnAssign";
            this.chShowUnAssign.Size = new System.Drawing.Size(157, 86);
            this.chShowUnAssign.TabIndex = 173;
            this.chShowUnAssign.Text = "Show UnAssign";
            this.chShowUnAssign.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.chShowUnAssign.UseVisualStyleBackColor = false;
            this.chShowUnAssign.CheckedChanged += new System.EventHandler(this.chShowUnAssign_CheckedChanged);
            // 
            // btSampleDeliveryReport
            // 
            this.btSampleDeliveryReport.BackColor = System.Drawing.Color.BurlyWood;
            this.btSampleDeliveryReport.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.btSampleDeliveryReport.Name = "btSampleDeliveryReport";
            this.btSampleDeliveryReport.Size = new System.Drawing.Size(157, 86);
            this.btSampleDeliveryReport.TabIndex = 174;
            this.btSampleDeliveryReport.Text = "Delivery Sample Report";
            this.btSampleDeliveryReport.Location = new System.Drawing.Point(478, 628);
            this.btSampleDeliveryReport.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btSampleDeliveryReport.Click += new System.EventHandler(this.btSampleDeliveryReport_Clicked);
            // 
            // frmEmployeeReport
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1008, 733);
            this.Controls.Add(this.chShowDisc);
            this.Controls.Add(this.chOnlyDeliAddr);
            this.Controls.Add(this.chDeliAddr);
            this.Controls.Add(this.ChShowList);
            this.Controls.Add(this.chShowUnAssign);
            this.Controls.Add(this.btSampleDeliveryReport);
            this.Name = "frmEmployeeReport";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Controls.SetChildIndex(this.btToday, 0);
            this.Controls.SetChildIndex(this.btPeriod, 0);
            this.Controls.SetChildIndex(this.ChShowList, 0);
            this.Controls.SetChildIndex(this.chDeliAddr, 0);
            this.Controls.SetChildIndex(this.chOnlyDeliAddr, 0);
            this.Controls.SetChildIndex(this.chShowDisc, 0);
            this.Controls.SetChildIndex(this.chShowUnAssign, 0);
            this.Controls.SetChildIndex(this.btSampleDeliveryReport, 0);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Load-time override. It first moves the toggles for a portrait screen, then sets
        /// translated captions, then hides some toggles under the old-style config.
        /// </summary>
        protected override void baseDataLoad()
        {
            // In portrait layout the toggles stack under the print button, 15 pixels apart.
            // chShowUnAssign only has its Left moved, and the sample button keeps its designer
            // position.
            if (CNN.WinFormWidth < CNN.WinFormHeight)
            {
                ChShowList.Left = btPrint.Left;
                chDeliAddr.Left = btPrint.Left;
                chOnlyDeliAddr.Left = btPrint.Left;
                chShowDisc.Left = btPrint.Left;
                chShowUnAssign.Left = btPrint.Left;
                // Each Top is computed from the control placed just above it, so these four
                // assignments must keep this order or the controls overlap. With a print button at
                // top 100 and height 60, ChShowList starts at 175.
                ChShowList.Top = btPrint.Top + btPrint.Height + 15;
                chDeliAddr.Top = ChShowList.Top + ChShowList.Height + 15;
                chOnlyDeliAddr.Top = chDeliAddr.Top + chDeliAddr.Height + 15;
                chShowDisc.Top = chOnlyDeliAddr.Top + chOnlyDeliAddr.Height + 15;
            }
            // The captions are assigned after setLang, each from CNN.funcLang called with the
            // English caption.
            setLang();
            this.ChShowList.Text = CNN.funcLang("Show List");
            this.chDeliAddr.Text = CNN.funcLang("Show Delivery Address");
            this.chOnlyDeliAddr.Text = CNN.funcLang("Only Delivery Address");
            this.chShowDisc.Text = CNN.funcLang("Show Discount");
            // The English text passed for this toggle is "Show No Assign", not the designer's
            // "Show UnAssign", so the caption shown is whatever CNN.funcLang returns for that
            // text.
            this.chShowUnAssign.Text = CNN.funcLang("Show No Assign");
            this.btSampleDeliveryReport.Text = CNN.funcLang("Delivery Sample Report");
            // Old style hides these toggles. GetReport still turns the list on through ChShowList.
            if (CNN.boolConfig("UseOldStyleForAllReport"))
            {
                // Only these four are hidden. chShowUnAssign and the sample button stay visible
                // and usable in old style.
                this.ChShowList.Visible = false;
                this.chDeliAddr.Visible = false;
                this.chOnlyDeliAddr.Visible = false;
                this.chShowDisc.Visible = false;
            }
        }

        //打印时打印报表
        protected override void PrintDocument2_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
        {
            // Under the old-style config ListBox1 is drawn here line by line. Without it the page
            // is drawn by the base PrintDocument1_PrintPage_1 with the same arguments.
            if (CNN.boolConfig("UseOldStyleForAllReport"))
            {
                int CurrentPrintSize;
                System.Drawing.Font printFont;
                float yPos;
                float leftMargin;

                // numericUpDown1 gives the base point size for this page. Every font below is
                // built from it and Fontname.
                CurrentPrintSize = Convert.ToInt32(numericUpDown1.Value);
                printFont = new System.Drawing.Font(Fontname, CurrentPrintSize);

                // Drawing starts at the top margin. The x position is fixed at 0, not at the
                // page's left margin.
                yPos = e.MarginBounds.Top;
                leftMargin = 0;

                for (int i = 0; i < ListBox1.Items.Count; i++)
                {
                    if (i > 0 && i < PrintStyle.Count)
                    {
                        if (PrintStyle[i].ToString() == "Bold")
                        {
                            printFont = new System.Drawing.Font(Fontname, CurrentPrintSize + 1, System.Drawing.FontStyle.Bold);
                        }
                        else if (PrintStyle[i].ToString() == "Regular")
                        {
                            printFont = new System.Drawing.Font(Fontname, CurrentPrintSize);
                        }
                        else
                        {
                            printFont = new System.Drawing.Font(Fontname, CurrentPrintSize);
                        }
                    }
                    else
                    {
                        printFont = new System.Drawing.Font(Fontname, CurrentPrintSize + 2, System.Drawing.FontStyle.Bold);
                    }

                    // yPos then moves down by this line's font height on the printer Graphics, so
                    // lines of mixed sizes stack without overlapping.
                    e.Graphics.DrawString(this.ListBox1.Items[i].ToString(), printFont, System.Drawing.Brushes.Black, leftMargin, yPos);

                    yPos = yPos + printFont.GetHeight(e.Graphics);
                }
                // After the last line a single space is drawn in the last font used, and yPos
                // moves past it.
                e.Graphics.DrawString(" ", printFont, System.Drawing.Brushes.Black, leftMargin, yPos);
                yPos = yPos + printFont.GetHeight(e.Graphics);
            }
            else
            {
                PrintDocument1_PrintPage_1(sender, e);
            }

        }
        //直接打印至打印口
        protected override void PrintDocument2a_PrintPage(string PrinterPort)
        {
            // Old-style direct printing sends ListBox1 to the named port as data rows. Otherwise
            // the base PrintDocument1a_PrintPage_1 handles the port.
            if (CNN.boolConfig("UseOldStyleForAllReport"))
            {
                // An empty or whitespace port prints nothing.
                if (PrinterPort.Trim().Length == 0) return;
                DataTable printstr;
                // getTbPrint supplies the table that each AddData call appends to through a ref
                // argument, and CNN.PrintData later sends that table.
                printstr = Common.PrintModule.getTbPrint();
                // PrintStyle[i] is read for every line, so PrintStyle must be at least as long as
                // ListBox1.
                for (int i = 0; i <= this.ListBox1.Items.Count - 1; i++)
                {
                    // Every line is added at size 10 with Fontname, whatever numericUpDown1 says.
                    // Only "Bold" lines pass the extra argument 1; "Regular" and any other style
                    // use the same four-argument call.
                    if (PrintStyle[i].ToString() == "Bold")
                    {
                        Common.PrintModule.AddData(ref printstr, this.ListBox1.Items[i].ToString(), Fontname, 10, 1);
                    }
                    else if (PrintStyle[i].ToString() == "Regular")
                    {
                        Common.PrintModule.AddData(ref printstr, this.ListBox1.Items[i].ToString(), Fontname, 10);
                    }
                    else
                    {
                        Common.PrintModule.AddData(ref printstr, this.ListBox1.Items[i].ToString(), Fontname, 10);
                    }
                }
                CNN.PrintData(PrinterPort, printstr);
            }
            else
            {
                // Without old style, direct printing is left entirely to the base form's method.
                PrintDocument1a_PrintPage_1(PrinterPort);
            }
        }
        /// <summary>
        /// Rebuilds the whole report. Every toggle handler and the sample button in this class call
        /// it, so any state it leaves in st, et or the form fields carries into the next build.
        /// </summary>
        protected override void GetReport()
        {
            // On the first call under either config, GetReport only sets oldStyle and checks
            // ChShowList. Its CheckedChanged handler calls GetReport again, and that nested call
            // passes this guard because oldStyle is now true and builds the report.
            if ((CNN.boolConfig("ShowOrderListAndNoSectionInEmpReport") || CNN.boolConfig("UseOldStyleForAllReport"))&& oldStyle==false)
            {
                oldStyle = true;
                // Setting Checked to true raises CheckedChanged only when it was false. If
                // ChShowList is already checked, no event fires and this first call returns
                // without building anything. The next call builds, because oldStyle is now true.
                this.ChShowList.Checked = true;
                return;
            }

            // Both sums are form fields that getWaiterReport adds to for each invoice. Without
            // this reset, a rebuild would carry over the previous build's house account and check
            // totals.
            HouseAcctAmount = 0;
            CheckAmount = 0;
            // Clearing both lists together keeps line i paired with style i from the first line
            // on.
            ListBox1.Items.Clear();
            
            PrintStyle.Clear();
            

            ListBox1.Items.Add(CNN.resname);
            PrintStyle.Add("Bold");
            ListBox1.Items.Add("Employee Report:");
            PrintStyle.Add("Bold");

            // With no time-of-day bounds the range is whole days and endDate is one day past the
            // last day shown. A single day therefore has startDate equal to endDate minus one.
            if (TIME_START == "" && TIME_END == "")
            {
                if (this.startDate.Date == this.endDate.AddDays(-1).Date)
                {
                    // st holds a quoted timestamp, so Substring(1, 10) skips the opening quote and
                    // keeps the yyyy-MM-dd part.
                    ListBox1.Items.Add("Date " + st.Substring(1,10));
                    PrintStyle.Add("Bold");
                }
                else
                {
                    // The end shown is endDate minus one day, because the day range excludes its
                    // end. st still supplies the start date.
                    ListBox1.Items.Add("From " + st.Substring(1, 10) + "  To " + this.endDate.AddDays(-1).Date.ToString("yyyy-MM-dd"));
                    PrintStyle.Add("Bold");
                }
            }
            else
            {
                // With a time window, st and et are shown in full without their quotes, so the
                // range printed is exactly the range queried.
                ListBox1.Items.Add("   From " + st.Replace("'", ""));
                PrintStyle.Add("Bold");
                ListBox1.Items.Add("   To " + et.Replace("'", ""));
                PrintStyle.Add("Bold");
            }


            ListBox1.Items.Add("Employee Name: " + this.staffname);
            PrintStyle.Add("Bold");
            ListBox1.Items.Add("");
            PrintStyle.Add("Bold");

            // Repaints the header before the report queries run.
            this.Refresh();

            // In unassign mode the body may narrow st and et, and the narrowed values stay in the
            // fields after this call.
            getWaiterReport();

            ListBox1.Items.Add("");
            PrintStyle.Add("Regular");

            // PrintStyle gets one entry beyond the last line here. The printers read styles only
            // for indexes below ListBox1's count.
            PrintStyle.Add("Regular");
        }

        /// <summary>
        /// Checking or unchecking the list both rebuild. Other handlers set Checked to true, which
        /// re-enters here and builds once before they build again.
        /// </summary>
        private void ChShowList_CheckedChanged(object sender, System.EventArgs e)
        {
            ChShowList.BackColor = ChShowList.Checked ? Color.White : Color.Transparent;
            GetReport();
        }

        /// <summary>
        /// Loads this employee's orders and invoice rows for st..et and lists each order by the
        /// active toggles. It totals amounts, tips and payments by type and ends with a summary
        /// block chosen by config, then the unpaid and void lists.
        /// </summary>
        private void getWaiterReport()
        {
            // One MyDBC connection is shared by the date, order and invoice queries below.
            MyDBC mydbc = new MyDBC();

  
            string CmdText,CmdText1,CmdText2;

            CmdText = "";
            CmdText1 = "";
            CmdText2 = "";
            iNoAssign = 0;
            // Appended to the order queries so the per-order loop sees rows in ascending order ID.
            string strOrder = " order by orderid ";

            // Staff ID 0 also picks up orders whose waiterid is -1.
            string waiter1 = " and  waiterid= " + this.staffid;
            if (this.staffid == 0)
                waiter1 = " and ( waiterid= " + this.staffid + " or waiterid  = -1) ";

            // Stays 0 outside unassign mode, which keeps the union queries below from being built.
            int iDates = 0;

            DataTable mydatatable1 = new DataTable();
            // In show-unassign mode this grouped query counts the distinct business dates on which
            // this employee has orders. That count decides how the waiter filter and the queries
            // below are built.
            if (this.chShowUnAssign.Checked && this.staffid > 0)
            {
                CmdText = "select  waiterid,timstamp,orderdate from orders where timstamp>=" + st + " and timstamp<" + et + " and waiterid= " + this.staffid + "  group by orderdate";
                // The grouped query returns one row per orderdate, so the row count is the number
                // of distinct business dates. Two dates give iDates = 2 and switch the queries
                // below to unions.
                mydbc.TableFill(mydbc.Mysqlconn, CmdText, ref mydatatable1);
                iDates = mydatatable1.Rows.Count;
                // With orders on at most one date, the filter is widened to orders with waiterid
                // -1 and to every staff member whose role is 0. emdatatable is loaded on first use
                // if it is empty.
                if (iDates <= 1)
                {

                    if (CNN.emdatatable.Rows.Count == 0) MainLib.loadEMtable();
                    // Employees come from the cached CNN.emdatatable, and each role 0 employee
                    // adds an "or waiterid = id" term. For staff 7 with role 0 staff 3 and 9, the
                    // filter becomes "( waiterid= 7 or waiterid = -1 or waiterid = 3 or waiterid =
                    // 9)".
                    DataRow[] foundRows = CNN.emdatatable.Select("role=0");
                    waiter1 = " and ( waiterid= " + this.staffid + " or waiterid  = -1  ";
                    for (int k = 0; k < foundRows.Length; k++)
                    {
                        waiter1 = waiter1 + " or waiterid = " + foundRows[k]["staffID"].ToString();
                    }
                    waiter1 = waiter1 + ")";
                }

                // These rows narrow st and et to this employee's first and last order. The
                // narrowed range stays in the fields, so every later query in this build uses it,
                // including the helpers called below.
                CmdText = "select  waiterid,timstamp,orderdate from orders where timstamp>=" + st + " and timstamp<" + et + " and waiterid= " + this.staffid;
                // mydatatable1 is filled again with the ungrouped rows. Rows[0] and the last row
                // are then taken as the first and last order.
                mydbc.TableFill(mydbc.Mysqlconn, CmdText, ref mydatatable1);
          
                if (mydatatable1.Rows.Count > 0)
                {
                    // et is an exclusive bound (timstamp < et), so the new end is one second after
                    // the last order to keep that order in range. If the last order is at
                    // 18:30:00, et becomes 18:30:01. If the resulting end is 19:00 or later, the
                    // original et is kept.
                    this.st = "'" + Convert.ToDateTime(mydatatable1.Rows[0]["timstamp"]).ToString("yyyy-MM-dd HH:mm:ss") + "'";
                    string oet = this.et.Replace("'", "");
                    DateTime dt1 = Convert.ToDateTime(mydatatable1.Rows[mydatatable1.Rows.Count - 1]["timstamp"]).AddSeconds(1);
                    string lastt = dt1.ToString("yyyy-MM-dd HH:mm:ss");
                    // lastt is parsed back into a DateTime so the hour check sees the time after
                    // the one-second bump. A last order at 18:59:59 gives 19:00:00, so the
                    // original et is kept.
                    DateTime dt = Convert.ToDateTime(lastt);
                    if (dt.Hour < 19)
                        this.et = "'" + lastt + "'";
                }
            }


            string strothercharge = "";

            // OtherCharge is added to the total expressions only when its text is configured and
            // either its fixed value or its rate is positive.
            if ((CNN.config("OtherChargeText").Length > 0) && (CNN.doubConfig("OtherChargeFixedValue") > 0 || CNN.doubConfig("OtherChargeValue") > 0))
            {
                strothercharge = "+OtherCharge";
            }

            // total is subtotal + tax + dcharge + gratuity - discount - coupontotal, plus
            // OtherCharge when enabled. For example, 20.00 + 1.60 + 3.00 + 2.00 - 1.00 - 0 =
            // 25.60. Gratuity is also returned as tips.
            CmdText = "select orders.waiterid, orders.orderisvoid,orders.paystatus,orders.paidamount,orders.customerid,  orders.OrderID,orders.subtotal+orders.tax+orders.dcharge+orders.gratuity-orders.discount-orders.coupontotal" + strothercharge + " as total,orders.dcharge, orders.TodaysID as oid, orders.orderdate as odate, orders.timstamp as otime,OrderType as otype, customerid as cid ,orders.discount,orders.gratuity as tips,orders.tables from  orders   where   timstamp>=" + st + " and timstamp<" + et + waiter1 + strOrder;
            // With isHistory set, the same columns and aliases are read from ordershistory, so the
            // loop below reads both results by the same names.
            if (isHistory)
            {
                CmdText = "select  waiterid, orderisvoid,paystatus,paidamount,customerid,  OrderID,subtotal+tax+dcharge+gratuity-discount-coupontotal" + strothercharge + " as total,dcharge,TodaysID as oid, orderdate as odate, timstamp as otime,OrderType as otype, customerid as cid ,discount,gratuity as tips, tables from  ordershistory   where   timstamp>=" + st + " and timstamp<" + et + waiter1 + strOrder;
            }

            // Returns one row per invoice, grouped by order and invoice, for opTag = 1 only.
            // PaidAmount includes the tip, and a missing payment type is read as 5. The rows
            // replace CNN.invoiceTable, which the per-order loop below searches by OrderID.
            CmdText2 = "select orders.orderid,sum(ifnull(invoice.amount+invoice.tip,0)) as PaidAmount ,sum(ifnull(invoice.tip,0)) as tips,ifnull(paymenttype,5) as ptype,invoice.unionpay from  orders left join invoice  on orders.OrderID=invoice.OrderID   where invoice.opTag=1 and   timstamp>=" + st + " and timstamp<" + et + waiter1 + " group by orders.orderid , invoice.invoiceid order by orders.OrderID ";
            // The history variant joins ordershistory to invoiceHistory with the same filters and
            // grouping, so the rows have the same columns either way.
            if (isHistory)
            {
                CmdText2 = "select  ordershistory.orderid,sum(ifnull(invoiceHistory.amount+invoiceHistory.tip,0)) as PaidAmount ,sum(ifnull(invoiceHistory.tip,0)) as tips,ifnull(paymenttype,5) as ptype,invoiceHistory.unionpay from  ordershistory left join invoiceHistory on  ordershistory.OrderID=invoiceHistory.OrderID   where invoiceHistory.opTag=1 and   timstamp>=" + st + " and timstamp<" + et + waiter1 + " group by  ordershistory.orderid , invoiceHistory.invoiceid order by  ordershistory.OrderID ";
            }


            // With orders on more than one date, each query becomes a union with one branch per
            // date found above. Each branch adds that date's orderdate at midnight and the waiter
            // filter.
            if (this.chShowUnAssign.Checked && this.staffid > 0 && iDates > 1)
            {
                string selectstr1 = "";             
                CmdText = "";

                CmdText1 = "select orders.waiterid,orders.orderisvoid,orders.paystatus,orders.paidamount,orders.customerid,  orders.OrderID,orders.subtotal+orders.tax+orders.dcharge+orders.gratuity-orders.discount-orders.coupontotal" + strothercharge + " as total,orders.dcharge, orders.TodaysID as oid, orders.orderdate as odate, orders.timstamp as otime,OrderType as otype, customerid as cid ,orders.discount,orders.gratuity as tips,orders.tables from  orders   where   timstamp>=" + st + " and timstamp<" + et;
                if (isHistory)
                {
                    CmdText1 = "select  waiterid, orderisvoid,paystatus,paidamount,customerid,  OrderID,subtotal+tax+dcharge+gratuity-discount-coupontotal" + strothercharge + " as total,dcharge,TodaysID as oid, orderdate as odate, timstamp as otime,OrderType as otype, customerid as cid ,discount,gratuity as tips, tables from  ordershistory   where   timstamp>=" + st + " and timstamp<" + et;
                }
                // The union starts with CmdText1 alone, which has only the time range and neither
                // the waiter filter nor a date filter. Each branch then adds one date and waiter1.
                // UNION without ALL drops duplicate rows.
                CmdText = CmdText1;
                for (int k = 0; k < iDates; k++)
                {
                    selectstr1 = " and  orderdate ='" + Convert.ToDateTime(mydatatable1.Rows[k]["orderdate"]).Date.ToString("yyyy-MM-dd") + " 00:00:00' ";
                    // Each date appends " union (CmdText1 + date + waiter1)", so three dates give
                    // the base select followed by three bracketed branches.
                    CmdText = CmdText + " union (" + CmdText1 + selectstr1 + waiter1 + ") ";
                }
                // strOrder is appended once after the last branch, so it orders the rows of the
                // whole union.
                CmdText = CmdText + strOrder;

                CmdText1 = "select orders.orderid,sum(ifnull(invoice.amount+invoice.tip,0)) as PaidAmount,sum(ifnull(invoice.tip,0)) as tips,ifnull(paymenttype,5) as ptype,invoice.unionpay from  orders  left join invoice  on orders.OrderID=invoice.OrderID   where invoice.opTag=1 and  timstamp>=" + st + " and timstamp<" + et;
                if (isHistory)
                {
                    CmdText1 = "select  ordershistory.orderid,sum(ifnull(invoiceHistory.amount+invoiceHistory.tip,0)) as PaidAmount ,sum(ifnull(invoiceHistory.tip,0)) as tips,ifnull(paymenttype,5) as ptype,invoiceHistory.unionpay from  ordershistory left join invoiceHistory on  ordershistory.OrderID=invoiceHistory.OrderID   where invoiceHistory.opTag=1 and   timstamp>=" + st + " and timstamp<" + et ;
                }
                CmdText2 = CmdText1;
                for (int k = 0; k < iDates; k++)
                {
                    selectstr1 = " and  orderdate ='" + Convert.ToDateTime(mydatatable1.Rows[k]["orderdate"]).Date.ToString("yyyy-MM-dd") + " 00:00:00' ";
                    CmdText2 = CmdText2 + " union (" + CmdText1 + selectstr1 + waiter1 + ") ";
                }
                // The trailing group by and order by must name the history tables when isHistory
                // is set, matching the branches above.
                if (isHistory)
                { 
                    CmdText2 = CmdText2 + " group by  ordershistory.orderid , invoiceHistory.invoiceid order by  ordershistory.OrderID ";
                }
                else
                {
                    CmdText2 = CmdText2 + " group by orders.orderid , invoice.invoiceid order by orders.OrderID ";
                }
                
            }

            // mydatatable holds one row per order. CNN.invoiceTable holds one row per invoice,
            // matched to orders by OrderID.
            mydbc.TableFill(mydbc.Mysqlconn, CmdText, ref this.mydatatable);

            // CNN.invoiceTable is shared state passed by ref. After this call, the per-order
            // lookups below and any other reader of it see this build's invoice rows.
            mydbc.TableFill(mydbc.Mysqlconn, CmdText2, ref CNN.invoiceTable);

            // Number of order rows. Printed as Total Items in old style and in unassign mode.
            itemtl = this.mydatatable.Rows.Count;

            // Printed with the machine's current time in DateTime's default format for the current
            // culture.
            ListBox1.Items.Add("Current's Time: " + DateTime.Now.ToString());
            PrintStyle.Add("Bold");
            ListBox1.Items.Add("Below is waiter/waitress' report: ");
            PrintStyle.Add("Bold");

            // Section and free-dish blocks appear only when neither the order-list config nor the
            // old-style config is set.
            if (CNN.boolConfig("ShowOrderListAndNoSectionInEmpReport") == false && !CNN.boolConfig("UseOldStyleForAllReport"))
            {
                // These blocks run before the order column header, so their lines appear above the
                // per-order list.
                ReportBySection();

                ReportFreeDish();
            }

            ListBox1.Items.Add(" ");
            PrintStyle.Add("Regular");

            // Column widths here follow the row formats below: a 6-character ID and 8-character
            // money columns.
            string header = Globals.rdstr("#ID", 6);
            // With NoShowTodaysID the header has no ID column at all, and the order lines below
            // drop their ID the same way.
            if (CNN.boolConfig("NoShowTodaysID")) header = "";
            // The header choice follows the mode priority used below: sample layout first, then
            // the list without only-delivery, then only-delivery. With the list off and neither
            // other mode active, no column header is added.
            if (this.SampleDeliveryReport)
            {
                ListBox1.Items.Add(header + Globals.rdstr("AMOUNT", 8) + " Delivery Address");
                PrintStyle.Add("Regular");
            }
            else if (this.ChShowList.Checked && !this.chOnlyDeliAddr.Checked)
            {
                if (CNN.boolConfig("AllReportNoCountTip"))
                {
                    // When tips are not counted, the TIPS column is left out, matching order lines
                    // that show no tip.
                    ListBox1.Items.Add(header + Globals.rdstr("AMOUNT", 8) + Globals.rdstr("UNPAID", 8) + Globals.rdstr("TYPE", 8) + Globals.rdstr("TIME", 5) + " " + Globals.rdstr("DATE", 5) + " " + Globals.rdstr("ORDERTYPE", 9));
                }
                else
                {
                    ListBox1.Items.Add(header + Globals.rdstr("AMOUNT", 8) + Globals.rdstr("TIPS", 8) + Globals.rdstr("UNPAID", 8) + Globals.rdstr("TYPE", 8) + Globals.rdstr("TIME", 5) + " " + Globals.rdstr("DATE", 5) + " " + Globals.rdstr("ORDERTYPE", 9));
                }
                PrintStyle.Add("Regular");
            }
            else if (this.chOnlyDeliAddr.Checked)
            {
                // Only-delivery uses its own shorter header: amount, unpaid, then the address.
                ListBox1.Items.Add(header + Globals.rdstr("AMOUNT", 8) + Globals.rdstr("UNPAID", 8) + " Delivery Address");
                PrintStyle.Add("Regular");
            }

            string invoicestr, totalstr;
            totalstr = "";
            // Total collects each order's counted total, and later the paid tips beyond gratuity
            // and the union amounts. The summary subtracts payments from it to get what is still
            // due.
            double Total = 0;
            double Total1 = 0;
            double Total2 = 0;
            double TotalPaid = 0;
            // Tips is the current order's gratuity and Tips1 the current invoice's counted tip.
            // Tips2 and Tips4 collect tips on types 12 and 8.
            double Tips = 0;
            double Tips1 = 0;
            double Tips2 = 0;
            double Tips4 = 0;
            // CreditTips holds tips on types below 5 and on type 6; CashTips holds type 5 tips.
            // Both are subtracted in the cash and amount-due formulas.
            double CreditTips = 0;
            double CashTips = 0;
            // Each order's counted tips are added here after its invoice loop.
            double TotalTip = 0;
            // deliv_charge1 is the current order's delivery charge. deliv_charge2 is the running
            // sum printed as the delivery charge total.
            double deliv_charge1 = 0;
            double deliv_charge2 = 0;
            invoicestr = "";
            string ptype;
            int paymenttype;
            string strid1;

            double PaidAmount1, PaidAmount2, PaidAmount3, PaidAmount4, PaidAmount5, PaidAmount7, PaidAmount9;

            PaidAmount1 = 0;
            PaidAmount2 = 0;
            PaidAmount3 = 0;
            PaidAmount4 = 0;
            PaidAmount5 = 0;
            PaidAmount7 = 0;
            PaidAmount9 = 0;

            // Each invoice's unionpay field holds order IDs wrapped in pipes. Concatenating them
            // still leaves every ID between two pipes: "|12|" + "|15|" gives "|12||15|", so the
            // "|" + id + "|" search below finds both 12 and 15.
            string unionpayList = "";
            for (int k = 0; k < CNN.invoiceTable.Rows.Count; k++)
            {
                unionpayList += CNN.invoiceTable.Rows[k]["unionpay"].ToString().Trim();
            }

            // Walks every order row. An order with no invoice rows goes through the first branch.
            // An order with invoices goes through the invoice loop and, when it has two or more,
            // the summary block after it.
            for (int i = 0; i <= itemtl - 1; i++)
            {
                // iOrderID is the key into CNN.invoiceTable and into the union lists. The daily
                // number printed comes from the separate oid column.
                int iOrderID = Convert.ToInt32(mydatatable.Rows[i]["OrderID"]);
                DateTime otime = Convert.ToDateTime(mydatatable.Rows[i]["otime"]);
                // Minutes are zero-padded and hours are not, so nine hours five minutes shows as
                // 9:05.
                string strTime = otime.Hour + ":" + (otime.Minute > 9 ? otime.Minute.ToString() : "0" + otime.Minute.ToString()) + " " + otime.Month + "/" + otime.Day;

                // Tips is the order's gratuity column. PaidTip is the sum of tips on this order's
                // paid invoices.
                Tips = Convert.ToDouble(mydatatable.Rows[i]["Tips"]);
                double PaidTip = getPaidTipByOrderID(iOrderID);
                Tips1 = 0;

                // The invoice query groups by order and invoice, so this returns one row per paid
                // invoice of the order. Its length is the invoice count that picks single-invoice
                // or multi-invoice output.
                System.Data.DataRow[] foundrows1 = CNN.invoiceTable.Select("OrderID=" + iOrderID);

                // Stays empty when the order has no invoice rows, so no union orders are found for
                // it.
                string CommandText ="";
                if (foundrows1.Length > 0)
                {
                    // Only the first invoice's union list is read for this order.
                    CommandText = foundrows1[0]["unionpay"].ToString().Trim();
                }

                string[] orderids;
                double paidamount = 0;
                double tips = 0;

                // Removing this order's own ID, with its bars, from its union list leaves the other
                // orders paid together with it. For order 12 with "|12|125|", the remainder "|125|"
                // splits to ["125"], and order 125's paid amount and pre-tip are summed into
                // paidamount and tips.
                orderids = CommandText.Replace("|" + iOrderID.ToString() + "|", "|").Split("|".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                // For an order that is not part of a union payment, the remainder is empty or only
                // bars. RemoveEmptyEntries then leaves no IDs, and paidamount and tips stay 0.
                if (orderids.Length > 0)
                {
                    for (int k = 0; k < orderids.Length; k++)
                    {
                        // Each union order is looked up separately, whether or not the list is
                        // shown.
                        paidamount += CNN.getOrderPaidAmount(Convert.ToInt32(orderids[k]));
                        tips += CNN.getOrderPreTip(Convert.ToInt32(orderids[k]));
                    }
                }


                // A NULL delivery charge counts as 0, so it can still be added to deliv_charge2.
                if (mydatatable.Rows[i]["dcharge"] == System.DBNull.Value)
                {
                    deliv_charge1 = 0;
                }
                else
                {
                    deliv_charge1 = Convert.ToDouble(mydatatable.Rows[i]["dcharge"]);
                }
              

                // Total1 is the order's computed total from the query. Later branches may replace
                // it for voided orders or raise it by paid tips and union amounts.
                Total1 = Convert.ToDouble(mydatatable.Rows[i]["total"]);
                // strcadd is used on the sample report's multi-invoice line. strcaddr is used for
                // the address line under a multi-invoice order.
                String strcadd=CNN.get_caddr(Convert.ToInt32(mydatatable.Rows[i]["customerid"]));
                String strcaddr = CNN.CustomerAddr(Convert.ToInt32(mydatatable.Rows[i]["customerid"]));

                // This branch handles orders that have no opTag = 1 invoice rows. Orders with
                // invoices are counted and listed by the loop below, so an order is never counted
                // by both.
                if (foundrows1.Length == 0)
                {
                    // paystatus is read through CNN.GetBoolean; psflag false means the order is
                    // not marked paid.
                    Boolean psflag = CNN.GetBoolean(mydatatable.Rows[i]["paystatus"]);
                    // voidflag is true when this order's ID appears in another invoice's union
                    // payment list. Such an order was settled through that payment, so it is kept
                    // out of Total and shows the union payment's type.
                    bool voidflag = (unionpayList.IndexOf("|" + iOrderID.ToString() + "|") != -1);
                    // The order's own paidamount column, which feeds the unpaid column for
                    // invoiceless orders.
                    double psamount = Convert.ToDouble(mydatatable.Rows[i]["paidamount"]);
                   
                    // An order with no invoice rows adds to Total only when it is not marked paid,
                    // its paidamount is below its total, and no other order's union payment covers
                    // it. Its delivery charge is counted in every case.
                    if ((psflag==false) &&  (psamount < Total1) && voidflag==false) Total += Total1;
                    
                    int paymentTypes = 0;
                    // Type 0 is shown for orders with no invoice and no union payment.
                    if (voidflag)
                        paymentTypes = CNN.getUnionPayType(iOrderID);
                    else
                        paymentTypes = 0;

                    // CNN.hashpayment gives the text printed in the TYPE column for the chosen
                    // type number.
                    ptype = CNN.hashpayment[paymentTypes];
                    deliv_charge2 += deliv_charge1;
                    // Invoiceless orders are listed whenever the list is on or the sample layout
                    // runs, even with only-delivery checked, because this test does not read
                    // chOnlyDeliAddr.
                    if (this.ChShowList.Checked || this.SampleDeliveryReport)
                    {

                        // Zero-total orders are listed unless
                        // EmployeeReportNoListZeroSubtotalOrder is set.
                        if (Total1 > 0 || !CNN.boolConfig("EmployeeReportNoListZeroSubtotalOrder"))
                        {
                            totalstr = CNN.OrdertypeName(Convert.ToInt32(mydatatable.Rows[i]["otype"]));
                            // Order type names can hold two languages split by
                            // ThirdLanguageSeparator. Status 3 keeps the text after the first
                            // separator and status 1 the text before it. With "|" as separator,
                            // "A|B" gives "B" or "A", and "A|B|C" under status 3 gives "B|C".
                            if (CNN.Lang3 && CNN.LangStatus == 3)
                            {
                                int Separator = totalstr.IndexOf(CNN.config("ThirdLanguageSeparator"));
                                if (Separator != -1)
                                    totalstr = totalstr.Substring(Separator + 1);
                            }
                            if (CNN.Lang3 && CNN.LangStatus == 1)
                            {
                                int Separator = totalstr.IndexOf(CNN.config("ThirdLanguageSeparator"));
                                if (Separator != -1)
                                    totalstr = totalstr.Substring(0, Separator);
                            }
                            string tSplitChr = "";
                            // Split sub-orders get a suffix from CNN.getSplitChr appended to the
                            // day's order number.
                            if (CNN.boolConfig("SubOrderOldStyle") || CNN.boolConfig("SubOrderOldStyleNum/Count"))
                            {
                                string OrderListStr1 = CNN.SplitFromList(Convert.ToInt32(mydatatable.Rows[i]["OrderID"]));
                                tSplitChr = CNN.getSplitChr(Convert.ToInt32(mydatatable.Rows[i]["OrderID"]), OrderListStr1);
                            }
                            // The ID field is given width 7 here, one more than the header's 6.
                            strid1 = Globals.rdstr(mydatatable.Rows[i]["oid"].ToString().Trim() + tSplitChr, 7);

                            if (CNN.boolConfig("NoShowTodaysID")) strid1 = "";

                            // The sample layout adds no plain line for invoiceless orders. Its
                            // line comes from the address block below, and only for type 0 orders
                            // with a customer.
                            if (this.SampleDeliveryReport)
                            {
                            }
                            else
                            {
                                // With tips not counted and nothing paid, the amount and unpaid
                                // columns both show the total less gratuity.
                                if (CNN.boolConfig("AllReportNoCountTip") && psamount == 0)
                                {
                                    // Adding 0.0001 before rounding to cents pushes values stored
                                    // just under a half cent upward. 2.675 is held as 2.67499…,
                                    // and 2.6751 rounds to 2.68 even under Math.Round's default
                                    // to-even rule. The same nudge is used on every money figure
                                    // in this report.
                                    invoicestr = strid1 + Globals.rdstr(Common.Globals.StringFormat(System.Math.Round(Total1 - Tips + 0.0001, 2), "$0.00"), 8) + Globals.rdstr(" ", 8) + Globals.rdstr(Common.Globals.StringFormat(System.Math.Round(Total1 - Tips, 2), "$0.00"), 8) + Globals.rdstr(ptype, 8) + " " + Globals.rdstr(strTime, 12) + " " + totalstr;
                                }
                                else
                                {
                                    // The unpaid column is total minus the order's paidamount. For
                                    // example, 25.60 - 10.00 = 15.60.
                                    invoicestr = strid1 + Globals.rdstr(Common.Globals.StringFormat(System.Math.Round(Total1 + 0.0001, 2), "$0.00"), 8) + Globals.rdstr(" ", 8) + Globals.rdstr(Common.Globals.StringFormat(System.Math.Round(Total1 - psamount, 2), "$0.00"), 8) + Globals.rdstr(ptype, 8) + " " + Globals.rdstr(strTime, 12) + " " + totalstr;
                                }

                                this.ListBox1.Items.Add(invoicestr);

                                PrintStyle.Add("Regular");
                            }
                            // An address line follows when addresses are on or in the sample
                            // layout, whether or not the plain line above was added.
                            if (this.chDeliAddr.Checked || SampleDeliveryReport)
                            {
                                int cid = Convert.ToInt32(mydatatable.Rows[i]["cid"]);
                                int otype = Convert.ToInt32(mydatatable.Rows[i]["otype"]);
                                // Address lines are printed only for order type 0 with a customer.
                                // GetCustomerInfo takes cid by ref, so cid is checked again after
                                // the call.
                                if (cid != -1 && otype == 0)
                                {
                                    string cname = string.Empty;
                                    string cfamilyname = string.Empty;

                                    string cstate = string.Empty, cstreet = string.Empty, ccity = string.Empty, cpostalcode = string.Empty, cmemo = string.Empty;
                                    double cbalance = 0;
                                    CNN.GetCustomerInfo(ref cid, ref cname, ref cfamilyname, ref cstate, ref cstreet, ref ccity, ref cpostalcode, ref cmemo, ref cbalance);
                                    if (cid != -1)
                                    {

                                        // The sample layout uses a 5-character ID, the amount and
                                        // the street. The tip goes on its own bracketed line
                                        // unless tips are excluded, in which case the amount
                                        // already has the gratuity removed.
                                        if (SampleDeliveryReport)
                                        {
                                            if (CNN.boolConfig("AllReportNoCountTip"))
                                            {

                                                invoicestr = Globals.rdstr(strid1, 5) + Globals.rdstr(Common.Globals.StringFormat(System.Math.Round(Total1 - Tips + 0.0001, 2), "$0.00"), 8) + " " + cstreet;
                                                this.ListBox1.Items.Add(invoicestr);
                                                PrintStyle.Add("Regular");
                                            }
                                            else
                                            {
                                                invoicestr = Globals.rdstr(strid1, 5) + Globals.rdstr(Common.Globals.StringFormat(System.Math.Round(Total1 + 0.0001, 2), "$0.00"), 8) + " " + cstreet;
                                                this.ListBox1.Items.Add(invoicestr);
                                                PrintStyle.Add("Regular");
                                                invoicestr = Globals.rdstr(" ", 7) + "(" + Tips.ToString("0.00") + ")";
                                                this.ListBox1.Items.Add(invoicestr);
                                                PrintStyle.Add("Regular");
                                            }

                                        }
                                        else
                                        {
                                            // Non-sample address line: name and street, then city
                                            // and postal code joined by a comma.
                                            invoicestr = " " + cname + " " + cstreet + " " + ccity + "," + cpostalcode;
                                            this.ListBox1.Items.Add(invoicestr);
                                            PrintStyle.Add("Regular");
                                        }
                                    }
                                }
                            }
                        }
                    }

                }


                // Reset before the invoice loop so an invoiceless order leaves Tips1, paymenttype
                // and Total2 at 0. The final tip adjustment of this pass tests Total2 == 0.
                Tips1 = 0;
                paymenttype = 0;
                Total2 = 0;

                // printstr2 holds slot 0 for the order's summary line and slots 1..n for its n
                // invoices. Invoice j is stored at slot n - j, and the loop below runs j downward.
                // With n = 3, j = 2 goes to slot 1 as "[3]", j = 1 to slot 2 as "[2]", and j = 0
                // to slot 3 as "[1]". Reading slots from n down to 1 therefore prints [1], [2],
                // [3] in invoiceTable order.
                string[] printstr2 = new string[foundrows1.Length + 1];
                // dTotalTip sums the counted invoice tips for this order only. dTotalAmount is set
                // once per multi-invoice order.
                double dTotalTip = 0;
                double dTotalAmount = 0;
                for (int j = foundrows1.Length - 1; j >= 0; j--)
                {

                    if (foundrows1.Length == 0)
                    {
                        Tips1 = 0;
                        paymenttype = 0;
                        Total2 = 0;
                        deliv_charge1 = 0;
                    }
                    else
                    {
                        // A NULL ptype reads as 0, although the query already maps a missing
                        // payment type to 5.
                        if (foundrows1[j]["ptype"] == System.DBNull.Value)
                        {
                            paymenttype = 0;
                        }
                        else
                        {
                            paymenttype = Convert.ToInt32(foundrows1[j]["ptype"]);
                        }
                        if (foundrows1[j]["Tips"] == System.DBNull.Value)
                        {
                            Tips1 = 0;
                        }
                        else
                        {

                            // Tips are routed by payment type. A type 5 tip goes to CashTips.
                            // Types below 5 and type 6 go to CreditTips, 12 to Tips2 and 8 to
                            // Tips4. Tips on any other type are neither counted nor shown, because
                            // Tips1 is zeroed.
                            if (paymenttype == 5)
                            {
                                // Tips1 ends equal to this invoice's tip, as it does on the other
                                // types' path.
                                Tips1 = 0;
                                CashTips += Convert.ToDouble(foundrows1[j]["Tips"]);
                                Tips1 += Convert.ToDouble(foundrows1[j]["Tips"]);
                            }
                            else
                            {
                                Tips1 = Convert.ToDouble(foundrows1[j]["Tips"]);
                                if (paymenttype < 5 || paymenttype == 6)
                                {
                                    CreditTips += Tips1;
                                }
                                else if (paymenttype == 12)
                                {
                                    Tips2 += Tips1;
                                }
                                else if (paymenttype == 8)
                                {
                                    Tips4 += Tips1;
                                }
                                else
                                {
                                    Tips1 = 0;
                                }
                            }
                        }
                        // A NULL paid amount counts as 0, so it adds nothing to TotalPaid or to
                        // the buckets.
                        if (foundrows1[j]["PaidAmount"] == System.DBNull.Value)
                        {
                            Total2 = 0;
                        }
                        else
                        {
                            // Total2 is this invoice's amount plus tip, as summed by the query.
                            Total2 = Convert.ToDouble(foundrows1[j]["PaidAmount"]);
                        }

                        // House account and check sums include the tip, because PaidAmount is
                        // amount plus tip.
                        if (paymenttype == 12) this.HouseAcctAmount += Convert.ToDouble(foundrows1[j]["PaidAmount"]);
                        if (paymenttype == 7) CheckAmount += Convert.ToDouble(foundrows1[j]["PaidAmount"]);

                    }

                    // An order with exactly one invoice is listed on a single line. Orders with
                    // several invoices get a summary line plus one line per invoice.
                    if (foundrows1.Length == 1)
                    {
                        // With one invoice the loop makes a single pass, so the order's tip,
                        // delivery charge and total are added here exactly once.
                        dTotalTip += Tips1;
                        deliv_charge2 += deliv_charge1;
                        Total += Total1;

                        totalstr = CNN.OrdertypeName(Convert.ToInt32(mydatatable.Rows[i]["otype"]));
                        if (CNN.Lang3 && CNN.LangStatus == 3)
                        {
                            int Separator = totalstr.IndexOf(CNN.config("ThirdLanguageSeparator"));
                            if (Separator != -1)
                                totalstr = totalstr.Substring(Separator + 1);
                        }
                        if (CNN.Lang3 && CNN.LangStatus == 1)
                        {
                            int Separator = totalstr.IndexOf(CNN.config("ThirdLanguageSeparator"));
                            if (Separator != -1)
                                totalstr = totalstr.Substring(0, Separator);
                        }


                        // TotalPaid includes tips, because Total2 is amount plus tip. The no-tip
                        // summary subtracts every counted tip from it.
                        TotalPaid += Total2;
                        ptype = CNN.hashpayment[paymenttype];

                        // The bucket names do not follow the type numbers. Type 4 goes to
                        // PaidAmount3, type 3 to PaidAmount4, type 6 to PaidAmount7 and type 8 to
                        // PaidAmount9. Types 7 and 12 have no bucket here; they feed CheckAmount
                        // and HouseAcctAmount above. Any other type reaches only TotalPaid. The
                        // summaries below depend on exactly this mapping.
                        switch (paymenttype)
                        {
                            case 1:
                                PaidAmount1 += Total2;
                                break;
                            case 2:
                                PaidAmount2 += Total2;
                                break;
                            case 4:
                                PaidAmount3 += Total2;
                                break;
                            case 3:
                                PaidAmount4 += Total2;
                                break;
                            case 5:
                                PaidAmount5 += Total2;
                                break;
                            case 6:
                                PaidAmount7 += Total2;
                                break;
                            case 8:
                                PaidAmount9 += Total2;
                                break;
                        }

                        // The detailed single line is not added in only-delivery or sample mode.
                        // Those modes get their line from the only-delivery block below.
                        if (ChShowList.Checked && !this.chOnlyDeliAddr.Checked && !this.SampleDeliveryReport)
                        {
                            string tSplitChr = "";
                            if (CNN.boolConfig("SubOrderOldStyle") || CNN.boolConfig("SubOrderOldStyleNum/Count"))
                            {
                                string OrderListStr1 = CNN.SplitFromList(Convert.ToInt32(mydatatable.Rows[i]["OrderID"]));
                                tSplitChr = CNN.getSplitChr(Convert.ToInt32(mydatatable.Rows[i]["OrderID"]), OrderListStr1);
                            }
                            // orderisvoid is read through CNN.GetBoolean.
                            bool orderisvoid=CNN.GetBoolean(mydatatable.Rows[i]["orderisvoid"]);
                            // A voided order whose total is now zero but which still has a payment
                            // is shown and counted at the payment minus its tip. For example,
                            // 12.00 paid with a 2.00 tip gives 10.00.
                            if (orderisvoid&&Total1 < 0.01 && Total2 > 0)
                            {
                                Total1 = Total2-Tips1;
                                // Total already received the near-zero Total1 above, so this adds
                                // the recomputed amount on top of it.
                                Total += Total1;
                            }
                            double dTips = Tips;

                            // For union-paid orders the tips deducted include the other orders'
                            // pre-tips, matching the paidamount added in the unpaid formula.
                            if (paidamount > 0) dTips = tips + Tips;

                            int iOrderType = Convert.ToInt32(mydatatable.Rows[i]["otype"]);
                            string strTable = "";
                            int intLen = 6;
                            // Dine-in orders (type 1) append their table number, spaces removed,
                            // and the ID column widens to fit. "123-2" with table "A 12" becomes
                            // "123-2 A12", 9 characters wide instead of 6.
                            if (iOrderType == 1)
                            {
                                strTable = mydatatable.Rows[i]["tables"].ToString().Replace(" ", "");
                                if (strTable.Length > 0)
                                    strTable = " " + strTable;
                                if ((mydatatable.Rows[i]["oid"].ToString().Trim() + tSplitChr + strTable).Length > 6)
                                {
                                    intLen = (mydatatable.Rows[i]["oid"].ToString().Trim() + tSplitChr + strTable).Length;
                                }
                            }
                            strid1 = Globals.rdstr(mydatatable.Rows[i]["oid"].ToString().Trim() + tSplitChr + strTable, intLen);
                            if (CNN.boolConfig("NoShowTodaysID")) strid1 = "";

                            // Orders from other waiters, present only through the unassign filter,
                            // get a leading "*" and are counted for the "(* No Assign)" note.
                            if (Convert.ToInt32(mydatatable.Rows[i]["waiterid"]) != staffid)
                            {
                                strid1 = "*" + strid1;
                                iNoAssign++;
                            }

                            if (this.SampleDeliveryReport)
                            {
                                invoicestr = strid1 + Globals.rdstr(Common.Globals.StringFormat(System.Math.Round((Total1 - Tips1) + 0.0001, 2), "$0.00"), 8);
                            }
                            else if (CNN.boolConfig("UseOldStyleForAllReport"))
                            {
                                // The unpaid column is Total1 + paidamount + PaidTip - dTips -
                                // Total2. For a 25.60 order with a 2.00 gratuity, paid by one
                                // 23.60 + 2.00 tip invoice, it is 25.60 + 0 + 2.00 - 2.00 - 25.60
                                // = 0.00.
                                invoicestr = strid1 + Globals.rdstr(Common.Globals.StringFormat(System.Math.Round((Total1 - Tips1) + 0.0001, 2), "$0.00"), 8) + Globals.rdstr(Common.Globals.StringFormat(System.Math.Round((Tips1) + 0.0001, 2), "$0.00"), 8) + Globals.rdstr(Common.Globals.StringFormat(System.Math.Round((Total1 + paidamount + PaidTip - dTips - Total2 + 0.0001), 2), "$0.00"), 8) + Globals.rdstr(ptype, 8) + Globals.rdstr(strTime, 12) + " " + totalstr;
                            }
                            else
                            {
                                // New-style no-tip line: the amount is Total1 minus the invoice
                                // tip, then unpaid, with no tips column.
                                if (CNN.boolConfig("AllReportNoCountTip"))
                                {
                                    invoicestr = strid1 + Globals.rdstr(Common.Globals.StringFormat(System.Math.Round(Total1 - Tips1 + 0.0001, 2), "$0.00"), 8) + Globals.rdstr(Common.Globals.StringFormat(System.Math.Round(Total1 + paidamount + PaidTip - dTips - Total2 + 0.0001, 2), "$0.00"), 8) + Globals.rdstr(ptype, 8) + Globals.rdstr(strTime, 12) + " " + totalstr;
                                }
                                else
                                {
                                    // For a 25.60 order with a 2.00 gratuity, paid by one invoice
                                    // of 20.00 + 2.00 tip, Total2 is 22.00 and PaidTip is 2.00.
                                    // Unpaid is then 25.60 + 0 + 2.00 - 2.00 - 22.00 = 3.60.
                                    invoicestr = strid1 + Globals.rdstr(Common.Globals.StringFormat(System.Math.Round((Total1) + 0.0001, 2), "$0.00"), 8) + Globals.rdstr(Common.Globals.StringFormat(System.Math.Round((Tips1) + 0.0001, 2), "$0.00"), 8) + Globals.rdstr(Common.Globals.StringFormat(System.Math.Round((Total1 + paidamount + PaidTip - dTips - Total2 + 0.0001), 2), "$0.00"), 8) + Globals.rdstr(ptype, 8) + Globals.rdstr(strTime, 12) + " " + totalstr;

                                }
                            }
                            this.ListBox1.Items.Add(invoicestr);

                            PrintStyle.Add("Regular");

                            // Each order settled through this union payment is listed under it
                            // with its own paid amount.
                            if (paidamount > 0)
                            {
                                // orderids holds the other orders in this order's union payment,
                                // so one UnionPay line is added per union order.
                                for (int j1 = 0; j1 < orderids.Length; j1++)
                                {

                                    // CNN.getTodaysID supplies the daily number printed for each
                                    // union order's internal ID.
                                    string strUnion = "    " + "UnionPay:" + "#" + (CNN.getTodaysID(Convert.ToInt32(orderids[j1])).ToString());
                                    if (CNN.boolConfig("NoShowTodaysID")) strUnion = "    " + "UnionPay:";
                                    invoicestr = strUnion + " " + Globals.rdstr(Common.Globals.StringFormat(System.Math.Round(CNN.getOrderPaidAmount(Convert.ToInt32(orderids[j1])) + 0.0001, 2), "$0.00"), 8);
                                    this.ListBox1.Items.Add(invoicestr);
                                    PrintStyle.Add("Regular");
                                }
                            }

                            if (this.chDeliAddr.Checked || SampleDeliveryReport)
                            {
                                int cid = Convert.ToInt32(mydatatable.Rows[i]["cid"]);
                                int otype = Convert.ToInt32(mydatatable.Rows[i]["otype"]);
                                if (cid != -1 && otype == 0)
                                {
                                    string cname = string.Empty;
                                    string cfamilyname = string.Empty;

                                    string cstate = string.Empty, cstreet = string.Empty, ccity = string.Empty, cpostalcode = string.Empty, cmemo = string.Empty;
                                    double cbalance = 0;
                                    CNN.GetCustomerInfo(ref cid, ref cname, ref cfamilyname, ref cstate, ref cstreet, ref ccity, ref cpostalcode, ref cmemo, ref cbalance);
                                    if (cid != -1)
                                    {
                                        invoicestr = " " + cname + " " + cstreet + " " + ccity + "," + cpostalcode;
                                        this.ListBox1.Items.Add(invoicestr);
                                        PrintStyle.Add("Regular");
                                    }
                                }
                            }
                            // Discount lines are added only on this single-invoice path.
                            // Multi-invoice and invoiceless orders get none.
                            if (this.chShowDisc.Checked && !this.SampleDeliveryReport)
                            {
                                double discount = Convert.ToDouble(mydatatable.Rows[i]["discount"]);
                                // Discounts below one cent are not listed.
                                if (discount >= 0.01)
                                {
                                    // The discount line names the order's daily number, or nothing
                                    // under NoShowTodaysID.
                                    string orderstoday = " #" + mydatatable.Rows[i]["oid"].ToString().Trim();
                                    if (CNN.boolConfig("NoShowTodaysID")) orderstoday = "";
                                    invoicestr = orderstoday + " Discount:" + Globals.rdstr(Common.Globals.StringFormat(System.Math.Round(Convert.ToDouble(discount) + 0.0001, 2), "$0.00"), 8);

                                    this.ListBox1.Items.Add(invoicestr);
                                    PrintStyle.Add("Regular");
                                }
                            }
                        }
                        // This block runs whether or not the list is shown, so only-delivery mode
                        // still gets a line per delivery order.
                        if (this.chOnlyDeliAddr.Checked || this.SampleDeliveryReport)
                        {
                            // Same guard as the other address blocks: type 0 orders with a
                            // customer, checked again after GetCustomerInfo.
                            int cid = Convert.ToInt32(mydatatable.Rows[i]["cid"]);
                            int otype = Convert.ToInt32(mydatatable.Rows[i]["otype"]);
                            if (cid != -1 && otype == 0)
                            {
                                string cname = string.Empty;
                                string cfamilyname = string.Empty;

                                string cstate = string.Empty, cstreet = string.Empty, ccity = string.Empty, cpostalcode = string.Empty, cmemo = string.Empty;
                                double cbalance = 0;
                                CNN.GetCustomerInfo(ref cid, ref cname, ref cfamilyname, ref cstate, ref cstreet, ref ccity, ref cpostalcode, ref cmemo, ref cbalance);
                                if (cid != -1)
                                {
                                    // The ID width here is 5, and no table number or split suffix
                                    // is added.
                                    strid1 = Globals.rdstr(mydatatable.Rows[i]["oid"].ToString().Trim(), 5);
                                    if (CNN.boolConfig("NoShowTodaysID")) strid1 = "";
                                    // Sample lines give the amount less the invoice tip, then the
                                    // street. The tip follows in brackets unless tips are not
                                    // counted.
                                    if (this.SampleDeliveryReport)
                                    {
                                        invoicestr = strid1 + Globals.rdstr(Common.Globals.StringFormat(System.Math.Round(Total1 - Tips1 + 0.0001, 2), "$0.00"), 8) + " " + cstreet;
                                        this.ListBox1.Items.Add(invoicestr);
                                        PrintStyle.Add("Regular");
                                        if (!CNN.boolConfig("AllReportNoCountTip"))
                                        {
                                            invoicestr = Globals.rdstr(" ", 7) + "(" + Tips1.ToString("0.00") + ")";
                                            this.ListBox1.Items.Add(invoicestr);
                                            PrintStyle.Add("Regular");
                                        }
                                    }
                                    else if (CNN.boolConfig("UseOldStyleForAllReport") || CNN.boolConfig("AllReportNoCountTip"))
                                    {
                                        // Old-style and no-tip layouts show the amount less the
                                        // invoice tip, and unpaid is Total1 - Total2, for example
                                        // 25.60 - 22.00 = 3.60. The amount field width is 9 here.
                                        invoicestr = strid1 + Globals.rdstr(Common.Globals.StringFormat(System.Math.Round(Total1 - Tips1 + 0.0001, 2), "$0.00"), 9) + Globals.rdstr(Common.Globals.StringFormat(System.Math.Round(Total1 - Total2 + 0.0001, 2), "$0.00"), 8) + " " + cstreet + "," + cpostalcode;
                                        this.ListBox1.Items.Add(invoicestr);
                                        PrintStyle.Add("Regular");
                                    }
                                    else
                                    {
                                        invoicestr = strid1 + Globals.rdstr(Common.Globals.StringFormat(System.Math.Round(Total1 + 0.0001, 2), "$0.00"), 9) + Globals.rdstr(Common.Globals.StringFormat(System.Math.Round(Total1 - Total2 + 0.0001, 2), "$0.00"), 8) + " " + cstreet + "," + cpostalcode;
                                        this.ListBox1.Items.Add(invoicestr);
                                        PrintStyle.Add("Regular");
                                    }
                                }
                            }
                        }
                    }
                    else
                    {

                        // Multi-invoice branch, run once per invoice with j descending. The order
                        // type name is recomputed on each pass.
                        totalstr = CNN.OrdertypeName(Convert.ToInt32(mydatatable.Rows[i]["otype"]));
                        if (CNN.Lang3 && CNN.LangStatus == 3)
                        {
                            int Separator = totalstr.IndexOf(CNN.config("ThirdLanguageSeparator"));
                            if (Separator != -1)
                                totalstr = totalstr.Substring(Separator + 1);
                        }
                        if (CNN.Lang3 && CNN.LangStatus == 1)
                        {
                            int Separator = totalstr.IndexOf(CNN.config("ThirdLanguageSeparator"));
                            if (Separator != -1)
                                totalstr = totalstr.Substring(0, Separator);
                        }
                        // Every invoice's counted tip is added, so dTotalTip holds the order's
                        // total counted tips by the time the summary is built.
                        dTotalTip += Tips1;
                        // The loop runs j downward, so j == n - 1 is the first pass for this
                        // order. The order-level amounts (delivery charge, order total and all
                        // paid amounts) are therefore added once per order, not once per invoice.
                        if (j == foundrows1.Length - 1)
                        {
                            deliv_charge2 += deliv_charge1;
                            Total += Total1;
                            // dTotalAmount is every invoice amount plus tip for this order, read
                            // once per order.
                            dTotalAmount = getPaidAmountByOrderID(iOrderID);
                        }
                        ptype = CNN.hashpayment[paymenttype];
                        // Uses the same type-to-bucket mapping as the single-invoice branch. A
                        // change to one switch must be mirrored in the other, or the totals split
                        // between one-payment and multi-payment orders.
                        switch (paymenttype)
                        {
                            case 1:
                                PaidAmount1 += Total2;
                                break;
                            case 2:
                                PaidAmount2 += Total2;
                                break;
                            case 4:
                                PaidAmount3 += Total2;
                                break;
                            case 3:
                                PaidAmount4 += Total2;
                                break;
                            case 5:
                                PaidAmount5 += Total2;
                                break;
                            case 6:
                                PaidAmount7 += Total2;
                                break;
                            case 8:
                                PaidAmount9 += Total2;
                                break;
                        }


                        // Invoice lines are stored in printstr2 and added to the list only after
                        // the loop, once the summary line is in place.
                        if (this.SampleDeliveryReport)
                        {
                            // Sample layout: [n] at width 6, then the invoice payment less its
                            // tip.
                            printstr2[foundrows1.Length - j] = Globals.rdstr("[" + (j + 1).ToString() + "]", 6) + Globals.rdstr(Common.Globals.StringFormat(System.Math.Round(Total2 - Tips1 + 0.0001, 2), "$0.00"), 8);
                        }
                        else if (Total2 < 0)
                        {
                            // A negative Total2 takes this layout under every config: a width-5
                            // [n] field, the payment, a space, the tip, 0.00 and the type.
                            printstr2[foundrows1.Length - j] = Globals.rdstr("[" + (j + 1).ToString() + "]", 5) + Globals.rdstr(Common.Globals.StringFormat(System.Math.Round(Total2 + 0.0001, 2), "$0.00"), 8) + " " + Globals.rdstr(Common.Globals.StringFormat(System.Math.Round(Tips1 + 0.0001, 2), "$0.00"), 8) + Globals.rdstr(Common.Globals.StringFormat(System.Math.Round(0 + 0.0001, 2), "$0.00"), 8) + Globals.rdstr(CNN.hashpayment[paymenttype], 8);
                        }
                        else
                        {


                            // Old-style invoice line: payment less tip, the tip, 0.00 in the
                            // unpaid column, then the type.
                            if (CNN.boolConfig("UseOldStyleForAllReport"))
                            {
                                printstr2[foundrows1.Length - j] = Globals.rdstr("[" + (j + 1).ToString() + "]", 6) + Globals.rdstr(Common.Globals.StringFormat(System.Math.Round(Total2 - Tips1 + 0.0001, 2), "$0.00"), 8) + Globals.rdstr(Common.Globals.StringFormat(System.Math.Round(Tips1 + 0.0001, 2), "$0.00"), 8) + Globals.rdstr(Common.Globals.StringFormat(System.Math.Round(0 + 0.0001, 2), "$0.00"), 8) + Globals.rdstr(CNN.hashpayment[paymenttype], 8);
                            }
                            else 
                            {
                                if (CNN.boolConfig("AllReportNoCountTip"))
                                {
                                    // No-tip invoice line: payment less tip, 0.00 and the type,
                                    // with no tip column.
                                    printstr2[foundrows1.Length - j] = Globals.rdstr("[" + (j + 1).ToString() + "]", 6) + Globals.rdstr(Common.Globals.StringFormat(System.Math.Round(Total2 - Tips1 + 0.0001, 2), "$0.00"), 8) + Globals.rdstr(Common.Globals.StringFormat(System.Math.Round(0 + 0.0001, 2), "$0.00"), 8) + Globals.rdstr(CNN.hashpayment[paymenttype], 8);
                                }
                                else
                                {
                                    printstr2[foundrows1.Length - j] = Globals.rdstr("[" + (j + 1).ToString() + "]", 6) + Globals.rdstr(Common.Globals.StringFormat(System.Math.Round(Total2 + 0.0001, 2), "$0.00"), 8) + Globals.rdstr(Common.Globals.StringFormat(System.Math.Round(Tips1 + 0.0001, 2), "$0.00"), 8) + Globals.rdstr(Common.Globals.StringFormat(System.Math.Round(0 + 0.0001, 2), "$0.00"), 8) + Globals.rdstr(CNN.hashpayment[paymenttype], 8);
                                }
                            }
                        
                        }
                        // Each invoice's payment is added to TotalPaid, so an order's paid total
                        // is the sum over all its invoices.
                        TotalPaid += Total2;
                    }

                }
                // Added once per order after its invoices, so an invoiceless order adds 0.
                TotalTip += dTotalTip;

                // Orders with more than one invoice get a summary line showing total gratuity and
                // balance. Their invoice lines follow in the stored order.
                if (foundrows1.Length > 1)
                {
                    totalstr = CNN.OrdertypeName(Convert.ToInt32(mydatatable.Rows[i]["otype"]));
                    if (CNN.Lang3 && CNN.LangStatus == 3)
                    {
                        int Separator = totalstr.IndexOf(CNN.config("ThirdLanguageSeparator"));
                        if (Separator != -1)
                            totalstr = totalstr.Substring(Separator + 1);
                    }
                    if (CNN.Lang3 && CNN.LangStatus == 1)
                    {
                        int Separator = totalstr.IndexOf(CNN.config("ThirdLanguageSeparator"));
                        if (Separator != -1)
                            totalstr = totalstr.Substring(0, Separator);
                    }
                    // The summary's ID has width 6 and no table number or split suffix, unlike
                    // single-invoice lines.
                    strid1 = Globals.rdstr(mydatatable.Rows[i]["oid"].ToString().Trim(), 6);

                    if (CNN.boolConfig("NoShowTodaysID")) strid1 = "";

                    if (this.SampleDeliveryReport)
                    {
                        // The summary line for a multi-invoice order shows unpaid as Total1 +
                        // PaidTip - Tips - dTotalAmount. For a 30.00 order with no gratuity, paid
                        // by two invoices of 15.00 + 1.50 tip, it is 30.00 + 3.00 - 0 - 33.00 =
                        // 0.00.
                        printstr2[0] = strid1 + Globals.rdstr(Common.Globals.StringFormat(System.Math.Round(Total1 - dTotalTip + 0.0001, 2), "$0.00"), 8) + " " + strcadd;
                    }
                    else if (CNN.boolConfig("UseOldStyleForAllReport"))
                    {
                        // Old-style summary: total less counted tips, the counted tips, the unpaid
                        // figure, and an empty type column before the time.
                        printstr2[0] = strid1 + Globals.rdstr(Common.Globals.StringFormat(System.Math.Round(Total1 - dTotalTip + 0.0001, 2), "$0.00"), 8) + Globals.rdstr(Common.Globals.StringFormat(System.Math.Round(dTotalTip + 0.0001, 2), "$0.00"), 8) + Globals.rdstr(Common.Globals.StringFormat(System.Math.Round(Total1 + PaidTip - Tips - dTotalAmount + 0.0001, 2), "$0.00"), 8) + Globals.rdstr("", 8) + Globals.rdstr(strTime, 12) + " " + totalstr;
                    }
                    else
                    {
                        if (CNN.boolConfig("AllReportNoCountTip"))
                        {
                           // No-tip summary: total less counted tips, the unpaid figure, an empty
                           // type column, then time and order type.
                           printstr2[0] = strid1 + Globals.rdstr(Common.Globals.StringFormat(System.Math.Round(Total1 - dTotalTip + 0.0001, 2), "$0.00"), 8) + Globals.rdstr(Common.Globals.StringFormat(System.Math.Round(Total1 + PaidTip - Tips - dTotalAmount + 0.0001, 2), "$0.00"), 8) + Globals.rdstr("", 8) + Globals.rdstr(strTime, 12) + " " + totalstr;
                        }
                        else 
                        {
                            printstr2[0] = strid1 + Globals.rdstr(Common.Globals.StringFormat(System.Math.Round(Total1 + 0.0001, 2), "$0.00"), 8) + Globals.rdstr(Common.Globals.StringFormat(System.Math.Round(dTotalTip + 0.0001, 2), "$0.00"), 8) + Globals.rdstr(Common.Globals.StringFormat(System.Math.Round(Total1 + PaidTip - Tips - dTotalAmount + 0.0001, 2), "$0.00"), 8) + Globals.rdstr("", 8) + Globals.rdstr(strTime, 12) + " " + totalstr;
                        }
                    }


                    // The summary line is added only while the list is shown.
                    if (this.ChShowList.Checked)
                    {
                        this.ListBox1.Items.Add(printstr2[0]);

                        PrintStyle.Add("Regular");
                    }
                    // The sample report puts the order's summed tips on one bracketed line in
                    // place of the invoice lines.
                    if (this.SampleDeliveryReport)
                    {
                        printstr2[1] = Globals.rdstr(" ", 7) + "(" + dTotalTip.ToString("0.00") + ")";
                        this.ListBox1.Items.Add(printstr2[1]);

                        PrintStyle.Add("Regular");
                    }
                    else
                    {
                        if (ChShowList.Checked)
                        {
                            // This address line uses CNN.CustomerAddr and is added for any order
                            // type, unlike the single-line blocks, which require type 0.
                            if (this.chDeliAddr.Checked)
                            {
                                invoicestr = " " + strcaddr;
                                this.ListBox1.Items.Add(invoicestr);
                                PrintStyle.Add("Regular");
                            }
                            // Walks printstr2 from slot n down to slot 1, so the invoice lines
                            // come out in invoiceTable order. Slot 0, the summary, has already
                            // been added above.
                            for (int j = foundrows1.Length; j > 0; j--)
                            {
                                this.ListBox1.Items.Add(printstr2[j]);

                                PrintStyle.Add("Regular");
                            }
                           
                        }
                    } 
                }

                // Tips paid on invoices beyond the order's gratuity, plus amounts settled through
                // union payments, are added to Total. The running Total then matches what was
                // actually taken. A 2.00 tip on an order with no gratuity raises Total by 2.00.
                if (PaidTip > 0 || paidamount > 0)
                {
                    Total += PaidTip - Tips + paidamount;
                    Total1 += PaidTip - Tips + paidamount;
                }

                // Total2 is 0 here when the order had no invoice rows, or when the last invoice
                // read had no paid amount. Only then is an unpaid gratuity removed from Total
                // under this config pair.
                if (CNN.boolConfig("SampleEmployeeReport") && CNN.boolConfig("AllReportNoCountTip") && Total2 == 0 && Tips > 0.009)
                    Total -= Tips;
            }


            // iNoAssign rises only on the listed single-invoice path, so invoiceless and
            // multi-invoice orders from other waiters do not trigger the note.
            if (iNoAssign > 0)
            {
                this.ListBox1.Items.Add("(* No Assign)");

                PrintStyle.Add("Bold");
            }


            // Runs after the order lines and before the summary. It repeats the unassign narrowing
            // on st and et as they now stand.
            if (CNN.boolConfig("GroupSumOrderTypeInEmpReport"))
                GroupSumOrderTypeInEmpReport();

            // Only-delivery mode replaces all money totals with a count of guests on delivery
            // orders.
            if (!this.chOnlyDeliAddr.Checked)
            {
                ListBox1.Items.Add(string.Empty);
                PrintStyle.Add("Bold");

                if (CNN.boolConfig("UseOldStyleForAllReport"))
                { 
                    // {0,10} right-aligns the value in ten columns, so the figures line up under
                    // each other.
                    ListBox1.Items.Add(Globals.rdstr("Total Items:", 20) + String.Format("{0,10}", Common.Globals.StringFormat((double)itemtl, "0")));
                    PrintStyle.Add("Bold");
                    // Total Amount here leaves out cash, credit and type 8 tips.
                    ListBox1.Items.Add(Globals.rdstr("Total Amount:", 20) + String.Format("{0,10}", Common.Globals.StringFormat(System.Math.Round(Total - CashTips - CreditTips - Tips4 + 0.0001, 2), "0.00")));
                    PrintStyle.Add("Bold");
                    // deliv_charge2 holds every order's delivery charge, each added once whether
                    // or not the order had invoices.
                    ListBox1.Items.Add(Globals.rdstr("Delievery Charge:", 20) + String.Format("{0,10}", Common.Globals.StringFormat(System.Math.Round(deliv_charge2 + 0.0001, 2), "0.00")));
                    PrintStyle.Add("Bold");
                    // PaidAmount7 is the type 6 bucket, and its line appears only above 0.001.
                    if (PaidAmount7 > 0.001)
                    {
                        ListBox1.Items.Add(Globals.rdstr("Paid by Giftcard:", 20) + String.Format("{0,10}", Common.Globals.StringFormat(System.Math.Round(PaidAmount7 + 0.0001, 2), "0.00")));
                        PrintStyle.Add("Bold");
                    }
                    // When a name is configured for type 8, its payments get their own line and
                    // are left out of the credit card and credit tips figures. Otherwise they are
                    // folded into both.
                    if (CNN.config("DefinePaymrntTypeDebitNewName").Length > 0)
                    {
                        // Buckets 1 to 4 hold types 1 to 4. With 120.00 in them and 12.00 of
                        // credit tips, the line prints 108.00.
                        ListBox1.Items.Add(Globals.rdstr("Paid by Credit Card:", 20) + String.Format("{0,10}", Common.Globals.StringFormat((PaidAmount1 + PaidAmount2 + PaidAmount3 + PaidAmount4 - CreditTips + 0.0001), "0.00")));
                    }
                    else
                    {
                        // Without a type 8 name, bucket 9 is added into the card total, so type 8
                        // payments appear in this line.
                        ListBox1.Items.Add(Globals.rdstr("Paid by Credit Card:", 20) + String.Format("{0,10}", Common.Globals.StringFormat((PaidAmount1 + PaidAmount2 + PaidAmount3 + PaidAmount4 - CreditTips + PaidAmount9 + 0.0001), "0.00")));
                    }
                    PrintStyle.Add("Bold");
                    if (CNN.config("DefinePaymrntTypeDebitNewName").Length > 0)
                    {
                        // With a type 8 name configured, type 8 tips stay out of credit tips.
                        // Otherwise Tips4 is added, so 12.00 and 3.00 print as 15.00.
                        ListBox1.Items.Add(Globals.rdstr("Credit Tips:", 20) + String.Format("{0,10}", Common.Globals.StringFormat(CreditTips + 0.0001, "0.00")));
                    }
                    else
                    {
                        ListBox1.Items.Add(Globals.rdstr("Credit Tips:", 20) + String.Format("{0,10}", Common.Globals.StringFormat(CreditTips + Tips4 + 0.0001, "0.00")));
                    }
                    PrintStyle.Add("Bold");
                    if (this.CheckAmount > 0.001)
                    {
                        ListBox1.Items.Add(Globals.rdstr("Paid by Check:", 2) + String.Format("{0,10}", Common.Globals.StringFormat(this.CheckAmount, "0.00")));
                        PrintStyle.Add("Bold");
                    }
                    // HouseAcctAmount includes house account tips. Tips2 shows those tips on a
                    // separate line further down.
                    if (this.HouseAcctAmount > 0.001)
                    {
                        ListBox1.Items.Add(Globals.rdstr("House Account:",20) + String.Format("{0,10}", Common.Globals.StringFormat(this.HouseAcctAmount, "0.00")));
                        PrintStyle.Add("Bold");
                    }
                    // Type 8 gets its own line only when a name is configured and its sum is above
                    // 0.001. Otherwise it is inside the credit card line.
                    if (PaidAmount9 > 0.001 && CNN.config("DefinePaymrntTypeDebitNewName").Length > 0)
                    {
                        ListBox1.Items.Add(Globals.rdstr("Paid by " + CNN.config("DefinePaymrntTypeDebitNewName") + ":", 20) + String.Format("{0,10}", Common.Globals.StringFormat(System.Math.Round(PaidAmount9 + 0.0001, 2), "0.00")));
                        PrintStyle.Add("Bold");
                    }
                    ListBox1.Items.Add("-----------------------------------------");
                    PrintStyle.Add("Bold");
                    // dShowUpInt is the delivery amount taken out of the cash due.
                    // EmpReportAmountIncludeDelieveryCharge sets it to 0, so delivery stays in.
                    double dShowUpInt = deliv_charge2;
                    if (CNN.boolConfig("EmpReportAmountIncludeDelieveryCharge")) dShowUpInt = 0;

                    // Cash due is Total less delivery charges (unless
                    // EmpReportAmountIncludeDelieveryCharge is set), all tips, card and gift
                    // payments, house account and checks. For example, 200 - 10 - (8 + 4 + 120 +
                    // 0) - 0 - 0 = 58.00.
                    ListBox1.Items.Add(Globals.rdstr("Total Cash due:", 20) + String.Format("{0,10}", Common.Globals.StringFormat(Total - dShowUpInt - (CreditTips + CashTips + PaidAmount1 + PaidAmount2 + PaidAmount3 + PaidAmount4 + PaidAmount7) - this.HouseAcctAmount - CheckAmount + 0.0001, "0.00")));
                    PrintStyle.Add("Bold");
                    ListBox1.Items.Add("");
                    PrintStyle.Add("Bold");
                    ListBox1.Items.Add("=========================================");

                    PrintStyle.Add("Bold");
                    // Cash tips are printed without rounding or the nudge the other figures use.
                    ListBox1.Items.Add(Globals.rdstr("Cash Tips:", 20) + String.Format("{0,10}", Common.Globals.StringFormat(CashTips, "0.00")));
                    PrintStyle.Add("Bold");
                    if (Tips2 > 0)
                    {
                        ListBox1.Items.Add(Globals.rdstr("HouseAccount Tips: ", 20) + String.Format("{0,10}", Common.Globals.StringFormat(Tips2, "0.00")));
                        PrintStyle.Add("Bold");
                    }
                    // Total Paid Amount is TotalPaid, the sum of every invoice payment including
                    // tips.
                    ListBox1.Items.Add(Globals.rdstr("Total Paid Amount:", 20) + String.Format("{0,10}", Common.Globals.StringFormat(System.Math.Round(TotalPaid + 0.0001, 2), "0.00")));
                    PrintStyle.Add("Bold");

                    // PaidAmount5 is the type 5 bucket, which includes type 5 tips because invoice
                    // payments include tips.
                    ListBox1.Items.Add(Globals.rdstr("Total Cash Amount:", 20) + String.Format("{0,10}", Common.Globals.StringFormat(System.Math.Round(PaidAmount5 + 0.0001, 2), "0.00")));
                    PrintStyle.Add("Bold");

                    // The unpaid line appears only when Total exceeds TotalPaid.
                    if (Total - TotalPaid > 0)
                    {
                        ListBox1.Items.Add(Globals.rdstr("Total Unpaid Amount:", 20) + String.Format("{0,10}", Common.Globals.StringFormat(System.Math.Round(Total - TotalPaid + 0.0001, 2), "0.00")));
                        PrintStyle.Add("Bold");
                    }
                }

                else if (CNN.boolConfig("SampleEmployeeReport"))
                {
                    // The sample summary prints only items and amount. Unpaid and void detail is
                    // added here when the list is hidden, and at the end of this method when it is
                    // shown, so it runs once either way.
                    ListBox1.Items.Add("=========================================");

                    PrintStyle.Add("Bold");
                    // In unassign mode Total Items counts order rows. Otherwise it is the sum of
                    // guests on this waiter's orders.
                    if (this.chShowUnAssign.Checked && this.staffid > 0)
                    {
                        // In unassign mode the count is order rows, including other waiters'
                        // orders pulled in by the widened filter.
                        ListBox1.Items.Add("Total Items: " + itemtl);
                    }
                    else
                    {
                        // Otherwise the count is the guest sum from numCustomerByWaiter, which
                        // comes back as an empty string when no order matches.
                        ListBox1.Items.Add("Total Items: " + this.numCustomerByWaiter());
                    }
                    PrintStyle.Add("Bold");

                    // When tips are not counted, every counted tip is taken out. With Total
                    // 200.00, cash tips 5.00, credit tips 12.00 and type 8 tips 3.00, the line
                    // shows $180.00.
                    if (CNN.boolConfig("AllReportNoCountTip"))
                    {
                        ListBox1.Items.Add(Globals.rdstr("Total Amount: ", 23) + String.Format("{0,12}", Common.Globals.StringFormat(System.Math.Round(Total - CashTips - CreditTips - Tips4 + 0.0001, 2), "$0.00")));
                    }
                    else
                    {
                        ListBox1.Items.Add(Globals.rdstr("Total Amount: ", 23) + String.Format("{0,12}", Common.Globals.StringFormat(System.Math.Round(Total + 0.0001, 2), "$0.00")));
                    }
                    PrintStyle.Add("Bold");

                    // Runs only when the list is hidden and only-delivery is off. The end of
                    // getWaiterReport covers the case where the list is on.
                    if (!this.ChShowList.Checked && !this.chOnlyDeliAddr.Checked)
                    {
                        UnPaidAndVoid();
                    }
                }
               
                else
                {
                    // Default summary: counts, amount and delivery, payment lines by type, cash
                    // after tips and delivery, paid and unpaid totals, then the amount due.
                    if (this.chShowUnAssign.Checked && this.staffid > 0)
                    {
                        ListBox1.Items.Add("Total Items: " + this.itemtl);
                    }
                    else
                    {
                        ListBox1.Items.Add("Total Items: " + this.numCustomerByWaiter());
                    }
                    PrintStyle.Add("Bold");

                    if (CNN.boolConfig("AllReportNoCountTip"))
                    {
                        ListBox1.Items.Add(Globals.rdstr("Total Amount: ", 23) + String.Format("{0,12}", Common.Globals.StringFormat(System.Math.Round(Total - CashTips - CreditTips - Tips4 + 0.0001, 2), "$0.00")));
                    }
                    else 
                    {
                        ListBox1.Items.Add(Globals.rdstr("Total Amount: ", 23) + String.Format("{0,12}", Common.Globals.StringFormat(System.Math.Round(Total + 0.0001, 2), "$0.00")));
                    }
                    PrintStyle.Add("Bold");
                    // The delivery charge line is always printed here, even at 0.00.
                    ListBox1.Items.Add(Globals.rdstr("Total Delievery Charge: ", 23) + String.Format("{0,12}", Common.Globals.StringFormat(System.Math.Round(deliv_charge2 + 0.0001, 2), "$0.00")));
                    PrintStyle.Add("Bold");

                    if (PaidAmount7 > 0.001)
                    {
                        ListBox1.Items.Add(Globals.rdstr("Total Pay by Giftcard: ", 23) + String.Format("{0,12}", Common.Globals.StringFormat(System.Math.Round(PaidAmount7 + 0.0001, 2), "$0.00")));
                        PrintStyle.Add("Bold");
                    }

                    // With a type 8 name configured, bucket 9 is left out of the card total and
                    // shown on its own line below.
                    if (CNN.config("DefinePaymrntTypeDebitNewName").Length > 0)
                    {
                        ListBox1.Items.Add(Globals.rdstr("Received by Credit Card: ", 23) + String.Format("{0,12}", Common.Globals.StringFormat(PaidAmount1 + PaidAmount2 + PaidAmount3 + PaidAmount4 + 0.0001, "$0.00")));
                    }
                    else
                    {
                        ListBox1.Items.Add(Globals.rdstr("Received by Credit Card: ", 23) + String.Format("{0,12}", Common.Globals.StringFormat(PaidAmount1 + PaidAmount2 + PaidAmount3 + PaidAmount4 + PaidAmount9 + 0.0001, "$0.00")));
                    }
                    PrintStyle.Add("Bold");
                    if (CNN.config("DefinePaymrntTypeDebitNewName").Length > 0)
                    {
                        ListBox1.Items.Add(Globals.rdstr("Tips by credit card: ", 23) + String.Format("{0,12}", Common.Globals.StringFormat(CreditTips + 0.0001, "$0.00")));
                    }
                    else
                    {
                        ListBox1.Items.Add(Globals.rdstr("Tips by credit card: ", 23) + String.Format("{0,12}", Common.Globals.StringFormat(CreditTips + Tips4 + 0.0001, "$0.00")));
                    }
                    PrintStyle.Add("Bold");
                    if (this.CheckAmount > 0.001)
                    {
                        ListBox1.Items.Add(Globals.rdstr("Pay By Check: ",23) + String.Format("{0,12}", Common.Globals.StringFormat(this.CheckAmount, "$0.00")));
                        PrintStyle.Add("Bold");
                    }
                    if (this.HouseAcctAmount > 0.001)
                    {
                        ListBox1.Items.Add(Globals.rdstr("House Account: ", 23) + String.Format("{0,12}", Common.Globals.StringFormat(this.HouseAcctAmount, "$0.00")));
                        PrintStyle.Add("Bold");
                    }
                    // This line uses widths 20 and 10 like the old-style block, not the 23 and 12
                    // of the lines around it.
                    if (PaidAmount9 > 0.001 && CNN.config("DefinePaymrntTypeDebitNewName").Length > 0)
                    {
                        ListBox1.Items.Add(Globals.rdstr(CNN.config("DefinePaymrntTypeDebitNewName") + ":", 20) + String.Format("{0,10}", Common.Globals.StringFormat(System.Math.Round(PaidAmount9 + 0.0001, 2), "0.00")));
                        PrintStyle.Add("Bold");
                    }
                    ListBox1.Items.Add(" ");
                    PrintStyle.Add("Bold");
                    // PaidAmount5 includes cash tips because invoice amounts include tips, so the
                    // no-tip variant subtracts them.
                    if (CNN.boolConfig("AllReportNoCountTip"))
                    {
                        ListBox1.Items.Add(Globals.rdstr("Total Cash Amount: ", 23) + String.Format("{0,12}", Common.Globals.StringFormat(System.Math.Round(PaidAmount5 - CashTips + 0.0001, 2), "$0.00")));
                    }
                    else
                    {
                        ListBox1.Items.Add(Globals.rdstr("Total Cash Amount: ", 23) + String.Format("{0,12}", Common.Globals.StringFormat(System.Math.Round(PaidAmount5 + 0.0001, 2), "$0.00")));
                    }
                    PrintStyle.Add("Bold");
                    // Tips by cash is shown only when tips are counted. In the no-tip case those
                    // tips were already removed from the cash amount above.
                    if (!CNN.boolConfig("AllReportNoCountTip"))
                    {
                        ListBox1.Items.Add(Globals.rdstr("Tips by cash: ", 23) + String.Format("{0,12}", Common.Globals.StringFormat(CashTips, "$0.00")));
                        PrintStyle.Add("Bold");
                    }
                    if (Tips2 > 0)
                    {

                        ListBox1.Items.Add(Globals.rdstr("Tips by HouseAccount: ", 23) + String.Format("{0,12}", Common.Globals.StringFormat(Tips2, "$0.00")));
                        PrintStyle.Add("Bold");
                    }

                    if (!CNN.boolConfig("AllReportNoCountTip"))
                    {
                        // Cash left after paying out every tip. With 150.00 cash, 5.00 cash tips,
                        // 12.00 credit tips and 3.00 type 8 tips, it is 130.00, and 120.00 after a
                        // 10.00 delivery charge.
                        ListBox1.Items.Add(Globals.rdstr("Cash After Pay Tip: ", 23) + String.Format("{0,12}", Common.Globals.StringFormat(System.Math.Round(PaidAmount5 - CashTips - CreditTips - Tips4 + 0.0001, 2), "$0.00")));
                        PrintStyle.Add("Bold");
                    }
                    // Both labels share one formula; only the wording changes with the tip config.
                    if (CNN.boolConfig("AllReportNoCountTip"))
                    {
                        ListBox1.Items.Add(Globals.rdstr("Cash After Pay Out: ", 27) + Common.Globals.StringFormat(System.Math.Round(PaidAmount5 - CashTips - CreditTips - Tips4 - deliv_charge2 + 0.0001, 2), "$0.00"));
                    }
                    else
                    {
                        ListBox1.Items.Add(Globals.rdstr("Cash After Pay Tip/DeliFee: ", 27) + Common.Globals.StringFormat(System.Math.Round(PaidAmount5 - CashTips - CreditTips - Tips4 - deliv_charge2 + 0.0001, 2), "$0.00"));
                    }
                    PrintStyle.Add("Bold");
                    ListBox1.Items.Add(" ");
                    PrintStyle.Add("Bold");
                    // When tips are not counted, the paid total has every counted tip removed,
                    // matching the amount line above.
                    if (CNN.boolConfig("AllReportNoCountTip"))
                    {
                        ListBox1.Items.Add(Globals.rdstr("Total Paid Amount: ", 23) + String.Format("{0,12}", Common.Globals.StringFormat(System.Math.Round(TotalPaid - CashTips - CreditTips - Tips4 + 0.0001, 2), "$0.00")));
                    }
                    else
                    {
                        ListBox1.Items.Add(Globals.rdstr("Total Paid Amount: ", 23) + String.Format("{0,12}", Common.Globals.StringFormat(System.Math.Round(TotalPaid + 0.0001, 2), "$0.00")));
                    }
                    PrintStyle.Add("Bold");
                    // Printed whatever its sign, unlike the old-style block, which shows unpaid
                    // only when it is positive.
                    ListBox1.Items.Add(Globals.rdstr("Total Unpaid Amount: ", 23) + String.Format("{0,12}", Common.Globals.StringFormat(System.Math.Round(Total - TotalPaid + 0.0001, 2), "$0.00")));
                    PrintStyle.Add("Bold");
                    ListBox1.Items.Add("-----------------------------------------");

                    PrintStyle.Add("Bold");
                    double dShowUpInt = deliv_charge2;
                    if (CNN.boolConfig("EmpReportAmountIncludeDelieveryCharge")) dShowUpInt = 0;
                    // With a configured type 8 name, type 8 payments and their tips are not
                    // deducted from the amount due. Otherwise both are.
                    if (CNN.config("DefinePaymrntTypeDebitNewName").Length > 0)
                    {
                        // For Total 200.00, delivery 10.00, credit tips 8.00, cash tips 4.00, card
                        // buckets 120.00 and no gift, house or check amounts, the line is 200 - 10
                        // - 132 = $58.00. Type 8 payments stay in the amount due on this branch.
                        ListBox1.Items.Add(Globals.rdstr("###Amount Due### : ", 23) + String.Format("{0,12}", Common.Globals.StringFormat(Total - dShowUpInt - (CreditTips + CashTips + PaidAmount1 + PaidAmount2 + PaidAmount3 + PaidAmount4 + PaidAmount7) - this.HouseAcctAmount - CheckAmount + 0.0001, "$0.00")));
                    }
                    else
                    {
                        ListBox1.Items.Add(Globals.rdstr("###Amount Due### : ", 23) + String.Format("{0,12}", Common.Globals.StringFormat(Total - dShowUpInt - (CreditTips + CashTips + PaidAmount1 + PaidAmount2 + PaidAmount3 + PaidAmount4 + PaidAmount9 + Tips4 + PaidAmount7) - this.HouseAcctAmount - CheckAmount + 0.0001, "$0.00")));
                    }
                    PrintStyle.Add("Bold");
                }
            }
            else 
            {
                // Sum of numPerson on this waiter's delivery (type 0) orders in range.
                ListBox1.Items.Add("Total Number : " + this.DeliverynumCustomerByWaiter());
                // Only-delivery mode prints just this count, with no money totals.
                PrintStyle.Add("Bold");
            }

            // This connection is closed here. UnPaidAndVoid and the count helpers open their own.
            mydbc.Mysqlconn.Close();
            mydbc.Mysqlconn.Dispose();
            mydbc = null;

            // With the list on and only-delivery off, the unpaid and void blocks are added here,
            // after every kind of summary.
            if (this.ChShowList.Checked && !this.chOnlyDeliAddr.Checked)
                UnPaidAndVoid();
           

        }

        /// <summary>
        /// Per order type totals of subtotal, tax, delivery charge and discount. It repeats
        /// getWaiterReport's waiter filter and range narrowing so both parts cover the same orders.
        /// </summary>
        private void GroupSumOrderTypeInEmpReport()
        {
            // One MyDBC serves all the queries here and is closed at the end.
            MyDBC mydbc = new MyDBC();

            string CmdText;
            string CmdText1 = "";

            // Here the staff 0 widening is applied after the unassign block, the reverse of
            // getWaiterReport. The result is the same, because unassign mode needs a positive ID.
            string waiter1 = " and  waiterid= " + this.staffid;
            // i first holds the distinct date count and is later reused for the item total in the
            // loop below.
            int i = 0;

            DataTable mydatatable1 = new DataTable();
            if (this.chShowUnAssign.Checked && this.staffid > 0)
            {
                CmdText1 = "select waiterid,orderdate,timstamp from orders where timstamp>=" + st + " and timstamp<" + et + " and waiterid= " + this.staffid + "  group by orderdate";
                mydbc.TableFill(mydbc.Mysqlconn, CmdText1, ref mydatatable1);
                i = mydatatable1.Rows.Count;
                if (i <= 1)
                {
                    if (CNN.emdatatable.Rows.Count == 0) MainLib.loadEMtable();
                    DataRow[] foundRows = CNN.emdatatable.Select("role=0");
                    waiter1 = " and ( waiterid= " + this.staffid + " or waiterid  = -1  ";
                    for (int k = 0; k < foundRows.Length; k++)
                    {
                        waiter1 = waiter1 + " or waiterid = " + foundRows[k]["staffID"].ToString();
                    }
                    waiter1 = waiter1 + ")";
                }

                // When getWaiterReport has already narrowed st and et, this query finds the same
                // first and last orders inside them, so the fields keep the same values.
                CmdText1 = "select waiterid,orderdate,timstamp from orders where timstamp>=" + st + " and timstamp<" + et + " and waiterid= " + this.staffid;
                mydbc.TableFill(mydbc.Mysqlconn, CmdText1, ref mydatatable1);
          
                if (mydatatable1.Rows.Count > 0)
                {
                    this.st = "'" + Convert.ToDateTime(mydatatable1.Rows[0]["timstamp"]).ToString("yyyy-MM-dd HH:mm:ss") + "'";
                    string oet = this.et.Replace("'", "");
                    DateTime dt1 = Convert.ToDateTime(mydatatable1.Rows[mydatatable1.Rows.Count - 1]["timstamp"]).AddSeconds(1);
                    string lastt = dt1.ToString("yyyy-MM-dd HH:mm:ss");
                    DateTime dt = Convert.ToDateTime(lastt);
                    if (dt.Hour < 19)
                        this.et = "'" + lastt + "'";
                }
            }

            if (this.staffid == 0)
                waiter1 = " and ( waiterid= " + this.staffid + " or waiterid  = -1) ";

            // One row per order type, with sums of subtotal, tax, delivery charge and discount,
            // plus the order count.
            CmdText = "select sum(Subtotal) as sumAmount, sum(Tax) as sumTax, sum(dcharge) as sumdcharge,sum(discount) as sumDisc,count(*) as items,ordertype from  orders where    Timstamp>= " + st + " and  Timstamp< " + et + waiter1 + " group by ordertype  ";

            if (isHistory == true) CmdText = "select sum(Subtotal) as sumAmount, sum(Tax) as sumTax, sum(dcharge) as sumdcharge,sum(discount) as sumDisc,count(*) as items,ordertype from  ordershistory where    Timstamp>= " + st + " and  Timstamp< " + et + waiter1 + " group by ordertype  ";

            if (this.chShowUnAssign.Checked && this.staffid > 0 && i > 1)
            {
                string selectstr1 = "";
                CmdText = "";

                CmdText1 = "select sum(Subtotal) as sumAmount, sum(Tax) as sumTax, sum(dcharge) as sumdcharge,sum(discount) as sumDisc,count(*) as items,ordertype from  orders where    Timstamp>= " + st + " and  Timstamp< " + et ;
                
                if (isHistory == true) 
                CmdText1 = "select sum(Subtotal) as sumAmount, sum(Tax) as sumTax, sum(dcharge) as sumdcharge,sum(discount) as sumDisc,count(*) as items,ordertype from  ordershistory where    Timstamp>= " + st + " and  Timstamp< " + et ;

                // As in getWaiterReport, the union begins with the range-only select, and each
                // branch adds one date and the waiter filter.
                CmdText = CmdText1;
                for (int k = 0; k < i; k++)
                {
                    selectstr1 = " and  orderdate ='" + Convert.ToDateTime(mydatatable1.Rows[k]["orderdate"]).Date.ToString("yyyy-MM-dd") + " 00:00:00' ";
                    CmdText = CmdText + " union (" + CmdText1 + selectstr1 + waiter1 + ") ";
                }
                CmdText = CmdText + " group by ordertype  ";
            }
            DataTable mydatatable = new DataTable();
            mydbc.TableFill(mydbc.Mysqlconn, CmdText, ref mydatatable);
            // No orders of any type adds nothing to the report.
            if (mydatatable.Rows.Count == 0)
                return;

            i = 0;
            double Total = 0;
            double TotalTax = 0;
            double Discount = 0;
            double deliv_charge2 = Convert.ToDouble(mydatatable.Rows[0]["sumdcharge"]);

            ListBox1.Items.Add("");
            PrintStyle.Add("Regular");

            ListBox1.Items.Add("      " + CNN.funcLang("(items) ORDER AMOUNT   TAX"));
            PrintStyle.Add("Bold");

            for (int j = 0; j < mydatatable.Rows.Count; j++)
            {
                Total += Convert.ToDouble(mydatatable.Rows[j]["sumAmount"]);
                TotalTax += Convert.ToDouble(mydatatable.Rows[j]["sumTax"]);
                Discount += Convert.ToDouble(mydatatable.Rows[j]["sumDisc"]);
                i += Convert.ToInt32(mydatatable.Rows[j]["items"]);
            }
            // One line per order type: name, (count), subtotal sum and tax sum. The name width is
            // 10 minus the value Globals.ChineseNum returns for that name.
            for (int j = 0; j < mydatatable.Rows.Count; j++)
            {
                string otype = CNN.OrdertypeName(Convert.ToInt32(mydatatable.Rows[j]["ordertype"])).Trim();
                this.ListBox1.Items.Add(Globals.rdstr(otype, 10 - Globals.ChineseNum(otype)) + Globals.rdstr("(" + Convert.ToInt32(mydatatable.Rows[j]["items"]) + ")", 9) + Globals.rdm(Convert.ToDouble(mydatatable.Rows[j]["sumAmount"])) + " " + Globals.rdm(Convert.ToDouble(mydatatable.Rows[j]["sumTax"])));
                PrintStyle.Add("Regular");
                string showstr = "";
                // "Deli Fee" is shown only with the first order type's row and holds that row's
                // own delivery sum.
                if (j == 0)
                    showstr = "(Deli Fee:" + Globals.rdm(Convert.ToDouble(mydatatable.Rows[j]["sumdcharge"])).Trim() + ")";

                // A discount of 0.009 or less is treated as none.
                if (Convert.ToDouble(mydatatable.Rows[j]["sumDisc"]) > 0.009)
                {
                    showstr = showstr + "(Discount:" + Globals.rdm(Convert.ToDouble(mydatatable.Rows[j]["sumDisc"])).Trim() + ")";
                }

                // After the first type, a row gets this extra line only when it has a discount.
                if (showstr.Length > 0)
                {
                    this.ListBox1.Items.Add(showstr);
                    PrintStyle.Add("Regular");
                }
                
            }
            ListBox1.Items.Add("");
            PrintStyle.Add("Regular");



            mydbc.Mysqlconn.Close();
            mydbc.Mysqlconn.Dispose();
            mydbc = null;

        }
        /// <summary>
        /// Sum of amount plus tip over the order's paid rows from CNN.getOrderPaidDt. Returns 0
        /// when there are none.
        /// </summary>
        private double getPaidAmountByOrderID(int iOrderID)
        { 
            // For an order with two paid rows of 15.00 + 1.50 tip each, this returns 33.00.
            double PaidAmount = 0;
            DataTable foundrows1 = CNN.getOrderPaidDt(iOrderID);

            for (int j = 0; j < foundrows1.Rows.Count; j++)
            {
                PaidAmount +=Convert.ToDouble(foundrows1.Rows[j]["amount"])+ Convert.ToDouble(foundrows1.Rows[j]["tip"]);
            }
            return PaidAmount;
        }
        /// <summary>
        /// Sum of tips over the same rows. Returns 0 when there are none.
        /// </summary>
        private double getPaidTipByOrderID(int iOrderID)
        {
            double Tips = 0;
            DataTable foundrows1 = CNN.getOrderPaidDt(iOrderID);
            for (int j = 0; j < foundrows1.Rows.Count; j++)
            {
                // For the same two rows this returns 3.00. It calls CNN.getOrderPaidDt again
                // instead of sharing rows with getPaidAmountByOrderID.
                Tips += Convert.ToDouble(foundrows1.Rows[j]["tip"]);
            }
            return Tips;
        }

        /// <summary>
        /// Guests seated by this waiter in range. The catch returns "0" when the result has no row.
        /// </summary>
        String numCustomerByWaiter()
        {
            // Filters on WaiterID equal to staffid only, so orders added by the unassign widening
            // are not counted.
            MyDBC mydbc = new MyDBC();
            temptable = new DataTable();

            string CmdText;

            CmdText = " SELECT sum(numPerson) as numberP FROM  orders o where  WaiterID = '" + this.staffid + "' and timstamp>=" + st + " and timstamp<" + et + " ";
            if (isHistory == true) CmdText = " SELECT sum(numPerson) as numberP FROM  ordershistory o where  WaiterID = '" + this.staffid + "' and timstamp>=" + st + " and timstamp<" + et + " ";


            mydbc.TableFill(mydbc.Mysqlconn, CmdText, ref temptable);

            mydbc.Mysqlconn.Close();
            mydbc.Mysqlconn.Dispose();
            mydbc = null;

            string itemt1 = "0";
            try
            {
                // When no order matches, SQL sum() returns one NULL row, and its ToString is an
                // empty string, so the result is "" rather than "0".
                itemt1 = temptable.Rows[0]["numberP"].ToString();
            }
            catch { }
            return itemt1;
        }
        /// <summary>
        /// Same query as numCustomerByWaiter limited to order type 0, with the same empty-string
        /// result when no order matches.
        /// </summary>
        String DeliverynumCustomerByWaiter()
        {
            MyDBC mydbc = new MyDBC();
            temptable = new DataTable();

            string CmdText;

            CmdText = " SELECT sum(numPerson) as numberP FROM  orders o where ordertype = 0 and  WaiterID = '" + this.staffid + "' and timstamp>=" + st + " and timstamp<" + et + " ";
           
            if (isHistory == true) CmdText = " SELECT sum(numPerson) as numberP FROM  ordershistory o where ordertype = 0 and  WaiterID = '" + this.staffid + "' and timstamp>=" + st + " and timstamp<" + et + " ";
            


            mydbc.TableFill(mydbc.Mysqlconn, CmdText, ref temptable);

            mydbc.Mysqlconn.Close();
            mydbc.Mysqlconn.Dispose();
            mydbc = null;

            string itemt1 = "0";
            try
            {
                itemt1 = temptable.Rows[0]["numberP"].ToString();
            }
            catch { }
            return itemt1;
        }

        /// <summary>
        /// Sums total less paidamount over this waiter's type 0 orders, using the same total
        /// expression as getWaiterReport.
        /// </summary>
        double DeliveryAmountByWaiter()
        {
            MyDBC mydbc = new MyDBC();
            temptable = new DataTable();

            string CmdText;
            string strothercharge = "";

            if ((CNN.config("OtherChargeText").Length > 0) && (CNN.doubConfig("OtherChargeFixedValue") > 0 || CNN.doubConfig("OtherChargeValue") > 0))
            {
                strothercharge = "+OtherCharge";
            }
           

            CmdText = " SELECT sum(subtotal+tax+dcharge +gratuity-discount-coupontotal- paidamount"+strothercharge+") as sumAmount FROM  orders o where ordertype = 0 and  WaiterID = '" + this.staffid + "' and timstamp>=" + st + " and timstamp<" + et + " ";
            if (isHistory == true) CmdText = " SELECT sum(subtotal+tax+dcharge +gratuity-discount-coupontotal- paidamount" + strothercharge + ") as sumAmount FROM  ordershistory o where ordertype = 0 and  WaiterID = '" + this.staffid + "' and timstamp>=" + st + " and timstamp<" + et + " ";


            mydbc.TableFill(mydbc.Mysqlconn, CmdText, ref temptable);

            mydbc.Mysqlconn.Close();
            mydbc.Mysqlconn.Dispose();
            mydbc = null;

            double total = 0;
            try
            {
                total = Convert.ToDouble(temptable.Rows[0]["sumAmount"]);
            }
            catch { }
            return total;
        }

        //显示外卖地址
        private void chDeliAddr_CheckedChanged(object sender, System.EventArgs e)
        {
            // If the list was off, switching it on runs its own handler, which rebuilds the report
            // before the rebuild below.
            this.ChShowList.Checked = true;

            this.ChShowList.BackColor = ChShowList.Checked ? Color.White : Color.Transparent;
            // Each toggle's color follows its own Checked value.
            chDeliAddr.BackColor = chDeliAddr.Checked ? Color.White : Color.Transparent;

            GetReport();
        }

        private void chOnlyDeliAddr_CheckedChanged(object sender, EventArgs e)
        {
            chOnlyDeliAddr.BackColor = chOnlyDeliAddr.Checked ? Color.White : Color.Transparent;
            // While only-delivery is on, the other toggles are disabled but keep their Checked
            // values, which still affect the next build.
            ChShowList.Enabled = !chOnlyDeliAddr.Checked;
            chDeliAddr.Enabled = !chOnlyDeliAddr.Checked;
            chShowDisc.Enabled = !chOnlyDeliAddr.Checked;

            // The rebuild reads the disabled toggles' Checked values as they stand.
            GetReport();

        }



        private void chShowDisc_CheckedChanged(object sender, EventArgs e)
        {
            // Forcing the list on makes the discount lines visible. If the list was off, its own
            // handler rebuilds first.
            this.ChShowList.Checked = true;
            chShowDisc.BackColor = chShowDisc.Checked ? Color.White : Color.Transparent;
            ChShowList.BackColor = ChShowList.Checked ? Color.White : Color.Transparent;
            GetReport();

        }

        private void chShowUnAssign_CheckedChanged(object sender, EventArgs e)
        {
            this.ChShowList.Checked = true;
            // As with the other toggles, the list is forced on and the report rebuilt. Unassign
            // mode only takes effect for positive staff IDs.
            chShowUnAssign.BackColor = chShowUnAssign.Checked ? Color.White : Color.Transparent;
            ChShowList.BackColor = ChShowList.Checked ? Color.White : Color.Transparent;
            GetReport();
        }
        /// <summary>
        /// Section totals without tax, merged from two queries by English section name and printed
        /// by section ID. The start bound is on timstamp and the end bound on orderdate.
        /// </summary>
        public void ReportBySection2()
        {
            MyDBC mydbc = new MyDBC();
            string CmdText;
            string CmdText1;

            // Items with their own category are read here. Child items with category 0 are read by
            // CmdText1 through their parent's category, and the two results are merged by English
            // section name below.
            CmdText = "SELECT  sections.enname as ename,sections.CnName as cname, sum(dishprice * quantity) as subtotal,sum(quantity) as quantitiy1 ,menucatagory.section FROM  orderdetails,submenu as submenu0, orders,menucatagory,sections where  sections.roomid=menucatagory.section and    submenu0.MenuCatagoryID <>0 and menucatagory.MenuCatagoryID=submenu0.MenuCatagoryID and   orderdetails.DishID=submenu0.submenuid and orders.OrderID=orderdetails.OrderID   and timstamp>=" + st + " and orderdate<" + et + "  and  orders.WaiterID = " + this.staffid + " group by menucatagory.section order by section";
            CmdText1 = "SELECT  sections.enname as ename,sections.CnName as cname, sum(dishprice * quantity) as subtotal,sum(quantity) as quantitiy1 ,menucatagory.section FROM  orderdetails,submenu as submenu1,submenu as submenu2,orders,menucatagory,sections where  sections.roomid=menucatagory.section and   submenu1.MenuCatagoryID =0 and menucatagory.MenuCatagoryID=submenu2.MenuCatagoryID and submenu1.parentid=submenu2.submenuid  and   orderdetails.DishID=submenu1.submenuid and orders.OrderID=orderdetails.OrderID   and timstamp>=" + st + " and orderdate<" + et + " and  orders.WaiterID = " + this.staffid + "  group by menucatagory.section order by section";

            if (isHistory == true)
            {
                CmdText = "SELECT  sections.enname as ename,sections.CnName as cname, sum(dishprice * quantity) as subtotal,sum(quantity) as quantitiy1 ,menucatagory.section FROM   orderdetailshistory,submenu as submenu0,  ordershistory,menucatagory,sections where  sections.roomid=menucatagory.section and    submenu0.MenuCatagoryID <>0 and menucatagory.MenuCatagoryID=submenu0.MenuCatagoryID and    orderdetailshistory.DishID=submenu0.submenuid and  ordershistory.OrderID=orderdetailsHistory.OrderID   and timstamp>=" + st + " and orderdate<" + et + "  and   ordershistory.WaiterID = " + this.staffid + " group by menucatagory.section order by section";
                CmdText1 = "SELECT  sections.enname as ename,sections.CnName as cname, sum(dishprice * quantity) as subtotal,sum(quantity) as quantitiy1 ,menucatagory.section FROM   orderdetailshistory,submenu as submenu1,submenu as submenu2,ordersHistory,menucatagory,sections where  sections.roomid=menucatagory.section and   submenu1.MenuCatagoryID =0 and menucatagory.MenuCatagoryID=submenu2.MenuCatagoryID and submenu1.parentid=submenu2.submenuid  and    orderdetailshistory.DishID=submenu1.submenuid and  ordershistory.OrderID=orderdetailsHistory.OrderID   and timstamp>=" + st + " and orderdate<" + et + " and   ordershistory.WaiterID = " + this.staffid + "  group by menucatagory.section order by section";
            }

            DataTable mydatatable = new DataTable();
            // Rows for items that have their own category; items1 counts them.
            mydbc.TableFill(mydbc.Mysqlconn, CmdText, ref mydatatable);
            int items1 = mydatatable.Rows.Count;

            DataTable mydatatable1 = new DataTable();
            mydbc.TableFill(mydbc.Mysqlconn, CmdText1, ref mydatatable1);
            int items2 = mydatatable1.Rows.Count;

            mydbc.Mysqlconn.Close();
            mydbc.Mysqlconn.Dispose();
            mydbc = null;

            // Neither query found anything, so no block is added.
            if (items1 == 0 && items2 == 0)
                return;

            int j1 = 0;
            int i = 0;
            for (i = 0; i < items1; i++)
            {
                j1 = 0;
                // Compares trimmed English names. If several second-query rows share a name, each
                // one's subtotal is added. Only subtotals are merged here, not quantities.
                for (j1 = 0; j1 < items2; j1++)
                    if (mydatatable.Rows[i]["ename"].ToString().Trim() == mydatatable1.Rows[j1]["ename"].ToString().Trim())
                    {
                        // On a section-name match, the second query's subtotal is added into the
                        // first query's row.
                        mydatatable.Rows[i]["subtotal"] = Convert.ToDouble(mydatatable.Rows[i]["subtotal"]) + Convert.ToDouble(mydatatable1.Rows[j1]["subtotal"]); ;
                    }

            }

            // Commits the merged subtotals before new rows are added.
            mydatatable.AcceptChanges();

            //插入新行
            j1 = 0;
            for (int j = 0; j < items2; j++)
            {
                bool exist1 = false;
                i = 0;
                for (i = 0; i < items1; i++)
                {
                    if (mydatatable.Rows[i]["ename"].ToString().Trim() == mydatatable1.Rows[j]["ename"].ToString().Trim())
                        exist1 = true;
                }
                // Sections found only by the second query are appended as new rows.
                if (exist1 == false)
                {
                    DataRow newrow = mydatatable.NewRow();
                    newrow["ename"] = mydatatable1.Rows[j]["ename"].ToString().Trim();
                    newrow["cname"] = mydatatable1.Rows[j]["cname"].ToString().Trim();
                    newrow["subtotal"] = Convert.ToDouble(mydatatable1.Rows[j]["subtotal"]);
                    newrow["quantitiy1"] = Convert.ToDouble(mydatatable1.Rows[j]["quantitiy1"]);
                    newrow["section"] = Convert.ToDouble(mydatatable1.Rows[j]["section"]);
                    mydatatable.Rows.Add(newrow);

                }

            }


            // Commits the appended rows before the filtered select below.
            mydatatable.AcceptChanges();
            //排序
            DataRow[] foundrows;
            // Only sections with a positive quantity are printed, sorted by section ID.
            foundrows = mydatatable.Select(" quantitiy1 >0 ", "section");

            if (foundrows.Length > 0)
            {
                ListBox1.Items.Add("");
                PrintStyle.Add("Regular");
                ListBox1.Items.Add("Section Report(No Tax):");
                PrintStyle.Add("Regular");
                ListBox1.Items.Add(Globals.rdstr("#Quantity", 10) + Globals.rdstr("#SaleTotal", 10) + " EnName [CnName]");
                PrintStyle.Add("Regular");


                for (i = 0; i < foundrows.Length; i++)
                {
                    string ename1 = foundrows[i]["ename"].ToString();
                    string cname1 = foundrows[i]["cname"].ToString();
                    double quantity1 = Convert.ToDouble(foundrows[i]["quantitiy1"]);
                    double subtotal1 = Convert.ToDouble(foundrows[i]["subtotal"]);

                    // Quantity is formatted as 0.00 with ".00" removed, so 3.00 prints as 3 and
                    // 2.50 stays 2.50.
                    ListBox1.Items.Add(Globals.rdstr(Common.Globals.StringFormat(quantity1, "0.00").Replace(".00", ""), 10) + " " + Globals.rdstr(Common.Globals.StringFormat(subtotal1, "$0.00"), 10) + " " + ename1 + " [" + cname1 + "]");
                    PrintStyle.Add("Regular");
                }
            }



        }

        /// <summary>
        /// Paid section block. It sums each menu item on this waiter's paid or part-paid orders,
        /// maps each item to a section, then prints one line per section.
        /// </summary>
        public void ReportBySection()
        {
            MyDBC mydbc = new MyDBC();
            string CmdText;
            // Counts only non-deleted dishes on orders that are paid or partly paid. Each line is
            // (dishprice + fee) * quantity, grouped per menu item.
            CmdText = "select submenu.submenuid,sum((dishprice+fee) * quantity) as subtotal1,sum(quantity) as quantitiy1 ,submenu.MenuCatagoryID,submenu.parentid ,0 as sectionid from  orderdetails,submenu,orders  where   orderdetails.DishID=submenu.submenuid and orders.OrderID=orderdetails.OrderID  and orders.timstamp>=" + st + " and orders.timstamp<" + et + " and (orders.paystatus =1 or orders.paidamount >0 )   and  orderdetails.deleted =0  and  orders.WaiterID = " + this.staffid + "   group by submenu.submenuid ";

            if (isHistory == true)
            {
                CmdText = "select submenu.submenuid,sum((dishprice+fee) * quantity) as subtotal1,sum(quantity) as quantitiy1 ,submenu.MenuCatagoryID,submenu.parentid ,0 as sectionid from   orderdetailshistory,submenu,ordersHistory  where    orderdetailshistory.DishID=submenu.submenuid and  ordershistory.OrderID=orderdetailsHistory.OrderID  and  ordershistory.timstamp>=" + st + " and  ordershistory.timstamp<" + et + " and (ordersHistory.paystatus =1 or  ordershistory.paidamount >0 )   and   orderdetailshistory.deleted =0  and   ordershistory.WaiterID = " + this.staffid + "   group by submenu.submenuid ";
            }

            if (CNN.boolConfig("SqecialQtyAlone"))
            {
                // Under SqecialQtyAlone the fee is added once per detail row instead of once per
                // unit. At price 10.00, fee 1.00 and quantity 3, the line is 31.00 instead of
                // 33.00.
                CmdText = "select submenu.submenuid,sum(dishprice* quantity +fee) as subtotal1,sum(quantity) as quantitiy1 ,submenu.MenuCatagoryID,submenu.parentid ,0 as sectionid from  orderdetails,submenu,orders  where   orderdetails.DishID=submenu.submenuid and orders.OrderID=orderdetails.OrderID  and orders.timstamp>=" + st + " and orders.timstamp<" + et + " and (orders.paystatus =1 or orders.paidamount >0 )   and  orderdetails.deleted =0  and  orders.WaiterID = " + this.staffid + "   group by submenu.submenuid ";
                if (isHistory == true)
                {
                    CmdText = "select submenu.submenuid,sum(dishprice* quantity +fee) as subtotal1,sum(quantity) as quantitiy1 ,submenu.MenuCatagoryID,submenu.parentid ,0 as sectionid from   orderdetailshistory,submenu,ordersHistory  where    orderdetailshistory.DishID=submenu.submenuid and  ordershistory.OrderID=orderdetailsHistory.OrderID  and  ordershistory.timstamp>=" + st + " and ordershistory.timstamp<" + et + " and (ordersHistory.paystatus =1 or  ordershistory.paidamount >0 )   and   orderdetailshistory.deleted =0  and   ordershistory.WaiterID = " + this.staffid + "   group by submenu.submenuid ";
                }
            }

            DataTable mydatatable = new DataTable();
            // The connection closes right after this query; the section lookups below go through
            // CNN.
            mydbc.TableFill(mydbc.Mysqlconn, CmdText, ref mydatatable);

            mydbc.Mysqlconn.Close();
            mydbc.Mysqlconn.Dispose();
            mydbc = null;
            // No paid dishes means no section block at all, heading included.
            if (mydatatable.Rows.Count == 0)
                return;
            //经营统计的各分部报表取数

            for (int i = 0; i < mydatatable.Rows.Count; i++)
            {
                // Items with category 0 under a parent take their category from CNN.getmenucatid
                // before the section is resolved. Otherwise they would all fall into the section
                // for category 0.
                if (mydatatable.Rows[i]["MenuCatagoryID"].ToString().Trim() == "0" && mydatatable.Rows[i]["parentid"].ToString().Trim() != "0")
                {
                    mydatatable.Rows[i]["MenuCatagoryID"] = CNN.getmenucatid(mydatatable.Rows[i]["submenuid"].ToString().Trim());
                }
                // sectionid is whatever CNN.getSectionId returns for the category, and rows are
                // matched to sections by this value below.
                mydatatable.Rows[i]["sectionid"] = CNN.getSectionId(Convert.ToInt32(mydatatable.Rows[i]["MenuCatagoryID"]));
            }
            mydatatable.AcceptChanges();
            this.ListBox1.Items.Add("");
            PrintStyle.Add("Regular");
            this.ListBox1.Items.Add("Section (Paid):");
            PrintStyle.Add("Regular");
            // The header has Quantity and Amount columns. The name column shows CNN.getSectionName
            // for each section.
            this.ListBox1.Items.Add(Globals.rdstr("Quantity", 10) + Globals.rdstr("Amount", 10) + " EnName [CnName]");
            PrintStyle.Add("Regular");



            double[] totalPerSection;
            double subtotal1;
            double quantity1;

            totalPerSection = new double[CNN.roomdatatable.Rows.Count];

            // Prints one line for every section in CNN.roomdatatable, zero totals included.
            // ReportFreeDish instead prints only sections with a positive amount.
            for (int i = 0; i < CNN.roomdatatable.Rows.Count; i++)
            {
                subtotal1 = 0;
                quantity1 = 0;
                // Each section scans every item row, so the work grows as sections times items.
                for (int j = 0; j < mydatatable.Rows.Count; j++)
                {
                    if (Convert.ToInt32(mydatatable.Rows[j]["sectionid"]) == Convert.ToInt32(CNN.roomdatatable.Rows[i]["roomid"]))
                    {
                        subtotal1 += Convert.ToDouble(mydatatable.Rows[j]["subtotal1"]);
                        quantity1 += Convert.ToDouble(mydatatable.Rows[j]["quantitiy1"]);
                    }
                }
                totalPerSection[i] = subtotal1;

                // Quantity uses the same ".00" trimming as ReportBySection2, so 4.00 prints as 4.
                this.ListBox1.Items.Add(Globals.rdstr(Common.Globals.StringFormat(quantity1, "0.00").Replace(".00", ""), 10) + " " + Globals.rdstr(Common.Globals.StringFormat(subtotal1, "$0.00"), 10) + " " + CNN.getSectionName(Convert.ToInt32(CNN.roomdatatable.Rows[i]["roomid"])));
                PrintStyle.Add("Regular");
            }

            double[] totalFreePerSection;
            totalFreePerSection = new double[CNN.roomdatatable.Rows.Count];

            ListBox1.Items.Add("");
            PrintStyle.Add("Regular");
        }
          public void ReportFreeDish()
        {
            MyDBC mydbc = new MyDBC();
            string CmdText;
            // Same query as ReportBySection, limited to detail rows flagged freedish = 1.
            CmdText = "select submenu.submenuid,sum((dishprice+fee) * quantity) as subtotal1,sum(quantity) as quantitiy1 ,submenu.MenuCatagoryID,submenu.parentid ,0 as sectionid from  orderdetails,submenu,orders  where orderdetails.freedish=1 and   orderdetails.DishID=submenu.submenuid and orders.OrderID=orderdetails.OrderID  and orders.timstamp>=" + st + " and orders.timstamp<" + et + " and (orders.paystatus =1 or orders.paidamount >0 )   and  orderdetails.deleted =0  and  orders.WaiterID = " + this.staffid + "   group by submenu.submenuid ";

            if (isHistory == true)
            {
                CmdText = "select submenu.submenuid,sum((dishprice+fee) * quantity) as subtotal1,sum(quantity) as quantitiy1 ,submenu.MenuCatagoryID,submenu.parentid ,0 as sectionid from   orderdetailshistory,submenu,ordersHistory  where  orderdetailshistory.freedish=1 and    orderdetailshistory.DishID=submenu.submenuid and  ordershistory.OrderID=orderdetailsHistory.OrderID  and  ordershistory.timstamp>=" + st + " and  ordershistory.timstamp<" + et + " and (ordersHistory.paystatus =1 or  ordershistory.paidamount >0 )   and   orderdetailshistory.deleted =0  and   ordershistory.WaiterID = " + this.staffid + "   group by submenu.submenuid ";
            }

            if (CNN.boolConfig("SqecialQtyAlone"))
            {
                CmdText = "select submenu.submenuid,sum(dishprice* quantity +fee) as subtotal1,sum(quantity) as quantitiy1 ,submenu.MenuCatagoryID,submenu.parentid ,0 as sectionid from  orderdetails,submenu,orders  where  orderdetails.freedish=1 and    orderdetails.DishID=submenu.submenuid and orders.OrderID=orderdetails.OrderID  and orders.timstamp>=" + st + " and orders.timstamp<" + et + " and (orders.paystatus =1 or orders.paidamount >0 )   and  orderdetails.deleted =0  and  orders.WaiterID = " + this.staffid + "   group by submenu.submenuid ";
                if (isHistory == true)
                {
                    CmdText = "select submenu.submenuid,sum(dishprice* quantity +fee) as subtotal1,sum(quantity) as quantitiy1 ,submenu.MenuCatagoryID,submenu.parentid ,0 as sectionid from   orderdetailshistory,submenu,ordersHistory  where  orderdetailshistory.freedish=1 and    orderdetailshistory.DishID=submenu.submenuid and  ordershistory.OrderID=orderdetailsHistory.OrderID  and  ordershistory.timstamp>=" + st + " and ordershistory.timstamp<" + et + " and (ordersHistory.paystatus =1 or  ordershistory.paidamount >0 )   and   orderdetailshistory.deleted =0  and   ordershistory.WaiterID = " + this.staffid + "   group by submenu.submenuid ";
                }
            }

            DataTable mydatatable = new DataTable();
            mydbc.TableFill(mydbc.Mysqlconn, CmdText, ref mydatatable);

            mydbc.Mysqlconn.Close();
            mydbc.Mysqlconn.Dispose();
            mydbc = null;
            // With no free dishes nothing is added, not even the heading.
            if (mydatatable.Rows.Count == 0)
                return;
            //经营统计的各分部报表取数

            for (int i = 0; i < mydatatable.Rows.Count; i++)
            {
                if (mydatatable.Rows[i]["MenuCatagoryID"].ToString().Trim() == "0" && mydatatable.Rows[i]["parentid"].ToString().Trim() != "0")
                {
                    mydatatable.Rows[i]["MenuCatagoryID"] = CNN.getmenucatid(mydatatable.Rows[i]["submenuid"].ToString().Trim());
                }
                mydatatable.Rows[i]["sectionid"] = CNN.getSectionId(Convert.ToInt32(mydatatable.Rows[i]["MenuCatagoryID"]));
            }
            mydatatable.AcceptChanges();

            // No blank line precedes this heading, because the paid section block already ends
            // with one.
            this.ListBox1.Items.Add("Section (Free Dish):");
            PrintStyle.Add("Regular");
            this.ListBox1.Items.Add(Globals.rdstr("Quantity", 10) + Globals.rdstr("Amount", 10) + " EnName [CnName]");
            PrintStyle.Add("Regular");



            double[] totalPerSection;
            double subtotal1;
            double quantity1;

            totalPerSection = new double[CNN.roomdatatable.Rows.Count];

            for (int i = 0; i < CNN.roomdatatable.Rows.Count; i++)
            {
                subtotal1 = 0;
                quantity1 = 0;
                for (int j = 0; j < mydatatable.Rows.Count; j++)
                {
                    if (Convert.ToInt32(mydatatable.Rows[j]["sectionid"]) == Convert.ToInt32(CNN.roomdatatable.Rows[i]["roomid"]))
                    {
                        subtotal1 += Convert.ToDouble(mydatatable.Rows[j]["subtotal1"]);
                        quantity1 += Convert.ToDouble(mydatatable.Rows[j]["quantitiy1"]);
                    }
                }
                totalPerSection[i] = subtotal1;

                if (subtotal1 > 0)
                {
                    this.ListBox1.Items.Add(Globals.rdstr(Common.Globals.StringFormat(quantity1, "0.00").Replace(".00", ""), 10) + " " + Globals.rdstr(Common.Globals.StringFormat(subtotal1, "$0.00"), 10) + " " + CNN.getSectionName(Convert.ToInt32(CNN.roomdatatable.Rows[i]["roomid"])));
                    PrintStyle.Add("Regular");
                }
            }
        }
        /// <summary>
        /// Appends unpaid orders by type, voided payments and voided dishes for this waiter. Voided
        /// payments are filtered by paytime, everything else by order timstamp.
        /// </summary>
        private void UnPaidAndVoid()
        {
            // outputstr1 and outputstr are reused for every line built below.
            string outputstr1 = "";
            double total2 = 0;
            MyDBC mydbc = new MyDBC();

            string CmdText;
            // Unpaid means paystatus other than 1. Rows are sorted by order type then ID, so each
            // type's block lists its orders in ID order.
            CmdText = "select * from  orders where paystatus<>1 and timstamp>=" + st + " and  timstamp< " + et + "  and  orders.WaiterID = " + this.staffid + "   order by OrderType,OrderID";
            if (isHistory == true) CmdText = "select * from  ordershistory where paystatus<>1 and timstamp>=" + st + " and  timstamp< " + et + "  and   WaiterID = " + this.staffid + "   order by OrderType,OrderID";
            DataTable orderdatatable = new DataTable();
            mydbc.TableFill(mydbc.Mysqlconn, CmdText, ref orderdatatable);

            // One row per order that has at least one deleted detail. The rows carry the order
            // header for each voided-dish block.
            CmdText = "select  orders.*   from  orderdetails,orders where   orderdetails.orderid =orders.orderid and  deleted <>0 and orders.timstamp>=" + st + " and  orders.timstamp< " + et + "  and  orders.WaiterID = " + this.staffid + "   group by orderid  ";
            if (isHistory == true) CmdText = "select   ordershistory.*   from   orderdetailshistory,ordersHistory where    orderdetailshistory.orderid =ordersHistory.orderid and  deleted <>0 and  ordershistory.timstamp>=" + st + " and   ordershistory.timstamp< " + et + "  and   ordershistory.WaiterID = " + this.staffid + "   group by orderid  ";
            DataTable orderdetaildata = new DataTable();
            mydbc.TableFill(mydbc.Mysqlconn, CmdText, ref orderdetaildata);

            // All deleted detail rows in range. The voided-dish loop picks each order's rows out
            // of this table by orderid.
            CmdText = "select  orderdetails.* from  orderdetails,orders where   orderdetails.orderid =orders.orderid and   orderdetails.deleted <>0 and orders.timstamp>=" + st + " and  orders.timstamp< " + et + "  and  orders.WaiterID = " + this.staffid + "  ";
            if (isHistory == true) CmdText = "select   orderdetailshistory.* from   orderdetailshistory,ordersHistory where    orderdetailshistory.orderid =ordersHistory.orderid and    orderdetailshistory.deleted <>0 and  ordershistory.timstamp>=" + st + " and   ordershistory.timstamp< " + et + "  and   ordershistory.WaiterID = " + this.staffid + "  ";

            DataTable dtOrderDetail = new DataTable();
            mydbc.TableFill(mydbc.Mysqlconn, CmdText, ref dtOrderDetail);
            DataRow[] foundRows1;

            // Voided invoices on this waiter's orders with opTag 1, filtered by paytime rather
            // than order time and sorted by invoice ID.
            CmdText = "select * from invoice   inner join  orders on invoice.OrderID= orders.OrderID  where voidflag <>0 and OpTag =1 and  paytime>=" + st + " and  paytime< " + et + "  and  orders.WaiterID = " + this.staffid + "   order by InvoiceID ";
            if (isHistory == true)
                CmdText = "select * from invoiceHistory  inner join  ordershistory on invoiceHistory.OrderID=  ordershistory.OrderID  where voidflag <>0 and OpTag =1 and  paytime>=" + st + " and  paytime< " + et + "  and   ordershistory.WaiterID = " + this.staffid + "   order by InvoiceID ";

            DataTable invoicedata = new DataTable();
            mydbc.TableFill(mydbc.Mysqlconn, CmdText, ref invoicedata);
           
            

            string strothercharge = "";

            if ((CNN.config("OtherChargeText").Length > 0) && (CNN.doubConfig("OtherChargeFixedValue") > 0 || CNN.doubConfig("OtherChargeValue") > 0))
            {
                strothercharge = "+OtherCharge";
            }
            // This unpaid sum is subtotal + Tax + dcharge - paidamount - discount (plus
            // OtherCharge). It leaves out gratuity and coupontotal, unlike the main total. For
            // example, 20.00 + 1.60 + 3.00 - 10.00 - 1.00 = 13.60.
            CmdText = "select sum(subtotal+Tax+dcharge-paidamount-discount" + strothercharge + ") as unpaidTotal from  orders where paystatus<>1 and timstamp>=" + st + " and  timstamp< " + et + "   and  orders.WaiterID = " + this.staffid + "  ";
            if (isHistory == true) CmdText = "select sum(subtotal+Tax+dcharge-paidamount-discount"+strothercharge+") as unpaidTotal from  ordershistory where paystatus<>1 and timstamp>=" + st + " and  timstamp< " + et + "   and  WaiterID = " + this.staffid + "  ";

            // total2 is passed by ref to readfill together with the unpaid-sum query.
            mydbc.readfill(mydbc.Mysqlconn, ref total2, CmdText);

            mydbc.Mysqlconn.Close();
            mydbc.Mysqlconn.Dispose();
            mydbc = null;
            // ttt, j and Discount are per-type totals, reset at the start of each order type.
            double ttt = 0;
            int j = 0;
            double Discount = 0;
            string outputstr = "";
            string IDstr = ""; ;





            // Unpaid orders are grouped under each enabled order type, in OrderTypeTB order. An
            // unpaid order whose type is not enabled is not listed, though it is still in the
            // header total.
            DataRow[] dr = CNN.OrderTypeTB.Select(" isenable = 1 ");
            // Nothing about unpaid orders is added unless the database sum is above 0.001.
            if (total2 > 0.001)
            {
                ListBox1.Items.Add("");
                PrintStyle.Add("Regular");
                // The header shows total2 as read from the database. The loop below adds each
                // listed amount to it again, and afterwards total2 only decides the blank line in
                // the old-style voided-payment block.
                ListBox1.Items.Add("#Total Unpaid Amount: " + Globals.rdm(total2));
                PrintStyle.Add("Regular");
                // With the list off, only the total line above is added.
                if (ChShowList.Checked)
                {
                    ListBox1.Items.Add("***********  Unpaid  orders  ***************");
                    PrintStyle.Add("Regular");
                     ListBox1.Items.Add("TodaysID# Tables AmountDue Waiter OrderTime");
                    PrintStyle.Add("Regular");
                    for (int z = 0; z < dr.Length; z++)
                    {
                            // A DataView over the unpaid rows, filtered to the current order type.
                            DataView mydv = new DataView(orderdatatable);

                            mydv.RowFilter = "ordertype =" + dr[z]["id"].ToString();

                            if (mydv.Count > 0)
                            {
                                ListBox1.Items.Add("");
                                PrintStyle.Add("Regular");

                                string ordertype = CNN.OrdertypeName(Convert.ToInt32(dr[z]["id"]));
                                if (CNN.Lang3 && CNN.LangStatus == 3)
                                {
                                    int Separator = ordertype.IndexOf(CNN.config("ThirdLanguageSeparator"));
                                    if (Separator != -1)
                                        ordertype = ordertype.Substring(Separator + 1);
                                }
                                if (CNN.Lang3 && CNN.LangStatus == 1)
                                {
                                    int Separator = ordertype.IndexOf(CNN.config("ThirdLanguageSeparator"));
                                    if (Separator != -1)
                                        ordertype = ordertype.Substring(0, Separator);
                                }

                                ListBox1.Items.Add("--- " + ordertype + " ---");
                                PrintStyle.Add("Regular");
                            }
                            // Reset for every enabled type, even a type with no unpaid orders.
                            ttt = 0;
                            Discount = 0;
                            j = 0;
                            for (int i = 0; i <= mydv.Count - 1; i++)
                            {
                                DataRowView mydr = mydv[i];
                                IDstr = Convert.ToInt32(mydr["TodaysID"]).ToString();
                                outputstr = mydr["TimStamp"].ToString();
                                string outputstrTable = mydr["tables"].ToString();
                                DateTime date1 = Convert.ToDateTime(mydr["TimStamp"]);
                                double amount = 0;

                                // Each row's due is subtotal + tax + dcharge - paidamount -
                                // discount. OtherCharge is not included here, even when the header
                                // sum includes it.
                                amount += Convert.ToDouble(mydr["subtotal"]) + Convert.ToDouble(mydr["Tax"]) + Convert.ToDouble(mydr["dcharge"]);
                                amount = amount - Convert.ToDouble(mydr["paidamount"]) - Convert.ToDouble(mydr["discount"]);
                                total2 += Convert.ToDouble(amount);
                                ttt += amount;


                                // The waiter name is looked up for every row, whether the row is
                                // printed or not.
                                string waiterName = CNN.getstaffname(Convert.ToInt32(mydr["WaiterID"]));

                                // Only amounts above 0.001 are printed and counted in j. The
                                // per-type amount ttt includes every row, including negative
                                // balances.
                                if (amount > 0.001)
                                {
                                    string stridv = "#" + Globals.rdstr(IDstr, 4) + " ";
                                    if (CNN.boolConfig("NoShowTodaysID")) stridv = "";
                                    outputstr1 = stridv + Globals.rdstr(outputstrTable, 3) + " " + Globals.rdm(amount) + " " + Globals.rdstr(waiterName, 6) + " " + Globals.rdstr(date1.Hour + ":" + (date1.Minute > 9 ? date1.Minute.ToString() : "0" + date1.Minute.ToString()) + " " + date1.Month + "/" + date1.Day, 12);
                                    ListBox1.Items.Add(outputstr1);
                                    PrintStyle.Add("Regular");
                                    j = j + 1;
                                }

                                // A discount line is added for any row with a discount above
                                // 0.001, even when that row's amount line was not printed.
                                double disc1 = Convert.ToDouble(mydr["discount"]);
                                if (disc1 > 0.001)
                                {

                                    outputstr1 = "Discount:" + Globals.rdm(disc1);
                                    ListBox1.Items.Add(outputstr1);

                                    PrintStyle.Add("Regular");
                                    Discount = Discount + disc1;
                                }

                            }
                            // Type footer: the type's amount sum, the printed count and the
                            // discount sum.
                            if (mydv.Count > 0)
                            {
                                string ordertype = CNN.OrdertypeName(Convert.ToInt32(dr[z]["id"]));
                                if (CNN.Lang3 && CNN.LangStatus == 3)
                                {
                                    int Separator = ordertype.IndexOf(CNN.config("ThirdLanguageSeparator"));
                                    if (Separator != -1)
                                        ordertype = ordertype.Substring(Separator+1);
                                }
                                if (CNN.Lang3 && CNN.LangStatus == 1)
                                {
                                    int Separator = ordertype.IndexOf(CNN.config("ThirdLanguageSeparator"));
                                    if (Separator != -1)
                                        ordertype = ordertype.Substring(0, Separator);
                                }

                                // The type name is split by the same language rule as the heading
                                // above.
                                ListBox1.Items.Add(Globals.rdstr(ordertype, 11) + " Amount:" + Globals.rdm(ttt));

                                PrintStyle.Add("Regular");
                                // j counts only the printed rows, so it can be lower than the
                                // number of rows behind the Amount figure.
                                ListBox1.Items.Add(" Items:" + Globals.rdstr(j.ToString(), 4) + " Discount:" + Globals.rdm(Discount));

                                PrintStyle.Add("Regular");
                            }
                    }
                }
                
            }

            // ReportNotPrintPaidVoidedList turns off the voided payment section entirely.
            if (!CNN.boolConfig("ReportNotPrintPaidVoidedList"))
            {
                // With no voided payments, old style prints a zero total line and the other
                // layouts print a short notice.
                if (invoicedata.Rows.Count == 0)
                {
                    if (CNN.boolConfig("UseOldStyleForAllReport"))
                    {
                        if (total2 > 0.001) 
                        {
                            ListBox1.Items.Add("");
                            PrintStyle.Add("Regular");
                        }
                         // Old style prints this zero line in Bold, like the summary lines.
                         ListBox1.Items.Add("Total Paid Dish Void:     0.00");
                         PrintStyle.Add("Bold");
                    }
                    else 
                    {
                        ListBox1.Items.Add("");
                        PrintStyle.Add("Regular");
                        ListBox1.Items.Add("No Paid Voided.");
                        PrintStyle.Add("Regular");
                    }
                }
                else
                {
                    // The heading and column line are added only with the list on. The totals
                    // after the loop are added either way.
                    if (ChShowList.Checked)
                    {
                        ListBox1.Items.Add("");
                        PrintStyle.Add("Regular");
                        ListBox1.Items.Add("Paid Voided List:");
                        PrintStyle.Add("Regular");
                        outputstr = "Invoice# OrderID Amount PaymentType PayTime";

                        // With cashier passwords required, the first column holds the cashier's
                        // name instead of the invoice number.
                        if (CNN.boolConfig("RequiredPasswordForCashier"))
                        {
                            outputstr = "Cashier# OrderID Amount PaymentType PayTime";
                        }
                        ListBox1.Items.Add(outputstr);
                        PrintStyle.Add("Regular");
                    }
                    double gTotal = 0;
                    int itemn = 0;
                    // Every voided invoice counts toward the totals, but its line is added only
                    // with the list on.
                    for (int z1 = 0; z1 <= invoicedata.Rows.Count - 1; z1++)
                    {
                        double amount = Convert.ToDouble(invoicedata.Rows[z1]["Amount"]);
                        int paymenttype = Convert.ToInt32(invoicedata.Rows[z1]["PaymentType"]);
                        DateTime paydate = Convert.ToDateTime(invoicedata.Rows[z1]["PayTime"]);
                        // The void count counts only negative invoices. gTotal adds every amount
                        // below 0.001, zero included.
                        if (amount < 0) itemn++;
                        // By default the first column is the invoice ID, with width 7.
                        string Cashier = Globals.rdstr(invoicedata.Rows[z1]["InvoiceID"].ToString(), 7);
                        // When cashier passwords are required, the first column shows the
                        // cashier's name. A failed lookup leaves seven spaces to keep the columns
                        // aligned.
                        if (CNN.boolConfig("RequiredPasswordForCashier"))
                        {
                            try
                            {
                                Cashier = Globals.rdstr(CNN.getWaiterName(Convert.ToInt32(invoicedata.Rows[z1]["CashierWaiterID"])), 7);
                            }
                            catch
                            {
                                Cashier = "       ";
                            }
                        }

                        string stridvo = " #" + Globals.rdstr(invoicedata.Rows[z1]["TodaysID"].ToString(), 4);
                        if (CNN.boolConfig("NoShowTodaysID")) stridvo = " ";
                        // Each line holds the first column, the daily number, the amount, the
                        // payment type text and the pay time.
                        outputstr = Cashier + " #" + stridvo + " $" + Globals.rdstr(Globals.StringFormat(amount, ".00"), 7) + " " + CNN.hashpayment[paymenttype] + " " + Globals.rdstr(paydate.Hour + ":" + (paydate.Minute > 9 ? paydate.Minute.ToString() : "0" + paydate.Minute.ToString()) + " " + paydate.Month + "/" + paydate.Day, 12);
                        if (ChShowList.Checked)
                        {
                            ListBox1.Items.Add(outputstr);
                            PrintStyle.Add("Regular");
                        }
                        
                        if (amount <0.001) gTotal += amount;
                    }
                    // Paid Voided Total and the void count are added whether or not the list is
                    // shown.
                    ListBox1.Items.Add("#Paid Voided Total:" + Globals.rdm(gTotal));
                    PrintStyle.Add("Regular");
                    ListBox1.Items.Add("# of items void:" + itemn.ToString());
                    PrintStyle.Add("Regular");
                }
            }

            // Returns only when there are neither voided dishes nor voided payments. With voided
            // payments but no voided dishes, the dish totals below still print as zero.
            if (orderdetaildata.Rows.Count == 0 && invoicedata.Rows.Count == 0)
            {
                if (CNN.boolConfig("UseOldStyleForAllReport"))
                {
                    ListBox1.Items.Add("Total Dish Void:          0.00");
                    PrintStyle.Add("Bold");
                }
                else 
                {
                    ListBox1.Items.Add("");
                    PrintStyle.Add("Regular");
                    ListBox1.Items.Add("No Dishes Void.");
                    PrintStyle.Add("Regular");
                }
                return;
            }
            double TotalPrice = 0;
            double Discount2 = 0;
            // The heading is added only with the list on; the totals at the end are added either
            // way.
            if (ChShowList.Checked)
            {
                ListBox1.Items.Add("");
                PrintStyle.Add("Regular");
                ListBox1.Items.Add("Voided Dishes List:");
                PrintStyle.Add("Regular");

                ListBox1.Items.Add("TodaysID# Tables  Waiter OrderTime");
                PrintStyle.Add("Regular");
            }
            DataTable specialdetail = new DataTable();
            // One pass per order that has at least one deleted detail.
            for (int i = 0; i <= orderdetaildata.Rows.Count - 1; i++)
            {
                foundRows1 = dtOrderDetail.Select("orderid =" + orderdetaildata.Rows[i]["orderid"].ToString());
                if (foundRows1.Length > 0)
                {
                    // Add-on rows for the order's details are loaded into specialdetail through a
                    // ref argument.
                    CNN.GetSpecialDetailInfo(Convert.ToInt32(orderdetaildata.Rows[i]["orderid"]), ref specialdetail);

                    int IDstr1 = Convert.ToInt32(orderdetaildata.Rows[i]["TodaysID"]);
                    string timestr = orderdetaildata.Rows[i]["TimStamp"].ToString();
                    string outputstrTable = orderdetaildata.Rows[i]["tables"].ToString();
                    DateTime date1 = Convert.ToDateTime(timestr);
                    // The waiter name comes from CNN.getWaiterName here, while the unpaid block
                    // uses CNN.getstaffname.
                    string WaiterStr = CNN.getWaiterName(Convert.ToInt32(orderdetaildata.Rows[i]["WaiterID"])).Trim();
                    string VoidUserID = orderdetaildata.Rows[i]["OperaterID"].ToString();



                    // Same ID prefix rule as the other lines: under NoShowTodaysID it becomes
                    // empty.
                    string stridvv = "#" + Globals.rdstr(IDstr1.ToString(), 4);
                    if (CNN.boolConfig("NoShowTodaysID")) stridvv = "";
                    outputstr1 = stridvv + " " + Globals.rdstr(outputstrTable, 3) + " " + Globals.rdstr(WaiterStr, 6) + " " + Globals.rdstr(date1.Hour + ":" + (date1.Minute > 9 ? date1.Minute.ToString() : "0" + date1.Minute.ToString()) + " " + date1.Month + "/" + date1.Day, 12);

                    if (ChShowList.Checked)
                    {
                        ListBox1.Items.Add(outputstr1);
                        PrintStyle.Add("Regular");
                    }
                    if (VoidUserID.Length > 0)
                    {
                        // An empty OperaterID, or one below 0, means no void operator line is
                        // printed.
                        if (Convert.ToInt32(VoidUserID) > -1)
                        {
                            outputstr1 = "#Void Operater:  " + CNN.getWaiterName(Convert.ToInt32(VoidUserID));
                            if (ChShowList.Checked)
                            {
                                ListBox1.Items.Add(outputstr1);
                                PrintStyle.Add("Regular");
                            }
                        }
                    }
                    double dTotalPrice = 0;
                    double quantityitem = 0;
                    for (int k = 0; k < foundRows1.Length; k++)
                    {
                        string DishName = "";
                        // CNN.getDishName fills DishName through a ref argument from the dish ID.
                        CNN.getDishName(foundRows1[k]["dishid"].ToString(), ref DishName);
                        // A dish name whose second-to-last character is ":" loses its last two
                        // characters, so "Soup:L" prints as "Soup".
                        if (DishName.Length > 1)
                        {
                            if (DishName.Substring(DishName.Length - 2, 1) == ":")
                                DishName = DishName.Substring(0, DishName.Length - 2);
                        }
                        string dishstr = foundRows1[k]["quantity"].ToString() + " x " + DishName;
                        // 2 x 4.50 gives pricestr 9.00. The dish text width is 32 minus the price
                        // length, so the prices end in the same column.
                        string pricestr = Globals.rdm(Convert.ToDouble(foundRows1[k]["quantity"]) * Convert.ToDouble(foundRows1[k]["dishprice"])).Trim();
                        if (ChShowList.Checked)
                        {
                            ListBox1.Items.Add(" " + Globals.rdstr(dishstr, 32 - pricestr.Length) + " " + pricestr);
                            PrintStyle.Add("Regular");
                        }
                        dTotalPrice += Convert.ToDouble(foundRows1[k]["quantity"]) * Convert.ToDouble(foundRows1[k]["dishprice"]);
                        quantityitem += Convert.ToDouble(foundRows1[k]["quantity"]);

                        // indexs links a detail row to its add-on rows in specialdetail.
                        int orderdetailindex = Convert.ToInt32(foundRows1[k]["indexs"]);
                        // Add-on rows for this dish are ordered by addid. Each add-on fee times
                        // its item count is added to the void total even when the list is hidden.
                        DataRow[] foundRows2 = specialdetail.Select("DishIDindex=" + orderdetailindex, "addid");
                        //显示加价菜的明细项目
                        for (int j2 = 0; j2 < foundRows2.Length; j2++)
                        {
                            double subFee = 0;
                            int specialid = Convert.ToInt32(foundRows2[j2]["specialid"]);
                            int methodid = Convert.ToInt32(foundRows2[j2]["methodid"]);
                            string specname = "";

                            // The add-on name is requested in CNN.enLang.
                            CNN.getspecialname(specialid, ref specname, CNN.enLang);

                            subFee = Convert.ToDouble(foundRows2[j2]["subfee"]) * Convert.ToDouble(foundRows2[j2]["item"]);




                            if(ChShowList.Checked)
                            {
                                if(subFee>0)
                                {
                                    ListBox1.Items.Add("    " + CNN.getSpecialMethod(methodid).Trim() + " " + specname + " " + Globals.rdm(subFee));
                                }
                                else 
                                {
                                    ListBox1.Items.Add("    " + CNN.getSpecialMethod(methodid).Trim() + " " + specname);
                                }
                            }
                            PrintStyle.Add("Regular");

                                // The add-on fee joins the order's void total, so a 9.00 dish with
                                // a 1.50 add-on gives 10.50.
                                dTotalPrice += subFee;

                        }
                    }

                    if (ChShowList.Checked)
                    {
                        // The per-order total includes add-on fees, so it can exceed the sum of
                        // the dish lines' prices.
                        outputstr = stridvv + " Void Total:  $" + Globals.rdm(dTotalPrice).Trim();
                        ListBox1.Items.Add(outputstr);
                        PrintStyle.Add("Regular");
                        ListBox1.Items.Add("# of Dishes items void:" + Convert.ToInt32(quantityitem).ToString());
                        PrintStyle.Add("Regular");
                        ListBox1.Items.Add("");
                        PrintStyle.Add("Regular");
                    }
                    // Each order's void total and voided quantity roll into the totals printed at
                    // the end.
                    TotalPrice += dTotalPrice;
                    // Discount2 accumulates voided dish quantity, not a discount amount.
                    Discount2 += quantityitem;

                }
            }

            // The void dish totals print whether or not the list is shown.
            outputstr = "#Void Dish Total:  $" + Globals.rdm(TotalPrice).Trim();
            ListBox1.Items.Add(outputstr);
            PrintStyle.Add("Regular");
            ListBox1.Items.Add("# of Dishes items void:" + Convert.ToInt32(Discount2).ToString());
            PrintStyle.Add("Regular");
        }


        private void btSampleDeliveryReport_Clicked(object sender, EventArgs e)
        {
            // The flag is on only for this one build. Every branch that reads it sees the sample
            // layout, and the next toggle rebuild goes back to normal.
            SampleDeliveryReport = true;
            GetReport();
            SampleDeliveryReport = false;

        }
    }
}

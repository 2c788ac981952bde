/*
 * Builds a credit-card payment report as text lines in the inherited ListBox1, for the period held
 * by the base report form. GetReport reads non-void card transactions and paid invoices in that
 * period. When the creditcardpayment setting is on, it lists captured sales, unsettled sales and
 * returns from the transaction rows, each with a count, an authorized total and a gratuity total.
 * It then lists invoice payments that have no transaction row, groups them by payment type and
 * subtracts each order's dcharge once. The ChShowList toggle switches per-row detail lines on and
 * off and rebuilds the whole report each time it changes.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Drawing;
using System.Windows.Forms;
using Common;


namespace NorraRo
{
    public class frmCreditReport : frmReport
    {
        /// <summary>
        /// Toggle button: when checked, each row gets its own detail line and the sections get
        /// column headers; when unchecked, only section counts and totals are written.
        /// </summary>
        protected System.Windows.Forms.CheckBox ChShowList; 
        /// <summary>
        /// Designer container; Dispose releases it only when disposing is true.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Each SetChildIndex call moves a control to index 0, so ChShowList, which is moved last,
        /// ends up in front of the inherited date buttons.
        /// </summary>
        private void InitializeComponent()
        {
            this.ChShowList = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // ChShowList
            // 
            this.ChShowList.Appearance = System.Windows.Forms.Appearance.Button;
            this.ChShowList.BackColor = System.Drawing.Color.Transparent;
            this.ChShowList.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.ChShowList.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.ChShowList.Location = new System.Drawing.Point(655, 527);
            this.ChShowList.Name = "ChShowList";
            this.ChShowList.Size = new System.Drawing.Size(157, 86);
            this.ChShowList.TabIndex = 169;
            this.ChShowList.Text = "Show List";
            this.ChShowList.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.ChShowList.UseVisualStyleBackColor = false;
            this.ChShowList.CheckedChanged += new System.EventHandler(this.ChShowList_CheckedChanged);
            // 
            // frmCreditReport
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1008, 733);
            this.Controls.Add(this.ChShowList);
            this.Name = "frmCreditReport";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Controls.SetChildIndex(this.btToday, 0);
            this.Controls.SetChildIndex(this.btPeriod, 0);
            this.Controls.SetChildIndex(this.ChShowList, 0);
            this.ResumeLayout(false);

        }
       
        /// <summary>
        /// Decrypts stored account numbers whenever CreditAPI is not 1.
        /// </summary>
        private TripleDES mydes = new TripleDES();
        /// <summary>
        /// Non-void credittransinfomps rows for the period. GetReport fills it, and
        /// getTerminalPayByInvoiceID also reads it, so it must be filled before the terminal
        /// section runs.
        /// </summary>
        private DataTable mydatatable = new DataTable();
        /// <summary>
        /// Paid invoice rows joined with their order's dcharge and ordertype, ordered by orderid.
        /// </summary>
        private DataTable Tremdatatable = new DataTable();

        public frmCreditReport()
        {
            InitializeComponent();
        }

        /// <summary>
        /// In a portrait layout (width less than height), the toggle is moved directly below
        /// btPrint with a 15 pixel gap. The base language pass then runs before setlang3.
        /// </summary>
        protected override void baseDataLoad()
        {
            if (CNN.WinFormWidth < CNN.WinFormHeight)
            {
                ChShowList.Left = btPrint.Left; 
                ChShowList.Top = btPrint.Top + btPrint.Height + 15;            
            }
            setLang();     
            setlang3();
        }

        /// <summary>
        /// The caption goes through CNN.funcLang so it follows the current language.
        /// </summary>
        private void setlang3()
        {
            ChShowList.Text = CNN.funcLang("Show List"); 
        }


        /// <summary>
        /// The language-refresh hook re-translates the toggle caption through setlang3.
        /// </summary>
        public override void setlang2()
        {
            setlang3();
        }

        /// <summary>
        /// The second print document reuses the PrintDocument1 page routine.
        /// </summary>
        protected override void PrintDocument2_PrintPage(Object sender,System.Drawing.Printing.PrintPageEventArgs e)
        {            
            PrintDocument1_PrintPage_1(sender, e);
        }

        /// <summary>
        /// The port-based second print path reuses the PrintDocument1 port routine.
        /// </summary>
        protected override void PrintDocument2a_PrintPage(string PrinterPort)
        {
            PrintDocument1a_PrintPage_1(PrinterPort);
        }

        /// <summary>
        /// Rebuilds the report from scratch. It writes the header, runs both queries, writes the
        /// transaction sections, then the terminal section and the summary lines. Every call,
        /// including the one from the toggle handler, queries the database again.
        /// </summary>
        protected override void GetReport()
        {
            string s, sql;
            MyDBC sqlconn;
            string strcardtype;

            string strAcct;

            double total;
            double Tip;
            double Tip2;
            double g;
            double k;
            double d;
            double d2;
            double d3;
            double d4;
            // u2, u, ua, d2 and d hold amount plus tip for payment types 1, 2, 4, 3 and 8; u4, u3,
            // ud, d3 and d4 hold only that type's tips.
            double u;
            double u2;
            double u3;
            double u4;
            double ua;
            double ud;

            DataView dt; int i,i2,i4,j;
            // jr4, jr, jr4q, totaldc and debitdc collect dcharge for payment types 1, 2, 4, 3 and
            // 8.
            double jr,jr4;
            double jr4q;

            double totaldc;
            double debitdc;

            // Pipe-delimited list of the orderids whose dcharge has already been counted.
            string sdrOrderId;
           

            // Cleared first so that a rebuild does not add to the previous report.
            ListBox1.Items.Clear();
            ListBox1.Items.Add(CNN.resname);
            ListBox1.Items.Add(" " + CNN.funcLang("Credit Payment Infomation Report"));
            // Without explicit time bounds the period is shown by date, using st after skipping
            // its first character. endDate is exclusive, so one day is subtracted from it: if
            // endDate is one day after startDate, one date line is written; otherwise a From/To
            // range ends on the day before endDate.
            if ((TIME_START == string.Empty) && (TIME_END == string.Empty))
            {
                if (startDate.Date == (endDate.AddDays(-1)).Date)
                    ListBox1.Items.Add("   " + CNN.funcLang("Date") + " " + st.Substring(1, 10));
                else
                    ListBox1.Items.Add("   " + CNN.funcLang("From") + " " + st.Substring(1, 10) + "  " + CNN.funcLang("To") + " " + (endDate.AddDays(-1)).Date.ToString("yyyy-MM-dd"));
            }
            else
            {
                // With time bounds, the st and et strings are shown with their single quotes
                // stripped.
                ListBox1.Items.Add("   " + CNN.funcLang("From") + " " + st.Replace("'", ""));
                ListBox1.Items.Add("   " + CNN.funcLang("To") + " " + et.Replace("'", ""));
            }
            ListBox1.Items.Add("");
            sqlconn = new MyDBC();
            // The range includes its start and excludes its end.
            sql = "SELECT   credittransinfomps.* FROM  credittransinfomps   where isvoid = 0 and   TimStamp>= " + st + " and TimStamp< " + et + "order by  InvoiceID";
            sqlconn.TableFill(sqlconn.Mysqlconn, sql, ref mydatatable);
            // When DefinePaymrntTypeDebitNewName is set, payment type 8 is left out of the invoice
            // query, which matches the type-8 summary line that is hidden further down.
            if (CNN.config("DefinePaymrntTypeDebitNewName").Length > 0)
                sql = "SELECT invoice.*,orders.dcharge,orders.ordertype FROM invoice,orders where orders.orderid=invoice.orderid and OpTag  =1 and voidflag=0 and paytime>=" + st + " and  paytime<" + et + " and (paymenttype >=1 and paymenttype <=4) order by orderid";
            else
                sql = "SELECT invoice.*,orders.dcharge,orders.ordertype FROM invoice,orders where orders.orderid=invoice.orderid and OpTag  =1 and voidflag=0 and paytime>=" + st + " and  paytime<" + et + " and ((paymenttype >=1 and paymenttype <=4) ||  paymenttype =8 ) order by orderid";


            sqlconn.TableFill(sqlconn.Mysqlconn, sql, ref Tremdatatable);
            // The connection is closed and disposed once both tables are filled; later steps only
            // read the in-memory tables.
            sqlconn.Mysqlconn.Close();
            sqlconn.Mysqlconn.Dispose();
            sqlconn = null;
            // With no rows in either table, only the header lines remain.
            if ((mydatatable.Rows.Count == 0) && (Tremdatatable.Rows.Count == 0))
                return;


            total = 0;
            Tip2 = 0;
            i = 0;
            Tip = 0;
            i2 = 0;
            // The three transaction sections appear only when the setting is on and transaction
            // rows exist. Each section builds a fresh DataView, so the filters do not stack.
            if (CNN.boolConfig("creditcardpayment") && (mydatatable.Rows.Count>0))
            {
                ListBox1.Items.Add(CNN.funcLang("Post Sale(Captured)"));
                dt = new DataView(mydatatable);
                // With CreditAPI 1, a posted sale is a captured, non-void Sale or PreAuthCapture
                // row; otherwise every PreAuthCapture row counts.
                if (CNN.CreditAPI == 1)
                    dt.RowFilter = " IsCaptured = 1 and isVoid =0 and (  TranCode ='Sale'   or trancode = 'PreAuthCapture')";
                else
                    dt.RowFilter = "trancode = 'PreAuthCapture'";
                if ((dt.Count > 0) && ChShowList.Checked)
                {
                    s = CNN.funcLang("Invoice# Date Sale Total Tip CardType Acct#");
                    ListBox1.Items.Add(s);
                    if (CNN.boolConfig("AuthCodeTimeInCreditReport"))
                    {
                        s = CNN.funcLang("[  Time    AuthCode   MachineSN ]");
                        ListBox1.Items.Add(s);
                    }
                }
                for (j = 0; j <= dt.Count - 1; j++)
                {
                    DataRowView dr2 = dt[j];
                    // Here Tip holds the purchase amount, g the gratuity and k the authorized
                    // amount.
                    Tip = Convert.ToDouble(dr2["AmountPurchase"]);

                    // A gratuity that fails to convert, such as a database null, counts as zero.
                    try { g = Convert.ToDouble(dr2["AmountGratuity"]); }
                    catch (Exception)
                    {
                        g = 0;
                    }
                    // If the authorized amount fails to convert, it is rebuilt from purchase plus
                    // gratuity. Example: purchase 20.00, gratuity 3.00 and a null authorize give k
                    // = 23.00, which is what total adds.
                    try { k = Convert.ToDouble(dr2["AmountAuthorize"]); }
                    catch
                    { k = Tip + g; }
                    strcardtype = dr2["CardType"].ToString();
                    strAcct = Convert.ToString(dr2["AcctNo"]).Trim();
                    // Outside CreditAPI 1, the stored account number is decrypted and cut to its
                    // last four characters.
                    if (!(CNN.CreditAPI == 1))
                    {
                        strAcct =  mydes.Decrypt(strAcct);
                        strAcct = strAcct.Substring(strAcct.Length - 4);
                    }
                    if (ChShowList.Checked)
                    {
                        // The date column drops the first five characters of the short date
                        // string; amounts are padded to width 7 and the card type to width 6.
                        s = dr2["InvoiceID"].ToString() + " " + Convert.ToDateTime(dr2["TimStamp"]).ToShortDateString().Substring(5) + " " + Globals.rdstr(Globals.rdm(Tip), 7) + " " + Globals.rdstr(Globals.rdm(k), 7) + " " + Globals.rdstr(Globals.rdm(g), 7) + " " + Globals.rdstr(strcardtype, 6) + " " + strAcct;
                        ListBox1.Items.Add(s);
                        if (CNN.boolConfig("AuthCodeTimeInCreditReport"))
                        {
                            s = "[ " + Convert.ToDateTime(dr2["TimStamp"]).ToString("HH:mm:ss") + "  " + Globals.rdstr(dr2["AuthCode"].ToString(), 7) + "  " + Globals.rdstr(dr2["host"].ToString(), 7) + " ] ";
                            ListBox1.Items.Add(s);
                        }
                    }
                    // Only gratuities above 0.005 count toward the tip count and tip total.
                    if (g > 0.005)
                    {
                        i2 = i2 + 1;
                        Tip2 = Tip2 + g;
                    }
                    i = i + 1;
                    total = total + k;
                }
                // i counts every row in the section and total sums k; i2 and Tip2 cover only rows
                // that have a gratuity.
                ListBox1.Items.Add(CNN.funcLang("Posted Sale Total") + ":" + i + "  $" + Globals.rdm(total).Trim());
                ListBox1.Items.Add(CNN.funcLang("Tip total") + ":        " + i2 + "  $" + Globals.rdm(Tip2).Trim());
                ListBox1.Items.Add("");
                // Reset here so the next section's totals start from zero; the counters are reset
                // at the start of each section.
                total = 0;
                Tip2 = 0;

                ListBox1.Items.Add(CNN.funcLang("Sale but not Settle"));
                dt = new DataView(mydatatable);
                // Unsettled sales are uncaptured, non-void Sale rows with CreditAPI 1, and PreAuth
                // rows otherwise.
                if (CNN.CreditAPI == 1)
                    dt.RowFilter = "IsCaptured = 0 and isVoid =0 and TranCode ='Sale'";
                else
                    dt.RowFilter = "trancode = 'PreAuth'";
                i = 0;
                if ((dt.Count > 0)&&ChShowList.Checked)
                {
                    s = CNN.funcLang("Invoice# Sale Total Tip CardType Acct# Date");
                    ListBox1.Items.Add(s);
                }
                Tip = 0;
                i2 = 0;
                for (j = 0; j <= dt.Count - 1; j++)
                {
                    DataRowView dr2 = dt[j];
                    Tip = Convert.ToDouble(dr2["AmountPurchase"]);

                    try { g = Convert.ToDouble(dr2["AmountGratuity"]); }
                    catch (Exception)
                    {
                        g = 0;
                    }
                    try { k = Convert.ToDouble(dr2["AmountAuthorize"]); }
                    catch
                    { k = Tip + g; }

                    strcardtype = dr2["CardType"].ToString();
                    strAcct = Convert.ToString(dr2["AcctNo"]).Trim();
                    if (!(CNN.CreditAPI == 1))
                    {
                        strAcct = mydes.Decrypt(strAcct);
                        strAcct = strAcct.Substring(strAcct.Length - 4);
                    }
                    if (ChShowList.Checked)
                    {
                        // Same row layout as the posted section, except that the date moves to the
                        // end.
                        s = dr2["InvoiceID"].ToString() + " " + Globals.rdstr(Globals.rdm(Tip), 7) + " " + Globals.rdstr(Globals.rdm(k), 7) + " " + Globals.rdstr(Globals.rdm(g), 7) + " " + Globals.rdstr(strcardtype, 6) + " " + strAcct + " " + Convert.ToDateTime(dr2["TimStamp"]).ToShortDateString().Substring(5);
                        ListBox1.Items.Add(s);
                    }
                    if (g > 0.005)
                    {
                        i2 = i2 + 1;
                        Tip2 = Tip2 + g;
                    }
                    i = i + 1;
                    total = total + k;

                   
                }
                ListBox1.Items.Add(CNN.funcLang("Sale Total(NOT Settle)") + ":" + i + "  $" + Globals.rdm(total).Trim());
                ListBox1.Items.Add(CNN.funcLang("Tip total") + ":        " + i2 + "  $" + Globals.rdm(Tip2).Trim());
                ListBox1.Items.Add("");
                ListBox1.Items.Add("");
                total = 0;
                Tip2 = 0;

                // Returns use the same per-row arithmetic, so the return total is the sum of
                // authorized amounts as stored, with no sign change.
                ListBox1.Items.Add("Return information");
                dt = new DataView(mydatatable);
                if (CNN.CreditAPI == 1)
                    dt.RowFilter = " isVoid =0 and TranCode = 'Return'";
                else
                    dt.RowFilter = "trancode = 'Return'";
                i = 0;
                if ((dt.Count > 0) && ChShowList.Checked)
                {
                    s = CNN.funcLang("Invoice# Sale Total Tip CardType Acct# Date");
                    ListBox1.Items.Add(s);
                }
                Tip = 0;
                i2 = 0;
                for (j = 0; j <= dt.Count - 1; j++)
                {
                    DataRowView dr2 = dt[j];
                    Tip = Convert.ToDouble(dr2["AmountPurchase"]);

                    try { g = Convert.ToDouble(dr2["AmountGratuity"]); }
                    catch (Exception)
                    {
                        g = 0;
                    }
                    try { k = Convert.ToDouble(dr2["AmountAuthorize"]); }
                    catch
                    { k = Tip + g; }

                    strcardtype = dr2["CardType"].ToString();
                    strAcct = Convert.ToString(dr2["AcctNo"]).Trim();
                    if (!(CNN.CreditAPI == 1))
                    {
                        strAcct = mydes.Decrypt(strAcct);
                        strAcct = strAcct.Substring(strAcct.Length - 4);
                    }
                    if (ChShowList.Checked)
                    {
                        s = dr2["InvoiceID"].ToString() + " " + Globals.rdstr(Globals.rdm(Tip), 7) + " " + Globals.rdstr(Globals.rdm(k), 7) + " " + Globals.rdstr(Globals.rdm(g), 7) + " " + Globals.rdstr(strcardtype, 6) + " " + strAcct + " " + Convert.ToDateTime(dr2["TimStamp"]).ToShortDateString().Substring(5);
                        ListBox1.Items.Add(s);
                    }
                    if (g > 0.005)
                    {
                        i2 = i2 + 1;
                        Tip2 = Tip2 + g;
                    }
                    i = i + 1;
                    total = total + k;

                   
                }
                ListBox1.Items.Add(CNN.funcLang("Return Total") + ":" + i + "  $" + Globals.rdm(total).Trim());
                ListBox1.Items.Add(CNN.funcLang("Tip total") + ":        " + i2 + "  $" + Globals.rdm(Tip2).Trim());

                ListBox1.Items.Add("");

            }
            // The terminal section runs whether or not the transaction sections did; from here
            // total and Tip2 track invoice amounts and tips.
            total = 0;
            Tip2 = 0;
            
            u = 0;
            u2 = 0;
            u3 = 0;
            u4 = 0;
            ua = 0;
            ud = 0;
            d = 0;
            d2 = 0;
            d3 = 0;
            d4 = 0;

            jr = 0;	
            jr4 = 0;
            jr4q = 0;
            totaldc = 0;
            debitdc = 0;

            // The list starts with a pipe so that every stored id is wrapped in pipes. Searching
            // for |id| then cannot match part of a longer id: 12 is not found inside |123|.
            sdrOrderId = "|";
            ListBox1.Items.Add("Terminal Credit Pay");
            dt = new DataView(Tremdatatable);
            i = 0;
            if ((dt.Count > 0) && ChShowList.Checked)
            {
                s = CNN.funcLang("Invoice# Sale Total    Tip CardType Date");
                ListBox1.Items.Add(s);
            }

            
            i2 = 0;
            for (j = 0; j <= dt.Count - 1; j++)
            {
                DataRowView dr2 = dt[j];
                int invoice = Convert.ToInt32(dr2["InvoiceId"]);
                // An invoice is listed here only when no transaction row carries its InvoiceID, so
                // payments already reported above are not listed again.
                if (getTerminalPayByInvoiceID(invoice))
                {
                    Tip = Convert.ToDouble(dr2["tip"]);
                    k = Convert.ToDouble(dr2["Amount"]);
                    // The card label comes from CNN.hashpayment, keyed by paymenttype.
                    strcardtype = CNN.hashpayment[Convert.ToInt32(dr2["paymenttype"])];

                    // The per-type buckets fill only when the setting is off; when it is on, the
                    // type lines below stay empty, but the counts and totals still accumulate.
                    if (CNN.boolConfig("creditcardpayment") == false)
                    {

                        switch (Convert.ToInt32(dr2["paymenttype"]))
                        {
                            case (1):
                                u2 = u2 + k + Tip;
                                u4 = u4 + Tip;
                                // For ordertype 0, each orderid's dcharge is added once. The id
                                // list is shared by all types, so an order paid with two types has
                                // its dcharge counted under whichever type comes first in row
                                // order.
                                if ((Convert.ToInt32(dr2["ordertype"]) == 0) && sdrOrderId.IndexOf("|" + dr2["orderid"].ToString().Trim() + "|") == -1)
                                {
                                    sdrOrderId = sdrOrderId + dr2["orderid"].ToString().Trim() + "|";
                                    jr4 = jr4 + Convert.ToDouble(dr2["dcharge"]);
                                }
                                break;
                            case (2):
                                u = u + k + Tip;
                                u3 = u3 + Tip;
                                if ((Convert.ToInt32(dr2["ordertype"]) == 0) && sdrOrderId.IndexOf("|" + dr2["orderid"].ToString().Trim() + "|") == -1)
                                {
                                    sdrOrderId = sdrOrderId + dr2["orderid"].ToString().Trim() + "|";
                                    jr = jr + Convert.ToDouble(dr2["dcharge"]);
                                }
                                break;
                            case (4):
                                ua = ua + k + Tip;
                                ud = ud + Tip;
                                if ((Convert.ToInt32(dr2["ordertype"]) == 0) && sdrOrderId.IndexOf("|" + dr2["orderid"].ToString().Trim() + "|") == -1)
                                {
                                    sdrOrderId = sdrOrderId + dr2["orderid"].ToString().Trim() + "|";
                                    jr4q = jr4q + Convert.ToDouble(dr2["dcharge"]);
                                }
                                break;
                            case (3):
                                d2 = d2 + k + Tip;
                                d3 = d3 + Tip;
                                if ((Convert.ToInt32(dr2["ordertype"]) == 0) && sdrOrderId.IndexOf("|" + dr2["orderid"].ToString().Trim() + "|") == -1)
                                {
                                    sdrOrderId = sdrOrderId + dr2["orderid"].ToString().Trim() + "|";
                                    totaldc = totaldc + Convert.ToDouble(dr2["dcharge"]);
                                }
                                break;
                            case (8):
                                d = d + k + Tip;
                                d4 = d4 + Tip;
                                if ((Convert.ToInt32(dr2["ordertype"]) == 0) && sdrOrderId.IndexOf("|" + dr2["orderid"].ToString().Trim() + "|") == -1)
                                {
                                    sdrOrderId = sdrOrderId + dr2["orderid"].ToString().Trim() + "|";
                                    debitdc = debitdc + Convert.ToDouble(dr2["dcharge"]);
                                }
                                break;
                        }

                    }

                    if (ChShowList.Checked)
                    {
                        s = Globals.rdstr(dr2["InvoiceID"].ToString(), 9) + " " + Globals.rdstr("$" + Globals.rdm(k).Trim(), 10) + " " + Globals.rdstr("$" + Globals.rdm(Tip).Trim(), 10) + " " + Globals.rdstr(strcardtype, 6) + "  " + Convert.ToDateTime(dr2["paytime"]).ToShortDateString().Substring(5);
                        ListBox1.Items.Add(s);
                    }
                    // Here Tip is the invoice tip itself, and total sums Amount without the tip.
                    if (Tip > 0.005)
                    {
                        i2 = i2 + 1;
                        Tip2 = Tip2 + Tip;
                    }
                    i = i + 1;
                    total = total + k;
                }
            }
           

            ListBox1.Items.Add("");

            // Width of the label column in the per-type summary lines.
            i4 = 8; //5+3;            
            // Each line shows amount plus tip, that amount minus the type's dcharge, and the tip;
            // a type is printed only above 0.001.
            if (u2 > 0.001)
            {
                ListBox1.Items.Add(Globals.rdstr("Visa: ", i4) + Globals.rdstr(Globals.StringFormat(u2, "$0.00"), 8) + "  " + Globals.rdstr(Globals.StringFormat(u2 - jr4, "$0.00"), 8) + "  " + Globals.rdstr(Globals.StringFormat(u4, "$0.00"), 8));
            }
            if (u > 0.001)
            {
                ListBox1.Items.Add(Globals.rdstr("Master: ", i4) + Globals.rdstr(Globals.StringFormat(u, "$0.00"), 8) + "  " + Globals.rdstr(Globals.StringFormat(u - jr, "$0.00"), 8) + "  " + Globals.rdstr(Globals.StringFormat(u3, "$0.00"), 8));
            }
            if (ua > 0.001)
            {
                ListBox1.Items.Add(Globals.rdstr("Discover: ", i4) + Globals.rdstr(Globals.StringFormat(ua, "$0.00"), 8) + "  " + Globals.rdstr(Globals.StringFormat(ua - jr4q, "$0.00"), 8) + "  " + Globals.rdstr(Globals.StringFormat(ud, "$0.00"), 8));
            }
            if (d2 > 0.001    )
            {
                ListBox1.Items.Add(Globals.rdstr("Am Ex: ", i4) + Globals.rdstr(Globals.StringFormat(d2, "$0.00"), 8) + "  " + Globals.rdstr(Globals.StringFormat(d2 - totaldc, "$0.00"), 8) + "  " + Globals.rdstr(Globals.StringFormat(d3, "$0.00"), 8)); 
            }
            // The type-8 line is hidden when DefinePaymrntTypeDebitNewName is set.
            if (d > 0.001 && CNN.config("DefinePaymrntTypeDebitNewName").Length == 0)
            {
                ListBox1.Items.Add(Globals.rdstr("A/Debit: ", i4) + Globals.rdstr(Globals.StringFormat(d, "$0.00"), 8) + "  " + Globals.rdstr(Globals.StringFormat(d - debitdc, "$0.00"), 8) + "  " + Globals.rdstr(Globals.StringFormat(d4, "$0.00"), 8)); 

            }
            ListBox1.Items.Add("");
            // Example: total 100.00, Tip2 15.00 and dcharges of 5.00 print 115.00, 110.00 and
            // 15.00. The line is skipped when no terminal tips were recorded.
            if (Tip2 > 0)
                ListBox1.Items.Add(CNN.funcLang("Credit Total") + ":" + Globals.rdstr(Globals.StringFormat(total + Tip2, "$0.00"), 8) + "  " + Globals.rdstr(Globals.StringFormat(total + Tip2 - jr4 - jr - jr4q - totaldc - debitdc, "$0.00"), 8) + "  " + Globals.rdstr(Globals.StringFormat(Tip2, "$0.00"), 8));

            ListBox1.Items.Add("");
            // These counts cover only the terminal section's rows.
            ListBox1.Items.Add(CNN.funcLang("Count") + " items:" + i);
            ListBox1.Items.Add("Total(No Tip):$" + Globals.rdm(total).Trim());
            ListBox1.Items.Add(CNN.funcLang("Tip:") + "   items:" + i2 + "  Total:$" + Globals.rdm(Tip2).Trim());
            ListBox1.Items.Add("");

        }

        private void ChShowList_CheckedChanged(object sender, System.EventArgs e)
        {
            // White marks the detail view as on; the whole report is then rebuilt, including both
            // queries.
            ChShowList.BackColor = ChShowList.Checked ? Color.White : Color.BurlyWood;
            GetReport();
        }


        /// <summary>
        /// 根据InvoiceID检查invoide是否出现过terminal支付记录
        /// </summary>
        private bool getTerminalPayByInvoiceID(int vInvoiceID)
        {
            // Returns true only when no transaction row has this InvoiceID. Because the table
            // holds only non-void rows of the period, a voided transaction does not block its
            // invoice.
            DataRow[] drs = mydatatable.Select("InvoiceID=" + vInvoiceID);
            if (drs.Length != 0)
            {
                return false;
            }
            return true;
        }
    }
}

/*
 * Builds a plain-text sales report grouped by order type into the inherited ListBox1. It reads the
 * orders, order detail and invoice tables, or their history tables when isHistory is set.
 * GetReport drives the whole report: it clears the list, then writes a header and one line per
 * order type from a single grouped query. It goes on to add grand totals, a paid/unpaid breakdown
 * and configured category totals. It then calls ReportBySection and ReportFreeDish, or prints one
 * summary line, followed by the hourly part, ReportBySection2019 with ReportByMenuCatagoryID, and
 * the per-order lists. Every query uses the inherited quoted bounds st and et, and CNN supplies
 * configuration flags, translated text and lookup tables. Each of the four toggle buttons rebuilds
 * the full report when it changes, and oldStyle lets the first GetReport call go through
 * ChListOrder's handler.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using System.Data;
using System.Drawing;
using System.Transactions;
using Common;
using NorraRo.Properties;

namespace NorraRo
{
    /// <summary>
    /// Sales report by order type. It shows net sale, tax, delivery fee, discount and tips,
    /// followed by optional paid/unpaid, hourly, section, category and free-dish parts. isHistory
    /// switches every query to the archive tables.
    /// </summary>
    public class frmOrderTypeReport : frmReport
    {
        /// <summary>
        /// Adds the paid and unpaid per-order lists at the end of the report when checked.
        /// GetReport may also check it on its own on the first run.
        /// </summary>
        protected CheckBox ChListOrder;
        /// <summary>
        /// When checked, delivery fees stay in the totals, the paid amounts, the hourly sums and
        /// the unpaid per-order amounts. When unchecked, they are zeroed or subtracted in each of
        /// those places.
        /// </summary>
        protected CheckBox chIncDcharge;
        /// <summary>
        /// When checked, appends one line per whole hour of the range, each showing order amount
        /// plus invoice tips for that hour.
        /// </summary>
        protected CheckBox ChOrderReport;
        /// <summary>
        /// Switches the last column of the per-type lines between the tax amount (checked) and the
        /// share of net sale in percent (unchecked).
        /// </summary>
        protected CheckBox chTax;
        /// <summary>
        /// Disposes the designer container first and then lets the base form release its own
        /// resources. A false argument skips the container.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Stays null here because InitializeComponent never creates it, so the null check in
        /// Dispose is what keeps Dispose from failing.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Creates the four toggles as button-style check boxes at fixed landscape positions and
        /// wires each CheckedChanged to a handler that calls GetReport. Because the handlers are
        /// wired here, any later code that changes Checked also rebuilds the report. The
        /// SetChildIndex calls move the base buttons and the toggles to the front of the z-order.
        /// </summary>
        private void InitializeComponent()
        {
            this.ChListOrder = new System.Windows.Forms.CheckBox();
            this.chIncDcharge = new System.Windows.Forms.CheckBox();
            this.ChOrderReport = new System.Windows.Forms.CheckBox();
            this.chTax = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // ChListOrder
            // 
            this.ChListOrder.Appearance = System.Windows.Forms.Appearance.Button;
            this.ChListOrder.BackColor = System.Drawing.Color.Transparent;
            this.ChListOrder.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.ChListOrder.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.ChListOrder.Location = new System.Drawing.Point(657, 432);
            this.ChListOrder.Name = "ChListOrder";
            this.ChListOrder.Size = new System.Drawing.Size(157, 86);
            this.ChListOrder.TabIndex = 167;
            this.ChListOrder.Text = "List Order";
            this.ChListOrder.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.ChListOrder.UseVisualStyleBackColor = false;
            this.ChListOrder.CheckedChanged += new System.EventHandler(this.ChListOrder_CheckedChanged);
            // 
            // chIncDcharge
            // 
            this.chIncDcharge.Appearance = System.Windows.Forms.Appearance.Button;
            this.chIncDcharge.BackColor = System.Drawing.Color.Transparent;
            this.chIncDcharge.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.chIncDcharge.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.chIncDcharge.Location = new System.Drawing.Point(837, 432);
            this.chIncDcharge.Name = "chIncDcharge";
            this.chIncDcharge.Size = new System.Drawing.Size(157, 86);
            this.chIncDcharge.TabIndex = 168;
            this.chIncDcharge.Text = "Include Delivery charge";
            this.chIncDcharge.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.chIncDcharge.UseVisualStyleBackColor = false;
            this.chIncDcharge.CheckedChanged += new System.EventHandler(this.chIncDcharge_CheckedChanged);
            // 
            // ChOrderReport
            // 
            this.ChOrderReport.Appearance = System.Windows.Forms.Appearance.Button;
            this.ChOrderReport.BackColor = System.Drawing.Color.Transparent;
            this.ChOrderReport.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.ChOrderReport.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.ChOrderReport.Location = new System.Drawing.Point(478, 432);
            this.ChOrderReport.Name = "ChOrderReport";
            this.ChOrderReport.Size = new System.Drawing.Size(157, 86);
            this.ChOrderReport.TabIndex = 169;
            this.ChOrderReport.Text = "Hours Report";
            this.ChOrderReport.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.ChOrderReport.UseVisualStyleBackColor = false;
            this.ChOrderReport.CheckedChanged += new System.EventHandler(this.ChOrderReport_CheckedChanged);
            // 
            // chTax
            // 
            this.chTax.Appearance = System.Windows.Forms.Appearance.Button;
            this.chTax.BackColor = System.Drawing.Color.Transparent;
            this.chTax.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.chTax.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.chTax.Location = new System.Drawing.Point(657, 528);
            this.chTax.Name = "chTax";
            this.chTax.Size = new System.Drawing.Size(157, 86);
            this.chTax.TabIndex = 170;
            this.chTax.Text = "PERCENT      <==>  TAX";
            this.chTax.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.chTax.UseVisualStyleBackColor = false;
            this.chTax.CheckedChanged += new System.EventHandler(this.chTax_CheckedChanged);
            // 
            // frmOrderTypeReport
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1008, 733);
            this.Controls.Add(this.chTax);
            this.Controls.Add(this.ChOrderReport);
            this.Controls.Add(this.chIncDcharge);
            this.Controls.Add(this.ChListOrder);
            this.Name = "frmOrderTypeReport";
            this.Controls.SetChildIndex(this.BtLang, 0);
            this.Controls.SetChildIndex(this.btToday, 0);
            this.Controls.SetChildIndex(this.btPeriod, 0);
            this.Controls.SetChildIndex(this.ChListOrder, 0);
            this.Controls.SetChildIndex(this.chIncDcharge, 0);
            this.Controls.SetChildIndex(this.ChOrderReport, 0);
            this.Controls.SetChildIndex(this.chTax, 0);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// InitializeComponent has to run before anything touches the toggles, because baseDataLoad
        /// and setlang3 read and write their properties.
        /// </summary>
        public frmOrderTypeReport()
            : base()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Repositions the toggles only when the form is taller than it is wide, and then applies
        /// translated labels. Landscape forms keep the designer coordinates.
        /// </summary>
        protected override void baseDataLoad()
        {
            // In portrait layouts the four toggles stack under the print button, 15 px apart, in
            // this order.
            if (CNN.WinFormWidth < CNN.WinFormHeight)
            {

                // All four toggles share the print button's left edge, so they line up in one
                // column.
                chTax.Left = btPrint.Left;
                ChListOrder.Left = btPrint.Left;
                chIncDcharge.Left = btPrint.Left;

                ChOrderReport.Left = btPrint.Left;


                // Each Top depends on the control placed before it, so these assignments must keep
                // this order. With btPrint at Top 100 and Height 50, chTax lands at 165 and
                // ChListOrder, 86 px tall, at 266.
                chTax.Top = btPrint.Top + btPrint.Height + 15;
                ChListOrder.Top = chTax.Top + chTax.Height + 15;
                ChOrderReport.Top = ChListOrder.Top + ChListOrder.Height + 15;

                chIncDcharge.Top = ChOrderReport.Top + ChOrderReport.Height + 15;
            }

            // Labels are set after the layout, so translated text replaces the designer defaults.
            setLang();
            // Runs after the inherited setLang so these four labels are not overwritten by it.
            setlang3();
        }
        /// <summary>
        /// Looks up each label through CNN.funcLang. The delivery label is built from two separate
        /// phrases joined by one space, so each phrase needs its own translation row.
        /// </summary>
        private void setlang3()
        {
            ChListOrder.Text = CNN.funcLang("Show List");
            chIncDcharge.Text = CNN.funcLang("Include") + " " + CNN.funcLang("Delivery Fee");
            ChOrderReport.Text = CNN.funcLang("Hours Order Report");
            // The lookup key keeps the designer text with its inner spaces, so a translation row
            // must match that exact spacing.
            chTax.Text = CNN.funcLang("PERCENT      <==>  TAX");
        }
        /// <summary>
        /// Called when the language changes so these toggle labels follow the new language.
        /// </summary>
        public override void setlang2()
        {
            // Only the toggle labels are refreshed here; the report text already in ListBox1 keeps
            // its old language until GetReport runs again.
            setlang3();
        }
        /// <summary>
        /// Set once by GetReport so that forcing the order list on happens only on the first report
        /// of this form instance.
        /// </summary>
        private bool oldStyle = false;

        /// <summary>
        /// Rebuilds ListBox1 from scratch on every call. It queries the database each time, so
        /// every toggle click costs the full set of queries again.
        /// </summary>
        protected override void GetReport()
        {
            // On the first call with either config flag set, this only sets oldStyle and checks
            // ChListOrder. Setting Checked raises CheckedChanged only when the value actually
            // changes. Its handler calls GetReport again, and that nested call takes the else
            // branch because oldStyle is now true. oldStyle is never cleared, so every later call
            // builds the report directly.
            if ((CNN.boolConfig("ShowOrderListAndNoSectionInEmpReport") || CNN.boolConfig("UseOldStyleForAllReport")) && !oldStyle)
            {
                // oldStyle must be set before Checked. If it were set afterwards, the nested call
                // from the handler would enter this branch again, set nothing new and return with
                // no report built.
                oldStyle = true;
                // If ChListOrder is already checked, no CheckedChanged is raised, and this call
                // leaves ListBox1 as it was.
                ChListOrder.Checked = true;
            }
            else
            {
                // Clearing first matters because each toggle click calls GetReport again; without
                // it, each rebuild would append a second copy of the report.
                ListBox1.Items.Clear();
                // The first two lines are CNN.resname and the translated report title, framed by
                // asterisks.
                ListBox1.Items.Add(CNN.resname);
                ListBox1.Items.Add("*** " + CNN.funcLang("TOTAL SALE REPORT BY ORDER TYPE") + " ***");
                // Date-only mode applies only when both TIME_START and TIME_END are empty. If
                // either one holds text, the custom From/To lines are printed instead.
                if (TIME_START == string.Empty && TIME_END == string.Empty)
                {
                    // The end bound is exclusive, so one day back is the last day shown. st is
                    // quoted; Substring(1, 10) skips the quote and takes the yyyy-MM-dd part.
                    if (startDate.Date == endDate.AddDays(-1).Date)
                    {
                        ListBox1.Items.Add("   " + CNN.funcLang("Date") + " " + st.Substring(1, 10));
                    }
                    else
                    {
                        // The "To" date comes from endDate minus one day, not from et, so it names
                        // the last full day the report covers.
                        ListBox1.Items.Add("   " + CNN.funcLang("From") + " " + st.Substring(1, 10) + "  " + CNN.funcLang("To") + " " + endDate.AddDays(-1).Date.ToString("yyyy-MM-dd"));
                    }
                }
                else
                {
                    // A custom time range prints both bounds with their quotes removed.
                    ListBox1.Items.Add("   " + CNN.funcLang("From") + " " + st.Replace("'", ""));
                    ListBox1.Items.Add("   " + CNN.funcLang("To") + " " + et.Replace("'", ""));
                }
                // A blank line separates the header from the figures, and it is also the last line
                // when no orders match.
                ListBox1.Items.Add("");

                // This single MyDBC instance serves every query run directly in GetReport. The
                // helper methods create and close their own instances.
                MyDBC mdc = new MyDBC();
                string sql;



                // Both bounds are half-open, Timstamp >= st and < et. endDate is therefore the day
                // after the last reported day.
                sql = "select sum(Subtotal) as sumAmount, sum(Tax) as sumTax, sum(dcharge) as sumdcharge,sum(discount) as sumDisc,count(*) as items,ordertype from  orders where    Timstamp>= " + st + " and  Timstamp< " + et + " group by ordertype  ";
                // Each query in this file has an archive twin: isHistory replaces the whole
                // statement with the same text run against the history table.
                if (isHistory ) sql = "select sum(Subtotal) as sumAmount, sum(Tax) as sumTax, sum(dcharge) as sumdcharge,sum(discount) as sumDisc,count(*) as items,ordertype from  ordershistory where    Timstamp>= " + st + " and  Timstamp< " + et + " group by ordertype  ";

                DataTable dtable = new DataTable();
                // dtable holds one row per distinct ordertype. Its row order drives both the
                // per-type lines and the grouping of the order lists further down.
                mdc.TableFill(mdc.Mysqlconn, sql, ref dtable);
                double tips = 0;
                if (!CNN.boolConfig("OrderReportNoTip"))
                {
                    // Tips are matched by invoice pay time, not order time. Only rows with optag=1
                    // that are not voided count. tips stays 0 when OrderReportNoTip is set.
                    sql = "select sum(tip) as tips from invoice  where optag=1 and voidflag <>1 and paytime >= " + st + " and  paytime< " + et + " ";
                    if (isHistory ) sql = "select sum(tip) as tips from invoiceHistory where optag=1 and voidflag <>1 and paytime >= " + st + " and  paytime< " + et + " ";
                    // readfill writes the single summed value into tips by reference. When
                    // OrderReportNoTip is set, tips keeps its initial 0.
                    mdc.readfill(mdc.Mysqlconn, ref tips, sql);
                }


                // With no orders in range, the report ends after the header lines.
                if (dtable.Rows.Count == 0) return;
                // These running totals cover every order type together. items counts orders,
                // because the query uses count(*) and not dish quantities.
                int items = 0;
                double sumAmount = 0, sumTax = 0, sumDisc = 0;
                double sumdcharge = 0;
                // The same chTax flag picks the row format in the loop below, so the header and
                // the rows always agree.
                if (chTax.Checked)
                {
                    ListBox1.Items.Add("       " + CNN.funcLang("(items) ORDER AMOUNT   TAX"));
                }
                else
                {
                    ListBox1.Items.Add("       " + CNN.funcLang("(items) ORDER AMOUNT PERCENT"));
                }
                ListBox1.Items.Add("               ------------");

                // A first pass builds the totals so the second pass can show each order type as a
                // share of net sale.
                for (int j = 0; j < dtable.Rows.Count; j++)
                {
                    sumAmount += Convert.ToDouble(dtable.Rows[j]["sumAmount"]);
                    sumTax += Convert.ToDouble(dtable.Rows[j]["sumTax"]);
                    sumDisc += Convert.ToDouble(dtable.Rows[j]["sumDisc"]);
                    sumdcharge += Convert.ToDouble(dtable.Rows[j]["sumdcharge"]);
                    // Two order types with 3 and 5 orders give items = 8. Only the single-section
                    // summary line uses this count later.
                    items += Convert.ToInt32(dtable.Rows[j]["items"]);
                }
                for (int j = 0; j < dtable.Rows.Count; j++)
                {



                    // OrdertypeName maps the numeric type to its display text. The name is trimmed
                    // here before its width is measured.
                    string orderTypeName = CNN.OrdertypeName(Convert.ToInt32(dtable.Rows[j]["ordertype"])).Trim();
                    // Order type names can carry a second and third language, split by
                    // ThirdLanguageSeparator. LangStatus 3 keeps the text after the first
                    // separator and 1 keeps the text before it. Only one character is skipped past
                    // the index, so the separator is taken as a single character.
                    if (CNN.Lang3 && CNN.LangStatus == 3)
                    {
                        int ind = orderTypeName.IndexOf(CNN.config("ThirdLanguageSeparator"));
                        // With separator "/" and a name "A/B", LangStatus 3 leaves "B" and
                        // LangStatus 1 leaves "A". A name without the separator stays unchanged.
                        if (ind != -1) orderTypeName = orderTypeName.Substring(ind + 1);
                    }
                    if (CNN.Lang3 && CNN.LangStatus == 1)
                    {
                        int ind = orderTypeName.IndexOf(CNN.config("ThirdLanguageSeparator"));
                        if (ind != -1) orderTypeName = orderTypeName.Substring(0, ind);
                    }
                    if (chTax.Checked)
                    {

                        // The name column is width 10 minus Globals.ChineseNum of the name,
                        // followed by the order count in parentheses in a width of 9. The net
                        // amount and the tax follow.
                        ListBox1.Items.Add(
                            Globals.rdstr(orderTypeName, 10 - Globals.ChineseNum(orderTypeName))
                             + Globals.rdstr("(" + Convert.ToInt32(dtable.Rows[j]["items"]) + ")", 9)
                             + Globals.rdm(Convert.ToDouble(dtable.Rows[j]["sumAmount"])) + " "
                             + Globals.rdm(Convert.ToDouble(dtable.Rows[j]["sumTax"]))
                            )
                       ;
                    }
                    else
                    {

                        // Share of net sale. An order type with 250 out of a 1000 net sale shows
                        // 25%.
                        ListBox1.Items.Add(
                            Globals.rdstr(orderTypeName, 10 - Globals.ChineseNum(orderTypeName))
                             + Globals.rdstr("(" + Convert.ToInt32(dtable.Rows[j]["items"]) + ")", 9)
                             + Globals.rdm(Convert.ToDouble(dtable.Rows[j]["sumAmount"])) + " "
                             + Globals.rdm(Convert.ToDouble(dtable.Rows[j]["sumAmount"]) * 100 / sumAmount) + "%"
                            )
                       ;
                    }
                }


                // This rule closes the per-type block before the overall totals.
                ListBox1.Items.Add("               ------------");

                // Label width is 19 in English and 16 otherwise, so the amounts line up under the
                // totals above.
                ListBox1.Items.Add(Globals.rdstr(CNN.funcLang("Net Sale:"), (CNN.enLang ? 19 : 16)) + Globals.rdm(sumAmount));
                ListBox1.Items.Add("               ------------");

                // The tax line is always printed, even when the total tax is 0.
                ListBox1.Items.Add(Globals.rdstr(CNN.funcLang("Total Tax") + ":", (CNN.enLang ? 19 : 16)) + Globals.rdm(sumTax));
                // Zeroing here takes the delivery fee out of its own line, out of both grand-total
                // lines, and out of the single-section amount further down.
                if (!chIncDcharge.Checked) sumdcharge = 0;
                // Using 0.001 rather than 0 keeps floating-point leftovers from printing a
                // delivery line that shows 0.00.
                if (sumdcharge > 0.001)
                {

                    // This stock phrase is used unless the language table has a customised
                    // "Delivery Fee" row.
                    string str3e = CNN.funcLang("Total Delivery charge:");
                    // If the "Delivery Fee" language row has its own English text, the total label
                    // is built from that text instead of the stock phrase.
                    DataRow dr = CNN.DtLang.Rows.Find("Delivery Fee");
                    if (dr != null)
                    {
                        // Only a row whose English text differs from the lookup key counts as
                        // customised; an unchanged row keeps the stock phrase.
                        if (dr["EnTxt"].ToString() != "Delivery Fee")
                        {
                            if (CNN.enLang)
                            {
                                // If funcLang returns "Total:", the colon becomes a space, so an
                                // EnTxt of "Fee" produces "Total Fee:".
                                str3e = CNN.funcLang("Total:").Replace(":", " ") + dr["EnTxt"].ToString() + ":";
                            }
                            else
                            {
                                // The non-English label puts the custom name first and the
                                // translated "Total:" after it.
                                str3e = dr["CnTxt"].ToString() + CNN.funcLang("Total:");
                            }
                        }
                    }
                    // In non-English mode the label width is 14 here, against 15 or 16 on the
                    // neighbouring lines.
                    ListBox1.Items.Add(Globals.rdstr(str3e, (CNN.enLang ? 19 : 14)) + Globals.rdm(sumdcharge));
                }

                // The discount line is hidden only when discounts are disabled and the total is
                // under 0.01. Any real discount still shows.
                if (CNN.boolConfig("DisableDiscount") && sumDisc < 0.01)
                {

                }
                else
                {
                    // Discount is printed as a positive amount and is subtracted in the grand
                    // total below.
                    ListBox1.Items.Add(Globals.rdstr(CNN.funcLang("Total Discount") + ":", (CNN.enLang ? 19 : 15)) + Globals.rdm(sumDisc));

                }
                // AllReportNoCountTip hides the tip line and also keeps tips out of the grand
                // total below.
                if (!CNN.boolConfig("AllReportNoCountTip"))
                {
                    // The English label uses the TextForTip configuration word. Non-English mode
                    // uses a fixed Chinese label. Tips under 0.001 print no line.
                    if (tips > 0.001) ListBox1.Items.Add(Globals.rdstr((CNN.enLang ? "Total " + CNN.config("TextForTip") + ":" : "小費合計:"), (CNN.enLang ? 19 : 15)) + Globals.rdm(tips));
                }

                // The double rule marks the grand total that follows.
                ListBox1.Items.Add("               ============");

                if (CNN.boolConfig("AllReportNoCountTip"))
                {
                    // ReportSampleList changes only the label, "Total Sale" or "Order Amount"; the
                    // amount is the same in either case.
                    ListBox1.Items.Add(Globals.rdstr((CNN.boolConfig("ReportSampleList") ? CNN.funcLang("Total Sale") + ":" : CNN.funcLang("Order Amount") + ":"), (CNN.enLang ? 19 : 15)) + Globals.rdm(sumAmount + sumTax + sumdcharge - sumDisc));
                }
                else
                {
                    // Example: net 100 + tax 8 + delivery 5 - discount 3 + tips 2 = 112. With
                    // AllReportNoCountTip set, the line above gives 110.
                    ListBox1.Items.Add(Globals.rdstr((CNN.boolConfig("ReportSampleList") ? CNN.funcLang("Total Sale") + ":" : CNN.funcLang("Order Amount") + ":"), (CNN.enLang ? 19 : 15)) + Globals.rdm(sumAmount + sumTax + sumdcharge - sumDisc + tips));
                }
                // These two totals are filled only by the per-order lists at the end. Before that
                // point they stay 0.
                double paidplustips = 0, unpaidtotal = 0;
                // Each table receives a single aggregate row from the queries below, so only
                // Rows[0] is read later.
                DataTable paidorders = new DataTable();
                DataTable unpaidorders = new DataTable();
                // The paid set takes paystatus=1 or any paidamount over 0.001, and the unpaid set
                // takes paystatus<>1. A partly paid order therefore appears in both sets.
                if (chIncDcharge.Checked)
                {
                    sql = "select sum(paidamount) as paidtotal,sum(Tax) as sumTax, sum(dcharge) as sumdcharge,sum(discount) as sumDisc from  orders where (paystatus=1 or paidamount >0.001) and timstamp>=" + st + " and  timstamp< " + et + " order by OrderType,OrderID";
                    if (isHistory ) sql = "select sum(paidamount) as paidtotal,sum(Tax) as sumTax, sum(dcharge) as sumdcharge,sum(discount) as sumDisc from  ordershistory where (paystatus=1 or paidamount >0.001) and timstamp>=" + st + " and  timstamp< " + et + " order by OrderType,OrderID";
                    // paidtotal here is the full paidamount sum, including delivery fees.
                    mdc.TableFill(mdc.Mysqlconn, sql, ref paidorders);
                    // Unpaid is the remaining balance. With subtotal 20, tax 2, paid 10 and
                    // discount 1 it is 11.
                    sql = "select sum(subtotal+Tax-paidamount-discount) as Unpaidtotal,sum(Tax) as sumTax, sum(dcharge) as sumdcharge,sum(discount) as sumDisc  from  orders where paystatus<>1 and timstamp>=" + st + " and  timstamp< " + et + " order by OrderType,OrderID";
                    // The unpaid formula contains no dcharge term. In both branches the checkbox
                    // changes only the paid formula and whether the Dcharge figures print.
                    if (isHistory ) sql = "select sum(subtotal+Tax-paidamount-discount) as Unpaidtotal,sum(Tax) as sumTax, sum(dcharge) as sumdcharge,sum(discount) as sumDisc  from  ordershistory where paystatus<>1 and timstamp>=" + st + " and  timstamp< " + et + " order by OrderType,OrderID";
                    mdc.TableFill(mdc.Mysqlconn, sql, ref unpaidorders);
                }
                else
                {
                    // With delivery fees excluded, each order's dcharge is taken off its paid
                    // amount. A paid 25 with a dcharge of 3 counts as 22.
                    sql = "select sum(paidamount - dcharge) as paidtotal,sum(Tax) as sumTax, sum(dcharge) as sumdcharge,sum(discount) as sumDisc  from  orders where (paystatus=1 or paidamount >0.001) and timstamp>=" + st + " and  timstamp< " + et + " order by OrderType,OrderID";
                    if (isHistory ) sql = "select sum(paidamount - dcharge) as paidtotal,sum(Tax) as sumTax, sum(dcharge) as sumdcharge,sum(discount) as sumDisc  from  ordershistory where (paystatus=1 or paidamount >0.001) and timstamp>=" + st + " and  timstamp< " + et + " order by OrderType,OrderID";
                    // With delivery excluded, this paid table drives both the paid line and the
                    // section tax passed to ReportBySection.
                    mdc.TableFill(mdc.Mysqlconn, sql, ref paidorders);
                    // This unpaid query has the same text as the one in the checked branch.
                    sql = "select sum(subtotal+Tax-paidamount-discount) as Unpaidtotal,sum(Tax) as sumTax, sum(dcharge) as sumdcharge,sum(discount) as sumDisc  from  orders where paystatus<>1  and timstamp>=" + st + " and  timstamp< " + et + " order by OrderType,OrderID";
                    if (isHistory ) sql = "select sum(subtotal+Tax-paidamount-discount) as Unpaidtotal,sum(Tax) as sumTax, sum(dcharge) as sumdcharge,sum(discount) as sumDisc  from  ordershistory where paystatus<>1  and timstamp>=" + st + " and  timstamp< " + et + " order by OrderType,OrderID";
                    mdc.TableFill(mdc.Mysqlconn, sql, ref unpaidorders);

                }

                // ReportSampleList hides the whole paid/unpaid breakdown.
                if (!CNN.boolConfig("ReportSampleList"))
                {
                    // Aggregates without GROUP BY always return exactly one row, holding NULL sums
                    // when no order matches. So Rows[0] exists, and only the DBNull checks are
                    // needed.
                    if (unpaidorders.Rows[0]["Unpaidtotal"] != DBNull.Value && paidorders.Rows[0]["paidtotal"] != DBNull.Value)
                    {
                        // The paid/unpaid breakdown is shown only when some unpaid balance
                        // remains.
                        if (Convert.ToDouble(unpaidorders.Rows[0]["Unpaidtotal"]) > 0)
                        {

                            ListBox1.Items.Add("");
                            // Trim removes surrounding spaces from each money string so every
                            // value sits right after its label.
                            string s = CNN.funcLang("Paid Amount") + ":" + Globals.rdm(Convert.ToDouble(paidorders.Rows[0]["paidtotal"])).Trim()
                                + " " + CNN.funcLang("Tax") + ":" + Globals.rdm(Convert.ToDouble(paidorders.Rows[0]["sumTax"])).Trim();

                            // The paid line is built twice, and this second version replaces the
                            // first when AllReportNoCountTip is set.
                            if (CNN.boolConfig("AllReportNoCountTip"))
                            {
                                // With AllReportNoCountTip, invoice tips are taken off the paid
                                // amount shown.
                                s = CNN.funcLang("Paid Amount") + ":" + Globals.rdm(Convert.ToDouble(paidorders.Rows[0]["paidtotal"]) - tips).Trim()
                                + " " + CNN.funcLang("Tax") + ":" + Globals.rdm(Convert.ToDouble(paidorders.Rows[0]["sumTax"])).Trim();
                            }

                            // The first paid line holds amount and tax; the second holds delivery
                            // charge and discount.
                            ListBox1.Items.Add(s);
                            s = "";
                            if (chIncDcharge.Checked)
                            {
                                s += " " + CNN.funcLang("Dcharge") + ":" + Globals.rdm(Convert.ToDouble(paidorders.Rows[0]["sumdcharge"])).Trim();
                            }
                            // The paid discount is always shown here, while the unpaid discount
                            // further down depends on DisableDiscount.
                            s += " " + CNN.funcLang("Discount") + ":" + Globals.rdm(Convert.ToDouble(paidorders.Rows[0]["sumDisc"])).Trim();

                            ListBox1.Items.Add(s);

                            // The unpaid tax is the sum over orders with paystatus other than 1,
                            // so partly paid orders contribute tax to both the paid and the unpaid
                            // lines.
                            string ots = CNN.funcLang("UnPaid Amount") + ":" + Globals.rdm(Convert.ToDouble(unpaidorders.Rows[0]["Unpaidtotal"])).Trim()
                                + " " + CNN.funcLang("Tax") + ":" + Globals.rdm(Convert.ToDouble(unpaidorders.Rows[0]["sumTax"])).Trim();

                            ListBox1.Items.Add(ots);
                            ots = "";
                            if (chIncDcharge.Checked)
                            {
                                ots += " " + CNN.funcLang("Dcharge") + ":" + Globals.rdm(Convert.ToDouble(unpaidorders.Rows[0]["sumdcharge"])).Trim();
                            }
                            // Under DisableDiscount the second unpaid line is not added at all, so
                            // its Dcharge part is dropped as well.
                            if (!CNN.boolConfig("DisableDiscount"))
                            {

                                ots += " " + CNN.funcLang("Discount") + ":" + Globals.rdm(Convert.ToDouble(unpaidorders.Rows[0]["sumDisc"])).Trim();
                                ListBox1.Items.Add(ots);

                            }
                        }
                    }
                }
                // Category totals come right after the paid/unpaid block and before the section
                // report.
                if (CNN.config("ReportTotalDishForCataID").Length > 0)
                {
                    // Pipe-separated category ids, for example "3|7" gives a total line for
                    // categories 3 and 7. Each entry goes through Convert.ToInt32, so entries must
                    // be integers.
                    string[] menucaids = CNN.config("ReportTotalDishForCataID").Split("|".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                    // A value made only of separators, such as "|", splits into no entries, so no
                    // category block is printed.
                    if (menucaids.Length > 0) ReportByMenuCatagoryID(menucaids);
                }
                // With exactly one section, one summary line replaces the section and free-dish
                // reports. Its amount leaves out tax: net + delivery + tips - discount.
                if (CNN.roomdatatable.Rows.Count == 1)
                {
                    // This header row uses fixed widths of 10 for the quantity and amount columns.
                    ListBox1.Items.Add(Globals.rdstr(CNN.funcLang("Quantity"), 10) + Globals.rdstr(CNN.funcLang("Amount"), 10) + " " + CNN.funcLang("EnName [CnName]"));
                    // items is the count of orders. It is formatted with two decimals, and ".00"
                    // is then removed, so 12 shows as "12".
                    ListBox1.Items.Add(Globals.rdstr(Globals.StringFormat(items, "0.00").Replace(".00", ""), 10) + " " + Globals.rdstr(Globals.StringFormat(sumAmount + sumdcharge + tips - sumDisc, "$0.00"), 10) + " " + CNN.getSectionName(Convert.ToInt32(CNN.roomdatatable.Rows[0]["roomid"])));
                }
                else
                {
                    // The section and free-dish reports run only when at least one paid or partly
                    // paid order exists, because the paid tax sum is DBNull otherwise.
                    if (paidorders.Rows[0]["sumTax"] != DBNull.Value)
                    {
                        // The paid tax is passed on so that ReportBySection can print the leftover
                        // "Other Dishs" tax when SectionTaxReport is set.
                        ReportBySection(Convert.ToDouble(paidorders.Rows[0]["sumTax"]));
                        // Free dishes are reported after the sections and only in the
                        // multi-section case.
                        ReportFreeDish();
                    }
                }
                if (ChOrderReport.Checked)
                {
                    // Only whole hours count; leftover minutes are dropped. A one-day range gives
                    // 24 rows, each starting at startDate plus iStartHour plus the row index.
                    TimeSpan ts = endDate - startDate;
                    // endDate minus startDate of one day and zero hours gives 24 hourly windows. A
                    // range shorter than an hour gives none and prints nothing.
                    int hours = ts.Days * 24 + ts.Hours;
                    if (hours > 0)
                    {
                        ListBox1.Items.Add(" ");
                        ListBox1.Items.Add(" *** " + CNN.funcLang("Hours Order Report") + " ***");
                    }
                    // CNN.iStartHour moves the first window away from midnight. With 6 the first
                    // window starts at 6:00 and the 24th at 5:00 on the next day.
                    DateTime tdate = startDate.AddHours(CNN.iStartHour);
                    string orderstime = st;
                    string orderetime = et;
                    // The hour values are reset before each read, so an hour with no matching rows
                    // does not carry over the previous hour's figure.
                    double hourtotal = 0, hourtips = 0;
                    for (int i1 = 0; i1 < hours; i1++)
                    {
                        tdate = startDate.AddHours(CNN.iStartHour + i1);
                        // Month and day are zero-padded, but the hour is not, so hour 9 is written
                        // as 9:00:00. Each hour window ends at :59:59 with a strict less-than.
                        orderstime = "'" + tdate.Year.ToString() + "-" + ((tdate.Month).ToString().Length == 1 ? "0" + (tdate.Month).ToString() : (tdate.Month).ToString()) + "-" + ((tdate.Day).ToString().Length == 1 ? "0" + (tdate.Day).ToString() : (tdate.Day).ToString()) + " " + tdate.Hour + ":00:00'";
                        orderetime = "'" + tdate.Year.ToString() + "-" + ((tdate.Month).ToString().Length == 1 ? "0" + (tdate.Month).ToString() : (tdate.Month).ToString()) + "-" + ((tdate.Day).ToString().Length == 1 ? "0" + (tdate.Day).ToString() : (tdate.Day).ToString()) + " " + tdate.Hour + ":59:59'";
                        if (chIncDcharge.Checked)
                        {
                            // Hourly amounts include tax and subtract discount. Tips are read
                            // separately below, by invoice pay time within the same hour.
                            sql = "select sum(Subtotal+Tax+dcharge-discount) as sumodAmount from  orders where    Timstamp>= " + orderstime + " and  Timstamp< " + orderetime + " ";
                            if (isHistory ) sql = "select sum(Subtotal+Tax+dcharge-discount) as sumodAmount from  ordershistory where    Timstamp>= " + orderstime + " and  Timstamp< " + orderetime + " ";
                        }
                        else
                        {
                            sql = "select sum(Subtotal+Tax-discount) as sumodAmount from  orders where    Timstamp>= " + orderstime + " and  Timstamp< " + orderetime + " ";
                            if (isHistory ) sql = "select sum(Subtotal+Tax-discount) as sumodAmount from  ordershistory where    Timstamp>= " + orderstime + " and  Timstamp< " + orderetime + " ";
                        }
                        hourtotal = 0;
                        // hourtotal already includes tax and subtracts discount, unlike the net
                        // per-type amounts at the top of the report.
                        mdc.readfill(mdc.Mysqlconn, ref hourtotal, sql);
                        hourtips = 0;
                        sql = "select sum(tip) as tips from invoice  where optag=1 and voidflag <>1 and paytime >= " + orderstime + " and  paytime< " + orderetime + " ";
                        if (isHistory ) sql = "select sum(tip) as tips from invoiceHistory where optag=1 and voidflag <>1 and paytime >= " + orderstime + " and  paytime< " + orderetime + " ";
                        // Tips use the same hour window, but matched against invoice pay time.
                        mdc.readfill(mdc.Mysqlconn, ref hourtips, sql);

                        // The quotes are stripped and ":00:00" is shortened to ":00". Hour 9
                        // therefore prints the date, then " 9:00-->9:59 :" and then the amount
                        // plus tips.
                        ListBox1.Items.Add(orderstime.Replace("'", "").Replace(":00:00", ":00") + "-->" + tdate.Hour + ":59 :" + Globals.rdm(hourtotal + hourtips));
                    }
                    if (hours > 0)
                    {
                        ListBox1.Items.Add(" ");
                    }

                }
                // These per-type figures are shared by the paid and the unpaid list, and each list
                // resets them for every order type.
                double paidtotal = 0;
                double typeDisc = 0;
                int pitems = 0;
                // This option appends the day-by-day section report followed by the full category
                // report.
                if (CNN.boolConfig("ShowCatagoryReportInOrderTypeReport"))
                {
                    ReportBySection2019();
                    ReportByMenuCatagoryID();
                }
                // Both lists are grouped by walking the order types from the summary query in its
                // order. The per-type running totals are reset for each type.
                if (ChListOrder.Checked)
                {
                    string tdstr = "";
                    // Unpaid rows are fetched with every column because the list needs TodaysID,
                    // tables, CustomerID, WaiterID and the amounts.
                    sql = "select * from  orders where paystatus<>1 and timstamp>=" + st + " and  timstamp< " + et + " order by OrderType,OrderID";
                    if (isHistory ) sql = "select * from  ordershistory where paystatus<>1 and timstamp>=" + st + " and  timstamp< " + et + " order by OrderType,OrderID";
                    DataTable unpaiddt = new DataTable();
                    // Both order lists are loaded before either one is printed.
                    mdc.TableFill(mdc.Mysqlconn, sql, ref unpaiddt);

                    sql = "select * from  orders where (paystatus=1 or paidamount >0.001) and timstamp>=" + st + " and  timstamp< " + et + " order by OrderType,OrderID";
                    if (isHistory ) sql = "select * from  ordershistory where (paystatus=1 or paidamount >0.001) and timstamp>=" + st + " and  timstamp< " + et + " order by OrderType,OrderID";
                    DataTable paiddt = new DataTable();
                    mdc.TableFill(mdc.Mysqlconn, sql, ref paiddt);
                    // The paid list and its total line are printed only when at least one paid or
                    // partly paid order exists.
                    if (paiddt.Rows.Count > 0)
                    {
                        ListBox1.Items.Add("");
                        // The heading uses the translation key "Paided Orders" exactly as written.
                        ListBox1.Items.Add("***********  " + CNN.funcLang("Paided Orders") + "  ***************");
                        ListBox1.Items.Add(CNN.funcLang("TodaysID# Tables AmountDue Waiter OrderTime"));
                        // The filter uses the order type value as a number, for example "ordertype
                        // =2".
                        for (int j = 0; j < dtable.Rows.Count; j++)
                        {
                            DataView dv = new DataView(paiddt);
                            // Each order type gets its own DataView over the same paiddt table,
                            // filtered by the type's numeric value.
                            dv.RowFilter = "ordertype =" + dtable.Rows[j]["ordertype"].ToString();
                            if (dv.Count > 0)
                            {
                                ListBox1.Items.Add("");
                                string orderTypeName = CNN.OrdertypeName(Convert.ToInt32(dtable.Rows[j]["ordertype"]));
                                if (CNN.Lang3 && CNN.LangStatus == 3)
                                {
                                    int ind = orderTypeName.IndexOf(CNN.config("ThirdLanguageSeparator"));
                                    if (ind != -1) orderTypeName = orderTypeName.Substring(ind + 1);
                                }
                                if (CNN.Lang3 && CNN.LangStatus == 1)
                                {
                                    int ind = orderTypeName.IndexOf(CNN.config("ThirdLanguageSeparator"));
                                    if (ind != -1) orderTypeName = orderTypeName.Substring(0, ind);
                                }
                                ListBox1.Items.Add("--- " + orderTypeName + " ---");
                                // Order type 0 gets a "[Street]" heading. Its lines show a
                                // customer address tag instead of the table column.
                                if (Convert.ToInt32(dtable.Rows[j]["ordertype"]) == 0)
                                {
                                    ListBox1.Items.Add("    [Street]");
                                }
                            }
                            // The per-type figures are reset even for types with no rows, so the
                            // subtotal printed below belongs to the current type alone.
                            paidtotal = 0;
                            typeDisc = 0;
                            pitems = 0;
                            for (int i = 0; i <= dv.Count - 1; i++)
                            {
                                DataRowView row = dv[i];
                                int iv = Convert.ToInt32(row["TodaysID"]);
                                string ivtime = row["TimStamp"].ToString();
                                string ivtable = row["tables"].ToString();
                                // CustomerID decides whether a street order shows an address tag.
                                int CustomerID = Convert.ToInt32(row["CustomerID"]);
                                DateTime idt = Convert.ToDateTime(ivtime);
                                string spString = "";
                                // Either SubOrderOldStyle option appends a split marker from
                                // CNN.getSplitChr after the TodaysID.
                                if (CNN.boolConfig("SubOrderOldStyle") || CNN.boolConfig("SubOrderOldStyleNum/Count"))
                                {
                                    int odorderid = Convert.ToInt32(row["OrderID"]);
                                    string strOpt = CNN.SplitFromList(odorderid);
                                    spString = CNN.getSplitChr(odorderid, strOpt);
                                }
                                double idamt = 0;
                                if (chIncDcharge.Checked)
                                {
                                    // With delivery included, the full paidamount of the order is
                                    // listed.
                                    idamt = Convert.ToDouble(row["paidamount"]);
                                }
                                else
                                {
                                    // Without delivery, the dcharge is taken off, so a paid 30
                                    // with a dcharge of 4 lists 26, matching the summary formula.
                                    idamt = Convert.ToDouble(row["paidamount"]) - Convert.ToDouble(row["dcharge"]);
                                }

                                string institle = "";
                                if (CustomerID > 0 && Convert.ToInt32(dtable.Rows[j]["ordertype"]) == 0)
                                {
                                    // The tag is the first token of the customer address, cut at
                                    // the first space or comma.
                                    institle = "[" + CNN.CustomerAddr(CustomerID).Split(" ,".ToCharArray())[0] + "]";
                                }
                                // paidplustips runs across all order types and feeds the overall
                                // paid total. paidtotal is the per-type figure.
                                paidplustips = paidplustips + idamt;
                                paidtotal = paidtotal + idamt;

                                // The waiter name is printed in a column of width 6.
                                string iwname = CNN.getstaffname(Convert.ToInt32(row["WaiterID"]));
                                int iwLen = 4;
                                if (CNN.boolConfig("SubOrderOldStyleNum/Count")) iwLen = 7;
                                // The ID column is 4 wide, or 7 when SubOrderOldStyleNum/Count
                                // adds a sub-order suffix.
                                String tID = Globals.rdstr("#" + iv.ToString().Trim() + spString, iwLen);
                                // NoShowTodaysID drops the ID column, and the line starts with the
                                // table or tag instead.
                                if (CNN.boolConfig("NoShowTodaysID")) tID = "";
                                // Street orders (type 0) show the address tag with no table. Other
                                // types show the table text at width 3, with a space on each side.
                                tdstr = tID + (Convert.ToInt32(dtable.Rows[j]["ordertype"]) == 0 ? institle : " " + Globals.rdstr(ivtable.ToString(), 3) + " ");
                                if (Convert.ToInt32(dtable.Rows[j]["ordertype"]) == 0)
                                {
                                    string str_price = Globals.rdm(idamt).Trim();
                                    // Pads so that tag plus price fill 12 characters. A
                                    // 5-character tag and "12.50" get 2 spaces. At 12 or more, no
                                    // padding is added.
                                    if (str_price.Trim().Length + institle.Length < 12)
                                    {
                                        tdstr += Globals.rdstr(" ", 12 - str_price.Trim().Length - institle.Length) + str_price;

                                    }
                                    else
                                    {
                                        tdstr += str_price;
                                    }
                                }
                                else
                                {
                                    // Non-street rows append the formatted money string without
                                    // trimming, so its own width sets the column.
                                    tdstr += Globals.rdm(idamt);
                                }


                                // Time is shown as H:mm M/d. Minutes are zero-padded; hour, month
                                // and day are not.
                                ListBox1.Items.Add(tdstr + " " + Globals.rdstr(iwname, 6) + " " + idt.Hour + ":" + (idt.Minute > 9 ? idt.Minute.ToString() : "0" + idt.Minute.ToString()) + " " + idt.Month + "/" + idt.Day);
                                // A discount is listed on its own line under the order only when
                                // it exceeds 0.001, and only those amounts add up into typeDisc.
                                double dctmp = Convert.ToDouble(row["discount"]);
                                if (dctmp > 0.001)
                                {
                                    tdstr = CNN.funcLang("Discount") + ":" + Globals.rdm(dctmp);
                                    ListBox1.Items.Add(tdstr);
                                    typeDisc = typeDisc + dctmp;
                                }

                                // pitems counts the orders listed for this type, whether or not
                                // they had a discount.
                                pitems++;
                            }
                            if (dv.Count > 0)
                            {
                                // The name is resolved again here without Trim, then shortened by
                                // the same separator rule before it labels the type subtotal.
                                string ots = CNN.OrdertypeName(Convert.ToInt32(dtable.Rows[j]["ordertype"]));
                                if (CNN.Lang3 && CNN.LangStatus == 3)
                                {
                                    int ind = ots.IndexOf(CNN.config("ThirdLanguageSeparator"));
                                    if (ind != -1) ots = ots.Substring(ind + 1);
                                }
                                if (CNN.Lang3 && CNN.LangStatus == 1)
                                {
                                    int ind = ots.IndexOf(CNN.config("ThirdLanguageSeparator"));
                                    if (ind != -1) ots = ots.Substring(0, ind);
                                }

                                ListBox1.Items.Add(Globals.rdstr(ots, 11) + " " + CNN.funcLang("Amount") + ":" + Globals.rdm(paidtotal));
                                // The paid list hides the per-type discount under DisableDiscount;
                                // the unpaid list below always shows it.
                                if (!CNN.boolConfig("DisableDiscount"))
                                {
                                    ListBox1.Items.Add(" " + CNN.funcLang("Items") + ":" + Globals.rdstr(pitems.ToString(), 4) + " " + CNN.funcLang("Discount") + ":" + Globals.rdm(typeDisc));
                                }
                                else
                                {
                                    ListBox1.Items.Add(" " + CNN.funcLang("Items") + ":" + Globals.rdstr(pitems.ToString(), 4));
                                }
                            }
                        }
                        // With AllReportNoCountTip, the overall paid total has invoice tips
                        // removed.
                        if (CNN.boolConfig("AllReportNoCountTip"))
                        {
                            ListBox1.Items.Add("##" + CNN.funcLang("Total Paided Amount") + "(No Tip)##:" + Globals.rdm(paidplustips - tips));
                        }
                        else
                        {
                            // paidplustips holds the sum of the listed paid amounts across every
                            // order type.
                            ListBox1.Items.Add("## " + CNN.funcLang("Total Paided Amount") + " ##: " + Globals.rdm(paidplustips));
                        }
                    }

                    // The unpaid list follows the same layout as the paid list and walks the order
                    // types in the same dtable order.
                    if (unpaiddt.Rows.Count > 0)
                    {
                        ListBox1.Items.Add("");
                        ListBox1.Items.Add("***********  " + CNN.funcLang("Unpaid Orders") + "  ***************");
                        ListBox1.Items.Add(CNN.funcLang("TodaysID# Tables AmountDue Waiter OrderTime"));
                        for (int j = 0; j < dtable.Rows.Count; j++)
                        {
                            DataView dv = new DataView(unpaiddt);
                            dv.RowFilter = "ordertype =" + dtable.Rows[j]["ordertype"].ToString();
                            if (dv.Count > 0)
                            {
                                ListBox1.Items.Add("");
                                string orderTypeName = CNN.OrdertypeName(Convert.ToInt32(dtable.Rows[j]["ordertype"]));
                                if (CNN.Lang3 && CNN.LangStatus == 3)
                                {
                                    int ind = orderTypeName.IndexOf(CNN.config("ThirdLanguageSeparator"));
                                    if (ind != -1) orderTypeName = orderTypeName.Substring(ind + 1);
                                }
                                if (CNN.Lang3 && CNN.LangStatus == 1)
                                {
                                    int ind = orderTypeName.IndexOf(CNN.config("ThirdLanguageSeparator"));
                                    if (ind != -1) orderTypeName = orderTypeName.Substring(0, ind);
                                }
                                ListBox1.Items.Add("--- " + orderTypeName + " ---");
                                if (Convert.ToInt32(dtable.Rows[j]["ordertype"]) == 0)
                                {
                                    ListBox1.Items.Add("    [Street]");
                                }
                            }
                            paidtotal = 0;
                            typeDisc = 0;
                            pitems = 0;
                            for (int i = 0; i <= dv.Count - 1; i++)
                            {
                                DataRowView row = dv[i];
                                int iv = Convert.ToInt32(row["TodaysID"]);
                                string ivtime = row["TimStamp"].ToString();
                                string ivtable = row["tables"].ToString();
                                int CustomerID = Convert.ToInt32(row["CustomerID"]);
                                DateTime idt = Convert.ToDateTime(ivtime);
                                string spString = "";
                                if (CNN.boolConfig("SubOrderOldStyle") || CNN.boolConfig("SubOrderOldStyleNum/Count"))
                                {
                                    int odorderid = Convert.ToInt32(row["OrderID"]);
                                    string strOpt = CNN.SplitFromList(odorderid);
                                    spString = CNN.getSplitChr(odorderid, strOpt);
                                }
                                double idamt = 0;
                                if (chIncDcharge.Checked)
                                {
                                    // Per-order unpaid balance, the same formula as the summary
                                    // query but computed per row.
                                    idamt = Convert.ToDouble(row["subtotal"]) + Convert.ToDouble(row["Tax"]) - Convert.ToDouble(row["paidamount"]) - Convert.ToDouble(row["discount"]) + Convert.ToDouble(row["dcharge"]);
                                }
                                else
                                {
                                    idamt = Convert.ToDouble(row["subtotal"]) + Convert.ToDouble(row["Tax"]) - Convert.ToDouble(row["paidamount"]) - Convert.ToDouble(row["discount"]);
                                }

                                string institle = "";
                                if (CustomerID > 0 && Convert.ToInt32(dtable.Rows[j]["ordertype"]) == 0)
                                {
                                    institle = "[" + CNN.CustomerAddr(CustomerID).Split(" ,".ToCharArray())[0] + "]";
                                }
                                // unpaidtotal accumulates over all types; paidtotal is reused here
                                // as the per-type unpaid sum.
                                unpaidtotal = unpaidtotal + idamt;
                                // paidtotal is reused here as the per-type unpaid sum and is reset
                                // for each type above.
                                paidtotal = paidtotal + idamt;

                                string iwname = CNN.getstaffname(Convert.ToInt32(row["WaiterID"]));
                                int iwLen = 4;
                                if (CNN.boolConfig("SubOrderOldStyleNum/Count")) iwLen = 7;
                                String tID = Globals.rdstr("#" + iv.ToString().Trim() + spString, iwLen);
                                if (CNN.boolConfig("NoShowTodaysID")) tID = "";
                                tdstr = tID + (Convert.ToInt32(dtable.Rows[j]["ordertype"]) == 0 ? institle : " " + Globals.rdstr(ivtable.ToString(), 3) + " ");
                                if (Convert.ToInt32(dtable.Rows[j]["ordertype"]) == 0)
                                {
                                    string str_price = Globals.rdm(idamt).Trim();
                                    if (str_price.Trim().Length + institle.Length < 12)
                                    {
                                        tdstr += Globals.rdstr(" ", 12 - str_price.Trim().Length - institle.Length) + str_price;

                                    }
                                    else
                                    {
                                        tdstr += str_price;
                                    }
                                }
                                else
                                {
                                    tdstr += Globals.rdm(idamt);
                                }


                                ListBox1.Items.Add(tdstr + " " + Globals.rdstr(iwname, 6) + " " + idt.Hour + ":" + (idt.Minute > 9 ? idt.Minute.ToString() : "0" + idt.Minute.ToString()) + " " + idt.Month + "/" + idt.Day);
                                double dctmp = Convert.ToDouble(row["discount"]);
                                if (dctmp > 0.001)
                                {
                                    tdstr = CNN.funcLang("Discount") + ":" + Globals.rdm(dctmp);
                                    ListBox1.Items.Add(tdstr);
                                    typeDisc = typeDisc + dctmp;
                                }

                                pitems++;
                            }
                            if (dv.Count > 0)
                            {
                                string ots = CNN.OrdertypeName(Convert.ToInt32(dtable.Rows[j]["ordertype"]));
                                if (CNN.Lang3 && CNN.LangStatus == 3)
                                {
                                    int ind = ots.IndexOf(CNN.config("ThirdLanguageSeparator"));
                                    if (ind != -1) ots = ots.Substring(ind + 1);
                                }
                                if (CNN.Lang3 && CNN.LangStatus == 1)
                                {
                                    int ind = ots.IndexOf(CNN.config("ThirdLanguageSeparator"));
                                    if (ind != -1) ots = ots.Substring(0, ind);
                                }
                                ListBox1.Items.Add(Globals.rdstr(ots, 11) + " " + CNN.funcLang("Amount") + ":" + Globals.rdm(paidtotal));
                                // The unpaid per-type line always includes the discount, whatever
                                // DisableDiscount says.
                                ListBox1.Items.Add(" " + CNN.funcLang("Items") + ":" + Globals.rdstr(pitems.ToString(), 4) + " " + CNN.funcLang("Discount") + ":" + Globals.rdm(typeDisc));
                            }
                        }
                        // unpaidtotal sums the per-order balances listed above across all order
                        // types.
                        ListBox1.Items.Add(CNN.funcLang("Total Unpaid Amount") + ": " + Globals.rdm(unpaidtotal));
                    }
                }

                // Reached only when the summary query returned rows, because the early return
                // above skips it.
                mdc.Mysqlconn.Close();
                // The connection is closed and disposed only on this path, after every query in
                // GetReport has run.
                mdc.Mysqlconn.Dispose();
                mdc = null;

                // A blank line ends the report.
                ListBox1.Items.Add("");
            }
        }
        /// <summary>
        /// Both page handlers of the second document print the same content as the first document.
        /// </summary>
        protected override void PrintDocument2_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
        {

            // Paging and layout come entirely from PrintDocument1_PrintPage_1, which receives the
            // same event arguments.
            PrintDocument1_PrintPage_1(sender, e);
        }
        protected override void PrintDocument2a_PrintPage(string PrinterPort)
        {
            // The port-based print path hands the printer port straight to the first document's
            // routine.
            PrintDocument1a_PrintPage_1(PrinterPort);
        }
        /// <summary>
        /// Each toggle turns white when on and light gray when off, and rebuilds the whole report,
        /// queries included.
        /// </summary>
        private void ChListOrder_CheckedChanged(object sender, EventArgs e)
        {
            // The colour is set before GetReport so the button shows its new state even while the
            // report rebuilds.
            ChListOrder.BackColor = (ChListOrder.Checked ? Color.White : Color.LightGray);
            GetReport();
        }

        private void chIncDcharge_CheckedChanged(object sender, EventArgs e)
        {
            chIncDcharge.BackColor = (chIncDcharge.Checked ? Color.White : Color.LightGray);
            // Changing the delivery toggle affects the totals, paid/unpaid figures, hourly sums
            // and order lists all at once.
            GetReport();
        }

        /// <summary>
        /// Prints sales per section from the union of three category queries, showing only sections
        /// with positive quantity. When SectionTaxReport is set it adds tax lines and the leftover
        /// part of ssTax.
        /// </summary>
        public void ReportBySection2(double ssTax)
        {
            MyDBC mdc = new MyDBC();
            // The three queries cover child items rolled up to their parent's category, top-level
            // items with a category, and the quick-cashier item whose category is 0. They are
            // unioned and then summed per section.
            string sql = "SELECT enname as ename,cncatagoryname as cname, sum((dishprice+fee)* quantity) as subtotal1,sum(quantity) as quantitiy1 ,submenu.MenuCatagoryID,menucatagory.section FROM  orderdetails,submenu,orders,menucatagory, submenu  s2 where menucatagory.MenuCatagoryID=submenu.MenuCatagoryID and   orderdetails.DishID=s2.submenuid and orders.OrderID=orderdetails.OrderID  and orders.timstamp>=" + st + " and orders.timstamp<" + et + " and s2.parentid <>0 and s2.parentid = submenu.submenuid  and  orderdetails.deleted =0   and  orderdetails.freedish=0  group by MenuCatagoryID ";
            // The history version renames the tables but keeps the same joins, with submenu joined
            // twice as submenu and s2.
            if (isHistory ) sql = "SELECT enname as ename,cncatagoryname as cname, sum((dishprice+fee)* quantity) as subtotal1,sum(quantity) as quantitiy1 ,submenu.MenuCatagoryID,menucatagory.section FROM   orderdetailshistory,submenu,ordersHistory,menucatagory, submenu  s2 where menucatagory.MenuCatagoryID=submenu.MenuCatagoryID and    orderdetailshistory.DishID=s2.submenuid and  ordershistory.OrderID=orderdetailsHistory.OrderID  and  ordershistory.timstamp>=" + st + " and  ordershistory.timstamp<" + et + " and s2.parentid <>0 and s2.parentid = submenu.submenuid  and   orderdetailshistory.deleted =0   and   orderdetailshistory.freedish=0  group by MenuCatagoryID ";
            string sql2 = "SELECT enname as ename,cncatagoryname as cname, sum((dishprice+fee) * quantity) as subtotal1,sum(quantity) as quantitiy1 ,submenu.MenuCatagoryID,menucatagory.section FROM  orderdetails,submenu,orders,menucatagory where menucatagory.MenuCatagoryID=submenu.MenuCatagoryID and   orderdetails.DishID=submenu.submenuid and orders.OrderID=orderdetails.OrderID  and orders.timstamp>=" + st + " and orders.timstamp<" + et + " and submenu.parentid =0 and submenu.MenuCatagoryID <>0 and  orderdetails.deleted =0   and  orderdetails.freedish=0  group by MenuCatagoryID ";
            if (isHistory ) sql2 = "SELECT enname as ename,cncatagoryname as cname, sum((dishprice+fee) * quantity) as subtotal1,sum(quantity) as quantitiy1 ,submenu.MenuCatagoryID,menucatagory.section FROM   orderdetailshistory,submenu,ordersHistory,menucatagory where menucatagory.MenuCatagoryID=submenu.MenuCatagoryID and    orderdetailshistory.DishID=submenu.submenuid and  ordershistory.OrderID=orderdetailsHistory.OrderID  and  ordershistory.timstamp>=" + st + " and  ordershistory.timstamp<" + et + " and submenu.parentid =0 and submenu.MenuCatagoryID <>0 and   orderdetailshistory.deleted =0   and   orderdetailshistory.freedish=0  group by MenuCatagoryID ";
            // Both name columns are the literal "Quick Cahier". The row is restricted to category
            // 0 and the fixed submenuid value in the query.
            string sql3 = "SELECT " + '"' + "Quick Cahier" + '"' + " as ename," + '"' + "Quick Cahier" + '"' + " as cname, sum((dishprice+fee) * quantity) as subtotal1,sum(quantity) as quantitiy1 ,submenu.MenuCatagoryID,menucatagory.section FROM  orderdetails,submenu,orders,menucatagory where menucatagory.MenuCatagoryID=submenu.MenuCatagoryID and   orderdetails.DishID=submenu.submenuid and orders.OrderID=orderdetails.OrderID  and orders.timstamp>=" + st + " and orders.timstamp<" + et + " and submenu.parentid =0 and submenu.MenuCatagoryID =0 and submenu.submenuid='999999' and  orderdetails.deleted =0   and  orderdetails.freedish=0  group by MenuCatagoryID ";
            if (isHistory ) sql3 = "SELECT " + '"' + "Quick Cahier" + '"' + " as ename," + '"' + "Quick Cahier" + '"' + " as cname, sum((dishprice+fee) * quantity) as subtotal1,sum(quantity) as quantitiy1 ,submenu.MenuCatagoryID,menucatagory.section FROM   orderdetailshistory,submenu,ordersHistory,menucatagory where menucatagory.MenuCatagoryID=submenu.MenuCatagoryID and    orderdetailshistory.DishID=submenu.submenuid and  ordershistory.OrderID=orderdetailsHistory.OrderID  and  ordershistory.timstamp>=" + st + " and  ordershistory.timstamp<" + et + " and submenu.parentid =0 and submenu.MenuCatagoryID =0 and submenu.submenuid='999999' and   orderdetailshistory.deleted =0   and   orderdetailshistory.freedish=0  group by MenuCatagoryID ";


            // UNION drops rows that are identical across the three queries; UNION ALL would keep
            // them.
            sql = "select  sections.enname as ename,  sections.cnname as cname,sum(subtotal1) as subtotal,sum(quantitiy1) as quantitiy ,section from ( " + sql + " union " + sql2 + " union " + sql3 + " ) temporders ,sections where  temporders.section =  sections.roomid group by section";
            DataTable dt = new DataTable();
            // The union is grouped by section and joined to sections for its English and Chinese
            // names.
            mdc.TableFill(mdc.Mysqlconn, sql, ref dt);
            int count1 = dt.Rows.Count;

            // The connection is closed as soon as the data is loaded; everything after this works
            // on the in-memory table.
            mdc.Mysqlconn.Close();
            mdc.Mysqlconn.Dispose();
            mdc = null;

            // With no section rows, the method returns before printing any header.
            if (count1 == 0) return;
            // Only sections with a positive quantity are printed, in section order. tax is indexed
            // by the same positions.
            DataRow[] rw = dt.Select(" quantitiy >0 ", "section");
            double[] tax = new double[rw.Length];
            if (rw.Length > 0)
            {
                DateTime date01 = MainLib.GetServerDateTime();
                ListBox1.Items.Add("");

                ListBox1.Items.Add("");
                ListBox1.Items.Add("    " + CNN.funcLang("SECTION REPORT (No Tax)")  + ":");
                ListBox1.Items.Add("");

                // The header labels get a "#" prefix and widths of 6 and 9.
                ListBox1.Items.Add(Globals.rdstr("#" + CNN.funcLang("Qty"), 6) + Globals.rdstr("#" + CNN.funcLang("SaleTotal"), 9) + " " + CNN.funcLang("EnName [CnName]"));
                for (int i = 0; i < rw.Length; i++)
                {
                    string cate = rw[i]["ename"].ToString();
                    string catec = rw[i]["cname"].ToString();
                    double quan = Convert.ToDouble(rw[i]["quantitiy"]);
                    double total = Convert.ToDouble(rw[i]["subtotal"]);
                    // Quantities are printed with ".00" removed, so 12 shows as "12" while 2.5
                    // shows as "2.50".
                    ListBox1.Items.Add(Globals.rdstr(Globals.StringFormat(quan, "0.00").Replace(".00", ""), 6) + " " + Globals.rdstr(Globals.StringFormat(total, "$0.00"), 9) + " " + cate + " [" + catec + "]");
                    // A section id missing from SectionTaxReport gets rate 0 from getTaxRate and
                    // is left out of the tax lines.
                    tax[i] = getTaxRate(rw[i]["section"].ToString());
                }
                if (CNN.config("SectionTaxReport").Length > 0)
                {
                    ListBox1.Items.Add("");
                    ListBox1.Items.Add(CNN.funcLang("TAX for:"));
                    int c1 = 0;
                    double taxtotal1 = 0;
                    for (int i = 0; i < rw.Length; i++)
                    {
                        if (tax[i] > 0)
                        {
                            // c1 counts sections with a positive rate; a count lower than the
                            // number of rows means some sections carry no rate.
                            c1++;
                            string cate = rw[i]["ename"].ToString();
                            string catec = rw[i]["cname"].ToString();
                            double total = Convert.ToDouble(rw[i]["subtotal"]);
                            // Tax is the section subtotal times its rate. A subtotal of 200 at
                            // 0.08 prints 16.00 with "Tax Rate:8%".
                            ListBox1.Items.Add(cate + " [" + catec + "] :" + Globals.rdstr(Globals.StringFormat(total * tax[i], "$0.00"), 10).Trim() + "(" + CNN.funcLang("Tax Rate") + ":" + (tax[i] * 100).ToString().Trim() + "%)");
                            // taxtotal1 collects the computed tax so it can be subtracted from
                            // ssTax.
                            taxtotal1 += total * tax[i];
                        }
                    }
                    // The leftover tax, paid tax minus the tax computed per section, is printed as
                    // "Other Dishs" only when some section has no rate and the leftover is
                    // positive.
                    if (c1 < rw.Length && ssTax - taxtotal1 > 0)
                    {
                        ListBox1.Items.Add(CNN.funcLang("Other Dishs") + ":" + Globals.rdstr(Globals.StringFormat(ssTax - taxtotal1, "$0.00"), 10).Trim());
                    }

                }
            }

        }

        /// <summary>
        /// Sums dish sales per dish and order type, maps each dish to a section in code and prints
        /// one line per section in roomdatatable. It can add per-order-type lines, a special-dish
        /// line and per-section tax lines. ssTax feeds the leftover "Other Dishs" tax.
        /// </summary>
        public void ReportBySection(double ssTax)
        {
            MyDBC mdc = new MyDBC();
            // Grouping by dish and order type lets each row be split by order type later. The
            // constant 0 column gives the table a sectionid column that the loop below fills in.
            string sql = "select submenu.submenuid,sum((dishprice+fee) * quantity) as subtotal1,sum(quantity) as quantitiy1 ,submenu.MenuCatagoryID,submenu.parentid ,0 as sectionid ,orders.ordertype from  orderdetails,submenu,orders  where   orderdetails.DishID=submenu.submenuid and orders.OrderID=orderdetails.OrderID  and orders.timstamp>=" + st + " and orders.timstamp<" + et + " and  orderdetails.deleted =0   and  orderdetails.freedish=0  group by submenu.submenuid, orders.ordertype ";
            
            if (isHistory ) sql = "select submenu.submenuid,sum((dishprice+fee) * quantity) as subtotal1,sum(quantity) as quantitiy1 ,submenu.MenuCatagoryID,submenu.parentid ,0 as sectionid ,ordersHistory.ordertype from   orderdetailshistory,submenu,ordersHistory  where    orderdetailshistory.DishID=submenu.submenuid and  ordershistory.OrderID=orderdetailsHistory.OrderID  and  ordershistory.timstamp>=" + st + " and  ordershistory.timstamp<" + et + " and   orderdetailshistory.deleted =0   and   orderdetailshistory.freedish=0  group by submenu.submenuid, ordersHistory.ordertype ";
            DataTable dt = new DataTable();
            mdc.TableFill(mdc.Mysqlconn, sql, ref dt);
            // No dish rows means no section block at all, not even the header.
            if (dt.Rows.Count == 0) return;
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                // Rows with a null category keep sectionid 0 and so match no real section.
                if (dt.Rows[i]["MenuCatagoryID"] != DBNull.Value)
                {
                    // Child items stored with category 0 take the category found by
                    // CNN.getmenucatid for their submenu id.
                    if (dt.Rows[i]["MenuCatagoryID"].ToString().Trim() == "0" && dt.Rows[i]["parentid"].ToString().Trim() != "0")
                    {
                        // The category id is written back into the row so the section lookup in
                        // the next step uses it.
                        dt.Rows[i]["MenuCatagoryID"] = CNN.getmenucatid(dt.Rows[i]["submenuid"].ToString().Trim());

                    }
                    // getSectionId turns the category into the section id that is compared with
                    // roomdatatable's roomid.
                    dt.Rows[i]["sectionid"] = CNN.getSectionId(Convert.ToInt32(dt.Rows[i]["MenuCatagoryID"]));
                }

            }
            // AcceptChanges commits the edited rows; the table is only read from here on.
            dt.AcceptChanges();

            ListBox1.Items.Add("");

            ListBox1.Items.Add(Globals.rdstr(CNN.funcLang("Qty"), 6) + Globals.rdstr(CNN.funcLang("Amount"), 9) + " " + CNN.funcLang("EnName [CnName]"));

            // The order-type table is loaded on first use. Only enabled types are used, ordered by
            // isdefault, and tmpAmount follows that order.
            if (CNN.OrderTypeTB.Rows.Count == 0) MainLibLite.loadOrderTypeTB();
            // Only enabled order types are split out, sorted by isdefault. Types that are not
            // enabled still count in the section total but get no per-type line.
            DataRow[] rowsot = CNN.OrderTypeTB.Select("isenable =1", "isdefault");

            double[] tmpAmount = new double[rowsot.Length];



            // Pipe-separated section ids, for example "1|3". Those sections get an extra line for
            // each order type.
            string[] sectionReport = CNN.config("SectionTotalReport").Split("|".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);

            // rTotal keeps each section's total in roomdatatable order so the tax lines further
            // down can reuse it.
            double[] rTotal = new double[CNN.roomdatatable.Rows.Count];
            for (int i = 0; i < CNN.roomdatatable.Rows.Count; i++)
            {
                double total = 0;
                double qty = 0;
                for (int j = 0; j < rowsot.Length; j++)
                {
                    // tmpAmount is reset for every section, so each section's per-type figures
                    // start at 0.
                    tmpAmount[j] = 0;
                }
                for (int j = 0; j < dt.Rows.Count; j++)
                {
                    // Every dish row is checked against every section, and the rows of a section
                    // are summed into total and qty.
                    if (Convert.ToInt32(dt.Rows[j]["sectionid"]) == Convert.ToInt32(CNN.roomdatatable.Rows[i]["roomid"]))
                    {
                        total += Convert.ToDouble(dt.Rows[j]["subtotal1"]);
                        qty += Convert.ToDouble(dt.Rows[j]["quantitiy1"]);
                        for (int k = 0; k < rowsot.Length; k++)
                        {
                            // A row whose order type matches no enabled type still counts in total
                            // but adds to no tmpAmount slot.
                            if (Convert.ToInt32(dt.Rows[j]["ordertype"]) == Convert.ToInt32(rowsot[k]["id"]))
                            {
                                tmpAmount[k] += Convert.ToDouble(dt.Rows[j]["subtotal1"]);
                            }
                        }

                    }
                }
                rTotal[i] = total;
                // Every section in roomdatatable prints a line, including those with a total of 0.
                ListBox1.Items.Add(Globals.rdstr(Globals.StringFormat(qty, "0.00").Replace(".00", ""), 6) + " " + Globals.rdstr(Globals.StringFormat(total, "$0.00"), 9) + " " + CNN.getSectionName(Convert.ToInt32(CNN.roomdatatable.Rows[i]["roomid"])));
                // The per-type lines print every enabled type, including those with 0.00.
                if (sectionReport.Length > 0)
                {
                    // The roomid is compared as trimmed text, so SectionTotalReport entries must
                    // match it character for character.
                    int idx=Array.IndexOf<string>(sectionReport, CNN.roomdatatable.Rows[i]["roomid"].ToString().Trim());
                    if (idx != -1)
                    {



                        for (int k = 0; k < rowsot.Length; k++)
                        {
                            ListBox1.Items.Add("            ( " + CNN.OrdertypeName( Convert.ToInt32(rowsot[k]["id"])) + ":" + Globals.rdstr(Globals.StringFormat(tmpAmount[k], "$0.00"), 10).Trim() + " )");
                        }

                    }
                }
            }

            // st and et are parsed again as DateTime once their quotes are removed.
            DateTime date01 = Convert.ToDateTime(st.Replace("'", ""));
            DateTime date02 = Convert.ToDateTime(et.Replace("'", ""));
            int days = 1;
          
            // For a range starting at midnight, date021 becomes 23:59:59 of the same day.
            DateTime date021 = date01.AddDays(days).AddSeconds(-1);
            if (date021 > date02) date021 = date02;



            // This window covers only the first day of the range: from st to st + 1 day - 1 s, or
            // to et if that comes first. Unlike the section totals, it counts only orders that are
            // paid or partly paid.
            sql = "select   sum((OrderDetails.dishprice+OrderDetails.fee) *  orderdetails.quantity) as subtotal1,sum(OrderDetails.quantity) as quantitiy1  from  orderdetails,orders  where  orderdetails.DishID like 'XXXSP%'"; ;
            sql += "and orders.OrderID=orderdetails.OrderID  and orders.timstamp>=" + CNN.GetDateStr(date01) + " and orders.timstamp<" + CNN.GetDateStr(date021) + "  and (orders.paystatus =1 or orders.paidamount >0 )   and  orderdetails.deleted =0   and  orderdetails.freedish=0   ";
            if (isHistory ) sql = "select   sum((OrderDetailsHistory.dishprice+OrderDetailsHistory.fee) *   orderdetailshistory.quantity) as subtotal1,sum(OrderDetailsHistory.quantity) as quantitiy1  from   orderdetailshistory,ordersHistory  where   orderdetailshistory.DishID like 'XXXSP%'"; ;
            if (isHistory ) sql += "and  ordershistory.OrderID=orderdetailsHistory.OrderID  and  ordershistory.timstamp>=" + CNN.GetDateStr(date01) + " and  ordershistory.timstamp<" + CNN.GetDateStr(date021) + "  and (ordersHistory.paystatus =1 or  ordershistory.paidamount >0 )   and   orderdetailshistory.deleted =0   and   orderdetailshistory.freedish=0   ";

            DataTable dt1 = new DataTable();
            // The special-dish sum also requires paystatus 1 or a paidamount above 0, unlike the
            // section totals above.
            mdc.TableFill(mdc.Mysqlconn, sql, ref dt1);

            mdc.Mysqlconn.Close();
            mdc.Mysqlconn.Dispose();
            mdc = null;

            try
            {
                if (dt1.Rows.Count > 0)
                {
                    if (Convert.ToDouble(dt1.Rows[0]["subtotal1"]) > 0)
                    {
                        // The label is a fixed English and Chinese text and does not go through
                        // funcLang.
                        ListBox1.Items.Add(Globals.rdstr(Globals.StringFormat(Convert.ToDouble(dt1.Rows[0]["quantitiy1"]), "0.00").Replace(".00", ""), 6) + " " + Globals.rdstr(Globals.StringFormat(Convert.ToDouble(dt1.Rows[0]["subtotal1"]), "$0.00"), 9) + " special  Dish 特别菜");
                    }
                }
            }
            catch
            {
            }
            // A rate per section, in roomdatatable order, to match rTotal.
            double[] tax = new double[CNN.roomdatatable.Rows.Count];
            for (int i = 0; i < CNN.roomdatatable.Rows.Count; i++)
            {
                tax[i] = getTaxRate(CNN.roomdatatable.Rows[i]["roomid"].ToString());
            }
            // The tax block uses the section totals in rTotal, which include sections with a total
            // of 0.
            if (CNN.config("SectionTaxReport").Length > 0)
            {

                ListBox1.Items.Add("");
                ListBox1.Items.Add(CNN.funcLang("TAX for:"));
                int c1 = 0;
                double taxtotal1 = 0;
                for (int i = 0; i < CNN.roomdatatable.Rows.Count; i++)
                {
                    if (tax[i] > 0)
                    {
                        c1++;



                        // A section total of 150 at rate 0.1 prints 15.00 followed by its rate in
                        // parentheses.
                        ListBox1.Items.Add(CNN.getSectionName(Convert.ToInt32(CNN.roomdatatable.Rows[i]["roomid"])) + " :" + Globals.rdstr(Globals.StringFormat(rTotal[i] * tax[i], "$0.00"), 10).Trim() + "(" + CNN.funcLang("Tax Rate") + ":" + (tax[i] * 100).ToString().Trim() + "%)");
                        taxtotal1 += rTotal[i] * tax[i];
                    }
                }
                // The leftover tax line appears only when at least one section has no rate and
                // paid tax exceeds the computed sum.
                if (c1 < CNN.roomdatatable.Rows.Count && ssTax - taxtotal1 > 0)
                {
                    // This label is a fixed English string, while the section and tax headers
                    // above go through funcLang.
                    ListBox1.Items.Add("Other Dishs:" + Globals.rdstr(Globals.StringFormat(ssTax - taxtotal1, "$0.00"), 10).Trim());
                }

            }
        }

        /// <summary>
        /// Lists the value of free dishes per section, counting only orders that are paid or partly
        /// paid. Sections whose free-dish total is 0 are skipped.
        /// </summary>
        public void ReportFreeDish()
        {
            MyDBC mdc = new MyDBC();
            // Free dishes on paid or partly paid orders only, valued at what they would have cost.
            string sql = "select submenu.submenuid,sum((dishprice+fee) * quantity) as subtotal1,sum(quantity) as quantitiy1 ,submenu.MenuCatagoryID,submenu.parentid ,0 as sectionid from  orderdetails,submenu,orders  where orderdetails.freedish=1 and   orderdetails.DishID=submenu.submenuid and orders.OrderID=orderdetails.OrderID  and orders.timstamp>=" + st + " and orders.timstamp<" + et + "  and (orders.paystatus =1 or orders.paidamount >0 )   and  orderdetails.deleted =0      group by submenu.submenuid ";
            if (isHistory ) sql = "select submenu.submenuid,sum((dishprice+fee) * quantity) as subtotal1,sum(quantity) as quantitiy1 ,submenu.MenuCatagoryID,submenu.parentid ,0 as sectionid from   orderdetailshistory,submenu,ordersHistory  where  orderdetailshistory.freedish=1 and    orderdetailshistory.DishID=submenu.submenuid and  ordershistory.OrderID=orderdetailsHistory.OrderID  and  ordershistory.timstamp>=" + st + " and  ordershistory.timstamp<" + et + "  and (ordersHistory.paystatus =1 or  ordershistory.paidamount >0 )   and   orderdetailshistory.deleted =0      group by submenu.submenuid ";
            // With SqecialQtyAlone, the fee is added once per line instead of once per unit. Price
            // 5, quantity 3 and fee 1 give 16 instead of 18.
            if (CNN.boolConfig("SqecialQtyAlone"))
            {
                sql = "select submenu.submenuid,sum(dishprice* quantity +fee) as subtotal1,sum(quantity) as quantitiy1 ,submenu.MenuCatagoryID,submenu.parentid ,0 as sectionid from  orderdetails,submenu,orders  where  orderdetails.freedish=1 and    orderdetails.DishID=submenu.submenuid and orders.OrderID=orderdetails.OrderID  and orders.timstamp>=" + st + " and orders.timstamp<" + et + "  and (orders.paystatus =1 or orders.paidamount >0 )   and  orderdetails.deleted =0     group by submenu.submenuid ";
                if (isHistory ) sql = "select submenu.submenuid,sum(dishprice* quantity +fee) as subtotal1,sum(quantity) as quantitiy1 ,submenu.MenuCatagoryID,submenu.parentid ,0 as sectionid from   orderdetailshistory,submenu,ordersHistory  where  orderdetailshistory.freedish=1 and    orderdetailshistory.DishID=submenu.submenuid and  ordershistory.OrderID=orderdetailsHistory.OrderID  and  ordershistory.timstamp>=" + st + " and ordershistory.timstamp<" + et + "  and (ordersHistory.paystatus =1 or  ordershistory.paidamount >0 )   and   orderdetailshistory.deleted =0     group by submenu.submenuid ";
            }
            DataTable dt = new DataTable();
            // The connection is closed right after loading, before any output is written.
            mdc.TableFill(mdc.Mysqlconn, sql, ref dt);

            mdc.Mysqlconn.Close();
            mdc.Mysqlconn.Dispose();
            mdc = null;
            // When there are no free dishes, the "Free Dish:" heading is not printed either.
            if (dt.Rows.Count == 0) return;
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                if (dt.Rows[i]["MenuCatagoryID"].ToString().Trim() == "0" && dt.Rows[i]["parentid"].ToString().Trim() != "0")
                {
                    dt.Rows[i]["MenuCatagoryID"] = CNN.getmenucatid(dt.Rows[i]["submenuid"].ToString().Trim());

                }
                // Each dish row takes its section id from its category, after child items have
                // been remapped.
                dt.Rows[i]["sectionid"] = CNN.getSectionId(Convert.ToInt32(dt.Rows[i]["MenuCatagoryID"]));
            }
            dt.AcceptChanges();
            ListBox1.Items.Add(" ");
            ListBox1.Items.Add("Free Dish:");

            // These headers are fixed English labels and do not go through funcLang.
            ListBox1.Items.Add(Globals.rdstr("Qty", 10) + Globals.rdstr("Amount", 10) + " EnName [CnName]");
            double[] rTotal = new double[CNN.roomdatatable.Rows.Count];
            for (int i = 0; i < CNN.roomdatatable.Rows.Count; i++)
            {
                double total = 0;
                double qty = 0;
                for (int j = 0; j < dt.Rows.Count; j++)
                {
                    if (Convert.ToInt32(dt.Rows[j]["sectionid"]) == Convert.ToInt32(CNN.roomdatatable.Rows[i]["roomid"]))
                    {
                        total += Convert.ToDouble(dt.Rows[j]["subtotal1"]);
                        qty += Convert.ToDouble(dt.Rows[j]["quantitiy1"]);
                    }
                }
                // rTotal is filled here in the same way as in ReportBySection.
                rTotal[i] = total;
                // Sections with no free-dish value are left out.
                if (total > 0)
                {
                    ListBox1.Items.Add(Globals.rdstr(Globals.StringFormat(qty, "0.00").Replace(".00", ""), 10) + " " + Globals.rdstr(Globals.StringFormat(total, "$0.00"), 10) + " " + CNN.getSectionName(Convert.ToInt32(CNN.roomdatatable.Rows[i]["roomid"])));
                }
            }


        }

        /// <summary>
        /// SectionTaxReport entries are comma-separated "sectionId|rateIndex" pairs. For example,
        /// "2|1,5|0" gives section 2 TAX1 and section 5 TAX. The first matching entry wins.
        /// </summary>
        private double getTaxRate(string SecID)
        {
            // Without SectionTaxReport every section gets rate 0, so the tax blocks that call this
            // method are not printed either.
            if (CNN.config("SectionTaxReport").Length > 0)
            {
                string[] taxrw = CNN.config("SectionTaxReport").Split(",".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < taxrw.Length; i++)
                {
                    // Each entry splits on "|" into the section id, compared as exact text, and
                    // the rate index.
                    string[] tax1 = taxrw[i].Split("|".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                    if (SecID == tax1[0])
                    {
                        // Index 0 to 3 picks TAX to TAX3. Any other index breaks out and returns
                        // 0.
                        switch (tax1[1])
                        {
                            case "0":
                                return CNN.TAX;

                            case "1":
                                return CNN.TAX1;

                            case "2":
                                return CNN.TAX2;

                            case "3":
                                return CNN.TAX3;

                        }
                        // The break ends the search at the first entry for this section, so a
                        // later entry for the same id is never read.
                        break;
                    }
                }
            }
            // Rate 0 covers a missing configuration, an unmatched section and an unknown rate
            // index.
            return 0;
        }

        private void ChOrderReport_CheckedChanged(object sender, EventArgs e)
        {
            ChOrderReport.BackColor = (ChOrderReport.Checked ? Color.White : Color.LightGray);
            // Turning on the hourly part adds a query for order amounts and another for tips for
            // each hour in the range.
            GetReport();
        }

        private void chTax_CheckedChanged(object sender, EventArgs e)
        {
            chTax.BackColor = (chTax.Checked ? Color.White : Color.LightGray);
            // Only the column layout of the per-type lines changes, but the whole report is still
            // queried again.
            GetReport();
        }

        /// <summary>
        /// Prints one "Total" line per configured category id, in the order the ids appear in the
        /// configuration.
        /// </summary>
        private void ReportByMenuCatagoryID(string[] catids)
        {
            MyDBC mdc = new MyDBC();
            DataTable dt = new DataTable();
            // This query has no freedish filter, so free dishes are included in these category
            // totals.
            string sql = "select submenu.submenuid,sum((dishprice+fee) * quantity) as subtotal1,sum(quantity) as quantitiy1 ,submenu.MenuCatagoryID,submenu.parentid  from  orderdetails,submenu,orders  where   orderdetails.DishID=submenu.submenuid and orders.OrderID=orderdetails.OrderID  and orders.timstamp>=" + st + " and orders.timstamp<" + et + " and  orderdetails.deleted =0  group by submenu.submenuid ";
            if (isHistory ) sql = "select submenu.submenuid,sum((dishprice+fee) * quantity) as subtotal1,sum(quantity) as quantitiy1 ,submenu.MenuCatagoryID,submenu.parentid  from   orderdetailshistory,submenu,ordersHistory  where    orderdetailshistory.DishID=submenu.submenuid and  ordershistory.OrderID=orderdetailsHistory.OrderID  and  ordershistory.timstamp>=" + st + " and  ordershistory.timstamp<" + et + " and   orderdetailshistory.deleted =0  group by submenu.submenuid ";
            // Rows are grouped per dish, so the category sums are built in code after child items
            // are remapped.
            mdc.TableFill(mdc.Mysqlconn, sql, ref dt);
            int count1 = dt.Rows.Count;

            mdc.Mysqlconn.Close();
            mdc.Mysqlconn.Dispose();
            mdc = null;
            // If nothing was sold, the method returns before the blank lines it would otherwise
            // add.
            if (count1 == 0) return;
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                if (dt.Rows[i]["MenuCatagoryID"].ToString().Trim() == "0" && dt.Rows[i]["parentid"].ToString().Trim() != "0")
                {
                    dt.Rows[i]["MenuCatagoryID"] = CNN.getmenucatid(dt.Rows[i]["submenuid"].ToString().Trim());

                }
            }
            dt.AcceptChanges();
            ListBox1.Items.Add("");

            // An id that appears twice in the configuration prints its line twice.
            for (int i = 0; i < catids.Length; i++)
            {
                double total = 0;
                for (int j = 0; j < dt.Rows.Count; j++)
                {
                    // Each configured id is parsed with Convert.ToInt32 for every row comparison.
                    if (Convert.ToInt32(dt.Rows[j]["MenuCatagoryID"]) == Convert.ToInt32(catids[i]))
                    {
                        total += Convert.ToDouble(dt.Rows[j]["subtotal1"]);

                    }
                }
                // Ids of 0 or below are summed but not printed.
                if (Convert.ToInt32(catids[i]) > 0)
                {
                    // The category name comes from CNN.getMenuCataName and the amount uses the
                    // "$0.00" format.
                    ListBox1.Items.Add(CNN.funcLang("Total") + " " + CNN.getMenuCataName(Convert.ToInt32(catids[i])) + " " + Globals.rdstr(Globals.StringFormat(total, "$0.00"), 10));
                }
            }
            ListBox1.Items.Add("");
        }

        /// <summary>
        /// Prints a quantity and amount line for each category that appears in the period's sales,
        /// ignoring ids 0 and below.
        /// </summary>
        public void ReportByMenuCatagoryID()
        {
            ListBox1.Items.Add("");
            // The heading "Catagory Report:" is fixed text and does not go through funcLang.
            ListBox1.Items.Add("Catagory Report:");
            MyDBC mdc = new MyDBC();
            DataTable dt = new DataTable();
            string sql = "select submenu.submenuid,sum((dishprice+fee) * quantity) as subtotal1,sum(quantity) as quantitiy1 ,submenu.MenuCatagoryID,submenu.parentid  from  orderdetails,submenu,orders  where   orderdetails.DishID=submenu.submenuid and orders.OrderID=orderdetails.OrderID  and orders.timstamp>=" + st + " and orders.timstamp<" + et + " and  orderdetails.deleted =0  group by submenu.submenuid ";
            if (isHistory ) sql = "select submenu.submenuid,sum((dishprice+fee) * quantity) as subtotal1,sum(quantity) as quantitiy1 ,submenu.MenuCatagoryID,submenu.parentid  from   orderdetailshistory,submenu,ordersHistory  where    orderdetailshistory.DishID=submenu.submenuid and  ordershistory.OrderID=orderdetailsHistory.OrderID  and  ordershistory.timstamp>=" + st + " and  ordershistory.timstamp<" + et + " and   orderdetailshistory.deleted =0  group by submenu.submenuid ";
            // This query matches the one in the overload above, so free dishes count here too.
            mdc.TableFill(mdc.Mysqlconn, sql, ref dt);
            int count1 = dt.Rows.Count;

            mdc.Mysqlconn.Close();
            mdc.Mysqlconn.Dispose();
            mdc = null;
            // With no sales, only the heading lines stay in the list.
            if (count1 == 0) return;
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                if (dt.Rows[i]["MenuCatagoryID"].ToString().Trim() == "0" && dt.Rows[i]["parentid"].ToString().Trim() != "0")
                {
                    dt.Rows[i]["MenuCatagoryID"] = CNN.getmenucatid(dt.Rows[i]["submenuid"].ToString().Trim());

                }
            }
            dt.AcceptChanges();
            DataView dv = dt.DefaultView;
            // Distinct category ids after the child items are remapped, one output line each.
            DataTable dt2 = dv.ToTable(true, new string[] { "MenuCatagoryID" });
            ListBox1.Items.Add(Globals.rdstr(CNN.funcLang("Quantity"), 10) + Globals.rdstr("#" + CNN.funcLang("Amount"), 10) + " " + CNN.funcLang("EnName [CnName]"));
            ListBox1.Items.Add("");
            for (int i = 0; i < dt2.Rows.Count; i++)
            {
                double total = 0;
                double qty = 0;
                for (int j = 0; j < dt.Rows.Count; j++)
                {
                    // Every distinct category is compared against every dish row, and the matches
                    // are summed into total and qty.
                    if (Convert.ToInt32(dt.Rows[j]["MenuCatagoryID"]) == Convert.ToInt32(dt2.Rows[i]["MenuCatagoryID"]))
                    {
                        total += Convert.ToDouble(dt.Rows[j]["subtotal1"]);
                        qty += Convert.ToDouble(dt.Rows[j]["quantitiy1"]);
                    }
                }
                // Category 0 and below is not printed, so any rows still holding category 0 drop
                // out here.
                if (Convert.ToInt32(dt2.Rows[i]["MenuCatagoryID"]) > 0)
                {
                    ListBox1.Items.Add(Globals.rdstr(Globals.StringFormat(qty, "0.00").Replace(".00", ""), 10) + " " + Globals.rdstr(Globals.StringFormat(total, "$0.00"), 10) + " " + CNN.getMenuCataName(Convert.ToInt32(dt2.Rows[i]["MenuCatagoryID"])));
                }
            }
            ListBox1.Items.Add("");
        }

        /// <summary>
        /// Builds the section report one day window at a time and merges the days into one table.
        /// It then prints per-section totals with optional per-order-type lines and a special-dish
        /// line for the first day.
        /// </summary>
        public void ReportBySection2019()
        {
            ListBox1.Items.Add("");
            ListBox1.Items.Add("Section Report:");
           
            // The quotes are removed from st and et so they can be parsed as DateTime bounds for
            // the day windows.
            DateTime date01 = Convert.ToDateTime(st.Replace("'", ""));
            DateTime date02 = Convert.ToDateTime(et.Replace("'", ""));
            int days = 1;

            // The first window ends one second before the next day starts, or at et when et comes
            // earlier.
            DateTime date021 = date01.AddDays(days).AddSeconds(-1);
            if (date021 > date02) date021 = date02;

           // One MyDBC instance serves every day query and the final special-dish query, and is
           // closed at the end.
           MyDBC mdc = new MyDBC();
            string sql = "";
                   
            DataTable dt = new DataTable();
        // Walks the range one day at a time. Each window is [day start, day start + 1 day - 1 s),
        // and the next window starts one second after the previous end. The last window is capped
        // at the range end. For a two-day range from midnight to midnight this runs twice and
        // stops when date01 reaches date02.
        while (date021 <= date02 && date01 < date02)
        {
          
               
            // Each day's query groups by dish and order type within that day, so the same dish can
            // appear once per day and per type.
            sql = "select submenu.submenuid,sum((dishprice+fee) * quantity) as subtotal1,sum(quantity) as quantitiy1 ,submenu.MenuCatagoryID,submenu.parentid ,0 as sectionid,orders.ordertype  from  orderdetails,submenu,orders  where   orderdetails.DishID=submenu.submenuid and orders.OrderID=orderdetails.OrderID  and orders.timstamp>=" + CNN.GetDateStr(date01) + " and orders.timstamp<" + CNN.GetDateStr(date021) + " and  orderdetails.deleted =0   and  orderdetails.freedish=0  group by submenu.submenuid, orders.ordertype ";
            if (isHistory ) sql = "select submenu.submenuid,sum((dishprice+fee) * quantity) as subtotal1,sum(quantity) as quantitiy1 ,submenu.MenuCatagoryID,submenu.parentid ,0 as sectionid,ordersHistory.ordertype  from   orderdetailshistory,submenu,ordersHistory  where    orderdetailshistory.DishID=submenu.submenuid and  ordershistory.OrderID=orderdetailsHistory.OrderID  and ordershistory.timstamp>=" + CNN.GetDateStr(date01) + " and  ordershistory.timstamp<" + CNN.GetDateStr(date021) + " and   orderdetailshistory.deleted =0   and   orderdetailshistory.freedish=0  group by submenu.submenuid, ordersHistory.ordertype ";
           
            DataTable dtDay = new DataTable();
            // Days with no rows leave dt unchanged.
            mdc.TableFill(mdc.Mysqlconn, sql, ref dtDay);

            // The first non-empty day is copied so dt takes its columns. Later days are merged in.
            // Without a primary key, Merge appends rows, so a dish sold on several days leaves one
            // row per day. The per-section loop below adds them up.
            if (dt.Rows.Count == 0 && dtDay.Rows.Count > 0) { dt = dtDay.Copy(); }
            else
            {
                if (dtDay.Rows.Count > 0)
                {
                    dt.Merge(dtDay);
                }
            
            }
            
             // The next window starts one second after the previous end, which puts it at the
             // start of the next day.
             date01 = date021.AddSeconds(1);
           date021 = date01.AddDays(days).AddSeconds(-1);
            // The last window is capped at the range end, and the loop condition stops once date01
            // reaches date02.
            if (date021 > date02) date021 = date02;
        }
            int count1 = dt.Rows.Count;


            // If no day had sales, the method returns after the "Section Report:" heading.
            if (count1 == 0) return;
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                // Rows with a null category keep sectionid 0 and therefore match no real section.
                if (dt.Rows[i]["MenuCatagoryID"] != DBNull.Value)
                {
                    if (dt.Rows[i]["MenuCatagoryID"].ToString().Trim() == "0" && dt.Rows[i]["parentid"].ToString().Trim() != "0")
                    {
                        dt.Rows[i]["MenuCatagoryID"] = CNN.getmenucatid(dt.Rows[i]["submenuid"].ToString().Trim());

                    }
                    dt.Rows[i]["sectionid"] = CNN.getSectionId(Convert.ToInt32(dt.Rows[i]["MenuCatagoryID"]));
                }

            }
            dt.AcceptChanges();

            // With one section or none, the section name column is left out of the header.
            if (CNN.roomdatatable.Rows.Count <= 1)
            {
                ListBox1.Items.Add(Globals.rdstr(CNN.funcLang("Quantity"), 10) + Globals.rdstr(CNN.funcLang("Amount"), 10));
            }
            else
            {
                ListBox1.Items.Add(Globals.rdstr(CNN.funcLang("Qty"), 6) + Globals.rdstr(CNN.funcLang("Amount"), 9) + " " + CNN.funcLang("EnName [CnName]"));
            }
            ListBox1.Items.Add("");
            // The order-type table is loaded on first use, as in ReportBySection.
            if (CNN.OrderTypeTB.Rows.Count == 0) MainLibLite.loadOrderTypeTB();
            DataRow[] rowsot = CNN.OrderTypeTB.Select("isenable =1", "isdefault");

            double[] tmpAmount = new double[rowsot.Length];



            // SectionTotalReport uses the same pipe-separated section ids as in ReportBySection.
            string[] sectionReport = CNN.config("SectionTotalReport").Split("|".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
            for (int i = 0; i < CNN.roomdatatable.Rows.Count; i++)
            {
                double total = 0;
                double qty = 0;
                for (int j = 0; j < rowsot.Length; j++)
                {
                    tmpAmount[j] = 0;
                }
                for (int j = 0; j < dt.Rows.Count; j++)
                {
                    // Rows from every day are summed together here, so the merged per-day
                    // duplicates add up into one section total.
                    if (Convert.ToInt32(dt.Rows[j]["sectionid"]) == Convert.ToInt32(CNN.roomdatatable.Rows[i]["roomid"]))
                    {
                        total += Convert.ToDouble(dt.Rows[j]["subtotal1"]);
                        qty += Convert.ToDouble(dt.Rows[j]["quantitiy1"]);
                        for (int k = 0; k < rowsot.Length; k++)
                        {
                            if (Convert.ToInt32(dt.Rows[j]["ordertype"]) == Convert.ToInt32(rowsot[k]["id"]))
                            {
                                tmpAmount[k] += Convert.ToDouble(dt.Rows[j]["subtotal1"]);
                            }
                        }

                    }
                }
                // A single section prints without its name, matching the header above.
                if (CNN.roomdatatable.Rows.Count == 1)
                {
                    ListBox1.Items.Add(Globals.rdstr(Globals.StringFormat(qty, "0.00").Replace(".00", ""), 10) + " " + Globals.rdstr(Globals.StringFormat(total, "$0.00"), 10));
                }
                else
                {
                    ListBox1.Items.Add(Globals.rdstr(Globals.StringFormat(qty, "0.00").Replace(".00", ""), 6) + " " + Globals.rdstr(Globals.StringFormat(total, "$0.00"), 9) + " " + CNN.getSectionName(Convert.ToInt32(CNN.roomdatatable.Rows[i]["roomid"])));
                }
                if (sectionReport.Length > 0)
                {
                    // The per-type lines follow only for sections listed in SectionTotalReport,
                    // and they include types whose amount is 0.
                    int idx = Array.IndexOf<string>(sectionReport, CNN.roomdatatable.Rows[i]["roomid"].ToString().Trim());
                    if (idx != -1)
                    {
                        for (int k = 0; k < rowsot.Length; k++)
                        {
                            ListBox1.Items.Add("            ( " + CNN.OrdertypeName(Convert.ToInt32(rowsot[k]["id"])) + ":" + Globals.rdstr(Globals.StringFormat(tmpAmount[k], "$0.00"), 10).Trim() + " )");
                        }
                    }
                }
            }
            // Reset to the start of the range, because the day loop moved date01 forward. The
            // special-dish query then covers only the first day again.
            date01 = Convert.ToDateTime(st.Replace("'", ""));
            date02 = Convert.ToDateTime(et.Replace("'", ""));
            days = 1;

            // date021 is rebuilt from the restored start, so the window ends one second before the
            // next day or at et.
            date021 = date01.AddDays(days).AddSeconds(-1);
            if (date021 > date02) date021 = date02;

            sql = "select   sum((OrderDetails.dishprice+OrderDetails.fee) *  orderdetails.quantity) as subtotal1,sum(OrderDetails.quantity) as quantitiy1  from  orderdetails,orders  where  orderdetails.DishID like 'XXXSP%'";
            

            // As in ReportBySection, the special-dish sum counts only paid or partly paid orders
            // and skips free dishes.
            sql += "and orders.OrderID=orderdetails.OrderID  and orders.timstamp>=" + CNN.GetDateStr(date01) + " and orders.timstamp<" + CNN.GetDateStr(date021) + "  and (orders.paystatus =1 or orders.paidamount >0 )   and  orderdetails.deleted =0    and  orderdetails.freedish=0  ";

            if (isHistory ) sql = "select   sum((OrderDetailsHistory.dishprice+OrderDetailsHistory.fee) *   orderdetailshistory.quantity) as subtotal1,sum(OrderDetailsHistory.quantity) as quantitiy1  from   orderdetailshistory,ordersHistory  where   orderdetailshistory.DishID like 'XXXSP%'";

            if (isHistory ) sql += "and  ordershistory.OrderID=orderdetailsHistory.OrderID  and  ordershistory.timstamp>=" + CNN.GetDateStr(date01) + " and  ordershistory.timstamp<" + CNN.GetDateStr(date021) + "  and (ordersHistory.paystatus =1 or  ordershistory.paidamount >0 )   and   orderdetailshistory.deleted =0    and   orderdetailshistory.freedish=0  ";

            DataTable dt1 = new DataTable();
            mdc.TableFill(mdc.Mysqlconn, sql, ref dt1);

            // The connection is released only after the special-dish query, since the day loop
            // reused it.
            mdc.Mysqlconn.Close();
            mdc.Mysqlconn.Dispose();
            mdc = null;

            try
            {
                if (dt1.Rows.Count > 0)
                {
                    if (Convert.ToDouble(dt1.Rows[0]["subtotal1"]) > 0)
                    {
                        ListBox1.Items.Add(Globals.rdstr(Globals.StringFormat(Convert.ToDouble(dt1.Rows[0]["quantitiy1"]), "0.00").Replace(".00", ""), 6) + " " + Globals.rdstr(Globals.StringFormat(Convert.ToDouble(dt1.Rows[0]["subtotal1"]), "$0.00"), 9) + " special  Dish 特别菜");
                    }
                }
            }
            catch
            {
            }
         
        }


    }
}

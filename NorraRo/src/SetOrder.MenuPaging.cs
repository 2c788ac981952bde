/*
 * Implements the order-entry form's kitchen sending, order switching, order closing, customer
 * ticket drawing, shortcut-key capture and paging of the menu and quick-special buttons. Most
 * handlers read or replace the shared static CNN.ordertable, whose row 0 is taken as the current
 * order, and OrderDetailDataTable, which holds the current order's item rows. Kitchen printing
 * copies the detail table into a PrintData object and hands it to a background thread; the UI
 * thread then marks the rows that GetPrintOrderDetail returns. The paging handlers change
 * menupagenum or QSpMenuPageNum first, then select and sort the rows again and pass them to
 * ShowSubMenu or ShowQuickSpecial. setMyradioSet, setMybnSP and Setmycontrol map a numeric slot to
 * one of the fixed rdN or bnN controls.
 */
using System;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Threading;
using System.Windows.Forms;

using MySql.Data.MySqlClient;

using CommonBase;

namespace NorraRo
{
    #region Class

    public partial class SetOrder : Form
    {
        /// <summary>
        /// Does nothing when the order grid's default view has no rows. Otherwise it has two paths,
        /// chosen by the 'finished' flag on row 0 of CNN.ordertable: a first send that prints
        /// straight away, or a resend that asks for confirmation. Both paths print a copy of the
        /// details on a separate thread, mark rows finished, refresh the list, and may close the
        /// form.
        /// </summary>
        private void sendAllDishesToKitchen()
        {
            if (this.OrderDetailDataTable.DefaultView.Count > 0)
            {
                // Runs the bnSAll_Click handler with extra arguments, passing the opposite of
                // PrintCheckReturnToMain, and then calls OutputDB. Both calls happen before the
                // PayStatus and finished flags are read from CNN.ordertable row 0, so those reads
                // see the state after these calls.
                this.bnSAll_Click(null,null,true,!CNN.PrintCheckReturnToMain,1);
                this.OutputDB();
                // Read once here and used by both branches, so the print job carries the pay state
                // as it stood before printing started.
                bool isPaid = CNN.GetBoolean(CNN.ordertable.Rows[0]["PayStatus"]);
                // A false 'finished' on the order row selects the first-send path. True means the
                // order was already sent, so the else branch asks before printing again.
                if (!CNN.GetBoolean(CNN.ordertable.Rows[0]["finished"]))
                {
                    // Labels are printed only when label printing is on, the order has a positive
                    // OrderID and OrderType is not 1. printLabel runs before the kitchen print
                    // thread starts and printLabel2 runs after it.
                    if (CommonBase.CNN.IsPrintLabel && this.OrderID > 0 && this.OrderType != 1)
                    {

                        // A snapshot is stored in LabelOrderDetail before printLabel is called, so
                        // the label code works from a copy taken at this moment.
                        LabelOrderDetail = OrderDetailDataTable.Copy();
                        printLabel(OrderID);
                    }

                    PrintData pd = new PrintData();
                    // The print-sequence update needs both flags to be set, and it runs before the
                    // detail table is copied at the next step.
                    if (CommonBase.CNN.blnPrintSeq && CommonBase.CNN.blnHasPrintSeq)
                    {
                        updatePrintSeqInformation();
                    }
                    // The print thread gets its own copy because the UI thread goes on to change
                    // 'finished' and 'clicked' on the live rows while printing may still be
                    // running.
                    DataTable dt3 = this.OrderDetailDataTable.Copy();
                    pd.IsOrderPaid = isPaid;
                    pd.printDataTable = dt3;
                    try
                    {
                        // Any exception inside the print thread is caught and only its message is
                        // logged through TestLog. Nothing reaches the UI, and the order is still
                        // marked printed below.
                        Thread ptrdtrd = new Thread(new ParameterizedThreadStart(delegate(object o)
                        {
                            try
                            {
                                this.PrintDocThread(o);
                            }
                            catch (Exception ex)
                            {
                                GlobalFunctions.TestLog(ex.Message);
                            }
                        }));
                        ptrdtrd.Start(pd);
                    }
                    catch
                    {
                        // When creating or starting the thread throws, printing falls back to the
                        // calling thread. Any exception there is swallowed without a message.
                        try
                        {
                            this.PrintDocThread(pd);
                        }
                        catch
                        {
                        }
                    }

                    if (CommonBase.CNN.IsPrintLabel && this.OrderID > 0 && this.OrderType != 1)
                    {
                        this.printLabel2(this.OrderID);
                    }
                    // Set as soon as the thread is started, not when printing finishes, so it
                    // records that a print was launched.
                    this.isOrderPrinted = true;
                    // Each row that GetPrintOrderDetail picks out is flagged finished and
                    // unclicked, and ShowList then redraws the grid from those flags.
                    DataRow[] NoPrintDetail = this.GetPrintOrderDetail(this.OrderDetailDataTable);
                    foreach (DataRow aRow in NoPrintDetail)
                    {
                        aRow["finished"] = true;
                        aRow["clicked"] = false;
                    }

                    ShowList();

                    // With PrintCheckReturnToMain set, the form closes itself after sending, and
                    // return skips any code that follows.
                    if (CNN.PrintCheckReturnToMain)
                    {
                        btnclose_Click(null, null);
                        return;

                    }
                }
                else
                {

                    // By this point bnSAll_Click and OutputDB have already run, so pressing Cancel
                    // at this prompt stops only the reprint and not those earlier calls.
                    // ReceiptStyle "3" only changes the wording of the prompt.
                    string msgstr = "Do you want to send your order to kitchen again?";

                    if (CNN.ReceiptStyle == "3")
                    {
                        msgstr = "Do you print  your order again ?";
                    }
                    if (MessageBox.Show(msgstr, "", MessageBoxButtons.OKCancel) == DialogResult.Cancel)
                    {
                        return;
                    }

                    // The label logic is the same as in the first-send path: copy the details into
                    // LabelOrderDetail before printLabel. This branch has no printLabel2 call
                    // after printing.
                    if (CommonBase.CNN.IsPrintLabel && this.OrderID > 0 && this.OrderType != 1)
                    {
                        this.LabelOrderDetail = this.OrderDetailDataTable.Copy();
                        this.printLabel(this.OrderID);
                    }

                    PrintData pd = new PrintData();
                    if (CommonBase.CNN.blnPrintSeq && CommonBase.CNN.blnHasPrintSeq)
                    {
                        updatePrintSeqInformation();
                    }
                    DataTable dt3 = OrderDetailDataTable.Copy();
                    pd.IsOrderPaid = isPaid;
                    pd.printDataTable = dt3;
                    // Unlike the first path, thread creation here has no outer try/catch that
                    // falls back to printing on the UI thread.
                    Thread ptrdtrd = new Thread(new ParameterizedThreadStart(delegate(object o)
                    {
                        try
                        {
                            this.PrintDocThread(o);
                        }
                        catch (Exception ex)
                        {
                            GlobalFunctions.TestLog(ex.Message);
                        }
                    }));
                    ptrdtrd.Start(pd);
                    this.isOrderPrinted = true;
                    // Rows are marked finished and unclicked again, the same way as on first send,
                    // so the grid shows the current flags after a reprint.
                    DataRow[] NoPrintDetail = this.GetPrintOrderDetail(this.OrderDetailDataTable);
                    foreach (DataRow aRow in NoPrintDetail)
                    {
                        aRow["finished"] = true;
                        aRow["clicked"] = false;
                    }
                    ShowList();

                    if (CNN.PrintCheckReturnToMain)
                    {
                        btnclose_Click(null, null);

                    }
                }
            }
        }
        /// <summary>
        /// Takes focus back and sets TabIndex to 0 each time the form repaints.
        /// </summary>
        private void SetOrder_Paint(object sender, PaintEventArgs e)
        {
            this.Focus();
            this.TabIndex = 0;
        }

        /// <summary>
        /// Opens the nearest earlier unpaid order of the current business day, but only after
        /// CanBeClose returns 0; any other value leaves the form unchanged. The query is sorted by
        /// OrderID descending, so dv[0] is the order with the highest OrderID among those that
        /// match.
        /// </summary>
        private void bnPrevOrder_Click(object sender, EventArgs e)
        {
            int i = CanBeClose();
            if (i == 0)
            {
                IDbConnection dbcn = GlobalLib.InitDB(CNN.GetConnectionString());
                // The value from GuidAvoidCache is selected as a literal column, so the SQL text
                // changes on every call. Type-1 orders are included only when their WaiterID
                // equals loginWaiterID; orders of every other type are included for all waiters.
                string strSQL = "SELECT ord.OrderID, ord.WaiterID, '" + GlobalFunctions.GuidAvoidCache() + "' FROM orders ord WHERE (((OrderType=1) AND (WaiterID="
					+ loginWaiterID + ")) OR (OrderType>1) OR (OrderType<1)) ";

                int hour4 = 0;
                // Parsing "6 am" gives hour 6, which serves as the boundary between business days.
                hour4 = Convert.ToDateTime("6 am").Hour;
                // For example, at 14:00 on day D the window is D 06:00 up to D+1 06:00. At 03:00
                // on day D it is D-1 06:00 up to D 06:00, so orders taken after midnight still
                // count as the previous day's.
                if (DateTime.Now.Hour >= hour4)
                {
                    strSQL += " AND (TimStamp>=" + CNN.GetDateStr(DateTime.Today.AddHours(hour4)) +
                        ") AND (TimStamp<" + CNN.GetDateStr(DateTime.Today.AddDays(1).AddHours(hour4)) + ")";
                }
                else
                {
                    strSQL += " AND (TimStamp>=" + CNN.GetDateStr(DateTime.Today.AddDays(-1).AddHours(hour4)) +
                        ") AND (TimStamp<" + CNN.GetDateStr(DateTime.Today.AddHours(hour4)) + ")";
                }

                // When TodaysID is 0 no TodaysID filter is added, so any unpaid order in the
                // window can be picked.
                if (this.TodaysID > 0)
                {
                    strSQL += " AND TodaysID<" + this.TodaysID + " ";
                }

                strSQL += " AND PayStatus = false ORDER BY OrderID DESC";

                // This replaces the shared CNN.ordertable with the result set. OrderID is made the
                // primary key so the rows can be looked up by order number.
                CNN.ordertable = GlobalLib.TableFill(dbcn, strSQL);
                CNN.ordertable.PrimaryKey = new DataColumn[1] {
                    CNN.ordertable.Columns["OrderID"]
                };
                dbcn.Close();

                if (CNN.ordertable == null)
                {
                    return;
                }

                DataView dv = CNN.ordertable.DefaultView;


                // The current form closes first. The new SetOrder is then built from the found
                // row's WaiterID and OrderID, shown modally, and disposed once that dialog
                // returns.
                if (dv.Count > 0)
                {
                    Close();
                    SetOrder frm = GetInstance(Convert.ToInt32(dv[0]["WaiterID"]), 0, Convert.ToInt32(dv[0]["OrderID"]), 0);
                    frm.ShowDialog();
                    frm.Close();
                    frm.Dispose();
                }
                else
                {
                    MessageBox.Show("No any previous unpaid order.");
                }
            }
        }

        /// <summary>
        /// Mirrors bnPrevOrder_Click but moves forward: it picks the smallest OrderID whose
        /// TodaysID is higher than this one's, within the same 6 am business-day window. If no
        /// order is found, it opens a fresh order screen instead, but only when the current order
        /// has items.
        /// </summary>
        private void bnNextOrder_Click(object sender, EventArgs e)
        {
            int i = CanBeClose();
            if (i == 0)
            {
                IDbConnection dbcn = GlobalLib.InitDB(CNN.GetConnectionString());
                string strSQL = "SELECT OrderID, WaiterID,'" + GlobalFunctions.GuidAvoidCache() + "' FROM orders WHERE (((OrderType=1) AND (WaiterID="
					+ loginWaiterID + ")) OR (OrderType>1) OR (OrderType<1)) ";

                int hour4 = 0;
                hour4 = Convert.ToDateTime("6 am").Hour;
                if (DateTime.Now.Hour >= hour4)
                {
                    strSQL += " AND (TimStamp>=" + CNN.GetDateStr(DateTime.Today.AddHours(hour4)) +
                        ") AND (TimStamp<" + CNN.GetDateStr(DateTime.Today.AddDays(1).AddHours(hour4)) + ")";
                }
                else
                {
                    strSQL += " AND (TimStamp>=" + CNN.GetDateStr(DateTime.Today.AddDays(-1).AddHours(hour4)) +
                        ") AND (TimStamp<" + CNN.GetDateStr(DateTime.Today.AddHours(hour4)) + ")";
                }

                // When TodaysID is 0, only orders that also have TodaysID 0 are searched; the
                // previous-order handler adds no filter in that case.
                if (this.TodaysID > 0)
                {
                    strSQL += " AND TodaysID>" + this.TodaysID + " ";
                }
                else
                {
                    strSQL += " AND TodaysID=0 ";
                }

                // Ascending order makes dv[0] the closest following order.
                strSQL += " AND PayStatus = false ORDER BY OrderID ASC";

                CNN.ordertable = GlobalLib.TableFill(dbcn, strSQL);
                CNN.ordertable.PrimaryKey = new DataColumn[1] {
                    CNN.ordertable.Columns["OrderID"]
                };
                dbcn.Close();

                if (CNN.ordertable == null)
                {
                    return;
                }

                DataView dv = CNN.ordertable.DefaultView;


                if (dv.Count > 0)
                {
                    Close();
                    SetOrder frm = GetInstance(Convert.ToInt32(dv[0]["WaiterID"]), 0, Convert.ToInt32(dv[0]["OrderID"]), 0);
                    frm.ShowDialog();
                    frm.Close();
                    frm.Dispose();
                }
                else
                {
                    // With no later order and an empty grid, the handler does nothing at all.
                    if (OrderDetailDataTable.DefaultView.Count > 0)
                    {
                        Close();

                        // For type-1 orders the next screen is the table-setting form. Other types
                        // get a new SetOrder with OrderID 0, keeping the same server, OrderType
                        // and cid.
                        if (OrderType == 1)
                        {
                            frmTableSetting frm1 = frmTableSetting.GetInstance();
                            frm1.ShowDialog();
                            frm1.Close();
                            frm1.Dispose();
                        }
                        else
                        {
                            SetOrder frm2 = GetInstance(server, OrderType, 0, cid);
                            frm2.ShowDialog();
                            frm2.Close();
                            frm2.Dispose();
                        }

                        // Set only after the new dialog has been closed, because ShowDialog blocks
                        // until then.
                        CNN.isPopUp = true;
                    }
                }
            }
        }
        /// <summary>
        /// PrintPage handler for the customer ticket. f is a vertical cursor in page units that
        /// starts at 0 and moves down after each block. The page shows the restaurant name, the
        /// current time, then TodaysID with the order-type name, then optional customer lines and
        /// an optional note, each separated by dashed rules.
        /// </summary>
        private void printOrderNumberTicket4CustomerSelfOrder(object sender, PrintPageEventArgs e)
        {
            float f = 0.0f;

            float linespacing = 0f;

            printOrderNumberTicket4CustomerSelfOrder_fmt.Alignment = StringAlignment.Center;
            string str = "";


            float th = printOrderNumberTicket4CustomerSelfOrder_titleheadfont.GetHeight(e.Graphics);
            // Every centered block uses the full CNN.intPrintAreaWidth so that
            // printOrderNumberTicket4CustomerSelfOrder_fmt can center it.
            RectangleF rec = new RectangleF(0, f, (float)CommonBase.CNN.intPrintAreaWidth, f);
            str = CommonBase.CNN.resname;
            e.Graphics.DrawString(str, printOrderNumberTicket4CustomerSelfOrder_titleheadfont, Brushes.Black, rec, printOrderNumberTicket4CustomerSelfOrder_fmt);

            // The cursor moves by the font height times the line count from strLinenum. For
            // example, a 20-unit font and a name that counts as 2 lines move f from 0 to 40.
            f += th * CommonBase.CNN.strLinenum(str);

            str = DateTime.Now.ToString();
            th = printOrderNumberTicket4CustomerSelfOrder_adfont.GetHeight(e.Graphics);
            th = th * CommonBase.CNN.strLinenum(str);
            rec = new RectangleF(0, f, (float)CommonBase.CNN.intPrintAreaWidth, f + th);
            e.Graphics.DrawString(str, printOrderNumberTicket4CustomerSelfOrder_adfont, Brushes.Black, rec, printOrderNumberTicket4CustomerSelfOrder_fmt);
            f += th;
            // The order number and the order-type name are joined with CRLF into one centered
            // string, and its height is again font height times strLinenum.
            str = "Order #:" + this.TodaysID + CommonBase.GlobalConstants.CRLF + CommonBase.CNN.Ordertypes(this.OrderType);
            th = printOrderNumberTicket4CustomerSelfOrder_adfont.GetHeight(e.Graphics);
            th = th * CommonBase.CNN.strLinenum(str);
            rec = new RectangleF(0, f, (float)CommonBase.CNN.intPrintAreaWidth, f + th);
            e.Graphics.DrawString(str, printOrderNumberTicket4CustomerSelfOrder_headfont, Brushes.Black, rec, printOrderNumberTicket4CustomerSelfOrder_fmt);

            // The gap after the order number is one and a half times the block's height. For
            // example, th of 40 adds 60 to f.
            f += Convert.ToSingle(th * 1.5);

            // The customer section appears only when cid is non-zero. Inside it, the name, phone
            // and address lines are each printed only when not empty. writeLine2e moves f itself
            // through its ref argument.
            if (this.cid != 0)
            {
                str = "-------------------------------------------------";
                CommonBase.CNN.writeLine2e(e.Graphics, str, printOrderNumberTicket4CustomerSelfOrder_cufnt, 1, linespacing, ref f, false);

                if (!this.cname.Equals(string.Empty))
                {
                    str = "Customer: " + this.cname;
                    CommonBase.CNN.writeLine2e(e.Graphics, str, printOrderNumberTicket4CustomerSelfOrder_cufntB, 1, linespacing, ref f, false);
                }
                if (!this.cphone.Equals(string.Empty))
                {
                    str = "Phone: " + this.cphone;
                    CommonBase.CNN.writeLine2e(e.Graphics, str, printOrderNumberTicket4CustomerSelfOrder_cufntB, 1, linespacing, ref f, false);
                }
                if (!this.caddr.Equals(string.Empty))
                {
                    str = this.caddr;
                    // The address is written by writestring2e with 50 as its width argument. f is
                    // then moved down by two cufnt line heights by hand before the city and zip
                    // line.
                    CommonBase.CNN.writestring2e(e.Graphics, str, 50, printOrderNumberTicket4CustomerSelfOrder_cufntB, linespacing, ref f, false);
                    f += printOrderNumberTicket4CustomerSelfOrder_cufnt.GetHeight(e.Graphics);
                    f += printOrderNumberTicket4CustomerSelfOrder_cufnt.GetHeight(e.Graphics);
                    str = this.ccity + "," + this.czip;
                    CommonBase.CNN.writeLine2e(e.Graphics, str, printOrderNumberTicket4CustomerSelfOrder_cufntB, 1, linespacing, ref f, false);
                }
            }
            str = "-------------------------------------------------";
            CommonBase.CNN.writeLine2e(e.Graphics, str, printOrderNumberTicket4CustomerSelfOrder_cufnt, 1, linespacing, ref f, false);

            string orderNote = this.cnote;

            // The note prints only when CNN.printnote is on and cnote is neither null nor empty.
            // The null check comes first so that Equals is never called on null.
            if (CNN.printnote && orderNote != null && !orderNote.Equals(string.Empty))
            {
                CommonBase.CNN.spe2e(e.Graphics, ref f);
                str = orderNote;
                CommonBase.CNN.writeLine2e(e.Graphics, str, printOrderNumberTicket4CustomerSelfOrder_cufnt, 1, linespacing, ref f, false);
                // The two CRLF lines add blank space at the foot of the ticket after the note.
                CommonBase.CNN.writeLine2e(e.Graphics, CommonBase.GlobalConstants.CRLF, printOrderNumberTicket4CustomerSelfOrder_cufnt, 1, linespacing, ref f, false);
                CommonBase.CNN.writeLine2e(e.Graphics, CommonBase.GlobalConstants.CRLF, printOrderNumberTicket4CustomerSelfOrder_cufnt, 1, linespacing, ref f, false); }
        }

        /// <summary>
        /// Builds two shortcut buffers from the keys typed. Letters go to the category buffer until
        /// the dish buffer has any content, and after that they go to the dish buffer. Digits and
        /// '-' always go to the dish buffer. For example, typing a, b, 1, 2, c gives category "ab"
        /// and dish "12c". Any other character is ignored.
        /// </summary>
        private void SetOrder_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            if ((((e.KeyChar >= 'A') & (e.KeyChar <= 'Z')) | ((e.KeyChar >= 'a') & (e.KeyChar <= 'z'))))
            {
                if (sUserTypedShortcutKey4Dish != "")
                    sUserTypedShortcutKey4Dish = sUserTypedShortcutKey4Dish + e.KeyChar;
                else
                    sTempUserTypedShortcutKey4Category = sTempUserTypedShortcutKey4Category + e.KeyChar;
            }
            if ((((e.KeyChar >= '0') & (e.KeyChar <= '9')) | (e.KeyChar == '-')))
            {
                sUserTypedShortcutKey4Dish = sUserTypedShortcutKey4Dish + e.KeyChar;
            }


        }

        /// <summary>
        /// Returns 1 when the order must not close yet, and 0 after it has been saved, locked and
        /// unlocked, or deleted. The send check applies only when bSendOrderBeforeClose is on, the
        /// grid has rows and getOrderPayStatus returns 0.
        /// </summary>
        private int close_order()
        {

            if (CNN.bSendOrderBeforeClose && this.OrderDetailDataTable != null && this.OrderDetailDataTable.DefaultView.Count > 0 && CNN.getOrderPayStatus(OrderID) == 0)
            {
                // Without selected-dish sending, every item must be sent or scheduled. With it,
                // closing is blocked only when IfnonFinished and IfnonScheduled both return true.
                if (!CommonBase.CNN.bSendSelectedDish)
                {
                    if (!this.IsAllOrderItemSentOrScheduled())
                    {
                        MessageBox.Show("You must send all dish(es) before close the order!","Warning",MessageBoxButtons.OK);
                        return 1;
                    }
                }
                else
                {
                    if (IfnonFinished() && IfnonScheduled())
                    {
                        MessageBox.Show("You must send order before close it!","Warning", MessageBoxButtons.OK);
                        return 1;
                    }
                }
            }
            // This save sequence runs before the database is checked for detail rows below, so the
            // empty-order test sees what was just written.
            this.ClearFlag();
            bnSAll_Click(null, null, false, false);
            this.OutputDB();
            this.SetSingleOrder();
            // An OrderID of 0 skips the lock step. Otherwise row 0 is flagged locked and OutputDB
            // is called again to store it.
            if (this.OrderID != 0)
            {
                if (CNN.ordertable.Rows.Count > 0)
                {
                    CNN.ordertable.Rows[0]["locked"] = true;
                    this.OutputDB();
                }
                else
                {
                    MessageBox.Show("No item in this order . ");
                }
            }
            IDbConnection dbcn = GlobalLib.InitDB(CNN.GetConnectionString());
            DataTable tempDTable = new DataTable();
            // GetOrderDetailInfo fills tempDTable through the ref parameter. Zero rows means the
            // order has no stored details, and that leads to deleting the order entirely.
            CNN.GetOrderDetailInfo(ref dbcn, OrderID, ref tempDTable);
            if (tempDTable.Rows.Count == 0)
            {
                // There is no transaction against this order, then :
                UnLockRow(OrderID);
                // After the row is unlocked, a new connection runs the deletes by OrderID. The
                // order is orderdetails, orders, orderNtable, and then specialdetails, which is
                // keyed by its OID column.
                dbcn = GlobalLib.InitDB(CNN.GetConnectionString());
                string strSQL = "delete from orderdetails where OrderID=" + OrderID;
                GlobalLib.UpdateDB(dbcn, strSQL);
                strSQL = "delete from orders where OrderID=" + OrderID;
                GlobalLib.UpdateDB(dbcn, strSQL);
                strSQL = "delete from orderNtable where OrderID=" + OrderID;
                GlobalLib.UpdateDB(dbcn, strSQL);
                strSQL = "delete from specialdetails where OID=" + OrderID;
                GlobalLib.UpdateDB(dbcn, strSQL);


                dbcn.Close();

            }
            else
            {
                // When details exist, row 0 of CNN.ordertable is flagged locked in memory and then
                // UnLockRow is called for the order; nothing is deleted.
                CNN.ordertable.Rows[0]["locked"] = true;
                UnLockRow(OrderID);
                dbcn.Close();
            }
            return 0;
        }


        /// <summary>
        /// Buttons with empty text are ignored. The Tag must parse as an int; int.Parse throws
        /// otherwise. That number is the section passed to SetSection.
        /// </summary>
        private void rdA_CheckedChanged_1(object sender, EventArgs e)
        {
            if (((RadioButton)sender).Text == "")
            {
                return;
            }

            int i = int.Parse(((RadioButton)sender).Tag.ToString());
            // Highlighting happens only when sectionRows is at least 1. The button remembered in
            // PrevSectionRd goes back to sectionBgcolor with Standard style, and the sender gets
            // sectionCurrentColor with Flat style and becomes PrevSectionRd.
            if (sectionRows >= 1)
            {

                if (PrevSectionRd == null)
                {
                    PrevSectionRd = (RadioButton)sender;
                    ((RadioButton)sender).BackColor = sectionCurrentColor;
                    ((RadioButton)sender).FlatStyle = FlatStyle.Flat;
                }
                else
                {
                    PrevSectionRd.BackColor = sectionBgcolor;
                    PrevSectionRd.FlatStyle = FlatStyle.Standard;
                    ((RadioButton)sender).BackColor = sectionCurrentColor;
                    PrevSectionRd = (RadioButton)sender;
                    ((RadioButton)sender).FlatStyle = FlatStyle.Flat;
                }

            }

            this.SetSection(i);
        }

        private void Pnlist_Paint(object sender, PaintEventArgs e)
        {

        }

        /// <summary>
        /// Shrinks the font until displayname fits within 3 × (twidth − 36) measured pixels. If it
        /// already fits, oldfont is returned unchanged. Otherwise each step lowers the size by 0.5
        /// pt in bold, down to at most 3 pt less, and the final −3 pt font is returned without
        /// measuring it. For example, twidth 136 gives a limit of 300; a name measuring 340 at 12
        /// pt and 290 at 11.5 pt returns 11.5 pt bold. A twidth of 36 or less makes every check
        /// fail, so the result is always size −3.
        /// </summary>
        public Font getfontsize(Font oldfont, string displayname, int twidth)
        {
            Font nf = oldfont;
            if (this.CreateGraphics().MeasureString(displayname, nf).Width > 3 * (twidth - 36))
            {

                nf = new Font(oldfont.FontFamily.Name, oldfont.Size - 0.5F, FontStyle.Bold);
                if (this.CreateGraphics().MeasureString(displayname, nf).Width > 3 * (twidth - 36))
                {

                    nf = new Font(oldfont.FontFamily.Name, oldfont.Size - 1F, FontStyle.Bold);
                    if (this.CreateGraphics().MeasureString(displayname, nf).Width > 3 * (twidth - 36))
                    {

                        nf = new Font(oldfont.FontFamily.Name, oldfont.Size - 1.5F, FontStyle.Bold);
                        if (this.CreateGraphics().MeasureString(displayname, nf).Width > 3 * (twidth - 36))
                        {

                            nf = new Font(oldfont.FontFamily.Name, oldfont.Size - 2F, FontStyle.Bold);
                            if (this.CreateGraphics().MeasureString(displayname, nf).Width > 3 * (twidth - 36))
                            {

                                nf = new Font(oldfont.FontFamily.Name, oldfont.Size - 2.5F, FontStyle.Bold);
                                if (this.CreateGraphics().MeasureString(displayname, nf).Width > 3 * (twidth - 36))
                                {

                                    nf = new Font(oldfont.FontFamily.Name, oldfont.Size - 3F, FontStyle.Bold);
                                    return nf;

                                }
                                else
                                {
                                    return nf;
                                }
                            }
                            else
                            {
                                return nf;
                            }
                        }
                        else
                        {
                            return nf;
                        }
                    }
                    else
                    {
                        return nf;
                    }
                }
                else
                {
                    return nf;
                }
            }
            else
            {
                return nf;
            }
        }
        private void RadioButton1_CheckedChanged(object sender, System.EventArgs e)
        {

        }

        private void GB1_Enter(object sender, System.EventArgs e)
        {

        }

        private void plcategory_Paint(object sender, PaintEventArgs e)
        {

        }

        private void Plmenu_Paint(object sender, PaintEventArgs e)
        {

        }

        /// <summary>
        /// Steps the sub-menu page back by one with no lower bound checked here. It then selects
        /// rows again with the current menufilterstr and redraws them, passing false to
        /// ShowSubMenu. Rows are sorted by showseq only when both show-sequence flags are set, and
        /// by submenuid otherwise.
        /// </summary>
        private void bnpvmenu_Click(object sender, System.EventArgs e)
        {
            menupagenum--;
            string sortbyshowseq = null;
            if (CNN.blnShowSeq && CNN.blnHasShowSeq)
            {
                sortbyshowseq = "showseq asc";
            }
            else
            {
                sortbyshowseq = "submenuid asc";
            }
            DataRow[] dr = CNN.menudatatable.Select(menufilterstr, sortbyshowseq);
            ShowSubMenu(dr, menupagenum,false);
        }

        /// <summary>
        /// Pages back through the top-level entries: rows with MenuCatagoryID 0 and no parentid,
        /// leaving out CNN.splitbagid. It passes true to ShowSubMenu and uses the same menupagenum
        /// counter as the filtered pages.
        /// </summary>
        private void bnpvmenu1_Click(object sender, System.EventArgs e)
        {
            menupagenum--;
            string sortbyshowseq = null;
            if (CNN.blnShowSeq && CNN.blnHasShowSeq)
            {
                sortbyshowseq = "showseq asc";
            }
            else
            {
                sortbyshowseq = "submenuid asc";
            }

            DataRow[] dr =  CNN.menudatatable.Select("MenuCatagoryID=0 and parentid is null and SubmenuID<>'" + CNN.splitbagid + "'", sortbyshowseq);
            ShowSubMenu(dr, menupagenum,true);

        }

        /// <summary>
        /// Forward counterpart of bnpvmenu1_Click, with the same filter, sort rule and true flag.
        /// No upper bound is checked here.
        /// </summary>
        private void bnnemenu1_Click(object sender, System.EventArgs e)
        {
            menupagenum++;
            string sortbyshowseq = null;
            if (CNN.blnShowSeq && CNN.blnHasShowSeq)
            {
                sortbyshowseq = "showseq asc";
            }
            else
            {
                sortbyshowseq = "submenuid asc";
            }
            DataRow[] dr = CNN.menudatatable.Select("MenuCatagoryID=0 and parentid is null and SubmenuID<>'" + CNN.splitbagid + "'", sortbyshowseq);
            ShowSubMenu(dr, menupagenum,true);
        }

        /// <summary>
        /// Forward counterpart of bnpvmenu_Click. It uses menufilterstr again and passes false to
        /// ShowSubMenu.
        /// </summary>
        private void bnnemenu_Click(object sender, System.EventArgs e)
        {
            menupagenum++;
            string sortbyshowseq = null;
            if (CNN.blnShowSeq && CNN.blnHasShowSeq)
            {
                sortbyshowseq = "showseq asc";
            }
            else
            {
                sortbyshowseq = "submenuid asc";
            }
            DataRow[] dr = CNN.menudatatable.Select(menufilterstr, sortbyshowseq);
            ShowSubMenu(dr, menupagenum,false);
        }

        /// <summary>
        /// Pages back through quick specials, showing the rows that are general (menucatid 0) or
        /// belong to CurCatagotyMenuItemName. Sorting by menucatid descending puts a positive
        /// category's own specials ahead of the general ones. Within each group, rows are sorted by
        /// showseq when CNN.blnShowQuickSpSeq is on, and by id otherwise.
        /// </summary>
        private void btnSpPrevPage_Click(object sender, EventArgs e)
        {
            QSpMenuPageNum--;
            string sortbyshowseq = null;
            if (CNN.blnShowQuickSpSeq)
            {
                sortbyshowseq = "menucatid desc, showseq asc";
            }
            else
            {
                sortbyshowseq = "menucatid desc, id asc";
            }
            DataRow[] dr = CNN.quicksptable.Select("menucatid=0 or menucatid=" + CurCatagotyMenuItemName, sortbyshowseq);
            ShowQuickSpecial(dr, QSpMenuPageNum);

        }

        /// <summary>
        /// Forward counterpart of btnSpPrevPage_Click, using the same filter and sort.
        /// </summary>
        private void btnSpNextPage_Click(object sender, EventArgs e)
        {
            QSpMenuPageNum++;
            string sortbyshowseq = null;
            if (CNN.blnShowQuickSpSeq)
            {
                sortbyshowseq = "menucatid desc, showseq asc";
            }
            else
            {
                sortbyshowseq = "menucatid desc, id asc";
            }
            DataRow[] dr = CNN.quicksptable.Select("menucatid=0 or menucatid=" + CurCatagotyMenuItemName, sortbyshowseq);
            ShowQuickSpecial(dr, QSpMenuPageNum);

        }

        /// <summary>
        /// Maps slot 1–26 to radio buttons rd1–rd26 through SetmyRd1. Any other index sets no
        /// button, but the lines after the switch still run.
        /// </summary>
        public void setMyradioSet(string name, string text, string tagstring, int myindex, int curr)
        {
            switch (myindex)
            {
                case 1:
                    SetmyRd1(rd1, name, text, tagstring);
                    break;
                case 2:
                    SetmyRd1(rd2, name, text, tagstring);
                    break;
                case 3:
                    SetmyRd1(rd3, name, text, tagstring);
                    break;
                case 4:
                    SetmyRd1(rd4, name, text, tagstring);
                    break;
                case 5:
                    SetmyRd1(rd5, name, text, tagstring);
                    break;
                case 6:
                    SetmyRd1(rd6, name, text, tagstring);
                    break;
                case 7:
                    SetmyRd1(rd7, name, text, tagstring);
                    break;
                case 8:
                    SetmyRd1(rd8, name, text, tagstring);
                    break;
                case 9:
                    SetmyRd1(rd9, name, text, tagstring);
                    break;
                case 10:
                    SetmyRd1(rd10, name, text, tagstring);
                    break;
                case 11:
                    SetmyRd1(rd11, name, text, tagstring);
                    break;
                case 12:
                    SetmyRd1(rd12, name, text, tagstring);
                    break;
                case 13:
                    SetmyRd1(rd13, name, text, tagstring);
                    break;
                case 14:
                    SetmyRd1(rd14, name, text, tagstring);
                    break;
                case 15:
                    SetmyRd1(rd15, name, text, tagstring);
                    break;
                case 16:
                    SetmyRd1(rd16, name, text, tagstring);
                    break;
                case 17:
                    SetmyRd1(rd17, name, text, tagstring);
                    break;
                case 18:
                    SetmyRd1(rd18, name, text, tagstring);
                    break;
                case 19:
                    SetmyRd1(rd19, name, text, tagstring);
                    break;
                case 20:
                    SetmyRd1(rd20, name, text, tagstring);
                    break;
                case 21:
                    SetmyRd1(rd21, name, text, tagstring);
                    break;
                case 22:
                    SetmyRd1(rd22, name, text, tagstring);
                    break;
                case 23:
                    SetmyRd1(rd23, name, text, tagstring);
                    break;
                case 24:
                    SetmyRd1(rd24, name, text, tagstring);
                    break;
                case 25:
                    SetmyRd1(rd25, name, text, tagstring);
                    // Slots 25 and 26 are also brought to the front and enabled after they are
                    // set.
                    rd25.BringToFront();
                    rd25.Enabled = true;
                    break;
                case 26:
                    SetmyRd1(rd26, name, text, tagstring);
                    rd26.BringToFront();
                    rd26.Enabled = true;
                    break;
            }
            // The handler is called directly because setting Checked on a RadioButton raises
            // CheckedChanged only when the value actually changes. Without this call, an
            // already-checked button would not run its logic again.
            CurrentRadioButton.Checked = true;
            Myradiobutton_CheckedChanged(CurrentRadioButton, null);
        }


        /// <summary>
        /// Picks the pair of buttons that serves as paging controls for a row size from 4 to 13;
        /// other sizes do nothing. For sizes 4 to 12 the first button is bn(3 × rowsize − 1), so
        /// size 6 uses bn17 and bn18. Size 13 breaks that pattern and uses bn37 and bn38.
        /// </summary>
        public void Setmycontrol(int rowsize, int pagenum, int lindex, int totalpages, bool IsSp)
        {
            switch (rowsize)
            {
                case 4:
                    Setmycontrol1(bn11, bn12, pagenum, lindex, totalpages, IsSp);
                    break;
                case 5:
                    Setmycontrol1(bn14, bn15, pagenum, lindex, totalpages, IsSp);
                    break;
                case 6:
                    Setmycontrol1(bn17, bn18, pagenum, lindex, totalpages, IsSp);
                    break;
                case 7:
                    Setmycontrol1(bn20, bn21, pagenum, lindex, totalpages, IsSp);
                    break;
                case 8:
                    Setmycontrol1(bn23, bn24, pagenum, lindex, totalpages, IsSp);
                    break;
                case 9:
                    Setmycontrol1(bn26, bn27, pagenum, lindex, totalpages, IsSp);
                    break;
                case 10:
                    Setmycontrol1(bn29, bn30, pagenum, lindex, totalpages, IsSp);
                    break;
                case 11:
                    Setmycontrol1(bn32, bn33, pagenum, lindex, totalpages, IsSp);
                    break;
                case 12:
                    Setmycontrol1(bn35, bn36, pagenum, lindex, totalpages, IsSp);
                    break;
                case 13:
                    Setmycontrol1(bn37, bn38, pagenum, lindex, totalpages, IsSp);
                    break;
            }
        }

        /// <summary>
        /// Maps slot 1–38 to buttons bn1–bn38 through SETmybut1; other indexes are ignored. Some of
        /// these buttons, such as bn11 and bn12, are also used as paging buttons by Setmycontrol,
        /// so one slot may hold either an item or a paging control.
        /// </summary>
        public void setMybnSP(string name, string text, int myindex, int type)
        {
            switch (myindex)
            {
                case 1:
                    SETmybut1(bn1, name, text, type);
                    break;
                case 2:
                    SETmybut1(bn2, name, text, type);
                    break;
                case 3:
                    SETmybut1(bn3, name, text, type);
                    break;
                case 4:
                    SETmybut1(bn4, name, text, type);
                    break;
                case 5:
                    SETmybut1(bn5, name, text, type);
                    break;
                case 6:
                    SETmybut1(bn6, name, text, type);
                    break;
                case 7:
                    SETmybut1(bn7, name, text, type);
                    break;
                case 8:
                    SETmybut1(bn8, name, text, type);
                    break;
                case 9:
                    SETmybut1(bn9, name, text, type);
                    break;
                case 10:
                    SETmybut1(bn10, name, text, type);
                    break;
                case 11:
                    SETmybut1(bn11, name, text, type);
                    break;
                case 12:
                    SETmybut1(bn12, name, text, type);
                    break;
                case 13:
                    SETmybut1(bn13, name, text, type);
                    break;
                case 14:
                    SETmybut1(bn14, name, text, type);
                    break;
                case 15:
                    SETmybut1(bn15, name, text, type);
                    break;
                case 16:
                    SETmybut1(bn16, name, text, type);
                    break;
                case 17:
                    SETmybut1(bn17, name, text, type);
                    break;
                case 18:
                    SETmybut1(bn18, name, text, type);
                    break;
                case 19:
                    SETmybut1(bn19, name, text, type);
                    break;
                case 20:
                    SETmybut1(bn20, name, text, type);
                    break;
                case 21:
                    SETmybut1(bn21, name, text, type);
                    break;
                case 22:
                    SETmybut1(bn22, name, text, type);
                    break;
                case 23:
                    SETmybut1(bn23, name, text, type);
                    break;
                case 24:
                    SETmybut1(bn24, name, text, type);
                    break;
                case 25:
                    SETmybut1(bn25, name, text, type);
                    break;
                case 26:
                    SETmybut1(bn26, name, text, type);
                    break;
                case 27:
                    SETmybut1(bn27, name, text, type);
                    break;
                case 28:
                    SETmybut1(bn28, name, text, type);
                    break;
                case 29:
                    SETmybut1(bn29, name, text, type);
                    break;
                case 30:
                    SETmybut1(bn30, name, text, type);
                    break;
                case 31:
                    SETmybut1(bn31, name, text, type);
                    break;
                case 32:
                    SETmybut1(bn32, name, text, type);
                    break;
                case 33:
                    SETmybut1(bn33, name, text, type);
                    break;
                case 34:
                    SETmybut1(bn34, name, text, type);
                    break;
                case 35:
                    SETmybut1(bn35, name, text, type);
                    break;
                case 36:
                    SETmybut1(bn36, name, text, type);
                    break;
                case 37:
                    SETmybut1(bn37, name, text, type);
                    break;
                case 38:
                    SETmybut1(bn38, name, text, type);
                    break;
            }
        }
    }

    #endregion Class
}

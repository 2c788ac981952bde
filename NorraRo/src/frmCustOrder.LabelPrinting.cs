/*
 * Handles order-line editing on the customer order form, including moving dishes up and down,
 * deleting all dishes, adding one unit and changing or deleting the price of an extra item, and
 * prints kitchen labels for an order. Dishes live in OrderDetailDataTable, and their extra items
 * live in SpecialDetailTable, linked through DishIDindex, which equals the row position plus one;
 * any reordering must move both tables together. Labels are printed in one of two ways. The "nn"
 * methods draw through PrintDocument, passing per-label values through static CNN fields that the
 * PrintPage handlers read. The other methods build EPL2 command strings and send them over TCP or,
 * failing that, to a serial port.
 */
using System;
using System.Collections;
using System.Drawing.Printing;
using System.IO.Ports;
using System.Windows.Forms;
using System.Data;
using System.Drawing;
using System.Net;
using System.Net.Sockets;
using LanriRo;
using System.Management;
using Common;

namespace NorraRo
{
    public partial class frmCustOrder : Form
    {
        /// <summary>
        /// Applies a typed price to the extra item on the last selected dish, then recalculates the
        /// fees of every selected dish. This also fills the form-level dishindexlist, which
        /// Spdelclick reads later.
        /// </summary>
        void btnSpPrice_Click(object sender, EventArgs e)
        {
            // Selected dishes come back as 1-based positions, so the last entry names the
            // DishIDindex to match in SpecialDetailTable.
            dishindexlist = GetDishIndexID(false);
            if (dishindexlist.Count > 0)
            {
                frmNumInput frm = new frmNumInput();
                frm.ShowDialog();

                if (frm.status)
                {
                    // frm.value must be numeric text, because double.Parse throws a
                    // FormatException on anything else.
                    double d = double.Parse(frm.value);
                    string expression = "specialid=" + iCurrentSpecialId.ToString() + " and DishIDindex=" + dishindexlist[dishindexlist.Count - 1].ToString();
                    DataRow[] refRows = SpecialDetailTable.Select(expression);
                    if (refRows.Length > 0)
                    {
                        // When several rows match the same special and dish, only the last one
                        // receives the new subfee.
                        refRows[refRows.Length - 1]["subfee"] = d;
                        SpecialDetailTable.AcceptChanges();
                        double iTotal = 0.0;
                        double nSpecial = 0.0;
                        // RecaculateFee writes its result into iTotal, so iTotal is reset before
                        // each call.
                        foreach (int i in dishindexlist)
                        {
                            iTotal = 0.0;
                            RecaculateFee(i, ref iTotal);
                            nSpecial += iTotal;
                        }
                        ShowList();
                    }
                }
            }
        }
        /// <summary>
        /// Moves each selected dish up one place by swapping it with the row above. A dish already
        /// at position 1 stays put. For example, a selection of [3] swaps zero-based rows 2 and 1,
        /// and they end up with indexs 3 and 2.
        /// </summary>
        void btup_Click(object sender, EventArgs e)
        {
            ArrayList dishindexlist = GetDishIndexID(false);
            if (dishindexlist.Count > 0)
            {
                foreach (int i in dishindexlist)
                {
                    if (i > 1)
                    {
                        SwapRow(i - 1, i - 2);
                    }
                }
                OrderDetailDataTable.AcceptChanges();
            }
            refreshPnlist();
        }

        /// <summary>
        /// Swaps two order rows by copying their full ItemArray through scratch rows that are never
        /// added to the table. It then rewrites indexs so that each row again equals its zero-based
        /// position plus one. SwapRowSp keeps the extra-item rows attached to the dishes that
        /// moved.
        /// </summary>
        void SwapRow(int index1, int index2)
        {
            DataRow drow1 = OrderDetailDataTable.NewRow();
            DataRow drow2 = OrderDetailDataTable.NewRow();

            drow1.ItemArray = OrderDetailDataTable.Rows[index1].ItemArray;
            drow2.ItemArray = OrderDetailDataTable.Rows[index2].ItemArray;
            // These markers are overwritten by the indexs assignments after the swap, so the final
            // indexs does not depend on them.
            drow1["indexs"] = 888;
            drow2["indexs"] = 999;

            OrderDetailDataTable.Rows[index1].ItemArray = drow2.ItemArray;
            OrderDetailDataTable.Rows[index2].ItemArray = drow1.ItemArray;
            OrderDetailDataTable.Rows[index1]["indexs"] = index1 + 1;
            OrderDetailDataTable.Rows[index2]["indexs"] = index2 + 1;
            OrderDetailDataTable.AcceptChanges();
            SwapRowSp(index1, index2);
        }

        /// <summary>
        /// Exchanges the DishIDindex values of the extra items belonging to two dishes, so that
        /// each extra item follows its dish to the new position. The arguments are zero-based,
        /// while DishIDindex is 1-based.
        /// </summary>
        void SwapRowSp(int index1, int index2)
        {
            int midindex = 999;
            // The rows of the first dish are captured in an array before anything changes. The
            // final loop therefore re-targets exactly those rows, even though the second dish's
            // rows have taken index1 + 1 by then.
            DataRow[] flowdr1 = SpecialDetailTable.Select("DishIDindex=" + (index1 + 1).ToString());
            foreach (DataRow dr1 in flowdr1)
            {
                dr1["DishIDindex"] = midindex;
            }
            DataRow[] flowdr2 = SpecialDetailTable.Select("DishIDindex=" + (index2 + 1).ToString());
            foreach (DataRow dr2 in flowdr2)
            {
                dr2["DishIDindex"] = index1 + 1;

            }
            foreach (DataRow dr1 in flowdr1)
            {
                dr1["DishIDindex"] = index2 + 1;
            }
            SpecialDetailTable.AcceptChanges();
        }

        /// <summary>
        /// Moves each selected dish down one place. The selection is sorted in descending order
        /// first, so adjacent picks both shift. For example, with [2,3] in a 4-row table, row 3
        /// moves to 4 first, then row 2 moves to 3. A dish in the last row is skipped.
        /// </summary>
        void btdn_Click(object sender, EventArgs e)
        {
            ArrayList dishindexlist = GetDishIndexID(false);
            if (dishindexlist.Count > 0)
            {
                dishindexlist.Sort();
                dishindexlist.Reverse();
                foreach (int i in dishindexlist)
                {
                    // i is 1-based, so i < Rows.Count means a row exists below it. SwapRow(i - 1,
                    // i) then exchanges the dish with its lower neighbour.
                    if (i < OrderDetailDataTable.Rows.Count)
                    {
                        this.SwapRow(i - 1, i);
                    }
                }
                OrderDetailDataTable.AcceptChanges();
            }
            refreshPnlist();
        }

        /// <summary>
        /// Removes every dish from the order. Dishes that were not yet finished and not yet
        /// print-checked are zeroed, and their extra items are deleted. All other dishes are marked
        /// as deleted and counted as voided.
        /// </summary>
        private void btDellAllDish_Click(object sender, EventArgs e)
        {
            palSpecialList.Visible = false;

            if (OrderDetailDataTable.Rows.Count == 0) return;

            bool ValidManager = false; 

            for (int i = 0; i < OrderDetailDataTable.Rows.Count; i++)
            {
                // The branch is chosen per row. An unfinished row on a new order (OrderID <= -1),
                // or on an order whose check was not printed, is simply zeroed. Anything else
                // needs the void path.
                if (!CNN.GetBoolean(OrderDetailDataTable.Rows[i]["finished"]) && (this.OrderID <= -1 || !CNN.GetBoolean(CNN.ordertable.Rows[0]["isPrintChecked"])))
                {
                    // The row is not removed here. Its quantity drops to 0 and its extra items,
                    // keyed by the 1-based position, are deleted.
                    OrderDetailDataTable.Rows[i]["quantity"] = 0;
                    DataRow[] foods = SpecialDetailTable.Select("DishIDindex=" + (i + 1).ToString());
                    for (int s = 0; s <= foods.Length - 1; s++)
                    {
                        foods[s].Delete();
                    }
                }
                else
                {

                    // ValidManager limits the manager login to one prompt per click, however many
                    // rows need voiding.
                    if (CNN.boolConfig("DeleteDishNeedManagerPassword") && !ValidManager)
                    {
                        CNN.isLogin = false;
                        // A failed manager login returns at once. Rows handled before this point
                        // keep their new values, and no void, save or refresh takes place.
                        if (!LoginLib.SuperLogin())
                        {
                            return;
                        }
                        ValidManager = true;
                    }

                    // "deleted" is set, not toggled, so a dish already voided stays void.
                    OrderDetailDataTable.Rows[i]["deleted"] = 1;
                    isHasVoidDish = true;
                }
            }
            OrderDetailDataTable.AcceptChanges();

            // After the loop, IfNeedVoid decides whether the whole order is voided in the
            // database, and ProcessDetail then runs on the edited rows.
            if (IfNeedVoid())
            {
                CNN.SetVoid(OrderID);
            }
            ProcessDetail();
            SpecialDetailTable.AcceptChanges();
            EditSuatu = true;
            ShowList();
            MultiSelect = false;
        }

        /// <summary>
        /// Marks the order itself finished in the database, but only when every detail row has
        /// finished = 1. It returns early for orders being paid, empty orders, unsaved orders
        /// (OrderID -1) and orders the database already reports as finished.
        /// </summary>
        private void SetOrderFinish()
        {
            if (isPayOrder) return;
            if (OrderDetailDataTable.Rows.Count == 0) return;
            if (OrderID == -1) return;
            if (CNN.getOrderFinish(OrderID) == 1) return;

            DataRow[] rows = OrderDetailDataTable.Select(" finished = 1 ");
            // For example, 4 rows with 4 finished rows triggers the update, while 3 finished out
            // of 4 does nothing.
            if (rows.Length == OrderDetailDataTable.Rows.Count)
            {
                MyDBC dbconn = new MyDBC();
                string sqlexec;
                sqlexec = "update  orders set finished = 1   where OrderID= " + OrderID;
                dbconn.UpdateDB(dbconn.Mysqlconn, sqlexec);
                dbconn.Mysqlconn.Close();
                dbconn.Mysqlconn.Dispose();
                dbconn = null;
            }
        }
        /// <summary>
        /// Unlike SetOrderFinish, this sets finished = 1 on every detail row and on the order
        /// itself, whatever their current state. It skips only empty or unsaved orders.
        /// </summary>
        private void SetOrderDetailFinish()
        {
            if (OrderDetailDataTable.Rows.Count == 0) return;
            if (OrderID == -1) return;

            MyDBC dbconn = new MyDBC();
            string sqlexec;
            sqlexec = "update  orderdetails  set finished = 1   where OrderID= " + OrderID;

            dbconn.UpdateDB(dbconn.Mysqlconn, sqlexec);

            sqlexec = "update  orders set finished = 1   where OrderID= " + OrderID;
            dbconn.UpdateDB(dbconn.Mysqlconn, sqlexec);
            dbconn.Mysqlconn.Close();
            dbconn.Mysqlconn.Dispose();
            dbconn = null;
        }

        /// <summary>
        /// Clears the table-view split-order flags held in CNN and stops this timer. It does so
        /// once either a split order reached from the table page (when that is the default page)
        /// has finished or been closed, or a split-order payment from the table is no longer in
        /// progress.
        /// </summary>
        private void timertable_Tick(object sender, EventArgs e)
        {
            if ((CNN.ComeFromtable && CNN.SplitOrderFinish && (CNN.DefaultLoadPage == 2)) || CNN.CloseSplitOrderFromtable)
            {
                CNN.ComeFromtable = false;
                CNN.SplitOrderFinish = false;
                CNN.CloseSplitOrderFromtable = false;
                this.timertable.Enabled = false;
            }
            if (CNN.PaySplitOrderFromtable)
            {
                if (CNN.ComeFromtable)
                {
                    if (!CNN.SplitOrderFinish)
                    {
                        CNN.PaySplitOrderFromtable = false;
                        CNN.ComeFromtable = false;
                        CNN.SplitOrderFinish = false;
                        this.timertable.Enabled = false;
                    }
                }
            }
        }

        #region print Lable

        /// <summary>
        /// Print the lable
        /// </summary>
        /// <param name="pOrderId">order id.</param>
        private void printLabelnn(int pOrderId)
        {
            // Only non-combo dishes are loaded, in indexs order. TodaysID, SubMenuID, indexs and
            // quantity are taken from the joined orders, orderdetails and submenu rows.
            MyDBC dbconn = new MyDBC();
            string sqlexec = "SELECT  o.*, od.*, sm.* FROM  orders o,  orderdetails  od ,submenu sm where o.orderid = od.orderid and sm.submenuid = od.dishid and o.orderid =" + pOrderId.ToString() + " and isComboDish = 0 order by od.indexs;";
            dbconn.TableFill(dbconn.Mysqlconn, sqlexec, ref Labledatatable);

            dbconn.Mysqlconn.Close();
            dbconn.Mysqlconn.Dispose();
            dbconn = null;

            for (int i = 0; i < Labledatatable.Rows.Count; i++)
			{
                // The PrintPage handler cannot take arguments, so the current row's values go into
                // static CNN fields before each Print call.
                CNN.LabelTodaysID = Labledatatable.Rows[i]["TodaysID"].ToString();
                CNN.LabelDishID = Labledatatable.Rows[i]["SubMenuID"].ToString();
                CNN.LabelDishIndex = Labledatatable.Rows[i]["indexs"].ToString();
                CNN.Labelquant = Convert.ToInt32(Labledatatable.Rows[i]["quantity"]);

                // One label is printed for each unit. For example, quantity 3 gives three labels,
                // with Labelcurrquant set to 1, 2 and 3, and the handler prints "(1/3)", "(2/3)"
                // and "(3/3)".
                for (int j = 1; j <= CNN.Labelquant; j++)
                {
                    CNN.Labelcurrquant = j;

                    PrintDocument pdoc = new PrintDocument();
                    // The printer name comes from the printertb row whose position is the
                    // LabelPrinterID setting. The same row supplies the language read by the page
                    // handlers.
                    pdoc.PrinterSettings.PrinterName = CNN.printertb.Rows[CNN.intConfig("LabelPrinterID")]["pname"].ToString();
                    pdoc.PrinterSettings.Collate = false;
                    pdoc.DocumentName = "LableDish";
                    pdoc.PrintPage += new PrintPageEventHandler(printLabel_PrintPage);
                    pdoc.Print();

                }
			}
        }
        /// <summary>
        /// Prints one label per combo group. A row whose isSubItem is false starts a new group, and
        /// the rows after it belong to that group until the next such row. For example, rows main
        /// A, sub B, sub C and main D give one label for A, B and C, and a second label for D.
        /// </summary>
        private void printLabel2nn(int pOrderId)
        {
            MyDBC dbconn = new MyDBC();
            string sqlexec = "SELECT  o.*, od.*, sm.* FROM  orders o,  orderdetails  od ,submenu sm where o.orderid = od.orderid and sm.submenuid = od.dishid and o.orderid =" + pOrderId.ToString() + " and isComboDish = 1 order by od.indexs;";
            dbconn.TableFill(dbconn.Mysqlconn, sqlexec, ref Labledatatable);

            dbconn.Mysqlconn.Close();
            dbconn.Mysqlconn.Dispose();
            dbconn = null;

            if (Labledatatable.Rows.Count > 0)
            {
                CNN.LabelTodaysID = Labledatatable.Rows[0]["TodaysID"].ToString();
                CNN.LabelCombDishID = "";
                for (int i = 0; i < Labledatatable.Rows.Count; i++)
                {
                    // When a new main row appears after the first row, the group collected so far
                    // is printed before this row is added. The buffer is then cleared to start the
                    // next group.
                    if (i > 0)
                    {
                        if (!CNN.GetBoolean(Labledatatable.Rows[i]["isSubItem"]))
                        {
                            PrintDocument pdoc = new PrintDocument();
                            pdoc.PrinterSettings.PrinterName = CNN.printertb.Rows[CNN.intConfig("LabelPrinterID")]["pname"].ToString();
                            pdoc.PrinterSettings.Collate = false;
                            pdoc.DocumentName = "LableCom";
                            pdoc.PrintPage += new PrintPageEventHandler(printLabel_PrintPage2);
                            pdoc.Print();

                            CNN.LabelCombDishID = "";
                        }
                    }
                    // Each row adds a "quantity|SubMenuID|indexs," entry, which
                    // printLabel_PrintPage2 splits apart again.
                    CNN.LabelCombDishID = CNN.LabelCombDishID + Labledatatable.Rows[i]["quantity"].ToString() + "|" + Labledatatable.Rows[i]["SubMenuID"].ToString() + "|" + Labledatatable.Rows[i]["indexs"].ToString() + ",";
                    // The last row closes the final group, because no further main row will
                    // trigger its print.
                    if (i == Labledatatable.Rows.Count - 1)
                    {
                        PrintDocument pdoc = new PrintDocument();
                        pdoc.PrinterSettings.PrinterName = CNN.printertb.Rows[CNN.intConfig("LabelPrinterID")]["pname"].ToString();
                        pdoc.PrinterSettings.Collate = false;
                        pdoc.DocumentName = "LableCom";
                        pdoc.PrintPage += new PrintPageEventHandler(printLabel_PrintPage2);
                        pdoc.Print();

                        CNN.LabelCombDishID = "";
                    }
                }
            }
        }

        /// <summary>
        /// Draws one dish label: the day's order number, with "(current/total)" when the quantity
        /// is above 1, then the dish name, then its extra items. Language 1 prints the full name,
        /// and every other language value prints the abbreviation.
        /// </summary>
        private void printLabel_PrintPage(object sender, PrintPageEventArgs e)
        {
            float xpos = 0;
            float yPos = 0;

            int LabelPrintLang = Convert.ToInt32(CNN.printertb.Rows[CNN.intConfig("LabelPrinterID")]["language"]);
            Font PrintLabelFont = new Font(CNN.config("LabelFontName"), CNN.intConfig("LabelFontSize"));
            string line;

            line = "# " + CNN.LabelTodaysID;
            if (CNN.Labelquant > 1)
            {
                line = line + "  (" + CNN.Labelcurrquant.ToString().Trim() + "/" + CNN.Labelquant.ToString().Trim() + ")";

            }

            // writeLine2e advances yPos through the ref argument, so each later line is drawn
            // below the one before it.
            CNN.writeLine2e(e.Graphics, line, PrintLabelFont, 1, xpos, ref yPos, false);
            string DishName = "";
            string DishAbbrv = "";
            CNN.getDishName(CNN.LabelDishID, ref DishName, ref DishAbbrv);

            if (LabelPrintLang == 0)
            {
                line = DishAbbrv;
                CNN.writeLine2e(e.Graphics, line, PrintLabelFont, 1, xpos, ref yPos, false);
                printLabel_SP(sender, e, xpos, ref yPos, LabelPrintLang, CNN.LabelDishIndex);
            }
            else if (LabelPrintLang == 1)
            {
                line = DishName;
                CNN.writeLine2e(e.Graphics, line, PrintLabelFont, 1, xpos, ref yPos, false);
                printLabel_SP(sender, e, xpos, ref yPos, LabelPrintLang, CNN.LabelDishIndex);
            }
            else
            {
                line = DishAbbrv;
                CNN.writeLine2e(e.Graphics, line, PrintLabelFont, 1, xpos, ref yPos, false);
                printLabel_SP(sender, e, xpos, ref yPos, LabelPrintLang, CNN.LabelDishIndex);
            }
        }

        /// <summary>
        /// Draws a combo label from CNN.LabelCombDishID. The first entry is printed as the combo
        /// name in the normal font. Each later entry is printed as "quantityx name" in a font two
        /// points smaller, followed by its extra items. An empty buffer draws nothing.
        /// </summary>
        private void printLabel_PrintPage2(object sender, PrintPageEventArgs e)
        {
            float xpos = 0;
            float yPos = 0;

            int LabelPrintLang = Convert.ToInt32(CNN.printertb.Rows[CNN.intConfig("LabelPrinterID")]["language"]);
            Font PrintLabelFont = new Font(CNN.config("LabelFontName"), CNN.intConfig("LabelFontSize"));
            Font PrintLabelFont2 = new Font(CNN.config("LabelFontName"), CNN.intConfig("LabelFontSize") - 2);

            string line;

            if (CNN.LabelCombDishID.Trim().Length > 0)
            {
                string[] indSplit = CNN.LabelCombDishID.Trim().Split(",".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                // The order number is read from the first loaded row, because every row shares the
                // same order.
                line = "# " + Labledatatable.Rows[0]["todaysid"].ToString();
                CNN.writeLine2e(e.Graphics, line, PrintLabelFont, 1, xpos, ref yPos, false);
                for (int i = 0; i < indSplit.Length; i++)
                {
                    string[] combSplit = indSplit[i].Trim().Split("|".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                    // Entries that split into fewer than three parts are skipped, because empty
                    // fields are dropped by RemoveEmptyEntries.
                    if (combSplit.Length > 2)
                    {
                        CNN.getDishName(combSplit[1], ref line);
                        if (i == 0)
                        {
                            CNN.writeLine2e(e.Graphics, line, PrintLabelFont, 1, xpos, ref yPos, false);
                        }
                        else
                        {
                            line = combSplit[0] + "x " + line;

                            CNN.writeLine2e(e.Graphics, line, PrintLabelFont2, 1, xpos, ref yPos, false);
                            printLabel_SP(sender, e, xpos, ref yPos, 0, combSplit[2]);
                        }
                    }
                }

            }
        }

        /// <summary>
        /// Draws the extra items of one dish on the page, in addid order, three points smaller than
        /// the label font. The shared ypos moves down with each line. Each line reads "method
        /// [count] name", and the count appears only when item is above 1.
        /// </summary>
        private void printLabel_SP(object sender, PrintPageEventArgs e, float xpos, ref float ypos, int LabelPrintLang, string DishIndex)
        {
            DataRow[] myDRse;
            // The filter uses both the form's OrderID and the 1-based dish index, so DishIndex
            // must be numeric text.
            myDRse = SpecialDetailTable.Select("oid=" + OrderID + " and DishIDindex=" + DishIndex, "addid");

            Font PrintLabelFontSp = new Font(CNN.config("LabelFontName"), CNN.intConfig("LabelFontSize") - 3);
            foreach (DataRow dr in myDRse)
            {
                int iSpecial = Convert.ToInt32(dr["specialid"]);
                int iMethod = Convert.ToInt32(dr["methodid"]);
                double dMPrice = Convert.ToDouble(dr["subfee"]);
                int iMItem = Convert.ToInt32(dr["item"]);
                string str = "";
                CNN.getspecialname(iSpecial, ref str, true);

                string price;
                if ((dMPrice * iMItem) > 0)
                {
                    price = Globals.StringFormat(dMPrice * iMItem, "0.00");
                }
                else
                {
                    price = string.Empty;
                }
                string line = "   ";
                if (iMItem > 1)
                {
                    line = "   " + CNN.getSpecialMethod(iMethod, LabelPrintLang) + " " + iMItem.ToString().Trim() + " " + str;
                }
                else
                {
                    line = "   " + CNN.getSpecialMethod(iMethod, LabelPrintLang) + " " + str;
                }
                CNN.writeLine2e(e.Graphics, line, PrintLabelFontSp, 1, xpos, ref ypos, false);
            }
        }

        /// <summary>
        /// Builds EPL text commands for a dish's extra items instead of drawing them. inum returns
        /// how many lines were added, so callers can place the next line below them.
        /// </summary>
        private string printLabel_SP(int LabelPrintLang, string DishIndex, ref int inum, int curri)
        {
            string labelString = "";
            DataRow[] myDRse;
            myDRse = SpecialDetailTable.Select("oid=" + OrderID + " and DishIDindex=" + DishIndex, "addid");

            // IsShowChinese is passed to getspecialname as true for every language except 1.
            bool IsShowChinese = LabelPrintLang == 1 ? false : true;
            int ix = 0;
            foreach (DataRow dr in myDRse)
            {
                ix++;
                int iSpecial = Convert.ToInt32(dr["specialid"]);
                int iMethod = Convert.ToInt32(dr["methodid"]);
                double dMPrice = Convert.ToDouble(dr["subfee"]);
                int iMItem = Convert.ToInt32(dr["item"]);
                string str = "";
                CNN.getspecialname(iSpecial, ref str, IsShowChinese);

                string price;
                if ((dMPrice * iMItem) > 0)
                {
                    price = Globals.StringFormat(dMPrice * iMItem, "0.00");
                }
                else
                {
                    price = string.Empty;
                }
                string line = "   ";
                if (iMItem > 1)
                {
                    line = "   " + CNN.getSpecialMethod(iMethod, LabelPrintLang) + " " + iMItem.ToString().Trim() + " " + str;
                }
                else
                {
                    line = "   " + CNN.getSpecialMethod(iMethod, LabelPrintLang) + " " + str;
                }
                // The vertical position is 30 + (ix + curri) × 30, with ix starting at 1. For
                // example, with curri 0 the first two items land at 60 and 90, just below the dish
                // name at 30.
                labelString = labelString + "A60," + (30+(ix+curri) * 30).ToString() + ",0,4,1,1,N,\"" + line + "\"" + Environment.NewLine;
            }
            inum = ix;
            return labelString;
        }

        #endregion print Lable
        #region LabelPrint



        /// <summary>
        /// Sends one EPL2 label per unit of each non-combo dish. Each label holds the order number,
        /// "(j/quant)", the dish name and its extra items, and ends with a P1 command.
        /// </summary>
        private void printLabel(int pOrderId)
        {
            MyDBC dbconn = new MyDBC();
            string sqlexec = "SELECT  o.*, od.*, sm.* FROM  orders o,  orderdetails  od ,submenu sm where o.orderid = od.orderid and sm.submenuid = od.dishid and o.orderid =" + pOrderId.ToString() + " and isComboDish = 0 order by od.indexs;";
            dbconn.TableFill(dbconn.Mysqlconn, sqlexec, ref Labledatatable);

            dbconn.Mysqlconn.Close();
            dbconn.Mysqlconn.Dispose();
            dbconn = null;

            string DishName="";
            int inum = 0;
            for (int i = 0; i < Labledatatable.Rows.Count; i++)
            {
                int quant = Convert.ToInt32(Labledatatable.Rows[i]["quantity"]);
                for (int j = 1; j <= quant; j++)
                {
                    CNN.getDishName(Labledatatable.Rows[i]["SubMenuID"].ToString(), true, ref DishName);

                    string EPLString;

                    // The command sent for each label starts with a fixed header. The
                    // LabelEPLQComm setting is inserted into it unchanged, so its text must itself
                    // be a valid command line.
                    EPLString = "EPL2" + Environment.NewLine + "ZB" + Environment.NewLine + CNN.config("LabelEPLQComm") + Environment.NewLine + "OP" + Environment.NewLine + "OFf" + Environment.NewLine;
                    EPLString = EPLString + "N" + Environment.NewLine;
                    EPLString = EPLString + "A30,0,0,4,1,1,N,\"# " + Labledatatable.Rows[i]["TodaysID"].ToString() + "\"" + Environment.NewLine;
                    EPLString = EPLString + "A120,0,0,4,1,1,N,\"(" + j.ToString() + "/" + quant.ToString() + ")\"" + Environment.NewLine;
                    EPLString = EPLString + "A20,30,0,4,1,1,N,\"" + DishName + "\"" + Environment.NewLine;
                    // The extra items start at offset 0, which places them from y 60 downward
                    // under the name at y 30.
                    EPLString += printLabel_SP(0, Labledatatable.Rows[i]["indexs"].ToString(),ref inum,0);
                    EPLString = EPLString + "P1" + Environment.NewLine;
                    // When LabelPrinterPort parses as an IP address, the label goes over TCP. A
                    // parse failure sends it to the serial port instead. Because the exception
                    // that tcpPrint throws on failure is caught here as well, a failed network
                    // send also retries through LabelEachPrint with the same setting.
                    try
                    {
                        IPAddress.Parse(CNN.config("LabelPrinterPort"));
                        tcpPrint(EPLString);
                    }
                    catch
                    {
                        LabelEachPrint(EPLString);
                    }
                }


            }
        }

        /// <summary>
        /// Sends one EPL2 label per combo group, grouping rows the same way printLabel2nn does. The
        /// header holding the order number is built once and copied into tEPLString at the start of
        /// each group.
        /// </summary>
        private void printLabel2(int pOrderId)
        {
            MyDBC dbconn = new MyDBC();
            string sqlexec = "SELECT  o.*, od.*, sm.* FROM  orders o,  orderdetails  od ,submenu sm where o.orderid = od.orderid and sm.submenuid = od.dishid and o.orderid =" + pOrderId.ToString() + " and isComboDish = 1 order by od.indexs;";
            dbconn.TableFill(dbconn.Mysqlconn, sqlexec, ref Labledatatable);

            dbconn.Mysqlconn.Close();
            dbconn.Mysqlconn.Dispose();
            dbconn = null;

            if (Labledatatable.Rows.Count > 0)
            {
                string DishName="";
                string EPLString;
                EPLString = "EPL2" + Environment.NewLine + "ZB" + Environment.NewLine + CNN.config("LabelEPLQComm") + Environment.NewLine + "OP" + Environment.NewLine + "OFf" + Environment.NewLine;
                EPLString = EPLString + "N" + Environment.NewLine;
                EPLString = EPLString + "A30,0,0,4,1,1,N,\"# " + Labledatatable.Rows[0]["TodaysID"].ToString() + "\"" + Environment.NewLine;

                string tEPLString = EPLString;
                // addct counts the rows in the current group, including its main row, and inum
                // counts the extra-item lines already placed. Together they give the next free
                // line.
                int addct = 0;
                int inum = 0;
                int curri = 0;
                for (int i = 0; i < Labledatatable.Rows.Count; i++)
                {
                    addct++;
                    if (i > 0)
                    {
                        // A new main row flushes the finished group with P1, then resets the
                        // counters and the buffer for the next group.
                        if (!CNN.GetBoolean(Labledatatable.Rows[i]["isSubItem"]))
                        {
                            addct = 1;
                            curri = 0;
                            inum = 0;
                            tEPLString = tEPLString + "P1" + Environment.NewLine;
                            try
                            {
                                IPAddress.Parse(CNN.config("LabelPrinterPort"));
                                tcpPrint(tEPLString);
                            }
                            catch
                            {
                                LabelEachPrint(tEPLString);
                            }
                            tEPLString = EPLString;
                        }
                    }
                    CNN.getDishName(Labledatatable.Rows[i]["SubMenuID"].ToString(), true, ref DishName);
                    // The main row's name always goes at y 30. Its own extra items are not added
                    // here.
                    if (!CNN.GetBoolean(Labledatatable.Rows[i]["isSubItem"]))
                    {
                        tEPLString = tEPLString + "A20,30,0,4,1,1,N,\"" + DishName + "\"" + Environment.NewLine;
                    }
                    else
                    {
                        // A sub-item goes at 30 + (addct - 1 + inum) × 30. For example, in group
                        // A, B, C where B has 2 extra items, B lands at 60, its items at 90 and
                        // 120, and C at 150.
                        tEPLString = tEPLString + "A40," + (30+(addct-1+inum)*30).ToString() + ",0,4,1,1,N,\"" + DishName + "\"" + Environment.NewLine;
                        tEPLString += printLabel_SP(0, Labledatatable.Rows[i]["indexs"].ToString(), ref curri,addct-1+inum);
                        // curri received the number of extra-item lines through the ref argument,
                        // so that many lines are added to the running offset.
                        inum += curri;
                    }

                    if (i == Labledatatable.Rows.Count - 1)
                    {
                        tEPLString = tEPLString + "P1" + Environment.NewLine;
                        try
                        {
                            IPAddress.Parse(CNN.config("LabelPrinterPort"));
                            tcpPrint(tEPLString);
                        }
                        catch
                        {
                            LabelEachPrint(tEPLString);
                        }

                    }
                }
            }
        }

        /// <summary>
        /// Encodes the command text as ASCII. .NET's ASCII encoder replaces characters outside
        /// ASCII with '?', so such characters in names will not print as written.
        /// </summary>
        public byte[] Str2Byte(string str)
        {
            return System.Text.Encoding.GetEncoding("ascii").GetBytes(str);
        }

        /// <summary>
        /// Writes a label command string to the port named by LabelPrinterPort. It opens, flushes,
        /// writes, flushes and closes in that order. Any exception along the way shows a message
        /// box instead of being thrown.
        /// </summary>
        private void LabelEachPrint(string LabelString)
        {
            if (CNN.config("LabelPrinterPort") == string.Empty) return;
            ComHandler comcontrol = new ComHandler();
            try
            {
                comcontrol.Port = CNN.config("LabelPrinterPort");
                comcontrol.Open(true);
                comcontrol.Flush();
                comcontrol.Write(LabelString);
                comcontrol.Flush();
                comcontrol.Close();
            }
            catch
            {
                MessageBox.Show("Error in Open Label Printer Port :" + CNN.config("LabelPrinterPort"));
            }
        }

        /// <summary>
        /// Sends the command bytes to LabelPrinterPort, read as an IPv4 or IPv6 address, on TCP
        /// port 9100. It returns false when the setting is empty and true once Send was called.
        /// Connect or send failures are wrapped in a new Exception and rethrown.
        /// </summary>
        private bool tcpPrint(string cmd)
        {
            if (CNN.config("LabelPrinterPort") == string.Empty) return false;
            byte[] buffer = Str2Byte(cmd);
            bool flag = false;

            TcpClient client = new TcpClient();
            string host = CNN.config("LabelPrinterPort");
            int port = 9100;
            try
            {
                client.Connect(IPAddress.Parse(host), port);
                // These timeouts are set after Connect, so they govern only the send, not the
                // connection attempt.
                client.SendTimeout = 1000;
                client.ReceiveTimeout = 1000;
                if (client.Connected)
                {
                    client.Client.Send(buffer);

                    flag = true;
                }
            }
            catch (Exception ee)
            {
                throw new Exception("打印失败，请检查打印机或网络设置。", ee);
            }
            finally
            {
                if (client != null)
                {
                    if (client.Client != null)
                    {
                        client.Client.Close();
                        client.Client = null;
                    }
                    client.Close();
                    client = null;
                }
            }
            return flag;
        }
        #endregion LabelPrint


        /// <summary>
        /// Saves the current order when it has been edited and is either already stored or holds
        /// dishes, then clears the form for a new order. If SaveOrder reports failure, a message is
        /// shown and the current order stays open.
        /// </summary>
        private void btSaveOrder_Click(object sender, EventArgs e)
        {
            MultiSelect = false;

            if (EditSuatu)
            {
                if ((OrderID != -1) || (OrderDetailDataTable.Rows.Count > 0))
                {
                    if (!SaveOrder(false, 0))
                    {
                        frmShowMess showmess = new frmShowMess("Order NOT Save, No Change.", 5);
                        showmess.ShowDialog();
                        showmess.Dispose();
                        return;
                    }
                }
            }
            NewOrder();
        }

        /// <summary>
        /// Deletes one extra item when its button is clicked. The button Tag must read
        /// "dishIndex_specialId". A Tag with no underscore, or one starting with it, is ignored.
        /// </summary>
        private void Spdelclick(object sender, EventArgs e)
        {
            Button delbutton = (Button)sender;
            string buttag = delbutton.Tag.ToString().Trim();

            int iDishIndex = buttag.IndexOf("_");


            if (iDishIndex > 0)
            {
                string idx = buttag.Substring(0, iDishIndex);
                string spid = buttag.Substring(iDishIndex + 1);

                string expression = "specialid=" + spid + " and DishIDindex=" + idx;
                DataRow[] refRows = SpecialDetailTable.Select(expression);
                if (refRows.Length > 0)
                {
                    // Only the last row matching both the special and the dish is deleted, so
                    // duplicates are removed one per click.
                    refRows[refRows.Length - 1].Delete();
                    SpecialDetailTable.AcceptChanges();
                    double iTotal = 0.0;
                    double nSpecial = 0.0;
                    // Fees are recalculated over the form-level dishindexlist, which
                    // btnSpPrice_Click also assigns, rather than over a fresh selection.
                    foreach (int i in dishindexlist)
                    {
                        iTotal = 0.0;
                        RecaculateFee(i, ref iTotal);
                        nSpecial += iTotal;
                    }
                    ShowList();
                }
            }
        }

        private void ltdcharge_Click(object sender, EventArgs e)
        {
            lblDelievery_Click(sender, e);
        }

        private void ltTip_Click(object sender, EventArgs e)
        {
            lblTipDel_Click(sender, e);
        }

        private void ltDisc_Click(object sender, EventArgs e)
        {
            lblDiscountNew_Click(sender, e);
        }

        private void ltTax_Click(object sender, EventArgs e)
        {
            lblTax_Click(sender, e);
        }

        /// <summary>
        /// Cash payout needs a manager login. The payout form opens as a child of this form's MDI
        /// parent, sized 15 pixels smaller than CNN's window dimensions.
        /// </summary>
        private void btCashPayOut_Click(object sender, EventArgs e)
        {
            CNN.isLogin = false;
            if (!LoginLib.SuperLogin()) return;
            frmCashPayout f2 = new frmCashPayout();
            f2.MdiParent = this.MdiParent;
            f2.Height = CNN.WinFormHeight - 15;
            f2.Width = CNN.WinFormWidth - 15;
            f2.Show();
        }

        /// <summary>
        /// Memory is cleared on close only when the default start page is 0 or 2.
        /// </summary>
        private void frmSetOrder_FormClosed(object sender, FormClosedEventArgs e)
        {
            if ((CNN.DefaultLoadPage == 0) ||  (CNN.DefaultLoadPage == 2))
            {
                CNN.ClearMemory();
            }
        }

        private void GCCollect()
        {
            if (CNN.boolConfig("UsePrintQueue") && CNN.boolConfig("PrinterStation") && CNN.isHost)
            {
                return;
            }
        }

        /// <summary>
        /// Adds one unit to each selected dish, or to the current dish when nothing is selected.
        /// For example, quantity 2 becomes 3, and finished is reset so the dish counts as unsent
        /// again.
        /// </summary>
        private void BnAddOne_Click(object sender, EventArgs e)
        {
            if (OrderDetailDataTable.Rows.Count == 0) return;
            ArrayList dishindexlist = GetDishIndexID(false);

            double quantity = 0.0;
            if (dishindexlist.Count > 0)
            {
                foreach (int i in dishindexlist)
                {
                    // When AddSameDishAsNewDishAfterSendAll is on and the dish was already
                    // finished, a separate new line is added through AddDish instead of changing
                    // the sent line.
                    if (CNN.boolConfig("AddSameDishAsNewDishAfterSendAll") && CNN.GetBoolean(OrderDetailDataTable.Rows[i - 1]["finished"]))
                    {
                        AddDish(OrderDetailDataTable.Rows[i - 1]["dishID"].ToString());
                    }
                    else
                    {
                        quantity = Convert.ToDouble(OrderDetailDataTable.Rows[i - 1]["quantity"]);
                        quantity += 1.0;
                        OrderDetailDataTable.Rows[i - 1]["quantity"] = quantity;

                        OrderDetailDataTable.Rows[i - 1]["finished"] = 0;
                    }
                }
                OrderDetailDataTable.AcceptChanges();
            }
            else
            {
                // With no selection, currentOldDishIndex is used directly as a zero-based row
                // index, unlike the 1-based values in dishindexlist.
                if (CNN.boolConfig("AddSameDishAsNewDishAfterSendAll") && CNN.GetBoolean(OrderDetailDataTable.Rows[currentOldDishIndex]["finished"]))
                {
                    AddDish(OrderDetailDataTable.Rows[currentOldDishIndex]["dishID"].ToString());
                }
                else
                {
                    quantity = Convert.ToDouble(OrderDetailDataTable.Rows[currentOldDishIndex]["quantity"]);
                    OrderDetailDataTable.Rows[currentOldDishIndex]["quantity"] = quantity + 1.0;

                    OrderDetailDataTable.Rows[currentOldDishIndex]["finished"] = 0;

                }

            }
            EditSuatu = true;
            ShowList();
        }
    }
}

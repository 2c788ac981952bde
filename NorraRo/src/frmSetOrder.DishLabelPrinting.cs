/*
 * Prints credit return receipts, handles multi-select sending of order items and records them as
 * finished, and prints dish labels. Labels go either through PrintDocument pages drawn with
 * CNN.writeLine2e, or as EPL command strings sent over TCP or a serial port. The label paths share
 * the form-level Labledatatable, filled by each label method's query, and SpecialDetailTable,
 * which supplies the special-instruction lines. The PrintDocument handlers take no row arguments,
 * so the CNN.Label* fields pass the current dish to them and must be set before each Print call.
 * Finished state is written to the orderdetails and orders tables and mirrored in
 * OrderDetailDataTable.
 */
using System;
using System.IO.Ports;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Printing;
using System.Data;
using LanriRo;
using Common;
using System.Resources;
using System.Data.SqlClient;
using System.Collections;
using System.Net;
using System.Net.Sockets;
using System.Text;
namespace NorraRo
{
	using PrintModule = Common.PrintModule;
	/// <summary>
	/// Summary description for frmSetOrder.
	/// </summary>
	public partial class frmSetOrder : System.Windows.Forms.Form
	{
        /// <summary>
        /// Draws the credit return receipt on the page supplied by the PrintDocument event. It
        /// first collects rows in the table from PrintModule.getTbPrint and then hands them to
        /// PrintModule.PrintData. The second restaurant name, fax and email lines appear only when
        /// those values are non-empty. The address/tel line appears only when PrintTelAddrInPack is
        /// on. PrintTermCreditReturnReceipt2b_PrintPage builds the same rows, so a layout change
        /// must be made in both.
        /// </summary>
        protected void PrintTermCreditReturnReceipt_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
        {
            DataTable tablePrint = Common.PrintModule.getTbPrint();
            PrintModule.AddData(ref tablePrint, " ", "GulimChe", 4);
            PrintModule.AddData(ref tablePrint, CNN.resname, "GulimChe", CNN.intConfig("TitleHeadFontSize"), 1, "center");
            if (CNN.resname2 != "")
                PrintModule.AddData(ref tablePrint, CNN.resname2, "GulimChe", CNN.intConfig("TitleHead2FontSize"), 1, "center");
            if (CNN.boolConfig("PrintTelAddrInPack"))
                PrintModule.AddData(ref tablePrint, CNN.AddressAndTelInfo, "GulimChe", CNN.intConfig("PackageAddressFontSize"), 0, "center");
            if (CNN.faxinfo != "")
                PrintModule.AddData(ref tablePrint, CNN.faxinfo, "GulimChe", CNN.intConfig("PackageAddressFontSize"), 0, "center");
            if (CNN.email != "")
                PrintModule.AddData(ref tablePrint, CNN.email, "GulimChe", CNN.intConfig("PackageAddressFontSize"), 0, "center");

            PrintModule.AddData(ref tablePrint, "-----------------------------------", "GulimChe", 10);
            PrintModule.AddData(ref tablePrint, " ", "GulimChe");
            PrintModule.AddData(ref tablePrint, MainLib.GetServerDateTime().ToString(), "GulimChe", 10, 0, "center");

            PrintModule.AddData(ref tablePrint, CNN.OrdertypeName(OrderType) + " # " + TodaysID + " Return", "GulimChe", CNN.intConfig("TitleHeadFontSize"), 0, 1);
            PrintModule.AddData(ref tablePrint, " ", "GulimChe");
            PrintModule.AddData(ref tablePrint, " ", "GulimChe");

            // The amount is formatted with two decimals. rdstr gets 23 minus the amount's length,
            // so "12.50" (5 chars) gives 18, and a longer amount gets a smaller width for the
            // label part.
            string Price = Common.Globals.StringFormat(CashReturnAmount, "0.00");
            string name = Globals.rdstr("Return Total: ", (23 - Price.Length)) + Price;
            PrintModule.AddData(ref tablePrint, name, "GulimChe", CNN.intConfig("TitleHeadFontSize"), 0, 1);
            PrintModule.AddData(ref tablePrint, " ", "GulimChe");

            // Exactly 1 prints the merchant banner, and any other value (0, 2, ...) prints the
            // customer banner. A caller printing both copies must change CashPrintCount between
            // pages.
            if (CashPrintCount == 1)
            {
                name = "      ***  MERCHANT COPY  *** ";
            }
            else
            {
                name = "      ***  customer  COPY  *** ";
            }

            PrintModule.AddData(ref tablePrint, name, "GulimChe", 10);
            PrintModule.AddData(ref tablePrint, "-----------------------------------", "GulimChe", 10);

            // The special text is trimmed first, so a value of only spaces adds no line.
            name = CNN.specialtext.Trim();
            if (name.Length > 0) PrintModule.AddData(ref tablePrint, name, "GulimChe", 10, 1, "center");

            PrintModule.AddData(ref tablePrint, ". . . . . . . .", "GulimChe", 12, 0, "center");

            // The PrintAreaWidth config value is passed as the layout width for rendering the
            // collected rows.
            PrintModule.PrintData(sender, e, tablePrint, CNN.intConfig("PrintAreaWidth"));
        }

        /// <summary>
        /// Builds the same rows as PrintTermCreditReturnReceipt_PrintPage. It needs no
        /// PrintDocument, because it passes the table to CNN.PrintData with PrinterPort instead of
        /// drawing on a Graphics.
        /// </summary>
        protected void PrintTermCreditReturnReceipt2b_PrintPage(string PrinterPort)
        {
            DataTable tablePrint = Common.PrintModule.getTbPrint();
            PrintModule.AddData(ref tablePrint, " ", "GulimChe", 4);
            PrintModule.AddData(ref tablePrint, CNN.resname, "GulimChe", CNN.intConfig("TitleHeadFontSize"), 1, "center");
            if (CNN.resname2 != "")
                PrintModule.AddData(ref tablePrint, CNN.resname2, "GulimChe", CNN.intConfig("TitleHead2FontSize"), 1, "center");
            if (CNN.boolConfig("PrintTelAddrInPack"))
                PrintModule.AddData(ref tablePrint, CNN.AddressAndTelInfo, "GulimChe", CNN.intConfig("PackageAddressFontSize"), 0, "center");
            if (CNN.faxinfo != "")
                PrintModule.AddData(ref tablePrint, CNN.faxinfo, "GulimChe", CNN.intConfig("PackageAddressFontSize"), 0, "center");
            if (CNN.email != "")
                PrintModule.AddData(ref tablePrint, CNN.email, "GulimChe", CNN.intConfig("PackageAddressFontSize"), 0, "center");

            PrintModule.AddData(ref tablePrint, "-----------------------------------", "GulimChe", 10);
            PrintModule.AddData(ref tablePrint, " ", "GulimChe");
            PrintModule.AddData(ref tablePrint, MainLib.GetServerDateTime().ToString(), "GulimChe", 10, 0, "center");

            PrintModule.AddData(ref tablePrint, CNN.OrdertypeName(OrderType) + " # " + TodaysID + " Return", "GulimChe", CNN.intConfig("TitleHeadFontSize"), 0, 1);
            PrintModule.AddData(ref tablePrint, " ", "GulimChe");
            PrintModule.AddData(ref tablePrint, " ", "GulimChe");

            string Price = Common.Globals.StringFormat(CashReturnAmount, "0.00");
            string name = Globals.rdstr("Return Total: ", (23 - Price.Length)) + Price;
            PrintModule.AddData(ref tablePrint, name, "GulimChe", CNN.intConfig("TitleHeadFontSize"), 0, 1);
            PrintModule.AddData(ref tablePrint, " ", "GulimChe");

            if (CashPrintCount == 1)
            {
                name = "      ***  MERCHANT COPY  *** ";
            }
            else
            {
                name = "      ***  customer  COPY  *** ";
            }

            PrintModule.AddData(ref tablePrint, name, "GulimChe", 10);
            PrintModule.AddData(ref tablePrint, "-----------------------------------", "GulimChe", 10);

            name = CNN.specialtext.Trim();
            if (name.Length > 0) PrintModule.AddData(ref tablePrint, name, "GulimChe", 10, 1, "center");

            PrintModule.AddData(ref tablePrint, ". . . . . . . .", "GulimChe", 12, 0, "center");

            CNN.PrintData(PrinterPort, tablePrint);

        }
/**********************************************************************/
        private void btMultiSelect_Click(object sender, System.EventArgs e)
        {
            // Turns on multi-select from the button, hides btnSubst and stops TimerHidepal.
            MultiSelect = true;
            btnSubst.Visible = false;
            TimerHidepal.Enabled = false;
        }

        /// <summary>
        /// Keeps the form's multi-select mode in step with the check box. Checking it disables the
        /// single-dish controls and the hide timer, and unchecking it restores them and reselects a
        /// dish.
        /// </summary>
        private void ckMultiSelect_CheckedChanged(object sender, System.EventArgs e)
        {
            // The colour is inverted relative to the state: white when checked, yellow-green when
            // unchecked.
            ckMultiSelect.BackColor = ckMultiSelect.Checked ? Color.White : Color.YellowGreen;

            if (ckMultiSelect.Checked)
            {
                MultiSelect = true;
                btnSubst.Enabled = false;
                btup.Enabled = false;
                btdn.Enabled = false;
                TimerHidepal.Enabled = false;
            }
            else
            {
                MultiSelect = false;
                btnSubst.Enabled = true;
                btup.Enabled = true;
                btdn.Enabled = true;
	            TimerHidepal.Enabled = true;

                // On leaving multi-select, the first index from GetDishIndexID(false) is
                // reselected through revbut with one less than that index, so index 3 becomes
                // revbut(2). With no index, the edit panel hides, and so does the special panel
                // unless SpecialPanlNotAutoHide is set.
                ArrayList dishIndexs = this.GetDishIndexID(false);
                if (dishIndexs.Count > 0)
                {
                    int dishIndexID = Convert.ToInt32(dishIndexs[0]);
                    this.revbut(dishIndexID - 1);
                    this.refreshPnlist();
                }
                else
                {
                    palListEd.Visible = false;
                    if(!CNN.boolConfig("SpecialPanlNotAutoHide")) plSpecialEdit.Visible=false;
                }
            }
        }

        /// <summary>
        /// Sends the items picked in multi-select. It saves the order, may print the package
        /// ticket, then marks every row with clicked = 1 as finished in the database and in
        /// OrderDetailDataTable. Pay orders and empty orders are ignored.
        /// </summary>
        private void btSendSelect_Click(object sender, System.EventArgs e)
        {
            if (isPayOrder)
                return;
            if(this.OrderDetailDataTable.Rows.Count == 0){ return; }
            // SelectSend is true only around SaveOrder and package printing, and is reset right
            // after.
            this.SelectSend = true;

            if (this.SaveOrder(false,1))
            {
                // This is a text search for OrderType in OrderTypeNoPrintPackage: with config
                // "2,5", OrderType 2 skips the package print. An empty config prints for every
                // type. Because the match is on text, OrderType 1 is also found in "12".
                if (CNN.config("OrderTypeNoPrintPackage").Trim().Length == 0 || CNN.config("OrderTypeNoPrintPackage").IndexOf(OrderType.ToString()) == -1)
                this.PrintOrderPackage(false);
            }

            //最终修改菜单订单状态    
            this.SelectSend = false;
            this.palListEd.Visible = false;
            // The rows marked below are those with clicked = 1. This runs whether SaveOrder
            // returned true or false.
            DataRow[] drs = this.OrderDetailDataTable.Select(" clicked = 1 ");
            string updateOrderSql = "";
            DataRow dr;


            MyDBC MyDBC = new MyDBC();
            for (int i = 0; i < drs.Length; ++i)
            {
                dr = drs[i];
                // Each clicked row gets its own update, keyed by OrderID and the row's indexs
                // value.
                updateOrderSql = "update  orderdetails  set finished = 1   where OrderID= " + OrderID + " and indexs=" + dr["indexs"].ToString();
                MyDBC.UpdateDB(MyDBC.Mysqlconn, updateOrderSql, null);

                dr["finished"] = 1;  //1表示已经确认下菜单
            }
            // Commits the in-memory finished values so they do not remain as pending row changes.
            OrderDetailDataTable.AcceptChanges();
            MyDBC.Mysqlconn.Close();
            MyDBC.Mysqlconn.Dispose();
            MyDBC = null;
            // This must follow the loop: SetOrderFinish compares the count of finished = 1 rows in
            // OrderDetailDataTable to its total. Only the in-memory updates above let it see a
            // fully sent order.
            SetOrderFinish();


            setOrderType2(OrderType);
            if(!CNN.boolConfig("SpecialPanlNotAutoHide")) plSpecialEdit.Visible=false;
            this.MultiSelect = false;
            // If the box was checked, clearing it raises ckMultiSelect_CheckedChanged, which
            // re-enables the controls and reselects the first dish before the flags are cleared.
            this.ckMultiSelect.Checked = false;
            this.ClearFlag();
            this.refreshPnlist();
        }

        /// <summary>
        /// Sets orders.finished = 1 only when every row in OrderDetailDataTable has finished = 1.
        /// With 4 rows and 3 finished, nothing is written. It returns early for pay orders, an
        /// empty table, an unsaved order (OrderID -1), or an order CNN.getOrderFinish already
        /// reports as 1.
        /// </summary>
        private void SetOrderFinish()
        {
            if (isPayOrder)
                return;
            if (this.OrderDetailDataTable.Rows.Count == 0) { return; }
            if (this.OrderID == -1) { return; }
            if (CNN.getOrderFinish(this.OrderID) == 1)
                return;

            DataRow[] r = this.OrderDetailDataTable.Select(" finished = 1 ");
            if (r.Length == this.OrderDetailDataTable.Rows.Count)
            {
                MyDBC MyDBC = new MyDBC();
                string updateOrderSql = "update  orders set finished = 1   where OrderID= " + OrderID;
                MyDBC.UpdateDB(MyDBC.Mysqlconn, updateOrderSql, null);
                 
                MyDBC.Mysqlconn.Close();
                MyDBC.Mysqlconn.Dispose();
                MyDBC = null;
            }
        }

        /// <summary>
        /// Unlike SetOrderFinish, this marks all detail rows finished and clears their printtime,
        /// then marks the order finished. It has no isPayOrder or already-finished check, and
        /// leaves OrderDetailDataTable unchanged.
        /// </summary>
        private void SetOrderDetailFinish()
        {
            if (this.OrderDetailDataTable.Rows.Count == 0) { return; }
            if (this.OrderID == -1) { return; }
            MyDBC MyDBC = new MyDBC();
                string updateOrderSql = "update  orderdetails  set finished = 1 ,printtime =null  where OrderID= " + OrderID;
                MyDBC.UpdateDB(MyDBC.Mysqlconn, updateOrderSql, null);
                 updateOrderSql = "update  orders set finished = 1   where OrderID= " + OrderID;
                MyDBC.UpdateDB(MyDBC.Mysqlconn, updateOrderSql, null);
                MyDBC.Mysqlconn.Close();
                MyDBC.Mysqlconn.Dispose();
                MyDBC = null;
          
        }

        /// <summary>
        /// Clears the table-related CNN flags and stops this timer once either condition holds. The
        /// first covers a finished split when DefaultLoadPage is 2, or a close request. The second
        /// covers a pending split payment while the split is not finished.
        /// </summary>
        private void timertable_Tick(object sender, System.EventArgs e)
        {
            if ((CNN.ComeFromtable && CNN.SplitOrderFinish && CNN.DefaultLoadPage == 2) || CNN.CloseSplitOrderFromtable)
            {
                CNN.ComeFromtable = false; CNN.SplitOrderFinish = false; CNN.CloseSplitOrderFromtable = false; this.timertable.Enabled = false;
            }

            if (CNN.PaySplitOrderFromtable && CNN.ComeFromtable && !CNN.SplitOrderFinish)
            {
                CNN.PaySplitOrderFromtable = false;
                CNN.ComeFromtable = false;
                CNN.SplitOrderFinish = false;
            
        
                this.timertable.Enabled = false;
            }
        }

        /**********************************************************/
        private void printLabelnn(int pOrderId)
        {


            // Prints non-combo dishes as PrintDocument labels, one document per unit of quantity
            // for each row, in indexs order.
            MyDBC MyDBC = new MyDBC();

            string SQL1 = "SELECT  o.*, od.*, sm.* FROM  orders o,  orderdetails  od ,submenu sm where o.orderid = od.orderid and sm.submenuid = od.dishid and o.orderid =" +
            pOrderId.ToString() + " and isComboDish = 0 order by od.indexs;";


            // Labledatatable is a form field, and printLabel_PrintPage2 and the other label
            // methods refill and read the same table.
            MyDBC.TableFill(MyDBC.Mysqlconn, SQL1, ref this.Labledatatable);

            MyDBC.Mysqlconn.Close();
            MyDBC.Mysqlconn.Dispose();
            MyDBC = null;

            for (int i = 0; i < Labledatatable.Rows.Count; i++)
            {
                // printLabel_PrintPage receives no row, so the current row is copied into the
                // CNN.Label* fields first. PrintDocument.Print raises PrintPage before returning,
                // so these values are still current while the page draws.
                CNN.LabelTodaysID = Labledatatable.Rows[i]["TodaysID"].ToString();
                CNN.LabelDishID = Labledatatable.Rows[i]["SubMenuID"].ToString();
                CNN.LabelDishIndex = Labledatatable.Rows[i]["indexs"].ToString();
                CNN.Labelquant = Convert.ToInt32(Labledatatable.Rows[i]["quantity"]);
                // A quantity of 3 prints three labels numbered 1/3, 2/3 and 3/3, and a quantity of
                // 0 prints none.
                for (int j = 1; j <= CNN.Labelquant; j++)
                {
                    CNN.Labelcurrquant = j;

                    // The printer name comes from the CNN.printertb row at position
                    // LabelPrinterID, which is a row index and not a key lookup.
                    PrintDocument printLabel = new PrintDocument();
                    //得到打印机名称
                    printLabel.PrinterSettings.PrinterName = CNN.printertb.Rows[CNN.intConfig("LabelPrinterID")]["pname"].ToString();
                    printLabel.PrinterSettings.Collate = false;
                    printLabel.DocumentName = "LableDish";
                    printLabel.PrintPage += new PrintPageEventHandler(this.printLabel_PrintPage);


                    printLabel.Print();


                }
            }

        }

        /// <summary>
        /// Prints combo dishes as PrintDocument labels, one label per group made of a main row and
        /// the sub-item rows that follow it.
        /// </summary>
        private void printLabel2nn(int pOrderId)
        {


            MyDBC MyDBC = new MyDBC();

            string SQL1 = "SELECT  o.*, od.*, sm.* FROM  orders o,  orderdetails  od ,submenu sm where o.orderid = od.orderid and sm.submenuid = od.dishid and o.orderid =" +
            pOrderId.ToString() + " and isComboDish = 1 order by od.indexs;";


            MyDBC.TableFill(MyDBC.Mysqlconn, SQL1, ref this.Labledatatable);

            MyDBC.Mysqlconn.Close();
            MyDBC.Mysqlconn.Dispose();
            MyDBC = null;
            if (Labledatatable.Rows.Count > 0)
            {
                // All groups share row 0's TodaysID, since the query covers a single order.
                CNN.LabelTodaysID = Labledatatable.Rows[0]["TodaysID"].ToString();
                CNN.LabelCombDishID = "";
                for (int i = 0; i < Labledatatable.Rows.Count; i++)
                {
                    // A row that is not a sub-item starts a new group, so the group built so far
                    // is printed first. For rows A, a1, a2, B, b1, the first label is printed on
                    // reaching B and the second after b1.
                    if (i > 0 && !CNN.GetBoolean(Labledatatable.Rows[i]["isSubItem"]))
                    {
                        PrintDocument printLabel = new PrintDocument();
                        //得到打印机名称
                        printLabel.PrinterSettings.PrinterName = CNN.printertb.Rows[CNN.intConfig("LabelPrinterID")]["pname"].ToString();
                        printLabel.PrinterSettings.Collate = false;
                        printLabel.DocumentName = "LableCom";
                        printLabel.PrintPage += new PrintPageEventHandler(this.printLabel_PrintPage2);
                        printLabel.Print();
                        CNN.LabelCombDishID = "";
                    }

                    // Each row appends "quantity|SubMenuID|indexs," for printLabel_PrintPage2 to
                    // split back apart.
                    CNN.LabelCombDishID = CNN.LabelCombDishID + Labledatatable.Rows[i]["quantity"].ToString() + "|" + Labledatatable.Rows[i]["SubMenuID"].ToString() + "|" + Labledatatable.Rows[i]["indexs"].ToString() + ",";
                    // The last row flushes the final group, since no following main row will
                    // trigger it.
                    if (i == Labledatatable.Rows.Count - 1)
                    {
                        PrintDocument printLabel = new PrintDocument();
                        //得到打印机名称
                        printLabel.PrinterSettings.PrinterName = CNN.printertb.Rows[CNN.intConfig("LabelPrinterID")]["pname"].ToString();
                        printLabel.PrinterSettings.Collate = false;
                        printLabel.DocumentName = "LableCom";
                        printLabel.PrintPage += new PrintPageEventHandler(this.printLabel_PrintPage2);
                        printLabel.Print();
                        CNN.LabelCombDishID = "";
                    }
                }
            }
        }


        /// <summary>
        /// Draws one non-combo label: the order number, the dish name and the dish's specials.
        /// </summary>
        private void printLabel_PrintPage(object sender, PrintPageEventArgs e)
        {
            float LinesPerPage = 0;
            float xpos = 0;
            // The label printer row's language column chooses the dish name: 1 prints DishNameCN,
            // and 0 or any other value prints DishNameEN.
            int LabelPrintLang = Convert.ToInt32(CNN.printertb.Rows[CNN.intConfig("LabelPrinterID")]["language"]);
            Font FontNormal = new Font(CNN.config("LabelFontName"), (float)CNN.intConfig("LabelFontSize"));
            string outstr = "# " + CNN.LabelTodaysID;
            // The count suffix appears only for quantity above 1, for example "# 17  (2/3)".
            if (CNN.Labelquant > 1) outstr = outstr + "  (" + CNN.Labelcurrquant.ToString().Trim() + "/" + CNN.Labelquant.ToString().Trim() + ")";
            CNN.writeLine2e(e.Graphics, outstr, FontNormal, 1, xpos, ref LinesPerPage, false);

            string DishNameCN = "", DishNameEN = "";
            CNN.getDishName(CNN.LabelDishID, ref DishNameCN, ref DishNameEN);
            if (LabelPrintLang == 0)
            {
                outstr = DishNameEN;
                CNN.writeLine2e(e.Graphics, outstr, FontNormal, 1, xpos, ref LinesPerPage, false);
                printLabel_SP(sender, e, xpos, ref LinesPerPage, LabelPrintLang, CNN.LabelDishIndex);
            }
            else if (LabelPrintLang == 1)
            {
                outstr = DishNameCN;
                CNN.writeLine2e(e.Graphics, outstr, FontNormal, 1, xpos, ref LinesPerPage, false);
                printLabel_SP(sender, e, xpos, ref LinesPerPage, LabelPrintLang, CNN.LabelDishIndex);

            }
            else
            {
                outstr = DishNameEN;
                CNN.writeLine2e(e.Graphics, outstr, FontNormal, 1, xpos, ref LinesPerPage, false);
                printLabel_SP(sender, e, xpos, ref LinesPerPage, LabelPrintLang, CNN.LabelDishIndex);

            }

        }

        /// <summary>
        /// Draws one combo label from the entries in CNN.LabelCombDishID. Nothing is drawn when it
        /// is blank.
        /// </summary>
        private void printLabel_PrintPage2(object sender, PrintPageEventArgs e)
        {
            float LinesPerPage = 0;
            float xpos = 0;
            int LabelPrintLang = Convert.ToInt32(CNN.printertb.Rows[CNN.intConfig("LabelPrinterID")]["language"]);
            Font FontNormal = new Font(CNN.config("LabelFontName"), (float)CNN.intConfig("LabelFontSize"));
            // Sub-item lines use a font 2 points smaller than the main line.
            Font Font2 = new Font(CNN.config("LabelFontName"), (float)(CNN.intConfig("LabelFontSize") - 2));
            if (CNN.LabelCombDishID.Trim().Length > 0)
            {
                string[] CombDishString = CNN.LabelCombDishID.Trim().Split(",".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                // The order number is read from row 0 of Labledatatable, which still holds the
                // rows of the combo query that triggered this page.
                string outstr = "# " + Labledatatable.Rows[0]["todaysid"].ToString();
                CNN.writeLine2e(e.Graphics, outstr, FontNormal, 1, xpos, ref LinesPerPage, false);
                for (int i = 0; i < CombDishString.Length; i++)
                {
                    string[] CombDishString2 = CombDishString[i].Trim().Split("|".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                    // Entries with fewer than three fields are skipped. The first entry is the
                    // main dish, drawn plain. Later entries are drawn as "2x name" with their
                    // specials at language 0.
                    if (CombDishString2.Length > 2)
                    {
                        CNN.getDishName(CombDishString2[1], ref outstr);
                        if (i == 0)
                        {
                            CNN.writeLine2e(e.Graphics, outstr, FontNormal, 1, xpos, ref LinesPerPage, false);
                        }
                        else
                        {
                            outstr = CombDishString2[0] + "x " + outstr;
                            CNN.writeLine2e(e.Graphics, outstr, Font2, 1, xpos, ref LinesPerPage, false);
                            printLabel_SP(sender, e, xpos, ref LinesPerPage, 0, CombDishString2[2]);
                        }
                    }
                }

            }

        }

        /// <summary>
        /// Draws the specials of one dish below the current line, advancing ypos by reference so
        /// the caller's next line goes below them.
        /// </summary>
        private void printLabel_SP(object sender, PrintPageEventArgs e,float xpos, ref float ypos, int LabelPrintLang, string DishIndex)
        {
            DataTable sptb =this.SpecialDetailTable ;

            // Selects the specials for this OrderID and dish index from SpecialDetailTable, sorted
            // by addid.
            DataRow[] drs = sptb.Select("oid=" + this.OrderID + " and DishIDindex=" + DishIndex, "addid");
            //格式化打印
            Font FontSP = new Font(CNN.config("LabelFontName"), (float)(CNN.intConfig("LabelFontSize") - 3));

            foreach (DataRow dr in drs)
            {
                
                int sp = Convert.ToInt32(dr["specialid"]);
                int meth = Convert.ToInt32(dr["methodid"]);
                double sfee = Convert.ToDouble(dr["subfee"]);
                int item = Convert.ToInt32(dr["item"]);

                string spnm = "";
                // The name is always requested with true here, whatever LabelPrintLang is.
                CNN.getspecialname(sp, ref spnm, true);

                string Price="";
                if (sfee * item > 0) { Price = Common.Globals.StringFormat(sfee * item, "0.00"); }
                else  { Price = string.Empty; }

                string outstr = "   ";
                // A count above 1 is written between method and name, so item 2 gives "   <method>
                // 2 <name>". A count of 1 or less omits it.
                if (item > 1) outstr = "   " + CNN.getSpecialMethod(meth, LabelPrintLang) + " " + item.ToString().Trim() + " " + spnm ;
                else outstr = "   " + CNN.getSpecialMethod(meth, LabelPrintLang) + " " + spnm;

                CNN.writeLine2e(e.Graphics, outstr, FontSP, 1, xpos, ref ypos, false);
            }
        }


        /// <summary>
        /// Builds one EPL text line per special of a dish and returns them joined. It sets inum to
        /// how many were added, so callers can shift later lines down.
        /// </summary>
        private string printLabel_SP(int LabelPrintLang, string DishIndex, ref int inum,int curri)
        {
            string outstr = "";
            DataTable sptb = this.SpecialDetailTable;

            DataRow[] drs = sptb.Select("oid=" + this.OrderID + " and DishIDindex=" + DishIndex, "addid");
            // The name flag is true for every language except 1.
            bool SpNamePrintCN = LabelPrintLang == 1 ? false : true;
            int n=0;
            foreach (DataRow dr in drs)
            {
                n++;
                int sp = Convert.ToInt32(dr["specialid"]);
                int meth = Convert.ToInt32(dr["methodid"]);
                double sfee = Convert.ToDouble(dr["subfee"]);
                int item = Convert.ToInt32(dr["item"]);

                string spnm = "";
                CNN.getspecialname(sp, ref spnm, SpNamePrintCN);

                string Price = "";
                if (sfee * item > 0) { Price = Common.Globals.StringFormat(sfee * item, "0.00"); }
                else { Price = string.Empty; }

                string spLine = "   ";
                if (item > 1) spLine = "   " + CNN.getSpecialMethod(meth, LabelPrintLang) + " " + item.ToString().Trim() + " " + spnm;
                else spLine = "   " + CNN.getSpecialMethod(meth, LabelPrintLang) + " " + spnm;

                // The vertical position is 30 + (n + curri) * 30, with n counting from 1. With
                // curri 0, the first special sits at 60 and the second at 90.
                outstr = outstr + "A60," + (30 + (n+curri) * 30).ToString()  + ",0,4,1,1,N,\"" + spLine + "\"" + Environment.NewLine;
               
            }
            // With no specials, inum is 0 and the returned string is empty.
            inum = n;
            return outstr;
        }

        /// <summary>
        /// Prints non-combo dishes as EPL labels, one command string per unit of quantity. Each
        /// string goes to the network printer when LabelPrinterPort parses as an IP address, and to
        /// LabelEachPrint otherwise.
        /// </summary>
        private void printLabel(int pOrderId)
        {


            MyDBC MyDBC = new MyDBC();

            string SQL1 = "SELECT  o.*, od.*, sm.* FROM  orders o,  orderdetails  od ,submenu sm where o.orderid = od.orderid and sm.submenuid = od.dishid and o.orderid =" +
            pOrderId.ToString() + " and isComboDish = 0 order by od.indexs;";


            MyDBC.TableFill(MyDBC.Mysqlconn, SQL1, ref this.Labledatatable);

            MyDBC.Mysqlconn.Close();
            MyDBC.Mysqlconn.Dispose();
            MyDBC = null;

            string DishName = "";
            int inum = 0;
            for (int i = 0; i < Labledatatable.Rows.Count; i++)
            {
                int LabelNum = Convert.ToInt32(Labledatatable.Rows[i]["quantity"]);
                for (int j = 1; j <= LabelNum; j++)
                {


                    // The dish name is looked up again for each unit of the same row.
                    CNN.getDishName(Labledatatable.Rows[i]["SubMenuID"].ToString(), true, ref DishName);
                    string outstr = "EPL2" + Environment.NewLine + "ZB" + Environment.NewLine + CNN.config("LabelEPLQComm") + Environment.NewLine + "OP" + Environment.NewLine + "OFf" + Environment.NewLine;
                    // The order number is at 30,0, "(j/N)" at 120,0 even when the quantity is 1,
                    // and the dish name at 20,30. Specials start below it, at 60 with curri 0.
                    outstr = outstr + "N" + Environment.NewLine + "A30,0,0,4,1,1,N,\"# " + Labledatatable.Rows[i]["TodaysID"].ToString()  +
                    "\"" + Environment.NewLine + "A120,0,0,4,1,1,N,\"(" + j.ToString() + "/" + LabelNum.ToString() + ")\"" + Environment.NewLine +
                    "A20,30,0,4,1,1,N,\"" + DishName + "\"" + Environment.NewLine ;
                    outstr += printLabel_SP(0,Labledatatable.Rows[i]["indexs"].ToString(), ref inum,0);
                    outstr = outstr +"P1" + Environment.NewLine;
                    // IPAddress.Parse serves as the route test, and its FormatException selects
                    // the serial path. Any exception in this block, including one thrown by
                    // tcpPrint, sends the same string to LabelEachPrint.
                    try
                    {
                        IPAddress address = IPAddress.Parse(CNN.config("LabelPrinterPort"));
                        tcpPrint(outstr);

                    }
                    catch
                    {
                        LabelEachPrint(outstr);

                    }
                }
            }
        }

        /// <summary>
        /// Prints combo dishes as EPL labels. Each group of a main row and its sub-items becomes
        /// one label, flushed the same way as in printLabel2nn.
        /// </summary>
        private void printLabel2(int pOrderId)
        {
            MyDBC MyDBC = new MyDBC();

            string SQL1 = "SELECT  o.*, od.*, sm.* FROM  orders o,  orderdetails  od ,submenu sm where o.orderid = od.orderid and sm.submenuid = od.dishid and o.orderid =" +
            pOrderId.ToString() + " and isComboDish = 1 order by od.indexs;";


            MyDBC.TableFill(MyDBC.Mysqlconn, SQL1, ref this.Labledatatable);

            MyDBC.Mysqlconn.Close();
            MyDBC.Mysqlconn.Dispose();
            MyDBC = null;
            if (Labledatatable.Rows.Count > 0)
            {
                string outstr = "";
                string inistr, todaysidstr;
                // ypos2 counts the rows in the current group and ypos counts the special lines
                // already placed. Together they set each sub-item's vertical position.
                int ypos2 = 0;
                int inum = 0; int ypos = 0;

                // The header with row 0's TodaysID is built once and reused as the start of every
                // group's label.
                inistr = "EPL2" + Environment.NewLine + "ZB" + Environment.NewLine + CNN.config("LabelEPLQComm") + Environment.NewLine + "OP" + Environment.NewLine + "OFf" + Environment.NewLine;
                inistr = inistr + "N" + Environment.NewLine + "A30,0,0,4,1,1,N,\"# " + Labledatatable.Rows[0]["TodaysID"].ToString() + "\"" + Environment.NewLine;
                todaysidstr = inistr;

                for (int i = 0; i < Labledatatable.Rows.Count; i++)
                {

                    ypos2++;
                    if (i > 0 && !CNN.GetBoolean(Labledatatable.Rows[i]["isSubItem"]))
                    {
                        // On a new main row, the counters reset and the finished group gets P1
                        // before it is sent. ypos2 is set to 1 because this row is already the
                        // group's first.
                        ypos2 = 1; inum = 0; ypos = 0; todaysidstr = todaysidstr + "P1" + Environment.NewLine;
                        try
                        {
                            IPAddress address = IPAddress.Parse(CNN.config("LabelPrinterPort"));
                            tcpPrint(todaysidstr);

                        }
                        catch
                        {
                            LabelEachPrint(todaysidstr);

                        }


                        todaysidstr = inistr;
                    }
                    CNN.getDishName(Labledatatable.Rows[i]["SubMenuID"].ToString(), true, ref outstr);
                    if (!CNN.GetBoolean(Labledatatable.Rows[i]["isSubItem"]))
                    {
                        // A main row is always placed at 20,30, whatever lines came before it.
                        todaysidstr = todaysidstr + "A20,30,0,4,1,1,N,\"" + outstr + "\"" + Environment.NewLine;
                    }
                    else
                    {
                        // Trace: main at 30. The first sub-item has ypos2 2 and ypos 0, so it sits
                        // at 60, and its two specials at 90 and 120. ypos then becomes 2, so the
                        // next sub-item has ypos2 3 and sits at 30 + 4 * 30 = 150.
                        todaysidstr = todaysidstr + "A40," + (30 + (ypos2 - 1 + ypos) * 30).ToString() + ",0,4,1,1,N,\"" + outstr + "\"" + Environment.NewLine;
                        todaysidstr = todaysidstr + printLabel_SP(0,Labledatatable.Rows[i]["indexs"].ToString(), ref inum, ypos2 - 1 + ypos);
                        ypos = ypos + inum;
                    }
                    // The last row finishes and sends the final group, since no later main row
                    // will.
                    if (i == Labledatatable.Rows.Count - 1)
                    {
                        todaysidstr = todaysidstr + "P1" + Environment.NewLine;
                        try
                        {
                            IPAddress address = IPAddress.Parse(CNN.config("LabelPrinterPort"));
                            tcpPrint(todaysidstr);

                        }
                        catch
                        {
                            LabelEachPrint(todaysidstr);

                        }
                    }
                }
            }
        }

        /// <summary>
        /// 把字符转换为byte[]对象
        /// </summary>
        /// <returns>返回byte[]对象</returns>
        public  byte[] Str2Byte(string str)
        {
            // The ASCII encoder replaces each non-ASCII character with '?', so text outside ASCII
            // reaches the printer as question marks.
            return Encoding.GetEncoding("ascii").GetBytes(str);
        }

        /// <summary>
        /// Writes a label command string to the serial port named by LabelPrinterPort. It does
        /// nothing when that setting is empty, and reports open or write failures in a modal
        /// message instead of throwing.
        /// </summary>
        private void LabelEachPrint(string LabelString)
        {
            if (CNN.config("LabelPrinterPort") == string.Empty) return;
            Common.ComHandler s = new Common.ComHandler();
            try
            {
                s.Port = CNN.config("LabelPrinterPort");
                // The buffer is flushed before and after the write, and the port is closed each
                // time, so every label opens the port anew.
                s.Open(true);
                s.Flush();
                s.Write(LabelString);
                s.Flush();
                s.Close();
            }
            catch
            {
                frmShowMess restmp = new frmShowMess("Error in Open Label Printer Port :" + CNN.config("LabelPrinterPort"),true);
                restmp.ShowDialog();
                restmp.Dispose();
            }
        }

        /// <summary>
        /// Sends a command string as ASCII bytes to the printer whose IP address is in
        /// LabelPrinterPort. It returns false without connecting when the setting is empty, and
        /// true once Send completes.
        /// </summary>
        private bool tcpPrint(string cmd)
        {
            if (CNN.config("LabelPrinterPort") == string.Empty) return false;

            byte[] DataByte = Str2Byte(cmd);
            bool res = false;
            TcpClient Tcp = new TcpClient();
            string Printer_IP = CNN.config("LabelPrinterPort");
            // The printer's TCP port is fixed at 9100 and is not read from config.
            int Port = 9100;

            try
            {
                Tcp.Connect(IPAddress.Parse(Printer_IP), Port);
                Tcp.SendTimeout = 1000; //毫秒
                Tcp.ReceiveTimeout = 1000;
                if (Tcp.Connected)
                {
                    Tcp.Client.Send(DataByte);
                    res = true;
                }
            }
            catch (Exception err)
            {
                // Failures are rethrown wrapped, with the original as the inner exception. The
                // label callers catch them and fall back to LabelEachPrint.
                throw new Exception("打印失败，请检查打印机或网络设置。", err);
            }
            finally
            {
                // The finally block closes the socket and the client whether the send succeeded or
                // failed.
                if (Tcp != null)
                {
                    if (Tcp.Client != null)
                    {
                        Tcp.Client.Close(); Tcp.Client = null;
                    }
                    Tcp.Close();
                    Tcp = null;
                }
            }
            return res;
        }
        /// <summary>
        /// Saves the order before a call-in only while EditSuatu is set. A false result from
        /// SaveOrder(false, 0) is reported to the user as nothing saved.
        /// </summary>
        private void SaveOrderBeforeCallIn(object sender, System.EventArgs e)
        {
            if (this.EditSuatu)
            {
                if (!this.SaveOrder(false,0))
                {
                    frmShowMess restmp = new frmShowMess("Order NOT Save, No Change.",5);
                    restmp.ShowDialog();
                    restmp.Dispose();
                }
            }
        }
	}
 }

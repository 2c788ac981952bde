/*
 * Builds EPL2 label command text for an order's dish lines and sends it to a label printer.
 * printLabel makes one label per unit of each non-combo line, and printLabel2 makes one label per
 * combo group of a main dish and its sub items. Both methods fill the shared Labledatatable from a
 * query and skip lines that ToLabelPrint rejects or that are finished and not voided. Each
 * finished label goes over TCP port 9100 when LabelPrinterPort parses as an IP address, and
 * through ComHandler when parsing throws; a one-second pause follows each label. btSetLabel_Click
 * separately toggles the Setlabel flag on selected detail rows.
 */
using System;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using CommonBase;
using System.Threading;

namespace NorraRo
{
    using PrintModule = Common.PrintModule;
    public partial class SetOrder : System.Windows.Forms.Form
    {

        #region  Global Variables

        private static readonly Font adfont = new Font("GulimChe",10,FontStyle.Regular ) ;
        private static SetOrder singleFrm = null;
        private static object synobj = new object();
        #endregion

        #region  Print Receipt

        public struct PrintData
        {
            public bool IsOrderPaid;
            public System.Data.DataTable printDataTable;
        }

        private static Font printOrderNumberTicket4CustomerSelfOrder_headfont = new Font("Tw Cen MT", 16, FontStyle.Bold);
        private static Font printOrderNumberTicket4CustomerSelfOrder_adfont = new Font("GulimChe", 10, FontStyle.Regular);
        private static Font printOrderNumberTicket4CustomerSelfOrder_titlefont = new Font("GulimChe", 14, FontStyle.Bold);
        private static Font printOrderNumberTicket4CustomerSelfOrder_titleheadfont = new Font("Tw Cen MT", 12, FontStyle.Bold);
        private static Font printOrderNumberTicket4CustomerSelfOrder_cufnt = new Font("GulimChe", 10, FontStyle.Regular);
        private static Font printOrderNumberTicket4CustomerSelfOrder_cufntB = new Font("GulimChe", 12, FontStyle.Bold);
        private static Font printOrderNumberTicket4CustomerSelfOrder_specialFnt = new Font("GulimChe", 10, FontStyle.Regular);
        private static Font printOrderNumberTicket4CustomerSelfOrder_bodyfnt = new Font("GulimChe", 10.5f, FontStyle.Regular);
        /// <summary>
        /// LineLimit makes GDI+ lay out only whole lines that fit the layout rectangle, so a partly
        /// fitting last line is dropped rather than clipped.
        /// </summary>
        private static StringFormat printOrderNumberTicket4CustomerSelfOrder_fmt = new StringFormat(StringFormatFlags.LineLimit);
        #endregion

        private delegate void modifier(DataRowView myDataRowView);


        /// <summary>
        /// The constructor assigns the three fields exactly as passed, with no check that the
        /// percentage and amount agree with IsDisc.
        /// </summary>
        private struct DishDisc
        {
            public bool IsDisc;
            public double DiscPC;
            public double DiscAmt;

            public DishDisc(bool isDisc, double discPC, double discAmt)
            {
                this.IsDisc = isDisc;
                this.DiscAmt = discAmt;
                this.DiscPC = discPC;
            }
        }

        /// <summary>
        /// Prints one label for each unit of every non-combo detail line of the order, in line
        /// order; combo lines are left to printLabel2.
        /// </summary>
        private void printLabel(int pOrderId)
        {
            System.Data.IDbConnection cn = GlobalLib.InitDB(CNN.GetConnectionString());

            // The order id is an int, so concatenating it cannot break the SQL text; ordering by
            // indexs keeps labels in the order the lines were entered.
            string strSQLdish1 = "SELECT  o.*, od.*, sm.* FROM orders o, orderdetails od ,submenu sm where o.orderid = od.orderid and sm.submenuid = od.dishid and o.orderid ="
                 + pOrderId.ToString() + " and isComboDish = 0 order by od.indexs;";
            // Labledatatable is a form field, so this call replaces whatever printLabel2 or an
            // earlier call left in it.
            Labledatatable = GlobalLib.TableFill(cn, strSQLdish1);
            cn.Close();
            // Passed by ref to printLabel_SP and never reset inside the loops, so whatever one
            // label's call leaves in it carries into the next label.
            int isNormalTabelPriceHeigth = 0;
            string dishName = "";

            for (int d = 0; d < Labledatatable.Rows.Count; d++)
            {
                int counts = System.Convert.ToInt32(Labledatatable.Rows[d]["quantity"]);
                double price = System.Convert.ToDouble(Labledatatable.Rows[d]["dishprice"]);
                double getfee = System.Convert.ToDouble(Labledatatable.Rows[d]["fee"]);
                DateTime timestamp = System.Convert.ToDateTime(Labledatatable.Rows[d]["TimStamp"]);

                // The label shows price plus fee together, e.g. dishprice 8.5 and fee 0.5 hand 9.0
                // to CNN.rdm for formatting.
                string showP = CNN.rdm(price + getfee);

                // Quantity 3 gives three identical labels; a quantity of 0 or less prints none.
                for (int i = 1; i <= counts; i++)
                {

                    // Printed when the line is not finished, or when it is voided even if
                    // finished, so a void always produces a label marked Voided.
                    int indexS = System.Convert.ToInt32(Labledatatable.Rows[d]["indexs"]);

                    //以下為該主菜不是Finish 以及是作廢清單的話，就允許列印
                    if (isDetailFinish(indexS) == false || isDetailVoided(indexS))
                    {
                        if (ToLabelPrint(indexS) == true)
                        {
                            // The name is looked up in en-US and then passed by ref to CNN.ishot,
                            // which may change it before it is placed on the label.
                            CNN.getDishName(Labledatatable.Rows[d]["SubMenuID"].ToString(), "en-US", ref dishName);
                            CNN.ishot(ref dishName);

                            //Label Row 1
                            string prnStr = "EPL2" + Environment.NewLine + "ZB" + Environment.NewLine + CommonBase.CNN.LabelEPLQComm + Environment.NewLine + "OP" + Environment.NewLine + "OFf" + Environment.NewLine;
                            // In EPL2, N clears the image buffer so text from the previous label
                            // is not reused.
                            prnStr += "N" + Environment.NewLine;
                            // Each A command is x,y,rotation,font,horizontal and vertical
                            // multiplier,N for normal print,"text"; rows here sit 30 dots apart at
                            // y 0, 30 and 60.
                            prnStr += "A20,0,0,4,1,1,N,\"" + timestamp.ToShortTimeString() + " " + timestamp.ToShortDateString() + "\"" + Environment.NewLine;
                            prnStr += "A20,30,0,4,1,1,N,\"" + CNN.OrdertypesEn[OrderType] + "  #" + Labledatatable.Rows[d]["TodaysID"] + "\"" + Environment.NewLine;
                            prnStr += "A20,60,0,4,1,1,N,\"" + dishName + "\"" + Environment.NewLine;

                            // The voided marker takes the price's place at x 350 on the dish name
                            // row, so a void never shows a price.
                            if (isDetailVoided(indexS))
                            {
                                prnStr += "A350,60,0,4,1,1,N,\"--Voided--\"" + Environment.NewLine;
                            }
                            else
                            {
                                prnStr += "A350,60,0,4,1,1,N,\"" + showP.Trim() + "\"" + Environment.NewLine;
                            }

                            // printLabel_SP appends any further lines for this detail after the
                            // dish row, starting at line offset 0.
                            prnStr += printLabel_SP(0, Labledatatable.Rows[d]["indexs"].ToString(), ref isNormalTabelPriceHeigth, 0);
                            // P1 prints one copy of the built image; nothing reaches paper without
                            // it.
                            prnStr += "P1" + Environment.NewLine;

                            try
                            {
                                // Parse only decides the route: if it throws, the catch sends the
                                // label to the serial or named port instead. A false result from
                                // tcpPrint is retried once and the second result is ignored.
                                System.Net.IPAddress.Parse(CommonBase.CNN.LabelPrinterPort);
                                if (!tcpPrint(prnStr))
                                {
                                    tcpPrint(prnStr);
                                }
                            }
                            catch
                            {
                                LabelEachPrint(prnStr);
                            }
                            // Waits one second after each label before building the next, which
                            // also blocks the calling thread.
                            System.Threading.Thread.Sleep(1000);
                        }
                    }

                }
            }
        }

        /// <summary>
        /// Prints combo lines, where a row with isSubItem false starts a group and the following
        /// sub item rows belong to it; each group that printed anything becomes one label.
        /// </summary>
        private void printLabel2(int pOrderId)
        {

            System.Data.IDbConnection cn = GlobalLib.InitDB(CNN.GetConnectionString());

            string strSQLdish1 = "SELECT  o.*, od.*, sm.* FROM orders o, orderdetails od ,submenu sm where o.orderid = od.orderid and sm.submenuid = od.dishid and o.orderid ="
                 + pOrderId.ToString() + " and isComboDish = 1 order by od.indexs;";

            Labledatatable = GlobalLib.TableFill(cn, strSQLdish1);
            cn.Close();

            if (Labledatatable.Rows.Count > 0)  //This part of code is for printing out Combo Dish(Combo Dishes)
            {
                string dishName = "";

                //Label Row 1
                string prnStr = "EPL2" + Environment.NewLine + "ZB" + Environment.NewLine + CommonBase.CNN.LabelEPLQComm + Environment.NewLine + "OP" + Environment.NewLine + "OFf" + Environment.NewLine;
                prnStr += "N" + Environment.NewLine;
                // The header carries the TodaysID of the first row and is copied into every label
                // of this order.
                prnStr += "A30,0,0,4,1,1,N,\"# " + Labledatatable.Rows[0]["TodaysID"] + "\"" + Environment.NewLine;
                // Kept so each new label can restart from the same header after a flush.
                string headerStr = prnStr;

                int PrintNewLine = 0; //当前行位置(Numbers of Rows).
                int PrintSubItem = 0; //子菜占用该LINE 的行数--归0
                int IsPrintSubItem = 0; //是否有子菜--归0
                int TotalLine = 0;    //已经PRINT LINE
                for (int d = 0; d < Labledatatable.Rows.Count; d++)
                {
                    PrintNewLine += 1;

                    #region between the end part of combo set

                    //如果是SubItems  则位置＋=1  否则位置＝1；
                    //这段代码很重要：注意每个Combo  的结尾
                    if ((d > 0) && (!CNN.GetBoolean(Labledatatable.Rows[d]["isSubItem"])))
                    {
                        if (IsPrintSubItem > 0)
                        {
                            PrintNewLine = 1;
                            PrintSubItem = 0;
                            TotalLine = 0;
                            prnStr += "P1" + Environment.NewLine;
                            try
                            {
                                System.Net.IPAddress.Parse(CommonBase.CNN.LabelPrinterPort);
                                if (!tcpPrint(prnStr))
                                {
                                    tcpPrint(prnStr);
                                }
                            }
                            catch
                            {
                                LabelEachPrint(prnStr);
                            }
                            prnStr = headerStr;

                            IsPrintSubItem = 0;
                            System.Threading.Thread.Sleep(1000);
                        }
                    }

                    #endregion

                    int indexS = System.Convert.ToInt32(Labledatatable.Rows[d]["indexs"]);
                    //以下为该主菜不是Finish 以及是作废清单的话，就允许打印
                    if ((isDetailFinish(indexS) == false) || (isDetailVoided(indexS)))
                    {
                        if (ToLabelPrint(indexS) == true)
                        {
                            CNN.getDishName(Labledatatable.Rows[d]["SubMenuID"].ToString(), "en-US", ref dishName);
                            CNN.ishot(ref dishName);

                            if (!CNN.GetBoolean(Labledatatable.Rows[d]["isSubItem"]))    //不是SubItem...就是上一组combo里邊要求的某樣菜.(filter)
                            {

                                double price = System.Convert.ToDouble(Labledatatable.Rows[d]["dishprice"]);
                                double getfee = System.Convert.ToDouble(Labledatatable.Rows[d]["fee"]);

                                string showP = CNN.rdm(price + getfee);

                                // The main dish always sits at the fixed row y 60 with its price
                                // or voided marker at x 350.
                                prnStr += "A20,60,0,4,1,1,N,\"" + dishName + "\"" + Environment.NewLine; //不是SubItem主菜
                                //初始行为60 ,一行占30Dot
                                if (!isDetailVoided(indexS))
                                {
                                    prnStr += "A350,60,0,4,1,1,N,\"" + showP.Trim() + "\"" + Environment.NewLine;   //不是SubItem主菜
                                }
                                else
                                {
                                    prnStr += "A350,60,0,4,1,1,N,\"--Voided--\"" + Environment.NewLine;  //不是SubItem主菜
                                }
                            }
                            else//是SubItem...就是上一组combo里邊要求的某樣菜.
                            {
                                // Sub items are indented to x 40 and placed below the main dish.
                                // Example: the first sub item after a main row has PrintNewLine 2
                                // and PrintSubItem 0, giving y 60 + 1×30 = 90; if printLabel_SP
                                // leaves TotalLine at 1, the next sub item gets y 60 + (2+1)×30 =
                                // 150.
                                prnStr += "A40," + (60 + (PrintNewLine - 1 + PrintSubItem) * 30) + ",0,4,1,1,N,\"" + dishName + "\"" + Environment.NewLine; //这行是子菜 初始行为60 ,一行占30Dot
                                prnStr += printLabel_SP(0, Labledatatable.Rows[d]["indexs"].ToString(), ref TotalLine, (PrintNewLine - 1 + PrintSubItem));
                                // Adds the extra lines printLabel_SP reported so later sub items
                                // move below them.
                                PrintSubItem += TotalLine;
                            }

                            IsPrintSubItem += 1;
                        }
                    }

                    #region at the end of combo set if last row then just print

                    //如果是当前LIST的最后一行 就打印
                    if ((d == Labledatatable.Rows.Count - 1) && (IsPrintSubItem > 0))
                    {
                        prnStr += "P1" + Environment.NewLine;
                        try
                        {
                            System.Net.IPAddress.Parse(CommonBase.CNN.LabelPrinterPort);
                            if (!tcpPrint(prnStr))
                            {
                                tcpPrint(prnStr);
                            }
                        }
                        catch
                        {
                            LabelEachPrint(prnStr);
                        }
                        IsPrintSubItem = 0;
                        System.Threading.Thread.Sleep(1000);


                    }
                    #endregion
                }
            }
        }

        

        /// <summary>
        /// ASCII encoding replaces any character outside 0–127 with '?', so non-ASCII dish names
        /// print as question marks.
        /// </summary>
        public byte[] Str2Byte(string str)
        {
            return System.Text.Encoding.GetEncoding("ascii").GetBytes(str);
        }

        /// <summary>
        /// Writes the command text to the configured port through ComHandler, flushing before and
        /// after the write. An empty port setting returns without printing, and any exception is
        /// swallowed, so the caller gets no sign that a label was lost.
        /// </summary>
        private void LabelEachPrint(string LabelString)
        {
            if (CommonBase.CNN.LabelPrinterPort == string.Empty)
            {
                return;
            }

            Common.ComHandler pComHandler = new Common.ComHandler();

            try
            {

                pComHandler.Port = CommonBase.CNN.LabelPrinterPort;
                pComHandler.Open(true);
                pComHandler.Flush();
                pComHandler.Write(LabelString);
                pComHandler.Flush();
                pComHandler.Close();
            }
            catch
            { }

        }
        /// <summary>
        /// Sends the command bytes to the raw printing port 9100 at the address in
        /// LabelPrinterPort. It returns true only when Send completed on a connected client; an
        /// empty setting, a parse error or a failed connect all return false.
        /// </summary>
        private bool tcpPrint(string cmd)
        {
            if (CommonBase.CNN.LabelPrinterPort == string.Empty)
            {
                return false;
            }

            byte[] by = Str2Byte(cmd);


            bool isRet = false;
            System.Net.Sockets.TcpClient tcpClient = new System.Net.Sockets.TcpClient();
            string hostIP = CommonBase.CNN.LabelPrinterPort;
            int port = 9100;
            try
            {
                tcpClient.Connect(System.Net.IPAddress.Parse(hostIP), port);
                // The timeouts are set after Connect returns, so they cover the send but not the
                // connect attempt.
                tcpClient.SendTimeout = 1000;
                tcpClient.ReceiveTimeout = 1000;
                if (tcpClient.Connected)
                {
                    tcpClient.Client.Send(by);
                    isRet = true;
                }
            }
            catch (System.Exception)
            {

            }
            finally
            {
                // Closes the socket and then the client whether or not the send succeeded, so each
                // label opens a new connection.
                if (tcpClient != null)
                {
                    if (tcpClient.Client != null)
                    {
                        tcpClient.Client.Close();
                        tcpClient.Client = null;
                    }
                    tcpClient.Close();
                    tcpClient = null;
                }
            }
            return isRet;
        }
        /// <summary>
        /// For every row whose clicked flag is set, flips Setlabel between 0 and 1; with no detail
        /// table loaded it does nothing.
        /// </summary>
        private void btSetLabel_Click(object sender, System.EventArgs e)
        {

            if (!object.Equals(OrderDetailDataTable, null))
            {
                for (int i = 0; i < OrderDetailDataTable.Rows.Count; i++)
                {
                    if (System.Convert.ToBoolean(OrderDetailDataTable.Rows[i]["clicked"]))
                    {
                        // 1 - value maps 1 to 0 and 0 to 1; any other stored value would not
                        // toggle back into that range.
                        OrderDetailDataTable.Rows[i]["Setlabel"] = 1 - System.Convert.ToInt32(OrderDetailDataTable.Rows[i]["Setlabel"]);
                    }
                }
                // Commits the edits so the rows no longer count as modified before the list is
                // redrawn from the table.
                OrderDetailDataTable.AcceptChanges();
                refreshPnlist();
            }


        }

        public static byte[] LFeed = new byte[] { 0x1B, 0x0A };
        public static byte[] INIT = new byte[] { 0x1B, 0x40 };
    }
}

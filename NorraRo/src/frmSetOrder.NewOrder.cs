/*
 * Saves the form's in-memory order to MySQL and resets the form for the next order.
 * SaveOrderDetailToDB walks OrderDetailDataTable and decides for each dish whether it counts as
 * printed and which send-all and paid batch it belongs to. It writes those values back to the row
 * and inserts one orderdetails record per dish under a 1-based index. SaveSpecialDetailToDB does
 * the same for SpecialDetailTable into specialdetails. Both use the shared OrderID field and a
 * MyDBC passed in by the caller, and retry a failed insert up to ten times. btNewOrder_Click saves
 * or abandons the order being edited, then NewOrder or ClearOrder empties both detail tables,
 * totals, customer and payment fields, and GetPrintOrderDetail selects dish rows for printing.
 */
using System;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using System.Threading;

using System.Drawing.Imaging;
using MySql.Data.MySqlClient;
using System.Net;


namespace NorraRo
{
    public partial class frmSetOrder : Form
    {
        /// <summary>
        /// Inserts one orderdetails record per row of OrderDetailDataTable under the current
        /// OrderID. vIsSendAll picks the batch mode: 1 opens a new send-all batch, 2 opens a new
        /// paid batch, and 0 keeps the latest numbers; any other value leaves both batch numbers at
        /// 0. isPrintAll makes every dish without a print time count as printed. The caller
        /// supplies the MyDBC connection; nothing here opens or closes it or wraps the inserts in a
        /// transaction.
        /// </summary>
        private void SaveOrderDetailToDB(MyDBC Mydbc, bool isPrintAll, int vIsSendAll)
        {
            int iMaxSendall = 0;
            int iMaxPaid = 0;
            if (vIsSendAll == 1)
            {
                // New send-all batch is one past the highest stored for this order, e.g. if
                // getMaxSendallID returns 2, dishes sent now get issendall 3. iMaxPaid is not used
                // in this mode, because unpaid dishes keep their stored ispaid.
                iMaxSendall = CNN.getMaxSendallID(OrderID) + 1;
                iMaxPaid = 0;
            }
            else if (vIsSendAll == 2)
            {
                // New paid batch is one past the highest stored; the send-all number stays at the
                // current maximum.
                iMaxPaid = CNN.getMaxPaidID(OrderID) + 1;
                iMaxSendall = CNN.getMaxSendallID(OrderID);
            }
            else if (vIsSendAll == 0)
            {
                iMaxPaid = CNN.getMaxPaidID(OrderID);
                iMaxSendall = CNN.getMaxSendallID(OrderID);
            }
            // 1-based position written to the indexs column. It advances for every row, including
            // rows whose insert failed, so indexes follow the row order of the table.
            int iIndexdetail = 1;
            string sSql = "";
            DataRow dr;

            bool isPrint = false;
            double dshprice;
            string sDishID = "";
            double iDishqty = 0;
            bool boolDeleted = false;
            bool taxable;
            double Fee;
            bool freeDish;
            int printseq = 0;
            int isPaidid;
            int iIsSendall; 
            bool blnEmpDish=false;

            int SubOrderSplitID;
            int iSubOrderSplitTag;
            double dfdiscount = 0.00;

            // Accepting changes first removes rows whose RowState is Deleted from Rows, so the
            // loop never reads a deleted row, which would throw. The 'deleted' column read below
            // is a separate stored flag, not the RowState.
            OrderDetailDataTable.AcceptChanges();
            foreach (DataRow dr_loopVariable in OrderDetailDataTable.Rows)
            {
                dr = dr_loopVariable;
                boolDeleted = CNN.GetBoolean(dr["deleted"]);
                dr["OrderID"] = OrderID;
                // DishID is the only text value in the statement; it is escaped here and wrapped
                // in single quotes below. Every other value is numeric or boolean and concatenated
                // directly.
                sDishID = MySqlHelper.EscapeString(Convert.ToString(dr["DishID"]));
                iDishqty = Convert.ToDouble(dr["quantity"]);
                Fee = Convert.ToDouble(dr["Fee"]);
                dshprice = Convert.ToDouble(dr["dishprice"]);
                taxable = CNN.GetBoolean(dr["taxable"]);
                freeDish = CNN.GetBoolean(dr["freedish"]);
                // empdish is read only when employee dishes are enabled; otherwise blnEmpDish
                // stays false and the insert variants without the empdish column are used.
                if (CNN.boolConfig("EnableEmployeeDish"))
                {
                    blnEmpDish = CNN.GetBoolean(dr["empdish"]);
                }

                // A null split value gives an empty string from ToString(), so null and blank both
                // become 0 instead of failing in Convert.ToInt32.
                string vsSplit = dr["SplitID"].ToString().Trim();
                if (vsSplit.Length == 0)
                    vsSplit = "0";

                string vsSplitTag = dr["SplitTag"].ToString().Trim();
                if (vsSplitTag.Length == 0)
                    vsSplitTag = "0";

                SubOrderSplitID= Convert.ToInt32(vsSplit);
                iSubOrderSplitTag = Convert.ToInt32(vsSplitTag);
                
                // discount
                dfdiscount = 0.00;
                // A missing or non-numeric discount is saved as 0 instead of aborting the save.
                try
                {
                    dfdiscount = Convert.ToDouble(dr["discount"]);

                }
                catch
                {
                    dfdiscount = 0.00;
                }

                try //增加 打印顺序
                {
                    // Likewise a null or unparseable print sequence is saved as 0.
                    printseq = Convert.ToInt32(dr["printseq"]);
                }
                catch (Exception ex)
                {
                    printseq = 0;
                }

                // Decides the value stored in the finished column. With isPrintAll, a dish with no
                // print time counts as printed, and a dish that already has a print time gets
                // false here, which also gives it 0 for ispaid and issendall below.
                if (isPrintAll)
                {
                    if (dr["printtime"] == DBNull.Value)
                    {
                        isPrint = true;
                    }
                    else
                    {
                        isPrint = false;
                    }
                }
                else
                {
                    // Without isPrintAll, an unprinted dish counts as printed only when it is
                    // clicked and SelectSend is set; otherwise it keeps its own finished flag. An
                    // already printed dish that is clicked gets false; an unclicked one keeps its
                    // finished flag.
                    if (dr["printtime"] == DBNull.Value)
                    {
                        if (Convert.ToBoolean(dr["clicked"]) && SelectSend)
                        {
                            isPrint = true;
                        }
                        else
                        {
                            isPrint = CNN.GetBoolean(dr["finished"]);
                        }
                    }
                    else
                    {
                        if (Convert.ToBoolean(dr["clicked"]))
                        {
                            isPrint = false; //(的确不能打印)
                        }
                        else
                        {
                            isPrint = CNN.GetBoolean(dr["finished"]);
                        }
                    }
                }

                //打印过或经过打印顺序打印出来的菜单或要现在打印的菜
                int IsSendall = Convert.ToInt32(dr["IsSendall"] == DBNull.Value ? 0 : dr["IsSendall"]);
                // Batch numbers stored by earlier saves; null means the dish was never in a batch
                // and is treated as 0.
                int IsPaid = Convert.ToInt32(dr["IsPaid"] == DBNull.Value ? 0 : dr["IsPaid"]);
                
                // Batch numbers change only for dishes that count as printed and have no paid
                // batch yet. Trace: in mode 2 with getMaxPaidID returning 1, an unpaid printed
                // dish with stored IsSendall 2 is saved with ispaid 2 and issendall 2. A dish
                // already in a paid batch keeps both stored values, and a dish not counted as
                // printed gets 0 for both.
                if (isPrint)
                {
                    if (IsPaid == 0)
                    {
                        if (vIsSendAll == 1)
                        {
                            isPaidid = IsPaid;
                            iIsSendall = iMaxSendall;
                        }
                        else if (vIsSendAll == 2)
                        {
                            isPaidid = iMaxPaid;
                            iIsSendall = IsSendall;
                        }
                        else //0 没有任何变更 或是赠菜
                        {
                            //原先上过的菜重新编辑，保持不变
                            isPaidid = IsPaid;
                            iIsSendall = IsSendall;
                        }

                        //赠菜
                        if (boolDeleted)
                        {
                            // A dish flagged deleted ignores the mode and gets its stored send-all
                            // number plus one, e.g. stored 1 is saved as 2.
                            iIsSendall = IsSendall;
                            iIsSendall = iIsSendall + 1;
                        }

                        // When the stored IsSendall is above 3, the saved value is 3, whichever
                        // branch set it above.
                        if (IsSendall > 3)
                            iIsSendall = 3;

                    }
                    else  //已经上过单的菜取原始值
                    {
                        //原先上过的菜重新编辑，保持不变
                        isPaidid = IsPaid;
                        iIsSendall = IsSendall;
                    }
                }
                else
                {
                    isPaidid = 0;
                    iIsSendall = 0;
                }

                // The in-memory row gets the same batch numbers as the record being inserted.
                dr["ispaid"] = isPaidid;
                dr["issendall"] = iIsSendall;

                // Picks one of eight insert statements. The discount column is included only when
                // this option is on, printtime only when the dish has a print time, and empdish
                // only when employee dishes are enabled. The finished column receives isPrint, and
                // booleans are concatenated as True or False, which MySQL reads as 1 or 0.
                if (CNN.boolConfig("PackageCkeckPrintDishDiscount"))
                {
                    if (dr["printtime"] == DBNull.Value)
                    {
                        sSql = "insert into  orderdetails" +
                            " (indexs,DishID,OrderID,quantity,Fee,dishprice,finished,deleted," +
                            "taxable, freedish,printseq, issendall, ispaid," +
                            "SplitID,SplitTag,discount) values (" + iIndexdetail + ",'" + sDishID 
                            + "'," + OrderID + "," + iDishqty + "," + Fee + "," + dshprice.ToString()
                            + "," + isPrint + "," + boolDeleted + "," + taxable
                            + "," + freeDish + "," + printseq + "," + iIsSendall + "," + isPaidid
                            + "," + SubOrderSplitID + "," + iSubOrderSplitTag + "," + dfdiscount + ")";

                        // Replaces the statement just built with the same one plus empdish; the
                        // later assignment is the one executed.
                        if (CNN.boolConfig("EnableEmployeeDish"))
                        {
                            sSql = "insert into  orderdetails" +
                                " (indexs,DishID,OrderID,quantity,Fee,dishprice,finished,deleted," +
                                "taxable, freedish,empdish,printseq, issendall, ispaid," +
                                "SplitID,SplitTag,discount) values (" + iIndexdetail + ",'" + sDishID
                                + "'," + OrderID + "," + iDishqty + "," + Fee + "," + dshprice.ToString()
                                + "," + isPrint + "," + boolDeleted + "," + taxable
                                + "," + freeDish + "," + blnEmpDish + "," + printseq + "," + iIsSendall + "," + isPaidid
                                + "," + SubOrderSplitID + "," + iSubOrderSplitTag + "," + dfdiscount + ")";
                        }
                    }
                    else
                    {
                        // GetDateStr's result is concatenated with no quotes around it, so it is
                        // used as the complete SQL value for printtime.
                        DateTime dt = Convert.ToDateTime(dr["printtime"]);
                        sSql = "insert into  orderdetails" +
                            " (indexs,DishID,OrderID,quantity,Fee,dishprice,finished,deleted,printtime," +
                            "taxable, freedish,printseq, issendall, ispaid," +
                            "SplitID,SplitTag,discount) values (" + iIndexdetail + ",'" + sDishID 
                            + "'," + OrderID + "," + iDishqty + "," + Fee + "," + dshprice.ToString()
                            + "," + isPrint + "," + boolDeleted + ", " + CNN.GetDateStr(dt) 
                            + "," + taxable + "," + freeDish  + "," + printseq + "," + iIsSendall + "," + isPaidid
                            + "," + SubOrderSplitID + "," + iSubOrderSplitTag + "," + dfdiscount + ")";


                        if (CNN.boolConfig("EnableEmployeeDish"))
                        {
                            sSql = "insert into  orderdetails" +
                                " (indexs,DishID,OrderID,quantity,Fee,dishprice,finished,deleted,printtime," +
                                "taxable, freedish,empdish,printseq, issendall, ispaid," +
                                "SplitID,SplitTag,discount) values (" + iIndexdetail + ",'" + sDishID
                                + "'," + OrderID + "," + iDishqty + "," + Fee + "," + dshprice.ToString()
                                + "," + isPrint + "," + boolDeleted + ", " + CNN.GetDateStr(dt)
                                + "," + taxable + "," + freeDish + "," + blnEmpDish + "," + printseq + "," + iIsSendall + "," + isPaidid
                                + "," + SubOrderSplitID + "," + iSubOrderSplitTag + "," + dfdiscount + ")";
                        }
                    }
                }
                else
                {
                    // Without the discount option, discount is left out of the insert, so that
                    // column takes whatever default the table defines.
                    if (dr["printtime"] == DBNull.Value)
                    {
                        sSql = "insert into  orderdetails" +
                         " (indexs,DishID,OrderID,quantity,Fee,dishprice,finished,deleted," +
                         "taxable, freedish,printseq, issendall, ispaid," +
                         "SplitID,SplitTag) values (" + iIndexdetail + ",'" + sDishID
                         + "'," + OrderID + "," + iDishqty + "," + Fee + "," + dshprice.ToString()
                         + "," + isPrint + "," + boolDeleted + "," + taxable
                         + "," + freeDish + "," + printseq + "," + iIsSendall + "," + isPaidid + ","
                         + SubOrderSplitID + "," + iSubOrderSplitTag + " )";

                        if (CNN.boolConfig("EnableEmployeeDish"))
                        {
                            sSql = "insert into  orderdetails" +
                        " (indexs,DishID,OrderID,quantity,Fee,dishprice,finished,deleted," +
                        "taxable, freedish,empdish,printseq, issendall, ispaid," +
                        "SplitID,SplitTag) values (" + iIndexdetail + ",'" + sDishID
                        + "'," + OrderID + "," + iDishqty + "," + Fee + "," + dshprice.ToString()
                        + "," + isPrint + "," + boolDeleted + "," + taxable
                        + "," + freeDish + "," + blnEmpDish + "," + printseq + "," + iIsSendall + "," + isPaidid + ","
                        + SubOrderSplitID + "," + iSubOrderSplitTag + " )";
                        }
                    }
                    else
                    {
                        DateTime dt = Convert.ToDateTime(dr["printtime"]);
                        sSql = "insert into  orderdetails" +
                       " (indexs,DishID,OrderID,quantity,Fee,dishprice,finished,deleted,printtime," +
                       "taxable, freedish,printseq, issendall, ispaid," +
                       "SplitID,SplitTag) values (" + iIndexdetail + ",'" + sDishID
                       + "'," + OrderID + "," + iDishqty + "," + Fee + "," + dshprice.ToString()
                       + "," + isPrint + "," + boolDeleted + ", " + CNN.GetDateStr(dt)
                       + "," + taxable + "," + freeDish + "," + printseq + "," + iIsSendall + "," + isPaidid + ","
                       + SubOrderSplitID + "," + iSubOrderSplitTag + " )";

                        if (CNN.boolConfig("EnableEmployeeDish"))
                        {
                            sSql = "insert into  orderdetails" +
                                " (indexs,DishID,OrderID,quantity,Fee,dishprice,finished,deleted,printtime," +
                                "taxable, freedish,empdish,printseq, issendall, ispaid," +
                                "SplitID,SplitTag) values (" + iIndexdetail + ",'" + sDishID
                                + "'," + OrderID + "," + iDishqty + "," + Fee + "," + dshprice.ToString()
                                + "," + isPrint + "," + boolDeleted + ", " + CNN.GetDateStr(dt)
                                + "," + taxable + "," + freeDish + "," + blnEmpDish + "," + printseq + "," + iIsSendall + "," + isPaidid + ","
                                + SubOrderSplitID + "," + iSubOrderSplitTag + " )";
                        }
                    }
                }

                // A ret of 0 is treated as failure by the retry loop below.
                int ret = 0;
                try
                {
                    // Only an exception enters the retry path; a 0 returned without an exception
                    // is neither retried nor logged.
                    ret = Mydbc.InsertDB(Mydbc.Mysqlconn, sSql);


                }
                catch (Exception ex)
                {

                    // Removes any record already stored under this order and index before
                    // retrying, so the retries cannot leave two records with the same order and
                    // index.
                    string sDelSql = "delete FROM  orderdetails  where OrderID = " + OrderID + " and indexs =" + iIndexdetail;
                    Mydbc.UpdateDB(Mydbc.Mysqlconn, sDelSql);

                    int count = 0;
                    // Makes up to 10 more attempts 200 ms apart, about 2 seconds of sleeping at
                    // most, through UpdateDB rather than InsertDB. The sleeps block the calling
                    // thread.
                    while (ret == 0 && count < 10)
                    {
                        Thread.Sleep(200);
                        ret = Mydbc.UpdateDB(Mydbc.Mysqlconn, sSql);
                        count += 1;
                    }

                    // If every retry fails, the statement is logged with the host name and the
                    // loop moves on to the next dish. The caller is not told, since the method
                    // returns nothing.
                    if (ret == 0)
                    {
                        GlobalFunctions.TestLog(System.Net.Dns.GetHostName() + " Save Details Fail:" + sSql);
                        GlobalFunctions.WriteDebugLog(System.Net.Dns.GetHostName() + " Save Details Fail:" + sSql);
                    }
                }
                iIndexdetail += 1;
            }

        }

        /// <summary>
        /// Inserts one specialdetails record per row of SpecialDetailTable under the current
        /// OrderID. DishIDindex is copied from the row as-is, with no check against the indexs
        /// values written by SaveOrderDetailToDB.
        /// </summary>
        private void SaveSpecialDetailToDB(MyDBC Mydbc)
        {
            string strSql = "";
            DataRow dr;
            int dishindex = 0;
            int specialid = 0;
            int methodid = 0;
            double subf = 0;
            // As in SaveOrderDetailToDB, accepting changes first removes rows marked Deleted, so
            // the loop only sees live rows.
            SpecialDetailTable.AcceptChanges();
            int item;
            int addid;
            foreach (DataRow dr_loopVariable in SpecialDetailTable.Rows)
            {
                dr = dr_loopVariable;

                // Every value in this statement is an integer or a double, so it contains no
                // quoted text.
                dr["oid"] = OrderID;
                dishindex = Convert.ToInt32(dr["DishIDindex"]);
                specialid = Convert.ToInt32(dr["specialid"]);
                methodid = Convert.ToInt32(dr["methodid"]);
                subf = Convert.ToDouble(dr["subfee"]);
                item = Convert.ToInt32(dr["item"]);
                addid = 1;

                //添加调料排序字段 addid
                if (CNN.boolConfig("SpecialSeqByOperate"))
                {
                    // With SpecialSeqByOperate on, the row's own addid is used. A null or
                    // unparseable addid throws and takes the next value of the form-level spseq
                    // counter instead, e.g. with spseq at 4, two such rows get 5 and 6. spseq is
                    // not reset in this method.
                    try
                    {
                        addid = Convert.ToInt32(dr["addid"]);
                    }
                    catch
                    {
                        spseq++;
                        addid = spseq;
                    }
                }
                else
                {
                    // Otherwise the sequence is looked up by special id, and any addid on the row
                    // is ignored.
                    addid = CNN.GetSpecailSeq(specialid);
                }
                {
                    strSql = "insert into specialdetails "
                            + " (oid,DishIDindex,specialid,methodid,subfee, item ,addid) values ("
                            + OrderID
                            + "," + dishindex
                            + "," + specialid
                            + "," + methodid
                            + "," + subf.ToString()
                            + "," + item
                            + "," + addid + " )";
                }
                int ret = 0;
                try
                {
                    // Unlike the dish insert, the first attempt already uses UpdateDB, and no
                    // delete runs before the retries.
                    ret = Mydbc.UpdateDB(Mydbc.Mysqlconn, strSql);


                }
                catch (Exception ex)
                {

                    // Same retry rule as for dishes: it starts only after an exception, makes up
                    // to 10 tries 200 ms apart, then writes a log line with the host name.
                    int count = 0;
                    while (ret == 0 && count < 10)
                    {
                        Thread.Sleep(200);
                        ret = Mydbc.UpdateDB(Mydbc.Mysqlconn, strSql);
                        count += 1;
                    }

                    if (ret == 0)
                    {
                        GlobalFunctions.TestLog(System.Net.Dns.GetHostName() + " Save SpecialDetails Fail:" + strSql);
                        GlobalFunctions.WriteDebugLog(System.Net.Dns.GetHostName() + " Save SpecialDetails Fail:" + strSql);
                    }
                }
            }
        }

        #region New Order

        /// <summary>
        /// Saves or abandons the order on screen before starting a new one. Nothing is asked when
        /// the form is not editing, or when the edit has neither an OrderID nor any dish rows.
        /// </summary>
        private void btNewOrder_Click(object sender, EventArgs e)
        {
            palChange.Visible = false;
            palSpecialList.Visible = false;
            palListEd.Visible = false;

            if (!CNN.boolConfig("SpecialPanlNotAutoHide"))
                plSpecialEdit.Visible = false;

            if (!CNN.boolConfig("MenuMultiSelect"))
            {
                MultiSelect = false;
            }

            if (EditSuatu)
            {
                if (OrderID != -1 || OrderDetailDataTable.Rows.Count > 0)
                {
                    // With autosave, SaveOrder runs without asking. If it reports failure, a
                    // message is shown and the current order stays on screen.
                    if (CNN.boolConfig("AutoSaveEdittingOrder"))
                    {
                        if (!SaveOrder(false, 0))
                        {
                            frmShowMess frmFail = new frmShowMess("Order NOT Save, No Change.", 5);
                            frmFail.ShowDialog();
                            frmFail.Dispose();
                            return;
                        }
                    }
                    else
                    {
                        string sMessage = "Save this Order before New Order ?";
                        if (CNN.boolConfig("SaveNewOrderAutoSendAll"))
                            sMessage = "Save this New Order and Send to Kitchen ?";

                        // frmShowMess.Result: -1 cancels the whole action and 1 saves first. Any
                        // other value starts the new order without saving, so NewOrder drops the
                        // unsaved edits.
                        frmShowMess frmMess = new frmShowMess(-1, sMessage);
                        frmMess.ShowDialog();
                        int iResult = frmMess.Result;
                        frmMess.Dispose();

                        if (iResult == -1)
                            return;

                        if (iResult == 1)
                        {
                            if (!SaveOrder(false, 0))
                            {
                                frmShowMess frmFail = new frmShowMess("Order NOT Save, No Change.", 5);
                                frmFail.ShowDialog();
                                frmFail.Dispose();
                                return;
                            }

                            // After a successful save, this option also prints the order package
                            // and marks the order finished before the form is cleared.
                            if (CNN.boolConfig("SaveNewOrderAutoSendAll"))
                            {
                                PrintOrderPackage(true);
                                SetOrderFinish();
                            }
                        }
                    }
                }
            }

            // Clears the pre-assigned today's number held for this host name before NewOrder asks
            // for a new one.
            if (CNN.boolConfig("PreTodaysID"))
                CNN.ClearPreTodaysID(System.Net.Dns.GetHostName());

            NewOrder();
        }

        /// <summary>
        /// Resets the form to an empty order of the current OrderType and reassigns the waiter from
        /// configuration. The order is unlocked here because OrderID is set to -1 later, after
        /// which its id is gone. The menu, list and section are redrawn last, so they show the
        /// cleared state.
        /// </summary>
        public void NewOrder()
        {
            palChange.Visible = false;//Has minus value order

            if (!(OrderID == -1))
                GlobalFunctions.UnLockOrder(OrderID);

            // Clear followed by AcceptChanges leaves both tables empty with no pending row states.
            OrderDetailDataTable.Clear();
            OrderDetailDataTable.AcceptChanges();

            SpecialDetailTable.Clear();
            SpecialDetailTable.AcceptChanges();


            Discount = 0;
            PayableSum = 0;
            taxamount = 0;

            splitMode = "";
            isHomeCreditPay = false;
            isHomeCashPay = false;
            SwipeWait = false;

            tipAmt = 0.00;
            // Cleared before the boxes below are reset: their handlers recount the totals and
            // would store a tip rate still set here on the order just left.
            _Tip = 0.00;
            OtherCharge = 0.00;
            if (CNN.config("OtherChargeText").Length > 0 && CNN.config("OtherChargeFixedValue").Length > 0 && !CNN.boolConfig("AutoAddChargeWhenCreditCardPay"))
            {
                bnSplitPackager.Text = CNN.config("OtherChargeText");
            }
            if (CNN.boolConfig("AutoAddCcChargeWhenOrder"))
            {
                chOtherCharge.Checked = true;
            }
            else
            {
                chOtherCharge.Checked = false;
            }
            isAnyCombo = false;
            vipPoint = new VIPCardService.VipPoint("", 0, 0, 0, 0, false);
            DirectPay = false;
            EditDirectPay = false;
            DiscountPerncent = 0;
            lbWaiter.Text = CNN.getWaiterName(WaiterID);

            // The waiter rules run in order, and later ones override earlier ones. A setup that
            // needs a password keeps the logged-in global waiter; otherwise the waiter is cleared
            // unless main-menu login is used. Order type 0 without AutoDeliveryAssign clears it
            // again, and NewOrderNoWaiter for any type but 1 also clears the global CNN.WaiterID.
            if ((CNN.boolConfig("PasswordForNewOrder")
                || ((CNN.boolConfig("DineInNeedPassword") || CNN.boolConfig("SelectTableNeedPassword"))
                    && OrderType == 1)
                || (CNN.boolConfig("OnlyDeliveryNoNeedPassword") && OrderType != 0))) 
            {
                WaiterID = CNN.WaiterID;
                lbWaiter.Text = CNN.getWaiterName(WaiterID);
            }
            else if (!CNN.boolConfig("MainMenuWaiterLogin"))
            {
                WaiterID = -1;
                lbWaiter.Text = "";
            }

            if (OrderType == 0 && !CNN.boolConfig("AutoDeliveryAssign"))
            {
                WaiterID = -1;
                lbWaiter.Text = "";
            }

            if (CNN.boolConfig("NewOrderNoWaiter") && OrderType != 1)
            {
                CNN.WaiterID = -1;
                WaiterID = -1;
                lbWaiter.Text = "";
            }
            
            if (OrderType == 1)
            {
                // With this option, a dine-in order not owned by the logged-in waiter asks for a
                // login. Cancelling it starts the new order without a waiter.
                if (CNN.boolConfig("WaiterManagerOnwerOrderForDineInNewEditPay")
                    && (WaiterID != CNN.WaiterID || WaiterID == -1))
                {
                    int[] loi;
                    loi = new int[2];
                    // loi[0] is the waiter id and loi[1] the role, matching the assignments below.
                    loi = LoginLib.WaiterLogin();

                    // After a completed login with EditOrderNoChangeWaiter, a waiter already on
                    // the order is kept, and the global waiter is not changed either.
                    if (loi[1] == -1 || loi[0] == -1)
                    {
                        WaiterID = -1;
                        lbWaiter.Text = "";
                    }
                    else if (CNN.boolConfig("EditOrderNoChangeWaiter") && WaiterID != -1) 
                    {
                    }
                    else
                    {
                        CNN.WaiterID = loi[0];
                        CNN.WaiterRole = loi[1];
                        WaiterID = CNN.WaiterID;
                        lbWaiter.Text = CNN.getWaiterName(WaiterID);
                    }
                }
            }
            
            // The config holds comma-separated type|employee pairs. E.g. '0|12,2|15' with
            // OrderType 2 sets both the global and the order waiter to 15 and looks up that
            // waiter's role. This applies only when no global waiter is set; entries without two
            // parts are skipped, and because the loop does not stop, a later pair for the same
            // type wins.
            if (CNN.config("OrderTypeAutoAssignToEmployee").Length > 0
                    && CNN.config("OrderTypeAutoAssignToEmployee").IndexOf(OrderType.ToString() + "|") != -1
                    && CNN.WaiterID == -1)
            {
                string[] tempEmpRec = CNN.config("OrderTypeAutoAssignToEmployee").Split(",".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                if (tempEmpRec.Length > 0)
                {
                    for (int i = 0; i < tempEmpRec.Length; i++)
                    {
                        string[] tempEmpOne = tempEmpRec[i].Split("|".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                        if (tempEmpOne.Length > 1)
                        {
                            if (OrderType == Convert.ToInt32(tempEmpOne[0]))
                            {
                                CNN.WaiterID = Convert.ToInt32(tempEmpOne[1]);
                                CNN.WaiterRole = CNN.getWaiterRole(CNN.WaiterID);
                                WaiterID = CNN.WaiterID;
                            }
                        }
                    }
                }
            }
            // Runs whenever the option lists this order type and a global waiter exists, whether
            // set by the loop above or already logged in.
            if (CNN.config("OrderTypeAutoAssignToEmployee").Length > 0
                    && CNN.config("OrderTypeAutoAssignToEmployee").IndexOf(OrderType.ToString() + "|") != -1
                    && CNN.WaiterID != -1)
            {
                showWaiter();
            }

            cid = -1;
            txtchange.Text = "0.00";
            chkPaytaxable.Checked = false;
            txtinput.Text = "0.00";
            dGratuity = 0.00;
            dcharge = 0.00;
            inputdcharge = 0;

            boolIndchar = false;

            // -1 marks an order that has not been saved; the unlock checks in NewOrder and
            // ClearOrder test for it.
            OrderID = -1;
            TodaysID = 0;

            if (CNN.boolConfig("PreTodaysID"))
            {
                // Fetches a pre-assigned today's number for this host and order type; it is shown
                // after '#' on the order type label below.
                CNN.PreTodaysID = CNN.getPreTodaysID(System.Net.Dns.GetHostName(),OrderType);
            }

            CouponAmount = 0;
            CouponList.Clear();
            chkCoupon.Checked = false;
            CurrentCouponAmount = 0;
            PayableTax = 0;
            // A table held for the previous order is released before TablesID is cleared, since
            // the id is needed for the release.
            if (TablesID != String.Empty)
            {
                CNN.DelPreholdtable(TablesID);
                TablesID = String.Empty;
            }
            CNN.clearCheckTable();
           
            // flag variable 
            isHasVoidDish = false;
            oldTablesID = String.Empty;
            numperson = 1;
            oldnumperson = 1;

            EditSuatu = false;

            isNewOrder = true;
            bnUp.Enabled = false;
            bndn.Enabled = false;
            palPay.Visible = false;
            palListEd.Visible = false;

            if (!CNN.boolConfig("SpecialPanlNotAutoHide"))
                plSpecialEdit.Visible = false;

            if (!CNN.boolConfig("MenuMultiSelect"))
            {
                MultiSelect = false;
            }

            isPayOrder = false;

            cphone = "";
            cname = "";
            ccity = "";
            caddr = "";
            czip = "";
            cnote = "";
            cnote2 = "";
            DeliveryAddr = "";
            dchargeamount = 0.00;

            // An order type label may hold two languages joined by ThirdLanguageSeparator: status
            // 3 keeps the text after it and status 1 the text before it. E.g. with separator '/',
            // 'A/B' shows 'B' or 'A'. The +1 skips exactly one character.
            lbOrderType.Text = CNN.enLang ? CNN.OrdertypesEn[OrderType] : CNN.OrdertypesCn[OrderType];
            if (CNN.Lang3 && CNN.LangStatus == 3)
            {
                int pts = lbOrderType.Text.IndexOf(CNN.config("ThirdLanguageSeparator"));
                if (pts != -1)
                    lbOrderType.Text = lbOrderType.Text.Substring(pts + 1);
            }

            if (CNN.Lang3 && CNN.LangStatus == 1)
            {
                int pts = lbOrderType.Text.IndexOf(CNN.config("ThirdLanguageSeparator"));
                if (pts != -1)
                    lbOrderType.Text = lbOrderType.Text.Substring(0, pts);
            }

            if (CNN.boolConfig("PreTodaysID"))
            {
                lbOrderType.Text = lbOrderType.Text + "#" + CNN.PreTodaysID.ToString().Trim();
            }



            bnReall.Text = CNN.funcLang("Send and Print");           
            lbinfo.Text = CNN.funcLang("Customer Info");
            lbinfo.Font = OperateBtFont;
            pictCustomer.Visible = !CNN.enLang;
            // The table button is offered only for order types 1 and 4.
            btTable.Visible = (OrderType == 1) || (OrderType == 4);

            subOrderSplitTag = 0;
            subOrderSplitID = 0;
            MainLoadPhone = false;
            palSpecialList.Visible = false;

            CurrentCataID = 0;

            CNN.preAcctNo = "";
            CNN.preExpDate = "";
            CNN.preSetCredit = false;

            preAcctNo = "";
            preExpDate = "";
            WaiterOperate = false;

            showMenu();
            ShowList();
            ShowSection();
        }

        //not reset order type and new pre todaysid
        public void ClearOrder()
        {
            // Same reset as NewOrder, except that it skips the password and auto-assign waiter
            // rules and fetches no pre-assigned number. It also leaves the order type label blank.
            palChange.Visible = false;//Has minus value order

            if (!(OrderID == -1))
                GlobalFunctions.UnLockOrder(OrderID);

            OrderDetailDataTable.Clear();
            OrderDetailDataTable.AcceptChanges();

            SpecialDetailTable.Clear();
            SpecialDetailTable.AcceptChanges();


            Discount = 0;
            PayableSum = 0;
            taxamount = 0;

            splitMode = "";
            isHomeCreditPay = false;
            isHomeCashPay = false;
            SwipeWait = false;

            tipAmt = 0.00;
            _Tip = 0.00;
            OtherCharge = 0.00;
            if (CNN.config("OtherChargeText").Length > 0 && CNN.config("OtherChargeFixedValue").Length > 0 && !CNN.boolConfig("AutoAddChargeWhenCreditCardPay"))
            {
                bnSplitPackager.Text = CNN.config("OtherChargeText");
            }
            if (CNN.boolConfig("AutoAddCcChargeWhenOrder"))
            {
                chOtherCharge.Checked = true;
            }
            else
            {
                chOtherCharge.Checked = false;
            }
            isAnyCombo = false;
            vipPoint = new VIPCardService.VipPoint("", 0, 0, 0, 0, false);
            DirectPay = false;
            EditDirectPay = false;
            DiscountPerncent = 0;


            // With ClearOrderStayWaiterID, both the order waiter and the global waiter are kept.
            // Otherwise the order waiter is cleared, and the global one too for type 1 with
            // WaiterEditDineInOrderNoNeedPassword, or for other types with NewOrderNoWaiter.
            if (CNN.boolConfig("ClearOrderStayWaiterID")) 
            { 
            }
            else
            {
                WaiterID = -1;

                if (CNN.boolConfig("WaiterEditDineInOrderNoNeedPassword") && OrderType == 1)
                    CNN.WaiterID = -1;

                lbWaiter.Text = "";

                if (CNN.boolConfig("NewOrderNoWaiter") && OrderType != 1)
                    CNN.WaiterID = -1;
            }

            cid = -1;
            txtchange.Text = "0.00";
            chkPaytaxable.Checked = false;
            txtinput.Text = "0.00";
            dGratuity = 0.00;
            dcharge = 0.00;
            inputdcharge = 0;

            boolIndchar = false;

            OrderID = -1;
            TodaysID = 0;

            CouponAmount = 0;
            CouponList.Clear();
            chkCoupon.Checked = false;
            CurrentCouponAmount = 0;
            PayableTax = 0;
            if (TablesID != String.Empty)
            {
                CNN.DelPreholdtable(TablesID);
                TablesID = String.Empty;
            }
            CNN.clearCheckTable();

            // flag variable 
            isHasVoidDish = false;
            oldTablesID = String.Empty;
            numperson = 1;
            oldnumperson = 1;

            EditSuatu = false;

            isNewOrder = true;
            bnUp.Enabled = false;
            bndn.Enabled = false;
            palPay.Visible = false;
            palListEd.Visible = false;

            if (!CNN.boolConfig("SpecialPanlNotAutoHide"))
                plSpecialEdit.Visible = false;

            if (!CNN.boolConfig("MenuMultiSelect"))
            {
                MultiSelect = false;
            }

            isPayOrder = false;

            cphone = "";
            cname = "";
            ccity = "";
            caddr = "";
            czip = "";
            cnote = "";
            cnote2 = "";
            DeliveryAddr = "";
            dchargeamount = 0.00;

            lbOrderType.Text = CNN.enLang ? CNN.OrdertypesEn[OrderType] : CNN.OrdertypesCn[OrderType];
            if (CNN.Lang3 && CNN.LangStatus == 3)
            {
                int pts = lbOrderType.Text.IndexOf(CNN.config("ThirdLanguageSeparator"));
                if (pts != -1)
                    lbOrderType.Text = lbOrderType.Text.Substring(pts + 1);
            }

            if (CNN.Lang3 && CNN.LangStatus == 1)
            {
                int pts = lbOrderType.Text.IndexOf(CNN.config("ThirdLanguageSeparator"));
                if (pts != -1)
                    lbOrderType.Text = lbOrderType.Text.Substring(0, pts);
            }


            bnReall.Text = CNN.funcLang("Send and Print");
            lbinfo.Text = CNN.funcLang("Customer Info");
            lbinfo.Font = OperateBtFont;
            pictCustomer.Visible = !CNN.enLang;
            btTable.Visible = (OrderType == 1) || (OrderType == 4);

            subOrderSplitTag = 0;
            subOrderSplitID = 0;
            // This overrides the label computed above, so after ClearOrder the order type label is
            // empty.
            lbOrderType.Text = "";
            MainLoadPhone = false;
            palSpecialList.Visible = false;

            CurrentCataID = 0;

            CNN.preAcctNo = "";
            CNN.preExpDate = "";
            CNN.preSetCredit = false;

            preAcctNo = "";
            preExpDate = "";
            WaiterOperate = false;
            // Update() makes the cleared controls repaint before the menu, list and sections are
            // rebuilt.
            Update();

            showMenu();
            ShowList();
            ShowSection();
        }
        #endregion

        /// <summary>
        /// Returns all dish rows, or only clicked rows when isclicked is true; the 'true' literal
        /// gives the filter a valid expression to append ' and clicked' to. When both
        /// print-sequence flags are on, rows come sorted by printseq then indexs, e.g. printseq 1
        /// with index 3 comes before printseq 2 with index 1; otherwise they come in table order.
        /// </summary>
        public DataRow[] GetPrintOrderDetail(bool isclicked)
        {

            string isclickstr = isclicked ? " and clicked" : "";

            if (CNN.blnPrintSeq && CNN.blnHasPrintSeq)
            {
                return OrderDetailDataTable.Select("true " + isclickstr, "printseq,indexs");
            }
            else
            {
                return OrderDetailDataTable.Select("true " + isclickstr);
            }
        }

    }
}

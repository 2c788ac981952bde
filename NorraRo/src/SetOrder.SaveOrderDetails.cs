/*
 * Saves the order being edited on the SetOrder form to the database and handles the form buttons
 * that trigger that save. The main routine walks the in-memory order-detail and
 * special-instruction tables. For an order with no row yet, it first creates the order and inserts
 * each line. For an existing order, it updates or inserts each line by position, then deletes
 * leftover positions. Positions (indexs) are renumbered from 1 in table order, and finished lines
 * can be stamped with a new send or paid batch number taken from CNN. After the save, the order
 * header is reloaded into the shared CNN.ordertable and the form's fields are copied from it. The
 * reprint, close and select-all buttons call this save and the list refresh in a fixed order.
 */
#region

using System;
using System.Data;
using System.Drawing.Drawing2D;
using System.Threading;
using System.Windows.Forms;
using CommonBase;
using NorraRo.Properties;
using Timer = System.Windows.Forms.Timer;

#endregion

#region

using System.Data.OleDb;

#endregion

namespace NorraRo
{
    /// <summary>
    ///     Summary description for SetOrder.
    /// </summary>
    public partial class SetOrder : Form
    {
        #region util

        /// <summary>
        /// Builds today's midnight as a single-quoted SQL date literal, with month and day padded
        /// to two digits. For example, month 3 becomes "03" and day 12 stays "12", giving
        /// 'yyyy-03-12 00:00:00'.
        /// </summary>
        private string getdate()
        {
            string dd;
            if (DateTime.Today.Month < 10)
            {
                string dd1 = "0";
                dd = dd1 + DateTime.Today.Month;
            }
            else
            {
                dd = DateTime.Today.Month.ToString();
            }
            string dm;
            if (DateTime.Today.Day < 10)
            {
                string dd1 = "0";
                dm = dd1 + DateTime.Today.Day;
            }
            else
            {
                dm = DateTime.Today.Day.ToString();
            }
            // The surrounding quotes are part of the returned text, so callers can splice the
            // value straight into SQL.
            string stod = "'" + DateTime.Today.Year + "-" + dd + "-" + dm + " 00:00:00'";
            return stod;
        }

        #endregion //util

        #region //main method

        /// <summary>
        /// Shorthand for the full save with vIsSendAll 0. No new send or paid batch is opened, so
        /// finished lines keep their stored batch values and unfinished lines are reset to 0.
        /// </summary>
        internal void bnSAll_Click(object sender, EventArgs e, bool isPrintAll, bool invokeRefresh)
        {
            bnSAll_Click(sender, e, isPrintAll, invokeRefresh, 0);
        }

        /// <summary>
        /// Reports whether orderdetails already holds a line with this order id and position. The
        /// save loop uses it to choose between update and insert. Each call opens and closes its
        /// own connection.
        /// </summary>
        public bool existed(int vOrderID, int vIndexs)
        {
            bool b = false;
            string sqll = "select * from orderdetails where OrderID ={0} and indexs={1}";
            sqll = string.Format(sqll, vOrderID, vIndexs);

            IDbConnection lDbConnection = GlobalLib.InitDB(CNN.GetConnectionString());
            DataTable itemdatatable1 = GlobalLib.TableFill(lDbConnection, sqll);
            lDbConnection.Close();

            // Any match counts, so more than one row at the same position still gives true.
            b = itemdatatable1.Rows.Count == 0 ? false : true;
            return b;
        }

        /// <summary>
        /// Writes the whole order to the database. isPrintAll picks whether every line or only
        /// clicked lines are treated as sent. invokeRefresh redraws the item list at the end.
        /// vIsSendAll 1 opens a new send batch, 2 opens a new paid batch, and 0 opens neither.
        /// </summary>
        internal void bnSAll_Click(object sender, EventArgs e, bool isPrintAll, bool invokeRefresh, int vIsSendAll)
        {
            dbupdateflag = false;

            DataRow s;
            // Position counter written to indexs. It starts at 1 and grows only for lines actually
            // written, so stored positions stay contiguous in table order.
            int bindexs = 1;
            int printseq;
            string dishid = "";

            printseq = 0;

            double quantity;
            double Fee;
            double dishprice = 0;
            DateTime ordertime;
            bool finished;
            bool deleted;

            bool taxable;

            // Batch numbers come from the highest values CNN reports for this order. Example: if
            // the highest send batch stored is 3, a send-all (1) stamps newly finished lines with
            // 4. Any other vIsSendAll value leaves both numbers at 0.
            int vMaxSe = 0;
            int vMaxPa = 0;
            if (vIsSendAll == 1)
            {
                vMaxSe = CNN.getMaxSendallID(OrderID, true) + 1;
                vMaxPa = 0;
            }
            else if (vIsSendAll == 2)
            {
                vMaxPa = CNN.getMaxPaidID(OrderID, true) + 1;
                vMaxSe = CNN.getMaxSendallID(OrderID, true);
            }
            else if (vIsSendAll == 0)
            {
                vMaxPa = CNN.getMaxPaidID(OrderID, true);
                vMaxSe = CNN.getMaxSendallID(OrderID, true);
            }


            string sql;

            // This one connection and command serve every statement below and are closed only
            // after the header reload.
            IDbConnection myConnection = GlobalLib.InitDB(CNN.GetConnectionString());

            IDbCommand sqlCommand = myConnection.CreateCommand();

            // Each view row is handed to SaveDataRowToDB before the bulk write: all rows when
            // printing all, otherwise only rows whose clicked column converts to true.
            if (isPrintAll)
            {
                foreach (DataRowView drv in OrderDetailDataTable.DefaultView)
                {
                    if (drv != null)
                    {
                        SaveDataRowToDB(drv, true);
                    }
                }
            }
            else
            {
                foreach (DataRowView drv in OrderDetailDataTable.DefaultView)
                {
                    if (Convert.ToBoolean(drv["clicked"]) && drv != null)
                    {
                        SaveDataRowToDB(drv, true);
                    }
                }
            }
            //for this moment,if not use new order, it will be 0. in firebird, the generated id will be 0.
            if (OrderID == 0)
            {
                // The new order's waiter is loginWaiterID, except for OrderType 0 without
                // AutoDeliveryAssign, which gets 0. OrderID is passed by ref and receives the new
                // id, and TodaysID takes the return value. The tip-before-pay call passes _Tip and
                // dGratuity; the other call passes 0 for the tip and no gratuity.
                if (isTipRateBeforePay)
                {
                    TodaysID = CNN.CreateNewOrder(ref myConnection, ref OrderID, OrderType, "",
                        OrderType == 0 ? CNN.AutoDeliveryAssign ? loginWaiterID : 0 : loginWaiterID, cid, Discount,
                        _Tip, dGratuity, this);
                }
                else
                {
                    TodaysID = CNN.CreateNewOrder(ref myConnection, ref OrderID, OrderType, "",
                        OrderType == 0 ? CNN.AutoDeliveryAssign ? loginWaiterID : 0 : loginWaiterID, cid, Discount, 0,
                        this);
                }


                // The phone service charge is written only when the feature is on and the charge
                // is above zero. Otherwise the header keeps whatever CreateNewOrder stored.
                if (CNN.EnablePhoneServiceCharges && phone_service_charge > 0)
                {
                    sql = "update orders set ServiceCharge =" + phone_service_charge + " where OrderID = " + OrderID;

                    GlobalLib.UpdateDB(myConnection, sql);
                }

                // Only lines still carrying OrderID 0 and not marked deleted are inserted. A
                // deleted new line is skipped, takes no position, and keeps OrderID 0 in memory.
                foreach (DataRow r in OrderDetailDataTable.Rows)
                {
                    s = r;
                    deleted = CNN.GetBoolean(s["deleted"]);
                    if (Convert.ToInt32(s["OrderID"]) == 0 && !deleted)
                    {
                        s["OrderID"] = OrderID;
                        // Single quotes are doubled so the id can sit inside a quoted SQL literal;
                        // for example, a'b is written as a''b.
                        dishid = Convert.ToString(s["DishID"]).Replace("'", "''");
                        quantity = Convert.ToDouble(s["quantity"]);
                        Fee = Convert.ToDouble(s["Fee"]);
                        dishprice = Convert.ToDouble(s["dishprice"]);
                        taxable = CNN.GetBoolean(s["taxable"]);
                        bool freedish = CNN.GetBoolean(s["freedish"]);


                        // A missing or non-numeric printseq is stored as 0.
                        try
                        {
                            printseq = Convert.ToInt32(s["printseq"]);
                        }
                        catch (Exception)
                        {
                            printseq = 0;
                        }
                        // With isPrintAll, a line is finished exactly when it has no printtime
                        // yet. Otherwise the same rule applies only to clicked lines, and
                        // unclicked lines keep their stored finished value. Example: a clicked
                        // line never printed gives true, and a clicked line already printed gives
                        // false.
                        if (isPrintAll)
                        {
                            if (s["printtime"] == DBNull.Value)
                            {
                                finished = true;
                            }
                            else
                            {
                                finished = false;
                            }
                        }
                        else
                        {
                            if (s["printtime"] == DBNull.Value)
                            {
                                if (Convert.ToBoolean(s["clicked"]))
                                {
                                    finished = true;
                                }
                                else
                                {
                                    finished = CNN.GetBoolean(s["finished"]);
                                }
                            }
                            else
                            {
                                if (Convert.ToBoolean(s["clicked"]))
                                {
                                    finished = false;
                                }
                                else
                                {
                                    finished = CNN.GetBoolean(s["finished"]);
                                }
                            }
                        }

                        // A DBNull send or paid batch is read as 0, which the block below treats
                        // as not yet paid.
                        int issendall = Convert.ToInt32(s["IsSendall"] == DBNull.Value ? 0 : s["IsSendall"]);
                        int ispaid = Convert.ToInt32(s["IsPaid"] == DBNull.Value ? 0 : s["IsPaid"]);
                        {
                            // Only finished lines with no paid batch receive the new stamp:
                            // issendall takes vMaxSe on send-all, or ispaid takes vMaxPa on pay.
                            // Already-paid lines keep both values, and unfinished lines have both
                            // reset to 0. Example: with vIsSendAll 2 and vMaxPa 5, a finished
                            // unpaid line gets ispaid 5.
                            if (finished)
                            {
                                if (ispaid == 0)
                                {
                                    if (vIsSendAll == 1)
                                    {
                                        // 不更新已结算部分
                                        ispaid = ispaid;
                                        issendall = vMaxSe;
                                    }
                                    else if (vIsSendAll == 2)
                                    {
                                        // 不更新已发送部分，将未发送部分置为已结算
                                        ispaid = vMaxPa;
                                        issendall = issendall;
                                    }
                                    else
                                    {
                                        ispaid = ispaid;
                                        issendall = issendall;
                                    }
                                }
                                else
                                {
                                    ispaid = ispaid;
                                    issendall = issendall;
                                }
                            }
                            else
                            {
                                ispaid = 0;
                                issendall = 0;
                            }
                        }
                        // The stamps are copied back into the in-memory row so it matches what is
                        // stored.
                        s["ispaid"] = ispaid;
                        s["issendall"] = issendall;
                        // Lines with a printtime store it through CNN.GetDateStr. Lines without
                        // one leave the column out of the insert. Booleans are concatenated as
                        // True or False text.
                        if (s["printtime"] != DBNull.Value)
                        {
                            ordertime = Convert.ToDateTime(s["printtime"]);


                            sql = "insert into OrderDetails (indexs,DishID,OrderID,quantity,Fee,dishprice,finished,deleted,printtime,taxable, " +
                                  "freedish,printseq, issendall, ispaid) values (" +
                                  bindexs + ",'" + dishid +
                                  "'," + OrderID + "," + quantity +
                                  "," + Fee.ToString() +
                                  "," + dishprice.ToString() +
                                  "," + finished +
                                  "," + deleted + ", " + CNN.GetDateStr(ordertime) + "," + taxable + "," + freedish + "," + printseq +
                                  "," + issendall + "," + ispaid + ")";
                        }
                        else
                        {
                            sql = "insert into OrderDetails (indexs,DishID,OrderID,quantity,Fee,dishprice,finished,deleted," +
                                  "taxable, " +
                                  "freedish,printseq, issendall, ispaid) values (" +
                                  bindexs + ",'" + dishid +
                                  "'," + OrderID + "," + quantity +
                                  "," + Fee.ToString() +
                                  "," + dishprice.ToString() +
                                  "," + finished +
                                  "," + deleted + "," + taxable + "," + freedish + "," + printseq +
                                  "," + issendall + ", " + ispaid + ")";
                        }
                        // The shared command is reused, and only its text changes for each line.
                        sqlCommand.CommandText = sql;

                        // If this insert fails, this line's row and every row tied to this OrderID
                        // in invoice, tablesettinglog, cashieropeninfo and suborders are removed,
                        // and the line is inserted once more.
                        try
                        {
                            sqlCommand.ExecuteNonQuery();
                        }
                        catch (Exception)
                        {
                            sql = "delete FROM orderdetails where OrderID = " + OrderID + " and indexs = " + bindexs;
                            GlobalLib.UpdateDB(myConnection, sql);

                            sql = "delete FROM invoice where OrderID = " + OrderID;
                            GlobalLib.UpdateDB(myConnection, sql);

                            sql = "delete FROM tablesettinglog where OrderID = " + OrderID;
                            GlobalLib.UpdateDB(myConnection, sql);

                            sql = "delete FROM cashieropeninfo where OrderID = " + OrderID;
                            GlobalLib.UpdateDB(myConnection, sql);


                            sql = "delete FROM suborders where OrderID = " + OrderID;
                            GlobalLib.UpdateDB(myConnection, sql);

                            sql = "SELECT * FROM credittransinfomps where InvoiceID in (SELECT InvoiceID FROM invoice WHERE OrderID = " + OrderID + ");";
                            GlobalLib.UpdateDB(myConnection, sql);


                            if (s["printtime"] != DBNull.Value)
                            {
                                ordertime = Convert.ToDateTime(s["printtime"]);

                                sql =
                                    "insert into OrderDetails (indexs,DishID,OrderID,quantity,Fee,dishprice,finished,deleted,printtime,taxable, " +
                                    "freedish,printseq, issendall, ispaid) values (" +
                                    bindexs + ",'" + dishid +
                                    "'," + OrderID + "," + quantity +
                                    "," + Fee.ToString() +
                                    "," + dishprice.ToString() +
                                    "," + finished +
                                    "," + deleted + ", " + CNN.GetDateStr(ordertime) + "," + taxable + "," + freedish + "," + printseq +
                                    "," + issendall + "," + ispaid + ")";
                            }
                            else
                            {
                                sql =
                                    "insert into OrderDetails (indexs,DishID,OrderID,quantity,Fee,dishprice,finished,deleted," +
                                    "taxable, " +
                                    "freedish,printseq, issendall, ispaid) values (" +
                                    bindexs + ",'" + dishid +
                                    "'," + OrderID + "," + quantity +
                                    "," + Fee.ToString() +
                                    "," + dishprice.ToString() +
                                    "," + finished +
                                    "," + deleted + "," + taxable + "," + freedish + "," + printseq +
                                    "," + issendall + ", " + ispaid + ")";
                            }
                            GlobalLib.UpdateDB(myConnection, sql);
                        }

                        // The position advances after each handled line, whether the first insert
                        // or the retry wrote it.
                        bindexs++;
                    }
                }

                // Marks the OrderID and batch edits made above as unchanged, so the table no
                // longer reports them as pending.
                OrderDetailDataTable.AcceptChanges();

                //转存特殊做法
                foreach (DataRow r in SpecialDetailTable.Rows)
                {
                    s = r;
                    // Special rows with oid 0 belong to lines added in this session; each is
                    // stamped with the new OrderID and inserted.
                    if (Convert.ToInt32(s["oid"]) == 0) //说明是添加
                    {
                        s["oid"] = OrderID;
                        int DishIndex = Convert.ToInt32(s["DishIDindex"]);
                        int methodid = Convert.ToInt32(s["methodid"]);
                        int specialid = Convert.ToInt32(s["specialid"]);
                        double fee = Convert.ToDouble(s["subfee"]);
                        int printseq2 = 1;
                        // With SpecialSeqByOperate, the row's addid is the sequence. A missing or
                        // invalid addid takes the next value of the form's spseq counter, which
                        // keeps growing across saves. Otherwise the sequence comes from
                        // CNN.GetSpecailSeq for that special.
                        if (CNN.SpecialSeqByOperate)
                        {
                            try
                            {
                                printseq2 = Convert.ToInt32(s["addid"]);
                            }
                            catch
                            {
                                spseq++;
                                printseq2 = spseq;
                            }
                        }
                        else
                        {
                            printseq2 = CNN.GetSpecailSeq(specialid);
                        }
                        // In this branch methodid and item must hold numbers, because
                        // Convert.ToInt32 on DBNull throws and ends the save. The existing-order
                        // branch gives them defaults instead.
                        int item = Convert.ToInt32(s["item"]);

                        // DishIDindex is written inside quotes, as a text literal.
                        sql =
                            "insert into specialdetails (oid,DishIDindex,specialid,methodid,subfee, item ,addid) values (" +
                            OrderID + ",'" + DishIndex +
                            "'," + specialid +
                            "," + methodid + "," + fee.ToString() + "," + item + "," + printseq2 + " )";

                        sqlCommand.CommandText = sql;

                        // Unlike order lines, a failed special insert is not retried here, so the
                        // exception leaves the method.
                        sqlCommand.ExecuteNonQuery();
                    }
                }
                SpecialDetailTable.AcceptChanges(); //改此Dataset的所有记录为已
            }
            else
            {
                // Same service-charge rule as for a new order, applied to the existing header.
                if (CNN.EnablePhoneServiceCharges && phone_service_charge > 0)
                {
                    sql = "update orders set ServiceCharge =" + this.phone_service_charge + " where OrderID = " + OrderID;

                    GlobalLib.UpdateDB(myConnection, sql);
                }

                //delete special first
                sql = "delete from specialdetails where oid=" + OrderID;
                // After this, no special for the order remains in the database, so the loop at the
                // end must re-insert every one that should stay.
                GlobalLib.UpdateDB(myConnection, sql);

                // Only lines already tied to this OrderID are written. Unlike the new-order
                // branch, lines marked deleted are written too, with their deleted flag, and they
                // take positions.
                foreach (DataRow r in OrderDetailDataTable.Rows)
                {
                    s = r;
                    deleted = CNN.GetBoolean(s["deleted"]);
                    if (Convert.ToInt32(s["OrderID"]) == OrderID)
                    {
                        s["OrderID"] = OrderID;
                        dishid = Convert.ToString(s["DishID"]).Replace("'", "''");
                        quantity = Convert.ToDouble(s["quantity"]);
                        Fee = Convert.ToDouble(s["Fee"]);
                        dishprice = Convert.ToDouble(s["dishprice"]);
                        taxable = CNN.GetBoolean(s["taxable"]);
                        bool freedish = CNN.GetBoolean(s["freedish"]);

                        try
                        {
                            printseq = Convert.ToInt32(s["printseq"]);
                        }
                        catch (Exception)
                        {
                            printseq = 0;
                        }
                        // Same finished rule as for a new order: it depends on printtime, and on
                        // clicked unless isPrintAll.
                        if (isPrintAll)
                        {
                            if (s["printtime"] == DBNull.Value)
                            {
                                finished = true;
                            }
                            else
                            {
                                finished = false;
                            }
                        }
                        else
                        {
                            if (s["printtime"] == DBNull.Value)
                            {
                                if (Convert.ToBoolean(s["clicked"]))
                                {
                                    finished = true;
                                }
                                else
                                {
                                    finished = CNN.GetBoolean(s["finished"]);
                                }
                            }
                            else
                            {
                                if (Convert.ToBoolean(s["clicked"]))
                                {
                                    finished = false;
                                }
                                else
                                {
                                    finished = CNN.GetBoolean(s["finished"]);
                                }
                            }
                        }


                        int issendall = Convert.ToInt32(s["IsSendall"] == DBNull.Value ? 0 : s["IsSendall"]);
                        int ispaid = Convert.ToInt32(s["IsPaid"] == DBNull.Value ? 0 : s["IsPaid"]);
                        {
                            // Same batch stamping as for a new order: only finished unpaid lines
                            // take the new batch, and unfinished lines go back to 0.
                            if (finished)
                            {
                                if (ispaid == 0)
                                {
                                    if (vIsSendAll == 1)
                                    {
                                        // 不更新已结算部分
                                        ispaid = ispaid;
                                        issendall = vMaxSe;
                                    }
                                    else if (vIsSendAll == 2)
                                    {
                                        // 不更新已发送部分，将未发送部分置为已结算
                                        ispaid = vMaxPa;
                                        issendall = issendall;
                                    }
                                    else
                                    {
                                        ispaid = ispaid;
                                        issendall = issendall;
                                    }
                                }
                                else
                                {
                                    ispaid = ispaid;
                                    issendall = issendall;
                                }
                            }
                            else
                            {
                                ispaid = 0;
                                issendall = 0;
                            }
                        }
                        s["ispaid"] = ispaid;
                        s["issendall"] = issendall;

                        // Upsert by position. If the position already exists it is overwritten
                        // column by column, otherwise a new line is inserted. Example: with 3
                        // lines in memory and 5 stored, positions 1 to 3 are updated and 4 to 5
                        // are removed below; with 2 stored, 1 and 2 are updated and 3 is inserted.
                        if (s["printtime"] != DBNull.Value)
                        {
                            ordertime = Convert.ToDateTime(s["printtime"]);

                            if (existed(OrderID, bindexs))
                            {
                                sql =
                                    " update orderdetails set indexs ={0}, DishID= '{1}', quantity ={2}, " +
                                    "fee={3}, dishprice={4},  finished={5}, deleted ={6}, taxable ={7}, " +
                                    "freedish={8}, printseq={9},issendall={10}, " +
                                    "ispaid={11}, printtime ={12}  where OrderID ={13} and indexs = {14} ;";


                                // string.Format renders the booleans as True or False and the
                                // doubles in the current culture, matching the concatenated
                                // inserts.
                                sql = string.Format(sql, bindexs, dishid
                                    , quantity
                                    , Fee
                                    , dishprice
                                    , finished
                                    , deleted, taxable, freedish, printseq
                                    , issendall, ispaid, CNN.GetDateStr(ordertime), OrderID, bindexs);
                            }
                            else
                            {
                                sql =
                                    "insert into OrderDetails (indexs,DishID,OrderID,quantity,Fee,dishprice," +
                                    "finished,deleted,printtime,taxable, " +
                                    "freedish,printseq, issendall, ispaid) values (" +
                                    bindexs + ",'" + dishid +
                                    "'," + OrderID + "," + quantity +
                                    "," + Fee.ToString() +
                                    "," + dishprice.ToString() +
                                    "," + finished +
                                    "," + deleted + ", " + CNN.GetDateStr(ordertime) + "," + taxable + "," + freedish + "," +
                                    printseq +
                                    "," + issendall + "," + ispaid + ")";
                            }
                        }
                        else
                        {
                            if (existed(OrderID, bindexs))
                            {
                                // A line with no printtime in memory gets its stored printtime
                                // cleared to null.
                                sql =
                                    " update orderdetails set indexs ={0}, DishID='{1}', quantity ={2}, " +
                                    "fee={3}, dishprice={4},  finished={5}, deleted ={6}, taxable ={7}, " +
                                    "freedish={8}, printseq={9},issendall={10}, " +
                                    "ispaid={11}, printtime=null  where OrderID ={12} and indexs = {13} ;";

                                sql = string.Format(sql, bindexs, dishid
                                    , quantity
                                    , Fee
                                    , dishprice
                                    , finished
                                    , deleted, taxable, freedish, printseq
                                    , issendall, ispaid, OrderID, bindexs);
                            }
                            else
                            {
                                sql =
                                    "insert into OrderDetails (indexs,DishID,OrderID,quantity,Fee,dishprice,finished,deleted," +
                                    "taxable, " +
                                    "freedish,printseq, issendall, ispaid) values (" +
                                    bindexs + ",'" + dishid +
                                    "'," + OrderID + "," + quantity +
                                    "," + Fee.ToString() +
                                    "," + dishprice.ToString() +
                                    "," + finished +
                                    "," + deleted + "," + taxable + "," + freedish + "," + printseq +
                                    "," + issendall + ", " + ispaid + ")";
                            }
                        }
                        // Each statement is appended to CNN.CreditLogFile before it runs. Failures
                        // here have no retry and leave the method.
                        GlobalFunctions.WriteLog(" Update DB: " + sql, CNN.CreditLogFile);


                        sqlCommand.CommandText = sql;

                        sqlCommand.ExecuteNonQuery();

                        bindexs++;
                    }
                }

                // bindexs is now one past the last position written, so this drops every stored
                // line beyond the in-memory list. Example: 3 lines written gives bindexs 4, which
                // deletes indexs 4 and up. With none written, it deletes all lines of the order.
                sql = "delete from OrderDetails where OrderID=" + OrderID + " and indexs>=" + bindexs;

                GlobalLib.UpdateDB(myConnection, sql);

                OrderDetailDataTable.AcceptChanges();

                // Re-inserts specials belonging to this order or still at oid 0, giving both this
                // OrderID. A DBNull methodid becomes 0 and a DBNull item becomes 1. Rows with any
                // other oid are skipped.
                foreach (DataRow r in SpecialDetailTable.Rows)
                {
                    s = r;
                    if (Convert.ToInt32(s["oid"]) == OrderID || Convert.ToInt32(s["oid"]) == 0)
                    {
                        s["oid"] = OrderID;
                        int DishIndex = Convert.ToInt32(s["DishIDindex"]);
                        int specialid = Convert.ToInt32(s["specialid"]);
                        int methodid = 0;
                        if (!GlobalFunctions.IsDBNull(s["methodid"]))
                        {
                            methodid = Convert.ToInt32(s["methodid"]);
                        }
                        int item;
                        if (GlobalFunctions.IsDBNull(s["item"]))
                        {
                            item = 1;
                        }
                        else
                        {
                            item = Convert.ToInt32(s["item"]);
                        }

                        double fee = Convert.ToDouble(s["subfee"]);
                        int printseq2 = 1;
                        if (CNN.SpecialSeqByOperate)
                        {
                            try
                            {
                                printseq2 = Convert.ToInt32(s["addid"]);
                            }
                            catch
                            {
                                spseq++;
                                printseq2 = spseq;
                            }
                        }
                        else
                        {
                            printseq2 = CNN.GetSpecailSeq(specialid);
                        }
                        sql =
                            "insert into specialdetails (oid,DishIDindex,specialid,methodid,subfee,item,addid) values (" +
                            OrderID +
                            ",'" + DishIndex + "'," + specialid + "," + methodid + "," + fee.ToString() + " , " + item + "," + printseq2 + ")";
                        GlobalFunctions.WriteLog(" Update DB: " + sql, CNN.CreditLogFile);
                        sqlCommand.CommandText = sql;

                        sqlCommand.ExecuteNonQuery();
                    }
                }
                SpecialDetailTable.AcceptChanges();
            }

            // The header is reloaded with an extra literal column from GuidAvoidCache selected
            // next to the order's own columns.
            sql = "select ord.*, '" + GlobalFunctions.GuidAvoidCache() + "' from orders ord where OrderID=" + OrderID;

            CNN.ordertable = GlobalLib.TableFill(myConnection, sql);

            // they may be ordered in the past. Enable history searching
            if (CNN.AutoPostHistory && CNN.ordertable.Rows.Count == 0)
            {
                // Same query against ordershistory, used only when AutoPostHistory is on and
                // orders had no row.
                sql = "select ord.*, '" + GlobalFunctions.GuidAvoidCache() + "' from ordershistory ord where OrderID=" + OrderID;

                CNN.ordertable = GlobalLib.TableFill(myConnection, sql);
            }

            DataTable dt = CNN.ordertable;
            // Keying the shared table on OrderID lets later code use Rows.Find on it.
            dt.PrimaryKey = new DataColumn[1] { CNN.ordertable.Columns["OrderID"] };
            // When no header is found in either table, the form fields and the stored header are
            // left as they are.
            if (CNN.ordertable.Rows.Count != 0)
            {
                DataRow frow = CNN.ordertable.Rows[0];
                // The taxable column holds the inverse of chktaxable, and the read-back at the
                // checkbox undoes the inversion. A checked box stores false and reads back as
                // checked.
                frow["taxable"] = !chktaxable.Checked;
                // The label is built from TodaysID and OrderType as held before the values are
                // refreshed from the row below.
                lbOrderType.Text = "Order #:" + TodaysID + "\r\n" + CNN.Ordertypes(OrderType);
                OrderType = Convert.ToInt32(frow["OrderType"]);


                // In memory the waiter is always the logged-in one, so server equals
                // loginWaiterID. The update below may still store 0.
                frow["WaiterID"] = loginWaiterID;

                server = Convert.ToInt32(frow["WaiterID"]);

                cid = Convert.ToInt32(frow["customerid"]);

                GuestNumber = Convert.ToInt32(frow["numPerson"]);

                TodaysID = Convert.ToInt32(frow["TodaysID"]);
                TableStr = frow["Tables"].ToString();
                chktaxable.Checked = !CNN.GetBoolean(frow["taxable"]);

                // For OrderType 0 with a waiter whose role is not 2, WaiterID is stored as
                // loginWaiterID only when AutoDeliveryAssign is on, otherwise 0. All other cases
                // store loginWaiterID. Example: type 0, role 1, auto-assign off stores 0.
                sql = "update orders set taxable=" + (!chktaxable.Checked).ToString() + ",WaiterID=" +
                      (OrderType == 0 && GlobalFunctions.GetWaiterRole(loginWaiterID) != 2 ? CNN.AutoDeliveryAssign ? loginWaiterID : 0 : loginWaiterID) +
                      " where OrderID=" + OrderID;

                GlobalLib.UpdateDB(myConnection, sql);
            }

            myConnection.Close();
            if (invokeRefresh)
            {
                refreshPnlist();
            }
        }

        /// <summary>
        /// Clears every line's selection and redraws the list to match.
        /// </summary>
        private void bnUnall_Click(object sender, EventArgs e)
        {
            ClearFlag();
            refreshPnlist();
        }

        /// <summary>
        /// The button's Tag holds the toggle state: 0 means select next, and 1 means clear next. A
        /// null Tag converts to 0, so the first click selects all. The label follows CNN.langstr,
        /// and &amp; marks the keyboard mnemonic.
        /// </summary>
        private void bnSelectAll_Click(object sender, EventArgs e)
        {
            if (Convert.ToInt32(((Button)sender).Tag) == 0)
            {
                ((Button)sender).Tag = 1;
                SetFlagTrue();
                refreshPnlist();
                if (CNN.langstr == "en-US")
                {
                    ((Button)sender).Text = "&Unselect All";
                }
                else
                {
                    ((Button)sender).Text = "全部不选";
                }
            }
            else
            {
                ((Button)sender).Tag = 0;
                ClearFlag();
                refreshPnlist();
                if (CNN.langstr == "en-US")
                {
                    ((Button)sender).Text = "Select Al&l";
                }
                else
                {
                    ((Button)sender).Text = "全部选择";
                }
            }
        }

        //reprint the receipt
        private void bnReall_Click(object sender, EventArgs e)
        {
            // Runs nothing on an empty list. The save comes first with every line treated as sent,
            // so the order and its lines are stored before OutputDB and PrintDoc run. The list is
            // refreshed only when the form is not about to close.
            if (OrderDetailDataTable.DefaultView.Count > 0)
            {
                bnSAll_Click(null, null, true, !CNN.PrintCheckReturnToMain);

                OutputDB();

                PrintDoc(false);
                bnAdd_Click(null, null);

                if (CNN.PrintCheckReturnToMain)
                {
                    btnclose_Click(null, null);
                }
            }
        }

        private void btnQuick_Click(object sender, EventArgs e)
        {
            AddDishs();
        }


        /// <summary>
        /// Follows dish to menu category to section, and returns that section's autolock flag. A
        /// category id of 0 or less gives false. A category or section missing from its table makes
        /// the indexer fail, which the catch also turns into false.
        /// </summary>
        private bool CheckLock(string DishID)
        {
            bool ret = false;
            int catid = CNN.getmenucatid(DishID);
            try
            {
                if (catid > 0)
                {
                    int SectionID = Convert.ToInt32(CNN.menucattable.Rows.Find(catid)["section"]);
                    bool autolock = CNN.GetBoolean(CNN.roomdatatable.Rows.Find(SectionID)["autolock"]);
                    ret = autolock;
                }
            }
            catch (Exception)
            {
                ret = false;
            }

            return ret;
        }

        private void btnclose_Click(object sender, EventArgs e)
        {
            // The order-table row is dropped only for OrderType 1 when the total is under 0.01 and
            // the count query finds no line with deleted = 0. lbconclusion must hold text that
            // parses as a number.
            if (Convert.ToDouble(lbconclusion.Text) < 0.01 && OrderType == 1)
            {
                IDbConnection myConnection = null;

                myConnection = GlobalLib.InitDB(CNN.GetConnectionString());

                string sql = "select count(*) as countdel from orderdetails where deleted =0 and  orderid =" + OrderID +
                             " ";

                int recc = 0;
                GlobalLib.readfill(myConnection, ref recc, sql);

                if (recc == 0)
                {
                    sql = "delete from OrderNtable where orderid =" + OrderID + " ";
                    GlobalLib.UpdateDB(myConnection, sql);
                }

                myConnection.Close();
            }

            // Client status is updated on a separate thread that is not waited for, so closing
            // continues at once.
            Thread T = new Thread(SetClientStatus);
            T.Start();

            // Customer display text is sent only for display type 0; resname goes through
            // CNN.rdstr with 20 first.
            if (CNN.customerdisplayType == 0)
            {
                CNN.setcustomerdisplay("\x1b" + "@" + "\r" + CNN.rdstr(CNN.resname, 20) + "\r" + "Thank You          ");
            }


            bool goDefaultpage = false;

            // With defaultloadpage 3, a fresh SetOrder from GetInstance(0, 2, 0, 0) is shown
            // modally. This form stays open until that dialog returns and only then closes.
            if (CNN.defaultloadpage == 3)
            {
                SetOrder menu = GetInstance(0, 2, 0, 0);
                menu.ShowDialog();
                menu.Dispose();
            }

            if (!goDefaultpage)
            {
                InitData();
                Close();
            }
        }

        /// <summary>
        /// Releases per-order data before the form closes. Nothing is touched when dishindexlist is
        /// null.
        /// </summary>
        private void InitData()
        {
            if (dishindexlist != null)
            {
                OrderDetailDataTable.Dispose();
                SpecialDetailTable.Dispose();
                invoicetable.Dispose();
                CouponList.Clear();
                comboArray.Clear();
                mainItemArray.Clear();
                subItemArray.Clear();
                arrayNextCat.Clear();
                arrPnlistItemHeight.Clear();
                dishindexlist.Clear();
            }
        }

        /// <summary>
        /// Each row whose deleted column reads "1" is removed from orderdetails, using a new
        /// connection per row, and then marked deleted in memory. Delete only marks rows until
        /// AcceptChanges, so the index loop still sees every row, and AcceptChanges then removes
        /// the marked ones.
        /// </summary>
        private bool voidOrderCheker(DataTable dt)
        {
            if (dt.Rows.Count > 0)
            {
                //loop
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    if (dt.Rows[i]["deleted"].ToString() == "1")
                    {
                        IDbConnection myConnection = null;
                        myConnection = GlobalLib.InitDB(CNN.GetConnectionString());
                        string sql = "delete from orderdetails where indexs = " +
                                     Convert.ToInt32(dt.Rows[i]["indexs"]) +
                                     " and OrderID = " + Convert.ToInt32(dt.Rows[i]["OrderID"]);
                        GlobalLib.UpdateDB(myConnection, sql);
                        myConnection.Close();
                        dt.Rows[i].Delete();
                    }
                }

                dt.AcceptChanges();
            }
            return false;
        }

        #endregion
    }
}

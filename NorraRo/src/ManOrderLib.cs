/*
 * Deletes orders from the in-memory order table in CNN and from the database, and renumbers each
 * day's per-order sequence (TodaysID) for orders whose TimStamp falls between CNN.dtStartDate and
 * the end of CNN.dtEndDate. DoDeleteOrders locks each order through GlobalFunctions, removes its
 * row and sends one batch of deletes for its related tables, then unlocks it. DoOptimizenew clears
 * getnewid and, guided by the SeparateNo* config flags, calls reSetTodaysID once per order-type
 * group so each group gets its own numbering. reSetTodaysID either numbers orders row by row in C#
 * or computes the numbers in SQL with two working tables.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using System.Data.Common;
using LanriRo;
using Common;
namespace NorraRo
{
    sealed class ManOrderLib
    {


        /// <summary>
        /// Each ID is looked up through Rows.Find, so CNN.ordertable must have a primary key; one
        /// MyDBC connection serves every ID in the loop.
        /// </summary>
        public static void DoDeleteOrders(int[] IDListToDelete, Form owner)
        {
            CNN.DeleteOrderOK = false;
            DataRow MyDataRow;
            int i = 0;
            MyDBC MYSQLDB = new MyDBC();
            for (i = 0; i <= (IDListToDelete.Length - 1); i++)
            {
                // Zero and negative IDs are skipped silently, so {5, 0, 7} only processes 5 and 7.
                if (Convert.ToInt32(IDListToDelete[i]) > 0)
                {
                    MyDataRow = CNN.ordertable.Rows.Find(IDListToDelete[i]);
                    if (MyDataRow == null)
                        MessageBox.Show("Delete Row failed ");
                    else
                    {
                        string strSQL;
                        int iOrderID = Convert.ToInt32(MyDataRow["OrderID"]);
                        bool bIsLocked = false;
                        bool bIsOrderNotFound = false;
                        // The lock call reports through the two ref flags. A locked order is
                        // skipped and the loop goes on, but a missing order ends the whole method.
                        GlobalFunctions.GetOrderInfoAndLock(iOrderID, owner, ref bIsLocked, ref bIsOrderNotFound);
                        if (bIsLocked)
                            continue;
                        if (bIsOrderNotFound)
                        {
                            MessageBox.Show("The order " + iOrderID.ToString() + "'s information is not found");
                            // Returning here skips the remaining IDs as well as the AcceptChanges
                            // call and the connection close at the end of the method.
                            return;
                        }
                        // The row leaves the in-memory table before the database deletes are sent.
                        CNN.ordertable.Rows.Remove(MyDataRow);
                        // The statements are joined with semicolons into a single batch that is
                        // sent by the one UpdateDB call below; splitinfor is matched on newID
                        // rather than OrderID.
                        strSQL = "delete from  orders where OrderID=" + iOrderID + ";";
                        strSQL += "delete  from invoice  where OrderID=" + iOrderID;
                        strSQL += ";";
                        strSQL += "delete  from  orderdetails  where OrderID=" + iOrderID;
                        strSQL += ";";
                        strSQL += "delete  from specialdetails  where oid=" + iOrderID;
                        strSQL += ";";
                        strSQL += "delete  from orderntable  where OrderID=" + iOrderID;
                        strSQL += ";";
                        strSQL += "delete from tablesettinglog  where OrderID=" + iOrderID;
                        strSQL += ";";
                        strSQL += "delete from cashieropeninfo where OrderID=" + iOrderID;
                        strSQL += ";";
                        strSQL += "delete from suborders where OrderID=" + iOrderID;
                        strSQL += ";";
                        strSQL += "delete from  splitinfor   where newID =" + iOrderID;
                        strSQL += ";";

                        string InvoiceId = string.Empty;
                        // The invoice ID is read before the batch runs, because the batch deletes
                        // the invoice row that holds it.
                        string strWhere = "select InvoiceID from invoice  where OrderID =" + iOrderID + ";";
                        MYSQLDB.readfill(MYSQLDB.Mysqlconn, ref InvoiceId, strWhere);
                        if (InvoiceId == string.Empty)
                        {
                            // not found from db then nothing done
                        }
                        else
                        {
                            // Only captured card transactions for that invoice are removed.
                            strSQL += "delete from  credittransinfomps where isCaptured = 1 and  InvoiceID =" + InvoiceId;
                            strSQL += ";";
                        }
                        MYSQLDB.UpdateDB(MYSQLDB.Mysqlconn, strSQL);

                        // The order is unlocked only after its batch has been sent.
                        GlobalFunctions.UnLockOrder(iOrderID);
                    }

                }
            }
            // Commits every row removal made in the loop on the in-memory table.
            CNN.ordertable.AcceptChanges();

            MYSQLDB.Mysqlconn.Close();
            MYSQLDB.Mysqlconn.Dispose();
            MYSQLDB = null;
        }

        public static void DoOptimizenew()
        {
            MyDBC MYSQLDB = new MyDBC();
            // getnewid is emptied of every row with a positive id before any renumbering runs.
            string strSql = "delete  from  getnewid where id >0";

            MYSQLDB.UpdateDB(MYSQLDB.Mysqlconn, strSql);

            try
            {
                // SeparateNoForEachType takes priority over the other two flags. For example, with
                // Delivery on and DineIn off, type 0 and every other type get separate sequences
                // through the "0" and "NOT DELIVERY" passes.
                if (CNN.boolConfig("SeparateNoForEachType") || CNN.boolConfig("SeparateNoForDelivery") || CNN.boolConfig("SeparateNoForDineIn"))
                {
                    if (CNN.boolConfig("SeparateNoForEachType"))
                    {
                        // The order type table is loaded only when it is still empty.
                        if (CNN.OrderTypeTB.Rows.Count == 0)
                            MainLibLite.loadOrderTypeTB();
                        // Each enabled order type gets its own renumbering pass, keyed by its id.
                        DataRow[] rows = CNN.OrderTypeTB.Select("isenable = 1");
                        for (int i = 0; i < rows.Length; i++)
                        {
                            reSetTodaysID(rows[i]["id"].ToString().Trim());
                        }
                    }
                    else
                    {
                        if (CNN.boolConfig("SeparateNoForDelivery") && !CNN.boolConfig("SeparateNoForDineIn"))
                        {
                            reSetTodaysID("0");
                            reSetTodaysID("NOT DELIVERY");
                        }
                        else if (!CNN.boolConfig("SeparateNoForDelivery") && CNN.boolConfig("SeparateNoForDineIn"))
                        {

                            reSetTodaysID("1");
                            reSetTodaysID("NOT DINE_IN");
                        }
                        else if (CNN.boolConfig("SeparateNoForDelivery") && CNN.boolConfig("SeparateNoForDineIn"))
                        {

                            reSetTodaysID("0");
                            reSetTodaysID("1");
                            reSetTodaysID("NOT DINE_IN and NOT DELIVERY");
                        }
                    }
               }
               else
                {
                    // With no separation flag set, all orders share one daily sequence.
                    reSetTodaysID("ALL");
                }
            }
            catch (Exception ex)
            {
                // Any exception from the renumbering passes only shows this message; the getnewid
                // delete has already run by this point.
                MessageBox.Show("Optimize ...Failed.Please Try again.");
            }
            MYSQLDB.Mysqlconn.Close();
            MYSQLDB.Mysqlconn.Dispose();
            MYSQLDB = null;
        }


        /// <summary>
        /// strOdtype chooses a WHERE prefix. A value that is neither one of the named groups nor
        /// numeric leaves the prefix empty, so it numbers all orders just as "ALL" does.
        /// </summary>
        public static void reSetTodaysID(string strOdtype)
        {
            MyDBC MYSQLDB = new MyDBC();
            // Dropping and recreating TempOrdersID on every call restarts its auto_increment id at
            // 1.
            string strSql = "DROP TABLE IF EXISTS TempOrdersID";
            MYSQLDB.UpdateDB(MYSQLDB.Mysqlconn, strSql);
            //IT SHOULD BE TEMPORARY TABLE , BUT SOMETIME IT LOST THE CONNECTION , SO WE FALSE DO IT.
            strSql = "CREATE TABLE  `TempOrdersID` (`OrderID` int(10) NOT NULL default '0',`TimStamp` timestamp NOT NULL default CURRENT_TIMESTAMP,`Orderdate` datetime NOT NULL default '0000-00-00 00:00:00',`id` int(10) NOT NULL auto_increment,`todaysID` int(10) NOT NULL default '0',PRIMARY KEY  (`id`),UNIQUE KEY `OrderID` (`OrderID`),KEY `Orderdate` (`Orderdate`)) ENGINE=InnoDB DEFAULT CHARSET=utf8;";
            MYSQLDB.UpdateDB(MYSQLDB.Mysqlconn, strSql);
            // Every non-empty prefix ends in "and" so it can sit directly before the TimStamp
            // condition.
            string strOdtypeSql="";
            if (strOdtype == "ALL")
            {
                strOdtypeSql = "";
            }
            else if (strOdtype == "NOT DELIVERY")
            {
                strOdtypeSql = " ordertype<>0 and ";
            }
            else if (strOdtype == "NOT DINE_IN")
            {
                strOdtypeSql = " ordertype<>1 and ";
            }
            else if (strOdtype == "NOT DINE_IN and NOT DELIVERY")
            {
                strOdtypeSql = " ordertype<>1 and  ordertype<>0 and ";

            }
            else if (Common.Globals.IsNumeric(strOdtype))
            {
                // A numeric type such as "2" becomes " ordertype=2 and ".
                strOdtypeSql = " ordertype=" + strOdtype + " and ";

            }
            // Either config flag selects the row-by-row path, which knows about split orders;
            // otherwise the numbering is done entirely in SQL.
            if (CNN.boolConfig("SubOrderOldStyle") || CNN.boolConfig("SubOrderOldStyleNum/Count"))
            {
                DataTable TempTable = new DataTable();
                // The upper bound is midnight after dtEndDate, so orders on the end date itself
                // are included.
                strSql = " select OrderID , TimStamp, orderdate from  orders  where " + strOdtypeSql + "  TimStamp>=" + CNN.GetDateStrNoTime(CNN.dtStartDate) + " and TimStamp<" + CNN.GetDateStrNoTime(CNN.dtEndDate.AddDays(1)) + "  order by OrderID";
                MYSQLDB.TableFill(MYSQLDB.Mysqlconn, strSql, ref TempTable);
                int iTodaysID = 0;
                object prevOrderDate = null;
                string strsplitFromOrderID = "";
                int itemp = 0;
                for (itemp = 0; itemp < TempTable.Rows.Count; itemp ++ )
                {
                    int iOrderID = Convert.ToInt32(TempTable.Rows[itemp]["OrderID"]);
                    // The counter restarts whenever orderdate differs from the previous row in
                    // OrderID order. For example, orders 10 and 11 on one date and 12 on the next
                    // get 1, 2 and 1.
                    if (prevOrderDate == null || !prevOrderDate.Equals(TempTable.Rows[itemp]["orderdate"]))
                    {
                        iTodaysID = 0;
                        prevOrderDate = TempTable.Rows[itemp]["orderdate"];
                    }
                    // A non-empty result is the ID of the order this one was split from.
                    strsplitFromOrderID = CNN.SplitFrom(iOrderID);
                    if (strsplitFromOrderID.Trim() != "")
                    {

                        int iTodaysIDFromSplitOrder = CNN.getTodaysID(Convert.ToInt32(strsplitFromOrderID));
                        // A split order whose source already has a TodaysID reuses that number, so
                        // both orders show the same daily number and the counter does not advance.
                        if (iTodaysIDFromSplitOrder > 0)
                        {
                            strSql = "update  orders set orders.TodaysID=" + CNN.getTodaysID(Convert.ToInt32(strsplitFromOrderID)) + "  where orderid = " + iOrderID;
                            MYSQLDB.UpdateDB(MYSQLDB.Mysqlconn, strSql);
                        }
                        else
                        {
                            // When the source has no number, this order takes the next number. Its
                            // own splitinfor link to the source is deleted, and the remaining
                            // links that point at the source are moved to this order.
                            iTodaysID = iTodaysID + 1;
                            strSql = "update  orders set orders.TodaysID=" + iTodaysID + " where orderid = " + iOrderID;

                            MYSQLDB.UpdateDB(MYSQLDB.Mysqlconn, strSql);
                            strSql = "delete from splitinfor   where newID =" + iOrderID + " and orderID =" + strsplitFromOrderID;
                            MYSQLDB.UpdateDB(MYSQLDB.Mysqlconn, strSql);
                            strSql = "update  splitinfor  set orderID =" + iOrderID + " where orderID =" + strsplitFromOrderID;
                            MYSQLDB.UpdateDB(MYSQLDB.Mysqlconn, strSql);
                        }
                    }
                    else
                    {
                        iTodaysID = iTodaysID + 1;
                        strSql = "update  orders set orders.TodaysID=" + iTodaysID + " where orderid = " + iOrderID;
                        MYSQLDB.UpdateDB(MYSQLDB.Mysqlconn, strSql);
                    }
                }
            }
            else
            {
                // Inserting in OrderID order makes TempOrdersID.id rise with OrderID, which the
                // arithmetic below relies on.
                strSql = "insert into TempOrdersID(OrderID ,TimStamp,  orderdate) select OrderID , TimStamp, orderdate from  orders  where " + strOdtypeSql + " TimStamp>=" + CNN.GetDateStr(CNN.dtStartDate) + " and TimStamp<" + CNN.GetDateStrNoTime(CNN.dtEndDate.AddDays(1)) + " order by OrderID";
                MYSQLDB.UpdateDB(MYSQLDB.Mysqlconn, strSql);
                //IT SHOULD BE TEMPORARY TABLE , BUT SOMETIME IT LOST THE CONNECTION , SO WE FALSE DO IT.
                strSql = "DROP TABLE IF EXISTS TempTodaysID";
                MYSQLDB.UpdateDB(MYSQLDB.Mysqlconn, strSql);
                strSql = "CREATE TABLE  `TempTodaysID` (`OrderID` int(10) NOT NULL default '0',`TmpID` int(10) NOT NULL default '0',`Orderdate` datetime NOT NULL default '0000-00-00 00:00:00',`id` int(10) NOT NULL auto_increment,PRIMARY KEY  (`id`),UNIQUE KEY `OrderID` (`OrderID`),KEY `Orderdate` (`Orderdate`) ) ENGINE=InnoDB DEFAULT CHARSET=utf8;";
                MYSQLDB.UpdateDB(MYSQLDB.Mysqlconn, strSql);
                // Each orderdate gets one row that holds its lowest OrderID.
                strSql = "insert IGNORE into TempTodaysID( OrderID,Orderdate)  select min(OrderID) ,Orderdate from TempOrdersID group by Orderdate";
                MYSQLDB.UpdateDB(MYSQLDB.Mysqlconn, strSql);
                // TmpID becomes the running id of each date's first order.
                strSql = "update TempTodaysID,TempOrdersID  set TempTodaysID.TmpID = TempOrdersID.id where TempTodaysID.OrderID = TempOrdersID.OrderID";
                MYSQLDB.UpdateDB(MYSQLDB.Mysqlconn, strSql);
                // TodaysID is the running id minus the date's first id plus one. For example, if a
                // date's first order has id 4, the order with id 5 gets 5 - 4 + 1 = 2. TimStamp is
                // copied back from the working table.
                strSql = "update orders,TempTodaysID,TempOrdersID  set orders.TodaysID= TempOrdersID.id - TempTodaysID.TmpID +1 ,orders.TimStamp = TempOrdersID.TimStamp where orders.orderdate=TempTodaysID.orderdate and  orders.OrderID = TempOrdersID.OrderID";
                MYSQLDB.UpdateDB(MYSQLDB.Mysqlconn, strSql);
            }

            // TempOrdersID and TempTodaysID are left in the database until the next call drops
            // them.
            MYSQLDB.Mysqlconn.Close();
            MYSQLDB.Mysqlconn.Dispose();
            MYSQLDB = null;
        }



    }
}

/*
 * Holds the order and invoice helpers of CNN, together with small lookups and device helpers that
 * the rest of the program calls statically. CreateNewOrder picks the order's daily number. It
 * either takes PreTodaysID or queries the highest TodaysID in the current business day, which
 * starts at iStartHour, grouped by order type according to the SeparateNo* settings. When
 * separation is on, it reserves that number in getnewid before inserting the orders row. The order
 * and invoice inserts both write this machine's host name. When MulitClientCheckInsertRecord is
 * set, they read that name back and repeat the insert while it differs. Every database helper
 * opens its own MyDBC, runs its SQL, and then closes and disposes the connection before returning.
 */
using System;
using System.Data;
using Common;
using NorraRo.Properties;
namespace NorraRo
{
    public sealed partial class CNN
    {
        /// <summary>
        /// Returns the daily number (TodaysID) and hands back the database row id through OrderID.
        /// On failure OrderID is -1 and the return value is 0. The optional amounts go straight
        /// into the orders row. pGratuity is also turned into a tip percentage.
        /// </summary>
        public static int CreateNewOrder(ref int OrderID, int OrderType, string tablesid, int serverid, int cid, double psubtotal = 0, double ptax = 0, double pDiscount = 0, double pGratuity = 0, double pdcharge = 0, int pnumperson = 0, bool isFinish = false, bool taxable = true)
        {
            int OrderTodaysID = 0;
            string sqlstr = "";
            // The server clock is used instead of the local one, so every client computes the same
            // business day and timestamps.
            DateTime ServerDateTime = MainLib.GetServerDateTime();
            DateTime NowDate;
            NowDate = DateTime.MinValue;
            // A business day runs from iStartHour to iStartHour of the next day. For example, with
            // iStartHour 4 and a server time of 02:30, NowDate is the previous calendar date, so
            // the order counts toward yesterday's business day.
            if (ServerDateTime.Hour < iStartHour)
            {
                NowDate = ServerDateTime.Date.AddDays(-1).Date;
            }
            else
            {
                NowDate = ServerDateTime.Date;
            }
            string whereType = "";
            MyDBC dbConnect = new MyDBC();
            // With PreTodaysID enabled, the number comes from the static PreTodaysID and the query
            // and the getnewid reservation below are skipped entirely. A negative value becomes 1,
            // while 0 passes through unchanged.
            if (boolConfig("PreTodaysID"))
            {
                if (PreTodaysID < 0) { PreTodaysID = 1; }
                OrderTodaysID = PreTodaysID;
            }
            else
            {
                // The query looks for the highest TodaysID inside the current business-day window
                // and adds 1 to get the candidate for the next number.
                if (ServerDateTime.Hour >= iStartHour)
                {
                    // At or after the start hour, the window runs from today at iStartHour up to,
                    // but not including, tomorrow at iStartHour. For example, with iStartHour 4 at
                    // 10:00, it covers today 04:00 to tomorrow 04:00.
                    sqlstr = "SELECT MAX(TodaysID)+1 FROM  orders WHERE (TimStamp>=" + GetDateStr(ServerDateTime.Date.AddHours(iStartHour)) + ") AND (TimStamp<" + GetDateStr(ServerDateTime.Date.AddDays(1).AddHours(iStartHour)) + ")";
                }
                else
                {
                    // Before the start hour, the window is shifted back one day, so early-morning
                    // orders keep counting in the previous business day.
                    sqlstr = "SELECT MAX(TodaysID)+1 FROM  orders WHERE (TimStamp>=" + GetDateStr(ServerDateTime.Date.AddDays(-1).AddHours(iStartHour)) + ") AND (TimStamp<" + GetDateStr(ServerDateTime.Date.AddHours(iStartHour)) + ")";
                }
                // SeparateNoForEachType gives every order type its own sequence and overrides the
                // delivery and dine-in settings below.
                if (boolConfig("SeparateNoForEachType"))
                {
                    sqlstr += " and ordertype=" + OrderType;
                }
                else
                {
                    string SeparateNoUnionDeliveryForOrderTypeID;
                    int iSeparateNoUnionDeliveryForOrderTypeID;
                    SeparateNoUnionDeliveryForOrderTypeID = config("SeparateNoUnionDeliveryForOrderTypeID");
                    iSeparateNoUnionDeliveryForOrderTypeID = intConfig("SeparateNoUnionDeliveryForOrderTypeID");
                    // A union type counts only when the setting is non-empty and its integer value
                    // is above 0. Delivery is type 0 and dine-in is type 1 throughout these
                    // branches.
                    if ((SeparateNoUnionDeliveryForOrderTypeID.Length > 0) && (iSeparateNoUnionDeliveryForOrderTypeID > 0))
                    {
                        // Delivery, when separated, and the configured union type share one
                        // sequence. The union type joins that shared sequence even when
                        // SeparateNoForDelivery is off.
                        if ((boolConfig("SeparateNoForDelivery") && OrderType == 0) || OrderType == iSeparateNoUnionDeliveryForOrderTypeID)
                        {
                            sqlstr += " and ( ordertype=" + 0 + " or ordertype=" + iSeparateNoUnionDeliveryForOrderTypeID + ") ";
                        }
                        else if ((boolConfig("SeparateNoForDineIn") && OrderType == 1))
                        {
                            sqlstr += " and ordertype=" + OrderType;
                        }
                        else
                        {
                            // In these branches, types outside the separated groups count only
                            // among themselves, so their numbers exclude the delivery, union and
                            // dine-in sequences.
                            if ((boolConfig("SeparateNoForDineIn") && boolConfig("SeparateNoForDelivery") && OrderType != 0 && OrderType != iSeparateNoUnionDeliveryForOrderTypeID && OrderType != 1))
                            {
                                sqlstr += " and ordertype<>" + 0 + " and ordertype<>" + iSeparateNoUnionDeliveryForOrderTypeID + " and ordertype<>" + 1;
                            }
                            else if (boolConfig("SeparateNoForDelivery") && OrderType != 0 && OrderType != iSeparateNoUnionDeliveryForOrderTypeID && !boolConfig("SeparateNoForDineIn"))
                            {
                                sqlstr += " and ordertype<>" + 0 + " and ordertype<>" + iSeparateNoUnionDeliveryForOrderTypeID;
                            }
                            else if (boolConfig("SeparateNoForDineIn") && OrderType != 1 && !boolConfig("SeparateNoForDelivery"))
                            {
                                sqlstr += " and ordertype<>" + 1;
                            }
                        }
                    }
                    else
                    {
                        //SeparateNoUnionDeliveryForOrderTypeID is empty--SeparateNoForDelivery,SeparateNoForDineIn
                        if ((boolConfig("SeparateNoForDelivery") && OrderType == 0) || (boolConfig("SeparateNoForDineIn") && OrderType == 1))
                        {
                            // The conditions in this block exclude each other, so at most one of
                            // the four filters is appended. For example, with only
                            // SeparateNoForDelivery set, type 0 gets "ordertype=0" and type 1 gets
                            // "ordertype<>0".
                            sqlstr += " and ordertype=" + OrderType;
                        }
                        if (boolConfig("SeparateNoForDelivery") && OrderType != 0 && !boolConfig("SeparateNoForDineIn"))
                        {
                            sqlstr += " and ordertype<>" + 0;
                        }
                        if (boolConfig("SeparateNoForDineIn") && OrderType != 1 && !boolConfig("SeparateNoForDelivery"))
                        {
                            sqlstr += " and ordertype<>" + 1;
                        }
                        if (boolConfig("SeparateNoForDineIn") && boolConfig("SeparateNoForDelivery") && OrderType != 0 && OrderType != 1)
                        {
                            sqlstr += " and ordertype<>" + 0 + " and ordertype<>" + 1;
                        }
                    }
                }
                try
                {
                    // If the read throws or yields a number below 1, for example because no order
                    // exists yet in the window, the candidate falls back to 1 in the next lines.
                    dbConnect.readfill(dbConnect.Mysqlconn, ref OrderTodaysID, sqlstr);
                }
                catch
                {
                    OrderTodaysID = 1;
                }
                if (OrderTodaysID < 1)
                    OrderTodaysID = 1;
                // Raises the candidate to StartNoEveryday when that setting is larger.
                OrderTodaysID = setTodaysID(OrderTodaysID);
                // Here the host column of getnewid holds the business date. Clearing every other
                // date means getnewid only ever contains reservations for the current business
                // day.
                sqlstr = "delete from  getnewid where host <>" + GetDateStr(NowDate);
                dbConnect.UpdateDB(dbConnect.Mysqlconn, sqlstr, null);
                // A number is reserved only when some type separation is on. Without separation,
                // the queried number is used as is.
                if (boolConfig("SeparateNoForEachType") || boolConfig("SeparateNoForDelivery") || boolConfig("SeparateNoForDineIn"))
                {
                    try
                    {
                        // whereType repeats the ordertype grouping above on the text column
                        // idtype. It ends in "and " so it can sit in front of the remaining
                        // conditions.
                        if (boolConfig("SeparateNoForEachType"))
                        {
                            whereType = " idtype='" + OrderType + "' and ";
                        }
                        else
                        {
                            string SeparateNoUnionDeliveryForOrderTypeID;
                            int iSeparateNoUnionDeliveryForOrderTypeID;
                            SeparateNoUnionDeliveryForOrderTypeID = config("SeparateNoUnionDeliveryForOrderTypeID");
                            iSeparateNoUnionDeliveryForOrderTypeID = intConfig("SeparateNoUnionDeliveryForOrderTypeID");

                            if ((SeparateNoUnionDeliveryForOrderTypeID.Length > 0) && (iSeparateNoUnionDeliveryForOrderTypeID > 0))
                            {
                                if ((boolConfig("SeparateNoForDelivery") && OrderType == 0) || OrderType == iSeparateNoUnionDeliveryForOrderTypeID)
                                {
                                    whereType = "  ( idtype='" + 0 + "' or idtype='" + iSeparateNoUnionDeliveryForOrderTypeID + "') and ";
                                }
                                else if ((boolConfig("SeparateNoForDineIn") && OrderType == 1))
                                {
                                    whereType = " idtype='" + OrderType + "' and ";
                                }
                                else
                                {
                                    if ((boolConfig("SeparateNoForDineIn") && boolConfig("SeparateNoForDelivery") && OrderType != 0 && OrderType != iSeparateNoUnionDeliveryForOrderTypeID && OrderType != 1))
                                    {
                                        whereType = "  idtype<>'" + 0 + "' and idtype<>'" + iSeparateNoUnionDeliveryForOrderTypeID + "' and idtype<>'" + 1 + "' and ";
                                    }
                                    else if (boolConfig("SeparateNoForDelivery") && OrderType != 0 && OrderType != iSeparateNoUnionDeliveryForOrderTypeID && !boolConfig("SeparateNoForDineIn"))
                                    {
                                        whereType = "  idtype<>'" + 0 + "' and idtype<>'" + iSeparateNoUnionDeliveryForOrderTypeID + "' and ";
                                    }
                                    else if (boolConfig("SeparateNoForDineIn") && OrderType != 1 && !boolConfig("SeparateNoForDelivery"))
                                    {
                                        whereType = "  idtype<>'" + 1 + "' and ";
                                    }
                                }
                            }
                            else
                            {
                                //SeparateNoForDelivery and SeparateNoForDineIn
                                if ((boolConfig("SeparateNoForDelivery") && OrderType == 0) || (boolConfig("SeparateNoForDineIn") && OrderType == 1))
                                {
                                    // As in the query filter above, these conditions exclude each
                                    // other, so at most one assignment takes effect.
                                    whereType = " idtype='" + OrderType + "' and ";
                                }
                                if (boolConfig("SeparateNoForDelivery") && OrderType != 0 && !boolConfig("SeparateNoForDineIn"))
                                {
                                    whereType = "  idtype<>'" + 0 + "' and ";
                                }
                                if (boolConfig("SeparateNoForDineIn") && OrderType != 1 && !boolConfig("SeparateNoForDelivery"))
                                {
                                    whereType = "  idtype<>'" + 1 + "' and ";
                                }
                                if (boolConfig("SeparateNoForDineIn") && boolConfig("SeparateNoForDelivery") && OrderType != 0 && OrderType != 1)
                                {
                                    whereType = "  idtype<>'" + 0 + "' and idtype<>'" + 1 + "' and ";
                                }
                            }
                        }
                        int iNum = 0;
                        // Counts existing reservations of this number within the same type group
                        // for today's business date.
                        sqlstr = "select count(*) as RepeatID " + "  from  getnewid where  " + whereType + " id = " + OrderTodaysID + " and host=" + GetDateStr(NowDate);
                        dbConnect.readfill(dbConnect.Mysqlconn, ref iNum, sqlstr);
                        if (iNum < 1)
                        {
                            // "insert ignore" makes MySQL skip a duplicate-key error instead of
                            // failing the statement.
                            sqlstr = "insert ignore into  getnewid (id,idtype,host) values(" + OrderTodaysID + ",'" + OrderType + "', " + GetDateStr(NowDate) + " )";
                            dbConnect.InsertDB(dbConnect.Mysqlconn, sqlstr, null);
                        }
                        else
                        {
                            String OrderID_String = "";
                            // max(id) under the same filter equals OrderTodaysID itself. If 12 is
                            // already reserved, the order therefore takes 13 and reserves it.
                            sqlstr = "select max(id) as MaxGetNewID " + "  from  getnewid  where   " + whereType + " id = " + OrderTodaysID + "  and host=" + GetDateStr(NowDate);
                            dbConnect.readfill(dbConnect.Mysqlconn, ref OrderID_String, sqlstr);
                            if (OrderID_String != "")
                            {
                                OrderTodaysID = System.Convert.ToInt32(OrderID_String) + 1;
                                sqlstr = "insert ignore into  getnewid (id,idtype,host) values(" + OrderTodaysID + ",'" + OrderType + "', " + GetDateStr(NowDate) + " )";
                                dbConnect.InsertDB(dbConnect.Mysqlconn, sqlstr, null);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // Any failure in the reservation is only logged, and the number computed
                        // so far is still used.
                        GlobalFunctions.TestLog("Func CNN.CreateNewOrder|" + ex.Message + "|" + sqlstr);
                    }
                }
            }
            string isFinishstr;
            if (isFinish)
                isFinishstr = "1";
            else
                isFinishstr = "0";
            // Stores the gratuity as a percentage of subtotal plus delivery charge. For example, a
            // gratuity of 3 on a subtotal of 20 with no delivery charge gives 15. The 0.001 guard
            // avoids dividing by zero.
            double preTip = 0;
            if ((psubtotal + pdcharge) > 0.001)
                preTip = (pGratuity * 100) / (psubtotal + pdcharge);

            // Both text values go through EscapeSqlText. taxable is concatenated as the bool's
            // text, True or False. host records this machine's name so the insert check below can
            // tell whose row an id belongs to.
            sqlstr = "insert into  orders (WaiterID,OrderType,customerid,TodaysID,tables,custname,TimStamp,orderdate,subtotal,tax,discount,dcharge,gratuity,numperson,finished,taxable,tipRateBeforePay,host) " + " values (" + serverid + "," + OrderType + "," + cid + "," + OrderTodaysID + ",'" + EscapeSqlText(tablesid) + "','" + EscapeSqlText(GlobalConstants.strCustomerName) + "'," + GetDateStr(ServerDateTime) + "," + GetDateStr(NowDate) + "," + psubtotal + "," + ptax + "," + pDiscount + "," + pdcharge + "," + pGratuity + "," + pnumperson + "," + isFinishstr + "," + taxable + "," + preTip + ",'" + System.Net.Dns.GetHostName() + "')";
            try
            {
                // The value returned by InsertDB is taken as the new order's row id.
                OrderID = dbConnect.InsertDB(dbConnect.Mysqlconn, sqlstr, null);
            }
            catch (Exception ex)
            {
                // The insert may have reached the database despite the exception. After 250 ms the
                // code looks for a row with the same type, TodaysID, timestamp and subtotal, and
                // keeps -1 only if none is found.
                OrderID = -1;
                GlobalFunctions.TestLog("Func CNN.CreateNewOrder|OrderID = -1|" + ex.Message + "|" + sqlstr);
                System.Threading.Thread.Sleep(250);
                string sqlstr1 = "select OrderID from orders where OrderType =" + OrderType + " and  TodaysID=" + OrderTodaysID + " and TimStamp=" + GetDateStr(ServerDateTime) + " and subtotal=" + psubtotal;
                dbConnect.readfill(dbConnect.Mysqlconn, ref OrderID, sqlstr1);
                if (OrderID < 1)
                {
                    GlobalFunctions.TestLog("Func CNN.CreateNewOrder|OrderID <1|" + ex.Message + "|" + sqlstr1);
                    OrderID = -1;
                }
            }
            // With per-type sequences, this updates the getnewid row matching this type and a host
            // value equal to the quoted TodaysID. Failures are only logged.
            if (boolConfig("SeparateNoForEachType"))
            {
                string idsqlstr = "update  getnewid set id= " + OrderID + " where idtype='" + OrderType + "' and host ='" + OrderTodaysID + "'";
                try
                {
                    dbConnect.UpdateDB(dbConnect.Mysqlconn, idsqlstr, null);
                }
                catch (Exception ex)
                {
                    GlobalFunctions.TestLog("Func CNN.CreateNewOrder|" + ex.Message + "|" + idsqlstr);
                }
            }
            // After 200 ms the new row's host is read back. While it is not this machine's name,
            // the same insert is run again, up to 10 times, 200 ms apart. Each repeat creates a
            // new row, and OrderID ends as the last id obtained.
            if (OrderID != -1 && boolConfig("MulitClientCheckInsertRecord"))
            {
                System.Threading.Thread.Sleep(200);
                string hostname = "";
                string hsqlstr = "select host from  orders where orderid=" + OrderID;
                dbConnect.readfill(dbConnect.Mysqlconn, ref hostname, hsqlstr);
                int i = 0;
                while (hostname.Trim() != System.Net.Dns.GetHostName().Trim() && i < 10)
                {
                    try
                    {
                        OrderID = dbConnect.InsertDB(dbConnect.Mysqlconn, sqlstr, null);
                    }
                    catch
                    {
                        OrderID = -1;
                    }
                    System.Threading.Thread.Sleep(200);
                    hostname = "";
                    hsqlstr = "select host from  orders where orderid=" + OrderID;
                    dbConnect.readfill(dbConnect.Mysqlconn, ref hostname, hsqlstr);
                    i++;
                }
            }
            // FristTime gets the same server timestamp as TimStamp.
            if (OrderID != -1)
            {
                sqlstr = "update  orders set FristTime= " + GetDateStr(ServerDateTime) + " where orderid=" + OrderID;
                try
                {
                    dbConnect.UpdateDB(dbConnect.Mysqlconn, sqlstr, null);
                }
                catch (Exception ex)
                {
                    GlobalFunctions.TestLog("Func CNN.CreateNewOrder|" + ex.Message + "|" + sqlstr);
                }
            }
            if (OrderID == -1)
                OrderTodaysID = 0;
            // Only order types 1 and 4 with a non-empty table id are linked to their table in
            // orderntable, with status 0.
            if (tablesid != string.Empty && (OrderType == 1 || OrderType == 4) && OrderID != -1)
            {
                sqlstr = "insert into orderntable(OrderID,tbID, status) values(" + OrderID + ",'" + EscapeSqlText(tablesid) + "',0)";
                dbConnect.InsertDB(dbConnect.Mysqlconn, sqlstr, null);
            }

            dbConnect.Mysqlconn.Close();
            dbConnect.Mysqlconn.Dispose();
            dbConnect = null;
            return OrderTodaysID;
        }
        /// <summary>
        /// Turns null into an empty string. Otherwise it uses MySqlHelper.EscapeString to escape
        /// quotes and backslashes, so the value can sit inside a single-quoted SQL literal.
        /// </summary>
        private static string EscapeSqlText(string value)
        {
            if (value == null)
                return string.Empty;
            return MySql.Data.MySqlClient.MySqlHelper.EscapeString(value);
        }
        /// <summary>
        /// Inserts one payment for an order and returns the new invoice id, or -1 when the insert
        /// throws, in which case the SQL is logged. Cashierid comes from the CashierID setting and
        /// CashierWaiterId from GlobalConstants.CurrentCashierID. The amounts are written with
        /// ToString in the current culture.
        /// </summary>
        public static int createinvoice(double paymentamount, double tipamount, int paymenttype, int OrderID)
        {
            MyDBC dbConnect = new MyDBC();
            int InvoiceID = 0;
            DateTime ServerTime = MainLib.GetServerDateTime();
            string sqlstr = "";
            sqlstr = "insert   into invoice  (paytime,OrderID,amount,Tip,Cashierid,paymenttype,CashierWaiterId,host) values (" + GetDateStr(ServerTime) + "," + OrderID + "," + paymentamount.ToString() + "," + tipamount.ToString() + "," + config("CashierID") + "," + paymenttype + "," + GlobalConstants.CurrentCashierID + ",'" + System.Net.Dns.GetHostName() + "')";
            try
            {
                //record invoice
                InvoiceID = dbConnect.InsertDB(dbConnect.Mysqlconn, sqlstr, null);

            }
            catch
            {
                GlobalFunctions.TestLog(sqlstr);
                InvoiceID = -1;
            }
            // This uses the same host read-back as CreateNewOrder, but allows up to 20 repeats,
            // 150 ms apart. Each repeat inserts another invoice row.
            if (InvoiceID != -1 && boolConfig("MulitClientCheckInsertRecord"))
            {
                System.Threading.Thread.Sleep(150);
                string hostname = "";
                string hsqlstr = "select host from invoice  where invoiceid=" + InvoiceID;
                dbConnect.readfill(dbConnect.Mysqlconn, ref hostname, hsqlstr);
                int i = 0;
                while (hostname.Trim() != System.Net.Dns.GetHostName().Trim() && i < 20)
                {
                    try
                    {
                        InvoiceID = dbConnect.InsertDB(dbConnect.Mysqlconn, sqlstr, null);
                    }
                    catch
                    {
                        InvoiceID = -1;
                    }
                    System.Threading.Thread.Sleep(150);
                    hostname = "";
                    hsqlstr = "select host from invoice  where invoiceid=" + InvoiceID;
                    dbConnect.readfill(dbConnect.Mysqlconn, ref hostname, hsqlstr);
                    i++;
                }
            }

            dbConnect.Mysqlconn.Close();
            dbConnect.Mysqlconn.Dispose();
            dbConnect = null;
            // SureInvoice runs only after the connection has been released, and it receives the
            // insert SQL along with the ids.
            if (InvoiceID != -1)
                SureInvoice(OrderID, InvoiceID, sqlstr);

            return InvoiceID;
        }
        /// <summary>
        /// Same as the other overload, but the insert names the invoiceID explicitly. The parameter
        /// is then overwritten by InsertDB's return value, and a failed insert returns -1 without
        /// logging.
        /// </summary>
        public static int createinvoice(double paymentamount, double tipamount, int paymenttype, int OrderID, int InvoiceID)
        {
            MyDBC dbConnect = new MyDBC();
            DateTime ServerTime = MainLib.GetServerDateTime();
            string sqlstr = "";
            sqlstr = "insert into invoice  (paytime,invoiceID,OrderID,amount,Tip,Cashierid,paymenttype,CashierWaiterId,host) values (" + GetDateStr(ServerTime) + "," + InvoiceID + "," + OrderID + "," + paymentamount.ToString() + "," + tipamount.ToString() + "," + config("CashierID") + "," + paymenttype + "," + GlobalConstants.CurrentCashierID + ",'" + System.Net.Dns.GetHostName() + "')";
            try
            {
                InvoiceID = dbConnect.InsertDB(dbConnect.Mysqlconn, sqlstr, null);
            }
            catch
            {
                InvoiceID = -1;
            }
            if (InvoiceID != -1 && boolConfig("MulitClientCheckInsertRecord"))
            {
                System.Threading.Thread.Sleep(150);
                string hostname = "";
                string hsqlstr = "select host from invoice  where invoiceid=" + InvoiceID;
                dbConnect.readfill(dbConnect.Mysqlconn, ref hostname, hsqlstr);
                int i = 0;
                while (hostname.Trim() != System.Net.Dns.GetHostName().Trim() && i < 20)
                {
                    try
                    {
                        InvoiceID = dbConnect.InsertDB(dbConnect.Mysqlconn, sqlstr, null);
                    }
                    catch
                    {
                        InvoiceID = -1;
                    }
                    System.Threading.Thread.Sleep(150);
                    hostname = "";
                    hsqlstr = "select host from invoice  where invoiceid=" + InvoiceID;
                    dbConnect.readfill(dbConnect.Mysqlconn, ref hostname, hsqlstr);
                    i++;
                }
            }
            dbConnect.Mysqlconn.Close();
            dbConnect.Mysqlconn.Dispose();
            dbConnect = null;
            if (InvoiceID != -1)
                SureInvoice(OrderID, InvoiceID, sqlstr);

            return InvoiceID;
        }
        /// <summary>
        /// Applies the StartNoEveryday floor. With the setting at 100, a candidate of 5 becomes 100
        /// and a candidate of 150 stays 150. A setting of 0 or less leaves the candidate unchanged.
        /// </summary>
        private static int setTodaysID(int TodaysID)
        {
            int StarteNumber = intConfig("StartNoEveryday");
            if (StarteNumber > 0)
            {
                if (StarteNumber > TodaysID)
                {
                    TodaysID = StarteNumber;
                }
            }
            return TodaysID;

        }
        /// <summary>
        /// Builds a quoted 24-hour SQL literal, for example 2:05 PM gives '... 14:05:00'. All the
        /// queries above compare and store time through this format.
        /// </summary>
        public static string GetDateStr(DateTime DateTime)
        {
            string DateStr = "'" + string.Format("{0:yyyy-MM-dd HH:mm:ss}", DateTime) + "'";
            return DateStr;
        }
        /// <summary>
        /// Produces an unquoted 12-hour text for display. The AM/PM marker follows the current
        /// culture.
        /// </summary>
        public static string GetDateTimeStr12(DateTime DateTime)
        {
            string DateStr = string.Format("{0:yyyy-MM-dd hh:mm tt}", DateTime);
            return DateStr;
        }
        /// <summary>
        /// Builds a quoted literal for midnight at the start of the given day.
        /// </summary>
        public static string GetDateStrNoTime(DateTime DateTime)
        {
            string DateStr = "'" + string.Format("{0:yyyy-MM-dd}", DateTime).Trim() + " 00:00:00'";
            return DateStr;
        }


        /// <summary>
        /// Climbs the submenu tree from the dish through parentid until it reaches an entry with a
        /// non-zero MenuCatagoryID, and returns that category's row. For example, dish 15 with
        /// category 0 and parent 7 with category 3 yields category 3. A missing or duplicated
        /// submenu row, a parent of "0", or an entry that is its own parent yields the row with
        /// MenuCatagoryID '0', which must exist or indexing throws.
        /// </summary>
        public static DataRow GetDishMenuCategory(string DishID, DataTable submenu, DataTable menucategory)
        {
            string ParentID = DishID.Trim();
            string OldParentID = string.Empty;
            while (ParentID != "0")
            {
                DataRow[] rows = submenu.Select("submenuid = '" + ParentID + "'");
                if (rows == null || rows.Length != 1)
                {
                    return menucategory.Select("MenuCatagoryID = '0'")[0];
                }
                if (Convert.ToString(rows[0]["MenuCatagoryID"]) != "0")
                {
                    return menucategory.Select("MenuCatagoryID = '" + Convert.ToString(rows[0]["MenuCatagoryID"]) + "'")[0];
                }
                OldParentID = ParentID;
                ParentID = Convert.ToString(rows[0]["parentid"]);
                ParentID = ParentID.Trim();
                if (OldParentID == ParentID)
                {
                    break;
                }
            }
            return menucategory.Select("MenuCatagoryID = '0'")[0];
        }
        /// <summary>
        /// Reads AlsoPrintAlone from the dish's category. Any exception, such as no category '0'
        /// row, gives false. The ref tables are only read, never reassigned.
        /// </summary>
        public static bool GetDishAlsoPrintAlone(string DishID, ref DataTable submenu, ref DataTable menucategory)
        {
            try
            {
                return GetBoolean(GetDishMenuCategory(DishID, submenu, menucategory)["AlsoPrintAlone"]);
            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        /// enLang selects the English or the other name array. Indexing by type id throws for ids
        /// outside the array.
        /// </summary>
        public static string OrdertypeName(int orderTypeID)
        {
            if (CNN.enLang)
                return OrdertypesEn[orderTypeID];
            else
                return OrdertypesCn[orderTypeID];

        }
        /// <summary>
        /// DefaultLanguage "0" gives the ebnt text with every "&amp;" removed, and "1" gives the
        /// cbnt text. Any other value joins both with a space.
        /// </summary>
        public static string Ordertypes(int orderTypeID)
        {
            string OrderTypeStr;
            string OrderLang = config("DefaultLanguage");
            if (OrderLang == "0")
            {
                OrderTypeStr = ebnt[orderTypeID].Replace("&", "");
            }
            else
                if (OrderLang == "1")
                {
                    OrderTypeStr = cbnt[orderTypeID];
                }
                else
                {
                    OrderTypeStr = ebnt[orderTypeID].Replace("&", "") + " " + cbnt[orderTypeID];
                }
            return OrderTypeStr;
        }
        /// <summary>
        /// Loads menudatatable on first use if it is empty. Rows.Find needs the table's primary
        /// key, and the result is true only when NotPrintInPack trims to "1".
        /// </summary>
        public static bool getDishNotPackPrt(string DishID)
        {
            if (menudatatable.Rows.Count == 0) loadSubMenutable();

            DataRow rows = menudatatable.Rows.Find(DishID);
            if (rows == null)
            {
                return false;
            }
            else
            {
                return rows["NotPrintInPack"].ToString().Trim() == "1";
            }
        }
        /// <summary>
        /// Returns two 10-wide pieces for scale items, the rounded quantity with desc and then
        /// price per desc. Any other item gets an empty string.
        /// </summary>
        public static string SetScalePrintString(string desc, double qty, double price)
        {
            String tmpstr = String.Empty;
            if (IsScaleItem(desc))
            {
                tmpstr = Common.Globals.rdstr(Common.Globals.rdm(qty) + desc, 10);
                tmpstr += Common.Globals.rdstr(price.ToString() + "/" + desc, 10);
            }
            return tmpstr;
        }

        /// <summary>
        /// When isThreadOpenCashrawer is set, the drawer is opened on a new thread so the caller
        /// does not wait on the device.
        /// </summary>
        public static void opencashdrawer()
        {
            if (boolConfig("isThreadOpenCashrawer"))
            {
                System.Threading.Thread aomThread;
                aomThread = new System.Threading.Thread(new System.Threading.ThreadStart(opencashdrawer1));
                aomThread.Start();
            }
            else
                opencashdrawer1();
        }
        /// <summary>
        /// Does nothing when no port or no command string is configured.
        /// </summary>
        public static void opencashdrawer1()
        {
            if (cashdrawerport == String.Empty)
            {
                return;

            }
            string CashdrawerString = config("CashdrawerCommandString");
            if (CashdrawerString == String.Empty) { return; }

            // open cash drawer
            #region printer by lpt1
            try
            {
                // An IP address port sends the command string over the network. A port that does
                // not parse, or a send that throws, moves to the local path in the catch.
                System.Net.IPAddress.Parse(cashdrawerport);
                SendPortComm(cashdrawerport, CashdrawerString);
            }
            catch
            {

                int printer;
                string PrinterData = string.Empty;
                // The local path sends the bytes of cashdrawercodes, each converted to a char, not
                // the command string.
                if (cashdrawercodes != null && cashdrawercodes.Length > 0)
                {
                    for (printer = 0; printer <= cashdrawercodes.Length - 1; printer++)
                    {
                        PrinterData += (char)(cashdrawercodes[printer]);
                    }
                }
                string lpt = cashdrawerport.Substring(0, 3).ToLower();
                // COM and LPT ports are written directly through ComHandler. If there are no
                // codes, nothing is sent and no message appears.
                if (lpt == "com" || lpt == "lpt")
                {
                    Common.ComHandler port = new Common.ComHandler();
                    if (PrinterData.Length > 0)
                    {
                        try
                        {
                            port.Port = cashdrawerport;
                            port.Open(false);
                            port.Write(PrinterData);
                            port.Close();
                        }
                        catch
                        {
                            frmShowMess frmwarning = new frmShowMess("Error in Open cashdrawer :" + cashdrawerport, true);
                            frmwarning.ShowDialog();
                            frmwarning.Dispose();
                        }
                    }
                }
                else
                {
                    try
                    {
                        // Any other port is treated as a printer name and receives the bytes
                        // through SendBytesToPrinter.
                        byte[] bytes = Txt2Byte(PrinterData);

                        int dwCount = bytes.Length;

                        SendBytesToPrinter(cashdrawerport, bytes, dwCount);
                        // USBCashdrawerADVControl sends the same bytes a second time after 200 ms.
                        if (boolConfig("USBCashdrawerADVControl"))
                        {
                            System.Threading.Thread.Sleep(200);
                            SendBytesToPrinter(cashdrawerport, bytes, dwCount);

                        }

                    }
                    catch
                    {
                        // If the printer route throws, the port name is tried once more through
                        // ComHandler. A further failure shows a modal error dialog.
                        Common.ComHandler port = new Common.ComHandler();
                        if (PrinterData.Length > 0)
                        {
                            try
                            {
                                port.Port = cashdrawerport;
                                port.Open(false);
                                port.Write(PrinterData);
                                port.Close();
                            }
                            catch
                            {

                                frmShowMess frmwarning = new frmShowMess("Error in Open cashdrawer :" + cashdrawerport, true);
                                frmwarning.ShowDialog();
                                frmwarning.Dispose();
                            }
                        }
                    }

                }
            }
            #endregion
        }
        /// <summary>
        /// Writes the fixed command "P1" to a fixed network printer path through ComHandler. An
        /// error shows a modal dialog.
        /// </summary>
        public static void LableEject()
        {
            Common.ComHandler port = new Common.ComHandler();
            string PrinterData = "P1";
            if (PrinterData.Length > 0)
            {
                try
                {
                    port.Port = "\\\\jalnoto2\\LP2824";
                    port.Open(false);
                    port.Write(PrinterData);
                    port.Close();
                }
                catch
                {
                    frmShowMess frmwarning = new frmShowMess("Error in Open LP2824 :" + cashdrawerport, true);
                    frmwarning.ShowDialog();
                    frmwarning.Dispose();
                }
            }
        }

        /// <summary>
        /// Splits on any character of seperator and parses each piece, so "3,5" with "," gives
        /// {3,5}. An empty input gives a one-element array holding 0. An empty or non-numeric
        /// piece, as in "1,,2", makes int.Parse throw.
        /// </summary>
        public static int[] GetIntFromString(string comString, string seperator)
        {
            string[] s;
            int[] result;

            if (comString == string.Empty)
            {
                result = new int[1];
            }
            else
            {
                s = comString.Split(seperator.ToCharArray());
                result = new int[s.Length - 1 + 1];
                int i;
                for (i = 0; i <= s.Length - 1; i++)
                {
                    result[i] = int.Parse(s[i]);
                }
            }
            return result;
        }

        /// <summary>
        /// For an OrderID of -1 it returns 0 without touching the database. A failed read also
        /// gives 0.
        /// </summary>
        public static int getOrderPayStatus(int OrderID)
        {
            int payflag = 0;
            if (OrderID == -1)
            {
                return payflag;
            }
            MyDBC dbConnect = new MyDBC();
            string sqlstr = "select  PayStatus from  orders  where OrderID= " + OrderID;
            try
            {
                dbConnect.readfill(dbConnect.Mysqlconn, ref payflag, sqlstr);
            }
            catch
            {
                payflag = 0;
            }
            dbConnect.Mysqlconn.Close();
            dbConnect.Mysqlconn.Dispose();
            dbConnect = null;
            return payflag;
        }
        /// <summary>
        /// Returns 1 if any of PayStatus, finished or IsPrintChecked reads true through GetBoolean,
        /// so the order counts as paid, finished or printed. A missing row or any error gives 0.
        /// </summary>
        public static int getOrder3Status(int OrderID)
        {
            int payflag = 0;
            if (OrderID == -1)
            {
                return payflag;
            }
            MyDBC dbConnect = new MyDBC();
            string sqlstr = "select  PayStatus,finished,IsPrintChecked from  orders  where OrderID= " + OrderID;
            try
            {
                DataTable tempdata = new DataTable();
                dbConnect.TableFill(dbConnect.Mysqlconn, sqlstr, ref tempdata);

                if (tempdata.Rows.Count > 0)
                {
                    if (GetBoolean(tempdata.Rows[0]["PayStatus"].ToString()) || GetBoolean(tempdata.Rows[0]["finished"].ToString()) || GetBoolean(tempdata.Rows[0]["IsPrintChecked"].ToString()))
                        payflag = 1;
                }
                else
                    payflag = 0;
            }
            catch
            {
                payflag = 0;
            }
            dbConnect.Mysqlconn.Close();
            dbConnect.Mysqlconn.Dispose();
            dbConnect = null;
            return payflag;
        }
        /// <summary>
        /// Returns 0 for -1 or on a read error, which is the same value as order type 0.
        /// </summary>
        public static int getOrderType(int OrderID)
        {
            int ordertype = 0;
            if (OrderID == -1)
            {
                return ordertype;
            }
            MyDBC dbConnect = new MyDBC();
            string sqlstr = "select  OrderType from  orders  where OrderID= " + OrderID;
            try
            {
                dbConnect.readfill(dbConnect.Mysqlconn, ref ordertype, sqlstr);
            }
            catch
            {
                ordertype = 0;
            }
            dbConnect.Mysqlconn.Close();
            dbConnect.Mysqlconn.Dispose();
            dbConnect = null;
            return ordertype;
        }
        /// <summary>
        /// Returns the raw finished value, with 0 for -1 or on error.
        /// </summary>
        public static int getOrderFinish(int OrderID)
        {
            int payflag = 0;
            if (OrderID == -1)
            {
                return payflag;
            }
            MyDBC dbConnect = new MyDBC();
            string sqlstr = "select  finished from  orders  where OrderID= " + OrderID;
            try
            {
                dbConnect.readfill(dbConnect.Mysqlconn, ref payflag, sqlstr);
            }
            catch
            {
                payflag = 0;
            }
            dbConnect.Mysqlconn.Close();
            dbConnect.Mysqlconn.Dispose();
            dbConnect = null;
            return payflag;
        }

        /// <summary>
        /// unionpay holds order ids wrapped in pipes, so LIKE '%|12|%' matches order 12 but not
        /// 112. Unlike the other lookups, there is no -1 shortcut here.
        /// </summary>
        public static int getUnionPayType(int OrderID)
        {
            MyDBC dbConnect = new MyDBC();
            int payflag = 0;
            string sqlstr = "select  paymenttype from  invoice  where unionpay like '%|" + OrderID + "|%'";
            try
            {

                dbConnect.readfill(dbConnect.Mysqlconn, ref payflag, sqlstr);

            }
            catch
            {
                payflag = 0;
            }
            dbConnect.Mysqlconn.Close();
            dbConnect.Mysqlconn.Dispose();
            dbConnect = null;
            return payflag;
        }
        /// <summary>
        /// Reads paidamount as a double, with 0 for -1 or on error.
        /// </summary>
        public static double getOrderPaidAmount(int OrderID)
        {

            double payflag = 0;
            if (OrderID == -1)
            {
                return payflag;
            }
            MyDBC dbConnect = new MyDBC();
            string sqlstr = "select  paidamount from  orders  where OrderID= " + OrderID;
            try
            {

                dbConnect.readfill(dbConnect.Mysqlconn, ref payflag, sqlstr);

            }
            catch
            {
                payflag = 0;
            }
            dbConnect.Mysqlconn.Close();
            dbConnect.Mysqlconn.Dispose();
            dbConnect = null;
            return payflag;
        }
        /// <summary>
        /// Reads the stored gratuity amount, not the tipRateBeforePay percentage. It returns 0 for
        /// -1 or on error.
        /// </summary>
        public static double getOrderPreTip(int OrderID)
        {

            double tipflag = 0;
            if (OrderID == -1)
            {
                return tipflag;
            }
            MyDBC dbConnect = new MyDBC();
            string sqlstr = "select gratuity from  orders  where OrderID= " + OrderID;
            try
            {

                dbConnect.readfill(dbConnect.Mysqlconn, ref tipflag, sqlstr);

            }
            catch
            {
                tipflag = 0;
            }
            dbConnect.Mysqlconn.Close();
            dbConnect.Mysqlconn.Dispose();
            dbConnect = null;
            return tipflag;
        }
    }
}

/*
 * Saves the order being edited on this form to the database and reports whether the save went
 * through. SaveOrder first works out which waiter to store from several configuration flags. It
 * then either creates a new order through CNN.CreateNewOrder or updates the existing row, handling
 * a refund when the new total is below what was already paid. Next it keeps the order-to-table
 * rows in orderntable in step and rewrites the detail and special-detail rows from the form's
 * tables. The Try_Insert_* helpers then check each table again and write once more where no rows
 * are found. Every exit restores AutoPhone.Enabled and WaiterID, and one MyDBC connection is
 * shared by all queries and closed before each return.
 */
using System;
using System.Net;
using System.Windows.Forms;

namespace NorraRo
{
    public partial class frmSetOrder : System.Windows.Forms.Form
    {
        /// <summary>
        /// Doubles every single quote so the value can sit inside a single-quoted SQL literal, e.g.
        /// O'Neil becomes O''Neil. A null value comes back as null, which the string concatenations
        /// below render as nothing.
        /// </summary>
        private static string SqlQuote(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Returns false when order creation fails, when the supervisor login for a refund is
        /// refused, or when the card refund dialog is cancelled; otherwise it returns true.
        /// isPrintAll and vIsSendAll are only passed on to SaveOrderDetailToDB.
        /// </summary>
        private bool SaveOrder(bool isPrintAll, int vIsSendAll)
        {
            // AutoPhone stays disabled for the whole save, and each return path puts back the
            // state saved here.
            bool atuorccd = this.AutoPhone.Enabled;
            this.AutoPhone.Enabled = false;
            // Reset so that CashReturnAmount only holds a refund worked out by this call on the
            // edit path.
            CashReturnAmount = 0;
            string mystr = "";
            bool IsStoreWaiter = false;

            // With PasswordForNewOrder on, a new order (OrderID -1) that has no waiter yet takes
            // the waiter currently logged in on CNN.
            if (CNN.boolConfig("PasswordForNewOrder") && OrderID == - 1 && WaiterID == - 1 && CNN.WaiterID != - 1)
            {
                WaiterID = CNN.WaiterID;
            }

            // Keeps the waiter as it was before the rules below, so failure exits and the final
            // reset can put it back.
            int tmpWaiterID = WaiterID;
            if (OrderType == 0 && CNN.boolConfig("AutoDeliveryAssign") && WaiterID <= 0)
            {
                WaiterID = CNN.WaiterID;
                IsStoreWaiter = true;
            }

            // When OnlyDineInWaiter is set, any order whose type is not 1 is stored with no waiter
            // (-1).
            if (CNN.boolConfig("OnlyDineInWaiter") && OrderType != 1)
            {//Dine In must wiater
                WaiterID = - 1;
            }
            else
            {
                IsStoreWaiter = true;
            }

            // Without AutoDeliveryAssign, a new type-0 order drops whatever waiter was chosen so
            // far.
            if (!CNN.boolConfig("AutoDeliveryAssign") && OrderType == 0 && WaiterID > - 1 && OrderID == - 1)
            {
                WaiterID = - 1;
            }
            else
            {
                IsStoreWaiter = true;
            }

            // During an edit of an existing order, EditOrderNoChangeWaiter undoes the overrides
            // above by restoring the waiter captured at the start.
            if (CNN.boolConfig("EditOrderNoChangeWaiter") && EditSuatu && OrderID != - 1)
            {
                WaiterID = tmpWaiterID;
            }

            // Outside payment processing, a new order that still has no waiter prompts for a
            // waiter login. WaiterLogin returns the waiter id and the role, and an id of -1 means
            // no login, in which case only a warning is logged and the order is saved with -1.
            if (!pay_process && CNN.boolConfig("PasswordForNewOrder") && OrderID == - 1 && IsStoreWaiter != false && WaiterID == - 1)
            {
                int[] logincheck = new int[2];
                logincheck = LoginLib.WaiterLogin();
                if (logincheck[0] != - 1)
                {
                    CNN.WaiterID = logincheck[0];
                    CNN.WaiterRole = logincheck[1];
                    WaiterID = CNN.WaiterID;
                }
                else
                {
                    GlobalFunctions.WriteWarningLog("Func SaveOrder|Waiter ID Not Set for New Order.");
                }
            }

            // This single connection is used by every query and helper call below and is closed
            // and disposed before each return.
            MyDBC Mydbc = new MyDBC();

            #region Create new order, and other related operations
            // New-order path: CreateNewOrder sets OrderID through ref and returns the day's
            // sequence number, with 0 meaning creation failed. Discount and coupon are passed as
            // one sum, and the taxable flag is the inverse of chkPaytaxable.
            if (OrderID == - 1)
            {
                // Extra test logging runs only when CNN.telinfo contains this string; the same
                // check guards the other TestLog calls below.
                if (CNN.telinfo.IndexOf("5550123456") != - 1)
                    GlobalFunctions.TestLog("Func SaveOrder|OrderID == -1");

                System.Boolean kk = false;
                TodaysID = CNN.CreateNewOrder(ref OrderID, OrderType, TablesID, WaiterID, cid, PayableSum, taxamount, (Discount + CouponAmount), tipAmt, dcharge, numperson, kk,(!chkPaytaxable.Checked));
                if (TodaysID == 0) //create error
                {
                    frmShowMess sg = new frmShowMess("There is many errors when Creating a New Order", true);
                    sg.ShowDialog();
                    sg.Dispose();

                    Mydbc.Mysqlconn.Close();
                    Mydbc.Mysqlconn.Dispose();
                    Mydbc = null;

                    WaiterID = tmpWaiterID;
                    this.AutoPhone.Enabled = atuorccd;
                    GlobalFunctions.TestLog("Func SaveOrder|TodaysID == 0");
                    return false;
                }

                CNN.DelPreholdtable(TablesID);

                if (CNN.boolConfig("PasswordForNewOrder") && IsStoreWaiter != false && WaiterID == - 1)
                {
                    GlobalFunctions.WriteWarningLog("Func SaveOrder|Waiter ID Not Set for New Order:" + OrderID.ToString());
                }
                
                // For order types 1 and 4 with a table, the orderntable row is inserted and then
                // read back until its status is "0". vTryTime starts at 19, which allows one
                // attempt. MulitClientCheckInsertRecord resets it to 0, which allows up to 20
                // attempts with 150 ms pauses. If the first read already returns "0", nothing is
                // inserted.
                if (TablesID != string.Empty && ((OrderType == 1) || (OrderType == 4)) && OrderID != - 1)
                {
                    System.Threading.Thread.Sleep(150);
                    string flagorder = "";
                    string sqlstr = "select status from orderntable  where orderid=" + OrderID;
                    Mydbc.readfill(Mydbc.Mysqlconn, ref flagorder, sqlstr);
                    mystr = "insert into orderntable(OrderID,tbID, status) values(" + OrderID + ",'" + SqlQuote(TablesID) + "',0)";
                    int vTryTime = 19;
                    if (CNN.boolConfig("MulitClientCheckInsertRecord"))
                    {
                        vTryTime = 0;
                    }
                    // Insert errors are only logged. Because the status is read again each time, a
                    // row written by another client also ends the loop.
                    while (flagorder.Trim() != "0" && vTryTime < 20)
                    {
                        try
                        {
                            Mydbc.InsertDB(Mydbc.Mysqlconn, mystr);
                        }
                        catch
                        {
                            GlobalFunctions.TestLog("Func SaveOrder|OrderID = -1");
                        }
                        System.Threading.Thread.Sleep(150);
                        flagorder = "";
                        Mydbc.readfill(Mydbc.Mysqlconn, ref flagorder, sqlstr);
                        vTryTime++;
                    }
                }

                if (TodaysID < 2 && CNN.telinfo.IndexOf("5550123456") != - 1)
                {
                    GlobalFunctions.TestLog("Func SaveOrder|TodaysID:" + TodaysID.ToString());
                }
                if (TablesID.Length > 0)
                    CNN.clearCheckTable();
            }
            else
            {
                // Edit path: the remainder is the displayed total minus the amount already paid.
                // For example, a total of 30 with 40 paid gives a remainder of -10.
                double _paidamount = CNN.getOrderPaidAmount(OrderID);

                double _apyamountremain = Convert.ToDouble(lbconclusion.Text) - _paidamount;

                string ssetpaystatus = "";
                string ssetpaidamount = "";
                // A remainder above 0.001 marks the order unpaid again through a fragment that is
                // added to the orders update below.
                if (_apyamountremain > (double)0.001)
                {
                    ssetpaystatus = ",paystatus = 0 ";
                }
                // An overpayment (a remainder below -0.01 with something already paid) becomes a
                // refund of the negated remainder, 10 in the example above. It needs a supervisor
                // login, and isLogin is cleared before asking. If the login is refused, the
                // connection is closed and the method returns false without saving.
                if (_apyamountremain < (double)- 0.01 && _paidamount > (double)0.01)
                {
                    CashReturnAmount = - _apyamountremain;
                    CNN.isLogin = false;
                    if (LoginLib.SuperLogin())
                    {
                        // PaidAmount is set to the new total so the order's stored paid amount
                        // matches it.
                        ssetpaidamount = ",PaidAmount =   " + lbconclusion.Text + " ";
                        int paymenttype = GlobalFunctions.getOrderPaymentType(OrderID);

                        // For payment type 5 with REPayTag unset, an invoice row with OpTag 1
                        // records the negative remainder. Unless SendAllAutoPay is on, two
                        // cash-return receipts are printed (CashPrintCount 1, then 2), and the
                        // drawer opens if OpenCash is set.
                        if (paymenttype == 5 && !REPayTag)
                        {
                            mystr = "insert into invoice  (orderid,amount,paytime,OpTag,paymenttype,cashierid) values (" + OrderID.ToString() + "," + _apyamountremain + "," + CNN.GetDateStr(MainLib.GetServerDateTime()) + ",1,5," + CNN.config("CashierID") + ")";
                            Mydbc.UpdateDB(Mydbc.Mysqlconn, mystr);

                            if (!CNN.boolConfig("SendAllAutoPay"))
                            {
                                CashPrintCount = 1;
                                this.PrintCashReturnReceipt();

                                CashPrintCount = 2;
                                this.PrintCashReturnReceipt();

                                if (CNN.boolConfig("OpenCash"))
                                {
                                    CNN.opencashdrawer();
                                }
                            }
                        }
                        else if (paymenttype > 0 && paymenttype < 5 && CNN.boolConfig("creditcardpayment"))
                        {
                            // With creditcardpayment on, payment types 1 to 4 hand the positive
                            // refund amount to frmReturn. Cancelling that dialog aborts the save
                            // after the usual cleanup.
                            frmReturn frmrtn = new frmReturn(OrderID, - _apyamountremain);
                            frmrtn.ShowDialog();
                            if (frmrtn.isCancelled)
                            {
                                frmrtn.Dispose();
                                if (Mydbc != null)
                                {
                                    Mydbc.Mysqlconn.Close();
                                    Mydbc.Mysqlconn.Dispose();
                                    Mydbc = null;
                                }

                                WaiterID = tmpWaiterID;
                                this.AutoPhone.Enabled = atuorccd;
                                return false;
                            }
                            frmrtn.Dispose();
                        }
                        else if (paymenttype > 0 && paymenttype < 5 && !CNN.boolConfig("creditcardpayment") && !REPayTag)
                        {
                            // Without creditcardpayment, the refund for types 1 to 4 is written as
                            // an invoice row under the original payment type, and two term-credit
                            // return receipts are printed unless SendAllAutoPay is on.
                            mystr = "insert into invoice  (orderid,amount,paytime,OpTag,paymenttype,cashierid) values (" + OrderID.ToString() + "," + _apyamountremain + "," + CNN.GetDateStr(MainLib.GetServerDateTime()) + ",1," + paymenttype.ToString() + "," + CNN.config("CashierID") + ")";
                            Mydbc.UpdateDB(Mydbc.Mysqlconn, mystr);
                            if (!CNN.boolConfig("SendAllAutoPay"))
                            {
                                CashPrintCount = 1;
                                PrintTermCreditReturnReceipt();
                                CashPrintCount = 2;
                                PrintTermCreditReturnReceipt();
                            }

                        }
                    }
                    else
                    {
                        Mydbc.Mysqlconn.Close();
                        Mydbc.Mysqlconn.Dispose();
                        Mydbc = null;

                        WaiterID = tmpWaiterID;
                        this.AutoPhone.Enabled = atuorccd;
                        return false;
                    }
                    // Cleared after an approved refund, so REPayTag holds back the invoice insert
                    // for only one refund.
                    REPayTag = false;

                }

                // Defaults to 1, so the change-order-type branch below can only be reached when
                // ColorforChangeOrderType is configured and the lookup leaves a value below 1.
                int tmpOrderTypeExist = 1;
                if (CNN.config("ColorforChangeOrderType").Length > 0)
                {
                    mystr = "select OrderType from  orders  where OrderID= " + OrderID + " and OrderType =" + OrderType;
                    Mydbc.readfill(Mydbc.Mysqlconn, ref tmpOrderTypeExist, mystr);
                }

                // In this branch the update also sets OrderStatus=1. If it fails, a Code 354
                // message is shown and saving carries on without the orders update.
                if (tmpOrderTypeExist < 1)
                {
                    try
                    {
                        if (CNN.config("ColorforChangeOrderType").Length > 0)
                        {
                            mystr = "update  orders set OrderStatus=1,OrderType=" + OrderType + ", WaiterID =" + WaiterID.ToString() + ", CustomerID=" + cid.ToString() + ", Tables='" + SqlQuote(TablesID) + "', Subtotal=" + PayableSum.ToString() + ", Tax=" + PayableTax.ToString() + ", numPerson=" + numperson + ",  taxable=" + (!chkPaytaxable.Checked).ToString() + ",Discount=" + Discount.ToString() + ", dcharge=" + dcharge.ToString() + ",tipRateBeforePay =" + _Tip + ",Gratuity=" + dGratuity.ToString() + ssetpaystatus + ssetpaidamount + " where OrderID= " + OrderID;
                        }
                        else
                        {
                            mystr = "update  orders set OrderType=" + OrderType + ", WaiterID =" + WaiterID.ToString() + ", CustomerID=" + cid.ToString() + ", Tables='" + SqlQuote(TablesID) + "', Subtotal=" + PayableSum.ToString() + ", Tax=" + PayableTax.ToString() + ", numPerson=" + numperson + ",  taxable=" + (!chkPaytaxable.Checked).ToString() + ",Discount=" + Discount.ToString() + ", dcharge=" + dcharge.ToString() + ",tipRateBeforePay =" + _Tip + ",Gratuity=" + dGratuity.ToString() + ssetpaystatus + ssetpaidamount + " where OrderID= " + OrderID;
                        }
                        Mydbc.UpdateDB(Mydbc.Mysqlconn, mystr);
                    }
                    catch
                    {
                        string errmessage = "Code 354:Please Update DataBase for Set Change Order Type Status.";
                        frmShowMess sg = new frmShowMess(errmessage);
                        sg.ShowDialog();
                        sg.Dispose();
                    }
                }
                else
                {
                    // Normal update of the order header. The paystatus and PaidAmount fragments
                    // from above are added only when they were set.
                    mystr = "update  orders set OrderType=" + OrderType + ", WaiterID =" + WaiterID.ToString() + ", CustomerID=" + cid.ToString() + ", Tables='" + SqlQuote(TablesID) + "', Subtotal=" + PayableSum.ToString() + ", Tax=" + PayableTax.ToString() + ", numPerson=" + numperson + ",  taxable=" + (!chkPaytaxable.Checked).ToString() + ",Discount=" + Discount.ToString() + ", dcharge=" + dcharge.ToString() + ",tipRateBeforePay =" + _Tip + ",Gratuity=" + dGratuity.ToString() + ssetpaystatus + ssetpaidamount + " where OrderID= " + OrderID;
                    Mydbc.UpdateDB(Mydbc.Mysqlconn, mystr);
                }

                // When a table-bearing order (type 1 or 4) moves to another table, the old link
                // row is deleted and a new one is inserted. Orders of other types lose any link
                // rows for both the old and the current table.
                if (TablesID != string.Empty && (OrderType == 1 || OrderType == 4) && oldTablesID != TablesID)
                {
                    if (oldTablesID != string.Empty)
                    {
                        mystr = "delete from orderntable  where orderid =" + OrderID + " and tbID ='" + SqlQuote(oldTablesID) + "'";
                        Mydbc.UpdateDB(Mydbc.Mysqlconn, mystr);
                    }
                    mystr = "insert into orderntable  (OrderID,tbID, status) values(" + OrderID + ",'" + SqlQuote(TablesID) + "',0)";
                    Mydbc.InsertDB(Mydbc.Mysqlconn, mystr);
                }
                else
                {
                    if (oldTablesID != string.Empty && (OrderType != 1 && OrderType != 4))
                    {
                        mystr = "delete from orderntable   where orderid =" + OrderID + " and tbID ='" + SqlQuote(oldTablesID) + "'";
                        Mydbc.UpdateDB(Mydbc.Mysqlconn, mystr);
                    }
                    if (TablesID != string.Empty && (OrderType != 1 && OrderType != 4))
                    {
                        mystr = "delete from orderntable   where orderid =" + OrderID + " and tbID ='" + SqlQuote(TablesID) + "'";
                        Mydbc.UpdateDB(Mydbc.Mysqlconn, mystr);
                    }
                }
                if (TablesID != string.Empty && (OrderType == 1 || OrderType == 4) && oldnumperson != numperson)
                {
                    // The guest count is rewritten only for table orders whose count changed; the
                    // where clause also filters on tbID.
                    mystr = "update   orders set numperson =" + numperson + "  where orderid =" + OrderID + " and tbID ='" + SqlQuote(TablesID) + "'";
                    Mydbc.UpdateDB(Mydbc.Mysqlconn, mystr);
                }

            }
            #endregion

            if (TodaysID < 2 && CNN.telinfo.IndexOf("5550123456") != - 1)
            {
                GlobalFunctions.TestLog("Func SaveOrder:After Save:Update|TodaysID:" + TodaysID.ToString());
            }
            #region Clear Table if Order Amount = 0
            // An order totalling under 0.01 releases its table, unless PayZeroDineInOrderHoldTable
            // keeps it held.
            if (PayableSum < 0.01 && TablesID != string.Empty && !CNN.boolConfig("PayZeroDineInOrderHoldTable"))
            {
                mystr = "delete from orderntable   where orderid =" + OrderID + " and tbID ='" + SqlQuote(TablesID) + "'";
                Mydbc.UpdateDB(Mydbc.Mysqlconn, mystr);
            }
            #endregion

            #region Does New Customer
            if (CNN.boolConfig("NewCustomerToKitchen"))
            {//New Customer
                // Under NewCustomerToKitchen, CustName stores "1" for a new customer and is
                // emptied otherwise.
                mystr = "update  orders set CustName = '" + (isNewCustomer ? "1" : "") + "' where OrderID= " + OrderID;
                Mydbc.UpdateDB(Mydbc.Mysqlconn, mystr);
            }
            #endregion

            #region Save Other Charge
            if (OrderID != - 1)
            {
                // OtherCharge, and DiscountPerncent when EnableAutoPercentDiscount is on, are
                // written separately from the main header update.
                mystr = "update  orders set OtherCharge = " + OtherCharge.ToString() + "  where OrderID= " + OrderID;
                Mydbc.UpdateDB(Mydbc.Mysqlconn, mystr);

                if (CNN.boolConfig("EnableAutoPercentDiscount"))
                {
                    mystr = "update  orders set DiscountPerncent = " + DiscountPerncent.ToString() + "  where OrderID= " + OrderID;
                    Mydbc.UpdateDB(Mydbc.Mysqlconn, mystr);
                }
            }
            #endregion

            #region Save OrderDetails To DB
            // Detail rows are replaced as a whole: every orderdetails and specialdetails row for
            // the order is deleted, then written again from the form's tables.
            mystr = "delete from  orderdetails  where orderid =" + OrderID;
            Mydbc.UpdateDB(Mydbc.Mysqlconn, mystr);

            mystr = "delete from specialdetails   where oid =" + OrderID;
            Mydbc.UpdateDB(Mydbc.Mysqlconn, mystr);
            if (TodaysID < 2 && CNN.telinfo.IndexOf("5550123456") != - 1)
            {
                GlobalFunctions.TestLog("Func SaveOrder:SaveOrderDetailToDB|SaveSpecialDetailToDB");
            }
            this.SaveOrderDetailToDB(Mydbc, isPrintAll, vIsSendAll);
            this.SaveSpecialDetailToDB(Mydbc);
            #endregion

            #region Try Again To Save
            // Each helper counts the rows for OrderID and writes again only where none are found;
            // the orders row is checked before the detail tables.
            Try_Insert_Order(Mydbc);
            Try_Insert_Details(Mydbc, isPrintAll, vIsSendAll);
            Try_Insert_spDetails(Mydbc);
            #endregion

            #region Does Edited Order and Operater
            if (CNN.boolConfig("EditOrderNoChangeWaiter"))
            {
            }
            else
            {
                // Unless EditOrderNoChangeWaiter is set, the editing operator is recorded. It is
                // the admin when dishes were voided and any manager or boss password setting is
                // on, the current waiter when dishes were voided under RequirePasswordEditorder,
                // and -1 otherwise.
                if (isHasVoidDish == true && (CNN.boolConfig("OnlyManagerEditFinishOrder") || CNN.boolConfig("DeleteDishNeedManagerPassword") || CNN.boolConfig("DeleteDishNeedBossPassword")))
                {
                    CNN.EditOrderOperater(OrderID, CNN.adminID, Mydbc);
                }
                else if (isHasVoidDish == true && CNN.boolConfig("RequirePasswordEditorder"))
                {
                    CNN.EditOrderOperater(OrderID, CNN.WaiterID, Mydbc);
                }
                else
                {
                    CNN.EditOrderOperater(OrderID, - 1, Mydbc);
                }
            }

            #endregion

            #region EmptyDishOrderCleanup
            // An order left with no detail rows is deleted along with its details, unless
            // getOrder3Status returns 1. Errors here are only logged.
            if (OrderDetailDataTable.Rows.Count == 0)
            {
                try
                {
                    if (CNN.getOrder3Status(OrderID) == 1)
                    {//2009-07-05 Systematically protected a order,that have no dishs and status is 1.
                    }
                    else
                    {
                        mystr = "delete from   orders where orderid =" + OrderID;
                        Mydbc.UpdateDB(Mydbc.Mysqlconn, mystr);

                        mystr = "delete from  orderdetails  where orderid =" + OrderID;
                        Mydbc.UpdateDB(Mydbc.Mysqlconn, mystr);

                        mystr = "delete from specialdetails   where oid =" + OrderID;
                        Mydbc.UpdateDB(Mydbc.Mysqlconn, mystr);
                    }
                }
                catch (Exception ex)
                {
                    GlobalFunctions.TestLog("Func SaveOrder|delete empty list:" + ex.Message);
                }
            }
            #endregion

            #region 善后处理
            // The connection is closed before the order list is reloaded; errors from
            // loadOrderTable are logged and swallowed.
            Mydbc.Mysqlconn.Close();
            Mydbc.Mysqlconn.Dispose();
            Mydbc = null;

            if (TodaysID < 2 && CNN.telinfo.IndexOf("5550123456") != - 1)
            {
                GlobalFunctions.TestLog("Func SaveOrder:MainLib.loadOrderTable");
            }
            try
            {
                MainLib.loadOrderTable(OrderID);
            }
            catch (Exception ex)
            {
                GlobalFunctions.TestLog("Func SaveOrder|MainLib.loadOrderTable:" + ex.Message);
            }

            // Cleared so that the next save is not treated as an edit by the
            // EditOrderNoChangeWaiter rule.
            EditSuatu = false;

            // Resets the waiter for the next order: a type-0 order without AutoDeliveryAssign gets
            // -1, and anything else gets the waiter captured at the start. PasswordForNewOrder
            // turns a -1 back into that captured value, which can itself be -1.
            if (OrderType == 0 && !CNN.boolConfig("AutoDeliveryAssign"))
            {
                WaiterID = - 1;
            }
            else
            {
                WaiterID = tmpWaiterID;
            }

            if (CNN.boolConfig("PasswordForNewOrder") && WaiterID == - 1)
            {
                WaiterID = tmpWaiterID;
            }

            this.AutoPhone.Enabled = atuorccd;
            return true;
            #endregion
        }

        /// <summary>
        /// Inserts the orders row directly when none exists for OrderID. Hours before
        /// CNN.iStartHour count as the previous business day: with iStartHour 4, a time of 02:30 on
        /// day D gives orderdate D-1 and a numbering window from D-1 04:00 to D 04:00.
        /// </summary>
        private void Try_Insert_Order(MyDBC Mydbc)
        {
            System.String mystr = "select count(*) from Orders where OrderID= " + OrderID.ToString();
            System.Int32 flagorder = 0;

            Mydbc.readfill(Mydbc.Mysqlconn, ref flagorder, mystr);

            if (flagorder == 0)
            {
                System.Threading.Thread.Sleep(200);
                System.DateTime now = MainLib.GetServerDateTime();
                System.DateTime nowDate;
                nowDate = new DateTime();

                if (now.Hour < CNN.iStartHour)
                {
                    nowDate = now.Date.AddDays(- 1.00).Date;
                }
                else
                {
                    nowDate = now.Date;
                }

                System.Int32 flagorder1 = 0;
                string mystr1 = "";

                // The next number is MAX(TodaysID)+1 within the business-day window, optionally
                // limited to certain order types by the settings below.
                if (now.Hour < CNN.iStartHour)
                {
                    mystr1 = "SELECT MAX(TodaysID)+1 FROM  orders WHERE (TimStamp>=" + CNN.GetDateStr(now.Date.AddDays(- 1.00).AddHours(CNN.iStartHour)) + ") AND (TimStamp<" + CNN.GetDateStr(now.Date.AddDays(0.00).AddHours(CNN.iStartHour)) + ")";
                }
                else
                {
                    mystr1 = "SELECT MAX(TodaysID)+1 FROM  orders WHERE (TimStamp>=" + CNN.GetDateStr(now.Date.AddHours(CNN.iStartHour)) + ") AND (TimStamp<" + CNN.GetDateStr(now.Date.AddDays(1.00).AddHours(CNN.iStartHour)) + ")";
                }

                // SeparateNoForEachType numbers each type on its own. Otherwise type 0 and type 1
                // can each get their own sequence, and the remaining types share one that excludes
                // the separated types. For example, with both settings on, a type-4 order excludes
                // types 0 and 1.
                if (CNN.boolConfig("SeparateNoForEachType"))
                {
                    mystr1 = mystr1 + " and ordertype=" + OrderType;
                }
                else
                {
                    if (CNN.boolConfig("SeparateNoForDelivery") && OrderType == 0 || CNN.boolConfig("SeparateNoForDineIn") && OrderType == 1)
                    {
                        mystr1 = mystr1 + " and ordertype=" + OrderType;
                    }

                    if (CNN.boolConfig("SeparateNoForDelivery") && OrderType != 0 && !CNN.boolConfig("SeparateNoForDineIn"))
                    {
                        mystr1 = mystr1 + " and ordertype<>" + 0;
                    }

                    if (CNN.boolConfig("SeparateNoForDineIn") && OrderType != 1 && !CNN.boolConfig("SeparateNoForDelivery"))
                    {
                        mystr1 = mystr1 + " and ordertype<>" + 1;
                    }

                    if (CNN.boolConfig("SeparateNoForDineIn") && CNN.boolConfig("SeparateNoForDelivery") && OrderType != 0 && OrderType != 1)
                    {
                        mystr1 += " and ordertype<>" + 0 + " and ordertype<>" + 1;
                    }
                }

                try
                {
                    Mydbc.readfill(Mydbc.Mysqlconn, ref flagorder1, mystr1);
                }
                catch
                {
                    // A failed lookup falls back to 1. The line after it keeps the number from
                    // going below the TodaysID returned by CreateNewOrder.
                    flagorder1 = 1;
                }

                if (flagorder1 < TodaysID) flagorder1 = TodaysID;

                System.String orderfinish = "0";

                double tipRate = 0;
                // The tip is stored as a percentage of subtotal plus delivery charge, e.g. a tip
                // of 3 on 25 + 5 gives 10. Sums of 0.001 or less leave the rate at 0 and avoid
                // dividing by zero.
                if (this.PayableSum + this.dcharge > 0.001)
                {
                    tipRate = this.tipAmt * 100 / (this.PayableSum + this.dcharge);
                }


                mystr = "insert into  orders (OrderID,WaiterID,OrderType,customerid,TodaysID,tables,custname,TimStamp,orderdate,subtotal,tax,discount,dcharge,gratuity,numperson,finished,taxable,tipRateBeforePay,host) ";
                // The new row is stored as unfinished ("0") and records this machine's host name.
                // Insert errors are logged together with the statement and are not rethrown.
                mystr = mystr + " values (" + OrderID + "," + WaiterID + "," + OrderType + "," + cid + "," + flagorder1 + ",'" + SqlQuote(TablesID) + "','" + SqlQuote(GlobalConstants.strCustomerName) + "'," + CNN.GetDateStr(now) + "," + CNN.GetDateStr(nowDate) + "," + PayableSum + "," + taxamount + "," + (Discount + CouponAmount) + "," + this.dcharge + "," + this.tipAmt + "," + numperson + "," + orderfinish + "," + (!chkPaytaxable.Checked).ToString() + "," + tipRate + ",'" + SqlQuote(System.Net.Dns.GetHostName()) + "')";

                GlobalFunctions.TestLog("Try Insert Order:" + mystr);
                try
                {
                    Mydbc.UpdateDB(Mydbc.Mysqlconn, mystr);
                }
                catch (Exception ex)
                {
                    GlobalFunctions.TestLog("Update Order Error..." + ex.Message);
                    GlobalFunctions.TestLog("Update Order Error..." + mystr);
                }//End of Try
            }
        }

        /// <summary>
        /// Calls SaveOrderDetailToDB again, after a 200 ms pause, only when the database has no
        /// detail rows for the order but the form's table has some.
        /// </summary>
        private void Try_Insert_Details(MyDBC Mydbc, bool isPrintAll, int vIsSendAll)
        {
            System.String mystr = "select count(*) from orderdetails where OrderID= " + OrderID.ToString();
            System.Int32 flag = 0;
            Mydbc.readfill(Mydbc.Mysqlconn, ref flag, mystr);
            if (flag == 0 && OrderDetailDataTable.Rows.Count > 0)
            {
                System.Threading.Thread.Sleep(200);
                GlobalFunctions.TestLog("Try Insert OrderDetails:" + mystr);
                this.SaveOrderDetailToDB(Mydbc, isPrintAll, vIsSendAll);
            }
        }

        /// <summary>
        /// Same check for special details: SaveSpecialDetailToDB runs again only when the database
        /// has none but SpecialDetailTable has rows.
        /// </summary>
        private void Try_Insert_spDetails(MyDBC Mydbc)
        {
            System.String mystr = "select count(*) from specialdetails where oid= " + OrderID.ToString();
            System.Int32 flag = 0;
            Mydbc.readfill(Mydbc.Mysqlconn, ref flag, mystr);
            if (flag == 0 && SpecialDetailTable.Rows.Count > 0)
            {
                System.Threading.Thread.Sleep(200);
                GlobalFunctions.TestLog("Try Insert SpecialDetails:" + mystr);
                this.SaveSpecialDetailToDB(Mydbc);
            }
        }

        /// <summary>
        /// Sets finished to 1 on each in-memory detail row; nothing is written to the database
        /// here.
        /// </summary>
        private void setOrderDetailDataTableFinish()
        {
            for (int i = 0; i < OrderDetailDataTable.Rows.Count; i++)
            {
                OrderDetailDataTable.Rows[i]["finished"] = 1;
            }
        }
    }
}

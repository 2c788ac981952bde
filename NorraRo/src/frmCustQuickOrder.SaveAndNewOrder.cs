/*
 * Saves the quick-order form's in-memory order to MySQL and resets the form for the next order.
 * SaveOrder creates the order row through CNN.CreateNewOrder or updates the existing one, keeps
 * the orderntable link in step with the table and order type, then deletes every detail and
 * special row of the order and rewrites them from OrderDetailDataTable and SpecialDetailTable.
 * WaiterID is changed by config rules only for the save and restored afterwards. NewOrder and
 * ClearOrder unlock the current order and reset the shared fields and tables, NewOrder also
 * applying waiter and password rules. The GetPrintOrderDetail overloads pick detail rows for
 * printing.
 */
using MySql.Data.MySqlClient;
using System;
using System.Data;
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;
using LanriRo;
using System.Net.Mail;
using System.Drawing.Printing;
using System.Net;
using System.Linq;

namespace NorraRo
{
	public partial class frmCustQuickOrder : System.Windows.Forms.Form
	{
		/// <summary>
		/// Null passes through, and concatenating null gives empty text. Any other value goes
		/// through MySqlHelper.EscapeString so it can sit inside the single-quoted literals the
		/// queries below build.
		/// </summary>
		private static string SqlEscape(string value)
		{
			return value == null ? null : MySqlHelper.EscapeString(value);
		}

		/// <summary>
		/// Returns false only when CreateNewOrder yields TodaysID 0. Every other path returns true.
		/// isPrintAll and vIsSendAll go straight to SaveOrderDetailToDB to decide each row's
		/// finished, issendall and ispaid values.
		/// </summary>
		private bool SaveOrder(bool isPrintAll,int vIsSendAll)
		{
			String sqlwhere;
            string sqlstr = "";
            // The three checks below change WaiterID only for the stored row. They run in
            // sequence, so a later check can undo an earlier one. For example, AutoDeliveryAssign
            // sets the logged-in waiter on an order of type 0, and OnlyDineInWaiter then resets it
            // to -1.
            int wtid = WaiterID;// 做保存用 一会还原
            if (OrderType == 0 && CNN.boolConfig("AutoDeliveryAssign") && WaiterID <= 0)
            {
                WaiterID = CNN.WaiterID;
            }

            if (CNN.boolConfig("OnlyDineInWaiter") && OrderType != 1)
            {
                WaiterID = -1;
            }
            // A new type-0 order without AutoDeliveryAssign is stored with no waiter even if one
            // was picked.
            if (!CNN.boolConfig("AutoDeliveryAssign") && OrderType == 0 && WaiterID > 0 && OrderID == -1)
            {
                WaiterID = -1;
            }

            //新订单
            MyDBC Mydbc = new MyDBC();
            // OrderID -1 marks an order not yet in the database. CreateNewOrder fills OrderID
            // through its ref parameter.
            if (OrderID == -1)
			{
                bool isPaid = false;
                
                // Discount and CouponAmount are passed as one combined discount. The taxable
                // argument is the negation of chkPaytaxable.Checked, the same value the update
                // branch writes.
                TodaysID = CNN.CreateNewOrder(ref OrderID, OrderType, TablesID, WaiterID, cid, PayableSum, taxamount, Discount+CouponAmount, tipAmt, dcharge, numperson, isPaid, !chkPaytaxable.Checked);
                // TodaysID 0 means creation failed. The connection is closed and WaiterID restored
                // before returning, and no detail rows are touched.
                if (TodaysID == 0)
                {
                    frmShowMess tfrmShowMess = new frmShowMess("There is many errors when Creating a New Order", true);
                    tfrmShowMess.ShowDialog();
                    tfrmShowMess.Dispose();
                    Mydbc.Mysqlconn.Close();
                    Mydbc.Mysqlconn.Dispose();
                    Mydbc = null;
                    WaiterID = wtid;
                    return false;
                }

                // Only orders of type 1 that have a table get an orderntable link, inserted with
                // status 0.
                if (TablesID != string.Empty && OrderType == 1)
                {
                    sqlstr = "insert into orderntable(OrderID,tbID, status) values(" + OrderID + ",'" + SqlEscape(TablesID) + "',0)";
                    Mydbc.InsertDB(Mydbc.Mysqlconn, sqlstr);
                }
                CNN.DelPreholdtable(TablesID);
             }//oldone
            else
            {//更新
                double m_opt = CNN.getOrderPaidAmount(OrderID);

                // lbconclusion.Text is parsed as the order total. For example, a total of 25.00
                // with 20.00 already paid leaves 5.00, which is above 0.001, so paystatus is reset
                // to 0. A fully paid order keeps its stored paystatus. pstr2 stays empty.
                double fpaystatus = Convert.ToDouble(lbconclusion.Text) - m_opt;

                string pstr1 = "";
                string pstr2 = "";
                if (fpaystatus > 0.001)
                {
                    pstr1 = ",paystatus = 0 ";
                }

                // C# booleans concatenate as True or False, which MySQL reads as its boolean
                // literals. Tax is written from PayableTax here, while creation passes taxamount.
                sqlwhere = "update  orders set OrderType=" + OrderType + ", WaiterID =" +
                    WaiterID.ToString() + ", CustomerID=" + cid.ToString() +
                    ", Tables='" + SqlEscape(TablesID) + "', Subtotal=" + PayableSum.ToString() +
                    ", Tax=" + PayableTax.ToString() + ", numPerson=" + numperson +
                    ",  taxable=" + (!chkPaytaxable.Checked).ToString() + ",Discount=" + Discount.ToString() +
                    ", dcharge=" + dcharge.ToString() + ",tipRateBeforePay =" + _Tip + ",Gratuity=" + dGratuity + " " + pstr1 + 
					  pstr2 +" where OrderID= " + OrderID;


                Mydbc.UpdateDB(Mydbc.Mysqlconn, sqlwhere);

                //台号
                if (TablesID != string.Empty && OrderType == 1 && oldTablesID != TablesID)
                {
                    // The table changed on an order of type 1: the link to the old table, if any,
                    // is removed and a link to the new one inserted.
                    if (oldTablesID != string.Empty)
                    {
                        sqlstr = "delete from orderntable  where orderid =" + OrderID + " and tbID ='" + SqlEscape(oldTablesID) + "'";
                        Mydbc.UpdateDB(Mydbc.Mysqlconn, sqlstr);
                    }
                    sqlstr = "insert into orderntable(OrderID,tbID, status) values(" + OrderID + ",'" + SqlEscape(TablesID) + "',0)";
                    Mydbc.InsertDB(Mydbc.Mysqlconn, sqlstr);



                }
                else
                {
                    // Any order not of type 1 loses its links to both the old and the current
                    // table, so switching an order away from type 1 releases the table. An order
                    // of type 1 with an unchanged table reaches neither delete.
                    if (oldTablesID != string.Empty && OrderType != 1)
                    {
                        sqlstr = "delete from orderntable  where orderid =" + OrderID + " and tbID ='" + SqlEscape(oldTablesID) + "'";
                        Mydbc.UpdateDB(Mydbc.Mysqlconn, sqlstr);
                    }
                    if (TablesID != string.Empty && OrderType != 1)
                    {
                        sqlstr = "delete from orderntable  where orderid =" + OrderID + " and tbID ='" + SqlEscape(TablesID) + "'";
                        Mydbc.UpdateDB(Mydbc.Mysqlconn, sqlstr);
                    }

                }
                // Runs only when the person count changed on an order of type 1 with a table, and
                // filters on both order ID and table.
                if (TablesID != string.Empty && OrderType == 1 && oldnumperson != numperson)
                {
                    sqlstr = "update  orders set numperson =" + numperson + "  where orderid =" + OrderID + " and tbID ='" + SqlEscape(TablesID) + "'";
                    Mydbc.UpdateDB(Mydbc.Mysqlconn, sqlstr);
                }

            }

            // An order totalling under 0.01 (for example 0.00) with a table releases its table
            // link unless PayZeroDineInOrderHoldTable is set.
            if (PayableSum < 0.01 && TablesID != string.Empty && !CNN.boolConfig("PayZeroDineInOrderHoldTable"))
            {
                sqlstr = "delete from orderntable  where orderid =" + OrderID + " and tbID ='" + SqlEscape(TablesID) + "'"; ;
                Mydbc.UpdateDB(Mydbc.Mysqlconn, sqlstr);
            }
            if (CNN.boolConfig("NewCustomerToKitchen"))
            {
                // CustName holds "1" for a new customer and empty text otherwise.
                sqlstr = "update  orders set CustName = '" + (isNewCustomer ? "1" : "") + "' where OrderID= " + OrderID;
                Mydbc.UpdateDB(Mydbc.Mysqlconn, sqlstr);
            }
            if(OrderID != -1)
            {
                // OtherCharge is in neither the create call nor the main update, so it is written
                // here separately for any order that has a real ID.
                sqlstr = "update  orders set OtherCharge = " + OtherCharge.ToString() + "  where OrderID= " + OrderID;
                Mydbc.UpdateDB(Mydbc.Mysqlconn, sqlstr);
            }


            // Detail rows are rewritten wholesale. Clearing them first keeps the reinsert, which
            // numbers indexs from 1 in table order, from colliding with rows from the previous
            // save.
            sqlstr = "delete from  orderdetails  where orderid =" + OrderID;
			Mydbc.UpdateDB(Mydbc.Mysqlconn,sqlstr);
			sqlstr = "delete from specialdetails   where oid =" + OrderID;
			Mydbc.UpdateDB(Mydbc.Mysqlconn,sqlstr);

			SaveOrderDetailToDB(Mydbc,isPrintAll,vIsSendAll);
			SaveSpecialDetailToDB(Mydbc);

            // The operator is recorded as the admin ID when void dishes exist and a manager config
            // is on. It is the logged-in waiter when only RequirePasswordEditorder applies, and -1
            // otherwise.
            if(isHasVoidDish && (CNN.boolConfig("OnlyManagerEditFinishOrder")||CNN.boolConfig("DeleteDishNeedManagerPassword")))
            {
                CNN.EditOrderOperater(OrderID, CNN.adminID, Mydbc);
            }
            else if (isHasVoidDish && CNN.boolConfig("RequirePasswordEditorder"))
            {
                CNN.EditOrderOperater(OrderID, CNN.WaiterID, Mydbc);
            }
            else
            {
                CNN.EditOrderOperater(OrderID, -1, Mydbc);
            }
            //删除空单必须放到后面才删除 不然有些记录不能插入
            if (OrderDetailDataTable.Rows.Count == 0)
			{
                  
                // An order left with no detail rows is removed with its details, unless
                // getOrder3Status returns 1. Exceptions from these deletes are caught and dropped,
                // so the save still returns true.
                try
                {

                    if (CNN.getOrder3Status(OrderID) != 1)
                    {
                        sqlstr = "delete from  orders where orderid =" + OrderID;
                        Mydbc.UpdateDB(Mydbc.Mysqlconn, sqlstr);
                        sqlstr = "delete from  orderdetails  where orderid =" + OrderID;
                        Mydbc.UpdateDB(Mydbc.Mysqlconn, sqlstr);
                        sqlstr = "delete from specialdetails   where oid =" + OrderID;
                        Mydbc.UpdateDB(Mydbc.Mysqlconn, sqlstr);
                    }

                }
                catch
				{
				}
			}
			
            // SaveOrder owns this connection. The helper methods get it through Mydbc and do not
            // close it, so closing must wait until all writes are done.
            Mydbc.Mysqlconn.Close();
            Mydbc.Mysqlconn.Dispose();
            Mydbc = null;
            // The order is reloaded through MainLib only after the connection is closed.
            MainLib.loadOrderTable(OrderID);
			

			EditSuatu = false;
            // The waiter is restored from wtid, except that an order of type 0 without
            // AutoDeliveryAssign leaves WaiterID at -1.
            if (OrderType == 0 && !CNN.boolConfig("AutoDeliveryAssign"))
            {
                WaiterID = -1;
            }
            else WaiterID = wtid;

            return true;
			
		}

		/// <summary>
		/// Walks OrderDetailDataTable in row order and inserts one orderdetails row per entry, with
		/// indexs 1, 2, 3 and so on. It also writes OrderID, ispaid and issendall back into each
		/// DataRow so the in-memory table matches what was stored.
		/// </summary>
		private void SaveOrderDetailToDB(MyDBC Mydbc,bool isPrintAll,int vIsSendAll)
		{
			// Fixed zero values used where a row's issendall or ispaid flag is cleared.
			int isSendall_false = 0;
            int isPaid_false = 0;
            int indexs=1;
			string sqlstr="";
			DataRow ORowAt;
			bool finished = false;
			double Fee = 0.0;
			string dishID;
			string DateOfPrinttime;
			double dishprice;
			bool taxable;
			bool deleted = false;
			bool freedish = false;
            int printseq = 0;
            int isSendall;
            int isPaid;
            int SplitID;
            int SplitTag;
            // AcceptChanges removes rows in Deleted state and commits pending edits. Reading a
            // Deleted row's fields in the loop would throw.
            OrderDetailDataTable .AcceptChanges ();   
			foreach (DataRow ORow in OrderDetailDataTable.Rows)
			{
				ORowAt = ORow;
				deleted = CNN.GetBoolean(ORowAt["deleted"]);
				ORowAt["OrderID"] = OrderID;
				dishID = SqlEscape(Convert.ToString(ORowAt["DishID"]));
				Fee = Convert.ToDouble(ORowAt["quantity"]);
				double dFee = Convert.ToDouble(ORowAt["Fee"]);
                dishprice = Convert.ToDouble(ORowAt["dishprice"]);
				taxable = CNN.GetBoolean(ORowAt["taxable"]);
				freedish = CNN.GetBoolean(ORowAt["freedish"]);
                // A blank or DBNull SplitID or SplitTag reads as empty text and becomes 0 before
                // conversion.
                string cSplitID = ORowAt["SplitID"].ToString().Trim();
                if (cSplitID.Length == 0) cSplitID = "0";

                string cSplitTag = ORowAt["SplitTag"].ToString().Trim();
                if (cSplitTag.Length == 0) cSplitTag = "0";
                SplitID = Convert.ToInt32(cSplitID);
                SplitTag = Convert.ToInt32(cSplitTag);
                // A printseq that cannot be converted, such as DBNull, falls back to 0.
                try
                {
                    printseq = Convert.ToInt32(ORowAt["printseq"]);
                }
                catch (Exception)
                {
                    printseq = 0;
                     
                }
				// With isPrintAll, finished depends only on print state: never-printed rows become
				// finished and already-printed rows become unfinished.
				if (isPrintAll)
				{
					if (ORowAt["printtime"].Equals(DBNull.Value))
					{
                        // 加菜加餐标记为已经打印过的
                            finished = true;
                    }
					else
					{
						finished = false;
					}
				}
				else
				{
					if (ORowAt["printtime"].Equals(DBNull.Value))  //还没打印过
					{//先处理候菜
						// An unprinted row the user clicked counts as finished only when
						// SelectSend is on. Otherwise its stored finished value is kept.
						if (System.Convert.ToBoolean(ORowAt["clicked"]) == true && SelectSend)
						{
							finished = true;
						}
						else
						{
							finished = CNN.GetBoolean(ORowAt["finished"]);
						}


					}
					//此菜已经打印，则此菜的完成状态不能改变
					else
					{//客户要全部都完成，但是服务员认为没有完成，点击候菜，则候菜生效，即认为此菜完成。但不影响数据的属性。
						// For a printed row a click means unfinished, inverting the unprinted case
						// above.
						if (System.Convert.ToBoolean(ORowAt["clicked"]) == true)
						{
							finished = false;
						}
						else
						{
							finished = CNN.GetBoolean(ORowAt["finished"]);
						}
					}
				}
				
				// A DBNull IsSendall or IsPaid reads as 0.
				int rowSendall = Convert.ToInt32(ORowAt["IsSendall"] == DBNull.Value ? 0 : ORowAt["IsSendall"]);
				int rowPaid = Convert.ToInt32(ORowAt["IsPaid"] == DBNull.Value ? 0 : ORowAt["IsPaid"]);
				// Unfinished rows always store 0 for both flags. Finished rows keep both stored
				// flags when already paid. When unpaid, vIsSendAll 1 clears issendall and
				// vIsSendAll 2 clears ispaid (already 0). Example: finished, IsPaid 0, IsSendall
				// 1, vIsSendAll 1 stores ispaid 0 and issendall 0.
				if (finished)
				{
                    //已经付的团购订单，不能失主动改为0。
                    if (rowPaid == 0)
                    {
                        if (vIsSendAll == 1)
                        {
                            isPaid = rowPaid;
                            isSendall = isSendall_false;
                        }
                        else if (vIsSendAll == 2)
                        {
                            isPaid = isPaid_false;
                            isSendall = rowSendall;
                        }
                        else
                        {
                            isPaid = rowPaid;
                            isSendall = rowSendall;
                        }
                    }
                    else
                    {
                        isPaid = rowPaid;
                        isSendall = rowSendall;
                    }

					
				}
                else
                {
                    isPaid = 0;
                    isSendall = 0;
                }

                ORowAt["ispaid"] = isPaid;
                ORowAt["issendall"] = isSendall;

                // The two insert forms differ only by the printtime column. GetDateStr output is
                // placed in the SQL as is, with no quotes added here.
                if (!ORowAt["printtime"].Equals(DBNull.Value))
				{
					DateOfPrinttime = CNN.GetDateStr(Convert.ToDateTime(ORowAt["printtime"]));
				
					sqlstr =  "insert into  orderdetails  (indexs,DishID,OrderID,quantity,Fee,dishprice,finished,deleted,printtime,taxable, freedish,printseq, issendall, ispaid,SplitID,SplitTag) values (" 
						+ indexs + ",'" + dishID  + "'," + OrderID + "," + Fee
						+ "," + dFee.ToString()
						+ "," + dishprice.ToString() + "," + finished
						+ "," + deleted + ", " +DateOfPrinttime +"," +taxable + "," + freedish + ","+ printseq +","+ isSendall +"," +isPaid +"," 
                        +SplitID +"," +SplitTag+ ")";
				}
				else
				{
					sqlstr =  "insert into  orderdetails  (indexs,DishID,OrderID,quantity,Fee,dishprice,finished,deleted,taxable, freedish,printseq, issendall, ispaid,SplitID,SplitTag) values (" 
						+ indexs + ",'" + dishID  + "'," + OrderID + "," + Fee
						+ "," + dFee.ToString()
						+ "," + dishprice.ToString() + "," + finished + ","
						+ deleted + "," + taxable + "," + freedish + "," + printseq + "," + isSendall + "," + isPaid+","
                        + SplitID + "," + SplitTag+ ")";
				}
				// If an insert fails, this dish's detail row and the order's invoice, table log,
				// cashier and suborder rows are deleted, and then this dish's insert is tried once
				// more. Any failure of that retry is not caught here.
				try
				{
					Mydbc.InsertDB(Mydbc.Mysqlconn,sqlstr);
				}
				catch
				{
					sqlstr =  "delete FROM  orderdetails  where OrderID = " + OrderID + " and indexs = " + indexs;
					Mydbc.UpdateDB(Mydbc.Mysqlconn,sqlstr);

                    sqlstr = "delete FROM invoice  where OrderID = " + OrderID;
                    Mydbc.UpdateDB(Mydbc.Mysqlconn, sqlstr);

                    sqlstr = "delete FROM tablesettinglog where OrderID = " + OrderID;
                    Mydbc.UpdateDB(Mydbc.Mysqlconn, sqlstr);

                    sqlstr = "delete FROM cashieropeninfo where OrderID = " + OrderID;
                    Mydbc.UpdateDB(Mydbc.Mysqlconn, sqlstr);

                    sqlstr = "delete FROM suborders where OrderID = " + OrderID;
                    Mydbc.UpdateDB(Mydbc.Mysqlconn, sqlstr);
                    sqlstr =  "SELECT * FROM  credittransinfomps where InvoiceID in (SELECT InvoiceID FROM invoice  WHERE OrderID = " +OrderID+");"  ;
                    Mydbc.UpdateDB(Mydbc.Mysqlconn, sqlstr);
                    if (!ORowAt["printtime"].Equals(DBNull.Value))
					{
						DateOfPrinttime = CNN.GetDateStr(Convert.ToDateTime(ORowAt["printtime"]));

                        sqlstr = "insert into  orderdetails  (indexs,DishID,OrderID,quantity,Fee,dishprice,finished,deleted,printtime,taxable, freedish,printseq, issendall, ispaid,SplitID,SplitTag) values (" 
							+ indexs + ",'" + dishID  + "'," + OrderID + "," + Fee
							+ "," + dFee.ToString()
							+ "," + dishprice.ToString() + "," + finished
							+ "," + deleted + ", " +DateOfPrinttime +"," +taxable + "," + freedish + ","+ printseq +","+ isSendall +"," + isPaid +"," 
                            + SplitID + "," + SplitTag + ")";
					}
					else
					{

	

						sqlstr =  "insert into  orderdetails  (indexs,DishID,OrderID,quantity,Fee,dishprice,finished,deleted,taxable, freedish,printseq, issendall, ispaid,SplitID,SplitTag) values (" 
							+ indexs + ",'" + dishID  + "'," + OrderID + "," + Fee
							+ "," + dFee.ToString()
							+ "," + dishprice.ToString() + "," + finished + ","
							+ deleted + "," + taxable + "," + freedish +"," + printseq + "," + isSendall + "," + isPaid+","
                            +SplitID +"," +SplitTag +")";
						}


					Mydbc.UpdateDB(Mydbc.Mysqlconn,sqlstr);
                    
				}
				// indexs advances for every row, including rows whose deleted column is true, so
				// it always matches the row's position in the table.
				indexs = indexs + 1;
			}

		}

		/// <summary>
		/// Inserts one specialdetails row per SpecialDetailTable entry under the current OrderID
		/// and writes oid back into each row. SaveOrder calls it after the old rows are deleted.
		/// </summary>
		private void SaveSpecialDetailToDB(MyDBC Mydbc)
		{
			String sqlstr="";
			DataRow DRow;
			int DishIDindex = 0;
			int specialid = 0;
			int methodid = 0;
			double subfee =0.0;
            int item;
            int addid;
			// AcceptChanges runs for the same reason as in SaveOrderDetailToDB: it drops Deleted
			// rows before the loop reads fields.
			SpecialDetailTable.AcceptChanges();
			foreach(DataRow ORow in SpecialDetailTable.Rows)

			{
				DRow = ORow;
				DRow["oid"] = OrderID;
				DishIDindex = Convert.ToInt32(DRow["DishIDindex"]);
				specialid = Convert.ToInt32(DRow["specialid"]);
				methodid = Convert.ToInt32(DRow["methodid"]);
				subfee = Convert.ToDouble(DRow["subfee"]);
                item = Convert.ToInt32(DRow["item"]);
                addid = 1;
                // With SpecialSeqByOperate, the row's own addid is used. If it cannot be
                // converted, the form-level spseq counter is advanced and used instead: spseq 4
                // gives 5, and the next such row gets 6. Without that config the sequence comes
                // from CNN.GetSpecailSeq for the special.
                if (CNN.boolConfig("SpecialSeqByOperate"))
                {
                    try
                    {
                        addid = Convert.ToInt32(DRow["addid"]);
                    }
                    catch
                    {
                        spseq = spseq + 1;
                        addid = spseq;
                    }
                }
                else
                {
                    addid = CNN.GetSpecailSeq(specialid);
                }


				// DishIDindex is written as a quoted string literal, while the other values are
				// bare numbers.
				sqlstr = "insert into specialdetails  (oid,DishIDindex,specialid,methodid,subfee, item ,addid) values ("
					+ OrderID + ",'" + DishIDindex + "'," + specialid + "," + methodid + "," + subfee.ToString()
					+ "," + item + "," + addid + " )";

                Mydbc.UpdateDB(Mydbc.Mysqlconn, sqlstr);

            }
		}

		private void btNewOrder_Click(object sender, System.EventArgs e)
		{
			NewOrder();
		}

		/// <summary>
		/// Unlocks any saved order and empties the detail and special tables and totals. It then
		/// chooses the waiter from the password and login configs, resets customer, table and label
		/// state, and rebuilds the menu, list and section views. OrderID is set to -1, so the next
		/// SaveOrder creates a new order.
		/// </summary>
		public void NewOrder()
		{
            if (!(OrderID == -1))
                GlobalFunctions.UnLockOrder(OrderID);
			OrderDetailDataTable.Clear();
			OrderDetailDataTable.AcceptChanges();
			SpecialDetailTable.Clear();
			SpecialDetailTable.AcceptChanges();
			Discount = 0.0;
			PayableSum = 0.0;
			taxamount = 0.0;
			splitMode = "";
			isHomeCreditPay = false;
			isHomeCashPay = false;
			SwipeWait = false;
			tipAmt = 0.0;
            OtherCharge = 0.0;
            isAnyCombo = false;

            lbWaiter.Text = CNN.getWaiterName(WaiterID);
			// No password is needed only when all three hold: PasswordForNewOrder is off; for type
			// 1, neither DineInNeedPassword nor SelectTableNeedPassword is on; and
			// OnlyDeliveryNoNeedPassword is off or the type is 0. Example: type 1 with
			// DineInNeedPassword on gives false, so the logged-in waiter is taken.
			bool noPasswordNeeded = !CNN.boolConfig("PasswordForNewOrder")
				&& ((!CNN.boolConfig("DineInNeedPassword") && !CNN.boolConfig("SelectTableNeedPassword")) || OrderType != 1)
				&& (!CNN.boolConfig("OnlyDeliveryNoNeedPassword") || OrderType == 0);
			if (!noPasswordNeeded)
			{
				WaiterID = CNN.WaiterID;
				lbWaiter.Text = CNN.getWaiterName(WaiterID);
			}
            else if(!CNN.boolConfig("MainMenuWaiterLogin"))
            {
                // No password was needed and MainMenuWaiterLogin is off, so the order starts with
                // no waiter.
                WaiterID = -1;
                lbWaiter.Text = "";
            }
            
            // These later checks override the waiter chosen above.
            if(OrderType == 0 && !CNN.boolConfig("AutoDeliveryAssign"))
            {
                WaiterID = -1;
                lbWaiter.Text = "";
            }
            if (CNN.boolConfig("NewOrderNoWaiter")&& OrderType != 1)
            {
                WaiterID = -1;
                lbWaiter.Text = "";
            }

            // For type 1 under WaiterManagerOnwerOrderForDineInNewEditPay, a login is demanded
            // when the waiter is unset or not the logged-in one. reti[0] is read as the waiter ID
            // and reti[1] as the role.
            if ( OrderType == 1 && CNN.boolConfig("WaiterManagerOnwerOrderForDineInNewEditPay")   &&  (WaiterID != CNN.WaiterID || WaiterID == -1))
            {
                 int[] reti = new int[2];
                 reti = LoginLib.WaiterLogin();
                 // Cancelling the login clears OrderID and returns here, leaving everything else
                 // from the customer fields onward as it was.
                 if (reti[1] == -1 || reti[0] == -1)
                 {
                     OrderID = -1;
                     return;
                 }
                // With EditOrderNoChangeWaiter and a waiter already set, the login only gates
                // access. Otherwise the login becomes the global CNN waiter and role as well as
                // this order's waiter.
                if (CNN.boolConfig("EditOrderNoChangeWaiter") && WaiterID != -1)
                {
                }
                else
                {
                    CNN.WaiterID = reti[0];
                    CNN.WaiterRole = reti[1];
                    WaiterID = CNN.WaiterID;
                    lbWaiter.Text = CNN.getWaiterName(WaiterID);
                }
            }

			cid = -1;
			chkPaytaxable.Checked = false;
			_Tip = 0.0;
			dGratuity = 0.0;
			dcharge = 0.0;
            inputdcharge = 0.0;
            boolIndchar = false;
			OrderID = -1;
			TodaysID = 0;
            if (CNN.boolConfig("PreTodaysID"))
            {
                // PreTodaysID is fetched per host name and order type and shown in the order-type
                // label further down.
                CNN.PreTodaysID = CNN.getPreTodaysID(Dns.GetHostName(), OrderType);
            }

            CouponAmount = 0;
            CouponList.Clear();
            CurrentCouponAmount = 0;
			PayableTax = 0;
			// The table's pre-hold is released. TablesID itself is cleared only when
			// CustOrderTableID is empty, so a configured fixed table stays assigned.
			if (TablesID != String.Empty)
			{
				CNN.DelPreholdtable(TablesID);
				if (CNN.config("CustOrderTableID") == "")
				{
					TablesID = String.Empty;
				}
			}
			isHasVoidDish = false;
			oldTablesID = String.Empty;
			// numperson and oldnumperson both start at 1, so SaveOrder sees no person-count change
			// until the user edits it.
			numperson = 1;
			oldnumperson = 1;
			EditSuatu = false;
			isNewOrder = true;
			bnUp.Enabled = false;
			bndn.Enabled = false;
            if (!CNN.boolConfig("MenuMultiSelect")) MultiSelect = false;
            isPayOrder = false;

            cphone = "";
            cname = "";
            ccity = "";
            caddr = "";
            czip = "";
            cnote = "";
            cnote2 = "";
            DeliveryAddr = "";



			dchargeamount = 0;
           // The label text is taken from the English or Chinese order-type array indexed by
           // OrderType.
           lbOrderType.Text = CNN.enLang ? CNN.OrdertypesEn[OrderType] : CNN.OrdertypesCn[OrderType];
            if (CNN.config("CustOrderTableID")!="" && OrderType ==1)
            {
                lbOrderType.Text =  lbOrderType.Text + "(" + CNN.config("CustOrderTableID") +")";
            }
            if (CNN.boolConfig("PreTodaysID"))
            {
                lbOrderType.Text = lbOrderType.Text + "#" + CNN.PreTodaysID.ToString().Trim();
            }
			lbinfo.Text = CNN.funcLang("Customer Info");
			lbinfo.Font = OperateBtFont;
			pictCustomer.Visible = !CNN.enLang;
            subOrderSplitTag = 0;
            subOrderSplitID = 0;
            MainLoadPhone = false;
			
			palSpecialList.Visible = false;
			CurrentCataID = 0;
			showMenu();
			ShowList();
			ShowSection();
		}


        /// <summary>
        /// Does the same reset as NewOrder without any password or login step. It always clears
        /// WaiterID, and clears CNN.WaiterID too under WaiterEditDineInOrderNoNeedPassword. It
        /// skips PreTodaysID and leaves the order-type label blank.
        /// </summary>
        public void ClearOrder()
        {
            if (!(OrderID == -1))
                GlobalFunctions.UnLockOrder(OrderID);
            OrderDetailDataTable.Clear();
            OrderDetailDataTable.AcceptChanges();
            SpecialDetailTable.Clear();
            SpecialDetailTable.AcceptChanges();
            Discount = 0.0;
            PayableSum = 0.0;
            taxamount = 0.0;
            splitMode = "";
            isHomeCreditPay = false;
            isHomeCashPay = false;
            SwipeWait = false;
            tipAmt = 0.0;
            OtherCharge = 0.0;
            isAnyCombo = false;

            WaiterID = -1;
            if (CNN.boolConfig("WaiterEditDineInOrderNoNeedPassword")) CNN.WaiterID = -1;
            lbWaiter.Text = "";


            cid = -1;
            chkPaytaxable.Checked = false;
            _Tip = 0.0;
            dGratuity = 0.0;
            dcharge = 0.0;
            inputdcharge = 0.0;
            boolIndchar = false;
            OrderID = -1;
            TodaysID = 0;

            CouponAmount = 0;
            CouponList.Clear();
            CurrentCouponAmount = 0;
            PayableTax = 0;
            if (TablesID != String.Empty)
            {
                CNN.DelPreholdtable(TablesID);
                if (CNN.config("CustOrderTableID") == "")
                {
                    TablesID = String.Empty;
                }
            }
            isHasVoidDish = false;
            oldTablesID = String.Empty;
            numperson = 1;
            oldnumperson = 1;
            EditSuatu = false;
            isNewOrder = true;
            bnUp.Enabled = false;
            bndn.Enabled = false;
            if (!CNN.boolConfig("MenuMultiSelect")) MultiSelect = false;
            isPayOrder = false;
         
            cphone = "";
            cname = "";
            ccity = "";
            caddr = "";
            czip = "";
            cnote = "";
            cnote2 = "";
            DeliveryAddr = "";

            dchargeamount = 0;
            lbOrderType.Text = CNN.enLang ? CNN.OrdertypesEn[OrderType] : CNN.OrdertypesCn[OrderType];
            if (CNN.config("CustOrderTableID") != "" && OrderType == 1)
            {
                lbOrderType.Text = lbOrderType.Text + "(" + CNN.config("CustOrderTableID") + ")";
            }
            lbinfo.Text = CNN.funcLang("Customer Info");
            lbinfo.Font = OperateBtFont;
            pictCustomer.Visible = !CNN.enLang;
            subOrderSplitTag = 0;
            subOrderSplitID = 0;
            // This overwrites the label text built just above, so ClearOrder always shows an empty
            // order type.
            lbOrderType.Text = "";
            
            MainLoadPhone = false;
            palSpecialList.Visible = false;
            CurrentCataID = 0;
            // Repaints the form before the menu, list and section views are rebuilt.
            this.Update();
            showMenu();
            ShowList();
            ShowSection();
        }

        /// <summary>
        /// The filter is "true" or "true and clicked", so isclicked false returns every row. Rows
        /// are sorted by printseq then indexs only when both CNN print-sequence flags are set.
        /// Otherwise they come in DataTable.Select's default order.
        /// </summary>
        public DataRow[] GetPrintOrderDetail( Boolean isclicked)
        {
            String expr ;
            if (isclicked)
                expr = " and clicked";
            else
                expr = "";

            DataRow[] foundRows;
 
            if (CNN.blnPrintSeq && CNN.blnHasPrintSeq)
            {
                foundRows = OrderDetailDataTable.Select("true " + expr, "printseq,indexs");
            }
            else
            {
                foundRows = OrderDetailDataTable.Select("true "+ expr);
            }
            return foundRows;
        }

        /// <summary>
        /// Returns only rows whose finished column is 0, using the same ordering rule as the
        /// overload above.
        /// </summary>
        public DataRow[] GetPrintOrderDetail()
        {
            String expr;
                expr = " and finished = 0";

            DataRow[] foundRows;

            if (CNN.blnPrintSeq && CNN.blnHasPrintSeq)
            {
                foundRows = OrderDetailDataTable.Select("true " + expr, "printseq,indexs");
            }
            else
            {
                foundRows = OrderDetailDataTable.Select("true " + expr);
            }
            return foundRows;
        }

    }
}

/*
 * Saves the customer-order screen's in-memory order to the database and resets the screen for the
 * next order. SaveOrder creates or updates the orders row and keeps the order's orderntable link
 * in step with the table and order type. It then deletes the order's detail and special rows and
 * re-inserts them from OrderDetailDataTable and SpecialDetailTable through SaveOrderDetailToDB and
 * SaveSpecialDetailToDB, all on one shared MyDBC connection. NewOrder and ClearOrder unlock the
 * current order and reset the form's amounts, customer data and labels, differing mainly in how
 * they choose the waiter. The GetPrintOrderDetail overloads and updatePrintSeqInformation select
 * detail rows for printing and order them by a print sequence built from menu categories and
 * parent dishes.
 */
using System;
using System.Net;
using System.Windows.Forms;
using System.Data;
using System.Drawing;
using LanriRo;
using System.Data.Common;
using System.Web;
using ThoughtWorks.QRCode.Codec;
using System.Drawing.Imaging;
using WebKit;


namespace NorraRo {
	public partial class frmCustOrder : Form {

		/// <summary>
		/// Doubles each single quote so the value can sit inside a quoted SQL literal, and turns
		/// null into an empty string; for example A'B becomes A''B.
		/// </summary>
		static string EscapeSql (string value) {
			return value == null ? "" : value.Replace ("'", "''");
		}

		/// <summary>
		/// Writes the form's current order to the database and returns false when creating a new
		/// order fails (TodaysID 0), otherwise true. isPrintAll and vIsSendAll are passed through
		/// to SaveOrderDetailToDB, where they decide each row's finished, issendall and ispaid
		/// values. WaiterID is changed by the config rules below for the saved row and then
		/// restored or cleared before either return.
		/// </summary>
		bool SaveOrder (bool isPrintAll, int vIsSendAll) {
			string strSQLCmd = "";


			// Kept so the waiter can be put back after the config rules rewrite WaiterID; both the
			// failure return and the final assignment use it.
			int TmpWaiterID=WaiterID;

			// These rules run in order, and a later one can undo an earlier one. With
			// AutoDeliveryAssign on, a type 0 order without a waiter takes the session waiter.
			// OnlyDineInWaiter clears the waiter for every type but 1. With AutoDeliveryAssign
			// off, a new type 0 order is saved with waiter -1 even if one was picked.
			if (OrderType == 0 && CNN.boolConfig ("AutoDeliveryAssign") && WaiterID <= 0) {
				WaiterID = CNN.WaiterID;
			}

			if (CNN.boolConfig ("OnlyDineInWaiter") && OrderType != 1) {
				WaiterID = -1;
			}

			if (CNN.boolConfig ("AutoDeliveryAssign") == false && OrderType == 0 && WaiterID > 0 && OrderID == -1) {
				WaiterID = -1;
			}

			MyDBC Mydbc = new MyDBC ();

			// OrderID -1 marks an order not yet in the database; CreateNewOrder fills OrderID
			// through ref and returns the day's order number.
			if (OrderID == -1) {
				bool isHomeCreditPaytemp = false;

				TodaysID = CNN.CreateNewOrder (ref OrderID, OrderType, TablesID, WaiterID, cid, PayableSum, taxamount, Discount + CouponAmount, tipAmt, dcharge, numperson, isHomeCreditPaytemp, !chkPaytaxable.Checked);

				// The connection is closed and WaiterID restored before returning false, so
				// nothing else is written for a failed create.
				if (TodaysID == 0) { //在可视化界面有提示
					frmShowMess dl = new frmShowMess ("There is many errors when Creating a New Order", true);
					dl.ShowDialog ();
					dl.Dispose ();
					Mydbc.Mysqlconn.Close ();
					Mydbc.Mysqlconn.Dispose ();
					Mydbc = null;

					WaiterID = TmpWaiterID;

					return false;
				}

				// Only a type 1 order with a table gets an orderntable link, with status 0.
				if (TablesID != string.Empty && OrderType == 1) {
					strSQLCmd = "insert into orderntable(OrderID,tbID, status) values(" + OrderID + ",'" + EscapeSql (TablesID) + "',0)";
					Mydbc.InsertDB(Mydbc.Mysqlconn, strSQLCmd,  null);
				}
				// Called with TablesID even when it is empty or the order is not type 1.
				CNN.DelPreholdtable (TablesID);
			}

            else
            {
                //更新基本订单信息到检查已付款是否为全付款
                double dSettled = CNN.getOrderPaidAmount(OrderID);
                double dAmountleft = Convert.ToDouble(lbconclusion.Text) - dSettled;
                //更新基本订单信息
                string sql_paid_add = "";
                string sqlUpdateOrder3  = "";
                if (dAmountleft > 0.001)
                {
                    sql_paid_add = ",paystatus = 0 ";
                }

                // Overwrites the order header from form fields; taxable is stored as the inverse
                // of chkPaytaxable, and sqlUpdateOrder3 is always empty here.
                strSQLCmd = "update  orders set OrderType=" + OrderType + ", WaiterID =" + WaiterID.ToString() + ", CustomerID=" +
                   cid.ToString() + ", Tables='" + EscapeSql(TablesID) + "', Subtotal=" + PayableSum.ToString() + ", Tax=" + PayableTax.ToString() +
                   ", numPerson=" + numperson + ",  taxable=" + (!chkPaytaxable.Checked).ToString() + ",Discount=" +
                   Discount.ToString() + ", dcharge=" + dcharge.ToString() + ",tipRateBeforePay =" + _Tip + ",Gratuity=" + dGratuity + sql_paid_add + sqlUpdateOrder3 + " where OrderID= " + OrderID;

                Mydbc.UpdateDB(Mydbc.Mysqlconn, strSQLCmd, null);

                // When a type 1 order moves to a different table, the link to the old table is
                // removed and one to the new table inserted.
                if (TablesID != string.Empty && OrderType == 1 && oldTablesID != TablesID) //外卖满块看到外卖桌号问题
                {
                    if (oldTablesID != string.Empty)
                    {
                        strSQLCmd = "delete from orderntable  where orderid =" + OrderID + " and tbID ='" + EscapeSql(oldTablesID) + "'";
                        Mydbc.UpdateDB(Mydbc.Mysqlconn, strSQLCmd, null);
                    }

                    strSQLCmd = "insert into orderntable(OrderID,tbID, status) values(" + OrderID + ",'" + EscapeSql(TablesID) + "',0)";

                    Mydbc.InsertDB(Mydbc.Mysqlconn, strSQLCmd, null);
                }
                else
                {
                    // Otherwise an order that is not type 1 loses its links to both the old and
                    // the current table, while a type 1 order on an unchanged table keeps its
                    // link.
                    if (oldTablesID != string.Empty && OrderType != 1)
                    {
                        strSQLCmd = "delete from orderntable  where orderid =" + OrderID + " and tbID ='" + EscapeSql(oldTablesID) + "'";

                        Mydbc.UpdateDB(Mydbc.Mysqlconn, strSQLCmd, null);
                    }

                    if (TablesID != string.Empty && OrderType != 1)
                    {
                        strSQLCmd = "delete from orderntable  where orderid =" + OrderID + " and tbID ='" + EscapeSql(TablesID) + "'";
                        Mydbc.UpdateDB(Mydbc.Mysqlconn, strSQLCmd, null);
                    }

                }

                // Runs only for a type 1 order with a table whose guest count changed since it was
                // loaded.
                if (TablesID != string.Empty && OrderType == 1 && oldnumperson != numperson)
                {

                    strSQLCmd = "update  orders set numperson =" + numperson + "  where orderid =" + OrderID + " and tbID ='" + EscapeSql(TablesID) + "'";
                    Mydbc.UpdateDB(Mydbc.Mysqlconn, strSQLCmd, null);
                }
            }

			// An order whose payable sum is under 0.01 drops its table link unless
			// PayZeroDineInOrderHoldTable is on, for new and existing orders alike.
			if (PayableSum < 0.01 && TablesID != string.Empty && !CNN.boolConfig ("PayZeroDineInOrderHoldTable")) {
				strSQLCmd = "delete from orderntable  where orderid =" + OrderID + " and tbID ='" + EscapeSql (TablesID) +"'";
				Mydbc.UpdateDB(Mydbc.Mysqlconn, strSQLCmd, null);
			}

			if (CNN.boolConfig ("NewCustomerToKitchen")) {
				// With NewCustomerToKitchen, CustName holds "1" for a new customer and an empty
				// string otherwise.
				strSQLCmd = "update  orders set CustName = '" + (isNewCustomer ? "1" : "") + "' where OrderID= " + OrderID;
				Mydbc.UpdateDB(Mydbc.Mysqlconn, strSQLCmd, null);
			}

			// After a successful create OrderID has been filled in, so this runs on both paths.
			if (OrderID != -1) {
				strSQLCmd = "update  orders set OtherCharge = " + OtherCharge.ToString () + "  where OrderID= " + OrderID;
				Mydbc.UpdateDB(Mydbc.Mysqlconn, strSQLCmd, null);
			}

			// All detail and special rows of the order are removed and then rewritten from the
			// in-memory tables. The deletes must come first, because the inserts reuse indexs
			// numbering from 1; without them the order would hold both the old and the new rows.
			strSQLCmd = "delete from  orderdetails  where orderid =" + OrderID;
			Mydbc.UpdateDB(Mydbc.Mysqlconn, strSQLCmd, null);

			strSQLCmd = "delete from specialdetails   where oid =" + OrderID;
			Mydbc.UpdateDB(Mydbc.Mysqlconn, strSQLCmd, null);

            SaveOrderDetailToDB (Mydbc, isPrintAll, vIsSendAll);

            SaveSpecialDetailToDB (Mydbc);


			// Records the editor of the order: the admin ID when a voided dish needs manager
			// approval, the session waiter when a voided dish needs a password, and -1 otherwise.
			if (isHasVoidDish && (CNN.boolConfig ("OnlyManagerEditFinishOrder") || CNN.boolConfig ("DeleteDishNeedManagerPassword"))) {
                CNN.EditOrderOperater(OrderID, CNN.adminID, Mydbc);
			} else if (isHasVoidDish && CNN.boolConfig ("RequirePasswordEditorder")) {
				CNN.EditOrderOperater (OrderID, CNN.WaiterID, Mydbc);
			} else {
				CNN.EditOrderOperater (OrderID,-1, Mydbc);
			}

			// An order left with no detail rows is removed together with its details and specials,
			// unless getOrder3Status returns 1. Any exception in this cleanup is ignored, so the
			// save still returns true.
			if (OrderDetailDataTable.Rows.Count == 0)
            {

				try {
					if (CNN.getOrder3Status (OrderID) == 1) {//如果是回头客订单的话，不允许删除
					} else {
						strSQLCmd = "delete from  orders where orderid =" + OrderID; 
						Mydbc.UpdateDB(Mydbc.Mysqlconn, strSQLCmd, null);

						strSQLCmd = "delete from  orderdetails  where orderid =" + OrderID ;
						Mydbc.UpdateDB(Mydbc.Mysqlconn, strSQLCmd, null);

						strSQLCmd = "delete from specialdetails   where oid =" + OrderID;
						Mydbc.UpdateDB(Mydbc.Mysqlconn, strSQLCmd, null);
					}
				} catch {
				}
			}

            Mydbc.Mysqlconn.Close();
            Mydbc.Mysqlconn.Dispose();
            Mydbc = null;

			// Called with the saved OrderID after the connection has been closed.
			MainLib.loadOrderTable (OrderID);

			EditSuatu = false;

			// A type 0 order with AutoDeliveryAssign off leaves the form with no waiter; every
			// other order gets back the waiter held before the save.
			WaiterID = (OrderType == 0 && CNN.boolConfig ("AutoDeliveryAssign") == false) ? -1 : TmpWaiterID;

            return true;
		}


		/// <summary>
		/// Inserts one orderdetails row per row of OrderDetailDataTable, numbering indexs from 1 in
		/// table order. It writes OrderID and the computed ispaid and issendall values back into
		/// each DataRow. Rows flagged deleted are saved too, with that flag. Callers must delete
		/// the order's existing detail rows first, as SaveOrder does.
		/// </summary>
		void SaveOrderDetailToDB (MyDBC Mydbc, bool isPrintAll, int vIsSendAll) {
            // Both markers are 0, so every branch below that uses them writes 0.
            int OrderBeSendAll = 0;  //默认是不发送整单
            int OrderNotSendAll = 0;

            int index = 1;
			string strSQLCmd = "";
			DataRow tmpitem;
			bool isDone = false;

			double Quantity;
			bool deleted;
			string DishID;
			double Fee;
			double dish_price;

			bool tax =false;
			bool isFree =false;

			string strSplitId = "";
			string strSplitTag = "";

			int iSplitID =  0;
			int iSplitTag = 0;

			int printseq=0;

			// Commits pending edits first; rows removed with DataRow.Delete drop out of Rows here,
			// so the loop never reads a deleted row, which would throw.
			OrderDetailDataTable.AcceptChanges ();

			foreach (DataRow tmpdr in OrderDetailDataTable.Rows) {
				tmpitem = tmpdr;

				deleted = CNN.GetBoolean (tmpitem ["deleted"]);

				tmpitem ["OrderID"] = OrderID;

				DishID = Convert.ToString (tmpitem ["DishID"]);
				Quantity = Convert.ToDouble (tmpitem ["quantity"]);
				Fee = Convert.ToDouble (tmpitem ["Fee"]);
				dish_price = Convert.ToDouble (tmpitem ["dishprice"]);

				tax = CNN.GetBoolean (tmpitem ["taxable"]);
				isFree = CNN.GetBoolean (tmpitem ["freedish"]);

				// A blank SplitID or SplitTag counts as 0; any other non-numeric text makes
				// Convert.ToInt32 throw.
				strSplitId = tmpitem ["SplitID"].ToString ().Trim ();
				if (strSplitId.Length == 0) {
					strSplitId = "0";
				}
				strSplitTag = tmpitem ["SplitTag"].ToString ().Trim ();
				if (strSplitTag.Length == 0) {
					strSplitTag = "0";
				}

				iSplitID = Convert.ToInt32 (strSplitId);
				iSplitTag = Convert.ToInt32 (strSplitTag);

				// A missing or unconvertible printseq becomes 0.
				try {
					printseq = Convert.ToInt32 (tmpitem ["printseq"]);
				} catch (Exception) {
					printseq = 0;
				}

				 //isdone: sended

                if (isPrintAll)
                {//如果是打印所有，那么如果iprint 中的时间为空的话，那么设置isdone为true
                    // When printing everything, a row never sent (no printtime) is marked finished
                    // and a row already sent is marked not finished.
                    if (tmpitem["printtime"] == DBNull.Value)
                    {
                        isDone = true;
                    }
                    else
                    {
                        isDone = false;
                    }

                }
                else //如果不是打印全部
                {
                    //上次没有发送记录，才发送
                    if (tmpitem["printtime"] == DBNull.Value)
                    {
                        // Among unsent rows, a clicked row is marked finished when SelectSend is
                        // on; other unsent rows keep their stored finished flag.
                        if (Convert.ToBoolean(tmpitem["clicked"]) && SelectSend)
                        {
                            isDone = true;
                        }
                        else
                        {
                            isDone = CNN.GetBoolean(tmpitem["finished"]);
                        }
                    }
                    else
                    {
                        //上次发送过厨房，一定不会再发；没有发送过，根据clicked来决定
                        //如果点击过，那么不再发送
                        if (Convert.ToBoolean(tmpitem["clicked"]))
                        {
                            // A row already sent and clicked again is saved as not finished; a
                            // sent row that is not clicked keeps its stored flag.
                            isDone = false;
                        }
                        else
                        {
                            isDone = CNN.GetBoolean(tmpitem["finished"]);
                        }
                    }
                }

                // A null IsSendall or IsPaid counts as 0.
                int intIsSendAll = Convert.ToInt32(tmpitem["IsSendall"] == DBNull.Value ? 0 : tmpitem["IsSendall"]);
                int intIsPaid = Convert.ToInt32(tmpitem["IsPaid"] == DBNull.Value ? 0 : tmpitem["IsPaid"]);
                int intIsSendAllSet = OrderNotSendAll;
                int intIsPaidSet = 0;

                // For a finished, unpaid row, vIsSendAll 1 saves issendall 0 and keeps ispaid,
                // vIsSendAll 2 saves ispaid 0 and keeps issendall, and any other value keeps both.
                // A finished, paid row keeps both stored values. A row that is not finished always
                // gets 0 for both.
                if (isDone)//是否需要在GUI界面作为红色显示订单显示 （已经：已经付款/已发送整单）
                {
                    if (intIsPaid == 0)
                    {
                        if (vIsSendAll == 1)
                        {
                            intIsPaidSet = intIsPaid;
                            intIsSendAllSet = OrderBeSendAll;
                        }
                        else if (vIsSendAll == 2)
                        {
                            intIsPaidSet = OrderNotSendAll;
                            intIsSendAllSet = intIsSendAll;
                        }
                        else   //老逻辑
                        {
                            intIsPaidSet = intIsPaid;
                            intIsSendAllSet = intIsSendAll;
                        }
                    }
                    else
                    {
                        intIsPaidSet = intIsPaid;
                        intIsSendAllSet = intIsSendAll;
                    }
                }
                else
                {
                    intIsPaidSet = OrderNotSendAll;  //默认未付款
                    intIsSendAllSet = OrderNotSendAll; //默认不是整单提交
                }

                // Written back so the in-memory row matches what is inserted.
                tmpitem["ispaid"] = intIsPaidSet;
                tmpitem["issendall"] = intIsSendAllSet;



				// The two inserts differ only in the printtime column: a row with printtime stores
				// it through CNN.GetDateStr, and a row without one leaves the column out. Booleans
				// are concatenated as True or False.
				if (tmpitem ["printtime"] != DBNull.Value) {

					System.DateTime tmpt = Convert.ToDateTime (tmpitem ["printtime"]);

					strSQLCmd = "insert into  orderdetails  (indexs,DishID,OrderID,quantity,Fee,dishprice,finished,deleted,printtime,taxable, "
						+ "freedish,printseq, issendall, ispaid,SplitID,SplitTag) values (" + index + ",'"
							+ EscapeSql (DishID) + "'," + OrderID + "," + Quantity + "," + Fee.ToString()+ "," + dish_price.ToString() +"," + isDone + "," + deleted + ", " + CNN.GetDateStr(tmpt) + "," + tax + "," + isFree + "," + printseq + "," + intIsSendAllSet + "," + intIsPaidSet + "," + iSplitID + "," + iSplitTag + ")";
				} else {
					strSQLCmd = "insert into  orderdetails  (indexs,DishID,OrderID,quantity,Fee,dishprice,finished,deleted,taxable, "
						+ "freedish,printseq, issendall, ispaid,SplitID,SplitTag) values (" + index + ",'"
							+ EscapeSql (DishID) + "'," + OrderID + "," + Quantity + "," + Fee.ToString()+ "," + dish_price.ToString() + "," + isDone + "," + deleted + ","+ tax + "," + isFree + "," + printseq + "," + intIsSendAllSet + "," + intIsPaidSet + "," + iSplitID + "," + iSplitTag + ")";
				}


				// If an insert fails, this row's detail and the order's invoice, table log, cashier
				// and sub-order rows are deleted, and then the same row is inserted again.
				try {
					Mydbc.InsertDB(Mydbc.Mysqlconn, strSQLCmd,  null);
				}
                catch
                {
                    strSQLCmd = "delete FROM  orderdetails  where OrderID = " + OrderID + " and indexs = " + index;
                    Mydbc.UpdateDB(Mydbc.Mysqlconn, strSQLCmd, null);
                    strSQLCmd = "delete FROM invoice  where OrderID = " + OrderID;
                    Mydbc.UpdateDB(Mydbc.Mysqlconn, strSQLCmd, null);
                    strSQLCmd = "delete FROM tablesettinglog where OrderID = " + OrderID;
                    Mydbc.UpdateDB(Mydbc.Mysqlconn, strSQLCmd, null);
                    strSQLCmd = "delete FROM cashieropeninfo where OrderID = " + OrderID;
                    Mydbc.UpdateDB(Mydbc.Mysqlconn, strSQLCmd, null);
                    strSQLCmd = "delete FROM suborders where OrderID = " + OrderID;
                    Mydbc.UpdateDB(Mydbc.Mysqlconn, strSQLCmd, null);
                    strSQLCmd = "SELECT * FROM  credittransinfomps where InvoiceID in (SELECT InvoiceID FROM invoice  WHERE OrderID = " + OrderID + ");";
                    Mydbc.UpdateDB(Mydbc.Mysqlconn, strSQLCmd, null);

					if (tmpitem ["printtime"] != DBNull.Value) {

						System.DateTime tmpt = Convert.ToDateTime (tmpitem ["printtime"]);

						strSQLCmd = "insert into  orderdetails  (indexs,DishID,OrderID,quantity,Fee,dishprice,finished,deleted,printtime,taxable, "
							+ "freedish,printseq, issendall, ispaid,SplitID,SplitTag) values (" + index + ",'"
								+ EscapeSql (DishID) + "'," + OrderID + "," + Quantity + "," + Fee.ToString()+ "," + dish_price.ToString() +"," + isDone + "," + deleted + ", " + CNN.GetDateStr(tmpt) + "," + tax + "," + isFree + "," + printseq + "," + intIsSendAllSet + "," + intIsPaidSet + "," + iSplitID + "," + iSplitTag + ")";
					} else {
						strSQLCmd = "insert into  orderdetails  (indexs,DishID,OrderID,quantity,Fee,dishprice,finished,deleted,taxable, "
							+ "freedish,printseq, issendall, ispaid,SplitID,SplitTag) values (" + index + ",'"
								+ EscapeSql (DishID) + "'," + OrderID + "," + Quantity + "," + Fee.ToString()+ "," + dish_price.ToString() + "," + isDone + "," + deleted + ","+ tax + "," + isFree + "," + printseq + "," + intIsSendAllSet + "," + intIsPaidSet + "," + iSplitID + "," + iSplitTag + ")";
					}


					// An exception from this second insert is not caught here and passes up to the
					// caller.
					Mydbc.UpdateDB(Mydbc.Mysqlconn, strSQLCmd, null);


				}

                // index advances for every row, including rows flagged deleted, so indexs follows
                // the row's position in the table.
                index++;
			}
		}

		/// <summary>
		/// Inserts one specialdetails row per row of SpecialDetailTable, linking each to its dish
		/// by DishIDindex and writing OrderID into oid. Callers delete the order's old special rows
		/// first.
		/// </summary>
		void SaveSpecialDetailToDB (MyDBC Mydbc) {
			string strSQLCmd = "";
			DataRow tmpitem;

			int dtindex = 0;
			int iSpecialId = 0;
			int methodId = 0;
			double subFee = 0;
			int itemdt = 0;
			int addid = 0;

			// Same reason as in SaveOrderDetailToDB: deleted rows drop out of Rows before the loop
			// reads them.
			SpecialDetailTable.AcceptChanges ();

			foreach (DataRow tmpdr in SpecialDetailTable.Rows) {
				tmpitem = tmpdr;

				tmpitem ["oid"] = OrderID;

				dtindex = Convert.ToInt32 (tmpitem ["DishIDindex"]);
				iSpecialId = Convert.ToInt32 (tmpitem ["specialid"]);
				methodId = Convert.ToInt32 (tmpitem ["methodid"]);
				subFee = Convert.ToDouble (tmpitem ["subfee"]);
				itemdt = Convert.ToInt32 (tmpitem ["item"]);

				addid = 1;

				// With SpecialSeqByOperate, the row's own addid is used; a missing or bad value
				// takes the next value of the form field spseq, which this method never resets.
				// Otherwise the sequence comes from CNN.GetSpecailSeq for the special ID, whatever
				// the row holds.
				if (CNN.boolConfig ("SpecialSeqByOperate")) {
					try {
						addid = Convert.ToInt32 (tmpitem ["addid"]);
					} catch {
						spseq++;
						addid = spseq;
					}
				} else {
					addid = CNN.GetSpecailSeq (iSpecialId);
				}

				// DishIDindex is written as a quoted value, while the other numbers are not
				// quoted.
				strSQLCmd = "insert into specialdetails  (oid,DishIDindex,specialid,methodid,subfee, item ,addid) values (" + OrderID + ",'" + dtindex + "'," + iSpecialId + "," + methodId + "," + subFee.ToString () + "," + itemdt +  "," + addid + " )";

				Mydbc.UpdateDB (Mydbc.Mysqlconn,  strSQLCmd, null);
			}
		}


		void btNewOrder_Click (object sender, EventArgs e) 
		{
			NewOrder ();
		}

  
		/// <summary>
		/// Starts a fresh order on the form. It unlocks the order being shown, clears the detail
		/// and special tables, resets amounts, customer fields and split state, picks the waiter
		/// from config, and redraws the menu, list and sections. If a required waiter login is
		/// refused, it returns early with OrderID -1; the tables and amounts are already cleared,
		/// but the later resets are skipped.
		/// </summary>
		public void NewOrder () {


			// The lock is released before OrderID is cleared, because the ID is needed for it.
			if (OrderID != -1)
				GlobalFunctions.UnLockOrder (OrderID);

			OrderDetailDataTable.Clear ();
			OrderDetailDataTable.AcceptChanges ();

			SpecialDetailTable.Clear ();
			SpecialDetailTable.AcceptChanges ();

			Discount = 0;
			PayableSum = 0;
			taxamount = 0;
			splitMode = "";

			isHomeCreditPay = false;
			isHomeCashPay = false;
			SwipeWait = false;

			tipAmt = 0;

			OtherCharge = 0;

            isAnyCombo = false;

			// Shows the current waiter first; the rules below may replace it.
			lbWaiter.Text = CNN.getWaiterName (WaiterID);

			// && binds tighter than ||, so this reads: PasswordForNewOrder, or a type 1 order with
			// DineInNeedPassword or SelectTableNeedPassword, or any order but type 0 with
			// OnlyDeliveryNoNeedPassword. Any of these takes the session waiter. Without them and
			// without MainMenuWaiterLogin, the order starts with waiter -1.
			if (CNN.boolConfig ("PasswordForNewOrder") ||
			    (CNN.boolConfig ("DineInNeedPassword") || CNN.boolConfig ("SelectTableNeedPassword")) && OrderType == 1 ||
			    CNN.boolConfig ("OnlyDeliveryNoNeedPassword") && OrderType != 0) {
				WaiterID = CNN.WaiterID;
				lbWaiter.Text = CNN.getWaiterName (WaiterID);
			} else if (!CNN.boolConfig ("MainMenuWaiterLogin")) {
				WaiterID = -1;
				lbWaiter.Text = "";
			}


			// These rules override the choice above: a type 0 order with AutoDeliveryAssign off,
			// and any order but type 1 with NewOrderNoWaiter, start with no waiter.
			if (OrderType == 0 && CNN.boolConfig ("AutoDeliveryAssign") == false) {
				WaiterID = -1;
				lbWaiter.Text = "";
			}

			if (CNN.boolConfig ("NewOrderNoWaiter") && OrderType != 1) {
				WaiterID = -1;
				lbWaiter.Text = "";
			}

			// For type 1 orders owned by another waiter or by no waiter, a new login is asked for.
			// If it is cancelled, OrderID is cleared and the method returns before the rest of the
			// screen state is reset.
			if (OrderType == 1 && CNN.boolConfig ("WaiterManagerOnwerOrderForDineInNewEditPay") && (WaiterID != CNN.WaiterID || WaiterID == -1)) {

				// Replaced by WaiterLogin's result; index 0 is used as the waiter ID and index 1
				// as the role, and -1 in either one stops the method.
				int[] loginInfo = new int[2];

				loginInfo = LoginLib.WaiterLogin ();
				if (loginInfo [1] == -1 || loginInfo [0] == -1) {
					OrderID = -1;
					return;
				}

                // With EditOrderNoChangeWaiter and a waiter already on the order, the login only
                // has to succeed; the session waiter and the order's waiter stay as they were.
                if (CNN.boolConfig("EditOrderNoChangeWaiter") && WaiterID != -1)
                {
                }
                else
                {
                    CNN.WaiterID = loginInfo[0];
                    CNN.WaiterRole = loginInfo[1];

                    WaiterID = CNN.WaiterID;
				    lbWaiter.Text = CNN.getWaiterName (WaiterID);
                }
			}

			cid = -1;
			chkPaytaxable.Checked = false;

			_Tip = 0;
			dGratuity = 0;
			dcharge = 0;
			inputdcharge = 0;
			boolIndchar = false;

			OrderID = -1;
			TodaysID = 0;


			// CNN.PreTodaysID is fetched for this machine's host name and the order type, and it
			// is appended to the type label below.
			if (CNN.boolConfig ("PreTodaysID")) {
				CNN.PreTodaysID = CNN.getPreTodaysID (Dns.GetHostName (), OrderType);
			}

			CouponAmount = 0;
			CouponList.Clear ();
			CurrentCouponAmount = 0;

			PayableTax = 0;

			// A held table is released, and TablesID is cleared unless CustOrderTableID fixes the
			// form to one table.
			if (TablesID != string.Empty) {
				CNN.DelPreholdtable (TablesID);
				if (CNN.config ("CustOrderTableID") == "") {
					TablesID = string.Empty;
				}
			}

			isHasVoidDish = false;
			oldTablesID = string.Empty;
			numperson = 1;
			oldnumperson = 1;

			EditSuatu = false;
			isNewOrder = true;
			bnUp.Enabled = false;
			bndn.Enabled = false;
			if (CNN.boolConfig ("MenuMultiSelect") == false)
				MultiSelect = false;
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

			// The type name comes from the English or Chinese list, chosen by CNN.enLang. For
			// example, type 1 with CustOrderTableID "5" and PreTodaysID 12 shows the name followed
			// by (5)#12.
			lbOrderType.Text = CNN.enLang ? CNN.OrdertypesEn [OrderType] : CNN.OrdertypesCn [OrderType];
			if (CNN.config ("CustOrderTableID") != "" && OrderType == 1) {
				lbOrderType.Text += "(" + CNN.config ("CustOrderTableID") + ")";
			}

			if (CNN.boolConfig ("PreTodaysID")) {
				lbOrderType.Text += "#" + CNN.PreTodaysID.ToString ().Trim ();
			}

			lbinfo.Text = CNN.funcLang ("Customer Info");
            lbinfo.Font = OperateBtFont;

			pictCustomer.Visible = !CNN.enLang;
			subOrderSplitTag = 0;
			subOrderSplitID = 0;

			MainLoadPhone = false;
			palSpecialList.Visible = false;

			CurrentCataID = 0;
			showMenu ();
			ShowList ();
			ShowSection ();
		}

		/// <summary>
		/// Empties the form without starting a new order. Like NewOrder, it unlocks and resets the
		/// order state, but it always sets WaiterID to -1, asks for no login, skips the PreTodaysID
		/// lookup and ends with a blank type label.
		/// </summary>
		public void ClearOrder () {

			if (OrderID != -1)
				GlobalFunctions.UnLockOrder (OrderID);

			OrderDetailDataTable.Clear ();
			OrderDetailDataTable.AcceptChanges ();

			SpecialDetailTable.Clear ();
			SpecialDetailTable.AcceptChanges ();

			Discount = 0;
			PayableSum = 0;
			taxamount = 0;
			splitMode = "";

			isHomeCreditPay = false;
			isHomeCashPay = false;
			SwipeWait = false;

			tipAmt = 0;

			OtherCharge = 0;

            isAnyCombo = false;

			// With WaiterEditDineInOrderNoNeedPassword, the session waiter is cleared as well.
			WaiterID = -1;
			if(CNN.boolConfig ("WaiterEditDineInOrderNoNeedPassword"))
				CNN.WaiterID = -1;

			lbWaiter.Text = "";

			cid = -1;
			chkPaytaxable.Checked = false;

			_Tip = 0;
			dGratuity = 0;
			dcharge = 0;
			inputdcharge = 0;
			boolIndchar = false;

			OrderID = -1;
			TodaysID = 0;

			CouponAmount = 0;
			CouponList.Clear ();
			CurrentCouponAmount = 0;

			PayableTax = 0;

			if (TablesID != string.Empty) {
				CNN.DelPreholdtable (TablesID);
				if (CNN.config ("CustOrderTableID") == "") {
					TablesID = string.Empty;
				}
			}

			isHasVoidDish = false;
			oldTablesID = string.Empty;
			numperson = 1;
			oldnumperson = 1;

			EditSuatu = false;
			isNewOrder = true;
			bnUp.Enabled = false;
			bndn.Enabled = false;

			if (CNN.boolConfig ("MenuMultiSelect") == false)
				MultiSelect = false;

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

			lbOrderType.Text = CNN.enLang ? CNN.OrdertypesEn [OrderType] : CNN.OrdertypesCn [OrderType];
			if (CNN.config ("CustOrderTableID") != "" && OrderType == 1) {
				lbOrderType.Text += "(" + CNN.config ("CustOrderTableID") + ")";
			}

			lbinfo.Text = CNN.funcLang ("Customer Info");
            lbinfo.Font = OperateBtFont;

			pictCustomer.Visible = !CNN.enLang;
			subOrderSplitTag = 0;
			subOrderSplitID = 0;

			// Blanks the label built above, so no type text remains after ClearOrder.
			lbOrderType.Text = String.Empty;
			MainLoadPhone = false;
			palSpecialList.Visible = false;

			CurrentCataID = 0;
			// Repaints the form at once, before the menu and lists are rebuilt.
			this.Update ();
			showMenu ();
			ShowList ();
			ShowSection ();
		}
		// 返回桌台点击的内容 
		public DataRow[] GetPrintOrderDetail (Boolean isclicked) {
			// Builds a DataTable.Select filter: "true" alone returns every row, and "true  and
			// clicked" returns only rows whose clicked column is true. When CNN.blnPrintSeq and
			// CNN.blnHasPrintSeq are both set, rows come sorted by printseq and then indexs;
			// otherwise they come in table order.
			string clickedsql = isclicked ? " and clicked" : "";


			DataRow[] dr;

			if (CNN.blnPrintSeq && CNN.blnHasPrintSeq) {
				dr = OrderDetailDataTable.Select ("true " + clickedsql, "printseq,indexs");
			} else {
				dr = OrderDetailDataTable.Select ("true " + clickedsql);
			}

			return dr;
		}

		public DataRow[] GetPrintOrderDetail () {
            // Returns only rows whose finished column is 0, with the same sort rule as the
            // overload above.
            string sqlconstaintfinished = " and finished = 0";
			DataRow[] dr;

			if (CNN.blnPrintSeq && CNN.blnHasPrintSeq) {
				dr = OrderDetailDataTable.Select ("true " + sqlconstaintfinished , "printseq,indexs");
			} else {
				dr = OrderDetailDataTable.Select ("true " + sqlconstaintfinished);
			}

			return dr;
		}

		/// <summary>
		/// Sets printseq on every row of OrderDetailDataTable from menu data. A dish's value is its
		/// category printseq plus its own dishprintseq, and a dish with a parent takes the parent's
		/// value instead, following up to three levels. A dish that is not found gets 0. Only the
		/// in-memory rows change; nothing is saved here.
		/// </summary>
		void updatePrintSeqInformation () {
			MyDBC mydb = new MyDBC ();
			DataTable submenu = new DataTable ();
			// '{0}' = '{0}' compares two equal literals and is always true, since the string is
			// never passed to string.Format. The three selects return the same columns, and UNION
			// drops duplicate rows.
			string strSQLCmd = "select sm.submenuid, sm.parentid, mc.printseq+sm.dishprintseq as printseq " +
			                   "from submenu  sm, menucatagory  mc " +  
                "where '{0}' = '{0}' and sm.MenuCatagoryID = mc.MenuCatagoryID " + 
                "union " + 
                "select sm.submenuid, sm.parentid, mc.printseq+sm.dishprintseq as printseq " +
			                   "from submenu  sm, submenu  sm2,menucatagory mc " +
                "where '{0}' = '{0}' and sm.MenuCatagoryID = mc.MenuCatagoryID and sm.parentid = 0 and sm2.parentid = sm.submenuid and sm2.parentid != 0  " + 
                "union " + 
                "select sm.submenuid, sm.parentid, mc.printseq+sm.dishprintseq as printseq " +
			                   "from submenu  sm, submenu  sm2, submenu  sm3, menucatagory  mc " +
                "where '{0}' = '{0}' and sm.MenuCatagoryID = mc.MenuCatagoryID and sm.parentid = 0 and sm2.parentid = sm.submenuid and sm2.parentid = 0 and sm3.parentid =  sm2.submenuid and sm3.parentid !=0";

			mydb.TableFill (mydb.Mysqlconn, strSQLCmd, ref submenu);
			// The key on submenuid lets Rows.Find look a dish up by its DishID.
			submenu.PrimaryKey = new DataColumn [1] { submenu.Columns ["submenuid"] };
			//update orderdetails printseq
			string dishid;
			DataRow drorderdetail;
			for (int k = 0; k <= OrderDetailDataTable.Rows.Count - 1; k++) {
				drorderdetail = OrderDetailDataTable.Rows [k];
				dishid = Convert.ToString (drorderdetail ["DishID"]);
				DataRow current_item = submenu.Rows.Find (dishid);
				if (current_item == null) {
					drorderdetail ["printseq"] = 0;
				} else {
					// A null or 0 parentid keeps the dish's own value. For example, if a dish's
					// parentid is 40 and submenu 40 has parentid 0 and printseq 5, the row gets 5.
					if (current_item ["parentID"] == DBNull.Value) {
						drorderdetail ["printseq"] = current_item ["printseq"];
					} else if (Convert.ToString (current_item ["parentid"]) == "0") {
						drorderdetail ["printseq"] = current_item ["printseq"];
					} else {
						string parentid = Convert.ToString (current_item ["parentid"]);
						DataRow parent_item = submenu.Rows.Find (parentid);
						if (parent_item == null) {
							drorderdetail ["printseq"] = 0;
						} else {
							if (parent_item ["parentID"] == DBNull.Value) {
								drorderdetail ["printseq"] = parent_item ["printseq"];
							} else if (Convert.ToString (parent_item ["parentid"]) == "0") {
								drorderdetail ["printseq"] = parent_item ["printseq"];
							} else {
								// At the third level the grandparent's value is used whatever its
								// parentid is, so longer chains stop here.
								string semi_parentid = Convert.ToString (parent_item ["parentid"]);
								DataRow semi_parent_item = submenu.Rows.Find (semi_parentid);
								if (semi_parent_item == null) {
									drorderdetail ["printseq"] = 0;
								} else {
									if (semi_parent_item ["parentID"] == DBNull.Value) {
										drorderdetail ["printseq"] = semi_parent_item ["printseq"];
									} else if (Convert.ToString (semi_parent_item ["parentid"]) == "0") {
										drorderdetail ["printseq"] = semi_parent_item ["printseq"];
									} else {
										drorderdetail ["printseq"] = semi_parent_item ["printseq"];
									}
								}
							}
						}
					}
					//make parent and component together
					int subnum = 0;
					// isComboDishTitle sets subnum, and the next subnum rows are given the same
					// printseq; the loop bound stops at the end of the table.
					if (isComboDishTitle (dishid, ref subnum)) {
						for (int m = 1; m <= subnum && k + m < OrderDetailDataTable.Rows.Count; m++) {
							OrderDetailDataTable.Rows [k + m] ["printseq"] = drorderdetail ["printseq"];
						}
					}
				}
			}
			// The connection is opened by MyDBC only for the menu query and is closed once all
			// rows are set.
			mydb.Mysqlconn.Close ();
			mydb.Mysqlconn.Dispose ();
			mydb = null;
		}
	}
}

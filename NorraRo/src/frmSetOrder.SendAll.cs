/*
 * Finishes an order from the order screen by saving it, printing or reprinting the kitchen
 * package, marking it finished, optionally splitting it, emailing a summary, unlocking it and then
 * moving to the next screen. The send-all handler decides between a reprint path and a first-send
 * path from the order's finished state, which it reads before saving. EmailSend builds its HTML
 * from the form's order fields, OrderDetailDataTable and SpecialDetailTable, so it runs after
 * SaveOrder has filled TodaysID and the totals. Most branches are driven by CNN configuration
 * flags.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Common;
using System.Data;
using System.Threading;

namespace NorraRo
{
	public partial class frmSetOrder : System.Windows.Forms.Form
	{
        /// <summary>
        /// Sends an HTML order summary only when the Email setting is non-empty, a customer is set
        /// (cid &gt; -1), and the order type qualifies: AllOrderTypeCanAddDcharge is on, the type
        /// is 0, or the type appears in OrderTypeCanAddDcharge.
        /// </summary>
        private void EmailSend()
        {
            string Str = CNN.config("Email");
            if( (CNN.boolConfig("AllOrderTypeCanAddDcharge") || 
                this.OrderType == 0 || 
                CNN.config("OrderTypeCanAddDcharge").IndexOf(this.OrderType.ToString())!=-1) &&
                Str.Length > 0 && this.cid > -1)
            {
				string[] L = Str.Split(",".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
				if(L.Length>0)
				{
					Mail m = new Mail();

					string MessageContent = CNN.resname + "<br />";
					// Quotes are stripped from the date string, and the same MessageDate is reused
					// in the subject so that the body and the subject show the same time.
					string MessageDate = CNN.GetDateStr(MainLib.GetServerDateTime()).Replace("'","");
					MessageContent += MessageDate + "<br />";
					MessageContent += "<br />" + CNN.OrdertypesEn[this.OrderType] + 
						" #" + this.TodaysID + "<br /><br />";
					MessageContent += "-------------------------------- <br />";
					MessageContent += "Customer Information <br />";
					MessageContent += "--------------------------------  <br />";
					MessageContent += this.cname + "  <br />";
					MessageContent += this.cphone + " <br />";
					// The comma-joined address feeds both the directions link from CNN.Origin and
					// the static map image, which is centred and marked on that same address.
					string strAddress = this.caddr + "," + this.ccity + "," + this.czip;
					MessageContent += strAddress + "  <br />";
					MessageContent += "<a href=\'https://maps.google.com/maps?saddr=" + 
								 CNN.Origin + "&daddr=" + strAddress + "\'>(MAP Path)</a> <br />";
					MessageContent += "<img " + 
								 " alt=\'Customer Map\' " + 
								 "src=\'https://maps.google.com/maps/api/staticmap?" +
								 "center=" + strAddress + 
								 "&zoom=17&" + 
								 "size=500x500" + 
								 "&maptype=roadmap" + 
								 "&markers=red|" + strAddress + 
								 "&sensor=false " + 
								 "\' />  <br />";

					MessageContent += "--------------------------------  <br />";
					MessageContent += "Dishes<br />";
					MessageContent += "-------------------------------- <br />";
					string nameEn = "";
                    string dishid = "";
                    bool deleted = false;
                    int index;

                    // Walks every detail row and leaves out rows flagged deleted. A dish is listed
                    // only when getDishName resolves its English name.
                    foreach (DataRow der in this.OrderDetailDataTable.Rows)
                    {
                        deleted = CNN.GetBoolean(der["deleted"]);
                        dishid = der["DishID"].ToString();
                        index = Convert.ToInt32(der["indexs"]);
                        if (!deleted)
                        {
                            if (CNN.getDishName(dishid, ref nameEn))
                            {
                                MessageContent += nameEn + " <br />";

                                // Specials are matched to a line by its indexs value, not by
                                // DishID, so two lines of the same dish keep their own modifiers.
                                // They are sorted by addid and indented under the dish, with the
                                // method text before the special's name.
                                DataRow[] drss = this.SpecialDetailTable.Select("DishIDindex=" + index, "addid");
                                int i;
                                for (i = 0; i < drss.Length; i++)
                                {
                                    int addid = Convert.ToInt32(drss[i]["specialid"]);
                                    string al = "";
                                    CNN.getspecialname(addid, ref al, CNN.enLang);
                                    int methodid = Convert.ToInt32(drss[i]["methodid"]);
                                    MessageContent += "&nbsp;&nbsp;&nbsp;&nbsp;" + CNN.getSpecialMethod(methodid).Trim() + " " + al.Trim() + " <br />";
                                }
                            }
                        }
                    }
					MessageContent += "--------------------------------  <br />";
                    MessageContent += "Sub-Total:" + Common.Globals.StringFormat(this.PayableSum, "0.00") + " <br />";
                    // Tax, delivery charge, tip and discount lines appear only when their amount
                    // exceeds 0.01. Sub-Total and Total are always written.
                    if (this.taxamount > 0.01)
                    {
                        MessageContent += "Tax:" + Common.Globals.StringFormat(this.taxamount, "0.00") + "  <br />";
                    }
                    if (this.dcharge > 0.01)
                    {
                        MessageContent += "Delivery Charge:" + Common.Globals.StringFormat(this.dcharge, "0.00") + "  <br />";
                    }
                    if (this.tipAmt > 0.01)
                    {
                        MessageContent += "Tip:" + Common.Globals.StringFormat(this.tipAmt, "0.00") + "  <br />";
                    }
                    if (this.Discount + this.CouponAmount > 0.01)
                    {
                        MessageContent += "Discount:" + Common.Globals.StringFormat(this.Discount + this.CouponAmount, "0.00") + "  <br />";
                    }
                    // Total is recomputed as sub-total plus tax, delivery charge and tip, minus
                    // discount and coupon. For example, 20.00 + 1.60 + 3.00 + 2.00 - 1.00 gives
                    // 25.60.
                    MessageContent += "Total:" + Common.Globals.StringFormat(PayableSum + taxamount + dcharge + this.tipAmt - (this.Discount + this.CouponAmount), "0.00") + "  <br />";

                    // The subject reads "POS: <order type> #<TodaysID> (<date>)".
                    m.send(L, "POS: " + CNN.OrdertypesEn[this.OrderType] + " #" + this.TodaysID +
						" (" +
						MessageDate +
						")" ,MessageContent);
				}
			}
		}

		/// <summary>
		/// Does nothing for an empty order or while the form is in pay mode. Otherwise it disables
		/// the button so a second click cannot start another save while this one runs.
		/// </summary>
		private void bnsendall_Click(object sender, System.EventArgs e)
		{
            this.palChange.Visible = false;
			if (this.OrderDetailDataTable.Rows.Count==0) return;
            if (this.isPayOrder) return;

            this.palSpecialList.Visible = false;
            bool isOdfinish = false;
            bnsendall.Enabled = false;
            // The TestLog calls throughout this handler run only when CNN.telinfo contains this
            // literal, and most of them also require TodaysID below 2.
            if (OrderID == -1 && CNN.telinfo.IndexOf("5550100123")!=-1)
            {
                Common.GlobalFunctions.TestLog("log start|bnsendall_Click|this.OrderID == -1");
            }

            bool ComeFromManageOrder = false;
            // The local flag is set only when both FromManageEditOrderRerurnToManage and the
            // ComeFromManageeOrder field are true. It later decides whether the form returns to
            // the manage-order screen.
            if( CNN.boolConfig("FromManageEditOrderRerurnToManage") && ComeFromManageeOrder)
                ComeFromManageOrder = true;

            if (OrderID != -1)
            {
                // Finished state is read before SaveOrder because it chooses between the reprint
                // path and the first-send path. A new order (OrderID -1) counts as not finished.
                isOdfinish = CNN.getOrderFinish(this.OrderID) == 1 ? true : false;
            }

            bool PrintOrderNo = false;
            // The result of SaveOrder(true, 1) gates everything below. On failure nothing is
            // printed, emailed, unlocked or navigated.
            bool isSave = SaveOrder(true, 1);

            if (TodaysID < 2 && CNN.telinfo.IndexOf("5550100123") != -1)
            {
                Common.GlobalFunctions.TestLog("log start:TodaysID < 2|isSave:" + isSave.ToString() +
                    "|OrderID:" + OrderID + "|isOdfinish:" + isOdfinish.ToString());
            }
			if (isSave)
			{                
				// Labels print only for orders with a positive id whose type is not
				// Lib.ORDER_TYPE.堂吃.
				if (CNN.boolConfig("IsPrintLabel"))
				{
                    if (OrderID > 0)
                    {
                        if ((int)Lib.ORDER_TYPE.堂吃 != this.OrderType)
                        {
                            printLabel(OrderID);
                            printLabel2(OrderID);
                        }
                    }
                }
                if (isOdfinish)
                {
                    if (TodaysID < 2 && CNN.telinfo.IndexOf("5550100123") != -1)
                    {
                        Common.GlobalFunctions.TestLog("isSave:" + isSave.ToString() + "|isOdfinish:" + isOdfinish.ToString());
                    }
                    // Selects lines not yet sent to the kitchen. With
                    // PrintVoidInformationToKitchen, finished lines that were later deleted are
                    // included too, so voids are also reprinted.
                    string query = " finished =0 ";
                    if (CNN.GetBoolean(CNN.getPreContent("PrintVoidInformationToKitchen")))
                        query += " or (finished =1 and deleted=1) ";
                    DataRow[] drsDetail = OrderDetailDataTable.Select(query);
                    // The reprint runs without asking when RePrintNoNeedConfirm is set or when
                    // changed lines exist. The user is asked only when neither holds.
                    if (CNN.boolConfig("RePrintNoNeedConfirm") || drsDetail.Length>0)
                    {
                        if (TodaysID < 2 && CNN.telinfo.IndexOf("5550100123") != -1)
                        {
                            Common.GlobalFunctions.TestLog("RePrint|drsDetail:" + drsDetail.Length);
                        }
                        if (drsDetail.Length > 0)
                        {
                            // TempOnlyNewMenuInReprint is shared CNN state that the reprint reads.
                            // It is set here only when changed lines exist.
                            CNN.TempOnlyNewMenuInReprint = CNN.boolConfig("OnlyNewMenuInRePrint") ||
                                CNN.boolConfig("OnlyNewMenuInRePrintKitchen");
                        }
                        // The same skip rule recurs in every print branch. No package is printed
                        // when the order type appears in OrderTypeNoPrintPackage, or when
                        // SendPrint is on, SendPrintOnlyDineInPrint is set and the type is not 1.
                        if (!((CNN.config("OrderTypeNoPrintPackage").Trim().Length > 0 &&
                            CNN.config("OrderTypeNoPrintPackage").IndexOf(this.OrderType.ToString()) != -1) ||
                            (this.SendPrint && CNN.boolConfig("SendPrintOnlyDineInPrint") && this.OrderType != 1)))
                        {
                            RePrintOrderPackage(true);
                        }
                    }
                    else
                    {
                        if (TodaysID < 2 && CNN.telinfo.IndexOf("5550100123") != -1)
                        {
                            Common.GlobalFunctions.TestLog("want to send your order to kitchen again");
                        }
                        // In the confirmation dialog, a result of -1 cancels the whole send and 1
                        // reprints. Any other result carries on without printing.
                        frmShowMess frmreprint = new frmShowMess(-1,
                           "Do you want to send your order to kitchen again?",
                           ((CNN.boolConfig("OnlyNewMenuInRePrint") ||
                            CNN.boolConfig("OnlyNewMenuInRePrintKitchen")) &&
                            drsDetail.Length > 0),
                           CNN.funcLang("Only New Menu In RePrint?"));
                        frmreprint.ShowDialog();

                        int Rs = frmreprint.Result;
                        // The flag is cleared before any reprint on this path, so this reprint
                        // runs with it false.
                        CNN.TempOnlyNewMenuInReprint = false;
                        frmreprint.Dispose();

                        // Cancelling restores the button and leaves without emailing, unlocking or
                        // clearing the order.
                        if (Rs == -1)
                        {
                            bnsendall.Enabled = true;
                            return;
                        }

                        if (Rs == 1)
                        {
                            if (!((CNN.config("OrderTypeNoPrintPackage").Trim().Length > 0 &&
                                CNN.config("OrderTypeNoPrintPackage").IndexOf(this.OrderType.ToString()) != -1) ||
                                (this.SendPrint && CNN.boolConfig("SendPrintOnlyDineInPrint") && this.OrderType != 1)))
                            {
                                RePrintOrderPackage(true);
                            }
                        }
                    }

                    // Resets the shared flag from OnlyNewMenuInRePrint once the finished-order
                    // branch is done, whichever path ran.
                    CNN.TempOnlyNewMenuInReprint = CNN.boolConfig("OnlyNewMenuInRePrint");
                }
                else                
                { 
                    if( TodaysID < 2 && CNN.telinfo.IndexOf("5550100123")!=-1)
                    {
                        Common.GlobalFunctions.TestLog("PrintOrderPackage:Start");
                    }
                    if ((CNN.config("OrderTypeNoPrintPackage").Trim().Length > 0 &&
                        CNN.config("OrderTypeNoPrintPackage").IndexOf(this.OrderType.ToString()) != -1) ||
                        (this.SendPrint && CNN.boolConfig("SendPrintOnlyDineInPrint") && this.OrderType != 1))
                    {
                        if (TodaysID < 2 && CNN.telinfo.IndexOf("5550100123")!=-1)
                        {
                            Common.GlobalFunctions.TestLog("NotPrint|Ordertype:" + this.OrderType.ToString() + "|SendPrint" + this.SendPrint.ToString());
                        }
                    }else
                    {
                        if (TodaysID < 2 && CNN.telinfo.IndexOf("5550100123") != -1)
                        {
                            Common.GlobalFunctions.TestLog("PrintOrderPackage(true)");
                        }
                        // PrintOrderNo records that a first-time package was sent. The later
                        // check-and-reprint step depends on it.
                        PrintOrderNo = true;
                        PrintOrderPackage(true);
                    }

                    if (TodaysID < 2 && CNN.telinfo.IndexOf("5550100123") != -1)
                    {
                        Common.GlobalFunctions.TestLog("SetOrderFinish()");
                    }

                    // The order and its lines are marked finished after printing, so the next send
                    // of this order takes the reprint path.
                    SetOrderFinish();
                    SetOrderDetailFinish();
                    // With splitNum above 1, SplitSubOrder returns new ids. Each is loaded into
                    // this form, printed under the same skip rule and marked finished, so after
                    // the loop OrderID and the form hold the last sub-order.
                    if (this.splitNum > 1)
                    {
                        DataTable dts = new DataTable();
                        dts = CNN.SplitSubOrder(this.OrderID);
                        for (int i = 0; i < dts.Rows.Count; i++)
                        {
                            this.OrderID = Convert.ToInt32(dts.Rows[i]["newID"]);
                            this.ReLoadOrder();
                            this.ShowList();
                            if ((CNN.config("OrderTypeNoPrintPackage").Trim().Length > 0 &&
                               CNN.config("OrderTypeNoPrintPackage").IndexOf(this.OrderType.ToString()) != -1) ||
                               (this.SendPrint && CNN.boolConfig("SendPrintOnlyDineInPrint") && this.OrderType != 1))
                            {
                            }
                            else
                            {
                                this.PrintOrderPackage(true);
                            }
                            this.SetOrderFinish();
                        }
                    }                    
                }
                // The email goes out on both the reprint and the first-send paths and describes
                // whatever order the form holds at this point.
                this.EmailSend();
                
                // For the matching telinfo and TodaysID below 3, a first send waits one second and
                // rechecks. If the server still does not report the order finished, the package is
                // reprinted and the order is marked finished again.
                if (PrintOrderNo && this.OrderID > 0 && TodaysID < 3 && CNN.telinfo.IndexOf("5550100123") != -1)
                {
                    Common.GlobalFunctions.TestLog("Check for Print:NewPrintPackage");
                    System.Threading.Thread.Sleep(1000);
                    if (CNN.getOrderFinish(this.OrderID) != 1)
                    {
                        Common.GlobalFunctions.TestLog("RePrint:RePrintOrderPackage(true)|SetOrderFinish()");
                        RePrintOrderPackage(true);
                        this.SetOrderFinish();
                    }
                }

                #region AutoSplit
                //添加自动分单功能:
                if (this.subOrderSplitID > 0)
                {
                    // Auto-split runs when subOrderSplitID is set, except for Lib.ORDER_TYPE.堂吃
                    // orders while DineInOrderNotAutoSplit is on. orgOrderID keeps the current id
                    // before AutoSplitOrder runs.
                    if (OrderType == (int)Lib.ORDER_TYPE.堂吃 && CNN.boolConfig("DineInOrderNotAutoSplit"))
                    {
                        //do nothing
                    }
                    else
                    {
                        orgOrderID = this.OrderID;
                        AutoSplitOrder();
                    }
                }
                #endregion

                // Unlocks the order unless no id was ever assigned (-1).
                if (this.OrderID != -1)  GlobalFunctions.UnLockOrder(this.OrderID);

                // With SendAllAutoPay, the payment panel opens and, if it became visible, payment
                // is confirmed at once with the receipt box unticked.
                if (CNN.boolConfig("SendAllAutoPay"))
                {
                    btnPay_Click(sender, e);
                    if (palPay.Visible)
                    {
                        chkReceipt.Checked = false;
                        SendAllAutoPay = true;
                        bnconfirm_Click(sender, e);
                    }
                }

                // NotNewOrderAfterSendAll keeps the order on screen. Every line is marked finished
                // locally and AcceptChanges commits that, so the rows no longer report as
                // modified. Otherwise a blank order starts.
                if (CNN.boolConfig("NotNewOrderAfterSendAll"))
                {
                    setOrderType2(this.OrderType);
                    for (int i = 0; i < this.OrderDetailDataTable.Rows.Count; i++)
                    {
                        this.OrderDetailDataTable.Rows[i]["finished"] = 1;
                    }
                    this.OrderDetailDataTable.AcceptChanges();

                    ClearFlag();

                    this.refreshPnlist();
                }
                else
                {
                    this.NewOrder();
                }
			}
			else
			{
                if (TodaysID<2 && CNN.telinfo.IndexOf("5550100123") !=-1)
                {
                    Common.GlobalFunctions.TestLog("not Save and not print.");
                }
			}

            if (TodaysID < 2 && CNN.telinfo.IndexOf("5550100123") != -1)
            {
                Common.GlobalFunctions.TestLog("log end.");
            }

            // The button is re-enabled on every path that reaches this point, whether or not the
            // save succeeded.
            this.bnsendall.Enabled = true;

            // MainLoadTable is cleared for any type other than Lib.ORDER_TYPE.堂吃, so a return to
            // table selection below needs that type or DefaultLoadPage 2.
            if (this.OrderType != (int)Lib.ORDER_TYPE.堂吃)
                this.MainLoadTable = false;

            if (!CNN.boolConfig("MenuMultiSelect"))
                MultiSelect = false;

            // A failed save stops here, so no navigation and no customer-display reset follow.
            // StayOnOrderPageAfterSendAll keeps the form in place.
            if (!isSave) return;
            if (!CNN.boolConfig("StayOnOrderPageAfterSendAll"))
            {
                // For Lib.ORDER_TYPE.堂吃 orders, the configured default page is restored unless it
                // is already 2.
                if (CNN.DefaultLoadPage != 2 && this.OrderType == (int)Lib.ORDER_TYPE.堂吃)
                    CNN.DefaultLoadPage = CNN.intConfig("DefaultLoadPage");

                // Destinations are tried in order: the manage-order screen, then table selection,
                // then the main menu for a new order when DefaultLoadPage is 3. If none applies,
                // the form stays.
                if (ComeFromManageOrder)
                {
                    this.ClearOrder();
                    GlobalFunctions.UnLockOrder(this.OrderID);
                    btOpenOrder_Click(sender, e);
                }
                else
                    if (CNN.DefaultLoadPage == 2 || this.MainLoadTable)
                    {
                        this.ClearOrder();
                        // The shared table form is recreated under the same MDI parent if it was
                        // closed, then shown and brought forward with auto-refresh on before this
                        // form hides.
                        if (CNN.TableForm.IsDisposed)
                        {
                            CNN.TableForm = new frmtableSelect();
                            CNN.TableForm.MdiParent = this.MdiParent;
                        }
                        CNN.TableForm.Show();
                        CNN.TableForm.Activate();
                        CNN.TableForm.BringToFront();
                        CNN.TableAutoRefresh = true;
                        this.Hide();
                    }
                    else
                        if (this.isNewOrder && OrderID == -1 && CNN.DefaultLoadPage == 3)
                        {
                            this.ClearOrder();
                            // Without MainMenuWaiterLogin, the waiter is cleared both on this form
                            // and in CNN before returning to the main menu.
                            if (!CNN.boolConfig("MainMenuWaiterLogin"))
                            {
                                WaiterID = -1;
                                CNN.WaiterID = -1;
                                lbWaiter.Text = "";
                            }
                            if (CNN.HomeForm.IsDisposed)
                            {
                                CNN.HomeForm = new frmMainMenu();
                                CNN.HomeForm.MdiParent = this.MdiParent;
                            }
                            CNN.HomeForm.Show();
                            CNN.HomeForm.Activate();
                            CNN.HomeForm.BringToFront();
                            this.Hide();
                        }
            }
            // Resets the customer display through the routine matching customerdisplayType 1 or 2,
            // passing empty text and "0". Other positive types do nothing.
            if (CNN.intConfig("customerdisplayType") > 0)
            {
                if (CNN.intConfig("customerdisplayType") == 1)
                {
                    CNN.CustomerDisplayLED1("", "0");
                }
                if (CNN.intConfig("customerdisplayType") == 2)
                {
                    CNN.CustomerDisplayLED2("", "0");
                }
            }
		}
	}
}

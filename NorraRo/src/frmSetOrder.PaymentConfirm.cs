/*
 * Handles the confirm-payment step of the order form. bnconfirm_Click checks the entered amount
 * against the unpaid balance, may ask for a cashier, manager or boss login and for card details,
 * saves an edited order, calls makepayment, then picks the screen to show next. makeCashPayment
 * writes the delivery tip with countFee and then records the payment through outputdb. outputdb
 * splits the tendered sum into invoice amount and tip, checks and debits a gift card, creates and
 * flags the invoice, stores card info and prints a check. Form fields such as paymenttype,
 * OrderID, tipAmt, TermPayAcctNo, mGiftCardNo and the txtinput/txtUnPaid/txtchange boxes carry
 * state between these steps. chktaxable_changedUpdateDB writes the taxable flag and tax of the
 * order row.
 */
using System;
using System.Drawing;
using System.Data;
using System.Windows.Forms;

using System.Data.SqlClient;
using System.Data.OleDb;
using System.Data.Sql;

using MySql.Data.MySqlClient;
using POSLink;
using LanriRo;
using Common;
using Microsoft.Win32;


namespace NorraRo
{
	/// <summary>
	/// Summary description for FrmSetOrder.
	/// </summary>
	public partial class frmSetOrder : System.Windows.Forms.Form
	{
		/// <summary>
		/// Runs the whole confirm flow; any check that fails returns before makepayment, so no
		/// invoice is written in that case.
		/// </summary>
		private void bnconfirm_Click(object sender, System.EventArgs e)
		{
			// payenable is false from just before makepayment until it returns, so a click
			// arriving in that window does nothing.
			if(!payenable)
				return;
			pay_process = true;

			// paymenttype -1 means no type chosen; with this setting the user only gets a message
			// and nothing else runs.
			if(CNN.boolConfig("MustChoicePaymentTypeBeforePay")&&this.paymenttype==-1){
				frmShowMess frmmsg = new frmShowMess("Please Select Payment Type.",5);
				frmmsg.ShowDialog();
				frmmsg.Dispose();
			}else{
				// A blank input is read as 0 so the conversions below do not throw on an empty
				// string.
				string strpay=this.txtinput.Text.Trim().Equals("")?"0":this.txtinput.Text.Trim();
				double dUnPaid;
				try
				{
					dUnPaid=System.Convert.ToDouble(txtUnPaid.Text);
				}
				catch
				{
					// An empty or blank unpaid box is set to "0" so the next line reads it as
					// zero; dUnPaid2 is the balance before paying and is compared with dUnPaidNew
					// afterwards.
					txtUnPaid.Text=this.txtUnPaid.Text.Trim().Equals("")?"0":this.txtUnPaid.Text.Trim();
				}
				double dUnPaid2 = System.Convert.ToDouble(txtUnPaid.Text);
				// Login checks are skipped only when both the SendAllAutoPay setting and the
				// SendAllAutoPay field are true.
				if(!CNN.boolConfig("SendAllAutoPay") || (CNN.boolConfig("SendAllAutoPay") && !SendAllAutoPay)){
					// A login is asked only when AppEdition is above 0 and either cash (type 5)
					// needs the boss password, or a cashier password is required and no cashier is
					// logged in or each payment needs it.
					if(CNN.intConfig("AppEdition")>0 && ((CNN.boolConfig("BossPasswordForCashPay") && paymenttype==5) || (CNN.boolConfig("RequiredPasswordForCashier") && (!GlobalConstants.blnCashierLogin || CNN.boolConfig("PasswordForEachPay")))) ){
						// A waiter already logged in from the main menu is taken as the cashier
						// without a prompt.
						if(CNN.boolConfig("MainMenuWaiterLogin") && GlobalConstants.blnWaiterLogin){
							GlobalConstants.blnCashierLogin=GlobalConstants.blnWaiterLogin;
							GlobalConstants.CurrentCashierID=CNN.WaiterID;
						}else{
							int[]loginret=new int[2];
							if(CNN.boolConfig("CashierAndManagerForCashPay") && paymenttype==5){
								loginret=new int[2];
								// WaiterLogin returns the ID at index 0 and the role at index 1;
								// -1 in either cancels the payment.
								loginret=LoginLib.WaiterLogin();
								if(loginret[1]==-1 || loginret[0]==-1) {
									return;
								}
								if(loginret[1]!=0 && loginret[1]!=3) {//only Manager and Cashier can pass
									return;
								}
								// EditSuatu makes the order be saved below before any payment is
								// recorded.
								EditSuatu=true;
								GlobalConstants.CurrentCashierID=loginret[0];
							}else if(CNN.boolConfig("BossPasswordForCashPay") && paymenttype==5){
								if(!LoginLib.BossPass()){
									return;
								}
								// ID 0 is stored as the cashier when a boss or manager password
								// approved the payment.
								GlobalConstants.CurrentCashierID=0;
							}else if((CNN.boolConfig("ManagePasswordForCashPay") && paymenttype==5) ||(CNN.boolConfig("ManagerCanEditWaiterDineOrder") && OrderType==1)){
								if(!LoginLib.SuperLogin()){
									return;
								}
								GlobalConstants.CurrentCashierID=0;
							}else if(CNN.boolConfig("WaiterManagerOnwerOrderForDineInNewEditPay") && OrderType==1 && WaiterID==-1){
								loginret=new int[2];
								loginret=LoginLib.WaiterLogin();
								if(loginret[1]==-1 || loginret[0]==-1) {
									return;
								}
								CNN.WaiterID=loginret[0];CNN.WaiterRole=loginret[1];
								WaiterID=CNN.WaiterID;
								EditSuatu=true;
								GlobalConstants.CurrentCashierID=CNN.WaiterID;
								if(CNN.boolConfig("MainMenuWaiterLogin")){
									GlobalConstants.blnWaiterLogin=true;
									GlobalConstants.blnCashierLogin=GlobalConstants.blnWaiterLogin;
									GlobalConstants.CurrentCashierID=CNN.WaiterID;
								}
							}else{
								// CashierGetloginID returns -1 when the login is not completed,
								// which cancels the payment.
								GlobalConstants.CurrentCashierID=LoginLib.CashierGetloginID();
								if(GlobalConstants.CurrentCashierID==-1) return;
								if(CNN.boolConfig("MainMenuWaiterLogin")){
									GlobalConstants.blnWaiterLogin=true;
                                    GlobalConstants.blnCashierLogin = GlobalConstants.blnWaiterLogin;
                                    CNN.WaiterID = GlobalConstants.CurrentCashierID;
								}
							}
						}
					}
				}
				
				// A balance of zero or less with a positive amount entered is refused; with
				// SendAllAutoPay it returns silently with no message.
				if(dUnPaid2<=0.00 && System.Convert.ToDouble(strpay)>0.00){
					if(CNN.boolConfig("SendAllAutoPay")) return;
					frmShowMess frmmsg = new frmShowMess("You can NOT PAY for this order because the balance is 0.\n You must void this order before you pay again.",5);
					frmmsg.ShowDialog();
					frmmsg.Dispose();
					return;
				}else if((dUnPaid2==0.00 || System.Convert.ToDouble(strpay)==0.00) && !CNN.boolConfig("PayForZero")){
					if(CNN.boolConfig("SendAllAutoPay")) return;
					frmShowMess frmmsg = new frmShowMess("You can NOT PAY for  0.",5);
					frmmsg.ShowDialog();
					frmmsg.Dispose();
					return;

				}
				// Manual card entry applies only to payment types below 5, which this code prompts
				// for as credit cards, and only when the terminal box is checked.
				if(CNN.boolConfig("TerminalPayWithAcctNo") && chkTerminalPay.Checked && paymenttype<5){
					TermPayAcctNo="";
					frmNumInput frmnum=new frmNumInput();
					frmnum.showTitle="Enter Credit Card Account Number:";
					frmnum.IsShowDot=false;
					frmnum.value="";
					frmnum.ShowDialog();
					if(frmnum.status){
						TermPayAcctNo=frmnum.value.Trim();
						// Dots and spaces are removed before the length checks.
						TermPayAcctNo=TermPayAcctNo.Replace(".","").Replace(" ","");
					}
					frmnum.Dispose();
					// A cancelled dialog leaves the number empty, so fewer than 2 digits cancels
					// the payment.
					if(TermPayAcctNo.Length < 2) return;
					if(TermPayAcctNo.Length>4){
						// Only the last four digits are kept, e.g. "123456789" becomes
						// "XXXXXXXXXXXX6789"; numbers of 2 to 4 digits are kept as entered.
						TermPayAcctNo="XXXXXXXXXXXX"+TermPayAcctNo.Substring(TermPayAcctNo.Length-4);
					}
					if(CNN.boolConfig("TerminalPayWithExpDate")){
						TermPayExpDate="";
						frmNumInput frmnumdt=new frmNumInput();
						frmnumdt.showTitle="Enter Credit Card ExpDate:";
						frmnumdt.IsShowDot=false;
						frmnumdt.value="";
						frmnumdt.ShowDialog();
						if(frmnumdt.status){
							TermPayExpDate=frmnumdt.value.Trim();
						}
						frmnumdt.Dispose();
						// An expiry date under 4 characters is dropped to empty, but the payment
						// still goes on.
						if(TermPayExpDate.Length<4) TermPayExpDate="";
					}

				}

				// On re-pay, card types are refused while the order still has more than 0.009 paid
				// by credit.
				if(REPayTag && paymenttype>0 && paymenttype<5 && CNN.boolConfig("creditcardpayment") && CNN.PaidByCrecit(OrderID) > 0.009 ){
					frmShowMess frmmsg = new frmShowMess("Credit Payment Type,MUST Return Before RE-Pay!",5);
                    frmmsg.ShowDialog();
					frmmsg.Dispose();
					return;
				}				
				// An edited order is saved first; if saving fails nothing is paid. Coupons are
				// saved in both branches when CouponVersion is on.
				if(EditSuatu){
					if(ComeFromManageeOrder) EditDirectPay=true;
					if(!SaveOrder(false,1)){
						frmShowMess frmmsg = new frmShowMess("Order NOT Save, No Change.",5);
						frmmsg.ShowDialog();
						frmmsg.Dispose();
						return;
					}
					if (CNN.intConfig("CouponVersion") > 0 && CouponList.Count > 0) {
						saveCoupon();
					}
					if(IfVoidSend() && CNN.boolConfig("OnlyRePrintVoidDishToKitchen")){
						// OrderTypeNoPrintPackage is searched as plain text, so an empty setting
						// excludes no type and a value such as "2,4" excludes types 2 and 4.
						if(CNN.config("OrderTypeNoPrintPackage").Trim().Length==0 || CNN.config("OrderTypeNoPrintPackage").IndexOf(this.OrderType.ToString())==-1)
							RePrintOrderPackage(true);
					}
				}else{
					if (CNN.intConfig("CouponVersion") > 0 && CouponList.Count > 0) {
						saveCoupon();
					}
				}

				if(CNN.boolConfig("CustomerMessagePageAfterPay")){
					palShow.Visible = false;
				}else{
					palShow.Visible = true;
				}
				bnconfirm.Enabled=false;
				payenable=false;
				// REPayTag is cleared so the re-pay credit check above runs once per re-pay.
				REPayTag=false;
				//If need set RE-Pay Order back to UnPaid
				if(rePay){
					// A re-paid order is set back to unpaid before the new payment is made.
					CNN.setOrderUnpaid(OrderID);
				}

				// Payment type copied before makepayment and used in the after-pay messages below.
				int newpaymenttype=this.paymenttype;
				makepayment();
				payenable=true;
				bnconfirm.Enabled=true;

				txtchange.Text=txtchange.Text.Trim().Length==0?"0.00":txtchange.Text.Trim();
				// The change is shown only for cash (type 5), when the label reads the translated
				// "Change" and the change exceeds 0.001.
				if(paymenttype==5 && lbchange.Text==CNN.funcLang("Change") && System.Convert.ToDouble(txtchange.Text)>0.001){
					if(CNN.intConfig("customerdisplayType")==2){
						CNN.CustomerDisplayLED2(txtchange.Text, "4");
					}else if(CNN.intConfig("customerdisplayType")==1){
						CNN.CustomerDisplayLED1(txtchange.Text, "4");
					}else{
						CNN.setcustomerdisplay(char.ConvertFromUtf32(0x1b)+"@\rChange:"+txtchange.Text);//Output customer diap change
					}
					if(!CNN.boolConfig("NoPupopChangeMessForCashPay")){
						int dispaysecond=CNN.intConfig("TimeoutChangeMessForCashPay");
						// The change message stays at least 5 seconds; a setting of 3 becomes 5.
						if(dispaysecond<5) dispaysecond=5;
						frmShowMess frmmsg=new frmShowMess(CNN.funcLang("Pay")+":"+txtinput.Text + "\r\n"+
							CNN.funcLang("Change")+":"+txtchange.Text + "\r\n" + CNN.funcLang("Pay")+ " "+CNN.funcLang("Success")+" .",dispaysecond,28);
						frmmsg.ShowDialog();
						frmmsg.Dispose();
						// After the message, displays of type 1 or 2 are sent the two control
						// strings below.
						if(CNN.intConfig("customerdisplayType")>0){
							CNN.setcustomerdisplay(char.ConvertFromUtf32(0x0c));
							CNN.setcustomerdisplay(char.ConvertFromUtf32(0x1b)+"s0");//Output customer diap change
						}
					}
				}

				bnconfirm.Enabled=true;
				pay_process=false;
				try
				{
					dUnPaid=System.Convert.ToDouble(txtUnPaid.Text);
				}
				catch
				{
					txtUnPaid.Text=this.txtUnPaid.Text.Trim().Equals("")?"0":this.txtUnPaid.Text.Trim();
				}
				// Balance after payment; compared with dUnPaid2 to decide what to show next.
				double dUnPaidNew = System.Convert.ToDouble(txtUnPaid.Text);
				// Card fields are cleared so the next payment cannot reuse them.
				TermPayAcctNo="";//set back to blank
				TermPayExpDate="";
				//refresh vip frontdisplay
				this.vipno.Text="";
				if(chkCoupon.Checked){
					chkCoupon.Checked=false;
					chkCoupon.Text="Coupon";
				}
				rePay=false;

				bool boolVoid=false;
				// boolVoid routes a delivery or pick-up order to the manage-order branch further
				// down.
				if((CNN.boolConfig("AllOrderTypeCanAddDcharge") || OrderType==0 || CNN.config("OrderTypeCanAddDcharge").IndexOf(OrderType.ToString())!=-1) && CNN.boolConfig("DeliveryReturnToManageAfterPay")) boolVoid=true;//外卖
				if(OrderType!=0 && OrderType!=1 && CNN.boolConfig("PickUpReturnToManageAfterPay")) boolVoid=true;//外卖 
				//for delivery and pick up from online
				if(isHomeCreditPay || isHomeCashPay){
					GlobalFunctions.UnLockOrder(OrderID);
					isHomeCreditPay=false;
					isHomeCashPay=false;
					isPayfromTablePage=false;
					ClearOrder();
					if(!CNN.boolConfig("MainMenuWaiterLogin")){
						WaiterID=-1;
						CNN.WaiterID=-1;
						lbWaiter.Text="";
					}
					CNN.HomeForm= new frmMainMenu();
					CNN.HomeForm.MdiParent=this.MdiParent;
					CNN.HomeForm.Show();
					CNN.HomeForm.Activate();
					CNN.HomeForm.BringToFront();
					this.Hide();

				}
				// A partial payment reopens the pay panel at once; partial_pay is cleared at the
				// end either way.
				if(partial_pay) {
					btnPay_Click(sender,e);
				}else{
					// With an unpaid balance left, the pay panel is opened again for the next
					// payment.
					if(CNN.boolConfig("StayPayUntilFinishMultPay") && dUnPaidNew>0.00 ) {
						if(CNN.boolConfig("CustomerMessagePageAfterPay")){
							// The message is built with 9999 as its time argument.
							frmShowMess frmmsg2=new frmShowMess("\r\n"+CNN.OrdertypesEn[OrderType]+" #"+CNN.getTodaysID(OrderID) +"\r\n\r\nPayment Type:"+CNN.hashpayment[newpaymenttype] + "\r\n",9999,28);
							frmmsg2.ShowDialog();
							frmmsg2.Dispose();
						}
						btnPay_Click(sender,e);
					}else if(isPayOrder && CNN.boolConfig("PageAfterPay") && CNN.DefaultLoadPage==3 && CNN.boolConfig("ReturnHomePageAfterPay")){
						if(CNN.boolConfig("CustomerMessagePageAfterPay")){
							frmShowMess frmmsg2=new frmShowMess("\r\n"+CNN.OrdertypesEn[OrderType]+" #"+CNN.getTodaysID(OrderID) +"\r\n\r\nPayment Type:"+CNN.hashpayment[newpaymenttype] + "\r\n",9999,28);
							frmmsg2.ShowDialog();
							frmmsg2.Dispose();
							palShow.Visible = true;
						}

						// The order lock is released before the form is cleared and the main menu
						// is shown.
						GlobalFunctions.UnLockOrder(OrderID);
						ClearOrder();
						if(!CNN.boolConfig("MainMenuWaiterLogin")){
							WaiterID=-1;
							CNN.WaiterID=-1;
							lbWaiter.Text="";
						}
						CNN.HomeForm= new frmMainMenu();
						CNN.HomeForm.MdiParent=this.MdiParent;
						CNN.HomeForm.Show();
						CNN.HomeForm.Activate();
						CNN.HomeForm.BringToFront();
						this.Hide();
					}else if(isPayOrder && CNN.boolConfig("PageAfterPay") && isPayfromTablePage || (CNN.DefaultLoadPage==2 && OrderType==1)){
						if(CNN.boolConfig("CustomerMessagePageAfterPay")){
							frmShowMess frmmsg2=new frmShowMess("\r\n"+CNN.OrdertypesEn[OrderType]+" #"+CNN.getTodaysID(OrderID) +"\r\n\r\nPayment Type:"+CNN.hashpayment[newpaymenttype] + "\r\n",9999,28);
							frmmsg2.ShowDialog();
							frmmsg2.Dispose();
							palShow.Visible = true;
						}

						GlobalFunctions.UnLockOrder(OrderID);
						isPayfromTablePage=false;
						ClearOrder();
						CNN.TableForm.Show();
						CNN.TableForm.Activate();
						CNN.TableForm.BringToFront();
						CNN.TableAutoRefresh=true;
						this.Hide();
					}else if(isPayOrder && CNN.boolConfig("PageAfterPay") && !isPayfromTablePage && ComeFromPayOrder){
						if(CNN.boolConfig("CustomerMessagePageAfterPay") && !partial_pay){
							frmShowMess frmmsg2=new frmShowMess("\r\n"+CNN.OrdertypesEn[OrderType]+" #"+CNN.getTodaysID(OrderID) +"\r\n\r\nPayment Type:"+CNN.hashpayment[newpaymenttype] + "\r\n",9999,28);
							frmmsg2.ShowDialog();
							frmmsg2.Dispose();
							palShow.Visible = true;
						}
						if(OrderID!=-1) GlobalFunctions.UnLockOrder(OrderID);
						ClearOrder();
						isPayOrder=false;
						ComeFromManageeOrder=false;
						ComeFromPayOrder=false;

						frmPayOrder frmPay=new frmPayOrder();//return to Payorder page if come from there
						frmPay.listSortByKeyControl=false;
						frmPay.MdiParent=this.MdiParent;
						frmPay.Show();
						this.Hide();
					}else if(isPayOrder && CNN.boolConfig("PageAfterPay") && !isPayfromTablePage && ( ( (CNN.DefaultLoadPage==1|| boolVoid)&& !ComeFromPayOrder) || ComeFromManageeOrder) ){//default came from managp order
						if(CNN.boolConfig("CustomerMessagePageAfterPay") && !partial_pay ){
							frmShowMess frmmsg2=new frmShowMess("\r\n"+CNN.OrdertypesEn[OrderType]+" #"+CNN.getTodaysID(OrderID) +"\r\n\r\nPayment Type:"+CNN.hashpayment[newpaymenttype] + "\r\n",9999,28);
							frmmsg2.ShowDialog();
							frmmsg2.Dispose();
							palShow.Visible = true;
						}

						GlobalFunctions.UnLockOrder(OrderID);
						isPayOrder=false;
						ClearOrder();

						btOpenOrder_Click(sender, e);
						
					}else if(isPayOrder && CNN.boolConfig("PageAfterPay") && isPayfromTablePage || (CNN.DefaultLoadPage==2) || MainLoadTable){
						if(CNN.boolConfig("CustomerMessagePageAfterPay") && !partial_pay){
							frmShowMess frmmsg2=new frmShowMess("\r\n"+CNN.OrdertypesEn[OrderType]+" #"+CNN.getTodaysID(OrderID) +"\r\n\r\nPayment Type:"+CNN.hashpayment[newpaymenttype] + "\r\n",9999,28);
							frmmsg2.ShowDialog();
							frmmsg2.Dispose();
							palShow.Visible = true;
						}
						
						GlobalFunctions.UnLockOrder(OrderID);
						isPayOrder=false;
						ClearOrder();
						isPayfromTablePage=false;
						CNN.TableForm.Show();
						CNN.TableForm.Activate();
						CNN.TableForm.BringToFront();
						CNN.TableAutoRefresh=true;
						this.Hide();
					}else if(isPayOrder && CNN.boolConfig("PageAfterPay") && ComeFromSplitOrder){
						if(CNN.boolConfig("CustomerMessagePageAfterPay") && !partial_pay){
							frmShowMess frmmsg2=new frmShowMess("\r\n"+CNN.OrdertypesEn[OrderType]+" #"+CNN.getTodaysID(OrderID) +"\r\n\r\nPayment Type:"+CNN.hashpayment[newpaymenttype] + "\r\n",9999,28);
							frmmsg2.ShowDialog();
							frmmsg2.Dispose();
							palShow.Visible = true;
						}
						ClearOrder();
						this.Hide();
					}else if(dUnPaidNew<0.01){
						GlobalFunctions.UnLockOrder(OrderID);
						this.palPay.Visible=false;
						txtinput.Text="0.00";txtchange.Text="0.00";
						showMenu();
						//if Set default Type after pay or Change order type
						if(CNN.boolConfig("OrderTypeChangeToDefaultTypeAfterPay")){
							CNN.OrderType=CNN.intConfig("DefaultOrderType");
							OrderType=CNN.OrderType;
							setOrderType2(OrderType);
						}
						NewOrder();
						isPayOrder=false;
					}else if(dUnPaid2!=dUnPaidNew ){
						txtinput.Text=txtUnPaid.Text;
						txtchange.Text="0.00";
					}
				}
				partial_pay=false;
			}
		}
		
		/// <summary>
		/// A checked chkPaytaxable marks the order not taxable with tax 0; unchecked stores the
		/// number in lblTax, which must parse as a number.
		/// </summary>
		private void chktaxable_changedUpdateDB()
		{
			string sqlupdate;
			MyDBC Msqlcon=new MyDBC();
			if(this.chkPaytaxable.Checked){
				sqlupdate="update  orders set  taxable = false ,Tax = 0.00000 where OrderID ="+this.OrderID;
			}else{
				sqlupdate="update  orders set  taxable = true  , Tax ="+System.Convert.ToDouble(this.lblTax.Text).ToString()+" where OrderID ="+this.OrderID ;                                               
			}
			DbClass db=Msqlcon;
			db.UpdateDB(Msqlcon.Mysqlconn,sqlupdate);
			Msqlcon.Mysqlconn.Close();
			Msqlcon.Mysqlconn.Dispose();
			Msqlcon=null;
		}
	
		
		/// <summary>
		/// countFee runs whether or not outputdb then succeeds; the result is outputdb's.
		/// </summary>
		private bool makeCashPayment()
		{
			countFee();
			bool flag=outputdb();
			return flag;
		}

		/// <summary>
		/// Stores the value in lblTipDel as the order's Gratuity and logs the query for payment
		/// types below 5.
		/// </summary>
		private void countFee()
		{
			MyDBC Msqlcon=new MyDBC();
			string sqlupdate;
			sqlupdate = "update  orders set Gratuity = "+System.Convert.ToDouble(this.lblTipDel.Text).ToString()+" where OrderID="+this.OrderID ;          
			DbClass db=Msqlcon;
			db.UpdateDB(Msqlcon.Mysqlconn,sqlupdate);
			Msqlcon.Mysqlconn.Close();
			Msqlcon.Mysqlconn.Dispose();
			Msqlcon=null;
			if(paymenttype<5) GlobalFunctions.WriteDebugLog("Pay Log:"+sqlupdate);	
		}

		/// <summary>
		/// Works out amount and tip for one payment, writes the invoice and gift-card records,
		/// prints a check, and lowers txtUnPaid; returns false when the gift card or invoice step
		/// fails.
		/// </summary>
		private bool outputdb()
		{
			double amount;
			string strpay=this.txtinput.Text.Trim().Equals("")?"0":this.txtinput.Text.Trim();
			double pay=System.Convert.ToDouble(strpay);
			string strchange=this.txtchange.Text==""?"0":this.txtchange.Text.Trim();
			txtUnPaid.Text=this.txtUnPaid.Text==""?"0":this.txtUnPaid.Text.Trim();
			double drplTiptemp=0.0;
			// Change of zero or more means the balance is covered: unpaid 55, tipAmt 5, pay 60
			// gives amount 50 and tip 5.
			if(System.Convert.ToDouble(strchange)>=0.00)
			{
				amount=System.Convert.ToDouble(txtUnPaid.Text)-tipAmt;//TIP是在按总金额后计算出来的，未付的金额还要先扣掉TIP
				drplTiptemp=tipAmt;
			}
			else
			{
				// An underpayment first covers the amount and leaves the rest as tip: unpaid 55,
				// tipAmt 5, pay 52 gives amount 50 and tip 2; pay 30 gives amount 30 and tip 0.
				if(pay>System.Convert.ToDouble(txtUnPaid.Text)-tipAmt)
				{
					amount=System.Convert.ToDouble(txtUnPaid.Text)-tipAmt;
					drplTiptemp=pay-amount;
				}
				else
				{
					amount=pay;
					drplTiptemp=0.0;
				}
			}

			int invoiceID=0;
			// The tip is split by share of the value in lbconclusion: tipAmt 6, lbconclusion 60,
			// pay 20 gives tip 2 and amount 18.
			if(CNN.boolConfig("MultPayTipSplitByAmountPercent") && tipAmt>0.009 && System.Convert.ToDouble(txtUnPaid.Text)>0.00){
				drplTiptemp=tipAmt*(pay/System.Convert.ToDouble(this.lbconclusion.Text));
				amount=pay-drplTiptemp;
			}else if(CNN.boolConfig("PayTipOneByOneForMulitPay") && tipAmt>0.009 && System.Convert.ToDouble(txtUnPaid.Text)>0.00){
				// The tip not yet on earlier invoices is charged to this payment, never below
				// zero; if all 6 is already invoiced, the tip is 0 and amount equals pay.
				drplTiptemp=tipAmt-CNN.getOrderInvoiceTip(OrderID);
				if(drplTiptemp<0) drplTiptemp=0;
				amount=pay-drplTiptemp;
			}
			// A gift card that cannot cover amount plus tip is turned down before any invoice
			// is made.
			if(paymenttype==6 && !CNN.boolConfig("EnableGiftCardForPaymentTypeOnly")){
				MyDBC Msqlgc=new MyDBC();
				DataTable dtgcchk=new DataTable();
				Msqlgc.TableFill(Msqlgc.Mysqlconn,"select balance from giftcard  where cardid='"+MySqlHelper.EscapeString(this.mGiftCardNo)+"'",ref dtgcchk);
				Msqlgc.Mysqlconn.Close();
				Msqlgc.Mysqlconn.Dispose();
				// When no card row matches, this check is passed over.
				if(dtgcchk.Rows.Count>0 && System.Convert.ToDouble(dtgcchk.Rows[0]["balance"])-amount-drplTiptemp<0){
					frmShowMess frmmsg6 = new frmShowMess("The balance in this gift card is not enough to pay this bill.",5);
					frmmsg6.ShowDialog();frmmsg6.Dispose();
					return false;
				}
			}
			// createinvoice returns -1 on failure; the gift card has not been debited at that
			// point.
			invoiceID=CNN.createinvoice(amount,drplTiptemp,paymenttype,OrderID);
			if(invoiceID==-1){
				frmShowMess frmmsg = new frmShowMess("There is many errors when Creating a New Invoice.-outputdb",true);
				frmmsg.ShowDialog();
				frmmsg.Dispose();
				return false;
			}
			if(paymenttype<5) GlobalFunctions.WriteDebugLog("Termianl Pay Log:InvoiceID = "+invoiceID+"|OrderID ="+OrderID + "|Amount = "+amount+"|Tip = "+ drplTiptemp+"|PaymentType = "+ paymenttype);

			MyDBC Msqlcon=new MyDBC();
			// TotalAmount stores amount plus tip; the stored number is the masked one from
			// bnconfirm_Click, passed through des.Encrypt.
			if(CNN.boolConfig("TerminalPayWithAcctNo") && paymenttype<5 && TermPayAcctNo.Length>0){
				TripleDES des=new TripleDES();
				string strusql="insert into credittransinfo(InvoiceID,CC_Number,Amount,TotalAmount,ExpDate) VALUES("+invoiceID.ToString()+",'"+des.Encrypt(TermPayAcctNo)+"',"+ amount.ToString()+","+(amount+drplTiptemp).ToString()+",'"+MySqlHelper.EscapeString(TermPayExpDate)+"')";
				DbClass db=Msqlcon;
				db.UpdateDB(Msqlcon.Mysqlconn,strusql);
				GlobalFunctions.WriteDebugLog("Terminal Pay Log(TerminalPayWithAcctNo):InvoiceID = "+invoiceID.ToString());
			}
			//update Gift Card Balance
			if(paymenttype==6 && !CNN.boolConfig("EnableGiftCardForPaymentTypeOnly")){
				string strselgc="select cardid,balance,AmountTotal from giftcard  where cardid='"+MySqlHelper.EscapeString(this.mGiftCardNo)+"'";
				DataTable dtgc=new DataTable();
				Msqlcon.TableFill(Msqlcon.Mysqlconn,strselgc,ref dtgc);
				// The balance is read again and the same amount plus tip is taken off it.
				double dGiftBalance=System.Convert.ToDouble(dtgc.Rows[0]["balance"])-amount-drplTiptemp;
				if(dGiftBalance>=0){
					// A card emptied to exactly 0 gets SaleAmountTotal set to its AmountTotal;
					// otherwise the payment is added to SaleAmountTotal.
					if(dGiftBalance==0)
						strselgc="update giftcard  set Balance= "+dGiftBalance.ToString()+", SaleAmountTotal= "+Convert.ToString(dtgc.Rows[0]["AmountTotal"])+" where CardID='"+MySqlHelper.EscapeString(this.mGiftCardNo)+"'";
					else
						strselgc="update giftcard  set Balance= "+dGiftBalance.ToString()+", SaleAmountTotal=SaleAmountTotal + "+(amount+drplTiptemp).ToString()+" where CardID='"+MySqlHelper.EscapeString(this.mGiftCardNo)+"'";
					DbClass dbgc=Msqlcon;
					dbgc.UpdateDB(Msqlcon.Mysqlconn,strselgc);
					// With ManCashier the log row also stores the current cashier ID in
					// cashierWaiterID.
					if(CNN.boolConfig("ManCashier")){ 
						strselgc="insert into  giftcardlog(CardID, OperateTime, OperateType, CardAmount, Balance, WaiterID,InvoiceID,cashierid,cashierWaiterID) values('"+MySqlHelper.EscapeString(this.mGiftCardNo)+"',current_timestamp,'S',"+(amount+drplTiptemp).ToString()+","+dGiftBalance.ToString()+","+this.WaiterID+","+invoiceID.ToString()+","+CNN.config("CashierID") +","+GlobalConstants.CurrentCashierID+")";
					}else{ 
						strselgc="insert into  giftcardlog(CardID, OperateTime, OperateType, CardAmount, Balance, WaiterID,InvoiceID,cashierid) values('"+MySqlHelper.EscapeString(this.mGiftCardNo)+"',current_timestamp,'S',"+(amount+drplTiptemp).ToString()+","+dGiftBalance.ToString()+","+this.WaiterID+","+invoiceID.ToString()+","+CNN.config("CashierID") +")";
					}
					dbgc.UpdateDB(Msqlcon.Mysqlconn,strselgc);
				}else{
					frmShowMess frmmsg5 = new frmShowMess("The balance in this gift card is not enough to pay this bill.",5);
					frmmsg5.ShowDialog();frmmsg5.Dispose();
					return false;
				}
				// The card number is cleared only after a successful debit.
				mGiftCardNo="";
			}

			// OpTag 1 flags this invoice, but only when amount plus tip is not zero.
			string strUpdateinvoice="update invoice  set OpTag = 1  where amount+tip <>0 and  OrderID = "+OrderID+" and InvoiceID = "+invoiceID;	
			//Save Changes for Pay
			if(CNN.boolConfig("SavePayAmountAndChange"))
				strUpdateinvoice="update invoice  set OpTag = 1,PayAmount = "+pay+",PayChange="+System.Convert.ToDouble(strchange).ToString()+"  where amount+tip <>0 and  OrderID = "+OrderID+" and InvoiceID = "+invoiceID;	
			DbClass db1=Msqlcon;
			db1.UpdateDB(Msqlcon.Mysqlconn,strUpdateinvoice);
			Msqlcon.Mysqlconn.Close();
			Msqlcon.Mysqlconn.Dispose();
			Msqlcon=null;
			if(paymenttype<5) GlobalFunctions.WriteDebugLog("Terminal Pay Log:"+strUpdateinvoice);
			// The order update gets amount plus tip, and its result is what outputdb returns.
			bool flag=updateOrderData(amount+drplTiptemp);
			isNewOrder=false;
			// A check prints when the receipt box is checked, or IsDirectPayPrintingControl is on
			// and the order is unfinished or an edited direct pay; gift-card payments with either
			// gift print setting also print.
			if(!(!this.chkReceipt.Checked && (!CNN.boolConfig("IsDirectPayPrintingControl") || (CNN.getOrderFinish(OrderID)==1 && !this.EditDirectPay)))||
				((CNN.boolConfig("MustPrintCheckForGiftPay")||CNN.boolConfig("PrintGiftCardInfoForPayment")) && paymenttype==6)){//print check
				if(CNN.boolConfig("EditDirectPayNotPrintCheck") && this.EditDirectPay){
				}else{
					// These flags steer PrintOrderCheck and are reset just below in every case.
					if(CNN.getOrderFinish(OrderID)!=1 || this.EditDirectPay) DirectPay=true;//直接付款后检查
					if(OrderType==1 && CNN.getOrderFinish(OrderID)==1) PayPrintCheck=true;
					if(CNN.boolConfig("MustPrintCheckForGiftPay") && paymenttype==6) PayPrintCheck=true;
					PrintOrderCheck(invoiceID);
				}
			}
			DirectPay=false;
			EditDirectPay=false;
			PayPrintCheck=false;
			if(flag){
				// The unpaid box drops only when the order update succeeded: 55 - 50 - 5 shows
				// "0.00".
				this.txtUnPaid.Text=Common.Globals.StringFormat(System.Convert.ToDouble(txtUnPaid.Text)-amount-drplTiptemp,"0.00");
			}
			return flag;

		}
	}
}

/*
 * Drives the payment panel of the order form. The pay button checks that some payment type is
 * enabled and asks for a manager login when configured. It then either opens the panel with the
 * unpaid balance or handles an order that is already settled, offering a re-pay or releasing its
 * table. Radio-button handlers funnel into setPayType, which stores the numeric payment type in
 * paymenttype and reshapes the panel for card, cash or other tenders. makepayment reads that type
 * to open the drawer, route the charge to cash, gift or NFC card handling and run post-payment
 * updates. The cancel button undoes the panel state and navigates back to wherever the order came
 * from.
 */
using MySql.Data.MySqlClient;
using LanriRo;
using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
namespace NorraRo
{
	public partial class frmSetOrder : Form
	{
		private void btnPay_Click(object sender, EventArgs e)
		{
			// True when at least one tender is usable: a card or cash type not switched off, a
			// nonzero gift-card version, or any opt-in type enabled. With none usable the click
			// does nothing at all.
			bool hasPaymentType = !CNN.boolConfig("NoTSupportVISA") || !CNN.boolConfig("NoTSupportMaster") || !CNN.boolConfig("NoTSupportAmex") || !CNN.boolConfig("NoTSupportDiscover") || !CNN.boolConfig("NoTSupportCash") || CNN.intConfig("GiftCardVersion") != 0 || CNN.boolConfig("EnableCheckForPaymentType") || CNN.boolConfig("EnableHouseAcctForPaymentType") || CNN.boolConfig("EnableDebitForPaymentType") || CNN.boolConfig("EnableClubForPaymentType") || CNN.boolConfig("EnableComplForPaymentType") || CNN.boolConfig("EnableCartForPaymentType");
			if (hasPaymentType)
			{
				// Opening from the table page skips the password. Clearing isLogin first makes
				// SuperLogin prompt again instead of reusing an earlier login, and a failed login
				// leaves the panel closed.
				if (CNN.boolConfig("PayNeedManagePassword") && !this.isPayfromTablePage)
				{
					CNN.isLogin = false;
					if (!LoginLib.SuperLogin())
					{
						return;
					}
				}
				// Resets the NFC card-method choice to credit (EDCTypeNFC 1), highlighting credit
				// and dimming debit, so each payment starts from the same default.
				this.rdCredit.Checked = true;
				this.EDCTypeNFC = 1;
				this.rdCredit.BackColor = Color.White;
				this.rdDebit.BackColor = Color.Khaki;
				this.AutoPhone.Enabled = false;
				this.palListEd.Visible = false;
				this.plSpecialEdit.Visible = false;
				if (!CNN.boolConfig("MenuMultiSelect"))
				{
					this.MultiSelect = false;
				}
				// An order with no detail rows cannot be paid, so the click falls through
				// silently.
				if (this.OrderDetailDataTable.Rows.Count > 0)
				{
					double orderPaidAmount = CNN.getOrderPaidAmount(this.OrderID);
					// Balance = displayed total minus what the database already records as paid;
					// e.g. total 25.00 with 10.00 paid leaves 15.00.
					double unpaid = Convert.ToDouble(this.lbconclusion.Text) - orderPaidAmount;
					if (this.chOtherCharge.Checked)
					{
						this.chOtherCharge.Text = CNN.config("OtherChargeText") + "(=" + Common.Globals.StringFormat(this.OtherCharge, "$0.00") + ")";
					}
					else
					{
						this.chOtherCharge.Text = CNN.config("OtherChargeText") + "(=$0.00)";
					}
					// The 0.001 tolerance absorbs floating-point residue, so a total of 25.00
					// against 25.00 paid counts as settled rather than as a tiny balance.
					if (unpaid > 0.001)
					{
						this.numKey2.InputControl = this.txtinput;
						// With auto-point input, the keypad types into a separate, initially empty
						// field instead of into the prefilled amount.
						if (CNN.boolConfig("PayInputAmountAutoPoint"))
						{
							this.txtPayInput.Text = "";
							this.txtPayInput.Visible = true;
							this.numKey2.InputControl = this.txtPayInput;
						}
						this.txtUnPaid.Text = Common.Globals.StringFormat(unpaid, "0.00");
						this.txtinput.Text = this.txtUnPaid.Text;
						this.hideMenu();
						this.palPay.Visible = true;
						// In portrait layouts the panel is widened to nearly the full form and
						// raised above other controls.
						if (CNN.WinFormWidth < CNN.WinFormHeight)
						{
							this.palPay.Width = CNN.WinFormWidth - 25;
							this.palPay.BringToFront();
						}
						// Either preselects Visa as type 1 or, when a choice is mandatory, clears
						// every selection so paymenttype is -1 until the user picks one.
						if (CNN.boolConfig("AutoAddCcChargeWhenOrder"))
						{
							this.rdvisa.Checked = true;
							this.setPayType(this.rdvisa, 1);
						}
						else if (CNN.boolConfig("MustChoicePaymentTypeBeforePay"))
						{
							this.InitPayType();
						}
						this.isPayOrder = true;
						this.wScreenPayType();
					}
					else
					{
						// -2 marks that the re-pay question was never asked; it decides below
						// whether the 'already paid' message is shown.
						int result = -2;
						bool paidByCash = CNN.PaidByCashOrTeam(this.OrderID);
						// Re-pay is offered only when integrated card payment is off or the order
						// was settled by cash or team; otherwise the order is treated as closed.
						if (!CNN.boolConfig("creditcardpayment") || paidByCash)
						{
							if (CNN.boolConfig("SendAllAutoPay"))
							{
								return;
							}
							frmShowMess rePayMess = new frmShowMess(-1, "Do you want to Re-Pay?");
							rePayMess.ShowDialog();
							result = rePayMess.Result;
							rePayMess.Dispose();
							if (result == 1)
							{
								this.REPayTag = true;
								// A re-pay charges the whole order again, ignoring the amount
								// already recorded as paid.
								unpaid = Convert.ToDouble(this.lbconclusion.Text);
								if (this.chOtherCharge.Checked)
								{
									this.chOtherCharge.Text = CNN.config("OtherChargeText") + "(=" + Common.Globals.StringFormat(this.OtherCharge, "$0.00") + ")";
								}
								else
								{
									this.chOtherCharge.Text = CNN.config("OtherChargeText") + "(=$0.00)";
								}
								if (unpaid > 0.001)
								{
									this.numKey2.InputControl = this.txtinput;
									if (CNN.boolConfig("PayInputAmountAutoPoint"))
									{
										this.txtPayInput.Text = "";
										this.txtPayInput.Visible = true;
										this.numKey2.InputControl = this.txtPayInput;
									}
									this.txtUnPaid.Text = Common.Globals.StringFormat(unpaid, "0.00");
									this.txtinput.Text = this.txtUnPaid.Text;
									this.hideMenu();
									this.palPay.Visible = true;
									if (CNN.boolConfig("AutoAddCcChargeWhenOrder"))
									{
										this.rdvisa.Checked = true;
										this.setPayType(this.rdvisa, 1);
									}
									else if (CNN.boolConfig("MustChoicePaymentTypeBeforePay"))
									{
										this.InitPayType();
									}
									this.isPayOrder = true;
									this.rePay = true;
								}
								return;
							}
						}
						this.isPayOrder = false;
						// The message appears only when no re-pay dialog was shown; declining the
						// dialog skips it but still runs the table release below.
						if (result == -2)
						{
							frmShowMess paidMess = new frmShowMess("This Order is Paided or Pay Zero.", frmShowMess.btnType.OK);
							paidMess.ShowDialog();
							paidMess.Dispose();
						}
						// Removing the order-to-table link frees the table; when the form was
						// opened from the table page it returns to the table screen and hides
						// itself.
						if (this.TablesID != string.Empty)
						{
							MyDBC myDBC = new MyDBC();
							string command = string.Concat(new object[]
							{
								"delete from orderntable   where orderid =",
								this.OrderID,
								" and tbID ='",
								MySqlHelper.EscapeString(this.TablesID),
								"'"
							});
							myDBC.UpdateDB(myDBC.Mysqlconn, command, null);
							myDBC.Mysqlconn.Close();
							myDBC.Mysqlconn.Dispose();
							myDBC = null;
							if (this.isPayfromTablePage)
							{
								this.btTable_Click(sender, e);
								base.Hide();
							}
						}
						if (this.isPayOrder && CNN.boolConfig("PageAfterPay") && !this.isPayfromTablePage)
						{
							this.btOpenOrder_Click(sender, e);
						}
						if (this.isPayOrder && CNN.boolConfig("PageAfterPay") && this.isPayfromTablePage)
						{
							this.btTable_Click(sender, e);
							base.Hide();
						}
					}
				}
			}
		}
		private void showMenu()
		{
			this.palShow.Visible = true;
		}
		private void hideMenu()
		{
			this.palShow.Visible = false;
		}
		/// <summary>
		/// Each handler passes its button and a fixed type code: 1 Visa, 2 Master, 3 Amex, 4
		/// Discover, 5 cash, 6 gift, 7 check, 12 house. The same codes drive makepayment.
		/// </summary>
		private void rdvisa_CheckedChanged(object sender, EventArgs e)
		{
			this.setPayType(this.rdvisa, 1);
		}
		private void rdMaster_CheckedChanged(object sender, EventArgs e)
		{
			this.setPayType(this.rdMaster, 2);
		}
		private void rdAm_CheckedChanged(object sender, EventArgs e)
		{
			this.setPayType(this.rdAm, 3);
		}
		private void rdDis_CheckedChanged(object sender, EventArgs e)
		{
			this.setPayType(this.rdDis, 4);
		}
		private void rdCash_CheckedChanged(object sender, EventArgs e)
		{
			this.setPayType(this.rdCash, 5);
		}
		private void rdGift_CheckedChanged(object sender, EventArgs e)
		{
			this.setPayType(this.rdGift, 6);
		}
		private void rdCheck_CheckedChanged(object sender, EventArgs e)
		{
			this.setPayType(this.rdCheck, 7);
		}
		private void rdHouse_CheckedChanged(object sender, EventArgs e)
		{
			this.setPayType(this.rdHouse, 12);
		}
		/// <summary>
		/// Sets paymenttype to -1 and unmarks every main tender, so no type is selected. Optional
		/// buttons are touched only when visible.
		/// </summary>
		private void InitPayType()
		{
			this.paNFCMethod.Visible = false;
			this.paymenttype = -1;
			this.rdvisa.Checked = false;
			this.rdvisa.FlatStyle = FlatStyle.Standard;
			this.rdMaster.Checked = false;
			this.rdMaster.FlatStyle = FlatStyle.Standard;
			this.rdAm.Checked = false;
			this.rdAm.FlatStyle = FlatStyle.Standard;
			this.rdDis.Checked = false;
			this.rdDis.FlatStyle = FlatStyle.Standard;
			this.rdCash.Checked = false;
			this.rdCash.FlatStyle = FlatStyle.Standard;
			this.palCash2.Visible = false;
			bool visible = this.rdGift.Visible;
			if (visible)
			{
				this.rdGift.Checked = false;
				this.rdGift.FlatStyle = FlatStyle.Standard;
			}
			visible = this.rdCheck.Visible;
			if (visible)
			{
				this.rdCheck.Checked = false;
				this.rdCheck.FlatStyle = FlatStyle.Standard;
			}
			visible = this.rdHouse.Visible;
			if (visible)
			{
				this.rdHouse.Checked = false;
				this.rdHouse.FlatStyle = FlatStyle.Standard;
			}
		}
		/// <summary>
		/// Runs on both check and uncheck events. Only a check updates paymenttype; an uncheck just
		/// restores the plain label, so the last checked type stays in force.
		/// </summary>
		private void setPayType(RadioButton rdbt, int iPayType)
		{
			if (rdbt.Checked)
			{
				this.paymenttype = iPayType;
				rdbt.FlatStyle = FlatStyle.System;
				rdbt.Text = CNN.hashpayment[iPayType] + "[√]";
			}
			else
			{
				rdbt.FlatStyle = FlatStyle.Standard;
				rdbt.Text = CNN.hashpayment[iPayType];
			}
			// Terminal-only mode applies when integrated card payment is off but terminal pay is
			// on. It hides both card-method panels and forces the terminal checkbox on.
			bool terminalOnly = !CNN.boolConfig("creditcardpayment") && CNN.boolConfig("TerminalPay");
			if (terminalOnly)
			{
				this.palCredMethod.Visible = false;
				this.paNFCMethod.Visible = false;
				this.chkTerminalPay.Checked = true;
			}
			else
			{
				// CreditAPI 0 shows the classic card-method panel for types 1–4; CreditAPI 1 shows
				// the NFC panel with its credit/debit buttons hidden.
				this.palCredMethod.Visible = (iPayType >= 1 && iPayType <= 4 && CNN.CreditAPI == 0);
				if (iPayType >= 1 && iPayType <= 4 && CNN.CreditAPI == 1)
				{
					this.paNFCMethod.Visible = true;
					this.rdCredit.Visible = false;
					this.rdDebit.Visible = false;
				}
				if (iPayType >= 1 && iPayType <= 4)
				{
					// Card types reset the tendered amount to the full unpaid balance; any extra
					// typed later is read as tip, matching the 'Tip' label below.
					this.txtinput.Text = this.txtUnPaid.Text;
				}
			}
			// The alternate cash panel is placed over the standard one, and PaymentCashPanelStyle
			// 0 or 1 decides which appears for cash (type 5).
			this.palCash2.Left = this.palCash.Left;
			this.palCash2.Top = this.palCash.Top;
			if (CNN.intConfig("PaymentCashPanelStyle") == 0)
			{
				this.palCash.Visible = (iPayType == 5);
				this.palCash2.Visible = false;
			}
			if (CNN.intConfig("PaymentCashPanelStyle") == 1)
			{
				this.palCash2.Visible = (iPayType == 5);
				this.palCash.Visible = false;
			}
			bool isCardPay = iPayType >= 1 && iPayType <= 4;
			if (isCardPay)
			{
				this.lbchange.Text = CNN.funcLang("Tip");
				// With auto card charge on, the extra-charge box is checked and shown for cards,
				// and hidden and zeroed with OtherCharge for every other tender.
				if (CNN.boolConfig("AutoAddChargeWhenCreditCardPay"))
				{
					this.chOtherCharge.Visible = true;
					this.chOtherCharge.Checked = true;
				}
			}
			else
			{
				this.lbchange.Text = CNN.funcLang("Change");
				if (CNN.boolConfig("AutoAddChargeWhenCreditCardPay"))
				{
					this.chOtherCharge.Checked = false;
					this.chOtherCharge.Visible = false;
					this.OtherCharge = 0.0;
				}
			}
			if (CNN.boolConfig("TermCreditPayNotPrintCheck"))
			{
				// This branch runs only when TermCreditPayNotPrintCheck is true, so a terminal
				// card payment always ends with the receipt box unchecked. Other payments follow
				// the showrecieptafterconfirm setting.
				bool terminalCardPay = iPayType >= 1 && iPayType <= 4 && this.chkTerminalPay.Checked && !CNN.boolConfig("creditcardpayment");
				if (terminalCardPay)
				{
					this.chkReceipt.Checked = !CNN.boolConfig("TermCreditPayNotPrintCheck");
				}
				else
				{
					this.chkReceipt.Checked = CNN.boolConfig("showrecieptafterconfirm");
				}
			}
			this.UnsetPayType(rdbt, iPayType);
		}
		/// <summary>
		/// Keeps two radio groups exclusive while the extra group box is visible. Checking a type
		/// 8–11 clears all main tenders, and checking any other type clears the four extra buttons.
		/// </summary>
		private void UnsetPayType(RadioButton rdbt, int iPayType)
		{
			if (this.ExtPaygB.Visible)
			{
				if (rdbt.Checked)
				{
					bool isExtPayType = iPayType >= 8 && iPayType <= 11;
					if (isExtPayType)
					{
						this.rdvisa.Checked = false;
						this.rdMaster.Checked = false;
						this.rdAm.Checked = false;
						this.rdDis.Checked = false;
						this.rdCash.Checked = false;
						this.rdGift.Checked = false;
						this.rdCheck.Checked = false;
						this.rdHouse.Checked = false;
					}
					else
					{
						this.rdbedit.Checked = false;
						this.rdClub.Checked = false;
						this.rdCompl.Checked = false;
						this.rdCart.Checked = false;
					}
				}
				// Any non-cash type in this mode also hides both cash panels, overriding the
				// style-based choice made in setPayType.
				if (iPayType != 5)
				{
					this.palCash2.Visible = false;
					this.palCash.Visible = false;
				}
			}
		}
		/// <summary>
		/// Cancels payment: closes the panel, zeroes tendered and change, and restores caller-ID
		/// auto phone only when a COM port is configured and caller ID is enabled.
		/// </summary>
		private void Button22_Click(object sender, EventArgs e)
		{
			this.palShow.Visible = true;
			this.palPay.Visible = false;
			this.txtinput.Text = "0.00";
			this.txtchange.Text = "0.00";
			this.showMenu();
			this.AutoPhone.Enabled = (CNN.AutoPhone || CNN.boolConfig("SaveCurrentOrderAndAutoLoadPhoneWhenCallIn"));
			if (CNN.config("ComPort").Length == 0 || !CNN.boolConfig("CallIDflag"))
			{
				this.AutoPhone.Enabled = false;
			}
			this.rePay = false;
			this.REPayTag = false;
			// Customer display types 1 and 2 are sent the current unpaid text through their own
			// LED routines.
			if (CNN.intConfig("customerdisplayType") == 1)
			{
				CNN.CustomerDisplayLED1(this.txtUnPaid.Text, "2");
			}
			if (CNN.intConfig("customerdisplayType") == 2)
			{
				CNN.CustomerDisplayLED2(this.txtUnPaid.Text, "2");
			}
			if (CNN.boolConfig("StayOnOrderAfterCancelPay"))
			{
				this.palShow.Visible = true;
			}
			else
			{
				// Payments started from the home screen unlock and clear the order and return to
				// the main menu, recreating it if it was disposed. The waiter is forgotten unless
				// waiters log in at the main menu.
				if (this.isHomeCreditPay || this.isHomeCashPay)
				{
					GlobalFunctions.UnLockOrder(this.OrderID);
					this.isHomeCreditPay = false;
					this.isHomeCashPay = false;
					this.isPayfromTablePage = false;
					this.ClearOrder();
					if (!CNN.boolConfig("MainMenuWaiterLogin"))
					{
						this.WaiterID = -1;
						CNN.WaiterID = -1;
						this.lbWaiter.Text = "";
					}
					if (CNN.HomeForm.IsDisposed)
					{
						CNN.HomeForm = new frmMainMenu();
						CNN.HomeForm.MdiParent = base.MdiParent;
					}
					CNN.HomeForm.Show();
					CNN.HomeForm.Activate();
					CNN.HomeForm.BringToFront();
					base.Hide();
				}
				// The following checks are independent ifs, not else-ifs, so more than one
				// navigation branch can run for the same cancel. Each unlocks the order when
				// OrderID is not -1.
				if (this.isPayOrder && CNN.boolConfig("PageAfterPay") && !this.isPayfromTablePage && this.ComeFromManageeOrder && (CNN.DefaultLoadPage == 1 || CNN.DefaultLoadPage == 3))
				{
					if (this.OrderID != -1)
					{
						GlobalFunctions.UnLockOrder(this.OrderID);
					}
					this.ClearOrder();
					this.ComeFromManageeOrder = false;
					frmOpenOrder frmOpenOrder = new frmOpenOrder();
					frmOpenOrder.MdiParent = base.MdiParent;
					frmOpenOrder.Show();
					base.Hide();
				}
				if (this.isPayOrder && CNN.boolConfig("PageAfterPay") && !this.isPayfromTablePage && this.ComeFromPayOrder && (CNN.DefaultLoadPage == 1 || CNN.DefaultLoadPage == 3))
				{
					if (this.OrderID != -1)
					{
						GlobalFunctions.UnLockOrder(this.OrderID);
					}
					this.ClearOrder();
					this.ComeFromManageeOrder = false;
					frmPayOrder frmPayOrder = new frmPayOrder();
					frmPayOrder.listSortByKeyControl = false;
					frmPayOrder.MdiParent = base.MdiParent;
					frmPayOrder.Show();
					base.Hide();
				}
				// Dine-in orders (OrderType 1) with table page as the default page always go back
				// to tables, even when isPayOrder is false.
				if ((this.isPayOrder && CNN.boolConfig("PageAfterPay") && this.isPayfromTablePage) || (CNN.DefaultLoadPage == 2 && this.OrderType == 1))
				{
					if (this.OrderID != -1)
					{
						GlobalFunctions.UnLockOrder(this.OrderID);
					}
					this.isPayfromTablePage = false;
					this.ClearOrder();
					if (CNN.TableForm.IsDisposed)
					{
						CNN.TableForm = new frmtableSelect();
						CNN.TableForm.MdiParent = base.MdiParent;
					}
					CNN.TableForm.Show();
					CNN.TableForm.Activate();
					CNN.TableForm.BringToFront();
					CNN.TableAutoRefresh = true;
					base.Hide();
				}
				if (this.isPayOrder && this.ComeFromSplitOrder)
				{
					if (this.OrderID != -1)
					{
						GlobalFunctions.UnLockOrder(this.OrderID);
					}
					this.ClearOrder();
					this.ComeFromManageeOrder = false;
					this.ComeFromSplitOrder = false;
					base.Hide();
				}
			}
			this.isPayOrder = false;
			if (this.chkCoupon.Checked)
			{
				this.chkCoupon.Checked = false;
				this.chkCoupon.Text = "Coupon";
			}
		}
		/// <summary>
		/// Records a payment using the selected paymenttype; drawerOpened tracks whether a
		/// drawer-open event must be logged at the end.
		/// </summary>
		public void makepayment()
		{
			bool paid = false;
			this.chktaxable_changedUpdateDB();
			bool drawerOpened = false;
			// For card types, any amount in the change field is read as tip. Tip is stored as a
			// percentage of payable sum plus charge, e.g. 3.00 tip, 0 delivery tip, 18.00 + 2.00
			// gives 15.
			if (this.paymenttype >= 1 && this.paymenttype <= 4 && Convert.ToDouble(this.txtchange.Text) > 0.0)
			{
				this.dGratuity = Convert.ToDouble(this.txtchange.Text) + Convert.ToDouble(this.lblTipDel.Text);
				if (this.PayableSum + this.dcharge > 0.0)
				{
					this._Tip = this.dGratuity / (this.PayableSum + this.dcharge) * 100.0;
				}
				// Tip is folded into the order, so the change field is zeroed and prices and
				// unpaid are recomputed before charging.
				this.txtchange.Text = "0";
				this.ShowPrice();
				this.setUnpaid();
			}
			switch (this.paymenttype)
			{
			case 1:
				if (CNN.boolConfig("OpenVisa"))
				{
					CNN.opencashdrawer();
					drawerOpened = true;
				}
				break;
			case 2:
				if (CNN.boolConfig("OpenMast"))
				{
					CNN.opencashdrawer();
					drawerOpened = true;
				}
				break;
			case 3:
				if (CNN.boolConfig("OpenAE"))
				{
					CNN.opencashdrawer();
					drawerOpened = true;
				}
				break;
			case 4:
				if (CNN.boolConfig("OpenDis"))
				{
					CNN.opencashdrawer();
					drawerOpened = true;
				}
				break;
			case 5:
				if (CNN.boolConfig("OpenCash"))
				{
					// During a send-all auto pay the drawer stays shut once and the flag is
					// consumed, yet drawerOpened is still set, so the open log below is written
					// anyway.
					if (CNN.boolConfig("SendAllAutoPay") && this.SendAllAutoPay)
					{
						this.SendAllAutoPay = false;
					}
					else
					{
						CNN.opencashdrawer();
					}
					drawerOpened = true;
				}
				break;
			case 6:
				if (CNN.boolConfig("OpenGift"))
				{
					CNN.opencashdrawer();
					drawerOpened = true;
				}
				break;
			}
			if (this.paymenttype == 5)
			{
				paid = this.makeCashPayment();
			}
			else if (this.paymenttype == 6)
			{
				double giftAmount;
				// In gift-for-payment-type-only mode the gift is recorded like cash with no card
				// validation.
				if (CNN.boolConfig("EnableGiftCardForPaymentTypeOnly"))
				{
					paid = this.makeCashPayment();
				}
				else if (!double.TryParse(this.txtinput.Text, out giftAmount))
				{
					frmShowMess numMess = new frmShowMess("NUM ERROR");
					numMess.ShowDialog();
					numMess.Dispose();
				}
				else
				{
					// Adding 0.0001 before rounding to cents pushes binary halves upward: 12.345,
					// stored just under, becomes 12.3451 and rounds to 12.35.
					frmShowPayWin frmShowPayWin = new frmShowPayWin(Math.Round(giftAmount + 0.0001, 2));
					frmShowPayWin.ShowDialog();
					// After validation the tendered amount is replaced with the card's valid
					// amount and the gift number is stored before recording; an invalid card
					// records nothing.
					if (frmShowPayWin.GetCardValid())
					{
						this.txtinput.Text = frmShowPayWin.GetValidAmount().ToString();
						this.mGiftCardNo = frmShowPayWin.GetGiftNo();
						paid = this.makeCashPayment();
					}
					frmShowPayWin.Dispose();
				}
			}
			else if (CNN.boolConfig("creditcardpayment") && !this.chkTerminalPay.Checked && this.paymenttype < 5)
			{
				// Integrated card payment is charged only through the NFC API; with any other
				// CreditAPI value paid stays false and nothing is recorded.
				if (CNN.CreditAPI == 1)
				{
					paid = this.makeCreditCardPaymentNFC();
				}
			}
			else
			{
				// Terminal card payments and the remaining types (check, house and others) are
				// recorded through the cash path. Only types below 5 get the terminal debug
				// markers.
				if (this.paymenttype < 5)
				{
					GlobalFunctions.WriteDebugLog("Termial Pay Begin.");
				}
				paid = this.makeCashPayment();
				if (this.paymenttype < 5)
				{
					GlobalFunctions.WriteDebugLog("Termial Pay End.");
				}
			}
			if (paid)
			{
				if (CNN.intConfig("customerdisplayType") == 0)
				{
					CNN.setcustomerdisplay(string.Concat(new string[]
					{
						"\u001B@\r",
						Common.Globals.rdstr(CNN.resname, 20),
						"\r",
						"Thank You          "
					}));
				}
				this.UpdateVIPInfo();
				// Net-order reconciliation runs on a separate thread with its own DB connection,
				// so the UI is not blocked.
				if (CNN.config("NetOrderDb").Trim().Length > 0)
				{
					Thread thread = new Thread(new ThreadStart(this.NetOrder));
					thread.Start();
				}
				// After success the panel resets to cash as the default tender for the next
				// payment.
				this.rdCash.Checked = true;
				this.setPayType(this.rdCash, 5);
			}
			this.AutoPhone.Enabled = (CNN.AutoPhone || CNN.boolConfig("SaveCurrentOrderAndAutoLoadPhoneWhenCallIn"));
			if (CNN.config("ComPort").Length == 0 || !CNN.boolConfig("CallIDflag"))
			{
				this.AutoPhone.Enabled = false;
			}
			if (drawerOpened)
			{
				try
				{
					// Blank tendered or change text becomes zero for the log, and any failure
					// while logging is ignored.
					string s = (this.txtinput.Text.Trim() == "") ? "0" : this.txtinput.Text.Trim();
					string s2 = (this.txtchange.Text.Trim().Length == 0) ? "0.00" : this.txtchange.Text.Trim();
					CNN.cashierOpenlog(GlobalConstants.CurrentCashierID, this.OrderID, Convert.ToDouble(s), Convert.ToDouble(s2));
				}
				catch
				{
				}
			}
		}

		/// <summary>
		/// Reads this order's host field when it starts with 'Net'. For 'Net57:abc', ':' sits at
		/// index 5, so the net ID is '57'. That segment is rewritten to the local order ID and,
		/// when they differ, the net order is marked paid.
		/// </summary>
		private void NetOrder()
		{
			MyDBC myDBC = new MyDBC();
			string result = "";
			string text = "select host from  orders where host like 'Net%' and orderid=" + this.OrderID;
			myDBC.readfill(myDBC.Mysqlconn, ref result, text);
			if (result.Length > 0)
			{
				int separator = result.IndexOf(":");
				// Requires at least one character between 'Net' and the colon; a host without a
				// colon (-1) or with an empty ID is left alone.
				if (separator > 3)
				{
					string netOrderID = result.Substring(3, separator - 3);
					text = string.Concat(new object[]
					{
						"update orders set host='",
						MySqlHelper.EscapeString(result.Replace("Net" + netOrderID + ":", "Net" + this.OrderID + ":")),
						"' where orderid=",
						this.OrderID
					});
					myDBC.UpdateDB(myDBC.Mysqlconn, text, null);
					if (netOrderID.Length > 0)
					{
						if (Convert.ToInt32(netOrderID) != this.OrderID)
						{
							CNN.setPayNetOrder(netOrderID);
						}
					}
				}
			}
			myDBC.Mysqlconn.Close();
			myDBC.Mysqlconn.Dispose();
			myDBC = null;
		}
		/// <summary>
		/// Runs only when the VIP card was updated during this order, and any exception is
		/// swallowed. Setting 1 converts value to points by integer division, e.g. 250 / 10 = 25,
		/// and returns early when PointValue is 0. Settings 2 and 3 use the value directly;
		/// anything else shows 0.
		/// </summary>
		private void UpdateVIPInfo()
		{
			if (this.vipPoint.IsUpdate)
			{
				try
				{
					int points = 0;
					if (CNN.intConfig("VIPPointSetting") == 1)
					{
						if (this.vipPoint.PointValue == 0)
						{
							return;
						}
						points = this.vipPoint.TotalValue / this.vipPoint.PointValue;
					}
					else if (CNN.intConfig("VIPPointSetting") == 2 || CNN.intConfig("VIPPointSetting") == 3)
					{
						points = this.vipPoint.TotalValue;
					}
					VIPCardService vIPCardService = new VIPCardService(true);
					// The card service is given the raw TotalValue, not the converted points count
					// shown in the message.
					if (VIPCardService.IsPoint)
					{
						vIPCardService.SetCardPoint(this.vipPoint.CardNo, this.vipPoint.TotalValue);
					}
					string text = "You have Total (" + points.ToString() + ") Points in Card (#" + this.vipPoint.CardNo + ")";
					frmShowMess frmShowMess = new frmShowMess(text);
					frmShowMess.ShowDialog();
					frmShowMess.Dispose();
				}
				catch (Exception)
				{
				}
			}
		}
	}
}

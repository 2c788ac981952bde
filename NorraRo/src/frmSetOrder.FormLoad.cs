/*
 * Runs when the order-entry form loads. It reads configuration through CNN to show, hide or enable
 * controls, fills the OpButtens name table and arranges panels for portrait screens. When OrderID
 * is not -1 it reads and locks that order into CNN.ordertable and restores its totals, waiter,
 * table and split data. When a copy is pending, it rebuilds the lines of SameOrderID as a new
 * unsaved order. Order data is loaded before ShowList draws the list; then the default payment
 * type, style images, payment buttons and final window size are applied.
 */
using System;
using MySql.Data.MySqlClient;
using System.Data;
using System.Xml.Serialization;
using System.Data.OleDb;
using WebKit;
using System.Drawing.Printing;
using System.Drawing;
using System.Windows.Forms;

namespace NorraRo
{
	public partial class frmSetOrder : System.Windows.Forms.Form
	{
		private void frmSetOrder_Load(object sender, System.EventArgs e)
		{
			palChange.Visible = false;
			// The form is kept zero-width while it is configured. It gets its full size from
			// CNN.WinFormWidth and CNN.WinFormHeight near the end of this method.
			this.Width = 0;
			// With automatic decimal point entry, the dot key on numKey2 is hidden, and Refresh
			// redraws the keypad without it.
			if (CNN.boolConfig("PayInputAmountAutoPoint"))
			{
				numKey2.IsShowDot = false;
				numKey2.Refresh();
			}
			if (CNN.boolConfig("EnableEmployeeDish")) btEmpDish.Visible = true;
			// Fills fixed slots 0 to 31 with control names, and slot 4 holds two names joined by
			// "/". OpButtens must have at least 32 elements, or these assignments throw
			// IndexOutOfRangeException.
			OpButtens[0] = "bnsendall";
			OpButtens[1] = "btnPay";
			OpButtens[2] = "btQinput";
			OpButtens[3] = "bnCustomer";
			OpButtens[4] = "btTable/btMap";
			OpButtens[5] = "bnWaiter";
			OpButtens[6] = "bnManage";
			OpButtens[7] = "bnReall";
			OpButtens[8] = "BtSchedulePrint";
			OpButtens[9] = "bnPrtCheck";
			OpButtens[10] = "BtLang";
			OpButtens[11] = "btNewOrder";
			OpButtens[12] = "btOpenOrder";
			OpButtens[13] = "btExit";
			OpButtens[14] = "btCashdrawer";
			OpButtens[15] = "btTimeCard";
			OpButtens[16] = "btnCashierLogin";
			OpButtens[17] = "btSaveOrder";
			OpButtens[18] = "btCashPayOut";
			OpButtens[19] = "btSplitOrder";
			OpButtens[20] = "btodtype0";
			OpButtens[21] = "btodtype1";
			OpButtens[22] = "btodtype2";
			OpButtens[23] = "btodtype3";
			OpButtens[24] = "btodtype4";
			OpButtens[25] = "btodtype5";
			OpButtens[26] = "btodtype6";
			OpButtens[27] = "btspecial";
			OpButtens[28] = "bnSplitPackager";
			OpButtens[29] = "bnAddSpDish";
			OpButtens[30] = "btExtMenu";
			OpButtens[31] = "btQuickCashier";
			if (CNN.config("PreQuickSpecialText").Length > 0) btPreSPTxt.Visible = true;
			lbinfo.Text = CNN.funcLang("Customer Info");
			lbinfo.Font = OperateBtFont;
			pictCustomer.Visible = !CNN.enLang;
			// The on-screen keyboard types into the quick special text box.
			keyboard1.InputControl = txtQSpTxt;
			chOtherCharge.Checked = false;
			// These three rules run in order, and the last one that applies wins. If
			// OtherChargeText is set, the box shows. A fixed value or OtherChargeValue above zero
			// hides it again. AutoAddChargeWhenCreditCardPay forces it visible.
			chOtherCharge.Visible = CNN.config("OtherChargeText").Length > 0;
			if (CNN.config("OtherChargeText").Length > 0 && (CNN.doubConfig("OtherChargeFixedValue") > 0 || CNN.doubConfig("OtherChargeValue") > 0)) chOtherCharge.Visible = false;
			if (CNN.boolConfig("AutoAddChargeWhenCreditCardPay")) chOtherCharge.Visible = true;
			// Needs AppEdition above 0. The inner test reduces to: PasswordForNewOrder is off, or
			// the current waiter's role is 0.
			bnWaiter.Visible = CNN.intConfig("AppEdition") > 0 && (!CNN.boolConfig("PasswordForNewOrder") || (CNN.boolConfig("PasswordForNewOrder") && CNN.WaiterRole == 0));
			btnCashierLogin.Visible = CNN.intConfig("AppEdition") > 0 && !CNN.boolConfig("MainMenuWaiterLogin"); // no waiter login
			// Visible and Enabled are set from different flags, so the button can be visible but
			// disabled when RequiredPasswordForCashier is off.
			btnCashierLogin.Enabled = (CNN.boolConfig("RequiredPasswordForCashier") && !CNN.boolConfig("MainMenuWaiterLogin"));
			btTimeCard.Enabled = CNN.boolConfig("UseTimecard");
			BtSchedulePrint.Enabled = CNN.boolConfig("PrinterStation");
            // Set Lite Mode details
            if (CNN.intConfig("LiteMode") == 1)
            {
                // LiteMode 1 hides the split, map, payout, schedule print and resend controls. It
                // also turns off both popup shapes.
                btTimeCard.Visible = false;
                btSubOrderTag.Visible = false;
                button1.Visible = false;
                btAllSplitTag.Visible = false;
                btSplitOrder.Visible = false;
                btMap.Visible = false;
                btCashPayOut.Visible = false;
                BtSchedulePrint.Visible = false;
                bnReall.Visible = false;
                chAutoPopup.FillShapeType = 0;
                chPopup.FillShapeType = 0;
                chPopup.Visible = false;
            }
            if (CNN.boolConfig("TurnOffOrderAutoPopup"))
            {
                chAutoPopup.FillShapeType = 0;
                chPopup.FillShapeType = 0;
            }
            if (CNN.boolConfig("QuickSpecialAlonePlnel")) method = 8;
			// The extension menu sits 15 px from the left edge, or 15 px from the right edge when
			// InterfaceStyle is 1. Its top uses the form's Height as it is now, before the resize
			// at the end of this method.
			palExtMenu.Left = 15;
			if (CNN.intConfig("InterfaceStyle") == 1)
			{
				palExtMenu.Left = CNN.WinFormWidth - palExtMenu.Width - 15;
			}
			palExtMenu.Top = Height - palExtMenu.Height - 2;
			// OrderType is taken from CNN unless DefaultLoadPage is 3. For an existing order it is
			// overwritten below by the value stored in the order row.
			if (CNN.DefaultLoadPage != 3) OrderType = CNN.OrderType;
			// The table button shows for order types 1 and 4. SetTableMap then overrides this: 2
			// always hides it, and 1 always shows it.
			btTable.Visible = OrderType == 1 || OrderType == 4;
			if (CNN.intConfig("SetTableMap") == 2) btTable.Visible = false;
			if (CNN.intConfig("SetTableMap") == 1) btTable.Visible = true;
			chkReceipt.Checked = CNN.boolConfig("showrecieptafterconfirm");
			lbWaiter.Text = "";
			// This is the negation of a no-password case, so the current waiter is attached
			// whenever a password applies. That happens when PasswordForNewOrder is on, when a
			// dine-in password flag is on and OrderType is 1, or when OnlyDeliveryNoNeedPassword
			// is on and OrderType is not 0. Example: PasswordForNewOrder off, DineInNeedPassword
			// on, OrderType 1, so WaiterID comes from CNN.
			if (!(!CNN.boolConfig("PasswordForNewOrder") && (!(CNN.boolConfig("SelectTableNeedPassword") || CNN.boolConfig("DineInNeedPassword") || CNN.boolConfig("WaiterManagerOnwerOrderForDineInNewEditPay")) || OrderType != 1) && (!CNN.boolConfig("OnlyDeliveryNoNeedPassword") || OrderType == 0)))
			{
				WaiterID = CNN.WaiterID;
				lbWaiter.Text = CNN.getWaiterName(WaiterID);
			}

			// Turning off pay also disables quick cashier and the cash drawer button, not just
			// btnPay.
			if (CNN.boolConfig("DisablePayFunction")) // disable pay
			{
				btnPay.Enabled = false;
				btQuickCashier.Enabled = false;
				btCashdrawer.Enabled = false;
			}
			if (CNN.boolConfig("DisablePrintCheck")) // disable check
			{
				bnPrtCheck.Enabled = false;
			}
			if (CNN.boolConfig("DisablePrintCheckBeforeSendAll"))
			{
				timer200.Enabled = true;
			}

			// padx is used only by the portrait layout below.
			int padx = topLeftx + paddingLeft;
			PnlistBt();
			PnlistBk();
			// The menu building calls run only while FristLoadMenu is true. Clearing the flag here
			// makes any later Load of this instance skip them.
			if (FristLoadMenu)
			{
				setRowCol();
				SubMenuBt();
				SectionRD();
				FristLoadMenu = false;
				ShowSection();
			}
			// for vertical screen
			if (CNN.WinFormHeight > 768 && CNN.WinFormWidth < CNN.WinFormHeight)
			{
				// Portrait screens taller than 768 px stack the panels vertically. Pnlist takes
				// the height left after the three bottom panels and an 80 px margin. Example:
				// height 1920 with panels of 200, 100 and 150 gives 1920 - 450 - 80 = 1390.
				Pnlist.Height = CNN.WinFormHeight - palShow.Height - palSystem.Height - palSaleOp.Height - 80;
				PnListbk.Height = Pnlist.Height;
				palSaleOp.Top = Pnlist.Top + Pnlist.Height + 5;
				palSystem.Top = palSaleOp.Top + palSaleOp.Height;
				palSaleOp.Left = padx;
				palSystem.Left = padx;
				palShow.Left = padx;
				palShow.Top = palSystem.Top + palSystem.Height + 5;
				palPay.Left = padx;
				palPay.Top = palShow.Top;
				// palQcash sits right of the list, with its bottom 80 px above the list's bottom.
				// bnUp goes above it by palPrice's height, bndn goes under bnUp, and palPrice goes
				// right of bndn at bnUp's top.
				palQcash.Top = Pnlist.Top + Pnlist.Height - palQcash.Height - 80;
				palQcash.Left = Pnlist.Left + Pnlist.Width;
				bnUp.Top = palQcash.Top - palPrice.Height;
				bnUp.Left = Pnlist.Left + Pnlist.Width;
				bndn.Top = bnUp.Top + bnUp.Height;
				bndn.Left = Pnlist.Left + Pnlist.Width;
				palPrice.Top = bnUp.Top;
				palPrice.Left = bndn.Left + bndn.Width;
				btCashPayOut.Visible = false;
			}
			numKeyMin1.InputControl = TextBoxQuickCasher;
			// For an existing order, GetOrderInfoAndLock fills CNN.ordertable. All restored fields
			// come from row 0 and are set only if a row came back.
			if (OrderID != -1)
			{
				bool openInvoice = false;
				bool kbrtest = false;
				CNN.ordertable = GlobalFunctions.GetOrderInfoAndLock(OrderID, this, ref kbrtest, ref openInvoice);
				if (CNN.ordertable.Rows.Count > 0)
				{
					OrderType = Convert.ToInt32(CNN.ordertable.Rows[0]["Ordertype"]);
					// A customer already chosen for this load (ChangeCid true) is kept instead of
					// the order's customer.
					if (!ChangeCid) cid = Convert.ToInt32(CNN.ordertable.Rows[0]["customerid"]);
					WaiterID = Convert.ToInt32(CNN.ordertable.Rows[0]["WaiterID"]);
					TodaysID = Convert.ToInt32(CNN.ordertable.Rows[0]["TodaysID"]);
					Discount = Convert.ToDouble(CNN.ordertable.Rows[0]["Discount"]);
					dcharge = Convert.ToDouble(CNN.ordertable.Rows[0]["dcharge"]);
					_Tip = Convert.ToDouble(CNN.ordertable.Rows[0]["tipRateBeforePay"]);
					dGratuity = Convert.ToDouble(CNN.ordertable.Rows[0]["Gratuity"]);
					OrderTime = Convert.ToDateTime(CNN.ordertable.Rows[0]["TimStamp"]);
					OtherCharge = Convert.ToDouble(CNN.ordertable.Rows[0]["OtherCharge"]);
					// With a configured fixed or value charge and a charge already on the order,
					// the checkbox keeps the unchecked state set earlier. Otherwise it mirrors
					// whether OtherCharge is above zero.
					if (CNN.config("OtherChargeText").Length > 0 && (CNN.doubConfig("OtherChargeFixedValue") > 0 || CNN.doubConfig("OtherChargeValue") > 0) && OtherCharge > 0)
					{
					}
					else
					{
						chOtherCharge.Checked = OtherCharge > 0;
					}
					lbWaiter.Text = CNN.getWaiterName(WaiterID);
					TablesID = CNN.ordertable.Rows[0]["tables"].ToString().Trim();
					oldTablesID = TablesID;
					numperson = Convert.ToInt32(CNN.ordertable.Rows[0]["numperson"]);
					oldnumperson = numperson;
					// Runs after OrderType is read from the row, so it uses the stored order type.
					setOrderType2(OrderType);
					isNewCustomer = CNN.GetBoolean(CNN.ordertable.Rows[0]["CustName"]);
					DiscountPerncent = Convert.ToDouble(CNN.ordertable.Rows[0]["DiscountPerncent"]);
				}
				// An empty SplitFrom makes the order its own split root. splitNum is one past what
				// SplitNum returns for that root. Example: OrderID 120, SplitFrom "" gives
				// splitFrom "120", and SplitNum(120) = 2 gives splitNum 3.
				splitMode = CNN.SplitMode(OrderID);
				splitFrom = CNN.SplitFrom(OrderID);
				if (splitFrom == "") splitFrom = OrderID.ToString();
				splitNum = CNN.SplitNum(Convert.ToInt32(splitFrom)) + 1;
				if (CNN.intConfig("CouponVersion") > 0) CNN.caculateCoupon(OrderID.ToString(), ref CouponList, ref CouponAmount);
				// Held card data in CNN and on the form is cleared first. It is reloaded only for
				// delivery orders (type 0) that have a customer.
				CNN.preAcctNo = "";
				CNN.preExpDate = "";
				CNN.preSetCredit = false;
				preAcctNo = "";
				preExpDate = "";
				if (CNN.boolConfig("DeliveryCreditCardToKitchen") && OrderType == 0 && cid > -1)
				{
					LoadCustCreditInfo(cid, ref preAcctNo, ref preExpDate);
				}
			}
			else
			{
				isNewOrder = true;
			}
			// Runs on both paths; for a new order OrderID is still -1 here.
			GetOrderDetailInfo();
			CNN.GetSpecialDetailInfo(OrderID, ref SpecialDetailTable);
			// A split of mode "1" with no special rows of its own falls back to the specials of
			// its root order.
			if (SpecialDetailTable.Rows.Count == 0 && splitMode == "1")
			{
				CNN.GetSpecialDetailInfo(Convert.ToInt32(splitFrom), ref SpecialDetailTable);
			}
			if (OrderID != -1 && CNN.ordertable.Rows.Count > 0)
			{
				// The checkbox is the inverse of the stored taxable flag, so it is checked when
				// the order is not taxable.
				chkPaytaxable.Checked = !CNN.GetBoolean(CNN.ordertable.Rows[0]["taxable"]);
			}
			// cid is passed by ref and may be changed. GetInfo runs only when a customer id
			// remains.
			CNN.GetCustomerInfo(ref cid, ref cphone, ref cnote, ref cnote2, ref caddr, ref ccity, ref czip, ref cname, ref dchargeamount);
			if (cid != -1) GetInfo();
			// Cleared so the next load takes the customer from the order again.
			ChangeCid = false;
			// Copying needs all three: the copy flag, a source id and ReLoad. cid is saved around
			// NewOrder() and put back, so the copy keeps the customer chosen before.
			if (getSameOrder && SameOrderID != -1 && ReLoad) // get from copy order
			{
				int tempid = cid;
				NewOrder();
				cid = tempid;
				CNN.GetCustomerInfo(ref cid, ref cphone, ref cnote, ref cnote2, ref caddr, ref ccity, ref czip, ref cname, ref dchargeamount);
				if (cid != -1) GetInfo();
				// The detail table is rebuilt from the source order's lines, with a "clicked"
				// column defaulting to false. "discount" is added only when absent, because
				// DataColumnCollection.Add throws DuplicateNameException for an existing name.
				OrderDetailDataTable = new System.Data.DataTable();
				CNN.GetOrderDetailInfo3(SameOrderID, ref OrderDetailDataTable);
				System.Data.DataColumn clicked = new System.Data.DataColumn("clicked", typeof(bool));
				clicked.DefaultValue = false;
				OrderDetailDataTable.Columns.Add(clicked);
				if (!OrderDetailDataTable.Columns.Contains("discount"))
				{
					System.Data.DataColumn discount = new System.Data.DataColumn("discount", typeof(double));
					discount.DefaultValue = 0;
					OrderDetailDataTable.Columns.Add(discount);
				}
				// These ref variables are reused for every row. Only dishprice is written back
				// into the table.
				double dishprice = 0;
				int dishnotmodifyprice = 0;
				bool addDishShowPrice = false;
				int DishSetDetailStatus = 0;
				bool dishtype5 = false;
				bool dishtype3 = false;
				bool isPrintable = false;
				bool isPrintable2 = false;
				int prtclass = 0;
				int prtclass2 = 0;
				bool isAdditionalFee = false;
				bool addText = false;
				string DHcrc = "";
				// Each copied line is detached (Orderid -1) and marked unfinished. Its price is
				// reread for the current OrderType. Lines whose dish GetDishps rejects are flagged
				// deleted rather than removed.
				for (int i = 0; i < OrderDetailDataTable.Rows.Count; i++)
				{
					OrderDetailDataTable.Rows[i]["Orderid"] = -1;
					OrderDetailDataTable.Rows[i]["finished"] = 0;
					DHcrc = OrderDetailDataTable.Rows[i]["DISHID"].ToString().Trim();
					if (!GetDishps(DHcrc, OrderType, ref dishprice, ref dishnotmodifyprice, ref addDishShowPrice, ref DishSetDetailStatus, ref dishtype5, ref dishtype3, ref isPrintable, ref isPrintable2, ref prtclass, ref prtclass2, ref isAdditionalFee, ref addText, ref currentDishPrintSeq))
					{
						OrderDetailDataTable.Rows[i]["deleted"] = 1;
					}
					else
					{
						OrderDetailDataTable.Rows[i]["dishprice"] = dishprice;
					}
				}
				// Applies the same split-root fallback as above, but to the source order, to find
				// the specials to copy.
				int tempID = SameOrderID;
				string tempsplitMode = CNN.SplitMode(tempID);
				string tempsplitFrom = CNN.SplitFrom(tempID);
				if (tempsplitFrom == "") tempsplitFrom = tempID.ToString();
				int tempsplitNum = CNN.SplitNum(Convert.ToInt32(tempsplitFrom)) + 1;
				CNN.GetSpecialDetailInfo(SameOrderID, ref SpecialDetailTable);
				if (SpecialDetailTable.Rows.Count == 0 && tempsplitMode == "1")
				{
					CNN.GetSpecialDetailInfo(Convert.ToInt32(tempsplitFrom), ref SpecialDetailTable);
				}

				// Specials are detached from the source order the same way as the lines.
				for (int i = 0; i < SpecialDetailTable.Rows.Count; i++)
				{
					SpecialDetailTable.Rows[i]["oid"] = -1;
				}
				// The form now holds an unsaved order with no today number. Clearing getSameOrder
				// and SameOrderID stops the copy from repeating on a later load.
				OrderID = -1;
				TodaysID = 0;
				isNewOrder = true;
				EditSuatu = true;
				getSameOrder = false;
				SameOrderID = -1;
				// When OtherChargeValue is configured, the split button shows the current
				// OtherCharge amount before the label. Otherwise the charge is zeroed, and a fixed
				// charge shows only the label with the box unchecked.
				if (!CNN.boolConfig("AutoAddChargeWhenCreditCardPay"))
				{
					if (CNN.config("OtherChargeText").Length > 0 && CNN.doubConfig("OtherChargeValue") > 0)
					{
						bnSplitPackager.Text = OtherCharge.ToString() + " " + CNN.config("OtherChargeText");
					}
					else
					{
						OtherCharge = 0;
						if (CNN.config("OtherChargeText").Length > 0 && CNN.doubConfig("OtherChargeFixedValue") > 0)
						{
							bnSplitPackager.Text = CNN.config("OtherChargeText");
							chOtherCharge.Checked = false;
						}
					}
				}
			}
            
			// Draws the order list only after the lines have been loaded or copied.
			ShowList();

			// Picks the starting payment type: card with code 1 for auto card charge, InitPayType
			// when a choice is required, else cash with code 5. The same pairs are used for home
			// pay below.
			if (CNN.boolConfig("AutoAddCcChargeWhenOrder"))
			{
				rdvisa.Checked = true;
				setPayType(rdvisa, 1);
			}
            else
			{
                if (CNN.boolConfig("MustChoicePaymentTypeBeforePay"))
                {
                    InitPayType();
                }
                else
                {
                    rdCash.Checked = true;
                    setPayType(rdCash, 5);
                }
			}

			// The payment screen opens before the style images and payment-type visibility below
			// are applied.
			if (isPayOrder)
			{
				btnPay_Click(sender, e);
			}
            // for styles
            // The program's own folder, whatever the path separator.
            string stylepath2 = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "style") + System.IO.Path.DirectorySeparatorChar;
            // Per-style images are read from style/<PosStyle>/ under the program folder.
            // Image.FromFile throws FileNotFoundException for an absent file, so every file named
            // in the chosen branch must exist there.
            string stylepath = stylepath2 + CNN.PosStyle + System.IO.Path.DirectorySeparatorChar;
			// Style "10" replaces images and image or text alignment on most operation buttons.
			// Other styles set only the payment images and a few buttons.
			if (CNN.PosStyle == "10")
			{
				rdvisa.Image = Image.FromFile(stylepath + "payvisa.png");
				rdMaster.Image = Image.FromFile(stylepath + "mastercard.jpg");
				rdAm.Image = Image.FromFile(stylepath + "amex.png");
				rdDis.Image = Image.FromFile(stylepath + "discovercard.jpg");
				rdCash.Image = Image.FromFile(stylepath + "cash.jpg");

				BtLang.Image = Image.FromFile(stylepath + "07.png");
				BtLang.ImageAlign = ContentAlignment.BottomLeft;
				BtLang.TextAlign = ContentAlignment.TopRight;
				btnPay.Image = Image.FromFile(stylepath + "pay.png");
				bnCustomer.Image = Image.FromFile(stylepath + "vip.png");
				pictCustomer.Image = Image.FromFile(stylepath + "vip.png");
				bnsendall.Image = Image.FromFile(stylepath + "send.png");
				btspecial.Image = Image.FromFile(stylepath + "modify.png");
				btspecial.ImageAlign = ContentAlignment.BottomLeft;
				btspecial.TextAlign = ContentAlignment.TopRight;
				btCashdrawer.Image = Image.FromFile(stylepath + "cashdrawer.png");
				btCashdrawer.ImageAlign = ContentAlignment.BottomRight;
				btCashdrawer.TextAlign = ContentAlignment.TopLeft;
				// The customer picture box is sized to exactly fit the loaded image.
				pictCustomer.Width = pictCustomer.Image.Width;
				pictCustomer.Height = pictCustomer.Image.Height;
				btQinput.Image = Image.FromFile(stylepath + "keyboard.png");
				btQinput.ImageAlign = ContentAlignment.BottomLeft;
				btQinput.TextAlign = ContentAlignment.TopRight;
				btQuickCashier.Image = Image.FromFile(stylepath + "keypad.png");
				btQuickCashier.ImageAlign = ContentAlignment.BottomRight;
				btQuickCashier.TextAlign = ContentAlignment.TopLeft;
				btnCashierLogin.Image = Image.FromFile(stylepath + "21.png");
				btnCashierLogin.ImageAlign = ContentAlignment.BottomRight;
				btnCashierLogin.TextAlign = ContentAlignment.TopLeft;
				BtSchedulePrint.Image = Image.FromFile(stylepath + "scheduleprint.png");
				BtSchedulePrint.ImageAlign = ContentAlignment.BottomRight;
				BtSchedulePrint.TextAlign = ContentAlignment.TopLeft;
				bnReall.Image = Image.FromFile(stylepath + "sendprint.png");
				bnReall.ImageAlign = ContentAlignment.BottomRight;
				bnReall.TextAlign = ContentAlignment.TopLeft;
				bnPrtCheck.Image = Image.FromFile(stylepath + "printcheck.png");
				bnPrtCheck.ImageAlign = ContentAlignment.BottomRight;
				bnPrtCheck.TextAlign = ContentAlignment.TopLeft;
				bnSplitPackager.Image = Image.FromFile(stylepath + "split.png");
				bnSplitPackager.ImageAlign = ContentAlignment.BottomRight;
				bnSplitPackager.TextAlign = ContentAlignment.TopLeft;
				bnAddSpDish.Image = Image.FromFile(stylepath + "spdish.png");
				bnAddSpDish.ImageAlign = ContentAlignment.BottomRight;
				bnAddSpDish.TextAlign = ContentAlignment.TopLeft;
				btExtMenu.Image = Image.FromFile(stylepath + "operate.png");
				btExtMenu.ImageAlign = ContentAlignment.BottomRight;
				btExtMenu.TextAlign = ContentAlignment.TopLeft;
				bnconfirm.Image = Image.FromFile(stylepath + "action.png");
				bnconfirm.ImageAlign = ContentAlignment.TopCenter;
				bnconfirm.TextAlign = ContentAlignment.BottomCenter;
				Button22.Image = Image.FromFile(stylepath + "delete.png");
				Button22.ImageAlign = ContentAlignment.TopCenter;
				Button22.TextAlign = ContentAlignment.BottomCenter;
				btNewOrder.Image = Image.FromFile(stylepath + "neworder.png");
				btNewOrder.ImageAlign = ContentAlignment.BottomLeft;
				btNewOrder.TextAlign = ContentAlignment.TopRight;
				btOpenOrder.Image = Image.FromFile(stylepath + "openorder.png");
				btOpenOrder.ImageAlign = ContentAlignment.BottomLeft;
				btOpenOrder.TextAlign = ContentAlignment.TopRight;
				btnSubst.Image = Image.FromFile(stylepath + "subs.png");
				btnSubst.ImageAlign = ContentAlignment.BottomRight;
				btnSubst.TextAlign = ContentAlignment.TopLeft;
				btSpFee.Image = Image.FromFile(stylepath + "specialprice.png");
				btSpFee.ImageAlign = ContentAlignment.BottomRight;
				btSpFee.TextAlign = ContentAlignment.TopLeft;
				bnspecial.Image = Image.FromFile(stylepath + "modify.png");
				bnspecial.ImageAlign = ContentAlignment.BottomRight;
				bnspecial.TextAlign = ContentAlignment.TopLeft;
				btSendSelect.Image = Image.FromFile(stylepath + "selectsend.png");
				btSendSelect.ImageAlign = ContentAlignment.BottomRight;
				btSendSelect.TextAlign = ContentAlignment.TopLeft;
				btFreeDish.Image = Image.FromFile(stylepath + "freedish.png");
				btFreeDish.ImageAlign = ContentAlignment.BottomRight;
				btFreeDish.TextAlign = ContentAlignment.TopLeft;
				btSetQty.Image = Image.FromFile(stylepath + "setqty.png");
				btSetQty.ImageAlign = ContentAlignment.BottomRight;
				btSetQty.TextAlign = ContentAlignment.TopLeft;
				btDishDisc.Image = Image.FromFile(stylepath + "discount.png");
				btDishDisc.ImageAlign = ContentAlignment.BottomRight;
				btDishDisc.TextAlign = ContentAlignment.TopLeft;
				btnDelete.Image = Image.FromFile(stylepath + "delete.png");
				btnDelete.ImageAlign = ContentAlignment.BottomRight;
				btnDelete.TextAlign = ContentAlignment.TopLeft;
				bnManage.Image = Image.FromFile(stylepath + "home.png");
				bnManage.ImageAlign = ContentAlignment.BottomRight;
				bnManage.TextAlign = ContentAlignment.TopLeft;
				btExit.Image = Image.FromFile(stylepath + "35.png");
				btExit.ImageAlign = ContentAlignment.BottomRight;
				btExit.TextAlign = ContentAlignment.TopLeft;
				rdGift.Image = Image.FromFile(stylepath + "gift.bmp");
			}
			else
			{
				rdvisa.Image = Image.FromFile(stylepath + "visa.jpg");
				rdMaster.Image = Image.FromFile(stylepath + "Master.jpg");
				rdAm.Image = Image.FromFile(stylepath + "Amex.jpg");
				rdDis.Image = Image.FromFile(stylepath + "Disc.jpg");
				rdCash.Image = Image.FromFile(stylepath + "Cash.jpg");
				BtLang.Image = Image.FromFile(stylepath + "btnLanguage.jpg");
				btnPay.Image = Image.FromFile(stylepath + "btnPay.bmp");
				bnCustomer.Image = Image.FromFile(stylepath + "btnVip.png");
				pictCustomer.Image = Image.FromFile(stylepath + "btnVip.png");
				pictCustomer.Width = pictCustomer.Image.Width;
				pictCustomer.Height = pictCustomer.Image.Height;
				btnCashierLogin.Image = Image.FromFile(stylepath + "btnCashierLogin.jpg");
				rdGift.Image = Image.FromFile(stylepath + "Gift.jpg");
			}
            rdGift.Visible = CNN.intConfig("GiftCardVersion") > 0 || CNN.boolConfig("EnableGiftCardForPaymentTypeOnly");
			// With coupons the coupon box goes under GBconfirm. Its top is computed before
			// GBconfirm is raised 15 px. If an other-charge label also exists, the charge box goes
			// 30 px above the coupon box's bottom, and the coupon box rises 25 px.
			if (CNN.intConfig("CouponVersion") > 0)
			{
				chkCoupon.Top = GBconfirm.Top + GBconfirm.Height;
				if (CNN.config("OtherChargeText").Length > 0)
				{
					GBconfirm.Top = GBconfirm.Top - 15;
					chOtherCharge.Top = chkCoupon.Top + chkCoupon.Height - 30;
					chkCoupon.Top = chkCoupon.Top - 25;
					txtchange.Top = 17;
					chkReceipt.Top = 45;
					lbchange.Top = 17;
				}
				chkCoupon.Visible = true;
			}
			// The Check and House images come from the shared style folder, not the per-style one.
			// Any failure in the block, image or renamed text, is swallowed, and the button stays
			// visible.
			if (CNN.boolConfig("EnableCheckForPaymentType"))
			{
				rdCheck.Visible = true;
				try
				{
					rdCheck.Image = Image.FromFile(stylepath2 + "Check.jpg");
					if (CNN.config("DefinePaymrntTypeCheckNewName").Length > 0) rdCheck.Text = CNN.hashpayment[7];
				}
				catch { }
			}
			if (CNN.boolConfig("EnableHouseAcctForPaymentType"))
			{
				rdHouse.Visible = true;
				try
				{
					rdHouse.Image = Image.FromFile(stylepath2 + "House.jpg");
					if (CNN.config("DefinePaymentTypeHouseAcctNewName").Length > 0) rdHouse.Text = CNN.hashpayment[12];
				}
				catch { }
			}
			// The extra payment group is shown if any of the four types is on. It is placed flush
			// with palPay's right edge, under groupBox1, and each enabled type shows its own
			// button.
			if(CNN.boolConfig("EnableDebitForPaymentType") || CNN.boolConfig("EnableClubForPaymentType") || CNN.boolConfig("EnableComplForPaymentType") || CNN.boolConfig("EnableCartForPaymentType"))
            {
                ExtPaygB.Visible = true;
                ExtPaygB.Left = palPay.Width - ExtPaygB.Width;
                ExtPaygB.Top = groupBox1.Top + groupBox1.Height;
				if (CNN.boolConfig("EnableDebitForPaymentType"))
				{
					rdbedit.Visible = true;
					if (CNN.config("DefinePaymrntTypeDebitNewName").Length > 0) rdbedit.Text = CNN.hashpayment[8];
				}
				if (CNN.boolConfig("EnableClubForPaymentType"))
				{
					rdClub.Visible = true;
					if (CNN.config("DefinePaymrntTypeClubNewName").Length > 0) rdClub.Text = CNN.hashpayment[9];
				}
				if (CNN.boolConfig("EnableComplForPaymentType"))
				{
					rdCompl.Visible = true;
					if (CNN.config("DefinePaymrntTypeComplNewName").Length > 0) rdCompl.Text = CNN.hashpayment[10];
				}
				if (CNN.boolConfig("EnableCartForPaymentType"))
				{
					rdCart.Visible = true;
					if (CNN.config("DefinePaymrntTypeCartNewName").Length > 0) rdCart.Text = CNN.hashpayment[11];
				}
			}
			if (CNN.boolConfig("NoTSupportAmex")) rdAm.Visible = false;
			if (CNN.boolConfig("NoTSupportDiscover")) rdDis.Visible = false;
			if (CNN.boolConfig("NoTSupportVISA")) rdvisa.Visible = false;
			if (CNN.boolConfig("NoTSupportMaster")) rdMaster.Visible = false;
			if (CNN.boolConfig("NoTSupportCash")) rdCash.Visible = false;
            // new settings for credit
			if (!CNN.boolConfig("creditcardpayment") && !CNN.boolConfig("TerminalPay"))
			{
				rdvisa.Enabled = false;
				rdMaster.Enabled = false;
				rdAm.Enabled = false;
				rdDis.Enabled = false;
			}
			chkTerminalPay.Visible = CNN.boolConfig("TerminalPay");
            // paNFCMethod takes palCredMethod's place. CreditAPI 0 shows palCredMethod, and 1
            // shows paNFCMethod with the credit and debit choices hidden. Terminal-only setups
            // hide both and pre-check terminal pay.
            paNFCMethod.Top = palCredMethod.Top;
            paNFCMethod.Left = palCredMethod.Left;
            palCredMethod.Visible = CNN.CreditAPI == 0 && CNN.boolConfig("creditcardpayment");
            if (CNN.CreditAPI == 1 && CNN.boolConfig("creditcardpayment"))
            {
                paNFCMethod.Visible = true;
                rdCredit.Visible = false;
                rdDebit.Visible = false;
            }
            if (!CNN.boolConfig("creditcardpayment") && CNN.boolConfig("TerminalPay"))
            {
                palCredMethod.Visible = false;
                paNFCMethod.Visible = false;
                chkTerminalPay.Checked = true;
            }
			btExit.Text = (CNN.DefaultLoadPage == 0 || CNN.DefaultLoadPage == 2) ? CNN.funcLang("Exit") : CNN.funcLang("Close");
			// The welcome text goes to the customer display only when it is set and
			// customerdisplayType is 0. It is prefixed with an escape sequence and a carriage
			// return.
			if (CNN.config("WellcomeMessage") != "" && CNN.intConfig("customerdisplayType") == 0)
			{
				CNN.setcustomerdisplay("\x1b" + "@" + "\r" + CNN.config("WellcomeMessage"));
			}
			// Cleared so a copy cannot run again unless ReLoad is set anew.
			ReLoad = false;
			AutoPhone.Enabled = CNN.AutoPhone || CNN.boolConfig("SaveCurrentOrderAndAutoLoadPhoneWhenCallIn");
			// This check runs last, so without a ComPort or CallIDflag AutoPhone stays off even if
			// enabled above.
			if (CNN.config("ComPort").Length == 0 || !CNN.boolConfig("CallIDflag")) AutoPhone.Enabled = false;
			// Replaces the zero width set at the start: the form sits at the screen origin, 15 px
			// smaller than the configured window in each direction.
			Top = 0;
			Left = 0;
			Width = CNN.WinFormWidth - 15;
			Height = CNN.WinFormHeight - 15;
			// Home pay picks the type and enables its automatic timer. If both home flags are set,
			// cash is applied last.
			if (isHomeCreditPay && isPayOrder)
			{
				rdvisa.Checked = true;
				setPayType(rdvisa, 1);
				AutoCreditSwpie.Enabled = true;
			}
			if (isHomeCashPay && isPayOrder)
			{
				rdCash.Checked = true;
				setPayType(rdCash, 5);
				AutoCashPay.Enabled = true;
			}
			// The setting holds "|"-separated control names, and empty entries are dropped. Each
			// name is searched through nested controls and the first match is hidden; unknown
			// names are ignored. Example: "btExit|btSplitOrder||" hides two controls.
			string MenuNames = CNN.config("HideSomeButtonInSetOrder");
			if (MenuNames.Length > 0)
			{
				string[] TArrayNames = MenuNames.Split("|".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
				if (TArrayNames.Length > 0)
				{
					for (int i = 0; i < TArrayNames.Length; i++)
					{
						Control[] ct = this.Controls.Find(TArrayNames[i], true);
						if (ct.Length > 0)
						{
							ct[0].Visible = false;
						}
					}
				}
			}
            wScreenPayType();
            if (CNN.boolConfig("NoShowSpecialItemFee")) btSpFee.Visible = false;
            if (CNN.boolConfig("NoShowSettFee"))
            {
                btFreeDish.Visible = false;
                btUnFreeDish.Visible = false;
            }
            // Either setting hides the per-dish discount button.
            if (CNN.boolConfig("NoShowDishDiscount") || CNN.boolConfig("DisableDiscount"))
            {
                btDishDisc.Visible = false;
            }
		}
	}
}

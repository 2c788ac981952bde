/*
 * Handles the order screen's action buttons: printing tickets or checks, setting quantities,
 * discounts, tips, tax, special prices, customer details, dish splitting, scheduled print times,
 * and closing the form. Most handlers change the shared OrderDetailDataTable, SpecialDetailTable
 * or the first row of CommonBase.CNN.ordertable. They then call ShowList or ShowPrice to redraw,
 * and OutputDB to write the order back when it already has an OrderID. Handlers that add dishes
 * rebuild orderPayment so its unpaid totals include the new rows. Several operations first ask for
 * a login unless isLogin is already true, and a success is cached there for later operations.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using MySql.Data.Types;
using MySql.Data.MySqlClient;
using System.Drawing.Printing;
namespace NorraRo
{
	public partial class SetOrder : Form
	{
		private void PrinkOk()
		{
			// The CUST edition path prints a numbered ticket for a self-order and then closes the
			// form whether or not anything was printed.
			if (CommonBase.CNN.sAppEdition == "CUST")
			{
				if (this.OrderDetailDataTable.DefaultView.Count > 0 | CommonBase.GlobalConstants.blnPrintCheckAllTheTime)
				{
					// Items are sent and the order saved before printing, so the ticket describes
					// the stored order.
					this.bnSAll_Click(null, null, false, true);
					this.OutputDB();
					PrintDocument printDocument = new PrintDocument();
					printDocument.PrinterSettings.PrinterName = CommonBase.CNN.DefaultPrinter;
					// StandardPrintController prints without showing the progress dialog.
					printDocument.PrintController = new StandardPrintController();
					printDocument.PrintPage += new PrintPageEventHandler(this.printOrderNumberTicket4CustomerSelfOrder);
					// If the default printer name is not valid, printing falls back to prDoc.
					// prDoc uses cashiprinter when that is set, and otherwise the system default
					// printer that a new PrintDocument starts with.
					if (!printDocument.PrinterSettings.IsValid)
					{
						this.prDoc = new PrintDocument();
						this.prDoc.PrintPage += new PrintPageEventHandler(this.printOrderNumberTicket4CustomerSelfOrder);
						if (CommonBase.CNN.cashiprinter != string.Empty)
						{
							this.prDoc.PrinterSettings.PrinterName = CommonBase.CNN.cashiprinter;
						}
						if (this.prDoc.PrinterSettings.IsValid)
						{
							this.prDoc.Print();
						}
						else
						{
							MessageBox.Show("Sorry, can not print order ticket for you, please ask cashier for help!", "Print Error", MessageBoxButtons.OK);
						}
					}
					else
					{
						printDocument.Print();
					}
				}
				base.Close();
				return;
			}
			else
			{
				// Outside CUST, a check is printed only once every item has been sent and the
				// order's finished field is set, unless blnPrintCheckAllTheTime bypasses both
				// tests.
				if (!this.IsAllOrderItemSent() && !CommonBase.GlobalConstants.blnPrintCheckAllTheTime)
				{
					return;
				}
				if (CommonBase.GlobalFunctions.IsDBNull(CommonBase.CNN.ordertable.Rows[0]["finished"]) && !CommonBase.GlobalConstants.blnPrintCheckAllTheTime)
				{
					return;
				}
				// With the always-print flag, items are sent with the third argument false, and
				// the check prints even when the detail view is empty. The other path passes true
				// and needs at least one visible row.
				if (CommonBase.GlobalConstants.blnPrintCheckAllTheTime)
				{
					this.bnSAll_Click(null, null, false, true);
					this.OutputDB();
					this.SetSingleOrder();
					// frmCreditCardPayment is created only to call PrintCheck with the current
					// order and tip rate. It is then closed and disposed, never shown.
					frmCreditCardPayment frmPayment = new frmCreditCardPayment(this.OrderID, this._Tip, this);
					frmPayment.PrintCheck();
					frmPayment.Close();
					frmPayment.Dispose();
					return;
				}
				if (this.OrderDetailDataTable.DefaultView.Count > 0)
				{
					this.bnSAll_Click(null, null, true, true);
					this.OutputDB();
					this.SetSingleOrder();
					frmCreditCardPayment frmPayment2 = new frmCreditCardPayment(this.OrderID, this._Tip, this);
					frmPayment2.PrintCheck();
					frmPayment2.Close();
					frmPayment2.Dispose();
				}
			}
		}


		/// <summary>
		/// A dish counts as selected when GetDishIndexID returns at least one index; the overload
		/// passes vAddSign through.
		/// </summary>
		private bool SelectedOK()
		{
			return this.GetDishIndexID(false).Count > 0;
		}

		private bool SelectedOK(bool vAddSign)
		{
			return this.GetDishIndexID(vAddSign).Count > 0;
		}

		private void bnSet_Click(object sender, EventArgs e)
		{
			// With dishes selected, the typed quantity is applied to them at once. Without a
			// selection, it is kept in dishQuantity for the next dish added.
			if (this.SelectedOK())
			{
				frmQuanInput frmQuanInput = new frmQuanInput();
				frmQuanInput.ShowDialog();
				if (frmQuanInput.status)
				{
					this.setquan = double.Parse(frmQuanInput.value);
					// setmodifier runs on each selected row through SearchModifiedDish. Each index
					// collected in mainItemArray then has its sub-items updated to match the new
					// quantity.
					SetOrder.modifier modifier = new SetOrder.modifier(this.setmodifier);
					this.SearchModifiedDish(modifier);
					if (this.mainItemArray.Count > 0)
					{
						for (int i = 0; i <= this.mainItemArray.Count - 1; i++)
						{
							this.UpdateQtySubItem(Convert.ToInt32(this.mainItemArray[i]));
						}
					}

					this.ShowList();
				}
				frmQuanInput.Dispose();
				return;
			}
			frmQuanInput frmQuanInput2 = new frmQuanInput();
			frmQuanInput2.ShowDialog();
			if (frmQuanInput2.status)
			{
				this.dishQuantity = double.Parse(frmQuanInput2.value);
			}
			frmQuanInput2.Dispose();
		}

		private void setprinttime(DataRowView myDataRowView)
		{
			// The schedule time is formatted as yyyy-MM-dd HH:mm:ss to build the MySqlDateTime
			// stored in printtime.
			myDataRowView["printtime"] = new MySqlDateTime(string.Format("{0:yyyy-MM-dd HH:mm:ss}", this.scheduletime));
		}

		private void rmprinttime(DataRowView myDataRowView)
		{
			myDataRowView["printtime"] = DBNull.Value;
		}

		private void bnDiscount_Click(object sender, EventArgs e)
		{
			// A saved order whose PayStatus is true cannot be discounted.
			if (this.OrderID > 0)
			{
				if (CommonBase.CNN.GetBoolean(CommonBase.CNN.ordertable.Rows[0]["PayStatus"]))
				{
					MessageBox.Show("This Order is Paided!");
					return;
				}
			}

			// Password rules: NoAllPasswordForDiscount skips every check. The admin-password
			// setting asks for a login only when operations need a password and nobody is logged
			// in. Otherwise a login is asked for once all items are sent, unless dine-in is
			// exempt. Role 0 passes, and role 3 passes only when BossPasswordForCashPay is set.
			if (!CommonBase.CNN.NoAllPasswordForDiscount)
			{
				if (CommonBase.GlobalConstants.blnNeedAdminPasswordForDiscount)
				{
					if (CommonBase.GlobalConstants.blnNeedPasswordForOperation && !this.isLogin)
					{
						frmLogin frmLogin = new frmLogin();
						frmLogin.showLoginForm();
						if (frmLogin.role == 0 || CommonBase.CNN.BossPasswordForCashPay && frmLogin.role == 3)
						{
							this.isLogin = true;
						}
						else
						{
							this.isLogin = false;
							return;
						}
					}
				}
				else if (this.IsAllOrderItemSent() && !CommonBase.GlobalConstants.blnNoNeedPasswordForDineIn)
				{
					frmLogin frmLogin2 = new frmLogin();
					frmLogin2.showLoginForm();
					if (frmLogin2.role == 0 || CommonBase.CNN.BossPasswordForCashPay && frmLogin2.role == 3)
					{
						this.isLogin = true;
					}
					else
					{
						this.isLogin = false;
						return;
					}
				}
			}

			double payableTotal = this.PayableSum;
			if (!this.chktaxable.Checked)
			{
				payableTotal += this.PayableTax;
			}
			// The discount dialog is given PayableSum minus the total of dishes in
			// non-discountable categories, so discounts are sized against that reduced base.
			double notDiscountAmount = this.getNotDiscountAmount(this.OrderDetailDataTable);
			frmDiscount frmDiscount = new frmDiscount(this.PayableSum - notDiscountAmount);
			frmDiscount.ShowDialog();
			// Nothing changes when the dialog is cancelled or returns the current Discount, but
			// the list and customer display are still refreshed.
			if (frmDiscount.exitstatus && this.Discount != frmDiscount.getamount)
			{
				if (this.OrderID > 0)
				{
					double paidAmount = Convert.ToDouble(CommonBase.CNN.ordertable.Rows[0]["Paidamount"]);
					// The discount may not exceed the displayed total minus the amount already
					// paid. For example, a total of 50 with 20 paid allows at most 30, and 35 is
					// rejected with a message naming 30.00.
					if (Convert.ToDouble(this.lbconclusion.Text) - paidAmount < frmDiscount.getamount)
					{
						if (Convert.ToDouble(this.lbconclusion.Text) - paidAmount > 0.0)
						{
							MessageBox.Show("Can NOT Discount,It MUST Less then " + CommonBase.GlobalFunctions.StringFormat(Convert.ToDouble(this.lbconclusion.Text) - paidAmount, "0.00") + " !");
						}
						else
						{
							MessageBox.Show("Can NOT Discount for 0 Total.");
						}
						return;
					}
				}
				// Per-row discounts are cleared so that only the order-level Discount applies.
				// AcceptChanges keeps these resets from counting as pending row edits.
				foreach (DataRow dataRow in this.OrderDetailDataTable.Rows)
				{
					dataRow["discount"] = 0;
				}
				this.OrderDetailDataTable.AcceptChanges();
				// MoreDiscount with an amount adds to the existing Discount; without MoreDiscount,
				// the new amount replaces it.
				if (frmDiscount.MoreDiscount && !frmDiscount.isPercentage)
				{
					this.Discount += frmDiscount.getamount;
				}
				else
				{
					if (frmDiscount.MoreDiscount && frmDiscount.isPercentage)
					{
						// A stacked percentage applies to what is left after the current discount.
						// For example, PayableSum 100, Discount 10 and 20 percent give 10 + 90 *
						// 0.2 = 28.
						this.Discount += (this.PayableSum - this.Discount) * frmDiscount.inputAmount / 100.0;
					}
					else
					{
						this.Discount = frmDiscount.getamount;
					}
				}
				if (frmDiscount.isPercentage)
				{
					if (frmDiscount.MoreDiscount)
					{
						// This stores Discount * 100 / PayableSum. For example, 100
						// with a discount of 28 gives 28. A PayableSum of 0 would divide by zero.
						this.discountPercentage = this.Discount * 100.0 / this.PayableSum;
					}
					else
					{
						this.discountPercentage = frmDiscount.inputAmount;
					}
				}
			}
			this.ShowList();
			// customerdisplayType 2 and 1 send the total to the two LED pole display routines. Any
			// other value shows the discount with its label.
			if (CommonBase.CNN.CustDispWhenOrder)
			{
				if (CommonBase.CNN.customerdisplayType == 2)
				{
					CommonBase.CNN.CustomerDisplayLED2(this.lbconclusion.Text, "2");
				}
				else
				{
					if (CommonBase.CNN.customerdisplayType == 1)
					{
						CommonBase.CNN.CustomerDisplayLED1(this.lbconclusion.Text, "2");
					}
					else
					{
						CommonBase.CNN.customerdisplay(this.Discount, this.lbconclusion.Text.Trim(), "Discount:");
					}
				}
			}
			frmDiscount.Dispose();
		}

		/// <summary>
		/// Sums dishprice * quantity over rows that are not deleted, not free, and whose menu
		/// category id appears in the comma-separated NotDiscountMenuCata setting. It returns 0
		/// when that setting is empty.
		/// </summary>
		private double getNotDiscountAmount(DataTable oddetailtb)
		{
			double notDiscountAmount = 0.0;
			string menuCategoryId = "";
			DataRow[] allRows = oddetailtb.Select("1=1");
			if (CommonBase.CNN.NotDiscountMenuCata != "")
			{
				DataRow[] rows = allRows;
				for (int i = 0; i < rows.Length; i++)
				{
					DataRow dataRow = rows[i];
					menuCategoryId = CommonBase.CNN.getmenucatid(dataRow["DishID"].ToString()).ToString();
					menuCategoryId = menuCategoryId.Trim();
					// The list entries are compared exactly as split and are not trimmed. A
					// setting of "3, 5" holds " 5", which does not match category "5".
					string[] notDiscountCategories = CommonBase.CNN.NotDiscountMenuCata.Split(',');
					if (!CommonBase.CNN.GetBoolean(dataRow["deleted"]) && !CommonBase.CNN.GetBoolean(dataRow["freedish"]) && this.isInArry(notDiscountCategories, menuCategoryId))
					{
						notDiscountAmount += Convert.ToDouble(dataRow["dishprice"]) * Convert.ToDouble(dataRow["quantity"]);
					}
				}
			}
			return notDiscountAmount;
		}

		/// <summary>
		/// Linear exact-match search, ordinal and case-sensitive; returns false for an empty array.
		/// </summary>
		private bool isInArry(string[] DisCata, string CataID)
		{
			for (int i = 0; i < DisCata.Length; i++)
			{
				if (DisCata[i] == CataID)
				{
					return true;
				}
			}
			return false;
		}

		private void rdact_CheckedChanged(object sender, EventArgs e)
		{
			// Each radio button shows exactly one tab page by clearing the tab control and adding
			// its own page.
			this.TabControl1.TabPages.Clear();
			this.TabControl1.TabPages.Add(this.TabPage1);
		}

		private void rdquic_CheckedChanged(object sender, EventArgs e)
		{
			this.TabControl1.TabPages.Clear();
			this.TabControl1.TabPages.Add(this.TabPage2);
			this.Txtdishcode.Focus();
		}

		private void rdDiscount_CheckedChanged(object sender, EventArgs e)
		{
			this.TabControl1.TabPages.Clear();
			this.TabControl1.TabPages.Add(this.TabPage3);
			this.txtTipRate.Focus();
			if (CommonBase.CNN.langstr == "en-US")
			{
				this.btnTipRate.Text = CommonBase.GlobalConstants.txtTip;
			}
		}

		private void RadioButtonQuickCasher_CheckedChanged(object sender, EventArgs e)
		{
			this.TabControl1.TabPages.Clear();
			this.TabControl1.TabPages.Add(this.TabPage4);
			this.TextBoxQuickCasher.Focus();
		}

		private void bnpvcat_Click(object sender, EventArgs e)
		{
			// The page number is changed without bounds here, and ShowMenuCategory redraws the
			// current section with it.
			this.catpagenum--;
			this.ShowMenuCategory(this.sectionid);
		}

		private void bnnecat_Click(object sender, EventArgs e)
		{
			this.catpagenum++;
			this.ShowMenuCategory(this.sectionid);
		}

		private void chktaxable_CheckedChanged(object sender, EventArgs e)
		{
			// The button and label texts are the reverse of the checkbox state: unchecked shows
			// "No Tax" on the button and "Tax" on the label. Both branches recompute prices.
			if (!this.chktaxable.Checked)
			{
				this.bnTAXchange.Text = "No Tax";
				this.ltTax.Text = "Tax";
			}
			else
			{
				this.bnTAXchange.Text = "Pay Tax";
				this.ltTax.Text = "No Tax";
			}
			this.ShowPrice();
		}

		private void bnTAXchange_Click(object sender, EventArgs e)
		{
			if (CommonBase.GlobalConstants.blnNeedPasswordForOperation && !this.isLogin)
			{
				frmLogin frmLogin = new frmLogin();
				frmLogin.showLoginForm();
				if (frmLogin.role == 0)
				{
					this.isLogin = true;
				}
				else
				{
					this.isLogin = false;
					return;
				}
			}
			// Toggling Checked raises chktaxable_CheckedChanged, which updates the texts and
			// prices. Only role 0 may do this when a password is needed.
			this.chktaxable.Checked = !this.chktaxable.Checked;
		}

		private void bnCustomer_Click(object sender, EventArgs e)
		{
			CommonBase.CNN.EditCustname = true;
			// A known customer with SaveAllEditCustName set goes to the full customer form in
			// CustomerInfo instead of this flow.
			if (this.cid != 0 && CommonBase.CNN.SaveAllEditCustName)
			{
				this.CustomerInfo();
				return;
			}

			frmCnInfo frmCnInfo;
			// A name without a customer id is passed to frmOutOrder through the shared CNN.ccname.
			// The value is cleared again at the end of this method.
			if (this.cid == 0 && this.cname.Trim().Length > 0)
			{
				CommonBase.CNN.ccname = this.cname;
				frmCnInfo = new frmOutOrder();
			}
			else
			{
				if (this.cid == 0)
				{
					frmCnInfo = new frmOutOrder();
				}
				else
				{
					frmCnInfo = new frmOutOrder(this.cid, this.cphone);
				}
			}
			frmCnInfo.bSaveCustomInformation = true;
			frmCnInfo.BnOrderIsNotV = true;
			string closeButtonText;
			if (CommonBase.CNN.langstr == "en-US")
			{
				closeButtonText = "Confirm";
			}
			else
			{
				closeButtonText = "确认";
			}
			if (CommonBase.CNN.ReceiptStyle == "3" && this.OrderType != 0)
			{
				frmCnInfo.Style3();
			}
			frmCnInfo.bnClose.Text = closeButtonText;
			frmCnInfo.ShowDialog();
			// Every customer field and the delivery charge are copied back from the form whatever
			// button closed it.
			this.cphone = frmCnInfo.CustomerPhone;
			this.cname = frmCnInfo.CustomerName;
			this.cid = frmCnInfo.CustomerID;
			this.ccity = frmCnInfo.CustomerCity;
			this.caddr = frmCnInfo.CustomerAddr;
			this.czip = frmCnInfo.CustomerZip;
			this.cnote = frmCnInfo.Customernote;
			this.cnote2 = frmCnInfo.Customernote2;
			this.dchargeamount = frmCnInfo.DeliveryCharge;
			frmCnInfo.bSaveCustomInformation = false;
			// A SameOrderID other than -1 copies that order's dishes into this one. The detail
			// table is reloaded with the clicked and discount columns added. Each row is moved to
			// the current OrderID with finished set to 0, so it counts as a new unsent item, and
			// the special details are moved to this oid too.
			if (frmCnInfo.SameOrderID != -1)
			{
				IDbConnection dbConnection = CommonBase.GlobalLib.InitDB(CommonBase.CNN.GetConnectionString());
				this.OrderDetailDataTable = new DataTable();
				CommonBase.CNN.GetOrderDetailInfo(ref dbConnection, frmCnInfo.SameOrderID, ref this.OrderDetailDataTable);
				DataColumn clickedColumn = new DataColumn("clicked", typeof(bool));
				clickedColumn.DefaultValue = false;
				this.OrderDetailDataTable.Columns.Add(clickedColumn);
				DataColumn discountColumn = new DataColumn("discount", typeof(double));
				discountColumn.DefaultValue = 0;
				this.OrderDetailDataTable.Columns.Add(discountColumn);
				dbConnection.Close();
				for (int i = 0; i < this.OrderDetailDataTable.Rows.Count; i++)
				{
					this.OrderDetailDataTable.Rows[i]["Orderid"] = this.OrderID;
					this.OrderDetailDataTable.Rows[i]["finished"] = 0;
				}
				CommonBase.CNN.GetSpecialDetailInfo(dbConnection, frmCnInfo.SameOrderID, ref this.SpecialDetailTable);
				for (int j = 0; j < this.SpecialDetailTable.Rows.Count; j++)
				{
					this.SpecialDetailTable.Rows[j]["oid"] = this.OrderID;
				}
			}
			frmCnInfo.Dispose();
			try
			{
				// A phone of more than three characters with no customer id is looked up in
				// phone1, taking the lowest customerid. When there is no match, a new customer row
				// is inserted and its id is kept. Errors in this step are caught and ignored,
				// leaving cid as it was.
				if (this.cid == 0 && this.cphone.Trim().Length > 3)
				{
					IDbConnection dbConnection2 = CommonBase.GlobalLib.InitDB(CommonBase.CNN.GetConnectionString());
					string query = "select customerid from customer where phone1='" + MySqlHelper.EscapeString(this.cphone.Trim()) + "' order by customerid limit 0,1";
					CommonBase.GlobalLib.readfill(dbConnection2, ref this.cid, query);
					if (this.cid == 0)
					{
						query = string.Concat(new string[]
						{
							" Insert into customer ( type,name,street,phone1,comments,comments2,zip,city) values ( 'Home','",
							MySqlHelper.EscapeString(this.cname.Trim()),
							"','",
							MySqlHelper.EscapeString(this.caddr.Trim()),
							"','",
							MySqlHelper.EscapeString(this.cphone.Trim()),
							"','",
							MySqlHelper.EscapeString(this.cnote.Trim()),
							"','",
							MySqlHelper.EscapeString(this.cnote2.Trim()),
							"','",
							MySqlHelper.EscapeString(this.czip ?? ""),
							"','",
							MySqlHelper.EscapeString(this.ccity ?? ""),
							"'  )"
						});
						this.cid = CommonBase.GlobalLib.InsertDB(dbConnection2, query, null);
					}
					dbConnection2.Close();
				}
			}
			catch
			{
			}
			// Only a saved order gets the customer id written to its order row and stored.
			if (this.OrderID > 0)
			{
				CommonBase.CNN.ordertable.Rows[0]["CustomerID"] = this.cid;
				this.OutputDB();
			}
			this.lbinfo.Text = "";
			this.GetInfo();
			this.ShowPrice();
            CommonBase.CNN.ccname = "";
        }

        /// <summary>
        /// Same flow as the customer-id path of bnCustomer_Click, using frmCnInfo. It copies the
        /// form's fields back, can import another order's dishes, and saves the customer id on a
        /// saved order, but it never looks up or inserts a customer by phone.
        /// </summary>
        private void CustomerInfo()
		{
			frmCnInfo frmCnInfo = new frmCnInfo(this.cid, this.cphone);
			frmCnInfo.bSaveCustomInformation = true;
			frmCnInfo.BnOrderIsNotV = true;
			string closeButtonText;
			if (CommonBase.CNN.langstr == "en-US")
			{
				closeButtonText = "Confirm";
			}
			else
			{
				closeButtonText = "确认";
			}
			frmCnInfo.bnClose.Text = closeButtonText;
			frmCnInfo.ShowDialog();
			this.cphone = frmCnInfo.CustomerPhone;
			this.cname = frmCnInfo.CustomerName;
			this.cid = frmCnInfo.CustomerID;
			this.ccity = frmCnInfo.CustomerCity;
			this.caddr = frmCnInfo.CustomerAddr;
			this.czip = frmCnInfo.CustomerZip;
			this.cnote = frmCnInfo.Customernote;
			this.cnote2 = frmCnInfo.Customernote2;
			this.dchargeamount = frmCnInfo.DeliveryCharge;
			frmCnInfo.bSaveCustomInformation = false;
			if (frmCnInfo.SameOrderID != -1)
			{
				IDbConnection dbConnection = CommonBase.GlobalLib.InitDB(CommonBase.CNN.GetConnectionString());
				this.OrderDetailDataTable = new DataTable();
				CommonBase.CNN.GetOrderDetailInfo(ref dbConnection, frmCnInfo.SameOrderID, ref this.OrderDetailDataTable);
				DataColumn clickedColumn = new DataColumn("clicked", typeof(bool));
				clickedColumn.DefaultValue = false;
				this.OrderDetailDataTable.Columns.Add(clickedColumn);
				DataColumn discountColumn = new DataColumn("discount", typeof(double));
				discountColumn.DefaultValue = 0;
				this.OrderDetailDataTable.Columns.Add(discountColumn);
				dbConnection.Close();
				for (int i = 0; i < this.OrderDetailDataTable.Rows.Count; i++)
				{
					this.OrderDetailDataTable.Rows[i]["Orderid"] = this.OrderID;
					this.OrderDetailDataTable.Rows[i]["finished"] = 0;
				}
				CommonBase.CNN.GetSpecialDetailInfo(dbConnection, frmCnInfo.SameOrderID, ref this.SpecialDetailTable);
				for (int j = 0; j < this.SpecialDetailTable.Rows.Count; j++)
				{
					this.SpecialDetailTable.Rows[j]["oid"] = this.OrderID;
				}
			}
			frmCnInfo.Dispose();
			if (this.OrderID > 0)
			{
				CommonBase.CNN.ordertable.Rows[0]["CustomerID"] = this.cid;
				this.OutputDB();
			}
			this.lbinfo.Text = "";
			this.GetInfo();
			this.ShowPrice();
		}

		private void txtnumP_Validated(object sender, EventArgs e)
		{
			try
			{
				// A positive number updates GuestNumber. Zero or a negative number is ignored but
				// left in the box, and text that does not parse is replaced with the current
				// GuestNumber.
				int guestCount = int.Parse(this.txtnumP.Text);
				if (guestCount > 0)
				{
					this.GuestNumber = guestCount;
				}
			}
			catch (Exception)
			{
				this.txtnumP.Text = this.GuestNumber.ToString();
			}
		}

		private void setorder_Closing(object sender, CancelEventArgs e)
		{
			int closeResult = 0;
			// close_order runs only for an order with a detail table. A nonzero result stops the
			// close: the event is cancelled, or succCloseOrder is set false when the method was
			// called directly with a null event.
			if (this.OrderID >= 0 && this.OrderDetailDataTable != null)
			{
				closeResult = this.close_order();
			}
			if (closeResult != 0)
			{
				if (e != null)
				{
					e.Cancel = true;
                }
                else
                {
					this.succCloseOrder = false;
                }
                return;
			}
			// isPopUp is false while the follow-up screen is open and true again afterwards.
			CommonBase.CNN.isPopUp = false;
			if (this.callForm == null)
			{
				// Without a calling form, defaultloadpage 1 opens table setting, 2 opens phone
				// order, and any other value opens nothing. With a calling form, the order is
				// unlocked for it instead.
				if (this.localLoadDefaultPage)
				{
					int defaultloadpage = CommonBase.CNN.defaultloadpage;
					if (defaultloadpage != 1)
					{
						if (defaultloadpage == 2)
						{
							frmPhoneOrder frmPhoneOrder = new frmPhoneOrder("", "");
							frmPhoneOrder.ShowDialog();
						}
					}
					else
					{
						frmTableSetting frmTableSetting = frmTableSetting.GetInstance();
						frmTableSetting.ShowDialog();
					}
				}
			}
            else
            {
                CommonBase.GlobalFunctions.UnLockOrder(OrderID, callForm);
            }
            CommonBase.CNN.isPopUp = true;
            if (this.OrderDetailDataTable != null)
            {
                this.OrderDetailDataTable.Dispose();
            }
            if (this.SpecialDetailTable != null)
            {
                this.SpecialDetailTable.Dispose();
            }
            // Special-detail rows still holding oid 0 are deleted from the database every time the
            // form closes.
            IDbConnection dbConnection = CommonBase.GlobalLib.InitDB(CommonBase.CNN.GetConnectionString());
            string query = "delete from specialdetails where oid=0";
            CommonBase.GlobalLib.UpdateDB(dbConnection, query, null);
            dbConnection.Close();
        }
		private void bnSplitPackager_Click(object sender, EventArgs e)
		{
			// The split-bag dish id from settings is added like any other dish, and orderPayment
			// is rebuilt so its totals include it.
			this.AddDish(CommonBase.CNN.splitbagid);
			this.orderPayment = new OrderPayment(CommonBase.CNN.ordertable, this.invoicetable, this.OrderDetailDataTable);
		}

		private void bnAddSpDish_Click(object sender, EventArgs e)
		{
			frmSpecialDish spDish = new frmSpecialDish();
			spDish.ShowDialog();
			string spDishId = spDish.spDishID;
			spDish.Dispose();

			// An empty id from the special dish dialog adds nothing.
			if (spDishId != string.Empty)
			{
				this.AddDish(spDishId);
				this.orderPayment = new OrderPayment(CommonBase.CNN.ordertable, this.invoicetable, this.OrderDetailDataTable);
			}
		}

		private void bnShowSp_Click(object sender, EventArgs e)
		{
			string sort;
			if (CommonBase.CNN.blnShowSeq && CommonBase.CNN.blnHasShowSeq)
			{
				sort = "showseq asc";
			}
			else
			{
				sort = "submenuid asc";
			}
			// Lists only menu rows whose SubmenuID starts with XXXSP. They are ordered by showseq
			// when both show-sequence flags are set, otherwise by submenuid.
			DataRow[] subData = CommonBase.CNN.menudatatable.Select("SubmenuID like 'XXXSP%'", sort);
			this.ShowSubMenu(subData, this.menupagenum, true);
		}


		private void Button1_Click_1(object sender, EventArgs e)
		{
			// Scheduling works only on a printer station and with at least one dish selected.
			if (!CommonBase.CNN.printerstation)
			{
				return;
			}

			if (this.GetDishIndexID(false).Count <= 0)
			{
				return;
			}

			// scheduletime starts at now and getload may change it by reference. Result 1 sets
			// printtime on the selected dishes and then sends and saves the order, result 3 clears
			// printtime, and other results leave the rows unchanged.
			this.scheduletime = DateTime.Now;
			frmPrintSchedule frmPrintSchedule = new frmPrintSchedule();
			int scheduleResult = frmPrintSchedule.getload(ref this.scheduletime);
			if (scheduleResult == 1)
			{
				SetOrder.modifier move = new SetOrder.modifier(this.setprinttime);
				this.SearchModifiedDish(move);
				this.ClearFlag();
				this.bnSAll_Click(null, null, false, true);
				this.OutputDB();
				this.SetSingleOrder();
			}
			else
			{
				if (scheduleResult == 3)
				{
					SetOrder.modifier move2 = new SetOrder.modifier(this.rmprinttime);
					this.SearchModifiedDish(move2);
                }
            }
            this.ClearFlag();
            this.refreshPnlist();
        }

		/// <summary>
		/// Each selected row with quantity above 1 loses one unit, and splitorder creates a new row
		/// of quantity 1. Both rows are saved, so quantity 3 becomes rows of 2 and 1. Rows of
		/// quantity 1 or less are left alone.
		/// </summary>
		private void SplitDish(ArrayList arraylistindex)
		{
			foreach (int dishIndex in arraylistindex)
			{
				DataRow detailRow = this.OrderDetailDataTable.Rows.Find(dishIndex);
				double quantity = Convert.ToDouble(detailRow["quantity"]);
				if (quantity > 1.0)
				{
					detailRow["quantity"] = quantity - 1.0;
					this.SaveDataRowToDB(detailRow, false);
					DataRow newrow = CommonBase.CNN.splitorder(detailRow, dishIndex, this.OrderDetailDataTable, this.SpecialDetailTable, 1.0, this.OrderID);
					this.SaveDataRowToDB(newrow, true);
				}
			}
		}

		private void bnSpSpecial_Click(object sender, EventArgs e)
		{
			ArrayList dishIndexID = this.GetDishIndexID(false);
			this.SplitDish(dishIndexID);
			this.ShowList();
		}

		public bool HasUnprintedDish()
		{
			foreach (DataRow dataRow in this.OrderDetailDataTable.Rows)
			{
				// A row counts as unprinted when it belongs to this OrderID and its finished flag
				// is false.
				if (Convert.ToInt32(dataRow["OrderID"]) == this.OrderID && !CommonBase.CNN.GetBoolean(dataRow["finished"]))
				{
					return true;
				}
			}
			return false;
		}

		private void btnTip_Click(object sender, EventArgs e)
		{
			if (CommonBase.GlobalConstants.blnNeedPasswordForOperation && !this.isLogin)
			{
				frmLogin frmLogin = new frmLogin();
				frmLogin.showLoginForm();
				if (frmLogin.role == 0)
				{
					this.isLogin = true;
				}
				else
				{
					this.isLogin = false;
					return;
				}
			}
			// No tip is set when the unpaid total before tax is 0.01 or less.
			if (this.orderPayment.getUnpaidTotalWithoutTax() <= 0.01)
			{
				return;
			}
			frmTipRate frmTipRate = new frmTipRate();
			frmTipRate.ShowDialog();
			if (frmTipRate.status)
			{
				// A rate is used as typed. An amount is turned into a rate over the unpaid total
				// plus dcharge, including tax when TipPercentIncludeTax is set. For example, 5
				// over a base of 50 gives 10, and the tip amount stays 5.
				if (!frmTipRate.ByAmount)
				{
					this.txtTipRate.Text = frmTipRate.value;
					this._Tip = Convert.ToDouble(frmTipRate.value);
				}
				else
				{
					string tipRateText = "0";
					if (CommonBase.CNN.TipPercentIncludeTax)
					{
						tipRateText = Convert.ToString(double.Parse(frmTipRate.value) / (this.orderPayment.getUnpaidTotal() + this.dcharge) * 100.0);
					}
					else
					{
						tipRateText = Convert.ToString(double.Parse(frmTipRate.value) / (this.orderPayment.getUnpaidTotalWithoutTax() + this.dcharge) * 100.0);
					}
					this.txtTipRate.Text = tipRateText;
					this._Tip = Convert.ToDouble(tipRateText);
				}
				double tipAmount;
				if (frmTipRate.ByAmount)
				{
					tipAmount = double.Parse(frmTipRate.value);
				}
				else
				{
					if (CommonBase.CNN.TipPercentIncludeTax)
					{
						tipAmount = (this.orderPayment.getUnpaidTotal() + this.dcharge) * this._Tip / 100.0;
					}
					else
					{
						tipAmount = (this.orderPayment.getUnpaidTotalWithoutTax() + this.dcharge) * this._Tip / 100.0;
					}
				}
				// A saved order stores the gratuity and rate at once with a direct update, with
				// the amount written to four decimals.
				if (this.OrderID > 0)
				{
					DataRow orderRow = CommonBase.CNN.ordertable.Rows[0];
					orderRow["Gratuity"] = tipAmount;
					this.dGratuity = tipAmount;
					CommonBase.CNN.ordertable.AcceptChanges();
					IDbConnection dbConnection = CommonBase.GlobalLib.InitDB(CommonBase.CNN.GetConnectionString());
					string query = string.Concat(new object[]
					{
						"update orders set Gratuity=",
						CommonBase.GlobalFunctions.StringFormat(tipAmount, "0.0000"),
						", tipRateBeforePay =",
						this._Tip,
						" where OrderID=",
						this.OrderID
					});
					CommonBase.GlobalLib.UpdateDB(dbConnection, query, null);
					dbConnection.Close();
				}
				this.dGratuity = tipAmount;
				this.ShowPrice();
			}
			frmTipRate.Dispose();
		}


		private void txtTipRate_Enter(object sender, EventArgs e)
		{
		}

		private void txtTip_TextChanged(object sender, EventArgs e)
		{
			if (CommonBase.GlobalConstants.blnNeedPasswordForOperation && !this.isLogin)
			{
				frmLogin frmLogin = new frmLogin();
				frmLogin.showLoginForm();
				if (frmLogin.role == 0)
				{
					this.isLogin = true;
				}
				else
				{
					this.isLogin = false;
					return;
				}
			}
			double tipRate;
			try
			{
				// An empty or unparsable box is reset to "0". Assigning Text raises TextChanged
				// again, which runs this handler again with "0".
				if (this.txtTipRate.Text.Trim().Length == 0)
				{
					this.txtTipRate.Text = "0";
				}
				tipRate = double.Parse(this.txtTipRate.Text);
			}
			catch (Exception)
			{
				tipRate = 0.0;
				this.txtTipRate.Text = "0";
			}
			// A positive rate marks the tip as set before payment; zero or less clears both the
			// flag and _Tip.
			if (tipRate > 0.0)
			{
				this.isTipRateBeforePay = true;
				this._Tip = Convert.ToDouble(this.txtTipRate.Text);
				this.ShowPrice();
				return;
			}
			this.isTipRateBeforePay = false;
			this._Tip = 0.0;
			this.ShowPrice();
		}

		private void bnSpecialPrice_Click(object sender, EventArgs e)
		{
			frmNumInputD frmNumInputD = new frmNumInputD();
			frmNumInputD.ShowDialog();
			if (frmNumInputD.status)
			{
				double specialPrice = double.Parse(frmNumInputD.value);
				// Two index lists are taken: one for splitting and flagging, one for recalculating
				// fees. The special price goes to whatever row is last in SpecialDetailTable after
				// the split.
				ArrayList dishIndexID = this.GetDishIndexID(false);
				ArrayList dishIndexID2 = this.GetDishIndexID(false);
				this.SplitDish(dishIndexID2);
				DataRow lastSpecialRow = this.SpecialDetailTable.Rows[this.SpecialDetailTable.Rows.Count - 1];
				lastSpecialRow["subfee"] = specialPrice;
				this.SpecialDetailTable.AcceptChanges();
				double fee = 0.0;
				double totalFee = 0.0;
				// RecaculateFee fills fee for each dish, and totalFee is their sum, shown on the
				// text customer display.
				foreach (int dishIndex in dishIndexID)
				{
					fee = 0.0;
					this.RecaculateFee(dishIndex, ref fee);
					totalFee += fee;
				}
				this.setflag(dishIndexID2);
				this.ShowList();
				if (CommonBase.CNN.CustDispWhenOrder)
				{
					if (CommonBase.CNN.customerdisplayType == 2)
					{
						CommonBase.CNN.CustomerDisplayLED2(this.lbconclusion.Text, "2");
					}
					else
					{
						if (CommonBase.CNN.customerdisplayType == 1)
						{
							CommonBase.CNN.CustomerDisplayLED1(this.lbconclusion.Text, "2");
						}
						else
						{
							CommonBase.CNN.customerdisplay(totalFee, this.lbconclusion.Text, "Special Fee");
						}
					}
				}
			}
		}

		private void btnSubMenuClose_Click(object sender, EventArgs e)
		{
			this.plSubMenu.Visible = false;
		}

		private void AddDishs()
		{
			// An unknown code is retried with "0" and then "00" inserted at the index returned by
			// GetFistDigitalofDishID. For "A5" with index 1 that tries "A05" and then "A005". The
			// second retry runs only if the first fails, and the message appears only if all three
			// fail.
			if (this.AddDish(this.Txtdishcode.Text) == -1)
			{
				int fistDigitalofDishID = this.GetFistDigitalofDishID(this.Txtdishcode.Text);
				if (this.AddDish(this.Txtdishcode.Text.Insert(fistDigitalofDishID, "0")) == -1 && this.AddDish(this.Txtdishcode.Text.Insert(fistDigitalofDishID, "00")) == -1)
				{
					MessageBox.Show("Dish ID: " + this.Txtdishcode.Text + " NOT exist");
				}
			}
			// The box is cleared and orderPayment rebuilt whether or not a dish was added.
			this.Txtdishcode.Clear();
			this.orderPayment = new OrderPayment(CommonBase.CNN.ordertable, this.invoicetable, this.OrderDetailDataTable);
		}

		private void Txtdishcode_KeyDown(object sender, KeyEventArgs e)
		{
			// Enter in the dish code box submits the code.
			if (e.KeyCode == Keys.Return)
			{
				this.AddDishs();
			}
		}
	}
}

/*
 * Handles keyboard shortcuts, quick-cashier entry and order-type changes for the order-entry form.
 * It also answers payment and sent-status questions about the current order. F12 either jumps to a
 * menu category from typed category keys or adds a dish from typed category-plus-dish keys,
 * looking both up in the SubMenu table. Quick-cashier buttons build a number in a text box, add it
 * as a dish, then can settle, print and invoice the whole order and reopen the next screen.
 * Changing the order type rewrites the Orders row and reprices every detail row for the new type.
 * It then recomputes the delivery charge and rebuilds the order's table links. Most methods open
 * their own connection with InitDB and close it before returning.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;
using System.Timers;

using GlobalFunctions = CommonBase.GlobalFunctions;
using GlobalConstants = CommonBase.GlobalConstants;
using GlobalLib = CommonBase.GlobalLib;

namespace NorraRo
{
	public partial class SetOrder : System.Windows.Forms.Form
	{
		/// <summary>
		/// F1 to F5 pick the order mode, the quick-cashier mode (F4 only when EnableQuickCasher is
		/// set) or close the form. F12 acts on the shortcut keys typed so far: with no dish keys it
		/// resolves a category, and otherwise it resolves a dish.
		/// </summary>
		private void setorder_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.KeyCode == System.Windows.Forms.Keys.F1)
				rdact.Checked = true;

			if (e.KeyCode == System.Windows.Forms.Keys.F2)
				rdquic.Checked = true;

			if (e.KeyCode == System.Windows.Forms.Keys.F3)
				rdOP.Checked = true;

			if (e.KeyCode == System.Windows.Forms.Keys.F4 && CommonBase.CNN.EnableQuickCasher == true)
				RadioButtonQuickCasher.Checked = true;
			if (e.KeyCode == System.Windows.Forms.Keys.F5)
				this.btnclose_Click(btnclose, null);

			if (e.KeyCode == System.Windows.Forms.Keys.F12)
			{
				if (sUserTypedShortcutKey4Dish == "")
				{
					if (sTempUserTypedShortcutKey4Category != "")
					{
						// Pending category keys are moved into the active category prefix and
						// cleared, so the next dish lookup is built on this prefix.
						sUserTypedShortcutKey4Category = sTempUserTypedShortcutKey4Category;
						sTempUserTypedShortcutKey4Category = "";
						// The comparison is ordinal on the first character, so digits and 'A'
						// itself do not pass, while 'B' to 'Z' and lowercase letters do.
						if(sUserTypedShortcutKey4Category.Substring(0,1).ToCharArray()[0] > 'A')
						{
							System.Data.IDbConnection dbConn = CommonBase.GlobalLib.InitDB(CommonBase.CNN.GetConnectionString());

							string sqlFind = "SELECT sm.submenuid, sm.MenuCatagoryID, '" + GlobalFunctions.GuidAvoidCache() + "' FROM SubMenu sm WHERE (submenuid LIKE '" + sUserTypedShortcutKey4Category.Replace("'", "''") + "%') AND MenuCatagoryID<>0";

							System.Data.DataTable tblCat = new System.Data.DataTable();

							tblCat = GlobalLib.TableFill(dbConn, sqlFind);
							
							int i;
							// Scans submenu ids that begin with the typed prefix for one whose
							// next character is a digit. For example, with prefix "B", "B12"
							// matches and "BA1" does not.
							for (i = 0; i <= tblCat.Rows.Count - 1; i++)
							{
								string sSubMenuID = Convert.ToString(tblCat.Rows[i]["submenuid"]);
								// A submenuid exactly as long as the typed prefix has no
								// character after it, so it is skipped.
								if (sSubMenuID.Length <= sUserTypedShortcutKey4Category.Length)
									continue;
								sSubMenuID = sSubMenuID.Substring(sUserTypedShortcutKey4Category.Length, 1);
								if (GlobalFunctions.IsNumeric(sSubMenuID) == true)
								{
									// The category id comes from the row that passed the digit
									// test.
									CurCatagotyMenuItemName = Convert.ToString(tblCat.Rows[i]["MenuCatagoryID"]);
									break;
								}
							}

							// The loop only leaves i below Rows.Count through the break, so this
							// block runs only when a matching submenu was found.
							if (i < tblCat.Rows.Count)
							{

								CurCatagotyMenuItemName = Convert.ToString(tblCat.Rows[i]["MenuCatagoryID"]);

								string sql = "SELECT mc.section, '" + GlobalFunctions.GuidAvoidCache() + "' FROM MenuCatagory mc WHERE MenuCatagoryID=" + CurCatagotyMenuItemName;
								
								tblCat = GlobalLib.TableFill(dbConn, sql);
								if(tblCat.Rows.Count > 0)
								{
									int section = Convert.ToInt32(tblCat.Rows[0]["section"]);
									// If the category belongs to another section, that section's
									// radio button is checked. Sections 1 to 3 have fixed buttons,
									// and any other section is looked up by the control name "rd"
									// followed by its number.
									if (section != sectionid)
									{
										switch(section)
										{
											case 1:
												rd1.Checked = true;
												break;
											case 2:
												rd2.Checked = true;
												break;
											case 3:
												rd3.Checked = true;
												break;
											default:
												String radioBtnName = "rd" + section.ToString();
												// If no control has that name, nothing is checked
												// and the code carries on with the current
												// sectionid.
												Control[] ctrls = this.getControl(radioBtnName);
												
												if (ctrls.Length > 0)
													((RadioButton)ctrls[0]).Checked = true;
												break;
										}
									}
								}
								
								// Lists the enabled categories of the current section in id order,
								// so the index j of the target category matches its position on
								// the category pages.
								string sSql = "SELECT mc.MenuCatagoryID, '" + GlobalFunctions.GuidAvoidCache() + "' FROM MenuCatagory mc WHERE section=" + sectionid 
									+ " AND NOT disabled ORDER BY MenuCatagoryID";
								tblCat = GlobalLib.TableFill(dbConn, sSql);
								int j;
								for (j = 0; j <= tblCat.Rows.Count - 1; j++)
								{
									if (Convert.ToString(tblCat.Rows[j]["MenuCatagoryID"]).Equals(CurCatagotyMenuItemName) == true)
									{
										int pageNum;
										// Each page holds category_table_row_size * 2 entries, two
										// fewer when the paging buttons are shown, as in
										// ShowMenuCategory. For example, with a row size of 4 and no
										// paging, entry j=9 gives 9/8 + 1 = 2. The else-if below
										// compares the quotient with itself, so it never adds anything.
										int perPage = category_table_row_size * 2;
										if (tblCat.Rows.Count > perPage)
											perPage -= 2;
										pageNum = j / perPage + 1;
										if (j == 0)
											pageNum = 1;
										else if (pageNum < j / (category_table_row_size * 2))
											pageNum += 1;

										// The category panel is redrawn only when the page
										// changes, so that the loop below can find the category's
										// radio button.
										if (this.catpagenum != pageNum)
										{
											this.catpagenum = pageNum;
											this.ShowMenuCategory(sectionid);
										}

										// Each radio button in plcategory is named by its category
										// id, which is why the id string is compared against
										// rd.Name.
										foreach (System.Windows.Forms.RadioButton rd in this.plcategory.Controls)
										{
											if (rd.Name == CurCatagotyMenuItemName)
											{
												rd.Checked = true;
												break;
											}
										}

										break;
									}
								}

								tblCat.Dispose();
							}

							dbConn.Close();
							return;
						}
					}					
				}
				else
				{
					// In dish mode the pattern is the category prefix (unless the keys start with
					// "-"), then "%", then the dish keys with leading zeros removed, in submenuid
					// order.
					string sqlFind = "SELECT sm.submenuid, '" + GlobalFunctions.GuidAvoidCache() + "' FROM SubMenu sm WHERE submenuid LIKE '";

					String tmpShortcut;
					// A leading "-" means the typed keys are a submenuid on their own, without the
					// category prefix. A lone "-" just clears the keys.
					if(sUserTypedShortcutKey4Dish.StartsWith("-"))
					{
						if(sUserTypedShortcutKey4Dish.Trim().Equals("-"))
						{
							sUserTypedShortcutKey4Dish = "";
							return;
						}
						tmpShortcut = sUserTypedShortcutKey4Dish.Substring(1);

					}
					else
					{
						// Without a category prefix and without a leading "-" there is nothing to
						// search on, so the keys are dropped.
						if(sUserTypedShortcutKey4Category == null)
						{
							sUserTypedShortcutKey4Dish = "";
							return;
						}
						if(sUserTypedShortcutKey4Category.Trim() == "")
						{
							sUserTypedShortcutKey4Dish = "";
							return;
						}
						tmpShortcut = sUserTypedShortcutKey4Dish;
						sqlFind += sUserTypedShortcutKey4Category.Replace("'", "''");
					}

// Leading zeros are removed so that "007" and "7" both select dish 7. The database ids get the
// same treatment below.
while(tmpShortcut.StartsWith("0"))
{
    tmpShortcut = tmpShortcut.Substring(1);
}
					
					sqlFind += "%" + tmpShortcut.Replace("'", "''") + "' ORDER BY submenuid ASC";

					System.Data.IDbConnection dbConn = CommonBase.GlobalLib.InitDB(CommonBase.CNN.GetConnectionString());
					System.Data.DataTable tblCat = new System.Data.DataTable();

					tblCat = GlobalLib.TableFill(dbConn, sqlFind);
					// The LIKE pattern only narrows the rows, and the exact match is made here.
					// For example, category "B" and keys "07" give pattern "B%7". Row "B07" loses
					// "B", then its zero, and gives "7", which equals "7", so it is added.
					foreach(DataRow dr in tblCat.Rows)
					{
						string curSubMenuID = Convert.ToString(dr["submenuid"]);
						if (!sUserTypedShortcutKey4Dish.StartsWith("-"))
						{
							// Only the category prefix is removed. The row is known to start with
							// it because the LIKE pattern began with the same text.
							curSubMenuID = curSubMenuID.Substring(sUserTypedShortcutKey4Category.Length);   	
						}
						
						while (curSubMenuID.StartsWith("0"))
						{
							curSubMenuID = curSubMenuID.Substring(1);
						}
						

						// Comparing in upper case makes the match case-insensitive. Only the first
						// match in submenuid order is added, because of the break.
						if (curSubMenuID.ToUpper() == tmpShortcut.ToUpper())
						{
							bnSpecialPrice.Enabled = false;
					    	bnSpecialAmount.Enabled = false;


							AddDish(Convert.ToString(dr["submenuid"]));
							// The payment helper is rebuilt after each added dish from the order,
							// invoice and detail tables.
							orderPayment = new OrderPayment(CommonBase.CNN.ordertable, invoicetable, OrderDetailDataTable);
							break;
						}
					}

					tblCat.Dispose();
					dbConn.Close();
					// The dish keys are cleared whether or not a dish matched, so each F12 starts
					// a new entry.
					sUserTypedShortcutKey4Dish = "";
				}
			}
		}

		/// <summary>
		/// The form's checkbox writes straight to the global PrintTips setting, so the choice
		/// outlasts this form.
		/// </summary>
		private void CheckBoxPrintTip_CheckedChanged(object sender, System.EventArgs e)
		{
			CommonBase.CNN.PrintTips = CheckBoxPrintTip.Checked;
		}

		/// <summary>
		/// Each keypad button appends one character, and the text is not parsed until Enter or
		/// Input is pressed.
		/// </summary>
		private void InputButton0_Click(object sender, System.EventArgs e)
		{
			TextBoxQuickCasher.Text += "0";
		}

		private void InputButton1_Click(object sender, System.EventArgs e)
		{
			TextBoxQuickCasher.Text += "1";
		}

		private void InputButton2_Click(object sender, System.EventArgs e)
		{
			TextBoxQuickCasher.Text += "2";
		}

		private void InputButton3_Click(object sender, System.EventArgs e)
		{
			TextBoxQuickCasher.Text += "3";
		}

		private void InputButton4_Click(object sender, System.EventArgs e)
		{
			TextBoxQuickCasher.Text += "4";
		}

		private void InputButton5_Click(object sender, System.EventArgs e)
		{
			TextBoxQuickCasher.Text += "5";
		}

		private void InputButton6_Click(object sender, System.EventArgs e)
		{
			TextBoxQuickCasher.Text += "6";
		}

		private void InputButton7_Click(object sender, System.EventArgs e)
		{
			TextBoxQuickCasher.Text += "7";
		}

		private void InputButton8_Click(object sender, System.EventArgs e)
		{
			TextBoxQuickCasher.Text += "8";
		}

		private void InputButton9_Click(object sender, System.EventArgs e)
		{
			TextBoxQuickCasher.Text += "9";
		}

		private void InputButtonDot_Click(object sender, System.EventArgs e)
		{
			TextBoxQuickCasher.Text += ".";
		}

		private void InputButtonEnter_Click(object sender, System.EventArgs e)
		{
			try
			{
				this.AddQuickDish(Convert.ToDouble(TextBoxQuickCasher.Text));
				TextBoxQuickCasher.Clear();
				TextBoxQuickCasher.Focus();
			}
			catch (System.FormatException)
			{
				System.Windows.Forms.MessageBox.Show("Please enter valid data!");
				TextBoxQuickCasher.Text = "";
				TextBoxQuickCasher.Focus();
				
			}
		}

		private void ButtonQuickCasherClear_Click(object sender, System.EventArgs e)
		{
			TextBoxQuickCasher.Text = "";
			TextBoxQuickCasher.Focus();
		}

		/// <summary>
		/// Settles every item, saves the order with OutputDB and prints it, in that order. The
		/// invoice total is then read from the first row of the global order table as subtotal +
		/// tax + delivery charge. The invoice is created with a tip of 0 and payment type 5. This
		/// form is then closed and disposed, and a modal table-setting screen (dine-in) or a new
		/// order form of the same type is shown. The method does not return until that screen
		/// closes.
		/// </summary>
		private void QuickPay()
		{
			this.bnSAll_Click(null, null, true, true);
			OutputDB();
			PrintDoc(true);
			double rtn = Convert.ToDouble((CommonBase.CNN.ordertable).Rows[0]["Subtotal"])
				+ Convert.ToDouble((CommonBase.CNN.ordertable).Rows[0]["tax"])
				+ Convert.ToDouble((CommonBase.CNN.ordertable).Rows[0]["dcharge"]);
			createinvoice(rtn, 0, 5, Convert.ToInt32((CommonBase.CNN.ordertable).Rows[0]["OrderID"]));
			this.Close();
			this.Dispose();
			if(OrderType == 1)
			{
				frmTableSetting tableSetting = frmTableSetting.GetInstance();
				tableSetting.ShowDialog();
				tableSetting.Close();
				tableSetting.Dispose();
			}
			else
			{
				SetOrder setorder = GetInstance(server, OrderType, 0, cid);
				setorder.ShowDialog();
				setorder.Close();
				setorder.Dispose();
			}
		}

		private void ButtonQuickCasherInput_Click(object sender, System.EventArgs e)
		{
			// Any amount still in the box is added as a dish first, and a parse failure stops the
			// payment. Empty text skips straight to payment.
			if (TextBoxQuickCasher.Text.Trim() != "")
			{
				try
				{
					this.AddQuickDish(Convert.ToDouble(TextBoxQuickCasher.Text));
					TextBoxQuickCasher.Clear();
					TextBoxQuickCasher.Focus();
				}
				catch (System.FormatException)
				{
					System.Windows.Forms.MessageBox.Show("Please enter valid data!");
					TextBoxQuickCasher.Text = "";
					TextBoxQuickCasher.Focus();
					return;
				}
			}

			// When a cashier password is required and no cashier is logged in, payment goes ahead
			// only if the cashier login returns an id other than -1.
			if (GlobalConstants.blnRequiredPasswordForCashier)
			{
				if (!GlobalConstants.blnCashierLogin)
				{
					if (AdminLogin.CashierGetloginID() != -1)
					{
						this.QuickPay();
					}
				}
				else
					this.QuickPay();
			}
			else
			{
				this.QuickPay();
			}
		}

		/// <summary>
		/// Empties the detail rows and sets OrderID to 0, so later saves treat the form as a new
		/// order.
		/// </summary>
		private void ResetAll()
		{
			this.OrderDetailDataTable.Clear();
			OrderID = 0;
			lbconclusion.Text = "";
		}

		private void TextBoxQuickCasher_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.KeyCode == System.Windows.Forms.Keys.Return)
				this.InputButtonEnter_Click(null, null);
		}

		/// <summary>
		/// The invoice is created through the shared helper on this method's connection, and then
		/// the order's PayStatus is set to True. The helper's return value is passed back
		/// unchanged.
		/// </summary>
		public int createinvoice(double paymentamount, double tipamount, int paymenttype, int OrderID)
		{
			System.Data.IDbConnection dbConn = CommonBase.GlobalLib.InitDB(CommonBase.CNN.GetConnectionString());
			int rtn = 0;

			rtn = CommonBase.CNN.createinvoice( ref dbConn, paymentamount, tipamount, paymenttype, OrderID);

			//Update payStatus
			string sql = "UPDATE Orders SET PayStatus = True WHERE OrderID = " + OrderID;
			GlobalLib.UpdateDB(dbConn, sql);

			dbConn.Close();
			return rtn;
		}

		/// <summary>
		/// Returns true when the order's paidamount equals the sum of its invoice amounts. The
		/// order row must exist, because Rows[0] is read without a count check. With no invoices
		/// the sum is 0, so an order with paidamount 0 returns true.
		/// </summary>
		public bool IsVoidOrder(int OrderID)
		{
			System.Data.IDbConnection dbConn;
			double total = 0;

			dbConn = CommonBase.GlobalLib.InitDB(CommonBase.CNN.GetConnectionString());
			
			string sql = "SELECT paidamount FROM orders where OrderID = " + OrderID;
			System.Data.DataTable tb = CommonBase.GlobalLib.TableFill(dbConn, sql);
			double paidamount = Convert.ToDouble(tb.Rows[0]["paidamount"]);

			sql = "SELECT Amount FROM invoice where OrderID = " + OrderID;
			System.Data.DataTable tbInvoice = CommonBase.GlobalLib.TableFill(dbConn, sql);

			dbConn.Close();

			for (int i = 0; i < tbInvoice.Rows.Count; i++)
			{
				if (total == 0)
					total = Convert.ToDouble(tbInvoice.Rows[i]["Amount"].ToString());
				else
					total += Convert.ToDouble(tbInvoice.Rows[i]["Amount"].ToString());
			}

			if (paidamount == total)
				return true;
			else
				return false;
		}

		/// <summary>
		/// The result starts true and is set by the checks in order. A positive paidamount gives
		/// true and any other gives false. Any stored or in-form detail row with finished 0 then
		/// forces false, as does a paidamount equal to the invoice sum. OrderID 0 returns false
		/// without querying.
		/// </summary>
		public bool IsOrderPaid(int OrderID)
		{
			bool rtn = true;

			if (OrderID == 0)
				return false;

			System.Data.IDbConnection dbConn = CommonBase.GlobalLib.InitDB(CommonBase.CNN.GetConnectionString());
			string sql = "SELECT paidamount FROM orders where OrderID = " + OrderID;
			System.Data.DataTable tb = CommonBase.GlobalLib.TableFill(dbConn, sql);
			
			sql = "SELECT finished FROM orderdetails where OrderID = " + OrderID;
			System.Data.DataTable tbFinished = CommonBase.GlobalLib.TableFill(dbConn, sql);

			sql = "SELECT sum(Amount) as sumValue FROM invoice where OrderID = " + OrderID;
			System.Data.DataTable tbInvoice = CommonBase.GlobalLib.TableFill(dbConn, sql);

			//orders.paidamount = 0
			if (tb.Rows.Count > 0)
			{
				if(Convert.ToDouble(tb.Rows[0]["paidamount"]) > 0)
				{
					rtn = true;
				}
				else
				{
					rtn = false;
				}
			}

			//unfinish orderdetails
			if (tbFinished.Rows.Count > 0)
			{
				for (int i = 0; i < tbFinished.Rows.Count; i ++)
				{
					if(Convert.ToInt32(tbFinished.Rows[i]["finished"]) == 0)
					{
						rtn = false;
					}
				}
			}
			
			//unfinish current orderdetails
			if (OrderDetailDataTable.Rows.Count > 0)
			{
				for (int i = 0; i < OrderDetailDataTable.Rows.Count; i ++)
				{
					if(Convert.ToInt32(OrderDetailDataTable.Rows[i]["finished"]) == 0)
					{
						rtn = false;
					}
				}
			}

			if (tb.Rows.Count > 0)
			{
				if (tbInvoice.Rows.Count > 0 && tbInvoice.Rows[0]["sumValue"] != DBNull.Value 
					&& Convert.ToDouble(tb.Rows[0]["paidamount"]) == Convert.ToDouble(tbInvoice.Rows[0]["sumValue"]))
				{
					rtn = false;
				}
			}
			dbConn.Close();
			return rtn;
		}

		/// <summary>
		/// True only if every visible detail row reads as paid. An empty view gives true.
		/// </summary>
		public bool IsOrderPaid()
		{
			bool rtn = true;

			foreach (DataRowView rv in this.OrderDetailDataTable.DefaultView)
			{
				if (!CommonBase.CNN.GetBoolean(rv["IsPaid"]))
				{
					rtn = false;
				}
			}

			return rtn;
		}

		/// <summary>
		/// True only if every visible detail row is finished. An empty view gives true.
		/// </summary>
		public bool IsAllOrderItemSent()
		{
			bool rtn = true;

			foreach (DataRowView rv in this.OrderDetailDataTable.DefaultView)
			{
				if (!CommonBase.CNN.GetBoolean(rv["finished"]))
				{
					rtn = false;
				}
			}

			return rtn;
		}

		/// <summary>
		/// Returns false as soon as any visible row is finished, so true means no row is finished,
		/// which includes an empty view.
		/// </summary>
		public bool IfnonFinished()
		{
			for( int i = 0; i <= this.OrderDetailDataTable.DefaultView.Count -1;i++)
			{
				if (CommonBase.CNN.GetBoolean(this.OrderDetailDataTable.DefaultView[i]["finished"]))
					return false;
			}
			return true;
		}

		/// <summary>
		/// A row blocks the result only when it has no printtime and is not finished, so scheduled
		/// rows (printtime set) count as done.
		/// </summary>
		public bool IsAllOrderItemSentOrScheduled()
		{
			bool rtn = true;

			foreach (DataRowView rv in this.OrderDetailDataTable.DefaultView)
			{
				if (GlobalFunctions.IsDBNull(rv["printtime"]) && !CommonBase.CNN.GetBoolean(rv["finished"]))
				{
					rtn = false;
					break;
				}
			}

			return rtn;
		}

		/// <summary>
		/// True when no visible row has a printtime, which includes an empty view.
		/// </summary>
		public bool IfnonScheduled()
		{
			for( int i = 0; i <= this.OrderDetailDataTable.DefaultView.Count -1;i++)
			{
				if (!GlobalFunctions.IsDBNull(this.OrderDetailDataTable.DefaultView[i]["printtime"]))
					return false;
			}
			return true;
		}

		private void bnSpecialAmount_Click(object sender, System.EventArgs e)
		{
			// Enter Special Amount
			frmIteminput frm1 = new frmIteminput();
			frm1.ShowDialog();
			// Only a confirmed dialog applies the amount. The selected dishes are split, and the
			// entered value is written to the last row of SpecialDetailTable, which SplitDish is
			// expected to have just added.
			if(frm1.status == true)
			{
				int value = frm1.value;

				ArrayList itemlist = this.GetDishIndexID(false);

				ArrayList splitDish = GetDishIndexID(false);

				SplitDish(splitDish);

				this.SpecialDetailTable.Rows[this.SpecialDetailTable.Rows.Count -1]["item"] = value;
				this.SpecialDetailTable.AcceptChanges();

				double sr, srsum = 0;

				//recaculate the price
				foreach (int i in itemlist)
				{
					sr = 0;
					this.RecaculateFee(i, ref sr);
					srsum += sr;
				}

				this.setflag(splitDish);
				this.ShowList();

				if (CommonBase.CNN.CustDispWhenOrder)
				{
					// Display type 2 and type 1 are LED displays that show the summary text, and
					// any other type also gets the summed fee.
					if (CommonBase.CNN.customerdisplayType == 2)
					{
						CommonBase.CNN.CustomerDisplayLED2(this.lbconclusion.Text, "2");
					}
					else if(CommonBase.CNN.customerdisplayType == 1)
					{
						CommonBase.CNN.CustomerDisplayLED1(this.lbconclusion.Text, "2");
					}
					else
					{
						CommonBase.CNN.customerdisplay(srsum, this.lbconclusion.Text, "Special Fee");
					}
				}

			}
		}


		/// <summary>
		/// Changes the type of the open order after optional admin login and a type-picking dialog.
		/// It stores the new type, customer, tables and guests, and updates or creates the Orders
		/// row. It then reprices each detail row for the new type, recomputes the delivery charge
		/// and rewrites the OrderNtable links.
		/// </summary>
		private void bnChangeOrderType_Click(object sender, System.EventArgs e)
		{
			System.Data.IDbConnection dbConn;
			string sql;
			int waiterid = -1;
			// The session login is captured before the login dialog runs, so it can be put back
			// below if the dialog switched the session user.
			int CashierID = CommonBase.CNN.SessionLoginID;
			int CashierLoginRoleID = CommonBase.CNN.SessionLoginRoleID;
			if (CommonBase.CNN.NotDineinChangeOrderType == true
				&& this.OrderType == 1)
				return;


			// Admin login is asked for only for an order that already exists. Role 0 is let
			// through, and any other role returns without changes.
			if (CommonBase.CNN.ChangeOrderNeedAdmin && this.OrderID > 0)
			{
				frmLogin fl = new frmLogin();
				fl.showLoginForm();
				waiterid = fl.WaiterID;

				if (CommonBase.CNN.ChangeOrderNeedAdmin == true)
				{
					this.loginedRole = fl.role;
					if (this.loginedRole == 0)
					{				
						this.isLogin = true;
					}
					else
					{
						return;
					}
				}
				else if ( waiterid > -1 )
				{
					this.isLogin = true;
				}
				else
				{
					return;
				}
				fl.Dispose();
			}

			frmChangeOrderType func = new frmChangeOrderType(OrderType, cid);
			// The waiter comes from the login just made, then from the form's logged-in waiter,
			// and finally from the cashier, each used only while the previous one is 0.
			if(waiterid > -1)
			{    
				func.WaiterID = waiterid;
			}
			else
			{
				func.WaiterID = loginWaiterID;
			}
			if (func.WaiterID == 0 && loginWaiterID> 0)
				func.WaiterID = loginWaiterID;
			if (func.WaiterID == 0 && CashierID > 0)
				func.WaiterID = CashierID;
			if(CashierID != CommonBase.CNN.SessionLoginID && CashierID > 0)
			{
				CommonBase.CNN.SessionLoginID = CashierID;
				CommonBase.CNN.SessionLoginRoleID = CashierLoginRoleID;
			}
			func.ShowDialog();

			// If the dialog was cancelled or the type was left unchanged, nothing below runs and
			// the order stays as it was.
			if (!func.bChangeOrderType)
				return;


			this.phone_service_charge = 0;
			this.OrderType = func.orderType;
			this.cid = func.customerID;

			if (loginWaiterID == 0)
				this.loginWaiterID = func.WaiterID;
			this.numPerson = func.PersonNum;

			dbConn = CommonBase.GlobalLib.InitDB( CommonBase.CNN.GetConnectionString());

			if (this.OrderType == 1 && CommonBase.CNN.NotDineinChangeOrderType == true)
			{
				bnChangeOrderType.Enabled = false;
			}
			// The delivery-fee button is shown only for order type 0.
			if(OrderType == 0)
			{
				btndfee.Visible = true;
				btndfee.Enabled = true;
			}
			else
			{
				btndfee.Visible = false;
				btndfee.Enabled = false;
			}

			if (OrderType == 1)
			{
				this.TableStr = func.tableIDs;

				if (OrderID == 0)
				{
					// The nested conditional picks the waiter. For type 0 it is loginWaiterID only
					// when AutoDeliveryAssign is on, and otherwise 0. Other types always use
					// loginWaiterID.
					CommonBase.CNN.CreateNewOrder(ref dbConn, ref OrderID, this.OrderType, func.tableIDs, OrderType == 0 ?  
						CommonBase.CNN.AutoDeliveryAssign ? loginWaiterID : 0 : loginWaiterID, func.customerID, this.numPerson, this);
				}
				else
				{
					int ntodaysID = CommonBase.CNN.GetNextTodaysID( ref dbConn,OrderID,OrderType,"",loginWaiterID,this.cid);
					// When each order type keeps its own numbering, a new TodaysID for the new
					// type is written too. Otherwise the order keeps its number.
					if (CommonBase.GlobalConstants.blnSeparateNoForEachType)
					{
						
						sql = "UPDATE orders SET "
							+ "OrderType=" + this.OrderType + ","
							+ "WaiterID=" + (OrderType == 0 ? 
								CommonBase.CNN.AutoDeliveryAssign ? loginWaiterID : 0 : loginWaiterID) + ","
							+ "CustomerID=" + func.customerID + ","
							+ "Tables='" + (func.tableIDs ?? "").Replace("'", "''") + "',"
							+ "TodaysID=" + ntodaysID + ", "
							+ "numperson=" + this.numPerson + 
							" WHERE OrderID=" + OrderID;
					}
					else
					{
						sql = "UPDATE orders SET "
							+ "OrderType=" + this.OrderType + ","
							+ "WaiterID=" + (OrderType == 0 ? 
								CommonBase.CNN.AutoDeliveryAssign ? loginWaiterID : 0 : loginWaiterID) + ","
							+ "CustomerID=" + func.customerID + ","
							+ "Tables='" + (func.tableIDs ?? "").Replace("'", "''") + "', "
							+ "numperson=" + this.numPerson +
							" WHERE OrderID=" + OrderID;
					}

					CommonBase.GlobalLib.UpdateDB(dbConn, sql);
				}
			}
			else
			{
				int customerid = 0;
				
				if(func.customerID > 0)
					customerid = func.customerID;

				// Loads the customer's phone, notes, address, name and delivery charge into the
				// form's fields, and passes the id back through customerid.
				CommonBase.CNN.GetCustomerInfo(dbConn, ref customerid, ref cphone, ref cnote, ref cnote2, ref caddr, ref ccity, ref czip, 
					ref cname, ref dchargeamount);
				func.customerID = customerid; 

				int ntodaysID = CommonBase.CNN.GetNextTodaysID(ref dbConn,OrderID,OrderType,"",loginWaiterID,this.cid);
				
				// An order without an id is not written here. Only its form state changes, and it
				// is saved later.
				if (OrderID > 0)
				{
					if (CommonBase.GlobalConstants.blnSeparateNoForEachType)
					{
						
						sql = "UPDATE orders SET "
							+ "OrderType=" + this.OrderType + ","
							+ "WaiterID=" + (OrderType == 0 ? 
							CommonBase.CNN.AutoDeliveryAssign ? loginWaiterID : 0 : loginWaiterID) + ","
							+ "CustomerID=" + func.customerID + ","
							+ "Tables='" + (func.tableIDs ?? "").Replace("'", "''") + "',"
							+ "TodaysID=" + ntodaysID +" "
							+ "WHERE OrderID=" + OrderID;
					}
					else
					{
						sql = "UPDATE orders SET "
							+ "OrderType=" + this.OrderType + ","
							+ "WaiterID=" + (OrderType == 0 ? 
							CommonBase.CNN.AutoDeliveryAssign ? loginWaiterID : 0 : loginWaiterID) + ","
							+ "CustomerID=" + func.customerID + ","
							+ "Tables='" + (func.tableIDs ?? "").Replace("'", "''") + "' "
							+ "WHERE OrderID=" + OrderID;
					}
					CommonBase.GlobalLib.UpdateDB(dbConn, sql);
				}
			}
			double ndishprice = 0;
			int nDishGroup = 0;
			bool blnTaxable = false;
			int ncatagory = 0;
			string strSubMenuid = "";
			bool bln = false;
			bool blnAccounted = false;

			// Each detail row is repriced for the new type. A row whose price lookup fails is
			// reported and left unchanged, and the loop goes on to the next row.
			foreach (DataRow r in OrderDetailDataTable.Rows)
			{
				strSubMenuid = Convert.ToString(r["DishID"]);

				if (!GetDishps(strSubMenuid, OrderType,
					ref ndishprice,  ref nDishGroup,	ref blnTaxable, ref ncatagory, ref bln, ref blnAccounted))
				{
					MessageBox.Show("Failed to get the price of dish when changing order type, id: " + strSubMenuid);
					continue;
				}

				// A negative price from the lookup means the price must be supplied. The row's
				// current price is kept if it is positive, and otherwise the user types one. A
				// cancelled prompt skips the row.
				if (ndishprice < 0)
				{
					if (Convert.ToDouble(r["dishprice"]) > 0)
						ndishprice = Convert.ToDouble(r["dishprice"]);
					else
					{

						frmNumInput f1 = new frmNumInput();

						f1.ShowDialog();
						if (!f1.status)
						{
							MessageBox.Show("Failed to get the price of dish when changing order type, id: " + strSubMenuid);
							continue;
						}
						
						ndishprice = double.Parse(f1.value);
					}


				}

				r["OrderID"] = OrderID;
				r["dishprice"] = ndishprice;
				r["taxable"] = blnTaxable;
				r["IsColor"] = bln;
				r["IsAccounted"] = blnAccounted;

				string order;
				if (CommonBase.CNN.blnShowSeq && CommonBase.CNN.blnHasShowSeq)
					order = "showseq";
				else
					order = "submenuid";

				string filter = "parentid='"+strSubMenuid+"'";
				DataRow[] drs = CommonBase.CNN.menudatatable.Select(filter, order);
				// A dish with 2 to 4 child items opens the popup panel at the cursor. The panel is
				// shifted so its 224 by 168 area stays inside the form. A dish with one child or
				// five or more children uses the regular submenu area.
				if (drs.Length > 0)
				{
					if (drs.Length < 5 && drs.Length >= 2)
					{
						System.Drawing.Point pt = this.PointToClient(Cursor.Position);
						if (pt.X + 224 > this.Size.Width)
						{
							this.plSubMenu.Left = this.Size.Width - 224;
						}
						else
						{
							this.plSubMenu.Left = pt.X;
						}

						if (pt.Y + 168 > this.Size.Height)
						{
							this.plSubMenu.Top = this.Size.Height - 168;
						}
						else
						{
							this.plSubMenu.Top = pt.Y;
						}					

						this.plSubMenu.Visible = true;
						this.plSubMenu.BringToFront();
						this.ShowSubMenuDishes(drs, 1);
					}
					else
						ShowSubMenu(drs, 1, false);
				}
				else
				{
					String curDishName = "", curDishPrintName = "";
					CommonBase.CNN.get_DishName(strSubMenuid, ref curDishPrintName, ref curDishName);
					this.lbDishName.Text = curDishName + CommonBase.GlobalConstants.CRLF + curDishPrintName;

					// A dish with a group opens the special menu filtered to that group, starting
					// at page 1.
					if (nDishGroup != 0)
					{
						bnspecial_Click(null, null);
						this.specialCategory = nDishGroup;
						this.filter = "Catagory=" + nDishGroup;

						this.SpMenuPageNum = 1;
						showspecial(this.filter, SpMenuPageNum);
					}

					// The count is divided as integers before Ceiling is applied, so 13 rows give
					// 13/8 = 1, not 2.
					dindex = Convert.ToInt32(System.Math.Ceiling(Convert.ToDouble(this.OrderDetailDataTable.DefaultView.Count / 8)));
				
					ShowList();

					if(ncatagory != 0)
					{
						filter = "MenuCatagoryID=" + ncatagory;
						drs = CommonBase.CNN.menudatatable.Select(filter, order);
						if (drs.Length > 0)
						{
							ShowSubMenu(drs, this.menupagenum, false);
							this.menufilterstr = filter;
						}
					}					

					if (roleback == true)
					{
						drs = CommonBase.CNN.menudatatable.Select(menufilterstr,order);
						ShowSubMenu(drs, this.menupagenum, false);
					}
				}
			}
			// Accepting the changes makes the repriced rows the new baseline of the detail table.
			this.OrderDetailDataTable.AcceptChanges();


			if (TodaysID == 0)
			{
				lbOrderType.Text = "New Order: \r\n"
					+ CommonBase.CNN.Ordertypes(OrderType);
			}
			else
			{
				lbOrderType.Text = "Order #:" + TodaysID + "\r\n"
					+ CommonBase.CNN.Ordertypes(OrderType);
			}

			this.lbinfo.Text = "";

			if(OrderType == 0)
			{	
				// A delivery charge is set only when it is 0 and the order total is above zero but
				// below the minimum. The customer's own charge is used when positive, and
				// otherwise the default fee. Both are rounded to two places after adding a small
				// amount, so 2.345 becomes 2.35.
				if(this.dcharge == 0)
				{
					if(this.PayableSum > 0 && this.PayableSum + this.PayableTax - this.Discount < CommonBase.CNN.mindelcharamt)
					{
						if( this.dchargeamount > 0 )
						{
							this.dcharge = Math.Round((double)this.dchargeamount + 0.00001,2) ;
						}
						else
						{
							this.dcharge = Math.Round((double)CommonBase.CNN.DefaultDeliveryFee + 0.0001,2);
						}
					
					}
					else if(!CommonBase.CNN.CanAddDeliFeeMoreThenMinDeliAmount || (OrderID <= 0 && !changeDcharge))
					{
						this.dcharge = 0;
					}
					// At or above the minimum the charge is cleared, unless a nonzero fee is
					// required or a fee above the minimum is allowed for a saved or hand-changed
					// charge.
					if(this.PayableSum + this.PayableTax - this.Discount >= CommonBase.CNN.mindelcharamt && !CommonBase.CNN.DeliveryFeeMustNotZero && (!CommonBase.CNN.CanAddDeliFeeMoreThenMinDeliAmount || (OrderID <= 0 && !changeDcharge)))
					{
						this.dcharge = 0;
					}
				}
				
			}
			else
			{ 
				this.dcharge = 0;
			}

			GetInfo();
			ShowPrice();

			if (OrderType == 1)
			{
				int FromPos = 0;
				int ToPos = 0;
				string RTString;

				RTString = TableStr;
				
				// TableStr holds table names, each ended by CRLF. "T1\r\nT2\r\n" inserts T1 and
				// T2, and text after the last CRLF is not inserted.
				while (true)
				{
					ToPos = RTString.IndexOf(CommonBase.GlobalConstants.CRLF, FromPos);

					if(ToPos <= -1)
						break;

					string TableName;

					TableName = RTString.Substring(FromPos, ToPos - FromPos);

					sql = "INSERT INTO OrderNtable(OrderID, TbID) VALUES("
						+ OrderID
						+ ",'" + TableName.Replace("'", "''") + "')";

					CommonBase.GlobalLib.UpdateDB(dbConn, sql);
					FromPos = ToPos + CommonBase.GlobalConstants.CRLF.Length;
				}
			}
			else if(OrderID > 0)
			{
				// For any type other than dine-in, a saved order loses all its table links.
				sql = "DELETE FROM OrderNtable WHERE OrderID = " + OrderID;
				CommonBase.GlobalLib.UpdateDB(dbConn, sql);
			}
			dbConn.Close();
		}

		/// <summary>
		/// Puts the order id into the shared session and then prints the "RCheckLabel" template.
		/// The method below does the same with "ComCheckLabel".
		/// </summary>
		private void printLabel_old(int pOrderId)
		{
			CommonBase.CNN.cSession.ORDERID = pOrderId;
			NorraRo.printer.BasicTemplateParser _ztp = new NorraRo.printer.BasicTemplateParser("0");
			_ztp.printReport("RCheckLabel", CommonBase.CNN.cSession);
		}

		private void printLabel2_old(int pOrderId)
		{
			CommonBase.CNN.cSession.ORDERID = pOrderId;
			NorraRo.printer.BasicTemplateParser _ztp = new NorraRo.printer.BasicTemplateParser("0");
			_ztp.printReport("ComCheckLabel", CommonBase.CNN.cSession);
		}
	}
}

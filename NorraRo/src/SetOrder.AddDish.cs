using System;
using System.Collections;
using System.Data;
using System.Data.OleDb;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace NorraRo
{
	public partial class SetOrder : Form
	{
		private void ProcessDetail()
		{
			string text = "";
			string businessname = "";
			int num = 0;
			bool combo = false;
			bool hasspecial = false;
			bool finished = false;
			bool deleted = false;
			int num2 = 0;
			int count = OrderDetailDataTable.Rows.Count;
			comboArray.Clear();
			int num3 = 0;
			if (count <= 0)
			{
				return;
			}
			// Walks from the newest row back, so combo items are gathered in comboArray before the
			// combo head row above them is reached. Rows are added and removed inside the loop, so
			// later steps use num4 as it was when the row was read.
			for (int num4 = count - 1; num4 >= 0; num4--)
			{
				text = OrderDetailDataTable.Rows[num4]["DishID"].ToString();
				num = Convert.ToInt32(OrderDetailDataTable.Rows[num4]["indexs"]);
				deleted = CommonBase.CNN.GetBoolean(OrderDetailDataTable.Rows[num4]["deleted"]);
				finished = CommonBase.CNN.GetBoolean(OrderDetailDataTable.Rows[num4]["finished"]);
				if (!CommonBase.CNN.getDishName(text, CommonBase.CNN.langstr, ref businessname, ref combo, ref hasspecial, ref num2))
				{
					continue;
				}
				// A combo item with sub-choices. Finished or deleted items close the group
				// gathered so far. A lone row in the order is handled at once. Otherwise the item
				// is queued in comboArray.
				if (combo && hasspecial)
				{
					if (finished || deleted)
					{
						if (comboArray.Count > 0)
						{
							AddNewRow(num3);
							MoveData(num4);
							UpdateRow(num4 + 1, num3);
							OrderDetailDataTable.Rows[OrderDetailDataTable.Rows.Count - 1]["clicked"] = true;
							ShowList();
							comboArray.Clear();
						}
					}
					else if (count == 1)
					{
						// With only one row there is no combo head above it to close the group, so
						// the group row is built here from the item's own menu category.
						comboArray.Add(num);
						if (num2 == 0)
						{
							num2 = CommonBase.CNN.getmenucatid(text);
						}
						AddNewRow(num2);
						MoveData(num4);
						UpdateRow(0, num2);
						OrderDetailDataTable.Rows[OrderDetailDataTable.Rows.Count - 1]["clicked"] = true;
						ShowList();
						comboArray.Clear();
					}
					else
					{
						comboArray.Add(num);
					}
				}
				else if (comboArray.Count > 0)
				{
					// Reached only while combo items are queued. A non-combo dish with sub-choices
					// acts as the combo head and is switched to the combo menu entry whose
					// itemcount matches the number of queued items.
					if (!combo && hasspecial)
					{
						if (comboArray.Count == 0)
						{
							return;
						}
						if (num3 == 0)
						{
							num3 = CommonBase.CNN.getmenucatid(text);
						}
						// Walks the order from the newest row back. Returns true while fewer than
						// two rows at the end of the order share category nextCat. The passed
						// DishID is overwritten by each row's dish ID and is never read as given.
						DataRow[] array = CommonBase.CNN.comboinfotable.Select("itemcount=" + comboArray.Count + " and categoryid=" + num3 + "  and (categoryid<800 or  menuid like '" + sessionCurrentComboDishID + "%')");
						if (array.Length == 0)
						{
							return;
						}
						// A category 800+ match is used only when this row's DishID contains the
						// current combo dish ID. Otherwise processing stops and the queued items
						// are kept.
						if (!text.Contains(sessionCurrentComboDishID) && Convert.ToInt32(array[0]["categoryid"]) >= 800)
						{
							return;
						}
						string value = array[0]["menuid"].ToString();
						updateComboItem(num, value);
						ShowList();
						comboArray.Clear();
						continue;
					}
					// Two or more queued items with no combo head are left as they are. A single
					// queued item is given a group row of its own.
					if (comboArray.Count >= 2)
					{
						continue;
					}
					AddNewRow(num3);
					MoveData(num4);
					UpdateRow(num4 + 1, num3);
					OrderDetailDataTable.Rows[OrderDetailDataTable.Rows.Count - 1]["clicked"] = true;
					ShowList();
					comboArray.Clear();
				}
				else if (!combo)
				{
					// An open (not finished, not deleted) dish with sub-choices and no combo items
					// after it has its sub-choices removed and the row dropped. The row is removed
					// by position, which holds because the walk goes downward.
					if (hasspecial && !deleted && !finished)
					{
						RemoveSpecial(num);
						OrderDetailDataTable.Rows.Remove(OrderDetailDataTable.Rows[num4]);
						OrderDetailDataTable.AcceptChanges();
						comboArray.Clear();
					}
				}
				// Remembers the category of the last combo item, so a group row made on a later
				// pass uses that category.
				if (combo && hasspecial)
				{
					num3 = num2;
				}
			}
		}

		/// <summary>
		/// Counts the unbroken run of live combo items at the end of the order, skipping deleted
		/// rows. The limit comes from the newest item in the run. Adding is allowed while the count
		/// is below both that limit and intMaxNumber.
		/// </summary>
		private bool canAdd()
		{
			string businessname = "";
			string DishName = "";
			bool has_special = false;
			bool combo = false;
			int count = OrderDetailDataTable.Rows.Count;
			int num = 0;
			int num2 = CommonBase.GlobalConstants.intMaxNumber;
			for (int num3 = count - 1; num3 >= 0; num3--)
			{
				businessname = OrderDetailDataTable.Rows[num3]["DishID"].ToString();
				Convert.ToInt32(OrderDetailDataTable.Rows[num3]["indexs"]);
				if (CommonBase.CNN.GetBoolean(OrderDetailDataTable.Rows[num3]["deleted"]) || !CommonBase.CNN.getDishName(businessname, CommonBase.CNN.langstr, ref DishName, ref combo, ref has_special))
				{
					continue;
				}
				if (!combo || !has_special)
				{
					break;
				}
				if (num < 1)
				{
					num2 = CommonBase.CNN.getComboMaxValid(businessname);
				}
				num++;
			}
			if (num < CommonBase.GlobalConstants.intMaxNumber && num < num2)
			{
				return true;
			}
			return false;
		}

		private bool getSpecialInfo(string DishID, ref float addPrice, ref int allowNo, ref int categoryID)
		{
			DataRow[] array = CommonBase.CNN.spRequesetable.Select("submenuid='" + DishID + "'");
			if (array.Length > 0)
			{
				addPrice = Convert.ToSingle(array[0]["price"]);
				allowNo = Convert.ToInt32(array[0]["NoOfFree"]);
				categoryID = Convert.ToInt32(array[0]["categoryid"]);
				return true;
			}
			return false;
		}

		private bool isInCategory(int specialid, int categoryID)
		{
			DataRow dataRow = CommonBase.CNN.specialdatatable.Rows.Find(specialid);
			if (dataRow == null)
			{
				return false;
			}
			if (Convert.ToInt32(dataRow["catagory"]) == categoryID)
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// Marks sub-choices in the dish's own category as free, up to NoOfFree of them, in the
		/// order Select returns them. Later ones in that category cost the add-on price. Example:
		/// NoOfFree = 2 with three matching choices gives fees of 0, 0 and price.
		/// </summary>
		private void ProcessSpecial()
		{
			int num = 0;
			string expression = "";
			float addPrice = 0f;
			int allowNo = 0;
			int categoryID = 0;
			int num2 = 0;
			int num3 = 0;
			for (int i = 0; i <= OrderDetailDataTable.Rows.Count - 1; i++)
			{
				num = Convert.ToInt32(OrderDetailDataTable.Rows[i]["indexs"]);
				expression = Convert.ToString(OrderDetailDataTable.Rows[i]["DishID"]);
				if (!getSpecialInfo(expression, ref addPrice, ref allowNo, ref categoryID))
				{
					continue;
				}
				DataRow[] array = SpecialDetailTable.Select("DishIDindex=" + num);
				if (array.Length <= 0)
				{
					continue;
				}
				num2 = 0;
				for (int j = 0; j <= array.Length - 1; j++)
				{
					num3 = Convert.ToInt32(array[j]["specialid"]);
					if (isInCategory(num3, categoryID))
					{
						if (num2 < allowNo)
						{
							num2++;
							array[j]["subfee"] = 0;
						}
						else
						{
							array[j]["subfee"] = addPrice;
						}
					}
				}
			}
			SpecialDetailTable.AcceptChanges();
		}

		private bool canAdd(string DishID, int nextCat)
		{
			int num = 0;
			int num2 = 0;
			int count = OrderDetailDataTable.Rows.Count;
			ArrayList arrayList = new ArrayList();
			for (int num3 = count - 1; num3 >= 0; num3--)
			{
				DishID = OrderDetailDataTable.Rows[num3]["DishID"].ToString();
				num2 = Convert.ToInt32(OrderDetailDataTable.Rows[num3]["indexs"]);
				if (CommonBase.CNN.GetBoolean(OrderDetailDataTable.Rows[num3]["deleted"]) || !CommonBase.CNN.getDishName(DishID, CommonBase.CNN.langstr, ref num))
				{
					continue;
				}
				if (num != nextCat)
				{
					break;
				}
				arrayList.Add(num2);
			}
			if (arrayList.Count < 2)
			{
				return true;
			}
			return false;
		}

		public int getCurrentNewDishIndex()
		{
			return currentNewDishIndex;
		}

		private int AddDish(string DishID)
		{
			return AddDish(DishID, 0.0);
		}

		/// <summary>
		/// Returns -1 when the dish is unknown, refused or not found for a substitute, and also
		/// when a weighed item ends with zero weight. Returns 0 when the next-category count is
		/// already full. Returns 2 when price entry is cancelled, and 1 otherwise.
		/// </summary>
		private int AddDish(string DishID, double dSpFee)
		{
			double dishprice = 0.0;
			int specialcat = 0;
			bool taxable = false;
			int catagory = 0;
			bool hassetsub = false;
			bool isbundle = false;
			bool combo = false;
			bool hasspecial = false;
			int num = 0;
			int num2 = 0;
			bool isColor = false;
			bool isAccounted = false;
			string dishDesc = "";
			bool dishps = GetDishps(DishID, OrderType, ref dishprice, ref specialcat, ref taxable, ref catagory, ref combo, ref hassetsub, ref hasspecial, ref isbundle, ref num, ref num2, ref isColor, ref isAccounted, ref currentDishPrintSeq);
			if (!dishps)
			{
				return -1;
			}
			string strOrderBy = ((!CommonBase.CNN.blnShowSeq || !CommonBase.CNN.blnHasShowSeq) ? "submenuid" : "showseq");
			string filterExpression = "parentid='" + DishID + "'";
			DataRow[] array = CommonBase.CNN.menudatatable.Select(filterExpression, strOrderBy);
			// A dish with child entries is a menu, not an order line. Two to four children open a
			// pop-up panel near the cursor, kept inside the form, which is 224 by 168. A single
			// child is added directly. More than four children are shown as a submenu page.
			if (array.Length != 0)
			{
				if (array.Length >= 2 && array.Length <= 4)
				{
					Point point = PointToClient(Cursor.Position);
					if (point.X + 224 > base.Size.Width)
					{
						plSubMenu.Left = base.Size.Width - 224;
					}
					else
					{
						plSubMenu.Left = point.X;
					}
					if (point.Y + 168 > base.Size.Height)
					{
						plSubMenu.Top = base.Size.Height - 168;
					}
					else
					{
						plSubMenu.Top = point.Y;
					}
					plSubMenu.Visible = true;
					plSubMenu.BringToFront();
					ShowSubMenuDishes(array, 1);
				}
				else
				{
					if (array.Length == 1)
					{
						return AddDish(array[0]["submenuid"].ToString().Trim());
					}
					menufilterstr = filterExpression;
					ShowSubMenu(array, 1, false);
				}
				roleback = true;
				ShowList();
				if (CommonBase.CNN.CustDispWhenOrder)
				{
					if (CommonBase.CNN.customerdisplayType == 2)
					{
						CommonBase.CNN.CustomerDisplayLED2(lbconclusion.Text, "2");
					}
					else if (CommonBase.CNN.customerdisplayType == 1)
					{
						CommonBase.CNN.CustomerDisplayLED1(lbconclusion.Text, "2");
					}
					else
					{
						CommonBase.CNN.customerdisplay(dishprice, lbconclusion.Text, "Dish Price");
					}
				}
				return 1;
			}
			// A dish with a category and a count above zero starts a run: the next num2 dishes
			// from that category are counted in arrayNextCat. Once the count is reached, further
			// dishes from it return 0. Any other dish ends the run.
			if (catagory > 0)
			{
				if (num2 > 0)
				{
					NextCatCount = num2;
					blnStartToCount = true;
					arrayNextCat.Clear();
					gNextCategory = catagory;
				}
			}
			else if (num == gNextCategory && blnStartToCount)
			{
				if (arrayNextCat.Count == NextCatCount)
				{
					return 0;
				}
				arrayNextCat.Add(DishID);
			}
			else
			{
				blnStartToCount = false;
				arrayNextCat.Clear();
				gNextCategory = -1;
			}
			// The first combo item after a new combo starts gets its group row before the count
			// limit is checked.
			if (combo && hasspecial)
			{
				if (newComboFlag)
				{
					if (num != 0)
					{
						AddNewRow(num);
					}
					else
					{
						AddNewRow(CommonBase.CNN.getmenucatid(DishID));
					}
					newComboFlag = false;
				}
				if (!canAdd())
				{
					return -1;
				}
			}
			else if (combo && !hasspecial)
			{
				sessionCurrentComboDishID = DishID;
			}
			DataView defaultView = OrderDetailDataTable.DefaultView;
			int num4;
			if (defaultView.Count == 0)
			{
				num4 = 1;
			}
			else
			{
				// The new index is one past the index of the last row in the default view, and 1
				// for an empty order. A dish already in the order (other than a combo item) is not
				// given a new row. Its quantity grows by the scale weight for weighed items, or by
				// one otherwise.
				DataRowView dataRowView = defaultView[defaultView.Count - 1];
				int num5 = Convert.ToInt32(dataRowView["indexs"]);
				DataRow dataRow = SearchDish(DishID);
				if (!CommonBase.GlobalFunctions.IsNothing(dataRow) && (!combo || !hasspecial))
				{
					double num6 = Convert.ToDouble(dataRow["quantity"]);
					dishDesc = CommonBase.CNN.get_DishDesc(DishID);
					if (CommonBase.CNN.IsScaleItem(dishDesc))
					{
						double num7 = 0.0;
						CommonBase.CNN.GetScaleWeight(iScaleInterval);
						num7 = CommonBase.CNN.DScaleWeight;
						dataRow["quantity"] = num6 + num7;
					}
					else
					{
						dataRow["quantity"] = num6 + 1.0;
					}
					ShowList();
					if (CommonBase.CNN.CustDispWhenOrder)
					{
						if (CommonBase.CNN.customerdisplayType == 2)
						{
							CommonBase.CNN.CustomerDisplayLED2(lbconclusion.Text, "2");
						}
						else if (CommonBase.CNN.customerdisplayType == 1)
						{
							CommonBase.CNN.CustomerDisplayLED1(lbconclusion.Text, "2");
						}
						else
						{
							CommonBase.CNN.customerdisplay(dishprice, lbconclusion.Text, "Dish Price");
						}
					}
					return 1;
				}
				num4 = num5 + 1;
			}
			comboIndex = num4;
			currentNewDishIndex = num4;
			// A negative menu price means the price is entered by hand. Cancelling the entry
			// returns 2 with no row added.
			if (dishprice < 0.0)
			{
				frmNumInput frmNumInput = new frmNumInput();
				frmNumInput.ShowDialog();
				if (!frmNumInput.status)
				{
					frmNumInput.Dispose();
					return 2;
				}
				dishprice = double.Parse(frmNumInput.value);
				frmNumInput.Dispose();
			}
			dishDesc = CommonBase.CNN.get_DishDesc(DishID);
			// If the scale reads zero, the quantity is asked for. A zero or cancelled entry
			// returns -1 with no row added, but the index counters above have already advanced.
			if (CommonBase.CNN.IsScaleItem(dishDesc))
			{
				double num8 = 0.0;
				CommonBase.CNN.GetScaleWeight(iScaleInterval);
				num8 = CommonBase.CNN.DScaleWeight;
				if (num8 == 0.0)
				{
					frmQuanInput frmQuanInput = new frmQuanInput();
					frmQuanInput.ShowDialog();
					if (frmQuanInput.status)
					{
						num8 = double.Parse(frmQuanInput.value);
					}
					frmQuanInput.Dispose();
					if (num8 == 0.0)
					{
						return -1;
					}
				}
				dishQuantity = num8;
			}
			// In substitute mode the row with index SubstituteNum takes the new dish and price,
			// and keeps its quantity, fees and index. The mode is switched off after one use.
			if (!IsSubStitute)
			{
				DataRow dataRow2 = OrderDetailDataTable.NewRow();
				ClearFlag();
				dataRow2["quantity"] = dishQuantity;
				dataRow2["indexs"] = num4;
				dataRow2["OrderID"] = OrderID;
				dataRow2["DishID"] = DishID;
				dataRow2["fee"] = dSpFee;
				dataRow2["dishprice"] = dishprice;
				dataRow2["taxable"] = taxable;
				dataRow2["finished"] = false;
				dataRow2["deleted"] = false;
				dataRow2["clicked"] = true;
				dataRow2["freedish"] = false;
				dataRow2["printseq"] = currentCategoryPrintSeq + currentDishPrintSeq;
				dataRow2["IsColor"] = isColor;
				dataRow2["IsAccounted"] = isAccounted;
				dataRow2["IsSendall"] = 0;
				dataRow2["IsPaid"] = 0;
				dataRow2["Setlabel"] = ((!CommonBase.CNN.getDishLabelPrt(DishID)) ? 0 : 1);
				OrderDetailDataTable.Rows.Add(dataRow2);
				OrderDetailDataTable.AcceptChanges();
			}
			else
			{
				DataRow[] array2 = OrderDetailDataTable.Select("indexs=" + SubstituteNum);
				if (array2.Length != 1)
				{
					return -1;
				}
				array2[0]["DishID"] = DishID;
				array2[0]["dishprice"] = dishprice;
				array2[0]["IsSendall"] = 0;
				array2[0]["IsPaid"] = 0;
				btnSubst.BackColor = Color.BurlyWood;
				IsSubStitute = false;
			}
			// Resets the quantity so that a weight or quantity entered for this dish does not
			// carry over to the next one.
			dishQuantity = 1.0;
			string ENdesc = "";
			string chdesc = "";
			CommonBase.CNN.get_DishName(DishID, ref chdesc, ref ENdesc);
			lbDishName.Text = ENdesc + CommonBase.GlobalConstants.CRLF + chdesc;
			if (specialcat != 0)
			{
				bnspecial_Click(null, null);
				specialCategory = specialcat;
				filter = "Catagory=" + specialcat;
				SpMenuPageNum = 1;
				showspecial(filter, SpMenuPageNum);
			}
			iPnlistItemIndex2Show = OrderDetailDataTable.Rows.Count - 1;
			ShowList();
			if (catagory != 0)
			{
				filterExpression = "MenuCatagoryID=" + catagory;
				array = CommonBase.CNN.menudatatable.Select(filterExpression, strOrderBy);
				if (array.Length != 0)
				{
					// A bundle adds every dish of its category straight away. A failure on one
					// dish is ignored so that the rest are still added. Any other category is
					// offered as a submenu instead.
					if (isbundle)
					{
						for (int i = 0; i <= array.Length - 1; i++)
						{
							try
							{
								AddDish(array[i]["submenuid"].ToString());
							}
							catch
							{
							}
						}
					}
					else
					{
						ShowSubMenu(array, 1, false);
						menufilterstr = filterExpression;
					}
				}
			}
			if (roleback)
			{
				array = CommonBase.CNN.menudatatable.Select(menufilterstr, strOrderBy);
				ShowSubMenu(array, menupagenum, false);
			}
			// Runs after the row is added so that the new combo item is grouped with its combo.
			ProcessDetail();
			if (plSpecialEdit.Visible && specialcat == 0)
			{
				showspecial(filter, SpMenuPageNum);
				showspecialcat(SpCatPageNum);
				loadMethod();
			}
			// When the counted run has just filled up, the current menu button is fired again.
			if (num == gNextCategory && blnStartToCount && arrayNextCat.Count == NextCatCount)
			{
				Myradiobutton_CheckedChanged(CurrentRadioButton, null);
				blnStartToCount = false;
			}
			if (!CommonBase.CNN.SelectLastAddDish)
			{
				ClearFlag();
				refreshPnlist();
			}
			ShowList();
			if (CommonBase.CNN.CustDispWhenOrder)
			{
				if (CommonBase.CNN.customerdisplayType == 2)
				{
					CommonBase.CNN.CustomerDisplayLED2(lbconclusion.Text, "2");
				}
				else if (CommonBase.CNN.customerdisplayType == 1)
				{
					CommonBase.CNN.CustomerDisplayLED1(lbconclusion.Text, "2");
				}
				else
				{
					CommonBase.CNN.customerdisplay(dishprice, lbconclusion.Text, "Dish Price");
				}
			}
			if (rdquic.Checked)
			{
				Txtdishcode.Focus();
			}
			return 1;
		}

		internal int AddQuickDish(double price)
		{
			DataView defaultView = OrderDetailDataTable.DefaultView;
			if (defaultView.Count == 0)
			{
				NextIndex = 1;
			}
			else
			{
				DataRowView dataRowView = defaultView[defaultView.Count - 1];
				int num = Convert.ToInt32(dataRowView["indexs"]);
				NextIndex = num + 1;
			}
			DataRow dataRow = OrderDetailDataTable.NewRow();
			ClearFlag();
			dataRow["quantity"] = 1;
			dataRow["indexs"] = NextIndex;
			dataRow["OrderID"] = OrderID;
			dataRow["DishID"] = "999999";
			dataRow["fee"] = 0;
			dataRow["dishprice"] = price;
			dataRow["taxable"] = true;
			dataRow["finished"] = false;
			dataRow["deleted"] = false;
			dataRow["clicked"] = true;
			dataRow["freedish"] = false;
			dataRow["printseq"] = false;
			OrderDetailDataTable.Rows.Add(dataRow);
			OrderDetailDataTable.AcceptChanges();
			// Keeps the list page index on the last page, at eight rows a page: 9 rows gives
			// Ceiling(9 / 8.0) = 2, 16 rows gives 2, 17 rows gives 3.
			dindex = Convert.ToInt32(Math.Ceiling(Convert.ToInt32(OrderDetailDataTable.DefaultView.Count) / 8.0));
			ShowList();
			if (CommonBase.CNN.CustDispWhenOrder)
			{
				if (CommonBase.CNN.customerdisplayType == 2)
				{
					CommonBase.CNN.CustomerDisplayLED2(lbconclusion.Text, "2");
				}
				else if (CommonBase.CNN.customerdisplayType == 1)
				{
					CommonBase.CNN.CustomerDisplayLED1(lbconclusion.Text, "2");
				}
				else
				{
					CommonBase.CNN.customerdisplay(price, lbconclusion.Text, "Dish Price");
				}
			}
			return 1;
		}

		private void ResetShow()
		{
			int num = Convert.ToInt32(Math.Ceiling(Convert.ToInt32(OrderDetailDataTable.DefaultView.Count) / 8.0));
			if (num < dindex)
			{
				dindex = num;
			}
			if (dindex <= 1)
			{
				dindex = 1;
			}
			ShowList();
		}

		private void refreshPnlist()
		{
			// Skipped while the form is closing or hidden, because buttons are rebuilt on Pnlist.
			if (!base.IsDisposed && !Disposing && Visible)
			{
				DataView defaultView = OrderDetailDataTable.DefaultView;
				defaultView.Sort = "indexs";
				int num = 0;
				int num2 = 0;
				int num3 = 0;
				reloadPnlistItemHeight();
				// Finds the first row to show: the list is cut into pages that fit Pnlist's
				// height, and drawing starts at the page that holds row iPnlistItemIndex2Show.
				for (int i = 0; i <= arrPnlistItemHeight.Count - 1; i++)
				{
					num2 = Convert.ToInt32(arrPnlistItemHeight[i]);
					num += num2;
					if (num > Pnlist.Height)
					{
						num3 = i;
						num = num2;
						bnUp.Enabled = true;
					}
					else if (i >= iPnlistItemIndex2Show)
					{
						break;
					}
				}
				int num4 = 0;
				int width = Pnlist.Width - 2;
				Pnlist.Controls.Clear();
				GC.Collect();
				string DishID = "";
				string businessname = "";
				int counter = 0;
				string text = "";
				bool combo = false;
				bool hassetsub = false;
				string text2 = "";
				string text3 = "";
				num = 0;
				int num5;
				for (num5 = num3; num5 <= defaultView.Count - 1; num5++)
				{
					text = "";
					text3 = "";
					DataRowView dataRowView = defaultView[num5];
					DishID = dataRowView["DishID"].ToString();
					bool boolean = CommonBase.CNN.GetBoolean(dataRowView["finished"]);
					bool boolean2 = CommonBase.CNN.GetBoolean(dataRowView["deleted"]);
					bool boolean3 = CommonBase.CNN.GetBoolean(dataRowView["freedish"]);
					counter = Convert.ToInt32(dataRowView["indexs"]);
					double num6 = Convert.ToDouble(dataRowView["quantity"]);
					text2 = CommonBase.CNN.get_DishDesc(DishID);
					bool flag = CommonBase.CNN.getDishName(DishID, CommonBase.CNN.langstr, ref businessname, ref combo, ref hassetsub);
					// Rows whose dish can no longer be found are deleted from the view and not
					// shown; the next row takes this position.
					if (!flag)
					{
						dataRowView.Delete();
						num5--;
						continue;
					}
					DataRow[] array = SpecialDetailTable.Select("DishIDindex=" + counter, "addid");
					CommonBase.CNN.ishot(ref businessname);
					double num7 = 0.0;
					for (int j = 0; j <= array.Length - 1; j++)
					{
						int num8 = Convert.ToInt32(array[j]["specialid"]);
						string specialname = "";
						CommonBase.CNN.getspecialname(num8, ref specialname, CommonBase.CNN.langstr);
						int num9 = Convert.ToInt32(array[j]["methodid"]);
						if (Convert.ToInt32(array[j]["item"]) == 1)
						{
							text += $" {CommonBase.CNN.getSpecialMethod(num9)} {specialname},";
						}
						else
						{
							text += $" {CommonBase.CNN.getSpecialMethod(num9)} {Convert.ToString(array[j]["item"])}X {specialname},";
						}
						text3 = text3 + " " + CommonBase.CNN.getSpecialMethod(num9) + " " + specialname + ",";
						// The add-on fee is the sum over sub-choices of subfee times item count.
						// Example: subfee 1 with item 3, plus subfee 2 with item 1, gives 5.
						// subfee is read as a decimal amount.
						num7 += (Convert.ToDouble(array[j]["subfee"]) * Convert.ToDouble(array[j]["item"]));
					}
					Button button = new Button();
					string text4 = CommonBase.CNN.SpecialTextForOrder + text;
					string text5 = text3;
					string business = businessname;
					if (business.LastIndexOf(',') != -1)
					{
						business = business.Split(',')[1];
					}
					if (combo)
					{
						text4 = CommonBase.CNN.rdstr(" ", 10) + text4;
						text5 = CommonBase.CNN.rdstr(" ", 10) + text5;
					}
					string printprice;
					string totalprice;
					if (boolean3)
					{
						printprice = "  FREE  ";
						totalprice = printprice;
					}
					else if (boolean2)
					{
						printprice = " VOIDED ";
						totalprice = printprice;
					}
					else if (DishID == "999999")
					{
						printprice = CommonBase.CNN.rdm(Convert.ToDouble(dataRowView["dishprice"]));
						totalprice = printprice;
					}
					else
					{
						// An empty fee (below 0.01) on a row that has sub-choices is filled in
						// from their total, both in the view and in the table row behind that
						// view row.
						if (array.Length > 0 && Convert.ToDouble(dataRowView["fee"]) < 0.01)
						{
							dataRowView["fee"] = num7;
							dataRowView.Row["fee"] = num7;
							OrderDetailDataTable.AcceptChanges();
						}
						if (Convert.ToDouble(dataRowView["fee"]) < 0.01)
						{
							printprice = CommonBase.CNN.rdm(Convert.ToDouble(dataRowView["dishprice"]));
						}
						else
						{
							printprice = CommonBase.CNN.rdm(Convert.ToDouble(dataRowView["dishprice"])) + "+" + CommonBase.CNN.rdm(Convert.ToDouble(dataRowView["fee"]));
						}
						// Line total is quantity times dish price plus the add-on fee once.
						// Example: 2 x 4.50 + 1.00 = 10.00.
						totalprice = CommonBase.CNN.rdm(num6 * Convert.ToDouble(dataRowView["dishprice"]) + Convert.ToDouble(dataRowView["fee"]));
					}
					// Button colour shows the row's state in this order: selected, voided and
					// finished, finished, not scheduled, then scheduled. A future print time shows
					// the print colour.
					if (Convert.ToBoolean(dataRowView["clicked"]))
					{
						button.BackColor = selectedcolor;
						if (!dataRowView["printtime"].Equals(DBNull.Value))
						{
							text4 = "Printer Schedule: " + dataRowView["printtime"].ToString();
							text5 = text4;
						}
					}
					else if (boolean2 && boolean)
					{
						button.BackColor = color1;
					}
					else if (boolean)
					{
						button.BackColor = finishedcolor;
					}
					else if (dataRowView["printtime"].Equals(DBNull.Value))
					{
						button.BackColor = color2;
					}
					else
					{
						button.BackColor = color2;
						DateTime now = DateTime.Now;
						if (!dataRowView["printtime"].Equals(DBNull.Value) && Convert.ToDateTime(dataRowView["printtime"]).CompareTo(now) > 0)
						{
							button.BackColor = printcolor;
							text4 = CommonBase.CNN.SpecialTextForOrder + text;
							text5 = text3;
						}
					}
					double discount = Convert.ToDouble(dataRowView["discount"]);
					string text6 = "";
					if (discount > 0.0)
					{
						text6 = text6 + " (Disc:" + CommonBase.CNN.rdm(discount).Trim() + ")";
					}
					if (DishID == "999999")
					{
						text = "#" + (Convert.ToInt32(dataRowView["indexs"]) + 1) + "    " + printprice + CommonBase.GlobalConstants.CRLF;
					}
					else
					{
						text = CommonBase.CNN.rdstr(num6.ToString(), 5) + text2 + " X" + printprice + " " + businessname + text6 + CommonBase.GlobalConstants.CRLF;
						text = text + text4;
						if (CommonBase.CNN.SampleOrderList)
						{
							text = text2 + business + text6 + " " + totalprice + CommonBase.GlobalConstants.CRLF;
							if (text5.Trim().Length > 0)
							{
								text = text + "(" + text5;
								if (Convert.ToDouble(dataRowView["fee"]) > 0.01)
								{
									text = text + " +" + CommonBase.CNN.rdm(Convert.ToDouble(dataRowView["fee"])).Trim();
								}
								text += ")";
							}
						}
					}
					if (combo)
					{
						text = CommonBase.CNN.rdstr(" ", 10) + text;
					}
					num2 = Convert.ToInt32(arrPnlistItemHeight[num5]);
					CommonBase.CNN.SetMyButton(button, num5.ToString(), text, 0, num4, new Size(width, num2), 100 + num5, FlatStyle.Flat, bnfont);
					button.TextAlign = ContentAlignment.TopLeft;
					if (CommonBase.CNN.IsPrintLabel && CommonBase.CNN.GetBoolean(dataRowView["Setlabel"]))
					{
						button.Image = pbYes.Image;
						button.ImageAlign = ContentAlignment.BottomRight;
					}
					num4 += num2;
					num += num2;
					// The row that overflows the panel is not added, and drawing stops there. bndn
					// stays enabled unless every row has been drawn.
					if (num > Pnlist.Height)
					{
						break;
					}
					Pnlist.Controls.Add(button);
					button.Click += listbnclick;
				}
				addBlankButtons(num4);
				if (num5 == defaultView.Count)
				{
					bndn.Enabled = false;
				}
				else
				{
					bndn.Enabled = true;
				}
				double num10 = 0.0;
				// The item count is the sum of quantities, so weighed items add their weight and
				// not 1.
				for (num5 = 0; num5 <= defaultView.Count - 1; num5++)
				{
					num10 += Convert.ToDouble(defaultView[num5]["quantity"]);
				}
				lbItems.Text = num10.ToString();
			}
		}

		private void addBlankButtons(int current)
		{
			// Blank rows fill the rest of the panel. Each is two text lines of bnfont plus 5
			// pixels tall.
			int num = Convert.ToInt32(CreateGraphics().MeasureString("Aa", bnfont).Height * 2f + 5f);
			int width = Pnlist.Width - 2;
			Button button;
			while (current + num < Pnlist.Height)
			{
				button = new Button();
				button.BackColor = color2;
				CommonBase.CNN.SetMyButton(button, "", "", 0, current, new Size(width, num), 1000, FlatStyle.Flat, bnfont);
				button.TextAlign = ContentAlignment.TopLeft;
				current += num;
				Pnlist.Controls.Add(button);
			}
		}
	}
}

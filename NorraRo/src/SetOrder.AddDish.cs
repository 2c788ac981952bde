/*
 * Adds dishes to an order kept in OrderDetailDataTable, regroups combo rows, prices special
 * sub-choices and draws the order as a column of buttons on Pnlist. AddDish is the main path: it
 * resolves sub-menus, tracks a run of dishes from a next category, raises the quantity of a
 * repeated dish or asks for a price or weight, then adds or substitutes a row. It then calls
 * ProcessDetail, refreshPnlist and the customer display. Order rows are linked to their
 * sub-choices in SpecialDetailTable by their indexs value, which those rows hold as DishIDindex.
 * State shared across calls includes comboArray, the next-category counters, roleback with
 * menufilterstr, dishQuantity and IsSubStitute.
 */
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
		/// <summary>
		/// Regroups combo rows after a change. Each row's flags come from getDishName, and rows
		/// whose dish is not found are skipped. Unfinished rows flagged both combo and hasspecial
		/// are queued in comboArray by their indexs. A later finished or deleted head, a plain row,
		/// or a non-combo row with specials then closes the queue, through AddNewRow, MoveData and
		/// UpdateRow or through updateComboItem. A return inside the loop ends the whole pass and
		/// leaves comboArray as it stands.
		/// </summary>
		private void ProcessDetail()
		{
			string dishId = "";
			string businessname = "";
			int dishIndex = 0;
			bool combo = false;
			bool hasspecial = false;
			bool finished = false;
			bool deleted = false;
			int menuCategoryId = 0;
			// count is read once, so the loop bound and the count == 1 test use the size the table
			// had on entry.
			int count = OrderDetailDataTable.Rows.Count;
			comboArray.Clear();
			int lastComboCategoryId = 0;
			if (count <= 0)
			{
				return;
			}
			// Walks from the newest row back, so combo items are gathered in comboArray before the
			// combo head row above them is reached. Rows are added and removed inside the loop, so
			// later steps use rowIndex as it was when the row was read.
			for (int rowIndex = count - 1; rowIndex >= 0; rowIndex--)
			{
				dishId = OrderDetailDataTable.Rows[rowIndex]["DishID"].ToString();
				dishIndex = Convert.ToInt32(OrderDetailDataTable.Rows[rowIndex]["indexs"]);
				deleted = CommonBase.CNN.GetBoolean(OrderDetailDataTable.Rows[rowIndex]["deleted"]);
				finished = CommonBase.CNN.GetBoolean(OrderDetailDataTable.Rows[rowIndex]["finished"]);
				if (!CommonBase.CNN.getDishName(dishId, CommonBase.CNN.langstr, ref businessname, ref combo, ref hasspecial, ref menuCategoryId))
				{
					continue;
				}
				if (combo && hasspecial)
				{
					// A finished or deleted combo head does not join the queue; it only closes a
					// pending group, using the category of the last head seen.
					if (finished || deleted)
					{
						if (comboArray.Count > 0)
						{
							AddNewRow(lastComboCategoryId);
							MoveData(rowIndex);
							UpdateRow(rowIndex + 1, lastComboCategoryId);
							OrderDetailDataTable.Rows[OrderDetailDataTable.Rows.Count - 1]["clicked"] = true;
							ShowList();
							comboArray.Clear();
						}
					}
					else if (count == 1)
					{
						// With a single row in the table, the lone combo head is grouped at once,
						// since no earlier row exists to close its queue.
						comboArray.Add(dishIndex);
						// A category id of 0 from getDishName falls back to getmenucatid for the
						// same dish.
						if (menuCategoryId == 0)
						{
							menuCategoryId = CommonBase.CNN.getmenucatid(dishId);
						}
						AddNewRow(menuCategoryId);
						MoveData(rowIndex);
						UpdateRow(0, menuCategoryId);
						OrderDetailDataTable.Rows[OrderDetailDataTable.Rows.Count - 1]["clicked"] = true;
						ShowList();
						comboArray.Clear();
					}
					else
					{
						// Any other unfinished combo head waits in the queue for a row above it.
						comboArray.Add(dishIndex);
					}
				}
				else if (comboArray.Count > 0)
				{
					// A non-combo row with specials, reached while heads are queued, is matched to
					// a combo definition by item count and category.
					if (!combo && hasspecial)
					{
						if (comboArray.Count == 0)
						{
							return;
						}
						if (lastComboCategoryId == 0)
						{
							lastComboCategoryId = CommonBase.CNN.getmenucatid(dishId);
						}
						// Example: 2 queued items, category 12 and sessionCurrentComboDishID "C1"
						// give itemcount=2 and categoryid=12 and (categoryid<800 or menuid like
						// 'C1%').
						DataRow[] comboRows = CommonBase.CNN.comboinfotable.Select("itemcount=" + comboArray.Count + " and categoryid=" + lastComboCategoryId + "  and (categoryid<800 or  menuid like '" + sessionCurrentComboDishID + "%')");
						if (comboRows.Length == 0)
						{
							return;
						}
						// A matched definition with categoryid 800 or above is used only when this
						// dish id contains sessionCurrentComboDishID.
						if (!dishId.Contains(sessionCurrentComboDishID) && Convert.ToInt32(comboRows[0]["categoryid"]) >= 800)
						{
							return;
						}
						updateComboItem(dishIndex, comboRows[0]["menuid"].ToString());
						ShowList();
						comboArray.Clear();
						// continue skips the lastComboCategoryId update at the end, because this
						// row is not a combo head.
						continue;
					}
					// When two or more heads are queued, a plain row leaves them queued and the
					// walk goes on upward.
					if (comboArray.Count >= 2)
					{
						continue;
					}
					// A single queued head is grouped at this row's position, using the category
					// of the last head seen.
					AddNewRow(lastComboCategoryId);
					MoveData(rowIndex);
					UpdateRow(rowIndex + 1, lastComboCategoryId);
					OrderDetailDataTable.Rows[OrderDetailDataTable.Rows.Count - 1]["clicked"] = true;
					ShowList();
					comboArray.Clear();
				}
				else if (!combo)
				{
					// A non-combo row with specials that is neither deleted nor finished, reached
					// with nothing queued, loses its specials and is removed from the table, with
					// the removal committed at once.
					if (hasspecial && !deleted && !finished)
					{
						RemoveSpecial(dishIndex);
						OrderDetailDataTable.Rows.Remove(OrderDetailDataTable.Rows[rowIndex]);
						OrderDetailDataTable.AcceptChanges();
						comboArray.Clear();
					}
				}
				// Remembers the category of each combo head for the group that a later row may
				// close.
				if (combo && hasspecial)
				{
					lastComboCategoryId = menuCategoryId;
				}
			}
		}

		/// <summary>
		/// Counts the unbroken run of combo heads at the end of the order, walking back from the
		/// newest row. Deleted rows and unknown dishes are skipped, and the first other row stops
		/// the count. The limit comes from getComboMaxValid for the newest head. The result is true
		/// only while the count is below both that limit and intMaxNumber. Example: a limit of 3
		/// with 2 heads gives true, and with 3 heads gives false. With no heads the count is 0 and
		/// the limit stays intMaxNumber.
		/// </summary>
		private bool canAdd()
		{
			string dishId = "";
			string DishName = "";
			bool has_special = false;
			bool combo = false;
			int count = OrderDetailDataTable.Rows.Count;
			int comboItemCount = 0;
			int comboMaxCount = CommonBase.GlobalConstants.intMaxNumber;
			for (int rowIndex = count - 1; rowIndex >= 0; rowIndex--)
			{
				dishId = OrderDetailDataTable.Rows[rowIndex]["DishID"].ToString();
				Convert.ToInt32(OrderDetailDataTable.Rows[rowIndex]["indexs"]);
				if (CommonBase.CNN.GetBoolean(OrderDetailDataTable.Rows[rowIndex]["deleted"]) || !CommonBase.CNN.getDishName(dishId, CommonBase.CNN.langstr, ref DishName, ref combo, ref has_special))
				{
					continue;
				}
				if (!combo || !has_special)
				{
					break;
				}
				if (comboItemCount < 1)
				{
					comboMaxCount = CommonBase.CNN.getComboMaxValid(dishId);
				}
				comboItemCount++;
			}
			if (comboItemCount < CommonBase.GlobalConstants.intMaxNumber && comboItemCount < comboMaxCount)
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// Reads the extra price, free count and category from the first spRequesetable row whose
		/// submenuid equals DishID. It returns false and leaves the ref values unchanged when there
		/// is no match. DishID is placed inside quotes in the filter text.
		/// </summary>
		private bool getSpecialInfo(string DishID, ref float addPrice, ref int allowNo, ref int categoryID)
		{
			DataRow[] specialRequestRows = CommonBase.CNN.spRequesetable.Select("submenuid='" + DishID + "'");
			if (specialRequestRows.Length > 0)
			{
				addPrice = Convert.ToSingle(specialRequestRows[0]["price"]);
				allowNo = Convert.ToInt32(specialRequestRows[0]["NoOfFree"]);
				categoryID = Convert.ToInt32(specialRequestRows[0]["categoryid"]);
				return true;
			}
			return false;
		}

		/// <summary>
		/// Looks the special up by the primary key of specialdatatable and compares its catagory
		/// column. A special that is not found counts as outside the category.
		/// </summary>
		private bool isInCategory(int specialid, int categoryID)
		{
			DataRow specialRow = CommonBase.CNN.specialdatatable.Rows.Find(specialid);
			if (specialRow == null)
			{
				return false;
			}
			if (Convert.ToInt32(specialRow["catagory"]) == categoryID)
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// Reprices the sub-choices of each order row whose dish has an entry in spRequesetable.
		/// Among that row's sub-choices in the entry's category, the first NoOfFree get subfee 0
		/// and the rest get the entry's price. Sub-choices in other categories are left unchanged.
		/// Example: NoOfFree 2, price 0.5 and three matching sub-choices give 0, 0 and 0.5, in the
		/// order Select returns them. Changes are committed once, after all rows.
		/// </summary>
		private void ProcessSpecial()
		{
			int dishIndex = 0;
			string dishId = "";
			float addPrice = 0f;
			int allowNo = 0;
			int categoryID = 0;
			int freeCount = 0;
			int specialId = 0;
			for (int i = 0; i <= OrderDetailDataTable.Rows.Count - 1; i++)
			{
				dishIndex = Convert.ToInt32(OrderDetailDataTable.Rows[i]["indexs"]);
				dishId = Convert.ToString(OrderDetailDataTable.Rows[i]["DishID"]);
				if (!getSpecialInfo(dishId, ref addPrice, ref allowNo, ref categoryID))
				{
					continue;
				}
				DataRow[] specialRows = SpecialDetailTable.Select("DishIDindex=" + dishIndex);
				if (specialRows.Length <= 0)
				{
					continue;
				}
				// The free allowance restarts for each order row.
				freeCount = 0;
				for (int j = 0; j <= specialRows.Length - 1; j++)
				{
					specialId = Convert.ToInt32(specialRows[j]["specialid"]);
					if (isInCategory(specialId, categoryID))
					{
						if (freeCount < allowNo)
						{
							freeCount++;
							specialRows[j]["subfee"] = 0;
						}
						else
						{
							specialRows[j]["subfee"] = addPrice;
						}
					}
				}
			}
			SpecialDetailTable.AcceptChanges();
		}

		/// <summary>
		/// Walks back from the newest row and counts the unbroken run of non-deleted rows whose
		/// category equals nextCat. The first row of another category stops the count. Returns true
		/// while fewer than two such rows are found. Example: the last two rows in nextCat give
		/// false.
		/// </summary>
		private bool canAdd(string DishID, int nextCat)
		{
			int categoryId = 0;
			int dishIndex = 0;
			int count = OrderDetailDataTable.Rows.Count;
			ArrayList sameCategoryIndexes = new ArrayList();
			for (int rowIndex = count - 1; rowIndex >= 0; rowIndex--)
			{
				DishID = OrderDetailDataTable.Rows[rowIndex]["DishID"].ToString();
				dishIndex = Convert.ToInt32(OrderDetailDataTable.Rows[rowIndex]["indexs"]);
				if (CommonBase.CNN.GetBoolean(OrderDetailDataTable.Rows[rowIndex]["deleted"]) || !CommonBase.CNN.getDishName(DishID, CommonBase.CNN.langstr, ref categoryId))
				{
					continue;
				}
				if (categoryId != nextCat)
				{
					break;
				}
				sameCategoryIndexes.Add(dishIndex);
			}
			if (sameCategoryIndexes.Count < 2)
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// Returns the indexs given to the latest new row by AddDish.
		/// </summary>
		public int getCurrentNewDishIndex()
		{
			return currentNewDishIndex;
		}

		/// <summary>
		/// Adds a dish with no extra fee.
		/// </summary>
		private int AddDish(string DishID)
		{
			return AddDish(DishID, 0.0);
		}

		/// <summary>
		/// Returns -1 when GetDishps fails, the combo limit is reached, a scale weight stays zero
		/// or the substitute row is not found. Returns 0 when the next-category run is full, 2 when
		/// price entry is cancelled, and 1 otherwise, including when a sub-menu is only shown. A
		/// dish that has child menu rows is not added itself; its children are offered instead.
		/// </summary>
		private int AddDish(string DishID, double dSpFee)
		{
			double dishprice = 0.0;
			int specialcat = 0;
			bool taxable = false;
			int nextCategory = 0;
			bool hassetsub = false;
			bool isbundle = false;
			bool combo = false;
			bool hasspecial = false;
			int menuCategoryId = 0;
			int nextCategoryCount = 0;
			bool isColor = false;
			bool isAccounted = false;
			string dishDesc = "";
			if (!GetDishps(DishID, OrderType, ref dishprice, ref specialcat, ref taxable, ref nextCategory, ref combo, ref hassetsub, ref hasspecial, ref isbundle, ref menuCategoryId, ref nextCategoryCount, ref isColor, ref isAccounted, ref currentDishPrintSeq))
			{
				return -1;
			}
			// Sub-menus are sorted by showseq only when both show-sequence switches are on;
			// otherwise they are sorted by submenuid.
			string strOrderBy = ((!CommonBase.CNN.blnShowSeq || !CommonBase.CNN.blnHasShowSeq) ? "submenuid" : "showseq");
			string filterExpression = "parentid='" + DishID + "'";
			DataRow[] menuRows = CommonBase.CNN.menudatatable.Select(filterExpression, strOrderBy);
			if (menuRows.Length != 0)
			{
				// Two to four children appear in plSubMenu at the cursor, moved so that a 224 by
				// 168 area stays inside the form. Example: form width 800 and cursor x 700 give
				// Left 576.
				if (menuRows.Length >= 2 && menuRows.Length <= 4)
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
					ShowSubMenuDishes(menuRows, 1);
				}
				else
				{
					if (menuRows.Length == 1)
					{
						// A single child is added directly in place of its parent, and its result
						// is returned.
						return AddDish(menuRows[0]["submenuid"].ToString().Trim());
					}
					// Saves the filter so the roleback branch of a later call can redraw this
					// sub-menu.
					menufilterstr = filterExpression;
					ShowSubMenu(menuRows, 1, false);
				}
				// roleback makes a later AddDish redraw the saved sub-menu after adding a dish.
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
			// A dish with a category and a count above zero starts a run: the next nextCategoryCount dishes
			// from that category are counted in arrayNextCat. Once the count is reached, further
			// dishes from it return 0. Any other dish ends the run.
			if (nextCategory > 0)
			{
				if (nextCategoryCount > 0)
				{
					NextCatCount = nextCategoryCount;
					blnStartToCount = true;
					arrayNextCat.Clear();
					gNextCategory = nextCategory;
				}
			}
			else if (menuCategoryId == gNextCategory && blnStartToCount)
			{
				// Example: with NextCatCount 2, the first two dishes from the category are counted
				// and the third returns 0 without being added.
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
			if (combo && hasspecial)
			{
				// The first combo head after newComboFlag is set calls AddNewRow with its
				// category, which falls back to getmenucatid when it is 0, and clears the flag.
				if (newComboFlag)
				{
					if (menuCategoryId != 0)
					{
						AddNewRow(menuCategoryId);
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
				// A combo without specials sets sessionCurrentComboDishID, which ProcessDetail
				// uses to match combo definitions.
				sessionCurrentComboDishID = DishID;
			}
			DataView defaultView = OrderDetailDataTable.DefaultView;
			int newIndex;
			// The new index is the last view row's indexs plus 1, or 1 for an empty view.
			// refreshPnlist sorts the view by indexs.
			if (defaultView.Count == 0)
			{
				newIndex = 1;
			}
			else
			{
				DataRowView lastRow = defaultView[defaultView.Count - 1];
				int lastIndex = Convert.ToInt32(lastRow["indexs"]);
				DataRow existingRow = SearchDish(DishID);
				// A repeat of a dish that is not a combo head adds 1 to the existing row's
				// quantity, or the scale weight for a scale item, and adds no row.
				if (!CommonBase.GlobalFunctions.IsNothing(existingRow) && (!combo || !hasspecial))
				{
					double oldQuantity = Convert.ToDouble(existingRow["quantity"]);
					dishDesc = CommonBase.CNN.get_DishDesc(DishID);
					if (CommonBase.CNN.IsScaleItem(dishDesc))
					{
						double scaleWeight = 0.0;
						CommonBase.CNN.GetScaleWeight(iScaleInterval);
						scaleWeight = CommonBase.CNN.DScaleWeight;
						existingRow["quantity"] = oldQuantity + scaleWeight;
					}
					else
					{
						existingRow["quantity"] = oldQuantity + 1.0;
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
				newIndex = lastIndex + 1;
			}
			comboIndex = newIndex;
			currentNewDishIndex = newIndex;
			// A negative price means the price is entered by hand. Cancelling returns 2 and adds
			// nothing, and the entered text is parsed with double.Parse.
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
			// A scale item takes its quantity from the scale; a zero weight asks for a quantity,
			// and a quantity still at zero returns -1.
			if (CommonBase.CNN.IsScaleItem(dishDesc))
			{
				double quantity = 0.0;
				CommonBase.CNN.GetScaleWeight(iScaleInterval);
				quantity = CommonBase.CNN.DScaleWeight;
				if (quantity == 0.0)
				{
					frmQuanInput frmQuanInput = new frmQuanInput();
					frmQuanInput.ShowDialog();
					if (frmQuanInput.status)
					{
						quantity = double.Parse(frmQuanInput.value);
					}
					frmQuanInput.Dispose();
					if (quantity == 0.0)
					{
						return -1;
					}
				}
				// dishQuantity is used by the new row and reset to 1.0 after it, so only this dish
				// gets the weighed quantity.
				dishQuantity = quantity;
			}
			if (!IsSubStitute)
			{
				// The new row is marked clicked, so it is drawn as selected unless the flags are
				// cleared later in this call.
				DataRow newRow = OrderDetailDataTable.NewRow();
				ClearFlag();
				newRow["quantity"] = dishQuantity;
				newRow["indexs"] = newIndex;
				newRow["OrderID"] = OrderID;
				newRow["DishID"] = DishID;
				newRow["fee"] = dSpFee;
				newRow["dishprice"] = dishprice;
				newRow["taxable"] = taxable;
				newRow["finished"] = false;
				newRow["deleted"] = false;
				newRow["clicked"] = true;
				newRow["freedish"] = false;
				// printseq is the sum of the category and dish print sequences.
				newRow["printseq"] = currentCategoryPrintSeq + currentDishPrintSeq;
				newRow["IsColor"] = isColor;
				newRow["IsAccounted"] = isAccounted;
				newRow["IsSendall"] = 0;
				newRow["IsPaid"] = 0;
				newRow["Setlabel"] = ((!CommonBase.CNN.getDishLabelPrt(DishID)) ? 0 : 1);
				OrderDetailDataTable.Rows.Add(newRow);
				OrderDetailDataTable.AcceptChanges();
			}
			else
			{
				// Substitution swaps the dish and price of the row whose indexs equals
				// SubstituteNum, keeping its quantity and fee, and then turns substitute mode off.
				DataRow[] substituteRows = OrderDetailDataTable.Select("indexs=" + SubstituteNum);
				if (substituteRows.Length != 1)
				{
					return -1;
				}
				substituteRows[0]["DishID"] = DishID;
				substituteRows[0]["dishprice"] = dishprice;
				substituteRows[0]["IsSendall"] = 0;
				substituteRows[0]["IsPaid"] = 0;
				btnSubst.BackColor = Color.BurlyWood;
				IsSubStitute = false;
			}
			dishQuantity = 1.0;
			string ENdesc = "";
			string chdesc = "";
			CommonBase.CNN.get_DishName(DishID, ref chdesc, ref ENdesc);
			lbDishName.Text = ENdesc + CommonBase.GlobalConstants.CRLF + chdesc;
			// A dish with a special category opens the specials panel on page 1 of that category.
			if (specialcat != 0)
			{
				bnspecial_Click(null, null);
				specialCategory = specialcat;
				filter = "Catagory=" + specialcat;
				SpMenuPageNum = 1;
				showspecial(filter, SpMenuPageNum);
			}
			// Points the list at the newest row so refreshPnlist scrolls it into view.
			iPnlistItemIndex2Show = OrderDetailDataTable.Rows.Count - 1;
			ShowList();
			if (nextCategory != 0)
			{
				filterExpression = "MenuCatagoryID=" + nextCategory;
				menuRows = CommonBase.CNN.menudatatable.Select(filterExpression, strOrderBy);
				if (menuRows.Length != 0)
				{
					// A bundle adds every dish of the next category by recursive calls, and an
					// exception from any one of them is swallowed. Otherwise that category is
					// shown as a sub-menu.
					if (isbundle)
					{
						for (int i = 0; i <= menuRows.Length - 1; i++)
						{
							try
							{
								AddDish(menuRows[i]["submenuid"].ToString());
							}
							catch
							{
							}
						}
					}
					else
					{
						ShowSubMenu(menuRows, 1, false);
						menufilterstr = filterExpression;
					}
				}
			}
			if (roleback)
			{
				menuRows = CommonBase.CNN.menudatatable.Select(menufilterstr, strOrderBy);
				ShowSubMenu(menuRows, menupagenum, false);
			}
			// ProcessDetail runs after the row exists, so a new combo head can be grouped at once.
			ProcessDetail();
			if (plSpecialEdit.Visible && specialcat == 0)
			{
				showspecial(filter, SpMenuPageNum);
				showspecialcat(SpCatPageNum);
				loadMethod();
			}
			// When the next-category run has just been filled, the current radio button's handler
			// is rerun and counting stops.
			if (menuCategoryId == gNextCategory && blnStartToCount && arrayNextCat.Count == NextCatCount)
			{
				Myradiobutton_CheckedChanged(CurrentRadioButton, null);
				blnStartToCount = false;
			}
			// Unless SelectLastAddDish is on, flags are cleared and the list is redrawn, so the
			// new row is not left selected.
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

		/// <summary>
		/// Adds a one-unit taxable row with DishID "999999" and the given price, after the last
		/// indexs in the view. dindex is set to the number of 8-row groups, which points at the
		/// last one. Example: 17 rows give dindex 3.
		/// </summary>
		internal int AddQuickDish(double price)
		{
			DataView defaultView = OrderDetailDataTable.DefaultView;
			if (defaultView.Count == 0)
			{
				NextIndex = 1;
			}
			else
			{
				DataRowView lastRow = defaultView[defaultView.Count - 1];
				int lastIndex = Convert.ToInt32(lastRow["indexs"]);
				NextIndex = lastIndex + 1;
			}
			DataRow newRow = OrderDetailDataTable.NewRow();
			ClearFlag();
			newRow["quantity"] = 1;
			newRow["indexs"] = NextIndex;
			newRow["OrderID"] = OrderID;
			newRow["DishID"] = "999999";
			newRow["fee"] = 0;
			newRow["dishprice"] = price;
			newRow["taxable"] = true;
			newRow["finished"] = false;
			newRow["deleted"] = false;
			newRow["clicked"] = true;
			newRow["freedish"] = false;
			newRow["printseq"] = false;
			OrderDetailDataTable.Rows.Add(newRow);
			OrderDetailDataTable.AcceptChanges();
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

		/// <summary>
		/// Clamps dindex to between 1 and the number of 8-row groups before redrawing. Example:
		/// with no rows that number is 0, so dindex becomes 0 and then 1.
		/// </summary>
		private void ResetShow()
		{
			int pageCount = Convert.ToInt32(Math.Ceiling(Convert.ToInt32(OrderDetailDataTable.DefaultView.Count) / 8.0));
			if (pageCount < dindex)
			{
				dindex = pageCount;
			}
			if (dindex <= 1)
			{
				dindex = 1;
			}
			ShowList();
		}

		/// <summary>
		/// Redraws the order list in two passes, and only while the form is visible and not
		/// disposed. The first pass sums row heights to find the first row to show so that row
		/// iPnlistItemIndex2Show fits. Example: panel height 100, rows of 40 and a target of 3 give
		/// firstRow 2, showing rows 2 and 3. The second pass builds one button per row from there
		/// until the panel is full.
		/// </summary>
		private void refreshPnlist()
		{
			if (!base.IsDisposed && !Disposing && Visible)
			{
				DataView defaultView = OrderDetailDataTable.DefaultView;
				// Sorting by indexs fixes the view positions that the loops below read alongside
				// arrPnlistItemHeight.
				defaultView.Sort = "indexs";
				int usedHeight = 0;
				int itemHeight = 0;
				int firstRow = 0;
				reloadPnlistItemHeight();
				for (int i = 0; i <= arrPnlistItemHeight.Count - 1; i++)
				{
					itemHeight = Convert.ToInt32(arrPnlistItemHeight[i]);
					usedHeight += itemHeight;
					if (usedHeight > Pnlist.Height)
					{
						firstRow = i;
						usedHeight = itemHeight;
						bnUp.Enabled = true;
					}
					else if (i >= iPnlistItemIndex2Show)
					{
						break;
					}
				}
				int buttonTop = 0;
				int width = Pnlist.Width - 2;
				// All old buttons are removed before new ones are built.
				Pnlist.Controls.Clear();
				GC.Collect();
				string DishID = "";
				string businessname = "";
				int dishIndex = 0;
				string text = "";
				bool combo = false;
				bool hassetsub = false;
				string dishDesc = "";
				string plainSpecials = "";
				usedHeight = 0;
				int rowIndex;
				for (rowIndex = firstRow; rowIndex <= defaultView.Count - 1; rowIndex++)
				{
					text = "";
					plainSpecials = "";
					DataRowView dataRowView = defaultView[rowIndex];
					DishID = dataRowView["DishID"].ToString();
					bool finished = CommonBase.CNN.GetBoolean(dataRowView["finished"]);
					bool deleted = CommonBase.CNN.GetBoolean(dataRowView["deleted"]);
					bool freeDish = CommonBase.CNN.GetBoolean(dataRowView["freedish"]);
					dishIndex = Convert.ToInt32(dataRowView["indexs"]);
					double quantity = Convert.ToDouble(dataRowView["quantity"]);
					dishDesc = CommonBase.CNN.get_DishDesc(DishID);
					bool found = CommonBase.CNN.getDishName(DishID, CommonBase.CNN.langstr, ref businessname, ref combo, ref hassetsub);
					// Rows whose dish can no longer be found are deleted from the view and not
					// shown; the next row takes this position.
					if (!found)
					{
						dataRowView.Delete();
						rowIndex--;
						continue;
					}
					// Sub-choices are read in addid order, so they are listed in the order they
					// were added.
					DataRow[] specialRows = SpecialDetailTable.Select("DishIDindex=" + dishIndex, "addid");
					CommonBase.CNN.ishot(ref businessname);
					double specialFee = 0.0;
					for (int j = 0; j <= specialRows.Length - 1; j++)
					{
						int specialId = Convert.ToInt32(specialRows[j]["specialid"]);
						string specialname = "";
						CommonBase.CNN.getspecialname(specialId, ref specialname, CommonBase.CNN.langstr);
						int methodId = Convert.ToInt32(specialRows[j]["methodid"]);
						// A count of 1 is left out; for any other count the name is prefixed with
						// it, as in 3X.
						if (Convert.ToInt32(specialRows[j]["item"]) == 1)
						{
							text += $" {CommonBase.CNN.getSpecialMethod(methodId)} {specialname},";
						}
						else
						{
							text += $" {CommonBase.CNN.getSpecialMethod(methodId)} {Convert.ToString(specialRows[j]["item"])}X {specialname},";
						}
						plainSpecials = plainSpecials + " " + CommonBase.CNN.getSpecialMethod(methodId) + " " + specialname + ",";
						// The add-on fee is the sum over sub-choices of subfee times item count.
						// Example: subfee 1 with item 3, plus subfee 2 with item 1, gives 5.
						// subfee is read as a decimal amount.
						specialFee += (Convert.ToDouble(specialRows[j]["subfee"]) * Convert.ToDouble(specialRows[j]["item"]));
					}
					Button button = new Button();
					string specialLine = CommonBase.CNN.SpecialTextForOrder + text;
					string plainSpecialLine = plainSpecials;
					string business = businessname;
					// When the name contains a comma, business keeps the part after the first
					// comma; for example, "A,B" gives "B".
					if (business.LastIndexOf(',') != -1)
					{
						business = business.Split(',')[1];
					}
					if (combo)
					{
						specialLine = CommonBase.CNN.rdstr(" ", 10) + specialLine;
						plainSpecialLine = CommonBase.CNN.rdstr(" ", 10) + plainSpecialLine;
					}
					string printprice;
					string totalprice;
					// Free rows show FREE and voided rows show VOIDED in place of any price. Quick
					// rows show dishprice alone. Other rows show dishprice, plus the fee when it
					// is 0.01 or more.
					if (freeDish)
					{
						printprice = "  FREE  ";
						totalprice = printprice;
					}
					else if (deleted)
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
						if (specialRows.Length > 0 && Convert.ToDouble(dataRowView["fee"]) < 0.01)
						{
							dataRowView["fee"] = specialFee;
							dataRowView.Row["fee"] = specialFee;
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
						totalprice = CommonBase.CNN.rdm(quantity * Convert.ToDouble(dataRowView["dishprice"]) + Convert.ToDouble(dataRowView["fee"]));
					}
					// Colour is decided in order: selected, then deleted and finished, then
					// finished, then the default. A row with a future printtime gets printcolor.
					if (Convert.ToBoolean(dataRowView["clicked"]))
					{
						button.BackColor = selectedcolor;
						if (!dataRowView["printtime"].Equals(DBNull.Value))
						{
							specialLine = "Printer Schedule: " + dataRowView["printtime"].ToString();
							plainSpecialLine = specialLine;
						}
					}
					else if (deleted && finished)
					{
						button.BackColor = color1;
					}
					else if (finished)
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
							specialLine = CommonBase.CNN.SpecialTextForOrder + text;
							plainSpecialLine = plainSpecials;
						}
					}
					double discount = Convert.ToDouble(dataRowView["discount"]);
					string discountText = "";
					if (discount > 0.0)
					{
						discountText = discountText + " (Disc:" + CommonBase.CNN.rdm(discount).Trim() + ")";
					}
					if (DishID == "999999")
					{
						// A quick row is labelled with its indexs plus 1 and its price.
						text = "#" + (Convert.ToInt32(dataRowView["indexs"]) + 1) + "    " + printprice + CommonBase.GlobalConstants.CRLF;
					}
					else
					{
						text = CommonBase.CNN.rdstr(quantity.ToString(), 5) + dishDesc + " X" + printprice + " " + businessname + discountText + CommonBase.GlobalConstants.CRLF;
						text = text + specialLine;
						// With SampleOrderList the line becomes a compact form with the total and
						// the plain specials in brackets.
						if (CommonBase.CNN.SampleOrderList)
						{
							text = dishDesc + business + discountText + " " + totalprice + CommonBase.GlobalConstants.CRLF;
							if (plainSpecialLine.Trim().Length > 0)
							{
								text = text + "(" + plainSpecialLine;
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
					itemHeight = Convert.ToInt32(arrPnlistItemHeight[rowIndex]);
					CommonBase.CNN.SetMyButton(button, rowIndex.ToString(), text, 0, buttonTop, new Size(width, itemHeight), 100 + rowIndex, FlatStyle.Flat, bnfont);
					button.TextAlign = ContentAlignment.TopLeft;
					if (CommonBase.CNN.IsPrintLabel && CommonBase.CNN.GetBoolean(dataRowView["Setlabel"]))
					{
						button.Image = pbYes.Image;
						button.ImageAlign = ContentAlignment.BottomRight;
					}
					buttonTop += itemHeight;
					usedHeight += itemHeight;
					// A button that would run past the panel is not added, and the loop stops at
					// that row.
					if (usedHeight > Pnlist.Height)
					{
						break;
					}
					Pnlist.Controls.Add(button);
					button.Click += listbnclick;
				}
				addBlankButtons(buttonTop);
				// rowIndex reaches Count only when every row fitted, so the down button is enabled
				// only when rows remain below.
				if (rowIndex == defaultView.Count)
				{
					bndn.Enabled = false;
				}
				else
				{
					bndn.Enabled = true;
				}
				double itemCount = 0.0;
				// The item total sums quantity over every view row, including voided ones.
				for (rowIndex = 0; rowIndex <= defaultView.Count - 1; rowIndex++)
				{
					itemCount += Convert.ToDouble(defaultView[rowIndex]["quantity"]);
				}
				lbItems.Text = itemCount.ToString();
			}
		}

		/// <summary>
		/// Fills the space below the last row with blank buttons, each twice the height of "Aa" in
		/// bnfont plus 5. Example: a text height of 15 gives 35. A button is added only while it
		/// fits whole inside the panel.
		/// </summary>
		private void addBlankButtons(int current)
		{
			int buttonHeight = Convert.ToInt32(CreateGraphics().MeasureString("Aa", bnfont).Height * 2f + 5f);
			int width = Pnlist.Width - 2;
			Button button;
			while (current + buttonHeight < Pnlist.Height)
			{
				button = new Button();
				button.BackColor = color2;
				CommonBase.CNN.SetMyButton(button, "", "", 0, current, new Size(width, buttonHeight), 1000, FlatStyle.Flat, bnfont);
				button.TextAlign = ContentAlignment.TopLeft;
				current += buttonHeight;
				Pnlist.Controls.Add(button);
			}
		}
	}
}

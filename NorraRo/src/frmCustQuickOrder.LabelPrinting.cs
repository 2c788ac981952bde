/*
 * Drives the quick-order form's activation, menu layout, edits to selected dishes and their option
 * rows, voiding, finish flags and label printing. Dish positions are 1-based and tie each
 * OrderDetailDataTable row to its SpecialDetailTable option rows through DishIDindex, so any
 * reorder must move both tables together. Labels print by two routes. The GDI route sets static
 * CNN fields before each PrintDocument.Print() so the PrintPage handlers can read them. The EPL
 * route builds command text and sends it over TCP when LabelPrinterPort parses as an IP address,
 * or through a serial port otherwise.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using Common;
using System.Net.Sockets;
using System.Net;
using System.Text;
using NorraRo.PosControl;
using LanriRo;


namespace NorraRo
{
	public partial class frmCustQuickOrder : Form
	{
		/// <summary>
		/// Runs on every activation, so the cheap resets repeat each time. The menu reload and
		/// relayout run only when CNN.dbSync, CNN.ChangeColRow or FristLoadMenu ask for them, and
		/// each flag is cleared once used.
		/// </summary>
		private void frmSetOrder_Activated(object sender, EventArgs e)
		{
			OldOdtype = -1;
			if (CNN.boolConfig("VerticalStyleMenu"))
			{
				this.palQuickSp.Visible = true;
			}
			this.palSpecialList.Visible = false;
			CNN.OrderFormAct = true;
			// GetInfo is skipped while cid is -1.
			if (this.cid != -1)
			{
				this.GetInfo();
			}
            
			string displayPort;
			try
			{
				displayPort = CNN.config("customerdisplayport");
				// The port name must be letters and digits only before it goes into a command
				// line, so names with spaces or symbols are skipped. Any exception from reading
				// the config or running the command is swallowed, so activation carries on.
				if (displayPort.Length > 0 && System.Text.RegularExpressions.Regex.IsMatch(displayPort, "^[A-Za-z0-9]+$"))
				{
					// Uses the Windows mode syntax, for example "mode COM3:96,n,8,1": 9600 baud,
					// no parity, 8 data bits, 1 stop bit.
					CNN.Execute("mode " + displayPort + ":96,n,8,1", 1);
				}
			}
			catch
			{
			}
            
			if (CNN.dbSync)
			{
				// The flag is cleared before LoadMenu, so one sync request triggers one reload.
				CNN.dbSync = false;
				CNN.LoadMenu();
			}
            
			Font big = new Font("Arial", 10f, CNN.MenuFontShowBold ? FontStyle.Bold : FontStyle.Regular);
			Font medium = new Font("Arial", (float)CNN.MenuFontShowSize, CNN.MenuFontShowBold ? FontStyle.Bold : FontStyle.Regular);
			Font expanded = new Font("Arial", (float)CNN.MenuFontShowSize, CNN.MenuFontShowBold ? FontStyle.Bold : FontStyle.Regular);
			Font condensed = new Font("Arial", (float)CNN.MenuFontShowSize, CNN.MenuFontShowBold ? FontStyle.Bold : FontStyle.Regular);
			// setRowCol runs before the button and section builders. Both flags are cleared before
			// ShowSection and ShowList, so the next activation skips this block.
			if (CNN.ChangeColRow || this.FristLoadMenu)
			{
				this.setRowCol();
				this.SubMenuBt();
				this.SectionRD();
				CNN.ChangeColRow = false;
				this.FristLoadMenu = false;
				this.ShowSection();
				this.ShowList();
			}
            
			// Picks the first special category under the configured order: showseq when
			// ShowSpecialCatBySeq is on, else spcatid. If spcatid 3 sorts first, filter becomes
			// "Catagory=3". This sets the Sort on the table's shared DefaultView.
			if (CNN.spcattable.Rows.Count > 0)
			{
				DataView dataView = CNN.spcattable.DefaultView;
				dataView.Sort = CNN.boolConfig("ShowSpecialCatBySeq") ? "showseq asc" : "spcatid asc";
				this.filter = "Catagory=" + dataView[0]["spcatid"].ToString();
			}
			this.MultiSelect = CNN.boolConfig("MenuMultiSelect");
			this.bnsendall.Enabled = true;
			
		}

		private void NewShow()
		{
            // Searches child controls recursively by name. Index [0] throws if no palMenu exists.
            Control menuPanel = ((Panel)this.Controls.Find("palMenu" , true)[0]);
            
			
			// Style 1 shows the category and section panels and uses CNN's full row and column
			// counts. Other styles use half the rows (8 becomes 4) and 2 columns when
			// myCheckBox2.FillShapeType is 1.
			if (CNN.intConfig("MenuShowStyle") == 1)
			{
				((Panel)menuPanel).Visible = false;
				this.palCata.Visible = true;
				this.palSection.Visible = true;
				this.btRowNum = CNN.btRowNum;
				this.btColNum = CNN.btColNum;
			}
			else
			{
				this.btRowNum = Convert.ToInt32((double)(CNN.btRowNum / 2));
				if (this.myCheckBox2.FillShapeType == 1)
				{
					this.btColNum = 2;
				}
				else
				{
					this.btColNum = CNN.btColNum;
				}
			}
			this.SetSection(1);
		}

		/// <summary>
		/// Sets the item count on the newest option of the last selected dish, then recomputes fees
		/// for every selected dish. The selection is stored in dishindexlist, which Spdelclick
		/// reads later.
		/// </summary>
		private void btnSpQuan_Click(object sender, EventArgs e)
		{
			this.dishindexlist = this.GetDishIndexID(false);
			if (this.dishindexlist.Count > 0)
			{
				frmIteminput frmIteminput = new frmIteminput();
				frmIteminput.ShowDialog();
				// status false means the input dialog was cancelled, so nothing changes.
				if (frmIteminput.status)
				{
					int itemCount = frmIteminput.value;
					// Sorted by addid, so the last element is the option added most recently to
					// that dish.
					DataRow[] specialRows = this.SpecialDetailTable.Select("DishIDindex=" + this.dishindexlist[this.dishindexlist.Count - 1].ToString(), "addid");
					double dishFee = 0.0;
					double totalFee = 0.0;
					if (specialRows.Length > 0)
					{
						specialRows[specialRows.Length - 1]["item"] = itemCount;
						this.SpecialDetailTable.AcceptChanges();
						foreach (int i in this.dishindexlist)
						{
							dishFee = 0.0;
							this.RecaculateFee(i, ref dishFee);
							totalFee += dishFee;
						}
					}
					this.ShowList();
				}
			}
		}

		/// <summary>
		/// Overwrites subfee on the current special (iCurrentSpecialId) of the last selected dish,
		/// e.g. filter "specialid=12 and DishIDindex=3". The last matching row is taken in Select
		/// order, and then every selected dish's fee is recomputed.
		/// </summary>
		private void btnSpPrice_Click(object sender, EventArgs e)
		{
			this.dishindexlist = this.GetDishIndexID(false);
			if (this.dishindexlist.Count > 0)
			{
				frmNumInput frmNumInput = new frmNumInput();
				frmNumInput.ShowDialog();
				if (frmNumInput.status)
				{
					double newPrice = double.Parse(frmNumInput.value);
					string filterExpression = string.Concat(new object[]
					{
						"specialid=",
						this.iCurrentSpecialId,
						" and DishIDindex=",
						this.dishindexlist[this.dishindexlist.Count - 1].ToString()
					});
					DataRow[] specialRows = this.SpecialDetailTable.Select(filterExpression);
					if (specialRows.Length > 0)
					{
						specialRows[specialRows.Length - 1]["subfee"] = newPrice;
						this.SpecialDetailTable.AcceptChanges();
						double dishFee = 0.0;
						double totalFee = 0.0;
						foreach (int i in this.dishindexlist)
						{
							dishFee = 0.0;
							this.RecaculateFee(i, ref dishFee);
							totalFee += dishFee;
						}
						this.ShowList();
					}
				}
			}
		}

		/// <summary>
		/// Moves each selected dish up one place; a dish already at position 1 stays. The selection
		/// holds 1-based positions, so position-1 is the row and position-2 the row above.
		/// </summary>
		private void btup_Click(object sender, EventArgs e)
		{
			ArrayList dishIndexID = this.GetDishIndexID(false);
			if (dishIndexID.Count > 0)
			{
				foreach (int position in dishIndexID)
				{
					if (position > 1)
					{
						this.SwapRow(position - 1, position - 2);
					}
				}
				this.OrderDetailDataTable.AcceptChanges();
				
			}
			this.refreshPnlist();
			
		}

		/// <summary>
		/// Swaps two 0-based rows by value. Both rows are copied into detached rows first, because
		/// writing one ItemArray would otherwise overwrite the source for the other. After the swap
		/// "indexs" is reset to the new 1-based positions, so the column follows the place in the
		/// list and not the dish.
		/// </summary>
		private void SwapRow(int index1, int index2)
		{
			DataRow firstCopy = this.OrderDetailDataTable.NewRow();
			DataRow secondCopy = this.OrderDetailDataTable.NewRow();
			firstCopy.ItemArray = this.OrderDetailDataTable.Rows[index1].ItemArray;
			secondCopy.ItemArray = this.OrderDetailDataTable.Rows[index2].ItemArray;
			// These markers are overwritten at the two lines that reset "indexs" after the swap.
			firstCopy["indexs"] = 888;
			secondCopy["indexs"] = 999;
			this.OrderDetailDataTable.Rows[index1].ItemArray = secondCopy.ItemArray;
			this.OrderDetailDataTable.Rows[index2].ItemArray = firstCopy.ItemArray;
			this.OrderDetailDataTable.Rows[index1]["indexs"] = index1 + 1;
			this.OrderDetailDataTable.Rows[index2]["indexs"] = index2 + 1;
			this.OrderDetailDataTable.AcceptChanges();
			// Option rows are keyed by 1-based position, so they must be renumbered too or they
			// would stay with the old position.
			this.SwapRowSp(index1, index2);
		}

		/// <summary>
		/// Exchanges the DishIDindex of two dishes' option rows in three steps, parking the first
		/// set at 999 in between. For SwapRow(2, 1), options of dish 3 go to 999, options of dish 2
		/// become 3, then the parked ones become 2. No real dish may use index 999.
		/// </summary>
		private void SwapRowSp(int index1, int index2)
		{
			int parkingIndex = 999;
			DataRow[] firstSpecials = this.SpecialDetailTable.Select("DishIDindex=" + (index1 + 1).ToString());
			DataRow[] parkedSpecials = firstSpecials;
			for (int i = 0; i < parkedSpecials.Length; i++)
			{
				parkedSpecials[i]["DishIDindex"] = parkingIndex;
			}
			DataRow[] secondSpecials = this.SpecialDetailTable.Select("DishIDindex=" + (index2 + 1).ToString());
			DataRow[] movedSpecials = secondSpecials;
			for (int j = 0; j < movedSpecials.Length; j++)
			{
				movedSpecials[j]["DishIDindex"] = index1 + 1;
			}
			// The array from the first Select still holds the parked rows, so they are renumbered
			// without a new query.
			parkedSpecials = firstSpecials;
			for (int k = 0; k < parkedSpecials.Length; k++)
			{
				parkedSpecials[k]["DishIDindex"] = index2 + 1;
			}
			this.SpecialDetailTable.AcceptChanges();
		}

		/// <summary>
		/// Moves each selected dish down one place; a dish at the last position (position == row count)
		/// stays.
		/// </summary>
		private void btdn_Click(object sender, EventArgs e)
		{
			ArrayList dishIndexID = this.GetDishIndexID(false);
			if (dishIndexID.Count > 0)
			{
				// Descending order matters for adjacent selections. With dishes 2 and 3 selected,
				// moving 3 first gives 4 and 3. Ascending order would move dish 2 to 3 and then on
				// to 4, leaving the other dish at 2.
				dishIndexID.Sort();
				dishIndexID.Reverse();
				foreach (int position in dishIndexID)
				{
					if (position < this.OrderDetailDataTable.Rows.Count)
					{
							this.SwapRow(position - 1, position);
					}
				}
				this.OrderDetailDataTable.AcceptChanges();
			}
			this.refreshPnlist();
		}

		/// <summary>
		/// A dish not yet finished, on an order that is new or not yet printed as a check, is
		/// cleared: quantity set to 0 and its option rows deleted. Any other dish is voided by
		/// setting its "deleted" flag, so a dish already voided stays void.
		/// </summary>
		private void btDellAllDish_Click(object sender, EventArgs e)
		{
			this.palSpecialList.Visible = false;
			if (this.OrderDetailDataTable.Rows.Count == 0)
			{
				return;
			}
			// The manager password is asked at most once per click. A failed login returns at
			// once, leaving earlier rows as already changed and skipping every step after the
			// loop.
			bool managerApproved = false;
			for (int i = 0; i < this.OrderDetailDataTable.Rows.Count; i++)
			{
				// The short-circuit reads ordertable.Rows[0] only when OrderID is above -1.
				if (!CNN.GetBoolean(this.OrderDetailDataTable.Rows[i]["finished"]) && (this.OrderID <= -1 || !CNN.GetBoolean(CNN.ordertable.Rows[0]["isPrintChecked"])))
				{
					this.OrderDetailDataTable.Rows[i]["quantity"] = 0;
					// Dish i (0-based) owns the option rows whose DishIDindex is i + 1.
					DataRow[] specialRows = this.SpecialDetailTable.Select("DishIDindex=" + (i + 1).ToString());
					int specialIndex = 0;
					while (specialIndex <= specialRows.Length - 1)
					{
						// Delete only marks these rows. They leave the table at the AcceptChanges
						// after ProcessDetail.
						specialRows[specialIndex].Delete();
						specialIndex++;
					}
				}
				else
				{
					if (CNN.boolConfig("DeleteDishNeedManagerPassword") && !managerApproved)
					{
						CNN.isLogin = false;
						if (!LoginLib.SuperLogin())
						{
							return;
						}
						managerApproved = true;
					}
					this.OrderDetailDataTable.Rows[i]["deleted"] = 1;
					this.isHasVoidDish = true;
				}
			}
			this.OrderDetailDataTable.AcceptChanges();
			// IfNeedVoid decides whether the whole order is voided through CNN.SetVoid.
			if (this.IfNeedVoid())
			{
				CNN.SetVoid(this.OrderID);
			}
			this.ProcessDetail();
			this.SpecialDetailTable.AcceptChanges();
			// btSaveOrder_Click saves only when EditSuatu is set.
			this.EditSuatu = true;
			this.ShowList();
			this.MultiSelect = false;
		}

		/// <summary>
		/// Marks the saved order finished in the database only when every detail row has finished =
		/// 1. With 3 rows and 2 finished, nothing is written. It does nothing for pay orders, empty
		/// or unsaved (-1) orders, and orders CNN already reports as finished.
		/// </summary>
		private void SetOrderFinish()
		{
			if (this.isPayOrder)
			{
				return;
			}
			if (this.OrderDetailDataTable.Rows.Count == 0)
			{
				return;
			}
			if (this.OrderID == -1)
			{
				return;
			}
			if (CNN.getOrderFinish(this.OrderID) == 1)
			{
				return;
			}
			DataRow[] finishedRows = this.OrderDetailDataTable.Select(" finished = 1 ");
			if (finishedRows.Length == this.OrderDetailDataTable.Rows.Count)
			{
				// Each update opens its own MyDBC connection and closes and disposes it
				// afterwards.
				MyDBC myDBC = new MyDBC();
				string sql = "update  orders set finished = 1   where OrderID= " + this.OrderID;
				myDBC.UpdateDB(myDBC.Mysqlconn, sql, null);
				myDBC.Mysqlconn.Close();
				myDBC.Mysqlconn.Dispose();
				myDBC = null;
			}
		}

		/// <summary>
		/// Unlike SetOrderFinish, it checks no detail state. It marks all detail rows and then the
		/// order finished for any saved, non-empty order.
		/// </summary>
		private void SetOrderDetailFinish()
		{
			if (this.OrderDetailDataTable.Rows.Count == 0)
			{
				return;
			}
			if (this.OrderID == -1)
			{
				return;
			}
			MyDBC myDBC = new MyDBC();
			string sql = "update  orderdetails  set finished = 1   where OrderID= " + this.OrderID;
			myDBC.UpdateDB(myDBC.Mysqlconn, sql, null);
			sql = "update  orders set finished = 1   where OrderID= " + this.OrderID;
			myDBC.UpdateDB(myDBC.Mysqlconn, sql, null);
			myDBC.Mysqlconn.Close();
			myDBC.Mysqlconn.Dispose();
			myDBC = null;
		}

		private void timertable_Tick(object sender, EventArgs e)
		{
			// && binds tighter than ||, so this reads (ComeFromtable && SplitOrderFinish &&
			// DefaultLoadPage == 2) || CloseSplitOrderFromtable. Either branch clears the flags
			// and stops the timer.
			if (CNN.ComeFromtable && CNN.SplitOrderFinish && CNN.DefaultLoadPage == 2 || CNN.CloseSplitOrderFromtable)
			{
				CNN.ComeFromtable = false;
				CNN.SplitOrderFinish = false;
				CNN.CloseSplitOrderFromtable = false;
				this.timertable.Enabled = false;
			}
			if (CNN.PaySplitOrderFromtable && CNN.ComeFromtable && !CNN.SplitOrderFinish)
			{
				CNN.PaySplitOrderFromtable = false;
				CNN.ComeFromtable = false;
				CNN.SplitOrderFinish = false;
				this.timertable.Enabled = false;
			}
		}

		/// <summary>
		/// GDI labels for non-combo dishes, one page per unit. Quantity 3 prints three pages marked
		/// (1/3), (2/3) and (3/3). The page handler reads the dish from the static CNN.Label*
		/// fields, so they must be set before each Print().
		/// </summary>
		private void printLabelnn(int pOrderId)
		{
			MyDBC myDBC = new MyDBC();
			string sql = "SELECT  o.*, od.*, sm.* FROM  orders o,  orderdetails  od ,submenu sm where o.orderid = od.orderid and sm.submenuid = od.dishid and o.orderid =" + pOrderId.ToString() + " and isComboDish = 0 order by od.indexs;";
			myDBC.TableFill(myDBC.Mysqlconn, sql, ref this.Labledatatable);
			myDBC.Mysqlconn.Close();
			myDBC.Mysqlconn.Dispose();
			myDBC = null;
			for (int i = 0; i < this.Labledatatable.Rows.Count; i++)
			{
				CNN.LabelTodaysID = this.Labledatatable.Rows[i]["TodaysID"].ToString();
				CNN.LabelDishID = this.Labledatatable.Rows[i]["SubMenuID"].ToString();
				CNN.LabelDishIndex = this.Labledatatable.Rows[i]["indexs"].ToString();
				CNN.Labelquant = Convert.ToInt32(this.Labledatatable.Rows[i]["quantity"]);
				for (int j = 1; j <= CNN.Labelquant; j++)
				{
					CNN.Labelcurrquant = j;
					System.Drawing.Printing.PrintDocument printDocument = new System.Drawing.Printing.PrintDocument();
					// LabelPrinterID is used as a row position in printertb, not as a key lookup.
					printDocument.PrinterSettings.PrinterName = CNN.printertb.Rows[CNN.intConfig("LabelPrinterID")]["pname"].ToString();
					printDocument.PrinterSettings.Collate = false;
					printDocument.DocumentName = "LableDish";
					printDocument.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.printLabel_PrintPage);
					printDocument.Print();
				}
			}
		}

		/// <summary>
		/// Combo labels through GDI. Rows come ordered by indexs, and a row with isSubItem false
		/// after the first starts a new combo. That first flushes the text built so far, which
		/// holds "quantity|SubMenuID|indexs," entries such as "1|10|1,2|25|2,". The last row
		/// flushes the final combo.
		/// </summary>
		private void printLabel2nn(int pOrderId)
		{
			MyDBC myDBC = new MyDBC();
			string sql = "SELECT  o.*, od.*, sm.* FROM  orders o,  orderdetails  od ,submenu sm where o.orderid = od.orderid and sm.submenuid = od.dishid and o.orderid =" + pOrderId.ToString() + " and isComboDish = 1 order by od.indexs;";
			myDBC.TableFill(myDBC.Mysqlconn, sql, ref this.Labledatatable);
			myDBC.Mysqlconn.Close();
			myDBC.Mysqlconn.Dispose();
			myDBC = null;
			if (this.Labledatatable.Rows.Count > 0)
			{
				CNN.LabelTodaysID = this.Labledatatable.Rows[0]["TodaysID"].ToString();
				CNN.LabelCombDishID = "";
				for (int i = 0; i < this.Labledatatable.Rows.Count; i++)
				{
					// Row 0 never triggers a print, so it always opens the first combo.
					if (i > 0 && !CNN.GetBoolean(this.Labledatatable.Rows[i]["isSubItem"]))
					{
						System.Drawing.Printing.PrintDocument printDocument = new System.Drawing.Printing.PrintDocument();
						printDocument.PrinterSettings.PrinterName = CNN.printertb.Rows[CNN.intConfig("LabelPrinterID")]["pname"].ToString();
						printDocument.PrinterSettings.Collate = false;
						printDocument.DocumentName = "LableCom";
						printDocument.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.printLabel_PrintPage2);
						printDocument.Print();
						CNN.LabelCombDishID = "";
					}
					CNN.LabelCombDishID = string.Concat(new string[]
					{
						CNN.LabelCombDishID,
						this.Labledatatable.Rows[i]["quantity"].ToString(),
						"|",
						this.Labledatatable.Rows[i]["SubMenuID"].ToString(),
						"|",
						this.Labledatatable.Rows[i]["indexs"].ToString(),
						","
					});
					if (i == this.Labledatatable.Rows.Count - 1)
					{
						System.Drawing.Printing.PrintDocument printDocument2 = new System.Drawing.Printing.PrintDocument();
						printDocument2.PrinterSettings.PrinterName = CNN.printertb.Rows[CNN.intConfig("LabelPrinterID")]["pname"].ToString();
						printDocument2.PrinterSettings.Collate = false;
						printDocument2.DocumentName = "LableCom";
						printDocument2.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.printLabel_PrintPage2);
						printDocument2.Print();
						CNN.LabelCombDishID = "";
					}
				}
			}
		}

		/// <summary>
		/// Header "# TodaysID" gets "(2/3)" appended when the dish has more than one unit. The
		/// printer's language column picks the name: 1 uses cnDishName, 0 and any other value use
		/// enDishName. ypos is passed by ref, so option lines continue below the name.
		/// </summary>
		private void printLabel_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
		{
			float ypos = 0f;
			float xpos = 0f;
			int lang = Convert.ToInt32(CNN.printertb.Rows[CNN.intConfig("LabelPrinterID")]["language"]);
			Font font = new Font(CNN.config("LabelFontName"), (float)CNN.intConfig("LabelFontSize"));
			string rightstr = "# " + CNN.LabelTodaysID;
			if (CNN.Labelquant > 1)
			{
				rightstr = string.Concat(new string[]
				{
					rightstr,
					"  (",
					CNN.Labelcurrquant.ToString().Trim(),
					"/",
					CNN.Labelquant.ToString().Trim(),
					")"
				});
			}
			CNN.writeLine2e(e.Graphics, rightstr, font, 1, xpos, ref ypos, false);
			string cnDishName = "";
			string enDishName = "";
			CNN.getDishName(CNN.LabelDishID, ref cnDishName, ref enDishName);
			if (lang == 0)
			{
				rightstr = enDishName;
				CNN.writeLine2e(e.Graphics, rightstr, font, 1, xpos, ref ypos, false);
				this.printLabel_SP(sender, e, xpos, ref ypos, lang, CNN.LabelDishIndex);
				return;
			}
			if (lang == 1)
			{
				rightstr = cnDishName;
				CNN.writeLine2e(e.Graphics, rightstr, font, 1, xpos, ref ypos, false);
				this.printLabel_SP(sender, e, xpos, ref ypos, lang, CNN.LabelDishIndex);
				return;
			}
			rightstr = enDishName;
			CNN.writeLine2e(e.Graphics, rightstr, font, 1, xpos, ref ypos, false);
			this.printLabel_SP(sender, e, xpos, ref ypos, lang, CNN.LabelDishIndex);
		}

		/// <summary>
		/// Reads the combo entries built by printLabel2nn. The ticket number comes from row 0 of
		/// Labledatatable, not from CNN.LabelTodaysID.
		/// </summary>
		private void printLabel_PrintPage2(object sender, System.Drawing.Printing.PrintPageEventArgs e)
		{
			float ypos = 0f;
			float xpos = 0f;
			int lang = Convert.ToInt32(CNN.printertb.Rows[CNN.intConfig("LabelPrinterID")]["language"]);
			Font font = new Font(CNN.config("LabelFontName"), (float)CNN.intConfig("LabelFontSize"));
			Font font2 = new Font(CNN.config("LabelFontName"), (float)(CNN.intConfig("LabelFontSize") - 2));
			if (CNN.LabelCombDishID.Trim().Length > 0)
			{
				string[] comboEntries = CNN.LabelCombDishID.Trim().Split(",".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
				string rightstr = "# " + this.Labledatatable.Rows[0]["todaysid"].ToString();
				CNN.writeLine2e(e.Graphics, rightstr, font, 1, xpos, ref ypos, false);
				for (int i = 0; i < comboEntries.Length; i++)
				{
					string[] entryParts = comboEntries[i].Trim().Split("|".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
					// Entries with fewer than three parts are skipped.
					if (entryParts.Length > 2)
					{
						CNN.getDishName(entryParts[1], ref rightstr);
						// The first entry, the combo's main dish, prints in the full font without
						// quantity or options. Later entries print like "2x name" in a font 2
						// points smaller, followed by their options.
						if (i == 0)
						{
							CNN.writeLine2e(e.Graphics, rightstr, font, 1, xpos, ref ypos, false);
						}
						else
						{
							rightstr = entryParts[0] + "x " + rightstr;
							CNN.writeLine2e(e.Graphics, rightstr, font2, 1, xpos, ref ypos, false);
							this.printLabel_SP(sender, e, xpos, ref ypos, 0, entryParts[2]);
						}
					}
				}
			}
		}

		/// <summary>
		/// Draws the options of one dish of this order (oid = OrderID), oldest addid first, in a
		/// font 3 points smaller. The line reads "   method 2 name" when item is above 1, else "
		/// method name".
		/// </summary>
		private void printLabel_SP(object sender, System.Drawing.Printing.PrintPageEventArgs e, float xpos, ref float ypos, int LabelPrintLang, string DishIndex)
		{
			DataRow[] specialRows = this.SpecialDetailTable.Select("oid=" + this.OrderID + " and DishIDindex=" + DishIndex, "addid");
			Font font = new Font(CNN.config("LabelFontName"), (float)(CNN.intConfig("LabelFontSize") - 3));
			DataRow[] rowsToPrint = specialRows;
			int specialIndex = 0;
			while (specialIndex < rowsToPrint.Length)
			{
				DataRow specialRow = rowsToPrint[specialIndex];
				int specialId = Convert.ToInt32(specialRow["specialid"]);
				int mid = Convert.ToInt32(specialRow["methodid"]);
				double subFee = Convert.ToDouble(specialRow["subfee"]);
				int itemCount = Convert.ToInt32(specialRow["item"]);
				string specialName = "";
				CNN.getspecialname(specialId, ref specialName, true);
				string priceText;
				if (subFee * (double)itemCount > 0.0)
				{
					priceText = Globals.StringFormat(subFee * (double)itemCount, "0.00");
				}
				else
				{
					priceText = string.Empty;
				}
				string rightstr = "   ";
				if (itemCount > 1)
				{
					rightstr = string.Concat(new string[]
					{
						"   ",
						CNN.getSpecialMethod(mid, LabelPrintLang),
						" ",
						itemCount.ToString().Trim(),
						" ",
						specialName
					});
				}
				else
				{
					rightstr = "   " + CNN.getSpecialMethod(mid, LabelPrintLang) + " " + specialName;
				}
				CNN.writeLine2e(e.Graphics, rightstr, font, 1, xpos, ref ypos, false);
				specialIndex++;
			}
		}

		/// <summary>
		/// Returns EPL text lines for one dish's options and sets inum to the number of lines
		/// written. Lines go at x 60, y = 30 + (n + curri) * 30, where n counts from 1. With curri
		/// 0 the first two options land at y 60 and 90. Names are English unless the language is 1.
		/// </summary>
		private string printLabel_SP(int LabelPrintLang, string DishIndex, ref int inum, int curri)
		{
			string eplLines = "";
			DataRow[] specialRows = this.SpecialDetailTable.Select("oid=" + this.OrderID + " and DishIDindex=" + DishIndex, "addid");
			bool isEnglish = LabelPrintLang != 1;
			int lineCount = 0;
			DataRow[] rowsToPrint = specialRows;
			for (int i = 0; i < rowsToPrint.Length; i++)
			{
				DataRow specialRow = rowsToPrint[i];
				lineCount++;
				int specialId = Convert.ToInt32(specialRow["specialid"]);
				int mid = Convert.ToInt32(specialRow["methodid"]);
				double subFee = Convert.ToDouble(specialRow["subfee"]);
				int itemCount = Convert.ToInt32(specialRow["item"]);
				string specialName = "";
				CNN.getspecialname(specialId, ref specialName, isEnglish);
				string priceText;
				if (subFee * (double)itemCount > 0.0)
				{
					priceText = Globals.StringFormat(subFee * (double)itemCount, "0.00");
				}
				else
				{
					priceText = string.Empty;
				}
				string rightstr = "   ";
				if (itemCount > 1)
				{
					rightstr = string.Concat(new string[]
					{
						"   ",
						CNN.getSpecialMethod(mid, LabelPrintLang),
						" ",
						itemCount.ToString().Trim(),
						" ",
						specialName
					});
				}
				else
				{
					rightstr = "   " + CNN.getSpecialMethod(mid, LabelPrintLang) + " " + specialName;
				}
				// EPL2 "A" fields: x, y, rotation, font, horizontal and vertical multipliers, N
				// for normal (not reverse) print, then the quoted text.
				eplLines = string.Concat(new string[]
				{
					eplLines,
					"A60,",
					(30 + (lineCount + curri) * 30).ToString(),
					",0,4,1,1,N,\"",
					rightstr,
					"\"",
					Environment.NewLine
				});
			}
			inum = lineCount;
			return eplLines;
		}

		/// <summary>
		/// EPL labels for non-combo dishes, one per unit. Each starts with setup commands and N to
		/// clear the image buffer. It places "# id" at (30,0), "(j/quantity)" at (120,0), the name
		/// at (20,30) and options from y 60, then ends with P1 to print one label.
		/// </summary>
		private void printLabel(int pOrderId)
		{
			MyDBC myDBC = new MyDBC();
			string sql = "SELECT  o.*, od.*, sm.* FROM  orders o,  orderdetails  od ,submenu sm where o.orderid = od.orderid and sm.submenuid = od.dishid and o.orderid =" + pOrderId.ToString() + " and isComboDish = 0 order by od.indexs;";
			myDBC.TableFill(myDBC.Mysqlconn, sql, ref this.Labledatatable);
			myDBC.Mysqlconn.Close();
			myDBC.Mysqlconn.Dispose();
			myDBC = null;
			string dishname = "";
			int optionLines = 0;
			for (int i = 0; i < this.Labledatatable.Rows.Count; i++)
			{
				int quantity = Convert.ToInt32(this.Labledatatable.Rows[i]["quantity"]);
				for (int j = 1; j <= quantity; j++)
				{
					CNN.getDishName(this.Labledatatable.Rows[i]["SubMenuID"].ToString(), true, ref dishname);
					string eplText = "EPL2" + Environment.NewLine + "ZB" + Environment.NewLine + CNN.config("LabelEPLQComm") + Environment.NewLine + "OP" + Environment.NewLine + "OFf" + Environment.NewLine;
					eplText = eplText + "N" + Environment.NewLine;
					eplText = string.Concat(new string[]
					{
						eplText,
						"A30,0,0,4,1,1,N,\"# ",
						this.Labledatatable.Rows[i]["TodaysID"].ToString(),
						"\"",
						Environment.NewLine
					});
					eplText = string.Concat(new string[]
					{
						eplText,
						"A120,0,0,4,1,1,N,\"(",
						j.ToString(),
						"/",
						quantity.ToString(),
						")\"",
						Environment.NewLine
					});
					eplText = string.Concat(new string[]
					{
						eplText,
						"A20,30,0,4,1,1,N,\"",
						dishname,
						"\"",
						Environment.NewLine
					});
					eplText += this.printLabel_SP(0, this.Labledatatable.Rows[i]["indexs"].ToString(), ref optionLines, 0);
					eplText = eplText + "P1" + Environment.NewLine;
					// IPAddress.Parse throws when the port setting is not an address, which routes
					// to the serial path. Any exception from tcpPrint also lands in the catch, so
					// the same text is then tried through LabelEachPrint.
					try
					{
						IPAddress.Parse(CNN.config("LabelPrinterPort"));
						this.tcpPrint(eplText);
					}
					catch
					{
						this.LabelEachPrint(eplText);
					}
				}
			}
		}

		/// <summary>
		/// Combo labels for EPL. Sub-item y positions add up the sub-items before them
		/// (subItemNumber - 1) and the option lines already written (optionLinesSoFar). Example: the
		/// first sub-item goes at y 30; if it had 2 options, the next one goes at 30 + (1 + 2)*30 = 120.
		/// </summary>
		private void printLabel2(int pOrderId)
		{
			MyDBC myDBC = new MyDBC();
			string sql = "SELECT  o.*, od.*, sm.* FROM  orders o,  orderdetails  od ,submenu sm where o.orderid = od.orderid and sm.submenuid = od.dishid and o.orderid =" + pOrderId.ToString() + " and isComboDish = 1 order by od.indexs;";
			myDBC.TableFill(myDBC.Mysqlconn, sql, ref this.Labledatatable);
			myDBC.Mysqlconn.Close();
			myDBC.Mysqlconn.Dispose();
			myDBC = null;
			if (this.Labledatatable.Rows.Count > 0)
			{
				string dishname = "";
				string eplHeader = "EPL2" + Environment.NewLine + "ZB" + Environment.NewLine + CNN.config("LabelEPLQComm") + Environment.NewLine + "OP" + Environment.NewLine + "OFf" + Environment.NewLine;
				eplHeader = eplHeader + "N" + Environment.NewLine;
				eplHeader = string.Concat(new string[]
				{
					eplHeader,
					"A30,0,0,4,1,1,N,\"# ",
					this.Labledatatable.Rows[0]["TodaysID"].ToString(),
					"\"",
					Environment.NewLine
				});
				// eplHeader stays fixed, so each new combo label restarts from a copy of it.
				string eplLabel = eplHeader;
				int subItemNumber = 0;
				int optionLinesSoFar = 0;
				int optionCount = 0;
				for (int i = 0; i < this.Labledatatable.Rows.Count; i++)
				{
					subItemNumber++;
					// A new main dish first prints the previous combo and resets the counters. Its
					// name row sets subItemNumber to 1.
					if (i > 0 && !CNN.GetBoolean(this.Labledatatable.Rows[i]["isSubItem"]))
					{
						subItemNumber = 1;
						optionCount = 0;
						optionLinesSoFar = 0;
						eplLabel = eplLabel + "P1" + Environment.NewLine;
						try
						{
							IPAddress.Parse(CNN.config("LabelPrinterPort"));
							this.tcpPrint(eplLabel);
						}
						catch
						{
							this.LabelEachPrint(eplLabel);
						}
						eplLabel = eplHeader;
					}
					CNN.getDishName(this.Labledatatable.Rows[i]["SubMenuID"].ToString(), true, ref dishname);
					if (!CNN.GetBoolean(this.Labledatatable.Rows[i]["isSubItem"]))
					{
						eplLabel = string.Concat(new string[]
						{
							eplLabel,
							"A20,30,0,4,1,1,N,\"",
							dishname,
							"\"",
							Environment.NewLine
						});
					}
					else
					{
						// Traced: main dish at y 30; first sub-item has subItemNumber 2, so y = 30
						// + (1 + 0) * 30 = 60, and its options start at 30 + (1 + 1) * 30 = 90. If
						// it had 2 options, the next sub-item goes at 30 + (2 + 2) * 30 = 150.
						eplLabel = string.Concat(new string[]
						{
							eplLabel,
							"A40,",
							(30 + (subItemNumber - 1 + optionLinesSoFar) * 30).ToString(),
							",0,4,1,1,N,\"",
							dishname,
							"\"",
							Environment.NewLine
						});
						eplLabel += this.printLabel_SP(0, this.Labledatatable.Rows[i]["indexs"].ToString(), ref optionCount, subItemNumber - 1 + optionLinesSoFar);
						optionLinesSoFar += optionCount;
					}
					if (i == this.Labledatatable.Rows.Count - 1)
					{
						eplLabel = eplLabel + "P1" + Environment.NewLine;
						try
						{
							IPAddress.Parse(CNN.config("LabelPrinterPort"));
							this.tcpPrint(eplLabel);
						}
						catch
						{
							this.LabelEachPrint(eplLabel);
						}
					}
				}
				
			}
			
		}

		/// <summary>
		/// Uses ASCII encoding, so characters outside ASCII reach the printer as "?".
		/// </summary>
		public byte[] Str2Byte(string str)
		{
			return Encoding.GetEncoding("ascii").GetBytes(str);
		}

		/// <summary>
		/// Sends raw label text through ComHandler to the port named in LabelPrinterPort. An empty
		/// setting sends nothing. Any failure opening or writing shows a message box instead of
		/// throwing.
		/// </summary>
		private void LabelEachPrint(string LabelString)
		{
			if (CNN.config("LabelPrinterPort") == string.Empty)
			{
				return;
			}
			ComHandler comHandler = new ComHandler();
			try
			{
				comHandler.Port = CNN.config("LabelPrinterPort");
				comHandler.Open(true);
				comHandler.Flush();
				comHandler.Write(LabelString);
				comHandler.Flush();
				comHandler.Close();
			}
			catch
			{
				MessageBox.Show("Error in Open Label Printer Port :" + CNN.config("LabelPrinterPort"));
			}
		}

		/// <summary>
		/// Returns true only when the bytes were sent on port 9100 of the configured address. A
		/// connect or send failure is rethrown wrapped with a fixed message and the original as
		/// inner exception. The finally block closes the socket and client in every case.
		/// </summary>
		private bool tcpPrint(string cmd)
		{
			if (CNN.config("LabelPrinterPort") == string.Empty)
			{
				return false;
			}
			byte[] bytes = this.Str2Byte(cmd);
			bool result = false;
			string ipString = CNN.config("LabelPrinterPort");
			int port = 9100;
			TcpClient tcpClient = new TcpClient();
			try
			{
				tcpClient.Connect(IPAddress.Parse(ipString), port);
				// Set after Connect, so these timeouts apply only to the send that follows.
				tcpClient.SendTimeout = 1000;
				tcpClient.ReceiveTimeout = 1000;
				if (tcpClient.Connected)
				{
					tcpClient.Client.Send(bytes);
					result = true;
				}
			}
			catch (Exception innerException)
			{
				throw new Exception("打印失败，请检查打印机或网络设置。", innerException);
			}
			finally
			{
				if (tcpClient != null)
				{
					if (tcpClient.Client != null)
					{
						tcpClient.Client.Close();
						tcpClient.Client = null;
					}
					tcpClient.Close();
					tcpClient = null;
				}
			}
			return result;
		}

		/// <summary>
		/// Saves only an edited order that exists or has rows. If SaveOrder fails, a notice shows
		/// and the form keeps the current order. Otherwise, including when nothing was edited, it
		/// moves on to NewOrder.
		/// </summary>
		private void btSaveOrder_Click(object sender, EventArgs e)
		{
			this.MultiSelect = false;
			if (this.EditSuatu && (this.OrderID != -1 || this.OrderDetailDataTable.Rows.Count > 0) && !this.SaveOrder(false, 0))
			{
				frmShowMess frmShowMess = new frmShowMess("Order NOT Save, No Change.", 5);
				frmShowMess.ShowDialog();
				frmShowMess.Dispose();
				return;
			}
			this.NewOrder();
		}

		private void Spdelclick(object sender, EventArgs e)
		{
			Button button = (Button)sender;
			// The button Tag has the form "dishIndex_specialId", e.g. "3_12" for special 12 on
			// dish 3. A missing separator, or one in the first position, does nothing.
			string tagText = button.Tag.ToString().Trim();
			int separatorIndex = tagText.IndexOf("_");
			if (separatorIndex > 0)
			{
				string dishIndex = tagText.Substring(0, separatorIndex);
				string specialId = tagText.Substring(separatorIndex + 1);
				string filterExpression = "specialid=" + specialId + " and DishIDindex=" + dishIndex;
				DataRow[] specialRows = this.SpecialDetailTable.Select(filterExpression);
				if (specialRows.Length > 0)
				{
					// Removes only the last matching option row, then recomputes fees for the
					// dishes last stored in dishindexlist.
					specialRows[specialRows.Length - 1].Delete();
					this.SpecialDetailTable.AcceptChanges();
					double dishFee = 0.0;
					double totalFee = 0.0;
					foreach (int index in this.dishindexlist)
					{
						dishFee = 0.0;
						this.RecaculateFee(index, ref dishFee);
						totalFee += dishFee;
					}
					this.ShowList();
				}
			}
		}
		/// <summary>
		/// These four handlers forward the click unchanged: this one to lblDelievery_Click, the
		/// others to lblTipDel_Click, lblDiscountNew_Click and lblTax_Click.
		/// </summary>
		private void ltdcharge_Click(object sender, EventArgs e)
		{
			lblDelievery_Click(sender, e);
		}

		private void ltTip_Click(object sender, EventArgs e)
		{
			lblTipDel_Click(sender, e);
		}

		private void ltDisc_Click(object sender, EventArgs e)
		{
			lblDiscountNew_Click(sender, e);
		}

		private void ltTax_Click(object sender, EventArgs e)
		{
			lblTax_Click(sender, e);
		}
	}
}

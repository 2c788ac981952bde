/*
 * Builds the quick-order form's paged order list and its section selector. refreshPnlist reads
 * OrderDetailDataTable sorted by indexs. It first walks the row heights (from getSPNum or
 * getSPLine, depending on MenuListStyle) to find the row that starts the page holding
 * iPnlistItemIndex2Show. It then rebuilds Pnlist with a name, qty and price button group for each
 * row and pads the rest with addBlankButtons. ShowSection labels the section radio buttons from
 * CNN.roomdatatable and stores each room id in Tag; a click goes through rdA_CheckedChanged_1 to
 * SetSection, which shows that section's categories.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Net.Sockets;
using Microsoft.Win32;
using MySql.Data.MySqlClient;
using System.Data.SQLite;
using System.Management;
using System.Data;
using System.Data.Odbc;
using System.Net.NetworkInformation;
using Control = System.Windows.Forms.Control;
using POSLink;
using Gecko;
using System.Data.SqlClient;
using System.Linq;
using ThoughtWorks.QRCode.Codec;
namespace NorraRo
{
	public partial class frmCustQuickOrder : System.Windows.Forms.Form
	{	
		private void refreshPnlist()
		{
			// Returns without touching the panel while the form is hidden or being torn down, so
			// the existing buttons stay as they were.
			if (this.IsDisposed || this.Disposing || !this.Visible) return;
			int i;
			string dishname = "", DishDesc;
			string specialname;
			bool blnAddss = false, blnSubss = false;

			DataView dv = OrderDetailDataTable.DefaultView;

			// Both passes below walk dv by position, so this sort makes view position follow the
			// order-line index.
			dv.Sort = "indexs";

			int  RowsNum = dv.Count;
			int yloc,startdish=0,bttemp;
			Label lb,lbqty,lbprice;

			// The first pass lays rows out on paper only, to find startdish. With HeightTitle 30,
			// iButtonHeight 50, no modifiers and a 300 high PnListbk, rows 0 to 4 end at 280. Row
			// 5 reaches 330, so it becomes startdish and yloc restarts at 80.
			yloc = HeightTitle;
			bttemp = 0;
			for (i = 0; i < RowsNum; i++)
			{
				yloc += iButtonHeight;
				if (CNN.intConfig("MenuListStyle") == 0)
				{
					// In style 0 a row with n modifiers is taller by (n-1)*(iSpButtonHeight-1).
					// This counts every modifier, without the MoreSPecialItemsShowAlone cap used
					// in the second pass.
					bttemp = getSPNum(i + 1);
					if (bttemp > 1) yloc += (bttemp - 1) * (iSpButtonHeight - 1);
				}
				else
				{
					bttemp = getSPLine(i + 1, dv[i]);
					if (bttemp > 1) yloc += (bttemp - 1) * (iSpButtonHeight - 1);
				}

				// An overflowing row opens a new page, and the running height restarts at that
				// row's base height. bnUp is only ever enabled here, never disabled.
				if (yloc > PnListbk.Height)
				{
					startdish = i;
					yloc = iButtonHeight + HeightTitle;
					bnUp.Enabled = true;
				}
				else if (i >= iPnlistItemIndex2Show)
				{
					// Stops at the target row if it fits. With iPnlistItemIndex2Show 3 in the
					// example above, the loop ends at i=3 and startdish stays 0.
					break;
				}
			}
			int CurrPage = 0;
			int locatex = 0;
			Pnlist.Width = 0;
			// Disposing a control takes it out of Pnlist.Controls, so the loop runs from the end
			// to keep the remaining indices valid.
			for (int k = Pnlist.Controls.Count - 1; k >= 0; k--)
				Pnlist.Controls[k].Dispose();
			Pnlist.Controls.Clear();
			Button bt, bqty, bprice;
            // Only the three-column layout (style 0) gets the Menu/Qty/Price title row; style 1
            // starts directly under HeightTitle.
            if (CNN.intConfig("MenuListStyle") == 0)
            {

                lb = new Label();
                lb.BackColor = color2;
                Common.Globals.SetMyLabel(lb, "Title", CNN.funcLang("Menu"), 1, 0, iButtonWidth, HeightTitle, 79, FlatStyle.Flat, OrderMenuFont);
                lb.TextAlign = ContentAlignment.MiddleCenter;
                Pnlist.Controls.Add(lb);

                lbqty = new Label();
                lbqty.BackColor = color2;
                Common.Globals.SetMyLabel(lbqty, "Qty", CNN.funcLang("Qty"), iButtonWidth, 0, WidthQty, HeightTitle, 79, FlatStyle.Flat, OrderMenuFont);
                lbqty.TextAlign = ContentAlignment.MiddleCenter;
                Pnlist.Controls.Add(lbqty);

                lbprice = new Label();
                lbprice.BackColor = color2;
                Common.Globals.SetMyLabel(lbprice, "Price", CNN.funcLang("Price"), iButtonWidth + WidthQty, 0, WidthPrice, HeightTitle, 79, FlatStyle.Flat, OrderMenuFont);
                lbprice.TextAlign = ContentAlignment.MiddleCenter;
                Pnlist.Controls.Add(lbprice);
            }

			string itemname = "";
			string itemname2 = "";
			string itemnameWithPrice="";
			int lenofsp;

			string SPstring;
			int Special;
			
			string DishPrice;
			string quantity;
			double subitem;
			double dbQty;

			yloc = HeightTitle;
			// LocateY is the y of the next button placed. addBlankButtons reads it afterwards to
			// pad the page.
			LocateY = HeightTitle;

			CurrPageButtonNum = 0;

			int sublen;
			// The second pass builds controls from startdish until a row no longer fits. If
			// getDishName fails, the row is deleted from the view, and i and RowsNum are
			// decremented so the row that moves into slot i is handled next.
			for (i = startdish; i < RowsNum; i++)
			{
				SPstring = string.Empty;
				itemnameWithPrice = string.Empty;
				lenofsp = 0;
				
				itemname2 = string.Empty;
				
				DataRowView orow = dv[i];

				string dishid = orow["DishID"].ToString();
				bool finished = CNN.GetBoolean(orow["finished"]);
				bool deleted = CNN.GetBoolean(orow["deleted"]);
				bool freedish = CNN.GetBoolean(orow["freedish"]);

				int dishindex = System.Convert.ToInt32(orow["indexs"]);
				dbQty = System.Convert.ToDouble(orow["quantity"]);

				DishDesc = CNN.get_DishDesc(dishid);
				if (CNN.getDishName(dishid,ref dishname,ref blnAddss,ref blnSubss))
				{

					// Modifier rows are matched on this line's indexs value and kept in addid
					// order.
					DataRow[] ds = SpecialDetailTable.Select("DishIDindex=" + dishindex, "addid");

					if(dishname.Length > 1)
					{
						// Drops a two-character ":x" suffix, so "Soup:A" shows as "Soup".
						if (dishname.Substring(dishname.Length-2, 1) == ":") dishname = dishname.Substring(0, dishname.Length-2);
					}

					subitem = 0;

					sublen = ds.Length;
					var maxSpecialShow=CNN.intConfig("MoreSPecialItemsShowAlone");
					if (CNN.intConfig("MenuListStyle") == 0)
					{
						// In style 0 at most maxSpecialShow modifiers are rendered, and never
						// fewer than 2 even if the setting is 0 or 1.
						if (maxSpecialShow < 2) maxSpecialShow = 2;
						if (sublen > maxSpecialShow) sublen = maxSpecialShow;
					}

					for (int j = 0; j < sublen; j++)
					{
						Special = System.Convert.ToInt32(ds[j]["specialid"]);
						specialname = "";
						CNN.getspecialname(Special, ref specialname, CNN.enLang);

						int methodid = System.Convert.ToInt32(ds[j]["methodid"]);
						itemname = "";
						itemname2 = "";
						// subitem is the running modifier total, subfee times item count. For
						// example, subfee 0.5 with item 3 adds 1.5.
						subitem += System.Convert.ToDouble(ds[j]["subfee"]) * System.Convert.ToDouble(ds[j]["item"]);
						var lenpref = CNN.getSpecialMethod(methodid).Trim().Length;
						// Because subitem is cumulative, once any priced modifier has been seen,
						// every later name is cut to 13 minus the method length instead of 17.
						if (subitem > 0)
						{
                            if (CNN.intConfig("MenuListStyle") == 0) specialname = CNN.MiniDishName(specialname, 13 - lenpref);
						}
						else
						{
                            if (CNN.intConfig("MenuListStyle") == 0) specialname = CNN.MiniDishName(specialname, 17 - lenpref);
						}
						string subfee = "";
						// Fees of 0.01 or less are left off the text.
						if ( System.Convert.ToDouble(ds[j]["subfee"]) >0.01)
						{
							subfee = Common.Globals.rdm(System.Convert.ToDouble(ds[j]["subfee"])).Trim();
						}
						// A single modifier reads "method name fee". A count above one reads
						// "method nX name fee", for example "method 2X name".
						if (System.Convert.ToInt32(ds[j]["item"])==1)
						{
							itemname =  CNN.getSpecialMethod(methodid).Trim()
								     + " " + specialname.Trim() + subfee;
							if (CNN.intConfig("MenuListStyle") == 0)
							{
								// Style 0 puts each modifier on its own line, wrapped to the name
								// column width by showMenuStr.
								SPstring += Common.Globals.CRLF +
                                CNN.showMenuStr(CNN.getSpecialMethod(methodid).Trim()
                                             + " " + specialname.Trim() + subfee, OrderMenuFont, iButtonWidth);

							}
							else
							{	
								// Style 1 joins modifiers with spaces into one string;
								// showMenuSecondLine wraps it later.
								SPstring = SPstring + " " + CNN.getSpecialMethod(methodid).Trim() + " " + specialname.Trim() + subfee;
							}
						}
						else
						{
							itemname2 =  CNN.getSpecialMethod(methodid).Trim() + " "
									   + System.Convert.ToString(ds[j]["item"]) + "X " + specialname.Trim() + subfee;
							if (CNN.intConfig("MenuListStyle") == 0)
							{
								SPstring +=  Common.Globals.CRLF + 
									CNN.showMenuStr(CNN.getSpecialMethod(methodid).Trim() + " " + System.Convert.ToString(ds[j]["item"]) + "X " + specialname.Trim() + subfee, OrderMenuFont, iButtonWidth);
							}
							else
							{
								SPstring = SPstring + " " + CNN.getSpecialMethod(methodid).Trim() + " " 
									+ System.Convert.ToString(ds[j]["item"]) + "X " + specialname.Trim() + subfee;
							}
						}

						itemnameWithPrice += Common.Globals.CRLF +
											 CNN.showMenuStr(
                                             CNN.getSpecialMethod(methodid).Trim()
                                             + " " + specialname.Trim() + subfee, OrderMenuFont, iButtonWidth);
					}
					bt = new Button();
					bqty = new Button();
					bprice = new Button();
					// Description text under the dish: the SpecialTextForOrder prefix followed by
					// the modifier text.
					string onebtExDesc = CNN.config("SpecialTextForOrder") + SPstring;
					string SPstringWithPrice;
					SPstringWithPrice = itemnameWithPrice;	

					// DishPrice is the price column text and quantity the line total text. Free
					// and void lines show a word in both.
					if (freedish)
					{
						DishPrice =  "FREE";
						quantity = DishPrice;
					}
					else if (deleted)
					{
						DishPrice = "VOID";
						quantity = DishPrice;
					}
					else
					{
						// Dish id 999999 shows its dishprice alone, with no fee lookup or fill.
						if (dishid == "999999")
						{
							DishPrice =  Common.Globals.rdm(System.Convert.ToDouble(orow["dishprice"]));
							quantity = DishPrice;
						}
						else
						{
							// A missing fee is filled in from the modifier total and written back
							// to the table. AcceptChanges makes it stay as unchanged data.
							if (ds.Length > 0 && System.Convert.ToDouble(orow["fee"])  < 0.01)
							{
								orow["fee"] = subitem;
								// AcceptChanges is table-wide, so it also commits any other
								// pending edits, including rows deleted earlier in this loop.
								OrderDetailDataTable.AcceptChanges();
							}
							if (System.Convert.ToDouble(orow["fee"]) < 0.01)
							{
								DishPrice =  Common.Globals.rdm(System.Convert.ToDouble(orow["dishprice"])).Trim();
							}
							else
							{
								// By default the unit price includes the fee. With SqecialQtyAlone
								// it shows dishprice alone.
								DishPrice = Common.Globals.rdm(System.Convert.ToDouble(orow["dishprice"]) + System.Convert.ToDouble(orow["fee"])).Trim();
								if (CNN.boolConfig("SqecialQtyAlone")) DishPrice = Common.Globals.rdm(System.Convert.ToDouble(orow["dishprice"])).Trim();
								if (CNN.intConfig("MenuListStyle") == 1)
								{
									// Style 1 shows the two parts as "price+fee". When quantity is
									// above 1 and SqecialQtyAlone is off, SpecialFeeShowSum
									// chooses between parentheses around the pair and a fee
									// multiplied by quantity.
									DishPrice = Common.Globals.rdm(System.Convert.ToDouble(orow["dishprice"])).Trim() + "+" 
										      + Common.Globals.rdm(System.Convert.ToDouble(orow["fee"])).Trim();
									if (dbQty > 1)
									{
										if (!CNN.boolConfig("SqecialQtyAlone"))
										{
											if (!CNN.boolConfig("SpecialFeeShowSum"))
											{
												DishPrice = "(" + DishPrice + ")";
											}
											else
											{
												// For example, price 5, fee 1.5 and qty 2 give
												// rdm(5) + "+" + rdm(3).
												DishPrice = 
													Common.Globals.rdm(System.Convert.ToDouble(orow["dishprice"])).Trim() + "+" 
												  + Common.Globals.rdm(System.Convert.ToDouble(orow["fee"]) * dbQty).Trim();
											}
										}
									}

								}

								
							}
							// The total is qty*(price+fee); 5, 1.5 and qty 2 give 13. With
							// SqecialQtyAlone the fee counts once: 10 + 1.5 = 11.5.
							quantity = Common.Globals.rdm(dbQty*System.Convert.ToDouble(orow["dishprice"]) +
													   dbQty*System.Convert.ToDouble(orow["fee"])).Trim();
							if (CNN.boolConfig("SqecialQtyAlone")) quantity = Common.Globals.rdm(dbQty*System.Convert.ToDouble(orow["dishprice"])
								+ System.Convert.ToDouble(orow["fee"])).Trim();
						}
					}

					string splitID = orow["SplitID"].ToString().Trim();
					// Blank split ids become "0" so the ToInt32 calls below get a number.
					if (splitID == "") splitID = "0";

					// Background checks run in order: clicked, then void and finished, then
					// finished, then unprinted split lines, then scheduled print.
					if (System.Convert.ToBoolean(orow["clicked"]))
					{
						if (IsSubStitute)
						{
							bt.BackColor = SubStituteColor;
							bqty.BackColor = SubStituteColor;
							bprice.BackColor = SubStituteColor;
						}
						else
						{
							bt.BackColor = selectedcolor;
							bqty.BackColor = selectedcolor;
							bprice.BackColor = selectedcolor;
						}

						DateTime thistime;
						thistime = MainLib.GetServerDateTime();
						if (!orow["printtime"].Equals(System.DBNull.Value))
						{
							// A clicked line with a print time shows the schedule in place of the
							// modifier text.
							onebtExDesc = "Printer Schedule: "+orow["printtime"].ToString();
							SPstringWithPrice = onebtExDesc;
						}
					}
					else if (deleted && finished)
					{
						bt.BackColor = color1;
						bqty.BackColor = color1;
						bprice.BackColor = color1;
					}
					else if (finished)
					{
						bt.BackColor = finishedcolor;
						bqty.BackColor = finishedcolor;
						bprice.BackColor = finishedcolor;
					}
					else if (orow["printtime"].Equals(System.DBNull.Value))
					{
						// Unprinted lines of a positive split are tinted by parity: odd is
						// LightPink and even is LightYellow. Split 0 keeps color2.
						if ((System.Convert.ToInt32(splitID) % 2 == 1) && (System.Convert.ToInt32(splitID) >0))
						{
							bt.BackColor = System.Drawing.Color.LightPink;
							bqty.BackColor = System.Drawing.Color.LightPink;
							bprice.BackColor = System.Drawing.Color.LightPink;
						}
						else if ((System.Convert.ToInt32(splitID) % 2 == 0) && (System.Convert.ToInt32(splitID) >0))
						{
							bt.BackColor = System.Drawing.Color.LightYellow;
							bqty.BackColor = System.Drawing.Color.LightYellow;
							bprice.BackColor = System.Drawing.Color.LightYellow;
						}
						else
						{
							bt.BackColor = color2;
							bqty.BackColor = color2;
							bprice.BackColor = color2;
						}
					}
					else 
					{
						bt.BackColor = color2;
						bqty.BackColor = color2;
						bprice.BackColor = color2;
						DateTime thistime;
						thistime = MainLib.GetServerDateTime();
						// printcolor marks lines whose scheduled print time is still later than
						// the server clock.
						if (!orow["printtime"].Equals(System.DBNull.Value) && System.Convert.ToDateTime(orow["printtime"]).CompareTo(thistime)  > 0)
						{
							bt.BackColor = printcolor;
							bqty.BackColor = printcolor;
							bprice.BackColor = printcolor;
							onebtExDesc = CNN.config("SpecialTextForOrder") + SPstring;
							SPstringWithPrice = itemnameWithPrice;
						}
					}
					// Text color follows split parity for every line: odd splits blue, even splits
					// red.
					if ((System.Convert.ToInt32(splitID) % 2 == 1) && (System.Convert.ToInt32(splitID) >0))
					{
						bt.ForeColor = System.Drawing.Color.Blue;
						bqty.ForeColor = System.Drawing.Color.Blue;
						bprice.ForeColor = System.Drawing.Color.Blue;
					}
					else if ((System.Convert.ToInt32(splitID) % 2 == 0) && (System.Convert.ToInt32(splitID) >0))
					{
						bt.ForeColor = System.Drawing.Color.Red;
						bqty.ForeColor = System.Drawing.Color.Red;
						bprice.ForeColor = System.Drawing.Color.Red;
					}
					double discount = System.Convert.ToDouble(orow["discount"]);
					string DiscPrice="";
					int lenline2 = 0;
					locatex = 0;

					if (dishid == "999999")
					{
						// Lines with dish id 999999 are labeled with "#", their indexs value and
						// the price, not a dish name.
						itemname = "#" + System.Convert.ToInt32(orow["indexs"]).ToString() + "" + 1.ToString() + "    " + DishPrice;
					}
					else 
					{
                        if (CNN.intConfig("MenuListStyle") == 0)
                        {
                            itemname = CNN.showMenuStr(dishname + DiscPrice + DishDesc, OrderMenuFont, iButtonWidth);
                        }
                        else
                        {
                            // Style 1 puts quantity, description, price and name on one line,
                            // wrapped across the full row width.
                            itemname = Common.Globals.rdstr(dbQty.ToString(), 5).Trim()
                            + DishDesc.Trim()
                            + "x " + DishPrice + " " + dishname.Trim() + DiscPrice.Trim();
                            itemname = CNN.showMenuLine(itemname, OrderMenuFont, iButtonWidth + WidthQty + WidthPrice);
                        }
					}

					// lenofsp counts modifiers for DishIDindex i+1, the view position, not the
					// row's indexs value used for ds above.
					lenofsp =  getSPNum(i + 1) + lenline2;
					if (CNN.intConfig("MenuListStyle") == 0)
					{

						itemname += Common.Globals.CRLF + onebtExDesc.Trim();
						// Marks a truncated modifier list when more rows exist than were rendered.
						if (sublen >= maxSpecialShow && ds.Length > maxSpecialShow)
						{
							itemname += "(More special  ...)";
						}
						// Extra height is (lenofsp-1)*(iSpButtonHeight-1), capped at
						// maxSpecialShow-1 lines. With iSpButtonHeight 20, 4 modifiers and a cap
						// of 3, 57 becomes 38.
						if (lenofsp > 1) locatex = (lenofsp - 1)* (iSpButtonHeight - 1);
						if (lenofsp > maxSpecialShow) locatex = (maxSpecialShow - 1)* (iSpButtonHeight - 1);
					}
                    if (CNN.intConfig("MenuListStyle") == 1)
                    {
                        int linenum = 1;
                        int crlfflag = 0;
                        // Notes whether the dish line itself already wrapped, so that wrap also
                        // gets extra height.
                        if (itemname.IndexOf(Common.Globals.CRLF) != -1) crlfflag = 1;

                        // showMenuSecondLine sets linenum by ref. Each line past the first adds
                        // iSpButtonHeight-1.
                        itemname += CNN.showMenuSecondLine(onebtExDesc, OrderMenuFont, ref linenum, iButtonWidth + WidthQty + WidthPrice);

                        if (linenum > 1)
                        {
                            locatex += (linenum - 1) * (iSpButtonHeight - 1);
                        }
                        if (linenum > 0 && crlfflag > 0)  locatex +=  iSpButtonHeight - 1;
                    }

					// need for price qty change
					Common.Globals.SetMyButton(bt, i.ToString(), itemname,
																			1, LocateY,
																			 iButtonWidth,
																			 iButtonHeight + locatex,
																			100 + i,
																			FlatStyle.Flat, OrderMenuFont); 
					bt.TextAlign = ContentAlignment.TopLeft;
					
					// Void lines show an empty quantity.
					string qtystr = dbQty.ToString();
					if (deleted) 
						qtystr ="";
					// Style 1 widens the name button across all three columns; the qty and price
					// buttons are built but never added.
					if (CNN.intConfig("MenuListStyle") == 1)
					{
						// 12/17/2010 change for qty and price in another line
						bt.Width = iButtonWidth + WidthQty + WidthPrice;
					}
					// Tab indices keep the groups distinct: 100+i for names, 5000+i for qty,
					// 6000+i for price.
					Common.Globals.SetMyButton(bqty,
							"Qty" + i.ToString(),
							qtystr,
							iButtonWidth,
							LocateY,
							WidthQty,
							iButtonHeight + locatex,
							5000 + i,
							FlatStyle.Flat, OrderMenuFont);
					bqty.TextAlign = ContentAlignment.TopCenter;

					// A discount shows as a second price line with a minus sign.
					if (discount > 0) 
					{
						DishPrice += "\r\n" + "-"+ Common.Globals.rdm(discount).Trim();
					}

					Common.Globals.SetMyButton(bprice,
						"Price" + i.ToString(),
						DishPrice,
						iButtonWidth + WidthQty,
						LocateY,
						WidthPrice,
						iButtonHeight + locatex,
						6000 + i,
						FlatStyle.Flat, OrderMenuFont);
					bprice.TextAlign = ContentAlignment.TopRight;

					LocateY = LocateY + ((iButtonHeight + locatex));

					yloc = yloc + ((iButtonHeight + locatex));
					// A row that would overflow is built but never added. The loop stops with i
					// below dv.Count, which enables bndn below.
					if (yloc > PnListbk.Height)
					{
						break;
					}
					else
					{

						if (CNN.intConfig("MenuListStyle") == 0)
						{
							Pnlist.Controls.Add(bqty);
							Pnlist.Controls.Add(bprice);
						}
						Pnlist.Controls.Add(bt);
						// In split mode "1" the list buttons are shown without click handlers.
						if (splitMode != "1")
						{
							bt.Click += new System.EventHandler(listbnclick);
							if (CNN.intConfig("MenuListStyle") == 0)
							{
								bqty.Click += new System.EventHandler(listbnclickQ);
							}
						}
						// CurrPage counts rows placed, and addBlankButtons uses it to number the
						// padding buttons after them.
						CurrPage++;
						CurrPageButtonNum = CurrPageButtonNum + 1;
					}
				}
				else 
				{ 	orow.Delete(); i--; RowsNum--;    }
			}
			addBlankButtons(CurrPage);

			// Down is enabled only when the second pass stopped before the last row.
			bndn.Enabled = ((i == dv.Count) ? false : true);
			double lbItemsVal = 0;
			// The item count sums quantity over every row in the view, not just this page.
			for (i = 0; i <= dv.Count - 1; i++)
			{
				lbItemsVal += System.Convert.ToDouble(dv[i]["quantity"]);
			}

			lbItems.Text = lbItemsVal.ToString();
			Pnlist.Width = PnListbk.Width;
		}
		private int getSPNum(int dishindexid)
		{
			DataRow[] ds;
			ds = SpecialDetailTable.Select("DishIDindex=" + dishindexid, "addid");
			return ds.Length;
		}
		// special line count
        private int getSPLine(int dishindexid, DataRowView orow)
        {
            // Rebuilds the style 1 text of a row, as refreshPnlist does, only to measure how many
            // lines it takes; the first pass uses the result for row height.
            string dishname = "";
            string dishid = orow["DishID"].ToString();
            CNN.getDishName(dishid, ref dishname);

            double dbQty = System.Convert.ToDouble(orow["quantity"]);

            string DishDesc = CNN.get_DishDesc(dishid);

            // price
            string DishPrice = Common.Globals.rdm(System.Convert.ToDouble(orow["dishprice"])).Trim()
                             + "+" + Common.Globals.rdm(System.Convert.ToDouble(orow["fee"])).Trim();
            string DiscPrice = "";
            // special
            DataRow[] ds = SpecialDetailTable.Select("DishIDindex=" + dishindexid, "addid");

            // add speical
            string SPstring = "";

            int Special;
            string specialname;
            string itemname;

            for (int j = 0; j < ds.Length; j++)
            {
                Special = System.Convert.ToInt32(ds[j]["specialid"]);
                specialname = "";
                CNN.getspecialname(Special, ref specialname, CNN.enLang);
                int methodid = System.Convert.ToInt32(ds[j]["methodid"]);
                itemname = "";
                string itemname2 = "";
                var lenpref = CNN.getSpecialMethod(methodid).Trim().Length;
                string subfee = "";
                if (System.Convert.ToDouble(ds[j]["subfee"]) > 0.01)
                {
                    subfee = Common.Globals.rdm(System.Convert.ToDouble(ds[j]["subfee"])).Trim();
                }
                if (System.Convert.ToInt32(ds[j]["item"]) == 1)
                {
                    itemname = CNN.getSpecialMethod(methodid).Trim()
                             + " " + specialname.Trim() + subfee;
                    SPstring = SPstring +  " " +
                              CNN.getSpecialMethod(methodid).Trim()
                             + " " + specialname.Trim() + subfee;
                }
                else
                {
                    itemname2 = CNN.getSpecialMethod(methodid).Trim() + " "
                               + System.Convert.ToString(ds[j]["item"]) + "X " + specialname.Trim() + subfee;
                    SPstring = SPstring + " " +
                        CNN.getSpecialMethod(methodid).Trim() + " " + System.Convert.ToString(ds[j]["item"]) + "X " + specialname.Trim() + subfee;
                }
            }

            SPstring = CNN.config("SpecialTextForOrder") + SPstring;

            // linenums starts at the modifier count, and showMenuSecondLine may change it by ref.
            int linenums = ds.Length;
            SPstring = CNN.showMenuSecondLine(SPstring, OrderMenuFont, ref linenums, iButtonWidth + WidthQty + WidthPrice);

            itemname = Common.Globals.rdstr(dbQty.ToString(), 5).Trim()
                            + DishDesc.Trim() + "x " + DishPrice + " " + dishname.Trim() + DiscPrice.Trim();
            itemname = CNN.showMenuLine(itemname, OrderMenuFont, iButtonWidth + WidthQty + WidthPrice);


            int crlfflag = 0;
            if (itemname.IndexOf(Common.Globals.CRLF) != -1) crlfflag = 1;
            // One more line is counted when the dish line wraps and the row has modifiers.
            if (crlfflag > 0 && ds.Length>0) linenums = linenums + 1;
            
            // The result is capped at 22 lines, so a row adds at most 21*(iSpButtonHeight-1) of
            // height.
            if (linenums > 22) linenums = 22;
            return linenums;
        }
		/// <summary>
		/// Add Blank Button for change Menu page
		/// </summary>
		/// <param name="current"></param>
		private void addBlankButtons(int current)
		{
			// Adds empty rows while a full row still fits below LocateY, so the page looks
			// complete. Names and tab indices continue from current, in the 2000, 3000 and 4000
			// ranges.
			while (LocateY + iButtonHeight < Pnlist.Height)
			{
				Button bt1, bt11, bt12;
				bt1 = new Button();
				bt11 = new Button();
				bt12 = new Button();
				bt1.BackColor = color2;
				bt11.BackColor = color2;
				bt12.BackColor = color2;			

				Common.Globals.SetMyButton(bt1, "BK" + current.ToString(), "\r\n", 1, LocateY, iButtonWidth,
					iButtonHeight,  2000 + current, FlatStyle.Flat, OrderMenuFont); 
				bt1.TextAlign = System.Drawing.ContentAlignment.TopLeft;


				Common.Globals.SetMyButton(bt11, "Qty" + current.ToString(), "", iButtonWidth, LocateY,
					WidthQty, iButtonHeight, 3000 + current, FlatStyle.Flat, OrderMenuFont); 

				bt11.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;

				Common.Globals.SetMyButton(bt12, "Price" + current.ToString(), "", iButtonWidth + WidthQty,
					LocateY, WidthPrice, iButtonHeight, 4000 + current, FlatStyle.Flat, OrderMenuFont); 
				bt12.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;

				current++;
				LocateY = LocateY + iButtonHeight;

				// In style 1 only the widened blank name button is added, matching the real rows.
				if (CNN.intConfig("MenuListStyle") == 1)
				{
					bt1.Width = iButtonWidth + WidthQty + WidthPrice;
				}
				Pnlist.Controls.Add(bt1);
				if (CNN.intConfig("MenuListStyle") == 0)
				{
					Pnlist.Controls.Add(bt11);
					Pnlist.Controls.Add(bt12);
				}
			}
		}

		/// <summary>
		/// When Language button pressed
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void BtLang_Click(object sender, System.EventArgs e)
		{
			// Change Language
			int catasection=CurrentCataID;
			// The category and its radio name are captured first, because ShowSection below resets
			// the section and category state.
			string oldrdid = CurrentCataRd.Name;
			CNN.enLang = !CNN.enLang;
			ButtonLangue();
			ShowList();
			ShowSection();
			if (catasection > 0)
			{
                // Indexing [0] needs a control with the saved name to exist after the rebuild.
                RadioButton cuckrd2 = (RadioButton)getControl(oldrdid)[0];
				cuckrd2.Checked = true;
			}
		}
		void ShowSection()
		{
			// Resets isFirstTime before rebuilding, as rdA_CheckedChanged_1 also does.
			isFirstTime = "";
			SectionRDClear();
			string usefield = "";
			usefield = CNN.enLang == true ? "enname" : "CnName";
			int rows = CNN.roomdatatable.Rows.Count;
			// Only as many sections as fit one button row, and no more than maxSection, get
			// buttons.
			if (rows > CNN.btColNum) rows = CNN.btColNum;
			if (rows > CNN.maxSection) rows = CNN.maxSection;
			sectionNum = rows;
			for(int i = 0; i < rows; i++)
			{
				string rdname;
				rdname = "Section" + i.ToString().Trim();

                System.Windows.Forms.Control[] ck = getControl(rdname);
				if (ck.Length > 0)
				{
					string roomname = CNN.roomdatatable.Rows[i][usefield].ToString();
					// A room with no name in the current language falls back to its enname.
					if (roomname.Trim() == "") roomname = CNN.roomdatatable.Rows[i]["enname"].ToString();

					ShowSectionBt(i, roomname, CNN.roomdatatable.Rows[i]["roomid"].ToString());
				}

			}

			// Category rows get whatever grid rows the section buttons do not use.
			CataRows = CNN.btRowNum - sectionRows;

			CataRD();
			// to eat in
			int useSectionId=0;
			// Order types 1 and 4 open the eat-in section; others open carryout. With one room or
			// fewer, section 1 is used.
			useSectionId = (OrderType == 1 | OrderType == 4) ? GlobalConstants.intSectionIdforEatin
				: GlobalConstants.intSectionIdforCarryout;
			if (rows <= 1 ) useSectionId = 1;
			// Without a section row no button is clicked, and section 1 is set directly.
			if (sectionRows < 1)
			{
                SetSection(1);
			}
			else
			{
				// Each id 1 to 6 clicks radio Section(id-1). The section then opened is that
				// radio's Tag room id, not useSectionId. Any other id selects nothing.
				switch (useSectionId)
				{
					case 1:
						rdA_CheckedChanged_1(getControl("Section0")[0], null);
						break;
					case 2:
						rdA_CheckedChanged_1(getControl("Section1")[0], null);
						break;
					case 3:
						rdA_CheckedChanged_1(getControl("Section2")[0], null);
						break;
					case 4: 
						rdA_CheckedChanged_1(getControl("Section3")[0], null);
						break;
					case 5: 
						rdA_CheckedChanged_1(getControl("Section4")[0], null);
						break;
					case 6: 
						rdA_CheckedChanged_1(getControl("Section5")[0], null);
						break;
				}
			}
		}
		/// <summary>
		/// show Section button
		/// </summary>
		/// <param name="num"></param>
		/// <param name="buttontext"></param>
		/// <param name="roomid"></param>
		public void ShowSectionBt(int num, string buttontext, string roomid)
		{
			Control[] ck;
			string rdname;
			rdname = "Section" + num.ToString().Trim();
			// The search covers nested controls as well. A missing radio is ignored.
			ck = Controls.Find(rdname, true);
			if (ck.Length > 0)
			{
				((RadioButton)ck[0]).Tag = roomid;
				SetSectionBT((RadioButton)ck[0], buttontext);
			}
		}
		// set section button 
		public void SetSectionBT(RadioButton rd,string buttontext)
		{
			rd.BackColor = sectionBgcolor;
			rd.ForeColor = sectioncolor;
			rd.Font = sectionFont;
			rd.Text = buttontext;
			// The handler is attached each time a radio is set up here.
			rd.Click += new EventHandler(rdA_CheckedChanged_1);
		}
		// click section
		private void rdA_CheckedChanged_1(object sender, System.EventArgs e)
		{
			int gotosection;
			// MultiSelect is turned off on each section change unless MenuMultiSelect is set.
			if (!CNN.boolConfig("MenuMultiSelect")) MultiSelect = false;
			// Radios with no text are unused slots, so clicks on them are ignored.
			if (((RadioButton)sender).Text == "") return;
			// deslect prev and  select cl
			gotosection = int.Parse(((RadioButton)sender).Tag.ToString());
			if (sectionRows < 1)
			{
				// single section so we not show button
			}
			else
			{
				// The first selection only highlights the clicked radio. Later ones also restore
				// the previous radio's color and style.
				if(PrevSectionRd == null) 
				{
					PrevSectionRd = (RadioButton)sender;
					((RadioButton)sender).BackColor = sectionCurrentColor;
					((RadioButton)sender).FlatStyle = FlatStyle.Flat;
				}
				else
				{
					PrevSectionRd.BackColor = sectionBgcolor;
					PrevSectionRd.FlatStyle = FlatStyle.Standard;
					((RadioButton)sender).BackColor = sectionCurrentColor;
					PrevSectionRd = (RadioButton)sender;
					((RadioButton)sender).FlatStyle = FlatStyle.Flat;
				}

			}

			isFirstTime = "";
			// Clears the submenu and resets isFirstTime before the new section's categories are
			// shown.
			ClearSubMenu();

			SetSection(gotosection);
		}
		/// <summary>
		/// set Section ID and show categoty
		/// </summary>
		/// <param name="section"></param>
		private void SetSection(int section)
		{
			// Every section change starts at the first category page.
			catpagenum = 1;
			sectionid = section;

			ShowMenuCategory(sectionid);
		}
		/// <summary>
		/// get Control
		/// </summary>
		/// <param name="controlname"></param>
		/// <returns>control with controlname</returns>
		private System.Windows.Forms.Control[] getControl(string controlname)
		{
            System.Windows.Forms.Control[] ck;
			// Searches all nested controls by name and returns an empty array when there is no
			// match; callers that index [0] need a match.
			ck = this.Controls.Find(controlname, true);
			return ck;
		}
	}
}

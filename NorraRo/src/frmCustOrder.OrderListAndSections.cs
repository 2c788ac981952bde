/*
 * Builds the order list as rows of buttons inside Pnlist, one row per order detail, and drives the
 * section radio buttons that choose which menu categories are shown. refreshPnlist sorts the
 * detail rows by "indexs" and first walks them to find the page start. It then renders rows from
 * there until the panel height runs out, and addBlankButtons pads the remaining space. LocateY and
 * CurrPageButtonNum carry the layout position and the button count from refreshPnlist into
 * addBlankButtons. ShowSection labels the section buttons from the room table and selects a
 * default one through the same click handler a user triggers, which ends in ShowMenuCategory;
 * BtLang_Click flips the language and rebuilds the list and the sections.
 */
namespace NorraRo {
	using System;
	using System.Drawing;
	using System.Data;
	using System.Windows.Forms;

	/// <summary>
	/// Summary description for frmCustOrder.
	/// </summary>
	public partial class frmCustOrder : System.Windows.Forms.Form {

		/// <summary>
		/// Redraws the whole order list from OrderDetailDataTable and SpecialDetailTable, with the
		/// text, price and colour of each row chosen by configuration and row state.
		/// </summary>
		private void refreshPnlist() {
			// Skips the redraw while the form is closing or hidden, since the panel controls may
			// be gone or not worth rebuilding.
			if (this.IsDisposed || this.Disposing || !this.Visible)
				return;

			int i, j;
			j = 0;

			System.Data.DataView dataView1 = OrderDetailDataTable.DefaultView;
			// Sorting the table's shared default view by "indexs" makes view position i follow the
			// order in which dishes were added; the height pass below relies on this when it asks
			// for dish index i+1.
			dataView1.Sort="indexs";
			int DetailCount =dataView1.Count;
	
				// Finds the first row of the page to show by adding up each row's height. When the
				// running height passes PnListbk.Height, a new page starts at that row and the up
				// button is enabled. Once the rows fit and the loop has reached
				// iPnlistItemIndex2Show, it stops, so the page holding that item is the one drawn.
				int locatey=HeightTitle;
				int firstindex=0;
				int i1=0;
				//计算 本次显示总数
				for (i=0;i<DetailCount ;i++)
				{
				
					locatey +=iButtonHeight;
					if (CNN.intConfig("MenuListStyle")==0)
					{
						// In the stacked style each extra after the first adds iSpButtonHeight-1
						// pixels, for example 3 extras with iSpButtonHeight 20 add 2*19=38.
						i1=getSPNum(i+1);
						if (i1>1) 
							locatey +=(i1-1)*(iSpButtonHeight-1);
					}
					else
					{
						// In the single-line style the extra height comes from the wrapped line
						// count that getSPLine predicts, not from the number of extras.
						i1= getSPLine(i+1,dataView1[i]);
						if (i1>1) 
							locatey +=(i1-1)*(iSpButtonHeight-1);
						


					}
					if (locatey > PnListbk.Height) 
					{
						firstindex=i;
						locatey =iButtonHeight+HeightTitle;
						bnUp.Enabled=true;
					}
					else
					{
						if ( i >= iPnlistItemIndex2Show ) 
						{
							break;
						}
						
					}
				
				}
				
				// The panel is shrunk to zero width while its old buttons are disposed and new
				// ones are added, then restored to PnListbk.Width at the end.
				Pnlist.Width=0;
				for (int k = Pnlist.Controls.Count - 1; k >= 0; k--)
					Pnlist.Controls[k].Dispose();
				Pnlist.Controls.Clear();

				// Only the stacked style has separate quantity and price columns, so only that
				// style gets the three column headers.
				if (CNN.intConfig("MenuListStyle")==0) 
				{
					
					System.Windows.Forms.Label lbTitle= new System.Windows.Forms.Label();
					lbTitle.BackColor =color2;
					Common.Globals.SetMyLabel (lbTitle,"Title",CNN.funcLang("Menu"),
						1,0,(int)iButtonWidth,HeightTitle,(int) EventControlIDRange.OrderCtrlPnlistTitle,
						FlatStyle.Flat,OrderMenuFont);
					lbTitle.TextAlign =System.Drawing.ContentAlignment.MiddleCenter;
					Pnlist.Controls.Add(lbTitle);

					System.Windows.Forms.Label lbQty= new System.Windows.Forms.Label();
					lbQty.BackColor =color2;
					Common.Globals.SetMyLabel (lbQty,"Qty",CNN.funcLang("Qty"),
						iButtonWidth,0,WidthQty,HeightTitle,(int) EventControlIDRange.OrderCtrlPnlistTitle,
						FlatStyle.Flat,OrderMenuFont);
					lbQty.TextAlign =System.Drawing.ContentAlignment.MiddleCenter;
					Pnlist.Controls.Add(lbQty);

					System.Windows.Forms.Label lbPrice= new System.Windows.Forms.Label();
					lbPrice.BackColor =color2;
					Common.Globals.SetMyLabel (lbPrice,"Price", CNN.funcLang("Price"),
						iButtonWidth+WidthQty,0,WidthPrice,HeightTitle,(int) EventControlIDRange.OrderCtrlPnlistTitle,
						FlatStyle.Flat,OrderMenuFont);
					lbPrice.TextAlign =System.Drawing.ContentAlignment.MiddleCenter;
					Pnlist.Controls.Add(lbPrice);
				}
				
				string menuname ="",showstring="";
				string showstring2="";
				int showindexid =0;
				string specialstring="";
				bool freedish=false;
				bool DishesGroup=false;
				bool bActForHappy=false;
				string DishDesc="";
				string DishPrice="";
				// locatey now counts the page's used height for the break test, while LocateY is
				// the top of the next button and is read later by addBlankButtons.
				locatey =HeightTitle;
				LocateY=HeightTitle;
				CurrPageButtonNum=0;
				for (i=firstindex;i<DetailCount ;i++)
				{
					i1=0;
					specialstring="";
					showstring2="";
					
					System.Data.DataRowView   onerow = dataView1[i];
					string DishID = onerow["DishID"].ToString();
					bool finished=CNN.GetBoolean(onerow["finished"]);
					bool deleted=CNN.GetBoolean(onerow["deleted"]);
					freedish =CNN.GetBoolean(onerow["freedish"]);
					showindexid =Convert.ToInt32(onerow["indexs"]);
					double quantity = Convert.ToDouble(onerow["quantity"]);
					DishDesc = CNN.get_DishDesc(DishID);
					

					// A dish that getDishName cannot resolve is not drawn; the else branch at the
					// end deletes its row from the view.
					if ( CNN.getDishName(DishID,ref menuname,ref DishesGroup,ref bActForHappy))
					{
						// Extras for the dish are the special detail rows whose DishIDindex equals
						// this row's "indexs", in the order they were added.
						DataRow[] DishDetailRows =SpecialDetailTable.Select ( "DishIDindex="+showindexid,  "addid" );

				
					
						// A name whose second-to-last character is a colon loses its last two
						// characters, for example "Soup:A" becomes "Soup".
						if (menuname.Length>1)
						{
							if (menuname.Substring(menuname.Length-2,1)==":")
								menuname =menuname.Substring(0,menuname.Length-2);
						}
					
						double specerialadd=0.0;

						int rowcountmin=DishDetailRows.Length;

						int iMoreSPecialItemsShowAlone= CNN.intConfig("MoreSPecialItemsShowAlone");

						
						if (CNN.intConfig("MenuListStyle")==0) 
						{
							// The stacked style shows at least two extras; more than the
							// configured count are cut off here and flagged later with "(More
							// special  ...)".
							if (iMoreSPecialItemsShowAlone<2) iMoreSPecialItemsShowAlone=2;
							if (rowcountmin >iMoreSPecialItemsShowAlone) 
								rowcountmin=iMoreSPecialItemsShowAlone;
						}

						for ( j = 0; j < rowcountmin ; j++ )
						{

						

							int specialid =Convert.ToInt32(DishDetailRows[j]["specialid"]);
							string str ="";
							
						
							CNN.getspecialname(specialid ,ref str,CNN.enLang);
							int methodid =Convert.ToInt32(DishDetailRows[j]["methodid"]);
							string outstr ="";
							string outstr2 ="";

							// Running extras fee is each extra's unit fee times its count, for
							// example 1.50 x 2 plus 0.50 x 1 gives 3.50.
							specerialadd +=Convert.ToDouble(DishDetailRows[j]["subfee"])*Convert.ToDouble(DishDetailRows[j]["item"]);
							int bcslength=CNN.getSpecialMethod(methodid).Trim().Length;
							// The extra's name is shortened to a budget of 13 characters minus the
							// method text length once any fee has built up, otherwise 17 minus it,
							// leaving room for the subtotal.
							if (specerialadd > 0.0)
							{
								if (CNN.intConfig("MenuListStyle")==0) 
									str =CNN.MiniDishName(str, 13-bcslength);
							}
							else
							{
								if (CNN.intConfig("MenuListStyle")==0) str =CNN.MiniDishName(str, 17-bcslength);
							}

						

							string subtotal="";
							// A per-extra fee is printed only when it is above 0.01, so free
							// extras show no amount.
							if (Convert.ToDouble(DishDetailRows[j]["subfee"])> 0.01)
							{
								subtotal = Common.Globals.rdm( Convert.ToDouble(DishDetailRows[j]["subfee"])).Trim();
							}
							
							// A single extra shows as "method name fee"; a count above one is
							// written as "method 2X name fee". The stacked style puts each extra
							// on its own wrapped line, while the single-line style joins them with
							// spaces.
							if (Convert.ToInt32(DishDetailRows[j]["item"]) == 1 )
							{
								outstr = ( CNN.getSpecialMethod(methodid)).Trim()+" "  + str.Trim()+subtotal;
								if (CNN.intConfig("MenuListStyle")==0) 
								{
									specialstring += "\r\n" + CNN.showMenuStr(CNN.getSpecialMethod(methodid).Trim()+" "+str.Trim()+subtotal,OrderMenuFont,iButtonWidth) ;
								}
								else
								{
									specialstring += " " + CNN.getSpecialMethod(methodid).Trim()+" "+str.Trim()+subtotal ;
								}

							}
							else 
							{	
								outstr2 = CNN.getSpecialMethod(methodid).Trim() +" " +Convert.ToString(DishDetailRows[j]["item"])+ "X "+str.Trim()+subtotal;

								if (CNN.intConfig("MenuListStyle")==0) 
								{
									specialstring += "\r\n" + CNN.showMenuStr(CNN.getSpecialMethod(methodid).Trim() +" "+Convert.ToString(DishDetailRows[j]["item"])+ "X "+str.Trim()+subtotal,OrderMenuFont,iButtonWidth) ;
								}
								else
								{
									specialstring += " " + CNN.getSpecialMethod(methodid).Trim() +" "+Convert.ToString(DishDetailRows[j]["item"])+ "X "+str.Trim()+subtotal ;
								}
					
							}

							showstring2 +="\r\n" +CNN.showMenuStr(CNN.getSpecialMethod(methodid).Trim()+" "+str.Trim()+subtotal,OrderMenuFont,iButtonWidth) ;
													
						}


						System.Windows.Forms.Button bt1 =new System.Windows.Forms.Button();
						System.Windows.Forms.Button btS =new System.Windows.Forms.Button();
						System.Windows.Forms.Button btP =new System.Windows.Forms.Button();

	
						string dishprice="";

						string temps= CNN.config("SpecialTextForOrder")+ specialstring ;
						string stemp =showstring2;


						string specialstring1 = menuname ;

						if (specialstring1.LastIndexOf(',') != -1)
							specialstring1 = specialstring1.Split(',')[1];


						// The price column is chosen in priority order: a free dish shows FREE,
						// then a voided dish shows VOID, then the open item "999999" shows its own
						// price, and otherwise the base price is combined with the extras fee.
						if (freedish) 
						{
							dishprice="FREE";
							showstring ="FREE";
						}
						else
						{
							if (deleted) 
							{
								dishprice="VOID";
								showstring ="VOID";
							}
							else
							{

								
								if (DishID =="999999")
								{
									dishprice = Common.Globals.rdm( Convert.ToDouble(onerow["dishprice"]));
									showstring =dishprice;
								}
								else
								{
									// A row with extras but no stored fee gets the summed extras
									// fee written back, both to the view row and to the table row
									// behind it. AcceptChanges marks every pending table change as
									// committed.
									if (DishDetailRows.Length>0 && Convert.ToDouble(onerow["fee"]) < 0.01 )
									{
										// The fee is written to the view row and to its underlying
										// DataRow, so the value is in the table that the later
										// reads and other code use.
										onerow["fee"] =specerialadd;
										onerow.Row["fee"] =specerialadd ;
											OrderDetailDataTable.AcceptChanges();
										
									}
									
									// With no extras fee only the base price is shown. In the
									// other styles the sum is shown, for example 10 + 2 gives 12,
									// unless SqecialQtyAlone keeps just the base price.
									if (Convert.ToDouble(onerow["fee"]) < 0.01 ) 
									{
										dishprice=   Common.Globals.rdm( Convert.ToDouble(  onerow["dishprice"])   ).Trim();
									}
									else
									{
										if (CNN.intConfig("MenuListStyle")!=1) 
										{
											dishprice= Common.Globals.rdm( Convert.ToDouble(  onerow["dishprice"]) + Convert.ToDouble(  onerow["fee"])  ).Trim() ;
											if (CNN.boolConfig("SqecialQtyAlone"))
												dishprice= Common.Globals.rdm( Convert.ToDouble(  onerow["dishprice"])   ).Trim();
										}
										else
										{
											// The single-line style prints "base+fee". For a
											// quantity above one the pair is wrapped in
											// parentheses, or, with SpecialFeeShowSum, the fee is
											// multiplied out, so base 10, fee 2 and qty 3 give 10
											// + "+" + 6.
											dishprice= Common.Globals.rdm( Convert.ToDouble(  onerow["dishprice"]) ).Trim() + "+"+
												Common.Globals.rdm( Convert.ToDouble(  onerow["fee"]) ).Trim();
											if (quantity > 1 )
											{
												if (!CNN.boolConfig("SqecialQtyAlone")) 
												{
													
													if (!CNN.boolConfig("SpecialFeeShowSum"))
													{

														dishprice= "("+  dishprice +")";
													}
													else
													{
														dishprice= Common.Globals.rdm( Convert.ToDouble(  onerow["dishprice"])   ).Trim() + "+"+
															Common.Globals.rdm( Convert.ToDouble(  onerow["fee"]) *quantity).Trim();

													}
												}
											}
										}
									}

									
									showstring =  Common.Globals.rdm( quantity*Convert.ToDouble(  onerow["dishprice"]) + quantity*Convert.ToDouble(  onerow["fee"]) ).Trim();
									if (CNN.boolConfig("SqecialQtyAlone"))
										showstring =  Common.Globals.rdm( quantity*Convert.ToDouble(  onerow["dishprice"]) +  Convert.ToDouble(  onerow["fee"]) ).Trim();
									
								}
							}
						}

				

						// A blank SplitID counts as 0, meaning not split; any other value must
						// parse as an integer for the colour tests below.
						string SplitID = onerow["SplitID"].ToString().Trim();
						if (SplitID=="")
							SplitID ="0";
						// A selected row takes the substitute or the selection colour. When it has
						// a print time, its extras text is replaced by the print schedule line.
						if (Convert.ToBoolean(onerow["clicked"])) 
						{
							if (this.IsSubStitute)
							{
								bt1.BackColor =SubStituteColor;
								btS.BackColor =SubStituteColor;
								btP.BackColor =SubStituteColor;
							}
							else
							{
								bt1.BackColor =selectedcolor;
								btS.BackColor =selectedcolor;
								btP.BackColor =selectedcolor;
							}
						
							
							DateTime sertm = MainLib.GetServerDateTime();
							if (!onerow["printtime"].Equals(System.DBNull.Value) ) 
							{
								
								temps ="Printer Schedule: "+onerow["printtime"].ToString();
								stemp = temps;
								
							}
							

						}	
						else
						{
							// Unselected rows are coloured by state: deleted and finished, then
							// finished, then unprinted rows by split parity (odd pink, even
							// yellow, unsplit plain), then printed rows, which get printcolor only
							// while their print time is later than the server time.
							if ( (deleted  && finished))
							{
								bt1.BackColor =color1;
								btS.BackColor =color1;
								btP.BackColor =color1;
							}
							else
							{
								if ( finished )
								{
									bt1.BackColor =finishedcolor;
									btS.BackColor =finishedcolor;
									btP.BackColor =finishedcolor;
								}
								else
								{
									if (onerow["printtime"].Equals(System.DBNull.Value) ) 
									{
										if (Convert.ToInt32(SplitID) % 2 == 1 && Convert.ToInt32(SplitID) > 0)
										{
											bt1.BackColor =Color.LightPink;
											btS.BackColor =Color.LightPink;
											btP.BackColor =Color.LightPink;
										}
										else if (Convert.ToInt32(SplitID) % 2 == 0 && Convert.ToInt32(SplitID) > 0)
												{
													bt1.BackColor =Color.LightYellow;
													btS.BackColor =Color.LightYellow;
													btP.BackColor =Color.LightYellow;
												}
												else
												{
													bt1.BackColor =color2;
													btS.BackColor =color2;
													btP.BackColor =color2;
												}
									
									}
									else
									{
										bt1.BackColor =color2;
										btS.BackColor =color2;
										btP.BackColor =color2;
										DateTime sertm = MainLib.GetServerDateTime();
										if (!onerow["printtime"].Equals(System.DBNull.Value) && Convert.ToDateTime(onerow["printtime"]).CompareTo(sertm) >0 ) 
										{

											bt1.BackColor =printcolor;
											btS.BackColor =printcolor;
											btP.BackColor =printcolor;
											temps = CNN.config("SpecialTextForOrder")+ specialstring ;
											stemp = showstring2;
										}
									}
									
								}
							}
						}
						
						
						// The text colour also marks the split group: blue for odd split numbers
						// and red for even ones, with the default colour kept when unsplit.
						if (Convert.ToInt32(SplitID) % 2 == 1 && Convert.ToInt32(SplitID) >0)
						{
							bt1.ForeColor =Color.Blue;
							btS.ForeColor =Color.Blue;
							btP.ForeColor =Color.Blue;
						}
						else if (Convert.ToInt32(SplitID) % 2 == 0 && Convert.ToInt32(SplitID) >0)
						{
							bt1.ForeColor =Color.Red;
							btS.ForeColor =Color.Red;
							btP.ForeColor =Color.Red;
						}

						
						
						
						

						double discount = Convert.ToDouble(onerow["discount"]);
						string discountstr="";
						 
						int  rowcount=0 ;

						if (DishID =="999999")
							menuname ="#" + (Convert.ToInt32(onerow["indexs"])).ToString()+ 1 + "    " +dishprice ;
						else
						{
							if (CNN.intConfig("MenuListStyle")==0) 
							{
								// In the stacked style the name and description are wrapped to the
								// name column width, and the extras text is appended after a line
								// break.
								menuname = CNN.showMenuStr(menuname+ discountstr +DishDesc,OrderMenuFont,iButtonWidth) ;
							}
							else
							{
								// The single-line style puts the quantity, description, "x ",
								// price and name in one string, wrapped across the combined width
								// of all three columns.
								menuname =
									Common.Globals.rdstr(quantity.ToString(),5).Trim()
									+ DishDesc.Trim()+"x "+
									dishprice+" "
									+menuname.Trim()
									+ discountstr.Trim();
								menuname = CNN.showMenuLine(menuname,OrderMenuFont,iButtonWidth+WidthQty+WidthPrice) ;
							}
						
						}


						int  specialrows=getSPNum(i+1);
						if (CNN.intConfig("MenuListStyle")==0) 
						{
							menuname =menuname+Common.Globals.CRLF+temps.Trim()  ;


							if (rowcountmin >= iMoreSPecialItemsShowAlone && DishDetailRows.Length >iMoreSPecialItemsShowAlone)
							{
								menuname +="(More special  ...)";
							}


							// Extra rows add (n-1)*(iSpButtonHeight-1) pixels, capped at the shown
							// limit; 4 extras with a limit of 2 and iSpButtonHeight 20 give 57,
							// then 19.
							if (specialrows > 1)
								rowcount = (specialrows -1) * (iSpButtonHeight-1);
							if (specialrows >iMoreSPecialItemsShowAlone)
								rowcount = (iMoreSPecialItemsShowAlone-1) * (iSpButtonHeight-1);
						}
						
						if (CNN.intConfig("MenuListStyle")==1) 
						{
							int  specialrows1=1;
							int  HasFist=0;
							// A wrapped first line in the single-line style costs one more
							// extra-row height on top of the extras lines.
							if (menuname.IndexOf(Common.Globals.CRLF) != -1)
								HasFist=1;

							
							menuname +=CNN.showMenuSecondLine(temps,OrderMenuFont,
								ref specialrows1,iButtonWidth+WidthQty+WidthPrice);
									
							
							if (specialrows1 >1)
							{
								rowcount +=(specialrows1 -1) * (iSpButtonHeight-1);
							}

							if (specialrows1 >0 && HasFist >0 )
							{
								rowcount +=  (iSpButtonHeight-1);
							}
						
						}

						
						
						// Control names and event IDs carry the view position i, so each button
						// maps back to its detail row.
						Common.Globals.SetMyButton (bt1,
							i.ToString() ,
							menuname,
							1,
							LocateY,
							(int)iButtonWidth,
							iButtonHeight+rowcount,
							(int)EventControlIDRange.OrderCtrlPnlist + i,
							FlatStyle.Flat,OrderMenuFont) ;

						bt1.TextAlign =ContentAlignment.TopLeft;
						string qtystr =quantity.ToString() ;
						if (deleted)
							qtystr ="";

						if (CNN.intConfig("MenuListStyle")==1) 
						{
							bt1.Width =iButtonWidth+WidthQty+WidthPrice;

							
						}

						Common.Globals.SetMyButton (btS,
							"Qty"+i.ToString() ,
							qtystr,
							iButtonWidth,
							LocateY,
							WidthQty,
							iButtonHeight+rowcount,
							(int)EventControlIDRange.OrderCtrlPnlistQty + i,
							FlatStyle.Flat,OrderMenuFont) ;
						btS.TextAlign =System.Drawing.ContentAlignment.TopCenter;


						// A discount adds a second line under the price, shown as a minus amount.
						if (discount >0.0)
						{
							dishprice +="\r\n-"+ Common.Globals.rdm(discount).Trim();
						}

						Common.Globals.SetMyButton (btP,
							"Price"+i.ToString() ,
							dishprice ,
							iButtonWidth+WidthQty,
							LocateY,
							WidthPrice,
							iButtonHeight+rowcount,
							(int)EventControlIDRange.OrderCtrlPnlistPrice+i ,
							FlatStyle.Flat,OrderMenuFont) ;
						btP.TextAlign    =System.Drawing.ContentAlignment.TopRight;


						

						// The height is checked after the row's buttons are set up but before they
						// are added. A row that would overflow is therefore left off, and i keeps
						// its index so that the down button stays enabled.
						LocateY += iButtonHeight+rowcount;
						locatey=locatey + iButtonHeight+rowcount;
						if (locatey > PnListbk.Height)
							break;

						// The single-line style shows only the widened name button; the quantity
						// and price buttons are built but not added.
						if (CNN.intConfig("MenuListStyle")==0) 
						{
							Pnlist.Controls.Add(btS);
							Pnlist.Controls.Add(btP);
						}
						Pnlist.Controls.Add(bt1);

						// Clicks are wired only outside split mode, so in split mode the list
						// cannot be clicked.
						if (!(splitMode=="1")) 
						{
							bt1.Click += new System.EventHandler(this.listbnclick);
							if (CNN.intConfig("MenuListStyle")==0) 
							{
								btS.Click += new System.EventHandler(this.listbnclickQ);
							}

						}
					
						CurrPageButtonNum++;
					
					}
					else
					{
						// After an unresolved row is deleted the view may shrink, moving the next
						// row into position i. Stepping i back and updating DetailCount keeps that
						// row from being skipped.
						onerow.Delete();
						if (dataView1.Count < DetailCount)
						{
							i--;
							DetailCount = dataView1.Count;
						}
					}
				}

				addBlankButtons (CurrPageButtonNum);
				// The down button is disabled only when the loop ran through every row, which
				// means the last page is shown.
				bndn.Enabled =(i==dataView1.Count)?false:true;

				double all_Items =0.0;

				// The item count adds the quantity of every row left in the view, not just the
				// shown page, and includes rows flagged deleted.
				for (i=0;i<=dataView1.Count -1;i++) 
				{
					all_Items +=Convert.ToDouble(dataView1[i]["quantity"]);

				}
				lbItems.Text =all_Items.ToString();

				Pnlist.Width =PnListbk.Width;

		}

		/// <summary>
		/// Returns the number of extras attached to a dish index, or zero when it has none.
		/// </summary>
		private int  getSPNum(int dishindexid)
		{
			DataRow [] Rows =SpecialDetailTable.Select( "DishIDindex=" + dishindexid ,"addid");
			return Rows.Length;
		}

		/// <summary>
		/// Predicts how many text lines a dish takes in the single-line style, using the same text
		/// as refreshPnlist. The count starts from the number of extras and is handed to
		/// showMenuSecondLine by reference. It goes up by one when the first line wraps and has
		/// extras, and it is capped at 22.
		/// </summary>
		private int  getSPLine(int dishindexid,System.Data.DataRowView orow)
		{
			string menuname="";
			
			string DishID = orow["DishID"].ToString();
			CNN.getDishName(DishID,ref menuname);
			double quantity = Convert.ToDouble(orow["quantity"]);
			string DishDesc = CNN.get_DishDesc(DishID);
			string dishprice =Common.Globals.rdm( Convert.ToDouble(  orow["dishprice"])).Trim()
				+"+"+
				Common.Globals.rdm( Convert.ToDouble(  orow["fee"])).Trim();
				
				
			string showstring2 ="";
			DataRow [] DishDetailRows =SpecialDetailTable.Select ( "DishIDindex="+dishindexid, "addid");

			string specialstring="";
			for (int j=0 ;j < DishDetailRows.Length ;j++)
			{
				int specialid =Convert.ToInt32(DishDetailRows[j]["specialid"]);
				string str ="";
							
						
				CNN.getspecialname(specialid ,ref str,CNN.enLang);
				int methodid =Convert.ToInt32(DishDetailRows[j]["methodid"]);
				string outstr ="";
				string outstr2 ="";


				int bcslength=CNN.getSpecialMethod(methodid).Trim().Length;

				

				
				string subtotal="";
				if (Convert.ToDouble(DishDetailRows[j]["subfee"])> 0.01)
				{
					subtotal = Common.Globals.rdm( Convert.ToDouble(DishDetailRows[j]["subfee"])).Trim();
				}
							
				if (Convert.ToInt32(DishDetailRows[j]["item"]) == 1 )
				{
					outstr = ( CNN.getSpecialMethod(methodid)).Trim()+" "  + str.Trim()+subtotal;
					specialstring +=" "+ CNN.getSpecialMethod(methodid).Trim()+" "  + str.Trim() + subtotal;
				}
				else 
				{	
					outstr2 = CNN.getSpecialMethod(methodid).Trim() +" " +Convert.ToString(DishDetailRows[j]["item"])+ "X "+str.Trim()+subtotal;
					specialstring +=" "+ CNN.getSpecialMethod(methodid).Trim()+" "+Convert.ToString(DishDetailRows[j]["item"])+ "X "+str.Trim()+subtotal;
	
				}
													
			}

			string temps= CNN.config("SpecialTextForOrder")+ specialstring ;
			int  specialrows=DishDetailRows.Length;
			temps =	CNN.showMenuSecondLine(temps,OrderMenuFont,ref specialrows,iButtonWidth+WidthQty+WidthPrice);



			string showstring=
				Common.Globals.rdstr(quantity.ToString(),5).Trim()
				+ DishDesc.Trim()+"x "+
				dishprice+" "
				+menuname.Trim()
				+ showstring2.Trim();
			showstring =CNN.showMenuLine(showstring,OrderMenuFont,iButtonWidth+WidthQty+WidthPrice) ;
			int HasFist=0;
			if (showstring.IndexOf(Common.Globals.CRLF) != -1)
				HasFist=1;

			if (HasFist >0 && DishDetailRows.Length > 0) 
				specialrows +=1;

			if (specialrows>22) 
				specialrows=22;
			return specialrows;
		}


		/// <summary>
		/// Fills the space below the last order row with empty, unclickable buttons, continuing the
		/// names and IDs from the given button count. It stops when another row would no longer fit
		/// inside Pnlist.Height.
		/// </summary>
		private void addBlankButtons (int current)
		{

			while (LocateY + iButtonHeight  < Pnlist.Height) 
			{
				System.Windows.Forms.Button bt1 =new System.Windows.Forms.Button();
				bt1.BackColor =color2;
				Common.Globals.SetMyButton (bt1,
					"BK"+current.ToString() ,
					"\r\n",
					1,
					LocateY,
					(int)iButtonWidth,
					iButtonHeight,
					(int)EventControlIDRange.OrderCtrlPnlistBK + current,
					FlatStyle.Flat,OrderMenuFont) ;

				bt1.TextAlign =ContentAlignment.TopLeft;

				System.Windows.Forms.Button btS =new System.Windows.Forms.Button();
				btS.BackColor =color2;
				Common.Globals.SetMyButton (btS,
					"Qty"+current.ToString() ,
					"",
					iButtonWidth,
					LocateY,
					WidthQty,
					iButtonHeight,
					(int)EventControlIDRange.OrderCtrlPnlistQtyBK + current,
					FlatStyle.Flat,OrderMenuFont) ;
				btS.TextAlign =System.Drawing.ContentAlignment.MiddleCenter;
				
				System.Windows.Forms.Button btP =new System.Windows.Forms.Button();
				btP.BackColor =color2;
				Common.Globals.SetMyButton (btP,
					"Price"+current.ToString() ,
					"" ,
					iButtonWidth+WidthQty,
					LocateY,
					WidthPrice,
					iButtonHeight,
					(int)EventControlIDRange.OrderCtrlPnlistPriceBK + current ,
					FlatStyle.Flat,OrderMenuFont) ;
				btP.TextAlign    =System.Drawing.ContentAlignment.MiddleCenter;

				current++;
				LocateY += iButtonHeight;

				if (CNN.intConfig("MenuListStyle")==1) 
				{
					bt1.Width =iButtonWidth+WidthQty+WidthPrice;
				}

				Pnlist.Controls.Add(bt1);
				if (CNN.intConfig("MenuListStyle")==0) 
				{
					Pnlist.Controls.Add(btS);
					Pnlist.Controls.Add(btP);
				}
			}
		}
		

		/// <summary>
		/// Flips the display language and rebuilds the list and the sections. The current category
		/// and its radio button name are saved first because the rebuild resets them, and the same
		/// named button is checked again afterwards.
		/// </summary>
		private void BtLang_Click(object sender, System.EventArgs e)
		{
			int oldcata = CurrentCataID ;
			string oldrd = CurrentCataRd.Name;
						
			CNN.enLang =!CNN.enLang;
						
			ButtonLangue();
						
			ShowList() ;
			ShowSection() ;

			if (oldcata>0) 
			{
				// The saved button must exist after the rebuild, because indexing the empty result
				// of getControl would throw.
				System.Windows.Forms.RadioButton cns =(System.Windows.Forms.RadioButton)this.getControl(oldrd)[0];
				cns.Checked =true;
			}

		}

		
		/// <summary>
		///显示Section 主函数
		/// </summary>
		private void ShowSection()
		{
			// Labels up to the smaller of btColNum and maxSection section buttons from the room
			// table, then opens a default section.
			isFirstTime="";
			SectionRDClear();
			
			string LanSelect =(CNN.enLang)?"enname":"CnName";
			

			int m=CNN.roomdatatable.Rows.Count;

			if (m >CNN.btColNum) m=CNN.btColNum;
			if (m >CNN.maxSection) m=CNN.maxSection;

			sectionNum =m;

			for (int j=0;j<m;j++)
			{
				
				string controlname = "Section" + j.ToString().Trim();
				System.Windows.Forms.Control[] Results = getControl(controlname);

				if ( Results.Length >0 )
				{
					// The name column follows the language setting, falling back to the English
					// name when the localised one is blank.
					string displayText =CNN.roomdatatable.Rows[j][LanSelect].ToString();

					if ( displayText.Trim() =="") 
						displayText = CNN.roomdatatable.Rows[j]["enname"].ToString();


					ShowSectionBt(j ,displayText 
						,CNN.roomdatatable.Rows[j]["roomid"].ToString());
				}
			}

			// Menu category rows use whatever button rows the sections leave free.
			CataRows=CNN.btRowNum-sectionRows;
			CataRD();

			// Order types 1 and 4 default to the eat-in section and all others to carry-out; with
			// one section or none the id is forced to 1.
			int sectionid =  ((OrderType ==1)||(OrderType ==4)) ?GlobalConstants.intSectionIdforEatin:GlobalConstants.intSectionIdforCarryout;
			if (!(m>1)) sectionid=1;
			       
			if (sectionRows >= 1)  //secton 存在
			{
				// Section id N selects the button named Section(N-1) through the normal click
				// handler; an id outside 1 to 6 selects nothing.
				switch (sectionid) 
				{
					case 1:
						rdA_CheckedChanged_1(getControl("Section0")[0],null);
						break;
					case 2:
						rdA_CheckedChanged_1(getControl("Section1")[0],null);
						break;
					case 3:
						rdA_CheckedChanged_1(getControl("Section2")[0],null);
						break;
					case 4:
						rdA_CheckedChanged_1(getControl("Section3")[0],null);
						break;
					case 5:
						rdA_CheckedChanged_1(getControl("Section4")[0],null);
						break;
					case 6:
						rdA_CheckedChanged_1(getControl("Section5")[0],null);
						break;
					default :
						break;

				}
			}
			else
			{
				// With no section rows the first section is shown directly, without any button
				// highlight.
				SetSection(1);
			}

		}


		/// <summary>
		/// Stores the room id in the button's Tag, where the click handler reads it back as the
		/// section number; nothing happens when no button has that name.
		/// </summary>
		public void ShowSectionBt(int num, string buttontext ,string roomid)
		{
			
			System.Windows.Forms.Control[] tempcontrols ;

			string controlname = "Section" + num.ToString().Trim();
			tempcontrols = this.Controls.Find(controlname,true);

			if (tempcontrols.Length>0) 
			{
				((System.Windows.Forms.RadioButton)tempcontrols[0]).Tag=roomid;
				SetSectionBT((System.Windows.Forms.RadioButton)tempcontrols[0],buttontext);
			}
		
		}

		public void SetSectionBT(System.Windows.Forms.RadioButton rd, string buttontext)
		{
			rd.BackColor= sectionBgcolor;
			rd.ForeColor =sectioncolor;
			rd.Font = sectionFont;
			rd.Text =buttontext;
			// The handler is attached to Click, so it also runs when the section text is applied.
			rd.Click += new System.EventHandler(this.rdA_CheckedChanged_1);
		}

	
		/// <summary>
		/// Handles a section button click, whether from the user or called directly by ShowSection
		/// with null event args.
		/// </summary>
		private void rdA_CheckedChanged_1(object sender, System.EventArgs e)
		{
			//系统设定 处理

			if ( ! CNN.boolConfig("MenuMultiSelect") )
				MultiSelect =false;

			// A button with no text is an unused slot and does nothing.
			if (((RadioButton)sender).Text=="")
			{
				return;
			}

			// Tag must hold an integer room id, set by ShowSectionBt, or the parse throws.
			int num=int.Parse(((RadioButton)sender).Tag.ToString());
			
			if (sectionRows >= 1) 
			{
				// Only one section is highlighted at a time: the previous button returns to the
				// plain colour and standard style, and the clicked one is flat and coloured.
				if (PrevSectionRd==null)  //第一次按键
				{
					PrevSectionRd =(System.Windows.Forms.RadioButton)sender ;
					((System.Windows.Forms.RadioButton)sender).BackColor=sectionCurrentColor;
					((System.Windows.Forms.RadioButton)sender).FlatStyle=FlatStyle.Flat;

				}
				else
				{
					PrevSectionRd.BackColor=sectionBgcolor;
					PrevSectionRd.FlatStyle=FlatStyle.Standard;
					

					((System.Windows.Forms.RadioButton)sender).BackColor=sectionCurrentColor;
					PrevSectionRd =(RadioButton)sender;
					((System.Windows.Forms.RadioButton)sender).FlatStyle=FlatStyle.Flat;
				}
			
			}

			
			isFirstTime="";

			// The open submenu is cleared before the new section's categories are loaded.
			ClearSubMenu();
			SetSection(num);

		

		}


		/// <summary>
		/// Resets category paging to the first page before showing the categories of the chosen
		/// section.
		/// </summary>
		private void SetSection(int section)
		{
			catpagenum =1;					
			sectionid = section;
			ShowMenuCategory(sectionid);

		}

		/// <summary>
		/// Searches all nested child controls by name and returns an empty array when none match.
		/// </summary>
		private Control[] getControl (string controlname )
		{
			Control[] b =  this.Controls.Find(controlname,true) ;

			return b;
		}

	}
}

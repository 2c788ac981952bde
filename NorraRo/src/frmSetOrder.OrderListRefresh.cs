/*
 * Rebuilds the visible page of the order list from OrderDetailDataTable, sorted by "indexs", and
 * fills it with per-dish buttons. A first pass measures row heights between iCurrPageStartIndex
 * and iCurrPageEndIndex only to set bnUp. Then every old control in Pnlist is disposed and, in
 * list style 0, a Menu/Qty/Price header is added. The main pass builds each row's name, quantity
 * and price buttons plus a corner label, with special-item text from SpecialDetailTable and
 * colours chosen by split, selection, finished, void and print-time state, and adds special edit
 * buttons for a clicked row. It stops once LocateY passes PnListbk's height and writes
 * iCurrPageEndIndex and iPnlistItemIndex2Show back for the next call, then refreshes the blank
 * buttons, bndn and the item-count label.
 */
using System;

namespace NorraRo
{
    public partial class frmSetOrder : System.Windows.Forms.Form
    {
      #region "Functions"
      
      /// <summary>
      /// Paging state lives in form fields: iCurrPageStartIndex is read as the first row to draw,
      /// and iCurrPageEndIndex and iPnlistItemIndex2Show are both read and overwritten, so repeated
      /// calls depend on the values the previous call left behind.
      /// </summary>
      private void refreshPnlist()
          {
              // Returns before touching any control when the form is closing or hidden, so no
              // buttons are created on a form being torn down.
              if (this.IsDisposed || this.Disposing || !this.Visible) return;

              System.Windows.Forms.Label tLab1;
              System.Windows.Forms.Label tLab2;
              System.Windows.Forms.Label tLab0;
              string sStr = "";
              string sPrice = "";
              string sName;
              string tDishName = "";
              string sStr9 = "";
              string AddText;
              int tIndex = 0;
              double tQty;
              string pText2 = "0";
              string pTotal = "";
              bool tFinished;
              bool tDeleted;
              bool tFreeDish;
              bool tIsEmp=false;
              string tMutex = "";
              bool tIsKeys = false;
              bool tIsCustomizable = false;
           
              string tStr;
              
              // Runs before any height arithmetic and before arrPnlistItemHeight is indexed
              // further down.
              reloadPnlistItemHeight();
              
              // Counts the rows drawn on this page; the main loop increments it once per processed
              // row.
              iCurrPageShowLineNum = 0;            

              int i;
              int j = 0;
              System.Data.DataView tDataView = OrderDetailDataTable.DefaultView;
              
              // Sorting the shared DefaultView by the order index makes view position i line up
              // with getSPNum(i + 1) and arrPnlistItemHeight[i]; the sort stays on the view after
              // the method returns.
              tDataView.Sort = "indexs";
              int tCount = tDataView.Count;
              // With no rows both bounds become 0, so the measuring loop runs zero times and the
              // main loop draws nothing.
              if (tCount == 0)
              {
                  iCurrPageStartIndex = 0;
                  iCurrPageEndIndex = 0;
              }
              // FullSize is a running pixel height that starts just below the title row.
              int FullSize = HeightTitle;
              int tListNum=0;
              int tline1;
              int t;
              int t1;
              string tSplitID;
              int tSplitNum;
              string tText;

              int hh = 0;
              int h = 0;
              LocateY = HeightTitle;
              // Clamps the end index to the row count so tDataView[i] stays in range after rows
              // were removed since the last refresh.
              if (iCurrPageEndIndex > tCount) iCurrPageEndIndex = tCount;
              // Measuring pass over the previous page range. When the running height passes
              // PnListbk's height it restarts from one row plus the title and enables bnUp;
              // otherwise it stops at iPnlistItemIndex2Show. FullSize, LocateY and h are all reset
              // before they are used again.
              for (i = iCurrPageStartIndex; i < iCurrPageEndIndex; i++)
              {
                  FullSize = FullSize + iButtonHeight;
                  LocateY = LocateY + iButtonHeight;
                  // h is the row's extra special-line count in style 0; getSPNum and getSPLine are
                  // passed i + 1, a one-based position.
                  if (CNN.intConfig("MenuListStyle") == 0)
                  {
                      h = getSPNum(i + 1);
                  }
                  else
                  {
                      h = getSPLine(i + 1, tDataView[i]);
                  }
                  // With enLang set each row counts one extra line.
                  if (CNN.enLang) h++;
                  // With inline special editing (neither config flag set), a clicked row in
                  // single-select mode reserves h full iButtonHeight rows because its edit buttons
                  // are drawn at that height; any other row reserves h - 1 rows of
                  // iSpButtonHeight, its first line being inside the base iButtonHeight. Example:
                  // h = 3 on an unclicked row adds 2 * iSpButtonHeight.
                  if (!CNN.boolConfig("MenulistSpNoShowEdit") && !CNN.boolConfig("PopupSpEditPanel"))
                  {
                      if (Convert.ToBoolean(tDataView[i]["clicked"]) && !MultiSelect)
                      {
                          h = getSPNum(i + 1);
                          if (h > 0)
                          {
                              FullSize = FullSize + (h) * iButtonHeight;
                              LocateY = LocateY + (h) * iButtonHeight;
                          }
                      }
                      else
                      {
                          if (h > 1)
                          {
                              FullSize = FullSize + (h - 1) * iSpButtonHeight;
                              LocateY = LocateY + (h - 1) * iSpButtonHeight;
                          }
                      }
                  }
                  else
                  {
                      if (h > 1)
                      {
                          FullSize = FullSize + (h - 1) * iSpButtonHeight;
                          LocateY = LocateY + (h - 1) * iSpButtonHeight;
                      }
                  }

                  // In style 0 a row with no special lines is 2 pixels shorter, matching the
                  // tColumnPosition -= 2 applied when the row is drawn.
                  if (CNN.intConfig("MenuListStyle") == 0 && h < 1) FullSize -= 2;//小line 
                  // Overflow: j records the row and counting restarts from one row plus the title,
                  // and bnUp is enabled since rows exist above what fits.
                  if (FullSize > PnListbk.Height)
                  {
                      j = i;
                      FullSize = iButtonHeight + HeightTitle;
                      bnUp.Enabled = true;
                  }
                  else
                  {
                      if (i >= iPnlistItemIndex2Show)
                      {
                          break;
                      }
                  }
              }

              // Width stays 0 until the last line of the method restores it to PnListbk.Width.
              Pnlist.Width = 0;
              // Disposing a WinForms control removes it from its parent's collection, so the loop
              // walks from the last index down to avoid skipping entries; Clear then empties
              // whatever is left.
              for (int k = Pnlist.Controls.Count - 1; k >= 0; k--)
                  Pnlist.Controls[k].Dispose();
              Pnlist.Controls.Clear();


              // Style 0 only: three title labels at x = 1, iButtonWidth and iButtonWidth +
              // WidthQty, each HeightTitle high; style 1 draws no header.
              if (CNN.intConfig("MenuListStyle") == 0)
              {
                  tLab1 = new System.Windows.Forms.Label();
                  tLab1.BackColor = color2;
                  Common.Globals.SetMyLabel(tLab1, "Title", CNN.funcLang("Menu"), 1, 0, iButtonWidth, HeightTitle, 79, System.Windows.Forms.FlatStyle.Flat, OrderMenuFont);
                  tLab1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
                  Pnlist.Controls.Add(tLab1);

                  tLab2 = new System.Windows.Forms.Label();
                  tLab2.BackColor = color2;
                  Common.Globals.SetMyLabel(tLab2, "Qty", CNN.funcLang("Qty"), iButtonWidth, 0, WidthQty, HeightTitle, 79, System.Windows.Forms.FlatStyle.Flat, OrderMenuFont);
                  tLab2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
                  Pnlist.Controls.Add(tLab2);

                  tLab0 = new System.Windows.Forms.Label();
                  tLab0.BackColor = color2;
                  Common.Globals.SetMyLabel(tLab0, "Price", CNN.funcLang("Price"), iButtonWidth + WidthQty, 0, WidthPrice, HeightTitle, 79, System.Windows.Forms.FlatStyle.Flat, OrderMenuFont);
                  tLab0.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
                  Pnlist.Controls.Add(tLab0);
              } 
              int tPLH=0;
              // Style 1 measures again with per-row heights, iButtonHeight plus
              // arrPnlistItemHeight[i], against Pnlist.Height. It starts at row 0, not at the page
              // start. Example: a title of 30 and rows adding 40 each overflow a 150-pixel panel
              // at the fourth row (30 + 160 = 190), which restarts FullSize at 40 and enables
              // bnUp.
              if (CNN.intConfig("MenuListStyle") == 1)
              {
                  FullSize = HeightTitle;
                  for (i = 0; i <= arrPnlistItemHeight.Count - 1; i++)
                  {
                      tPLH = iButtonHeight + Convert.ToInt32(arrPnlistItemHeight[i]);
                      FullSize = FullSize + tPLH;
                      if (FullSize > Pnlist.Height)
                      {
                          j = i;
                          FullSize = tPLH;
                         bnUp.Enabled = true;
                      }
                      else
                      {
                          if (i >= iPnlistItemIndex2Show)
                          {
                              break;
                          }
                      }
                  }
              
              }

              #region "list"
              // Main pass: all layout values restart from the title row before any button is
              // placed.
              AddText = "";
              
              string AddTextTemp = "";
              string AddNextLine = "";
              FullSize = HeightTitle;
              LocateY = HeightTitle;
              CurrPageButtonNum = 0;
              // On the first page bnUp is turned off even if a measuring pass enabled it.
              if (iCurrPageStartIndex == 0) bnUp.Enabled = false;

              // The popup edit panel stays hidden unless a clicked row with specials turns it on
              // further down.
              palPopupSpEdit.Visible = false;
              palPopupSpEdit.Width = CNN.intConfig("PnListWidth") - 50;

              // Runs from the page start toward the end of the order and leaves by break once the
              // panel is full, so rows past the visible page are not processed.
              for (i = iCurrPageStartIndex; i < tCount; i++)
              {
                  hh = 0;
                  AddNextLine = string.Empty;
                  AddTextTemp = string.Empty;
                  System.Data.DataRowView  tRow1 = tDataView[i];
                  tStr  = tRow1["DishID"].ToString();

                  tFinished=CNN.GetBoolean(tRow1["finished"]);
                  tDeleted = CNN.GetBoolean(tRow1["deleted"]);
                  tFreeDish =CNN.GetBoolean(tRow1["freedish"]);
                  tIndex = Convert.ToInt32(tRow1["indexs"]);
                  tQty = Convert.ToDouble(tRow1["quantity"]);
                  tIsEmp = false;
                  // empdish is read only when EnableEmployeeDish is set; otherwise tIsEmp stays
                  // false.
                  if (CNN.boolConfig("EnableEmployeeDish"))  tIsEmp= CNN.GetBoolean(tRow1["empdish"]);

                  sStr9 = CNN.get_DishDesc(tStr);
                  CNN.getDishName(tStr, ref tDishName, ref tIsKeys, ref tIsCustomizable);

                  // Special items of this dish, matched by DishIDindex equal to the row's indexs
                  // and ordered by addid.
                  System.Data.DataRow[] tRows = SpecialDetailTable.Select("DishIDindex=" + tIndex, "addid");

                  // Drops the last two characters when the second-to-last is a colon, e.g.
                  // "Soup:A" becomes "Soup".
                  if (tDishName.Length > 1)
                  {
                      if (tDishName.Substring(tDishName.Length - 2, 1) == ":") tDishName = tDishName.Substring(0, tDishName.Length - 2);
                  }
                  double addfee = 0;
                  // l is how many specials are turned into text. In style 0 it is capped at s,
                  // where s is MoreSPecialItemsShowAlone raised to at least 2: five specials with
                  // s = 3 show three. In style 1 l is not capped and s keeps the raw config value,
                  // which the paging checks at the end still compare.
                  int l = tRows.Length;
                  int s= CNN.intConfig("MoreSPecialItemsShowAlone");
                  if (CNN.intConfig("MenuListStyle") == 0)
                  {
                      if (s < 2) s = 2;
                      if (l > s) l = s;
                  }
                   
                  // Builds two texts per row from its first l specials: AddTextTemp becomes the
                  // row's special text and AddNextLine becomes sPrice. addfee adds subfee * item
                  // for each of these specials, so specials past the cap are not included in it.
                  for (t = 0; t < l; t++)
                  {
                      t1 = Convert.ToInt32(tRows[t]["specialid"]);
                      
                      tText = "";
                      
                      CNN.getspecialname(t1, ref tText, CNN.enLang);

                      string tUnit = " ";

                      bool tNeedUnit = false;
                      // tNeedUnit is true when the trimmed special name ends in a digit; the price
                      // is then prefixed with "$" so the number and the price don't run together.
                      // An empty name leaves tUnit as " ", which is not numeric.
                      if (tText.Trim().Length > 0)
                      {

                          tUnit = tText.Trim().Substring(tText.Trim().Length - 1, 1);
                      }
                      if (Common.Globals.IsNumeric(tUnit)) tNeedUnit = true;
                      tline1 = Convert.ToInt32(tRows[t]["methodid"]);
                      AddText = "";
                      addfee += (Convert.ToDouble(tRows[t]["subfee"]) * Convert.ToDouble(tRows[t]["item"]));//fee
                      
                      int iMethodNameLen = CNN.getSpecialMethod(tline1).Trim().Length;
                      // On panels narrower than 300 in style 0 the special name is shortened to 13
                      // characters minus the method name length when addfee is positive, else 17
                      // minus it. Because addfee is cumulative, once one special carries a fee
                      // every later special of the row uses the shorter limit.
                      if (CNN.intConfig("PnListWidth") < 300)
                      {
                          if (addfee > 0)
                          {
                              if (CNN.intConfig("MenuListStyle") == 0) tText = CNN.MiniDishName(tText, 13 - iMethodNameLen);
                          }
                          else
                          {
                              if (CNN.intConfig("MenuListStyle") == 0) tText = CNN.MiniDishName(tText, 17 - iMethodNameLen);
                          }
                      }

                      string addPrice = "";
                      // A sub-fee of 0.01 or less shows no price at all.
                      if (Convert.ToDouble(tRows[t]["subfee"]) > 0.01)
                      {
                          addPrice = Common.Globals.rdm(Convert.ToDouble(tRows[t]["subfee"])).Trim();
                      }

                      // A single item reads "method name price"; more than one reads "method nX
                      // name price". Style 0 puts each special on its own line, wrapped to
                      // iButtonWidth by showMenuStr; style 1 joins them with spaces and marks
                      // prices with "-$".
                      if (Convert.ToInt32(tRows[t]["item"]) == 1)
                      {
                          AddText = CNN.getSpecialMethod(tline1).Trim() + " " + tText.Trim() + (addPrice.Trim().Length > 0 ? (tNeedUnit ? "$" : "") + addPrice : "");
                          if (CNN.intConfig("MenuListStyle") == 0)
                          { 
                              AddTextTemp =  AddTextTemp + "\r\n" + CNN.showMenuStr(CNN.getSpecialMethod(tline1).Trim() + " " + tText.Trim() + addPrice, OrderMenuFont, iButtonWidth );
                          }
                          else
                          {
                              AddTextTemp = AddTextTemp + " " + CNN.getSpecialMethod(tline1).Trim() + " " + tText.Trim() + (addPrice.Trim().Length > 0 ? "-$" + addPrice : "");
                          }
                      }
                      else
                      {
                          AddText = CNN.getSpecialMethod(tline1).Trim() + " " + Convert.ToString(tRows[t]["item"]) + "X " + tText.Trim() + (addPrice.Trim().Length > 0 ?  (tNeedUnit ? "$" : "") + addPrice : "");
                          if (CNN.intConfig("MenuListStyle") == 0)
                          {
                              AddTextTemp = AddTextTemp + "\r\n" + 
                                  CNN.showMenuStr(CNN.getSpecialMethod(tline1).Trim() + " " + Convert.ToString(tRows[t]["item"]) + "X " + tText.Trim() + (addPrice.Trim().Length > 0 ? "$" + addPrice : ""), OrderMenuFont, iButtonWidth );
                          }
                          else
                          {
                              AddTextTemp = AddTextTemp + " " + CNN.getSpecialMethod(tline1).Trim() + " " + Convert.ToString(tRows[t]["item"]) + "X " + tText.Trim() + (addPrice.Trim().Length > 0 ? "-$" + addPrice : "");
                          }
                      }

                      // AddNextLine always uses method, name and raw price, with no item count or
                      // "$", one wrapped line per special.
                      AddNextLine = AddNextLine + "\r\n" + CNN.showMenuStr(CNN.getSpecialMethod(tline1).Trim() + " " + tText.Trim() + addPrice, OrderMenuFont, iButtonWidth );
                          
                      
                  }
                  System.Windows.Forms.Button tBt1 = new System.Windows.Forms.Button();
                  System.Windows.Forms.Button tBt2 = new System.Windows.Forms.Button();
                  System.Windows.Forms.Button tBt3 = new System.Windows.Forms.Button();
                  // The row's special text is the SpecialTextForOrder config prefix followed by
                  // the lines built above; several branches below replace or clear it.
                  sStr = CNN.config("SpecialTextForOrder")  + AddTextTemp;
                  sPrice = AddNextLine;

                  tMutex = tDishName;
                  if (!(tMutex.LastIndexOf(',') == -1))
                  {
                      tMutex = tMutex.Split(',')[1];
                  }
                  // Price text precedence: free dish ("FREE", or "EMP" for an employee dish), then
                  // void, then DishID "999999", which shows dishprice as is; every other dish goes
                  // through the fee logic.
                  if (tFreeDish)
                  {
                      pText2 = "FREE";
                      if (tIsEmp) pText2 = "EMP";
                      pTotal = pText2;
                  }
                  else
                  {
                    if (tDeleted)
                      {
                          pText2 = "VOID";
                          pTotal = pText2;
                      }
                      else
                      {
                          if (tStr == "999999")
                          {
                              pText2 = Common.Globals.rdm(Convert.ToDouble(tRow1["dishprice"]));
                              pTotal = pText2;
                          }
                          else
                          {
                              // When the dish has specials but no stored fee, the summed special
                              // fee is written into the row; AcceptChanges commits every pending
                              // change in OrderDetailDataTable, not just this row.
                              if (tRows.Length > 0 && Convert.ToDouble(tRow1["fee"]) < 0.01)
                              {
                                  tRow1["fee"] = addfee;
                                  OrderDetailDataTable.AcceptChanges();
                              }
                              // Without a fee only dishprice is shown; in style 1 with
                              // NoPrintZeroPrice a total under 0.01 leaves the price blank.
                              if (Convert.ToDouble(tRow1["fee"]) < 0.01)
                              {
                                  pText2 = Common.Globals.rdm(Convert.ToDouble(tRow1["dishprice"])).Trim();
                                  if (CNN.boolConfig("NoPrintZeroPrice") && CNN.intConfig("MenuListStyle") == 1 &&
                                     ( Convert.ToDouble(tRow1["dishprice"]) + Convert.ToDouble(tRow1["fee"]) ) < 0.01 ) pText2 = "";
                              }
                              else
                              {
                                  // With a fee the default is dishprice + fee; SqecialQtyAlone
                                  // shows dishprice alone. Style 1 instead shows "price+fee", and
                                  // for quantity above 1 wraps it in parentheses, or with
                                  // SpecialFeeShowSum multiplies the fee by quantity: dishprice 5,
                                  // fee 1, quantity 2 gives "(5+1)" or "5+2" before rdm
                                  // formatting.
                                  pText2 = Common.Globals.rdm(Convert.ToDouble(tRow1["dishprice"]) + Convert.ToDouble(tRow1["fee"])).Trim();
                                  if (CNN.boolConfig("SqecialQtyAlone")) pText2 = Common.Globals.rdm(Convert.ToDouble(tRow1["dishprice"])).Trim();
                                  if (CNN.intConfig("MenuListStyle") == 1)
                                  {
                                      pText2 = Common.Globals.rdm(Convert.ToDouble(tRow1["dishprice"])).Trim() + "+" + Common.Globals.rdm(Convert.ToDouble(tRow1["fee"])).Trim();
                                      if (tQty > 1)
                                      {
                                          if (!CNN.boolConfig("SqecialQtyAlone"))
                                          {
                                              if (!CNN.boolConfig("SpecialFeeShowSum"))
                                                  pText2 = "(" + pText2 + ")";
                                              else
                                                  pText2 = Common.Globals.rdm(Convert.ToDouble(tRow1["dishprice"])).Trim() + "+" + Common.Globals.rdm(Convert.ToDouble(tRow1["fee"])*tQty).Trim();
                                          }
                                       }
                                  }
                              }
                              // Line total is quantity * (dishprice + fee); with SqecialQtyAlone
                              // the fee is counted once, so 2 x 5 with fee 1 gives 11 instead of
                              // 12.
                              pTotal = Common.Globals.rdm(tQty * Convert.ToDouble(tRow1["dishprice"]) + tQty * Convert.ToDouble(tRow1["fee"])).Trim();
                              if (CNN.boolConfig("SqecialQtyAlone"))  pTotal = Common.Globals.rdm(tQty * Convert.ToDouble(tRow1["dishprice"]) + Convert.ToDouble(tRow1["fee"])).Trim();
                          }
                      }
                  }

                  // A blank SplitID counts as split 0, meaning no split.
                  tSplitID = tRow1["SplitID"].ToString().Trim();
                  if (tSplitID == "") tSplitID = "0";
                  tSplitNum = Convert.ToInt32(tSplitID);
                  // Colour chain. A split row that is not clicked takes DishColorArr[split % 8] as
                  // "r,g,b" on all three buttons, e.g. split 9 uses entry 1; an entry without
                  // exactly three parts leaves the default button colour.
                  if (tSplitNum > 0 && ! Convert.ToBoolean(tRow1["clicked"]) )
                  {
                      tSplitNum = tSplitNum % 8;
                      String[] s1 = CNN.DishColorArr[tSplitNum].Split(",".ToCharArray());
                      if (s1.Length == 3)
                      {
                          tBt1.BackColor = System.Drawing.Color.FromArgb(Convert.ToInt32(s1[0]), Convert.ToInt32(s1[1]), Convert.ToInt32(s1[2]));
                          tBt2.BackColor = System.Drawing.Color.FromArgb(Convert.ToInt32(s1[0]), Convert.ToInt32(s1[1]), Convert.ToInt32(s1[2]));
                          tBt3.BackColor = System.Drawing.Color.FromArgb(Convert.ToInt32(s1[0]), Convert.ToInt32(s1[1]), Convert.ToInt32(s1[2]));
                      }
                  }
                  else if (tSplitNum > 0 && Convert.ToBoolean(tRow1["clicked"]))
                  {
                      tSplitNum = tSplitNum % 8;
                      String[] s1 = CNN.DishColorArr[tSplitNum].Split(",".ToCharArray());
                      tBt1.BackColor = selectedcolor;
                      tBt2.BackColor = selectedcolor;
                      if (s1.Length == 3)
                      {
                          tBt3.BackColor = System.Drawing.Color.FromArgb(Convert.ToInt32(s1[0]), Convert.ToInt32(s1[1]), Convert.ToInt32(s1[2]));
                      }
                      else
                      {
                          tBt3.BackColor = selectedcolor;
                      }
                  }
                  else if (Convert.ToBoolean(tRow1["clicked"]))
                  {
                      // IsSubStitute switches the highlight of a clicked row from selectedcolor to
                      // SubStituteColor.
                      if (IsSubStitute)
                      {
                          tBt1.BackColor = SubStituteColor;
                          tBt2.BackColor = SubStituteColor;
                          tBt3.BackColor = SubStituteColor;
                      }
                      else 
                      {
                        tBt1.BackColor = selectedcolor;
                        tBt2.BackColor = selectedcolor;
                        tBt3.BackColor = selectedcolor;
                      }
                      DateTime ts0=MainLib.GetServerDateTime();
                              // For an unfinished row in single-select mode with inline editing,
                              // the special text is dropped unless the row is the last of the
                              // page, because its specials are drawn as edit buttons below it; a
                              // print schedule replaces both texts regardless.
                              if (!MultiSelect && !tFinished)
                              {
                                  if ( i < iCurrPageEndIndex - 1 && !CNN.boolConfig("MenulistSpNoShowEdit") && !CNN.boolConfig("PopupSpEditPanel"))
                                     sStr = "";
                              }
                              if (!tRow1["printtime"].Equals(System.DBNull.Value))
                              {
                                  sStr = "Printer Schedule: " + tRow1["printtime"].ToString();
                                  sPrice = sStr; 
                              }
                      
                  }
                  else if (tDeleted && tFinished)
                  {
                      
                      tBt1.BackColor = color1;
                      tBt2.BackColor = color1;
                      tBt3.BackColor = color1;
                  
                  }
                  else if (tFinished)
                  {
                      tBt1.BackColor = finishedcolor;
                      tBt2.BackColor = finishedcolor;
                      tBt3.BackColor = finishedcolor;
                  }
                  else if (tRow1["printtime"].Equals(System.DBNull.Value))
                  {
                      if (Convert.ToInt32(tSplitID) % 2 == 1 && Convert.ToInt32(tSplitID) > 0)
                      {
                          tBt1.BackColor = System.Drawing.Color.LightPink;
                          tBt2.BackColor = System.Drawing.Color.LightPink;
                          tBt3.BackColor = System.Drawing.Color.LightPink;
                      }
                      else if (Convert.ToInt32(tSplitID) % 2 == 0 && Convert.ToInt32(tSplitID) > 0)
                      {
                          tBt1.BackColor = System.Drawing.Color.LightYellow;
                          tBt2.BackColor = System.Drawing.Color.LightYellow;
                          tBt3.BackColor = System.Drawing.Color.LightYellow;
                      }
                      else
                      {
                          tBt1.BackColor = color2;
                          tBt2.BackColor = color2;
                          tBt3.BackColor = color2;
                      }
                  }
                  else
                  {
                      tBt1.BackColor = color2;
                      tBt2.BackColor = color2;
                      tBt3.BackColor = color2;

                      // Rows with a print time get color2, and printcolor while that time is still
                      // later than the server clock, in which case both texts are rebuilt from the
                      // special lines.
                      DateTime ts0 = MainLib.GetServerDateTime();
                      if (
                          (!tRow1["printtime"].Equals(System.DBNull.Value)) && 
                          (
                          Convert.ToDateTime(tRow1["printtime"]).CompareTo(  ts0  ) > 0
                          ))
                      {
                          tBt1.BackColor = printcolor;
                          tBt2.BackColor = printcolor;
                          tBt3.BackColor = printcolor;
                          sStr = CNN.config("SpecialTextForOrder") + AddTextTemp;
                          sPrice = AddNextLine;
                      }
                  }

                  double tDiscount = 0;
                  // A discount value that can't be converted counts as no discount.
                  try
                  {
                      tDiscount = Convert.ToDouble(tRow1["discount"]);
                  }
                  catch
                  {
                      tDiscount = 0;
                  }
                  // Stays empty here, so it adds nothing to the name text.
                  string tDiscountText = "";

                  int tColumnPosition = 0;
                  int tColumnWidth = iButtonWidth;
                  // Rows with DishID "999999" show "#" plus the one-based index and the price text
                  // instead of a dish name.
                  if (tStr == "999999")
                  {
                      sName = "#" + (Convert.ToInt32(tRow1["indexs"]) + 1) + "    " + pText2 ;
                  }
                  else
                  {
                      // Style 0 wraps name and description to iButtonWidth. Style 1 builds one
                      // line over all three columns: a quantity prefix when quantity is not 1 or
                      // Print1xFor1Dish is set, the description, AfterNumber, the price and then
                      // the name; quantity 2 gives "2" + description + AfterNumber + " " + price +
                      // " " + name.
                      if (CNN.intConfig("MenuListStyle") == 0)
                      {
                          sName = CNN.showMenuStr(tDishName + tDiscountText + sStr9, OrderMenuFont, iButtonWidth );
                      }
                      else
                      {
                          sName = ((tQty != 1 || CNN.boolConfig("Print1xFor1Dish")) ? Common.Globals.rdstr(tQty.ToString(), 5).Trim() : "")
                              + sStr9.Trim()
                              + ((tQty != 1 || CNN.boolConfig("Print1xFor1Dish")) ? AfterNumber + " " : "") 
                              + pText2 + " " + tDishName.Trim() + tDiscountText.Trim();
                          sName = CNN.showMenuLine(sName, OrderMenuFont, iButtonWidth + WidthQty + WidthPrice);
                      }
                  }
                  
                  // h is the row's special-line count; hh is reset to 0 for every row.
                  h = getSPNum(i + 1) + hh;
                  
                  // A clicked unfinished row with inline editing in single-select mode reserves no
                  // extra height unless it is the page's last row, because its edit buttons are
                  // added below it.
                  if (!CNN.boolConfig("MenulistSpNoShowEdit") && Convert.ToBoolean(tRow1["clicked"])  && !MultiSelect && !tFinished)
                     
                  {
                      if ( i < iCurrPageEndIndex - 1)
                         h = 0;
                  }
                  
                  // Style 0 appends the special text as a second line and "(More special ...)"
                  // when the specials were capped at s. Extra height is (h - 1) * (iSpButtonHeight
                  // - 1), limited to s - 1 lines: with iSpButtonHeight 20, h = 3 and s = 2 it is
                  // 19.
                  if (CNN.intConfig("MenuListStyle") == 0)
                  {
                      sName = sName + Common.Globals.CRLF + sStr.Trim();
                 
                      if (l >= s && tRows.Length > s) 
                      {
                          sName = sName + "(More special  ...)";
                      }


                      if (h > 1) tColumnPosition = ((h - 1) * (iSpButtonHeight-1) ) ;

                      if (h > s) tColumnPosition = ((s - 1) * (iSpButtonHeight-1));

                      if (h < 1) tColumnPosition -= 2;//去掉小直条 

                  }
                  

                  if (CNN.intConfig("MenuListStyle") == 1)
                  {
                      int iSepcAdded1 = 1;
                      // Style 1 appends the special text through showMenuSecondLine, sized to the
                      // full row width.
                      sName = sName + CNN.showMenuSecondLine(sStr, OrderMenuFont, ref iSepcAdded1, iButtonWidth + WidthQty + WidthPrice);
                      
                      tColumnPosition = Convert.ToInt32 (arrPnlistItemHeight[i]);
                  }


                  // In both styles, the height used for the three buttons below is iButtonHeight
                  // plus arrPnlistItemHeight[i].
                  tColumnPosition = Convert.ToInt32(arrPnlistItemHeight[i]);
                   
                  // Button names carry the view index i, as i, "Qty" + i and "Price" + i, so each
                  // row's three buttons are told apart by that index.
                  Common.Globals.SetMyButton(tBt1, i.ToString(), sName, 1, LocateY, tColumnWidth, iButtonHeight + tColumnPosition, 100 + i, System.Windows.Forms.FlatStyle.Flat, OrderMenuFont);
                  tBt1.TextAlign = System.Drawing.ContentAlignment.TopLeft;
                  string qtyString = tQty.ToString();
                  if (tDeleted) qtyString = "";
                  // In style 1 the name button spans all three columns; the quantity and price
                  // buttons are still built but only style 0 adds them to the panel.
                  if (CNN.intConfig("MenuListStyle") == 1)
                  {
                     tBt1.Width = iButtonWidth + WidthQty + WidthPrice;
                  }
                  Common.Globals.SetMyButton(tBt2, "Qty" + i, qtyString, iButtonWidth, LocateY, WidthQty, iButtonHeight + tColumnPosition, 5000 + i, System.Windows.Forms.FlatStyle.Flat, OrderMenuFont);
                  tBt2.TextAlign = System.Drawing.ContentAlignment.TopCenter;

                  // A positive discount goes on a second line of the price button as "-" plus the
                  // amount.
                  if (tDiscount > 0)
                  {
                      pText2 = pText2 + "\r\n-" + Common.Globals.rdm(tDiscount).Trim();
                  }
                  Common.Globals.SetMyButton(tBt3, "Price" + i, pText2, iButtonWidth + WidthQty, LocateY, WidthPrice, iButtonHeight + tColumnPosition, 6000 + i, System.Windows.Forms.FlatStyle.Flat, OrderMenuFont);
                  tBt3.TextAlign = System.Drawing.ContentAlignment.TopRight;

                  // LocateY now points just below this row, which is where inline edit buttons and
                  // the popup panel are placed.
                  LocateY = LocateY + iButtonHeight + tColumnPosition;
                  FullSize = FullSize + iButtonHeight + tColumnPosition;
                  // A row whose bottom would pass PnListbk is not added and the loop ends, so a
                  // row is always either fully shown or left for the next page.
                  if (LocateY <= PnListbk.Height)
                  {
                      if (CNN.intConfig("MenuListStyle") == 0)
                      {
                          Pnlist.Controls.Add(tBt2);    //...add Controls to panel
                          Pnlist.Controls.Add(tBt3);
                      }
                          
                      Pnlist.Controls.Add(tBt1);
                      // A 20 by 20 label in the button's colour, 2 pixels inside the bottom-right
                      // corner (top-right in style 1), brought in front of the button and wired to
                      // its own click handler.
                      System.Windows.Forms.Label Label11 = new System.Windows.Forms.Label();
                      Label11.Name = "Label" + i;
                      Label11.Width = 20; Label11.Height = 20; Label11.BackColor = tBt1.BackColor;
                      Label11.Top = tBt1.Top + tBt1.Height - Label11.Height - 2;
                      Label11.Left = tBt1.Left + tBt1.Width - Label11.Width-2;
                      if (CNN.intConfig("MenuListStyle") == 1)
                      {
                          Label11.Top = tBt1.Top + 2; 
                      }
                      Pnlist.Controls.Add(Label11);
                      Label11.BringToFront();
                      // With splitMode "1" no click handlers are attached, so the rows respond to
                      // no clicks from here.
                      if (splitMode != "1")
                      {
                          tBt1.Click += new System.EventHandler(listbnclick);
                          Label11.Click += new System.EventHandler(listMyLableclick);

                          if (CNN.intConfig("MenuListStyle") == 0)
                          {
                              tBt2.Click += new System.EventHandler(listbnclickQ);
                              tBt3.Click += new System.EventHandler(listbnclickP);
                          }
                      }
                      // tListNum and CurrPageButtonNum count the rows added to the panel; tListNum
                      // also drives addBlankButtons and the paging adjustment.
                      tListNum++;
                      CurrPageButtonNum = CurrPageButtonNum + 1;
                  }
                  else
                  {
                      break;
                  }

                  // Popup editing: for a clicked, unfinished, single-select row with specials,
                  // palPopupSpEdit is placed just under the row. startY is 100 on wide panels and
                  // 25 on those under 300, and sets both the panel's left offset and its width.
                  // The panel is cleared and refilled, so only the last such row keeps it.
                  if ( Convert.ToBoolean(tRow1["clicked"]) && !MultiSelect  && !tFinished && l > 0 && CNN.boolConfig("PopupSpEditPanel"))
                  {
                      int startY = 100;
                      palPopupSpEdit.Visible = true;
                      palPopupSpEdit.Top = Pnlist.Top + LocateY - 5;
                      if (CNN.intConfig("PnListWidth") < 300)
                      {
                          startY = 25;
                          palPopupSpEdit.Top = Pnlist.Top + LocateY - 5;
                      }
                      palPopupSpEdit.Width = CNN.intConfig("PnListWidth") - startY-4;
                      palPopupSpEdit.Left = Pnlist.Left + startY+4;

                      if (CNN.intConfig("PnListWidth") < 300 && CNN.intConfig("MenuListStyle") == 1)
                      {
                          palPopupSpEdit.Left = Pnlist.Left + 2;
                      }
                      else if (CNN.intConfig("PnListWidth") >= 300 && CNN.intConfig("MenuListStyle") == 1)
                      {
                          palPopupSpEdit.Left = Pnlist.Left + startY -20 ;
                      }
                      palPopupSpEdit.BringToFront();
                      palPopupSpEdit.Controls.Clear();
                      int startY1 = 0;
                      // One line per shown special: a text button followed by "-" and "+" buttons.
                      // All three are tagged "(i + 1)_specialid" for SpPriceClick, SpSubclick1 and
                      // SpAddclick1. Here addfee holds only this special's fee, not a running sum.
                      for (t = 0; t < l; t++)
                      {
                          t1 = Convert.ToInt32(tRows[t]["specialid"]);

                          tText = "";

                          CNN.getspecialname(t1, ref tText, CNN.enLang);

                          string tUnit = " ";

                          bool tNeedUnit = false;
                          if (tText.Trim().Length > 0)
                          {

                              tUnit = tText.Trim().Substring(tText.Trim().Length - 1, 1);
                          }
                          if (Common.Globals.IsNumeric(tUnit)) tNeedUnit = true;
                          tline1 = Convert.ToInt32(tRows[t]["methodid"]); 
                          addfee = (Convert.ToDouble(tRows[t]["subfee"]) * Convert.ToDouble(tRows[t]["item"]));//fee
                          double iItemQty=(Convert.ToDouble(tRows[t]["item"]));

                          int iMethodNameLen = CNN.getSpecialMethod(tline1).Trim().Length;
                          if (addfee > 0)
                          {
                              if (CNN.intConfig("MenuListStyle") == 0) tText = CNN.MiniDishName(tText, 13 - iMethodNameLen);
                          }
                          else
                          {
                              if (CNN.intConfig("MenuListStyle") == 0) tText = CNN.MiniDishName(tText, 17 - iMethodNameLen);

                          }

                          string addPrice = "";
                          if (Convert.ToDouble(tRows[t]["subfee"]) > 0.009)
                          {
                              addPrice = Common.Globals.rdm(Convert.ToDouble(tRows[t]["subfee"])).Trim();
                          }

                                  if (Convert.ToInt32(tRows[t]["item"]) == 1)
                                  {
                                      AddText = CNN.getSpecialMethod(tline1).Trim() + " " + tText.Trim() + (addPrice.Trim().Length > 0 ? (tNeedUnit ? "$" : "") + addPrice : "");
                                  }
                                  else
                                  {
                                      AddText = CNN.getSpecialMethod(tline1).Trim() + " " + Convert.ToString(tRows[t]["item"]) + "X " + tText.Trim() + (addPrice.Trim().Length > 0 ? (tNeedUnit ? "$" : "") + addPrice : "");
                              
                                  }

                              System.Windows.Forms.Button tBt11 = new System.Windows.Forms.Button();
                              System.Windows.Forms.Button tBt12 = new System.Windows.Forms.Button();
                              System.Windows.Forms.Button tBt13 = new System.Windows.Forms.Button();
                              Common.Globals.SetMyButton(tBt11, i + "SPList" + t, AddText, 0, startY1, iButtonWidth+25-startY, iButtonHeight, 100 + i+t, System.Windows.Forms.FlatStyle.Flat, OrderMenuFont);
                              tBt11.TextAlign = System.Drawing.ContentAlignment.TopCenter;
                              tBt11.Tag = (i + 1) + "_" + t1;
                              tBt11.BackColor = System.Drawing.Color.LightYellow;
                              Common.Globals.SetMyButton(tBt12, i + "SPSub" + t, "-", iButtonWidth +24-startY, startY1, WidthQty, iButtonHeight, 5000 + i+t, System.Windows.Forms.FlatStyle.Flat, OrderMenuFont);
                              tBt12.TextAlign = System.Drawing.ContentAlignment.TopCenter;
                              tBt12.Tag = (i + 1) + "_" + t1;
                              tBt12.BackColor = System.Drawing.Color.LightYellow;

                              Common.Globals.SetMyButton(tBt13, i + "SPAdd" + t, "+", iButtonWidth + WidthQty +23-startY, startY1, WidthQty, iButtonHeight, 6000 + i+t, System.Windows.Forms.FlatStyle.Flat, OrderMenuFont);
                              tBt13.TextAlign = System.Drawing.ContentAlignment.TopCenter;
                              tBt13.Tag = (i + 1) + "_" + t1;
                              tBt13.BackColor = System.Drawing.Color.LightYellow;

                              // startY1 stacks the lines inside the popup panel, each
                              // iButtonHeight tall.
                              startY1 += iButtonHeight;
                              FullSize = FullSize + iButtonHeight;
                              if (LocateY <= PnListbk.Height)
                              {
                                  palPopupSpEdit.Controls.Add(tBt12);    //...add Controls to panel
                                  palPopupSpEdit.Controls.Add(tBt13);
                                  palPopupSpEdit.Controls.Add(tBt11);
                                  tBt11.Click += new System.EventHandler(SpPriceClick);
                                  tBt12.Click += new System.EventHandler(SpSubclick1);
                                  tBt13.Click += new System.EventHandler(SpAddclick1);
                              }
                              
                      }
                      // The panel is as tall as its lines and moves up when it would pass the
                      // bottom of the form: with a form height of 600, Top 560 and height 80, Top
                      // becomes 520.
                      palPopupSpEdit.Height = startY1;
                      if (palPopupSpEdit.Top + startY1 > this.Height)
                      {
                          palPopupSpEdit.Top = this.Height - palPopupSpEdit.Height;
                      }
                  }
                  // Inline editing: the same three-button lines are drawn in Pnlist directly below
                  // the row, each advancing LocateY, and are added only while they still end
                  // inside PnListbk.
                  if (Convert.ToBoolean(tRow1["clicked"]) && !MultiSelect && 
                     (!CNN.boolConfig("MenulistSpNoShowEdit") ) && !tFinished && !CNN.boolConfig("PopupSpEditPanel"))
                  {
                      {
                          for (t = 0; t < l; t++)
                          {
                              t1 = Convert.ToInt32(tRows[t]["specialid"]);

                              tText = "";

                              CNN.getspecialname(t1, ref tText, CNN.enLang);

                              string tUnit = " ";

                              bool tNeedUnit = false;
                              if (tText.Trim().Length > 0)
                              {

                                  tUnit = tText.Trim().Substring(tText.Trim().Length - 1, 1);
                              }
                              if (Common.Globals.IsNumeric(tUnit)) tNeedUnit = true;
                              tline1 = Convert.ToInt32(tRows[t]["methodid"]); 
                              addfee = (Convert.ToDouble(tRows[t]["subfee"]) * Convert.ToDouble(tRows[t]["item"]));//fee
                              double iItemQty = (Convert.ToDouble(tRows[t]["item"]));

                              int iMethodNameLen = CNN.getSpecialMethod(tline1).Trim().Length;
                              if (addfee > 0)
                              {
                                  if (CNN.intConfig("MenuListStyle") == 0) tText = CNN.MiniDishName(tText, 13 - iMethodNameLen);
                              }
                              else
                              {
                                  if (CNN.intConfig("MenuListStyle") == 0) tText = CNN.MiniDishName(tText, 17 - iMethodNameLen);

                              }

                              string addPrice = "";
                              if (Convert.ToDouble(tRows[t]["subfee"]) > 0.009)
                              {
                                  addPrice = Common.Globals.rdm(Convert.ToDouble(tRows[t]["subfee"])).Trim();
                              }
                              if (Convert.ToInt32(tRows[t]["item"]) == 1)
                              {
                                  AddText = CNN.getSpecialMethod(tline1).Trim() + " " + tText.Trim() + (addPrice.Trim().Length > 0 ? (tNeedUnit ? "$" : "") + addPrice : "");
                              }
                              else
                              {
                                  AddText = CNN.getSpecialMethod(tline1).Trim() + " " + Convert.ToString(tRows[t]["item"]) + "X " + tText.Trim() + (addPrice.Trim().Length > 0 ? (tNeedUnit ? "$" : "") + addPrice : "");

                              }

                              System.Windows.Forms.Button tBt11 = new System.Windows.Forms.Button();
                              System.Windows.Forms.Button tBt12 = new System.Windows.Forms.Button();
                              System.Windows.Forms.Button tBt13 = new System.Windows.Forms.Button();
                              Common.Globals.SetMyButton(tBt11, i + "SPList" + t, AddText, 1, LocateY, iButtonWidth + 26, iButtonHeight, 100 + i + t, System.Windows.Forms.FlatStyle.Flat, OrderMenuFont);
                              tBt11.TextAlign = System.Drawing.ContentAlignment.TopCenter;
                              tBt11.Tag = (i + 1) + "_" + t1;
                              tBt11.BackColor = System.Drawing.Color.LightYellow;
                              Common.Globals.SetMyButton(tBt12, i + "SPSub" + t, "-", iButtonWidth + 26, LocateY, WidthQty, iButtonHeight, 5000 + i + t, System.Windows.Forms.FlatStyle.Flat, OrderMenuFont);
                              tBt12.TextAlign = System.Drawing.ContentAlignment.TopCenter;
                              tBt12.Tag = (i + 1) + "_" + t1;
                              tBt12.BackColor = System.Drawing.Color.LightYellow;

                              Common.Globals.SetMyButton(tBt13, i + "SPAdd" + t, "+", iButtonWidth + WidthQty + 25, LocateY, WidthQty, iButtonHeight, 6000 + i + t, System.Windows.Forms.FlatStyle.Flat, OrderMenuFont);
                              tBt13.TextAlign = System.Drawing.ContentAlignment.TopCenter;
                              tBt13.Tag = (i + 1) + "_" + t1;
                              tBt13.BackColor = System.Drawing.Color.LightYellow;

                              LocateY = LocateY + iButtonHeight;
                              FullSize = FullSize + iButtonHeight;
                              if (LocateY <= PnListbk.Height)
                              {
                                  Pnlist.Controls.Add(tBt12);    //...add Controls to panel
                                  Pnlist.Controls.Add(tBt13);
                                  Pnlist.Controls.Add(tBt11);
                                  tBt11.Click += new System.EventHandler(SpPriceClick);
                                  tBt12.Click += new System.EventHandler(SpSubclick1);
                                  tBt13.Click += new System.EventHandler(SpAddclick1);
                              }
                          }
                      }
                  }
                  // After the loop iCurrPageEndIndex holds the last row processed, which bndn and
                  // the next call's measuring pass use.
                  iCurrPageEndIndex = i;
                  iCurrPageShowLineNum++;
                  
                  // The page is full once less than one iSpButtonHeight remains.
                  // iPnlistItemIndex2Show is set to this row, then moved one on when the last
                  // added row is clicked and has fewer specials than s, one back when it has
                  // exactly s, or back by the shortfall when an unclicked page holds fewer rows
                  // than iButtonNum: iButtonNum 10 and tListNum 7 subtract 3.
                  if (LocateY > PnListbk.Height - iSpButtonHeight)
                  {
                      iPnlistItemIndex2Show = i;                      
                      if (Convert.ToBoolean(tRow1["clicked"]) && i == (iCurrPageStartIndex + tListNum-1)  && s > l)
                      {
                          iPnlistItemIndex2Show++;
                      }
                      else if (Convert.ToBoolean(tRow1["clicked"]) && i == (iCurrPageStartIndex + tListNum - 1) && l == s)
                      {
                          iPnlistItemIndex2Show--;
                      }
                      else if (!Convert.ToBoolean(tRow1["clicked"]) && tListNum < iButtonNum)
                      {
                          iPnlistItemIndex2Show -= (iButtonNum - tListNum);
                      }
  
                      break;
                  }
              }
              // addBlankButtons runs after the loop, passed the number of rows actually added.
              addBlankButtons(tListNum);

              // bndn is enabled only while the page ends before the last row: with 20 rows, an end
              // index of 12 enables it and 19 disables it.
              bndn.Enabled = iCurrPageEndIndex < tDataView.Count - 1;
              #endregion
              // The item count sums quantity over every row of the order, not just the page;
              // quantities 2 and 1.5 show "3.5".
              double totalItem2 = 0;
              for (i = 0; i <= tDataView.Count - 1; i++)
              {
                  totalItem2 +=  Convert.ToDouble(tDataView[i]["quantity"]);
              }
              
              lbItems.Text = "" + totalItem2;
              
              // Restores the panel width that was set to 0 before the controls were rebuilt.
              Pnlist.Width = PnListbk.Width;
          }

        #endregion


    }
}

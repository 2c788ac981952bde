/*
 * Builds the package (bag) ticket for the current order and passes it to CNN.PrintDateToDB for the
 * bag printer. DishList_Printer appends lines to one print table in paper order: blank lines, the
 * print time, the order type with the daily number, the waiter and table, and a divider. It then
 * writes one block per order item between the "TAG:Price Start." and "TAG:Price End." markers. The
 * printer's language setting picks which dish-name column is printed. The method reads
 * partial-class state (OrderID, OrderType, TodaysID, WaiterID, TableStr, gblpackagerow, psdb,
 * printtime, SessID) and reads configuration through CNN.
 */
using System;
using System.Collections;
using System.Data;
using System.Linq;

namespace NorraRo {
public partial class PrinterStation
{
    /// <summary>
    /// Takes no arguments and returns nothing; its only output is the print table handed to
    /// PrintDateToDB at the end, so every AddData call here decides what appears on paper and in
    /// what order.
    /// </summary>
    private void DishList_Printer()
    {
			// Every AddData below appends to this table by ref, so the order of the calls is the
			// order of the lines on the ticket.
			DataTable ptb = Common.PrintModule.getTbPrint();

            string lines = "";
            // bagprt serves both as the row index into printertb and as the printer number passed
            // to PrintDateToDB.
            int bagprt = CNN.bagprinter;	//包装打印机编号

            // Language codes used below: "0" prints English names, "1" the first name column, "3"
            // the third-language column, and "2" prints both in sequence; a blank setting falls
            // back to "1". Later tags use Convert.ToInt32(lang), so the value must be numeric.
            string lang = "1";
			lang = CNN.printertb.Rows[bagprt]["language"].ToString().Trim();	//打印机中配置的语言

			if (lang.Length == 0) lang = "1";

            string lastchar = "";
			bool special = false;

            // A split mode of "1" makes each item price print as a share, like "15.00/3". When the
            // order was not split from another, the order itself is the source.
            string _orderspilt = CNN.SplitMode(OrderID);	//分单
            string _splitfrom = CNN.SplitFrom(OrderID);

            if (_splitfrom == "") _splitfrom = OrderID.ToString();

            // The share count is SplitNum plus one: if SplitNum returns 2, _split is 3.
            int _split = CNN.SplitNum(Convert.ToInt32(_splitfrom)) + 1;		//分单份数

            // Because the test is <=, the loop runs one more time than the setting: a setting of 2
            // gives 3 blank lines, plus the one added right after.
            for(int z=0; z<=CNN.intConfig("BlankNoInPackageTop"); z++)	//配置中设定的，包装订单票顶端空行
            {
                Common.PrintModule.AddData(ref ptb, " ", FontName[1], 4);	//增加空格键
            }
            
            Common.PrintModule.AddData(ref ptb, " ", FontName[1], 4);

            // When this setting is on, only the date is printed, in yyyy-MM-dd form. Otherwise the
            // full date and time is printed, switched to the 12-hour string when 12HoursFormat is
            // set.
            if (CNN.boolConfig("PackageNotPrintTime"))	//配置中设定的，包装订单不需打印时间
            {
                lines = string.Format("{0:yyyy-MM-dd}",printtime).Trim();

                Common.PrintModule.AddData(ref ptb, lines, 
                        CNN.getPreFontName("package", "printtime"), 
                        CNN.getPreFontSize("package", "printtime"), 
                        CNN.getPreFontStyle("package", "printtime"), 
                        CNN.getPreFontCenter("package", "printtime"));
            }
            else	//配置中设定的，包装订单需打印时间
            {
				lines = printtime.ToString();
				if (CNN.boolConfig("12HoursFormat")) lines = CNN.GetDateTimeStr12(printtime);

                Common.PrintModule.AddData(ref ptb, lines,
                        CNN.getPreFontName("package", "printtime"),
                        CNN.getPreFontSize("package", "printtime"),
                        CNN.getPreFontStyle("package", "printtime"),
                        CNN.getPreFontCenter("package", "printtime"));                
            }

            // The order-type text may hold two languages joined by ThirdLanguageSeparator. With
            // "A|B" and separator "|", lang 3 keeps "B" and lang 1 keeps "A". Substring(_sep + 1)
            // skips exactly one character, so the separator is expected to be a single character.
            string oo = CNN.OrdertypesCn[OrderType];
            int _sep;
            if (CNN.Lang3 && lang == "3")
            {
                _sep = oo.IndexOf(CNN.config("ThirdLanguageSeparator"));
                if (_sep !=  -1) oo = oo.Substring(_sep + 1);
            }
            if (CNN.Lang3 && lang == "1")
            {
                _sep = oo.IndexOf(CNN.config("ThirdLanguageSeparator"));
                if (_sep != -1) oo = oo.Substring(0, _sep);
            }
            //ordertype
            if (CNN.GetBoolean(CNN.getPreContent("TodaysIDinPackage")))	//包装订单中业务序号是否打印的设置开关，即“每天单号”
            {
                // Lang 0 prints the English type, lang 1 and 3 print the trimmed text, and lang 2
                // prints both joined by a space; then "   #" with TodaysID and SplitChr is
                // appended.
                lines = (lang == "0") ? CNN.OrdertypesEn[OrderType] : ((lang == "1") || (lang == "3")) ? oo : (oo + " " + CNN.OrdertypesEn[OrderType]);
				lines += "   #" + TodaysID.ToString().Trim() + SplitChr;

				// For dine-in orders (type 1) without DineInTypeOrderNo, the line is rebuilt
				// without the daily number.
				if (OrderType == 1 && !CNN.GetBoolean(CNN.getPreContent("DineInTypeOrderNo")))
				{
					lines = (lang == "0") ? CNN.OrdertypesEn[OrderType] : ((lang == "1") || (lang == "3")) ? oo : (oo + " " + CNN.OrdertypesEn[OrderType]);	//内用订单，是否打印“每天单号”的设置开关
				}
            }
            else
            {
                lines = (lang == "0") ? CNN.OrdertypesEn[OrderType] : ((lang == "1")  || (lang == "3")) ? oo : (oo + " " + CNN.OrdertypesEn[OrderType]);
            }

            //package打印订单类型
            if (CNN.boolConfig("NeedPrintColor"))	//颜色标记
            {
                if(!CNN.boolConfig("TOGOPrintBlack"))
                {
                    Common.PrintModule.AddData(ref ptb, lines, CNN.getPreFontName("package", "ordertype"), CNN.getPreFontSize("package", "ordertype"), CNN.getPreFontStyle("package", "ordertype"), CNN.getPreFontCenter("package", "ordertype"), true);
                }
                else
                {
                    Common.PrintModule.AddData(ref ptb, lines, CNN.getPreFontName("package", "ordertype"), CNN.getPreFontSize("package", "ordertype"), CNN.getPreFontStyle("package", "ordertype"), CNN.getPreFontCenter("package", "ordertype"));
                }                
            }
            else
            {
                Common.PrintModule.AddData(ref ptb, lines, CNN.getPreFontName("package", "ordertype"), CNN.getPreFontSize("package", "ordertype"), CNN.getPreFontStyle("package", "ordertype"), CNN.getPreFontCenter("package", "ordertype"));
            }
            
            {
                // A WaiterID of -1 means no waiter, and the waiter line is skipped.
                if (WaiterID != -1)
                {
					// Rows.Find needs a primary key on emdatatable. It returns null for an unknown
					// waiter ID, and the name is then left blank.
					DataRow dr = CNN.emdatatable.Rows.Find(WaiterID);	//DataTable.Rows有Find方法，得到DataRow.
					string name = dr == null ? "" : dr["fname"].ToString() + " " + dr["lname"].ToString();	//在员工表中找到名字

                    Common.PrintModule.AddData(ref ptb, CNN.prtWaiterRole(WaiterID) + name, 
                        CNN.getPreFontName("package", "waiter"), 
                        CNN.getPreFontSize("package", "waiter"), 
                        CNN.getPreFontStyle("package", "waiter"),
                        CNN.getPreFontCenter("package", "waiter"));
                }
                //table
				if (OrderType == 1 && !CNN.boolConfig("DineInSkipTableSelect") || OrderType == 4 && CNN.boolConfig("HomeBuffetJumpTablePage"))
				{
                    if (CNN.intConfig("AppEdition") > 1)
                    {
                        Common.PrintModule.AddData(ref ptb, "Table: " + TableStr,
                            CNN.getPreFontName("package", "table"),
                            CNN.getPreFontSize("package", "table"),
                            CNN.getPreFontStyle("package", "table"),
                            CNN.getPreFontCenter("package", "table"));
                        if (CNN.boolConfig("IfNeedHostFunction"))
                        {
                            Common.PrintModule.AddData(ref ptb, "Number of Person(s): " + iTotalCustomer,
                                CNN.getPreFontName("package", "person"),
                                CNN.getPreFontSize("package", "person"),
                                CNN.getPreFontStyle("package", "person"),
                                CNN.getPreFontCenter("package", "person"));
                        }
                    }
				}
            }
            // The divider separates the header from the item lines.
            Common.PrintModule.AddData(ref ptb, CNN.Print_Line, FontName[3], 10, 0, CNN.getPreFontCenter("package", "line3"));

			DataTable packagedt;

            // The item list is rebuilt from GetOrderDetailInfo2 only when both short-print options
            // are on; otherwise the rows already held in gblpackagerow are printed.
            if (CNN.boolConfig("IsPrintShort") && CNN.boolConfig("PrintPackageShort")	)
            {
				packagedt = new DataTable();

                gblpackagerow = new System.Collections.ArrayList();

				CNN.GetOrderDetailInfo2(OrderID, ref packagedt);

                foreach (DataRow packrow in packagedt.Rows)
                {
                    gblpackagerow.Add(packrow);
                }
            }

            double totalqty = 0;

            // These markers bracket the item section inside the print table, from here to the
            // matching end tag after the loop.
            Common.PrintModule.AddData(ref ptb, "TAG:Price Start.", FontName[1], 4);

            int _lcol = CNN.intConfig("EnglishFontSizeInPackage");		//英文字体大小

			// Characters per line are the printable width divided by the English font size. For
			// example, a width of 576 and a size of 12 give 48 columns, which MenuPrintSet uses to
			// lay out the name and the price.
			int icol = Convert.ToInt32(CNN.PrintChrPix / _lcol);		//打印机中一行中最多的字符数
			int _dcol = Convert.ToInt32(CNN.PrintChrPix / 12);
			int _tcol = Convert.ToInt32(CNN.PrintChrPix / 12);

			// nohot is set on each finished (already sent) row and prtet on each unfinished row.
			// prtent records that the Addition divider was printed, so it appears at most once.
			bool nohot = false;
			bool prtet = false;
			bool prtent = false;

			int j = 0;

			for ( j = 0; j <=gblpackagerow.Count-1; j++)	//订单中的产品，打印
			{

				string dn1 = string.Empty;	//空字符

				DataRow packagerow = (DataRow)(gblpackagerow[j]);

				string dishid = packagerow["DishID"].ToString();

				// Dishes flagged as not for package printing are skipped before any tag, price or
				// quantity is handled.
				if (CNN.getDishNotPackPrt(dishid)) continue;

				// Finished rows get a void tag when deleted and void printing is on; otherwise
				// they may get a reprint tag. Unfinished rows only get the void tag.
				if(CNN.GetBoolean(packagerow["finished"]))

				{
					if(CNN.GetBoolean(packagerow["deleted"]) && CNN.GetBoolean(CNN.getPreContent("PrintVoidInformationToPackage")))
					{
						if(Convert.ToInt32(lang) > 0)
						{

							Common.PrintModule.AddData(ref ptb,"---- Voided " + CNN.VoidedDishTagPrintCnText + " ----",CNN.getPreFontName("package","voidedcn"),CNN.getPreFontSize("package","voidedcn"),CNN.getPreFontStyle("package","voidedcn"),CNN.getPreFontCenter("package","voidedcn"), CNN.boolConfig("NeedPrintColor"));

						}
						else
						{
							Common.PrintModule.AddData(ref ptb,"---- Voided ----",CNN.getPreFontName("package","voideden"),CNN.getPreFontSize("package","voideden"),CNN.getPreFontStyle("package","voideden"),CNN.getPreFontCenter("package","voideden"),CNN.boolConfig("NeedPrintColor"));

						}
					}
					else
					{
						// The reprint tag prints when PrintTagForReprint is set and either
						// OnlyNewMenuInRePrint is off, or the temporary only-new flag and
						// KitchenOnlyNewMenuInReprintControlAlone are both false.
						if(CNN.GetBoolean(CNN.getPreContent("PrintTagForReprint")) && (!CNN.boolConfig("OnlyNewMenuInRePrint") || (CNN.TempOnlyNewMenuInReprint == false && CNN.boolConfig("KitchenOnlyNewMenuInReprintControlAlone") == false)))
						{

							if(Convert.ToInt32(lang) > 0)
							{

								// With AppEdition "3", no reprint tag is printed for non-English
								// languages.
								if(CNN.config("AppEdition") == "3")
								{
								}
								else
								{
								Common.PrintModule.AddData(ref ptb,"--- Reprinting 重打 ---",CNN.getPreFontName("package","reprintcn"),CNN.getPreFontSize("package","reprintcn"),CNN.getPreFontStyle("package","reprintcn"),CNN.getPreFontCenter("package","reprintcn"));
								}
							}
							else
							{

								Common.PrintModule.AddData(ref ptb,"------ Reprinting ------",CNN.getPreFontName("package","reprinten"),CNN.getPreFontSize("package","reprinten"),CNN.getPreFontStyle("package","reprinten"),CNN.getPreFontCenter("package","reprinten"));

							}
						}
					}

					nohot = true;
				 }
				else
				{
					if(CNN.GetBoolean(packagerow["deleted"]) && CNN.GetBoolean(CNN.getPreContent("PrintVoidInformationToPackage")))
					{
						if(Convert.ToInt32(lang) > 0)
						{

							Common.PrintModule.AddData(ref ptb,"---- Voided " + CNN.VoidedDishTagPrintCnText + " ----",CNN.getPreFontName("package","voidedcn"),CNN.getPreFontSize("package","voidedcn"),CNN.getPreFontStyle("package","voidedcn"),CNN.getPreFontCenter("package","voidedcn"),CNN.boolConfig("NeedPrintColor"));

						}
						else
						{
							Common.PrintModule.AddData(ref ptb,"---- Voided ----",CNN.getPreFontName("package","voideden"),CNN.getPreFontSize("package","voideden"),CNN.getPreFontStyle("package","voideden"),CNN.getPreFontCenter("package","voideden"),CNN.boolConfig("NeedPrintColor"));

						}
					}
					prtet = true;

				}

				// != binds tighter than &, so this is nohot and prtet and not prtent and
				// SplitLinePackageAddMenu. The divider prints once, at the first row where both a
				// finished and an unfinished row have been seen, and comes before that row's item
				// line.
				if(nohot & prtet != false && prtent == false & CNN.boolConfig("SplitLinePackageAddMenu") == true)
				{
					nohot = false;
					prtent = true;
                    if (Convert.ToInt32(lang) > 0)
                    {
                        Common.PrintModule.AddData(ref ptb, "------ Addition " + CNN.AdditionDishTagPrintCnText + " ------", CNN.getPreFontName("package", "line3"), CNN.getPreFontSize("package", "line3"), CNN.getPreFontStyle("package", "line3"), CNN.getPreFontCenter("package", "line3"));
                    }
                    else
                    {
                        Common.PrintModule.AddData(ref ptb, "------------Addition--------------", CNN.getPreFontName("package", "line3"), CNN.getPreFontSize("package", "line3"), CNN.getPreFontStyle("package", "line3"), CNN.getPreFontCenter("package", "line3"));
                    }
				}


				// The item prints if it is voided with void printing on, or not yet finished, or
				// the order is split, or it is not deleted while only-new reprint mode is off. So
				// a finished row is dropped only when it is deleted without void printing, or when
				// only-new reprint mode is active, and the order is not split.
				if((CNN.GetBoolean(packagerow["deleted"]) && CNN.GetBoolean(CNN.getPreContent("PrintVoidInformationToPackage"))) || !CNN.GetBoolean(packagerow["finished"]) || _orderspilt == "1" || !(CNN.GetBoolean(packagerow["deleted"]) || (CNN.boolConfig("OnlyNewMenuInRePrint") && CNN.TempOnlyNewMenuInReprint)))
				{

					// indexs links this order line to its special-request rows in psdb through
					// DishIDindex.
					int _orderindex = Convert.ToInt32(packagerow["indexs"]);

					double _itemqty = Convert.ToDouble(packagerow["quantity"]);

						totalqty += _itemqty;

						double _dishprice = Convert.ToDouble(packagerow["dishprice"]);


						bool _isFree = CNN.GetBoolean(packagerow["freedish"]);

						double _dishfee = Convert.ToDouble(packagerow["fee"]);

						bool _isclr = CNN.GetBoolean(packagerow["Iscolor"]);

						// A non-empty description adds an extra line through SetScalePrintString,
						// and IsScaleItem on it suppresses the quantity prefix.
						lastchar = CNN.get_DishDesc(dishid);

						string dnen1 = "";
						string dncn1 = "";
						string dncrn1 = "";

						CNN.get_DishName(dishid, ref dncn1, ref dnen1, ref dncrn1);

						// The split-bag item prints only its English name, with no price or
						// specials.
						if(dishid == CNN.splitbagid)
						{
							Common.PrintModule.AddData(ref ptb,dnen1 ,CNN.getPreFontName("package","dishen1"), CNN.getPreFontSize("package","dishen1"), CNN.getPreFontStyle("package","dishen1"), CNN.getPreFontCenter("package","dishen1"));


						}
						else
						{


							CNN.ishot(ref dncn1);
							CNN.ishot(ref dnen1);
							CNN.ishot(ref dncrn1);

							dncn1 = dncn1.Trim();
							// Sub-items get the shared prefix on all three names, and special
							// tells SpMenuPrintSet to treat the row as a sub-item.
							if(CNN.isSubItem(dishid))
							{
								dnen1 = GlobalConstants.preStringOfSubItem + dnen1;
								dncn1 = GlobalConstants.preStringOfSubItem + dncn1;
								dncrn1 = GlobalConstants.preStringOfSubItem + dncrn1;
								special = true;
							}
							else
							{
								special = false;
							}
							// If the second-to-last character is ':', the last two characters are
							// cut: "Soup:A" becomes "Soup". The length check keeps Substring in
							// range for one-character names.
							if(dncn1.Length > 1)
							{
								if(dncn1.Substring(dncn1.Length -2,1) == ":") dncn1 = dncn1.Substring(0,dncn1.Length - 2);
							}
							if(dnen1.Length > 1)
							{
								if(dnen1.Substring(dnen1.Length -2,1) == ":") dnen1 = dnen1.Substring(0,dnen1.Length - 2);
							}
							if(dncrn1.Length > 1)
							{
								if(dncrn1.Substring(dncrn1.Length -2,1) == ":") dncrn1 = dncrn1.Substring(0,dncrn1.Length - 2);
							}

			                //显示特殊
			                string rem = "";



							// Selects this line's special-request rows, sorted by addid. They are
							// used both for the sub-fee total and for printing the specials.
							DataRow[] drs = psdb.Select("oid=" + OrderID + " and DishIDindex=" + _orderindex, "addid");

							double mysubfee = 0;
							// The sub-fee total sums subfee times item: rows of 0.50×2 and 1.00×1
							// give 2.00.
							foreach(DataRow drsd in drs)
							{
								double _sfee = Convert.ToDouble(drsd["subfee"]);
								int _items = Convert.ToInt32(drsd["item"]);
								mysubfee += _sfee * _items;
							}
							// A deleted line is priced at 0. Otherwise the price is dishprice
							// times quantity plus fee, less the sub-fee total when that is
							// positive: 8.00×2 + 1.00 − 2.00 = 15.00.
							double _price;
							if(CNN.GetBoolean(packagerow["deleted"]))
							{
								_price = 0;
							}
							else
							{
								_price = _dishprice * _itemqty + _dishfee;

								if(mysubfee > 0)
								{
									_price = _dishprice * _itemqty + _dishfee - mysubfee;
								}
							}

 							// && binds before ||. The prefix is three spaces for a single item
 							// when Print1xFor1Dish is off, or for a scale item; otherwise it is
 							// the quantity followed by AfterNumber.
 							rem = (_itemqty == 1 && !CNN.boolConfig("Print1xFor1Dish") || CNN.IsScaleItem(lastchar)) ? "   " : Common.Globals.rdstr(_itemqty.ToString(),5).Trim() + AfterNumber + " ";

							// Later steps override this in order: PackageNoDetailFee blanks the
							// price for order type 0, KitchenPrice off blanks it, and
							// NoPrintZeroPrice blanks "0.00". A deleted row then always shows a
							// void tag, even if the price was blanked.
							string pricestr = _isFree ? "FREE" : ((_orderspilt == "1") ? Common.Globals.rdm(_price) + "/" + _split.ToString().Trim() : Common.Globals.rdm(_price));

							if(CNN.GetBoolean(CNN.getPreContent("PackageNoDetailFee")) && OrderType == 0) pricestr = "";

							if(!CNN.GetBoolean(CNN.getPreContent("KitchenPrice")))
							{
									pricestr = "";
							}

							if(CNN.boolConfig("NoPrintZeroPrice") && pricestr.Trim() == "0.00") pricestr = ""; //零价不打印

							// Only lang "1" gets the configured void text here; other languages
							// get "(VOID)", and lang 2 replaces it again below.
							if (CNN.GetBoolean(packagerow["deleted"])) pricestr = ((lang == "1") ? "(" + CNN.VoidedDishTagPrintCnText + ")" : "(VOID)");


							// With QuantityPrintAfterPrice, the quantity moves after the price as
							// "(x2)", only when it is above 1, and the prefix is dropped.
							if (CNN.boolConfig("QuantityPrintAfterPrice"))
							{
								if (_itemqty > 1) pricestr += "(x" + Common.Globals.rdstr(_itemqty.ToString(), 5).Trim() + ")";
								rem = "";
							}

							if(lang == "0")
							{
								MenuPrintSet(rem, GlobalFunctions.RemoveComma(dnen1), pricestr, icol, ref ptb, CNN.getPreFontName("package", "dishen1"), CNN.getPreFontSize("package", "dishen1"), CNN.getPreFontStyle("package", "dishen1"), CNN.getPreFontCenter("package", "dishen1"), _isclr);
								if(lastchar != "")
								{
									lastchar = CNN.SetScalePrintString(lastchar, _itemqty, _dishprice);
									Common.PrintModule.AddData(ref ptb, lastchar,CNN.getPreFontName("package","specialen1"), CNN.getPreFontSize("package","specialen1"), CNN.getPreFontStyle("package","specialen1"), CNN.getPreFontCenter("package","specialen1"));
								}
								if(CNN.boolConfig("NotPrintSpecialInPackage") == false) SpMenuPrintSet(drs, 0, special, ref ptb, CNN.getPreFontName("package","specialen1"), CNN.getPreFontSize("package","specialen1"), CNN.getPreFontStyle("package","specialen1"), CNN.getPreFontCenter("package","specialen1"), CNN.boolConfig("NeedPrintColor"), _orderspilt, _split);//分单
							}
							else if(lang == "1")
							{
								MenuPrintSet(rem, GlobalFunctions.RemoveComma(dncn1), pricestr, icol, ref ptb, CNN.getPreFontName("package", "dishec1"), CNN.getPreFontSize("package", "dishcn1"), CNN.getPreFontStyle("package", "dishcn1"), CNN.getPreFontCenter("package", "dishcn1"), _isclr);
								if(lastchar != "")
								{
									lastchar = CNN.SetScalePrintString(lastchar, _itemqty, _dishprice);
									Common.PrintModule.AddData(ref ptb, lastchar,CNN.getPreFontName("package","specialcn1"), CNN.getPreFontSize("package","specialcn1"), CNN.getPreFontStyle("package","specialcn1"), CNN.getPreFontCenter("package","specialcn1"));
								}
								if(CNN.boolConfig("NotPrintSpecialInPackage") == false) SpMenuPrintSet(drs, 1, special, ref ptb, CNN.getPreFontName("package","specialcn1"), CNN.getPreFontSize("package","specialcn1"), CNN.getPreFontStyle("package","specialcn1"), CNN.getPreFontCenter("package","specialcn1"), CNN.boolConfig("NeedPrintColor"), _orderspilt, _split);//分单
							}
							else if(lang == "3")
							{
								MenuPrintSet(rem, GlobalFunctions.RemoveComma(dncrn1), pricestr, icol, ref ptb, CNN.getPreFontName("package", "dishec1"), CNN.getPreFontSize("package", "dishcn1"), CNN.getPreFontStyle("package", "dishcn1"), CNN.getPreFontCenter("package", "dishcn1"), _isclr);
								if(lastchar != "")
								{
									lastchar = CNN.SetScalePrintString(lastchar, _itemqty, _dishprice);
									Common.PrintModule.AddData(ref ptb, lastchar,CNN.getPreFontName("package","specialcn1"), CNN.getPreFontSize("package","specialcn1"), CNN.getPreFontStyle("package","specialcn1"), CNN.getPreFontCenter("package","specialcn1"));
								}
								if(CNN.boolConfig("NotPrintSpecialInPackage") == false) SpMenuPrintSet(drs, 3, special, ref ptb, CNN.getPreFontName("package","specialcn1"), CNN.getPreFontSize("package","specialcn1"), CNN.getPreFontStyle("package","specialcn1"), CNN.getPreFontCenter("package","specialcn1"), CNN.boolConfig("NeedPrintColor"), _orderspilt, _split);//分单
							}
							else if(lang == "2")
							{
								// Lang 2 prints each item twice. With LangSeqPrint 1, the
								// first-column name comes first with the price and the English
								// name second; otherwise the order is reversed. Specials follow
								// each name line, and the description line sits between the two.
								if(CNN.intConfig("LangSeqPrint") == 1)
								{
									if(CNN.GetBoolean(packagerow["deleted"])) pricestr = "(" + CNN.VoidedDishTagPrintCnText + ")";
									MenuPrintSet(rem, GlobalFunctions.RemoveComma(dncn1), pricestr, icol, ref ptb, CNN.getPreFontName("package", "dishec1"), CNN.getPreFontSize("package", "dishcn1"), CNN.getPreFontStyle("package", "dishcn1"), CNN.getPreFontCenter("package", "dishcn1"), _isclr);
									if(CNN.boolConfig("NotPrintSpecialInPackage") == false) SpMenuPrintSet(drs, 1, special, ref ptb, CNN.getPreFontName("package", "specialcn1"), CNN.getPreFontSize("package", "specialcn1"), CNN.getPreFontStyle("package", "specialcn1"), CNN.getPreFontCenter("package", "specialcn1"), CNN.boolConfig("NeedPrintColor"), _orderspilt, _split);//分单
								}
								else
								{
									if(CNN.GetBoolean(packagerow["deleted"])) pricestr = "(VOID)";
									MenuPrintSet(rem, GlobalFunctions.RemoveComma(dnen1), pricestr, icol, ref ptb, CNN.getPreFontName("package","dishen1"), CNN.getPreFontSize("package","dishen1"), CNN.getPreFontStyle("package","dishen1"), CNN.getPreFontCenter("package","dishen1"), _isclr);
									if(CNN.boolConfig("NotPrintSpecialInPackage") == false) SpMenuPrintSet(drs, 0, special, ref ptb, CNN.getPreFontName("package","specialen1"), CNN.getPreFontSize("package","specialen1"), CNN.getPreFontStyle("package","specialen1"), CNN.getPreFontCenter("package","specialen1"), CNN.boolConfig("NeedPrintColor"), _orderspilt, _split);//分单
								}
								if(lastchar != "")
								{
									lastchar = CNN.SetScalePrintString(lastchar, _itemqty, _dishprice);
									Common.PrintModule.AddData(ref ptb,lastchar, CNN.getPreFontName("package","specialen1"), CNN.getPreFontSize("package","specialen1"), CNN.getPreFontStyle("package","specialen1"), CNN.getPreFontCenter("package","specialen1"));
								}
								// The second name line carries no price, only the void tag when
								// the row is deleted.
								pricestr = "";
								if(CNN.intConfig("LangSeqPrint") == 1)
								{
									if(CNN.GetBoolean(packagerow["deleted"])) pricestr = "(VOID)";
									MenuPrintSet(rem, GlobalFunctions.RemoveComma(dnen1), pricestr, icol, ref ptb, CNN.getPreFontName("package","dishen1"), CNN.getPreFontSize("package","dishen1"), CNN.getPreFontStyle("package","dishen1"), CNN.getPreFontCenter("package","dishen1"), _isclr);
									if(CNN.boolConfig("NotPrintSpecialInPackage") == false) SpMenuPrintSet(drs, 0, special, ref ptb, CNN.getPreFontName("package","specialen1"), CNN.getPreFontSize("package","specialen1"), CNN.getPreFontStyle("package","specialen1"), CNN.getPreFontCenter("package","specialen1"), CNN.boolConfig("NeedPrintColor"), _orderspilt, _split);//分单
								}
								else
								{
									if(CNN.GetBoolean(packagerow["deleted"])) pricestr = "("+ CNN.VoidedDishTagPrintCnText +")";
									MenuPrintSet(rem, GlobalFunctions.RemoveComma(dncn1), pricestr, icol, ref ptb, CNN.getPreFontName("package", "dishec1"), CNN.getPreFontSize("package", "dishcn1"), CNN.getPreFontStyle("package", "dishcn1"), CNN.getPreFontCenter("package", "dishcn1"), _isclr);
									if(CNN.boolConfig("NotPrintSpecialInPackage") == false) SpMenuPrintSet(drs, 1, special, ref ptb, CNN.getPreFontName("package", "specialcn1"), CNN.getPreFontSize("package", "specialcn1"), CNN.getPreFontStyle("package", "specialcn1"), CNN.getPreFontCenter("package", "specialcn1"), CNN.boolConfig("NeedPrintColor"), _orderspilt, _split);//分单
								}
							}
						}
				 }
			}

			// Closes the item section opened by the start marker.
			Common.PrintModule.AddData(ref ptb, "TAG:Price End.", FontName[1], 4);

           // Hands the finished table to PrintDateToDB with the session, the bag printer number
           // and the same print time shown on the ticket.
           CNN.PrintDateToDB(ptb, SessID, bagprt, printtime);

    }
    }
}

/*
 * Builds the kitchen ticket for one printer and stores it through the CNN print routines. The
 * printer row index arrives as text, and that row's "language" value decides which dish names,
 * order-type text and void tags are used. Rows are appended to one print table in order: top blank
 * lines, print time, order type, split note, waiter, table, customer details and note. The dish
 * section follows between two TAG marker rows, then the bottom blank lines. The finished table
 * goes to PrintDateToDBLite when the printer's name matches the bag printer's, and to
 * PrintDateToDB otherwise.
 */
using System;
using System.Data;
using System.Collections;
using Common;

namespace NorraRo
{
	public partial class PrinterQueue
	{
		/// <summary>
		/// DocName must hold the printer row index as digits, since int.Parse throws on anything
		/// else. The same index selects the printer row in CNN.printertb, its dish rows in
		/// gblprinterrow and the target of the final store call.
		/// </summary>
		private void  Kichten_PrintPage(string DocName)
		{
			// Every AddData call below appends to this table by ref, so the ticket's row order is
			// the order of the calls in this method.
			DataTable TableTmp = Common.PrintModule.getTbPrint();
			int i = int.Parse(DocName);
			// Only 0 to 3 are used below; any other value falls back to 1. 0 prints tmpName1 with
			// the "en" font keys, 1 prints tmpName and 3 prints tmpName2 with the "cn" keys, and 2
			// prints both tmpName and tmpName1.
			int Lang = Convert.ToInt32(((DataRow)CNN.printertb.Rows[i])["language"]);
			if ((Lang < 0) || (Lang > 3))
				Lang = 1;
			string StrTmp = "";
			bool IsSpDish = false;
			ArrayList subDish;

			// The ArrayList holds DataRow objects, and the dish loop casts each one.
			subDish = gblprinterrow[i];
			
			string sSplitMode = CNN.SplitMode(this.OrderID);
			string sSplitFrom = CNN.SplitFrom(this.OrderID);
			// With no split source the order counts as its own source, so SplitNum and the ID
			// comparison at the split note still work.
			if (sSplitFrom == "")
				sSplitFrom = this.OrderID.ToString();
			// Number of orders in the split group: SplitNum of the source plus one, so a source
			// split once gives 2. Both the split header and the per-dish "/n" price suffix use it.
			int isSplitPackageNum = CNN.SplitNum(Convert.ToInt32(sSplitFrom)) + 1;

			int j = 0;
			// The loop runs while j <= the setting, so it adds setting + 1 blank rows: a value of
			// 0 still gives one, and 2 gives three.
			for (j = 0; j <= CNN.intConfig("BlankNoInKitchenTop"); j++)
			{
				Common.PrintModule.AddData(ref TableTmp, " " ,FontName[1], 4); 
			}

			// By default the time comes from printtime but the date from DateTime.Today; the
			// 12-hour option replaces the whole string with GetDateTimeStr12(printtime).
			StrTmp = (printtime.ToShortTimeString() + " " + DateTime.Today.ToShortDateString());
			if (CNN.boolConfig("12HoursFormat"))
				StrTmp = CNN.GetDateTimeStr12(printtime);
			// kitchen
			Common.PrintModule.AddData(ref TableTmp, StrTmp, CNN.getPreFontName("kitchen", "printtime"),
						CNN.getPreFontSize("kitchen", "printtime"),
						CNN.getPreFontStyle("kitchen", "printtime"),
						CNN.getPreFontCenter("kitchen", "printtime"));
			
			// The order-type text may hold two parts joined by ThirdLanguageSeparator; the next
			// two blocks keep only the part this printer's language needs.
			string s1 = CNN.OrdertypesCn[OrderType];
			int k;
            if (CNN.Lang3 && Lang == 3)
			{
				// For language 3, keep the text after the first separator. If the separator were
				// "/", "A/B" would become "B"; with no separator the text is left whole.
				k = s1.IndexOf(CNN.config("ThirdLanguageSeparator"));
				if (k != -1)
					s1 = s1.Substring(k + 1);
			}

			if (CNN.Lang3 && Lang == 1)
			{
				// For language 1, keep the text before the first separator, so "A/B" would become
				// "A".
				k = s1.IndexOf(CNN.config("ThirdLanguageSeparator"));
				if (k != -1)
					s1 = s1.Substring(0, k);
			}

            // Languages 1 and 3 use the trimmed s1, 0 uses OrdertypesEn, and 2 joins s1 and the
            // OrdertypesEn text with a space. The optional suffix adds "   #", the TodaysID and
            // SplitChr.
            if (CNN.GetBoolean(CNN.getPreContent("TodaysIDinKitchen")))
			{
                StrTmp = (Lang == 1 || Lang == 3 ? s1 : Lang == 0 ? CNN.OrdertypesEn[OrderType] : s1 + " " + CNN.OrdertypesEn[OrderType]) + "   #" + this.TodaysID.ToString().Trim() + SplitChr;
            }
            else
            {
                StrTmp = (Lang == 1 || Lang == 3 ? s1 : Lang == 0 ? CNN.OrdertypesEn[OrderType] : s1 + " " + CNN.OrdertypesEn[OrderType]);
            }

			// The edit banner needs both the config flag and isReprint, and it prints above the
			// order-type row using the "check" CustName font.
			if (CNN.boolConfig("EditOrderTagToKitchen") && isReprint)
			{
				Common.PrintModule.AddData(ref TableTmp, "--- Edit Order 改單 ---",
					CNN.getPreFontName("check", "CustName"),
					CNN.getPreFontSize("check", "CustName"),
					CNN.getPreFontStyle("check", "CustName"),
					"center");
			}
			Common.PrintModule.AddData(ref TableTmp, StrTmp, CNN.getPreFontName("kitchen", "ordertype"), 
						CNN.getPreFontSize("kitchen", "ordertype"),
						CNN.getPreFontStyle("kitchen", "ordertype"),
						CNN.getPreFontCenter("kitchen", "ordertype"));

			// Split mode "1" adds a note with the print-colour flag set. The source order shows
			// how many orders it became (e.g. "[3]"). Every other order in the group shows the
			// source's TodaysID.
			if (sSplitMode == "1")
			{
				if (OrderID == Convert.ToInt32(sSplitFrom))
				{
					StrTmp = "(Split by Amount to [" + isSplitPackageNum + "] orders)";
				}
				else
				{
					StrTmp = "(Split by Amount from :#" + CNN.getTodaysID(Convert.ToInt32(sSplitFrom)) + ")";
				}
				Common.PrintModule.AddData(ref TableTmp, StrTmp, CNN.getPreFontName("kitchen", "line1"), 
							CNN.getPreFontSize("kitchen", "line1"),
							CNN.getPreFontStyle("kitchen", "line1"),
							CNN.getPreFontCenter("kitchen", "line1"), true);
			}

			DataRow emrow;

			// A WaiterID of -1 skips the waiter row. If the ID is not found in emdatatable, the
			// row still prints the prtWaiterRole text, followed by an empty name.
			if (WaiterID != -1)
			{
				emrow = CNN.emdatatable.Rows.Find(WaiterID);
				string emname = emrow == null ? "" : ((DataRow)emrow)["fname"].ToString() + " " + ((DataRow)emrow)["lname"].ToString();
				Common.PrintModule.AddData(ref TableTmp, CNN.prtWaiterRole(WaiterID) + emname, CNN.getPreFontName("kitchen", "waiter"), 
							CNN.getPreFontSize("kitchen", "waiter"),
							CNN.getPreFontStyle("kitchen", "waiter"),
							CNN.getPreFontCenter("kitchen", "waiter"));
			}

			//Table
			if (OrderType == 1 && (!CNN.boolConfig("DineInSkipTableSelect")) ||
				OrderType == 4 && CNN.boolConfig("HomeBuffetJumpTablePage"))
			{
				// The table row is reached for OrderType 1 when DineInSkipTableSelect is off, or
				// for OrderType 4 when HomeBuffetJumpTablePage is on, because && binds before ||.
				// It also needs AppEdition above 1, and the person count additionally needs the
				// DineInkitchenNumberOfPeople content flag.
				if (CNN.intConfig("AppEdition") > 1)
				{
					Common.PrintModule.AddData(ref TableTmp, "Table: " + TableStr, CNN.getPreFontName("kitchen", "table"), 
								CNN.getPreFontSize("kitchen", "table"),
								CNN.getPreFontStyle("kitchen", "table"),
								CNN.getPreFontCenter("kitchen", "table"));

					//中途傳到廚房內用餐人數
					if (CNN.GetBoolean(CNN.getPreContent("DineInkitchenNumberOfPeople")))
						Common.PrintModule.AddData(ref TableTmp, "Number of Person(s): " + iTotalCustomer, CNN.getPreFontName("kitchen", "person"), 
									CNN.getPreFontSize("kitchen", "person"),
									CNN.getPreFontStyle("kitchen", "person"),
									CNN.getPreFontCenter("kitchen", "person"));					
				}
			}			
			
			//(Line1)
			Common.PrintModule.AddData(ref TableTmp, "----------------------------------", CNN.getPreFontName("kitchen", "line1"), 
						CNN.getPreFontSize("kitchen", "line1"),
						CNN.getPreFontStyle("kitchen", "line1"),
						CNN.getPreFontCenter("kitchen", "line1"));

			if (CNN.boolConfig("NewCustomerToKitchen"))
			{
                // The new-customer banner prints only for OrderType 0 and only when isNewCustomer
                // is set.
                if (isNewCustomer && OrderType == 0)
				{
					Common.PrintModule.AddData(ref TableTmp, "---- New customer  ----", CNN.getPreFontName("check", "CustName"), 
                                CNN.getPreFontSize("check", "CustName"),
                                CNN.getPreFontStyle("check", "CustName"),
						"center");
				}				
			}
			
			if (CNN.PrintCustomerInformationToKitchen)
			{
                // Customer details print only for OrderType 0 with a customer id of 0 or more; the
                // closing line2 divider belongs to this block too.
                if (cid > -1 && OrderType == 0)
                {                
				    // The address and "city,zip" rows need a non-empty address and
				    // CustInfoOnlyPhone off; the "Customer:" row needs only the latter.
				    if (!caddr.Equals(string.Empty) && !CNN.boolConfig("CustInfoOnlyPhone"))
				    {						
					    // FormatAddress is given the same font the address row prints in, so its
					    // layout matches the printed row.
					    var tmpFont = Common.PrintModule.getFont(CNN.getPreFontName("kitchen", "DeliverAddress"), CNN.getPreFontSize("kitchen", "DeliverAddress"), CNN.getPreFontStyle("kitchen", "DeliverAddress"));
				    	Common.PrintModule.AddData(ref TableTmp, CNN.FormatAddress(tmpFont, caddr), CNN.getPreFontName("kitchen", "DeliverAddress"), 
							CNN.getPreFontSize("kitchen", "DeliverAddress"),
							CNN.getPreFontStyle("kitchen", "DeliverAddress"),
							CNN.getPreFontCenter("kitchen", "DeliverAddress"));

                        Common.PrintModule.AddData(ref TableTmp, ccity + "," + czip, CNN.getPreFontName("kitchen", "CityZip"), CNN.getPreFontSize("kitchen", "CityZip"),
                                  CNN.getPreFontStyle("kitchen", "CityZip"),
                                  CNN.getPreFontCenter("kitchen", "CityZip"));
				    }
				
				    //add customer name, phone and note to printer
				    StrTmp = ("Customer: " + cname);
				    if (!CNN.boolConfig("CustInfoOnlyPhone"))
				    Common.PrintModule.AddData(ref TableTmp, "Customer: " + cname, CNN.getPreFontName("check", "CustName"), 
							CNN.getPreFontSize("check", "CustName"),
							CNN.getPreFontStyle("check", "CustName"),
							CNN.getPreFontCenter("kitchen", "CustName"));
				
				    // The phone row is still printed when CustInfoOnlyPhone is on, as long as a
				    // phone number exists.
				    if (!cphone.Equals(string.Empty))
				    {
					    StrTmp = "Phone: " + cphone;
					    Common.PrintModule.AddData(ref TableTmp, StrTmp, CNN.getPreFontName("kitchen", "phone"),
							CNN.getPreFontSize("kitchen", "phone"),
							CNN.getPreFontStyle("kitchen", "phone"),
							CNN.getPreFontCenter("kitchen", "phone"));
				    }
				
				    Common.PrintModule.AddData(ref TableTmp, "----------------------------------", CNN.getPreFontName("kitchen", "line2"), 
							        CNN.getPreFontSize("kitchen", "line2"),
							        CNN.getPreFontStyle("kitchen", "line2"),
                                    CNN.getPreFontCenter("kitchen", "line2"));
                }
			}

            // PrintNote
            if (CNN.GetBoolean(CNN.getPreContent("printnote")) && !(cnote == null) && !CNN.boolConfig("CustInfoOnlyPhone"))
            {
                if (!cnote.Equals(string.Empty))
                {
                    // The note prints in 24-character slices. A 50-character note gives iExSLNum
                    // 2, so slices 0–23 and 24–47 print in the loop, and then 206 prints the
                    // remaining 2 characters. A note under 24 characters prints whole at 214.
                    int iExSLNum = cnote.Length / 24;
                    if (iExSLNum > 0)
                    {
                        int l;
                        for (l = 0; l < iExSLNum; l++)
                        {
                            StrTmp = cnote.Substring(l * 24, 24);
                            Common.PrintModule.AddData(ref TableTmp, StrTmp, CNN.getPreFontName("kitchen", "printnote"),
                                        CNN.getPreFontSize("kitchen", "printnote"),
                                        CNN.getPreFontStyle("kitchen", "printnote"),
                                        CNN.getPreFontCenter("kitchen", "printnote"));
                        }
                        // After the loop l equals iExSLNum, so this takes everything from l * 24
                        // to the end.
                        StrTmp = cnote.Substring(l * 24, cnote.Length - l * 24);
                        Common.PrintModule.AddData(ref TableTmp, StrTmp, CNN.getPreFontName("kitchen", "printnote"),
                                    CNN.getPreFontSize("kitchen", "printnote"),
                                    CNN.getPreFontStyle("kitchen", "printnote"),
                                    CNN.getPreFontCenter("kitchen", "printnote"));
                    }
                    else
                    {
                        StrTmp = cnote;
                        Common.PrintModule.AddData(ref TableTmp, StrTmp, CNN.getPreFontName("kitchen", "printnote"),
                                    CNN.getPreFontSize("kitchen", "printnote"),
                                    CNN.getPreFontStyle("kitchen", "printnote"),
                                    CNN.getPreFontCenter("check", "printnote"));
                    }
                    Common.PrintModule.AddData(ref TableTmp, "----------------------------------", CNN.getPreFontName("kitchen", "line2"),
                                CNN.getPreFontSize("kitchen", "line2"),
                                CNN.getPreFontStyle("kitchen", "line2"),
                                CNN.getPreFontCenter("kitchen", "line2"));
                }
            }
			
			int iEngSize = CNN.intConfig("EnglishFontSizeInPackage");
			// Characters per dish row, passed to every MenuPrintSet call; Convert.ToInt32 rounds
			// the quotient to a whole number.
			int iPrintLen = System.Convert.ToInt32(CNN.PrintChrPix / iEngSize);//Print length
			// bAdd marks that a row with finished set has been seen and bVoid that a row without
			// it has; bAddMenu keeps the Addition divider to a single print.
			bool bAdd = false;
			bool bVoid = false;
			bool bAddMenu = false;
			double sum = 0;
			// All dish rows are added between this marker row and "TAG:Price End." near the end of
			// the method.
			Common.PrintModule.AddData(ref TableTmp, "TAG:Price Start.", FontName[1], 4);
			for (int x = 0; x < subDish.Count; x++)
			{
				DataRow drw;
				string sAfterNum;
				drw = (DataRow)subDish[x];
				// A row with finished set always gets a void banner when it is deleted. When not
				// deleted it gets a reprint banner, if PrintTagForReprint is on. The Chinese
				// reprint banner is left out when AppEdition is "3".
				if (CNN.GetBoolean(drw["finished"]))
				{
					if (CNN.GetBoolean(drw["deleted"]))
					{
                        if (Lang > 0)
                        {
                            Common.PrintModule.AddData(ref TableTmp, "---- Voided " + CNN.VoidedDishTagPrintCnText + " ----", CNN.getPreFontName("kitchen", "voidedcn"),
                                CNN.getPreFontSize("kitchen", "voidedcn"),
                                CNN.getPreFontStyle("kitchen", "voidedcn"),
                                CNN.getPreFontCenter("kitchen", "voidedcn"),
                                CNN.boolConfig("NeedPrintColor"));
                        }
                        else
                        {
                            Common.PrintModule.AddData(ref TableTmp, "---- Voided ----", CNN.getPreFontName("kitchen", "voideden"),
                                CNN.getPreFontSize("kitchen", "voideden"),
                                CNN.getPreFontStyle("kitchen", "voideden"),
                                CNN.getPreFontCenter("kitchen", "voideden"),
                                CNN.boolConfig("NeedPrintColor"));
                        }
					}
					else
					{
						if (CNN.GetBoolean(CNN.getPreContent("PrintTagForReprint")))
						{
                            if (Lang > 0)
                            {
                                if (CNN.config("AppEdition") != "3")
                                    Common.PrintModule.AddData(ref TableTmp, "--- Reprinting 重打 ---", CNN.getPreFontName("kitchen", "reprintcn"),
                                        CNN.getPreFontSize("kitchen", "reprintcn"),
                                        CNN.getPreFontStyle("kitchen", "reprintcn"),
                                        CNN.getPreFontCenter("kitchen", "reprintcn"));
                            }
                            else
                            {
                                Common.PrintModule.AddData(ref TableTmp, "------ Reprinting ------", CNN.getPreFontName("kitchen", "reprinten"),
                                    CNN.getPreFontSize("kitchen", "reprinten"),
                                    CNN.getPreFontStyle("kitchen", "reprinten"),
                                    CNN.getPreFontCenter("kitchen", "reprinten"));
                            }
						}
					}
					bAdd = true;
				}
				else
				{
					// A row without finished set gets a void banner only when deleted and only if
					// PrintVoidInformationToKitchen is on.
					if (CNN.GetBoolean(drw["deleted"]))
					{
						if (CNN.GetBoolean(CNN.getPreContent("PrintVoidInformationToKitchen")))
						{
                            if (Lang > 0)
                            {
                                Common.PrintModule.AddData(ref TableTmp, "---- Voided " + CNN.VoidedDishTagPrintCnText + " ----", CNN.getPreFontName("kitchen", "voidedcn"),
                                    CNN.getPreFontSize("kitchen", "voidedcn"),
                                    CNN.getPreFontStyle("kitchen", "voidedcn"),
                                    CNN.getPreFontCenter("kitchen", "voidedcn"),
                                    CNN.boolConfig("NeedPrintColor"));
                            }
                            else
                            {
                                Common.PrintModule.AddData(ref TableTmp, "---- Voided ----", CNN.getPreFontName("kitchen", "voideden"),
                                    CNN.getPreFontSize("kitchen", "voideden"),
                                    CNN.getPreFontStyle("kitchen", "voideden"),
                                    CNN.getPreFontCenter("kitchen", "voideden"),
                                    CNN.boolConfig("NeedPrintColor"));
                            }
						}
					}
					bVoid = true;
				}

				// The divider prints once, before the first row where both kinds have been seen.
				// For rows finished, finished, unfinished, it appears just before the third row's
				// name line. bAddMenu then blocks any second divider.
				if (bAdd && bVoid && !bAddMenu && CNN.boolConfig("SplitLineKitchenAddMenu"))
				{
					bAdd = false;
					bAddMenu = true;
                    if (Lang > 0)
                    {
                        Common.PrintModule.AddData(ref TableTmp, "------ Addition " + CNN.AdditionDishTagPrintCnText + " ------", CNN.getPreFontName("kitchen", "line1"),
                            CNN.getPreFontSize("kitchen", "line1"),
                            CNN.getPreFontStyle("kitchen", "line1"),
                            CNN.getPreFontCenter("kitchen", "line1"));
                    }
                    else
                    {
                        Common.PrintModule.AddData(ref TableTmp, "------------Addition--------------", CNN.getPreFontName("kitchen", "line1"), 
						    CNN.getPreFontSize("kitchen", "line1"),
						    CNN.getPreFontStyle("kitchen", "line1"),
						    CNN.getPreFontCenter("kitchen", "line1"));
                    }
                    
				}

				StrTmp = string.Empty;
				string sDishId = ((DataRow)drw)["DishID"].ToString();
				int iIndex = Convert.ToInt32(((DataRow)drw)["indexs"]);
				double iQuan = Convert.ToDouble(((DataRow)drw)["quantity"]);
				double ePric = Convert.ToDouble(((DataRow)drw)["dishprice"]);
				double eFee = Convert.ToDouble(((DataRow)drw)["fee"]);
				bool isFreeDish = CNN.GetBoolean(((DataRow)drw)["freedish"]);
				bool isNeedColor = CNN.GetBoolean(((DataRow)drw)["IsColor"]);
				
				string sDishDesc = CNN.get_DishDesc(sDishId);

				// These are this order's rows in psdb that are tied to this dish's index, sorted
				// by addid. They feed both the sub-fee sum and SpMenuPrintSetK.
				DataRow[] allSub = psdb.Select("oid=" + OrderID + " and DishIDindex=" + iIndex, "addid");
				string tmpName = string.Empty;
				string tmpName1 = string.Empty;
				string tmpName2 = string.Empty;
				// get_DishName fills the three names by ref; ishot may then change each one before
				// the trimming below.
				CNN.get_DishName(sDishId, ref tmpName, ref tmpName1, ref tmpName2);
				CNN.ishot(ref tmpName);
				CNN.ishot(ref tmpName1);
				CNN.ishot(ref tmpName2);
				//If DishName ends with ":", don't print END char
				if (tmpName1.Length > 1)
				{
					// If the next-to-last character is ":", the last two characters are dropped,
					// so "Soup:!" becomes "Soup". The Length > 1 test keeps Substring(Length - 2)
					// from going below zero.
					if (tmpName1.Substring(tmpName1.Length - 2, 1) == ":")
						tmpName1 = tmpName1.Substring(0, tmpName1.Length - 2);
				}
				if (tmpName.Length > 1)
				{
					if (tmpName.Substring(tmpName.Length - 2, 1) == ":")
						tmpName = tmpName.Substring(0, tmpName.Length - 2);
				}
				if (tmpName2.Length > 1)
				{
					if (tmpName2.Substring(tmpName2.Length - 2, 1) == ":")
						tmpName2 = tmpName2.Substring(0, tmpName2.Length - 2);
				}

				//Add the sub-item prefix to begining of the sub-item's name
				if (CNN.isSubItem(sDishId))
				{
					// The sub-item prefix goes on all three names. IsSpDish is reset for every
					// row, since SpMenuPrintSetK receives it for each dish.
					tmpName = GlobalConstants.preStringOfSubItem + tmpName;
					tmpName1 = GlobalConstants.preStringOfSubItem + tmpName1;
					tmpName2 = GlobalConstants.preStringOfSubItem + tmpName2;

					IsSpDish = true;
				}
				else
				{
					IsSpDish = false;
				}

				//if the dish is FREE, add the FREE tag
				if (isFreeDish && CNN.config("KitchenFreeDishTag").Length > 0)
				{
					// The free tag is added to tmpName and tmpName1 only; tmpName2, used by
					// language 3, never gets it.
					tmpName = tmpName + CNN.config("KitchenFreeDishTag");
					tmpName1 = tmpName1 + CNN.config("KitchenFreeDishTag");
				}
				
				double subFeeSum = 0.0;
				foreach (DataRow dr in allSub)
				{
					double tmpFee = Convert.ToDouble(dr["subfee"]);
					int tmpItem = Convert.ToInt32(dr["item"]);
					// Each linked row adds subfee × item. Two rows of fee 0.5 with item 2 and item
					// 1 give 1.5.
					subFeeSum += tmpFee * tmpItem;
				}

				// dish price
				if (CNN.GetBoolean(drw["deleted"]))
				{
					sum = 0;
				}
				else
				{
                    // Price 5, quantity 2 and fee 1 give 11; a sub-fee sum of 1.5 brings it to
                    // 9.5. The sum is taken off only when it is above zero, and a deleted dish
                    // gets 0.
                    sum = ePric * iQuan + eFee;
                    if (subFeeSum > 0.0)
                    {
                        sum = ePric * iQuan + eFee - subFeeSum;
                    }
				}
                
                // Quantity text is shown when the quantity is not 1 or Print1xFor1Dish is on, and
                // never for scale items. Quantity 2 gives the trimmed rdstr text plus AfterNumber
                // and a space; otherwise three spaces hold the column.
                sAfterNum = ((iQuan != 1 || CNN.boolConfig("Print1xFor1Dish")) && !CNN.IsScaleItem(sDishDesc)) ? Common.Globals.rdstr(iQuan.ToString(), 5).Trim() + AfterNumber + " " : "   ";
				
				string sPrc;
				// A free dish shows "FREE". In split mode "1", a group of 3 shows the rdm(sum)
				// text followed by "/3"; otherwise the rdm(sum) text alone.
				sPrc = isFreeDish ? "FREE" : sSplitMode == "1" ? Common.Globals.rdm(sum) + "/" + isSplitPackageNum.ToString().Trim() : Common.Globals.rdm(sum);

				// The overrides run in order: KitchenPrice off blanks the price, NoPrintZeroPrice
				// blanks a "0.00". A deleted dish then replaces either result with a void tag.
				if (!CNN.GetBoolean(CNN.getPreContent("KitchenPrice")))
				{
					sPrc = "";
				}
                if (CNN.boolConfig("NoPrintZeroPrice") && (sPrc.Trim() == "0.00")) sPrc = "";
				if (CNN.GetBoolean(drw["deleted"]))
				{
                    // Only language 1 gets the VoidedDishTagPrintCnText tag here; 0, 2 and 3 get
                    // "(VOID)", and language 2 sets its own tags again per name row.
                    sPrc = Lang == 1 ? "(" + CNN.VoidedDishTagPrintCnText + ")" : "(VOID)";
				}
				//Price print after quantity require by Kitchen 
				if (CNN.boolConfig("QuantityPrintAfterPrice"))
				{
					// With QuantityPrintAfterPrice, a quantity of 3 turns "8.00" into "8.00(x3)"
					// and clears the leading quantity. A quantity of 1 or less drops the quantity
					// text entirely.
					if (iQuan > 1)
                        sPrc = sPrc + "(x" + Common.Globals.rdstr(iQuan.ToString(), 5).Trim() + ")";
					sAfterNum = "";
				}
				//Print Dish name from Tag and Kitchen
                if (Lang == 0)
                {
				    MenuPrintSet(sAfterNum, GlobalFunctions.RemoveComma(tmpName1), sPrc, iPrintLen, ref TableTmp, 
							    CNN.getPreFontName("kitchen", "dishen1"),
							    CNN.getPreFontSize("kitchen", "dishen1"),
							    CNN.getPreFontStyle("kitchen", "dishen1"),
							    CNN.getPreFontCenter("kitchen", "dishen1"), isNeedColor);

                    // SetScalePrintString builds the description row from the quantity and dish
                    // price; it prints after the name and before the specials.
                    if (sDishDesc != "")
					{
                        StrTmp = CNN.SetScalePrintString(sDishDesc, iQuan, ePric);
						Common.PrintModule.AddData(ref TableTmp, StrTmp, CNN.getPreFontName("kitchen", "specialen1"), 
									CNN.getPreFontSize("kitchen", "specialen1"),
									CNN.getPreFontStyle("kitchen", "specialen1"),
									CNN.getPreFontCenter("kitchen", "specialen1"));
					}

					if (!CNN.boolConfig("NotPrintSpecialInKitchen"))
						SpMenuPrintSetK(allSub, 0, IsSpDish, ref TableTmp, 
								CNN.getPreFontName("kitchen", "specialen1"),
								CNN.getPreFontSize("kitchen", "specialen1"),
								CNN.getPreFontStyle("kitchen", "specialen1"),
								CNN.getPreFontCenter("kitchen", "specialen1"),
								CNN.boolConfig("NeedPrintColor"), sSplitMode, isSplitPackageNum, i);
                }
                else if (Lang == 1)
                {
				    MenuPrintSet(sAfterNum, GlobalFunctions.RemoveComma(tmpName), sPrc, iPrintLen, ref TableTmp, 
								CNN.getPreFontName("kitchen", "dishec1"),
								CNN.getPreFontSize("kitchen", "dishcn1"),
								CNN.getPreFontStyle("kitchen", "dishcn1"),
								CNN.getPreFontCenter("kitchen", "dishcn1"), isNeedColor);
					if (sDishDesc != "")
					{
                        StrTmp = CNN.SetScalePrintString(sDishDesc, iQuan, ePric);
                        Common.PrintModule.AddData(ref TableTmp, StrTmp, CNN.getPreFontName("kitchen", "specialcn1"),
									CNN.getPreFontSize("kitchen", "specialcn1"),
									CNN.getPreFontStyle("kitchen", "specialcn1"),
									CNN.getPreFontCenter("kitchen", "specialcn1"));
					}

					if (!CNN.boolConfig("NotPrintSpecialInKitchen"))
                        SpMenuPrintSetK(allSub, 1, IsSpDish, ref TableTmp, 
									CNN.getPreFontName("kitchen", "specialcn1"),
									CNN.getPreFontSize("kitchen", "specialcn1"),
									CNN.getPreFontStyle("kitchen", "specialcn1"),
									CNN.getPreFontCenter("kitchen", "specialcn1"),
									CNN.boolConfig("NeedPrintColor"), sSplitMode, isSplitPackageNum, i);
                }
                else if (Lang == 3)
                {
                    MenuPrintSet(sAfterNum, GlobalFunctions.RemoveComma(tmpName2), sPrc, iPrintLen, ref TableTmp,
                                CNN.getPreFontName("kitchen", "dishec1"),
                                CNN.getPreFontSize("kitchen", "dishcn1"),
                                CNN.getPreFontStyle("kitchen", "dishcn1"),
                                CNN.getPreFontCenter("kitchen", "dishcn1"), isNeedColor);
                    if (sDishDesc != "")
                    {
                        StrTmp = CNN.SetScalePrintString(sDishDesc, iQuan, ePric);
                        Common.PrintModule.AddData(ref TableTmp, StrTmp, CNN.getPreFontName("kitchen", "specialcn1"),
                                    CNN.getPreFontSize("kitchen", "specialcn1"),
                                    CNN.getPreFontStyle("kitchen", "specialcn1"),
                                    CNN.getPreFontCenter("kitchen", "specialcn1"));
                    }

                    if (!CNN.boolConfig("NotPrintSpecialInKitchen"))
                        SpMenuPrintSetK(allSub, 3, IsSpDish, ref TableTmp,
                                    CNN.getPreFontName("kitchen", "specialcn1"),
                                    CNN.getPreFontSize("kitchen", "specialcn1"),
                                    CNN.getPreFontStyle("kitchen", "specialcn1"),
                                    CNN.getPreFontCenter("kitchen", "specialcn1"),
                                    CNN.boolConfig("NeedPrintColor"), sSplitMode, isSplitPackageNum, i);
                }
                else if (Lang == 2)
				{
					// Language 2 prints two name rows in the order set by LangSeqPrint. The first
					// row carries the price, or the void tag that matches its name. The
					// description prints between the first row's specials and the second name row.
					if (CNN.intConfig("LangSeqPrint") == 1)
					{
						if (CNN.GetBoolean(drw["deleted"]))
							sPrc = "(" + CNN.VoidedDishTagPrintCnText + ")";
						//Chinese names print first
						MenuPrintSet(sAfterNum, GlobalFunctions.RemoveComma(tmpName), sPrc, iPrintLen, ref TableTmp, 
									CNN.getPreFontName("kitchen", "dishec1"),
									CNN.getPreFontSize("kitchen", "dishcn1"),
									CNN.getPreFontStyle("kitchen", "dishcn1"),
									CNN.getPreFontCenter("kitchen", "dishcn1"), isNeedColor);
						//Special of one item
						if (!CNN.boolConfig("NotPrintSpecialInKitchen"))
                            SpMenuPrintSetK(allSub, 1, IsSpDish, ref TableTmp, 
											CNN.getPreFontName("kitchen", "specialcn1"),
											CNN.getPreFontSize("kitchen", "specialcn1"),
											CNN.getPreFontStyle("kitchen", "specialcn1"),
											CNN.getPreFontCenter("kitchen", "specialcn1"),
											CNN.boolConfig("NeedPrintColor"), sSplitMode, isSplitPackageNum, i);
                    }
                    else
                    {
						if (CNN.GetBoolean(drw["deleted"]))
							sPrc = "(VOID)";
						MenuPrintSet(sAfterNum, GlobalFunctions.RemoveComma(tmpName1), sPrc, iPrintLen, ref TableTmp, 
									CNN.getPreFontName("kitchen", "dishen1"),
									CNN.getPreFontSize("kitchen", "dishen1"),
									CNN.getPreFontStyle("kitchen", "dishen1"),
									CNN.getPreFontCenter("kitchen", "dishen1"), isNeedColor);
						if (!CNN.boolConfig("NotPrintSpecialInKitchen"))
                            SpMenuPrintSetK(allSub, 0, IsSpDish, ref TableTmp, 
								CNN.getPreFontName("kitchen", "specialen1"),
								CNN.getPreFontSize("kitchen", "specialen1"),
								CNN.getPreFontStyle("kitchen", "specialen1"),
								CNN.getPreFontCenter("kitchen", "specialen1"),
								CNN.boolConfig("NeedPrintColor"), sSplitMode, isSplitPackageNum, i);
                    }

					if (sDishDesc != "")
					{
                        StrTmp = CNN.SetScalePrintString(sDishDesc, iQuan, ePric);
                        Common.PrintModule.AddData(ref TableTmp, StrTmp, CNN.getPreFontName("kitchen", "specialen1"),
									CNN.getPreFontSize("kitchen", "specialen1"),
									CNN.getPreFontStyle("kitchen", "specialen1"),
									CNN.getPreFontCenter("kitchen", "specialen1"));
					}
					// Clearing the price means the second name row shows nothing at the right
					// except the void tag for its own name.
					sPrc = "";
					if (CNN.intConfig("LangSeqPrint") == 1)
					{
						if (CNN.GetBoolean(drw["deleted"]))
							sPrc = "(VOID)";
						//English names print after Chinese
                        MenuPrintSet(sAfterNum, GlobalFunctions.RemoveComma(tmpName1), sPrc, iPrintLen, ref TableTmp, 
									CNN.getPreFontName("kitchen", "dishen1"),
									CNN.getPreFontSize("kitchen", "dishen1"),
									CNN.getPreFontStyle("kitchen", "dishen1"),
									CNN.getPreFontCenter("kitchen", "dishen1"), isNeedColor);

						if (!CNN.boolConfig("NotPrintSpecialInKitchen"))
							SpMenuPrintSetK(allSub, 0, IsSpDish, ref TableTmp, 
											CNN.getPreFontName("kitchen", "specialen1"),
											CNN.getPreFontSize("kitchen", "specialen1"),
											CNN.getPreFontStyle("kitchen", "specialen1"),
											CNN.getPreFontCenter("kitchen", "specialen1"),
											CNN.boolConfig("NeedPrintColor"), sSplitMode, isSplitPackageNum, i);
                    }
                    else
                    {
						if (CNN.GetBoolean(drw["deleted"]))
							sPrc = "(" + CNN.VoidedDishTagPrintCnText + ")";

                        MenuPrintSet(sAfterNum, GlobalFunctions.RemoveComma(tmpName), sPrc, iPrintLen, ref TableTmp, 
									CNN.getPreFontName("kitchen", "dishec1"),
									CNN.getPreFontSize("kitchen", "dishcn1"),
									CNN.getPreFontStyle("kitchen", "dishcn1"),
									CNN.getPreFontCenter("kitchen", "dishcn1"), isNeedColor);

						if (!CNN.boolConfig("NotPrintSpecialInKitchen"))
                            SpMenuPrintSetK(allSub, 1, IsSpDish, ref TableTmp, 
											CNN.getPreFontName("kitchen", "specialcn1"),
											CNN.getPreFontSize("kitchen", "specialcn1"),
											CNN.getPreFontStyle("kitchen", "specialcn1"),
											CNN.getPreFontCenter("kitchen", "specialcn1"),
											CNN.boolConfig("NeedPrintColor"), sSplitMode, isSplitPackageNum, i);
                    }
				}

				// A KitchenDishBlank of 0 or less adds nothing. The x test leaves no gap after the
				// last dish, so only dishes are separated.
				int iDishBlank = CNN.intConfig("KitchenDishBlank");
				if (x < subDish.Count - 1 && iDishBlank > 0)
				{
					Common.PrintModule.AddData(ref TableTmp, " ", FontName[1], iDishBlank);
				}
			}

			// Same count rule as the top: the setting plus one blank row.
			for (j = 0; j <= CNN.intConfig("BlankNoInKitchenBottom"); j++)
			{
				Common.PrintModule.AddData(ref TableTmp, " " ,FontName[1], 4); 
			}

			Common.PrintModule.AddData(ref TableTmp, ".", FontName[1], 4);
			Common.PrintModule.AddData(ref TableTmp, "TAG:Price End.", FontName[1], 4);

			// The Lite store is used only when bagprinter is a valid row index and its pname
			// equals this printer's pname. Both stores get the same table, SessID, printer index
			// and printtime.
			if (CNN.bagprinter >= 0 && CNN.bagprinter < CNN.printertb.Rows.Count && CNN.printertb.Rows[i]["pname"].ToString() == CNN.printertb.Rows[CNN.bagprinter]["pname"].ToString())
				CNN.PrintDateToDBLite(TableTmp, SessID, i, printtime);
			else
				CNN.PrintDateToDB(TableTmp, SessID, i, printtime);
			
		}

	}
}

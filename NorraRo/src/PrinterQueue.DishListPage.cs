namespace NorraRo
{
    using System;
    using System.Data;

    public partial class PrinterQueue
    {
        /// <summary>
        /// Appends the packing slip for this order to the bag printer's queue: blank lines, date,
        /// order type, server, table, then every item line between the price tags.
        /// </summary>
        private void DishList_Printer()
        {
            DataTable tbPrint = Common.PrintModule.getTbPrint();
            string str = "";
            int bagprinter = CNN.bagprinter;
            string language = "1";
            // The language code comes from the bag printer's row. A blank value falls back to "1".
            // Codes "0", "1" and "3" print one name per item, "2" prints two, and anything else
            // prints the header but no item lines.
            language = CNN.printertb.Rows[bagprinter]["language"].ToString().Trim();
            if (language.Length == 0)
            {
                language = "1";
            }
            string str3 = "";
            bool flag = false;
            // A split mode of "1" makes each price print as "amount/parts".
            string str4 = CNN.SplitMode(this.OrderID);
            string str5 = CNN.SplitFrom(this.OrderID);
            // An order that was not split from another counts as its own source order.
            if (str5 == "")
            {
                str5 = this.OrderID.ToString();
            }
            // num2 is the part count, one more than SplitNum. For example, SplitNum 2 gives "/3".
            int num2 = CNN.SplitNum(Convert.ToInt32(str5)) + 1;
            // The loop runs up to and including the limit, so a setting of 2 adds three blank
            // lines. The line below then adds one more.
            for (int i = 0; i <= CNN.intConfig("BlankNoInPackageTop"); i++)
            {
                Common.PrintModule.AddData(ref tbPrint, " ", this.FontName[1], 4);
            }

            Common.PrintModule.AddData(ref tbPrint, " ", this.FontName[1], 4);

            // With this setting on, only the date prints. Otherwise the full time prints, in
            // 12-hour form if that is configured.
            if (CNN.boolConfig("PackageNotPrintTime"))
            {
                str = string.Format("{0:yyyy-MM-dd}", this.printtime).Trim();
                Common.PrintModule.AddData(ref tbPrint, str, CNN.getPreFontName("package", "printtime"), CNN.getPreFontSize("package", "printtime"), CNN.getPreFontStyle("package", "printtime"), CNN.getPreFontCenter("package", "printtime"));
            }
            else
            {
                str = this.printtime.ToString();

                if (CNN.boolConfig("12HoursFormat"))
                    str = CNN.GetDateTimeStr12(this.printtime);

                Common.PrintModule.AddData(ref tbPrint, str, CNN.getPreFontName("package", "printtime"), CNN.getPreFontSize("package", "printtime"), CNN.getPreFontStyle("package", "printtime"), CNN.getPreFontCenter("package", "printtime"));
            }

            string str6 = CNN.OrdertypesCn[this.OrderType];
            int index;
            // The order type name may hold two language forms joined by the separator. Code "3"
            // keeps the part after it and code "1" the part before it. The +1 skips exactly one
            // character, so the separator is taken to be one character long.
            if (CNN.Lang3 && language == "3")
            {
                index = str6.IndexOf(CNN.config("ThirdLanguageSeparator"));
                if (index != -1)
                {
                    str6 = str6.Substring(index + 1);
                }
            }
            if (CNN.Lang3 && language == "1")
            {
                index = str6.IndexOf(CNN.config("ThirdLanguageSeparator"));
                if (index != -1)
                {
                    str6 = str6.Substring(0, index);
                }
            }
            // The day's number and SplitChr go after the type name. Dine-in (type 1) drops the
            // number unless DineInTypeOrderNo is set.
            if (CNN.GetBoolean(CNN.getPreContent("TodaysIDinPackage")))
            {
                // Code "0" prints the English type. Codes "1" and "3" print the trimmed local
                // name. Every other code prints both, local name first.
                str = ((language == "0") ? CNN.OrdertypesEn[this.OrderType] : (((language == "1") || (language == "3")) ? str6 : (str6 + " " + CNN.OrdertypesEn[this.OrderType]))) + "   #" + this.TodaysID.ToString().Trim() + this.SplitChr;
                if ((this.OrderType == 1) && !CNN.GetBoolean(CNN.getPreContent("DineInTypeOrderNo")))
                {
                    str = (language == "0") ? CNN.OrdertypesEn[this.OrderType] : (((language == "1") || (language == "3")) ? str6 : (str6 + " " + CNN.OrdertypesEn[this.OrderType]));
                }
            }
            else
            {
                str = (language == "0") ? CNN.OrdertypesEn[this.OrderType] : (((language == "1") || (language == "3")) ? str6 : (str6 + " " + CNN.OrdertypesEn[this.OrderType]));
            }
            // The type line asks for colour only when colour printing is on and TOGOPrintBlack is
            // off.
            if (CNN.boolConfig("NeedPrintColor"))
            {
                if (!CNN.boolConfig("TOGOPrintBlack"))
                {
                    Common.PrintModule.AddData(ref tbPrint, str, CNN.getPreFontName("package", "ordertype"), CNN.getPreFontSize("package", "ordertype"), CNN.getPreFontStyle("package", "ordertype"), CNN.getPreFontCenter("package", "ordertype"), true);
                }
                else
                {
                    Common.PrintModule.AddData(ref tbPrint, str, CNN.getPreFontName("package", "ordertype"), CNN.getPreFontSize("package", "ordertype"), CNN.getPreFontStyle("package", "ordertype"), CNN.getPreFontCenter("package", "ordertype"));
                }
            }
            else
            {
                Common.PrintModule.AddData(ref tbPrint, str, CNN.getPreFontName("package", "ordertype"), CNN.getPreFontSize("package", "ordertype"), CNN.getPreFontStyle("package", "ordertype"), CNN.getPreFontCenter("package", "ordertype"));
            }

            // -1 means no server. Rows.Find needs the employee table to have a primary key, and a
            // server id that is not found gives a null row, so the server line is left out.
            if (this.WaiterID != -1)
            {
                DataRow row = CNN.emdatatable.Rows.Find(this.WaiterID);
                if (row != null)
                {
                    string orgStr = row["fname"].ToString() + " " + row["lname"].ToString();
                    Common.PrintModule.AddData(ref tbPrint, CNN.prtWaiterRole(this.WaiterID) + orgStr, CNN.getPreFontName("package", "waiter"), CNN.getPreFontSize("package", "waiter"), CNN.getPreFontStyle("package", "waiter"), CNN.getPreFontCenter("package", "waiter"));
                }
            }
            // The table prints only when the edition is above 1, for dine-in unless table
            // selection is skipped, or for type 4 when HomeBuffetJumpTablePage is set.
            if (((this.OrderType == 1 && !CNN.boolConfig("DineInSkipTableSelect")) || (this.OrderType == 4 && CNN.boolConfig("HomeBuffetJumpTablePage"))) && (CNN.intConfig("AppEdition") > 1))
            {
                Common.PrintModule.AddData(ref tbPrint, "Table: " + this.TableStr, CNN.getPreFontName("package", "table"), CNN.getPreFontSize("package", "table"), CNN.getPreFontStyle("package", "table"), CNN.getPreFontCenter("package", "table"));
                if (CNN.boolConfig("IfNeedHostFunction"))
                {
                    Common.PrintModule.AddData(ref tbPrint, "Number of Person(s): " + this.iTotalCustomer, CNN.getPreFontName("package", "person"), CNN.getPreFontSize("package", "person"), CNN.getPreFontStyle("package", "person"), CNN.getPreFontCenter("package", "person"));
                }
            }
            Common.PrintModule.AddData(ref tbPrint, "----------------------------------", CNN.getPreFontName("package", "line3"), CNN.getPreFontSize("package", "line3"), CNN.getPreFontStyle("package", "line3"), CNN.getPreFontCenter("package", "line3"));

            // The item list is reloaded here only when both short-print settings are on. Otherwise
            // the list already held in gblpackagerow is used as it is.
            if (CNN.boolConfig("IsPrintShort") && CNN.boolConfig("PrintPackageShort"))
            {
                DataTable loadtable = new DataTable();
                this.gblpackagerow = new System.Collections.ArrayList();

                CNN.GetOrderDetailInfo2(this.OrderID, ref loadtable);
                foreach (DataRow drow in loadtable.Rows)
                {
                    this.gblpackagerow.Add(drow);
                }
            }



            double num4 = 0.0;
            int num5 = CNN.intConfig("EnglishFontSizeInPackage");
            // This is the number of characters per line at the English font size. For example, a
            // width of 576 at size 12 gives 48. A size setting of 0 would divide by zero.
            int count = Convert.ToInt32(CNN.PrintChrPix / num5);
            int num7 = Convert.ToInt32(CNN.PrintChrPix / 12);
            int num8 = Convert.ToInt32(CNN.PrintChrPix / 12);
            bool flag2 = false;
            bool flag3 = false;
            bool flag4 = false;

            // These tags bracket the item lines and must stay paired with "TAG:Price End." below.
            Common.PrintModule.AddData(ref tbPrint, "TAG:Price Start.", this.FontName[1], 4);
            for (int m = 0; m < this.gblpackagerow.Count; m++)
            {
                str6 = string.Empty;
                DataRow row3 = (DataRow)this.gblpackagerow[m];
                string str7 = row3["DishID"].ToString();
                // Dishes marked as not printed on packing slips are skipped completely, including
                // their void and reprint marks.
                if (CNN.getDishNotPackPrt(str7))
                {
                    continue;
                }
                // Finished rows were printed before. They get a void mark, or when reprint tags
                // apply a reprint banner, except that edition 3 prints no banner for language
                // codes above 0.
                if (CNN.GetBoolean(row3["finished"]))
                {
                    if (CNN.GetBoolean(row3["deleted"]) && CNN.GetBoolean(CNN.getPreContent("PrintVoidInformationToPackage")))
                    {
                        if (Convert.ToInt32(language) > 0)
                        {
                            Common.PrintModule.AddData(ref tbPrint, "---- Voided " + CNN.VoidedDishTagPrintCnText + " ----", CNN.getPreFontName("package", "voidedcn"), CNN.getPreFontSize("package", "voidedcn"), CNN.getPreFontStyle("package", "voidedcn"), CNN.getPreFontCenter("package", "voidedcn"), CNN.boolConfig("NeedPrintColor"));
                        }
                        else
                        {
                            Common.PrintModule.AddData(ref tbPrint, "---- Voided ----", CNN.getPreFontName("package", "voideden"), CNN.getPreFontSize("package", "voideden"), CNN.getPreFontStyle("package", "voideden"), CNN.getPreFontCenter("package", "voideden"), CNN.boolConfig("NeedPrintColor"));
                        }
                    }
                    else if (CNN.GetBoolean(CNN.getPreContent("PrintTagForReprint")) && (!CNN.boolConfig("OnlyNewMenuInRePrint") || ((!CNN.TempOnlyNewMenuInReprint) && !CNN.boolConfig("KitchenOnlyNewMenuInReprintControlAlone"))))
                    {
                        
                        if (Convert.ToInt32(language) > 0)
                        {
                            if(CNN.config("AppEdition") == "3")
                            {
                            }
                            else
                            {
                                Common.PrintModule.AddData(ref tbPrint, "--- Reprinting 重打 ---", CNN.getPreFontName("package", "reprintcn"), CNN.getPreFontSize("package", "reprintcn"), CNN.getPreFontStyle("package", "reprintcn"), CNN.getPreFontCenter("package", "reprintcn"));
                            }
                        }
                        else
                        {
                            Common.PrintModule.AddData(ref tbPrint, "------ Reprinting ------", CNN.getPreFontName("package", "reprinten"), CNN.getPreFontSize("package", "reprinten"), CNN.getPreFontStyle("package", "reprinten"), CNN.getPreFontCenter("package", "reprinten"));
                        }
                    }
                    // flag2 records that a finished row was seen and flag3 that an unfinished one
                    // was seen. flag4 makes sure the Addition separator prints at most once per
                    // slip.
                    flag2 = true;
                }
                else
                {
                    if (CNN.GetBoolean(row3["deleted"]) && CNN.GetBoolean(CNN.getPreContent("PrintVoidInformationToPackage")))
                    {
                        if (Convert.ToInt32(language) > 0)
                        {
                            Common.PrintModule.AddData(ref tbPrint, "---- Voided " + CNN.VoidedDishTagPrintCnText + " ----", CNN.getPreFontName("package", "voidedcn"), CNN.getPreFontSize("package", "voidedcn"), CNN.getPreFontStyle("package", "voidedcn"), CNN.getPreFontCenter("package", "voidedcn"), CNN.boolConfig("NeedPrintColor"));
                        }
                        else
                        {
                            Common.PrintModule.AddData(ref tbPrint, "---- Voided ----", CNN.getPreFontName("package", "voideden"), CNN.getPreFontSize("package", "voideden"), CNN.getPreFontStyle("package", "voideden"), CNN.getPreFontCenter("package", "voideden"), CNN.boolConfig("NeedPrintColor"));
                        }
                    }
                    flag3 = true;
                }
                // The separator prints on the first row where both kinds have been seen, placed
                // above that row's own lines.
                if ((flag2 && (flag3 != false) && !flag4) && CNN.boolConfig("SplitLinePackageAddMenu"))
                {
                    flag2 = false;
                    flag4 = true;
                    if (Convert.ToInt32(language) > 0)
                    {
                        Common.PrintModule.AddData(ref tbPrint, "------ Addition " + CNN.AdditionDishTagPrintCnText + " ------", CNN.getPreFontName("package", "line3"), CNN.getPreFontSize("package", "line3"), CNN.getPreFontStyle("package", "line3"), CNN.getPreFontCenter("package", "line3"));
                    }
                    else
                    {
                        Common.PrintModule.AddData(ref tbPrint, "------------Addition--------------", CNN.getPreFontName("package", "line3"), CNN.getPreFontSize("package", "line3"), CNN.getPreFontStyle("package", "line3"), CNN.getPreFontCenter("package", "line3"));
                    }
                }
                // A finished row is left out, unless split mode is "1", when it was voided but
                // void printing is off, or when the only-new-items reprint mode is active and the
                // row is not a voided row with void printing on. Unfinished rows always print.
                if (!((!CNN.GetBoolean(row3["deleted"]) || !CNN.GetBoolean(CNN.getPreContent("PrintVoidInformationToPackage"))) && CNN.GetBoolean(row3["finished"]) && (str4 != "1") && (CNN.GetBoolean(row3["deleted"]) || (CNN.boolConfig("OnlyNewMenuInRePrint") && CNN.TempOnlyNewMenuInReprint))))
                {
                    int num10 = Convert.ToInt32(row3["indexs"]);
                    double num11 = Convert.ToDouble(row3["quantity"]);
                    num4 += num11;
                    double num12 = Convert.ToDouble(row3["dishprice"]);
                    bool flag5 = CNN.GetBoolean(row3["freedish"]);
                    double num13 = Convert.ToDouble(row3["fee"]);
                    bool isRedColor = CNN.GetBoolean(row3["Iscolor"]);
                    str3 = CNN.get_DishDesc(str7);
                    string orgStr = "";
                    string strcn = "";
                    string result = "";
                    CNN.get_DishName(str7, ref orgStr, ref strcn, ref result);
                    // The split-bag item prints only its name, with no quantity, price or options.
                    if (str7 == CNN.splitbagid)
                    {
                        Common.PrintModule.AddData(ref tbPrint, strcn, CNN.getPreFontName("package", "dishen1"), CNN.getPreFontSize("package", "dishen1"), CNN.getPreFontStyle("package", "dishen1"), CNN.getPreFontCenter("package", "dishen1"));
                    }
                    else
                    {
                        // Names are passed through ishot before trimming and before the sub-item
                        // prefix is added.
                        CNN.ishot(ref orgStr);
                        CNN.ishot(ref strcn);
                        CNN.ishot(ref result);

                        orgStr = orgStr.Trim();

                        // flag tells SpMenuPrintSet whether this line is a sub-item.
                        if (CNN.isSubItem(str7))
                        {
                            orgStr = GlobalConstants.preStringOfSubItem + orgStr;
                            strcn = GlobalConstants.preStringOfSubItem + strcn;
                            result = GlobalConstants.preStringOfSubItem + result;
                            flag = true;
                        }
                        else
                        {
                            flag = false;
                        }

                        // When the second-to-last character is a colon, the last two characters
                        // are dropped. For example, "Soup:A" becomes "Soup". Names of length 0 or
                        // 1 are left alone.
                        if (strcn.Length > 1)
                        {
                            if (strcn.Substring(strcn.Length - 2, 1) == ":")
                                strcn = strcn.Substring(0, strcn.Length - 2);
                        }

                        if (orgStr.Length > 1)
                        {
                            if (orgStr.Substring(orgStr.Length - 2, 1) == ":")
                                orgStr = orgStr.Substring(0, orgStr.Length - 2);
                        }

                        if (result.Length > 1)
                        {
                            if (result.Substring(result.Length - 2, 1) == ":")
                                result = result.Substring(0, result.Length - 2);
                        }

                        string quaStr = "";
                        // These are the sub-option rows of this dish line, in addid order. They
                        // are used for the total here and passed on for printing.
                        DataRow[] drows = psdb.Select("oid=" + this.OrderID + " and DishIDindex=" + num10, "addid");
                        double num15 = 0.0;
                        foreach (DataRow drow2 in drows)
                        {
                            double num16 = Convert.ToDouble(drow2["subfee"]);
                            int num17 = Convert.ToInt32(drow2["item"]);
                            // The sub-option total is fee times item count. For example, 2 × 1.50
                            // = 3.00.
                            num15 += num16 * num17;
                        }
                        double num18;
                        // A voided line is priced at zero.
                        if (CNN.GetBoolean(row3["deleted"]))
                        {
                            num18 = 0.0;
                        }
                        else
                        {
                            // Line price is unit price × quantity + fee, minus sub-options when
                            // they total more than zero. For example, 8.50 × 2 + 1.00 − 3.00 =
                            // 15.00.
                            num18 = ((num12 * num11) + num13);
                            if (num15 > 0.0)
                            {
                                num18 = ((num12 * num11) + num13) - num15;
                            }
                        }
                        // Quantity is left blank for a single item, unless Print1xFor1Dish is set,
                        // and always for scale items, whose weight prints on a separate line.
                        quaStr = ((num11 == 1.0) && !CNN.boolConfig("Print1xFor1Dish")) || CNN.IsScaleItem(str3) ? "   " : (Common.Globals.rdstr(num11.ToString(), 5).Trim() + this.AfterNumber + " ");
                        // Free dishes print "FREE". In split mode "1" the price prints as, for
                        // example, "15.00/3".
                        string str9 = flag5 ? "FREE" : ((str4 == "1") ? (Common.Globals.rdm(num18) + "/" + num2.ToString().Trim()) : Common.Globals.rdm(num18));
                        // The blanking rules run before the void tag, so a voided line still shows
                        // its tag even when prices are hidden.
                        if (CNN.GetBoolean(CNN.getPreContent("PackageNoDetailFee")) && this.OrderType == 0)
                            str9 = ""; 
                        if (!CNN.GetBoolean(CNN.getPreContent("KitchenPrice")))
                        {
                            str9 = "";
                        }
                        if (CNN.boolConfig("NoPrintZeroPrice") && (str9.Trim() == "0.00"))
                        {
                            str9 = "";
                        }
                        // Language code "1" uses the local void text. Every other code uses
                        // "(VOID)". The two-language branch below sets its own tags per name.
                        if (CNN.GetBoolean(row3["deleted"]))
                        {
                            str9 = (language == "1") ? ("(" + CNN.VoidedDishTagPrintCnText + ")") : "(VOID)";
                        }

                        // Quantity moves behind the price, and only when it is above 1. For
                        // example, "15.00(x2)".
                        if (CNN.boolConfig("QuantityPrintAfterPrice"))
                        {
                            if (num11 > 1)
                                str9 += "(x" + Common.Globals.rdstr(num11.ToString(), 5).Trim() + ")";
                            quaStr = "";
                        }

                        // Each one-language branch prints its name, scale text and options, then
                        // goes on to the next row.
                        if (language == "0")
                        {
                            this.MenuPrintSet(quaStr, GlobalFunctions.RemoveComma(strcn), str9, count, ref tbPrint, CNN.getPreFontName("package", "dishen1"), CNN.getPreFontSize("package", "dishen1"), CNN.getPreFontStyle("package", "dishen1"), CNN.getPreFontCenter("package", "dishen1"), isRedColor);
                            if (str3 != "")
                            {
                                str = CNN.SetScalePrintString(str3, num11, num12);
                                Common.PrintModule.AddData(ref tbPrint, str, CNN.getPreFontName("package", "specialen1"), CNN.getPreFontSize("package", "specialen1"), CNN.getPreFontStyle("package", "specialen1"), CNN.getPreFontCenter("package", "specialen1"));
                            }
                            if (!CNN.boolConfig("NotPrintSpecialInPackage"))
                                this.SpMenuPrintSet(drows, 0, flag, ref tbPrint, CNN.getPreFontName("package", "specialen1"), CNN.getPreFontSize("package", "specialen1"), CNN.getPreFontStyle("package", "specialen1"), CNN.getPreFontCenter("package", "specialen1"), CNN.boolConfig("NeedPrintColor"), str4, num2);
                            continue;
                        }

                        if (language == "1")
                        {
                            this.MenuPrintSet(quaStr, GlobalFunctions.RemoveComma(orgStr), str9, count, ref tbPrint, CNN.getPreFontName("package", "dishec1"), CNN.getPreFontSize("package", "dishcn1"), CNN.getPreFontStyle("package", "dishcn1"), CNN.getPreFontCenter("package", "dishcn1"), isRedColor);
                            if (str3 != "")
                            {
                                str = CNN.SetScalePrintString(str3, num11, num12);
                                Common.PrintModule.AddData(ref tbPrint, str, CNN.getPreFontName("package", "specialcn1"), CNN.getPreFontSize("package", "specialcn1"), CNN.getPreFontStyle("package", "specialcn1"), CNN.getPreFontCenter("package", "specialcn1"));
                            }
                            if (!CNN.boolConfig("NotPrintSpecialInPackage"))
                                this.SpMenuPrintSet(drows, 1, flag, ref tbPrint, CNN.getPreFontName("package", "specialcn1"), CNN.getPreFontSize("package", "specialcn1"), CNN.getPreFontStyle("package", "specialcn1"), CNN.getPreFontCenter("package", "specialcn1"), CNN.boolConfig("NeedPrintColor"), str4, num2);
                            continue;
                        }
                        if (language == "3")
                        {
                            this.MenuPrintSet(quaStr, GlobalFunctions.RemoveComma(result), str9, count, ref tbPrint, CNN.getPreFontName("package", "dishec1"), CNN.getPreFontSize("package", "dishcn1"), CNN.getPreFontStyle("package", "dishcn1"), CNN.getPreFontCenter("package", "dishcn1"), isRedColor);
                            if (str3 != "")
                            {
                                str = CNN.SetScalePrintString(str3, num11, num12);
                                Common.PrintModule.AddData(ref tbPrint, str, CNN.getPreFontName("package", "specialcn1"), CNN.getPreFontSize("package", "specialcn1"), CNN.getPreFontStyle("package", "specialcn1"), CNN.getPreFontCenter("package", "specialcn1"));
                            }
                            if (!CNN.boolConfig("NotPrintSpecialInPackage"))
                                this.SpMenuPrintSet(drows, 3, flag, ref tbPrint, CNN.getPreFontName("package", "specialcn1"), CNN.getPreFontSize("package", "specialcn1"), CNN.getPreFontStyle("package", "specialcn1"), CNN.getPreFontCenter("package", "specialcn1"), CNN.boolConfig("NeedPrintColor"), str4, num2);
                            continue;
                        }
                        // Code "2" prints the dish twice. LangSeqPrint 1 puts the second name
                        // first, and each name gets the void tag of its own language.
                        if (language == "2")
                        {
                            if (CNN.intConfig("LangSeqPrint") == 1)
                            {
                                if (CNN.GetBoolean(row3["deleted"]))
                                {
                                    str9 = "(" + CNN.VoidedDishTagPrintCnText + ")";
                                }
                                this.MenuPrintSet(quaStr, GlobalFunctions.RemoveComma(orgStr), str9, count, ref tbPrint, CNN.getPreFontName("package", "dishec1"), CNN.getPreFontSize("package", "dishcn1"), CNN.getPreFontStyle("package", "dishcn1"), CNN.getPreFontCenter("package", "dishcn1"), isRedColor);
                                if (!CNN.boolConfig("NotPrintSpecialInPackage"))
                                    this.SpMenuPrintSet(drows, 1, flag, ref tbPrint, CNN.getPreFontName("package", "specialcn1"), CNN.getPreFontSize("package", "specialcn1"), CNN.getPreFontStyle("package", "specialcn1"), CNN.getPreFontCenter("package", "specialcn1"), CNN.boolConfig("NeedPrintColor"), str4, num2);
                            }
                            else
                            {
                                if (CNN.GetBoolean(row3["deleted"]))
                                {
                                    str9 = "(VOID)";
                                }
                                this.MenuPrintSet(quaStr, GlobalFunctions.RemoveComma(strcn), str9, count, ref tbPrint, CNN.getPreFontName("package", "dishen1"), CNN.getPreFontSize("package", "dishen1"), CNN.getPreFontStyle("package", "dishen1"), CNN.getPreFontCenter("package", "dishen1"), isRedColor);
                                if (!CNN.boolConfig("NotPrintSpecialInPackage"))
                                    this.SpMenuPrintSet(drows, 0, flag, ref tbPrint, CNN.getPreFontName("package", "specialen1"), CNN.getPreFontSize("package", "specialen1"), CNN.getPreFontStyle("package", "specialen1"), CNN.getPreFontCenter("package", "specialen1"), CNN.boolConfig("NeedPrintColor"), str4, num2);
                            }
                            // The scale description sits between the two names.
                            if (str3 != "")
                            {
                                str = CNN.SetScalePrintString(str3, num11, num12);
                                Common.PrintModule.AddData(ref tbPrint, str, CNN.getPreFontName("package", "specialen1"), CNN.getPreFontSize("package", "specialen1"), CNN.getPreFontStyle("package", "specialen1"), CNN.getPreFontCenter("package", "specialen1"));
                            }

                            // The price is cleared so that it prints only on the first name line.
                            // The void tag is set again for the second line.
                            str9 = "";


                            if (CNN.intConfig("LangSeqPrint") == 1)
                            {
                                if (CNN.GetBoolean(row3["deleted"]))
                                {
                                    str9 = "(VOID)";
                                }
                                this.MenuPrintSet(quaStr, GlobalFunctions.RemoveComma(strcn), str9, count, ref tbPrint, CNN.getPreFontName("package", "dishen1"), CNN.getPreFontSize("package", "dishen1"), CNN.getPreFontStyle("package", "dishen1"), CNN.getPreFontCenter("package", "dishen1"), isRedColor);
                                if (!CNN.boolConfig("NotPrintSpecialInPackage"))
                                    this.SpMenuPrintSet(drows, 0, flag, ref tbPrint, CNN.getPreFontName("package", "specialen1"), CNN.getPreFontSize("package", "specialen1"), CNN.getPreFontStyle("package", "specialen1"), CNN.getPreFontCenter("package", "specialen1"), CNN.boolConfig("NeedPrintColor"), str4, num2);
                            }
                            else
                            {
                                if (CNN.GetBoolean(row3["deleted"]))
                                {
                                    str9 = "(" + CNN.VoidedDishTagPrintCnText + ")";
                                }
                                this.MenuPrintSet(quaStr, GlobalFunctions.RemoveComma(orgStr), str9, count, ref tbPrint, CNN.getPreFontName("package", "dishec1"), CNN.getPreFontSize("package", "dishcn1"), CNN.getPreFontStyle("package", "dishcn1"), CNN.getPreFontCenter("package", "dishcn1"), isRedColor);
                                if (!CNN.boolConfig("NotPrintSpecialInPackage"))
                                    this.SpMenuPrintSet(drows, 1, flag, ref tbPrint, CNN.getPreFontName("package", "specialcn1"), CNN.getPreFontSize("package", "specialcn1"), CNN.getPreFontStyle("package", "specialcn1"), CNN.getPreFontCenter("package", "specialcn1"), CNN.boolConfig("NeedPrintColor"), str4, num2);
                            }
                        }
                    }
                }
            }
            // Closes the tagged item block opened before the loop.
            Common.PrintModule.AddData(ref tbPrint, "TAG:Price End.", this.FontName[1], 4);
            if (CNN.printertb.Rows[bagprinter]["pname"].ToString().Trim() == CNN.printertb.Rows[CNN.bagprinter]["pname"].ToString().Trim())
            {
                CNN.PrintDateToDBLite(tbPrint, this.SessID, bagprinter, this.printtime);
            }
            else
            {
                CNN.PrintDateToDB(tbPrint, this.SessID, bagprinter, this.printtime);
            }
        }
    }
}

/*
 * Builds one printed slip for the current order as rows of a print table, then writes that table
 * to the print store for the printer at index CNN.bagprinter. DishList_Printer first reads the
 * printer's language code. It then adds, in order, blank lines, the print time, the order type
 * line, the server, the table and the guest count, a rule line, and the dish lines between two
 * price marker rows. Every dish line reads the shared CNN settings, this.gblpackagerow, psdb and
 * the order fields on this instance. The language value picks which dish names and font keys are
 * used.
 */
namespace NorraRo
{
    using System;
    using System.Data;

    public partial class PrinterQueue
    {
        /// <summary>
        /// Adds every line to tbPrint through Common.PrintModule.AddData or through MenuPrintSet
        /// and SpMenuPrintSet, in the order the lines appear on paper. Nothing reaches the printer
        /// store until the final PrintDateToDBLite or PrintDateToDB call.
        /// </summary>
        private void DishList_Printer()
        {
            DataTable tbPrint = Common.PrintModule.getTbPrint();
            string line = "";
            int bagprinter = CNN.bagprinter;
            string language = "1";
            // The language code comes from the "language" column of the printer row at index
            // CNN.bagprinter. A blank value falls back to "1". Below, "0" prints English names,
            // "1" prints nameCn, "3" prints name3 and "2" prints both nameCn and English. Any
            // other value prints no dish name lines.
            language = CNN.printertb.Rows[bagprinter]["language"].ToString().Trim();
            if (language.Length == 0)
            {
                language = "1";
            }
            string dishDesc = "";
            bool isSubItemLine = false;
            // When SplitFrom gives an empty string, the order's own id is used. splitFrom must
            // hold an integer, because Convert.ToInt32 throws on anything else.
            string splitMode = CNN.SplitMode(this.OrderID);
            string splitFrom = CNN.SplitFrom(this.OrderID);
            if (splitFrom == "")
            {
                splitFrom = this.OrderID.ToString();
            }
            // splitNum is the part count, one more than SplitNum. For example, SplitNum 2 gives "/3".
            int splitNum = CNN.SplitNum(Convert.ToInt32(splitFrom)) + 1;
            // The loop runs from 0 up to BlankNoInPackageTop inclusive, and one more blank follows
            // it. A setting of 2 therefore gives 3 blanks from the loop plus 1, so 4 blank rows.
            for (int i = 0; i <= CNN.intConfig("BlankNoInPackageTop"); i++)
            {
                Common.PrintModule.AddData(ref tbPrint, " ", this.FontName[1], 4);
            }

            Common.PrintModule.AddData(ref tbPrint, " ", this.FontName[1], 4);

            // With PackageNotPrintTime on, only the date prints as yyyy-MM-dd. Otherwise the full
            // date and time prints, in 12-hour form when 12HoursFormat is set.
            if (CNN.boolConfig("PackageNotPrintTime"))
            {
                line = string.Format("{0:yyyy-MM-dd}", this.printtime).Trim();
                Common.PrintModule.AddData(ref tbPrint, line, CNN.getPreFontName("package", "printtime"), CNN.getPreFontSize("package", "printtime"), CNN.getPreFontStyle("package", "printtime"), CNN.getPreFontCenter("package", "printtime"));
            }
            else
            {
                line = this.printtime.ToString();

                if (CNN.boolConfig("12HoursFormat"))
                    line = CNN.GetDateTimeStr12(this.printtime);

                Common.PrintModule.AddData(ref tbPrint, line, CNN.getPreFontName("package", "printtime"), CNN.getPreFontSize("package", "printtime"), CNN.getPreFontStyle("package", "printtime"), CNN.getPreFontCenter("package", "printtime"));
            }

            string orderTypeCn = CNN.OrdertypesCn[this.OrderType];
            int index;
            // The order type text can hold two parts joined by ThirdLanguageSeparator. Language
            // "3" keeps the part after the separator and language "1" keeps the part before it.
            // With a one-character separator "|" and the text "A|B", "3" keeps "B" and "1" keeps
            // "A". If the separator is not found, the text stays whole.
            if (CNN.Lang3 && language == "3")
            {
                index = orderTypeCn.IndexOf(CNN.config("ThirdLanguageSeparator"));
                if (index != -1)
                {
                    orderTypeCn = orderTypeCn.Substring(index + 1);
                }
            }
            if (CNN.Lang3 && language == "1")
            {
                index = orderTypeCn.IndexOf(CNN.config("ThirdLanguageSeparator"));
                if (index != -1)
                {
                    orderTypeCn = orderTypeCn.Substring(0, index);
                }
            }
            // The order type line shows English for "0", the trimmed text for "1" and "3", and
            // both texts for other codes. It is followed by "   #", TodaysID and SplitChr only
            // when TodaysIDinPackage is set.
            if (CNN.GetBoolean(CNN.getPreContent("TodaysIDinPackage")))
            {
                line = ((language == "0") ? CNN.OrdertypesEn[this.OrderType] : (((language == "1") || (language == "3")) ? orderTypeCn : (orderTypeCn + " " + CNN.OrdertypesEn[this.OrderType]))) + "   #" + this.TodaysID.ToString().Trim() + this.SplitChr;
                // For order type 1 the number part is dropped again unless DineInTypeOrderNo is
                // set, so the same text as the else branch prints.
                if ((this.OrderType == 1) && !CNN.GetBoolean(CNN.getPreContent("DineInTypeOrderNo")))
                {
                    line = (language == "0") ? CNN.OrdertypesEn[this.OrderType] : (((language == "1") || (language == "3")) ? orderTypeCn : (orderTypeCn + " " + CNN.OrdertypesEn[this.OrderType]));
                }
            }
            else
            {
                line = (language == "0") ? CNN.OrdertypesEn[this.OrderType] : (((language == "1") || (language == "3")) ? orderTypeCn : (orderTypeCn + " " + CNN.OrdertypesEn[this.OrderType]));
            }
            // The trailing true argument is passed to AddData only when NeedPrintColor is on and
            // TOGOPrintBlack is off. Both other paths make the same call without it.
            if (CNN.boolConfig("NeedPrintColor"))
            {
                if (!CNN.boolConfig("TOGOPrintBlack"))
                {
                    Common.PrintModule.AddData(ref tbPrint, line, CNN.getPreFontName("package", "ordertype"), CNN.getPreFontSize("package", "ordertype"), CNN.getPreFontStyle("package", "ordertype"), CNN.getPreFontCenter("package", "ordertype"), true);
                }
                else
                {
                    Common.PrintModule.AddData(ref tbPrint, line, CNN.getPreFontName("package", "ordertype"), CNN.getPreFontSize("package", "ordertype"), CNN.getPreFontStyle("package", "ordertype"), CNN.getPreFontCenter("package", "ordertype"));
                }
            }
            else
            {
                Common.PrintModule.AddData(ref tbPrint, line, CNN.getPreFontName("package", "ordertype"), CNN.getPreFontSize("package", "ordertype"), CNN.getPreFontStyle("package", "ordertype"), CNN.getPreFontCenter("package", "ordertype"));
            }

            // -1 means no server. Rows.Find needs the employee table to have a primary key, and a
            // server id that is not found gives a null row, so the server line is left out.
            if (this.WaiterID != -1)
            {
                DataRow waiterRow = CNN.emdatatable.Rows.Find(this.WaiterID);
                if (waiterRow != null)
                {
                    // The printed text is prtWaiterRole for the id followed by fname, a space and
                    // lname.
                    string waiterName = waiterRow["fname"].ToString() + " " + waiterRow["lname"].ToString();
                    Common.PrintModule.AddData(ref tbPrint, CNN.prtWaiterRole(this.WaiterID) + waiterName, CNN.getPreFontName("package", "waiter"), CNN.getPreFontSize("package", "waiter"), CNN.getPreFontStyle("package", "waiter"), CNN.getPreFontCenter("package", "waiter"));
                }
            }
            // The table line needs AppEdition above 1. It also needs either order type 1 with
            // DineInSkipTableSelect off, or order type 4 with HomeBuffetJumpTablePage on. The
            // guest count prints only inside that case, and only when IfNeedHostFunction is set.
            if (((this.OrderType == 1 && !CNN.boolConfig("DineInSkipTableSelect")) || (this.OrderType == 4 && CNN.boolConfig("HomeBuffetJumpTablePage"))) && (CNN.intConfig("AppEdition") > 1))
            {
                Common.PrintModule.AddData(ref tbPrint, "Table: " + this.TableStr, CNN.getPreFontName("package", "table"), CNN.getPreFontSize("package", "table"), CNN.getPreFontStyle("package", "table"), CNN.getPreFontCenter("package", "table"));
                if (CNN.boolConfig("IfNeedHostFunction"))
                {
                    Common.PrintModule.AddData(ref tbPrint, "Number of Person(s): " + this.iTotalCustomer, CNN.getPreFontName("package", "person"), CNN.getPreFontSize("package", "person"), CNN.getPreFontStyle("package", "person"), CNN.getPreFontCenter("package", "person"));
                }
            }
            Common.PrintModule.AddData(ref tbPrint, "----------------------------------", CNN.getPreFontName("package", "line3"), CNN.getPreFontSize("package", "line3"), CNN.getPreFontStyle("package", "line3"), CNN.getPreFontCenter("package", "line3"));

            // When both short print settings are on, gblpackagerow is replaced with the rows from
            // GetOrderDetailInfo2. Otherwise the loop below uses gblpackagerow as already set on
            // this instance, and a null list would make Count throw.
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



            double totalQuantity = 0.0;
            int englishFontSize = CNN.intConfig("EnglishFontSizeInPackage");
            // charsPerLine is the line width in characters, the width passed to MenuPrintSet. For
            // example, a PrintChrPix of 480 with a font size of 12 gives 40 characters. A font
            // size of 0 makes this step throw.
            int charsPerLine = Convert.ToInt32(CNN.PrintChrPix / englishFontSize);
            int num7 = Convert.ToInt32(CNN.PrintChrPix / 12);
            int num8 = Convert.ToInt32(CNN.PrintChrPix / 12);
            bool hasFinished = false;
            bool hasNew = false;
            bool additionLinePrinted = false;

            // This marker row and the one after the loop enclose every dish, void, reprint and
            // Addition line on the slip.
            Common.PrintModule.AddData(ref tbPrint, "TAG:Price Start.", this.FontName[1], 4);
            for (int m = 0; m < this.gblpackagerow.Count; m++)
            {
                orderTypeCn = string.Empty;
                DataRow dishRow = (DataRow)this.gblpackagerow[m];
                string dishId = dishRow["DishID"].ToString();
                // A dish flagged by getDishNotPackPrt is skipped before the finished and new flags
                // are set. It never prints and never triggers the Addition separator.
                if (CNN.getDishNotPackPrt(dishId))
                {
                    continue;
                }
                if (CNN.GetBoolean(dishRow["finished"]))
                {
                    if (CNN.GetBoolean(dishRow["deleted"]) && CNN.GetBoolean(CNN.getPreContent("PrintVoidInformationToPackage")))
                    {
                        // Convert.ToInt32 requires a numeric language code here. Every code above
                        // 0 gets the tag with VoidedDishTagPrintCnText, and "0" gets the
                        // English-only tag.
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
                            // With AppEdition "3" no reprint tag is added for codes above 0. Code
                            // "0" still gets the English tag.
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
                    // hasFinished records that a finished row was seen and hasNew that an unfinished
                    // one was seen. additionLinePrinted makes sure the Addition separator prints at
                    // most once per slip.
                    hasFinished = true;
                }
                else
                {
                    if (CNN.GetBoolean(dishRow["deleted"]) && CNN.GetBoolean(CNN.getPreContent("PrintVoidInformationToPackage")))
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
                    hasNew = true;
                }
                // The separator prints once, at the first row where both a finished and an
                // unfinished row have been seen. For rows finished, new, it comes just before the
                // new row's line. For rows new, finished, it comes before the finished row. It
                // prints even if that row's dish line is then skipped.
                if ((hasFinished && (hasNew != false) && !additionLinePrinted) && CNN.boolConfig("SplitLinePackageAddMenu"))
                {
                    hasFinished = false;
                    additionLinePrinted = true;
                    if (Convert.ToInt32(language) > 0)
                    {
                        Common.PrintModule.AddData(ref tbPrint, "------ Addition " + CNN.AdditionDishTagPrintCnText + " ------", CNN.getPreFontName("package", "line3"), CNN.getPreFontSize("package", "line3"), CNN.getPreFontStyle("package", "line3"), CNN.getPreFontCenter("package", "line3"));
                    }
                    else
                    {
                        Common.PrintModule.AddData(ref tbPrint, "------------Addition--------------", CNN.getPreFontName("package", "line3"), CNN.getPreFontSize("package", "line3"), CNN.getPreFontStyle("package", "line3"), CNN.getPreFontCenter("package", "line3"));
                    }
                }
                // The dish line is skipped only when all of these hold: the row is finished,
                // splitMode is not "1", and either the row is deleted with void printing off, or
                // both OnlyNewMenuInRePrint and TempOnlyNewMenuInReprint are on. Unfinished rows
                // always print, deleted ones included.
                if (!((!CNN.GetBoolean(dishRow["deleted"]) || !CNN.GetBoolean(CNN.getPreContent("PrintVoidInformationToPackage"))) && CNN.GetBoolean(dishRow["finished"]) && (splitMode != "1") && (CNN.GetBoolean(dishRow["deleted"]) || (CNN.boolConfig("OnlyNewMenuInRePrint") && CNN.TempOnlyNewMenuInReprint))))
                {
                    // Each of these columns must hold a value that can be converted. A DBNull in
                    // any of them makes the Convert call throw.
                    int dishIndex = Convert.ToInt32(dishRow["indexs"]);
                    double quantity = Convert.ToDouble(dishRow["quantity"]);
                    totalQuantity += quantity;
                    double dishPrice = Convert.ToDouble(dishRow["dishprice"]);
                    bool isFree = CNN.GetBoolean(dishRow["freedish"]);
                    double fee = Convert.ToDouble(dishRow["fee"]);
                    bool isRedColor = CNN.GetBoolean(dishRow["Iscolor"]);
                    dishDesc = CNN.get_DishDesc(dishId);
                    string nameCn = "";
                    string nameEn = "";
                    string name3 = "";
                    CNN.get_DishName(dishId, ref nameCn, ref nameEn, ref name3);
                    // The row whose DishID equals CNN.splitbagid prints only its English name in
                    // the dishen1 font. It gets no quantity, price, description or specials.
                    if (dishId == CNN.splitbagid)
                    {
                        Common.PrintModule.AddData(ref tbPrint, nameEn, CNN.getPreFontName("package", "dishen1"), CNN.getPreFontSize("package", "dishen1"), CNN.getPreFontStyle("package", "dishen1"), CNN.getPreFontCenter("package", "dishen1"));
                    }
                    else
                    {
                        CNN.ishot(ref nameCn);
                        CNN.ishot(ref nameEn);
                        CNN.ishot(ref name3);

                        nameCn = nameCn.Trim();

                        // isSubItemLine tells SpMenuPrintSet whether this line is a sub-item.
                        if (CNN.isSubItem(dishId))
                        {
                            nameCn = GlobalConstants.preStringOfSubItem + nameCn;
                            nameEn = GlobalConstants.preStringOfSubItem + nameEn;
                            name3 = GlobalConstants.preStringOfSubItem + name3;
                            isSubItemLine = true;
                        }
                        else
                        {
                            isSubItemLine = false;
                        }

                        // If the second-to-last character is ":", the last two characters are
                        // removed. For example, "Beef:X" becomes "Beef". The same rule follows for
                        // nameCn and name3.
                        if (nameEn.Length > 1)
                        {
                            if (nameEn.Substring(nameEn.Length - 2, 1) == ":")
                                nameEn = nameEn.Substring(0, nameEn.Length - 2);
                        }

                        if (nameCn.Length > 1)
                        {
                            if (nameCn.Substring(nameCn.Length - 2, 1) == ":")
                                nameCn = nameCn.Substring(0, nameCn.Length - 2);
                        }

                        if (name3.Length > 1)
                        {
                            if (name3.Substring(name3.Length - 2, 1) == ":")
                                name3 = name3.Substring(0, name3.Length - 2);
                        }

                        string quaStr = "";
                        // These rows match the order id and this dish's indexs value, sorted by
                        // addid. They feed both the specials fee below and the SpMenuPrintSet
                        // calls.
                        DataRow[] drows = psdb.Select("oid=" + this.OrderID + " and DishIDindex=" + dishIndex, "addid");
                        double specialsFee = 0.0;
                        foreach (DataRow special in drows)
                        {
                            double subFee = Convert.ToDouble(special["subfee"]);
                            int itemCount = Convert.ToInt32(special["item"]);
                            // specialsFee is the sum of subfee times item over those rows. For
                            // example, one row with subfee 0.5 and item 2 adds 1.0.
                            specialsFee += subFee * itemCount;
                        }
                        double amount;
                        if (CNN.GetBoolean(dishRow["deleted"]))
                        {
                            amount = 0.0;
                        }
                        else
                        {
                            // A deleted row is worth 0. Otherwise amount is price times quantity
                            // plus fee, and specialsFee is taken off only when it is above 0. For
                            // example, price 8.5, quantity 2, fee 1 and specials 1.0 give 17 + 1 -
                            // 1 = 17.
                            amount = ((dishPrice * quantity) + fee);
                            if (specialsFee > 0.0)
                            {
                                amount = ((dishPrice * quantity) + fee) - specialsFee;
                            }
                        }
                        // The quantity becomes three spaces when it is exactly 1 and
                        // Print1xFor1Dish is off, or when the description marks a scale item.
                        // Otherwise it is rdstr's trimmed text, then AfterNumber, then a space.
                        quaStr = ((quantity == 1.0) && !CNN.boolConfig("Print1xFor1Dish")) || CNN.IsScaleItem(dishDesc) ? "   " : (Common.Globals.rdstr(quantity.ToString(), 5).Trim() + this.AfterNumber + " ");
                        // A free dish shows "FREE". With splitMode "1" the amount is followed by
                        // "/" and splitNum, so a split count of 3 appends "/3".
                        string priceText = isFree ? "FREE" : ((splitMode == "1") ? (Common.Globals.rdm(amount) + "/" + splitNum.ToString().Trim()) : Common.Globals.rdm(amount));
                        // These steps run in order, and any of them can clear the price. The void
                        // tag set afterwards replaces whatever is left, so a deleted dish still
                        // shows its tag when prices are hidden.
                        if (CNN.GetBoolean(CNN.getPreContent("PackageNoDetailFee")) && this.OrderType == 0)
                            priceText = ""; 
                        if (!CNN.GetBoolean(CNN.getPreContent("KitchenPrice")))
                        {
                            priceText = "";
                        }
                        if (CNN.boolConfig("NoPrintZeroPrice") && (priceText.Trim() == "0.00"))
                        {
                            priceText = "";
                        }
                        if (CNN.GetBoolean(dishRow["deleted"]))
                        {
                            // Only code "1" gets the text from VoidedDishTagPrintCnText. Every
                            // other code gets "(VOID)" here, and code "2" picks its tag again for
                            // each name line below.
                            priceText = (language == "1") ? ("(" + CNN.VoidedDishTagPrintCnText + ")") : "(VOID)";
                        }

                        // The quantity moves behind the price as "(xN)" only when it is above 1,
                        // for example "17.00(x2)". quaStr is cleared even for a quantity of 1.
                        if (CNN.boolConfig("QuantityPrintAfterPrice"))
                        {
                            if (quantity > 1)
                                priceText += "(x" + Common.Globals.rdstr(quantity.ToString(), 5).Trim() + ")";
                            quaStr = "";
                        }

                        // Each single-language branch prints the name line, then the
                        // SetScalePrintString description, then the specials, and ends with
                        // continue. That way no later language branch runs for the same row. The
                        // number passed to SpMenuPrintSet matches the language code.
                        if (language == "0")
                        {
                            this.MenuPrintSet(quaStr, GlobalFunctions.RemoveComma(nameEn), priceText, charsPerLine, ref tbPrint, CNN.getPreFontName("package", "dishen1"), CNN.getPreFontSize("package", "dishen1"), CNN.getPreFontStyle("package", "dishen1"), CNN.getPreFontCenter("package", "dishen1"), isRedColor);
                            if (dishDesc != "")
                            {
                                line = CNN.SetScalePrintString(dishDesc, quantity, dishPrice);
                                Common.PrintModule.AddData(ref tbPrint, line, CNN.getPreFontName("package", "specialen1"), CNN.getPreFontSize("package", "specialen1"), CNN.getPreFontStyle("package", "specialen1"), CNN.getPreFontCenter("package", "specialen1"));
                            }
                            if (!CNN.boolConfig("NotPrintSpecialInPackage"))
                                this.SpMenuPrintSet(drows, 0, isSubItemLine, ref tbPrint, CNN.getPreFontName("package", "specialen1"), CNN.getPreFontSize("package", "specialen1"), CNN.getPreFontStyle("package", "specialen1"), CNN.getPreFontCenter("package", "specialen1"), CNN.boolConfig("NeedPrintColor"), splitMode, splitNum);
                            continue;
                        }

                        if (language == "1")
                        {
                            this.MenuPrintSet(quaStr, GlobalFunctions.RemoveComma(nameCn), priceText, charsPerLine, ref tbPrint, CNN.getPreFontName("package", "dishec1"), CNN.getPreFontSize("package", "dishcn1"), CNN.getPreFontStyle("package", "dishcn1"), CNN.getPreFontCenter("package", "dishcn1"), isRedColor);
                            if (dishDesc != "")
                            {
                                line = CNN.SetScalePrintString(dishDesc, quantity, dishPrice);
                                Common.PrintModule.AddData(ref tbPrint, line, CNN.getPreFontName("package", "specialcn1"), CNN.getPreFontSize("package", "specialcn1"), CNN.getPreFontStyle("package", "specialcn1"), CNN.getPreFontCenter("package", "specialcn1"));
                            }
                            if (!CNN.boolConfig("NotPrintSpecialInPackage"))
                                this.SpMenuPrintSet(drows, 1, isSubItemLine, ref tbPrint, CNN.getPreFontName("package", "specialcn1"), CNN.getPreFontSize("package", "specialcn1"), CNN.getPreFontStyle("package", "specialcn1"), CNN.getPreFontCenter("package", "specialcn1"), CNN.boolConfig("NeedPrintColor"), splitMode, splitNum);
                            continue;
                        }
                        if (language == "3")
                        {
                            this.MenuPrintSet(quaStr, GlobalFunctions.RemoveComma(name3), priceText, charsPerLine, ref tbPrint, CNN.getPreFontName("package", "dishec1"), CNN.getPreFontSize("package", "dishcn1"), CNN.getPreFontStyle("package", "dishcn1"), CNN.getPreFontCenter("package", "dishcn1"), isRedColor);
                            if (dishDesc != "")
                            {
                                line = CNN.SetScalePrintString(dishDesc, quantity, dishPrice);
                                Common.PrintModule.AddData(ref tbPrint, line, CNN.getPreFontName("package", "specialcn1"), CNN.getPreFontSize("package", "specialcn1"), CNN.getPreFontStyle("package", "specialcn1"), CNN.getPreFontCenter("package", "specialcn1"));
                            }
                            if (!CNN.boolConfig("NotPrintSpecialInPackage"))
                                this.SpMenuPrintSet(drows, 3, isSubItemLine, ref tbPrint, CNN.getPreFontName("package", "specialcn1"), CNN.getPreFontSize("package", "specialcn1"), CNN.getPreFontStyle("package", "specialcn1"), CNN.getPreFontCenter("package", "specialcn1"), CNN.boolConfig("NeedPrintColor"), splitMode, splitNum);
                            continue;
                        }
                        // Code "2" prints two name lines. With LangSeqPrint 1 the nameCn line
                        // comes first and the English line second; with any other value the order
                        // is reversed. The description prints once, between the two lines, in the
                        // English special font.
                        if (language == "2")
                        {
                            if (CNN.intConfig("LangSeqPrint") == 1)
                            {
                                if (CNN.GetBoolean(dishRow["deleted"]))
                                {
                                    priceText = "(" + CNN.VoidedDishTagPrintCnText + ")";
                                }
                                this.MenuPrintSet(quaStr, GlobalFunctions.RemoveComma(nameCn), priceText, charsPerLine, ref tbPrint, CNN.getPreFontName("package", "dishec1"), CNN.getPreFontSize("package", "dishcn1"), CNN.getPreFontStyle("package", "dishcn1"), CNN.getPreFontCenter("package", "dishcn1"), isRedColor);
                                if (!CNN.boolConfig("NotPrintSpecialInPackage"))
                                    this.SpMenuPrintSet(drows, 1, isSubItemLine, ref tbPrint, CNN.getPreFontName("package", "specialcn1"), CNN.getPreFontSize("package", "specialcn1"), CNN.getPreFontStyle("package", "specialcn1"), CNN.getPreFontCenter("package", "specialcn1"), CNN.boolConfig("NeedPrintColor"), splitMode, splitNum);
                            }
                            else
                            {
                                if (CNN.GetBoolean(dishRow["deleted"]))
                                {
                                    priceText = "(VOID)";
                                }
                                this.MenuPrintSet(quaStr, GlobalFunctions.RemoveComma(nameEn), priceText, charsPerLine, ref tbPrint, CNN.getPreFontName("package", "dishen1"), CNN.getPreFontSize("package", "dishen1"), CNN.getPreFontStyle("package", "dishen1"), CNN.getPreFontCenter("package", "dishen1"), isRedColor);
                                if (!CNN.boolConfig("NotPrintSpecialInPackage"))
                                    this.SpMenuPrintSet(drows, 0, isSubItemLine, ref tbPrint, CNN.getPreFontName("package", "specialen1"), CNN.getPreFontSize("package", "specialen1"), CNN.getPreFontStyle("package", "specialen1"), CNN.getPreFontCenter("package", "specialen1"), CNN.boolConfig("NeedPrintColor"), splitMode, splitNum);
                            }
                            if (dishDesc != "")
                            {
                                line = CNN.SetScalePrintString(dishDesc, quantity, dishPrice);
                                Common.PrintModule.AddData(ref tbPrint, line, CNN.getPreFontName("package", "specialen1"), CNN.getPreFontSize("package", "specialen1"), CNN.getPreFontStyle("package", "specialen1"), CNN.getPreFontCenter("package", "specialen1"));
                            }

                            // The price is cleared so that only the first name line carries it.
                            // The second line shows just the void tag of its own language when the
                            // row is deleted.
                            priceText = "";


                            if (CNN.intConfig("LangSeqPrint") == 1)
                            {
                                if (CNN.GetBoolean(dishRow["deleted"]))
                                {
                                    priceText = "(VOID)";
                                }
                                this.MenuPrintSet(quaStr, GlobalFunctions.RemoveComma(nameEn), priceText, charsPerLine, ref tbPrint, CNN.getPreFontName("package", "dishen1"), CNN.getPreFontSize("package", "dishen1"), CNN.getPreFontStyle("package", "dishen1"), CNN.getPreFontCenter("package", "dishen1"), isRedColor);
                                if (!CNN.boolConfig("NotPrintSpecialInPackage"))
                                    this.SpMenuPrintSet(drows, 0, isSubItemLine, ref tbPrint, CNN.getPreFontName("package", "specialen1"), CNN.getPreFontSize("package", "specialen1"), CNN.getPreFontStyle("package", "specialen1"), CNN.getPreFontCenter("package", "specialen1"), CNN.boolConfig("NeedPrintColor"), splitMode, splitNum);
                            }
                            else
                            {
                                if (CNN.GetBoolean(dishRow["deleted"]))
                                {
                                    priceText = "(" + CNN.VoidedDishTagPrintCnText + ")";
                                }
                                this.MenuPrintSet(quaStr, GlobalFunctions.RemoveComma(nameCn), priceText, charsPerLine, ref tbPrint, CNN.getPreFontName("package", "dishec1"), CNN.getPreFontSize("package", "dishcn1"), CNN.getPreFontStyle("package", "dishcn1"), CNN.getPreFontCenter("package", "dishcn1"), isRedColor);
                                if (!CNN.boolConfig("NotPrintSpecialInPackage"))
                                    this.SpMenuPrintSet(drows, 1, isSubItemLine, ref tbPrint, CNN.getPreFontName("package", "specialcn1"), CNN.getPreFontSize("package", "specialcn1"), CNN.getPreFontStyle("package", "specialcn1"), CNN.getPreFontCenter("package", "specialcn1"), CNN.boolConfig("NeedPrintColor"), splitMode, splitNum);
                            }
                        }
                    }
                }
            }
            Common.PrintModule.AddData(ref tbPrint, "TAG:Price End.", this.FontName[1], 4);
            // The choice compares the "pname" of the printer row at the local index with the one
            // at CNN.bagprinter. A match goes to PrintDateToDBLite and anything else to
            // PrintDateToDB. Both calls get the same table, session id, printer index and print
            // time.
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

/*
 * Builds and sends one package ticket for the current order, and also provides helpers that
 * measure or trim text against the print area width. DishList_Printer first chooses a language
 * code. It then adds rows to a print table in print order: blank lines, the time, the order type,
 * the waiter, the table and a separator. After that it adds one block per dish row in
 * gblpackagerow, and finally passes the table to CNN.PrintData for the given port. Whether each
 * part appears, and which font it uses, depends on CNN configuration values read during the call.
 * The ticket is built from instance state such as OrderID, OrderType, TodaysID, printtime, psdb
 * and gblpackagerow.
 */
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Common;

namespace NorraRo
{
    using PrintModule = Common.PrintModule;
    public partial class PrintNoDriver
    {
        /// <summary>
        /// Cuts curString so that it fits PrintAreaWidth when drawn in curFont, and returns it
        /// unchanged when it is empty or already fits.
        /// </summary>
        public string GetGrapStr(string curString, Font curFont)
        {
            string str = curString;
            if (str == "")
            {
                return str;
            }
            int areaWidth = this.PrintAreaWidth;
            // The bitmap exists only to give MeasureString a graphics context. Its height plays no
            // part in the measured width.
            Graphics graphics = Graphics.FromImage(new Bitmap(areaWidth, 100));
            SizeF size = graphics.MeasureString(curString, curFont);
            // Convert.ToInt32 on a float rounds to the nearest integer, so a string a fraction of
            // a pixel too wide can still count as fitting.
            int width = Convert.ToInt32((float)size.Width);
            if (width <= areaWidth)
            {
                return str;
            }
            // Keeps a share of the characters in proportion to the allowed width, which assumes
            // every character has the same average width. Example: areaWidth 300, a measured width
            // of 450 and a 30-character string give floor(300*30/450) = 20 characters.
            int length = Convert.ToInt32(Math.Floor((double)Convert.ToDouble(areaWidth) * (double)str.Length / (double)width));
            return str.Substring(0, length);
        }

        /// <summary>
        /// Returns the width of the string in pixels.
        /// </summary>
        /// <param name="curString"></param>
        /// <param name="curFont"></param>
        /// <returns></returns>
        public int GetGrapStrSize(string curString, Font curFont)
        {
            string str = curString;
            if (str == "")
            {
                return 0;
            }
            // Only the caller's font size is used. Above 12 points the text is measured in Arial
            // 20, otherwise in Arial 10, whatever family or style was passed in.
            if (curFont.Size > 12f)
            {
                curFont = new Font("Arial", 20f, FontStyle.Regular);
            }
            else
            {
                curFont = new Font("Arial", 10f, FontStyle.Regular);
            }
            int areaWidth = this.PrintAreaWidth;
            Graphics graphics = Graphics.FromImage(new Bitmap(areaWidth, 100));
            // Returns the measured pixel width rounded to an int. The width is not clamped to
            // PrintAreaWidth.
            return Convert.ToInt32((float)graphics.MeasureString(curString, curFont).Width);
        }

        /// <summary>
        /// Uses the same steps and gives the same result as GetGrapStrSize: 0 for an empty string,
        /// otherwise the Arial 20 or Arial 10 width chosen by the size threshold.
        /// </summary>
        public int getGrapStrSize(string curString, Font curFont)
        {
            if (curString == "")
            {
                return 0;
            }
            if (curFont.Size > 12f)
            {
                curFont = new Font("Arial", 20f, FontStyle.Regular);
            }
            else
            {
                curFont = new Font("Arial", 10f, FontStyle.Regular);
            }
            int areaWidth = this.PrintAreaWidth;
            Graphics graphics = Graphics.FromImage(new Bitmap(areaWidth, 100));
            return Convert.ToInt32((float)graphics.MeasureString(curString, curFont).Width);
        }
        /// <summary>
        /// Builds the package ticket rows in order and sends them to PrinterPort. DocName and the
        /// configuration decide the language, and gblpackagerow supplies the dish rows.
        /// </summary>
        private void DishList_Printer(string PrinterPort, string DocName)
        {
            // AddData appends rows to this table, so the order of the calls below is the order in
            // which lines are printed.
            DataTable printData = PrintModule.getTbPrint();
            string line = "";
            // Language codes used below: "0" means English only, "1" means the first name field,
            // "3" means the third-language name, and "2" means both the first and English names.
            // The default is "1" unless a package printer entry overrides it.
            string language = "1";
            if ((DocName.IndexOf("Addi") != -1 && CNN.boolConfig("AddiPackagePrintLanguageControl")) || (CNN.boolConfig("DineKicthenPrintTopackagePrinter") && this.OrderType == 1))
            {
                int index = 0;
                // For dine-in orders sent to the bag printer, the printer row comes from
                // CNN.bagprinter. Otherwise the number after "PackageAddi" in DocName is the row
                // index, so "PackageAddi2" reads row 2 of CNN.printertb.
                if (CNN.boolConfig("DineKicthenPrintTopackagePrinter") && this.OrderType == 1)
                {
                    index = CNN.bagprinter;
                }
                else
                {
                    index = Convert.ToInt32(DocName.Replace("PackageAddi", ""));
                }
                language = CNN.printertb.Rows[index]["language"].ToString().Trim();
                // A printer row with a blank language falls back to "0", which prints English
                // only.
                if (language.Length == 0)
                {
                    language = "0";
                }
            }
            string dishDesc = "";
            bool prtSpc = false;
            // splitMode "1" later turns each price into a share, shown as amount/splitNum.
            string splitMode = CNN.SplitMode(this.OrderID);
            string splitFrom = CNN.SplitFrom(this.OrderID);
            // An order that was not split from another one counts as its own source, so splitNum
            // is based on this OrderID.
            if (splitFrom == "")
            {
                splitFrom = this.OrderID.ToString();
            }
            // Example: if CNN.SplitNum returns 2 for the source order, splitNum is 3 and prices
            // print as "<amount>/3".
            int splitNum = CNN.SplitNum(Convert.ToInt32(splitFrom)) + 1;
            for (int i = 0; i <= CNN.intConfig("BlankNoInPackageTop"); i++)
            {
                PrintModule.AddData(ref printData, " ", this.FontName[1], 4);
            }
            PrintModule.AddData(ref printData, " ", this.FontName[1], 4);
            if (CNN.boolConfig("PackageNotPrintTime"))
            {
                // With PackageNotPrintTime set, only the date is printed. Otherwise the full
                // printtime is printed, in 12-hour form when 12HoursFormat is on.
                line = string.Format("{0:yyyy-MM-dd}", this.printtime).Trim();
                PrintModule.AddData(ref printData, line, CNN.getPreFontName("package", "printtime"), CNN.getPreFontSize("package", "printtime"), CNN.getPreFontStyle("package", "printtime"), CNN.getPreFontCenter("package", "printtime"));
            }
            else
            {
                line = this.printtime.ToString();
                if (CNN.boolConfig("12HoursFormat"))
                {
                    line = CNN.GetDateTimeStr12(this.printtime);
                }
                PrintModule.AddData(ref printData, line, CNN.getPreFontName("package", "printtime"), CNN.getPreFontSize("package", "printtime"), CNN.getPreFontStyle("package", "printtime"), CNN.getPreFontCenter("package", "printtime"));
            }
            string orderTypeCn = CNN.OrdertypesCn[this.OrderType];
            // When a third language is enabled, the order type text holds two parts joined by
            // ThirdLanguageSeparator. Language "3" keeps the part after it, and Substring(sepIndex
            // + 1) skips exactly one character there. Language "1" keeps the part before it.
            // Example: "A|B" with separator "|" gives "B" for language 3 and "A" for language 1.
            if (CNN.Lang3 && language == "3")
            {
                int sepIndex = orderTypeCn.IndexOf(CNN.config("ThirdLanguageSeparator"));
                if (sepIndex != -1)
                {
                    orderTypeCn = orderTypeCn.Substring(sepIndex + 1);
                }
            }
            if (CNN.Lang3 && language == "1")
            {
                int sepIndex = orderTypeCn.IndexOf(CNN.config("ThirdLanguageSeparator"));
                if (sepIndex != -1)
                {
                    orderTypeCn = orderTypeCn.Substring(0, sepIndex);
                }
            }
            if (CNN.GetBoolean(CNN.getPreContent("TodaysIDinPackage")))
            {
                // The type label follows the language: English for "0", orderTypeCn for "1" or
                // "3", and both joined by a space for any other code. The label is followed by "
                // #", TodaysID and SplitChr.
                line = ((language == "0") ? CNN.OrdertypesEn[this.OrderType] : ((language == "1" || language == "3") ? orderTypeCn : (orderTypeCn + " " + CNN.OrdertypesEn[this.OrderType]))) + "   #" + this.TodaysID.ToString().Trim() + this.SplitChr;
                // Dine-in tickets drop the "#TodaysID" suffix unless the DineInTypeOrderNo setting
                // is on.
                if (this.OrderType == 1 && !CNN.GetBoolean(CNN.getPreContent("DineInTypeOrderNo")))
                {
                    line = ((language == "0") ? CNN.OrdertypesEn[this.OrderType] : ((language == "1" || language == "3") ? orderTypeCn : (orderTypeCn + " " + CNN.OrdertypesEn[this.OrderType])));
                }
            }
            else
            {
                line = ((language == "0") ? CNN.OrdertypesEn[this.OrderType] : ((language == "1" || language == "3") ? orderTypeCn : (orderTypeCn + " " + CNN.OrdertypesEn[this.OrderType])));
            }
            // The order type line is sent with the colour flag only when NeedPrintColor is on and
            // TOGOPrintBlack is off. In every other case it prints normally.
            if (CNN.boolConfig("NeedPrintColor"))
            {
                if (!CNN.boolConfig("TOGOPrintBlack"))
                {
                    PrintModule.AddData(ref printData, line, CNN.getPreFontName("package", "ordertype"), CNN.getPreFontSize("package", "ordertype"), CNN.getPreFontStyle("package", "ordertype"), CNN.getPreFontCenter("package", "ordertype"), true);
                }
                else
                {
                    PrintModule.AddData(ref printData, line, CNN.getPreFontName("package", "ordertype"), CNN.getPreFontSize("package", "ordertype"), CNN.getPreFontStyle("package", "ordertype"), CNN.getPreFontCenter("package", "ordertype"));
                }
            }
            else
            {
                PrintModule.AddData(ref printData, line, CNN.getPreFontName("package", "ordertype"), CNN.getPreFontSize("package", "ordertype"), CNN.getPreFontStyle("package", "ordertype"), CNN.getPreFontCenter("package", "ordertype"));
            }
            // A WaiterID of -1 means there is no waiter, so no waiter line is printed.
            if (this.WaiterID != -1)
            {
                // Rows.Find needs a primary key on the employee table. A WaiterID that is not
                // found gives a null row, and the name is left blank.
                DataRow waiterRow = CNN.emdatatable.Rows.Find(this.WaiterID);
                string waiterName = waiterRow == null ? "" : waiterRow["fname"].ToString() + " " + waiterRow["lname"].ToString();
                // The line is the text from CNN.prtWaiterRole for this waiter, followed by the
                // first and last name from the employee row.
                PrintModule.AddData(ref printData, CNN.prtWaiterRole(this.WaiterID) + waiterName, CNN.getPreFontName("package", "waiter"), CNN.getPreFontSize("package", "waiter"), CNN.getPreFontStyle("package", "waiter"), CNN.getPreFontCenter("package", "waiter"));
            }
            // Table and guest lines apply to dine-in orders that did not skip table selection, and
            // to type-4 orders with HomeBuffetJumpTablePage set. Even then they print only when
            // AppEdition is above 1.
            if ((this.OrderType == 1 && !CNN.boolConfig("DineInSkipTableSelect")) || (this.OrderType == 4 && CNN.boolConfig("HomeBuffetJumpTablePage")))
            {
                if (CNN.intConfig("AppEdition") > 1)
                {
                    PrintModule.AddData(ref printData, "Table: " + this.TableStr, CNN.getPreFontName("package", "table"), CNN.getPreFontSize("package", "table"), CNN.getPreFontStyle("package", "table"), CNN.getPreFontCenter("package", "table"));
                    if (CNN.boolConfig("IfNeedHostFunction"))
                    {
                        PrintModule.AddData(ref printData, "Number of Person(s): " + this.iTotalCustomer, CNN.getPreFontName("package", "person"), CNN.getPreFontSize("package", "person"), CNN.getPreFontStyle("package", "person"), CNN.getPreFontCenter("package", "person"));
                    }
                }
            }
            // This separator ends the header. Everything after it is dish content.
            PrintModule.AddData(ref printData, CNN.EscLine, CNN.getPreFontName("package", "line3"), CNN.getPreFontSize("package", "line3"), CNN.getPreFontStyle("package", "line3"), CNN.getPreFontCenter("package", "line3"));
            // When both short-print settings are on, gblpackagerow is replaced with every detail
            // row of the order from GetOrderDetailInfo2. Otherwise the loop uses whatever
            // gblpackagerow already holds.
            if (CNN.boolConfig("IsPrintShort") && CNN.boolConfig("PrintPackageShort"))
            {
                gblpackagerow = new ArrayList();
                DataTable detailTable = new DataTable();
                CNN.GetOrderDetailInfo2(this.OrderID, ref detailTable);
                foreach (DataRow detailRow in detailTable.Rows)
                {
                    gblpackagerow.Add(detailRow);
                }
            }
            int englishFontSize = CNN.intConfig("EnglishFontSizeInPackage");
            // charsPerLine is the printable pixel width divided by the English font size in the
            // package settings. It tells MenuPrintSet how many characters fit on one line.
            int charsPerLine = System.Convert.ToInt32(CNN.PrintChrPix / englishFontSize);
            // These flags track whether already-printed (finished) rows and new rows have both
            // appeared. When they have, a single "Addition" separator is printed.
            bool hasFinished = false;
            bool hasNew = false;
            bool additionLinePrinted = false;
            for (int j = 0; j < gblpackagerow.Count; j++)
            {
                DataRow row = (DataRow)gblpackagerow[j];
                string dishId = row["DishID"].ToString();
                // Dishes marked not to print on packages are passed over completely. They add no
                // banner, take no part in the separator logic and print no line.
                if (!CNN.getDishNotPackPrt(dishId))
                {
                    double amount;
                    // A finished row was printed before. It can add a void banner when it is
                    // deleted and void printing is on. Otherwise it can add a reprint banner when
                    // PrintTagForReprint is on and the only-new reprint mode is not in force.
                    if (CNN.GetBoolean(row["finished"]))
                    {
                        if (CNN.GetBoolean(row["deleted"]) && CNN.GetBoolean(CNN.getPreContent("PrintVoidInformationToPackage")))
                        {
                            // Convert.ToInt32(language) requires the language code to be numeric
                            // text. Any non-zero code uses the banner that carries
                            // CNN.VoidedDishTagPrintCnText.
                            if (Convert.ToInt32(language) > 0)
                            {
                                PrintModule.AddData(ref printData, "---- Voided " + CNN.VoidedDishTagPrintCnText + " ----", CNN.getPreFontName("package", "voidedcn"), CNN.getPreFontSize("package", "voidedcn"), CNN.getPreFontStyle("package", "voidedcn"), CNN.getPreFontCenter("package", "voidedcn"), CNN.boolConfig("NeedPrintColor"));
                            }
                            else
                            {
                                PrintModule.AddData(ref printData, "---- Voided ----", CNN.getPreFontName("package", "voideden"), CNN.getPreFontSize("package", "voideden"), CNN.getPreFontStyle("package", "voideden"), CNN.getPreFontCenter("package", "voideden"), CNN.boolConfig("NeedPrintColor"));
                            }
                        }
                        else if (CNN.GetBoolean(CNN.getPreContent("PrintTagForReprint")) && (!CNN.boolConfig("OnlyNewMenuInRePrint") || (!CNN.TempOnlyNewMenuInReprint && !CNN.boolConfig("KitchenOnlyNewMenuInReprintControlAlone"))))
                        {
                            if (Convert.ToInt32(language) > 0)
                            {
                                // In non-English mode the reprint banner is left out when
                                // AppEdition is "3".
                                if (CNN.config("AppEdition") != "3")
                                {
                                    PrintModule.AddData(ref printData, "--- Reprinting 重打 ---", CNN.getPreFontName("package", "reprintcn"), CNN.getPreFontSize("package", "reprintcn"), CNN.getPreFontStyle("package", "reprintcn"), CNN.getPreFontCenter("package", "reprintcn"));
                                }
                            }
                            else
                            {
                                PrintModule.AddData(ref printData, "------ Reprinting ------", CNN.getPreFontName("package", "reprinten"), CNN.getPreFontSize("package", "reprinten"), CNN.getPreFontStyle("package", "reprinten"), CNN.getPreFontCenter("package", "reprinten"));
                            }
                        }
                        hasFinished = true;
                    }
                    else
                    {
                        // A new (unfinished) row gets only the void banner, never a reprint
                        // banner, and it sets hasNew.
                        if (CNN.GetBoolean(row["deleted"]) && CNN.GetBoolean(CNN.getPreContent("PrintVoidInformationToPackage")))
                        {
                            if (Convert.ToInt32(language) > 0)
                            {
                                PrintModule.AddData(ref printData, "---- Voided " + CNN.VoidedDishTagPrintCnText + " ----", CNN.getPreFontName("package", "voidedcn"), CNN.getPreFontSize("package", "voidedcn"), CNN.getPreFontStyle("package", "voidedcn"), CNN.getPreFontCenter("package", "voidedcn"), CNN.boolConfig("NeedPrintColor"));
                            }
                            else
                            {
                                PrintModule.AddData(ref printData, "---- Voided ----", CNN.getPreFontName("package", "voideden"), CNN.getPreFontSize("package", "voideden"), CNN.getPreFontStyle("package", "voideden"), CNN.getPreFontCenter("package", "voideden"), CNN.boolConfig("NeedPrintColor"));
                            }
                        }
                        hasNew = true;
                    }
                    // The separator goes before the first row that completes the finished-plus-new
                    // pair, whichever kind comes first. Finished, finished, new puts it before the
                    // new dish. New, finished puts it before the finished dish.
                    // additionLinePrinted stops it from appearing a second time.
                    if (hasFinished && hasNew && !additionLinePrinted && CNN.boolConfig("SplitLinePackageAddMenu"))
                    {
                        hasFinished = false;
                        additionLinePrinted = true;
                        if (Convert.ToInt32(language) > 0)
                        {
                            PrintModule.AddData(ref printData, "------ Addition " + CNN.AdditionDishTagPrintCnText + " ------", CNN.getPreFontName("package", "line3"), CNN.getPreFontSize("package", "line3"), CNN.getPreFontStyle("package", "line3"), CNN.getPreFontCenter("package", "line3"));
                        }
                        else
                        {
                            PrintModule.AddData(ref printData, "------------Addition--------------", CNN.getPreFontName("package", "line3"), CNN.getPreFontSize("package", "line3"), CNN.getPreFontStyle("package", "line3"), CNN.getPreFontCenter("package", "line3"));
                        }
                    }

                    // Determine if it is already printed and if we are told ONLY print new items in reprint mode
                    bool skip;
                    // A deleted row is never skipped while void printing is on, so its void line
                    // appears. In all other cases a finished row is skipped, outside split mode
                    // "1", when it is deleted or when only-new reprint mode is active.
                    if (!CNN.GetBoolean(row["deleted"]) || !CNN.GetBoolean(CNN.getPreContent("PrintVoidInformationToPackage")))
                    {
                        skip = CNN.GetBoolean(row["finished"]) && splitMode != "1" && (CNN.GetBoolean(row["deleted"]) || (CNN.boolConfig("OnlyNewMenuInRePrint") && CNN.TempOnlyNewMenuInReprint));
                    }
                    else
                    {
                        skip = false;
                    }
                    if (!skip)
                    {
                        // indexs identifies this dish instance within the order. It matches
                        // DishIDindex in psdb when looking up the dish's add-ons.
                        int dishIndex = Convert.ToInt32(row["indexs"]);
                        double quantity = Convert.ToDouble(row["quantity"]);
                        double dishPrice = Convert.ToDouble(row["dishprice"]);
                        bool isFree = CNN.GetBoolean(row["freedish"]);
                        double fee = Convert.ToDouble(row["fee"]);
                        bool isColor = CNN.GetBoolean(row["Iscolor"]);
                        dishDesc = CNN.get_DishDesc(dishId);
                        string nameCn = "";
                        string nameEn = "";
                        string name3 = "";
                        CNN.get_DishName(dishId, ref nameCn, ref nameEn, ref name3);

                        // The split bag item prints only its English name. It has no quantity,
                        // price, description or add-ons.
                        if (dishId == CNN.splitbagid)
                        {
                            PrintModule.AddData(ref printData, nameEn, CNN.getPreFontName("package", "dishen1"), CNN.getPreFontSize("package", "dishen1"), CNN.getPreFontStyle("package", "dishen1"), CNN.getPreFontCenter("package", "dishen1"));
                        }
                        else
                        {
                            // CNN.ishot may change each name through ref before the names are
                            // trimmed and prefixed. Only nameCn is trimmed here.
                            CNN.ishot(ref nameCn);
                            CNN.ishot(ref nameEn);
                            CNN.ishot(ref name3);
                            nameCn = nameCn.Trim();
                            // Sub-items get the sub-item prefix on every name, and prtSpc is set
                            // so that SpMenuPrintSet treats their add-ons as belonging to a
                            // sub-item.
                            if (CNN.isSubItem(dishId))
                            {
                                nameCn = GlobalConstants.preStringOfSubItem + nameCn;
                                nameEn = GlobalConstants.preStringOfSubItem + nameEn;
                                name3 = GlobalConstants.preStringOfSubItem + name3;
                                prtSpc = true;
                            }
                            else
                            {
                                prtSpc = false;
                            }
                            // When the second-to-last character is ':', the last two characters
                            // are removed. Example: "Soup:A" becomes "Soup". The same rule is then
                            // applied to the other two names.
                            if (nameEn.Length > 1)
                            {
                                if (nameEn.Substring(nameEn.Length - 2, 1) == ":")
                                {
                                    nameEn = nameEn.Substring(0, nameEn.Length - 2);
                                }
                            }
                            if (nameCn.Length > 1)
                            {
                                if (nameCn.Substring(nameCn.Length - 2, 1) == ":")
                                {
                                    nameCn = nameCn.Substring(0, nameCn.Length - 2);
                                }
                            }
                            if (name3.Length > 1)
                            {
                                if (name3.Substring(name3.Length - 2, 1) == ":")
                                {
                                    name3 = name3.Substring(0, name3.Length - 2);
                                }
                            }

                            string qtyPrefix = "";
                            // Obtain add-ons with item/cost
                            DataRow[] specials = this.psdb.Select("oid=" + this.OrderID + " and DishIDindex=" + dishIndex, "addid");
                            double specialsFee = 0.0;
                            for (int k = 0; k < specials.Length; k++)
                            {
                                DataRow special = specials[k];
                                double subFee = Convert.ToDouble(special["subfee"]);
                                int itemCount = Convert.ToInt32(special["item"]);
                                // specialsFee is the sum of subfee times item count. Example:
                                // add-ons of 1.50 x 2 and 0.75 x 1 give 3.75.
                                specialsFee = (double)specialsFee + subFee * (double)itemCount;
                            }

                            // A deleted dish gets amount 0. Otherwise amount is price times
                            // quantity plus fee, less the add-on total when that total is
                            // positive. Example: price 8, quantity 2, fee 0 and add-ons 3.75 give
                            // 12.25.
                            if (!CNN.GetBoolean(row["deleted"]))
                            {
                                if (specialsFee <= 0.0)
                                {
                                    // Print full amt
                                    amount = dishPrice * quantity + fee;
                                }
                                else
                                {
                                    // Print amt less addon cost
                                    amount = dishPrice * quantity + fee - specialsFee;
                                }
                            }
                            else
                            {
                                amount = 0.0;
                            }

                            // The quantity prefix is shown when the quantity is not 1, or when
                            // Print1xFor1Dish is on, and never for scale items. It is rdstr of the
                            // quantity, trimmed, followed by AfterNumber and a space. In all other
                            // cases it is three spaces, so names stay aligned.
                            qtyPrefix = ((quantity != 1.0 || CNN.boolConfig("Print1xFor1Dish")) && !CNN.IsScaleItem(dishDesc)) ? (Globals.rdstr(quantity.ToString(), 5).Trim() + this.AfterNumber + " ") : "   ";

                            // The price text is "FREE" for free dishes. In split mode "1" it is
                            // the amount followed by "/splitNum". The checks below can then clear
                            // it or replace it, and they apply in this order.
                            string priceText = isFree ? "FREE" : ((splitMode == "1") ? Globals.rdm(amount) + "/" + splitNum.ToString().Trim() : Globals.rdm(amount));
                            if (CNN.GetBoolean(CNN.getPreContent("PackageNoDetailFee")) && this.OrderType == 0)
                            {
                                priceText = "";
                            }
                            if (!CNN.GetBoolean(CNN.getPreContent("KitchenPrice")))
                            {
                                priceText = "";
                            }
                            // The zero check compares the literal text "0.00", so it depends on
                            // how Globals.rdm formats a zero amount.
                            if (CNN.boolConfig("NoPrintZeroPrice") && priceText.Trim() == "0.00")
                            {
                                priceText = "";
                            }
                            // This check comes last so that a deleted dish always shows a void
                            // tag, even after the settings above have cleared its price.
                            if (CNN.GetBoolean(row["deleted"]))
                            {
                                priceText = ((language == "1") ? ("(" + CNN.VoidedDishTagPrintCnText + ")") : "(VOID)");
                            }
                            // Quantity after price, else mark before price (at quantity)
                            if (CNN.boolConfig("QuantityPrintAfterPrice"))
                            {
                                // With QuantityPrintAfterPrice, a quantity above 1 is appended to
                                // the price, as in "12.25(x2)", and the prefix is dropped. A
                                // quantity of 1 or less shows no quantity at all in this mode.
                                if (quantity > 1.0)
                                {
                                    priceText = priceText + "(x" + Globals.rdstr(quantity.ToString(), 5).Trim() + ")";
                                }
                                qtyPrefix = "";
                            }
                            // Each language prints the dish line first, then the scale description
                            // when dishDesc is set, and then the add-ons unless
                            // NotPrintSpecialInPackage is on. Add-ons are passed language code 0,
                            // 1 or 3 to match the name that was used.
                            if (language == "0")
                            {
                                this.MenuPrintSet(qtyPrefix, GlobalFunctions.RemoveComma(nameEn), priceText, charsPerLine, ref printData, CNN.getPreFontName("package", "dishen1"), CNN.getPreFontSize("package", "dishen1"), CNN.getPreFontStyle("package", "dishen1"), CNN.getPreFontCenter("package", "dishen1"), isColor);
                                if (dishDesc != "")
                                {
                                    // SetScalePrintString builds the description text from the
                                    // description, the quantity and the unit price.
                                    string scaleText = CNN.SetScalePrintString(dishDesc, quantity, dishPrice);
                                    PrintModule.AddData(ref printData, scaleText, CNN.getPreFontName("package", "specialen1"), CNN.getPreFontSize("package", "specialen1"), CNN.getPreFontStyle("package", "specialen1"), CNN.getPreFontCenter("package", "specialen1"));
                                }
                                if (!CNN.boolConfig("NotPrintSpecialInPackage"))
                                {
                                    // Special print area, add ons
                                    this.SpMenuPrintSet(specials, 0, prtSpc, ref printData, CNN.getPreFontName("package", "specialen1"), CNN.getPreFontSize("package", "specialen1"), CNN.getPreFontStyle("package", "specialen1"), CNN.getPreFontCenter("package", "specialen1"), CNN.boolConfig("NeedPrintColor"), splitMode, splitNum);
                                }
                            }
                            else if (language == "1")
                            {
                                this.MenuPrintSet(qtyPrefix, GlobalFunctions.RemoveComma(nameCn), priceText, charsPerLine, ref printData, CNN.getPreFontName("package", "dishec1"), CNN.getPreFontSize("package", "dishcn1"), CNN.getPreFontStyle("package", "dishcn1"), CNN.getPreFontCenter("package", "dishcn1"), isColor);
                                if (dishDesc != "")
                                {
                                    string scaleText = CNN.SetScalePrintString(dishDesc, quantity, dishPrice);
                                    PrintModule.AddData(ref printData, scaleText, CNN.getPreFontName("package", "specialcn1"), CNN.getPreFontSize("package", "specialcn1"), CNN.getPreFontStyle("package", "specialcn1"), CNN.getPreFontCenter("package", "specialcn1"));
                                }
                                if (!CNN.boolConfig("NotPrintSpecialInPackage"))
                                {
                                    this.SpMenuPrintSet(specials, 1, prtSpc, ref printData, CNN.getPreFontName("package", "specialcn1"), CNN.getPreFontSize("package", "specialcn1"), CNN.getPreFontStyle("package", "specialcn1"), CNN.getPreFontCenter("package", "specialcn1"), CNN.boolConfig("NeedPrintColor"), splitMode, splitNum);
                                }
                            }
                            else if (language == "3")
                            {
                                this.MenuPrintSet(qtyPrefix, GlobalFunctions.RemoveComma(name3), priceText, charsPerLine, ref printData, CNN.getPreFontName("package", "dishec1"), CNN.getPreFontSize("package", "dishcn1"), CNN.getPreFontStyle("package", "dishcn1"), CNN.getPreFontCenter("package", "dishcn1"), isColor);
                                if (dishDesc != "")
                                {
                                    string scaleText = CNN.SetScalePrintString(dishDesc, quantity, dishPrice);
                                    PrintModule.AddData(ref printData, scaleText, CNN.getPreFontName("package", "specialcn1"), CNN.getPreFontSize("package", "specialcn1"), CNN.getPreFontStyle("package", "specialcn1"), CNN.getPreFontCenter("package", "specialcn1"));
                                }
                                if (!CNN.boolConfig("NotPrintSpecialInPackage"))
                                {
                                    this.SpMenuPrintSet(specials, 3, prtSpc, ref printData, CNN.getPreFontName("package", "specialcn1"), CNN.getPreFontSize("package", "specialcn1"), CNN.getPreFontStyle("package", "specialcn1"), CNN.getPreFontCenter("package", "specialcn1"), CNN.boolConfig("NeedPrintColor"), splitMode, splitNum);
                                }
                            }
                            else if (language == "2")
                            {
                                // For language "2", LangSeqPrint 1 prints the first-language name
                                // first and the English name second. Any other value reverses the
                                // order. The scale description prints between the two lines, and a
                                // code outside 0 to 3 prints no dish line.
                                if (CNN.intConfig("LangSeqPrint") == 1)
                                {
                                    // The void tag is set again here so that each line's tag
                                    // matches the language of that line: the CN tag next to the
                                    // first-language name and "(VOID)" next to English.
                                    if (CNN.GetBoolean(row["deleted"]))
                                    {
                                        priceText = "(" + CNN.VoidedDishTagPrintCnText + ")";
                                    }
                                    this.MenuPrintSet(qtyPrefix, GlobalFunctions.RemoveComma(nameCn), priceText, charsPerLine, ref printData, CNN.getPreFontName("package", "dishec1"), CNN.getPreFontSize("package", "dishcn1"), CNN.getPreFontStyle("package", "dishcn1"), CNN.getPreFontCenter("package", "dishcn1"), isColor);
                                    if (!CNN.boolConfig("NotPrintSpecialInPackage"))
                                    {
                                        this.SpMenuPrintSet(specials, 1, prtSpc, ref printData, CNN.getPreFontName("package", "specialcn1"), CNN.getPreFontSize("package", "specialcn1"), CNN.getPreFontStyle("package", "specialcn1"), CNN.getPreFontCenter("package", "specialcn1"), CNN.boolConfig("NeedPrintColor"), splitMode, splitNum);
                                    }
                                }
                                else
                                {
                                    if (CNN.GetBoolean(row["deleted"]))
                                    {
                                        priceText = "(VOID)";
                                    }
                                    this.MenuPrintSet(qtyPrefix, GlobalFunctions.RemoveComma(nameEn), priceText, charsPerLine, ref printData, CNN.getPreFontName("package", "dishen1"), CNN.getPreFontSize("package", "dishen1"), CNN.getPreFontStyle("package", "dishen1"), CNN.getPreFontCenter("package", "dishen1"), isColor);
                                    if (!CNN.boolConfig("NotPrintSpecialInPackage"))
                                    {
                                        this.SpMenuPrintSet(specials, 0, prtSpc, ref printData, CNN.getPreFontName("package", "specialen1"), CNN.getPreFontSize("package", "specialen1"), CNN.getPreFontStyle("package", "specialen1"), CNN.getPreFontCenter("package", "specialen1"), CNN.boolConfig("NeedPrintColor"), splitMode, splitNum);
                                    }
                                }
                                if (dishDesc != "")
                                {
                                    string scaleText = CNN.SetScalePrintString(dishDesc, quantity, dishPrice);
                                    PrintModule.AddData(ref printData, scaleText, CNN.getPreFontName("package", "specialen1"), CNN.getPreFontSize("package", "specialen1"), CNN.getPreFontStyle("package", "specialen1"), CNN.getPreFontCenter("package", "specialen1"));
                                }
                                // The price is cleared so that the amount appears only on the
                                // first of the two name lines. The second line shows only a void
                                // tag when the dish is deleted.
                                priceText = "";
                                if (CNN.intConfig("LangSeqPrint") == 1)
                                {
                                    if (CNN.GetBoolean(row["deleted"]))
                                    {
                                        priceText = "(VOID)";
                                    }
                                    this.MenuPrintSet(qtyPrefix, GlobalFunctions.RemoveComma(nameEn), priceText, charsPerLine, ref printData, CNN.getPreFontName("package", "dishen1"), CNN.getPreFontSize("package", "dishen1"), CNN.getPreFontStyle("package", "dishen1"), CNN.getPreFontCenter("package", "dishen1"), isColor);
                                    if (!CNN.boolConfig("NotPrintSpecialInPackage"))
                                    {
                                        this.SpMenuPrintSet(specials, 0, prtSpc, ref printData, CNN.getPreFontName("package", "specialen1"), CNN.getPreFontSize("package", "specialen1"), CNN.getPreFontStyle("package", "specialen1"), CNN.getPreFontCenter("package", "specialen1"), CNN.boolConfig("NeedPrintColor"), splitMode, splitNum);
                                    }
                                }
                                else
                                {
                                    if (CNN.GetBoolean(row["deleted"]))
                                    {
                                        priceText = "(" + CNN.VoidedDishTagPrintCnText + ")";
                                    }
                                    this.MenuPrintSet(qtyPrefix, GlobalFunctions.RemoveComma(nameCn), priceText, charsPerLine, ref printData, CNN.getPreFontName("package", "dishec1"), CNN.getPreFontSize("package", "dishcn1"), CNN.getPreFontStyle("package", "dishcn1"), CNN.getPreFontCenter("package", "dishcn1"), isColor);
                                    if (!CNN.boolConfig("NotPrintSpecialInPackage"))
                                    {
                                        this.SpMenuPrintSet(specials, 1, prtSpc, ref printData, CNN.getPreFontName("package", "specialcn1"), CNN.getPreFontSize("package", "specialcn1"), CNN.getPreFontStyle("package", "specialcn1"), CNN.getPreFontCenter("package", "specialcn1"), CNN.boolConfig("NeedPrintColor"), splitMode, splitNum);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // A trailing blank line follows the last dish. The completed table is then sent to
            // PrinterPort through CNN.PrintData in one call.
            PrintModule.AddData(ref printData, " ", this.FontName[1], 4);
            CNN.PrintData(PrinterPort, printData);
        }
    }
}

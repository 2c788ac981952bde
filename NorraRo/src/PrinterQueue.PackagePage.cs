/*
 * Builds the package slip for one order as a print table and passes it to CNN.PrintDateToDBLite.
 * Package_Printer reads the order's state from members of this partial class, such as OrderID,
 * OrderType, the customer fields, the totals and gblpackagerow, and reads its settings through
 * CNN. It adds lines from top to bottom: header and shop details, then order type and number,
 * customer and table data, one block per dish row, the money totals, payment and tip lines, and a
 * footer. Each line takes its font name, size, style and centring from a "package" or "check" key,
 * so the order of the calls is the printed order.
 */
using System;
using System.Data;
using System.Drawing;

namespace NorraRo
{
    public partial class PrinterQueue
    {

        /// <summary>
        /// DocName picks the target and language. A name containing "Addi" can redirect the slip to
        /// a numbered extra printer; any other name uses CNN.bagprinter. The dish rows must already
        /// be in gblpackagerow unless both short-print settings are on, because in that case the
        /// list is rebuilt here.
        /// </summary>
        private void Package_Printer(string DocName)
        {
            // Reused as the loop counter by the top blank lines, the dish loop and the tip-guide
            // loop, so each loop resets it.
            int iCnt;

            // Sum of the quantities of every printed dish row. It feeds the optional "Total #"
            // line after the dish loop.
            double rTotalQuantity = 0;
            // Set just before the totals, from (total + dcharge) * tipRate. It stays 0 when the
            // dish section is not printed, which then also removes it from the tip guide and the
            // party-gratuity check.
            double rTipAmount = 0;

            // Fresh print table for this slip. Every AddData, MenuPrintSet, SpMenuPrintSet and
            // TotalPrintSet call below receives it by ref, in the order the lines should print.
            System.Data.DataTable printerqueue = Common.PrintModule.getTbPrint();
            string strline = "";
            // Language code for the slip, held as a string. The branches below test "0", "1", "2"
            // and "3", and parse it with Convert.ToInt32 to tell "0" from any other code.
            string thelang = CNN.getPreContent("PackagePrintLanguage");
            // The third-language setting overrides the stored package language. The "Addi" branch
            // below runs afterwards, so it can still replace both.
            if (CNN.boolConfig("ThirdLanguagePrintPackage")) thelang = "3";
            int printerno = CNN.bagprinter;
            // Extra package printers are named "PackageAddi" plus a row index into CNN.printertb.
            // With AddiPackagePrintLanguageControl on, the language comes from that row and the
            // output goes to that printer. Example: "PackageAddi2" gives itemp 2, row 2's language
            // and printerno 2.
            if (DocName.IndexOf("Addi") != -1 && CNN.boolConfig("AddiPackagePrintLanguageControl"))
            {
                int itemp = Convert.ToInt32(DocName.Replace("PackageAddi", ""));
                thelang = CNN.printertb.Rows[itemp]["language"].ToString().Trim();
                // A blank language column on the printer row falls back to "0".
                if (thelang.Length == 0) thelang = "0";
                printerno = itemp;
            }
            // Set for each dish from CNN.isSubItem and passed to SpMenuPrintSet, so the modifier
            // lines can follow the sub-item layout of the dish they belong to.
            bool bsubitem = false;
            // Split mode "1" turns on the split-by-amount lines and the "/n" price suffix further
            // down.
            string splitordermode = CNN.SplitMode(OrderID);
            string splitfrom = CNN.SplitFrom(OrderID);
            // An order with no split parent is treated as its own parent. OrderID then equals
            // splitfrom, which is the test that marks the parent slip below.
            if (splitfrom == "") splitfrom = OrderID.ToString();
            int splitspilt = CNN.SplitNum(Convert.ToInt32(splitfrom)) + 1; //执行拆分或此单拆分孩子单的数量


            // The loop runs while iCnt is at most the setting, so it adds one more blank than
            // configured. A value of 2 gives three blank lines, plus the unconditional blank that
            // follows.
            for (iCnt = 0; iCnt <= CNN.intConfig("BlankNoInPackageTop"); iCnt++)
            {
                Common.PrintModule.AddData(ref printerqueue, " ", FontName[1], 4);
            }
            Common.PrintModule.AddData(ref printerqueue, " ", FontName[1], 4);
            // "Paid" prints only if the order is paid or paid directly, and only when
            // ShowPaidInPackager is on.
            if ((orderPaid || DirectPay) && CNN.GetBoolean(CNN.getPreContent("ShowPaidInPackager")))
                Common.PrintModule.AddData(ref printerqueue, "Paid", CNN.getPreFontName("package", "paid"),
                    CNN.getPreFontSize("package", "paid"), CNN.getPreFontStyle("package", "paid"),
                    CNN.getPreFontCenter("package", "paid"));
            Common.PrintModule.AddData(ref printerqueue, CNN.resname, CNN.getPreFontName("package", "resname"),
                CNN.getPreFontSize("package", "resname"), CNN.getPreFontStyle("package", "resname"),
                CNN.getPreFontCenter("package", "resname"));
            if (CNN.resname2 != "") Common.PrintModule.AddData(ref printerqueue, CNN.resname2,
                CNN.getPreFontName("package", "resname2"), CNN.getPreFontSize("package", "resname2"),
                CNN.getPreFontStyle("package", "resname2"), CNN.getPreFontCenter("package", "resname2"));
            if (CNN.GetBoolean(CNN.getPreContent("PrintTelAddrInPack")))
                Common.PrintModule.AddData(ref printerqueue, CNN.AddressAndTelInfo,
                    CNN.getPreFontName("package", "AddressAndTelInfo"),
                    CNN.getPreFontSize("package", "AddressAndTelInfo"), CNN.getPreFontStyle("package", "AddressAndTelInfo"),
                    CNN.getPreFontCenter("package", "AddressAndTelInfo"));
            if (CNN.faxinfo != "")
                Common.PrintModule.AddData(ref printerqueue, CNN.faxinfo, CNN.getPreFontName("package", "faxinfo"),
                    CNN.getPreFontSize("package", "faxinfo"), CNN.getPreFontStyle("package", "faxinfo"),
                    CNN.getPreFontCenter("package", "faxinfo"));
            if (CNN.email != "")
                Common.PrintModule.AddData(ref printerqueue, CNN.email, CNN.getPreFontName("package", "email"),
                    CNN.getPreFontSize("package", "email"), CNN.getPreFontStyle("package", "email"),
                    CNN.getPreFontCenter("package", "email"));
            Common.PrintModule.AddData(ref printerqueue, " ", FontName[1]);

            // With PackageNotPrintTime on, only the date is printed (yyyy-MM-dd). Otherwise the
            // full print time is printed, in 12-hour form if 12HoursFormat is set.
            if (CNN.boolConfig("PackageNotPrintTime"))
            {
                strline = String.Format("{0:yyyy-MM-dd}", printtime).Trim();
                Common.PrintModule.AddData(ref printerqueue, strline, CNN.getPreFontName("package", "printtime"),
                    CNN.getPreFontSize("package", "printtime"), CNN.getPreFontStyle("package", "printtime"),
                    CNN.getPreFontCenter("package", "printtime"));
            }
            else
            {
                strline = printtime.ToString();
                if (CNN.boolConfig("12HoursFormat")) strline = CNN.GetDateTimeStr12(printtime);
                Common.PrintModule.AddData(ref printerqueue, strline, CNN.getPreFontName("package", "printtime"),
                    CNN.getPreFontSize("package", "printtime"), CNN.getPreFontStyle("package", "printtime"),
                    CNN.getPreFontCenter("package", "printtime"));
            }

            // The order-type name in the second language can hold two names joined by
            // ThirdLanguageSeparator. Code "3" keeps the part after the first separator and code
            // "1" keeps the part before it. For example, with "/" as separator, "A/B" becomes "B"
            // for code 3 and "A" for code 1.
            string thecn = CNN.OrdertypesCn[OrderType];
            int ichr;
            if (CNN.Lang3 && thelang == "3")
            {
                ichr = thecn.IndexOf(CNN.config("ThirdLanguageSeparator"));
                if (ichr != -1) thecn = thecn.Substring(ichr + 1);
            }

            if (CNN.Lang3 && thelang == "1")
            {
                ichr = thecn.IndexOf(CNN.config("ThirdLanguageSeparator"));
                if (ichr != -1) thecn = thecn.Substring(0, ichr);
            }
            // The header line uses the English order-type name for "0", only the second-language
            // name for "1" and "3", and both names for any other code. With TodaysIDinPackage on,
            // it adds "   #" plus today's number and SplitChr.
            if (CNN.GetBoolean(CNN.getPreContent("TodaysIDinPackage")))
            {
                strline = ((thelang == "0")
                        ? CNN.OrdertypesEn[OrderType]
                        : ((thelang == "1" || thelang == "3")
                            ? thecn
                            : thecn + " " + CNN.OrdertypesEn[OrderType])) + "   #" + TodaysID.ToString().Trim() +
                    SplitChr;

                // Order type 1 drops the today's number from the header unless DineInTypeOrderNo
                // is set.
                if (OrderType == 1 && !CNN.GetBoolean(CNN.getPreContent("DineInTypeOrderNo")))
                {
                    strline = (thelang == "0")
                        ? CNN.OrdertypesEn[OrderType]
                        : ((thelang == "1" || thelang == "3")
                            ? thecn
                            : thecn + " " + CNN.OrdertypesEn[OrderType]);
                }
            }
            else
            {
                strline = (thelang == "0")
                    ? CNN.OrdertypesEn[OrderType]
                    : ((thelang == "1" || thelang == "3") ? thecn : thecn + " " + CNN.OrdertypesEn[OrderType]);
            }
           

            // A negative order total replaces the whole header with the translated "Return Order"
            // text. Today's number is still appended when TodaysIDinPackage is on.
            if (total < 0)
                strline = CNN.funcLang("Return Order") +
                          (CNN.GetBoolean(CNN.getPreContent("TodaysIDinPackage"))
                              ? "   #" + TodaysID.ToString().Trim() + SplitChr
                              : "");
            // The header is sent with the colour flag only when NeedPrintColor is on and
            // TOGOPrintBlack is off. Both other paths add the same plain line.
            if (CNN.boolConfig("NeedPrintColor"))
            {
                if (!CNN.boolConfig("TOGOPrintBlack"))
                {
                    Common.PrintModule.AddData(ref printerqueue, strline,
                        CNN.getPreFontName("package", "ordertype"), CNN.getPreFontSize("package", "ordertype"),
                        CNN.getPreFontStyle("package", "ordertype"), CNN.getPreFontCenter("package", "ordertype"),
                        true);
                }
                else
                {
                    Common.PrintModule.AddData(ref printerqueue, strline,
                        CNN.getPreFontName("package", "ordertype"), CNN.getPreFontSize("package", "ordertype"),
                        CNN.getPreFontStyle("package", "ordertype"), CNN.getPreFontCenter("package", "ordertype"));
                }
            }
            else
            {
                Common.PrintModule.AddData(ref printerqueue, strline,
                    CNN.getPreFontName("package", "ordertype"), CNN.getPreFontSize("package", "ordertype"),
                    CNN.getPreFontStyle("package", "ordertype"), CNN.getPreFontCenter("package", "ordertype"));
            }
            // Split by amount: the parent slip shows how many orders now share the amount, and
            // each child shows its parent's today's number. Example: a parent with two children
            // has splitspilt 3 and prints "(Split by Amount to [3] orders)".
            if (splitordermode == "1") //打印按金额拆分信息
            {
                if (OrderID == Convert.ToInt32(splitfrom))
                {
                    strline = "(Split by Amount to [" + splitspilt + "] orders)";
                }
                else
                {
                    strline = "(Split by Amount from :#" + CNN.getTodaysID(Convert.ToInt32(splitfrom)) + ")";
                }
                Common.PrintModule.AddData(ref printerqueue, strline,
                          CNN.getPreFontName("package", "line1"), CNN.getPreFontSize("package", "line1"),
                          CNN.getPreFontStyle("package", "line1"), CNN.getPreFontCenter("package", "line1"), true);

            }


            // A customer id of -1 means no customer record. Only the else branch runs then, and it
            // prints a name typed onto the order.
            if (cid > -1) {
              
                Common.PrintModule.AddData(ref printerqueue, "----------------------------------",
                    CNN.getPreFontName("package", "line1"), CNN.getPreFontSize("package", "line1"),
                    CNN.getPreFontStyle("package", "line1"), CNN.getPreFontCenter("package", "line1"));

                // If any of address, name or phone is blank, the whole record is reloaded through
                // GetCustomerInfo. It fills all seven customer fields by ref, so values already
                // set can be replaced.
                if (caddr == string.Empty || cname == string.Empty || cphone == string.Empty)
                {
                    double rTemp = 0;
                    CNN.GetCustomerInfo(ref cid, ref cphone, ref cnote, ref caddr, ref ccity, ref czip, ref cname, rTemp);
                }
                // The address and the city/zip line print for order type 0 always, for type 3 with
                // PickUpPackagePrintAddr, and for type 2 with WaitPackagePrintAdd.
                // CustInfoOnlyPhone turns them off for every type.
                if (!caddr.Equals(string.Empty) && (OrderType == 0 ||
                                                    (OrderType == 3 && CNN.boolConfig("PickUpPackagePrintAddr")) ||
                                                    (OrderType == 2 && CNN.boolConfig("WaitPackagePrintAdd"))) && !CNN.boolConfig("CustInfoOnlyPhone"))
                {
                    // The address font is built first because CNN.FormatAddress needs it to lay
                    // out the address text. It uses the same DeliverAddress keys as the line that
                    // prints it.
                    Font cndfont =
                        Common.PrintModule.getFont(CNN.getPreFontName("package", "DeliverAddress"),
                            CNN.getPreFontSize("package", "DeliverAddress"),
                            CNN.getPreFontStyle("package", "DeliverAddress"));
                  
                    Common.PrintModule.AddData(ref printerqueue, CNN.FormatAddress(cndfont, caddr),
                        CNN.getPreFontName("package", "DeliverAddress"),
                        CNN.getPreFontSize("package", "DeliverAddress"),
                        CNN.getPreFontStyle("package", "DeliverAddress"),
                        CNN.getPreFontCenter("package", "DeliverAddress"));

                    Common.PrintModule.AddData(ref printerqueue, ccity + "," + czip,
                        CNN.getPreFontName("package", "CityZip"),
                        CNN.getPreFontSize("package", "CityZip"), CNN.getPreFontStyle("package", "CityZip"),
                        CNN.getPreFontCenter("package", "CityZip"));
                }
                // The name prints for type 0, and for any higher type only with
                // PrintCustomerForTogoWait. CustInfoOnlyPhone turns it off. The phone below has no
                // such setting and prints whenever it is not blank.
                if (!CNN.boolConfig("CustInfoOnlyPhone")&& !cname.Equals(string.Empty) && (OrderType == 0||(OrderType>0 && CNN.GetBoolean(CNN.getPreContent("PrintCustomerForTogoWait")))))
                {
                    Common.PrintModule.AddData(ref printerqueue, cname,
                        CNN.getPreFontName("package", "CustName"), CNN.getPreFontSize("package", "CustName"),
                        CNN.getPreFontStyle("package", "CustName"), CNN.getPreFontCenter("package", "CustName"));
                }
                if (!cphone.Equals(string.Empty))
                    Common.PrintModule.AddData(ref printerqueue, cphone, CNN.getPreFontName("package", "phone"),
                        CNN.getPreFontSize("package", "phone"), CNN.getPreFontStyle("package", "phone"),
                        CNN.getPreFontCenter("package", "phone"));
               

                // The note is cut into 24-character pieces. A 50-character note gives iTemp 2, so
                // it prints two full lines from the loop and then the last 2 characters from the
                // Substring after it. Notes shorter than 24 print whole.
                if (CNN.GetBoolean(CNN.getPreContent("printnote")) && cnote != null&& !CNN.boolConfig("CustInfoOnlyPhone"))
                {
                    if (!cnote.Equals(string.Empty))
                    {
                        int iTemp = cnote.Length / 24; //分行长度24
                        if (iTemp > 0)
                        {
                            int kk;
                            for (kk = 0; kk < iTemp; kk++)
                            {
                                strline = cnote.Substring(kk * 24, 24);
                                Common.PrintModule.AddData(ref printerqueue, strline,
                                    CNN.getPreFontName("package", "printnote"),
                                    CNN.getPreFontSize("package", "printnote"),
                                    CNN.getPreFontStyle("package", "printnote"),
                                    CNN.getPreFontCenter("package", "printnote"));
                            }
                            strline = cnote.Substring(kk * 24, cnote.Length - kk * 24);
                            Common.PrintModule.AddData(ref printerqueue, strline,
                                CNN.getPreFontName("package", "printnote"),
                                CNN.getPreFontSize("package", "printnote"),
                                CNN.getPreFontStyle("package", "printnote"),
                                CNN.getPreFontCenter("package", "printnote"));
                        }
                        else
                        {
                            strline = cnote;
                            Common.PrintModule.AddData(ref printerqueue, strline,
                                CNN.getPreFontName("package", "printnote"),
                                CNN.getPreFontSize("package", "printnote"),
                                CNN.getPreFontStyle("package", "printnote"),
                                CNN.getPreFontCenter("package", "printnote"));
                        }
                    }
                }
            }
            else
            {
                // Without a customer record, a name typed on the order prints under its own
                // divider for every type except 1, unless CustInfoOnlyPhone is set.
                if (cname != string.Empty && OrderType!=1 && !CNN.boolConfig("CustInfoOnlyPhone"))
                {
                    Common.PrintModule.AddData(ref printerqueue, " ", FontName[1],12);
                    Common.PrintModule.AddData(ref printerqueue, "----------------------------------",
                            CNN.getPreFontName("package", "line2"), CNN.getPreFontSize("package", "line2"),
                            CNN.getPreFontStyle("package", "line2"), CNN.getPreFontCenter("package", "line2"));
                    Common.PrintModule.AddData(ref printerqueue, "Customer: " + cname,
                        CNN.getPreFontName("package", "CustName"), CNN.getPreFontSize("package", "CustName"),
                        CNN.getPreFontStyle("package", "CustName"), CNN.getPreFontCenter("package", "CustName"));
                }
            }
            if (WaiterID != -1)
            {
                // Rows.Find needs a primary key on the employee table. A missing waiter returns
                // null, and the name is left blank.
                DataRow dr = CNN.emdatatable.Rows.Find(WaiterID);
                strline = dr == null ? "" : Convert.ToString(dr["fname"]) + " " + Convert.ToString(dr["lname"]);
                // prtWaiterRole(WaiterID) supplies the text in front of the waiter's first and
                // last name.
                Common.PrintModule.AddData(ref printerqueue, CNN.prtWaiterRole(WaiterID) + strline,
                    CNN.getPreFontName("package", "waiter"), CNN.getPreFontSize("package", "waiter"),
                    CNN.getPreFontStyle("package", "waiter"), CNN.getPreFontCenter("package", "waiter"));
            }

            // A table line prints for type 1 unless DineInSkipTableSelect is set, and for type 4
            // when HomeBuffetJumpTablePage is set. Either way it needs AppEdition above 1. The
            // guest count also needs IfNeedHostFunction.
            if ((OrderType == 1 && !(CNN.boolConfig("DineInSkipTableSelect"))) || (OrderType == 4 && CNN.boolConfig("HomeBuffetJumpTablePage")))
            {
                if (CNN.intConfig("AppEdition") > 1)
                {
                    Common.PrintModule.AddData(ref printerqueue, "Table: " + TableStr,
                        CNN.getPreFontName("package", "table"), CNN.getPreFontSize("package", "table"),
                        CNN.getPreFontStyle("package", "table"), CNN.getPreFontCenter("package", "table"));
                    if (CNN.boolConfig("IfNeedHostFunction"))
                    {
                        Common.PrintModule.AddData(ref printerqueue, "Number of Person(s): " + iTotalCustomer,
                            CNN.getPreFontName("package", "person"), CNN.getPreFontSize("package", "person"),
                            CNN.getPreFontStyle("package", "person"), CNN.getPreFontCenter("package", "person"));
                    }
                }
            }

           
            bool isBuuffetTime = false;
            // Buffet orders print a time-left line only at two moments. Within the first minute
            // after orderTime the full gBuffetTimeLimit prints. When the elapsed minutes equal
            // gBuffetWarningTime exactly, the remainder prints. Example: limit 90 and warning 60,
            // printed 60 minutes in, gives "Time Left: 30 minute(s)".
            if (OrderType == 4)
            {
                DateTime dtEndTime = MainLib.GetServerDateTime();
                TimeSpan tmpTs = dtEndTime - orderTime;
                if (tmpTs.Hours == 0 && tmpTs.Minutes <= 1)
                {
                    Common.PrintModule.AddData(ref printerqueue, "Time Left: " + CNN.gBuffetTimeLimit + " minute(s)",
                        CNN.getPreFontName("package", "buffet"), CNN.getPreFontSize("package", "buffet"),
                        CNN.getPreFontStyle("package", "buffet"), CNN.getPreFontCenter("package", "buffet"));

                }
                else
                {
                    if ((tmpTs.Hours * 60 + tmpTs.Minutes) == CNN.gBuffetWarningTime)
                    {
                        Common.PrintModule.AddData(ref printerqueue, "Time Left: " + (CNN.gBuffetTimeLimit - CNN.gBuffetWarningTime) + " minute(s)",
                       CNN.getPreFontName("package", "buffet"), CNN.getPreFontSize("package", "buffet"),
                       CNN.getPreFontStyle("package", "buffet"), CNN.getPreFontCenter("package", "buffet"));

                    }
                }
            }

            Common.PrintModule.AddData(ref printerqueue, "----------------------------------",
                CNN.getPreFontName("package", "line3"), CNN.getPreFontSize("package", "line3"),
                CNN.getPreFontStyle("package", "line3"), CNN.getPreFontCenter("package", "line3"));

            // Short print rebuilds gblpackagerow from GetOrderDetailInfo2, which replaces whatever
            // list the caller set. Without both settings, the rows already in gblpackagerow are
            // used as they are.
            if (CNN.boolConfig("IsPrintShort") && CNN.boolConfig("PrintPackageShort"))
            {
                System.Data.DataTable dts = new System.Data.DataTable();

                gblpackagerow = new System.Collections.ArrayList();
                CNN.GetOrderDetailInfo2(OrderID, ref dts);
                foreach (System.Data.DataRow dr in dts.Rows)
                {
                    gblpackagerow.Add(dr);
                }

            }

            // The dish list and totals print for any type other than 4. Type 4 needs
            // PackagePrintBuffetDish, since isBuuffetTime is false here.
            var packinfo = OrderType != 4 || isBuuffetTime || CNN.boolConfig("PackagePrintBuffetDish");
            if (packinfo)
            {
                // Line width in characters is the printer's pixel width divided by the English
                // font size. Example: 576 pixels at size 12 gives 48, which MenuPrintSet uses to
                // fit the name and price on one line.
                int dishCnt = CNN.intConfig("EnglishFontSizeInPackage");
                int fullpackchr = Convert.ToInt32(CNN.PrintChrPix/dishCnt);
                    
                // bAdd1 marks a finished row since the last divider and bAdd2 marks an unfinished
                // row. bAdd3 makes sure the "Addition" divider prints at most once per slip.
                bool bAdd1 = false;
                bool bAdd2 = false;
                bool bAdd3 = false;



                // This marker and the "TAG:Price End." marker further down enclose the dish and
                // total lines. The end marker is added even when packinfo is false.
                Common.PrintModule.AddData(ref printerqueue, "TAG:Price Start.", FontName[1], 4);

                for (iCnt = 0; iCnt < gblpackagerow.Count; iCnt++)
                {
                    DataRow subdr = (DataRow) gblpackagerow[iCnt];
                    string DishID = subdr["DishID"].ToString();
                    // Dishes flagged as not printed on package slips are dropped completely. They
                    // set no flags and add no blank line after them.
                    if (CNN.getDishNotPackPrt(DishID))
                    {
                        continue;
                    }
                    // Rows marked finished get a "Voided" or "Reprinting" tag above them. A void
                    // tag needs the row to be deleted and PrintVoidInformationToPackage to be on.
                    // Any language code above 0 uses the tag with VoidedDishTagPrintCnText added.
                    if (CNN.GetBoolean(subdr["finished"]))
                    {
                        if (CNN.GetBoolean(subdr["deleted"]) &&
                            CNN.GetBoolean(CNN.getPreContent("PrintVoidInformationToPackage")))
                        {
                            if (Convert.ToInt32(thelang) > 0)
                            {
                                Common.PrintModule.AddData(ref printerqueue, "---- Voided " + CNN.VoidedDishTagPrintCnText + " ----",
                                    CNN.getPreFontName("package", "voidedcn"),
                                    CNN.getPreFontSize("package", "voidedcn"),
                                    CNN.getPreFontStyle("package", "voidedcn"),
                                    CNN.getPreFontCenter("package", "voidedcn"), CNN.boolConfig("NeedPrintColor"));
                            }
                            else
                            {
                                Common.PrintModule.AddData(ref printerqueue, "---- Voided ----",
                                    CNN.getPreFontName("package", "voideden"),
                                    CNN.getPreFontSize("package", "voideden"),
                                    CNN.getPreFontStyle("package", "voideden"),
                                    CNN.getPreFontCenter("package", "voideden"), CNN.boolConfig("NeedPrintColor"));
                            }
                        }
                        else
                        {
                            // The reprint tag is left out while the only-new-items reprint mode is
                            // active, that is, when both OnlyNewMenuInRePrint and
                            // CNN.TempOnlyNewMenuInReprint are true. AppEdition "3" also drops the
                            // second-language form of the tag.
                            if (CNN.GetBoolean(CNN.getPreContent("PrintTagForReprint")) &&
                                !(CNN.boolConfig("OnlyNewMenuInRePrint") && CNN.TempOnlyNewMenuInReprint))
                            {
                                if (Convert.ToInt32(thelang) > 0)
                                {
                                    if (CNN.config("AppEdition") != "3")
                                    {
                                        Common.PrintModule.AddData(ref printerqueue, "--- Reprinting 重打 ---",
                                            CNN.getPreFontName("package", "reprintcn"),
                                            CNN.getPreFontSize("package", "reprintcn"),
                                            CNN.getPreFontStyle("package", "reprintcn"),
                                            CNN.getPreFontCenter("package", "reprintcn"));
                                    }
                                }
                                else
                                {
                                    Common.PrintModule.AddData(ref printerqueue, "------ Reprinting ------",
                                        CNN.getPreFontName("package", "reprinten"),
                                        CNN.getPreFontSize("package", "reprinten"),
                                        CNN.getPreFontStyle("package", "reprinten"),
                                        CNN.getPreFontCenter("package", "reprinten"));
                                }
                            }
                        }
                        bAdd1 = true;
                    }
                    else
                    {
                        // Unfinished rows only ever get the void tag, never the reprint tag.
                        if (CNN.GetBoolean(subdr["deleted"]) &&
                            CNN.GetBoolean(CNN.getPreContent("PrintVoidInformationToPackage")))
                        {
                            if (Convert.ToInt32(thelang) > 0)
                            {
                                Common.PrintModule.AddData(ref printerqueue, "---- Voided " + CNN.VoidedDishTagPrintCnText + " ----",
                                    CNN.getPreFontName("package", "voidedcn"),
                                    CNN.getPreFontSize("package", "voidedcn"),
                                    CNN.getPreFontStyle("package", "voidedcn"),
                                    CNN.getPreFontCenter("package", "voidedcn"), CNN.boolConfig("NeedPrintColor"));
                            }
                            else
                            {
                                Common.PrintModule.AddData(ref printerqueue, "---- Voided ----",
                                    CNN.getPreFontName("package", "voideden"),
                                    CNN.getPreFontSize("package", "voideden"),
                                    CNN.getPreFontStyle("package", "voideden"),
                                    CNN.getPreFontCenter("package", "voideden"), CNN.boolConfig("NeedPrintColor"));
                            }
                        }
                        bAdd2 = true;
                    }


                    // The divider is added once rows of both kinds have been seen, just before the
                    // row that completes the pair. With finished rows listed first, it falls
                    // between the last finished dish and the first new one. Without
                    // SplitLinePackageAddMenu, nothing prints and the test repeats harmlessly.
                    if (bAdd1 && bAdd2 && !bAdd3)
                    {
                        if (CNN.boolConfig("SplitLinePackageAddMenu"))
                        {
                            bAdd1 = false;
                            bAdd3 = true;
                            if (Convert.ToInt32(thelang) > 0)
                            {
                                Common.PrintModule.AddData(ref printerqueue, "------ Addition " + CNN.AdditionDishTagPrintCnText +" ------", CNN.getPreFontName("package", "line3"),
                                    CNN.getPreFontSize("package", "line3"),
                                    CNN.getPreFontStyle("package", "line3"),
                                    CNN.getPreFontCenter("package", "line3"));
                            }
                            else
                            {
                                Common.PrintModule.AddData(ref printerqueue, "------------Addition--------------", CNN.getPreFontName("package", "line3"),
                                    CNN.getPreFontSize("package", "line3"),
                                    CNN.getPreFontStyle("package", "line3"),
                                    CNN.getPreFontCenter("package", "line3"));
                            }
                        }

                    }

                    // A row is skipped only when all of these hold: it is finished; it is not a
                    // void that is set to print; the order is not split by amount; and it is
                    // deleted or the only-new reprint mode is active. So unfinished rows,
                    // printable voids and every row of a split order always print.
                    bool skipdish = !(CNN.GetBoolean(subdr["deleted"]) && CNN.GetBoolean(CNN.getPreContent("PrintVoidInformationToPackage")))
                                    && CNN.GetBoolean(subdr["finished"])
                                    && !(splitordermode == "1" && CNN.GetBoolean(subdr["finished"]))
                                    && (CNN.GetBoolean(subdr["deleted"]) || (CNN.boolConfig("OnlyNewMenuInRePrint") && CNN.TempOnlyNewMenuInReprint));
                    if (!skipdish)
                    {
                        // "indexs" links this row to its modifier rows in psdb through the
                        // DishIDindex column.
                        int dishindex = Convert.ToInt32(subdr["indexs"]);
                        double quantity = Convert.ToDouble(subdr["quantity"]);
                        rTotalQuantity = rTotalQuantity + quantity;
                        double price = Convert.ToDouble(subdr["dishprice"]);
                        bool freedish = CNN.GetBoolean(subdr["freedish"]);
                        double fee = Convert.ToDouble(subdr["fee"]);
                        bool iscolor = CNN.GetBoolean(subdr["Iscolor"]);
                        
                        string Desc = CNN.get_DishDesc(DishID);
                        string DishCnName_Send = "";
                        string DishCnName_Kitchen = "";
                        string DishEnName_Send = "";
                        CNN.get_DishName(DishID, ref DishCnName_Send, ref DishCnName_Kitchen, ref DishEnName_Send);
                        // The split-bag marker item prints only its kitchen name. It has no
                        // quantity, price, description or modifiers.
                        if (DishID == CNN.splitbagid)
                        {
                            Common.PrintModule.AddData(ref printerqueue, DishCnName_Kitchen,
                                CNN.getPreFontName("package", "dishen1"), CNN.getPreFontSize("package", "dishen1"),
                                CNN.getPreFontStyle("package", "dishen1"), CNN.getPreFontCenter("package", "dishen1"));
                        }
                        else
                        {

                            // ishot may rewrite each of the three names in place, so it runs
                            // before the trimming and sub-item prefixing below.
                            CNN.ishot(ref DishCnName_Send);
                            CNN.ishot(ref DishCnName_Kitchen);
                            CNN.ishot(ref DishEnName_Send);

                            DishCnName_Send = DishCnName_Send.Trim();
                            // Sub-items get GlobalConstants.preStringOfSubItem in front of all
                            // three names, and bsubitem is set again for every dish.
                            if (CNN.isSubItem(DishID))
                            {
                                DishCnName_Send = GlobalConstants.preStringOfSubItem + DishCnName_Send;
                                DishCnName_Kitchen = GlobalConstants.preStringOfSubItem + DishCnName_Kitchen;
                                DishEnName_Send = GlobalConstants.preStringOfSubItem + DishEnName_Send;
                                bsubitem = true;
                            }
                            else
                            {
                                bsubitem = false;
                            }
                            
                           

                            // If the second-to-last character is ':', the last two characters are
                            // cut off. For example "Rice:2" becomes "Rice". Names of length 0 or 1
                            // are left alone, which keeps Substring in range.
                            if (DishCnName_Kitchen.Length > 1)
                            {
                                if (DishCnName_Kitchen.Substring(DishCnName_Kitchen.Length - 2, 1) == ":")
                                    DishCnName_Kitchen = DishCnName_Kitchen.Substring(0, DishCnName_Kitchen.Length - 2);
                            }

                            if (DishCnName_Send.Length > 1)
                            {
                                if (DishCnName_Send.Substring(DishCnName_Send.Length - 2, 1) == ":")
                                    DishCnName_Send = DishCnName_Send.Substring(0, DishCnName_Send.Length - 2);
                            }

                            if (DishEnName_Send.Length > 1)
                            {
                                if (DishEnName_Send.Substring(DishEnName_Send.Length - 2, 1) == ":")
                                    DishEnName_Send = DishEnName_Send.Substring(0, DishEnName_Send.Length - 2);
                            }
                            string prdishname = "";
                            // Modifier rows for this order and dish index, ordered by addid. The
                            // same array is later passed to SpMenuPrintSet, so the fee sum and the
                            // printed modifiers come from the same rows.
                            DataRow[] fristgethrow = psdb.Select("oid=" + OrderID + " and DishIDindex="+dishindex, "addid");
                            // Sum of subfee times item over those rows. Example: one row with
                            // subfee 0.5 and item 2 gives 1.0.
                            double subfeetotal = 0;
                            foreach (DataRow loopsubrow in fristgethrow)
                            {
                                double subfee = Convert.ToDouble(loopsubrow["subfee"]);
                                int iItem = Convert.ToInt32(loopsubrow["item"]);
                                subfeetotal = subfeetotal + subfee * iItem;
                            }
                            double dishtotal;
                            // A deleted dish counts as 0. Otherwise the total is price * quantity
                            // + fee, minus the modifier sum when that sum is positive. Example:
                            // price 10, quantity 2, fee 1 and modifiers 1.0 give 20.
                            if (CNN.GetBoolean(subdr["deleted"]))
                            {
                                dishtotal = 0;
                            }
                            else
                            {
                                dishtotal = price*quantity + fee;
                                if (subfeetotal > 0)
                                {
                                    dishtotal = price * quantity + fee - subfeetotal;
                                }
                            }

                            // The quantity prefix is three spaces for a single item, unless
                            // Print1xFor1Dish is set, and for scale items. In every other case it
                            // is the quantity through rdstr(…, 5), trimmed, plus AfterNumber and a
                            // space.
                            prdishname = ((quantity == 1 && (!CNN.boolConfig("Print1xFor1Dish"))) || CNN.IsScaleItem(Desc))
                                ? "   "
                                : Common.Globals.rdstr(quantity.ToString(), 5).Trim() + AfterNumber + " ";

                            
                            // Free dishes print "FREE". With split mode "1" the price prints with
                            // the number of sharing orders after it, for example "12.00/3" for a
                            // three-way split.
                            string theprice = (freedish)
                                ? "FREE"
                                : ((splitordermode == "1")
                                    ? Common.Globals.rdm(dishtotal) + "/" + splitspilt.ToString().Trim()
                                    : Common.Globals.rdm(dishtotal));

                            // These blanking rules run in order after the price text is built. The
                            // void label set next overrides them, so a deleted dish still shows
                            // its void tag.
                            if (CNN.GetBoolean(CNN.getPreContent("PackageNoDetailFee")) && OrderType == 0)
                                theprice = "";

                            if (CNN.boolConfig("NoPrintZeroPrice") && theprice.Trim() == "0.00")
                                theprice = "";

                            if (CNN.GetBoolean(subdr["deleted"]))
                                theprice = (thelang == "1") ? "(" + CNN.VoidedDishTagPrintCnText + ")" : "(VOID)";
                            // QuantityPrintAfterPrice moves the count behind the price as "(x2)"
                            // and clears the prefix. A quantity of 1 shows no count in this mode.
                            if (CNN.boolConfig("QuantityPrintAfterPrice"))
                            {
                                if (quantity > 1) theprice = theprice + "(x" + Common.Globals.rdstr(quantity.ToString(), 5).Trim() + ")";
                                prdishname = "";
                            }

                            // Code "0" prints DishCnName_Kitchen with the dishen1 font. Code "1"
                            // prints DishCnName_Send, code "3" prints DishEnName_Send, and code
                            // "2" prints two lines per dish. SpMenuPrintSet receives the matching
                            // language code (0, 1 or 3).
                            if (thelang == "0")
                            {

                                MenuPrintSet(prdishname, NorraRo.GlobalFunctions.RemoveComma(DishCnName_Kitchen), theprice, fullpackchr,
                                    ref printerqueue, CNN.getPreFontName("package", "dishen1"),
                                    CNN.getPreFontSize("package", "dishen1"), CNN.getPreFontStyle("package", "dishen1"),
                                    CNN.getPreFontCenter("package", "dishen1"), iscolor);
                                // The description line is made by SetScalePrintString from the
                                // description, quantity and unit price.
                                if (Desc != "")
                                {
                                    strline = CNN.SetScalePrintString(Desc, quantity, price);
                                    Common.PrintModule.AddData(ref printerqueue, strline,
                                        CNN.getPreFontName("package", "specialen1"),
                                        CNN.getPreFontSize("package", "specialen1"),
                                        CNN.getPreFontStyle("package", "specialen1"),
                                        CNN.getPreFontCenter("package", "specialen1"));
                                }
                                if (!(CNN.boolConfig("NotPrintSpecialInPackage")))
                                    SpMenuPrintSet(fristgethrow, 0, bsubitem, ref printerqueue,
                                        CNN.getPreFontName("package", "specialen1"),
                                        CNN.getPreFontSize("package", "specialen1"),
                                        CNN.getPreFontStyle("package", "specialen1"),
                                        CNN.getPreFontCenter("package", "specialen1"), CNN.boolConfig("NeedPrintColor"), splitordermode, splitspilt);
                            }
                            else if (thelang == "1")
                            {
                                MenuPrintSet(prdishname, NorraRo.GlobalFunctions.RemoveComma(DishCnName_Send), theprice, fullpackchr,
                                    ref printerqueue, CNN.getPreFontName("package", "dishec1"),
                                    CNN.getPreFontSize("package", "dishcn1"), CNN.getPreFontStyle("package", "dishcn1"),
                                    CNN.getPreFontCenter("package", "dishcn1"), iscolor);
                                if (Desc != "")
                                {
                                    strline = CNN.SetScalePrintString(Desc, quantity, price);
                                    Common.PrintModule.AddData(ref printerqueue, strline,
                                        CNN.getPreFontName("package", "specialcn1"),
                                        CNN.getPreFontSize("package", "specialcn1"),
                                        CNN.getPreFontStyle("package", "specialcn1"),
                                        CNN.getPreFontCenter("package", "specialcn1"));
                                }
                                if (!(CNN.boolConfig("NotPrintSpecialInPackage")))
                                    SpMenuPrintSet(fristgethrow, 1, bsubitem, ref printerqueue,
                                        CNN.getPreFontName("package", "specialcn1"),
                                        CNN.getPreFontSize("package", "specialcn1"),
                                        CNN.getPreFontStyle("package", "specialcn1"),
                                        CNN.getPreFontCenter("package", "specialcn1"), CNN.boolConfig("NeedPrintColor"), splitordermode, splitspilt);
                            }
                            else if (thelang == "3")
                            {
                                MenuPrintSet(prdishname, NorraRo.GlobalFunctions.RemoveComma(DishEnName_Send), theprice, fullpackchr,
                                    ref printerqueue, CNN.getPreFontName("package", "dishec1"),
                                    CNN.getPreFontSize("package", "dishcn1"), CNN.getPreFontStyle("package", "dishcn1"),
                                    CNN.getPreFontCenter("package", "dishcn1"), iscolor);
                                if (Desc != "")
                                {
                                    strline = CNN.SetScalePrintString(Desc, quantity, price); 
                                    Common.PrintModule.AddData(ref printerqueue, strline, CNN.getPreFontName("package", "specialcn1"),
                                        CNN.getPreFontSize("package", "specialcn1"),
                                        CNN.getPreFontStyle("package", "specialcn1"),
                                        CNN.getPreFontCenter("package", "specialcn1"));
                                }
                                if (!(CNN.boolConfig("NotPrintSpecialInPackage")))
                                    SpMenuPrintSet(fristgethrow, 3, bsubitem, ref printerqueue,                                    
                                        CNN.getPreFontName("package", "specialcn1"),
                                        CNN.getPreFontSize("package", "specialcn1"),
                                        CNN.getPreFontStyle("package", "specialcn1"),
                                        CNN.getPreFontCenter("package", "specialcn1"), CNN.boolConfig("NeedPrintColor"), splitordermode, splitspilt);
                            }
                            else if (thelang == "2")
                            {
                                // Code "2" prints both names. LangSeqPrint 1 puts the
                                // second-language line first with the price; any other value puts
                                // the English line first. Before the second line theprice is
                                // cleared, so the price shows only once, though a deleted dish
                                // shows its void tag on both lines.
                                if (CNN.intConfig("LangSeqPrint") == 1)
                                {
                                    if (CNN.GetBoolean(subdr["deleted"]))
                                        theprice = "(" + CNN.VoidedDishTagPrintCnText + ")";

                                    MenuPrintSet(prdishname, NorraRo.GlobalFunctions.RemoveComma(DishCnName_Send), theprice, fullpackchr,
                                        ref printerqueue, CNN.getPreFontName("package", "dishec1"),
                                        CNN.getPreFontSize("package", "dishcn1"), CNN.getPreFontStyle("package", "dishcn1"),
                                        CNN.getPreFontCenter("package", "dishcn1"), iscolor);
                                    if (!(CNN.boolConfig("NotPrintSpecialInPackage")))
                                        SpMenuPrintSet(fristgethrow, 1, bsubitem, ref printerqueue,
                                            CNN.getPreFontName("package", "specialcn1"),
                                            CNN.getPreFontSize("package", "specialcn1"),
                                            CNN.getPreFontStyle("package", "specialcn1"),
                                            CNN.getPreFontCenter("package", "specialcn1"), CNN.boolConfig("NeedPrintColor"), splitordermode, splitspilt);
                                }
                                else //英文
                                {
                                    if (CNN.GetBoolean(subdr["deleted"]))
                                        theprice = "(VOID)";

                                    MenuPrintSet(prdishname, NorraRo.GlobalFunctions.RemoveComma(DishCnName_Kitchen), theprice, fullpackchr,
                                        ref printerqueue, CNN.getPreFontName("package", "dishen1"),
                                        CNN.getPreFontSize("package", "dishen1"), CNN.getPreFontStyle("package", "dishen1"),
                                        CNN.getPreFontCenter("package", "dishen1"), iscolor);
                                    if (!(CNN.boolConfig("NotPrintSpecialInPackage")))
                                        SpMenuPrintSet(fristgethrow, 0, bsubitem, ref printerqueue,
                                            CNN.getPreFontName("package", "specialen1"),
                                            CNN.getPreFontSize("package", "specialen1"),
                                            CNN.getPreFontStyle("package", "specialen1"),
                                            CNN.getPreFontCenter("package", "specialen1"), CNN.boolConfig("NeedPrintColor"), splitordermode, splitspilt);
                                }

                                // In two-name mode the description prints between the two name
                                // lines, always with the English special font.
                                if (Desc != "")
                                {
                                    strline = CNN.SetScalePrintString(Desc, quantity, price);
                                    Common.PrintModule.AddData(ref printerqueue, strline,
                                        CNN.getPreFontName("package", "specialen1"),
                                        CNN.getPreFontSize("package", "specialen1"),
                                        CNN.getPreFontStyle("package", "specialen1"),
                                        CNN.getPreFontCenter("package", "specialen1"));
                                }
                                theprice = "";
                                if (CNN.intConfig("LangSeqPrint") == 1)
                                {
                                    if (CNN.GetBoolean(subdr["deleted"]))
                                        theprice = "(VOID)";

                                    MenuPrintSet(prdishname, NorraRo.GlobalFunctions.RemoveComma(DishCnName_Kitchen), theprice, fullpackchr,
                                        ref printerqueue, CNN.getPreFontName("package", "dishen1"),
                                        CNN.getPreFontSize("package", "dishen1"), CNN.getPreFontStyle("package", "dishen1"),
                                        CNN.getPreFontCenter("package", "dishen1"), iscolor);
                                    if (!(CNN.boolConfig("NotPrintSpecialInPackage")))
                                        SpMenuPrintSet(fristgethrow, 0, bsubitem, ref printerqueue,
                                            CNN.getPreFontName("package", "specialen1"),
                                            CNN.getPreFontSize("package", "specialen1"),
                                            CNN.getPreFontStyle("package", "specialen1"),
                                            CNN.getPreFontCenter("package", "specialen1"), CNN.boolConfig("NeedPrintColor"), splitordermode, splitspilt);
                                }
                                else //中文
                                {
                                    if (CNN.GetBoolean(subdr["deleted"]))
                                        theprice = "(" + CNN.VoidedDishTagPrintCnText + ")";

                                    MenuPrintSet(prdishname, NorraRo.GlobalFunctions.RemoveComma(DishCnName_Send), theprice, fullpackchr,
                                        ref printerqueue, CNN.getPreFontName("package", "dishec1"),
                                        CNN.getPreFontSize("package", "dishcn1"), CNN.getPreFontStyle("package", "dishcn1"),
                                        CNN.getPreFontCenter("package", "dishcn1"), iscolor);
                                    if (!(CNN.boolConfig("NotPrintSpecialInPackage")))
                                        SpMenuPrintSet(fristgethrow, 1, bsubitem, ref printerqueue,
                                            CNN.getPreFontName("package", "specialcn1"),
                                            CNN.getPreFontSize("package", "specialcn1"),
                                            CNN.getPreFontStyle("package", "specialcn1"),
                                            CNN.getPreFontCenter("package", "specialcn1"), CNN.boolConfig("NeedPrintColor"), splitordermode, splitspilt);
                                }

                            }
                        }
                    }
                    // Blank lines go between dish rows by list position, so none follows the last
                    // row. A row dropped earlier by the not-printed check adds none either.
                    int blanks = CNN.intConfig("PackageDishBlank");
                    if (iCnt < gblpackagerow.Count - 1 && blanks > 0)
                    {
                        Common.PrintModule.AddData(ref printerqueue, " ", FontName[1], blanks);
                    }

                }

                string rprice;

                Common.PrintModule.AddData(ref printerqueue, "----------------------------------",
                    CNN.getPreFontName("package", "line4"), CNN.getPreFontSize("package", "line4"),
                    CNN.getPreFontStyle("package", "line4"), CNN.getPreFontCenter("package", "line4"));
                // The quantity total is formatted by rdint. The "Total #" line needs PrintTotalNo.
                rprice = Common.Globals.rdint(rTotalQuantity);
                if (CNN.GetBoolean(CNN.getPreContent("PrintTotalNo")))
                {
                    TotalPrintSet("Total #", rprice, ref printerqueue, CNN.getPreFontName("package", "PrintTotalNo"),
                        CNN.getPreFontSize("package", "PrintTotalNo"), CNN.getPreFontStyle("package", "PrintTotalNo"),
                        CNN.getPreFontCenter("package", "PrintTotalNo"));
                }
                rprice = Common.Globals.rdm(total);
                rprice = rprice.Trim();
                TotalPrintSet("Sub Total", rprice, ref printerqueue, CNN.getPreFontName("package", "SubTotal"),
                    CNN.getPreFontSize("package", "SubTotal"), CNN.getPreFontStyle("package", "SubTotal"),
                    CNN.getPreFontCenter("package", "SubTotal"));
                // The delivery charge line needs order type 0, a positive dcharge and
                // DeliveryCostPrint.
                if (OrderType == 0)
                {
                    if (dcharge > 0 && CNN.GetBoolean(CNN.getPreContent("DeliveryCostPrint")))
                    {
                        if (dcharge > 0)
                        {
                            rprice = Common.Globals.rdm(dcharge);
                            TotalPrintSet("Delivery Charge", rprice, ref printerqueue, CNN.getPreFontName("package", "dCharge"),
                                CNN.getPreFontSize("package", "dCharge"), CNN.getPreFontStyle("package", "dCharge"),
                                CNN.getPreFontCenter("package", "dCharge"));
                        }
                    }
                }
                if (taxtotal != 0)
                {
                    rprice = Common.Globals.rdm(taxtotal);
                    // With CanadaTax on, taxtotal is split by the ratio of the GST and PST rates.
                    // Example: taxtotal 12, GstTax 5 and PstTax 7 give GST 5.00 and PST 7.00.
                    if (CNN.boolConfig("CanadaTax"))
                    {
                        rprice = Common.Globals.rdm(taxtotal*CNN.GstTax/(CNN.GstTax + CNN.PstTax));
                        TotalPrintSet("GST TAX", rprice, ref printerqueue, CNN.getPreFontName("package", "GSTTAX"),
                            CNN.getPreFontSize("package", "GSTTAX"), CNN.getPreFontStyle("package", "GSTTAX"),
                            CNN.getPreFontCenter("package", "GSTTAX"));
                        rprice = Common.Globals.rdm(taxtotal*CNN.PstTax/(CNN.GstTax + CNN.PstTax));
                        TotalPrintSet("PST TAX", rprice, ref printerqueue, CNN.getPreFontName("package", "PSTTAX"),
                            CNN.getPreFontSize("package", "PSTTAX"), CNN.getPreFontStyle("package", "PSTTAX"),
                            CNN.getPreFontCenter("package", "PSTTAX"));
                    }
                    else
                    {
                        string _tempStr = "TAX";
                        if (CNN.boolConfig("IsPrintTaxPcent"))
                        {
                            // With IsPrintTaxPcent on, the rate in the label comes from taxtotal /
                            // total when OnlyTAX() returns 1111, and from OnlyTAX() * 100
                            // otherwise. Example of the first case: taxtotal 8 on total 100 gives
                            // "TAX(8.000%)".
                            double _Rate = (CNN.OnlyTAX() == 1111) ? Math.Round((double)taxtotal / total*100, 3) : Math.Round((double)CNN.OnlyTAX()*100, 3);
                            _tempStr = "TAX(" + Common.Globals.StringFormat(_Rate, "0.000") + "%)";
                        }
                        TotalPrintSet(_tempStr, rprice, ref printerqueue, CNN.getPreFontName("package", "TAX"),
                                CNN.getPreFontSize("package", "TAX"), CNN.getPreFontStyle("package", "TAX"),
                                CNN.getPreFontCenter("package", "TAX"));
                    }
                }
                if (Discount != 0)
                {
                    // The discount prints as a negative amount. The final total also subtracts it.
                    rprice = Common.Globals.rdm(-Discount);
                    TotalPrintSet("Discount", rprice, ref printerqueue, CNN.getPreFontName("package", "Discount"),
                        CNN.getPreFontSize("package", "Discount"), CNN.getPreFontStyle("package", "Discount"),
                        CNN.getPreFontCenter("package", "Discount"));
                }
                // The tip is worked out on total plus delivery charge. Example: total 50, dcharge
                // 5 and tipRate 0.15 give 8.25.
                rTipAmount = Math.Round((double) (total + dcharge)*tipRate, 2);
                double rPaidAmount = CNN.getOrderPaidAmount(OrderID);
                // The tip line above the total prints when tipRate is positive and any of these
                // holds: the order is unpaid and UnpaidPackageCheckNotPrinrTip is off; the order
                // is type 3 with PickUpPackageChecktPrinrTip on; or the order is type 1 with
                // DineInPackageChecktPrinrTip on.
                if (tipRate > 0 &&
                    !((CNN.boolConfig("UnpaidPackageCheckNotPrinrTip") || !(rPaidAmount < 0.001)) &&
                      (!CNN.boolConfig("PickUpPackageChecktPrinrTip") || OrderType != 3) &&
                      (!CNN.boolConfig("DineInPackageChecktPrinrTip") || OrderType != 1)))
                {
                    rprice = Common.Globals.rdm(rTipAmount);
                    TotalPrintSet(CNN.config("TextForTip"), rprice, ref printerqueue,
                        CNN.getPreFontName("package", "Tip"),
                        CNN.getPreFontSize("package", "Tip"), CNN.getPreFontStyle("package", "Tip"),
                        CNN.getPreFontCenter("package", "Tip"));
                }
                // An other charge that is not printed, because it is not positive or has no
                // OtherChargeText, is set to 0. It then drops out of the total below and the tip
                // guide. Since OtherCharge is a member, the 0 stays on this instance.
                if (OtherCharge > 0 && CNN.config("OtherChargeText").Length > 0)
                {
                    rprice = Common.Globals.rdm(OtherCharge);
                    TotalPrintSet(CNN.config("OtherChargeText"), rprice, ref printerqueue, CNN.getPreFontName("package", "Tip"),
                        CNN.getPreFontSize("package", "Tip"), CNN.getPreFontStyle("package", "Tip"),
                        CNN.getPreFontCenter("package", "Tip"));
                }
                else
                {
                    OtherCharge = 0;
                }
                // Grand total: subtotal + tax + delivery − discount − coupon + tip + other charge.
                rprice = Common.Globals.rdm(total + taxtotal + dcharge - Discount - couponAmount + rTipAmount + OtherCharge);
                // An unpaid order under the unpaid-no-tip rule shows its total without the tip,
                // except for dine-in when the dine-in rule is on and pick-up when the pick-up
                // rule is on.
                if (CNN.boolConfig("UnpaidPackageCheckNotPrinrTip") && rPaidAmount < 0.001 &&
                    (!CNN.boolConfig("DineInPackageChecktPrinrTip") || OrderType != 1) &&
                    (!CNN.boolConfig("PickUpPackageChecktPrinrTip") || OrderType != 3))
                    rprice = Common.Globals.rdm(total + taxtotal + dcharge - Discount - couponAmount + OtherCharge);

                TotalPrintSet("Total", rprice, ref printerqueue, CNN.getPreFontName("package", "Total"),
                    CNN.getPreFontSize("package", "Total"), CNN.getPreFontStyle("package", "Total"),
                    CNN.getPreFontCenter("package", "Total"));


                // PrintTipUnderTotal adds the tip again below the total, when the tip is at least
                // one cent, except for type 1 with DineInPackageChecktPrinrTip on.
                if (CNN.boolConfig("PrintTipUnderTotal") && rTipAmount > 0.009 && (!CNN.boolConfig("DineInPackageChecktPrinrTip") || OrderType != 1))
                {
                    rprice = Common.Globals.rdm(rTipAmount);
                    TotalPrintSet(CNN.config("TextForTip"), rprice, ref printerqueue,
                        CNN.getPreFontName("package", "Tip"),
                        CNN.getPreFontSize("package", "Tip"), CNN.getPreFontStyle("package", "Tip"),
                        CNN.getPreFontCenter("package", "Tip"));
                }


                Common.PrintModule.AddData(ref printerqueue, "----------------------------------",
                    CNN.getPreFontName("package", "line5"), CNN.getPreFontSize("package", "line5"),
                    CNN.getPreFontStyle("package", "line5"), CNN.getPreFontCenter("package", "line5"));

            }



            Common.PrintModule.AddData(ref printerqueue, "TAG:Price End.", FontName[1], 4);

            // A delivery order with a customer record can print its card number. Numbers longer
            // than 4 characters show only the last four after a run of X's, and numbers of 2 to 4
            // characters print as they are. The expiry date needs TerminalPayWithExpDate.
            if (CNN.boolConfig("DeliveryCreditCardToKitchen") && OrderType == 0 && cid > -1 && preAcctNo.Length > 1)
            {
                strline = "CC Account: " + (preAcctNo.Length > 4 ? "XXXXXXXXXXXX" + preAcctNo.Substring(preAcctNo.Length - 4) : preAcctNo);

                Common.PrintModule.AddData(ref printerqueue, strline,
                             CNN.getPreFontName("check", "CustName"), CNN.getPreFontSize("check", "CustName"),
                             CNN.getPreFontStyle("check", "CustName"), CNN.getPreFontCenter("kitchen", "CustName"));

                strline = "Exp Date: " + preExpDate;

                if (CNN.boolConfig("TerminalPayWithExpDate"))
                Common.PrintModule.AddData(ref printerqueue, strline,
                             CNN.getPreFontName("check", "CustName"), CNN.getPreFontSize("check", "CustName"),
                             CNN.getPreFontStyle("check", "CustName"), CNN.getPreFontCenter("kitchen", "CustName"));

                Common.PrintModule.AddData(ref printerqueue, " ", FontName[1], 4);
            }

            // For each recorded payment whose amount plus tip is above 0.001 and whose payment
            // type is below 5, the stored account number is decrypted and printed masked like the
            // card above. The expiry date is added when TerminalPayWithExpDate is on and one is
            // stored.
            if (CNN.boolConfig("TerminalPayWithAcctNo"))
            {
                DataTable InvDT = CNN.getOrderPaidDt(OrderID);
                for (int iii = 0; iii < InvDT.Rows.Count; iii++)
                {
                    double inv_amt = Convert.ToDouble(InvDT.Rows[iii]["Amount"]) + Convert.ToDouble(InvDT.Rows[iii]["Tip"]);
                    int inv_paytype = Convert.ToInt32(InvDT.Rows[iii]["paymenttype"]);
                    int inv_invoice = Convert.ToInt32(InvDT.Rows[iii]["InvoiceID"]);

                    if (inv_amt > 0.001)
                    {
                        if (inv_paytype < 5)
                        {
                            string AccText = CNN.getTermPayAcctNo(inv_invoice);
                            if (AccText.Length > 0)
                            {
                                TripleDES theDESObj = new TripleDES();
                                AccText = theDESObj.Decrypt(AccText).Trim();
                                if (AccText.Length > 0)
                                {
                                    if (AccText.Length > 4) AccText = "XXXXXXXXXXXX" + AccText.Substring(AccText.Length - 4);
                                    TotalPrintSet("(Paid Acct No.:" + AccText + ")", "", ref printerqueue, CNN.getPreFontName("check", "Paidby"),
                                        CNN.getPreFontSize("check", "Paidby"), CNN.getPreFontStyle("check", "Paidby"),
                                        CNN.getPreFontCenter("check", "Paidby"));

                                    if (CNN.boolConfig("TerminalPayWithExpDate"))
                                    {
                                        string ExpText = CNN.getTermPayExpDate(inv_invoice);
                                        if (ExpText.Length > 0)
                                        {
                                            TotalPrintSet("(Exp Date:" + ExpText + ")", "", ref printerqueue, CNN.getPreFontName("check", "Paidby"),
                                                CNN.getPreFontSize("check", "Paidby"), CNN.getPreFontStyle("check", "Paidby"),
                                                CNN.getPreFontCenter("check", "Paidby")); 
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // The tip guide uses the grand total including the tip computed above. Percentages
            // come from TipPercentInCheck, split on '|' with empty entries removed.
            if (CNN.boolConfig("TipPercentinPackage"))
            {

                double rsubtotal = total + taxtotal + dcharge - Discount - couponAmount + rTipAmount + OtherCharge;
                Common.PrintModule.AddData(ref printerqueue, "Tip Guide:", CNN.getPreFontName("check", "message4"),
                    CNN.getPreFontSize("check", "message4"), CNN.getPreFontStyle("check", "message4"),
                    CNN.getPreFontCenter("check", "message4"));
                string[] strarr = CNN.config("TipPercentInCheck").Trim().Split("|".ToCharArray(),
                    StringSplitOptions.RemoveEmptyEntries);
                strline = "";
                string prfix = " ";
                // Up to three entries are spaced out; with more than three the spaces are dropped
                // so the line stays shorter. Example: "10|15" on 33.00 gives "10%= 3.30; 15%=
                // 4.95".
                if (strarr.Length > 3) prfix = "";

                for (iCnt = 0; iCnt < strarr.Length; iCnt++)
                {
                    // Each amount is rounded to two places after adding 0.0001, so that a value
                    // that lands just under a half cent, such as 4.9499999, rounds up.
                    strline = strline + strarr[iCnt] + "%=" + prfix +
                              Common.Globals.rdm(Math.Round((rsubtotal)*0.01*Convert.ToDouble(strarr[iCnt]) + 0.0001, 2)).Trim();
                    if (iCnt < strarr.Length - 1) strline += ";" + prfix;
                }

                Common.PrintModule.AddData(ref printerqueue, strline, CNN.getPreFontName("check", "message5"),
                    CNN.getPreFontSize("check", "message5"), CNN.getPreFontStyle("check", "message5"),
                    CNN.getPreFontCenter("check", "message5"));
                Common.PrintModule.AddData(ref printerqueue, " ", FontName[1], 10);

                

                // A signature line follows the tip guide only when PrintCheckNum is 1.
                // NoLineOnCashReceiptSignature picks the form with no underscores.
                if (PrintCheckNum == 1)
                {
                    Common.PrintModule.AddData(ref printerqueue, " ", FontName[1], 10);
                    if (CNN.boolConfig("NoLineOnCashReceiptSignature"))
                    {
                        Common.PrintModule.AddData(ref printerqueue, "Signature:                  .",
                            CNN.getPreFontName("check", "message6"), CNN.getPreFontSize("check", "message6"),
                            CNN.getPreFontStyle("check", "message6"), CNN.getPreFontCenter("check", "message6"));
                    }
                    else
                    {
                        Common.PrintModule.AddData(ref printerqueue, "Signature: _________________",
                            CNN.getPreFontName("check", "message6"), CNN.getPreFontSize("check", "message6"),
                            CNN.getPreFontStyle("check", "message6"), CNN.getPreFontCenter("check", "message6"));
                    }
                }
            }

            // The party-gratuity notice needs both host settings, order type 1, at least
            // DineInPartyNumberOfPeople guests and a tip above 0.
            if (CNN.boolConfig("IfNeedHostFunction") && CNN.boolConfig("DineInPartyFunction") &&
                iTotalCustomer >= CNN.intConfig("DineInPartyNumberOfPeople") && OrderType == 1 && rTipAmount > 0)
            {
                Common.PrintModule.AddData(ref printerqueue, "Gratuity Include For Parties",
                    CNN.getPreFontName("package", "message1"), CNN.getPreFontSize("package", "message1"),
                    CNN.getPreFontStyle("package", "message1"), CNN.getPreFontCenter("package", "message1"));
                strline = "Of " + CNN.config("DineInPartyNumberOfPeople") + " or More,auto-gratuity added";
                Common.PrintModule.AddData(ref printerqueue, strline,
                    CNN.getPreFontName("package", "message2"), CNN.getPreFontSize("package", "message2"),
                    CNN.getPreFontStyle("package", "message2"), CNN.getPreFontCenter("package", "message2"));
            }
            // Type 0 uses specialtext2 as the closing message and every other type uses
            // specialtext. An empty message after trimming prints nothing.
            if (OrderType == 0)
            {
                strline = CNN.specialtext2.Trim();
            }
            else
            {
                strline = CNN.specialtext.Trim();
            }

            if (strline.Length > 0)
            {
                Common.PrintModule.AddData(ref printerqueue, strline, CNN.getPreFontName("package", "message3"),
                    CNN.getPreFontSize("package", "message3"), CNN.getPreFontStyle("package", "message3"),
                    CNN.getPreFontCenter("package", "message3"));
            }

            Common.PrintModule.AddData(ref printerqueue, " ", FontName[1]);
            // Like the top loop, this adds one more blank than BlankNoInPackageBottom, before the
            // dotted cut line.
            for (iCnt = 0; iCnt <= CNN.intConfig("BlankNoInPackageBottom"); iCnt++)
            {
                Common.PrintModule.AddData(ref printerqueue, " ", FontName[1], 4);
            }
            Common.PrintModule.AddData(ref printerqueue, ". . . . . . . .",
                CNN.getPreFontName("package", "linecut"), CNN.getPreFontSize("package", "linecut"),
                CNN.getPreFontStyle("package", "linecut"), CNN.getPreFontCenter("package", "linecut"));
            // The finished table goes out with the session id, the printer number chosen at the
            // top (bagprinter or the "Addi" row index) and the print time.
            CNN.PrintDateToDBLite(printerqueue, SessID, printerno, printtime);
        }
    }
}

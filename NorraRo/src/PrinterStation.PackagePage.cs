/*
 * Builds a package (bag) ticket for the current order as rows appended by reference to a print
 * table, then hands that table to CNN.PrintDateToDB with the session, the chosen printer index and
 * the print time. The ticket is laid out from top to bottom: blank lines and the restaurant
 * header, then print time and order type, then customer, waiter, table and buffet lines. After
 * those come the dish lines and totals between the "TAG:Price Start." and "TAG:Price End." rows,
 * then payment, tip-guide and message lines, and finally the cut marker. All order data comes from
 * PrinterStation fields such as OrderID, OrderType, cid, gblpackagerow, psdb and total, so they
 * must be filled before Package_Printer is called. The method can also write to gblpackagerow,
 * OtherCharge and the customer fields cphone, caddr, cname and the rest.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Net.Sockets;
using System.Collections;
using System.Windows.Forms;
using System.Data;
using Common;
using System.Data.OleDb;
using System.Collections.Generic;

namespace NorraRo
{
    using PrintModule = Common.PrintModule;
    public partial class PrinterStation
    {
        //Put the Dish List Value in datatable(include sub menu)
        private void Package_Printer(string DocName)
        {
            // Stays 0 when the dish and total section is skipped, so the tip guide and the
            // party-gratuity check further down then work with no tip.
            double CheckPrintTip = 0;
            // Every AddData call below appends one row to this table in call order. That order is
            // the printed order, so moving a call moves the line on paper.
            System.Data.DataTable tbl = PrintModule.getTbPrint();
            string dataPrint = "";
            

            // Language codes used below: "0" prints English names, "1" the cnname text, "3" the
            // cnname2 text, and "2" both English and cnname in the order LangSeqPrint selects. The
            // ThirdLanguagePrintPackage switch forces "3".
            string strPreLanguage = CNN.getPreContent("PackagePrintLanguage");// the tag for print language on the Package kitchen.
            if (CNN.boolConfig("ThirdLanguagePrintPackage")) strPreLanguage = "3";
            int tempprinter = CNN.bagprinter;
            // An additional package printer is named like "PackageAddi3". Stripping the prefix
            // gives row index 3 of CNN.printertb, which supplies the language and also becomes the
            // printer index stored with the ticket. If the remaining text is not a number,
            // Convert.ToInt32 throws.
            if (DocName.IndexOf("Addi") != -1 && CNN.boolConfig("AddiPackagePrintLanguageControl"))
            {
                int addindex = Convert.ToInt32(DocName.Replace("PackageAddi", ""));
                strPreLanguage = CNN.printertb.Rows[addindex]["language"].ToString().Trim();
                if (strPreLanguage.Length == 0) strPreLanguage = "0"; // default as English.
                tempprinter = addindex;
            }

            string str = "";

            bool flagsub = false;

            // strmode "1" marks an order split by amount. strfrom is the order it was split from,
            // and an empty value means this order is itself the source.
            string strmode = CNN.SplitMode(OrderID);
            string strfrom = CNN.SplitFrom(OrderID);
            if (strfrom == "") strfrom = OrderID.ToString();

            // The count of orders in the split group. For example, SplitNum returning 2 gives
            // splitnum 3, which later prints fees such as "21.50/3".
            int splitnum = CNN.SplitNum(Convert.ToInt32(strfrom)) + 1;


            //print blank lines before package.
            for (int i = 0; i <= CNN.intConfig("BlankNoInPackageTop"); i++)
            {
                PrintModule.AddData(ref tbl, " ", FontName[1], 4);
            }

            PrintModule.AddData(ref tbl, " ", FontName[1], 4);
            //print paid
            if ((orderPaid || DirectPay) && CNN.GetBoolean(CNN.getPreContent("ShowPaidInPackager")))
                PrintModule.AddData(ref tbl, "Paid", CNN.getPreFontName("package", "paid"), CNN.getPreFontSize("package", "paid"), CNN.getPreFontStyle("package", "paid"), CNN.getPreFontCenter("package", "paid"));
            PrintModule.AddData(ref tbl, CNN.resname, CNN.getPreFontName("package", "resname"), CNN.getPreFontSize("package", "resname"), CNN.getPreFontStyle("package", "resname"), CNN.getPreFontCenter("package", "resname"));
            if (CNN.resname2 != "") PrintModule.AddData(ref tbl, CNN.resname2, CNN.getPreFontName("package", "resname2"), CNN.getPreFontSize("package", "resname2"), CNN.getPreFontStyle("package", "resname2"), CNN.getPreFontCenter("package", "resname2"));
            if (CNN.GetBoolean(CNN.getPreContent("PrintTelAddrInPack"))) PrintModule.AddData(ref tbl, CNN.AddressAndTelInfo, CNN.getPreFontName("package", "AddressAndTelInfo"), CNN.getPreFontSize("package", "AddressAndTelInfo"), CNN.getPreFontStyle("package", "AddressAndTelInfo"), CNN.getPreFontCenter("package", "AddressAndTelInfo"));
            if (CNN.faxinfo != "") PrintModule.AddData(ref tbl, CNN.faxinfo, CNN.getPreFontName("package", "faxinfo"), CNN.getPreFontSize("package", "faxinfo"), CNN.getPreFontStyle("package", "faxinfo"), CNN.getPreFontCenter("package", "faxinfo"));
            if (CNN.email != "") PrintModule.AddData(ref tbl, CNN.email, CNN.getPreFontName("package", "email"), CNN.getPreFontSize("package", "email"), CNN.getPreFontStyle("package", "email"), CNN.getPreFontCenter("package", "email"));


     

            PrintModule.AddData(ref tbl, " ", FontName[1]);
            // With PackageNotPrintTime on, only the yyyy-MM-dd date is printed. Otherwise the full
            // print time is printed, in 12-hour form when 12HoursFormat is set.
            if (CNN.boolConfig("PackageNotPrintTime"))
            {
                dataPrint = String.Format("{0:yyyy-MM-dd}", printtime).Trim();
                PrintModule.AddData(ref tbl, dataPrint, CNN.getPreFontName("package", "printtime"), CNN.getPreFontSize("package", "printtime"), CNN.getPreFontStyle("package", "printtime"), CNN.getPreFontCenter("package", "printtime"));
            }
            else
            {
                dataPrint = printtime.ToString();
                if (CNN.boolConfig("12HoursFormat"))
                    dataPrint = CNN.GetDateTimeStr12((DateTime)printtime);
                PrintModule.AddData(ref tbl, dataPrint, CNN.getPreFontName("package", "printtime"), CNN.getPreFontSize("package", "printtime"), CNN.getPreFontStyle("package", "printtime"), CNN.getPreFontCenter("package", "printtime"));

            }   

            // OrdertypesCn can hold two texts joined by ThirdLanguageSeparator. For language "3"
            // the text after the separator position is kept, and for "1" the text before it. With
            // "A|B" and separator "|", language 3 gets "B" and language 1 gets "A". If the
            // separator is not found, the whole text is kept.
            string diningtype = CNN.OrdertypesCn[OrderType];
            int pos;
            if (CNN.Lang3 && strPreLanguage == "3")
            {
                pos = diningtype.IndexOf(CNN.config("ThirdLanguageSeparator"));
                if (pos != -1) diningtype = diningtype.Substring(pos + 1);
            }
            if (CNN.Lang3 && (strPreLanguage == "1"))
            {
                pos = diningtype.IndexOf(CNN.config("ThirdLanguageSeparator"));
                if (pos != -1) diningtype = diningtype.Substring(0, pos);
            }

            if (CNN.GetBoolean(CNN.getPreContent("TodaysIDinPackage")))
            {
                // Order-type heading: English text for language "0", the trimmed dining type for
                // "1" or "3", and dining type plus English for any other code. TodaysID and
                // SplitChr follow after "   #".
                dataPrint = (strPreLanguage == "0" ? CNN.OrdertypesEn[OrderType] : ((strPreLanguage == "1" || strPreLanguage == "3") ? diningtype : diningtype + " " + CNN.OrdertypesEn[OrderType])) + "   #" + TodaysID.ToString().Trim() + SplitChr;
                // Dine-in orders (type 1) drop the "#" number unless DineInTypeOrderNo is on.
                if (OrderType == 1 && (CNN.GetBoolean(CNN.getPreContent("DineInTypeOrderNo")) == false))
                {
                    dataPrint = (strPreLanguage == "0" ? CNN.OrdertypesEn[OrderType] : ((strPreLanguage == "1" || strPreLanguage == "3") ? diningtype : diningtype + " " + CNN.OrdertypesEn[OrderType]));
                }
            }
            else
            {
                dataPrint = (strPreLanguage == "0" ? CNN.OrdertypesEn[OrderType] : ((strPreLanguage == "1" || strPreLanguage == "3") ? diningtype : diningtype + " " + CNN.OrdertypesEn[OrderType]));
            }
            // A negative total with EnableReturnOrder replaces the whole heading with the
            // translated "Return Order" text. The TodaysID suffix is kept only when
            // TodaysIDinPackage is on.
            if (total < 0 && CNN.boolConfig("EnableReturnOrder")) dataPrint = CNN.funcLang("Return Order") + (CNN.GetBoolean(CNN.getPreContent("TodaysIDinPackage")) ? "   #" + TodaysID.ToString().Trim() + SplitChr : "");
            // The last AddData argument true appears only on colour-enabled paths. With
            // NeedPrintColor on, TOGOPrintBlack sends the heading without it.
            if (CNN.boolConfig("NeedPrintColor"))
            {
                if (!CNN.boolConfig("TOGOPrintBlack"))
                    PrintModule.AddData(ref tbl, dataPrint, CNN.getPreFontName("package", "ordertype"), CNN.getPreFontSize("package", "ordertype"), CNN.getPreFontStyle("package", "ordertype"), CNN.getPreFontCenter("package", "ordertype"), true);
                else PrintModule.AddData(ref tbl, dataPrint, CNN.getPreFontName("package", "ordertype"), CNN.getPreFontSize("package", "ordertype"), CNN.getPreFontStyle("package", "ordertype"), CNN.getPreFontCenter("package", "ordertype"));

            }
            else
            {
                PrintModule.AddData(ref tbl, dataPrint, CNN.getPreFontName("package", "ordertype"), CNN.getPreFontSize("package", "ordertype"), CNN.getPreFontStyle("package", "ordertype"), CNN.getPreFontCenter("package", "ordertype"));
            }


            // The source order of an amount split prints how many orders it became. Each child
            // order prints the TodaysID of its source.
            if (strmode == "1")//split 
            {
                if (OrderID == Convert.ToInt32(strfrom))
                    dataPrint = "(Split by Amount to ["+ splitnum.ToString()+ "] orders)";
                else
                    dataPrint = "(Split by Amount from :#"+CNN.getTodaysID(Convert.ToInt32(strfrom))+")";
                PrintModule.AddData(ref tbl, dataPrint, CNN.getPreFontName("package", "line1"), CNN.getPreFontSize("package", "line1"), CNN.getPreFontStyle("package", "line1"), CNN.getPreFontCenter("package", "line1"), true);

            }

            //print customer info
            if (cid > -1)
            {
                PrintModule.AddData(ref tbl, CNN.Print_Line, FontName[3], 10, 0, CNN.getPreFontCenter("package", "line1"));
                if (caddr == string.Empty || cname == string.Empty || cphone == string.Empty)
                {
                    double discount = 0;
                    CNN.GetCustomerInfo(ref cid, ref cphone, ref cnote, ref caddr, ref ccity, ref czip, ref cname, discount);
                }
                // && binds tighter than ||, so the address prints for delivery (type 0) always,
                // for type 3 only with PickUpPackagePrintAddr, and for type 2 only with
                // WaitPackagePrintAdd. CustInfoOnlyPhone blocks it in every case.
                if (!caddr.Equals(string.Empty) && (OrderType == 0 || OrderType == 3 && CNN.boolConfig("PickUpPackagePrintAddr") || OrderType == 2 && CNN.boolConfig("WaitPackagePrintAdd")) && !CNN.boolConfig("CustInfoOnlyPhone"))
                {
                    // The address is formatted with the same font it is printed in, so
                    // CNN.FormatAddress can measure it against that font.
                    Font f = PrintModule.getFont(CNN.getPreFontName("package", "DeliverAddress"), CNN.getPreFontSize("package", "DeliverAddress"), CNN.getPreFontStyle("package", "DeliverAddress"));
                    PrintModule.AddData(ref tbl, CNN.FormatAddress(f, caddr), CNN.getPreFontName("package", "DeliverAddress"), CNN.getPreFontSize("package", "DeliverAddress"), CNN.getPreFontStyle("package", "DeliverAddress"), CNN.getPreFontCenter("package", "DeliverAddress"));
                    PrintModule.AddData(ref tbl, ccity+","+czip, CNN.getPreFontName("package", "CityZip"), CNN.getPreFontSize("package", "CityZip"), CNN.getPreFontStyle("package", "CityZip"), CNN.getPreFontCenter("package", "CityZip"));
                }
                // The name prints for delivery orders, and for other order types only when
                // PrintCustomerForTogoWait is on.
                if (!CNN.boolConfig("CustInfoOnlyPhone") && !cname.Equals(string.Empty) && (OrderType == 0 || OrderType > 0 && CNN.GetBoolean(CNN.getPreContent("PrintCustomerForTogoWait"))))
                {
                    PrintModule.AddData(ref tbl, cname, CNN.getPreFontName("package", "CustName"), CNN.getPreFontSize("package", "CustName"), CNN.getPreFontStyle("package", "CustName"), CNN.getPreFontCenter("package", "CustName"));
                }
                if (!cphone.Equals(string.Empty)) PrintModule.AddData(ref tbl, cphone, CNN.getPreFontName("package", "phone"), CNN.getPreFontSize("package", "phone"), CNN.getPreFontStyle("package", "phone"), CNN.getPreFontCenter("package", "phone"));
                if (CNN.GetBoolean(CNN.getPreContent("printnote")) && cnote != null && !CNN.boolConfig("CustInfoOnlyPhone"))
                {
                    if (cnote.Equals(string.Empty) == false)
                    {
                        // The note is cut into 24-character lines plus one remainder line. A
                        // 50-character note gives two full lines and a third of 2 characters. A
                        // note shorter than 24 prints as a single line.
                        int datanum = cnote.Length / 24;
                        if (datanum > 0)
                        {
                            int i;
                            for (i = 0; i < datanum; i++)
                            {
                                dataPrint = cnote.Substring(i * 24, 24);
                                PrintModule.AddData(ref tbl, dataPrint, CNN.getPreFontName("package", "printnote"), CNN.getPreFontSize("package", "printnote"), CNN.getPreFontStyle("package", "printnote"), CNN.getPreFontCenter("package", "printnote"));
                            }
                            dataPrint = cnote.Substring(i * 24, cnote.Length - i * 24);
                            PrintModule.AddData(ref tbl, dataPrint, CNN.getPreFontName("package", "printnote"), CNN.getPreFontSize("package", "printnote"), CNN.getPreFontStyle("package", "printnote"), CNN.getPreFontCenter("package", "printnote"));
                        }
                        else
                        {
                            dataPrint = cnote;
                            PrintModule.AddData(ref tbl, dataPrint, CNN.getPreFontName("package", "printnote"), CNN.getPreFontSize("package", "printnote"), CNN.getPreFontStyle("package", "printnote"), CNN.getPreFontCenter("package", "printnote"));
                        }
                    }
                }
            }
            else
            {
                // With no customer id, a name typed on the order still prints with a "Customer: "
                // prefix, except on dine-in orders.
                if (cname != string.Empty && OrderType != 1 && !CNN.boolConfig("CustInfoOnlyPhone"))
                {
                    PrintModule.AddData(ref tbl, " ", FontName[1], 12);
                    PrintModule.AddData(ref tbl, CNN.Print_Line, FontName[3], 10, 0, CNN.getPreFontCenter("package", "line2"));
                    PrintModule.AddData(ref tbl, "Customer: " + cname, CNN.getPreFontName("package", "CustName"), CNN.getPreFontSize("package", "CustName"), CNN.getPreFontStyle("package", "CustName"), CNN.getPreFontCenter("package", "CustName"));
                }
            }

            //print waiter info.
            if (WaiterID != -1)
            {
                // Rows.Find searches by the table's primary key, so emdatatable must have one. If
                // WaiterID has no row, dr is null and the name is left blank.
                DataRow dr = CNN.emdatatable.Rows.Find(WaiterID);
                string sname = dr == null ? "" : dr["fname"].ToString() + " " + dr["lname"].ToString();
                PrintModule.AddData(ref tbl, (CNN.prtWaiterRole(WaiterID) + sname), CNN.getPreFontName("package", "waiter"), CNN.getPreFontSize("package", "waiter"), CNN.getPreFontStyle("package", "waiter"), CNN.getPreFontCenter("package", "waiter"));
            }

            //print table info.
            if ((OrderType == 1 && !CNN.boolConfig("DineInSkipTableSelect")) || (OrderType == 4 && CNN.boolConfig("HomeBuffetJumpTablePage")))
            {
                
                if (CNN.intConfig("AppEdition") > 1)
                {
                    PrintModule.AddData(ref tbl, "Table: " + TableStr, CNN.getPreFontName("package", "table"), CNN.getPreFontSize("package", "table"), CNN.getPreFontStyle("package", "table"), CNN.getPreFontCenter("package", "table"));
                    if (CNN.boolConfig("IfNeedHostFunction"))
                    {
                        PrintModule.AddData(ref tbl, "Number of Person(s): " + iTotalCustomer, CNN.getPreFontName("package", "person"), CNN.getPreFontSize("package", "person"), CNN.getPreFontStyle("package", "person"), CNN.getPreFontCenter("package", "person"));
                    }
                }
            }

            bool printbuffettime = false;
            // Buffet time uses the gap between server time and orderTime. TimeSpan.Hours ignores
            // whole days. A gap of at most one minute prints the full limit. A gap equal in
            // minutes to gBuffetWarningTime prints the rest: with warning 60 and limit 90, a gap
            // of 1:00 gives 1*60+0 = 60 and prints 30.
            if (OrderType == 4)
            {
                DateTime tNow = MainLib.GetServerDateTime();
                TimeSpan shihcha = tNow - orderTime;
                if (shihcha.Hours == 0 && shihcha.Minutes <= 1)
                {
                    // print first
                    PrintModule.AddData(ref tbl, "Time Left: " + CNN.gBuffetTimeLimit + " minute(s)", CNN.getPreFontName("package", "buffet"), CNN.getPreFontSize("package", "buffet"), CNN.getPreFontStyle("package", "buffet"), CNN.getPreFontCenter("package", "buffet"));
                }
                else if (shihcha.Hours * 60 + shihcha.Minutes == CNN.gBuffetWarningTime)
                {
                    // warning time
                    PrintModule.AddData(ref tbl, "Time Left: " + (CNN.gBuffetTimeLimit - CNN.gBuffetWarningTime) + " minute(s)", CNN.getPreFontName("package", "buffet"), CNN.getPreFontSize("package", "buffet"), CNN.getPreFontStyle("package", "buffet"), CNN.getPreFontCenter("package", "buffet"));
                }
            }
            PrintModule.AddData(ref tbl, CNN.Print_Line, FontName[3], 10, 0, CNN.getPreFontCenter("package", "line3"));
            //Dish info

            if (CNN.boolConfig("IsPrintShort") && CNN.boolConfig("PrintPackageShort"))
            {
                DataTable dt = new DataTable();
                gblpackagerow = new System.Collections.ArrayList();
                CNN.GetOrderDetailInfo2(OrderID, ref dt);
                

                foreach (DataRow dtrow in dt.Rows)
                {
                    gblpackagerow.Add(dtrow);
                }
            }
            
            // Marker row that opens the price section of tbl. The matching end marker is added
            // even when the section below is skipped.
            PrintModule.AddData(ref tbl, "TAG:Price Start.", FontName[1], 4);
            // printbuffettime is false here, so a type 4 order prints dishes and totals only when
            // PackagePrintBuffetDish is on. Every other order type always prints them.
            if (!((OrderType == 4) && !printbuffettime && !CNN.boolConfig("PackagePrintBuffetDish")))
            {
                #region 非必须打印buffet盒
                double totalqty = 0.0;
                int iEnglishFontSize = CNN.intConfig("EnglishFontSizeInPackage");
                // Characters per line for dish rows is the print width divided by the English font
                // size. A width of 576 with size 12 gives 48.
                int thermalWidth = Convert.ToInt32(CNN.PrintChrPix/iEnglishFontSize);
                double standThermalWidth = Convert.ToInt32(CNN.PrintChrPix / 12);
                int menuMaxLength = Convert.ToInt32(CNN.PrintChrPix / 12);


                // flag marks that a finished row was seen and flag2 an unfinished one. flagadd
                // makes sure the Addition divider is printed at most once per ticket.
                bool flag = false;//for 已完成的菜
                bool flag2 = false;//for 未完成的菜
                bool flagadd = false; //for 加菜标志
                int h;
                for (h = 0; h < gblpackagerow.Count; h++)
                {
                    string strSpeInfo = string.Empty;
                    DataRow dr = (DataRow)gblpackagerow[h];

                    string dishid = dr["DishID"].ToString();
                    // Dishes marked as not printed on packages are skipped with continue. That
                    // also skips the blank spacing line at the bottom of the loop.
                    if (CNN.getDishNotPackPrt(dishid))
                        continue;

                    if (CNN.GetBoolean(dr["finished"])) //第一遍打印做好的菜
                    {
                        // A voided row prints a "Voided" banner only when
                        // PrintVoidInformationToPackage is on. Any language code above 0 uses the
                        // banner with VoidedDishTagPrintCnText.
                        if (CNN.GetBoolean(dr["deleted"]) && CNN.GetBoolean(CNN.getPreContent("PrintVoidInformationToPackage")))  // void菜也可以不打印信息
                        {
                            // Convert.ToInt32 throws if the language code is not numeric, so
                            // printertb language values must be digits.
                            if (Convert.ToInt32(strPreLanguage) > 0)
                            {
                                PrintModule.AddData(ref tbl, "---- Voided " + CNN.VoidedDishTagPrintCnText + " ----", CNN.getPreFontName("package", "voidedcn"), CNN.getPreFontSize("package", "voidedcn"), CNN.getPreFontStyle("package", "voidedcn"), CNN.getPreFontCenter("package", "voidedcn"), CNN.boolConfig("NeedPrintColor"));
                            }
                            else
                            {
                                PrintModule.AddData(ref tbl, "---- Voided ----", CNN.getPreFontName("package", "voideden"), CNN.getPreFontSize("package", "voideden"), CNN.getPreFontStyle("package", "voideden"), CNN.getPreFontCenter("package", "voideden"), CNN.boolConfig("NeedPrintColor"));
                            }
                        }
                        else
                        {
                            // The reprint banner is added for each finished, non-voided row while
                            // PrintTagForReprint is on. The exception is when both
                            // OnlyNewMenuInRePrint and the temporary CNN flag are set.
                            if (CNN.GetBoolean(CNN.getPreContent("PrintTagForReprint")) 
                                && (!CNN.boolConfig("OnlyNewMenuInRePrint") || !CNN.TempOnlyNewMenuInReprint))
                            {
                                if (Convert.ToInt32(strPreLanguage) > 0) 
                                {
                                    if (CNN.config("AppEdition") == "3")
                                    {
                                    }
                                    else
                                    {
                                        PrintModule.AddData(ref tbl, "--- Reprinting 重打 ---", CNN.getPreFontName("package", "reprintcn"), CNN.getPreFontSize("package", "reprintcn"), CNN.getPreFontStyle("package", "reprintcn"), CNN.getPreFontCenter("package", "reprintcn"));
                                    }
                                }
                                else
                                {
                                    PrintModule.AddData(ref tbl, "------ Reprinting ------", CNN.getPreFontName("package", "reprinten"), CNN.getPreFontSize("package", "reprinten"), CNN.getPreFontStyle("package", "reprinten"), CNN.getPreFontCenter("package", "reprinten"));
                                }
                            }
                        }
                        flag = true;
                    }
                    else //第二遍打印没有做好的菜
                    {
                        if (CNN.GetBoolean(dr["deleted"]) && CNN.GetBoolean(CNN.getPreContent("PrintVoidInformationToPackage")))  // void菜也可以不打印信息
                        {
                            if (Convert.ToInt32(strPreLanguage) > 0)
                            {
                                PrintModule.AddData(ref tbl, "---- Voided " + CNN.VoidedDishTagPrintCnText + " ----", CNN.getPreFontName("package", "voidedcn"), CNN.getPreFontSize("package", "voidedcn"), CNN.getPreFontStyle("package", "voidedcn"), CNN.getPreFontCenter("package", "voidedcn"), CNN.boolConfig("NeedPrintColor"));
                            }
                            else
                            {
                                PrintModule.AddData(ref tbl, "---- Voided ----", CNN.getPreFontName("package", "voideden"), CNN.getPreFontSize("package", "voideden"), CNN.getPreFontStyle("package", "voideden"), CNN.getPreFontCenter("package", "voideden"), CNN.boolConfig("NeedPrintColor"));
                            }
                        }
                        flag2 = true;
                    }
     

                    // The divider goes in front of the first row that makes both flags true. For
                    // rows finished, finished, unfinished, it appears just before the third dish's
                    // lines. Clearing flag and setting flagadd stops it from being printed again.
                    if (flag && flag2 && flagadd == false && CNN.boolConfig("SplitLinePackageAddMenu"))
                    {
                        flag = false;
                        flagadd = true;
                        if (Convert.ToInt32(strPreLanguage) > 0)
                        {
                            PrintModule.AddData(ref tbl, "------ Addition " + CNN.AdditionDishTagPrintCnText + " ------", CNN.getPreFontName("package", "line3"), CNN.getPreFontSize("package", "line3"), CNN.getPreFontStyle("package", "line3"), CNN.getPreFontCenter("package", "line3"));
                        }
                        else
                        {
                            PrintModule.AddData(ref tbl, "------------Addition--------------", CNN.getPreFontName("package", "line3"), CNN.getPreFontSize("package", "line3"), CNN.getPreFontStyle("package", "line3"), CNN.getPreFontCenter("package", "line3"));
                        }
                    }

                    // Only finished rows of an order that is not an amount split can be skipped.
                    // They are skipped when they are voided without void printing, or when
                    // only-new reprint is active. Example: a finished row that is voided, with
                    // void printing on, is not skipped and prints with a void marker. Unfinished
                    // rows are never skipped.
                    bool skipdish = !(CNN.GetBoolean(dr["deleted"]) && CNN.GetBoolean(CNN.getPreContent("PrintVoidInformationToPackage"))) &&
                        CNN.GetBoolean(dr["finished"]) && strmode != "1" &&
                        (CNN.GetBoolean(dr["deleted"]) || (CNN.boolConfig("OnlyNewMenuInRePrint") && CNN.TempOnlyNewMenuInReprint));

                    if (!skipdish)
                    {
                    // indexs links the dish row to its option rows in psdb.
                    int thisindex = Convert.ToInt32(dr["indexs"]);
                    double ld = Convert.ToDouble(dr["quantity"]);
                    // The total count includes every row not skipped, voided rows printed with a
                    // marker and split-bag rows among them.
                    totalqty = totalqty + ld;

                    double ldishprice = Convert.ToDouble(dr["dishprice"]);
                    bool lbfreedish = CNN.GetBoolean(dr["freedish"]);
                    double ldishfee = Convert.ToDouble(dr["fee"]);

                    bool igetmenucolor = CNN.GetBoolean(dr["Iscolor"]);


                    // The description text doubles as the scale marker. When it is non-empty, a
                    // scale line built from it with quantity and price is printed under the dish.
                    str = CNN.get_DishDesc(dishid);
                    #region set dish display name
                    string engname = "", cnname = "", cnname2 = "";
                    CNN.get_DishName(dishid, ref cnname, ref engname, ref cnname2);
                    // The split-bag dish prints only its English name on one line, with no price,
                    // options or scale line, whatever the language.
                    if (dishid==CNN.splitbagid) 
                    {
                        PrintModule.AddData(ref tbl, engname, CNN.getPreFontName("package", "dishen1"), CNN.getPreFontSize("package", "dishen1"), CNN.getPreFontStyle("package", "dishen1"), CNN.getPreFontCenter("package", "dishen1"));
                    }
                    else
                    {
                        CNN.ishot(ref cnname);
                        CNN.ishot(ref engname);
                        CNN.ishot(ref cnname2);


                        cnname = cnname.Trim();
                        // Sub items get GlobalConstants.preStringOfSubItem in front of every name.
                        // flagsub then goes to SpMenuPrintSet for this dish's option lines.
                        if (CNN.isSubItem(dishid))
                        {
                            engname = GlobalConstants.preStringOfSubItem + engname;
                            cnname = GlobalConstants.preStringOfSubItem + cnname;
                            cnname2 = GlobalConstants.preStringOfSubItem + cnname2;
                            flagsub = true;
                        }
                        else
                        {
                            flagsub = false;
                        }
                        // A name whose second-to-last character is ':' loses its last two
                        // characters, so "Soup:A" becomes "Soup". A ':' in the last position is
                        // left as is.
                        if (cnname.Length > 1)
                        {
                            if (cnname.Substring(cnname.Length - 2, 1) == ":") cnname = cnname.Substring(0, cnname.Length - 2);
                        }
                        if (engname.Length > 1)
                        {
                            if (engname.Substring(engname.Length - 2, 1) == ":") engname = engname.Substring(0, engname.Length - 2);
                        }
                        if (cnname2.Length > 1)
                        {
                            if (cnname2.Substring(cnname2.Length - 2, 1) == ":") cnname2 = cnname2.Substring(0, cnname2.Length - 2);
                        }
                    #endregion
                    
                    
                    string SpecialString = "";
                    double sfee = 0;
                    // Option rows for this dish are looked up by order id and dish index, sorted
                    // by addid. Each row adds subfee times item, so rows 1.50×2 and 0.50×1 give
                    // allsubfee 3.50.
                    DataRow[] drr = psdb.Select("oid=" + OrderID + " and DishIDindex=" + thisindex, "addid");
                    double allsubfee = 0d;
                    foreach (DataRow drrr in drr)
                    {
                        double dSubfee = Convert.ToDouble(drrr["subfee"]);
                        int dItem = Convert.ToInt32(drrr["item"]);
                        allsubfee = allsubfee + dSubfee * dItem;
                    }


                    if (CNN.GetBoolean(dr["deleted"]))
                    {
                        sfee = 0;
                    }
                    else
                    {
                        // Line fee is price times quantity plus fee, minus the option total when
                        // that total is positive. Price 10, quantity 2, fee 5 and options 3.50
                        // give 21.50. Voided dishes show 0.
                        sfee = ldishprice * ld + ldishfee;
                        if (allsubfee > 0)
                        {
                            sfee = ldishprice * ld + ldishfee - allsubfee;
                        }
                    }


                    // The quantity prefix is three spaces for a quantity of 1 (unless
                    // Print1xFor1Dish) or for a scale item. Otherwise it is the quantity formatted
                    // by Globals.rdstr to width 5 and trimmed, then AfterNumber and a space.
                    SpecialString = (ld == 1 && !CNN.boolConfig("Print1xFor1Dish") || CNN.IsScaleItem(str)) ? "   " : Globals.rdstr(ld.ToString(), 5).Trim() + AfterNumber + " ";
                    // Free dishes print "FREE". In an amount split, the full line fee is followed
                    // by "/" and the number of split orders.
                    string feedataPrint = (lbfreedish) ? "FREE" : (strmode != "1" ? Globals.rdm(sfee) : Globals.rdm(sfee)+"/"+splitnum.ToString().Trim() );
                    if (CNN.GetBoolean(CNN.getPreContent("PackageNoDetailFee")) && OrderType == 0)
                        feedataPrint = "";

                    // The checks run in a fixed order: delivery fee hiding first, then zero-price
                    // hiding, then the void marker. A voided dish therefore always shows its
                    // marker, even when fees are hidden.
                    if (CNN.boolConfig("NoPrintZeroPrice") && feedataPrint.Trim()=="0.00") feedataPrint = "";
                    if (CNN.GetBoolean(dr["deleted"]))
                        feedataPrint = strPreLanguage == "1" ? "(" + CNN.VoidedDishTagPrintCnText + ")" : "(VOID)";
                    // QuantityPrintAfterPrice moves the quantity behind the fee as "(x2)" and
                    // clears the prefix. A quantity of 1 or less gets no suffix.
                    if (CNN.boolConfig("QuantityPrintAfterPrice"))
                    {
                        if (ld>1) feedataPrint = feedataPrint + "(x" + Globals.rdstr(ld.ToString(), 5).Trim() + ")" ;
                        SpecialString = "";
                    }

                    if (strPreLanguage == "0")
                    {
                        // MenuPrintSet lays out the prefix, name and fee on rows of tbl within
                        // thermalWidth characters. RemoveComma is applied to the name first.
                        MenuPrintSet(SpecialString, GlobalFunctions.RemoveComma(engname), feedataPrint, thermalWidth, ref tbl, CNN.getPreFontName("package", "dishen1"), CNN.getPreFontSize("package", "dishen1"), CNN.getPreFontStyle("package", "dishen1"), CNN.getPreFontCenter("package", "dishen1"), igetmenucolor);
                        
                        if (str != "")
                        {
                            dataPrint = CNN.SetScalePrintString(str, ld, ldishprice);
                            PrintModule.AddData(ref tbl, dataPrint, CNN.getPreFontName("package", "specialen1"), CNN.getPreFontSize("package", "specialen1"), CNN.getPreFontStyle("package", "specialen1"), CNN.getPreFontCenter("package", "specialen1"));
                        }
                        if (!CNN.boolConfig("NotPrintSpecialInPackage"))
                            SpMenuPrintSet(drr, 0, flagsub, ref tbl, CNN.getPreFontName("package", "specialen1"), CNN.getPreFontSize("package", "specialen1"), CNN.getPreFontStyle("package", "specialen1"), CNN.getPreFontCenter("package", "specialen1"), CNN.boolConfig("NeedPrintColor"),strmode,splitnum);
                    }
                    else if (strPreLanguage == "1")
                    {
                        MenuPrintSet(SpecialString, GlobalFunctions.RemoveComma(cnname), feedataPrint, thermalWidth, ref tbl, CNN.getPreFontName("package", "dishec1"), CNN.getPreFontSize("package", "dishcn1"), CNN.getPreFontStyle("package", "dishcn1"), CNN.getPreFontCenter("package", "dishcn1"), igetmenucolor); // use chinese font.
                        if (str != "")
                        {
                            dataPrint = CNN.SetScalePrintString(str, ld, ldishprice);
                            PrintModule.AddData(ref tbl, dataPrint, CNN.getPreFontName("package", "specialcn1"), CNN.getPreFontSize("package", "specialcn1"), CNN.getPreFontStyle("package", "specialcn1"), CNN.getPreFontCenter("package", "specialcn1"));
                        }
                        if (!CNN.boolConfig("NotPrintSpecialInPackage"))

                            SpMenuPrintSet(drr, 1, flagsub, ref tbl, CNN.getPreFontName("package", "specialcn1"), CNN.getPreFontSize("package", "specialcn1"), CNN.getPreFontStyle("package", "specialcn1"), CNN.getPreFontCenter("package", "specialcn1"), CNN.boolConfig("NeedPrintColor"), strmode, splitnum);
 

                    }
                    else if (strPreLanguage == "3")
                    {
                        
                        // Language "3" prints cnname2 with the same fonts as language "1".
                        MenuPrintSet(SpecialString, GlobalFunctions.RemoveComma(cnname2), feedataPrint, thermalWidth, ref tbl, CNN.getPreFontName("package", "dishec1"), CNN.getPreFontSize("package", "dishcn1"), CNN.getPreFontStyle("package", "dishcn1"), CNN.getPreFontCenter("package", "dishcn1"), igetmenucolor); // use chinese font.
                        if (str != "")
                        {
                            dataPrint = CNN.SetScalePrintString(str, ld, ldishprice);
                            PrintModule.AddData(ref tbl, dataPrint, CNN.getPreFontName("package", "specialcn1"), CNN.getPreFontSize("package", "specialcn1"), CNN.getPreFontStyle("package", "specialcn1"), CNN.getPreFontCenter("package", "specialcn1"));
                        }
                        if (!CNN.boolConfig("NotPrintSpecialInPackage"))
                            SpMenuPrintSet(drr, 3, flagsub, ref tbl, CNN.getPreFontName("package", "specialcn1"), CNN.getPreFontSize("package", "specialcn1"), CNN.getPreFontStyle("package", "specialcn1"), CNN.getPreFontCenter("package", "specialcn1"), CNN.boolConfig("NeedPrintColor"), strmode, splitnum);
 

                    }
                    else if (strPreLanguage == "2") //print mutil language.
                    {
                        // In mode "2", LangSeqPrint 1 puts the cnname block first with the fee,
                        // and the English block follows without the fee. Any other value reverses
                        // that order. The void marker is the Cn tag on the cnname line and
                        // "(VOID)" on the English line.
                        if (CNN.intConfig("LangSeqPrint") == 1)
                        {
                            if (CNN.GetBoolean(dr["deleted"])) feedataPrint = "(" + CNN.VoidedDishTagPrintCnText + ")";
                            MenuPrintSet(SpecialString, GlobalFunctions.RemoveComma(cnname), feedataPrint, thermalWidth, ref tbl, CNN.getPreFontName("package", "dishec1"), CNN.getPreFontSize("package", "dishcn1"), CNN.getPreFontStyle("package", "dishcn1"), CNN.getPreFontCenter("package", "dishcn1"), igetmenucolor); // use chinese font.
                            
                            if (!CNN.boolConfig("NotPrintSpecialInPackage"))
                                SpMenuPrintSet(drr, 1, flagsub, ref tbl, CNN.getPreFontName("package", "specialcn1"), CNN.getPreFontSize("package", "specialcn1"), CNN.getPreFontStyle("package", "specialcn1"), CNN.getPreFontCenter("package", "specialcn1"), CNN.boolConfig("NeedPrintColor"), strmode, splitnum);
                        }
                        else
                        {
                            if (CNN.GetBoolean(dr["deleted"])) feedataPrint = "(VOID)";
                            MenuPrintSet(SpecialString, GlobalFunctions.RemoveComma(engname), feedataPrint, thermalWidth, ref tbl, CNN.getPreFontName("package", "dishen1"), CNN.getPreFontSize("package", "dishen1"), CNN.getPreFontStyle("package", "dishen1"), CNN.getPreFontCenter("package", "dishen1"), igetmenucolor);
                            if (!CNN.boolConfig("NotPrintSpecialInPackage"))
                                SpMenuPrintSet(drr, 0, flagsub, ref tbl, CNN.getPreFontName("package", "specialen1"), CNN.getPreFontSize("package", "specialen1"), CNN.getPreFontStyle("package", "specialen1"), CNN.getPreFontCenter("package", "specialen1"), CNN.boolConfig("NeedPrintColor"), strmode, splitnum);
                        }

                        // In mode "2" the scale line prints once, between the two name blocks, in
                        // the English special font.
                        if (str != "")
                        {
                            dataPrint = CNN.SetScalePrintString(str, ld, ldishprice);
                            PrintModule.AddData(ref tbl, dataPrint, CNN.getPreFontName("package", "specialen1"), CNN.getPreFontSize("package", "specialen1"), CNN.getPreFontStyle("package", "specialen1"), CNN.getPreFontCenter("package", "specialen1"));
                        }
                        // Clearing the fee makes the second name line show only a void marker, so
                        // the price is not printed twice.
                        feedataPrint = "";
                        if (CNN.intConfig("LangSeqPrint") == 1)
                        {
                            if (CNN.GetBoolean(dr["deleted"])) feedataPrint = "(VOID)";
                            MenuPrintSet(SpecialString, GlobalFunctions.RemoveComma(engname), feedataPrint, thermalWidth, ref tbl, CNN.getPreFontName("package", "dishen1"), CNN.getPreFontSize("package", "dishen1"), CNN.getPreFontStyle("package", "dishen1"), CNN.getPreFontCenter("package", "dishen1"), igetmenucolor);
                            if (!CNN.boolConfig("NotPrintSpecialInPackage"))
                                SpMenuPrintSet(drr, 0, flagsub, ref tbl, CNN.getPreFontName("package", "specialen1"), CNN.getPreFontSize("package", "specialen1"), CNN.getPreFontStyle("package", "specialen1"), CNN.getPreFontCenter("package", "specialen1"), CNN.boolConfig("NeedPrintColor"), strmode, splitnum);
                        }
                        else
                        {
                            if (CNN.GetBoolean(dr["deleted"])) feedataPrint = "(" + CNN.VoidedDishTagPrintCnText + ")";
                            MenuPrintSet(SpecialString, GlobalFunctions.RemoveComma(cnname), feedataPrint, thermalWidth, ref tbl, CNN.getPreFontName("package", "dishec1"), CNN.getPreFontSize("package", "dishcn1"), CNN.getPreFontStyle("package", "dishcn1"), CNN.getPreFontCenter("package", "dishcn1"), igetmenucolor); // use chinese font.
                            if (!CNN.boolConfig("NotPrintSpecialInPackage"))
                                SpMenuPrintSet(drr, 1, flagsub, ref tbl, CNN.getPreFontName("package", "specialcn1"), CNN.getPreFontSize("package", "specialcn1"), CNN.getPreFontStyle("package", "specialcn1"), CNN.getPreFontCenter("package", "specialcn1"), CNN.boolConfig("NeedPrintColor"), strmode, splitnum);
                        }
                    }
                    }
                    }
                    // Spacing is added after every dish except the last row in the list. Rows
                    // dropped by skipdish still add spacing, while rows dropped by continue do
                    // not.
                    int Iteminterval = CNN.intConfig("PackageDishBlank");
                    if (h < gblpackagerow.Count - 1 && Iteminterval > 0)
                    {
                        PrintModule.AddData(ref tbl, " ", FontName[1], Iteminterval);
                    }

                }


                #region  Total Price and Tax
                PrintModule.AddData(ref tbl, CNN.Print_Line, FontName[3], 10, 0, CNN.getPreFontCenter("package", "line4"));

                // The "Total #" line shows totalqty in the format Globals.rdint gives, when
                // PrintTotalNo is on.
                dataPrint = Globals.rdint(totalqty);
                if (CNN.GetBoolean(CNN.getPreContent("PrintTotalNo")))
                {
                    TotalPrintSet("Total #", dataPrint, ref tbl, CNN.getPreFontName("package", "PrintTotalNo"), CNN.getPreFontSize("package", "PrintTotalNo"), CNN.getPreFontStyle("package", "PrintTotalNo"), CNN.getPreFontCenter("package", "PrintTotalNo"));
                }

                dataPrint = Globals.rdm(total);
                dataPrint = dataPrint.Trim();
                TotalPrintSet("Sub Total", dataPrint, ref tbl, CNN.getPreFontName("package", "SubTotal"), CNN.getPreFontSize("package", "SubTotal"), CNN.getPreFontStyle("package", "SubTotal"), CNN.getPreFontCenter("package", "SubTotal"));

                // The delivery charge line needs a delivery order, a positive charge and
                // DeliveryCostPrint on.
                if (OrderType == 0 && dcharge > 0 && CNN.GetBoolean(CNN.getPreContent("DeliveryCostPrint")))
                {
                    if(dcharge > 0){
                        dataPrint = Globals.rdm(dcharge);
					    TotalPrintSet("Delivery Charge", dataPrint, ref tbl, CNN.getPreFontName("package", "dCharge"), CNN.getPreFontSize("package", "dCharge"), CNN.getPreFontStyle("package", "dCharge"), CNN.getPreFontCenter("package", "dCharge"));
                    }
                }

                if (taxtotal != 0)
                {
                    dataPrint = Globals.rdm(taxtotal);
                    if (CNN.boolConfig("CanadaTax"))
                    {
                        // CanadaTax splits taxtotal in proportion to the GST and PST rates. With
                        // rates 5 and 7 and taxtotal 12.00, this gives 5.00 GST and 7.00 PST.
                        dataPrint = Globals.rdm(taxtotal * CNN.GstTax / (CNN.GstTax + CNN.PstTax));
                        TotalPrintSet("GST TAX", dataPrint, ref tbl, CNN.getPreFontName("package", "GSTTAX"), CNN.getPreFontSize("package", "GSTTAX"), CNN.getPreFontStyle("package", "GSTTAX"), CNN.getPreFontCenter("package", "GSTTAX"));
                        dataPrint = Globals.rdm(taxtotal * CNN.PstTax / (CNN.GstTax + CNN.PstTax));
                        TotalPrintSet("PST TAX", dataPrint, ref tbl, CNN.getPreFontName("package", "PSTTAX"), CNN.getPreFontSize("package", "PSTTAX"), CNN.getPreFontStyle("package", "PSTTAX"), CNN.getPreFontCenter("package", "PSTTAX"));

                    }
                    else
                    {
                        string taxname = "TAX";
                        if (CNN.boolConfig("IsPrintTaxPcent"))
                        {
                            // When CNN.OnlyTAX returns 1111, the percent comes from taxtotal over
                            // total, so 8.25 on 100 gives 8.250%. Otherwise it is OnlyTAX times
                            // 100, rounded to three places.
                            double dTax = CNN.OnlyTAX() == 1111 ? Math.Round(taxtotal / total * 100, 3) : Math.Round(CNN.OnlyTAX() * 100, 3);
                            taxname = "TAX(" + Globals.StringFormat(dTax, "0.000") + "%)";

                        }
                        TotalPrintSet(taxname, dataPrint, ref tbl, CNN.getPreFontName("package", "TAX"), CNN.getPreFontSize("package", "TAX"), CNN.getPreFontStyle("package", "TAX"), CNN.getPreFontCenter("package", "TAX"));
                    }
                }
                if (Discount != 0)
                {
                    // The discount is printed as a negative amount.
                    dataPrint = Globals.rdm(-Discount);
                    TotalPrintSet("Discount", dataPrint, ref tbl, CNN.getPreFontName("package", "Discount"), CNN.getPreFontSize("package", "Discount"), CNN.getPreFontStyle("package", "Discount"), CNN.getPreFontCenter("package", "Discount"));


                }

                // The tip is a rate on subtotal plus delivery, rounded to cents. 40 plus 5 at 0.15
                // gives 6.75.
                CheckPrintTip = Math.Round((total + dcharge) * tipRate, 2);
                double paidamount = CNN.getOrderPaidAmount(OrderID);
                // The tip line above the total needs tipRate above 0 and the inner group to be
                // false. Example: an unpaid order with UnpaidPackageCheckNotPrinrTip off prints
                // it. A paid order prints it only as pick-up with PickUpPackageChecktPrinrTip, or
                // as dine-in with DineInPackageChecktPrinrTip.
                if (tipRate > 0 && !((CNN.boolConfig("UnpaidPackageCheckNotPrinrTip") || (paidamount >= 0.001))
                    && (!CNN.boolConfig("PickUpPackageChecktPrinrTip") || OrderType != 3)
                    && (!CNN.boolConfig("DineInPackageChecktPrinrTip") || OrderType != 1)))
                {
                    dataPrint = Globals.rdm(CheckPrintTip);
                    TotalPrintSet(CNN.config("TextForTip"), dataPrint, ref tbl, CNN.getPreFontName("package", "Tip"), CNN.getPreFontSize("package", "Tip"), CNN.getPreFontStyle("package", "Tip"), CNN.getPreFontCenter("package", "Tip"));
                }

                // When the other-charge line is not printed, the OtherCharge field itself is set
                // to 0. The totals and tip guide below, and any later reader of the field, then
                // leave it out.
                if (OtherCharge > 0 && CNN.config("OtherChargeText").Length>0)
                {
                    dataPrint = Globals.rdm(OtherCharge);
                    TotalPrintSet(CNN.config("OtherChargeText"), dataPrint, ref tbl, CNN.getPreFontName("package", "Tip"), CNN.getPreFontSize("package", "Tip"), CNN.getPreFontStyle("package", "Tip"), CNN.getPreFontCenter("package", "Tip"));
                }
                else
                {
                    OtherCharge = 0;
                }

                // Grand total is subtotal plus tax, delivery, tip and other charge, minus discount
                // and coupon. 40 + 3.30 + 5 − 2 − 0 + 6.75 + 0 gives 53.05. The coupon has no line
                // of its own here.
                dataPrint = Globals.rdm((total + taxtotal + dcharge - Discount - couponAmount + CheckPrintTip+OtherCharge));
                // For an unpaid order with UnpaidPackageCheckNotPrinrTip on, the tip is left out
                // of the printed total. The exceptions are a dine-in order when
                // DineInPackageChecktPrinrTip is set and a pick-up order when
                // PickUpPackageChecktPrinrTip is set. CheckPrintTip itself keeps its value for
                // later lines.
                if (CNN.boolConfig("UnpaidPackageCheckNotPrinrTip") && paidamount < 0.001 && (!CNN.boolConfig("DineInPackageChecktPrinrTip") || OrderType != 1) && (!CNN.boolConfig("PickUpPackageChecktPrinrTip") || OrderType != 3))
                    dataPrint = Globals.rdm((total + taxtotal + dcharge - Discount - couponAmount+OtherCharge));
                TotalPrintSet("Total", dataPrint, ref tbl, CNN.getPreFontName("package", "Total"), CNN.getPreFontSize("package", "Total"), CNN.getPreFontStyle("package", "Total"), CNN.getPreFontCenter("package", "Total"));
                // With PrintTipUnderTotal, the tip is repeated below the total whenever it is at
                // least one cent. That is independent of whether it was printed above.
                if (CNN.boolConfig("PrintTipUnderTotal") && CheckPrintTip > 0.009)
                {
                    dataPrint = Globals.rdm(CheckPrintTip);
                    TotalPrintSet(CNN.config("TextForTip"), dataPrint, ref tbl, CNN.getPreFontName("package", "Tip"), CNN.getPreFontSize("package", "Tip"), CNN.getPreFontStyle("package", "Tip"), CNN.getPreFontCenter("package", "Tip"));
                }
                

                PrintModule.AddData(ref tbl, CNN.Print_Line, FontName[3], 10, 0, CNN.getPreFontCenter("package", "line5"));
                #endregion
                #endregion
            }
            
            // Marker row that closes the price section. It is always added, even for buffet
            // tickets that skipped the section.
            PrintModule.AddData(ref tbl, "TAG:Price End.", FontName[1], 4);
            string strInfo;
            // For delivery orders with a customer, the stored card number shows twelve X's and its
            // last four characters. A number of four characters or fewer prints as is. The expiry
            // line prints only with TerminalPayWithExpDate.
            if (CNN.boolConfig("DeliveryCreditCardToKitchen") && OrderType == 0 && cid > -1 && preAcctNo.Length>1)
            {
                strInfo = "CC Account: " + (preAcctNo.Length > 4 ? "XXXXXXXXXXXX" + preAcctNo.Substring(preAcctNo.Length - 4) : preAcctNo);
                PrintModule.AddData(ref tbl, strInfo, CNN.getPreFontName("check", "CustName"), CNN.getPreFontSize("check", "CustName"), CNN.getPreFontStyle("check", "CustName"), CNN.getPreFontCenter("kitchen", "CustName"));
                strInfo = "Exp Date: " + preExpDate;
                if (CNN.boolConfig("TerminalPayWithExpDate"))
                PrintModule.AddData(ref tbl, strInfo, CNN.getPreFontName("check", "CustName"), CNN.getPreFontSize("check", "CustName"), CNN.getPreFontStyle("check", "CustName"), CNN.getPreFontCenter("kitchen", "CustName"));
                PrintModule.AddData(ref tbl, " ", FontName[1], 4);
            }
            if (CNN.boolConfig("TerminalPayWithAcctNo"))
            {
                // Each paid row with amount plus tip above 0.001 and a payment type below 5 looks
                // up the terminal account number stored for its invoice.
                DataTable dtable = CNN.getOrderPaidDt(OrderID);
                for (int ik = 0; ik < dtable.Rows.Count; ik++)
                {
                    double amt = Convert.ToDouble(dtable.Rows[ik]["Amount"]) + Convert.ToDouble(dtable.Rows[ik]["Tip"]);
                    int pmtype = Convert.ToInt32(dtable.Rows[ik]["paymenttype"]);
                    int invoiceid = Convert.ToInt32(dtable.Rows[ik]["InvoiceID"]);
                    if (amt > 0.001 && pmtype < 5)
                    {
                        string acctno = CNN.getTermPayAcctNo((int)invoiceid);
                        if (acctno.Length > 0)
                        {
                            // The stored number is decrypted and trimmed. A non-empty result is
                            // masked to its last four characters after twelve X's.
                            TripleDES des = new TripleDES();
                            acctno = des.Decrypt(acctno).Trim();
                            if (acctno.Length > 0)
                            {
                                if(acctno.Length>4) acctno = "XXXXXXXXXXXX" + acctno.Substring(acctno.Length - 4);
                                TotalPrintSet("(Paid Acct No.:" + acctno + ")", "", ref tbl, CNN.getPreFontName("check", "Paidby"), CNN.getPreFontSize("check", "Paidby"), CNN.getPreFontStyle("check", "Paidby"), CNN.getPreFontCenter("check", "Paidby"));
                                if (CNN.boolConfig("TerminalPayWithExpDate"))
                                {
                                    string expdate = CNN.getTermPayExpDate((int)invoiceid);
                                    if (expdate.Length > 0)
                                    {
                                        TotalPrintSet("(Exp Date:" + expdate + ")", "", ref tbl, CNN.getPreFontName("check", "Paidby"), CNN.getPreFontSize("check", "Paidby"), CNN.getPreFontStyle("check", "Paidby"), CNN.getPreFontCenter("check", "Paidby"));
                                    }
                                }
                            }
                        }

                    }
                }
            }
            if (CNN.boolConfig("TipPercentinPackage"))
            {
                double TotalForTipPrint = total + taxtotal + dcharge - Discount - couponAmount + CheckPrintTip + OtherCharge;
                PrintModule.AddData(ref tbl, "Tip Guide:", CNN.getPreFontName("check", "message4"), CNN.getPreFontSize("check", "message4"), CNN.getPreFontStyle("check", "message4"), CNN.getPreFontCenter("check", "message4"));
                // TipPercentInCheck holds percents separated by "|", and empty entries are
                // dropped. A base of 50 with "15|18|20" prints "15%= 7.50; 18%= 9.00; 20%= 10.00".
                // The spaces are dropped when there are more than three entries.
                string[] sss = CNN.config("TipPercentInCheck").Trim().Split("|".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                dataPrint = "";
                string cs = " ";
                if (sss.Length > 3) cs = "";
                for (int ij = 0; ij < sss.Length; ij++)
                {
                    dataPrint = dataPrint + sss[ij] + "%=" + cs + Globals.rdm(Math.Round(TotalForTipPrint * 0.01 * Convert.ToDouble(sss[ij]) + 0.0001, 2)).Trim();
                    if (ij < sss.Length - 1) dataPrint = dataPrint + ";" + cs;

                }
                PrintModule.AddData(ref tbl, dataPrint, CNN.getPreFontName("check", "message5"), CNN.getPreFontSize("check", "message5"), CNN.getPreFontStyle("check", "message5"), CNN.getPreFontCenter("check", "message5"));
                PrintModule.AddData(ref tbl, " ", FontName[1], 10);

                // A signature line is added only when PrintCheckNum is 1.
                // NoLineOnCashReceiptSignature picks a version without the underline.
                if (PrintCheckNum == 1) //add signture under 1 page...
                {
                    PrintModule.AddData(ref tbl, " ", FontName[1], 10);
                    if (CNN.boolConfig("NoLineOnCashReceiptSignature"))
                    {
                        PrintModule.AddData(ref tbl, "Signature:                  .", CNN.getPreFontName("check", "message6"), CNN.getPreFontSize("check", "message6"), CNN.getPreFontStyle("check", "message6"), CNN.getPreFontCenter("check", "message6"));
                    }
                    else
                    {
                        PrintModule.AddData(ref tbl, "Signature: _________________", CNN.getPreFontName("check", "message6"), CNN.getPreFontSize("check", "message6"), CNN.getPreFontStyle("check", "message6"), CNN.getPreFontCenter("check", "message6"));
                    }
                }
            }


            //print gratuity
            if (CNN.boolConfig("IfNeedHostFunction") && CNN.boolConfig("DineInPartyFunction") && iTotalCustomer >= CNN.intConfig("DineInPartyNumberOfPeople") && OrderType == 1 && CheckPrintTip > 0)
            {
                PrintModule.AddData(ref tbl, "Gratuity Include For Parties", CNN.getPreFontName("package", "message1"), CNN.getPreFontSize("package", "message1"), CNN.getPreFontStyle("package", "message1"), CNN.getPreFontCenter("package", "message1"));
                dataPrint = "Of " + CNN.config("DineInPartyNumberOfPeople") + " or More,auto-gratuity added";
                PrintModule.AddData(ref tbl, dataPrint, CNN.getPreFontName("package", "message2"), CNN.getPreFontSize("package", "message2"), CNN.getPreFontStyle("package", "message2"), CNN.getPreFontCenter("package", "message2"));
            }

            // Delivery orders print specialtext2 and all other types print specialtext. Nothing is
            // printed when the trimmed text is empty.
            if (OrderType == 0)
            {
                dataPrint = CNN.specialtext2.Trim();
            }
            else
            {
                dataPrint = CNN.specialtext.Trim();
            }
            if (dataPrint.Length>0)
            {
                PrintModule.AddData(ref tbl, dataPrint, CNN.getPreFontName("package", "message3"), CNN.getPreFontSize("package", "message3"), CNN.getPreFontStyle("package", "message3"), CNN.getPreFontCenter("package", "message3"));
            }
            PrintModule.AddData(ref tbl, " ", FontName[1]); //print blank lines last.
            // As at the top, the loop prints one more blank line than BlankNoInPackageBottom.
            for (int i = 0; i <= CNN.intConfig("BlankNoInPackageBottom"); i++)// 打印后最后的空行数
            {
                PrintModule.AddData(ref tbl, " ", FontName[1], 4);
            }
            // The dotted cut line is the last row added before the table is stored. That store
            // uses tempprinter, which is the package printer unless an additional printer index
            // was taken from DocName.
            PrintModule.AddData(ref tbl, ". . . . . . . .", CNN.getPreFontName("package", "linecut"), CNN.getPreFontSize("package", "linecut"), CNN.getPreFontStyle("package", "linecut"), CNN.getPreFontCenter("package", "linecut"));
            //print date to a datebase.SessID, tempprinter, printtime
            CNN.PrintDateToDB(tbl, SessID, tempprinter, printtime);
        }        
    }}

/*
 * Builds a package ticket for the current order and sends it to a printer port. Package_Printer
 * appends every line to one print table through Common.PrintModule.AddData, MenuPrintSet,
 * SpMenuPrintSet and TotalPrintSet, and nothing reaches the printer until the CNN.PrintData call
 * at the end. The ticket is built in this order: store header and time, order-type heading and
 * split note, customer, waiter, table and buffet details, the item list, the totals, card and
 * payment lines, the tip guide and the footer. The method reads many fields of the partial class
 * that the caller must fill first, such as OrderID, OrderType, total, taxtotal, psdb and
 * gblpackagerow, along with CNN settings. It can overwrite gblpackagerow and OtherCharge, and
 * other code can see those changes.
 */
using System;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Collections;
using System.Windows.Forms;
using Microsoft.Win32;
using MySql.Data.MySqlClient;
using WebKit;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using System.Net.Security;
using System.Data.SQLite;
using System.Net.Sockets;
using System.Management;

namespace NorraRo
{
 public partial class PrintNoDriver
 {
        /// <summary>
        /// PrinterPort is passed unchanged to CNN.PrintData at the end. DocName only affects which
        /// language is chosen: a name containing "Addi" can pick up a per-printer language. The
        /// four language codes that get their own dish branch are "0" (English names and
        /// OrdertypesEn), "1" (CN names), "3" (TH names) and "2" (two lines per dish). A non-zero
        /// code also selects the CN void and addition banners.
        /// </summary>
        private void Package_Printer(string PrinterPort, string DocName)
          {
            // Starts at zero so that later checks still see zero when the item and totals block is
            // skipped. Those checks are the tip guide total and the party gratuity notice.
            double tips = 0;
            // Every later line of the ticket is appended to this table by reference. It is sent to
            // the printer as a whole at the end.
            DataTable tbOrderReceipt = Common.PrintModule.getTbPrint();
            string printChrContents = string.Empty;
            string language;
            // Language priority, from weakest to strongest: the PackagePrintLanguage preset, then
            // "3" forced by ThirdLanguagePrintPackage, then the language column of an additional
            // printer.
            language = CNN.getPreContent("PackagePrintLanguage");
            if (CNN.boolConfig("ThirdLanguagePrintPackage")) language = "3";
            if (DocName.IndexOf("Addi") != -1 && CNN.boolConfig("AddiPackagePrintLanguageControl"))
            {
                // DocName has to be "PackageAddi" followed by an integer that is a row index into
                // CNN.printertb. For example, "PackageAddi2" reads row 2. Any other text left
                // after the replace makes Convert.ToInt32 throw.
                int printerindex = Convert.ToInt32(DocName.Replace("PackageAddi",""));
                language = CNN.printertb.Rows[printerindex]["language"].ToString().Trim();
                // An empty language column on the printer row falls back to "0" (English).
                if (language.Length==0) language="0";
            }

            // Holds the current dish's description from CNN.get_DishDesc. It is reused for the
            // scale check and for the extra description line under the dish name.
            string popmessage = "";
            // Reset for every printed dish and passed to SpMenuPrintSet so add-ons of a sub-item
            // can be laid out differently.
            bool isSubitem = false;

           
            
            string splitmode = CNN.SplitMode(OrderID);
            string SplitFrid = CNN.SplitFrom(OrderID);
            // An order that was not split from another gets an empty string back, so it is treated
            // as its own parent. The parent ID is what the split note and SplitNums refer to.
            if (SplitFrid == "")  SplitFrid = OrderID.ToString();
            // SplitNums is one more than CNN.SplitNum returns for the parent. If SplitNum gives 2,
            // the note reads "[3] orders" and split prices are shown as "amount/3".
            int SplitNums = CNN.SplitNum(Convert.ToInt32(SplitFrid)) + 1;
            
            // The loop uses <=, so it runs BlankNoInPackageTop + 1 times. A setting of 0 still
            // adds one blank line, and the fixed blank line after the loop adds another.
            for (int z = 0; z <= CNN.intConfig("BlankNoInPackageTop"); ++z)
            {
                Common.PrintModule.AddData(ref tbOrderReceipt, " ", FontName[1], 4);
            }

            Common.PrintModule.AddData(ref tbOrderReceipt, " ", FontName[1],4);
            

            // The Paid banner needs both conditions: the order is paid or was paid directly, and
            // the ShowPaidInPackager preset is on.
            if ((orderPaid || DirectPay) && CNN.GetBoolean(CNN.getPreContent("ShowPaidInPackager")))
            {
                Common.PrintModule.AddData(ref tbOrderReceipt, "Paid", CNN.getPreFontName("package", "paid"), CNN.getPreFontSize("package", "paid"), CNN.getPreFontStyle("package", "paid"), CNN.getPreFontCenter("package", "paid"));
            }

            Common.PrintModule.AddData(ref tbOrderReceipt, CNN.resname, CNN.getPreFontName("package","resname"), CNN.getPreFontSize("package", "resname"), CNN.getPreFontStyle("package", "resname"), CNN.getPreFontCenter("package", "resname"));
            // The second store name, fax and email lines are added only when their text is not
            // empty. The first store name is always printed.
            if (CNN.resname2 != "") Common.PrintModule.AddData(ref tbOrderReceipt, CNN.resname2, CNN.getPreFontName("package", "resname2"), CNN.getPreFontSize("package", "resname2"), CNN.getPreFontStyle("package", "resname2"), CNN.getPreFontCenter("package", "resname2"));
           
            if (CNN.GetBoolean(CNN.getPreContent("PrintTelAddrInPack"))) Common.PrintModule.AddData(ref tbOrderReceipt, CNN.AddressAndTelInfo, CNN.getPreFontName("package","AddressAndTelInfo"), CNN.getPreFontSize("package", "AddressAndTelInfo"), CNN.getPreFontStyle("package", "AddressAndTelInfo"), CNN.getPreFontCenter("package", "AddressAndTelInfo"));
            
            if (CNN.faxinfo != "") Common.PrintModule.AddData(ref tbOrderReceipt, CNN.faxinfo, CNN.getPreFontName("package", "faxinfo"), CNN.getPreFontSize("package", "faxinfo"), CNN.getPreFontStyle("package", "faxinfo"), CNN.getPreFontCenter("package", "faxinfo"));
            if (CNN.email != "") Common.PrintModule.AddData(ref tbOrderReceipt, CNN.email, CNN.getPreFontName("package", "email"), CNN.getPreFontSize("package","email"), CNN.getPreFontStyle("package", "email"), CNN.getPreFontCenter("package", "email"));
            
            Common.PrintModule.AddData(ref tbOrderReceipt, " ", FontName[1]);
            
            // With PackageNotPrintTime set, only the date is printed, for example "2024-03-05",
            // and the time of day is dropped. Otherwise the full printtime is printed, in the
            // 12-hour form from CNN.GetDateTimeStr12 when 12HoursFormat is set.
            if (CNN.boolConfig("PackageNotPrintTime"))
            {
                printChrContents = string.Format("{0:yyyy-MM-dd}", printtime).Trim();
                Common.PrintModule.AddData(ref tbOrderReceipt, printChrContents, CNN.getPreFontName("package","printtime"), CNN.getPreFontSize("package", "printtime"), CNN.getPreFontStyle("package", "printtime"), CNN.getPreFontCenter("package", "printtime"));
                
            }
            else
            {
                printChrContents = printtime.ToString();
                if (CNN.boolConfig("12HoursFormat")) printChrContents = CNN.GetDateTimeStr12( printtime);
                Common.PrintModule.AddData(ref tbOrderReceipt, printChrContents, CNN.getPreFontName("package", "printtime"), CNN.getPreFontSize("package","printtime"), CNN.getPreFontStyle("package", "printtime"), CNN.getPreFontCenter("package", "printtime"));
                
            }

            

            // OrdertypesCn can hold two names joined by ThirdLanguageSeparator. Language "3" keeps
            // the text after the separator and language "1" keeps the text before it. With
            // separator "|" and the text "A|B", language "3" gives "B" and language "1" gives "A".
            // Without a separator the whole text is kept.
            string TODOrderCN = CNN.OrdertypesCn[OrderType];
            int LanPos;
            if (CNN.Lang3 && language=="3") {
                LanPos = TODOrderCN.IndexOf(CNN.config("ThirdLanguageSeparator"));
                if (LanPos != -1) TODOrderCN = TODOrderCN.Substring(LanPos + 1);
            }
            if (CNN.Lang3 && language == "1") {
                LanPos = TODOrderCN.IndexOf(CNN.config("ThirdLanguageSeparator"));
                if (LanPos != -1) TODOrderCN = TODOrderCN.Substring(0, LanPos);
            }
            if (CNN.GetBoolean(CNN.getPreContent("TodaysIDinPackage")))
            {
                // Heading text by language: English for "0", the CN or third-language name for "1"
                // and "3", and both names otherwise. TodaysIDinPackage appends "   #" plus today's
                // number and SplitChr. A dine-in order (type 1) drops the number unless
                // DineInTypeOrderNo is set.
                printChrContents = (language == "0" ? CNN.OrdertypesEn[OrderType] : language == "1" || language=="3" ? TODOrderCN : TODOrderCN + " " + CNN.OrdertypesEn[OrderType]) + "   #" + TodaysID.ToString().Trim() + SplitChr;
                if (OrderType == 1 && !CNN.GetBoolean(CNN.getPreContent("DineInTypeOrderNo"))) {
                    printChrContents = language == "0" ? CNN.OrdertypesEn[OrderType] : language == "1" || language == "3" ? TODOrderCN : TODOrderCN + " " + CNN.OrdertypesEn[OrderType];
                }
            }
            else
            {
                printChrContents=language == "0" ? CNN.OrdertypesEn[OrderType] : language == "1" || language == "3" ? TODOrderCN: TODOrderCN + " " + CNN.OrdertypesEn[OrderType];
            }
            // A negative total with EnableReturnOrder replaces the heading with the translated
            // "Return Order" text. It keeps the today's-number suffix only when TodaysIDinPackage
            // is on.
            if (total < 0 && CNN.boolConfig("EnableReturnOrder")) printChrContents = CNN.funcLang("Return Order") + (CNN.GetBoolean(CNN.getPreContent("TodaysIDinPackage"))?"   #" + TodaysID.ToString().Trim() + SplitChr:"");


            // The trailing true argument, which marks a line for colour, is passed only when
            // NeedPrintColor is set and TOGOPrintBlack is off. The other two branches print the
            // same line without it.
            if (CNN.boolConfig("NeedPrintColor"))
            {
                if (!CNN.boolConfig("TOGOPrintBlack"))
                {
                    Common.PrintModule.AddData(ref tbOrderReceipt, printChrContents, CNN.getPreFontName("package", "ordertype"), CNN.getPreFontSize("package", "ordertype"), CNN.getPreFontStyle("package", "ordertype"), CNN.getPreFontCenter("package", "ordertype"), true);
                }
                else 
                {
                    Common.PrintModule.AddData(ref tbOrderReceipt, printChrContents, CNN.getPreFontName("package", "ordertype"), CNN.getPreFontSize("package", "ordertype"), CNN.getPreFontStyle("package", "ordertype"), CNN.getPreFontCenter("package", "ordertype"));
                }
            }
            else
            {
                Common.PrintModule.AddData(ref tbOrderReceipt, printChrContents, CNN.getPreFontName("package", "ordertype"), CNN.getPreFontSize("package", "ordertype"), CNN.getPreFontStyle("package", "ordertype"), CNN.getPreFontCenter("package", "ordertype"));
            }
            

            // Split mode "1" is a split by amount. The parent order names how many orders it
            // became. Each child names the parent's today number, looked up through
            // CNN.getTodaysID.
            if (splitmode == "1") {
                if (OrderID == Convert.ToInt32(SplitFrid)) {
                    printChrContents = "(Split by Amount to [" + SplitNums + "] orders)";
                } else {
                    printChrContents = "(Split by Amount from :#" + CNN.getTodaysID(Convert.ToInt32(SplitFrid)) + ")";
                }
                Common.PrintModule.AddData(ref tbOrderReceipt, printChrContents, CNN.getPreFontName("package", "line1"), CNN.getPreFontSize("package", "line1"), CNN.getPreFontStyle("package", "line1"), CNN.getPreFontCenter("package", "line1"),true);
            }
            
            // A cid above -1 means a customer record is attached. Without one, only a bare name
            // can be printed, in the else branch below.
            if (cid > -1)
            {
                Common.PrintModule.AddData(ref tbOrderReceipt, CNN.EscLine, CNN.getPreFontName("package", "line1"), CNN.getPreFontSize("package", "line1"), CNN.getPreFontStyle("package", "line1"), CNN.getPreFontCenter("package", "line1"));
            
                // && binds tighter than ||. So the address prints for delivery (type 0) always,
                // for type 3 only with PickUpPackagePrintAddr, and for type 2 only with
                // WaitPackagePrintAdd. In every case the address must be non-empty and
                // CustInfoOnlyPhone must be off.
                if (!caddr.Equals(string.Empty) && (OrderType == 0 || OrderType == 3 && CNN.boolConfig("PickUpPackagePrintAddr") || OrderType == 2 && CNN.boolConfig("WaitPackagePrintAdd")) && !CNN.boolConfig("CustInfoOnlyPhone"))
                {
                    // The font built from the DeliverAddress preset is handed to CNN.FormatAddress
                    // so the address is laid out for the same font it is printed in.
                    Font tnrfont =   Common.PrintModule.getFont(CNN.getPreFontName("package", "DeliverAddress"), CNN.getPreFontSize("package", "DeliverAddress"), CNN.getPreFontStyle("package", "DeliverAddress"));
                    Common.PrintModule.AddData(ref tbOrderReceipt, CNN.FormatAddress(tnrfont, caddr), CNN.getPreFontName("package", "DeliverAddress"), CNN.getPreFontSize("package", "DeliverAddress"), CNN.getPreFontStyle("package", "DeliverAddress"), CNN.getPreFontCenter("package", "DeliverAddress"));
                    Common.PrintModule.AddData(ref tbOrderReceipt, ccity + "," + czip, CNN.getPreFontName("package", "CityZip"), CNN.getPreFontSize("package", "CityZip"), CNN.getPreFontStyle("package", "CityZip"), CNN.getPreFontCenter("package", "CityZip"));
                }
                // The customer name prints for delivery orders, or for any other positive order
                // type when PrintCustomerForTogoWait is on. CustInfoOnlyPhone suppresses it.
                if (!CNN.boolConfig("CustInfoOnlyPhone") && !cname.Equals(string.Empty) && (OrderType == 0 || OrderType > 0 && CNN.GetBoolean(CNN.getPreContent("PrintCustomerForTogoWait")) ))
                {
                    Common.PrintModule.AddData(ref tbOrderReceipt, cname, CNN.getPreFontName("package", "CustName"), CNN.getPreFontSize("package", "CustName"), CNN.getPreFontStyle("package", "CustName"), CNN.getPreFontCenter("package", "CustName"));
                }
                
                // The phone line does not check CustInfoOnlyPhone, so it still prints when that
                // setting hides the rest of the customer information.
                if (!cphone.Equals(string.Empty)) Common.PrintModule.AddData(ref tbOrderReceipt, cphone, CNN.getPreFontName("package", "phone"), CNN.getPreFontSize("package", "phone"), CNN.getPreFontStyle("package", "phone"), CNN.getPreFontCenter("package", "phone"));
                
                if (CNN.GetBoolean(CNN.getPreContent("printnote")) && cnote != null && !CNN.boolConfig("CustInfoOnlyPhone"))
                {
                    
                    if (!cnote.Equals(string.Empty))
                    {
                        // The note is split into 24-character lines, and the remainder goes on a
                        // last line. A 50-character note gives lens 2: characters 0–23, then
                        // 24–47, then the last two characters 48–49. A note shorter than 24
                        // characters is printed whole in the else branch.
                        int lens = cnote.Length / 24;
                        if (lens > 0)
                        {
                            int j = 0;
                            while (j < lens)
                            {
                                printChrContents = cnote.Substring(j * 24, 24);
                                Common.PrintModule.AddData(ref tbOrderReceipt, printChrContents, CNN.getPreFontName("package", "printnote"), CNN.getPreFontSize("package", "printnote"), CNN.getPreFontStyle("package", "printnote"), CNN.getPreFontCenter("package", "printnote"));
                                ++j;
                            }
                            printChrContents = cnote.Substring(j * 24, cnote.Length - j * 24);
                            Common.PrintModule.AddData(ref tbOrderReceipt, printChrContents, CNN.getPreFontName("package", "printnote"), CNN.getPreFontSize("package", "printnote"), CNN.getPreFontStyle("package", "printnote"), CNN.getPreFontCenter("package", "printnote"));
                        }
                        else
                        {
                            printChrContents = cnote;
                            Common.PrintModule.AddData(ref tbOrderReceipt, printChrContents, CNN.getPreFontName("package", "printnote"), CNN.getPreFontSize("package", "printnote"), CNN.getPreFontStyle("package", "printnote"), CNN.getPreFontCenter("package", "printnote"));
                        }
                    }
                }

                                
            }
            else//No customer
            {
                // Without a customer record, a typed name still prints as "Customer: name" after a
                // blank line and a separator. This happens for every order type except dine-in,
                // and not when CustInfoOnlyPhone is set.
                if (cname != string.Empty && OrderType != 1 && !CNN.boolConfig("CustInfoOnlyPhone"))
                {
                    Common.PrintModule.AddData(ref tbOrderReceipt, " ", FontName[1], 12);
                    Common.PrintModule.AddData(ref tbOrderReceipt, CNN.EscLine, CNN.getPreFontName("package", "line2"), CNN.getPreFontSize("package", "line2"), CNN.getPreFontStyle("package", "line2"), CNN.getPreFontCenter("package", "line2"));
                    Common.PrintModule.AddData(ref tbOrderReceipt, "Customer: " + cname, CNN.getPreFontName("package", "CustName"), CNN.getPreFontSize("package", "CustName"), CNN.getPreFontStyle("package", "CustName"), CNN.getPreFontCenter("package", "CustName"));
                }
                
            }
            
            if (WaiterID != -1  )
            {
                // Rows.Find needs a primary key on emdatatable. If no employee matches, toprowtemp
                // is null and the waiter name is left blank.
                DataRow toprowtemp = CNN.emdatatable.Rows.Find(WaiterID);
                string waitername = toprowtemp == null ? "" : toprowtemp["fname"].ToString() + " " + toprowtemp["lname"].ToString();
                // CNN.prtWaiterRole(WaiterID) supplies the text printed in front of the waiter's
                // full name.
                Common.PrintModule.AddData(ref tbOrderReceipt, CNN.prtWaiterRole(WaiterID)+waitername, CNN.getPreFontName("package", "waiter"), CNN.getPreFontSize("package", "waiter"), CNN.getPreFontStyle("package", "waiter"), CNN.getPreFontCenter("package", "waiter"));
            }

            // The table line applies to dine-in orders unless DineInSkipTableSelect is set, and to
            // type 4 orders when HomeBuffetJumpTablePage is set. It appears only when AppEdition
            // is above 1. The guest count is added only with IfNeedHostFunction.
            if (OrderType == 1 && !CNN.boolConfig("DineInSkipTableSelect") || OrderType == 4 && CNN.boolConfig("HomeBuffetJumpTablePage"))
            {
                if (CNN.intConfig("AppEdition") > 1)
                {
                    Common.PrintModule.AddData(ref tbOrderReceipt, "Table: " + TableStr, CNN.getPreFontName("package", "table"), CNN.getPreFontSize("package", "table"), CNN.getPreFontStyle("package", "table"), CNN.getPreFontCenter("package", "table"));
                    if (CNN.boolConfig("IfNeedHostFunction"))
                    {
                        Common.PrintModule.AddData(ref tbOrderReceipt, "Number of Person(s): " + iTotalCustomer, CNN.getPreFontName("package", "person"), CNN.getPreFontSize("package", "person"), CNN.getPreFontStyle("package", "person"), CNN.getPreFontCenter("package", "person"));
                    }
                } 
            }
            bool kitchen_printed = false;

            if (OrderType == 4)
            {
                // Elapsed time is the server clock from MainLib.GetServerDateTime minus orderTime.
                DateTime todaydatetime = MainLib.GetServerDateTime();
                TimeSpan spanTimeLeft = todaydatetime - orderTime;
                // A ticket printed within about the first minute shows the full buffet limit. A
                // ticket printed exactly at the warning minute shows what is left. With a limit of
                // 90 and a warning of 75, printing at 75 minutes gives "Time Left: 15 minute(s)".
                // Any other elapsed time prints no time line.
                if (spanTimeLeft.Hours == 0 && spanTimeLeft.Minutes <= 1)
                {
                    Common.PrintModule.AddData(ref tbOrderReceipt, "Time Left: " + CNN.gBuffetTimeLimit + " minute(s)", CNN.getPreFontName("package", "buffet"), CNN.getPreFontSize("package", "buffet"), CNN.getPreFontStyle("package", "buffet"), CNN.getPreFontCenter("package", "buffet"));
                }
                else if (spanTimeLeft.Hours * 60 + spanTimeLeft.Minutes == CNN.gBuffetWarningTime )
                {
                    Common.PrintModule.AddData(ref tbOrderReceipt, "Time Left: " + (CNN.gBuffetTimeLimit - CNN.gBuffetWarningTime)  + " minute(s)", CNN.getPreFontName("package", "buffet"), CNN.getPreFontSize("package", "buffet"), CNN.getPreFontStyle("package", "buffet"), CNN.getPreFontCenter("package", "buffet"));
                }

            }


            Common.PrintModule.AddData(ref tbOrderReceipt, CNN.EscLine, CNN.getPreFontName("package", "line3"), CNN.getPreFontSize("package", "line3"), CNN.getPreFontStyle("package", "line3"), CNN.getPreFontCenter("package", "line3"));


            // With both short-print settings on, gblpackagerow is rebuilt here from every detail
            // row CNN.GetOrderDetailInfo2 returns for the order. Otherwise the loop below uses
            // whatever rows the caller already put into gblpackagerow.
            if (CNN.boolConfig("IsPrintShort") && CNN.boolConfig("PrintPackageShort"))
            {
                DataTable dtOrder1 = new DataTable();
                gblpackagerow = new System.Collections.ArrayList();
                CNN.GetOrderDetailInfo2(OrderID, ref dtOrder1);
                foreach (DataRow packagerow in dtOrder1.Rows)
                {
                    gblpackagerow.Add(packagerow);
                }
            }
            

            // For a buffet order (type 4), the whole item and totals block is left out unless
            // PackagePrintBuffetDish is set. Ticket parts after this block, such as the card
            // lines, the tip guide and the footer, still print.
            if (!((OrderType == 4 && kitchen_printed) || (OrderType == 4 && CNN.boolConfig("PackagePrintBuffetDish") == false)) )
            {

                double aa = 0;

                int FontSizeInPackage = CNN.intConfig("EnglishFontSizeInPackage");
                // This is the character budget per line that MenuPrintSet gets. If PrintChrPix
                // were 576 and EnglishFontSizeInPackage were 12, shortnum would be 48.
                int shortnum = Convert.ToInt32(CNN.PrintChrPix / FontSizeInPackage);
               
                int orderwidth = Convert.ToInt32(CNN.PrintChrPix / 12);
                int qtywidth = Convert.ToInt32(CNN.PrintChrPix / 12);
                bool isTAG = false;
                bool isVoid = false;
                bool isAddition = false;

                for (int inx = 0; inx < gblpackagerow.Count; ++inx)
                {
                    string preline1 = string.Empty;
                    DataRow dtRow = (DataRow)gblpackagerow[inx];

                    string cid1 = dtRow["DishID"].ToString();

                    // Dishes flagged by CNN.getDishNotPackPrt are skipped completely. That
                    // includes the spacer line at the end of the loop body, and their quantity is
                    // not counted.
                    if (CNN.getDishNotPackPrt(cid1)) continue;

                    // A finished row is one sent before, so it gets a banner above it. A voided
                    // row gets the void banner when PrintVoidInformationToPackage is on. Otherwise
                    // it gets the reprint banner, when PrintTagForReprint is on and the
                    // only-new-items reprint mode is not active. The banner is printed for each
                    // such row, not once per ticket.
                    if (CNN.GetBoolean(dtRow["finished"]))
                    {
                        if (CNN.GetBoolean(dtRow["deleted"]) && CNN.GetBoolean(CNN.getPreContent("PrintVoidInformationToPackage")))
                        {
                            // Any non-zero language code uses the voided text with
                            // CNN.VoidedDishTagPrintCnText. Only "0" uses the plain English
                            // banner.
                            if (Convert.ToInt32(language) > 0)
                            {
                                Common.PrintModule.AddData(ref tbOrderReceipt, "---- Voided " + CNN.VoidedDishTagPrintCnText + " ----", CNN.getPreFontName("package", "voidedcn"), CNN.getPreFontSize("package", "voidedcn"), CNN.getPreFontStyle("package", "voidedcn"), CNN.getPreFontCenter("package", "voidedcn"), CNN.boolConfig("NeedPrintColor"));
                            }
                            else
                            {
                                Common.PrintModule.AddData(ref tbOrderReceipt, "---- Voided ----", CNN.getPreFontName("package", "voideden"), CNN.getPreFontSize("package", "voideden"), CNN.getPreFontStyle("package", "voideden"), CNN.getPreFontCenter("package", "voideden"), CNN.boolConfig("NeedPrintColor"));
                            }
                        }

                        else
                        {
                            if (CNN.GetBoolean(CNN.getPreContent("PrintTagForReprint")) && (!CNN.boolConfig("OnlyNewMenuInRePrint") || !CNN.TempOnlyNewMenuInReprint))
                            {
                                if (Convert.ToInt32(language) > 0)
                                {
                                    // The config value is compared as the string "3". For that
                                    // edition the non-English reprint banner is left out, while
                                    // the English one in the else branch still prints.
                                    if (CNN.config("AppEdition") == "3") 
                                    {
                                    }
                                    else {
                                        Common.PrintModule.AddData(ref tbOrderReceipt, "--- Reprinting 重打 ---", CNN.getPreFontName("package", "reprintcn"), CNN.getPreFontSize("package", "reprintcn"), CNN.getPreFontStyle("package", "reprintcn"), CNN.getPreFontCenter("package", "reprintcn"));
                                    }
                                }
                                else
                                {
                                    
                                    Common.PrintModule.AddData(ref tbOrderReceipt, "------ Reprinting ------", CNN.getPreFontName("package", "reprinten"), CNN.getPreFontSize("package", "reprinten"), CNN.getPreFontStyle("package", "reprinten"), CNN.getPreFontCenter("package", "reprinten"));
                                }
                            }

                        }
                        isTAG = true;
                    }
                    else
                    {
                        // An unfinished row gets only the void banner, and only if it is deleted.
                        // isVoid is set for every unfinished row, deleted or not.
                        if (CNN.GetBoolean(dtRow["deleted"]) && CNN.GetBoolean(CNN.getPreContent("PrintVoidInformationToPackage")))
                        {
                            if (Convert.ToInt32(language) > 0)
                            {
                                Common.PrintModule.AddData(ref tbOrderReceipt, "---- Voided " + CNN.VoidedDishTagPrintCnText + " ----", CNN.getPreFontName("package", "voidedcn"), CNN.getPreFontSize("package", "voidedcn"), CNN.getPreFontStyle("package", "voidedcn"), CNN.getPreFontCenter("package", "voidedcn"), CNN.boolConfig("NeedPrintColor"));
                            }
                            else
                            {
                                Common.PrintModule.AddData(ref tbOrderReceipt, "---- Voided ----", CNN.getPreFontName("package", "voideden"), CNN.getPreFontSize("package", "voideden"), CNN.getPreFontStyle("package", "voideden"), CNN.getPreFontCenter("package", "voideden"), CNN.boolConfig("NeedPrintColor"));
                            }
                        }

                        isVoid = true;
                    }
                    // The "Addition" separator is printed at most once per ticket, because
                    // isAddition latches it. It appears on the first row where both a finished and
                    // an unfinished row have been seen, after that row's own banner, and only with
                    // SplitLinePackageAddMenu.
                    if (isTAG && isVoid && !isAddition && CNN.boolConfig("SplitLinePackageAddMenu"))
                    {
                        isTAG = false;
                        isAddition = true;
                        if (Convert.ToInt32(language) > 0)
                        {
                            Common.PrintModule.AddData(ref tbOrderReceipt, "------ Addition " + CNN.AdditionDishTagPrintCnText + " ------", CNN.getPreFontName("package", "line3"), CNN.getPreFontSize("package", "line3"), CNN.getPreFontStyle("package", "line3"), CNN.getPreFontCenter("package", "line3"));
                        }
                        else
                        {
                            Common.PrintModule.AddData(ref tbOrderReceipt, "------------Addition--------------", CNN.getPreFontName("package", "line3"), CNN.getPreFontSize("package", "line3"), CNN.getPreFontStyle("package", "line3"), CNN.getPreFontCenter("package", "line3"));
                        }
                    }

                    // This skips a row when it is finished, the order is not split by amount, and
                    // either of two cases holds. The first case is a voided row while void
                    // printing is off. The second is a live row while the only-new-items reprint
                    // mode is active. Unfinished rows are never skipped here, even when deleted.
                    // In split mode "1", finished rows are not skipped either.
                    if (!((!CNN.GetBoolean(dtRow["deleted"]) || !CNN.GetBoolean(CNN.getPreContent("PrintVoidInformationToPackage"))) && (CNN.GetBoolean(dtRow["finished"]))  && (!(splitmode == "1" && CNN.GetBoolean(dtRow["finished"]))) && (CNN.GetBoolean(dtRow["deleted"]) || CNN.boolConfig("OnlyNewMenuInRePrint") && CNN.TempOnlyNewMenuInReprint)))
                    {
                        int idindex = Convert.ToInt32(dtRow["indexs"]);
                        double qty = Convert.ToDouble(dtRow["quantity"]);
                        // aa counts the quantity of every row that reaches this point, voided rows
                        // included. It is printed later as "Total #".
                        aa += qty;
                        double dishprice = Convert.ToDouble(dtRow["dishprice"]);
                        bool freedish = CNN.GetBoolean(dtRow["freedish"]);
                        double fee = Convert.ToDouble(dtRow["fee"]);
                        bool Iscolor = CNN.GetBoolean(dtRow["Iscolor"]);
                        popmessage = CNN.get_DishDesc(cid1);
                        string dshname = "";
                        string dshnameCN = "";
                        string dshnameTH = "";
                        CNN.get_DishName(cid1, ref dshnameCN, ref dshname, ref dshnameTH);

                        // The split-bag item prints only its English name, with no quantity, price
                        // or add-ons.
                        if (cid1 == CNN.splitbagid)
                        {
                            Common.PrintModule.AddData(ref tbOrderReceipt, dshname, CNN.getPreFontName("package", "dishen1"), CNN.getPreFontSize("package", "dishen1"), CNN.getPreFontStyle("package", "dishen1"), CNN.getPreFontCenter("package", "dishen1"));
                        }
                        else {

                            // Each name goes through CNN.ishot by reference before the trimming
                            // and the trailing-colon check below.
                            CNN.ishot(ref dshname);
                            CNN.ishot(ref dshnameCN);
                            CNN.ishot(ref dshnameTH);

                            dshnameCN = dshnameCN.Trim();

                            // Sub-items get GlobalConstants.preStringOfSubItem in front of all
                            // three names. isSubitem is set for this row only.
                            if (CNN.isSubItem(cid1)) { dshname = GlobalConstants.preStringOfSubItem + dshname; dshnameCN = GlobalConstants.preStringOfSubItem + dshnameCN; dshnameTH = GlobalConstants.preStringOfSubItem + dshnameTH; isSubitem = true; }
                            else { isSubitem = false; }

                            // If the second-to-last character is ':', the last two characters are
                            // removed, so "Soup:A" becomes "Soup". The Length > 1 check keeps
                            // Substring from running on a name of one character or none.
                            if (dshnameCN.Length > 1)
                            { if (dshnameCN.Substring(dshnameCN.Length - 2, 1) == ":") dshnameCN = dshnameCN.Substring(0, dshnameCN.Length - 2); }
                            if (dshname.Length > 1)
                            { if (dshname.Substring(dshname.Length - 2, 1) == ":") dshname = dshname.Substring(0, dshname.Length - 2); }

                            if (dshnameTH.Length > 1)
                            { if (dshnameTH.Substring(dshnameTH.Length - 2, 1) == ":") dshnameTH = dshnameTH.Substring(0, dshnameTH.Length - 2); }


                            string qtysp = "";
                            // These are the add-on rows of this dish line, matched on order ID and
                            // the row's indexs value, and sorted by addid. The same array is
                            // passed to SpMenuPrintSet, so the add-ons print in that order.
                            DataRow[] foundRowsPackage = psdb.Select("oid=" + OrderID + " and DishIDindex=" + idindex, "addid");
                            double psshort = 0;
                            foreach (DataRow prow in foundRowsPackage)
                            {
                                double tmpfee = Convert.ToDouble(prow["subfee"]);
                                int tmpqty = Convert.ToInt32(prow["item"]);
                                // psshort is the total of subfee × item over the add-ons. For
                                // example, two add-ons at 0.50 give 1.00.
                                psshort += tmpfee * tmpqty;
                            }
                            double all_fee = 0;
                            if (CNN.GetBoolean(dtRow["deleted"]))
                            {
                                all_fee = 0;
                            }
                            else
                            {
                                // The line amount is price × quantity + fee, minus the add-on
                                // total when that total is positive. For example, 2 × 5.00 + 1.50
                                // − 1.00 gives 10.50. A deleted row always shows 0.
                                all_fee = dishprice * qty + fee;
                                if (psshort > 0)
                                {
                                    all_fee = dishprice * qty + fee - psshort;
                                }
                            }
                            // The quantity column is three spaces for a single item (unless
                            // Print1xFor1Dish is on) and for scale items found by CNN.IsScaleItem.
                            // Otherwise it is the quantity followed by AfterNumber and a space, so
                            // 2 prints as "2" + AfterNumber + " ".
                            qtysp = (qty == 1  && !CNN.boolConfig("Print1xFor1Dish")) || CNN.IsScaleItem(popmessage) ? "   " : Common.Globals.rdstr(qty.ToString(), 5).Trim() + AfterNumber +" ";

                            string allprice;
                            // Price text: "FREE" for free dishes, "amount/SplitNums" in
                            // split-by-amount mode (for example "10.50/3"), and otherwise the
                            // amount. The later assignments override it in order, so the void tag
                            // set for a deleted row wins over the empty-price rules before it.
                            allprice = freedish ? "FREE" : (splitmode=="1") ? Common.Globals.rdm(all_fee)  + "/" + SplitNums.ToString().Trim() : Common.Globals.rdm(all_fee);
                            if (CNN.GetBoolean(CNN.getPreContent("PackageNoDetailFee")) && OrderType == 0) allprice = "";
                            if (CNN.boolConfig("NoPrintZeroPrice") && allprice.Trim() == "0.00") allprice = "";
                            if (CNN.GetBoolean(dtRow["deleted"])) allprice =  language == "1"?"("+CNN.VoidedDishTagPrintCnText+")":"(VOID)";
                            // With QuantityPrintAfterPrice, the quantity column is always cleared.
                            // For more than one item the count is appended to the price, so 2 ×
                            // 10.50 becomes "10.50(x2)" and a voided pair becomes "(VOID)(x2)".
                            if (CNN.boolConfig("QuantityPrintAfterPrice")) {
                                if (qty > 1) allprice = allprice + "(x" + Common.Globals.rdstr(qty.ToString(), 5).Trim()+")";
                                qtysp = "";
                            }
                            if (language == "0")
                            {
                                // The English branch prints the dish line, then the description
                                // line built by CNN.SetScalePrintString from the quantity and
                                // price, then the add-ons in language 0. The add-ons are left out
                                // when NotPrintSpecialInPackage is set.
                                MenuPrintSet(qtysp, GlobalFunctions.RemoveComma(dshname), allprice, shortnum, ref tbOrderReceipt, CNN.getPreFontName("package", "dishen1"), CNN.getPreFontSize("package", "dishen1"), CNN.getPreFontStyle("package", "dishen1"), CNN.getPreFontCenter("package", "dishen1"), Iscolor); //en

                                if (popmessage != "")
                                {
                                    printChrContents = CNN.SetScalePrintString(popmessage, qty, dishprice);
                                    Common.PrintModule.AddData(ref tbOrderReceipt, printChrContents, CNN.getPreFontName("package", "specialen1"), CNN.getPreFontSize("package", "specialen1"), CNN.getPreFontStyle("package", "specialen1"), CNN.getPreFontCenter("package", "specialen1"));
                                }
                                
                                if (!CNN.boolConfig("NotPrintSpecialInPackage"))  SpMenuPrintSet(foundRowsPackage, 0, isSubitem, ref tbOrderReceipt, CNN.getPreFontName("package", "specialen1"), CNN.getPreFontSize("package", "specialen1"), CNN.getPreFontStyle("package", "specialen1"), CNN.getPreFontCenter("package", "specialen1"), CNN.boolConfig("NeedPrintColor"), splitmode, SplitNums);
                            }
                            else if (language == "1")
                            {
                                // The CN branch has the same three steps as the English one, using
                                // the CN name and the cn1 font presets. It passes language 1 to
                                // SpMenuPrintSet.
                                MenuPrintSet(qtysp, GlobalFunctions.RemoveComma(dshnameCN), allprice, shortnum, ref tbOrderReceipt, CNN.getPreFontName("package", "dishec1"), CNN.getPreFontSize("package", "dishcn1"), CNN.getPreFontStyle("package", "dishcn1"), CNN.getPreFontCenter("package", "dishcn1"), Iscolor);//cn
                                
                                if (popmessage != "")
                                {
                                    printChrContents = CNN.SetScalePrintString(popmessage, qty, dishprice);
                                    Common.PrintModule.AddData(ref tbOrderReceipt, printChrContents, CNN.getPreFontName("package", "specialcn1"), CNN.getPreFontSize("package", "specialcn1"), CNN.getPreFontStyle("package", "specialcn1"), CNN.getPreFontCenter("package", "specialcn1"));
                                }
                                if (!CNN.boolConfig("NotPrintSpecialInPackage")) SpMenuPrintSet(foundRowsPackage, 1, isSubitem, ref tbOrderReceipt, CNN.getPreFontName("package", "specialcn1"), CNN.getPreFontSize("package", "specialcn1"), CNN.getPreFontStyle("package", "specialcn1"), CNN.getPreFontCenter("package", "specialcn1"), CNN.boolConfig("NeedPrintColor"), splitmode, SplitNums);
                            }
                            else if (language == "3")
                            {
                                // The third-language branch uses the TH name and the cn1 font
                                // presets. It passes language 3 to SpMenuPrintSet.
                                MenuPrintSet(qtysp, GlobalFunctions.RemoveComma(dshnameTH), allprice, shortnum, ref tbOrderReceipt, CNN.getPreFontName("package", "dishec1"), CNN.getPreFontSize("package", "dishcn1"), CNN.getPreFontStyle("package", "dishcn1"), CNN.getPreFontCenter("package", "dishcn1"), Iscolor);//th
                                if (popmessage != "")
                                {
                                    printChrContents = CNN.SetScalePrintString(popmessage, qty, dishprice);
                                    Common.PrintModule.AddData(ref tbOrderReceipt, printChrContents, CNN.getPreFontName("package", "specialcn1"), CNN.getPreFontSize("package", "specialcn1"), CNN.getPreFontStyle("package", "specialcn1"), CNN.getPreFontCenter("package", "specialcn1"));
                                }
                                if (!CNN.boolConfig("NotPrintSpecialInPackage")) SpMenuPrintSet(foundRowsPackage, 3, isSubitem, ref tbOrderReceipt, CNN.getPreFontName("package", "specialcn1"), CNN.getPreFontSize("package", "specialcn1"), CNN.getPreFontStyle("package", "specialcn1"), CNN.getPreFontCenter("package", "specialcn1"), CNN.boolConfig("NeedPrintColor"), splitmode, SplitNums);
                            }
                            else if (language == "2")
                            {
                                // Language "2" prints each dish twice. With LangSeqPrint 1 the CN
                                // line comes first, otherwise the English line does. Only the
                                // first line carries the price. A deleted row gets the void tag in
                                // the language of its first line here.
                                if (CNN.intConfig("LangSeqPrint") == 1)
                                {
                                    if (CNN.GetBoolean(dtRow["deleted"])) allprice = "(" + CNN.VoidedDishTagPrintCnText + ")"; 
                                    MenuPrintSet(qtysp, GlobalFunctions.RemoveComma(dshnameCN), allprice, shortnum, ref tbOrderReceipt, CNN.getPreFontName("package", "dishec1"), CNN.getPreFontSize("package", "dishcn1"), CNN.getPreFontStyle("package", "dishcn1"), CNN.getPreFontCenter("package", "dishcn1"), Iscolor);//cn

                                    if (!CNN.boolConfig("NotPrintSpecialInPackage")) SpMenuPrintSet(foundRowsPackage, 1, isSubitem, ref tbOrderReceipt, CNN.getPreFontName("package", "specialcn1"), CNN.getPreFontSize("package", "specialcn1"), CNN.getPreFontStyle("package", "specialcn1"), CNN.getPreFontCenter("package", "specialcn1"), CNN.boolConfig("NeedPrintColor"), splitmode, SplitNums);
                                }
                                else
                                {
                                    if (CNN.GetBoolean(dtRow["deleted"])) allprice = "(VOID)"; 
                                    MenuPrintSet(qtysp, GlobalFunctions.RemoveComma(dshname), allprice, shortnum, ref tbOrderReceipt, CNN.getPreFontName("package", "dishen1"), CNN.getPreFontSize("package", "dishen1"), CNN.getPreFontStyle("package", "dishen1"), CNN.getPreFontCenter("package", "dishen1"), Iscolor); //en
                                    if (!CNN.boolConfig("NotPrintSpecialInPackage")) SpMenuPrintSet(foundRowsPackage, 0, isSubitem, ref tbOrderReceipt, CNN.getPreFontName("package", "specialen1"), CNN.getPreFontSize("package", "specialen1"), CNN.getPreFontStyle("package", "specialen1"), CNN.getPreFontCenter("package", "specialen1"), CNN.boolConfig("NeedPrintColor"), splitmode, SplitNums);
                                }

                                // The description line goes between the two name lines, always
                                // with the English special font.
                                if (popmessage != "")
                                {
                                    printChrContents = CNN.SetScalePrintString(popmessage, qty, dishprice);
                                    Common.PrintModule.AddData(ref tbOrderReceipt, printChrContents, CNN.getPreFontName("package", "specialen1"), CNN.getPreFontSize("package", "specialen1"), CNN.getPreFontStyle("package", "specialen1"), CNN.getPreFontCenter("package", "specialen1"));
                                }

                                // The price is cleared so the second name line has no amount. A
                                // deleted row sets the void tag again in that line's own language.
                                allprice = "";

                                if (CNN.intConfig("LangSeqPrint") == 1)
                                {
                                    if (CNN.GetBoolean(dtRow["deleted"])) allprice = "(VOID)";
                                    MenuPrintSet(qtysp, GlobalFunctions.RemoveComma(dshname), allprice, shortnum, ref tbOrderReceipt, CNN.getPreFontName("package", "dishen1"), CNN.getPreFontSize("package", "dishen1"), CNN.getPreFontStyle("package", "dishen1"), CNN.getPreFontCenter("package", "dishen1"), Iscolor); //en

                                    if (!CNN.boolConfig("NotPrintSpecialInPackage")) SpMenuPrintSet(foundRowsPackage, 0, isSubitem, ref tbOrderReceipt, CNN.getPreFontName("package", "specialen1"), CNN.getPreFontSize("package", "specialen1"), CNN.getPreFontStyle("package", "specialen1"), CNN.getPreFontCenter("package", "specialen1"), CNN.boolConfig("NeedPrintColor"), splitmode, SplitNums);
                                }
                                else
                                {
                                    if (CNN.GetBoolean(dtRow["deleted"])) allprice = "(" + CNN.VoidedDishTagPrintCnText+")";
                                    MenuPrintSet(qtysp, GlobalFunctions.RemoveComma(dshnameCN), allprice, shortnum, ref tbOrderReceipt, CNN.getPreFontName("package", "dishec1"), CNN.getPreFontSize("package", "dishcn1"), CNN.getPreFontStyle("package", "dishcn1"), CNN.getPreFontCenter("package", "dishcn1"), Iscolor);//cn
                                    if (!CNN.boolConfig("NotPrintSpecialInPackage")) SpMenuPrintSet(foundRowsPackage, 1, isSubitem, ref tbOrderReceipt, CNN.getPreFontName("package", "specialcn1"), CNN.getPreFontSize("package", "specialcn1"), CNN.getPreFontStyle("package", "specialcn1"), CNN.getPreFontCenter("package", "specialcn1"), CNN.boolConfig("NeedPrintColor"), splitmode, SplitNums);
                                }

                            }

                        }
                    }
                    int PackageDishBlank = CNN.intConfig("PackageDishBlank");
                    // The spacer goes between dishes, not after the last one. It is added even for
                    // rows the print check skipped, but not for rows skipped by getDishNotPackPrt.
                    if (inx < gblpackagerow.Count - 1 && PackageDishBlank > 0)
                    {
                        Common.PrintModule.AddData(ref tbOrderReceipt, " ", FontName[1], PackageDishBlank);
                    }

                }

                Common.PrintModule.AddData(ref tbOrderReceipt, CNN.EscLine, CNN.getPreFontName("package", "line4"), CNN.getPreFontSize("package", "line4"), CNN.getPreFontStyle("package", "line4"), CNN.getPreFontCenter("package", "line4"));

                // Common.Globals.rdint turns the summed quantity into text for the optional "Total
                // #" line.
                printChrContents = Common.Globals.rdint(aa);
                if (CNN.GetBoolean(CNN.getPreContent("PrintTotalNo"))) {
                    TotalPrintSet("Total #", printChrContents, ref tbOrderReceipt, CNN.getPreFontName("package", "PrintTotalNo"), CNN.getPreFontSize("package", "PrintTotalNo"), CNN.getPreFontStyle("package", "PrintTotalNo"), CNN.getPreFontCenter("package", "PrintTotalNo"));
                }
                printChrContents = Common.Globals.rdm(total);
                printChrContents=printChrContents.Trim();
                TotalPrintSet("Sub Total", printChrContents, ref tbOrderReceipt, CNN.getPreFontName("package", "SubTotal"), CNN.getPreFontSize("package", "SubTotal"), CNN.getPreFontStyle("package", "SubTotal"), CNN.getPreFontCenter("package", "SubTotal"));
                
                
                // Delivery charge appears only on delivery orders with a positive charge and
                // DeliveryCostPrint on. It is added to the Total below whether or not it is shown.
                if (OrderType == 0 && dcharge > 0 && CNN.GetBoolean(CNN.getPreContent("DeliveryCostPrint")))
                {
                    if (dcharge > 0)
                    {
                        printChrContents = Common.Globals.rdm(dcharge);
                        TotalPrintSet("Delivery Charge", printChrContents, ref tbOrderReceipt, CNN.getPreFontName("package", "dCharge"), CNN.getPreFontSize("package", "dCharge"), CNN.getPreFontStyle("package", "dCharge"), CNN.getPreFontCenter("package", "dCharge"));
                        
                    }
                }

                if (taxtotal != 0)
                {
                    printChrContents = Common.Globals.rdm(taxtotal);
                    // With CanadaTax, taxtotal is split between GST and PST in the ratio of their
                    // rates. Tax 1.20 with rates 0.05 and 0.07 prints GST 0.50 and PST 0.70.
                    if (CNN.boolConfig("CanadaTax"))
                    {
  
                        printChrContents = Common.Globals.rdm(taxtotal * CNN.GstTax / (CNN.GstTax + CNN.PstTax));
                        TotalPrintSet("GST TAX", printChrContents,ref tbOrderReceipt,  CNN.getPreFontName("package","GSTTAX"), CNN.getPreFontSize("package", "GSTTAX"), CNN.getPreFontStyle("package", "GSTTAX"), CNN.getPreFontCenter("package", "GSTTAX"));

                        printChrContents = Common.Globals.rdm(taxtotal * CNN.PstTax / (CNN.GstTax + CNN.PstTax));
                        TotalPrintSet("PST TAX", printChrContents, ref tbOrderReceipt, CNN.getPreFontName("package", "PSTTAX"), CNN.getPreFontSize("package", "PSTTAX"), CNN.getPreFontStyle("package", "PSTTAX"), CNN.getPreFontCenter("package", "PSTTAX"));

                    }
                    else
                    {
                        
                        string TTX = "TAX";
                        if (CNN.boolConfig("IsPrintTaxPcent")) {
                            // With IsPrintTaxPcent, the label shows a three-decimal rate. When
                            // CNN.OnlyTAX() returns 1111, the rate comes from the amounts: tax
                            // 1.30 on 10.00 gives "TAX(13.000%)". Otherwise it is CNN.OnlyTAX() ×
                            // 100.
                            double TaxPcent = CNN.OnlyTAX() == 1111 ? Math.Round(taxtotal / total * 100,3) : Math.Round(CNN.OnlyTAX() * 100,3);
                            TTX = "TAX(" + Common.Globals.StringFormat(TaxPcent,"0.000") + "%)";
                        }
                        TotalPrintSet(TTX, printChrContents,ref tbOrderReceipt,  CNN.getPreFontName("package","TAX"), CNN.getPreFontSize("package","TAX"), CNN.getPreFontStyle("package","TAX"), CNN.getPreFontCenter("package","TAX"));

                    }
                }
                
                if (Discount != 0)
                {
                    // Discount is printed as a negative amount, so a discount of 2 shows as minus
                    // 2.00.
                    printChrContents = Common.Globals.rdm(-Discount);
                    TotalPrintSet("Discount", printChrContents,ref tbOrderReceipt,  CNN.getPreFontName("package","Discount"), CNN.getPreFontSize("package","Discount"), CNN.getPreFontStyle("package","Discount"), CNN.getPreFontCenter("package","Discount"));
                }

                // The tip is charged on subtotal plus delivery only, not on tax or discount. (40 +
                // 5) × 0.15 gives 6.75.
                tips = Math.Round((total + dcharge) * tipRate, 2);
                

                // This is the amount already paid on the order. Below 0.001 counts as unpaid in
                // the tip rules that follow.
                double printTotalAfterPay = CNN.getOrderPaidAmount(OrderID);

                // The tip line prints above the Total when tipRate is positive and one of three
                // cases holds. Either the unpaid-tip rule is off and nothing has been paid, or the
                // order is pick-up with PickUpPackageChecktPrinrTip, or it is dine-in with
                // DineInPackageChecktPrinrTip. With the unpaid rule off, a delivery order paid 20
                // already gets no tip line here.
                if ( tipRate > 0 && 
                    !((CNN.boolConfig("UnpaidPackageCheckNotPrinrTip")|| !(printTotalAfterPay < 0.001)) && 
                    !(CNN.boolConfig("PickUpPackageChecktPrinrTip") && OrderType == 3) && 
                    !(CNN.boolConfig("DineInPackageChecktPrinrTip") && OrderType == 1))  )
                {
                    printChrContents = Common.Globals.rdm(tips);
                    TotalPrintSet(CNN.config("TextForTip"), printChrContents, ref tbOrderReceipt, CNN.getPreFontName("package", "Tip"), CNN.getPreFontSize("package", "Tip"), CNN.getPreFontStyle("package", "Tip"), CNN.getPreFontCenter("package", "Tip"));
                }
                // Another charge prints only when it is positive and OtherChargeText is set. In
                // every other case the OtherCharge field is reset to 0, which removes it from the
                // Total, from the tip guide and from any later use of the field.
                if (OtherCharge > 0 && CNN.config("OtherChargeText").Length > 0)
                {
                    printChrContents = Common.Globals.rdm(OtherCharge);
                    TotalPrintSet(CNN.config("OtherChargeText"), printChrContents, ref tbOrderReceipt, CNN.getPreFontName("package", "Tip"), CNN.getPreFontSize("package", "Tip"), CNN.getPreFontStyle("package", "Tip"), CNN.getPreFontCenter("package", "Tip"));
                }
                else
                {
                    OtherCharge = 0;
                }
                // Total is subtotal + tax + delivery − discount − coupon + tip + other charge. For
                // example, 40 + 3.20 + 5 − 2 − 0 + 6.75 + 0 gives 52.95. The coupon has no line of
                // its own.
                printChrContents = Common.Globals.rdm(total + taxtotal + dcharge - Discount - couponAmount + tips +OtherCharge);

                // An unpaid order under the unpaid-tip rule prints its Total without the tip.
                // Dine-in and pick-up orders under their own tip rules keep the tip.
                if (CNN.boolConfig("UnpaidPackageCheckNotPrinrTip") && printTotalAfterPay < 0.001 && 
                    !(CNN.boolConfig("DineInPackageChecktPrinrTip") && OrderType == 1) &&
                    !(CNN.boolConfig("PickUpPackageChecktPrinrTip") && OrderType == 3))
                    printChrContents = Common.Globals.rdm(total + taxtotal + dcharge - Discount - couponAmount + OtherCharge);
                TotalPrintSet("Total", printChrContents, ref tbOrderReceipt, CNN.getPreFontName("package", "Total"), CNN.getPreFontSize("package", "Total"), CNN.getPreFontStyle("package", "Total"), CNN.getPreFontCenter("package", "Total"));
                // The tip is printed again below the Total when PrintTipUnderTotal is on and it is
                // at least one cent. This does not depend on the tip line above the Total, so both
                // can appear.
                if (CNN.boolConfig("PrintTipUnderTotal") && tips > 0.009) 
                {
                    printChrContents = Common.Globals.rdm(tips);
                    TotalPrintSet(CNN.config("TextForTip"), printChrContents, ref tbOrderReceipt, CNN.getPreFontName("package", "Tip"), CNN.getPreFontSize("package", "Tip"), CNN.getPreFontStyle("package", "Tip"), CNN.getPreFontCenter("package", "Tip"));
                }

                Common.PrintModule.AddData(ref tbOrderReceipt, CNN.EscLine, CNN.getPreFontName("package", "line5"), CNN.getPreFontSize("package", "line5"), CNN.getPreFontStyle("package", "line5"), CNN.getPreFontCenter("package", "line5"));
            }

            // This needs the stored account number to be longer than 1 character. The account is
            // masked to its last four digits, and the expiry prints only with TerminalPayWithExpDate.
            if (CNN.boolConfig("DeliveryCreditCardToKitchen") && OrderType == 0  && cid > -1 && preAcctNo.Length > 1  )
            {
                // For example, "12345678" prints as "XXXXXXXXXXXX5678". An account of four
                // characters or fewer prints as stored.
                printChrContents = "CC Account: " + (preAcctNo.Length > 4 ? "XXXXXXXXXXXX" + preAcctNo.Substring(preAcctNo.Length - 4) : preAcctNo);
                Common.PrintModule.AddData(ref tbOrderReceipt, printChrContents, CNN.getPreFontName("check", "CustName"), CNN.getPreFontSize("check", "CustName"), CNN.getPreFontStyle("check", "CustName"), CNN.getPreFontCenter("kitchen", "CustName"));
                printChrContents = "Exp Date: " + preExpDate;
                if (CNN.boolConfig("TerminalPayWithExpDate"))
                Common.PrintModule.AddData(ref tbOrderReceipt, printChrContents, CNN.getPreFontName("check", "CustName"), CNN.getPreFontSize("check", "CustName"), CNN.getPreFontStyle("check", "CustName"), CNN.getPreFontCenter("kitchen", "CustName"));
                Common.PrintModule.AddData(ref tbOrderReceipt, " ", FontName[1], 4);
            }

            // With TerminalPayWithAcctNo, each payment row of the order is checked. It needs
            // amount plus tip above 0.001 and paymenttype below 5. Its stored account number is
            // looked up by InvoiceID, decrypted, masked to its last four characters and printed.
            // The expiry date is added only with TerminalPayWithExpDate and when one is stored.
            if (CNN.boolConfig("TerminalPayWithAcctNo"))
            {

                DataTable pdt = CNN.getOrderPaidDt(OrderID);
                for (int i = 0; i < pdt.Rows.Count; i++)
                {
                    double pamt = Convert.ToDouble(pdt.Rows[i]["Amount"]) + Convert.ToDouble(pdt.Rows[i]["Tip"]);
                    int PaymentType = Convert.ToInt32(pdt.Rows[i]["paymenttype"]);
                    int InvoiceID = Convert.ToInt32(pdt.Rows[i]["InvoiceID"]);
                    if (pamt > 0.001)
                    {
                        if (PaymentType < 5)
                        {
                            string AcctNo = CNN.getTermPayAcctNo(InvoiceID);
                         
                            // Both the stored value and the decrypted, trimmed value must be
                            // non-empty before anything is printed for this payment.
                            if (AcctNo.Length > 0)
                            {
                                TripleDES td = new TripleDES();
                                AcctNo = td.Decrypt(AcctNo).Trim();
                                if (AcctNo.Length > 0) 
                                {
                                    if (AcctNo.Length > 4) AcctNo = "XXXXXXXXXXXX" + AcctNo.Substring(AcctNo.Length - 4);
                                    TotalPrintSet("(Paid Acct No.:" + AcctNo + ")", "", ref tbOrderReceipt, CNN.getPreFontName("check", "Paidby"), CNN.getPreFontSize("check", "Paidby"), CNN.getPreFontStyle("check", "Paidby"), CNN.getPreFontCenter("check", "Paidby"));
                                    if (CNN.boolConfig("TerminalPayWithExpDate"))
                                    {
                                        string ExpDate = CNN.getTermPayExpDate(InvoiceID);
                                        if (ExpDate.Length > 0)
                                        {
                                            TotalPrintSet("(Exp Date:" + ExpDate + ")", "", ref tbOrderReceipt, CNN.getPreFontName("check", "Paidby"), CNN.getPreFontSize("check", "Paidby"), CNN.getPreFontStyle("check", "Paidby"), CNN.getPreFontCenter("check", "Paidby"));
                                        }
                                    }


                                }
                            }
                        }
                    }
                }
            }

            if (CNN.boolConfig("TipPercentinPackage"))
            {
                // This is the same sum as the Total line, without the unpaid-tip adjustment, so
                // any computed tip is included in the base.
                double totalcheck = total + taxtotal + dcharge - Discount - couponAmount + tips + OtherCharge;
                Common.PrintModule.AddData(ref tbOrderReceipt, "Tip Guide:", CNN.getPreFontName("check", "message4"), CNN.getPreFontSize("check", "message4"), CNN.getPreFontStyle("check", "message4"), CNN.getPreFontCenter("check", "message4"));
                string[] TipPcents = CNN.config("TipPercentInCheck").Trim().Split("|".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                printChrContents = "";
                string spChar = " ";
                // With more than three percentages, the spaces after "=" and ";" are dropped so
                // the line stays shorter. "15|18|20" prints "15%= 7.94; 18%= 9.53; 20%= 10.59" for
                // a base of 52.95.
                if (TipPcents.Length > 3) spChar = "";
                for (int i = 0; i < TipPcents.Length; i++)
                {
                    // Adding 0.0001 before rounding moves exact half cents up. Without it,
                    // Math.Round would round 0.125 to even (0.12). With it, 0.1251 rounds to 0.13.
                    printChrContents = printChrContents + TipPcents[i] + "%=" + spChar + Common.Globals.rdm(Math.Round(totalcheck * 0.01 * Convert.ToDouble(TipPcents[i]) + 0.0001, 2)).Trim();
                    if (i < TipPcents.Length - 1) printChrContents = printChrContents + ";" + spChar;
                }
                Common.PrintModule.AddData(ref tbOrderReceipt, printChrContents, CNN.getPreFontName("check", "message5"), CNN.getPreFontSize("check", "message5"), CNN.getPreFontStyle("check", "message5"), CNN.getPreFontCenter("check", "message5"));

                Common.PrintModule.AddData(ref tbOrderReceipt, " ", FontName[1], 10);
                // The signature line appears only when PrintCheckNum is 1.
                // NoLineOnCashReceiptSignature swaps the underline for blank space ending in a
                // dot.
                if (PrintCheckNum == 1)
                {
                    Common.PrintModule.AddData(ref tbOrderReceipt, " ", FontName[1], 10);
                    if (CNN.boolConfig("NoLineOnCashReceiptSignature"))
                    {
                        Common.PrintModule.AddData(ref tbOrderReceipt, "Signature:                  .", CNN.getPreFontName("check", "message6"), CNN.getPreFontSize("check", "message6"), CNN.getPreFontStyle("check", "message6"), CNN.getPreFontCenter("check", "message6"));
                    }
                    else
                    {
                        Common.PrintModule.AddData(ref tbOrderReceipt, "Signature: _________________", CNN.getPreFontName("check", "message6"), CNN.getPreFontSize("check", "message6"), CNN.getPreFontStyle("check", "message6"), CNN.getPreFontCenter("check", "message6"));
                    }
                }
            }
            
            // The party gratuity notice needs the host and party functions, a dine-in order, at
            // least DineInPartyNumberOfPeople guests and a positive tip. The tip stays 0 when the
            // totals block was skipped.
            if (CNN.boolConfig("IfNeedHostFunction") && CNN.boolConfig("DineInPartyFunction") && iTotalCustomer >= CNN.intConfig("DineInPartyNumberOfPeople") && OrderType == 1  && tips >0)
            {
                Common.PrintModule.AddData(ref tbOrderReceipt, "Gratuity Include For Parties", CNN.getPreFontName("package", "message1"), CNN.getPreFontSize("package", "message1"), CNN.getPreFontStyle("package", "message1"), CNN.getPreFontCenter("package", "message1"));
                printChrContents = "Of " + CNN.config("DineInPartyNumberOfPeople") + " or More,auto-gratuity added";
                Common.PrintModule.AddData(ref tbOrderReceipt, printChrContents, CNN.getPreFontName("package", "message2"), CNN.getPreFontSize("package", "message2"), CNN.getPreFontStyle("package", "message2"), CNN.getPreFontCenter("package", "message2"));
            }

            // Delivery orders use specialtext2 as the footer message and all other types use
            // specialtext. An empty message after trimming prints nothing.
            if (OrderType == 0)
            {
                printChrContents = CNN.specialtext2.Trim();
            }
            else
            {
                printChrContents = CNN.specialtext.Trim();
            }
            if (printChrContents.Length > 0)
            {
                Common.PrintModule.AddData(ref tbOrderReceipt, printChrContents, CNN.getPreFontName("package", "message3"), CNN.getPreFontSize("package", "message3"), CNN.getPreFontStyle("package", "message3"), CNN.getPreFontCenter("package", "message3"));
            }
            Common.PrintModule.AddData(ref tbOrderReceipt, " ", FontName[1]);
            // Like the top padding, this runs BlankNoInPackageBottom + 1 times before the dotted
            // cut line.
            for (int z = 0; z <= CNN.intConfig("BlankNoInPackageBottom"); ++z)
            {
                Common.PrintModule.AddData(ref tbOrderReceipt, " ", FontName[1], 4);
            }
            Common.PrintModule.AddData(ref tbOrderReceipt, ". . . . . . . .", CNN.getPreFontName("package", "linecut"), CNN.getPreFontSize("package", "linecut"), CNN.getPreFontStyle("package", "linecut"), CNN.getPreFontCenter("package", "linecut"));
            Common.PrintModule.AddData(ref tbOrderReceipt, " ", FontName[1],4);
            

            // The finished table goes to PrinterPort in one call. All the lines built above reach
            // the printer only through this call.
            CNN.PrintData(PrinterPort, tbOrderReceipt);

            
        }
 
 }
}

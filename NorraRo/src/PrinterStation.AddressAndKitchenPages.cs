/*
 * Builds the lines of two printer slips for the current order, a delivery address slip and a
 * kitchen ticket, and hands each finished table to CNN.PrintDateToDB instead of drawing it. Both
 * methods parse the document name as a row index k into CNN.printertb and use the language stored
 * in that row. Each fills a fresh table from Common.PrintModule.getTbPrint with AddData calls,
 * taking fonts and alignment from CNN.getPreFont* settings keyed by section and item. They read
 * order, customer, waiter and split-order fields of PrinterStation, which must already be set for
 * the order being printed. The kitchen ticket also walks the dish rows in gblprinterrow[k] and
 * their add-on rows in psdb.
 */
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Drawing.Printing;
using Common;
using System.Data.SQLite;

namespace NorraRo
{
    public partial class PrinterStation
    {

        #region "打印"

        #region "收据标签"
        #region "打印收据"

        /// <summary>
        /// PrintPage handler for the delivery address slip. It only measures with e.Graphics while
        /// formatting the address. The slip is a header (time, order type, split note) followed by
        /// the customer's address, city and zip, name and phone, and all of it is written out
        /// through CNN.PrintDateToDB.
        /// </summary>
        private void Address_PrintPage(object sender, PrintPageEventArgs e)
        {
            DataTable tbPrint = Common.PrintModule.getTbPrint();//用于保存数据
            String Str;
            Int32 i;

            // The document name carries the printer's row index as text, so it must parse as an
            // integer; otherwise int.Parse throws FormatException before anything is built.
            string DocName = ((PrintDocument)sender).DocumentName;

            int k = int.Parse(DocName);
            // Language codes are 0, 1, 2 and 3, and the order-type and dish branches below depend
            // on them; any other stored value is treated as 1.
            int lang = System.Convert.ToInt32(CNN.printertb.Rows[k]["language"]);
            if (lang < 0 || lang > 3) lang = 1;

            ArrayList dishRows;
            dishRows = gblprinterrow[k];

            // A split order has SplitMode "1" and SplitFrom naming its source order. An empty
            // SplitFrom means the order was not split off another, so the order's own id stands in
            // as the source.
            string sMode = CNN.SplitMode(OrderID);
            string sOrderFrom = CNN.SplitFrom(OrderID);
            if (sOrderFrom == "") sOrderFrom = OrderID.ToString();
            // One is added to SplitNum of the source order. For example, if SplitNum returns 2,
            // the split note reads "[3] orders".
            int iOrderTotal = CNN.SplitNum(Convert.ToInt32(sOrderFrom)) + 1;

            //设置空行
            for (i = 0; i <= CNN.intConfig("BlankNoInKitchenTop"); i++)
            {
                // The loop bound is inclusive, so it runs BlankNoInKitchenTop + 1 times, and a
                // setting of 0 still gives one blank line.
                Common.PrintModule.AddData(ref tbPrint, " ", FontName[1], 4);
            }
            //订单时间
            Str = printtime.ToShortTimeString() + " " + DateTime.Today.ToShortDateString();

            // Unlike the kitchen ticket, this header ignores the 12HoursFormat setting.
            Common.PrintModule.AddData(ref tbPrint, Str, CNN.getPreFontName("kitchen", "printtime"), CNN.getPreFontSize("kitchen", "printtime"), CNN.getPreFontStyle("kitchen", "printtime"), CNN.getPreFontCenter("kitchen", "printtime"));

            //打印订单类型 及 流水号
            string OrderTypeStr = CNN.OrdertypesCn[OrderType];
            int sepIdx;
            // With a third language, the OrdertypesCn entry holds two names joined by
            // ThirdLanguageSeparator. Language 3 keeps the text after the separator and language 1
            // keeps the text before it. With separator "|" and "A|B", language 3 prints "B" and
            // language 1 prints "A".
            if (CNN.Lang3)
            {
                if (lang == 3)
                {

                    // Substring(sepIdx + 1) skips exactly one character at the separator position,
                    // so the cut assumes a one-character separator.
                    sepIdx = OrderTypeStr.IndexOf(CNN.config("ThirdLanguageSeparator"));
                    if (sepIdx != -1)
                        OrderTypeStr = OrderTypeStr.Substring(sepIdx + 1);
                }

                if (lang == 1)
                {
                    sepIdx = OrderTypeStr.IndexOf(CNN.config("ThirdLanguageSeparator"));
                    if (sepIdx != -1)
                        OrderTypeStr = OrderTypeStr.Substring(0, sepIdx);
                }
            }

            if (CNN.GetBoolean(CNN.getPreContent("TodaysIDinKitchen")))
            {
                // Language 0 prints the English type, 1 and 3 print the trimmed name, and 2 prints
                // the name then the English type. With TodaysIDinKitchen on, "   #" plus TodaysID
                // and SplitChr follow, e.g. "<name> <English>   #12" for language 2.
                Str = (lang == 0 ? CNN.OrdertypesEn[OrderType] : (lang == 1 || lang == 3 ? OrderTypeStr : OrderTypeStr + " " + CNN.OrdertypesEn[OrderType])) + "   #" + TodaysID.ToString().Trim() + SplitChr;
            }
            else
            {
                Str = (lang == 0 ? CNN.OrdertypesEn[OrderType] : (lang == 1 || lang == 3 ? OrderTypeStr : OrderTypeStr + " " + CNN.OrdertypesEn[OrderType]));
            }

            Common.PrintModule.AddData(ref tbPrint, Str, CNN.getPreFontName("kitchen", "ordertype"), CNN.getPreFontSize("kitchen", "ordertype"), CNN.getPreFontStyle("kitchen", "ordertype"), CNN.getPreFontCenter("kitchen", "ordertype"));

            //分单时输出
            if (sMode == "1")
            {
                // Within a split, the source order says how many orders it was divided into, and
                // each split-off order names the source by its daily id from CNN.getTodaysID.
                if (OrderID == Convert.ToInt32(sOrderFrom))
                {
                    Str = "(Split by Amount to [" + iOrderTotal + "] orders)";
                }
                else
                {
                    Str = "(Split by Amount from :#" + CNN.getTodaysID(Convert.ToInt32(sOrderFrom)) + ")";
                }
                Common.PrintModule.AddData(ref tbPrint, Str, CNN.getPreFontName("kitchen", "line1"), CNN.getPreFontSize("kitchen", "line1"), CNN.getPreFontStyle("kitchen", "line1"), CNN.getPreFontCenter("kitchen", "line1"), true);
            }

            // The separator line takes font FontName[3], size 10 and style 0, with only its
            // alignment taken from the kitchen line1 setting.
            Common.PrintModule.AddData(ref tbPrint, CNN.Print_Line, FontName[3], 10, 0, CNN.getPreFontCenter("kitchen", "line1"));

            // The customer block prints only for delivery orders with a customer id; cid of -1
            // means no customer is attached.
            if (cid > -1 && OrderType == (int)(EOrderType.OT_Delivery))
            {
                // With an empty address, the address and city/zip lines are skipped, but the
                // customer name and phone still print.
                if (caddr != String.Empty)
                {
                    Font ft = Common.PrintModule.getFont(CNN.getPreFontName("kitchen", "DeliverAddress"), CNN.getPreFontSize("kitchen", "DeliverAddress"), CNN.getPreFontStyle("kitchen", "DeliverAddress"));
                    // This overload of FormatAddress receives the page's Graphics together with
                    // the address font. The kitchen ticket calls an overload that takes only the
                    // font.
                    Common.PrintModule.AddData(ref tbPrint, CNN.FormatAddress(e.Graphics, ft, caddr), CNN.getPreFontName("kitchen", "DeliverAddress"), CNN.getPreFontSize("kitchen", "DeliverAddress"), CNN.getPreFontStyle("kitchen", "DeliverAddress"), CNN.getPreFontCenter("kitchen", "DeliverAddress"));
                    Common.PrintModule.AddData(ref tbPrint, ccity + "," + czip, CNN.getPreFontName("kitchen", "CityZip"), CNN.getPreFontSize("kitchen", "CityZip"), CNN.getPreFontStyle("kitchen", "CityZip"), CNN.getPreFontCenter("kitchen", "CityZip"));
                }

                Str = "Customer: " + cname;
                Common.PrintModule.AddData(ref tbPrint, "Customer: " + cname, CNN.getPreFontName("check", "CustName"), CNN.getPreFontSize("check", "CustName"), CNN.getPreFontStyle("check", "CustName"), CNN.getPreFontCenter("kitchen", "CustName"));
                if (cphone != String.Empty)
                {
                    Str = "Phone: " + cphone;
                    Common.PrintModule.AddData(ref tbPrint, Str, CNN.getPreFontName("kitchen", "phone"), CNN.getPreFontSize("kitchen", "phone"), CNN.getPreFontStyle("kitchen", "phone"), CNN.getPreFontCenter("kitchen", "phone"));
                }
            }

            Common.PrintModule.AddData(ref tbPrint, ".", FontName[1], 4);//取消打印换页

            // The finished line table is stored against SessID, the printer index k and printtime
            // rather than drawn on the page.
            CNN.PrintDateToDB(tbPrint, SessID, k, printtime);

        }

        #endregion

        /// <summary>
        /// Builds the kitchen ticket for printer row k, taking the document name directly instead
        /// of event arguments. It prints a header, waiter and table, optional customer info and
        /// note, then one block per dish row, with void, reprint and addition tags, prices and
        /// add-ons. The table is finished the same way as the address slip, through
        /// CNN.PrintDateToDB.
        /// </summary>
        private void Kichten_PrintPage(String DocName)
        {
            DataTable tbPrint = Common.PrintModule.getTbPrint();//用于保存数据  

            String Str;
            double pqty;
            Int32 i;
            double dishPrice;

            // The parsing and language clamp match Address_PrintPage. k also selects the dish list
            // in gblprinterrow and is passed on to SpMenuPrintSetK and PrintDateToDB.
            int k = int.Parse(DocName);
            int lang = System.Convert.ToInt32(CNN.printertb.Rows[k]["language"]);
            if (lang < 0 || lang > 3) lang = 1;
            string docole = "";
            bool IsSubitem = false;



            ArrayList dishRows;
            dishRows = gblprinterrow[k];

            string sMode = CNN.SplitMode(OrderID);
            string sOrderFrom = CNN.SplitFrom(OrderID);
            if (sOrderFrom == "") sOrderFrom = OrderID.ToString();
            // Example: a source order whose SplitNum is 2 gives iOrderTotal 3. It is used in the
            // split note and as the divisor shown after each dish price.
            int iOrderTotal = CNN.SplitNum(Convert.ToInt32(sOrderFrom)) + 1;

            //设置空行
            for (i = 0; i <= CNN.intConfig("BlankNoInKitchenTop"); i++)//设置空行
            {
                // The loop runs BlankNoInKitchenTop + 1 times, the same top padding as the address
                // slip.
                Common.PrintModule.AddData(ref tbPrint, " ", FontName[1], 4);
            }
            //订单时间
            Str = printtime.ToShortTimeString() + " " + DateTime.Today.ToShortDateString();
            // With 12HoursFormat on, CNN.GetDateTimeStr12 replaces the whole time-and-date string.
            if (CNN.boolConfig("12HoursFormat")) Str = CNN.GetDateTimeStr12(printtime);

            Common.PrintModule.AddData(ref tbPrint, Str, CNN.getPreFontName("kitchen", "printtime"), CNN.getPreFontSize("kitchen", "printtime"), CNN.getPreFontStyle("kitchen", "printtime"), CNN.getPreFontCenter("kitchen", "printtime"));

            //打印订单类型 及 流水号
            string OrderTypeStr = CNN.OrdertypesCn[OrderType];
            int sepIdx;
            // The order-type name is trimmed for languages 1 and 3 exactly as in
            // Address_PrintPage.
            if (CNN.Lang3)
            {
                if (lang == 3)
                {
                    
                    sepIdx = OrderTypeStr.IndexOf(CNN.config("ThirdLanguageSeparator"));
                    if (sepIdx != -1)
                       OrderTypeStr = OrderTypeStr.Substring(sepIdx + 1); 
                }

                if (lang == 1)
                {
                    sepIdx = OrderTypeStr.IndexOf(CNN.config("ThirdLanguageSeparator"));
                    if (sepIdx != -1)
                        OrderTypeStr = OrderTypeStr.Substring(0, sepIdx);
                }
            }

            if (CNN.GetBoolean(CNN.getPreContent("TodaysIDinKitchen")))
            {
                Str = (lang == 0 ? CNN.OrdertypesEn[OrderType] : (lang == 1 || lang == 3 ? OrderTypeStr : OrderTypeStr + " " + CNN.OrdertypesEn[OrderType])) + "   #" + TodaysID.ToString().Trim() + SplitChr;
            }
            else
            {
                Str = (lang == 0 ? CNN.OrdertypesEn[OrderType] : (lang == 1 || lang == 3 ? OrderTypeStr : OrderTypeStr + " " + CNN.OrdertypesEn[OrderType]));
            }

            // The edit tag goes above the order-type line and appears only when the ticket is a
            // reprint and EditOrderTagToKitchen is on. It always uses center alignment.
            if (CNN.boolConfig("EditOrderTagToKitchen") && isReprint)
            {
                Common.PrintModule.AddData(ref tbPrint, "--- Edit Order 改單 ---", CNN.getPreFontName("check", "CustName"), CNN.getPreFontSize("check", "CustName"), CNN.getPreFontStyle("check", "CustName"), "center");
            }

            Common.PrintModule.AddData(ref tbPrint, Str, CNN.getPreFontName("kitchen", "ordertype"), CNN.getPreFontSize("kitchen", "ordertype"), CNN.getPreFontStyle("kitchen", "ordertype"), CNN.getPreFontCenter("kitchen", "ordertype"));

            //分单时输出
            if (sMode == "1")
            {
                if (OrderID == Convert.ToInt32(sOrderFrom))
                {
                    Str = "(Split by Amount to [" + iOrderTotal + "] orders)";
                }
                else
                {
                    Str = "(Split by Amount from :#" + CNN.getTodaysID(Convert.ToInt32(sOrderFrom)) + ")";
                }
                Common.PrintModule.AddData(ref tbPrint, Str, CNN.getPreFontName("kitchen", "line1"), CNN.getPreFontSize("kitchen", "line1"), CNN.getPreFontStyle("kitchen", "line1"), CNN.getPreFontCenter("kitchen", "line1"), true);
            }

            // A WaiterID of -1 means no waiter, and the waiter line is skipped.
            if (WaiterID != -1)
            {
                // Rows.Find looks the waiter up by the table's primary key. If no row matches it
                // returns null, and the waiter line is left out.
                DataRow drt = CNN.emdatatable.Rows.Find(WaiterID);
                if (drt != null)
                {
                    String names = drt["fname"].ToString() + " " + drt["lname"].ToString();
                    // CNN.prtWaiterRole(WaiterID) is placed directly before the first and last
                    // name on the same line.
                    Common.PrintModule.AddData(ref tbPrint, CNN.prtWaiterRole(WaiterID) + names, CNN.getPreFontName("kitchen", "waiter"), CNN.getPreFontSize("kitchen", "waiter"), CNN.getPreFontStyle("kitchen", "waiter"), CNN.getPreFontCenter("kitchen", "waiter"));
                }
            }

            // The table line needs either OrderType 1 without DineInSkipTableSelect or OrderType 4
            // with HomeBuffetJumpTablePage, and in both cases AppEdition above 1. The guest count
            // also needs DineInkitchenNumberOfPeople.
            if (((OrderType == 1) && (!(CNN.boolConfig("DineInSkipTableSelect")))) || (OrderType == 4 && CNN.boolConfig("HomeBuffetJumpTablePage")))
            {
                if (CNN.intConfig("AppEdition") > 1)
                {
                    Common.PrintModule.AddData(ref tbPrint, "Table: " + TableStr, CNN.getPreFontName("kitchen", "table"), CNN.getPreFontSize("kitchen", "table"), CNN.getPreFontStyle("kitchen", "table"), CNN.getPreFontCenter("kitchen", "table"));
                    if (CNN.GetBoolean(CNN.getPreContent("DineInkitchenNumberOfPeople")))
                    {
                        Common.PrintModule.AddData(ref tbPrint, "Number of Person(s): " + iTotalCustomer, CNN.getPreFontName("kitchen", "person"), CNN.getPreFontSize("kitchen", "person"), CNN.getPreFontStyle("kitchen", "person"), CNN.getPreFontCenter("kitchen", "person"));
                    }
                }
            }

            Common.PrintModule.AddData(ref tbPrint, CNN.Print_Line, FontName[3], 10, 0, CNN.getPreFontCenter("kitchen", "line1"));

            // The new-customer banner prints only for delivery orders when both the config flag
            // and isNewCustomer are set, and it does not depend on
            // PrintCustomerInformationToKitchen.
            if (CNN.boolConfig("NewCustomerToKitchen") && isNewCustomer && OrderType == (int)(EOrderType.OT_Delivery))
            {
                Common.PrintModule.AddData(ref tbPrint, "---- New customer  ----", CNN.getPreFontName("check", "CustName"), CNN.getPreFontSize("check", "CustName"), CNN.getPreFontStyle("check", "CustName"), "center");
            }
            if (CNN.PrintCustomerInformationToKitchen)
            {
                if (cid > -1 && OrderType == (int)(EOrderType.OT_Delivery))
                {
                    // CustInfoOnlyPhone suppresses the address, city/zip and name lines, and below
                    // it also the note, so only the phone and the closing separator remain.
                    if (caddr != String.Empty && !CNN.boolConfig("CustInfoOnlyPhone"))
                    {
                     Font ft = Common.PrintModule.getFont(CNN.getPreFontName("kitchen", "DeliverAddress"), CNN.getPreFontSize("kitchen", "DeliverAddress"), CNN.getPreFontStyle("kitchen", "DeliverAddress"));
                        // This FormatAddress overload receives only the font, with no Graphics,
                        // unlike the call in Address_PrintPage.
                        Common.PrintModule.AddData(ref tbPrint, CNN.FormatAddress(ft, caddr), CNN.getPreFontName("kitchen", "DeliverAddress"), CNN.getPreFontSize("kitchen", "DeliverAddress"), CNN.getPreFontStyle("kitchen", "DeliverAddress"), CNN.getPreFontCenter("kitchen", "DeliverAddress"));
                       Common.PrintModule.AddData(ref tbPrint, ccity + "," + czip, CNN.getPreFontName("kitchen", "CityZip"), CNN.getPreFontSize("kitchen", "CityZip"), CNN.getPreFontStyle("kitchen", "CityZip"), CNN.getPreFontCenter("kitchen", "CityZip"));
                   }

                    Str = "Customer: " + cname;
                    if (!CNN.boolConfig("CustInfoOnlyPhone"))
                        Common.PrintModule.AddData(ref tbPrint, Str, CNN.getPreFontName("check", "CustName"), CNN.getPreFontSize("check", "CustName"), CNN.getPreFontStyle("check", "CustName"), CNN.getPreFontCenter("kitchen", "CustName"));
                    if (cphone != String.Empty)
                    {
                        Str = "Phone: " + cphone;
                        Common.PrintModule.AddData(ref tbPrint, Str, CNN.getPreFontName("kitchen", "phone"), CNN.getPreFontSize("kitchen", "phone"), CNN.getPreFontStyle("kitchen", "phone"), CNN.getPreFontCenter("kitchen", "phone"));
                    }

                    Common.PrintModule.AddData(ref tbPrint, CNN.Print_Line, FontName[3], 10, 0, CNN.getPreFontCenter("kitchen", "line2"));
                }
            }
            // The cast to object makes the null test a plain reference comparison. An empty note
            // is skipped by the next check.
            if (CNN.GetBoolean(CNN.getPreContent("printnote")) && (object)cnote != null && !CNN.boolConfig("CustInfoOnlyPhone"))
            {
                if (!cnote.Equals(string.Empty))
                {
                    // Long notes are cut into 24-character pieces. For a 50-character note, jj is
                    // 2, lines hold characters 0–23 and 24–47, and the remainder line holds 48–49.
                    int jj = cnote.Length / 24;
                    if (jj > 0)
                    {
                        int kk;
                        for (kk = 0; kk < jj; ++kk)
                        {
                            Str = cnote.Substring(kk * 24, 24);
                            Common.PrintModule.AddData(ref tbPrint, Str, CNN.getPreFontName("kitchen", "printnote"), CNN.getPreFontSize("kitchen", "printnote"), CNN.getPreFontStyle("kitchen", "printnote"), CNN.getPreFontCenter("kitchen", "printnote"));
                        }
                        // When the length is an exact multiple of 24, the remainder is empty and
                        // an empty line is still added.
                        Str = cnote.Substring(kk * 24, cnote.Length - kk * 24);
                        Common.PrintModule.AddData(ref tbPrint, Str, CNN.getPreFontName("kitchen", "printnote"), CNN.getPreFontSize("kitchen", "printnote"), CNN.getPreFontStyle("kitchen", "printnote"), CNN.getPreFontCenter("kitchen", "printnote"));
                    }
                    else
                    {
                        Str = cnote;
                        // A note of 23 characters or fewer prints on one line, with its alignment
                        // taken from the check section's printnote setting rather than the kitchen
                        // one.
                        Common.PrintModule.AddData(ref tbPrint, Str, CNN.getPreFontName("kitchen", "printnote"), CNN.getPreFontSize("kitchen", "printnote"), CNN.getPreFontStyle("kitchen", "printnote"), CNN.getPreFontCenter("check", "printnote"));
                    }
                    Common.PrintModule.AddData(ref tbPrint, CNN.Print_Line, FontName[3], 10, 0, CNN.getPreFontCenter("kitchen", "line2"));
                }
            }
            int english_fsize = CNN.intConfig("EnglishFontSizeInPackage");
            // t_Print is CNN.PrintChrPix divided by the EnglishFontSizeInPackage setting, and it
            // is passed as-is to every MenuPrintSet call.
            int t_Print = Convert.ToInt32((CNN.PrintChrPix / english_fsize));

            Boolean blnPrintWord = false;
            Boolean blnPrintWord2 = false;
            Boolean blnHasAddition = false;

            // This marker and "TAG:Price End." bracket every dish line written to tbPrint by the
            // loop.
            Common.PrintModule.AddData(ref tbPrint, "TAG:Price Start.", FontName[1], 4);

            for (i = 0; i < dishRows.Count; i++)
            {
                DataRow dr = (DataRow)dishRows[i];
                // Rows already marked finished have been sent before. A deleted one always gets a
                // Voided tag, and a live one gets a Reprinting tag when PrintTagForReprint is on.
                // For languages above 0, AppEdition "3" prints no reprint tag.
                if (CNN.GetBoolean(dr["finished"]))
                {
                    if (CNN.GetBoolean(dr["deleted"]))
                    {
                        if (lang > 0)
                        {
                            Common.PrintModule.AddData(ref tbPrint, "---- Voided " + CNN.VoidedDishTagPrintCnText + " ----", CNN.getPreFontName("kitchen", "voidedcn"), CNN.getPreFontSize("kitchen", "voidedcn"), CNN.getPreFontStyle("kitchen", "voidedcn"), CNN.getPreFontCenter("kitchen", "voidedcn"),CNN.boolConfig("NeedPrintColor"));
                        }
                        else
                        {
                            Common.PrintModule.AddData(ref tbPrint, "---- Voided ----", CNN.getPreFontName("kitchen", "voideden"), CNN.getPreFontSize("kitchen", "voideden"), CNN.getPreFontStyle("kitchen", "voideden"), CNN.getPreFontCenter("kitchen", "voideden"),CNN.boolConfig("NeedPrintColor"));
                        }
                    }
                    else
                    {
                        if (CNN.GetBoolean(CNN.getPreContent("PrintTagForReprint")))
                        {
                            if (lang > 0)
                            {
                                if(CNN.config("AppEdition") == "3")
                                {
                                }
                                else
                                {
                                    Common.PrintModule.AddData(ref tbPrint, "--- Reprinting 重打 ---", CNN.getPreFontName("kitchen", "reprintcn"), CNN.getPreFontSize("kitchen", "reprintcn"), CNN.getPreFontStyle("kitchen", "reprintcn"), CNN.getPreFontCenter("kitchen", "reprintcn"));
                                }
                            }
                            else
                            {
                                Common.PrintModule.AddData(ref tbPrint, "------ Reprinting ------", CNN.getPreFontName("kitchen", "reprinten"), CNN.getPreFontSize("kitchen", "reprinten"), CNN.getPreFontStyle("kitchen", "reprinten"), CNN.getPreFontCenter("kitchen", "reprinten"));
                            }
                        }
                    }
                    // blnPrintWord records that a finished row has been seen and blnPrintWord2
                    // that an unfinished one has; together they trigger the Addition separator.
                    blnPrintWord = true;
                }
                else
                {
                    if (CNN.GetBoolean(dr["deleted"]))
                    {
                        // For rows not yet finished, the Voided tag depends on
                        // PrintVoidInformationToKitchen, unlike finished deleted rows.
                        if (CNN.GetBoolean(CNN.getPreContent("PrintVoidInformationToKitchen")))
                        {
                            if (lang > 0)
                            {
                                Common.PrintModule.AddData(ref tbPrint, "---- Voided " + CNN.VoidedDishTagPrintCnText + " ----", CNN.getPreFontName("kitchen", "voidedcn"), CNN.getPreFontSize("kitchen", "voidedcn"), CNN.getPreFontStyle("kitchen", "voidedcn"), CNN.getPreFontCenter("kitchen", "voidedcn"),CNN.boolConfig("NeedPrintColor"));
                           }
                            else
                            {
                                Common.PrintModule.AddData(ref tbPrint, "---- Voided ----", CNN.getPreFontName("kitchen", "voideden"), CNN.getPreFontSize("kitchen", "voideden"), CNN.getPreFontStyle("kitchen", "voideden"), CNN.getPreFontCenter("kitchen", "voideden"),CNN.boolConfig("NeedPrintColor"));
                            }
                        }
                    }
                    blnPrintWord2 = true;
                }
                // The Addition separator prints at most once per ticket, before the first row
                // after both kinds have appeared. For rows finished, finished, new, it comes
                // before the third dish; for new then finished, it comes before the finished one.
                if (blnPrintWord && blnPrintWord2 && (!blnHasAddition))
                {
                    if (CNN.boolConfig("SplitLineKitchenAddMenu"))
                    {
                        blnPrintWord = false;
                        blnHasAddition = true;
                        if (lang > 0)
                        {
                            Common.PrintModule.AddData(ref tbPrint, "------ Addition " + CNN.AdditionDishTagPrintCnText + " ------", CNN.getPreFontName("kitchen", "line1"), CNN.getPreFontSize("kitchen", "line1"), CNN.getPreFontStyle("kitchen", "line1"), CNN.getPreFontCenter("kitchen", "line1"));
                        }
                        else
                        {
                            Common.PrintModule.AddData(ref tbPrint, "------------Addition--------------", CNN.getPreFontName("kitchen", "line1"), CNN.getPreFontSize("kitchen", "line1"), CNN.getPreFontStyle("kitchen", "line1"), CNN.getPreFontCenter("kitchen", "line1"));
                        }
                    }
                }
                string Quantity;
                int Didx;

                // docole holds the right-hand text of the dish line, either a price, FREE or a
                // void tag, and is reset for each row.
                docole = "";

                string tmpStrForDescription = String.Empty;
                string tmpDishId = dr["DishID"].ToString();

                Didx = System.Convert.ToInt32(dr["indexs"]);
                pqty = System.Convert.ToDouble(dr["quantity"]);
                dishPrice = System.Convert.ToDouble(dr["dishprice"]);
                double fee = System.Convert.ToDouble(dr["fee"]);
                bool freedish = CNN.GetBoolean(dr["freedish"]);
                bool IsColor = CNN.GetBoolean(dr["IsColor"]);
                tmpStrForDescription = CNN.get_DishDesc(tmpDishId);

                // psdb rows matching this order and the dish's indexs value are its add-ons,
                // sorted by addid. They feed both the price deduction and SpMenuPrintSetK.
                DataRow[] addi = psdb.Select("oid=" + OrderID + " and DishIDindex=" + Didx, "addid");
                String cndishlistAM = "", endishlistAM = "", jpdishlistAM = "";
                CNN.get_DishName(tmpDishId, ref cndishlistAM, ref endishlistAM, ref jpdishlistAM);
                //去掉辣味中最后的冒号
                CNN.ishot(ref cndishlistAM);
                CNN.ishot(ref endishlistAM);
                CNN.ishot(ref jpdishlistAM);
                
                // After CNN.ishot, a name whose second-to-last character is ':' loses its last two
                // characters. For example, "Chicken: " (9 characters, ':' at index 7) becomes
                // "Chicken". Names shorter than 2 characters are left alone.
                if (endishlistAM.Length > 1)
                {
                    if (endishlistAM.Substring(endishlistAM.Length - 2, 1) == ":")
                        endishlistAM = endishlistAM.Substring(0, endishlistAM.Length - 2);
                }
                if (cndishlistAM.Length > 1)
                {
                    if (cndishlistAM.Substring(cndishlistAM.Length - 2, 1) == ":")
                        cndishlistAM = cndishlistAM.Substring(0, cndishlistAM.Length - 2);
                }
                if (jpdishlistAM.Length > 1)
                {
                    if (jpdishlistAM.Substring(jpdishlistAM.Length - 2, 1) == ":")
                        jpdishlistAM = jpdishlistAM.Substring(0, jpdishlistAM.Length - 2);
                }

                // Sub-items get GlobalConstants.preStringOfSubItem before each of the three names.
                // IsSubitem is set again for every row and passed to SpMenuPrintSetK.
                if (CNN.isSubItem(tmpDishId))
                {
                    cndishlistAM = GlobalConstants.preStringOfSubItem + cndishlistAM;
                    endishlistAM = GlobalConstants.preStringOfSubItem + endishlistAM;
                    jpdishlistAM = GlobalConstants.preStringOfSubItem + jpdishlistAM;

                    IsSubitem = true;
                }
                else
                {
                    IsSubitem = false;
                }

                // The free-dish tag is appended to the Chinese and English names only, so the
                // language 3 name prints without it.
                if (freedish && (CNN.config("KitchenFreeDishTag").Length > 0))
                {
                    cndishlistAM += CNN.config("KitchenFreeDishTag");
                    endishlistAM += CNN.config("KitchenFreeDishTag");
                }

                double spprice = 0;

                // spprice sums subfee times item over the add-on rows. For example, two rows of
                // 0.50 × 2 and 1.00 × 1 give 2.00.
                foreach (DataRow dri in addi)
                {
                    DataRow dr1 = dri;
                    double subf = Convert.ToDouble(dr1["subfee"]);
                    int subn = Convert.ToInt32(dr1["item"]);
                    spprice += subf * subn;
                }

                // A deleted dish is priced 0. Otherwise the price is dishPrice × quantity + fee,
                // less spprice when spprice is positive. For example, 10 × 2 + 1 − 2 = 19.
                double tmpDishPrice = 0;
                if (CNN.GetBoolean(dr["deleted"]))
                {
                    tmpDishPrice = 0;
                }
                else
                {
                    tmpDishPrice = dishPrice * pqty + fee;

                    if (spprice > 0)
                    {
                        tmpDishPrice = dishPrice * pqty + fee - spprice;
                    }
                }

                // The quantity column is three spaces when the quantity is 1 and Print1xFor1Dish
                // is off, or when the description marks a scale item. Otherwise it is the rounded
                // quantity string, then AfterNumber and a space.
                Quantity = ((pqty == 1 && (!CNN.boolConfig("Print1xFor1Dish"))) || CNN.IsScaleItem(tmpStrForDescription)) ? "   " : Common.Globals.rdstr(pqty.ToString(), 5).Trim() + AfterNumber + " ";

                // Free dishes show FREE. In split mode "1" the amount is followed by "/" and the
                // order count, e.g. rdm(19) + "/3".
                docole = freedish ? "FREE" : (sMode == "1" ? Common.Globals.rdm(tmpDishPrice) + "/" + iOrderTotal.ToString().Trim() : Common.Globals.rdm(tmpDishPrice));

                // With KitchenPrice off, the price is cleared. The void tag set further down still
                // prints, because it is assigned after this.
                if (!CNN.GetBoolean(CNN.getPreContent("KitchenPrice")))
                {
                    docole = "";                   
                }

                if (CNN.boolConfig("NoPrintZeroPrice"))
                {
                    // This compares against the literal "0.00", so it only clears zero prices that
                    // Common.Globals.rdm formats in exactly that form.
                    if (docole.Trim() == "0.00")
                        docole = "";
                }

                if (CNN.GetBoolean(dr["deleted"]))//作废的菜增加打印标签
                {
                    // A deleted dish gets the Chinese void text in parentheses only for language
                    // 1. Other languages get "(VOID)", though language 2 overwrites this again in
                    // its own branch.
                    docole = lang == 1 ? "(" + CNN.VoidedDishTagPrintCnText + ")" : "(VOID)";
                }
   
                // Quantity moves behind the price text, e.g. "19.00(x2)", and only above 1. A void
                // tag gets the same suffix. The left quantity column is then empty.
                if (CNN.boolConfig("QuantityPrintAfterPrice"))
                {
                    if (pqty > 1)
                        docole = docole + "(x" + Common.Globals.rdstr(pqty.ToString(), 5).Trim() + ")";
                    Quantity = "";
                }

                if (lang == 0)
                {
                    // Language 0 prints the English name with the dishen1 fonts, then the scale
                    // description line, then the add-ons with language code 0 unless
                    // NotPrintSpecialInKitchen is on.
                    MenuPrintSet(Quantity, GlobalFunctions.RemoveComma(endishlistAM), docole, t_Print, ref tbPrint, CNN.getPreFontName("kitchen", "dishen1"), CNN.getPreFontSize("kitchen", "dishen1"), CNN.getPreFontStyle("kitchen", "dishen1"), CNN.getPreFontCenter("kitchen", "dishen1"), IsColor);
                    if (tmpStrForDescription != "")//有说明，按称重菜的格式打印
                    {
                        Str = CNN.SetScalePrintString(tmpStrForDescription, pqty, dishPrice);
                        Common.PrintModule.AddData(ref tbPrint, Str, CNN.getPreFontName("kitchen", "specialen1"), CNN.getPreFontSize("kitchen", "specialen1"), CNN.getPreFontStyle("kitchen", "specialen1"), CNN.getPreFontCenter("kitchen", "specialen1"));

                    }
                    // SpMenuPrintSetK gets the language code (0, 1 or 3), the sub-item flag, the
                    // color setting, the split mode and count, and the printer index for this
                    // dish's add-on rows.
                    if (!CNN.boolConfig("NotPrintSpecialInKitchen"))
                        SpMenuPrintSetK(addi, 0, IsSubitem, ref tbPrint, CNN.getPreFontName("kitchen", "specialen1"), CNN.getPreFontSize("kitchen", "specialen1"), CNN.getPreFontStyle("kitchen", "specialen1"), CNN.getPreFontCenter("kitchen", "specialen1"), CNN.boolConfig("NeedPrintColor"), sMode, iOrderTotal, k);



                }
                else if (lang == 1)//中文
                {
                    // Language 1 follows the same sequence with the Chinese name, the cn font keys
                    // and add-on language code 1.
                    MenuPrintSet(Quantity, GlobalFunctions.RemoveComma(cndishlistAM), docole, t_Print, ref tbPrint, CNN.getPreFontName("kitchen", "dishec1"), CNN.getPreFontSize("kitchen", "dishcn1"), CNN.getPreFontStyle("kitchen", "dishcn1"), CNN.getPreFontCenter("kitchen", "dishcn1"), IsColor);
                    if (tmpStrForDescription != "")//有说明，按称重菜的格式打印
                    {
                        Str = CNN.SetScalePrintString(tmpStrForDescription, pqty, dishPrice);
                        Common.PrintModule.AddData(ref tbPrint, Str, CNN.getPreFontName("kitchen", "specialcn1"), CNN.getPreFontSize("kitchen", "specialcn1"), CNN.getPreFontStyle("kitchen", "specialcn1"), CNN.getPreFontCenter("kitchen", "specialcn1"));

                    }
                    if (!CNN.boolConfig("NotPrintSpecialInKitchen"))
                        SpMenuPrintSetK(addi, 1, IsSubitem, ref tbPrint, CNN.getPreFontName("kitchen", "specialcn1"), CNN.getPreFontSize("kitchen", "specialcn1"), CNN.getPreFontStyle("kitchen", "specialcn1"), CNN.getPreFontCenter("kitchen", "specialcn1"), CNN.boolConfig("NeedPrintColor"), sMode, iOrderTotal, k);

                }
                else if (lang == 3)//繁体
                {
                    // Language 3 uses the third name from get_DishName with the Chinese font keys,
                    // and passes add-on language code 3.
                    MenuPrintSet(Quantity, GlobalFunctions.RemoveComma(jpdishlistAM), docole, t_Print, ref tbPrint, CNN.getPreFontName("kitchen", "dishec1"), CNN.getPreFontSize("kitchen", "dishcn1"), CNN.getPreFontStyle("kitchen", "dishcn1"), CNN.getPreFontCenter("kitchen", "dishcn1"), IsColor);
                    if (tmpStrForDescription != "")//有说明，按称重菜的格式打印
                    {
                        Str = CNN.SetScalePrintString(tmpStrForDescription, pqty, dishPrice);
                        Common.PrintModule.AddData(ref tbPrint, Str, CNN.getPreFontName("kitchen", "specialcn1"), CNN.getPreFontSize("kitchen", "specialcn1"), CNN.getPreFontStyle("kitchen", "specialcn1"), CNN.getPreFontCenter("kitchen", "specialcn1"));

                    }
                    if (!CNN.boolConfig("NotPrintSpecialInKitchen"))
                        SpMenuPrintSetK(addi, 3, IsSubitem, ref tbPrint, CNN.getPreFontName("kitchen", "specialcn1"), CNN.getPreFontSize("kitchen", "specialcn1"), CNN.getPreFontStyle("kitchen", "specialcn1"), CNN.getPreFontCenter("kitchen", "specialcn1"), CNN.boolConfig("NeedPrintColor"), sMode, iOrderTotal, k);

                }
                else if (lang == 2)//双拼
                {
                    // Language 2 prints both names. LangSeqPrint 1 puts the Chinese line first;
                    // any other value puts the English line first. Each line's void tag is
                    // rewritten to match its language.
                    if (CNN.intConfig("LangSeqPrint") == 1)
                    {
                        if (CNN.GetBoolean(dr["deleted"])) docole = "(" + CNN.VoidedDishTagPrintCnText + ")";
                        MenuPrintSet(Quantity, GlobalFunctions.RemoveComma(cndishlistAM), docole, t_Print, ref tbPrint, CNN.getPreFontName("kitchen", "dishec1"), CNN.getPreFontSize("kitchen", "dishcn1"), CNN.getPreFontStyle("kitchen", "dishcn1"), CNN.getPreFontCenter("kitchen", "dishcn1"), IsColor); //cn
                        
                        if (!CNN.boolConfig("NotPrintSpecialInKitchen"))
                            SpMenuPrintSetK(addi, 1, IsSubitem, ref tbPrint, CNN.getPreFontName("kitchen", "specialcn1"), CNN.getPreFontSize("kitchen", "specialcn1"), CNN.getPreFontStyle("kitchen", "specialcn1"), CNN.getPreFontCenter("kitchen", "specialcn1"), CNN.boolConfig("NeedPrintColor"), sMode, iOrderTotal, k);
                    }
                    else
                    {
                        if (CNN.GetBoolean(dr["deleted"])) docole = "(VOID)";
                        MenuPrintSet(Quantity, GlobalFunctions.RemoveComma(endishlistAM), docole, t_Print, ref tbPrint, CNN.getPreFontName("kitchen", "dishen1"), CNN.getPreFontSize("kitchen", "dishen1"), CNN.getPreFontStyle("kitchen", "dishen1"), CNN.getPreFontCenter("kitchen", "dishen1"), IsColor); //en
                        if (!CNN.boolConfig("NotPrintSpecialInKitchen"))
                            SpMenuPrintSetK(addi, 0, IsSubitem, ref tbPrint, CNN.getPreFontName("kitchen", "specialen1"), CNN.getPreFontSize("kitchen", "specialen1"), CNN.getPreFontStyle("kitchen", "specialen1"), CNN.getPreFontCenter("kitchen", "specialen1"), CNN.boolConfig("NeedPrintColor"), sMode, iOrderTotal, k);
                    }
                    // In language 2 the scale description line sits between the two name blocks
                    // and always uses the English special font.
                    if (tmpStrForDescription != "")//有说明，按称重菜的格式打印
                    {
                        Str = CNN.SetScalePrintString(tmpStrForDescription, pqty, dishPrice);
                        Common.PrintModule.AddData(ref tbPrint, Str, CNN.getPreFontName("kitchen", "specialen1"), CNN.getPreFontSize("kitchen", "specialen1"), CNN.getPreFontStyle("kitchen", "specialen1"), CNN.getPreFontCenter("kitchen", "specialen1"));

                    }

                    docole = "";//双拼改重量不对
                    // The second name line carries no price, only a void tag for deleted dishes,
                    // and its add-ons print again under it with that line's language code.
                    if (CNN.intConfig("LangSeqPrint") == 1)
                    {
                        if (CNN.GetBoolean(dr["deleted"])) docole = "(VOID)";
                        MenuPrintSet(Quantity, GlobalFunctions.RemoveComma(endishlistAM), docole, t_Print, ref tbPrint, CNN.getPreFontName("kitchen", "dishen1"), CNN.getPreFontSize("kitchen", "dishen1"), CNN.getPreFontStyle("kitchen", "dishen1"), CNN.getPreFontCenter("kitchen", "dishen1"), IsColor); //en
                        if (!CNN.boolConfig("NotPrintSpecialInKitchen"))
                            SpMenuPrintSetK(addi, 0, IsSubitem, ref tbPrint, CNN.getPreFontName("kitchen", "specialen1"), CNN.getPreFontSize("kitchen", "specialen1"), CNN.getPreFontStyle("kitchen", "specialen1"), CNN.getPreFontCenter("kitchen", "specialen1"), CNN.boolConfig("NeedPrintColor"), sMode, iOrderTotal, k);
                    }
                    else
                    {
                        if (CNN.GetBoolean(dr["deleted"])) docole = "(" + CNN.VoidedDishTagPrintCnText + ")";
                        MenuPrintSet(Quantity, GlobalFunctions.RemoveComma(cndishlistAM), docole, t_Print, ref tbPrint, CNN.getPreFontName("kitchen", "dishec1"), CNN.getPreFontSize("kitchen", "dishcn1"), CNN.getPreFontStyle("kitchen", "dishcn1"), CNN.getPreFontCenter("kitchen", "dishcn1"), IsColor); //cn
                        if (!CNN.boolConfig("NotPrintSpecialInKitchen"))
                        SpMenuPrintSetK(addi, 1, IsSubitem, ref tbPrint, CNN.getPreFontName("kitchen", "specialcn1"), CNN.getPreFontSize("kitchen", "specialcn1"), CNN.getPreFontStyle("kitchen", "specialcn1"), CNN.getPreFontCenter("kitchen", "specialcn1"), CNN.boolConfig("NeedPrintColor"), sMode, iOrderTotal, k);
                    }
                }

                int dishBlank = CNN.intConfig("KitchenDishBlank");
                // Padding of KitchenDishBlank goes between dishes but not after the last one. A
                // value of 0 or less adds none.
                if (i < dishRows.Count - 1 && dishBlank > 0)
                {
                    Common.PrintModule.AddData(ref tbPrint, " ", FontName[1], dishBlank);
                }
            }
            // Closes the dish block opened by "TAG:Price Start.".
            Common.PrintModule.AddData(ref tbPrint, "TAG:Price End.", FontName[1], 4);


            for (i = 0; i <= CNN.intConfig("BlankNoInKitchenBottom"); i++)
            {
                // The bottom padding loop also runs BlankNoInKitchenBottom + 1 times.
                Common.PrintModule.AddData(ref tbPrint, " ", FontName[1], 4);
            }
            Common.PrintModule.AddData(ref tbPrint, ".", FontName[1], 4);//取消打印换页
            // The kitchen ticket is stored the same way as the address slip, keyed by session,
            // printer index and print time.
            CNN.PrintDateToDB(tbPrint, SessID, k, printtime);
        }
        

        #endregion

        #endregion
    }
}

/*
 * Builds the package slip for one order inside a PrintPage handler, queuing almost every line as a
 * row in a DataTable through Common.PrintModule.AddData and rendering them together with PrintData
 * near the end. Sections are appended in a fixed order: an optional picture drawn straight onto
 * the page, the header and print time, the order-type banner and split notes, the customer block,
 * waiter and table, dish lines between the "TAG:Price Start." and "TAG:Price End." rows, totals,
 * card and tip-guide lines, then footer text and blank rows. The method reads many instance fields
 * of the partial class (OrderID, OrderType, gblpackagerow, total, taxtotal, cid and others), so
 * they must be filled before the document prints, and it writes OtherCharge and couponAmount back
 * to zero when those lines are left off. Once PrintData returns the next free y position, a QR
 * code and a barcode are drawn directly below it. A language code chosen near the top decides
 * which dish and banner texts are used throughout.
 */
using System;
using System.Data;
using System.Collections;
using System.Drawing.Printing;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

using Common;
using System.Data.SQLite;


namespace NorraRo
{
   public partial class PrintImplement
    {
       /// <summary>
       /// PrintPage handler for the package slip. The sender must be a PrintDocument, because its
       /// DocumentName is read to recognise additional copies. e.HasMorePages is never set here, so
       /// the slip always occupies a single page.
       /// </summary>
       private void Package_Printer(object sender, PrintPageEventArgs e)
       {
           // Ends up holding the tip amount. It is computed only inside the price section, so it
           // stays 0 when that section is skipped for buffet orders, and that zero also feeds the
           // tip guide and the party gratuity notice further down.
           double Response = 0;

            // Rows are only collected here. Nothing in this table is drawn until PrintData near
            // the end, so the order of the AddData calls is the order of the lines on paper.
            DataTable PrtTb = Common.PrintModule.getTbPrint();
           string StrOut = "";

            // The picture is drawn at once onto e.Graphics rather than queued, so it sits at a
            // fixed spot independent of the text rows. A non-empty path also switches the header
            // lines below to the "0" alignment argument.
            if (CNN.config("PicturePrintInPackage").Length > 0)
            {
                // Any failure while loading or drawing the picture, such as a missing or
                // unreadable file, is swallowed, and the slip prints without it.
                try
                {
                    Image Img = Image.FromFile(CNN.config("PicturePrintInPackage"));
                    // x is half the configured print width plus 30, and y is four times the
                    // print-time font size. For example, a width of 280 and a size of 10 place the
                    // picture's top-left corner at (170, 40), drawn at its natural pixel size.
                    e.Graphics.DrawImage(Img, Convert.ToInt32((CNN.intConfig("PrintAreaWidth") / 2) + 30), (CNN.getPreFontSize("package", "printtime")) * 4, Img.Width, Img.Height);
                }
                catch
                {
                }
            }
               
         

            // Additional copies are recognised from this name, which takes the form "PackageAddi"
            // followed by a printer row index.
            string thisfieldname = ((PrintDocument)sender).DocumentName;

            // lan selects the text set: "0" uses English dish names, "1" the Chinese names, "3"
            // the third-language names, and "2" prints both. ThirdLanguagePrintPackage forces "3",
            // and the per-printer setting below can still override it for additional copies.
            string lan = CNN.getPreContent("PackagePrintLanguage");
            if (CNN.boolConfig("ThirdLanguagePrintPackage"))
                lan = "3";

            // Only copies whose document name contains "Addi" take their language from the printer
            // table, and only when AddiPackagePrintLanguageControl is on. For example,
            // "PackageAddi2" gives n = 2 and reads the language of printertb row 2.
            if (thisfieldname.IndexOf("Addi") != -1 && CNN.boolConfig("AddiPackagePrintLanguageControl"))
            {
                int n = Convert.ToInt32(thisfieldname.Replace("PackageAddi", ""));

                // An index outside the printer table shows a message and returns before PrintData
                // runs, so the page comes out blank.
                if (n > CNN.printertb.Rows.Count - 1 || n < 0)
                {
                    MessageBox.Show("PrintID: " + n + " not found.");
                    return;
                }
                else
                {
                    lan = CNN.printertb.Rows[n]["language"].ToString().Trim();
                    // A printer row with an empty language column falls back to "0", the
                    // English-only layout.
                    if (lan.Length == 0) lan = "0";
                }
            }

            string Category_Str = "", Subitem = "";
           // splittype "1" marks an order split by amount. splitfrom names the order it was split
           // from, and it is empty for an order that is not a split child.
           string splittype = CNN.SplitMode(OrderID);
           string splitfrom = CNN.SplitFrom(OrderID);

           // An order that is not a split child is treated as its own root, so the comparisons of
           // OrderID with splitfrom below are true for it.
           if (splitfrom == "") splitfrom = OrderID.ToString();
           // Number of orders in the split group: one more than SplitNum reports for the root. For
           // example, a root with 2 reported splits prints "[3] orders" and divides line prices by
           // 3.
           int splitcount = CNN.SplitNum(Convert.ToInt32(splitfrom)) + 1;

           // When getOSVersion returns 10, a separator line is added before the top blank rows.
           if (CNN.getOSVersion() == 10)
               Common.PrintModule.AddData(ref PrtTb, CNN.Print_Line, FontName[3], 10, 0, CNN.getPreFontCenter("package", "line3"));

            // The loop is inclusive, so it adds one more blank row than BlankNoInPackageTop: a
            // setting of 2 gives 3 small blank rows, and the next line adds a fourth.
            for (int I = 0; I <= (CNN.intConfig("BlankNoInPackageTop")); I++)
            {
                Common.PrintModule.AddData(ref PrtTb, " ", FontName[1], 4);
            }

            Common.PrintModule.AddData(ref PrtTb, " ", FontName[1], 4);

            // The "Paid" banner needs the order to be paid, or paid directly, and the
            // ShowPaidInPackager preference to be on.
            if ((orderPaid || DirectPay) && CNN.GetBoolean(CNN.getPreContent("ShowPaidInPackager")))
                Common.PrintModule.AddData(ref PrtTb, "Paid", CNN.getPreFontName("package", "paid"), CNN.getPreFontSize("package", "paid"), CNN.getPreFontStyle("package", "paid"), CNN.getPreFontCenter("package", "paid"));

            // Whenever a picture path is configured, the header lines pass "0" as their alignment
            // instead of their configured centering value. The same switch repeats on the lines
            // that follow.
            Common.PrintModule.AddData(ref PrtTb, CNN.resname, CNN.getPreFontName("package", "resname"), CNN.getPreFontSize("package", "resname"), CNN.getPreFontStyle("package", "resname"), CNN.config("PicturePrintInPackage").Length > 0 ? "0" :  CNN.getPreFontCenter("package", "resname"));

            // The second name, fax and e-mail lines appear only when their text is non-empty,
            // while the address and telephone line depends on the PrintTelAddrInPack preference
            // instead.
            if (CNN.resname2 != "") Common.PrintModule.AddData(ref PrtTb, CNN.resname2, CNN.getPreFontName("package", "resname2"), CNN.getPreFontSize("package", "resname2"), CNN.getPreFontStyle("package", "resname2"), CNN.config("PicturePrintInPackage").Length > 0 ? "0" : CNN.getPreFontCenter("package", "resname2"));
           
            if (CNN.GetBoolean(CNN.getPreContent("PrintTelAddrInPack"))) Common.PrintModule.AddData(ref PrtTb, CNN.AddressAndTelInfo, CNN.getPreFontName("package", "AddressAndTelInfo"), CNN.getPreFontSize("package", "AddressAndTelInfo"), CNN.getPreFontStyle("package", "AddressAndTelInfo"), CNN.config("PicturePrintInPackage").Length > 0 ? "0" : CNN.getPreFontCenter("package", "AddressAndTelInfo"));

            if (CNN.faxinfo != "") Common.PrintModule.AddData(ref PrtTb, CNN.faxinfo, CNN.getPreFontName("package", "faxinfo"), CNN.getPreFontSize("package", "faxinfo"), CNN.getPreFontStyle("package", "faxinfo"), CNN.config("PicturePrintInPackage").Length > 0 ? "0" : CNN.getPreFontCenter("package", "faxinfo"));

            if (CNN.email != "") Common.PrintModule.AddData(ref PrtTb, CNN.email, CNN.getPreFontName("package", "email"), CNN.getPreFontSize("package", "email"), CNN.getPreFontStyle("package", "email"), CNN.config("PicturePrintInPackage").Length > 0 ? "0" : CNN.getPreFontCenter("package", "email"));

            Common.PrintModule.AddData(ref PrtTb, " ", FontName[1]);

            // PackageNotPrintTime does not remove the line. It prints the date alone in yyyy-MM-dd
            // form and ignores the 12-hour and order-time settings.
            if (CNN.boolConfig("PackageNotPrintTime"))
            {
                StrOut = string.Format("{0:yyyy-MM-dd}", printtime).Trim();
                Common.PrintModule.AddData(ref PrtTb, StrOut, CNN.getPreFontName("package", "printtime"), CNN.getPreFontSize("package", "printtime"), CNN.getPreFontStyle("package", "printtime"), CNN.config("PicturePrintInPackage").Length > 0 ? "0" : CNN.getPreFontCenter("package", "printtime"));
            }
            else
            {
                StrOut = printtime.ToString();

                // Later assignments win, so the order of these steps matters. With both
                // PrintTimeUseOrderTime and 12HoursFormat on, the result is the order time in
                // 12-hour form; with only the first, it is the order time in default formatting.
                if (CNN.boolConfig("12HoursFormat")) StrOut = CNN.GetDateTimeStr12(printtime);

                if (CNN.boolConfig("PrintTimeUseOrderTime")) StrOut = orderTime.ToString();
                if (CNN.boolConfig("PrintTimeUseOrderTime") && CNN.boolConfig("12HoursFormat")) StrOut = CNN.GetDateTimeStr12(orderTime );

                Common.PrintModule.AddData(ref PrtTb, StrOut, CNN.getPreFontName("package", "printtime"), CNN.getPreFontSize("package", "printtime"), CNN.getPreFontStyle("package", "printtime"), CNN.config("PicturePrintInPackage").Length > 0 ? "0" : CNN.getPreFontCenter("package", "printtime"));
            }

            // Both arrays are indexed by OrderType, so OrderType must be a valid index into them.
            string TextCn = CNN.OrdertypesCn[OrderType];
            string TextEn = CNN.OrdertypesEn[OrderType];
            // When both texts are the same, the English one is blanked so that the combined form
            // used for lan "2" does not repeat the word.
            if (TextEn == TextCn) TextEn = "";

            int N;

            // The Chinese text can carry the third-language text after ThirdLanguageSeparator. lan
            // "3" keeps what follows the separator and lan "1" keeps what precedes it. With a
            // one-character separator such as "/", "A/B" gives "B" for lan "3" and "A" for lan
            // "1".
            if (CNN.Lang3 && lan == "3")
            {
                N = TextCn.IndexOf(CNN.config("ThirdLanguageSeparator"));
                if (N != -1) TextCn = TextCn.Substring(N + 1);
            }

            if (CNN.Lang3 && lan == "1")
            {
                N = TextCn.IndexOf(CNN.config("ThirdLanguageSeparator"));
                if (N != -1) TextCn = TextCn.Substring(0, N);
            }

            // Banner text: lan "0" uses the English type text, "1" and "3" the trimmed Chinese
            // text, and "2" the Chinese and English texts joined by a space. With
            // TodaysIDinPackage on, " #" plus today's order number and SplitChr is appended.
            if (CNN.GetBoolean(CNN.getPreContent("TodaysIDinPackage"))) StrOut = (lan == "0" ? CNN.OrdertypesEn[OrderType] : (lan == "1" || lan == "3") ? TextCn : TextCn + " " + TextEn) + " #" + TodaysID.ToString().Trim() + SplitChr;
            else StrOut = (lan == "0" ? CNN.OrdertypesEn[OrderType] : (lan == "1" || lan == "3") ? TextCn : TextCn + " " + TextEn);

            // Dine-in orders (OrderType 1) lose the order number again unless DineInTypeOrderNo is
            // on.
            if (OrderType == 1 && !CNN.GetBoolean(CNN.getPreContent("DineInTypeOrderNo")))
            {
                StrOut = (lan == "0" ? CNN.OrdertypesEn[OrderType] : (lan == "1" || lan == "3") ? TextCn : TextCn + " " + TextEn);
            }
            
            // A negative total with EnableReturnOrder replaces the whole banner with the
            // translated return text, keeping the number suffix only when TodaysIDinPackage is on.
            if (total < 0 && CNN.boolConfig("EnableReturnOrder")) StrOut = CNN.funcLang("Return Order") + (CNN.GetBoolean(CNN.getPreContent("TodaysIDinPackage")) ? " #" + TodaysID.ToString().Trim() + SplitChr : "");

            // For order numbers above 99, surrounding whitespace is trimmed from the banner.
            if (TodaysID > 99) StrOut = StrOut.Trim();

            // With DineInPackageNoOrderType, dine-in slips get no banner. Otherwise, when
            // NeedPrintColor is on and TOGOPrintBlack is off, the banner passes true as the extra
            // AddData flag, the same flag the voided-dish lines fill from NeedPrintColor.
            if (!(CNN.boolConfig("DineInPackageNoOrderType") && OrderType == 1))
            {
                if (CNN.boolConfig("NeedPrintColor"))
                {
                    if (!CNN.boolConfig("TOGOPrintBlack"))
                    {
                        Common.PrintModule.AddData(ref PrtTb, StrOut, CNN.getPreFontName("package", "ordertype"), CNN.getPreFontSize("package", "ordertype"), CNN.getPreFontStyle("package", "ordertype"), CNN.config("PicturePrintInPackage").Length > 0 ? "0" : CNN.getPreFontCenter("package", "ordertype"), true);
                    }
                    else
                    {
                        Common.PrintModule.AddData(ref PrtTb, StrOut, CNN.getPreFontName("package", "ordertype"), CNN.getPreFontSize("package", "ordertype"), CNN.getPreFontStyle("package", "ordertype"), CNN.config("PicturePrintInPackage").Length > 0 ? "0" : CNN.getPreFontCenter("package", "ordertype"));
                    }
                }
                else
                {
                    Common.PrintModule.AddData(ref PrtTb, StrOut, CNN.getPreFontName("package", "ordertype"), CNN.getPreFontSize("package", "ordertype"), CNN.getPreFontStyle("package", "ordertype"), CNN.config("PicturePrintInPackage").Length > 0 ? "0" : CNN.getPreFontCenter("package", "ordertype"));
                }
            }

            // Split-by-amount notes: the root order states how many orders the split produced, and
            // each child names the root by its daily number from getTodaysID.
            if (splittype == "1")
            {
                if (OrderID == Convert.ToInt32(splitfrom))
                {
                    StrOut = "(Split by Amount to [" + splitcount + "] orders)";
                }
                else
                {
                    StrOut = "(Split by Amount from :#" + CNN.getTodaysID(Convert.ToInt32(splitfrom)) + ")";
                }

                Common.PrintModule.AddData(ref PrtTb, StrOut, CNN.getPreFontName("package", "line1"), CNN.getPreFontSize("package", "line1"), CNN.getPreFontStyle("package", "line1"), CNN.getPreFontCenter("package", "line1"), true);
            }

            // DefaultLoadPage 5 adds a "(Customer Order)" line in the order-type font.
            if (CNN.DefaultLoadPage == 5)
            {
                StrOut = "(Customer Order)";
                Common.PrintModule.AddData(ref PrtTb, StrOut, CNN.getPreFontName("package", "ordertype"), CNN.getPreFontSize("package", "ordertype"), CNN.getPreFontStyle("package", "ordertype"), CNN.getPreFontCenter("package", "ordertype"));
            }

            // cid above -1 means a stored customer is attached to the order. Otherwise only a
            // typed name can be shown, in the else branch below.
            if (cid > -1)
            {
                
                Common.PrintModule.AddData(ref PrtTb, CNN.Print_Line, FontName[3], 10, CNN.getPreFontStyle("package", "line1"), CNN.getPreFontCenter("package", "line1"));


                // If any of address, name or phone is empty, all customer fields are reloaded by
                // reference from the customer id. customerdist is passed by value, so any distance
                // that call works out is not kept here.
                if (caddr == string.Empty || cname == string.Empty || cphone == string.Empty)
                {
                    double customerdist = 0;
                    CNN.GetCustomerInfo(ref cid, ref cphone, ref cnote, ref caddr, ref ccity, ref czip, ref cname, customerdist);
                }

                // AddrFont is used only by the classic layout, where FormatAddress wraps the
                // address against the page graphics.
                Font AddrFont = Common.PrintModule.getFont(CNN.getPreFontName("package", "DeliverAddress"), CNN.getPreFontSize("package", "DeliverAddress"), CNN.getPreFontStyle("package", "DeliverAddress"));
                // PrintInfoFormat 1 writes each customer field as a row prefixed with
                // "TAG:PrintInfoFormat|" and a short label. The PrintCustInfoTitle labels and the
                // customer note are not used in this branch.
                if (CNN.intConfig("PrintInfoFormat") == 1)
                {
                    if (!cphone.Equals(string.Empty))
                    {
                        // Separators are stripped and the digits regrouped as 3.3.rest:
                        // "123-456-7890" becomes "123.456.7890", four or five digits become
                        // "123.45", and exactly three become "123.". One or two digits leave
                        // cphone unchanged.
                        string tphone = cphone.Replace("-", "").Replace(".","");
                        if (tphone.Length == 3) cphone = tphone + ".";
                        if (tphone.Length > 3 && tphone.Length < 6) cphone = tphone.Substring(0, 3) + "." + tphone.Substring(3);
                        if (tphone.Length == 6) cphone = tphone.Substring(0, 3) + "." + tphone.Substring(3, 3) + ".";
                        if (tphone.Length > 6) cphone = tphone.Substring(0, 3) + "." + tphone.Substring(3, 3) + "." + tphone.Substring(6);

                        Common.PrintModule.AddData(ref PrtTb, "TAG:PrintInfoFormat|Phon:" + cphone, CNN.getPreFontName("package", "phone"), CNN.getPreFontSize("package", "phone"), CNN.getPreFontStyle("package", "phone"), CNN.getPreFontCenter("package", "phone"));
                    }

                    // PickUpPackageOnlyCustomerPhone leaves wait and pick-up orders (types 2 and
                    // 3) with only the phone line printed above.
                    if (CNN.boolConfig("PickUpPackageOnlyCustomerPhone") && (OrderType == 3 || OrderType == 2))
                    {

                    }
                    else
                    {
                        // The order type named by SeparateNoUnionDeliveryForOrderTypeID prints the
                        // address just as delivery does. This applies only in the tagged layout.
                        int seporderid = CNN.intConfig("SeparateNoUnionDeliveryForOrderTypeID");

                        // && binds tighter than ||, so this condition is true in two cases. The
                        // first is a non-empty address, one of the per-type address rules, and
                        // CustInfoOnlyPhone off. The second is types 2, 5 or 6 with
                        // PrintCustomerForTogoWait, and it checks neither the address nor
                        // CustInfoOnlyPhone.
                        if ((!caddr.Equals(string.Empty)) && (PackagePrintAddr || OrderType == 0 || OrderType == seporderid || (OrderType == 1 && CNN.boolConfig("DineInPackagePrintAddr")) || (OrderType == 4 && CNN.boolConfig("BuffetPackagePrintAddr")) || (OrderType == 3 && CNN.boolConfig("PickUpPackagePrintAddr")) || (OrderType == 2 && CNN.boolConfig("WaitPackagePrintAdd"))) && (!CNN.boolConfig("CustInfoOnlyPhone")) || ((OrderType == 2 || OrderType == 5 || OrderType == 6) && CNN.GetBoolean(CNN.getPreContent("PrintCustomerForTogoWait"))))
                        {
                            Common.PrintModule.AddData(ref PrtTb, "TAG:PrintInfoFormat|Addr:" + caddr, CNN.getPreFontName("package", "DeliverAddress"), CNN.getPreFontSize("package", "DeliverAddress"), CNN.getPreFontStyle("package", "DeliverAddress"), CNN.getPreFontCenter("package", "DeliverAddress"));

                            // Stored directions for the customer go under the "Dir.:" label. When
                            // they are blank, the zip code is printed there instead.
                            string Dir = CNN.getCustomer_Dir(cid);

                            if (Dir.Trim().Length > 0)
                            {
                                Common.PrintModule.AddData(ref PrtTb, "TAG:PrintInfoFormat|Dir.:" + Dir, CNN.getPreFontName("package", "CityZip"), CNN.getPreFontSize("package", "CityZip"), CNN.getPreFontStyle("package", "CityZip"), CNN.getPreFontCenter("package", "CityZip"));
                            }
                            else
                            {
                                Common.PrintModule.AddData(ref PrtTb, "TAG:PrintInfoFormat|Dir.:" + czip, CNN.getPreFontName("package", "CityZip"), CNN.getPreFontSize("package", "CityZip"), CNN.getPreFontStyle("package", "CityZip"), CNN.getPreFontCenter("package", "CityZip"));
                            }
                        }

                        // The name needs CustInfoOnlyPhone off, and either PackagePrintAddr or an
                        // order type other than delivery (0).
                        if (!cname.Equals(string.Empty) && (!CNN.boolConfig("CustInfoOnlyPhone")) && (PackagePrintAddr || OrderType != 0))
                        {

                            Common.PrintModule.AddData(ref PrtTb, "TAG:PrintInfoFormat|Name:" + cname, CNN.getPreFontName("package", "CustName"), CNN.getPreFontSize("package", "CustName"), CNN.getPreFontStyle("package", "CustName"), CNN.getPreFontCenter("package", "CustName"));

                        }
                    }
                }
                else
                {

                    // Classic layout. Address and name follow the same
                    // PickUpPackageOnlyCustomerPhone rule, but the phone and note after this block
                    // print for every order type.
                    if (CNN.boolConfig("PickUpPackageOnlyCustomerPhone") && (OrderType == 3 || OrderType == 2))
                    {

                    }
                    else
                    {
                        // The same grouping as the tagged layout applies, without the separately
                        // configured order type.
                        if ((!caddr.Equals(string.Empty)) && (PackagePrintAddr || OrderType == 0 || (OrderType == 1 && CNN.boolConfig("DineInPackagePrintAddr")) || (OrderType == 4 && CNN.boolConfig("BuffetPackagePrintAddr")) || (OrderType == 3 && CNN.boolConfig("PickUpPackagePrintAddr")) || (OrderType == 2 && CNN.boolConfig("WaitPackagePrintAdd"))) && (!CNN.boolConfig("CustInfoOnlyPhone")) || ((OrderType == 2 || OrderType == 5 || OrderType == 6) && CNN.GetBoolean(CNN.getPreContent("PrintCustomerForTogoWait"))))
                        {

                            // Wait, pick-up and types 5 and 6 can reach this point with an empty
                            // address through the PrintCustomerForTogoWait alternative. In that
                            // case nothing is printed.
                            if ((OrderType == 2 || OrderType == 3 || OrderType == 5 || OrderType == 6) && caddr.Length == 0)
                            {

                            }
                            else
                            {
                                string PreDesr = "";
                                // With titles on, one wrapped row holds "Addr:", the address, city
                                // and zip, as in "Addr:1 Main St Town,12345". Without titles, the
                                // wrapped address and a separate "city,zip" row are printed.
                                if (CNN.boolConfig("PrintCustInfoTitle"))
                                {
                                    PreDesr = "Addr:";
                                    Common.PrintModule.AddData(ref PrtTb, CNN.FormatAddress(e.Graphics, AddrFont, PreDesr + caddr + " " + ccity + "," + czip), CNN.getPreFontName("package", "DeliverAddress"), CNN.getPreFontSize("package", "DeliverAddress"), CNN.getPreFontStyle("package", "DeliverAddress"), CNN.getPreFontCenter("package", "DeliverAddress"));
                                }
                                else
                                {
                                    Common.PrintModule.AddData(ref PrtTb, CNN.FormatAddress(e.Graphics, AddrFont, caddr), CNN.getPreFontName("package", "DeliverAddress"), CNN.getPreFontSize("package", "DeliverAddress"), CNN.getPreFontStyle("package", "DeliverAddress"), CNN.getPreFontCenter("package", "DeliverAddress"));
                                    Common.PrintModule.AddData(ref PrtTb, ccity + "," + czip, CNN.getPreFontName("package", "CityZip"), CNN.getPreFontSize("package", "CityZip"), CNN.getPreFontStyle("package", "CityZip"), CNN.getPreFontCenter("package", "CityZip"));
                                }
                            }
                        }

                        // Unwrapped, the name prints when CustInfoOnlyPhone is off, the name is
                        // non-empty, and one of these holds: PackagePrintAddr; delivery; pick-up
                        // with PrintCustomerNameForPickup; or types 2, 5, 6, or buffet with
                        // PrintCustomerNameForBuffet, when PrintCustomerForTogoWait is on.
                        if (!(CNN.boolConfig("CustInfoOnlyPhone")) && !cname.Equals(string.Empty) && !(!PackagePrintAddr && OrderType != 0 && !(OrderType == 3 && CNN.boolConfig("PrintCustomerNameForPickup")) && !((OrderType == 2 || OrderType == 5 || OrderType == 6 || (OrderType == 4 && CNN.boolConfig("PrintCustomerNameForBuffet"))) && CNN.GetBoolean(CNN.getPreContent("PrintCustomerForTogoWait")))))
                        {
                            string PreDesr = "";

                            if (CNN.boolConfig("PrintCustInfoTitle"))
                            {
                                PreDesr = "Name:";
                            }

                            Common.PrintModule.AddData(ref PrtTb, PreDesr + cname, CNN.getPreFontName("package", "CustName"), CNN.getPreFontSize("package", "CustName"), CNN.getPreFontStyle("package", "CustName"), CNN.getPreFontCenter("package", "CustName"));

                        }
                    }
                    if (!cphone.Equals(string.Empty))
                    {
                        if (CNN.boolConfig("CustInfoSeparatePhone"))
                        {
                            // Same 3-3-rest grouping as the tagged layout, but with dashes:
                            // "123.456.7890" becomes "123-456-7890" and three digits become
                            // "123-".
                            string tphone = cphone.Replace("-", "").Replace(".","");
                            if (tphone.Length == 3) cphone = tphone + "-";
                            if (tphone.Length > 3 && tphone.Length < 6) cphone = tphone.Substring(0, 3) + "-" + tphone.Substring(3);
                            if (tphone.Length == 6) cphone = tphone.Substring(0, 3) + "-" + tphone.Substring(3, 3) + "-";
                            if (tphone.Length > 6) cphone = tphone.Substring(0, 3) + "-" + tphone.Substring(3, 3) + "-" + tphone.Substring(6);
                        }
                        string PreDesr = "";

                        if (CNN.boolConfig("PrintCustInfoTitle"))
                        {
                            PreDesr = "Phon:";
                        }

                        Common.PrintModule.AddData(ref PrtTb, PreDesr + cphone, CNN.getPreFontName("package", "phone"), CNN.getPreFontSize("package", "phone"), CNN.getPreFontStyle("package", "phone"), CNN.getPreFontCenter("package", "phone"));

                    }
                    // The note is skipped when it is null, when the printnote preference is off,
                    // or when CustInfoOnlyPhone is on. An empty note adds nothing.
                    if (CNN.GetBoolean(CNN.getPreContent("printnote")) && (cnote != null) && (!CNN.boolConfig("CustInfoOnlyPhone")))
                    {
                        string PreDesr = "";

                        if (CNN.boolConfig("PrintCustInfoTitle"))
                        {
                            PreDesr = "Note:";
                        }

                        if (!cnote.Equals(string.Empty))
                        {
                            // The labelled note is cut into 24-character rows. For example, 50
                            // characters make N2 = 2, giving rows of 0–23 and 24–47 and then a
                            // remainder row of 2 characters.
                            int N2 = (PreDesr + cnote).Length / 24;
                            if (N2 > 0)
                            {
                                int O1;
                                for (O1 = 0; O1 < N2; O1++)
                                {
                                    StrOut = (PreDesr + cnote).Substring(O1 * 24, 24);
                                    Common.PrintModule.AddData(ref PrtTb, StrOut, CNN.getPreFontName("package", "printnote"), CNN.getPreFontSize("package", "printnote"), CNN.getPreFontStyle("package", "printnote"), CNN.getPreFontCenter("package", "printnote"));

                                }

                                // The remainder row is added even when it is empty, which happens
                                // when the length is an exact multiple of 24, such as 48.
                                StrOut = (PreDesr + cnote).Substring(O1 * 24, (PreDesr + cnote).Length - O1 * 24);
                                Common.PrintModule.AddData(ref PrtTb, StrOut, CNN.getPreFontName("package", "printnote"), CNN.getPreFontSize("package", "printnote"), CNN.getPreFontStyle("package", "printnote"), CNN.getPreFontCenter("package", "printnote"));

                            }
                            else
                            {
                                StrOut = PreDesr + cnote;
                                Common.PrintModule.AddData(ref PrtTb, StrOut, CNN.getPreFontName("package", "printnote"), CNN.getPreFontSize("package", "printnote"), CNN.getPreFontStyle("package", "printnote"), CNN.getPreFontCenter("package", "printnote"));

                            }
                        }
                    }
                }
            }

            else
            {
                // Without a stored customer, a typed name is shown for every order type except
                // dine-in, after a blank row and a separator, unless CustInfoOnlyPhone is on.
                if (cname != string.Empty && OrderType != 1 && (!CNN.boolConfig("CustInfoOnlyPhone")))
                {
                    Common.PrintModule.AddData(ref PrtTb, " ", FontName[1], 12);
                    Common.PrintModule.AddData(ref PrtTb, CNN.Print_Line, FontName[3], 10, 0, CNN.getPreFontCenter("package", "line2"));
                    Common.PrintModule.AddData(ref PrtTb, "Customer: " + cname, CNN.getPreFontName("package", "CustName"), CNN.getPreFontSize("package", "CustName"), CNN.getPreFontStyle("package", "CustName"), CNN.getPreFontCenter("package", "CustName"));
                }
            }

            if (WaiterID != -1)
            {
                // Rows.Find needs the employee table's primary key to be the waiter id. An unknown
                // id returns null and the name is left blank.
                DataRow emRow = CNN.emdatatable.Rows.Find(WaiterID);
                string ewafullname = emRow == null ? "" : emRow["fname"].ToString() + " " + emRow["lname"].ToString();

                // The role text from prtWaiterRole is joined directly to the name, with no space
                // added between them.
                Common.PrintModule.AddData(ref PrtTb, CNN.prtWaiterRole(WaiterID) + ewafullname, CNN.getPreFontName("package", "waiter"), CNN.getPreFontSize("package", "waiter"), CNN.getPreFontStyle("package", "waiter"), CNN.getPreFontCenter("package", "waiter"));
            }

            // Table and head count appear for dine-in unless DineInSkipTableSelect is on, or for
            // buffet with HomeBuffetJumpTablePage, and only when AppEdition is above 1. The head
            // count also needs IfNeedHostFunction.
            if ((OrderType == 1 && !CNN.boolConfig("DineInSkipTableSelect")) || (OrderType == 4 && CNN.boolConfig("HomeBuffetJumpTablePage")))
            {
                if (CNN.intConfig("AppEdition") > 1)
                {
                    Common.PrintModule.AddData(ref PrtTb, "Table: " + TableStr, CNN.getPreFontName("package", "table"), CNN.getPreFontSize("package", "table"), CNN.getPreFontStyle("package", "table"), CNN.getPreFontCenter("package", "table"));

                    if (CNN.boolConfig("IfNeedHostFunction")) Common.PrintModule.AddData(ref PrtTb, "Number of Person(s): " + iTotalCustomer, CNN.getPreFontName("package", "person"), CNN.getPreFontSize("package", "person"), CNN.getPreFontStyle("package", "person"), CNN.getPreFontCenter("package", "person"));
                }
            }

            // Set to false here and not changed afterwards, so the skip test on the price section
            // depends only on the order type and PackagePrintBuffetDish.
            bool bln_Print_BuffetDish = false;

            // The time-left note needs a buffet order with PackagePrintAddr off, and the type-4
            // English text must equal "Buffet" exactly.
            if (OrderType == 4 && !PackagePrintAddr)
            {
                if (CNN.OrdertypesEn[4] == "Buffet")
                {
                    DateTime dtnow = MainLib.GetServerDateTime();
                    TimeSpan TS = dtnow - orderTime;

                    // Elapsed time is taken from the server clock. Under two minutes since the
                    // order (Minutes 0 or 1) prints the full limit. An elapsed whole-minute count
                    // equal to the warning time prints the rest: a limit of 90 and a warning of 75
                    // give "Time Left: 15 minute(s)". Any other time prints nothing.
                    if (TS.Hours == 0 && TS.Minutes <= 1)
                    {
                        Common.PrintModule.AddData(ref PrtTb, "Time Left: " + CNN.gBuffetTimeLimit + " minute(s)", CNN.getPreFontName("package", "buffet"), CNN.getPreFontSize("package", "buffet"), CNN.getPreFontStyle("package", "buffet"), CNN.getPreFontCenter("package", "buffet"));
                    }
                    else if (TS.Hours * 60 + TS.Minutes == CNN.gBuffetWarningTime)
                    {
                        Common.PrintModule.AddData(ref PrtTb, "Time Left: " + (CNN.gBuffetTimeLimit - CNN.gBuffetWarningTime) + " minute(s)", CNN.getPreFontName("package", "buffet"), CNN.getPreFontSize("package", "buffet"), CNN.getPreFontStyle("package", "buffet"), CNN.getPreFontCenter("package", "buffet"));
                    }
                }


            }
            // Separator closing the header and customer part, before the price section.
            Common.PrintModule.AddData(ref PrtTb, CNN.Print_Line, FontName[3], 10, 0, CNN.getPreFontCenter("package", "line3"));
            
            // Short printing replaces the gblpackagerow field with rows freshly loaded for the
            // order, so this loop and any later reader of the field see the reloaded rows, not the
            // caller's list.
            if (CNN.boolConfig("IsPrintShort") && CNN.boolConfig("PrintPackageShort"))
            {
                DataTable TmpDt = new DataTable();
                gblpackagerow = new System.Collections.ArrayList();

                CNN.GetOrderDetailInfo2(OrderID, ref TmpDt);

                foreach (DataRow Dr in TmpDt.Rows)
                {
                    gblpackagerow.Add(Dr);
                }
            }

            // This pre-scan records whether any row, counted or not, is deleted.
            // PackagePrintAllDishForSomeVoid then uses it in the row filter to print every line.
            bool bln_DeletedFnd = false;

            for (int j = 0; j < gblpackagerow.Count; j++)
            {
                DataRow r2 = (DataRow)gblpackagerow[j];
                if (CNN.GetBoolean(r2["deleted"])) bln_DeletedFnd = true;
            }

            // These marker rows frame the price section and are written even when the section
            // itself is skipped.
            Common.PrintModule.AddData(ref PrtTb, "TAG:Price Start.", FontName[1], 4);

            // Prices, dish lines and totals are left out only for buffet orders when
            // PackagePrintBuffetDish is off. Every other order type always gets them.
            if (!((OrderType == 4 && bln_Print_BuffetDish) || (OrderType == 4 && !CNN.boolConfig("PackagePrintBuffetDish"))))
            {
                double SumQnty = 0;

                int engfont = CNN.intConfig("EnglishFontSizeInPackage");
                // Characters per dish line, computed as the printable width divided by the English
                // font size. For example, 576 divided by 12 gives 48. MenuPrintSet receives this
                // value to lay out quantity, name and price.
                int linelength = Convert.ToInt32(CNN.PrintChrPix / engfont);

                int engfont12 = Convert.ToInt32(CNN.PrintChrPix / 12);
                int PrintDishIndex = Convert.ToInt32(CNN.PrintChrPix / 12);

                // bln_NewOrder is raised by an already finished row and bln_Order by an unfinished
                // one. bln_AdditionLine makes sure the "Addition" separator is printed at most
                // once.
                bool bln_NewOrder = false;
                bool bln_Order = false;
                bool bln_AdditionLine = false;

                for (int i = 0; i < gblpackagerow.Count; i++)
                {
                    string Tag_3Sub_Category = string.Empty;

                    DataRow r = (DataRow)gblpackagerow[i];
                    string DishID = r["DishID"].ToString();

                    // Dishes marked as not printing on packages are skipped completely: no line,
                    // no quantity toward the total, and no spacing row.
                    if (CNN.getDishNotPackPrt(DishID))
                    {
                        continue;
                    }

                    // Deleted rows whose issendall value is above 2 are skipped in the same way.
                    if (CNN.GetBoolean(r["deleted"]) && Convert.ToInt32(r["issendall"]) > 2)
                    {
                        continue;
                    }

                    // Finished rows were printed before. When deleted, they get a voided banner if
                    // the PrintVoidInformationToPackage preference is on. Otherwise they may get a
                    // reprint banner. Either banner is added above each such row, not once per
                    // slip.
                    if (CNN.GetBoolean(r["finished"]))
                    {
                        
                            if (CNN.GetBoolean(r["deleted"]) && CNN.GetBoolean(CNN.getPreContent("PrintVoidInformationToPackage")))
                            {
                                if (Convert.ToInt32(lan)>0)
                                {
                                    Common.PrintModule.AddData(ref PrtTb, "---- " + "Voided" + " " + CNN.VoidedDishTagPrintCnText+ " ----", CNN.getPreFontName("package", "voidedcn"), CNN.getPreFontSize("package", "voidedcn"), CNN.getPreFontStyle("package", "voidedcn"), CNN.getPreFontCenter("package", "voidedcn"), CNN.boolConfig("NeedPrintColor"));
                                }
                                else
                                {
                                    Common.PrintModule.AddData(ref PrtTb, "---- " + "Voided" + " ----", CNN.getPreFontName("package", "voideden"), CNN.getPreFontSize("package", "voideden"), CNN.getPreFontStyle("package", "voideden"), CNN.getPreFontCenter("package", "voideden"), CNN.boolConfig("NeedPrintColor"));
                                }
                            }
                            else
                            {
                                // The reprint banner is suppressed only when OnlyNewMenuInRePrint
                                // and TempOnlyNewMenuInReprint are both set. Any lan other than
                                // "0" uses the bilingual text.
                                if (CNN.GetBoolean(CNN.getPreContent("PrintTagForReprint")) && (!CNN.boolConfig("OnlyNewMenuInRePrint") || !CNN.TempOnlyNewMenuInReprint))
                                {
                                    if (Convert.ToInt32(lan ) > 0)
                                    {
                                        
                                        // With AppEdition "3", non-English layouts get no reprint
                                        // banner.
                                        if (CNN.config("AppEdition") == "3")
                                        {

                                        }
                                        else
                                        {
                                        Common.PrintModule.AddData(ref PrtTb, "--- Reprinting 重打 ---", CNN.getPreFontName("package", "reprintcn"), CNN.getPreFontSize("package", "reprintcn"), CNN.getPreFontStyle("package", "reprintcn"), CNN.getPreFontCenter("package", "reprintcn"));
 
                                        }
                                    }
                                    else
                                    {
                                        Common.PrintModule.AddData(ref PrtTb, "------ Reprinting ------", CNN.getPreFontName("package", "reprinten"), CNN.getPreFontSize("package", "reprinten"), CNN.getPreFontStyle("package", "reprinten"), CNN.getPreFontCenter("package", "reprinten"));
                                    }
                                }

                            }
                         
                        bln_NewOrder = true;
                    }
                    else
                    {
                        // Unfinished deleted rows get the same voided banner under the same
                        // preference, and every unfinished row raises bln_Order.
                        if (CNN.GetBoolean(r["deleted"]) && CNN.GetBoolean(CNN.getPreContent("PrintVoidInformationToPackage")))
                        {
                            if (Convert.ToInt32(lan) > 0)
                            {
                                Common.PrintModule.AddData(ref PrtTb, "---- " + "Voided" + " " + CNN.VoidedDishTagPrintCnText + " ----", CNN.getPreFontName("package", "voidedcn"), CNN.getPreFontSize("package", "voidedcn"), CNN.getPreFontStyle("package", "voidedcn"), CNN.getPreFontCenter("package", "voidedcn"), CNN.boolConfig("NeedPrintColor"));
                            }
                            else
                            {
                                Common.PrintModule.AddData(ref PrtTb, "---- " + "Voided" + " ----", CNN.getPreFontName("package", "voideden"), CNN.getPreFontSize("package", "voideden"), CNN.getPreFontStyle("package", "voideden"), CNN.getPreFontCenter("package", "voideden"), CNN.boolConfig("NeedPrintColor"));
                            }
                        }
                        bln_Order = true;
                    }
                   
                    // The test runs after the flags for this row are set, so the separator appears
                    // above the first row at which both kinds have been seen. For example,
                    // finished, finished, new puts it just above the new row; new, finished puts
                    // it above the finished one.
                    if (bln_NewOrder && bln_Order != false && !bln_AdditionLine && CNN.boolConfig("SplitLinePackageAddMenu"))
                    {
                        bln_NewOrder = false;
                        bln_AdditionLine = true;
                        if (Convert.ToInt32(lan) > 0)
                        {
                            Common.PrintModule.AddData(ref PrtTb, "------ " + "Addition" + " " + CNN.AdditionDishTagPrintCnText + " ------", CNN.getPreFontName("package", "line3"), CNN.getPreFontSize("package", "line3"), CNN.getPreFontStyle("package", "line3"), CNN.getPreFontCenter("package", "line3"));
                        }
                        else
                        {
                            Common.PrintModule.AddData(ref PrtTb, "------------" + "Addition" + "--------------", CNN.getPreFontName("package", "line3"), CNN.getPreFontSize("package", "line3"), CNN.getPreFontStyle("package", "line3"), CNN.getPreFontCenter("package", "line3"));
                        }
                    }
                   
                    
                    // Unfinished rows always print. A finished row prints when it is not deleted
                    // and the only-new reprint mode is off, when the order is split by amount,
                    // when PackagePrintAllDishForSomeVoid is on and any row is deleted, or when it
                    // is deleted and void information is enabled.
                    if ((CNN.GetBoolean(r["deleted"]) && CNN.GetBoolean(CNN.getPreContent("PrintVoidInformationToPackage"))) || (!CNN.GetBoolean(r["finished"]) || ((splittype == "1") && CNN.GetBoolean(r["finished"])) || !(CNN.GetBoolean(r["deleted"]) || (CNN.boolConfig("OnlyNewMenuInRePrint") && CNN.TempOnlyNewMenuInReprint)) || ((CNN.boolConfig("PackagePrintAllDishForSomeVoid") && bln_DeletedFnd))))
                    {
                        
                        int indexs = Convert.ToInt32(r["indexs"]);
                        double Quantity = Convert.ToDouble(r["quantity"]);
                        // The quantity total covers every printed row, voided ones included.
                        SumQnty = SumQnty + Quantity;

                        double price = Convert.ToDouble(r["dishprice"]);

                        // The employee-dish column is read only when EnableEmployeeDish is on.
                        // Otherwise empdish stays false.
                        bool freedish = CNN.GetBoolean(r["freedish"]);
                        bool empdish = false;
                        if (CNN.boolConfig("EnableEmployeeDish")) empdish = CNN.GetBoolean(r["empdish"]);
                        double fee = Convert.ToDouble(r["fee"]);
                        bool iscolor = CNN.GetBoolean(r["iscolor"]);

                        Category_Str = CNN.get_DishDesc(DishID);

                        double dishdiscount = 0;

                        // Any failure reading or converting the discount column falls back to 0,
                        // so the discount line is simply not printed.
                        if (CNN.boolConfig("PackageCkeckPrintDishDiscount"))
                        {
                            try
                            {
                                dishdiscount = Convert.ToDouble(r["discount"]);
                            }
                            catch
                            {
                                dishdiscount = 0;
                            }
                        }

                        string dishnameen = "", dishnamecn = "", dishname3cn="";

                        CNN.get_DishName(DishID, ref dishnamecn, ref dishnameen, ref dishname3cn);

                        // The split-bag marker row prints its name and nothing else: no quantity,
                        // price, discount or options. SplitTagPrintCnEn joins both names, removes
                        // the " ****** " sequence, and enlarges the font by 2.
                        if (DishID == CNN.splitbagid)
                        {
                            string splitname = dishnameen;
                            int splitsize = CNN.getPreFontSize("package", "dishen1");

                            if (CNN.boolConfig("SplitTagPrintCnEn"))
                            {
                                splitname = (dishnamecn.Trim() + dishnameen.Trim()).Replace(" ****** ", "");
                                splitsize += 2;
                            }

                            Common.PrintModule.AddData(ref PrtTb, splitname, CNN.getPreFontName("package", "dishen1"), splitsize, CNN.getPreFontStyle("package", "dishen1"), CNN.getPreFontCenter("package", "dishen1"));
                        }
                        else
                        {

                            // Each name is passed by reference, so ishot may rewrite it before the
                            // prefixes and trimming below.
                            CNN.ishot(ref dishnameen);

                            CNN.ishot(ref dishnamecn);
                            CNN.ishot(ref dishname3cn);

                            dishnamecn = dishnamecn.Trim();

                            // Sub-items get GlobalConstants.preStringOfSubItem on all three names.
                            // Subitem is passed to the option printers as a bool.
                            if (CNN.isSubItem(DishID))
                            {
                                dishnameen = GlobalConstants.preStringOfSubItem + dishnameen;
                                dishnamecn = GlobalConstants.preStringOfSubItem + dishnamecn;
                                dishname3cn = GlobalConstants.preStringOfSubItem + dishname3cn;

                                Subitem = "1";
                            }
                            else
                            {
                                Subitem = "";
                            }

                            // When the second-to-last character is ":", the last two characters
                            // are removed. For example, "Combo:1" becomes "Combo". Names of two
                            // characters or fewer are left alone.
                            if (dishnamecn.Length > 2)
                            {
                                if (dishnamecn.Substring(dishnamecn.Length - 2, 1) == ":") dishnamecn = dishnamecn.Substring(0, dishnamecn.Length - 2);
                            }

                            if (dishnameen.Length > 2)
                            {
                                if (dishnameen.Substring(dishnameen.Length - 2, 1) == ":") dishnameen = dishnameen.Substring(0, dishnameen.Length - 2);
                            }

                            if (dishname3cn.Length > 2)
                            {
                                if (dishname3cn.Substring(dishname3cn.Length - 2, 1) == ":") dishname3cn = dishname3cn.Substring(0, dishname3cn.Length - 2);
                            }

                            // Jump sub-items receive the same prefix and flag after the colon
                            // trim. A dish that also passed isSubItem gets the prefix a second
                            // time.
                            if (CNN.isJumpSubItem(DishID))
                            {
                                dishnameen = GlobalConstants.preStringOfSubItem + dishnameen;
                                dishnamecn = GlobalConstants.preStringOfSubItem + dishnamecn;
                                dishname3cn = GlobalConstants.preStringOfSubItem + dishname3cn;

                                Subitem = "1";
                            }


                            string quantityen = "";
                            // Option rows for this order line come from psdb, matched on order id
                            // and the line's indexs value and sorted by addid.
                            DataRow[] addrows = psdb.Select("oid=" + OrderID + " and DishIDindex=" + indexs, "addid");
                            // A split child with no option rows of its own uses the root order's
                            // rows for the same line index.
                            if (splittype == "1" && addrows.Length == 0 && OrderID != Convert.ToInt32(splitfrom))
                            {
                                addrows = psdb.Select("oid=" + splitfrom + " and DishIDindex=" + indexs, "addid");
                            }

                            // Sum of the option fees, each subfee times its item count. For
                            // example, two options of 0.75 each give 1.50.
                            double xzjia = 0;
                            foreach (DataRow dr in addrows)
                            {
                                double item_subfee = Convert.ToDouble(dr["subfee"]);
                                int item_itemquantity = Convert.ToInt32(dr["item"]);
                                xzjia += item_subfee * item_itemquantity;
                            }

                            double price2;

                            // Deleted lines show 0. Otherwise the amount is price × quantity +
                            // fee, minus the option sum when that is positive. For example, 8.50 ×
                            // 2 + 1 − 1.50 = 16.50.
                            if (CNN.GetBoolean(r["deleted"]))
                            {
                                price2 = 0.0;
                            }
                            else
                            {
                                price2 = price * Quantity + fee;

                                if (xzjia > 0)
                                {
                                    price2 = price * Quantity + fee - xzjia;
                                }
                            }

                            // The quantity column is three spaces for a single dish unless
                            // Print1xFor1Dish is on, and it is also blank for scale items.
                            // Otherwise it holds the formatted quantity followed by AfterNumber
                            // and a space.
                            quantityen = ((Quantity == 1 && !CNN.boolConfig("Print1xFor1Dish")) || CNN.IsScaleItem(Category_Str)) ? "   " : Common.Globals.rdstr(Quantity.ToString(), 5).Trim() + AfterNumber + " ";

                            // FREE comes first. For split-by-amount orders the amount is shown
                            // over the group size, as in "16.50/3". Later steps can overwrite
                            // this: EMP, blank for delivery under PackageNoDetailFee, blank for
                            // "0.00" under NoPrintZeroPrice, and then the void tag.
                            string price2_str = freedish ? "FREE" : splittype == "1" ? Common.Globals.rdm(price2) + "/" + splitcount.ToString().Trim() : Common.Globals.rdm(price2);

                            if (empdish) price2_str = " (EMP)";

                            if (CNN.GetBoolean(CNN.getPreContent("PackageNoDetailFee")) && OrderType == 0) price2_str = "";

                            if (CNN.boolConfig("NoPrintZeroPrice") && price2_str.Trim() == "0.00") price2_str = "";

                            // The Chinese void tag is used only for lan "1". Every other language,
                            // "3" included, gets "(VOID)".
                            if (CNN.GetBoolean(r["deleted"]))
                            {
                                price2_str = lan == "1" ? "(" + CNN.VoidedDishTagPrintCnText + ")" : "(VOID)";
                            }

                            // With QuantityPrintAfterPrice, the quantity column is emptied and
                            // quantities above 1 go after the price. For example, a voided line of
                            // 2 prints "(VOID)(x2)".
                            if (CNN.boolConfig("QuantityPrintAfterPrice"))
                            {
                                if (Quantity > 1) price2_str = price2_str + "(x" + Common.Globals.rdstr(Quantity.ToString(), 5).Trim() + ")";
                                quantityen = "";
                            }

                            if (lan == "0")
                            {
                                // English layout: the dish line, then a right-aligned discount,
                                // then a scale-price line when the dish has a scale description,
                                // then options.
                                MenuPrintSet(quantityen, GlobalFunctions.RemoveComma(dishnameen), price2_str, e.Graphics, linelength, ref PrtTb, CNN.getPreFontName("package", "dishen1"), CNN.getPreFontSize("package", "dishen1"), CNN.getPreFontStyle("package", "dishen1"), CNN.getPreFontCenter("package", "dishen1"), iscolor);


                                // Discounts of 0.009 or less are treated as zero. The amount is
                                // formatted with the "-0.00" pattern so it reads as a deduction.
                                if (dishdiscount > 0.009 && CNN.boolConfig("PackageCkeckPrintDishDiscount"))
                                {
                                    PrintAtRight("(Discount:" + Common.Globals.StringFormat(dishdiscount, "-0.00") + ")", e.Graphics, ref PrtTb, CNN.getPreFontName("package", "specialen1"), CNN.getPreFontSize("package", "specialen1"), CNN.getPreFontStyle("package", "specialen1"), "right", iscolor);

                                }

                                // Category_Str comes from get_DishDesc. A non-empty value makes
                                // SetScalePrintString build an extra line from it, the quantity
                                // and the unit price.
                                if (Category_Str != "")
                                {
                                    StrOut = CNN.SetScalePrintString(Category_Str, Quantity, price);
                                    Common.PrintModule.AddData(ref PrtTb, StrOut, CNN.getPreFontName("package", "specialen1"), CNN.getPreFontSize("package", "specialen1"), CNN.getPreFontStyle("package", "specialen1"), CNN.getPreFontCenter("package", "specialen1"));
                                }

                                // Options print with per-quantity pricing through
                                // SpMenuPrintSetPrice when more than one unit is ordered, and
                                // through SpMenuPrintSet otherwise. The integer argument matches
                                // the language: 0 English, 1 Chinese, 3 third language.
                                if (!(CNN.boolConfig("NotPrintSpecialInPackage")))
                                {
                                    if (Quantity > 1)
                                    {
                                        SpMenuPrintSetPrice(addrows, e.Graphics, 0, Subitem == "1", ref PrtTb, CNN.getPreFontName("package", "specialen1"), CNN.getPreFontSize("package", "specialen1"), CNN.getPreFontStyle("package", "specialen1"), CNN.getPreFontCenter("package", "specialen1"), CNN.boolConfig("NeedPrintColor"), splittype, splitcount, Quantity);
                                    }
                                    else
                                    {
                                        SpMenuPrintSet(addrows, e.Graphics, 0, Subitem == "1", ref PrtTb, CNN.getPreFontName("package", "specialen1"), CNN.getPreFontSize("package", "specialen1"), CNN.getPreFontStyle("package", "specialen1"), CNN.getPreFontCenter("package", "specialen1"), CNN.boolConfig("NeedPrintColor"), splittype, splitcount);
                                    }
                                }
                            }
                            else if (lan == "1")
                            {
                                // Chinese layout: the same sequence as English, using the Chinese
                                // name and the dishcn1 and specialcn1 font settings.
                                MenuPrintSet(quantityen, GlobalFunctions.RemoveComma(dishnamecn), price2_str, e.Graphics, linelength, ref PrtTb, CNN.getPreFontName("package", "dishec1"), CNN.getPreFontSize("package", "dishcn1"), CNN.getPreFontStyle("package", "dishcn1"), CNN.getPreFontCenter("package", "dishcn1"), iscolor);


                                if (dishdiscount > 0.009 && CNN.boolConfig("PackageCkeckPrintDishDiscount"))
                                {
                                    PrintAtRight("(Discount:" + Common.Globals.StringFormat(dishdiscount, "-0.00") + ")", e.Graphics, ref PrtTb, CNN.getPreFontName("package", "specialen1"), CNN.getPreFontSize("package", "specialen1"), CNN.getPreFontStyle("package", "specialen1"), "right", iscolor);

                                }

                                if (Category_Str != "")
                                {
                                    StrOut = CNN.SetScalePrintString(Category_Str, Quantity, price);

                                    Common.PrintModule.AddData(ref PrtTb, StrOut, CNN.getPreFontName("package", "specialcn1"), CNN.getPreFontSize("package", "specialcn1"), CNN.getPreFontStyle("package", "specialcn1"), CNN.getPreFontCenter("package", "specialcn1"));
                                }

                                if (!(CNN.boolConfig("NotPrintSpecialInPackage")))
                                {
                                    if (Quantity > 1)
                                    {
                                        SpMenuPrintSetPrice(addrows, e.Graphics, 1, Subitem == "1", ref PrtTb, CNN.getPreFontName("package", "specialcn1"), CNN.getPreFontSize("package", "specialcn1"), CNN.getPreFontStyle("package", "specialcn1"), CNN.getPreFontCenter("package", "specialcn1"), CNN.boolConfig("NeedPrintColor"), splittype, splitcount, Quantity);
                                    }
                                    else
                                    {
                                        SpMenuPrintSet(addrows, e.Graphics, 1, Subitem == "1", ref PrtTb, CNN.getPreFontName("package", "specialcn1"), CNN.getPreFontSize("package", "specialcn1"), CNN.getPreFontStyle("package", "specialcn1"), CNN.getPreFontCenter("package", "specialcn1"), CNN.boolConfig("NeedPrintColor"), splittype, splitcount);
                                    }
                                }
                            }
                            else if (lan == "3")
                            {
                                // Third-language layout: the third-language name with the Chinese
                                // font settings, and option printing called with language 3.
                                MenuPrintSet(quantityen, GlobalFunctions.RemoveComma(dishname3cn), price2_str, e.Graphics, linelength, ref PrtTb, CNN.getPreFontName("package", "dishec1"), CNN.getPreFontSize("package", "dishcn1"), CNN.getPreFontStyle("package", "dishcn1"), CNN.getPreFontCenter("package", "dishcn1"), iscolor);

                                if (dishdiscount > 0.009 && CNN.boolConfig("PackageCkeckPrintDishDiscount"))
                                {
                                    PrintAtRight("(Discount:" + Common.Globals.StringFormat(dishdiscount, "-0.00") + ")", e.Graphics, ref PrtTb, CNN.getPreFontName("package", "specialen1"), CNN.getPreFontSize("package", "specialen1"), CNN.getPreFontStyle("package", "specialen1"), "right", iscolor);

                                }

                                if (Category_Str != "")
                                {
                                    StrOut = CNN.SetScalePrintString(Category_Str, Quantity, price);

                                    Common.PrintModule.AddData(ref PrtTb, StrOut, CNN.getPreFontName("package", "specialcn1"), CNN.getPreFontSize("package", "specialcn1"), CNN.getPreFontStyle("package", "specialcn1"), CNN.getPreFontCenter("package", "specialcn1"));
                                }

                                if (!(CNN.boolConfig("NotPrintSpecialInPackage")))
                                {
                                    if (Quantity > 1)
                                    {
                                        SpMenuPrintSetPrice(addrows, e.Graphics, 3, Subitem == "1", ref PrtTb, CNN.getPreFontName("package", "specialcn1"), CNN.getPreFontSize("package", "specialcn1"), CNN.getPreFontStyle("package", "specialen1"), CNN.getPreFontCenter("package", "specialcn1"), CNN.boolConfig("NeedPrintColor"), splittype, splitcount, Quantity);
                                    }
                                    else
                                    {
                                        SpMenuPrintSet(addrows, e.Graphics, 3, Subitem == "1", ref PrtTb, CNN.getPreFontName("package", "specialcn1"), CNN.getPreFontSize("package", "specialcn1"), CNN.getPreFontStyle("package", "specialcn1"), CNN.getPreFontCenter("package", "specialcn1"), CNN.boolConfig("NeedPrintColor"), splittype, splitcount);
                                    }
                                }
                            }
                            else if (lan == "2")
                            {
                                // Bilingual layout: LangSeqPrint 1 prints the Chinese line with
                                // the price first. Otherwise the English line with the price comes
                                // first. The second name follows after the discount and scale
                                // lines, with no price.
                                if (CNN.intConfig("LangSeqPrint") == 1)
                                {
                                    if (CNN.GetBoolean(r["deleted"]))
                                    {
                                        // The void tag is set again for each language line,
                                        // replacing the "(VOID)" chosen above with the Chinese tag
                                        // on the Chinese line.
                                        price2_str = "(" + CNN.VoidedDishTagPrintCnText + ")";
                                    }

                                    MenuPrintSet(quantityen, GlobalFunctions.RemoveComma(dishnamecn), price2_str, e.Graphics, linelength, ref PrtTb, CNN.getPreFontName("package", "dishec1"), CNN.getPreFontSize("package", "dishcn1"), CNN.getPreFontStyle("package", "dishcn1"), CNN.getPreFontCenter("package", "dishcn1"), iscolor);

                                    if (!(CNN.boolConfig("NotPrintSpecialInPackage")))
                                    {
                                        if (Quantity > 1)
                                        {
                                            SpMenuPrintSetPrice(addrows, e.Graphics, 1, Subitem == "1", ref PrtTb, CNN.getPreFontName("package", "specialcn1"), CNN.getPreFontSize("package", "specialcn1"), CNN.getPreFontStyle("package", "specialcn1"), CNN.getPreFontCenter("package", "specialcn1"), CNN.boolConfig("NeedPrintColor"), splittype, splitcount, Quantity);
                                        }
                                        else
                                        {
                                            SpMenuPrintSet(addrows, e.Graphics, 1, Subitem == "1", ref PrtTb, CNN.getPreFontName("package", "specialcn1"), CNN.getPreFontSize("package", "specialcn1"), CNN.getPreFontStyle("package", "specialcn1"), CNN.getPreFontCenter("package", "specialcn1"), CNN.boolConfig("NeedPrintColor"), splittype, splitcount);
                                        }
                                    }
                                }
                                else
                                {
                                    if (CNN.GetBoolean(r["deleted"]))
                                    {
                                        price2_str = "(VOID)";
                                    }

                                    MenuPrintSet(quantityen, GlobalFunctions.RemoveComma(dishnameen), price2_str, e.Graphics, linelength, ref PrtTb, CNN.getPreFontName("package", "dishen1"), CNN.getPreFontSize("package", "dishen1"), CNN.getPreFontStyle("package", "dishen1"), CNN.getPreFontCenter("package", "dishen1"), iscolor);


                                    if (!(CNN.boolConfig("NotPrintSpecialInPackage")))
                                    {
                                        if (Quantity > 1)
                                        {
                                            SpMenuPrintSetPrice(addrows, e.Graphics, 0, Subitem == "1", ref PrtTb, CNN.getPreFontName("package", "specialen1"), CNN.getPreFontSize("package", "specialen1"), CNN.getPreFontStyle("package", "specialen1"), CNN.getPreFontCenter("package", "specialen1"), CNN.boolConfig("NeedPrintColor"), splittype, splitcount, Quantity);
                                        }
                                        else
                                        {
                                            SpMenuPrintSet(addrows, e.Graphics, 0, Subitem == "1", ref PrtTb, CNN.getPreFontName("package", "specialen1"), CNN.getPreFontSize("package", "specialen1"), CNN.getPreFontStyle("package", "specialen1"), CNN.getPreFontCenter("package", "specialen1"), CNN.boolConfig("NeedPrintColor"), splittype, splitcount);
                                        }
                                    }
                                }

                                if (dishdiscount > 0.009 && CNN.boolConfig("PackageCkeckPrintDishDiscount"))
                                {
                                    PrintAtRight("(Discount:" + Common.Globals.StringFormat(dishdiscount, "-0.00") + ")", e.Graphics, ref PrtTb, CNN.getPreFontName("package", "specialen1"), CNN.getPreFontSize("package", "specialen1"), CNN.getPreFontStyle("package", "specialen1"), "right", iscolor);
                                }


                                if (Category_Str != "")
                                {
                                    StrOut = CNN.SetScalePrintString(Category_Str, Quantity, price);

                                    Common.PrintModule.AddData(ref PrtTb, StrOut, CNN.getPreFontName("package", "specialen1"), CNN.getPreFontSize("package", "specialen1"), CNN.getPreFontStyle("package", "specialen1"), CNN.getPreFontCenter("package", "specialen1"));
                                }

                                // Cleared so the second-language line carries no price. It then
                                // holds only a void tag when the row is deleted.
                                price2_str = "";

                                if (CNN.intConfig("LangSeqPrint") == 1)
                                {
                                    if (CNN.GetBoolean(r["deleted"]))
                                    {
                                        price2_str = "(VOID)";
                                    }

                                    MenuPrintSet(quantityen, GlobalFunctions.RemoveComma(dishnameen), price2_str, e.Graphics, linelength, ref PrtTb, CNN.getPreFontName("package", "dishen1"), CNN.getPreFontSize("package", "dishen1"), CNN.getPreFontStyle("package", "dishen1"), CNN.getPreFontCenter("package", "dishen1"), iscolor);
                                    if (!(CNN.boolConfig("NotPrintSpecialInPackage"))) SpMenuPrintSetNoPrice(addrows, e.Graphics, 0, Subitem == "1", ref PrtTb, CNN.getPreFontName("package", "specialen1"), CNN.getPreFontSize("package", "specialen1"), CNN.getPreFontStyle("package", "specialcn1"), CNN.getPreFontCenter("package", "specialen1"), CNN.boolConfig("NeedPrintColor"), splittype, splitcount);
                                }
                                else
                                {
                                    if (CNN.GetBoolean(r["deleted"]))
                                    {
                                        price2_str = "(" + CNN.VoidedDishTagPrintCnText + ")";
                                    }
                                    MenuPrintSet(quantityen, GlobalFunctions.RemoveComma(dishnamecn), price2_str, e.Graphics, linelength, ref PrtTb, CNN.getPreFontName("package", "dishec1"), CNN.getPreFontSize("package", "dishcn1"), CNN.getPreFontStyle("package", "dishcn1"), CNN.getPreFontCenter("package", "dishcn1"), iscolor);

                                    if (!(CNN.boolConfig("NotPrintSpecialInPackage"))) SpMenuPrintSetNoPrice(addrows, e.Graphics, 1, Subitem == "1", ref PrtTb, CNN.getPreFontName("package", "specialcn1"), CNN.getPreFontSize("package", "specialcn1"), CNN.getPreFontStyle("package", "specialcn1"), CNN.getPreFontCenter("package", "specialcn1"), CNN.boolConfig("NeedPrintColor"), splittype, splitcount);
                                }
                            }
                        }
                    }

                    // PackageDishBlank adds a spacing row of that height after each processed dish
                    // except the last row. Rows skipped by continue get none.
                    int itemblank = CNN.intConfig("PackageDishBlank");

                    if ((i < (gblpackagerow.Count - 1)) && (itemblank > 0))
                    {
                        Common.PrintModule.AddData(ref PrtTb, " ", FontName[1], itemblank);
                    }
                }


                // On OS version 10, an extra spaced row is added before the separator above the
                // totals.
                if (CNN.getOSVersion() == 10)
                    Common.PrintModule.AddData(ref PrtTb, "     ", FontName[3], 10, 0, CNN.getPreFontCenter("package", "line4"));

                Common.PrintModule.AddData(ref PrtTb, CNN.Print_Line, FontName[3], 10, 0, CNN.getPreFontCenter("package", "line4"));

                // Total # shows the sum of printed quantities, formatted by rdint, when the
                // PrintTotalNo preference is on.
                string SumQntyStr = Common.Globals.rdint(SumQnty);
                if (CNN.GetBoolean(CNN.getPreContent("PrintTotalNo")))
                {
                    TotalPrintSet("Total #", SumQntyStr, e.Graphics, ref PrtTb, CNN.getPreFontName("package", "PrintTotalNo"), CNN.getPreFontSize("package", "PrintTotalNo"), CNN.getPreFontStyle("package", "PrintTotalNo"), CNN.getPreFontCenter("package", "PrintTotalNo"));

                }
                // Sub Total comes from the order's total field, not from the dish amounts printed
                // above.
                SumQntyStr = Common.Globals.rdm(total);
                SumQntyStr = SumQntyStr.Trim();

                TotalPrintSet("Sub Total", SumQntyStr, e.Graphics, ref PrtTb, CNN.getPreFontName("package", "SubTotal"), CNN.getPreFontSize("package", "SubTotal"), CNN.getPreFontStyle("package", "SubTotal"), CNN.getPreFontCenter("package", "SubTotal"));

                // The delivery charge prints for delivery orders, or for any order with
                // AllOrderTypeCanAddDcharge, when it is positive and the DeliveryCostPrint
                // preference is on.
                if ((CNN.boolConfig("AllOrderTypeCanAddDcharge") || OrderType == 0) && dcharge > 0 && CNN.GetBoolean(CNN.getPreContent("DeliveryCostPrint")))
                {
                    if (dcharge > 0)
                    {
                        SumQntyStr = Common.Globals.rdm(dcharge);

                        string Dfe = "Delivery Charge";
                        // The label is the English text of the "Delivery Fee" language row when
                        // that differs from "Delivery Fee". Otherwise "Delivery Charge" is used.
                        DataRow dcRow = CNN.DtLang.Rows.Find("Delivery Fee");

                        if (dcRow != null)
                        {
                            if (dcRow["EnTxt"].ToString() != "Delivery Fee") Dfe = dcRow["EnTxt"].ToString();
                        }

                        TotalPrintSet(Dfe, SumQntyStr, e.Graphics, ref PrtTb, CNN.getPreFontName("package", "dCharge"), CNN.getPreFontSize("package", "dCharge"), CNN.getPreFontStyle("package", "dCharge"), CNN.getPreFontCenter("package", "dCharge"));

                    }
                }

                // A tax of exactly zero prints no tax line.
                if (taxtotal != 0)
                {
                    SumQntyStr = Common.Globals.rdm(taxtotal);

                    if (CNN.boolConfig("CanadaTax"))
                    {
                        // Canadian tax is split in the GstTax to PstTax ratio. For example, 1.20
                        // with rates 5 and 7 gives 0.50 GST and 0.70 PST. Each part is rounded
                        // separately, so the two can differ from the total by a cent.
                        SumQntyStr = Common.Globals.rdm(taxtotal * CNN.GstTax / (CNN.GstTax + CNN.PstTax));
                        TotalPrintSet("GST TAX", SumQntyStr, e.Graphics, ref PrtTb, CNN.getPreFontName("package", "GSTTAX"), CNN.getPreFontSize("package", "GSTTAX"), CNN.getPreFontStyle("package", "GSTTAX"), CNN.getPreFontCenter("package", "GSTTAX"));


                        SumQntyStr = Common.Globals.rdm(taxtotal * CNN.PstTax / (CNN.GstTax + CNN.PstTax));
                        TotalPrintSet("PST TAX", SumQntyStr, e.Graphics, ref PrtTb, CNN.getPreFontName("package", "PSTTAX"), CNN.getPreFontSize("package", "PSTTAX"), CNN.getPreFontStyle("package", "PSTTAX"), CNN.getPreFontCenter("package", "PSTTAX"));

                    }
                    else
                    {
                        string Tax_Str = "TAX";

                        if (CNN.boolConfig("IsPrintTaxPcent"))
                        {
                            // When OnlyTAX returns 1111, the shown rate is derived from the
                            // amounts: tax 0.80 on a total of 10 gives "TAX(8.000%)". Otherwise
                            // OnlyTAX × 100 is shown, rounded to three decimals.
                            double TxVal = CNN.OnlyTAX() == 1111 ? System.Math.Round(taxtotal / total * 100, 3) : System.Math.Round(CNN.OnlyTAX() * 100, 3);
                            Tax_Str = "TAX" + "(" + Common.Globals.StringFormat(TxVal, "0.000") + "%)";
                        }

                        TotalPrintSet(Tax_Str, SumQntyStr, e.Graphics, ref PrtTb, CNN.getPreFontName("package", "TAX"), CNN.getPreFontSize("package", "TAX"), CNN.getPreFontStyle("package", "TAX"), CNN.getPreFontCenter("package", "TAX"));

                    }
                }

                // The discount is printed as a negative amount.
                if (Discount != 0)
                {
                    SumQntyStr = Common.Globals.rdm(-Discount);
                    TotalPrintSet("Discount", SumQntyStr, e.Graphics, ref PrtTb, CNN.getPreFontName("package", "Discount"), CNN.getPreFontSize("package", "Discount"), CNN.getPreFontStyle("package", "Discount"), CNN.getPreFontCenter("package", "Discount"));

                }

                // Tip = round((total + dcharge) × tipRate, 2). For example, (40 + 5) × 0.15 =
                // 6.75. It is computed whether or not the tip line prints, and it feeds the grand
                // total.
                Response = System.Math.Round((total + dcharge) * tipRate, 2);
                // Amounts paid at or below 0.001 count as unpaid in the tip rules below.
                double orderpaidamt = CNN.getOrderPaidAmount(OrderID);

                // With a positive rate, the tip line prints when the order is unpaid and
                // UnpaidPackageCheckNotPrinrTip is off, or for pick-up with
                // PickUpPackageChecktPrinrTip, or for dine-in with DineInPackageChecktPrinrTip. A
                // paid order shows it only through those two exceptions.
                if (tipRate > 0 && !((CNN.boolConfig("UnpaidPackageCheckNotPrinrTip") || orderpaidamt >= 0.001) && !(CNN.boolConfig("PickUpPackageChecktPrinrTip") && OrderType == 3) && !(CNN.boolConfig("DineInPackageChecktPrinrTip") && OrderType == 1)))
                {
                    SumQntyStr = Common.Globals.rdm(Response);
                    TotalPrintSet(CNN.config("TextForTip"), SumQntyStr, e.Graphics, ref PrtTb, CNN.getPreFontName("package", "Tip"), CNN.getPreFontSize("package", "Tip"), CNN.getPreFontStyle("package", "Tip"), CNN.getPreFontCenter("package", "Tip"));
                }

                // The other charge prints only when it is positive and OtherChargeText is set. The
                // label is OtherChargeText followed by otherpcent.
                if (OtherCharge > 0 && CNN.config("OtherChargeText").Length > 0)
                {
                    SumQntyStr = Common.Globals.rdm(OtherCharge);

                    string otherpcent = "";

                    if (CNN.config("OtherChargeFixedValue") == "0")
                    {
                        double tmp = CNN.doubConfig("OtherChargeValue");

                        if (tmp < 1)
                        {
                        }
                    }

                    TotalPrintSet(CNN.config("OtherChargeText") + otherpcent, SumQntyStr, e.Graphics, ref PrtTb, CNN.getPreFontName("package", "Tip"), CNN.getPreFontSize("package", "Tip"), CNN.getPreFontStyle("package", "Tip"), CNN.getPreFontCenter("package", "Tip"));
                }
                else
                {
                    // Resetting the field drops the charge from the grand total and the tip guide.
                    // Because it is an instance field, the zero stays after this page.
                    OtherCharge = 0;
                }


                // The coupon appears as a negative amount when CouponVersion is above 0. Otherwise
                // couponAmount is zeroed in the field, just like OtherCharge.
                if (CNN.intConfig("CouponVersion") > 0 && couponAmount > 0)
                {
                    SumQntyStr = Common.Globals.rdm(-couponAmount);
                  
                    TotalPrintSet("Coupon:", SumQntyStr, e.Graphics, ref PrtTb, CNN.getPreFontName("package", "Tip"), CNN.getPreFontSize("package", "Tip"), CNN.getPreFontStyle("package", "Tip"), CNN.getPreFontCenter("package", "Tip"));
                }
                else
                {
                    couponAmount = 0;
                }


                
                // Grand total = total + tax + delivery − discount − coupon + tip + other. For
                // example, 40 + 3.20 + 5 − 2 − 0 + 6.75 + 0 = 52.95.
                SumQntyStr = Common.Globals.rdm(total + taxtotal + dcharge - Discount -   couponAmount + Response + OtherCharge);

                // For an unpaid order under UnpaidPackageCheckNotPrinrTip, the total leaves out
                // the tip. The exceptions are dine-in with DineInPackageChecktPrinrTip and pick-up
                // with PickUpPackageChecktPrinrTip, which keep it.
                if ((CNN.boolConfig("UnpaidPackageCheckNotPrinrTip") && orderpaidamt < 0.001) && (!CNN.boolConfig("DineInPackageChecktPrinrTip") || OrderType != 1) && (!CNN.boolConfig("PickUpPackageChecktPrinrTip") || OrderType != 3)) SumQntyStr = Common.Globals.rdm(total + taxtotal + dcharge - Discount  - couponAmount + OtherCharge);

                TotalPrintSet("Total", SumQntyStr, e.Graphics, ref PrtTb, CNN.getPreFontName("package", "Total"), CNN.getPreFontSize("package", "Total"), CNN.getPreFontStyle("package", "Total"), CNN.getPreFontCenter("package", "Total"));


                // PrintTipUnderTotal repeats the tip below the total when it exceeds 0.009, except
                // for dine-in with DineInPackageChecktPrinrTip. This check does not use the paid
                // state.
                if (CNN.boolConfig("PrintTipUnderTotal") && (Response > 0.009) && (!CNN.boolConfig("DineInPackageChecktPrinrTip") || OrderType != 1))
                {
                    SumQntyStr = Common.Globals.rdm(Response);
                    TotalPrintSet(CNN.config("TextForTip"), SumQntyStr, e.Graphics, ref PrtTb, CNN.getPreFontName("package", "Tip"), CNN.getPreFontSize("package", "Tip"), CNN.getPreFontStyle("package", "Tip"), CNN.getPreFontCenter("package", "Tip"));
                }

                if (CNN.getOSVersion() == 10)
                    Common.PrintModule.AddData(ref PrtTb, "     ", FontName[3], 10, 0, CNN.getPreFontCenter("package", "line4"));

                Common.PrintModule.AddData(ref PrtTb, CNN.Print_Line, FontName[3], 10, 0, CNN.getPreFontCenter("package", "line5"));
            }

            // Closing marker, written whether or not the price section ran.
            Common.PrintModule.AddData(ref PrtTb, "TAG:Price End.", FontName[1], 4);

            // The stored card is shown only for delivery orders with a customer,
            // DeliveryCreditCardToKitchen on, and an account number longer than one character. It
            // uses check-slip fonts with the kitchen centering value.
            if (CNN.boolConfig("DeliveryCreditCardToKitchen") && OrderType == 0 && cid > -1 && preAcctNo.Length > 1)
            {
                // Numbers longer than four characters print as twelve X's plus the last four
                // digits. Four or fewer print as stored. The expiry row needs
                // TerminalPayWithExpDate.
                StrOut = "CC Account: " + (preAcctNo.Length > 4 ? "XXXXXXXXXXXX" + preAcctNo.Substring(preAcctNo.Length - 4) : preAcctNo);
                Common.PrintModule.AddData(ref PrtTb, StrOut, CNN.getPreFontName("check", "CustName"), CNN.getPreFontSize("check", "CustName"), CNN.getPreFontStyle("check", "CustName"), CNN.getPreFontCenter("kitchen", "CustName"));
                StrOut = "Exp Date: " + preExpDate;
                if (CNN.boolConfig("TerminalPayWithExpDate"))
                Common.PrintModule.AddData(ref PrtTb, StrOut, CNN.getPreFontName("check", "CustName"), CNN.getPreFontSize("check", "CustName"), CNN.getPreFontStyle("check", "CustName"), CNN.getPreFontCenter("kitchen", "CustName"));
                Common.PrintModule.AddData(ref PrtTb, " ", FontName[1], 4);
            }

            // TerminalPayWithAcctNo lists each payment of the order whose amount plus tip exceeds
            // 0.001 and whose paymenttype is below 5.
            if (CNN.boolConfig("TerminalPayWithAcctNo"))
            {
                DataTable dt = CNN.getOrderPaidDt(OrderID);
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    double amt = Convert.ToDouble(dt.Rows[i]["Amount"]) + Convert.ToDouble(dt.Rows[i]["Tip"]);
                    int typ = Convert.ToInt32(dt.Rows[i]["paymenttype"]);
                    int invoiceid = Convert.ToInt32(dt.Rows[i]["InvoiceID"]);

                    if (amt > 0.001)
                    {
                        if (typ < 5)
                        {
                                // The account number is looked up by invoice id. An empty value
                                // prints nothing for that payment.
                                string acctno = CNN.getTermPayAcctNo(invoiceid);
                                if (acctno.Length > 0)
                                {
                                    // The stored number is decrypted and trimmed before being
                                    // masked the same way as above. It is written through
                                    // TotalPrintSet with an empty amount column.
                                    TripleDES des = new TripleDES();
                                    acctno = des.Decrypt(acctno).Trim();

                                    if (acctno.Length > 0)
                                    {
                                        if (acctno.Length > 4) acctno = "XXXXXXXXXXXX" + acctno.Substring(acctno.Length - 4);

                                        TotalPrintSet("(Paid Acct No.:" + acctno + ")", "", e.Graphics, ref PrtTb, CNN.getPreFontName("check", "Paidby"), CNN.getPreFontSize("check", "Paidby"), CNN.getPreFontStyle("check", "Paidby"), CNN.getPreFontCenter("check", "Paidby"));

                                        if (CNN.boolConfig("TerminalPayWithExpDate"))
                                        {
                                            string exp = CNN.getTermPayExpDate(invoiceid);
                                            if (exp.Length > 0)
                                            {
                                                TotalPrintSet("(Exp Date:" + exp + ")", "", e.Graphics, ref PrtTb, CNN.getPreFontName("check", "Paidby"), CNN.getPreFontSize("check", "Paidby"), CNN.getPreFontStyle("check", "Paidby"), CNN.getPreFontCenter("check", "Paidby"));
                                            }
                                        }
                                    }

                                }
                        }
                    }
                }
            }
            // The tip guide base is the grand total, including tax and tip, by default.
            // OtherCharge and couponAmount are already zero here when their lines were left off.
            if (CNN.boolConfig("TipPercentinPackage"))
            {
                double pay;

                pay = total + taxtotal + dcharge - Discount - couponAmount + Response + OtherCharge;

                // Without TipPercentIncludeTax, the base leaves out both tax and tip. For example,
                // 40 + 5 − 2 = 43.
                if (!(CNN.boolConfig("TipPercentIncludeTax"))) pay = total + dcharge - Discount - couponAmount + OtherCharge;

                Common.PrintModule.AddData(ref PrtTb, "Tip Guide:", CNN.getPreFontName("check", "message4"), CNN.getPreFontSize("check", "message4"), CNN.getPreFontStyle("check", "message4"), CNN.getPreFontCenter("check", "message4"));


                // Percentages come from TipPercentInCheck split on "|", with empty entries
                // dropped. For example, "15|18|20" gives three entries.
                string[] TipPec = CNN.config("TipPercentInCheck").Trim().Split("|".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);

                StrOut = "";

                string sp = " ";

                // More than three percentages drop the spaces after "=" and ";" so the row stays
                // short.
                if (TipPec.Length > 3) sp = "";

                for (int i = 0; i < TipPec.Length; i++)
                {
                    // Each entry reads "p%=" followed by base × p / 100. The added 0.0001 pushes
                    // exact halves upward before Math.Round's default to-even rounding, so 2.125
                    // becomes 2.13 instead of 2.12.
                    StrOut = StrOut + TipPec[i] + "%=" + sp + Common.Globals.rdm(System.Math.Round((pay) * 0.01 * Convert.ToDouble(TipPec[i]) + 0.0001, 2)).Trim();
                    if (i < TipPec.Length - 1) StrOut = StrOut + ";" + sp;
                }

                Common.PrintModule.AddData(ref PrtTb, StrOut, CNN.getPreFontName("check", "message5"), CNN.getPreFontSize("check", "message5"), CNN.getPreFontStyle("check", "message5"), CNN.getPreFontCenter("check", "message5"));
                Common.PrintModule.AddData(ref PrtTb, " ", FontName[1], 10);
                // The signature row belongs to the tip guide and appears only when PrintCheckNum
                // is 1 and CheckReceiptNoPrintSignature is off.
                if (PrintCheckNum == 1 && (!CNN.boolConfig("CheckReceiptNoPrintSignature")))
                {
                    Common.PrintModule.AddData(ref PrtTb, " ", FontName[1], 10);
                    if (CNN.boolConfig("NoLineOnCashReceiptSignature"))
                    {
                        Common.PrintModule.AddData(ref PrtTb, "Signature:                  .", CNN.getPreFontName("check", "message6"), CNN.getPreFontSize("check", "message6"), CNN.getPreFontStyle("check", "message6"), CNN.getPreFontCenter("check", "message6"));
                    }
                    else
                    {
                        Common.PrintModule.AddData(ref PrtTb, "Signature: _________________", CNN.getPreFontName("check", "message6"), CNN.getPreFontSize("check", "message6"), CNN.getPreFontStyle("check", "message6"), CNN.getPreFontCenter("check", "message6"));
                    }
                }

            }

            // The party gratuity notice needs host and party functions on, a dine-in order with at
            // least DineInPartyNumberOfPeople guests, and a positive tip from the price section.
            if (CNN.boolConfig("IfNeedHostFunction") && CNN.boolConfig("DineInPartyFunction") && (iTotalCustomer >= CNN.intConfig("DineInPartyNumberOfPeople")) && OrderType == 1 && Response > 0)
            {
                Common.PrintModule.AddData(ref PrtTb, "Gratuity Include For Parties", CNN.getPreFontName("package", "message1"), CNN.getPreFontSize("package", "message1"), CNN.getPreFontStyle("package", "message1"), CNN.getPreFontCenter("package", "message1"));
                StrOut = "Of " + CNN.config("DineInPartyNumberOfPeople") + " or More,auto-gratuity added";
                Common.PrintModule.AddData(ref PrtTb, StrOut, CNN.getPreFontName("package", "message2"), CNN.getPreFontSize("package", "message2"), CNN.getPreFontStyle("package", "message2"), CNN.getPreFontCenter("package", "message2"));
            }

            // Delivery orders end with specialtext2 and all other types with specialtext. Blank
            // text adds no row.
            if (OrderType == 0)
            {
                StrOut = CNN.specialtext2.Trim();
            }
            else
            {
                StrOut = CNN.specialtext.Trim();
            }
            if (StrOut.Length > 0)
            {
                Common.PrintModule.AddData(ref PrtTb, StrOut, CNN.getPreFontName("package", "message3"), CNN.getPreFontSize("package", "message3"), CNN.getPreFontStyle("package", "message3"), CNN.getPreFontCenter("package", "message3"));
            }
            // Inclusive loop again: BlankNoInPackageBottom + 1 small blank rows, followed by one
            // default-height blank row.
            for (int i = 0; i <= (CNN.intConfig("BlankNoInPackageBottom")); i++)
            {
                Common.PrintModule.AddData(ref PrtTb, " ", FontName[1], 4);

            }

            Common.PrintModule.AddData(ref PrtTb, " ", FontName[1]);

            // All queued rows are drawn here. The returned y is where direct drawing continues, so
            // anything added to PrtTb after this call is not part of the drawn page.
            float y = Common.PrintModule.PrintData(sender, e, PrtTb, PrintAreaWidth);

            // Delivery orders with an address, an API key setting and DeliveryPackagePrintQrcode
            // get a QR code of a map link built from the key, CNN.Origin and the address, city and
            // zip.
            if (!caddr.Equals(string.Empty) && OrderType == 0 && CNN.config("GoogleAPIKey").Length > 0 && CNN.boolConfig("DeliveryPackagePrintQrcode"))
            { 
                string getadd= caddr +","+ccity+","+czip;
                string dircode ="http://map.example/mapquest.html?k=" + CNN.config("GoogleAPIKey").Trim()+" &s="+CNN.Origin+"&t="+ getadd;
                Bitmap qrcode = CNN.GetQRCodeBmp(dircode);

                e.Graphics.DrawImage(qrcode,10, y - 15);
                // The QR code is drawn at x 10, 15 pixels above y, and y moves past its height
                // plus 15 so the barcode lands below it.
                y = y + (float)qrcode.Height + 15;
            }

            if (!CNN.boolConfig("IsBarCode"))
            {
                Common.PrintModule.AddData(ref PrtTb, ". . . . . . . .", CNN.getPreFontName("package", "linecut"), CNN.getPreFontSize("package", "linecut"), CNN.getPreFontStyle("package", "linecut"), CNN.getPreFontCenter("package", "linecut"));
            }

            // With IsBarCode on, today's order number is drawn as a barcode at y, and a dotted cut
            // line in GulimChe 10 pt follows 30 pixels lower at x 50.
            if (CNN.boolConfig("IsBarCode"))
            {
                CNN.drawBarCode(e.Graphics, TodaysID.ToString(), y);

                Font LineCutFont = new System.Drawing.Font("GulimChe", 10, System.Drawing.FontStyle.Regular);

                e.Graphics.DrawString(". . . . . . . .", LineCutFont, Brushes.Black, 50, y + 30);
            }

        }



       

    }
}

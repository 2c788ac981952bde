/*
 * Builds and prints one kitchen ticket for the current order: Kichten_PrintPage runs as a
 * PrintPage handler and picks the target printer row from the document name. It appends rows to
 * the table from PrintModule.getTbPrint in print order: header (time, order type, split, waiter,
 * table), then optional customer details and note, then one block per dish, and finally renders
 * them with PrintModule.PrintData. Which rows appear, and in which language, is decided by the
 * printer row's "language" column and by many CNN config switches. Order, customer and dish state
 * come from fields of the partial PrintImplement class, so those fields must be filled before
 * printing starts.
 */
using System;
using System.Collections;
using System.Data;
using System.Windows.Forms;
using Common;
using System.Drawing.Printing;
using System.Drawing;
using System.Net.Sockets;
using ThoughtWorks.QRCode.Codec;

namespace NorraRo
{
    using PrintModule = Common.PrintModule;
    public partial class PrintImplement
    {
        /// <summary>
        /// 厨房打印单
        /// </summary>
        private void Kichten_PrintPage(object sender, PrintPageEventArgs e)
        {
            // Rows are only collected into this table and drawn together by the PrintData call at
            // the end, so the order of the AddData calls below is the order on paper.
            DataTable data = PrintModule.getTbPrint();
            // The PrintDocument's DocumentName holds the printer's row index as text; int.Parse
            // throws if it is not a number. The same index selects both the printertb row and the
            // dish list in gblprinterrow.
            int index = int.Parse(((PrintDocument)sender).DocumentName);
            // An index outside printertb shows a message and returns before anything is added or
            // drawn, so the page stays empty.
            if ((index > CNN.printertb.Rows.Count - 1) || (index < 0))
            {
                MessageBox.Show("PrintID: " + index + " not found.");
                //不存在，即不打印
                return;
            }
            // The language setting is read as text: blank or non-numeric becomes 1, and anything
            // outside 0..3 is also forced to 1. Later branches treat 0 as nameen only, 1 as namech
            // only, 2 as both, and 3 as namechen.
            int languageid = 1;
            string lagv=CNN.printertb.Rows[index]["language"].ToString().Trim();
            if (lagv.Length == 0) lagv = "1";
            try
            {
                languageid = Convert.ToInt32(lagv);
            }
            catch
            {
                languageid = 1;
            }
            if (languageid < 0 || languageid > 3) languageid = 1;
            bool isSubItem = false;
            // The dish rows routed to this printer; each element is cast to DataRow in the item
            // loop below.
            ArrayList al = this.gblprinterrow[index];
            // A split mode of "1" turns on the split banner and the "price/N" format for dish
            // amounts. SplitFrom gives the source order, and a blank value means this order is the
            // source itself.
            string SplitOrderMode = CNN.SplitMode(this.OrderID);
            string strSplitOrderFrom = CNN.SplitFrom(this.OrderID);
            if (strSplitOrderFrom == "")
                strSplitOrderFrom = this.OrderID.ToString();
            // The total is the number of split-off orders plus the source order; for example,
            // SplitNum of 2 gives 3, so a 12.00 dish later prints as "12.00/3".
            int iTotalSplitNum = CNN.SplitNum(Convert.ToInt32(strSplitOrderFrom)) + 1;
            // The loop runs while i <= setting, so a setting of 0 still gives one blank top row, 2
            // gives three, and only a negative value gives none.
            for (int i = 0; i <= CNN.intConfig("BlankNoInKitchenTop"); i++)
            {
                PrintModule.AddData(ref data, " ", this.FontName[1], 4);
            }
            // strTime is reused as a general line buffer throughout the method. The later
            // assignments override earlier ones: order time replaces print time, and the 12-hour
            // format applies to whichever time source is chosen.
            string strTime = printtime.ToShortTimeString() + " " + System.DateTime.Today.ToShortDateString();
            if (CNN.boolConfig("12HoursFormat"))
                strTime = CNN.GetDateTimeStr12(printtime);
            if (CNN.boolConfig("PrintTimeUseOrderTime"))
                strTime = orderTime.ToShortTimeString() + " " + orderTime.ToShortDateString();
            if (CNN.boolConfig("PrintTimeUseOrderTime")&&CNN.boolConfig("12HoursFormat"))
                strTime = CNN.GetDateTimeStr12(orderTime);
            PrintModule.AddData(ref data, strTime, CNN.getPreFontName("kitchen", "printtime"), CNN.getPreFontSize("kitchen", "printtime"), CNN.getPreFontStyle("kitchen", "printtime"), CNN.getPreFontCenter("kitchen", "printtime"));

            // Both lookups index by OrderType, so it must be a valid index in the OrdertypesCn and
            // OrdertypesEn collections.
            string sOrderType = CNN.OrdertypesCn[this.OrderType];
            string sOrderTypeEn = CNN.OrdertypesEn[this.OrderType];
            // Blanking the English text when it equals the other stops language 2 from printing
            // the same word twice.
            if (sOrderTypeEn == sOrderType)
                sOrderTypeEn = "";
            // With Lang3 on, the order type text holds two parts joined by ThirdLanguageSeparator;
            // language 3 keeps the text after the separator and language 1 keeps the text before
            // it. For example, "A|B" with "|" gives "B" for 3 and "A" for 1. The +1 skips exactly
            // one character, so a single-character separator is assumed.
            if (CNN.Lang3)
            {
                if (languageid == 3)
                {
                    int idx = sOrderType.IndexOf(CNN.config("ThirdLanguageSeparator"));
                    if (idx != -1) sOrderType = sOrderType.Substring(idx+1);
                }
                if (languageid == 1)
                {
                    int idx = sOrderType.IndexOf(CNN.config("ThirdLanguageSeparator"));
                    if (idx != -1) sOrderType = sOrderType.Substring(0, idx);
                }
            }
            // This override runs after the Lang3 split, so it wins over it whenever the setting is
            // on.
            if (CNN.boolConfig("KitchenOrderTypeOnlyPrintEnglish")) sOrderType = CNN.OrdertypesEn[this.OrderType];
            // Both branches choose the same order type text by language; this branch also appends
            // today's ID to that line.
            if (CNN.GetBoolean(CNN.getPreContent("TodaysIDinKitchen")))
            {
                //ID和ordertype打印在同一行
                switch (languageid)
                {
                    case 0:
                        strTime = CNN.OrdertypesEn[this.OrderType];
                        break;
                    case 1:
                        strTime = sOrderType;
                        break;
                    case 2:
                        strTime = sOrderType + " " + sOrderTypeEn;
                        break;
                    case 3:
                        strTime = sOrderType;
                        break;
                }

                // Example: an order type of "Pickup" with TodaysID 7 becomes "Pickup #7" followed
                // by SplitChr.
                strTime += " #" + this.TodaysID.ToString().Trim() + SplitChr;
                // For IDs of three or more digits, Trim removes leading and trailing whitespace,
                // including any that SplitChr puts at the end.
                if (this.TodaysID > 99)
                    strTime = strTime.Trim();
            }
            else
            {
                switch (languageid)
                {
                    case 0:
                        strTime = CNN.OrdertypesEn[this.OrderType];
                        break;
                    case 1:
                        strTime = sOrderType;
                        break;
                    case 2:
                        strTime = sOrderType + " " + sOrderTypeEn;
                        break;
                    case 3:
                        strTime = sOrderType;
                        break;
                }
            }
            // The edit banner goes above the order type line and borrows the check CustName font
            // settings, with centring forced.
            if (CNN.boolConfig("EditOrderTagToKitchen") && isReprint)
            {
                PrintModule.AddData(ref data, "--- Edit Order 改單 ---", CNN.getPreFontName("check", "CustName"), CNN.getPreFontSize("check", "CustName"), CNN.getPreFontStyle("check", "CustName"), "center");
            }
            PrintModule.AddData(ref data, strTime, CNN.getPreFontName("kitchen", "ordertype"), CNN.getPreFontSize("kitchen", "ordertype"), CNN.getPreFontStyle("kitchen", "ordertype"), CNN.getPreFontCenter("kitchen", "ordertype"));
            // The source order states how many orders it was split into; a split-off order points
            // back to the source by that order's today ID. The final true argument is passed only
            // for this line among the header rows.
            if (SplitOrderMode == "1")
            {
                // strSplitOrderFrom was replaced by this.OrderID when SplitFrom was blank, so an
                // order that was never split also takes this branch when the mode is "1".
                if (this.OrderID == Convert.ToInt32(strSplitOrderFrom))
                {
                    strTime = "(Split by Amount to [" + iTotalSplitNum + "] orders)";
                }
                else
                {
                    strTime = "(Split by Amount from :#" + CNN.getTodaysID(Convert.ToInt32(strSplitOrderFrom)) + ")";
                }
                PrintModule.AddData(ref data, strTime, CNN.getPreFontName("kitchen", "line1"), CNN.getPreFontSize("kitchen", "line1"), CNN.getPreFontStyle("kitchen", "line1"), CNN.getPreFontCenter("kitchen", "line1"), true);

            }
            if (this.WaiterID != -1)
            {
                // Rows.Find needs a primary key on emdatatable; a waiter ID with no row there gives
                // a null wr and the name is left blank.
                DataRow wr = CNN.emdatatable.Rows.Find(this.WaiterID);
                string waiter = wr == null ? "" : wr["fname"].ToString() + ' ' + wr["lname"].ToString();
                PrintModule.AddData(ref data, CNN.prtWaiterRole(this.WaiterID) + waiter, CNN.getPreFontName("kitchen", "waiter"), CNN.getPreFontSize("kitchen", "waiter"), CNN.getPreFontStyle("kitchen", "waiter"), CNN.getPreFontCenter("kitchen", "waiter"));
            }
            // The table line is limited to order type 1 when table selection is not skipped, or
            // order type 4 when HomeBuffetJumpTablePage is set. It also needs AppEdition above 1.
            if ((this.OrderType == 1 && !CNN.boolConfig("DineInSkipTableSelect")) || (this.OrderType == 4 && CNN.boolConfig("HomeBuffetJumpTablePage")))
            {
                if (CNN.intConfig("AppEdition") > 1)
                {
                    PrintModule.AddData(ref data, "Table: " + this.TableStr, CNN.getPreFontName("kitchen", "table"), CNN.getPreFontSize("kitchen", "table"), CNN.getPreFontStyle("kitchen", "table"), CNN.getPreFontCenter("kitchen", "table"));
                    if (CNN.GetBoolean(CNN.getPreContent("DineInkitchenNumberOfPeople")))
                    {
                        PrintModule.AddData(ref data, "Number of Person(s): " + this.iTotalCustomer, CNN.getPreFontName("kitchen", "person"), CNN.getPreFontSize("kitchen", "person"), CNN.getPreFontStyle("kitchen", "person"), CNN.getPreFontCenter("kitchen", "person"));

                    }

                }
            }
            // A default load page of 5 marks the ticket as a customer order, using the package
            // ordertype font.
            if (CNN.DefaultLoadPage == 5)
            {
                strTime = "(Customer Order)";
                PrintModule.AddData(ref data, strTime, CNN.getPreFontName("package", "ordertype"), CNN.getPreFontSize("package", "ordertype"), CNN.getPreFontStyle("package", "ordertype"), CNN.getPreFontCenter("package", "ordertype"));
            }
            // Print_Line is the divider that closes the header, drawn in FontName[3] at size 10.
            PrintModule.AddData(ref data, CNN.Print_Line, FontName[3], 10, 0, CNN.getPreFontCenter("kitchen", "line1"));
            // The new-customer banner only prints for order type 0 with isNewCustomer set.
            if (CNN.boolConfig("NewCustomerToKitchen") && this.isNewCustomer && this.OrderType == 0)
            {
                PrintModule.AddData(ref data, "---- New customer  ----", CNN.getPreFontName("check", "CustName"), CNN.getPreFontSize("check", "CustName"), CNN.getPreFontStyle("check", "CustName"), "center");
            }
            if (CNN.PrintCustomerInformationToKitchen)
            {
                // && binds tighter than ||, so PrintCustomerInformationToKitchenForWaitPickup only
                // gates order types 2 and 3. Type 0 and load page 5 qualify on cid alone.
                if (cid > -1 && (OrderType == 0 || CNN.DefaultLoadPage == 5 || (OrderType == 3 || OrderType == 2) && CNN.boolConfig("PrintCustomerInformationToKitchenForWaitPickup")))
                {
                    double fee = 0;
                    // Customer fields are fetched only when both name and phone are blank. They
                    // are filled by ref, so cnote loaded here is also used by the note block
                    // further down; fee is passed by value and stays 0.
                    if (cname.Trim().Length == 0 && cphone.Trim().Length == 0)
                        CNN.GetCustomerInfo(ref cid, ref cphone, ref cnote, ref caddr, ref ccity, ref czip, ref cname, fee);
                    // PrintInfoFormat 1 emits phone, address and direction rows whose text starts
                    // with "TAG:PrintInfoFormat|" and uses package fonts. Any other value prints
                    // plain address, customer and phone rows with kitchen fonts, followed by a
                    // divider.
                    if (CNN.intConfig("PrintInfoFormat") == 1)
                    {
                        if (!cphone.Equals(string.Empty))
                        {
                            // Dashes and dots are stripped, then dots are inserted after the 3rd
                            // and 6th digit. For example, "555-123-4567" gives "5551234567" and
                            // then "555.123.4567". Four or five digits give "123.45", and one or
                            // two digits leave cphone as it was.
                            string buff = cphone.Replace("-", "").Replace(".", "");
                            if (buff.Length == 3)
                                cphone = buff + ".";
                            if (buff.Length > 3 && buff.Length < 6)
                                cphone = buff.Substring(0, 3) + "." + buff.Substring(3);
                            if (buff.Length == 6)
                                cphone = buff.Substring(0, 3) + "." + buff.Substring(3, 3) + ".";
                            if (buff.Length > 6)
                                cphone = buff.Substring(0, 3) + "." + buff.Substring(3, 3) + "." + buff.Substring(6);
                            PrintModule.AddData(ref data, "TAG:PrintInfoFormat|Phon:" + cphone, CNN.getPreFontName("package", "phone"), CNN.getPreFontSize("package", "phone"), CNN.getPreFontStyle("package", "phone"), CNN.getPreFontCenter("package", "phone"));
                        }

                        // The address prints for type 0, for type 3 with PickUpPackagePrintAddr,
                        // or for type 2 with WaitPackagePrintAdd, and never when CustInfoOnlyPhone
                        // is set.
                        if (!caddr.Equals(string.Empty) && (this.OrderType == 0 || (this.OrderType == 3 && CNN.boolConfig("PickUpPackagePrintAddr")) || (OrderType == 2 && CNN.boolConfig("WaitPackagePrintAdd"))) && !CNN.boolConfig("CustInfoOnlyPhone"))
                        {
                            PrintModule.AddData(ref data, "TAG:PrintInfoFormat|Addr:" + caddr, CNN.getPreFontName("package", "DeliverAddress"), CNN.getPreFontSize("package", "DeliverAddress"), CNN.getPreFontStyle("package", "DeliverAddress"), CNN.getPreFontCenter("package", "DeliverAddress"));
                            string Dir = "";
                            // A stored direction for the customer is preferred; when it is blank,
                            // the zip code is printed under the same "Dir.:" label.
                            Dir = CNN.getCustomer_Dir(cid);
                            if (Dir.Trim().Length > 0)
                            {
                                PrintModule.AddData(ref data, "TAG:PrintInfoFormat|Dir.:" + Dir, CNN.getPreFontName("package", "CityZip"), CNN.getPreFontSize("package", "CityZip"), CNN.getPreFontStyle("package", "CityZip"), CNN.getPreFontCenter("package", "CityZip"));
                            }
                            else
                            {
                                PrintModule.AddData(ref data, "TAG:PrintInfoFormat|Dir.:" + czip, CNN.getPreFontName("package", "CityZip"), CNN.getPreFontSize("package", "CityZip"), CNN.getPreFontStyle("package", "CityZip"), CNN.getPreFontCenter("package", "CityZip"));
                            }
                        }
                    }
                    else
                    {
                        // The address text goes through CNN.FormatAddress with the page Graphics
                        // and the resolved kitchen font, so its layout is worked out with the font
                        // that will draw it.
                        if (!caddr.Equals(string.Empty) && !CNN.boolConfig("CustInfoOnlyPhone"))
                        {
                            Font f = PrintModule.getFont(CNN.getPreFontName("kitchen", "DeliverAddress"), CNN.getPreFontSize("kitchen", "DeliverAddress"), CNN.getPreFontStyle("kitchen", "DeliverAddress"));
                            // With titles on, address, city and zip share one "Addr:" line;
                            // without them, city and zip get their own line.
                            if (CNN.boolConfig("PrintCustInfoTitle"))
                            {
                                string prehead = "Addr:";
                                PrintModule.AddData(ref data, CNN.FormatAddress(e.Graphics, f, prehead + caddr +" "+ccity+","+czip), CNN.getPreFontName("kitchen", "DeliverAddress"), CNN.getPreFontSize("kitchen", "DeliverAddress"), CNN.getPreFontStyle("kitchen", "DeliverAddress"), CNN.getPreFontCenter("kitchen", "DeliverAddress"));
                            }else
                            {
                                PrintModule.AddData(ref data, CNN.FormatAddress(e.Graphics, f, caddr), CNN.getPreFontName("kitchen", "DeliverAddress"), CNN.getPreFontSize("kitchen", "DeliverAddress"), CNN.getPreFontStyle("kitchen", "DeliverAddress"), CNN.getPreFontCenter("kitchen", "DeliverAddress"));
                                PrintModule.AddData(ref data, ccity + "," + czip, CNN.getPreFontName("kitchen", "CityZip"), CNN.getPreFontSize("kitchen", "CityZip"), CNN.getPreFontStyle("kitchen", "CityZip"), CNN.getPreFontCenter("kitchen", "CityZip"));
                            }
                        }
                        // This assignment to strTime is not read before strTime is overwritten;
                        // the row below builds its own "Customer: " text.
                        strTime = "Customer: " + cname;
                        if (!CNN.boolConfig("CustInfoOnlyPhone"))
                            PrintModule.AddData(ref data, "Customer: " + cname, CNN.getPreFontName("check", "CustName"), CNN.getPreFontSize("check", "CustName"), CNN.getPreFontStyle("check", "CustName"), CNN.getPreFontCenter("kitchen", "CustName"));
                        if (!cphone.Equals(string.Empty))
                        {
                            // This uses the same digit grouping as the dotted format above, but
                            // with dashes, so "555.123.4567" becomes "555-123-4567".
                            if (CNN.boolConfig("CustInfoSeparatePhone"))
                            {
                                string buff = cphone.Replace("-", "").Replace(".", "");
                                if (buff.Length == 3)
                                    cphone = buff + "-";
                                if (buff.Length > 3 && buff.Length < 6)
                                    cphone = buff.Substring(0, 3) + "-" + buff.Substring(3);
                                if (buff.Length == 6)
                                    cphone = buff.Substring(0, 3) + "-" + buff.Substring(3, 3) + "-";
                                if (buff.Length > 6)
                                    cphone = buff.Substring(0, 3) + "-" + buff.Substring(3, 3) + "-" + buff.Substring(6);
                            }
                            strTime = "Phone: " + cphone;
                            PrintModule.AddData(ref data, strTime, CNN.getPreFontName("kitchen", "phone"), CNN.getPreFontSize("kitchen", "phone"), CNN.getPreFontStyle("kitchen", "phone"), CNN.getPreFontCenter("kitchen", "phone"));
                        }
                        // This divider ends the plain customer block and is added even when no
                        // address or phone was printed.
                        PrintModule.AddData(ref data, CNN.Print_Line, FontName[3], 10, 0, CNN.getPreFontCenter("kitchen", "line2"));
                    }
                }
            }
            // The note block is independent of the customer block above; it needs the printnote
            // content flag, a non-null cnote, and CustInfoOnlyPhone off.
            if (CNN.GetBoolean(CNN.getPreContent("printnote")) && cnote != null&&!CNN.boolConfig("CustInfoOnlyPhone"))
            {
                if (!cnote.Equals(string.Empty))
                {
                    string prehead = "";
                    if (CNN.boolConfig("PrintCustInfoTitle")) prehead= "Note:";

                    // The note is cut into fixed 24-character rows. For example, 50 characters
                    // give lines = 2, so two full rows (0–23, 24–47) are printed and then the
                    // remaining 2 characters.
                    int lines = (prehead+cnote).Length / 24;
                    if (lines > 0)
                    {
                        int i = 0;
                        for (; i < lines; i++)
                        {
                            strTime = (prehead + cnote).Substring(i * 24, 24);
                            PrintModule.AddData(ref data, strTime, CNN.getPreFontName("kitchen", "printnote"), CNN.getPreFontSize("kitchen", "printnote"), CNN.getPreFontStyle("kitchen", "printnote"), CNN.getPreFontCenter("kitchen", "printnote"));
                        }
                        // After the loop, i equals lines, so this takes everything past the last
                        // full chunk. For a length that is an exact multiple of 24, it adds an
                        // empty row.
                        strTime = (prehead + cnote).Substring(i * 24, (prehead + cnote).Length - i * 24);
                       
                        PrintModule.AddData(ref data, strTime, CNN.getPreFontName("kitchen", "printnote"), CNN.getPreFontSize("kitchen", "printnote"), CNN.getPreFontStyle("kitchen", "printnote"), CNN.getPreFontCenter("kitchen", "printnote"));
                    }
                    else
                    {
                        strTime = prehead+cnote;
                        PrintModule.AddData(ref data, strTime, CNN.getPreFontName("kitchen", "printnote"), CNN.getPreFontSize("kitchen", "printnote"), CNN.getPreFontStyle("kitchen", "printnote"), CNN.getPreFontCenter("check", "printnote"));
                    }
                    PrintModule.AddData(ref data, CNN.Print_Line, FontName[3], 10, 0, CNN.getPreFontCenter("kitchen", "line2"));
                }
            }

            // pagecharscount is the character width passed to MenuPrintSet for each dish line,
            // obtained by dividing PrintChrPix by the configured font size; for example, 560 / 14
            // gives 40.
            int Preffsize = CNN.intConfig("EnglishFontSizeInPackage");
            int pagecharscount = Convert.ToInt32(CNN.PrintChrPix / Preffsize);
            bool AddMenuBool = false;
            bool OrgMenuBool = false;
            bool AddPrintLine = false;
            // The item section is bracketed by the "TAG:Price Start." and "TAG:Price End." rows,
            // which are added to the data table like ordinary text rows.
            PrintModule.AddData(ref data, "TAG:Price Start.", FontName[1], 4);
            for (int i = 0; i < al.Count; i++)
            {
                DataRow dr = (DataRow)al[i];
                // With OnlyNewMenuInRePrintKitchen on, rows flagged finished and not deleted are
                // skipped, unless kitchenPrintAllFinishDish asks for every dish.
                if (CNN.boolConfig("OnlyNewMenuInRePrintKitchen") && CNN.GetBoolean(dr["finished"]) && !CNN.GetBoolean(dr["deleted"]) && !this.kitchenPrintAllFinishDish)
                {
                    continue;
                }
                if (CNN.GetBoolean(dr["deleted"]) && Convert.ToInt32(dr["issendall"]) > 2)//注，这里不需处理，因为前面没有添加到行列
                {

                }
                else
                {


                    // Finished rows get a Voided tag when deleted, or a Reprinting tag when
                    // PrintTagForReprint is on. Either way they set OrgMenuBool, which feeds the
                    // Addition divider check below.
                    if (CNN.GetBoolean(dr["finished"]))
                    {
                        if (CNN.GetBoolean(dr["deleted"]))
                        {
                            if (languageid > 0)
                            {
                                PrintModule.AddData(ref data, "---- Voided "+CNN.VoidedDishTagPrintCnText +" ----", CNN.getPreFontName("kitchen", "voidedcn"), CNN.getPreFontSize("kitchen", "voidedcn"), CNN.getPreFontStyle("kitchen", "voidedcn"), CNN.getPreFontCenter("kitchen", "voidedcn"), CNN.boolConfig("NeedPrintColor"));
                            }
                            else
                            {
                                PrintModule.AddData(ref data, "---- Voided ----", CNN.getPreFontName("kitchen", "voideden"), CNN.getPreFontSize("kitchen", "voideden"), CNN.getPreFontStyle("kitchen", "voideden"), CNN.getPreFontCenter("kitchen", "voideden"), CNN.boolConfig("NeedPrintColor"));
                            }
                        }
                        else
                        {
                            if (CNN.GetBoolean(CNN.getPreContent("PrintTagForReprint")))
                            {
                                if (languageid > 0)
                                {
                                    // With a language above 0 and AppEdition "3", no reprint tag
                                    // is printed at all.
                                    if (CNN.config("AppEdition") == "3")
                                    {
                                    }
                                    else
                                    {
                                        PrintModule.AddData(ref data, "--- Reprinting 重打 ---", CNN.getPreFontName("kitchen", "reprintcn"), CNN.getPreFontSize("kitchen", "reprintcn"), CNN.getPreFontStyle("kitchen", "reprintcn"), CNN.getPreFontCenter("kitchen", "reprintcn"));
                                    }
                                }
                                else
                                {
                                    PrintModule.AddData(ref data, "------ Reprinting ------", CNN.getPreFontName("kitchen", "reprinten"), CNN.getPreFontSize("kitchen", "reprinten"), CNN.getPreFontStyle("kitchen", "reprinten"), CNN.getPreFontCenter("kitchen", "reprinten"));
                                }
                            }
                        }
                        OrgMenuBool = true;
                    }
                    else
                    {
                        // An unfinished deleted row gets a Voided tag only when
                        // PrintVoidInformationToKitchen is set; every unfinished row sets
                        // AddMenuBool.
                        if (CNN.GetBoolean(dr["deleted"]))
                        {
                            if (CNN.GetBoolean(CNN.getPreContent("PrintVoidInformationToKitchen")))
                            {
                                if (languageid > 0)
                                {
                                    PrintModule.AddData(ref data, "---- Voided "+CNN.VoidedDishTagPrintCnText +" ----", CNN.getPreFontName("kitchen", "voidedcn"), CNN.getPreFontSize("kitchen", "voidedcn"), CNN.getPreFontStyle("kitchen", "voidedcn"), CNN.getPreFontCenter("kitchen", "voidedcn"), CNN.boolConfig("NeedPrintColor"));
                                }
                                else
                                {
                                    PrintModule.AddData(ref data, "---- Voided ----", CNN.getPreFontName("kitchen", "voideden"), CNN.getPreFontSize("kitchen", "voideden"), CNN.getPreFontStyle("kitchen", "voideden"), CNN.getPreFontCenter("kitchen", "voideden"), CNN.boolConfig("NeedPrintColor"));
                                }
                            }
                        }
                        AddMenuBool = true;
                    }
                    // The Addition divider is printed once, at the first row at which both
                    // finished and unfinished rows have been seen, and only if
                    // SplitLineKitchenAddMenu is on. AddPrintLine then blocks any repeat. It is
                    // placed above that row's dish lines.
                    if (AddMenuBool && OrgMenuBool && !AddPrintLine && CNN.boolConfig("SplitLineKitchenAddMenu"))
                    {
                        AddMenuBool = false;
                        AddPrintLine = true;
                        if (languageid > 0)
                        {
                            PrintModule.AddData(ref data, "------ Addition " + CNN.AdditionDishTagPrintCnText + " ------", CNN.getPreFontName("kitchen", "line1"), CNN.getPreFontSize("kitchen", "line1"), CNN.getPreFontStyle("kitchen", "line1"), CNN.getPreFontCenter("kitchen", "line1"));
                        }
                        else
                        {
                            PrintModule.AddData(ref data, "------------Addition--------------", CNN.getPreFontName("kitchen", "line1"), CNN.getPreFontSize("kitchen", "line1"), CNN.getPreFontStyle("kitchen", "line1"), CNN.getPreFontCenter("kitchen", "line1"));
                        }
                    }
                    // special comes from the dish description. When it is non-empty it is printed
                    // through SetScalePrintString, and IsScaleItem(special) also stops the
                    // quantity prefix from being shown.
                    string special = string.Empty;
                    string ID = dr["DishID"].ToString();
                    int indexs = Convert.ToInt32(dr["indexs"]);
                    double qty = Convert.ToDouble(dr["quantity"]);
                    double amount = Convert.ToDouble(dr["dishprice"]);
                    double fee = Convert.ToDouble(dr["fee"]);
                    bool freedishbool = CNN.GetBoolean(dr["freedish"]);
                    bool empdishbool = false;
                    if (CNN.boolConfig("EnableEmployeeDish"))
                        empdishbool = CNN.GetBoolean(dr["empdish"]);
                    bool iscolor = CNN.GetBoolean(dr["IsColor"]);
                    special = CNN.get_DishDesc(ID);
                    // psParentDr holds the child rows of this order whose DishIDindex matches this
                    // row's indexs, sorted by addid. They feed both the sub-fee total and the
                    // SpMenuPrintSetK lines.
                    DataRow[] psParentDr = psdb.Select("oid=" + this.OrderID + " and DishIDindex=" + indexs, "addid");
                    string nameen = "";
                    string namech = "";
                    string namechen = "";
                    CNN.get_DishName(ID, ref namech, ref nameen, ref namechen);
                    // The three names are each passed by ref to CNN.ishot before the suffix check
                    // below.
                    CNN.ishot(ref nameen); CNN.ishot(ref namech); CNN.ishot(ref namechen);
                    // If the second-to-last character is ':', the last two characters are cut off;
                    // for example, "Beef:H" becomes "Beef". A name with one or no characters is
                    // left as is.
                    if (namech.Length > 1)
                    {
                        if (namech.Substring(namech.Length - 2, 1) == ":") namech = namech.Substring(0, namech.Length - 2);
                    }
                    if (nameen.Length > 1)
                    {
                        if (nameen.Substring(nameen.Length - 2, 1) == ":") nameen = nameen.Substring(0, nameen.Length - 2);
                    }
                    if (namechen.Length > 1)
                    {
                        if (namechen.Substring(namechen.Length - 2, 1) == ":") namechen = namechen.Substring(0, namechen.Length - 2);
                    }
                    // Sub-items get GlobalConstants.preStringOfSubItem in front of all three
                    // names, and isSubItem is passed on to the option printers.
                    if (CNN.isSubItem(ID))
                    {
                        nameen = GlobalConstants.preStringOfSubItem + nameen;
                        namech = GlobalConstants.preStringOfSubItem + namech;
                        namechen = GlobalConstants.preStringOfSubItem + namechen;
                        isSubItem = true;
                    }
                    else
                    {
                        isSubItem = false;
                    }
                    // This check only ever sets the flag, and it runs after the isSubItem check,
                    // so a dish matching both gets the prefix twice.
                    if (CNN.isJumpSubItem(ID))
                    {
                        nameen = GlobalConstants.preStringOfSubItem + nameen;
                        namech = GlobalConstants.preStringOfSubItem + namech;
                        namechen = GlobalConstants.preStringOfSubItem + namechen;
                        isSubItem = true;
                    }
                    // The employee-dish marker takes precedence over the free-dish tag. Both
                    // append only to nameen and namech, so namechen is unchanged.
                    if (empdishbool)
                    {
                        nameen += " (EMP)";
                        namech += " (EMP)";
                    }
                    else
                    {
                        if (freedishbool && CNN.config("KitchenFreeDishTag").Length > 0)
                        {
                            nameen += CNN.config("KitchenFreeDishTag");
                            namech += CNN.config("KitchenFreeDishTag");
                        }
                    }
                    double subfee = 0;
                    // The sub-fee is the sum of subfee × item over the child rows; for example,
                    // two children at 1.50 × 2 and 0.50 × 1 give 3.50.
                    foreach (DataRow childdr in psParentDr)
                    {
                        double tmpsubfee = Convert.ToDouble(childdr["subfee"]);
                        int childitem = Convert.ToInt32(childdr["item"]);
                        subfee += tmpsubfee * childitem;
                    }
                    double totalitemprice;
                    // A deleted row is priced 0. Otherwise, amount × qty + fee has the sub-fee
                    // taken off when it is positive; for example, 8 × 2 + 1 − 3.50 gives 13.50.
                    if (CNN.GetBoolean(dr["deleted"]))
                    {
                        totalitemprice = 0;
                    }
                    else
                    {
                        totalitemprice = amount * qty + fee;
                        if (subfee > 0)
                        {
                            totalitemprice = amount * qty + fee - subfee;
                        }
                    }
                    string qtystr = "";
                    // The quantity prefix is shown for any quantity other than 1, or for 1 when
                    // Print1xFor1Dish is set, but never for scale items. Otherwise three spaces
                    // hold the column.
                    if ((qty != 1 ||  CNN.boolConfig("Print1xFor1Dish"))&&!CNN.IsScaleItem(special))
                    {
                        qtystr = Common.Globals.rdstr(qty.ToString(), 5).Trim() + AfterNumber + " ";
                    }
                    else
                    {
                        qtystr = "   ";
                    }
                    //如果KitchenPrice=false不打印价格
                    string amountstr;
                    // The amount text is resolved in stages, each later step replacing the earlier
                    // one: FREE or the price (divided notation "/N" when split), then the EMP
                    // mark, the KitchenPrice switch, zero suppression, and finally the void tag.
                    if (freedishbool)
                        amountstr = "FREE";
                    else
                    {
                        if(SplitOrderMode =="1")
                        {
                            amountstr = Common.Globals.rdm(totalitemprice) +"/"+ iTotalSplitNum;
                        }
                        else
                        {
                            amountstr = Common.Globals.rdm(totalitemprice);
                        }
                    }
                        // The employee mark replaces FREE or the price text.
                        if (empdishbool)
                            amountstr = " (EMP)";
                    // With KitchenPrice off the amount is blanked here, but a deleted row still
                    // gets its void tag two steps later.
                    if (!CNN.GetBoolean(CNN.getPreContent("KitchenPrice")))
                    {
                        amountstr = "";
                    }
                    // The comparison is against the literal text "0.00" after trimming.
                    if (CNN.boolConfig("NoPrintZeroPrice") && amountstr.Trim() == "0.00") amountstr = "";
                    // Language 1 gets the VoidedDishTagPrintCnText tag in brackets; every other
                    // language gets "(VOID)".
                    if (CNN.GetBoolean(dr["deleted"]))
                    {
                        amountstr = languageid == 1 ? "(" + CNN.VoidedDishTagPrintCnText + ")" : "(VOID)";
                    }
                    // With QuantityPrintAfterPrice, the quantity moves after the amount as "(xN)"
                    // only when qty > 1, and the leading quantity column is dropped for every row.
                    if (CNN.boolConfig("QuantityPrintAfterPrice"))
                    {
                        if(qty>1)
                            amountstr = amountstr + "(x"+ Common.Globals.rdstr(qty.ToString(), 5).Trim() + ")";
                        qtystr = "";
                    }
                    // Languages 0, 1 and 3 each print one dish line, then the description line,
                    // then the options through SpMenuPrintSetK, passing 0, 1 or 3 as the language
                    // code.
                    if (languageid == 0)
                    {
                        MenuPrintSet(qtystr, GlobalFunctions.RemoveComma(nameen), amountstr, e.Graphics, pagecharscount, ref data, CNN.getPreFontName("kitchen", "dishen1"), CNN.getPreFontSize("kitchen", "dishen1"), CNN.getPreFontStyle("kitchen", "dishen1"), CNN.getPreFontCenter("kitchen", "dishen1"), iscolor);
                        if (special != "")
                        {
                            strTime = CNN.SetScalePrintString(special, qty, amount);
                            PrintModule.AddData(ref data, strTime, CNN.getPreFontName("kitchen", "specialen1"), CNN.getPreFontSize("kitchen", "specialen1"), CNN.getPreFontStyle("kitchen", "specialen1"), CNN.getPreFontCenter("kitchen", "specialen1"));
                        }
                        if(!CNN.boolConfig("NotPrintSpecialInKitchen"))
                            SpMenuPrintSetK(psParentDr, e.Graphics, 0, isSubItem, ref data, CNN.getPreFontName("kitchen", "specialen1"), CNN.getPreFontSize("kitchen", "specialen1"), CNN.getPreFontStyle("kitchen", "specialen1"), CNN.getPreFontCenter("kitchen", "specialen1"), CNN.boolConfig("NeedPrintColor"),SplitOrderMode,iTotalSplitNum,index,qty);
                    }
                    else if (languageid == 1)
                    {
                        MenuPrintSet(qtystr, GlobalFunctions.RemoveComma(namech), amountstr, e.Graphics, pagecharscount, ref data, CNN.getPreFontName("kitchen", "dishec1"), CNN.getPreFontSize("kitchen", "dishcn1"), CNN.getPreFontStyle("kitchen", "dishcn1"), CNN.getPreFontCenter("kitchen", "dishcn1"), iscolor);
                        if (special != "")
                        {
                            strTime = CNN.SetScalePrintString(special, qty, amount);
                            PrintModule.AddData(ref data, strTime, CNN.getPreFontName("kitchen", "specialcn1"), CNN.getPreFontSize("kitchen", "specialcn1"), CNN.getPreFontStyle("kitchen", "specialcn1"), CNN.getPreFontCenter("kitchen", "specialcn1"));
                        }
                        if (!CNN.boolConfig("NotPrintSpecialInKitchen"))
                            SpMenuPrintSetK(psParentDr, e.Graphics, 1, isSubItem, ref data, CNN.getPreFontName("kitchen", "specialcn1"), CNN.getPreFontSize("kitchen", "specialcn1"), CNN.getPreFontStyle("kitchen", "specialcn1"), CNN.getPreFontCenter("kitchen", "specialcn1"), CNN.boolConfig("NeedPrintColor"), SplitOrderMode, iTotalSplitNum,index,qty);

                    }else if (languageid == 3)
                    {
                        MenuPrintSet(qtystr, GlobalFunctions.RemoveComma(namechen), amountstr, e.Graphics, pagecharscount, ref data, CNN.getPreFontName("kitchen", "dishec1"), CNN.getPreFontSize("kitchen", "dishcn1"), CNN.getPreFontStyle("kitchen", "dishcn1"), CNN.getPreFontCenter("kitchen", "dishcn1"), iscolor);
                        if (special != "")
                        {
                            strTime = CNN.SetScalePrintString(special, qty, amount);
                            PrintModule.AddData(ref data, strTime, CNN.getPreFontName("kitchen", "specialcn1"), CNN.getPreFontSize("kitchen", "specialcn1"), CNN.getPreFontStyle("kitchen", "specialcn1"), CNN.getPreFontCenter("kitchen", "specialcn1"));
                        }
                        if (!CNN.boolConfig("NotPrintSpecialInKitchen"))
                            SpMenuPrintSetK(psParentDr, e.Graphics, 3, isSubItem, ref data, CNN.getPreFontName("kitchen", "specialcn1"), CNN.getPreFontSize("kitchen", "specialcn1"), CNN.getPreFontStyle("kitchen", "specialcn1"), CNN.getPreFontCenter("kitchen", "specialcn1"), CNN.boolConfig("NeedPrintColor"), SplitOrderMode, iTotalSplitNum, index, qty);
                        

                    }
                    else if (languageid == 2)
                    {
                        // Language 2 prints the dish twice. The first line carries the amount and
                        // the priced options; the second line carries only a void tag and uses
                        // SpMenuPrintSetKNoPrice, so a price appears once. LangSeqPrint 1 puts the
                        // namech line first.
                        if (CNN.intConfig("LangSeqPrint") == 1)//先中后英
                        {
                            if (CNN.GetBoolean(dr["deleted"]))
                                amountstr = "(" + CNN.VoidedDishTagPrintCnText + ")";
                            MenuPrintSet(qtystr, GlobalFunctions.RemoveComma(namech), amountstr, e.Graphics, pagecharscount, ref data, CNN.getPreFontName("kitchen", "dishec1"), CNN.getPreFontSize("kitchen", "dishcn1"), CNN.getPreFontStyle("kitchen", "dishcn1"), CNN.getPreFontCenter("kitchen", "dishcn1"), iscolor);
                            if(!CNN.boolConfig("NotPrintSpecialInKitchen"))
                                SpMenuPrintSetK(psParentDr, e.Graphics, 1, isSubItem, ref data, CNN.getPreFontName("kitchen", "specialcn1"), CNN.getPreFontSize("kitchen", "specialcn1"), CNN.getPreFontStyle("kitchen", "specialcn1"), CNN.getPreFontCenter("kitchen", "specialcn1"), CNN.boolConfig("NeedPrintColor"), SplitOrderMode, iTotalSplitNum, index, qty);
                        }
                        else
                        {
                            if (CNN.GetBoolean(dr["deleted"]))
                                amountstr = "(VOID)";
                            MenuPrintSet(qtystr, GlobalFunctions.RemoveComma(nameen), amountstr, e.Graphics, pagecharscount, ref data, CNN.getPreFontName("kitchen", "dishen1"), CNN.getPreFontSize("kitchen", "dishen1"), CNN.getPreFontStyle("kitchen", "dishen1"), CNN.getPreFontCenter("kitchen", "dishen1"), iscolor);
                            if (!CNN.boolConfig("NotPrintSpecialInKitchen"))
                                SpMenuPrintSetK(psParentDr, e.Graphics, 0, isSubItem, ref data, CNN.getPreFontName("kitchen", "specialen1"), CNN.getPreFontSize("kitchen", "specialen1"), CNN.getPreFontStyle("kitchen", "specialen1"), CNN.getPreFontCenter("kitchen", "specialen1"), CNN.boolConfig("NeedPrintColor"), SplitOrderMode, iTotalSplitNum, index, qty);
                        }
                        
                        if (special != "")
                        {
                            strTime = CNN.SetScalePrintString(special, qty, amount);
                            PrintModule.AddData(ref data, strTime, CNN.getPreFontName("kitchen", "specialen1"), CNN.getPreFontSize("kitchen", "specialen1"), CNN.getPreFontStyle("kitchen", "specialen1"), CNN.getPreFontCenter("kitchen", "specialen1"));
                        }
                        // The amount text is cleared so that the second-language line shows no
                        // price; only deleted rows get a tag on it.
                        amountstr = "";
                        if (CNN.intConfig("LangSeqPrint") == 1)//先中后英
                        {
                            if (CNN.GetBoolean(dr["deleted"]))
                                amountstr = "(VOID)";
                            MenuPrintSet(qtystr, GlobalFunctions.RemoveComma(nameen), amountstr, e.Graphics, pagecharscount, ref data, CNN.getPreFontName("kitchen", "dishen1"), CNN.getPreFontSize("kitchen", "dishen1"), CNN.getPreFontStyle("kitchen", "dishen1"), CNN.getPreFontCenter("kitchen", "dishen1"), iscolor);
                            if(!CNN.boolConfig("NotPrintSpecialInKitchen"))
                                SpMenuPrintSetKNoPrice(psParentDr, e.Graphics, 0, isSubItem, ref data, CNN.getPreFontName("kitchen", "specialen1"), CNN.getPreFontSize("kitchen", "specialen1"), CNN.getPreFontStyle("kitchen", "specialen1"), CNN.getPreFontCenter("kitchen", "specialen1"), CNN.boolConfig("NeedPrintColor"), SplitOrderMode, iTotalSplitNum,index);
                        }
                        else
                        {
                            if (CNN.GetBoolean(dr["deleted"]))
                                amountstr = "(" + CNN.VoidedDishTagPrintCnText + ")";
                            MenuPrintSet(qtystr, GlobalFunctions.RemoveComma(namech), amountstr, e.Graphics, pagecharscount, ref data, CNN.getPreFontName("kitchen", "dishec1"), CNN.getPreFontSize("kitchen", "dishcn1"), CNN.getPreFontStyle("kitchen", "dishcn1"), CNN.getPreFontCenter("kitchen", "dishcn1"), iscolor);
                            if (!CNN.boolConfig("NotPrintSpecialInKitchen"))
                                SpMenuPrintSetKNoPrice(psParentDr, e.Graphics, 1, isSubItem, ref data, CNN.getPreFontName("kitchen", "specialcn1"), CNN.getPreFontSize("kitchen", "specialcn1"), CNN.getPreFontStyle("kitchen", "specialcn1"), CNN.getPreFontCenter("kitchen", "specialcn1"), CNN.boolConfig("NeedPrintColor"), SplitOrderMode, iTotalSplitNum, index);
                        }

                    }
                    // KitchenDishBlank adds spacing rows between dishes, but never after the last
                    // row in al.
                    int effecttr = CNN.intConfig("KitchenDishBlank");
                    if (i < al.Count - 1 && effecttr > 0)
                    {
                        PrintModule.AddData(ref data, " ", FontName[1], effecttr);
                    }
                    // The Void Tag End marker follows deleted rows when
                    // PrintVoidInformationToKitchen is set, except after the last row.
                    if (CNN.GetBoolean(dr["deleted"])&&CNN.GetBoolean(CNN.getPreContent("PrintVoidInformationToKitchen")) && i<al.Count-1)
                    {
                        {
                            PrintModule.AddData(ref data, "---- Void Tag End  ----", CNN.getPreFontName("kitchen", "voidedcn"), CNN.getPreFontSize("kitchen", "voidedcn"), CNN.getPreFontStyle("kitchen", "voidedcn"), CNN.getPreFontCenter("kitchen", "voidedcn"), CNN.boolConfig("NeedPrintColor"));
                        }
                    }
                }
            }
            PrintModule.AddData(ref data, "TAG:Price End.", FontName[1], 4);
            // As with the top padding, the loop adds setting + 1 blank rows.
            for (int i = 0; i <= CNN.intConfig("BlankNoInKitchenBottom"); i++)
            {
                PrintModule.AddData(ref data, " ", FontName[1], 4);
            }
            PrintModule.AddData(ref data, CNN.Print_Line, FontName[3], 10, 0, CNN.getPreFontCenter("kitchen", "line2"));
            // All collected rows are drawn onto this page at PrintAreaWidth; nothing is drawn
            // before this call.
            PrintModule.PrintData(sender, e, data, PrintAreaWidth);
        }
    }
}

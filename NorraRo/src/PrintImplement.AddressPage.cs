/*
 * Builds the rows of a kitchen-style ticket in a print table through Common.PrintModule.AddData,
 * and Address_PrintPage hands that table to Common.PrintModule.PrintData. The helpers format
 * special-instruction lines with their fees, pad a name and a price into one line that fits the
 * print width, format a percentage discount, and cap coupon totals. Address_PrintPage is a
 * PrintPage handler that reads its printer row index from the PrintDocument's DocumentName, so
 * that name must hold a valid index into CNN.printertb before printing starts. The methods read
 * shared fields of the class, such as OrderID, OrderType, customer details and PrintAreaWidth, and
 * Address_PrintPage may overwrite cphone.
 */
using System;
using System.Data;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using System.Data.SqlClient;
using MySql.Data.MySqlClient;
using System.Data.SQLite;
using System.Drawing.Text;
using System.Drawing.Imaging;
namespace NorraRo
{
    public partial class PrintImplement
    {
        /// <summary>
        /// Adds one line per row for which CNN.getspecialname succeeds and skips the others. The
        /// fee is qty × subfee × item; for example, qty 2, subfee 1.50 and item 1 give 3.00,
        /// printed as "namex2=3.00".
        /// </summary>
        private void SpMenuPrintSetK(DataRow[] myDataRows,Graphics e, int isEnlang, bool isSubItemFlag,
            ref DataTable tbPrint, string sFontName, int iFontSize, int iFontStyle, string sPrintStyle, bool isColor, string splitM, int splitN, int iPrinterID, double qty)
        {
            foreach (DataRow dr in myDataRows)
            {
                int SpID = Convert.ToInt32(dr["specialid"]), SpMethodID = Convert.ToInt32(dr["methodid"]);
                double itemSubFee = qty * Convert.ToDouble(dr["subfee"]);
                int itemQTY = Convert.ToInt32(dr["item"]);
                string sTmp = "";
                if (CNN.getspecialname(SpID, ref sTmp, iPrinterID, isEnlang))
                {
                    // A fee that is zero or negative leaves the text empty, so only the name
                    // prints.
                    string subFee = (itemSubFee * itemQTY) > 0 ? Common.Globals.StringFormat(itemSubFee * itemQTY, "0.00") : string.Empty;
                    if (splitM == "1")
                    {
                        // In split mode "1" the fee is shown over the split count, for example
                        // "3.00/2".
                        subFee = (itemSubFee * itemQTY) > 0 ? Common.Globals.StringFormat(itemSubFee * itemQTY, "0.00") + "/" + splitN.ToString().Trim() : string.Empty;
                    }

                    // The amount after "=" already includes qty, because itemSubFee was multiplied
                    // by it.
                    if (qty > 1 && itemSubFee * itemQTY > 0)
                        sTmp = sTmp + 'x' + qty + "=" + subFee;
                    else if (itemSubFee * itemQTY > 0)
                        sTmp = sTmp + " " + subFee;

                    string subSign = "";
                    if (isSubItemFlag)
                        subSign = GlobalConstants.preStringOfSubItem;
                    string blank = "";
                    // The count prefix appears only when the item count is not 1; for example, 3
                    // gives "3 ".
                    if (itemQTY != 1) blank = itemQTY.ToString().Trim() + " ";
                    Common.PrintModule.AddData(ref tbPrint, strBlankBeforeSpec + subSign + CNN.getSpecialMethod(SpMethodID, isEnlang) + " " + blank + sTmp, sFontName, iFontSize, iFontStyle, sPrintStyle, isColor);
                }
            }
        }
        private void TotalPrintSet(string MenuName, string MenuPrice, Graphics e, ref DataTable tbPrint, string sFontName, int iFontSize, int iFontStyle, string sPrintStyle)
        {
            bool isColor = false;
            MenuPrice = MenuPrice.Trim();
            // Full-width parentheses become ASCII ones before the text is measured.
            MenuName = MenuName.Trim().Replace("（", "(").Replace("）", ")");

            // The font is built from the same settings that AddData receives, so the padding is
            // measured in the font that will print.
            Font font = Common.PrintModule.getFont(sFontName, iFontSize, iFontStyle);

            string printAll = getPrintStr(MenuName, MenuPrice, font, e);
            Common.PrintModule.AddData(ref tbPrint, printAll, sFontName, iFontSize, iFontStyle, sPrintStyle, isColor);
        }

        /// <summary>
        /// Adds spaces between the left and right text until the measured width plus half a space
        /// reaches PrintAreaWidth - 10. The check uses the width of the previous string, so the
        /// returned string is the first one that passes that limit, or the one with 49 spaces once
        /// the 50 passes run out. When the two parts alone are already too wide, they come back
        /// joined with no space.
        /// </summary>
        private string getPrintStr(string printLeft, string PrintRight, Font tmpFont, Graphics e)
        {

            // The width of one space sets the half-space margin in the check below.
            int addQty = getGrapStrSize(e, " ", tmpFont);

            int j = 0;
            string printAll = "";
            int w = 0;
            for (int i = 0; i < 50; i++)
            {
                if (w + addQty / 2 < PrintAreaWidth - 10)
                {
                    
                    printAll = printLeft + Common.Globals.rdstr(" ", j) + PrintRight;
                    j++;
                    w = getGrapStrSize(e, printAll, tmpFont);
                }
            }
            return printAll;
        }


        private string addPercentageDiscount(double percentage)
        {
            string DiscountStr = "";
            // Zero gives no text; any other value becomes, for example, 12.5 → "(12.50%)".
            if (percentage == 0.0)
            {
                DiscountStr = "";
            }
            else
            {
                DiscountStr = "(" + string.Format("{0:0.00}", percentage) + "%)";
            }
            return DiscountStr;
        }

        /// <summary>
        /// Sums each coupon's fee, computed against the same total, and returns the smaller of that
        /// sum and the total. For example, coupons of 15 and 10 on a total of 20 return 20.
        /// </summary>
        private double countCouponFee(double countTotal)
        {
            double CouponFeeTotal = 0.0;
            double resultCouponFee = 0.0;
            foreach (Coupon tmp in CouponList)
            {
                CouponFeeTotal += tmp.getCouponFee(countTotal);
            }
           
            if (CouponFeeTotal < countTotal)
                resultCouponFee = CouponFeeTotal;
            else
                resultCouponFee = countTotal;  //coupon fee cannot bigger than total.
           
            return resultCouponFee;
        }
        private void Address_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
        {
             DataTable tbPrint = Common.PrintModule.getTbPrint();
            // int.Parse throws when DocumentName is not numeric. An index outside the printer
            // table shows a message and adds nothing to the page.
            int printContentIndex = int.Parse(((System.Drawing.Printing.PrintDocument)sender).DocumentName);
            if ((printContentIndex > (CNN.printertb.Rows.Count - 1)) || (printContentIndex <0))
            {
                MessageBox.Show("PrintID: " + printContentIndex + " not found.");
                return;
            }
            int printLanguage = System.Convert.ToInt32(CNN.printertb.Rows[printContentIndex]["language"]);
            // Any language value outside 0–3 falls back to 1.
            if (printLanguage < 0 || printLanguage > 3)
                printLanguage = 1;
            ArrayList printerrow = gblprinterrow[printContentIndex];
            string splitM = CNN.SplitMode(OrderID), splitFrom = CNN.SplitFrom(OrderID);
            // An order not split from another counts as its own source. CNum is the split count
            // plus one, so it includes the original order.
            if (splitFrom == "") splitFrom = OrderID.ToString();
            int CNum = CNN.SplitNum(Convert.ToInt32(splitFrom)) + 1;

            #region "Intial output"

            // The loop runs for `<=`, so a setting of 2 adds three blank lines.
            for (int jj = 0; jj <= CNN.intConfig("BlankNoInKitchenTop"); jj++)
            {
                Common.PrintModule.AddData(ref tbPrint, " ",  FontName[1], 4);                
            }
            // Uses the print time with today's date, or the order's own time and date when
            // PrintTimeUseOrderTime is set.
            string strValue = printtime.ToShortTimeString() + " " + System.DateTime.Today.ToShortDateString();
            if (CNN.boolConfig("PrintTimeUseOrderTime"))
                strValue = (orderTime.ToShortTimeString() + " " + orderTime.ToShortDateString());

            Common.PrintModule.AddData(ref tbPrint, strValue, CNN.getPreFontName("kitchen", "printtime"),
                CNN.getPreFontSize("kitchen", "printtime"), CNN.getPreFontStyle("kitchen", "printtime"), CNN.getPreFontCenter("kitchen", "printtime"));

            string cn = CNN.OrdertypesCn[OrderType];
            string en = CNN.OrdertypesEn[OrderType];
            // Clearing en stops language 2 from printing the same name twice.
            if (en == cn)
                en = "";

            //Get 2ed language
            if (CNN.Lang3 && printLanguage == 3)
            {
                // Language 3 keeps the text after the separator, language 1 the text before it.
                // For example, with "/" as the separator, "A/B" gives "B" or "A". Without the
                // separator, the name stays whole.
                int idx = cn.IndexOf(CNN.config("ThirdLanguageSeparator"));
                if (idx !=-1)
                    cn = cn.Substring(idx + 1);
            }

            //No 3ed
            if (CNN.Lang3 && printLanguage == 1)
            {
                int idx = cn.IndexOf(CNN.config("ThirdLanguageSeparator"));
                if (idx != -1)
                cn = cn.Substring(0, idx);
            }

            if (CNN.GetBoolean(CNN.getPreContent("TodaysIDinKitchen")))
            {
                // Language 0 prints only the English type name, language 2 both names, and
                // languages 1 and 3 only cn. The day's order number follows "#".
                strValue = ((printLanguage == 0 ? "" : (printLanguage == 2 ? cn + " " + en : cn)) +
                    (printLanguage == 0 ? CNN.OrdertypesEn[OrderType] : "")
                    + " #" + TodaysID.ToString().Trim()) + SplitChr;
                // IDs above 99 drop leading and trailing whitespace.
                if (TodaysID > 99) strValue = strValue.Trim();
            }
            else
                strValue = (printLanguage == 0 ? "" : (printLanguage == 2 ? cn + " " + en : cn)) +
                                        (printLanguage == 0 ? CNN.OrdertypesEn[OrderType] : "");

            Common.PrintModule.AddData(ref tbPrint, strValue, CNN.getPreFontName("kitchen", "ordertype"),
                CNN.getPreFontSize("kitchen", "ordertype"), CNN.getPreFontStyle("kitchen", "ordertype"), CNN.getPreFontCenter("kitchen", "ordertype"));
            if (splitM == "1") //Split by Amount
            {
                // The source order shows how many orders it was split into, and each split-off
                // order shows the source's daily number.
                if (OrderID == Convert.ToInt32(splitFrom))  // From
                    strValue = "(Split by Amount to [" + CNum + "] orders)";
                else
                    strValue = "(Split by Amount from :#" + CNN.getTodaysID(Convert.ToInt32(splitFrom)) + ")";

                Common.PrintModule.AddData(ref tbPrint, strValue, CNN.getPreFontName("kitchen", "line1"),
                   CNN.getPreFontSize("kitchen", "line1"), CNN.getPreFontStyle("kitchen", "line1"), CNN.getPreFontCenter("kitchen", "line1"), true);
            }
            Common.PrintModule.AddData(ref tbPrint, CNN.Print_Line, FontName[3], 10, 0, CNN.getPreFontCenter("kitchen", "line1"));
            // The customer block prints only for a known customer (cid > -1) when PackagePrintAddr
            // is set or OrderType is 0.
            if (cid > -1 && (PackagePrintAddr || OrderType == 0))
            {
                if (!caddr.Equals(string.Empty))
                {
                    Font addrFont = Common.PrintModule.getFont(CNN.getPreFontName("kitchen", "DeliverAddress"), CNN.getPreFontSize("kitchen", "DeliverAddress"),
                        CNN.getPreFontStyle("kitchen", "DeliverAddress"));
                    Common.PrintModule.AddData(ref tbPrint, CNN.FormatAddress(e.Graphics, addrFont, caddr), CNN.getPreFontName("kitchen", "DeliverAddress"),
                        CNN.getPreFontSize("kitchen", "DeliverAddress"), CNN.getPreFontStyle("kitchen", "DeliverAddress"), CNN.getPreFontCenter("kitchen", "DeliverAddress"));

                    Common.PrintModule.AddData(ref tbPrint, (ccity + "," + czip), CNN.getPreFontName("kitchen", "CityZip"),
                        CNN.getPreFontSize("kitchen", "CityZip"), CNN.getPreFontStyle("kitchen", "CityZip"), CNN.getPreFontCenter("kitchen", "CityZip"));

                }
                strValue = "Customer: " + cname;

                // The name uses the "check" font settings but the "kitchen" centering setting.
                Common.PrintModule.AddData(ref tbPrint, "Customer: " + cname, CNN.getPreFontName("check", "CustName"),
                    CNN.getPreFontSize("check", "CustName"), CNN.getPreFontStyle("check", "CustName"), CNN.getPreFontCenter("kitchen", "CustName"));


                if (!cphone.Equals(string.Empty))
                {
                    if (CNN.boolConfig("CustInfoSeparatePhone"))
                    {
                        // Regroups the digits into 3-3-rest after removing dashes and dots. For
                        // example, "555.123.4567" becomes "555-123-4567" and "12345" becomes
                        // "123-45". With fewer than three digits, the phone is left as it was. The
                        // field itself is overwritten.
                        string strPhone = cphone.Replace("-", "").Replace(".", "");

                        if (strPhone.Length == 3)
                            cphone = strPhone + "-";
                        if (strPhone.Length > 3 && strPhone.Length < 6)
                            cphone = strPhone.Substring(0, 3) + "-" +
                                    strPhone.Substring(3);
                        if (strPhone.Length == 6)
                            cphone = strPhone.Substring(0, 3) + "-" +
                                    strPhone.Substring(3, 3) + "-";
                        if (strPhone.Length > 6)
                            cphone = strPhone.Substring(0, 3) + "-" +
                            strPhone.Substring(3, 3) + "-" +
                            strPhone.Substring(6);

                    }
                    strValue = "Phone: " + cphone;

                    Common.PrintModule.AddData(ref tbPrint, strValue, CNN.getPreFontName("kitchen", "phone"),
                        CNN.getPreFontSize("kitchen", "phone"), CNN.getPreFontStyle("kitchen", "phone"), CNN.getPreFontCenter("kitchen", "phone"));

                }
            }

            #endregion

            Common.PrintModule.AddData(ref tbPrint, ".", FontName[1], 4);
            // Adds one more blank line when this printer's row list has fewer than two entries.
            if (printerrow.Count < 2)
            {
                Common.PrintModule.AddData(ref tbPrint, " ", FontName[1], 4);
            }

            // Renders all the rows collected in tbPrint onto the page within PrintAreaWidth.
            Common.PrintModule.PrintData(sender, e, tbPrint, PrintAreaWidth);
        }
    }
}

/*
 * Builds a ticket for one printer and sends it to that printer's port. It fills a print table from
 * the shared print module in order: blank top lines, the print time, the order type (with today's
 * order number when configured), a split notice, a separator line, then the customer's address,
 * name and phone for order type 0 with a customer id set. The language comes from the printer's
 * row in the printer table, and each line's font comes from settings keyed by section and field.
 * It reads OrderID, OrderType, TodaysID and the customer fields held elsewhere in the partial
 * class.
 */
#region Using Directives

using System;
using System.Data;
using System.Collections;
using System.Data.SQLite;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using Common;
using POSLink;


#endregion

namespace NorraRo
{
    using PrintModule = Common.PrintModule;
    public partial class PrintNoDriver
    {
        private void Address_PrintPage(string PrinterPort, int printerid)
        {
            DataTable tb = Common.PrintModule.getTbPrint();
            int language = Convert.ToInt32(CNN.printertb.Rows[printerid]["language"]);
            // Any configured language outside 0 to 3 falls back to 1, so a stored 5 prints as
            // language 1.
            if (language < 0 || language > 3) language = 1;

            ArrayList printerrow = gblprinterrow[printerid];

            string split = CNN.SplitMode(OrderID);

            string splitfrom = CNN.SplitFrom(OrderID);
            // An empty result means the order was not split from another, so the order itself is
            // the source; with SplitNum returning 2, totalorders is 3.
            if (splitfrom == "") splitfrom = OrderID.ToString();
            int totalorders = CNN.SplitNum(Convert.ToInt32(splitfrom)) + 1;

            //print some of blank lines on top of ticket for some of paper cutter
            for (int i = 0; i <= CNN.intConfig("BlankNoInKitchenTop"); i++)
            {
                PrintModule.AddData(ref tb, " ", FontName[1], 4);
            }

            string line;

            //print time
            line = printtime.ToShortTimeString() + " " + System.DateTime.Today.ToShortDateString();
            PrintModule.AddData(ref tb, line, CNN.getPreFontName("kitchen", "printtime"), CNN.getPreFontSize("kitchen", "printtime"), CNN.getPreFontStyle("kitchen", "printtime"), CNN.getPreFontCenter("kitchen", "printtime"));

            //print ordertype
            string ordertype = CNN.OrdertypesCn[OrderType];
            int pos;
            // With a third language enabled, the order type name holds two texts joined by the
            // separator. Language 3 keeps the part after it and language 1 the part before, so
            // "A|B" with "|" gives "B" or "A". Without the separator the whole name stays.
            if (CNN.Lang3 && language == 3)
            {
                pos = ordertype.IndexOf(CNN.config("ThirdLanguageSeparator"));
                if (pos != -1) ordertype = ordertype.Substring(pos + 1);
            }
            if (CNN.Lang3 && language == 1)
            {
                pos = ordertype.IndexOf(CNN.config("ThirdLanguageSeparator"));
                if (pos != -1) ordertype = ordertype.Substring(0, pos);
            }
            if (CNN.GetBoolean(CNN.getPreContent("TodaysIDinKitchen")))
            {
                // Language 0 prints the English name, 1 and 3 print the trimmed name from above,
                // and 2 prints that name followed by the English one.
                switch (language)
                {
                    case 0:
                        line = CNN.OrdertypesEn[OrderType];
                        break;
                    case 1:
                    case 3:
                        line = ordertype;
                        break;
                    default:
                        line = ordertype + " " + CNN.OrdertypesEn[OrderType];
                        break;
                }
                // Today's order number and SplitChr are added only in this branch; the else branch
                // builds the same text without them.
                line += "   #" + TodaysID.ToString().Trim() + SplitChr;
            }
            else
            {
                switch (language)
                {
                    case 0:
                        line = CNN.OrdertypesEn[OrderType];
                        break;
                    case 1:
                    case 3:
                        line = ordertype;
                        break;
                    default:
                        line = ordertype + " " + CNN.OrdertypesEn[OrderType];
                        break;
                }
            }
            PrintModule.AddData(ref tb, line, CNN.getPreFontName("kitchen", "ordertype"), CNN.getPreFontSize("kitchen", "ordertype"), CNN.getPreFontStyle("kitchen", "ordertype"), CNN.getPreFontCenter("kitchen", "ordertype"));

            if (split == "1")
            {
                // The source order states how many orders it was split into, while each split-off
                // order points back to the source by its today's id.
                if (OrderID == Convert.ToInt32(splitfrom))
                {
                    line = "(Split by Amount to [" + totalorders + "] orders)";
                }
                else
                {
                    line = "(Split by Amount from :#" + CNN.getTodaysID(Convert.ToInt32(splitfrom)) + ")";
                }
                PrintModule.AddData(ref tb, line, CNN.getPreFontName("kitchen", "line1"), CNN.getPreFontSize("kitchen", "line1"), CNN.getPreFontStyle("kitchen", "line1"), CNN.getPreFontCenter("kitchen", "line1"), true);
            }

            //print the line
            PrintModule.AddData(ref tb, CNN.EscLine, CNN.getPreFontName("kitchen", "line1"), CNN.getPreFontSize("kitchen", "line1"), CNN.getPreFontStyle("kitchen", "line1"), CNN.getPreFontCenter("kitchen", "line1"));


            //print address
            if (cid > -1 && OrderType == 0)
            {
                // Address and city/zip lines are skipped when no address is stored, but the
                // customer line below is still printed.
                if (!caddr.Equals(string.Empty))
                {
                    Font fontAddress;
                    fontAddress = PrintModule.getFont(CNN.getPreFontName("kitchen", "DeliverAddress"), CNN.getPreFontSize("kitchen", "DeliverAddress"), CNN.getPreFontStyle("kitchen", "DeliverAddress"));
                    PrintModule.AddData(ref tb, CNN.FormatAddress(fontAddress, caddr), CNN.getPreFontName("kitchen", "DeliverAddress"), CNN.getPreFontSize("kitchen", "DeliverAddress"), CNN.getPreFontStyle("kitchen", "DeliverAddress"), CNN.getPreFontCenter("kitchen", "DeliverAddress"));
                    PrintModule.AddData(ref tb, ccity + "," + czip, CNN.getPreFontName("kitchen", "CityZip"), CNN.getPreFontSize("kitchen", "CityZip"), CNN.getPreFontStyle("kitchen", "CityZip"), CNN.getPreFontCenter("kitchen", "CityZip"));
                }

                line = "Customer: " + cname;
                // The name uses the check section's font name, size and style but the kitchen
                // section's centering.
                PrintModule.AddData(ref tb, "Customer: " + cname, CNN.getPreFontName("check", "CustName"), CNN.getPreFontSize("check", "CustName"), CNN.getPreFontStyle("check", "CustName"), CNN.getPreFontCenter("kitchen", "CustName"));

                if (!cphone.Equals(string.Empty))
                {
                    line = "Phone: " + cphone;
                    PrintModule.AddData(ref tb, line, CNN.getPreFontName("kitchen", "phone"), CNN.getPreFontSize("kitchen", "phone"), CNN.getPreFontStyle("kitchen", "phone"), CNN.getPreFontCenter("kitchen", "phone"));
                }
            }

            // A "." line ends the ticket body.
            PrintModule.AddData(ref tb, ".", FontName[1], 4);

            // Printers whose row has fewer than two entries get one more blank line at the bottom.
            if (printerrow.Count < 2)
            {
                PrintModule.AddData(ref tb, " ", FontName[1], 4);
            }


            // The finished table goes to the port in one call, so every line must be added before
            // this point.
            CNN.PrintData(PrinterPort, tb);
        }


    }
}

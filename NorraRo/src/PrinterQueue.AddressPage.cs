/*
 * Builds an address ticket for one printer as rows in a print table, then stores that table
 * instead of drawing it directly. The sender's DocumentName gives the printer row, which sets the
 * language and the final storage call. Rows are added in order: top blank lines, print time, order
 * type (optionally with today's ID), a split note, a separator line, and for delivery orders the
 * address, customer and phone. Each row takes its font from the "kitchen" preset entries.
 */
using System;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Collections;

namespace NorraRo
{
	public partial class PrinterQueue
	{
		private void Address_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
		{
			DataTable tbPrint = Common.PrintModule.getTbPrint();
			// DocumentName must hold the printer row index as integer text, or int.Parse throws.
			int i = int.Parse(((PrintDocument)sender).DocumentName);
			int lang = Convert.ToInt32(CNN.printertb.Rows[i]["language"]);
			// Any language outside 0–3 falls back to 1, the Chinese branch below.
			if ((lang < 0) || (lang > 3)) lang = 1;

			ArrayList order =(ArrayList) gblprinterrow[i];

			// An empty SplitFrom result makes the order its own origin; splitnum adds one to
			// SplitNum, so a result of 2 prints "[3] orders".
			string splitmode = CNN.SplitMode(OrderID);
			string originID = CNN.SplitFrom(OrderID);
			if (originID == "")
				originID = OrderID.ToString();
			int splitnum = CNN.SplitNum(Convert.ToInt32(originID))+1; 

			int k;
			// The loop uses <=, so it runs config value plus one times: a setting of 0 still gives
			// one blank row.
			for (k = 0; k <= CNN.intConfig("BlankNoInKitchenTop"); k++)
			{
				Common.PrintModule.AddData (ref tbPrint, " ", FontName[1], 4);
			}

			string myString = printtime.ToShortTimeString() + " " + DateTime.Today.ToShortDateString();
			Common.PrintModule.AddData(ref tbPrint, 
				myString,
				CNN.getPreFontName("kitchen", "printtime"),
				CNN.getPreFontSize("kitchen", "printtime"),
				CNN.getPreFontStyle("kitchen", "printtime"),
				CNN.getPreFontCenter("kitchen", "printtime"));

			string OrderTypecn = CNN.OrdertypesCn[OrderType];  //订单类型
			int cur;
			// With a third language, the order type name holds two parts around the separator.
			// With "A|B" and "|", lang 3 keeps "B" and lang 1 keeps "A".
			if (CNN.Lang3 && lang == 3) {
				cur = OrderTypecn.IndexOf(CNN.config("ThirdLanguageSeparator"));
				if(cur != -1) OrderTypecn = OrderTypecn.Substring(cur+1,OrderTypecn.Length-cur-1);
			}
			if (CNN.Lang3 && lang == 1) {
				cur = OrderTypecn.IndexOf(CNN.config("ThirdLanguageSeparator"));
				if(cur != -1) OrderTypecn = OrderTypecn.Substring(0,cur);
			}
			// When TodaysIDinKitchen is on, "   #", today's ID and SplitChr follow the type name.
			// Language 2 falls to the default branch and prints both names.
			if (CNN.GetBoolean(CNN.getPreContent("TodaysIDinKitchen"))) 
			{
				switch (lang) { 
					case 0://"English": 
						myString = CNN.OrdertypesEn[OrderType] + "   #" + TodaysID.ToString().Trim() + SplitChr; 
						break;
					case 1://"Chinese":
					case 3://third
						myString = OrderTypecn + "   #" + TodaysID.ToString().Trim() + SplitChr; 
						break;
					default:	// Both 
						myString = OrderTypecn + " " + CNN.OrdertypesEn[OrderType] + "   #" + TodaysID.ToString().Trim() + SplitChr; 
						break;
				}
			} 
			else 
			{
				switch (lang) { 
					case 0://"English": 
						myString = CNN.OrdertypesEn[OrderType];	
						break;
					case 1://"Chinese":
					case 3://third
						myString = OrderTypecn;	
						break;
					default:	// Both 
						myString = OrderTypecn + " " + CNN.OrdertypesEn[OrderType];
						break;
				}
			}
			Common.PrintModule.AddData(ref tbPrint, 
				myString,
				CNN.getPreFontName("kitchen", "ordertype"),
				CNN.getPreFontSize("kitchen", "ordertype"),
				CNN.getPreFontStyle("kitchen", "ordertype"),
				CNN.getPreFontCenter("kitchen", "ordertype"));

			// In split mode "1", the origin order shows how many orders exist. Any other order
			// points back to the origin's today's ID.
			if (splitmode == "1")
			{
				if(OrderID == Convert.ToInt32(originID))
				{
					myString = "(Split by Amount to [" + splitnum +"] orders)";
				}
				else
				{
					myString = "(Split by Amount from :#" + CNN.getTodaysID(Convert.ToInt32(originID)) + ")";
				}
				
				Common.PrintModule.AddData(ref tbPrint, 
					myString,
					CNN.getPreFontName("kitchen", "line1"),
					CNN.getPreFontSize("kitchen", "line1"),
					CNN.getPreFontStyle("kitchen", "line1"),
					CNN.getPreFontCenter("kitchen", "line1"), true);
			}

			Common.PrintModule.AddData(ref tbPrint, 
				"----------------------------------" ,
				CNN.getPreFontName("kitchen", "line1"),
				CNN.getPreFontSize("kitchen", "line1"),
				CNN.getPreFontStyle("kitchen", "line1"),
				CNN.getPreFontCenter("kitchen", "line1"));

			// The customer block prints only for a customer id above -1 on order type 0.
			if (cid > -1 && OrderType == 0)
			{
				if (!caddr.Equals(string.Empty)) {

					Font fontKitchenDeliverAddress = Common.PrintModule.getFont(CNN.getPreFontName("kitchen", "DeliverAddress"),
						CNN.getPreFontSize("kitchen", "DeliverAddress"),
						CNN.getPreFontStyle("kitchen", "DeliverAddress"));

					// FormatAddress gets the page Graphics and the DeliverAddress font, the same
					// font used for this row.
					Common.PrintModule.AddData(ref tbPrint, 
						CNN.FormatAddress(e.Graphics, fontKitchenDeliverAddress, caddr),
						CNN.getPreFontName("kitchen", "DeliverAddress"),
						CNN.getPreFontSize("kitchen", "DeliverAddress"),
						CNN.getPreFontStyle("kitchen", "DeliverAddress"),
						CNN.getPreFontCenter("kitchen", "DeliverAddress"));


					Common.PrintModule.AddData(ref tbPrint, 
						ccity + "," + czip ,
						CNN.getPreFontName("kitchen", "CityZip"),
						CNN.getPreFontSize("kitchen", "CityZip"),
						CNN.getPreFontStyle("kitchen", "CityZip"),
						CNN.getPreFontCenter("kitchen", "CityZip"));
				}

				myString = "Customer: " + cname;

				Common.PrintModule.AddData(ref tbPrint, 
					"Customer: " + cname,
					CNN.getPreFontName("check", "CustName"),
					CNN.getPreFontSize("check", "CustName"),
					CNN.getPreFontStyle("check", "CustName"),
					CNN.getPreFontCenter("kitchen", "CustName"));

				// The phone row is skipped when the phone is empty.
				if (!cphone.Equals(string.Empty))
				{
					myString = "Phone: " + cphone;

					Common.PrintModule.AddData(ref tbPrint, 
						myString,
						CNN.getPreFontName("kitchen", "phone"),
						CNN.getPreFontSize("kitchen", "phone"),
						CNN.getPreFontStyle("kitchen", "phone"),
						CNN.getPreFontCenter("kitchen", "phone"));
				}
			}

			// A final "." row in size 4 closes the ticket.
			Common.PrintModule.AddData(ref tbPrint, 
				".",
				FontName[1],
				4);

			// Trimmed printer names are compared, so this printer uses the Lite store when it
			// shares the bag printer's name. Otherwise PrintDateToDB is used; both get the
			// session, printer index and print time.
			if (CNN.printertb.Rows[i]["pname"].ToString().Trim() == CNN.printertb.Rows[CNN.bagprinter]["pname"].ToString().Trim()){
				CNN.PrintDateToDBLite(tbPrint, SessID, i, printtime);
			}else {
				CNN.PrintDateToDB(tbPrint, SessID, i,printtime);
			}
		}
	}
}

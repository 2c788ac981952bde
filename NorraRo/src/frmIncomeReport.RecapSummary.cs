/*
 * Draws the income report's recap page and gathers its totals from the rows of mydatatable. For
 * receipt styles 3 and 6 the PrintPage handler hands off to PrintPageReport. Otherwise it writes,
 * in order: a title, totals per order type, an average-and-total table per payment type, pay-out,
 * income, discount, tax, tips, delivery charge and phone service charge, passing ypos by reference
 * to every line-writing call. The Count helpers fill ref accumulators by walking DataViews over
 * the table, while PrintCountByPaymentType sums one payment type and prints its row directly. The
 * click handlers set the shared filter, print through a PrintDocument or open the order list
 * reports.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;
using System.Drawing.Printing;
using CommonBase;

namespace NorraRo
{
	public partial class frmIncomeReport : frmReport
	{
		#region "Non Click Report Modlues"

		/// <summary>
		/// Runs once per printed page. Receipt styles "3" and "6" are drawn entirely by
		/// PrintPageReport, and nothing below runs for them.
		/// </summary>
		protected void PrintSimpleReport2_PrintPage(object sender, PrintPageEventArgs e)
		{
            if (CommonBase.CNN.ReceiptStyle=="3" || CommonBase.CNN.ReceiptStyle=="6")
            {
                PrintPageReport(sender, e);
                return;
            }

			// Every line starts at x 0. Because ypos is passed by ref to each writeLine2e and
			// spe2e call, the order of the calls below is the order of the lines on the page.
			Font fnt = new Font("GulimChe", 10, CommonBase.CNN.font_Bold);
			float xpos = 0;
			float ypos = 0;

			//************title
            CommonBase.CNN.writeLine2e(e.Graphics, CommonBase.CNN.resname, fnt, 1, xpos, ref ypos);

            CommonBase.CNN.writeLine2e(e.Graphics, "Income Report:", fnt, 1, xpos, ref ypos);
			if (CommonBase.CNN.IncomeReportPrintCurrentTime == true)
			{
                CommonBase.CNN.writeLine2e(e.Graphics, "Current's Time: ", fnt, 1, xpos, ref ypos);
                CommonBase.CNN.writeLine2e(e.Graphics, System.DateTime.Now.ToString(), fnt, 1, xpos, ref ypos);

			}
            CommonBase.CNN.writeLine2e(e.Graphics, "From " + st, fnt, 1, xpos, ref ypos);
            CommonBase.CNN.writeLine2e(e.Graphics, "To " + et, fnt, 2, xpos, ref ypos);

			// The accumulators start at zero because the Count helpers only add to whatever they
			// are given.
			double iTotal = 0;
			double iTake = 0;
			double iWait = 0;
			double iVivk = 0;
			double tmptaxsales = dsectiontax;
			double tmpdiscounttotal = totaldiscount;
			string msg = "";


            CommonBase.CNN.writeLine2e(e.Graphics, CommonBase.CNN.rdstr("RECAP SUMMARY", 20), fnt, 2, xpos, ref ypos);

			// Argument order decides the labels. The second ref slot receives order type 0, so
			// iVivk becomes the DELIVERY TOTAL, iTotal holds type 1 (eat in), iWait type 2 and
			// iTake type 3.
			CountByOrderTypeTotal(ref iTotal,ref iVivk, ref iWait, ref iTake);
			tmptaxsales = dsectiontax; 

			msg = "$" + CommonBase.GlobalFunctions.StringFormat(iTotal, "0.00");
            // The width handed to rdstr shrinks as the amount grows: "$123.45" is 7 characters,
            // which leaves 23 for the label.
            CommonBase.CNN.writeLine2e(e.Graphics, CommonBase.CNN.rdstr("EAT IN TOTAL:", (30 - msg.Length)) + msg, fnt, 2, xpos, ref ypos);
			
				
			msg = "$" + CommonBase.GlobalFunctions.StringFormat(iVivk, "0.00");
            CommonBase.CNN.writeLine2e(e.Graphics, CommonBase.CNN.rdstr("DELIVERY TOTAL:", (30 - msg.Length)) + msg, fnt, 2, xpos, ref ypos);
			

			msg = "$" + CommonBase.GlobalFunctions.StringFormat(iWait, "0.00");
            CommonBase.CNN.writeLine2e(e.Graphics, CommonBase.CNN.rdstr("WAITING TOTAL:", (30 - msg.Length)) + msg, fnt, 2, xpos, ref ypos);
			
			msg = "$" + CommonBase.GlobalFunctions.StringFormat(iTake, "0.00");
            CommonBase.CNN.writeLine2e(e.Graphics, CommonBase.CNN.rdstr("PICKUP TOTAL:", (30 - msg.Length)) + msg, fnt, 2, xpos, ref ypos);


            CommonBase.CNN.spe2e(e.Graphics, ref ypos);

            CommonBase.CNN.writeLine2e(e.Graphics, CommonBase.GlobalConstants.CRLF, fnt, 2, xpos, ref ypos);
            CommonBase.CNN.writeLine2e(e.Graphics, CommonBase.GlobalConstants.CRLF, fnt, 2, xpos, ref ypos);

			double iCashAmount = 0;
			int iCashNum = 0;
			double iCheckAmount = 0;
			int iCheckNum = 0;
			double iCompAmount = 0;
			int iCompNum = 0;
			double iGiftAmount = 0;
			int iGiftNum = 0;
			double iVisaAmount = 0;
			int iVisaNum = 0;
			double iMCAmount = 0;
			int iMCNum = 0;
			double iAEAmount = 0;
			int iAENum = 0;
			double iDisAmount = 0;
			int iDisNum = 0;
			double iCreRefAmount = 0;
			int iCreRefNum = 0;
			double myCash_PayOut = myCashPayout;
			int myCash_PayOutNum = myCashPayoutN;

			// Column heading for the payment table below, whose rows size their labels against 33
			// columns instead of 30.
			msg = "   Average" + "  Total  ";
            CommonBase.CNN.writeLine2e(e.Graphics, CommonBase.CNN.rdstr("              ", (33 - msg.Length)) + msg, fnt, 2, xpos, ref ypos);
			
			// Fills every amount/count pair in one call; zero and negative amounts land in
			// iCreRefAmount and iCreRefNum.
			CountByPaymentType(ref iCashAmount,ref iCashNum, ref iCheckAmount, ref iCheckNum, ref iCompAmount, ref iCompNum, ref iGiftAmount, ref iGiftNum, ref iVisaAmount, ref iVisaNum, ref iMCAmount, ref iMCNum, ref iAEAmount, ref iAENum, ref iDisAmount, ref iDisNum, ref iCreRefAmount, ref iCreRefNum);

            // The average is amount divided by count, and a zero count shows 0.00 instead of
            // dividing by zero. Three cash payments totalling 45.00 print 15.00 and 45.00, passed
            // through rdstr with widths 6 and 7.
            msg = "  $" + CommonBase.CNN.rdstr(CommonBase.GlobalFunctions.StringFormat(iCashNum == 0 ? 0 : iCashAmount / iCashNum, "0.00"), 6) + "  $" + CommonBase.CNN.rdstr(CommonBase.GlobalFunctions.StringFormat(iCashAmount, "0.00"), 7);
            CommonBase.CNN.writeLine2e(e.Graphics, CommonBase.CNN.rdstr("CASH:         ", (33 - msg.Length)) + msg, fnt, 2, xpos, ref ypos);


            msg = "  $" + CommonBase.CNN.rdstr(CommonBase.GlobalFunctions.StringFormat(iCheckNum == 0 ? 0 : iCheckAmount / iCheckNum, "0.00"), 6) + "  $" + CommonBase.CNN.rdstr(CommonBase.GlobalFunctions.StringFormat(iCheckAmount, "0.00"), 7);
            CommonBase.CNN.writeLine2e(e.Graphics, CommonBase.CNN.rdstr("CHECK:        ", (33 - msg.Length)) + msg, fnt, 2, xpos, ref ypos);

            msg = "  $" + CommonBase.CNN.rdstr(CommonBase.GlobalFunctions.StringFormat(iCompNum == 0 ? 0 : iCompAmount / iCompNum, "0.00"), 6) + "  $" + CommonBase.CNN.rdstr(CommonBase.GlobalFunctions.StringFormat(iCompAmount, "0.00"), 7);
            CommonBase.CNN.writeLine2e(e.Graphics, CommonBase.CNN.rdstr("COMPLIMEN:    ", (33 - msg.Length)) + msg, fnt, 2, xpos, ref ypos);

            msg = "  $" + CommonBase.CNN.rdstr(CommonBase.GlobalFunctions.StringFormat(iGiftNum == 0 ? 0 : iGiftAmount / iGiftNum, "0.00"), 6) + "  $" + CommonBase.CNN.rdstr(CommonBase.GlobalFunctions.StringFormat(iGiftAmount, "0.00"), 7);
            CommonBase.CNN.writeLine2e(e.Graphics, CommonBase.CNN.rdstr("GIFT CERT:    ", (33 - msg.Length)) + msg, fnt, 2, xpos, ref ypos);

            msg = "  $" + CommonBase.CNN.rdstr(CommonBase.GlobalFunctions.StringFormat(iVisaNum == 0 ? 0 : iVisaAmount / iVisaNum, "0.00"), 6) + "  $" + CommonBase.CNN.rdstr(CommonBase.GlobalFunctions.StringFormat(iVisaAmount, "0.00"), 7);
            // These four card rows add the payment count to the label text before it is sized by
            // rdstr.
            CommonBase.CNN.writeLine2e(e.Graphics, CommonBase.CNN.rdstr("VISA(No Tips):" + iVisaNum.ToString(), (33 - msg.Length)) + msg, fnt, 2, xpos, ref ypos);

            msg = "  $" + CommonBase.CNN.rdstr(CommonBase.GlobalFunctions.StringFormat(iMCNum == 0 ? 0 : iMCAmount / iMCNum, "0.00"), 6) + "  $" + CommonBase.CNN.rdstr(CommonBase.GlobalFunctions.StringFormat(iMCAmount, "0.00"), 7);
            CommonBase.CNN.writeLine2e(e.Graphics, CommonBase.CNN.rdstr("MASTER(No Tips):" + iMCNum.ToString(), (33 - msg.Length)) + msg, fnt, 2, xpos, ref ypos);

            msg = "  $" + CommonBase.CNN.rdstr(CommonBase.GlobalFunctions.StringFormat(iAENum == 0 ? 0 : iAEAmount / iAENum, "0.00"), 6) + "  $" + CommonBase.CNN.rdstr(CommonBase.GlobalFunctions.StringFormat(iAEAmount, "0.00"), 7);
            CommonBase.CNN.writeLine2e(e.Graphics, CommonBase.CNN.rdstr("AE(No Tips):        " + iAENum.ToString(), (33 - msg.Length)) + msg, fnt, 2, xpos, ref ypos);

            msg = "  $" + CommonBase.CNN.rdstr(CommonBase.GlobalFunctions.StringFormat(iDisNum == 0 ? 0 : iDisAmount / iDisNum, "0.00"), 6) + "  $" + CommonBase.CNN.rdstr(CommonBase.GlobalFunctions.StringFormat(iDisAmount, "0.00"), 7);
            CommonBase.CNN.writeLine2e(e.Graphics, CommonBase.CNN.rdstr("DISC(No Tips): " + iDisNum.ToString(), (33 - msg.Length)) + msg, fnt, 2, xpos, ref ypos);

            // Payment types 13 to 16 get a row only when their feature flag is on. Each is summed
            // by PrintCountByPaymentType rather than by CountByPaymentType.
            if (CommonBase.CNN.EnablePayTypeGrubHub == true)
            {
                PrintCountByPaymentType(13, e, xpos, ref ypos);
            }
            if (CommonBase.CNN.EnablePayTypeUberEats == true)
            {
                PrintCountByPaymentType(14, e, xpos, ref ypos);
            }
            if (CommonBase.CNN.EnablePayTypeDoordash == true)
            {
                PrintCountByPaymentType(15, e, xpos, ref ypos);
            }
            if (CommonBase.CNN.EnablePayTypePostMate == true)
            {
                PrintCountByPaymentType(16, e, xpos, ref ypos);
            }

            //' PayOut Calculations
            msg = " $-" + CommonBase.CNN.rdstr(CommonBase.GlobalFunctions.StringFormat(myCash_PayOutNum == 0 ? 0 : myCash_PayOut / myCash_PayOutNum, "0.00"), 6) + " $-" + CommonBase.CNN.rdstr(CommonBase.GlobalFunctions.StringFormat(myCash_PayOut, "0.00"), 7);
            CommonBase.CNN.writeLine2e(e.Graphics, CommonBase.CNN.rdstr("PAY-OUT:       ", (33 - msg.Length)) + msg, fnt, 2, xpos, ref ypos);


            CommonBase.CNN.spe2e(e.Graphics, ref ypos);
			
			msg = "$" + CommonBase.GlobalFunctions.StringFormat(allincometotal, "0.00");
            CommonBase.CNN.writeLine2e(e.Graphics, CommonBase.CNN.rdstr("Income(Include Tax):", (33 - msg.Length)) + msg, fnt, 2, xpos, ref ypos);
			
			
            CommonBase.CNN.writeLine2e(e.Graphics, CommonBase.GlobalConstants.CRLF, fnt, 2, xpos, ref ypos);

            CommonBase.CNN.writeLine2e(e.Graphics, CommonBase.GlobalConstants.CRLF, fnt, 2, xpos, ref ypos);
			

			msg = "$" + CommonBase.GlobalFunctions.StringFormat(tmpdiscounttotal, "0.00");
            CommonBase.CNN.writeLine2e(e.Graphics, CommonBase.CNN.rdstr("TOTAL DISCOUNT:", (33 - msg.Length)) + msg, fnt, 2, xpos, ref ypos);

            // With Canadian tax on, the section tax is split in proportion to the two rates. Tax
            // of 12.00 with GstTax 5 and PstTax 7 prints 5.00 GST and 7.00 PST; otherwise the tax
            // prints as one total.
            if (CommonBase.GlobalConstants.blnCanadaTax)
            {
                msg = "$" + CommonBase.GlobalFunctions.StringFormat(tmptaxsales * CommonBase.CNN.GstTax / (CommonBase.CNN.GstTax + CommonBase.CNN.PstTax), "0.00");
                CommonBase.CNN.writeLine2e(e.Graphics, CommonBase.CNN.rdstr("TOTAL SALES GST TAX:", (33 - msg.Length)) + msg, fnt, 2, xpos, ref ypos);
                msg = "$" + CommonBase.GlobalFunctions.StringFormat(tmptaxsales * CommonBase.CNN.PstTax / (CommonBase.CNN.GstTax + CommonBase.CNN.PstTax), "0.00");
                CommonBase.CNN.writeLine2e(e.Graphics, CommonBase.CNN.rdstr("TOTAL SALES PST TAX:", (33 - msg.Length)) + msg, fnt, 2, xpos, ref ypos);
            }
            else
            {
                msg = "$" + CommonBase.GlobalFunctions.StringFormat(tmptaxsales, "0.00");
                CommonBase.CNN.writeLine2e(e.Graphics, CommonBase.CNN.rdstr("TOTAL SALES TAX:", (33 - msg.Length)) + msg, fnt, 2, xpos, ref ypos);
            }

			msg = "$" + CommonBase.GlobalFunctions.StringFormat(TotalTips, "0.00");
            CommonBase.CNN.writeLine2e(e.Graphics, CommonBase.CNN.rdstr("TOTAL TIPS:", (33 - msg.Length)) + msg, fnt, 2, xpos, ref ypos);
					
				
			msg = "$" + CommonBase.GlobalFunctions.StringFormat(totaldchageamount, "0.00");
            CommonBase.CNN.writeLine2e(e.Graphics, CommonBase.CNN.rdstr("TOTAL Delivery Charge:", (33 - msg.Length)) + msg, fnt, 2, xpos, ref ypos);
            CommonBase.CNN.writeLine2e(e.Graphics, CommonBase.GlobalConstants.CRLF, fnt, 2, xpos, ref ypos);
			
			

            // The phone service charge row appears only when the feature is on and the total is
            // positive.
            if (CommonBase.CNN.EnablePhoneServiceCharges == true && AllPSC > 0)
            {
                msg = "$" + CommonBase.GlobalFunctions.StringFormat(AllPSC, "0.00");
                CommonBase.CNN.writeLine2e(e.Graphics, CommonBase.CNN.rdstr("TOTAL PSC:", (33 - msg.Length)) + msg, fnt, 2, xpos, ref ypos);
                CommonBase.CNN.writeLine2e(e.Graphics, CommonBase.GlobalConstants.CRLF, fnt, 2, xpos, ref ypos);

            }


		}

		/// <summary>
		/// Walks all rows in table order and adds Amount to the bucket for ordertype 0 to 3; other
		/// order types are skipped. Only the previous OrderID/InvoiceID pair is remembered, so only
		/// back-to-back duplicates are dropped. Rows (5,1), (5,1), (6,1) add two amounts, while
		/// (5,1), (6,1), (5,1) add three.
		/// </summary>
		private void CountByOrderTypeTotal(ref double Eatin,ref double Deliver, ref double Wait, ref double Pickup)
		{
			int i;
			double RAmount;
			int OrderType = 0;


            int preOrderID = 0;
            int preInvoiceID = 0;

            DataView orderView = new DataView(this.mydatatable);
            
            for (i = 0; i <= orderView.Count - 1; i++)
            {
                DataRowView dr = orderView[i];

                int curOrderID = Convert.ToInt32(dr["OrderID"]);
                int curInvoiceID = Convert.ToInt32(dr["InvoiceID"]);

                // Ensure this is not a duplicated order:
                if (preOrderID != curOrderID || preInvoiceID != curInvoiceID)
                {
                    preOrderID = curOrderID;
                    preInvoiceID = curInvoiceID;
                    OrderType = Convert.ToInt32(dr["ordertype"]);

                    RAmount = Convert.ToDouble(dr["amount"]);

                    int PaymentType = Convert.ToInt32(dr["PaymentType"]);
					
                    if (OrderType == 0)
                    {
                        Deliver = Deliver + RAmount;
                    }
                    else if (OrderType == 1)
                    {
                        Eatin = Eatin + RAmount;
                    }
                    else if (OrderType == 2)
                    {
                        Wait = Wait + RAmount;
                    }
                    else if (OrderType == 3)
                    {
                        Pickup = Pickup + RAmount;
                    }
                }

            }//End For
		}

		/// <summary>
		/// Works like the shorter overload, but walks each order type through its own filtered view
		/// and also sums tax, tips and discounts into TST, TT and TD.
		/// </summary>
		private void CountByOrderTypeTotal(ref double Eatin,ref double Deliver, ref double Wait, ref double Pickup, ref double TST, ref double TT, ref double TD)
		{
			int i;
			double RAmount;
			double Rtax;
			double Rtip;
			double Rdiscount;
			int OrderType;
			int PaymentType;
			ArrayList discountlist = new ArrayList();
			ArrayList taxlist = new ArrayList();

			for (OrderType = 0; OrderType <= 3; OrderType++)
			{
				// The view is rebuilt for each order type, so rows come grouped by type and the
				// previous-row pair starts over for each group.
				DataView oderdv = new DataView(mydatatable);
				oderdv.RowFilter = "ordertype =" + OrderType;

				int preOrderID = 0;
				int preInvoiceID = 0;

				for (i = 0; i <= oderdv.Count - 1; i++)
				{
					DataRowView dr = oderdv[i];

					int curOrderID = Convert.ToInt32(dr["OrderID"]);
					int curInvoiceID = Convert.ToInt32(dr["InvoiceID"]);

                    //********** Discount
                    Rdiscount = Convert.ToDouble(dr["discount"]);
                    // A nonzero discount counts once per OrderID across all four types. It is
                    // checked on every row before the duplicate test, so a row skipped below can
                    // still supply it.
                    if (Rdiscount != 0 && discountlist.IndexOf(curOrderID) < 0)
                    {
                        discountlist.Add(curOrderID);
                        TD = TD + Rdiscount;
                    }
					
					// Ensure this is not a duplicated order:
                    if (preOrderID != curOrderID || preInvoiceID != curInvoiceID)
					{
						preOrderID = curOrderID;
						preInvoiceID = curInvoiceID;

						RAmount = Convert.ToDouble(dr["Amount"]);
						Rtip = Convert.ToDouble(dr["Tip"]);
						// Tax is counted only when taxable is 1; any other value adds 0.
						if (1 == Convert.ToInt32(dr["taxable"]))
						{
							Rtax = Convert.ToDouble(dr["Tax"]);
						}
						else
						{
							Rtax = 0;
						}

						PaymentType = Convert.ToInt32(dr["PaymentType"]);
					
						// Tax is added once per OrderID over the whole call, while a tip is added
						// for each new OrderID/InvoiceID pair. An order split over two adjacent
						// invoices therefore adds both tips but only one tax.
						if (taxlist.IndexOf(curOrderID) < 0)
						{
							taxlist.Add(curOrderID);
							TST = TST + Rtax;
						}
						TT = TT + Rtip;
                        if (OrderType == 0)
                        {
                            Deliver = Deliver + RAmount;
                        }
                        else if (OrderType == 1)
                        {
                            Eatin = Eatin + RAmount;
                        }
                        else if (OrderType == 2)
                        {
                            Wait = Wait + RAmount;
                        }
                        else if (OrderType == 3)
                        {
                            Pickup = Pickup + RAmount;
                        }
					}
				}//End For
			}//End For OrderType
		}

		/// <summary>
		/// Counts every row of order types 0 to 3 with no duplicate check, summing only Amount,
		/// never Tip. A positive amount goes to the pair for its PaymentType: 1 VisaA/VisaN, 2
		/// MCA/MCN, 3 AEA/AEN, 4 DisA/DisN, 5 CashA/CashN, 6 GiftA/GiftN, 7 CheckA/CheckN, 10
		/// CompA/CompN. A positive amount with any other code is counted nowhere, and every zero or
		/// negative amount goes to CreRefA/CreRefN.
		/// </summary>
		private void CountByPaymentType(ref double CashA,ref int CashN, ref double CheckA, ref int CheckN, ref double CompA, ref int CompN,
			ref double GiftA,ref int GiftN, ref double VisaA, ref int VisaN, ref double MCA, ref int MCN, ref double AEA, ref int AEN,
			ref double DisA, ref int DisN, ref double CreRefA, ref int CreRefN)
		{

			int i;
			double RAmount;
			double Rtip;
			int PaymentType;
			int InvoiceID;
			int OrderType;
			for (OrderType = 0; OrderType <= 3; OrderType++)
			{
				DataView Paymentdv = new DataView(mydatatable);
				Paymentdv.RowFilter = "ordertype ="+ OrderType;
				
				for (i = 0; i <= Paymentdv.Count - 1; i++)
				{
					DataRowView dr = Paymentdv[i];
					
					//Order ID
					int curOrderID = Convert.ToInt32(dr["OrderID"]);
					
					RAmount = Convert.ToDouble(dr["Amount"]);
					Rtip = Convert.ToDouble(dr["Tip"]); 
					
					PaymentType = Convert.ToInt32(dr["PaymentType"]);
					InvoiceID = Convert.ToInt32(dr["InvoiceID"]);

					//' Payment Calculations
					if ((RAmount > 0))
					{
						if ((PaymentType == 1))
						{
							VisaA = VisaA + RAmount;
							VisaN = VisaN + 1;
						}
						else if ((PaymentType == 2))
						{
							MCA = MCA + RAmount;
							MCN = MCN + 1;
						}
						else if ((PaymentType == 3))
						{
							AEA = AEA + RAmount;
							AEN = AEN + 1;
						}
						else if ((PaymentType == 4))
						{
							DisA = DisA + RAmount;
							DisN = DisN + 1;
						}
						else if ((PaymentType == 5))
						{
							CashA = CashA + RAmount;
							CashN = CashN + 1;
						}
						else if ((PaymentType == 6))
						{
							GiftA = GiftA + RAmount;
							GiftN = GiftN + 1;
						}
						else if ((PaymentType == 7))
						{
							CheckA = CheckA + RAmount;
							CheckN = CheckN + 1;
						}
						else if ((PaymentType == 10))
						{
							CompA = CompA + RAmount;
							CompN = CompN + 1;
						}
					}
					else
					{
						//' Return/Refund Calculations
						CreRefA = CreRefA + RAmount;
						CreRefN = CreRefN + 1;
					}
				}
			}
		}

		/// <summary>
		/// Sums the positive amounts whose PaymentType equals Ptype over order types 0 to 3. It
		/// then writes one row in the payment table's layout, labelled with shashpayment[Ptype] and
		/// the count. With no matching rows it prints 0.00 for both the average and the total.
		/// </summary>
		private void PrintCountByPaymentType(int Ptype, PrintPageEventArgs e, float xpos, ref float ypos)
		{

			int i;
			double RAmount;
			double Rtip;
			int PaymentType;
			int InvoiceID;
			int OrderType;

			double tT=0;
			int  tN=0;
			for (OrderType = 0; OrderType <= 3; OrderType++)
			{
				DataView Paymentdv = new DataView();
				Paymentdv.Table = mydatatable;
				Paymentdv.RowFilter = "ordertype ="+ OrderType;
				
				for (i = 0; i <= Paymentdv.Count - 1; i++)
				{
					DataRowView dr = Paymentdv[i];
					
					//Order ID
					int curOrderID = Convert.ToInt32(dr["OrderID"]);
					
					RAmount = Convert.ToDouble(dr["Amount"]);
					Rtip = Convert.ToDouble(dr["Tip"]); 
					
					PaymentType = Convert.ToInt32(dr["PaymentType"]);
					InvoiceID = Convert.ToInt32(dr["InvoiceID"]);

					//' Payment Calculations
					if (RAmount > 0d && PaymentType == Ptype)
					{
						tT+= RAmount ;
						tN ++ ;
					}
				}
			}
				string msg = "  $" +CommonBase.CNN.rdstr(CommonBase.GlobalFunctions.StringFormat((tN == 0 ? 0 : tT/tN), "0.00"), 6) + "  $" + CommonBase.CNN.rdstr(CommonBase.GlobalFunctions.StringFormat(tT, "0.00"), 7);
                CommonBase.CNN.writeLine2e(e.Graphics, CommonBase.CNN.rdstr(CommonBase.CNN.shashpayment[Ptype] + "(No Tips): " + tN.ToString(), (33 - msg.Length)) + msg, fnt, 2, xpos, ref ypos);
		}

		/// <summary>
		/// Only items whose first three characters form $n$ open a section report, and the middle
		/// character is the section ID, so "$2$ ..." passes "2". Item text must be at least three
		/// characters long for Substring to succeed. The dialog is modal and is disposed once it
		/// closes.
		/// </summary>
		private void ListBox1_DoubleClick(object sender, System.EventArgs e)
		{
			string tmpsectionname = ListBox1.SelectedItem.ToString().Substring(0,3);
			if (tmpsectionname.StartsWith("$") && tmpsectionname.EndsWith("$"))
			{
				FrmIncomeSectionReport frmIncomeSectionReport1 = new FrmIncomeSectionReport();
                frmIncomeSectionReport1.iSectionID = tmpsectionname.ToCharArray()[1].ToString();
				frmIncomeSectionReport1.ShowDialog();
                frmIncomeSectionReport1.Dispose();
			}
		}



		#endregion
		#region "Click Reports Modules"

        /// <summary>
        /// LineLimit makes DrawString leave out a last line that only partly fits in its layout
        /// rectangle.
        /// </summary>
        private static readonly StringFormat fmt = new StringFormat(StringFormatFlags.LineLimit);

		/// <summary>
		/// Buttons 9, 10 and 11 print the simple report for order types 2, 3 and 0.
		/// </summary>
		private void button9_Click(System.Object eventSender, System.EventArgs eventArgs)
		{
			DoPrintSimpleReport2(2);
		}

		private void button10_Click(System.Object eventSender, System.EventArgs eventArgs)
		{
			DoPrintSimpleReport2(3);
		}

		private void button11_Click(System.Object eventSender, System.EventArgs eventArgs)
		{
			DoPrintSimpleReport2(0);
		}


        /// <summary>
        /// Narrows the shared filter to one order type and prints on the configured report printer
        /// with PrintSimpleReportDoc_PrintPage. The filter is cleared after Print_Preview returns,
        /// so later reports start unfiltered. An order type other than 0, 2 or 3 leaves the filter
        /// as it was.
        /// </summary>
        private void DoPrintSimpleReport2(int orderType)
        {

            if (orderType == 0)
            {
                this.filter = "OrderType=0  ";
            }
            if (orderType == 2)
            {
                this.filter = "OrderType=2  ";
            }
            if (orderType == 3)
            {
                this.filter = "OrderType=3  ";
            }

            PrintDocument pd = new PrintDocument();
            // The printer name is the pname column of the printertb row at index reportprinter.
            pd.PrinterSettings.PrinterName = CommonBase.CNN.printertb.Rows[CommonBase.CNN.reportprinter]["pname"].ToString();
            pd.PrinterSettings.Collate = false;
            pd.PrintPage += new PrintPageEventHandler(this.PrintSimpleReportDoc_PrintPage);
            CommonBase.CNN.Print_Preview(pd);

            this.filter = string.Empty;
		}

		/// <summary>
		/// Toggles the checkbox and copies its new state into the shared CNN.PrintPreview setting.
		/// </summary>
		private void btPrev_Click(System.Object eventSender, System.EventArgs eventArgs)
		{
			ckPrev.Checked = !ckPrev.Checked;
			CommonBase.CNN.PrintPreview = ckPrev.Checked;
		}


        /// <summary>
        /// btnEatInRptSimple and button12 pass false, while btnEatInRpt and btnTakeoutRpt pass
        /// true. The first argument is 1 for the eat-in buttons and 0 for the others.
        /// </summary>
        private void btnEatInRptSimple_Click(object sender, EventArgs e)
        {
            DoListOrderReport(1, false);
        }

        /// <summary>
        /// Each activation writes this form's checkbox back into CNN.PrintPreview, so the shared
        /// setting matches this form again.
        /// </summary>
        private void frmIncomeReport_Activated(object sender, EventArgs e)
        {
            CommonBase.CNN.PrintPreview = ckPrev.Checked;
        }

        private void button12_Click(object sender, EventArgs e)
        {
            DoListOrderReport(0, false);
        }

        private void btnEatInRpt_Click(object sender, EventArgs e)
        {
            DoListOrderReport(1, true);
        }

        private void btnTakeoutRpt_Click(object sender, EventArgs e)
        {
            DoListOrderReport(0, true);
        }
		#endregion
	}
}

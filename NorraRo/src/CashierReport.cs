/*
 * Builds a per-cashier payment summary for the period from st to et, once as lines in ListBox1 and
 * once on a printed page. GetReport first loads the distinct cashier IDs into catable. For each
 * cashier it then queries that cashier's non-voided invoices joined to their orders, from the
 * history tables when the history options and isHistory are set. It lists each invoice and adds
 * its amount to a running total chosen by PaymentType. Per-cashier totals are rolled into the All*
 * fields, and a combined section follows when more than one cashier was found.
 * PrintDocument2_PrintPage reuses catable, so GetReport must run before printing; it repeats the
 * queries and sums but draws each line with writeLine2e.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using System.Data.OleDb;
using System.Drawing.Printing;
using System.Net.Sockets;

namespace NorraRo
{
	/// <summary>
	/// Overrides GetReport and PrintDocument2_PrintPage from frmReport; st, et, isHistory and
	/// ListBox1 come from that base and are only read here.
	/// </summary>
	public class CashierReport : frmReport
	{
		/// <summary>
		/// Designer container released in Dispose; stays null unless the designer adds components.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Row count for the cashier being processed; both GetReport and the print handler
		/// overwrite it for every cashier.
		/// </summary>
		int ordertl=0;
		/// <summary>
		/// Sum of ordertl over all cashiers, shown in the combined section of GetReport.
		/// </summary>
		int Allordertl=0;
		/// <summary>
		/// Grand totals across every cashier, each the sum of the matching local in GetReport; vi,
		/// ma, di and am are printed under the Visa, Master, Discover and American Express labels
		/// there.
		/// </summary>
		double AllTotal = 0;
		double Allmatotal = 0;
		double Allvitotal = 0;
		double Allditotal = 0;
		double Allamtotal = 0;
		/// <summary>
		/// The T variants sum amount minus dcharge per card type and feed the No Deli Fee column of
		/// the combined section.
		/// </summary>
		double AllmatotalT=0;
		double AllvitotalT=0;
		double AllditotalT=0;
		double AllamtotalT=0;
		/// <summary>
		/// Grand totals for the non-card payment types; in the combined section all but cash print
		/// only when positive.
		/// </summary>
		double Allcatotal=0;
		double Allgifttotal=0;
		double Allchecktotal=0;
		double Alldebittotal=0;
		double Allclubtotal=0;
		double Allcompltotal=0;
		double Allcarttotal=0;
		double Allaccttotal = 0;
		double Allgrubtotal = 0;
		double Allubertotal = 0;
		double Alldoordashtotal = 0;

		/// <summary>
		/// Invoice rows of the cashier currently being processed; each query replaces the whole
		/// table.
		/// </summary>
		DataTable mydatatable = new DataTable();

		/// <summary>
		/// Cashier IDs found by GetReport. The print handler walks this table without requerying,
		/// so before GetReport has run it has no rows and the page gets only its header lines.
		/// </summary>
		DataTable catable = new DataTable();
		/// <summary>
		/// Only builds the designer layout; no data is loaded until GetReport is called.
		/// </summary>
		public CashierReport()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
          

		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Designer components are released only on an explicit dispose; the base class handles
			// the rest in either case.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		[System.Diagnostics.DebuggerStepThrough]
		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// ListBox1
			// 
			this.ListBox1.HorizontalScrollbar = true;
			// 
			// CashierReport
			// 
			this.ClientSize = new System.Drawing.Size(1024, 768);
			this.Name = "CashierReport";
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Fills ListBox1 with the report. Every grand total is zeroed first, so running the report
		/// again does not add to the previous run's numbers.
		/// </summary>
		protected override void GetReport()
		{
                                ordertl=0;
                                Allordertl=0;
                                AllTotal = 0;
                                Allmatotal = 0;
                                Allvitotal = 0;
                                Allditotal = 0;
                                Allamtotal = 0;
                                AllmatotalT=0;
                                AllvitotalT=0;
                                AllditotalT=0;
                                AllamtotalT=0;
                                Allcatotal=0;
                                Allgifttotal=0;
                                Allchecktotal=0;
                                Alldebittotal=0;
                                Allclubtotal=0;
                                Allcompltotal=0;
                                Allcarttotal=0;
                                Allaccttotal=0;
                                Allgrubtotal = 0;
                                Allubertotal = 0;
                                Alldoordashtotal = 0;

                                // Phone service charge sum across all cashiers; a local, unlike
                                // the other grand totals, so the print handler computes its own.
                                double phonesc = 0;

			int j,k;
			
			System.Data.IDbConnection myConnection; 

			// One connection serves the cashier list and every per-cashier query and is closed at
			// the end of the method.
			myConnection=CommonBase.GlobalLib.InitDB(CommonBase.CNN.GetConnectionString());
			ListBox1.Items.Clear();
			ListBox1.Items.Add(CommonBase.CNN.resname);
			// st and et are shown as they stand and are also pasted into the SQL text unquoted, so
			// they must already be in a form the database reads as values.
			ListBox1.Items.Add("   From "+st+" to "+et);
			string mydll;

			int catl;
			// Counts card payments for the four card cases across all cashiers, not per cashier.
			int cacount=0;

			// Distinct non-null cashier IDs from the whole invoice table, with no date filter and
			// not from invoicehistory, so a cashier with no invoices in the period still gets a
			// header and zero totals.
			string scatable="SELECT cashierid FROM invoice where not isnull(cashierid )   group by  cashierid";
			catable=CommonBase.GlobalLib.TableFill(myConnection, scatable,null);
			// When this loop ends catl equals the number of cashiers, which the combined-section
			// test below relies on.
			for(catl=0;catl<catable.Rows.Count;catl++)
			{
				ListBox1.Items.Add("  ");
				ListBox1.Items.Add("   Cashier Report:  ID= #"+catable.Rows[catl]["cashierid"].ToString());
				// Column header; the invoice column appears only when bShowInvoiceNumberInReports
				// is set, matching the row layout built inside the loop.
				mydll="";
                if (CommonBase.CNN.bShowInvoiceNumberInReports)
                {
                    mydll = "Invoice#     ";
                }
                mydll += "Paytime          OrderID Amount   PaymentType";
				ListBox1.Items.Add(mydll);

				// Repaints the form so the lines added so far show before this cashier's query
				// runs.
				this.Refresh();
			
				// Non-voided invoices of this cashier with paytime from st inclusive to et
				// exclusive, in InvoiceID order; single quotes in the ID are doubled so it stays
				// inside its string literal.
				string mystr="select * from invoice inner join orders on invoice.OrderID= orders.OrderID where   paytime>="+st+" and  paytime< "+et + " and voidflag<>1 and invoice.CashierID='"+catable.Rows[catl]["cashierid"].ToString().Replace("'", "''")+ "'" +  " order by InvoiceID ";

                // History tables replace the current ones only when a history option is on and
                // isHistory is also set; otherwise the current invoice and orders tables are read.
                if (CommonBase.CNN.AutoPostHistory || CommonBase.CNN.ReportIncludeHistory)
                {
                    if (isHistory)
                    {
                        mystr = "select * from invoicehistory inner join Ordershistory on invoicehistory.OrderID= Ordershistory.OrderID where   paytime>="
                                    + st + " and  paytime< " + et
                                    + " and voidflag<>1 and invoicehistory.CashierID='"
                                    + catable.Rows[catl]["cashierid"].ToString().Replace("'", "''") + "'" +  " order by InvoiceID ";
                    }
                }

				mydatatable=CommonBase.GlobalLib.TableFill(myConnection, mystr,null);
                // This count drives the row loop and the Total Items line.
                ordertl = mydatatable.Rows.Count;

				// Per-cashier totals, restarted for each cashier and added into the All* fields
				// after that cashier's section is written.
				double tl=0;
				double matotal=0;
				double vitotal=0;
				double ditotal=0;
				double amtotal=0;
				double matotalT=0;
				double vitotalT=0;
				double ditotalT=0;
				double amtotalT=0;
				double catotal=0;
				double gifttotal=0;
				double checktotal=0;
				double debittotal=0;
				double clubtotal=0;
				double compltotal=0;
				double carttotal=0;
				double accttotal=0;
                double grubtotal =0;
                double ubertotal = 0;
                double doordashtotal = 0;

				System.Data.DataRow mydr;
				double tprice;
				int mypt;
				double tdc;
                          
                for (k = 0; k <= ordertl - 1; k++)
                {

                    mydr = mydatatable.Rows[k];
                    // Amount, PaymentType, dcharge and servicecharge are converted on every row; a
                    // DBNull in any of them makes Convert throw, which ends the report at that
                    // row.
                    tprice = Convert.ToDouble(mydr["Amount"]);
                    mypt = Convert.ToInt32(mydr["PaymentType"]);


                    tdc = Convert.ToDouble(mydr["dcharge"]);
                    double servicecharge = Convert.ToDouble(mydr["servicecharge"]);
                    // A positive servicecharge counts when EnablePhoneServiceCharges is on;
                    // otherwise order types 2 and 3 add their dcharge when
                    // SamplePhoneServiceCharges is on. Example: servicecharge 0, OrderType 2,
                    // dcharge 3.50, sample option on, so phonesc grows by 3.50. One row never adds
                    // both amounts.
                    if (CommonBase.CNN.EnablePhoneServiceCharges && servicecharge > 0)
                    {
                        phonesc += servicecharge;
                    }
                    else
                    {
                        if (Convert.ToInt32(mydr["OrderType"]) == 3 || Convert.ToInt32(mydr["OrderType"]) == 2)
                        {
                            if (CommonBase.CNN.SamplePhoneServiceCharges)
                            {
                                phonesc += tdc;
                            }
                        }
                    }
                    // tl adds every row, including payment types that no case below matches, so it
                    // can exceed the sum of the listed payment lines.
                    tl += tprice;

                    // Row layout: optional invoice ID, paytime, # and TodaysID, the amount with
                    // two decimals, then the payment name looked up in hashpayment by PaymentType,
                    // with widths 10, 4, 7 and 12 passed to rdstr.
                    if (CommonBase.CNN.bShowInvoiceNumberInReports)
                    {
                        mydll = " " + CommonBase.CNN.rdstr(mydr["InvoiceID"].ToString(), 10);
                    }
                    else
                    {
                        mydll = "";
                    }

                    mydll += Convert.ToString(mydr["paytime"].ToString()) + " #" +
                             CommonBase.CNN.rdstr(mydr["TodaysID"].ToString(), 4) + "  $" +
                             CommonBase.CNN.rdstr(CommonBase.GlobalFunctions.StringFormat(tprice, ".00"), 7) + " " +
                             CommonBase.CNN.rdstr(CommonBase.CNN.hashpayment[mypt], 12);


						
                    ListBox1.Items.Add(mydll);

						
                    // Picks the total for the row by PaymentType. The four card cases also bump
                    // cacount and add amount minus dcharge to their T total; a 25.00 payment with
                    // a 3.00 dcharge adds 25.00 to the total and 22.00 to the T total. Types
                    // matched by no case count only toward tl.
                    switch (mypt)
                    {

                        // Printed under the Visa label below.
                        case 1:

                            cacount++;
                            vitotal += tprice;
                            vitotalT = vitotalT + tprice - tdc;

                            break;


                        // Printed under the Master label below.
                        case 2:

                            cacount++;
                            matotal += tprice;
                            matotalT = matotalT + tprice - tdc;

                            break;

                        // Printed under the Discover label below.
                        case (int)CommonBase.PaymentType.PT_Discover:

                            cacount++;
                            ditotal += tprice;
                            ditotalT = ditotalT + tprice - tdc;

                            break;


                        // Printed under the American Express label below.
                        case 3:

                            cacount++;
                            amtotal += tprice;
                            amtotalT = amtotalT + tprice - tdc;

                            break;


                        // Cash and the types after it are not counted in cacount and have no T
                        // total.
                        case 5:

                            catotal += tprice;

                            break;

                        case 6:

                            gifttotal += tprice;

                            break;

                        case 7:

                            checktotal += tprice;

                            break;

                        case 8:
                            debittotal += tprice;

                            break;

                        case 9:
                            clubtotal += tprice;

                            break;

                        case (int)CommonBase.PaymentType.PT_Complimentary:

                            compltotal += tprice;

                            break;

                        case 11:

                            carttotal += tprice;

                            break;


                        case 12:
                            accttotal += tprice;

                            break;

                        case (int)CommonBase.PaymentType.PT_GrubHub:
                            grubtotal += tprice;

                            break;

                        case (int)CommonBase.PaymentType.PT_UberEats:
                            ubertotal += tprice;

                            break;

                        case (int)CommonBase.PaymentType.PT_Doordash:
                            doordashtotal += tprice;

                            break;

                        default:

                            break;
                    }


                }

				// Per-cashier summary. The four card lines always print: gross total, the
				// no-delivery-fee total, and the gross times the CommonBase.CNN rate for that
				// card. For example, a Visa gross of 100.00 at a virate of 0.03 shows Total Charge
				// $3.00. The charge uses the gross, not the No Deli Fee figure.
				ListBox1.Items.Add("");
				ListBox1.Items.Add("   Total Items: "+ordertl+ " Total Income: "+CommonBase.CNN.rdstr(CommonBase.GlobalFunctions.StringFormat(tl,"$0.00"),8));

				ListBox1.Items.Add(CommonBase.CNN.rdstr("Visa: ",18)+CommonBase.CNN.rdstr(CommonBase.GlobalFunctions.StringFormat(vitotal,"$0.00"),8)+"No Deli Fee: "+CommonBase.CNN.rdstr(CommonBase.GlobalFunctions.StringFormat(vitotalT,"$0.00"),8)+"   Total Charge:"+CommonBase.GlobalFunctions.StringFormat(vitotal*CommonBase.CNN.virate,"$0.00"));
				ListBox1.Items.Add(CommonBase.CNN.rdstr("Master: ",18)+CommonBase.CNN.rdstr(CommonBase.GlobalFunctions.StringFormat(matotal,"$0.00"),8)+"No Deli Fee: "+CommonBase.CNN.rdstr(CommonBase.GlobalFunctions.StringFormat(matotalT,"$0.00"),8)+"   Total Charge:"+CommonBase.GlobalFunctions.StringFormat(matotal*CommonBase.CNN.marate,"$0.00"));
				ListBox1.Items.Add(CommonBase.CNN.rdstr("Discover: ",18)+CommonBase.CNN.rdstr(CommonBase.GlobalFunctions.StringFormat(ditotal,"$0.00"),8)+"No Deli Fee: "+CommonBase.CNN.rdstr(CommonBase.GlobalFunctions.StringFormat(ditotalT,"$0.00"),8)+"   Total Charge:"+CommonBase.GlobalFunctions.StringFormat(ditotal*CommonBase.CNN.dirate,"$0.00"));
				ListBox1.Items.Add(CommonBase.CNN.rdstr("American Express: ",18)+CommonBase.CNN.rdstr(CommonBase.GlobalFunctions.StringFormat(amtotal,"$0.00"),8)+"No Deli Fee: "+CommonBase.CNN.rdstr(CommonBase.GlobalFunctions.StringFormat(amtotalT,"$0.00"),8)+"   Total Charge:"+CommonBase.GlobalFunctions.StringFormat(amtotal*CommonBase.CNN.amrate,"$0.00"));
				// The remaining types print only when their total is positive, so a zero or
				// negative total is left out; cash alone always prints.
				if(gifttotal>0)
				{
					ListBox1.Items.Add(CommonBase.CNN.rdstr("Giftcard: ",18)+CommonBase.CNN.rdstr(CommonBase.GlobalFunctions.StringFormat(gifttotal,"$0.00"),8));
				}
				if(checktotal>0)
				{
					ListBox1.Items.Add(CommonBase.CNN.rdstr("Check: ",18)+CommonBase.CNN.rdstr(CommonBase.GlobalFunctions.StringFormat(checktotal,"$0.00"),8));
				}
				if(debittotal>0)
				{
					ListBox1.Items.Add(CommonBase.CNN.rdstr("A/Debit: ",18)+CommonBase.CNN.rdstr(CommonBase.GlobalFunctions.StringFormat(debittotal,"$0.00"),8));
				}
				if(clubtotal>0)
				{
					ListBox1.Items.Add(CommonBase.CNN.rdstr("Diners C: ",18)+CommonBase.CNN.rdstr(CommonBase.GlobalFunctions.StringFormat(clubtotal,"$0.00"),8));
				}
				if(compltotal>0)
				{
					ListBox1.Items.Add(CommonBase.CNN.rdstr("Complim: ",18)+CommonBase.CNN.rdstr(CommonBase.GlobalFunctions.StringFormat(compltotal,"$0.00"),8));
				}
				if(carttotal>0)
				{
					ListBox1.Items.Add(CommonBase.CNN.rdstr("Carte B: ",18)+CommonBase.CNN.rdstr(CommonBase.GlobalFunctions.StringFormat(carttotal,"$0.00"),8));
				}
				if(accttotal>0)
				{
					ListBox1.Items.Add(CommonBase.CNN.rdstr("House Acct: ",18)+CommonBase.CNN.rdstr(CommonBase.GlobalFunctions.StringFormat(accttotal,"$0.00"),8));
				}
				ListBox1.Items.Add(CommonBase.CNN.rdstr("Cash: ",18)+CommonBase.CNN.rdstr(CommonBase.GlobalFunctions.StringFormat(catotal,"$0.00"),8));
				if (grubtotal > 0)
				{
					ListBox1.Items.Add(CommonBase.CNN.rdstr("Grub Hub: ", 18) + CommonBase.CNN.rdstr(CommonBase.GlobalFunctions.StringFormat(grubtotal, "$0.00"), 8));
				}
				if (ubertotal > 0)
				{
					ListBox1.Items.Add(CommonBase.CNN.rdstr("Uber Eats ", 18) + CommonBase.CNN.rdstr(CommonBase.GlobalFunctions.StringFormat(ubertotal, "$0.00"), 8));
				}
				if (doordashtotal > 0)
				{
					ListBox1.Items.Add(CommonBase.CNN.rdstr("Doordash: ", 18) + CommonBase.CNN.rdstr(CommonBase.GlobalFunctions.StringFormat(doordashtotal, "$0.00"), 8));
				}

				// Rolls this cashier's totals into the grand totals only after the cashier's lines
				// are written, so the section above shows this cashier alone.
				Allordertl = Allordertl+ordertl;
				AllTotal = AllTotal +tl;
				Allmatotal = Allmatotal +matotal;
				Allvitotal = Allvitotal +vitotal;
				Allditotal = Allditotal + ditotal;
				Allamtotal = Allamtotal +amtotal;
				AllmatotalT = AllmatotalT + matotalT;
				AllvitotalT = AllvitotalT + vitotalT;
				AllditotalT = AllditotalT + ditotalT;
				AllamtotalT = AllamtotalT + amtotalT;
				Allcatotal = Allcatotal + catotal;
				Allgifttotal = Allgifttotal + gifttotal;
				Allchecktotal = Allchecktotal + checktotal;
				Alldebittotal = Alldebittotal + debittotal;
				Allclubtotal = Allclubtotal + clubtotal;
				Allcompltotal = Allcompltotal + compltotal;
				Allcarttotal = Allcarttotal + carttotal;
				Allaccttotal = Allaccttotal + accttotal;
				Allgrubtotal = Allgrubtotal + grubtotal;
				Allubertotal = Allubertotal + ubertotal;
				Alldoordashtotal = Alldoordashtotal + doordashtotal;

			}

			// cacount spans all cashiers, so this single line follows the last cashier's section
			// rather than each one.
			if(cacount>0)
			{
				ListBox1.Items.Add(" ");
				ListBox1.Items.Add("Credit Card Items: "+cacount);
			}

			// catl holds the cashier count after the loop, so the combined section prints only for
			// two or more cashiers; with one it would repeat the section above.
			if(catl>1)
			{
				ListBox1.Items.Add(" ");
				
				ListBox1.Items.Add(" All Cashier  Total Items: "+Allordertl.ToString()+ " All Total Income: "+CommonBase.CNN.rdstr(CommonBase.GlobalFunctions.StringFormat(AllTotal,"$0.00"),8));
				// Same layout, labels and rates as the per-cashier lines, applied to the All*
				// sums.
				ListBox1.Items.Add(CommonBase.CNN.rdstr("Visa: ",18)+CommonBase.CNN.rdstr(CommonBase.GlobalFunctions.StringFormat(Allvitotal,"$0.00"),8)+"No Deli Fee: "+CommonBase.CNN.rdstr(CommonBase.GlobalFunctions.StringFormat(AllvitotalT,"$0.00"),8)+"   Total Charge:"+CommonBase.GlobalFunctions.StringFormat(Allvitotal*CommonBase.CNN.virate,"$0.00"));
				ListBox1.Items.Add(CommonBase.CNN.rdstr("Master: ",18)+CommonBase.CNN.rdstr(CommonBase.GlobalFunctions.StringFormat(Allmatotal,"$0.00"),8)+"No Deli Fee: "+CommonBase.CNN.rdstr(CommonBase.GlobalFunctions.StringFormat(AllmatotalT,"$0.00"),8)+"   Total Charge:"+CommonBase.GlobalFunctions.StringFormat(Allmatotal*CommonBase.CNN.marate,"$0.00"));
				ListBox1.Items.Add(CommonBase.CNN.rdstr("Discover: ",18)+CommonBase.CNN.rdstr(CommonBase.GlobalFunctions.StringFormat(Allditotal,"$0.00"),8)+"No Deli Fee: "+CommonBase.CNN.rdstr(CommonBase.GlobalFunctions.StringFormat(AllditotalT,"$0.00"),8)+"   Total Charge:"+CommonBase.GlobalFunctions.StringFormat(Allditotal*CommonBase.CNN.dirate,"$0.00"));
				ListBox1.Items.Add(CommonBase.CNN.rdstr("American Express: ",18)+CommonBase.CNN.rdstr(CommonBase.GlobalFunctions.StringFormat(Allamtotal,"$0.00"),8)+"No Deli Fee: "+CommonBase.CNN.rdstr(CommonBase.GlobalFunctions.StringFormat(AllamtotalT,"$0.00"),8)+"   Total Charge:"+CommonBase.GlobalFunctions.StringFormat(Allamtotal*CommonBase.CNN.amrate,"$0.00"));
				if(Allgifttotal>0)
				{
					ListBox1.Items.Add(CommonBase.CNN.rdstr("Giftcard: ",18)+CommonBase.CNN.rdstr(CommonBase.GlobalFunctions.StringFormat(Allgifttotal,"$0.00"),8));
				}
				if(Allchecktotal>0)
				{
					ListBox1.Items.Add(CommonBase.CNN.rdstr("Check: ",18)+CommonBase.CNN.rdstr(CommonBase.GlobalFunctions.StringFormat(Allchecktotal,"$0.00"),8));
				}
				if(Alldebittotal>0)
				{
					ListBox1.Items.Add(CommonBase.CNN.rdstr("A/Debit: ",18)+CommonBase.CNN.rdstr(CommonBase.GlobalFunctions.StringFormat(Alldebittotal,"$0.00"),8));
				}
				if(Allclubtotal>0)
				{
					ListBox1.Items.Add(CommonBase.CNN.rdstr("Diners C: ",18)+CommonBase.CNN.rdstr(CommonBase.GlobalFunctions.StringFormat(Allclubtotal,"$0.00"),8));
				}
				if(Allcompltotal>0)
				{
					ListBox1.Items.Add(CommonBase.CNN.rdstr("Complim: ",18)+CommonBase.CNN.rdstr(CommonBase.GlobalFunctions.StringFormat(Allcompltotal,"$0.00"),8));
				}
				if(Allcarttotal>0)
				{
					ListBox1.Items.Add(CommonBase.CNN.rdstr("Carte B: ",18)+CommonBase.CNN.rdstr(CommonBase.GlobalFunctions.StringFormat(Allcarttotal,"$0.00"),8));
				}
				if(Allaccttotal>0)
				{
					ListBox1.Items.Add(CommonBase.CNN.rdstr("House Acct: ",18)+CommonBase.CNN.rdstr(CommonBase.GlobalFunctions.StringFormat(Allaccttotal,"$0.00"),8));
				}
				ListBox1.Items.Add(CommonBase.CNN.rdstr("Cash: ",18)+CommonBase.CNN.rdstr(CommonBase.GlobalFunctions.StringFormat(Allcatotal,"$0.00"),8));
                if (Allgrubtotal > 0)
                {
                    ListBox1.Items.Add(CommonBase.CNN.rdstr("Grub Hub: ", 18) + CommonBase.CNN.rdstr(CommonBase.GlobalFunctions.StringFormat(Allgrubtotal, "$0.00"), 8));
                }
                if (Allubertotal > 0)
                {
                    ListBox1.Items.Add(CommonBase.CNN.rdstr("Uber Eats ", 18) + CommonBase.CNN.rdstr(CommonBase.GlobalFunctions.StringFormat(Allubertotal, "$0.00"), 8));
                }
                if (Alldoordashtotal > 0)
                {
                    ListBox1.Items.Add(CommonBase.CNN.rdstr("Doordash: ", 18) + CommonBase.CNN.rdstr(CommonBase.GlobalFunctions.StringFormat(Alldoordashtotal, "$0.00"), 8));
                }
            }

            // The phone charge line needs one of the two phone options and a positive sum, and
            // comes after every cashier section.
            if (CommonBase.CNN.SamplePhoneServiceCharges || CommonBase.CNN.EnablePhoneServiceCharges)
            {
                if (phonesc > 0)
                {
                    ListBox1.Items.Add(" ");
                    ListBox1.Items.Add("Phone Service Charges: " + phonesc.ToString("$0.00"));
                }
            }

			// Closes the connection opened at the start of the method.
			myConnection.Close();
		}

		/// <summary>
		/// Draws the report on the printed page. It walks catable as last filled by GetReport and
		/// reruns each cashier's query on its own connection, keeping local totals; it leaves the
		/// All* fields alone and prints no combined section. Lines go through writeLine2e, which
		/// takes xposition by ref while yposition stays 0 here.
		/// </summary>
		protected override void 
			PrintDocument2_PrintPage(object sender, PrintPageEventArgs e)
		{

			// GulimChe 10 point bold is used for every line of the page, and a new font is made on
			// each call.
			System.Drawing.Font printFont = new System.Drawing.Font("GulimChe", 10, System.Drawing.FontStyle.Bold);
		
			string mydll;
			
			float xposition=0;
			float yposition=0;

			CommonBase.CNN.writeLine2e(e.Graphics,CommonBase.CNN.resname ,printFont,1,yposition,ref xposition,false);
			CommonBase.CNN.writeLine2e(e.Graphics,"   From "+st ,printFont,1,yposition,ref xposition,false);
			CommonBase.CNN.writeLine2e(e.Graphics,"    to "+et,printFont,1,yposition,ref xposition,false);

			// Phone charge sum for this page; restarts at zero on each call.
			double phonesc = 0;

			int j,k;
			System.Data.IDbConnection myConnection; 
            

			// A connection separate from GetReport's, closed at the end of the handler.
			myConnection=CommonBase.GlobalLib.InitDB(CommonBase.CNN.GetConnectionString());

			// Card payment count across all cashiers on the page, printed once after the loop.
			int cacount=0;

			int catl;

			for(catl=0;catl<catable.Rows.Count;catl++)
			{

			
				CommonBase.CNN.writeLine2e(e.Graphics,"    "+et ,printFont,1,yposition,ref xposition,false);
				CommonBase.CNN.writeLine2e(e.Graphics,"   Cashier Report:  ID= #"+catable.Rows[catl]["cashierid"].ToString() ,printFont,1,yposition,ref xposition,false);
				// Narrower header than the list view: TodaysID, amount and payment type, with no
				// paytime or invoice number.
				CommonBase.CNN.writeLine2e(e.Graphics,"O#     Amount     PaymentType" ,printFont,1,yposition,ref xposition,false);


				// Like GetReport's query, this one skips voided invoices. Cashier ID quotes
				// are doubled in the same way.
				string mystr="select * from invoice inner join orders on invoice.OrderID= orders.OrderID where paytime>="+st+" and  paytime< "+et+ " and voidflag<>1 and invoice.CashierID='"+catable.Rows[catl]["cashierid"].ToString().Replace("'", "''") + "' order by InvoiceID ";

                // Same history switch as in GetReport, so the page reads the same tables the list
                // did.
                if (CommonBase.CNN.AutoPostHistory || CommonBase.CNN.ReportIncludeHistory)
                {
                    if (isHistory)
                    {
                        mystr = "select * from invoicehistory inner join Ordershistory on invoicehistory.OrderID= Ordershistory.OrderID where   paytime>="
                                    + st + " and  paytime< " + et
                                    + " and voidflag<>1 and invoicehistory.CashierID='"
                                    + catable.Rows[catl]["cashierid"].ToString().Replace("'", "''") + "' order by InvoiceID ";
                    }
                }

				mydatatable=CommonBase.GlobalLib.TableFill(myConnection, mystr,null);

				double vitotal=0;
				double matotal=0;
				double ditotal=0;
				double amtotal=0;
				double catotal=0;
				double gifttotal=0;
				double checktotal=0;
				double debittotal=0;
				double clubtotal=0;
				double compltotal=0;
				double carttotal=0;
				double accttotal=0;
                double grubtotal =0;
                double ubertotal =0;
                double doordashtotal = 0;

				double total=0;

				// Overwrites the shared ordertl field with this cashier's row count, which drives
				// the loop and the Total Items line.
				ordertl =mydatatable .Rows .Count;
	
				double tprice;
				for(k=0;k<=ordertl-1;k++)
				{
					System.Data.DataRow mydr = mydatatable.Rows[k];
					tprice=Convert.ToDouble(mydr["Amount"]);
					int mypt=Convert.ToInt32(mydr["PaymentType"]);
					// total adds every row, including payment types with no case below.
					total +=tprice;
                    // Phone charges follow the same rules as GetReport: servicecharge when phone
                    // service charges are enabled, otherwise dcharge for order types 2 and 3 under
                    // the sample option.
                    double servicecharge = Convert.ToDouble(mydr["servicecharge"]);
                    if (CommonBase.CNN.EnablePhoneServiceCharges && servicecharge > 0)
                    {
                        phonesc += servicecharge;
                    }
                    else if ((Convert.ToInt32(mydr["OrderType"]) == 3 || Convert.ToInt32(mydr["OrderType"]) == 2) && CommonBase.CNN.SamplePhoneServiceCharges)
                    {
                        phonesc += Convert.ToDouble(mydr["dcharge"]);
                    }
					
					// Row layout: TodaysID padded to 6, the amount with two decimals padded to 8,
					// then the payment name from hashpayment.
					mydll=CommonBase.CNN.rdstr(mydr["TodaysID"].ToString(),6)+" $"+CommonBase.CNN.rdstr(CommonBase.GlobalFunctions.StringFormat(tprice,".00"),8)+"  "+CommonBase.CNN.hashpayment[mypt];
					CommonBase.CNN.writeLine2e(e.Graphics, mydll ,printFont,1,yposition,ref xposition,false);

					// The variable names here pair differently than in GetReport: PT_Visa adds to
					// amtotal, PT_Master to vitotal, PT_Discover to matotal and PT_Amex to
					// ditotal. The lines below print each under its card label and rate, so a
					// change must touch both places. No no-delivery-fee totals are kept for the
					// page.
					switch(mypt)
					{
						case (int)CommonBase.PaymentType.PT_Visa:
                                                cacount++;
						amtotal +=tprice;
					
						break;
                                                            
						case (int)CommonBase.PaymentType.PT_Master:
						cacount++;
						vitotal+=tprice;

						break;

						case (int)CommonBase.PaymentType.PT_Discover:
						cacount++;
						matotal+=tprice;

						break;

						case (int)CommonBase.PaymentType.PT_Amex:
						cacount++;
						ditotal+=tprice;

						break;

						case (int)CommonBase.PaymentType.PT_Cash:
						catotal+=tprice;

						break;

                        case (int)CommonBase.PaymentType.PT_GiftCard:
						gifttotal+=tprice;

						break;

                        case (int)CommonBase.PaymentType.PT_Check:
						checktotal+=tprice;

						break;

                        case (int)CommonBase.PaymentType.PT_Debit:
						debittotal+=tprice;

						break;

                        case (int)CommonBase.PaymentType.PT_DinersClub:
						clubtotal+=tprice;

						break;

                        case (int)CommonBase.PaymentType.PT_Complimentary:
						compltotal+=tprice;

						break;

                        case (int)CommonBase.PaymentType.PT_Carte:
						carttotal+=tprice;

						break;

                        case (int)CommonBase.PaymentType.PT_HouseAccount:
						accttotal+=tprice;

						break;

                        case (int)CommonBase.PaymentType.PT_GrubHub:
                            grubtotal += tprice;

                            break;

                        case (int)CommonBase.PaymentType.PT_UberEats:
                            ubertotal += tprice;

                            break;

                        case (int)CommonBase.PaymentType.PT_Doordash:
                            doordashtotal += tprice;

                            break;
                        
						default:

						break;
					}

				}

				// Summary: item count and income, then card totals, then each card total times its
				// rate; a Visa total of 200.00 at a virate of 0.025 prints Charge by Visa $5.00.
				CommonBase.CNN.writeLine2e(e.Graphics,"  Total Items: "+ordertl , printFont,1,yposition,ref xposition,false);
				CommonBase.CNN.writeLine2e(e.Graphics,"  Total Income: "+CommonBase.CNN.rdstr(CommonBase.GlobalFunctions.StringFormat(total,"$0.00"),8) , printFont,1,yposition,ref xposition,false);
				CommonBase.CNN.writeLine2e(e.Graphics,CommonBase.CNN.rdstr("Total by Visa: ",26)+CommonBase.CNN.rdstr(CommonBase.GlobalFunctions.StringFormat(amtotal,"$0.00"),8) , printFont,1,yposition,ref xposition,false);
				CommonBase.CNN.writeLine2e(e.Graphics,CommonBase.CNN.rdstr("Total by Master: ",26)+CommonBase.CNN.rdstr(CommonBase.GlobalFunctions.StringFormat(vitotal,"$0.00"),8) , printFont,1,yposition,ref xposition,false);
				CommonBase.CNN.writeLine2e(e.Graphics,CommonBase.CNN.rdstr("Total by Discover: ",26)+CommonBase.CNN.rdstr(CommonBase.GlobalFunctions.StringFormat(matotal,"$0.00"),8) , printFont,1,yposition,ref xposition,false);
				CommonBase.CNN.writeLine2e(e.Graphics,CommonBase.CNN.rdstr("Total by AmEx: ",26)+CommonBase.CNN.rdstr(CommonBase.GlobalFunctions.StringFormat(ditotal,"$0.00"),8) , printFont,1,yposition,ref xposition,false);
				CommonBase.CNN.writeLine2e(e.Graphics,CommonBase.CNN.rdstr("Charge by Visa:",26)+CommonBase.GlobalFunctions.StringFormat(amtotal*CommonBase.CNN.virate,"$0.00") , printFont,1,yposition,ref xposition,false);
				CommonBase.CNN.writeLine2e(e.Graphics,CommonBase.CNN.rdstr("Charge by Master:",26)+CommonBase.GlobalFunctions.StringFormat(vitotal*CommonBase.CNN.marate,"$0.00") , printFont,1,yposition,ref xposition,false);
				CommonBase.CNN.writeLine2e(e.Graphics,CommonBase.CNN.rdstr("Charge by Discover:",26)+CommonBase.GlobalFunctions.StringFormat(matotal*CommonBase.CNN.dirate,"$0.00") , printFont,1,yposition,ref xposition,false);
				CommonBase.CNN.writeLine2e(e.Graphics,CommonBase.CNN.rdstr("Charge by AmEx:",26)+CommonBase.GlobalFunctions.StringFormat(ditotal*CommonBase.CNN.amrate,"$0.00") , printFont,1,yposition,ref xposition,false);
				// The remaining types print only when positive; cash always prints.
				if(gifttotal>0)
				{
					CommonBase.CNN.writeLine2e(e.Graphics,CommonBase.CNN.rdstr("Total by Giftcard: ",26)+CommonBase.CNN.rdstr(CommonBase.GlobalFunctions.StringFormat(gifttotal,"$0.00"),8) , printFont,1,yposition,ref xposition,false);
				}
				if(checktotal>0)
				{
					CommonBase.CNN.writeLine2e(e.Graphics,CommonBase.CNN.rdstr("Total by Check: ",26)+CommonBase.CNN.rdstr(CommonBase.GlobalFunctions.StringFormat(checktotal,"$0.00"),8) , printFont,1,yposition,ref xposition,false);
				}
				if(debittotal>0)
				{
					CommonBase.CNN.writeLine2e(e.Graphics,CommonBase.CNN.rdstr("Total by ATM/Debit ",26)+CommonBase.CNN.rdstr(CommonBase.GlobalFunctions.StringFormat(debittotal,"$0.00"),8) , printFont,1,yposition,ref xposition,false);
				}
				if(clubtotal>0)
				{
					CommonBase.CNN.writeLine2e(e.Graphics,CommonBase.CNN.rdstr("Total by Diners Club ",26)+CommonBase.CNN.rdstr(CommonBase.GlobalFunctions.StringFormat(clubtotal,"$0.00"),8) , printFont,1,yposition,ref xposition,false);
				}
				if(compltotal>0)
				{
					CommonBase.CNN.writeLine2e(e.Graphics,CommonBase.CNN.rdstr("Total by Complimentry ",26)+CommonBase.CNN.rdstr(CommonBase.GlobalFunctions.StringFormat(compltotal,"$0.00"),8) , printFont,1,yposition,ref xposition,false);
				}
				if(carttotal>0)
				{
					CommonBase.CNN.writeLine2e(e.Graphics,CommonBase.CNN.rdstr("Total by Carte balance: ",26)+CommonBase.CNN.rdstr(CommonBase.GlobalFunctions.StringFormat(carttotal,"$0.00"),8) , printFont,1,yposition,ref xposition,false);
				}
				if(accttotal>0)
				{
					CommonBase.CNN.writeLine2e(e.Graphics,CommonBase.CNN.rdstr("Total by House Acct: ",26)+CommonBase.CNN.rdstr(CommonBase.GlobalFunctions.StringFormat(accttotal,"$0.00"),8) , printFont,1,yposition,ref xposition,false);
				}
				CommonBase.CNN.writeLine2e(e.Graphics,CommonBase.CNN.rdstr("Total payment by Cash ",26)+CommonBase.CNN.rdstr(CommonBase.GlobalFunctions.StringFormat(catotal,"$0.00"),8) , printFont,1,yposition,ref xposition,false);
                if (grubtotal > 0)
                {
                    CommonBase.CNN.writeLine2e(e.Graphics, CommonBase.CNN.rdstr("Total by Grub Hub", 26) + CommonBase.CNN.rdstr(CommonBase.GlobalFunctions.StringFormat(grubtotal, "$0.00"), 8), printFont, 1, yposition, ref xposition, false);
                }
                if (ubertotal > 0)
                {
                    CommonBase.CNN.writeLine2e(e.Graphics, CommonBase.CNN.rdstr("Total by Uber Eats ", 26) + CommonBase.CNN.rdstr(CommonBase.GlobalFunctions.StringFormat(ubertotal, "$0.00"), 8), printFont, 1, yposition, ref xposition, false);
                }
                if (doordashtotal > 0)
                {
                    CommonBase.CNN.writeLine2e(e.Graphics, CommonBase.CNN.rdstr("Total by Doordash ", 26) + CommonBase.CNN.rdstr(CommonBase.GlobalFunctions.StringFormat(doordashtotal, "$0.00"), 8), printFont, 1, yposition, ref xposition, false);
                }

			}


			// One line after all cashiers, counting the card cases matched above.
			if(cacount>0)
			{
				CommonBase.CNN.writeLine2e(e.Graphics," Credit Card Items: "+cacount , printFont,1,yposition,ref xposition,false);
			}

            // Printed only when an option is on and the sum is positive. The sum follows the
            // same rules as GetReport.
            if (CommonBase.CNN.SamplePhoneServiceCharges || CommonBase.CNN.EnablePhoneServiceCharges)
            {
                if (phonesc > 0)
                {
                    CommonBase.CNN.writeLine2e(e.Graphics, CommonBase.CNN.rdstr("Phone Service Charge ", 26) + CommonBase.CNN.rdstr(CommonBase.GlobalFunctions.StringFormat(phonesc, "$0.00"), 8), printFont, 1, yposition, ref xposition, false);
                }
            }

			
			// Closes this handler's own connection; GetReport's connection was already closed when
			// that method ended.
			myConnection.Close(); 
		}
	}
}

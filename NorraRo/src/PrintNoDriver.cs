/*
 * Prints a restaurant order's tickets: kitchen tickets routed per dish to kitchen printers,
 * package tickets, customer checks, gift card slips and credit card receipts. A constructor must
 * run first; it copies the order's detail rows into podr and loads the order header, totals and
 * customer fields that the printing methods read. prDoc, RprDoc, prOnlyKichten and prOnlyPackage
 * each rebuild the per-printer lists (localprinterrow, gblprinterrow, gblpackagerow) before
 * printing, so those lists hold only the latest call's routing. prDoc and RprDoc also set
 * "finished" on the copied rows once all printing is done. The check, gift card and credit receipt
 * methods use CNN.checkprinter and do not touch the dish routing lists.
 */
using System;
using System.Data;
using System.Drawing;
using System.ComponentModel;
using System.Collections;
using System.Drawing.Printing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Net.Sockets;


namespace NorraRo
{
	public partial class PrintNoDriver
	{
		/// <summary>
		/// Rows of the order detail table built in the constructor, each with the added "clicked"
		/// and "discount" columns; all the public print entry points read it.
		/// </summary>
		private DataRow[]			podr;
        private DataTable			psdb;
        /// <summary>
        /// One list per CNN.printertb row, indexed the same way. Each kitchen copy rebuilds it from
        /// localprinterrow before Kichten_PrintPage runs, and it is cut down to a single row for
        /// dishes that also print alone.
        /// </summary>
        private ArrayList[] gblprinterrow;
        /// <summary>
        /// Detail rows routed to each printer row for the current print pass; built by the routing
        /// loops and left unchanged while copies print.
        /// </summary>
        private ArrayList[] localprinterrow;
        /// <summary>
        /// Every detail row of the current pass, whether or not it was routed to a kitchen printer.
        /// </summary>
        private ArrayList gblpackagerow = new ArrayList();

        public DateTime		printtime;
        public PageSettings PageValue = new PageSettings();

		private string			    TableStr = "";
		private DateTime		    orderTime;
		private int				    OrderID = 0;
		private int				    TodaysID = 0;
		private int				    OrderType = 0; //0--Delivery,1--Dine-In 2--Wait 3--Pick-Up 4--Buffet
		private int				    WaiterID = -1;
		private int				    iTotalCustomer = 0;
		private int				    cid = -1;
		private string		    cname = "";
		private string				cphone = "";
		private string				cnote = "";
		private string				caddr = "";
		private string				ccity = "";
		private string				czip = "";
		private double					total = 0;
		private double					taxtotal = 0;
		private double					Discount = 0;
		private double					dcharge = 0;
		private bool		    custominfoflag = false;
		public double						tipRate = 0;
        public bool orderPaid = false;
		private double					thisPayAmount = 0;
		private double					thisChange = 0;
		private bool		    DirectPay = false;
        private int intPrinterID = 0;

		/// <summary>
		/// Index 1 is the font Kichten_CutPage uses for the cut line.
		/// </summary>
		private string[]          FontName = { "Tw Cen MT", "GulimChe", "NSimSun" };
		private string AfterNumber = "";
		private double OtherCharge = 0;
		private string strBlankBeforeSpec = "    ";

		public double					discountPercentage = 0;
		public double					couponAmount = 0;
        public ArrayList      CouponList = new ArrayList();


		/// <summary>
		/// Default only; the constructor replaces it with the PrintAreaWidth config value.
		/// </summary>
		private int PrintAreaWidth=250;
		/// <summary>
		/// Copy number of the check or receipt being printed: printCheck sets it to 1..n, and
		/// printCreditReceipt sets it to 1 and then 2.
		/// </summary>
		private int PrintCheckNum=1;

		private bool		isNewOrder = false;
		private bool		isNewCustomer = false;
		private int		InvoiceID = -1;
			
		private string		CreditHolder = string.Empty;

        private bool isReprint = false;
        public string        preAcctNo="";
        public string        preExpDate="";

        private DataTable dtTemp = new DataTable();
        private DataTable GiftDT = new DataTable();
        
        private string SplitChr = "";
		
		/// <summary>
		/// Main constructor; the other constructors chain to it and then overwrite some fields. It
		/// builds the detail table, reads the header row pomyDataRow, adjusts tax and subtotal from
		/// config, and loads customer details when the order has a customer id.
		/// </summary>
		public PrintNoDriver(DataRow[] pod, DataRow pomyDataRow, DataTable ps, int OrderID, DateTime ntime)
		{
			// Loads the EM table only when it is still empty, so repeated constructions do not
			// reload it.
			if (CNN.emdatatable.Rows.Count == 0)
				MainLib.loadEMtable();
			PrintAreaWidth = CNN.intConfig("PrintAreaWidth");
			CNN.bagprinter = CNN.intConfig("PackagePrinterID");

			this.OrderID = OrderID;
			DataTable POD = new DataTable();
			// The order's stored details are fetched only for their column layout; Clear drops the
			// rows, and the caller's rows are imported in their place.
			CNN.GetOrderDetailInfo(this.OrderID,ref POD);
			POD.Clear();

            // The two columns are added only when missing, with defaults of false and 0.
            if (!POD.Columns.Contains("clicked"))
            {
                DataColumn PODClickColumn = new DataColumn("clicked", typeof(Boolean));
                PODClickColumn.DefaultValue = false;
                POD.Columns.Add(PODClickColumn);
            }
            if (!POD.Columns.Contains("discount"))
            {
                DataColumn PODDiscColumn = new DataColumn("discount", typeof(Double));
                PODDiscColumn.DefaultValue = 0;
                POD.Columns.Add(PODDiscColumn);
            }
			foreach (DataRow row in pod)
				if (pod.Length > 0)
				{
					// ImportRow adds a copy, so podr refers to rows of POD and not to the caller's
					// rows; setting "finished" later changes only these copies.
					POD.ImportRow(row);
				}
			
			podr = POD.Select();
			psdb = new DataTable();
			CNN.GetSpecialDetailInfo(OrderID,ref psdb);
			printtime=ntime;
 
			OrderType = Convert.ToInt32(pomyDataRow["OrderType"]);
			TodaysID = Convert.ToInt32(pomyDataRow["TodaysID"]);
			TableStr = pomyDataRow["Tables"].ToString();
			WaiterID = Convert.ToInt32(pomyDataRow["WaiterID"]);
			isNewCustomer = CNN.GetBoolean(pomyDataRow["CustName"]);
			iTotalCustomer = Convert.ToInt32(pomyDataRow["numPerson"]);
			orderTime = Convert.ToDateTime(pomyDataRow["Timstamp"]);
			// Each money field is formatted with the "0.00" pattern and parsed back, so it keeps
			// two decimals; for example 10.456 becomes 10.46.
			total = Convert.ToDouble(Common.Globals.StringFormat(Convert.ToDouble(pomyDataRow["subtotal"]),"0.00"));
			cid = Convert.ToInt32(pomyDataRow["customerid"]);

			if (CNN.GetBoolean(pomyDataRow["taxable"]))
			{
				taxtotal = Convert.ToDouble(Common.Globals.StringFormat(Convert.ToDouble(pomyDataRow["TAX"]),"0.00"));
			}
			else
			{
				taxtotal = 0;
			}
			// The delivery charge is read only for delivery orders (type 0); for other types it
			// stays 0 unless an overload sets it.
			if (OrderType==0)
			{
				dcharge = Convert.ToDouble(Common.Globals.StringFormat(Convert.ToDouble(pomyDataRow["dcharge"]),"0.00"));
			}
			// When a delivery order has no recorded tax but a delivery fee, and the config allows
			// it, tax is charged on the fee alone: a 3.00 fee with TAX3 at 0.08 gives a taxtotal
			// of 0.24.
			if (taxtotal<0.01&&OrderType==0&&dcharge>0.01&&CNN.boolConfig("EnableTaxForDeliveryFee"))
			{
				taxtotal=dcharge*CNN.TAX3;
			}
			Discount=Convert.ToDouble(Common.Globals.StringFormat(Convert.ToDouble(pomyDataRow["Discount"]),"0.00"));

			// When this config has any text, the fee computed from the details moves from tax into
			// the subtotal. For example, a taxtotal of 2.00 and a fee of 0.50 become 1.50 tax and
			// subtotal + 0.50, so the sum is unchanged. Fees of 0.01 or less are ignored.
			if (CNN.config("TAXnAddInSubtoalForShowAndPrint").Length>0)
			{
				double fee=0,unTAX=0,tax2=0;
				if (CNN.boolConfig("IsTaxAfterDiscount"))
					fee=CNN.caculateorderfeeEx(podr,Discount,ref unTAX,ref tax2);
                else
                    fee=CNN.caculateorderfee(podr,ref unTAX,ref tax2);
				if (fee>0.01)
				{
					taxtotal-=fee;
					total+=fee;
				}
			}
			// Set unconditionally, so the customer lookup below depends only on cid.
			custominfoflag = true;
            // Set whole: reading Margins needs an installed driver printer, which this path does without.
            PageValue.Margins = new Margins(0, 100, 100, 100);

            if (CNN.config("OtherChargeText").Length > 0)
            {
                OtherCharge = Convert.ToDouble(Common.Globals.StringFormat(Convert.ToDouble(pomyDataRow["OtherCharge"]), "0.00"));
            }
            else
            {
                OtherCharge = 0;
            }

            // Sets the "X" marker that goes after the order number when the XAfterNumber
            // preference is on, and clears it otherwise.
            if (CNN.GetBoolean(CNN.getPreContent("XAfterNumber")))
            {
                AfterNumber = "X";
            }
            else
            {
				AfterNumber = "";
            }

            if (cid > -1 && custominfoflag)
            {
                // The lookup fills the customer strings through the ref parameters; any extra
                // notes for the customer are added after the regular note.
                CNN.GetCustomerInfo(ref cid, ref cphone, ref cnote, ref caddr, ref ccity, ref czip, ref cname, dcharge);
                cnote += CNN.GetCustomerOtNotes(cid);
            }

            // The split marker is looked up only under either old-style sub-order config;
            // otherwise SplitChr stays empty.
            if (CNN.boolConfig("SubOrderOldStyle") || CNN.boolConfig("SubOrderOldStyleNum/Count"))
            {
                string SplitFromOrderID = CNN.SplitFromList(OrderID);
                SplitChr = CNN.getSplitChr(OrderID, SplitFromOrderID);

            }
		}

		/// <summary>
		/// Uses the server time as the print time.
		/// </summary>
		public PrintNoDriver(DataRow[] pod, DataRow po, DataTable ps, int OrderID) 
			: this(pod, po, ps, OrderID, MainLib.GetServerDateTime())
		{
			cid=Convert.ToInt32(po["customerid"]);
		}

		/// <summary>
		/// These assignments run after the chained constructor, so they replace any customer
		/// details and delivery charge it loaded from the database. The charge is rounded to two
		/// decimals.
		/// </summary>
		public PrintNoDriver(DataRow[] pod, DataRow po, DataTable ps, int OrderID, string cphone, string caddr, string ccity, string czip, string cname, double dcharge, bool orderPaid) 
			: this(pod, po, ps, OrderID, MainLib.GetServerDateTime())
		{
			this.cphone = cphone;
			this.caddr = caddr;
			this.ccity = ccity;
			this.czip = czip;
			this.cname = cname;
			this.dcharge = Math.Round(dcharge,2);
			this.orderPaid = orderPaid;
		}


		/// <summary>
		/// Also takes a discount that replaces the header's Discount, a tip rate given in percent
		/// (15 becomes 0.15), and stored card number and expiry strings.
		/// </summary>
		public PrintNoDriver(DataRow[] pod, DataRow po, DataTable ps, int OrderID, string cphone, string caddr, string ccity, string czip, string cname, double dcharge, double discount, double tipRate, bool orderPaid, string pAcctNo, string pExpDate) 
			: this(pod, po, ps, OrderID, MainLib.GetServerDateTime())
		{
			preAcctNo = pAcctNo;
			preExpDate = pExpDate;
			this.cphone = cphone;
			this.caddr = caddr;
			this.ccity = ccity;
			this.czip = czip;
			this.cname = cname;
			this.dcharge = Math.Round(dcharge,2);
			Discount = discount;
			this.tipRate = tipRate/100;
			this.orderPaid = orderPaid;

		}

		/// <summary>
		/// Same as the previous overload, plus the amount paid, the change given and whether this
		/// is a new order.
		/// </summary>
		public PrintNoDriver(DataRow[] pod, DataRow po, DataTable ps, int OrderID, string cphone, string caddr, string ccity, string czip, string cname, double dcharge, double discount, double tipRate, bool orderPaid, string pAcctNo, string pExpDate, double PayAmount, double change, bool isNewOrder) 
			: this(pod, po, ps, OrderID, MainLib.GetServerDateTime())
		{
			preAcctNo = pAcctNo;
			preExpDate = pExpDate;
			this.cphone = cphone;
			this.caddr = caddr;
			this.ccity = ccity;
			this.czip = czip;
			this.cname = cname;
			this.dcharge = Math.Round(dcharge,2);
			Discount = discount;
			this.tipRate = tipRate/100;
			this.orderPaid = orderPaid;
			thisPayAmount = PayAmount;
			thisChange = change;
			this.isNewOrder = isNewOrder;

		}

		public void prDoc()
		{
			prDoc(podr);
		}
		/// <summary>
		/// Prints unfinished dishes to their kitchen printers, prints the package tickets before or
		/// after the kitchen tickets depending on config, prints the extra kitchen copies, and
		/// finally marks every passed row finished.
		/// </summary>
		private void prDoc(DataRow[] printDetails)
		{
			// Nothing prints when there are no rows or no printer table.
			if (printDetails.Length == 0 || CNN.printertb == null)
                return;

            gblpackagerow = new ArrayList();
			// This is the highest printer row index, not the number of rows: a table with 3 rows
			// gives 2, and the arrays are sized 3.
			int intPrinterCount=CNN.printertb.Rows.Count-1;

            gblprinterrow = new ArrayList[intPrinterCount + 1];
            localprinterrow = new ArrayList[intPrinterCount + 1];

			for(int i=0;i<=intPrinterCount;i++)
			{
                gblprinterrow[i] = new ArrayList();
                localprinterrow[i] = new ArrayList();
			}
			bool isDone;
			foreach (DataRow thisdetailrow in printDetails)
			{
				string DishID=thisdetailrow["DishID"].ToString();
				// isDone means the row still has to go to the kitchen. With void printing on,
				// unfinished deleted rows also qualify, so the kitchen learns of the void; with it
				// off, deleted rows are skipped.
				if (CNN.GetBoolean(CNN.getPreContent("PrintVoidInformationToKitchen")))
				{
					isDone=!CNN.GetBoolean(thisdetailrow["finished"]);
				}
				else
				{
					isDone=!(CNN.GetBoolean(thisdetailrow["finished"])|CNN.GetBoolean(thisdetailrow["deleted"]));
				}
				if (isDone)
				{
					// A dish can have several print-set rows, so it may be routed to several
					// printers.
					DataRow[] PrintDataRows = CNN.printsettable.Select("DishID='"+DishID+"'");
					foreach(DataRow thisprintrow in PrintDataRows)
					{
						int intPrintID=Convert.ToInt32(thisprintrow["printerid"]);
						// Printer ids above the last printer row are skipped.
						if (intPrintID<=intPrinterCount)
						{
							// A printer row whose lname is "OrderType" redirects instead of
							// printing. Its pname is a "|" list of printer indexes, one per order
							// type; with "2|0|1|3", dine-in (type 1) goes to printer 0. Empty
							// entries are dropped, so "2||1" acts as "2|1".
							if (CNN.printertb.Rows[intPrintID]["lname"].ToString()=="OrderType")
							{
								string pname=CNN.printertb.Rows[intPrintID]["pname"].ToString();
								string[] pnames=pname.Split("|".ToCharArray(),StringSplitOptions.RemoveEmptyEntries);
								if (OrderType<pnames.Length)
								{
									try
									{
										// A non-numeric entry, or an index past the printer
										// arrays, throws; the catch logs the entry, and the row
										// goes to no printer for this redirect.
										int.Parse(pnames[OrderType]);
										localprinterrow[Convert.ToInt32(pnames[OrderType])].Add(thisdetailrow);
									}
									catch
									{
                                        GlobalFunctions.WriteDebugLog("OrderType Printer Error:" + pnames[OrderType]);
									}
								}
							}
							else
							{
								localprinterrow[intPrintID].Add(thisdetailrow);
							}
						}

					}
				}
                // Added whatever isDone is, so package tickets list the whole order.
                gblpackagerow.Add(thisdetailrow);
			}


			if (CNN.boolConfig("FirstPrintPackageAndThenKitchen"))
			{
				PrintBasePackage();
				PrintAdditionalPackage();

			}

			// Pick-up orders can skip kitchen printing entirely, and dine-in orders can send the
			// dish list to the package printer instead of the kitchen printers.
			if (OrderType == 3 && CNN.boolConfig("PickUpDishNoPrintToKitchen"))
			{
				//Nothig
			}
			else if (OrderType == 1 && CNN.boolConfig("DineKicthenPrintTopackagePrinter"))
			{
				printDishPackage();
			}
			else
			{
				// A PrintingControl value of "1" turns off kitchen printing for that order type,
				// and PrintBasePackage turns off package printing on "0"; any other value allows
				// both.
				if ((OrderType == 1 && CNN.config("DineInPrintingControl") != "1") ||
					(OrderType != 1 && CNN.config("CarryOutPrintingControl") != "1"))
				{
					//else not to print to kitchen
					for(int intPrinterIndex=0;intPrinterIndex<=intPrinterCount;intPrinterIndex++)
					{
						if (localprinterrow[intPrinterIndex].Count!=0)
						{
							// Records which printer the current kitchen ticket is for.
							intPrinterID=intPrinterIndex;
							// The beep goes to a printer's port only when it has dishes to print.
							if (CNN.boolConfig("KitchenEachPrintRestoreDefaultPagerSetting"))
                            {
                                CNN.PrinterBeep(CNN.printertb.Rows[intPrinterIndex]["PrinterPort"].ToString());
                              
                            }

								// KitchenPrintCount sets the number of copies; a value of 0 or
								// less prints no kitchen tickets for this printer.
								for (int i = 1; i <= CNN.intConfig("KitchenPrintCount"); i++)
								{
									// This copies the list, so the Clear below empties only the
									// copy and localprinterrow stays whole for later dishes and
									// copies.
									gblprinterrow[intPrinterIndex] = new ArrayList(localprinterrow[intPrinterIndex]);
									// Each copy prints the full list only when PrintListOnSendAll
									// is on; dishes flagged to also print alone then each get a
									// ticket of their own in every copy.
									if (CNN.boolConfig("PrintListOnSendAll"))
									{
										
										Kichten_PrintPage(CNN.printertb.Rows[intPrinterIndex]["PrinterPort"].ToString(),intPrinterIndex);
										// The pause is made only after printing to the package
										// printer.
										if (intPrinterIndex==CNN.bagprinter) System.Threading.Thread.Sleep(CNN.PrintThreadSleep);
									}
									for (int j = 0; j <= localprinterrow[intPrinterIndex].Count-1; j++)
									{
										if (CNN.GetDishAlsoPrintAlone(Convert.ToString(((DataRow)localprinterrow[intPrinterIndex][j])["DishID"]),ref CNN.menudatatable, ref CNN.menucattable))
										{
											// Cuts the copy down to one dish so Kichten_PrintPage
											// prints that dish by itself.
											gblprinterrow[intPrinterIndex].Clear();
											gblprinterrow[intPrinterIndex].Add(localprinterrow[intPrinterIndex][j]);
											Kichten_PrintPage(CNN.printertb.Rows[intPrinterIndex]["PrinterPort"].ToString(),intPrinterIndex);
										}
									}
									if (CNN.boolConfig("PrintCutLinePageToKitchen"))
									{
										PrintCutLinePageToKitchen(intPrinterIndex);
									}
								
								}
						}
					}
				}
			}

			// Runs only when the package tickets did not already print before the kitchen.
			if (!CNN.boolConfig("FirstPrintPackageAndThenKitchen"))
			{
				PrintBasePackage();
				PrintAdditionalPackage();

			}

            // The rows are marked after all printing, so the next prDoc on this object treats them
            // as already sent.
            PrintAdditionalKitchen();
			foreach (DataRow thisdetailrow in printDetails)
				thisdetailrow["finished"]=true;
		}
		
		/// <summary>
		/// Sets the reprint flag before printing, and it stays set on this object afterwards.
		/// </summary>
		public void RprDoc()
         {
			isReprint=true;
             RprDoc(podr);             
         }
		/// <summary>
		/// Reprint version of prDoc with broader selection rules. Package tickets always print
		/// after the kitchen tickets and are skipped under OnlyRePrintVoidDishToKitchen.
		/// </summary>
		private void RprDoc(DataRow[] printDetails)
		{
			if (printDetails.Length == 0 || CNN.printertb == null)
                return;

            gblpackagerow = new ArrayList();
			int intPrinterCount=CNN.printertb.Rows.Count-1;

            gblprinterrow = new ArrayList[intPrinterCount + 1];
            localprinterrow = new ArrayList[intPrinterCount + 1];

			for(int i=0;i<=intPrinterCount;i++)
			{
                gblprinterrow[i] = new ArrayList();
                localprinterrow[i] = new ArrayList();
			}
			bool isDone;
			
			foreach (DataRow thisdetailrow in printDetails)
			{
				string DishID=thisdetailrow["DishID"].ToString();
				// With void printing on and none of the three reprint configs set, every row
				// reprints, including deleted ones. With one of them set, a row reprints if it is
				// unfinished, finished and deleted, or finished while neither
				// TempOnlyNewMenuInReprint nor KitchenOnlyNewMenuInReprintControlAlone is set.
				if (CNN.GetBoolean(CNN.getPreContent("PrintVoidInformationToKitchen")))
				{
					if (CNN.boolConfig("OnlyNewMenuInRePrintKitchen")||
						CNN.boolConfig("OnlyRePrintVoidDishToKitchen")||CNN.boolConfig("OnlyRePrintVoidDishToKitchenPackage"))
					{
						isDone=!CNN.GetBoolean(thisdetailrow["finished"])||(CNN.GetBoolean(thisdetailrow["finished"])&&CNN.GetBoolean(thisdetailrow["deleted"]))||
							CNN.GetBoolean(thisdetailrow["finished"])&&!CNN.TempOnlyNewMenuInReprint&&!CNN.boolConfig("KitchenOnlyNewMenuInReprintControlAlone");
					}
					else
					{
						isDone=true;
					}
				}
				else
				{
					// With void printing off and OnlyNewMenuInRePrintKitchen set, unfinished live
					// rows reprint, and finished rows also reprint when neither flag is set.
					// Without that config, every row that is not deleted reprints.
					if (CNN.boolConfig("OnlyNewMenuInRePrintKitchen"))
					{
						isDone=!(CNN.GetBoolean(thisdetailrow["finished"])||CNN.GetBoolean(thisdetailrow["deleted"]))||
							(CNN.GetBoolean(thisdetailrow["finished"])&&!CNN.TempOnlyNewMenuInReprint&&!CNN.boolConfig("KitchenOnlyNewMenuInReprintControlAlone"));
					}
					else
					{
							isDone=!CNN.GetBoolean(thisdetailrow["deleted"]);


					}

				}
				if (isDone)
				{
					DataRow[] PrintDataRows = CNN.printsettable.Select("DishID='"+DishID+"'");
					foreach(DataRow thisprintrow in PrintDataRows)
					{
						int intPrintID=Convert.ToInt32(thisprintrow["printerid"]);
						if (intPrintID<=intPrinterCount)
						{
							if (CNN.printertb.Rows[intPrintID]["lname"].ToString()=="OrderType")
							{
								string pname=CNN.printertb.Rows[intPrintID]["pname"].ToString();
								string[] pnames=pname.Split("|".ToCharArray(),StringSplitOptions.RemoveEmptyEntries);
								if (OrderType<pnames.Length)
								{
									try
									{
										int.Parse(pnames[OrderType]);
										localprinterrow[Convert.ToInt32(pnames[OrderType])].Add(thisdetailrow);
									}
									catch
									{
                                        GlobalFunctions.WriteDebugLog("OrderType Printer Error:" + pnames[OrderType]);
									}
								}
							}
							else
							{
								localprinterrow[intPrintID].Add(thisdetailrow);
							}
						}

					}
				}
                gblpackagerow.Add(thisdetailrow);
			}

			if (OrderType == 3 && CNN.boolConfig("PickUpDishNoPrintToKitchen"))
			{////Nothig
			}
			else if (OrderType == 1 && CNN.boolConfig("DineKicthenPrintTopackagePrinter"))
			{
				printDishPackage();
			}
			else
			{
				if ((OrderType == 1 && CNN.config("DineInPrintingControl") != "1") ||
					(OrderType != 1 && CNN.config("CarryOutPrintingControl") != "1"))
				{
					//not to reprint kitchen
					for(int intPrinterIndex=0;intPrinterIndex<=intPrinterCount;intPrinterIndex++)
					{
						if (localprinterrow[intPrinterIndex].Count!=0)
						{
							intPrinterID=intPrinterIndex;

							if (CNN.boolConfig("KitchenEachPrintRestoreDefaultPagerSetting"))
							{
                                CNN.PrinterBeep(CNN.printertb.Rows[intPrinterIndex]["PrinterPort"].ToString());

							}
							for (int i = 1; i <= CNN.intConfig("KitchenPrintCount"); i++)
							{
								gblprinterrow[intPrinterIndex] = new ArrayList(localprinterrow[intPrinterIndex]);
								if (CNN.boolConfig("PrintListOnSendAll"))
								{
									Kichten_PrintPage(CNN.printertb.Rows[intPrinterIndex]["PrinterPort"].ToString(),intPrinterIndex);
									if (intPrinterIndex==CNN.bagprinter) System.Threading.Thread.Sleep(CNN.PrintThreadSleep);
								}
								for (int j = 0; j <= localprinterrow[intPrinterIndex].Count-1; j++)
								{
									if (CNN.GetDishAlsoPrintAlone(Convert.ToString(((DataRow)localprinterrow[intPrinterIndex][j])["DishID"]),ref CNN.menudatatable,ref CNN.menucattable))
									{
										gblprinterrow[intPrinterIndex].Clear();
										gblprinterrow[intPrinterIndex].Add(localprinterrow[intPrinterIndex][j]);
										Kichten_PrintPage(CNN.printertb.Rows[intPrinterIndex]["PrinterPort"].ToString(),intPrinterIndex);
									}
								}
								if (CNN.boolConfig("PrintCutLinePageToKitchen"))
								{
									PrintCutLinePageToKitchen(intPrinterIndex);
								}
							}
						}
					}
				}
			}

			// Package tickets are skipped only under OnlyRePrintVoidDishToKitchen; the other two
			// reprint configs do not affect them.
			if (!CNN.boolConfig("OnlyRePrintVoidDishToKitchen"))
			{
				PrintBasePackage();
				PrintAdditionalPackage();
			}
			PrintAdditionalKitchen();
			foreach (DataRow thisdetailrow in printDetails)
				thisdetailrow["finished"]=true;
		}


		/// <summary>
		/// Sends a cut line to the printer row's port.
		/// </summary>
		private void PrintCutLinePageToKitchen(int PrinterID)
		{
            Kichten_CutPage(CNN.printertb.Rows[PrinterID]["PrinterPort"].ToString());
		}


		private void Kichten_CutPage(string PrinterPort)
		{
            // Builds a two-line print table, a dotted line and a blank line, in FontName[1] and
            // sends it straight to the port.
            DataTable m_Print_Tab = Common.PrintModule.getTbPrint();
            Common.PrintModule.AddData(ref m_Print_Tab, ".    .", FontName[1], 4);
            Common.PrintModule.AddData(ref m_Print_Tab, " ", FontName[1], 4);

            CNN.PrintData(PrinterPort, m_Print_Tab);
		}

		/// <summary>
		/// The package print needs bagprinter to be a valid row for every order type. For dine-in
		/// it also needs PrintCheckAfterDineInSend.
		/// </summary>
		private void PrintBasePackage()
		{
			// The dish list goes to the package printer whenever this config is on, before the
			// bagprinter range and control checks below.
			if (CNN.boolConfig("PrintDishListToPackagePrinter"))
				printDishPackage();
			int intPrinterCount=CNN.printertb.Rows.Count-1;

			if ((OrderType != 1 && CNN.bagprinter >= 0 && CNN.bagprinter <= intPrinterCount) ||
				(OrderType == 1 && CNN.boolConfig("PrintCheckAfterDineInSend") && CNN.bagprinter >= 0 && CNN.bagprinter <= intPrinterCount))
			{
				if ((OrderType == 1 && CNN.config("DineInPrintingControl") != "0") ||
					(OrderType != 1 && CNN.config("CarryOutPrintingControl") != "0"))
				{
					// Copy count by order type: delivery uses DeliveryPackagePrintCount, wait uses
					// WaitPackagePrintCount, and every other type uses PackagePrintCount.
					int strPrintCount = Convert.ToInt32(OrderType == 0 ? CNN.intConfig("DeliveryPackagePrintCount") :
						(OrderType == 2 ? CNN.intConfig("WaitPackagePrintCount") :
						CNN.intConfig("PackagePrintCount")));

					for (int cnt = 1; cnt <= strPrintCount; cnt++)
					{
						// Checked on every pass, so with IsPrintPackage off the loop prints
						// nothing.
						if (CNN.boolConfig("IsPrintPackage"))
						{
							printpackage();
							System.Threading.Thread.Sleep(CNN.PrintThreadSleep);

						}
					}
				}
			}
		}

		/// <summary>
		/// Prints extra package copies on each printer row, using that row's own copy counts.
		/// </summary>
		private void PrintAdditionalPackage()
		{
			try
			{
				int PrintCount;

				for (int i = 0; i < CNN.printertb.Rows.Count; i++)
				{
					// Dine-in always uses eatincopies; wait and pick-up use eatincopies only when
					// AddPackageWaitPickUp is 1, and all other cases use carryoutcopies.
					if ((OrderType == 1) || (CNN.intConfig("AddPackageWaitPickUp") == 1) && ((OrderType == 3) || (OrderType == 2)))
					{
						PrintCount = Convert.ToInt32(CNN.printertb.Rows[i]["eatincopies"]);
					}
					else
					{
						PrintCount = Convert.ToInt32(CNN.printertb.Rows[i]["carryoutcopies"]);
					}

					if (PrintCount > 0)
					{
						for (int cnt = 1; cnt <= PrintCount; cnt++)
						{
							// Each printer row gets its own job name, for example "PackageAddi2"
							// for row 2.
							Package_Printer(CNN.printertb.Rows[i]["PrinterPort"].ToString(), "PackageAddi" + i.ToString());
							System.Threading.Thread.Sleep(CNN.PrintThreadSleep);

						}
					}
				}
			}
			catch
			{

			}
		}

        /// <summary>
        /// Prints an extra dish list on printer rows whose kitchencopies is positive.
        /// </summary>
        private void PrintAdditionalKitchen()
        {
            try
            {
                int PrintCount;

                for (int i = 0; i < CNN.printertb.Rows.Count; i++)
                {
                    PrintCount = Convert.ToInt32(CNN.printertb.Rows[i]["kitchencopies"]);

                    // With this config on, dine-in orders print only to rows whose Lname is
                    // "Local", and other order types print only to rows that are not "Local".
                    if (CNN.boolConfig("LocalExtKitchenOnlyForDineIn"))
                    {
                        PrintCount = 0;
                        if (OrderType == 1 && 
                            CNN.printertb.Rows[i]["Lname"].ToString() == "Local")
                        {
                            PrintCount = Convert.ToInt32(CNN.printertb.Rows[i]["kitchencopies"]);
                        }
                        if (OrderType != 1 && 
                            CNN.printertb.Rows[i]["Lname"].ToString() != "Local")
                        {
                            PrintCount = Convert.ToInt32(CNN.printertb.Rows[i]["kitchencopies"]);
                        }
                    }

                    // A positive count gives one DishList_Printer call, with the row's pname as
                    // the first argument.
                    if (PrintCount > 0)
                    {
                        DishList_Printer(CNN.printertb.Rows[i]["pname"].ToString(), "kitchenAddi" + i.ToString());
                        System.Threading.Thread.Sleep(CNN.PrintThreadSleep);
                    }
                }
            }
            catch
            {

            }
        }

		/// <summary>
		/// Routes rows like the other passes but without the OrderType redirect, then prints only
		/// the package tickets. DirectPay is set to isPaided before printing. Rows are not marked
		/// finished.
		/// </summary>
		public void prOnlyPackage(bool isPaided)
		{
			if (podr.Length==0 || CNN.printertb==null)
					return;
            gblpackagerow = new ArrayList();
			int intPrinterCount=CNN.printertb.Rows.Count-1;
            gblprinterrow = new ArrayList[intPrinterCount + 1];
            localprinterrow = new ArrayList[intPrinterCount + 1];
			for(int i=0;i<=intPrinterCount;i++)
			{
                gblprinterrow[i] = new ArrayList();
                localprinterrow[i] = new ArrayList();
			}
			bool isDone;
			
			foreach (DataRow thisdetailrow in podr)
			{
				string DishID=thisdetailrow["DishID"].ToString();
				if (CNN.GetBoolean(CNN.getPreContent("PrintVoidInformationToKitchen")))
				{
					if (CNN.boolConfig("OnlyNewMenuInRePrintKitchen"))
					{
						// Reduces to: every row when TempOnlyNewMenuInReprint is false, and only
						// unfinished rows when it is true.
						isDone=!CNN.GetBoolean(thisdetailrow["finished"])||CNN.GetBoolean(thisdetailrow["finished"])&&!CNN.TempOnlyNewMenuInReprint;
					}
					else
					{
						isDone=true;
					}
				}
				else
				{
					if (CNN.boolConfig("OnlyNewMenuInRePrintKitchen"))
					{
						isDone=!(CNN.GetBoolean(thisdetailrow["finished"])||CNN.GetBoolean(thisdetailrow["deleted"]))||
							(CNN.GetBoolean(thisdetailrow["finished"])&&!CNN.TempOnlyNewMenuInReprint);
					}
					else
					{
						isDone=!CNN.GetBoolean(thisdetailrow["deleted"]);
					}

				}
				if (isDone)
				{
					DataRow[] PrintDataRows = CNN.printsettable.Select("DishID='"+DishID+"'");
					foreach(DataRow thisprintrow in PrintDataRows)
					{
						int intPrintID=Convert.ToInt32(thisprintrow["printerid"]);
						if (intPrintID<=intPrinterCount)
						{
							localprinterrow[intPrintID].Add(thisdetailrow);
						}
					}
				}
                gblpackagerow.Add(thisdetailrow);
			}

			DirectPay = isPaided;
			PrintBasePackage();
			PrintAdditionalPackage();

		}
		
		public void prOnlyKichten()
		{
			prOnlyKichten(podr);
		}
		/// <summary>
		/// Same routing and kitchen printing as prDoc, plus the extra kitchen copies, but no
		/// package tickets. Rows are not marked finished.
		/// </summary>
		private void prOnlyKichten(DataRow[] printDetails)
		{
			if (printDetails.Length==0 || CNN.printertb==null)
					return;

            int intPrinterCount = CNN.printertb.Rows.Count - 1;

            gblprinterrow = new ArrayList[intPrinterCount + 1];
            localprinterrow = new ArrayList[intPrinterCount + 1];
			for(int i=0;i<=intPrinterCount;i++)
			{
                gblprinterrow[i] = new ArrayList();
                localprinterrow[i] = new ArrayList();
			}
			bool isDone;
			foreach (DataRow thisdetailrow in printDetails)
			{
				string DishID=thisdetailrow["DishID"].ToString();
				if (CNN.GetBoolean(CNN.getPreContent("PrintVoidInformationToKitchen")))
				{
					isDone=!CNN.GetBoolean(thisdetailrow["finished"]);
				}
				else
				{
					isDone=!(CNN.GetBoolean(thisdetailrow["finished"])|CNN.GetBoolean(thisdetailrow["deleted"]));
				}
				if (isDone)
				{
					DataRow[] PrintDataRows=CNN.printsettable.Select("DishID='"+DishID+"'");
					foreach(DataRow thisprintrow in PrintDataRows)
					{
						int intPrintID=Convert.ToInt32(thisprintrow["printerid"]);
						if (intPrintID<=intPrinterCount)
						{
							if (CNN.printertb.Rows[intPrintID]["lname"].ToString()=="OrderType")
							{
								string pname=CNN.printertb.Rows[intPrintID]["pname"].ToString();
								string[] pnames=pname.Split("|".ToCharArray(),StringSplitOptions.RemoveEmptyEntries);
								if (OrderType<pnames.Length)
								{
									try
									{
										int.Parse(pnames[OrderType]);
										localprinterrow[Convert.ToInt32(pnames[OrderType])].Add(thisdetailrow);
									}
									catch
									{
                                        GlobalFunctions.WriteDebugLog("OrderType Printer Error:" + pnames[OrderType]);
									}
								}
							}
							else
							{
								localprinterrow[intPrintID].Add(thisdetailrow);
							}
						}
					}
				}

                gblpackagerow.Add(thisdetailrow);
			}


			if (OrderType == 3 && CNN.boolConfig("PickUpDishNoPrintToKitchen"))
			{////Nothig
			}
			else if (OrderType == 1 && CNN.boolConfig("DineKicthenPrintTopackagePrinter"))
			{
				printDishPackage();
			}
			else
			{
				if ((OrderType == 1 && CNN.config("DineInPrintingControl") != "1") ||
					(OrderType != 1 && CNN.config("CarryOutPrintingControl") != "1"))
				{
					//else not to print to kitchen
					for(int intPrinterIndex=0;intPrinterIndex<=intPrinterCount;intPrinterIndex++)
					{
						if (localprinterrow[intPrinterIndex].Count!=0)
						{
							intPrinterID=intPrinterIndex;
							if (CNN.boolConfig("KitchenEachPrintRestoreDefaultPagerSetting"))
							{
                                CNN.PrinterBeep(CNN.printertb.Rows[intPrinterIndex]["PrinterPort"].ToString());

							}

							for (int i = 1; i <= CNN.intConfig("KitchenPrintCount"); i++)
							{
								gblprinterrow[intPrinterIndex] = new ArrayList(localprinterrow[intPrinterIndex]);
								if (CNN.boolConfig("PrintListOnSendAll"))
								{
									Kichten_PrintPage(CNN.printertb.Rows[intPrinterIndex]["PrinterPort"].ToString(), intPrinterIndex);
									if (intPrinterIndex==CNN.bagprinter) System.Threading.Thread.Sleep(CNN.PrintThreadSleep);
								}
								for (int j = 0; j <= localprinterrow[intPrinterIndex].Count-1; j++)
								{
                                    if (CNN.GetDishAlsoPrintAlone(Convert.ToString(((DataRow)localprinterrow[intPrinterIndex][j])["DishID"]), ref CNN.menudatatable, ref CNN.menucattable))
									{
										gblprinterrow[intPrinterIndex].Clear();
										gblprinterrow[intPrinterIndex].Add(localprinterrow[intPrinterIndex][j]);
										Kichten_PrintPage(CNN.printertb.Rows[intPrinterIndex]["PrinterPort"].ToString(), intPrinterIndex);
									}
								}
							}
							// The cut line prints once per printer after all its copies, while
							// prDoc and RprDoc print it after each copy.
							if (CNN.boolConfig("PrintCutLinePageToKitchen"))
							{
								PrintCutLinePageToKitchen(intPrinterIndex);
							}
						}
					}
				}
			}

			PrintAdditionalKitchen();
		}

		/// <summary>
		/// Buffet orders (type 4) print a package ticket only within the first minute after the
		/// order time, or when the elapsed whole minutes equal CNN.gBuffetWarningTime. With a
		/// warning time of 45, 45 minutes prints and 30 minutes does not. TimeSpan.Hours ignores
		/// whole days.
		/// </summary>
		private void printpackage()
		{
            if (OrderType == 4)
			{
				DateTime now =MainLib.GetServerDateTime();
				TimeSpan span=now-orderTime;
				if (span.Hours!=0||span.Minutes>=1)
				{
					if ((span.Hours*60+span.Minutes)!=CNN.gBuffetWarningTime)
					{
						////no print 
						return;
					}
				}
			}
			Package_Printer(CNN.printertb.Rows[CNN.bagprinter]["PrinterPort"].ToString(), "Package");
		}
		/// <summary>
		/// Sends the dish list to the package printer, then pauses for the configured print sleep.
		/// </summary>
		private void printDishPackage()
		{
			DishList_Printer(CNN.printertb.Rows[CNN.bagprinter]["PrinterPort"].ToString(), "DIshList");
			System.Threading.Thread.Sleep(CNN.PrintThreadSleep);

		}
		public void printCheck()
		{
			// Prints at least one copy even when CheckPrintCount is 0 or negative.
			int intCheckCount=CNN.intConfig("CheckPrintCount");
			if (intCheckCount<1)
				intCheckCount=1;
			for(int i=1;i<=intCheckCount;i++)
			{
				PrintCheckNum=i;
				prtCheck();
			}
		}

		private void prtCheck()
		{
			Check_Printer(CNN.printertb.Rows[CNN.checkprinter]["PrinterPort"].ToString());
		}

		/// <summary>
		/// Loads into GiftDT the gift cards logged against the invoice; when none are found,
		/// nothing prints.
		/// </summary>
		public void  prtGiftInfo(int InvID)		 
		{			
			MyDBC DBC = new MyDBC();
			string SQLStr="select * from giftcard  where cardid in (select CardID from  giftcardlog where InvoiceID ="+InvID+")";
			DBC.TableFill(DBC.Mysqlconn,SQLStr,ref GiftDT);
			DBC.Mysqlconn.Close();
			DBC.Mysqlconn.Dispose();
			DBC=null;
			if (GiftDT.Rows.Count==0)
				return;
			printGiftInfo();
		}

		public void printGiftInfo()
		{
			GiftCard_Printer(CNN.printertb.Rows[CNN.checkprinter]["PrinterPort"].ToString());			
		}

		/// <summary>
		/// Loads the credit transaction joined to its invoice and order. Nothing prints when there
		/// is no row or the first row has a blank AuthCode; otherwise two receipts print, numbered
		/// 1 and 2 through PrintCheckNum.
		/// </summary>
		public void printCreditReceipt(int InvoiceID, string CreditHolder)
		{
			this.InvoiceID = InvoiceID;
			this.CreditHolder = CreditHolder;

			MyDBC DBC = new MyDBC();

			string SQLStr = "SELECT  credittransinfomps.*, invoice.orderid ,orders.todaysid "
				+ " FROM  credittransinfomps, invoice  ,orders  "
				+ " where  credittransinfomps.InvoiceID = " + InvoiceID
				+ " and  credittransinfomps.InvoiceID =invoice.InvoiceID "
				+ " and orders.orderid = invoice.orderid";


			DBC.TableFill(DBC.Mysqlconn,SQLStr,ref dtTemp);

			DBC.Mysqlconn.Close();
			DBC.Mysqlconn.Dispose();
			DBC=null;

			if (dtTemp.Rows.Count == 0) return;

			if (dtTemp.Rows[0]["AuthCode"].ToString().Trim() == "") return;

			PrintCheckNum = 1;

			prtCreditReceipt();

			PrintCheckNum = 2;

			prtCreditReceipt();
		}
		private void prtCreditReceipt()
		{
			CreditReceipt_Printer(CNN.printertb.Rows[CNN.checkprinter]["PrinterPort"].ToString());

		}

                }
}

/*
 * Builds a text order report for the base form's start and end bounds, writes it line by line into
 * ListBox1, and prints that list. GetReport first marks locked, unpaid orders that have an invoice
 * as paid, then reads the orders, the free-dish totals and the non-void invoice totals, and writes
 * one line per order. It then sums each order type into nine-slot arrays and prints a summary per
 * type and overall. The radio buttons rebuild the WHERE filter and ORDER BY fragments before
 * rerunning it, and Button7 reruns it without the per-order lines before printing.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Linq;
using CommonBase;
namespace NorraRo
{
	/// <summary>order report.inherits from frmReport class
	/// </summary>
	public class frmOrderReport : frmReport
	{
		/// <summary>
		/// Working buffer for SQL text; GetReport overwrites it for each statement in turn, so it
		/// holds only the last statement built.
		/// </summary>
		private string strSql;
		
		/// <summary>
		/// Extra WHERE condition set by the paid/unpaid buttons, appended after the time-range
		/// test; empty means every order.
		/// </summary>
		private string strShowSql = "";
		/// <summary>
		/// ORDER BY clause set by the sort buttons; it names the orders table, and history queries
		/// swap that name out.
		/// </summary>
		private string strSortSql = "";
		
		/// <summary>
		/// Per-order sums of non-void invoice amount and tip, plus payment type, one row per
		/// OrderID.
		/// </summary>
		private System.Data.DataTable catable = new System.Data.DataTable();
		/// <summary>
		/// Orders in the time range after filtering and sorting; GetReport walks this table to
		/// write one line per order.
		/// </summary>
		private System.Data.DataTable mydatatable = new System.Data.DataTable();
		private System.Data.DataTable unchecktable = new System.Data.DataTable();
		/// <summary>
		/// Per-order total and row count of free dishes (detail rows with freedish=1), priced at
		/// submenu.price1.
		/// </summary>
		private System.Data.DataTable sectionTable = new System.Data.DataTable();
		
		
		private System.Data.DataTable allOrdersTable = new System.Data.DataTable();
		private System.Data.DataTable allOrderDetails = new System.Data.DataTable();
		private System.Data.DataTable allSpecialDetail = new System.Data.DataTable();
		private System.Data.DataTable currentOrders = new System.Data.DataTable();
		private System.Data.DataTable currentOrderDetails = new System.Data.DataTable();
		private System.Data.DataTable currentSpecialDetail = new System.Data.DataTable();
		private DataTable currentInvoice = new DataTable();
		
		
		/// <summary>
		/// Number of rows in catable, that is, orders in range that have at least one non-void
		/// invoice.
		/// </summary>
		private int cashiernum;
		private int ordertl;
		private System.Data.DataView orows;
		private double totalincome;
		private double dcharge;
		private double totaldcharge;
		/// <summary>
		/// Each nine-slot array is indexed by order type (0 to 8), except subtotals and tiptotals,
		/// which CreateSimpleReport indexes by payment type.
		/// </summary>
		private double[] subtotals = new double[9];
		private double[] subUnpaidtotals = new double[9];
		private double[] tiptotals = new double[9];
		private double[] typetotals = new double[9];
		private double[] typeOrdertotals = new double[9];
		private double[] typePaid = new double[9];
		private double[] typeDiscount = new double[9];
		private double totaldiscount;
		private double[] typeFree = new double[9];
		private double totalPaid;
		private double FreeTotal;
		private double totalTips;
		private double payTotal;
		private double gratuity;
		private double[] delitotals = new double[9];
		private double[] amounttotals = new double[9];
		private double[] grattotals = new double[9];
		
		private long _OrderID;
		private System.DateTime _TimStamp;
		private long _WaiterID;
		private long _OrderType;
		private long _CustomerID;
		private string _Tables;
		private double _Subtotal;
		private double _Tax;
		private double _dCharge;
		private bool _Taxable;
		private long _TodaysID;
		private double _PaidAmount;
		/// <summary>
		/// When true, GetReport leaves out the column header and every per-order line, so only the
		/// summary is listed.
		/// </summary>
		private bool IsSample;
		private double _Discount;
		private System.ComponentModel.IContainer components;
		
		internal System.Windows.Forms.GroupBox GroupBox4;
		internal System.Windows.Forms.RadioButton rdPaytype;
		internal System.Windows.Forms.RadioButton rdOrderNo;
		internal System.Windows.Forms.RadioButton rdOrdertype;
		internal System.Windows.Forms.GroupBox GroupBox3;
		internal System.Windows.Forms.RadioButton rdUnpaid;
		internal System.Windows.Forms.RadioButton rdPaid;
		internal System.Windows.Forms.RadioButton rdAll;
		internal System.Windows.Forms.Button Button7;
		
		public frmOrderReport()
		{
			InitializeComponent();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		[System.Diagnostics.DebuggerStepThrough]
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmOrderReport));
			this.GroupBox4 = new System.Windows.Forms.GroupBox();
			this.rdOrdertype = new System.Windows.Forms.RadioButton();
			this.rdPaytype = new System.Windows.Forms.RadioButton();
			this.rdOrderNo = new System.Windows.Forms.RadioButton();
			this.GroupBox3 = new System.Windows.Forms.GroupBox();
			this.rdUnpaid = new System.Windows.Forms.RadioButton();
			this.rdPaid = new System.Windows.Forms.RadioButton();
			this.rdAll = new System.Windows.Forms.RadioButton();
			this.Button7 = new System.Windows.Forms.Button();
			this.GroupBox4.SuspendLayout();
			this.GroupBox3.SuspendLayout();
			this.SuspendLayout();
			
			resources.ApplyResources(this.ListBox1, "ListBox1");
			resources.ApplyResources(this.btToday, "Button1");
			resources.ApplyResources(this.btPeriod, "Button4");
			
			this.GroupBox4.Controls.Add(this.rdOrdertype);
			this.GroupBox4.Controls.Add(this.rdPaytype);
			this.GroupBox4.Controls.Add(this.rdOrderNo);
			resources.ApplyResources(this.GroupBox4, "GroupBox4");
			this.GroupBox4.Name = "GroupBox4";
			this.GroupBox4.TabStop = false;
			
			resources.ApplyResources(this.rdOrdertype, "rdOrdertype");
			this.rdOrdertype.Name = "rdOrdertype";
			this.rdOrdertype.Click += new System.EventHandler(this.rdPaytype_CheckedChanged);
			this.rdOrdertype.CheckedChanged += new System.EventHandler(this.RadioButton6_CheckedChanged);
			
			resources.ApplyResources(this.rdPaytype, "rdPaytype");
			this.rdPaytype.Name = "rdPaytype";
			this.rdPaytype.Click += new System.EventHandler(this.rdPaytype_CheckedChanged);
			
			this.rdOrderNo.Checked = true;
			resources.ApplyResources(this.rdOrderNo, "rdOrderNo");
			this.rdOrderNo.Name = "rdOrderNo";
			this.rdOrderNo.TabStop = true;
			this.rdOrderNo.Click += new System.EventHandler(this.rdPaytype_CheckedChanged);
			
			this.GroupBox3.Controls.Add(this.rdUnpaid);
			this.GroupBox3.Controls.Add(this.rdPaid);
			this.GroupBox3.Controls.Add(this.rdAll);
			resources.ApplyResources(this.GroupBox3, "GroupBox3");
			this.GroupBox3.Name = "GroupBox3";
			this.GroupBox3.TabStop = false;
			
			resources.ApplyResources(this.rdUnpaid, "rdUnpaid");
			this.rdUnpaid.Name = "rdUnpaid";
			this.rdUnpaid.Click += new System.EventHandler(this.rdAll_CheckedChanged);
			
			resources.ApplyResources(this.rdPaid, "rdPaid");
			this.rdPaid.Name = "rdPaid";
			this.rdPaid.Click += new System.EventHandler(this.rdAll_CheckedChanged);
			this.rdPaid.CheckedChanged += new System.EventHandler(this.rdPaid_CheckedChanged);
			
			this.rdAll.Checked = true;
			resources.ApplyResources(this.rdAll, "rdAll");
			this.rdAll.Name = "rdAll";
			this.rdAll.TabStop = true;
			this.rdAll.Click += new System.EventHandler(this.rdAll_CheckedChanged);
			this.rdAll.CheckedChanged += new System.EventHandler(this.rdAll_CheckedChanged_1);
			
			this.Button7.BackColor = System.Drawing.Color.BurlyWood;
			resources.ApplyResources(this.Button7, "Button7");
			this.Button7.Name = "Button7";
			this.Button7.UseVisualStyleBackColor = false;
			this.Button7.Click += new System.EventHandler(this.Button7_Click);
			
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.Button7);
			this.Controls.Add(this.GroupBox3);
			this.Controls.Add(this.GroupBox4);
			this.Name = "frmOrderReport";
			this.ShowInTaskbar = false;
			this.TopMost = true;
			this.Load += new System.EventHandler(this.frmOrderReport_Load);
			this.Controls.SetChildIndex(this.btToday, 0);
			this.Controls.SetChildIndex(this.btPeriod, 0);
			this.Controls.SetChildIndex(this.GroupBox4, 0);
			this.Controls.SetChildIndex(this.GroupBox3, 0);
			this.Controls.SetChildIndex(this.Button7, 0);
			this.GroupBox4.ResumeLayout(false);
			this.GroupBox3.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		
		/// <summary>get report content
		/// </summary>
		protected override void GetReport()
		{
			// One connection serves the update and the three table fills; it is closed once all
			// three tables are loaded.
			System.Data.IDbConnection myConnection;
			myConnection = GlobalLib.InitDB(CNN.GetConnectionString());
			
			// init
			totaldiscount = 0.0;
			totalTips = 0;
			payTotal = 0;
			gratuity = 0;
			ListBox1.Items.Clear();
			ListBox1.Items.Add("Order Report");
			ListBox1.Items.Add("From " + startDate.ToString("MM/dd/yy") + " 6 am");
			ListBox1.Items.Add("To " + endDate.ToString("MM/dd/yy") + " 6 am");
			totalincome = 0.0;
			totalPaid = 0.0;
			FreeTotal = 0.0;
			ListBox1.Items.Add("");
			ListBox1.Items.Add("Current's Time: " + System.DateTime.Now.ToString());
			
			// Clears the per-type slots before the order loop adds to them. grattotals is not
			// cleared here; instead, the summary loop zeroes each slot it reports.
			for (int i = 0; i <= 8; i++)
			{
				typeOrdertotals[i] = 0;
				typetotals[i] = 0;
				typePaid[i] = 0;
				typeDiscount[i] = 0;
				typeFree[i] = 0;
				delitotals[i] = 0;
				amounttotals[i] = 0;
			}
			
			string strHeader = "";
			if (CNN.bShowInvoiceNumberInReports)
				strHeader = "Invoice#     ";
			
			strHeader += "Date     #    Amt       Disc    Paid   Payment   Type Free# FreeAmt";
			// With OnlyTodaysIDinReport set, this header replaces the invoice-number header,
			// matching the per-order line built later for that mode.
			if (CNN.OnlyTodaysIDinReport)
				strHeader = "ID#   Date      Amt        Disc    Paid   Payment   Type Free# FreeAmt";
			
			
			if (IsSample == false)
				ListBox1.Items.Add(strHeader);
			
			// Runs before the select, so locked orders that already have an invoice count as paid
			// in this report; paidamount becomes subtotal + tax − discount + gratuity + dcharge.
			strSql= @"update orders set paidamount = subtotal + tax - discount+gratuity+dcharge, paystatus = true  where paystatus=0  and locked =1   and timstamp>="
				+ st + " and timstamp<" + et
				+ " and  orderid in (select orderid from invoice)";
			// History tables are used only when isHistory is true and either the auto-post or
			// include-history setting is on; otherwise the live tables are read.
			if (CNN.AutoPostHistory || CNN.ReportIncludeHistory)
				if (isHistory) {
					strSql=@"update ordershistory set paidamount = subtotal + tax - discount+gratuity+dcharge, paystatus = true  where paystatus=0  and locked =1   and timstamp>="
						+ st + " and timstamp<" + et
						+ " and  orderid in (select orderid from invoice)";
					GlobalLib.UpdateDB(myConnection,strSql, null);
					 }
			
			
			GlobalLib.UpdateDB(myConnection,strSql, null);
			
			
			// strShowSql and strSortSql are appended as raw text, so each must begin with a space
			// and a keyword such as "and" or "order by".
			strSql = "select * from orders  where    timstamp>=" + st + " and timstamp<" + et + " "
				+ strShowSql + " "
				+ strSortSql;

			if (CNN.AutoPostHistory || CNN.ReportIncludeHistory)
				if (isHistory)
					strSql = "select * from ordershistory  where timstamp>=" + st + " and timstamp<" + et+ " "
						+ strShowSql + " "
						+  strSortSql.Replace("orders.", "ordershistory.");
			mydatatable = GlobalLib.TableFill(myConnection, strSql, null);
			// ordertl keeps the count of orders read; the listing below walks moDataView, which
			// holds the same rows.
			ordertl = mydatatable.Rows.Count;
			
			// sum(1) counts the free-dish detail rows per order. For example, two free rows at
			// 3.50 × 1 and 2.00 × 2 give items=2 and total=7.50.
			strSql = "sELECT sum(quantity * submenu.price1) as total,sum(1) as items,orderdetails.OrderID "
				+ "FROM orderdetails ,submenu , orders "
				+ "where     orderdetails.DishID=submenu.submenuid  and orderdetails.OrderID=orders.OrderID and freedish=1  and timstamp>=" + st + " and timstamp<" + et + " "
				+ strShowSql
				+ " group by orders.OrderID "
				+ strSortSql;
			
			if (CNN.AutoPostHistory || CNN.ReportIncludeHistory)
				if (isHistory)
					strSql = "sELECT sum(quantity * submenu.price1) as total,sum(1) as items,OrderDetailshistory.OrderID "
						+ "FROM OrderDetailshistory ,submenu , ordershistory "
						+ "where OrderDetailshistory.DishID=submenu.submenuid  and OrderDetailshistory.OrderID=ordershistory.OrderID and freedish=1  and timstamp>=" + st + " and timstamp<" + et + " "
						+ strShowSql
						+ " group by ordershistory.OrderID "
						+ strSortSql.Replace("orders.", "ordershistory.");
			
			
			sectionTable = GlobalLib.TableFill(myConnection, strSql, null);
			
			
			//add paymenttype column and join condition to exactlly calculate income by payment type
			catable = new System.Data.DataTable();
			// Invoices with voidflag=0 are summed per order; the payment type comes from the
			// grouped invoice row.
			strSql ="select sum(amount) as paidamount,sum(tip) as tip,orders.OrderID, invoice.paymenttype from invoice inner join orders on invoice.OrderID= orders.OrderID where voidflag=0 and orders.TimStamp>="
				+ st + " and  orders.TimStamp<" + et
				+ " group by invoice.OrderID";
			
			
			if (CNN.AutoPostHistory || CNN.ReportIncludeHistory)
				if (isHistory)
					strSql ="select sum(amount) as paidamount,sum(tip) as tip,ordershistory.OrderID, invoicehistory.paymenttype from invoicehistory inner join ordershistory on invoicehistory.OrderID= ordershistory.OrderID where voidflag=0 and ordershistory.TimStamp>="
						+ st + " and  ordershistory.TimStamp<" + et
						+ " group by invoicehistory.OrderID";
			
			catable = GlobalLib.TableFill(myConnection, strSql, null);
			cashiernum = catable.Rows.Count;
			myConnection.Close();
			
			
			dcharge = 0.0;
			totaldcharge = 0.0;
			
			
			
			double gratityBeat=0;
			double amount = 0;
			
			
			// The second view is filtered per order below, so each lookup sees only that order's
			// invoice row.
			System.Data.DataView moDataView = new DataView(mydatatable);
			System.Data.DataView moDataViewCurrentPay = new DataView(catable);
			
			int i1 = 0;
			for (int i = 0; i <= moDataView.Count - 1; i++)
			{
				
				// y and freetl are reset for each order, so an order with no free dishes shows 0
				// and adds 0 to typeFree.
				int y =0;
				double freetl = 0;
				System.Data.DataRowView moDataRow;
				moDataRow = moDataView[i];
				double paidamount = 0;
				int OrderID = System.Convert.ToInt32(moDataRow["OrderID"]);
				int ordertype = System.Convert.ToInt32(moDataRow["ordertype"]); // forever in column OrderType , value is 0 to N
				int paytype;
				// For an unpaid order, amount is computed from the order's own fields. The
				// delivery charge is included only when blnIncomeReportIncludeDLCharge is set.
				if (!CNN.GetBoolean(moDataRow["PayStatus"]))
				{
					

					if (GlobalConstants.blnIncomeReportIncludeDLCharge)
						amount = System.Convert.ToDouble(moDataRow["Subtotal"]) + System.Convert.ToDouble(moDataRow["tax"]) +
							System.Convert.ToDouble(moDataRow["dcharge"]) -
							System.Convert.ToDouble(moDataRow["discount"]);
					else
						amount = System.Convert.ToDouble(moDataRow["Subtotal"]) + System.Convert.ToDouble(moDataRow["tax"]) -
							System.Convert.ToDouble(moDataRow["discount"]); 
						
						
						paytype = System.Convert.ToInt32(moDataRow["PayStatus"].ToString());


						// Even an unpaid order may have partial non-void invoice payments; these
						// give its paid amount.
						moDataViewCurrentPay.RowFilter = "OrderID =" + OrderID;

						dcharge = System.Convert.ToDouble(moDataRow["dcharge"]);


						
						// The invoice query groups by OrderID, so the first row of the filtered
						// view is that order's only row.
						if (moDataViewCurrentPay.Count > 0)
						{
							
							System.Data.DataRowView moDataRowCurrentPay;
							moDataRowCurrentPay = moDataViewCurrentPay[0];
							
							if (moDataRowCurrentPay["Tip"] != System.DBNull.Value)
								gratityBeat = System.Convert.ToDouble(moDataRowCurrentPay["Tip"]);
							
							if (moDataRowCurrentPay["PaidAmount"] == System.DBNull.Value)
								paidamount = 0;
							else
								paidamount = System.Convert.ToDouble(moDataRowCurrentPay["PaidAmount"]);
							
						}


					}
					else
					{
						// For a paid order, amount is what the non-void invoices sum to, not
						// subtotal + tax.
						dcharge = System.Convert.ToDouble(moDataRow["dcharge"]);
						
						
						moDataViewCurrentPay.RowFilter = "OrderID =" + OrderID;
						if (moDataViewCurrentPay.Count > 0)
						{
							
							System.Data.DataRowView moDataRowCurrentPay;
							moDataRowCurrentPay = moDataViewCurrentPay[0];
							
							if (moDataRowCurrentPay["Tip"] != System.DBNull.Value)
								gratityBeat = System.Convert.ToDouble(moDataRowCurrentPay["Tip"]);
							

							
							if (moDataRowCurrentPay["PaidAmount"] == System.DBNull.Value)
								paidamount = 0;
							else
								paidamount = System.Convert.ToDouble(moDataRowCurrentPay["PaidAmount"]);
							
							
							// For paid orders the Amt and Paid columns therefore show the same
							// value.
							amount = paidamount;
							
							paytype = System.Convert.ToInt32(moDataRowCurrentPay["paymenttype"]);
						}
						else
						{
							// A paid order with no non-void invoice shows amount 0 and falls under
							// payment type 0.
							amount = 0;
							
							paytype = 0;
						}


						

						
						
						
					}
					

					// The invoice-number prefix is a leading space plus the OrderID padded by
					// rdstr to 10.
					if (CNN.bShowInvoiceNumberInReports)
						strHeader = " " + CNN.rdstr(moDataRow["OrderID"].ToString(), 10);
				else
					strHeader = "";
				
				
				
				#region locate free dish

				// This local array hides the orows field; Select returns the order's free-dish
				// row, if any.
				System.Data.DataRow[] orows = sectionTable.Select("OrderID=" + OrderID);

				if (orows.Length > 0)
				{

					y = System.Convert.ToInt32(orows[0]["Items"]);
					freetl = System.Convert.ToDouble(orows[0]["total"]);

				}
				
				#endregion
				
				// Fixed-width line whose fields line up under the header. paytype and ordertype
				// index hashpayment and hashOrderType to get their display names.
				strHeader = strHeader +
					CNN.rdstr(System.Convert.ToDateTime(moDataRow["TimStamp"]).ToString("MM/dd/yy"),8) +
					"#" +
					CNN.rdstr(moDataRow["TodaysID"].ToString(),3) +
					CNN.rdstr(CNN.rdm(amount), 8) + 
					" "+
					CNN.rdstr(CNN.rdm(System.Convert.ToDouble(moDataRow["discount"])), 8) +
					" "+
					CNN.rdstr(CNN.rdm(paidamount),8) + 
					" "+
					CNN.rdstr(CNN.hashpayment[paytype],8) + 
					" "+
					CNN.rdstr(CNN.hashOrderType[ordertype],7) +
					" "+
					CNN.rdstr(y.ToString(), 3) +
					" "+
					CNN.rdm(freetl);
				
				// With OnlyTodaysIDinReport set, the whole line is rebuilt with TodaysID first and
				// no OrderID prefix.
				if (CNN.OnlyTodaysIDinReport)
					strHeader = CNN.rdstr(moDataRow["TodaysID"].ToString().Trim()+ " ",6) +// 6 spaces right
						CNN.rdstr(System.Convert.ToDateTime(moDataRow["TimStamp"]).ToString("MM/dd/yy"),8) +
						" "+
						CNN.rdstr(CNN.rdm(amount),8) + 
						" "+
						CNN.rdstr(CNN.rdm(System.Convert.ToDouble(moDataRow["discount"])),8) +
						" "+
						CNN.rdstr(CNN.rdm(paidamount),8) + 
						" "+
						CNN.rdstr(CNN.hashpayment[paytype],8) + 
						" "+
						CNN.rdstr(CNN.hashOrderType[ordertype],7) +
						" "+
						CNN.rdstr(y.ToString(), 3) +
						" "+
						CNN.rdm(freetl);
					
					
					if (IsSample == false)
					ListBox1.Items.Add(strHeader);

				// ordertype indexes arrays of nine slots, so a value outside 0 to 8 throws
				// IndexOutOfRangeException.
				grattotals[ordertype] += System.Convert.ToDouble(moDataRow["gratuity"]);

				typetotals[ordertype] += amount;
				typeOrdertotals[ordertype]++;
				typeDiscount[ordertype] += System.Convert.ToDouble(moDataRow["discount"]);
				typePaid[ordertype] += paidamount;
				typeFree[ordertype] += freetl;
				// amounttotals adds the orders row's paidamount column, not the invoice sum. It
				// feeds payTotal, which the tips line uses.
				amounttotals[ordertype] += System.Convert.ToDouble(moDataRow["paidamount"]);

				i1 += 1;        

				delitotals[ordertype] += dcharge;
			}

			
			if (IsSample == false)
				ListBox1.Items.Add("");

				totalincome = 0.0;
				
				double totalDisc = 0.0;
				totalPaid =0.0;
			
				// Walks slots 0 to 7. When slot 5's menu is not disabled, i jumps to 6, so slot 6
				// is reported in that pass and the loop goes on at 7. When slot 5's menu is
				// disabled, i=6 runs normally. Slot 5 and slot 8 are never listed or totaled.
				for (int i = 0; i < 8; i++)
			{

					if (!CNN.isMainMenuDisable(Convert.ToInt32(CNN.disMenu[i])))
					{
						if (i == 5)
							i = 6;
						// A slot with a blank name is skipped entirely: not listed, not added to
						// the grand totals, and not zeroed.
						if (CNN.Orderenname[i].Trim().Length > 0)
						{

							ListBox1.Items.Add(CNN.rdstr(CNN.Orderenname[i]  + " Total: ", 18) +
								CNN.rdm(typetotals[i]));


							if (GlobalConstants.blnIncomeReportIncludeDLCharge)
							{
								ListBox1.Items.Add(CNN.rdstr(CNN.Orderenname[i] + " Total(No Deli Fee): ", 30) +
									CNN.rdm(typetotals[i]-delitotals[i]));
							}

							ListBox1.Items.Add("  Items: " + typeOrdertotals[i]);
							ListBox1.Items.Add(CNN.rdstr("  Discount: ", 18) +
								CNN.rdm(typeDiscount[i]));
							ListBox1.Items.Add(CNN.rdstr("  Paid Amount: ", 18) +
							                   CNN.rdm(typePaid[i]));
							// Unpaid is the type total minus its paid sum. For example, a total of
							// 120.00 with 95.00 paid shows 25.00.
							ListBox1.Items.Add(CNN.rdstr("  Unpaid Amount: ", 18) +
								CNN.rdm(typetotals[i] - typePaid[i]));
							ListBox1.Items.Add(CNN.rdstr("  Free Dish Amount: ", 18) + CNN.rdm(typeFree[i]));
							ListBox1.Items.Add("");
							{
								totalincome += typetotals[i];
								totalDisc += typeDiscount[i];
								totalPaid += typePaid[i];
								FreeTotal += typeFree[i];
							}

							// These grand totals are reset only at the top of GetReport.
							// totaldcharge, however, is zeroed after the tables are filled.
							totaldcharge +=delitotals[i];
							payTotal+=amounttotals[i];
							gratuity+=grattotals[i];

							// The slots are reset after they are added in, so the next GetReport
							// starts from zero. typeOrdertotals is not reset here; the start of
							// GetReport clears every slot.
							typetotals[i] = 0;
							typeDiscount[i] = 0;
							typePaid[i] = 0;
							typeFree[i] = 0;
							delitotals[i] = 0;
							amounttotals[i] = 0;
							grattotals[i] = 0;
						}
					}
			}

			ListBox1.Items.Add("");
			ListBox1.Items.Add(CNN.rdstr("Total Amount:", 21) + CNN.rdm(totalincome));
			if (GlobalConstants.blnIncomeReportIncludeDLCharge)
				ListBox1.Items.Add(CNN.rdstr("Total Amount(No Deli Fee):", 21) + CNN.rdm(totalincome-totaldcharge));
			
			ListBox1.Items.Add(CNN.rdstr("Total Delivery Fee:", 21) + CNN.rdm(totaldcharge));
			// If payTotal is below totalincome, the gratuity column sum is shown. Otherwise the
			// excess is shown: for example, payTotal 112.00 and totalincome 100.00 show tips of
			// 12.00.
			if (payTotal-totalincome <0)
			ListBox1.Items.Add(CNN.rdstr("Total Tips:", 21) + CNN.rdm(gratuity));
			else
			ListBox1.Items.Add(CNN.rdstr("Total Tips:", 21) + CNN.rdm(payTotal-totalincome));
			// "items" here is the number of orders in the view, not dish count.
			ListBox1.Items.Add(CNN.rdstr("Total items:", 20) + CNN.rdint(moDataView.Count));

			ListBox1.Items.Add(CNN.rdstr("Total Discount: ", 20) + " " + CNN.rdm(totalDisc));
			ListBox1.Items.Add(CNN.rdstr("Total Paid Amount", 20) + " " + CNN.rdm(totalPaid));
			ListBox1.Items.Add(CNN.rdstr("Total Unpaid Amount: ", 20) + " " + CNN.rdm(totalincome - totalPaid));
			ListBox1.Items.Add(CNN.rdstr("Total Free Dish Amt: ", 20) + " " + CNN.rdm(FreeTotal));
			
		}
		
		
		void RadioButton6_CheckedChanged(object sender, EventArgs e)
		{

		}
		
		
		
		
		/// <summary>
		/// Shared Click handler for the All, Paid and Unpaid buttons. It picks the filter by the
		/// sender's upper-cased Name and rebuilds the report at once. A sender with any other name
		/// keeps the current filter.
		/// </summary>
		void rdAll_CheckedChanged(object sender, EventArgs e)
		{
			string str = ((RadioButton)sender).Name;
			switch (str.ToUpper())
			{
				case "RDALL":
					{
						strShowSql = "";
						break;
					}
					
				case "RDUNPAID":
					{
						strShowSql = " and PayStatus=false ";
						break;
					}
					
				case "RDPAID":
					{
						strShowSql = " and PayStatus=true ";
						break;
					}
					
			}
			GetReport();
		}		
		
		
		
		
		void rdAll_CheckedChanged_1(object sender, EventArgs e)
		{

		}
		
		/// <summary>
		/// This is shared by the three sort buttons. Ordering by pay type sorts the same way as
		/// ordering by order number. The text names the orders table; history queries swap in the
		/// history table name.
		/// </summary>
		void rdPaytype_CheckedChanged(object sender, EventArgs e)
		{
			string str = ((RadioButton)sender).Name;
			switch (str.ToUpper())
			{
				case "RDORDERNO":
					{
						strSortSql = "  order by orders.orderdate ,orders.TodaysID";
						break;
					}
				case "RDPAYTYPE":
					{
						strSortSql = " order by orders.orderdate ,orders.TodaysID";
						break;
					}
					
				case "RDORDERTYPE":
					{
						// Sorting by order type first keeps all orders of one type together in the
						// listing.
						strSortSql = " order by orders.ordertype, orders.orderdate,orders.TodaysID";
						break;
					}
			}
			GetReport();
		}		
		
		
		void rdPaid_CheckedChanged(object sender, EventArgs e)
		{

		}
		
		void Button4_Click(object sender, EventArgs e)
		{

		}
		
		void Button1_Click(object sender, EventArgs e)
		{

		}



		//for printing document
		protected override void PrintDocument2_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
		{
			// Draws every ListBox line through writeLine2e, which is passed yPos and linesPerPage
			// by reference. HasMorePages is never set, so the output is one page.
			System.Drawing.Font printFont = new System.Drawing.Font("Times New Roman", 12, FontStyle.Regular);
			float linesPerPage = 0;

			float yPos = 0;
			int listCount;
			listCount = ListBox1.Items.Count;
			for (int i = 0; i <= listCount - 1; i++)
			{
				CNN.writeLine2e(e.Graphics, ListBox1.Items[i].ToString(), printFont, 1, yPos, ref linesPerPage, false);
			}
		}
		void frmOrderReport_Load(object sender, EventArgs e)
		{
			// Only the zh-CHT language setting changes Button7's caption; other languages keep the
			// resource text.
			if (CNN.langstr == "zh-CHT")
				Button7.Text = "打印簡單報表";
		}

		protected void CreateSimpleReport()
		{
			// A shorter listing of each order's TodaysID and amount, with totals and the rows of
			// sectionTable as last filled.
			ListBox1.Items.Clear();
			ListBox1.Items.Add("Simple Report");
			ListBox1.Items.Add("From " + startDate.ToString("MM/dd/yy") + " 6 am");
			ListBox1.Items.Add("To " + endDate.ToString("MM/dd/yy") + " 6 am");
			
			ListBox1.Items.Add("");
			ListBox1.Items.Add("Current's Time: " + System.DateTime.Now.ToString());



			
			// Only slots 0 to 3 are cleared; subtotals and tiptotals keep whatever earlier calls
			// added.
			for (int  k = 0; k <= 3;k++)
			{
				typeOrdertotals[k] = 0;
				typetotals[k] = 0;
			}






			
			string strHeader = "";
			if (CNN.bShowInvoiceNumberInReports)
				strHeader = "Invoice#     ";
			
			
			if (CNN.OnlyTodaysIDinReport)
				strHeader = "ID   ";
			
			
			strHeader += "#                     Amt    ";
			ListBox1.Items.Add(strHeader);



			System.Data.IDbConnection myConnection;
			myConnection = null;
			
			
			myConnection = GlobalLib.InitDB(CNN.GetConnectionString());
			
			// This live-table query includes orders stamped exactly at et (<=), while GetReport
			// and the history query here use <.
			string mySql = "select * from orders  where orders.TimStamp>=" + st + " and  orders.TimStamp<= " + et + " "
				+ strShowSql + strSortSql;

			if (CNN.AutoPostHistory || CNN.ReportIncludeHistory)
			if (isHistory)
				mySql = "select * from ordershistory  where timstamp>=" + st + " and timstamp<" + et+ " "
						+ strShowSql + " "
						+  strSortSql.Replace("orders.", "ordershistory.");
				
				mydatatable = GlobalLib.TableFill(myConnection, mySql, null);
				
				ordertl = mydatatable.Rows.Count;
				
				catable = new System.Data.DataTable();
				
				
				// Here the sums are aliased amount and Tip, so rows are read by those names below.
				mySql = "select sum(amount) as amount,sum(tip) as Tip,orders.OrderID, invoice.paymenttype from invoice inner join orders on invoice.OrderID= orders.OrderID where voidflag=0 and orders.TimStamp>=" + st + " and  orders.TimStamp<" + et + " group by invoice.OrderID";
				
				if (CNN.AutoPostHistory || CNN.ReportIncludeHistory)
				if (isHistory)
					mySql = "select sum(amount) as amount,sum(tip) as Tip,ordershistory.OrderID, invoicehistory.paymenttype from invoicehistory inner join ordershistory on invoicehistory.OrderID= ordershistory.OrderID where voidflag=0 and ordershistory.TimStamp>=" + st + " and  ordershistory.TimStamp<" + et + " group by invoicehistory.OrderID";
				
				catable = GlobalLib.TableFill(myConnection, mySql, null);
				cashiernum = catable.Rows.Count;
				myConnection.Close();
				
				
				double amount = 0.0;
				double gratituBest=0.0;
				int paytype=0;
				
				dcharge = 0.0;
				
				double tipTotal =0.0;
				double incomeTotal = 0.0;
				
				System.Data.DataView moDataView = new DataView(mydatatable);
				System.Data.DataView moDataViewCurrentPay = new DataView(catable);
				
				int Aints = 0;
				double prevPaid = 0.0;
				int i = 0;
				
				for (i = 0; i <= moDataView.Count - 1; i++)
			{
				
				System.Data.DataRowView moDataRow;
				moDataRow = moDataView[i];
				
				
				int OrderID = System.Convert.ToInt32(moDataRow["OrderID"]);
				int ordertype = System.Convert.ToInt32(moDataRow["ordertype"]); // forever in column OrderType , value is 0 to N
				
				
				// Unpaid orders always include the delivery charge and take the payment type from
				// the orders row itself.
				if (!CNN.GetBoolean(moDataRow["PayStatus"]))
				{
					amount = System.Convert.ToDouble(moDataRow["Subtotal"]) + System.Convert.ToDouble(moDataRow["tax"]) +System.Convert.ToDouble(moDataRow["dcharge"])-System.Convert.ToDouble(moDataRow["discount"]);
						paytype = System.Convert.ToInt32(moDataRow["paymenttype"]);
						gratituBest = 0.0;
					}
					else
					{
						moDataViewCurrentPay.RowFilter = "OrderID =" + OrderID;
						// A paid order with no invoice row gets amount 0 and payment type 0.
						if (moDataViewCurrentPay.Count > 0)
						{
						DataRowView moDataRowCurrentPay = moDataViewCurrentPay[0];

						gratituBest = System.Convert.ToDouble(moDataRowCurrentPay["Tip"]);
						amount = System.Convert.ToDouble(moDataRowCurrentPay["amount"]);
						paytype = System.Convert.ToInt32(moDataRowCurrentPay["paymenttype"]);
						}
						else
						{
							gratituBest = 0.0;
							amount = 0.0;
							paytype = 0;
						}
				}
					
					
					if (CNN.bShowInvoiceNumberInReports)
						strHeader = " " + CNN.rdstr(moDataRow["OrderID"].ToString(), 10);
					else
						strHeader = "";
					
					strHeader = strHeader + CNN.rdstr(moDataRow["TodaysID"].ToString(), 18) + CNN.rdstr(CNN.rdm(amount), 8);

					if (CNN.OnlyTodaysIDinReport)
						strHeader = CNN.rdstr(moDataRow["TodaysID"].ToString().Trim()+"#", 6) + CNN.rdstr(CNN.rdm(amount), 8);
					
					
					ListBox1.Items.Add(strHeader);

					
					// subtotals and tiptotals are indexed by payment type, so a paytype above 8
					// throws IndexOutOfRangeException.
					subtotals[paytype] += amount;
					tiptotals[paytype] += gratituBest;
					tipTotal += gratituBest;
					typetotals[ordertype] += amount;
					incomeTotal += amount;
					typeOrdertotals[ordertype]++;
					
				
				// The delivery charge and the Aints count change only when OrderID differs from
				// the previous row. An order's charge is therefore added once for each run of
				// consecutive rows it has.
				if (prevPaid != OrderID)
				{
					Aints++;
					dcharge += System.Convert.ToDouble(moDataRow["dcharge"]);
					prevPaid = OrderID;
				}
			}
			
			ListBox1.Items.Add("");
			
			// The total line appears only when the sum is positive, and the gratuity line only
			// when it is non-zero.
			if (incomeTotal > 0)
				ListBox1.Items.Add(CNN.rdstr("Total: ", 18) + CNN.rdm(incomeTotal));

			if (tipTotal != 0)
				ListBox1.Items.Add(CNN.rdstr("Gratuity: ", 18) + CNN.rdm(tipTotal));
			
			ListBox1.Items.Add("");

				ListBox1.Items.Add("Section:");
			
			
			// Lists each sectionTable row as its cleaned English name, Chinese name and total,
			// padded to 26 characters before the amount.
			for (i = 0; i <= sectionTable.Rows.Count - 1; i++)
			{
				string data1;
				
				data1 = CNN.rdstr(System.Convert.ToString(sectionTable.Rows[i]["enname"]).Replace("&", "") + " " +
					System.Convert.ToString(sectionTable.Rows[i]["CnName"]), 26)
					+ CNN.rdm(System.Convert.ToDouble(sectionTable.Rows[i]["SectionTotal"]));
				
				
				ListBox1.Items.Add(data1);
			
			}


		}
		
		
		void Button7_Click(object sender, EventArgs e)
		{
			// IsSample must be true while GetReport fills the list and the print runs. It is set
			// back afterwards so later reports list every order again.
			IsSample = true;
			GetReport();
			this.btPrint.PerformClick();
			IsSample = false;
			
		}
		
		
	}
}

/*
 * Builds the income report for the period from st to et as lines of text in ListBox1. Receipt
 * styles "3" and "6" go to GetReport3 instead. The other styles load paid invoices joined to their
 * orders, and also their history tables when isHistory is set and either history option is on.
 * They list each invoice by order type and add amounts into per-payment-type arrays. They then
 * print payment-type summaries, per-section sales with tax worked out through two rebuilt work
 * tables, overall totals, tips, cash figures and unpaid orders. The totals and arrays are fields
 * of the partial form, so this method resets each one before it fills it.
 */
using System;
using System.Data;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using System.Drawing.Printing;
using System.Resources;
using System.Management;
using log4net;
using MySql.Data;
using MySql.Data.MySqlClient;
namespace NorraRo
{
	public partial class frmIncomeReport : NorraRo.frmReport
	{
		/// <summary>
		/// Overrides the base report's hook. It reads st and et as SQL-ready date literals and
		/// isHistory as the history switch. History tables are only queried when isHistory is true
		/// and AutoPostHistory or ReportIncludeHistory is also set.
		/// </summary>
		protected override void GetReport() 
		{
			// The style is compared as text. For "3" or "6" the whole report comes from
			// GetReport3, and nothing below runs.
			if(CommonBase.CNN.ReceiptStyle == "3" || CommonBase.CNN.ReceiptStyle =="6")
			{
				 GetReport3();
				 return;
			}//end if 
			// The placeholder line and the Update call repaint the form before the slow queries
			// start. The list is cleared again further down, before the real report lines are
			// added.
			ListBox1.Items.Clear();
			ListBox1.Items.Add("Please Waitting for Search Data.");
			this.Update();
			DataTable invoicetable = new DataTable();
			// These totals are form fields shared with other members. They are zeroed here so a
			// second run does not add onto the figures of the run before.
			totalInvoiceAmount= 0;//ccard+cash+card
			totaldiscount =0;
			totalCouponAmount =0;
			// tdiscount counts each order's discount once. sec adds up section subtotals, untaxed
			// adds up non-taxable section amounts, and allt adds up section subtotals plus their
			// tax.
			double tdiscount=0;
			double sec=0;//section subtotal
			double untaxed=0;
			double allt=0;
			dsectiontax=0;
			totaldchageamount=0;
			AllPSC=0;
			totalInvoiceAmount=0;
			double otherAmount=0;
			string	invc="";

			ListBox1.Items.Clear();

			// print report
			ListBox1.Items.Add(CommonBase.CNN.resname + "Income Report");
			// st and et appear in the heading exactly as they are spliced into the SQL. They still
			// carry the single quotes that the date parsing further down strips off.
			ListBox1.Items.Add("From "+st +" to "+et);
			ListBox1.Items.Add("");

			String outs="";
			// When both flags are set, the "ID#" prefix replaces the "Invoice#" prefix, because
			// the second assignment overwrites the first.
			if(CommonBase.CNN.bShowInvoiceNumberInReports) {
				outs="Invoice#     ";
			}
			if(CommonBase.CNN.OnlyTodaysIDinReport) 
			{
				outs="ID#   ";
			}
			if(CommonBase.CNN.IncomeReportPrintCurrentTime) 
			{
				ListBox1.Items.Add("Current's Time: "+System.DateTime .Now.ToString()) ;
			}
			outs+="Paytime (Paided)      #OrderID    Amount  PaymentType";
			ListBox1.Items.Add(outs);
			mytiptotal =0;
			TotalTips =0;
			gradtot =0;
			IDbConnection dbconn;
			// This connection serves the loading queries and is closed before the listing loop. A
			// fresh one is opened for the summary queries.
			dbconn = CommonBase.GlobalLib.InitDB(CommonBase.CNN.GetConnectionString());
			
			// This selects every non-void invoice paid in the half-open range [st, et), joined to
			// its order and sorted by order type and then order id. The listing loop relies on the
			// rows of one order sitting next to each other when it detects an order's first row.
			string strSQL="select *  from invoice inner join orders on invoice.OrderID= orders.OrderID where paytime>="+st+" and  paytime< "+et+"  and voidflag=0  order by orders.OrderType,orders.orderID";
			// In history mode the query is replaced by one on the history tables only. Explicit
			// column lists are used, and the second OrderID column is cut out so the join yields a
			// single OrderID. The live rows are merged in after this fill.
			if(CommonBase.CNN.AutoPostHistory || CommonBase.CNN.ReportIncludeHistory) {
				if(isHistory) {
					strSQL ="("+
						"select "+IvColumnsh+","+OdColumnsh.Replace("ordershistory.OrderID,","")
						+"  from invoicehistory , ordershistory where invoicehistory.OrderID= ordershistory.OrderID and invoicehistory.paytime>="+st+" and  invoicehistory.paytime< "+et+"  and invoicehistory.voidflag<> 1 ) ";
				}
			}
			mydatatable= CommonBase.GlobalLib.TableFill(dbconn,strSQL);


			if(CommonBase.CNN.AutoPostHistory || CommonBase.CNN.ReportIncludeHistory) {
				if(isHistory) {
					strSQL ="("+
						"select "+IvColumns+","+OdColumns.Replace("orders.OrderID,","")
						+"  from invoice , orders where invoice.OrderID= orders.OrderID and invoice.paytime>="+st+" and  invoice.paytime< "+et+"  and voidflag<> 1 )";
					// Merge adds the live invoice rows into mydatatable, so the listing sees live
					// and history invoices together.
					invoicetable= CommonBase.GlobalLib.TableFill(dbconn,strSQL);
					mydatatable.Merge(invoicetable);
				}
			}

			// This is a fallback used only when no invoice matched its order by OrderID. It
			// retries the same period, matching invoice.paytime to orders.Timstamp instead, and
			// again merges live rows into history rows in history mode.
			if(mydatatable.Rows.Count==0) {
				strSQL="select *  from invoice inner join orders on invoice.paytime= orders.Timstamp where paytime>="+st+" and  paytime< "+et+"   and voidflag<> 1   order by orders.OrderType,orders.orderID";
				if(CommonBase.CNN.AutoPostHistory || CommonBase.CNN.ReportIncludeHistory) {
					if(isHistory) {
						strSQL =" ("+
							"select "+IvColumnsh+","+OdColumnsh.Replace("ordershistory.OrderID,","")
							+"  from invoicehistory ,ordershistory where invoicehistory.paytime= ordershistory.Timstamp and invoicehistory.paytime>="+st+" and  invoicehistory.paytime< "+et+"  and invoicehistory.voidflag<> 1 ) ";
					}
				}
				mydatatable= CommonBase.GlobalLib.TableFill(dbconn,strSQL);
				if(CommonBase.CNN.AutoPostHistory || CommonBase.CNN.ReportIncludeHistory) {
					if(isHistory) {
						strSQL ="("+
							"select "+IvColumns+","+OdColumns.Replace("orders.OrderID,","")
							+"  from invoice , orders where invoice.paytime= orders.Timstamp and invoice.paytime>="+st+" and  invoice.paytime< "+et+"   and voidflag<> 1  ) ";
						invoicetable= CommonBase.GlobalLib.TableFill(dbconn,strSQL);
						mydatatable.Merge(invoicetable);
					}
				}
			}

			//order for other days
			strSQL="select * from orders where PayStatus = 1  and TimStamp>="+ st+ " and  TimStamp< "+et+ " order by orders.OrderType,orders.orderID";
			if(CommonBase.CNN.AutoPostHistory || CommonBase.CNN.ReportIncludeHistory) {
				if(isHistory) {
					strSQL ="select "+OdColumns+" from orders where orders.PayStatus = 1    and orders.TimStamp>="+st+ " and  orders.TimStamp< "+et + 
						" union select "+OdColumnsh+" from ordershistory where ordershistory.PayStatus = 1   and ordershistory.TimStamp>="+st+ " and  ordershistory.TimStamp< "+et + "  ";
				}
			}
			orderdatatable= CommonBase.GlobalLib.TableFill(dbconn,strSQL);

			invoicetable=new DataTable();
			// invoicetable holds only OrderID and paytime. It serves just to build the
			// comma-separated id list below.
			strSQL ="select OrderID,paytime from invoice where voidflag <> 1 and  paytime>= "+st+" and  paytime< "+et+" ";
			if(CommonBase.CNN.AutoPostHistory || CommonBase.CNN.ReportIncludeHistory) {
				if(isHistory) {
					strSQL ="select OrderID,paytime from invoice where  voidflag <> 1 and  paytime>= "+st+" and  paytime< "+et+
						" union select OrderID,paytime from invoicehistory where  voidflag <> 1 and  paytime>= "+st+" and  paytime< "+et+"";
				}
			}
			invoicetable =  CommonBase.GlobalLib.TableFill(dbconn,strSQL);

			string	orderids="";
			// For invoices of orders 12, 15 and 20 the loop builds "12,15,20,". Trim(',') then
			// strips the trailing comma, and the list is empty when no invoice exists.
			for(int k=0;k<invoicetable.Rows.Count;k++) {
				orderids+= invoicetable.Rows[k]["OrderID"].ToString()+",";
			}

			orderids=orderids.Trim(',');
			if(orderids.Length==0) {
				strSQL="select sum(Subtotal) as sumAmount, sum(Tax) as sumTip from orders where  PayStatus = 1   and   Timstamp>= " +st+" and  Timstamp< "+et +"   ";
				if(CommonBase.CNN.AutoPostHistory || CommonBase.CNN.ReportIncludeHistory) {
					if(isHistory) {
						strSQL="select sum(Subtotal) as sumAmount, sum(Tax) as sumTip from ( select o.Subtotal,o.Tax from orders o where  o.PayStatus = 1   and   o.Timstamp>= " +st+" and  o.Timstamp< "+et +
							" union  select oh.Subtotal,oh.Tax from ordershistory oh where  oh.PayStatus = 1   and   oh.Timstamp>= " +st+" and  oh.Timstamp< "+et +"  )";
					}
				}
			}
			else {
				strSQL="select sum(Subtotal) as sumAmount, sum(Tax) as sumTip from orders where    OrderID in (" +orderids +" )  ";
				if(CommonBase.CNN.AutoPostHistory || CommonBase.CNN.ReportIncludeHistory) {
					if(isHistory) {
						strSQL="select sum(Subtotal) as sumAmount, sum(Tax) as sumTip from ( select o.Subtotal,o.Tax from orders o where   o.OrderID in ("+orderids +" ) union select oh.Subtotal,oh.Tax from ordershistory oh where   oh.OrderID in ("+orderids +" )  ) ";
					}
				}
			}

			strSQL="select sum(Subtotal) as sumAmount, sum(Tax) as sumTip from orders where  PayStatus = 1 and    Timstamp>= " +st+" and  Timstamp< "+et +"   ";
			if(CommonBase.CNN.AutoPostHistory || CommonBase.CNN.ReportIncludeHistory) {
				if(isHistory) {
					strSQL="select sum(Subtotal) as sumAmount, sum(Tax) as sumTip from( select o.Subtotal,o.Tax from orders o where   o.PayStatus = 1 and   o.Timstamp>= " +st+" and  o.Timstamp< "+et +
						" union  select  oh.Subtotal,oh.Tax from ordershistory  oh where   oh.PayStatus = 1 and   oh.Timstamp>= " +st+" and  oh.Timstamp< "+et +" )";
				}
			}
			//get on day orders total
			ordertl=mydatatable.Rows.Count;
			// Cashier
			catable= new DataTable();
			
			// These are three range fragments for three tables. conds starts with WHERE and
			// filters invoice.paytime. condo and conda start with "and" because they are appended
			// after an existing WHERE, and they filter giftcardlog.Operatetime and
			// cashpayout.timstamp.
			String conds=" WHERE paytime>="+st+" and  paytime<"+et+" ";
			String condo=" and Operatetime >="+st+" and  Operatetime<"+et+" ";
			String conda=" and timstamp >="+st+" and timstamp< "+et+" ";
			// This is the per-cashier cash query. Four row kinds each fill one of three columns,
			// and the rows are then summed per cashierid. total is amount plus tip of cash
			// invoices (payment type 5). gifcardcash is cash gift card sales of type A or C.
			// payout is cash gift card refunds of type F plus non-void cash payouts. UNION ALL
			// keeps two identical payout rows, which plain UNION would merge into one. Example:
			// one 20.00 cash invoice with a 3.00 tip and one 5.00 payout give total 23, payout 5.
			strSQL = "select sum(total) as total,sum(payout) as payout ,id, sum(gifcardcash) as  gifcardcash  from ("+
				"SELECT (amount + tip) AS total, 0 as payout, cashierid AS id , 0 as gifcardcash FROM (invoice) "+ conds+ 
				" and paymenttype = 5 union all "+
				"select 0 as total , 0 as payout,cashierid as id,amount as gifcardcash from giftcardlog where (operatetype='A' or operatetype='C') and paymentmethod='Cash'"+ 
				condo+" union all "+
				"select 0 as total, amount as payout,cashierid as id, 0 as gifcardcash from giftcardlog where operatetype='F' and paymentmethod='Cash'" + condo+ " union all "+
				"select 0 as total, amount as payout,cashierid as id, 0 as gifcardcash from cashpayout where void=false  " +conda+
				") as a  group by id";
			//Cash payout and gift card cash redeeming included.

			if(CommonBase.CNN.AutoPostHistory || CommonBase.CNN.ReportIncludeHistory) {
				if(isHistory) {
					// In history mode only the cash-sales part switches to invoicehistory. The
					// gift card and payout parts read the same live tables as before.
					strSQL = "select sum(total) as total,sum(payout) as payout ,id, sum(gifcardcash) as  gifcardcash  from ("+
						"SELECT (amount + tip) AS total, 0 as payout, cashierid AS id , 0 as gifcardcash FROM"+
						"(invoicehistory) "+ conds+ 
						" and paymenttype = 5   "+ "union all "+
						"select 0 as total , 0 as payout,cashierid as id,amount as gifcardcash from giftcardlog where (operatetype='A' or operatetype='C') and paymentmethod='Cash'"+ 
						condo+" union all "+
						"select 0 as total, amount as payout,cashierid as id, 0 as gifcardcash from giftcardlog where operatetype='F' and paymentmethod='Cash'" + condo+ " union all "+
						"select 0 as total, amount as payout,cashierid as id, 0 as gifcardcash from cashpayout where void=false  " +conda+
						") as a  group by id";
				}
			}
			catable =  CommonBase.GlobalLib.TableFill(dbconn,strSQL);
			// cashiernum is the number of cashier rows. It bounds both loops that read catable,
			// the per-cashier printout and the CashMachineTotal sum.
			cashiernum =catable.Rows.Count;

			// giftcard
			strSQL="select sum(amount) from giftcardlog where (OperateType='C' or OperateType='A') and void=false and Operatetime>=" +st + " and  operatetime<"+et;
			// readfill reads the single sum into the ref variable. Sales count operation types C
			// and A, refunds count type F, and voided log rows are left out of both.
			CommonBase.GlobalLib.readfill(dbconn,ref myGiftcardSale,strSQL);

			strSQL="select sum(amount) from giftcardlog where OperateType='F' and void=false and Operatetime>=" +st + " and  operatetime<"+et;
			CommonBase.GlobalLib.readfill(dbconn,ref myGiftcardRefund,strSQL);

			//giftcard  by payment method
			strSQL ="select sum(amount) as total,paymentmethod from giftcardlog  where (OperateType='C' or OperateType='A') and void=false and Operatetime>="+st + " and  operatetime<"+et+" group by paymentmethod" ;
			// Gift card sales are grouped by payment method. Each method name is mapped below to a
			// payment-type slot of myGiftcardPayment.
			myGiftCardTable =  CommonBase.GlobalLib.TableFill(dbconn,strSQL);

			//CashPayout
			strSQL="select sum(amount) from cashpayout where  void=false and timstamp>=" +st + " and  timstamp<"+et;
			// The payout sum and the number of payout rows are read by two separate queries over
			// the same filter.
			CommonBase.GlobalLib.readfill(dbconn,ref myCashPayout,strSQL);
			DataTable payouttable=new DataTable();
			strSQL="select * from cashpayout where  void=false and timstamp>=" +st + " and  timstamp<"+et;
			payouttable =  CommonBase.GlobalLib.TableFill(dbconn,strSQL);
			myCashPayoutN=payouttable.Rows.Count;
			//unchecked orders
			strSQL="select * from orders where not paystatus and timstamp>="+ st+ " and  timstamp< "+et+
				" order by OrderType,OrderID";
			if(CommonBase.CNN.AutoPostHistory || CommonBase.CNN.ReportIncludeHistory) {
				if(isHistory) {
					strSQL ="select "+OdColumns+" from orders where orders.paystatus<>1 and orders.timstamp>="+st+ " and  orders.timstamp< "+et + 
						" union select "+OdColumnsh+" from ordershistory where  ordershistory.paystatus<>1 and ordershistory.timstamp>="+st+ " and  ordershistory.timstamp< "+et + "   ";
				}
			}
			unchecktable= CommonBase.GlobalLib.TableFill(dbconn,strSQL);

			strSQL=" SELECT SubTable2.DishID ,IFNULL(SubTable1.roomid,9) roomid, IFNULL(SubTable1.CnName,'Special Dish') CnName         , IFNULL( SubTable1.enname,'Special Dish') enname,   SubTable2.taxable, SubTable1.taxtype       " +
				",Sum(((SubTable2.dishprice+SubTable2.fee)*SubTable2.quantity)) AS SectionSubTotal       , Sum((SubTable2.dishprice+SubTable2.fee)*SubTable2.quantity/SubTable2.subtotal* SubTable2.discount) AS SectionDiscountForTax       FROM\t      \t\t" +
				"(SELECT OrderDetails.orderID,OrderDetails.DishID, OrderDetails.dishprice, OrderDetails.quantity   \t\t\t, OrderDetails.Fee, OrderDetails.deleted   \t\t\t, OrderDetails.taxable, OrderDetails.freedish, Orders.TimStamp   \t\t\t, Orders.PayStatus, Orders.subtotal, Orders.discount     \t\t\t\tFROM Orders      \t\t\t\tINNER JOIN OrderDetails ON Orders.OrderID = OrderDetails.OrderID         \t\t\t\t\tWHERE Orders.PayStatus=True and Orders.timstamp>="+st+"  \t\t\t\t\t\tand  Orders.timstamp<"+et+ "\t\t\t\t\t\tand Orderdetails.freedish=false                \t\t\t\t\t\tand Orderdetails.deleted = false)    " +
				"\tas SubTable2    \tleft outer join    \t(select SubTable0.submenuid, sections.roomid, sections.CnName, sections.enname,MenuCatagory.taxtype    \t    from          \t\t(SELECT SubMenu0.SubmenuID, SubMenu_2.MenuCatagoryID AS MenuCatagoryID         \t\t\tfrom    \t\t\t\t(SELECT SubMenu_1.parentid,SubMenu.SubmenuID, SubMenu_1.MenuCatagoryID AS MenuCatagoryID          \t\t\t\t\tFROM SubMenu    \t\t\t\t\t\t\tINNER JOIN SubMenu AS SubMenu_1 ON SubMenu.parentid = SubMenu_1.SubmenuID          \t\t\t\t\t\t\t\tWHERE SubMenu.parentid<>'0' and SubMenu_1.parentid<>'0')    \t\t\t\t" +
				"SubMenu0         \t    \t\t\t\tINNER JOIN SubMenu AS SubMenu_2 ON SubMenu0.parentid = SubMenu_2.SubmenuID          \t    \t\t\t\tWHERE SubMenu0.parentid<>'0' and SubMenu_2.parentid='0'           \t    \t\t\tunion          \t    \t\t\t\tSELECT SubMenu.SubmenuID, SubMenu_1.MenuCatagoryID AS MenuCatagoryID             \t    \t\t\t\t\tFROM SubMenu INNER JOIN SubMenu AS SubMenu_1 ON SubMenu.parentid = SubMenu_1.SubmenuID  \t    \t\t\t\t\t\tWHERE SubMenu.parentid<>'0' and SubMenu_1.parentid='0'               \t    \t\t\tUNION          \t    \t\t\t\tSELECT SubMenu.SubmenuID, SubMenu.MenuCatagoryID AS MenuCatagoryID               \t    \t\t\t\t\tFROM SubMenu  WHERE SubMenu.parentid='0')  \t\t     AS SubTable0  \t\t\t, " +" sections, MenuCatagory                \t\t\tWHERE sections.roomid = MenuCatagory.section                \t\t\t    and MenuCatagory.MenuCatagoryID = SubTable0.MenuCatagoryID)  \t\tsubtable1                \t\ton SubTable1.SubmenuID = SubTable2.DishID    \tGROUP BY SubTable1.roomid, SubTable1.CnName, SubTable1.enname,SubTable2.taxable,SubTable1.taxtype   ";

			// The head count is read only when the host function is on, and it counts only orders
			// of type 1.
			if(CommonBase.CNN.IfNeedHostFunction){
				strSQL="select sum(numPerson) from orders where  ordertype=1 and timstamp>="+ st +" and  timstamp<"+et;
				CommonBase.GlobalLib.readfill(dbconn,ref myPersonNums,strSQL);
				if(CommonBase.CNN.AutoPostHistory || CommonBase.CNN.ReportIncludeHistory) {
					if(isHistory) {
						strSQL="select sum(numPerson) from   ordershistory    where    ordertype=1 and  timstamp>="+ st +" and   timstamp<"+et+" ";
						// When history is on, the history head count is added to the live one.
						int historyPersons=0;
						CommonBase.GlobalLib.readfill(dbconn,ref historyPersons,strSQL);
						myPersonNums+=historyPersons;
					}
				}
			}
			// The connection is closed before the listing loop. That loop uses only the loaded
			// tables and CNN helper calls.
			dbconn.Close();

			//Print Invoice Items   ==========================
			totalincome= 0;
			// subtotals, tiptotals, delitotals and gradtotals are indexed by payment type.
			// typetotals is indexed by order type. All are form-level arrays, so each run zeroes
			// them first.
			for(int i =0;i<=subtotals.Length-1;i++)
			{
				subtotals[i]=0;
			}

			for(int i =0;i<=tiptotals.Length-1;i++)
			{
				tiptotals[i]=0;
			}
			for(int i =0;i<=typetotals.Length-1;i++)
			{
				typetotals[i]=0;
			}
			//==========   Delivery Charge
			for(int i =0;i<=delitotals.Length-1;i++)
			{
				delitotals[i]=0;
			}
			for(int i =0;i<=gradtotals.Length-1;i++)
			{
				gradtotals[i]=0;
			}

			//Giftcard by Payment method
			for(int i =0;i<=5;i++)
			{
				myGiftcardPayment[i]=0;
			}
			// Gift card sales are put under the payment-type slot of the method that paid for
			// them, so the summary can add them to that type's line. Names not listed in the
			// switch are ignored.
			foreach(DataRow dr in myGiftCardTable.Rows){
				string paymentMethod =System.Convert .ToString( dr["paymentmethod"]);
				switch(paymentMethod)
				{
					case "Cash":
						myGiftcardPayment[5]=Convert.ToDouble(dr["total"]);
						break;
					case "Visa Credit":
						myGiftcardPayment[1]=Convert.ToDouble(dr["total"]);
						break;
					case "Master Credit":
						myGiftcardPayment[2]=Convert.ToDouble(dr["total"]);
						break;
					case "American Express":
						myGiftcardPayment[3]=Convert.ToDouble(dr["total"]);
						break;
					case "Discover":
						myGiftcardPayment[4]=Convert.ToDouble(dr["total"]);
						break;
					case "Check":
						myGiftcardPayment[7]=Convert.ToDouble(dr["total"]);
						break;
				}
			}


			// These per-row values are overwritten for each invoice row in the listing loop.
			double tips=0;
			double amount=0;
			double discs=0;
			double coupon=0;
			double deliveryCharge=0;
			double gratuity=0;
			double psc=0;
			int pt=0;
			// The terminal totals are form fields. Their sum, tips included, is printed in the
			// "Terminal Payment" note line.
			TotalTeminalPayAmount=0;// global 
			TotalTeminalPayTips=0;// global 
			// terminaltotals holds the terminal-paid amount per payment type. In the
			// integrated-card branch it is added on top of captured transactions.
			double[] terminaltotals=new double[subtotals.Length];
			int invoiceID=0;
			string strayTerminal="";
			// ordneroffset is the last order type the listing loop visits. Later conditions
			// override earlier ones. Example: a non-blank PhoneInChangeTo, ebnt of length 8 and a
			// blank Orderenname[7] give 5, then 6, and stay at 6.
			int ordneroffset=4;//offset
			if(CommonBase.CNN.PhoneInChangeTo.Trim().Length >0) {ordneroffset=5;}
			if(CommonBase.CNN.ebnt.Length>6) {ordneroffset=6;}
			if(CommonBase.CNN.PhoneInChangeTo.Trim().Length >0 && CommonBase.CNN.Orderenname[7].Trim().Length>0) 
			{
				ordneroffset=7;
			}


			dcharge=0.0;
			// aid and aidc record the order ids whose discount or coupon has already been counted.
			// An order paid by several invoices appears on several joined rows, each carrying the
			// same discount.
			ArrayList aid= new   ArrayList();
			ArrayList aidc= new   ArrayList();

			// Order type 5 is always skipped, and type 6 is skipped when ebnt[6] is blank. Types 0
			// to 3 are shown only when disOdType(j) is true, and types 4 and above are always
			// shown.
			for(int j =0;j<=ordneroffset;j++)
			{
				if(j==5) continue;
				if(j==6 && CommonBase.CNN.ebnt[6].Trim().Length==0) continue;
				if(j>=4 || disOdType(j)) //Take Out and Dine IN
				{
					ListBox1.Items.Add(CommonBase.CNN.Ordertypes(j));
					
					// The two DataViews filter the loaded tables to the current order type. csv
					// lists its invoices and csv2 lists its paid orders.
					DataView csv = new DataView(mydatatable);
					DataView csv2 = new DataView(orderdatatable);
					csv.RowFilter="ordertype ="+j;
					csv2.RowFilter="ordertype ="+j;
					// packupnum counts the distinct orders of this type. lastOrderId holds the
					// order of the previous row. openday makes the gratuity pass run only once per
					// type.
					int packupnum =0;
					int lastOrderId=0;
					int openday=0;
					for(int i =0 ;i<=csv.Count-1;i++)
					{
						DataRowView dr =csv[i];
						int oderid =Convert.ToInt32(dr["OrderID"]); 
						// A null Tip counts as 0. The other columns read below are converted
						// directly.
						if(dr["Tip"]==System.DBNull.Value)
						{
							tips=0;
						}
						else
						{
							tips= Convert.ToDouble (dr["Tip"]);
						}
						amount=Convert.ToDouble (dr["Amount"]);
						pt=Convert.ToInt32 (dr["PaymentType"]);
						discs=Convert.ToDouble (dr["discount"]);
						coupon=Convert.ToDouble (dr["couponTotal"]);
						invoiceID=Convert.ToInt32 (dr["InvoiceID"]);
						deliveryCharge=Convert.ToDouble(dr["dcharge"]);
						psc = Convert.ToDouble(dr["servicecharge"]);
						// Only payment types 1 to 4 are checked for terminal payment. A
						// terminal-paid invoice gets the "(T)" marker, and its amount and tip go
						// into the terminal totals.
						if(pt<5 && pt>0)
						{
							if(CommonBase.CNN.getTerminalPayByInvoiceID(invoiceID))
							{
								strayTerminal="(T)";
								TotalTeminalPayAmount+=amount;
								terminaltotals[pt]+=amount;
								TotalTeminalPayTips+=tips;
							}
							else
							{
								strayTerminal="";
							}
						}
						else
						{
							strayTerminal="";
						}

						// The other-day markers are form fields and are cleared for each row.
						// Otherwise a parenthesised row would pass its marks on to the next one.
						payotherday="";payos ="";payoe ="";

						// This marks rows whose order was stamped before st, or whose orderdate is
						// after et. The quotes are stripped from st and et so they parse as dates.
						// Substring(5,5) takes five characters starting at index 5 of the
						// timestamp's text, and the row is wrapped in parentheses.
						if(Convert.ToDateTime(dr["timstamp"]) < Convert.ToDateTime(st.Replace("'","")) 
							|| Convert.ToDateTime(dr["orderdate"].ToString()) > Convert.ToDateTime(et.Replace("'","")) ) 
						{
							payotherday="(Order:"+dr["timstamp"].ToString().Substring(5,5)+")";payos ="(";payoe =")";
						}
				
						if(CommonBase.CNN.bShowInvoiceNumberInReports)
						{
							// With invoice numbers on, the line starts with the invoice id, then
							// pay time, TodaysID, amount and payment name. hashpayment is indexed
							// by the row's PaymentType.
							outs=" "+CommonBase.CNN.rdstr(payos+dr["InvoiceID"].ToString()+payoe,10);
						}
						else
						{
							outs="";
						}
						outs=outs+ payos+dr["PayTime"].ToString()+payoe+" #"+CommonBase.CNN.rdstr(payos+dr["TodaysID"].ToString()+payoe,6)+CommonBase.CNN.rdstr(payos+CommonBase.CNN.rdm(amount).Trim()+payoe,10)+" "+ CommonBase.CNN.rdstr(payos+CommonBase.CNN.hashpayment[ Convert.ToInt32(dr["PaymentType"])]+strayTerminal+payoe,20)
							+payotherday;
						if(CommonBase.CNN.OnlyTodaysIDinReport)
						{
							// When only TodaysID is wanted, the whole line is rebuilt with the id
							// first, replacing the layout built just above.
							outs=CommonBase.CNN.rdstr(payos+dr["TodaysID"].ToString().Trim()+"#"+payoe,6)
								+payos+ dr["PayTime"].ToString()+payoe+ " "+CommonBase.CNN.rdstr(payos+CommonBase.CNN.rdm(amount).Trim()+payoe,10)+" "
								+CommonBase.CNN.rdstr(payos+CommonBase.CNN.hashpayment[ Convert.ToInt32(dr["PaymentType"])]+strayTerminal+payoe,20)+payotherday ;
						}
						ListBox1.Items.Add(outs);
						// The discount line prints on every invoice row of an order. It is added
						// to tdiscount only the first time that order id is seen.
						if(discs!=0)
						{
							outs="Discount:     $"+CommonBase.GlobalFunctions.StringFormat (discs,"0.00");
							ListBox1.Items.Add(outs);
							if(aid.IndexOf(oderid)<0)
							{
								aid.Add(oderid);
								tdiscount=tdiscount+discs;
							}
						}
						// Only positive coupons are printed and counted, and each order's coupon
						// is added at most once through aidc.
						if(coupon>0)
						{
							outs="Coupon:     $"+CommonBase.GlobalFunctions.StringFormat (coupon,"0.00");
							ListBox1.Items.Add(outs);
							if(aidc.IndexOf(oderid)<0)
							{
								aidc.Add(oderid);
								totalCouponAmount+=coupon;
							}
						}
						//=============  Count Items
						subtotals[pt] =subtotals[pt] +amount;
						tiptotals[pt] =tiptotals[pt] +tips;
						typetotals[j] =typetotals[j] +amount;
						// Delivery charge is added to delitotals once per order, on its first row.
						if(lastOrderId!=oderid)
						{
							delitotals[pt] =delitotals[pt] +deliveryCharge;	
						}
						if(lastOrderId!=oderid)
						{
							packupnum++;
							totaldchageamount= totaldchageamount +Convert .ToDouble(dr["dcharge"]);
							lastOrderId=oderid;
							AllPSC += psc;
						}
						// totalInvoiceAmount is the sum of every invoice amount over all listed
						// types, tips not included. The "Other" and "Income" figures further down
						// are worked out from it.
						totalInvoiceAmount= totalInvoiceAmount + amount;
						// openday limits the gratuity pass to the first invoice row of each order
						// type. Each pass reads every paid order of that type and adds its
						// gratuity under the payment type of that order's own invoice (of the
						// first row when none of its invoices is listed).
						if(openday ==0)
						{
							for(int j1=0;j1<=csv2.Count-1;j1++)
							{
								DataRowView dr1 =csv2[j1];
								gratuity =Convert.ToDouble(dr1["gratuity"]); 
								// The order's invoices are looked up in the full invoice table.
								// The first one found sets the payment type that receives the
								// gratuity, and the current row's type is used when none is found.
								DataRow[] paidBy =mydatatable.Select("OrderID="+Convert.ToInt32(dr1["OrderID"]));
								int orderpt =paidBy.Length>0 ? Convert.ToInt32(paidBy[0]["PaymentType"]) : pt;
								// Types 1 to 4 receive no gratuity unless creditcardpayment is on,
								// and type 5 never does. Example: with creditcardpayment off, a
								// 10.00 gratuity on an order paid by type 2 adds nothing, while
								// the same order paid by type 7 adds 10.00 to gradtotals[7].
								if(orderpt>0 && orderpt<5&&  !CommonBase.CNN.creditcardpayment) 
								{
									gradtotals[orderpt]=gradtotals[orderpt] +0 ;
								} 
								else if(orderpt!=5 ) 
								{
									gradtotals[orderpt]=gradtotals[orderpt] +gratuity;
								}
								openday=1;
							}
						}
					}
					
					// This prints the order type's name and its invoice total, then the count of
					// distinct orders.
					ListBox1.Items.Add(CommonBase.CNN.rdstr(
						CommonBase.CNN.Orderenname[j],40) + CommonBase.CNN.rdm(typetotals[j]));
					ListBox1.Items.Add("Total Items: "+packupnum.ToString());
					ListBox1.Items.Add("");
					// totalincome adds up the type totals and is rounded to cents once all types
					// are done.
					totalincome+=typetotals[j];
				}//end order type
				this.Update();

			}//End all order
			totalincome=Math.Round(totalincome,2);

			//==============Calculate Teminal IsMPS
			string strTransactions="" ;  
			// A new connection serves all the summary queries. It is closed in each of the two tip
			// branches near the end.
			dbconn = CommonBase.GlobalLib.InitDB(CommonBase.CNN.GetConnectionString());
			double pamount=0.0;//count amount
			double gramount=0.0;//count gratuity 
			double tipsum=0.0;//count tips
			// payamountTotal collects each payment-type line below. It feeds the "Total Sales"
			// figures.
			payamountTotal=0;
			// Each payment type's line below adds its own amount. Its invoice totals already hold
			// its terminal card amount; only a line of captured transactions adds it on top.
			for (int i=0;i<cashiernum;i++) 
			{
				// Each cashier line shows cash sales (cash invoice amount plus tip), cash taken
				// for gift cards when positive, and cash paid out.
				DataRow dtr1=catable.Rows[i];
				ListBox1.Items.Add("Cash Machine # "+dtr1["id"].ToString()+": Total Cash Sales: "+CommonBase.GlobalFunctions.StringFormat(Convert.ToDouble(dtr1["total"]),"$0.00"));
				if(Convert.ToDouble(dtr1["gifcardcash"])>0)
				{
					ListBox1.Items.Add("                : Total Cash for Gif Card: "+CommonBase.GlobalFunctions.StringFormat(Convert.ToDouble(dtr1["gifcardcash"]),"$0.00"));
				}
				ListBox1.Items.Add("                : Total Cash Payout: "+CommonBase.GlobalFunctions.StringFormat(Convert.ToDouble(dtr1["payout"]),"$0.00"));
			}
			ListBox1.Items.Add("");
			ListBox1.Items.Add(CommonBase.CNN.rdstr("Notes:Terminal Payment(Inc Tip)",32)+":$"+CommonBase.CNN.rdm(TotalTeminalPayAmount+TotalTeminalPayTips).Trim());
			// Index 0 is skipped. Types 1 to 5 and 7 add to tipsum and payamountTotal. Type 6 and
			// types 8 and above are only printed, and type 6 appears again as "GiftCard
			// Redeeming".
			for(int i =1;i<=subtotals.Length-1;i++)
			{			
				if(i <=5 || i==7)
				{
					// With integrated card processing, card types 1 to 4 are first read from
					// captured PreAuthCapture transactions for invoices of that type paid in the
					// period. History transactions are added in history mode.
					if(i<=4 && CommonBase.CNN.creditcardpayment && CommonBase.CNN.IsMPS)
					{
						strTransactions= " select   sum(credittransinfomps.AmountAuthorize) as pamount   from invoice, credittransinfomps  where invoice.paymenttype = "+i
							+" and  invoice.paytime>="+ st +" and  invoice.paytime< "+et
							+"  and    credittransinfomps.invoiceid=invoice.invoiceid and credittransinfomps.trancode = 'PreAuthCapture' ";
						//Sale
						pamount =0;
						CommonBase.GlobalLib.readfill(dbconn,ref pamount,strTransactions);
						

						strTransactions= " select sum(credittransinfomps.AmountGratuity) as tipamount     from invoice, credittransinfomps  where invoice.paymenttype = "+i
							+" and  invoice.paytime>="+ st +" and  invoice.paytime< "+et
							+"  and    credittransinfomps.invoiceid=invoice.invoiceid and credittransinfomps.trancode = 'PreAuthCapture' ";
						//Sale
						gramount =0;
						CommonBase.GlobalLib.readfill(dbconn,ref gramount,strTransactions);


						if(CommonBase.CNN.AutoPostHistory || CommonBase.CNN.ReportIncludeHistory) {
							if(isHistory) {
								strTransactions= " select   sum(credittransinfompshistory.AmountAuthorize) as pamount   from invoicehistory, credittransinfompshistory  where invoicehistory.paymenttype = "+i
									+" and  invoicehistory.paytime>="+ st +" and  invoicehistory.paytime< "+et
									+"  and    credittransinfompshistory.invoiceid=invoicehistory.invoiceid and credittransinfompshistory.trancode = 'PreAuthCapture' ";
								//Sale
								double pamount1 =0;
								CommonBase.GlobalLib.readfill(dbconn,ref pamount1,strTransactions);


								strTransactions= " select sum(credittransinfompshistory.AmountGratuity) as tipamount     from invoicehistory, credittransinfompshistory  where invoicehistory.paymenttype = "+i
									+" and  invoicehistory.paytime>="+ st +" and  invoicehistory.paytime< "+et
									+"  and    credittransinfompshistory.invoiceid=invoicehistory.invoiceid and credittransinfompshistory.trancode = 'PreAuthCapture' ";
								//Sale
								double gramount1 =0;
								CommonBase.GlobalLib.readfill(dbconn,ref gramount1,strTransactions);
								pamount+=pamount1;
								gramount+=gramount1;
							}
						}

						// Sums below 0.001 count as no captured transactions. Then the
						// invoice-based figures are used instead.
						if(pamount>0.001 || gramount >0.001)
						{
							ListBox1.Items.Add(CommonBase.CNN.rdstr(CommonBase.CNN.hashpayment[i]+": ",15)+CommonBase.CNN.rdm(pamount)+ " , No Deli Fee: "+CommonBase.CNN.rdm(pamount-delitotals[i])+
								" , Inc Tips:" +  CommonBase.GlobalFunctions.StringFormat (gramount,"$0.00"));
							// The captured figures replace the invoice-based arrays. Example:
							// 120.00 captured with a 20.00 gratuity sets tiptotals to 20 and
							// subtotals to 100, and adds 120 plus the type's terminal amount to
							// payamountTotal.
							tiptotals[i]=gramount;
							subtotals[i]=pamount-tiptotals[i];
							tipsum+= tiptotals[i];//total tip
							payamountTotal+=subtotals[i]+tiptotals[i]+terminaltotals[i];	
						}
						else
						{
							ListBox1.Items.Add(CommonBase.CNN.rdstr(CommonBase.CNN.hashpayment[i]+": ",15)+
								CommonBase.CNN.rdm(subtotals[i]+tiptotals[i]+gradtotals[i]+myGiftcardPayment[i])+ 
								" , No Deli Fee: "+CommonBase.CNN.rdm(subtotals[i]+tiptotals[i]+gradtotals[i]+myGiftcardPayment[i]-delitotals[i])+" , Inc Tips:" 	+  CommonBase.GlobalFunctions.StringFormat (System.Convert.ToDouble(CommonBase.CNN.rdm(tiptotals[i])) +System.Convert.ToDouble(CommonBase.CNN.rdm(gradtotals[i])),"$0.00"));
							// Tips and gratuity go through rdm's text and are parsed back. tipsum
							// therefore adds up the values as displayed.
							tipsum+= System.Convert.ToDouble(CommonBase.CNN.rdm(tiptotals[i])) +System.Convert.ToDouble(CommonBase.CNN.rdm(gradtotals[i]));//total tip
							payamountTotal+=subtotals[i]+tiptotals[i]+gradtotals[i]+myGiftcardPayment[i];
						}	
					}//////End If Terminal
					else
					{
						//no fee tips
						if(CommonBase.CNN.TermPayReportNoTips&&!CommonBase.CNN.creditcardpayment)
						{
							ListBox1.Items.Add(CommonBase.CNN.rdstr(CommonBase.CNN.hashpayment[i]+": ",15)+
								CommonBase.CNN.rdm(subtotals[i]+myGiftcardPayment[i])+ 
								" , No Deli Fee: "+CommonBase.CNN.rdm(subtotals[i]+myGiftcardPayment[i]-delitotals[i])+" , Tips:" 	+  CommonBase.GlobalFunctions.StringFormat (System.Convert.ToDouble(CommonBase.CNN.rdm(tiptotals[i])) +System.Convert.ToDouble(CommonBase.CNN.rdm(gradtotals[i])),"$0.00"));
						}
						else
						{
							ListBox1.Items.Add(CommonBase.CNN.rdstr(CommonBase.CNN.hashpayment[i]+": ",15)+
								CommonBase.CNN.rdm(subtotals[i]+tiptotals[i]+gradtotals[i]+myGiftcardPayment[i])+ 
								" , No Deli Fee: "+CommonBase.CNN.rdm(subtotals[i]+tiptotals[i]+gradtotals[i]+myGiftcardPayment[i]-delitotals[i])+" , Inc Tips:" 	+  CommonBase.GlobalFunctions.StringFormat (System.Convert.ToDouble(CommonBase.CNN.rdm(tiptotals[i])) +System.Convert.ToDouble(CommonBase.CNN.rdm(gradtotals[i])),"$0.00"));
						}

						tipsum+= System.Convert.ToDouble(CommonBase.CNN.rdm(tiptotals[i])) +System.Convert.ToDouble(CommonBase.CNN.rdm(gradtotals[i]));//total tip
						payamountTotal+=subtotals[i]+tiptotals[i]+gradtotals[i]+myGiftcardPayment[i];
					}
				}
				else if(CommonBase.CNN.TermPayReportNoTips&&!CommonBase.CNN.creditcardpayment)
				{
					// This is for types 6 and 8 and above. The same no-tips layout is used when
					// that option is set, and otherwise amount plus gratuity is shown.
					ListBox1.Items.Add(CommonBase.CNN.rdstr(CommonBase.CNN.hashpayment[i]+": ",15)+CommonBase.CNN.rdm(subtotals[i])+ 
						" , No Deli Fee: "+CommonBase.CNN.rdm(subtotals[i]-delitotals[i])+" , Tips:" + 
						CommonBase.GlobalFunctions.StringFormat (System.Convert.ToDouble(CommonBase.CNN.rdm(tiptotals[i])) +System.Convert.ToDouble(CommonBase.CNN.rdm(gradtotals[i])),"$0.00"));
				}
				else
				{
					ListBox1.Items.Add(CommonBase.CNN.rdstr(CommonBase.CNN.hashpayment[i]+": ",15)+
						CommonBase.CNN.rdm(subtotals[i]+gradtotals[i])+ 
						" , No Deli Fee: "+CommonBase.CNN.rdm(subtotals[i]+gradtotals[i]-delitotals[i])+" , Inc Tips:" 	+  CommonBase.GlobalFunctions.StringFormat (System.Convert.ToDouble(CommonBase.CNN.rdm(tiptotals[i])) +System.Convert.ToDouble(CommonBase.CNN.rdm(gradtotals[i])),"$0.00"));
				}
				// mytiptotal and gradtot are taken after the integrated-card branch may have
				// replaced tiptotals[i]. For those types they hold the captured gratuity.
				mytiptotal+= tiptotals[i];//total tip
				gradtot+= gradtotals[i];
			}
		

			ListBox1.Items.Add("");
			this.Update();
			//Section
			tempsql="";
			try
			{
				tempsql="";
				// The work table is dropped and created again so each run starts from an empty
				// copy of paid, non-free, non-deleted order lines in the period.
				tempsql="DROP TABLE IF EXISTS tempsection";
				CommonBase.GlobalLib.UpdateDB(dbconn,tempsql);
				tempsql="CREATE TABLE  `tempsection` (`OrderID` int(10) NOT NULL default '0',`DishID` varchar(50) NOT NULL default '0',`dishprice` double NOT NULL default '0',`quantity` int(10) default NULL,`Fee` double(15,5) default NULL,`deleted` tinyint(1) NOT NULL  default '0',`taxable` tinyint(1) NOT NULL default '1', `freedish` tinyint(1) NOT NULL default '0' , `Subtotal` double(15,5) NOT NULL default '0.00000', `id` int(10) NOT NULL auto_increment,`discount` double(15,5) NOT NULL default '0.00000',`TimStamp` timestamp NOT NULL default CURRENT_TIMESTAMP,`PayStatus` tinyint(1) NOT NULL default '0',PRIMARY KEY  (`id`), KEY `OrderID` (`OrderID`),KEY `TimStamp` (`TimStamp`)) ENGINE=InnoDB DEFAULT CHARSET=utf8;";
				CommonBase.GlobalLib.UpdateDB( dbconn,tempsql);
				// History lines are copied in when history is included, and live orders are copied
				// in every case. Of each pair of insert strings, only the second one is run.
				if((CommonBase.CNN.AutoPostHistory || CommonBase.CNN.ReportIncludeHistory) && isHistory) {
					tempsql="insert into tempsection(OrderID,DishID,dishprice,quantity,Fee,deleted,taxable,freedish,TimStamp,PayStatus,subtotal,discount) ";
					tempsql+="SELECT OrderDetailshistory.orderID,OrderDetailshistory.DishID, OrderDetailshistory.dishprice, OrderDetailshistory.quantity   \t\t\t, OrderDetailshistory.Fee, OrderDetailshistory.deleted   \t\t\t, OrderDetailshistory.taxable, OrderDetailshistory.freedish, Ordershistory.TimStamp   \t\t\t, Ordershistory.PayStatus, Ordershistory.subtotal, Ordershistory.discount     \t\t\t\tFROM Ordershistory      \t\t\t\tINNER JOIN OrderDetailshistory ON Ordershistory.OrderID = OrderDetailshistory.OrderID         \t\t\t\t\tWHERE Ordershistory.PayStatus=True and Ordershistory.timstamp>= "+st+"  \t\t\t\t\t\tand  Ordershistory.timstamp< "+et+ "\t\t\t\t\t\tand Orderdetailshistory.freedish=false                \t\t\t\t\t\tand Orderdetailshistory.deleted = false ";
					tempsql="insert into tempsection(OrderID,DishID,dishprice,quantity,Fee,deleted,taxable,freedish,TimStamp,PayStatus,subtotal,discount) ";
					tempsql+="SELECT OrderDetailshistory.orderID,OrderDetailshistory.DishID, OrderDetailshistory.dishprice, OrderDetailshistory.quantity   \t\t\t, OrderDetailshistory.Fee, OrderDetailshistory.deleted   \t\t\t, OrderDetailshistory.taxable, OrderDetailshistory.freedish, Ordershistory.TimStamp   \t\t\t, Ordershistory.PayStatus, Ordershistory.subtotal, Ordershistory.discount     \t\t\t\tFROM Ordershistory,OrderDetailshistory      \t\t\t\twhere Ordershistory.OrderID = OrderDetailshistory.OrderID         \t\t\t\t\tand Ordershistory.PayStatus=True and Ordershistory.timstamp>= "+st+"  \t\t\t\t\t\tand  Ordershistory.timstamp< "+et+ "\t\t\t\t\t\tand Orderdetailshistory.freedish=false                \t\t\t\t\t\tand Orderdetailshistory.deleted = false ";
					CommonBase.GlobalLib.UpdateDB(dbconn,tempsql);
				}
				{
					tempsql="insert into tempsection(OrderID,DishID,dishprice,quantity,Fee,deleted,taxable,freedish,TimStamp,PayStatus,subtotal,discount) ";
					tempsql+="SELECT OrderDetails.orderID,OrderDetails.DishID, OrderDetails.dishprice, OrderDetails.quantity   \t\t\t, OrderDetails.Fee, OrderDetails.deleted   \t\t\t, OrderDetails.taxable, OrderDetails.freedish, Orders.TimStamp   \t\t\t, Orders.PayStatus, Orders.subtotal, Orders.discount     \t\t\t\tFROM Orders      \t\t\t\tINNER JOIN OrderDetails ON Orders.OrderID = OrderDetails.OrderID         \t\t\t\t\tWHERE Orders.PayStatus=True and Orders.timstamp>= "+st+"  \t\t\t\t\t\tand  Orders.timstamp< "+et+ "\t\t\t\t\t\tand Orderdetails.freedish=false                \t\t\t\t\t\tand Orderdetails.deleted = false ";
					tempsql="insert into tempsection(OrderID,DishID,dishprice,quantity,Fee,deleted,taxable,freedish,TimStamp,PayStatus,subtotal,discount) ";
					tempsql+="SELECT OrderDetails.orderID,OrderDetails.DishID, OrderDetails.dishprice, OrderDetails.quantity   \t\t\t, OrderDetails.Fee, OrderDetails.deleted   \t\t\t, OrderDetails.taxable, OrderDetails.freedish, Orders.TimStamp   \t\t\t, Orders.PayStatus, Orders.subtotal, Orders.discount     \t\t\t\tFROM Orders      \t\t\t\tleft JOIN OrderDetails ON Orders.OrderID = OrderDetails.OrderID         \t\t\t\tWHERE Orders.OrderID = OrderDetails.OrderID         \t\t\t\t\tand Orders.PayStatus=True and Orders.timstamp>= "+st+"  \t\t\t\t\t\tand  Orders.timstamp< "+et+ "\t\t\t\t\t\tand Orderdetails.freedish=false                \t\t\t\t\t\tand Orderdetails.deleted = false ";
					CommonBase.GlobalLib.UpdateDB(dbconn,tempsql);
				}

				// tempsection2 maps each submenu id to its section, section names and tax type
				// through the menu category. An item whose parent is top level (parentid '0')
				// takes the parent's category. An item with both parent and grandparent under it
				// takes the grandparent's category. A top-level item takes its own.
				tempsql="DROP TABLE IF EXISTS tempsection2";
				CommonBase.GlobalLib.UpdateDB(dbconn,tempsql);
				tempsql="CREATE TABLE  `tempsection2` (`SubmenuID` varchar(50) default NULL, `roomid` int(10) NOT NULL default '0', `cnname` varchar(50) character set utf8 default NULL,`enname` varchar(50) default NULL,`id` int(10) NOT NULL auto_increment,`TaxType` int(10) NOT NULL default '0',PRIMARY KEY  (`id`), KEY `SubmenuID` (`SubmenuID`),KEY `roomid` (`roomid`)) ENGINE=InnoDB DEFAULT CHARSET=utf8;" ;
				CommonBase.GlobalLib.UpdateDB(dbconn,tempsql);
				tempsql="insert into tempsection2(SubmenuID,roomid,CnName,enname,taxtype) ";
				tempsql+= "select SubTable0.submenuid, sections.roomid, sections.CnName, sections.enname,MenuCatagory.taxtype    \t    from          \t\t(SELECT SubMenu0.SubmenuID, SubMenu_2.MenuCatagoryID AS MenuCatagoryID         \t\t\tfrom    \t\t\t\t(SELECT SubMenu_1.parentid,SubMenu.SubmenuID, SubMenu_1.MenuCatagoryID AS MenuCatagoryID          \t\t\t\t\tFROM SubMenu    \t\t\t\t\t\t\tINNER JOIN SubMenu AS SubMenu_1 ON SubMenu.parentid = SubMenu_1.SubmenuID          \t\t\t\t\t\t\t\tWHERE SubMenu.parentid<>'0' and SubMenu_1.parentid<>'0')    \t\t\t\t"
				+"SubMenu0         \t    \t\t\t\tINNER JOIN SubMenu AS SubMenu_2 ON SubMenu0.parentid = SubMenu_2.SubmenuID          \t    \t\t\t\tWHERE SubMenu0.parentid<>'0' and SubMenu_2.parentid='0'           \t    \t\t\tunion          \t    \t\t\t\tSELECT SubMenu.SubmenuID, SubMenu_1.MenuCatagoryID AS MenuCatagoryID             \t    \t\t\t\t\tFROM SubMenu INNER JOIN SubMenu AS SubMenu_1 ON SubMenu.parentid = SubMenu_1.SubmenuID  \t    \t\t\t\t\t\tWHERE SubMenu.parentid<>'0' and SubMenu_1.parentid='0'               \t    \t\t\tUNION          \t    \t\t\t\tSELECT SubMenu.SubmenuID, SubMenu.MenuCatagoryID AS MenuCatagoryID               \t    \t\t\t\t\tFROM SubMenu  WHERE SubMenu.parentid='0')  \t\t     AS SubTable0  \t\t\t, " +" sections, MenuCatagory                \t\t\tWHERE sections.roomid = MenuCatagory.section                \t\t\t    and MenuCatagory.MenuCatagoryID = SubTable0.MenuCatagoryID";
				CommonBase.GlobalLib.UpdateDB(dbconn,tempsql);

				// Lines are grouped by section, taxable flag and tax type. Unmapped dishes fall
				// into roomid 9 named "Special Dish". SectionDiscountForTax spreads each order's
				// discount by the line's share of the order subtotal. Example: a 20.00 line in an
				// 80.00 order with an 8.00 discount carries 2.00.
				sectionmysql=" SELECT SubTable2.DishID ,IFNULL(SubTable1.roomid,9) roomid, IFNULL(SubTable1.CnName,'Special Dish') CnName         " +
					", IFNULL( SubTable1.enname,'Special Dish') enname,   SubTable2.taxable, SubTable1.taxtype       " +
					",Sum(((SubTable2.dishprice+SubTable2.fee)*SubTable2.quantity)) AS SectionSubTotal       " +
					", Sum((SubTable2.dishprice+SubTable2.fee)*SubTable2.quantity/SubTable2.subtotal* SubTable2.discount) AS SectionDiscountForTax    FROM\t     tempsection \tas SubTable2    \tleft outer join     tempsection2    as  \t\tsubtable1                \t\ton SubTable1.SubmenuID = SubTable2.DishID    \tGROUP BY SubTable1.roomid, SubTable1.CnName, SubTable1.enname,SubTable2.taxable,SubTable1.taxtype   ";
				ListBox1.Items.Add("Section(No DeliFee and Tips):");
				ListBox1.Items.Add(CommonBase.CNN.TaxCountReportNotes);
				sectionTable=CommonBase.GlobalLib.TableFill(dbconn,sectionmysql);
				for (int i=0;i<=sectionTable.Rows.Count-1;i++) {
					String outs1="";
					if(!CommonBase.GlobalFunctions.IsDBNull(sectionTable.Rows[i]["enname"])) {
						outs1=CommonBase.CNN.rdstr(Convert.ToString(sectionTable.Rows[i]["enname"]),28);
					}
					if(!CommonBase.GlobalFunctions.IsDBNull(sectionTable.Rows[i]["CnName"])) {
						outs1=outs1+" "+CommonBase.CNN.rdstr(Convert.ToString(sectionTable.Rows[i]["CnName"]),28);
					}
					double tax =0;
					dTax=0;
					// An empty SectionSubTotal is read as 0, so a group with no lines does not
					// fail the conversion.
					string ssbt=sectionTable.Rows[i]["SectionSubTotal"].ToString ().Trim();
					ssbt=ssbt.Length==0?"0":ssbt;
					tax=Convert.ToDouble (ssbt);

					if(Convert.ToBoolean(sectionTable.Rows[i]["taxable"]))
					{
						// A null taxtype is left at 100 and falls to the default rate TAX. Types 1
						// to 3 use TAX1 to TAX3. singletaxpercent keeps the rate for the discount
						// adjustment below.
						int taxtype=100;
						if(sectionTable.Rows[i]["taxtype"] != System.DBNull.Value)
						{
							taxtype =Convert .ToInt32 (sectionTable.Rows[i]["taxtype"]);
						}
						
						double singletaxpercent = CommonBase.CNN.TAX;
						switch(taxtype)
						{
							case 0:
								// Example: a 100.00 subtotal under type 0 with TAX at 0.08 gives
								// 8.00 of tax.
								dTax=   tax * CommonBase.CNN.TAX;//added tax
								break;
							case 1:
								dTax=   tax * CommonBase.CNN.TAX1;//added tax
								singletaxpercent = CommonBase.CNN.TAX1;
								break;
							case 2:
								dTax=   tax * CommonBase.CNN.TAX2;
								singletaxpercent = CommonBase.CNN.TAX2;
								break;
							case 3:
								dTax=   tax * CommonBase.CNN.TAX3;
								singletaxpercent = CommonBase.CNN.TAX3;
								break;
							default ://100 default tax
								dTax= tax* CommonBase.CNN.TAX;
								break;

						}
						//Calculate Tax  IF Taxable
						if(CommonBase.CNN.IsTaxAfterDiscount) 
						{// If Tax on after Discount.
							string sbft=sectionTable.Rows[i]["SectionDiscountForTax"].ToString ().Trim();
							sbft=sbft.Length==0?"0":sbft;
							// The discount share times the rate is taken off, and the result is
							// rounded to cents. The added 0.0001 pushes exact halves upward.
							// Example: 8.00 minus 10.00 times 0.08 gives 7.2001, which rounds to
							// 7.20.
							dTax=Math.Round (dTax  - Convert.ToDouble (sbft) * singletaxpercent + 0.0001,2);
						}
					}
					else
					{
						// A non-taxable group carries no tax, and its subtotal is added to
						// untaxed.
						dTax=0;//cannot tax
						untaxed+=tax;
					}
					// A null roomid is shown as section 9, the same number the query gives
					// unmapped dishes.
					int roomid = 9;
					if(sectionTable.Rows[i]["roomid"]==System.DBNull.Value)
					{
						roomid =9;
					}
					else
					{
						roomid =Convert.ToInt32(sectionTable.Rows[i]["roomid"]);
					}
					for(int j =0;j<=sectionTable.Rows.Count-1;j++){
						if(Convert.ToInt32(sectionTable.Rows[j]["roomid"]) == roomid)
						{
							Convert.ToBoolean ( sectionTable.Rows[j]["taxable"]);
						}
					}
					if(CommonBase.CNN.ReceiptStyle !="3")
					{
						// Because styles "3" and "6" returned at the start, every section is
						// listed. The line reads "$roomid$name total = subtotal (SubTotal) + tax
						// (Tax)".
						ListBox1.Items.Add("$"+roomid+"$"+CommonBase.CNN.rdstr(outs1,20)+CommonBase.CNN.rdm(tax+dTax)+" = "+ CommonBase.CNN.rdm(tax)+" (SubTotal) + "+CommonBase.CNN.rdm(dTax)+"(Tax)"  );
					}

					// allt adds subtotal plus tax, dsectiontax adds only the section tax, and sec
					// adds only the subtotal.
					allt+=tax+dTax ;
					dsectiontax += dTax;
					sec+=tax;
				}//end for TableSection

			}catch(Exception e)
			{
				// Any failure while building the work tables or reading sections shows its message
				// and ends the method. The rest of the report is not added.
				MessageBox.Show(e.Message);
				return;
			}

			double totalTax=0;
			// totalTax is the tax stored on taxable orders in the period. It includes unpaid
			// orders unless ReportIncludeUnpaid is off.
			string taxsql="select sum(tax) as totax from orders where taxable > 0 and  timstamp>="+st+" and timstamp<"+et+"   ";
			if(!CommonBase.CNN.ReportIncludeUnpaid)
			{
				taxsql="select sum(tax) as totax from orders where  taxable > 0 and timstamp>="+st+" and timstamp<"+et+" and PayStatus =true   ";
			}
			CommonBase.GlobalLib.readdfill(dbconn,ref totalTax,taxsql);
			double unpaidSubtotal=0;
			// The unpaid subtotal reads only live orders, even in history mode.
			string unpaidsql="select sum(subtotal) as tosubtotal from orders where  taxable > 0 and timstamp>="+st+" and timstamp<"+et+" and PayStatus =false    ";
			CommonBase.GlobalLib.readdfill(dbconn,ref unpaidSubtotal,unpaidsql);
			if(CommonBase.CNN.AutoPostHistory || CommonBase.CNN.ReportIncludeHistory) {
				if(isHistory) {
					double historyTax=0;
					taxsql="select sum(tax) as totax from ordershistory   where  taxable > 0 and  timstamp>="+st+" and  timstamp<"+et+"     ";
					if(!CommonBase.CNN.ReportIncludeUnpaid)
					{
						taxsql="select sum(tax) as totax from ordershistory   where  taxable > 0 and  timstamp>="+st+" and  timstamp<"+et+" and PayStatus =true    ";
					}
					CommonBase.GlobalLib.readdfill(dbconn,ref historyTax,taxsql);
					totalTax+=historyTax;
				}
			}
			if(unpaidSubtotal>0)
			{
				// Tax above the section tax is shown as the unpaid part. Example: totalTax 30.00
				// with dsectiontax 24.00 shows 6.00 of unpaid tax.
				ListBox1.Items.Add("$"+CommonBase.CNN.rdstr("Other[UnPaid]",22)+CommonBase.CNN.rdm(unpaidSubtotal+totalTax-dsectiontax)+" = "+CommonBase.CNN.rdm(unpaidSubtotal)+" (SubTotal) + "+CommonBase.CNN.rdm(totalTax-dsectiontax)+"(Tax)");
			}
			// The section tax inside allt is swapped for the stored order tax, and the result is
			// rounded half to even. Example: allt 224.00 (200 plus 24), dsectiontax 24.00 and
			// totalTax 25.00 give 225.00.
			allt=Math.Round(allt-dsectiontax+totalTax,2,MidpointRounding.ToEven);
			totaldiscount=tdiscount;
			// otherAmount is invoice money that the sections do not explain. It is found after
			// adding back discounts and coupons and taking off delivery charges and PSC. Example:
			// invoices 260, allt 225, discount 5, coupon 0, delivery 20, PSC 0 give 20. It prints
			// only above 0.1 with PrtOtherReport on.
			otherAmount=totalInvoiceAmount-allt+tdiscount+totalCouponAmount-totaldchageamount-AllPSC;
			otherAmount=Math.Round(otherAmount,2,MidpointRounding.ToEven);
			if(otherAmount>0.1 && CommonBase.CNN.PrtOtherReport)
			{
				ListBox1.Items.Add("$Other"+CommonBase.CNN.rdstr("[Sp Dish/other...]",22)+" "+CommonBase.CNN.rdm(otherAmount));
			}
			if(unpaidSubtotal>0)
			{
				ListBox1.Items.Add(CommonBase.CNN.rdstr("Total Section Sale(UnPaid):",29)+CommonBase.CNN.rdm(unpaidSubtotal+totalTax-dsectiontax));
			}
			ListBox1.Items.Add(CommonBase.CNN.rdstr("Total Section Sale:",29)+CommonBase.CNN.rdm(allt));
			if(CommonBase.CNN.IsTaxAfterDiscount)
			{
				// The tax on the discount shown in brackets always uses the base TAX rate,
				// whatever tax types the discounted dishes had.
				ListBox1.Items.Add(CommonBase.CNN.rdstr("Total discount(&Tax):",29)+CommonBase.CNN.rdm(0-tdiscount)+"("+CommonBase.CNN.rdm(tdiscount*CommonBase.CNN.TAX).ToString().Trim()+")");
			}
			else
			{
				ListBox1.Items.Add(CommonBase.CNN.rdstr("Total discount:",29)+CommonBase.CNN.rdm(0-tdiscount));
			}
			if(!CommonBase.CNN.DisableCoupon)
			{
				ListBox1.Items.Add(CommonBase.CNN.rdstr("Total Coupon Amount:",29)+CommonBase.CNN.rdm(0-totalCouponAmount));
			}
			if(unpaidSubtotal>0)
			{
				ListBox1.Items.Add("Total Tax:"+CommonBase.CNN.rdm(totalTax).Trim()+"(Paid:"+CommonBase.CNN.rdm(dsectiontax).Trim()+",UnPaid:"+CommonBase.CNN.rdm(totalTax-dsectiontax).Trim()+")");
			}
			else
			{
				ListBox1.Items.Add(CommonBase.CNN.rdstr("Total Tax:",29)+CommonBase.CNN.rdm(dsectiontax));
			}
			ListBox1.Items.Add("----------------------------------------------------------");
			// This sum has no date filter and adds every negative invoice amount. The result is
			// negated below, so payback ends up as a positive value.
			string paybacksql="SELECT sum(Amount) as pvSum FROM invoice WHERE Amount < 0";
			double payback=0;
			CommonBase.GlobalLib.readfill(dbconn,ref payback,paybacksql);
			if(CommonBase.CNN.AutoPostHistory || CommonBase.CNN.ReportIncludeHistory) {
				if(isHistory) {
					paybacksql="SELECT sum(Amount) as pvSum FROM  invoicehistory  WHERE Amount < 0 ";
					double historyPayback=0;
					CommonBase.GlobalLib.readfill(dbconn,ref historyPayback,paybacksql);
					payback+=historyPayback;
				}
			}
			payback=-payback;
			// This first income figure is section sales less discount and coupons. It is printed
			// here, then allincometotal is worked out again from the invoice totals further down.
			allincometotal=allt-tdiscount-totalCouponAmount;
			ListBox1.Items.Add(CommonBase.CNN.rdstr("Section Totals(No DeliFee Tip):",32)+CommonBase.CNN.rdm(allincometotal));
			ListBox1.Items.Add("  = Section Sale - discount - Coupon");
			// The two figures are compared directly. Example: invoices 260 less delivery 20 and
			// PSC 0 give 240, against allt less discount of 220, so the note shows 20.00.
			if(totalInvoiceAmount-totaldchageamount-AllPSC != allt-tdiscount)
			{
				ListBox1.Items.Add(CommonBase.CNN.rdstr("#Note:Some Dishes Void and Unpaid:",34)+CommonBase.CNN.rdm(totalInvoiceAmount-totaldchageamount-AllPSC-(allt-tdiscount)));
			}
			if(CommonBase.CNN.creditcardpayment)
			{
				ListBox1.Items.Add("");
				// The credit lines come from helper methods that return text. With
				// creditcardpayment on, posted and unposted credit are shown apart.
				ListBox1.Items.Add(CommonBase.CNN.rdstr("Total Credit(Posted):",29)+getCreditPostAndTip());
				ListBox1.Items.Add("");
				ListBox1.Items.Add(CommonBase.CNN.rdstr("Total Credit(Unpost):",29)+getCreditUnPostAndTip());
			}
			else
			{
				ListBox1.Items.Add("");
				ListBox1.Items.Add(CommonBase.CNN.rdstr("Total Credit(Include Tips):",29)+getCreditPostAndTip());
			}
			if(CommonBase.CNN.creditcardpayment && CommonBase.CNN.IsMPS){
				ListBox1.Items.Add(CommonBase.CNN.rdstr("Total Credit Tips(Posted):",29)+getCreditPostTip());
				ListBox1.Items.Add(CommonBase.CNN.rdstr("Total Credit Tips(Unpost):",29)+getCreditUnPostTip());
			}else{
				ListBox1.Items.Add(CommonBase.CNN.rdstr("Total Credit Tips:",29)+getCreditPostTip());
			}

			string gdt =getCreditPostdCharge();
			ListBox1.Items.Add(CommonBase.CNN.rdstr("Total Credit deli Charge:",29)+gdt);
			ListBox1.Items.Add("");
			// Gift card net sales are sales minus refunds, with both parts listed below.
			ListBox1.Items.Add(CommonBase.CNN.rdstr("Gift Card Sales Total:",29)+CommonBase.CNN.rdm(myGiftcardSale-myGiftcardRefund));
			ListBox1.Items.Add(CommonBase.CNN.rdstr("......Gift Card Sales:",29)+CommonBase.CNN.rdm(myGiftcardSale));
			ListBox1.Items.Add(CommonBase.CNN.rdstr(".....Gift Card Refund:",29)+CommonBase.CNN.rdm(myGiftcardRefund));
			ListBox1.Items.Add("");

			ListBox1.Items.Add("----------------------------------------------------------");
			ListBox1.Items.Add(CommonBase.CNN.rdstr("Total Delivery Charge: ",29)+CommonBase.CNN.rdm(totaldchageamount));
			if(CommonBase.CNN.EnablePhoneServiceCharges && AllPSC > 0)
			{
				ListBox1.Items.Add(CommonBase.CNN.rdstr("Total PSC: ",29)+CommonBase.CNN.rdm(AllPSC));
			}
			// Payment type 6 amount plus tips is reported as gift card redeeming.
			ListBox1.Items.Add(CommonBase.CNN.rdstr("GiftCard Redeeming:",29)+CommonBase.CNN.rdm(subtotals[6]+tiptotals[6]));
			ListBox1.Items.Add(CommonBase.CNN.rdstr("Cash Payout:",29)+CommonBase.CNN.rdm(myCashPayout));
			ListBox1.Items.Add("----------------------------------------------------------");
			// Income is now worked out again from invoices: total invoice amount less delivery
			// charges, coupons and PSC. The section tax is then taken off for the no-tax line.
			allincometotal=totalInvoiceAmount-totaldchageamount-totalCouponAmount-AllPSC;
			ListBox1.Items.Add(CommonBase.CNN.rdstr("Income(Include Tax):",29)+CommonBase.CNN.rdm(allincometotal));
			ListBox1.Items.Add("  = Dishs Total + Tax (=Section Totals)");
			ListBox1.Items.Add("  (No Tips  and No Delivery Charge)");
			ListBox1.Items.Add("  (Tax = Dishs Total * Tax Rate)");
			ListBox1.Items.Add(CommonBase.CNN.rdstr("###Total Income:###(No Tax)",29)+CommonBase.CNN.rdm(allincometotal-dsectiontax));

			// CashMachineTotal adds each cashier's cash sales, which are cash invoice amount plus
			// tip.
			CashMachineTotal=0;
			for (int i=0;i<cashiernum;i++) 
			{
				DataRow dtr1=catable.Rows[i];
				CashMachineTotal += Convert.ToDouble(dtr1["total"]);
			}
			ListBox1.Items.Add(CommonBase.CNN.rdstr("###Total Income:(Cash Machine)",32)+CommonBase.GlobalFunctions.StringFormat(CashMachineTotal,"$0.00"));

			if(CommonBase.CNN.creditcardpayment && CommonBase.CNN.IsMPS)
			{//Tips Calculate
				dbconn = CommonBase.GlobalLib.InitDB(CommonBase.CNN.GetConnectionString());
				double tt1=0;
				double tt2=0;
				// Credit tips (tt2) and authorised amounts (tt1) cover both PreAuth and
				// PreAuthCapture transactions of invoices paid in the period. In MySQL's default
				// mode, || in the condition acts as OR.
				strTransactions= " select sum(credittransinfomps.AmountGratuity) as tipamount     from invoice, credittransinfomps" +
					"  where invoice.paytime>="+ st +" and  invoice.paytime< "+et
					+"  and    credittransinfomps.invoiceid=invoice.invoiceid and (credittransinfomps.trancode = 'PreAuthCapture' || credittransinfomps.trancode = 'PreAuth')   ";
				CommonBase.GlobalLib.readfill(dbconn,ref tt2,strTransactions);

				strTransactions= " select   sum(credittransinfomps.AmountAuthorize) as pamount   from invoice, credittransinfomps" +
					"  where invoice.paytime>="+ st +" and  invoice.paytime< "+et
					+"  and    credittransinfomps.invoiceid=invoice.invoiceid and (credittransinfomps.trancode = 'PreAuthCapture' || credittransinfomps.trancode = 'PreAuth')  ";
				CommonBase.GlobalLib.readfill(dbconn,ref tt1,strTransactions);
				if(CommonBase.CNN.AutoPostHistory || CommonBase.CNN.ReportIncludeHistory) {
					if(isHistory) {
						strTransactions= " select sum(credittransinfompshistory.AmountGratuity) as tipamount     from invoicehistory, credittransinfompshistory" +
							"  where invoicehistory.paytime>="+ st +" and  invoicehistory.paytime< "+et
							+"  and    credittransinfompshistory.invoiceid=invoicehistory.invoiceid and (credittransinfompshistory.trancode = 'PreAuthCapture' || credittransinfompshistory.trancode = 'PreAuth')  ";
						double ds1=0;
						CommonBase.GlobalLib.readfill(dbconn,ref ds1,strTransactions);

						double tt11=0;
						strTransactions= " select   sum(credittransinfompshistory.AmountAuthorize) as pamount   from invoicehistory, credittransinfompshistory" +
							"  where invoicehistory.paytime>="+ st +" and  invoicehistory.paytime< "+et
							+"  and    credittransinfompshistory.invoiceid=invoicehistory.invoiceid and (credittransinfompshistory.trancode = 'PreAuthCapture' || credittransinfompshistory.trancode = 'PreAuth')   ";
						CommonBase.GlobalLib.readfill(dbconn,ref tt11,strTransactions);

						tt2+=ds1;
						tt1+=tt11;
					}
				}
				ListBox1.Items.Add(CommonBase.CNN.rdstr("Total Credit Amount:",29)+CommonBase.CNN.rdm(tt1));
				ListBox1.Items.Add(CommonBase.CNN.rdstr("Total Credit Tips:",29)+CommonBase.CNN.rdm(tt2));

				double terminalcredit =0;
				double terminalTips =0;
				//Terminal Credit
				strTransactions = "SELECT * FROM invoice where paytime>="+st +
					" and  paytime<"+et+" and (paymenttype >=1 and paymenttype <=4) ";
				if(CommonBase.CNN.AutoPostHistory || CommonBase.CNN.ReportIncludeHistory) {
					if(isHistory) {
						strTransactions = "SELECT invoiceid,Amount,Tip FROM invoice where paytime>="+st +
							" and  paytime<"+et+" and (paymenttype >=1 and paymenttype <=4) union SELECT invoiceid,Amount,Tip FROM invoicehistory where paytime>="+st +
							" and  paytime<"+et+" and (paymenttype >=1 and paymenttype <=4) ";
					}
				}

				// Each invoice of types 1 to 4 is checked one by one. Only terminal-paid ones add
				// their amount and tip, and both lines print only when the terminal amount exceeds
				// 0.001.
				invoicetable = CommonBase.GlobalLib.TableFill(dbconn,strTransactions);
				if(invoicetable.Rows.Count > 0){ for(int i6 =0; i6<invoicetable.Rows.Count;i6++){

						if(CommonBase.CNN.getTerminalPayByInvoiceID(Convert.ToInt32(invoicetable.Rows[i6]["invoiceid"]))){
							terminalcredit+= Convert.ToDouble(invoicetable.Rows[i6]["Amount"]);
							terminalTips+= Convert.ToDouble(invoicetable.Rows[i6]["Tip"]); 
						}
					}
					if(terminalcredit>0.001) ListBox1.Items.Add(CommonBase.CNN.rdstr("Total Terminal Credit  Amount:",29)+CommonBase.CNN.rdm(terminalcredit));
					if(terminalcredit>0.001)ListBox1.Items.Add(CommonBase.CNN.rdstr("Total Terminal Credit  Tips:",29)+CommonBase.CNN.rdm(terminalTips));
				}
				// Cash tips are the tips of every invoice whose payment type is not 1 to 4.
				strTransactions = "SELECT sum(Tip) as sumTip FROM invoice where paytime>="+st +
					" and  paytime<"+et+" and paymenttype <>1 and paymenttype <>2 and paymenttype <>3 and paymenttype <>4";

				double cashament = 0;
				CommonBase.GlobalLib.readfill(dbconn,ref cashament,strTransactions);
				if(CommonBase.CNN.AutoPostHistory || CommonBase.CNN.ReportIncludeHistory) {
					if(isHistory) {
						strTransactions = "SELECT sum(Tip) as sumTip FROM   invoicehistory   where  paytime>="+st +
							" and   paytime<"+et+" and  paymenttype <>1 and  paymenttype <>2 and  paymenttype <>3 and paymenttype <>4  ";
						double ds1=0;
						CommonBase.GlobalLib.readfill(dbconn,ref ds1,strTransactions);

						cashament+=ds1;
					}
				}
				if(cashament > 0.01){ ListBox1.Items.Add(CommonBase.CNN.rdstr("Total Cash  Tips:",29)+CommonBase.CNN.rdm(cashament));}



				dbconn.Close();
				
				// Total tips are credit gratuity plus terminal tips plus non-card tips. They are
				// raised to mytiptotal when that is larger. Example: 15 plus 5 plus 10 gives 30,
				// and a mytiptotal of 34 makes it 34.
				TotalTips=tt2+terminalTips+cashament;
				if(TotalTips<mytiptotal){
					TotalTips=mytiptotal;
				}
				if(tt2 > 0.01)
				{
					ListBox1.Items.Add(CommonBase.CNN.rdstr("Total Credit Tips:",29)+CommonBase.CNN.rdm(tt2));
				}
				ListBox1.Items.Add(CommonBase.CNN.rdstr("Total Tips:",29)+CommonBase.CNN.rdm(TotalTips));
				// Cash after payout is cash machine total less cash payouts, delivery charges, PSC
				// and total tips.
				ListBox1.Items.Add(CommonBase.CNN.rdstr("###Cash After payout Tip:",32)+CommonBase.GlobalFunctions.StringFormat(CashMachineTotal-myCashPayout-totaldchageamount-AllPSC-TotalTips,"$0.00"));
				ListBox1.Items.Add("  = Cash - Cash Payout - Tips - DeliFee");


			}
			else
			{
				dbconn = CommonBase.GlobalLib.InitDB(CommonBase.CNN.GetConnectionString());
				// Without integrated processing, all invoice tips of the period are summed,
				// whatever their payment type.
				string sqlway="SELECT sum(Tip) as sumTip FROM invoice where paytime>="+st +
					" and  paytime<"+et;

				double total=0;
				CommonBase.GlobalLib.readfill(dbconn,ref total,sqlway);
				if(CommonBase.CNN.AutoPostHistory || CommonBase.CNN.ReportIncludeHistory) {
					if(isHistory) {
						sqlway="SELECT sum(Tip) as sumTip FROM invoicehistory where paytime>="+st +
							" and  paytime<"+et;
						double ds1=0;
						CommonBase.GlobalLib.readfill(dbconn,ref ds1,sqlway);

						total+=ds1;
					}
				}
				dbconn.Close();
				// Without integrated processing, total tips are gratuity plus the invoice tip
				// sum. These lines are printed only when that total exceeds 0.001.
				TotalTips=gradtot+total;
				if(TotalTips>0.001)
				{
					ListBox1.Items.Add(CommonBase.CNN.rdstr("Total Tips:",29)+CommonBase.CNN.rdm(TotalTips));
					// This uses gradtot plus the invoice tip sum directly, which equals TotalTips
					// in this branch.
					ListBox1.Items.Add(CommonBase.CNN.rdstr("###Cash After payout Tip:",32)+CommonBase.GlobalFunctions.StringFormat(CashMachineTotal-myCashPayout-totaldchageamount-AllPSC-gradtot-total,"$0.00"));
					ListBox1.Items.Add("  = Cash - Cash Payout - Tips - DeliFee");
				}

			}
			ListBox1.Items.Add("----------------------------------------------------------");
			if (CommonBase.CNN.PrtTotalSaleReport)
			{
				// Total sales are the sum of the payment-type lines plus net gift card sales. The
				// second line also takes off delivery charges, PSC and TotalTips.
				ListBox1.Items.Add(CommonBase.CNN.rdstr("Total Sales:",29)+CommonBase.CNN.rdm(payamountTotal+myGiftcardSale-myGiftcardRefund ));
				ListBox1.Items.Add("  = Credit + Cash + Pay by Giftcard - Gift Card Refund");

				ListBox1.Items.Add(CommonBase.CNN.rdstr("Total Sales (No fee & Tip):",29)+CommonBase.CNN.rdm(payamountTotal+myGiftcardSale-myGiftcardRefund -totaldchageamount-AllPSC-TotalTips ));
				ListBox1.Items.Add("  = Credit + Cash + Pay by Giftcard - Gift Card Refund - DeliFee- Tips");
			}

			if(CommonBase.CNN.IfNeedHostFunction){
				ListBox1.Items.Add("");
				// myPersonNums is the type-1 head count read earlier. It is only set when the host
				// function is on, the same condition that prints it.
				ListBox1.Items.Add("Total persons: "+myPersonNums);
			}

			double unpaidTotal=0;
			double unpaidDcharge=0;
			if(CommonBase.CNN.PrtUnPaid)
			{
				ListBox1.Items.Add("");
				ListBox1.Items.Add("######################################");
				ListBox1.Items.Add("Unpaid Orders:");
				ListBox1.Items.Add("O#       OrderTime           Tables     AmountDue  Waiter   OrderType");
				// Each unpaid order line shows TodaysID, time, tables, amount due, waiter name and
				// order type. getstaffname and Ordertypes turn the ids into text.
				foreach(DataRow dr in unchecktable.Rows){
					int oderid =Convert .ToInt32(dr["TodaysID"]);
					string orderTime = dr["TimStamp"].ToString();
					string tables = dr["tables"].ToString();
					double amountDue;
					if(CommonBase.GlobalConstants.blnIncomeReportIncludeDLCharge) {
						// Amount due is subtotal plus tax less paid amount less discount, plus
						// delivery charge when the flag is set. Example: 50.00 plus 4.00 minus
						// 20.00 minus 0 gives 34.00, or 39.00 with a 5.00 delivery charge.
						amountDue = Convert.ToDouble(dr["subtotal"])+Convert.ToDouble(dr["Tax"])-Convert.ToDouble(dr["paidamount"])-Convert.ToDouble(dr["discount"])+System.Convert.ToDouble(dr["dcharge"]);
					} else {
						amountDue = Convert.ToDouble(dr["subtotal"])+Convert.ToDouble(dr["Tax"])-Convert.ToDouble(dr["paidamount"])-Convert.ToDouble(dr["discount"]);
					}
					// Delivery charges of unpaid orders are summed either way. The label says
					// "Include" when they are already in the amounts due, and "Total" when they
					// are not.
					unpaidDcharge+=System.Convert.ToDouble(dr["dcharge"]);
					unpaidTotal +=amountDue;
					string odtyp = CommonBase.CNN.Ordertypes(Convert.ToInt32( dr["OrderType"]));
					string waid = CommonBase.CNN.getstaffname(System.Convert.ToInt32(dr["WaiterID"]));
					invc= CommonBase.CNN.rdstr(oderid.ToString(),5)+ CommonBase.CNN.rdstr(orderTime,26)+" "+CommonBase.CNN.rdstr(tables,10)+" "+CommonBase.CNN.rdm(amountDue)+" "+CommonBase.CNN.rdstr(waid,8)+" "+odtyp;
					ListBox1.Items.Add(invc);
				}
				ListBox1.Items.Add("Total Amount: "+CommonBase.CNN.rdm(unpaidTotal));
				if(CommonBase.GlobalConstants.blnIncomeReportIncludeDLCharge) {
					if(unpaidDcharge>0) {
						ListBox1.Items.Add("Include Delivery Charge: "+CommonBase.CNN.rdm(unpaidDcharge));
					}
				} else {
					if(unpaidDcharge>0) {
						ListBox1.Items.Add("Total Delivery Charge: "+CommonBase.CNN.rdm(unpaidDcharge));
					}
				}
				ListBox1.Items.Add(" ");
				ListBox1.Items.Add(" ");
			}

			// This runs only once every report line has been added to ListBox1.
			SimpleVoidedReportDoc_PrintPage();
		}
	}
}

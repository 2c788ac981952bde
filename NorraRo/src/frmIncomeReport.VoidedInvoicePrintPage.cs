/*
 * Draws the income report form's printed pages through PrintPage handlers. One handler prints a
 * voided-dishes report for paid orders, and for unpaid orders when CNN.PrtUnPaid is set, grouped
 * by waiter. Another prints an income summary that ends with voided invoices, and the last prints
 * the list box lines. The handlers read the form's fields: filter, st, et, mydatatable,
 * unchecktable and the per-order details that loadOrderDetailByOrderID leaves in
 * currentOrderDetails. Every line is drawn through CNN helpers that take YAxis by ref, so the
 * drawing order is the vertical order on the page. The click handlers build the PrintDocument,
 * attach a page handler and start the preview.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using AxDSICLIENTXLib;
using CommonBase;
using AxMapPoint;

namespace NorraRo
{
	public partial class frmIncomeReport : frmReport
	{
		/// <summary>
		/// Prints one page of voided dish lines. It walks the filtered orders, loads each order's
		/// detail rows, keeps only the voided ones, and prints them under waiter headings with
		/// subtotals per order, per waiter group and for the whole section.
		/// </summary>
		protected void PrintSimpleVoidedinvoice_PrintPage(System.Object sender, System.Drawing.Printing.PrintPageEventArgs e)
        {
			Font ifont = new Font("GulimChe", 14, CNN.font_Bold);
			DataView view = mydatatable.DefaultView;
			// Setting RowFilter on DefaultView changes the table's shared default view, so the
			// form's current filter stays applied to mydatatable after printing.
			view.RowFilter = this.filter;
			// One connection serves every loadOrderDetailByOrderID call in both sections and is
			// closed at the end of the method.
			System.Data.IDbConnection cnn = GlobalLib.InitDB(CNN.GetConnectionString());
			int waiterid = 0;
			int i;
            int j = 0;
			string tables;
			DateTime publictime;
			// -1 means no waiter heading is open. untotal collects the voided amount of the open
			// waiter group, and netaddition collects it for the current order.
			int preWaiterId = -1;
			double untotal = 0;
			double netaddition = 0;
			double totalsn = 0;
			double unpaidtotal = 0;

			float YAxis = 0;
			float Xpannel = 0;

			int dishpos = 25;
			string desc = "";

			CNN.writeLine2e(e.Graphics, CNN.resname, fnt, 1, Xpannel, ref YAxis);
			CNN.writeLine2e(e.Graphics, "Voided Dishes Report:", ifont, 1, Xpannel, ref YAxis);
			if (CNN.IncomeReportPrintCurrentTime)
			{
				CNN.writeLine2e(e.Graphics, "Current's Time: ", fnt, 1, Xpannel, ref YAxis);
				CNN.writeLine2e(e.Graphics, System.DateTime.Now.ToString(), fnt, 1, Xpannel, ref YAxis);
			}
			CNN.writeLine2e(e.Graphics, "  From " + st, fnt, 1, Xpannel, ref YAxis);
			CNN.writeLine2e(e.Graphics, "  To " + et, fnt, 1, Xpannel, ref YAxis);
			CNN.writeLine2e(e.Graphics, " ", fnt, 1, Xpannel, ref YAxis);

			CNN.writeLine2e(e.Graphics, "PAID ORDERS:", fnt, 1, Xpannel, ref YAxis);
			if (view.Count == 0)
			{
				CNN.writeLine2e(e.Graphics, "  No paid order.", fnt, 1, Xpannel, ref YAxis);
			}
			// Sorting by OrderID puts rows of the same order next to each other, which the tempint
			// check needs. For rows 12, 12, 15, order 12 is printed once and then order 15.
			view.Sort = "OrderID";
			int tempint = -1;
			for (int tem = 0; tem <= view.Count - 1; tem++)
			{
				DataRow drow = view[tem].Row;
				int prtid = Convert.ToInt32(drow["OrderID"]);
				if (prtid != tempint)
				{
					tempint = prtid;
					// Cleared before loading, so the view below reads the details loaded for this
					// order.
					this.currentOrderDetails = null;
					this.loadOrderDetailByOrderID(cnn, prtid);
					DataView order_details_curr = this.currentOrderDetails.DefaultView;
					// Keeps only the detail lines whose deleted value is not '0'. An order with
					// none prints nothing and does not touch the waiter grouping or any total.
					order_details_curr.RowFilter = "deleted <>'0'";
					if (order_details_curr.Count > 0)
					{

						i = Convert.ToInt32(drow["OrderType"]);

						j = Convert.ToInt32(drow["TodaysID"]);
						tables = Convert.ToString(drow["Tables"]);
						Convert.ToDouble(drow["Tax"]);
						Convert.ToDouble(drow["dcharge"]);
						Convert.ToDouble(drow["discount"]);
						Convert.ToDouble(drow["Subtotal"]);
						publictime = Convert.ToDateTime(drow["TimStamp"]);
						waiterid = Convert.ToInt32(drow["WaiterID"]);
						// A waiter not in emdatatable (0 for none, or no longer there) counts as no waiter.
						if (waiterid != -1 && CNN.emdatatable.Rows.Find(waiterid) == null) waiterid = -1;


						// Groups are runs of consecutive printed orders with the same waiter. When
						// the waiter stays the same, none of these branches runs and the order
						// joins the open group. For waiters A, A, B the page shows the A header,
						// two orders, "A VOIDED: total", then the B header.
						if (preWaiterId != -1 && waiterid != -1 && preWaiterId != waiterid)
						{
							// Rows.Find looks up by primary key. preWaiterId only holds ids that
							// passed the Find check above, so the row exists.
							DataRow wdrow = CNN.emdatatable.Rows.Find(preWaiterId);
							string wname = wdrow["lname"].ToString() + " " + wdrow["fname"].ToString();

							CNN.writeLine2e(e.Graphics, wname + " VOIDED: " + CNN.rdm(untotal), fnt, 1, Xpannel, ref YAxis);
							CNN.writeLine2e(e.Graphics, GlobalConstants.CRLF, fnt, 1, Xpannel, ref YAxis);
							CNN.spe2e(e.Graphics, ref YAxis);

							wdrow = CNN.emdatatable.Rows.Find(waiterid);
							string wname1 = wdrow["lname"].ToString() + " " + wdrow["fname"].ToString();
							desc = "Waiter: " + wname1;
							CNN.writeLine2e(e.Graphics, desc, fnt, 1, Xpannel, ref YAxis);

							untotal = 0;
							preWaiterId = waiterid;
						}
						else if (preWaiterId != -1 && waiterid == -1)
						{
							DataRow wdrow = CNN.emdatatable.Rows.Find(preWaiterId);
							string wname = wdrow["lname"].ToString() + " " + wdrow["fname"].ToString();

							CNN.writeLine2e(e.Graphics, wname + " VOIDED: " + CNN.rdm(untotal), fnt, 1, Xpannel, ref YAxis);
							CNN.writeLine2e(e.Graphics, GlobalConstants.CRLF, fnt, 1, Xpannel, ref YAxis);
							CNN.spe2e(e.Graphics, ref YAxis);

							untotal = 0;
							preWaiterId = waiterid;
						}
						else if (preWaiterId == -1 && waiterid != -1)
						{
							CNN.spe2e(e.Graphics, ref YAxis);

							DataRow wdrow = CNN.emdatatable.Rows.Find(waiterid);
							string wname1 = wdrow["lname"].ToString() + " " + wdrow["fname"].ToString();
							desc = "Waiter: " + wname1;
							CNN.writeLine2e(e.Graphics, desc, fnt, 1, Xpannel, ref YAxis);

							preWaiterId = waiterid;
						}
						CNN.writeLine2e(e.Graphics, "Order #:" + j + " " + CNN.Ordertypes(i), fnt, 1, Xpannel, ref YAxis);
						CNN.writeLine2e(e.Graphics, "Date: " + publictime.ToLongDateString(), fnt, 1, Xpannel, ref YAxis);
						// The table line is printed only for order type 1.
						if (i == 1)
						{
							CNN.writeLine2e(e.Graphics, "Table: " + tables, fnt, 1, Xpannel, ref YAxis);
						}

						// Reset per order. It accumulates the printed amount of each voided line.
						netaddition = 0;
						CNN.writeLine2e(e.Graphics, "Voided Dishes:", fnt, 1, Xpannel, ref YAxis);
						for (int loop = 0; loop <= order_details_curr.Count - 1; loop++)
						{
							DataRow drow1 = order_details_curr[loop].Row;
							string name = string.Empty;
							string did = drow1["DishID"].ToString();

							Convert.ToInt32(drow1["indexs"]);
							double qnty = Convert.ToDouble(drow1["quantity"]);
							double dPrice = Convert.ToDouble(drow1["dishprice"]);
							
							bool freeDish = CNN.GetBoolean(drow1["freedish"]);
							double fee = Convert.ToDouble(drow1["fee"]);

							// A free dish adds 0. Otherwise the amount is (price + fee) ×
							// quantity: with dishprice 8.50, fee 1.00 and quantity 2, vamt is
							// 19.00, and it goes into the order, waiter and section totals.
							double vamt = freeDish ? 0 : (dPrice + fee) * qnty;
							(netaddition) = netaddition + vamt;
							untotal = untotal + vamt;

							desc = CNN.get_DishDesc(did);
							// totalsn is never reset, so it holds the sum over all printed paid
							// orders for the "TOTAL PAID VOIDED" line.
							totalsn = totalsn + vamt;

							string cn1 = "";
							string cn2 = "";
							CNN.get_DishName(did, ref cn1, ref cn2);

							// The printed line amount uses quantity, as the totals above do.
							double printSum = (dPrice + fee) * qnty;
							if (qnty == 1) 
							{
								CNN.rdstr("", 2);
							}
							else 
							{
								CNN.rdstr(qnty.ToString(), 4);
								if (CNN.IsScaleItem(desc))
								{
									CNN.rdstr("", 2);
								}
							}
							// Draws the dish name cn2 in the dish column at CNN.dishpos. The
							// amount, or "FREE", is then written at CNN.pricepos.
							CNN.writestring2e(e.Graphics, cn2, dishpos, fnt, CNN.dishpos, ref YAxis);
							string cn1r;
							if (freeDish)
							{
								// For free dishes printSum is still computed, but "FREE" is shown
								// in its place and nothing is added to any total.
								cn1r = "FREE";
							}
							else
							{
								cn1r = CNN.rdm(printSum);
							}
							CNN.writeLine2e(e.Graphics, cn1r, fnt, 1, CNN.pricepos, ref YAxis);

							// Dishes with a description get an extra line at x 30, built by
							// SetScalePrintString from the description, quantity and unit price.
							if (desc != "")
							{
								string output = string.Empty;
									output = CNN.SetScalePrintString(desc, qnty, dPrice);

								CNN.writeLine2e(e.Graphics, output, fnt, 1, 30, ref YAxis);
							}
						}
						// This is the last value of the running sum, the printed amounts of the
						// voided lines in this order.
						CNN.writeLine2e(e.Graphics, "Voided Total: " + CNN.rdm(netaddition), fnt, 1, Xpannel, ref YAxis);
						CNN.writeLine2e(e.Graphics, GlobalConstants.CRLF, fnt, 1, Xpannel, ref YAxis);
					}
				}
			}
			// The loop ends without closing the last waiter group, so its subtotal is printed
			// here.
			if (preWaiterId != -1)
			{
				DataRow wdrow = CNN.emdatatable.Rows.Find(preWaiterId);
				string wname = wdrow["lname"].ToString() + " " + wdrow["fname"].ToString();

				CNN.writeLine2e(e.Graphics, wname + " VOIDED: " + CNN.rdm(untotal), fnt, 1, Xpannel, ref YAxis);
				CNN.writeLine2e(e.Graphics, GlobalConstants.CRLF, fnt, 1, Xpannel, ref YAxis);

				untotal = 0;
			}
			

			CNN.spe2e(e.Graphics, ref YAxis);
			CNN.writeLine2e(e.Graphics, "TOTAL PAID VOIDED: " + CNN.rdm(totalsn), fnt, 1, Xpannel, ref YAxis);
			CNN.writeLine2e(e.Graphics, GlobalConstants.CRLF, fnt, 1, Xpannel, ref YAxis);

			// The unpaid section repeats the paid layout over unchecktable with its own grand
			// total, unpaidtotal.
			if (CNN.PrtUnPaid) //print out the unchecked order detail
			{	
				unpaidtotal = 0;
				CNN.spe2e(e.Graphics, ref YAxis);
				CNN.writeLine2e(e.Graphics, " ", fnt, 1, Xpannel, ref YAxis);
				CNN.writeLine2e(e.Graphics, "  ************************ ", fnt, 1, Xpannel, ref YAxis);
				CNN.writeLine2e(e.Graphics, " ", fnt, 1, Xpannel, ref YAxis);

				CNN.writeLine2e(e.Graphics, "UNPAID ORDERS:", fnt, 1, Xpannel, ref YAxis);
				DataView ufilterView = this.unchecktable.DefaultView;
				// Applies the same filter as the paid section, through unchecktable's shared
				// default view.
				ufilterView.RowFilter = this.filter;
				if (ufilterView.Count == 0)
				{
					CNN.writeLine2e(e.Graphics, "  No unpaid order.", fnt, 1, Xpannel, ref YAxis);
				}
				// Sorted by WaiterID, so all orders of one waiter form one run. Unlike the paid
				// section there is no OrderID check, and every row loads its own details.
				ufilterView.Sort = "WaiterID";
				// Reset so the amounts and waiter state of the paid section do not carry into the
				// unpaid groups.
				untotal = 0;
				preWaiterId = -1;
				for (int urow = 0; urow <= ufilterView.Count - 1; urow++)
				{
					DataRow drow = ufilterView[urow].Row;
					int prtid = Convert.ToInt32(drow["OrderID"]);
					this.currentOrderDetails = null;
					this.loadOrderDetailByOrderID(cnn, prtid);
					DataView order_details_curr = this.currentOrderDetails.DefaultView;
					order_details_curr.RowFilter = "deleted <>'0'";
					if (order_details_curr.Count > 0)
					{
						i = Convert.ToInt32(drow["OrderType"]);
						j = Convert.ToInt32(drow["TodaysID"]);
						tables = Convert.ToString(drow["Tables"]);
						Convert.ToDouble(drow["Tax"]);
						Convert.ToDouble(drow["dcharge"]);
						Convert.ToDouble(drow["discount"]);
						Convert.ToDouble(drow["Subtotal"]);
						publictime = Convert.ToDateTime(drow["TimStamp"]);
						waiterid = Convert.ToInt32(drow["WaiterID"]);
						if (waiterid != -1 && CNN.emdatatable.Rows.Find(waiterid) == null) waiterid = -1;
						if (preWaiterId != -1 && waiterid != -1 && preWaiterId != waiterid)
						{
							DataRow wdrow = CNN.emdatatable.Rows.Find(preWaiterId);
							string wname = wdrow["lname"].ToString() + " " + wdrow["fname"].ToString();

							CNN.writeLine2e(e.Graphics, wname + " VOIDED: " + CNN.rdm(untotal), fnt, 1, Xpannel, ref YAxis);
							CNN.writeLine2e(e.Graphics, GlobalConstants.CRLF, fnt, 1, Xpannel, ref YAxis);
							CNN.spe2e(e.Graphics, ref YAxis);

							wdrow = CNN.emdatatable.Rows.Find(waiterid);
							string wname1 = wdrow["lname"].ToString() + " " + wdrow["fname"].ToString();
							desc = "Waiter: " + wname1;
							CNN.writeLine2e(e.Graphics, desc, fnt, 1, Xpannel, ref YAxis);

							untotal = 0;
							preWaiterId = waiterid;
						}
						else if (preWaiterId != -1 && waiterid == -1)
						{
							DataRow wdrow = CNN.emdatatable.Rows.Find(preWaiterId);
							string wname = wdrow["lname"].ToString() + " " + wdrow["fname"].ToString();

							CNN.writeLine2e(e.Graphics, wname + " VOIDED: " + CNN.rdm(untotal), fnt, 1, Xpannel, ref YAxis);
							CNN.writeLine2e(e.Graphics, GlobalConstants.CRLF, fnt, 1, Xpannel, ref YAxis);
							CNN.spe2e(e.Graphics, ref YAxis);

							untotal = 0;
							preWaiterId = waiterid;
						}
						else if (preWaiterId == -1 && waiterid != -1)
						{
							CNN.spe2e(e.Graphics, ref YAxis);

							DataRow wdrow = CNN.emdatatable.Rows.Find(waiterid);
							string wname1 = wdrow["lname"].ToString() + " " + wdrow["fname"].ToString();
							desc = "Waiter: " + wname1;
							CNN.writeLine2e(e.Graphics, desc, fnt, 1, Xpannel, ref YAxis);

							preWaiterId = waiterid;
						}
						CNN.writeLine2e(e.Graphics, "Order #:" + j + " " + CNN.Ordertypes(i), fnt, 1, Xpannel, ref YAxis);
						CNN.writeLine2e(e.Graphics, "Date: " + publictime.ToLongDateString(), fnt, 1, Xpannel, ref YAxis);
						if (i == 1)
						{
							CNN.writeLine2e(e.Graphics, "Table: " + tables, fnt, 1, Xpannel, ref YAxis);
						}

						netaddition = 0;
						CNN.writeLine2e(e.Graphics, "Voided Dishes:", fnt, 1, Xpannel, ref YAxis);
						for (int loop = 0; loop <= order_details_curr.Count - 1; loop++)
						{
							DataRow drow1 = order_details_curr[loop].Row;
							string name = string.Empty;
							string did = drow1["DishID"].ToString();

							Convert.ToInt32(drow1["indexs"]);
							double qnty = Convert.ToDouble(drow1["quantity"]);
							double dPrice = Convert.ToDouble(drow1["dishprice"]);

							bool freeDish = CNN.GetBoolean(drow1["freedish"]);
							double fee = Convert.ToDouble(drow1["fee"]);

							double vamt = freeDish ? 0 : (dPrice + fee) * qnty;
							(netaddition) = netaddition + vamt;
							untotal = untotal + vamt;

							// unpaidtotal is the unpaid counterpart of totalsn. totalsn itself is
							// left unchanged in this section.
							unpaidtotal = unpaidtotal + vamt;
							desc = CNN.get_DishDesc(did);

							string cn1 = "";
							string cn2 = "";
							CNN.get_DishName(did, ref cn1, ref cn2);

							double printSum = (dPrice + fee) * qnty;
							if (qnty == 1)
							{
								CNN.rdstr("", 2);
							}
							else
							{
								CNN.rdstr(qnty.ToString(), 4);
								if (CNN.IsScaleItem(desc))
								{
									CNN.rdstr("", 2);
								}
							}
							CNN.writestring2e(e.Graphics, cn2, dishpos, fnt, CNN.dishpos, ref YAxis);
							string cn1r;
							if (freeDish)
							{
								cn1r = "FREE";
							}
							else
							{
								cn1r = CNN.rdm(printSum);
							}
							CNN.writeLine2e(e.Graphics, cn1r, fnt, 1, CNN.pricepos, ref YAxis);

							if (desc != "")
							{
								string output = string.Empty;
								output = CNN.SetScalePrintString(desc, qnty, dPrice);

								CNN.writeLine2e(e.Graphics, output, fnt, 1, 30, ref YAxis);
							}
						}
						CNN.writeLine2e(e.Graphics, "Voided Total: " + CNN.rdm(netaddition), fnt, 1, Xpannel, ref YAxis);
						CNN.writeLine2e(e.Graphics, GlobalConstants.CRLF, fnt, 1, Xpannel, ref YAxis);
					}
				}
				// Closes the last unpaid waiter group, as is done after the paid loop.
				if (preWaiterId != -1)
				{
					DataRow wdrow = CNN.emdatatable.Rows.Find(preWaiterId);
					string wname = wdrow["lname"].ToString() + " " + wdrow["fname"].ToString();

					CNN.writeLine2e(e.Graphics, wname + " VOIDED: " + CNN.rdm(untotal), fnt, 1, Xpannel, ref YAxis);
					CNN.writeLine2e(e.Graphics, GlobalConstants.CRLF, fnt, 1, Xpannel, ref YAxis);

					untotal = 0;
				}
				CNN.spe2e(e.Graphics, ref YAxis);
				CNN.writeLine2e(e.Graphics, "TOTAL UNPAID VOIDED: " + CNN.rdm(unpaidtotal), fnt, 1, Xpannel, ref YAxis);
				CNN.writeLine2e(e.Graphics, GlobalConstants.CRLF, fnt, 1, Xpannel, ref YAxis);
			}
			// Closes the connection opened at the top, after both sections have loaded their
			// details.
			cnn.Close();
		}

		private void Button1_Click(System.Object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// Prints the income summary. It shows per-order-type totals and order counts, cash machine
		/// totals, section subtotals, payment-type subtotals and income figures. It then shows the
		/// unpaid balance when enabled, and the total of voided invoices read fresh from the
		/// database.
		/// </summary>
		protected void PrintDocument3_PrintPage(Object sender, System.Drawing.Printing.PrintPageEventArgs e)
		{
			System.Drawing.Font ifont = new Font("GulimChe", 10, CNN.font_Bold);
			string strline;

			float YAxis = 0;
			float Xpannel = 0;
			float itemAmount = 0;

			CNN.writeLine2e(e.Graphics, CNN.resname, ifont, 1, Xpannel, ref YAxis);
			CNN.writeLine2e(e.Graphics, "Income Report:", ifont, 1, Xpannel, ref YAxis);
			if (CNN.IncomeReportPrintCurrentTime)
			{
				CNN.writeLine2e(e.Graphics, "Current's Time: ", ifont, 1, Xpannel, ref YAxis);
				CNN.writeLine2e(e.Graphics, System.DateTime.Now.ToString(), ifont, 1, Xpannel, ref YAxis);
			}
			CNN.writeLine2e(e.Graphics, "From " + st, ifont, 1, Xpannel, ref YAxis);
			CNN.writeLine2e(e.Graphics, "To " + et, ifont, 2, Xpannel, ref YAxis);

			int j;
			double amount;
			int ordid;
			int paytype;
			// Order types 0 to 3 are printed in a fixed order, each labelled by CNN.Ordertypes.
			for (int i = 0; i <= 3; i++)
			{
				CNN.writeLine2e(e.Graphics, CNN.Ordertypes(i), ifont, 1, Xpannel, ref YAxis);
				DataView view = new DataView(mydatatable);
				// A new DataView is used here, so the shared DefaultView filter set elsewhere does
				// not apply.
				view.RowFilter = "ordertype =" + i;
				int ttlOrder = 0;
				int curId = 0;
				// Counts orders rather than rows: the count goes up only when OrderID differs from
				// the previous row's. Rows with OrderIDs 5, 5, 7 give ttlOrder 2.
				for (j = 0; j <= view.Count - 1; j++)
				{
					DataRowView drow = view[j];
					ordid = Convert.ToInt32(drow["OrderID"]);
					amount = Convert.ToDouble(drow["Amount"]);
					Convert.ToDouble(drow["Tip"]);
					paytype = Convert.ToInt32(drow["PaymentType"]);
					strline = CNN.rdstr(drow["TodaysID"].ToString(), 6) + " $" + CNN.rdstr(GlobalFunctions.StringFormat(amount, ".00"), 8) + "  " + CNN.hashpayment[paytype];
					if (curId != ordid)
					{
						ttlOrder++;
						curId = ordid;
					}
				}
				// The type total comes from typetotals[i], not from the rows scanned above.
				strline = CNN.rdstr(CNN.Orderenname[i] + " Total: ", 20) + CNN.rdm(typetotals[i]);

				CNN.writeLine2e(e.Graphics, strline, ifont, 1, Xpannel, ref YAxis);
				strline = CNN.rdstr("Total Items:",20) + ttlOrder;
				// Adds up the per-type order counts for the "Total Items" line near the end.
				itemAmount += ttlOrder;
				CNN.writeLine2e(e.Graphics, strline, ifont, 2, Xpannel, ref YAxis);

			}

			// Reads the first cashiernum rows of catable, so cashiernum must not exceed its row
			// count.
			for (j = 0; j <= this.cashiernum - 1; j++)
			{
				CNN.writeLine2e(e.Graphics, "Cash Machine # " + this.catable.Rows[j]["id"].ToString() + ": Total: " + GlobalFunctions.StringFormat(Convert.ToDouble(this.catable.Rows[j]["total"]), "$0.00"), ifont, 2, Xpannel, ref YAxis);
			}

			CNN.spe2e(e.Graphics, ref YAxis);

			CNN.writeLine2e(e.Graphics, "Section:", ifont, 1, Xpannel, ref YAxis);
			for (j = 0; j <= sectionTable.Rows.Count - 1; j++)
			{
				strline = CNN.rdstr(Convert.ToString(sectionTable.Rows[j]["enname"]) + " " + Convert.ToString(sectionTable.Rows[j]["CnName"]), 24) + CNN.rdm(Convert.ToDouble(sectionTable.Rows[j]["SectionSubTotal"]));
				CNN.writeLine2e(e.Graphics, strline, ifont, 1, Xpannel, ref YAxis);
			}
			CNN.spe2e(e.Graphics, ref YAxis);

			// Starts at index 1, so subtotals[0] is not printed. Each index is labelled by the
			// hashpayment entry with the same key.
			for (j = 1; j <= subtotals.Length - 1; j++)
			{
				strline = CNN.rdstr("By " + CNN.hashpayment[j] + ": ", 26) + CNN.rdm(subtotals[j]);
				CNN.writeLine2e(e.Graphics, strline, ifont, 1, Xpannel, ref YAxis);
			}

			CNN.writeLine2e(e.Graphics, CNN.rdstr("Total Items:",20) + itemAmount, ifont, 2, Xpannel, ref YAxis);
			CNN.writeLine2e(e.Graphics, CNN.rdstr("Total Delivery Charge:", 26) + CNN.rdm(dcharge), ifont, 1, Xpannel, ref YAxis);

			CNN.writeLine2e(e.Graphics, CNN.rdstr("Total Income ", 26) + CNN.rdm(totalincome), ifont, 1, Xpannel, ref YAxis);
			// Net income is total income minus delivery charges: 500.00 and 40.00 give 460.00.
			CNN.writeLine2e(e.Graphics, CNN.rdstr("Net Income ", 26) + CNN.rdm(totalincome - dcharge), ifont, 1, Xpannel, ref YAxis);

			if (CNN.PrtUnPaid)
			{
				double untotal1 = 0;
				double untotal = 0;

				CNN.writeLine2e(e.Graphics, " ", ifont, 1, Xpannel, ref YAxis);
				CNN.writeLine2e(e.Graphics, "  ************************ ", ifont, 1, Xpannel, ref YAxis);
				CNN.writeLine2e(e.Graphics, "UNPAID ORDERS:", ifont, 1, Xpannel, ref YAxis);
				foreach (DataRow drow in unchecktable.Rows)
				{
					// An unpaid balance is subtotal + tax − paid − discount: 50 + 4 − 20 − 5 = 29.
					// Only the sum over all rows is printed.
					double tbalanced = Convert.ToDouble(drow["subtotal"]) + Convert.ToDouble(drow["Tax"]) - Convert.ToDouble(drow["paidamount"]) - Convert.ToDouble(drow["discount"]);
					untotal += tbalanced;
					untotal += untotal1;

					strline = CNN.rdstr(drow["TodaysID"].ToString(), 6) + " $" + CNN.rdstr(GlobalFunctions.StringFormat(tbalanced, ".00"), 8) + Convert.ToString(drow["Orderdate"]);
				}
				CNN.writeLine2e(e.Graphics, " ", ifont, 1, Xpannel, ref YAxis);
				CNN.writeLine2e(e.Graphics, CNN.rdstr("Total Unpaid Amount: ", 26) + CNN.rdstr(GlobalFunctions.StringFormat(untotal, "$0.00"), 8), ifont, 1, Xpannel, ref YAxis);
			}
			CNN.writeLine2e(e.Graphics, "Simple Voided Invoice Report: ", ifont, 1, Xpannel, ref YAxis);
			{
				System.Data.IDbConnection cnn3 = GlobalLib.InitDB(CNN.GetConnectionString());
				{
					string command;
					// st and et are joined into the SQL as they are, so they must already be in
					// the form the database accepts for paytime comparisons.
					command = "select * from invoice where paytime>=" + this.st + " and paytime<" + this.et + " and voidflag = true and amount>0 order by InvoiceID";
					if (CNN.AutoPostHistory || CNN.ReportIncludeHistory)
					{
						if (this.isHistory == true)
						{
							// With history reporting on and isHistory set, the union also reads
							// invoicehistory. IvColumns and IvColumnsh must list matching columns
							// for the union to run.
							command = "select " + this.IvColumns + " from invoice where invoice.paytime>=" + this.st + " and invoice.paytime<" + this.et + " and invoice.voidflag = true and invoice.amount>0 union select " + this.IvColumnsh + " from invoicehistory where invoicehistory.paytime>=" + this.st + " and invoicehistory.paytime<" + this.et + " and invoicehistory.voidflag = true and invoicehistory.amount>0   order by InvoiceID";
						}
					}
					System.Data.DataTable paytable = new System.Data.DataTable();
					paytable = GlobalLib.TableFill(cnn3, command, null);
					// The connection is closed right after the fill, since the loop below reads
					// only the filled table.
					cnn3.Close();
					paytable.TableName = "Invoice";
					Double voidTotalAmount = 0;
					for (j = 0; j <= paytable.Rows.Count - 1; j++)
					{
						DataRow drow = paytable.Rows[j];
						strline = CNN.rdstr(drow["InvoiceID"].ToString(), 4) + CNN.rdstr(drow["OrderID"].ToString(), 4) + " $" + CNN.rdstr(GlobalFunctions.StringFormat(Convert.ToDouble(drow["amount"]), ".00"), 6) + Convert.ToString(drow["paytime"]);
						// Only the sum of the voided amounts is printed, as one total line.
						voidTotalAmount += Convert.ToDouble(drow["amount"]);
					}
					CNN.writeLine2e(e.Graphics, "Total Amount of Voided: " + CNN.rdstr(GlobalFunctions.StringFormat(voidTotalAmount, ".00"), 8), ifont, 1, Xpannel, ref YAxis);
				}
			}
		}

		/// <summary>
		/// Runs Button5_Click with IsSample set to true, then sets the flag back, so the flag is
		/// true only during that call.
		/// </summary>
		private void Button8_Click(System.Object sender, System.EventArgs e)
		{
			this.IsSample = true;
			this.Button5_Click(null, null);
			this.IsSample = false;
		}

		private void PrintSummary2_Click(System.Object sender, System.EventArgs e)
		{
			// Clearing the filter before printing lets the page handler see no filter. It is
			// cleared again after the preview returns.
			this.filter = string.Empty;
			System.Drawing.Printing.PrintDocument pd = new System.Drawing.Printing.PrintDocument();
			// The printer name comes from the "pname" column of the printertb row at index
			// CNN.reportprinter.
			pd.PrinterSettings.PrinterName = CNN.printertb.Rows[CNN.reportprinter]["pname"].ToString(); ;
			pd.PrinterSettings.Collate = false;
			pd.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(PrintSimpleReport2_PrintPage);
			CNN.Print_Preview(pd);
			this.filter = string.Empty;
		}

		/// <summary>
		/// Prints the whole list on a single page, since HasMorePages is always false. Lines past
		/// the bottom of the page are not carried to another page.
		/// </summary>
		private void PrintPageReport(object sender, System.Drawing.Printing.PrintPageEventArgs e)
		{
			System.Drawing.Graphics g = e.Graphics;

			PrintList(g);
			e.HasMorePages = false;
		}

		private void PrintList(System.Drawing.Graphics g)
		{
			g.PageUnit = System.Drawing.GraphicsUnit.Point;
			float YAxis = 15;
			float Xpannel = 0;

			string strout = string.Empty;
			System.Drawing.StringFormat format = new System.Drawing.StringFormat(System.Drawing.StringFormatFlags.LineLimit);
			string[] list = new string[ListBox1.Items.Count];
			// The items are copied into a string array, so every item in ListBox1 must be a string
			// for CopyTo to succeed.
			ListBox1.Items.CopyTo(list, 0);

			for (int i = 0; i < list.Length; i++)
			{
				strout = list[i];
				// Lines longer than 40 characters are cut: a 55-character line prints only its
				// first 40 characters.
				if (strout.Length > 40)
				{
					strout = strout.Substring(0, 40);
				}
				CNN.writeLine2e(g, strout, fnt, 1, Xpannel, ref YAxis);
			}
		}
	}
}

/*
 * Builds a voided-dishes report as text lines added to ListBox1. It has up to three sections:
 * voided dishes of paid orders grouped by waiter, invoices flagged void in the st to et window,
 * and, when PrtUnPaid is set, voided dishes of unpaid orders. The report method reads the form's
 * shared fields filter, mydatatable, unchecktable, st, et and isHistory. It reuses
 * currentOrderDetails as the place where loadOrderDetailByOrderID leaves each order's dish rows,
 * and passes one connection to every query and detail load before closing it at the end. The two
 * click handlers clear filter, point a PrintDocument at the configured report printer, attach a
 * print-page handler and pass the document to Print_Preview.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Drawing.Printing;
namespace NorraRo
{
    public partial class frmIncomeReport : NorraRo.frmReport
    {
        /// <summary>
        /// Adds report lines to ListBox1 instead of drawing them. TVoid and TVuid are running sums
        /// per waiter block, subtot is per order, total and TFAmt are section grand totals, and
        /// TBal sums the void invoice amounts.
        /// </summary>
        protected void SimpleVoidedReportDoc_PrintPage()
        {
            System.Data.DataView dv = mydatatable.DefaultView;
            // RowFilter is set on the table's single DefaultView, so the filter stays in place for
            // any later reader of mydatatable's default view.
            dv.RowFilter = filter;
            System.Data.IDbConnection SqlConnection1 = CommonBase.GlobalLib.InitDB(CommonBase.CNN.GetConnectionString());
            double TUnpaid = 0, subtotal, subtot = 0, total = 0;
            int waiterid = 0, orderkitchenid;
            int Ordertype, wid = 0;
            int todaystbid;
            string tables = "";
            String WaiterName;
            DateTime mydate;

            // -1 means "no current waiter" in the grouping below. Order waiter ids that are not
            // found in emdatatable are also turned into -1.
            wid = -1;
            double TVoid = 0, TVuid = 0, TTip = 0, TAmount = 0;
            double TFAmt = 0;
            double TDisc = 0;
            double TPreAmt = 0;

            
            string descs = "";
            ListBox1.Items.Add("Voided Dishes Report:");
            ListBox1.Items.Add("PAID ORDERS:");

            // An empty view only adds this message; the loop does nothing, and the closing
            // separators and a zero TOTAL Void Dishes line still print.
            if (dv.Count == 0)
            {
                ListBox1.Items.Add("  No paid order.");
 
            }
            // Sorting by OrderID makes rows of the same order adjacent, which the wi check relies
            // on. Waiters are not sorted, so a waiter's block can open and close more than once
            // when orders alternate between waiters.
            dv.Sort = "OrderID";
            int wi = -1;
            for (int c = 0; c <= (dv.Count) - 1; c++)
            {
                DataRow myrow = dv[c].Row;
                int orderID = Convert.ToInt32(myrow["OrderID"]);
                // wi holds the last OrderID handled, so each order is loaded and printed once even
                // when the view holds several rows for it.
                if (orderID != wi)
                {
                    wi = orderID;
                    // Clearing the field first keeps a previous order's dish rows from showing up
                    // under this order. If the load leaves it null, the DefaultView access on the
                    // next line throws.
                    currentOrderDetails = null;
                    loadOrderDetailByOrderID(SqlConnection1, orderID);
                    System.Data.DataView dvwaiter = currentOrderDetails.DefaultView;
                    // Keeps only detail rows whose deleted value is not '0'; these are the dishes
                    // listed and totalled as voided. An order with none is skipped entirely: no
                    // header, and no change to the waiter grouping.
                    dvwaiter.RowFilter = "deleted <>'0'";

                    if (dvwaiter.Count > 0)
                    {
                        Ordertype = Convert.ToInt32(myrow["OrderType"]);
                        todaystbid = Convert.ToInt32(myrow["TodaysID"]);
                        tables = Convert.ToString(myrow["Tables"]);
                        Convert.ToDouble(myrow["Tax"]);
                        Convert.ToDouble(myrow["dcharge"]);
                        Convert.ToDouble(myrow["discount"]);
                        Convert.ToDouble(myrow["Subtotal"]);
                        mydate = Convert.ToDateTime(myrow["TimStamp"]);
                        waiterid = Convert.ToInt32(myrow["WaiterID"]);
                        // A waiter not in emdatatable (0 for none, or no longer there) counts as no waiter.
                        if (waiterid != -1 && CommonBase.CNN.emdatatable.Rows.Find(waiterid) == null) waiterid = -1;
                        // Grouping compares the previous waiter wid with this order's waiterid. A
                        // change between two known waiters closes the old block with its TVoid
                        // line and opens a new one. A move to no waiter only closes the block, and
                        // a start from no waiter only opens one. Orders by A, A, B, none: A opens,
                        // the second A adds nothing, B prints "A VOIDED" and opens B, and none
                        // prints "B VOIDED".
                        if (wid != -1 && waiterid != -1 && wid != waiterid)
                        {
                            DataRow waiterrow = CommonBase.CNN.emdatatable.Rows.Find(wid);
                            String memberName = waiterrow["lname"].ToString() + " " + waiterrow["fname"].ToString();
                            ListBox1.Items.Add(memberName + " VOIDED: " + CommonBase.CNN.rdm(TVoid));
                            ListBox1.Items.Add("");
                            ListBox1.Items.Add("--------------");

                            waiterrow = CommonBase.CNN.emdatatable.Rows.Find(waiterid);
                            memberName = waiterrow["lname"].ToString() + " " + waiterrow["fname"].ToString();
                            WaiterName = "Waiter: " + memberName;  
                            ListBox1.Items.Add(WaiterName);
                            TVoid = 0;
                            wid = waiterid;
                        }
                        else if (wid != -1 && waiterid == -1)
                        {
                            DataRow waiterrow = CommonBase.CNN.emdatatable.Rows.Find(wid);
                            String memberName = waiterrow["lname"].ToString() + " " + waiterrow["fname"].ToString();
                            ListBox1.Items.Add(memberName + " VOIDED: " + CommonBase.CNN.rdm(TVoid));
                            ListBox1.Items.Add("");
                            ListBox1.Items.Add("--------------");
                            TVoid = 0;
                            wid = waiterid;
                        }
                        else if (wid == -1 && waiterid != -1)
                        {
                            // TVoid is not reset in this branch, so voided amounts of earlier
                            // orders that had no waiter are carried into this waiter's closing
                            // total.
                            ListBox1.Items.Add("----------------");
                            DataRow waiterrow = CommonBase.CNN.emdatatable.Rows.Find(waiterid);
                            String memberName = waiterrow["lname"].ToString() + " " + waiterrow["fname"].ToString();
                            WaiterName = "Waiter: " + memberName;
                            ListBox1.Items.Add(WaiterName);
                            wid = waiterid;

                        }
                        
                        // Ordertypes turns the numeric order type into the text shown after the
                        // day's order number from TodaysID. Only type 1 also prints its table
                        // list.
                        WaiterName = "Order #:" + todaystbid + " " + CommonBase.CNN.Ordertypes(Ordertype);
                        ListBox1.Items.Add(WaiterName);
                        
                     
                        ListBox1.Items.Add("Date: " + mydate.ToLongDateString());
                        if (Ordertype == 1)
                            ListBox1.Items.Add("Table: " + tables);
                        subtot = 0;





                        // subtot restarts at zero for each order, so the Voided Total line below
                        // covers only this order's voided dishes.
                        subtot =subtotal = 0;
                        ListBox1.Items.Add("Voided Dishes:");
                        for (int i = 0; i <= (dvwaiter.Count) - 1; i++)
                        {
                            DataRow myorderdetail = dvwaiter[i].Row;
                            {
                                String aline;
                                descs = String.Empty;
                                string did = myorderdetail["DishID"].ToString();
                                int index = Convert.ToInt32(myorderdetail["indexs"]);
                                double quantity = Convert.ToDouble(myorderdetail["quantity"]);

                                double price = Convert.ToDouble(myorderdetail["dishprice"]);

                                bool isfdisrp = CommonBase.CNN.GetBoolean(myorderdetail["freedish"]);
                                double fee = Convert.ToDouble(myorderdetail["fee"]);

                                double dtax = 0;


                                // The three totals add the printed line amount: price plus fee
                                // times quantity, or nothing for a free dish.
                                double vamt = isfdisrp ? 0 : (price + fee) * quantity;
                                subtot += vamt;
                                TVoid += vamt;
                                
                                descs = CommonBase.CNN.get_DishDesc(did);
                                total += vamt;
                                String aline1, aline2;
                                aline1 = "";
                                aline2 = "";
                                // get_DishName fills both name strings through ref; only aline2 is
                                // printed on the dish line.
                                CommonBase.CNN.get_DishName(did, ref aline1, ref aline2);
                            
		                        double dprice;
                                // dprice is the same price plus fee times quantity as vamt, but
                                // without the free-dish zeroing. It is printed only for dishes
                                // that are not free: price 4.50, fee 0.50 and quantity 2 give
                                // 10.00.
                                dprice =(price +fee)* quantity;

                                string qytstr;
                                if (quantity == 1)
                                {
                                    qytstr = CommonBase.CNN.rdstr("", 2);
                                    if (CommonBase.CNN.IsScaleItem(descs))
                                    {

                                        qytstr = "";
                                        qytstr = CommonBase.CNN.rdstr(quantity.ToString(), 2);
                                    }
                                }
                                else qytstr = CommonBase.CNN.rdstr(quantity.ToString(), 4);

                                qytstr += descs;
                                string subttlstr;
								// A free dish prints FREE in place of its amount and adds nothing
								// to the totals above.
								if (isfdisrp == true) {
									subttlstr = "FREE";
								}
								else {
								    subttlstr = CommonBase.CNN.rdm(dprice);
								}
                                // Each voided dish prints as its aline2 name, six spaces, and then
                                // either its amount or FREE.
                                ListBox1.Items.Add(aline2 + "      " + subttlstr);
                                
                            }
                        }


                        // Per-order line: the sum of vamt over this order's voided dishes, so free
                        // dishes add nothing to it.
                        ListBox1.Items.Add("Voided Total: " + CommonBase.CNN.rdm(subtot));
                        ListBox1.Items.Add("");
                         
                    }
                }
            }
            // After the loop, the last open waiter block still needs its closing line. If the last
            // printed order had no waiter, wid is -1 and that block was already closed.
            if (wid != -1)
            {
                DataRow waiterrow = CommonBase.CNN.emdatatable.Rows.Find(wid);
                String memberName = waiterrow["lname"].ToString() + " " + waiterrow["fname"].ToString();
                ListBox1.Items.Add(memberName + " VOIDED: " + CommonBase.CNN.rdm(TVoid));
                ListBox1.Items.Add("");
                TVoid = 0;
            }
            ListBox1.Items.Add("-------------");
            // total is never reset inside the method, so it equals the sum of every paid order's
            // Voided Total printed above.
            ListBox1.Items.Add("TOTAL Void Dishes: " + CommonBase.CNN.rdm(total));
            ListBox1.Items.Add("");
            ListBox1.Items.Add("-------------");

            System.Data.DataTable myorder = new DataTable();
            System.Data.DataTable myorderhistory = new DataTable();
            // Selects invoices with voidflag 1 and a positive amount, paid at or after st and
            // before et, joined to their orders for type and day number. st and et are
            // concatenated into the SQL text unchanged, so they must already be in a form the
            // database accepts in a comparison.
            string strvoidinvoice = "select orders.orderid,orders.OrderType,orders.todaysid,invoice.amount,invoice.tip "
+ " from invoice , orders where invoice.OrderID= orders.OrderID and invoice.paytime>=" + st + " and  invoice.paytime< " + et + "  and invoice.voidflag=1 and invoice.amount >0  order by orders.OrderType,orders.orderID";



          // With history posting or history reporting enabled and isHistory set, the first query
          // reads the history tables instead. The current tables are then queried again below and
          // merged in, so this section covers both. Otherwise only the current tables are read.
          if (CommonBase.CNN.AutoPostHistory || CommonBase.CNN.ReportIncludeHistory)
          {
              if (isHistory)
              {
            strvoidinvoice = "(select ordershistory.orderid,ordershistory.OrderType,ordershistory.todaysid,invoicehistory.amount,invoicehistory.tip  "
+ " from invoicehistory , ordershistory where invoicehistory.OrderID= ordershistory.OrderID and invoicehistory.paytime>=" + st + " and  invoicehistory.paytime< " + et + "  and invoicehistory.voidflag= 1 and invoicehistory.amount >0) ";
              }
          }
            // The filled result replaces the empty table created above.
            myorder = CommonBase.GlobalLib.TableFill(SqlConnection1, strvoidinvoice, null);
            if (CommonBase.CNN.AutoPostHistory || CommonBase.CNN.ReportIncludeHistory)
            {
                if (isHistory)
            {
                strvoidinvoice = "(select orders.orderid,orders.OrderType,orders.todaysid,invoice.amount,invoice.tip  "
                + " from invoice , orders where invoice.OrderID= orders.OrderID and invoice.paytime>=" + st + " and  invoice.paytime< " + et + "  and voidflag= 1 and invoice.amount >0 )";
                myorderhistory = CommonBase.GlobalLib.TableFill(SqlConnection1, strvoidinvoice, null);
                // Merge folds the current-table rows into myorder, so the loop below prints
                // history and current void invoices together.
                myorder.Merge(myorderhistory);
            }
            }
            double TBal =0;
            for (int i = 0; i < myorder.Rows.Count; i++)
            {

                todaystbid = Convert.ToInt32(myorder.Rows[i]["TodaysID"]);
                Ordertype = Convert.ToInt32(myorder.Rows[i]["ordertype"]);
                // The void amount counts the invoice amount plus its tip: amount 30 and tip 5
                // print 35, and TBal grows by 35.
                double amt = Convert.ToDouble(myorder.Rows[i]["amount"])+ Convert.ToDouble(myorder.Rows[i]["tip"]);
                String aK;
                aK = "Order #:" + todaystbid + " " + CommonBase.CNN.Ordertypes(Ordertype) +
                    "  Void Amount:" + CommonBase.CNN.rdm(amt);

                // Each void invoice gets one line with its day number, order type text and void
                // amount; no dish detail is loaded here.
                ListBox1.Items.Add(aK);

                TBal = TBal + amt;

            }
            ListBox1.Items.Add("TOTAL PAID VOIDED: " + CommonBase.CNN.rdm(TBal));
            ListBox1.Items.Add(""); 
            // The unpaid section prints only when PrtUnPaid is set. TVuid and TFAmt start this
            // section at zero because nothing above changes them.
            if (CommonBase.CNN.PrtUnPaid)
            {
                
                TUnpaid = 0;
            
                ListBox1.Items.Add("------------");
                ListBox1.Items.Add(" ");
                ListBox1.Items.Add("  ************************ ");
                ListBox1.Items.Add(" ");
                ListBox1.Items.Add("UNPAID ORDERS:");
                System.Data.DataView dvunchk = unchecktable.DefaultView;
                // The same filter string used for paid orders narrows unchecktable's default view.
                dvunchk.RowFilter = filter;
                if (dvunchk.Count == 0)
                {
                    ListBox1.Items.Add("  No unpaid order.");
                    
                }
                // Sorting by WaiterID puts each waiter's orders together. Nothing here skips
                // repeated OrderIDs, so every row in the view is loaded and printed as its own
                // order.
                dvunchk.Sort = "WaiterID";
                wid = -1;
                for (int c = 0; c <= (dvunchk.Count) - 1; c++)
                {
                    DataRow myrow = dvunchk[c].Row;
                    int orderid = Convert.ToInt32(myrow["OrderID"]);
                    {
                        currentOrderDetails = null;
                        loadOrderDetailByOrderID(SqlConnection1, orderid);
                        System.Data.DataView dvwaiter = currentOrderDetails.DefaultView;
                        dvwaiter.RowFilter = "deleted <>'0'";

                        // An unpaid order with no voided dish rows prints nothing and leaves the
                        // current waiter block open.
                        if (dvwaiter.Count > 0)
                        {
                        Ordertype = Convert.ToInt32(myrow["OrderType"]);
                        todaystbid = Convert.ToInt32(myrow["TodaysID"]);
                        tables = Convert.ToString(myrow["Tables"]);
                        Convert.ToDouble(myrow["Tax"]);
                        Convert.ToDouble(myrow["dcharge"]);
                        Convert.ToDouble(myrow["discount"]);
                        Convert.ToDouble(myrow["Subtotal"]);
                        mydate = Convert.ToDateTime(myrow["TimStamp"]);
                        waiterid = Convert.ToInt32(myrow["WaiterID"]);
                        if (waiterid != -1 && CommonBase.CNN.emdatatable.Rows.Find(waiterid) == null) waiterid = -1;
                        // This is the order's open balance, not its voided amount: subtotal 20,
                        // tax 2, paid 5 and discount 1 give 16. TUnpaid sums these
                        // balances.
                        subtotal = Convert.ToDouble(myrow["subtotal"]) + Convert.ToDouble(myrow["Tax"])
                            - Convert.ToDouble(myrow["paidamount"]) - Convert.ToDouble(myrow["discount"]);
                            TUnpaid = TUnpaid + subtotal;
                        // Same grouping rules as the paid section, but the per-waiter total
                        // printed is TVuid, the sum of voided price plus fee times quantity.
                        if (wid != -1 && waiterid != -1 && wid != waiterid)
                        {
                            DataRow waiterrow = CommonBase.CNN.emdatatable.Rows.Find(wid);
                            String memberName = waiterrow["lname"].ToString() + " " + waiterrow["fname"].ToString();
                            ListBox1.Items.Add(memberName + " VOIDED: " + CommonBase.CNN.rdm(TVuid));
                            ListBox1.Items.Add("");
                            ListBox1.Items.Add("--------------");

                            waiterrow = CommonBase.CNN.emdatatable.Rows.Find(waiterid);
                            memberName = waiterrow["lname"].ToString() + " " + waiterrow["fname"].ToString();
                            WaiterName = "Waiter: " + memberName;
                            ListBox1.Items.Add(WaiterName);
                            TVuid = 0;
                            wid = waiterid;
                        }
                        else if (wid != -1 && waiterid == -1)
                        {
                            DataRow waiterrow = CommonBase.CNN.emdatatable.Rows.Find(wid);
                            String memberName = waiterrow["lname"].ToString() + " " + waiterrow["fname"].ToString();
                            ListBox1.Items.Add(memberName + " VOIDED: " + CommonBase.CNN.rdm(TVuid));
                            ListBox1.Items.Add("");
                            ListBox1.Items.Add("-------------");
                            TVuid = 0;
                            wid = waiterid;
                        }
                        else if (wid == -1 && waiterid != -1)
                        {
                            // As in the paid section, TVuid is not reset here, so amounts from
                            // earlier orders that had no waiter carry into this waiter's total.
                            ListBox1.Items.Add("-------------");
                            DataRow waiterrow = CommonBase.CNN.emdatatable.Rows.Find(waiterid);
                            String memberName = waiterrow["lname"].ToString() + " " + waiterrow["fname"].ToString();
                            WaiterName = "Waiter: " + memberName;
                            ListBox1.Items.Add(WaiterName);
                            wid = waiterid;

                        }
                        
                        WaiterName = "Order #:" + todaystbid + " " + CommonBase.CNN.Ordertypes(Ordertype);
                        ListBox1.Items.Add(WaiterName);
                        ListBox1.Items.Add("Date: " + mydate.ToLongDateString());
                        if (Ordertype == 1)
                            ListBox1.Items.Add("Table: " + tables);

                        // subtot restarts for each unpaid order, so its Voided Total covers that
                        // order alone.
                        subtot = 0; 
                        



                        ListBox1.Items.Add("Voided Dishes:");
                        for (int i = 0; i <= (dvwaiter.Count) - 1; i++)
                        {
                            DataRow myorderdetail = dvwaiter[i].Row;
                            {
                                string aline;
                                aline = String.Empty;
                                string did = myorderdetail["DishID"].ToString();
                                int index = Convert.ToInt32(myorderdetail["indexs"]);
                                double quantity = Convert.ToDouble(myorderdetail["quantity"]);

                                double price = Convert.ToDouble(myorderdetail["dishprice"]);

                                bool isfdisrp = CommonBase.CNN.GetBoolean(myorderdetail["freedish"]);
                                double fee = Convert.ToDouble(myorderdetail["fee"]);

                                double dtax = 0;

                                double vamt = isfdisrp ? 0 : (price + fee) * quantity;
                                subtot += vamt;
                                TVuid += vamt;
                                
                                descs = CommonBase.CNN.get_DishDesc(did);
                                // TFAmt collects the voided dish amounts of unpaid orders and is
                                // printed as TOTAL UNPAID VOIDED.
                                TFAmt = TFAmt + vamt;
                                String aline1, aline2;
                                aline1 = "";
                                aline2 = "";
                                // As above, only aline2 from get_DishName appears on the printed
                                // dish line.
                                CommonBase.CNN.get_DishName(did, ref aline1, ref aline2);
                                double dprice;
                                dprice = (price + fee) * quantity;
                                string qytstr;
                                if (quantity == 1)
                                {
                                    qytstr = CommonBase.CNN.rdstr("", 2);
                                    if (CommonBase.CNN.IsScaleItem(descs))
                                    {

                                        qytstr = "";
                                        qytstr = CommonBase.CNN.rdstr(quantity.ToString(), 2);
                                    }
                                }
                                else qytstr = CommonBase.CNN.rdstr(quantity.ToString(), 4);

                                qytstr += descs;
                                string subttlstr;
								if (isfdisrp == true) {
									subttlstr = "FREE";
								}
								else {
								    subttlstr = CommonBase.CNN.rdm(dprice);
								}
                                ListBox1.Items.Add(aline2 + "      " + subttlstr);

                            }

                        }
                        // Per-order voided total for this unpaid order; free dishes add nothing.
                        ListBox1.Items.Add("Voided Total: " + CommonBase.CNN.rdm(subtot));
                        ListBox1.Items.Add("");
                        
                       
                    }
                  }
                }
 
                // Closes the last unpaid waiter block. It is skipped when the last printed order
                // had no waiter, because that block was closed inside the loop.
                if (wid != -1)
                {
                    DataRow waiterrow = CommonBase.CNN.emdatatable.Rows.Find(wid);
                    String memberName = waiterrow["lname"].ToString() + " " + waiterrow["fname"].ToString();
                    ListBox1.Items.Add(memberName + " VOIDED: " + CommonBase.CNN.rdm(TVuid));
                    ListBox1.Items.Add("");
                    TVuid = 0;
                }
                ListBox1.Items.Add("--------------");
                // TFAmt is the sum of every unpaid order's Voided Total above.
                ListBox1.Items.Add("TOTAL UNPAID VOIDED: " + CommonBase.CNN.rdm(TFAmt));
                ListBox1.Items.Add("");
 
            }
                
            // The connection is closed only here, after the last detail load and invoice query
            // that use it.
            SqlConnection1.Close();
        }



        private void btnPrtVoided_Click(object sender, EventArgs e)
        {
                // An empty filter leaves mydatatable and unchecktable unfiltered for any code that
                // reads filter while printing; filter is cleared again after the preview call
                // returns.
                filter = string.Empty;
          
            PrintDocument pd = new PrintDocument();
            // The printer name comes from the pname column of the printertb row at index
            // reportprinter; an index outside printertb's rows throws before any printing.
            pd.PrinterSettings.PrinterName = CommonBase.CNN.printertb.Rows[CommonBase.CNN.reportprinter]["pname"].ToString();
            pd.PrinterSettings.Collate = false;
            
            // PrintSimpleVoidedReportDoc_PrintPage runs for each page the document prints, and
            // Print_Preview receives the fully configured document.
            pd.PrintPage += new PrintPageEventHandler(PrintSimpleVoidedReportDoc_PrintPage);
            CommonBase.CNN.Print_Preview(pd);
            filter = string.Empty;
        }


        /// <summary>
        /// Same printer setup and filter clearing as btnPrtVoided_Click, but the pages come from
        /// PrintSimpleVoidedinvoice_PrintPage.
        /// </summary>
        private void Button7_Click(object sender, EventArgs e)
        {
                 filter = string.Empty;
 
            PrintDocument pd = new PrintDocument();
            pd.PrinterSettings.PrinterName = CommonBase.CNN.printertb.Rows[CommonBase.CNN.reportprinter]["pname"].ToString();
            pd.PrinterSettings.Collate = false;
              
            pd.PrintPage += new PrintPageEventHandler(PrintSimpleVoidedinvoice_PrintPage);
            CommonBase.CNN.Print_Preview(pd);
                 filter = string.Empty;
 
        }



    }
}

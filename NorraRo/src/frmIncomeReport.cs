/*
 * Builds a plain-text sales report in ListBox1 for the period from st (inclusive) to et
 * (exclusive); both values are pasted straight into every SQL string. GetReport3 writes the header
 * and per-order-type totals, and when ReceiptStyle is "3" it adds a payment section filled by the
 * helper methods above it. Each helper opens its own connection with GlobalLib.InitDB and runs a
 * query on the live tables. When AutoPostHistory or ReportIncludeHistory is set and isHistory is
 * true, it also runs the matching query on the history tables. It then adds the two results,
 * closes the connection and usually returns a "0.00" string. Helpers do not depend on each other,
 * so GetReport3 can call them in any order.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using CommonBase;

namespace NorraRo
{
    public partial class frmIncomeReport : frmReport
    {
        /// <summary>
        /// Totals card payments for the period. With card processing on, it adds PreAuth and Sale
        /// transaction amounts: AmountAuthorize from credittransinfomps under MPS, or Amount from
        /// credittransinfo otherwise. With card processing off, it adds amount+Tip of invoices with
        /// paymenttype 1 to 4.
        /// </summary>
        private string getCreditUnPostAndTip()
        {
            IDbConnection vCnnExin = GlobalLib.InitDB(CNN.GetConnectionString());
            string vttamount = "0";
            double opotTotal = 0, opotTotal2;
            string comm;
            if (CNN.creditcardpayment)
            {
                if (CNN.IsMPS)
                {
                    comm = " select sum(credittransinfomps.AmountAuthorize) as pamount  , sum(invoice.tip) as tipamount   from invoice, credittransinfomps "
                        + " where invoice.paytime>=" + st + " and  invoice.paytime< " + et
                    + "  and    credittransinfomps.invoiceid=invoice.invoiceid and (credittransinfomps.trancode = 'PreAuth' or credittransinfomps.trancode = 'Sale' ) ";
                }
                else
                {
                    comm = " select   sum(credittransinfo.Amount ) as pamount from invoice, credittransinfo "
                        + " where invoice.paytime>=" + st + " and  invoice.paytime< " + et
                    + "   and credittransinfo.invoiceid=invoice.invoiceid  and (credittransinfo.trancode = 'PreAuth' or credittransinfo.trancode = 'Sale' )  ";
                }
                opotTotal = 0;
                // readfill writes the query result into opotTotal through the ref parameter;
                // opotTotal is reset to 0 just before so a stale value cannot carry over.
                GlobalLib.readfill(vCnnExin, ref opotTotal, comm);

                opotTotal2 = 0;
                if (CNN.AutoPostHistory || CNN.ReportIncludeHistory)
                {
                    if (isHistory)
                    {
                        // The history query always reads credittransinfompshistory, whatever IsMPS
                        // is, and adds AmountAuthorize for PreAuth and Sale rows.
                        comm = " select  sum(credittransinfompshistory.AmountAuthorize) as pamount   from invoicehistory, credittransinfompshistory "
                              + " where invoicehistory.paytime>=" + st + " and  invoicehistory.paytime< " + et
                              + "  and    credittransinfompshistory.invoiceid=invoicehistory.invoiceid and (credittransinfompshistory.trancode = 'PreAuth' or credittransinfompshistory.trancode = 'Sale' ) ";
                        GlobalLib.readfill(vCnnExin, ref opotTotal2, comm);
                    }
                }

                // Math.Round uses banker's rounding by default, so 0.001 is added first to push
                // half-cent sums upward. For example, 2.125 becomes 2.126 and rounds to 2.13
                // instead of 2.12.
                vttamount = GlobalFunctions.StringFormat((Math.Round(opotTotal + opotTotal2 + 0.001, 2)), "0.00");
            }
            else
            {
                // Payment types 1 to 4 are the ones the report treats as card payments; type 5 is
                // read separately by the cash helpers below.
                comm = " select sum(amount+Tip) as ttamount   from invoice "
                    + "  where  .paytime>=" + st + " and   .paytime< " + et
                    + "  and  ( paymenttype = 1 or paymenttype = 2 or paymenttype = 3 or paymenttype = 4)   ";

                GlobalLib.readfill(vCnnExin, ref opotTotal, comm);

                opotTotal2 = 0;

                if (CNN.AutoPostHistory || CNN.ReportIncludeHistory)
                {
                    if (isHistory)
                    {
                        comm = " select sum(amount+Tip) as ttamount    from invoicehistory "
                            + "  where  paytime>=" + st + " and   paytime< " + et
                            + "  and  ( paymenttype = 1 or paymenttype = 2 or paymenttype = 3 or paymenttype = 4)   ";

                        GlobalLib.readfill(vCnnExin, ref opotTotal2, comm);
                    }
                }

                vttamount = GlobalFunctions.StringFormat((Math.Round(opotTotal + opotTotal2 + 0.001, 2)), "0.00");

            }
            // The connection is closed only on the normal path; an exception thrown by readfill
            // would leave it open.
            vCnnExin.Close();
            return vttamount;
          
        }

        /// <summary>
        /// Returns true when card processing is off or its live transaction table has no rows for
        /// vInvoiceID; with MPS and history enabled, true also when the history transaction table
        /// has rows for it; every other case returns false.
        /// </summary>
        private bool getPostPayByInvoiceID(int vInvoiceID)
        {

            // Returns true when card processing is off or the live table has no transaction rows
            // for the invoice. With MPS, history enabled and isHistory set, history rows can also
            // make it true; in every other case it returns false. ret starts false, so each path
            // that matters sets it explicitly.
            IDbConnection vCnnExin = GlobalLib.InitDB(CNN.GetConnectionString());
            string comm = "";
            DataTable vtmp1 = new DataTable();
            bool ret = false;
            if (CNN.creditcardpayment)
            {
                if (CNN.IsMPS)
                {
                    comm = "select * from credittransinfomps where invoiceid=" + vInvoiceID;

                }
                else
                {
                    comm = "select * from credittransinfo where invoiceid=" + vInvoiceID;
                }
                vtmp1 = GlobalLib.TableFill(vCnnExin, comm);
                if (vtmp1.Rows.Count == 0)
                {
                    ret = true;
                }
                else
                {


                    if (CNN.IsMPS)
                    {
                        if (CNN.AutoPostHistory || CNN.ReportIncludeHistory)
                        {
                            if (isHistory)
                            {
                                comm = "select * from credittransinfompshistory where invoiceid=" + vInvoiceID;

                                // vtmp1 is replaced by the history result, and ret becomes true
                                // only when that table has rows. With no history rows, ret stays
                                // false.
                                vtmp1 = GlobalLib.TableFill(vCnnExin, comm);
                                if (vtmp1.Rows.Count > 0)
                                {
                                    ret = true;
                                }



                            }
                        }
                        else
                        {
                            ret = false;
                        }
                    }
                    else
                    {
                        ret = false;
                    }
                }
            }
            else
            {
                ret = true;
            }
            vCnnExin.Close();
            return ret;

        }

        /// <summary>
        /// Returns the card tip total. Under MPS it adds AmountGratuity of PreAuthCapture
        /// transactions, which are tips already captured. Without MPS, or with card processing off,
        /// it adds the Tip column of invoices with paymenttype 1 to 4.
        /// </summary>
        private string getCreditPostTip()
        {

            IDbConnection vCnnExin = GlobalLib.InitDB(CNN.GetConnectionString());
            string comm;
            string vttamount = "0";
            double opotTotal = 0, opotTotal2 = 0;
            // Both flags must be set for the gratuity query; otherwise it falls back to the
            // invoice Tip column.
            if (CNN.creditcardpayment && CNN.IsMPS)
            {
                comm = " select   sum(credittransinfomps.AmountGratuity) as ptip   from invoice, credittransinfomps "
                     + " where invoice.paytime>=" + st + " and  invoice.paytime< " + et
                     + "  and    credittransinfomps.invoiceid=invoice.invoiceid and credittransinfomps.trancode = 'PreAuthCapture'  ";

                GlobalLib.readfill(vCnnExin, ref opotTotal, comm);




                opotTotal2 = 0;
                if (CNN.AutoPostHistory || CNN.ReportIncludeHistory)
                {
                    if (isHistory)
                    {
                        comm = " select   sum(credittransinfompshistory.AmountGratuity) as ptip   from invoicehistory, credittransinfompshistory "
                              + " where invoicehistory.paytime>=" + st + " and  invoicehistory.paytime< " + et
                              + "  and    credittransinfompshistory.invoiceid=invoicehistory.invoiceid and credittransinfompshistory.trancode = 'PreAuthCapture'  ";
                        GlobalLib.readfill(vCnnExin, ref opotTotal2, comm);
                    }
                }




                vttamount = GlobalFunctions.StringFormat((Math.Round(opotTotal + opotTotal2 + 0.001, 2)), "0.00");
            }
            else
            {
                comm = " select sum(Tip) as ttip    from invoice "
                    + "  where  paytime>=" + st + " and   paytime< " + et
                    + "  and  ( paymenttype = 1 or paymenttype = 2 or paymenttype = 3 or paymenttype = 4)   ";

                GlobalLib.readfill(vCnnExin, ref opotTotal, comm);
                opotTotal2 = 0;
                if (CNN.AutoPostHistory || CNN.ReportIncludeHistory)
                {
                    if (isHistory)
                    {
                        comm = " select sum( Tip) as ttip    from invoicehistory "
                            + "  where  paytime>=" + st + " and   paytime< " + et
                            + "  and  ( paymenttype = 1 or paymenttype = 2 or paymenttype = 3 or paymenttype = 4)   ";

                        GlobalLib.readfill(vCnnExin, ref opotTotal2, comm);
                    }
                }
                vttamount = GlobalFunctions.StringFormat((Math.Round(opotTotal + opotTotal2 + 0.001, 2)), "0.00");
            }
            vCnnExin.Close();
            return vttamount;

        }
        /// <summary>
        /// MPS-only counterpart of getCreditPostTip. It adds AmountGratuity of PreAuth transactions
        /// that have not reached PreAuthCapture. When card processing is off or MPS is not used, it
        /// returns the unformatted string "0".
        /// </summary>
        private string getCreditUnPostTip()
        {

            IDbConnection vCnnExin = GlobalLib.InitDB(CNN.GetConnectionString());
            string comm;
            string vttamount = "0";
            if (CNN.creditcardpayment)
            {
                if (CNN.IsMPS)
                {


                    comm = " select   sum(credittransinfomps.AmountGratuity) as ptip   from invoice, credittransinfomps "
                        + " where invoice.paytime>=" + st + " and  invoice.paytime< " + et
                    + "  and    credittransinfomps.invoiceid=invoice.invoiceid and credittransinfomps.trancode = 'PreAuth'  ";


                    // opotTotal and opotTotal2 are declared inside the MPS branch because only
                    // that branch computes a total.
                    double opotTotal = 0;

                    GlobalLib.readfill(vCnnExin, ref opotTotal, comm);


                    double opotTotal2 = 0;
                    if (CNN.AutoPostHistory || CNN.ReportIncludeHistory)
                    {
                        if (isHistory)
                        {
                            comm = " select   sum(credittransinfompshistory.AmountGratuity) as ptip   from invoicehistory, credittransinfompshistory "
                                + " where invoicehistory.paytime>=" + st + " and  invoicehistory.paytime< " + et
                            + "  and    credittransinfompshistory.invoiceid=invoicehistory.invoiceid and credittransinfompshistory.trancode = 'PreAuth'  ";
                            GlobalLib.readfill(vCnnExin, ref opotTotal2, comm);
                        }
                    }


                    vttamount = GlobalFunctions.StringFormat((Math.Round(opotTotal + opotTotal2 + 0.001, 2)), "0.00");
                }
            }
            vCnnExin.Close();
            return vttamount;
        }
        /// <summary>
        /// Adds the delivery charge of type 0 orders that have at least one invoice with
        /// paymenttype 1 to 4. The filter uses the order TimStamp, not the invoice paytime.
        /// </summary>
        private  string getCreditPostdCharge()
        {
            IDbConnection vCnnExin = GlobalLib.InitDB(CNN.GetConnectionString());
            double opotTotal3= 0;
            double opotTotal0 = 0;
            // The grouping by orders.orderid returns one row per order, so an order paid with two
            // matching invoices adds its dcharge once, not twice.
            string comm = "select  orders.dcharge  from orders,invoice "
                       + " where   orders.TimStamp>=" + st + " and  orders.TimStamp< " + et
                       + " and invoice.orderid =orders.orderid and orders.ordertype =0 and  ( invoice.paymenttype = 1 or invoice.paymenttype = 2 or invoice.paymenttype = 3 or invoice.paymenttype = 4) group by orders.orderid ";
            // This query runs through GlobalLib.getDataTable, not through vCnnExin.
            DataTable vtmp1 = GlobalLib.getDataTable(comm);
            for (int i = 0; i < vtmp1.Rows.Count; i++)
            {

                opotTotal3 = opotTotal3 + Convert.ToDouble(vtmp1.Rows[i]["dcharge"]);
            }
            if (CNN.AutoPostHistory || CNN.ReportIncludeHistory)
            {
                if (isHistory)
                {
                    // In this history query each group takes one dcharge value per order, so an
                    // order with two matching invoices adds its charge once, like the live query
                    // above.
                    comm = "select max(ordershistory.dcharge) as sumdch from ordershistory,invoicehistory "
                        + " where   ordershistory.TimStamp>=" + st + " and  ordershistory.TimStamp< " + et
                       + " and invoicehistory.orderid =ordershistory.orderid and ordershistory.ordertype =0 and  ( invoicehistory.paymenttype = 1 or invoicehistory.paymenttype = 2 or invoicehistory.paymenttype = 3 or invoicehistory.paymenttype = 4) group by ordershistory.orderid ";

                    DataTable vtmp = GlobalLib.getDataTable(comm);
                    for (int i = 0; i < vtmp.Rows.Count; i++)
                    {
                        opotTotal0 = opotTotal0 + Convert.ToDouble(vtmp.Rows[i]["sumdch"]);
                    }
                }
            }


            string vttamount = GlobalFunctions.StringFormat((Math.Round(opotTotal3 + opotTotal0 + 0.001, 2)), "0.00");
            vCnnExin.Close();
            return vttamount;
        }
        /// <summary>
        /// Same order-level delivery charge sum as getCreditPostdCharge, but it accepts any invoice
        /// paymenttype other than 0. It returns an unrounded double, which GetReport3 rounds and
        /// formats.
        /// </summary>
        private double getOrderdCharge()
        {
            IDbConnection vCnnExin = GlobalLib.InitDB(CNN.GetConnectionString());
            double opotTotal2 = 0, opotTotal3 = 0;
            string comm = "select  orders.dcharge  from orders,invoice "
                       + " where   orders.TimStamp>=" + st + " and  orders.TimStamp< " + et
                       + " and invoice.orderid =orders.orderid and orders.ordertype =0 and    invoice.paymenttype <>0  group by orders.orderid ";
            DataTable vtmp1 = GlobalLib.getDataTable(comm);
            for (int i = 0; i < vtmp1.Rows.Count; i++)
            {

                opotTotal3 = opotTotal3 + Convert.ToDouble(vtmp1.Rows[i]["dcharge"]);
            }
            if (CNN.AutoPostHistory || CNN.ReportIncludeHistory)
            {
                if (isHistory)
                {
                    comm = "select max(ordershistory.dcharge) as sumdch from ordershistory,invoicehistory "
                        + " where   ordershistory.TimStamp>=" + st + " and  ordershistory.TimStamp< " + et
                       + " and invoicehistory.orderid =ordershistory.orderid and ordershistory.ordertype =0 and    invoicehistory.paymenttype <> 0  group by ordershistory.orderid ";

                    DataTable vtmp = GlobalLib.getDataTable(comm);
                    for (int i = 0; i < vtmp.Rows.Count; i++)
                    {
                        opotTotal2 = opotTotal2 + Convert.ToDouble(vtmp.Rows[i]["sumdch"]);
                    }
                }
            }
            // Example: two live orders with charges 3.00 and 2.50 plus one history order with 4.00
            // give 9.50.
            double vttamount = opotTotal3 + opotTotal2;
            vCnnExin.Close();

            return vttamount;
        }
        /// <summary>
        /// Adds amount+Tip of paymenttype 5 invoices, which GetReport3 labels as cash. Invoices are
        /// matched to orders whose TimStamp falls in the period. Each matching invoice counts, so
        /// an order split over two cash invoices adds both.
        /// </summary>
        private string getOrderdPaidCash()
        {
            IDbConnection vCnnExin = GlobalLib.InitDB(CNN.GetConnectionString());
            double opotTotal = 0, opotTotal2 = 0;
            string comm = " select sum(invoice.amount+invoice.Tip) as ttamount   from orders,invoice "
                        + "  where   orders.TimStamp>=" + st + " and  orders.TimStamp< " + et
                        + " and invoice.orderid =orders.orderid  and   invoice.paymenttype = 5  ";

            GlobalLib.readfill(vCnnExin, ref opotTotal, comm);
            opotTotal2 = 0;
            if (CNN.AutoPostHistory || CNN.ReportIncludeHistory)
            {
                if (isHistory)
                {
                    comm = " select sum(invoicehistory.amount+invoicehistory.Tip) as ttamount    from ordershistory,invoicehistory"
                        + "   where   ordershistory.TimStamp>=" + st + " and  ordershistory.TimStamp< " + et
                        + " and invoicehistory.orderid =ordershistory.orderid   and   invoicehistory.paymenttype = 5 ";

                    GlobalLib.readfill(vCnnExin, ref opotTotal2, comm);
                }
            }

            string vttamount = GlobalFunctions.StringFormat((Math.Round(opotTotal + opotTotal2 + 0.001, 2)), "0.00");
            vCnnExin.Close();

            return vttamount;
        }
        /// <summary>
        /// Same join and filter as getOrderdPaidCash, but it adds only the Tip column, giving the
        /// tip part of the cash total.
        /// </summary>
        private string getOrderdPaidCashTip()
        {
            IDbConnection vCnnExin = GlobalLib.InitDB(CNN.GetConnectionString());
            double opotTotal = 0, opotTotal2 = 0;

            string comm = " select sum(invoice.Tip) as ttamount   from orders,invoice "
                       + "  where   orders.TimStamp>=" + st + " and  orders.TimStamp< " + et
                       + " and invoice.orderid =orders.orderid  and   invoice.paymenttype = 5  ";

            GlobalLib.readfill(vCnnExin, ref opotTotal, comm);
            opotTotal2 = 0;
            if (CNN.AutoPostHistory || CNN.ReportIncludeHistory)
            {
                if (isHistory)
                {
                    comm = " select sum(invoicehistory.Tip) as ttamount    from ordershistory,invoicehistory"
                        + "   where   ordershistory.TimStamp>=" + st + " and  ordershistory.TimStamp< " + et
                        + " and invoicehistory.orderid =ordershistory.orderid   and   invoicehistory.paymenttype = 5 ";

                    GlobalLib.readfill(vCnnExin, ref opotTotal2, comm);
                }
            }

            string vttamount = GlobalFunctions.StringFormat((Math.Round(opotTotal + opotTotal2 + 0.001, 2)), "0.00");
            vCnnExin.Close();

            return vttamount;
        }
        /// <summary>
        /// Adds the remaining balance of unpaid orders, which is
        /// subtotal+tax+dcharge-discount-paidamount. For example, 20 + 1.60 + 3 - 2 - 10 gives
        /// 12.60. Live orders are selected with "not paystatus" and history orders with
        /// paystatus&lt;&gt;1.
        /// </summary>
        private string getOrderdUnPaid()
        {
            IDbConnection vCnnExin = GlobalLib.InitDB(CNN.GetConnectionString());
            double opotTotal = 0, opotTotal2 = 0;
            string comm = "select sum(subtotal+tax+dcharge-discount-paidamount) as ttamount from orders where not paystatus and timstamp>="
                        + st + " and  timstamp< " + et
                         + " order by OrderType,OrderID";

            GlobalLib.readfill(vCnnExin, ref opotTotal, comm);
            opotTotal2 = 0;
            if (CNN.AutoPostHistory || CNN.ReportIncludeHistory)
            {
                if (isHistory)
                {
                    comm = " select sum(subtotal+tax+dcharge-discount-paidamount) as ttamount  from ordershistory where  ordershistory.paystatus<>1 and ordershistory.timstamp>="
                        + st + " and  ordershistory.timstamp< " + et
                        + "   ";

                    GlobalLib.readfill(vCnnExin, ref opotTotal2, comm);
                }
            }

            string vttamount = GlobalFunctions.StringFormat((Math.Round(opotTotal + opotTotal2 + 0.001, 2)), "0.00");
            vCnnExin.Close();

            return vttamount;
        }
        /// <summary>
        /// Counts unpaid orders with the same filters as getOrderdUnPaid and returns live plus
        /// history as an int, without rounding.
        /// </summary>
        private int getOrderdUnPaidItems()
        {
            IDbConnection vCnnExin = GlobalLib.InitDB(CNN.GetConnectionString());
            int opotTotal = 0, opotTotal2 = 0;
            string comm = "select count(*) as ttamount from orders where not paystatus and timstamp>="
                        + st + " and  timstamp< " + et
                         + " order by OrderType,OrderID";

            GlobalLib.readfill(vCnnExin, ref opotTotal, comm);
            opotTotal2 = 0;
            if (CNN.AutoPostHistory || CNN.ReportIncludeHistory)
            {
                if (isHistory)
                {
                    comm = " select count(*) as ttamount  from ordershistory where  ordershistory.paystatus<>1 and ordershistory.timstamp>="
                        + st + " and  ordershistory.timstamp< " + et
                        + "   ";

                    GlobalLib.readfill(vCnnExin, ref opotTotal2, comm);
                }
            }

            vCnnExin.Close();

            return opotTotal + opotTotal2;
        }

        /// <summary>
        /// Fills ListBox1 from the top. It writes the restaurant name and address lines, then one
        /// line per order type with its count, amount and share of net sales. After that come the
        /// tax, discount and total lines, and finally the payment section for ReceiptStyle "3".
        /// </summary>
        private  void GetReport3()
        {
            ListBox1.Items.Clear();
            ListBox1.Items.Add(CNN.resname);
            // Splitting on both CR and LF as separate characters, with RemoveEmptyEntries, keeps a
            // "\r\n" line break from producing blank entries.
            string[] aa = CNN.AddressAndTelInfo.Split("\r\n".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
            int ki;
            for (ki = 0; ki < aa.Length; ki++)
            {
                ListBox1.Items.Add(aa[ki]);
            }


            ListBox1.Items.Add("");

            ListBox1.Items.Add("*** TOTAL SALE REPORT BY ORDER TYPE ***");
            ListBox1.Items.Add("From " + st);
            ListBox1.Items.Add("To " + et);
            ListBox1.Items.Add("");
            ListBox1.Items.Add("         (items)         SALES AMOUNT               PERCENT");
            ListBox1.Items.Add("                         ------------");




            IDbConnection vCnnExin = GlobalLib.InitDB(CNN.GetConnectionString());

            string comm = "select sum(Subtotal) as sumAmount, sum(Tax) as sumTax, sum(dcharge) as sumdcharge,sum(discount) as sumDisc,count(*) as items,ordertype from orders where    Timstamp>= "
                + st + " and  Timstamp< " + et
                 + " group by ordertype  ";
            // With history included, live and history orders are summed together, as the
            // payment section below adds both.
            if (CNN.AutoPostHistory || CNN.ReportIncludeHistory)
            {
                if (isHistory)
                {
                    // The union all keeps duplicate rows from both tables, so identical live and
                    // history orders are each counted before grouping.
                    comm = "select sum(Subtotal) as sumAmount, sum(Tax) as sumTax, sum(dcharge) as sumdcharge,sum(discount) as sumDisc,count(*) as items,ordertype from (select Subtotal,Tax,dcharge,discount,ordertype from orders where    Timstamp>= "
                    + st + " and  Timstamp< " + et
                    + " union all select Subtotal,Tax,dcharge,discount,ordertype from ordershistory where    Timstamp>= "
                    + st + " and  Timstamp< " + et
                     + ") as a group by ordertype  ";
                }
            }

            DataTable vOrders = GlobalLib.TableFill(vCnnExin, comm);
            double totl = 0, tottax = 0, totldisc = 0, totdch = 0;
            try
            {
                // Only the first grouped row's sumdcharge is read. The catch sets it to 0 when
                // there are no rows or the value cannot be converted, for example DBNull.
                totdch = Convert.ToDouble(vOrders.Rows[0]["sumdcharge"]);
            }
            catch 
            {
                totdch = 0;
            }
            // tmp is the number of leading result rows, by position rather than by ordertype
            // value, that go into the totals and the listing. The last matching rule wins: 4 by
            // default, 5 when PhoneInChangeTo is set, 6 when ebnt has more than 6 characters, and
            // 7 when PhoneInChangeTo and Orderenname[7] are both non-empty.
            int tmp = 4;
            if (CNN.PhoneInChangeTo.Trim().Length > 0)
            {
                tmp = 5;
            }
            if (CNN.ebnt.Length > 6)
            {
                tmp = 6;

            }
            if (CNN.PhoneInChangeTo.Trim().Length > 0 && CNN.Orderenname[7].Trim().Length > 0)
            {
                tmp = 7;
            }
            for (int i = 0; i < vOrders.Rows.Count; i++)
            {
                // With PhoneInChangeTo empty, the row at position 5 is skipped. For example, with
                // ebnt longer than 6 characters, tmp is 6, so rows 0 to 4 are used and row 5 is
                // dropped.
                if (CNN.PhoneInChangeTo.Trim().Length == 0 && i == 5)
                    continue;
                if (i < tmp)
                {
                    totl = totl + Convert.ToDouble(vOrders.Rows[i]["sumAmount"]);
                    tottax = tottax + Convert.ToDouble(vOrders.Rows[i]["sumTax"]);
                    totldisc = totldisc + Convert.ToDouble(vOrders.Rows[i]["sumDisc"]);
                }
             
            }

            // This second pass needs the finished totl from the first pass to compute each row's
            // percentage. Example: 250 out of a totl of 1000 prints 25.
            for (int i = 0; i < vOrders.Rows.Count; i++)
            {

                if (CNN.PhoneInChangeTo.Trim().Length == 0 && i == 5)
                    continue;
                if (i < tmp)
                {

                    // Any exception while formatting a row is swallowed. For example, an ordertype
                    // outside OrdertypesEn drops that line from the listing, but its amount stays
                    // in totl.
                    try
                    {
                        string odnamenn = CNN.OrdertypesEn[Convert.ToInt32(vOrders.Rows[i]["ordertype"])].Trim();
                        ListBox1.Items.Add(CNN.rdstr(odnamenn, 10) +
                   CNN.rdstr("(" + Convert.ToInt32(vOrders.Rows[i]["items"]) + ")", 20) +
                        CNN.rdm(Convert.ToDouble(vOrders.Rows[i]["sumAmount"])) + "             " +
                        CNN.rdm(Convert.ToDouble(vOrders.Rows[i]["sumAmount"]) * 100 / totl) +
                                    "%");
                    }
                    catch
                    {
                    }
                }
            }


            ListBox1.Items.Add("                         ------------");



            ListBox1.Items.Add(CNN.rdstr("Net Sale:", 29) + CNN.rdm(totl));
            ListBox1.Items.Add("                         ------------");
            ListBox1.Items.Add(CNN.rdstr("Total Tax:", 29) + CNN.rdm(tottax));

            // The delivery charge line and its addition to Total Sale depend on the same two
            // conditions. Example: totl 100, tax 8, discount 5 and charge 3 give 106 with the
            // charge and 103 without it.
            if (CNN.ReceiptStyle == "6" && totdch> 0.001)
            {
                ListBox1.Items.Add(CNN.rdstr("Total Delivery charge:", 29) + CNN.rdm(totdch));
            }
            ListBox1.Items.Add(CNN.rdstr("Total Discount:", 29) + CNN.rdm(totldisc));
            ListBox1.Items.Add("                         ============");
            if (CNN.ReceiptStyle == "6" && totdch > 0.001)
            {

                ListBox1.Items.Add(CNN.rdstr("Total Sale:", 29) +
                          CNN.rdm(totl + tottax + totdch - totldisc));
            }
            else
            {
                ListBox1.Items.Add(CNN.rdstr("Total Sale:", 29) +
                          CNN.rdm(totl + tottax - totldisc));
            }


            ListBox1.Items.Add("");

            // The payment section appears only for ReceiptStyle "3". Each value comes from a
            // helper that queries again on its own connection.
            if (CNN.ReceiptStyle == "3")
            {
                ListBox1.Items.Add("### Payment Report ###");
                ListBox1.Items.Add("");
                ListBox1.Items.Add(CNN.rdstr("Total Cash(Include Tips):", 29) + getOrderdPaidCash());
                ListBox1.Items.Add(CNN.rdstr("Total Cash Tips:", 29) + getOrderdPaidCashTip());

                // With card processing on, posted and unposted credit are shown separately;
                // otherwise a single credit line is shown, described as including tips.
                if (CNN.creditcardpayment)
                {
                    ListBox1.Items.Add("");
                    ListBox1.Items.Add(CNN.rdstr("Total Credit(Posted):", 29) + getCreditPostAndTip());
                    ListBox1.Items.Add("");
                    ListBox1.Items.Add(CNN.rdstr("Total Credit(Unpost):", 29) + getCreditUnPostAndTip());
                }
                else
                {
                    ListBox1.Items.Add("");
                    ListBox1.Items.Add(CNN.rdstr("Total Credit(Include Tips):", 29) + getCreditPostAndTip());
                }
                // The posted and unposted tip split needs both card processing and MPS, the same
                // condition getCreditPostTip uses to choose its gratuity query.
                if (CNN.creditcardpayment && CNN.IsMPS)
                {

                    ListBox1.Items.Add(CNN.rdstr("Total Credit Tips(Posted):", 29) + getCreditPostTip());
                    ListBox1.Items.Add(CNN.rdstr("Total Credit Tips(Unpost):", 29) + getCreditUnPostTip());
                }
                else
                {
                    ListBox1.Items.Add(CNN.rdstr("Total Credit Tips:", 29) + getCreditPostTip());
                }
                ListBox1.Items.Add("");


                //Total deli Charge
                string ttamount = GlobalFunctions.StringFormat((Math.Round(getOrderdCharge(), 2)), "0.00");
                ListBox1.Items.Add(CNN.rdstr("Total deli Charge:",29)+ttamount);

                ListBox1.Items.Add("");
                ListBox1.Items.Add(CNN.rdstr("Total UnPaid:", 29) + getOrderdUnPaid());
                ListBox1.Items.Add(CNN.rdstr("Total UnPaid Items:", 29) + getOrderdUnPaidItems());
                ListBox1.Items.Add("");
                ListBox1.Items.Add("***************************************");
                ListBox1.Items.Add("NOTE: Refounds, if any, are not refound");
                ListBox1.Items.Add("***************************************");
            }
        }

        /// <summary>
        /// Returns false when the disMenu entry for odType equals one of the comma-separated items
        /// in MainMenuDisableOption, and true otherwise or when the list is empty. Items are not
        /// trimmed and the comparison is case-sensitive, so "a, b" does not match "b". odType must
        /// be a valid index into disMenu.
        /// </summary>
        bool disOdType(int odType)
        {
            string[] items = CNN.MainMenuDisableOption.Split(",".ToCharArray(),
               StringSplitOptions.RemoveEmptyEntries);
            if (items.Length == 0)
                return true;
            for (int i = 0; i < items.Length; i++)
            {
                if (items[i] == CNN.disMenu[odType])
                    return false;
            }
            return true;
        }

        


    }
}

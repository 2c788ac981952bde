/*
 * Prints a voided-dishes report from one print-page handler. It draws down the page by passing a
 * single running y position to the CNN write helpers. Paid orders come from mydatatable. When
 * CNN.PrtUnPaid is set, unpaid orders also come from unchecktable, and both views use the same
 * filter. For each order, loadOrderDetailByOrderID fills currentOrderDetails, and only the voided
 * detail rows are printed, with per-order and per-waiter voided totals. Between the two sections
 * the handler queries voided paid invoices over the st to et range and prints each one's amount
 * plus tip.
 */
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using CommonBase;
using System.Drawing.Printing;
namespace NorraRo
{
    public partial class frmIncomeReport : frmReport
    {
        private double dcharge;

        /// <summary>
        /// Row filter applied to the default views of both mydatatable and unchecktable before
        /// their sections are printed.
        /// </summary>
        private string filter;

        /// <summary>
        /// Body font, 10-point bold GulimChe. Every line except the report title uses it.
        /// </summary>
        private Font fnt = new Font("GulimChe", 10, CNN.font_Bold);

        /// <summary>
        /// Source rows for the PAID ORDERS section. Each row supplies OrderID, OrderType, TodaysID,
        /// Tables, Tax, dcharge, discount, Subtotal, TimStamp and WaiterID.
        /// </summary>
        private DataTable mydatatable;

        /// <summary>
        /// Source rows for the UNPAID ORDERS section, read with the same columns as mydatatable.
        /// This section prints only when CNN.PrtUnPaid is set.
        /// </summary>
        private DataTable unchecktable;

        /// <summary>
        /// Detail rows of the order being printed. loadOrderDetailByOrderID fills it, and the
        /// handler reads it straight after each call.
        /// </summary>
        private DataTable currentOrderDetails;

        // 
        //  PrintSimpleVoidedReportDoc
        // 
        protected void PrintSimpleVoidedReportDoc_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
        {
            // Larger 14-point font, used only for the report title line.
            Font font = new Font("GulimChe", 14f, CNN.font_Bold);
            // Setting RowFilter, and Sort further down, on DefaultView changes the table's own
            // default view. The filter and the OrderID sort stay on mydatatable after printing.
            DataView dataView = this.mydatatable.DefaultView;
            dataView.RowFilter = this.filter;
            // This one connection serves every detail load and both invoice queries. It is closed
            // at the end of the handler.
            System.Data.IDbConnection dbcon = GlobalLib.InitDB(CNN.GetConnectionString());
            int nType = 0;
            int nTodays = 0;
            string nTables = "null";
            double nTax = 0.0;
            double amount = 0.0;
            double nDcharge = 0.0;
            double nSubtotal = 0.0;
            DateTime nStamp = default(DateTime);
            int waiterId = 0;
            // -1 means no waiter group is open. The three-way branch in each loop compares it with
            // the current order's waiter to decide when to print a header or a waiter's VOIDED
            // line.
            int lastWaiterId = -1;
            double nDiscount = 0.0;
            double orderVoided = 0.0;
            double waiterVoided = 0.0;
            // Every write call takes yPos by ref, so the page position carries from one call to
            // the next. xPos stays at the left margin for most lines.
            float yPos = 0f;
            float xPos = 0f;
            // Width passed with each dish name to writestring2e.
            int dishWidth = 25;
            int rowIndex;
            string dishDesc = "";
            CNN.writeLine2e(e.Graphics, CNN.resname, this.fnt, 1, xPos, ref yPos, false);
            CNN.writeLine2e(e.Graphics, "Voided Dishes Report:", font, 1, xPos, ref yPos, false);
            // The current time is printed only when CNN.IncomeReportPrintCurrentTime is set.
            if (CNN.IncomeReportPrintCurrentTime)
            {
                CNN.writeLine2e(e.Graphics, "Current's Time: ", this.fnt, 1, xPos, ref yPos, false);
                CNN.writeLine2e(e.Graphics, DateTime.Now.ToString(), this.fnt, 1, xPos, ref yPos, false);
            }
            // st and et are the same text that later bounds invoice.paytime in the SQL, so the
            // heading and the query cover one range.
            CNN.writeLine2e(e.Graphics, "  From " + this.st, this.fnt, 1, xPos, ref yPos, false);
            CNN.writeLine2e(e.Graphics, "  To " + this.et, this.fnt, 1, xPos, ref yPos, false);
            CNN.writeLine2e(e.Graphics, " ", this.fnt, 1, xPos, ref yPos, false);
            CNN.writeLine2e(e.Graphics, "PAID ORDERS:", this.fnt, 1, xPos, ref yPos, false);
            // An empty view prints this note, and the loop below then runs zero times.
            if (dataView.Count == 0)
            {
                CNN.writeLine2e(e.Graphics, "  No paid order.", this.fnt, 1, xPos, ref yPos, false);
            }
            // Sorting by OrderID puts rows of one order next to each other, which the lastOrderId
            // check needs in order to print each order once.
            dataView.Sort = "OrderID";
            int lastOrderId = -1;
            for (rowIndex = 0; rowIndex <= dataView.Count - 1; rowIndex++)
            {
                DataRow orderRow = dataView[rowIndex].Row;
                int orderId = Convert.ToInt32(orderRow["OrderID"]);
                // A row repeating the order just handled is skipped. For example, OrderIDs 5, 5, 7
                // print orders 5 and 7 only.
                if (lastOrderId == orderId)
                {
                    continue;
                }
                lastOrderId = orderId;
                // Cleared before each load so the view read next comes from this order's details,
                // not from the previous order's.
                this.currentOrderDetails = null;
                this.loadOrderDetailByOrderID(dbcon, orderId);
                DataView detailView = this.currentOrderDetails.DefaultView;
                // Keeps only detail rows whose deleted column is not '0', i.e. the voided dishes.
                // An order with none prints nothing, not even its header, and does not change the
                // waiter state.
                detailView.RowFilter = "deleted <>'0'";
                if (detailView.Count <= 0)
                {
                    continue;
                }
                nType = Convert.ToInt32(orderRow["OrderType"]);
                nTodays = Convert.ToInt32(orderRow["TodaysID"]);
                nTables = Convert.ToString(orderRow["Tables"]);
                nTax = Convert.ToDouble(orderRow["Tax"]);
                nDcharge = Convert.ToDouble(orderRow["dcharge"]);
                nDiscount = Convert.ToDouble(orderRow["discount"]);
                nSubtotal = Convert.ToDouble(orderRow["Subtotal"]);
                nStamp = Convert.ToDateTime(orderRow["TimStamp"]);
                waiterId = Convert.ToInt32(orderRow["WaiterID"]);
                // A waiter not in emdatatable (0 for none, or no longer there) counts as no waiter.
                if (waiterId != -1 && CNN.emdatatable.Rows.Find(waiterId) == null) waiterId = -1;
                // Rows here are sorted by OrderID, not WaiterID, so one waiter can head several
                // groups. First case: the order moves from one known waiter to another. The old
                // waiter's VOIDED line and a separator are printed, then a new header, and
                // waiterVoided restarts at zero.
                if (lastWaiterId != -1 && waiterId != -1 && lastWaiterId != waiterId)
                {
                    DataRow dataRow = CNN.emdatatable.Rows.Find(lastWaiterId);
                    string waiterName = dataRow["lname"].ToString() + " " + dataRow["fname"].ToString();
                    CNN.writeLine2e(e.Graphics, waiterName + " VOIDED: " + CNN.rdm(waiterVoided), this.fnt, 1, xPos, ref yPos, false);
                    CNN.writeLine2e(e.Graphics, GlobalConstants.CRLF, this.fnt, 1, xPos, ref yPos, false);
                    CNN.spe2e(e.Graphics, ref yPos);
                    dataRow = CNN.emdatatable.Rows.Find(waiterId);
                    waiterName = dataRow["lname"].ToString() + " " + dataRow["fname"].ToString();
                    string waiterLine = "Waiter: " + waiterName;
                    CNN.writeLine2e(e.Graphics, waiterLine, this.fnt, 1, xPos, ref yPos, false);
                    waiterVoided = 0.0;
                    lastWaiterId = waiterId;
                }
                else if (lastWaiterId != -1 && waiterId == -1)
                {
                    // Second case: an order with no known waiter follows a waiter group. The group
                    // is closed with its VOIDED line, and no new header opens.
                    DataRow dataRow = CNN.emdatatable.Rows.Find(lastWaiterId);
                    string waiterName = dataRow["lname"].ToString() + " " + dataRow["fname"].ToString();
                    CNN.writeLine2e(e.Graphics, waiterName + " VOIDED: " + CNN.rdm(waiterVoided), this.fnt, 1, xPos, ref yPos, false);
                    CNN.writeLine2e(e.Graphics, GlobalConstants.CRLF, this.fnt, 1, xPos, ref yPos, false);
                    CNN.spe2e(e.Graphics, ref yPos);
                    waiterVoided = 0.0;
                    lastWaiterId = waiterId;
                }
                else if (lastWaiterId == -1 && waiterId != -1)
                {
                    // Third case: a known waiter follows no open group, so only a separator and a
                    // header are printed. When both ids are -1, none of the cases runs and the
                    // order prints with no waiter header.
                    CNN.spe2e(e.Graphics, ref yPos);
                    DataRow dataRow = CNN.emdatatable.Rows.Find(waiterId);
                    string waiterName = dataRow["lname"].ToString() + " " + dataRow["fname"].ToString();
                    string waiterLine = "Waiter: " + waiterName;
                    CNN.writeLine2e(e.Graphics, waiterLine, this.fnt, 1, xPos, ref yPos, false);
                    lastWaiterId = waiterId;
                }
                // CNN.Ordertypes turns the OrderType number into the text printed after the daily
                // order number.
                string orderLine = "Order #:" + nTodays + " " + CNN.Ordertypes(nType);
                CNN.writeLine2e(e.Graphics, orderLine, this.fnt, 1, xPos, ref yPos, false);
                CNN.writeLine2e(e.Graphics, "Date: " + nStamp.ToLongDateString(), this.fnt, 1, xPos, ref yPos, false);
                // Only type 1 orders print a Table line with their Tables value.
                if (nType == 1)
                {
                    CNN.writeLine2e(e.Graphics, "Table: " + nTables, this.fnt, 1, xPos, ref yPos, false);
                }
                // orderVoided restarts for each order, while waiterVoided keeps adding across the
                // orders printed under one header.
                orderVoided = 0.0;
                CNN.writeLine2e(e.Graphics, "Voided Dishes:", this.fnt, 1, xPos, ref yPos, false);
                int detailIndex;
                for (detailIndex = 0; detailIndex <= detailView.Count - 1; detailIndex++)
                {
                    DataRow detailRow = detailView[detailIndex].Row;
                    string id = detailRow["DishID"].ToString();
                    int dishIndex = Convert.ToInt32(detailRow["indexs"]);
                    double quantity = Convert.ToDouble(detailRow["quantity"]);
                    double price = Convert.ToDouble(detailRow["dishprice"]);
                    bool nFree = CNN.GetBoolean(detailRow["freedish"]);
                    double fee = Convert.ToDouble(detailRow["fee"]);
                    // Order and waiter totals add the printed line amount, price plus fee times
                    // the quantity. Free dishes print as FREE and add nothing to the totals.
                    double voidedAmount = nFree ? 0.0 : (price + fee) * quantity;
                    orderVoided = orderVoided + voidedAmount;
                    waiterVoided = waiterVoided + voidedAmount;
                    dishDesc = CNN.get_DishDesc(id);
                    string nDishNameCN = "";
                    string nDishName = "";
                    CNN.get_DishName(id, ref nDishNameCN, ref nDishName);
                    // lineTotal does not check the free flag. It is printed only for dishes that
                    // are not free. For example, price 8.50, fee 0.50 and quantity 2 print 18.00.
                    double lineTotal = (price + fee) * quantity;
                    if (quantity == 1.0)
                    {
                        CNN.rdstr("", 2);
                    }
                    else
                    {
                        CNN.rdstr(quantity.ToString(), 4);
                        if (CNN.IsScaleItem(dishDesc))
                        {
                            CNN.rdstr("", 2);
                        }
                    }
                    // The dish name is placed at CNN.dishpos and its amount, or FREE, at
                    // CNN.pricepos.
                    CNN.writestring2e(e.Graphics, nDishName, dishWidth, this.fnt, CNN.dishpos, ref yPos, false);
                    string priceText;
                    if (nFree)
                    {
                        priceText = "FREE";
                    }
                    else
                    {
                        priceText = CNN.rdm(lineTotal);
                    }
                    CNN.writeLine2e(e.Graphics, priceText, this.fnt, 1, CNN.pricepos, ref yPos, false);
                    // A dish with a description gets an extra line at x 30. SetScalePrintString
                    // builds it from the description, the quantity and the unit price.
                    if (dishDesc != "")
                    {
                        string nScaleString = string.Empty;
                        nScaleString = CNN.SetScalePrintString(dishDesc, quantity, price);
                        CNN.writeLine2e(e.Graphics, nScaleString, this.fnt, 1, 30f, ref yPos, false);
                    }
                }
                // Printed after all of the order's voided dishes, as the sum of their voidedAmount
                // values.
                CNN.writeLine2e(e.Graphics, "Voided Total: " + CNN.rdm(orderVoided), this.fnt, 1, xPos, ref yPos, false);
                CNN.writeLine2e(e.Graphics, GlobalConstants.CRLF, this.fnt, 1, xPos, ref yPos, false);
            }
            // The loop closes a waiter group only when the waiter changes, so the last open group
            // gets its VOIDED line here.
            if (lastWaiterId != -1)
            {
                DataRow dataRow = CNN.emdatatable.Rows.Find(lastWaiterId);
                string waiterName = dataRow["lname"].ToString() + " " + dataRow["fname"].ToString();
                CNN.writeLine2e(e.Graphics, waiterName + " VOIDED: " + CNN.rdm(waiterVoided), this.fnt, 1, xPos, ref yPos, false);
                CNN.writeLine2e(e.Graphics, GlobalConstants.CRLF, this.fnt, 1, xPos, ref yPos, false);
                waiterVoided = 0.0;
            }
            DataTable voidedInvoices = new DataTable();
            DataTable currentInvoices = new DataTable();
            // Voided paid invoices have a paytime from st up to but not including et, voidflag 1
            // and a positive amount. They are ordered by OrderType, then OrderID.
            string sqlstr = "select orders.orderid,orders.OrderType,orders.todaysid,invoice.amount,invoice.tip  from invoice , orders where invoice.OrderID= orders.OrderID and invoice.paytime>=" + this.st + " and  invoice.paytime< " + this.et + "  and invoice.voidflag=1 and invoice.amount >0  order by orders.OrderType,orders.orderID";
            if (CNN.AutoPostHistory || CNN.ReportIncludeHistory)
            {
                // In history mode the first query reads invoicehistory and ordershistory instead
                // of the live tables.
                if (this.isHistory)
                {
                    sqlstr = "(select ordershistory.orderid,ordershistory.OrderType,ordershistory.todaysid,invoicehistory.amount,invoicehistory.tip   from invoicehistory , ordershistory where invoicehistory.OrderID= ordershistory.OrderID and invoicehistory.paytime>=" + this.st + " and  invoicehistory.paytime< " + this.et + "  and invoicehistory.voidflag= 1 and invoicehistory.amount >0) ";
                }
            }
            voidedInvoices = GlobalLib.TableFill(dbcon, sqlstr, null);
            if (CNN.AutoPostHistory || CNN.ReportIncludeHistory)
            {
                if (this.isHistory)
                {
                    // The live tables are then queried with the same conditions, and Merge adds
                    // their rows to voidedInvoices. Neither query in this mode has an ORDER BY, so
                    // lines print in the order returned.
                    sqlstr = "(select orders.orderid,orders.OrderType,orders.todaysid,invoice.amount,invoice.tip   from invoice , orders where invoice.OrderID= orders.OrderID and invoice.paytime>=" + this.st + " and  invoice.paytime< " + this.et + "  and voidflag= 1 and invoice.amount >0 )";
                    currentInvoices = GlobalLib.TableFill(dbcon, sqlstr, null);
                    voidedInvoices.Merge(currentInvoices);
                }
            }
            double paidVoidedTotal = 0.0;
            for (rowIndex = 0; rowIndex < voidedInvoices.Rows.Count; rowIndex++)
            {
                nTodays = Convert.ToInt32(voidedInvoices.Rows[rowIndex]["TodaysID"]);
                nType = Convert.ToInt32(voidedInvoices.Rows[rowIndex]["ordertype"]);
                amount = Convert.ToDouble(voidedInvoices.Rows[rowIndex]["amount"]);
                double tip = Convert.ToDouble(voidedInvoices.Rows[rowIndex]["tip"]);
                // Each line shows amount plus tip. For example, amount 25.00 and tip 3.00 print
                // 28.00 and add 28.00 to paidVoidedTotal.
                double invoiceTotal = amount + tip;
                string invoiceLine = "#" + nTodays + " " + CNN.Ordertypes(nType) + " Amount:" + CNN.rdm(invoiceTotal).Trim();
                CNN.writeLine2e(e.Graphics, invoiceLine, this.fnt, 1, xPos, ref yPos, false);
                paidVoidedTotal += invoiceTotal;
            }
            CNN.spe2e(e.Graphics, ref yPos);
            CNN.writeLine2e(e.Graphics, "TOTAL PAID VOIDED: " + CNN.rdm(paidVoidedTotal), this.fnt, 1, xPos, ref yPos, false);
            // Adds a blank entry to the form's ListBox1 while the page is being drawn.
            this.ListBox1.Items.Add("");
            CNN.writeLine2e(e.Graphics, GlobalConstants.CRLF, this.fnt, 1, xPos, ref yPos, false);
            // The unpaid section follows the paid one with three differences: rows are sorted by
            // WaiterID, repeated OrderIDs are not skipped, and voided dish amounts also add up to
            // a grand total.
            if (CNN.PrtUnPaid)
            {
                double unpaidVoidedTotal = 0.0;
                CNN.spe2e(e.Graphics, ref yPos);
                CNN.writeLine2e(e.Graphics, " ", this.fnt, 1, xPos, ref yPos, false);
                CNN.writeLine2e(e.Graphics, "  ************************ ", this.fnt, 1, xPos, ref yPos, false);
                CNN.writeLine2e(e.Graphics, " ", this.fnt, 1, xPos, ref yPos, false);
                CNN.writeLine2e(e.Graphics, "UNPAID ORDERS:", this.fnt, 1, xPos, ref yPos, false);
                DataView unpaidView = this.unchecktable.DefaultView;
                // Uses the same filter text as the paid view, applied to unchecktable's default
                // view.
                unpaidView.RowFilter = this.filter;
                if (unpaidView.Count == 0)
                {
                    CNN.writeLine2e(e.Graphics, "  No unpaid order.", this.fnt, 1, xPos, ref yPos, false);
                }
                // Sorting by WaiterID keeps each known waiter's unpaid orders together, so each
                // such waiter heads one group here.
                unpaidView.Sort = "WaiterID";
                // Waiter state and total restart so nothing carries over from the paid section.
                waiterVoided = 0.0;
                lastWaiterId = -1;
                for (rowIndex = 0; rowIndex <= unpaidView.Count - 1; rowIndex++)
                {
                    DataRow unpaidRow = unpaidView[rowIndex].Row;
                    int unpaidOrderId = Convert.ToInt32(unpaidRow["OrderID"]);
                    this.currentOrderDetails = null;
                    // As in the paid loop, details are reloaded per order, and orders with no
                    // voided rows are skipped before any line is printed.
                    this.loadOrderDetailByOrderID(dbcon, unpaidOrderId);
                    DataView unpaidDetailView = this.currentOrderDetails.DefaultView;
                    unpaidDetailView.RowFilter = "deleted <>'0'";
                    if (unpaidDetailView.Count <= 0)
                    {
                        continue;
                    }
                    nType = Convert.ToInt32(unpaidRow["OrderType"]);
                    nTodays = Convert.ToInt32(unpaidRow["TodaysID"]);
                    nTables = Convert.ToString(unpaidRow["Tables"]);
                    nTax = Convert.ToDouble(unpaidRow["Tax"]);
                    nDcharge = Convert.ToDouble(unpaidRow["dcharge"]);
                    nDiscount = Convert.ToDouble(unpaidRow["discount"]);
                    nSubtotal = Convert.ToDouble(unpaidRow["Subtotal"]);
                    nStamp = Convert.ToDateTime(unpaidRow["TimStamp"]);
                    waiterId = Convert.ToInt32(unpaidRow["WaiterID"]);
                    // Same rule as in the paid loop: a WaiterID not found in CNN.emdatatable is
                    // handled as -1.
                    if (waiterId != -1 && CNN.emdatatable.Rows.Find(waiterId) == null) waiterId = -1;
                    // The same three waiter cases as in the paid loop: a change between known
                    // waiters, a waiter group followed by no waiter, and a first waiter after no
                    // group.
                    if (lastWaiterId != -1 && waiterId != -1 && lastWaiterId != waiterId)
                    {
                        DataRow dataRow = CNN.emdatatable.Rows.Find(lastWaiterId);
                        string waiterName = dataRow["lname"].ToString() + " " + dataRow["fname"].ToString();
                        CNN.writeLine2e(e.Graphics, waiterName + " VOIDED: " + CNN.rdm(waiterVoided), this.fnt, 1, xPos, ref yPos, false);
                        CNN.writeLine2e(e.Graphics, GlobalConstants.CRLF, this.fnt, 1, xPos, ref yPos, false);
                        CNN.spe2e(e.Graphics, ref yPos);
                        dataRow = CNN.emdatatable.Rows.Find(waiterId);
                        waiterName = dataRow["lname"].ToString() + " " + dataRow["fname"].ToString();
                        string waiterLine = "Waiter: " + waiterName;
                        CNN.writeLine2e(e.Graphics, waiterLine, this.fnt, 1, xPos, ref yPos, false);
                        waiterVoided = 0.0;
                        lastWaiterId = waiterId;
                    }
                    else if (lastWaiterId != -1 && waiterId == -1)
                    {
                        DataRow dataRow = CNN.emdatatable.Rows.Find(lastWaiterId);
                        string waiterName = dataRow["lname"].ToString() + " " + dataRow["fname"].ToString();
                        CNN.writeLine2e(e.Graphics, waiterName + " VOIDED: " + CNN.rdm(waiterVoided), this.fnt, 1, xPos, ref yPos, false);
                        CNN.writeLine2e(e.Graphics, GlobalConstants.CRLF, this.fnt, 1, xPos, ref yPos, false);
                        CNN.spe2e(e.Graphics, ref yPos);
                        waiterVoided = 0.0;
                        lastWaiterId = waiterId;
                    }
                    else if (lastWaiterId == -1 && waiterId != -1)
                    {
                        CNN.spe2e(e.Graphics, ref yPos);
                        DataRow dataRow = CNN.emdatatable.Rows.Find(waiterId);
                        string waiterName = dataRow["lname"].ToString() + " " + dataRow["fname"].ToString();
                        string waiterLine = "Waiter: " + waiterName;
                        CNN.writeLine2e(e.Graphics, waiterLine, this.fnt, 1, xPos, ref yPos, false);
                        lastWaiterId = waiterId;
                    }
                    string orderLine = "Order #:" + nTodays + " " + CNN.Ordertypes(nType);
                    CNN.writeLine2e(e.Graphics, orderLine, this.fnt, 1, xPos, ref yPos, false);
                    CNN.writeLine2e(e.Graphics, "Date: " + nStamp.ToLongDateString(), this.fnt, 1, xPos, ref yPos, false);
                    if (nType == 1)
                    {
                        CNN.writeLine2e(e.Graphics, "Table: " + nTables, this.fnt, 1, xPos, ref yPos, false);
                    }
                    // As above, the order total restarts per order, while waiterVoided and
                    // unpaidVoidedTotal keep adding.
                    orderVoided = 0.0;
                    CNN.writeLine2e(e.Graphics, "Voided Dishes:", this.fnt, 1, xPos, ref yPos, false);
                    int detailIndex;
                    for (detailIndex = 0; detailIndex <= unpaidDetailView.Count - 1; detailIndex++)
                    {
                        DataRow detailRow = unpaidDetailView[detailIndex].Row;
                        string id2 = detailRow["DishID"].ToString();
                        int dishIndex = Convert.ToInt32(detailRow["indexs"]);
                        double quantity = Convert.ToDouble(detailRow["quantity"]);
                        double price = Convert.ToDouble(detailRow["dishprice"]);
                        bool nFree = CNN.GetBoolean(detailRow["freedish"]);
                        double fee = Convert.ToDouble(detailRow["fee"]);
                        double voidedAmount = nFree ? 0.0 : (price + fee) * quantity;
                        orderVoided = orderVoided + voidedAmount;
                        waiterVoided = waiterVoided + voidedAmount;
                        dishDesc = CNN.get_DishDesc(id2);
                        // Only the unpaid section keeps a grand total built from voided dishes. It
                        // follows the same rule as the waiter totals.
                        unpaidVoidedTotal = unpaidVoidedTotal + voidedAmount;
                        string nDishNameCN2 = "";
                        string nDishName2 = "";
                        CNN.get_DishName(id2, ref nDishNameCN2, ref nDishName2);
                        // As in the paid loop, this amount is printed only when the dish is not
                        // free, while the totals use voidedAmount.
                        double lineTotal = (price + fee) * quantity;
                        if (quantity == 1.0)
                        {
                            CNN.rdstr("", 2);
                        }
                        else
                        {
                            CNN.rdstr(quantity.ToString(), 4);
                            if (CNN.IsScaleItem(dishDesc))
                            {
                                CNN.rdstr("", 2);
                            }
                        }
                        CNN.writestring2e(e.Graphics, nDishName2, dishWidth, this.fnt, CNN.dishpos, ref yPos, false);
                        string priceText;
                        if (nFree)
                        {
                            priceText = "FREE";
                        }
                        else
                        {
                            priceText = CNN.rdm(lineTotal);
                        }
                        CNN.writeLine2e(e.Graphics, priceText, this.fnt, 1, CNN.pricepos, ref yPos, false);
                        // An extra scale line at x 30 is printed only when the dish has a
                        // description.
                        if (dishDesc != "")
                        {
                            string nScaleString2 = string.Empty;
                            nScaleString2 = CNN.SetScalePrintString(dishDesc, quantity, price);
                            CNN.writeLine2e(e.Graphics, nScaleString2, this.fnt, 1, 30f, ref yPos, false);
                        }
                    }
                    CNN.writeLine2e(e.Graphics, "Voided Total: " + CNN.rdm(orderVoided), this.fnt, 1, xPos, ref yPos, false);
                    CNN.writeLine2e(e.Graphics, GlobalConstants.CRLF, this.fnt, 1, xPos, ref yPos, false);
                }
                // Closes the last open unpaid waiter group with its VOIDED line.
                if (lastWaiterId != -1)
                {
                    DataRow dataRow = CNN.emdatatable.Rows.Find(lastWaiterId);
                    string waiterName = dataRow["lname"].ToString() + " " + dataRow["fname"].ToString();
                    CNN.writeLine2e(e.Graphics, waiterName + " VOIDED: " + CNN.rdm(waiterVoided), this.fnt, 1, xPos, ref yPos, false);
                    CNN.writeLine2e(e.Graphics, GlobalConstants.CRLF, this.fnt, 1, xPos, ref yPos, false);
                    waiterVoided = 0.0;
                }
                CNN.spe2e(e.Graphics, ref yPos);
                Convert.ToDouble(CNN.rdm(unpaidVoidedTotal));
                // Grand total of voided, non-free dish amounts across all printed unpaid orders.
                CNN.writeLine2e(e.Graphics, "TOTAL UNPAID VOIDED: " + CNN.rdm(unpaidVoidedTotal), this.fnt, 1, xPos, ref yPos, false);
                CNN.writeLine2e(e.Graphics, GlobalConstants.CRLF, this.fnt, 1, xPos, ref yPos, false);
            }
            // Closed after the last detail load; every query in the handler ran on this
            // connection.
            dbcon.Close();
        }
    }
}

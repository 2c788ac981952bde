/*
 * Builds the income report's order-type reports. The detailed reports call loadOrderTableByType,
 * which fills currentOrders with orders of the chosen types inside the st–et time window. For each
 * of those orders, the shared fields currentOrderDetails, currentSpecialDetail and currentInvoice
 * are refilled, then a frmCreditCardPayment for that order prints its detail report, so those
 * fields must be loaded before each print. The per-order loaders read the live tables and fall
 * back to the history tables only when the live query finds no rows. The simple reports instead
 * filter the rows already in mydatatable one order type at a time and send one print document for
 * each type that has rows.
 */
using System;
using System.Data;
using CommonBase;
using System.Windows.Forms;
using log4net;
namespace NorraRo
{
  public partial class frmIncomeReport : frmReport
  {
    #region ----btnPrtEatInRpt_Click-----------
    private void btnPrtEatInRpt_Click(System.Object sender, System.EventArgs e)
    {
        // Prints the detailed report for types 1 and 4, because include is true and type 1 also
        // pulls in type 4.
        PrintOrderDetailReport(1, true);
    }
    #endregion

    #region ----btnPrtTakeoutRpt_Click-----------
    private void btnPrtTakeoutRpt_Click(System.Object sender, System.EventArgs e)
    {
        // Passing false selects every order whose type is not 1, and type 4 is left out with it
        // because it prints as eat-in, so this report covers every other type.
        PrintOrderDetailReport(1, false);
    }
    #endregion

    #region ----PrintOrderDetailReport-----------
    /// <summary>
    /// 按OrderType列印訂單明細報表
    /// </summary>
    public void PrintOrderDetailReport(int orderType, bool include)
    {
        // One connection is opened here and shared by every query in the loop below; it is closed
        // after the last order.
        System.Data.IDbConnection conn = GlobalLib.InitDB(CNN.GetConnectionString());

        // Fills currentOrders, which the loop walks in TimStamp order.
        loadOrderTableByType(conn,orderType, include );

        int orderid = 0;
        // With no matching orders the method shows a message and returns before any printing.
        if (currentOrders.Rows.Count == 0) { MessageBox.Show("No order selected"); return; }
        foreach (DataRow row1 in currentOrders.Rows)
        {
            DataRow row =  (DataRow)row1;
                orderid = Convert.ToInt32(row["OrderID"]);
                DateTime rowtimstamp = Convert.ToDateTime(row["TimStamp"]);
            if (orderid > -1)
            {
                // The shared detail, special and invoice fields are reset and reloaded for this
                // order before the payment form is built, so each print works from the current
                // order's rows.
                currentOrderDetails = null;
              loadOrderDetailByOrderID(conn,orderid);
              currentSpecialDetail = null;
              loadOrderSpecialByOrderID(conn,orderid);
              currentOrderDetails.Select();
                loadInvoiceByOrderID(conn, orderid);
                // The form is built for this orderid with both flags set, used only to call its
                // PrintOrderDetailReport, and closed right after.
                frmCreditCardPayment ff = new frmCreditCardPayment(orderid, 0, null);
                ff.payflag = true;
                ff.IncomeReportUnlock = true;
                ff.PrintOrderDetailReport();
              ff.Close();
            }
        }
            conn.Close();
    }
    #endregion

    #region ----Form.Load-----------
    private void frmincomereport_Load(System.Object sender, System.EventArgs e)
    {
        // Receipt styles 3 and 6 hide Button8, Button5 and the voided-report button and relabel
        // the summary button.
        if (CNN.ReceiptStyle == "3" || CNN.ReceiptStyle == "6")
        {
            Button8.Visible = false; Button5.Visible = false;
            this.PrintSummary2.Text = "PRINT Summry REPORT         打印簡表";
            btnPrtVoided.Visible = false;
        }
        ckPrev.Checked = CNN.PrintPreview;
        // A non-blank WaitChangeTo becomes button9's whole label and replaces the "外等" text inside
        // the four take-out button labels.
        if (CNN.WaitChangeTo.Trim().Length > 0)
        {
            button9.Text = CNN.WaitChangeTo.Trim();
            btnPrtTakeoutRpt.Text = btnPrtTakeoutRpt.Text.Replace("外等", CNN.WaitChangeTo.Trim());
            btnTakeoutRpt.Text = btnTakeoutRpt.Text.Replace("外等", CNN.WaitChangeTo.Trim());
            btnPrtTakeoutRptSimple.Text = btnPrtTakeoutRptSimple.Text.Replace("外等", CNN.WaitChangeTo.Trim());
            btnTakeoutRptSimple.Text = btnTakeoutRptSimple.Text.Replace("外等", CNN.WaitChangeTo.Trim());
        }
    }
        #endregion

        #region ----loadOrderTable----------
        public void loadOrderTable(System.Data.IDbConnection conn)
        {
            // Loads every order, with no type or time filter, into allOrdersTable.
            string sqlorderID = "SELECT * FROM orders ORDER BY TimStamp ASC";

            // History rows are added only when a history setting is on and isHistory is set; UNION
            // also drops rows that are identical in every column.
            if (CNN.AutoPostHistory || CNN.ReportIncludeHistory)
            {
                if (isHistory)
                {
                    sqlorderID = "SELECT " + OdColumns + " FROM orders union SELECT " + OdColumnsh + " FROM ordershistory ORDER BY TimStamp ASC";
                }
            }
            allOrdersTable = GlobalLib.TableFill(conn, sqlorderID, null);

            // Setting OrderID as the key throws if any OrderID appears in more than one row, e.g.
            // an order present in both tables with any differing column.
            allOrdersTable.PrimaryKey = new DataColumn[] { allOrdersTable.Columns["OrderID"] };
        }
        #endregion

        #region ----loadOrderTable----------
        /// <summary>
        /// //按OrderType挑選出部份Order 
        /// </summary>
        public void loadOrderTableByType(System.Data.IDbConnection conn, int type, bool include)
        {
            string sqlorderID;

            // When include is true the method selects the given type, and type 1 also takes type
            // 4. When it is false it selects the opposite set, e.g. type 1 with false passes types
            // 0, 2 and 3 and drops 1 and 4.
            if (include)
            {
                if (type == 1)
                {
                    // st and et are pasted into the SQL as they stand, so they must already be
                    // valid literals. The window keeps rows stamped at st and drops rows stamped
                    // at et.
                    sqlorderID = "SELECT * FROM orders where (OrderType = 1 or OrderType = 4)  and timstamp>=" + st + " and timstamp< " + et + " ORDER BY TimStamp ASC";
                    // History is unioned only when isHistory and a history setting are both set.
                    // The columns are qualified per table so the WHERE applies to each side of the
                    // UNION.
                    if ((CNN.AutoPostHistory || CNN.ReportIncludeHistory) && isHistory)
                    {
                        sqlorderID = "SELECT " + OdColumns + " FROM orders where (orders.OrderType = 1 or orders.OrderType = 4)  and orders.timstamp>="
                        + st + " and orders.timstamp< " + et +
                        " union SELECT " + OdColumnsh + " FROM ordershistory where (ordershistory.OrderType = 1 or ordershistory.OrderType = 4)  and ordershistory.timstamp>=" + st + " and ordershistory.timstamp< " + et +
                        "  ORDER BY TimStamp ASC";
                    }
                }
                else
                {
                    sqlorderID = "SELECT * FROM orders where OrderType=" + type + " and timstamp>=" + st + " and timstamp< " + et + " ORDER BY TimStamp ASC";
                    if ((CNN.AutoPostHistory || CNN.ReportIncludeHistory) && isHistory)
                    {
                        sqlorderID = "SELECT " + OdColumns + " FROM orders where orders.OrderType=" + type + " and orders.timstamp>="
                        + st + " and orders.timstamp< " + et +
                        " union SELECT " + OdColumnsh + " FROM ordershistory where ordershistory.OrderType=" + type + " and ordershistory.timstamp>=" + st + " and ordershistory.timstamp< " + et +
                        "  ORDER BY TimStamp ASC";
                    }
                }
            }
            else
            {
                sqlorderID = "SELECT * FROM orders where OrderType<>" + type + (type == 1 ? " and OrderType<>4" : "") + " and timstamp>=" + st + " and timstamp< " + et + " ORDER BY TimStamp ASC";
                if (CNN.AutoPostHistory || CNN.ReportIncludeHistory)
                {
                    if (isHistory)
                    {
                        sqlorderID = "SELECT " + OdColumns + " FROM orders where orders.OrderType<>" + type + (type == 1 ? " and orders.OrderType<>4" : "") + " and orders.timstamp>="
                    + st + " and orders.timstamp< " + et +
                    " union SELECT " + OdColumnsh + " FROM ordershistory where ordershistory.OrderType<>" + type + (type == 1 ? " and ordershistory.OrderType<>4" : "") + " and ordershistory.timstamp>=" + st + " and ordershistory.timstamp< " + et +
                    "  ORDER BY TimStamp ASC";
                    }
                }
            }

            // AcceptChanges marks the filled rows unchanged, and the OrderID key allows lookups by
            // order.
            currentOrders = GlobalLib.TableFill(conn, sqlorderID, null);
            currentOrders.AcceptChanges();
            currentOrders.PrimaryKey = new DataColumn[] { currentOrders.Columns["OrderID"] };
        }
        #endregion

        #region ----loadOrderDetail-----------
        public void loadOrderDetail(System.Data.IDbConnection conn)
        {
            string sqlorderdetailsid = "SELECT * FROM OrderDetails";
            if (CNN.AutoPostHistory || CNN.ReportIncludeHistory)
            {
                if (isHistory)
                {
                    // With history on, live and history detail lines are merged through
                    // OdDetColumns and OdDetColumnsh.
                    sqlorderdetailsid = "SELECT " + OdDetColumns + " FROM OrderDetails union SELECT " + OdDetColumnsh + " FROM OrderDetailshistory";
                }
            }
            allOrderDetails = GlobalLib.TableFill(conn, sqlorderdetailsid,null);
            // The key is indexs plus OrderID, so a line number must be unique within each order.
            allOrderDetails.PrimaryKey = new DataColumn[] { allOrderDetails.Columns["indexs"], allOrderDetails.Columns["OrderID"] };
        }
        #endregion

        #region ----loadOrderDetailByOrderID-----------
        public void loadOrderDetailByOrderID(System.Data.IDbConnection conn, int OrderID)
        {
            string sqlorderdetailsid = "SELECT * FROM OrderDetails where OrderID=" + OrderID;
            currentOrderDetails = GlobalLib.TableFill(conn, sqlorderdetailsid, null);
            // Only when the order has no live lines is the history table read, so an order's lines
            // come from one table, never both.
            if (currentOrderDetails.Rows.Count == 0)
            {
                sqlorderdetailsid = "  SELECT " + OdDetColumnsh + " FROM OrderDetailshistory where OrderDetailshistory.OrderID=" + OrderID;
                currentOrderDetails = GlobalLib.TableFill(conn, sqlorderdetailsid, null);
            }
            currentOrderDetails.AcceptChanges();
            // With dishID in the key, the same indexs may repeat within an order only for
            // different dishes.
            currentOrderDetails.PrimaryKey = new DataColumn[] { currentOrderDetails.Columns["indexs"], currentOrderDetails.Columns["OrderID"], currentOrderDetails.Columns["dishID"] };
        }
        #endregion

        #region ----loadOrderSpecial-----------
        public void loadOrderSpecial(System.Data.IDbConnection conn)
        {
            string sqlorderSpdetailsid = "SELECT * FROM specialdetails";
            if (CNN.AutoPostHistory || CNN.ReportIncludeHistory)
            {
                if (isHistory)
                {
                    sqlorderSpdetailsid = "SELECT " + SpDetColumns + " FROM specialdetails union SELECT " + SpDetColumnsh + " FROM specialdetailshistory";
                }
            }
            allSpecialDetail = GlobalLib.TableFill(conn, sqlorderSpdetailsid,null);
            // The key is oid, DishIDindex and specialid, so each special may appear once per dish
            // line of an order.
            allSpecialDetail.PrimaryKey = new DataColumn[] { allSpecialDetail.Columns["oid"], allSpecialDetail.Columns["DishIDindex"], allSpecialDetail.Columns["specialid"] };
        }
        #endregion
        #region ----loadOrderSpecialByOrderID-----------
        public void loadOrderSpecialByOrderID(System.Data.IDbConnection conn, int OrderID)
        {
            string sqlorderSpdetailsid = "SELECT * FROM specialdetails where oid=" + OrderID;

            currentSpecialDetail = GlobalLib.TableFill(conn, sqlorderSpdetailsid,null);

            // Same fallback as the detail lines: history is read only when the live table has no
            // specials for this order.
            if (currentSpecialDetail.Rows.Count == 0)
            {
                sqlorderSpdetailsid = "  SELECT " + SpDetColumnsh + " FROM specialdetailshistory where specialdetailshistory.oid=" + OrderID;

                currentSpecialDetail = GlobalLib.TableFill(conn, sqlorderSpdetailsid,null);
            }
            currentSpecialDetail.AcceptChanges();

            currentSpecialDetail.PrimaryKey = new DataColumn[] { currentSpecialDetail.Columns["oid"], currentSpecialDetail.Columns["DishIDindex"], currentSpecialDetail.Columns["specialid"] };
        }
        #endregion

        #region ----loadInvoiceByOrderID-----------
        public void loadInvoiceByOrderID(System.Data.IDbConnection conn, int OrderID)
        {
            String sqlinvoice = "SELECT * FROM Invoice WHERE OrderID=" + OrderID;
            currentInvoice = GlobalLib.TableFill(conn, sqlinvoice,null);

            // Invoice uses the same live-then-history fallback, but its table gets no key and no
            // AcceptChanges.
            if (currentInvoice.Rows.Count == 0)
            {
                sqlinvoice = "  SELECT " + IvColumnsh + " FROM Invoicehistory WHERE Invoicehistory.OrderID=" + OrderID;
                currentInvoice = GlobalLib.TableFill(conn, sqlinvoice,null);
            }
        }
        #endregion

        #region ----btnPrtEatInRptSimple_Click-----------
        private void btnPrtEatInRptSimple_Click(System.Object sender, System.EventArgs e)
        {
            // 1 selects types 1 and 4.
            DoPrintSimpleReport(1);
        }
        #endregion

        #region ----btnPrtTakeoutRptSimple_Click-----------
        private void btnPrtTakeoutRptSimple_Click(System.Object sender, System.EventArgs e)
        {
            // Any value other than 1 selects types 0, 2 and 3.
            DoPrintSimpleReport(0);
        }
        #endregion

        private void DoPrintSimpleReport(int orderType)
        {
            if (orderType == 1)
            {
                this.filter = "OrderType=1 or OrderType = 4";
            }
            else
            {
                this.filter = "OrderType=0 or OrderType = 2 or OrderType = 3";
            }

            #region Print I'm
            // Each entry is the row filter for one order type; indexes 0–1 hold types 1 and 4, and
            // 2–4 hold types 0, 2 and 3.
            string[] ss = { "OrderType=" + 1, "OrderType = 4","OrderType=0","OrderType = 2","OrderType = 3" };

            int idx = 0;
            int jdx = ss.Length;
            // For example, orderType 1 walks i = 0..1 for types 1 and 4. orderType 0 walks i =
            // 2..4 for types 0, 2 and 3, giving up to three print jobs.
            if (orderType == 1)
            {
                idx = 0;
                jdx = 2;
            }
            else
            {
                idx = 2;
            }
            for (int i = idx; i < jdx; i++)
            {
                DataView view1;

                view1 = this.mydatatable.DefaultView;
                // this.filter is set to the single type before printing, so it holds that type's
                // filter while Print_Preview handles this document.
                this.filter = ss[i];
                view1.RowFilter = this.filter;
                // Types with no rows in mydatatable get no document.
                if (view1.Count > 0)
                {
                    System.Drawing.Printing.PrintDocument Printdoc = new System.Drawing.Printing.PrintDocument();
                    // The printer name comes from the report printer's row in CNN.printertb.
                    Printdoc.PrinterSettings.PrinterName = CNN.printertb.Rows[CNN.reportprinter]["pname"].ToString();
                    Printdoc.PrinterSettings.Collate = false;
                    Printdoc.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.PrintSimpleReportDoc_PrintPage);
                    CNN.Print_Preview(Printdoc);
                }
            }
            // Cleared after the loop so later code does not see the last type's filter.
            this.filter = string.Empty;
            #endregion
        }
    }
}

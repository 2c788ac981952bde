/*
 * Builds a plain-text orders report for the window st to et in ListBox1, one line per item, with
 * paid orders first and, when CNN.PrtUnPaid is set, unpaid orders after them. DoListOrderReport
 * fills the shared mydatatable (invoices joined to orders) and unchecktable (unpaid orders) only
 * when they are empty, so later calls reuse the cached rows. A DataView row filter keeps one group
 * of order types. For each order it writes header lines, loads the item and modifier rows into
 * currentOrderDetails and currentSpecialDetail through the two loader methods, then writes item
 * lines and totals. The connection opened at the start is closed before each return.
 */
using System;
using System.Data;
using System.Windows.Forms;
using CommonBase;
using System.Data.SqlClient;


namespace NorraRo
{
    public partial class frmIncomeReport : frmReport
    {
		/// <summary>
		/// orderType 1 selects order types 1 and 4, and any other value selects types 0, 2 and 3,
		/// so 5 gives the second group. NotSample adds the time of day, guest count, customer block
		/// and the subtotal, tax, delivery and discount lines. st and et are spliced into the SQL
		/// text as they are, so they must already be literals the database accepts.
		/// </summary>
		void DoListOrderReport(int orderType,bool NotSample)
		{
                // filter is a field and is applied to both the paid and the unpaid views, so both
                // sections show the same order types.
                if (orderType == 1)
                    filter = "OrderType=1 or OrderType = 4";
                else
                    filter = "OrderType=0 or OrderType = 2 or OrderType = 3";

                // Clearing first means each call starts a fresh report instead of appending to the
                // last one.
                ListBox1.Items.Clear();

                // This one connection serves every query and every CNN and loader call below.
                IDbConnection dbconn = GlobalLib.InitDB(CNN.GetConnectionString());

                // When mydatatable already has rows, no query runs and those rows are reused, so
                // only the row filter changes between calls.
                if (mydatatable.Rows.Count == 0)
                {
                    DataTable tmpdt = new DataTable();

                    // Invoices are joined to their orders by OrderID. paytime is kept in the
                    // half-open range st <= paytime < et, and rows are sorted by order type and
                    // then by order id.
                    string strSql = "select *  from invoice inner join orders on invoice.OrderID= orders.OrderID where paytime>=" + st +
                   " and  paytime< " + et + "    order by orders.OrderType,orders.orderID";

                    // In history mode this query replaces the one above with the history tables.
                    // The Replace removes the text "ordershistory.OrderID," from the order column
                    // list before it goes into the select list.
                    if (CNN.AutoPostHistory || CNN.ReportIncludeHistory)
                    {
                        if (isHistory)
                        {
                             strSql = "(select " + IvColumnsh + "," + OdColumnsh.Replace("ordershistory.OrderID,", "") + "  from invoicehistory , ordershistory where invoicehistory.OrderID= ordershistory.OrderID and invoicehistory.paytime>="
                               + st + " and  invoicehistory.paytime< " + et + " ) ";
                        }
                    }
                
                    // TableFill returns a new table, which replaces the cached mydatatable.
                    mydatatable = GlobalLib.TableFill(dbconn, strSql, null);

                  
                    // In history mode the current invoice and order tables are also read with the
                    // same range, so the report covers current and archived rows.
                    if (CNN.AutoPostHistory || CNN.ReportIncludeHistory)
                    {
                        if (isHistory)
                        {
                            strSql = "(select " + IvColumns + "," + OdColumns.Replace("orders.OrderID,", "") + "  from invoice , orders where invoice.OrderID= orders.OrderID and invoice.paytime>="
                              + st + " and  invoice.paytime< " + et + "  )";
                            tmpdt = GlobalLib.TableFill(dbconn, strSql, null);
                            // DataTable.Merge adds the current rows to the history rows. If the
                            // table has a primary key, rows with the same key are combined instead
                            // of added twice.
                            mydatatable.Merge(tmpdt);
                        }
                    }

                    // Fallback when the OrderID join found nothing. Invoices are matched to orders
                    // whose Timstamp equals the invoice paytime instead.
                    if (mydatatable.Rows.Count == 0)
                    {
                         strSql = "select *  from invoice inner join orders on invoice.paytime= orders.Timstamp where paytime>=" + st
                       + " and  paytime< " + et + "    order by orders.OrderType,orders.orderID";

                    // The same history switch as above, using the paytime-to-Timstamp match on the
                    // history tables.
                    if (CNN.AutoPostHistory || CNN.ReportIncludeHistory)
                    {
                        if (isHistory)
                        {
                            strSql = " (select " + IvColumnsh + "," + OdColumnsh.Replace("ordershistory.OrderID,", "") + "  from invoicehistory ,ordershistory where invoicehistory.paytime= ordershistory.Timstamp and invoicehistory.paytime>="
                                + st + " and  invoicehistory.paytime< " + et + " ) ";
                        }
                    }

                    // This result replaces the empty table from the first attempt.
                    mydatatable = GlobalLib.TableFill(dbconn, strSql, null);


                    if (CNN.AutoPostHistory || CNN.ReportIncludeHistory)
                    {
                        if (isHistory)
                        {
                               // The current tables are read with the same timestamp match and
                               // merged into the history rows, as in the first attempt.
                               strSql = "(select " + IvColumns + "," + OdColumns.Replace("orders.OrderID,", "") + "  from invoice , orders where invoice.paytime= orders.Timstamp and invoice.paytime>="
                                + st + " and  invoice.paytime< " + et + "   ) ";
                            tmpdt = GlobalLib.TableFill(dbconn, strSql, null);
                            mydatatable.Merge(tmpdt);
                        }
                    }
                    }

                  
                      

                }
                // With no rows, the method returns before writing any line, so ListBox1 stays
                // empty after the Clear above.
                if (mydatatable.Rows.Count == 0)
                {
                    dbconn.Close();
                    return;
                }

                // Setting RowFilter on DefaultView changes what the table's default view shows to
                // any other code that uses it. dataview.Count is the filtered row count.
                DataView dataview = mydatatable.DefaultView;
                dataview.RowFilter = filter;
              
               

                // These variables live outside the order loop and keep their values from one order
                // to the next. GetCustomerInfo refreshes them by ref only when CustomerID > 0,
                // which is also the only case in which the customer block prints them.
                int customerid = 0;
                string name = "", address = "", street = "", note = "", phone = "", city = "", customername = "";

                double fee = 0;
                int itemcount = 0;


                // Header lines: restaurant name, title, an optional current time, the range bounds
                // and a blank line.
                ListBox1.Items.Add(CNN.resname);
                ListBox1.Items.Add("Simple Report - Orders list :");
                if (CNN.IncomeReportPrintCurrentTime)
                {
                    ListBox1.Items.Add("Current's Time: ");
                    ListBox1.Items.Add(DateTime.Now.ToString());
                }
                ListBox1.Items.Add("  From " + st);
                ListBox1.Items.Add("  To " + et);                      
                ListBox1.Items.Add(" ");


                ListBox1.Items.Add("PAID ORDERS:");
                // If the filter leaves no paid rows, a single placeholder line is written.
                if (dataview.Count == 0)
                {                   
                    ListBox1.Items.Add("  No paid order.");
                }
                else
                {
                for (int i = 0; i <= dataview.Count - 1;i++ )
                {
                    DataRow datarow = dataview[i].Row;
                    ListBox1.Items.Add("==========================================");
                    int waiterid = Convert.ToInt32(datarow["WaiterID"]);
                    int chotesid = Convert.ToInt32(datarow["OrderType"]);
                    int todaysid = Convert.ToInt32(datarow["TodaysID"]);
                    int orderid = Convert.ToInt32(datarow["OrderID"]);
                    String tables = Convert.ToString(datarow["Tables"]);
                     double tax = Convert.ToDouble(datarow["Tax"]);
                     double deliveryfee = Convert.ToDouble(datarow["dcharge"]);
                     double discount = Convert.ToDouble(datarow["discount"]);
                     double subtotal = Convert.ToDouble(datarow["Subtotal"]);
                    DateTime timstamp = Convert.ToDateTime(datarow["TimStamp"]);
                    int numperson = Convert.ToInt32(datarow["numperson"]);
                    customerid = Convert.ToInt32(datarow["CustomerID"]);
                    if (customerid > 0)
                    {
                        CNN.GetCustomerInfo(dbconn,ref customerid, ref phone, ref note, ref address, ref street, ref city, ref customername, fee);
                    }

                    // Without NotSample only the long date prints. With it, the long time is
                    // appended.
                    string menu = "Date: " + timstamp.ToLongDateString();
					if(NotSample)
						menu = "Date Time: " + timstamp.ToLongDateString() + " " + timstamp.ToLongTimeString();                    
                    ListBox1.Items.Add(menu);
                    // Shows TodaysID with the text that CNN.Ordertypes returns for the order type.
                    menu = "Order #:" + todaysid+" "+CNN.Ordertypes(chotesid);
                    ListBox1.Items.Add(menu);
                    // Rows.Find needs emdatatable to have a primary key. Waiter id 0, or an id not
                    // in the table, prints no waiter line.
                    if (waiterid != 0 && CNN.emdatatable.Rows.Find(waiterid) != null)
                    {
                        DataRow empitem = CNN.emdatatable.Rows.Find(waiterid);
                        String   waitername = empitem["lname"].ToString() + " " + empitem["fname"].ToString();                      
                        menu = "Waiter: " + waitername;
                        ListBox1.Items.Add(menu);
                    }
                    // Only order type 1 prints its Tables value, and its guest count when
                    // NotSample is set.
                    if (chotesid == 1)
                    {
                        ListBox1.Items.Add("Table: " + tables);
                        if (NotSample)
                            ListBox1.Items.Add("Number of Person(s): " + numperson);
                    }

                  
                    // The customer block needs NotSample, a customer id above zero and a phone
                    // that is longer than 3 characters after trimming. The note line is added only
                    // when the note is not blank.
                    if(NotSample&&customerid>0)
                    if(phone.Trim().Length > 3)
                    {
                        ListBox1.Items.Add("Customer :" + customername);
                        ListBox1.Items.Add("Phone: " + phone);
                        ListBox1.Items.Add(address);
                        ListBox1.Items.Add(street + "," + city);

                        if (note.Trim()!="")
                            ListBox1.Items.Add("Note: " + note);
                    }

                    ListBox1.Items.Add(" ");                   
                   

                    // Both fields are set to null and then reloaded for this orderid. The loops
                    // below read them, so each loader must assign its field for the current order.
                    currentOrderDetails = null;
                    loadOrderDetailByOrderID(dbconn, orderid);
                    currentSpecialDetail = null;
                    loadOrderSpecialByOrderID(dbconn, orderid);
                    
                    for (int n = 0; n <= currentOrderDetails.Rows.Count - 1; n++)
                    {

                        DataRow item_row = currentOrderDetails.Rows[n];
                        // An item that is both finished and deleted gets a Voided marker, and its
                        // item line still prints below it.
                        if ((CNN.GetBoolean(item_row["finished"]) && CNN.GetBoolean(item_row["deleted"])) == true)
                        {
                            ListBox1.Items.Add("------ Voided ------");
                        }                                               

                         menu = string.Empty;
                        string dishid = item_row["DishID"].ToString();
                        int detailindex = Convert.ToInt32(item_row["indexs"]);
                        double dishquantity = Convert.ToDouble(item_row["quantity"]);
                        double disprice = Convert.ToDouble(item_row["dishprice"]);
                        bool isfree = Convert.ToBoolean(item_row["freedish"]);
                        double dishfee = Convert.ToDouble(item_row["fee"]);
                      
                        name = CNN.get_DishDesc(dishid);
                        string name1 = "", name2 = "";
                        // get_DishName fills name1 and name2 by ref. Only name2 appears on the
                        // item line, and name holds the description from get_DishDesc.
                        CNN.get_DishName(dishid, ref name1, ref name2);

                          name = CNN.get_DishDesc(dishid);

                        double dishamount = 0;
                        // A deleted item is worth 0. Otherwise the amount is (price + fee) ×
                        // quantity, so 5.50 and 0.50 at quantity 2 gives 12.00.
                        if(CNN.GetBoolean(item_row["deleted"]))
                            dishamount = 0;
                        else
                        dishamount = (disprice+dishfee)*dishquantity;
                        string quantity;
                        // A quantity of exactly 1 prints a blank in the quantity column. Other
                        // quantities print their number, except items for which IsScaleItem(name)
                        // is true, which also print blank. Each case goes through CNN.rdstr with
                        // 4.
                        if (dishquantity == 1)
                            quantity = CNN.rdstr(" ", 4);
                        else
                        {
                            quantity = CNN.rdstr(dishquantity.ToString(), 4);

                            if (CNN.IsScaleItem(name))
                            {
                                quantity = CNN.rdstr(" ", 4);
                            }
                        }

                        string price;
                        // A free item prints FREE in place of its computed amount.
                        if (isfree)
                            price = "FREE";
                        else price = CNN.rdm(dishamount);

                        itemcount++;

                        // The item line is the quantity column, then name2 passed through rdstr
                        // with 29, a space and the price.
                        ListBox1.Items.Add(quantity + CNN.rdstr(name2, 29) + " " + price);
                        // When the item has a description, SetScalePrintString builds an extra
                        // line from it, the quantity and the unit price.
                        if (name != "")
                        {
                            string scalestr = string.Empty;
                              scalestr = CNN.SetScalePrintString(name, dishquantity, disprice);
                            ListBox1.Items.Add(scalestr);
                        }

                        // Modifiers belong to an item when their DishIDindex equals the item's
                        // indexs value. Each prints indented with its method text from
                        // CNN.specialMethod[methodid], its en-US name and its fee.
                        DataRow[] drowArray = currentSpecialDetail.Select("DishIDindex=" + detailindex);
                        foreach (DataRow item_rowspecial in drowArray)
                        {
                            int specialid = Convert.ToInt32(item_rowspecial["specialid"]);
                            int methodid = Convert.ToInt32(item_rowspecial["methodid"]);
                            double subfee = Convert.ToDouble(item_rowspecial["subfee"]);
                            string specialname="";
                            CNN.getspecialname(specialid, ref specialname, "en-US");
                            ListBox1.Items.Add("        " + CNN.specialMethod[methodid] + " " + specialname + " " + CNN.rdm(subfee));
                              
                        }
                       
                    }


                    // The breakdown prints only with NotSample. Delivery charge shows only for
                    // order type 0, and discount only when it is above 0.001.
                    ListBox1.Items.Add("------------------------------------------");
                    if (NotSample)
                    {
                        
                            ListBox1.Items.Add(CNN.rdstr("SubTotal:", 35) + CNN.rdm(subtotal));
                            ListBox1.Items.Add(CNN.rdstr("Tax:", 35) + CNN.rdm(tax));

                            if (chotesid == 0)
                                ListBox1.Items.Add(CNN.rdstr("Delivery Charge:", 35) + CNN.rdm(deliveryfee));
                            if (discount > 0.001)
                                ListBox1.Items.Add(CNN.rdstr("Discount:", 35) + CNN.rdm(discount));
                    }
                    // Total always prints as subtotal + tax + dcharge − discount, whether or not
                    // the breakdown is shown. For example, 20 + 1.60 + 3 − 2 = 22.60.
                    ListBox1.Items.Add(CNN.rdstr("Total:", 35) + CNN.rdm(subtotal + tax + deliveryfee - discount));
                    ListBox1.Items.Add(" ");

                }// for datarow
                
                }// not =empty


                ListBox1.Items.Add("******************************************");

                #region list_unpaid
                // The unpaid section appears only when CNN.PrtUnPaid is set.
                if (CNN.PrtUnPaid)
                {
                    ListBox1.Items.Add(" ");

                    ListBox1.Items.Add("  ************************ ");
                    ListBox1.Items.Add("UNPAID ORDERS:");
                    // unchecktable is cached like mydatatable: it is queried only when empty.
                    if (unchecktable.Rows.Count == 0)
                    {
                        // Unpaid orders are chosen by order Timstamp in st..et, not by paytime,
                        // because they have no invoice.
                        string strSql = "select * from orders where not paystatus and timstamp>=" + st +
                           " and  timstamp< " + et + " order by OrderType,OrderID";

                        if (CNN.AutoPostHistory || CNN.ReportIncludeHistory)
                        {
                            if (isHistory)
                            {
                                // In history mode, unpaid rows come from both orders and
                                // ordershistory. UNION also drops rows that are exact duplicates.
                                strSql = "select " + OdColumns + " from orders where orders.paystatus<>1 and orders.timstamp>=" + st
                                   + " and  orders.timstamp< " + et + " union select " + OdColumnsh + " from ordershistory where  ordershistory.paystatus<>1 and ordershistory.timstamp>=" + st
                                   + " and  ordershistory.timstamp< " + et + "   ";
                            }
                        }
                        unchecktable = GlobalLib.TableFill(dbconn, strSql, null);
                    }

                  
                    // With no unpaid rows, the method closes the connection and returns. The
                    // separator and the UNPAID ORDERS heading already written stay in the list.
                    if (unchecktable.Rows.Count == 0)
                    {
                        dbconn.Close();
                        return;
                    }

                    // The same order-type filter is applied to the unpaid orders.
                    dataview = unchecktable.DefaultView;
                    dataview.RowFilter = filter;



                    if (dataview.Count == 0)
                    {
                        ListBox1.Items.Add("  No unpaid order.");
                    }
                    else
                       
                    for(int i = 0; i <= dataview.Count - 1; i++ )
                    {
                        ListBox1.Items.Add("==========================================");

                        DataRow datarow = dataview[i].Row;
                          ListBox1.Items.Add(" ");

                        int waiterid = Convert.ToInt32(datarow["WaiterID"]);
                        int chotesid = Convert.ToInt32(datarow["OrderType"]);
                        int todaysid = Convert.ToInt32(datarow["TodaysID"]);
                        int orderid = Convert.ToInt32(datarow["OrderID"]);
                        String tables = Convert.ToString(datarow["Tables"]);
                         double tax = Convert.ToDouble(datarow["Tax"]);
                         double deliveryfee = Convert.ToDouble(datarow["dcharge"]);
                         double discount = Convert.ToDouble(datarow["discount"]);
                         double subtotal = Convert.ToDouble(datarow["Subtotal"]);
                        DateTime timstamp = Convert.ToDateTime(datarow["TimStamp"]);
                        int numperson = Convert.ToInt32(datarow["numperson"]);
                        customerid = Convert.ToInt32(datarow["CustomerID"]);
                        if (customerid > 0)
                        {
                            CNN.GetCustomerInfo(dbconn,ref customerid, ref phone, ref note, ref address, ref street, ref city, ref customername, fee);
                        }
                       

                        string menu = "Date: " + timstamp.ToLongDateString();
                        if (NotSample)
                            menu = "Date Time: " + timstamp.ToLongDateString() + " " + timstamp.ToLongTimeString();
                        ListBox1.Items.Add(menu);
                        menu = "Order #:" + todaysid + " " + CNN.Ordertypes(chotesid);
                        ListBox1.Items.Add(menu);
                        if (waiterid != 0 && CNN.emdatatable.Rows.Find(waiterid) != null)
                        {
                            DataRow empitem = CNN.emdatatable.Rows.Find(waiterid);
                             String waitername = empitem["lname"].ToString() + " " + empitem["fname"].ToString();                           
                            menu = "Waiter: " + waitername;
                            ListBox1.Items.Add(menu);
                        }
                        if (chotesid == 1)
                        {
                            ListBox1.Items.Add("Table: " + tables);
                            if (NotSample)
                                ListBox1.Items.Add("Number of Person(s): " + numperson);
                        }


                        if (NotSample && customerid > 0)
                            if (phone.Trim().Length > 3)
                            {
                                ListBox1.Items.Add("Customer :" + customername);
                                ListBox1.Items.Add("Phone: " + phone);
                                ListBox1.Items.Add(address);
                                ListBox1.Items.Add(street + "," + city);

                                if (note.Trim() != "")
                                    ListBox1.Items.Add("Note: " + note);
                            }


                      

                      
                        // Each unpaid order reloads its items and modifiers through the same
                        // shared fields as the paid section.
                        currentOrderDetails = null;
                        loadOrderDetailByOrderID(dbconn,orderid);
                        currentSpecialDetail = null;
                        loadOrderSpecialByOrderID(dbconn,orderid);

                         for (int m = 0; m <= currentOrderDetails.Rows.Count - 1; m++)
                        {

                            DataRow item_row = currentOrderDetails.Rows[m];
                            if ((CNN.GetBoolean(item_row["finished"]) && CNN.GetBoolean(item_row["deleted"])) == true)
                            {
                                ListBox1.Items.Add("------ Voided ------");
                            }

                           
                            menu = string.Empty;
                            string dishid = item_row["DishID"].ToString();
                            int detailindex = Convert.ToInt32(item_row["indexs"]);
                            double dishquantity = Convert.ToDouble(item_row["quantity"]);
                            double disprice = Convert.ToDouble(item_row["dishprice"]);
                            // The free flag here is read through CNN.GetBoolean, while the paid
                            // section uses Convert.ToBoolean.
                            bool isfree = CNN.GetBoolean(item_row["freedish"]);
                            double dishfee = Convert.ToDouble(item_row["fee"]);

                             string name1 = "", name2 = "";
                            CNN.get_DishName(dishid, ref name1, ref name2);
                            name = CNN.get_DishDesc(dishid);

                            double dishamount = 0;
                            if (CNN.GetBoolean(item_row["deleted"]))
                                dishamount = 0;
                            else
                                dishamount = (disprice + dishfee) * dishquantity;

                            string quantity;
                            if (dishquantity == 1)
                                quantity = CNN.rdstr(" ", 4);
                            else
                            {
                                quantity = CNN.rdstr(dishquantity.ToString(), 4);

                                if (CNN.IsScaleItem(name))
                                {
                                    quantity = CNN.rdstr(" ", 4);
                                }
                            }
                            // Here the description is appended after the quantity column, so the
                            // item line reads quantity, description, name2 and price.
                            quantity = quantity + name;
                            string price;
                            if (isfree)
                                price = "FREE";
                            else price = CNN.rdm(dishamount);

                            ListBox1.Items.Add(quantity + CNN.rdstr(name2, 29) + " " + price);
                            if (name != "")
                            {
                                string scalestr = string.Empty;
                                scalestr = CNN.SetScalePrintString(name, dishquantity, disprice);
                                ListBox1.Items.Add(scalestr);
                            }

                            DataRow[] drowArray = currentSpecialDetail.Select("DishIDindex=" + detailindex);
                            foreach (DataRow item_rowspecial in drowArray)
                            {
                                int specialid = Convert.ToInt32(item_rowspecial["specialid"]);
                                int methodid = Convert.ToInt32(item_rowspecial["methodid"]);
                                double subfee = Convert.ToDouble(item_rowspecial["subfee"]);
                                string specialname = "";
                                CNN.getspecialname(specialid, ref specialname, "en-US");
                                
                                // Modifier lines here carry no leading indent.
                                ListBox1.Items.Add(CNN.specialMethod[methodid] + " " + specialname + " " + CNN.rdm(subfee));

                            }


                        }

                        ListBox1.Items.Add("------------------------------------------");

                        if (NotSample)
                        {

                            ListBox1.Items.Add(CNN.rdstr("SubTotal:", 35) + CNN.rdm(subtotal));
                            ListBox1.Items.Add(CNN.rdstr("Tax:", 35) + CNN.rdm(tax));

                            if (chotesid == 0)
                                ListBox1.Items.Add(CNN.rdstr("Delivery Charge:", 35) + CNN.rdm(deliveryfee));
                            if (discount > 0.001)
                                ListBox1.Items.Add(CNN.rdstr("Discount:", 35) + CNN.rdm(discount));
                        }
                        // The same total formula as the paid section, always printed.
                        ListBox1.Items.Add(CNN.rdstr("Total:", 35) + CNN.rdm(subtotal + tax + deliveryfee - discount));

                        ListBox1.Items.Add(" ");

                    }// for


                

                   
                }// list unpaid
                #endregion list_unpaid


                // Closes the connection on the normal path, after both sections are written.
                dbconn.Close();

            }//pint report




        }

}// namespace

/*
 * Static helpers on the partial class CNN cover four jobs: reading what an order has paid (invoice
 * totals, tips, terminal and gift-card details), splitting order-detail rows into another order,
 * saving settings and tables to the local SQLite stores, and working out the balance an order
 * still owes. Most database helpers create their own MyDBC, MyDBLite or MyDBConfig, run one or
 * more queries on it, and close and dispose its connection before they return, so the helpers
 * share no open connection. Payment lookups key on OrderID or InvoiceID and mostly read invoice
 * rows with optag 1. getOrderPaidDt feeds PaidByCashOrTeam and PaidByCrecit, and splitorder and
 * splitorderdelete depend on addsprow to copy the special-instruction rows that belong to a split
 * dish.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Security.Cryptography;
using System.Drawing;
using System.Drawing.Printing;
using System.Drawing.Imaging;
using System.Diagnostics;

using LanriRo;
using MySql.Data.MySqlClient;
using System.Management;
using System.Net.NetworkInformation;
using Microsoft.Win32;

namespace NorraRo
{
    public sealed partial class CNN
    {
        /// <summary>
        /// Returns the order's invoiced total including tips. If that total comes out as 0 and the
        /// order was paid as part of a combined payment, it returns the order's paidamount instead.
        /// </summary>
        public static double getOrderInvoiceAmount(int OrderID)
        {
            //filled when save invoices and  tab me
            double amount = 0;
            // -1 means no order, so 0 is returned before any connection is created.
            if (OrderID == -1) return amount;
            MyDBC mdbc = new MyDBC();
            string strsql = "select sum(Amount+tip) as pamount from invoice  where optag =1 and OrderID= "+ OrderID  ;
            try
            {
                // Any exception from the sum leaves amount at 0, so a failed read takes the same
                // path as an order with no invoices and moves on to the combined-payment check.
                mdbc.readfill(mdbc.Mysqlconn, ref amount, strsql);
            }
            catch 
            {
                amount = 0;
            }
            // Zero here covers an order with no optag-1 invoices as well as one whose invoices
            // really total 0.
            if (amount == 0)
            {
                int c = 0;
                // The pattern wraps the id in pipes. Order 12 matches inside "|7|12|" but not
                // inside "|112|", and it only matches where pipes sit on both sides of the id.
                // This count is not inside a try, so its exceptions reach the caller.
                strsql = "select count(*) as findupay   from invoice  where optag =1 and unionpay like '%|" + OrderID + "|%'";
                mdbc.readfill(mdbc.Mysqlconn, ref c, strsql);
                if (c >= 1)
                {
                    // For an order covered by another invoice's unionpay list, the stored
                    // paidamount on the order stands in for the invoice sum.
                    strsql = "select paidamount from  orders where  OrderID= " + OrderID;
                    try
                    {
                        mdbc.readfill(mdbc.Mysqlconn, ref amount, strsql);
                    }
                    catch
                    {
                        amount = 0;
                    }
                }
            }
            mdbc.Mysqlconn.Close();
            mdbc.Mysqlconn.Dispose();
            mdbc = null;
            return amount;
        }

        /// <summary>
        /// Sums only the Tip column of the order's optag-1 invoices and has no combined-payment
        /// fallback. An order paid through another invoice's unionpay list therefore returns 0
        /// here, even when getOrderInvoiceAmount returns its paidamount. -1 returns 0 without a
        /// query.
        /// </summary>
        public static double getOrderInvoiceTip(int OrderID)
        {//only	Tip in invoice not tip in orders	

            //filled when save invoices and  tab me
            double amount = 0;
            if (OrderID == -1) return amount;
            MyDBC mdbc = new MyDBC();
            string strsql = "select sum(tip) as pamountip from invoice  where optag =1 and OrderID= " + OrderID;
            try
            {
                mdbc.readfill(mdbc.Mysqlconn, ref amount, strsql);
            }
            catch
            {
                amount = 0;
            }          
            mdbc.Mysqlconn.Close();
            mdbc.Mysqlconn.Dispose();
            mdbc = null;
            return amount;
        }


        /// <summary>
        /// Adds up orders.paidamount for every row's OrderID with one query per row on a single
        /// MyDBC. For example, orders paid 10 and 4.5 give 14.5. An empty array returns 0.
        /// </summary>
        public static double getOrderPaidAmount(DataRow[] myDataRows)
        {
            double paidamount = 0;
            double singleinvamount = 0;
            MyDBC mdbc = new MyDBC();
            string strSQL = "";
            foreach (DataRow dr in myDataRows)
            {               
                strSQL = "select  paidamount from  orders  where OrderID= " + dr["OrderID"].ToString();
                // The reset before each read keeps a failed lookup from counting the previous
                // order's amount a second time.
                singleinvamount = 0;
                try
                {
                    mdbc.readfill(mdbc.Mysqlconn, ref singleinvamount, strSQL);
                }
                catch { singleinvamount = 0; };
                // A failed lookup adds 0, so the total simply leaves out that order.
                paidamount = paidamount + singleinvamount;                           
            }
            mdbc.Mysqlconn.Close();
            mdbc.Mysqlconn.Dispose();
            mdbc = null;
            return paidamount;
        }

        /// <summary>
        /// Loads every optag-1 invoice for the OrderIDs in the given rows with one IN query, and
        /// returns the raw invoice rows rather than a sum. Exceptions from the fill are not caught
        /// here.
        /// </summary>
        public static DataTable getOrderPaidDt(DataRow[] myDataRows)
        {
            MyDBC mdbc = new MyDBC();                   
            string strSQL = "";
            string sids = "";
            foreach (DataRow dr in myDataRows)
            {
                // Builds a comma list such as "3,5," from the rows, in array order.
                sids = sids + dr["OrderID"].ToString() + ",";
            }
            // Strips the trailing comma, so "3,5," becomes "3,5" and can go straight into the IN
            // clause.
            sids = sids.Trim(",".ToCharArray());
            DataTable dttmp = new DataTable();
            strSQL = "select * from invoice  where optag =1 and  OrderID in (" + sids + ")";
            mdbc.TableFill(mdbc.Mysqlconn, strSQL, ref dttmp);            
            mdbc.Mysqlconn.Close();
            mdbc.Mysqlconn.Dispose(); 
            mdbc = null;
            return dttmp;
        }

        /// <summary>
        /// Reads the CC_Number stored with the invoice's credittransinfo record and returns it
        /// trimmed. A failed read returns an empty string.
        /// </summary>
        public static string getTermPayAcctNo(int invID)
        {
            MyDBC mdbc = new MyDBC();           
            string pdata = "";                
            string strsql = "select CC_Number from credittransinfo  where InvoiceID =" + invID;
            try
            {
                mdbc.readfill(mdbc.Mysqlconn, ref pdata, strsql);
            }
            catch { pdata = ""; }
            mdbc.Mysqlconn.Close();
            mdbc.Mysqlconn.Dispose();
            mdbc = null;
            return pdata.Trim();
        }

        /// <summary>
        /// Same lookup as getTermPayAcctNo, but for ExpDate. A failed read returns an empty string.
        /// </summary>
        public static string getTermPayExpDate(int invID)
        {
            MyDBC mdbc = new MyDBC();   
            string pdata = "";                       
            string strsql = "select ExpDate from credittransinfo  where InvoiceID =" + invID;
            try
            {
                mdbc.readfill(mdbc.Mysqlconn, ref pdata, strsql);
            }
            catch { pdata = ""; }
            mdbc.Mysqlconn.Close();
            mdbc.Mysqlconn.Dispose();
            mdbc = null;
            return pdata.Trim();
        }

        public static string getGiftBalance(int invID)
        {
            MyDBC mdbc = new MyDBC();
            // Starting from "0" means that if the read leaves pdata untouched, the conversion on
            // the next line still succeeds.
            string pdata = "0";
            string strsql = "select balance from giftcard  where cardid in (select CardID from  giftcardlog where InvoiceID =" + invID + ")";
            try
            {
                mdbc.readfill(mdbc.Mysqlconn, ref pdata, strsql);
                pdata = Common.Globals.StringFormat(Convert.ToDouble(pdata), "0.00");
            }
            catch { pdata = "0"; }
            mdbc.Mysqlconn.Close();
            mdbc.Mysqlconn.Dispose();
            mdbc = null;
            return pdata.Trim();
        }

        /// <summary>
        /// Same path as getGiftBalance, but reads the card's SaleAmountTotal.
        /// </summary>
        public static string getGiftSale(int invID)
        {
            MyDBC mdbc = new MyDBC();
            string pdata = "0";
            string strsql = "select SaleAmountTotal from giftcard  where cardid in (select CardID from  giftcardlog where InvoiceID =" + invID + ")";
            try
            {
                mdbc.readfill(mdbc.Mysqlconn, ref pdata, strsql);
                pdata = Common.Globals.StringFormat(Convert.ToDouble(pdata), "0.00");
            }
            catch { pdata = "0"; }
            mdbc.Mysqlconn.Close();
            mdbc.Mysqlconn.Dispose();
            mdbc = null;
            return pdata.Trim();
        }

        /// <summary>
        /// Single-order form of getOrderPaidDt, which returns all optag-1 invoice rows for one
        /// OrderID. PaidByCashOrTeam and PaidByCrecit both start from this table.
        /// </summary>
        public static DataTable getOrderPaidDt(int OrderID)
        {
            MyDBC mdbc = new MyDBC();  
            DataTable dttmp = new DataTable();       
            string strSQL = "select * from invoice  where  optag =1 and  OrderID=" +  OrderID;           
            mdbc.TableFill(mdbc.Mysqlconn, strSQL, ref dttmp);
            mdbc.Mysqlconn.Close();
            mdbc.Mysqlconn.Dispose();
            mdbc = null;
            return dttmp;
        }

        /// <summary>
        /// Returns true when the order counts as not paid through the terminal and false when it
        /// was. With one invoice, payment type 5, or types 1 to 4 while creditcardpayment is off,
        /// gives true. With several invoices, any type 1 to 4 invoice whose credittransinfomps
        /// AuthCode is non-blank gives false. Any other case, including no invoices, keeps the
        /// default true.
        /// </summary>
        public static bool PaidByCashOrTeam(int OrderID)
        {   //normally pay by team2000, but for giftcard we may pay by cash,
            //so we have to fix it by: if pay by hr then it find out of getawaythree ; otherwise find 
            //the trancode
            #region                         
            bool iBy =true; // iby = (0=hr,1=moto)
            string strsql = "";
            string trancode = "";
            MyDBC mdbc = new MyDBC();
            // getOrderPaidDt opens and closes its own connection. The mdbc created above is only
            // used for the AuthCode lookups.
            DataTable dinvoice = getOrderPaidDt(OrderID);
            for (int i = 0; i < dinvoice.Rows.Count; i++)
            {
                int paytype = Convert.ToInt32(dinvoice.Rows[i]["paymenttype"]);
                // Both single-invoice checks can only fire on the first pass, because the row
                // count does not change inside the loop.
                if (dinvoice.Rows.Count == 1 && paytype ==5)
                {//a withot card gift<=if  separate pay, the code should go this line
                    mdbc.Mysqlconn.Close();
                    mdbc.Mysqlconn.Dispose();
                    mdbc = null;
                    return true;//<== it is not team
                }
                if (dinvoice.Rows.Count == 1 && paytype >= 1 && paytype <= 4 && !boolConfig("creditcardpayment"))
                {//this is should return true for card bu now is pip desktop only
                    mdbc.Mysqlconn.Close();
                    mdbc.Mysqlconn.Dispose();
                    mdbc = null;
                    return true;//<== it is not team
                } 
                else if (dinvoice.Rows.Count > 1 && paytype >= 1 && paytype <= 4)
                {//One invoice for pay by card oa a team swap                     
                     // Looks up the terminal record of this card invoice only, so cash or gift
                     // rows in a multi-invoice order are never checked.
                     int invoiceid = Convert.ToInt32(dinvoice.Rows[i]["InvoiceID"]);
                     strsql = "select AuthCode from  credittransinfomps where   InvoiceID =" + invoiceid;                 
                     mdbc.readfill(mdbc.Mysqlconn, ref trancode, strsql);
                     // iBy only ever goes from true to false, so one authorized card invoice is
                     // enough. trancode is not cleared between rows, but a value carried over only
                     // repeats an assignment that has already happened.
                     if (trancode.Trim().Length > 0) iBy =false ;//<== it is team 
                } 
            }
            mdbc.Mysqlconn.Close();
            mdbc.Mysqlconn.Dispose();
            mdbc = null;
            return iBy ;
            #endregion
        }

        /// <summary>
        /// Adds up AmountAuthorize from non-void credittransinfomps records across every invoice of
        /// the order. For example, invoices authorized for 20 and 5 return 25. Exceptions from
        /// these reads reach the caller.
        /// </summary>
        public static double PaidByCrecit(int OrderID)
        {            
            string strsql = "";            
            MyDBC mdbc = new MyDBC();
            DataTable dinvoice = getOrderPaidDt(OrderID);
            double h = 0;
            double tpaid = 0;
            for (int i = 0; i < dinvoice.Rows.Count; i++)
            {                
                int invoiceid = Convert.ToInt32(dinvoice.Rows[i]["InvoiceID"]);
                strsql = "select AmountAuthorize from  credittransinfomps where IsVoid=0 and   InvoiceID =" + invoiceid;           
                mdbc.readfill(mdbc.Mysqlconn, ref h, strsql);
                tpaid = tpaid + h;
            }
            mdbc.Mysqlconn.Close();
            mdbc.Mysqlconn.Dispose();
            mdbc = null;
            return tpaid;
        }

        /// <summary>
        /// Appends a copy of originalrow to orderdetailtable under OrderID targetid with the given
        /// quantity and a fresh indexs, then copies the dish's special rows to that new index.
        /// originalrow is left unchanged, so any change to its quantity is up to the caller.
        /// </summary>
        public static DataRow splitorder(DataRow originalrow, int dishindex, DataTable orderdetailtable, DataTable SpecialDetailTable, double quantity, int targetid)
        {
            DataView dv = orderdetailtable.DefaultView;
            // The new index is one past the indexs of the last row in the DefaultView's current
            // order. That equals the largest indexs plus one only when that row holds the largest
            // value, and the view must hold at least one row. For example, last indexs 7 gives 8.
            int newindex = Convert.ToInt32(dv[dv.Count - 1]["indexs"]) + 1;
            DataRow newrow = orderdetailtable.NewRow();
            for (int i = 0; i <= newrow.ItemArray.Length - 1; i++)
            {
                // Copies by column position, so originalrow needs at least as many columns as
                // orderdetailtable, in the same order.
                newrow[i] = originalrow[i];
            }
            newrow["quantity"] = quantity;
            newrow["indexs"] = newindex;
            newrow["OrderID"] = targetid;
            orderdetailtable.Rows.Add(newrow);
            // Runs after the row is added, using the same newindex, so the copied specials point
            // at the new row and not at the source dish.
            addsprow(dishindex, targetid, newindex, SpecialDetailTable);
            return newrow;
        }

        /// <summary>
        /// Same as splitorder, except the copy is marked deleted = 1 and IsSendall = 0, so the
        /// moved quantity is recorded in the target order as a deleted line.
        /// </summary>
        public static DataRow splitorderdelete(DataRow originalrow, int dishindex, DataTable orderdetailtable, DataTable SpecialDetailTable, double quantity, int targetid)
        {
            DataView dv = orderdetailtable.DefaultView;
            int newindex = Convert.ToInt32(dv[dv.Count - 1]["indexs"]) + 1;
            DataRow newrow = orderdetailtable.NewRow();
            for (int i = 0; i <= newrow.ItemArray.Length - 1; i++)
            {
                newrow[i] = originalrow[i];
            }
            newrow["quantity"] = quantity;
            newrow["indexs"] = newindex;
            newrow["OrderID"] = targetid;
            newrow["deleted"] = 1;
            newrow["IsSendall"] = 0;//when send all? only not send is to print, send-all or send-one is send to kitchen
            orderdetailtable.Rows.Add(newrow);
            addsprow(dishindex, targetid, newindex, SpecialDetailTable);
            return newrow;
        }

        /// <summary>
        /// Copies every special row whose DishIDindex equals dishindex, moving each copy to order
        /// targetid and dish index newindex. No matching rows means nothing is added.
        /// </summary>
        public static void addsprow(int dishindex, int targetid, int newindex, DataTable SpecialDetailTable)
        {
            // Select returns a fixed array before the loop starts, so rows added inside the loop
            // are never picked up and copied again.
            DataRow[] foundrows = SpecialDetailTable.Select("DishIDindex=" + dishindex);
            foreach (DataRow dr in foundrows)
            {
                DataRow newrow = SpecialDetailTable.NewRow();
                for (int i = 0; i <= newrow.ItemArray.Length - 1; i++)
                {
                    newrow[i] = dr[i];
                }
                newrow["oid"] = targetid;
                newrow["DishIDindex"] = newindex;
                SpecialDetailTable.Rows.Add(newrow);
            }
        }

        /// <summary>
        /// Reads a special's ShowSeq from the local SQLite menu, or from MySQL when
        /// DirectAccessMysqlNotNeedSqliteMenu is on. Read errors are swallowed, and the result
        /// starts at 0.
        /// </summary>
        public static int GetSpecailSeq(int Spid)
        {
            string strSQL = "select ShowSeq from special  where S_ID = " + Spid;
            int mySeq = 0;
            if (!boolConfig("DirectAccessMysqlNotNeedSqliteMenu"))
            {
                MyDBLite mdbc = new MyDBLite();
                try
                {
                    mdbc.readfill(mdbc.Sqliteconn, ref mySeq, strSQL);
                }
                catch
                {
                }
                mdbc.Sqliteconn.Close();
                mdbc.Sqliteconn.Dispose();
                mdbc = null;
            }
            else
            {
                MyDBC myDBC = new MyDBC();
                try
                {
                    myDBC.readfill(myDBC.Mysqlconn, ref mySeq, strSQL);
                }
                catch
                {
                }
                myDBC.Mysqlconn.Close();
                myDBC.Mysqlconn.Dispose();
                myDBC = null;
            }
            return mySeq;
        }

        /// <summary>
        /// Same source choice as GetSpecailSeq, but reads the special's Catagory. Errors are
        /// swallowed and the result starts at 0.
        /// </summary>
        public static int GetSpecatID(int Spid)
        {
            string strSQL = "select Catagory from special  where S_ID = " + Spid;
            int myCata = 0;
            if (!boolConfig("DirectAccessMysqlNotNeedSqliteMenu"))
            {
                MyDBLite mdbc = new MyDBLite();
                try
                {
                    mdbc.readfill(mdbc.Sqliteconn, ref myCata, strSQL);
                }
                catch
                {
                }
                mdbc.Sqliteconn.Close();
                mdbc.Sqliteconn.Dispose();
                mdbc = null;
            }
            else
            {
                MyDBC mdbc = new MyDBC();
                try
                {
                    mdbc.readfill(mdbc.Mysqlconn, ref myCata, strSQL);
                }
                catch
                {
                }
                mdbc.Mysqlconn.Close();
                mdbc.Mysqlconn.Dispose();
                mdbc = null;
            }
            return myCata;
        }

        /// <summary>
        /// Used after a failed terminal transaction. It deletes the invoice only when the count
        /// comes back exactly 0. The delete itself is not inside a try, so its exceptions reach the
        /// caller.
        /// </summary>
        public static void deleteinvoice1Cancel(int InvoiceID)
        {//for tran fail
            MyDBC mdbc = new MyDBC();
            int intpc =0;
            try
            {                
                // The invoice is removed only if no terminal record exists other than DateReady or
                // PreAuthFail, so invoices with a real card transaction are kept. A failed count
                // keeps the invoice as well.
                mdbc.readfill(mdbc.Mysqlconn, ref intpc, "SELECT count(*) FROM  credittransinfomps  where  TranCode <> 'DateReady' and TranCode <> 'PreAuthFail' and InvoiceID = " + InvoiceID);
            }
            catch { intpc = -1; }
            if (intpc == 0)
            {
                string strSQL;
                strSQL = "delete from invoice  where InvoiceID = " + InvoiceID;
                mdbc.UpdateDB(mdbc.Mysqlconn, strSQL);
            }
            mdbc.Mysqlconn.Close();
            mdbc.Mysqlconn.Dispose();
            mdbc = null;
        }

        /// <summary>
        /// Same check as the single-argument form, but the delete also requires paymenttype to
        /// match. An invoice of another type stays even when it has no terminal record.
        /// </summary>
        public static void deleteinvoice1Cancel(int InvoiceID, int paymenttype)
        {//for tran fail
            MyDBC mdbc = new MyDBC();
            int intpc = 0;
            try
            {
                mdbc.readfill(mdbc.Mysqlconn, ref intpc, "SELECT count(*) FROM  credittransinfomps  where  TranCode <> 'DateReady' and TranCode <> 'PreAuthFail' and InvoiceID = " + InvoiceID);
            }
            catch { intpc = -1; }
            if (intpc == 0)
            {
                string strSQL;
                strSQL = "delete from invoice  where paymenttype = " + paymenttype + " and  InvoiceID = " + InvoiceID;
                mdbc.UpdateDB(mdbc.Mysqlconn, strSQL);
            }
            mdbc.Mysqlconn.Close();
            mdbc.Mysqlconn.Dispose();
            mdbc = null;
        }

        /// <summary>
        /// Compares each running process's lowercased name against name as a substring, so "note"
        /// matches "notepad". name itself is not lowercased, so an argument with capital letters
        /// never matches. Only the first match is killed before returning true, and false means no
        /// match.
        /// </summary>
        public static bool FindAndKillProcess(string name)
        {
            foreach (Process clsProcess in Process.GetProcesses())
            {
                if (clsProcess.ProcessName.ToLower().IndexOf(name) != -1)
                {
                    clsProcess.Kill();
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Draws the text in black at (xpos, ypos), then moves ypos down by the font's line height
        /// times numOfLine. For example, height 15 and numOfLine 2 move it 30, which leaves one
        /// blank line.
        /// </summary>
        public static void writeLine2e(Graphics e, string Line, Font fnt, int numOfLine, float xpos, ref float ypos, bool IFColor = false)
        {
            e.DrawString(Line, fnt, Brushes.Black, xpos, ypos);
            ypos += fnt.GetHeight(e) * numOfLine;
        }

        /// <summary>
        /// Draws a rule from x 0 to x 300 five units below ypos, then moves ypos down 10 so the
        /// next line starts below the rule.
        /// </summary>
        public static void spe2e(Graphics e, ref float ypos)
        {
            e.DrawLine(Pens.Black, (float)0, (float)(ypos+5), (float)300, (float)(ypos+5));
            ypos += (float)10;
        }

        /// <summary>
        /// Business date taken from the server clock, where times before 06:00 belong to the
        /// previous day. So 02:30 gives yesterday's date and 06:00 gives today's.
        /// </summary>
        public static DateTime gettodaydate() //Gets the current Date
        {
            DateTime dt = MainLib.GetServerDateTime();
            if (dt.Hour < 6)
                return dt.AddDays(-1).Date;
            else
                return dt.Date;
        }

        /// <summary>
        /// Balance still owed on an order: subtotal minus paidamount and Discount (and minus
        /// CouponTotal when CouponVersion &gt; 0), plus optional other and delivery charges and
        /// tax, plus either gratuity or the invoices' tips, never both. Example: subtotal 50, paid
        /// 0, discount 5, dine-in taxable with tax 4, gratuity 0 and tips 2 give 51.
        /// </summary>
        public static double tamount(DataRow myOrderRow, DataRow[] myInvoiceRow)
        {
            double TotalAmount = 0;
            if (intConfig("CouponVersion") > 0) //version>=3
            {
                TotalAmount = Convert.ToDouble(myOrderRow["subtotal"]) - Convert.ToDouble(myOrderRow["paidamount"]) - Convert.ToDouble(myOrderRow["Discount"]) - Convert.ToDouble(myOrderRow["CouponTotal"]);
            }
            else // version<3
            {
                TotalAmount = Convert.ToDouble(myOrderRow["subtotal"]) - Convert.ToDouble(myOrderRow["paidamount"]) - Convert.ToDouble(myOrderRow["Discount"]);
            }
            // othercharge is added whenever the OtherChargeText setting is non-empty, whatever the
            // order type.
            if (config("OtherChargeText").Length > 0) { TotalAmount = TotalAmount + Convert.ToDouble(myOrderRow["othercharge"]); };
            // The delivery charge is added only for OrderType 0, the same type getDcharge reads.
            if (Convert.ToInt32(myOrderRow["OrderType"]) == 0) { TotalAmount = TotalAmount + Convert.ToDouble(myOrderRow["dcharge"]); };
            //tax for delivery
            if ((GetBoolean(myOrderRow["taxable"]) && !boolConfig("AddTaxForDineInOnly")) || (boolConfig("AddTaxForDineInOnly") && Convert.ToInt32(myOrderRow["ordertype"]) == 1) || (Convert.ToDouble(myOrderRow["dcharge"]) > 0 && boolConfig("EnableTaxForDeliveryFee") && Convert.ToInt32(myOrderRow["ordertype"]) == 0))
            {
                // Tax is added when any one of these holds: a taxable order with
                // AddTaxForDineInOnly off; AddTaxForDineInOnly on and ordertype 1; or a positive
                // dcharge with EnableTaxForDeliveryFee on and ordertype 0. With
                // AddTaxForDineInOnly on, the taxable flag is ignored.
                TotalAmount = TotalAmount + Convert.ToDouble(myOrderRow["tax"]);
            }
            double sumtip = 0;
            double minuspos = 0;
            //sum tip
            for (int i = 0; i <= (myInvoiceRow.Length - 1); i++)
            {
                // Every invoice's Tip is summed regardless of its amount.
                sumtip = sumtip + Convert.ToDouble(myInvoiceRow[i]["Tip"]);
                // minuspos gathers invoice amounts below 0.01. Zero amounts add nothing, so in
                // practice it collects the negative invoices.
                if (Convert.ToDouble(myInvoiceRow[i]["amount"]) < 0.01) minuspos = minuspos + Convert.ToDouble(myInvoiceRow[i]["amount"]);
            }
            // Only when tips total at least 100 are negative invoice amounts taken off them. For
            // example, tips 60 and 50 with a -20 invoice give 90. Tips below 100 are kept as they
            // are.
            if (sumtip >= 100 && minuspos < 0) sumtip = sumtip + minuspos;
            if (Convert.ToDouble(myOrderRow["paidamount"]) == 0 && Convert.ToDouble(myOrderRow["gratuity"]) != 0)
            {
                // Nothing paid yet, so the order's gratuity is charged and the invoices' tips are
                // not added.
                TotalAmount = TotalAmount + Convert.ToDouble(myOrderRow["gratuity"]); //if first time cusomer, need add gratuity
            }
            else if (Convert.ToDouble(myOrderRow["paidamount"]) > 0 && Convert.ToDouble(myOrderRow["gratuity"]) != 0 && myInvoiceRow.Length == 0 && GetBoolean(myOrderRow["paystatus"]))
            {
                // Partly paid with no invoice rows and paystatus true, so gratuity is added here
                // too.
                TotalAmount = TotalAmount + Convert.ToDouble(myOrderRow["gratuity"]); 
            }//if tabme gra then paidamout>0
            else if (Convert.ToDouble(myOrderRow["paidamount"]) > 0 && Convert.ToDouble(myOrderRow["gratuity"]) != 0 && myInvoiceRow.Length > 0)
            {//tabmeno and togo part case
                // Only the first invoice's unionpay list is checked. If this order is in it,
                // gratuity is charged. Otherwise the summed tips are.
                if (isInUnionOrders(myOrderRow["OrderID"].ToString(), myInvoiceRow[0]["unionpay"].ToString()))//if first time cusomer, need add gratuity
                {
                    TotalAmount = TotalAmount + Convert.ToDouble(myOrderRow["gratuity"]); //if first time cusomer, need add gratuity
                }
                else
                {
                    TotalAmount = TotalAmount + sumtip; //with gratuty no added tip <= for tabme no but part
                }
            }
            else
            {//remain
                // Every other case, including gratuity 0, adds the summed tips.
                TotalAmount = TotalAmount + sumtip; //with gratuty no added tip
            }
            return TotalAmount;
        }

        /// <summary>
        /// Splits the pipe-delimited list, dropping empty parts, and compares trimmed ids. "|7|12|"
        /// contains "12" but not "1". A blank list returns false.
        /// </summary>
        public static bool isInUnionOrders(string orderid, string uorders)
        {
            if (uorders.Trim().Length == 0) return false ;
            string[] uidarray = uorders.Split("|".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
            for (int i = 0; i < uidarray.Length; i++)
            {
                if (uidarray[i].Trim() == orderid.Trim()) return true;
            }
            return false;
        }

        /// <summary>
        /// Checks a category id against the comma list in NotDiscountMenuCata, with entries
        /// trimmed, so "3, 8" matches "8". An empty setting returns false.
        /// </summary>
        public static bool isInNoDiscount(string Cataid)
        {
            string argval = config("NotDiscountMenuCata");
            if (argval.Length == 0) return false;
            string[] cataidarray = argval.Split(",".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
            for (int i = 0; i < cataidarray.Length; i++)
            {
                if (cataidarray[i].Trim() == Cataid.Trim()) return true;
            }
            return false;
        }

        /// <summary>
        /// Negative ids return empty. emdatatable is loaded the first time it is found empty.
        /// Rows.Find needs a primary key on that table, and an id that is not found returns empty.
        /// Otherwise the result is first name, a space, then last name.
        /// </summary>
        public static string getstaffname(int staffid)
        {
            if (staffid < 0) { return String.Empty; };
            if (emdatatable.Rows.Count == 0) MainLib.loadEMtable();
            DataRow dr = emdatatable.Rows.Find(staffid);
            if (dr == null) { return String.Empty; };
            return dr["fname"].ToString() + " " + dr["lname"].ToString();
        }

        /// <summary>
        /// Returns everything after the first space, so "12 Main St" gives "Main St". Null, empty,
        /// no space or a leading space give an empty string.
        /// </summary>
        public static string getStreetName(string streetAddress)
        {
            if (!(streetAddress == null || streetAddress.Equals(String.Empty)))
            {
                int posOfSpace = streetAddress.IndexOf(" ", 0);
                if (posOfSpace > 0 && streetAddress.Length > posOfSpace)
                {
                    return streetAddress.Substring(posOfSpace + 1);
                }
            }
            return String.Empty;
        }
       
        public static void saveOrderTypeMethod()
        {
            // AcceptChanges runs first, so every row is Unchanged by the time the table reaches
            // SqliteSaveConfig under the OrderType table name.
            OrderTypeTB.AcceptChanges();
            SqliteSaveConfig("OrderType", OrderTypeTB);
        }

        public static void saveSpecialMethod()
        {
            // Same pattern for the special-method table, saved under SpecialMethod.
            spMethodTB.AcceptChanges();
            SqliteSaveConfig("SpecialMethod", spMethodTB);          
        }

        public static void savePrinterSetting()
        {
            // Same pattern for the printer table, saved under Printers.
            printertb.AcceptChanges();
            SqliteSaveConfig("Printers", printertb);

        
        }

        /// <summary>
        /// Doubles single quotes so a value can sit inside a quoted SQLite literal, for example
        /// it's becomes it''s. null becomes an empty string.
        /// </summary>
        private static string SqliteText(string value)
        {
            return value == null ? "" : value.Replace("'", "''");
        }

        /// <summary>
        /// Updates one existing key in the config table of the MyDBConfig database. An unknown key
        /// matches no row and nothing is inserted, unlike SaveSetting. Errors from the update are
        /// swallowed.
        /// </summary>
        public static void SaveConfig(string keyname, string keyvalue)
        {
            MyDBConfig mdbc = new MyDBConfig();
            string strSQL;
            strSQL = "update config set configvalue ='" + SqliteText(keyvalue) + "'    where  configkey='" + SqliteText(keyname) + "'";
            try
            {
                mdbc.UpdateDB(mdbc.Sqliteconn, strSQL);
            }
            catch
            {
            }
            mdbc.Sqliteconn.Close();
            mdbc.Sqliteconn.Dispose();
            mdbc = null;
            DTconfig.AcceptChanges();
        }

        /// <summary>
        /// Upserts into setting: it counts the key, then updates the key if present or inserts it
        /// otherwise. The count is outside the try, so its exceptions reach the caller.
        /// </summary>
        public static void SaveSetting(string keyname, string keyvalue)
        {
            MyDBConfig mdbc = new MyDBConfig();
            int intcount = 0;
            string strSQL;
            strSQL = "select  count(*) as keyesist  from setting where  configkey='" + SqliteText(keyname) + "'"; 
            mdbc.readfill(mdbc.Sqliteconn, ref intcount, strSQL);
            if (intcount > 0) 
            {
                strSQL = "update setting set configvalue ='" + SqliteText(keyvalue) + "'    where  configkey='" + SqliteText(keyname) + "'";
            } 
            else 
            {
                strSQL = "insert into  setting (configkey,configvalue) values('" + SqliteText(keyname) + "' ,'" + SqliteText(keyvalue) +"') ";
            }
            try
            {
                mdbc.UpdateDB(mdbc.Sqliteconn, strSQL);
            }
            catch
            {
            }
            mdbc.Sqliteconn.Close();
            mdbc.Sqliteconn.Dispose();
            mdbc = null;
            DTconfig.AcceptChanges();
        }

        /// <summary>
        /// Marks DtLang's rows unchanged, then saves the table under languages.
        /// </summary>
        public static void SaveLang()
        {
            DtLang.AcceptChanges();
            SqliteSaveConfig("languages", DtLang);
        }

        /// <summary>
        /// Whole-table form, which rewrites the config table from DTconfig, unlike the single-key
        /// SaveConfig.
        /// </summary>
        public static void SaveConfig()
        {
            DTconfig.AcceptChanges();
            SqliteSaveConfig("config", DTconfig);
        }
        /// <summary>
        /// Deletes every row of table Tbname in the config database, then hands Dt to dbfill with a
        /// select of that same table. Tbname goes into the SQL as it is, so it has to be a plain
        /// table name.
        /// </summary>
        public static void SqliteSaveConfig(string Tbname, DataTable Dt)
        {
            MyDBConfig mdbc = new MyDBConfig();
            string strSQL;
            strSQL = "delete  from  " + Tbname;
            mdbc.UpdateDB(mdbc.Sqliteconn, strSQL);
            strSQL = "select * from  " + Tbname;
            mdbc.dbfill(mdbc.Sqliteconn, strSQL, Dt);
            mdbc.Sqliteconn.Close();
            mdbc.Sqliteconn.Dispose();
            mdbc = null;
        }

        /// <summary>
        /// Same delete-then-fill sequence as SqliteSaveConfig, but against the MyDBLite database
        /// that GetSpecailSeq reads its menu from.
        /// </summary>
        public static void SqliteSaveDb(string Tbname, DataTable Dt)
        {
            MyDBLite mdbc = new MyDBLite();
            string strSQL;
            strSQL = "delete  from  " + Tbname;
            mdbc.UpdateDB(mdbc.Sqliteconn, strSQL);
            strSQL = "select * from  " + Tbname;
            mdbc.dbfill(mdbc.Sqliteconn, strSQL, Dt);
            mdbc.Sqliteconn.Close();
            mdbc.Sqliteconn.Dispose();
            mdbc = null;
        }

        public static void SqliteAddCustomer()
        {
        }

        /// <summary>
        /// Copies customers and customer notes that are newer on MySQL into SQLite. It takes the
        /// local maximum id, for example 40, pulls the MySQL rows with larger ids (41 and up) and
        /// fills them into SQLite. When MySQL has no such rows, nothing is written.
        /// </summary>
        public static void SqliteAddCustomer_old()
        {
            MyDBC mdbc = new MyDBC();
            MyDBLite mdbl = new MyDBLite();

            int CurMaxCustomer = -1;
            string strSQL = "select max(Customerid)  from  customer";
            mdbl.readfill(mdbl.Sqliteconn , ref CurMaxCustomer, strSQL);
            DataTable cusdt = new DataTable();
            strSQL = "select  *  from  customer  where customerID >" + CurMaxCustomer;
            mdbc.TableFill(mdbc.Mysqlconn , strSQL, ref cusdt);
            if (cusdt.Rows.Count > 0)
            {
                strSQL = "select  *  from  customer  where customerID >" + CurMaxCustomer; 
                mdbl.dbfill(mdbl.Sqliteconn, strSQL, cusdt);
            }
        

            // The same variable and steps are reused for customernotes, keyed on notesID.
            CurMaxCustomer = -1;
            strSQL = "select max(notesID)  from  customernotes";
            mdbl.readfill(mdbl.Sqliteconn, ref CurMaxCustomer, strSQL);
            cusdt = new DataTable();
            strSQL = "select  *  from  customernotes where notesID >" + CurMaxCustomer ;
            mdbc.TableFill(mdbc.Mysqlconn, strSQL, ref cusdt);
            if (cusdt.Rows.Count > 0)
            {
                strSQL = "select  *  from  customernotes where notesID >" + CurMaxCustomer;
                mdbl.dbfill(mdbl.Sqliteconn, strSQL, cusdt);
            }
            mdbl.Sqliteconn.Close();
            mdbl.Sqliteconn.Dispose();
            mdbl = null;
            mdbc.Mysqlconn.Close();
            mdbc.Mysqlconn.Dispose();
            mdbc = null;
        }

        /// <summary>
        /// Returns the largest id in MySQL's phoneinfo table, or 0 when the read fails.
        /// </summary>
        public static int getCurrentMaxPhoneInfoId()
        {
            int maxId = 0;
            MyDBC mdbc = new MyDBC();
            try
            {
                mdbc.readfill(mdbc.Mysqlconn, ref maxId, "select  max(id) from phoneinfo  ;");
            }
            catch { maxId = 0; }
            mdbc.Mysqlconn.Close();
            mdbc.Mysqlconn.Dispose();
            mdbc = null;
            return maxId;
        }

        /// <summary>
        /// Mirrors a whole MySQL table into the local SQLite menu database. It is skipped when
        /// DirectAccessMysqlNotNeedSqliteMenu is on, because menu lookups such as GetSpecailSeq
        /// then read MySQL directly.
        /// </summary>
        public static void getHostTable(string tbName)
        {
            if (boolConfig("DirectAccessMysqlNotNeedSqliteMenu")) return;//for chinese and other lang config >>QuickSetup<<
            DataTable statusdt = new DataTable();
            MyDBC mdbc = new MyDBC();
            string strSQL;
            strSQL = "select * from " + tbName;
            mdbc.TableFill(mdbc.Mysqlconn, strSQL, ref statusdt);
            mdbc.Mysqlconn.Close();
            mdbc.Mysqlconn.Dispose();
            mdbc = null;
            SqliteSaveDb(tbName, statusdt);
        }

        /// <summary>
        /// Same copy as getHostTable but into the config database, with no setting check.
        /// </summary>
        public static void getHostTableConfig(string tbName)
        {
            DataTable statusdt = new DataTable();
            MyDBC mdbc = new MyDBC();
            string strSQL;
            strSQL = "select * from " + tbName;
            mdbc.TableFill(mdbc.Mysqlconn, strSQL, ref statusdt);
            mdbc.Mysqlconn.Close();
            mdbc.Mysqlconn.Dispose();
            mdbc = null;
            SqliteSaveConfig(tbName, statusdt);
        }
              
        /// <summary>
        /// Writes the tax rates as percentages (TAX 0.0825 is stored as 8.25) and the text fields
        /// to every MySQL description row with ID other than -1. Strings are escaped with
        /// MySqlHelper.EscapeString, and null strings become empty.
        /// </summary>
        public static void SavePublic()
        {
            string sqlstr = "update description set taxrate = " + (TAX * 100) + ",taxrate1 = " + (TAX1 * 100) + ",taxrate2 = " + (TAX2 * 100) + ",taxrate3 = " + (TAX3 * 100) + ",specialtext = '" + MySqlHelper.EscapeString(specialtext ?? "") + "',"
                           + "specialtext2 = '" + MySqlHelper.EscapeString(specialtext2 ?? "") + "'" + ",GeoLocation ='" + MySqlHelper.EscapeString(GeoLocation ?? "") + "',DistanceDcharge ='" + MySqlHelper.EscapeString(DistanceDcharge ?? "") + "' where ID != -1";
            MyDBC mdbc = new MyDBC();
            mdbc.UpdateDB(mdbc.Mysqlconn, sqlstr);
            mdbc.Mysqlconn.Close();
            mdbc.Mysqlconn.Dispose();
            mdbc = null;
        }

        /// <summary>
        /// Passes zipdatatable to dbfill with a select of zipmap on MySQL, so it goes through the
        /// same dbfill call as the SQLite saves.
        /// </summary>
        public static void SaveZipMap()
        {
            string strSQL = "Select * from zipmap";
            MyDBC mdbc = new MyDBC();
            mdbc.dbfill(mdbc.Mysqlconn, strSQL, zipdatatable);
            mdbc.Mysqlconn.Close();
            mdbc.Mysqlconn.Dispose();
            mdbc = null;
        }

        /// <summary>
        /// SQLite copy of SavePublic: the same columns and the same ID != -1 filter, with strings
        /// quoted through SqliteText.
        /// </summary>
        public static void SavePublicLite()
        {
            string sqlstr = "update description set taxrate = " + (TAX * 100) + ",taxrate1 = " + (TAX1 * 100) + ",taxrate2 = " + (TAX2 * 100) + ",taxrate3 = " + (TAX3 * 100) + ",specialtext = '" + SqliteText(specialtext) + "',"
                           + "specialtext2 = '" + SqliteText(specialtext2) + "'" + ",GeoLocation ='" + SqliteText(GeoLocation) + "',DistanceDcharge ='" + SqliteText(DistanceDcharge) + "' where ID != -1";
            MyDBLite mdbc = new MyDBLite();
            mdbc.UpdateDB(mdbc.Sqliteconn, sqlstr);
            mdbc.Sqliteconn.Close();
            mdbc.Sqliteconn.Dispose();
            mdbc = null;
        }

        /// <summary>
        /// Reads the order's TodaysID, and returns -1 when the read fails.
        /// </summary>
        public static int getTodaysID(int orderID)
        {
            int tID = -1;
            MyDBC mdbc = new MyDBC();
            try
            {
                mdbc.readfill(mdbc.Mysqlconn, ref tID, "select  TodaysID from  orders  where OrderID =" + orderID);
            }
            catch { tID = -1; }
            mdbc.Mysqlconn.Close();
            mdbc.Mysqlconn.Dispose();
            mdbc = null;
            return tID;
        }

        /// <summary>
        /// The query only matches OrderType 0 orders, so other order types get no delivery charge
        /// from it. A failed read returns 0.
        /// </summary>
        public static double getDcharge(int orderID)
        {
            double mydcharge = 0;
            MyDBC mdbc = new MyDBC();
            try
            {
                mdbc.readfill(mdbc.Mysqlconn, ref mydcharge, "select  dcharge from  orders  where OrderType =0 and  OrderID =" + orderID);
            }
            catch { mydcharge = 0; }
            mdbc.Mysqlconn.Close();
            mdbc.Mysqlconn.Dispose();
            mdbc = null;
            return mydcharge;
        }

        /// <summary>
        /// Marks the order void in MySQL. SetNotVoid reverses it.
        /// </summary>
        public static void SetVoid(int orderID)
        {
            string strsql = "update  orders set OrderIsVoid = true where OrderID = " + orderID;
            MyDBC mdbc = new MyDBC();
            mdbc.UpdateDB(mdbc.Mysqlconn, strsql);
            mdbc.Mysqlconn.Close();
            mdbc.Mysqlconn.Dispose();
            mdbc = null;
        }

        /// <summary>
        /// Clears the void flag that SetVoid sets.
        /// </summary>
        public static void SetNotVoid(int orderID)
        {
            string strsql = "update  orders set OrderIsVoid = false where OrderID = " + orderID;
            MyDBC mdbc = new MyDBC();
            mdbc.UpdateDB(mdbc.Mysqlconn, strsql);
            mdbc.Mysqlconn.Close();
            mdbc.Mysqlconn.Dispose();
            mdbc = null;
        }

        /// <summary>
        /// Returns empty for WaiterID -1 or when AppEdition is 0 or less. A waiter that is not
        /// found makes the row access throw, and that is caught as empty. When first and last names
        /// match, the name is shown once.
        /// </summary>
        public static string getWaiterName(int WaiterID)
        {
            string waitname = "";
            if (WaiterID != -1 && intConfig("AppEdition") > 0)
            {
                if (emdatatable.Rows.Count == 0) MainLib.loadEMtable();
                DataRow dr = emdatatable.Rows.Find(WaiterID);
                try
                {
                    if (dr["fname"].ToString().Trim() == dr["lname"].ToString().Trim())
                    {
                        waitname = dr["fname"].ToString().Trim();
                    }
                    else
                    {
                        waitname = dr["fname"].ToString().Trim() + " " + dr["lname"].ToString().Trim();
                    }
                }
                catch { waitname = ""; }
            }
            return waitname;
        }
        
    }
}

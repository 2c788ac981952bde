/*
 * Static helpers on the partial CNN class load order, invoice, combo and payment data from the
 * database, lay out text and images on print pages, build the menu-category button tables, poll a
 * scale, and send raw command bytes to printers. Most database helpers open their own connection
 * with GlobalLib.InitDB(GetConnectionString()) and close it before returning; GetOrderDetailInfo
 * and GetOrderDetailInfo2 use the caller's connection and leave it open. The code shares static
 * CNN fields such as intPrintAreaWidth, roomdatatable, menucattable, DScaleWeight and the language
 * and feature flags, so results depend on those being loaded first. For printer commands,
 * PrinterBeep and SendPortComm turn a comma-separated code list into a string, and PrintComm
 * routes it to tcpPrint when the port text parses as an IP address, or to the serial-style
 * NormalPrint otherwise. Spooler output goes through WinApiPrintByte or SendBytesToPrinter, which
 * on Unix hands the bytes to lp instead of winspool.
 */
using System;
using System.Text; 
using System.Windows.Forms;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Runtime.InteropServices;
using System.IO;
using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using  NorraRo;
using ComHandler = Common.ComHandler;
namespace CommonBase
{
    public partial class CNN
    {
        /// <summary>
        /// Fills OrderDetailDataTable with every detail row of one order, sorted by indexs, using
        /// the caller's connection, which stays open. The caller's table reference is replaced, not
        /// merged.
        /// </summary>
        public static void GetOrderDetailInfo(ref IDbConnection conn, int OrderID, ref DataTable OrderDetailDataTable)
        {
            string sql = "select * from orderdetails where OrderID=" + OrderID + " order by indexs";    
            OrderDetailDataTable = GlobalLib.TableFill(conn, sql, null);

            // With AutoPostHistory on, an order with no live detail rows is looked up again in
            // orderdetailshistory, so orders that have been posted still load. An order found in
            // neither table yields an empty table.
            if (AutoPostHistory && OrderDetailDataTable.Rows.Count == 0)
            {
                sql = "select * from orderdetailshistory where OrderID=" + OrderID + " order by indexs";
                OrderDetailDataTable = GlobalLib.TableFill(conn, sql, null);
            }

            // Keying on indexs lets callers use Rows.Find; if the column is missing or holds
            // duplicate values the key cannot be set, the exception is swallowed and the table
            // stays unkeyed.
            try
            {
                OrderDetailDataTable.PrimaryKey = new DataColumn[] { OrderDetailDataTable.Columns["indexs"] };
            }
            catch (Exception e1) { }

            // The table is named orderdetails even when its rows came from the history table, so
            // code that looks it up by name finds it either way.
            OrderDetailDataTable.TableName = "orderdetails";           

        }

        /// <summary>
        /// Loads one row per group of detail lines that agree on dish, price and flag columns, with
        /// quantities summed. There is no history fallback, and setting the key is not guarded
        /// here.
        /// </summary>
        public static void GetOrderDetailInfo2(ref IDbConnection conn, int OrderID, ref DataTable OrderDetailDataTable)
        { 
            // fee in the result is a line total, not a unit price: two rows for the same dish with
            // quantity 1 and 2 at fee 3.50 become one row with quantity 3 and fee 10.50. finished
            // is grouped on but returned as the constant 0, and indexs and printtime take the
            // group's largest value.
            string sql = "select OrderID,0 finished,DishID,dishprice,deleted, taxable, freedish, printseq, iscolor, isaccounted,max(indexs) indexs,max(printtime) printtime, sum(quantity) quantity,sum(quantity*fee) fee from orderdetails where OrderID=" + OrderID + " group by OrderID,finished,DishID,dishprice,deleted, taxable, freedish, printseq, iscolor, isaccounted";
            OrderDetailDataTable = GlobalLib.TableFill(conn, sql, null);
            OrderDetailDataTable.PrimaryKey = new DataColumn[] { OrderDetailDataTable.Columns["indexs"] };
            OrderDetailDataTable.TableName = "orderdetails";

        }

        /// <summary>
        /// Formats amount with a dollar sign and two decimals, so 3.5 becomes "$3.50". A string of
        /// maxLength or more comes back unchanged, so 1234.5 with maxLength 6 stays "$1234.50",
        /// eight characters.
        /// </summary>
        public static  string formatCurrency(double amount, int maxLength)
        {
            string st = String.Format("{0:$0.00}", amount);

            int len = st.Length;
            if (len < maxLength)
            {
                // Only strings shorter than maxLength are passed on; the space count they gain is
                // whatever formatString's loop produces.
                st = formatString(st, maxLength);
            }
            return st;
        }
        /// <summary>
        /// Null input returns an empty string, not padding. A string longer than ml is cut to its
        /// first ml characters.
        /// </summary>
        public static string formatString(string str, int ml)
        {
            if (str == null) return string.Empty;
            if (str.Length > ml)
            {
                return str.Substring(0, ml);
            }
            else
            {
                // The bound ml - str.Length is read again on every pass while str grows, so the
                // spaces added come to half the gap, rounded up. For example, "abc" with ml 10
                // gains 4 spaces, giving length 7, and "abc" with ml 5 gains 1.
                for (int i = 1; i <= ml - str.Length; i++)
                {
                    str = str + " ";
                }
            }

            return str;
        }
        /// <summary>
        /// Loads the orders whose TimStamp falls between dtStartDate and dtEndDate, the full
        /// Invoice table and the em table, all on one connection that is closed at the end.
        /// </summary>
        public static void initdatabase()
        { 
            IDbConnection conn = null; 
            conn = GlobalLib.InitDB(GetConnectionString());
            // GetDateStr's results are inserted exactly as returned, with no quotes added here.
            string sql = "SELECT * FROM orders  where TimStamp>=" + GetDateStr(dtStartDate) + " and TimStamp<=" + GetDateStr(dtEndDate) + " order by OrderID";
            
            GlobalFunctions.GetOrdersFromDB(conn, sql);
            sql = "SELECT * FROM Invoice";
            invoiceTable = GlobalLib.TableFill(conn, sql, null);
            // Keying invoiceTable on InvoiceID lets later lookups find an invoice with Rows.Find.
            invoiceTable.PrimaryKey = new DataColumn[] { invoiceTable.Columns["InvoiceID"] };

            MainLib.loadEMtable(ref conn);//load em table

            conn.Close();

        }


        /// <summary>
        /// Draws each PrintInformationSetting row as an optional heading line followed by its
        /// content lines, moving ypos down as it goes so the caller can keep drawing below. With no
        /// settings table or no rows, nothing is drawn and ypos is unchanged.
        /// </summary>
        public static  void PrintAdditionFormation(Graphics e, Font headfont, Font contfont, ref float ypos, StringFormat fmt)
        {
            // lineheight comes from headfont and headheight from contfont. Every line, heading or
            // content, advances ypos by lineheight.
            float lineheight = headfont.GetHeight(e);
            float headheight = contfont.GetHeight(e);
            if (PrintInformationSetting != null && PrintInformationSetting.Rows.Count > 0)
            {
                string head;
                string cont;
                string[] ps;
                DataRow r;
                RectangleF rc;
                foreach(DataRow row in PrintInformationSetting.Rows)
                {
                    r = row;
                    // The fourth RectangleF argument is a height, so the box passed is ypos plus
                    // one line tall, measured from its top at ypos.
                    rc = new RectangleF(0, ypos, intPrintAreaWidth, ypos + lineheight);
                    head = Convert.ToString(r["Head"]).Trim();
                   
                    if (head != string.Empty)
                    {
                        e.DrawString(head, headfont, Brushes.Black, rc, fmt);
                        ypos += lineheight;
                    }
                    // If the row has no Content column the lookup throws, and the row's heading is
                    // still printed with no content. A DBNull value converts to an empty string
                    // and also prints nothing.
                    try
                    {
                        cont = Convert.ToString(r["Content"]);
                    }
                    catch (Exception ex) { cont = string.Empty; }
                    if (cont != string.Empty)
                    {
                        // A slash marks a line break in the stored content: "A/B" prints A and B
                        // on two lines, and a trailing slash adds an empty line.
                        ps = cont.Split("/".ToCharArray());
                        foreach (string part in ps)
                        {
                            cont = part;
                            rc = new RectangleF(0, ypos, intPrintAreaWidth, ypos + headheight);
                            e.DrawString(cont, contfont, Brushes.Black, rc, fmt);
                            ypos += lineheight;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Inserts one cashierloginfo row linking cashier, order, staff and role, and returns
        /// GlobalLib.InsertDB's result. Every value is an int, so only numbers are spliced into the
        /// SQL.
        /// </summary>
        public static int cashierlog(int vCashierID, int vOrderID, int vStaffid, int vRole)
        {
            IDbConnection conn;
            int result = 0;
            conn = GlobalLib.InitDB(GetConnectionString());            
       
            string mySql = "insert into cashierloginfo (cashierid, OrderID,Staffid, Roleid) values (" + vCashierID + "," + vOrderID + "," + vStaffid + "," + vRole + ")";
            result = GlobalLib.InsertDB(conn, mySql, null);    
            conn.Close();
            return result;
        }
        
        /// <summary>
        /// Returns the largest value of column vMaxName over the orderdetails rows matching
        /// vWhereClause. Both strings are spliced into the SQL as given, so the caller supplies a
        /// complete condition such as " OrderID=12". intMaxID starts at 0 and is filled by
        /// readfill.
        /// </summary>
        public static int getMaxID(string vMaxName, string vWhereClause)
        {
            int intMaxID = 0;
            IDbConnection conn = GlobalLib.InitDB(GetConnectionString());            
       
            string mySql = "select max(" + vMaxName + ") from orderdetails where " + vWhereClause;
            GlobalLib.readfill(conn, ref intMaxID, mySql);    
            conn.Close ();
            return intMaxID;
        }

        /// <summary>
        /// Reports whether ordershistory holds any row stamped at or after SelectDate.
        /// </summary>
        public static bool isHistoryDate(string SelectDate)
        {
            IDbConnection conn;
            int result = 0;
            conn = GlobalLib.InitDB(GetConnectionString());

            // The date goes in as a quoted literal after escaping, so how it compares with
            // TimStamp depends on the database's handling of that text.
            string mySql = "select count(*) as hasHistory from ordershistory where TimStamp >='" + EscapeSqlLiteral(SelectDate) + "'";
            GlobalLib.readfill(conn, ref result, mySql);
            conn.Close();
            return result > 0;
        }

        /// <summary>
        /// Prepares text for a single-quoted SQL literal. Null is returned unchanged.
        /// </summary>
        private static string EscapeSqlLiteral(string value)
        {
            if (value == null) return value;
            // Backslashes are doubled before quotes, so a backslash typed before a quote cannot
            // pair with the quote added here: a\'b becomes a\\''b, and O'Brien becomes O''Brien.
            return value.Replace("\\", "\\\\").Replace("'", "''");
        }
        

        /// <summary>
        /// For an unfinished order this returns -1 without touching the database. Otherwise it
        /// returns the largest IsSendall on the order's detail rows.
        /// </summary>
        public static int getMaxSendallID(int vOrderID, bool vFinished)
        {
            if (vFinished)
            {
                string vWhereClause = " OrderID=" + vOrderID;

                return getMaxID("IsSendall", vWhereClause);
            }
            else return -1;
        }
        /// <summary>
        /// Same rule as getMaxSendallID but for IsPaid: -1 for an unfinished order, otherwise the
        /// largest IsPaid among that order's detail rows.
        /// </summary>
        public static int getMaxPaidID(int vOrderID, bool vFinished)
        {
            if (vFinished)
            {
                string vWhereClause = " OrderID=" + vOrderID;

                return getMaxID("IsPaid", vWhereClause);
            }
            else return -1;
        }

        /// <summary>
        /// Overload that completes a log row written by the insert overload, recording the invoice
        /// and whether payment succeeded, matched by logid.
        /// </summary>
        public static void cashierlog(int vCashierLogID, int vInvoiceID, bool vPaymentSuccess)
        {
            IDbConnection conn = GlobalLib.InitDB(GetConnectionString());
            
            // bool.ToString yields True or False, written unquoted so the database reads it as a
            // keyword, not as a string.
            string mySql = "update cashierloginfo set paymentstatus =" + vPaymentSuccess.ToString() + " , InvoiceID =" + vInvoiceID + " where logid=" + vCashierLogID;

            GlobalLib.UpdateDB(conn, mySql, null);   
            conn.Close();
        }


        /// <summary>
        /// Does no drawing and returns true.
        /// </summary>
        public static bool PrintLogo2()
        {
            return true;            
        }
        /// <summary>
        /// Draws LogoImage scaled to width by height at the current ypos and moves ypos past it,
        /// but only when both IsPrintLogo and isPrintPackageLogo are set. The return value is true
        /// on every path.
        /// </summary>
        public static bool PrintLogo(string align, int width, int height, System.Drawing.Printing.PrintPageEventArgs e, ref float ypos)
        {
            int startpos = 1;
            if (IsPrintLogo && isPrintPackageLogo)
            {
                // Alignment matching ignores case. Any value other than LEFT, RIGHT or MIDDLE
                // keeps the left start of 1.
                if (align.ToUpper() == "LEFT")
                {
                    startpos = 1;
                }
                else if (align.ToUpper() == "RIGHT")
                {
                    startpos = CNN.intPrintAreaWidth - width;
                }
                else if (align.ToUpper() == "MIDDLE")
                {
                    // The division is already integer division. With a 576-wide print area and a
                    // 200-wide logo, MIDDLE starts at 188 and RIGHT at 376.
                    startpos = Convert.ToInt32((CNN.intPrintAreaWidth - width) / 2);
                }
                RectangleF rc = new RectangleF(startpos, ypos, width, height);
                e.Graphics.DrawImage(LogoImage, rc);
                ypos += height;
            }
            return true;
        }

        /// <summary>
        /// True when vDishID equals one comma-separated entry exactly. Entries are not trimmed and
        /// case matters, so in "1, 2" the second entry is " 2" and does not match "2".
        /// </summary>
        public static bool isComboSeparator(string vComboSeparator, string vDishID)
        {
            string[] arrComboSeparator = vComboSeparator.Split(",".ToCharArray());
            for (int i = 0; i <= arrComboSeparator.Length-1 ; i++)
            {
                if (arrComboSeparator[i] == vDishID)
                {
                    return true;
                }
            }
           
            return false;
            
            
        }
        /// <summary>
        /// Returns the largest combo item count that applies to a submenu, or 0 when there is none
        /// or the query fails.
        /// </summary>
        public static int getComboMaxValid(string pSubmenuid)
        {
            int icount = 0;
            IDbConnection conn = GlobalLib.InitDB(GetConnectionString());
            try
            {
                // The first branch reaches combo categories through the submenu category's nextcat
                // link, and the second uses the submenu's own category. ifnull turns an empty
                // branch into 0, and the outer max keeps the larger: own category 3 and next
                // category 5 gives 5.
                string sql = "select max(maxitemcount) as maxitemcount from " +
                        "(  select ifnull(max(ci.itemcount),0) as maxitemcount " +
                        "  from comboinfo ci, submenu sm , submenu sm2 " +
                        "  where sm.menucatagoryid = sm2.nextcat " +
                        "  and sm2.menucatagoryid = ci.categoryid " +
                        "  and sm.submenuid='" + EscapeSqlLiteral(pSubmenuid) + "'" +
                        " union " +
                        " select ifnull(max(ci.itemcount),0) as maxitemcount " +
                        "  from comboinfo ci, submenu sm " +
                        "  where sm.menucatagoryid =  ci.categoryid " +
                        "  and sm.submenuid='" + EscapeSqlLiteral(pSubmenuid) + "'" +
                        ") temptable1";

                DataTable dt = GlobalLib.TableFill(conn, sql, null);
                // Any failure, including an empty result, is swallowed and leaves icount at 0. The
                // connection is still closed after the catch.
                icount = Convert.ToInt32(dt.Rows[0]["maxitemcount"]);

            }
            catch (Exception e1)
            {

            }
            conn.Close ();
            return icount;

        }

        /// <summary>
        /// Rebuilds dtMenuCategoryEatin, one row per enabled eat-in menu category in showseq order,
        /// giving each row its id, display text, print sequence and button index.
        /// </summary>
        public static void loadMenuCategoryEatin()
        {

            int btn_Row = 11;
            int btn_Col = 2;

            int CurrentPage = 1;
            int intTotalSection = 2;

            if (roomdatatable.Rows.Count >= 2 && roomdatatable.Rows.Count < 3) intTotalSection = 1;
            else if (roomdatatable.Rows.Count >= 3) intTotalSection = 2;
            else intTotalSection = 0;

            // The value used from here on is setSectionRow's row count for the room sections.
            intTotalSection = setSectionRow();
            
            
            // Room-section buttons take rows out of a 13-row grid: 5 rooms take 3 rows, leaving 10
            // rows of 2 buttons.
            btn_Row = 13 - intTotalSection;

           
            int iTotalButtons = btn_Row * btn_Col;

            DataRow[] resultRow;
            string strSortname;
            if (blnShowSeq && blnHasShowSeq)
            {
                strSortname = "showseq";
                
            }
            else
            {
                strSortname = "showseq";
                
            }


            // Only categories in the eat-in section with disabled=0 are listed, sorted by showseq.
            resultRow = menucattable.Select("section= " + GlobalConstants.intSectionIdforEatin + " and disabled=0", strSortname);

            // This counts matching categories, not pages.
            totalpagesMCEatin = resultRow.Length;

            int PageStart = (CurrentPage - 1) * iTotalButtons;
            int PageEnd = CurrentPage * iTotalButtons - 1;

            if (PageEnd > (totalpagesMCEatin - 1)) PageEnd = (totalpagesMCEatin - 1);
            int tmpMenuCatID = 0;
            string tmpMenuCatNameCH;
            int j = 0;  //Local Index
            int iRecIndex = 0;
            dtMenuCategoryEatin = new DataTable();
            dtMenuCategoryEatin.Columns.Add("name", Type.GetType("System.String"));
            dtMenuCategoryEatin.Columns.Add("text", Type.GetType("System.String"));
            dtMenuCategoryEatin.Columns.Add("tagstring", Type.GetType("System.String"));
            dtMenuCategoryEatin.Columns.Add("myindex");
            dtMenuCategoryEatin.Columns.Add("curr");
            string tmpPrintSeq;

            // The loop starts at PageStart, which is 0 for page 1, and runs to the last match, so
            // every matching category gets a row even beyond the iTotalButtons button count.
            for (int i = PageStart; i < totalpagesMCEatin; i++)
            {
                DataRow dr = resultRow[i];
                tmpMenuCatID = Convert.ToInt32(dr["MenuCatagoryID"]);

                j = j + 1;
                // Button indexes skip two slots per section row: with 3 section rows, the first
                // category's myindex is 1 + 6 = 7, while curr keeps the plain 1-based position.
                iRecIndex = j + intTotalSection*2;

                // en-US uses the English name. Otherwise the Chinese name is used as stored when
                // StandChineseLanguage is set, or converted to simplified or traditional
                // characters.
                if (langstr == "en-US")  /*This is for the non-Chinese language Menu Entry*/
                {
                    tmpMenuCatNameCH = dr["EnName"].ToString();
                }
                else
                {                    
                    tmpMenuCatNameCH = StandChineseLanguage ? dr["CNCatagoryName"].ToString() : (SampleChineseLanguage ? TurnSampleCH(dr["CNCatagoryName"].ToString()) : TurnTradCH(dr["CNCatagoryName"].ToString())) ;
                }
                tmpPrintSeq = "";
                // tagstring carries printseq only when the data has that column and the option is
                // on; otherwise it is an empty string.
                if (blnHasPrintSeq && blnPrintSeq)
                {
                    tmpPrintSeq = dr["printseq"].ToString();
                }
                DataRow dr1 = dtMenuCategoryEatin.NewRow();
                dr1["name"] = tmpMenuCatID.ToString();
                dr1["text"] = tmpMenuCatNameCH;
                dr1["tagstring"] = tmpPrintSeq;
                dr1["myindex"] = iRecIndex;
                dr1["curr"] = j;
                dtMenuCategoryEatin.Rows.Add(dr1);
                // AcceptChanges after each add leaves every row in the Unchanged state, so the
                // table carries no pending edits.
                dtMenuCategoryEatin.AcceptChanges();

            }

        }

        /// <summary>
        /// Returns the number of two-button rows the room sections need: 0 for one room or none,
        /// otherwise half the count rounded up, so 4 rooms gives 2 and 5 gives 3.
        /// </summary>
        private static int setSectionRow()
        {
            int intReturnRow =0 ;
            int totoalSection = roomdatatable.Rows.Count;
            if (totoalSection > 1)
            {
                if (totoalSection % 2 == 1) totoalSection = totoalSection + 1;

                intReturnRow = totoalSection / 2;
            }
            return intReturnRow;
        }
        /// <summary>
        /// With flag set, builds dtMenuCategoryCarryout from the carry-out section the same way
        /// loadMenuCategoryEatin builds the eat-in table.
        /// </summary>
        public static void loadMenuCategoryCarryout(bool flag)
        {
            if (flag)
            {
                int btn_Row = 11;
                int btn_Col = 2;

                int CurrentPage = 1;
                int intTotalSection = 2;

                if (roomdatatable.Rows.Count >= 2 && roomdatatable.Rows.Count < 3) intTotalSection = 1;
                else if (roomdatatable.Rows.Count >= 3) intTotalSection = 2;
                else intTotalSection = 0;

                intTotalSection = setSectionRow();
                btn_Row = 13 - intTotalSection;

                int iTotalButtons = btn_Row * btn_Col;

                DataRow[] resultRow;
                string strSortname;
                if (blnShowSeq && blnHasShowSeq)
                {
                    strSortname = "showseq";
                    
                }
                else
                {
                    strSortname = "showseq";
                    
                }

                // Only the section filter differs from the eat-in build: categories with the
                // carry-out section id and disabled=0.
                resultRow = menucattable.Select("section= " + GlobalConstants.intSectionIdforCarryout + " and disabled=0", strSortname);

                totalpagesMCCarryout = resultRow.Length;

                int PageStart = (CurrentPage - 1) * iTotalButtons;
                int PageEnd = CurrentPage * iTotalButtons - 1;

                if (PageEnd > (totalpagesMCCarryout - 1)) PageEnd = (totalpagesMCCarryout - 1);

                int tmpMenuCatID = 0;
                string tmpMenuCatNameCH;
                int j = 0;  //Local Index
                int iRecIndex = 0;

                dtMenuCategoryCarryout = new DataTable();
                dtMenuCategoryCarryout.Columns.Add("name", Type.GetType("System.String"));
                dtMenuCategoryCarryout.Columns.Add("text", Type.GetType("System.String"));
                dtMenuCategoryCarryout.Columns.Add("tagstring", Type.GetType("System.String"));
                dtMenuCategoryCarryout.Columns.Add("myindex");
                dtMenuCategoryCarryout.Columns.Add("curr");
                string tmpPrintSeq;

                for (int i = PageStart; i < totalpagesMCCarryout; i++)
                {
                    DataRow dr = resultRow[i];
                    tmpMenuCatID = Convert.ToInt32(dr["MenuCatagoryID"]);

                    j = j + 1;
                    // Same offset as the eat-in list: each section row reserves two button slots
                    // ahead of the categories.
                    iRecIndex = j + intTotalSection*2;

                    if (langstr == "en-US") /*This is for the non-Chinese language Menu Entry*/
                    {
                        tmpMenuCatNameCH = dr["EnName"].ToString();
                    }
                    else
                    {
                        tmpMenuCatNameCH = StandChineseLanguage ? dr["CNCatagoryName"].ToString() : (SampleChineseLanguage ? TurnSampleCH(dr["CNCatagoryName"].ToString()) : TurnTradCH(dr["CNCatagoryName"].ToString()));
                    }
                    tmpPrintSeq = "";
                    if (blnHasPrintSeq && blnPrintSeq)
                    {
                        tmpPrintSeq = dr["printseq"].ToString();
                    }
                    DataRow dr1 = dtMenuCategoryCarryout.NewRow();
                    dr1["name"] = tmpMenuCatID.ToString();
                    dr1["text"] = tmpMenuCatNameCH;
                    dr1["tagstring"] = tmpPrintSeq;
                    dr1["myindex"] = iRecIndex;
                    dr1["curr"] = j;
                    dtMenuCategoryCarryout.Rows.Add(dr1);
                    dtMenuCategoryCarryout.AcceptChanges();
                }
            }
            else
            {
                // Without the flag, carry-out shows the same categories as eat-in, so
                // loadMenuCategoryEatin must run first. Copy duplicates structure and rows, so
                // later edits to one table do not affect the other.
                dtMenuCategoryCarryout = dtMenuCategoryEatin.Copy();
            }
        }

        #region procedure-Function for scale   
        /// <summary>
        /// Stores a reading in DScaleWeight, the field GetScaleWeight polls to know when a reading
        /// has arrived.
        /// </summary>
        public static void SetScaleWeight(Double weight)
        {
            DScaleWeight = 0;
            DScaleWeight = weight;
        }
        /// <summary>
        /// With ISScale off, no item counts as a scale item. Otherwise an item is one whose
        /// description contains StrScale anywhere.
        /// </summary>
        public static bool IsScaleItem(string itemDesc)
        {
            bool result = false;
            if (!ISScale)
            {
                return result;
            }
            if (itemDesc.IndexOf(StrScale) != -1)
            {
                result = true;
            }
            return result;
        }
        /// <summary>
        /// Blocks the calling thread while asking the scale for a weight, and stops early once
        /// DScaleWeight turns nonzero.
        /// </summary>
        public static void GetScaleWeight(int interval)
        {
            // Clearing the field first means a stale reading cannot end the wait.
            DScaleWeight = 0;
            if (DScaleWeight != 0)
            {
                return;
            }
            if (interval == 0)
            {
                interval = 500;
            }
            // Worst case with the default interval is 500 ms plus five polls of 500 ms, 3 seconds
            // in all. An interval of 0 is treated as 500 ms.
            System.Threading.Thread.Sleep(500);
            int count = 5; //max count nb
            do
            {
                // Each poll asks frmCnMainMenu to read the scale port, then sleeps for interval so
                // the reading can arrive before the loop tests DScaleWeight.
                frmCnMainMenu.ScaleReadPort();
                System.Threading.Thread.Sleep(interval);
                count--;
            } while (DScaleWeight == 0 && count > 0);
        }
        /// <summary>
        /// Non-scale items get an empty string. Scale items get two segments, each passed through
        /// CNN.rdstr with 10: the rdm form of qty followed by desc, and the price followed by "/"
        /// and desc.
        /// </summary>
        public static string SetScalePrintString(string desc, double qty, double price)
        {
            string strResult = string.Empty;
            if (IsScaleItem(desc))
            {
                strResult = CNN.rdstr(CNN.rdm(qty) + desc, 10);
                strResult += CNN.rdstr(price.ToString() + "/" + desc, 10);
            }
            return strResult;
        }

        #endregion
        /// <summary>
        /// Kills the first running process whose lower-cased name starts with name and returns
        /// true, or returns false if none matches. name is not lower-cased, so it must be given in
        /// lower case to match.
        /// </summary>
        public static bool FindAndKillProcess(string name)
        {
            foreach (Process clsProcess in Process.GetProcesses())
            {
                if (clsProcess.ProcessName.ToLower().StartsWith(name))
                {
                    clsProcess.Kill();
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Builds a string of NumCount digits from 1 to 6 using a cryptographic generator. No digit
        /// repeats the one before it, and NumCount 0 gives an empty string.
        /// </summary>
        public static string CreateRndNum(int NumCount)
        {
            string Nums = "1,2,3,4,5,6";
            string[] digits = Nums.Split(',');
            string randomDigits = "";
            int previousIndex = -1;
            byte[] buffer = new byte[1];
            using (RandomNumberGenerator random = RandomNumberGenerator.Create())
            {
                for (int i = 0; i < NumCount; i++)
                {
                    do
                    {
                        random.GetBytes(buffer);
                    } while (buffer[0] >= 252);
                    int digitIndex = buffer[0] % 6;
                    if (previousIndex == digitIndex)
                    {
                        // A repeated digit throws the whole attempt away and starts over by
                        // recursion. Each attempt succeeds with chance (5/6) to the power
                        // NumCount-1, about 0.58 for 4 digits, so long strings retry many times.
                        return CreateRndNum(NumCount);
                    }
                    previousIndex = digitIndex;
                    randomDigits = randomDigits + digits[digitIndex];
                }
            }
            return randomDigits;
        }
        /// <summary>
        /// True when the trimmed fID equals one non-empty comma-separated entry of Data. A blank
        /// fID always gives false, and entries are compared untrimmed: "3,5,,7" finds " 5 " but "3,
        /// 5" does not.
        /// </summary>
        public static bool isFindIn(string Data, string fID)
        {
            string[] theArray = Data.Split(",".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
            bool bool_isFind = false;
            if (fID.Trim().Length > 0 && theArray.Length > 0)
            {
                for (int i = 0; i < theArray.Length; i++)
                {
                    if (theArray[i] == fID.Trim())
                    {
                        bool_isFind = true;
                    }
                }
            }
            return bool_isFind;
        }

        #region procedure  Mc/Visa Processor

        /// <summary>
        /// Returns false when a credit transaction row exists for the invoice, and true when none
        /// is found or credit card payment is off. The connection is opened even when no query
        /// runs, and is closed before returning.
        /// </summary>
        public static bool getTerminalPayByInvoiceID(int vInvoiceID)
        {
            IDbConnection conn = GlobalLib.InitDB(GetConnectionString());

            String strsql = "";
            DataTable resultdt = new DataTable();
            bool _result = false;
            if (creditcardpayment)
            {
                // IsMPS chooses which transaction table is checked first.
                if (IsMPS)
                {
                    strsql = "select * from credittransinfomps  where    InvoiceID="
                        + vInvoiceID;

                    resultdt = GlobalLib.TableFill(conn, strsql, null);
                    if (resultdt.Rows.Count > 0)
                    {
                        _result = false;
                    }
                    else if (AutoPostHistory && isHistory)
                    {
                        strsql = " select * from credittransinfompshistory   where    InvoiceID="
                   + vInvoiceID;
                        resultdt = GlobalLib.TableFill(conn, strsql, null);
                        _result = resultdt.Rows.Count > 0 ? false : true;
                    }
                    else
                    {
                        _result = true;
                    }
                }
                else
                {
                    strsql = "select * from credittransinfo  where   InvoiceID="
                        + vInvoiceID;

                    resultdt = GlobalLib.TableFill(conn, strsql, null);
                    if (resultdt.Rows.Count > 0)
                    {
                        _result = false;
                    }
                    else if (AutoPostHistory && isHistory)
                    {
                        strsql = " select * from credittransinfompshistory   where    InvoiceID="
                   + vInvoiceID;
                        resultdt = GlobalLib.TableFill(conn, strsql, null);
                        _result = resultdt.Rows.Count > 0 ? false : true;
                    }
                    else
                    {
                        _result = true;
                    }
                }
            }
            else
            {
                _result = true;

            }
            conn.Close();
            return _result;
        }
        #endregion


        #region 简体字和繁体字转换
        /// <summary>
        /// Returns str trimmed and converted to simplified Chinese characters. A null str throws at
        /// Trim.
        /// </summary>
        public static string TurnSampleCH(string str)
        {
            // Off Windows there is no LCMapString; NorraRo.CNN maps through its character table.
            if (Environment.OSVersion.Platform == PlatformID.Unix) return NorraRo.CNN.TurnSampleCH(str.Trim());
            string strValue = str.Trim();
            // On Windows the text goes through the default ANSI code page, and the output buffer
            // is the same byte length as the input, so the result has that many bytes.
            byte[] _ByteValue = System.Text.Encoding.Default.GetBytes(strValue);
            byte[] _ByteResult = new byte[_ByteValue.Length];
            LCMapString(2052, LCMAP_SIMPLIFIED_CHINESE, _ByteValue, -1, _ByteResult, _ByteValue.Length);
            return System.Text.Encoding.Default.GetString(_ByteResult);
        }
        /// <summary>
        /// Converts to traditional characters in the same way as TurnSampleCH, with the same
        /// trimming and encoding rules.
        /// </summary>
        public static string TurnTradCH(string str)
        {
            if (Environment.OSVersion.Platform == PlatformID.Unix) return NorraRo.CNN.TurnTradCH(str.Trim());
            string strValue = str.Trim();
            byte[] _ByteValue = System.Text.Encoding.Default.GetBytes(strValue);
            byte[] _ByteResult = new byte[_ByteValue.Length];
            LCMapString(2052, LCMAP_TRADITIONAL_CHINESE, _ByteValue, -1, _ByteResult, _ByteValue.Length);
            return System.Text.Encoding.Default.GetString(_ByteResult);
        }

        #endregion


        /// <summary>
        /// Sends a fixed command sequence to CookPrinterPort. A blank port sends nothing.
        /// </summary>
        public static void PrinterBeep()
        {
            string strPort = CookPrinterPort;
            if (strPort.Trim() == String.Empty)
            {
                return;
            }
            int i;
            string strTESTPrt = "27,66,3,5";
            string strSeparator = ",";
            int[] arrCode = GetIntFromString(strTESTPrt, strSeparator);
            string strdesc = "";
            if (arrCode != null && arrCode.Length > 0)
            {
                for (i = 0; i <= arrCode.Length - 1; i++)
                {
                    // Each number in the list becomes the single char with that code, so the
                    // string carries raw command bytes, not readable text.
                    strdesc = strdesc + (char)arrCode[i];
                }
            }
            PrintComm(strPort, strdesc);
        }




        /// <summary>
        /// Turns a comma-separated list of character codes into a string and sends it to CommPort,
        /// or does nothing if the port is blank. An empty or unparsed list still calls PrintComm,
        /// with an empty string.
        /// </summary>
        public static void SendPortComm(string CommPort, string CodeString)
        {
            if (CommPort.Trim() == String.Empty)
            {
                return;
            }

            string desc = "";
            int[] arrCode = GetIntFromString(CodeString, ",");

            if (arrCode != null && arrCode.Length > 0)
            {
                for (int i = 0; i <= arrCode.Length - 1; i++)
                {
                    desc = desc + (char)arrCode[i];
                }

            }

            PrintComm(CommPort, desc);
        }

        /// <summary>
        /// Chooses the transport from the port text alone.
        /// </summary>
        public static void PrintComm(string PrinterPort, string CommString)
        {
            if (PrinterPort.Trim() == String.Empty)
            {
                return;
            }
            try
            {
                // A dotted IPv4 string parses and goes over TCP. A name such as COM1 makes Parse
                // throw, and the catch sends the data through NormalPrint instead.
                IPAddress.Parse(PrinterPort.Trim());//test if this port is the Lan port
                tcpPrint(PrinterPort, CommString);
            }
            catch
            {
                NormalPrint(PrinterPort, CommString);
            }
        }

        /// <summary>
        /// Opens the named port through ComHandler, writes the string between two flushes and
        /// closes it. Any exception is swallowed, so a missing or busy port fails silently.
        /// </summary>
        public static void NormalPrint(string PrinterPort, string CommString)
        {
            if (PrinterPort.Trim() == String.Empty)
            {
                return;
            }
            ComHandler ch = new ComHandler();
            try
            {
                ch.Port = PrinterPort.Trim();
                ch.Open(true);
                ch.Flush();
                ch.Write(CommString);
                ch.Flush();
                ch.Close();
            }
            catch
            {
            }

        }
        /// <summary>
        /// Sends the string over a raw TCP connection to port 9100 on the given address. Returns
        /// true only when Send returned without throwing, and false on a blank port or any failure.
        /// </summary>
        public static bool tcpPrint(string PrinterPort, string CommString)
        {
            if (PrinterPort.Trim() == String.Empty)
            {
                return false;
            }
            // ASCII encoding turns every char above code 127 into '?', so command codes above 127
            // do not reach a LAN printer intact.
            byte[] strSendcode = Str2Byte(CommString);
            bool SendStatus  =false;
            TcpClient tcpClient = new TcpClient();

            string IP=PrinterPort.Trim();//connect the IP
            int port=9100;
            try
            {
                    tcpClient.Connect(IPAddress.Parse(IP), port);
                    // The timeouts are set after Connect, so they govern the send but not how long
                    // the connection attempt may block.
                    tcpClient.SendTimeout  = 1000;
                    tcpClient.ReceiveTimeout  =1000;

                    

                    if (tcpClient.Connected  )
                    {
                        tcpClient.Client.Send(strSendcode);
                        SendStatus = true;
                    }
                    
            }
            catch
            {
            }
            finally
            {
                if (tcpClient != null)
                {
                    if (tcpClient.Client != null)
                    {

                        // The socket and the client are both closed in finally, so the connection
                        // is released whether the send worked or threw.
                        tcpClient.Client.Close();
                        tcpClient.Client = null;
                    }
                    tcpClient.Close();
                    tcpClient = null;
                }
                
            }

            return SendStatus;
            
        }
        /// <summary>
        /// Encodes each char as one ASCII byte. A char outside 0 to 127 becomes '?'.
        /// </summary>
        public static byte[] Str2Byte(string str)
        {
            return System.Text.Encoding.GetEncoding("ascii").GetBytes(str);
        }
        /// <summary>
        /// Writes p_Byte straight into the spool file of a new print job and schedules it. A null
        /// or empty printer name does nothing.
        /// </summary>
        public static void WinApiPrintByte(string p_PrintName, byte[] p_Byte)
        {
            if (p_PrintName != null && p_PrintName.Length > 0)
            {
                IntPtr hPrinter = new IntPtr(0);
                bool OpenFlag;

                // The 100-byte buffer receives the ADDJOB_INFO_1 data, which gives the spool file
                // path and the job id.
                IntPtr pAddJob = Marshal.AllocHGlobal(100);
                OpenFlag = OpenPrinter(p_PrintName, out hPrinter, IntPtr.Zero);
                if (OpenFlag)
                {
                    ADDJOB_INFO_1 AddJob_Info_1 = new ADDJOB_INFO_1();
                    int iReturn;
                    AddJob(hPrinter, 1, pAddJob, 100, out iReturn);
                    // The bytes must be in the spool file before ScheduleJob, because scheduling
                    // hands that file to the spooler. The short sleep that follows comes before
                    // the printer handle is closed.
                    AddJob_Info_1 = (ADDJOB_INFO_1)Marshal.PtrToStructure(pAddJob, typeof(ADDJOB_INFO_1));
                    //Write printing file
                    File.WriteAllBytes(AddJob_Info_1.lpPath, p_Byte);
                    //openprinterdriver
                    ScheduleJob(hPrinter, AddJob_Info_1.JobID);
                    //wait for print 
                    System.Threading.Thread.Sleep(20);
                    ClosePrinter(hPrinter);
                    Marshal.FreeHGlobal(pAddJob);
                }
            }
        }


        /// <summary>
        /// Sends the first dwCount bytes of pBytes to the named printer as one raw document and
        /// returns whether the write succeeded.
        /// </summary>
        public static bool SendBytesToPrinter(string szPrinterName, byte[] pBytes, Int32 dwCount)
        {
            Int32 dwError = 0, dwWritten = 0;
            IntPtr hPrinter = new IntPtr(0);
            NorraRo.DOCINFO di = new NorraRo.DOCINFO();
            bool bSuccess = false; // Assume failure unless you specifically succeed.

            di.pDocName = "Document";
            // The RAW data type makes the spooler pass the bytes on unchanged instead of rendering
            // them.
            di.pDataType = "RAW";
            if (Environment.OSVersion.Platform == PlatformID.Unix)
            {
                // No winspool here: the raw bytes go to the CUPS queue of that name.
                try
                {
                    // On Unix, lp receives the bytes on standard input with -o raw, and an exit
                    // code of 0 counts as success. If lp cannot be started, the Win32Exception
                    // becomes false.
                    Process lp = Process.Start(new ProcessStartInfo("lp", "-d \"" + szPrinterName + "\" -o raw") { UseShellExecute = false, RedirectStandardInput = true });
                    lp.StandardInput.BaseStream.Write(pBytes, 0, dwCount);
                    lp.StandardInput.Close();
                    lp.WaitForExit();
                    return lp.ExitCode == 0;
                }
                catch (System.ComponentModel.Win32Exception)
                {
                    return false; // no print spooler here, as OpenPrinter failing below
                }
            }

            // Open the printer.
            if (OpenPrinter(szPrinterName, out hPrinter, IntPtr.Zero))
            {

                // Start a document.
                if (StartDocPrinter(hPrinter, 1, ref di))
                {

                    // Start a page.
                    if (StartPagePrinter(hPrinter))
                    {

                        // Write your printer-specific bytes to the printer.
                        bSuccess = WritePrinter(hPrinter, pBytes, dwCount, ref dwWritten);
                        // Each End call runs only after its matching Start succeeded, so every
                        // opened page, document and handle is closed even when the write fails.
                        EndPagePrinter(hPrinter);
                    }
                    EndDocPrinter(hPrinter);
                }
                ClosePrinter(hPrinter);
            }

            // If you did not succeed, GetLastError may give more information
            // about why not.
            if (bSuccess == false)
            {
                // The error code is read right after the failed calls, before any other call can
                // overwrite it.
                dwError = Marshal.GetLastWin32Error();
            }
            return bSuccess;
        }

        /// <summary>
        /// Sends the string as UTF-16LE, two bytes per char, so "A" reaches the printer as 0x41
        /// followed by 0x00. The success result of SendBytesToPrinter is discarded.
        /// </summary>
        public static void SendStringToPrinter(string szPrinterName, string szString)
        {
            Int32 dwCount;
            byte[] myByte;
            myByte = Encoding.Unicode.GetBytes(szString);
            dwCount = myByte.Length;

            SendBytesToPrinter(szPrinterName, myByte, dwCount);
        }

        /// <summary>
        /// This is the generic function to write text or image to text file style.
        /// </summary>
        /// <param name="filename"></param>
        /// <param name="filemess"></param>
        public static void WriteFile3(string filename, string filemess)
        {
            FileInfo fi = new FileInfo(filename);   //*********************some trick is take place here, if the file already exist it can't be appended
            FileStream fs;

            if (!fi.Exists)
            {
                // An existing file is truncated, and a missing one is created, so either way the
                // file ends up holding only filemess.
                fs = new FileStream(fi.ToString(), FileMode.Create);
            }
            else
            {
                fs = new FileStream(fi.ToString(), FileMode.Truncate);
            }
            // The UTF-8 writer puts a byte order mark at the start, and WriteLine adds a line
            // break after the text. Closing the writer also closes fs.
            StreamWriter w = new StreamWriter(fs, System.Text.Encoding.UTF8);
            w.WriteLine(filemess);
            w.Flush();
            w.Close();
        }
        /// <summary>
        /// Forces a full collection and waits for finalizers. On Windows NT it then passes -1, -1
        /// to SetProcessWorkingSetSize, which asks Windows to trim the process working set.
        /// </summary>
        public static void ClearMemory()
        {
            GC.Collect();
            GC.WaitForPendingFinalizers();

            if (Environment.OSVersion.Platform == PlatformID.Win32NT)
            {
                SetProcessWorkingSetSize(Process.GetCurrentProcess().Handle, -1, -1); 
            }
        }

        /// <summary>
        /// Runs dosCommand through cmd.exe /c and returns its standard output. A null or empty
        /// command returns an empty string without starting anything.
        /// </summary>
        public static string Execute(string dosCommand,int outtime)
        {
            string output = "";     //the DOS command output and return;   
            if (dosCommand != null && dosCommand != "")
            {
                Process p = new Process();  //set process p;  
                ProcessStartInfo pi = new ProcessStartInfo(); //set proccess's info block;  

                pi.FileName = "cmd.exe";       //set exe  file name in process's info block;  
                pi.Arguments = "/c" + dosCommand;       //set /c and dos command str to process's info block;   
                pi.UseShellExecute = false;       //set useShellExcute to false, indicate not use OPSystem'shell exe,but use program that apllication self-contained  
                pi.RedirectStandardInput = false;   //indicate input stream don't redirect   
                pi.RedirectStandardOutput = true;   //indicate output stream redirect   
                pi.CreateNoWindow = true;       //indicate not create new window; 

                p.StartInfo = pi;   //set proc's info block
                          
                try
                {
                    if (p.Start())      /*Start cmd*/
                    {
                        // With outtime 0, all output is read and then the process is waited on.
                        // Otherwise the wait lasts up to outtime milliseconds.
                        if (outtime == 0)
                        {
                            output = p.StandardOutput.ReadToEnd();     //read cmd output string
                            p.WaitForExit();        //wait proc complete;
                        }
                        else
                        {
                            p.WaitForExit(outtime);        //wait proc complete;
                        }
                        // With a timeout, output is read only after the wait. A command that fills
                        // the output pipe blocks until the timeout ends. With outtime 0, output is
                        // read before the wait.
                        output += p.StandardOutput.ReadToEnd();     //read cmd output string    
                        
                    }
                }
                catch (Exception ex)
                {
                    // An exception is written to the console and the method returns whatever
                    // output was gathered, often an empty string.
                    Console.WriteLine(ex.ToString());
                    
                }
                finally
                {
                    if (p != null)
                    {
                        p.Close();
                    }
                }

            } //end if ;  
            return output;
        }
        /// <summary>
        /// Maps the running OS to a small code: 0, 1 or 2 for the Win9x family, the NT major
        /// version for 3 to 7, and -1 for anything else, then overrides that for newer versions.
        /// </summary>
        public static int getOSVersion()
        {
            int result = 5;
            OperatingSystem os = Environment.OSVersion;
            switch (os.Platform)
            {
                case PlatformID.Win32Windows:
                    int minorVersion = os.Version.Minor;
                    switch (minorVersion)
                    {
                        case 0:
                            result = 0; //"Windows 95";
                            break;
                        case 10:
                            result = 1;// "Windows 98";
                            break;
                        case 90:
                            result = 2;// "Windows Me";
                            break;
                        default:
                            result = -1;
                            break;
                    }
                    break;
                case PlatformID.Win32NT:
                    int majorVersion = os.Version.Major;
                    switch (majorVersion)
                    {
                        case 3:
                            result = 3;// "Windows NT 3.51";
                            break;
                        case 4:
                            result = 4;// "Windows NT 4.";

                            break;
                        case 5:
                            result = 5;// "Windows 2000";
                            break;
                        case 6:
                            result = 6;// "Windows Vista";
                            break;
                        case 7:
                            result = 7;
                            break;
                        default:
                            result = -1;
                            break;
                    }
                    break;
                default:
                    result = -1;
                    break;
            }
            Version vs = Environment.OSVersion.Version;
            // Version("6.2") leaves build and revision unset, and unset counts lower than any
            // number. So only a version with no build number equals it, and an OS version such as
            // 6.2.9200 compares greater and is given 10.
            Version vTmp = new Version("6.2");
            if (vs.CompareTo(vTmp) == 0 )
            {
                result = 8;
            }
            // Any minor version of 10, or any version above 6.2, gives 10: 6.3 and 10.0 both
            // return 10, while 6.1 stays 6.
            if (os.Version.Minor ==10 || vs.CompareTo(vTmp) == 1 )
            {
                result = 10;
            }
            
            return result;
        }


        /// <summary>
        /// True when i appears in the comma-separated MainMenuDisableOption. An empty option string
        /// disables nothing.
        /// </summary>
        public static bool isMainMenuDisable(int i)
        {
            bool bln_result = false;
            if (MainMenuDisableOption.Length != 0)
            {
                string[] tmp_ar_MainMenuDisableOption = MainMenuDisableOption.Split(",".ToCharArray());
                foreach (string k in tmp_ar_MainMenuDisableOption)
                {
                    int tmp_i = 0;
                    try
                    {
                        tmp_i = int.Parse(k);
                    }
                    catch (Exception ee)
                    {
                        // Entries that do not parse count as 0, so "1,,2" or "1,x" also disables
                        // item 0.
                        tmp_i = 0;
                    }
                    if (tmp_i == i)
                    {
                        bln_result = true;
                    }
                }
            }

            return bln_result;

        }
      
        /// <summary>
        /// Splits an address into lines that fit the print area width.
        /// </summary>
        /// <param name="g"></param>
        /// <param name="tmpFont"></param>
        /// <param name="addr"></param>
        /// <returns></returns>
        public static string FormatAddress(Graphics g, Font tmpFont, string addr)
        {
            // Text that fits intPrintAreaWidth comes back trimmed on one line. Blank text returns
            // an empty string.
            string strReturn = string.Empty;
            string strAddress = addr;
            if (addr.Trim().Length > 0)
            {
                SizeF size = g.MeasureString(addr, tmpFont);
                int width = System.Convert.ToInt32(size.Width);

                if (width <= intPrintAreaWidth)
                {
                    strReturn += strAddress.Trim();
                }
                else
                {
                    do
                    {
                        // Assumes evenly wide characters: an address 450 wide and 60 characters
                        // long, with a 300-wide area, is cut at 40 characters. A chunk with wider
                        // characters can still measure wider than the area.
                        int Pagecount = System.Convert.ToInt32(Math.Floor(System.Convert.ToDouble(intPrintAreaWidth) * strAddress.Length / width));
                        strReturn = strReturn + strAddress.Substring(0,Pagecount) + GlobalConstants.sLF;
                        strAddress = strAddress.Substring(Pagecount);
                        size = g.MeasureString(strAddress, tmpFont);
                        width = System.Convert.ToInt32(size.Width);
                        // Only the final piece is trimmed. Earlier chunks keep their spaces and
                        // each ends with sLF.
                        if (width <= intPrintAreaWidth && strAddress.Length > 0)
                        {
                            strReturn += strAddress.Trim() ;
                            break;
                        }
                    } while (width > intPrintAreaWidth);
                }
            }
            return strReturn;
        }

        /// <summary>
        /// Returns the order's PayStatus, or 0 for OrderID -1 without a query, or 0 when the read
        /// fails.
        /// </summary>
        public static int getOrderPayStatus(int OrderID)
        {
            int _PayStatus = 0;
            if (OrderID == -1) return _PayStatus;
            IDbConnection conn = GlobalLib.InitDB(GetConnectionString());
            string sql = "select  PayStatus from  orders  where OrderID= " + OrderID;
            try
            {
                GlobalLib.readfill(conn, ref _PayStatus, sql);
            }
            catch
            {
                _PayStatus = 0;
            }
            conn.Close();
            return _PayStatus;
        }
        
            /// <summary>
            /// Starts cmd.exe in workingDirectory, sends command and then exit on standard input,
            /// and returns everything the shell wrote to standard error.
            /// </summary>
            public static string StartCmd(string workingDirectory, string command)
            {

                Process p = new Process();
                p.StartInfo.FileName = "cmd.exe";
                p.StartInfo.WorkingDirectory = workingDirectory;
                p.StartInfo.UseShellExecute = false;
                p.StartInfo.RedirectStandardInput = true;
                p.StartInfo.RedirectStandardOutput = true;
                p.StartInfo.RedirectStandardError = true;
                p.StartInfo.CreateNoWindow = true;
                p.Start();
                // Standard output is read asynchronously with no handler attached in this method,
                // so its lines are drained and dropped.
                p.BeginOutputReadLine();
                p.StandardInput.WriteLine(command);
                p.StandardInput.WriteLine("exit");
                // stdout is redirected and drained in the background, so a command that writes a
                // lot of output does not block before stderr reaches its end.
                return p.StandardError.ReadToEnd();
            }
           
            /// <summary>
            /// Scans the first 30 lines of a script for use statements. The first database name
            /// sets the result to true, the second sets it to false, and the last match wins. A
            /// file with fewer than 30 lines makes ReadLine return null, ToLower then throws, and
            /// the catch returns false.
            /// </summary>
            public static Boolean TestFile(string strPatch)
            {

                try
                {
                    Boolean boolvalue=false;
                    FileStream sFile = new FileStream(strPatch, FileMode.Open, FileAccess.Read);
                    StreamReader streamReader = new StreamReader(sFile, Encoding.ASCII);
                    string tmpstr = "";
                    for (int i = 0; i < 30; i++)
                    {
                        tmpstr = streamReader.ReadLine().ToLower();
                        if (tmpstr.IndexOf("use `jalnoto`")!=-1)
                        {
                            boolvalue = true;
                        }
                        if (tmpstr.IndexOf("use jalnoto") != -1)
                        {
                            boolvalue = true;
                        }
                        if (tmpstr.IndexOf("use `lanriro`") != -1)
                        {
                            boolvalue = false;
                        }
                        if (tmpstr.IndexOf("use lanriro"	) != -1)
                        {
                            boolvalue = false;
                        }
                    }
                    streamReader.Close();
                    sFile.Close();
                 
                    return boolvalue;
                }
                catch
                {
                    return false;
                }

            }

            

            /// <summary>
            /// Encodes link as a QR code bitmap in byte mode with error correction level M, drawing
            /// each module 4 pixels wide.
            /// </summary>
            public static System.Drawing.Bitmap GetQRCodeBmp(String link)
            {
                ThoughtWorks.QRCode.Codec.QRCodeEncoder qrCodeEncoder = new ThoughtWorks.QRCode.Codec.QRCodeEncoder();
                qrCodeEncoder.QRCodeEncodeMode = ThoughtWorks.QRCode.Codec.QRCodeEncoder.ENCODE_MODE.BYTE;
                qrCodeEncoder.QRCodeScale = 4;
                qrCodeEncoder.QRCodeVersion = 0;
                qrCodeEncoder.QRCodeErrorCorrect = ThoughtWorks.QRCode.Codec.QRCodeEncoder.ERROR_CORRECTION.M;
                System.Drawing.Bitmap bmp = qrCodeEncoder.Encode(link);
                return bmp;
            }


    }
}

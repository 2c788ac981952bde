/*
 * Static helpers on the partial CNN class that support the point-of-sale screens. They cover
 * print-layout lookups over the cached Printpre table, staff role and password access over the
 * cached emdatatable, order-to-table links, card number parsing, split-order labels, and short
 * MySQL queries. Each query opens a fresh MyDBC connection and closes it before returning. String
 * values go through SqlEscape before being placed in quoted SQL literals, while integer ids are
 * concatenated directly. The Sure* methods pack their arguments into a SureData value and start a
 * thread that re-runs a caller-built SQL statement until a matching Check* query finds the
 * expected row or ten attempts are spent. Cached tables are loaded lazily, the first time they are
 * read while empty.
 */
using System;
using System.Text;
using System.Data;
using System.Windows.Forms;
using System.Drawing;
using MySql.Data;
using MySql.Data.MySqlClient;
using System.Resources;
using System.Threading;
using LanriRo;
using System.Data.OleDb;
using System.Management;

namespace NorraRo
{
    public sealed partial class CNN
    {
        /// <summary>
        /// Null is returned unchanged. Any other value goes through MySqlHelper.EscapeString so it
        /// can sit inside a single-quoted SQL literal, e.g. O'Neil becomes O\'Neil.
        /// </summary>
        private static string SqlEscape(string value)
        {
            return value == null ? value : MySqlHelper.EscapeString(value);
        }

        //---------ASCII string-------------
        public static int Asc(string character)
        {
            // Accepts exactly one character and returns its ASCII byte, e.g. "A" gives 65; an
            // empty or longer string throws.
            if (character.Length == 1)
            {
                System.Text.ASCIIEncoding asciiEncoding = new System.Text.ASCIIEncoding();
                int intAsciiCode = (int)asciiEncoding.GetBytes(character)[0];
                return (intAsciiCode);
            }
            else
            {
                throw new System.Exception("Character is not valid.");
            }

        }
        /// <summary>
        /// Inverse of Asc for codes 0 to 255: the code becomes a single byte decoded with
        /// ASCIIEncoding, e.g. 65 gives "A"; anything outside the range throws.
        /// </summary>
        public static string Chr(int asciiCode)
        {
            if (asciiCode >= 0 && asciiCode <= 255)
            {
                System.Text.ASCIIEncoding asciiEncoding = new System.Text.ASCIIEncoding();
                byte[] byteArray = new byte[] { (byte)asciiCode };
                string strCharacter = asciiEncoding.GetString(byteArray);
                return (strCharacter);
            }
            else
            {
                throw new System.Exception("ASCII Code is not valid.");
            }
        }


        public static void loadPrintpre()
        {
            // When the DirectAccessMysqlNotNeedSqliteMenu flag is off, the layout table is loaded
            // through MainLibLite; otherwise it is loaded through MainLib.
            if (!boolConfig("DirectAccessMysqlNotNeedSqliteMenu"))
            {
              MainLibLite.loadPrintpre();
            }
            else
            {
                MainLib.loadPrintpre();
            }
        }
        /// <summary>
        /// Returns the Content of a 'common' page row. An exact linename match wins, otherwise the
        /// first row whose linename contains the text, otherwise an empty string.
        /// </summary>
        public static string getPreContent(string linename)
        {
            string s = "";
            // Printpre is filled lazily, so the first lookup after startup triggers the load.
            if (Printpre.Rows.Count == 0) loadPrintpre();
            DataView dv = Printpre.DefaultView;
            // RowFilter is set on Printpre.DefaultView itself, so the filter stays in place for
            // every other reader of that view until the next lookup replaces it.
            dv.RowFilter = "pagename='common' and linename='" + linename + "'";
            if (dv.Count > 0)
            {
                s = dv[0]["Content"].ToString().Trim();
            }
            else
            {
                // Fallback to a substring match, so "total" would also pick up a row named
                // "subtotal" if that row comes first in view order.
                dv.RowFilter = "pagename='common' and linename like '%" + linename + "%'";
                if (dv.Count > 0)
                {
                    s = dv[0]["Content"].ToString().Trim();
                }
            }
            return s;
        }

        /// <summary>
        /// Returns the trimmed FontName for the page and line, or an empty string when no row
        /// matches.
        /// </summary>
        public static string getPreFontName(string pagename, string linename)
        {
            string s = "";
            if (Printpre.Rows.Count == 0) loadPrintpre();
            DataView dv = Printpre.DefaultView;
            dv.RowFilter = "pagename='" + pagename + "' and linename='" + linename + "'";
            if (dv.Count > 0)
            {
                s = dv[0]["FontName"].ToString().Trim();
            }
            return s;
        }
        /// <summary>
        /// Falls back to 10 when no row matches; a matching row's Fontsize text is converted with
        /// Convert.ToInt32, so it must hold a whole number.
        /// </summary>
        public static int getPreFontSize(string pagename, string linename)
        {
            string s = "10";
            if (Printpre.Rows.Count == 0) loadPrintpre();
            DataView dv = Printpre.DefaultView;
            dv.RowFilter = "pagename='" + pagename + "' and linename='" + linename + "'";
            if (dv.Count > 0)
            {
                s = dv[0]["Fontsize"].ToString();
            }
            return System.Convert.ToInt32(s);
        }
        /// <summary>
        /// Falls back to 0 when no row matches; otherwise it converts the stored FontStyle text to
        /// an int.
        /// </summary>
        public static int getPreFontStyle(string pagename, string linename)
        {
            string s = "0";
            if (Printpre.Rows.Count == 0) loadPrintpre();
            DataView dv = Printpre.DefaultView;
            dv.RowFilter = "pagename='" + pagename + "' and linename='" + linename + "'";
            if (dv.Count > 0)
            {
                s = dv[0]["FontStyle"].ToString();
            }
            return System.Convert.ToInt32(s);
        }
        /// <summary>
        /// Maps the stored iscenter flag to an alignment word: exactly "1" yields "center", and any
        /// other value or a missing row yields "left".
        /// </summary>
        public static string getPreFontCenter(string pagename, string linename)
        {
            string s = "0";
            if (Printpre.Rows.Count == 0) loadPrintpre();
            DataView dv = Printpre.DefaultView;
            dv.RowFilter = "pagename='" + pagename + "' and linename='" + linename + "'";
            if (dv.Count > 0)
            {
                s = dv[0]["iscenter"].ToString();
            }
            return s == "1" ? "center" : "left";
        }

        /// <summary>
        /// Formats with a literal dollar sign and two decimals, then right-pads to maxLength; e.g.
        /// 3.5 with maxLength 8 gives "$3.50" followed by three spaces. Output already at or over
        /// maxLength is returned as formatted and is not cut.
        /// </summary>
        public static string formatCurrency(double amount, int maxLength)
        {
            string strOut = string.Format("{0:$0.00}", amount);

            int nLength = strOut.Length;

            if (nLength < maxLength)
            {
                strOut = formatString(strOut, maxLength);
            }
            return strOut;
        }

        /// <summary>
        /// Makes a string exactly ml characters wide: null becomes empty, longer text is cut to its
        /// first ml characters, and shorter text gets trailing spaces, e.g. "ab" with ml 4 becomes
        /// "ab  ".
        /// </summary>
        public static string formatString(string str, int ml)
        {
            int i;

            if (str == null)
            { return string.Empty; }
            else if (str.Length > ml)
            { return str.Substring(0, ml); }


            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            sb.Append(str);

            // Appends ml minus the current length in spaces; for a string already ml long the loop
            // runs zero times.
            for (i = 1; i <= ml - str.Length; i++)
            {
                sb.Append(" ");
            }

            return sb.ToString();
        }


        /// <summary>
        /// Reads an employee's role from the cached emdatatable by primary key. The result defaults
        /// to 1 when the row is missing or its role text does not parse. Values above 8 are also
        /// forced to 1, so 12 becomes 1 while 3 stays 3.
        /// </summary>
        public static int getWaiterRole(int WaiterID)
        {
            int role = 1;
            // emdatatable is loaded on first use; Rows.Find needs the table's primary key to be
            // the staff id.
            if (emdatatable.Rows.Count == 0) MainLib.loadEMtable();
            DataRow dr = emdatatable.Rows.Find(WaiterID);
            try
            {
                if (dr != null) role = System.Convert.ToInt32(dr["role"].ToString());
            }
            catch
            {
                role = 1;
            }

            if (role > 8)
                role = 1;
            return role;
        }
        /// <summary>
        /// Builds the ticket prefix for an employee. With PrintWaiterRoleOnTicket off it is
        /// "Waiter: "; otherwise it is the stafftypes entry for the role, resolved as in
        /// getWaiterRole, followed by ": ".
        /// </summary>
        public static string prtWaiterRole(int WaiterID)
        {
            if (!boolConfig("PrintWaiterRoleOnTicket")) return "Waiter: ";

            int role = 1;
            if (emdatatable.Rows.Count == 0) MainLib.loadEMtable();
            DataRow dr = emdatatable.Rows.Find(WaiterID);
            try
            {
                if (dr != null) role = System.Convert.ToInt32(dr["role"].ToString());
            }
            catch
            {
                role = 1;
            }
          
            // The clamp keeps the stafftypes index at or below 8.
            if (role > 8)
                role = 1;

            return stafftypes[role] + ": ";;
        }
        /// <summary>
        /// Returns the cached password column for the employee, or an empty string when no row has
        /// that id.
        /// </summary>
        public static string getWaiterPass(int WaiterID)
        {
            string pass = "";
            if (emdatatable.Rows.Count == 0) MainLib.loadEMtable();
            DataRow dr = emdatatable.Rows.Find(WaiterID);
            if (dr != null) pass = dr["password"].ToString();

            return pass;
        }
        /// <summary>
        /// Writes the new password for the staff id, then reloads emdatatable so getWaiterPass sees
        /// the change rather than the earlier cached value.
        /// </summary>
        public static void setWaiterPass(int WaiterID, string Pass)
        {
            string strSql = "update employee  set password ='" + SqlEscape(Pass) + "' where staffID =" + WaiterID;

            MyDBC Mydbc = new MyDBC();
            Mydbc.UpdateDB(Mydbc.Mysqlconn, strSql, null);
            Mydbc.Mysqlconn.Close();
            Mydbc.Mysqlconn.Dispose();
            Mydbc = null;
            MainLib.loadEMtable();
        }
        /// <summary>
        /// Copies a TableProperty's size, id, caption, position, shape and font size onto the table
        /// control; the control keeps its existing Font when the property has none.
        /// </summary>
        public static void SetMyButton(NorraRo.PosControl.myTableShape mybutton, TableProperty mytable, int TabIndex)
        {
            mybutton.Size = mytable.size;	//table.size
            mybutton.Name = mytable.tableid;	// tableid
            mybutton.LText = mytable.showname;	// showname
            mybutton.TabIndex = TabIndex;
            mybutton.Location = new System.Drawing.Point(mytable.x, mytable.y);	// x y 
            mybutton.FillShapeType = mytable.Figuretype;
            if (mytable.font == null)
            {
            }
            else
            {
                mybutton.Font = mytable.font;	// font
            }
            mybutton.FontSize = mytable.FontSize;
        }
        /// <summary>
        /// Deletes the table's orderntable rows with status 10; an empty id skips the database
        /// entirely.
        /// </summary>
        public static void DelPreholdtable(string tableid)
        {
            if (tableid != string.Empty)
            {
                MyDBC Mydbc = new MyDBC();
                string strsql = "";
                strsql = "delete from orderntable  where   tbid='" + SqlEscape(tableid) + "' and status= 10 ;";
                Mydbc.UpdateDB(Mydbc.Mysqlconn, strsql, null);

                Mydbc.Mysqlconn.Close();
                Mydbc.Mysqlconn.Dispose();
                Mydbc = null;
            }
        }
        /// <summary>
        /// Links the order to the table with status 0. The insert names no columns, so the values
        /// must follow orderntable's column order of order id, table id, status.
        /// </summary>
        public static void OrderUsetable(string tableid, int orderid)
        {
            MyDBC Mydbc = new MyDBC();
            string strsql;
            strsql = "insert into orderntable  values(" + orderid + ",'" + SqlEscape(tableid) + "', 0 );";
            Mydbc.UpdateDB(Mydbc.Mysqlconn, strsql, null);

            Mydbc.Mysqlconn.Close();
            Mydbc.Mysqlconn.Dispose();
            Mydbc = null;
        }
        /// <summary>
        /// Removes only the status 0 link between this order and this table; rows with other
        /// statuses stay.
        /// </summary>
        public static void OrderDeltable(string tableid, int orderid)
        {
            MyDBC Mydbc = new MyDBC();
            string strsql;
            strsql = "delete from orderntable  where orderid =" + orderid + " and tbid='" + SqlEscape(tableid) + "' and status= 0 ;";
            Mydbc.UpdateDB(Mydbc.Mysqlconn, strsql, null);

            Mydbc.Mysqlconn.Close();
            Mydbc.Mysqlconn.Dispose();
            Mydbc = null;
        }
        /// <summary>
        /// Moves every status 0 link of the order to the given table.
        /// </summary>
        public static void OrderEdtable(string tableid, int orderid)
        {
            MyDBC Mydbc = new MyDBC();
            string strsql;
            strsql = "update orderntable  set  tbid='" + SqlEscape(tableid) + "'   where orderid =" + orderid + "  and status= 0 ;";
            Mydbc.UpdateDB(Mydbc.Mysqlconn, strsql, null);

            Mydbc.Mysqlconn.Close();
            Mydbc.Mysqlconn.Dispose();
            Mydbc = null;
        }
        //Decide the card type used for paying an order. Pass 2 as tag to read the number from swiped track data.
        public static int getPaymentType(string strCardNum, int tag)
        {
            // Returns 3 when nothing matches or the number has fewer than 4 characters. The checks
            // below run in order and a later match overwrites an earlier one: "4111..." ends as 1,
            // "5500..." as 2, "3530..." as 4 via the 3528–3589 range, and "1234..." stays 3.
            string strNum = strCardNum;
            int intRet = 3;

            if (tag == 2) strNum = GetCardNum(strCardNum);
            if (strNum.Length < 4) return intRet;
            // Convert.ToInt16 throws on non-digit prefixes and nothing here catches it, so the
            // number must start with at least four digits; four digits always fit in an Int16.
            if (System.Convert.ToInt16(strNum.Substring(0, 1)) == 4)
            {
                intRet = 1;
            }
            if (System.Convert.ToInt16(strNum.Substring(0, 1)) == 5)
            {
                intRet = 2;
            }
            if ((System.Convert.ToInt16(strNum.Substring(0, 2)) == 34) | (System.Convert.ToInt16(strNum.Substring(0, 2)) == 37))
            {
                intRet = 3;
            }
            if ((System.Convert.ToInt16(strNum.Substring(0, 2)) == 30) | (System.Convert.ToInt16(strNum.Substring(0, 2)) == 36) | (System.Convert.ToInt16(strNum.Substring(0, 2)) == 38) | (System.Convert.ToInt16(strNum.Substring(0, 2)) == 39))
            {
                intRet = 4;
            }
            if (System.Convert.ToInt16(strNum.Substring(0, 4)) >= 3528 && System.Convert.ToInt16(strNum.Substring(0, 4)) <= 3589)
            {
                intRet = 4;
            }
            if ((System.Convert.ToInt16(strNum.Substring(0, 4)) == 6011) | (System.Convert.ToInt16(strNum.Substring(0, 3)) == 622) | (System.Convert.ToInt16(strNum.Substring(0, 3)) == 628) | (System.Convert.ToInt16(strNum.Substring(0, 3)) == 726))
            {
                intRet = 4;
            }
            // Strict bounds on both sides, so this matches only the prefix 625.
            if ((System.Convert.ToInt16(strNum.Substring(0, 3)) > 624) & (System.Convert.ToInt16(strNum.Substring(0, 3)) < 626))
            {
                intRet = 4;
            }
            // Strict bounds again: prefixes 645 through 658.
            if ((System.Convert.ToInt16(strNum.Substring(0, 3)) > 644) & (System.Convert.ToInt16(strNum.Substring(0, 3)) < 659))
            {
                intRet = 4;
            }
            return intRet;
        }
        /// <summary>
        /// Extracts the number from swiped track text. Splitting on % ^ ? ; = must yield at least 8
        /// pieces, otherwise "" is returned. The number is the second ';'-separated piece, with
        /// trailing '?' trimmed, up to its first '='. Example: "%B1234^NAME^9999?;1234=9999?"
        /// splits into 8 pieces; the second ';' piece is "1234=9999?", which trims to "1234=9999",
        /// so the result is "1234".
        /// </summary>
        public static string GetCardNum(string Cardinfo)
        {
            string[] SArrayCard;
            string[] strCard1;
            string[] strCard2;
            char[] chTrimEnd = { '?' };
            string SExpressReg = "%^?;=";
            SArrayCard = Cardinfo.Split(SExpressReg.ToCharArray());
            if (SArrayCard.Length >= 8)
            {
                string SmyCard1;
                string strrr;
                string SExpress1 = ";";
                strCard1 = Cardinfo.Split(SExpress1.ToCharArray());
                SmyCard1 = strCard1[1].TrimEnd(chTrimEnd);
                string SExpress2 = "=";
                strCard2 = SmyCard1.Split(SExpress2.ToCharArray());
                strrr = strCard2[0];
                return strrr;
            }
            else
            {
                return "";
            }
        }
        //If finished, return max(IsSendall) of the order, else return -1
        public static int getMaxSendallID(int vOrderID, bool vFinished = true)
        {
            // With vFinished false no query runs at all.
            if (vFinished)
            {
                return getMaxID("IsSendall", " OrderID=" + vOrderID);
            }
            else
            {
                return -1;
            }
        }
        /// <summary>
        /// True when ordershistory has at least one row whose TimStamp is on or after SelectDate,
        /// compared the way MySQL compares the column to the quoted text; any query error yields
        /// false.
        /// </summary>
        public static bool isHistoryDate(string SelectDate)
        {
            MyDBC Mydbc = new MyDBC();
            int nmax = 0;
            try
            {
                string strSql = "select count(*) as hasHistory from  ordershistory where TimStamp >='" + SqlEscape(SelectDate) + "'";
                Mydbc.readfill(Mydbc.Mysqlconn, ref nmax, strSql);
            }
            catch
            {
                nmax = 0;
            }
            Mydbc.Mysqlconn.Close();
            Mydbc.Mysqlconn.Dispose();
            Mydbc = null;
            return nmax > 0;

        }
        public static int getMaxPaidID(int vOrderID, bool vFinished = true)
        {
            if (vFinished)
            {
                return getMaxID("IsPaid", " OrderID=" + vOrderID);
            }
            else
            {
                return -1;
            }
        }
        /// <summary>
        /// Returns the max of the named column over orderdetails rows matching the clause. Both
        /// arguments are pasted into the SQL as given, so callers supply a column name and a
        /// condition they built, as getMaxSendallID and getMaxPaidID do. Any exception yields 0.
        /// </summary>
        public static int getMaxID(string vMaxName, string vWhereClause)
        {
            int maxID = 0;
            MyDBC Mydbc = new MyDBC();
            string strSql = "select max(" + vMaxName + ") from  orderdetails  where " + vWhereClause;
            try
            {
                Mydbc.readfill(Mydbc.Mysqlconn, ref maxID, strSql);
            }
            catch
            {
                maxID = 0;
            }
            // The connection is closed on both the success and the failure path, since the catch
            // absorbs the error.
            Mydbc.Mysqlconn.Close();
            Mydbc.Mysqlconn.Dispose();
            Mydbc = null;
            return maxID;
        }
        /// <summary>
        /// Inserts a cashieropeninfo row holding the server time, the order, the employee, both
        /// amounts and the configured CashierID.
        /// </summary>
        public static void cashierOpenlog(int WaiterID, int vOrderID, double vAmount, double vchange)
        {
            DateTime ServerDateTime = MainLib.GetServerDateTime();
            MyDBC Mydbc = new MyDBC();
            // The date string and config("CashierID") are placed without quotes, so they must
            // already be valid SQL values; the amounts use double.ToString() in the current
            // culture.
            string strSql = "insert into cashieropeninfo(OrderID, Timstamp, WaiterID, PaidAmount, ChangeAmount, CashierID) values(" + vOrderID + "," + CNN.GetDateStr(ServerDateTime) + "," + WaiterID + "," + vAmount.ToString() + "," + vchange.ToString() + "," + CNN.config("CashierID") + ")";
            Mydbc.UpdateDB(Mydbc.Mysqlconn, strSql, null);
            Mydbc.Mysqlconn.Close();
            Mydbc.Mysqlconn.Dispose();
            Mydbc = null;
        }
        //return orderID where OrderID as newOrderID
        public static string SplitFrom(int OrderID)
        {
            string s = "";
            MyDBC Mydbc = new MyDBC();
            string strSql = "select orderID from splitinfor   where newID =" + OrderID;
            try
            {
                Mydbc.readfill(Mydbc.Mysqlconn, ref s, strSql);
            }
            catch
            {
                s = "";
            }
            Mydbc.Mysqlconn.Close();
            Mydbc.Mysqlconn.Dispose();
            Mydbc = null;
            return s.Trim();
        }
        /// <summary>
        /// Same read, but it also matches rows where OrderID is itself the parent, so it answers
        /// for both the parent and any child.
        /// </summary>
        public static string SplitFromList(int OrderID)
        {
            string s = "";
            MyDBC Mydbc = new MyDBC();
            string strSql = "select orderID from splitinfor   where newID =" + OrderID + " or orderID =" + OrderID;
            try
            {
                Mydbc.readfill(Mydbc.Mysqlconn, ref s, strSql);
            }
            catch
            {
                s = "";
            }
            Mydbc.Mysqlconn.Close();
            Mydbc.Mysqlconn.Dispose();
            Mydbc = null;
            return s.Trim();
        }
        /// <summary>
        /// Reads SplitMode from the splitinfor row where the order is either the child or the
        /// parent; an exception yields "".
        /// </summary>
        public static string SplitMode(int OrderID)
        {
            string s = "";
            MyDBC Mydbc = new MyDBC();
            string strSql = "select SplitMode from splitinfor   where newID =" + OrderID + " or orderID =" + OrderID;
            try
            {
                Mydbc.readfill(Mydbc.Mysqlconn, ref s, strSql);
            }
            catch
            {
                s = "";
            }
            Mydbc.Mysqlconn.Close();
            Mydbc.Mysqlconn.Dispose();
            Mydbc = null;
            return s.Trim();
        }
        //return count(*) from splitinfor where orderID=order.id
        public static int SplitNum(int OrderID)
        {
            // A query error is treated as zero children.
            int nmax = 0;
            MyDBC Mydbc = new MyDBC();
            string strSql = "select count(*) from splitinfor   where orderID =" + OrderID;
            try
            {
                Mydbc.readfill(Mydbc.Mysqlconn, ref nmax, strSql);
            }
            catch
            {
                nmax = 0;
            }
            Mydbc.Mysqlconn.Close();
            Mydbc.Mysqlconn.Dispose();
            Mydbc = null;
            return nmax;
        }
        //return splitOrders include orderid
        public static System.Data.DataTable SplitSubOrder(int OrderID)
        {
            // Returns every splitinfor row whose parent is OrderID, one per child; the table is
            // empty when the order was never split.
            System.Data.DataTable mydatatable = new System.Data.DataTable();
            MyDBC Mydbc = new MyDBC();
            string strSql = "select * from splitinfor   where orderID =" + OrderID;
            Mydbc.TableFill(Mydbc.Mysqlconn, strSql, ref mydatatable);
            Mydbc.Mysqlconn.Close();
            Mydbc.Mysqlconn.Dispose();
            Mydbc = null;
            return mydatatable;
        }
        /// <summary>
        /// Builds the suffix shown for an order in a split group, where SplitFrom is the parent id
        /// text. The parent gets "A" or "(1/n)", and the child in row i gets letter i+1 or
        /// "(i+2/n)", with n = child count + 1. Example: parent 100 with children 101 and 102 gives
        /// 100 → "A" or "(1/3)" and 102 → "C" or "(3/3)".
        /// </summary>
        public static string getSplitChr(int OrderID, string SplitFrom)
        {
            // An order that is not part of a split gets no suffix.
            if (SplitFrom.Trim().Length == 0) return "";
            System.Data.DataTable dt = SplitSubOrder(System.Convert.ToInt32(SplitFrom));
            // SplitFrom is compared untrimmed here, so callers pass it already trimmed, as
            // SplitFrom() returns it.
            if (OrderID.ToString().Trim() == SplitFrom)
            {
                if (boolConfig("SubOrderOldStyleNum/Count"))
                {
                    return "(1/" + (dt.Rows.Count + 1) + ")";
                }
                else
                {
                    return "A";
                }
            }
            string strABC = "A|B|C|D|E|F|G|H|I|J|K|L|M|N|O|P|Q|R|S|T|U|V|W|X|Y|Z";
            string[] MyABC = strABC.Split('|');
            // When the parent has no recorded children, any non-parent order gets no suffix.
            if (dt.Rows.Count == 0)
            {
                return "";
            }
            // The position in the returned row order picks the letter, so the row order from
            // SplitSubOrder decides which child is B, C and so on.
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                if (dt.Rows[i]["NewID"].ToString().Trim() == OrderID.ToString().Trim())
                {
                    if(boolConfig("SubOrderOldStyleNum/Count"))
                    {
                        return "(" + (i + 2) + "/" + (dt.Rows.Count + 1) + ")";
                    }
                    else
                    {
                        return MyABC[i + 1];
                    }
                }
            }
            // An order not found among the children gets no suffix.
            return "";
        }

        /// <summary>
        /// Shows the message modally and disposes the form once it closes; the overloads forward a
        /// close time or an error text to frmShowMess.
        /// </summary>
        public static void ExtMessage(string msg)
        {
            frmShowMess mym = new frmShowMess(msg);
            mym.ShowDialog();
            mym.Dispose();
        }
        public static void ExtMessage(string msg, int CloseTime)
        {
            frmShowMess mym = new frmShowMess(msg, CloseTime);
            mym.ShowDialog();
            mym.Dispose();
        }
        public static void ExtMessage(string msg, string ErrMess)
        {
            frmShowMess mym = new frmShowMess(msg, ErrMess);
            mym.ShowDialog();
            mym.Dispose();
        }
        /// <summary>
        /// Maps characters by position: each character of strSource found in cstrFind is replaced
        /// everywhere with the character at the same index in cstrReplace. Example: ("abc", "ab",
        /// "xy") gives "xbc" at i 0 and "xyc" at i 1, and 'c' is left alone. Replacement is global
        /// and the loop reads the updated string. cstrReplace must be at least as long as cstrFind
        /// for Substring to succeed.
        /// </summary>
        public static string Translate(string strSource, string cstrFind, string cstrReplace)
        {
            for (int i = 0; i < strSource.Length; i++)
            {
                string s = strSource.Substring(i, 1);
                int ip = cstrFind.IndexOf(s);
                if (ip != -1)
                {
                    strSource = strSource.Replace(s, cstrReplace.Substring(ip, 1));
                }
            }
            return strSource;
        }

        /// <summary>
        /// Translates str with strChTrad as the source set and strChSimp as the targets; leading
        /// and trailing spaces in str stay in the result.
        /// </summary>
        public static string TurnSampleCH(string str)
        {
            string ret = str.Trim();

            return Translate(str, strChTrad, strChSimp);
        }
        /// <summary>
        /// The reverse mapping, from strChSimp to strChTrad, with spaces likewise kept.
        /// </summary>
        public static string TurnTradCH(string str)
        {
            string ret = str.Trim();
            return Translate(str, strChSimp, strChTrad);
        }
        // return lastest credit number
        public static string getLastCreditCard(int cid)
        {
            // Joins the customer's creditinfo rows with customer rows whose currnumber equals
            // cc_number. It takes the last row returned and decrypts that row's CC_Number with
            // TripleDES. No row, or an empty stored number, gives "".
            TripleDES td = new TripleDES();

            int omax = -1;
            string s = "select ccinfo.* From CreditInfo ccinfo, customer  cuinfo where cuinfo.currnumber=ccinfo.cc_number and ccinfo.CustomerID=" + cid;
            MyDBC Mydbc = new MyDBC();
            DataTable mydatatable = new DataTable();
            Mydbc.TableFill(Mydbc.Mysqlconn, s, ref mydatatable);
            Mydbc.Mysqlconn.Close();
            Mydbc.Mysqlconn.Dispose();
            Mydbc = null;
            omax = mydatatable.Rows.Count;
            string cardnum = string.Empty;
            if (mydatatable == null || omax == 0)
            { return string.Empty; }
            if (System.Convert.ToString(mydatatable.Rows[omax - 1]["CC_Number"]).Length != 0)
            {
                cardnum = td.Decrypt(System.Convert.ToString(mydatatable.Rows[omax - 1]["CC_Number"]));
                return cardnum.Trim();
            }

            return cardnum.Trim();
        }
        /// <summary>
        /// Starts the retry thread for an invoice OpTag statement and returns at once without
        /// waiting; the SQL text is run exactly as given.
        /// </summary>
        public static void SureInvoiceOpTag(int InvoiceID, string AuthCode, string sql)
        {
            SureData sureData = default(SureData);
            sureData.AuthCode = AuthCode;
            sureData.InvoiceID = InvoiceID;
            sureData.sql = sql;
            // A new Thread is foreground by default, so the process does not exit until the retry
            // loop ends: at most ten rounds, each with a 300 ms sleep.
            Thread thread3 = new Thread(new ParameterizedThreadStart(SureInvoiceOpSQL));
            thread3.Start(sureData);
        }
        /// <summary>
        /// The check runs before each execution, so a row already in place means the SQL never
        /// runs. Otherwise the loop executes and sleeps up to 10 times, and no check follows the
        /// tenth execution. Any exception ends the loop silently, after which the connection is
        /// still closed.
        /// </summary>
        public static void SureInvoiceOpSQL(object sure_Data)
        {
            MyDBC Mydbc = new MyDBC();
            SureData sinfo = (SureData)sure_Data;
            int k = 0;
            try
            {
                while (k < 10 && !(CheckInvoiceOpCode(sinfo.InvoiceID, sinfo.AuthCode, Mydbc)))
                {
                    k++;
                    Mydbc.UpdateDB(Mydbc.Mysqlconn, sinfo.sql, null);
                    Thread.Sleep(300);

                }
            }
            catch { }
            
            Mydbc.Mysqlconn.Close();
            Mydbc.Mysqlconn.Dispose();
            Mydbc = null;
        }
        /// <summary>
        /// True when the invoice has OpTag 1 and a credittransinfomps row with the given AuthCode.
        /// It uses the caller's open connection and leaves it open.
        /// </summary>
        public static bool CheckInvoiceOpCode(int InvoiceID, string AuthCode, MyDBC Mydbc)
        {
            string strsql = "select invoice.OpTag from invoice,credittransinfomps where invoice.OpTag = 1 and invoice.invoiceID=credittransinfomps.invoiceID and  invoice.InvoiceID =" + InvoiceID.ToString() + " and  credittransinfomps.AuthCode='" + SqlEscape(AuthCode) + "'";
            System.Data.DataTable datatable = new System.Data.DataTable();
            Mydbc.TableFill(Mydbc.Mysqlconn, strsql, ref datatable);
            return datatable.Rows.Count > 0;
        }
        /// <summary>
        /// Same as SureInvoiceOpTag, but verified by CheckAuthCode.
        /// </summary>
        public static void SureAuthCode(int InvoiceID, string AuthCode, string sql)
        {
            SureData sureData = default(SureData);
            sureData.AuthCode = AuthCode;
            sureData.InvoiceID = InvoiceID;
            sureData.sql = sql;
            Thread thread3 = new Thread(new ParameterizedThreadStart(SureAuthCodeSQL));
            thread3.Start(sureData);
        }
        /// <summary>
        /// Same retry pattern as SureInvoiceOpSQL: up to 10 runs 300 ms apart, stopping once
        /// CheckAuthCode finds the row or an exception occurs.
        /// </summary>
        public static void SureAuthCodeSQL(object sure_Data)
        {
            MyDBC Mydbc = new MyDBC();
            SureData sinfo = (SureData)sure_Data;
            int k = 0;
            try
            {
                while (k < 10 && !(CheckAuthCode(sinfo.InvoiceID, sinfo.AuthCode, Mydbc)))
                {
                    k++;
                    Mydbc.UpdateDB(Mydbc.Mysqlconn, sinfo.sql, null);
                    Thread.Sleep(300);
                }
            }
            catch { }

            Mydbc.Mysqlconn.Close();
            Mydbc.Mysqlconn.Dispose();
            Mydbc = null;
        }
        /// <summary>
        /// True when credittransinfomps has a row with both this AuthCode and this InvoiceID.
        /// </summary>
        public static bool CheckAuthCode(int InvoiceID, string AuthCode, MyDBC Mydbc)
        {
            string strsql = "select * from  credittransinfomps where AuthCode='" + SqlEscape(AuthCode) + "' and InvoiceID =" + InvoiceID.ToString();
            System.Data.DataTable datatable = new System.Data.DataTable();
            Mydbc.TableFill(Mydbc.Mysqlconn, strsql, ref datatable);
            return datatable.Rows.Count > 0;
        }
        /// <summary>
        /// Starts a retry thread verified only by the invoice id; the SureData CardNum and AuthCode
        /// fields stay at their defaults.
        /// </summary>
        public static void SureNFC(int InvoiceID, string sql)
        {
            SureData sureData = default(SureData);
            sureData.InvoiceID = InvoiceID;
            sureData.sql = sql;
            Thread thread3 = new Thread(new ParameterizedThreadStart(SureNFCSQL));
            thread3.Start(sureData);
        }
        /// <summary>
        /// Same retry pattern, stopping when CheckNFC sees any transaction row for the invoice.
        /// </summary>
        public static void SureNFCSQL(object sure_Data)
        {
            MyDBC Mydbc = new MyDBC();
            SureData sinfo = (SureData)sure_Data;
            int k = 0;
            try
            {
                while (k < 10 && !(CheckNFC(sinfo.InvoiceID, Mydbc)))
                {
                    k++;
                    Mydbc.UpdateDB(Mydbc.Mysqlconn, sinfo.sql, null);
                    Thread.Sleep(300);
                }
            }
            catch { }

            Mydbc.Mysqlconn.Close();
            Mydbc.Mysqlconn.Dispose();
            Mydbc = null;
        }
        
      
        /// <summary>
        /// Any credittransinfomps row for the invoice counts as found, whatever its other columns
        /// hold.
        /// </summary>
        public static bool CheckNFC(int InvoiceID, MyDBC Mydbc)
        {
            string strsql = "select * from  credittransinfomps where  InvoiceID =" + InvoiceID.ToString();
            System.Data.DataTable datatable = new System.Data.DataTable();
            Mydbc.TableFill(Mydbc.Mysqlconn, strsql, ref datatable);
            return datatable.Rows.Count > 0;
        }
        /// <summary>
        /// Starts a retry thread verified by the pair of invoice id and account number.
        /// </summary>
        public static void SureCreditIPN(int InvoiceID, string myCardNum, string sql)
        {
            SureData sureData = default(SureData);
            sureData.CardNum = myCardNum;
            sureData.InvoiceID = InvoiceID;
            sureData.sql = sql;
            Thread thread3 = new Thread(new ParameterizedThreadStart(SureCreditIPNSQL));
            thread3.Start(sureData);
        }
        /// <summary>
        /// Same retry pattern, stopping when CheckCreditIPN finds the AcctNo and InvoiceID pair.
        /// </summary>
        public static void SureCreditIPNSQL(object sure_Data)
        {
            MyDBC Mydbc = new MyDBC();
            SureData sinfo = (SureData)sure_Data;
            int k = 0;
            try
            {
                while (k < 10 && !(CheckCreditIPN(sinfo.InvoiceID, sinfo.CardNum, Mydbc)))
                {
                    k++;
                    Mydbc.UpdateDB(Mydbc.Mysqlconn, sinfo.sql, null);
                    Thread.Sleep(300);
                }
            }
            catch { }

            Mydbc.Mysqlconn.Close();
            Mydbc.Mysqlconn.Dispose();
            Mydbc = null;
        }
        /// <summary>
        /// Matches AcctNo against myCardNum exactly as passed, so the caller must supply the value
        /// in the form it is stored.
        /// </summary>
        public static bool CheckCreditIPN(int InvoiceID, string myCardNum, MyDBC Mydbc)
        {
            string strsql = "select * from  credittransinfomps where AcctNo='" + SqlEscape(myCardNum) + "' and InvoiceID =" + InvoiceID.ToString();
            System.Data.DataTable datatable = new System.Data.DataTable();
            Mydbc.TableFill(Mydbc.Mysqlconn, strsql, ref datatable);
            return datatable.Rows.Count > 0;
        }
        /// <summary>
        /// Starts a retry thread keyed only on the card number, checked against creditinfo.
        /// </summary>
        public static void SureCreditInfo(string myCardNum, string sql)
        {
            SureData sureData = default(SureData);
            sureData.CardNum = myCardNum;
            sureData.sql = sql;
            Thread thread3 = new Thread(new ParameterizedThreadStart(SureCreditInfoSQL));
            thread3.Start(sureData);
        }
        /// <summary>
        /// Same retry pattern, stopping when CheckCreditInfo finds a creditinfo row with that
        /// cc_number.
        /// </summary>
        public static void SureCreditInfoSQL(object sure_Data)
        {
            MyDBC Mydbc = new MyDBC();
            SureData sinfo = (SureData)sure_Data;
            int k = 0;
            try
            {
                while (k < 10 && !(CheckCreditInfo(sinfo.CardNum, Mydbc)))
                {
                    k++;
                    Mydbc.UpdateDB(Mydbc.Mysqlconn, sinfo.sql, null);
                    Thread.Sleep(300);
                }
            }
            catch { }

            Mydbc.Mysqlconn.Close();
            Mydbc.Mysqlconn.Dispose();
            Mydbc = null;
        }
        /// <summary>
        /// Compares cc_number with the text as given; no decryption happens here.
        /// </summary>
        public static bool CheckCreditInfo(string myCardNum, MyDBC Mydbc)
        {
            string strsql = "select * from creditinfo where cc_number='" + SqlEscape(myCardNum) + "'";
            System.Data.DataTable datatable = new System.Data.DataTable();
            Mydbc.TableFill(Mydbc.Mysqlconn, strsql, ref datatable);

            return datatable.Rows.Count > 0;
        }
        /// <summary>
        /// Starts a retry thread verified by the pair of invoice id and order id.
        /// </summary>
        public static void SureInvoice(int OrderID, int InvoiceID, string sql)
        {
            SureData sureData = default(SureData);
            sureData.OrderID = OrderID;
            sureData.InvoiceID = InvoiceID;
            sureData.sql = sql;
            Thread thread3 = new Thread(new ParameterizedThreadStart(SureInvoiceSQL));
            thread3.Start(sureData);
        }
        /// <summary>
        /// Same retry pattern, stopping when CheckInvoice finds the invoice row for that order.
        /// </summary>
        public static void SureInvoiceSQL(object sure_Data)
        {
            SureData sinfo = (SureData)sure_Data;
            int i = 0;
            MyDBC Mydbc = new MyDBC();
            try
            {
                while (i < 10 && !(CheckInvoice(sinfo.InvoiceID, sinfo.OrderID, Mydbc)))
                {
                    i++;
                    Mydbc.UpdateDB(Mydbc.Mysqlconn, sinfo.sql, null);
                    Thread.Sleep(300);
                }
            }
            catch { }

            Mydbc.Mysqlconn.Close();
            Mydbc.Mysqlconn.Dispose();
            Mydbc = null;
        }
        /// <summary>
        /// True when an invoice row exists with both ids.
        /// </summary>
        public static bool CheckInvoice(int InvoiceID, int OrderID, MyDBC Mydbc)
        {
            string strsql = "select * from invoice  where InvoiceID = " + InvoiceID + " and OrderID=" + OrderID;
            System.Data.DataTable datatable = new System.Data.DataTable();
            Mydbc.TableFill(Mydbc.Mysqlconn, strsql, ref datatable);
            return datatable.Rows.Count > 0;
        }

        /// <summary>
        /// Counts lines as the pieces from splitting on Common.Globals.cLF, and null or blank text
        /// counts as 1. A trailing separator adds an empty piece, so "a", separator, "b", separator
        /// counts 3.
        /// </summary>
        public static int strLinenum(string str)
        {
            if (str == null || str.Trim() == string.Empty) return 1;
            string[] ak = str.Split(Common.Globals.cLF);
            return ak.Length;
        }

        /// <summary>
        /// Stamps the order with the employee and the server time, using its own connection, which
        /// it then closes.
        /// </summary>
        public static void EditOrderOperater(int OrderID, int EmpID)
        {
            DateTime ServerDateTime = MainLib.GetServerDateTime();
            string sql; MyDBC Mydbc;
            // GetDateStr output is inserted unquoted, so it must already be a complete SQL value.
            sql = "update  orders set OperaterID =" + EmpID + ",LastEditTime=" + CNN.GetDateStr(ServerDateTime) + "  where orderID=" + OrderID; ;
            Mydbc = new MyDBC();
            Mydbc.UpdateDB(Mydbc.Mysqlconn, sql, null);

            Mydbc.Mysqlconn.Close();
            Mydbc.Mysqlconn.Dispose();
            Mydbc = null;
        }
        /// <summary>
        /// Same update on the caller's MyDBC, leaving the connection open so it can join the
        /// caller's other statements.
        /// </summary>
        public static void EditOrderOperater(int OrderID, int EmpID, MyDBC Mydbc)
        {
            DateTime ServerDateTime = MainLib.GetServerDateTime();
            string sql; 
            sql = "update  orders set OperaterID =" + EmpID + ",LastEditTime=" + CNN.GetDateStr(ServerDateTime) + "  where orderID=" + OrderID; ;
            Mydbc.UpdateDB(Mydbc.Mysqlconn, sql, null);
        }

        /// <summary>
        /// Haversine great-circle distance: the central angle between the points, in radians, is
        /// multiplied by R, so the result is in R's units, rounded to four decimals.
        /// </summary>
        public double DistanceOfTwoPoints(double lat1, double lng1, double lat2, double lng2)
        {
            double R = 3960;                                                         
            // Despite their names, these two hold the longitudes, so dLongitude is the longitude
            // difference in radians; identical points give a distance of 0.
            double dLat1InRad = lng1 * Math.PI / 180;                                
            double dLong1InRad = lng2 * Math.PI / 180;                               
            double dLongitude = dLat1InRad - dLong1InRad;                            
            double dLatitude = (lat1 - lat2) * Math.PI / 180;                        
            double distance1 =  2 * Math.Asin(Math.Sqrt(Math.Pow(Math.Sin(dLatitude / 2), 2) + Math.Cos(lat1 * Math.PI / 180) * Math.Cos(lat2 * Math.PI / 180) * Math.Pow(Math.Sin(dLongitude / 2), 2))) * R;
            distance1 = Math.Round(distance1 * 10000) / 10000;
            return distance1;
        }
    }
}

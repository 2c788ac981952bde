/*
 * Looks up dish names, category colours, combo limits, order lines, customer details and order tax
 * totals for the rest of the class. Dish lookups read the shared in-memory menudatatable first.
 * When it is empty they fill it, and when an ID is missing they reload it, so callers can pass new
 * IDs without refreshing anything themselves. Everything else opens its own MyDBC connection per
 * call and closes and disposes it before returning. The two tax methods walk an order-detail view,
 * sort each line into one of four tax buckets by getTaxType, and round each bucket's tax on its
 * own.
 */
namespace NorraRo
{
    using MySql.Data.MySqlClient;
    using LanriRo;
    using System;
    using System.Data;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;

    public sealed partial class CNN
    {
        /// <summary>
        /// Chooses English or Chinese by the shared enLang flag and returns false with "No Name"
        /// for an empty ID or an unknown dish. Rows.Find matches DishID against menudatatable's
        /// primary key, so that table must have a key set after loading.
        /// </summary>
        public static bool getDishName(string DishID, ref string name)
        {
            if (DishID.Length == 0)
            {
                name = "No Name";
                return false;
            }
            // An empty table means nothing has been loaded yet, so it is filled before the first
            // Find.
            if (menudatatable.Rows.Count == 0)
            {
                loadSubMenutable();
            }
            DataRow rw = menudatatable.Rows.Find(DishID);
            // A miss may be a dish added after the last load, so the table is reloaded once and
            // searched again before giving up.
            if (rw == null)
            {
                MainLib.loadMENUtable();
                rw = menudatatable.Rows.Find(DishID);
            }
            if (rw == null)
            {
                name = "No Name";
                return false;
            }
            // The English branch returns early, so the third-language split below never applies to
            // English names.
            if (enLang)
            {
                name = rw["EnDishName"].ToString();
                if (boolConfig("ShowShortWord"))
                {
                    name = ShowShortStr(name);
                }
                return true;
            }
            // The Chinese name is optionally passed through TurnSampleCH when SampleChimeseTexT is
            // on.
            name = boolConfig("SampleChimeseTexT") ? TurnSampleCH(rw["CnDishName"].ToString()) : rw["CnDishName"].ToString();
            // A blank Chinese name falls back to the English one. That fallback still goes through
            // the separator split below.
            if (name.Trim().Length == 0)
            {
                name = rw["EnDishName"].ToString();
            }
            // Substring(separatorIndex + 1) skips exactly one character, so only a single-character separator
            // is removed cleanly. With "/" the name "A/B" gives "B" here and "A" for LangStatus 1.
            if (Lang3 && (LangStatus == 3))
            {
                int separatorIndex = name.IndexOf(config("ThirdLanguageSeparator"));
                if (separatorIndex != -1)
                {
                    name = name.Substring(separatorIndex + 1);
                }
            }
            // LangStatus 1 keeps the text before the separator. For example, "A/B" with separator
            // "/" gives "A".
            if (Lang3 && (LangStatus == 1))
            {
                int separatorIndex = name.IndexOf(config("ThirdLanguageSeparator"));
                if (separatorIndex != -1)
                {
                    name = name.Substring(0, separatorIndex);
                }
            }
            return true;
        }

        /// <summary>
        /// Fills both names at once, using "N/A" for an empty ID or failed lookup. Unlike the
        /// single-name overloads, it never substitutes English for a blank Chinese name and never
        /// shortens the English name.
        /// </summary>
        public static void getDishName(string DishID, ref string cnDishName, ref string enDishName)
        {
            if (DishID.Length == 0)
            {
                cnDishName = "N/A";
                enDishName = "N/A";
            }
            else
            {
                if (menudatatable.Rows.Count == 0)
                {
                    loadSubMenutable();
                }
                DataRow rw = menudatatable.Rows.Find(DishID);
                if (rw == null)
                {
                    MainLib.loadMENUtable();
                    rw = menudatatable.Rows.Find(DishID);
                }
                // When the row is still missing, execution continues into the try blocks. There
                // the indexers throw on the null row, and both catch blocks set "N/A" again.
                if (rw == null)
                {
                    cnDishName = "N/A";
                    enDishName = "N/A";
                }
                // Only the Chinese name gets the TurnSampleCH conversion and the third-language
                // split. The English name is returned as stored.
                try
                {
                    cnDishName = boolConfig("SampleChimeseTexT") ? TurnSampleCH(rw["CnDishName"].ToString()) : rw["cnDishName"].ToString();
                    if (Lang3 && (LangStatus == 3))
                    {
                        int separatorIndex = cnDishName.IndexOf(config("ThirdLanguageSeparator"));
                        if (separatorIndex != -1)
                        {
                            cnDishName = cnDishName.Substring(separatorIndex + 1);
                        }
                    }
                    if (Lang3 && (LangStatus == 1))
                    {
                        int separatorIndex = cnDishName.IndexOf(config("ThirdLanguageSeparator"));
                        if (separatorIndex != -1)
                        {
                            cnDishName = cnDishName.Substring(0, separatorIndex);
                        }
                    }
                }
                catch (Exception)
                {
                    cnDishName = "N/A";
                }
                try
                {
                    enDishName = rw["enDishName"].ToString();
                }
                catch (Exception)
                {
                    enDishName = "N/A";
                }
            }
        }

        /// <summary>
        /// Same rules as the enLang overload, but the caller picks the language through isEnglish.
        /// When both cache lookups miss, the result comes from getDishName2 instead of failing
        /// straight away.
        /// </summary>
        public static bool getDishName(string DishID, bool isEnglish, ref string name)
        {
            if (DishID.Length == 0)
            {
                name = "No Name";
                return false;
            }
            if (menudatatable.Rows.Count == 0)
            {
                loadSubMenutable();
            }
            DataRow rw = menudatatable.Rows.Find(DishID);
            if (rw == null)
            {
                MainLib.loadMENUtable();
                rw = menudatatable.Rows.Find(DishID);
            }
            if (rw == null)
            {
                name = "No Name";
                // Delegates to a direct database read, so a dish absent from the cache can still
                // be named; the return value is getDishName2's.
                return getDishName2(DishID, isEnglish, ref name);
            }
            if (isEnglish)
            {
                name = rw["EnDishName"].ToString();
                if (boolConfig("ShowShortWord"))
                {
                    name = ShowShortStr(name);
                }
                return true;
            }
            name = boolConfig("SampleChimeseTexT") ? TurnSampleCH(rw["CnDishName"].ToString()) : rw["CnDishName"].ToString();
            if (name.Trim().Length == 0)
            {
                name = rw["EnDishName"].ToString();
            }
            if (Lang3 && (LangStatus == 3))
            {
                int separatorIndex = name.IndexOf(config("ThirdLanguageSeparator"));
                if (separatorIndex != -1)
                {
                    name = name.Substring(separatorIndex + 1);
                }
            }
            if (Lang3 && (LangStatus == 1))
            {
                int separatorIndex = name.IndexOf(config("ThirdLanguageSeparator"));
                if (separatorIndex != -1)
                {
                    name = name.Substring(0, separatorIndex);
                }
            }
            return true;
        }

        /// <summary>
        /// Reads one submenu row straight from the database, bypassing and never updating
        /// menudatatable, then applies the same English/Chinese, fallback and separator rules as
        /// the cached overloads.
        /// </summary>
        public static bool getDishName2(string DishID, bool isEnglish, ref string name)
        {
            if (DishID.Length == 0)
            {
                name = "No Name";
                return false;
            }
            MyDBC mydbc = new MyDBC();
            DataTable tb = new DataTable();
            // The ID is escaped with MySqlHelper.EscapeString before being placed inside the
            // quoted literal.
            string sqlstr = "select * from submenu  where submenuid='" + MySqlHelper.EscapeString(DishID) + "'";
            mydbc.TableFill(mydbc.Mysqlconn, sqlstr, ref tb);
            // The connection is closed as soon as the fill finishes; only the DataTable is used
            // afterwards.
            mydbc.Mysqlconn.Close();
            mydbc.Mysqlconn.Dispose();
            mydbc = null;
            // No matching row returns false with "No Name"; with several rows only the first is
            // used.
            if (tb.Rows.Count == 0)
            {
                name = "No Name";
                return false;
            }
            if (isEnglish)
            {
                name = tb.Rows[0]["EnDishName"].ToString();
                if (boolConfig("ShowShortWord"))
                {
                    name = ShowShortStr(name);
                }
                return true;
            }
            name = boolConfig("SampleChimeseTexT") ? TurnSampleCH(tb.Rows[0]["CnDishName"].ToString()) : tb.Rows[0]["CnDishName"].ToString();
            if (name.Trim().Length == 0)
            {
                name = tb.Rows[0]["EnDishName"].ToString();
            }
            if (Lang3 && (LangStatus == 3))
            {
                int separatorIndex = name.IndexOf(config("ThirdLanguageSeparator"));
                if (separatorIndex != -1)
                {
                    name = name.Substring(separatorIndex + 1);
                }
            }
            if (Lang3 && (LangStatus == 1))
            {
                int separatorIndex = name.IndexOf(config("ThirdLanguageSeparator"));
                if (separatorIndex != -1)
                {
                    name = name.Substring(0, separatorIndex);
                }
            }
            return true;
        }

        /// <summary>
        /// Returns the dish's MenuCatagoryID through categoryID, or -1 with false for an empty ID
        /// or an unknown dish.
        /// </summary>
        public static bool getDishName(string DishID, ref int categoryID)
        {
            if (DishID.Length == 0)
            {
                categoryID = -1;
                return false;
            }
            if (menudatatable.Rows.Count == 0)
            {
                loadSubMenutable();
            }
            DataRow rw = menudatatable.Rows.Find(DishID);
            if (rw == null)
            {
                MainLib.loadMENUtable();
                rw = menudatatable.Rows.Find(DishID);
            }
            if (rw == null)
            {
                categoryID = -1;
                return false;
            }
            // Convert.ToInt32 throws InvalidCastException on a DBNull category rather than
            // returning false.
            categoryID = Convert.ToInt32(rw["MenuCatagoryID"]);
            return true;
        }

        /// <summary>
        /// Derives a category's colour from its first dish in Showseq order. The fallback is Khaki
        /// for a blank ID, an empty category or an unmatched colour.
        /// </summary>
        public static Color getCataColor(string categoryID)
        {
            Color categoryColor = Color.Khaki;
            if (categoryID.Trim().Length == 0)
            {
                return categoryColor;
            }
            if (menudatatable.Rows.Count == 0)
            {
                loadSubMenutable();
            }
            // categoryID goes unquoted into the DataTable filter expression, so it has to be
            // numeric text such as "12".
            DataRow[] dishRows = menudatatable.Select("MenuCatagoryID =" + categoryID, "Showseq");
            if (dishRows.Length > 0)
            {
                string dishName = dishRows[0]["EnDishName"].ToString();
                // A result of 1 from ishot takes priority over any colour match and gives Tomato.
                if (ishot(ref dishName) == 1)
                {
                    return Color.Tomato;
                }
                int colorIndex = isDishColor(ref dishName);
                // A result of 8 from isDishColor leaves the Khaki default.
                if (colorIndex != 8)
                {
                    // Each DishColorArr entry is expected as "R,G,B". For example, "255,200,0"
                    // becomes Color.FromArgb(255, 200, 0), and any other part count keeps Khaki.
                    string[] rgbParts = DishColorArr[colorIndex].Split(",".ToCharArray());
                    if (rgbParts.Length == 3)
                    {
                        categoryColor = Color.FromArgb(Convert.ToInt32(rgbParts[0]), Convert.ToInt32(rgbParts[1]), Convert.ToInt32(rgbParts[2]));
                    }
                }
            }
            return categoryColor;
        }

        /// <summary>
        /// Finds the tag configured for a category in MenuCatagoryColor, a "|"-separated list of
        /// "id:tag" entries, and returns "" when the setting is empty or the ID is absent.
        /// </summary>
        public static string getCataColorTag(string categoryID)
        {
            string tag = "";
            string colorSetting = config("MenuCatagoryColor");
            string[] entries;
            if (colorSetting.Length > 0)
            {
                // RemoveEmptyEntries drops blanks from leading, trailing or doubled "|"
                // characters.
                entries = colorSetting.Split("|".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
            }
            else
            {
                return tag;
            }
            for (int i = 0; i < entries.Length; i++)
            {
                // Prefixing "|" to both the entry and the search anchors the match at the entry's
                // start. That way category "3" matches "3:h" but not "13:h".
                string entry = "|" + entries[i].Trim();
                if (entry.IndexOf("|" + categoryID.Trim() + ":") != -1)
                {
                    // The tag keeps its leading colon. For example, setting "3:h|12:x" with ID "3"
                    // gives "|3:h" minus "|3", which is ":h".
                    tag = entry.Replace("|" + categoryID.Trim(), "");
                    return tag;
                }
            }
            return tag;
        }

        /// <summary>
        /// Colours a category from its MenuCatagoryColor tag rather than from a dish name.
        /// </summary>
        public static Color getCataColor2(string categoryID)
        {
            Color categoryColor = Color.Khaki;
            string cataColorTag = getCataColorTag(categoryID);
            // The tag ":h" maps straight to Tomato, and an empty tag to Khaki.
            if (cataColorTag == ":h")
            {
                return Color.Tomato;
            }
            if (cataColorTag.Trim().Length == 0)
            {
                return categoryColor;
            }
            try
            {
                // The whole tag, colon included (for example ":x"), is handed to isDishColor. Any
                // failure in the lookup or parsing is swallowed and leaves Khaki.
                int colorIndex = isDishColor(ref cataColorTag);
                if (colorIndex != 8)
                {
                    string[] rgbParts = DishColorArr[colorIndex].Split(",".ToCharArray());
                    if (rgbParts.Length == 3)
                    {
                        categoryColor = Color.FromArgb(Convert.ToInt32(rgbParts[0]), Convert.ToInt32(rgbParts[1]), Convert.ToInt32(rgbParts[2]));
                    }
                }
            }
            catch
            {
            }
            return categoryColor;
        }

        /// <summary>
        /// Returns the largest combo item count that applies to a dish, or 0 when nothing matches
        /// or the query fails.
        /// </summary>
        public static int getComboMaxValid(string pSubmenuid)
        {
            int maxItemCount = 0;
            MyDBC mydbc = new MyDBC();
            try
            {
                string safeId = MySqlHelper.EscapeString(pSubmenuid);
                // The first branch takes comboinfo counts for categories of dishes (sm2) whose
                // nextcat is this dish's category. The second takes counts for the dish's own
                // category. ifnull turns an empty branch into 0, and the outer max picks the
                // larger, so if the branches give 4 and 6 the result is 6.
                string sqlstr = "select max(maxitemcount) as maxitemcount from (  select ifnull(max(ci.itemcount),0) as maxitemcount   from comboinfo  ci, submenu  sm , submenu  sm2   where sm.menucatagoryid = sm2.nextcat   and sm2.menucatagoryid = ci.categoryid   and sm.submenuid='" + safeId + "' union  select ifnull(max(ci.itemcount),0) as maxitemcount   from comboinfo  ci, submenu  sm   where sm.menucatagoryid =  ci.categoryid   and sm.submenuid='" + safeId + "') temptable1";
                DataTable tb = new DataTable();
                mydbc.TableFill(mydbc.Mysqlconn, sqlstr, ref tb);
                maxItemCount = Convert.ToInt32(tb.Rows[0]["maxitemcount"]);
            }
            catch (Exception)
            {
            }
            // Closing happens after the try/catch, so the connection is released whether or not
            // the query succeeded.
            mydbc.Mysqlconn.Close();
            mydbc.Mysqlconn.Dispose();
            mydbc = null;
            return maxItemCount;
        }

        /// <summary>
        /// True only when the dish row has both iscombodish and issubitem set. Unknown dishes and
        /// unreadable flags give false.
        /// </summary>
        public static bool isSubItem(string DishID)
        {
            bool comboDish = false;
            bool hidden = false;
            bool subItem = false;
            if (menudatatable.Rows.Count == 0)
            {
                loadSubMenutable();
            }
            DataRow rw = menudatatable.Rows.Find(DishID);
            if (rw == null)
            {
                // A copy is kept before reloading so the earlier table can be put back if the
                // reload still lacks the dish.
                DataTable table = menudatatable.Copy();
                MainLib.loadSubMenutable();
                rw = menudatatable.Rows.Find(DishID);
                if (rw == null)
                {
                    menudatatable = table;
                    return false;
                }
                // Once a reload finds the dish, the MENU and SP tables are reloaded too.
                MainLib.loadMENUtable();
                MainLib.loadSPtable();
            }
            try
            {
                comboDish = GetBoolean(rw["iscombodish"]);
                hidden = GetBoolean(rw["hide"]);
                subItem = GetBoolean(rw["issubitem"]);
                if (comboDish && subItem)
                {
                    return true;
                }
                return false;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// True when the dish is flagged iscombodish but not issubitem, the complement of isSubItem
        /// within combo dishes. The lookup and reload steps match isSubItem.
        /// </summary>
        public static bool isMainCombo(string DishID)
        {
            bool comboDish = false;
            bool hidden = false;
            bool subItem = false;
            if (menudatatable.Rows.Count == 0)
            {
                loadSubMenutable();
            }
            DataRow rw = menudatatable.Rows.Find(DishID);
            if (rw == null)
            {
                DataTable table = menudatatable.Copy();
                MainLib.loadSubMenutable();
                rw = menudatatable.Rows.Find(DishID);
                if (rw == null)
                {
                    menudatatable = table;
                    return false;
                }
                MainLib.loadMENUtable();
                MainLib.loadSPtable();
            }
            try
            {
                comboDish = GetBoolean(rw["iscombodish"]);
                hidden = GetBoolean(rw["hide"]);
                subItem = GetBoolean(rw["issubitem"]);
                if (comboDish && (!subItem))
                {
                    return true;
                }
                return false;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Loads every line of an order in indexs order into the caller's table. The caller's table
        /// is filled rather than replaced.
        /// </summary>
        public static void GetOrderDetailInfo(int OrderID, ref DataTable OrderDetailDataTable)
        {
            MyDBC mydbc = new MyDBC();
            string sqlstr = "select * from  orderdetails  where OrderID=" + OrderID + " order by indexs";
            mydbc.TableFill(mydbc.Mysqlconn, sqlstr, ref OrderDetailDataTable);
            try
            {
                // The key on indexs lets callers use Rows.Find by line index. If the column is
                // missing or its values repeat, the key stays unset and the exception is
                // swallowed.
                OrderDetailDataTable.PrimaryKey = new DataColumn[] { OrderDetailDataTable.Columns["indexs"] };
            }
            catch (Exception)
            {
            }
            OrderDetailDataTable.TableName = "orderdetails";
            mydbc.Mysqlconn.Close();
            mydbc.Mysqlconn.Dispose();
            mydbc = null;
        }

        /// <summary>
        /// Same as GetOrderDetailInfo except the lines are sorted by dishid.
        /// </summary>
        public static void GetOrderDetailInfoMonitor(int OrderID, ref DataTable OrderDetailDataTable)
        {
            MyDBC mydbc = new MyDBC();
            string sqlstr = "select * from  orderdetails  where OrderID=" + OrderID + " order by dishid";
            mydbc.TableFill(mydbc.Mysqlconn, sqlstr, ref OrderDetailDataTable);
            try
            {
                OrderDetailDataTable.PrimaryKey = new DataColumn[] { OrderDetailDataTable.Columns["indexs"] };
            }
            catch (Exception)
            {
            }
            OrderDetailDataTable.TableName = "orderdetails";
            mydbc.Mysqlconn.Close();
            mydbc.Mysqlconn.Dispose();
            mydbc = null;
        }

        /// <summary>
        /// Merges identical order lines into one row each, summing quantity and quantity*fee and
        /// keeping the latest indexs and printtime.
        /// </summary>
        public static void GetOrderDetailInfo2(int OrderID, ref DataTable OrderDetailDataTable)
        {
            MyDBC mydbc = new MyDBC();
            // finished is reported as 0 for every merged row. For example, two unfinished lines of
            // the same dish and price, with quantities 1 and 2 and fee 0.5, become one row with
            // quantity 3 and fee 1.5.
            string sqlstr = "select OrderID,0 finished,DishID,dishprice,deleted, taxable, freedish, printseq, iscolor, isaccounted,max(indexs) indexs,max(printtime) printtime, sum(quantity) quantity,sum(quantity*fee) fee from  orderdetails  where OrderID=" + OrderID + " group by OrderID,finished,DishID,dishprice,deleted, taxable, freedish, printseq, iscolor, isaccounted";
            mydbc.TableFill(mydbc.Mysqlconn, sqlstr, ref OrderDetailDataTable);
            // Unlike the other loaders, setting the key here is not wrapped in try/catch, so a
            // failure propagates to the caller.
            OrderDetailDataTable.PrimaryKey = new DataColumn[] { OrderDetailDataTable.Columns["indexs"] };
            OrderDetailDataTable.TableName = "orderdetails";
            mydbc.Mysqlconn.Close();
            mydbc.Mysqlconn.Dispose();
            mydbc = null;
        }

        /// <summary>
        /// The join with SubMenu keeps only lines whose DishID still exists as a SubmenuID; other
        /// lines are left out.
        /// </summary>
        public static void GetOrderDetailInfo3(int OrderID, ref DataTable OrderDetailDataTable)
        {
            MyDBC mydbc = new MyDBC();
            string sqlstr = "select  orderdetails.* from  orderdetails,SubMenu where OrderID=" + OrderID + " and SubMenu.SubmenuID =  orderdetails.DishID order by  orderdetails.indexs";
            mydbc.TableFill(mydbc.Mysqlconn, sqlstr, ref OrderDetailDataTable);
            try
            {
                OrderDetailDataTable.PrimaryKey = new DataColumn[] { OrderDetailDataTable.Columns["indexs"] };
            }
            catch (Exception)
            {
            }
            OrderDetailDataTable.TableName = "orderdetails";
            mydbc.Mysqlconn.Close();
            mydbc.Mysqlconn.Dispose();
            mydbc = null;
        }

        /// <summary>
        /// Returns a customer's linked customernotes text formatted for PackagePrintLanguage, or ""
        /// when the customer, the notesID or the notes row is missing.
        /// </summary>
        public static string GetCustomerOtNotes(int customerid)
        {
            string notesId = "";
            string eNotes = "";
            string cNotes = "";
            MyDBC mydbc = new MyDBC();
            DataTable tb = new DataTable();
            string sqlstr = "select * from   customer   where  customerid=" + customerid;
            mydbc.TableFill(mydbc.Mysqlconn, sqlstr, ref tb);
            if (tb.Rows.Count == 0)
            {
                mydbc.Mysqlconn.Close();
                mydbc.Mysqlconn.Dispose();
                mydbc = null;
                return "";
            }
            try
            {
                // A missing notesID column is treated as no notes.
                notesId = tb.Rows[0]["notesID"].ToString().Trim();
            }
            catch (Exception)
            {
                notesId = "";
            }
            // Each return path closes the connection itself, because the early return and this
            // branch skip the close at the end.
            if (notesId.Length > 0)
            {
                string notesSql = "select * from customernotes where notesID = " + notesId;
                DataTable tb2 = new DataTable();
                mydbc.TableFill(mydbc.Mysqlconn, notesSql, ref tb2);
                mydbc.Mysqlconn.Close();
                mydbc.Mysqlconn.Dispose();
                mydbc = null;
                if (tb2.Rows.Count > 0)
                {
                    try
                    {
                        eNotes = tb2.Rows[0]["eNotes"].ToString().Trim();
                    }
                    catch (Exception)
                    {
                        eNotes = "";
                    }
                    try
                    {
                        cNotes = tb2.Rows[0]["cNotes"].ToString().Trim();
                    }
                    catch (Exception)
                    {
                        cNotes = "";
                    }
                    // PackagePrintLanguage "0" returns eNotes, "1" returns cNotes, and any other
                    // value returns both, so cNotes "X" and eNotes "Y" give "X(Y)".
                    if (config("PackagePrintLanguage") == "0")
                    {
                        return eNotes;
                    }
                    if (config("PackagePrintLanguage") == "1")
                    {
                        return cNotes;
                    }
                    return (cNotes + "(" + eNotes + ")");
                }
                return "";
            }
            mydbc.Mysqlconn.Close();
            mydbc.Mysqlconn.Dispose();
            mydbc = null;
            return "";
        }

        /// <summary>
        /// Writes the customer's dcharge. The value goes into the SQL as the double's default
        /// string form.
        /// </summary>
        public static void saveCustomerDcharge(int customerid, double dcharge)
        {
            MyDBC mydbc = new MyDBC();
            string sqlstr = "update customer  set dcharge = " + dcharge + " where customerid=" + customerid;
            mydbc.UpdateDB(mydbc.Mysqlconn, sqlstr, null);
            mydbc.Mysqlconn.Close();
            mydbc.Mysqlconn.Dispose();
            mydbc = null;
        }

        /// <summary>
        /// Reads dcharge through readfill into a double that starts at 0.0.
        /// </summary>
        public static double getCustomerDcharge(int customerid)
        {
            MyDBC mydbc = new MyDBC();
            double info = 0.0;
            string sqlstr = "select dcharge from customer    where customerid=" + customerid;
            mydbc.readfill(mydbc.Mysqlconn, ref info, sqlstr);
            mydbc.Mysqlconn.Close();
            mydbc.Mysqlconn.Dispose();
            mydbc = null;
            return info;
        }

        /// <summary>
        /// Returns just the trimmed street. For -1 it returns "" without querying.
        /// </summary>
        public static string get_caddr(int customerid)
        {
            string cphone = "";
            string cnote = "";
            string cnote2 = "";
            string caddr = "";
            string ccity = "";
            string czip = "";
            string cname = "";
            double fdcharge = 0.0;
            // -1 is the walk-in customer ID, which GetCustomerInfo answers without a street.
            if (customerid == -1)
            {
                return "";
            }
            GetCustomerInfo(ref customerid, ref cphone, ref cnote, ref cnote2, ref caddr, ref ccity, ref czip, ref cname, ref fdcharge);
            return caddr.Trim();
        }

        /// <summary>
        /// Formats the address as "street city,zip" and trims it. For example, "12 Main", "Town"
        /// and "11111" give "12 Main Town,11111", and with no address data the result is ",".
        /// </summary>
        public static string CustomerAddr(int customerid)
        {
            string cphone = "";
            string cnote = "";
            string cnote2 = "";
            string caddr = "";
            string ccity = "";
            string czip = "";
            string cname = "";
            double fdcharge = 0.0;
            GetCustomerInfo(ref customerid, ref cphone, ref cnote, ref cnote2, ref caddr, ref ccity, ref czip, ref cname, ref fdcharge);
            return (caddr + " " + ccity + "," + czip).Trim();
        }

        /// <summary>
        /// Convenience overload that drops comments2. Its dcharge is taken by value, so any charge
        /// found is not passed back to the caller.
        /// </summary>
        public static void GetCustomerInfo(ref int customerid, ref string cphone, ref string cnote, ref string caddr, ref string ccity, ref string czip, ref string cname, double dcharge)
        {
            string cnote2 = "";
            GetCustomerInfo(ref customerid, ref cphone, ref cnote, ref cnote2, ref caddr, ref ccity, ref czip, ref cname, ref dcharge);
        }

        /// <summary>
        /// Fills customer fields from the customer row, joined to zipmap by zip code. It also sets
        /// customerid to -1 when no customer row exists.
        /// </summary>
        public static void GetCustomerInfo(ref int customerid, ref string cphone, ref string cnote, ref string cnote2, ref string caddr, ref string ccity, ref string czip, ref string cname, ref double dcharge)
        {
            if (customerid == -1)
            {
                // For -1 only the name is set, to GlobalConstants.strCustomerName, and every other
                // ref value is left as passed.
                cname = GlobalConstants.strCustomerName;
            }
            else
            {
                MyDBC mydbc = new MyDBC();
                DataTable tb = new DataTable();
                // The right join keeps the customer row even when its zip has no zipmap entry; the
                // zipmap columns are then DBNull.
                string sqlstr = "select * from zipmap  right join customer  on zipmap.zipcode=customer.zip where customerid=" + customerid;
                mydbc.TableFill(mydbc.Mysqlconn, sqlstr, ref tb);
                if (tb.Rows.Count == 0)
                {
                    sqlstr = "select * from   customer    where customerid=" + customerid;
                    mydbc.TableFill(mydbc.Mysqlconn, sqlstr, ref tb);
                    dcharge = 0.0;
                    // On this path dcharge is forced to 0 and comments2 is not read.
                    if (tb.Rows.Count == 0)
                    {
                        customerid = -1;
                    }
                    else
                    {
                        cphone = tb.Rows[0]["phone1"].ToString();
                        caddr = tb.Rows[0]["street"].ToString();
                        ccity = tb.Rows[0]["city"].ToString();
                        czip = tb.Rows[0]["zip"].ToString();
                        cname = tb.Rows[0]["Name"].ToString();
                        cnote = tb.Rows[0]["comments"].ToString();
                    }
                }
                else
                {
                    cphone = tb.Rows[0]["phone1"].ToString();
                    caddr = tb.Rows[0]["street"].ToString();
                    ccity = tb.Rows[0]["city"].ToString();
                    czip = tb.Rows[0]["zip"].ToString();
                    cname = tb.Rows[0]["Name"].ToString();
                    cnote = tb.Rows[0]["comments"].ToString();
                    try
                    {
                        cnote2 = tb.Rows[0]["comments2"].ToString();
                    }
                    catch (Exception)
                    {
                        cnote2 = string.Empty;
                    }
                    try
                    {
                        // If dcharge cannot be converted, the caller's incoming value is kept and
                        // then tested below.
                        dcharge = Convert.ToDouble(tb.Rows[0]["dcharge"]);
                    }
                    catch
                    {
                    }
                    // A customer charge below 0.01 falls back to the zipmap charge for the zip.
                    // For example, customer dcharge 0 with zipmap charge 3.5 gives 3.5, and no
                    // zipmap match gives 0.
                    if (dcharge < 0.01)
                    {
                        if (tb.Rows[0]["charge"] == DBNull.Value)
                        {
                            dcharge = 0.0;
                        }
                        else
                        {
                            dcharge = Convert.ToDouble(tb.Rows[0]["charge"]);
                        }
                    }
                }
                // With no street but a usable phone, the address is taken from the first customer
                // row with the same phone and a non-empty street.
                if ((caddr.Trim().Length == 0) && (cphone.Length > 3))
                {
                    sqlstr = "select street,city,zip from customer  where phone1='" + MySqlHelper.EscapeString(cphone) + "' and street<>''";
                    mydbc.TableFill(mydbc.Mysqlconn, sqlstr, ref tb);
                    if (tb.Rows.Count > 0)
                    {
                        caddr = tb.Rows[0]["street"].ToString();
                        ccity = tb.Rows[0]["city"].ToString();
                        czip = tb.Rows[0]["zip"].ToString();
                    }
                }
                // Phones of three characters or fewer are cleared after the address borrowing, so
                // they are never used for matching or returned.
                if (cphone.Length <= 3)
                {
                    cphone = "";
                }
                mydbc.Mysqlconn.Close();
                mydbc.Mysqlconn.Dispose();
                mydbc = null;
            }
        }

        /// <summary>
        /// Returns the stored directio text only when PrintInfoFormat is 1; otherwise "" without a
        /// query.
        /// </summary>
        public static string getCustomer_Dir(int cid)
        {
            string info = "";
            if (intConfig("PrintInfoFormat") == 1)
            {
                MyDBC mydbc = new MyDBC();
                string sqlstr = "select directio from   customer    where customerid=" + cid;
                mydbc.readfill(mydbc.Mysqlconn, ref info, sqlstr);
                mydbc.Mysqlconn.Close();
                mydbc.Mysqlconn.Dispose();
                mydbc = null;
            }
            return info;
        }

        /// <summary>
        /// Runs only when PrintInfoFormat is 1, MapRouter is "2" and the customer is not -1. It
        /// stores the direction text and distance reported by a GoogleDistance dialog.
        /// </summary>
        public static void saveCustomer_Dir(int cid, string directio, string street, string city, string zip)
        {
            if (((intConfig("PrintInfoFormat") == 1) && (config("MapRouter") == "2")) && (cid != -1))
            {
                double result = 0.0;
                GoogleDistance distance = new GoogleDistance(street, city, zip);
                distance.autoClose = true;
                // ShowDialog blocks until the form closes; autoClose is set before showing it.
                distance.ShowDialog();
                try
                {
                    // directio is replaced first. If Distance then fails to parse, the new
                    // directio is still saved but the distance stays 0.
                    directio = distance.directio;
                    result = double.Parse(distance.Distance);
                }
                catch
                {
                }
                distance.Dispose();
                MyDBC mydbc = new MyDBC();
                // A null directio is written as an empty string.
                string sqlstr = " Update customer  set directio= '" + MySqlHelper.EscapeString(directio ?? "") + "',Distance='" + result + "'  where  customerid = " + cid + " ;";
                mydbc.UpdateDB(mydbc.Mysqlconn, sqlstr, null);
                mydbc.Mysqlconn.Close();
                mydbc.Mysqlconn.Dispose();
                mydbc = null;
            }
        }

        /// <summary>
        /// Loads the special-detail rows for an order. The composite key on DishIDindex and
        /// specialid lets callers find one special on one order line.
        /// </summary>
        public static void GetSpecialDetailInfo(int OrderID, ref DataTable SpecialDetailTable)
        {
            MyDBC mydbc = new MyDBC();
            string sqlstr = "select  *  from specialdetails    where  oid=" + OrderID;
            mydbc.TableFill(mydbc.Mysqlconn, sqlstr, ref SpecialDetailTable);
            SpecialDetailTable.PrimaryKey = new DataColumn[] { SpecialDetailTable.Columns["DishIDindex"], SpecialDetailTable.Columns["specialid"] };
            mydbc.Mysqlconn.Close();
            mydbc.Mysqlconn.Dispose();
            mydbc = null;
        }

        /// <summary>
        /// Computes tax only for lines whose menu category appears in MustTaxCata, ignoring each
        /// line's taxable flag. It returns the bucket chosen by TAXnAddInSubtoalForShowAndPrint and
        /// puts the sum of all four buckets in taxamount.
        /// </summary>
        public static double caculateMustTax(DataView orderdetailview, ref double taxamount, string[] MustTaxCata)
        {
            double taxableSum = 0.0;
            double taxableSum1 = 0.0;
            double taxableSum2 = 0.0;
            double taxableSum3 = 0.0;
            double taxDue = 0.0;
            double taxDue1 = 0.0;
            double taxDue2 = 0.0;
            double taxDue3 = 0.0;
            double selectedTax = 0.0;
            foreach (DataRowView view in orderdetailview)
            {
                double price = Convert.ToDouble(view["dishprice"]);
                double quantity = Convert.ToDouble(view["quantity"]);
                int dishType = getTaxType(Convert.ToString(view["DishID"]));
                // Deleted and free lines are skipped. Category IDs are compared as strings, so
                // MustTaxCata holds values like "12".
                if ((!GetBoolean(view["deleted"]) && !GetBoolean(view["freedish"])) && MustTaxCata.Contains(getmenucatid(Convert.ToString(view["DishID"])).ToString()))
                {
                    // With SqecialQtyAlone on, fee is added once per line; otherwise it is charged
                    // per unit. For price 10, fee 2 and quantity 3 that is 2 + 30 = 32 versus (2 +
                    // 10) * 3 = 36.
                    if (boolConfig("SqecialQtyAlone"))
                    {
                        // Only tax types 0 to 3 are summed. A line with any other type adds
                        // nothing.
                        if (dishType == 0)
                        {
                            taxableSum += Convert.ToDouble(view["fee"]) + (price * quantity);
                        }
                        else if (dishType == 1)
                        {
                            taxableSum1 += Convert.ToDouble(view["fee"]) + (price * quantity);
                        }
                        else if (dishType == 2)
                        {
                            taxableSum2 += Convert.ToDouble(view["fee"]) + (price * quantity);
                        }
                        else if (dishType == 3)
                        {
                            taxableSum3 += Convert.ToDouble(view["fee"]) + (price * quantity);
                        }
                    }
                    else if (dishType == 0)
                    {
                        taxableSum += (Convert.ToDouble(view["fee"]) + price) * quantity;
                    }
                    else if (dishType == 1)
                    {
                        taxableSum1 += (Convert.ToDouble(view["fee"]) + price) * quantity;
                    }
                    else if (dishType == 2)
                    {
                        taxableSum2 += (Convert.ToDouble(view["fee"]) + price) * quantity;
                    }
                    else if (dishType == 3)
                    {
                        taxableSum3 += (Convert.ToDouble(view["fee"]) + price) * quantity;
                    }
                }
            }
            // Math.Round defaults to rounding halves to even, so the 0.0001 nudge pushes an exact
            // half cent up. For example, 0.525 becomes 0.5251 and rounds to 0.53 rather than 0.52.
            taxDue = Math.Round((TAX * taxableSum) + 0.0001, 2);
            taxDue1 = Math.Round((TAX1 * taxableSum1) + 0.0001, 2);
            taxDue2 = Math.Round((TAX2 * taxableSum2) + 0.0001, 2);
            taxDue3 = Math.Round((TAX3 * taxableSum3) + 0.0001, 2);
            // Each bucket is rounded before summing, so the total can differ by a cent from
            // rounding the combined sum.
            taxamount = ((taxDue + taxDue1) + taxDue2) + taxDue3;
            // Values other than "0" to "3" leave the returned tax at 0, while taxamount still
            // holds the full total.
            if (config("TAXnAddInSubtoalForShowAndPrint") == "0")
            {
                selectedTax = taxDue;
            }
            if (config("TAXnAddInSubtoalForShowAndPrint") == "1")
            {
                selectedTax = taxDue1;
            }
            if (config("TAXnAddInSubtoalForShowAndPrint") == "2")
            {
                selectedTax = taxDue2;
            }
            if (config("TAXnAddInSubtoalForShowAndPrint") == "3")
            {
                selectedTax = taxDue3;
            }
            return selectedTax;
        }

        /// <summary>
        /// Totals the order into sum, which is reset first, and computes tax the same way as
        /// caculateMustTax. Here the taxable flag decides what is taxed, with no category filter.
        /// </summary>
        public static double caculateorderfee(DataView orderdetailview, ref double sum, ref double taxamount)
        {
            sum = 0.0;
            double taxableSum = 0.0;
            double taxableSum1 = 0.0;
            double taxableSum2 = 0.0;
            double taxableSum3 = 0.0;
            double taxDue = 0.0;
            double taxDue1 = 0.0;
            double taxDue2 = 0.0;
            double taxDue3 = 0.0;
            double selectedTax = 0.0;
            foreach (DataRowView view in orderdetailview)
            {
                double price = Convert.ToDouble(view["dishprice"]);
                double quantity = Convert.ToDouble(view["quantity"]);
                int dishType = getTaxType(Convert.ToString(view["DishID"]));
                // Deleted and free lines count toward neither the subtotal nor tax.
                if (!GetBoolean(view["deleted"]) && !GetBoolean(view["freedish"]))
                {
                    if (boolConfig("SqecialQtyAlone"))
                    {
                        // The subtotal includes every counted line; only lines flagged taxable
                        // also feed a tax bucket.
                        sum += Convert.ToDouble(view["fee"]) + (price * quantity);
                        if (GetBoolean(view["taxable"]))
                        {
                            if (dishType == 0)
                            {
                                taxableSum += Convert.ToDouble(view["fee"]) + (price * quantity);
                            }
                            else if (dishType == 1)
                            {
                                taxableSum1 += Convert.ToDouble(view["fee"]) + (price * quantity);
                            }
                            else if (dishType == 2)
                            {
                                taxableSum2 += Convert.ToDouble(view["fee"]) + (price * quantity);
                            }
                            else if (dishType == 3)
                            {
                                taxableSum3 += Convert.ToDouble(view["fee"]) + (price * quantity);
                            }
                        }
                    }
                    else
                    {
                        // Per-unit form: fee and price are both multiplied by quantity, matching
                        // the caculateMustTax branch.
                        sum += (Convert.ToDouble(view["fee"]) + price) * quantity;
                        if (GetBoolean(view["taxable"]))
                        {
                            if (dishType == 0)
                            {
                                taxableSum += (Convert.ToDouble(view["fee"]) + price) * quantity;
                            }
                            else if (dishType == 1)
                            {
                                taxableSum1 += (Convert.ToDouble(view["fee"]) + price) * quantity;
                            }
                            else if (dishType == 2)
                            {
                                taxableSum2 += (Convert.ToDouble(view["fee"]) + price) * quantity;
                            }
                            else if (dishType == 3)
                            {
                                taxableSum3 += (Convert.ToDouble(view["fee"]) + price) * quantity;
                            }
                        }
                    }
                }
            }
            // Rounded per bucket with the same half-cent nudge as caculateMustTax.
            taxDue = Math.Round((TAX * taxableSum) + 0.0001, 2);
            taxDue1 = Math.Round((TAX1 * taxableSum1) + 0.0001, 2);
            taxDue2 = Math.Round((TAX2 * taxableSum2) + 0.0001, 2);
            taxDue3 = Math.Round((TAX3 * taxableSum3) + 0.0001, 2);
            taxamount = ((taxDue + taxDue1) + taxDue2) + taxDue3;
            // Returns only the bucket selected by TAXnAddInSubtoalForShowAndPrint; callers needing
            // the full tax read taxamount.
            if (config("TAXnAddInSubtoalForShowAndPrint") == "0")
            {
                selectedTax = taxDue;
            }
            if (config("TAXnAddInSubtoalForShowAndPrint") == "1")
            {
                selectedTax = taxDue1;
            }
            if (config("TAXnAddInSubtoalForShowAndPrint") == "2")
            {
                selectedTax = taxDue2;
            }
            if (config("TAXnAddInSubtoalForShowAndPrint") == "3")
            {
                selectedTax = taxDue3;
            }
            return selectedTax;
        }
    }
}

/*
 * Static helpers shared by the point-of-sale forms. They build the SQL filter for the current
 * business day, load order tables, and lock or unlock single orders. Locks are kept both in the
 * orders table and in two parallel in-process lists. Other helpers write log rows or a local text
 * log, and test dishes against the menu tables cached on CNN. TodayModePostHistory and
 * AutoPostHistory first add any missing columns and create scratch tables. They then copy old rows
 * into the *history tables and delete the originals only after a copy reports rows.
 * SetClientStatus, oktodele and systemCleanup keep this machine's row in jalnotolog.buffetconfig
 * up to date.
 */
using System;
using System.Data;
using System.IO;
using System.Net;
using System.Net.NetworkInformation;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace NorraRo
{
	/// <summary>
	/// Summary description for GlobalFunctions.
	/// </summary>
	public class GlobalFunctions
	{
		/// <summary>
		/// Builds a WHERE fragment on orders.timstamp that covers one 24-hour business day starting
		/// at CNN.iStartHour. The server clock decides which day that is. Example: with iStartHour
		/// 5 and a server time of 02:00 on the 10th, the hour is below 5, so the window runs from
		/// the 9th at 5:00 to the 10th at 5:00. Month, day and hour are written without zero
		/// padding, for example "…-3-7 5:00:00".
		/// </summary>
		public static string getTimeStampFilterString4SearchingTodayOrders()
		{
			string strFilter; 

			string strPreDate = string.Empty;
			string strTomDate = string.Empty;
			int tmp1h = CNN.iStartHour ;
			// The database server's time is used, not this machine's, so every station picks the
			// same business day.
			DateTime dTmp1 = MainLib.GetServerDateTime();
			// From the start hour onward the window opens today; before it, the day has not rolled
			// over yet and the window opens yesterday.
			if( dTmp1.Hour >= tmp1h )
			{	
                // Today at the start hour up to the same hour tomorrow; AddDays(1) also handles
                // month and year ends, so the 31st rolls over to the 1st of the next month.
                strFilter = "orders.timstamp>='" + dTmp1.Year.ToString() + "-" + dTmp1.Month.ToString() + "-" + dTmp1.Day.ToString() + " " + tmp1h + ":00:00' and  orders.timstamp<' " + dTmp1.AddDays(1).Year.ToString() + "-" + dTmp1.AddDays(1).Month.ToString() + "-" + dTmp1.AddDays(1).Day.ToString() + " " + tmp1h + ":00:00' ";
			}
			else
			{
                // Yesterday at the start hour up to today at the same hour.
                strFilter = "orders.timstamp>='" + dTmp1.AddDays(-1).Year.ToString() + "-" + dTmp1.AddDays(-1).Month.ToString() + "-" + dTmp1.AddDays(-1).Day.ToString() + " " + tmp1h + ":00:00' and  orders.timstamp<' " + dTmp1.Year.ToString() + "-" + dTmp1.Month.ToString() + "-" + dTmp1.Day.ToString() + " " + tmp1h + ":00:00' ";
			}
			return strFilter;
		}
        /// <summary>
        /// 更新order tables in memory
        /// </summary>
        public static void GetOrdersFromDB(string myString)
		{	
			// A fresh MyDBC per call gives this method its own connection, which is closed and
			// disposed before returning.
			MyDBC myDBC1 = new MyDBC();
    		myDBC1.TableFill(myDBC1.Mysqlconn, myString, ref CNN.ordertable); 

            CNN.ordertable.PrimaryKey = new DataColumn[] { CNN.ordertable.Columns["OrderID"] }; //设OrderID为主键，让DataTable有独一无二的索引及查询

			((myDBC1.Mysqlconn)).Close();
			((myDBC1.Mysqlconn)).Dispose();
			myDBC1 = null;


		}

        //本地order table
        public static void GetOrdersFromDB(string myString, ref DataTable tmptable)
        {
            MyDBC myDBC1 = new MyDBC();
            myDBC1.TableFill(myDBC1.Mysqlconn, myString, ref tmptable);

            // Rows.Find on tmptable needs this key; the query must return an OrderID column for it
            // to be set.
            tmptable.PrimaryKey = new DataColumn[] { tmptable.Columns["OrderID"] };
            ((myDBC1.Mysqlconn)).Close();
            ((myDBC1.Mysqlconn)).Dispose();
            myDBC1 = null;
        }
		//获取IP
		public static string GetClientAllIp()
		{
			string strHostName = System.Net.Dns.GetHostName();

			IPHostEntry ipEntry = System.Net.Dns.GetHostEntry(strHostName);

			string s = "";
            
			// Each address is followed by "|", so two addresses give "a|b|" before the final trim.
			foreach( IPAddress ip in ipEntry.AddressList)
			{
				s =  s + ip.ToString().Trim() + "|" ;
			}
			// Trim on the "|" character drops the trailing separator, turning "a|b|" into "a|b".
			return s.Trim("|".ToCharArray());
		}
		//获取主机名称
		public static string GetClientName()
		{
			return System.Net.Dns.GetHostName();
        }

		//获取PATH
		public static string GetPath(string Filename)
		{
			string path = Path.GetFullPath(AppDomain.CurrentDomain.BaseDirectory);
			// Ensures exactly one backslash between directory and file name, whether or not
			// BaseDirectory already ends with one.
			if (!path.EndsWith(@"\")) {
				path += @"\";
			}
			return path + Filename;
		}

        //检验加单，是否有menu 需要把所有 当前order 的菜钤闭 menudatatable 的menucategroy  判段是否有 buffet还没有点过
        public static bool isBuffetDishAdd(string DishID, int OrderType, DataTable OrderDetailDt)
        {
            // Find uses the primary key of CNN.menudatatable, so DishID must be in that key's
            // form.
            DataRow dr = CNN.menudatatable.Rows.Find(DishID);
            DataTable old;
           
            // On a miss the table is copied and the lookup repeated. DataTable.Copy keeps the
            // schema and primary key, so the copy that replaces CNN.menudatatable on a second miss
            // still supports Find.
            if (dr == null)
            {
                old = CNN.menudatatable.Copy();
                dr = CNN.menudatatable.Rows.Find(DishID);
                if (dr == null)
                {
                    CNN.menudatatable = old;
                    return false;
                }
            }
            double price = 0; int menucatid = 0;
           // getDishprice fills price and menucatid through ref; a false result means the dish
           // cannot be priced for this order type and is refused.
           if (!CNN.getDishprice(DishID, OrderType, ref price, ref menucatid)) return false;
           //普通菜 return
           if (price > 0 || !GlobalFunctions.isMenuBuffet(menucatid)) return true;
             
           //buffet 需要搜索单内所有菜，如果有 buffet 菜，那么能点
           int n = OrderDetailDt.Rows.Count;
           // price and menucatid are reused and overwritten for each order line; only lines that
           // getDishprice can price are checked.
           for (int i = 0; i < n; i++)
           {
               if (CNN.getDishprice(OrderDetailDt.Rows[i]["DishID"].ToString(), OrderType, ref price, ref menucatid))
               {
                   // Example: an order already holding a 20.00 buffet entry lets free buffet items
                   // in. An order with only normal dishes, or with only free buffet items, returns
                   // false.
                   if (price > 0 && GlobalFunctions.isMenuBuffet(menucatid)) return true;
               }
           }
           return false;
        }


        /// <summary>
        /// A category counts as buffet when its menucattable row names a section whose
        /// roomdatatable row has isbuffet set. An id of zero or below, a missing category or a
        /// missing section all give false.
        /// </summary>
        public static bool isMenuBuffet(int menucatid)
        {
            if (menucatid <= 0) return false;
            DataRow dr = CNN.menucattable.Rows.Find(menucatid);
            if (dr == null) return false;
            // The category's section number is the key into roomdatatable, which holds the
            // isbuffet flag.
            int section = Convert.ToInt32(dr["section"]);
            dr = CNN.roomdatatable.Rows.Find(section);
            if (dr == null) return false;
            return Convert.ToBoolean(dr["isbuffet"]);
        }


        /// <summary>
        /// A dish missing from the menu counts as disabled, so callers treat unknown ids like
        /// switched-off dishes.
        /// </summary>
        public static bool isDishDisabled(string DishID)
        {
            DataRow dr = CNN.menudatatable.Rows.Find(DishID);
            if (dr == null)
            {
                return true;
            }
            return CNN.GetBoolean(dr["Disabled"]);
        }

		/// <summary>
		/// Returns true when the dish is unknown, or when its category id (or its parent's, see
		/// below) is above 0 but has no row in menucattable. If the category resolves to 0 the
		/// result is false. No time of day is compared here.
		/// </summary>
		public static bool isDishOutTime(string DishID)
		{
			bool isOut=false;
		
			DataRow dr = CNN.menudatatable.Rows.Find(DishID);
            DataTable old;
			
			// Same copy-and-retry lookup as in isBuffetDishAdd; on a second miss the dish is
			// reported as out.
			if (dr == null)
			{
                old = CNN.menudatatable.Copy();
				dr = CNN.menudatatable.Rows.Find(DishID);
				if (dr == null)
				{
                    CNN.menudatatable = old;
					return true;
				}
			}

			//获取menucat
			int mcid=Convert.ToInt32(dr["MenuCatagoryID"]);

			// A row with MenuCatagoryID 0 takes its category from the row named in its parentid
			// column.
			if (mcid==0)
			{
				 // DishID is reused to hold the parent's id from here on.
				 DishID=dr["parentid"].ToString().Trim();

				 DataRow dr1 = CNN.menudatatable.Rows.Find(DishID);
				
				if (dr1!=null)
				{  
					mcid=Convert.ToInt32(dr1["MenuCatagoryID"]);
				}
				else
				{
					// A missing parent leaves the category at 0, which skips the check below and
					// reports the dish as available.
					mcid=0;
				}
			}
		
			// Any exception from the category lookup is treated as out, so the dish is not
			// offered.
			try
			{
				if (mcid >0)
				{
                    dr= CNN.menucattable.Rows.Find(mcid);
                    if (dr == null)
                    {
                        isOut = true;
                    }
                    else
                    {
                        isOut = false;
                    }
				}
			}
			catch(Exception)
			{
				isOut= true;
			}
			return isOut;
		}
        /// <summary>
        /// 取得order的订单信息，并将order锁定，以免多处操作，出现异常。
        /// </summary>
        public static System.Data.DataTable GetOrderInfoAndLock(int OrderID, System.Windows.Forms.Form lockOwner, ref bool lockByOthers, ref bool notFound)
        {
            lockByOthers = false;
            notFound = false;
            System.Data.DataTable getOrdertable = new System.Data.DataTable();
            MyDBC myDBC1 = new MyDBC();
            System.Data.DataSet MySet = new System.Data.DataSet();
            System.Data.DataTable ordertable = new System.Data.DataTable();
            // Because the table is added to MySet, a caller must remove it from that DataSet
            // before adding it to another one, or .NET throws.
            MySet.Tables.Add(ordertable);
            string myString = "select orders.* from " + " orders" + " where  OrderID=" + OrderID + " ";
            myDBC1.TableFill(myDBC1.Mysqlconn, myString, ref ordertable);
            ordertable.PrimaryKey = new System.Data.DataColumn[] { ordertable.Columns["OrderID"] };
            // An id of -1 is reported as not found even though the query above has already run.
            if (OrderID == -1)
            {

                notFound = true;
            }
            else if (ordertable.Rows.Count == 0)
            {

                notFound = true;
            }
            else if (ordertable.Rows.Count == 1)
            {

                DataRow dr = ordertable.Rows[0];
                lockByOthers = CNN.GetBoolean(dr["locked"]);
                // Locking goes ahead when the row is free, or when this process took the lock
                // earlier and is asking again.
                if (!lockByOthers || gblLockOrderID.Contains(OrderID))
                {
                    // The database flag is written only when it was clear, so re-entering an order
                    // this process holds sends no UPDATE.
                    if (!lockByOthers)
                    {
                        myString = "update  orders set locked = true where OrderID=" + OrderID;
                        myDBC1.UpdateDB(myDBC1.Mysqlconn, myString);
                    }
                    // The returned row shows the lock, so a form that saves it back does not clear
                    // the flag.
                    dr["locked"] = true;
                    // Reset so the caller sees a lock held by this process as its own and not as
                    // someone else's.
                    lockByOthers = false;
                    // The order id and the owner form's hash code go in at the same index of the
                    // two lists; UnLockOrder removes them together to keep that pairing.
                    if (!gblLockOrderID.Contains(OrderID))
                    {
                        gblLockOrderID.Add(OrderID);
                        gblLockOrderOwner.Add(lockOwner.GetHashCode());
                    }
                }


            }
            // Callers and serializers expect the name "orders" on the returned table.
            ordertable.TableName = "orders";
            ((myDBC1.Mysqlconn)).Close();
            ((myDBC1.Mysqlconn)).Dispose();
            myDBC1 = null;
            return ordertable;
        }
        /// <summary>
        /// Ids of the orders this process has locked; entry i belongs with gblLockOrderOwner[i].
        /// </summary>
        public static ArrayList gblLockOrderID = new ArrayList();
        /// <summary>
        /// Hash codes of the forms that took each lock, index-aligned with gblLockOrderID.
        /// </summary>
        static ArrayList gblLockOrderOwner = new ArrayList();
        /// <summary>
        /// Clears the locked flag in the database whatever the owner, then drops the id and its
        /// owner from both lists at the same index. A failure is written to TestLog.txt and not
        /// thrown.
        /// </summary>
        public static void UnLockOrder(int OrderID)
        {
            MyDBC myDBC1 =new MyDBC();
            string myString = "update  orders set locked = 0 where OrderID= " + OrderID;

            try
            {
                // The lists change only after the UPDATE succeeds, so a failed write leaves this
                // process still counted as owner.
                myDBC1.UpdateDB(myDBC1.Mysqlconn, myString);
                if (gblLockOrderID.Contains(OrderID))
                {
                    int i = gblLockOrderID.IndexOf(OrderID);
                    gblLockOrderID.RemoveAt(i);
                    gblLockOrderOwner.RemoveAt(i);
                }
            }
           
            catch (Exception ex)
            {
                GlobalFunctions.TestLog("Update Order Error..." + ex.Message);
                GlobalFunctions.TestLog("Update Order Error..." + myString);
            }
            finally
            {
                ((myDBC1.Mysqlconn)).Close();
                ((myDBC1.Mysqlconn)).Dispose();
                myDBC1 = null;
            }
        }

		//计算字符数
		public static int Cmm(float Size)
		{
           return Convert.ToInt32(CNN.PrintChrPix / Size); 
		}

		//过滤逗号
		public static string RemoveComma(string OrgString)
		{
			return RemoveStringComma(OrgString, !CNN.boolConfig("NotTrimSubItemBlankPreString"));
		}

		/// <summary>
		/// Cuts everything up to and including whichever comes first: an ASCII comma or a
		/// full-width comma. Example: "2, Rice" becomes "Rice" after trimming, and "Beef，Noodle"
		/// becomes "Noodle".
		/// </summary>
		private static string RemoveStringComma(string OrgString, bool Trim)
		{
			string s;
        
			int cIndex = OrgString.IndexOf(",",0);
			int cIndexcn = OrgString.IndexOf("，",0);
			int ccIndex;
			// With neither comma present ccIndex stays -1, so Remove(0, 0) keeps the whole string.
			if (cIndexcn == -1)
			{
				ccIndex = cIndex;
			}
			else if (cIndex == -1)
			{
				ccIndex = cIndexcn;
			}
			else
			{
				// Both kinds of comma are present; the earlier one wins.
				if (cIndex < cIndexcn)
				{
					ccIndex = cIndex;
				}
				else
				{
					ccIndex = cIndexcn;
				}
			}
			s = OrgString.Remove(0, ccIndex + 1);

			if (Trim)
			{
				s = s.Trim();
			}
			return s;
		}

		/// <summary>
		/// Doubles each backslash and each single quote, so the text can sit inside a quoted MySQL
		/// literal; for example it's becomes it''s. Null is passed back as is.
		/// </summary>
		private static string SqlEscape(string value)
		{
			if (value == null) return value;
			return value.Replace("\\", "\\\\").Replace("'", "''");
		}

		/// <summary>
		/// Each log call opens its own connection and writes one jalnotolog row with the given
		/// level.
		/// </summary>
		public static void WriteWarningLog(string logMessage)
		{
			// MyLog is a separate connection class from MyDBC; each log row uses its own
			// connection, closed right after the insert.
			MyLog myLog =new MyLog();
            myLog.InsertDB(myLog.Mysqlconn,"insert into jalnotolog (Level,Message) values('Warning','" + SqlEscape(logMessage) + "')");
            ((myLog.Mysqlconn)).Close();

            ((myLog.Mysqlconn)).Dispose();
            myLog = null;

		}

		/// <summary>
		/// Writes one row at level 'Debug' to jalnotolog, with the same connection handling as
		/// WriteWarningLog.
		/// </summary>
		public static void WriteDebugLog(string logMessage)
		{
			
            MyLog myLog =new MyLog();
            myLog.InsertDB(myLog.Mysqlconn,"insert into jalnotolog (Level,Message) values('Debug','" + SqlEscape(logMessage) + "')");
            ((myLog.Mysqlconn)).Close();

            ((myLog.Mysqlconn)).Dispose();
            myLog = null;
			
		}

		/// <summary>
		/// Writes one row at level 'Log' to jalnotolog.
		/// </summary>
		public static void WriteLog(string logMessage)
		{
            MyLog myLog =new MyLog();
            myLog.InsertDB(myLog.Mysqlconn,"insert into jalnotolog (Level,Message) values('Log','" + SqlEscape(logMessage) + "')");

            ((myLog.Mysqlconn)).Close();

            ((myLog.Mysqlconn)).Dispose();
            myLog = null;
		}
		/// <summary>
		/// Writes the same 'Log' row as the one-argument overload.
		/// </summary>
		public static void WriteLog(string logMessage, TextWriter w)
		{           
            MyLog myLog =new MyLog();
            myLog.InsertDB(myLog.Mysqlconn,"insert into jalnotolog (Level,Message) values('Log','" + SqlEscape(logMessage) + "')");

            ((myLog.Mysqlconn)).Close();

            ((myLog.Mysqlconn)).Dispose();
            myLog = null;
        }
		/// <summary>
		/// Appends an entry to TestLog.txt in the current working directory. The entry is a blank
		/// line, the message, a dashed rule, then the local time and date. Every exception is
		/// swallowed, so logging never stops the caller.
		/// </summary>
		public static void TestLog(string logMessage)
		{
			try
			{				
                FileInfo fi=null;
                try
                {
                    fi = new FileInfo("TestLog.txt");
                }
                catch
                {
                }
                if (fi != null && fi.Exists)
				{
					// Size in whole kilobytes, rounded up. A file of 10,485,761 bytes gives 10241,
					// which is above 10 * 1024, so the file is deleted and started again. A file
					// of exactly 10,485,760 bytes gives 10240 and is kept.
					double asz=Math.Ceiling((double)fi.Length / 1024);
                    if(asz > 10 * 1024) fi.Delete();					
				}
				fi = null;
                // The second argument true opens the file for appending and creates it when
                // missing or just deleted.
                StreamWriter w = new StreamWriter("TestLog.txt", true);
                if (w != null)
				{
                    try
                    {
                        w.Write("\r\n" + logMessage + "\r\n");
                        w.WriteLine("-------------------------------");
                        w.WriteLine("  {0} {1}", System.DateTime.Now.ToLongTimeString(), System.DateTime.Now.ToLongDateString());
                        w.Flush();
                        w.Close();
                    }
                    catch (System.Exception)
                    {
                    }
				}
			}
			catch{}
		}

        /// <summary>
        /// Finds the highest OrderID dated before midnight today, by this machine's clock, and
        /// deletes every getnewid row whose id is not above it.
        /// </summary>
        public static void TodayIDInitData()
        {
            MyDBC myDBC1 = new MyDBC();
            string s = "";
            System.DateTime tmpdt = System.DateTime.Now ;
            string tmp1 = tmpdt.Month.ToString();
            string tmp2 = tmpdt.Day.ToString();
            // Month and day are zero-padded, so the 3rd of July becomes "07-03" in the literal.
            if (tmp1.Length < 2) tmp1 = "0" + tmp1;
            if (tmp2.Length < 2) tmp2 = "0" + tmp2;

            string ss = "'" + tmpdt.Year + "-" + tmp1 + "-" + tmp2 + " 00:00:00'";
            // Starts at 0 and receives whatever readfill reads from the max() query.
            int Singlenoti = 0;

            s = "SELECT max(OrderID)  FROM   orders  where    Orderdate <  " + ss;
            myDBC1.readfill(myDBC1.Mysqlconn, ref Singlenoti, s);


            s = "delete from  getnewid where id <=" + Singlenoti;
            myDBC1.UpdateDB(myDBC1.Mysqlconn, s);
            ((myDBC1.Mysqlconn)).Close();
            ((myDBC1.Mysqlconn)).Dispose();
            myDBC1 = null;
        }

		/// <summary>
		/// Runs in two stages. First it adds any missing column to orders, invoice, orderdetails,
		/// credittransinfomps and their *history tables. Then it moves every row belonging to
		/// orders with id up to the last id dated before today into the history tables. The move is
		/// refused when scratch tables cannot be created or card transactions are still open. Each
		/// table's originals are deleted only when its copy reported rows. Progress goes to
		/// jalnotolog through WriteLog and WriteDebugLog.
		/// </summary>
		public static void TodayModePostHistory()
		{  
			MyDBC myDBC1 =new MyDBC();
		    string s="";
            WriteLog("Check History Table , Start.");
			ArrayList PamamNamelist;
	
			bool isFind;
       
			PamamNamelist = new ArrayList();
			isFind = false;
			s="show columns from  orders";
			// GetStructionInfo fills PamamNamelist with the column names of the table in the SHOW
			// COLUMNS query.
			myDBC1.GetStructionInfo( myDBC1.Mysqlconn,s,PamamNamelist);
			for( int i=0; i < PamamNamelist.Count;i++ )
			{
				// A column counts as present when its name contains the text anywhere, so the
				// existing OperaterID satisfies "Operater". In the same way, a column named
				// DiscountPerncent would satisfy a "Discount" test.
				if(PamamNamelist[i].ToString().Trim().IndexOf("Operater")!=-1) isFind=true;
			}
			if (!isFind )
			{		
                s = "ALTER TABLE  orders  ADD COLUMN OperaterID int(10) default NULL ";
                myDBC1.UpdateDB(myDBC1.Mysqlconn, s);
			}
			
			 isFind = false;
			for( int i=0; i < PamamNamelist.Count;i++ )
			{
				if(PamamNamelist[i].ToString().Trim().IndexOf("CookStatus")!=-1) isFind=true;
			}
			if (!isFind )
			{
				s="ALTER TABLE  orders  ADD COLUMN CookStatus int(1)  default '0'";
				myDBC1.UpdateDB( myDBC1.Mysqlconn,s);
			}

			isFind = false;
			for( int i=0; i < PamamNamelist.Count;i++ )
			{
				if(PamamNamelist[i].ToString().Trim().IndexOf("OtherCharge")!=-1) isFind=true;

			}
			if (!isFind )
			{			
				s="ALTER TABLE  orders  ADD COLUMN OtherCharge double(15,5)  default '0.00000' ";
				int i=myDBC1.UpdateDB( myDBC1.Mysqlconn,s);
			}
			
			isFind = false;
			for( int i=0; i < PamamNamelist.Count;i++ )
			{
				if(PamamNamelist[i].ToString().Trim().IndexOf("FristTime")!=-1) isFind=true;

			}
			if (!isFind )
			{		
				s="ALTER TABLE  orders  ADD COLUMN FristTime varchar(20) default NULL  ";
				int i=myDBC1.UpdateDB( myDBC1.Mysqlconn,s);
			}
			
			isFind = false;
			for( int i=0; i < PamamNamelist.Count;i++ )
			{
				if(PamamNamelist[i].ToString().Trim().IndexOf("LastEditTime")!=-1) isFind=true;

			}
			if (!isFind )
			{		
				s="ALTER TABLE  orders  ADD COLUMN LastEditTime varchar(20) default NULL  ";
				int i=myDBC1.UpdateDB( myDBC1.Mysqlconn,s);
			}
		
			isFind = false;
			for( int i=0; i < PamamNamelist.Count;i++ )
			{
				if(PamamNamelist[i].ToString().Trim().IndexOf("host")!=-1) isFind=true;

			}
			if (!isFind )
			{		
				s="ALTER TABLE  orders  ADD COLUMN host varchar(50) default NULL  ";
				int i=myDBC1.UpdateDB( myDBC1.Mysqlconn,s);
			}
		
			isFind = false;
			for( int i=0; i < PamamNamelist.Count;i++ )
			{
				if(PamamNamelist[i].ToString().Trim().IndexOf("DiscountPerncent")!=-1) isFind=true;

			}
			if (!isFind )
			{		
				s="ALTER TABLE  orders  ADD COLUMN DiscountPerncent double(15,5) default  '0.00000' ";
				int i=myDBC1.UpdateDB( myDBC1.Mysqlconn,s);
			}
		 
			isFind = false;
			for( int i=0; i < PamamNamelist.Count;i++ )
			{
				if(PamamNamelist[i].ToString().Trim().IndexOf("PreUnionpay")!=-1) isFind=true;

			}
			if (!isFind )
			{		
				s="ALTER TABLE  orders  ADD COLUMN PreUnionpay varchar(200) default NULL  ";
				int i=myDBC1.UpdateDB( myDBC1.Mysqlconn,s);
			}
		
		
			 // A new list is made before each SHOW COLUMNS, so each table is tested against its
			 // own columns.
			 PamamNamelist = new ArrayList();
			 isFind = false;
			s="show columns from  invoice  ";
			myDBC1.GetStructionInfo( myDBC1.Mysqlconn,s,PamamNamelist);
			for( int i=0; i < PamamNamelist.Count;i++ )
			{
				if(PamamNamelist[i].ToString().Trim().IndexOf("unionpay")!=-1) isFind=true;
			}
			if (!isFind )
			{	
				s="ALTER TABLE invoice   ADD COLUMN unionpay varchar(200) default NULL ";
				int i=myDBC1.UpdateDB( myDBC1.Mysqlconn,s);
			}
		
			isFind = false;
			for( int i=0; i < PamamNamelist.Count;i++ )
			{
				if(PamamNamelist[i].ToString().Trim().IndexOf("host")!=-1) isFind=true;
			}
			if (!isFind )
			{	
				s="ALTER TABLE invoice   ADD COLUMN host varchar(50) default NULL  ";
				int i=myDBC1.UpdateDB( myDBC1.Mysqlconn,s);
			}

		
			isFind = false;
			for( int i=0; i < PamamNamelist.Count;i++ )
			{
				if(PamamNamelist[i].ToString().Trim().IndexOf("isDeliAcct")!=-1) isFind=true;
			}
			if (!isFind )
			{		
				s="ALTER TABLE invoice   ADD COLUMN isDeliAcct tinyint(1) default NULL  ";
				int i=myDBC1.UpdateDB( myDBC1.Mysqlconn,s);
			}
		
			isFind = false;
			for( int i=0; i < PamamNamelist.Count;i++ )
			{
				if(PamamNamelist[i].ToString().Trim().IndexOf("PayChange")!=-1) isFind=true;
			}
			if (!isFind )
			{	
				s="ALTER TABLE invoice   ADD COLUMN PayChange double(15,5)   default '0' ";
				int i=myDBC1.UpdateDB( myDBC1.Mysqlconn,s);
			}
		
			isFind = false;
			for( int i=0; i < PamamNamelist.Count;i++ )
			{
				if(PamamNamelist[i].ToString().Trim().IndexOf("PayAmount")!=-1) isFind=true;
			}
			if (!isFind )
			{		
				s="ALTER TABLE invoice   ADD COLUMN PayAmount double(15,5)   default '0' ";
				int i=myDBC1.UpdateDB( myDBC1.Mysqlconn,s);
			}
		  
		 
			 PamamNamelist = new ArrayList();
			 isFind = false;
			s="show columns from   orderdetails  ";
			myDBC1.GetStructionInfo( myDBC1.Mysqlconn,s,PamamNamelist);
			for( int i=0; i < PamamNamelist.Count;i++ )
			{
				if(PamamNamelist[i].ToString().Trim().IndexOf("CookStatus")!=-1) isFind=true;
			}
			if (!isFind )
			{	
				s="ALTER TABLE  orderdetails   ADD COLUMN CookStatus int(1)   default '0'";
				int i=myDBC1.UpdateDB( myDBC1.Mysqlconn,s);
			}
		
			
			isFind = false;
			for( int i=0; i < PamamNamelist.Count;i++ )
			{
				if(PamamNamelist[i].ToString().Trim().IndexOf("SplitID")!=-1) isFind=true;
			}
			if (!isFind )
			{			
				s="ALTER TABLE  orderdetails   ADD COLUMN SplitID int(2)   default '0'";
				int i=myDBC1.UpdateDB( myDBC1.Mysqlconn,s);
			}
		
			isFind = false;
			for( int i=0; i < PamamNamelist.Count;i++ )
			{
				if(PamamNamelist[i].ToString().Trim().IndexOf("SplitTag")!=-1) isFind=true;
			}
			if (!isFind )
			{		
				s="ALTER TABLE  orderdetails   ADD COLUMN SplitTag int(1)   default '0'";
				int i=myDBC1.UpdateDB( myDBC1.Mysqlconn,s);
			}

		
			isFind = false;
			for( int i=0; i < PamamNamelist.Count;i++ )
			{
				if(PamamNamelist[i].ToString().Trim().IndexOf("Discount")!=-1) isFind=true;
			}
	
			// The statement is built either way, but runs only when no Discount-like column was
			// found; i1 stays 0 otherwise.
			s="ALTER TABLE  orderdetails   ADD COLUMN Discount double(15,5)   default '0'";
			int i1 = isFind ? 0 : myDBC1.UpdateDB( myDBC1.Mysqlconn,s);

			PamamNamelist = new ArrayList();
			isFind = false;
			s="show columns from   credittransinfomps ";

			myDBC1.GetStructionInfo( myDBC1.Mysqlconn,s,PamamNamelist);
			for( int i=0; i < PamamNamelist.Count;i++ )
			{
				if(PamamNamelist[i].ToString().Trim().IndexOf("host")!=-1) isFind=true;
			}
			if (!isFind )
			{	
				s="ALTER TABLE  credittransinfomps  ADD COLUMN host varchar(50) default NULL  ";
				myDBC1.UpdateDB(  myDBC1.Mysqlconn,s);
			}
           
			isFind = false;
			for( int i=0; i < PamamNamelist.Count;i++ )
			{
				if(PamamNamelist[i].ToString().Trim().IndexOf("SigCapture")!=-1) isFind=true;
			}
			if (!isFind )
			{			
               
				s="ALTER TABLE  credittransinfomps  ADD COLUMN SigCapture TEXT default NULL  ";
				myDBC1.UpdateDB(  myDBC1.Mysqlconn,s);
			}
			 WriteLog("Check   Table Finish.");

             // The history tables get the same columns as the live tables. The copy below lists
             // the history columns by name, so both sides must have all of them.
             PamamNamelist = new ArrayList();
             isFind = false;
             s = "show columns from   ordershistory";
             myDBC1.GetStructionInfo(myDBC1.Mysqlconn, s, PamamNamelist);
             for (int i = 0; i < PamamNamelist.Count; i++)
             {
                 if (PamamNamelist[i].ToString().Trim().IndexOf("Operater") != -1) isFind = true;
             }
             if (!isFind)
             {
                 s = "ALTER TABLE  ordershistory ADD COLUMN OperaterID int(10) default NULL ";
                 myDBC1.UpdateDB(myDBC1.Mysqlconn, s);
             }

             isFind = false;
             for (int i = 0; i < PamamNamelist.Count; i++)
             {
                 if (PamamNamelist[i].ToString().Trim().IndexOf("CookStatus") != -1) isFind = true;
             }
             if (!isFind)
             {
                 s = "ALTER TABLE  ordershistory ADD COLUMN CookStatus int(1)   default '0'";
                 myDBC1.UpdateDB(myDBC1.Mysqlconn, s);
             }

             isFind = false;
             for (int i = 0; i < PamamNamelist.Count; i++)
             {
                 if (PamamNamelist[i].ToString().Trim().IndexOf("OtherCharge") != -1) isFind = true;
             }
             if (!isFind)
             {
                 s = "ALTER TABLE  ordershistory ADD COLUMN OtherCharge double(15,5)  default '0.00000' ";
                 i1 = myDBC1.UpdateDB(myDBC1.Mysqlconn, s);
             }

             isFind = false;
             for (int i = 0; i < PamamNamelist.Count; i++)
             {
                 if (PamamNamelist[i].ToString().Trim().IndexOf("FristTime") != -1) isFind = true;
             }
             if (!isFind)
             {
                 s = "ALTER TABLE  ordershistory ADD COLUMN FristTime varchar(20) default NULL  ";
                 i1 = myDBC1.UpdateDB(myDBC1.Mysqlconn, s);
             }

             isFind = false;
             for (int i = 0; i < PamamNamelist.Count; i++)
             {
                 if (PamamNamelist[i].ToString().Trim().IndexOf("LastEditTime") != -1) isFind = true;
             }
             if (!isFind)
             {
                 s = "ALTER TABLE  ordershistory ADD COLUMN LastEditTime varchar(20) default NULL  ";
                 i1 = myDBC1.UpdateDB(myDBC1.Mysqlconn, s);
             }

             isFind = false;
             for (int i = 0; i < PamamNamelist.Count; i++)
             {
                 if (PamamNamelist[i].ToString().Trim().IndexOf("host") != -1) isFind = true;
             }
             if (!isFind)
             {
                 s = "ALTER TABLE  ordershistory ADD COLUMN host varchar(50) default NULL  ";
                 i1 = myDBC1.UpdateDB(myDBC1.Mysqlconn, s);
             }

             isFind = false;
             for (int i = 0; i < PamamNamelist.Count; i++)
             {
                 if (PamamNamelist[i].ToString().Trim().IndexOf("DiscountPerncent") != -1) isFind = true;
             }
             if (!isFind)
             {
                 s = "ALTER TABLE  ordershistory ADD COLUMN DiscountPerncent double(15,5) default  '0.00000' ";
                 i1 = myDBC1.UpdateDB(myDBC1.Mysqlconn, s);
             }

             isFind = false;
             for (int i = 0; i < PamamNamelist.Count; i++)
             {
                 if (PamamNamelist[i].ToString().Trim().IndexOf("PreUnionpay") != -1) isFind = true;
             }
             if (!isFind)
             {
                 s = "ALTER TABLE  ordershistory ADD COLUMN PreUnionpay varchar(200) default NULL  ";
                 i1 = myDBC1.UpdateDB(myDBC1.Mysqlconn, s);
             }


             PamamNamelist = new ArrayList();
             isFind = false;
             s = "show columns from  invoicehistory";
             myDBC1.GetStructionInfo(myDBC1.Mysqlconn, s, PamamNamelist);
             for (int i = 0; i < PamamNamelist.Count; i++)
             {
                 if (PamamNamelist[i].ToString().Trim().IndexOf("unionpay") != -1) isFind = true;
             }
             if (!isFind)
             {
                 s = "ALTER TABLE invoicehistory ADD COLUMN unionpay varchar(200) default NULL ";
                 i1 = myDBC1.UpdateDB(myDBC1.Mysqlconn, s);
             }

             isFind = false;
             for (int i = 0; i < PamamNamelist.Count; i++)
             {
                 if (PamamNamelist[i].ToString().Trim().IndexOf("host") != -1) isFind = true;
             }
             if (!isFind)
             {
                 s = "ALTER TABLE invoicehistory ADD COLUMN host varchar(50) default NULL  ";
                 i1 = myDBC1.UpdateDB(myDBC1.Mysqlconn, s);
             }



             isFind = false;
             for (int i = 0; i < PamamNamelist.Count; i++)
             {
                 if (PamamNamelist[i].ToString().Trim().IndexOf("isDeliAcct") != -1) isFind = true;
             }
             if (!isFind)
             {
                 s = "ALTER TABLE invoicehistory ADD COLUMN isDeliAcct tinyint(1) default NULL  ";
                 i1 = myDBC1.UpdateDB(myDBC1.Mysqlconn, s);
             }

             isFind = false;
             for (int i = 0; i < PamamNamelist.Count; i++)
             {
                 if (PamamNamelist[i].ToString().Trim().IndexOf("PayChange") != -1) isFind = true;
             }
             if (!isFind)
             {
                 s = "ALTER TABLE invoicehistory ADD COLUMN PayChange double(15,5)   default '0' ";
                 i1 = myDBC1.UpdateDB(myDBC1.Mysqlconn, s);
             }

             isFind = false;
             for (int i = 0; i < PamamNamelist.Count; i++)
             {
                 if (PamamNamelist[i].ToString().Trim().IndexOf("PayAmount") != -1) isFind = true;
             }
             if (!isFind)
             {
                 s = "ALTER TABLE invoicehistory ADD COLUMN PayAmount double(15,5)    default '0' ";
                 i1 = myDBC1.UpdateDB(myDBC1.Mysqlconn, s);
             }



             PamamNamelist = new ArrayList();
             isFind = false;
             s = "show columns from    orderdetailshistory";
             myDBC1.GetStructionInfo(myDBC1.Mysqlconn, s, PamamNamelist);
             for (int i = 0; i < PamamNamelist.Count; i++)
             {
                 if (PamamNamelist[i].ToString().Trim().IndexOf("CookStatus") != -1) isFind = true;
             }
             if (!isFind)
             {
                 s = "ALTER TABLE   orderdetailshistory ADD COLUMN CookStatus int(1)   default '0'";
                 i1 = myDBC1.UpdateDB(myDBC1.Mysqlconn, s);
             }

             isFind = false;
             for (int i = 0; i < PamamNamelist.Count; i++)
             {
                 if (PamamNamelist[i].ToString().Trim().IndexOf("SplitID") != -1) isFind = true;
             }
             if (!isFind)
             {
                 s = "ALTER TABLE   orderdetailshistory ADD COLUMN SplitID int(2)   default '0'";
                 i1 = myDBC1.UpdateDB(myDBC1.Mysqlconn, s);
             }

             isFind = false;
             for (int i = 0; i < PamamNamelist.Count; i++)
             {
                 if (PamamNamelist[i].ToString().Trim().IndexOf("SplitTag") != -1) isFind = true;
             }
             if (!isFind)
             {
                 s = "ALTER TABLE   orderdetailshistory ADD COLUMN SplitTag int(1)  default '0'";
                 i1 = myDBC1.UpdateDB(myDBC1.Mysqlconn, s);
             }


             isFind = false;
             for (int i = 0; i < PamamNamelist.Count; i++)
             {
                 if (PamamNamelist[i].ToString().Trim().IndexOf("Discount") != -1) isFind = true;
             }

             s = "ALTER TABLE   orderdetailshistory ADD COLUMN Discount double(15,5)   default '0'";
             if (!isFind) i1 = myDBC1.UpdateDB(myDBC1.Mysqlconn, s);

             PamamNamelist = new ArrayList();
             isFind = false;
             s = "show columns from   credittransinfompshistory";

             myDBC1.GetStructionInfo(myDBC1.Mysqlconn, s, PamamNamelist);
             for (int i = 0; i < PamamNamelist.Count; i++)
             {
                 if (PamamNamelist[i].ToString().Trim().IndexOf("host") != -1) isFind = true;
             }
             if (!isFind)
             {
                 s = "ALTER TABLE  credittransinfompshistory ADD COLUMN host varchar(50) default NULL  ";
                 myDBC1.UpdateDB(myDBC1.Mysqlconn, s);
             }

             isFind = false;
             for (int i = 0; i < PamamNamelist.Count; i++)
             {
                 if (PamamNamelist[i].ToString().Trim().IndexOf("SigCapture") != -1) isFind = true;
             }
             if (!isFind)
             {

                 s = "ALTER TABLE  credittransinfompshistory ADD COLUMN SigCapture TEXT default NULL  ";
                 myDBC1.UpdateDB(myDBC1.Mysqlconn, s);
             }




             WriteLog("Check History Table Finish.");
			// Flag1 chains the three scratch-table steps: each runs only if the previous ones
			// succeeded.
			bool Flag1 = false;
           
			string SQLEXEC="";
			try
			{
            
				// tempcti is created only when card payment is switched on; without it the first
				// step still counts as done.
				if (CNN.boolConfig("creditcardpayment"))
				{
					s="DROP TABLE IF EXISTS tempcti";
					myDBC1.UpdateDB( myDBC1.Mysqlconn,s);
              
					s="CREATE TABLE  `tempcti` (`InvoiceID` int(10) unsigned NOT NULL default '0', PRIMARY KEY  (`InvoiceID`)) ENGINE=InnoDB DEFAULT CHARSET=utf8;";
					myDBC1.UpdateDB( myDBC1.Mysqlconn,s);
				}
                Flag1 = true;
			}
			catch
			{
				Flag1=false; 
				SQLEXEC += " Error:tempcti!";
			}

			if(Flag1)
			{
				try
				{
              
					s="DROP TABLE IF EXISTS tempinv";
					myDBC1.UpdateDB( myDBC1.Mysqlconn,s);
          
					s="CREATE TABLE  `tempinv` (`InvoiceID` int(10) unsigned NOT NULL default '0',`OrderID` int(10)  NOT NULL default '0', PRIMARY KEY  (`InvoiceID`),KEY `orderID` (`OrderID`)) ENGINE=InnoDB DEFAULT CHARSET=utf8;";
					myDBC1.UpdateDB( myDBC1.Mysqlconn,s);
               		Flag1=true;
				}
				catch
				{	
					Flag1=false; 
                    SQLEXEC += " Error:tempinv!";
				}
			}
         
			if(Flag1)
			{
				try
				{
					s="DROP TABLE IF EXISTS tempodr";
					myDBC1.UpdateDB( myDBC1.Mysqlconn,s);
               
					s="CREATE TABLE  `tempodr` (`OrderID` int(10)  NOT NULL default '0', PRIMARY KEY  (`OrderID`)) ENGINE=InnoDB DEFAULT CHARSET=utf8;";
					myDBC1.UpdateDB( myDBC1.Mysqlconn,s);
             
					Flag1=true;
				}
				catch
				{
					Flag1=false; 
                    SQLEXEC += " Error:tempodr!";
				}
			}
			// Any failure creating a scratch table stops here, before any data is read or moved,
			// and is logged with the failed steps.
			if (!Flag1)
			{
				((myDBC1.Mysqlconn)).Close();

				((myDBC1.Mysqlconn)).Dispose();
				myDBC1 = null;
				WriteLog(SQLEXEC+" Not Change Any Data.");
				return ;
			}
          
			// Any card row whose isCloseBatch is not 1 stops the move before anything is copied.
			s=" select count(*) from  credittransinfomps where isCloseBatch <>1.";
			int TableRecCOUNT = 0;
			myDBC1.readfill(myDBC1.Mysqlconn, ref TableRecCOUNT, s);
			if(TableRecCOUNT>0)
			{
				((myDBC1.Mysqlconn)).Close();

				((myDBC1.Mysqlconn)).Dispose();
				myDBC1 = null;
				WriteLog("Find ["+TableRecCOUNT+"] Credit Card NOT Settle or NOT CloseBatch!");
				return;
			}
          

		  System.DateTime today1 = System.DateTime.Now ;
		  string tmp1 = today1.Month.ToString();
		  string tmp2 = today1.Day.ToString();
		  if (tmp1.Length < 2) tmp1 = "0" + tmp1;
		  if (tmp2.Length < 2) tmp2 = "0" + tmp2;

		  // Midnight today on this machine's clock, zero-padded like in TodayIDInitData.
		  string ss="'"+today1.Year+"-"+tmp1+"-"+tmp2+" 00:00:00'";

		  int Singlenoti=0;
		  // The cutoff is an id, not a date. Example: if orders dated before today reach id 120,
		  // every table below moves rows with id up to 120, including any later-dated row with a
		  // smaller id.
		  s = "SELECT max(OrderID)  FROM   orders  where    Orderdate <  " + ss;
		  
		  myDBC1.readfill(myDBC1.Mysqlconn,ref Singlenoti, s);
			
			
		  WriteLog("Trans Order for OrderID <= "+Singlenoti);

		  int rec1=0;
        
	
	      // A cutoff of 0 (no earlier orders) skips the move, and the scratch tables are left
	      // until the next run drops them.
	      if(Singlenoti>0)
	      {
			  try
			  {
				if (CNN.boolConfig("creditcardpayment"))
				{
					// Card rows are found through their invoice and order, because
					// credittransinfomps has no order id of its own.
					s=" insert into  credittransinfompshistory   SELECT  credittransinfomps.*  FROM  credittransinfomps,invoice,  orders    where   credittransinfomps.invoiceid = invoice.invoiceid and  invoice.orderid = orders.orderid  and   orders.OrderID <=  " + Singlenoti;
					try
					{
						rec1=myDBC1.UpdateDB(myDBC1.Mysqlconn, s);
					}
					catch 
					{
					   rec1=0;
					}
					WriteDebugLog("Tran: ["+rec1+"] Credit Data(s) to History Table.");
					// The ids of the copied card rows are collected in tempcti, so the delete can
					// match by id without repeating the join.
					s=" insert into tempcti   SELECT  credittransinfomps.invoiceid  FROM  credittransinfomps,invoice,  orders    where   credittransinfomps.invoiceid = invoice.invoiceid and  invoice.orderid = orders.orderid and    orders.OrderID <=  " + Singlenoti;
					myDBC1.UpdateDB( myDBC1.Mysqlconn,s);
					s="delete from  credittransinfomps where invoiceid in (select invoiceid from tempcti)";
					// If the copy threw or copied nothing, rec1 is 0 and the live rows are kept.
					if(rec1 > 0) myDBC1.UpdateDB(  myDBC1.Mysqlconn,s);
				}
			
			
				s="show columns from  invoicehistory";
				myDBC1.GetStructionInfo( myDBC1.Mysqlconn,s,PamamNamelist);
				
				 s = "";
				for(int i=0; i < PamamNamelist.Count;i++ )
				{
					 s=s+PamamNamelist[i];
					 if (i < PamamNamelist.Count - 1) s += ",";
				}
			
				// The column list comes from invoicehistory, so the live table is read only for
				// the columns history also has, in matching order.
				s=" insert into invoicehistory  (" + s + ")  SELECT " + s + "   FROM invoice  where    OrderID <=  " + Singlenoti;
				try
				{
					rec1=myDBC1.UpdateDB( myDBC1.Mysqlconn,s);
				}
				catch
				{
				    rec1=0;
				}
				WriteDebugLog("Tran: ["+rec1+"] invoice  Data(s) to History Table.");
				s="delete from invoice  where      OrderID <=  " + Singlenoti;
                // Invoices are deleted only after their copy reported rows.
                if (rec1 > 0) 
                    myDBC1.UpdateDB( myDBC1.Mysqlconn,s);
                
				s="show columns from   ordershistory";
				myDBC1.GetStructionInfo( myDBC1.Mysqlconn,s,PamamNamelist);
				s = "";
				for( int i=0; i < PamamNamelist.Count;i++ )
				{
				   s=s+PamamNamelist[i];
				   if (i < PamamNamelist.Count - 1) s += ",";
				}
				
				s=" insert into  ordershistory (" + s + ")  SELECT " + s + "   FROM  orders    where    OrderID <=  " + Singlenoti;
				try
				{
					rec1=myDBC1.UpdateDB( myDBC1.Mysqlconn,s);
				}
				catch
				{
					rec1=0;
				}
				WriteDebugLog("Tran: ["+rec1+"] Order Data(s) to History Table.");
			
				// Orders are deleted only when their copy reported rows; a failed insert leaves
				// them in place for the next run.
				s=" delete  FROM  orders    where    OrderID <=  " + Singlenoti;
                if (rec1 > 0) myDBC1.UpdateDB( myDBC1.Mysqlconn,s);

				// specialdetails links to orders through oid.
				s=" insert into specialdetailshistory     SELECT * FROM specialdetails    where   oid <=  " + Singlenoti;
				try
				{
					rec1=myDBC1.UpdateDB( myDBC1.Mysqlconn, s);
				}
				catch
				{
					rec1=0;
				}
				WriteDebugLog("Tran: ["+rec1+"] special  Data(s) to History Table.");
			
				s=" delete  FROM specialdetails     where   oid <=  " + Singlenoti;
                if (rec1 > 0) myDBC1.UpdateDB( myDBC1.Mysqlconn,s);
                //特殊處理，因打印順序異常
                s = "update    orderdetails   set printseq =127 where printseq >127";
                // Runs on every orderdetails row, not only those about to move, and before their
                // copy.
                myDBC1.UpdateDB(myDBC1.Mysqlconn, s);


				s="show columns from    orderdetailshistory";
				myDBC1.GetStructionInfo( myDBC1.Mysqlconn,s,PamamNamelist);
				s = "";
				for( int i=0; i < PamamNamelist.Count;i++ )
				{
				   s=s+PamamNamelist[i];
				   if (i < PamamNamelist.Count - 1) s += ",";
				}
			
				// The column list comes from orderdetailshistory, which the first stage brought in
				// line with orderdetails.
				s=" insert into   orderdetailshistory  (" + s + ")  SELECT  " + s + "  FROM  orderdetails    where   orderid  <=  " + Singlenoti;
				try
				{
					rec1=myDBC1.UpdateDB( myDBC1.Mysqlconn,s);
				}
				catch
				{
				    rec1=0;
				}
				WriteDebugLog("Tran: ["+rec1+"]  orderdetails  Data(s) to History Table."); ;
				 s=" delete  FROM  orderdetails     where   orderid <=  " + Singlenoti;
                if (rec1 > 0) myDBC1.UpdateDB( myDBC1.Mysqlconn,s);


				// The scratch tables are dropped only when every step above succeeds; after an
				// exception the catch below leaves them, and the next run's DROP IF EXISTS clears
				// them.
				s="DROP TABLE IF EXISTS tempinv";
				myDBC1.UpdateDB( myDBC1.Mysqlconn,s);
			
				s="DROP TABLE IF EXISTS tempodr";
				myDBC1.UpdateDB( myDBC1.Mysqlconn,s);
			
				s="DROP TABLE IF EXISTS tempcti";
				myDBC1.UpdateDB( myDBC1.Mysqlconn,s);
		    }
            catch
            {
            }
	    }
		((myDBC1.Mysqlconn)).Close();
            
		((myDBC1.Mysqlconn)).Dispose();
		myDBC1 = null;
			
		WriteDebugLog("Trans Operate Finish!");
	}
		
	 

		/// <summary>
		/// Moves paid orders (PayStatus 1) dated before the first day of the month
		/// CNN.AutoPostMonth months back on the server clock, with their invoices, captured card
		/// rows, specials and details, into the history tables. Both the early return and the
		/// normal end clear CNN.AutoPostWorking.
		/// </summary>
		public static void AutoPostHistory()
		{  
		   MyDBC myDBC1 =new MyDBC();
		   string s="";
			
		  
		   // Same three chained scratch-table steps as in TodayModePostHistory.
		   bool Flag1 = false;
            try
            {
				if (CNN.boolConfig("creditcardpayment"))
				{
					s="DROP TABLE IF EXISTS tempcti";
					myDBC1.UpdateDB( myDBC1.Mysqlconn,s);

					s="CREATE TABLE  `tempcti` (`InvoiceID` int(10) unsigned NOT NULL default '0', PRIMARY KEY  (`InvoiceID`)) ENGINE=InnoDB DEFAULT CHARSET=utf8;";
					myDBC1.UpdateDB( myDBC1.Mysqlconn,s);
				}
                Flag1 = true;
			}
			catch
			{
				Flag1=false; 
			}

		   if(Flag1)
		   {
				try
				{
					s="DROP TABLE IF EXISTS tempinv";
					myDBC1.UpdateDB( myDBC1.Mysqlconn,s);

					s="CREATE TABLE  `tempinv` (`InvoiceID` int(10) unsigned NOT NULL default '0',`OrderID` int(10)  NOT NULL default '0', PRIMARY KEY  (`InvoiceID`),KEY `orderID` (`OrderID`)) ENGINE=InnoDB DEFAULT CHARSET=utf8;";
					myDBC1.UpdateDB( myDBC1.Mysqlconn,s);
					Flag1=true;
				}
				catch
				{	
					Flag1=false; 
				}
			}
		  
		   if(Flag1)
		   {
				try
				{
					s="DROP TABLE IF EXISTS tempodr";
					myDBC1.UpdateDB( myDBC1.Mysqlconn,s);

					s="CREATE TABLE  `tempodr` (`OrderID` int(10)  NOT NULL default '0', PRIMARY KEY  (`OrderID`)) ENGINE=InnoDB DEFAULT CHARSET=utf8;";
					myDBC1.UpdateDB( myDBC1.Mysqlconn,s);

					Flag1=true;
				}
				catch
				{
					Flag1=false; 
				}
			}

		   if (!Flag1)
		   {
			   CNN.AutoPostWorking = false;
				((myDBC1.Mysqlconn)).Close();

				((myDBC1.Mysqlconn)).Dispose();
				myDBC1 = null;
				return ;
			}
         
		  DateTime now = MainLib.GetServerDateTime();
		  // Example: on a server date in May with AutoPostMonth 3, dTmp falls in February, so the
		  // cutoff is February 1 at 00:00. With AutoPostMonth 0 the cutoff is the first day of the
		  // current month.
		  DateTime dTmp = now.AddMonths(-CNN.AutoPostMonth);
		 
		  // The month is not zero-padded here, for example '2024-2-01 00:00:00'.
		  string ss="'"+dTmp.Year+"-"+dTmp.Month+"-01 00:00:00'";

		  int Singlenoti=0;
		  // Here Singlenoti is a count of qualifying orders, not an id; zero skips the move.
		  s = "SELECT count(*)  FROM   orders  where  PayStatus = 1 and   Orderdate <  " + ss;
		  myDBC1.readfill(myDBC1.Mysqlconn,ref Singlenoti, s);
			
		  int rec1=0;
        
	      if(Singlenoti>0)
	      {
			  try
			  {
				if (CNN.boolConfig("creditcardpayment"))
				{
					// Only card rows with iscaptured = 1 move; others stay with the live data.
					s=" insert into  credittransinfompshistory   SELECT  credittransinfomps.*  FROM  credittransinfomps,invoice,  orders    where   credittransinfomps.invoiceid = invoice.invoiceid and  invoice.orderid = orders.orderid  and  orders.PayStatus = 1 and   orders.Orderdate <  " + ss + " and   credittransinfomps.iscaptured =1 ";
					try
					{
						rec1=myDBC1.UpdateDB(myDBC1.Mysqlconn, s);
					}
					catch 
					{
						rec1=0;
					}
					s=" insert into tempcti   SELECT  credittransinfomps.invoiceid  FROM  credittransinfomps,invoice,  orders    where   credittransinfomps.invoiceid = invoice.invoiceid and  invoice.orderid = orders.orderid and  orders.PayStatus = 1 and    orders.Orderdate <  " + ss + " and   credittransinfomps.iscaptured =1 ";
					myDBC1.UpdateDB( myDBC1.Mysqlconn,s);
					s="delete from  credittransinfomps where invoiceid in (select invoiceid from tempcti)";
					if(rec1 > 0) myDBC1.UpdateDB(  myDBC1.Mysqlconn,s);
				}
			
				// Invoice and order ids are saved in tempinv before anything is deleted, because
				// the later deletes and the second order pass need them after the orders are gone.
				s=" insert into tempinv   SELECT invoice.invoiceid ,invoice.orderid FROM invoice,  orders    where  invoice.orderid = orders.orderid and  orders.PayStatus = 1 and    orders.Orderdate <  " + ss ;
				myDBC1.UpdateDB( myDBC1.Mysqlconn,s);
			
				s=" insert into invoicehistory   SELECT invoice.*  FROM invoice,  orders    where  invoice.orderid = orders.orderid and  orders.PayStatus = 1 and     orders.Orderdate <  " + ss +" ";
				try
				{
					rec1=myDBC1.UpdateDB( myDBC1.Mysqlconn,s);
				}
				catch
				{
					rec1=0;
				}
				s="delete from invoice  where invoiceid in (select invoiceid from tempinv)";
                if (rec1 > 0) myDBC1.UpdateDB( myDBC1.Mysqlconn,s);

				// tempodr records which orders are moving, so specialdetails and orderdetails can
				// still be matched after the orders themselves are deleted.
				s=" insert into tempodr   SELECT   orderid  FROM    orders  where  PayStatus = 1 and  Orderdate <  " + ss;
				myDBC1.UpdateDB( myDBC1.Mysqlconn,s);
             
				s=" insert into  ordershistory   SELECT *  FROM  orders    where  PayStatus = 1 and   Orderdate <  " + ss;
				try
				{
				   rec1=myDBC1.UpdateDB( myDBC1.Mysqlconn,s);
				}
				catch
				{
					rec1=0;
				}
				// The same date and status test as the copy picks the rows to delete; it runs only
				// when the copy reported rows.
				s=" delete  FROM  orders    where  PayStatus = 1 and  Orderdate <  " + ss;
				if (rec1 > 0) myDBC1.UpdateDB( myDBC1.Mysqlconn,s);
			
				s="delete from invoice  where invoiceid in (select invoiceid from tempinv)";
                if (rec1 > 0) myDBC1.UpdateDB( myDBC1.Mysqlconn,s);


				// A second pass repeats the copy for qualifying orders that are still present and
				// have an invoice in tempinv; it also deletes only after its own copy reported
				// rows.
				s=" insert into tempodr select orderid  FROM  orders    where  PayStatus = 1 and   Orderdate <  " + ss +" and orderid in (select orderid from tempinv)"; 
				myDBC1.UpdateDB( myDBC1.Mysqlconn,s);
             
				s=" insert into  ordershistory   SELECT *  FROM  orders    where  PayStatus = 1 and   Orderdate <  " + ss +" and orderid in (select orderid from tempinv)"; 
				try
				{
				   rec1=myDBC1.UpdateDB( myDBC1.Mysqlconn,s);
				}
				catch
				{
				    rec1=0;
				}
				s=" delete  FROM  orders    where  PayStatus = 1 and   Orderdate <  " + ss  +" and orderid in (select orderid from tempinv)"; 
				if (rec1 > 0) myDBC1.UpdateDB( myDBC1.Mysqlconn,s);


				// Specials and details are matched through tempodr, not through orders, since
				// those orders may already be deleted.
				s=" insert into specialdetailshistory   SELECT *  FROM specialdetails    where   oid in (select orderid from tempodr)";
				try
				{
					rec1=myDBC1.UpdateDB( myDBC1.Mysqlconn, s);
				}
				catch
				{
					rec1=0;
				}
				s=" delete  FROM specialdetails     where   oid in (select orderid from tempodr)";
				if (rec1 > 0) myDBC1.UpdateDB( myDBC1.Mysqlconn,s);

                //特殊處理，因打印順序異常
                s = "update    orderdetails   set printseq =127 where printseq >127";
                myDBC1.UpdateDB(myDBC1.Mysqlconn, s);

				s=" insert into   orderdetailshistory   SELECT *  FROM  orderdetails    where   orderid in (select orderid from tempodr)";
				try
				{
				    rec1=myDBC1.UpdateDB( myDBC1.Mysqlconn,s);
				}
				catch
				{
					rec1=0;
				}
				 s=" delete  FROM  orderdetails     where   orderid in (select orderid from tempodr)";
				if (rec1 > 0) myDBC1.UpdateDB( myDBC1.Mysqlconn,s);

			
				s="DROP TABLE IF EXISTS tempinv";
				myDBC1.UpdateDB( myDBC1.Mysqlconn,s);
			
				s="DROP TABLE IF EXISTS tempodr";
				myDBC1.UpdateDB( myDBC1.Mysqlconn,s);
			
				s="DROP TABLE IF EXISTS tempcti";
				myDBC1.UpdateDB( myDBC1.Mysqlconn,s);
		    }
            catch
            {
            }
	    }
		((myDBC1.Mysqlconn)).Close();
            
		((myDBC1.Mysqlconn)).Dispose();
		myDBC1 = null;
        CNN.AutoPostWorking = false;
		}
	 
		/// <summary>
		/// Sets tag1 on the WS_SN rows whose description is not 'Working'; GetDelOrderTag then
		/// reports the tag and SetClientStatus turns away stations that are not the host.
		/// </summary>
		public static void SetDelOrderTag()
		{  
			MyDBC myDBC1 =new MyDBC();
			string s ="UPDATE jalnotolog.buffetconfig SET tag1 = 1  WHERE name='WS_SN' and  description <> 'Working'";
			myDBC1.UpdateDB( myDBC1.Mysqlconn,s);
			((myDBC1.Mysqlconn)).Close();
            
			((myDBC1.Mysqlconn)).Dispose();
			myDBC1 = null;
		}
	 
		/// <summary>
		/// Clears tag1 on every WS_SN row.
		/// </summary>
		public static void ClearDelOrderTag()
		{  
			MyDBC myDBC1 =new MyDBC();
			string s ="UPDATE jalnotolog.buffetconfig SET tag1 = 0 WHERE name='WS_SN'   ";
			myDBC1.UpdateDB( myDBC1.Mysqlconn,s);
			((myDBC1.Mysqlconn)).Close();
            
			((myDBC1.Mysqlconn)).Dispose();
			myDBC1 = null;
		}
	 
		/// <summary>
		/// True when at least one WS_SN row has tag1 = 1.
		/// </summary>
		public static bool GetDelOrderTag()
		{  
			MyDBC myDBC1 =new MyDBC();
			string s ="SELECT count(*) as tagcount FROM jalnotolog.buffetconfig where  name='WS_SN' and tag1 = 1 ";
			int rc=0;
			myDBC1.readfill(myDBC1.Mysqlconn, ref rc ,s);
			((myDBC1.Mysqlconn)).Close();
            
			((myDBC1.Mysqlconn)).Dispose();
			myDBC1 = null;
			return rc>0;
		}
	 
        public static void WebStatus()
        {
		}
	 
		/// <summary>
		/// Runs at startup for this workstation. It finds this machine's buffetconfig row by
		/// custom2, which must equal the TripleDES-encrypted MD5 of the first MAC address. It exits
		/// the application when that row is missing, duplicated or unreadable, when the stored
		/// changedate is ahead of the server clock, or when the stored counters fail the checks
		/// below. It may resync menu tables from the host, and finally marks the row 'Working' with
		/// the current server time.
		/// </summary>
		public static void SetClientStatus()
		{
			// While the tag is set, only the host station may start.
			if ( ( GlobalFunctions.GetDelOrderTag()) && ( !CNN.isHost))
			{
				
				MessageBox.Show("Error! Please Wait while OrdersID  Optimize !");
				Application.Exit();
			}
			System.DateTime nowdatetime = MainLib.GetServerDateTime();
			MyLog myDBC1 = new MyLog();
			string s = "SELECT * FROM jalnotolog.buffetconfig where name='WS_SN' and configvalue like '%.%.%.%'";
			// Fills CNN.SN_Num from the WS_SN row whose configvalue has the dotted pattern.
			myDBC1.readfill(myDBC1.Mysqlconn, ref CNN.SN_Num, s );
			TripleDES a = new TripleDES();
			// The key for this machine: MAC address, then MD5, then TripleDES encryption. It is
			// kept in CNN.maccpuhdd for later use.
			string mysn1=a.Encrypt(MD5Lib.CalcStringMD5(getmac()));
            CNN.maccpuhdd = mysn1;
			DataTable dtSN = new DataTable();
			s="SELECT * FROM jalnotolog.buffetconfig where custom2 = '" + mysn1 + "'";

            try
            {
                myDBC1.TableFill(myDBC1.Mysqlconn, s, ref dtSN);
            }
            catch
            {
                ((myDBC1.Mysqlconn)).Close();
                ((myDBC1.Mysqlconn)).Dispose();
                myDBC1 = null;
                MessageBox.Show("Error!Can NOT connect to Mysql Host!");
                Application.Exit();
            }
			// Exactly one row must match; the message tells the case of several rows (code 2)
			// apart from none (code 3).
			if (dtSN.Rows.Count != 1)
		    {
                ((myDBC1.Mysqlconn)).Close();
                ((myDBC1.Mysqlconn)).Dispose();
                myDBC1 = null;
                if (dtSN.Rows.Count > 1) MessageBox.Show("Error code 2:Please update your database for setting work station!");
                else MessageBox.Show("Error code 3:Please update your database for setting work station!");
                Application.Exit();
            }
		
            string strtmp = "";
            try
            {
                // custom3 must decrypt to text with at least two parts separated by "$"; its
                // second part is the number compared with CNN.wsPosday below.
                strtmp = a.Decrypt(dtSN.Rows[0]["custom3"].ToString());
            }
            catch (System.Exception ex)
            {
                ((myDBC1.Mysqlconn)).Close();

                ((myDBC1.Mysqlconn)).Dispose();
                myDBC1 = null;
                MessageBox.Show("Read Error! Please update your database !");
                Application.Exit();
            }
            string[] snindex = strtmp.Split('$');
			if (snindex.Length<2)
			{
				((myDBC1.Mysqlconn)).Close();
            
				((myDBC1.Mysqlconn)).Dispose();
				myDBC1 = null;
				MessageBox.Show("Read Error! Please update your database ");
				Application.Exit();
			}
			try
			{
				DateTime dt_temp = Convert.ToDateTime(dtSN.Rows[0]["changedate"].ToString());
				DateTime newdatetime =nowdatetime;
                // A changedate ahead of now is first moved back 2 hours and only then tested
                // again. Example: changedate 10:00 and server 9:00 gives 8:00, which passes;
                // server 7:30 is still behind 8:00 and is flagged.
                if (DateTime.Compare(dt_temp, newdatetime) > 0)
                {
                    dt_temp = dt_temp.AddHours(-2);
                }
				// sysTimeChg also stops the final 'Working' update at the end of this method.
				if (DateTime.Compare(dt_temp,newdatetime)>0)
				{
					CNN.sysTimeChg = true;
					MessageBox.Show("Error! System time has been changed!" ,Application.ProductName,MessageBoxButtons.OK ,MessageBoxIcon.Warning );
					Application.Exit();
				}
			}
			catch(Exception)
			{

			}
		
			string nowtmp = "";
			// beforetype must decrypt the same way; its second part must be "1" for the station to
			// stay open.
			try{nowtmp = a.Decrypt(dtSN.Rows[0]["beforetype"].ToString());} 
			catch(Exception)
			{
				((myDBC1.Mysqlconn)).Close();
            
				((myDBC1.Mysqlconn)).Dispose();
				myDBC1 = null;
				MessageBox.Show("Read Error! Please update your database !");
				Application.Exit();
			}
			string[] nowsnindex = nowtmp.Split('$');
			if (nowsnindex.Length<2)
			{
				((myDBC1.Mysqlconn)).Close();
            
				((myDBC1.Mysqlconn)).Dispose();
				myDBC1 = null;
				MessageBox.Show("Read Error! Please update your database ");
				Application.Exit();
			}
			if (nowsnindex[1] != "1" )
			{
				((myDBC1.Mysqlconn)).Close();
            
				((myDBC1.Mysqlconn)).Dispose();
				myDBC1 = null;
				Application.Exit();
				CNN.POSOrder =false;
			}
			else
			{
				// The stored number in custom3 must stay below CNN.wsPosday, or the application
				// exits.
				if (Convert.ToInt32(snindex[1]) >= CNN.wsPosday) 
				{
					((myDBC1.Mysqlconn)).Close();
            
					((myDBC1.Mysqlconn)).Dispose();
					myDBC1 = null;
					Application.Exit();
					CNN.POSOrder = false;
				}
				else
				{
					// sj is the number of whole days from (CNN.appendtime minus wsPosday days) to
					// now. Example: wsPosday 30 and appendtime on the 31st give a start on the
					// 1st; on the 11th sj is 10.
					System.TimeSpan ts = nowdatetime - Convert.ToDateTime(CNN.appendtime).AddDays(-CNN.wsPosday);
					int sj = ts.Days;
					// custom3 is rewritten only when sj is larger, so the stored number never goes
					// down.
					if (sj > Convert.ToInt32(snindex[1]))
					{
						s = "UPDATE jalnotolog.buffetconfig SET custom3 = '" + a.Encrypt(snindex[0]+"$"+sj.ToString())+"' WHERE custom2 = '"+ mysn1+"'";
                        myDBC1.UpdateDB(myDBC1.Mysqlconn, s);
					}

					// Once CNN.appendtime is in the past, beforetype is rewritten with a second
					// part of "0". On the next start that fails the "1" test above.
					if (DateTime.Compare(Convert.ToDateTime(CNN.appendtime), nowdatetime)<0) 
					{
						s = "UPDATE jalnotolog.buffetconfig  SET beforetype = '" + a.Encrypt(nowsnindex[0]+"$0")+"' WHERE custom2 = '"+ mysn1 +"'";
                        myDBC1.UpdateDB(myDBC1.Mysqlconn, s);
						((myDBC1.Mysqlconn)).Close();
            
						((myDBC1.Mysqlconn)).Dispose();
						myDBC1 = null;
						Application.Exit();
					}
				}
			}
			if (!CNN.boolConfig("DirectAccessMysqlNotNeedSqliteMenu"))
			{
				// A row flagged "Menu Synchronization" copies the listed menu and print tables
				// from the host, then clears custom1 for this host name so the copy runs once.
				if (dtSN.Rows[0]["custom1"].ToString().Trim() == "Menu Synchronization")
				{
					//更新操作开始

					CNN.getHostTable("MenuCatagory");
					CNN.getHostTable("printset");
					CNN.getHostTable("SubMenu");
					CNN.getHostTable("special");
					CNN.getHostTable("spcat");
					CNN.getHostTable("quickspecial");
					CNN.getHostTable("sections");
					CNN.getHostTable("tablesections");
					CNN.getHostTable("description");
					CNN.getHostTable("comboinfo");
					
					CNN.getHostTableConfig("printerprev");

					s = "UPDATE jalnotolog.buffetconfig SET custom1 =  ''  WHERE configkey = '" + System.Net.Dns.GetHostName() + "'";
                    myDBC1.UpdateDB(myDBC1.Mysqlconn, s);
				}
			}

			if (!CNN.sysTimeChg)
			{
				string isHostValue="0";
				if (CNN.isHost) isHostValue="1";
				// Server time without zero padding, for example "2024-3-7 9:05:00" is written as
				// "2024-3-7 9:5:0".
				string sNow= nowdatetime.Year + "-" + nowdatetime.Month + "-" + nowdatetime.Day + " " + nowdatetime.Hour + ":" + nowdatetime.Minute + ":" + nowdatetime.Second;
				// description 'Working' is what oktodele and SetDelOrderTag test; configgroup
				// records whether this station is the host.
				s = "UPDATE jalnotolog.buffetconfig SET changedate = '"+sNow+"' , description = 'Working',configgroup='"+isHostValue+"'  WHERE custom2 = '"+ mysn1+"'";
                myDBC1.UpdateDB(myDBC1.Mysqlconn, s);
			}
			((myDBC1.Mysqlconn)).Close();
            
			((myDBC1.Mysqlconn)).Dispose();
			myDBC1 = null;
		}
		 
		/// <summary>
		/// The first interface's hardware address, or an empty string when there are none.
		/// PhysicalAddress.ToString already gives bare hex digits, so the result depends on which
		/// interface the system lists first.
		/// </summary>
		public static string getmac()
		{
			string rtnmac="";
			List<string> list=GetMacByNetworkInterface();
			if (list.Count>0)
			{
				rtnmac=list[0].Replace(":","");
			}
			return rtnmac;
		}
		
		/// <summary>
		/// One entry per interface in system order; an interface without a hardware address, such
		/// as loopback, adds an empty string.
		/// </summary>
		public static List<string> GetMacByNetworkInterface()
		{
			List<string> list =new List<string>();
			NetworkInterface[] interfaces =NetworkInterface.GetAllNetworkInterfaces();
			foreach (NetworkInterface ni in interfaces)
			{
				list.Add(ni.GetPhysicalAddress().ToString());
			}
			return list;
		}
		
		/// <summary>
		/// Allows a server-only operation. It returns true right away when this is the host and
		/// exactly one row is 'Working'. Otherwise it lists the configkey of every 'Working' row
		/// not named after this machine, shows them, and returns false when that list is not empty.
		/// </summary>
		public static bool oktodele()
		{
			bool ok=false;
			MyDBC myDBC1 =new MyDBC();
			string mysn1=CNN.maccpuhdd;
			DataTable dtWSN = new DataTable();
			string s="SELECT * FROM jalnotolog.buffetconfig where description = 'Working' ";
			myDBC1.TableFill(myDBC1.Mysqlconn, s, ref dtWSN);
			if ((dtWSN.Rows.Count != 1) || !CNN.isHost)
			{
				string st = "";
				for (int i=0;i<dtWSN.Rows.Count;i++)
				{
					string ss = dtWSN.Rows[i]["configkey"].ToString().Trim();
					// This machine's own row is left out by host name, so it never blocks itself.
					if (ss != GlobalFunctions.GetClientName())
					{
						st = st + "[" + ss + "]";
					}
				}
				if (st.Trim().Length > 0)
				{
					System.Windows.Forms.MessageBox.Show("You must close other computers POS " + st + " before you can do this Operate in this server.");
					ok=false;
				}
				else 
				{
					ok=true;
				}
			}
			else
			{
				ok= true;
			}
			((myDBC1.Mysqlconn)).Close();
			((myDBC1.Mysqlconn)).Dispose();
			myDBC1 = null;
			return ok;
		}
	
		/// <summary>
		/// Replaces this station's description with 'EndTime:' and the server time, so the row no
		/// longer counts as 'Working' for oktodele or SetDelOrderTag.
		/// </summary>
		public static void systemCleanup()
		{
			MyDBC myDBC1 =new MyDBC();
			DateTime nowdatetime =MainLib.GetServerDateTime();
			string sNow= nowdatetime.Year + "-" + nowdatetime.Month + "-" + nowdatetime.Day + " " + nowdatetime.Hour + ":" + nowdatetime.Minute + ":" + nowdatetime.Second;
			string s="UPDATE jalnotolog.buffetconfig SET  description = 'EndTime:"+sNow+"'  WHERE configkey = '"+GetClientName()+"'";
            myDBC1.UpdateDB(myDBC1.Mysqlconn, s);
			((myDBC1.Mysqlconn)).Close();
            
			((myDBC1.Mysqlconn)).Dispose();
			myDBC1 = null;
		}
	 
		/// <summary>
		/// Returns the first paymenttype between 1 and 4 among the rows for this order. Otherwise
		/// it returns the last row's value, or 0 with no rows. Example: rows with types 0 and 7
		/// give 7; rows with 7 and 2 give 2.
		/// </summary>
		public static int getOrderPaymentType(DataTable iTable,int id)
		{
			int rtn=0;
            DataRow[] DataRowsi = iTable.Select("OrderID=" + id);
			DataRow drTemp;
			foreach(DataRow dr in DataRowsi)
			{
				drTemp=dr;
				rtn=Convert.ToInt32(drTemp["paymenttype"]);
				if ((rtn>0)&&(rtn<5))
				{
					return rtn ;
				}		
			}
			return rtn ;
		}
        /// <summary>
        /// Same search over CNN.invoiceTable, reloaded first, but it accepts types 1 to 5.
        /// </summary>
        public static int getOrderPaymentType(int id)
        {
            MainLib.loadInvoiceTable();
            DataRow drTemp;
            int rtn = 0;
            DataRow[] DataRowsi = CNN.invoiceTable.Select("OrderID=" + id);
            foreach (DataRow dr in DataRowsi)
            {
                drTemp = dr;
                rtn = Convert.ToInt32(drTemp["paymenttype"]);
                if ((rtn > 0) && (rtn < 6))
                {
                    return rtn;
                }
            }
            return rtn;
        }
		/// <summary>
		/// Draws values in 0 to ends-1 until one is not in numList, adds it to numList and returns
		/// it. It returns -1 once numList holds ends entries. Example: ends 3 and numList {0, 2}
		/// loops until it draws 1.
		/// </summary>
		public static int getDistinctRand(int start, int ends, ArrayList numList)
		{
			Random rand = new Random();
			bool repeat = false;
            int result = rand.Next(0, ends);
			while (!repeat && numList.Count < ends) 
			{
                result = rand.Next(0, ends);
				if (!isListContains(result, numList))
                {
                    numList.Add(result);
                    repeat = true;
                    return result;
                }
			}
            return -1;
		}
		
		/// <summary>
		/// Compares through Convert.ToInt32, so a list entry stored as "5" or as a long 5 also
		/// matches 5.
		/// </summary>
		public static bool isListContains(int n, ArrayList l)
		{
			int i = 0;
			for (i = 0; i <= l.Count - 1 ; i++)
			{
				if (n == Convert.ToInt32(l[i]))
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Assigns a new table from CommonBase.GlobalLib on the caller's connection and keys it on
		/// OrderID; the connection is left open for the caller.
		/// </summary>
		public static void GetOrdersFromDB(IDbConnection conn, string myString)
		{
			CNN.ordertable = CommonBase.GlobalLib.TableFill(conn, myString, null);
			CNN.ordertable.PrimaryKey = new DataColumn[] { CNN.ordertable.Columns["OrderID"] };
		}

		/// <summary>
		/// Wraps format into a composite format item using the current culture, for example "0.00"
		/// turns 3.14159 into "3.14".
		/// </summary>
		public static string StringFormat(double value, string format)
		{
			return string.Format("{0:" + format + "}", value);
		}

		public static bool IsNumeric(object value)
		{
			// Uses Visual Basic's IsNumeric rules, which also accept numeric strings.
			return Microsoft.VisualBasic.Information.IsNumeric(value);
		}

		public static bool IsNothing(object value)
		{
			return value == null;
		}

		public static bool IsDBNull(object value)
		{
			return Convert.IsDBNull(value);
		}

		/// <summary>
		/// A new value each call; put into a query's text, it keeps the server from answering the
		/// query out of its cache.
		/// </summary>
		public static string GuidAvoidCache()
		{
			// Format "N" gives 32 hex digits without hyphens.
			return Guid.NewGuid().ToString("N");
		}

		/// <summary>
		/// Click events go to TestLog.txt, not to the database.
		/// </summary>
		public static void WriteClickLog(string logMessage)
		{
			TestLog(logMessage);
		}

		public static void WriteFormOwner(Form frm)
		{
			// Logs the form's name and its owner's name, or "none" when it has no owner.
			WriteLog(" Form " + frm.Name + " owner: " + (frm.Owner == null ? "none" : frm.Owner.Name));
		}

		/// <summary>
		/// 50 to 500 ms, so stations that collide on the same id retry at different times.
		/// </summary>
		public static int RandomWaitTime()
		{
			// Seeding from a new Guid keeps Random objects created in the same instant from giving
			// the same value; the upper bound is exclusive, so results run from 50 to 499.
			return new Random(Guid.NewGuid().GetHashCode()).Next(50, 500);
		}

		public static string ShowUrlMess(string page)
		{
			return CNN.website.Replace("http://", "");
		}

		/// <summary>
		/// The role of an employee, an index into CNN.stafftypes (0 manager, 1 waiter, 2 delivery, ...).
		/// </summary>
		public static int GetWaiterRole(int WaiterID)
		{
			// ifnull(max(role), 0) turns an unknown staff id into role 0 instead of a null value.
			return Convert.ToInt32(CNN.ExecParam("select ifnull(max(role),0) from employee where staffid=@p0", WaiterID));
		}

		public static void SetClientStatus2()
		{
			SetClientStatus();
		}

		/// <summary>
		/// Releases the lock of an order when lockOwner is the form that took it in
		/// GetOrderInfoAndLock; true releases it whoever holds it.
		/// </summary>
		public static void UnLockOrder(int OrderID, object lockOwner)
		{
			int i = gblLockOrderID.IndexOf(OrderID);
			// true.Equals matches only a boxed bool true. Otherwise the order must be in this
			// process's list with the same owner hash code. A form that does not hold the lock, or
			// an order not in the list, leaves the database unchanged.
			if (true.Equals(lockOwner) || (i >= 0 && (int)gblLockOrderOwner[i] == lockOwner.GetHashCode()))
				UnLockOrder(OrderID);
		}

		public static byte[] ConvertImageToByteArray(Image img, string mimeType)
		{
			// The first encoder whose MIME type equals mimeType exactly, such as "image/png", is
			// used; with no match the result is null.
			foreach (System.Drawing.Imaging.ImageCodecInfo codec in System.Drawing.Imaging.ImageCodecInfo.GetImageEncoders())
			{
				if (codec.MimeType != mimeType) continue;
				using (MemoryStream ms = new MemoryStream())
				{
					img.Save(ms, codec, null);
					return ms.ToArray();
				}
			}
			return null;
		}

		/// <summary>
		/// Reads setting.xml (next to the program) into ds; when it cannot be read, the copy kept
		/// by the last SafeSettingXmlWrite is read instead.
		/// </summary>
		public static void SafeSettingXmlRead(DataSet ds)
		{
			string path = GetPath("setting.xml");
			try
			{
				ds.ReadXml(path);
			}
			catch
			{
				// With no backup the original read error is rethrown; otherwise the DataSet is
				// cleared so rows from the failed read are dropped before the backup is loaded.
				if (!File.Exists(path + ".bak")) throw;
				ds.Clear();
				ds.ReadXml(path + ".bak");
			}
		}

		/// <summary>
		/// Writes ds to setting.xml through a temporary file, keeping the previous file as
		/// setting.xml.bak, so a failed write never leaves a broken setting.xml.
		/// </summary>
		public static void SafeSettingXmlWrite(DataSet ds, bool writeSchema)
		{
			string path = GetPath("setting.xml");
			// The new content is written in full to the .tmp file first; if that throws,
			// setting.xml and its backup are untouched.
			ds.WriteXml(path + ".tmp", writeSchema ? XmlWriteMode.WriteSchema : XmlWriteMode.IgnoreSchema);
			// The backup is refreshed only when setting.xml already exists, so the very first
			// write leaves no .bak.
			if (File.Exists(path)) File.Copy(path, path + ".bak", true);
			File.Copy(path + ".tmp", path, true);
			File.Delete(path + ".tmp");
		}

		/// <summary>
		/// A usable menu has dishes; otherwise the user is told and no order is taken.
		/// </summary>
		public static bool menuok()
		{
			if (CNN.menudatatable.Rows.Count > 0) return true;
			MessageBox.Show("The menu is empty. Please set up the menu first.");
			return false;
		}

		/// <summary>
		/// The three menu tables, by name, that menuread copies and menurestore puts back.
		/// </summary>
		static readonly string[] menuTables = { "menucatagory", "submenu", "special" };

		/// <summary>
		/// Keeps a copy of the categories, dishes and specials (tables *_bak) that menurestore puts back.
		/// </summary>
		public static void menuread(IDbConnection conn)
		{
			foreach (string t in menuTables)
			{
				CommonBase.GlobalLib.UpdateDB(conn, "drop table if exists " + t + "_bak", null);
				// CREATE TABLE … SELECT copies columns and rows only; each call replaces the
				// previous copy.
				CommonBase.GlobalLib.UpdateDB(conn, "create table " + t + "_bak select * from " + t, null);
			}
		}

		/// <summary>
		/// Empties each menu table and refills it from its *_bak copy. menuread must have run first
		/// so the copies exist. The insert matches columns by position, so the live table must keep
		/// the column order of its copy.
		/// </summary>
		public static void menurestore(IDbConnection conn)
		{
			foreach (string t in menuTables)
			{
				CommonBase.GlobalLib.UpdateDB(conn, "delete from " + t, null);
				CommonBase.GlobalLib.UpdateDB(conn, "insert into " + t + " select * from " + t + "_bak", null);
			}
		}
	}
}

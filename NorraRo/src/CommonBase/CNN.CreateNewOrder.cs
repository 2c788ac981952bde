/*
 * Creates a new order row with a fresh OrderID and a per-day ticket number (TodaysID), alongside
 * helpers for menu-category lookup, control layout, fixed-width receipt text, receipt drawing and
 * loading restaurant details from resources. CreateNewOrder takes one past the highest OrderID
 * across the order tables, reserves it through getMyId's getnewid table, then inserts the row. On
 * failure it deletes what it inserted and calls itself again while the shared
 * CreateNewOrder_resItSelfCount stays below 10. The drawing helpers advance a ref ypos cursor so
 * successive calls stack down the page, and getresinfo fills static CNN fields that callers read
 * later.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Data;
using System.Reflection;
using System.Resources;
namespace CommonBase
{
	public partial class CNN 
	{
		/// <summary>
		/// Returns the TodaysID placed on the new row, and writes the OrderID actually used back
		/// through the ref parameter.
		/// </summary>
		public static int CreateNewOrder(ref System.Data.IDbConnection conn, ref int OrderID, int OrderType, string tablesid, int server, int cid, System.Windows.Forms.Form frm,string parameters)
		{
			// Each query yields one past a table's highest OrderID and OrderID keeps the largest,
			// so the new id is above those in every table checked; e.g. orders max 40 and invoice
			// max 52 give 53.
			string sql = "select max(OrderID)+1 from orders";

            GlobalLib.readfill(conn, ref OrderID, sql);
            int id = 0;
            sql = "select max(OrderID)+1 from orderdetails";
			GlobalLib.readfill(conn, ref id, sql);
			if(id>OrderID)
			{
				OrderID = id;
			}

            sql = "select max(OrderID)+1 from invoice";
            GlobalLib.readfill(conn, ref id, sql);
            if (id > OrderID)
            {
                OrderID = id;
            }

            sql = "select max(OrderID)+1 from suborders";
            GlobalLib.readfill(conn, ref id, sql);
            if (id > OrderID)
            {
                OrderID = id;
            }
			// History tables only count when orders are also moved to them.
			if(AutoPostHistory)
			{
				sql = "select max(OrderID)+1 from ordershistory";
				GlobalLib.readfill(conn, ref id, sql);
				if(id>OrderID)
				{
					OrderID = id;
				}

				sql = "select max(OrderID)+1 from orderdetailshistory";
				GlobalLib.readfill(conn, ref id, sql);
				if(id>OrderID)
				{
					OrderID = id;
				}

				sql = "select max(OrderID)+1 from invoicehistory";
				GlobalLib.readfill(conn, ref id, sql);
				if(id>OrderID)
				{
					OrderID = id;
				}
			}
			// When every query produced 0, numbering starts at 1.
			if(OrderID==0)
			{
				OrderID=1;
			}

			// getMyId may hand back a higher number if another host already reserved this one.
			OrderID = getMyId(conn, OrderID, "OrderID");


			int TodaysID=0; 
			int i=0;
			if(everydaynew)
			{
				// i is 6, so the business day runs from 06:00 to 06:00 the next day; at 03:00 the
				// window is the previous day's 06:00 to today's 06:00.
				i = Convert.ToDateTime("6 am").Hour;
				if(DateTime.Now.Hour >=i)
				{
					sql = "SELECT MAX(TodaysID)+1 FROM orders WHERE (TimStamp>="+ GetDateStr(DateTime.Today.AddHours(i))  +") AND (TimStamp<"+ GetDateStr(DateTime.Today.AddDays(1).AddHours(i))  +")";
				}
				else
				{
					sql = "SELECT MAX(TodaysID)+1 FROM orders WHERE (TimStamp>="+ GetDateStr(DateTime.Today.AddDays(-1).AddHours(i))  +") AND (TimStamp<"+ GetDateStr(DateTime.Today.AddHours(i))  +")";
				}
				
				// With per-type numbering each order type counts its own tickets.
				if (GlobalConstants.blnSeparateNoForEachType )
				{
					sql = sql + " and ordertype=" + Convert.ToString(OrderType);
				}
				GlobalLib.readfill(conn,  ref TodaysID, sql);
				// No orders yet in the window, so the day starts at intStartNoEveryday, or at 1
				// when that is not positive.
				if(TodaysID==0)
				{
					if (intStartNoEveryday > 0)
						TodaysID = Convert.ToInt32(intStartNoEveryday);
					else
						TodaysID = 1;

				}
				setTodaysID(ref TodaysID);
			}
			else
			{
				// Without daily numbering the ticket number is simply the OrderID.
				TodaysID = OrderID;
			}

			// Reuses a gap in today's ticket numbers. When everydaynew is false, i is still 0, so
			// the window is midnight to midnight.
			if(FindBreakTodaysID)
			{
				string strWhere="";
				if(DateTime.Now.Hour >=i)
				{
					strWhere ="  WHERE (TimStamp>="+ GetDateStr(DateTime.Today.AddHours(i))  +") AND (TimStamp<"+ GetDateStr(DateTime.Today.AddDays(1).AddHours(i))  +")";
				}
				else
				{
					strWhere = "  WHERE (TimStamp>="+ GetDateStr(DateTime.Today.AddDays(-1).AddHours(i))  +") AND (TimStamp<"+ GetDateStr(DateTime.Today.AddHours(i))  +")";
				}
				if (GlobalConstants.blnSeparateNoForEachType )
				{
					strWhere = strWhere + " and ordertype=" + Convert.ToString(OrderType);
				}
				// Selects every todaysID in the window whose predecessor is absent, i.e. the start
				// of each consecutive run. For tickets 1,2,3,6,7 the starts are 1 and 6, and row 1
				// gives 6-1 = 5.
				sql ="SELECT todaysID  FROM ( select todaysID from orders "+ strWhere + " order by todaysID asc) t where not exists (select 1 from (select todaysID from orders "+ strWhere + ") b where b.todaysID+0=t.todaysID-1)";

				DataTable dt = GlobalLib.TableFill(conn, sql, null);
				if(dt.Rows.Count >1)				
				{
					TodaysID = Convert.ToInt32(dt.Rows[1]["todaysID"])-1;
				}
				int intStartNo = intStartNoEveryday > 0 ? Convert.ToInt32(intStartNoEveryday) : 1;

				// If the starting number itself is unused, it wins over any gap; e.g. start 1 with
				// tickets 2,3 gives 1.
				sql =" select todaysID from orders "+ strWhere + " and todaysID =" + intStartNo;
				DataTable dt1 = GlobalLib.TableFill(conn, sql, null);
				if(dt1.Rows.Count ==0)				
				{
					TodaysID = intStartNo;
				}
				
			}
			 
			// Before 06:00 the order is dated to the previous day, matching the ticket window.
			DateTime init_date;
			if (DateTime.Now.Hour < Convert.ToDateTime("6:00 am").Hour)
				init_date = DateTime.Now.Date.AddDays(-1).Date;
			else
				init_date = DateTime.Now.Date;
			sql = "insert into orders (OrderID,WaiterID,OrderType,customerid,TodaysID,tables,custname,orderdate) values (" 
			  + OrderID+ "," + server + "," + OrderType + "," + cid + "," + TodaysID + ",'" + SqlText(tablesid) + "','" + SqlText(GlobalConstants.strCustomerName) + "'," +  GetDateStr(init_date)  + ")";

			// FristTime takes the server clock rather than the local one.
			if(UseFristOrderTime)
			{
				
			   DateTime dt = GlobalLib.GetServerDateTime(conn);

				sql = "insert into orders (OrderID,WaiterID,OrderType,customerid,TodaysID,tables,custname,orderdate,FristTime) values (" 
				  + OrderID+ "," + server + "," + OrderType + "," + cid + "," + TodaysID + ",'" + SqlText(tablesid) + "','" + SqlText(GlobalConstants.strCustomerName) + "'," +   GetDateStr(init_date) + "," + GetDateStr(dt) + ")";
			}
			// Filled by GetOrderInfoAndLock; this method does not read them afterwards.
			bool newer=false;
			bool pip_locked=false;
			bool inserted=false;
			try
			{
				GlobalLib.UpdateDBNew(conn, sql);
				// Lets the catch remove the row only when the insert itself succeeded.
				inserted=true;
				if(!isHost)
					System.Threading.Thread.Sleep(150);
				// parameters is raw SET-clause text such as "a=1, b=2"; an empty string skips the
				// update.
				if(parameters!="")
				{
                    sql = "update orders set " + parameters +" where OrderID=" + OrderID;
					GlobalLib.UpdateDBNew(conn, sql);
				}
				GlobalFunctions.GetOrderInfoAndLock(OrderID, frm, ref newer, ref pip_locked);

			}
			catch(Exception Exc)
			{			
				// The recursive call recomputes OrderID from scratch. The counter is decremented
				// on the way out, so it measures nesting depth rather than total failures.
				if(inserted)
					deleteorder(ref conn, OrderID);
				CreateNewOrder_resItSelfCount++;
				if(CreateNewOrder_resItSelfCount <10)
				{
					TodaysID = CreateNewOrder(ref conn,  ref OrderID,  OrderType,  tablesid,  server,  cid,frm,parameters);
					if(!isHost)
						System.Threading.Thread.Sleep(150);
					GlobalFunctions.GetOrderInfoAndLock(OrderID, frm, ref newer, ref pip_locked);
				}
				else
				{
					MessageBox.Show("There is many erors when Creating a New Order");
				}
				CreateNewOrder_resItSelfCount--;
			}

			// On the day's first ticket, old reservations are pruned: OrderID entries below this
			// order and InvoiceID entries up to the highest invoice of earlier orders.
			if(TodaysID ==1)
			{
                sql = "delete  from getnewid where idtype ='OrderID' and id <" + OrderID;
				GlobalLib.UpdateDB(conn, sql, null);

                sql = "select max(invoiceid) from invoice where orderid <" + OrderID;
				int invoiceid=0;
				GlobalLib.readfill(conn, ref invoiceid, sql);
                sql = "delete  from getnewid where idtype ='InvoiceID' and id <=" + invoiceid;
				GlobalLib.UpdateDB(conn, sql, null);
			}
			return TodaysID;
		}

		/// <summary>
		/// Doubles backslashes and single quotes for embedding in a quoted literal, e.g. it's
		/// becomes it''s. Null is returned unchanged and concatenates as empty text.
		/// </summary>
		private static string SqlText(string value)
		{
			if(value==null)
				return value;
			return value.Replace("\\", "\\\\").Replace("'", "''");
		}
		
		/// <summary>
		/// Repeats until a row is read back. It inserts (ID, type, host), ignoring duplicates and
		/// errors, waits 500 ms, then reads the row back filtered by this host. If another host
		/// holds the ID the read gives 0 and the next ID is tried, e.g. 53 taken leads to 54.
		/// </summary>
		public static int getMyId(IDbConnection conn, int ID, string IdType)
		{
			int intResult=0;
			while(intResult==0)
			{
                string hostname = GlobalFunctions.GetClientName();
                string sql = "";
                try
                {
                    sql = "insert ignore into getnewid (id,idtype,host) values(" + ID.ToString() + ",'" + IdType + "','" + hostname + "')";
                    GlobalLib.UpdateDB(conn, sql, null);
                }
                catch
                {
                }
                System.Threading.Thread.Sleep(500);
                sql = "select id from getnewid where id=" + ID + " and idtype='" + IdType + "' and host ='" + hostname + "'";
                GlobalLib.readfill(conn, ref intResult, sql);
				if(intResult==0)
				{
					ID = ID+1;
				}
			}
			return intResult;
		}
	    
		/// <summary>
		/// Removes the order from four tables; specialdetails keys it by oid.
		/// </summary>
		public static void deleteorder(ref System.Data.IDbConnection conn, int OrderID)
		{		
            string sql = "delete from orders where OrderID=" + OrderID;
			GlobalLib.UpdateDB(conn, sql,null);
            sql = "delete from orderNtable where OrderID=" + OrderID;
	
			GlobalLib.UpdateDB(conn, sql, null);
            sql = "delete from orderdetails where OrderID=" + OrderID;
	
			GlobalLib.UpdateDB(conn, sql, null);
            sql = "delete from specialdetails where oid=" + OrderID;
	
			GlobalLib.UpdateDB(conn, sql, null);
		}
		/// <summary>
		/// Walks the submenu parent chain from the dish until a row carries a nonzero
		/// MenuCatagoryID; e.g. dish 12 (category 0, parent 5) whose parent 5 has category 3
		/// returns category 3's row. It falls back to the category '0' row when an id matches zero
		/// or several rows, when the chain reaches "0", or when a row is its own parent.
		/// </summary>
		public static System.Data.DataRow GetDishMenuCategory(string DishID,System.Data.DataTable submenu ,System.Data.DataTable menucategory)
		{
			string strCategory = DishID.Trim(); 
			string parentid = string.Empty; 
			while(strCategory!="0")
			{


				System.Data.DataRow[] drs = submenu.Select("submenuid = '" + strCategory + "'");
				if(drs == null || drs.Length != 1)
				{
					return menucategory.Select("MenuCatagoryID = '0'")[0] ;
				}				
				if(Convert.ToString(drs[0]["MenuCatagoryID"]) != "0")
				{
					return menucategory.Select("MenuCatagoryID = '" + Convert.ToString(drs[0]["MenuCatagoryID"]) +"'")[0] ;
				}
				parentid = strCategory; 

				strCategory = Convert.ToString(drs[0]["parentid"]);
				strCategory = strCategory.Trim();


				if(parentid == strCategory)
				{
					break;
				}
			}
			return menucategory.Select("MenuCatagoryID = '0'")[0] ;
		}

		public static bool GetDishAlsoPrintAlone(string DishID,ref System.Data.DataTable submenu,ref System.Data.DataTable menucategory)
		{
			try
			{
				// Any failure, such as a missing column or no category '0' row, yields false.
				return (CNN.GetBoolean(CNN.GetDishMenuCategory(DishID,submenu,menucategory)["AlsoPrintAlone"]));
			}
			catch(Exception Exc)
			{	
				return false;
			}	 
		}
		public static bool GetOrderAlsoPrint(string DishID,ref System.Data.DataTable submenu,ref System.Data.DataTable menucategory)
		{
			try
			{
				// Reads the same AlsoPrintAlone column as GetDishAlsoPrintAlone.
				return (CNN.GetBoolean(CNN.GetDishMenuCategory(DishID,submenu,menucategory)["AlsoPrintAlone"]));
			}
			catch(Exception Exc)
			{	
				return false;
			}	 
		}

		public static bool GeKeyAlsoPrintAlone()
		{
			return AlsoPrintAlone;
		}

		
		public static void SetMyButton(System.Windows.Forms.Button mybutton,string Name,string Text,int x,int y,Size size , int TabIndex,FlatStyle style)
		{
			mybutton.Size = size;
			mybutton.Name = Name;
			mybutton.Text = Text;
			mybutton.TabIndex = TabIndex;
			mybutton.Location = new Point(x,y);

		    // The CUST edition uses its own default font.
		    if (sAppEdition == "CUST")
		    {
		        mybutton.Font = NorraRo.Temp.CUSTdefaultfont;
		    }
		    else
		    {
		        mybutton.Font = defaultfont;
		    }

			mybutton.FlatStyle = style;
		}

		public static void SetMyButton(System.Windows.Forms.Button mybutton,string Name,string Text,int x,int y,Size size , int TabIndex,FlatStyle style,Color fcl)
		{
			// Same as the overload above, plus a text colour.
			mybutton.ForeColor = fcl;
			mybutton.Size = size;
			mybutton.Name = Name;
			mybutton.Text = Text;
			mybutton.TabIndex = TabIndex;
			mybutton.Location = new Point(x,y);
		    if (sAppEdition == "CUST")
		    {
		        mybutton.Font = NorraRo.Temp.CUSTdefaultfont;
		    }
		    else
		    {
		        mybutton.Font = defaultfont;
		    }

			mybutton.FlatStyle = style;			
		}
		public static void SetMyButton(System.Windows.Forms.Button mybutton,string Name,string Text,int x,int y,Size size , int TabIndex,FlatStyle style, Font font)
		{
			mybutton.Size = size;
			mybutton.Name = Name;
			mybutton.Text = Text;
			mybutton.TabIndex = TabIndex;
			mybutton.Location = new Point(x,y);

			// The given font is used as is, with no edition check.
			mybutton.Font = font;
			mybutton.FlatStyle = style;
		}

		public static void SetMyButton(System.Windows.Forms.Button mybutton,string Name,string Text,int x,int y,Size size , int TabIndex,FlatStyle style, Font font,bool enable)
		{
			mybutton.Size = size;
			mybutton.Name = Name;
			mybutton.Text = Text;
			mybutton.TabIndex = TabIndex;
			mybutton.Location = new Point(x,y);

			mybutton.Font = font;
			mybutton.FlatStyle = style;
			mybutton.Enabled = enable;
		}



		public static void SetMyButton(NorraRo.myTableShape  mybutton,string Name,string Text,int x,int y,Size size , int TabIndex,FlatStyle style)
		{
			mybutton.Size = size;
			mybutton.Name = Name;
			// Table shapes show their caption through LText rather than Text.
			mybutton.LText = Text;
			mybutton.TabIndex = TabIndex;
			mybutton.Location = new Point(x,y);


		    if (sAppEdition == "CUST")
		    {
		        mybutton.Font = NorraRo.Temp.CUSTdefaultfont;
		    }
		    else
		    {
		        mybutton.Font = defaultfont;
		    }
		}
		
		public static void SetMyButton(NorraRo.myTableShape  mybutton,NorraRo.TableProperty mytable, int TabIndex)
		{
			mybutton.Size = mytable.size;
			mybutton.Name = mytable.tableid;
			mybutton.LText = mytable.showname;
			mybutton.TabIndex = TabIndex;
			mybutton.Location = new Point(mytable.x,mytable.y);
		
			
		    mybutton.FillShapeType = mytable.Figuretype;
			// A null font leaves the shape's current font in place.
			if(mytable.font!=null)
			{
				mybutton.Font  = mytable.font; 
			}
		    mybutton.FontSize = mytable.FontSize;
		}
		public static void SetMyRadioButton(System.Windows.Forms.RadioButton mybutton,string Name,string Text,int x,int y,int width,int height, int i,FlatStyle style)
		{
			mybutton.Size  = new Size(width, height);
			mybutton.Name = Name;
			mybutton.Text = Text;
			mybutton.TabIndex = i;
			mybutton.Location = new Point(x,y);
			// Makes the radio button look like a toggle button.
			mybutton.Appearance = Appearance.Button;
			mybutton.Font = defaultfont;
			mybutton.FlatStyle = style;
		}

		/// <summary>
		/// Returns exactly ml characters, truncating or right-padding with spaces; e.g. ("Tea", 5)
		/// gives "Tea  ". Null gives an empty string.
		/// </summary>
		public static string rdstr(string str, int ml)
		{
			if(str==null)
			{
				return String.Empty ;
			}
			if(str.Length >=ml)
			{
				return str.Substring(0,ml);
			}
			else
			{
				string tmpstr=str;
				System.Text.StringBuilder bld = new System.Text.StringBuilder();
				bld.Append(str);
				for(int i=str.Length; i<=ml-1; i++)
				{ 
					bld.Append(" ");
				}
				tmpstr = bld.ToString();
					
				return tmpstr;
			}
		}

		public static string rdm(double amount)
		{
			// Adds 0.001 before rounding to two places, then left-pads to 7 columns; 3.5 becomes "
			// 3.50". Longer strings are not cut.
			string tmp = GlobalFunctions.StringFormat(Math.Round(amount +0.001,2),"0.00");
			int len = tmp.Length;
			if(len <7)
				tmp = rdstr(" ",7-len)+tmp;
			return tmp;
		}
		public static string rdint(double amount)
		{
			// Same right-aligned 7-column layout with no decimals.
			string tmp = GlobalFunctions.StringFormat(amount,"0");
			int len = tmp.Length;
			if(len <7)
				tmp = rdstr(" ",7-len)+tmp;
			return tmp;
		}
	
		public static void writeLine2e(Graphics e, string Line, Font fnt, int numOfLine, float xpos, ref float ypos, bool IFColor = false)
		{
			// Red is used only when both the caller asks for it and NeedPrintColor is set; ypos
			// moves down numOfLine font heights either way.
			if (IFColor && NeedPrintColor)
			{
				e.DrawString(Line, fnt, Brushes.Red, xpos, ypos);
				ypos=ypos+(fnt.GetHeight(e)*numOfLine);
			}
			else
			{
				e.DrawString(Line, fnt, Brushes.Black, xpos, ypos);
				ypos=ypos+(fnt.GetHeight(e)*numOfLine);
			}
		}
		
		/// <param name="ypos">Out and In parameter</param>
		public static void drawBarCode(Graphics e, Image img, Font fnt,int numline, float xpos, ref float ypos)
		{
			// The cursor advances by numline font heights, not by the image's height.
			e.DrawImage(img, xpos, ypos);
			ypos=ypos+(fnt.GetHeight(e)*numline);
		}

		
		public static void spe2e(Graphics e, ref float  ypos, int length,bool ifcolor)
		{
			if (ifcolor && NeedPrintColor)
			{
				// The rule sits 5 units below ypos, runs from x 0 to length, and the cursor then
				// moves 10 units.
				e.DrawLine(Pens.Red, 0, ypos+5, length, ypos+5);
			}
			else
			{
				e.DrawLine(Pens.Black, 0, ypos+5, length, ypos+5);
			}
			ypos=ypos+10;
		}

		public static void getresinfo()
		{
			
			// ResName through Faxinfo are read without a guard, so a missing entry throws.
			// ResName2 and Email below fall back to empty.
			Assembly myAssemblyDataSets = System.Reflection.Assembly.Load("RaldevelRes");
			ResourceManager RM = new ResourceManager("RaldevelRes.resinfo", myAssemblyDataSets);
			
			
			
			CNN.resname = RM.GetObject("ResName").ToString().Trim();
			CNN.streetname = RM.GetObject("StreetName").ToString().Trim();
			CNN.cityname = RM.GetObject("CityName").ToString().Trim();
			CNN.statename = RM.GetObject("StateName").ToString().Trim();
			CNN.zipcode = RM.GetObject("Zipcode").ToString().Trim();
			CNN.telinfo = RM.GetObject("Telinfo").ToString().Trim();
			CNN.faxinfo = RM.GetObject("Faxinfo").ToString().Trim();

			CNN.address = String.Empty;
			if(streetname.Trim()!=String.Empty)
			{
				CNN.address = streetname.Trim();
				// A street line longer than 24 characters is broken after the period of ".#" or ".
				// #".
				int ipos = address.IndexOf(".#");
				if(ipos==-1)
					ipos = address.IndexOf(". #");
				if(address.Length >24 &&ipos!=-1) 
					address = address.Substring(0, ipos+1) + GlobalConstants.sLF +address.Substring(ipos+1);
			}
			if(address!=String.Empty)
			{
				if(cityname.Trim()!=String.Empty || statename.Trim()!=String.Empty || zipcode.Trim()!=String.Empty)
				{
					CNN.address = CNN.address + GlobalConstants.sLF;
					if(cityname.Trim()!=String.Empty)
					{
						CNN.address = CNN.address + cityname.Trim() + ", ";
					}
					if(statename.Trim()!=String.Empty)
					{
						CNN.address = CNN.address + statename.Trim() + " ";
					}
					if(zipcode.Trim()!=String.Empty)
					{
						CNN.address = CNN.address + zipcode.Trim() + ",";
					}
					// Drops the last character, removing the trailing comma after the zip; e.g.
					// "Town, ST 12345," becomes "Town, ST 12345".
					CNN.address = CNN.address.Substring(0, CNN.address.Length - 1);
				}
			}
			try 
			{
				CNN.resname2 = RM.GetObject("ResName2").ToString();
			}
			catch(Exception e)
			{
				CNN.resname2 = "";

			}
			try
			{
				CNN.email = RM.GetObject("Email").ToString().Trim();
			}
			catch(Exception e)
			{
				CNN.email = "";
			}
	
			// Origin is built only when not already set, as street, city and zip.
			if(CNN.Origin.Trim()==string.Empty)
			{
				if(streetname.Trim()!=String.Empty || cityname.Trim()!=String.Empty || zipcode.Trim()!=String.Empty)
				{
					if(streetname.Trim()!=String.Empty)
					{
						CNN.Origin = CNN.Origin + streetname.Trim()+ ", " ;
					}
					if(cityname.Trim()!=String.Empty)
					{
						CNN.Origin = CNN.Origin + cityname.Trim() + " ";
					}
					if(zipcode.Trim()!=String.Empty)
					{
						CNN.Origin = CNN.Origin + zipcode.Trim() + ",";
					}
					CNN.Origin = CNN.Origin.Substring(0, CNN.Origin.Length - 1);
				}
			}
	
			// RESTARAUNT holds the name, followed by the address on the next line when the name is
			// non-empty.
			CNN.RESTARAUNT = CNN.resname;
			if(CNN.resname!=String.Empty)
			CNN.RESTARAUNT = CNN.RESTARAUNT + GlobalConstants.CRLF +  CNN.address;

			// The area code is the first three characters of the phone text; anything shorter
			// gives an empty code.
			if(CNN.telinfo.Length >= 3)
			CNN.currentAreaCode= telinfo.Substring(0,3);
			else
			{	CNN.currentAreaCode="";}
		}
	}


}

/*
 * Loads settings and lookup tables into shared static state, answers menu, staff and VIP questions
 * from those in-memory tables, and drives the cash drawer and the customer pole display.
 * initPOSdatabase opens one connection, optionally clears sold-out flags, deletes printset rows
 * without a matching dish, then fills the shared DataTables through MainLib loaders. The lookup
 * methods read those tables with Rows.Find or Select, so they need initPOSdatabase to have run
 * first. Settings are read from and written back to setting.xml through GlobalFunctions; each save
 * writes the whole DataSet that its kept table belongs to. Order numbering and the sold-out reset
 * both use a business day that starts at 6 am.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Printing;
using NorraRo;
using ComHandler = Common.ComHandler;

namespace CommonBase
{
	/// <summary>
	/// Summary description for CNN.
	/// </summary>
	public partial class CNN
	{
        #region GetInfoForCUSTModeSetting
        /// <summary>
        /// Copies each non-blank value from the first row of the CUSTModeSetting table into
        /// GlobalConstants. An absent column or a blank value leaves the existing global unchanged,
        /// and a missing table does nothing.
        /// </summary>
        public static void GetInfoForCUSTModeSetting(DataSet settingdataset)
        {
            try
            {
                DataTable custModeSetting = settingdataset.Tables["CUSTModeSetting"];
                if (custModeSetting != null)
                {
                    // Errors here are ignored, and copying stops at the first one. For example, a
                    // non-numeric PictureMoveSpeed throws in Convert.ToInt32, so
                    // DefaultSmallPicture and DefaultLargePicture keep their previous values.
                    try
                    {
                        if (custModeSetting.Columns["WelcomeMessage"] != null && custModeSetting.Rows[0]["WelcomeMessage"].ToString().Trim() != "")
                        {
                            GlobalConstants.strWelcome = custModeSetting.Rows[0]["WelcomeMessage"].ToString();
                        }

                        if (custModeSetting.Columns["MessageAfterPrintTicket"] != null && custModeSetting.Rows[0]["MessageAfterPrintTicket"].ToString().Trim() != "")
                        {
                            GlobalConstants.strThank = custModeSetting.Rows[0]["MessageAfterPrintTicket"].ToString();
                        }

                        if (custModeSetting.Columns["MessageForItemWithNoDescription"] != null && custModeSetting.Rows[0]["MessageForItemWithNoDescription"].ToString().Trim() != "")
                        {
                            GlobalConstants.strDefaultDesc = custModeSetting.Rows[0]["MessageForItemWithNoDescription"].ToString();
                        }

                        if (custModeSetting.Columns["PictureLocation"] != null && custModeSetting.Rows[0]["PictureLocation"].ToString().Trim() != "")
                        {
                            GlobalConstants.strPicLocation = custModeSetting.Rows[0]["PictureLocation"].ToString();
                        }

                        if (custModeSetting.Columns["PictureFormat"] != null && custModeSetting.Rows[0]["PictureFormat"].ToString().Trim() != "")
                        {
                            GlobalConstants.strPicFormat = custModeSetting.Rows[0]["PictureFormat"].ToString();
                        }

                        if (custModeSetting.Columns["PictureMoveSpeed"] != null && custModeSetting.Rows[0]["PictureMoveSpeed"].ToString().Trim() != "")
                        {
                            GlobalConstants.intSpeed = Convert.ToInt32(custModeSetting.Rows[0]["PictureMoveSpeed"]);
                        }

                        if (custModeSetting.Columns["DefaultSmallPicture"] != null && custModeSetting.Rows[0]["DefaultSmallPicture"].ToString().Trim() != "")
                        {
                            GlobalConstants.strDefaultSmPic = custModeSetting.Rows[0]["DefaultSmallPicture"].ToString();
                        }

                        if (custModeSetting.Columns["DefaultLargePicture"] != null && custModeSetting.Rows[0]["DefaultLargePicture"].ToString().Trim() != "")
                        {
                            GlobalConstants.strDefaultLgPic = custModeSetting.Rows[0]["DefaultLargePicture"].ToString();
                        }
                    }
                    catch (System.Exception) 
                    {
                    }
                }
            }
            catch
            {
                // Reached only for errors outside the inner try, such as a null settingdataset
                // when its Tables property is read.
                MessageBox.Show("Please check setting.xml!");
            }
        }
        #endregion

        #region initPOSdatabase
        public static void initPOSdatabase()
		{
			// getresinfo runs before the connection is opened.
			getresinfo();

			System.Data.IDbConnection conn = null;
			conn = GlobalLib.InitDB(CNN.GetConnectionString()); 


            // When no order exists yet in the current business day, every dish is re-enabled,
            // which clears the sold-out marks once per day.
            if (SoldOutFunction)
            {
                string sql = "";
                int RowCountd0 = 0;

                // check and clean all sold out products daily
                int intend = 6;
                // Parsing "6 am" gives today at 06:00, so intend is 6, the same value it was
                // initialised with.
                DateTime dtend = Convert.ToDateTime("6 am");
                intend = dtend.Hour;
                DateTime inow = System.DateTime.Now;
                // The window is the business day that contains now. At 03:00 the hour is below 6,
                // so the window runs from yesterday 06:00 to today 06:00. At 10:00 it runs from
                // today 06:00 to tomorrow 06:00.
                if (inow.Hour >= intend)
                {
                    sql = "SELECT MAX(TodaysID) FROM orders WHERE (TimStamp>=" + CNN.GetDateStr(System.DateTime.Today.AddHours(intend)) + ") AND (TimStamp<" + CNN.GetDateStr(System.DateTime.Today.AddDays(1).AddHours(intend)) + ")";
                }
                else
                {
                    sql = "SELECT MAX(TodaysID) FROM orders WHERE (TimStamp>=" + CNN.GetDateStr(System.DateTime.Today.AddDays(-1).AddHours(intend)) + ") AND (TimStamp<" + CNN.GetDateStr(System.DateTime.Today.AddHours(intend)) + ")";
                }

                GlobalLib.readfill(conn, ref RowCountd0, sql);

                // A result of 0 means no TodaysID was found in the window, which is treated as the
                // first start of the business day.
                if (RowCountd0 == 0)
                {
                    // The condition matches every SubMenu row whose id is not empty.
                    sql = "UPDATE SubMenu SET disabled = 0  WHERE SubmenuID <> ''";
                    GlobalLib.UpdateDB(conn, sql, null);
                }

            }
            // remove orphan printset rows
            string delsql = "delete from printset where not exists (select * from submenu where submenu.submenuid=printset.DishID)";
            // This runs on every start, whether or not SoldOutFunction is set. It removes printer
            // assignments whose DishID matches no submenu id.
            GlobalLib.UpdateDB(conn, delsql, null);


			// All loaders share this one connection, which is closed only after the last loader,
			// so any new loader must be added before the Close call.
			MainLib.loadRATEinfo(ref conn);
			MainLib.LoadManagerRight(ref conn);
			MainLib.loadEMtable(ref conn);
			MainLib.loadMENUtable(ref conn);
			MainLib.loadTBtable(conn);
			MainLib.loadSPtable(ref conn);
            MainLib.loadQSPtable(conn);
			MainLib.loadStreeTable(ref conn);
			// The customer name list is loaded only when ShowCustomerList is on. Code that reads
			// it must allow for it being unloaded.
			if (CNN.ShowCustomerList)
			{
				MainLib.loadCustNameList(ref conn);				
			}
			MainLib.loadPhoneTable(ref conn);
			MainLib.loadComboInfoTable(conn);
			MainLib.loadSpRequestInfo(ref conn);
			MainLib.loadVipCardTable(ref conn); 
			MainLib.loadCouponTable(ref conn);
			MainLib.loadVipCardTypeTable(ref conn);
			MainLib.loadOtNotesTable(ref conn);
           
            // Menu item specials are loaded only in the CUST edition.
            if (CNN.sAppEdition == "CUST") 
                MainLib.loadMenuItemSpecial(ref conn);

            // The pack-printer category table is loaded only when CataOnlyPackPrinter is set.
            if (CataOnlyPackPrinter)
                MainLib.loadCataOnlyPackPrinterTable(conn);
            conn.Close();
        }
        #endregion

        #region getstaffname
        /// <summary>
        /// Looks up emdatatable by its primary key and returns first and last name joined by one
        /// space. A negative id or an unknown id returns an empty string.
        /// </summary>
        public static string getstaffname(int staffid)
		{
			if(staffid<0)
				return string.Empty;
			DataRow emrow=emdatatable.Rows.Find(staffid);
			if(emrow==null)
				return string.Empty;
			return emrow["fname"].ToString()+" "+emrow["lname"].ToString();
		}
        #endregion

        #region getDishName
        /// <summary>
		/// 
		/// </summary>
		/// <param name="DishID">传入的菜ID</param>
		/// <param name="language">当前语言选择</param>
		/// <param name="name">菜名</param>
		/// <param name="isSubItem">是否是子菜单菜</param>
		/// <returns>菜名的具体情况，如果返回False：菜名为DishID不存在</returns>
		public static bool getDishName(string DishID,string language,ref string name,ref bool isSubItem,ref bool isComboDish)
		{
			// Finds the dish by menudatatable's primary key. An unknown id sets name to "No Name"
			// and returns false, and leaves both flags untouched.
			DataRow menuitemrow=menudatatable.Rows.Find(DishID);
			if(menuitemrow==null)
			{
				name="No Name";
				return false;
			}
			else
			{
				// Only the exact string "en-US" selects the English name. Any other language uses
				// CnDishName, passed through TurnSampleCH or TurnTradCH unless
				// StandChineseLanguage is set.
				if(language=="en-US")
				{
					name=menuitemrow["EnDishName"].ToString();
				}
				else
				{
                    if (CNN.StandChineseLanguage)
                        name = menuitemrow["CnDishName"].ToString();
                    else
                        name = CNN.SampleChineseLanguage ? CNN.TurnSampleCH(menuitemrow["CnDishName"].ToString()) : CNN.TurnTradCH(menuitemrow["CnDishName"].ToString());
				}

				// GetBoolean is true only for the text "1". The catch turns a missing column into
				// false.
				try 
				{
					isSubItem=CNN.GetBoolean(menuitemrow["issubitem"]);
				}
				catch (System.Exception) 
				{
					isSubItem=false;
				}

				try 
				{
					isComboDish=CNN.GetBoolean(menuitemrow["iscombodish"]);
				}
				catch (System.Exception) 
				{
					isComboDish=false;
				}
				
				
				return true;
			}
		}
		#endregion

		#region getDishNotPackPrt
		public static bool getDishNotPackPrt(string DishID)
		{
			// An unknown dish returns true. A known dish returns true only when NotPrintInPack,
			// trimmed, is "1".
			DataRow menuitemrow=menudatatable.Rows.Find(DishID);
			if(menuitemrow==null)
			{
				return true;
			}
			else
			{
                return menuitemrow["NotPrintInPack"].ToString().Trim()=="1";
			}
		}
        #endregion

        #region getDishLabelPrt
        public static bool getDishLabelPrt(string DishID)
        {
            // Like getDishNotPackPrt: an unknown id returns true, and a known one returns true
            // only when PrintLabel, trimmed, is "1".
            DataRow menuitemrow = menudatatable.Rows.Find(DishID);
            if (menuitemrow == null)
            {
                return true;
            }
            else
            {
                return menuitemrow["PrintLabel"].ToString().Trim() == "1";
            }
        }
        #endregion

        #region getVipCardPercentage
        public static int getVipCardPercentage(string RateEnName)
        {
            // A null name becomes empty, and single quotes are doubled so an apostrophe stays
            // inside the LIKE literal. A name without wildcards matches only equal names, and the
            // first match's Percentage is returned.
            DataRow[] menuitemrow = VIPCardTypeTable.Select("RateEnName like '" + (RateEnName ?? string.Empty).Replace("'", "''") + "'");

            if (menuitemrow.Length == 0 || menuitemrow[0] == null)
            {
                // Returned when no card type matches.
                return 0;
            }
            else
            {
                int pc = Convert.ToInt32(menuitemrow[0]["Percentage"]);
                return pc;
            }
        }
        #endregion

        #region getVipCardRate
        public static int getVipCardRate(string RateEnName)
        {
            // Same LIKE lookup as getVipCardPercentage, but returns the Rate column, or 0 when
            // nothing matches.
            DataRow[] menuitemrow = VIPCardTypeTable.Select("RateEnName like '" + (RateEnName ?? string.Empty).Replace("'", "''") + "'");

            if (menuitemrow.Length == 0 || menuitemrow[0] == null)
            {
                return 0;
            }
            else
            {
                int pc = Convert.ToInt32(menuitemrow[0]["Rate"]);
                return pc;
            }
        }
        #endregion

        #region getVipCardCnName
        public static string getVipCardCnName(string RateEnName)
        {
            // Unlike the two LIKE lookups above, this uses the table's primary key. An unknown key
            // returns an empty string.
            DataRow menuitemrow = VIPCardTypeTable.Rows.Find(RateEnName);

            if (menuitemrow == null)
            {
                return "";
            }
            else
            {
                string tpcn = Convert.ToString(menuitemrow["RateCnName"]);
                return tpcn;
            }
        }
        #endregion

        #region getDishName
        /// <summary>
		/// 外卖录入客人点单时使用
		/// </summary>
		/// <param name="catID">菜的菜单类型</param>
		public static bool getDishName(string DishID,string language,ref string name,ref bool isSubItem,ref bool isComboDish, ref int catID)
		{
            DataRow menuitemrow;

            // The regex matches an id ending in one uppercase letter A–Z. Lowercase endings do not
            // match.
            System.Text.RegularExpressions.Regex check=new System.Text.RegularExpressions.Regex("[A-Z]$");
            // These three ids are always looked up as given, with no letter stripping.
            if (DishID.Equals("13001A") || DishID.Equals("13001B") || DishID.Equals("13001C"))
            {
                menuitemrow = menudatatable.Rows.Find(DishID);
            }
            else
            {
                // isComboDish is reset first, so an id missing from the table counts as not a
                // combo for the stripping test.
                isComboDish = false;
                menuitemrow = menudatatable.Rows.Find(DishID);
                if (menuitemrow != null)
                {
                    isComboDish = CNN.GetBoolean(menuitemrow["iscombodish"]);
                }
                // A trailing letter on a non-combo id is treated as a variant of the base dish.
                // For example, "205B" that is not a combo is looked up as "205", even when "205B"
                // itself exists.
                if (check.IsMatch(DishID) && !isComboDish)
                {
                    string dishidr = DishID.Substring(0, DishID.Length - 1);
                    menuitemrow = menudatatable.Rows.Find(dishidr);
                }
            }

			// Null when the id, or its base id after stripping, is not in the table.
			if(menuitemrow==null)
			{
				name="No Name";
				return false;
			}
			else
			{
				if(language=="en-US")
				{
					name=menuitemrow["EnDishName"].ToString();
				}
				else
				{
					// This overload uses CnDishName as stored, with no simplified or traditional
					// conversion.
					name=menuitemrow["CnDishName"].ToString();
				}
				catID=System.Convert.ToInt32(menuitemrow["MenuCatagoryID"]);
				try 
				{
					isSubItem=CNN.GetBoolean(menuitemrow["issubitem"]);
				}
				catch (System.Exception) 
				{
					isSubItem=false;
				}
				
				// Recomputed from the row actually found, so for a stripped id it reflects the
				// base dish.
				try 
				{
					isComboDish=CNN.GetBoolean(menuitemrow["iscombodish"]);
				}
				catch (System.Exception) 
				{
					isComboDish=false;
				}
				
				return true;
			}
		}
		#endregion

		#region getDishName
		/// <summary>
		/// 根据菜单ID获得菜名
		/// </summary>
		public static bool getDishName(string DishID,string language,ref string name)
		{
			// Returns the name only, with the same rule as the other overloads: "en-US" gives
			// English, anything else gives CnDishName. A miss gives "No Name" and false.
			DataRow menuitemrow=menudatatable.Rows.Find(DishID);
			if(menuitemrow==null)
			{
				name="No Name";
				return false;
			}
			else
			{
				if(language=="en-US")
				{
					name=menuitemrow["EnDishName"].ToString();
				}
				else
				{
					name=menuitemrow["CnDishName"].ToString();
				}
				return true;
			}
		} 

		/// <summary>
		/// 根据菜单ID获得菜列表ID
		/// </summary>
		public static bool getDishName(string DishID,string language,ref int categoryID)
		{
			// An unknown dish sets categoryID to -1 and returns false.
			DataRow menuitemrow=menudatatable.Rows.Find(DishID);
			if(menuitemrow==null)
			{
				categoryID=-1;
				return false;
			}
			else
			{
				
				categoryID=System.Convert.ToInt32(menuitemrow["MenuCatagoryID"]);
				return true;
			}
		}

        public static bool getDishprice(string DishID, int ordertype, ref double dishprice,ref int categoryID)
        {
            // A miss sets dishprice to 0 and categoryID to -1. Otherwise ordertype 1 reads Price1
            // and every other order type reads Price2.
            DataRow menuitemrow = menudatatable.Rows.Find(DishID);
            if (menuitemrow == null)
            {
                dishprice=0;
                categoryID = -1;
                return false;
            }
            else
            {
                categoryID = System.Convert.ToInt32(menuitemrow["MenuCatagoryID"]);
                if (ordertype == 1)
                {
                    dishprice = System.Convert.ToDouble(menuitemrow["Price1"]);
                }
                else
                {
                    dishprice = System.Convert.ToDouble(menuitemrow["Price2"]);
                }
                return true;
            }
        }
		#endregion

		#region opencashdrawer
		public static void opencashdrawer()
		{
            // When threading is on, the drawer is opened on a new thread so the caller does not
            // wait on port I/O.
            if (isThreadOpenCashrawer)
            {
                System.Threading.Thread trmop = new System.Threading.Thread(new System.Threading.ThreadStart(opencashdrawer1));
                trmop.Start();
            }
            else
            {
                opencashdrawer1();
            }
		}

		public static void opencashdrawer1_old()
		{
			// Does nothing when no drawer port is configured.
			if (cashdrawerport==string.Empty)
			{
				return;
			}
			
			ComHandler ch = new ComHandler();
			String tmpStr=string.Empty;
			if (cashdrawercodes!=null && cashdrawercodes.Length>0)
			{
				// Each code becomes one character; for example, codes {65, 66} give "AB". No codes
				// means nothing is written.
				for (int j=0;j<=cashdrawercodes.Length-1;j++)
				{
					tmpStr = tmpStr + (char)cashdrawercodes[j];
				}
			}
			
			if(tmpStr.Length>0)
			{
				// Open, write and close errors are ignored.
				try 
				{
					ch.Port=cashdrawerport;
					ch.Open(false);
					ch.Write(tmpStr);
					ch.Close();
				}
				catch 
				{
				}
			}			
		}

        public static void opencashdrawer1()
        {
            // Both a port and the config string are needed, or nothing is sent.
            if (cashdrawerport == string.Empty)
			{
				return;
			}
            if (cashdrawerstringConfig == string.Empty)
            {
                return;
            }
            try
            {
                // If the port text parses as an IP address, the config string goes over the
                // network. A parse failure, or any failure in SendPortComm, falls through to the
                // local paths in the catch.
                System.Net.IPAddress tp = System.Net.IPAddress.Parse(cashdrawerport);
                CNN.SendPortComm(cashdrawerport, CNN.cashdrawerstringConfig);
            }
            catch
            {
                // Builds the same code string as opencashdrawer1_old, one character per code.
                string tmpStr = string.Empty;
                if (cashdrawercodes != null && cashdrawercodes.Length > 0)
                {
                    for (int j = 0; j <= cashdrawercodes.Length - 1; j++)
                    {
                        tmpStr = tmpStr + (char)cashdrawercodes[j];
                    }
                }
                string cp = cashdrawerport.Substring(0, 3).ToLower();
                // A port starting with COM or LPT, in any case, is written directly through
                // ComHandler. Any other text is used as a printer name.
                if (cp == "com" || cp == "lpt")
                {
                    ComHandler ch = new ComHandler();
                    if (tmpStr.Length > 0)
                    {
                        try
                        {
                            ch.Port = cashdrawerport;
                            ch.Open(false);
                            ch.Write(tmpStr);
                            ch.Close();
                        }
                        catch
                        {
                            MessageBox.Show("Error in Open cashdrawer :" + CNN.cashdrawerport);
                        }
                    }
                }
                else
                {
                    try
                    {
                        // The bytes are sent to the printer twice, 200 ms apart. If that throws,
                        // the code falls back to a direct port write, and only that second failure
                        // shows a message.
                        byte[] by = CNN.Str2Byte(tmpStr);
                        int nLen = by.Length;
                        CNN.SendBytesToPrinter(CNN.cashdrawerport, by, nLen);
                        System.Threading.Thread.Sleep(200);
                        CNN.SendBytesToPrinter(CNN.cashdrawerport, by, nLen);
                    }
                    catch
                    {
                        ComHandler ch = new ComHandler();
                        if (tmpStr.Length > 0)
                        {
                            try
                            {
                                ch.Port = cashdrawerport;
                                ch.Open(false);
                                ch.Write(tmpStr);
                                ch.Close();
                            }
                            catch
                            {
                                MessageBox.Show("Error in Open cashdrawer :" + CNN.cashdrawerport);
                            }
                        }
                    }
                }
            }
        }

		public static void opencashdrawer2(string cprintname)
		{
			// Sends a job with no drawn content to the named printer. An invalid printer name does
			// nothing and shows no message.
			PrintDocument pd=new PrintDocument();
            pd.PrinterSettings.PrinterName=cprintname;
			if (pd.PrinterSettings.IsValid)
			{
				pd.DocumentName = "opencashdrawer";
                try
                {
				    pd.BeginPrint+=new PrintEventHandler(printDocument_BeginPrint);
					pd.Print();
                }
                catch
				{
                    MessageBox.Show("Error in Open cashdrawer :" + cprintname);
				}
			}
		}

        private static void printDocument_BeginPrint(object sender, PrintEventArgs e)
        {
        }

        #endregion

        #region SelectPrintColor
		public static void SelectPrintColor()
		{
			// Writes a fixed series of control strings and a test line to the cash drawer port.
			// There is no try block, so open and write errors reach the caller.
			if (cashdrawerport==string.Empty)
				return;
			
			ComHandler ch = new ComHandler();
			String tmpStr=string.Empty;
			ch.Port=cashdrawerport;
			ch.Open(false);
			tmpStr="\u001B\u001EC1";
			ch.Write(tmpStr);
			tmpStr="\u001B\u001Ec1";
			ch.Write(tmpStr);
			tmpStr="\u001B4"+'\n';
			ch.Write(tmpStr);
			
			ch.Write("This is a test"+'\n');
			ch.Close();
		}
        #endregion

        #region setcustomerdisplay
        public static void setcustomerdisplay1(object str1)
        {
            // Thread entry for setcustomerdisplay: ParameterizedThreadStart passes the text as an
            // object, so it is turned back into a string here.
            string str = str1.ToString();
            if (customerdisplayport == string.Empty)
            {
                return;
            }
            try
            {
                ComHandler ch = new ComHandler();
                ch.Port = customerdisplayport;
                // Display types above 0 (the LED types 1 and 2) are fixed at 2400 baud. Type 0
                // uses the configured baud rate.
                if (customerdisplayType > 0)
                {
                    ch.BaudRate = 2400;
                }
                else
                {
                    ch.BaudRate = customerdisplayBaudRate;
                }
                ch.BufferSize = customerdisplayBufferSize;
                ch.Open(false);
                ch.Write(str);
                ch.Close();
            }
            catch
            {
            }
        }
        public static void setcustomerdisplay(string str)
        {
            // The port is opened and closed on every call. With threading on, each call starts its
            // own thread.
            if (isThreadCustDisp)
            {
                System.Threading.Thread trmop = new System.Threading.Thread(new System.Threading.ParameterizedThreadStart(setcustomerdisplay1));
                trmop.Start(str);
            }
            else
            {

                // Same write as setcustomerdisplay1, run on the caller's thread, with errors
                // ignored.
                if (customerdisplayport == string.Empty)
                {
                    return;
                }
                try
                {
                    ComHandler ch = new ComHandler();
                    ch.Port = customerdisplayport;
                    if (CNN.customerdisplayType > 0)
                    {
                        ch.BaudRate = 2400;
                    }
                    else
                    {
                        ch.BaudRate = customerdisplayBaudRate;
                    }
                    ch.BufferSize = customerdisplayBufferSize;
                    ch.Open(false);
                    ch.Write(str);
                    ch.Close();
                }
                catch
                {
                }
            }
        }
        public static void CustomerDisplayLED2(string data, string tag)
        {
            // Sends the tag, waits customerdisplayDelay ms, then sends the data ending in a
            // carriage return.
            CNN.setcustomerdisplay("\x001Bs" + tag);
            CNN.Delay(CNN.customerdisplayDelay);
            CNN.setcustomerdisplay("\x001BQA" + data + "\r");
        }
        public static void CustomerDisplayLED1(string data,string tag)
        {
            // Sends the data first and the tag second, with no delay between them.
            CNN.setcustomerdisplay("\x000c" + data);
            CNN.setcustomerdisplay("\x001Bs" + tag);
        }
        public static void Delay(int milliSecond)
        {
            // Loops until the tick difference reaches milliSecond, calling Application.DoEvents
            // each time. The UI stays responsive, but other event handlers can run during the
            // wait. A value of zero or less returns at once.
            int start = Environment.TickCount;
            while (Math.Abs(Environment.TickCount - start) < milliSecond ) // execute until milliSecond over.
            {
                Application.DoEvents();
            } 
        }
        public static void customerdisplay(double price,string strTotal,string Atype)
        {
            string str1="";
            // Leading and trailing dollar signs are removed; for example, "$12.50" becomes
            // "12.50".
            strTotal = strTotal.Trim(new char[]{'$'});
            // The LED types show only the total with tag "2", using "0.00" when the total is
            // blank, and return before the text layout below.
            if (CNN.customerdisplayType == 2)
            {
                if (strTotal.Trim() == "")
                {
                    strTotal = "0.00";
                }
                CustomerDisplayLED2(strTotal, "2");
                return;
            }
            if (CNN.customerdisplayType == 1)
            {
                if (strTotal.Trim() == "")
                {
                    strTotal = "0.00";
                }
                CustomerDisplayLED1(strTotal, "2");
                return;
            }

            // The item line appears only for a positive price. For example, price 3.5 with Atype
            // "Item" gives "Item: " followed by the price in the format $0.00.
            if (price > 0)
            {
                str1 = Atype + ": " + GlobalFunctions.StringFormat(price ,"$0.00");
            }

			// A positive total shows the item line plus a Total line, such as "\r\nTotal:$12.50".
			// Zero or less shows the restaurant name cut by rdstr to 20, then "Thank You".
			if (System.Convert.ToDouble(strTotal)>0)
			{
				strTotal = "\r\nTotal:$" + strTotal.Trim();
				setcustomerdisplay("\x001B@\r" + str1 + strTotal);
			}
			else
			{
				setcustomerdisplay("\x001B@\r" + rdstr(resname, 20) + "\rThank You          ");
			}

		}
		#endregion

		#region savePrinterSetting
		public static void savePrinterSetting()
		{
			// Row states are accepted before the write. The DataSet written is the one printertb
			// belongs to, so other tables in it are saved too.
			printertb.AcceptChanges();
            try
            {
                DataSet printerds = new DataSet("setting");

                printerds = printertb.DataSet;
                GlobalFunctions.SafeSettingXmlWrite(printerds, false);
            }
			catch (System.Exception)
			{
                MessageBox.Show("Error in saving Printer Data, Check setting.xml");
		
				// On failure the printer name list is replaced by a one-element array.
				Printers=new string[1];
			}
		}
		#endregion

        #region getLanguageString
        public static string getLanguageString(int langId)
		{
			// No range check: an id outside languages throws.
			return languages[langId];
		}
		#endregion

		#region getSpecialMethod
		// Accepts the language id as a parameter instead of langstr, which can have multiple options

		public static string getSpecialMethod(int methodId,int langId)
		{
			// Only langId 1 selects the Chinese list. Every other id uses the English list.
			if (langId == 1)
				return specialMethodCN[methodId];
			return specialMethod[methodId];    
		}

		public static string getSpecialMethod(int methodId)
		{
			// Only the exact langstr "zh-CHT" selects the Chinese names.
			if (langstr.Equals("zh-CHT"))
			{
				return specialMethodCN[methodId];
			}
			else
			{
				return specialMethod[methodId];    
			}
		}

		public static string[] getSpecialMethodList()
		{
			// Returns the shared array itself, so changes by a caller change what every later
			// lookup sees.
			if (langstr.Equals("zh-CHT"))
			{
				return specialMethodCN;
			}
			else
			{
				return specialMethod;    
			}
		}

		#endregion

		#region getStreetName
		public static string getStreetName(string streetAddress)
		{
			// Returns the text after the first space; for example, "123 Main St" gives "Main St".
			// Null, empty, no space, or a space at position 0 all give an empty string.
			if(streetAddress==null || streetAddress.Equals(string.Empty))
				return string.Empty;
			int pos=streetAddress.IndexOf(" ",0);
			if(pos>0 && streetAddress.Length>pos)
				return streetAddress.Substring(pos+1);
			else
			{
				return string.Empty;
			}
		}
		#endregion

		#region deleteTableByOrderID
		public static void deleteTableByOrderID(int OrderID)
		{
			// Opens its own connection and removes every table link for the given order.
			System.Data.IDbConnection conn=null;
			conn = GlobalLib.InitDB(CNN.GetConnectionString()); 
			string delstring="delete from orderNtable where OrderID="+OrderID;
			GlobalLib.UpdateDB(conn,delstring ,null);

			conn.Close();
		}
		#endregion

        #region systemCleanup
        /// <summary>
        /// clean status and time connects
        /// </summary>
        public static void systemCleanup()
        {
            // Clears printtime on finished order details, then records the current time as EndTime
            // in this client's buffetconfig row.
            System.Data.IDbConnection conn = null;
            conn = GlobalLib.InitDB(CNN.GetConnectionString());

            string strsql = "UPDATE OrderDetails SET printtime = null where finished = true ";

            if (CNN.AutoPostHistory)
            {
                 // With AutoPostHistory set, only rows whose printtime is not null are updated.
                 // The resulting data is the same, but fewer rows are touched.
                 strsql = "UPDATE OrderDetails SET printtime = null where finished = true and  not isnull(printtime)";
            }


            GlobalLib.UpdateDB(conn, strsql, null);

            // The parts are joined without zero padding, so 9:05:07 is written as "9:5:7".
            string strreset = System.DateTime.Now.Year + "-" + System.DateTime.Now.Month + "-" + System.DateTime.Now.Day + " " + System.DateTime.Now.Hour + ":" + System.DateTime.Now.Minute + ":" + System.DateTime.Now.Second;

            // A null client name becomes an empty key, and quotes are doubled so the name stays
            // one SQL literal.
            strsql = "UPDATE buffetconfig SET  description = 'EndTime:" + strreset + "'  WHERE configkey = '" + (GlobalFunctions.GetClientName() ?? string.Empty).Replace("'", "''") + "'";
            GlobalLib.UpdateDB(conn, strsql, null);

            conn.Close();

        }
        #endregion

        #region GetIntFromString
        public static int[] GetIntFromString(string comString,String seperator)
		{
			int[] tmpInt;
			// An empty string gives a one-element array holding 0, not an empty array.
			if (comString==string.Empty)
				tmpInt = new Int32[1];
			else
			{
				// Splits on any character in seperator; for example, "1,2,3" with "," gives {1, 2,
				// 3}. An empty or non-numeric piece such as in "1,,2" makes Int32.Parse throw.
				String[] tmpStr=comString.Split(seperator.ToCharArray());
				tmpInt = new Int32[tmpStr.Length];
				for (int i=0;i<tmpStr.Length;i++)
				{
					tmpInt[i]=Int32.Parse(tmpStr[i]);
				}
			}
			return tmpInt;
		}
		#endregion

		#region ishot
		public static int ishot(ref string DishName)
		{
			// Compares the last two characters with hf1 and hf2. On a match it strips them from
			// DishName by ref and returns 1. Names shorter than two characters return 0.
			if(DishName.Length<=1)
				return 0;
			string TmpChr=DishName.Substring(DishName.Length-2,2);
			if (TmpChr==hf1 | TmpChr==hf2)
			{
				DishName=DishName.Substring(0,DishName.Length-2);
				return 1;
			}
			return 0;
		}
		#endregion

        #region isSubItem
        /// <summary>
        /// Returns true only for a row that is both a combo dish and a sub item.
        /// </summary>
        public static bool isSubItem(string DishID)
		{
			bool bsubitem=false;
			bool bhide=false;
			DataRow dr = menudatatable.Rows.Find(DishID);
			// On a cache miss the submenu table is reloaded and the search retried. If the dish is
			// then found, the menu and SP tables are reloaded too.
			if(dr==null)
			{
                // The copy is taken before loadSubMenutable so the previous menu table can be put
                // back if the reload still lacks the dish.
                DataTable menu_old = menudatatable.Copy();
				System.Data.IDbConnection conn=null;
				conn = GlobalLib.InitDB(CNN.GetConnectionString());
				MainLib.loadSubMenutable(ref conn);
				dr = menudatatable.Rows.Find(DishID);
				if(dr==null)
				{
					// 防止错误地保存了菜单信息，进而造成客人的菜单内容缺失
					menudatatable=menu_old;
					conn.Close();
					return false;
				}
				MainLib.loadMENUtable(ref conn);                
                MainLib.loadSPtable(ref conn);
				conn.Close();
			}
			// A missing iscombodish, hide or issubitem column throws here, and the method returns
			// false.
			try
			{
				bool bcombomain=CNN.GetBoolean(dr["iscombodish"]);
				bhide=CNN.GetBoolean(dr["hide"]);
				bsubitem=CNN.GetBoolean(dr["issubitem"]); 
				if(bcombomain==true)
				{
					if(bsubitem ==true)
						return true;
				}
				return false;
			}
			catch (System.Exception)
			{
				return false;
			}
		}

		/// <summary>
		/// The mirror of isSubItem: true only for a combo dish that is not a sub item, with the
		/// same reload-and-restore path on a cache miss.
		/// </summary>
		public static bool isMainCombo(string DishID)
		{
			bool bsubitem=false;
			bool bcombomain=false;
			bool bhide=false;
			DataRow dr = menudatatable.Rows.Find(DishID);
			if(dr==null)
			{
				// 防止错误地保存了菜单信息，进而造成客人的菜单内容缺失
				DataTable menu_old = menudatatable.Copy();
				System.Data.IDbConnection conn=null;
				conn = GlobalLib.InitDB(CNN.GetConnectionString());
				MainLib.loadSubMenutable(ref conn);
				dr = menudatatable.Rows.Find(DishID);
				if(dr==null)
				{
					// 防止错误地保存了菜单信息，进而造成客人的菜单内容缺失
					menudatatable=menu_old;
					conn.Close();
					return false;
				}
				MainLib.loadMENUtable(ref conn);
                MainLib.loadSPtable(ref conn);
				conn.Close();
			}
			try
			{
				bcombomain=CNN.GetBoolean(dr["iscombodish"]);
				bhide=CNN.GetBoolean(dr["hide"]);
				bsubitem=CNN.GetBoolean(dr["issubitem"]); 
				if(bcombomain==true)
				{
					if(bsubitem ==false)
						return true;
				}
				return false;
			}
			catch (System.Exception)
			{
				return false;
			}
		}
		#endregion

		#region LoadSpecialMethod
		/// <summary>
		/// True only while AddSpecialMethod runs. It limits the load, write, reload cycle to one
		/// round.
		/// </summary>
		private static bool specialMethodRecovering = false;

		 /// <summary>
		 /// Keeps the SpecialMethod table in spMethodTB for saveSpMethodSetting. Enabled rows,
		 /// ordered by seq, are copied from index 0 into the two name arrays. The arrays are not
		 /// cleared, so entries past the copied count keep their earlier values.
		 /// </summary>
		 public static void LoadSpecialMethod()
		{
		    try
			{
                DataSet Setting=new DataSet("setting");
                GlobalFunctions.SafeSettingXmlRead(Setting);
			    spMethodTB=Setting.Tables["SpecialMethod"];
			    spMethodTB.AcceptChanges();
			    // Indexes the arrays from 0, so more enabled rows than array slots throws and
			    // takes the failure path.
			    DataRow[] datarow=spMethodTB.Select("enable=true","seq");
			    for (int i=0;i<=datarow.Length-1;i++)
			    {
			        specialMethodCN[i]=datarow[i]["cnname"].ToString();
			        specialMethod[i]=datarow[i]["enname"].ToString();
			    
			    }
			    // mmflag is 1 after a successful load and -1 after a failure.
			    mmflag=1;
			}
			catch (System.Exception)
			{
				MessageBox.Show("SpecialMethod setting not found, Please check setting.xml");
                // Writes the built-in method list as a new table, then reloads it. If the reload
                // fails again, the built-in list is not written a second time.
				mmflag=-1;
				if (!specialMethodRecovering)
				{
					specialMethodRecovering = true;
					AddSpecialMethod();
					specialMethodRecovering = false;
				}
			}		
			
		} 

        /// <summary>
        /// Builds a table from the current built-in name arrays, adds it to the setting DataSet,
        /// writes it, and reloads. The table is named "specialMethod", which the reload's
        /// "SpecialMethod" lookup finds through DataSet's case-insensitive fallback.
        /// </summary>
        public static void AddSpecialMethod()
		{
			try
			{
                DataSet ds =new DataSet("setting");

                GlobalFunctions.SafeSettingXmlRead(ds);

				DataTable dt;
				dt=new DataTable("specialMethod");
				dt.Columns.Add("ID",Type.GetType("System.Int16"));
				dt.Columns.Add("MethodID",Type.GetType("System.Int16"));
				dt.Columns.Add("EnName",Type.GetType("System.String"));
				dt.Columns.Add("CnName",Type.GetType("System.String"));
				dt.Columns.Add("Seq",Type.GetType("System.Int16"));
                dt.Columns.Add("Enable", Type.GetType("System.Boolean"));

				dt.AcceptChanges();
				for (int i=0;i<=specialMethod.Length-1;i++)
				{
					DataRow dr=dt.NewRow();
					// Each id, methodid and seq equals the array index, and every method is
					// enabled. Lowercase column names match the declared columns because DataRow
					// column lookup ignores case.
					dr["id"]=i;
					dr["methodid"]=i;
					dr["enname"]=specialMethod[i].ToString();
					dr["cnname"]=specialMethodCN[i].ToString();
					dr["seq"]=i;
                    dr["enable"] = true;
					dt.Rows.Add(dr);	

				}
				ds.Tables.Add(dt);
                GlobalFunctions.SafeSettingXmlWrite(ds, false);
                LoadSpecialMethod();
			}
			catch (System.Exception)
			{
				MessageBox.Show("SpecialMethod setting not found, Please check setting.xml");
			}
		}
		#endregion

		#region mmsetting
		public static void mmsetting()
		{
			try
			{
                DataSet Setting=new DataSet("setting");

                GlobalFunctions.SafeSettingXmlRead(Setting);
                // A missing MenuSetting table leaves mmtb null, so the next call throws and sets
                // mmflag to -1.
                mmtb = Setting.Tables["MenuSetting"];

				mmtb.AcceptChanges();
                // Pads the table to at least 7 rows, writing the file after each added row. The
                // row added when the count is 5 (index 5) gets fixed default text with "Buffet" as
                // its English text; other added rows are blank.
                while (mmtb.Rows.Count < 7)
				{
                    if (mmtb.Rows.Count == 5)
					{
						mmtb.Rows.Add(new object[]{"自\uE044助","Buffet","自\uE044助"});
						mmtb.AcceptChanges();
                        GlobalFunctions.SafeSettingXmlWrite(Setting,false);
					}
					else
					{
						mmtb.Rows.Add(new object[]{"","",""});
						mmtb.AcceptChanges();

						GlobalFunctions.SafeSettingXmlWrite(Setting,false);
					}
				}

                // Every row is copied into ebnt and cbnt, and three indexes also feed the order
                // type slots: row 5 feeds slot 4, row 6 feeds slot 6, and row 7, present only when
                // the table has eight or more rows, feeds slot 7.
                for (int i=0;i<=mmtb.Rows.Count-1;i++)
				{
					DataRow dr=mmtb.Rows[i];
                    ebnt[i]=dr["english"].ToString();
					cbnt[i]=dr["chinese"].ToString();

                    if (i == 5)
					{
						Orderenname[4]=ebnt[i];
						Ordercnname[4]=cbnt[i];
						hashOrderType[4] = cbnt[i];
						OrdertypesCn[4] = cbnt[i];
						OrdertypesEn[4] = cbnt[i];
						
						// A non-blank PhoneInChangeTo replaces every slot 4 name; for example,
						// "Phone" becomes slot 4's name in all five arrays.
						if (CNN.PhoneInChangeTo.Trim().Length>0)
						{
							hashOrderType[4] = CNN.PhoneInChangeTo.Trim();
							OrdertypesCn[4] = CNN.PhoneInChangeTo.Trim();
							OrdertypesEn[4] = CNN.PhoneInChangeTo.Trim();
							Orderenname[4] = CNN.PhoneInChangeTo.Trim();
							Ordercnname[4]=CNN.PhoneInChangeTo.Trim();
						}
					}
					if (i == 6)
					{
						Orderenname[6]=ebnt[i];
						Ordercnname[6]=cbnt[i];
					    hashOrderType[6] = cbnt[i];
						OrdertypesCn[6] = cbnt[i];
						OrdertypesEn[6] = cbnt[i];

					}
					if (i == 7)
					{
						Orderenname[7]=ebnt[i];
						Ordercnname[7]=cbnt[i];
						hashOrderType[7] = cbnt[i];
						OrdertypesCn[7] = cbnt[i];
						OrdertypesEn[7] = cbnt[i];
					}


				}
				mmflag=1;
			}
			catch (System.Exception)
			{
                MessageBox.Show("menu setting not found, Please check setting.xml");

				mmflag=-1;
			}		
		}
		#endregion 

		#region saveSpMethodSetting
		public static void saveSpMethodSetting()
		{
			try
			{
                // Writes the DataSet spMethodTB belongs to, so LoadSpecialMethod must have
                // succeeded first. Otherwise the null table fails here and a message is shown.
                DataSet Setting=new DataSet("setting");

                Setting = spMethodTB.DataSet;

                GlobalFunctions.SafeSettingXmlWrite(Setting,false);
			}
			catch (System.Exception)
			{
				MessageBox.Show("Error in saving special method setting data, Check setting.xml");
			}
		}
		#endregion

		#region savemmSetting
		public static void savemmSetting()
		{
			try
			{
                // Writes mmtb's parent DataSet, which relies on mmsetting having loaded mmtb
                // first.
                DataSet Setting=new DataSet("setting");

                Setting = mmtb.DataSet;

                GlobalFunctions.SafeSettingXmlWrite(Setting,false);
			}
			catch (System.Exception)
			{
				MessageBox.Show("Error in saving menu Data, Check setting.xml");
			}
		}
        #endregion

        #region log
        public static void log(string formname,string action,int oid)
		{
		}
		#endregion

		#region GetNextTodaysID
		public static int GetNextTodaysID(ref System.Data.IDbConnection conn,int OrderID,int OrderType ,string tablesid,int  server ,int cid)
		{
			string sQuery="select max(OrderID)+1 from orders";
			int intend=0;
            int iReturn = 0;
            // With everydaynew, the next number is the largest TodaysID in the current 6 am
            // business day plus one. Otherwise the given OrderID is returned unchanged.
            if (everydaynew)
			{
				DateTime dtend = Convert.ToDateTime("6 am");
				intend=dtend.Hour;
				DateTime inow=System.DateTime.Now;
				if (inow.Hour>=intend)
				{
					sQuery=@"SELECT MAX(TodaysID)+1 FROM orders WHERE (TimStamp>=" + CNN.GetDateStr(System.DateTime.Today.AddHours(intend))+	") AND (TimStamp<" + CNN.GetDateStr(System.DateTime.Today.AddDays(1).AddHours(intend))+ ")";
				}
				else
				{
					sQuery=@"SELECT MAX(TodaysID)+1 FROM orders WHERE (TimStamp>=" + CNN.GetDateStr(System.DateTime.Today.AddDays(-1).AddHours(intend))+ ") AND (TimStamp<" + CNN.GetDateStr(System.DateTime.Today.AddHours(intend))+ ")";
				}

                if (GlobalConstants.blnSeparateNoForEachType)
                {
                    // Appended after the time window, so with blnSeparateNoForEachType each order
                    // type counts on its own; for example, "... and ordertype=2".
                    sQuery += " and ordertype=" + OrderType; 
                }

                GlobalLib.readfill(conn, ref iReturn, sQuery);
				// 0 means the window has no orders yet, so the day starts at intStartNoEveryday
				// when it is positive, or at 1 otherwise.
				if(iReturn==0)
				{ 
                    //在今天无记录时，判断全局参数，取得起始号码
                    if (CNN.intStartNoEveryday > 0)
                    {
                        iReturn = Convert.ToInt32(CNN.intStartNoEveryday);
                    }
                    else
                    {
                        iReturn = 1;
                    }
				}
            }
            else
            {
                iReturn = OrderID;
            }
            return iReturn;

		}
        #endregion

        #region GetBoolean
        public static bool GetBoolean(Object Fieldname)
		{
			bool Anew;
							
			// True only when the value's text is exactly "1". "True", "-1", " 1" and DBNull (empty
			// text) all give false.
			if(Fieldname.ToString()=="1")
			{
                Anew = true;
			}
			else
			{
                Anew = false;
			}
			return Anew;
        }
        #endregion

        #region GetDateStr
        public static string GetDateStr(DateTime DateTime)
		{
			// Gives a single-quoted 24-hour timestamp ready to place in SQL; for example, 3:04:05
			// pm becomes 15:04:05.
			string Anew="'"+ String.Format("{0:yyyy-MM-dd HH:mm:ss}",DateTime)+"'";
			return Anew;
        }
        #endregion

        #region GetDateTimeStr12
        public static string GetDateTimeStr12(DateTime DateTime)
		{
			// Uses a 12-hour clock with the AM/PM designator from the current culture, and no
			// quotes.
			string Anew=String.Format("{0:yyyy-MM-dd hh:mm tt}",DateTime);
			return Anew;
        }
        #endregion

        #region GetDateStrNoTime
        public static string GetDateStrNoTime(DateTime DateTime)
        {
            // Gives the day's midnight as a single-quoted SQL literal, dropping the time part.
            string Anew = "'" + String.Format("{0:yyyy-MM-dd}", DateTime).Trim()+" 00:00:00'";
            return Anew;
        }
		#endregion
	}
}

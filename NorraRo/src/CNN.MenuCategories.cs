/*
 * Turns IDs into display text and values by looking them up in class-wide DataTables (spcattable,
 * menucattable, menudatatable, specialdatatable, roomdatatable). A table is reloaded when it is
 * empty or lacks the key, and the lookup falls back to "N/A" or "No Name". Most name lookups share
 * one rule: show English text, Chinese text or both. When Lang3 is on, LangStatus 3 keeps the text
 * after config("ThirdLanguageSeparator") and LangStatus 1 keeps the text before it. The category
 * loaders fill button tables, display text is queued as a chain of tasks under displayLock, and
 * the scale helpers poll DScaleWeight.
 */
using ComHandler = Common.ComHandler;
namespace NorraRo
{
    using System;
    using System.Threading;

    public sealed partial class CNN
    {
        /// <summary>
        /// Returns "N/A" when spid is not a key of spcattable, otherwise "enname cnname", with
        /// cnname passed through TurnSampleCH when SampleChimeseTexT is set. When Lang3 is on and
        /// the separator is found, the Chinese part is replaced by one side of the raw cnname, so
        /// the TurnSampleCH result is dropped. With separator "|", enname "Soup" and cnname "X|Y",
        /// LangStatus 3 gives "Soup Y" and LangStatus 1 gives "Soup X". Only enname is trimmed.
        /// </summary>
        public static string getspCataname(int spid)
        {
			string catname="";
			// Rows.Find searches by the table's primary key, so spcattable must have one set or
			// Find throws MissingPrimaryKeyException.
			System.Data.DataRow aRow =spcattable.Rows.Find (spid);
			if (aRow ==null )
			{
				catname ="N/A";
			}else
			{
                catname = aRow["enname"].ToString().Trim () + " " + (boolConfig("SampleChimeseTexT") ? TurnSampleCH(aRow["cnname"].ToString()) : aRow["cnname"].ToString()); 
				if (Lang3 && LangStatus == 3)
				{
					string strTemp =aRow["cnname"].ToString();
					int index =strTemp.IndexOf (config("ThirdLanguageSeparator"));
					if (index!=-1)
						catname =aRow["enname"].ToString().Trim ()+" " +strTemp.Substring(index+1);
				}
				if (Lang3 && LangStatus == 1)
				{
					string strTemp =aRow["cnname"].ToString();
					int index =strTemp.IndexOf (config("ThirdLanguageSeparator"));
					if (index!=-1)
						catname =aRow["enname"].ToString().Trim ()+" " +strTemp.Substring(0,index);
				}
			}
			return catname;

        }

		/// <summary>
		/// Chooses the loader by one config flag: MainLibLite when
		/// DirectAccessMysqlNotNeedSqliteMenu is false, MainLib when it is true. getMenuCataName
		/// calls this when menucattable has no rows.
		/// </summary>
		public static void  loadMENUtable()
		{			
			if (!boolConfig("DirectAccessMysqlNotNeedSqliteMenu"))
				MainLibLite.loadMENUtable();
			else
				MainLib.loadMENUtable();
		}

		/// <summary>
		/// Same switch as loadMENUtable, for the dish table; the dish lookups below call it when
		/// menudatatable has no rows.
		/// </summary>
		public static void loadSubMenutable()
		{
			if (!boolConfig("DirectAccessMysqlNotNeedSqliteMenu"))
				MainLibLite.loadSubMenutable();
			else
				MainLib.loadSubMenutable();
		}

        /// <summary>
        /// Loads categories on first use. When enname and cncatagoryname match after trimming and
        /// lower-casing, the name is shown once, so "Soup" and "soup" give "Soup". Otherwise both
        /// are joined with a space.
        /// </summary>
        public static string getMenuCataName(int CataId)
        {
            string catname = "";
            if (menucattable.Rows.Count == 0) loadMENUtable();
            System.Data.DataRow aRow = menucattable.Rows.Find(CataId);
            if (aRow == null)
            {
                catname = "N/A";
            }
            else
            {
                if (aRow["enname"].ToString().Trim().ToLower() ==aRow["cncatagoryname"].ToString().Trim ().ToLower())
                {
                    catname = aRow["enname"].ToString().Trim();
                }
                else
                {
                    catname = aRow["enname"].ToString().Trim() + " " + (boolConfig("SampleChimeseTexT") ? TurnSampleCH(aRow["cncatagoryname"].ToString()) : aRow["cncatagoryname"].ToString());
                }
            }
			// These third-language overrides sit outside the if/else above, so they also apply
			// when the two names matched and only enname had been chosen.
			if (aRow != null && Lang3 && LangStatus == 3)
			{
				string strTemp =aRow["cncatagoryname"].ToString();
				int index =strTemp.IndexOf (config("ThirdLanguageSeparator"));
				if (index!=-1)
					catname =aRow["enname"].ToString().Trim ()+" " +strTemp.Substring(index+1);
			}
			if (aRow != null && Lang3 && LangStatus == 1)
			{
				string strTemp =aRow["cncatagoryname"].ToString();
				int index =strTemp.IndexOf (config("ThirdLanguageSeparator"));
				if (index!=-1)
					catname =aRow["enname"].ToString().Trim ()+" " +strTemp.Substring(0,index);
			}
            return catname;
        }

        /// <summary>
        /// Returns a single language: enname when Enlang is true or cncatagoryname is blank,
        /// otherwise the Chinese text. The Lang3 overrides below still return "enname" plus one
        /// side of the separator whenever it is present, so in that case the result holds both
        /// languages whatever Enlang says.
        /// </summary>
        public static string getMenuCataName(int CataId, bool Enlang)
        {
            string catname = "";
            if (menucattable.Rows.Count == 0) loadMENUtable();
            System.Data.DataRow aRow = menucattable.Rows.Find(CataId);
            if (aRow == null)
            {
                catname = "N/A";
            }
            else
            {
                if (Enlang || aRow["cncatagoryname"].ToString().Trim().Length == 0)
                {
                    catname = aRow["enname"].ToString().Trim();
                }
                else
                {
                    catname = boolConfig("SampleChimeseTexT") ? TurnSampleCH(aRow["cncatagoryname"].ToString()) : aRow["cncatagoryname"].ToString();
                }
            }
			if (aRow != null && Lang3 && LangStatus == 3)
			{
				string strTemp =aRow["cncatagoryname"].ToString();
				int index =strTemp.IndexOf (config("ThirdLanguageSeparator"));
				if (index!=-1)
					catname =aRow["enname"].ToString().Trim ()+" " +strTemp.Substring(index+1);
			}
			if (aRow != null && Lang3 && LangStatus == 1)
			{
				string strTemp =aRow["cncatagoryname"].ToString();
				int index =strTemp.IndexOf (config("ThirdLanguageSeparator"));
				if (index!=-1)
					catname =aRow["enname"].ToString().Trim ()+" " +strTemp.Substring(0,index);
			}
            return catname;
        }

		/// <summary>
		/// Returns true with rname set when the special should print on PrinterID. Returns false
		/// when the special is excluded for that printer or not found; only the not-found case
		/// writes "N/A" into rname. specialdatatable is searched first, and findspecial is the
		/// fallback that fills both print names and the exclusion list.
		/// </summary>
		public static bool getspecialname(int spid, ref string rname,int PrinterID,int enlanguage)
		{
			//先通过ID在特殊菜里面查找
			System.Data.DataRow aRow = specialdatatable.Rows.Find(spid);
			string Cn_Print_Name = "";
			string En_Print_Name = "";
			if (aRow == null)
			{
				//如果没有找到，在主特殊菜表中查找
				string spmNotPrintTo = "";
				if (findspecial (spid, ref Cn_Print_Name, ref En_Print_Name,ref spmNotPrintTo))
				{
					//如果找到
					if (spmNotPrintTo.IndexOf(PrinterID.ToString ())>=0 &&spmNotPrintTo !="" )
					{
						return false;
					}
					else
					{
						//判断是不是显示中英文
						if (enlanguage ==0)
						{
							rname = Cn_Print_Name;
						}
						else
						{
							rname = En_Print_Name ;
							if (rname.Trim().Length ==0)               //如果为英文为空,显示中文名称
								rname =Cn_Print_Name; 
						}
						return true;
					}
				}else
				{
					rname = "N/A";
					return false;
				}
			}
			else
			{
				//如果找到
				if (aRow["NotPrintTo"].ToString().IndexOf (PrinterID.ToString ())>=0 &&aRow["NotPrintTo"].ToString().Trim() !="" )
				{
					return false;
				}
				else
				{
					//判断是不是显示中英文
					string tagstring;
					// Here enlanguage 0 reads the enContent column and any other value reads
					// Content; a blank result falls back to enContent.
					if (enlanguage==0)
					{
						tagstring ="enContent";
					}
					else
					{
						tagstring ="Content";
					}
					rname = aRow[tagstring].ToString();
					if (rname.Trim().Length ==0)
						rname =aRow["enContent"].ToString(); 
					// TurnSampleCH runs only for a non-zero enlanguage. The third-language cuts
					// below re-read the raw column, so a cut replaces the converted text. With
					// Content "X|Y" and separator "|", enlanguage 3 gives "Y" and enlanguage 1
					// gives "X".
					if (boolConfig("SampleChimeseTexT")&& enlanguage >0) rname = TurnSampleCH(rname);
                    if (Lang3 && enlanguage ==3)
					{
						string strTemp =aRow[tagstring].ToString();
						int index =strTemp.IndexOf(config("ThirdLanguageSeparator"));
						if (index!=-1)
                            rname =strTemp.Substring(index+1);
					}
					if (Lang3 && enlanguage ==1)
					{
						string strTemp =aRow[tagstring].ToString();
						int index =strTemp.IndexOf (config("ThirdLanguageSeparator"));
						if (index!=-1)
							rname=strTemp.Substring(0,index);
					}
					return true;
				}
			}
		}

		/// <summary>
		/// langId 1 or 3 selects specialMethodCN, optionally passed through TurnSampleCH and then
		/// cut at the separator when Lang3 is on. Any other langId selects specialMethod. Both are
		/// arrays, so a methodId outside their bounds throws IndexOutOfRangeException. The array is
		/// read even for methodId 0, before the result is forced to an empty string.
		/// </summary>
		public static string getSpecialMethod(int methodId, int langId) 
		{
			string methtodName = "";
			if (langId == 1 || langId==3)
			{
				methtodName =boolConfig("SampleChimeseTexT") ? TurnSampleCH(specialMethodCN[methodId]) : specialMethodCN[methodId]   ;
				if (Lang3 && langId ==3)
				{
					int index =methtodName.IndexOf (config("ThirdLanguageSeparator"));
					if (index!=-1)
						methtodName =methtodName.Substring(index+1);
				}
				if (Lang3 && langId ==1)
				{
					int index =methtodName.IndexOf (config("ThirdLanguageSeparator"));
					if (index!=-1)
						methtodName =methtodName.Substring(0,index);
				}
			}else
				methtodName = specialMethod[methodId];
			if (methodId ==0) methtodName="";
			return methtodName;
		}
		/// <summary>
		/// Works like the two-argument overload, but the language comes from the shared enLang flag
		/// and LangStatus instead of a parameter.
		/// </summary>
		public static string getSpecialMethod(int methodId)
		{
			string methtodName = "";
			if (!enLang)
			{
				methtodName = boolConfig("SampleChimeseTexT") ? TurnSampleCH(specialMethodCN[methodId]) : specialMethodCN[methodId];
				if (Lang3 && LangStatus ==3)
				{
					int index =methtodName.IndexOf (config("ThirdLanguageSeparator"));
					if (index!=-1)
						methtodName =methtodName.Substring(index+1);
				}
				if (Lang3 && LangStatus ==1)
				{
					int index =methtodName.IndexOf (config("ThirdLanguageSeparator"));
					if (index!=-1)
						methtodName =methtodName.Substring(0,index);
				}
			}else
				methtodName = specialMethod[methodId];
			if (methodId ==0) methtodName="";
			return methtodName;
		}

		/// <summary>
		/// Returns the shared array itself, not a copy, so a caller that writes into it changes the
		/// names every other caller sees.
		/// </summary>
		public static string[] getSpecialMethodList()
		{
			if (!enLang)
			{
				return specialMethodCN;
			}
			else
				return specialMethod;
		}


		/// <summary>
		/// Rebuilds dtMenuCategoryEatin from the enabled eat-in categories. They are sorted by
		/// showseq when both blnShowSeq and blnHasShowSeq are set, and by MenuCatagoryID otherwise.
		/// Because curPage is fixed at 1, rowStartIndex is 0 and every matching row is added;
		/// icolcount and rowsonepage only feed that start index.
		/// </summary>
		public static void loadMenuCategoryEatin()
		{
			 
			int icolcount =11;          //列的数量
			int nrowCount =2;           //行数
			int curPage=1;
			int topLevelmenucount;
			topLevelmenucount = setSectionRow();
			// With 5 rows in roomdatatable, setSectionRow returns 3, so icolcount becomes 10 and
			// rowsonepage 20.
			icolcount = 13-topLevelmenucount;
			int rowsonepage = icolcount*nrowCount;

			string orderby;

			if (blnShowSeq  && blnHasShowSeq)
			{
				orderby ="showseq";
			}
			else
			{
				orderby="MenuCatagoryID";
			}

			System.Data.DataRow[] aRows =menucattable.Select ("section= "+GlobalConstants.intSectionIdforEatin+" and disabled=0",orderby);

			// Holds the number of matching categories, not a page count, and bounds the loop
			// below.
			totalpagesMCEatin =aRows.Length;

			int rowStartIndex = (curPage-1) * rowsonepage;

			int menucat =0;
			string name;
			int index=0;
			int btnindex=0;
			// Columns added by name alone get the string type, so myindex and curr are stored as
			// text.
			dtMenuCategoryEatin = new System.Data.DataTable (); ;
			dtMenuCategoryEatin.Columns.Add ("name");
			dtMenuCategoryEatin.Columns.Add ("text");
			dtMenuCategoryEatin.Columns.Add ("tagstring");
			dtMenuCategoryEatin.Columns.Add ("myindex");
			dtMenuCategoryEatin.Columns.Add ("curr");

			for(int ii = rowStartIndex; ii < totalpagesMCEatin; ii++) {

				System.Data.DataRow aRow =aRows [ii];


				menucat =System.Convert.ToInt32(aRow["MenuCatagoryID"]);
				index++;
				// myindex is the 1-based position offset by twice topLevelmenucount. With
				// topLevelmenucount 3, the first category gets myindex 7 and curr 1, and the
				// second gets 8 and 2.
				btnindex =index+(topLevelmenucount*2);
				if (enLang)
				{
					name = aRow["EnName"].ToString(); 
				}
				else
				{
					name = boolConfig("SampleChimeseTexT") ? TurnSampleCH(aRow["CNCatagoryName"].ToString()) : aRow["CNCatagoryName"].ToString(); 
					if (Lang3 && LangStatus ==3)
					{
						int spindex =name.IndexOf (config("ThirdLanguageSeparator"));
						if (spindex !=-1)
							name =name.Substring(spindex +1);
					}
					if (Lang3 && LangStatus ==1)
					{
						int spindex =name.IndexOf (config("ThirdLanguageSeparator"));
						if (spindex !=-1)
							name =name.Substring(0,spindex);
					}
				}

				string printseqStr ="";
				// printseq is copied only when both blnHasPrintSeq and blnPrintSeq are true;
				// otherwise tagstring stays empty.
				if (blnHasPrintSeq && blnPrintSeq)
				{
					printseqStr =aRow["printseq"].ToString()  ;
				}
				System.Data.DataRow dr = dtMenuCategoryEatin.NewRow ();
				
				dr["name"]=menucat.ToString();
				dr["text"]=name;
				dr["tagstring"]=printseqStr;
				dr["myindex"]=btnindex;
				dr["curr"]=index;

				dtMenuCategoryEatin.Rows.Add (dr);
				// Each added row is accepted at once, so the table ends with no pending changes.
				dtMenuCategoryEatin.AcceptChanges ();
				 
			}
		}
		/// <summary>
		/// Returns half the roomdatatable row count rounded up, or 0 when there is at most one row:
		/// 5 rows give 3, 4 give 2 and 1 gives 0.
		/// </summary>
		private static int setSectionRow ()
		{
			int topLevelmenucount=0;
			int roomcount =roomdatatable.Rows.Count;
			if (roomcount >1)
			{
				if (roomcount%2 ==1)
				{
					roomcount ++;
				}
				topLevelmenucount =roomcount /2;
			}
			return topLevelmenucount;
		}

		/// <summary>
		/// With flag true, builds dtMenuCategoryCarryout from the enabled carry-out categories in
		/// the same way loadMenuCategoryEatin does for eat-in. With flag false it copies
		/// dtMenuCategoryEatin, so loadMenuCategoryEatin must have run first or Copy is called on
		/// null.
		/// </summary>
		public static void loadMenuCategoryCarryout(bool flag)
		{
			if (flag)
			{
				int icolcount =11;          //列的数量
				int nrowCount =2;           //行数

				int curPage=1;
				int topLevelmenucount ;
                 
				topLevelmenucount = setSectionRow();
				icolcount = 13-topLevelmenucount;
				int rowsonepage = icolcount*nrowCount;
				string orderby;

				if (blnShowSeq &&blnHasShowSeq )
				{
					orderby ="showseq";
				}
				else
				{
					orderby="MenuCatagoryID";
				}

				System.Data.DataRow[] aRows =menucattable.Select ("section= "+GlobalConstants.intSectionIdforCarryout+" and disabled=0", orderby);
				
				totalpagesMCCarryout =aRows.Length;

				int rowStartIndex = (curPage-1) * rowsonepage;

				int menucat1 =0;
				string name;
				int index=0;
				int btnindex=0;
				dtMenuCategoryCarryout = new System.Data.DataTable (); ;
				dtMenuCategoryCarryout.Columns.Add ("name");
				dtMenuCategoryCarryout.Columns.Add ("text");
				dtMenuCategoryCarryout.Columns.Add ("tagstring");
				dtMenuCategoryCarryout.Columns.Add ("myindex");
				dtMenuCategoryCarryout.Columns.Add ("curr");
 
				for(int ii = rowStartIndex; ii < totalpagesMCCarryout; ii++) 
				{
					System.Data.DataRow aRow =aRows [ii];
					menucat1 =System.Convert.ToInt32(aRow["MenuCatagoryID"]);
					index++;
					btnindex =index+(topLevelmenucount*2);
					if (enLang)
					{
						name = aRow["EnName"].ToString(); 
					}
					else
					{
						name = boolConfig("SampleChimeseTexT") ? TurnSampleCH(aRow["CNCatagoryName"].ToString()) : aRow["CNCatagoryName"].ToString(); 
						if (Lang3 && LangStatus ==3)
						{
							int spindex =name.IndexOf (config("ThirdLanguageSeparator"));
							if (spindex !=-1)
								name =name.Substring(spindex +1);
						}
						if (Lang3 && LangStatus ==1)
						{
							int spindex =name.IndexOf (config("ThirdLanguageSeparator"));
							if (spindex !=-1)
								name =name.Substring(0,spindex);
						}
					}

					string printseqStr ="";
					if (blnHasPrintSeq && blnPrintSeq)
					{
						printseqStr =aRow["printseq"].ToString()  ;
					}
					System.Data.DataRow dr = dtMenuCategoryCarryout.NewRow ();
					
					dr["name"]=menucat1.ToString();
					dr["text"]=name;
					dr["tagstring"]=printseqStr;
					dr["myindex"]=btnindex;
					dr["curr"]=index;

					dtMenuCategoryCarryout.Rows.Add (dr);
					dtMenuCategoryCarryout.AcceptChanges ();

				}
			}
			else
			{
				// Copy duplicates both schema and rows into an independent table, so later changes
				// to either table leave the other unchanged.
				dtMenuCategoryCarryout = dtMenuCategoryEatin.Copy () ;
			}
		}

        /// <summary>
        /// Returns true only when the value's trimmed text is exactly "1". "true", "2" and DBNull,
        /// whose text is empty, all give false, and a null argument throws on ToString.
        /// </summary>
        public static bool GetBoolean(object Fieldname)
        {
            bool GetValueSuccess;
            if (Fieldname.ToString().Trim() == "1")
            {
                GetValueSuccess = true;
            }
            else
            {
                GetValueSuccess = false;
            }

            return GetValueSuccess;
        }

		/// <summary>
		/// Finds the dish in menudatatable, loading the table if it is empty and retrying once
		/// after MainLib.loadMENUtable when the ID is missing. A miss returns false with dishprice
		/// 0 and categoryID -1. On a hit, the shared OrderType field picks Price1 when it equals 1
		/// and Price2 for any other value.
		/// </summary>
		public static bool getDishprice(string DishID,int ordertype, ref double dishprice,ref int categoryID)
		{
			//先检查当前档内有无此ID的菜，没有的话读盘查询是否有类别，以及类是否是动态类
			if (menudatatable.Rows.Count ==0) loadSubMenutable();
			System.Data.DataRow aRow =menudatatable.Rows.Find (DishID);
			if (aRow ==null)
			{
				//读盘
				MainLib.loadMENUtable();
				aRow =menudatatable.Rows.Find (DishID);
			}
			if (aRow ==null)
			{
				dishprice =0;
				categoryID=-1;
				return false;
			}
			else
			{
				categoryID =System.Convert.ToInt32(aRow["MenuCatagoryID"]);
				if (OrderType ==1)
				{
					dishprice=System.Convert.ToDouble(aRow["Price1"]);
				}
				else
				{
					dishprice=System.Convert.ToDouble(aRow["Price2"]);
				}
				return true;
			}

        }

        // against pole display
        public static void DisplayLED(object led_Data)
        {
            // Runs as a queued task from customerdisplay, so its argument arrives as object and is
            // cast back. Leading and trailing '$' are stripped from the total, so "$12.50" becomes
            // "12.50", and a blank total becomes "0.00". customerdisplayType 1 and 2 hand the
            // total to the two LED helpers with mode "2"; any other type sends text frames.
            DisplayData DisplayData = (DisplayData)led_Data;
            string curr = "";
            string txt_beizhu = DisplayData.total;
            string txt_totalprice;
            txt_totalprice = txt_beizhu.Trim(new char[1] { '$' });


            if (intConfig("customerdisplayType") == 1)
            {
                if (txt_totalprice.Trim() == "") txt_totalprice = "0.00"; 
                CustomerDisplayLED1(txt_totalprice, "2");
            }
            else if (intConfig("customerdisplayType") == 2)
            {
                if (txt_totalprice.Trim() == "") txt_totalprice = "0.00"; 
                CustomerDisplayLED2(txt_totalprice, "2");
            }
            else
            {
                // In text mode a type-and-price line is built only when price is positive;
                // otherwise the first frame carries just ESC @ and a carriage return.
                if (DisplayData.price > 0)
                    curr = DisplayData.type + ":" + Common.Globals.StringFormat(DisplayData.price, "$0.00");

                if (txt_totalprice.Trim() == "") txt_totalprice = "0.00"; 
                if (Convert.ToDouble(txt_totalprice) > 0)
                {
                    txt_totalprice = "\r\nTotal:$" + txt_totalprice.Trim();
                    setcustomerdisplay("\u001B@\r" + curr);
                    setcustomerdisplay("\u001B@\r" + txt_totalprice);
                }
                else
                {
                    setcustomerdisplay("\u001B@\r" + Common.Globals.rdstr(resname, 20) +
                                    "\rThank You          ");
                }

            }
        }


        /// <summary>
        /// Sends ESC s with the tag, waits 150 ms through Delay, then sends ESC Q A, the data and a
        /// carriage return.
        /// </summary>
        public static void CustomerDisplayLED2(string data, string tag)
        {
            setcustomerdisplay("\u001Bs" + tag);
           
            Delay(150);
            setcustomerdisplay("\u001BQA" + data + "\r");
        }

        /// <summary>
        /// Sends a form feed with the data, then ESC s with the tag, as two writes queued in that
        /// order.
        /// </summary>
        public static void CustomerDisplayLED1(string data, string tag)
        {
            //先发送数据，再发送模式。
            setcustomerdisplay("\u000C" + data);
            setcustomerdisplay("\u001Bs" + tag);
        }

        /// <summary>
        /// Spins until milliSecond ticks of Environment.TickCount have passed, without sleeping. It
        /// calls Application.DoEvents on each pass, so the calling thread's Windows Forms messages
        /// keep being handled during the wait.
        /// </summary>
        public static void Delay(int milliSecond)
        {
            int start = Environment.TickCount;
            while (Math.Abs(Environment.TickCount - start) < milliSecond)
            {
                System.Windows.Forms.Application.DoEvents();
            }
        }

        /// <summary>
        /// An empty customerdisplayport setting turns the display off. Each write goes out on a
        /// background thread so the caller never blocks on the serial port, after the one before it,
        /// so the display has one writer at a time and gets the writes in the order they were made.
        /// </summary>
        static System.Threading.Tasks.Task displayWrites = System.Threading.Tasks.Task.FromResult(0);
        /// <summary>
        /// The lock makes reading displayWrites and replacing it with the new continuation one
        /// step, so two callers cannot chain onto the same predecessor and run side by side.
        /// </summary>
        static readonly object displayLock = new object();
        /// <summary>
        /// Reads customerdisplayport on every call, so a changed setting takes effect on the next
        /// write, and an empty port queues nothing. The port and text are captured in this call's
        /// own putData, so later calls cannot change what a queued write sends.
        /// </summary>
        public static void setcustomerdisplay(string str)
        {
            string ledstr;
            ledstr = config("customerdisplayport");

            if (ledstr == string.Empty) return;

            putData pData = default(putData);
            pData.port = ledstr;
            pData.data = str;

            // ContinueWith without options runs the next write after the previous task finishes,
            // whether it completed or faulted, so one failing task does not stop the queue.
            lock (displayLock) displayWrites = displayWrites.ContinueWith(t => putPortStr(pData));
        }

        /// <summary>
        /// Queues DisplayLED onto the same chain as plain writes, after everything already queued.
        /// DisplayLED queues its own frames through setcustomerdisplay while it runs. Those frames
        /// reach the port only after the DisplayLED task ends, behind anything other callers queued
        /// in the meantime.
        /// </summary>
        public static void customerdisplay(double price, string strTotal, string Atype)
        {
            string ledstr;
            ledstr = config("customerdisplayport");

            if (ledstr == string.Empty) return;
            DisplayData led_Data = default(DisplayData);
            led_Data.price = price;
            led_Data.total = strTotal;
            led_Data.type = Atype;
            lock (displayLock) displayWrites = displayWrites.ContinueWith(t => DisplayLED(led_Data));
        }

        /// <summary>
        /// Unwraps the queued putData and skips an empty port before the real write.
        /// </summary>
        public static void putPortStr(object pData)
        {
            putData objData = (putData)pData;
            if (objData.port == string.Empty) return;
            putPortStr(objData.port, objData.data);
        }


        /// <summary>
        /// Opens the port for each write and closes it again. When customerdisplayType is above 0,
        /// the port is set to 2400 baud, 8 data bits, no parity and 1 stop bit. Otherwise
        /// Open(false) is called and no line parameters are set here. Both branches use
        /// Common.ComHandler through the alias, and any exception is logged by its message and not
        /// rethrown.
        /// </summary>
        public static void putPortStr(string port, string str)
        {
            if (port == string.Empty) return;
            try
            {
                if (intConfig("customerdisplayType") > 0)
                {
                    Common.ComHandler com = new Common.ComHandler();
                    com.Port = port;
                    com.BaudRate = 2400;
                    com.DataBit = 8;
                    com.Parity = Common.ComHandler.DataParity.Parity_None;
                    com.StopBit = Common.ComHandler.DataStopBit.StopBit_1;
                    com.Open();
                    com.Write(str);
                    com.Close();
                }
                else
                {
                    ComHandler com = new ComHandler();

                    com.Port = port;
                    com.Open(false);
                    com.Write(str);
                    com.Close();
                }
            }
            catch (Exception ex)
            {
                GlobalFunctions.WriteWarningLog(ex.Message);
            }
        }

		/// <summary>
		/// 读取菜的类别ID
		/// </summary>
		/// <param name="DishID"></param>
		/// <returns></returns>
		public static int getmenucatid(string DishID)
		{
			//从表中取得
			if (menudatatable.Rows.Count ==0) loadSubMenutable();
			// Returns the dish's category, -1 when the dish or its category value is missing, and
			// -2 when the category is 0 and the parent link is blank or names the dish itself. Any
			// other category of 0 follows parentid recursively. For example, dish "A" with
			// category 0 and parent "B", where B has category 5, returns 5.
			System.Data.DataRow aRow =menudatatable.Rows.Find (DishID);
			if (aRow ==null)
			{
				return -1;          //在菜单中没有找到！！
			}else
			{
				// Checked before the conversion because Convert.ToInt32 throws on DBNull or an
				// empty string.
				if (aRow["MenuCatagoryID"].ToString ().Trim().Length  ==0)
					return -1;          //在菜单中没有找到类别，返回负1
				
				int categoryId =System.Convert.ToInt32 (aRow["MenuCatagoryID"]);
				if (categoryId !=0)
				{
					return categoryId;
				}
				else
				{
					string parentid =aRow["parentid"].ToString();
					if (parentid == DishID)
					{
						return -2;
					}
					else if(parentid.Trim().Length == 0)
					{
						return -2;
					}
					else
						return getmenucatid(parentid);//递进查询其子
				}
			}
		}



		/// <summary>
		/// Returns the section column of category CatID, or 0 when the category is not in
		/// menucattable; a blank section value throws on conversion.
		/// </summary>
		public static int getSectionId(int CatID)
		{
			int SectionId = 0;
			System.Data.DataRow aRow =menucattable.Rows.Find (CatID);
			if (aRow==null)
			{
				SectionId=0;
			}else
			{
				SectionId =System.Convert.ToInt32(aRow["section"].ToString() );
			}
			return SectionId ;
		}

		/// <summary>
		/// Chains getmenucatid into the category lookup, so its -1 and -2 results find no row
		/// unless menucattable holds those keys, giving section 0.
		/// </summary>
		public static int getDishSectionId(string DishID)
		{
			int SectionId = 0;
			System.Data.DataRow aRow =menucattable.Rows.Find (getmenucatid (DishID));
			if (aRow==null)
			{
				SectionId=0;
			}else
			{
				SectionId =System.Convert.ToInt32(aRow["section"].ToString() );
			}
			return SectionId ;
			
		}

        /// <summary>
        /// Shows a section as "enname cnname", or as enname alone when both names match
        /// case-insensitively after trimming. Unlike getMenuCataName, the third-language cuts here
        /// apply only in the two-name case.
        /// </summary>
        public static string getSectionName(int SectionId)
        {
            string roomname = "";
            System.Data.DataRow aRow = roomdatatable.Rows.Find(SectionId);
            if (aRow == null)
            {
                roomname = "N/A";
            }
            else
            {
                if (aRow["enname"].ToString().Trim().ToLower() == aRow["cnname"].ToString().Trim().ToLower())
                {
                    roomname = aRow["enname"].ToString().Trim();
                }
                else
                {
                    roomname = aRow["enname"].ToString().Trim() + " " + (boolConfig("SampleChimeseTexT") ? TurnSampleCH(aRow["cnname"].ToString()) : aRow["cnname"].ToString());
					if (Lang3 && LangStatus ==3)
					{
						string strTemp =aRow["cnname"].ToString();
						int index =strTemp.IndexOf (config("ThirdLanguageSeparator"));
						if (index!=-1)
							roomname =aRow["enname"].ToString().Trim ()+" " +strTemp.Substring(index+1);
					}
					if (Lang3 && LangStatus ==1)
					{
						string strTemp =aRow["cnname"].ToString();
						int index =strTemp.IndexOf (config("ThirdLanguageSeparator"));
						if (index!=-1)
							roomname =aRow["enname"].ToString().Trim ()+" " +strTemp.Substring(0,index);
					}
                }
            }
            return roomname;
        }

        /// <summary>
        /// Returns enname when enLang is set and the Chinese name otherwise. The cuts below still
        /// build "enname" plus one side of cnname whenever Lang3 is on and the separator is
        /// present, even under enLang.
        /// </summary>
        public static string getSectionName2(int SectionId)
        {
            string roomname = "";
            System.Data.DataRow aRow = roomdatatable.Rows.Find(SectionId);
            if (aRow == null)
            {
                roomname = "N/A";
            }
            else
            {
                roomname = enLang ? aRow["enname"].ToString().Trim() : (boolConfig("SampleChimeseTexT") ? TurnSampleCH(aRow["cnname"].ToString()) : aRow["cnname"].ToString());
				if (Lang3 && LangStatus ==3)
				{
					string strTemp =aRow["cnname"].ToString();
					int index =strTemp.IndexOf (config("ThirdLanguageSeparator"));
					if (index!=-1)
						roomname =aRow["enname"].ToString().Trim ()+" " +strTemp.Substring(index+1);
				}
				if (Lang3 && LangStatus ==1)
				{
					string strTemp =aRow["cnname"].ToString();
					int index =strTemp.IndexOf (config("ThirdLanguageSeparator"));
					if (index!=-1)
						roomname =aRow["enname"].ToString().Trim ()+" " +strTemp.Substring(0,index);
				}
            }
            return roomname;
        }


        /// <summary>
        /// Returns the trimmed ItemDesc, or an empty string when isScale is off or the dish is not
        /// found. The dish table is loaded before the config check, so an empty table is filled
        /// even when the result will be empty.
        /// </summary>
        public static string get_DishDesc(string DishID)
        {
            if (menudatatable.Rows.Count == 0) loadSubMenutable();
            System.Data.DataRow aRow = menudatatable.Rows.Find(DishID);

            string DishDesc = string.Empty;
            if (!boolConfig("isScale"))
                return DishDesc;

            if (aRow != null)
            {
                DishDesc  = aRow["ItemDesc"].ToString().Trim();
            }
            return DishDesc;
        }

        /// <summary>
        /// Joins the trimmed smPic and lgPic columns. Both present gives "sm\r\nlg", one present
        /// gives that one alone, and neither or a missing dish gives an empty string.
        /// </summary>
        public static string get_DishDesc2(string DishID)
        {
            if (menudatatable.Rows.Count == 0) loadSubMenutable();
            System.Data.DataRow aRow = menudatatable.Rows.Find(DishID);

            string DishDesc = string.Empty;
            string DishDesc2 = string.Empty;
            if (aRow != null)
            {
                DishDesc = aRow["smPic"].ToString().Trim();
                DishDesc2 = aRow["lgPic"].ToString().Trim();

                if (DishDesc.Length > 0 && DishDesc2.Length > 0)
                    DishDesc = DishDesc + "\r\n" + DishDesc2;

                if (DishDesc.Length == 0 && DishDesc2.Length > 0)
                    DishDesc = DishDesc2;
            }

            return DishDesc;

        }

		/// <summary>
		/// 取电子称的重量
		/// </summary>
		/// <param name="weight"></param>
		public static void SetScaleWeight(double weight)
		{
			// Stores the weight in the shared DScaleWeight that GetScaleWeight polls.
			DScaleWeight = 0 ;
			DScaleWeight = weight ;
		}
		/// <summary>
		/// 判断是否称重商品
		/// </summary>
		/// <param name="itemDesc"></param>
		/// <returns></returns>
		public static bool IsScaleItem(string itemDesc)
		{
			// Returns true only when isScale is on, ScaleUnit is non-empty and itemDesc contains
			// that text; with ScaleUnit "lb", "0.5 lb" is a scale item. A null itemDesc throws
			// once both settings are present.
			bool isWeighed=false ;
            if (!CNN.boolConfig("isScale")) 
            {
                return isWeighed;
            }

			string strUnit=CNN.config("ScaleUnit");  //Scale Check Name
			if (strUnit.Length ==0)
				return isWeighed;

            if (itemDesc.IndexOf(strUnit) !=-1  )    //称重菜
			{
				isWeighed=true ;
			}
			return isWeighed;
		}
		/// <summary>
		/// Blocks the calling thread. It clears DScaleWeight and sleeps a fixed 500 ms. Then, up to
		/// five times, it calls frmMaster.ScaleReadPort and sleeps interval, stopping early once
		/// DScaleWeight is non-zero. With interval 200 that is at most 500 + 5 × 200 = 1500 ms of
		/// sleeping, and an interval of 0 is treated as 500.
		/// </summary>
		public static void GetScaleWeight(int interval)
		{
			DScaleWeight= 0 ;
			if (DScaleWeight!=0) return ;
			if (interval ==0)
			{
				interval=500;       //缺省500ms
			}
			System.Threading.Thread.Sleep (500);
			int runControl=5;       //运行5次，退出
			do
			{
                frmMaster.ScaleReadPort();      //驱动Port接收
				System.Threading.Thread.Sleep (interval);
				runControl-=1;
			} while(DScaleWeight==0 && runControl>0 );
		}

		/// <summary>
		/// split item name
		/// </summary>
		/// <returns></returns>
		public static string Split_Name()
		{
			// Uses the shared splitbagid as the dish ID and returns its English or Chinese name
			// according to enLang, with every '*' removed and the ends trimmed. Under Lang3 the
			// Chinese name is already the part before the separator.
			string cnname="";
			string enname="";
			string orthername="";
			string name;
			get_DishName (CNN.splitbagid,ref cnname,ref enname,ref orthername);
			
			if (enLang)
				name=enname;
			else
				name=cnname;
			return name.Replace ("*","").Trim ();
		}
        /// <summary>
        /// //得到菜的名称-源名称
        /// </summary>
        /// <param name="DishID"></param>
        public static void get_DishName(string DishID, ref string cnDishName, ref string enDishName, ref string otherName)
        {
            // Fills the Chinese, English and other names for DishID, retrying after
            // MainLib.loadMENUtable when the ID is missing. If the row is still missing, the reads
            // in the try blocks throw on the null row and the catches leave all three names as
            // "N/A". Under Lang3, a Chinese name "X|Y" with separator "|" splits into cnDishName
            // "X" and otherName "Y"; without a separator, otherName is the English name.
            if (menudatatable.Rows.Count == 0) loadSubMenutable();
            System.Data.DataRow aRow = menudatatable.Rows.Find(DishID);
			if (aRow ==null)           //会有这样的问题，在分项的10011分项菜，可能类别中下没有此ID
			{
				MainLib.loadMENUtable();
				aRow =menudatatable.Rows.Find(DishID);
			}

			if (aRow ==null)
			{
				cnDishName="N/A";
				enDishName="N/A";
				otherName="N/A";
			}
            try
            {	
                cnDishName = boolConfig("SampleChimeseTexT") ? TurnSampleCH(aRow["CnDishName"].ToString()) : aRow["cnDishName"].ToString();
                otherName = aRow["enDishName"].ToString();
				if (Lang3) 
				{
					int index =cnDishName.IndexOf (config("ThirdLanguageSeparator"));
					if (index !=-1) 
						otherName = cnDishName.Substring (index+1);
					if (index !=-1) 
						cnDishName =cnDishName.Substring (0,index);
				}
            }
            catch (Exception)
            {
                cnDishName = "N/A";
                otherName = "N/A";
            }
            try
            {
                enDishName = aRow["enDishName"].ToString();
            }
            catch (Exception)
            {
                enDishName = "N/A";
            }
        }
		/// <summary>
		/// Returns true only when the dish exists, some dish row has nextcat equal to the dish's
		/// category, and that category has disabled=1 in menucattable. The category comes from
		/// getmenucatid, so -1 or -2 go into the filter unchanged.
		/// </summary>
		public static bool isJumpSubItem(string DishID)
		{
			if (menudatatable.Rows.Count ==0) loadSubMenutable();
			bool result =false;
			int CatID =-1;
			System.Data.DataRow aRow =menudatatable.Rows.Find (DishID);
			if (aRow ==null) 
			{
				result=false;
			}else
			{
				CatID =getmenucatid(DishID) ;
				System.Data.DataRow[] NextRows =menudatatable.Select (" nextcat="+CatID.ToString ());
				if (NextRows.Length >0)
				{
					//判断这个类是否disabled
					System.Data.DataRow[] enabledcat =menucattable.Select (" disabled =1 and " +" menucatagoryid ="+CatID.ToString ());
					if (enabledcat .Length >0)
						result =true;
				}
			}
			return result;
			
		}

		/// <summary>
		/// Reads the dish straight from the submenu table in MySQL instead of the cached
		/// menudatatable. The ID is escaped with MySqlHelper.EscapeString, and a null ID becomes an
		/// empty string. When no row is found, name is "No Name" and the two flags keep the values
		/// the caller passed.
		/// </summary>
		public static bool findDish(string DishID, ref string name,ref bool isSubItem ,ref bool isComboDish )
		{
			MyDBC myDbc =new MyDBC ();
			string condition="select *   from submenu  where submenuID = '"+ MySql.Data.MySqlClient.MySqlHelper.EscapeString(DishID ?? "") +"'";
			System.Data.DataTable dt=new System.Data.DataTable ();
			myDbc.TableFill (myDbc.Mysqlconn,condition,ref dt);
			// The connection is closed and disposed right after the fill, since the rest of the
			// method works only on dt.
			myDbc.Mysqlconn.Close ();
			myDbc.Mysqlconn.Dispose ();
			myDbc =null ;
			if (dt.Rows.Count == 0)
			{
				name = "No Name";
				return false;
			}
			else
			{
				// enLang gives EnDishName. Otherwise the Chinese name is used, passed through
				// TurnSampleCH when set and falling back to English when blank, then cut at the
				// separator according to LangStatus under Lang3.
				if (enLang)
				{
					name =dt.Rows[0]["EnDishName"].ToString();
				}
				else
				{
					name =boolConfig("SampleChimeseTexT") ? TurnSampleCH(dt.Rows[0]["CnDishName"].ToString()) : dt.Rows[0]["CnDishName"].ToString();
					if (name.Trim().Length==0) name =dt.Rows[0]["EnDishName"].ToString();
					if (Lang3 && LangStatus ==3)
					{
						int index = name.IndexOf (config("ThirdLanguageSeparator"));
						if (index!=-1)
							name =name.Substring (index+1);
					}
					if (Lang3 && LangStatus ==1)
					{
						int index = name.IndexOf (config("ThirdLanguageSeparator"));
						if (index!=-1)
							name =name.Substring (0,index);
					}
				}
				// A missing or unreadable column makes a flag false instead of failing the lookup.
				try
				{
					isSubItem=GetBoolean(dt.Rows[0]["issubitem"]);
				}
				catch(Exception)
				{
					isSubItem =false;
				}
				try
				{
					isComboDish = GetBoolean(dt.Rows[0]["iscombodish"]);
				}
				catch(Exception)
				{
					isComboDish =false ;
				}
				return true;

			}
		}



        /// <summary>
        /// Gives the same result as findDish but from the cached menudatatable, loading it when
        /// empty and retrying once after MainLib.loadMENUtable. An empty ID returns false at once
        /// with "No Name" and both flags cleared, while a null ID throws on Length. English names
        /// are shortened by ShowShortStr when ShowShortWord is set.
        /// </summary>
        public static bool getDishName(string DishID,ref string name,ref bool isSubItem ,ref bool isComboDish)
        {
            if (DishID.Length == 0) //跳过空声明
            {
                name ="No Name";
                isSubItem = false;
                isComboDish =false;
                return false  ;
            }
            
            ///此方法在开机之前已经完成加载了菜单
            //先检查当前档内有无此ID的菜，没有的话读盘查询是否有类别，以及类是否是动态类
            if (menudatatable.Rows.Count ==0) loadSubMenutable();
            System.Data.DataRow aRow =menudatatable.Rows.Find (DishID);
            if (aRow ==null)
            {
                //读盘
                MainLib.loadMENUtable();
                aRow =menudatatable.Rows.Find (DishID);
            }

			if (aRow==null)
			{
				name="No Name";
				isSubItem=false;
				isComboDish=false;
				return false;
			}
            else
            {

				if (enLang)
				{
					name =aRow["EnDishName"].ToString();
					if (boolConfig("ShowShortWord"))
						name =ShowShortStr(name);
				}
				else
				{
					name =boolConfig("SampleChimeseTexT") ? TurnSampleCH(aRow["CnDishName"].ToString()) : aRow["CnDishName"].ToString();
					if (name.Trim().Length==0) name =aRow["EnDishName"].ToString();
					if (Lang3 && LangStatus ==3)
					{
						int index = name.IndexOf (config("ThirdLanguageSeparator"));
						if (index !=-1) 
							name =name.Substring (index+1);
					}
					if (Lang3 && LangStatus ==1)
					{
						int index = name.IndexOf (config("ThirdLanguageSeparator"));
						if (index !=-1) 
							name =name.Substring (0,index);
					}
				}
                try
                {
                    isSubItem=GetBoolean(aRow["issubitem"]);
                }
                catch(Exception)
                {
                    isSubItem =false;
                }
                try
                {
                    isComboDish = GetBoolean(aRow["iscombodish"]);
                }
                catch(Exception)
                {
                    isComboDish =false ;
                }
                return true ;
            }

        }

        /// <summary>
        /// Also returns the category in catID and handles IDs that end in a capital letter. The
        /// three fixed IDs 13001A, 13001B and 13001C are looked up as given. Other IDs are looked
        /// up first; a miss on every path returns false with catID -1.
        /// </summary>
        public static bool getDishName(string DishID, ref string name, ref bool isSubItem, ref bool isComboDish,ref int catID)
        {
            if (DishID.Length == 0) //跳过空声明
            {
                name = "No Name";
                isSubItem = false;
                isComboDish = false;
                catID = -1; ;
                return false;
            }

            //菜单中有没有最后是字母的dish，而且key是不存在的。所以需要先判断，再找不到时，在…

            System.Text.RegularExpressions.Regex regex = new System.Text.RegularExpressions.Regex(@"[A-Z]$");
            ///此方法在开机之前已经完成加载了菜单
            //先检查当前档内有无此ID的菜，没有的话读盘查询是否有类别，以及类是否是动态类
            if (menudatatable.Rows.Count == 0) loadSubMenutable();

            System.Data.DataRow aRow=null;

            if (DishID.Equals("13001A") || DishID.Equals("13001B") || DishID.Equals("13001C")) // special case for combo DT002
            {
                aRow = menudatatable.Rows.Find(DishID);
                if (aRow == null)
                {
                    //读盘
                    MainLib.loadMENUtable();
                    aRow = menudatatable.Rows.Find(DishID);
                }

            }
            else
            {
                //菜单存储的是原来的ID
                isComboDish = false;
                aRow = menudatatable.Rows.Find(DishID);
                if (aRow == null)
                {
                    //读盘
                    MainLib.loadMENUtable();
                    aRow = menudatatable.Rows.Find(DishID);
                }
                if (aRow != null)
                {
                    // isComboDish is read here outside any try, unlike the final read, so a
                    // missing iscombodish column throws at this point.
                    isComboDish = GetBoolean(aRow["iscombodish"]);
                }

                //如果是组合菜，（数字+字母），则要截断
                if (regex.IsMatch(DishID) && !isComboDish)
                {
                    // Reached only when the ID ends in A–Z, which the case-sensitive pattern
                    // requires, and isComboDish is false, including when no row was found. The
                    // lookup then drops the last character, so "12345B" becomes "12345", and the
                    // result replaces any row found for the full ID.
                    string Submenuid = DishID.Substring(0, DishID.Length - 1);
                    aRow = menudatatable.Rows.Find(Submenuid);
                }
            }
            if (aRow == null)
            {
                name = "No Name";
                isSubItem = false;
                isComboDish = false;
                catID = -1;
                return false;
            }
            else
            {
                if (enLang)
                {
                    name = aRow["EnDishName"].ToString();
                    if (boolConfig("ShowShortWord"))
                        name = ShowShortStr(name);
                }
                else
                {
                    name = boolConfig("SampleChimeseTexT") ? TurnSampleCH(aRow["CnDishName"].ToString()) : aRow["CnDishName"].ToString();
                    if (name.Trim().Length == 0) name = aRow["EnDishName"].ToString();
                    if (Lang3 && LangStatus == 3)
                    {
                        int index = name.IndexOf(config("ThirdLanguageSeparator"));
                        if (index != -1)
                            name = name.Substring(index + 1);
                    }
                    if (Lang3 && LangStatus == 1)
                    {
                        int index = name.IndexOf(config("ThirdLanguageSeparator"));
                        if (index != -1)
                            name = name.Substring(0, index);
                    }
                }

                // catID is converted outside any try, so a DBNull MenuCatagoryID throws
                // InvalidCastException. isComboDish is then read again from the final row.
                catID = System.Convert.ToInt32(aRow["MenuCatagoryID"]);
                try
                {
                    isSubItem = GetBoolean(aRow["issubitem"]);
                }
                catch (Exception)
                {
                    isSubItem = false;
                }
                try
                {
                    isComboDish = GetBoolean(aRow["iscombodish"]);
                }
                catch (Exception)
                {
                    isComboDish = false;
                }
                return true;
            }

        }
    }
}

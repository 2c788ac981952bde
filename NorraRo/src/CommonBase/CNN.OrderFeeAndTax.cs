/*
 * Computes order totals and per-class taxes, resolves dish categories, names and
 * special-instruction text from the static tables menudatatable, menucattable and
 * specialdatatable, reads customer and coupon data from the database, and lays out text and
 * separators for printing. A dish's tax class comes from getTaxType, which uses getmenucatid to
 * climb parent dishes until a nonzero category is found; the fee methods then sort each billable
 * line into one of four buckets taxed at TAX, TAX1, TAX2 and TAX3. For printing, writestring2e
 * wraps text with newLinestr, counts lines with strLinenum and hands both to writeLine2e. The
 * table lookups use Rows.Find, so those tables must be loaded with a primary key first. The
 * CreateNewOrder overloads differ only in the option string they build before delegating.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Data;
using System.Windows.Forms;

namespace CommonBase
{
	/// <summary>
	/// Summary description for CNN.
	/// </summary>
	public partial class CNN  
	{
		//call it when key in the string of the dish, not search the menu this time, and you can get the menucategoryid from the return value
		//when it return -2, it is your keyin DishID
		public static int getmenucatid(string DishID)
		{
			// Looks the dish up by primary key; a blank category cell returns -1, and so does an
			// unknown dish. A DBNull cell also turns into an empty string here, so the blank check
			// keeps Convert.ToInt32 from seeing it.
			DataRow foundrow = menudatatable.Rows.Find(DishID);
			if(foundrow == null)
			{
				return -1;
			}
			if (foundrow["MenuCatagoryID"].ToString().Trim().Length==0)
			{
				return	-1;
			}
			int retint=Convert.ToInt32(foundrow["MenuCatagoryID"]);
			if (retint !=0)
			{
				return retint;
			}
			else
			{
				
				// A category of 0 means the dish inherits one: the lookup repeats on parentid.
				// Example: dish "A12" has category 0 and parent "A1", and "A1" has category 7, so
				// the call returns 7. The self-parent check stops a dish that names itself from
				// recursing forever.
				string parentid=foundrow["parentid"].ToString();
				if (parentid==DishID)
				{return -2;}
				if (parentid.Trim().Length == 0)
				{
					return -2;    
				}
				else    
				{
					return getmenucatid(parentid);
				}
			}
		}

		public static int getmenucatidC(string DishID)
		{
			// Unlike getmenucatid, this reads the category as stored, with no parent walk: -1 for
			// an unknown dish, and 0 when the cell is 0 or cannot be converted, because the
			// swallowed exception leaves retint at 0.
			DataRow foundrow = menudatatable.Rows.Find(DishID);
			int retint = 0;
			if(foundrow == null)
			{
				return -1;
			}
			try {retint = Convert.ToInt32(foundrow["MenuCatagoryID"]);} catch(Exception){} 
			return retint;
		}
		public static int getTaxType(string DishID)
		{
			// Negative results from getmenucatid (-1 or -2) give tax type 0. A missing category
			// row (Find returns null, so indexing throws) or a non-numeric TaxType is caught and
			// also gives 0, so 0 is the default class. The category table is keyed by the category
			// number as a string.
			int menucatid = getmenucatid(DishID);
			if (menucatid>=0)
			{
				try
				{
					DataRow foundrow = menucattable.Rows.Find(menucatid.ToString());
					int tmptaxtype=Convert.ToInt32(foundrow["TaxType"]);			
					return	tmptaxtype;
				}
				catch(Exception )
				{
					return 0;
				}			
			}
			else
			{
				return 0;
			}
		}
		/// <summary>
		/// Resets sum and overwrites taxamount through ref. Rows flagged deleted or freedish add
		/// nothing; every other row adds (fee + dishprice) * quantity to sum, and taxable rows also
		/// add that amount to the bucket for their tax type.
		/// </summary>
		public static void caculateorderfee(DataView orderdetailview, ref double sum, ref double taxamount)
		{
			
			sum =0;
			double tax1sum=0;
			double tax2sum=0;
			double tax3sum=0;
			double tax4sum=0;

			double tax1=0;
			double tax2=0;
			double tax3=0;
			double tax4=0;


			double dishprice=0;
			double quantity=0;
			int tmptaxtype;

			foreach(DataRowView rowview in orderdetailview)
			{
				dishprice=Convert.ToDouble(rowview["dishprice"]);
				quantity=Convert.ToDouble(rowview["quantity"]);
				// The tax type is looked up for every row, including deleted and free rows, before
				// the flags are checked.
				tmptaxtype=getTaxType(Convert.ToString(rowview["DishID"]));
				if (!CNN.GetBoolean(rowview["deleted"]))
				{
					if (!CNN.GetBoolean(rowview["freedish"]))
					{
						// Example: dishprice 8.50, fee 1.00, quantity 2 adds 19.00 to sum.
						sum=sum+(Convert.ToDouble(rowview["fee"])+dishprice)*quantity;
						if (CNN.GetBoolean(rowview["taxable"]))
						{
							// Tax types 0 to 3 map to buckets tax1 to tax4; a row with any other
							// type, or one that is not taxable, counts in sum but in no bucket.
							if(tmptaxtype == 0)
							{
								tax1+=(Convert.ToDouble(rowview["fee"])+dishprice)*quantity;
							}
							else if(tmptaxtype == 1)
							{
								tax2+=(Convert.ToDouble(rowview["fee"])+dishprice)*quantity;
							}
							else if(tmptaxtype == 2)
							{
								tax3+=(Convert.ToDouble(rowview["fee"])+dishprice)*quantity;
							}
							else if(tmptaxtype == 3)
							{
								tax4+=(Convert.ToDouble(rowview["fee"])+dishprice)*quantity;
							}
						}
					}
				}
			}
			// Each bucket is taxed at its own rate, and 0.0001 is added before rounding to cents
			// because Math.Round defaults to round-half-to-even. Example: 10.00 at 0.0625 is
			// 0.625, which would round to 0.62; with the nudge it becomes 0.6251 and rounds to
			// 0.63.
			tax1sum = Math.Round((CNN.TAX*tax1)+0.0001,2);
			tax2sum = Math.Round((CNN.TAX1*tax2)+0.0001,2);
			tax3sum = Math.Round((CNN.TAX2*tax3)+0.0001,2);
			tax4sum = Math.Round((CNN.TAX3*tax4)+0.0001,2);
			// The total tax is the sum of four separately rounded amounts, so it can differ by a
			// cent from rounding the combined tax.
			taxamount=tax1sum+tax2sum+tax3sum+tax4sum;
		}
		
		/// <summary>
		/// Accumulates sum and the four buckets exactly like caculateorderfee, then reduces every
		/// bucket by the share of sum that the discount removes before applying the tax rates.
		/// </summary>
		public static void caculateorderfeeEx(DataView orderdetailview,double discount, ref double sum, ref double taxamount)
		{
			sum =0;
			double tax1sum=0;
			double tax2sum=0;
			double tax3sum=0;
			double tax4sum=0;
			
			double tax1=0;
			double tax2=0;
			double tax3=0;
			double tax4=0;


			double dishprice=0;
			double quantity=0;
			int tmptaxtype;

			foreach(DataRowView rowview in orderdetailview)
			{
				dishprice=Convert.ToDouble(rowview["dishprice"]);
				quantity=Convert.ToDouble(rowview["quantity"]);
				tmptaxtype=getTaxType(Convert.ToString(rowview["DishID"]));

				if (!CNN.GetBoolean(rowview["deleted"]))
				{
					if (!CNN.GetBoolean(rowview["freedish"]))
					{
						sum=sum+(Convert.ToDouble(rowview["fee"])+dishprice)*quantity;
						if (CNN.GetBoolean(rowview["taxable"]))
						{
							if(tmptaxtype == 0)
							{
								tax1+=(Convert.ToDouble(rowview["fee"])+dishprice)*quantity;
							}
							else if(tmptaxtype == 1)
							{
								tax2+=(Convert.ToDouble(rowview["fee"])+dishprice)*quantity;
							}
							else if(tmptaxtype == 2)
							{
								tax3+=(Convert.ToDouble(rowview["fee"])+dishprice)*quantity;
							}
							else if(tmptaxtype == 3)
							{
								tax4+=(Convert.ToDouble(rowview["fee"])+dishprice)*quantity;
							}
						}
					}
				}
			}
			double discount_rate=0;	
			// Capping the discount at sum keeps discount_rate at most 1, so a bucket is never
			// scaled below zero by an oversized discount.
			if (discount>sum*1.00)
			{
				discount=sum*1.00;
			}
			// When nothing is billable, the rate stays 0 rather than dividing by zero.
			if (sum>0)
			{
				discount_rate=discount/sum;
			}
			// Example: sum 50, discount 10 gives rate 0.2; a tax1 bucket of 40 at TAX 0.08 gives
			// 40 * 0.8 * 0.08 = 2.56.
			tax1sum = Math.Round((CNN.TAX*(tax1*(1-discount_rate)))+0.0001,2);
			tax2sum = Math.Round((CNN.TAX1*(tax2*(1-discount_rate)))+0.0001,2);
			tax3sum = Math.Round((CNN.TAX2*(tax3*(1-discount_rate)))+0.0001,2);
			tax4sum = Math.Round((CNN.TAX3*(tax4*(1-discount_rate)))+0.0001,2);
			taxamount=tax1sum+tax2sum+tax3sum+tax4sum;
		}
		
		/// <summary>
		/// Opens its own connection and reads the order row. If vOrderID does not parse, TryParse
		/// leaves orderIdValue at 0 and the query asks for OrderID 0. With no matching row, both
		/// ref outputs are left unchanged.
		/// </summary>
		public static void caculateCoupon(string vOrderID,ref ArrayList vCouponList,ref double vCouponAmount)
		{
			IDbConnection conn=GlobalLib.InitDB(CNN.GetConnectionString());
			long orderIdValue;
			long.TryParse(vOrderID, out orderIdValue);
			string sqlStr1 = "select * from orders where OrderID="+orderIdValue;
			DataTable orderTable = GlobalLib.TableFill(conn, sqlStr1,null);
			if(orderTable.Rows.Count>0)
			{
				DataRow orderRow = orderTable.Rows[0];
				string couponCodes=Convert.ToString(orderRow["CouponCodes"]).Trim();
				// The stored coupon total is rounded to cents with a small upward nudge, and
				// negative totals are clamped to 0.
				vCouponAmount=Math.Round(Convert.ToDouble(orderRow["CouponTotal"])+0.00001,2);
				if (vCouponAmount <0) vCouponAmount =0;
                if (couponCodes.Length > 0)
				{
					// CouponCodes is a comma-separated list. Each trimmed code becomes a new
					// Coupon unless vCouponList already holds one with the same Coupon_Code;
					// duplicates are only logged. The list is appended to, not cleared, so codes
					// added by earlier calls also count as duplicates.
					string[] coupons=couponCodes.Split(',');
					for (int i=0;i<coupons.Length;i++)
					{
						bool bExist=false;
						foreach (NorraRo.Coupon coupon1 in vCouponList)
						{
							if(coupon1.Coupon_Code==coupons[i].Trim())
							{
								bExist=true;
							}
						}
						if(!bExist)
						{
							NorraRo.Coupon coupon=new NorraRo.Coupon(coupons[i].Trim());
							vCouponList.Add(coupon);
						}
						else
						{
							GlobalFunctions.WriteDebugLog("Coupon("+coupons[i].Trim()+") is duplicated in this order.");
						}
					}
				}
			}
			conn.Close();
		}

		/// <summary>
		/// Resets both outputs, then adds amount and tip from every invoice row whose voidflag is
		/// not set.
		/// </summary>
		public static void caculatepaiddishfee(DataView invoicedetailview, ref double amountsum, ref double tipsum)
		{
			amountsum =0;
			tipsum =0;

			double amount=0;
			double tip=0;

			foreach(DataRowView rowview in invoicedetailview)
			{
				amount = Convert.ToDouble(rowview["amount"]);
				tip = Convert.ToDouble(rowview["tip"]);

				if (!CNN.GetBoolean(rowview["voidflag"]))
				{
					amountsum=amountsum+amount;
					tipsum=tipsum+tip;
				}
			}
		}
		/// <summary>
		/// Styles the RadioButton as a push button (Appearance.Button) with no tab stop, at the
		/// given location and size.
		/// </summary>
		public static void SetMyRadioButton(RadioButton mybutton,string Name,string Text,int x,int y,System.Drawing.Size mysize,int i,FlatStyle style)
		{
			mybutton.Size=mysize;
			mybutton.Name=Name;
			mybutton.Text=Text;
			mybutton.TabStop=false;
			mybutton.Location=new Point(x,y);
			mybutton.Appearance=System.Windows.Forms.Appearance.Button;
			// Edition "CUST" takes its font from NorraRo.Temp; every other edition uses
			// defaultfont.
			if(sAppEdition == "CUST")
			{
				mybutton.Font=NorraRo.Temp.CUSTdefaultfont;
			}
			else
			{
				mybutton.Font=defaultfont;
			}
			mybutton.FlatStyle=style;
		}
		/// <summary>
		/// Returns str unchanged when it has at most maxlength characters or fewer than 20 UTF-8
		/// bytes. Otherwise it breaks it into segments of at least 20 UTF-8 bytes, inserting CRLF
		/// plus addstr after each one; maxlength only decides whether wrapping happens, not the
		/// width.
		/// </summary>
		public static string newLinestr(string str, int maxlength, string addstr)
		{
			int len   = str.Length;
            int lenB  = System.Text.Encoding.UTF8.GetBytes(str).Length; 

            if(len <= maxlength) return str;
            if(lenB<20) return str;

			string s1 =  GlobalConstants.CRLF+ addstr;
			int p = 0;
			// p marks where the current segment starts. Example: with 3-byte characters, the 7th
			// character brings the segment to 21 bytes, so the break is inserted after it. After
			// an insert, i and len grow by the inserted length so the loop covers the longer
			// string, and p becomes the index of the last inserted character, where the next
			// measured segment begins.
			for (int i = 1; i <= len; i ++)
			{
				int l = System.Text.Encoding.UTF8.GetBytes(str.Substring(p, i-p)).Length;

				if (l >=20)
				{
					str = str.Insert(i, s1);
					i = i + s1.Length;
					len = len +  s1.Length;
					p = i-1;
				}
			}
			return  str;
		}
		/// <summary>
		/// Null or blank text counts as one line. Otherwise the count is the number of pieces split
		/// on cLF, so a trailing separator adds an empty final line to the count.
		/// </summary>
		public static int strLinenum(string str)
		{
			if (str == null || str.Trim() == String.Empty)
				return 1;
			string[] strlines=str.Split(GlobalConstants.cLF);
			return strlines.Length;
		}

		public static void writestring2e(Graphics e, string str,int maxlength, Font fnt, float xpos, ref float ypos,bool ifcolor = false)
		{
			// Wrapping happens only when the trimmed text's character count differs from its byte
			// count in the default encoding, that is, when some character needs more than one
			// byte; otherwise the original str is printed. writeLine2e receives the line count
			// minus one.
			string strTrim=str.Trim();
			if( strTrim.Length != System.Text.Encoding.Default.GetByteCount(strTrim))
				strTrim=newLinestr(str,maxlength,"  ");
			else
				strTrim=str;
			CNN.writeLine2e(e,strTrim,fnt,strLinenum(strTrim)-1,xpos,ref ypos,ifcolor);
		}
		
		/// <summary>
		/// Counts every character whose code is 128 or above, so it counts every non-ASCII
		/// character. An empty string returns 0 at once.
		/// </summary>
		public static int ChineseNum(string str)
		{
			int result=0;
			if (str.Length == 0)
			{
				return 0;
			}
			for (int  i=0;i<str.Length ;i++ )
			{
				if (Convert.ToInt32(Convert.ToChar(str.Substring(i, 1))) >= Convert.ToInt32(Convert.ToChar(128)))
				{
					result ++ ;
				}
			}
			return result;

		}
		
		/// <summary>
		/// Draws a receipt separator. On OS version 10 with Win10CharLineforPrintTickets set, it
		/// prints a row of dashes in GulimChe through writeLine2e and returns, leaving the advance
		/// of ypos to that call.
		/// </summary>
		public  static void spe2e(Graphics e, ref float ypos)
		{
			if (getOSVersion() == 10 && Win10CharLineforPrintTickets)
			{
				System.Drawing.Font fntDishname0 = new System.Drawing.Font("GulimChe", 10f, System.Drawing.FontStyle.Regular);
				string line1 = "------------------------------------------------------";
				CNN.writeLine2e(e, line1, fntDishname0, 1, 0f, ref ypos, false);
				return;
			}
			e.DrawLine(System.Drawing.Pens.Black,0,ypos+5,300,ypos+5);
			if (ReceiptStyle != "5")
			{
				ypos = ypos + 10;
			}
			else
			{
				ypos = ypos + 5;
			}
		}
		/// <summary>
		/// langId 0 returns the English name; 1 returns the Chinese name; any other value returns
		/// Chinese then English, each followed by CRLF. The Chinese name is the raw cnDishName when
		/// StandChineseLanguage is set, otherwise it goes through TurnSampleCH or TurnTradCH
		/// depending on SampleChineseLanguage. Each name passes by ref through ishot, which can
		/// rewrite it. An unknown dish gives an empty string.
		/// </summary>
		public static string get_DishName(string DishID,int langId)
		{
			DataRow foundrow = menudatatable.Rows.Find(DishID);
			string r_enDishName=string.Empty;
			if(foundrow != null)
			{
				if(langId==0)
				{
					r_enDishName = foundrow["enDishName"].ToString();
					ishot(ref r_enDishName);
				}
				else if(langId==1)
				{
					r_enDishName = (CNN.StandChineseLanguage)?foundrow["cnDishName"].ToString():(CNN.SampleChineseLanguage?CNN.TurnSampleCH(foundrow["CnDishName"].ToString()):CNN.TurnTradCH(foundrow["CnDishName"].ToString()));
					ishot(ref r_enDishName);
				}
				else
				{
					string s1 = (CNN.StandChineseLanguage)?foundrow["cnDishName"].ToString():(CNN.SampleChineseLanguage?CNN.TurnSampleCH(foundrow["CnDishName"].ToString()):CNN.TurnTradCH(foundrow["CnDishName"].ToString()));
					ishot(ref s1);
					string s2 = foundrow["enDishName"].ToString();
					ishot(ref s2);
					r_enDishName = s1 + GlobalConstants.CRLF + s2 + GlobalConstants.CRLF;
				}
			}
			return r_enDishName;
		}
		
		/// <summary>
		/// Returns ItemDesc only when ISScale is true; otherwise it returns an empty string whether
		/// or not the dish exists.
		/// </summary>
		public static string get_DishDesc(string DishID)
		{
			DataRow foundrow = menudatatable.Rows.Find(DishID);
			string r_enDishName=string.Empty;
            //ItemDesc
            if (ISScale == false)
            {
                return r_enDishName;
            }
			if(foundrow != null)
			{
				r_enDishName = foundrow["ItemDesc"].ToString();
			}
			return r_enDishName;
		}

		/// <summary>
		/// An unknown dish yields "N/A" for both names, and either name also becomes "N/A" if
		/// reading it throws. The Chinese name uses the same conversion choice as the other
		/// get_DishName.
		/// </summary>
		public static void get_DishName(string DishID,ref string cnDishName,ref string enDishName)
		{
			DataRow foundrow = menudatatable.Rows.Find(DishID);
			if(foundrow == null) 
			{	
				cnDishName = "N/A";
				enDishName = "N/A";
			}
			try {cnDishName = StandChineseLanguage?foundrow["cnDishName"].ToString():(CNN.SampleChineseLanguage?CNN.TurnSampleCH(foundrow["CnDishName"].ToString()):CNN.TurnTradCH(foundrow["CnDishName"].ToString()));} catch(Exception) {cnDishName = "N/A";}
			
			
			try {enDishName = foundrow["enDishName"].ToString();} catch(Exception) {enDishName = "N/A";}
		}

		/// <summary>
		/// An unknown special sets rname to "N/A" and returns false. For "en-US" the text comes
		/// from enContent; any other language uses Content with the same Chinese conversion as dish
		/// names.
		/// </summary>
		public static bool getspecialname(int spid, ref string rname, string language)
		{
			DataRow foundrow = specialdatatable.Rows.Find(spid);
			if(foundrow == null) 
			{	
				rname = "N/A";
				return false;
			}
			string col;
			if (language == "en-US")
			{
				col = "enContent";
				rname = foundrow[col].ToString();
			}
			else
			{
				col = "Content";
				rname = CNN.StandChineseLanguage?foundrow[col].ToString():(CNN.SampleChineseLanguage?CNN.TurnSampleCH(foundrow[col].ToString()):CNN.TurnTradCH(foundrow[col].ToString()));
			}
			return true;
		}

		/// <summary>
		/// Same as the other overload, but it also returns false, leaving rname unchanged, when
		/// NotPrintTo contains PrinterID. That test is a substring match on the text of the number.
		/// </summary>
		public static bool getspecialname(int spid, ref string rname, int PrinterID, string language)
		{
			DataRow foundrow = specialdatatable.Rows.Find(spid);
			if (foundrow == null) 
			{	
				rname = "N/A";
				return false;
			}

			if ((foundrow["NotPrintTo"].ToString().IndexOf(PrinterID.ToString()) >= 0) && foundrow["NotPrintTo"].ToString().Trim() != "")
			{
				return false;
			}

			string col;
			if (language == "en-US")
			{
				col = "enContent";
				rname = foundrow[col].ToString();
			}
			else
			{
				col = "Content";
				rname = CNN.StandChineseLanguage?foundrow[col].ToString():(CNN.SampleChineseLanguage?CNN.TurnSampleCH(foundrow[col].ToString()):CNN.TurnTradCH(foundrow[col].ToString()));
			}
			return true;
		}

		/// <summary>
		/// Splits specialtext on '\r' only, so with CRLF line ends every piece after the first
		/// begins with '\n'.
		/// </summary>
		public static string[] sptext()
		{
			return specialtext.Split('\r');
		}
		public static string[] sptext2()
		{
			return specialtext2.Split('\r');
		}
        /// <summary>
        /// A customerid of 0 sets only cname, to the default name. Otherwise the zipmap join is
        /// tried first; if it gives no row, the plain customer query is tried, and when that also
        /// finds nothing, customerid is reset to 0 through ref and the other outputs keep their
        /// values.
        /// </summary>
        public static void GetCustomerInfo(System.Data.IDbConnection conn, ref int customerid, ref string cphone, ref string cnote, ref string caddr, ref string ccity, ref string czip, ref String cname, double dcharge)
        {
            
			if(customerid == 0 ) 
            {
                cname= GlobalConstants.strCustomerName;
                return;
            }

			System.Data.DataTable custbyID=new System.Data.DataTable();
			String strSQL="select * from zipmap right join customer on zipmap.zipcode=customer.zip and customer.zip<>'' where customerid=" + customerid;
			custbyID=GlobalLib.TableFill(conn,strSQL,null);
            
			if (custbyID.Rows.Count==0)
			{
				strSQL = "select * from   customer   where customerid=" + customerid;
				custbyID=GlobalLib.TableFill(conn,strSQL,null);
				dcharge=0;
				if (custbyID.Rows.Count==0)
				{
					customerid =0;
				}
				else
				{
					System.Data.DataRow custRow=custbyID.Rows[0];
					cphone = custRow["phone1"].ToString();
					caddr = custRow["street"].ToString();
					ccity = custRow["city"].ToString();
					czip = custRow["zip"].ToString();
					cname = custRow["Name"].ToString();
					cnote = custRow["comments"].ToString();
				}
			}
			else 
			{
				System.Data.DataRow custRow=custbyID.Rows[0];
				cphone = custRow["phone1"].ToString();
				caddr = custRow["street"].ToString();
				ccity = custRow["city"].ToString();
				czip = custRow["zip"].ToString();
				cname = custRow["Name"].ToString();
                cnote = custRow["comments"].ToString();
				if (custRow["charge"] == System.DBNull.Value)
				{
					dcharge = 0;
				}
				else 
				{
					dcharge = Convert.ToDouble(custRow["charge"]);
				}
			}
			// When no street was found, street, city and zip are taken from any customer with the
			// same phone and a non-empty street. Single quotes in the phone are doubled so it
			// stays one SQL literal.
			if (caddr.Trim().Length == 0 && cphone !="")
			{
				strSQL = "select street,city,zip from customer where phone1='" + cphone.Replace("'", "''") + "' and street<>''";
				custbyID=GlobalLib.TableFill(conn,strSQL,null);

				if (custbyID.Rows.Count>0)
				{
					System.Data.DataRow custRow=custbyID.Rows[0];
					caddr = custRow["street"].ToString();
					ccity = custRow["city"].ToString();
					czip = custRow["zip"].ToString();
				}
			}
        }
		/// <summary>
		/// Follows customer.notesID to a customernotes row. It returns English notes when
		/// PackagePrintLanguage is 0, Chinese when it is 1, and otherwise "Chinese(English)". A
		/// missing customer, notesID or notes row gives "", and so does an unreadable column.
		/// </summary>
		public static string GetCustomerOtNotes(System.Data.IDbConnection conn, int customerid)
		{
			string notesid = "";
			string enNotes="";
			string cnNotes="";

			System.Data.DataTable Table=new System.Data.DataTable();
			string strSQL;

			strSQL = "select * from   customer  where  customerid=" + customerid;
			Table=GlobalLib.TableFill(conn,strSQL,null);
			if (Table.Rows.Count==0) return "";
			try {
				notesid = Table.Rows[0]["notesID"].ToString().Trim() ;
			}
			catch(Exception ) {
				notesid = "";
			}

			if (notesid.Length > 0)
			{
				strSQL = "select * from customernotes where notesID = " + notesid;
				Table=GlobalLib.TableFill(conn,strSQL,null);
				if (Table.Rows.Count>0)
				{

					try {
						enNotes = Table.Rows[0]["eNotes"].ToString().Trim();
					}
					catch(Exception ) {
						enNotes = "";
					}
					try {
						cnNotes = Table.Rows[0]["cNotes"].ToString().Trim();
					}
					catch(Exception ) {
						cnNotes = "";
					}
					if (CNN.PackagePrintLanguage == 0) return enNotes;
					if (CNN.PackagePrintLanguage == 1) return cnNotes;
					return cnNotes + "(" + enNotes + ")";
				}else{
					return "";
				}
			}
			else
			{
				return "";
			}
		}

		/// <summary>
		/// Like the other GetCustomerInfo, but it also fills cnote2 and returns dcharge by ref;
		/// dcharge is 0 when charge is DBNull or when the join found no row. cnote2 keeps the
		/// caller's value on the fallback path.
		/// </summary>
		public static void GetCustomerInfo(System.Data.IDbConnection conn, ref int customerid, ref string cphone, ref string cnote, ref string cnote2, ref string caddr, ref string ccity, ref string czip, ref String cname, ref double dcharge)
		{
            
			if(customerid == 0 ) 
			{
				cname= GlobalConstants.strCustomerName;
				return;
			}

			System.Data.DataTable custbyID=new System.Data.DataTable();
			String strSQL="select * from zipmap right join customer on zipmap.zipcode=customer.zip and customer.zip<>'' where customerid=" + customerid;
			custbyID=GlobalLib.TableFill(conn,strSQL,null);
            
			if (custbyID.Rows.Count==0)
			{
				strSQL = "select * from   customer   where customerid=" + customerid;
				custbyID=GlobalLib.TableFill(conn,strSQL,null);
				dcharge=0;
				if (custbyID.Rows.Count==0)
				{
					customerid =0;
				}
				else
				{
					System.Data.DataRow custRow=custbyID.Rows[0];
					cphone = custRow["phone1"].ToString();
					caddr = custRow["street"].ToString();
					ccity = custRow["city"].ToString();
					czip = custRow["zip"].ToString();
					cname = custRow["Name"].ToString();
					cnote = custRow["comments"].ToString();
				}
			}
			else 
			{
				System.Data.DataRow custRow=custbyID.Rows[0];
				cphone = custRow["phone1"].ToString();
				caddr = custRow["street"].ToString();
				ccity = custRow["city"].ToString();
				czip = custRow["zip"].ToString();
				cname = custRow["Name"].ToString();
				cnote = custRow["comments"].ToString();
				// comments2 is read inside a try, so a missing column yields an empty string
				// instead of an exception.
				try{cnote2 = custRow["comments2"].ToString();} catch(Exception) {cnote2 = String.Empty;} 
				if (custRow["charge"] == System.DBNull.Value)
				{
					dcharge = 0;
				}
				else 
				{
					dcharge = Convert.ToDouble(custRow["charge"]);
				}
			}
			if (caddr.Trim().Length == 0 && cphone !="")
			{
				strSQL = "select street,city,zip from customer where phone1='" + cphone.Replace("'", "''") + "' and street<>''";
				custbyID=GlobalLib.TableFill(conn,strSQL,null);

				if (custbyID.Rows.Count>0)
				{
					System.Data.DataRow custRow=custbyID.Rows[0];
					caddr = custRow["street"].ToString();
					ccity = custRow["city"].ToString();
					czip = custRow["zip"].ToString();
				}
			}
			// If cnote2 is still blank, it takes the non-empty comments2 of the same-phone
			// customer with the highest customerid.
			if (cnote2.Trim().Length == 0 && cphone !="")
			{
				strSQL = "select comments2 from customer where phone1='" + cphone.Replace("'", "''") + "' and comments2<>''  order by customerid desc ";
				custbyID=GlobalLib.TableFill(conn,strSQL,null);

				if (custbyID.Rows.Count>0)
				{
					System.Data.DataRow custRow=custbyID.Rows[0];
					cnote2 = custRow["comments2"].ToString();
				}
			}
		}
		
		/// <summary>
		/// Returns the single rate among TAX to TAX3 that exceeds 0.001. If none or several do, it
		/// returns 1111. Example: TAX 0.08 with the others at 0 returns 0.08; TAX 0.08 and TAX1
		/// 0.05 return 1111.
		/// </summary>
		public static double OnlyTAX()
		{
			int iTaxNum=0;
			double iTax=0;
			if (TAX>0.001)
			{
				iTax=TAX;
				iTaxNum=iTaxNum+1;
			}
			if (TAX1>0.001)
			{
				iTax=TAX1;
				iTaxNum=iTaxNum+1;
			}
			if (TAX2>0.001)
			{
				iTax=TAX2;
				iTaxNum=iTaxNum+1;
			}
			if (TAX3>0.001)
			{
				iTax=TAX3;
				iTaxNum=iTaxNum+1;
			}
			if (iTaxNum == 1)
			{
				return iTax;
			}
			return 1111;
		}
		
		/// <summary>
		/// The composite key (DishIDindex, specialid) lets callers use Rows.Find with both values;
		/// setting it throws if the loaded rows repeat a pair.
		/// </summary>
		public static void GetSpecialDetailInfo(System.Data.IDbConnection conn, int OrderID, ref System.Data.DataTable SpecialDetailTable)
		{
			string strSQL = "select  *  from specialdetails   where  oid=" + OrderID;
			SpecialDetailTable=GlobalLib.TableFill(conn,strSQL,null);
			SpecialDetailTable.PrimaryKey = new System.Data.DataColumn[2] {
																			  SpecialDetailTable.Columns["DishIDindex"],
																			  SpecialDetailTable.Columns["specialid"]
																		  };
		}

        /// <summary>
        /// Uses its own connection; seq starts at 0 and holds whatever readfill writes before it is
        /// returned.
        /// </summary>
        public static int GetSpecailSeq(int Spid)
        {
            IDbConnection conn=GlobalLib.InitDB(CNN.GetConnectionString());
            string sqlStr = "select ShowSeq from Special where S_ID = " + Spid;
            int seq = 0;
            GlobalLib.readfill(conn, ref seq, sqlStr);

            conn.Close();
            return seq;
        }

		/// <summary>
		/// Raises TodaysID to the configured daily start number when it is lower, writing back
		/// through ref. Example: start 100 and TodaysID 5 gives 100; TodaysID 120 stays 120.
		/// </summary>
		private static int setTodaysID(ref int TodaysID)
		{
			int ls_intStartNoEveryday = Convert.ToInt32(CNN.intStartNoEveryday);
			if( ls_intStartNoEveryday > TodaysID)
			{
				TodaysID = ls_intStartNoEveryday;
			}
			return TodaysID;
		}
		/// <summary>
		/// Every CreateNewOrder overload builds an option fragment beginning with a space, with
		/// assignments separated by commas, and passes it as strOpt to the overload that takes it;
		/// this one passes an empty fragment.
		/// </summary>
		public static int CreateNewOrder(ref System.Data.IDbConnection conn, ref int OrderID, int OrderType, string tablesid, int server, int cid, System.Windows.Forms.Form frm)
        {
			string strOpt = "";
			return CreateNewOrder(ref conn, ref OrderID, OrderType, tablesid, server, cid, frm,strOpt);
        }
		/// <summary>
		/// add seat
		/// </summary>
        public static int CreateNewOrder(ref System.Data.IDbConnection conn, ref int OrderID, int OrderType, string tablesid, int server, int cid, int numPerson, System.Windows.Forms.Form frm)
		{
			string strOpt = " numperson=" + numPerson;
            return CreateNewOrder(ref conn, ref OrderID, OrderType, tablesid, server, cid, frm,strOpt);
		}
		/// <summary>
		/// append discount field while create a new order;
		/// </summary>
        public static int CreateNewOrder(ref System.Data.IDbConnection conn, ref int OrderID, int OrderType, string tablesid, int server, int cid, double Discount, System.Windows.Forms.Form frm)
        {
			string strOpt = " Discount=" + Discount;
            return CreateNewOrder(ref conn, ref OrderID, OrderType, tablesid, server, cid, frm,strOpt);
        }

		/// <summary>
		/// append discount field while create a new order;
		/// </summary>
        public static int CreateNewOrder(ref System.Data.IDbConnection conn, ref int OrderID, int OrderType, string tablesid, int server, int cid, double Discount, double tipRate, System.Windows.Forms.Form frm)
        {
			// Example: Discount 5 and tipRate 0.15 give " Discount=5, tipRateBeforePay=0.15".
			string strOpt = " Discount=" + Discount+ ", tipRateBeforePay=" + tipRate;
            return CreateNewOrder(ref conn, ref OrderID, OrderType, tablesid, server, cid, frm,strOpt);
        }

		/// <summary>
		/// append Gratuity field while create a new order;
		/// </summary>
        public static int CreateNewOrder(ref System.Data.IDbConnection conn, ref int OrderID, int OrderType, string tablesid, int server, int cid, double Discount, double tipRate, double pGratuity, System.Windows.Forms.Form frm)
        {
			// Same as the previous overload with ", gratuity=" and pGratuity appended.
			string strOpt = " Discount=" + Discount+ ", tipRateBeforePay=" + tipRate + ", gratuity=" + pGratuity;
            return CreateNewOrder(ref conn, ref OrderID, OrderType, tablesid, server, cid, frm, strOpt);
        }


	}
}

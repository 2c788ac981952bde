/*
 * Holds process-wide settings in static fields of the partial class CNN, together with helpers for
 * the business date, order-type labels, invoice rows, amount totals, order-line splitting and
 * Win32 spooler calls. To create an invoice, the code picks an ID from the highest IDs in invoice
 * and credittransinfomps. It picks again while that ID belongs to a different order, then runs the
 * insert. Finally it starts a thread that re-runs the same insert until a select finds the row, or
 * until ten tries have passed. Credit-info writes use the same confirm-and-retry thread. Most
 * helpers read static settings such as mmflag, DefaultLanguage, ManCashier and CouponVersion, so
 * these must be loaded before the helpers are called.
 */
using System;
using System.Data.Odbc;
using System.Xml;
using System.Xml.XPath;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Net;
using System.Data;
using System.Drawing.Printing;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using System.IO.Ports;
namespace CommonBase
{
    public partial class CNN
    {
        public static bool PrintTips;
        public static bool PrintSeparateMap;
        public static string PrintWaitingReceiptMSG;
        public static int KitchenPrintCount;
        public static int PackagePrintCount;
        public static int DeliveryPackagePrintCount;
        public static StreamWriter CreditLogFile;
        public static int PackagePrintLanguage;
        /// <summary>
        /// Used by the one-argument Ordertypes overload: 0 gives the En-side label, 1 gives the
        /// Cn-side label, and any other value gives both.
        /// </summary>
        public static int DefaultLanguage;
        public static bool NoSaleRequiredPassword;
        public static bool EnableQuickCasher;
        public static string currentAreaCode;
        public static double DefaultDeliveryFee;
        public static bool EatInNeedPassword;
        public static bool ChangeOrderNeedAdmin;
        public static bool NotChangeDineinOrderType;
        public static bool PrintCheckReturnToMain;
        public static bool EnablePayment;
        public static bool PrintCheckAfterDineInSend;
        public static bool ShowPaidInPackager;
        public static bool PrintCheckNeedPassword;
        public static bool IsWaiterTempCashier;
        public static bool IsAddAfterSendAll;
        public static bool IsDirectPayWithoutPrintingPackage;
        public static bool NotDineinChangeOrderType;
        public static bool TOGOPrintRed;
        public static bool ForceCreditCardPayment;
        public static int GiftCardVersion;
        public static string paymentflag;
        public static bool showrecieptafterconfirm;
        public static System.Data.DataTable mmtb;
        public static System.Data.DataTable dtMenuCategoryEatin;
        public static System.Data.DataTable dtMenuCategoryCarryout;
        public static int totalpagesMCEatin;
        public static int totalpagesMCCarryout;
        /// <summary>
        /// When 1, both Ordertypes overloads remap the order-type ID and read labels from ebnt/cbnt
        /// instead of OrdertypesEn/OrdertypesCn.
        /// </summary>
        public static int mmflag;
        public static int fontsize;
        public static int fontsizewith;
        public static bool EnableCashRegister;
        public static bool PrintVoidInformationToKitchen;
        public static bool IsSpecialVersion;
        public static bool IsLog4net;
        public static bool IsBarCode;
        public static int orderTypeFilter;
        public static bool GiftDataIsLocal;
        public static bool SetOrderDefaultToInput;
        public static double virate;
        public static double marate;
        /// <summary>
        /// Flag values for the dwMapFlags argument of LCMapString, which are the Win32 mappings to
        /// simplified and traditional Chinese.
        /// </summary>
        private const int LCMAP_SIMPLIFIED_CHINESE = 0x2000000;
        private const int LCMAP_TRADITIONAL_CHINESE = 0x4000000;
        

        /// <summary>
        /// Win32 locale mapping over byte buffers; cchSrc and cchDest give the source and
        /// destination lengths.
        /// </summary>
        [DllImport("kernel32.dll")]
        public static extern int LCMapString(int Locale, int dwMapFlags, byte[] lpSrcStr, int cchSrc, byte[] lpDestStr, int cchDest);
        /// <summary>
        /// Win32 print-spooler entry points. A raw job goes OpenPrinter, StartDocPrinter,
        /// StartPagePrinter, WritePrinter, EndPagePrinter, EndDocPrinter, and the handle from
        /// OpenPrinter must be released with ClosePrinter.
        /// </summary>
        [DllImport("winspool.drv", CharSet = CharSet.Auto)]
        public static extern bool OpenPrinter([MarshalAs(UnmanagedType.LPTStr)] string strPrinterName, out IntPtr ptrPrinter, IntPtr ptrDefalut);
        [DllImport("winspool.drv", CharSet = CharSet.Auto)]
        public static extern bool ClosePrinter(IntPtr ptrPrinter);
        [DllImport("winspool.drv", CharSet = CharSet.Auto)]
        public static extern bool AddJob(IntPtr ptrPrinter, int iLevel, IntPtr ptrJob, int iSize, out int iCpSize);
        [DllImport("winspool.drv", CharSet = CharSet.Auto)]
        public static extern bool ScheduleJob(IntPtr ptrPrinter, int JobID);
        /// <summary>
        /// dwWritten receives the number of bytes the spooler accepted. SetLastError lets a failure
        /// be read with Marshal.GetLastWin32Error.
        /// </summary>
        [DllImport("Winspool.drv", CharSet = CharSet.Unicode, SetLastError = true, ExactSpelling = true, CallingConvention = CallingConvention.StdCall)]
        public static extern bool WritePrinter(IntPtr hPrinter, byte[] pBytes, int dwCount, ref int dwWritten);
        /// <summary>
        /// ExactSpelling turns off the A/W suffix lookup, so the Unicode export StartDocPrinterW is
        /// named explicitly to match CharSet.Unicode and the DOCINFO layout.
        /// </summary>
        [DllImport("Winspool.drv", EntryPoint = "StartDocPrinterW", CharSet = CharSet.Unicode, SetLastError = true, ExactSpelling = true, CallingConvention = CallingConvention.StdCall)]
        public static extern bool StartDocPrinter(IntPtr hPrinter, int level, ref NorraRo.DOCINFO pDI);
        [DllImport("Winspool.drv", CharSet = CharSet.Unicode, SetLastError = true, ExactSpelling = true, CallingConvention = CallingConvention.StdCall)]
        public static extern bool EndDocPrinter(IntPtr hPrinter);
        [DllImport("Winspool.drv", CharSet = CharSet.Unicode, SetLastError = true, ExactSpelling = true, CallingConvention = CallingConvention.StdCall)]
        public static extern bool StartPagePrinter(IntPtr hPrinter);
        [DllImport("Winspool.drv", CharSet = CharSet.Unicode, SetLastError = true, ExactSpelling = true, CallingConvention = CallingConvention.StdCall)]
        public static extern bool EndPagePrinter(IntPtr hPrinter);
        /// <summary>
        /// The Win32 call that sets the process working-set bounds; passing -1 for both sizes asks
        /// Windows to trim the working set.
        /// </summary>
        [DllImport("kernel32.dll")]
        public static extern int SetProcessWorkingSetSize(IntPtr process, int minSize, int maxSize);

        public const double maxDiscountrate = 1.00;
        public const float xpos = 0f;
        public const float scalepos = 30f;

        public static string sAppEdition;
        public static  bool printnote;
        public static string streetname;
        public static string cityname;
        public static string statename;
        public static string zipcode;
        public static string address;
        public static string faxinfo;
        public static string resname; 
        public static string resname2;
        public static string email;
        public static bool  IsPrintShort;
        public static bool  isPrintPackageShort;
        public static bool isPrintCheckShort;
        public static Font LabelFont;
        public static bool IsPrintLogo;
        public static bool isPrintPackageLogo;
        public static bool isPrintCheckLogo;
        public static string PrintLogoAlign;
        public static string PrintLogoVAlign;
        public static int PrintLogoWidth;
        public static int PrintLogoHeigh;
        public static string LogoFilePath;
        public static Image LogoImage;
        public static bool isEatinAdjustPricedChecked;
        public static double eatinAdjustAmount;
        public static bool isWalkinAdjustPricedChecked;
        public static double walkinAdjustAmount;
        public static string OrderPrinterLocation;
        public static string BaseSvcEndpointPrimary;
        public static string BaseSvcEndpointSecondary;
        public static string BaseTxnEndpointPrimary;
        public static string BaseTxnEndpointSecondary;
        public static string BaseDataServicesEndpointPrimary;
        public static string BaseDataServicesEndpointSecondary;
        public static bool QuickCashPayment;

        /// <summary>
        /// Carriage return (13) and space (32) as character constants.
        /// </summary>
        const char EnterChar = (char)13;
        const char SpaceChar = (char)32;
        public const int starter = 1;
        public static string RESTARAUNT;
        public static bool bSendVoidDish;
        public static bool bSendSelectedDish;
        public static bool bSendOrderBeforeClose;
        public static string sSortSpecialBy;
        public static bool bPayWarning;
        public static bool bVoidCCTranxWithInvalidZIP;
        public static bool bShowInvoiceNumberInReports;
        public static int intTableFontSize;
        public static int intStartNoEveryday;
        public static string sprintname;
        public static System.Data.DataTable additionalPackageTB;
        public static int bagprinter;
        public static int reportprinter;
        public static int TodaysIDprinter;
        /// <summary>
        /// Hour at which gettodaydate rolls the business day over; any time before 06:00 still
        /// counts as the previous day.
        /// </summary>
        public const int timeplit = 6;
        public static int cashierid;
        public static string sXChargeLocalTranxFolder;
        public static string TaxCountReportNotes;
        public static string sSignatureImageFolder;

        public static int NumberOfCopyInCashierRegister;
        public static bool IsTDC;
        public static string VCVvalue;
        public static string dbdir;
        public static int dinnerHour;
        public static int dinnerMin;
        public static int IntScaleComPort;
        public static string StrScale;

        /// <summary>
        /// Returns midnight of the business day. At 02:30 on the 10th the hour 2 is below 6, so it
        /// returns the 9th. At 06:00 or later it returns the 10th.
        /// </summary>
        public static DateTime gettodaydate()
        {

            DateTime ndate = DateTime.Now;
            if (ndate.Hour < timeplit)
            {

                return DateTime.Today.AddDays(-1);


            }
            return DateTime.Today;

        }

        public static bool CallIDflag = false;
        public static string ComPortStr;
        public static int[] ComPorts;
        public static string ModemInitString;
        public static bool creditcardpayment=false;
        public static int defaultloadpage = 1;
        public static int defaultphoneOrderType = 0;
        public static string[] Printers;

        /// <summary>
        /// Joins address and phone text with GlobalConstants.sLF when both are set. If address is
        /// null or empty it returns telinfo, even when that is empty too. If only telinfo is empty
        /// it returns address alone.
        /// </summary>
        public static string AddressAndTelInfo
        {
            
            get
            {
                if (address == null || address == String.Empty) { return telinfo; }
                else if (telinfo == null || telinfo == String.Empty) { return address; }
                else { return address + GlobalConstants.sLF + telinfo;}
            
            }
        }

        /// <summary>
        /// Queries the support script under website + subdir with the phone, host name, restaurant
        /// name, zip code and state. It returns true only when the trimmed reply equals one fixed
        /// marker string. Any other reply, or any exception (network error, null field), gives
        /// false.
        /// </summary>
        public static bool GetWebStatus()
        {

            string result = "";
            // getresinfo runs before the restaurant fields below are read into the query.
            getresinfo();
            try
            {
                using (WebClient xmlClient = new WebClient())
                {

                    // The phone is reduced to its bare digits. For example, "Tel: (555) 123-4567"
                    // loses "Tel:", both parentheses, the dash and the spaces, and becomes
                    // "5551234567". Commas are removed from the restaurant name.
                    string myReleaseStatuzQry = website + subdir + "/supportrest.php?tel=" + telinfo.Replace("Tel:", "").Replace("TEL:", "").Replace("(", "").Replace(")", "").Replace("-", "").Replace(" ", "") + "&computer=" + System.Net.Dns.GetHostName() + "&restaurant=" + resname.Replace(",", "") + "&zipcode=" + zipcode + "&state=" + statename;
                    result = xmlClient.DownloadString(myReleaseStatuzQry);
                   
                    if (result.Trim() == "Jalnoto0")
                    {
                        return true;
                    }
                }

            }
            catch
            {
                // A failure from the WebClient or from a null field ends here as false instead of
                // reaching the caller.
                return false;

            }

            return false;

        }
        /// <summary>
        /// Returns a two-element array of latitude and longitude text read from the geocoding
        /// service's XML reply. Both elements stay empty strings when the reply body is blank.
        /// Exceptions from creating or sending the request occur before the try block and reach the
        /// caller.
        /// </summary>
        public static string[] getGeoCoords(string location)
        {
            string[] coords = { "", "" };
            // EscapeDataString makes the free-text location safe as a query value; for example, a
            // space becomes %20.
            string geocodingRequestURL = string.Format("http://maps.google.com/maps/api/geocode/xml?address={0}&sensor=false", Uri.EscapeDataString(location));
            System.Net.HttpWebRequest httpWebRequest = (System.Net.HttpWebRequest)System.Net.WebRequest.Create(geocodingRequestURL);
            System.Net.HttpWebResponse httpWebResponse = (System.Net.HttpWebResponse)httpWebRequest.GetResponse();
            System.IO.StreamReader reader = new System.IO.StreamReader(httpWebResponse.GetResponseStream());
       
            try
            {
            string responseAsText = reader.ReadToEnd().Trim();
            if (responseAsText.Length>0)
            {
            XmlDocument dox = new XmlDocument();
            dox=(XmlDocument)NorraRo.XmlClass.getXmlDoc(responseAsText);
            // Each value comes from the first read of its named node ("lat", then "lng") through
            // XmlClass.getNodeValue. The location parameter is overwritten along the way, which
            // has no effect outside this method.
            coords[0]=location=NorraRo.XmlClass.getNodeValue("lat",dox);
            coords[1] = location = NorraRo.XmlClass.getNodeValue("lng", dox);

            }

            }
            finally
            {
                // Only the reader is disposed here; disposing it also closes the response stream
                // it wraps.
                if (reader != null) { reader.Dispose(); };
            }
           return coords; 
        }
        /// <summary>
        /// Sends the document straight to its printer when PrintPreview is false. Otherwise it
        /// shows a modal preview window that blocks the caller until it is closed.
        /// </summary>
        public static void Print_Preview(PrintDocument printerDoc)
        {

            if (!PrintPreview)
                printerDoc.Print();
            else
            {
                PrintPreviewDialog myprintpreviewdlg = new PrintPreviewDialog();
                myprintpreviewdlg.Document = printerDoc;
                // AutoZoom must be turned off, or the control would recompute the zoom and ignore
                // the fixed 75 percent set next.
                myprintpreviewdlg.PrintPreviewControl.AutoZoom = false;
                myprintpreviewdlg.PrintPreviewControl.Zoom = .75;
                myprintpreviewdlg.ShowDialog();

            }

        }
        /// <summary>
        /// Returns the label for an order type in the requested language. With mmflag 1, IDs are
        /// remapped 1→0, 2→1, 3→2 and 0→3; other IDs are used as they are. Language 0 gives the
        /// En-side text with every "&amp;" removed, and 1 gives the Cn-side text. Any other value
        /// gives both, joined by a space. If both texts are the same after the "&amp;" is removed,
        /// the label is given only once. An ID outside the arrays throws.
        /// </summary>
        public static string Ordertypes(int orderTypeID, int Language)
        {
            if (mmflag == 1)
            {

                if (orderTypeID == 1)
                { orderTypeID = 0; }
                else if (orderTypeID == 2)
                { orderTypeID = 1; }
                else if (orderTypeID == 3)
                { orderTypeID = 2; }
                else if (orderTypeID == 0)
                { orderTypeID = 3; }


                if (Language == 0)
                { return ebnt[orderTypeID].Replace("&", ""); }
                else if (Language == 1)
                { return cbnt[orderTypeID]; }
                else
                {
                    if (ebnt[orderTypeID].Replace("&", "") == cbnt[orderTypeID])
                    { return cbnt[orderTypeID]; }
                    else
                    { return ebnt[orderTypeID].Replace("&", "") + " " + cbnt[orderTypeID]; }
                }


            }
            else
            {

                if (Language == 0)
                { return OrdertypesEn[orderTypeID].Replace("&", ""); }
                else if (Language == 1)
                { return OrdertypesCn[orderTypeID]; }
                else
                {
                    if (OrdertypesEn[orderTypeID].Replace("&", "") == OrdertypesCn[orderTypeID])
                    { return OrdertypesCn[orderTypeID]; }
                    else
                    { return OrdertypesEn[orderTypeID].Replace("&", "") + " " + OrdertypesCn[orderTypeID]; }
                }

            }

        }
        
        /// <summary>
        /// Same lookup as the two-argument overload, but the language comes from DefaultLanguage.
        /// In mmflag mode this overload also maps ID 4 to index 5.
        /// </summary>
        public static string Ordertypes(int orderTypeID)
        {
            if (mmflag == 1)
            {


                if (orderTypeID == 1)
                { orderTypeID = 0; }
                else if (orderTypeID == 2)
                { orderTypeID = 1; }
                else if (orderTypeID == 3)
                { orderTypeID = 2; }
                else if (orderTypeID == 0)
                { orderTypeID = 3; }
                else if (orderTypeID == 4)
                { orderTypeID = 5; }


                if (DefaultLanguage == 0)
                { return ebnt[orderTypeID].Replace("&", ""); }
                else if (DefaultLanguage == 1)
                { return cbnt[orderTypeID]; }
                else
                {
                    if (ebnt[orderTypeID].Replace("&", "") == cbnt[orderTypeID])
                    { return cbnt[orderTypeID]; }
                    else
                    { return ebnt[orderTypeID].Replace("&", "") + " " + cbnt[orderTypeID]; }
                }


            }
            else
            {


                if (DefaultLanguage == 0)
                { return OrdertypesEn[orderTypeID].Replace("&", ""); }
                else if (DefaultLanguage == 1)
                { return OrdertypesCn[orderTypeID]; }
                else
                {
                    if (OrdertypesEn[orderTypeID].Replace("&", "") == OrdertypesCn[orderTypeID])
                    { return OrdertypesCn[orderTypeID]; }
                    else
                    { return OrdertypesEn[orderTypeID].Replace("&", "") + " " + OrdertypesCn[orderTypeID]; }
                }

            }

        }

        /// <summary>
        /// Doubles each backslash and each single quote so the value can sit inside a quoted SQL
        /// literal; for example, O'Neil\ becomes O''Neil\\. A null input returns null, and
        /// concatenating null yields an empty literal ''.
        /// </summary>
        private static string EscapeSqlValue(string value)
        {
            if (value == null)
            { return null; }
            return value.Replace("\\", "\\\\").Replace("'", "''");
        }

        /// <summary>
        /// Hands the card number and the SQL to a new thread and returns at once. A Thread created
        /// this way is a foreground thread, so the process does not exit until the retry loop ends.
        /// </summary>
        public static void SureCreditInfo(string myCardNum, string sql)
        {
            SureData sureData = new SureData();
            sureData.CardNum = myCardNum;
            sureData.sql = sql;
            System.Threading.Thread thd = new System.Threading.Thread(new System.Threading.ParameterizedThreadStart(SureCreditInfoSQL));
            thd.Start(sureData);

        }

        /// <summary>
        /// Thread body started by SureCreditInfo, using its own connection. Up to ten times, it
        /// checks whether a creditinfo row exists for the card, and if none does it runs the stored
        /// SQL and waits 300 ms. At most that is ten executions, about three seconds. All
        /// exceptions are swallowed, and the connection is closed in finally.
        /// </summary>
        public static void SureCreditInfoSQL(object sure_Data)
        {
           
            SureData sureData = (SureData)sure_Data;
            int i = 0;
            IDbConnection  conn = null;
            try
            {
                conn = GlobalLib.InitDB(CNN.GetConnectionString());
                while (i < 10 && !CheckCreditInfo(sureData.CardNum, conn))
                {

                    // The same statement may run several times, so it must be harmless to repeat,
                    // for example an insert that skips duplicate keys.
                    i++; GlobalLib.UpdateDB(conn, sureData.sql,null) ; System.Threading.Thread.Sleep(300);

                }
            }
            catch
            {
            }
            finally
            {
                if (conn != null) { conn.Close(); }
            }
        }

        /// <summary>
        /// True when at least one creditinfo row has a cc_number equal to the escaped card number.
        /// </summary>
        public static bool CheckCreditInfo(string myCardNum, IDbConnection conn)
        {
            string sql = "select * from creditinfo where cc_number='" + EscapeSqlValue(myCardNum) + "'";
            DataTable dt = new System.Data.DataTable();
            dt = GlobalLib.TableFill(conn, sql);
            if (dt.Rows.Count > 0)
            { return true; }
            else
            { return false; }

        }


        /// <summary>
        /// Same pattern as SureCreditInfo: it packs the invoice keys and the insert SQL and starts
        /// a foreground thread running SureInvoiceSQL.
        /// </summary>
        public static void SureInvoice(int OrderID, int InvoiceID,string  SubOrderID,string sql)
        {

            SureData sureData = new SureData();
            sureData.OrderID = OrderID;
            sureData.InvoiceID = InvoiceID;
            sureData.SubOrderID = SubOrderID;
          
            sureData.sql = sql;
            System.Threading.Thread thd = new System.Threading.Thread(new System.Threading.ParameterizedThreadStart(SureInvoiceSQL));
            thd.Start(sureData);

        }
        /// <summary>
        /// Retries the stored insert up to ten times, 300 ms apart, until CheckInvoice finds the
        /// row. It has its own connection, swallows errors, and closes the connection in finally.
        /// </summary>
        public static void SureInvoiceSQL(object sure_Data)
        {
            
            SureData sureData = (SureData)sure_Data;
            int i = 0;
            IDbConnection conn = null;
            try
            {
                conn = GlobalLib.InitDB(CNN.GetConnectionString());
                while (i < 10 && !CheckInvoice(sureData.InvoiceID,sureData.OrderID,sureData.SubOrderID,conn))
                {

                    i++; GlobalLib.UpdateDB(conn, sureData.sql, null);  System.Threading.Thread.Sleep(300);

                }
            }
            catch
            {
            }
            finally
            {
                if (conn != null) { conn.Close(); }
            }
        }
        /// <summary>
        /// True when an invoice row matches both InvoiceID and OrderID. The SubOrderID condition is
        /// added only when the argument is not the empty string.
        /// </summary>
        public static bool CheckInvoice(int InvoiceID, int OrderID, string SubOrderID, IDbConnection conn)
        {
            string sql = "select * from invoice where InvoiceID = " + InvoiceID + " and OrderID=" + OrderID;


            if (SubOrderID != "")
            {
                sql += " and SubOrderID='" + EscapeSqlValue(SubOrderID) + "'";
            }
            DataTable dt = new System.Data.DataTable();
            dt = GlobalLib.TableFill(conn, sql);
            if (dt.Rows.Count > 0)
            { return true; }
            else
            { return false; }

        }

        /// <summary>
        /// True when the InvoiceID is already used by a different order, or, when a sub-order is
        /// given, by a different sub-order. For example, if invoice 57 exists for order 12,
        /// checking 57 for order 13 returns true, and checking 57 for order 12 with no sub-order
        /// returns false.
        /// </summary>
        public static bool CheckInvoiceOrder(int InvoiceID,int OrderID, string SubOrderID, IDbConnection conn)
        {
            string sql = "select * from invoice where InvoiceID = " + InvoiceID + " and ( OrderID <>" + OrderID;
           

            if (SubOrderID != "")
            {
                sql += " or  SubOrderID <> '" + EscapeSqlValue(SubOrderID) + "'";
                
            }
            sql += " )";
          
            DataTable dt = new System.Data.DataTable();
            dt = GlobalLib.TableFill(conn, sql);
            if (dt.Rows.Count> 0)
            { return true; }
            else
            { return false; }

        }

        /// <summary>
        /// Chooses the next invoice ID. It starts from max(InvoiceID)+1 in invoice, with 1 when the
        /// read leaves 0 as on an empty table. It reads the same query a second time and keeps the
        /// larger result. It then raises the value to at least the next credittransinfomps ID. For
        /// example, invoice max 40 and credittransinfomps max 55 give 41, then 56. The result then
        /// goes through getMyId with the column name.
        /// </summary>
        public static  int GetNextInvoiceID(IDbConnection conn)
        {
            int nextinvoiceid = 0;
            string strSQL;
            strSQL = "select max(InvoiceID)+1 from invoice";
            GlobalLib.readfill(conn, ref nextinvoiceid, strSQL);
            if (nextinvoiceid == 0)
            {
                nextinvoiceid = 1;
            }
            int sureint = 0;
            GlobalLib.readfill(conn, ref sureint, strSQL);
            if (sureint > nextinvoiceid)
            {
                nextinvoiceid = sureint;
            }

            int ipncount = GetMaxIPNInvoiceID(conn);

            if (nextinvoiceid < ipncount)
            {
                nextinvoiceid = ipncount;
            }


            nextinvoiceid = getMyId(conn, nextinvoiceid, "InvoiceID");

            return nextinvoiceid;
        }

        /// <summary>
        /// Next ID after the highest InvoiceID in credittransinfomps, with a floor of 1; the query
        /// is read twice and the larger value kept.
        /// </summary>
        public static int GetMaxIPNInvoiceID(IDbConnection conn)
        {
            int nextinvoiceid = 0;
            string strSQL;
            strSQL = "select max(InvoiceID)+1 from credittransinfomps";
            GlobalLib.readfill(conn, ref nextinvoiceid, strSQL);
            if (nextinvoiceid == 0)
            {
                nextinvoiceid = 1;
            }
            int sureint = 0;
            GlobalLib.readfill(conn, ref sureint, strSQL);
            if (sureint > nextinvoiceid)
            {
                nextinvoiceid = sureint;
            }
            return nextinvoiceid;
        }
        /// <summary>
        /// Same value as GetMaxIPNInvoiceID plus 100000. With credittransinfomps max 55 it returns
        /// 100056; on an empty table it returns 100001.
        /// </summary>
        public static int GetMaxMPSInvoiceID(IDbConnection conn)
        {
            int nextinvoiceid = 0;
            string strSQL;
            strSQL = "select max(InvoiceID)+1 from credittransinfomps";
            GlobalLib.readfill(conn, ref nextinvoiceid, strSQL);
            if (nextinvoiceid == 0)
            {
                nextinvoiceid = 1;
            }
            int sureint = 0;
            GlobalLib.readfill(conn, ref sureint, strSQL);
            if (sureint > nextinvoiceid)
            {
                nextinvoiceid = sureint;
            }
            return nextinvoiceid + 100000;
        }

        /// <summary>
        /// Inserts an invoice row for the order and returns its ID. When ManCashier is set, the
        /// insert also records GlobalConstants.CurrentCashierID as cashierWaiterID. The amount is
        /// stored as given, with the tip in its own column.
        /// </summary>
        public static int createinvoice(ref IDbConnection conn, double paymentamount, double tipamount, int paymenttype, int OrderID)
        {
            int newinvoiceid = 0;


            newinvoiceid = GetNextInvoiceID(conn);

            string strNewInvoice="";
            if (ManCashier)
            {
                strNewInvoice = "insert ignore into invoice (InvoiceID,OrderID,amount,Tip,Cashierid,paymenttype,cashierWaiterID) values (" + newinvoiceid + "," + OrderID + "," + paymentamount.ToString() + "," + tipamount.ToString() + "," + cashierid + "," + paymenttype + "," + GlobalConstants.CurrentCashierID + ")";
            }
            else
            {
                strNewInvoice = "insert ignore into invoice (InvoiceID,OrderID,amount,Tip,Cashierid,paymenttype) values (" + newinvoiceid + "," + OrderID + "," + paymentamount.ToString() + "," + tipamount.ToString() + "," + cashierid + "," + paymenttype + ")";
            }
            // While the chosen ID is taken by another order, the method waits a random time and
            // then recomputes the ID and the statement. The random wait spreads out stations that
            // picked the same ID at once.
            while (CheckInvoiceOrder(newinvoiceid, OrderID,"",conn))
            {
                System.Threading.Thread.Sleep(GlobalFunctions.RandomWaitTime());
                newinvoiceid = GetNextInvoiceID(conn);
                if (ManCashier)
                {
                    strNewInvoice = "insert ignore into invoice (InvoiceID,OrderID,amount,Tip,Cashierid,paymenttype,cashierWaiterID) values (" + newinvoiceid + "," + OrderID + "," + paymentamount.ToString() + "," + tipamount.ToString() + "," + cashierid + "," + paymenttype + "," + GlobalConstants.CurrentCashierID + ")";
                }
                else
                {
                    strNewInvoice = "insert ignore into invoice (InvoiceID,OrderID,amount,Tip,Cashierid,paymenttype) values (" + newinvoiceid + "," + OrderID + "," + paymentamount.ToString() + "," + tipamount.ToString() + "," + cashierid + "," + paymenttype + ")";
                }

            }

            // The insert runs first on the caller's connection. The confirm thread then re-checks
            // on its own connection and repeats the same "insert ignore", which MySQL skips when
            // the key already exists.
            GlobalLib.UpdateDB(conn, strNewInvoice);
            SureInvoice(OrderID, newinvoiceid, "", strNewInvoice);




            return newinvoiceid;
        }



        /// <summary>
        /// Sub-order variant. Besides the sub-order column, it differs from the plain overload by
        /// taking the tip out of the amount first. For example, 50 paid with a 5 tip is stored as
        /// amount 45 and Tip 5. The collision check also treats the ID as taken when it belongs to
        /// a different sub-order.
        /// </summary>
        public static int createinvoice(ref IDbConnection conn, double paymentamount, double tipamount, int paymenttype, int OrderID,string subOrderID)
        {
            int newinvoiceid = 0;
            paymentamount =paymentamount- tipamount;

            newinvoiceid = GetNextInvoiceID(conn);

            string strNewInvoice = "";
            if (ManCashier)
            {
                strNewInvoice = "insert ignore into invoice (InvoiceID,OrderID,amount,Tip,Cashierid,paymenttype,SubOrderID,cashierWaiterID) values (" + newinvoiceid + "," + OrderID + "," + paymentamount.ToString() + "," + tipamount.ToString() + "," + cashierid + "," + paymenttype + ",'" + EscapeSqlValue(subOrderID) + "'," + GlobalConstants.CurrentCashierID + ")";
            }
            else
            {
                strNewInvoice = "insert ignore into invoice (InvoiceID,OrderID,amount,Tip,Cashierid,paymenttype,SubOrderID) values (" + newinvoiceid + "," + OrderID + "," + paymentamount.ToString() + "," + tipamount.ToString() + "," + cashierid + "," + paymenttype + ",'" + EscapeSqlValue(subOrderID) + "')";
            }
            while (CheckInvoiceOrder(newinvoiceid, OrderID,subOrderID, conn))
            {
                System.Threading.Thread.Sleep(GlobalFunctions.RandomWaitTime());
                newinvoiceid = GetNextInvoiceID(conn);
                if (ManCashier)
                {
                    strNewInvoice = "insert ignore into invoice (InvoiceID,OrderID,amount,Tip,Cashierid,paymenttype,SubOrderID,cashierWaiterID) values (" + newinvoiceid + "," + OrderID + "," + paymentamount.ToString() + "," + tipamount.ToString() + "," + cashierid + "," + paymenttype + ",'" + EscapeSqlValue(subOrderID) + "'," + GlobalConstants.CurrentCashierID + ")";
                }
                else
                {
                    strNewInvoice = "insert ignore into invoice (InvoiceID,OrderID,amount,Tip,Cashierid,paymenttype,SubOrderID) values (" + newinvoiceid + "," + OrderID + "," + paymentamount.ToString() + "," + tipamount.ToString() + "," + cashierid + "," + paymenttype + ",'" + EscapeSqlValue(subOrderID) + "')";
                }

            }

            GlobalLib.UpdateDB(conn, strNewInvoice);
            SureInvoice(OrderID, newinvoiceid, subOrderID, strNewInvoice);




            return newinvoiceid;
        }
        /// <summary>
        /// Inserts with an ID the caller supplies, so no ID search or collision loop runs. If a row
        /// with that key exists, the "insert ignore" adds nothing. The confirm thread still starts.
        /// </summary>
        public static void createinvoice(ref IDbConnection conn, double paymentamount, double tipamount, int paymenttype, int OrderID, int InvoiceID)
        {

            string strNewInvoice = "";
            if (ManCashier)
            {
                strNewInvoice = "insert ignore into invoice (InvoiceID,OrderID,amount,Tip,Cashierid,paymenttype,cashierWaiterID) values (" + InvoiceID + "," + OrderID + "," + paymentamount.ToString() + "," + tipamount.ToString() + "," + cashierid + "," + paymenttype + "," + GlobalConstants.CurrentCashierID + ")";
            }
            else
            {
                strNewInvoice = "insert ignore into invoice (InvoiceID,OrderID,amount,Tip,Cashierid,paymenttype) values (" + InvoiceID + "," + OrderID + "," + paymentamount.ToString() + "," + tipamount.ToString() + "," + cashierid + "," + paymenttype + ")";
            }
            GlobalLib.UpdateDB(conn, strNewInvoice);
            SureInvoice(OrderID, InvoiceID, "", strNewInvoice);

        }
        /// <summary>
        /// Deletes the invoice only when no credittransinfomps row refers to that InvoiceID, so
        /// invoices tied to card transactions stay in place.
        /// </summary>
        public static void deleteinvoice(ref IDbConnection conn, int InvoiceID)
        {

            int ipncount = 0;
            GlobalLib.readfill(conn, ref ipncount, "SELECT count(*) FROM credittransinfomps  where InvoiceID = " + InvoiceID);
            if (ipncount == 0)
            {
                string strNewInvoice = "delete from invoice where InvoiceID = " + InvoiceID;
                GlobalLib.UpdateDB(conn, strNewInvoice);

            }
        }
        /// <summary>
        /// Same guard as the one-argument overload, but only rows with the given payment type are
        /// deleted.
        /// </summary>
        public static void deleteinvoice(ref IDbConnection conn, int InvoiceID, int paymenttype)
        {

            int ipncount = 0;
            GlobalLib.readfill(conn, ref ipncount, "SELECT count(*) FROM credittransinfomps  where InvoiceID = " + InvoiceID);
            if (ipncount == 0)
            {
                string strNewInvoice = "delete from invoice where paymenttype = " + paymenttype + " and  InvoiceID = " + InvoiceID;
                GlobalLib.UpdateDB(conn, strNewInvoice);

            }
        }
        /// <summary>
        /// Sets the payment type on every invoice row that carries this InvoiceID.
        /// </summary>
        public static void updateinvoicepaytype(ref IDbConnection conn, int InvoiceID, int paymenttype)
        {


            string strNewInvoice = "update invoice set paymenttype = " + paymenttype + " where InvoiceID = " + InvoiceID;
            GlobalLib.UpdateDB(conn, strNewInvoice);
        }


        /// <summary>
        /// Amount still owed on an order, plus its tips. The base is subtotal − paidamount −
        /// Discount, and CouponTotal is also subtracted when CouponVersion &gt; 0. Then it adds
        /// dcharge for OrderType 0, tax when taxable, othercharge when CreditChargePcent &gt; 0,
        /// and the Tip of every passed invoice row. Example: 100 − 20 − 10 = 70, plus dcharge 5 and
        /// tax 8 gives 83. With no tips and ShowBeforeTips set, a gratuity of 15 makes 98.
        /// </summary>
        public static double tamount(DataRow myOrderRow, DataRow[] myInvoiceRow)
        {

            double amt=0;

            if (CNN.CouponVersion > 0)
            {
                amt = Convert.ToDouble(myOrderRow["subtotal"]) - Convert.ToDouble(myOrderRow["paidamount"]) - Convert.ToDouble(myOrderRow["Discount"]) - Convert.ToDouble(myOrderRow["CouponTotal"]);
            }
            else
            {
                amt = Convert.ToDouble(myOrderRow["subtotal"]) - Convert.ToDouble(myOrderRow["paidamount"]) - Convert.ToDouble(myOrderRow["Discount"]);
 

            }
            if (Convert.ToInt32(myOrderRow["OrderType"]) == 0)
            {
                amt = amt + Convert.ToDouble(myOrderRow["dcharge"]);
            }
            if (GetBoolean(myOrderRow["taxable"]))
            {
                amt = amt + Convert.ToDouble(myOrderRow["tax"]);
            }
            if (CreditChargePcent > 0)
            { amt = amt + Convert.ToDouble(myOrderRow["othercharge"]); }
            double tipamt = 0;
            for (int i = 0; i <= myInvoiceRow.Length - 1; i++)
            {
                tipamt = tipamt + Convert.ToDouble(myInvoiceRow[i]["Tip"]);
            }
            amt = amt + tipamt;
            // Gratuity is added only when the tips sum below 0.001, so a recorded tip and the
            // gratuity are never both counted.
            if (tipamt < .001 && ShowBeforeTips)
            { amt = amt + Convert.ToDouble(myOrderRow["gratuity"]); }
            return amt;
        }

        /// <summary>
        /// Copies every special-detail row of one dish line onto a new line. Each copy gets oid set
        /// to targetid and DishIDindex set to newindex. Select returns an array snapshot, so the
        /// rows added inside the loop are not visited again.
        /// </summary>
        private static void addsprow(int dishindex, int targetid, int newindex, DataTable SpecialDetailTable)
        {

            DataRow[] rows = SpecialDetailTable.Select("DishIDindex=" + dishindex);
            foreach (DataRow row in rows)
            {
                DataRow newrow = SpecialDetailTable.NewRow();
                for (int i = 0; i <= newrow.ItemArray.Length - 1; i++)
                {
                    newrow[i] = row[i];
                }
                newrow["oid"] = targetid;
                newrow["DishIDindex"] = newindex;
                SpecialDetailTable.Rows.Add(newrow);
            }
        }



        //quantity is the quantity of the new row
        public static DataRow splitorder(DataRow originalrow, int dishindex, DataTable orderdetailtable, DataTable SpecialDetailTable, double quantity, int targetid)
        {

            // The new line index is the "indexs" value of the last row in the table's DefaultView,
            // plus 1; for example, 7 gives 8. It depends on the view's current sort and filter,
            // and it throws when the view has no rows.
            DataView nn = orderdetailtable.DefaultView;
            int newindex = Convert.ToInt32(nn[nn.Count - 1]["indexs"]) + 1;

            // Copies every column of the original row, then overrides quantity, indexs and
            // OrderID. The original row is not changed, so its quantity is left as it was.
            DataRow newrow = orderdetailtable.NewRow();
            for (int i = 0; i <= newrow.ItemArray.Length - 1; i++)
            {
                newrow[i] = originalrow[i];
            }



            newrow["quantity"] = quantity;

            newrow["indexs"] = newindex;
            newrow["OrderID"] = targetid;
            orderdetailtable.Rows.Add(newrow);


            // Specials are copied with the same new index, so they stay linked to the new line and
            // not to the original.
            addsprow(dishindex, targetid, newindex, SpecialDetailTable);

            return newrow;


        }

        /// <summary>
        /// Returns connStr as set elsewhere; the confirm threads use it to open their own
        /// connections.
        /// </summary>
        public static string GetConnectionString()
        {
            return connStr;
        }

        public static double dirate;
        public static double amrate;
        public static string PackagePrinterPort;
        private static int[] cashdrawercodes;
        public static string customerdisplayport;

        public static double tiprate;
        public static double disrate;
    }
}

/*
 * Holds the process-wide state of the point-of-sale program as public static fields of the partial
 * class CNN: display and language switches, database and connection defaults, card-payment XML
 * templates, lookup arrays and shared DataTables. The class has no methods, so every form and
 * thread that names CNN reads and writes the same values. Field initializers run once, when the
 * CNN type is first used. C# leaves the order of initializers across the parts of a partial class
 * unspecified, so no initializer here should read a field declared in another part. DataTables,
 * DataSets and XmlDocuments start empty, and the XmlDocument arrays start with null slots.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.Odbc;
using System.Drawing;
using System.IO.Ports;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Xml;
using NorraRo;
using System.Threading;
using WebKit;

namespace CommonBase
{
	public partial class CNN
	{
		#region Payment Processing
		/// <summary>
		/// With these starting values the global double-buffer switch is on and none of the three
		/// per-form flags is set.
		/// </summary>
		public static bool EnableDoubleBuffer=true;// 是否启动 双缓冲 机制
        public static bool TableSelectNoDoubleBuffer = false;//tableselect.cs 是否启动双缓冲
        public static bool OrderNoDoubleBuffer = false;// order.cs 是否启动双缓冲
        public static bool CnInfoNoDoubleBuffer = false;// CnInfo.cs 是否启动双缓冲
        //----------------------------------------------------------------------
        public static bool hadServerDateTime = false; //是否有共享数据库存储的时间(uptodate)
        /// <summary>
        /// Starts false, like hadServerDateTime above.
        /// </summary>
        public static bool UseLocalTime = false;
        //----------------------------------------------------------------------
        /// <summary>
        /// constants
        /// </summary>
        public static int CreditAPI = 1;//記錄走舊的Credit API還是走POSLINK
        /// <summary>
        /// The startup value 9 is outside every state listed for reading, failure and success. This
        /// lets code tell a reader that was never started from one reset to 0.
        /// </summary>
        public static int ECRstatus = 9;//記錄狀態，開機後是9；0表示初始狀態；-1表示失敗；1 2 3 4表示正在讀；5表示成功
        public static int NFCTransOK = 0;//記錄狀態，開機後是0，0表示初始狀態；-1表示失敗；1表示成功；3表示正在Active中；-3表示Active Fail；2 4表示正在Sale/Void Sale动作中，但还没出结果；
        /// <summary>
        /// Maps a numeric transaction code to its name by position. The 26 entries cover indices 0
        /// to 25, with "UNKNOWN" at 0. For example, TransType[2] is "Sale" and TransType[15] is
        /// "VOID SALE". A negative index or one of 26 or more throws IndexOutOfRangeException, so a
        /// code from outside should be range-checked first.
        /// </summary>
        public static string[] TransType = {"UNKNOWN","PreAuth","Sale","Return","VOID","POSAUTH","FORCEAUTH","PreAuthCapture","REPEATSALE","CAPTUREALL",
                                               "ADJUST","INQUIRY","ACTIVATE","DEACTIVATE","RELOAD", "VOID SALE","VOID RETURN","VOID AUTH","VOID POSTAUTH","VOID FORCEAUTH",
                                               "VOID WITHDRAWAL","REVERSAL","WITHDRAWAL","ISSUE","CASHOUT","REPLACE"};

        /// <summary>
        /// Ten card names looked up by index, such as CardTypeNFC[3], which is "AMEX". "OTHER" sits
        /// at both index 0 and index 9, so a name cannot be turned back into a unique index.
        /// </summary>
        public static string[] CardTypeNFC = { "OTHER", "VISA", "MASTERCARD", "AMEX", "DISCOVER", "DINNERCLUB", "ENROUTE", "JCB", "REVOLUTIONCARD", "OTHER" };
        /// <summary>
        /// Four entries, with "ALL" at index 0 ahead of the three specific types.
        /// </summary>
        public static string[] EDCTypeDef = { "ALL", "CREDIT", "DEBIT", "EBT" };
        public static string ECRIP = "";
        public static string ECRSN = "";
        public static string Print_Line = "";
        /// <summary>
        /// Lines up by position with the templates below. For indices 0 to 6, NetePayMethod[i] is
        /// the TranCode inside KeyInXMLstr[i] and SwipeXMLstr[i]: PreAuth, PreAuthCapture, Return,
        /// Sale, VoidReturn, VoidSale, Adjust. "SaleAcc" at index 7 lines up with the eighth swipe
        /// template, which is a Sale carrying AcctNo and ExpDate.
        /// </summary>
        public static string[] NetePayMethod = { "PreAuth", "PreAuthCapture", "Return", "Sale", "VoidReturn", "VoidSale", "Adjust", "SaleAcc" };


        /// <summary>
        /// Keyed-entry request templates. The first seven carry Account/AcctNo and ExpDate rather
        /// than track data, and the eighth entry is empty. They already hold element values such as
        /// Purchase 0.49 and InvoiceNo 20, so code that fills a template must overwrite every field
        /// it sends and not assume the fields are blank. The VoidReturn and VoidSale templates have
        /// no Duplicate element.
        /// </summary>
        public static string[] KeyInXMLstr ={
                                        "<?xml version=\"1.0\"?><TStream>  <Transaction>    <IpAddress></IpAddress>    <IpPort>9000</IpPort>    <MerchantID></MerchantID>    <TerminalID></TerminalID>    <OperatorID>1</OperatorID>    <TranType>Credit</TranType>    <Duplicate>Override</Duplicate>    <CardType>CardType</CardType>    <TranCode>PreAuth</TranCode> <InvoiceNo>20</InvoiceNo> <RefNo>20</RefNo>    <Account>      <AcctNo></AcctNo>      <ExpDate></ExpDate>    </Account>    <Amount>      <Purchase>0.49</Purchase>      <Authorize>0.49</Authorize>    </Amount>    <AVS>      <Address>      </Address>      <Zip>      </Zip>    </AVS>    <CVVData>    </CVVData>    <TerminalName>TerminalName</TerminalName>    <ShiftID>1</ShiftID>    <Signature>Signature</Signature>  </Transaction></TStream>",
                                        "<?xml version=\"1.0\"?><TStream>  <Transaction>    <IpAddress></IpAddress>    <IpPort>9000</IpPort>    <MerchantID></MerchantID>    <TerminalID></TerminalID>    <OperatorID>1</OperatorID>    <TranType>Credit</TranType>    <Duplicate>Override</Duplicate>    <CardType>M/C</CardType>    <TranCode>PreAuthCapture</TranCode><InvoiceNo>20</InvoiceNo><RefNo>00</RefNo>    <Account>      <AcctNo></AcctNo>      <ExpDate></ExpDate>    </Account>    <Amount>      <Purchase>0.49</Purchase>      <Authorize>0.49</Authorize>      <Gratuity>0.00</Gratuity>      <Tax>0.00</Tax>    </Amount>    <TerminalName>TerminalName</TerminalName>    <ShiftID>ShiftID</ShiftID>    <Signature>Signature</Signature>    <TranInfo>      <AuthCode></AuthCode>      <AcqRefData></AcqRefData>      <CustomerCode>CustomerCode</CustomerCode>    </TranInfo>  </Transaction></TStream>",
                                        "<?xml version=\"1.0\"?><TStream>  <Transaction>    <IpAddress></IpAddress>    <IpPort>9000</IpPort>    <MerchantID></MerchantID>    <TerminalID></TerminalID>    <OperatorID>1</OperatorID>    <TranType>Credit</TranType>    <Duplicate>Override</Duplicate>    <CardType>M/C</CardType>    <TranCode>Return</TranCode>    <InvoiceNo>21</InvoiceNo>    <RefNo>21</RefNo>    <Account>      <AcctNo></AcctNo>      <ExpDate></ExpDate>    </Account>    <Amount>      <Purchase>0.49</Purchase>    </Amount>    <TerminalName>TerminalName</TerminalName>    <ShiftID>ShiftID</ShiftID>    <Signature>Signature</Signature>  </Transaction></TStream>",
                                        "<?xml version=\"1.0\"?><TStream>  <Transaction>    <IpAddress></IpAddress>    <IpPort>9000</IpPort>    <MerchantID></MerchantID>    <TerminalID></TerminalID>    <OperatorID>1</OperatorID>    <TranType>Credit</TranType>    <Duplicate>Override</Duplicate>    <CardType>    </CardType>    <TranCode>Sale</TranCode>    <InvoiceNo>117</InvoiceNo>    <RefNo>11</RefNo>    <Account>      <AcctNo></AcctNo>      <ExpDate></ExpDate>    </Account>    <Amount>      <Purchase>4.01</Purchase>      <Tax>0.00</Tax>    </Amount>    <AVS>      <Address>      </Address>      <Zip>      </Zip>    </AVS>    <CVVData>    </CVVData>    <TerminalName>TerminalName</TerminalName>    <ShiftID>ShiftID</ShiftID>    <Signature>Signature</Signature>    <TranInfo>      <CustomerCode>      </CustomerCode>    </TranInfo>  </Transaction></TStream>",
                                        "<?xml version=\"1.0\"?><TStream>  <Transaction>    <IpAddress></IpAddress>    <IpPort>9000</IpPort>    <MerchantID></MerchantID>    <TerminalID></TerminalID>    <OperatorID>1</OperatorID>    <TranType>Credit</TranType>                                       <CardType>VISA</CardType>    <TranCode>VoidReturn</TranCode><InvoiceNo>2</InvoiceNo>    <RefNo>2</RefNo>     <Account>      <AcctNo></AcctNo>      <ExpDate></ExpDate>    </Account>    <Amount>      <Purchase>0.01</Purchase>    </Amount>    <TerminalName>TerminalName</TerminalName>    <ShiftID>ShiftID</ShiftID>    <Signature>Signature</Signature>    <TranInfo>      <AuthCode></AuthCode>    </TranInfo>  </Transaction></TStream>",
                                        "<?xml version=\"1.0\"?><TStream>  <Transaction>    <IpAddress></IpAddress>    <IpPort>9000</IpPort>    <MerchantID></MerchantID>    <TerminalID></TerminalID>    <OperatorID>1</OperatorID>    <TranType>Credit</TranType>                                       <CardType>VISA</CardType>    <TranCode>VoidSale</TranCode>  <InvoiceNo>2</InvoiceNo>    <RefNo>8</RefNo>     <Account>      <AcctNo></AcctNo>      <ExpDate></ExpDate>    </Account>    <Amount>      <Purchase>0.01</Purchase>    </Amount>    <TerminalName>    </TerminalName>    <ShiftID>    </ShiftID>    <Signature>    </Signature>    <TranInfo>      <AuthCode></AuthCode>    </TranInfo>  </Transaction></TStream>",
                                        "<?xml version=\"1.0\"?><TStream>  <Transaction>    <IpAddress></IpAddress>    <IpPort>9000</IpPort>    <MerchantID></MerchantID>    <TerminalID></TerminalID>    <OperatorID>1</OperatorID>    <TranType>Credit</TranType>    <Duplicate>Override</Duplicate>    <CardType>VISA</CardType>    <TranCode>Adjust</TranCode>   <InvoiceNo>16</InvoiceNo>    <RefNo>0</RefNo>     <Account>      <AcctNo></AcctNo>      <ExpDate></ExpDate>    </Account>    <Amount>      <Purchase>9.10</Purchase>      <Gratuity>1.90</Gratuity>    </Amount>    <TerminalName>TerminalName</TerminalName>    <ShiftID>ShiftID</ShiftID>    <Signature>Signature</Signature>    <TranInfo>      <AuthCode></AuthCode>    </TranInfo>  </Transaction></TStream>",
                                        "" };
        /// <summary>
        /// Swiped-card templates in the same order as KeyInXMLstr. The first seven put
        /// Account/Track2 where the keyed ones have AcctNo and ExpDate. The eighth is a Sale with
        /// AcctNo and ExpDate. The VoidSale template has RecordNo where others have Duplicate, and
        /// PreAuthCapture has an empty Duplicate. Preset values such as Purchase 8.00 and Zip 00000
        /// must be replaced before use.
        /// </summary>
        public static string[] SwipeXMLstr ={
                                        "<?xml version=\"1.0\"?><TStream>  <Transaction>    <IpAddress></IpAddress>    <IpPort>9000</IpPort>    <MerchantID></MerchantID>    <TerminalID></TerminalID>    <OperatorID>1</OperatorID>    <TranType>Credit</TranType>    <Duplicate>Override</Duplicate>    <CardType>CardType</CardType>    <TranCode>PreAuth</TranCode> <InvoiceNo>15</InvoiceNo> <RefNo>15</RefNo>    <Account>      <Track2></Track2>    </Account>    <Amount>      <Purchase>0.49</Purchase>      <Authorize>0.49</Authorize>    </Amount>    <TerminalName>TerminalName</TerminalName>    <ShiftID>1</ShiftID>    <Signature>Signature</Signature>  </Transaction></TStream>",
                                        "<?xml version=\"1.0\"?><TStream>  <Transaction>    <IpAddress></IpAddress>    <IpPort>9000</IpPort>    <MerchantID></MerchantID>    <TerminalID></TerminalID>    <OperatorID>1</OperatorID>    <TranType>Credit</TranType>    <Duplicate>    </Duplicate>    <CardType>M/C</CardType>    <TranCode>PreAuthCapture</TranCode>   <InvoiceNo>15</InvoiceNo> <RefNo>00</RefNo>    <Account>      <Track2></Track2>    </Account>    <Amount>      <Purchase>0.49</Purchase>      <Authorize>0.49</Authorize>      <Gratuity>0.00</Gratuity>      <Tax>0.00</Tax>    </Amount>    <TerminalName>TerminalName</TerminalName>    <ShiftID>ShiftID</ShiftID>    <Signature>Signature</Signature>    <TranInfo>      <AuthCode></AuthCode>      <AcqRefData></AcqRefData>      <CustomerCode>CustomerCode</CustomerCode>    </TranInfo>  </Transaction></TStream>",
                                        "<?xml version=\"1.0\"?><TStream>  <Transaction>    <IpAddress></IpAddress>    <IpPort>9000</IpPort>    <MerchantID></MerchantID>    <TerminalID></TerminalID>    <OperatorID>1</OperatorID>    <TranType>Credit</TranType>    <Duplicate>Override</Duplicate>    <CardType>M/C</CardType>    <TranCode>Return</TranCode>       <InvoiceNo>16</InvoiceNo> <RefNo>16</RefNo>    <Account>      <Track2></Track2>    </Account>    <Amount>      <Purchase>0.49</Purchase>    </Amount>    <TerminalName>TerminalName</TerminalName>    <ShiftID>ShiftID</ShiftID>    <Signature>Signature</Signature>  </Transaction></TStream>",
                                        "<?xml version=\"1.0\"?><TStream>  <Transaction>    <IpAddress></IpAddress>    <IpPort>9000</IpPort>    <MerchantID></MerchantID>    <TerminalID></TerminalID>    <OperatorID>1</OperatorID>    <TranType>Credit</TranType>    <Duplicate>Override</Duplicate>    <CardType>    </CardType>    <TranCode>Sale</TranCode>    <InvoiceNo>1332</InvoiceNo>   <RefNo>12</RefNo>    <Account>      <Track2></Track2>    </Account>    <Amount>      <Purchase>8.00</Purchase>      <Tax>0.00</Tax>    </Amount>    <AVS>      <Address>      </Address>      <Zip>00000</Zip>    </AVS>    <CVVData>    </CVVData>    <TerminalName>TerminalName</TerminalName>    <ShiftID>ShiftID</ShiftID>    <Signature>Signature</Signature>    <TranInfo>      <CustomerCode>      </CustomerCode>    </TranInfo>  </Transaction></TStream>",
                                        "<?xml version=\"1.0\"?><TStream>  <Transaction>    <IpAddress></IpAddress>    <IpPort>9000</IpPort>    <MerchantID></MerchantID>    <TerminalID></TerminalID>    <OperatorID>1</OperatorID>    <TranType>Credit</TranType>                                       <CardType>M/C</CardType>   <TranCode>VoidReturn</TranCode>  <InvoiceNo>897</InvoiceNo>  <RefNo>897</RefNo>   <Account>      <Track2></Track2>    </Account>    <Amount>      <Purchase>20.00</Purchase>    </Amount>    <TerminalName>TerminalName</TerminalName>    <ShiftID>ShiftID</ShiftID>    <Signature>Signature</Signature>    <TranInfo>      <AuthCode>      </AuthCode>    </TranInfo>  </Transaction></TStream>",
                                        "<?xml version=\"1.0\"?><TStream>  <Transaction>    <IpAddress></IpAddress>    <IpPort>9000</IpPort>    <MerchantID></MerchantID>    <TerminalID></TerminalID>    <OperatorID>1</OperatorID>    <TranType>Credit</TranType>    <RecordNo>10001</RecordNo>    <CardType>M/C</CardType>    <TranCode>VoidSale</TranCode>    <InvoiceNo>1039</InvoiceNo>    <RefNo>0000</RefNo>   <Account>      <Track2></Track2>    </Account>    <Amount>      <Purchase>8.48</Purchase>    </Amount>    <TerminalName>    </TerminalName>    <ShiftID>    </ShiftID>    <Signature>    </Signature>    <TranInfo>      <AuthCode></AuthCode>    </TranInfo>  </Transaction></TStream>",
                                        "<?xml version=\"1.0\"?><TStream>  <Transaction>    <IpAddress></IpAddress>    <IpPort>9000</IpPort>    <MerchantID></MerchantID>    <TerminalID></TerminalID>    <OperatorID>1</OperatorID>    <TranType>Credit</TranType>    <Duplicate>Override</Duplicate>    <CardType>M/C</CardType>    <TranCode>Adjust</TranCode>    <InvoiceNo>189</InvoiceNo>    <RefNo>0</RefNo>    <Account>      <Track2></Track2>    </Account>    <Amount>      <Purchase>7.65</Purchase>      <Gratuity>7.00</Gratuity>    </Amount>    <TerminalName>TerminalName</TerminalName>    <ShiftID>ShiftID</ShiftID>    <Signature>Signature</Signature>    <TranInfo>      <AuthCode></AuthCode>    </TranInfo>  </Transaction></TStream>",
                                        "<?xml version=\"1.0\"?><TStream>  <Transaction>    <IpAddress></IpAddress>    <IpPort>9000</IpPort>    <MerchantID></MerchantID>    <TerminalID></TerminalID>    <OperatorID>1</OperatorID>    <TranType>Credit</TranType>    <Duplicate>Override</Duplicate>    <CardType></CardType>    <TranCode>Sale</TranCode>    <InvoiceNo>1332</InvoiceNo>    <RefNo>1332</RefNo>     <Account>      <AcctNo></AcctNo>      <ExpDate></ExpDate>    </Account>    <Amount>      <Purchase>8.00</Purchase>      <Tax>0.00</Tax>    </Amount>    <AVS>      <Address></Address>      <Zip>00000</Zip>    </AVS>    <CVVData></CVVData>    <TerminalName>TerminalName</TerminalName>    <ShiftID>ShiftID</ShiftID>    <Signature>Signature</Signature>    <TranInfo>      <CustomerCode>      </CustomerCode>    </TranInfo>  </Transaction></TStream>"
                                      };
        /// <summary>
        /// Administrative request with Admin instead of Transaction under TStream and TranCode
        /// BatchSummary. It has no amounts or account fields.
        /// </summary>
        public static string BatchSummaryXMLstr = "<?xml version=\"1.0\"?><TStream>  <Admin>    <IpAddress></IpAddress>    <IpPort>9000</IpPort>    <MerchantID></MerchantID>    <TerminalID></TerminalID>    <OperatorID>1</OperatorID>    <TranType>Administrative</TranType>    <TranCode>BatchSummary</TranCode>    <TerminalName></TerminalName>    <ShiftID></ShiftID>    <Signature></Signature>  </Admin></TStream>";
        /// <summary>
        /// The shorter close request carries only connection, merchant, terminal and operator
        /// elements with TranCode BatchClose.
        /// </summary>
        public static string BatchCloseXMLstr = "<?xml version=\"1.0\"?><TStream><Admin>    <IpAddress></IpAddress>    <IpPort>9000</IpPort>    <MerchantID></MerchantID>    <TerminalID></TerminalID>        <OperatorID></OperatorID>     <TranType>Administrative</TranType>    <TranCode>BatchClose</TranCode>    </Admin> </TStream>";
        /// <summary>
        /// The fuller close request adds BatchNo, item count, net total and credit/debit purchase
        /// and return counts and amounts. All of them are preset, for example BatchItemCount 1 and
        /// NetBatchTotal 1.00, so each must be replaced with the real batch figures.
        /// </summary>
        public static string BatchClose2XMLstr = "<?xml version=\"1.0\"?><TStream><Admin>   <IpAddress></IpAddress>    <IpPort>9000</IpPort>    <MerchantID></MerchantID>    <TerminalID></TerminalID>        <OperatorID></OperatorID>     <TranType>Administrative</TranType>    <TranCode>BatchClose</TranCode>    <BatchNo>000001</BatchNo>   <BatchItemCount>1</BatchItemCount>   <NetBatchTotal>1.00</NetBatchTotal>   <CreditPurchaseCount>1</CreditPurchaseCount>   <CreditPurchaseAmount>1.00</CreditPurchaseAmount>   <CreditReturnCount>0</CreditReturnCount>   <CreditReturnAmount>0</CreditReturnAmount>   <DebitPurchaseCount>0</DebitPurchaseCount>   <DebitPurchaseAmount>0</DebitPurchaseAmount>   <DebitReturnCount>0</DebitReturnCount>   <DebitReturnAmount>0</DebitReturnAmount>   <TerminalName></TerminalName>   <ShiftID></ShiftID>   <Signature></Signature>   </Admin>   </TStream>";
        /// <summary>
        /// Seven slots, indices 0 to 6, matching the seven non-empty KeyInXMLstr templates. Every
        /// slot is null until a document is assigned, so calling KeyInXML[i].LoadXml before that
        /// throws NullReferenceException.
        /// </summary>
        public static XmlDocument[] KeyInXML =new XmlDocument[7];
        /// <summary>
        /// Seven null slots, indices 0 to 6, under the same rule as KeyInXML.
        /// </summary>
        public static XmlDocument[] SwipeXML=new XmlDocument[7];
        /// <summary>
        /// These three documents are empty until a template string is loaded into them.
        /// DocumentElement is null before that, and a lookup such as SelectSingleNode on them finds
        /// nothing.
        /// </summary>
        public static XmlDocument BatchSummaryXML = new XmlDocument();
        public static XmlDocument BatchCloseXML = new XmlDocument();
        public static XmlDocument BatchClose2XML = new XmlDocument();
        #endregion

        #region Language Processing
        /// <summary>
		/// LANGUAGE
		/// </summary>
		public static bool enLang=true;
		public static bool Lang3=false;
		public static int LangStatus=0;
		#endregion

		#region Menu Preferences
		/// <summary>
		/// QuickSpecialPreferences
		/// </summary>
		public static int btRowNum=11;
		/// <summary>
		/// Read as a grid, btRowNum by btColNum gives 11 × 4 = 44 button cells.
		/// </summary>
		public static int btColNum=4;
		/// <summary>
		/// MenuPreferences
		/// </summary>
		public static int CataCols=2;
		/// <summary>
		/// As a grid, CataCols by CataRows gives 2 × 5 = 10 category cells.
		/// </summary>
		public static int CataRows=5;
		public static int MonitorCols=4;
		/// <summary>
		/// MenuFontShowSize is a float while MenuListFontShowSize is an int. Both can be passed to
		/// a Font constructor, since int converts to float implicitly.
		/// </summary>
		public static float MenuFontShowSize=12;
		public static bool MenuFontShowBold=true;
		public static int MenuListFontShowSize=12;
		public static bool MenuListFontShowBold=true;
		#endregion

		#region DataTable Data Sets
		/// <summary>
		/// A single ClientSession created when CNN is first initialized and shared by every reader
		/// of cSession.
		/// </summary>
		public static ClientSession cSession=new ClientSession();
		/// <summary>
		/// Each DataTable here starts with no columns and no rows, so Rows.Count is 0 and column
		/// lookups by name fail until something defines the schema and fills it.
		/// </summary>
		public static DataTable menudatatable = new DataTable();
		public static DataTable menudatatableNoSp=new DataTable();
		/// <summary>
		/// 特色菜数据table
		/// </summary>
		public static DataTable quicksptable=new DataTable();
		/// <summary>
		/// Same empty start as the tables above. Column names indexed here must exist by the time
		/// this table is read.
		/// </summary>
		public static DataTable popupsptable = new DataTable();//右邊的快速按鈕
		/// <summary>
		/// 菜单类别数据table
		/// </summary>
		public static DataTable menucattable = new DataTable();
		public static DataTable menucattableAll = new DataTable();
		/// <summary>
		/// 打印机选择设置table
		/// </summary>
		public static DataTable printsettable = new DataTable();
		/// <summary>
		/// 特色菜类别table
		/// </summary>
		public static DataTable spcattable = new DataTable();
		/// <summary>
		/// 桌台数据table
		/// </summary>
		public static DataTable roomdatatable = new DataTable();
		/// <summary>
		/// Empty at start, like the other tables in this region.
		/// </summary>
		public static DataTable specialdatatable = new DataTable();
		public static DataTable tablesectiondatatable = new DataTable();
		public static DataTable destb=new DataTable();
		/// <summary>
		/// 最新的套餐类别table
		/// </summary>
		public static DataTable comboinfotable = new DataTable();
		/// <summary>
		///结账方式表
		/// </summary>
		public static DataTable spMethodTB=new DataTable();
		/// <summary>
		/// 订单类型table
		/// </summary>
		public static DataTable OrderTypeTB=new DataTable();
		/// <summary>
		/// Another shared table that starts with no schema and no rows.
		/// </summary>
		public static DataTable CallInPhoneTable=new DataTable();
		/// <summary>
		/// 桌台types表
		/// </summary>
		public static DataTable tbdatatable = new DataTable();
		/// <summary>
		/// 优惠券使用情况表
		/// </summary>
		public static DataTable CouponTable = new DataTable();
		/// <summary>
		/// A zero-based position. With maxCallidQueue at 100, the positions run from 0 to 99 when
		/// it is used as an index into a structure of that size.
		/// </summary>
		public static int callidOnQueue=0;//进线时是第几个进线，从 0 开始
		public static int maxCallidQueue=100;//进线的记录数
		/// <summary>
		/// With the value 5, at most the five most recent incoming numbers are shown on buttons.
		/// </summary>
		public static int showCallButtonNo=5;//在界面在按钮上闪烁显示最近的a～b次进线号码

		/// <summary>
		/// One shared collection created at type initialization, so every form sees the same list
		/// of recent callers.
		/// </summary>
		public static CallerCollection callerList = new CallerCollection();//存最近的来电
		public static DataTable zipdatatable=new DataTable();
		/// <summary>
		/// 订单数据table
		/// </summary>
		public static DataTable ordertable=new DataTable();
        /// <summary>
        /// 发票数据表
        /// </summary>
        public static DataTable invoiceTable = new DataTable();
        public static DataTable Printpre=new DataTable();
		public static DataTable DtLang=new DataTable();
		public static DataTable emdatatable=new DataTable();
		public static DataTable OtNotesTable=new DataTable();//OrderTemp  并不是一个订单，可以是多个Order，but only keep OrderTemp notes
        /// <summary>
        /// A separate DataSet named "Menu". Tables added to it belong to this set and cannot be
        /// added to another DataSet until removed.
        /// </summary>
        public static DataSet dsMenu = new DataSet("Menu");//swtich Menu use dsMenu
        /// <summary>
        /// Despite its trailing comment, the code gives dsSpecial its own DataSet, named "Special",
        /// not a reference to dsMenu.
        /// </summary>
        public static DataSet dsSpecial = new DataSet("Special");//swtich Special use dsMenu
        /// <summary>
        /// An untyped ArrayList, so each street name comes out as object and needs a cast back to
        /// its stored type.
        /// </summary>
        public static ArrayList streetnames = new ArrayList();
		#endregion

		#region Bitmap
		//----------------------------------------Bitmap---------------------
		public static Bitmap Tmpbmp=null;//用于处理print的text ->bitmap ->image
		/// <summary>
		/// Null until a bitmap is assigned. Bitmap holds unmanaged resources, so a replaced bitmap
		/// needs Dispose to release them promptly.
		/// </summary>
		public static Bitmap mapbmp=null;//用于画 map
		/// <summary>
		/// Computed by GlobalFunctions.GetPath while CNN is being initialized. If that call throws,
		/// the exception surfaces as a TypeInitializationException, and every later use of CNN
		/// fails for the rest of the process.
		/// </summary>
		public static string mapPath=GlobalFunctions.GetPath(@"mappoint.ptt");
		#endregion

		#region Startup & Config Information
		/// <summary>
		/// Configuration and settings tables, empty until filled. Code reading a setting should
		/// handle a missing row rather than assume one exists.
		/// </summary>
		public static DataTable DTconfig=new DataTable();
		public static DataTable DTsetting=new DataTable();
		public static DataTable printertb=new DataTable();
		public static DataTable menusetting=new DataTable();
		/// <summary>
		/// The menu button names of the seven (or eight) rows mmsetting reads; empty until filled.
		/// </summary>
		public static string[] cbnt={ "", "", "", "", "", "", "", "" };
		/// <summary>
		/// The English names, as cbnt.
		/// </summary>
		public static string[] ebnt={ "", "", "", "", "", "", "", "" };
		/// <summary>
		/// 当前客户端窗体的宽度
		/// </summary>
		public static int WinFormWidth = 800;
		/// <summary>
		/// 当前客户端窗体的高度
		/// </summary>
		public static int WinFormHeight = 600;

        /// <summary>
        /// A bare file name with no directory, so it resolves against whatever base path the
        /// opening code applies, or the current directory if none.
        /// </summary>
        public static string DBLite = "Jalnotote.db";
        /// <summary>
        /// POS使用的数据库名称（读取配置和设置表之用）
        /// </summary>
        public static string DBConfig = "Config.db";

        /// <summary>
        /// Default database, server and account values for the connection. They are plain strings,
        /// and anything can reassign them before a connection is built.
        /// </summary>
        public static string DBname = "lanriro";
        /// <summary>
        /// 服务器的主机名
        /// </summary>
        public static string ServerName = "localhost";
        /// <summary>
        /// 服务器的Station Number
        /// </summary>
        public static string ServerCode = "utf8";
        /// <summary>
        /// POS所用账户名称
        /// </summary>
        public static string UserName = "jalnoto";
        /// <summary>
        /// POS所用账户密码
        /// </summary>
        public static string UserPass = "YOUR_DB_PASSWORD";
        /// <summary>
        /// Log数据库名字
        /// </summary>
        public static string LogDBname = "jalnotolog";
        /// <summary>
        /// 测试MAc激活，但不授权
        /// </summary>
        public static bool TestMAC = true;
        /// <summary>
        /// 系统的时间是否有变化
        /// </summary>
        public static bool sysTimeChg = false;

        /// <summary>
        /// Mac cpu hardware
        /// </summary>
        public static string maccpuhdd = string.Empty;

        public static string appendtime="";//用于产生订单号
        /// <summary>
        /// POS机的星期
        /// </summary>
        public static int wsPosday=90;
		//--------------------------------2006-11-30 每个月只处理起来----------------------------------------------
		/// <summary>
		/// 如果点击了自动后台覆盖到数据库，则都为True
		/// </summary>
		public static bool AutoPostWorking=false;
		/// <summary>
		/// 点击了自动后台覆盖的月份
		/// </summary>
		public static int	AutoPostMonth=24;
		//--------------------------------2006-12-11 每天关闭上一天的订单----------------------------------------------
		/// <summary>
		/// 手动点了关闭本月数据至Manage之后进行自动覆盖上条数据打开之前一个月数据
		/// </summary>
		public static bool	AutoCloseManage=false;
		//-----------------------------------------------------------------------------------------------------------
        /// <summary>
        /// 菜单显示的时候附加选项信息的连接符
        /// </summary>
        public static string splitbagid = "SPLIT_BAG";//订单菜分袋备用
        /// <summary>
        /// 是否打印序列
        /// </summary>
        public static bool blnPrintSeq = false;//菜品是否按打印顺序
        /// <summary>
        /// 点菜界面是否显示序列
        /// </summary>
        public static bool blnShowSeq = false;//菜品是否按显示顺序
        /// <summary>
        /// 是否有打印序列（原始数据有没有打印序列文件）
        /// </summary>
        public static bool blnHasPrintSeq = false;//有没有打印顺序
        /// <summary>
        /// 是否有菜单显示序列（原始数据是否有序列文件）
        /// </summary>
        public static bool blnHasShowSeq = false;//有没有显示顺序
        /// <summary>
        /// 快捷键是否排出序列
        /// </summary>
        public static bool blnShowQuickSpSeq = true;//快速菜是否按定义sql
        /// <summary>
        /// 特色菜类是否排序列
        /// </summary>
        public static bool blnShowSpecialCatSeq = true;//菜品分类是否按定义sql
        /// <summary>
        /// 自动给菜单中的可用菜单赋予打印序列号，这个表示赋予的最大值是多少
        /// </summary>
        public static int maxSection = 8; //桌子分区的个数
        /// <summary>
        /// Parallel to OrdertypesEn: index i names the same order type in both arrays. For example,
        /// index 1 is "堂吃" here and "Dine In" there. Both have 11 entries, and the last four are
        /// empty.
        /// </summary>
        public static string[] OrdertypesCn ={"外送","堂吃","外等","來取","自助","外賣","汽車外賣","","","",""};
        public static string[] OrdertypesEn ={"Delivery","Dine In","Wait","PickUp","Buffet","To Go","Drive Thou","","","",""};
		/// <summary>
		/// Eight empty prefixes, one per index, filled before use.
		/// </summary>
		public static string[] OrderPre={"","","","","","","",""};
		/// <summary>
		/// hf1 and hf2 start with the same two-character code, in the same colon-plus-letter form
		/// as the DishColor entries.
		/// </summary>
		public static string hf1=":h";
		public static string hf2=":h";
		/// <summary>
		/// Eight codes plus a final empty string, nine entries in all. This matches the length of
		/// DishColorArr, so the two can be walked with one index.
		/// </summary>
		public static string[] DishColor ={":i",":j",":k",":l",":m",":n" ,":o" ,":p","" };
		public static string[] DishColorArr = new string[9];
		/// <summary>
		/// Eight entries, each default(Color), which equals Color.Empty, until assigned. That is
		/// one fewer than DishColor, whose ninth entry is empty.
		/// </summary>
		public static Color[] defColor =new Color[8];
		/// <summary>
		/// Parallel to specialMethod by index, nine entries each. Index 0 is the clear action,
		/// indices 1 to 7 are modifiers (index 5 is "不要" here and "No" there), and index 8 is
		/// empty.
		/// </summary>
		public static string[] specialMethodCN={"(清除)","加","多","换","少","不要","跟","只要",""};
		public static string[] specialMethod={"(Clear)","Add","More","Sub","Less","No","With","Only",""};
		/// <summary>
		/// Scratch strings shared by every caller. A value written here is overwritten by the next
		/// writer, so it must be read before another dish is processed.
		/// </summary>
		public static string specialtext="";//临时变量存储菜特殊要求的文字
		public static string specialtext2="";//临时变量存储菜后面的gst，pst...
		public static string GeoLocation="";
		public static string DistanceDcharge="";
		/// <summary>
		/// Nine staff type names. The position of a name is its type index.
		/// </summary>
		public static string[] stafftypes ={"Manager","Waiter","Delivery","Cashier","Chef","Host","Busboy","Bartender","Waitress"};
        /// <summary>
        /// Starting value only, as for TAX1 to TAX3. The four tax fields begin at distinct doubles
        /// from 0.1 to 0.4.
        /// </summary>
        public static double TAX = 0.1;
        /// <summary>
        /// 堂食的外卖费
        /// </summary>
        public static double TAX1 = 0.2;
        /// <summary>
        /// 外卖和送货TAX1不为0时
        /// </summary>
        public static double TAX2 = 0.3;
        /// <summary>
        /// 外卖的外卖费
        /// </summary>
        public static double TAX3 = 0.4;
        /// <summary>
        /// Parallel to HotKeyValue. The numbers 112 to 123 equal System.Windows.Forms.Keys.F1 to
        /// Keys.F12, so HotKeyName[i] labels HotKeyValue[i]; for example, index 9 pairs "F10" with
        /// 121. Both arrays must keep the same length and order.
        /// </summary>
        public static string[] HotKeyName ={"F1","F2","F3","F4","F5","F6","F7","F8","F9","F10","F11","F12"};//窗口要对应
		public static int[] HotKeyValue ={112,113,114,115,116,117,118,119,120,121,122,123};//窗口要对应
        /// <summary>
        /// 打印订单号时是否打印
        /// </summary>
        public static bool TodaysIDPrint = false;
        /// <summary>
        /// Manage中Reprint选中Packagelist和AllBill之时的打印机
        /// </summary>
        public static bool PackagePrintToDefault = false;
        /// <summary>
        /// 点击打印的时候是否开启地图打印，点击地图按钮来产生
        /// </summary>
        public static bool automapprinting = false;//用来控制菜品的自动地图打印,配合 temproom.cs
		/// <summary>
		/// 最小的配送额
		/// </summary>
		public static int mindelcharamt=25;
		/// <summary>
		/// 订单的类型
		/// </summary>
		public static int OrderType=0;
		public static string Origin=string.Empty;//订单用到，对于delOrder 是 102
        public static string telinfo = string.Empty;
        /// <summary>
        /// ScaleInitString starts as "W" and DScaleWeight starts at 0 until a reading is stored.
        /// </summary>
        public static string ScaleInitString = "W";
        public static double DScaleWeight = 0;
		/// <summary>
		/// 打印到厨房的菜名语种(0:默认中文1:中文+英文2:英文)
		/// </summary>
		public static int kitchenPrintLang=0;
		/// <summary>
		/// Measured in minutes, this warning at 45 comes 15 minutes before the 60-minute
		/// gBuffetTimeLimit below.
		/// </summary>
		public static int gBuffetWarningTime=45;// 自助餐开始后开始报警
		/// <summary>
		/// 自助餐时间设置第二次提醒时间（分钟）
		/// 如果超过这段时间（gBuffetTimeLimit），桌台自动闪烁；v2.9.3.5以后根据菜品判断
		/// </summary>
		public static int gBuffetTimeLimit=60;// 自助餐时限

		/// <summary>
		/// 一个打印机一行可以打印几个字符
		/// </summary>
		public static int PrintChrPix=320;
		/// <summary>
		/// GST 税率
		/// </summary>
		public static double GstTax=0;
		/// <summary>
		/// PST 税率
		/// </summary>
		public static double PstTax=0;
		/// <summary>
		/// 打开柜台钱箱的串口总命令
		/// </summary>
		public static string cashdrawerport="";
		/// <summary>
		/// The first of three parallel 13-entry arrays: hashpayment, shashpayment and shashpayment2
		/// name the same tender at the same index. For example, index 3 is "American Express", "AX"
		/// and "AmEx", and index 5 is "Cash" in all three. Index 0 is "Not Paid". Adding a tender
		/// means adding it at the same index in all three.
		/// </summary>
		public static string[] hashpayment=new string[] {"Not Paid","Visa","Master","American Express","Discover","Cash","GiftCard","Check","ATM/Debit","Diners Club","Complimentary","Carte Blanche","House Acct"};
		public static string[] shashpayment=new string[] {"Not Paid","VS","MC","AX","DS","Cash","Gift","Check","Debit","Club","Compl","Cart","Acct"};
		public static string[] shashpayment2=new string[] {"Not Paid","Visa","Master","AmEx","Disc","Cash","Gift","Check","Debit","Club","Compl","Cart","Acct"};
		/// <summary>
		/// Eleven transaction type codes, read by position.
		/// </summary>
		public static string[] ccTransactionType=new string[] {"C1","C2","C3","CR","C5","C6","D1","D3","K1","K2","XC_REPORT"};
		/// <summary>
		/// 漂亮的界面display other language
		/// </summary>
		public static  string PosStyle="01";//固定存储01，表示是 USA Jalnoto
		/// <summary>
		/// 是否是主机
		/// </summary>
		public static bool isHost=false;

        //加盟Store 通過時間判斷語言和顯示餐牌
        /// <summary>
        /// 营业起始时间(hour part) 凌晨1点=01:00:00这里iStarthour=1
        /// </summary>
        public static int iStartHour = 6;
        #endregion

        #region Activation Code information
        /// <summary>
        /// Starting page index for the automatic login screen.
        /// </summary>
        public static int DefaultLoadPage = 3;//這個用於自動啟動登錄的頁面
		#endregion

		#region Caller ID Processing
		public static string TimeString=string.Empty;
		/// <summary>
		/// 扫描电话modem时间间隔
		/// </summary>
		public static int ScanCallerModemInterval = 500;
		/// <summary>
		/// 电话modem Baud rate （波特率，通过真和端口的每秒bit 数）
		/// </summary>
		public static int CallerModemBaudRate=9600;		//Caller ID Modem接口(com1)的波特率
		/// <summary>
		/// 电话modem缓冲大小
		/// </summary>
		public static int CallerModemBufferSize=4096;	//computer 串口接收buffer大小
		/// <summary>
		/// 电子秤Baud rate
		/// </summary>
		public static int ScaleComBaudRate=9600;
		/// <summary>
		/// Starts at -1, before any phone-info id has been recorded.
		/// </summary>
		public static int maxPhoneInfoId=-1;
		//new callin process

		/// <summary>
		/// 目前新的来电号码
		/// </summary>
		public static string NewCallNum="";
		/// <summary>
		/// 目前新来电的人的名字
		/// </summary>
		public static string NewCallName="";
		/// <summary>
		/// 关闭POS界面的时候，如果HasNewCall==true则不允许关闭POS
		/// </summary>
		public static bool HasNewCall=false;
		public static bool CallFrom=false;//item 为false , more 为true
		/// <summary>
		/// 客户开启POS之后自动呼入的电话号码
		/// </summary>
		public static string autoInPhoneNum="";
		/// <summary>
		/// Starts false, alongside HasNewCall, so no call is pending at startup.
		/// </summary>
		public static bool HasClickPhone=false;
		#endregion

		#region Order Processing
		/// <summary>
		/// Never initialized, so both fields hold default(DateTime), which is DateTime.MinValue,
		/// until a date range is assigned.
		/// </summary>
		public static DateTime dtStartDate;
		public static DateTime dtEndDate;

		/// <summary>
		/// A single shared collection created at type initialization.
		/// </summary>
		public static  OrderRecordCollection recordList=new OrderRecordCollection();
        /// <summary>
        /// Holds a count in a double. Whole numbers stay exact up to 2^53, so a record count never
        /// loses precision here.
        /// </summary>
        public static double dbOrdersTotal = 0;//orders表中记录数
        public static bool DeleteOrderOK = true;//是否删除这个订单  false 不删除
		#endregion

		#region Manage System
		#region PRIVATE FIELDS
		/// <summary>
		/// 从信息对话窗口输入Login之后就为True
		/// </summary>
		public static bool isLogin=false;
		/// <summary>
		/// adminRole and adminID start at -1 while isLogin is false, and none of them is set by a
		/// login until one happens.
		/// </summary>
		public static int adminRole=-1;
		public static int adminID=-1;

        /// <summary>
        /// Empty until the user-rights rows are loaded, so a rights lookup before that finds
        /// nothing.
        /// </summary>
        public static DataTable ManagerRightTable = new DataTable();	//用户权限列表
        #endregion
        #endregion

        #region Queue Order System
        /// <summary>
        /// Three sizes in increasing order: 80×50, 100×60 and 150×100. Index 2 is the largest.
        /// </summary>
        public static Size[] sizes = new Size[] {	new Size(80,50),	new Size(100,60),	new Size(150,100)};
        public static DataTable tbTimeStatus=new DataTable();
		#endregion

		#region Room Table System

		/// <summary>
		/// Starts at room id 1 until a room is chosen from the table list.
		/// </summary>
		public static int currroomid=1;//存储桌子列表中选择的房间的id
		#endregion


		#region 所有菜单的滚动条的高度
		/// <summary>
		/// Window and refresh flags. All start false except AutoPhone, which starts true.
		/// </summary>
		public static bool TableAutoRefresh=false;
		public static bool OrderFormAct=false;
		public static bool TelFormAct=false;
		/// <summary>
		/// POS界面auto phone窗口触发后的行为检测：是否在auto phone窗口选择添加，选择后为True，到订单关闭的前一个窗口为止
		/// </summary>
		public static bool AutoPhone=true;
		/// <summary>
		/// Starts false, so no column or row change is pending at startup.
		/// </summary>
		public static bool ChangeColRow=false;
		#endregion

		#region AutoPhone 系统自动接受电话
		/// <summary>
		/// -1 until an automatic phone-taking waiter id is assigned.
		/// </summary>
		public static int AutoPhoneWaiterID=-1;//系统自动接受电话的AutoPhone的ID
		#endregion

		//-----------------is split tag in order------------------------------------------------------
		public static bool splitTagInOrder=false;
		/// <summary>
		/// Starts false together with splitTagInOrder.
		/// </summary>
		public static bool splitOrderSendAll=false;
		//---------------------------------------------------------------------------------------------

		//--------------------------------------------------------------------------
		public static bool SplitOrderFinish=false;
		/// <summary>
		/// The three table-related split flags all start false, along with SplitOrderFinish.
		/// </summary>
		public static bool ComeFromtable=false;
		public static bool PaySplitOrderFromtable= false;
		public static bool CloseSplitOrderFromtable=false;
		//----------------------------------------------------------------------------------//
		//******************有配置文件决定的变量*********************/
		public static bool PrintCustomerInformationToKitchen = false;
		/// <summary>
		/// Configuration-driven default. Starts false until the configuration sets it.
		/// </summary>
		public static bool DefaultShowAllOrderTypeInOrderList =false;
		//---------------------数据库同步标记------------
		public static bool dbSync=false;//判断是否需要同步，如何没有从数据库取值就返回
		//--------------------------------------

		//---------------------自定义标签存储数据临时变量------
		public static string LabelTodaysID="";
		/// <summary>
		/// Scratch fields for custom label printing. The ids are empty strings and the quantities
		/// are 0 until a label is prepared. They are shared by every caller, so one label's values
		/// must be used before another is written.
		/// </summary>
		public static string LabelDishID="";
		public static string LabelDishIndex="";
		public static string LabelCombDishID="";
		public static int Labelquant=0;
		public static int Labelcurrquant=0;
		/// <summary>
		/// WaiterID and WaiterRole start at -1, like the admin fields, until a waiter is set.
		/// </summary>
		public static int WaiterID=-1;
		public static int WaiterRole=-1;
		/// <summary>
		/// preAcctNo and preExpDate start empty and preSetCredit starts false.
		/// </summary>
		public static string preAcctNo="";
		public static string preExpDate="";
		public static bool preSetCredit=false;
		/// <summary>
		/// 开店暂停当天没有生成order的文件（如果生成过文件）的话
		/// </summary>
		public static bool isOpenOrderAutoClose=false;
		public static string website="http://www.pos-support.example";
		public static string subdir="/support";
		/// <summary>
		/// Starts true.
		/// </summary>
		public static bool POSOrder=true;
		//---------------------------------------------------------------

		public static bool HadLoadFrmCustInfo=false;// 用于控制加载normalOrderForm中的客户信息；

		//-------------------------------------------------------------------------

		public static int  PreTodaysID=-1;//存储最近一次的订单号，用于删除最后一个订单
		/// <summary>
		/// 是否在披萨界面加载之前选择显示菜单为“旧菜单”
		/// 最后选择为“组合套餐”的话，为false
		/// </summary>
		public static bool TempOnlyNewMenuInReprint=false;//只显示重新打印的新菜单菜品

		/// <summary>
		/// An untyped ArrayList of change times. Items come back as object and need a cast.
		/// </summary>
		public static System.Collections.ArrayList ListDelDate=new System.Collections.ArrayList();//存储产生更改订单的菜的时间
		/// <summary>
		/// save info from datagridrow see class StoreGridDraw、
		/// flag==1 ok bulid flag==2 cross out flag==3 specialPrint flag==4 special cooking method
		/// </summary>
		public static System.Collections.ArrayList ListDelDrawOld=new System.Collections.ArrayList();//存储产生更改订单的菜的原始打印机顺序
		/// <summary>
		/// save new info see class StoreGridDraw
		/// </summary>
		public static System.Collections.ArrayList ListDelDrawNew=new System.Collections.ArrayList();//存储产生更改订单的菜的最新打印机顺序
		//-----------------Cactus 针式打印机相关功能-------------------------------------------------------------
		/// <summary>
		/// 一行可以打印几个字符，用于Esc模式
		/// </summary>
		public static int ESCModePrinterCharPerLine=48;
		public static string EscLine="------------------------------------------";
		/// <summary>
		/// Starts at 0, with no pages counted yet.
		/// </summary>
		public static int PageNumPrint=0;//针式打印订单时菜页数(6行一页)
		//-----------------WBT 功能----------------------------------------------------
		/// <summary>
		/// 网页版的相关配置选项
		/// </summary>
		public static bool WBTClient=false;//如果针式打印机出现IOException 且 WBTClient是true,不让程序不断的打印等待
		//-----------------Cactus Thread 屏蔽相关功能-----------------------------------------------------------
		public static int PrintThreadSleep=500;//Print Thread 轮询时间
		//-----------------Cactus 等待菜品加减菜标志和菜取消和菜加菜-------------
		public static string VoidedDishTagPrintCnText="取消";//取消菜标志
		/// <summary>
		/// Paired with VoidedDishTagPrintCnText: one tag marks cancelled dishes and the other marks
		/// added dishes.
		/// </summary>
		public static string AdditionDishTagPrintCnText="加菜";
		
		//---------------------------NetOrder--------------------------------------------
		public static bool netOrderOnline=false;
		public static string netOrderLink="https://us.pos-support.example";
		/// <summary>
		/// Starts at 1.
		/// </summary>
		public static int SN_Num=1;
		//-------------------------前處理次序-----------------------------------------------------------------
		public static string[] PreId={"8888","8888"};
		//------------------PrinterHalfSecondCount--------------------------------------------------
		public static int WakeUpPrinter=0;
		//---------------------------Pause BarCode Scan------------------------------------------------
		/// <summary>
		///条形码reader暂停的时候为True(当界面变化的时候暂停但没有启动启动一个POS界面焦点需要触发刷新）
		/// </summary>
		public static bool pauseBarCodeScan=false;

        //--------------------------打印List 检测队列中的Printing-----------------------------------------
        /// <summary>
        /// 用来记录最后一次打印的时间，当有手机点菜的时候用于打印机重启Ping，最后一次打印和目前的打印超过一定的时间只能重新检查打印机似否就绪才打印
        /// </summary>
        public static string lastPrintTime = "2023/08/26 11:11:11";
        //-----------------------------------------------------------------------------------------------
        //打印机状态
        public static bool lastPrinterPing = false;
        /// <summary>
        /// Each entry is "short|full", split on '|' into an abbreviation and its expansion. Short
        /// forms repeat with different expansions: "Veg" maps to both "Vegetarian" and "Vegetable",
        /// and "Comb" to both "Combination" and "Combo". Several entries appear twice, such as
        /// "Szh|Szechuan". A lookup that stops at the first match therefore uses the earlier
        /// expansion. "FR" and "Fr" differ only by case, and ".|And " keeps a trailing space, so
        /// matching rules decide which entry applies.
        /// </summary>
        public static string[] fullword = {"Pinea|Pineapple",
 "HK|Hongkong",
 "Steam|Steamed",
 "Mix|Mixed",
 "Comb|Combination",
 "Singapo|Singapore",
 "Shanhi|Shanghai",
 "Aspa|Asparagus",
 "w.|with",
 ".|And ",
 "Peap|Peapods",
 "Kun Po|Kung Pao",
 "Veg|Vegetarian",
 "Dump|Dumplings",
 "Jap|Japanese",
 "Chn|Chinese",
 "Strn|String",
 "Rangn|Rangoon",
 "Gene|General",
 "Tso|Tso's",
 "R Pk|Roast Pork",
 "Ck|Chicken",
 "Bf|Beef",
 "Pk|Pork",
 "Shmp|Shrimp",
 "Veg|Vegetable",
 "Blkbn.s|Black Bean Sauce",
 "Gar.s|Garlic Sauce",
 "S&S|Sweet Sour",
 "M Veg|Mix Vegetable",
 "FR|Fried Rice",
 "Lo M|Lo Mein",
 "Chow M|Chow Mein",
 "Chop S|Chop Suey",
 "Mei F|Mei Fun",
 "Bn|Bean",
 "EFY|Egg Foo Yong",
 "FF|French Frices",
 "Sp|Soup",
 "Ndl|Noodle",
 "Pl|Plain",
 "Scal|Scallop",
 "Sze|Szechuan",
 "Ppr|Pepper",
 "Ssm|Sesame",
 "Stmd|Stemed",
 "Stk|Stick",
 "Spc|Spicy",
 "Oys.s|Oyster Sauce",
 "Lob|Lobster",
 "w.|With",
 "Szh|Szechuan",
 "GBen|Green Bean",
 "Fr|Fire",
 "Chw|Chow",
 "Mn|Mein",
 "Dr.|Drink",
 "Lk|Lake",
 "Shrmp|Shrimp",
 "Grn|Green",
 "Fr Jumbo|Fire Jumbo",
 "Mshrm|Mushroom",
 "Sbgm|Subgum",
 "Comb|Combo",
 "Broc|Broccoli",
 "Scllns|Scallions",
 "Cr|Curry",
 "Egg R|Egg Roll",
 "R Pk|Roast Pork",
 "S.S.|Sweet Sour",
 "S.S.|Swt&Sour",
 "Ck|Chckn",
 "Pk|Pok",
 "EYoung|Egg Young",
 "Pk W|Pork With",
 "Pk w|Pork with",
 "Szh|Szechuan",
 "GBen|Green Bean",
 "Fr.|Fire",
 "W Onion|With Onion",
 "Ck|Chick",
 "Ck|Chcken",
 "mly|family",
 "Grn|Green",
 "Comb|Combo",
 "Broc|Broccoli",
 "Scllns|Scallions",
 "Ck|Chck"};
        /// <summary>
        /// Starts false.
        /// </summary>
        public static bool Recived=false;
    }
}

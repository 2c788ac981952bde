/*
 * Holds process-wide static state for CommonBase.CNN: setting values, mode flags, shared tables
 * and objects created when the class is first initialised, order-type and language lookups, and
 * small helpers. Every member is static, so a value one form assigns is the value every other form
 * reads afterwards. Several helpers only forward: to GlobalFunctions, to other overloads of the
 * same name, or to SendPortComm. The rest do their own small work: mapping full-width and Chinese
 * digits to ASCII, choosing an IPv4 address for this host, and filling a Label's properties.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace CommonBase
{
    /// <summary>
    /// The settings, tables and helpers that callers of CNN (and of Common.Globals) use and that
    /// no other piece declares. The settings are read in getsettinginfo (CommonBase/CNN.AppConfigSettings.cs from
    /// the app settings, CNN.StartupConfig.cs from the config table).
    /// </summary>
    public partial class CNN
    {
        /// <summary>
        /// Starts at 0, the index of "en-US" in languages, so it agrees with langstr's starting
        /// value until both are set.
        /// </summary>
        public static int clang;
        /// <summary>
        /// Bool and int settings without an initializer hold false or 0 until something assigns
        /// them. Code that reads them earlier gets those defaults, not the configured values.
        /// </summary>
        public static bool PrintOrderIDInCredit;
        public static bool IfPrintAcountInCredit;
        public static bool AlsoPrintAlone;
        public static bool AloneDishNotPrintInList;
        public static bool PrintListOnSendAll;
        public static int VIPPointSetting;
        public static int intPrintAreaWidth;
        public static int dishpos;
        public static int pricepos;
        public static bool FixInvoice;
        public static int DeleWaitTime;
        public static bool ShowAreaCode;
        public static bool DeliveryShowAreaCode;
        public static bool ShowOptimizeUnpaidDeliveryOrder;
        /// <summary>
        /// String settings start as "" rather than null, so calling Trim, Length or Equals on them
        /// before the settings are read does not throw a NullReferenceException.
        /// </summary>
        public static string DiscountPercentOFFOnlyShow = "";
        public static bool PrintOrderNumberReceipt;
        public static bool BuffetSkipTable;
        public static bool NoNeedBuffetTimeWarned;
        public static bool ShowPhoneScreenForBuffet;
        public static bool UnionOrderPrintUnionPackage;
        public static bool PrintBlodTip;
        public static bool ShowDefaultZipCode;
        public static bool DeliveryShowDefaultZipCode;
        /// <summary>
        /// Starts empty like the other string settings, so a caller that reads it before the
        /// settings load finds no text.
        /// </summary>
        public static string MainMenuDisableOption = "";
        public static int CallIDSkipTo;
        public static bool blnNeedPasswordForTip;
        public static bool PrintVoidInformationToPackage;
        /// <summary>
        /// Plain int with no initializer, so it reads as 0 until assigned.
        /// </summary>
        public static int customerdisplayDelay;
        public static bool BackupAllTable;
        public static int customerdisplayType;
        public static int customerdisplayBaudRate;
        public static int customerdisplayBufferSize;
        public static bool CustDispWhenOrder;
        public static bool UseFristOrderTime;
        public static bool CataOnlyPackPrinter;
        public static string NotDiscountMenuCata = "";
        public static bool ManageCheckIn;
        public static bool PasswordForEachPay;
        public static bool paymentAutoConfirm;
        public static bool PrintSplitNumber;
        public static bool IfNeedHostFunction;
        public static bool DineInkitchenNumberOfPeople;
        public static bool DineInPartyFunction;
        public static bool DineInPartyAutoTip;
        public static int DineInPartyNumberOfPeople;
        public static bool IfChangeTableColor;
        /// <summary>
        /// A double, not an int, so it can hold a fractional value; it reads 0.0 until assigned.
        /// </summary>
        public static double flagSettingTime;
        public static bool tableColorFlag;
        public static bool blnShowSpecialSeq;
        public static bool NotPrintNameOfRestaurant;
        public static bool printerstation;
        public static bool IfNeedPasswordInOutOrder;
        public static bool IfPrintWaiterName;
        public static int PrintCheckLanguage;
        public static string RegularFontNameInCheck = "";
        public static string PrintScheduledServer = "";
        public static bool TodaysIDinReceipt;
        public static bool TodaysIDinCenter;
        public static bool TodaysIDinKitchen;
        public static bool TodaysIDinOrderList;
        public static int CountYearForHistoryOrders;
        public static bool TodaysIDinPackage;
        public static bool TodaysIDinTop;
        public static bool sDineInTypeOrderNo;
        public static bool PrtCashierReportinEmployeeReport;
        public static bool IsOrderReady;
        public static bool OnlySaveToHome;
        public static bool IsPrintLabel;
        public static int LabelPrinterID;
        public static string LabelPrinterPort = "";
        public static string LabelEPLQComm = "";
        public static string LabelFontName = "";
        public static int LabelFontSize;
        public static bool PrintTagForReprint;
        public static string SpecialStyle = "";
        public static int LangSeqPrint;
        public static bool Win10CharLineforPrintTickets;
        public static bool EnablePickUpFee;
        public static bool EnableWaitFee;
        public static bool CheckReceiptNoPrintSignature;
        public static bool SessionLogin;
        public static bool NeedPrintColor;
        public static bool IsBackgroundPrint;
        public static bool MustCheckInToPay;
        public static bool NotPrintSpecial;
        public static bool PasswordForGiftCard;
        public static bool AdminPwdForGiftCard;
        public static bool ShowCustomerList;
        public static bool GiftReportShowAllCardInfo;
        public static int CouponVersion;
        public static bool FakeCreditCardAuth;
        public static bool GuidAvoidCacheLog;
        public static bool PackageNoDetailFee;
        public static bool PickupPrintCustomerInformationToKitchen;
        public static bool TrimBlankLineInPackageTop;
        public static bool TrimBlankLineInPackageBottom;
        public static bool DineInSkipTableSelect;
        public static bool TryPrinterInvalid;
        public static string PicturePrintInPackage = "";
        public static string PicturePrintInCheck = "";
        public static int CheckTipsFontSize;
        public static string BlankBeforeSpec = "";
        public static bool PrintWaitingReceipt;
        public static bool ExitNeedAdminPassword;
        public static bool ExitNeedBossPassword;
        public static bool IsTaxAfterDiscount;
        public static bool ISScale;
        public static bool KitchenPrice;
        public static bool DeliveryFeeMustNotZero;
        public static bool CanAddDeliFeeMoreThenMinDeliAmount;
        public static bool DeliveryKeyinAutoSetZipCode;
        public static bool CashierEditOrder;
        public static bool CashierPayOrder;
        public static bool SelectLastAddDish;
        public static bool ShowPhoneScreenForMenu6;
        public static bool KitchenLanguageSameAsHomeLanguage;
        public static bool SplitPrintForReport;
        public static bool PickUpPhoneLimit;
        public static bool DeliveryPhoneNoLimit;
        public static bool TestPhone;
        public static string ShowForeButton = "";
        public static bool CheckNo15PercentTip;
        public static bool CheckAdd25PercentTip;
        public static bool SamplePhoneServiceCharges;
        public static bool EnablePhoneServiceCharges;
        public static bool NoDoubleBuffer;
        public static bool isThreadOpenCashrawer;
        public static bool isThreadCustDisp;
        public static bool ShowPrintAssigned;
        public static bool AdditionDeliveryCustInfoKitchen;
        public static bool EnableSpecialPrice7;
        public static string kitchenpricePrinterID = "";
        public static bool kitchenpriceNoSpecial;
        public static bool DefaultPageSettings;
        public static bool TimeCardForPassword;
        public static bool NoPrintZeroPrice;
        public static bool SoldOutFunction;
        public static bool NewOrderBlankNote;
        public static bool OrderDiscountAddUp;
        public static bool AllHistoryOrder;
        public static bool ReportIncludeHistory;
        public static bool DeleEmployeeCardWhenDisableEmployee;
        public static bool PrintDishPriceNotIncFee;
        public static bool SwapLocationTaxDiscount;
        public static bool CustInfoNoOtherNotes;
        public static bool CustInfoNoClearPhone;
        public static bool CustInfoHideAddressList;
        public static bool Hours12Format;
        public static bool NotPrintSpecialZeroPrice;
        public static bool NoAllPasswordForDiscount;
        public static bool RePrintSendAllToKitchen;
        public static bool WaiterCanShowEmpReport;
        public static bool EmpReportShowDiscount;
        public static int AddPackageWaitPickUp;
        public static bool AddPackageWaitPickUpCopies;
        public static bool KitchenEachPrintRestoreDefaultPagerSetting;
        public static string CookPrinterPort = "";
        public static string ShowMapZipCodeList = "";
        public static bool CustInfoStreetMorelen;
        public static bool BossPasswordForCashPay;
        public static bool BossPasswordForCashPayDiscount;
        public static bool EnableGiftCardForPaymentTypeOnly;
        public static bool WaiterManagerOnwerOrder;
        public static bool PhonePageQuickSearchCustInfo;
        public static bool PackagePrintAddredsForTogoWait;
        public static bool PopupEveryPhoneIn;
        public static bool IncomeReportSampleDineNoPrintWaiter;
        public static int BankLineOnCookPrinter;
        public static int GMapShowStyle;
        public static bool OnlyNewMenuInRePrintAddiKitchen;
        public static bool OnlyNewMenuInRePrintAddiPackage;
        public static bool OrderListNotShowDeliCharge;
        public static bool DinePackagePrintTipLine;
        public static bool TipPercentIncludeTax;
        public static bool EnableTaxForDeliveryFee;
        public static bool CLearTableforVoidOrder;
        public static int DiscountMaxPcToNewValue;
        public static int NetBrowerKernel;
        public static string GoogleAPIKey = "";
        public static bool OnlyTodaysIDinReport;
        public static bool CustOrderFirstTime;
        public static bool CustInfoNameFirstUseCustDB;
        public static string AdditionalKitchenForOrdertype = "";
        public static int GiftCardReportListStyle;
        public static string TotalFontName = "";
        public static string ExpTotalFontName = "";
        public static string PhoneInChangeTo = "";
        public static string WaitChangeTo = "";
        public static string DineInChangeTo = "";
        public static bool NoteForSameNameAddress;
        public static bool NoShowTotalInPhoneIn;
        public static string KitchenFreeDishTag = "";
        public static bool StandChineseLanguage;
        public static bool SampleChineseLanguage;
        public static bool TipAloneEachSplitPay;
        public static string TestPhoneNumber = "";
        public static string TestPhoneName = "";
        public static string MapRouter = "";
        public static int WaitPackagePrintCount;
        public static int Menu6PackagePrintCount;
        public static bool IsMPS;
        public static bool isFakeMPS;
        public static bool IsIPC;
        public static bool showeasydine;
        public static bool ShowFlash;
        public static bool PayForZero;
        public static bool PrtUnPaid;
        public static bool ShowPaidInOrderList;
        public static bool SampleOrderList;
        public static bool ShowWaiterInManageOrder;
        public static bool paymentPopup;
        public static bool loadEasyPanel;
        public static bool addBtnPreOrder;
        public static bool addBtnNextOrder;
        public static bool addBtnActions;
        public static bool addBtnQuickInput;
        public static bool addBtnOperation;
        public static bool addBtnQuickCashier;
        public static bool addBtnCustomer;
        public static bool addBtnPay;
        public static bool addBtnQuantity;
        public static bool addBtnSplit;
        public static bool addBtnSplitPackage;
        public static bool addBtnDelete;
        public static bool addBtnPrintCheck;
        public static bool addBtnNoTax;
        public static bool addBtnDiscount;
        public static bool addBtnGratuity;
        public static bool addBtnSpecialDish;
        public static bool addBtnChangeOrderType;
        public static bool SumDishQuantity;
        public static bool addBtnMinusOne;
        public static bool addBtnDineInChangeNum;
        public static bool ReportIncludeUnpaid;
        public static bool SetVoidtoUnPaid;
        public static bool IsPrintOrderNo;
        public static int OrderPrintNum;
        public static string DefaultPrinter = "";
        public static bool IsWaitStatus;
        public static bool ManCashier;
        public static bool EmpRptCreditTip;
        public static bool SignatureBottom;
        public static bool AutoDeliveryCreditFee;
        public static string DeliveryCreditFeePcent = "";
        /// <summary>
        /// Both credit percentages are doubles that read 0.0 until assigned. Any fee derived from
        /// them is therefore zero before the settings load.
        /// </summary>
        public static double CreditFeePcent;
        public static double CreditChargePcent;
        public static bool PackageWithCreditChargePcent;
        public static bool PackageWithCreditChargeTotal;
        public static bool NotPrintAdditionalPackage;
        public static int DefaultPaymentType;
        public static bool IsPrintTaxPcent;
        public static bool IsDirectSplitByDish;
        public static bool btnPaySplitDish;
        public static bool btnSplitAmount;
        public static bool DisableCoupon;
        public static bool DiscountNotQuickInput;
        public static bool ShowVoidOrderInPayMenu;
        public static bool ShowVoidMenuInitPay;
        public static bool IncomeReportPrintCurrentTime;
        public static bool NotPrtRestNameAddr;
        public static bool PackageNotPrtRestNameAddr;
        public static bool PrtOtherReport;
        public static bool PrtTotalSaleReport;
        public static bool TermPayReportNoTips;
        public static bool SaveAllEditCustName;
        public static bool ShowBeforeTips;
        public static bool AutoDeliveryAssign;
        public static bool SaveCustInfoForBlankAddrOrZip;
        public static bool DeliveryAssignIncludeWaiter;
        public static bool DeliveryAssignOnlyShowOwner;
        public static string SpecialTextForOrder = "";
        public static string DineTableOrderColor = "";
        public static string ReceiptStyle = "";
        public static int PackageAddressFontSize;
        public static int Menu6HomeLocate;
        public static int DeliveryHomeLocate;
        public static bool AutoPostHistory;
        public static bool AutoPostUnPaid;
        public static int AutoPostNum;
        public static bool PrintTelAddrInPack;
        public static bool SpecialSeqByOperate;
        public static bool OnlyHostDisc;
        public static bool ComboItemModiQty;
        public static bool NoAssignInManageReport;
        public static bool GetErrorCallID;
        public static bool CheckTodaysID;
        public static bool EnablePayTypeGrubHub;
        public static bool EnablePayTypeUberEats;
        public static bool EnablePayTypeDoordash;
        public static bool EnablePayTypePostMate;
        public static bool IfNeedExtFunction;
        public static bool EmpReportCountUnPaidTip;
        public static bool FindBreakTodaysID;
        public static bool EmpReportTipForServer;
        public static string EmpReportTipForServerPcent = "";
        public static bool NotShowOrderTypeInOrderList;
        public static int SplitDishMode;
        public static bool HistoryCredit;
        public static bool HistoryDelivery;
        public static bool isFakeIPC;
        public static string OrderColorForDeliFeeNotZero = "";
        public static string loginRoleManager = "";
        public static string loginRoleWaiter = "";
        public static string loginRoleDelivery = "";
        public static string loginRoleCashier = "";
        public static string loginRoleChef = "";
        public static string loginRoleHost = "";
        public static string loginRoleBusboy = "";
        public static string loginRoleBartender = "";
        public static string addup = "";
        public static string IsNeedTermpay = "";
        public static string IfNeedHostOnly = "";
        public static string sIfNewEdit = "";
        public static string TipByAmountOrPercentage = "";
        public static string cashiprinter = "";
        public static string KitchenEnFontSize = "";
        public static string KitchenCnFontSize = "";
        public static string KitchenEnSpFontSize = "";
        public static string KitchenCnSpFontSize = "";
        public static int intSpecailRequestFontSizeEnglish;
        public static int intSpecailRequestFontSizeChinese;
        public static int fontSizeForVoidedEn;
        public static int fontsizeForVoidedCn;
        public static bool everydaynew;
        public static bool IsIPN;
        public static bool ShowTransIPN;
        public static bool IPNSaveCvv;
        /// <summary>
        /// Writable styles, not constants: font_Bold and font_Italic start as Bold and Italic,
        /// SpFntStyle and CheckTipsFontBold as Regular. Reassigning one changes the style for every
        /// later reader.
        /// </summary>
        public static FontStyle SpFntStyle = FontStyle.Regular;
        public static FontStyle font_Bold = FontStyle.Bold;
        public static FontStyle font_Italic = FontStyle.Italic;
        public static FontStyle CheckTipsFontBold = FontStyle.Regular;
        /// <summary>
        /// One Font instance created at class initialisation and shared by every caller. Disposing
        /// it through any reference would leave all the others holding a disposed font.
        /// </summary>
        public static Font defaultfont = new Font("Arial", 12F);
        public static string connStr = "";
        public static string cashdrawerstringConfig = "";
        public static string PosDbVersion = "";
        public static string BUFFET_TYPE_RUNNING = "";
        /// <summary>
        /// Index 0 is English and 1 Chinese; langstr holds the one in use (clang).
        /// </summary>
        public static string[] languages = { "en-US", "zh-CHT" };
        /// <summary>
        /// Starts at "en-US", which is languages[0], matching clang's default of 0.
        /// </summary>
        public static string langstr = "en-US";
        /// <summary>
        /// The order-type names by order type; they are the tables OrdertypesEn/OrdertypesCn.
        /// </summary>
        public static string[] Orderenname { get { return OrdertypesEn; } }
        /// <summary>
        /// Same pattern as Orderenname, but it reads the OrdertypesCn table.
        /// </summary>
        public static string[] Ordercnname { get { return OrdertypesCn; } }
        /// <summary>
        /// Returns the English table, the same one Orderenname returns. Both read OrdertypesEn on
        /// each access and hold no array of their own.
        /// </summary>
        public static string[] hashOrderType { get { return OrdertypesEn; } }
        /// <summary>
        /// The home-menu button number (MainMenuDisableOption) of each order type: wait 1, pick-up
        /// 2, delivery 3, dine-in 4, phone-in 5; "0" for the types that have no such button.
        /// </summary>
        public static string[] disMenu = { "3", "4", "1", "2", "5", "0", "0", "0" };
        /// <summary>
        /// Read through to NorraRo.VIPCardService.CardTypeString on every access; CNN keeps no
        /// value of its own.
        /// </summary>
        public static object[] CardTypeString { get { return NorraRo.VIPCardService.CardTypeString; } }
        /// <summary>
        /// The shared tables start as empty DataTables with no columns, so a read before they are
        /// filled finds zero rows rather than null.
        /// </summary>
        public static DataTable VIPCardTypeTable = new DataTable();
        public static DataTable VIPCardTable = new DataTable();
        public static DataTable spRequesetable = new DataTable();
        public static DataTable CataOnlyPackPrinterTB = new DataTable();
        public static DataTable PrintInformationSetting = new DataTable();
        /// <summary>
        /// Starts empty and is shared by every caller. Adding the same name twice keeps both, since
        /// a List allows duplicates.
        /// </summary>
        public static System.Collections.Generic.List<string> CustNameList = new System.Collections.Generic.List<string>();
        /// <summary>
        /// A single logger named "NorraRo", fetched once at class initialisation and used by every
        /// caller that writes to log4.
        /// </summary>
        public static log4net.ILog log4 = log4net.LogManager.GetLogger("NorraRo");
        /// <summary>
        /// Constructed during CNN's static initialisation. If its constructor throws, the first use
        /// of any CNN member fails with a TypeInitializationException.
        /// </summary>
        public static VXNCOMLib.VxnAdaptor MyVXN = new VXNCOMLib.VxnAdaptor();
        /// <summary>
        /// Guards the home-menu buttons: a click runs only while it is true.
        /// </summary>
        public static bool isPopUp = true;
        /// <summary>
        /// Process-wide order-mode flags. All start false, and because they are static, two open
        /// forms see and change the same value.
        /// </summary>
        public static bool waitpickupOrder;
        public static bool BuffetOrder;
        public static bool EditPhoneOrder;
        public static bool dineOrder;
        public static bool Menu6Order;
        public static bool Menu7Order;
        public static bool EditCustname;
        public static bool DeleteAllFlag;
        public static bool UnionPayment;
        public static bool SecondTransfer;
        public static bool ChangeOrderTypeOP;
        public static bool isHistory;
        public static bool PrintPreview;
        public static bool PrintCheckTag;
        public static bool TransRecordFlag;
        /// <summary>
        /// Starts empty so string operations on it before assignment do not throw.
        /// </summary>
        public static string ccname = "";
        /// <summary>
        /// Both start at -1 rather than the int default 0, so an unassigned value differs from an
        /// ID of 0.
        /// </summary>
        public static int SessionLoginID = -1;
        public static int SessionLoginRoleID = -1;
        /// <summary>
        /// An int counter that starts at 0; it is static, so its count carries across every caller
        /// in the process.
        /// </summary>
        public static int CreateNewOrder_resItSelfCount;

        /// <summary>
        /// The members are numbered from 0. A value can therefore index per-type arrays such as
        /// disMenu, where Delivery (0) gives "3".
        /// </summary>
        public enum E_ORDERTYPE { Delivery = 0, Dine = 1, Wait = 2, PickUp = 3, HomeBuffet = 4, POS = 5 }

        /// <summary>
        /// The same line break in three forms: a two-character CRLF string, a one-character string,
        /// and a char that can be passed straight to string.Split(char).
        /// </summary>
        public const string CRLF = "\r\n";
        public const string sLF = "\n";
        public const char cLF = '\n';

        /// <summary>
        /// Passes the value and format to GlobalFunctions.StringFormat unchanged.
        /// </summary>
        public static string StringFormat(double value, string format)
        {
            return GlobalFunctions.StringFormat(value, format);
        }

        /// <summary>
        /// Uses DateTime.ToString, so culture-sensitive parts follow the current culture. For
        /// example, '/' in "yyyy/MM/dd" is replaced by the culture's date separator.
        /// </summary>
        public static string StringFormat(DateTime value, string format)
        {
            return value.ToString(format);
        }

        /// <summary>
        /// The 0.001 nudge stops midpoint values from rounding down under Math.Round's default
        /// to-even rule. For example, 0.125 alone rounds to 0.12, while 0.126 rounds to 0.13. The
        /// rounded value is then shown with two decimals, so 0.125 prints as "0.13".
        /// </summary>
        public static string rdm_receipt(double amount)
        {
            return GlobalFunctions.StringFormat(Math.Round(amount + 0.001, 2), "0.00");
        }

        /// <summary>
        /// Forwards to GlobalFunctions.IsNumeric.
        /// </summary>
        public static bool IsNumeric(object value)
        {
            return GlobalFunctions.IsNumeric(value);
        }

        /// <summary>
        /// Forwards to GlobalFunctions.IsNothing.
        /// </summary>
        public static bool IsNothing(object value)
        {
            return GlobalFunctions.IsNothing(value);
        }

        /// <summary>
        /// Resolves this machine's own host name and returns the first IPv4 (InterNetwork) address
        /// in the entry's list. IPv6 entries are skipped, so the result is always in dotted IPv4
        /// form.
        /// </summary>
        public static string GetClientIp()
        {
            foreach (System.Net.IPAddress ip in System.Net.Dns.GetHostEntry(System.Net.Dns.GetHostName()).AddressList)
                if (ip.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork) return ip.ToString();
            // Reached only when the host entry lists no IPv4 address. The loopback address is
            // returned instead, so callers never get an empty string.
            return "127.0.0.1";
        }

        /// <summary>
        /// Turns full-width and Chinese digits into ASCII ones, so "１２．５" or "一二" can be parsed.
        /// </summary>
        public static string ChineseNum2English(string str)
        {
            // The two tables line up position by position, 21 characters each: index i of cn maps
            // to en[i]. Both the full-width zero and 〇 give '0', and the full-width stop gives
            // '.'. So "１２．５" becomes "12.5" and "一二" becomes "12".
            string cn = "０１２３４５６７８９〇一二三四五六七八九．";
            string en = "01234567890123456789.";
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            foreach (char c in str)
            {
                // A character not in the table gets -1 and is copied unchanged. So "十" or a Latin
                // letter passes through as it is.
                int i = cn.IndexOf(c);
                sb.Append(i < 0 ? c : en[i]);
            }
            return sb.ToString();
        }

        /// <summary>
        /// Packs width and height into a Size and forwards to the Size overload with no colour or
        /// font. The three overloads differ only in the last argument (none, Color, Font), which
        /// decides which Size overload runs.
        /// </summary>
        public static void SetMyButton(Button mybutton, string Name, string Text, int x, int y, int width, int height, int TabIndex, FlatStyle style)
        {
            SetMyButton(mybutton, Name, Text, x, y, new Size(width, height), TabIndex, style);
        }

        /// <summary>
        /// Same packing, forwarding the foreground Color to the Size overload that takes one.
        /// </summary>
        public static void SetMyButton(Button mybutton, string Name, string Text, int x, int y, int width, int height, int TabIndex, FlatStyle style, Color fcl)
        {
            SetMyButton(mybutton, Name, Text, x, y, new Size(width, height), TabIndex, style, fcl);
        }

        /// <summary>
        /// Same packing, forwarding the Font to the Size overload that takes one.
        /// </summary>
        public static void SetMyButton(Button mybutton, string Name, string Text, int x, int y, int width, int height, int TabIndex, FlatStyle style, Font font)
        {
            SetMyButton(mybutton, Name, Text, x, y, new Size(width, height), TabIndex, style, font);
        }

        /// <summary>
        /// Unlike SetMyButton, sets every property itself rather than forwarding. The Size is
        /// assigned before the Location, and the FlatStyle passed in is applied to the Label.
        /// </summary>
        public static void SetMyLabel(Label mylabel, string Name, string Text, int x, int y, int width, int height, int TabIndex, FlatStyle style, Font font)
        {
            mylabel.Size = new Size(width, height);
            mylabel.Name = Name;
            mylabel.Text = Text;
            mylabel.TabIndex = TabIndex;
            mylabel.Location = new Point(x, y);
            mylabel.Font = font;
            mylabel.FlatStyle = style;
        }

        public static void SetMyRadioButton(RadioButton mybutton, string Name, string Text, int x, int y, int width, int height, int i, FlatStyle style, Font font)
        {
            // Runs the font-less overload first and then assigns Font. The passed font therefore
            // wins over any font that overload may set.
            SetMyRadioButton(mybutton, Name, Text, x, y, width, height, i, style);
            mybutton.Font = font;
        }

        public static string FormatAddress(Font tmpFont, string addr)
        {
            // A 1×1 bitmap exists only to supply a Graphics object to the overload that needs one
            // when no form or printer is at hand. The using blocks dispose both once that overload
            // returns.
            using (Bitmap bm = new Bitmap(1, 1))
            using (Graphics g = Graphics.FromImage(bm))
                return FormatAddress(g, tmpFont, addr);
        }

        public static void PrinterBeep(string strPort)
        {
            // Sends this fixed code string to the port through SendPortComm, in the same
            // comma-separated decimal form that SendPortComm receives elsewhere.
            SendPortComm(strPort, "27,66,3,5");
        }
    }
}

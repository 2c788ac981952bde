/*
 * Gathers values shared across the application as public static members of one class: constants
 * for order types, setting-key names, line endings and serial framing bytes, plus mutable fields
 * that start at defaults and hold login state, screen text and option switches. Because the
 * mutable fields are public and static, any code in the process can change them and every later
 * reader sees the new value. Nothing here guards concurrent access.
 */
namespace NorraRo
{
    using System.Windows.Forms;

    /// <summary>
    /// Every member is static or const, so no instance is needed. Const values are copied into
    /// calling code at compile time, so changing one means rebuilding those callers.
    /// </summary>
    public class GlobalConstants
    {
        /// <summary>
        /// The eat-in and carry-out section IDs default to 1 and 2. Unlike the consts below, they
        /// can be reassigned at run time.
        /// </summary>
        public static int intSectionIdforEatin = 1;
        public static int intSectionIdforCarryout = 2;
        public static string strCustomerName = string.Empty;
        public static int intCurrentPageNo = 1;
        public static string strComboSeparator = "Z50";
        public static string preStringOfSubItem = "***";
        public static int intMaxNumber = 5;
        public static bool blnHasAddPackageTB = false;
        /// <summary>
        /// Starts at -1, alongside both login flags starting false.
        /// </summary>
        public static int CurrentCashierID = -1;
        public static bool blnCashierLogin = false;
        public static bool blnWaiterLogin = false;
        /// <summary>
        /// Order-type codes run from 0 to 4. EnumOrderType below uses the same numbers, so casting
        /// keeps the meaning: for example, (EnumOrderType)ORDER_TYPE_PICKUP gives Pickup, value 3.
        /// </summary>
        public const int ORDER_TYPE_DELIVERY = 0;
        public const int ORDER_TYPE_DINE_IN = 1;
        public const int ORDER_TYPE_WAIT = 2;
        public const int ORDER_TYPE_PICKUP = 3;
        public const int ORDER_TYPE_BUFFET = 4;
        /// <summary>
        /// Same text as the name of the blnAddTaxForDineInOnly field further down.
        /// </summary>
        public const string ADD_TAX_FOR_DINE_IN_ONLY = "AddTaxForDineInOnly";
        public const string CRLF = "\r\n";
        public const string sLF = "\n";
        public const char cLF = '\n';
        /// <summary>
        /// Despite its name, cCRLF holds only the carriage return. The two-character pair exists
        /// only as the CRLF string.
        /// </summary>
        public const char cCRLF = '\r';
        /// <summary>
        /// Serial framing bytes of the card terminal protocol (ASCII STX, ETX, EOT).
        /// </summary>
        public const byte STX = 2;
        public const byte ETX = 3;
        public const byte EOT = 4;
        /// <summary>
        /// DINEIN_FLAG is 1 and HOMEBUFFET_FLAG is 4, the same values as the dine-in and buffet
        /// order types.
        /// </summary>
        public const int DINEIN_FLAG = ORDER_TYPE_DINE_IN;
        public const int HOMEBUFFET_FLAG = ORDER_TYPE_BUFFET;
        public enum EnumOrderType { Delivery = 0, DineIn = 1, Wait = 2, Pickup = 3, Buffet = 4 }
        /// <summary>
        /// Has only two members, matching codes 0 and 1. Casting 2, 3 or 4 to OrderType yields an
        /// unnamed enum value rather than an error.
        /// </summary>
        public enum OrderType { DELIVERY_ORDER = 0, EAT_IN_THE_RESTAURANT = 1 }
        /// <summary>
        /// Column names of the appsetting table in setting.xml.
        /// </summary>
        public const string GST_TAX = "GstTax";
        public const string PST_TAX = "PstTax";
        /// <summary>
        /// One key per order type, in the same order as the ORDER_TYPE constants, from delivery to
        /// buffet.
        /// </summary>
        public const string PRE_DELIVERY = "PreDelivery";
        public const string PRE_DINEIN = "PreDineIn";
        public const string PRE_WAIT = "PreWait";
        public const string PRE_PICKUP = "PrePickup";
        public const string PRE_BUFFET = "PreBuffet";
        public const string BLANK_NO = "BlankNo";
        public const string FONT_SIZE_FOR_VOIDED_EN = "FontSizeForVoidedEn";
        public const string FONT_SIZE_FOR_VOIDED_CN = "FontSizeForVoidedCn";
        public const string PaperCutDot = ". . . . . . . . . . . . . . . .";
        /// <summary>
        /// Dishes whose ID starts with this are left off the printed check.
        /// </summary>
        public static string strPrefixForNotPrintOnCheck = "~";
        /// <summary>
        /// Fields from here on without an initializer start as false or 0. CloseBatchFlag is the
        /// only one in this block that starts true.
        /// </summary>
        public static bool ContinusReadFromSerial;
        public static bool bPrintPackage;
        public static bool CloseBatchFlag = true;
        public static bool blnAddTaxForDineInOnly;
        public static bool blnAddressUpperCase;
        public static bool blnAfterNumber;
        public static bool blnAutoAddTip;
        /// <summary>
        /// Despite the bln prefix this is an int, so it starts at 0 rather than false.
        /// </summary>
        public static int blnBlankNo;
        public static bool blnCanadaTax;
        public static bool blnClearInfoAfterPrintAddress;
        public static bool blnCloseBatchWarn;
        public static bool blnConfirmBeforeExit;
        public static bool blnCreateNewOrderWhenPrintAddress;
        public static bool blnCreditCardPaymentPrintWaiter;
        public static bool blnDefaultAddTaxWhenPrintAddress;
        public static bool blnDeliverAddressBold;
        public static bool blnDeliveryCostPrint;
        public static bool blnDenyChangeDineInType;
        public static bool blnEmployeeDisplayPassword;
        public static bool blnEnableNewOrderButton;
        public static bool blnHostNeedDirectOrder;
        public static bool blnIncomeReportIncludeDLCharge;
        public static bool blnManagerCanLoginAsCashier;
        public static bool blnNeedAdminPasswordForDiscount;
        public static bool blnNeedPasswordForOperation;
        public static bool blnNoNeedPasswordForDineIn;
        public static bool blnOnceNeedPasswordForDineIn;
        public static bool blnPrintCheckAllTheTime;
        public static bool blnPrintCustomerForTogoWait;
        public static bool blnPrintDineInTip;
        public static bool blnPrintOrderIDInCredit;
        public static bool blnPrintTimeWhenPrintAddress;
        public static bool blnPrintTotalNo;
        public static bool blnRequirePasswordDeliveryAssign;
        public static bool blnRequirePasswordEditorder;
        public static bool blnRequirePasswordPayorder;
        public static bool blnRequiredPasswordForCashier;
        public static bool blnSeparateNoForEachType;
        public static bool blnShowBatchCloseForce;
        public static bool blnShowPhoneScreenForPickup;
        public static bool blnShowPhoneScreenForWait;
        public static bool blnShowPriceWhenPrintAddress;
        public static bool blnTOGOPrintBlack;
        public static bool blnTerminalPay;
        public static bool blnWaiterTransferNeedPassword;
        public static bool blnZipCity;
        public static bool blnchkPrintTipsWCountTax;
        public static int intCarryOutPrintingControl;
        public static int intDineInPrintingControl;
        public static int intEnglishFontSizeInPackage;
        public static int intLanguageForSaletypeOnCheck;
        /// <summary>
        /// Apart from txtTip, these string settings start as empty strings rather than null, so
        /// string calls on them do not throw before they are assigned.
        /// </summary>
        public static string strMainScreenPicture = "";
        public static string txtTip = "Tip";
        /// <summary>
        /// An int despite its prefix, starting at 1.
        /// </summary>
        public static int bteCheckPrintCount = 1;
        public static string strThank = "";
        public static string strWelcome = "";
        public static string strDefaultDesc = "";
        public static string strPicLocation = "";
        public static string strPicFormat = "";
        public static string strDefaultSmPic = "";
        public static string strDefaultLgPic = "";
        public static int intSpeed;
    }
}

namespace NorraRo
{
    using System.Windows.Forms;

    /// <summary>
    /// Mutable static fields act as process-wide shared state; any form can change them, so readers
    /// see the most recent write, not a per-order value.
    /// </summary>
    public class GlobalConstants
    {
        public static int intSectionIdforEatin = 1;
        public static int intSectionIdforCarryout = 2;
        public static string strCustomerName = string.Empty;
        public static int intCurrentPageNo = 1;
        public static string strComboSeparator = "Z50";
        public static string preStringOfSubItem = "***";
        public static int intMaxNumber = 5;
        public static bool blnHasAddPackageTB = false;
        public static int CurrentCashierID = -1;
        public static bool blnCashierLogin = false;
        public static bool blnWaiterLogin = false;
        /// <summary>
        /// Order-type codes run 0 to 4 with delivery at zero, so a default int reads as delivery.
        /// </summary>
        public const int ORDER_TYPE_DELIVERY = 0;
        public const int ORDER_TYPE_DINE_IN = 1;
        public const int ORDER_TYPE_WAIT = 2;
        public const int ORDER_TYPE_PICKUP = 3;
        public const int ORDER_TYPE_BUFFET = 4;
        public const string ADD_TAX_FOR_DINE_IN_ONLY = "AddTaxForDineInOnly";
    }
}

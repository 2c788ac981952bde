/*
 * Holds the state of a payment form as fields: public fields such as IsCreditPayment, paymenttype,
 * paymentamount and orderPayment are open to callers, while private fields hold order, invoice,
 * customer, tip and flag values. The constructor builds the designer controls and then changes how
 * the print document prints.
 */
using System.Collections;
using System.Windows.Forms;
using System.Data;
using System.Net.Mail;
using System.Net.Sockets;
using System.Drawing.Printing;

namespace NorraRo {
    public partial class frmCreditCardPayment : System.Windows.Forms.Form {
        /// <summary>
        /// Defaults to true; since the field is public, a caller can change it after the form is
        /// constructed.
        /// </summary>
        public bool IsCreditPayment = true;
        public string CreditHolder = string.Empty;
        public frmCreditCardPayment()
        {
            InitializeComponent();
            // StandardPrintController sends pages straight to the printer, without the progress
            // dialog that a PrintDocument shows by default.
            prDoc.PrintController = new StandardPrintController();
        }
        /// <summary>
        /// Each DataTable field starts empty with no columns, so any reader must wait until rows
        /// are loaded into it.
        /// </summary>
        private System.Data.DataTable subOrderTable = new System.Data.DataTable();
        public int paymenttype = 5;
        public int CardPayType = 1;
        public Gift mysaleResq = new Gift();

        private System.Data.DataTable orderdetailtable = new System.Data.DataTable();
        private System.Data.DataTable SpecialDetailTable = new System.Data.DataTable();
        protected int OrderID;
        private string ccnum = string.Empty;
        private string temp;
        /// <summary>
        /// ArrayList is non-generic, so its items come back as object and must be cast when read.
        /// </summary>
        private System.Collections.ArrayList PaymentArray = new System.Collections.ArrayList();
        public string SubOrderID = string.Empty;
        public double paymentamount = 0;
        private System.Data.DataTable invoicetable = new System.Data.DataTable();
        private System.Data.DataTable orderTable = new System.Data.DataTable();
        private credit myCredSaleInfo = new credit();
        public double GiftCardBalance = 0;
        public int CreditPrintCount = 0;
        public bool IsCreditReturn = false;
        protected double SubOrderTotal = 0.0;
        protected double subOrdertotal1 = 0;
        private double OrginDiscount = 0;
        protected double totalamount = 0;
        protected double change = 0;
        protected bool splitflag = false;
        private int WaiterID = 0;
        private int CurrentPayNum = 0;
        /// <summary>
        /// String fields without an initializer start as null, unlike CreditHolder, ccnum and
        /// SubOrderID, which start as string.Empty; test for null before use.
        /// </summary>
        private string orderDateTime;
        private int CurrentInvoiceID;
        public string DebitAccountType;
        public double paidtotal = 0;
        private int TodaysID;
        private double ordertotal = 0;
        private double taxtotal = 0.0;
        private int OrderType = 0;
        private string waitername;
        private string TableStr;
        private bool upflag = false;
        private bool printflag = false;
        private int cid;
        private string cphone;
        private string cnote;
        private string cnote2;
        private string ccity;
        private string cname;
        private string czip;
        private string caddr;
        private bool IsTipAccount;
        private string mGiftCardNo;
        /// <summary>
        /// These bool flags carry no initializer, so each one is false until it is assigned.
        /// </summary>
        private bool IfEnableVisa;
        private bool IfEnableMast;
        private bool IfEnableAE;
        private bool IfEnableDis;
        private bool IfEnableCheck;
        private bool IfEnableAtm;
        private bool IfEnableDiner;
        private bool IfEnableGift;
        private bool IfEnableCom;
        private bool IfEnableCarte;
        private bool IfEnableAcct;
        private bool IfEnableCash;
        /// <summary>
        /// These bool flags also start as false.
        /// </summary>
        private bool choVisa;
        private bool choMast;
        private bool choAE;
        private bool choDis;
        private bool choCheck;
        private bool choAtm;
        private bool choDiner;
        private bool choGift;
        private bool choCom;
        private bool choCarte;
        private bool choAcct;
        private bool choCash;

        public bool payflag = false;
        /// <summary>
        /// Starts as null until a row is assigned.
        /// </summary>
        private System.Data.DataRow cprow;

        public double Discount = 0;
        private double taxableamount = 0;
        private double dcharge = 0;
        private System.Data.DataView orows;
        /// <summary>
        /// Has no initializer, so the tip rate starts at 0.0.
        /// </summary>
        public double _TipRate;
        private double _TipBeforePay;
        private double _TipAmount;

        private bool updatedflag = false;

        /// <summary>
        /// Starts as null until a form reference is assigned.
        /// </summary>
        private SetOrder callForm;
        private bool IsSubOrder = false;
        private bool SubOrderPayStatus = false;

        private string todaydate;
        private bool CashRegister = false;
        public double paidTipsTotal = 0;

        /// <summary>
        /// Public and null until a caller assigns it.
        /// </summary>
        public OrderPayment orderPayment;
    }
}

/*
 * Declares the state of the SetOrder Windows Forms window and the routine that tears it down. The
 * fields cover layout constants, order and payment figures, shared fonts and colors, and
 * references to the window's buttons, labels, radio buttons, panels, text boxes and tabs. Apart
 * from the constants and components, no field has an initializer, so numbers start at 0, bools at
 * false, DateTime at DateTime.MinValue and references at null until code assigns them. The static
 * Font and Color fields belong to the type, so every SetOrder instance shares them. Dispose
 * releases the components container before handing off to the base Form cleanup.
 */
#region Imports

using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

#endregion


namespace NorraRo
{
	public partial class SetOrder : Form
	{
		/// <summary>
		/// Private constants are compile-time values that only this class can read, so changing one
		/// needs no change elsewhere.
		/// </summary>
		private const int listpagesize = 8;
		/// <summary>
		/// qsprowsize and qspcolsize multiply to 2 × 4 = 8 cells, the same number as qsppagesize; a
		/// change to one of these three leaves the product and qsppagesize out of step unless both
		/// sides are updated together.
		/// </summary>
		private const int qsprowsize = 2;
		private const int qspcolsize = 4;
		/// <summary>
		/// Being public const, this value is copied into any assembly that reads it when that
		/// assembly is compiled. A new value reaches those callers only after they are rebuilt.
		/// </summary>
		public const int qsppagesize = 8;
		private const int twidth = 93;
		private const int theight = 45;
		/// <summary>
		/// Holds a constant 2. The name suggests a column count for a category table, but nothing
		/// here uses it.
		/// </summary>
		private const int category_table_col_size = 2;

		/// <summary>
		/// Public fields with no property wrapper: any holder of a SetOrder reference can read or
		/// overwrite them directly, and nothing validates the values written. They start as false
		/// and 0.
		/// </summary>
		public bool IsDirectPayWithoutPrintingPackage;
		public double CouponAmount;
		private int subMenuRows;
		/// <summary>
		/// Static, so one Font object serves every SetOrder window. Nothing here creates these
		/// fonts, so they are null until assigned. Disposing one would affect every window that
		/// still uses it.
		/// </summary>
		private static Font fontCat;
		private static Font fontsubMenuNew;
		private static Font fontQuickSpecial;

		/// <summary>
		/// These bools start false and these ints start at 0. A 0 in an index or count field is
		/// therefore indistinguishable from "not set" unless code assigns an explicit start value.
		/// </summary>
		private bool newComboFlag;
		public double discountPercentage;
		public double discountPercentage2;
		private bool blnStartToCount;
		private int NextCatCount;
		private int gNextCategory;
		public RadioButton CurrentRadioButton;
		private int comboIndex;
		private bool IsSubStitute;
		private int SubstituteNum;
		/// <summary>
		/// DataTable references with no initializer. They stay null until a table is assigned, so
		/// any access made before that throws NullReferenceException.
		/// </summary>
		private DataTable OrderDetailDataTable;
		private DataTable SpecialDetailTable;
		private RadioButton PrevSectionRd;
		internal int OrderID;
		private double CreditCharge;
		/// <summary>
		/// Underscore-prefixed backing value. No property over it appears here, so reads and writes
		/// within the class go straight to the field.
		/// </summary>
		private double _Tip;
		private double PayableSum;
		private bool OrderIsVoid;
		internal double PayableTax;
		private int NextIndex;
		private int OrderType;
		internal int TodaysID;
		/// <summary>
		/// Reference to an frmSpecial instance. It is null until assigned, so code must check it or
		/// create the form before use.
		/// </summary>
		private frmSpecial frmspobj;
		private string CurCatagotyMenuItemName;
		private int currentCategoryPrintSeq;
		private int currentDishPrintSeq;
		private int server;
		private int loginWaiterID;
		private int loginedRole;
		private bool isLogin;
		private int myNumPerson;
		private int cid;
		private string cphone;
		private string cnote;
		private string ccity;
		private string cname;
		private string czip;
		private string caddr;
		private string cnote2;
		private double dchargeamount;
		internal double dcharge;
		internal double dGratuity;
		private bool dflag;
		/// <summary>
		/// A DateTime field defaults to DateTime.MinValue, not to the current time. Comparisons
		/// against it before assignment see the earliest representable date.
		/// </summary>
		private DateTime scheduletime;
		/// <summary>
		/// Public double fields such as this one can be set by other classes at any time. Their
		/// value at the moment of a calculation depends on that outside code, not only on this
		/// form.
		/// </summary>
		public double Discount;
		private string menufilterstr;
		private bool roleback;
		private int sectionid;
		private bool dbupdateflag;
		private bool waitercheckflag;
		private bool someDishOutTime;
		public bool isOrderPrinted;
		private double lamount;
		public double paidtotal;
		public double paidTipsTotal;
		/// <summary>
		/// Static Color fields default to Color.Empty, which has no name and an all-zero ARGB
		/// value. Painting with one before it is assigned gives a transparent color rather than an
		/// error.
		/// </summary>
		private static Color catbuncolor;
		private static Color catclickedcolor;
		private static Color color1;
		private static Color color2;
		private static Color selectedcolor;
		private static Color finishedcolor;
		private static Color printcolor;
		private static Color sectionBgcolor;
		private static Color sectionCurrentColor;
		private static Color sectioncolor;
		/// <summary>
		/// Public reference to an OrderPayment object. It is null until set and is exposed to
		/// callers outside the form.
		/// </summary>
		public OrderPayment orderPayment;
		private int iPnlistItemIndex2Show;
		private string sTempUserTypedShortcutKey4Category;
		private string sUserTypedShortcutKey4Category;
		private string sUserTypedShortcutKey4Dish;
		/// <summary>
		/// A PrintDocument reference, null until a document is created. Code that prints must
		/// create or assign it first.
		/// </summary>
		private System.Drawing.Printing.PrintDocument prDoc;
		internal System.Windows.Forms.Label lblDiscountNew;
		internal System.Windows.Forms.Label lblDelievery;
		private int specialCategory;
		/// <summary>
		/// Array reference with no length set here. Indexing it before an array is assigned throws
		/// NullReferenceException.
		/// </summary>
		private Color[] colors;
		internal System.Windows.Forms.Button bn36;
		/// <summary>
		/// Non-generic ArrayList, so elements are stored as object. Readers must cast each element
		/// back, and a value-type element is boxed on insert.
		/// </summary>
		private ArrayList dishindexlist;
		private bool exitstatus;
		private int quickid;
		/// <summary>
		/// Public Form reference that other code can set. The form stores whatever is assigned and
		/// performs no null check here.
		/// </summary>
		public Form callForm;
		private double sngPrice;
		private TabPage tabPage5;
		internal System.Windows.Forms.Button btnSwitch;
		private System.Windows.Forms.Button currentButton;
		private System.Windows.Forms.Button btnSubst;
		private System.Windows.Forms.Label lbItems;
		private DataTable invoicetable;
		public bool isTipRateBeforePay;
		internal System.Windows.Forms.Button btnSimNoTax;
		internal System.Windows.Forms.Button btnSimPrintCheck;
		internal System.Windows.Forms.Button btnSimDiscount;
		internal System.Windows.Forms.Button btnSimGratuity;
		internal System.Windows.Forms.Button btnSimSplitPackage;
		internal System.Windows.Forms.Button btnSimChangeOrderT;
		internal System.Windows.Forms.Button btnSimSpeDish;
		internal System.Windows.Forms.Button btnSimPay;
		internal System.Windows.Forms.Button btnSimDelete;
		private System.Windows.Forms.Button btnSimSplit;
		internal System.Windows.Forms.Button btnSimQuantity;
		public bool payFl;
		internal System.Windows.Forms.Button btn2Main;
		private System.Windows.Forms.Label label2;
		internal System.Windows.Forms.Button btndfee;
		private bool changeDcharge;
		private double phone_service_charge;
		internal System.Windows.Forms.Button btnDishDisc;
		internal System.Windows.Forms.Button btSetLabel;
		private System.Windows.Forms.Panel panel2;
		internal PictureBox pbYes;
		private int priceLine1Top;
		private int priceLine2Top;
		/// <summary>
		/// Container for components that need disposal. It is explicitly null so that Dispose can
		/// tell whether any container was ever created.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		
		#region  PictureBox  and Buttons
		/// <summary>
		/// Control references for the panels, buttons, radio buttons, tabs, labels and text boxes
		/// of the window. Most are internal, so other classes in the same assembly can reach them
		/// directly.
		/// </summary>
		private System.Windows.Forms.Panel Plmenu;
		private System.Windows.Forms.Panel plcategory;
		private System.Windows.Forms.Button bnSAll;
		private System.Windows.Forms.Button bnReall;
		private System.Windows.Forms.Button bnUnall;
		private System.Windows.Forms.Panel Pnlist;
		private System.Windows.Forms.Label lbconclusion;
		private System.Windows.Forms.Button bndn;
		private System.Windows.Forms.Button bnUp;
		private System.Windows.Forms.GroupBox GB1;
		private System.Windows.Forms.RadioButton rdact;
		private System.Windows.Forms.RadioButton rdquic;
		private System.Windows.Forms.Label lbOrderType;
		private System.Windows.Forms.Button bnnecat;
		private System.Windows.Forms.Button bnpvcat;
		private System.Windows.Forms.Label lbinfo;
		private System.Windows.Forms.RadioButton rdOP;
		internal System.Windows.Forms.Button bnSpecialPrice;
		internal System.Windows.Forms.RadioButton RadioButtonQuickCasher;
		internal System.Windows.Forms.Button bnSpecialAmount;
		internal System.Windows.Forms.Panel plSubMenu;
		internal System.Windows.Forms.Panel Panel1;
		internal System.Windows.Forms.TabControl TabControl1;
		internal System.Windows.Forms.TabPage TabPage1;
		internal System.Windows.Forms.Button bnSet;
		internal System.Windows.Forms.Button bnAdd;
		internal System.Windows.Forms.Button btnPay;
		internal System.Windows.Forms.Button btnDelete;
		internal System.Windows.Forms.Button bnprintall;
		internal System.Windows.Forms.Button bnSpSpecial;
		internal System.Windows.Forms.Button btnPrint;
		internal System.Windows.Forms.Button bnspecial;
		internal System.Windows.Forms.Button bnChangeOrderType;
		internal System.Windows.Forms.CheckBox CheckBoxPrintTip;
		internal System.Windows.Forms.TabPage TabPage2;
		internal System.Windows.Forms.Button btnA;
		internal System.Windows.Forms.Button btn9;
		internal System.Windows.Forms.Button btn8;
		internal System.Windows.Forms.Button btn7;
		internal System.Windows.Forms.Button bnClear;
		internal System.Windows.Forms.Button btnB;
		internal System.Windows.Forms.Button btn1;
		internal System.Windows.Forms.Button btn2;
		internal System.Windows.Forms.Button btn3;
		internal System.Windows.Forms.Button btnC;
		internal System.Windows.Forms.Button btn0;
		internal System.Windows.Forms.Button btnF;
		internal System.Windows.Forms.Button btnE;
		internal System.Windows.Forms.Button btnD;
		internal System.Windows.Forms.Button btn6;
		internal System.Windows.Forms.Button btn5;
		internal System.Windows.Forms.Button btn4;
		internal System.Windows.Forms.TextBox Txtdishcode;
		internal System.Windows.Forms.Button btnQuick;
		internal System.Windows.Forms.Label lbDishName;
		internal System.Windows.Forms.TabPage TabPage3;
		internal System.Windows.Forms.Label Label1;
		internal System.Windows.Forms.Button bnFreeDish;
		internal System.Windows.Forms.Button bnAddSpDish;
		internal System.Windows.Forms.TextBox txtTipRate;
		internal System.Windows.Forms.TextBox txtnumP;
		internal System.Windows.Forms.Button Button1;
		internal System.Windows.Forms.Button bnShowSp;
		internal System.Windows.Forms.Button bnSplitPackager;
		internal System.Windows.Forms.Button bnCustomer;
		internal System.Windows.Forms.Label lbnumP;
		internal System.Windows.Forms.Button bnpl;
		internal System.Windows.Forms.Button bnsu;
		internal System.Windows.Forms.Button bnTAXchange;
		internal System.Windows.Forms.CheckBox chktaxable;
		internal System.Windows.Forms.Button bnDiscount;
		internal System.Windows.Forms.Button btnTipRate;

		internal TabPage TabPage4;
		internal System.Windows.Forms.Button InputButton9;
		internal System.Windows.Forms.Button InputButton8;
		internal System.Windows.Forms.Button InputButton7;
		internal System.Windows.Forms.Button ButtonQuickCasherClear;
		internal System.Windows.Forms.Button InputButton1;
		internal System.Windows.Forms.Button InputButton2;
		internal System.Windows.Forms.Button InputButton3;
		internal System.Windows.Forms.Button InputButton0;
		internal System.Windows.Forms.Button InputButtonDot;
		internal System.Windows.Forms.Button InputButtonEnter;
		internal System.Windows.Forms.Button InputButton6;
		internal System.Windows.Forms.Button InputButton5;
		internal System.Windows.Forms.Button InputButton4;
		internal System.Windows.Forms.TextBox TextBoxQuickCasher;
		internal System.Windows.Forms.Button ButtonQuickCasherInput;
		internal System.Windows.Forms.Button bnPrevOrder;
		internal System.Windows.Forms.Button bnNextOrder;
		internal System.Windows.Forms.Label lblSubtotal;
		internal System.Windows.Forms.Label lblTax;
		internal System.Windows.Forms.Label lblTipDel;
		internal System.Windows.Forms.Label ltTip;
		internal System.Windows.Forms.Label ltTax;
		internal System.Windows.Forms.Label ltSubtotal;
		internal System.Windows.Forms.Label ltTotal;
		internal System.Windows.Forms.Button btnBlank;
		internal System.Windows.Forms.RadioButton rd20;
		internal System.Windows.Forms.RadioButton rd19;
		internal System.Windows.Forms.RadioButton rd18;
		internal System.Windows.Forms.RadioButton rd17;
		internal System.Windows.Forms.RadioButton rd16;
		internal System.Windows.Forms.RadioButton rd15;
		internal System.Windows.Forms.RadioButton rd14;
		internal System.Windows.Forms.RadioButton rd13;
		internal System.Windows.Forms.RadioButton rd12;
		internal System.Windows.Forms.RadioButton rd11;
		internal System.Windows.Forms.RadioButton rd10;
		internal System.Windows.Forms.RadioButton rd9;
		internal System.Windows.Forms.RadioButton rd8;
		internal System.Windows.Forms.RadioButton rd7;
		internal System.Windows.Forms.RadioButton rd6;
		internal System.Windows.Forms.RadioButton rd5;
		internal System.Windows.Forms.RadioButton rd4;
		internal System.Windows.Forms.RadioButton rd3;
		internal System.Windows.Forms.RadioButton rd2;
		internal System.Windows.Forms.RadioButton rd1;
		internal System.Windows.Forms.Button bn33;
		internal System.Windows.Forms.Button bn30;
		internal System.Windows.Forms.Button bn27;
		internal System.Windows.Forms.Button bn38;
		internal System.Windows.Forms.Button bn37;
		internal System.Windows.Forms.Button bn34;
		internal System.Windows.Forms.Button bn32;
		internal System.Windows.Forms.Button bn31;
		internal System.Windows.Forms.Button bn29;
		internal System.Windows.Forms.Button bn28;
		internal System.Windows.Forms.Button bn26;
		internal System.Windows.Forms.Button bn25;
		internal System.Windows.Forms.Button bn24;
		internal System.Windows.Forms.Button bn23;
		internal System.Windows.Forms.Button bn22;
		internal System.Windows.Forms.Button bn21;
		internal System.Windows.Forms.Button bn20;
		internal System.Windows.Forms.Button bn19;
		internal System.Windows.Forms.Button bn18;
		internal System.Windows.Forms.Button bn17;
		internal System.Windows.Forms.Button bn16;
		internal System.Windows.Forms.Button bn15;
		internal System.Windows.Forms.Button bn14;
		internal System.Windows.Forms.Button bn13;
		internal System.Windows.Forms.Button bn12;
		internal System.Windows.Forms.Button bn11;
		internal System.Windows.Forms.Button bn10;
		internal System.Windows.Forms.Button bn9;
		internal System.Windows.Forms.Button bn8;
		internal System.Windows.Forms.Button bn7;
		internal System.Windows.Forms.Button bn6;
		internal System.Windows.Forms.Button bn5;
		internal System.Windows.Forms.Button bn4;
		internal System.Windows.Forms.Button bn3;
		internal System.Windows.Forms.Button bn2;
		internal System.Windows.Forms.Button bn1;
		internal System.Windows.Forms.Button bn35;
		internal System.Windows.Forms.RadioButton rd22;
		internal System.Windows.Forms.RadioButton rd21;
		internal System.Windows.Forms.RadioButton rd24;
		internal System.Windows.Forms.RadioButton rd23;
		internal System.Windows.Forms.RadioButton rd26;
		internal System.Windows.Forms.RadioButton rd25;
		internal System.Windows.Forms.Button Button2;
		internal System.Windows.Forms.Button Button3;
		internal System.Windows.Forms.Button Button4;
		internal System.Windows.Forms.Button btnSpCat1;
		internal System.Windows.Forms.Button btnSpcat3;
		internal System.Windows.Forms.Button btnSpCat2;
		internal System.Windows.Forms.Button btnSpCat4;
		internal System.Windows.Forms.Button btnSpCatNext;
		internal System.Windows.Forms.Button btnSpCatPrev;
		internal System.Windows.Forms.Button btremove;
		internal System.Windows.Forms.Button Button9;
		internal System.Windows.Forms.Button bnShowall;
		internal System.Windows.Forms.Button btnSpNextPage;
		internal System.Windows.Forms.Button btnSpPrevPage;
		internal System.Windows.Forms.Panel plsp;
		internal System.Windows.Forms.Button bnKeyIn;
		internal System.Windows.Forms.Button btnclose;
		internal System.Windows.Forms.RadioButton rdnormal;
		internal System.Windows.Forms.RadioButton rtbAdd;
		internal System.Windows.Forms.RadioButton rtbadd2;
		internal System.Windows.Forms.RadioButton rtbadd3;
		internal System.Windows.Forms.RadioButton rtbEmpty;
		internal System.Windows.Forms.RadioButton rtbOnly;
		internal System.Windows.Forms.RadioButton rtbsub2;
		internal System.Windows.Forms.RadioButton rtbsub;
		internal System.Windows.Forms.RadioButton rtbw;
		internal System.Windows.Forms.Panel plSpecialEdit;
		internal System.Windows.Forms.Button btnSpPrice;
		internal System.Windows.Forms.Button btnSpQuan;
		internal System.Windows.Forms.TextBox txtSearch;
		
		#endregion



		/// <summary>
		/// ComponentResourceManager reference, null until assigned. Lookups through it fail with
		/// NullReferenceException before then.
		/// </summary>
		private ComponentResourceManager resourcesimg;
		private int currentNewDishIndex;
		private int iCurrentSpecialId;
		private double setquan;

		/// <summary>
		/// Standard Form disposal override. Managed members are released only when disposing is
		/// true, meaning the call came from Dispose rather than a finalizer.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// The null check covers a form whose components container was never created. Without
			// it, disposing such a form would throw NullReferenceException.
			if (disposing && components != null)
			{
				components.Dispose();
			}
			// This runs whether or not components existed, so the base Form always performs its
			// own cleanup, including its window handle and child controls.
			base.Dispose(disposing);
		}
	}
}

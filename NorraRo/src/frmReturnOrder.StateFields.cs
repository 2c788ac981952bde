/*
 * Holds the state of the return order form: ids of the current order, waiter and customer, paging
 * and index counters for the menu, category and dish lists, the customer's contact text, and the
 * fonts and colours used to draw buttons. Several fields copy their starting values from CNN when
 * the form is built. The constructor only builds the designer controls.
 */
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace NorraRo
{
    public partial class frmReturnOrder : System.Windows.Forms.Form
    {
        #region Fields

        private System.ComponentModel.IContainer components = null;
        private DataTable OrderDetailDataTable = new DataTable();
        private DataTable SpecialDetailTable = new DataTable();
        private ArrayList comboArray = new ArrayList();
        private ArrayList arrayNextCat = new ArrayList();
        /// <summary>
        /// OrderID, WaiterID and cid start at -1 rather than 0, and keep that value until they are
        /// assigned.
        /// </summary>
        private int OrderID = -1;
        private int OrderType = 0;
        private int WaiterID = -1;
        private int cid = -1;
        private int TodaysID = 0;
        private int numperson = 1;
        /// <summary>
        /// oldnumperson starts equal to numperson, so the two match until the person count is
        /// changed.
        /// </summary>
        private int oldnumperson = 1;
        /// <summary>
        /// These ints copy CNN's values once, when the form is built, so later changes to CNN do
        /// not reach a form that is already open.
        /// </summary>
        private int btRowNum = CNN.btRowNum;
        private int btColNum = CNN.btColNum;
        private int CataCols = CNN.CataCols;
        private int MenuRows = 8;
        private int MenuCols = 2;
        private int subMenuRows = 8;
        private int sectionid = 0;
        /// <summary>
        /// Category, menu and quick-special page numbers count from 1, not 0.
        /// </summary>
        private int catpagenum = 1;
        private int menupagenum = 1;
        private int QSpMenuPageNum = 1;
        private int CurrentCataID = 0;
        private int CurrPageButtonNum = 0;
        private int iPnlistItemIndex2Show = 0;
        private int currentNewDishIndex = 0;
        private int currentOldDishIndex = 0;
        private int currentDishPrintSeq = 0;
        private int currentCategoryPrintSeq = 0;
        private int NextCatCount = 0;
        private int iScaleInterval = 50;
        private int comboIndex = 0;
        private int SubstituteNum = 0;
        private int specialCategory = 0;
        private int subOrderSplitTag = 0;
        private int subOrderSplitID = 0;
        /// <summary>
        /// A double quantity, 1.0 by default, so fractional quantities can be held.
        /// </summary>
        private double dishQuantity = 1.0;
        private double CouponAmount = 0;
        private double inputdcharge = 0;
        private bool EditSuatu = false;
        private bool isAnyCombo = false;
        private bool newComboFlag = false;
        private bool blnStartToCount = false;
        private bool isHasVoidDish = false;
        private bool isPayOrder = false;
        private bool isHomeCreditPay = false;
        private bool IsSubStitute = false;
        private bool boolIndchar = false;
        private bool SwipeWait = false;
        private bool MainLoadPhone = false;
        private string sessionCurrentComboDishID = "";
        private string OutTimeDish = "";
        private string isFirstTime = "";
        private string TablesID = string.Empty;
        private string oldTablesID = string.Empty;
        private string splitMode = "";
        private string filter = string.Empty;
        private string cphone = string.Empty, cname = string.Empty, caddr = string.Empty, ccity = string.Empty, czip = string.Empty;
        private string cnote = string.Empty, cnote2 = string.Empty, DeliveryAddr = string.Empty;
        /// <summary>
        /// Built once from CNN's size and bold flag. specialFont follows the same bold flag but
        /// keeps a fixed size of 10.
        /// </summary>
        private Font menuFont = new Font("Arial", CNN.MenuFontShowSize, CNN.MenuFontShowBold ? FontStyle.Bold : FontStyle.Regular);
        private Font specialFont = new Font("Arial", 10, CNN.MenuFontShowBold ? FontStyle.Bold : FontStyle.Regular);
        private Color catbuncolor = Color.Khaki;
        private Color catclickedcolor = Color.LemonChiffon;
        private Color quickSpColor = Color.Lavender;

        #endregion

        /// <summary>
        /// The field initializers above run before this body, so CNN's settings are read before
        /// InitializeComponent builds the controls.
        /// </summary>
        public frmReturnOrder()
        {
            InitializeComponent();
        }
    }
}

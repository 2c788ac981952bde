/*
 * Declares the Windows Forms controls, sizing values, selection state and money totals of a
 * partial form class, and overrides disposal. Nothing here runs except field initialisers and the
 * Dispose override. Apart from CurrentRadioButton, dishindexlist and the two strings, every
 * reference field starts as null, so any code reading them must run after they are assigned. The
 * int and double fields start at the values given here.
 */
#region Using Directives

using System.Drawing.Drawing2D;
using System.Collections;
using System.Windows.Forms;
using System.Management;
using System.IO.Ports;

using MySql.Data.MySqlClient;
using ThoughtWorks.QRCode.Codec;

#endregion

namespace NorraRo
{
    public partial class frmReturnOrder : System.Windows.Forms.Form
    {

        #region Fields

        /// <summary>
        /// Control references. The private ones are reachable only inside this class, while the
        /// internal ones (BtLang, plSubMenu, the rd, Ca and radioButton groups, the total labels
        /// and bnReturnOrder) can also be read or changed by other types in the same assembly.
        /// </summary>
        private System.Windows.Forms.Button btExit;
        private System.Windows.Forms.Panel palSection;
        private System.Windows.Forms.Panel palCata;
        private System.Windows.Forms.Panel Pnlist;
        private System.Windows.Forms.Label lbOrderType;
        internal System.Windows.Forms.Button BtLang;
        private System.Windows.Forms.Button bndn;
        private System.Windows.Forms.Button bnUp;
        private System.Windows.Forms.Button bnnecat;
        private System.Windows.Forms.Button bnpvcat;
        internal System.Windows.Forms.Panel plSubMenu;
        internal System.Windows.Forms.Button bnnemenu;
        internal System.Windows.Forms.Button bnpvmenu;
        internal System.Windows.Forms.Button btnSpNextPage;
        internal System.Windows.Forms.Button btnSpPrevPage;
        private System.Windows.Forms.Label lbItems;
        private System.Windows.Forms.Panel palShow;
        internal System.Windows.Forms.RadioButton rdPrev;
        internal System.Windows.Forms.RadioButton rdKeyed;
        internal System.Windows.Forms.RadioButton rdswiped;
        internal System.Windows.Forms.RadioButton radioButton1;
        internal System.Windows.Forms.RadioButton radioButton2;
        internal System.Windows.Forms.RadioButton radioButton3;    
        private System.Windows.Forms.Label lbMini;
        private System.Windows.Forms.Panel PnListbk;
        private System.Windows.Forms.Panel palMenu;
        private System.Windows.Forms.Button bn1;
        private System.Windows.Forms.Button bn4;
        private System.Windows.Forms.Button bn3;
        private System.Windows.Forms.Button bn2;
        private System.Windows.Forms.Button bn36;
        private System.Windows.Forms.Button bn35;
        private System.Windows.Forms.Button bn34;
        private System.Windows.Forms.Button bn33;
        private System.Windows.Forms.Button bn32;
        private System.Windows.Forms.Button bn31;
        private System.Windows.Forms.Button bn30;
        private System.Windows.Forms.Button bn29;
        private System.Windows.Forms.Button bn28;
        private System.Windows.Forms.Button bn27;
        private System.Windows.Forms.Button bn26;
        private System.Windows.Forms.Button bn25;
        private System.Windows.Forms.Button bn24;
        private System.Windows.Forms.Button bn23;
        private System.Windows.Forms.Button bn22;
        private System.Windows.Forms.Button bn21;
        private System.Windows.Forms.Button bn20;
        private System.Windows.Forms.Button bn19;
        private System.Windows.Forms.Button bn18;
        private System.Windows.Forms.Button bn17;
        private System.Windows.Forms.Button bn16;
        private System.Windows.Forms.Button bn15;
        private System.Windows.Forms.Button bn14;
        private System.Windows.Forms.Button bn13;
        private System.Windows.Forms.Button bn12;
        private System.Windows.Forms.Button bn11;
        private System.Windows.Forms.Button bn10;
        private System.Windows.Forms.Button bn9;
        private System.Windows.Forms.Button bn8;
        private System.Windows.Forms.Button bn7;
        private System.Windows.Forms.Button bn6;
        private System.Windows.Forms.Button bn5;
        private System.Windows.Forms.Button bn0;
        private System.Windows.Forms.Button bn43;
        private System.Windows.Forms.Button bn42;
        private System.Windows.Forms.Button bn41;
        private System.Windows.Forms.Button bn40;
        private System.Windows.Forms.Button bn39;
        private System.Windows.Forms.Button bn38;
        private System.Windows.Forms.Button bn37;
        internal System.Windows.Forms.RadioButton rd1;
        internal System.Windows.Forms.RadioButton rd0;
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
        internal System.Windows.Forms.RadioButton Ca1;
        internal System.Windows.Forms.RadioButton Ca0;
        internal System.Windows.Forms.RadioButton Ca17;
        internal System.Windows.Forms.RadioButton Ca16;
        internal System.Windows.Forms.RadioButton Ca15;
        internal System.Windows.Forms.RadioButton Ca14;
        internal System.Windows.Forms.RadioButton Ca13;
        internal System.Windows.Forms.RadioButton Ca12;
        internal System.Windows.Forms.RadioButton Ca11;
        internal System.Windows.Forms.RadioButton Ca10;
        internal System.Windows.Forms.RadioButton Ca9;
        internal System.Windows.Forms.RadioButton Ca8;
        internal System.Windows.Forms.RadioButton Ca7;
        internal System.Windows.Forms.RadioButton Ca6;
        internal System.Windows.Forms.RadioButton Ca5;
        internal System.Windows.Forms.RadioButton Ca4;
        internal System.Windows.Forms.RadioButton Ca3;
        internal System.Windows.Forms.RadioButton Ca2;
        internal System.Windows.Forms.RadioButton Ca25;
        internal System.Windows.Forms.RadioButton Ca24;
        internal System.Windows.Forms.RadioButton Ca23;
        internal System.Windows.Forms.RadioButton Ca22;
        internal System.Windows.Forms.RadioButton Ca21;
        internal System.Windows.Forms.RadioButton Ca20;
        internal System.Windows.Forms.RadioButton Ca19;
        internal System.Windows.Forms.RadioButton Ca18;
        internal System.Windows.Forms.RadioButton Ca33;
        internal System.Windows.Forms.RadioButton Ca32;
        internal System.Windows.Forms.RadioButton Ca31;
        internal System.Windows.Forms.RadioButton Ca30;
        internal System.Windows.Forms.RadioButton Ca29;
        internal System.Windows.Forms.RadioButton Ca28;
        internal System.Windows.Forms.RadioButton Ca27;
        internal System.Windows.Forms.RadioButton Ca26;
        private System.Windows.Forms.Panel palQuickSp;
        private System.Windows.Forms.Panel palQcash;
        private System.Windows.Forms.Button BnAddOne;
        private System.Windows.Forms.Button BnMinsOne;
        internal System.Windows.Forms.Label lblSubtotal;
        internal System.Windows.Forms.Label lblTax;
        internal System.Windows.Forms.Label ltTax;
        private System.Windows.Forms.Label lbconclusion;
        internal System.Windows.Forms.Label ltSubtotal;
        internal System.Windows.Forms.Label ltTotal;
        private System.Windows.Forms.Panel palSaleOp;
        internal System.Windows.Forms.Button bnReturnOrder;
       

        /// <summary>
        /// These start at zero, so any layout that uses them before they are set would produce
        /// zero-sized controls.
        /// </summary>
        private int btWidth = 0;
        private int btHeight = 0;
        private int btCataWidth = 0;
        private int btCataHeight = 0;

        /// <summary>
        /// Preset integer defaults, unlike the zeroed fields above. Because they are not readonly,
        /// they can still be changed at run time.
        /// </summary>
        private int iButtonWidth = 120;
        private int iButtonHeight = 81;
        private int iSpButtonHeight = 32;
        private int iButtonNum = 24;
        private int HeightTitle = 75;
        private int CataRows = 36;

        /// <summary>
        /// Public and created when the form is constructed, so it is not null unless reassigned. It
        /// starts as a fresh RadioButton with no parent container.
        /// </summary>
        public System.Windows.Forms.RadioButton CurrentRadioButton = new RadioButton();
        /// <summary>
        /// Starts as a single space rather than an empty string. string.IsNullOrEmpty on it returns
        /// false, while string.IsNullOrWhiteSpace returns true.
        /// </summary>
        private string menufilterstr = " ";
        private bool roleback = false;
        public bool payFl = false;
        private string CurCatagotyMenuItemName = "";
        private int gNextCategory = 0;
        /// <summary>
        /// Non-generic ArrayList, so its items are stored as object. Value types such as int are
        /// boxed when added and need a cast or unboxing when read back.
        /// </summary>
        private ArrayList dishindexlist = new ArrayList();

        /// <summary>
        /// Amounts are held as double, which is binary floating point. For example, 0.1 + 0.2 gives
        /// 0.30000000000000004, so a displayed or compared amount needs rounding. Discount is
        /// public, so code outside the assembly can also set it.
        /// </summary>
        public double Discount = 0;
        private double PayableSum = 0;
        private double taxamount = 0;
        private double tipAmt = 0;

        /// <summary>
        /// Internal totals, readable and writable by other types in the same assembly. All three
        /// start at zero.
        /// </summary>
        internal double dGratuity = 0;
        internal double dcharge = 0;
        internal double PayableTax = 0;

        /// <summary>
        /// Has no initializer, so it is null until assigned. Unlike CurrentRadioButton, it needs a
        /// null check before use.
        /// </summary>
        private System.Windows.Forms.RadioButton CurrentCataRd;

        #endregion

        /// <summary>
        /// Follows the Dispose(bool) pattern: disposing is true when called through Dispose() and
        /// false when called from a finalizer.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // Managed objects such as the component container are released only on explicit
            // disposal. During finalization they may already have been collected, so they are left
            // alone then.
            if ( disposing )
            {
                // The null check avoids a NullReferenceException when no component container was
                // assigned.
                if( components != null )
                    components.Dispose();
            }
            // Runs last, in both the disposing and finalizing cases, so the base Form can release
            // its window handle and child controls after this class has cleaned up its own
            // objects.
            base.Dispose( disposing );
        }
    }
}

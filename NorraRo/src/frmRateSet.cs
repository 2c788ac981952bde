/*
 * Loads, edits and saves program settings kept in three stores: row 0 of the description table,
 * the appsetting and sendordersetting tables of the XML settings file, and the key rows of
 * CNN.DTconfig. frmrateset_Load reads the table and the CNN and GlobalConstants globals into the
 * controls, and overwrites some CNN fields with database values along the way. ShowConfigKey then
 * fills the config-store controls, and LangTxt sets captions. OK runs bnOk_Click, which validates
 * a few inputs, updates CNN.destb, calls updateDatabase, rewrites the XML tables, reloads rates
 * and finally calls SaveConfigKey, which writes through ConfigKeyWriter. Cancel disposes the table
 * copy and closes.
 */
using System;
using System.Data;
using System.Drawing;
using System.Diagnostics;
using System.Windows.Forms;
using System.ComponentModel;

using CommonBase;

namespace NorraRo
{
    /// <summary>
    /// Settings window that loads values from the description table, the XML settings file and the
    /// config store. OK writes them back to all three and to the CNN and GlobalConstants globals.
    /// </summary>
    public class frmRateSet : System.Windows.Forms.Form
    {

        #region GENERATED
        /// <summary>
        /// Wired to bnOk_Click, the only handler in this form that persists edited values.
        /// InitializeComponent turns ControlBox off, so the title bar has no close box, and this
        /// button and bnclose are the visible ways to leave the form.
        /// </summary>
        internal System.Windows.Forms.Button bnOk;
        /// <summary>
        /// Wired to bnclose_Click, which closes without saving anything. LangTxt replaces its
        /// caption for every language other than en-US.
        /// </summary>
        internal System.Windows.Forms.Button bnclose;
        /// <summary>
        /// InitializeComponent never assigns this container, so it stays null and the null check in
        /// Dispose skips it.
        /// </summary>
        private System.ComponentModel.Container components;
        internal System.Windows.Forms.Label Label1;
        internal System.Windows.Forms.Label Label2;
        internal System.Windows.Forms.Label Label4;
        /// <summary>
        /// Bag printer number as text. bnOk_Click parses it with int.Parse into CNN.bagprinter and
        /// the bagprinter column of the description row, and shows a message if parsing fails.
        /// </summary>
        private System.Windows.Forms.TextBox txtbagpt;
        /// <summary>
        /// First special text. Load fills it from CNN.specialtext after reading the specialtext
        /// column, and OK copies it to CNN.specialtext and row 0 of CNN.destb before updateDatabase
        /// writes it out.
        /// </summary>
        internal System.Windows.Forms.TextBox txtspmsg;
        /// <summary>
        /// Main tax rate typed as a percentage. For example, 8.25 becomes CNN.TAX 0.0825 on OK, and
        /// SaveConfigKey also stores it under the TAX config key multiplied back to 8.25.
        /// </summary>
        internal System.Windows.Forms.TextBox txtTaxrt;
        /// <summary>
        /// Mirrors CNN.automapprinting and the autoprintmap column. Load shows the value returned
        /// by CNN.GetBoolean, and OK writes Checked back to both.
        /// </summary>
        private System.Windows.Forms.CheckBox chautoprint;
        /// <summary>
        /// Minimum amount held as an integer. int.Parse rejects decimals, so typing 12.50 fails and
        /// only the row falls back to the large default.
        /// </summary>
        private System.Windows.Forms.TextBox txtminFcharge;
        private System.Windows.Forms.Label lbminDLforCharge;
        /// <summary>
        /// Report printer number, parsed like txtbagpt. On failure the row column gets -1 and a
        /// message names the report printer.
        /// </summary>
        internal System.Windows.Forms.TextBox txtReportPt;
        internal System.Windows.Forms.Label Label5;
        internal System.Windows.Forms.Label Label6;
        /// <summary>
        /// Second special text. It is loaded from specialtext2 with an empty-string fallback when
        /// the column cannot be read, and saved alongside txtspmsg.
        /// </summary>
        internal System.Windows.Forms.TextBox txtspmsg2;
        /// <summary>
        /// Groups the three send-order boxes. Their values go to the sendordersetting table of the
        /// XML file, not to the description table.
        /// </summary>
        internal System.Windows.Forms.GroupBox GroupBox1;
        /// <summary>
        /// Loaded from CNN.bSendVoidDish. CNN is only updated after SafeSettingXmlWrite returns, so
        /// a failing XML save leaves the old CNN value in place.
        /// </summary>
        internal System.Windows.Forms.CheckBox chkSendVoidDish;
        /// <summary>
        /// Hidden on load for a logged-in user with admin role 0 and a nonzero admin ID. Visible
        /// does not change Checked, so while hidden it still saves the value loaded from
        /// CNN.bSendSelectedDish.
        /// </summary>
        internal System.Windows.Forms.CheckBox chkSendSelectedDish;
        /// <summary>
        /// Shares the visibility rule of chkSendSelectedDish and, like it, saves its loaded value
        /// unchanged when hidden.
        /// </summary>
        internal System.Windows.Forms.CheckBox chkSendOrderBeforeClose;
        /// <summary>
        /// Saved as ShowInvoiceNumbInReport and to CNN.bShowInvoiceNumberInReports. It is one of
        /// the three values also written when the XML file has no appsetting row yet.
        /// </summary>
        internal System.Windows.Forms.CheckBox chkShowInvoiceInReports;
        /// <summary>
        /// Saved as the SeparateOrderNoForEachOrdertype column and to
        /// GlobalConstants.blnSeparateNoForEachType, but only when an appsetting row already
        /// exists.
        /// </summary>
        internal System.Windows.Forms.CheckBox chkSeparateNo;
        internal System.Windows.Forms.Label Label8;
        /// <summary>
        /// English font size for special requests. On OK, Convert.ToInt32 throws for text such as
        /// 9.5 or an empty box, which ends the XML block and shows its error message.
        /// </summary>
        internal System.Windows.Forms.TextBox txtSpecialFontEnglish;
        internal System.Windows.Forms.Label Label9;
        /// <summary>
        /// Chinese font size for special requests, parsed with Convert.ToInt32 under the same rule
        /// as txtSpecialFontEnglish.
        /// </summary>
        internal System.Windows.Forms.TextBox txtSpecialFontChinese;
        internal System.Windows.Forms.GroupBox GroupBox2;
        /// <summary>
        /// Saved to the payWarning appsetting column and, after the file is written, to
        /// CNN.bPayWarning.
        /// </summary>
        internal System.Windows.Forms.CheckBox chkPayWarning;
        /// <summary>
        /// Opens the PINPad device setup through btnSetupPinpad_Click. The device saves its own
        /// settings, and nothing from this form is passed to it.
        /// </summary>
        internal System.Windows.Forms.Button btnSetupPinpad;
        /// <summary>
        /// Saved to voidCCTranxWithInvalidZIP and then to CNN.bVoidCCTranxWithInvalidZIP, in the
        /// same way as chkPayWarning.
        /// </summary>
        internal System.Windows.Forms.CheckBox chkVoidInvalidZIP;
        internal System.Windows.Forms.Label Label10;
        internal System.Windows.Forms.Label Label11;
        /// <summary>
        /// Eat-in section ID. OK refuses to save unless it parses as an int below 5. For example, 4
        /// passes, 5 is rejected, and a negative number such as -1 passes.
        /// </summary>
        internal System.Windows.Forms.TextBox txtSecEatin;
        /// <summary>
        /// Carry-out section ID, validated together with txtSecEatin before anything else is saved.
        /// </summary>
        internal System.Windows.Forms.TextBox txtSecCarryout;
        internal System.Windows.Forms.GroupBox GroupBox3;
        /// <summary>
        /// InitializeComponent checks this by default. Load then picks between it and rbGratuity
        /// from GlobalConstants.txtTip, and because both sit in GroupBox3, checking one clears the
        /// other.
        /// </summary>
        internal System.Windows.Forms.RadioButton rbTip;
        internal System.Windows.Forms.RadioButton rbGratuity;
        /// <summary>
        /// Tip rate as a percentage. For example, 15 becomes CNN.tiprate 0.15 and is written to the
        /// tiprate column as 15 again.
        /// </summary>
        internal System.Windows.Forms.TextBox txtTPrt;
        internal System.Windows.Forms.Label Label3;
        /// <summary>
        /// Saved as AutoAddTipToDineinOrder and to GlobalConstants.blnAutoAddTip.
        /// </summary>
        internal System.Windows.Forms.CheckBox chkDefaultTip;
        /// <summary>
        /// Disabled, not hidden, for a restricted user. Its current Checked value is still written
        /// to RequiredPasswordForCashier on OK.
        /// </summary>
        internal System.Windows.Forms.CheckBox chkPasswordForCashier;
        internal System.Windows.Forms.GroupBox GroupBox4;
        /// <summary>
        /// Disabled for a restricted user in the same way as chkPasswordForCashier, and saved as
        /// ManagerCanLoginAsCashier.
        /// </summary>
        internal System.Windows.Forms.CheckBox chkManagerForCashier;
        internal System.Windows.Forms.GroupBox GroupBox5;
        internal System.Windows.Forms.CheckBox chkCreateNewOrder;
        internal System.Windows.Forms.CheckBox chkPrintTime;
        internal System.Windows.Forms.CheckBox chkShowPrice;
        internal System.Windows.Forms.CheckBox chkDefaultAddTax;
        internal System.Windows.Forms.CheckBox chkClearInfo;
        internal System.Windows.Forms.GroupBox GroupBox6;
        /// <summary>
        /// Print order by sequence. OK writes it both to the printseq column and to
        /// CNN.blnPrintSeq. If the row assignment throws, both CNN sequence flags drop to false,
        /// and those false values reach the database.
        /// </summary>
        internal System.Windows.Forms.CheckBox chkPrintSeq;
        internal System.Windows.Forms.CheckBox chkShowSeq;
        /// <summary>
        /// Saved as ConfirmBeforeExit and to GlobalConstants.blnConfirmBeforeExit.
        /// </summary>
        internal System.Windows.Forms.CheckBox chkConfirmBeforeExit;
        internal System.Windows.Forms.CheckBox chkPrintDineInTip;
        /// <summary>
        /// Opens frmAdvPackage through btnAdvanced_Click, but only when CNN.printertb has at least
        /// one row.
        /// </summary>
        internal System.Windows.Forms.Button btnAdvanced;
        internal System.Windows.Forms.CheckBox chkNewOrder;
        /// <summary>
        /// Receipt print count. It is stored in CheckPrintCount as the raw text, while
        /// GlobalConstants.bteCheckPrintCount gets the parsed integer.
        /// </summary>
        internal System.Windows.Forms.TextBox txtCheckCount;
        internal System.Windows.Forms.Label lblCheckCount;
        /// <summary>
        /// Saved as NeedPasswordForOperation. Its CheckedChanged handler has an empty body.
        /// </summary>
        internal System.Windows.Forms.CheckBox chkPwForOperation;
        internal System.Windows.Forms.CheckBox chkShowPhoneForWait;
        internal System.Windows.Forms.CheckBox chkAddTaxForDineIn;
        internal System.Windows.Forms.CheckBox chkIncomeReportIncludeDlCharge;
        internal System.Windows.Forms.CheckBox chkneedadminPasswordfordiscount;
        internal System.Windows.Forms.GroupBox GroupBox7;
        /// <summary>
        /// Cannot be checked together with chkNoNeedPasswordforDineIN, but both may be left
        /// unchecked.
        /// </summary>
        internal System.Windows.Forms.CheckBox chkOncePasswordforDineIN;
        internal System.Windows.Forms.CheckBox chkNoNeedPasswordforDineIN;
        /// <summary>
        /// Opens frmZipSetting through Button1_Click.
        /// </summary>
        internal System.Windows.Forms.Button Button1;
        internal System.Windows.Forms.CheckBox chkShowPhoneForPickup;
        internal System.Windows.Forms.Label Label13;
        /// <summary>
        /// English font size for voided items, converted with Convert.ToInt32 and saved under the
        /// GlobalConstants.FONT_SIZE_FOR_VOIDED_EN column name.
        /// </summary>
        internal System.Windows.Forms.TextBox txtVoidedFontEn;
        internal System.Windows.Forms.TextBox txtVoidedFontCn;
        internal System.Windows.Forms.Label Label14;
        internal System.Windows.Forms.CheckBox chkTOGOPrintBlack;
        internal System.Windows.Forms.CheckBox chkAfterNumber;
        internal System.Windows.Forms.CheckBox chkDeliverAddressBold;
        /// <summary>
        /// Second tax rate in percent, handled like txtTaxrt. It maps to CNN.TAX1, the taxrate1
        /// column and the TAX1 config key.
        /// </summary>
        internal System.Windows.Forms.TextBox txtTaxrt1;
        internal System.Windows.Forms.Label Label15;
        internal System.Windows.Forms.Label Label16;
        internal System.Windows.Forms.TextBox txtTaxrt2;
        internal System.Windows.Forms.TextBox txtTaxrt3;
        internal System.Windows.Forms.Label Label17;
        internal System.Windows.Forms.Label Label18;
        internal System.Windows.Forms.CheckBox chkCreditCardPaymentPrintWaiter;
        internal System.Windows.Forms.CheckBox chkWaiterTransferNeedPassword;
        internal System.Windows.Forms.CheckBox chkHostNeedDirectOrder;
        internal System.Windows.Forms.CheckBox chkPrintCustomerForTogoWait;
        internal System.Windows.Forms.CheckBox chkAddressUpperCase;
        internal System.Windows.Forms.GroupBox GroupBox8;
        internal System.Windows.Forms.CheckBox chkRequirePasswordEditorder;
        internal System.Windows.Forms.CheckBox chkRequirePasswordPayorder;
        internal System.Windows.Forms.CheckBox chkRequirePasswordDeliveryAssign;
        internal System.Windows.Forms.CheckBox chkZipCity;
        internal System.Windows.Forms.CheckBox chkEmployeeDisplayPassword;
        internal System.Windows.Forms.CheckBox chkCloseBatchWarn;
        internal System.Windows.Forms.CheckBox chkPrintOrderIDInCredit;
        internal System.Windows.Forms.CheckBox chkShowBatchCloseForce;
        /// <summary>
        /// Saved as CanadaTax. boxGST and boxPST are saved whether or not this box is checked.
        /// </summary>
        internal System.Windows.Forms.CheckBox chkCanadaTax;
        internal System.Windows.Forms.TextBox boxGST;
        internal System.Windows.Forms.TextBox boxPST;
        internal System.Windows.Forms.Label Label19;
        internal System.Windows.Forms.Label Label20;
        internal System.Windows.Forms.GroupBox GroupBox9;
        /// <summary>
        /// The five order-type boxes from here down are free text with no validation. Each maps to
        /// one CNN.OrderPre slot and one PRE_ column of appsetting.
        /// </summary>
        internal System.Windows.Forms.TextBox boxPreBuffet;
        internal System.Windows.Forms.TextBox boxPrePickup;
        internal System.Windows.Forms.TextBox boxPreWait;
        internal System.Windows.Forms.TextBox boxPreDinein;
        internal System.Windows.Forms.TextBox boxPreDelivery;
        internal System.Windows.Forms.Label Label25;
        internal System.Windows.Forms.Label Label24;
        internal System.Windows.Forms.Label Label23;
        internal System.Windows.Forms.Label Label22;
        internal System.Windows.Forms.Label Label21;
        internal System.Windows.Forms.Label Label26;
        /// <summary>
        /// Count of blank lines, saved with Convert.ToInt32 to the BLANK_NO column and to
        /// GlobalConstants.blnBlankNo. An empty box throws and stops the rest of the XML save.
        /// </summary>
        internal System.Windows.Forms.TextBox boxBlankNo;
        internal System.Windows.Forms.CheckBox chkPrintCheck;
        internal System.Windows.Forms.CheckBox chkPrintTotalNo;
        internal System.Windows.Forms.CheckBox chkDeliveryCost;
        /// <summary>
        /// Its value reaches the database straight from the control inside updateDatabase, not
        /// through a CNN field.
        /// </summary>
        internal System.Windows.Forms.CheckBox checkAdjustPrice;
        /// <summary>
        /// Checked with double.TryParse before anything is saved. Load shows 0 when the
        /// AdjustAmount value converts to an empty string.
        /// </summary>
        internal System.Windows.Forms.TextBox textAdjustedPrice;
        internal System.Windows.Forms.CheckBox checkWalkinAdjustPrice;
        internal System.Windows.Forms.CheckBox chkDenyChangeDineInType;
        internal System.Windows.Forms.CheckBox chkPrintTipsWCountTax;
        /// <summary>
        /// Today's-ID printer number. It is enabled only while ckbTodaysIDPrt is checked, and on a
        /// failed parse the row gets -1.
        /// </summary>
        internal System.Windows.Forms.TextBox txtTodaysIDPrt;
        internal System.Windows.Forms.CheckBox ckbTodaysIDPrt;
        /// <summary>
        /// Holds the eight setting pages. LangTxt renames each page for non-English languages.
        /// </summary>
        private TabControl tabControl1;
        private TabPage tabPage1;
        private TabPage tabPage2;
        private TabPage tabPage3;
        private TabPage tabPage4;
        private TabPage tabPage5;
        private TabPage tabPage6;
        private TabPage tabPage7;
        private TabPage tabPage8;
        /// <summary>
        /// Loaded by ShowConfigKey from CNN.PasswordForEachPay and saved by SaveConfigKey under the
        /// config key of the same name. Several fields below also follow this config-store path
        /// instead of the database or XML file.
        /// </summary>
        private CheckBox PasswordForEachPay;
        private CheckBox IsWaiterTempCashier;
        private CheckBox TipByAmountOrPercentage;
        private CheckBox AlsoPrintAlone;
        private CheckBox PrintListOnSendAll;
        private Label label27;
        /// <summary>
        /// Integer text. SaveConfigKey converts it with Convert.ToInt32 after the database and XML
        /// saves, so a non-integer throws there and this.Close in bnOk_Click is never reached.
        /// </summary>
        private TextBox VIPPointSetting;
        private CheckBox ShowPaidInOrderList;
        private CheckBox PayForZero;
        private CheckBox PrtUnPaid;
        private Label label28;
        private TextBox kitchenprinterlanguage;
        private CheckBox PrintVoidInformationToKitchen;
        private CheckBox PrintCustomerInformationToKitchen;
        private CheckBox MustCheckInToPay;
        private CheckBox PrintCheckNeedPassword;
        private CheckBox kitchenprice;
        /// <summary>
        /// Kitchen print count. It is parsed to int in SaveConfigKey and written under a key with a
        /// trailing space, which SetValue trims before the lookup.
        /// </summary>
        private TextBox KitchenPrintCount;
        private Label label29;
        /// <summary>
        /// Package print count, parsed to int and saved the same way as KitchenPrintCount.
        /// </summary>
        private TextBox PackagePrintCount;
        private Label label30;
        private Label label31;
        /// <summary>
        /// Delivery package print count, parsed to int in SaveConfigKey. Its key also carries a
        /// trailing space that SetValue trims.
        /// </summary>
        private TextBox DeliveryPackagePrintCount;
        /// <summary>
        /// Parsed to int into CNN.PackagePrintLanguage, so the box must hold a number.
        /// </summary>
        private TextBox PackagePrintLanguage;
        private Label label32;
        private TextBox DefaultDeliveryFee;
        private Label label33;
        private CheckBox DeliveryFeeMustNotZero;
        private CheckBox DeliveryKeyinAutoSetZipCode;
        private CheckBox EatInNeedPassword;
        private CheckBox ChangeOrderNeedAdmin;
        private CheckBox ExitNeedAdminPassword;
        private CheckBox PrintCheckReturnToMain;
        private CheckBox ShowPaidInPackager;
        private CheckBox showrecieptafterconfirm;
        private CheckBox NotPrintNameOfRestaurant;
        /// <summary>
        /// Parsed to int into CNN.GiftCardVersion, and saved back with ToString.
        /// </summary>
        private TextBox GiftCardVersion;
        private Label label34;
        private Label label35;
        /// <summary>
        /// Parsed to int into CNN.CouponVersion, and saved back with ToString.
        /// </summary>
        private TextBox CouponVersion;
        private CheckBox DisableCoupon;
        private CheckBox IsDirectSplitByDish;
        private CheckBox NotShowOrderTypeInOrderList;
        private CheckBox ShowVoidOrderInPayMenu;
        private CheckBox ShowVoidMenuInitPay;
        private CheckBox ManCashier;
        private CheckBox CashierEditOrder;
        private CheckBox IsTaxAfterDiscount;
        private CheckBox IncomeReportPrintCurrentTime;
        private CheckBox NotPrtRestNameAddr;
        private CheckBox PrtOtherReport;
        private CheckBox IsDirectPayWithoutPrintingPackage;
        private CheckBox PrintCheckAfterDineInSend;
        private CheckBox DineInPartyAutoTip;
        private CheckBox ShowWaiterInManageOrder;
        /// <summary>
        /// Wait package print count, parsed to int in SaveConfigKey.
        /// </summary>
        private TextBox WaitPackagePrintCount;
        private Label label36;
        /// <summary>
        /// Saved with Boolean.ToString and no ToLower, so its config value is True or False with a
        /// capital letter, unlike most boolean keys.
        /// </summary>
        internal CheckBox SignatureBottom;
        private Label label38;
        private Label label37;
        /// <summary>
        /// Trimmed before it is stored in CNN.SpecialStyle and the SpecialStyle key, so surrounding
        /// spaces never reach the config store.
        /// </summary>
        internal TextBox txtSpecialStyle;
        internal Label lbSpfntStyle;
        /// <summary>
        /// Saved with a capitalised True or False, like SignatureBottom.
        /// </summary>
        private CheckBox PasswordForGiftCard;
        internal Label Label7;
        /// <summary>
        /// Daily starting order number, validated in bnOk_Click and written only when the XML file
        /// already has an appsetting row.
        /// </summary>
        internal TextBox txtStartNo;
        /// <summary>
        /// English font size for packages. If it fails to parse, both the file and GlobalConstants
        /// get the fallback size.
        /// </summary>
        internal TextBox txtPackEnSize;
        internal Label lblPackEnSize;
        internal Label lblTableFontSize;
        /// <summary>
        /// Table font size, converted with Convert.ToInt32 into CNN.intTableFontSize. The file
        /// column gets the raw text.
        /// </summary>
        internal TextBox txtTableFontSize;
        /// <summary>
        /// Parsed twice with Convert.ToInt32, once for the LanguageForSaletypeOnCheck column and
        /// once for GlobalConstants.intLanguageForSaletypeOnCheck.
        /// </summary>
        internal TextBox txtChkLanguage;
        internal Label Label12;
        private Label label40;
        private Label label39;
        /// <summary>
        /// Stays free text in CNN.EmpReportTipForServerPcent and is never parsed here.
        /// SaveConfigKey lowercases it, letters included, before storing it.
        /// </summary>
        private TextBox EmpReportTipForServerPcent;
        private CheckBox EmpReportTipForServer;
        /// <summary>
        /// Saved with a capitalised True or False, like SignatureBottom.
        /// </summary>
        private CheckBox SaveAllEditCustName;
        private Label lbuseColor;
        /// <summary>
        /// While the form is open, its BackColor is the only holder of the chosen dine-in table
        /// color. SaveConfigKey reads R, G and B from it.
        /// </summary>
        private Button useColor;
        /// <summary>
        /// Opens frmPSetup through button2_Click.
        /// </summary>
        internal Button button2;
        /// <summary>
        /// Loaded from CNN.IsBarCode and saved under the IsBarCode key as lowercase text.
        /// </summary>
        private CheckBox IsBarCode;
        private Label label42;
        private TextBox CreditChargePcent;
        private Label label41;
        /// <summary>
        /// Cash register switch. It is loaded from CNN.EnableCashRegister and written to the
        /// EnableCashRegister appsetting column and back to CNN on OK. Its CheckedChanged handler
        /// has an empty body.
        /// </summary>
        internal CheckBox CheckBox1;
        /// <summary>
        /// Separate copy of the description table, filled in Load and used only to show values.
        /// bnclose_Click disposes it, and the save path works on CNN.destb instead.
        /// </summary>
        private DataTable dt_DescText;

        /// <summary>
        /// Only builds the controls. No setting is read until the Load event runs frmrateset_Load.
        /// </summary>
        public frmRateSet()
        {
            InitializeComponent();
        }

        //Form overrides dispose to clean up the component list.
        protected override void Dispose(bool disposing)
        {
            // disposing is true on an explicit Dispose, not on finalization, so only then is the
            // component container released. base.Dispose runs in both cases.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// DebuggerStepThrough makes the debugger step over this method. InitializeComponent
        /// creates every control, applies per-control resources keyed by control name (and $this
        /// for the form), fills eight tab pages, and places bnOk, bnclose and
        /// chkPrintOrderIDInCredit directly on the form. It also wires the click, CheckedChanged
        /// and Load handlers and checks rbTip by default. SuspendLayout and ResumeLayout bracket
        /// the build so layout runs once at the end.
        /// </summary>
        [DebuggerStepThrough]
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmRateSet));
            this.bnOk = new System.Windows.Forms.Button();
            this.bnclose = new System.Windows.Forms.Button();
            this.txtspmsg = new System.Windows.Forms.TextBox();
            this.Label1 = new System.Windows.Forms.Label();
            this.Label2 = new System.Windows.Forms.Label();
            this.txtTaxrt = new System.Windows.Forms.TextBox();
            this.txtbagpt = new System.Windows.Forms.TextBox();
            this.Label4 = new System.Windows.Forms.Label();
            this.chautoprint = new System.Windows.Forms.CheckBox();
            this.txtminFcharge = new System.Windows.Forms.TextBox();
            this.lbminDLforCharge = new System.Windows.Forms.Label();
            this.txtReportPt = new System.Windows.Forms.TextBox();
            this.Label5 = new System.Windows.Forms.Label();
            this.Label6 = new System.Windows.Forms.Label();
            this.txtspmsg2 = new System.Windows.Forms.TextBox();
            this.GroupBox1 = new System.Windows.Forms.GroupBox();
            this.chkSendVoidDish = new System.Windows.Forms.CheckBox();
            this.chkSendSelectedDish = new System.Windows.Forms.CheckBox();
            this.chkSendOrderBeforeClose = new System.Windows.Forms.CheckBox();
            this.chkShowInvoiceInReports = new System.Windows.Forms.CheckBox();
            this.chkSeparateNo = new System.Windows.Forms.CheckBox();
            this.txtSpecialFontEnglish = new System.Windows.Forms.TextBox();
            this.Label8 = new System.Windows.Forms.Label();
            this.txtSpecialFontChinese = new System.Windows.Forms.TextBox();
            this.Label9 = new System.Windows.Forms.Label();
            this.GroupBox2 = new System.Windows.Forms.GroupBox();
            this.chkPayWarning = new System.Windows.Forms.CheckBox();
            this.btnSetupPinpad = new System.Windows.Forms.Button();
            this.chkVoidInvalidZIP = new System.Windows.Forms.CheckBox();
            this.chkneedadminPasswordfordiscount = new System.Windows.Forms.CheckBox();
            this.Label10 = new System.Windows.Forms.Label();
            this.Label11 = new System.Windows.Forms.Label();
            this.txtSecEatin = new System.Windows.Forms.TextBox();
            this.txtSecCarryout = new System.Windows.Forms.TextBox();
            this.chkPasswordForCashier = new System.Windows.Forms.CheckBox();
            this.GroupBox3 = new System.Windows.Forms.GroupBox();
            this.txtTPrt = new System.Windows.Forms.TextBox();
            this.Label3 = new System.Windows.Forms.Label();
            this.rbTip = new System.Windows.Forms.RadioButton();
            this.rbGratuity = new System.Windows.Forms.RadioButton();
            this.chkDefaultTip = new System.Windows.Forms.CheckBox();
            this.chkManagerForCashier = new System.Windows.Forms.CheckBox();
            this.GroupBox4 = new System.Windows.Forms.GroupBox();
            this.GroupBox5 = new System.Windows.Forms.GroupBox();
            this.chkClearInfo = new System.Windows.Forms.CheckBox();
            this.chkPrintCheck = new System.Windows.Forms.CheckBox();
            this.chkPrintTotalNo = new System.Windows.Forms.CheckBox();
            this.chkCreateNewOrder = new System.Windows.Forms.CheckBox();
            this.chkShowPrice = new System.Windows.Forms.CheckBox();
            this.chkPrintTime = new System.Windows.Forms.CheckBox();
            this.chkDefaultAddTax = new System.Windows.Forms.CheckBox();
            this.GroupBox6 = new System.Windows.Forms.GroupBox();
            this.chkShowSeq = new System.Windows.Forms.CheckBox();
            this.chkPrintSeq = new System.Windows.Forms.CheckBox();
            this.chkConfirmBeforeExit = new System.Windows.Forms.CheckBox();
            this.chkPrintDineInTip = new System.Windows.Forms.CheckBox();
            this.btnAdvanced = new System.Windows.Forms.Button();
            this.chkNewOrder = new System.Windows.Forms.CheckBox();
            this.txtCheckCount = new System.Windows.Forms.TextBox();
            this.lblCheckCount = new System.Windows.Forms.Label();
            this.chkPwForOperation = new System.Windows.Forms.CheckBox();
            this.chkShowPhoneForWait = new System.Windows.Forms.CheckBox();
            this.chkAddTaxForDineIn = new System.Windows.Forms.CheckBox();
            this.chkIncomeReportIncludeDlCharge = new System.Windows.Forms.CheckBox();
            this.CheckBox1 = new System.Windows.Forms.CheckBox();
            this.GroupBox7 = new System.Windows.Forms.GroupBox();
            this.useColor = new System.Windows.Forms.Button();
            this.lbuseColor = new System.Windows.Forms.Label();
            this.chkNoNeedPasswordforDineIN = new System.Windows.Forms.CheckBox();
            this.chkDenyChangeDineInType = new System.Windows.Forms.CheckBox();
            this.chkOncePasswordforDineIN = new System.Windows.Forms.CheckBox();
            this.chkHostNeedDirectOrder = new System.Windows.Forms.CheckBox();
            this.Button1 = new System.Windows.Forms.Button();
            this.chkShowPhoneForPickup = new System.Windows.Forms.CheckBox();
            this.Label13 = new System.Windows.Forms.Label();
            this.txtVoidedFontEn = new System.Windows.Forms.TextBox();
            this.txtVoidedFontCn = new System.Windows.Forms.TextBox();
            this.Label14 = new System.Windows.Forms.Label();
            this.chkTOGOPrintBlack = new System.Windows.Forms.CheckBox();
            this.chkAfterNumber = new System.Windows.Forms.CheckBox();
            this.chkDeliverAddressBold = new System.Windows.Forms.CheckBox();
            this.txtTaxrt1 = new System.Windows.Forms.TextBox();
            this.Label15 = new System.Windows.Forms.Label();
            this.Label16 = new System.Windows.Forms.Label();
            this.txtTaxrt2 = new System.Windows.Forms.TextBox();
            this.txtTaxrt3 = new System.Windows.Forms.TextBox();
            this.Label17 = new System.Windows.Forms.Label();
            this.Label18 = new System.Windows.Forms.Label();
            this.chkCreditCardPaymentPrintWaiter = new System.Windows.Forms.CheckBox();
            this.chkWaiterTransferNeedPassword = new System.Windows.Forms.CheckBox();
            this.chkPrintCustomerForTogoWait = new System.Windows.Forms.CheckBox();
            this.chkAddressUpperCase = new System.Windows.Forms.CheckBox();
            this.GroupBox8 = new System.Windows.Forms.GroupBox();
            this.chkRequirePasswordEditorder = new System.Windows.Forms.CheckBox();
            this.chkRequirePasswordDeliveryAssign = new System.Windows.Forms.CheckBox();
            this.chkRequirePasswordPayorder = new System.Windows.Forms.CheckBox();
            this.chkZipCity = new System.Windows.Forms.CheckBox();
            this.chkEmployeeDisplayPassword = new System.Windows.Forms.CheckBox();
            this.chkCloseBatchWarn = new System.Windows.Forms.CheckBox();
            this.chkPrintOrderIDInCredit = new System.Windows.Forms.CheckBox();
            this.chkShowBatchCloseForce = new System.Windows.Forms.CheckBox();
            this.chkCanadaTax = new System.Windows.Forms.CheckBox();
            this.boxGST = new System.Windows.Forms.TextBox();
            this.boxPST = new System.Windows.Forms.TextBox();
            this.Label19 = new System.Windows.Forms.Label();
            this.Label20 = new System.Windows.Forms.Label();
            this.GroupBox9 = new System.Windows.Forms.GroupBox();
            this.boxBlankNo = new System.Windows.Forms.TextBox();
            this.Label21 = new System.Windows.Forms.Label();
            this.Label22 = new System.Windows.Forms.Label();
            this.Label26 = new System.Windows.Forms.Label();
            this.Label23 = new System.Windows.Forms.Label();
            this.Label24 = new System.Windows.Forms.Label();
            this.boxPreBuffet = new System.Windows.Forms.TextBox();
            this.Label25 = new System.Windows.Forms.Label();
            this.boxPreDelivery = new System.Windows.Forms.TextBox();
            this.boxPrePickup = new System.Windows.Forms.TextBox();
            this.boxPreDinein = new System.Windows.Forms.TextBox();
            this.boxPreWait = new System.Windows.Forms.TextBox();
            this.chkDeliveryCost = new System.Windows.Forms.CheckBox();
            this.checkAdjustPrice = new System.Windows.Forms.CheckBox();
            this.textAdjustedPrice = new System.Windows.Forms.TextBox();
            this.checkWalkinAdjustPrice = new System.Windows.Forms.CheckBox();
            this.chkPrintTipsWCountTax = new System.Windows.Forms.CheckBox();
            this.txtTodaysIDPrt = new System.Windows.Forms.TextBox();
            this.ckbTodaysIDPrt = new System.Windows.Forms.CheckBox();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.Label7 = new System.Windows.Forms.Label();
            this.txtStartNo = new System.Windows.Forms.TextBox();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.IsTaxAfterDiscount = new System.Windows.Forms.CheckBox();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.SignatureBottom = new System.Windows.Forms.CheckBox();
            this.showrecieptafterconfirm = new System.Windows.Forms.CheckBox();
            this.DeliveryKeyinAutoSetZipCode = new System.Windows.Forms.CheckBox();
            this.MustCheckInToPay = new System.Windows.Forms.CheckBox();
            this.PayForZero = new System.Windows.Forms.CheckBox();
            this.label27 = new System.Windows.Forms.Label();
            this.VIPPointSetting = new System.Windows.Forms.TextBox();
            this.tabPage4 = new System.Windows.Forms.TabPage();
            this.IsBarCode = new System.Windows.Forms.CheckBox();
            this.button2 = new System.Windows.Forms.Button();
            this.lblTableFontSize = new System.Windows.Forms.Label();
            this.txtTableFontSize = new System.Windows.Forms.TextBox();
            this.txtChkLanguage = new System.Windows.Forms.TextBox();
            this.Label12 = new System.Windows.Forms.Label();
            this.txtPackEnSize = new System.Windows.Forms.TextBox();
            this.lblPackEnSize = new System.Windows.Forms.Label();
            this.label38 = new System.Windows.Forms.Label();
            this.label37 = new System.Windows.Forms.Label();
            this.txtSpecialStyle = new System.Windows.Forms.TextBox();
            this.lbSpfntStyle = new System.Windows.Forms.Label();
            this.WaitPackagePrintCount = new System.Windows.Forms.TextBox();
            this.label36 = new System.Windows.Forms.Label();
            this.PrintCheckAfterDineInSend = new System.Windows.Forms.CheckBox();
            this.IsDirectPayWithoutPrintingPackage = new System.Windows.Forms.CheckBox();
            this.NotPrintNameOfRestaurant = new System.Windows.Forms.CheckBox();
            this.ShowPaidInPackager = new System.Windows.Forms.CheckBox();
            this.PrintCheckReturnToMain = new System.Windows.Forms.CheckBox();
            this.PackagePrintLanguage = new System.Windows.Forms.TextBox();
            this.label32 = new System.Windows.Forms.Label();
            this.DeliveryPackagePrintCount = new System.Windows.Forms.TextBox();
            this.label31 = new System.Windows.Forms.Label();
            this.PackagePrintCount = new System.Windows.Forms.TextBox();
            this.label30 = new System.Windows.Forms.Label();
            this.KitchenPrintCount = new System.Windows.Forms.TextBox();
            this.label29 = new System.Windows.Forms.Label();
            this.kitchenprice = new System.Windows.Forms.CheckBox();
            this.PrintCustomerInformationToKitchen = new System.Windows.Forms.CheckBox();
            this.PrintVoidInformationToKitchen = new System.Windows.Forms.CheckBox();
            this.label28 = new System.Windows.Forms.Label();
            this.kitchenprinterlanguage = new System.Windows.Forms.TextBox();
            this.PrtUnPaid = new System.Windows.Forms.CheckBox();
            this.PrintListOnSendAll = new System.Windows.Forms.CheckBox();
            this.AlsoPrintAlone = new System.Windows.Forms.CheckBox();
            this.tabPage5 = new System.Windows.Forms.TabPage();
            this.DineInPartyAutoTip = new System.Windows.Forms.CheckBox();
            this.TipByAmountOrPercentage = new System.Windows.Forms.CheckBox();
            this.tabPage6 = new System.Windows.Forms.TabPage();
            this.CashierEditOrder = new System.Windows.Forms.CheckBox();
            this.ChangeOrderNeedAdmin = new System.Windows.Forms.CheckBox();
            this.EatInNeedPassword = new System.Windows.Forms.CheckBox();
            this.IsWaiterTempCashier = new System.Windows.Forms.CheckBox();
            this.PasswordForEachPay = new System.Windows.Forms.CheckBox();
            this.PrintCheckNeedPassword = new System.Windows.Forms.CheckBox();
            this.tabPage7 = new System.Windows.Forms.TabPage();
            this.label40 = new System.Windows.Forms.Label();
            this.label39 = new System.Windows.Forms.Label();
            this.EmpReportTipForServerPcent = new System.Windows.Forms.TextBox();
            this.EmpReportTipForServer = new System.Windows.Forms.CheckBox();
            this.PrtOtherReport = new System.Windows.Forms.CheckBox();
            this.NotPrtRestNameAddr = new System.Windows.Forms.CheckBox();
            this.IncomeReportPrintCurrentTime = new System.Windows.Forms.CheckBox();
            this.tabPage8 = new System.Windows.Forms.TabPage();
            this.SaveAllEditCustName = new System.Windows.Forms.CheckBox();
            this.PasswordForGiftCard = new System.Windows.Forms.CheckBox();
            this.ShowWaiterInManageOrder = new System.Windows.Forms.CheckBox();
            this.ShowVoidMenuInitPay = new System.Windows.Forms.CheckBox();
            this.ManCashier = new System.Windows.Forms.CheckBox();
            this.ShowVoidOrderInPayMenu = new System.Windows.Forms.CheckBox();
            this.NotShowOrderTypeInOrderList = new System.Windows.Forms.CheckBox();
            this.IsDirectSplitByDish = new System.Windows.Forms.CheckBox();
            this.DisableCoupon = new System.Windows.Forms.CheckBox();
            this.CouponVersion = new System.Windows.Forms.TextBox();
            this.label35 = new System.Windows.Forms.Label();
            this.GiftCardVersion = new System.Windows.Forms.TextBox();
            this.label34 = new System.Windows.Forms.Label();
            this.ExitNeedAdminPassword = new System.Windows.Forms.CheckBox();
            this.DeliveryFeeMustNotZero = new System.Windows.Forms.CheckBox();
            this.DefaultDeliveryFee = new System.Windows.Forms.TextBox();
            this.label33 = new System.Windows.Forms.Label();
            this.ShowPaidInOrderList = new System.Windows.Forms.CheckBox();
            this.label41 = new System.Windows.Forms.Label();
            this.CreditChargePcent = new System.Windows.Forms.TextBox();
            this.label42 = new System.Windows.Forms.Label();
            this.GroupBox1.SuspendLayout();
            this.GroupBox2.SuspendLayout();
            this.GroupBox3.SuspendLayout();
            this.GroupBox4.SuspendLayout();
            this.GroupBox5.SuspendLayout();
            this.GroupBox6.SuspendLayout();
            this.GroupBox7.SuspendLayout();
            this.GroupBox8.SuspendLayout();
            this.GroupBox9.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.tabPage4.SuspendLayout();
            this.tabPage5.SuspendLayout();
            this.tabPage6.SuspendLayout();
            this.tabPage7.SuspendLayout();
            this.tabPage8.SuspendLayout();
            this.SuspendLayout();
            // 
            // bnOk
            // 
            this.bnOk.BackColor = System.Drawing.Color.BurlyWood;
            resources.ApplyResources(this.bnOk, "bnOk");
            this.bnOk.Name = "bnOk";
            this.bnOk.UseVisualStyleBackColor = false;
            this.bnOk.Click += new System.EventHandler(this.bnOk_Click);
            // 
            // bnclose
            // 
            this.bnclose.BackColor = System.Drawing.Color.BurlyWood;
            resources.ApplyResources(this.bnclose, "bnclose");
            this.bnclose.Name = "bnclose";
            this.bnclose.UseVisualStyleBackColor = false;
            this.bnclose.Click += new System.EventHandler(this.bnclose_Click);
            // 
            // txtspmsg
            // 
            resources.ApplyResources(this.txtspmsg, "txtspmsg");
            this.txtspmsg.Name = "txtspmsg";
            // 
            // Label1
            // 
            resources.ApplyResources(this.Label1, "Label1");
            this.Label1.Name = "Label1";
            // 
            // Label2
            // 
            resources.ApplyResources(this.Label2, "Label2");
            this.Label2.Name = "Label2";
            // 
            // txtTaxrt
            // 
            resources.ApplyResources(this.txtTaxrt, "txtTaxrt");
            this.txtTaxrt.Name = "txtTaxrt";
            // 
            // txtbagpt
            // 
            resources.ApplyResources(this.txtbagpt, "txtbagpt");
            this.txtbagpt.Name = "txtbagpt";
            // 
            // Label4
            // 
            resources.ApplyResources(this.Label4, "Label4");
            this.Label4.Name = "Label4";
            // 
            // chautoprint
            // 
            resources.ApplyResources(this.chautoprint, "chautoprint");
            this.chautoprint.Name = "chautoprint";
            // 
            // txtminFcharge
            // 
            resources.ApplyResources(this.txtminFcharge, "txtminFcharge");
            this.txtminFcharge.Name = "txtminFcharge";
            // 
            // lbminDLforCharge
            // 
            resources.ApplyResources(this.lbminDLforCharge, "lbminDLforCharge");
            this.lbminDLforCharge.Name = "lbminDLforCharge";
            // 
            // txtReportPt
            // 
            resources.ApplyResources(this.txtReportPt, "txtReportPt");
            this.txtReportPt.Name = "txtReportPt";
            // 
            // Label5
            // 
            resources.ApplyResources(this.Label5, "Label5");
            this.Label5.Name = "Label5";
            // 
            // Label6
            // 
            resources.ApplyResources(this.Label6, "Label6");
            this.Label6.Name = "Label6";
            // 
            // txtspmsg2
            // 
            resources.ApplyResources(this.txtspmsg2, "txtspmsg2");
            this.txtspmsg2.Name = "txtspmsg2";
            // 
            // GroupBox1
            // 
            this.GroupBox1.Controls.Add(this.chkSendVoidDish);
            this.GroupBox1.Controls.Add(this.chkSendSelectedDish);
            this.GroupBox1.Controls.Add(this.chkSendOrderBeforeClose);
            resources.ApplyResources(this.GroupBox1, "GroupBox1");
            this.GroupBox1.Name = "GroupBox1";
            this.GroupBox1.TabStop = false;
            // 
            // chkSendVoidDish
            // 
            resources.ApplyResources(this.chkSendVoidDish, "chkSendVoidDish");
            this.chkSendVoidDish.Name = "chkSendVoidDish";
            // 
            // chkSendSelectedDish
            // 
            this.chkSendSelectedDish.ForeColor = System.Drawing.Color.Red;
            resources.ApplyResources(this.chkSendSelectedDish, "chkSendSelectedDish");
            this.chkSendSelectedDish.Name = "chkSendSelectedDish";
            // 
            // chkSendOrderBeforeClose
            // 
            this.chkSendOrderBeforeClose.ForeColor = System.Drawing.Color.Red;
            resources.ApplyResources(this.chkSendOrderBeforeClose, "chkSendOrderBeforeClose");
            this.chkSendOrderBeforeClose.Name = "chkSendOrderBeforeClose";
            // 
            // chkShowInvoiceInReports
            // 
            resources.ApplyResources(this.chkShowInvoiceInReports, "chkShowInvoiceInReports");
            this.chkShowInvoiceInReports.Name = "chkShowInvoiceInReports";
            // 
            // chkSeparateNo
            // 
            resources.ApplyResources(this.chkSeparateNo, "chkSeparateNo");
            this.chkSeparateNo.Name = "chkSeparateNo";
            // 
            // txtSpecialFontEnglish
            // 
            resources.ApplyResources(this.txtSpecialFontEnglish, "txtSpecialFontEnglish");
            this.txtSpecialFontEnglish.Name = "txtSpecialFontEnglish";
            // 
            // Label8
            // 
            resources.ApplyResources(this.Label8, "Label8");
            this.Label8.Name = "Label8";
            // 
            // txtSpecialFontChinese
            // 
            resources.ApplyResources(this.txtSpecialFontChinese, "txtSpecialFontChinese");
            this.txtSpecialFontChinese.Name = "txtSpecialFontChinese";
            // 
            // Label9
            // 
            resources.ApplyResources(this.Label9, "Label9");
            this.Label9.Name = "Label9";
            // 
            // GroupBox2
            // 
            this.GroupBox2.Controls.Add(this.chkPayWarning);
            this.GroupBox2.Controls.Add(this.btnSetupPinpad);
            this.GroupBox2.Controls.Add(this.chkVoidInvalidZIP);
            this.GroupBox2.Controls.Add(this.chkneedadminPasswordfordiscount);
            resources.ApplyResources(this.GroupBox2, "GroupBox2");
            this.GroupBox2.Name = "GroupBox2";
            this.GroupBox2.TabStop = false;
            // 
            // chkPayWarning
            // 
            resources.ApplyResources(this.chkPayWarning, "chkPayWarning");
            this.chkPayWarning.Name = "chkPayWarning";
            // 
            // btnSetupPinpad
            // 
            resources.ApplyResources(this.btnSetupPinpad, "btnSetupPinpad");
            this.btnSetupPinpad.Name = "btnSetupPinpad";
            this.btnSetupPinpad.Click += new System.EventHandler(this.btnSetupPinpad_Click);
            // 
            // chkVoidInvalidZIP
            // 
            resources.ApplyResources(this.chkVoidInvalidZIP, "chkVoidInvalidZIP");
            this.chkVoidInvalidZIP.Name = "chkVoidInvalidZIP";
            // 
            // chkneedadminPasswordfordiscount
            // 
            resources.ApplyResources(this.chkneedadminPasswordfordiscount, "chkneedadminPasswordfordiscount");
            this.chkneedadminPasswordfordiscount.Name = "chkneedadminPasswordfordiscount";
            this.chkneedadminPasswordfordiscount.CheckedChanged += new System.EventHandler(this.chkneedadminPasswordfordiscount_CheckedChanged);
            // 
            // Label10
            // 
            resources.ApplyResources(this.Label10, "Label10");
            this.Label10.Name = "Label10";
            // 
            // Label11
            // 
            resources.ApplyResources(this.Label11, "Label11");
            this.Label11.Name = "Label11";
            // 
            // txtSecEatin
            // 
            resources.ApplyResources(this.txtSecEatin, "txtSecEatin");
            this.txtSecEatin.Name = "txtSecEatin";
            // 
            // txtSecCarryout
            // 
            resources.ApplyResources(this.txtSecCarryout, "txtSecCarryout");
            this.txtSecCarryout.Name = "txtSecCarryout";
            // 
            // chkPasswordForCashier
            // 
            resources.ApplyResources(this.chkPasswordForCashier, "chkPasswordForCashier");
            this.chkPasswordForCashier.Name = "chkPasswordForCashier";
            // 
            // GroupBox3
            // 
            this.GroupBox3.Controls.Add(this.txtTPrt);
            this.GroupBox3.Controls.Add(this.Label3);
            this.GroupBox3.Controls.Add(this.rbTip);
            this.GroupBox3.Controls.Add(this.rbGratuity);
            resources.ApplyResources(this.GroupBox3, "GroupBox3");
            this.GroupBox3.Name = "GroupBox3";
            this.GroupBox3.TabStop = false;
            // 
            // txtTPrt
            // 
            resources.ApplyResources(this.txtTPrt, "txtTPrt");
            this.txtTPrt.Name = "txtTPrt";
            // 
            // Label3
            // 
            resources.ApplyResources(this.Label3, "Label3");
            this.Label3.Name = "Label3";
            // 
            // rbTip
            // 
            this.rbTip.Checked = true;
            resources.ApplyResources(this.rbTip, "rbTip");
            this.rbTip.Name = "rbTip";
            this.rbTip.TabStop = true;
            // 
            // rbGratuity
            // 
            resources.ApplyResources(this.rbGratuity, "rbGratuity");
            this.rbGratuity.Name = "rbGratuity";
            // 
            // chkDefaultTip
            // 
            resources.ApplyResources(this.chkDefaultTip, "chkDefaultTip");
            this.chkDefaultTip.Name = "chkDefaultTip";
            // 
            // chkManagerForCashier
            // 
            resources.ApplyResources(this.chkManagerForCashier, "chkManagerForCashier");
            this.chkManagerForCashier.Name = "chkManagerForCashier";
            // 
            // GroupBox4
            // 
            this.GroupBox4.Controls.Add(this.chkPasswordForCashier);
            this.GroupBox4.Controls.Add(this.chkManagerForCashier);
            resources.ApplyResources(this.GroupBox4, "GroupBox4");
            this.GroupBox4.Name = "GroupBox4";
            this.GroupBox4.TabStop = false;
            // 
            // GroupBox5
            // 
            this.GroupBox5.Controls.Add(this.chkClearInfo);
            this.GroupBox5.Controls.Add(this.chkPrintCheck);
            this.GroupBox5.Controls.Add(this.chkPrintTotalNo);
            this.GroupBox5.Controls.Add(this.chkCreateNewOrder);
            this.GroupBox5.Controls.Add(this.chkShowPrice);
            this.GroupBox5.Controls.Add(this.chkPrintTime);
            resources.ApplyResources(this.GroupBox5, "GroupBox5");
            this.GroupBox5.Name = "GroupBox5";
            this.GroupBox5.TabStop = false;
            // 
            // chkClearInfo
            // 
            resources.ApplyResources(this.chkClearInfo, "chkClearInfo");
            this.chkClearInfo.Name = "chkClearInfo";
            // 
            // chkPrintCheck
            // 
            resources.ApplyResources(this.chkPrintCheck, "chkPrintCheck");
            this.chkPrintCheck.Name = "chkPrintCheck";
            // 
            // chkPrintTotalNo
            // 
            resources.ApplyResources(this.chkPrintTotalNo, "chkPrintTotalNo");
            this.chkPrintTotalNo.Name = "chkPrintTotalNo";
            // 
            // chkCreateNewOrder
            // 
            resources.ApplyResources(this.chkCreateNewOrder, "chkCreateNewOrder");
            this.chkCreateNewOrder.Name = "chkCreateNewOrder";
            // 
            // chkShowPrice
            // 
            resources.ApplyResources(this.chkShowPrice, "chkShowPrice");
            this.chkShowPrice.Name = "chkShowPrice";
            // 
            // chkPrintTime
            // 
            resources.ApplyResources(this.chkPrintTime, "chkPrintTime");
            this.chkPrintTime.Name = "chkPrintTime";
            // 
            // chkDefaultAddTax
            // 
            resources.ApplyResources(this.chkDefaultAddTax, "chkDefaultAddTax");
            this.chkDefaultAddTax.Name = "chkDefaultAddTax";
            // 
            // GroupBox6
            // 
            this.GroupBox6.Controls.Add(this.chkShowSeq);
            this.GroupBox6.Controls.Add(this.chkPrintSeq);
            resources.ApplyResources(this.GroupBox6, "GroupBox6");
            this.GroupBox6.Name = "GroupBox6";
            this.GroupBox6.TabStop = false;
            // 
            // chkShowSeq
            // 
            resources.ApplyResources(this.chkShowSeq, "chkShowSeq");
            this.chkShowSeq.Name = "chkShowSeq";
            // 
            // chkPrintSeq
            // 
            resources.ApplyResources(this.chkPrintSeq, "chkPrintSeq");
            this.chkPrintSeq.Name = "chkPrintSeq";
            // 
            // chkConfirmBeforeExit
            // 
            resources.ApplyResources(this.chkConfirmBeforeExit, "chkConfirmBeforeExit");
            this.chkConfirmBeforeExit.Name = "chkConfirmBeforeExit";
            // 
            // chkPrintDineInTip
            // 
            resources.ApplyResources(this.chkPrintDineInTip, "chkPrintDineInTip");
            this.chkPrintDineInTip.Name = "chkPrintDineInTip";
            // 
            // btnAdvanced
            // 
            resources.ApplyResources(this.btnAdvanced, "btnAdvanced");
            this.btnAdvanced.Name = "btnAdvanced";
            this.btnAdvanced.Click += new System.EventHandler(this.btnAdvanced_Click);
            // 
            // chkNewOrder
            // 
            resources.ApplyResources(this.chkNewOrder, "chkNewOrder");
            this.chkNewOrder.Name = "chkNewOrder";
            // 
            // txtCheckCount
            // 
            resources.ApplyResources(this.txtCheckCount, "txtCheckCount");
            this.txtCheckCount.Name = "txtCheckCount";
            // 
            // lblCheckCount
            // 
            resources.ApplyResources(this.lblCheckCount, "lblCheckCount");
            this.lblCheckCount.Name = "lblCheckCount";
            // 
            // chkPwForOperation
            // 
            resources.ApplyResources(this.chkPwForOperation, "chkPwForOperation");
            this.chkPwForOperation.Name = "chkPwForOperation";
            this.chkPwForOperation.CheckedChanged += new System.EventHandler(this.chkPwForOperation_CheckedChanged);
            // 
            // chkShowPhoneForWait
            // 
            resources.ApplyResources(this.chkShowPhoneForWait, "chkShowPhoneForWait");
            this.chkShowPhoneForWait.Name = "chkShowPhoneForWait";
            // 
            // chkAddTaxForDineIn
            // 
            resources.ApplyResources(this.chkAddTaxForDineIn, "chkAddTaxForDineIn");
            this.chkAddTaxForDineIn.Name = "chkAddTaxForDineIn";
            // 
            // chkIncomeReportIncludeDlCharge
            // 
            resources.ApplyResources(this.chkIncomeReportIncludeDlCharge, "chkIncomeReportIncludeDlCharge");
            this.chkIncomeReportIncludeDlCharge.Name = "chkIncomeReportIncludeDlCharge";
            // 
            // CheckBox1
            // 
            resources.ApplyResources(this.CheckBox1, "CheckBox1");
            this.CheckBox1.Name = "CheckBox1";
            this.CheckBox1.CheckedChanged += new System.EventHandler(this.CheckBox1_CheckedChanged);
            // 
            // GroupBox7
            // 
            this.GroupBox7.Controls.Add(this.useColor);
            this.GroupBox7.Controls.Add(this.lbuseColor);
            this.GroupBox7.Controls.Add(this.chkNoNeedPasswordforDineIN);
            this.GroupBox7.Controls.Add(this.chkDenyChangeDineInType);
            this.GroupBox7.Controls.Add(this.chkOncePasswordforDineIN);
            this.GroupBox7.Controls.Add(this.chkHostNeedDirectOrder);
            this.GroupBox7.Controls.Add(this.chkPrintDineInTip);
            resources.ApplyResources(this.GroupBox7, "GroupBox7");
            this.GroupBox7.Name = "GroupBox7";
            this.GroupBox7.TabStop = false;
            // 
            // useColor
            // 
            resources.ApplyResources(this.useColor, "useColor");
            this.useColor.Name = "useColor";
            this.useColor.UseVisualStyleBackColor = true;
            this.useColor.Click += new System.EventHandler(this.useColor_Click);
            // 
            // lbuseColor
            // 
            resources.ApplyResources(this.lbuseColor, "lbuseColor");
            this.lbuseColor.Name = "lbuseColor";
            // 
            // chkNoNeedPasswordforDineIN
            // 
            resources.ApplyResources(this.chkNoNeedPasswordforDineIN, "chkNoNeedPasswordforDineIN");
            this.chkNoNeedPasswordforDineIN.Name = "chkNoNeedPasswordforDineIN";
            this.chkNoNeedPasswordforDineIN.CheckedChanged += new System.EventHandler(this.chkNoNeedPasswordforDineIN_CheckedChanged);
            // 
            // chkDenyChangeDineInType
            // 
            resources.ApplyResources(this.chkDenyChangeDineInType, "chkDenyChangeDineInType");
            this.chkDenyChangeDineInType.Name = "chkDenyChangeDineInType";
            // 
            // chkOncePasswordforDineIN
            // 
            resources.ApplyResources(this.chkOncePasswordforDineIN, "chkOncePasswordforDineIN");
            this.chkOncePasswordforDineIN.Name = "chkOncePasswordforDineIN";
            this.chkOncePasswordforDineIN.CheckedChanged += new System.EventHandler(this.chkOncePasswordforDineIN_CheckedChanged);
            // 
            // chkHostNeedDirectOrder
            // 
            resources.ApplyResources(this.chkHostNeedDirectOrder, "chkHostNeedDirectOrder");
            this.chkHostNeedDirectOrder.Name = "chkHostNeedDirectOrder";
            // 
            // Button1
            // 
            resources.ApplyResources(this.Button1, "Button1");
            this.Button1.Name = "Button1";
            this.Button1.Click += new System.EventHandler(this.Button1_Click);
            // 
            // chkShowPhoneForPickup
            // 
            resources.ApplyResources(this.chkShowPhoneForPickup, "chkShowPhoneForPickup");
            this.chkShowPhoneForPickup.Name = "chkShowPhoneForPickup";
            // 
            // Label13
            // 
            resources.ApplyResources(this.Label13, "Label13");
            this.Label13.Name = "Label13";
            // 
            // txtVoidedFontEn
            // 
            resources.ApplyResources(this.txtVoidedFontEn, "txtVoidedFontEn");
            this.txtVoidedFontEn.Name = "txtVoidedFontEn";
            // 
            // txtVoidedFontCn
            // 
            resources.ApplyResources(this.txtVoidedFontCn, "txtVoidedFontCn");
            this.txtVoidedFontCn.Name = "txtVoidedFontCn";
            // 
            // Label14
            // 
            resources.ApplyResources(this.Label14, "Label14");
            this.Label14.Name = "Label14";
            // 
            // chkTOGOPrintBlack
            // 
            resources.ApplyResources(this.chkTOGOPrintBlack, "chkTOGOPrintBlack");
            this.chkTOGOPrintBlack.Name = "chkTOGOPrintBlack";
            // 
            // chkAfterNumber
            // 
            resources.ApplyResources(this.chkAfterNumber, "chkAfterNumber");
            this.chkAfterNumber.Name = "chkAfterNumber";
            // 
            // chkDeliverAddressBold
            // 
            resources.ApplyResources(this.chkDeliverAddressBold, "chkDeliverAddressBold");
            this.chkDeliverAddressBold.Name = "chkDeliverAddressBold";
            // 
            // txtTaxrt1
            // 
            resources.ApplyResources(this.txtTaxrt1, "txtTaxrt1");
            this.txtTaxrt1.Name = "txtTaxrt1";
            // 
            // Label15
            // 
            resources.ApplyResources(this.Label15, "Label15");
            this.Label15.Name = "Label15";
            // 
            // Label16
            // 
            resources.ApplyResources(this.Label16, "Label16");
            this.Label16.Name = "Label16";
            // 
            // txtTaxrt2
            // 
            resources.ApplyResources(this.txtTaxrt2, "txtTaxrt2");
            this.txtTaxrt2.Name = "txtTaxrt2";
            // 
            // txtTaxrt3
            // 
            resources.ApplyResources(this.txtTaxrt3, "txtTaxrt3");
            this.txtTaxrt3.Name = "txtTaxrt3";
            // 
            // Label17
            // 
            resources.ApplyResources(this.Label17, "Label17");
            this.Label17.Name = "Label17";
            // 
            // Label18
            // 
            resources.ApplyResources(this.Label18, "Label18");
            this.Label18.Name = "Label18";
            // 
            // chkCreditCardPaymentPrintWaiter
            // 
            resources.ApplyResources(this.chkCreditCardPaymentPrintWaiter, "chkCreditCardPaymentPrintWaiter");
            this.chkCreditCardPaymentPrintWaiter.Name = "chkCreditCardPaymentPrintWaiter";
            // 
            // chkWaiterTransferNeedPassword
            // 
            resources.ApplyResources(this.chkWaiterTransferNeedPassword, "chkWaiterTransferNeedPassword");
            this.chkWaiterTransferNeedPassword.Name = "chkWaiterTransferNeedPassword";
            // 
            // chkPrintCustomerForTogoWait
            // 
            resources.ApplyResources(this.chkPrintCustomerForTogoWait, "chkPrintCustomerForTogoWait");
            this.chkPrintCustomerForTogoWait.Name = "chkPrintCustomerForTogoWait";
            // 
            // chkAddressUpperCase
            // 
            resources.ApplyResources(this.chkAddressUpperCase, "chkAddressUpperCase");
            this.chkAddressUpperCase.Name = "chkAddressUpperCase";
            // 
            // GroupBox8
            // 
            this.GroupBox8.Controls.Add(this.chkWaiterTransferNeedPassword);
            this.GroupBox8.Controls.Add(this.chkRequirePasswordEditorder);
            this.GroupBox8.Controls.Add(this.chkRequirePasswordDeliveryAssign);
            this.GroupBox8.Controls.Add(this.chkRequirePasswordPayorder);
            resources.ApplyResources(this.GroupBox8, "GroupBox8");
            this.GroupBox8.Name = "GroupBox8";
            this.GroupBox8.TabStop = false;
            // 
            // chkRequirePasswordEditorder
            // 
            resources.ApplyResources(this.chkRequirePasswordEditorder, "chkRequirePasswordEditorder");
            this.chkRequirePasswordEditorder.Name = "chkRequirePasswordEditorder";
            // 
            // chkRequirePasswordDeliveryAssign
            // 
            resources.ApplyResources(this.chkRequirePasswordDeliveryAssign, "chkRequirePasswordDeliveryAssign");
            this.chkRequirePasswordDeliveryAssign.Name = "chkRequirePasswordDeliveryAssign";
            // 
            // chkRequirePasswordPayorder
            // 
            resources.ApplyResources(this.chkRequirePasswordPayorder, "chkRequirePasswordPayorder");
            this.chkRequirePasswordPayorder.Name = "chkRequirePasswordPayorder";
            // 
            // chkZipCity
            // 
            resources.ApplyResources(this.chkZipCity, "chkZipCity");
            this.chkZipCity.Name = "chkZipCity";
            // 
            // chkEmployeeDisplayPassword
            // 
            resources.ApplyResources(this.chkEmployeeDisplayPassword, "chkEmployeeDisplayPassword");
            this.chkEmployeeDisplayPassword.Name = "chkEmployeeDisplayPassword";
            // 
            // chkCloseBatchWarn
            // 
            resources.ApplyResources(this.chkCloseBatchWarn, "chkCloseBatchWarn");
            this.chkCloseBatchWarn.Name = "chkCloseBatchWarn";
            // 
            // chkPrintOrderIDInCredit
            // 
            resources.ApplyResources(this.chkPrintOrderIDInCredit, "chkPrintOrderIDInCredit");
            this.chkPrintOrderIDInCredit.Name = "chkPrintOrderIDInCredit";
            this.chkPrintOrderIDInCredit.CheckedChanged += new System.EventHandler(this.chkPrintOrderIDInCredit_CheckedChanged);
            // 
            // chkShowBatchCloseForce
            // 
            resources.ApplyResources(this.chkShowBatchCloseForce, "chkShowBatchCloseForce");
            this.chkShowBatchCloseForce.Name = "chkShowBatchCloseForce";
            // 
            // chkCanadaTax
            // 
            resources.ApplyResources(this.chkCanadaTax, "chkCanadaTax");
            this.chkCanadaTax.Name = "chkCanadaTax";
            // 
            // boxGST
            // 
            resources.ApplyResources(this.boxGST, "boxGST");
            this.boxGST.Name = "boxGST";
            // 
            // boxPST
            // 
            resources.ApplyResources(this.boxPST, "boxPST");
            this.boxPST.Name = "boxPST";
            // 
            // Label19
            // 
            resources.ApplyResources(this.Label19, "Label19");
            this.Label19.Name = "Label19";
            // 
            // Label20
            // 
            resources.ApplyResources(this.Label20, "Label20");
            this.Label20.Name = "Label20";
            // 
            // GroupBox9
            // 
            this.GroupBox9.Controls.Add(this.boxBlankNo);
            this.GroupBox9.Controls.Add(this.Label21);
            this.GroupBox9.Controls.Add(this.Label22);
            this.GroupBox9.Controls.Add(this.Label26);
            this.GroupBox9.Controls.Add(this.Label23);
            this.GroupBox9.Controls.Add(this.Label24);
            this.GroupBox9.Controls.Add(this.boxPreBuffet);
            this.GroupBox9.Controls.Add(this.Label25);
            this.GroupBox9.Controls.Add(this.boxPreDelivery);
            this.GroupBox9.Controls.Add(this.boxPrePickup);
            this.GroupBox9.Controls.Add(this.boxPreDinein);
            this.GroupBox9.Controls.Add(this.boxPreWait);
            resources.ApplyResources(this.GroupBox9, "GroupBox9");
            this.GroupBox9.Name = "GroupBox9";
            this.GroupBox9.TabStop = false;
            // 
            // boxBlankNo
            // 
            resources.ApplyResources(this.boxBlankNo, "boxBlankNo");
            this.boxBlankNo.Name = "boxBlankNo";
            // 
            // Label21
            // 
            resources.ApplyResources(this.Label21, "Label21");
            this.Label21.Name = "Label21";
            // 
            // Label22
            // 
            resources.ApplyResources(this.Label22, "Label22");
            this.Label22.Name = "Label22";
            // 
            // Label26
            // 
            resources.ApplyResources(this.Label26, "Label26");
            this.Label26.Name = "Label26";
            // 
            // Label23
            // 
            resources.ApplyResources(this.Label23, "Label23");
            this.Label23.Name = "Label23";
            // 
            // Label24
            // 
            resources.ApplyResources(this.Label24, "Label24");
            this.Label24.Name = "Label24";
            // 
            // boxPreBuffet
            // 
            resources.ApplyResources(this.boxPreBuffet, "boxPreBuffet");
            this.boxPreBuffet.Name = "boxPreBuffet";
            // 
            // Label25
            // 
            resources.ApplyResources(this.Label25, "Label25");
            this.Label25.Name = "Label25";
            // 
            // boxPreDelivery
            // 
            resources.ApplyResources(this.boxPreDelivery, "boxPreDelivery");
            this.boxPreDelivery.Name = "boxPreDelivery";
            // 
            // boxPrePickup
            // 
            resources.ApplyResources(this.boxPrePickup, "boxPrePickup");
            this.boxPrePickup.Name = "boxPrePickup";
            // 
            // boxPreDinein
            // 
            resources.ApplyResources(this.boxPreDinein, "boxPreDinein");
            this.boxPreDinein.Name = "boxPreDinein";
            // 
            // boxPreWait
            // 
            resources.ApplyResources(this.boxPreWait, "boxPreWait");
            this.boxPreWait.Name = "boxPreWait";
            // 
            // chkDeliveryCost
            // 
            resources.ApplyResources(this.chkDeliveryCost, "chkDeliveryCost");
            this.chkDeliveryCost.Name = "chkDeliveryCost";
            this.chkDeliveryCost.UseVisualStyleBackColor = true;
            // 
            // checkAdjustPrice
            // 
            resources.ApplyResources(this.checkAdjustPrice, "checkAdjustPrice");
            this.checkAdjustPrice.Name = "checkAdjustPrice";
            this.checkAdjustPrice.CheckedChanged += new System.EventHandler(this.checkAdjustPrice_CheckedChanged);
            // 
            // textAdjustedPrice
            // 
            resources.ApplyResources(this.textAdjustedPrice, "textAdjustedPrice");
            this.textAdjustedPrice.Name = "textAdjustedPrice";
            // 
            // checkWalkinAdjustPrice
            // 
            resources.ApplyResources(this.checkWalkinAdjustPrice, "checkWalkinAdjustPrice");
            this.checkWalkinAdjustPrice.Name = "checkWalkinAdjustPrice";
            // 
            // chkPrintTipsWCountTax
            // 
            resources.ApplyResources(this.chkPrintTipsWCountTax, "chkPrintTipsWCountTax");
            this.chkPrintTipsWCountTax.Name = "chkPrintTipsWCountTax";
            // 
            // txtTodaysIDPrt
            // 
            resources.ApplyResources(this.txtTodaysIDPrt, "txtTodaysIDPrt");
            this.txtTodaysIDPrt.Name = "txtTodaysIDPrt";
            // 
            // ckbTodaysIDPrt
            // 
            resources.ApplyResources(this.ckbTodaysIDPrt, "ckbTodaysIDPrt");
            this.ckbTodaysIDPrt.Name = "ckbTodaysIDPrt";
            this.ckbTodaysIDPrt.CheckedChanged += new System.EventHandler(this.ckbTodaysIDPrt_CheckedChanged);
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Controls.Add(this.tabPage3);
            this.tabControl1.Controls.Add(this.tabPage4);
            this.tabControl1.Controls.Add(this.tabPage5);
            this.tabControl1.Controls.Add(this.tabPage6);
            this.tabControl1.Controls.Add(this.tabPage7);
            this.tabControl1.Controls.Add(this.tabPage8);
            resources.ApplyResources(this.tabControl1, "tabControl1");
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.Label7);
            this.tabPage1.Controls.Add(this.txtStartNo);
            this.tabPage1.Controls.Add(this.GroupBox1);
            this.tabPage1.Controls.Add(this.GroupBox9);
            this.tabPage1.Controls.Add(this.GroupBox7);
            this.tabPage1.Controls.Add(this.txtspmsg2);
            this.tabPage1.Controls.Add(this.ckbTodaysIDPrt);
            this.tabPage1.Controls.Add(this.Label1);
            this.tabPage1.Controls.Add(this.txtTodaysIDPrt);
            this.tabPage1.Controls.Add(this.Label6);
            this.tabPage1.Controls.Add(this.chkDeliveryCost);
            this.tabPage1.Controls.Add(this.txtspmsg);
            this.tabPage1.Controls.Add(this.btnAdvanced);
            this.tabPage1.Controls.Add(this.Label4);
            this.tabPage1.Controls.Add(this.lbminDLforCharge);
            this.tabPage1.Controls.Add(this.txtbagpt);
            this.tabPage1.Controls.Add(this.txtminFcharge);
            this.tabPage1.Controls.Add(this.chkNewOrder);
            this.tabPage1.Controls.Add(this.chkSeparateNo);
            this.tabPage1.Controls.Add(this.Label10);
            this.tabPage1.Controls.Add(this.Label11);
            this.tabPage1.Controls.Add(this.txtSecEatin);
            this.tabPage1.Controls.Add(this.txtSecCarryout);
            resources.ApplyResources(this.tabPage1, "tabPage1");
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // Label7
            // 
            resources.ApplyResources(this.Label7, "Label7");
            this.Label7.Name = "Label7";
            // 
            // txtStartNo
            // 
            resources.ApplyResources(this.txtStartNo, "txtStartNo");
            this.txtStartNo.Name = "txtStartNo";
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.IsTaxAfterDiscount);
            this.tabPage2.Controls.Add(this.chkAddTaxForDineIn);
            this.tabPage2.Controls.Add(this.chkDefaultAddTax);
            this.tabPage2.Controls.Add(this.Label18);
            this.tabPage2.Controls.Add(this.Label17);
            this.tabPage2.Controls.Add(this.txtTaxrt3);
            this.tabPage2.Controls.Add(this.Label16);
            this.tabPage2.Controls.Add(this.Label15);
            this.tabPage2.Controls.Add(this.txtTaxrt1);
            this.tabPage2.Controls.Add(this.Label20);
            this.tabPage2.Controls.Add(this.txtTaxrt);
            this.tabPage2.Controls.Add(this.Label19);
            this.tabPage2.Controls.Add(this.Label2);
            this.tabPage2.Controls.Add(this.boxPST);
            this.tabPage2.Controls.Add(this.txtTaxrt2);
            this.tabPage2.Controls.Add(this.boxGST);
            this.tabPage2.Controls.Add(this.chkCanadaTax);
            resources.ApplyResources(this.tabPage2, "tabPage2");
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // IsTaxAfterDiscount
            // 
            resources.ApplyResources(this.IsTaxAfterDiscount, "IsTaxAfterDiscount");
            this.IsTaxAfterDiscount.Name = "IsTaxAfterDiscount";
            this.IsTaxAfterDiscount.UseVisualStyleBackColor = true;
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.label42);
            this.tabPage3.Controls.Add(this.CreditChargePcent);
            this.tabPage3.Controls.Add(this.label41);
            this.tabPage3.Controls.Add(this.SignatureBottom);
            this.tabPage3.Controls.Add(this.showrecieptafterconfirm);
            this.tabPage3.Controls.Add(this.DeliveryKeyinAutoSetZipCode);
            this.tabPage3.Controls.Add(this.MustCheckInToPay);
            this.tabPage3.Controls.Add(this.PayForZero);
            this.tabPage3.Controls.Add(this.chkPrintCustomerForTogoWait);
            this.tabPage3.Controls.Add(this.label27);
            this.tabPage3.Controls.Add(this.VIPPointSetting);
            this.tabPage3.Controls.Add(this.GroupBox2);
            this.tabPage3.Controls.Add(this.chkCreditCardPaymentPrintWaiter);
            this.tabPage3.Controls.Add(this.chkAfterNumber);
            this.tabPage3.Controls.Add(this.chkAddressUpperCase);
            this.tabPage3.Controls.Add(this.chkDeliverAddressBold);
            this.tabPage3.Controls.Add(this.CheckBox1);
            this.tabPage3.Controls.Add(this.chkPwForOperation);
            this.tabPage3.Controls.Add(this.lblCheckCount);
            this.tabPage3.Controls.Add(this.txtCheckCount);
            resources.ApplyResources(this.tabPage3, "tabPage3");
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // SignatureBottom
            // 
            resources.ApplyResources(this.SignatureBottom, "SignatureBottom");
            this.SignatureBottom.Name = "SignatureBottom";
            // 
            // showrecieptafterconfirm
            // 
            resources.ApplyResources(this.showrecieptafterconfirm, "showrecieptafterconfirm");
            this.showrecieptafterconfirm.Name = "showrecieptafterconfirm";
            this.showrecieptafterconfirm.UseVisualStyleBackColor = true;
            // 
            // DeliveryKeyinAutoSetZipCode
            // 
            resources.ApplyResources(this.DeliveryKeyinAutoSetZipCode, "DeliveryKeyinAutoSetZipCode");
            this.DeliveryKeyinAutoSetZipCode.Name = "DeliveryKeyinAutoSetZipCode";
            this.DeliveryKeyinAutoSetZipCode.UseVisualStyleBackColor = true;
            // 
            // MustCheckInToPay
            // 
            resources.ApplyResources(this.MustCheckInToPay, "MustCheckInToPay");
            this.MustCheckInToPay.Name = "MustCheckInToPay";
            this.MustCheckInToPay.UseVisualStyleBackColor = true;
            // 
            // PayForZero
            // 
            resources.ApplyResources(this.PayForZero, "PayForZero");
            this.PayForZero.Name = "PayForZero";
            this.PayForZero.UseVisualStyleBackColor = true;
            // 
            // label27
            // 
            resources.ApplyResources(this.label27, "label27");
            this.label27.Name = "label27";
            // 
            // VIPPointSetting
            // 
            resources.ApplyResources(this.VIPPointSetting, "VIPPointSetting");
            this.VIPPointSetting.Name = "VIPPointSetting";
            // 
            // tabPage4
            // 
            this.tabPage4.Controls.Add(this.IsBarCode);
            this.tabPage4.Controls.Add(this.button2);
            this.tabPage4.Controls.Add(this.lblTableFontSize);
            this.tabPage4.Controls.Add(this.txtTableFontSize);
            this.tabPage4.Controls.Add(this.txtChkLanguage);
            this.tabPage4.Controls.Add(this.Label12);
            this.tabPage4.Controls.Add(this.txtPackEnSize);
            this.tabPage4.Controls.Add(this.lblPackEnSize);
            this.tabPage4.Controls.Add(this.label38);
            this.tabPage4.Controls.Add(this.label37);
            this.tabPage4.Controls.Add(this.txtSpecialStyle);
            this.tabPage4.Controls.Add(this.lbSpfntStyle);
            this.tabPage4.Controls.Add(this.WaitPackagePrintCount);
            this.tabPage4.Controls.Add(this.label36);
            this.tabPage4.Controls.Add(this.PrintCheckAfterDineInSend);
            this.tabPage4.Controls.Add(this.IsDirectPayWithoutPrintingPackage);
            this.tabPage4.Controls.Add(this.NotPrintNameOfRestaurant);
            this.tabPage4.Controls.Add(this.ShowPaidInPackager);
            this.tabPage4.Controls.Add(this.PrintCheckReturnToMain);
            this.tabPage4.Controls.Add(this.PackagePrintLanguage);
            this.tabPage4.Controls.Add(this.label32);
            this.tabPage4.Controls.Add(this.DeliveryPackagePrintCount);
            this.tabPage4.Controls.Add(this.label31);
            this.tabPage4.Controls.Add(this.PackagePrintCount);
            this.tabPage4.Controls.Add(this.label30);
            this.tabPage4.Controls.Add(this.KitchenPrintCount);
            this.tabPage4.Controls.Add(this.label29);
            this.tabPage4.Controls.Add(this.kitchenprice);
            this.tabPage4.Controls.Add(this.PrintCustomerInformationToKitchen);
            this.tabPage4.Controls.Add(this.PrintVoidInformationToKitchen);
            this.tabPage4.Controls.Add(this.label28);
            this.tabPage4.Controls.Add(this.kitchenprinterlanguage);
            this.tabPage4.Controls.Add(this.PrtUnPaid);
            this.tabPage4.Controls.Add(this.PrintListOnSendAll);
            this.tabPage4.Controls.Add(this.AlsoPrintAlone);
            this.tabPage4.Controls.Add(this.chkTOGOPrintBlack);
            this.tabPage4.Controls.Add(this.txtSpecialFontChinese);
            this.tabPage4.Controls.Add(this.GroupBox5);
            this.tabPage4.Controls.Add(this.txtSpecialFontEnglish);
            this.tabPage4.Controls.Add(this.Label9);
            this.tabPage4.Controls.Add(this.Label13);
            this.tabPage4.Controls.Add(this.Label8);
            this.tabPage4.Controls.Add(this.chautoprint);
            this.tabPage4.Controls.Add(this.txtVoidedFontEn);
            this.tabPage4.Controls.Add(this.Label14);
            this.tabPage4.Controls.Add(this.txtVoidedFontCn);
            resources.ApplyResources(this.tabPage4, "tabPage4");
            this.tabPage4.Name = "tabPage4";
            this.tabPage4.UseVisualStyleBackColor = true;
            // 
            // IsBarCode
            // 
            resources.ApplyResources(this.IsBarCode, "IsBarCode");
            this.IsBarCode.Name = "IsBarCode";
            this.IsBarCode.UseVisualStyleBackColor = true;
            // 
            // button2
            // 
            this.button2.BackColor = System.Drawing.Color.BurlyWood;
            resources.ApplyResources(this.button2, "button2");
            this.button2.Name = "button2";
            this.button2.UseVisualStyleBackColor = false;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // lblTableFontSize
            // 
            resources.ApplyResources(this.lblTableFontSize, "lblTableFontSize");
            this.lblTableFontSize.Name = "lblTableFontSize";
            // 
            // txtTableFontSize
            // 
            resources.ApplyResources(this.txtTableFontSize, "txtTableFontSize");
            this.txtTableFontSize.Name = "txtTableFontSize";
            // 
            // txtChkLanguage
            // 
            resources.ApplyResources(this.txtChkLanguage, "txtChkLanguage");
            this.txtChkLanguage.Name = "txtChkLanguage";
            // 
            // Label12
            // 
            resources.ApplyResources(this.Label12, "Label12");
            this.Label12.Name = "Label12";
            // 
            // txtPackEnSize
            // 
            resources.ApplyResources(this.txtPackEnSize, "txtPackEnSize");
            this.txtPackEnSize.Name = "txtPackEnSize";
            // 
            // lblPackEnSize
            // 
            resources.ApplyResources(this.lblPackEnSize, "lblPackEnSize");
            this.lblPackEnSize.Name = "lblPackEnSize";
            // 
            // label38
            // 
            resources.ApplyResources(this.label38, "label38");
            this.label38.Name = "label38";
            // 
            // label37
            // 
            resources.ApplyResources(this.label37, "label37");
            this.label37.Name = "label37";
            // 
            // txtSpecialStyle
            // 
            resources.ApplyResources(this.txtSpecialStyle, "txtSpecialStyle");
            this.txtSpecialStyle.Name = "txtSpecialStyle";
            // 
            // lbSpfntStyle
            // 
            resources.ApplyResources(this.lbSpfntStyle, "lbSpfntStyle");
            this.lbSpfntStyle.Name = "lbSpfntStyle";
            // 
            // WaitPackagePrintCount
            // 
            resources.ApplyResources(this.WaitPackagePrintCount, "WaitPackagePrintCount");
            this.WaitPackagePrintCount.Name = "WaitPackagePrintCount";
            // 
            // label36
            // 
            resources.ApplyResources(this.label36, "label36");
            this.label36.Name = "label36";
            // 
            // PrintCheckAfterDineInSend
            // 
            resources.ApplyResources(this.PrintCheckAfterDineInSend, "PrintCheckAfterDineInSend");
            this.PrintCheckAfterDineInSend.Name = "PrintCheckAfterDineInSend";
            this.PrintCheckAfterDineInSend.UseVisualStyleBackColor = true;
            // 
            // IsDirectPayWithoutPrintingPackage
            // 
            resources.ApplyResources(this.IsDirectPayWithoutPrintingPackage, "IsDirectPayWithoutPrintingPackage");
            this.IsDirectPayWithoutPrintingPackage.Name = "IsDirectPayWithoutPrintingPackage";
            this.IsDirectPayWithoutPrintingPackage.UseVisualStyleBackColor = true;
            // 
            // NotPrintNameOfRestaurant
            // 
            resources.ApplyResources(this.NotPrintNameOfRestaurant, "NotPrintNameOfRestaurant");
            this.NotPrintNameOfRestaurant.Name = "NotPrintNameOfRestaurant";
            this.NotPrintNameOfRestaurant.UseVisualStyleBackColor = true;
            // 
            // ShowPaidInPackager
            // 
            resources.ApplyResources(this.ShowPaidInPackager, "ShowPaidInPackager");
            this.ShowPaidInPackager.Name = "ShowPaidInPackager";
            this.ShowPaidInPackager.UseVisualStyleBackColor = true;
            // 
            // PrintCheckReturnToMain
            // 
            resources.ApplyResources(this.PrintCheckReturnToMain, "PrintCheckReturnToMain");
            this.PrintCheckReturnToMain.Name = "PrintCheckReturnToMain";
            this.PrintCheckReturnToMain.UseVisualStyleBackColor = true;
            // 
            // PackagePrintLanguage
            // 
            resources.ApplyResources(this.PackagePrintLanguage, "PackagePrintLanguage");
            this.PackagePrintLanguage.Name = "PackagePrintLanguage";
            // 
            // label32
            // 
            resources.ApplyResources(this.label32, "label32");
            this.label32.Name = "label32";
            // 
            // DeliveryPackagePrintCount
            // 
            resources.ApplyResources(this.DeliveryPackagePrintCount, "DeliveryPackagePrintCount");
            this.DeliveryPackagePrintCount.Name = "DeliveryPackagePrintCount";
            // 
            // label31
            // 
            resources.ApplyResources(this.label31, "label31");
            this.label31.Name = "label31";
            // 
            // PackagePrintCount
            // 
            resources.ApplyResources(this.PackagePrintCount, "PackagePrintCount");
            this.PackagePrintCount.Name = "PackagePrintCount";
            // 
            // label30
            // 
            resources.ApplyResources(this.label30, "label30");
            this.label30.Name = "label30";
            // 
            // KitchenPrintCount
            // 
            resources.ApplyResources(this.KitchenPrintCount, "KitchenPrintCount");
            this.KitchenPrintCount.Name = "KitchenPrintCount";
            // 
            // label29
            // 
            resources.ApplyResources(this.label29, "label29");
            this.label29.Name = "label29";
            // 
            // kitchenprice
            // 
            resources.ApplyResources(this.kitchenprice, "kitchenprice");
            this.kitchenprice.Name = "kitchenprice";
            this.kitchenprice.UseVisualStyleBackColor = true;
            // 
            // PrintCustomerInformationToKitchen
            // 
            resources.ApplyResources(this.PrintCustomerInformationToKitchen, "PrintCustomerInformationToKitchen");
            this.PrintCustomerInformationToKitchen.Name = "PrintCustomerInformationToKitchen";
            this.PrintCustomerInformationToKitchen.UseVisualStyleBackColor = true;
            // 
            // PrintVoidInformationToKitchen
            // 
            resources.ApplyResources(this.PrintVoidInformationToKitchen, "PrintVoidInformationToKitchen");
            this.PrintVoidInformationToKitchen.Name = "PrintVoidInformationToKitchen";
            this.PrintVoidInformationToKitchen.UseVisualStyleBackColor = true;
            // 
            // label28
            // 
            resources.ApplyResources(this.label28, "label28");
            this.label28.Name = "label28";
            // 
            // kitchenprinterlanguage
            // 
            resources.ApplyResources(this.kitchenprinterlanguage, "kitchenprinterlanguage");
            this.kitchenprinterlanguage.Name = "kitchenprinterlanguage";
            // 
            // PrtUnPaid
            // 
            resources.ApplyResources(this.PrtUnPaid, "PrtUnPaid");
            this.PrtUnPaid.Name = "PrtUnPaid";
            this.PrtUnPaid.UseVisualStyleBackColor = true;
            // 
            // PrintListOnSendAll
            // 
            resources.ApplyResources(this.PrintListOnSendAll, "PrintListOnSendAll");
            this.PrintListOnSendAll.Name = "PrintListOnSendAll";
            this.PrintListOnSendAll.UseVisualStyleBackColor = true;
            // 
            // AlsoPrintAlone
            // 
            resources.ApplyResources(this.AlsoPrintAlone, "AlsoPrintAlone");
            this.AlsoPrintAlone.Name = "AlsoPrintAlone";
            this.AlsoPrintAlone.UseVisualStyleBackColor = true;
            // 
            // tabPage5
            // 
            this.tabPage5.Controls.Add(this.DineInPartyAutoTip);
            this.tabPage5.Controls.Add(this.TipByAmountOrPercentage);
            this.tabPage5.Controls.Add(this.chkPrintTipsWCountTax);
            this.tabPage5.Controls.Add(this.chkDefaultTip);
            this.tabPage5.Controls.Add(this.GroupBox3);
            resources.ApplyResources(this.tabPage5, "tabPage5");
            this.tabPage5.Name = "tabPage5";
            this.tabPage5.UseVisualStyleBackColor = true;
            // 
            // DineInPartyAutoTip
            // 
            resources.ApplyResources(this.DineInPartyAutoTip, "DineInPartyAutoTip");
            this.DineInPartyAutoTip.Name = "DineInPartyAutoTip";
            this.DineInPartyAutoTip.UseVisualStyleBackColor = true;
            // 
            // TipByAmountOrPercentage
            // 
            resources.ApplyResources(this.TipByAmountOrPercentage, "TipByAmountOrPercentage");
            this.TipByAmountOrPercentage.Name = "TipByAmountOrPercentage";
            this.TipByAmountOrPercentage.UseVisualStyleBackColor = true;
            // 
            // tabPage6
            // 
            this.tabPage6.Controls.Add(this.CashierEditOrder);
            this.tabPage6.Controls.Add(this.ChangeOrderNeedAdmin);
            this.tabPage6.Controls.Add(this.EatInNeedPassword);
            this.tabPage6.Controls.Add(this.IsWaiterTempCashier);
            this.tabPage6.Controls.Add(this.PasswordForEachPay);
            this.tabPage6.Controls.Add(this.PrintCheckNeedPassword);
            this.tabPage6.Controls.Add(this.GroupBox8);
            this.tabPage6.Controls.Add(this.chkEmployeeDisplayPassword);
            this.tabPage6.Controls.Add(this.GroupBox4);
            resources.ApplyResources(this.tabPage6, "tabPage6");
            this.tabPage6.Name = "tabPage6";
            this.tabPage6.UseVisualStyleBackColor = true;
            // 
            // CashierEditOrder
            // 
            resources.ApplyResources(this.CashierEditOrder, "CashierEditOrder");
            this.CashierEditOrder.Name = "CashierEditOrder";
            this.CashierEditOrder.UseVisualStyleBackColor = true;
            // 
            // ChangeOrderNeedAdmin
            // 
            resources.ApplyResources(this.ChangeOrderNeedAdmin, "ChangeOrderNeedAdmin");
            this.ChangeOrderNeedAdmin.Name = "ChangeOrderNeedAdmin";
            this.ChangeOrderNeedAdmin.UseVisualStyleBackColor = true;
            // 
            // EatInNeedPassword
            // 
            resources.ApplyResources(this.EatInNeedPassword, "EatInNeedPassword");
            this.EatInNeedPassword.Name = "EatInNeedPassword";
            this.EatInNeedPassword.UseVisualStyleBackColor = true;
            // 
            // IsWaiterTempCashier
            // 
            resources.ApplyResources(this.IsWaiterTempCashier, "IsWaiterTempCashier");
            this.IsWaiterTempCashier.Name = "IsWaiterTempCashier";
            this.IsWaiterTempCashier.UseVisualStyleBackColor = true;
            // 
            // PasswordForEachPay
            // 
            resources.ApplyResources(this.PasswordForEachPay, "PasswordForEachPay");
            this.PasswordForEachPay.Name = "PasswordForEachPay";
            this.PasswordForEachPay.UseVisualStyleBackColor = true;
            // 
            // PrintCheckNeedPassword
            // 
            resources.ApplyResources(this.PrintCheckNeedPassword, "PrintCheckNeedPassword");
            this.PrintCheckNeedPassword.Name = "PrintCheckNeedPassword";
            this.PrintCheckNeedPassword.UseVisualStyleBackColor = true;
            // 
            // tabPage7
            // 
            this.tabPage7.Controls.Add(this.label40);
            this.tabPage7.Controls.Add(this.label39);
            this.tabPage7.Controls.Add(this.EmpReportTipForServerPcent);
            this.tabPage7.Controls.Add(this.EmpReportTipForServer);
            this.tabPage7.Controls.Add(this.PrtOtherReport);
            this.tabPage7.Controls.Add(this.NotPrtRestNameAddr);
            this.tabPage7.Controls.Add(this.IncomeReportPrintCurrentTime);
            this.tabPage7.Controls.Add(this.Label5);
            this.tabPage7.Controls.Add(this.txtReportPt);
            this.tabPage7.Controls.Add(this.chkIncomeReportIncludeDlCharge);
            this.tabPage7.Controls.Add(this.chkShowInvoiceInReports);
            resources.ApplyResources(this.tabPage7, "tabPage7");
            this.tabPage7.Name = "tabPage7";
            this.tabPage7.UseVisualStyleBackColor = true;
            // 
            // label40
            // 
            resources.ApplyResources(this.label40, "label40");
            this.label40.Name = "label40";
            // 
            // label39
            // 
            resources.ApplyResources(this.label39, "label39");
            this.label39.Name = "label39";
            // 
            // EmpReportTipForServerPcent
            // 
            resources.ApplyResources(this.EmpReportTipForServerPcent, "EmpReportTipForServerPcent");
            this.EmpReportTipForServerPcent.Name = "EmpReportTipForServerPcent";
            // 
            // EmpReportTipForServer
            // 
            resources.ApplyResources(this.EmpReportTipForServer, "EmpReportTipForServer");
            this.EmpReportTipForServer.Name = "EmpReportTipForServer";
            this.EmpReportTipForServer.UseVisualStyleBackColor = true;
            // 
            // PrtOtherReport
            // 
            resources.ApplyResources(this.PrtOtherReport, "PrtOtherReport");
            this.PrtOtherReport.Name = "PrtOtherReport";
            this.PrtOtherReport.UseVisualStyleBackColor = true;
            // 
            // NotPrtRestNameAddr
            // 
            resources.ApplyResources(this.NotPrtRestNameAddr, "NotPrtRestNameAddr");
            this.NotPrtRestNameAddr.Name = "NotPrtRestNameAddr";
            this.NotPrtRestNameAddr.UseVisualStyleBackColor = true;
            // 
            // IncomeReportPrintCurrentTime
            // 
            resources.ApplyResources(this.IncomeReportPrintCurrentTime, "IncomeReportPrintCurrentTime");
            this.IncomeReportPrintCurrentTime.Name = "IncomeReportPrintCurrentTime";
            this.IncomeReportPrintCurrentTime.UseVisualStyleBackColor = true;
            // 
            // tabPage8
            // 
            this.tabPage8.Controls.Add(this.SaveAllEditCustName);
            this.tabPage8.Controls.Add(this.PasswordForGiftCard);
            this.tabPage8.Controls.Add(this.ShowWaiterInManageOrder);
            this.tabPage8.Controls.Add(this.ShowVoidMenuInitPay);
            this.tabPage8.Controls.Add(this.ManCashier);
            this.tabPage8.Controls.Add(this.ShowVoidOrderInPayMenu);
            this.tabPage8.Controls.Add(this.NotShowOrderTypeInOrderList);
            this.tabPage8.Controls.Add(this.IsDirectSplitByDish);
            this.tabPage8.Controls.Add(this.DisableCoupon);
            this.tabPage8.Controls.Add(this.CouponVersion);
            this.tabPage8.Controls.Add(this.label35);
            this.tabPage8.Controls.Add(this.GiftCardVersion);
            this.tabPage8.Controls.Add(this.label34);
            this.tabPage8.Controls.Add(this.ExitNeedAdminPassword);
            this.tabPage8.Controls.Add(this.DeliveryFeeMustNotZero);
            this.tabPage8.Controls.Add(this.DefaultDeliveryFee);
            this.tabPage8.Controls.Add(this.label33);
            this.tabPage8.Controls.Add(this.ShowPaidInOrderList);
            this.tabPage8.Controls.Add(this.chkConfirmBeforeExit);
            this.tabPage8.Controls.Add(this.GroupBox6);
            this.tabPage8.Controls.Add(this.checkWalkinAdjustPrice);
            this.tabPage8.Controls.Add(this.chkShowPhoneForWait);
            this.tabPage8.Controls.Add(this.textAdjustedPrice);
            this.tabPage8.Controls.Add(this.checkAdjustPrice);
            this.tabPage8.Controls.Add(this.chkShowPhoneForPickup);
            this.tabPage8.Controls.Add(this.Button1);
            this.tabPage8.Controls.Add(this.chkZipCity);
            this.tabPage8.Controls.Add(this.chkCloseBatchWarn);
            this.tabPage8.Controls.Add(this.chkShowBatchCloseForce);
            resources.ApplyResources(this.tabPage8, "tabPage8");
            this.tabPage8.Name = "tabPage8";
            this.tabPage8.UseVisualStyleBackColor = true;
            // 
            // SaveAllEditCustName
            // 
            resources.ApplyResources(this.SaveAllEditCustName, "SaveAllEditCustName");
            this.SaveAllEditCustName.Name = "SaveAllEditCustName";
            this.SaveAllEditCustName.UseVisualStyleBackColor = true;
            // 
            // PasswordForGiftCard
            // 
            resources.ApplyResources(this.PasswordForGiftCard, "PasswordForGiftCard");
            this.PasswordForGiftCard.Name = "PasswordForGiftCard";
            this.PasswordForGiftCard.UseVisualStyleBackColor = true;
            // 
            // ShowWaiterInManageOrder
            // 
            resources.ApplyResources(this.ShowWaiterInManageOrder, "ShowWaiterInManageOrder");
            this.ShowWaiterInManageOrder.Name = "ShowWaiterInManageOrder";
            this.ShowWaiterInManageOrder.UseVisualStyleBackColor = true;
            // 
            // ShowVoidMenuInitPay
            // 
            resources.ApplyResources(this.ShowVoidMenuInitPay, "ShowVoidMenuInitPay");
            this.ShowVoidMenuInitPay.Name = "ShowVoidMenuInitPay";
            this.ShowVoidMenuInitPay.UseVisualStyleBackColor = true;
            // 
            // ManCashier
            // 
            resources.ApplyResources(this.ManCashier, "ManCashier");
            this.ManCashier.Name = "ManCashier";
            this.ManCashier.UseVisualStyleBackColor = true;
            // 
            // ShowVoidOrderInPayMenu
            // 
            resources.ApplyResources(this.ShowVoidOrderInPayMenu, "ShowVoidOrderInPayMenu");
            this.ShowVoidOrderInPayMenu.Name = "ShowVoidOrderInPayMenu";
            this.ShowVoidOrderInPayMenu.UseVisualStyleBackColor = true;
            // 
            // NotShowOrderTypeInOrderList
            // 
            resources.ApplyResources(this.NotShowOrderTypeInOrderList, "NotShowOrderTypeInOrderList");
            this.NotShowOrderTypeInOrderList.Name = "NotShowOrderTypeInOrderList";
            this.NotShowOrderTypeInOrderList.UseVisualStyleBackColor = true;
            // 
            // IsDirectSplitByDish
            // 
            resources.ApplyResources(this.IsDirectSplitByDish, "IsDirectSplitByDish");
            this.IsDirectSplitByDish.Name = "IsDirectSplitByDish";
            this.IsDirectSplitByDish.UseVisualStyleBackColor = true;
            // 
            // DisableCoupon
            // 
            resources.ApplyResources(this.DisableCoupon, "DisableCoupon");
            this.DisableCoupon.Name = "DisableCoupon";
            this.DisableCoupon.UseVisualStyleBackColor = true;
            // 
            // CouponVersion
            // 
            resources.ApplyResources(this.CouponVersion, "CouponVersion");
            this.CouponVersion.Name = "CouponVersion";
            // 
            // label35
            // 
            resources.ApplyResources(this.label35, "label35");
            this.label35.Name = "label35";
            // 
            // GiftCardVersion
            // 
            resources.ApplyResources(this.GiftCardVersion, "GiftCardVersion");
            this.GiftCardVersion.Name = "GiftCardVersion";
            // 
            // label34
            // 
            resources.ApplyResources(this.label34, "label34");
            this.label34.Name = "label34";
            // 
            // ExitNeedAdminPassword
            // 
            resources.ApplyResources(this.ExitNeedAdminPassword, "ExitNeedAdminPassword");
            this.ExitNeedAdminPassword.Name = "ExitNeedAdminPassword";
            this.ExitNeedAdminPassword.UseVisualStyleBackColor = true;
            // 
            // DeliveryFeeMustNotZero
            // 
            resources.ApplyResources(this.DeliveryFeeMustNotZero, "DeliveryFeeMustNotZero");
            this.DeliveryFeeMustNotZero.Name = "DeliveryFeeMustNotZero";
            this.DeliveryFeeMustNotZero.UseVisualStyleBackColor = true;
            // 
            // DefaultDeliveryFee
            // 
            resources.ApplyResources(this.DefaultDeliveryFee, "DefaultDeliveryFee");
            this.DefaultDeliveryFee.Name = "DefaultDeliveryFee";
            // 
            // label33
            // 
            resources.ApplyResources(this.label33, "label33");
            this.label33.Name = "label33";
            // 
            // ShowPaidInOrderList
            // 
            resources.ApplyResources(this.ShowPaidInOrderList, "ShowPaidInOrderList");
            this.ShowPaidInOrderList.Name = "ShowPaidInOrderList";
            this.ShowPaidInOrderList.UseVisualStyleBackColor = true;
            // 
            // label41
            // 
            resources.ApplyResources(this.label41, "label41");
            this.label41.Name = "label41";
            // 
            // CreditChargePcent
            // 
            resources.ApplyResources(this.CreditChargePcent, "CreditChargePcent");
            this.CreditChargePcent.Name = "CreditChargePcent";
            // 
            // label42
            // 
            resources.ApplyResources(this.label42, "label42");
            this.label42.Name = "label42";
            // 
            // frmRateSet
            // 
            this.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this, "$this");
            this.ControlBox = false;
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.bnclose);
            this.Controls.Add(this.bnOk);
            this.Controls.Add(this.chkPrintOrderIDInCredit);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmRateSet";
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.frmrateset_Load);
            this.GroupBox1.ResumeLayout(false);
            this.GroupBox2.ResumeLayout(false);
            this.GroupBox3.ResumeLayout(false);
            this.GroupBox3.PerformLayout();
            this.GroupBox4.ResumeLayout(false);
            this.GroupBox5.ResumeLayout(false);
            this.GroupBox6.ResumeLayout(false);
            this.GroupBox7.ResumeLayout(false);
            this.GroupBox7.PerformLayout();
            this.GroupBox8.ResumeLayout(false);
            this.GroupBox9.ResumeLayout(false);
            this.GroupBox9.PerformLayout();
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            this.tabPage3.ResumeLayout(false);
            this.tabPage3.PerformLayout();
            this.tabPage4.ResumeLayout(false);
            this.tabPage4.PerformLayout();
            this.tabPage5.ResumeLayout(false);
            this.tabPage5.PerformLayout();
            this.tabPage6.ResumeLayout(false);
            this.tabPage6.PerformLayout();
            this.tabPage7.ResumeLayout(false);
            this.tabPage7.PerformLayout();
            this.tabPage8.ResumeLayout(false);
            this.tabPage8.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// Reads the description table into dt_DescText, then pushes database values into CNN and
        /// every value into the controls. Row 0 must exist. The two special-text reads catch a
        /// failure, but the first Rows[0] outside a try, the main tax rate, throws on an empty
        /// table and ends the load. A DBNull rate or printer column makes Convert throw
        /// InvalidCastException in the same way.
        /// </summary>
        private void frmrateset_Load(object sender, System.EventArgs e)
        {
            // Same connection-string source as updateDatabase and bnOk_Click, each of which opens
            // its own connection.
            IDbConnection loadConn = GlobalLib.InitDB(CNN.GetConnectionString());
            dt_DescText = GlobalLib.TableFill(loadConn,
                             "Select * from description",
                              null);
            // Keyed on ID. The update in updateDatabase targets the row with ID 0, while this form
            // reads row 0 by position.
            dt_DescText.PrimaryKey = new DataColumn[] { dt_DescText.Columns["ID"] };
            // The connection is closed right after the fill, so everything below works on the
            // in-memory table.
            loadConn.Close();

            // A missing or unreadable special-text column leaves an empty message instead of
            // stopping the load.
            try
            {
                CNN.specialtext = Convert.ToString(dt_DescText.Rows[0]["specialtext"]);
            }
            catch (Exception)
            {
                CNN.specialtext = "";
            }
            try
            {
                CNN.specialtext2 = Convert.ToString(dt_DescText.Rows[0]["specialtext2"]);
            }
            catch (Exception)
            {
                CNN.specialtext2 = "";
            }
            // The description table stores rates as percentages, but the in-memory values are
            // fractions. For example, a stored 8.25 becomes 0.0825. Each display line multiplies
            // by 100 again.
            CNN.TAX = Convert.ToDouble(dt_DescText.Rows[0]["taxrate"]) / 100.0;
            CNN.TAX1 = Convert.ToDouble(dt_DescText.Rows[0]["taxrate1"]) / 100.0;
            CNN.TAX2 = Convert.ToDouble(dt_DescText.Rows[0]["taxrate2"]) / 100.0;
            CNN.TAX3 = Convert.ToDouble(dt_DescText.Rows[0]["taxrate3"]) / 100.0;
            CNN.tiprate = Convert.ToDouble(dt_DescText.Rows[0]["tiprate"]) / 100.0;
            // Printer numbers are converted with Convert.ToInt32. These assignments replace the
            // CNN values held before the form opened, even if the user later cancels.
            CNN.bagprinter = Convert.ToInt32(dt_DescText.Rows[0]["bagprinter"]);
            CNN.reportprinter = Convert.ToInt32(dt_DescText.Rows[0]["reportprinter"]);
            CNN.TodaysIDprinter = Convert.ToInt32(dt_DescText.Rows[0]["TodaysIDPrinter"]);
            // Convert.ToBoolean accepts a bool column value or the strings True and False. A
            // DBNull throws.
            CNN.TodaysIDPrint = Convert.ToBoolean(dt_DescText.Rows[0]["TodaysIDprint"]);
            // The printer ID box is only editable while the print option is on.
            // ckbTodaysIDPrt_CheckedChanged keeps this in step afterwards.
            this.txtTodaysIDPrt.Enabled = CNN.TodaysIDPrint;

            CNN.automapprinting = CNN.GetBoolean(dt_DescText.Rows[0]["autoprintmap"]);
            // The minimum charge is truncated to an integer type here, matching the int.Parse used
            // when it is saved.
            CNN.mindelcharamt = Convert.ToInt32(dt_DescText.Rows[0]["DminForcharge"]);
            txtspmsg.Text = CNN.specialtext;
            txtspmsg2.Text = CNN.specialtext2;
            this.txtTaxrt.Text = (CNN.TAX * 100).ToString();
            this.txtTaxrt1.Text = (CNN.TAX1 * 100).ToString();
            this.txtTaxrt2.Text = (CNN.TAX2 * 100).ToString();
            this.txtTaxrt3.Text = (CNN.TAX3 * 100).ToString();
            this.txtTPrt.Text = (CNN.tiprate * 100).ToString();
            this.txtbagpt.Text = CNN.bagprinter.ToString();
            this.txtReportPt.Text = CNN.reportprinter.ToString();
            this.txtTodaysIDPrt.Text = CNN.TodaysIDprinter.ToString();
            this.ckbTodaysIDPrt.Checked = CNN.TodaysIDPrint;
            // The sequence boxes show the CNN flags, not the printseq and showseq columns just
            // read, even though OK writes to those columns.
            this.chkPrintSeq.Checked = CNN.blnPrintSeq;
            this.chkShowSeq.Checked = CNN.blnShowSeq;
            this.chautoprint.Checked = CNN.automapprinting;
            this.txtminFcharge.Text = CNN.mindelcharamt.ToString();
            // A logged-in user with admin role 0 and a nonzero admin ID cannot see the send-order
            // options or change the cashier options.
            if (CNN.isLogin && CNN.adminRole == 0 && CNN.adminID != 0)
            {
                this.chkSendSelectedDish.Visible = false;
                this.chkSendOrderBeforeClose.Visible = false;
                this.chkPasswordForCashier.Enabled = false;
                this.chkManagerForCashier.Enabled = false;
            }
            // From here, values come from CNN and GlobalConstants as they are in memory.
            // bnOk_Click updates those globals as it writes the XML file, so they match the last
            // successful save.
            this.chkSendVoidDish.Checked = CNN.bSendVoidDish;
            this.chkIncomeReportIncludeDlCharge.Checked = GlobalConstants.blnIncomeReportIncludeDLCharge;
            this.chkSendSelectedDish.Checked = CNN.bSendSelectedDish;
            this.chkSeparateNo.Checked = GlobalConstants.blnSeparateNoForEachType;
            this.chkSendOrderBeforeClose.Checked = CNN.bSendOrderBeforeClose;
            this.chkDeliveryCost.Checked = GlobalConstants.blnDeliveryCostPrint;
            this.txtTableFontSize.Text = CNN.intTableFontSize.ToString();
            this.txtSpecialFontEnglish.Text = CNN.intSpecailRequestFontSizeEnglish.ToString();
            this.txtSpecialFontChinese.Text = CNN.intSpecailRequestFontSizeChinese.ToString();
            this.txtSecEatin.Text = GlobalConstants.intSectionIdforEatin.ToString();
            this.chkPasswordForCashier.Checked = GlobalConstants.blnRequiredPasswordForCashier;
            this.txtChkLanguage.Text = GlobalConstants.intLanguageForSaletypeOnCheck.ToString();
            this.chkDefaultTip.Checked = GlobalConstants.blnAutoAddTip;
            this.chkManagerForCashier.Checked = GlobalConstants.blnManagerCanLoginAsCashier;
            this.chkCreateNewOrder.Checked = GlobalConstants.blnCreateNewOrderWhenPrintAddress;
            this.chkPrintTime.Checked = GlobalConstants.blnPrintTimeWhenPrintAddress;
            this.chkShowPrice.Checked = GlobalConstants.blnShowPriceWhenPrintAddress;
            this.chkDefaultAddTax.Checked = GlobalConstants.blnDefaultAddTaxWhenPrintAddress;
            this.chkClearInfo.Checked = GlobalConstants.blnClearInfoAfterPrintAddress;
            this.chkConfirmBeforeExit.Checked = GlobalConstants.blnConfirmBeforeExit;
            this.chkTOGOPrintBlack.Checked = GlobalConstants.blnTOGOPrintBlack;
            this.chkPrintTotalNo.Checked = GlobalConstants.blnPrintTotalNo;
            this.chkPrintCheck.Checked = GlobalConstants.blnPrintCheckAllTheTime;
            this.chkPrintTipsWCountTax.Checked = GlobalConstants.blnchkPrintTipsWCountTax;            
            this.chkEmployeeDisplayPassword.Checked = GlobalConstants.blnEmployeeDisplayPassword;
            this.chkCloseBatchWarn.Checked = GlobalConstants.blnCloseBatchWarn;
            this.chkPrintOrderIDInCredit.Checked = GlobalConstants.blnPrintOrderIDInCredit;
            this.chkShowBatchCloseForce.Checked = GlobalConstants.blnShowBatchCloseForce;
            this.chkCanadaTax.Checked = GlobalConstants.blnCanadaTax;
            this.chkZipCity.Checked = GlobalConstants.blnZipCity;
            this.chkRequirePasswordDeliveryAssign.Checked = GlobalConstants.blnRequirePasswordDeliveryAssign;
            this.chkRequirePasswordPayorder.Checked = GlobalConstants.blnRequirePasswordPayorder;
            this.chkRequirePasswordEditorder.Checked = GlobalConstants.blnRequirePasswordEditorder;
            this.chkAddressUpperCase.Checked = GlobalConstants.blnAddressUpperCase;
            this.chkPrintCustomerForTogoWait.Checked = GlobalConstants.blnPrintCustomerForTogoWait;
            this.chkHostNeedDirectOrder.Checked = GlobalConstants.blnHostNeedDirectOrder;
            this.chkWaiterTransferNeedPassword.Checked = GlobalConstants.blnWaiterTransferNeedPassword;
            this.chkCreditCardPaymentPrintWaiter.Checked = GlobalConstants.blnCreditCardPaymentPrintWaiter;
            this.chkDeliverAddressBold.Checked = GlobalConstants.blnDeliverAddressBold;
            this.chkAfterNumber.Checked = GlobalConstants.blnAfterNumber;
            this.chkPrintDineInTip.Checked = GlobalConstants.blnPrintDineInTip;
            this.chkDenyChangeDineInType.Checked = GlobalConstants.blnDenyChangeDineInType;
            this.chkNewOrder.Checked = GlobalConstants.blnEnableNewOrderButton;
            this.txtPackEnSize.Text = GlobalConstants.intEnglishFontSizeInPackage.ToString();
            // Cash register state comes from CNN and is saved to the EnableCashRegister column of
            // the XML appsetting table.
            this.CheckBox1.Checked = CNN.EnableCashRegister;
            this.chkShowPhoneForWait.Checked = GlobalConstants.blnShowPhoneScreenForWait;
            this.chkShowPhoneForPickup.Checked = GlobalConstants.blnShowPhoneScreenForPickup;
            this.chkPwForOperation.Checked = GlobalConstants.blnNeedPasswordForOperation;
            this.chkneedadminPasswordfordiscount.Checked = GlobalConstants.blnNeedAdminPasswordForDiscount;
            this.chkNoNeedPasswordforDineIN.Checked = GlobalConstants.blnNoNeedPasswordForDineIn;
            this.chkOncePasswordforDineIN.Checked = GlobalConstants.blnOnceNeedPasswordForDineIn;
            // Voided-item font sizes are shown from CNN and saved under the FONT_SIZE_FOR_VOIDED
            // column constants.
            this.txtVoidedFontEn.Text = CNN.fontSizeForVoidedEn.ToString();
            this.txtVoidedFontCn.Text = CNN.fontsizeForVoidedCn.ToString();
            // The check print count is shown as an integer, while the file keeps whatever text was
            // last typed.
            this.txtCheckCount.Text = GlobalConstants.bteCheckPrintCount.ToString();
            this.chkAddTaxForDineIn.Checked = GlobalConstants.blnAddTaxForDineInOnly;


            // GST and PST are shown with one decimal place.
            this.boxGST.Text = GlobalFunctions.StringFormat(CNN.GstTax, "0.0");
            this.boxPST.Text = GlobalFunctions.StringFormat(CNN.PstTax, "0.0");
            // OrderPre indexes are fixed by order type: 0 delivery, 1 dine-in, 2 wait, 3 pickup, 4
            // buffet. bnOk_Click writes them back in the same order.
            boxPreDelivery.Text = CNN.OrderPre[0];
            boxPreDinein.Text = CNN.OrderPre[1];
            boxPreWait.Text = CNN.OrderPre[2];
            boxPrePickup.Text = CNN.OrderPre[3];
            boxPreBuffet.Text = CNN.OrderPre[4];
            // blnBlankNo holds an integer count here. It is shown with ToString and saved from
            // Convert.ToInt32.
            boxBlankNo.Text = GlobalConstants.blnBlankNo.ToString();
            // An exact, case-sensitive comparison. For example, a stored Gratuity or tip selects
            // rbGratuity.
            if (GlobalConstants.txtTip == "Tip")
                this.rbTip.Checked = true;
            else
                this.rbGratuity.Checked = true;
            // Carry-out section is loaded after the tip choice. Order does not matter here because
            // no handler links these controls.
            txtSecCarryout.Text = GlobalConstants.intSectionIdforCarryout.ToString();
            // Shows the daily start number. bnOk_Click replaces values below 1 with 1 when saving.
            this.txtStartNo.Text = CNN.intStartNoEveryday.ToString();
            // Payment and report flags come from CNN and go back to the appsetting columns on OK.
            this.chkPayWarning.Checked = CNN.bPayWarning;
            this.chkVoidInvalidZIP.Checked = CNN.bVoidCCTranxWithInvalidZIP;
            this.chkShowInvoiceInReports.Checked = CNN.bShowInvoiceNumberInReports;

            // Convert.ToBoolean of a DBNull AdjustPrice column throws InvalidCastException and
            // ends the load here.
            this.checkAdjustPrice.Checked = Convert.ToBoolean(dt_DescText.Rows[0]["AdjustPrice"]);
            // The empty test reads CNN.destb, while the text shown comes from dt_DescText.
            // Convert.ToString turns a DBNull into an empty string, so a null in CNN.destb shows
            // 0.
            if (Convert.ToString(CNN.destb.Rows[0]["AdjustAmount"]) == "")
            {
                textAdjustedPrice.Text = "0";
            }
            else
            {
                textAdjustedPrice.Text = Convert.ToString(dt_DescText.Rows[0]["AdjustAmount"]);
            }
            // AdjustPriceWalkin follows the same Convert.ToBoolean rule as AdjustPrice.
            this.checkWalkinAdjustPrice.Checked = Convert.ToBoolean(dt_DescText.Rows[0]["AdjustPriceWalkin"]);

            // Config-store values are shown after the database values. Language texts are applied
            // last so they override resource texts.
            ShowConfigKey();

            LangTxt();
        }

        /// <summary>
        /// 描述：显示ConfigKey的数据值
        /// </summary>
        private void ShowConfigKey()
        {
            // Copies CNN properties, already loaded from the config store, into controls, and
            // reads nothing from the database. SaveConfigKey later writes back each property set
            // here, plus the four tax keys.
            this.IsTaxAfterDiscount.Checked = CNN.IsTaxAfterDiscount;
            this.PayForZero.Checked = CNN.PayForZero;
            this.MustCheckInToPay.Checked = CNN.MustCheckInToPay;
            this.DeliveryKeyinAutoSetZipCode.Checked = CNN.DeliveryKeyinAutoSetZipCode;
            this.showrecieptafterconfirm.Checked = CNN.showrecieptafterconfirm;
            this.AlsoPrintAlone.Checked = CNN.AlsoPrintAlone;
            this.PrintListOnSendAll.Checked = CNN.PrintListOnSendAll;
            this.PrtUnPaid.Checked = CNN.PrtUnPaid;
            this.PrintVoidInformationToKitchen.Checked = CNN.PrintVoidInformationToKitchen;
            this.PrintCustomerInformationToKitchen.Checked = CNN.PrintCustomerInformationToKitchen;
            this.kitchenprice.Checked = CNN.KitchenPrice;
            this.PrintCheckAfterDineInSend.Checked = CNN.PrintCheckAfterDineInSend;
            this.PrintCheckReturnToMain.Checked = CNN.PrintCheckReturnToMain;
            this.ShowPaidInPackager.Checked = CNN.ShowPaidInPackager;
            this.NotPrintNameOfRestaurant.Checked = CNN.NotPrintNameOfRestaurant;
            this.IsDirectPayWithoutPrintingPackage.Checked = CNN.IsDirectPayWithoutPrintingPackage;
            this.IsBarCode.Checked = CNN.IsBarCode;
            // The config value is held as a string, and only the exact text "true" checks the box.
            this.TipByAmountOrPercentage.Checked = CNN.TipByAmountOrPercentage == "true" ? true : false;
            this.DineInPartyAutoTip.Checked = CNN.DineInPartyAutoTip;
            this.PrintCheckNeedPassword.Checked = CNN.PrintCheckNeedPassword;
            this.PasswordForEachPay.Checked = CNN.PasswordForEachPay;
            this.IsWaiterTempCashier.Checked = CNN.IsWaiterTempCashier;
            this.EatInNeedPassword.Checked = CNN.EatInNeedPassword;
            this.ChangeOrderNeedAdmin.Checked = CNN.ChangeOrderNeedAdmin;
            this.CashierEditOrder.Checked = CNN.CashierEditOrder;
            this.IncomeReportPrintCurrentTime.Checked = CNN.IncomeReportPrintCurrentTime;
            this.NotPrtRestNameAddr.Checked = CNN.NotPrtRestNameAddr;
            this.PrtOtherReport.Checked = CNN.PrtOtherReport;
            this.ShowPaidInOrderList.Checked = CNN.ShowPaidInOrderList;
            this.DeliveryFeeMustNotZero.Checked = CNN.DeliveryFeeMustNotZero;
            this.ExitNeedAdminPassword.Checked = CNN.ExitNeedAdminPassword;
            this.DisableCoupon.Checked = CNN.DisableCoupon;
            this.IsDirectSplitByDish.Checked = CNN.IsDirectSplitByDish;
            this.NotShowOrderTypeInOrderList.Checked = CNN.NotShowOrderTypeInOrderList;
            this.ShowVoidOrderInPayMenu.Checked = CNN.ShowVoidOrderInPayMenu;
            this.ShowVoidMenuInitPay.Checked = CNN.ShowVoidMenuInitPay;
            this.ManCashier.Checked = CNN.ManCashier;
            this.ShowWaiterInManageOrder.Checked = CNN.ShowWaiterInManageOrder;
            // VIPPointSetting is numeric in CNN and shown with ToString, so the box starts with a
            // valid integer.
            this.VIPPointSetting.Text = CNN.VIPPointSetting.ToString();


            // Print counts and versions are numeric in CNN. SaveConfigKey converts the edited text
            // back and throws if any box no longer holds a number.
            KitchenPrintCount.Text = CNN.KitchenPrintCount.ToString();
            PackagePrintCount.Text = CNN.PackagePrintCount.ToString();
            DeliveryPackagePrintCount.Text = CNN.DeliveryPackagePrintCount.ToString();
            PackagePrintLanguage.Text = CNN.PackagePrintLanguage.ToString();
            WaitPackagePrintCount.Text = CNN.WaitPackagePrintCount.ToString();
            DefaultDeliveryFee.Text = CNN.DefaultDeliveryFee.ToString();
            GiftCardVersion.Text = CNN.GiftCardVersion.ToString();
            CouponVersion.Text = CNN.CouponVersion.ToString();
            SignatureBottom.Checked = CNN.SignatureBottom;
            // The special style text is shown as stored. SaveConfigKey trims it on the way back.
            txtSpecialStyle.Text = CNN.SpecialStyle;
            PasswordForGiftCard.Checked = CNN.PasswordForGiftCard;
            EmpReportTipForServer.Checked = CNN.EmpReportTipForServer;
            // The percentage for server tips is free text both ways, with no numeric conversion in
            // this form.
            EmpReportTipForServerPcent.Text = CNN.EmpReportTipForServerPcent;
            this.SaveAllEditCustName.Checked = CNN.SaveAllEditCustName;
            // The shortest valid "R,G,B" string is "0,0,0", which is 5 characters. Anything of
            // length 4 or less, or any string not splitting into exactly three parts, shows
            // LightYellow.
            if (CNN.DineTableOrderColor.Length > 4)
            {
                // Example: "12,,34" has length 6, and RemoveEmptyEntries drops the empty piece,
                // leaving two parts, so LightYellow is shown. A part that is not a number makes
                // Convert.ToInt32 throw, and a value outside 0 to 255 makes Color.FromArgb throw
                // ArgumentException, each ending the load.
                String[] clr_string = CNN.DineTableOrderColor.Split(",".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                if (clr_string.Length == 3)
                {
                    int ss1 = Convert.ToInt32(clr_string[0]);
                    int ss2 = Convert.ToInt32(clr_string[1]);
                    int ss3 = Convert.ToInt32(clr_string[2]);
                    this.useColor.BackColor = Color.FromArgb(ss1, ss2, ss3);
                }
                else
                {
                    this.useColor.BackColor = Color.LightYellow;
                }
            }
            else
            {
                this.useColor.BackColor = Color.LightYellow;
            }
        }
        /// <summary>
        /// 描述：多国语言
        /// </summary>
        private void LangTxt()
        {
            // Any language other than en-US gets the Chinese captions. The English texts come from
            // the form resources.
            if (CNN.langstr != "en-US")
            {
                
                // Sets only the captions listed here. rbTip, rbGratuity and bnOk keep their
                // resource texts in every language, so the text saved as TextForTip stays the same
                // whatever the language.
                this.bnclose.Text = "關閉/取消";
                this.tabPage1.Text = "下單設置";
                this.tabPage2.Text = "稅項設置";
                this.tabPage3.Text = "付款設置";
                this.tabPage4.Text = "打印設置";
                this.tabPage5.Text = "小費設置";
                this.tabPage6.Text = "員工設置";
                this.tabPage7.Text = "報表設置";
                this.tabPage8.Text = "系統設置";
                this.Label1.Text = "特别信息"; 
                this.Label6.Text ="特别信息2";
                this.Label4.Text = "打包單打印機ID";
                this.Label7.Text = "每天開始單號";
                this.lbminDLforCharge.Text = "免送餐費最低總額";
                this.GroupBox1.Text = "進單";
                this.chkSendVoidDish.Text = "已刪除的菜打印到廚房";
                this.chkSendSelectedDish.Text = "允許發送選定的菜";
                this.chkSendOrderBeforeClose.Text = "關閉前必須進單";
                // The group of pre-print texts and their five order-type labels follow the
                // CNN.OrderPre order used in Load.
                this.GroupBox9.Text = "打單前預設置";
                this.Label21.Text = "外送";
                this.Label22.Text = "堂吃";
                this.Label23.Text = "外等";
                this.Label24.Text = "來取";
                this.Label25.Text = "自助餐";
                this.Label26.Text = "打印單前時前的空行";
                this.btnAdvanced.Text = "擴展設置";
                this.ckbTodaysIDPrt.Text = "指定外等的打印機ID";
                this.chkSeparateNo.Text = "每一單類獨立ID序號";
                this.chkNewOrder.Text = "啓用[新下單]按鈕";
                this.chkDeliveryCost.Text = "打印送餐成本";
                this.Label11.Text = "外送餐類";
                this.Label10.Text = "堂吃餐類";
                this.GroupBox7.Text = "堂吃";
                this.chkNoNeedPasswordforDineIN.Text = "堂吃無須密碼";
                this.chkOncePasswordforDineIN.Text = "堂吃只要一次密碼";
                this.chkHostNeedDirectOrder.Text = "直接下單";
                this.chkPrintDineInTip.Text = "打印堂吃小費";
                this.chkDenyChangeDineInType.Text = "不允許更改單類";
                this.lbuseColor.Text = "堂吃点菜后的桌子颜色";
                this.Label2.Text = "税率(%)";
                this.chkAddTaxForDineIn.Text = "僅在堂吃單計稅";
                this.chkDefaultAddTax.Text = "全部輸入計稅";
                this.IsTaxAfterDiscount.Text = "折扣後才計稅";
                this.chkCanadaTax.Text = "加拿大税率";
                this.GroupBox2.Text = "付款";
                this.chkPayWarning.Text = "開始付款時提示相關信息";
                this.chkVoidInvalidZIP.Text = "郵編無效時取消刷卡";
                this.chkneedadminPasswordfordiscount.Text = "輸入折扣時需要密碼";
                this.btnSetupPinpad.Text = "設置 PINPad 設備";
                this.chkAfterNumber.Text = "數量後帶 X";
                this.chkAddressUpperCase.Text = "外送單的地址和姓名設成大寫";
                this.chkCreditCardPaymentPrintWaiter.Text = "刷卡單打印服務生姓名";
                this.SignatureBottom.Text = "刷卡單簽名設置在單的底行";
                this.chkPrintCustomerForTogoWait.Text = "外等打印客人信息";
                this.chkPwForOperation.Text = "操作需要密碼";
                this.lblCheckCount.Text = "打印收據的數量";
                this.CheckBox1.Text = "啓用收銀機";
                this.chkDeliverAddressBold.Text = "外送地址字体加粗";
                this.label27.Text = "VIP卡點數設置";
                this.PayForZero.Text = "允許零付款額";
                this.MustCheckInToPay.Text = "付款前必須登陸系統";
                this.DeliveryKeyinAutoSetZipCode.Text = "外送單自動加郵編";
                this.showrecieptafterconfirm.Text = "確定後列出收據";
                this.chautoprint.Text = "自動打印地圖";
                this.Label13.Text = "刪除菜名的字體大小(英文)";
                this.Label14.Text = "刪除菜名的字體大小(中文)";
                this.Label8.Text = "加料的字體大小(英文)";
                this.Label9.Text = "加料的字體大小(中文)";
                this.lbSpfntStyle.Text = "加料的字體樣式";
                this.label37.Text = "空 或  0  :默認斜體  1正體";
                this.label38.Text = "     2加料 3下劃線 4刪除線";
                this.lblPackEnSize.Text = "打包單字體大小(英文)";
                this.lblTableFontSize.Text = "台号字體大小";
                this.Label12.Text = "收據中餐類語言";
                this.chkTOGOPrintBlack.Text = "外等打印黑色";
                IsBarCode.Text = "打印條形碼";
                // Captions for the print-address group and the kitchen printing options.
                this.GroupBox5.Text = "打印地址(1X)";
                this.chkPrintCheck.Text = "任何時間均可打印收據";
                this.chkPrintTotalNo.Text = "打包單上打印總數";
                this.chkCreateNewOrder.Text = "打印地址時建新單";
                this.chkPrintTime.Text = "打印地址同時打印時間";
                this.chkShowPrice.Text = "打印地址時顯示輸入的價錢";
                this.chkClearInfo.Text = "打印地址後清除信息";
                this.AlsoPrintAlone.Text = "同時單獨打印菜名";
                this.PrintListOnSendAll.Text = "進單時打印菜單列表";
                this.PrtUnPaid.Text = "打印未付款单";
                this.button2.Text = "廚房打印語言";
                this.PrintVoidInformationToKitchen.Text = "刪除信息打印到廚房";
                this.PrintCustomerInformationToKitchen.Text = "客人信息打印到廚房";
                this.kitchenprice.Text = "菜价打印到廚房";
                this.label29.Text = "廚房打印的數量";
                this.label30.Text = "打包單打印的數量";
                this.label31.Text = "外送打包單打印的數量";
                this.label36.Text = "來取打包單打印的數量";
                this.label32.Text = "打包單打印的語言";
                this.PrintCheckAfterDineInSend.Text = "堂吃進單同時打印收據";
                this.PrintCheckReturnToMain.Text = "打印收據後返回主菜單";
                this.ShowPaidInPackager.Text = "打包單中顯示已付款";
                this.NotPrintNameOfRestaurant.Text = "不打印餐馆名";
                this.IsDirectPayWithoutPrintingPackage.Text = "不打印打包單直接付款";
                this.GroupBox3.Text = "小費文字";
                this.Label3.Text = "小費比例(%)";
                this.chkDefaultTip.Text = "所有堂吃加默認小費";
                this.chkPrintTipsWCountTax.Text = "打印不含稅的小費";
                this.TipByAmountOrPercentage.Text = "小費方式:總額或比例";
                this.DineInPartyAutoTip.Text = "堂吃團體餐自動加小費";
                // Captions for the cashier and login password groups on the employee page.
                this.GroupBox4.Text = "收銀設置";
                this.chkPasswordForCashier.Text = "啓用收銀密碼";
                this.chkManagerForCashier.Text = "管理者可收銀";
                this.GroupBox8.Text = "登陸設置";
                this.chkRequirePasswordDeliveryAssign.Text = "外送分配需要密碼";
                this.chkRequirePasswordPayorder.Text = "付款需要密碼";
                this.chkRequirePasswordEditorder.Text = "改單需要密碼";
                this.chkWaiterTransferNeedPassword.Text = "服務生換班需要密碼";
                this.chkEmployeeDisplayPassword.Text = "員工設置中顯示密碼";
                this.PasswordForEachPay.Text = "每次付款需要密碼";
                this.EatInNeedPassword.Text = "堂吃需要密碼";
                this.PrintCheckNeedPassword.Text = "打印收據需要密碼";
                this.IsWaiterTempCashier.Text = "服務生可收銀";
                this.ChangeOrderNeedAdmin.Text = "更改單類需要密碼";
                this.CashierEditOrder.Text = "收銀员可改單";
                // Captions for the report page, then the system page.
                this.Label5.Text = "報表打印機ID";
                this.chkShowInvoiceInReports.Text = "報表中列出收款編號";
                this.chkIncomeReportIncludeDlCharge.Text = "收入報表中含外送費用";
                this.IncomeReportPrintCurrentTime.Text = "報表中列出當前時間";
                this.NotPrtRestNameAddr.Text = "不列出餐館名和地址";
                this.PrtOtherReport.Text = "列出其他杂项内容";
                this.EmpReportTipForServer.Text = "员工报表列出服务小费";
                this.label39.Text = "员工报表列出服务小费比例";
                this.chkConfirmBeforeExit.Text = "退出前要確認";
                this.chkShowPhoneForWait.Text = "外等顯示電話信息界面";
                this.chkShowPhoneForPickup.Text = "來取顯示電話信息界面";
                this.checkAdjustPrice.Text = "调整堂吃价钱";
                this.checkWalkinAdjustPrice.Text = "调整吧台价钱";
                this.GroupBox6.Text = "類別排序";
                this.chkPrintSeq.Text = "按類別排序打印";
                this.chkShowSeq.Text = "按類別排序顯示";
                this.Button1.Text = "郵編設置";
                this.chkZipCity.Text = "使用邮编列表";
                this.chkCloseBatchWarn.Text = "關批處理警告";
                this.chkShowBatchCloseForce.Text = "顯示強制關閉連接";
                this.SaveAllEditCustName.Text = "所有單類改客人信息自動保存姓名";
                this.ShowPaidInOrderList.Text = "單列表中列出所有已付款";
                this.label33.Text = "送餐費";
                this.DeliveryFeeMustNotZero.Text = "送餐費不能是0";
                this.ExitNeedAdminPassword.Text = "退出系統要管理密碼";
                this.label34.Text = "禮品卡版本";
                this.label35.Text = "優惠卡版本";
                this.ShowWaiterInManageOrder.Text = "管理單中列出服務生名";
                this.DisableCoupon.Text = "不使用优惠卡系统";
                this.IsDirectSplitByDish.Text = "直接菜名分單";
                this.NotShowOrderTypeInOrderList.Text = "單列表中不顯示單類";
                this.ShowVoidOrderInPayMenu.Text = "付款單列表中列了已刪的單";
                this.ShowVoidMenuInitPay.Text = "付款單中前列出已刪的菜";
                this.ManCashier.Text = "啓用收銀管理";
                this.PasswordForGiftCard.Text = "禮品卡操作需要密碼";
            }
        }

        /// <summary>
        /// Disposes dt_DescText and closes. CNN values that Load already replaced with database
        /// values stay as loaded, while control edits are dropped.
        /// </summary>
        private void bnclose_Click(object sender, System.EventArgs e)
        {
            // Cancel closes without saving. Edits made on the form are dropped, apart from
            // anything changed by the child setup windows.
            this.dt_DescText.Dispose();
            this.Close();
        }
        /// <summary>
        /// 描述： 更新description表格
        /// </summary>
        private void updateDatabase()
        {
            
            // SQLString is only used for the refill after the update. The update statement itself
            // is built inline below.
            string SQLString = "select * from description";

            // The statement below ends with WHERE ID = 0, so only the row with key 0 changes.
            // Booleans are concatenated through ToString and appear as True or False in the SQL
            // text. adjustamount is reparsed from the text box, which bnOk_Click has already
            // checked with double.TryParse.
            IDbConnection dbConn = GlobalLib.InitDB(CNN.GetConnectionString());

            // Builds the SQL update from the CNN values, not from the edited row. Rates are
            // multiplied back into percentages, so 0.0825 is written as 8.25. Single quotes in the
            // special texts are doubled so they stay inside the SQL string literal.
            GlobalLib.UpdateDB(dbConn, "update description set specialtext2='" + Convert.ToString(CNN.specialtext2).Replace("'", "''")
                + "', specialtext='" + Convert.ToString(CNN.specialtext).Replace("'", "''")
                + " ',taxrate=" + (CNN.TAX * 100)
                + ",tiprate=" + (CNN.tiprate * 100)
                + ",bagprinter=" + CNN.bagprinter + ",reportprinter=" + CNN.reportprinter
                + ",TodaysIDprinter=" + CNN.TodaysIDprinter + ",TodaysIDPrint=" + CNN.TodaysIDPrint
                + ",autoprintmap=" + CNN.automapprinting.ToString() + ",DminForcharge=" + CNN.mindelcharamt
                + ",printseq=" + CNN.blnPrintSeq + ",showseq=" + CNN.blnShowSeq
                + ",taxrate1=" + (CNN.TAX1 * 100)
                + ",taxrate2=" + (CNN.TAX2 * 100)
                + ",taxrate3=" + (CNN.TAX3 * 100)
                + ",adjustPrice=" + this.checkAdjustPrice.Checked.ToString()
                + ",adjustPriceWalkin=" + this.checkWalkinAdjustPrice.Checked.ToString()
                + ",adjustamount=" + Convert.ToDouble(this.textAdjustedPrice.Text)
                + " where ID = 0", null);

            // Refills CNN.destb from the table just updated, so the row's fraction-valued rate
            // columns are replaced by the stored percentages.
            GlobalLib.dbfill(dbConn, SQLString, CNN.destb);
            
            // The connection opened for the update and refill is closed only after both finish.
            dbConn.Close();
        }

        /// <summary>
        /// 描述：保存并关闭调用的窗口
        /// </summary>        
        private void bnOk_Click(object sender, System.EventArgs e)
        {
            // Edits row 0 of CNN.destb in place. CNN.destb must already hold a row, or this first
            // line throws before anything is saved.
            DataRow row1 = CNN.destb.Rows[0];
            row1["specialtext"] = txtspmsg.Text;
            row1["specialtext2"] = txtspmsg2.Text;
            try
            {
                // The try guards the column assignments. If printseq or showseq is missing from
                // CNN.destb, both CNN flags fall back to false, and updateDatabase then writes
                // those false values.
                row1["printseq"] = this.chkPrintSeq.Checked;
                row1["showseq"] = this.chkShowSeq.Checked;
                CNN.blnPrintSeq = this.chkPrintSeq.Checked;
                CNN.blnShowSeq = this.chkShowSeq.Checked;
            }
            catch
            {
                CNN.blnPrintSeq = false;
                CNN.blnShowSeq = false;
            }
            // Section IDs of 5 or more block the whole save, and so do texts that do not parse as
            // integers. Because this return comes before any CNN, database, XML or config
            // update, nothing is persisted. The row's special-text columns were already assigned
            // above, though.
            int secEatin, secCarryout;
            // Example: 3 and 3 pass, x stops here with Number Error, and 5 passes this parse but
            // is stopped by the range check below.
            if (!int.TryParse(this.txtSecEatin.Text, out secEatin) || !int.TryParse(this.txtSecCarryout.Text, out secCarryout))
            {
                MessageBox.Show("Number Error");
                return;
            }
            // Only the upper bound is checked. Zero and negative section numbers pass.
            if (secEatin >= 5 || secCarryout >= 5)
            {
                MessageBox.Show("Section number can not be greater then 4!");
                return;
            }
            double adjustAmount;
            if (!double.TryParse(textAdjustedPrice.Text, out adjustAmount))
            {
                MessageBox.Show("Number Error");
                return;
            }

            try
            {
                // Repeats the earlier row assignments, now also updating CNN. A later return, such
                // as a bad tax rate, leaves CNN.specialtext changed with nothing written to the
                // database.
                CNN.specialtext = txtspmsg.Text;
                row1["specialtext"] = CNN.specialtext;
                CNN.specialtext2 = txtspmsg2.Text;
                row1["specialtext2"] = CNN.specialtext2;
            }
            catch (Exception)
            {
                MessageBox.Show("Specialtext or specialtext2 Error");
                return;
            }
            try
            {
                // Rates are parsed in the order TAX, TAX1, TAX2, TAX3, tiprate. If TAX2 fails, TAX
                // and TAX1 already hold the new fractions in CNN and the row, the message is shown
                // and nothing is saved. Example: 8.25 becomes 0.0825.
                CNN.TAX = double.Parse(txtTaxrt.Text) / 100.0;
                row1["taxrate"] = CNN.TAX;
                CNN.TAX1 = double.Parse(txtTaxrt1.Text) / 100.0;
                row1["taxrate1"] = CNN.TAX1;
                CNN.TAX2 = double.Parse(txtTaxrt2.Text) / 100.0;
                row1["taxrate2"] = CNN.TAX2;
                CNN.TAX3 = double.Parse(txtTaxrt3.Text) / 100.0;
                row1["taxrate3"] = CNN.TAX3;
                CNN.tiprate = double.Parse(this.txtTPrt.Text) / 100.0;
                row1["tiprate"] = CNN.tiprate;               
            }
            catch (Exception)
            {
                MessageBox.Show("Number Error");
                return;
            }
            try
            {
                // From here, each parse has its own try. A failure sets a fallback in the row and
                // shows a message but does not stop the save.
                CNN.bagprinter = int.Parse(txtbagpt.Text);
                row1["bagprinter"] = CNN.bagprinter;
            }
            catch (Exception)
            {
                // On a parse failure, only the row gets -1. CNN.bagprinter keeps its previous
                // value, and the database update reads CNN.
                row1["bagprinter"] = -1;
                MessageBox.Show("Bag printer is set to -1");
            }
            try
            {
                // The report printer follows the bag printer rule: -1 in the row on failure, with
                // CNN left as it was.
                CNN.reportprinter = int.Parse(txtReportPt.Text);
                row1["reportprinter"] = CNN.reportprinter;
            }
            catch (Exception)
            {
                row1["reportprinter"] = -1;
                MessageBox.Show("Report printer is set to -1");
            }
            try
            {
                // The today's-ID printer follows the same -1 rule, whether or not the print option
                // is checked.
                CNN.TodaysIDprinter = int.Parse(this.txtTodaysIDPrt.Text);
                row1["TodaysIDPrinter"] = CNN.TodaysIDprinter;
            }
            catch (Exception)
            {
                row1["TodaysIDPrinter"] = -1;
                MessageBox.Show("TodaysID printer is set to -1");
            }
            try
            {
                CNN.TodaysIDPrint = this.ckbTodaysIDPrt.Checked;
                row1["TodaysIDPrint"] = CNN.TodaysIDPrint;
            }
            catch (Exception)
            {
                row1["TodaysIDPrint"] = false;
                MessageBox.Show("TodaysID print is set to false");
            }
            try
            {
                // Checkbox values cannot fail to parse, so these tries only matter if a row column
                // is missing.
                CNN.automapprinting = chautoprint.Checked;
                row1["autoprintmap"] = CNN.automapprinting;
            }
            catch (Exception)
            {
                row1["autoprintmap"] = false;
                MessageBox.Show("Autoprintmap is disabled");
            }
            try
            {
                // Example: 20 stores 20 in CNN and the row. 20.5 fails int.Parse, so the row gets
                // the fallback and CNN keeps its earlier amount.
                CNN.mindelcharamt = int.Parse(this.txtminFcharge.Text);
                row1["DminForCharge"] = CNN.mindelcharamt;
            }
            catch (Exception)
            {
                // An unparsable minimum falls back to 999999 in the row only. CNN.mindelcharamt
                // keeps its earlier value.
                row1["DminForCharge"] = 999999;
                MessageBox.Show("Minum Free Delivery is set to be 999999");
            }
            
            // These three columns are set only in memory. updateDatabase takes the same adjust
            // values straight from the controls.
            row1["AdjustPrice"] = this.checkAdjustPrice.Checked;
            row1["AdjustPriceWalkin"] = this.checkWalkinAdjustPrice.Checked;
            // Stores the value already parsed by double.TryParse, so no exception is possible from
            // the text here.
            row1["AdjustAmount"] = adjustAmount;
            // Accepting changes here marks the row unchanged before updateDatabase. The save
            // itself is the explicit SQL update, not a DataAdapter diff of this row.
            CNN.destb.AcceptChanges();
            // After this call, CNN.destb has been refilled from the database.
            updateDatabase();

            try
            {
                // Edits are made on a DataSet read from the settings file, and the same DataSet is
                // passed to SafeSettingXmlWrite, so tables this method never touches travel with
                // it.
                System.Data.DataSet ds_settings = new DataSet("setting");
                GlobalFunctions.SafeSettingXmlRead(ds_settings);

                // When the file lacks this table, an empty one with the three columns is created
                // and added, and the else branch below then adds its first row.
                DataTable dt_sendordersetting = ds_settings.Tables["sendordersetting"];
                if (dt_sendordersetting == null)
                {
                    dt_sendordersetting = new DataTable("sendordersetting");
                    dt_sendordersetting.Columns.Add("sendvoiddish");
                    dt_sendordersetting.Columns.Add("sendselecteddish");
                    dt_sendordersetting.Columns.Add("sendorderbeforeclose");
                    ds_settings.Tables.Add(dt_sendordersetting);
                }
                // A table read from an empty element can exist with no columns. The three columns
                // are recreated so the positional Rows.Add below has somewhere to put its values.
                if (dt_sendordersetting.Columns.Count == 0)
                {
                    dt_sendordersetting.Columns.Add("sendvoiddish");
                    dt_sendordersetting.Columns.Add("sendselecteddish");
                    dt_sendordersetting.Columns.Add("sendorderbeforeclose");
                }
                // Only row 0 is updated. Extra rows, if any, are left as they are.
                if (dt_sendordersetting.Rows.Count > 0)
                {
                    dt_sendordersetting.Rows[0]["sendvoiddish"] = this.chkSendVoidDish.Checked;
                    dt_sendordersetting.Rows[0]["sendselecteddish"] = this.chkSendSelectedDish.Checked;
                    dt_sendordersetting.Rows[0]["sendorderbeforeclose"] = this.chkSendOrderBeforeClose.Checked;
                }
                else
                {
                    // Rows.Add assigns values by column position, so the column order above
                    // decides which value lands where.
                    dt_sendordersetting.Rows.Add(this.chkSendVoidDish.Checked, chkSendSelectedDish.Checked,
                        this.chkSendOrderBeforeClose.Checked);
                }
                // Clears the row states of the send-order table before the file is written.
                dt_sendordersetting.AcceptChanges();

                // Same pattern as sendordersetting: create the table with two columns if absent,
                // then make sure every column used below exists.
                DataTable dt_appsetting = ds_settings.Tables["appsetting"];
                if (dt_appsetting == null)
                {
                    dt_appsetting = new DataTable("appsetting");
                    dt_appsetting.Columns.Add("payWarning");
                    dt_appsetting.Columns.Add("voidCCTranxWithInvalidZIP");
                    ds_settings.Tables.Add(dt_appsetting);
                }
                // Each check adds a column that an older settings file lacks. Without it, the
                // indexed assignments below would fail and send the whole XML save to the catch.
                if (dt_appsetting.Columns["payWarning"] == null)
                {
                    dt_appsetting.Columns.Add("payWarning");
                }
                if (dt_appsetting.Columns["voidCCTranxWithInvalidZIP"] == null)
                {
                    dt_appsetting.Columns.Add("voidCCTranxWithInvalidZIP");
                }
                if (dt_appsetting.Columns[GlobalConstants.FONT_SIZE_FOR_VOIDED_EN] == null)
                {
                    dt_appsetting.Columns.Add(GlobalConstants.FONT_SIZE_FOR_VOIDED_EN);
                }
                if (dt_appsetting.Columns[GlobalConstants.FONT_SIZE_FOR_VOIDED_CN] == null)
                {
                    dt_appsetting.Columns.Add(GlobalConstants.FONT_SIZE_FOR_VOIDED_CN);
                }
                if (dt_appsetting.Columns[GlobalConstants.GST_TAX] == null)
                {
                    dt_appsetting.Columns.Add(GlobalConstants.GST_TAX);
                }
                if (dt_appsetting.Columns[GlobalConstants.PST_TAX] == null)
                {
                    dt_appsetting.Columns.Add(GlobalConstants.PST_TAX);
                }
                if (dt_appsetting.Columns[GlobalConstants.PRE_DELIVERY] == null)
                {
                    dt_appsetting.Columns.Add(GlobalConstants.PRE_DELIVERY);
                }
                if (dt_appsetting.Columns[GlobalConstants.PRE_DINEIN] == null)
                {
                    dt_appsetting.Columns.Add(GlobalConstants.PRE_DINEIN);
                }
                if (dt_appsetting.Columns[GlobalConstants.PRE_WAIT] == null)
                {
                    dt_appsetting.Columns.Add(GlobalConstants.PRE_WAIT);
                }
                if (dt_appsetting.Columns[GlobalConstants.PRE_PICKUP] == null)
                {
                    dt_appsetting.Columns.Add(GlobalConstants.PRE_PICKUP);
                }
                if (dt_appsetting.Columns[GlobalConstants.PRE_BUFFET] == null)
                {
                    dt_appsetting.Columns.Add(GlobalConstants.PRE_BUFFET);
                }
                if (dt_appsetting.Columns[GlobalConstants.BLANK_NO] == null)
                {
                    dt_appsetting.Columns.Add(GlobalConstants.BLANK_NO);
                }
                if (dt_appsetting.Columns["ShowInvoiceNumbInReport"] == null)
                {
                    dt_appsetting.Columns.Add("ShowInvoiceNumbInReport");
                }
                #region 判断
                // A column created by Columns.Add(name) has DataType string, so every boolean or
                // integer assigned below is held as text in that column.
                if (dt_appsetting.Columns["TableFontSize"] == null)
                {
                    dt_appsetting.Columns.Add("TableFontSize");
                }
                if (dt_appsetting.Columns["StartNoEveryday"] == null)
                {
                    dt_appsetting.Columns.Add("StartNoEveryday");
                }
                if (dt_appsetting.Columns["SeparateOrderNoForEachOrdertype"] == null)
                {
                    dt_appsetting.Columns.Add("SeparateOrderNoForEachOrdertype");
                }
                if (dt_appsetting.Columns["EnglishFontSizeForSpecialRequest"] == null)
                {
                    dt_appsetting.Columns.Add("EnglishFontSizeForSpecialRequest");
                }
                if (dt_appsetting.Columns["ChineseFontSizeForSpecialRequest"] == null)
                {
                    dt_appsetting.Columns.Add("ChineseFontSizeForSpecialRequest");
                }
                if (dt_appsetting.Columns["SectionIdForEatin"] == null)
                {
                    dt_appsetting.Columns.Add("SectionIdForEatin");
                }
                if (dt_appsetting.Columns["SectionIdForCarryout"] == null)
                {
                    dt_appsetting.Columns.Add("SectionIdForCarryout");
                }
                if (dt_appsetting.Columns["RequiredPasswordForCashier"] == null)
                {
                    dt_appsetting.Columns.Add("RequiredPasswordForCashier");
                }
                if (dt_appsetting.Columns["LanguageForSaletypeOnCheck"] == null)
                {
                    dt_appsetting.Columns.Add("LanguageForSaletypeOnCheck");
                }
                if (dt_appsetting.Columns["TextForTip"] == null)
                {
                    dt_appsetting.Columns.Add("TextForTip");
                }
                if (dt_appsetting.Columns["AutoAddTipToDineinOrder"] == null)
                {
                    dt_appsetting.Columns.Add("AutoAddTipToDineinOrder");
                }
                if (dt_appsetting.Columns["ManagerCanLoginAsCashier"] == null)
                {
                    dt_appsetting.Columns.Add("ManagerCanLoginAsCashier");
                }
                if (dt_appsetting.Columns["CreateNewOrderWhenPrintAddress"] == null)
                {
                    dt_appsetting.Columns.Add("CreateNewOrderWhenPrintAddress");
                }
                if (dt_appsetting.Columns["PrintTimeWhenPrintAddress"] == null)
                {
                    dt_appsetting.Columns.Add("PrintTimeWhenPrintAddress");
                }
                if (dt_appsetting.Columns["ShowPriceWhenPrintAddress"] == null)
                {
                    dt_appsetting.Columns.Add("ShowPriceWhenPrintAddress");
                }
                if (dt_appsetting.Columns["DefaultAddTaxWhenPrintAddress"] == null)
                {
                    dt_appsetting.Columns.Add("DefaultAddTaxWhenPrintAddress");
                }
                if (dt_appsetting.Columns["ClearInfoAfterPrintAddress"] == null)
                {
                    dt_appsetting.Columns.Add("ClearInfoAfterPrintAddress");
                }
                if (dt_appsetting.Columns["ConfirmBeforeExit"] == null)
                {
                    dt_appsetting.Columns.Add("ConfirmBeforeExit");
                }
                if (dt_appsetting.Columns["TOGOPrintBlack"] == null)
                {
                    dt_appsetting.Columns.Add("TOGOPrintBlack");
                }
                if (dt_appsetting.Columns["PrintTotalNo"] == null)
                {
                    dt_appsetting.Columns.Add("PrintTotalNo");
                }
                if (dt_appsetting.Columns["PrintCheck"] == null)
                {
                    dt_appsetting.Columns.Add("PrintCheck");
                }
                if (dt_appsetting.Columns["PrintTipsWCountTax"] == null)
                {
                    dt_appsetting.Columns.Add("PrintTipsWCountTax");
                }
                if (dt_appsetting.Columns["EmployeeDisplayPassword"] == null)
                {
                    dt_appsetting.Columns.Add("EmployeeDisplayPassword");
                }
                if (dt_appsetting.Columns["CloseBatchWarn"] == null)
                {
                    dt_appsetting.Columns.Add("CloseBatchWarn");
                }
                if (dt_appsetting.Columns["PrintOrderIDInCredit"] == null)
                {
                    dt_appsetting.Columns.Add("PrintOrderIDInCredit");
                }
                if (dt_appsetting.Columns["ShowBatchCloseForce"] == null)
                {
                    dt_appsetting.Columns.Add("ShowBatchCloseForce");
                }
                if (dt_appsetting.Columns["CanadaTax"] == null)
                {
                    dt_appsetting.Columns.Add("CanadaTax");
                }
                if (dt_appsetting.Columns["ZipCity"] == null)
                {
                    dt_appsetting.Columns.Add("ZipCity");
                }
                if (dt_appsetting.Columns["RequirePasswordDeliveryAssign"] == null)
                {
                    dt_appsetting.Columns.Add("RequirePasswordDeliveryAssign");
                }
                if (dt_appsetting.Columns["RequirePasswordPayorder"] == null)
                {
                    dt_appsetting.Columns.Add("RequirePasswordPayorder");
                }
                if (dt_appsetting.Columns["RequirePasswordEditorder"] == null)
                {
                    dt_appsetting.Columns.Add("RequirePasswordEditorder");
                }
                if (dt_appsetting.Columns["AddressUpperCase"] == null)
                {
                    dt_appsetting.Columns.Add("AddressUpperCase");
                }
                if (dt_appsetting.Columns["PrintCustomerForTogoWait"] == null)
                {
                    dt_appsetting.Columns.Add("PrintCustomerForTogoWait");
                }
                if (dt_appsetting.Columns["HostNeedDirectOrder"] == null)
                {
                    dt_appsetting.Columns.Add("HostNeedDirectOrder");
                }
                if (dt_appsetting.Columns["WaiterTransferNeedPassword"] == null)
                {
                    dt_appsetting.Columns.Add("WaiterTransferNeedPassword");
                }
                if (dt_appsetting.Columns["CreditCardPaymentPrintWaiter"] == null)
                {
                    dt_appsetting.Columns.Add("CreditCardPaymentPrintWaiter");
                }
                if (dt_appsetting.Columns["AfterNumber"] == null)
                {
                    dt_appsetting.Columns.Add("AfterNumber");
                }
                if (dt_appsetting.Columns["DeliverAddressBold"] == null)
                {
                    dt_appsetting.Columns.Add("DeliverAddressBold");
                }
                if (dt_appsetting.Columns["PrintDineInTip"] == null)
                {
                    dt_appsetting.Columns.Add("PrintDineInTip");
                }
                if (dt_appsetting.Columns["DenyChangeDineInType"] == null)
                {
                    dt_appsetting.Columns.Add("DenyChangeDineInType");
                }
                if (dt_appsetting.Columns["IncomeReportIncludeDLCharge"] == null)
                {
                    dt_appsetting.Columns.Add("IncomeReportIncludeDLCharge");
                }
                if (dt_appsetting.Columns["EnableNewOrderButton"] == null)
                {
                    dt_appsetting.Columns.Add("EnableNewOrderButton");
                }
                if (dt_appsetting.Columns["EnglishFontSizeInPackage"] == null)
                {
                    dt_appsetting.Columns.Add("EnglishFontSizeInPackage");
                }
                if (dt_appsetting.Columns["ShowPhoneScreenForWait"] == null)
                {
                    dt_appsetting.Columns.Add("ShowPhoneScreenForWait");
                }
                if (dt_appsetting.Columns["NeedPasswordForOperation"] == null)
                {
                    dt_appsetting.Columns.Add("NeedPasswordForOperation");
                }
                if (dt_appsetting.Columns["NoNeedPasswordForDineIn"] == null)
                {
                    dt_appsetting.Columns.Add("NoNeedPasswordForDineIn");
                }
                if (dt_appsetting.Columns["OnceNeedPasswordForDineIn"] == null)
                {
                    dt_appsetting.Columns.Add("OnceNeedPasswordForDineIn");
                }
                if (dt_appsetting.Columns["NeedAdminPasswordForDiscount"] == null)
                {
                    dt_appsetting.Columns.Add("NeedAdminPasswordForDiscount");
                }
                if (dt_appsetting.Columns["CheckPrintCount"] == null)
                {
                    dt_appsetting.Columns.Add("CheckPrintCount");
                }
                if (dt_appsetting.Columns["AddTaxForDineInOnly"] == null)
                {
                    dt_appsetting.Columns.Add("AddTaxForDineInOnly");
                }
                if (dt_appsetting.Columns["EnableCashRegister"] == null)
                {
                    dt_appsetting.Columns.Add("EnableCashRegister");
                }
                if (dt_appsetting.Columns["ShowPhoneScreenForPickup"] == null)
                {
                    dt_appsetting.Columns.Add("ShowPhoneScreenForPickup");
                }
                if (dt_appsetting.Columns["DeliveryCostPrint"] == null)
                {
                    dt_appsetting.Columns.Add("DeliveryCostPrint");
                }
                #endregion
                // Most settings are written only when the file already has an appsetting row. The
                // else branch handles a first save.
                if (dt_appsetting.Rows.Count > 0)
                {
                    dt_appsetting.Rows[0]["payWarning"] = this.chkPayWarning.Checked;
                    dt_appsetting.Rows[0]["voidCCTranxWithInvalidZIP"] = this.chkVoidInvalidZIP.Checked;
                    dt_appsetting.Rows[0]["ShowInvoiceNumbInReport"] = this.chkShowInvoiceInReports.Checked;
                    dt_appsetting.Rows[0]["DeliveryCostPrint"] = this.chkDeliveryCost.Checked;
                    // Each global is updated right after its column, so an exception part-way
                    // leaves the earlier globals changed while the file is not written.
                    GlobalConstants.blnDeliveryCostPrint = this.chkDeliveryCost.Checked;

                    dt_appsetting.Rows[0]["SeparateOrderNoForEachOrdertype"] = this.chkSeparateNo.Checked;
                    dt_appsetting.Rows[0]["TableFontSize"] = this.txtTableFontSize.Text;
                    // Convert.ToInt32 throws FormatException for text such as 12.5 or an empty
                    // box. The catch at the end of the XML block then shows the setting.xml
                    // message.
                    CNN.intTableFontSize = Convert.ToInt32(this.txtTableFontSize.Text);


                    GlobalConstants.blnSeparateNoForEachType = this.chkSeparateNo.Checked;
                    dt_appsetting.Rows[0]["EnglishFontSizeForSpecialRequest"] = this.txtSpecialFontEnglish.Text;
                    CNN.intSpecailRequestFontSizeEnglish = Convert.ToInt32(this.txtSpecialFontEnglish.Text);
                    dt_appsetting.Rows[0]["ChineseFontSizeForSpecialRequest"] = this.txtSpecialFontChinese.Text;
                    CNN.intSpecailRequestFontSizeChinese = Convert.ToInt32(this.txtSpecialFontChinese.Text);
                    // Already checked by int.TryParse above, so these two conversions succeed.
                    GlobalConstants.intSectionIdforEatin = Convert.ToInt32(this.txtSecEatin.Text);
                    dt_appsetting.Rows[0]["SectionIdForEatin"] = this.txtSecEatin.Text;
                    GlobalConstants.intSectionIdforCarryout = Convert.ToInt32(this.txtSecCarryout.Text);
                    dt_appsetting.Rows[0]["SectionIdForCarryout"] = this.txtSecCarryout.Text;
                    dt_appsetting.Rows[0]["RequiredPasswordForCashier"] = this.chkPasswordForCashier.Checked;
                    GlobalConstants.blnRequiredPasswordForCashier = this.chkPasswordForCashier.Checked;
                    // Parsed twice. Both parses see the same text, so they succeed or fail
                    // together.
                    dt_appsetting.Rows[0]["LanguageForSaletypeOnCheck"] = Convert.ToInt32(this.txtChkLanguage.Text);
                    GlobalConstants.intLanguageForSaletypeOnCheck = Convert.ToInt32(this.txtChkLanguage.Text);

                    dt_appsetting.Rows[0]["AutoAddTipToDineinOrder"] = this.chkDefaultTip.Checked;
                    GlobalConstants.blnAutoAddTip = this.chkDefaultTip.Checked;
                    dt_appsetting.Rows[0]["ManagerCanLoginAsCashier"] = this.chkManagerForCashier.Checked;
                    GlobalConstants.blnManagerCanLoginAsCashier = this.chkManagerForCashier.Checked;
                    // The cash register flag goes to the file and CNN together, with no validation
                    // needed.
                    dt_appsetting.Rows[0]["EnableCashRegister"] = this.CheckBox1.Checked;
                    CNN.EnableCashRegister = this.CheckBox1.Checked;

                    dt_appsetting.Rows[0]["CreateNewOrderWhenPrintAddress"] = this.chkCreateNewOrder.Checked;
                    GlobalConstants.blnCreateNewOrderWhenPrintAddress = this.chkCreateNewOrder.Checked;
                    dt_appsetting.Rows[0]["PrintTimeWhenPrintAddress"] = this.chkPrintTime.Checked;
                    GlobalConstants.blnPrintTimeWhenPrintAddress = this.chkPrintTime.Checked;
                    dt_appsetting.Rows[0]["ShowPriceWhenPrintAddress"] = this.chkShowPrice.Checked;
                    GlobalConstants.blnShowPriceWhenPrintAddress = this.chkShowPrice.Checked;
                    dt_appsetting.Rows[0]["DefaultAddTaxWhenPrintAddress"] = this.chkDefaultAddTax.Checked;
                    GlobalConstants.blnDefaultAddTaxWhenPrintAddress = this.chkDefaultAddTax.Checked;
                    dt_appsetting.Rows[0]["ClearInfoAfterPrintAddress"] = this.chkClearInfo.Checked;
                    GlobalConstants.blnClearInfoAfterPrintAddress = this.chkClearInfo.Checked;
                    dt_appsetting.Rows[0]["ConfirmBeforeExit"] = this.chkConfirmBeforeExit.Checked;
                    GlobalConstants.blnConfirmBeforeExit = this.chkConfirmBeforeExit.Checked;
                    dt_appsetting.Rows[0]["TOGOPrintBlack"] = this.chkTOGOPrintBlack.Checked;
                    GlobalConstants.blnTOGOPrintBlack = this.chkTOGOPrintBlack.Checked;

                    dt_appsetting.Rows[0]["PrintTotalNo"] = this.chkPrintTotalNo.Checked;
                    GlobalConstants.blnPrintTotalNo = this.chkPrintTotalNo.Checked;

                    dt_appsetting.Rows[0]["PrintCheck"] = this.chkPrintCheck.Checked;
                    GlobalConstants.blnPrintCheckAllTheTime = this.chkPrintCheck.Checked;

                    dt_appsetting.Rows[0]["PrintTipsWCountTax"] = this.chkPrintTipsWCountTax.Checked;
                    GlobalConstants.blnchkPrintTipsWCountTax = this.chkPrintTipsWCountTax.Checked;                  
                    dt_appsetting.Rows[0]["EmployeeDisplayPassword"] = this.chkEmployeeDisplayPassword.Checked;
                    GlobalConstants.blnEmployeeDisplayPassword = this.chkEmployeeDisplayPassword.Checked;

                    dt_appsetting.Rows[0]["CloseBatchWarn"] = this.chkCloseBatchWarn.Checked;
                    GlobalConstants.blnCloseBatchWarn = this.chkCloseBatchWarn.Checked;

                    dt_appsetting.Rows[0]["PrintOrderIDInCredit"] = this.chkPrintOrderIDInCredit.Checked;
                    GlobalConstants.blnPrintOrderIDInCredit = this.chkPrintOrderIDInCredit.Checked;

                    dt_appsetting.Rows[0]["ShowBatchCloseForce"] = this.chkShowBatchCloseForce.Checked;
                    GlobalConstants.blnShowBatchCloseForce = this.chkShowBatchCloseForce.Checked;

                    dt_appsetting.Rows[0]["CanadaTax"] = this.chkCanadaTax.Checked;
                    GlobalConstants.blnCanadaTax = this.chkCanadaTax.Checked;

                    dt_appsetting.Rows[0]["ZipCity"] = this.chkZipCity.Checked;
                    GlobalConstants.blnZipCity = this.chkZipCity.Checked;

                    dt_appsetting.Rows[0]["RequirePasswordDeliveryAssign"] = this.chkRequirePasswordDeliveryAssign.Checked;
                    GlobalConstants.blnRequirePasswordDeliveryAssign = this.chkRequirePasswordDeliveryAssign.Checked;
                    dt_appsetting.Rows[0]["RequirePasswordPayorder"] = this.chkRequirePasswordPayorder.Checked;
                    GlobalConstants.blnRequirePasswordPayorder = this.chkRequirePasswordPayorder.Checked;
                    dt_appsetting.Rows[0]["RequirePasswordEditorder"] = this.chkRequirePasswordEditorder.Checked;
                    GlobalConstants.blnRequirePasswordEditorder = this.chkRequirePasswordEditorder.Checked;

                    dt_appsetting.Rows[0]["AddressUpperCase"] = this.chkAddressUpperCase.Checked;
                    GlobalConstants.blnAddressUpperCase = this.chkAddressUpperCase.Checked;

                    dt_appsetting.Rows[0]["PrintCustomerForTogoWait"] = this.chkPrintCustomerForTogoWait.Checked;
                    GlobalConstants.blnPrintCustomerForTogoWait = this.chkPrintCustomerForTogoWait.Checked;
                    dt_appsetting.Rows[0]["HostNeedDirectOrder"] = this.chkHostNeedDirectOrder.Checked;
                    GlobalConstants.blnHostNeedDirectOrder = this.chkHostNeedDirectOrder.Checked;

                    dt_appsetting.Rows[0]["WaiterTransferNeedPassword"] = this.chkWaiterTransferNeedPassword.Checked;
                    GlobalConstants.blnWaiterTransferNeedPassword = this.chkWaiterTransferNeedPassword.Checked;
                    dt_appsetting.Rows[0]["CreditCardPaymentPrintWaiter"] = this.chkCreditCardPaymentPrintWaiter.Checked;
                    GlobalConstants.blnCreditCardPaymentPrintWaiter = this.chkCreditCardPaymentPrintWaiter.Checked;

                    dt_appsetting.Rows[0]["DeliverAddressBold"] = this.chkDeliverAddressBold.Checked;
                    GlobalConstants.blnDeliverAddressBold = this.chkDeliverAddressBold.Checked;
                    dt_appsetting.Rows[0]["AfterNumber"] = this.chkAfterNumber.Checked;
                    GlobalConstants.blnAfterNumber = this.chkAfterNumber.Checked;
                    dt_appsetting.Rows[0]["PrintDineInTip"] = this.chkPrintDineInTip.Checked;
                    GlobalConstants.blnPrintDineInTip = this.chkPrintDineInTip.Checked;
                    dt_appsetting.Rows[0]["DenyChangeDineInType"] = this.chkDenyChangeDineInType.Checked;
                    GlobalConstants.blnDenyChangeDineInType = this.chkDenyChangeDineInType.Checked;

                    dt_appsetting.Rows[0]["IncomeReportIncludeDLCharge"] = this.chkIncomeReportIncludeDlCharge.Checked;
                    GlobalConstants.blnIncomeReportIncludeDLCharge = this.chkIncomeReportIncludeDlCharge.Checked;

                    dt_appsetting.Rows[0]["EnableNewOrderButton"] = this.chkNewOrder.Checked;
                    GlobalConstants.blnEnableNewOrderButton = this.chkNewOrder.Checked;
                    dt_appsetting.Rows[0]["ShowPhoneScreenForWait"] = this.chkShowPhoneForWait.Checked;
                    GlobalConstants.blnShowPhoneScreenForWait = this.chkShowPhoneForWait.Checked;
                    dt_appsetting.Rows[0]["ShowPhoneScreenForPickup"] = this.chkShowPhoneForPickup.Checked;
                    GlobalConstants.blnShowPhoneScreenForPickup = this.chkShowPhoneForPickup.Checked;
                    dt_appsetting.Rows[0]["NeedPasswordForOperation"] = this.chkPwForOperation.Checked;
                    GlobalConstants.blnNeedPasswordForOperation = this.chkPwForOperation.Checked;

                    dt_appsetting.Rows[0]["NeedAdminPasswordForDiscount"] = this.chkneedadminPasswordfordiscount.Checked;
                    GlobalConstants.blnNeedAdminPasswordForDiscount = this.chkneedadminPasswordfordiscount.Checked;

                    dt_appsetting.Rows[0]["NoNeedPasswordForDineIn"] = this.chkNoNeedPasswordforDineIN.Checked;
                    GlobalConstants.blnNoNeedPasswordForDineIn = this.chkNoNeedPasswordforDineIN.Checked;
                    dt_appsetting.Rows[0]["OnceNeedPasswordForDineIn"] = this.chkOncePasswordforDineIN.Checked;
                    GlobalConstants.blnOnceNeedPasswordForDineIn = this.chkOncePasswordforDineIN.Checked;
                    dt_appsetting.Rows[0]["AddTaxForDineInOnly"] = this.chkAddTaxForDineIn.Checked;
                    GlobalConstants.blnAddTaxForDineInOnly = this.chkAddTaxForDineIn.Checked;

                    // Voided-item font sizes must be integers. The first bad one throws and skips
                    // every later column.
                    dt_appsetting.Rows[0][GlobalConstants.FONT_SIZE_FOR_VOIDED_EN] = Convert.ToInt32(this.txtVoidedFontEn.Text);
                    CNN.fontSizeForVoidedEn = Convert.ToInt32(this.txtVoidedFontEn.Text);

                    dt_appsetting.Rows[0][GlobalConstants.FONT_SIZE_FOR_VOIDED_CN] = Convert.ToInt32(this.txtVoidedFontCn.Text);
                    CNN.fontsizeForVoidedCn = Convert.ToInt32(this.txtVoidedFontCn.Text);

                    // GST and PST are parsed as doubles and stored as typed. For example, 5 stays
                    // 5, with no division by 100.
                    dt_appsetting.Rows[0][GlobalConstants.GST_TAX] = Convert.ToDouble(this.boxGST.Text);
                    CNN.GstTax = Convert.ToDouble(this.boxGST.Text);
                    dt_appsetting.Rows[0][GlobalConstants.PST_TAX] = Convert.ToDouble(this.boxPST.Text);
                    CNN.PstTax = Convert.ToDouble(this.boxPST.Text);

                    dt_appsetting.Rows[0][GlobalConstants.PRE_DELIVERY] = Convert.ToString(this.boxPreDelivery.Text);
                    CNN.OrderPre[0] = Convert.ToString(this.boxPreDelivery.Text);
                    dt_appsetting.Rows[0][GlobalConstants.PRE_DINEIN] = Convert.ToString(this.boxPreDinein.Text);
                    CNN.OrderPre[1] = Convert.ToString(this.boxPreDinein.Text);
                    dt_appsetting.Rows[0][GlobalConstants.PRE_WAIT] = Convert.ToString(this.boxPreWait.Text);
                    CNN.OrderPre[2] = Convert.ToString(this.boxPreWait.Text);
                    dt_appsetting.Rows[0][GlobalConstants.PRE_PICKUP] = Convert.ToString(this.boxPrePickup.Text);
                    CNN.OrderPre[3] = Convert.ToString(this.boxPrePickup.Text);
                    dt_appsetting.Rows[0][GlobalConstants.PRE_BUFFET] = Convert.ToString(this.boxPreBuffet.Text);
                    CNN.OrderPre[4] = Convert.ToString(this.boxPreBuffet.Text);
                    // An empty blank-line box throws here, after the order pre-texts have already
                    // been copied into CNN.OrderPre.
                    dt_appsetting.Rows[0][GlobalConstants.BLANK_NO] = Convert.ToInt32(this.boxBlankNo.Text);
                    GlobalConstants.blnBlankNo = Convert.ToInt32(this.boxBlankNo.Text);
                    try
                    {
                        // The raw text goes into the column before the parse. When the parse
                        // fails, the catch overwrites the column with the fallback.
                        dt_appsetting.Rows[0]["CheckPrintCount"] = this.txtCheckCount.Text;
                        GlobalConstants.bteCheckPrintCount = Convert.ToInt32(this.txtCheckCount.Text);
                    }
                    catch (Exception)
                    {
                        // A check print count that cannot be parsed falls back to 1 in both the
                        // file and the global.
                        dt_appsetting.Rows[0]["CheckPrintCount"] = 1;
                        GlobalConstants.bteCheckPrintCount = 1;
                    }
                    try
                    {
                        // Both assignments parse the same text, so either both succeed or the
                        // catch sets both.
                        dt_appsetting.Rows[0]["EnglishFontSizeInPackage"] = Convert.ToInt32(this.txtPackEnSize.Text);
                        GlobalConstants.intEnglishFontSizeInPackage = Convert.ToInt32(txtPackEnSize.Text);
                    }
                    catch (Exception)
                    {
                        // A package font size that cannot be parsed falls back to 10.
                        dt_appsetting.Rows[0]["EnglishFontSizeInPackage"] = 10;
                        GlobalConstants.intEnglishFontSizeInPackage = 10;
                    }
                    // Whichever radio button is checked supplies the stored text. Exactly one is
                    // checked because they share GroupBox3.
                    if (rbTip.Checked == true)
                    {
                        // The visible radio text is stored as the tip label. On load, only an
                        // exact "Tip" reselects rbTip; any other stored text selects gratuity.
                        dt_appsetting.Rows[0]["TextForTip"] = this.rbTip.Text;
                        GlobalConstants.txtTip = this.rbTip.Text;
                    }
                    else
                    {
                        dt_appsetting.Rows[0]["TextForTip"] = this.rbGratuity.Text;
                        GlobalConstants.txtTip = this.rbGratuity.Text;
                    }

                    // The daily start number must be a positive integer. Non-numeric text, zero or
                    // a negative value all become 1.
                    if (GlobalFunctions.IsNumeric(txtStartNo.Text))
                    {
                        // Example: 25 stores 25, while 0 and -3 both store 1.
                        if (Convert.ToInt32(txtStartNo.Text) > 0)
                        {
                            CNN.intStartNoEveryday = Convert.ToInt32(txtStartNo.Text);
                            dt_appsetting.Rows[0]["StartNoEveryday"] = CNN.intStartNoEveryday;
                        }
                        else
                        {
                            CNN.intStartNoEveryday = 1;
                            dt_appsetting.Rows[0]["StartNoEveryday"] = 1;
                        }
                    }
                    else
                    {
                        CNN.intStartNoEveryday = 1;
                        dt_appsetting.Rows[0]["StartNoEveryday"] = 1;
                    }
                }
                else
                {
                    // When the file has no appsetting row, only three values are added by
                    // column name. None of the other settings in the block above are written to the
                    // file or to the globals on this path.
                    DataRow newAppRow = dt_appsetting.NewRow();
                    newAppRow["payWarning"] = this.chkPayWarning.Checked;
                    newAppRow["voidCCTranxWithInvalidZIP"] = chkVoidInvalidZIP.Checked;
                    newAppRow["ShowInvoiceNumbInReport"] = chkShowInvoiceInReports.Checked;
                    dt_appsetting.Rows.Add(newAppRow);
                }
                // Clears the row states of the appsetting table before the write.
                dt_appsetting.AcceptChanges();

                // Writes the XML file only after every table edit succeeded. Any exception above
                // skips this write and the CNN send/pay flags below, and shows the setting.xml
                // message.
                GlobalFunctions.SafeSettingXmlWrite(ds_settings, false);

                // These CNN flags change only after a successful write, so after a failure CNN
                // still holds the previous saved values.
                CNN.bSendVoidDish = this.chkSendVoidDish.Checked;
                CNN.bSendSelectedDish = this.chkSendSelectedDish.Checked;
                CNN.bSendOrderBeforeClose = this.chkSendOrderBeforeClose.Checked;

                CNN.bPayWarning = this.chkPayWarning.Checked;
                CNN.bVoidCCTranxWithInvalidZIP = this.chkVoidInvalidZIP.Checked;
                CNN.bShowInvoiceNumberInReports = this.chkShowInvoiceInReports.Checked;
            }
            catch (Exception)
            {
                MessageBox.Show("Error in saving Send Order, Show Invoice# or Pay Warning setting Datas, Check setting.xml");
            }

            //reset printis stuff.
            IDbConnection conn = null;
            // Runs even when the XML block failed, because that failure is caught and only shown
            // as a message.
            conn = GlobalLib.InitDB(CNN.GetConnectionString());
            // Reloads rate information from the database after the description update, so the rest
            // of the program sees the saved values.
            CommonBase.MainLib.loadRATEinfo(ref conn);
            // The reload connection is closed once the rate information has been read.
            conn.Close();

            // Config-store keys are saved last. A parse failure in SaveConfigKey happens after the
            // database and XML saves have already completed.
            SaveConfigKey();
            // Reached only if SaveConfigKey returns normally. A conversion error there leaves the
            // form open.
            this.Close();
        }

        /// <summary>
        /// 描述：保存ConfigKey所有的CheckBox的值
        /// </summary>
        private void SaveConfigKey()
        {
            // Works in two phases: first every CNN property is set from its control, then each
            // value is written as a string into CNN.DTconfig through ConfigKeyWriter, and
            // CNN.SaveConfig persists the table. The integer parses sit at the end of the first
            // phase, so a bad number leaves the earlier CNN flags updated but nothing written to
            // DTconfig.
            CNN.IsTaxAfterDiscount = this.IsTaxAfterDiscount.Checked;
            CNN.PayForZero = this.PayForZero.Checked;
            CNN.MustCheckInToPay = this.MustCheckInToPay.Checked;
            CNN.DeliveryKeyinAutoSetZipCode = this.DeliveryKeyinAutoSetZipCode.Checked;
            CNN.showrecieptafterconfirm = this.showrecieptafterconfirm.Checked;
            CNN.AlsoPrintAlone = this.AlsoPrintAlone.Checked;
            CNN.PrintListOnSendAll = this.PrintListOnSendAll.Checked;
            CNN.PrtUnPaid = this.PrtUnPaid.Checked;
            CNN.PrintVoidInformationToKitchen = this.PrintVoidInformationToKitchen.Checked;
            CNN.PrintCustomerInformationToKitchen = this.PrintCustomerInformationToKitchen.Checked;
            CNN.KitchenPrice = this.kitchenprice.Checked;
            CNN.PrintCheckAfterDineInSend = this.PrintCheckAfterDineInSend.Checked;
            CNN.PrintCheckReturnToMain = this.PrintCheckReturnToMain.Checked;
            CNN.ShowPaidInPackager = this.ShowPaidInPackager.Checked;
            CNN.NotPrintNameOfRestaurant = this.NotPrintNameOfRestaurant.Checked;
            CNN.IsDirectPayWithoutPrintingPackage =this.IsDirectPayWithoutPrintingPackage.Checked;
            CNN.IsBarCode = this.IsBarCode.Checked;
            // Stored as the strings "true"/"false" because ShowConfigKey compares against "true"
            // when loading.
            CNN.TipByAmountOrPercentage = this.TipByAmountOrPercentage.Checked ? "true" : "false";
            CNN.DineInPartyAutoTip = this.DineInPartyAutoTip.Checked;
            CNN.PrintCheckNeedPassword = this.PrintCheckNeedPassword.Checked;
            CNN.PasswordForEachPay = this.PasswordForEachPay.Checked;
            CNN.IsWaiterTempCashier = this.IsWaiterTempCashier.Checked;
            CNN.EatInNeedPassword = this.EatInNeedPassword.Checked;
            CNN.ChangeOrderNeedAdmin = this.ChangeOrderNeedAdmin.Checked;
            CNN.CashierEditOrder = this.CashierEditOrder.Checked;
            CNN.IncomeReportPrintCurrentTime = this.IncomeReportPrintCurrentTime.Checked;
            CNN.NotPrtRestNameAddr = this.NotPrtRestNameAddr.Checked;
            CNN.PrtOtherReport = this.PrtOtherReport.Checked;
            CNN.ShowPaidInOrderList = this.ShowPaidInOrderList.Checked;
            CNN.DeliveryFeeMustNotZero = this.DeliveryFeeMustNotZero.Checked;
            CNN.ExitNeedAdminPassword = this.ExitNeedAdminPassword.Checked;
            CNN.DisableCoupon = this.DisableCoupon.Checked;
            CNN.IsDirectSplitByDish = this.IsDirectSplitByDish.Checked;            
            CNN.NotShowOrderTypeInOrderList=this.NotShowOrderTypeInOrderList.Checked;
            CNN.ShowVoidOrderInPayMenu = this.ShowVoidOrderInPayMenu.Checked;
            CNN.ShowVoidMenuInitPay=this.ShowVoidMenuInitPay.Checked;
            CNN.ManCashier=this.ManCashier.Checked;
            CNN.ShowWaiterInManageOrder = this.ShowWaiterInManageOrder.Checked;
            // Convert.ToInt32 throws for non-integer text such as 1.5, which ends SaveConfigKey
            // before any SetValue call.
            CNN.VIPPointSetting = Convert.ToInt32(this.VIPPointSetting.Text);
            CNN.KitchenPrintCount = Convert.ToInt32(KitchenPrintCount.Text);
            CNN.PackagePrintCount = Convert.ToInt32(PackagePrintCount.Text);
            CNN.WaitPackagePrintCount = Convert.ToInt32(WaitPackagePrintCount.Text);
            CNN.DeliveryPackagePrintCount = Convert.ToInt32(DeliveryPackagePrintCount.Text);
            CNN.PackagePrintLanguage = Convert.ToInt32(PackagePrintLanguage.Text);
            // The delivery fee may hold decimals, so it is parsed as a double rather than an int.
            CNN.DefaultDeliveryFee = Convert.ToDouble(DefaultDeliveryFee.Text);
            CNN.GiftCardVersion = Convert.ToInt32(GiftCardVersion.Text);
            CNN.CouponVersion = Convert.ToInt32(CouponVersion.Text);
            CNN.SignatureBottom = SignatureBottom.Checked;
            // Trim removes leading and trailing spaces only. Inner spaces are kept.
            CNN.SpecialStyle = txtSpecialStyle.Text.Trim();
            CNN.PasswordForGiftCard = PasswordForGiftCard.Checked;
            CNN.EmpReportTipForServer= EmpReportTipForServer.Checked;
            CNN.EmpReportTipForServerPcent = EmpReportTipForServerPcent.Text;
            CNN.SaveAllEditCustName = this.SaveAllEditCustName.Checked;

            // One writer serves all keys. It holds no state and edits CNN.DTconfig directly.
            ConfigKeyWriter _configOperation = new ConfigKeyWriter();
            // Booleans are lowercased so that string comparisons against "true" on load match.
            _configOperation.SetValue("IsTaxAfterDiscount", CNN.IsTaxAfterDiscount.ToString().ToLower());
            _configOperation.SetValue("PayForZero", CNN.PayForZero.ToString().ToLower());
            _configOperation.SetValue("MustCheckInToPay", CNN.MustCheckInToPay.ToString().ToLower());
            _configOperation.SetValue("DeliveryKeyinAutoSetZipCode", CNN.DeliveryKeyinAutoSetZipCode.ToString().ToLower());
            _configOperation.SetValue("showrecieptafterconfirm", CNN.showrecieptafterconfirm.ToString().ToLower());
            _configOperation.SetValue("AlsoPrintAlone", CNN.AlsoPrintAlone.ToString().ToLower());
            _configOperation.SetValue("PrintListOnSendAll", CNN.PrintListOnSendAll.ToString().ToLower());
            // The trailing space in this key and in the print-count keys below is removed by Trim
            // inside SetValue, so they match the untrimmed names.
            _configOperation.SetValue("PrtUnPaid ", CNN.PrtUnPaid.ToString().ToLower());
            _configOperation.SetValue("PrintVoidInformationToKitchen", CNN.PrintVoidInformationToKitchen.ToString().ToLower());
            _configOperation.SetValue("PrintCustomerInformationToKitchen", CNN.PrintCustomerInformationToKitchen.ToString().ToLower());
            _configOperation.SetValue("kitchenprice", CNN.KitchenPrice.ToString().ToLower());
            _configOperation.SetValue("PrintCheckAfterDineInSend", CNN.PrintCheckAfterDineInSend.ToString().ToLower());
            _configOperation.SetValue("PrintCheckReturnToMain", CNN.PrintCheckReturnToMain.ToString().ToLower());
            _configOperation.SetValue("ShowPaidInPackager", CNN.ShowPaidInPackager.ToString().ToLower());
            _configOperation.SetValue("NotPrintNameOfRestaurant", CNN.NotPrintNameOfRestaurant.ToString().ToLower());
            _configOperation.SetValue("IsDirectPayWithoutPrintingPackage", CNN.IsDirectPayWithoutPrintingPackage.ToString().ToLower());
            // The value is already lowercase "true" or "false", so ToLower leaves it unchanged.
            _configOperation.SetValue("TipByAmountOrPercentage", CNN.TipByAmountOrPercentage.ToString().ToLower());
            _configOperation.SetValue("DineInPartyAutoTip", CNN.DineInPartyAutoTip.ToString().ToLower());
            _configOperation.SetValue("IsBarCode", CNN.IsBarCode.ToString().ToLower());
            _configOperation.SetValue("PrintCheckNeedPassword", CNN.PrintCheckNeedPassword.ToString().ToLower());
            _configOperation.SetValue("PasswordForEachPay", CNN.PasswordForEachPay.ToString().ToLower());
            _configOperation.SetValue("IsWaiterTempCashier", CNN.IsWaiterTempCashier.ToString().ToLower());
            _configOperation.SetValue("EatInNeedPassword", CNN.EatInNeedPassword.ToString().ToLower());
            _configOperation.SetValue("ChangeOrderNeedAdmin", CNN.ChangeOrderNeedAdmin.ToString().ToLower());
            _configOperation.SetValue("CashierEditOrder", CNN.CashierEditOrder.ToString().ToLower());
            _configOperation.SetValue("IncomeReportPrintCurrentTime", CNN.IncomeReportPrintCurrentTime.ToString().ToLower());
            _configOperation.SetValue("NotPrtRestNameAddr", CNN.NotPrtRestNameAddr.ToString().ToLower());
            _configOperation.SetValue("PrtOtherReport", CNN.PrtOtherReport.ToString().ToLower());
            _configOperation.SetValue("ShowPaidInOrderList", CNN.ShowPaidInOrderList.ToString().ToLower());
            _configOperation.SetValue("DeliveryFeeMustNotZero", CNN.DeliveryFeeMustNotZero.ToString().ToLower());
            _configOperation.SetValue("ExitNeedAdminPassword", CNN.ExitNeedAdminPassword.ToString().ToLower());
            _configOperation.SetValue("DisableCoupon", CNN.DisableCoupon.ToString().ToLower());
            _configOperation.SetValue("IsDirectSplitByDish", CNN.IsDirectSplitByDish.ToString().ToLower());
            _configOperation.SetValue("NotShowOrderTypeInOrderList",CNN.NotShowOrderTypeInOrderList.ToString().ToLower());
            _configOperation.SetValue("ShowVoidOrderInPayMenu", CNN.ShowVoidOrderInPayMenu.ToString().ToLower());
            _configOperation.SetValue("ShowVoidMenuInitPay", CNN.ShowVoidMenuInitPay.ToString().ToLower());
            _configOperation.SetValue("ManCashier", CNN.ManCashier.ToString().ToLower());
            _configOperation.SetValue("ShowWaiterInManageOrder",CNN.ShowWaiterInManageOrder.ToString().ToLower());
            // Numeric values are written with plain ToString and no lowercasing.
            _configOperation.SetValue("VIPPointSetting", CNN.VIPPointSetting.ToString());
            _configOperation.SetValue("KitchenPrintCount ", CNN.KitchenPrintCount.ToString());
            _configOperation.SetValue("PackagePrintCount ", CNN.PackagePrintCount.ToString());
            _configOperation.SetValue("DeliveryPackagePrintCount ", CNN.DeliveryPackagePrintCount.ToString());
            _configOperation.SetValue("PackagePrintLanguage", CNN.PackagePrintLanguage.ToString());
            _configOperation.SetValue("WaitPackagePrintCount", CNN.WaitPackagePrintCount.ToString());
            _configOperation.SetValue("DefaultDeliveryFee", CNN.DefaultDeliveryFee.ToString());
            _configOperation.SetValue("GiftCardVersion", CNN.GiftCardVersion.ToString());
            _configOperation.SetValue("CouponVersion", CNN.CouponVersion.ToString());
            // Boolean.ToString without ToLower gives True or False, as with PasswordForGiftCard
            // and SaveAllEditCustName below.
            _configOperation.SetValue("SignatureBottom", CNN.SignatureBottom.ToString());
            _configOperation.SetValue("SpecialStyle", CNN.SpecialStyle.ToString());            
            _configOperation.SetValue("PasswordForGiftCard", CNN.PasswordForGiftCard.ToString());
            _configOperation.SetValue("EmpReportTipForServer", CNN.EmpReportTipForServer.ToString().ToLower());
            // ToLower is applied to this free-text percentage too, so any letters typed in it are
            // stored in lowercase.
            _configOperation.SetValue("EmpReportTipForServerPcent", CNN.EmpReportTipForServerPcent.ToString().ToLower());
            _configOperation.SetValue("SaveAllEditCustName",CNN.SaveAllEditCustName.ToString());
            // The rates as percentages, as the start reads them back (TAX..TAX3).
            _configOperation.SetValue("TAX", (CNN.TAX * 100).ToString());
            _configOperation.SetValue("TAX1", (CNN.TAX1 * 100).ToString());
            _configOperation.SetValue("TAX2", (CNN.TAX2 * 100).ToString());
            _configOperation.SetValue("TAX3", (CNN.TAX3 * 100).ToString());
            // Saved as "R,G,B", for example "255,255,224". The load code splits on commas and
            // needs exactly three parts.
            CNN.DineTableOrderColor= this.useColor.BackColor.R.ToString() +","+this.useColor.BackColor.G.ToString()+","+this.useColor.BackColor.B.ToString();
            _configOperation.SetValue("DineTableOrderColor", CNN.DineTableOrderColor);
            // Until this call, the SetValue edits above exist only in the in-memory DTconfig
            // table.
            CNN.SaveConfig();
        }

        /// <summary>
        /// Sets keys in the loaded settings (CNN.DTconfig), where CNN.config reads them, adding a
        /// key Config.db has none of; CNN.SaveConfig() then writes them to Config.db.
        /// </summary>
        private class ConfigKeyWriter
        {
            /// <summary>
            /// Looks the key up with a DataTable.Select filter on the trimmed key and updates the
            /// first match. When none matches, it creates a row with configtype, manage and isbool
            /// set to 0 and adds it before setting the value. Example: SetValue("KitchenPrintCount
            /// ", "2") trims to KitchenPrintCount, finds its row and stores "2".
            /// </summary>
            public void SetValue(string key, string value)
            {
                DataRow[] rows = CNN.DTconfig.Select("configkey='" + key.Trim() + "'");
                DataRow row = rows.Length > 0 ? rows[0] : CNN.DTconfig.NewRow();
                if (rows.Length == 0)
                {
                    row["configkey"] = key.Trim();
                    row["configtype"] = 0;
                    row["manage"] = 0;
                    row["isbool"] = 0;
                    // The row is added before configvalue is set. The assignment below goes to the
                    // same row object, so the value still lands in the table.
                    CNN.DTconfig.Rows.Add(row);
                }
                row["configvalue"] = value;
            }
        }

        /// <summary>
        /// Creates the pinpad object and opens its setup with argument 0. The returned code decides
        /// which message is shown.
        /// </summary>
        private void btnSetupPinpad_Click(object sender, System.EventArgs e)
        {
            PINPadDevice.PINPad pinpad = new PINPadDevice.PINPadClass();
            int rslt = pinpad.EditSetup(0);
            // A result of 0 is treated as success, and only then is the device's result message
            // shown.
            if (rslt == 0)
            {
                MessageBox.Show("Save PINPad device setup: " + pinpad.GetResultMessage(rslt));
            }
            else
            {
                MessageBox.Show("Failed saving PINPad device setup!", "", System.Windows.Forms.MessageBoxButtons.OK);
            }
        }

        private void txtPicLocation_TextChanged(System.Object sender, System.EventArgs e)
        {
        }

        private void txtPicLocation_Validated(System.Object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// The advanced package window is shown modally and disposed after it closes, so no state
        /// from it stays on this form.
        /// </summary>
        private void btnAdvanced_Click(object sender, EventArgs e)
        {
            // The advanced package window needs at least one configured printer, so it is not
            // opened when the printer table is null or empty.
            if (CNN.printertb == null || CNN.printertb.Rows.Count == 0)
            {
                MessageBox.Show("There are no printers set up on your computer!" + GlobalConstants.CRLF + "Please add printers first!");
                return;
            }
            frmAdvPackage frm = new frmAdvPackage();
            frm.ShowDialog();
            frm.Dispose();
        }

        private void CheckBox1_CheckedChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Dine-in "no password" and "password once" are kept mutually exclusive. Unchecking the
        /// other box re-enters its handler, which does nothing when unchecked, so the two handlers
        /// do not loop.
        /// </summary>
        private void chkNoNeedPasswordforDineIN_CheckedChanged(object sender, EventArgs e)
        {
            if (chkNoNeedPasswordforDineIN.Checked == true)
            {
                chkOncePasswordforDineIN.Checked = false;
            }
        }

        /// <summary>
        /// The mirror of the rule above: checking "password once" clears "no password".
        /// </summary>
        private void chkOncePasswordforDineIN_CheckedChanged(object sender, EventArgs e)
        {
            if (chkOncePasswordforDineIN.Checked == true)
            {
                chkNoNeedPasswordforDineIN.Checked = false;
            }
        }

        private void chkPwForOperation_CheckedChanged(object sender, EventArgs e)
        {

        }

        private void chkneedadminPasswordfordiscount_CheckedChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Shows the zip setting window modally and disposes it. chkZipCity on this form is saved
        /// separately through the XML file.
        /// </summary>
        private void Button1_Click(object sender, EventArgs e)
        {
            frmZipSetting frm = new frmZipSetting();
            frm.ShowDialog();
            frm.Dispose();
        }

        private void checkAdjustPrice_CheckedChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// When Load sets Checked, this fires only if the value actually changes, which is why Load
        /// also sets Enabled itself.
        /// </summary>
        private void ckbTodaysIDPrt_CheckedChanged(object sender, EventArgs e)
        {
            txtTodaysIDPrt.Enabled = ckbTodaysIDPrt.Checked;
        }

        private void chkPrintOrderIDInCredit_CheckedChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// The dialog starts from the saved CNN value, not from the button's current color. A color
        /// picked earlier in the same session but not yet saved is not the starting point.
        /// </summary>
        private void useColor_Click(object sender, EventArgs e)
        {
            ColorDialog colorDialog = new ColorDialog();
            colorDialog.FullOpen = true;
            // Seeds the dialog with the saved color under the same parsing rule as ShowConfigKey.
            // The choice is only kept on the button and is persisted when SaveConfigKey runs on
            // OK.
            if (CNN.DineTableOrderColor.Length > 4)
            {
                String[] clr_string = CNN.DineTableOrderColor.Split(",".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                if (clr_string.Length == 3)
                {
                    int ss1 = Convert.ToInt32(clr_string[0]);
                    int ss2 = Convert.ToInt32(clr_string[1]);
                    int ss3 = Convert.ToInt32(clr_string[2]);
                    colorDialog.Color = Color.FromArgb(ss1,ss2,ss3);
                }
                else
                {
                    colorDialog.Color = Color.LightYellow;
                }
            }
            else
            {
                colorDialog.Color = Color.LightYellow;
            }
            DialogResult result = colorDialog.ShowDialog();
            // Cancelling the dialog leaves the button color, and so the value SaveConfigKey would
            // write, unchanged.
            if (result == DialogResult.OK)
            {
                Color c = colorDialog.Color;
                this.useColor.BackColor = c;
            }
        }

        /// <summary>
        /// Shows the printer setup window modally and disposes it when it closes.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            frmPSetup frm = new frmPSetup();
            frm.ShowDialog();
            frm.Dispose();
        }
    }
}

using System.Windows.Forms;
using NorraRo.PosControl;

namespace NorraRo
{
	public partial class frmCustOrder : Form
	{
		private Button btExit;

		private Panel palSection;

		private Panel palCata;

		private Panel Pnlist;

		private Label lbinfo;

		private Label lbOrderType;

		internal Button bnsendall;

		private Button bndn;

		private Button bnUp;

		private Panel palPrice;

		internal Label ltTax;

		private Label lbconclusion;

		internal Label ltTip;

		internal Label ltSubtotal;

		internal Label ltTotal;

		internal Label lblTipDel;

		internal Label lblTax;

		internal Label lblSubtotal;

		private Button bnnecat;

		private Button bnpvcat;

		internal Panel plSubMenu;

		internal Button bnnemenu;

		internal Button bnpvmenu;

		internal Button btnSpNextPage;

		internal Button btnSpPrevPage;

		private Label lbItems;

		private Panel palQcash;

		private Panel palShow;

		internal Button btOp;

		internal Button btNewOrder;

		internal Label ltdcharge;

		internal Label ltDisc;

		internal Label lblDiscountNew;

		internal Label lblDelievery;

		internal RadioButton rdPrev;

		internal RadioButton rdKeyed;

		internal RadioButton rdswiped;

		internal RadioButton radioButton1;

		internal RadioButton radioButton2;

		internal RadioButton radioButton3;

		internal CheckBox chkPaytaxable;

		private Label lbMini;

		private Label lbWaiter;

		private GroupBox gbOrderType;

		private Label label1;

		private PictureBox pictCustomer;

		private Panel PnListbk;

		private Timer timertable;

		private Timer AutoClose;

		private Panel palMenu;

		private Button bn1;

		private Button bn4;

		private Button bn3;

		private Button bn2;

		private Button bn36;

		private Button bn35;

		private Button bn34;

		private Button bn33;

		private Button bn32;

		private Button bn31;

		private Button bn30;

		private Button bn29;

		private Button bn28;

		private Button bn27;

		private Button bn26;

		private Button bn25;

		private Button bn24;

		private Button bn23;

		private Button bn22;

		private Button bn21;

		private Button bn20;

		private Button bn19;

		private Button bn18;

		private Button bn17;

		private Button bn16;

		private Button bn15;

		private Button bn14;

		private Button bn13;

		private Button bn12;

		private Button bn11;

		private Button bn10;

		private Button bn9;

		private Button bn8;

		private Button bn7;

		private Button bn6;

		private Button bn5;

		private Button bn0;

		private Button bn43;

		private Button bn42;

		private Button bn41;

		private Button bn40;

		private Button bn39;

		private Button bn38;

		private Button bn37;

		internal RadioButton Section1;

		internal RadioButton Section0;

		internal RadioButton Section11;

		internal RadioButton Section10;

		internal RadioButton Section9;

		internal RadioButton Section8;

		internal RadioButton Section7;

		internal RadioButton Section6;

		internal RadioButton Section5;

		internal RadioButton Section4;

		internal RadioButton Section3;

		internal RadioButton Section2;

		internal RadioButton Ca1;

		internal RadioButton Ca0;

		internal RadioButton Ca17;

		internal RadioButton Ca16;

		internal RadioButton Ca15;

		internal RadioButton Ca14;

		internal RadioButton Ca13;

		internal RadioButton Ca12;

		internal RadioButton Ca11;

		internal RadioButton Ca10;

		internal RadioButton Ca9;

		internal RadioButton Ca8;

		internal RadioButton Ca7;

		internal RadioButton Ca6;

		internal RadioButton Ca5;

		internal RadioButton Ca4;

		internal RadioButton Ca3;

		internal RadioButton Ca2;

		internal RadioButton Ca25;

		internal RadioButton Ca24;

		internal RadioButton Ca23;

		internal RadioButton Ca22;

		internal RadioButton Ca21;

		internal RadioButton Ca20;

		internal RadioButton Ca19;

		internal RadioButton Ca18;

		internal RadioButton Ca33;

		internal RadioButton Ca32;

		internal RadioButton Ca31;

		internal RadioButton Ca30;

		internal RadioButton Ca29;

		internal RadioButton Ca28;

		internal RadioButton Ca27;

		internal RadioButton Ca26;

		private Panel palQuickSp;

		private Button BnAddOne;

		private Button BnMinsOne;

		private Panel palSpecialList;

		private Button btsplistnx;

		private Button btsplistpv;

		private Label spListDishName;

		internal Button spListHide;

		private GroupBox SpecialList;

		private TextBox txtPayInput;

		private Timer timerCata;

		private Button button2;

		private CheckBox ChShowID;

		private PosControl.myCheckBox myCheckBox1;

		private Label label2;

		private PosControl.myCheckBox myCheckBox2;

		private Label label3;

		private Label label4;

		private PosControl.myCheckBox myCheckBox3;

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}

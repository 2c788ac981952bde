/*
 * Lets the user attach special requests to the order's selected dishes, which are the rows of
 * Temp.OrderDetailTemp marked clicked and not finished. On load it draws the receipt, then shows
 * the current dish's requests from Temp.MenuItemSpecialTable as a paged 4 by 8 grid of buttons in
 * pnMenuItemSp. Clicking a button stores its special id in quickid and pops up gbAddSpecial at the
 * pointer. Picking a method there sets the field method and sometimes shows the price panel
 * pnPrice first. The choice then goes through addItemSpRequest, addsptodishs and addsptodish,
 * which write rows keyed by (dish index, special id) into Temp.SpecialDetailTemp. Each dish's fee
 * is then recomputed from those rows, and its clicked flags are reset.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using CommonBase;

namespace NorraRo
{
	/// <summary>
	/// Inherits the receipt, quantity, request, checkout and back buttons from frmCheck. The
	/// designer only moves or renames some of them, and OnButtonBackClick is overridden below.
	/// </summary>
	public class frmSpecialRequest : frmCheck
	{
		#region ATTRIBUTE

        /// <summary>
        /// One-based page of the request grid. Only the prev and next page handlers change it, and
        /// myData is redrawn with it.
        /// </summary>
        int SpMenuPageNum = 1;
        int SpCatPageNum = 1;

		/// <summary>
		/// Dish indexes handed in through getload. SPbutton_click and getcolor(spid) apply to or
		/// read from these dishes.
		/// </summary>
		private ArrayList dishindexlist;
		/// <summary>
		/// Method id picked in the popup: 0 REMOVE, 1 ADD, 2 MORE, 3 SUB, 4 LESS, 5 NO, 6 WITH, 7
		/// ONLY, 8 EMPTY. It is set by the handlers before addItemSpRequest reads it.
		/// </summary>
		private int method;
		private frmSpecial frmspobj;
		/// <summary>
		/// Written into the oid column of each special detail row that addsptodish adds or updates.
		/// </summary>
		int OrderID;
		private bool exitstatus;
        protected int twidth = 96;
        protected int theight = 48;
        /// <summary>
        /// Special id of the last clicked request button, parsed from its Name. Every method
        /// handler passes it on, so a request button must be clicked before any method.
        /// </summary>
        int quickid;
        /// <summary>
        /// Price picked on the price panel, or 0 when a handler resets it. addsptodishs reads it to
        /// override or replace the price it looked up in its local sngprice.
        /// </summary>
        double sngPrice;

        /// <summary>
        /// The current dish's request rows, kept so that the page buttons redraw the same set with
        /// a new page number.
        /// </summary>
        DataRow[] myData;
        /// <summary>
        /// The request button that opened the popup. addItemSpRequest turns it LawnGreen when a
        /// method is chosen.
        /// </summary>
        private Button currentButton;

		/// <summary>
		/// Background per method id, indexed in SPbutton_click.
		/// </summary>
		Color[] colors = {Color.LightCyan,Color.LightSteelBlue,Color.Orchid,Color.Lime, 
							 Color.PapayaWhip,Color.LightPink,Color.LightSalmon,Color.Gold,Color.DodgerBlue, Color.NavajoWhite};	

        /// <summary>
        /// Set to a category filter at the end of OnFormLoad and cleared by getload. showspecial
        /// filters on its own parameter of the same name, not on this field.
        /// </summary>
        private string filter = string.Empty;
        /// <summary>
        /// Quantity given to the second constructor, or 1 with the default one.
        /// </summary>
        double _qty = 1;
		#endregion

		#region CONSTRUCT ENV
		private System.ComponentModel.Container components = null;
		#endregion

        #region CONSTRUCT ENV
		public frmSpecialRequest()
		{
			//
			// Windows Form Designer support
			//
			InitializeComponent();

		}

        public frmSpecialRequest(double Qty)
        {
            //
            // Windows Form Designer support
            //
            InitializeComponent();
            _qty = Qty;
        }
		#endregion
		
		#region CONTROLLER
		/// <summary>
		/// Disposes the designer container only when called from Dispose(), then lets the base form
		/// release the rest.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion
		#region Windows Form Designer generated code
		internal System.Windows.Forms.GroupBox gbAddSpecial;
		internal System.Windows.Forms.Button bnSpecialAMOUNT;
		internal System.Windows.Forms.RadioButton rtbEmpty;
		internal System.Windows.Forms.Button bnSpecialPrice;
        protected System.Windows.Forms.Button btnSpNextPage;
        protected System.Windows.Forms.Button btnSpPrevPage;
		internal System.Windows.Forms.Button Button1;
		internal System.Windows.Forms.Button btnSpCatPrev;
		internal System.Windows.Forms.Button Button2;
		internal System.Windows.Forms.Label lbmixcolor;
		internal System.Windows.Forms.RadioButton rtbOnly;
		internal System.Windows.Forms.RadioButton rtbsub2;
		internal System.Windows.Forms.RadioButton rtbsub;
		internal System.Windows.Forms.RadioButton rtbw;
		internal System.Windows.Forms.RadioButton rdnormal;
		internal System.Windows.Forms.RadioButton rtbAdd;
		internal System.Windows.Forms.RadioButton rtbadd2;
        protected System.Windows.Forms.Panel pnMenuItemSp;
		internal System.Windows.Forms.RadioButton rtbadd3;
		internal System.Windows.Forms.Button btnSpCatNext;
		internal System.Windows.Forms.Button bnShowall;
		internal System.Windows.Forms.Button bncancel;
		internal System.Windows.Forms.Button btremove;
		internal System.Windows.Forms.Button btnclose;
		internal System.Windows.Forms.RadioButton rtbCancel;
		internal System.Windows.Forms.Panel pnPrice;
		internal System.Windows.Forms.RadioButton RadioButton7;
		internal System.Windows.Forms.RadioButton rb1;
		internal System.Windows.Forms.RadioButton rb2;
		internal System.Windows.Forms.RadioButton rb3;
		internal System.Windows.Forms.RadioButton rb4;
		internal System.Windows.Forms.RadioButton rb5;
		internal System.Windows.Forms.RadioButton rb6;
        protected System.Windows.Forms.Button btnAdditional;

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.btnSpNextPage = new System.Windows.Forms.Button();
			this.btnSpPrevPage = new System.Windows.Forms.Button();
			this.gbAddSpecial = new System.Windows.Forms.GroupBox();
			this.rtbCancel = new System.Windows.Forms.RadioButton();
			this.bnShowall = new System.Windows.Forms.Button();
			this.bncancel = new System.Windows.Forms.Button();
			this.btremove = new System.Windows.Forms.Button();
			this.btnclose = new System.Windows.Forms.Button();
			this.btnSpCatNext = new System.Windows.Forms.Button();
			this.rdnormal = new System.Windows.Forms.RadioButton();
			this.rtbAdd = new System.Windows.Forms.RadioButton();
			this.rtbadd2 = new System.Windows.Forms.RadioButton();
			this.rtbadd3 = new System.Windows.Forms.RadioButton();
			this.bnSpecialAMOUNT = new System.Windows.Forms.Button();
			this.rtbEmpty = new System.Windows.Forms.RadioButton();
			this.bnSpecialPrice = new System.Windows.Forms.Button();
			this.Button1 = new System.Windows.Forms.Button();
			this.Button2 = new System.Windows.Forms.Button();
			this.lbmixcolor = new System.Windows.Forms.Label();
			this.rtbOnly = new System.Windows.Forms.RadioButton();
			this.rtbsub2 = new System.Windows.Forms.RadioButton();
			this.rtbsub = new System.Windows.Forms.RadioButton();
			this.rtbw = new System.Windows.Forms.RadioButton();
			this.btnSpCatPrev = new System.Windows.Forms.Button();
			this.pnMenuItemSp = new System.Windows.Forms.Panel();
			this.pnPrice = new System.Windows.Forms.Panel();
			this.RadioButton7 = new System.Windows.Forms.RadioButton();
			this.rb6 = new System.Windows.Forms.RadioButton();
			this.rb5 = new System.Windows.Forms.RadioButton();
			this.rb4 = new System.Windows.Forms.RadioButton();
			this.rb3 = new System.Windows.Forms.RadioButton();
			this.rb2 = new System.Windows.Forms.RadioButton();
			this.rb1 = new System.Windows.Forms.RadioButton();
			this.btnAdditional = new System.Windows.Forms.Button();
			this.gbAddSpecial.SuspendLayout();
			this.pnPrice.SuspendLayout();
			this.SuspendLayout();
			// 
			// btnDelete
			// 
			this.btnDelete.Location = new System.Drawing.Point(872, 56);
			this.btnDelete.Name = "btnDelete";
			// 
			// GroupBox4
			// 
			this.GroupBox4.Name = "GroupBox4";
			// 
			// lbpayment
			// 
			this.lbpayment.Name = "lbpayment";
			// 
			// btnCancel
			// 
			this.btnCancel.Name = "btnCancel";
			// 
			// btnQty
			// 
			this.btnQty.Location = new System.Drawing.Point(872, 160);
			this.btnQty.Name = "btnQty";
			// 
			// btnRequest
			// 
			this.btnRequest.Location = new System.Drawing.Point(872, 264);
			this.btnRequest.Name = "btnRequest";
			// 
			// btnCheckout
			// 
			this.btnCheckout.Name = "btnCheckout";
			// 
			// btnBack
			// 
			this.btnBack.Name = "btnBack";
			this.btnBack.Text = "Back to submenu";
			// 
			// btnContinue
			// 
			this.btnContinue.Name = "btnContinue";
			// 
			// btnSpNextPage
			// 
			this.btnSpNextPage.BackColor = System.Drawing.Color.BurlyWood;
			this.btnSpNextPage.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold);
			this.btnSpNextPage.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.btnSpNextPage.Location = new System.Drawing.Point(336, 632);
			this.btnSpNextPage.Name = "btnSpNextPage";
			this.btnSpNextPage.Size = new System.Drawing.Size(112, 48);
			this.btnSpNextPage.TabIndex = 74;
			this.btnSpNextPage.Text = "=>";
			this.btnSpNextPage.Visible = false;
			this.btnSpNextPage.Click += new System.EventHandler(this.btnSpNextPage_Click);
			// 
			// btnSpPrevPage
			// 
			this.btnSpPrevPage.BackColor = System.Drawing.Color.BurlyWood;
			this.btnSpPrevPage.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold);
			this.btnSpPrevPage.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.btnSpPrevPage.Location = new System.Drawing.Point(8, 632);
			this.btnSpPrevPage.Name = "btnSpPrevPage";
			this.btnSpPrevPage.Size = new System.Drawing.Size(112, 48);
			this.btnSpPrevPage.TabIndex = 73;
			this.btnSpPrevPage.Text = "<=";
			this.btnSpPrevPage.Visible = false;
			this.btnSpPrevPage.Click += new System.EventHandler(this.btnSpPrevPage_Click);
			// 
			// gbAddSpecial
			// 
			this.gbAddSpecial.Controls.Add(this.rtbCancel);
			this.gbAddSpecial.Controls.Add(this.bnShowall);
			this.gbAddSpecial.Controls.Add(this.bncancel);
			this.gbAddSpecial.Controls.Add(this.btremove);
			this.gbAddSpecial.Controls.Add(this.btnclose);
			this.gbAddSpecial.Controls.Add(this.btnSpCatNext);
			this.gbAddSpecial.Controls.Add(this.rdnormal);
			this.gbAddSpecial.Controls.Add(this.rtbAdd);
			this.gbAddSpecial.Controls.Add(this.rtbadd2);
			this.gbAddSpecial.Controls.Add(this.rtbadd3);
			this.gbAddSpecial.Controls.Add(this.bnSpecialAMOUNT);
			this.gbAddSpecial.Controls.Add(this.rtbEmpty);
			this.gbAddSpecial.Controls.Add(this.bnSpecialPrice);
			this.gbAddSpecial.Controls.Add(this.Button1);
			this.gbAddSpecial.Controls.Add(this.Button2);
			this.gbAddSpecial.Controls.Add(this.lbmixcolor);
			this.gbAddSpecial.Controls.Add(this.rtbOnly);
			this.gbAddSpecial.Controls.Add(this.rtbsub2);
			this.gbAddSpecial.Controls.Add(this.rtbsub);
			this.gbAddSpecial.Controls.Add(this.rtbw);
			this.gbAddSpecial.Controls.Add(this.btnSpCatPrev);
			this.gbAddSpecial.Location = new System.Drawing.Point(144, 540);
			this.gbAddSpecial.Name = "gbAddSpecial";
			this.gbAddSpecial.Size = new System.Drawing.Size(200, 272);
			this.gbAddSpecial.TabIndex = 75;
			this.gbAddSpecial.TabStop = false;
			this.gbAddSpecial.Visible = false;
			// 
			// rtbCancel
			// 
			this.rtbCancel.Appearance = System.Windows.Forms.Appearance.Button;
			this.rtbCancel.BackColor = System.Drawing.Color.BurlyWood;
			this.rtbCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.rtbCancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.rtbCancel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.rtbCancel.Location = new System.Drawing.Point(104, 208);
			this.rtbCancel.Name = "rtbCancel";
			this.rtbCancel.Size = new System.Drawing.Size(87, 44);
			this.rtbCancel.TabIndex = 90;
			this.rtbCancel.Text = "CANCEL";
			this.rtbCancel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.rtbCancel.CheckedChanged += new System.EventHandler(this.rtbCancel_CheckedChanged);
			// 
			// bnShowall
			// 
			this.bnShowall.BackColor = System.Drawing.Color.BurlyWood;
			this.bnShowall.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.bnShowall.Font = new System.Drawing.Font("Microsoft Sans Serif", 12.75F, System.Drawing.FontStyle.Bold);
			this.bnShowall.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.bnShowall.Location = new System.Drawing.Point(160, 664);
			this.bnShowall.Name = "bnShowall";
			this.bnShowall.Size = new System.Drawing.Size(100, 45);
			this.bnShowall.TabIndex = 89;
			this.bnShowall.Text = "Show All";
			this.bnShowall.Visible = false;
			// 
			// bncancel
			// 
			this.bncancel.BackColor = System.Drawing.Color.BurlyWood;
			this.bncancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.bncancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 12.75F, System.Drawing.FontStyle.Bold);
			this.bncancel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.bncancel.Location = new System.Drawing.Point(264, 664);
			this.bncancel.Name = "bncancel";
			this.bncancel.Size = new System.Drawing.Size(100, 45);
			this.bncancel.TabIndex = 88;
			this.bncancel.Text = "Cancel";
			this.bncancel.Visible = false;
			// 
			// btremove
			// 
			this.btremove.BackColor = System.Drawing.Color.BurlyWood;
			this.btremove.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btremove.Font = new System.Drawing.Font("Microsoft Sans Serif", 12.75F, System.Drawing.FontStyle.Bold);
			this.btremove.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.btremove.Location = new System.Drawing.Point(56, 664);
			this.btremove.Name = "btremove";
			this.btremove.Size = new System.Drawing.Size(100, 45);
			this.btremove.TabIndex = 87;
			this.btremove.Text = "Clear All";
			this.btremove.Visible = false;
			// 
			// btnclose
			// 
			this.btnclose.BackColor = System.Drawing.Color.BurlyWood;
			this.btnclose.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnclose.Font = new System.Drawing.Font("Microsoft Sans Serif", 12.75F, System.Drawing.FontStyle.Bold);
			this.btnclose.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.btnclose.Location = new System.Drawing.Point(368, 664);
			this.btnclose.Name = "btnclose";
			this.btnclose.Size = new System.Drawing.Size(100, 45);
			this.btnclose.TabIndex = 86;
			this.btnclose.Text = "Ok";
			// 
			// btnSpCatNext
			// 
			this.btnSpCatNext.BackColor = System.Drawing.Color.BurlyWood;
			this.btnSpCatNext.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold);
			this.btnSpCatNext.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.btnSpCatNext.Location = new System.Drawing.Point(432, 688);
			this.btnSpCatNext.Name = "btnSpCatNext";
			this.btnSpCatNext.Size = new System.Drawing.Size(96, 40);
			this.btnSpCatNext.TabIndex = 85;
			this.btnSpCatNext.Text = "=>";
			this.btnSpCatNext.Visible = false;
			// 
			// rdnormal
			// 
			this.rdnormal.Appearance = System.Windows.Forms.Appearance.Button;
			this.rdnormal.BackColor = System.Drawing.Color.BurlyWood;
			this.rdnormal.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.rdnormal.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.rdnormal.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.rdnormal.Location = new System.Drawing.Point(104, 160);
			this.rdnormal.Name = "rdnormal";
			this.rdnormal.Size = new System.Drawing.Size(87, 44);
			this.rdnormal.TabIndex = 83;
			this.rdnormal.Text = "REMOVE";
			this.rdnormal.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.rdnormal.Click += new System.EventHandler(this.rdnormal_CheckedChanged);
			this.rdnormal.CheckedChanged += new System.EventHandler(this.rdnormal_CheckedChanged_1);
			// 
			// rtbAdd
			// 
			this.rtbAdd.Appearance = System.Windows.Forms.Appearance.Button;
			this.rtbAdd.BackColor = System.Drawing.Color.BurlyWood;
			this.rtbAdd.Checked = true;
			this.rtbAdd.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F);
			this.rtbAdd.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.rtbAdd.Location = new System.Drawing.Point(8, 16);
			this.rtbAdd.Name = "rtbAdd";
			this.rtbAdd.Size = new System.Drawing.Size(87, 44);
			this.rtbAdd.TabIndex = 80;
			this.rtbAdd.TabStop = true;
			this.rtbAdd.Tag = "1";
			this.rtbAdd.Text = "ADD";
			this.rtbAdd.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.rtbAdd.Click += new System.EventHandler(this.rtbAdd_CheckedChanged);
			this.rtbAdd.CheckedChanged += new System.EventHandler(this.rtbAdd_CheckedChanged_1);
			// 
			// rtbadd2
			// 
			this.rtbadd2.Appearance = System.Windows.Forms.Appearance.Button;
			this.rtbadd2.BackColor = System.Drawing.Color.BurlyWood;
			this.rtbadd2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.rtbadd2.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F);
			this.rtbadd2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.rtbadd2.Location = new System.Drawing.Point(8, 64);
			this.rtbadd2.Name = "rtbadd2";
			this.rtbadd2.Size = new System.Drawing.Size(87, 44);
			this.rtbadd2.TabIndex = 81;
			this.rtbadd2.Tag = "1";
			this.rtbadd2.Text = "MORE";
			this.rtbadd2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.rtbadd2.Click += new System.EventHandler(this.rtbadd2_CheckedChanged);
			this.rtbadd2.CheckedChanged += new System.EventHandler(this.rtbadd2_CheckedChanged_1);
			// 
			// rtbadd3
			// 
			this.rtbadd3.Appearance = System.Windows.Forms.Appearance.Button;
			this.rtbadd3.BackColor = System.Drawing.Color.BurlyWood;
			this.rtbadd3.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.rtbadd3.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F);
			this.rtbadd3.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.rtbadd3.Location = new System.Drawing.Point(104, 64);
			this.rtbadd3.Name = "rtbadd3";
			this.rtbadd3.Size = new System.Drawing.Size(87, 44);
			this.rtbadd3.TabIndex = 82;
			this.rtbadd3.Text = "SUB";
			this.rtbadd3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.rtbadd3.Click += new System.EventHandler(this.rtbadd3_CheckedChanged);
			this.rtbadd3.CheckedChanged += new System.EventHandler(this.rtbadd3_CheckedChanged_1);
			// 
			// bnSpecialAMOUNT
			// 
			this.bnSpecialAMOUNT.BackColor = System.Drawing.Color.BurlyWood;
			this.bnSpecialAMOUNT.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
			this.bnSpecialAMOUNT.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.bnSpecialAMOUNT.Location = new System.Drawing.Point(128, 608);
			this.bnSpecialAMOUNT.Name = "bnSpecialAMOUNT";
			this.bnSpecialAMOUNT.Size = new System.Drawing.Size(136, 40);
			this.bnSpecialAMOUNT.TabIndex = 79;
			this.bnSpecialAMOUNT.Text = "Special Quantity";
			this.bnSpecialAMOUNT.Visible = false;
			// 
			// rtbEmpty
			// 
			this.rtbEmpty.Appearance = System.Windows.Forms.Appearance.Button;
			this.rtbEmpty.BackColor = System.Drawing.Color.BurlyWood;
			this.rtbEmpty.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.rtbEmpty.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.rtbEmpty.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.rtbEmpty.Location = new System.Drawing.Point(8, 208);
			this.rtbEmpty.Name = "rtbEmpty";
			this.rtbEmpty.Size = new System.Drawing.Size(87, 44);
			this.rtbEmpty.TabIndex = 78;
			this.rtbEmpty.Text = "EMPTY";
			this.rtbEmpty.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.rtbEmpty.Click += new System.EventHandler(this.rtbEmpty_CheckedChanged);
			// 
			// bnSpecialPrice
			// 
			this.bnSpecialPrice.BackColor = System.Drawing.Color.BurlyWood;
			this.bnSpecialPrice.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
			this.bnSpecialPrice.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.bnSpecialPrice.Location = new System.Drawing.Point(272, 608);
			this.bnSpecialPrice.Name = "bnSpecialPrice";
			this.bnSpecialPrice.Size = new System.Drawing.Size(128, 40);
			this.bnSpecialPrice.TabIndex = 76;
			this.bnSpecialPrice.Text = "Special Price";
			this.bnSpecialPrice.Visible = false;
			// 
			// Button1
			// 
			this.Button1.BackColor = System.Drawing.Color.BurlyWood;
			this.Button1.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold);
			this.Button1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.Button1.Location = new System.Drawing.Point(424, 608);
			this.Button1.Name = "Button1";
			this.Button1.Size = new System.Drawing.Size(96, 40);
			this.Button1.TabIndex = 74;
			this.Button1.Text = "=>";
			this.Button1.Visible = false;
			// 
			// Button2
			// 
			this.Button2.BackColor = System.Drawing.Color.BurlyWood;
			this.Button2.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold);
			this.Button2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.Button2.Location = new System.Drawing.Point(8, 608);
			this.Button2.Name = "Button2";
			this.Button2.Size = new System.Drawing.Size(96, 40);
			this.Button2.TabIndex = 72;
			this.Button2.Text = "<=";
			this.Button2.Visible = false;
			// 
			// lbmixcolor
			// 
			this.lbmixcolor.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F);
			this.lbmixcolor.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lbmixcolor.Location = new System.Drawing.Point(432, 16);
			this.lbmixcolor.Name = "lbmixcolor";
			this.lbmixcolor.Size = new System.Drawing.Size(86, 45);
			this.lbmixcolor.TabIndex = 25;
			this.lbmixcolor.Text = "MIX";
			this.lbmixcolor.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.lbmixcolor.Visible = false;
			// 
			// rtbOnly
			// 
			this.rtbOnly.Appearance = System.Windows.Forms.Appearance.Button;
			this.rtbOnly.BackColor = System.Drawing.Color.BurlyWood;
			this.rtbOnly.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.rtbOnly.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F);
			this.rtbOnly.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.rtbOnly.Location = new System.Drawing.Point(8, 160);
			this.rtbOnly.Name = "rtbOnly";
			this.rtbOnly.Size = new System.Drawing.Size(87, 44);
			this.rtbOnly.TabIndex = 77;
			this.rtbOnly.Text = "ONLY";
			this.rtbOnly.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.rtbOnly.Click += new System.EventHandler(this.rtbOnly_CheckedChanged);
			// 
			// rtbsub2
			// 
			this.rtbsub2.Appearance = System.Windows.Forms.Appearance.Button;
			this.rtbsub2.BackColor = System.Drawing.Color.BurlyWood;
			this.rtbsub2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.rtbsub2.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F);
			this.rtbsub2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.rtbsub2.Location = new System.Drawing.Point(104, 112);
			this.rtbsub2.Name = "rtbsub2";
			this.rtbsub2.Size = new System.Drawing.Size(87, 44);
			this.rtbsub2.TabIndex = 21;
			this.rtbsub2.Text = "NO";
			this.rtbsub2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.rtbsub2.Click += new System.EventHandler(this.rtbsub2_CheckedChanged);
			this.rtbsub2.CheckedChanged += new System.EventHandler(this.rtbsub2_CheckedChanged_1);
			// 
			// rtbsub
			// 
			this.rtbsub.Appearance = System.Windows.Forms.Appearance.Button;
			this.rtbsub.BackColor = System.Drawing.Color.BurlyWood;
			this.rtbsub.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.rtbsub.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F);
			this.rtbsub.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.rtbsub.Location = new System.Drawing.Point(104, 16);
			this.rtbsub.Name = "rtbsub";
			this.rtbsub.Size = new System.Drawing.Size(87, 44);
			this.rtbsub.TabIndex = 19;
			this.rtbsub.Text = "LESS";
			this.rtbsub.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.rtbsub.Click += new System.EventHandler(this.rtbsub_CheckedChanged);
			this.rtbsub.CheckedChanged += new System.EventHandler(this.rtbsub_CheckedChanged_1);
			// 
			// rtbw
			// 
			this.rtbw.Appearance = System.Windows.Forms.Appearance.Button;
			this.rtbw.BackColor = System.Drawing.Color.BurlyWood;
			this.rtbw.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.rtbw.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F);
			this.rtbw.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.rtbw.Location = new System.Drawing.Point(8, 112);
			this.rtbw.Name = "rtbw";
			this.rtbw.Size = new System.Drawing.Size(87, 44);
			this.rtbw.TabIndex = 22;
			this.rtbw.Tag = "1";
			this.rtbw.Text = "WITH";
			this.rtbw.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.rtbw.Click += new System.EventHandler(this.rtbw_CheckedChanged);
			this.rtbw.CheckedChanged += new System.EventHandler(this.rtbw_CheckedChanged_1);
			// 
			// btnSpCatPrev
			// 
			this.btnSpCatPrev.BackColor = System.Drawing.Color.BurlyWood;
			this.btnSpCatPrev.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold);
			this.btnSpCatPrev.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.btnSpCatPrev.Location = new System.Drawing.Point(0, 688);
			this.btnSpCatPrev.Name = "btnSpCatPrev";
			this.btnSpCatPrev.Size = new System.Drawing.Size(96, 40);
			this.btnSpCatPrev.TabIndex = 73;
			this.btnSpCatPrev.Text = "<=";
			this.btnSpCatPrev.Visible = false;
			// 
			// pnMenuItemSp
			// 
			this.pnMenuItemSp.Location = new System.Drawing.Point(8, 8);
			this.pnMenuItemSp.Name = "pnMenuItemSp";
			this.pnMenuItemSp.Size = new System.Drawing.Size(456, 616);
			this.pnMenuItemSp.TabIndex = 77;
			this.pnMenuItemSp.Paint += new System.Windows.Forms.PaintEventHandler(this.pnMenuItemSp_Paint);
			// 
			// pnPrice
			// 
			this.pnPrice.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pnPrice.Controls.Add(this.RadioButton7);
			this.pnPrice.Controls.Add(this.rb6);
			this.pnPrice.Controls.Add(this.rb5);
			this.pnPrice.Controls.Add(this.rb4);
			this.pnPrice.Controls.Add(this.rb3);
			this.pnPrice.Controls.Add(this.rb2);
			this.pnPrice.Controls.Add(this.rb1);
			this.pnPrice.Location = new System.Drawing.Point(336, 540);
			this.pnPrice.Name = "pnPrice";
			this.pnPrice.Size = new System.Drawing.Size(200, 208);
			this.pnPrice.TabIndex = 0;
			this.pnPrice.Visible = false;
			this.pnPrice.Paint += new System.Windows.Forms.PaintEventHandler(this.pnPrice_Paint);
			// 
			// RadioButton7
			// 
			this.RadioButton7.Appearance = System.Windows.Forms.Appearance.Button;
			this.RadioButton7.BackColor = System.Drawing.Color.LightSalmon;
			this.RadioButton7.Checked = true;
			this.RadioButton7.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F);
			this.RadioButton7.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.RadioButton7.Location = new System.Drawing.Point(48, 152);
			this.RadioButton7.Name = "RadioButton7";
			this.RadioButton7.Size = new System.Drawing.Size(87, 44);
			this.RadioButton7.TabIndex = 87;
			this.RadioButton7.TabStop = true;
			this.RadioButton7.Tag = "1";
			this.RadioButton7.Text = "Enter";
			this.RadioButton7.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.RadioButton7.CheckedChanged += new System.EventHandler(this.RadioButton7_CheckedChanged);
			this.RadioButton7.Click += new System.EventHandler(this.RadioButton7_Click);
			// 
			// rb6
			// 
			this.rb6.Appearance = System.Windows.Forms.Appearance.Button;
			this.rb6.BackColor = System.Drawing.Color.LightSalmon;
			this.rb6.Checked = true;
			this.rb6.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F);
			this.rb6.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.rb6.Location = new System.Drawing.Point(104, 104);
			this.rb6.Name = "rb6";
			this.rb6.Size = new System.Drawing.Size(87, 44);
			this.rb6.TabIndex = 86;
			this.rb6.TabStop = true;
			this.rb6.Tag = "6";
			this.rb6.Text = "0.00";
			this.rb6.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.rb6.Click += new System.EventHandler(this.rb1_CheckedChanged);
			this.rb6.CheckedChanged += new System.EventHandler(this.rb6_CheckedChanged);
			// 
			// rb5
			// 
			this.rb5.Appearance = System.Windows.Forms.Appearance.Button;
			this.rb5.BackColor = System.Drawing.Color.LightSalmon;
			this.rb5.Checked = true;
			this.rb5.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F);
			this.rb5.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.rb5.Location = new System.Drawing.Point(8, 104);
			this.rb5.Name = "rb5";
			this.rb5.Size = new System.Drawing.Size(87, 44);
			this.rb5.TabIndex = 85;
			this.rb5.TabStop = true;
			this.rb5.Tag = "5";
			this.rb5.Text = "0.00";
			this.rb5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.rb5.Click += new System.EventHandler(this.rb1_CheckedChanged);
			// 
			// rb4
			// 
			this.rb4.Appearance = System.Windows.Forms.Appearance.Button;
			this.rb4.BackColor = System.Drawing.Color.LightSalmon;
			this.rb4.Checked = true;
			this.rb4.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F);
			this.rb4.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.rb4.Location = new System.Drawing.Point(104, 56);
			this.rb4.Name = "rb4";
			this.rb4.Size = new System.Drawing.Size(87, 44);
			this.rb4.TabIndex = 84;
			this.rb4.TabStop = true;
			this.rb4.Tag = "4";
			this.rb4.Text = "0.00";
			this.rb4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.rb4.Click += new System.EventHandler(this.rb1_CheckedChanged);
			this.rb4.CheckedChanged += new System.EventHandler(this.rb4_CheckedChanged);
			// 
			// rb3
			// 
			this.rb3.Appearance = System.Windows.Forms.Appearance.Button;
			this.rb3.BackColor = System.Drawing.Color.LightSalmon;
			this.rb3.Checked = true;
			this.rb3.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F);
			this.rb3.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.rb3.Location = new System.Drawing.Point(8, 56);
			this.rb3.Name = "rb3";
			this.rb3.Size = new System.Drawing.Size(87, 44);
			this.rb3.TabIndex = 83;
			this.rb3.TabStop = true;
			this.rb3.Tag = "3";
			this.rb3.Text = "0.00";
			this.rb3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.rb3.Click += new System.EventHandler(this.rb1_CheckedChanged);
			// 
			// rb2
			// 
			this.rb2.Appearance = System.Windows.Forms.Appearance.Button;
			this.rb2.BackColor = System.Drawing.Color.LightSalmon;
			this.rb2.Checked = true;
			this.rb2.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F);
			this.rb2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.rb2.Location = new System.Drawing.Point(104, 8);
			this.rb2.Name = "rb2";
			this.rb2.Size = new System.Drawing.Size(87, 44);
			this.rb2.TabIndex = 82;
			this.rb2.TabStop = true;
			this.rb2.Tag = "2";
			this.rb2.Text = "0.00";
			this.rb2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.rb2.Click += new System.EventHandler(this.rb1_CheckedChanged);
			this.rb2.CheckedChanged += new System.EventHandler(this.rb2_CheckedChanged);
			// 
			// rb1
			// 
			this.rb1.Appearance = System.Windows.Forms.Appearance.Button;
			this.rb1.BackColor = System.Drawing.Color.LightSalmon;
			this.rb1.Checked = true;
			this.rb1.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F);
			this.rb1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.rb1.Location = new System.Drawing.Point(8, 8);
			this.rb1.Name = "rb1";
			this.rb1.Size = new System.Drawing.Size(87, 44);
			this.rb1.TabIndex = 81;
			this.rb1.TabStop = true;
			this.rb1.Tag = "1";
			this.rb1.Text = "0.00";
			this.rb1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.rb1.Click += new System.EventHandler(this.rb1_CheckedChanged);
			// 
			// btnAdditional
			// 
			this.btnAdditional.BackColor = System.Drawing.Color.GreenYellow;
			this.btnAdditional.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btnAdditional.Location = new System.Drawing.Point(8, 688);
			this.btnAdditional.Name = "btnAdditional";
			this.btnAdditional.Size = new System.Drawing.Size(160, 72);
			this.btnAdditional.TabIndex = 81;
			this.btnAdditional.Text = "Additional Request";
			this.btnAdditional.Click += new System.EventHandler(this.btnAdditional_Click);
			// 
			// frmSpecialRequest
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(1036, 780);
			this.Controls.Add(this.gbAddSpecial);
			this.Controls.Add(this.pnPrice);
			this.Controls.Add(this.btnSpNextPage);
			this.Controls.Add(this.btnSpPrevPage);
			this.Controls.Add(this.btnAdditional);
			this.Controls.Add(this.pnMenuItemSp);
			this.Name = "frmSpecialRequest";
			this.Text = "frmAskRequest";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.Load += new System.EventHandler(this.frmSpecialRequest_Load);
			this.Controls.SetChildIndex(this.pnMenuItemSp, 0);
			this.Controls.SetChildIndex(this.GroupBox4, 0);
			this.Controls.SetChildIndex(this.btnRequest, 0);
			this.Controls.SetChildIndex(this.btnQty, 0);
			this.Controls.SetChildIndex(this.btnContinue, 0);
			this.Controls.SetChildIndex(this.btnCheckout, 0);
			this.Controls.SetChildIndex(this.btnCancel, 0);
			this.Controls.SetChildIndex(this.btnDelete, 0);
			this.Controls.SetChildIndex(this.btnAdditional, 0);
			this.Controls.SetChildIndex(this.btnSpPrevPage, 0);
			this.Controls.SetChildIndex(this.btnSpNextPage, 0);
			this.Controls.SetChildIndex(this.btnBack, 0);
			this.Controls.SetChildIndex(this.pnPrice, 0);
			this.Controls.SetChildIndex(this.gbAddSpecial, 0);
			this.gbAddSpecial.ResumeLayout(false);
			this.pnPrice.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
		#region EVENT TIER

		/// <summary>
		/// Load goes through the virtual OnFormLoad so a derived form can replace the load steps.
		/// </summary>
		public virtual void frmSpecialRequest_Load(object sender, System.EventArgs e)
        {
            OnFormLoad();
        }

        public virtual void OnFormLoad()
        {
            // An empty restaurant name stops the load before anything is drawn, so the receipt and
            // request buttons stay empty.
            if (CNN.resname=="")
            {
                return;
            }
            showreciept();
            // Only the requests of the current dish are paged, sorted by MenuItemID and then id.
            // The same rows stay in myData for the page buttons.
            myData = Temp.MenuItemSpecialTable.Select("MenuItemID='" + Temp.strDishID + "'", "MenuItemID desc, id asc");
            ShowMenuItemSpecial(myData, SpMenuPageNum);

            // These are the dishes the requests will be applied to. getload copies the detail
            // table and keeps this list in dishindexlist.
            ArrayList al = GetDishIndexID();
            if (al.Count > 0)
            {
                //恢复Special Detail
                getload(al, ref Temp.SpecialDetailTemp);
                // getload always sets exitstatus to false, so this fee recalculation and flag
                // reset does not run while the field is left that way.
                if (exitstatus)
                {
                    foreach (int dishindex in al)
                    {
                        RecaculateFee(dishindex);
                    }
                    setflag(null);
                }
            }
            // Runs after getload has cleared filter to empty, so the form is left with this
            // category filter.
            filter = "Catagory = 999";
        }

        /// <summary>
        /// Walks the default view, so the view's current filter decides which rows can be picked.
        /// The indexes come back in view order, and the list is empty when no row qualifies.
        /// </summary>
        private ArrayList GetDishIndexID()
        {
            ArrayList al = new ArrayList();
            foreach (DataRowView drv in Temp.OrderDetailTemp.DefaultView)
            {
                // A dish takes requests only when it is clicked and not finished. GetBoolean is
                // used for "finished", presumably so a null value counts as not finished.
                if (Convert.ToBoolean(drv["clicked"]))
                    if (!CNN.GetBoolean(drv["finished"]))
                        al.Add(drv["indexs"]);
            }
            return al;
        }

        /// <summary>
        /// The body is empty, so calling it leaves the dish rows as they are.
        /// </summary>
        private void SplitDish(ArrayList arraylistindex)
        {
        }

        private void RecaculateFee(int dishindex)
        {
            // Rows.Find needs a primary key on OrderDetailTemp. An index with no row returns null,
            // and the next assignment would throw.
            DataRow drmenuitem = Temp.OrderDetailTemp.Rows.Find(dishindex);
            DataRow[] specialdetails = Temp.SpecialDetailTemp.Select("DishIDindex=" + dishindex);
            double sngFee = 0;
            for (int i = 0; i <= specialdetails.Length - 1; i++)
            {
                // The dish fee is the sum of subfee times item over all of its special rows. For
                // example, rows of 1.50 x 1 and 0.75 x 2 give 3.00. With no rows the fee becomes
                // 0.
                sngFee = sngFee + Convert.ToDouble(specialdetails[i]["subfee"]) * Convert.ToInt32(specialdetails[i]["item"]);
            }
            // The fee column is overwritten with the specials' total, not added to.
            drmenuitem["fee"] = sngFee;
        }

        /// <summary>
        /// 设置菜单是否修改过的标志
        /// 清除已结菜单的修改标志;添加已经修改的标志
        /// </summary>
        /// <param name="dishlist">修改过的菜单ID列表</param>
        private void setflag(ArrayList dishlist)
        {
            // Clearing comes first, so with a null list, as OnFormLoad passes, every visible dish
            // ends up unselected.
            ClearFlag();
            if (dishlist != null)
            {
                foreach (int id in dishlist)
                {
                    // Each id must be a key of OrderDetailTemp, since a missing one gives a null
                    // row to SaveDataRowToDB.
                    DataRow myrow = Temp.OrderDetailTemp.Rows.Find(id);
                    SaveDataRowToDB(myrow, true);
                }
            }
        }

        /// <summary>
        /// 清除菜单修改标志
        /// </summary>
        protected void ClearFlag()
        {
            // Only rows visible in the default view are cleared. Rows hidden by its filter keep
            // their clicked value.
            DataRowView dv;
            for (int j = 0; j <= Temp.OrderDetailTemp.DefaultView.Count - 1; j++)
            {
                dv = Temp.OrderDetailTemp.DefaultView[j];
                SaveDataRowToDB(dv, false);
            }
        }

        /// <summary>
        /// 具体Special作出点击后的处理
        /// </summary>
        protected void MyQuickSPbuton_click(object sender, System.EventArgs e)
        {
            // Each request button's Name holds the special id as text, as set through SetMyButton.
            // A name that is not a number throws here.
            quickid = int.Parse(((Button)sender).Name);
            currentButton = ((Button)sender);

            // Pointer position in form client coordinates, used to place the popup where the
            // button was pressed.
            Point pin = this.PointToClient(Cursor.Position);
            // The popup is placed at the pointer but kept inside the form. 224 and 168 are the
            // margins it reserves from the right and bottom edges. For example, on a form 1036
            // wide a click at x=900 puts the popup at 812.
            if ((pin.X + 224) > this.Size.Width)
            {
                gbAddSpecial.Left = this.Size.Width - 224;
            }
            else
            {
                gbAddSpecial.Left = pin.X;
            }
            if ((pin.Y + 168) > this.Size.Height)
            {
                gbAddSpecial.Top = this.Size.Height - 168;
            }
            else
            {
                gbAddSpecial.Top = pin.Y;
            }
            // Brought to the front so it covers the grid buttons. Any open price panel is hidden
            // so only one popup shows.
            gbAddSpecial.BringToFront();
            gbAddSpecial.Visible = true;
            pnPrice.Visible = false;
        }

        private void addItemSpRequest(int quickid)
        {
            // The button is recolored even when no dish qualifies and nothing is written.
            currentButton.BackColor = Color.LawnGreen;
            // The dish list is read twice around SplitDish because the fee rows are applied to the
            // list after the split. The flags are then reset from the list taken before it.
            ArrayList al = GetDishIndexID();
            SplitDish(al);
            ArrayList afterSplit = GetDishIndexID();
            // When no unfinished dish is marked as clicked, nothing is added, but the receipt is
            // still redrawn and the popup is still closed.
            if (afterSplit.Count > 0)
            {
                DataRow spr = Temp.MenuItemSpecialTable.Rows.Find(quickid);
                int setMethodid;
                int setspecialid;
                // The method and special id are copied into locals before the call, so the fields
                // may change later without affecting this request.
                setMethodid = method;
                setspecialid = quickid;
                if (addsptodishs(afterSplit, setspecialid, setMethodid, Temp.SpecialDetailTemp))
                {
                    foreach (int dishindex in afterSplit)
                    {
                        RecaculateFee(dishindex);
                    }
                    // setflag first clears "clicked" on every row of the view and then sets it
                    // again on the dishes in al. That keeps the same dishes selected for the next
                    // request.
                    setflag(al);
                }
            }
            showreciept();
            gbAddSpecial.Visible = false;
        }

        /// <summary>
		/// 改变DataRow的标志Flag,true添加、false删除该标志
        /// </summary>
        /// <param name="myDataRow">所要修改的数据行DataRow</param>
        private void SaveDataRowToDB(DataRow myDataRow, bool b)
        {
            // Only a row that was Unchanged gets AcceptChanges after the flag write. Flipping the
            // selection flag then leaves no pending edit, while rows already added or modified
            // keep their state.
            bool isnew = myDataRow.RowState == DataRowState.Unchanged;
            myDataRow["clicked"] = b;
            if (isnew)
            {
                myDataRow.AcceptChanges();
            }
        }

        /// <summary>
        /// Overload for view rows, which unwraps to the underlying DataRow so the same RowState
        /// check applies.
        /// </summary>
        private void SaveDataRowToDB(DataRowView dvrow, bool b)
        {
            SaveDataRowToDB(dvrow.Row, b);
        }
        /// <summary>
        /// 输出指定的Special菜单
        /// </summary>
        private void showspecial(string filter, int pagenum)
        {
            DataView dv = CNN.specialdatatable.DefaultView;
            // The filter is set on the shared DefaultView, so it stays on that view for any other
            // code that reads it after this call.
            dv.RowFilter = filter;
            int Count = dv.Count;

            //Change Page set
            int fromit = (pagenum - 1) * 32;
            if (fromit > (Count - 1))
            {
                return;
            }
            this.btnSpPrevPage.Visible = (pagenum > 1);
            int toit = pagenum * 32 - 1;
            if (toit > (Count - 1))
            {
                toit = Count - 1;
            }
            this.btnSpNextPage.Visible = (toit < (Count - 1));
            //Special菜单面板清空
            pnMenuItemSp.Controls.Clear();

            //Release memory
            System.GC.Collect();

            Button mybutton;
            int speccetid, x, y;
            // Cells are a quarter of the panel wide and an eighth high. With the designer's 456 by
            // 616 panel, that is 114 by 77.
            int PWidth = pnMenuItemSp.Width / 4;
            int PHeight = pnMenuItemSp.Height / 8;
            // The sort is applied after dv.Count is taken and before indexing. Since dv is the
            // same DefaultView, the rows on a page follow this order.
            if (CNN.sSortSpecialBy.Equals("name"))
            {
                CNN.specialdatatable.DefaultView.Sort = "enContent ASC";
            }
            else
            {
                CNN.specialdatatable.DefaultView.Sort = "S_ID ASC";
            }
            for (int i = fromit; i <= toit; i++)
            {
                int relativeindex = i - fromit;
                // Buttons fill rows of four. For example, relativeindex 5 is column 1, row 1, at
                // x=114 and y=77.
                x = relativeindex % 4 * PWidth;
                y = Convert.ToInt32(Math.Floor((double)relativeindex / 4)) * PHeight;

                // For Special Table, set the ID to 'S_ID'
                DataRowView Dr = dv[i];
                speccetid = Convert.ToInt32(Dr["S_ID"]);

                string sptxt;
                if (CNN.langstr == "en-US")
                {
                    sptxt = Dr["enContent"].ToString();
                }
                else
                {
                    sptxt = Dr["Content"].ToString();
                }
                //设置Special按键
                mybutton = new Button();
                Size sss = new Size(PWidth, PHeight);
                // The id goes in as the button's Name text, and MyQuickSPbuton_click later parses
                // it with int.Parse.
                CNN.SetMyButton(mybutton, speccetid.ToString(), sptxt , x, y, sss, i, System.Windows.Forms.FlatStyle.Flat);
                pnMenuItemSp.Controls.Add(mybutton);
                //绑定Special按钮的响应事件
                mybutton.Click += new System.EventHandler(MyQuickSPbuton_click);

            }
        }

        /// <summary>
        /// Applies the clicked special straight to dishindexlist with the current method and the
        /// current sngPrice, with no popup. On success the button is recolored by method.
        /// </summary>
        protected void SPbutton_click(object sender, System.EventArgs e)
        {
            Button buttonClicked = (Button)sender;
            int setspecialid = int.Parse(buttonClicked.Name);
            // 给数据集对象当前菜单对象加上相应的method和special            
            if (addsptodishs(dishindexlist, setspecialid, method,Temp.SpecialDetailTemp))
            {
                // The method id is used to index colors, which has 10 entries, so methods 0 to 9
                // have a color.
                buttonClicked.BackColor = colors[method];
                //根据methodid的多少，选择是否添加"Special数量"及"Special价格"按钮
                if ((method > 0 && method < 4) || method > 6)
                {
                    if (CNN.sAppEdition == "CUST")
                    {
                        this.bnSpecialPrice.Visible = false;
                        
                    }
                    else
                    {
                        this.bnSpecialPrice.Visible = true;
                    }
                    this.bnSpecialAMOUNT.Visible = true;
                }
                else
                {
                    this.bnSpecialPrice.Visible = false;
                    this.bnSpecialAMOUNT.Visible = false;
                }
            }
        }

        /// <summary>
        /// Returns false only when the number pad is cancelled. Otherwise it applies one price to
        /// every listed dish and returns true, even when the list is empty.
        /// </summary>
        public bool addsptodishs(ArrayList dishindexlist, int specialid, int methodid, DataTable spdtable)
        {
            // When specialid has no row in CNN.specialdatatable, sr is null and reading sr["p1"]
            // and the like throws, so a method from 1 to 6 needs a known special.
            DataRow sr = CNN.specialdatatable.Rows.Find(specialid);
            double sngprice = 0;
            // Method 0 (remove), 7 (only) and 8 (empty) skip the price lookup and go straight to
            // applying the request to each dish.
            if (methodid > 0 && methodid < 7)
            {
                // Methods 1 to 6 read their price from columns p1 to p6 of the special's row. A
                // negative value there asks for a price on the number pad, and cancelling that pad
                // returns false so no dish is touched.
                sngprice = Convert.ToDouble(sr["p" + methodid.ToString()]);

                if (sngprice < 0)
                {
                    // Modal number pad. Its value is read with double.Parse, so text that is not a
                    // number throws here.
                    frmNumInput tempfrmq = new frmNumInput();

                    tempfrmq.ShowDialog();
                    if (!tempfrmq.status)
                    {
                        tempfrmq.Dispose();
                        return false;
                    }
                    else
                    {
                        sngprice = double.Parse(tempfrmq.value);
                        tempfrmq.Dispose();
                    }
                }
            }
            // The form field sngPrice, which the request buttons and the price panel set before
            // calling in, replaces the price above for methods outside 1 to 6, and for methods 1
            // to 6 when a non-zero price was chosen and no price was typed on the number pad.
            if (methodid < 1 || methodid > 6 || (sngPrice != 0 && Convert.ToDouble(sr["p" + methodid.ToString()]) >= 0))
            {
                sngprice = sngPrice;
            }
            // Every dish gets the same price, and each is inserted, updated or deleted on its own
            // by addsptodish.
            foreach (int dishindex in dishindexlist)
            {
                addsptodish(dishindex, specialid, methodid, spdtable, sngprice);
            }
            return true;
        }
        /// <summary>
        /// 添加或删除特殊要求Special集合
        /// </summary>
        /// <param name="dishindex">具体菜指标</param>
        /// <param name="specialid">特殊要求ID</param>
        /// <param name="methodid">操作方法</param>
        /// <param name="spdtable">特殊要求操作表</param>
        /// <param name="subfee">价格</param>
        private void addsptodish(int dishindex, int specialid, int methodid, DataTable spdtable, double subfee)
        {
            DataRowCollection drc = spdtable.Rows;
            // The special detail table is keyed on the pair (dish index, special id), so a dish
            // holds at most one row per special. Choosing a second method for the same special
            // overwrites the first one rather than adding another row.
            DataRow spdrow = drc.Find(new object[] { dishindex, specialid });

            //若不存在dishindex,specialid主键，
            //若methodid是真，则不操作，methodid非真，则添加
            //若存在，验证methodid是否相等，不相等则：当方法为无时，删除；不无时，修改
            if (spdrow == null)
            {
                if (methodid != 0)
                {
                    DataRow newsprow = spdtable.NewRow();
                    newsprow["oid"] = OrderID;
                    newsprow["DishIDindex"] = dishindex;
                    newsprow["specialid"] = specialid;
                    newsprow["methodid"] = methodid;
                    newsprow["subfee"] = subfee;
                    // New rows start with item = 1. RecaculateFee multiplies subfee by item, so a
                    // row's fee starts out as exactly its subfee.
                    newsprow["item"] = 1;
                    spdtable.Rows.Add(newsprow);   
                }
            }
            else
            {
                // Method 0 means remove. It deletes the existing row and adds nothing, while a new
                // row is only added for a non-zero method.
                if (methodid == 0)
                {
                    spdrow.Delete();
                    return;
                }
                spdrow["oid"] = OrderID;
                spdrow["DishIDindex"] = dishindex;
                spdrow["specialid"] = specialid;
                spdrow["methodid"] = methodid;
                // Updating an existing row leaves its item count as it was, so a count above 1
                // keeps multiplying the new subfee.
                spdrow["subfee"] = subfee;
            }
        }

        /// <summary>
        /// 获取指定菜当前Special的颜色显示
        /// </summary>
        /// <param name="index">具体菜索引指标</param>
        /// <param name="spid">SpecialID</param>
        /// <returns></returns>
        private int getcolor(int index, int spid)
        {
            DataRowCollection drc = Temp.SpecialDetailTemp.Rows;
            DataRow sdrow = drc.Find(new object[] { index, spid });

            if (sdrow == null)
            {
                return 0;
            }
            else
            {
                return Convert.ToInt32(sdrow["methodid"]);
            }
        }

        /// <summary>
        /// 获取当前对话框里特定Special在所有选中菜里颜色显示
        /// </summary>
        /// <param name="spid"></param>
        /// <returns></returns>
        private int getcolor(int spid)
        {
            // This reads dishindexlist[0], so an empty list throws. When the dishes disagree on a
            // special, the result is 7, which marks a mix.
            int mycolor = getcolor(Convert.ToInt32(dishindexlist[0]), spid);
            // The loop starts again from the first dish, which always matches. A single dish
            // therefore returns its own method.
            foreach (int dishindex in dishindexlist)
            {
                if (mycolor != getcolor(dishindex, spid))
                {
                    return 7;
                    //color=aqua,second MIX!
                }
            }
            return mycolor;
        }

        /// <summary>
        /// frmSpecial的载入处理
        /// </summary>
        /// <param name="disharray">客人所选的菜名集合，用于生成Special时的参数</param>
        public void getload(ArrayList disharray, ref DataTable sptb)
        {
            exitstatus = false;
            // The detail table is replaced by a copy of the caller's table, so edits made here do
            // not reach the caller's table unless it is assigned back.
            Temp.SpecialDetailTemp = sptb.Copy();
            // The list reference is stored, not copied, so later changes to the caller's list are
            // seen here.
            dishindexlist = disharray;
            if (exitstatus)
            {
                sptb = Temp.SpecialDetailTemp;
            }

            // Cleared so that no category filter from an earlier load stays on the form.
            filter = string.Empty;
        }

        /// <summary>
        /// frmSpecial的载入处理
        /// </summary>
        /// <param name="disharray">客人所选的菜名集合，用于生成Special时的参数</param>
        public void getload(ArrayList disharray, ref DataTable sptb, int spcat)
        {
            // The category filter set here is wiped again by the inner getload, and once more
            // right after it returns.
            filter = "catagory = " + spcat;

            getload(disharray, ref sptb);

            filter = string.Empty;
        }

        /// <summary>
        /// Same grid as showspecial, but built from detail rows. Each button shows the method name
        /// on one line and the special name on the next. The Name is still the special id, so a
        /// click opens the same popup.
        /// </summary>
        private void ShowMenuItemSpecial(DataRow[] myDataRows, int pagenum)
        {
            int rows = 8;
            int cols = 4;

            int SpActionNum = rows * cols;
            //Change Page set
            int Count = myDataRows.Length;
            // This uses the same paging as showspecial: page n covers entries (n-1)*32 to n*32-1,
            // cut at the end. For example, 40 requests give page 2 entries 32 to 39 and hide the
            // next button.
            int fromit = (pagenum - 1) * SpActionNum;
            if (fromit > (Count - 1))
            {
                return;
            }
            this.btnSpPrevPage.Visible = (pagenum > 1);
            int toit = pagenum * SpActionNum - 1;
            if (toit > (Count - 1))
            {
                toit = Count - 1;
            }
            this.btnSpNextPage.Visible = (toit < (Count - 1));
            //Special菜单面板清空
            pnMenuItemSp.Controls.Clear();

            //Release memory
            System.GC.Collect();            
            
            int PWidth = pnMenuItemSp.Width / cols;
            int PHeight = pnMenuItemSp.Height / rows;
            for (int i = fromit; i <= toit; i++)
            {
                int relativeindex = i - fromit;
                int x = relativeindex % cols * PWidth;
                int y = Convert.ToInt32(Math.Floor((double)relativeindex / (double)cols)) * PHeight;

                DataRow Dr = myDataRows[i];
                int speccatid = Convert.ToInt32(Dr["specialid"]);
                int speccetid = Convert.ToInt32(Dr["specialid"]);
                int speccmethodid = Convert.ToInt32(Dr["methodid"]);

                string sptxt = "";
                // The name is looked up by id in the current language and returned through the ref
                // string.
                CNN.getspecialname(speccetid, ref sptxt, CNN.langstr);
                string mtd = CNN.getSpecialMethod(speccmethodid);
                
                Button mybutton;
                //设置Special按键
                mybutton = new Button();
                Size sss = new Size(PWidth, PHeight);
                CNN.SetMyButton(mybutton, speccetid.ToString(), string.Empty + mtd + GlobalConstants.CRLF + sptxt, x, y, sss, i, System.Windows.Forms.FlatStyle.Flat);
                // Lavender is set after SetMyButton, so these buttons share one color whatever
                // their method.
                mybutton.BackColor = Color.Lavender;
                pnMenuItemSp.Controls.Add(mybutton);
                //绑定Special按钮的响应事件
                mybutton.Click += new System.EventHandler(MyQuickSPbuton_click);

            }
        }

       
 /// <summary>
 /// Places pnPrice with the same edge margins as the method popup and fills its six buttons. It
 /// returns true only when the panel is shown, and the caller then waits for a price click instead
 /// of applying the request.
 /// </summary>
 private bool showPrice(int id)
        {

            Point pin = this.PointToClient(Cursor.Position);
            if ((pin.X + 224) > this.Size.Width)
            {
                pnPrice.Left = this.Size.Width - 224;
            }
            else
            {
                pnPrice.Left = pin.X;
            }
            if ((pin.Y + 168) > this.Size.Height)
            {
                pnPrice.Top = this.Size.Height - 168;
            }
            else
            {
                pnPrice.Top = pin.Y;
            }

            // Looked up by primary key on CNN.specialdatatable, the same table addsptodishs reads
            // p1 to p6 from.
            DataRow sr = CNN.specialdatatable.Rows.Find(id);
            if (sr == null)
            {
                pnPrice.Visible = false;
                sngPrice = 0;
                return false;
            }
            // A special whose prices p11 to p16 are all zero shows no price panel, and the caller
            // then applies the request straight away with a price of 0. When the special is
            // missing, the result is the same.
            if (Convert.ToSingle(sr["p11"]) == 0 && Convert.ToSingle(sr["p12"]) == 0 && Convert.ToSingle(sr["p13"]) == 0 &&
                Convert.ToSingle(sr["p14"]) == 0 && Convert.ToSingle(sr["p15"]) == 0 && Convert.ToSingle(sr["p16"]) == 0)
            {
                pnPrice.Visible = false;
                sngPrice = 0;
                return false;
            }
            pnPrice.Visible = true;
            pnPrice.BringToFront();

            // The six price buttons show p11 to p16 with two decimals. rb1_CheckedChanged later
            // parses this text back, so the display format is also the value that gets stored.
            rb1.Text = CommonBase.GlobalFunctions.StringFormat(Convert.ToSingle(sr["p11"].ToString()), "#0.00");
            rb2.Text = CommonBase.GlobalFunctions.StringFormat(Convert.ToSingle(sr["p12"].ToString()), "#0.00");
            rb3.Text = CommonBase.GlobalFunctions.StringFormat(Convert.ToSingle(sr["p13"].ToString()), "#0.00");
            rb4.Text = CommonBase.GlobalFunctions.StringFormat(Convert.ToSingle(sr["p14"].ToString()), "#0.00");
            rb5.Text = CommonBase.GlobalFunctions.StringFormat(Convert.ToSingle(sr["p15"].ToString()), "#0.00");
            rb6.Text = CommonBase.GlobalFunctions.StringFormat(Convert.ToSingle(sr["p16"].ToString()), "#0.00");

            return true;
        }

        /// <summary>
        /// Wired to Click. A radio button with AutoCheck is checked before Click fires, so Checked
        /// is true here when the user clicks.
        /// </summary>
        private void rtbAdd_CheckedChanged(object sender, System.EventArgs e)
        {
            // Tag "1", set in the designer on ADD, MORE and WITH, sends these through the price
            // panel. Tag 0 applies the request at once with whatever sngPrice was left from
            // before.
            if (Convert.ToInt32(rtbAdd.Tag) == 0)
            {
                if (rtbAdd.Checked)
                {
                    method = 1;// "Add";
                }

                addItemSpRequest(quickid);
            }

            else
            {
                if (rtbAdd.Checked)
                {
                    method = 1;// "Add";
                }
                // When the panel opens, the request is applied later by rb1_CheckedChanged or
                // RadioButton7_Click, using the method set here.
                if (!showPrice(quickid))
                {
                    addItemSpRequest(quickid);
                }
            }
        }

		/// <summary>
		/// Same flow as ADD, with method 2 and the Tag on MORE.
		/// </summary>
		private void rtbadd2_CheckedChanged(object sender, System.EventArgs e)
		{
            if (Convert.ToInt32(rtbadd2.Tag) == 0)
            {
                if (rtbadd2.Checked)
                {
                    method = 2;// "Add More";
                }

                addItemSpRequest(quickid);

            }
            else
            {

                if (rtbadd2.Checked)
                {
                    method = 2;// "Add More";
                }
                if (!showPrice(quickid))
                {
                    addItemSpRequest(quickid);
                }
            }
		}

		private void rtbadd3_CheckedChanged(object sender, System.EventArgs e)
		{
            if (rtbadd3.Checked)
            {
                method = 3;//"Add Only";
            }
            

            // Methods without a price choice reset sngPrice to 0 first, so no earlier price
            // carries over into their rows.
            sngPrice = 0;
            
            addItemSpRequest(quickid);
		}

		/// <summary>
		/// REMOVE applies method 0, which deletes each selected dish's row for this special and
		/// adds none.
		/// </summary>
		private void rdnormal_CheckedChanged(object sender, System.EventArgs e)
		{
			if (rdnormal.Checked)
			{
				method = 0; // "Remove";
			}
            sngPrice = 0;
            addItemSpRequest(quickid);
		}

		/// <summary>
		/// NO applies method 5 with sngPrice cleared. Since 5 is in 1 to 6, the price comes from
		/// column p5.
		/// </summary>
		private void rtbsub2_CheckedChanged(object sender, System.EventArgs e)
		{
			if (rtbsub2.Checked)
			{
				method = 5;// Remove Add Only;
			}

            sngPrice = 0;
            addItemSpRequest(quickid);
		}

		/// <summary>
		/// LESS applies method 4, so its price comes from column p4, or from the number pad when p4
		/// is negative.
		/// </summary>
		private void rtbsub_CheckedChanged(object sender, System.EventArgs e)
		{
			if (rtbsub.Checked)
			{
				method = 4;// Remove one;
			}
            
            sngPrice = 0;

            addItemSpRequest(quickid);
		}

		/// <summary>
		/// Same flow as ADD, with method 6 and the Tag on WITH, so its price may come from the
		/// price panel.
		/// </summary>
		private void rtbw_CheckedChanged(object sender, System.EventArgs e)
		{

            if (Convert.ToInt32(rtbw.Tag) == 0)
            {
                if (rtbw.Checked)
                {
                    method = 6;// Add with Price;
                }

                addItemSpRequest(quickid);
            }
            else
            {

                if (rtbw.Checked)
                {
                    method = 6;// Add with Price;
                }

                if (!showPrice(quickid))
                {

                    addItemSpRequest(quickid);
                }
            }
		}

		/// <summary>
		/// Method 7 is outside 1 to 6, so addsptodishs uses sngPrice, which is 0 here, as the row's
		/// price.
		/// </summary>
		private void rtbOnly_CheckedChanged(object sender, System.EventArgs e)
		{
			if (rtbOnly.Checked)
			{
				method = 7;// "Only";
			}
			else
			{
				return;
			}

            sngPrice = 0;
            addItemSpRequest(quickid);
		}

		/// <summary>
		/// EMPTY resets sngPrice to 0 before applying the request.
		/// </summary>
		private void rtbEmpty_CheckedChanged(object sender, System.EventArgs e)
		{
			if (rtbEmpty.Checked)
			{
				method = 8;// "Empty";
			}
			else
			{
				return;
			}

            sngPrice = 0;
            addItemSpRequest(quickid);
		}

		#endregion

        #region EVENT HANDLER
        public override void OnButtonBackClick()
        {

            // The form is closed before the submenu is shown modally, so the submenu does not
            // return to this form; its opener disposes it.
            this.Close();
            frmSubmMenu frspc = new frmSubmMenu();
            frspc.ShowDialog();
            frspc.Dispose();
        }

		/// <summary>
		/// Setting Checked to false raises CheckedChanged again, which only hides the popup once
		/// more. The button stays unchecked so it can be chosen next time.
		/// </summary>
		private void rtbCancel_CheckedChanged(object sender, System.EventArgs e)
		{
			gbAddSpecial.Visible = false;
			rtbCancel.Checked = false;
		}

        private void rtbAdd_CheckedChanged_1(object sender, EventArgs e)
        {

        }

        private void rtbsub_CheckedChanged_1(object sender, EventArgs e)
        {

        }

        private void btnAdditional_Click(object sender, EventArgs e)
        {
            OnAdditionalClick();
        }
        /// <summary>
        /// Closes this form first and then shows the additional request form modally, disposing it
        /// when it returns. It is virtual so derived forms can open something else.
        /// </summary>
        protected virtual void OnAdditionalClick()
        {
            this.Close();
            frmAdditionalRequest frmAddReq = new frmAdditionalRequest();
            frmAddReq.ShowDialog();
            frmAddReq.Dispose();
        }
        private void btnSpNextPage_Click(object sender, EventArgs e)
        {
            OnNextPageClick();
        }

        private void pnPrice_Paint(object sender, PaintEventArgs e)
        {

        }

        private void RadioButton7_CheckedChanged(object sender, EventArgs e)
        {

        }

        private void pnMenuItemSp_Paint(object sender, PaintEventArgs e)
        {

        }

        private void rb1_CheckedChanged(object sender, EventArgs e)
        {
            // The chosen price is parsed from the button text with the current culture, which has
            // to match the format showPrice used.
            sngPrice = Convert.ToDouble(((RadioButton)sender).Text);
            addItemSpRequest(quickid);
            // Hides both popups. addItemSpRequest has already hidden gbAddSpecial, and the price
            // panel is closed here.
            pnPrice.Visible = false;
            gbAddSpecial.Visible = false;
        }

        private void rb2_CheckedChanged(object sender, EventArgs e)
        {

        }

        private void rtbsub2_CheckedChanged_1(object sender, EventArgs e)
        {

        }

        private void btnBack_Click(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Enter applies with sngPrice 0. For methods 1 to 6 the override in addsptodishs is then
        /// skipped, so the special's own column is used. For example, ADD with p1 = 2.50 stores
        /// 2.50.
        /// </summary>
        private void RadioButton7_Click(object sender, EventArgs e)
        {
            sngPrice = 0;
            
            addItemSpRequest(quickid);
            pnPrice.Visible = false;
            gbAddSpecial.Visible = false;
        }

        private void rb4_CheckedChanged(object sender, EventArgs e)
        {

        }

        private void rtbadd3_CheckedChanged_1(object sender, EventArgs e)
        {

        }

        private void rdnormal_CheckedChanged_1(object sender, EventArgs e)
        {

        }

        private void rtbadd2_CheckedChanged_1(object sender, EventArgs e)
        {

        }

        private void rtbw_CheckedChanged_1(object sender, EventArgs e)
        {

        }

        private void rb6_CheckedChanged(object sender, EventArgs e)
        {

        }

        private void btnSpPrevPage_Click(object sender, EventArgs e)
        {
            OnPrevPageClick();
        }
        #endregion

        #region FUNCTION
        protected virtual void OnPrevPageClick()
        {
            // The page number is not bounded here. ShowMenuItemSpecial leaves the buttons alone
            // for a page past the end, and the prev and next buttons are only shown when a page
            // exists on that side.
            SpMenuPageNum--;
            ShowMenuItemSpecial(myData, SpMenuPageNum);
        }
        /// <summary>
        /// Counterpart of OnPrevPageClick. Both are virtual so a derived form can page in another
        /// way.
        /// </summary>
        protected virtual void OnNextPageClick()
        {
            SpMenuPageNum++;
            ShowMenuItemSpecial(myData, SpMenuPageNum);
        }
        #endregion
    }
}

using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Printing;
using System.IO.Ports;
using System.Management;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using AxDSICLIENTXLib;
using ThoughtWorks.QRCode.Codec;

namespace NorraRo
{
	public partial class SetOrder : System.Windows.Forms.Form
	{
		/// <summary>
		/// Builds every control and wires its handler, with layout suspended until all are added.
		/// Positions and text come from resources, and the tabPage5 buttons reuse the main
		/// handlers.
		/// </summary>
		[System.Diagnostics.DebuggerStepThrough()]
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SetOrder));
			this.pbYes = new System.Windows.Forms.PictureBox();
			this.GB1 = new System.Windows.Forms.GroupBox();
			this.panel2 = new System.Windows.Forms.Panel();
			this.ltTax = new System.Windows.Forms.Label();
			this.lbconclusion = new System.Windows.Forms.Label();
			this.Button2 = new System.Windows.Forms.Button();
			this.Button3 = new System.Windows.Forms.Button();
			this.ltTip = new System.Windows.Forms.Label();
			this.ltSubtotal = new System.Windows.Forms.Label();
			this.ltTotal = new System.Windows.Forms.Label();
			this.bndn = new System.Windows.Forms.Button();
			this.bnUp = new System.Windows.Forms.Button();
			this.lblTipDel = new System.Windows.Forms.Label();
			this.lblTax = new System.Windows.Forms.Label();
			this.lblSubtotal = new System.Windows.Forms.Label();
			this.lblDiscountNew = new System.Windows.Forms.Label();
			this.lblDelievery = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.lbItems = new System.Windows.Forms.Label();
			this.bnspecial = new System.Windows.Forms.Button();
			this.Button4 = new System.Windows.Forms.Button();
			this.bnCustomer = new System.Windows.Forms.Button();
			this.bnnecat = new System.Windows.Forms.Button();
			this.bnprintall = new System.Windows.Forms.Button();
			this.RadioButtonQuickCasher = new System.Windows.Forms.RadioButton();
			this.rdOP = new System.Windows.Forms.RadioButton();
			this.rdquic = new System.Windows.Forms.RadioButton();
			this.plSubMenu = new System.Windows.Forms.Panel();
			this.rdact = new System.Windows.Forms.RadioButton();
			this.bnNextOrder = new System.Windows.Forms.Button();
			this.bnPrevOrder = new System.Windows.Forms.Button();
			this.btnclose = new System.Windows.Forms.Button();
			this.lbinfo = new System.Windows.Forms.Label();
			this.Panel1 = new System.Windows.Forms.Panel();
			this.TabControl1 = new System.Windows.Forms.TabControl();
			this.TabPage1 = new System.Windows.Forms.TabPage();
			this.CheckBoxPrintTip = new System.Windows.Forms.CheckBox();
			this.btnBlank = new System.Windows.Forms.Button();
			this.btnPrint = new System.Windows.Forms.Button();
			this.btndfee = new System.Windows.Forms.Button();
			this.bnAdd = new System.Windows.Forms.Button();
			this.bnChangeOrderType = new System.Windows.Forms.Button();
			this.btnPay = new System.Windows.Forms.Button();
			this.btnDelete = new System.Windows.Forms.Button();
			this.bnSpecialAmount = new System.Windows.Forms.Button();
			this.btnSubst = new System.Windows.Forms.Button();
			this.bnSpSpecial = new System.Windows.Forms.Button();
			this.bnSpecialPrice = new System.Windows.Forms.Button();
			this.bnAddSpDish = new System.Windows.Forms.Button();
			this.bnSAll = new System.Windows.Forms.Button();
			this.TabPage2 = new System.Windows.Forms.TabPage();
			this.btSetLabel = new System.Windows.Forms.Button();
			this.btnA = new System.Windows.Forms.Button();
			this.btn9 = new System.Windows.Forms.Button();
			this.btn8 = new System.Windows.Forms.Button();
			this.btn7 = new System.Windows.Forms.Button();
			this.bnClear = new System.Windows.Forms.Button();
			this.btnB = new System.Windows.Forms.Button();
			this.btn1 = new System.Windows.Forms.Button();
			this.btn2 = new System.Windows.Forms.Button();
			this.btn3 = new System.Windows.Forms.Button();
			this.btnC = new System.Windows.Forms.Button();
			this.btn0 = new System.Windows.Forms.Button();
			this.btnF = new System.Windows.Forms.Button();
			this.btnE = new System.Windows.Forms.Button();
			this.btnD = new System.Windows.Forms.Button();
			this.btn6 = new System.Windows.Forms.Button();
			this.btn5 = new System.Windows.Forms.Button();
			this.btn4 = new System.Windows.Forms.Button();
			this.Txtdishcode = new System.Windows.Forms.TextBox();
			this.btnQuick = new System.Windows.Forms.Button();
			this.lbDishName = new System.Windows.Forms.Label();
			this.TabPage3 = new System.Windows.Forms.TabPage();
			this.btnDishDisc = new System.Windows.Forms.Button();
			this.Button1 = new System.Windows.Forms.Button();
			this.bnTAXchange = new System.Windows.Forms.Button();
			this.bnSet = new System.Windows.Forms.Button();
			this.bnSplitPackager = new System.Windows.Forms.Button();
			this.btnTipRate = new System.Windows.Forms.Button();
			this.bnDiscount = new System.Windows.Forms.Button();
			this.bnShowSp = new System.Windows.Forms.Button();
			this.bnFreeDish = new System.Windows.Forms.Button();
			this.Label1 = new System.Windows.Forms.Label();
			this.txtTipRate = new System.Windows.Forms.TextBox();
			this.txtnumP = new System.Windows.Forms.TextBox();
			this.lbnumP = new System.Windows.Forms.Label();
			this.bnpl = new System.Windows.Forms.Button();
			this.bnsu = new System.Windows.Forms.Button();
			this.chktaxable = new System.Windows.Forms.CheckBox();
			this.bnReall = new System.Windows.Forms.Button();
			this.TabPage4 = new System.Windows.Forms.TabPage();
			this.InputButton9 = new System.Windows.Forms.Button();
			this.InputButton8 = new System.Windows.Forms.Button();
			this.InputButton7 = new System.Windows.Forms.Button();
			this.ButtonQuickCasherClear = new System.Windows.Forms.Button();
			this.InputButton1 = new System.Windows.Forms.Button();
			this.InputButton2 = new System.Windows.Forms.Button();
			this.InputButton3 = new System.Windows.Forms.Button();
			this.InputButton0 = new System.Windows.Forms.Button();
			this.InputButtonDot = new System.Windows.Forms.Button();
			this.InputButtonEnter = new System.Windows.Forms.Button();
			this.InputButton6 = new System.Windows.Forms.Button();
			this.InputButton5 = new System.Windows.Forms.Button();
			this.InputButton4 = new System.Windows.Forms.Button();
			this.TextBoxQuickCasher = new System.Windows.Forms.TextBox();
			this.ButtonQuickCasherInput = new System.Windows.Forms.Button();
			this.tabPage5 = new System.Windows.Forms.TabPage();
			this.btnSwitch = new System.Windows.Forms.Button();
			this.btnSimNoTax = new System.Windows.Forms.Button();
			this.btnSimPrintCheck = new System.Windows.Forms.Button();
			this.btnSimDiscount = new System.Windows.Forms.Button();
			this.btnSimGratuity = new System.Windows.Forms.Button();
			this.btnSimSplitPackage = new System.Windows.Forms.Button();
			this.btnSimChangeOrderT = new System.Windows.Forms.Button();
			this.btnSimSpeDish = new System.Windows.Forms.Button();
			this.btnSimPay = new System.Windows.Forms.Button();
			this.btnSimDelete = new System.Windows.Forms.Button();
			this.btnSimSplit = new System.Windows.Forms.Button();
			this.btnSimQuantity = new System.Windows.Forms.Button();
			this.bnUnall = new System.Windows.Forms.Button();
			this.Pnlist = new System.Windows.Forms.Panel();
			this.lbOrderType = new System.Windows.Forms.Label();
			this.Plmenu = new System.Windows.Forms.Panel();
			this.btn2Main = new System.Windows.Forms.Button();
			this.bn38 = new System.Windows.Forms.Button();
			this.bn37 = new System.Windows.Forms.Button();
			this.bn36 = new System.Windows.Forms.Button();
			this.bn35 = new System.Windows.Forms.Button();
			this.bn34 = new System.Windows.Forms.Button();
			this.bn33 = new System.Windows.Forms.Button();
			this.bn32 = new System.Windows.Forms.Button();
			this.bn31 = new System.Windows.Forms.Button();
			this.bn30 = new System.Windows.Forms.Button();
			this.bn29 = new System.Windows.Forms.Button();
			this.bn28 = new System.Windows.Forms.Button();
			this.bn27 = new System.Windows.Forms.Button();
			this.bn26 = new System.Windows.Forms.Button();
			this.bn25 = new System.Windows.Forms.Button();
			this.bn24 = new System.Windows.Forms.Button();
			this.bn23 = new System.Windows.Forms.Button();
			this.bn22 = new System.Windows.Forms.Button();
			this.bn21 = new System.Windows.Forms.Button();
			this.bn20 = new System.Windows.Forms.Button();
			this.bn19 = new System.Windows.Forms.Button();
			this.bn18 = new System.Windows.Forms.Button();
			this.bn17 = new System.Windows.Forms.Button();
			this.bn16 = new System.Windows.Forms.Button();
			this.bn15 = new System.Windows.Forms.Button();
			this.bn14 = new System.Windows.Forms.Button();
			this.bn13 = new System.Windows.Forms.Button();
			this.bn12 = new System.Windows.Forms.Button();
			this.bn11 = new System.Windows.Forms.Button();
			this.bn10 = new System.Windows.Forms.Button();
			this.bn9 = new System.Windows.Forms.Button();
			this.bn8 = new System.Windows.Forms.Button();
			this.bn7 = new System.Windows.Forms.Button();
			this.bn6 = new System.Windows.Forms.Button();
			this.bn5 = new System.Windows.Forms.Button();
			this.bn4 = new System.Windows.Forms.Button();
			this.bn3 = new System.Windows.Forms.Button();
			this.bn2 = new System.Windows.Forms.Button();
			this.bn1 = new System.Windows.Forms.Button();
			this.bnpvcat = new System.Windows.Forms.Button();
			this.plcategory = new System.Windows.Forms.Panel();
			this.rd25 = new System.Windows.Forms.RadioButton();
			this.rd26 = new System.Windows.Forms.RadioButton();
			this.rd24 = new System.Windows.Forms.RadioButton();
			this.rd23 = new System.Windows.Forms.RadioButton();
			this.rd22 = new System.Windows.Forms.RadioButton();
			this.rd21 = new System.Windows.Forms.RadioButton();
			this.rd20 = new System.Windows.Forms.RadioButton();
			this.rd19 = new System.Windows.Forms.RadioButton();
			this.rd18 = new System.Windows.Forms.RadioButton();
			this.rd17 = new System.Windows.Forms.RadioButton();
			this.rd16 = new System.Windows.Forms.RadioButton();
			this.rd15 = new System.Windows.Forms.RadioButton();
			this.rd14 = new System.Windows.Forms.RadioButton();
			this.rd13 = new System.Windows.Forms.RadioButton();
			this.rd12 = new System.Windows.Forms.RadioButton();
			this.rd11 = new System.Windows.Forms.RadioButton();
			this.rd10 = new System.Windows.Forms.RadioButton();
			this.rd9 = new System.Windows.Forms.RadioButton();
			this.rd8 = new System.Windows.Forms.RadioButton();
			this.rd7 = new System.Windows.Forms.RadioButton();
			this.rd6 = new System.Windows.Forms.RadioButton();
			this.rd5 = new System.Windows.Forms.RadioButton();
			this.rd4 = new System.Windows.Forms.RadioButton();
			this.rd3 = new System.Windows.Forms.RadioButton();
			this.rd2 = new System.Windows.Forms.RadioButton();
			this.rd1 = new System.Windows.Forms.RadioButton();
			this.plSpecialEdit = new System.Windows.Forms.Panel();
			this.plsp = new System.Windows.Forms.Panel();
			this.txtSearch = new System.Windows.Forms.TextBox();
			this.btnSpCat1 = new System.Windows.Forms.Button();
			this.btnSpcat3 = new System.Windows.Forms.Button();
			this.btnSpCat2 = new System.Windows.Forms.Button();
			this.btnSpCat4 = new System.Windows.Forms.Button();
			this.btnSpCatNext = new System.Windows.Forms.Button();
			this.btnSpCatPrev = new System.Windows.Forms.Button();
			this.btremove = new System.Windows.Forms.Button();
			this.Button9 = new System.Windows.Forms.Button();
			this.bnShowall = new System.Windows.Forms.Button();
			this.btnSpPrice = new System.Windows.Forms.Button();
			this.btnSpNextPage = new System.Windows.Forms.Button();
			this.btnSpPrevPage = new System.Windows.Forms.Button();
			this.bnKeyIn = new System.Windows.Forms.Button();
			this.btnSpQuan = new System.Windows.Forms.Button();
			this.rtbAdd = new System.Windows.Forms.RadioButton();
			this.rtbadd3 = new System.Windows.Forms.RadioButton();
			this.rtbw = new System.Windows.Forms.RadioButton();
			this.rtbsub2 = new System.Windows.Forms.RadioButton();
			this.rtbOnly = new System.Windows.Forms.RadioButton();
			this.rtbEmpty = new System.Windows.Forms.RadioButton();
			this.rdnormal = new System.Windows.Forms.RadioButton();
			this.rtbadd2 = new System.Windows.Forms.RadioButton();
			this.rtbsub = new System.Windows.Forms.RadioButton();
			((System.ComponentModel.ISupportInitialize)(this.pbYes)).BeginInit();
			this.GB1.SuspendLayout();
			this.panel2.SuspendLayout();
			this.Panel1.SuspendLayout();
			this.TabControl1.SuspendLayout();
			this.TabPage1.SuspendLayout();
			this.TabPage2.SuspendLayout();
			this.TabPage3.SuspendLayout();
			this.TabPage4.SuspendLayout();
			this.tabPage5.SuspendLayout();
			this.Plmenu.SuspendLayout();
			this.plcategory.SuspendLayout();
			this.plSpecialEdit.SuspendLayout();
			this.SuspendLayout();
			// 
			// pbYes
			// 
			resources.ApplyResources(this.pbYes, "pbYes");
			this.pbYes.Name = "pbYes";
			this.pbYes.TabStop = false;
			// 
			// GB1
			// 
			this.GB1.Controls.Add(this.panel2);
			this.GB1.Controls.Add(this.label2);
			this.GB1.Controls.Add(this.lbItems);
			this.GB1.Controls.Add(this.bnspecial);
			this.GB1.Controls.Add(this.Button4);
			this.GB1.Controls.Add(this.bnCustomer);
			this.GB1.Controls.Add(this.bnnecat);
			this.GB1.Controls.Add(this.bnprintall);
			this.GB1.Controls.Add(this.RadioButtonQuickCasher);
			this.GB1.Controls.Add(this.rdOP);
			this.GB1.Controls.Add(this.rdquic);
			this.GB1.Controls.Add(this.plSubMenu);
			this.GB1.Controls.Add(this.rdact);
			this.GB1.Controls.Add(this.bnNextOrder);
			this.GB1.Controls.Add(this.bnPrevOrder);
			this.GB1.Controls.Add(this.btnclose);
			this.GB1.Controls.Add(this.lbinfo);
			this.GB1.Controls.Add(this.Panel1);
			this.GB1.Controls.Add(this.bnUnall);
			this.GB1.Controls.Add(this.Pnlist);
			this.GB1.Controls.Add(this.lbOrderType);
			this.GB1.Controls.Add(this.Plmenu);
			this.GB1.Controls.Add(this.bnpvcat);
			this.GB1.Controls.Add(this.plcategory);
			this.GB1.Controls.Add(this.plSpecialEdit);
			resources.ApplyResources(this.GB1, "GB1");
			this.GB1.Name = "GB1";
			this.GB1.TabStop = false;
			this.GB1.Enter += new System.EventHandler(this.GB1_Enter);
			// 
			// panel2
			// 
			this.panel2.Controls.Add(this.ltTax);
			this.panel2.Controls.Add(this.lbconclusion);
			this.panel2.Controls.Add(this.Button2);
			this.panel2.Controls.Add(this.Button3);
			this.panel2.Controls.Add(this.ltTip);
			this.panel2.Controls.Add(this.ltSubtotal);
			this.panel2.Controls.Add(this.ltTotal);
			this.panel2.Controls.Add(this.bndn);
			this.panel2.Controls.Add(this.bnUp);
			this.panel2.Controls.Add(this.lblTipDel);
			this.panel2.Controls.Add(this.lblTax);
			this.panel2.Controls.Add(this.lblSubtotal);
			this.panel2.Controls.Add(this.lblDiscountNew);
			this.panel2.Controls.Add(this.lblDelievery);
			resources.ApplyResources(this.panel2, "panel2");
			this.panel2.Name = "panel2";
			// 
			// ltTax
			// 
			resources.ApplyResources(this.ltTax, "ltTax");
			this.ltTax.Name = "ltTax";
			// 
			// lbconclusion
			// 
			this.lbconclusion.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(64)))));
			resources.ApplyResources(this.lbconclusion, "lbconclusion");
			this.lbconclusion.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(192)))), ((int)(((byte)(0)))));
			this.lbconclusion.Name = "lbconclusion";
			// 
			// Button2
			// 
			this.Button2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
			resources.ApplyResources(this.Button2, "Button2");
			this.Button2.Name = "Button2";
			this.Button2.UseVisualStyleBackColor = false;
			this.Button2.Click += new System.EventHandler(this.Button2_Click);
			// 
			// Button3
			// 
			this.Button3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
			resources.ApplyResources(this.Button3, "Button3");
			this.Button3.Name = "Button3";
			this.Button3.UseVisualStyleBackColor = false;
			this.Button3.Click += new System.EventHandler(this.Button3_Click);
			// 
			// ltTip
			// 
			resources.ApplyResources(this.ltTip, "ltTip");
			this.ltTip.Name = "ltTip";
			// 
			// ltSubtotal
			// 
			resources.ApplyResources(this.ltSubtotal, "ltSubtotal");
			this.ltSubtotal.Name = "ltSubtotal";
			// 
			// ltTotal
			// 
			resources.ApplyResources(this.ltTotal, "ltTotal");
			this.ltTotal.Name = "ltTotal";
			// 
			// bndn
			// 
			this.bndn.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
			resources.ApplyResources(this.bndn, "bndn");
			this.bndn.Name = "bndn";
			this.bndn.UseVisualStyleBackColor = false;
			this.bndn.Click += new System.EventHandler(this.bndn_Click);
			// 
			// bnUp
			// 
			this.bnUp.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
			resources.ApplyResources(this.bnUp, "bnUp");
			this.bnUp.Name = "bnUp";
			this.bnUp.UseVisualStyleBackColor = false;
			this.bnUp.Click += new System.EventHandler(this.bnUp_Click);
			// 
			// lblTipDel
			// 
			this.lblTipDel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(64)))));
			resources.ApplyResources(this.lblTipDel, "lblTipDel");
			this.lblTipDel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(192)))), ((int)(((byte)(0)))));
			this.lblTipDel.Name = "lblTipDel";
			this.lblTipDel.Click += new System.EventHandler(this.lblTipDel_Click);
			// 
			// lblTax
			// 
			this.lblTax.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(64)))));
			resources.ApplyResources(this.lblTax, "lblTax");
			this.lblTax.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(192)))), ((int)(((byte)(0)))));
			this.lblTax.Name = "lblTax";
			// 
			// lblSubtotal
			// 
			this.lblSubtotal.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(64)))));
			resources.ApplyResources(this.lblSubtotal, "lblSubtotal");
			this.lblSubtotal.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(192)))), ((int)(((byte)(0)))));
			this.lblSubtotal.Name = "lblSubtotal";
			// 
			// lblDiscountNew
			// 
			this.lblDiscountNew.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(64)))));
			resources.ApplyResources(this.lblDiscountNew, "lblDiscountNew");
			this.lblDiscountNew.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(192)))), ((int)(((byte)(0)))));
			this.lblDiscountNew.Name = "lblDiscountNew";
			// 
			// lblDelievery
			// 
			this.lblDelievery.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(64)))));
			resources.ApplyResources(this.lblDelievery, "lblDelievery");
			this.lblDelievery.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(192)))), ((int)(((byte)(0)))));
			this.lblDelievery.Name = "lblDelievery";
			// 
			// label2
			// 
			resources.ApplyResources(this.label2, "label2");
			this.label2.ForeColor = System.Drawing.Color.Red;
			this.label2.Name = "label2";
			// 
			// lbItems
			// 
			resources.ApplyResources(this.lbItems, "lbItems");
			this.lbItems.BackColor = System.Drawing.SystemColors.Control;
			this.lbItems.Name = "lbItems";
			// 
			// bnspecial
			// 
			this.bnspecial.BackColor = System.Drawing.Color.BurlyWood;
			resources.ApplyResources(this.bnspecial, "bnspecial");
			this.bnspecial.Name = "bnspecial";
			this.bnspecial.UseVisualStyleBackColor = false;
			this.bnspecial.Click += new System.EventHandler(this.bnspecial_Click);
			// 
			// Button4
			// 
			this.Button4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(128)))), ((int)(((byte)(255)))));
			resources.ApplyResources(this.Button4, "Button4");
			this.Button4.Name = "Button4";
			this.Button4.UseVisualStyleBackColor = false;
			this.Button4.Click += new System.EventHandler(this.Button4_Click);
			// 
			// bnCustomer
			// 
			this.bnCustomer.BackColor = System.Drawing.Color.BurlyWood;
			resources.ApplyResources(this.bnCustomer, "bnCustomer");
			this.bnCustomer.Name = "bnCustomer";
			this.bnCustomer.UseVisualStyleBackColor = false;
			this.bnCustomer.Click += new System.EventHandler(this.bnCustomer_Click);
			// 
			// bnnecat
			// 
			this.bnnecat.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
			resources.ApplyResources(this.bnnecat, "bnnecat");
			this.bnnecat.Name = "bnnecat";
			this.bnnecat.UseVisualStyleBackColor = false;
			this.bnnecat.Click += new System.EventHandler(this.bnnecat_Click);
			// 
			// bnprintall
			// 
			this.bnprintall.BackColor = System.Drawing.Color.Salmon;
			resources.ApplyResources(this.bnprintall, "bnprintall");
			this.bnprintall.Name = "bnprintall";
			this.bnprintall.UseVisualStyleBackColor = false;
			this.bnprintall.Click += new System.EventHandler(this.Button1_Click);
			// 
			// RadioButtonQuickCasher
			// 
			resources.ApplyResources(this.RadioButtonQuickCasher, "RadioButtonQuickCasher");
			this.RadioButtonQuickCasher.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(128)))), ((int)(((byte)(255)))));
			this.RadioButtonQuickCasher.Name = "RadioButtonQuickCasher";
			this.RadioButtonQuickCasher.UseVisualStyleBackColor = false;
			this.RadioButtonQuickCasher.CheckedChanged += new System.EventHandler(this.RadioButtonQuickCasher_CheckedChanged);
			// 
			// rdOP
			// 
			resources.ApplyResources(this.rdOP, "rdOP");
			this.rdOP.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(128)))), ((int)(((byte)(255)))));
			this.rdOP.Name = "rdOP";
			this.rdOP.UseVisualStyleBackColor = false;
			this.rdOP.CheckedChanged += new System.EventHandler(this.rdDiscount_CheckedChanged);
			// 
			// rdquic
			// 
			resources.ApplyResources(this.rdquic, "rdquic");
			this.rdquic.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(128)))), ((int)(((byte)(255)))));
			this.rdquic.Name = "rdquic";
			this.rdquic.UseVisualStyleBackColor = false;
			this.rdquic.CheckedChanged += new System.EventHandler(this.rdquic_CheckedChanged);
			// 
			// plSubMenu
			// 
			this.plSubMenu.BackColor = System.Drawing.Color.Aquamarine;
			this.plSubMenu.ForeColor = System.Drawing.SystemColors.ControlText;
			resources.ApplyResources(this.plSubMenu, "plSubMenu");
			this.plSubMenu.Name = "plSubMenu";
			// 
			// rdact
			// 
			resources.ApplyResources(this.rdact, "rdact");
			this.rdact.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(128)))), ((int)(((byte)(255)))));
			this.rdact.Checked = true;
			this.rdact.Name = "rdact";
			this.rdact.TabStop = true;
			this.rdact.UseVisualStyleBackColor = false;
			this.rdact.CheckedChanged += new System.EventHandler(this.rdact_CheckedChanged);
			// 
			// bnNextOrder
			// 
			this.bnNextOrder.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(128)))), ((int)(((byte)(255)))));
			resources.ApplyResources(this.bnNextOrder, "bnNextOrder");
			this.bnNextOrder.Name = "bnNextOrder";
			this.bnNextOrder.UseVisualStyleBackColor = false;
			this.bnNextOrder.Click += new System.EventHandler(this.bnNextOrder_Click);
			// 
			// bnPrevOrder
			// 
			this.bnPrevOrder.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(128)))), ((int)(((byte)(255)))));
			resources.ApplyResources(this.bnPrevOrder, "bnPrevOrder");
			this.bnPrevOrder.Name = "bnPrevOrder";
			this.bnPrevOrder.UseVisualStyleBackColor = false;
			this.bnPrevOrder.Click += new System.EventHandler(this.bnPrevOrder_Click);
			// 
			// btnclose
			// 
			this.btnclose.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(128)))), ((int)(((byte)(255)))));
			resources.ApplyResources(this.btnclose, "btnclose");
			this.btnclose.Name = "btnclose";
			this.btnclose.UseVisualStyleBackColor = false;
			this.btnclose.Click += new System.EventHandler(this.btnclose_Click);
			// 
			// lbinfo
			// 
			this.lbinfo.BackColor = System.Drawing.SystemColors.Control;
			resources.ApplyResources(this.lbinfo, "lbinfo");
			this.lbinfo.Name = "lbinfo";
			// 
			// Panel1
			// 
			this.Panel1.Controls.Add(this.TabControl1);
			resources.ApplyResources(this.Panel1, "Panel1");
			this.Panel1.Name = "Panel1";
			// 
			// TabControl1
			// 
			this.TabControl1.Controls.Add(this.TabPage1);
			this.TabControl1.Controls.Add(this.TabPage2);
			this.TabControl1.Controls.Add(this.TabPage3);
			this.TabControl1.Controls.Add(this.TabPage4);
			this.TabControl1.Controls.Add(this.tabPage5);
			resources.ApplyResources(this.TabControl1, "TabControl1");
			this.TabControl1.Multiline = true;
			this.TabControl1.Name = "TabControl1";
			this.TabControl1.SelectedIndex = 0;
			// 
			// TabPage1
			// 
			this.TabPage1.Controls.Add(this.CheckBoxPrintTip);
			this.TabPage1.Controls.Add(this.btnBlank);
			this.TabPage1.Controls.Add(this.btnPrint);
			this.TabPage1.Controls.Add(this.btndfee);
			this.TabPage1.Controls.Add(this.bnAdd);
			this.TabPage1.Controls.Add(this.bnChangeOrderType);
			this.TabPage1.Controls.Add(this.btnPay);
			this.TabPage1.Controls.Add(this.btnDelete);
			this.TabPage1.Controls.Add(this.bnSpecialAmount);
			this.TabPage1.Controls.Add(this.btnSubst);
			this.TabPage1.Controls.Add(this.bnSpSpecial);
			this.TabPage1.Controls.Add(this.bnSpecialPrice);
			this.TabPage1.Controls.Add(this.bnAddSpDish);
			this.TabPage1.Controls.Add(this.bnSAll);
			resources.ApplyResources(this.TabPage1, "TabPage1");
			this.TabPage1.Name = "TabPage1";
			this.TabPage1.UseVisualStyleBackColor = true;
			// 
			// CheckBoxPrintTip
			// 
			resources.ApplyResources(this.CheckBoxPrintTip, "CheckBoxPrintTip");
			this.CheckBoxPrintTip.Name = "CheckBoxPrintTip";
			this.CheckBoxPrintTip.CheckedChanged += new System.EventHandler(this.CheckBoxPrintTip_CheckedChanged);
			// 
			// btnBlank
			// 
			this.btnBlank.BackColor = System.Drawing.Color.BurlyWood;
			resources.ApplyResources(this.btnBlank, "btnBlank");
			this.btnBlank.Name = "btnBlank";
			this.btnBlank.UseVisualStyleBackColor = false;
			this.btnBlank.Click += new System.EventHandler(this.btnBlank_Click);
			// 
			// btnPrint
			// 
			this.btnPrint.BackColor = System.Drawing.Color.BurlyWood;
			resources.ApplyResources(this.btnPrint, "btnPrint");
			this.btnPrint.Name = "btnPrint";
			this.btnPrint.UseVisualStyleBackColor = false;
			this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
			// 
			// btndfee
			// 
			this.btndfee.BackColor = System.Drawing.Color.BurlyWood;
			resources.ApplyResources(this.btndfee, "btndfee");
			this.btndfee.Name = "btndfee";
			this.btndfee.UseVisualStyleBackColor = false;
			this.btndfee.Click += new System.EventHandler(this.btndfee_Click);
			// 
			// bnAdd
			// 
			this.bnAdd.BackColor = System.Drawing.Color.BurlyWood;
			resources.ApplyResources(this.bnAdd, "bnAdd");
			this.bnAdd.Name = "bnAdd";
			this.bnAdd.UseVisualStyleBackColor = false;
			this.bnAdd.Click += new System.EventHandler(this.bnAdd_Click);
			// 
			// bnChangeOrderType
			// 
			this.bnChangeOrderType.BackColor = System.Drawing.Color.BurlyWood;
			resources.ApplyResources(this.bnChangeOrderType, "bnChangeOrderType");
			this.bnChangeOrderType.Name = "bnChangeOrderType";
			this.bnChangeOrderType.UseVisualStyleBackColor = false;
			this.bnChangeOrderType.Click += new System.EventHandler(this.bnChangeOrderType_Click);
			// 
			// btnPay
			// 
			this.btnPay.BackColor = System.Drawing.Color.BurlyWood;
			resources.ApplyResources(this.btnPay, "btnPay");
			this.btnPay.Name = "btnPay";
			this.btnPay.UseVisualStyleBackColor = false;
			this.btnPay.Click += new System.EventHandler(this.btnPay_Click);
			// 
			// btnDelete
			// 
			this.btnDelete.BackColor = System.Drawing.Color.BurlyWood;
			resources.ApplyResources(this.btnDelete, "btnDelete");
			this.btnDelete.Name = "btnDelete";
			this.btnDelete.UseVisualStyleBackColor = false;
			this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
			// 
			// bnSpecialAmount
			// 
			this.bnSpecialAmount.BackColor = System.Drawing.Color.BurlyWood;
			resources.ApplyResources(this.bnSpecialAmount, "bnSpecialAmount");
			this.bnSpecialAmount.Name = "bnSpecialAmount";
			this.bnSpecialAmount.UseVisualStyleBackColor = false;
			this.bnSpecialAmount.Click += new System.EventHandler(this.bnSpecialAmount_Click);
			// 
			// btnSubst
			// 
			this.btnSubst.BackColor = System.Drawing.Color.BurlyWood;
			resources.ApplyResources(this.btnSubst, "btnSubst");
			this.btnSubst.Name = "btnSubst";
			this.btnSubst.UseVisualStyleBackColor = false;
			this.btnSubst.Click += new System.EventHandler(this.btnSubst_Click);
			// 
			// bnSpSpecial
			// 
			this.bnSpSpecial.BackColor = System.Drawing.Color.BurlyWood;
			resources.ApplyResources(this.bnSpSpecial, "bnSpSpecial");
			this.bnSpSpecial.Name = "bnSpSpecial";
			this.bnSpSpecial.UseVisualStyleBackColor = false;
			this.bnSpSpecial.Click += new System.EventHandler(this.bnSpSpecial_Click);
			// 
			// bnSpecialPrice
			// 
			this.bnSpecialPrice.BackColor = System.Drawing.Color.BurlyWood;
			resources.ApplyResources(this.bnSpecialPrice, "bnSpecialPrice");
			this.bnSpecialPrice.Name = "bnSpecialPrice";
			this.bnSpecialPrice.UseVisualStyleBackColor = false;
			this.bnSpecialPrice.Click += new System.EventHandler(this.bnSpecialPrice_Click);
			// 
			// bnAddSpDish
			// 
			this.bnAddSpDish.BackColor = System.Drawing.Color.BurlyWood;
			resources.ApplyResources(this.bnAddSpDish, "bnAddSpDish");
			this.bnAddSpDish.Name = "bnAddSpDish";
			this.bnAddSpDish.UseVisualStyleBackColor = false;
			this.bnAddSpDish.Click += new System.EventHandler(this.bnAddSpDish_Click);
			// 
			// bnSAll
			// 
			this.bnSAll.BackColor = System.Drawing.Color.BurlyWood;
			resources.ApplyResources(this.bnSAll, "bnSAll");
			this.bnSAll.Name = "bnSAll";
			this.bnSAll.Tag = "0";
			this.bnSAll.UseVisualStyleBackColor = false;
			this.bnSAll.Click += new System.EventHandler(this.bnSelectAll_Click);
			// 
			// TabPage2
			// 
			this.TabPage2.Controls.Add(this.btSetLabel);
			this.TabPage2.Controls.Add(this.btnA);
			this.TabPage2.Controls.Add(this.btn9);
			this.TabPage2.Controls.Add(this.btn8);
			this.TabPage2.Controls.Add(this.btn7);
			this.TabPage2.Controls.Add(this.bnClear);
			this.TabPage2.Controls.Add(this.btnB);
			this.TabPage2.Controls.Add(this.btn1);
			this.TabPage2.Controls.Add(this.btn2);
			this.TabPage2.Controls.Add(this.btn3);
			this.TabPage2.Controls.Add(this.btnC);
			this.TabPage2.Controls.Add(this.btn0);
			this.TabPage2.Controls.Add(this.btnF);
			this.TabPage2.Controls.Add(this.btnE);
			this.TabPage2.Controls.Add(this.btnD);
			this.TabPage2.Controls.Add(this.btn6);
			this.TabPage2.Controls.Add(this.btn5);
			this.TabPage2.Controls.Add(this.btn4);
			this.TabPage2.Controls.Add(this.Txtdishcode);
			this.TabPage2.Controls.Add(this.btnQuick);
			this.TabPage2.Controls.Add(this.lbDishName);
			resources.ApplyResources(this.TabPage2, "TabPage2");
			this.TabPage2.Name = "TabPage2";
			this.TabPage2.UseVisualStyleBackColor = true;
			// 
			// btSetLabel
			// 
			this.btSetLabel.BackColor = System.Drawing.Color.BurlyWood;
			resources.ApplyResources(this.btSetLabel, "btSetLabel");
			this.btSetLabel.Name = "btSetLabel";
			this.btSetLabel.UseVisualStyleBackColor = false;
			this.btSetLabel.Click += new System.EventHandler(this.btSetLabel_Click);
			// 
			// btnA
			// 
			resources.ApplyResources(this.btnA, "btnA");
			this.btnA.Name = "btnA";
			this.btnA.Click += new System.EventHandler(this.btnA_Click);
			// 
			// btn9
			// 
			resources.ApplyResources(this.btn9, "btn9");
			this.btn9.Name = "btn9";
			this.btn9.Click += new System.EventHandler(this.btn9_Click);
			// 
			// btn8
			// 
			resources.ApplyResources(this.btn8, "btn8");
			this.btn8.Name = "btn8";
			this.btn8.Click += new System.EventHandler(this.btn8_Click);
			// 
			// btn7
			// 
			resources.ApplyResources(this.btn7, "btn7");
			this.btn7.Name = "btn7";
			this.btn7.Click += new System.EventHandler(this.btn7_Click);
			// 
			// bnClear
			// 
			this.bnClear.BackColor = System.Drawing.SystemColors.Control;
			resources.ApplyResources(this.bnClear, "bnClear");
			this.bnClear.Name = "bnClear";
			this.bnClear.UseVisualStyleBackColor = false;
			this.bnClear.Click += new System.EventHandler(this.bnClear_Click);
			// 
			// btnB
			// 
			resources.ApplyResources(this.btnB, "btnB");
			this.btnB.Name = "btnB";
			this.btnB.Click += new System.EventHandler(this.btnB_Click);
			// 
			// btn1
			// 
			resources.ApplyResources(this.btn1, "btn1");
			this.btn1.Name = "btn1";
			this.btn1.Click += new System.EventHandler(this.btn1_Click);
			// 
			// btn2
			// 
			resources.ApplyResources(this.btn2, "btn2");
			this.btn2.Name = "btn2";
			this.btn2.Click += new System.EventHandler(this.btn2_Click);
			// 
			// btn3
			// 
			resources.ApplyResources(this.btn3, "btn3");
			this.btn3.Name = "btn3";
			this.btn3.Click += new System.EventHandler(this.btn3_Click);
			// 
			// btnC
			// 
			resources.ApplyResources(this.btnC, "btnC");
			this.btnC.Name = "btnC";
			this.btnC.Click += new System.EventHandler(this.btnC_Click);
			// 
			// btn0
			// 
			resources.ApplyResources(this.btn0, "btn0");
			this.btn0.Name = "btn0";
			this.btn0.Click += new System.EventHandler(this.btn0_Click);
			// 
			// btnF
			// 
			resources.ApplyResources(this.btnF, "btnF");
			this.btnF.Name = "btnF";
			this.btnF.Click += new System.EventHandler(this.btnF_Click);
			// 
			// btnE
			// 
			resources.ApplyResources(this.btnE, "btnE");
			this.btnE.Name = "btnE";
			this.btnE.Click += new System.EventHandler(this.btnE_Click);
			// 
			// btnD
			// 
			resources.ApplyResources(this.btnD, "btnD");
			this.btnD.Name = "btnD";
			this.btnD.Click += new System.EventHandler(this.btnD_Click);
			// 
			// btn6
			// 
			resources.ApplyResources(this.btn6, "btn6");
			this.btn6.Name = "btn6";
			this.btn6.Click += new System.EventHandler(this.btn6_Click);
			// 
			// btn5
			// 
			resources.ApplyResources(this.btn5, "btn5");
			this.btn5.Name = "btn5";
			this.btn5.Click += new System.EventHandler(this.btn5_Click);
			// 
			// btn4
			// 
			resources.ApplyResources(this.btn4, "btn4");
			this.btn4.Name = "btn4";
			this.btn4.Click += new System.EventHandler(this.btn4_Click);
			// 
			// Txtdishcode
			// 
			resources.ApplyResources(this.Txtdishcode, "Txtdishcode");
			this.Txtdishcode.Name = "Txtdishcode";
			this.Txtdishcode.TextChanged += new System.EventHandler(this.Txtdishcode_TextChanged);
			this.Txtdishcode.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Txtdishcode_KeyDown);
			// 
			// btnQuick
			// 
			this.btnQuick.BackColor = System.Drawing.SystemColors.Control;
			resources.ApplyResources(this.btnQuick, "btnQuick");
			this.btnQuick.Name = "btnQuick";
			this.btnQuick.UseVisualStyleBackColor = false;
			this.btnQuick.Click += new System.EventHandler(this.btnQuick_Click);
			// 
			// lbDishName
			// 
			resources.ApplyResources(this.lbDishName, "lbDishName");
			this.lbDishName.Name = "lbDishName";
			// 
			// TabPage3
			// 
			this.TabPage3.Controls.Add(this.btnDishDisc);
			this.TabPage3.Controls.Add(this.Button1);
			this.TabPage3.Controls.Add(this.bnTAXchange);
			this.TabPage3.Controls.Add(this.bnSet);
			this.TabPage3.Controls.Add(this.bnSplitPackager);
			this.TabPage3.Controls.Add(this.btnTipRate);
			this.TabPage3.Controls.Add(this.bnDiscount);
			this.TabPage3.Controls.Add(this.bnShowSp);
			this.TabPage3.Controls.Add(this.bnFreeDish);
			this.TabPage3.Controls.Add(this.Label1);
			this.TabPage3.Controls.Add(this.txtTipRate);
			this.TabPage3.Controls.Add(this.txtnumP);
			this.TabPage3.Controls.Add(this.lbnumP);
			this.TabPage3.Controls.Add(this.bnpl);
			this.TabPage3.Controls.Add(this.bnsu);
			this.TabPage3.Controls.Add(this.chktaxable);
			this.TabPage3.Controls.Add(this.bnReall);
			resources.ApplyResources(this.TabPage3, "TabPage3");
			this.TabPage3.Name = "TabPage3";
			this.TabPage3.UseVisualStyleBackColor = true;
			// 
			// btnDishDisc
			// 
			this.btnDishDisc.BackColor = System.Drawing.Color.BurlyWood;
			resources.ApplyResources(this.btnDishDisc, "btnDishDisc");
			this.btnDishDisc.Name = "btnDishDisc";
			this.btnDishDisc.UseVisualStyleBackColor = false;
			this.btnDishDisc.Click += new System.EventHandler(this.btnDishDisc_Click);
			// 
			// Button1
			// 
			this.Button1.BackColor = System.Drawing.Color.BurlyWood;
			resources.ApplyResources(this.Button1, "Button1");
			this.Button1.Name = "Button1";
			this.Button1.UseVisualStyleBackColor = false;
			this.Button1.Click += new System.EventHandler(this.Button1_Click_1);
			// 
			// bnTAXchange
			// 
			this.bnTAXchange.BackColor = System.Drawing.Color.BurlyWood;
			resources.ApplyResources(this.bnTAXchange, "bnTAXchange");
			this.bnTAXchange.Name = "bnTAXchange";
			this.bnTAXchange.UseVisualStyleBackColor = false;
			this.bnTAXchange.Click += new System.EventHandler(this.bnTAXchange_Click);
			// 
			// bnSet
			// 
			this.bnSet.BackColor = System.Drawing.Color.BurlyWood;
			resources.ApplyResources(this.bnSet, "bnSet");
			this.bnSet.Name = "bnSet";
			this.bnSet.UseVisualStyleBackColor = false;
			this.bnSet.Click += new System.EventHandler(this.bnSet_Click);
			// 
			// bnSplitPackager
			// 
			this.bnSplitPackager.BackColor = System.Drawing.Color.BurlyWood;
			resources.ApplyResources(this.bnSplitPackager, "bnSplitPackager");
			this.bnSplitPackager.Name = "bnSplitPackager";
			this.bnSplitPackager.UseVisualStyleBackColor = false;
			this.bnSplitPackager.Click += new System.EventHandler(this.bnSplitPackager_Click);
			// 
			// btnTipRate
			// 
			this.btnTipRate.BackColor = System.Drawing.Color.BurlyWood;
			resources.ApplyResources(this.btnTipRate, "btnTipRate");
			this.btnTipRate.Name = "btnTipRate";
			this.btnTipRate.UseVisualStyleBackColor = false;
			this.btnTipRate.Click += new System.EventHandler(this.btnTip_Click);
			// 
			// bnDiscount
			// 
			this.bnDiscount.BackColor = System.Drawing.Color.BurlyWood;
			resources.ApplyResources(this.bnDiscount, "bnDiscount");
			this.bnDiscount.Name = "bnDiscount";
			this.bnDiscount.UseVisualStyleBackColor = false;
			this.bnDiscount.Click += new System.EventHandler(this.bnDiscount_Click);
			// 
			// bnShowSp
			// 
			this.bnShowSp.BackColor = System.Drawing.Color.BurlyWood;
			resources.ApplyResources(this.bnShowSp, "bnShowSp");
			this.bnShowSp.Name = "bnShowSp";
			this.bnShowSp.UseVisualStyleBackColor = false;
			this.bnShowSp.Click += new System.EventHandler(this.bnShowSp_Click);
			// 
			// bnFreeDish
			// 
			this.bnFreeDish.BackColor = System.Drawing.Color.BurlyWood;
			resources.ApplyResources(this.bnFreeDish, "bnFreeDish");
			this.bnFreeDish.Name = "bnFreeDish";
			this.bnFreeDish.UseVisualStyleBackColor = false;
			this.bnFreeDish.Click += new System.EventHandler(this.bnFreeDish_Click);
			// 
			// Label1
			// 
			resources.ApplyResources(this.Label1, "Label1");
			this.Label1.Name = "Label1";
			// 
			// txtTipRate
			// 
			resources.ApplyResources(this.txtTipRate, "txtTipRate");
			this.txtTipRate.Name = "txtTipRate";
			this.txtTipRate.TextChanged += new System.EventHandler(this.txtTip_TextChanged);
			this.txtTipRate.Enter += new System.EventHandler(this.txtTipRate_Enter);
			// 
			// txtnumP
			// 
			resources.ApplyResources(this.txtnumP, "txtnumP");
			this.txtnumP.Name = "txtnumP";
			this.txtnumP.Validated += new System.EventHandler(this.txtnumP_Validated);
			this.txtnumP.Click += new System.EventHandler(this.txtnumP_Click);
			// 
			// lbnumP
			// 
			resources.ApplyResources(this.lbnumP, "lbnumP");
			this.lbnumP.Name = "lbnumP";
			// 
			// bnpl
			// 
			this.bnpl.BackColor = System.Drawing.Color.BurlyWood;
			resources.ApplyResources(this.bnpl, "bnpl");
			this.bnpl.Name = "bnpl";
			this.bnpl.UseVisualStyleBackColor = false;
			this.bnpl.Click += new System.EventHandler(this.bnpl_Click);
			// 
			// bnsu
			// 
			this.bnsu.BackColor = System.Drawing.Color.BurlyWood;
			resources.ApplyResources(this.bnsu, "bnsu");
			this.bnsu.Name = "bnsu";
			this.bnsu.UseVisualStyleBackColor = false;
			this.bnsu.Click += new System.EventHandler(this.bnsu_Click);
			// 
			// chktaxable
			// 
			this.chktaxable.BackColor = System.Drawing.SystemColors.Control;
			resources.ApplyResources(this.chktaxable, "chktaxable");
			this.chktaxable.Name = "chktaxable";
			this.chktaxable.UseVisualStyleBackColor = false;
			this.chktaxable.CheckedChanged += new System.EventHandler(this.chktaxable_CheckedChanged);
			// 
			// bnReall
			// 
			this.bnReall.BackColor = System.Drawing.Color.BurlyWood;
			resources.ApplyResources(this.bnReall, "bnReall");
			this.bnReall.Name = "bnReall";
			this.bnReall.UseVisualStyleBackColor = false;
			this.bnReall.Click += new System.EventHandler(this.bnReall_Click);
			// 
			// TabPage4
			// 
			this.TabPage4.Controls.Add(this.InputButton9);
			this.TabPage4.Controls.Add(this.InputButton8);
			this.TabPage4.Controls.Add(this.InputButton7);
			this.TabPage4.Controls.Add(this.ButtonQuickCasherClear);
			this.TabPage4.Controls.Add(this.InputButton1);
			this.TabPage4.Controls.Add(this.InputButton2);
			this.TabPage4.Controls.Add(this.InputButton3);
			this.TabPage4.Controls.Add(this.InputButton0);
			this.TabPage4.Controls.Add(this.InputButtonDot);
			this.TabPage4.Controls.Add(this.InputButtonEnter);
			this.TabPage4.Controls.Add(this.InputButton6);
			this.TabPage4.Controls.Add(this.InputButton5);
			this.TabPage4.Controls.Add(this.InputButton4);
			this.TabPage4.Controls.Add(this.TextBoxQuickCasher);
			this.TabPage4.Controls.Add(this.ButtonQuickCasherInput);
			resources.ApplyResources(this.TabPage4, "TabPage4");
			this.TabPage4.Name = "TabPage4";
			this.TabPage4.UseVisualStyleBackColor = true;
			// 
			// InputButton9
			// 
			resources.ApplyResources(this.InputButton9, "InputButton9");
			this.InputButton9.Name = "InputButton9";
			this.InputButton9.Click += new System.EventHandler(this.InputButton9_Click);
			// 
			// InputButton8
			// 
			resources.ApplyResources(this.InputButton8, "InputButton8");
			this.InputButton8.Name = "InputButton8";
			this.InputButton8.Click += new System.EventHandler(this.InputButton8_Click);
			// 
			// InputButton7
			// 
			resources.ApplyResources(this.InputButton7, "InputButton7");
			this.InputButton7.Name = "InputButton7";
			this.InputButton7.Click += new System.EventHandler(this.InputButton7_Click);
			// 
			// ButtonQuickCasherClear
			// 
			this.ButtonQuickCasherClear.BackColor = System.Drawing.SystemColors.Control;
			resources.ApplyResources(this.ButtonQuickCasherClear, "ButtonQuickCasherClear");
			this.ButtonQuickCasherClear.Name = "ButtonQuickCasherClear";
			this.ButtonQuickCasherClear.UseVisualStyleBackColor = false;
			this.ButtonQuickCasherClear.Click += new System.EventHandler(this.ButtonQuickCasherClear_Click);
			// 
			// InputButton1
			// 
			resources.ApplyResources(this.InputButton1, "InputButton1");
			this.InputButton1.Name = "InputButton1";
			this.InputButton1.Click += new System.EventHandler(this.InputButton1_Click);
			// 
			// InputButton2
			// 
			resources.ApplyResources(this.InputButton2, "InputButton2");
			this.InputButton2.Name = "InputButton2";
			this.InputButton2.Click += new System.EventHandler(this.InputButton2_Click);
			// 
			// InputButton3
			// 
			resources.ApplyResources(this.InputButton3, "InputButton3");
			this.InputButton3.Name = "InputButton3";
			this.InputButton3.Click += new System.EventHandler(this.InputButton3_Click);
			// 
			// InputButton0
			// 
			resources.ApplyResources(this.InputButton0, "InputButton0");
			this.InputButton0.Name = "InputButton0";
			this.InputButton0.Click += new System.EventHandler(this.InputButton0_Click);
			// 
			// InputButtonDot
			// 
			resources.ApplyResources(this.InputButtonDot, "InputButtonDot");
			this.InputButtonDot.Name = "InputButtonDot";
			this.InputButtonDot.Click += new System.EventHandler(this.InputButtonDot_Click);
			// 
			// InputButtonEnter
			// 
			resources.ApplyResources(this.InputButtonEnter, "InputButtonEnter");
			this.InputButtonEnter.Name = "InputButtonEnter";
			this.InputButtonEnter.Click += new System.EventHandler(this.InputButtonEnter_Click);
			// 
			// InputButton6
			// 
			resources.ApplyResources(this.InputButton6, "InputButton6");
			this.InputButton6.Name = "InputButton6";
			this.InputButton6.Click += new System.EventHandler(this.InputButton6_Click);
			// 
			// InputButton5
			// 
			resources.ApplyResources(this.InputButton5, "InputButton5");
			this.InputButton5.Name = "InputButton5";
			this.InputButton5.Click += new System.EventHandler(this.InputButton5_Click);
			// 
			// InputButton4
			// 
			resources.ApplyResources(this.InputButton4, "InputButton4");
			this.InputButton4.Name = "InputButton4";
			this.InputButton4.Click += new System.EventHandler(this.InputButton4_Click);
			// 
			// TextBoxQuickCasher
			// 
			resources.ApplyResources(this.TextBoxQuickCasher, "TextBoxQuickCasher");
			this.TextBoxQuickCasher.Name = "TextBoxQuickCasher";
			this.TextBoxQuickCasher.KeyDown += new System.Windows.Forms.KeyEventHandler(this.TextBoxQuickCasher_KeyDown);
			// 
			// ButtonQuickCasherInput
			// 
			this.ButtonQuickCasherInput.BackColor = System.Drawing.SystemColors.Control;
			resources.ApplyResources(this.ButtonQuickCasherInput, "ButtonQuickCasherInput");
			this.ButtonQuickCasherInput.Name = "ButtonQuickCasherInput";
			this.ButtonQuickCasherInput.UseVisualStyleBackColor = false;
			this.ButtonQuickCasherInput.Click += new System.EventHandler(this.ButtonQuickCasherInput_Click);
			// 
			// tabPage5
			// 
			this.tabPage5.Controls.Add(this.btnSwitch);
			this.tabPage5.Controls.Add(this.btnSimNoTax);
			this.tabPage5.Controls.Add(this.btnSimPrintCheck);
			this.tabPage5.Controls.Add(this.btnSimDiscount);
			this.tabPage5.Controls.Add(this.btnSimGratuity);
			this.tabPage5.Controls.Add(this.btnSimSplitPackage);
			this.tabPage5.Controls.Add(this.btnSimChangeOrderT);
			this.tabPage5.Controls.Add(this.btnSimSpeDish);
			this.tabPage5.Controls.Add(this.btnSimPay);
			this.tabPage5.Controls.Add(this.btnSimDelete);
			this.tabPage5.Controls.Add(this.btnSimSplit);
			this.tabPage5.Controls.Add(this.btnSimQuantity);
			resources.ApplyResources(this.tabPage5, "tabPage5");
			this.tabPage5.Name = "tabPage5";
			this.tabPage5.UseVisualStyleBackColor = true;
			// 
			// btnSwitch
			// 
			this.btnSwitch.BackColor = System.Drawing.Color.BurlyWood;
			resources.ApplyResources(this.btnSwitch, "btnSwitch");
			this.btnSwitch.Name = "btnSwitch";
			this.btnSwitch.UseVisualStyleBackColor = false;
			this.btnSwitch.Click += new System.EventHandler(this.btnSimSwitch_Click);
			// 
			// btnSimNoTax
			// 
			this.btnSimNoTax.BackColor = System.Drawing.Color.BurlyWood;
			resources.ApplyResources(this.btnSimNoTax, "btnSimNoTax");
			this.btnSimNoTax.Name = "btnSimNoTax";
			this.btnSimNoTax.UseVisualStyleBackColor = false;
			this.btnSimNoTax.Click += new System.EventHandler(this.bnTAXchange_Click);
			// 
			// btnSimPrintCheck
			// 
			this.btnSimPrintCheck.BackColor = System.Drawing.Color.BurlyWood;
			resources.ApplyResources(this.btnSimPrintCheck, "btnSimPrintCheck");
			this.btnSimPrintCheck.Name = "btnSimPrintCheck";
			this.btnSimPrintCheck.UseVisualStyleBackColor = false;
			this.btnSimPrintCheck.Click += new System.EventHandler(this.bnAdd_Click);
			// 
			// btnSimDiscount
			// 
			this.btnSimDiscount.BackColor = System.Drawing.Color.BurlyWood;
			resources.ApplyResources(this.btnSimDiscount, "btnSimDiscount");
			this.btnSimDiscount.Name = "btnSimDiscount";
			this.btnSimDiscount.UseVisualStyleBackColor = false;
			this.btnSimDiscount.Click += new System.EventHandler(this.bnDiscount_Click);
			// 
			// btnSimGratuity
			// 
			this.btnSimGratuity.BackColor = System.Drawing.Color.BurlyWood;
			resources.ApplyResources(this.btnSimGratuity, "btnSimGratuity");
			this.btnSimGratuity.Name = "btnSimGratuity";
			this.btnSimGratuity.UseVisualStyleBackColor = false;
			this.btnSimGratuity.Click += new System.EventHandler(this.btnTip_Click);
			// 
			// btnSimSplitPackage
			// 
			this.btnSimSplitPackage.BackColor = System.Drawing.Color.BurlyWood;
			resources.ApplyResources(this.btnSimSplitPackage, "btnSimSplitPackage");
			this.btnSimSplitPackage.Name = "btnSimSplitPackage";
			this.btnSimSplitPackage.UseVisualStyleBackColor = false;
			this.btnSimSplitPackage.Click += new System.EventHandler(this.bnSplitPackager_Click);
			// 
			// btnSimChangeOrderT
			// 
			this.btnSimChangeOrderT.BackColor = System.Drawing.Color.BurlyWood;
			resources.ApplyResources(this.btnSimChangeOrderT, "btnSimChangeOrderT");
			this.btnSimChangeOrderT.Name = "btnSimChangeOrderT";
			this.btnSimChangeOrderT.UseVisualStyleBackColor = false;
			this.btnSimChangeOrderT.Click += new System.EventHandler(this.bnChangeOrderType_Click);
			// 
			// btnSimSpeDish
			// 
			this.btnSimSpeDish.BackColor = System.Drawing.Color.BurlyWood;
			resources.ApplyResources(this.btnSimSpeDish, "btnSimSpeDish");
			this.btnSimSpeDish.Name = "btnSimSpeDish";
			this.btnSimSpeDish.UseVisualStyleBackColor = false;
			this.btnSimSpeDish.Click += new System.EventHandler(this.bnAddSpDish_Click);
			// 
			// btnSimPay
			// 
			this.btnSimPay.BackColor = System.Drawing.Color.BurlyWood;
			resources.ApplyResources(this.btnSimPay, "btnSimPay");
			this.btnSimPay.Name = "btnSimPay";
			this.btnSimPay.UseVisualStyleBackColor = false;
			this.btnSimPay.Click += new System.EventHandler(this.btnPay_Click);
			// 
			// btnSimDelete
			// 
			this.btnSimDelete.BackColor = System.Drawing.Color.BurlyWood;
			resources.ApplyResources(this.btnSimDelete, "btnSimDelete");
			this.btnSimDelete.Name = "btnSimDelete";
			this.btnSimDelete.UseVisualStyleBackColor = false;
			this.btnSimDelete.Click += new System.EventHandler(this.btnDelete_Click);
			// 
			// btnSimSplit
			// 
			this.btnSimSplit.BackColor = System.Drawing.Color.BurlyWood;
			resources.ApplyResources(this.btnSimSplit, "btnSimSplit");
			this.btnSimSplit.Name = "btnSimSplit";
			this.btnSimSplit.UseVisualStyleBackColor = false;
			this.btnSimSplit.Click += new System.EventHandler(this.bnSpSpecial_Click);
			// 
			// btnSimQuantity
			// 
			this.btnSimQuantity.BackColor = System.Drawing.Color.BurlyWood;
			resources.ApplyResources(this.btnSimQuantity, "btnSimQuantity");
			this.btnSimQuantity.Name = "btnSimQuantity";
			this.btnSimQuantity.UseVisualStyleBackColor = false;
			this.btnSimQuantity.Click += new System.EventHandler(this.bnSet_Click);
			// 
			// bnUnall
			// 
			this.bnUnall.BackColor = System.Drawing.Color.BurlyWood;
			resources.ApplyResources(this.bnUnall, "bnUnall");
			this.bnUnall.Name = "bnUnall";
			this.bnUnall.UseVisualStyleBackColor = false;
			this.bnUnall.Click += new System.EventHandler(this.bnUnall_Click);
			// 
			// Pnlist
			// 
			this.Pnlist.BackColor = System.Drawing.SystemColors.Control;
			resources.ApplyResources(this.Pnlist, "Pnlist");
			this.Pnlist.Name = "Pnlist";
			this.Pnlist.Paint += new System.Windows.Forms.PaintEventHandler(this.Pnlist_Paint);
			// 
			// lbOrderType
			// 
			this.lbOrderType.BackColor = System.Drawing.SystemColors.Control;
			resources.ApplyResources(this.lbOrderType, "lbOrderType");
			this.lbOrderType.Name = "lbOrderType";
			// 
			// Plmenu
			// 
			this.Plmenu.Controls.Add(this.btn2Main);
			this.Plmenu.Controls.Add(this.bn38);
			this.Plmenu.Controls.Add(this.bn37);
			this.Plmenu.Controls.Add(this.bn36);
			this.Plmenu.Controls.Add(this.bn35);
			this.Plmenu.Controls.Add(this.bn34);
			this.Plmenu.Controls.Add(this.bn33);
			this.Plmenu.Controls.Add(this.bn32);
			this.Plmenu.Controls.Add(this.bn31);
			this.Plmenu.Controls.Add(this.bn30);
			this.Plmenu.Controls.Add(this.bn29);
			this.Plmenu.Controls.Add(this.bn28);
			this.Plmenu.Controls.Add(this.bn27);
			this.Plmenu.Controls.Add(this.bn26);
			this.Plmenu.Controls.Add(this.bn25);
			this.Plmenu.Controls.Add(this.bn24);
			this.Plmenu.Controls.Add(this.bn23);
			this.Plmenu.Controls.Add(this.bn22);
			this.Plmenu.Controls.Add(this.bn21);
			this.Plmenu.Controls.Add(this.bn20);
			this.Plmenu.Controls.Add(this.bn19);
			this.Plmenu.Controls.Add(this.bn18);
			this.Plmenu.Controls.Add(this.bn17);
			this.Plmenu.Controls.Add(this.bn16);
			this.Plmenu.Controls.Add(this.bn15);
			this.Plmenu.Controls.Add(this.bn14);
			this.Plmenu.Controls.Add(this.bn13);
			this.Plmenu.Controls.Add(this.bn12);
			this.Plmenu.Controls.Add(this.bn11);
			this.Plmenu.Controls.Add(this.bn10);
			this.Plmenu.Controls.Add(this.bn9);
			this.Plmenu.Controls.Add(this.bn8);
			this.Plmenu.Controls.Add(this.bn7);
			this.Plmenu.Controls.Add(this.bn6);
			this.Plmenu.Controls.Add(this.bn5);
			this.Plmenu.Controls.Add(this.bn4);
			this.Plmenu.Controls.Add(this.bn3);
			this.Plmenu.Controls.Add(this.bn2);
			this.Plmenu.Controls.Add(this.bn1);
			resources.ApplyResources(this.Plmenu, "Plmenu");
			this.Plmenu.Name = "Plmenu";
			this.Plmenu.Paint += new System.Windows.Forms.PaintEventHandler(this.Plmenu_Paint);
			// 
			// btn2Main
			// 
			this.btn2Main.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(128)))), ((int)(((byte)(255)))));
			resources.ApplyResources(this.btn2Main, "btn2Main");
			this.btn2Main.Name = "btn2Main";
			this.btn2Main.UseVisualStyleBackColor = false;
			this.btn2Main.Click += new System.EventHandler(this.btn2Main_Click);
			// 
			// bn38
			// 
			this.bn38.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
			resources.ApplyResources(this.bn38, "bn38");
			this.bn38.Name = "bn38";
			this.bn38.UseVisualStyleBackColor = false;
			// 
			// bn37
			// 
			this.bn37.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
			resources.ApplyResources(this.bn37, "bn37");
			this.bn37.Name = "bn37";
			this.bn37.UseVisualStyleBackColor = false;
			// 
			// bn36
			// 
			this.bn36.BackColor = System.Drawing.Color.Lavender;
			resources.ApplyResources(this.bn36, "bn36");
			this.bn36.Name = "bn36";
			this.bn36.UseVisualStyleBackColor = false;
			// 
			// bn35
			// 
			this.bn35.BackColor = System.Drawing.Color.Lavender;
			resources.ApplyResources(this.bn35, "bn35");
			this.bn35.Name = "bn35";
			this.bn35.UseVisualStyleBackColor = false;
			// 
			// bn34
			// 
			this.bn34.BackColor = System.Drawing.Color.Lavender;
			resources.ApplyResources(this.bn34, "bn34");
			this.bn34.Name = "bn34";
			this.bn34.UseVisualStyleBackColor = false;
			// 
			// bn33
			// 
			this.bn33.BackColor = System.Drawing.Color.Lavender;
			resources.ApplyResources(this.bn33, "bn33");
			this.bn33.Name = "bn33";
			this.bn33.UseVisualStyleBackColor = false;
			// 
			// bn32
			// 
			this.bn32.BackColor = System.Drawing.Color.Lavender;
			resources.ApplyResources(this.bn32, "bn32");
			this.bn32.Name = "bn32";
			this.bn32.UseVisualStyleBackColor = false;
			// 
			// bn31
			// 
			this.bn31.BackColor = System.Drawing.Color.Lavender;
			resources.ApplyResources(this.bn31, "bn31");
			this.bn31.Name = "bn31";
			this.bn31.UseVisualStyleBackColor = false;
			// 
			// bn30
			// 
			this.bn30.BackColor = System.Drawing.Color.Lavender;
			resources.ApplyResources(this.bn30, "bn30");
			this.bn30.Name = "bn30";
			this.bn30.UseVisualStyleBackColor = false;
			// 
			// bn29
			// 
			this.bn29.BackColor = System.Drawing.Color.Lavender;
			resources.ApplyResources(this.bn29, "bn29");
			this.bn29.Name = "bn29";
			this.bn29.UseVisualStyleBackColor = false;
			// 
			// bn28
			// 
			this.bn28.BackColor = System.Drawing.Color.Lavender;
			resources.ApplyResources(this.bn28, "bn28");
			this.bn28.Name = "bn28";
			this.bn28.UseVisualStyleBackColor = false;
			// 
			// bn27
			// 
			this.bn27.BackColor = System.Drawing.Color.Lavender;
			resources.ApplyResources(this.bn27, "bn27");
			this.bn27.Name = "bn27";
			this.bn27.UseVisualStyleBackColor = false;
			// 
			// bn26
			// 
			this.bn26.BackColor = System.Drawing.Color.Lavender;
			resources.ApplyResources(this.bn26, "bn26");
			this.bn26.Name = "bn26";
			this.bn26.UseVisualStyleBackColor = false;
			// 
			// bn25
			// 
			this.bn25.BackColor = System.Drawing.Color.Lavender;
			resources.ApplyResources(this.bn25, "bn25");
			this.bn25.Name = "bn25";
			this.bn25.UseVisualStyleBackColor = false;
			// 
			// bn24
			// 
			this.bn24.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
			resources.ApplyResources(this.bn24, "bn24");
			this.bn24.Name = "bn24";
			this.bn24.UseVisualStyleBackColor = false;
			// 
			// bn23
			// 
			this.bn23.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
			resources.ApplyResources(this.bn23, "bn23");
			this.bn23.Name = "bn23";
			this.bn23.UseVisualStyleBackColor = false;
			// 
			// bn22
			// 
			this.bn22.BackColor = System.Drawing.Color.PaleTurquoise;
			resources.ApplyResources(this.bn22, "bn22");
			this.bn22.Name = "bn22";
			this.bn22.UseVisualStyleBackColor = false;
			// 
			// bn21
			// 
			this.bn21.BackColor = System.Drawing.Color.PaleTurquoise;
			resources.ApplyResources(this.bn21, "bn21");
			this.bn21.Name = "bn21";
			this.bn21.UseVisualStyleBackColor = false;
			// 
			// bn20
			// 
			this.bn20.BackColor = System.Drawing.Color.PaleTurquoise;
			resources.ApplyResources(this.bn20, "bn20");
			this.bn20.Name = "bn20";
			this.bn20.UseVisualStyleBackColor = false;
			// 
			// bn19
			// 
			this.bn19.BackColor = System.Drawing.Color.PaleTurquoise;
			resources.ApplyResources(this.bn19, "bn19");
			this.bn19.Name = "bn19";
			this.bn19.UseVisualStyleBackColor = false;
			// 
			// bn18
			// 
			this.bn18.BackColor = System.Drawing.Color.PaleTurquoise;
			resources.ApplyResources(this.bn18, "bn18");
			this.bn18.Name = "bn18";
			this.bn18.UseVisualStyleBackColor = false;
			// 
			// bn17
			// 
			this.bn17.BackColor = System.Drawing.Color.PaleTurquoise;
			resources.ApplyResources(this.bn17, "bn17");
			this.bn17.Name = "bn17";
			this.bn17.UseVisualStyleBackColor = false;
			// 
			// bn16
			// 
			this.bn16.BackColor = System.Drawing.Color.PaleTurquoise;
			resources.ApplyResources(this.bn16, "bn16");
			this.bn16.Name = "bn16";
			this.bn16.UseVisualStyleBackColor = false;
			// 
			// bn15
			// 
			this.bn15.BackColor = System.Drawing.Color.PaleTurquoise;
			resources.ApplyResources(this.bn15, "bn15");
			this.bn15.Name = "bn15";
			this.bn15.UseVisualStyleBackColor = false;
			// 
			// bn14
			// 
			this.bn14.BackColor = System.Drawing.Color.PaleTurquoise;
			resources.ApplyResources(this.bn14, "bn14");
			this.bn14.Name = "bn14";
			this.bn14.UseVisualStyleBackColor = false;
			// 
			// bn13
			// 
			this.bn13.BackColor = System.Drawing.Color.PaleTurquoise;
			resources.ApplyResources(this.bn13, "bn13");
			this.bn13.Name = "bn13";
			this.bn13.UseVisualStyleBackColor = false;
			// 
			// bn12
			// 
			this.bn12.BackColor = System.Drawing.Color.PaleTurquoise;
			resources.ApplyResources(this.bn12, "bn12");
			this.bn12.Name = "bn12";
			this.bn12.UseVisualStyleBackColor = false;
			// 
			// bn11
			// 
			this.bn11.BackColor = System.Drawing.Color.PaleTurquoise;
			resources.ApplyResources(this.bn11, "bn11");
			this.bn11.Name = "bn11";
			this.bn11.UseVisualStyleBackColor = false;
			// 
			// bn10
			// 
			this.bn10.BackColor = System.Drawing.Color.PaleTurquoise;
			resources.ApplyResources(this.bn10, "bn10");
			this.bn10.Name = "bn10";
			this.bn10.UseVisualStyleBackColor = false;
			// 
			// bn9
			// 
			this.bn9.BackColor = System.Drawing.Color.PaleTurquoise;
			resources.ApplyResources(this.bn9, "bn9");
			this.bn9.Name = "bn9";
			this.bn9.UseVisualStyleBackColor = false;
			// 
			// bn8
			// 
			this.bn8.BackColor = System.Drawing.Color.PaleTurquoise;
			resources.ApplyResources(this.bn8, "bn8");
			this.bn8.Name = "bn8";
			this.bn8.UseVisualStyleBackColor = false;
			// 
			// bn7
			// 
			this.bn7.BackColor = System.Drawing.Color.PaleTurquoise;
			resources.ApplyResources(this.bn7, "bn7");
			this.bn7.Name = "bn7";
			this.bn7.UseVisualStyleBackColor = false;
			// 
			// bn6
			// 
			this.bn6.BackColor = System.Drawing.Color.PaleTurquoise;
			resources.ApplyResources(this.bn6, "bn6");
			this.bn6.Name = "bn6";
			this.bn6.UseVisualStyleBackColor = false;
			// 
			// bn5
			// 
			this.bn5.BackColor = System.Drawing.Color.PaleTurquoise;
			resources.ApplyResources(this.bn5, "bn5");
			this.bn5.Name = "bn5";
			this.bn5.UseVisualStyleBackColor = false;
			// 
			// bn4
			// 
			this.bn4.BackColor = System.Drawing.Color.PaleTurquoise;
			resources.ApplyResources(this.bn4, "bn4");
			this.bn4.Name = "bn4";
			this.bn4.UseVisualStyleBackColor = false;
			// 
			// bn3
			// 
			this.bn3.BackColor = System.Drawing.Color.PaleTurquoise;
			resources.ApplyResources(this.bn3, "bn3");
			this.bn3.Name = "bn3";
			this.bn3.UseVisualStyleBackColor = false;
			// 
			// bn2
			// 
			this.bn2.BackColor = System.Drawing.Color.PaleTurquoise;
			resources.ApplyResources(this.bn2, "bn2");
			this.bn2.Name = "bn2";
			this.bn2.UseVisualStyleBackColor = false;
			// 
			// bn1
			// 
			this.bn1.BackColor = System.Drawing.Color.PaleTurquoise;
			resources.ApplyResources(this.bn1, "bn1");
			this.bn1.Name = "bn1";
			this.bn1.UseVisualStyleBackColor = false;
			// 
			// bnpvcat
			// 
			this.bnpvcat.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
			resources.ApplyResources(this.bnpvcat, "bnpvcat");
			this.bnpvcat.Name = "bnpvcat";
			this.bnpvcat.UseVisualStyleBackColor = false;
			this.bnpvcat.Click += new System.EventHandler(this.bnpvcat_Click);
			// 
			// plcategory
			// 
			this.plcategory.Controls.Add(this.rd25);
			this.plcategory.Controls.Add(this.rd26);
			this.plcategory.Controls.Add(this.rd24);
			this.plcategory.Controls.Add(this.rd23);
			this.plcategory.Controls.Add(this.rd22);
			this.plcategory.Controls.Add(this.rd21);
			this.plcategory.Controls.Add(this.rd20);
			this.plcategory.Controls.Add(this.rd19);
			this.plcategory.Controls.Add(this.rd18);
			this.plcategory.Controls.Add(this.rd17);
			this.plcategory.Controls.Add(this.rd16);
			this.plcategory.Controls.Add(this.rd15);
			this.plcategory.Controls.Add(this.rd14);
			this.plcategory.Controls.Add(this.rd13);
			this.plcategory.Controls.Add(this.rd12);
			this.plcategory.Controls.Add(this.rd11);
			this.plcategory.Controls.Add(this.rd10);
			this.plcategory.Controls.Add(this.rd9);
			this.plcategory.Controls.Add(this.rd8);
			this.plcategory.Controls.Add(this.rd7);
			this.plcategory.Controls.Add(this.rd6);
			this.plcategory.Controls.Add(this.rd5);
			this.plcategory.Controls.Add(this.rd4);
			this.plcategory.Controls.Add(this.rd3);
			this.plcategory.Controls.Add(this.rd2);
			this.plcategory.Controls.Add(this.rd1);
			resources.ApplyResources(this.plcategory, "plcategory");
			this.plcategory.Name = "plcategory";
			this.plcategory.Paint += new System.Windows.Forms.PaintEventHandler(this.plcategory_Paint);
			// 
			// rd25
			// 
			resources.ApplyResources(this.rd25, "rd25");
			this.rd25.BackColor = System.Drawing.Color.Khaki;
			this.rd25.Name = "rd25";
			this.rd25.UseVisualStyleBackColor = false;
			// 
			// rd26
			// 
			resources.ApplyResources(this.rd26, "rd26");
			this.rd26.BackColor = System.Drawing.Color.Khaki;
			this.rd26.Name = "rd26";
			this.rd26.UseVisualStyleBackColor = false;
			// 
			// rd24
			// 
			resources.ApplyResources(this.rd24, "rd24");
			this.rd24.BackColor = System.Drawing.Color.Khaki;
			this.rd24.Name = "rd24";
			this.rd24.UseVisualStyleBackColor = false;
			// 
			// rd23
			// 
			resources.ApplyResources(this.rd23, "rd23");
			this.rd23.BackColor = System.Drawing.Color.Khaki;
			this.rd23.Name = "rd23";
			this.rd23.UseVisualStyleBackColor = false;
			// 
			// rd22
			// 
			resources.ApplyResources(this.rd22, "rd22");
			this.rd22.BackColor = System.Drawing.Color.Khaki;
			this.rd22.Name = "rd22";
			this.rd22.UseVisualStyleBackColor = false;
			// 
			// rd21
			// 
			resources.ApplyResources(this.rd21, "rd21");
			this.rd21.BackColor = System.Drawing.Color.Khaki;
			this.rd21.Name = "rd21";
			this.rd21.UseVisualStyleBackColor = false;
			// 
			// rd20
			// 
			resources.ApplyResources(this.rd20, "rd20");
			this.rd20.BackColor = System.Drawing.Color.Khaki;
			this.rd20.Name = "rd20";
			this.rd20.UseVisualStyleBackColor = false;
			// 
			// rd19
			// 
			resources.ApplyResources(this.rd19, "rd19");
			this.rd19.BackColor = System.Drawing.Color.Khaki;
			this.rd19.Name = "rd19";
			this.rd19.UseVisualStyleBackColor = false;
			// 
			// rd18
			// 
			resources.ApplyResources(this.rd18, "rd18");
			this.rd18.BackColor = System.Drawing.Color.Khaki;
			this.rd18.Name = "rd18";
			this.rd18.UseVisualStyleBackColor = false;
			// 
			// rd17
			// 
			resources.ApplyResources(this.rd17, "rd17");
			this.rd17.BackColor = System.Drawing.Color.Khaki;
			this.rd17.Name = "rd17";
			this.rd17.UseVisualStyleBackColor = false;
			// 
			// rd16
			// 
			resources.ApplyResources(this.rd16, "rd16");
			this.rd16.BackColor = System.Drawing.Color.Khaki;
			this.rd16.Name = "rd16";
			this.rd16.UseVisualStyleBackColor = false;
			this.rd16.CheckedChanged += new System.EventHandler(this.rd16_CheckedChanged);
			// 
			// rd15
			// 
			resources.ApplyResources(this.rd15, "rd15");
			this.rd15.BackColor = System.Drawing.Color.Khaki;
			this.rd15.Name = "rd15";
			this.rd15.UseVisualStyleBackColor = false;
			// 
			// rd14
			// 
			resources.ApplyResources(this.rd14, "rd14");
			this.rd14.BackColor = System.Drawing.Color.Khaki;
			this.rd14.Name = "rd14";
			this.rd14.UseVisualStyleBackColor = false;
			// 
			// rd13
			// 
			resources.ApplyResources(this.rd13, "rd13");
			this.rd13.BackColor = System.Drawing.Color.Khaki;
			this.rd13.Name = "rd13";
			this.rd13.UseVisualStyleBackColor = false;
			// 
			// rd12
			// 
			resources.ApplyResources(this.rd12, "rd12");
			this.rd12.BackColor = System.Drawing.Color.Khaki;
			this.rd12.Name = "rd12";
			this.rd12.UseVisualStyleBackColor = false;
			// 
			// rd11
			// 
			resources.ApplyResources(this.rd11, "rd11");
			this.rd11.BackColor = System.Drawing.Color.Khaki;
			this.rd11.Name = "rd11";
			this.rd11.UseVisualStyleBackColor = false;
			// 
			// rd10
			// 
			resources.ApplyResources(this.rd10, "rd10");
			this.rd10.BackColor = System.Drawing.Color.Khaki;
			this.rd10.Name = "rd10";
			this.rd10.UseVisualStyleBackColor = false;
			// 
			// rd9
			// 
			resources.ApplyResources(this.rd9, "rd9");
			this.rd9.BackColor = System.Drawing.Color.Khaki;
			this.rd9.Name = "rd9";
			this.rd9.UseVisualStyleBackColor = false;
			// 
			// rd8
			// 
			resources.ApplyResources(this.rd8, "rd8");
			this.rd8.BackColor = System.Drawing.Color.Khaki;
			this.rd8.Name = "rd8";
			this.rd8.UseVisualStyleBackColor = false;
			// 
			// rd7
			// 
			resources.ApplyResources(this.rd7, "rd7");
			this.rd7.BackColor = System.Drawing.Color.Khaki;
			this.rd7.Name = "rd7";
			this.rd7.UseVisualStyleBackColor = false;
			// 
			// rd6
			// 
			resources.ApplyResources(this.rd6, "rd6");
			this.rd6.BackColor = System.Drawing.Color.Khaki;
			this.rd6.Name = "rd6";
			this.rd6.UseVisualStyleBackColor = false;
			// 
			// rd5
			// 
			resources.ApplyResources(this.rd5, "rd5");
			this.rd5.BackColor = System.Drawing.Color.Khaki;
			this.rd5.Name = "rd5";
			this.rd5.UseVisualStyleBackColor = false;
			// 
			// rd4
			// 
			resources.ApplyResources(this.rd4, "rd4");
			this.rd4.BackColor = System.Drawing.Color.Khaki;
			this.rd4.Name = "rd4";
			this.rd4.UseVisualStyleBackColor = false;
			// 
			// rd3
			// 
			resources.ApplyResources(this.rd3, "rd3");
			this.rd3.BackColor = System.Drawing.Color.Khaki;
			this.rd3.Name = "rd3";
			this.rd3.UseVisualStyleBackColor = false;
			// 
			// rd2
			// 
			resources.ApplyResources(this.rd2, "rd2");
			this.rd2.BackColor = System.Drawing.Color.Khaki;
			this.rd2.ForeColor = System.Drawing.Color.Black;
			this.rd2.Name = "rd2";
			this.rd2.UseVisualStyleBackColor = false;
			// 
			// rd1
			// 
			resources.ApplyResources(this.rd1, "rd1");
			this.rd1.BackColor = System.Drawing.Color.Khaki;
			this.rd1.ForeColor = System.Drawing.Color.Black;
			this.rd1.Name = "rd1";
			this.rd1.UseVisualStyleBackColor = false;
			// 
			// plSpecialEdit
			// 
			this.plSpecialEdit.Controls.Add(this.plsp);
			this.plSpecialEdit.Controls.Add(this.txtSearch);
			this.plSpecialEdit.Controls.Add(this.btnSpCat1);
			this.plSpecialEdit.Controls.Add(this.btnSpcat3);
			this.plSpecialEdit.Controls.Add(this.btnSpCat2);
			this.plSpecialEdit.Controls.Add(this.btnSpCat4);
			this.plSpecialEdit.Controls.Add(this.btnSpCatNext);
			this.plSpecialEdit.Controls.Add(this.btnSpCatPrev);
			this.plSpecialEdit.Controls.Add(this.btremove);
			this.plSpecialEdit.Controls.Add(this.Button9);
			this.plSpecialEdit.Controls.Add(this.bnShowall);
			this.plSpecialEdit.Controls.Add(this.btnSpPrice);
			this.plSpecialEdit.Controls.Add(this.btnSpNextPage);
			this.plSpecialEdit.Controls.Add(this.btnSpPrevPage);
			this.plSpecialEdit.Controls.Add(this.bnKeyIn);
			this.plSpecialEdit.Controls.Add(this.btnSpQuan);
			this.plSpecialEdit.Controls.Add(this.rtbAdd);
			this.plSpecialEdit.Controls.Add(this.rtbadd3);
			this.plSpecialEdit.Controls.Add(this.rtbw);
			this.plSpecialEdit.Controls.Add(this.rtbsub2);
			this.plSpecialEdit.Controls.Add(this.rtbOnly);
			this.plSpecialEdit.Controls.Add(this.rtbEmpty);
			this.plSpecialEdit.Controls.Add(this.rdnormal);
			this.plSpecialEdit.Controls.Add(this.rtbadd2);
			this.plSpecialEdit.Controls.Add(this.rtbsub);
			resources.ApplyResources(this.plSpecialEdit, "plSpecialEdit");
			this.plSpecialEdit.Name = "plSpecialEdit";
			this.plSpecialEdit.VisibleChanged += new System.EventHandler(this.plSpecialEdit_VisibleChanged);
			this.plSpecialEdit.GotFocus += new System.EventHandler(this.plSpecialEdit_GotFocus);
			// 
			// plsp
			// 
			resources.ApplyResources(this.plsp, "plsp");
			this.plsp.Name = "plsp";
			// 
			// txtSearch
			// 
			resources.ApplyResources(this.txtSearch, "txtSearch");
			this.txtSearch.Name = "txtSearch";
			this.txtSearch.TextChanged += new System.EventHandler(this.txtSearch_TextChanged);
			// 
			// btnSpCat1
			// 
			this.btnSpCat1.BackColor = System.Drawing.Color.PeachPuff;
			resources.ApplyResources(this.btnSpCat1, "btnSpCat1");
			this.btnSpCat1.Name = "btnSpCat1";
			this.btnSpCat1.UseVisualStyleBackColor = false;
			// 
			// btnSpcat3
			// 
			this.btnSpcat3.BackColor = System.Drawing.Color.Linen;
			resources.ApplyResources(this.btnSpcat3, "btnSpcat3");
			this.btnSpcat3.Name = "btnSpcat3";
			this.btnSpcat3.UseVisualStyleBackColor = false;
			// 
			// btnSpCat2
			// 
			this.btnSpCat2.BackColor = System.Drawing.Color.Linen;
			resources.ApplyResources(this.btnSpCat2, "btnSpCat2");
			this.btnSpCat2.Name = "btnSpCat2";
			this.btnSpCat2.UseVisualStyleBackColor = false;
			// 
			// btnSpCat4
			// 
			this.btnSpCat4.BackColor = System.Drawing.Color.Linen;
			resources.ApplyResources(this.btnSpCat4, "btnSpCat4");
			this.btnSpCat4.Name = "btnSpCat4";
			this.btnSpCat4.UseVisualStyleBackColor = false;
			// 
			// btnSpCatNext
			// 
			this.btnSpCatNext.BackColor = System.Drawing.Color.BurlyWood;
			resources.ApplyResources(this.btnSpCatNext, "btnSpCatNext");
			this.btnSpCatNext.Name = "btnSpCatNext";
			this.btnSpCatNext.UseVisualStyleBackColor = false;
			this.btnSpCatNext.Click += new System.EventHandler(this.btnSpCatNext_Click);
			// 
			// btnSpCatPrev
			// 
			this.btnSpCatPrev.BackColor = System.Drawing.Color.BurlyWood;
			resources.ApplyResources(this.btnSpCatPrev, "btnSpCatPrev");
			this.btnSpCatPrev.Name = "btnSpCatPrev";
			this.btnSpCatPrev.UseVisualStyleBackColor = false;
			this.btnSpCatPrev.Click += new System.EventHandler(this.btnSpCatPrev_Click);
			// 
			// btremove
			// 
			this.btremove.BackColor = System.Drawing.Color.BurlyWood;
			resources.ApplyResources(this.btremove, "btremove");
			this.btremove.Name = "btremove";
			this.btremove.UseVisualStyleBackColor = false;
			this.btremove.Click += new System.EventHandler(this.btremove_Click);
			// 
			// Button9
			// 
			this.Button9.BackColor = System.Drawing.Color.BurlyWood;
			resources.ApplyResources(this.Button9, "Button9");
			this.Button9.Name = "Button9";
			this.Button9.UseVisualStyleBackColor = false;
			this.Button9.Click += new System.EventHandler(this.Button9_Click);
			// 
			// bnShowall
			// 
			this.bnShowall.BackColor = System.Drawing.Color.BurlyWood;
			resources.ApplyResources(this.bnShowall, "bnShowall");
			this.bnShowall.Name = "bnShowall";
			this.bnShowall.UseVisualStyleBackColor = false;
			this.bnShowall.Click += new System.EventHandler(this.bnShowall_Click);
			// 
			// btnSpPrice
			// 
			this.btnSpPrice.BackColor = System.Drawing.Color.BurlyWood;
			resources.ApplyResources(this.btnSpPrice, "btnSpPrice");
			this.btnSpPrice.Name = "btnSpPrice";
			this.btnSpPrice.UseVisualStyleBackColor = false;
			this.btnSpPrice.Click += new System.EventHandler(this.btnSpPrice_Click);
			// 
			// btnSpNextPage
			// 
			this.btnSpNextPage.BackColor = System.Drawing.Color.BurlyWood;
			resources.ApplyResources(this.btnSpNextPage, "btnSpNextPage");
			this.btnSpNextPage.Name = "btnSpNextPage";
			this.btnSpNextPage.UseVisualStyleBackColor = false;
			this.btnSpNextPage.Click += new System.EventHandler(this.btnSpNextPage_Click_1);
			// 
			// btnSpPrevPage
			// 
			this.btnSpPrevPage.BackColor = System.Drawing.Color.BurlyWood;
			resources.ApplyResources(this.btnSpPrevPage, "btnSpPrevPage");
			this.btnSpPrevPage.Name = "btnSpPrevPage";
			this.btnSpPrevPage.UseVisualStyleBackColor = false;
			this.btnSpPrevPage.Click += new System.EventHandler(this.btnSpPrevPage_Click_1);
			// 
			// bnKeyIn
			// 
			this.bnKeyIn.BackColor = System.Drawing.Color.BurlyWood;
			resources.ApplyResources(this.bnKeyIn, "bnKeyIn");
			this.bnKeyIn.Name = "bnKeyIn";
			this.bnKeyIn.UseVisualStyleBackColor = false;
			this.bnKeyIn.Click += new System.EventHandler(this.bnKeyIn_Click);
			// 
			// btnSpQuan
			// 
			this.btnSpQuan.BackColor = System.Drawing.Color.BurlyWood;
			resources.ApplyResources(this.btnSpQuan, "btnSpQuan");
			this.btnSpQuan.Name = "btnSpQuan";
			this.btnSpQuan.UseVisualStyleBackColor = false;
			this.btnSpQuan.Click += new System.EventHandler(this.btnSpQuan_Click);
			// 
			// rtbAdd
			// 
			resources.ApplyResources(this.rtbAdd, "rtbAdd");
			this.rtbAdd.BackColor = System.Drawing.Color.BurlyWood;
			this.rtbAdd.Name = "rtbAdd";
			this.rtbAdd.Tag = "1";
			this.rtbAdd.UseVisualStyleBackColor = false;
			this.rtbAdd.CheckedChanged += new System.EventHandler(this.rtbAdd_CheckedChanged);
			// 
			// rtbadd3
			// 
			resources.ApplyResources(this.rtbadd3, "rtbadd3");
			this.rtbadd3.BackColor = System.Drawing.Color.BurlyWood;
			this.rtbadd3.Name = "rtbadd3";
			this.rtbadd3.UseVisualStyleBackColor = false;
			this.rtbadd3.CheckedChanged += new System.EventHandler(this.rtbadd3_Click);
			// 
			// rtbw
			// 
			resources.ApplyResources(this.rtbw, "rtbw");
			this.rtbw.BackColor = System.Drawing.Color.BurlyWood;
			this.rtbw.Name = "rtbw";
			this.rtbw.Tag = "1";
			this.rtbw.UseVisualStyleBackColor = false;
			this.rtbw.CheckedChanged += new System.EventHandler(this.rtbw_Click);
			// 
			// rtbsub2
			// 
			resources.ApplyResources(this.rtbsub2, "rtbsub2");
			this.rtbsub2.BackColor = System.Drawing.Color.BurlyWood;
			this.rtbsub2.Name = "rtbsub2";
			this.rtbsub2.UseVisualStyleBackColor = false;
			this.rtbsub2.CheckedChanged += new System.EventHandler(this.rtbsub2_Click);
			// 
			// rtbOnly
			// 
			resources.ApplyResources(this.rtbOnly, "rtbOnly");
			this.rtbOnly.BackColor = System.Drawing.Color.BurlyWood;
			this.rtbOnly.Name = "rtbOnly";
			this.rtbOnly.UseVisualStyleBackColor = false;
			this.rtbOnly.CheckedChanged += new System.EventHandler(this.rtbOnly_CheckedChanged);
			// 
			// rtbEmpty
			// 
			resources.ApplyResources(this.rtbEmpty, "rtbEmpty");
			this.rtbEmpty.BackColor = System.Drawing.Color.BurlyWood;
			this.rtbEmpty.Name = "rtbEmpty";
			this.rtbEmpty.UseVisualStyleBackColor = false;
			this.rtbEmpty.CheckedChanged += new System.EventHandler(this.rtbEmpty_CheckedChanged);
			// 
			// rdnormal
			// 
			resources.ApplyResources(this.rdnormal, "rdnormal");
			this.rdnormal.BackColor = System.Drawing.Color.BurlyWood;
			this.rdnormal.Name = "rdnormal";
			this.rdnormal.UseVisualStyleBackColor = false;
			this.rdnormal.Click += new System.EventHandler(this.rdnormal_Click);
			// 
			// rtbadd2
			// 
			resources.ApplyResources(this.rtbadd2, "rtbadd2");
			this.rtbadd2.BackColor = System.Drawing.Color.BurlyWood;
			this.rtbadd2.Name = "rtbadd2";
			this.rtbadd2.Tag = "1";
			this.rtbadd2.UseVisualStyleBackColor = false;
			this.rtbadd2.CheckedChanged += new System.EventHandler(this.rtbadd2_Click);
			// 
			// rtbsub
			// 
			resources.ApplyResources(this.rtbsub, "rtbsub");
			this.rtbsub.BackColor = System.Drawing.Color.BurlyWood;
			this.rtbsub.Name = "rtbsub";
			this.rtbsub.UseVisualStyleBackColor = false;
			this.rtbsub.CheckedChanged += new System.EventHandler(this.rtbsub_Click);
			// 
			// SetOrder
			// 
			resources.ApplyResources(this, "$this");
			this.ControlBox = false;
			this.Controls.Add(this.GB1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.KeyPreview = true;
			this.Name = "SetOrder";
			this.ShowInTaskbar = false;
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.Load += new System.EventHandler(this.setorder_Load);
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.SetOrder_Paint);
			this.Activated += new System.EventHandler(this.SetOrder_Activated);
			this.Closing += new System.ComponentModel.CancelEventHandler(this.setorder_Closing);
			this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.SetOrder_KeyPress);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.setorder_KeyDown);
			((System.ComponentModel.ISupportInitialize)(this.pbYes)).EndInit();
			this.GB1.ResumeLayout(false);
			this.GB1.PerformLayout();
			this.panel2.ResumeLayout(false);
			this.Panel1.ResumeLayout(false);
			this.TabControl1.ResumeLayout(false);
			this.TabPage1.ResumeLayout(false);
			this.TabPage2.ResumeLayout(false);
			this.TabPage2.PerformLayout();
			this.TabPage3.ResumeLayout(false);
			this.TabPage3.PerformLayout();
			this.TabPage4.ResumeLayout(false);
			this.TabPage4.PerformLayout();
			this.tabPage5.ResumeLayout(false);
			this.Plmenu.ResumeLayout(false);
			this.plcategory.ResumeLayout(false);
			this.plSpecialEdit.ResumeLayout(false);
			this.plSpecialEdit.PerformLayout();
			this.ResumeLayout(false);
		}
	}

}

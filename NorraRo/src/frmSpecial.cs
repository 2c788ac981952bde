/*
 * Runs a borderless modal dialog that attaches special requests to one or more selected dishes of
 * an order. Each request is a preparation method with an optional fee and item count. The caller
 * passes the dish indexes and a request table to getload, which edits a copy of that table and
 * hands it back only when the dialog closes through the close button. On load the form draws paged
 * grids of request buttons and category buttons from tables on CommonBase.CNN. The method radio
 * buttons set the current method id, which also indexes the colour palette. Clicking a request
 * applies that method to every selected dish and remembers the request so the price and amount
 * buttons can adjust it afterwards.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;

namespace NorraRo
{
	/// <summary>
	/// frmspecial 的摘要说明。
	/// </summary>
	public class frmSpecial : System.Windows.Forms.Form
	{
		/// <summary>
		/// Button size in pixels for the request and category grids. Each column of a grid is
		/// offset by twidth.
		/// </summary>
		const int twidth=96;
		const int theight=48;
		private System.ComponentModel.Container components;
		/// <summary>
		/// Current method id, from 0 to 8. It starts at 1 to match rtbAdd, which the designer sets
		/// as Checked.
		/// </summary>
		private int method=1;
		/// <summary>
		/// RowFilter expression for the request grid. An empty string shows every request.
		/// </summary>
		private string filter=string.Empty;
		/// <summary>
		/// Indexed by method id, so entry n is the colour of method n. Entry 9 is used only for
		/// lbmixcolor.
		/// </summary>
		Color[] colors={Color.LightCyan,Color.LightSteelBlue,Color.Orchid,Color.Lime,Color.PapayaWhip,Color.LightPink,Color.LightSalmon,Color.Gold ,Color.DodgerBlue , Color.NavajoWhite };
		
		/// <summary>
		/// Working copy made by getload, and null outside a getload call. Rows are looked up by the
		/// pair (DishIDindex, specialid).
		/// </summary>
		private System.Data.DataTable SpecialDetailTable = null;
		private System.Windows.Forms.Button btnclose;
		private System.Windows.Forms.Button bncancel;
		/// <summary>
		/// Boxed int dish indexes for the current selection, set by getload.
		/// </summary>
		private ArrayList dishindexlist=null;
		/// <summary>
		/// Set to true only by the close button. getload reads it to decide whether to hand the
		/// edited table back.
		/// </summary>
		bool exitstatus;
		private System.Windows.Forms.Label lbmixcolor;
		protected int OrderID;
		internal System.Windows.Forms.Panel pnspcat;
		/// <summary>
		/// Both page counters are 1-based.
		/// </summary>
		private int SpCatPageNum=1;
		private int SpMenuPageNum=1;
		private System.Windows.Forms.Button bnShowall;
		private System.Windows.Forms.Button btremove;
		internal System.Windows.Forms.GroupBox gbAddSpecial;
		private System.Windows.Forms.Panel plsp;
		/// <summary>
		/// Category last clicked, passed to the key-in dialog. It stays 0 until a category button
		/// is clicked.
		/// </summary>
		private int specialCategory;
		/// <summary>
		/// Stays -1 until a request is applied. Until then setLastRequest finds no row and changes
		/// nothing.
		/// </summary>
		private int lastSpecialID=-1;
		private System.Windows.Forms.RadioButton rdnormal;
		private System.Windows.Forms.RadioButton rtbAdd;
		private System.Windows.Forms.RadioButton rtbadd2;
		private System.Windows.Forms.RadioButton rtbadd3;
		private System.Windows.Forms.RadioButton rtbsub;
		private System.Windows.Forms.RadioButton rtbw;
		private System.Windows.Forms.RadioButton rtbsub2;
		internal System.Windows.Forms.Button btnSpPrevPage;
		internal System.Windows.Forms.Button btnSpNextPage;
		internal System.Windows.Forms.Button btnSpCatPrev;
		internal System.Windows.Forms.Button btnSpCatNext;
		internal System.Windows.Forms.Button bnSpecialPrice;
		internal System.Windows.Forms.RadioButton rtbOnly;
		internal System.Windows.Forms.RadioButton rtbEmpty;
		internal System.Windows.Forms.Button bnSpecialAMOUNT;
		internal System.Windows.Forms.Button bnKeyIn;

		/// <summary>
		/// The order id is stored before any row is created, because addsptodish stamps it into
		/// each new row.
		/// </summary>
		public frmSpecial(int OrderID)
		{
			// Windows 窗体设计器支持所必需的
			this.OrderID=OrderID;
			InitializeComponent();
			// Colours are set after InitializeComponent, because the controls do not exist before
			// it and it assigns BurlyWood. Each radio button gets the colour of its method id.
			rtbAdd.BackColor=colors[1];
			rtbadd2.BackColor=colors[2];
			rtbadd3.BackColor=colors[3];
			rtbsub.BackColor=colors[4];
			rtbsub2.BackColor=colors[5];
			rtbw.BackColor=colors[6];
			rdnormal.BackColor=colors[0];	
			rtbOnly.BackColor = colors[7];
			rtbEmpty.BackColor = colors[8];
			rdnormal.BackColor=colors[0];
			lbmixcolor.BackColor = colors[9] ; 
		}

		/// <summary> 
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose(bool disposing )
		{
			// Only the designer container is disposed here. Child controls are disposed by
			// base.Dispose.
			if( disposing )
			{
				if(components != null)
				{
				    components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows 窗体设计器生成的代码
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器 
		/// 修改此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmSpecial));
			this.btnclose = new System.Windows.Forms.Button();
			this.plsp = new System.Windows.Forms.Panel();
			this.rdnormal = new System.Windows.Forms.RadioButton();
			this.rtbAdd = new System.Windows.Forms.RadioButton();
			this.rtbadd2 = new System.Windows.Forms.RadioButton();
			this.rtbadd3 = new System.Windows.Forms.RadioButton();
			this.rtbsub = new System.Windows.Forms.RadioButton();
			this.btremove = new System.Windows.Forms.Button();
			this.rtbw = new System.Windows.Forms.RadioButton();
			this.rtbsub2 = new System.Windows.Forms.RadioButton();
			this.bncancel = new System.Windows.Forms.Button();
			this.lbmixcolor = new System.Windows.Forms.Label();
			this.pnspcat = new System.Windows.Forms.Panel();
			this.bnShowall = new System.Windows.Forms.Button();
			this.gbAddSpecial = new System.Windows.Forms.GroupBox();
			this.bnKeyIn = new System.Windows.Forms.Button();
			this.bnSpecialAMOUNT = new System.Windows.Forms.Button();
			this.rtbEmpty = new System.Windows.Forms.RadioButton();
			this.bnSpecialPrice = new System.Windows.Forms.Button();
			this.btnSpCatNext = new System.Windows.Forms.Button();
			this.btnSpNextPage = new System.Windows.Forms.Button();
			this.btnSpCatPrev = new System.Windows.Forms.Button();
			this.btnSpPrevPage = new System.Windows.Forms.Button();
			this.rtbOnly = new System.Windows.Forms.RadioButton();
			this.gbAddSpecial.SuspendLayout();
			this.SuspendLayout();
			// 
			// btnclose
			// 
			this.btnclose.AccessibleDescription = resources.GetString("btnclose.AccessibleDescription");
			this.btnclose.AccessibleName = resources.GetString("btnclose.AccessibleName");
			this.btnclose.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("btnclose.Anchor")));
			this.btnclose.BackColor = System.Drawing.Color.BurlyWood;
			this.btnclose.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnclose.BackgroundImage")));
			this.btnclose.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("btnclose.Dock")));
			this.btnclose.Enabled = ((bool)(resources.GetObject("btnclose.Enabled")));
			this.btnclose.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("btnclose.FlatStyle")));
			this.btnclose.Font = ((System.Drawing.Font)(resources.GetObject("btnclose.Font")));
			this.btnclose.Image = ((System.Drawing.Image)(resources.GetObject("btnclose.Image")));
			this.btnclose.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnclose.ImageAlign")));
			this.btnclose.ImageIndex = ((int)(resources.GetObject("btnclose.ImageIndex")));
			this.btnclose.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("btnclose.ImeMode")));
			this.btnclose.Location = ((System.Drawing.Point)(resources.GetObject("btnclose.Location")));
			this.btnclose.Name = "btnclose";
			this.btnclose.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("btnclose.RightToLeft")));
			this.btnclose.Size = ((System.Drawing.Size)(resources.GetObject("btnclose.Size")));
			this.btnclose.TabIndex = ((int)(resources.GetObject("btnclose.TabIndex")));
			this.btnclose.Text = resources.GetString("btnclose.Text");
			this.btnclose.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnclose.TextAlign")));
			this.btnclose.Visible = ((bool)(resources.GetObject("btnclose.Visible")));
			this.btnclose.Click += new System.EventHandler(this.btnclose_Click);
			// 
			// plsp
			// 
			this.plsp.AccessibleDescription = resources.GetString("plsp.AccessibleDescription");
			this.plsp.AccessibleName = resources.GetString("plsp.AccessibleName");
			this.plsp.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("plsp.Anchor")));
			this.plsp.AutoScroll = ((bool)(resources.GetObject("plsp.AutoScroll")));
			this.plsp.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("plsp.AutoScrollMargin")));
			this.plsp.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("plsp.AutoScrollMinSize")));
			this.plsp.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("plsp.BackgroundImage")));
			this.plsp.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("plsp.Dock")));
			this.plsp.Enabled = ((bool)(resources.GetObject("plsp.Enabled")));
			this.plsp.Font = ((System.Drawing.Font)(resources.GetObject("plsp.Font")));
			this.plsp.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("plsp.ImeMode")));
			this.plsp.Location = ((System.Drawing.Point)(resources.GetObject("plsp.Location")));
			this.plsp.Name = "plsp";
			this.plsp.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("plsp.RightToLeft")));
			this.plsp.Size = ((System.Drawing.Size)(resources.GetObject("plsp.Size")));
			this.plsp.TabIndex = ((int)(resources.GetObject("plsp.TabIndex")));
			this.plsp.Text = resources.GetString("plsp.Text");
			this.plsp.Visible = ((bool)(resources.GetObject("plsp.Visible")));
			// 
			// rdnormal
			// 
			this.rdnormal.AccessibleDescription = resources.GetString("rdnormal.AccessibleDescription");
			this.rdnormal.AccessibleName = resources.GetString("rdnormal.AccessibleName");
			this.rdnormal.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("rdnormal.Anchor")));
			this.rdnormal.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("rdnormal.Appearance")));
			this.rdnormal.BackColor = System.Drawing.Color.BurlyWood;
			this.rdnormal.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("rdnormal.BackgroundImage")));
			this.rdnormal.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rdnormal.CheckAlign")));
			this.rdnormal.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("rdnormal.Dock")));
			this.rdnormal.Enabled = ((bool)(resources.GetObject("rdnormal.Enabled")));
			this.rdnormal.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("rdnormal.FlatStyle")));
			this.rdnormal.Font = ((System.Drawing.Font)(resources.GetObject("rdnormal.Font")));
			this.rdnormal.Image = ((System.Drawing.Image)(resources.GetObject("rdnormal.Image")));
			this.rdnormal.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rdnormal.ImageAlign")));
			this.rdnormal.ImageIndex = ((int)(resources.GetObject("rdnormal.ImageIndex")));
			this.rdnormal.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("rdnormal.ImeMode")));
			this.rdnormal.Location = ((System.Drawing.Point)(resources.GetObject("rdnormal.Location")));
			this.rdnormal.Name = "rdnormal";
			this.rdnormal.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("rdnormal.RightToLeft")));
			this.rdnormal.Size = ((System.Drawing.Size)(resources.GetObject("rdnormal.Size")));
			this.rdnormal.TabIndex = ((int)(resources.GetObject("rdnormal.TabIndex")));
			this.rdnormal.Text = resources.GetString("rdnormal.Text");
			this.rdnormal.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rdnormal.TextAlign")));
			this.rdnormal.Visible = ((bool)(resources.GetObject("rdnormal.Visible")));
			this.rdnormal.Click += new System.EventHandler(this.rdnormal_CheckedChanged);
			// 
			// rtbAdd
			// 
			this.rtbAdd.AccessibleDescription = resources.GetString("rtbAdd.AccessibleDescription");
			this.rtbAdd.AccessibleName = resources.GetString("rtbAdd.AccessibleName");
			this.rtbAdd.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("rtbAdd.Anchor")));
			this.rtbAdd.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("rtbAdd.Appearance")));
			this.rtbAdd.BackColor = System.Drawing.Color.BurlyWood;
			this.rtbAdd.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("rtbAdd.BackgroundImage")));
			this.rtbAdd.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rtbAdd.CheckAlign")));
			this.rtbAdd.Checked = true;
			this.rtbAdd.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("rtbAdd.Dock")));
			this.rtbAdd.Enabled = ((bool)(resources.GetObject("rtbAdd.Enabled")));
			this.rtbAdd.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("rtbAdd.FlatStyle")));
			this.rtbAdd.Font = ((System.Drawing.Font)(resources.GetObject("rtbAdd.Font")));
			this.rtbAdd.Image = ((System.Drawing.Image)(resources.GetObject("rtbAdd.Image")));
			this.rtbAdd.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rtbAdd.ImageAlign")));
			this.rtbAdd.ImageIndex = ((int)(resources.GetObject("rtbAdd.ImageIndex")));
			this.rtbAdd.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("rtbAdd.ImeMode")));
			this.rtbAdd.Location = ((System.Drawing.Point)(resources.GetObject("rtbAdd.Location")));
			this.rtbAdd.Name = "rtbAdd";
			this.rtbAdd.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("rtbAdd.RightToLeft")));
			this.rtbAdd.Size = ((System.Drawing.Size)(resources.GetObject("rtbAdd.Size")));
			this.rtbAdd.TabIndex = ((int)(resources.GetObject("rtbAdd.TabIndex")));
			this.rtbAdd.TabStop = true;
			this.rtbAdd.Text = resources.GetString("rtbAdd.Text");
			this.rtbAdd.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rtbAdd.TextAlign")));
			this.rtbAdd.Visible = ((bool)(resources.GetObject("rtbAdd.Visible")));
			this.rtbAdd.Click += new System.EventHandler(this.rtbAdd_CheckedChanged);
			// 
			// rtbadd2
			// 
			this.rtbadd2.AccessibleDescription = resources.GetString("rtbadd2.AccessibleDescription");
			this.rtbadd2.AccessibleName = resources.GetString("rtbadd2.AccessibleName");
			this.rtbadd2.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("rtbadd2.Anchor")));
			this.rtbadd2.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("rtbadd2.Appearance")));
			this.rtbadd2.BackColor = System.Drawing.Color.BurlyWood;
			this.rtbadd2.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("rtbadd2.BackgroundImage")));
			this.rtbadd2.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rtbadd2.CheckAlign")));
			this.rtbadd2.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("rtbadd2.Dock")));
			this.rtbadd2.Enabled = ((bool)(resources.GetObject("rtbadd2.Enabled")));
			this.rtbadd2.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("rtbadd2.FlatStyle")));
			this.rtbadd2.Font = ((System.Drawing.Font)(resources.GetObject("rtbadd2.Font")));
			this.rtbadd2.Image = ((System.Drawing.Image)(resources.GetObject("rtbadd2.Image")));
			this.rtbadd2.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rtbadd2.ImageAlign")));
			this.rtbadd2.ImageIndex = ((int)(resources.GetObject("rtbadd2.ImageIndex")));
			this.rtbadd2.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("rtbadd2.ImeMode")));
			this.rtbadd2.Location = ((System.Drawing.Point)(resources.GetObject("rtbadd2.Location")));
			this.rtbadd2.Name = "rtbadd2";
			this.rtbadd2.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("rtbadd2.RightToLeft")));
			this.rtbadd2.Size = ((System.Drawing.Size)(resources.GetObject("rtbadd2.Size")));
			this.rtbadd2.TabIndex = ((int)(resources.GetObject("rtbadd2.TabIndex")));
			this.rtbadd2.Text = resources.GetString("rtbadd2.Text");
			this.rtbadd2.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rtbadd2.TextAlign")));
			this.rtbadd2.Visible = ((bool)(resources.GetObject("rtbadd2.Visible")));
			this.rtbadd2.Click += new System.EventHandler(this.rtbadd2_CheckedChanged);
			// 
			// rtbadd3
			// 
			this.rtbadd3.AccessibleDescription = resources.GetString("rtbadd3.AccessibleDescription");
			this.rtbadd3.AccessibleName = resources.GetString("rtbadd3.AccessibleName");
			this.rtbadd3.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("rtbadd3.Anchor")));
			this.rtbadd3.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("rtbadd3.Appearance")));
			this.rtbadd3.BackColor = System.Drawing.Color.BurlyWood;
			this.rtbadd3.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("rtbadd3.BackgroundImage")));
			this.rtbadd3.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rtbadd3.CheckAlign")));
			this.rtbadd3.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("rtbadd3.Dock")));
			this.rtbadd3.Enabled = ((bool)(resources.GetObject("rtbadd3.Enabled")));
			this.rtbadd3.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("rtbadd3.FlatStyle")));
			this.rtbadd3.Font = ((System.Drawing.Font)(resources.GetObject("rtbadd3.Font")));
			this.rtbadd3.Image = ((System.Drawing.Image)(resources.GetObject("rtbadd3.Image")));
			this.rtbadd3.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rtbadd3.ImageAlign")));
			this.rtbadd3.ImageIndex = ((int)(resources.GetObject("rtbadd3.ImageIndex")));
			this.rtbadd3.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("rtbadd3.ImeMode")));
			this.rtbadd3.Location = ((System.Drawing.Point)(resources.GetObject("rtbadd3.Location")));
			this.rtbadd3.Name = "rtbadd3";
			this.rtbadd3.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("rtbadd3.RightToLeft")));
			this.rtbadd3.Size = ((System.Drawing.Size)(resources.GetObject("rtbadd3.Size")));
			this.rtbadd3.TabIndex = ((int)(resources.GetObject("rtbadd3.TabIndex")));
			this.rtbadd3.Text = resources.GetString("rtbadd3.Text");
			this.rtbadd3.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rtbadd3.TextAlign")));
			this.rtbadd3.Visible = ((bool)(resources.GetObject("rtbadd3.Visible")));
			this.rtbadd3.Click += new System.EventHandler(this.rtbadd3_CheckedChanged);
			// 
			// rtbsub
			// 
			this.rtbsub.AccessibleDescription = resources.GetString("rtbsub.AccessibleDescription");
			this.rtbsub.AccessibleName = resources.GetString("rtbsub.AccessibleName");
			this.rtbsub.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("rtbsub.Anchor")));
			this.rtbsub.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("rtbsub.Appearance")));
			this.rtbsub.BackColor = System.Drawing.Color.BurlyWood;
			this.rtbsub.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("rtbsub.BackgroundImage")));
			this.rtbsub.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rtbsub.CheckAlign")));
			this.rtbsub.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("rtbsub.Dock")));
			this.rtbsub.Enabled = ((bool)(resources.GetObject("rtbsub.Enabled")));
			this.rtbsub.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("rtbsub.FlatStyle")));
			this.rtbsub.Font = ((System.Drawing.Font)(resources.GetObject("rtbsub.Font")));
			this.rtbsub.Image = ((System.Drawing.Image)(resources.GetObject("rtbsub.Image")));
			this.rtbsub.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rtbsub.ImageAlign")));
			this.rtbsub.ImageIndex = ((int)(resources.GetObject("rtbsub.ImageIndex")));
			this.rtbsub.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("rtbsub.ImeMode")));
			this.rtbsub.Location = ((System.Drawing.Point)(resources.GetObject("rtbsub.Location")));
			this.rtbsub.Name = "rtbsub";
			this.rtbsub.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("rtbsub.RightToLeft")));
			this.rtbsub.Size = ((System.Drawing.Size)(resources.GetObject("rtbsub.Size")));
			this.rtbsub.TabIndex = ((int)(resources.GetObject("rtbsub.TabIndex")));
			this.rtbsub.Text = resources.GetString("rtbsub.Text");
			this.rtbsub.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rtbsub.TextAlign")));
			this.rtbsub.Visible = ((bool)(resources.GetObject("rtbsub.Visible")));
			this.rtbsub.Click += new System.EventHandler(this.rtbsub_CheckedChanged);
			// 
			// btremove
			// 
			this.btremove.AccessibleDescription = resources.GetString("btremove.AccessibleDescription");
			this.btremove.AccessibleName = resources.GetString("btremove.AccessibleName");
			this.btremove.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("btremove.Anchor")));
			this.btremove.BackColor = System.Drawing.Color.BurlyWood;
			this.btremove.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btremove.BackgroundImage")));
			this.btremove.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("btremove.Dock")));
			this.btremove.Enabled = ((bool)(resources.GetObject("btremove.Enabled")));
			this.btremove.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("btremove.FlatStyle")));
			this.btremove.Font = ((System.Drawing.Font)(resources.GetObject("btremove.Font")));
			this.btremove.Image = ((System.Drawing.Image)(resources.GetObject("btremove.Image")));
			this.btremove.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btremove.ImageAlign")));
			this.btremove.ImageIndex = ((int)(resources.GetObject("btremove.ImageIndex")));
			this.btremove.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("btremove.ImeMode")));
			this.btremove.Location = ((System.Drawing.Point)(resources.GetObject("btremove.Location")));
			this.btremove.Name = "btremove";
			this.btremove.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("btremove.RightToLeft")));
			this.btremove.Size = ((System.Drawing.Size)(resources.GetObject("btremove.Size")));
			this.btremove.TabIndex = ((int)(resources.GetObject("btremove.TabIndex")));
			this.btremove.Text = resources.GetString("btremove.Text");
			this.btremove.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btremove.TextAlign")));
			this.btremove.Visible = ((bool)(resources.GetObject("btremove.Visible")));
			this.btremove.Click += new System.EventHandler(this.btremove_Click);
			// 
			// rtbw
			// 
			this.rtbw.AccessibleDescription = resources.GetString("rtbw.AccessibleDescription");
			this.rtbw.AccessibleName = resources.GetString("rtbw.AccessibleName");
			this.rtbw.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("rtbw.Anchor")));
			this.rtbw.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("rtbw.Appearance")));
			this.rtbw.BackColor = System.Drawing.Color.BurlyWood;
			this.rtbw.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("rtbw.BackgroundImage")));
			this.rtbw.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rtbw.CheckAlign")));
			this.rtbw.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("rtbw.Dock")));
			this.rtbw.Enabled = ((bool)(resources.GetObject("rtbw.Enabled")));
			this.rtbw.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("rtbw.FlatStyle")));
			this.rtbw.Font = ((System.Drawing.Font)(resources.GetObject("rtbw.Font")));
			this.rtbw.Image = ((System.Drawing.Image)(resources.GetObject("rtbw.Image")));
			this.rtbw.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rtbw.ImageAlign")));
			this.rtbw.ImageIndex = ((int)(resources.GetObject("rtbw.ImageIndex")));
			this.rtbw.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("rtbw.ImeMode")));
			this.rtbw.Location = ((System.Drawing.Point)(resources.GetObject("rtbw.Location")));
			this.rtbw.Name = "rtbw";
			this.rtbw.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("rtbw.RightToLeft")));
			this.rtbw.Size = ((System.Drawing.Size)(resources.GetObject("rtbw.Size")));
			this.rtbw.TabIndex = ((int)(resources.GetObject("rtbw.TabIndex")));
			this.rtbw.Text = resources.GetString("rtbw.Text");
			this.rtbw.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rtbw.TextAlign")));
			this.rtbw.Visible = ((bool)(resources.GetObject("rtbw.Visible")));
			this.rtbw.Click += new System.EventHandler(this.rtbw_CheckedChanged);
			// 
			// rtbsub2
			// 
			this.rtbsub2.AccessibleDescription = resources.GetString("rtbsub2.AccessibleDescription");
			this.rtbsub2.AccessibleName = resources.GetString("rtbsub2.AccessibleName");
			this.rtbsub2.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("rtbsub2.Anchor")));
			this.rtbsub2.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("rtbsub2.Appearance")));
			this.rtbsub2.BackColor = System.Drawing.Color.BurlyWood;
			this.rtbsub2.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("rtbsub2.BackgroundImage")));
			this.rtbsub2.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rtbsub2.CheckAlign")));
			this.rtbsub2.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("rtbsub2.Dock")));
			this.rtbsub2.Enabled = ((bool)(resources.GetObject("rtbsub2.Enabled")));
			this.rtbsub2.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("rtbsub2.FlatStyle")));
			this.rtbsub2.Font = ((System.Drawing.Font)(resources.GetObject("rtbsub2.Font")));
			this.rtbsub2.Image = ((System.Drawing.Image)(resources.GetObject("rtbsub2.Image")));
			this.rtbsub2.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rtbsub2.ImageAlign")));
			this.rtbsub2.ImageIndex = ((int)(resources.GetObject("rtbsub2.ImageIndex")));
			this.rtbsub2.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("rtbsub2.ImeMode")));
			this.rtbsub2.Location = ((System.Drawing.Point)(resources.GetObject("rtbsub2.Location")));
			this.rtbsub2.Name = "rtbsub2";
			this.rtbsub2.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("rtbsub2.RightToLeft")));
			this.rtbsub2.Size = ((System.Drawing.Size)(resources.GetObject("rtbsub2.Size")));
			this.rtbsub2.TabIndex = ((int)(resources.GetObject("rtbsub2.TabIndex")));
			this.rtbsub2.Text = resources.GetString("rtbsub2.Text");
			this.rtbsub2.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rtbsub2.TextAlign")));
			this.rtbsub2.Visible = ((bool)(resources.GetObject("rtbsub2.Visible")));
			this.rtbsub2.Click += new System.EventHandler(this.rtbsub2_CheckedChanged);
			// 
			// bncancel
			// 
			this.bncancel.AccessibleDescription = resources.GetString("bncancel.AccessibleDescription");
			this.bncancel.AccessibleName = resources.GetString("bncancel.AccessibleName");
			this.bncancel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("bncancel.Anchor")));
			this.bncancel.BackColor = System.Drawing.Color.BurlyWood;
			this.bncancel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("bncancel.BackgroundImage")));
			this.bncancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.bncancel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("bncancel.Dock")));
			this.bncancel.Enabled = ((bool)(resources.GetObject("bncancel.Enabled")));
			this.bncancel.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("bncancel.FlatStyle")));
			this.bncancel.Font = ((System.Drawing.Font)(resources.GetObject("bncancel.Font")));
			this.bncancel.Image = ((System.Drawing.Image)(resources.GetObject("bncancel.Image")));
			this.bncancel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("bncancel.ImageAlign")));
			this.bncancel.ImageIndex = ((int)(resources.GetObject("bncancel.ImageIndex")));
			this.bncancel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("bncancel.ImeMode")));
			this.bncancel.Location = ((System.Drawing.Point)(resources.GetObject("bncancel.Location")));
			this.bncancel.Name = "bncancel";
			this.bncancel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("bncancel.RightToLeft")));
			this.bncancel.Size = ((System.Drawing.Size)(resources.GetObject("bncancel.Size")));
			this.bncancel.TabIndex = ((int)(resources.GetObject("bncancel.TabIndex")));
			this.bncancel.Text = resources.GetString("bncancel.Text");
			this.bncancel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("bncancel.TextAlign")));
			this.bncancel.Visible = ((bool)(resources.GetObject("bncancel.Visible")));
			this.bncancel.Click += new System.EventHandler(this.bncancel_Click);
			// 
			// lbmixcolor
			// 
			this.lbmixcolor.AccessibleDescription = resources.GetString("lbmixcolor.AccessibleDescription");
			this.lbmixcolor.AccessibleName = resources.GetString("lbmixcolor.AccessibleName");
			this.lbmixcolor.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lbmixcolor.Anchor")));
			this.lbmixcolor.AutoSize = ((bool)(resources.GetObject("lbmixcolor.AutoSize")));
			this.lbmixcolor.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lbmixcolor.Dock")));
			this.lbmixcolor.Enabled = ((bool)(resources.GetObject("lbmixcolor.Enabled")));
			this.lbmixcolor.Font = ((System.Drawing.Font)(resources.GetObject("lbmixcolor.Font")));
			this.lbmixcolor.Image = ((System.Drawing.Image)(resources.GetObject("lbmixcolor.Image")));
			this.lbmixcolor.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbmixcolor.ImageAlign")));
			this.lbmixcolor.ImageIndex = ((int)(resources.GetObject("lbmixcolor.ImageIndex")));
			this.lbmixcolor.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lbmixcolor.ImeMode")));
			this.lbmixcolor.Location = ((System.Drawing.Point)(resources.GetObject("lbmixcolor.Location")));
			this.lbmixcolor.Name = "lbmixcolor";
			this.lbmixcolor.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lbmixcolor.RightToLeft")));
			this.lbmixcolor.Size = ((System.Drawing.Size)(resources.GetObject("lbmixcolor.Size")));
			this.lbmixcolor.TabIndex = ((int)(resources.GetObject("lbmixcolor.TabIndex")));
			this.lbmixcolor.Text = resources.GetString("lbmixcolor.Text");
			this.lbmixcolor.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbmixcolor.TextAlign")));
			this.lbmixcolor.Visible = ((bool)(resources.GetObject("lbmixcolor.Visible")));
			// 
			// pnspcat
			// 
			this.pnspcat.AccessibleDescription = resources.GetString("pnspcat.AccessibleDescription");
			this.pnspcat.AccessibleName = resources.GetString("pnspcat.AccessibleName");
			this.pnspcat.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("pnspcat.Anchor")));
			this.pnspcat.AutoScroll = ((bool)(resources.GetObject("pnspcat.AutoScroll")));
			this.pnspcat.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("pnspcat.AutoScrollMargin")));
			this.pnspcat.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("pnspcat.AutoScrollMinSize")));
			this.pnspcat.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pnspcat.BackgroundImage")));
			this.pnspcat.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("pnspcat.Dock")));
			this.pnspcat.Enabled = ((bool)(resources.GetObject("pnspcat.Enabled")));
			this.pnspcat.Font = ((System.Drawing.Font)(resources.GetObject("pnspcat.Font")));
			this.pnspcat.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("pnspcat.ImeMode")));
			this.pnspcat.Location = ((System.Drawing.Point)(resources.GetObject("pnspcat.Location")));
			this.pnspcat.Name = "pnspcat";
			this.pnspcat.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("pnspcat.RightToLeft")));
			this.pnspcat.Size = ((System.Drawing.Size)(resources.GetObject("pnspcat.Size")));
			this.pnspcat.TabIndex = ((int)(resources.GetObject("pnspcat.TabIndex")));
			this.pnspcat.Text = resources.GetString("pnspcat.Text");
			this.pnspcat.Visible = ((bool)(resources.GetObject("pnspcat.Visible")));
			// 
			// bnShowall
			// 
			this.bnShowall.AccessibleDescription = resources.GetString("bnShowall.AccessibleDescription");
			this.bnShowall.AccessibleName = resources.GetString("bnShowall.AccessibleName");
			this.bnShowall.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("bnShowall.Anchor")));
			this.bnShowall.BackColor = System.Drawing.Color.BurlyWood;
			this.bnShowall.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("bnShowall.BackgroundImage")));
			this.bnShowall.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("bnShowall.Dock")));
			this.bnShowall.Enabled = ((bool)(resources.GetObject("bnShowall.Enabled")));
			this.bnShowall.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("bnShowall.FlatStyle")));
			this.bnShowall.Font = ((System.Drawing.Font)(resources.GetObject("bnShowall.Font")));
			this.bnShowall.Image = ((System.Drawing.Image)(resources.GetObject("bnShowall.Image")));
			this.bnShowall.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("bnShowall.ImageAlign")));
			this.bnShowall.ImageIndex = ((int)(resources.GetObject("bnShowall.ImageIndex")));
			this.bnShowall.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("bnShowall.ImeMode")));
			this.bnShowall.Location = ((System.Drawing.Point)(resources.GetObject("bnShowall.Location")));
			this.bnShowall.Name = "bnShowall";
			this.bnShowall.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("bnShowall.RightToLeft")));
			this.bnShowall.Size = ((System.Drawing.Size)(resources.GetObject("bnShowall.Size")));
			this.bnShowall.TabIndex = ((int)(resources.GetObject("bnShowall.TabIndex")));
			this.bnShowall.Text = resources.GetString("bnShowall.Text");
			this.bnShowall.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("bnShowall.TextAlign")));
			this.bnShowall.Visible = ((bool)(resources.GetObject("bnShowall.Visible")));
			this.bnShowall.Click += new System.EventHandler(this.bnShowall_Click);
			// 
			// gbAddSpecial
			// 
			this.gbAddSpecial.AccessibleDescription = resources.GetString("gbAddSpecial.AccessibleDescription");
			this.gbAddSpecial.AccessibleName = resources.GetString("gbAddSpecial.AccessibleName");
			this.gbAddSpecial.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("gbAddSpecial.Anchor")));
			this.gbAddSpecial.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("gbAddSpecial.BackgroundImage")));
			this.gbAddSpecial.Controls.Add(this.bnKeyIn);
			this.gbAddSpecial.Controls.Add(this.bnSpecialAMOUNT);
			this.gbAddSpecial.Controls.Add(this.rtbEmpty);
			this.gbAddSpecial.Controls.Add(this.bnSpecialPrice);
			this.gbAddSpecial.Controls.Add(this.btnSpCatNext);
			this.gbAddSpecial.Controls.Add(this.btnSpNextPage);
			this.gbAddSpecial.Controls.Add(this.btnSpCatPrev);
			this.gbAddSpecial.Controls.Add(this.btnSpPrevPage);
			this.gbAddSpecial.Controls.Add(this.lbmixcolor);
			this.gbAddSpecial.Controls.Add(this.rtbOnly);
			this.gbAddSpecial.Controls.Add(this.rtbsub2);
			this.gbAddSpecial.Controls.Add(this.rtbsub);
			this.gbAddSpecial.Controls.Add(this.rtbw);
			this.gbAddSpecial.Controls.Add(this.plsp);
			this.gbAddSpecial.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("gbAddSpecial.Dock")));
			this.gbAddSpecial.Enabled = ((bool)(resources.GetObject("gbAddSpecial.Enabled")));
			this.gbAddSpecial.Font = ((System.Drawing.Font)(resources.GetObject("gbAddSpecial.Font")));
			this.gbAddSpecial.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("gbAddSpecial.ImeMode")));
			this.gbAddSpecial.Location = ((System.Drawing.Point)(resources.GetObject("gbAddSpecial.Location")));
			this.gbAddSpecial.Name = "gbAddSpecial";
			this.gbAddSpecial.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("gbAddSpecial.RightToLeft")));
			this.gbAddSpecial.Size = ((System.Drawing.Size)(resources.GetObject("gbAddSpecial.Size")));
			this.gbAddSpecial.TabIndex = ((int)(resources.GetObject("gbAddSpecial.TabIndex")));
			this.gbAddSpecial.TabStop = false;
			this.gbAddSpecial.Text = resources.GetString("gbAddSpecial.Text");
			this.gbAddSpecial.Visible = ((bool)(resources.GetObject("gbAddSpecial.Visible")));
			// 
			// bnKeyIn
			// 
			this.bnKeyIn.AccessibleDescription = resources.GetString("bnKeyIn.AccessibleDescription");
			this.bnKeyIn.AccessibleName = resources.GetString("bnKeyIn.AccessibleName");
			this.bnKeyIn.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("bnKeyIn.Anchor")));
			this.bnKeyIn.BackColor = System.Drawing.Color.BurlyWood;
			this.bnKeyIn.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("bnKeyIn.BackgroundImage")));
			this.bnKeyIn.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("bnKeyIn.Dock")));
			this.bnKeyIn.Enabled = ((bool)(resources.GetObject("bnKeyIn.Enabled")));
			this.bnKeyIn.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("bnKeyIn.FlatStyle")));
			this.bnKeyIn.Font = ((System.Drawing.Font)(resources.GetObject("bnKeyIn.Font")));
			this.bnKeyIn.Image = ((System.Drawing.Image)(resources.GetObject("bnKeyIn.Image")));
			this.bnKeyIn.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("bnKeyIn.ImageAlign")));
			this.bnKeyIn.ImageIndex = ((int)(resources.GetObject("bnKeyIn.ImageIndex")));
			this.bnKeyIn.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("bnKeyIn.ImeMode")));
			this.bnKeyIn.Location = ((System.Drawing.Point)(resources.GetObject("bnKeyIn.Location")));
			this.bnKeyIn.Name = "bnKeyIn";
			this.bnKeyIn.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("bnKeyIn.RightToLeft")));
			this.bnKeyIn.Size = ((System.Drawing.Size)(resources.GetObject("bnKeyIn.Size")));
			this.bnKeyIn.TabIndex = ((int)(resources.GetObject("bnKeyIn.TabIndex")));
			this.bnKeyIn.Text = resources.GetString("bnKeyIn.Text");
			this.bnKeyIn.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("bnKeyIn.TextAlign")));
			this.bnKeyIn.Visible = ((bool)(resources.GetObject("bnKeyIn.Visible")));
			this.bnKeyIn.Click += new System.EventHandler(this.bnKeyIn_Click);
			// 
			// bnSpecialAMOUNT
			// 
			this.bnSpecialAMOUNT.AccessibleDescription = resources.GetString("bnSpecialAMOUNT.AccessibleDescription");
			this.bnSpecialAMOUNT.AccessibleName = resources.GetString("bnSpecialAMOUNT.AccessibleName");
			this.bnSpecialAMOUNT.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("bnSpecialAMOUNT.Anchor")));
			this.bnSpecialAMOUNT.BackColor = System.Drawing.Color.BurlyWood;
			this.bnSpecialAMOUNT.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("bnSpecialAMOUNT.BackgroundImage")));
			this.bnSpecialAMOUNT.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("bnSpecialAMOUNT.Dock")));
			this.bnSpecialAMOUNT.Enabled = ((bool)(resources.GetObject("bnSpecialAMOUNT.Enabled")));
			this.bnSpecialAMOUNT.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("bnSpecialAMOUNT.FlatStyle")));
			this.bnSpecialAMOUNT.Font = ((System.Drawing.Font)(resources.GetObject("bnSpecialAMOUNT.Font")));
			this.bnSpecialAMOUNT.Image = ((System.Drawing.Image)(resources.GetObject("bnSpecialAMOUNT.Image")));
			this.bnSpecialAMOUNT.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("bnSpecialAMOUNT.ImageAlign")));
			this.bnSpecialAMOUNT.ImageIndex = ((int)(resources.GetObject("bnSpecialAMOUNT.ImageIndex")));
			this.bnSpecialAMOUNT.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("bnSpecialAMOUNT.ImeMode")));
			this.bnSpecialAMOUNT.Location = ((System.Drawing.Point)(resources.GetObject("bnSpecialAMOUNT.Location")));
			this.bnSpecialAMOUNT.Name = "bnSpecialAMOUNT";
			this.bnSpecialAMOUNT.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("bnSpecialAMOUNT.RightToLeft")));
			this.bnSpecialAMOUNT.Size = ((System.Drawing.Size)(resources.GetObject("bnSpecialAMOUNT.Size")));
			this.bnSpecialAMOUNT.TabIndex = ((int)(resources.GetObject("bnSpecialAMOUNT.TabIndex")));
			this.bnSpecialAMOUNT.Text = resources.GetString("bnSpecialAMOUNT.Text");
			this.bnSpecialAMOUNT.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("bnSpecialAMOUNT.TextAlign")));
			this.bnSpecialAMOUNT.Visible = ((bool)(resources.GetObject("bnSpecialAMOUNT.Visible")));
			this.bnSpecialAMOUNT.Click += new System.EventHandler(this.Button1_Click);
			// 
			// rtbEmpty
			// 
			this.rtbEmpty.AccessibleDescription = resources.GetString("rtbEmpty.AccessibleDescription");
			this.rtbEmpty.AccessibleName = resources.GetString("rtbEmpty.AccessibleName");
			this.rtbEmpty.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("rtbEmpty.Anchor")));
			this.rtbEmpty.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("rtbEmpty.Appearance")));
			this.rtbEmpty.BackColor = System.Drawing.Color.BurlyWood;
			this.rtbEmpty.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("rtbEmpty.BackgroundImage")));
			this.rtbEmpty.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rtbEmpty.CheckAlign")));
			this.rtbEmpty.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("rtbEmpty.Dock")));
			this.rtbEmpty.Enabled = ((bool)(resources.GetObject("rtbEmpty.Enabled")));
			this.rtbEmpty.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("rtbEmpty.FlatStyle")));
			this.rtbEmpty.Font = ((System.Drawing.Font)(resources.GetObject("rtbEmpty.Font")));
			this.rtbEmpty.Image = ((System.Drawing.Image)(resources.GetObject("rtbEmpty.Image")));
			this.rtbEmpty.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rtbEmpty.ImageAlign")));
			this.rtbEmpty.ImageIndex = ((int)(resources.GetObject("rtbEmpty.ImageIndex")));
			this.rtbEmpty.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("rtbEmpty.ImeMode")));
			this.rtbEmpty.Location = ((System.Drawing.Point)(resources.GetObject("rtbEmpty.Location")));
			this.rtbEmpty.Name = "rtbEmpty";
			this.rtbEmpty.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("rtbEmpty.RightToLeft")));
			this.rtbEmpty.Size = ((System.Drawing.Size)(resources.GetObject("rtbEmpty.Size")));
			this.rtbEmpty.TabIndex = ((int)(resources.GetObject("rtbEmpty.TabIndex")));
			this.rtbEmpty.Text = resources.GetString("rtbEmpty.Text");
			this.rtbEmpty.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rtbEmpty.TextAlign")));
			this.rtbEmpty.Visible = ((bool)(resources.GetObject("rtbEmpty.Visible")));
			this.rtbEmpty.Click += new System.EventHandler(this.rtbEmpty_CheckedChanged);
			// 
			// bnSpecialPrice
			// 
			this.bnSpecialPrice.AccessibleDescription = resources.GetString("bnSpecialPrice.AccessibleDescription");
			this.bnSpecialPrice.AccessibleName = resources.GetString("bnSpecialPrice.AccessibleName");
			this.bnSpecialPrice.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("bnSpecialPrice.Anchor")));
			this.bnSpecialPrice.BackColor = System.Drawing.Color.BurlyWood;
			this.bnSpecialPrice.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("bnSpecialPrice.BackgroundImage")));
			this.bnSpecialPrice.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("bnSpecialPrice.Dock")));
			this.bnSpecialPrice.Enabled = ((bool)(resources.GetObject("bnSpecialPrice.Enabled")));
			this.bnSpecialPrice.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("bnSpecialPrice.FlatStyle")));
			this.bnSpecialPrice.Font = ((System.Drawing.Font)(resources.GetObject("bnSpecialPrice.Font")));
			this.bnSpecialPrice.Image = ((System.Drawing.Image)(resources.GetObject("bnSpecialPrice.Image")));
			this.bnSpecialPrice.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("bnSpecialPrice.ImageAlign")));
			this.bnSpecialPrice.ImageIndex = ((int)(resources.GetObject("bnSpecialPrice.ImageIndex")));
			this.bnSpecialPrice.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("bnSpecialPrice.ImeMode")));
			this.bnSpecialPrice.Location = ((System.Drawing.Point)(resources.GetObject("bnSpecialPrice.Location")));
			this.bnSpecialPrice.Name = "bnSpecialPrice";
			this.bnSpecialPrice.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("bnSpecialPrice.RightToLeft")));
			this.bnSpecialPrice.Size = ((System.Drawing.Size)(resources.GetObject("bnSpecialPrice.Size")));
			this.bnSpecialPrice.TabIndex = ((int)(resources.GetObject("bnSpecialPrice.TabIndex")));
			this.bnSpecialPrice.Text = resources.GetString("bnSpecialPrice.Text");
			this.bnSpecialPrice.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("bnSpecialPrice.TextAlign")));
			this.bnSpecialPrice.Visible = ((bool)(resources.GetObject("bnSpecialPrice.Visible")));
			this.bnSpecialPrice.Click += new System.EventHandler(this.bnSpecialPrice_Click);
			// 
			// btnSpCatNext
			// 
			this.btnSpCatNext.AccessibleDescription = resources.GetString("btnSpCatNext.AccessibleDescription");
			this.btnSpCatNext.AccessibleName = resources.GetString("btnSpCatNext.AccessibleName");
			this.btnSpCatNext.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("btnSpCatNext.Anchor")));
			this.btnSpCatNext.BackColor = System.Drawing.Color.BurlyWood;
			this.btnSpCatNext.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnSpCatNext.BackgroundImage")));
			this.btnSpCatNext.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("btnSpCatNext.Dock")));
			this.btnSpCatNext.Enabled = ((bool)(resources.GetObject("btnSpCatNext.Enabled")));
			this.btnSpCatNext.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("btnSpCatNext.FlatStyle")));
			this.btnSpCatNext.Font = ((System.Drawing.Font)(resources.GetObject("btnSpCatNext.Font")));
			this.btnSpCatNext.Image = ((System.Drawing.Image)(resources.GetObject("btnSpCatNext.Image")));
			this.btnSpCatNext.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnSpCatNext.ImageAlign")));
			this.btnSpCatNext.ImageIndex = ((int)(resources.GetObject("btnSpCatNext.ImageIndex")));
			this.btnSpCatNext.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("btnSpCatNext.ImeMode")));
			this.btnSpCatNext.Location = ((System.Drawing.Point)(resources.GetObject("btnSpCatNext.Location")));
			this.btnSpCatNext.Name = "btnSpCatNext";
			this.btnSpCatNext.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("btnSpCatNext.RightToLeft")));
			this.btnSpCatNext.Size = ((System.Drawing.Size)(resources.GetObject("btnSpCatNext.Size")));
			this.btnSpCatNext.TabIndex = ((int)(resources.GetObject("btnSpCatNext.TabIndex")));
			this.btnSpCatNext.Text = resources.GetString("btnSpCatNext.Text");
			this.btnSpCatNext.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnSpCatNext.TextAlign")));
			this.btnSpCatNext.Visible = ((bool)(resources.GetObject("btnSpCatNext.Visible")));
			this.btnSpCatNext.Click += new System.EventHandler(this.btnSpCatNext_Click);
			// 
			// btnSpNextPage
			// 
			this.btnSpNextPage.AccessibleDescription = resources.GetString("btnSpNextPage.AccessibleDescription");
			this.btnSpNextPage.AccessibleName = resources.GetString("btnSpNextPage.AccessibleName");
			this.btnSpNextPage.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("btnSpNextPage.Anchor")));
			this.btnSpNextPage.BackColor = System.Drawing.Color.BurlyWood;
			this.btnSpNextPage.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnSpNextPage.BackgroundImage")));
			this.btnSpNextPage.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("btnSpNextPage.Dock")));
			this.btnSpNextPage.Enabled = ((bool)(resources.GetObject("btnSpNextPage.Enabled")));
			this.btnSpNextPage.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("btnSpNextPage.FlatStyle")));
			this.btnSpNextPage.Font = ((System.Drawing.Font)(resources.GetObject("btnSpNextPage.Font")));
			this.btnSpNextPage.Image = ((System.Drawing.Image)(resources.GetObject("btnSpNextPage.Image")));
			this.btnSpNextPage.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnSpNextPage.ImageAlign")));
			this.btnSpNextPage.ImageIndex = ((int)(resources.GetObject("btnSpNextPage.ImageIndex")));
			this.btnSpNextPage.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("btnSpNextPage.ImeMode")));
			this.btnSpNextPage.Location = ((System.Drawing.Point)(resources.GetObject("btnSpNextPage.Location")));
			this.btnSpNextPage.Name = "btnSpNextPage";
			this.btnSpNextPage.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("btnSpNextPage.RightToLeft")));
			this.btnSpNextPage.Size = ((System.Drawing.Size)(resources.GetObject("btnSpNextPage.Size")));
			this.btnSpNextPage.TabIndex = ((int)(resources.GetObject("btnSpNextPage.TabIndex")));
			this.btnSpNextPage.Text = resources.GetString("btnSpNextPage.Text");
			this.btnSpNextPage.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnSpNextPage.TextAlign")));
			this.btnSpNextPage.Visible = ((bool)(resources.GetObject("btnSpNextPage.Visible")));
			this.btnSpNextPage.Click += new System.EventHandler(this.btnSpNextPage_Click);
			// 
			// btnSpCatPrev
			// 
			this.btnSpCatPrev.AccessibleDescription = resources.GetString("btnSpCatPrev.AccessibleDescription");
			this.btnSpCatPrev.AccessibleName = resources.GetString("btnSpCatPrev.AccessibleName");
			this.btnSpCatPrev.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("btnSpCatPrev.Anchor")));
			this.btnSpCatPrev.BackColor = System.Drawing.Color.BurlyWood;
			this.btnSpCatPrev.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnSpCatPrev.BackgroundImage")));
			this.btnSpCatPrev.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("btnSpCatPrev.Dock")));
			this.btnSpCatPrev.Enabled = ((bool)(resources.GetObject("btnSpCatPrev.Enabled")));
			this.btnSpCatPrev.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("btnSpCatPrev.FlatStyle")));
			this.btnSpCatPrev.Font = ((System.Drawing.Font)(resources.GetObject("btnSpCatPrev.Font")));
			this.btnSpCatPrev.Image = ((System.Drawing.Image)(resources.GetObject("btnSpCatPrev.Image")));
			this.btnSpCatPrev.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnSpCatPrev.ImageAlign")));
			this.btnSpCatPrev.ImageIndex = ((int)(resources.GetObject("btnSpCatPrev.ImageIndex")));
			this.btnSpCatPrev.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("btnSpCatPrev.ImeMode")));
			this.btnSpCatPrev.Location = ((System.Drawing.Point)(resources.GetObject("btnSpCatPrev.Location")));
			this.btnSpCatPrev.Name = "btnSpCatPrev";
			this.btnSpCatPrev.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("btnSpCatPrev.RightToLeft")));
			this.btnSpCatPrev.Size = ((System.Drawing.Size)(resources.GetObject("btnSpCatPrev.Size")));
			this.btnSpCatPrev.TabIndex = ((int)(resources.GetObject("btnSpCatPrev.TabIndex")));
			this.btnSpCatPrev.Text = resources.GetString("btnSpCatPrev.Text");
			this.btnSpCatPrev.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnSpCatPrev.TextAlign")));
			this.btnSpCatPrev.Visible = ((bool)(resources.GetObject("btnSpCatPrev.Visible")));
			this.btnSpCatPrev.Click += new System.EventHandler(this.btnSpCatPrev_Click);
			// 
			// btnSpPrevPage
			// 
			this.btnSpPrevPage.AccessibleDescription = resources.GetString("btnSpPrevPage.AccessibleDescription");
			this.btnSpPrevPage.AccessibleName = resources.GetString("btnSpPrevPage.AccessibleName");
			this.btnSpPrevPage.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("btnSpPrevPage.Anchor")));
			this.btnSpPrevPage.BackColor = System.Drawing.Color.BurlyWood;
			this.btnSpPrevPage.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnSpPrevPage.BackgroundImage")));
			this.btnSpPrevPage.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("btnSpPrevPage.Dock")));
			this.btnSpPrevPage.Enabled = ((bool)(resources.GetObject("btnSpPrevPage.Enabled")));
			this.btnSpPrevPage.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("btnSpPrevPage.FlatStyle")));
			this.btnSpPrevPage.Font = ((System.Drawing.Font)(resources.GetObject("btnSpPrevPage.Font")));
			this.btnSpPrevPage.Image = ((System.Drawing.Image)(resources.GetObject("btnSpPrevPage.Image")));
			this.btnSpPrevPage.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnSpPrevPage.ImageAlign")));
			this.btnSpPrevPage.ImageIndex = ((int)(resources.GetObject("btnSpPrevPage.ImageIndex")));
			this.btnSpPrevPage.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("btnSpPrevPage.ImeMode")));
			this.btnSpPrevPage.Location = ((System.Drawing.Point)(resources.GetObject("btnSpPrevPage.Location")));
			this.btnSpPrevPage.Name = "btnSpPrevPage";
			this.btnSpPrevPage.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("btnSpPrevPage.RightToLeft")));
			this.btnSpPrevPage.Size = ((System.Drawing.Size)(resources.GetObject("btnSpPrevPage.Size")));
			this.btnSpPrevPage.TabIndex = ((int)(resources.GetObject("btnSpPrevPage.TabIndex")));
			this.btnSpPrevPage.Text = resources.GetString("btnSpPrevPage.Text");
			this.btnSpPrevPage.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnSpPrevPage.TextAlign")));
			this.btnSpPrevPage.Visible = ((bool)(resources.GetObject("btnSpPrevPage.Visible")));
			this.btnSpPrevPage.Click += new System.EventHandler(this.btnSpPrevPage_Click);
			// 
			// rtbOnly
			// 
			this.rtbOnly.AccessibleDescription = resources.GetString("rtbOnly.AccessibleDescription");
			this.rtbOnly.AccessibleName = resources.GetString("rtbOnly.AccessibleName");
			this.rtbOnly.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("rtbOnly.Anchor")));
			this.rtbOnly.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("rtbOnly.Appearance")));
			this.rtbOnly.BackColor = System.Drawing.Color.BurlyWood;
			this.rtbOnly.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("rtbOnly.BackgroundImage")));
			this.rtbOnly.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rtbOnly.CheckAlign")));
			this.rtbOnly.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("rtbOnly.Dock")));
			this.rtbOnly.Enabled = ((bool)(resources.GetObject("rtbOnly.Enabled")));
			this.rtbOnly.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("rtbOnly.FlatStyle")));
			this.rtbOnly.Font = ((System.Drawing.Font)(resources.GetObject("rtbOnly.Font")));
			this.rtbOnly.Image = ((System.Drawing.Image)(resources.GetObject("rtbOnly.Image")));
			this.rtbOnly.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rtbOnly.ImageAlign")));
			this.rtbOnly.ImageIndex = ((int)(resources.GetObject("rtbOnly.ImageIndex")));
			this.rtbOnly.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("rtbOnly.ImeMode")));
			this.rtbOnly.Location = ((System.Drawing.Point)(resources.GetObject("rtbOnly.Location")));
			this.rtbOnly.Name = "rtbOnly";
			this.rtbOnly.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("rtbOnly.RightToLeft")));
			this.rtbOnly.Size = ((System.Drawing.Size)(resources.GetObject("rtbOnly.Size")));
			this.rtbOnly.TabIndex = ((int)(resources.GetObject("rtbOnly.TabIndex")));
			this.rtbOnly.Text = resources.GetString("rtbOnly.Text");
			this.rtbOnly.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("rtbOnly.TextAlign")));
			this.rtbOnly.Visible = ((bool)(resources.GetObject("rtbOnly.Visible")));
			this.rtbOnly.Click += new System.EventHandler(this.rtbOnly_CheckedChanged);
			// 
			// frmSpecial
			// 
			this.AcceptButton = this.btnclose;
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScale = false;
			this.AutoScaleBaseSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScaleBaseSize")));
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.CancelButton = this.bncancel;
			this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
			this.ControlBox = false;
			this.Controls.Add(this.bnShowall);
			this.Controls.Add(this.pnspcat);
			this.Controls.Add(this.bncancel);
			this.Controls.Add(this.rdnormal);
			this.Controls.Add(this.rtbAdd);
			this.Controls.Add(this.rtbadd2);
			this.Controls.Add(this.rtbadd3);
			this.Controls.Add(this.btremove);
			this.Controls.Add(this.btnclose);
			this.Controls.Add(this.gbAddSpecial);
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.MaximumSize = ((System.Drawing.Size)(resources.GetObject("$this.MaximumSize")));
			this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
			this.Name = "frmSpecial";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.ShowInTaskbar = false;
			this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
			this.Text = resources.GetString("$this.Text");
			this.Load += new System.EventHandler(this.frmspecial_Load);
			this.gbAddSpecial.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		private void btnclose_Click(object sender, System.EventArgs e)
		{
			// The flag must be set before Close, because getload checks it as soon as ShowDialog
			// returns. This button is also the AcceptButton, so Enter takes the same path.
			exitstatus=true;
			Close();

		}
		/// <summary>
		/// 获得当前菜品额该特殊处理颜色的下的methodid;
		/// </summary>
		/// <param name="index">菜品Index</param>
		/// <param name="spid">特殊处理id</param>
		/// <returns></returns>
		private int getcolor(int index,int spid)
		{

			// Looks the row up by the two-part key (dish index, special id); the table must have a
			// matching primary key or Find throws.
			DataRow r=SpecialDetailTable.Rows.Find(new object[2]{index,spid});
			// No row means the dish has no method for this request, which gives colour 0.
			if (r==null)
				return 0;
			// A single dish's method id is its colour index directly.
			return Convert.ToInt32(r["methodid"]);


		}
		/// <summary>
		/// 获得颜色，如果不一致返回7;
		/// </summary>
		/// <param name="spid"></param>
		/// <returns></returns>
		private int getcolor(int spid)
		{
			// Reads dishindexlist[0] first, so an empty dish list throws here instead of returning
			// a colour index.
			int m = getcolor(Convert.ToInt32(dishindexlist[0]),spid);

			// The loop starts with the first dish again, which always matches itself.
			foreach (int s in dishindexlist)
			{
				// Any dish that differs from the first gives index 7, which is also the colour
				// used for method 7.
				if (m!=getcolor(s,spid))
					return 7;
			}

			// All dishes agree, so their shared method id is the colour index.
			return m;
		}

		private void showspecial(string filter, int pagenum)
		{
			// The filter goes on the table's DefaultView, so any other code reading that view also
			// sees it.
			DataView dw= CommonBase.CNN.specialdatatable.DefaultView;
			dw.RowFilter=filter;
			
			int dishCount = dw.Count;
			// Pages hold 30 buttons in rows of 5. For example, page 2 covers rows 30 to 59 and is
			// cut short at the last row of the view.
			int startRow = (pagenum-1)*30;
			
			// A page past the end leaves the current buttons and the arrow buttons as they are.
			// The page number has already been moved, though, so the counter can drift away from
			// what is shown.
			if (startRow > dishCount-1) 	return ;
			
			// The previous-page arrow appears from page 2 on.
			btnSpPrevPage.Visible = pagenum > 1;
			int endRow = pagenum * 30 -1;
			// For example, with 47 matching rows page 2 starts at 30 and endRow is clamped from 59
			// to 46. That draws 17 buttons and hides the next arrow.
			if (endRow > dishCount-1 ) endRow = dishCount-1;
			btnSpNextPage.Visible = endRow < dishCount-1;

			// Disposing a control also removes it from its parent, so the loop walks backwards to
			// keep the remaining indexes valid.
			for (int k = plsp.Controls.Count - 1; k >= 0; k--)
				plsp.Controls[k].Dispose();
			plsp.Controls.Clear();
			GC.Collect();

			// The sort is set after the filter and Count have been read, on the same DefaultView.
			// Sorting only reorders rows, so the count still holds.
			if (CommonBase.CNN.sSortSpecialBy.Equals("name"))
				CommonBase.CNN.specialdatatable.DefaultView.Sort = "enContent" + " ASC";
			else
				CommonBase.CNN.specialdatatable.DefaultView.Sort = "S_ID" + " ASC";
			int specialID,x,y;
			
			for (int i = startRow; i <= endRow; ++i)
			{
				int newIdx = i-startRow;
				// For example, newIdx 7 falls in column 2 and row 1, which gives x = 5 + 192 = 197
				// and y = 10 + 48 = 58.
				x = 5+(newIdx%5)*twidth;
				// The 48 here repeats theight, so each row is one button tall.
				y = 10+ Convert.ToInt32(Math.Floor(newIdx/5d)*48);
				// The row is read through the view, so the order follows the sort set just above.
				DataRowView dr=dw[i];
				specialID=Convert.ToInt32(dr["S_ID"]);
				string sContent;
				if (CommonBase.CNN.langstr == "en-US") 
					sContent = dr["enContent"].ToString();
				else
					sContent = dr["Content"].ToString();
				Button bt=new Button ();
				Size s=new Size(twidth,theight);
				// SPbutton_click parses the button's Name as the request id.
				CommonBase.CNN.SetMyButton(bt,specialID.ToString(),sContent,x,y,s,i,System.Windows.Forms.FlatStyle.Flat);
				// Colours each button by the method it already has on the selected dishes: 0 means
				// none, and 7 means mixed or "only".
				bt.BackColor = colors[Convert.ToInt32(getcolor(specialID))];

				plsp.Controls.Add (bt);
				// The handler is attached to each new button, since the old ones were disposed.
				bt.Click += new System.EventHandler (this.SPbutton_click);
			}
		}
		private void showspecialcat(int pagenum)
		{

			// There is no row filter here, so every category row is paged.
			DataView dw= CommonBase.CNN.spcattable.DefaultView;
			int dishCount = dw.Count;
			// Category pages hold 10 buttons.
			int startRow = (pagenum-1)*10;
			// A page past the end leaves the grid and arrows as they are.
			if (startRow > dishCount-1) 	return ;
			btnSpCatPrev.Visible = pagenum > 1;

			int endRow = pagenum * 10 -1;
			if (endRow > dishCount-1 ) endRow = dishCount-1;
			btnSpCatNext.Visible = endRow < dishCount-1;
		

			for (int k = pnspcat.Controls.Count - 1; k >= 0; k--)
				pnspcat.Controls[k].Dispose();
			pnspcat.Controls.Clear();
			GC.Collect();
			int specialcatid;
			string cname="";
			// The sort is applied before the rows are indexed, so dw[i] follows spcatid order.
			dw.Sort = "spcatid"+" asc";
			int x,y;
			for (int i = startRow; i <= endRow; ++i)
			{
				int newIdx = i-startRow;

				x = 5+(newIdx%5)*twidth;
				y = 10+ Convert.ToInt32(Math.Floor(newIdx/5d)*48);
				DataRowView dr=dw[i];
				specialcatid=Convert.ToInt32(dr["spcatid"]);
				// Category 999 gets no button, but it still takes its place in the grid, which
				// leaves a gap.
				if (specialcatid !=999) 
				{
					if (CommonBase.CNN.langstr == "en-US") 
						cname=dr["enname"].ToString();
					else
						cname=dr["CnName"].ToString();
				
					Button bt=new Button ();
					Size s=new Size(twidth,theight);
					// SPcatbutton_click parses the Name as the category id.
					CommonBase.CNN.SetMyButton(bt,specialcatid.ToString(),cname,x,y,s,i,System.Windows.Forms.FlatStyle.Flat);
					pnspcat.Controls.Add (bt);
					bt.Click +=new System.EventHandler (this.SPcatbutton_click);
				}
				
			}
		}

		/// <summary>
		/// Places the buttons, but never adds them to any container or wires up a click handler.
		/// </summary>
		private void ShowSubMenu(DataRow[] myDataRows, int pagenum)
		{

			string id;
			string cname="";
			int x,y;
			int dishCount = myDataRows.Length;
			// Sub-menu pages hold 24 buttons in 3 columns of 112 by 56. For example, newIdx 4
			// lands at x 112, y 56.
			int startRow = (pagenum-1)*24;
			if (startRow > dishCount-1) 
				return ;
			int endRow=pagenum*24-1;
			if (endRow > dishCount-1)
				endRow =dishCount-1;

			GC.Collect();
			for (int i=startRow ;i<= endRow;  ++i)
			{
				int newIdx = i-startRow;
				x=(newIdx%3)*112;
				y=Convert.ToInt32(Math.Floor(newIdx/3d)*56);
				DataRow dr=myDataRows[i];
				id=dr["subMenuID"].ToString();
				if (CommonBase.CNN.langstr == "en-US")                     
					cname = dr["enDishName"].ToString();
				else
					cname = dr["CnDishName"].ToString();

				Button bt=new Button ();
				Size s=new Size(112,56);
				CommonBase.CNN.SetMyButton(bt,id,cname,x,y,s,i,System.Windows.Forms.FlatStyle.Flat);
				bt.BackColor=Color.PaleTurquoise;

			}
		}
		/// <summary>
		/// Applies one method to one dish. Method 0 removes an existing row or adds nothing.
		/// Choosing the method the row already has adds 1 to its item count instead of replacing
		/// it. Any other method overwrites the row and keeps its item count.
		/// </summary>
		private void addsptodish(int dishindex,int specialid,int methodid ,DataTable spdtable, double subfee)
		{
			
			// A null result means this dish has no row yet for this request.
			DataRow r=spdtable.Rows.Find(new object[2]{dishindex,specialid});
			DataRow r2;
			if (r==null)
			{
					if (methodid != 0)
					{
						r2=spdtable.NewRow();
						r2["oid"]=OrderID;
						r2["DishIDindex"]=dishindex;
						r2["specialid"]=specialid;
						r2["methodid"]=methodid;
						r2["subfee"]=subfee;
						r2["item"]=1;
						spdtable.Rows.Add (r2); 
					}
				// Returns here so the update path below never sees a null row.
				return;
			}
			// Deleting an added row removes it outright, while an unchanged row stays in the table
			// marked Deleted.
			if (methodid==0)
				r.Delete() ;
			else
			{
				if (methodid==Convert.ToInt32(r["methodid"]))
				{
					int i;
					// For example, a second click with the same method turns item 1 into item 2.
					i=Convert.ToInt32(r["item"])+1;
					r["item"]=i; 
					return;
				}  
				r["oid"]=OrderID;
				r["DishIDindex"]=dishindex;
				r["specialid"]=specialid;
				r["methodid"]=methodid ;
				// The fee of the new method replaces the old one.
				r["subfee"]=subfee;
			}
		
		}

		public bool addsptodishs(ArrayList dishindexlist,int specialid,int methodid ,DataTable spdtable)
		{
			// The request row is looked up by the primary key of specialdatatable to read its
			// price columns.
			DataRow r=CommonBase.CNN.specialdatatable.Rows.Find(specialid);
			double subfee=0;
			// Price columns run p1 to p6, or p1 to p7 when EnableSpecialPrice7 is set. Method 8
			// never gets a price, so its subfee stays 0.
			int i = 6;
			if (CommonBase.CNN.EnableSpecialPrice7)i = 7;
			if (methodid>0 && methodid<i+1)
			{
				// For example, method 3 reads column p3.
				subfee=Convert.ToDouble(r["p"+methodid.ToString()]);
				// A negative stored price means the price is typed in. Cancelling that prompt
				// aborts the whole call, and no dish is changed.
				if (subfee<0)
				{
					frmNumInput frmnumInput=new frmNumInput() ;
					frmnumInput.ShowDialog() ;
					if (!frmnumInput.status) return false;
					// double.Parse throws on text that is not a number.
					subfee=double.Parse(frmnumInput.value);
					frmnumInput.Dispose() ;
				}
			}
			// The same subfee is written to every selected dish.
			foreach (int s in dishindexlist)
			{
				// Each dish is updated on its own, so dishes with and without an existing row can
				// be mixed in one call.
				addsptodish(s,specialid,methodid,spdtable,subfee);
			}
			return true;
		}

		private void SPbutton_click(object sender, System.EventArgs e)
		{
			Button s=(Button)sender;
			// The button's Name carries the request id set in showspecial.
			int specialid=int.Parse( s.Name);
			if (addsptodishs(dishindexlist,specialid,method,SpecialDetailTable))
			{
				// This is remembered so the price and amount buttons know which request to adjust.
				lastSpecialID=specialid;
				// Only the clicked button is recoloured. A mixed colour across dishes appears
				// after the grid is next redrawn.
				s.BackColor = colors[method];
				// These visibility choices are overridden by the two lines after the if/else,
				// which always show both buttons.
				if (method>0 && method < 4 || method >6)
				{
					if (CommonBase.CNN.sAppEdition == "CUST")
					{
						bnSpecialPrice.Visible=false;
					}
					else
					{
						bnSpecialPrice.Visible=true; 
					}
					bnSpecialAMOUNT.Visible=true;
				}
				else 
				{
					bnSpecialPrice.Visible=false;
					bnSpecialAMOUNT.Visible=false;
				}
				
				bnSpecialPrice.Visible=true;
				bnSpecialAMOUNT.Visible=true;
			}
		}

		private void SPcatbutton_click(object sender, System.EventArgs e)
		{
			Button s=(Button)sender;
			int specialcatid=int.Parse(s.Name);
			// The price button is hidden until a request is applied in the new category.
			bnSpecialPrice.Visible=false; 
			specialCategory = specialcatid;
			// Category 0 keeps whatever filter was set before instead of clearing it.
			if (specialcatid != 0 ) filter=  "Catagory=" + specialcatid;
			// The grid returns to page 1, since the old page number may not exist under the new
			// filter.
			SpMenuPageNum = 1;
			showspecial(filter, SpMenuPageNum);
		}

		private void frmspecial_Load(object sender, System.EventArgs e)
		{
			// The filter may already be preset by the three-argument getload.
			showspecial( filter, SpMenuPageNum);
			showspecialcat(SpCatPageNum);
			loadMethod();
		}

		private void loadMethod()
		{
			// The method name array is chosen by the UI language.
			if (CommonBase.CNN.langstr == "en-US")   
				loadMethod(CommonBase.CNN.specialMethod);
			else
				loadMethod(CommonBase.CNN.specialMethodCN);
		}

		/// <summary>
		/// The array needs at least 9 entries, and index n names method n.
		/// </summary>
		private void loadMethod(string[] str)
		{
			rtbAdd.Text = str[1].ToString();
			rtbadd2.Text = str[2].ToString();
			rtbadd3.Text = str[3].ToString();
			rtbsub2.Text = str[5].ToString();
			rtbsub.Text = str[4].ToString();
			rtbw.Text = str[6].ToString();
			rtbOnly.Text = str[7].ToString();
			rdnormal.Text = str[0].ToString();
			// A blank ninth method name falls back to a placeholder in the current language.
			if (str[8].ToString() == "")
			{
				if (CommonBase.CNN.langstr == "en-US")   rtbEmpty.Text = "(Empty)";else rtbEmpty.Text = "(空)";
			}
			else
				rtbEmpty.Text = str[8].ToString();
		}
		

		/// <summary>
		/// Works on a copy of the caller's table; the caller's reference is replaced only when the
		/// dialog closes through the close button, so cancel discards every change made here.
		/// </summary>
		public void getload(ArrayList disharray ,ref DataTable sptb)
		{
			// The flag is reset first, so a dialog closed any way but the close button counts as
			// cancelled.
			exitstatus=false;
			SpecialDetailTable =sptb.Copy() ; 
			// The list is kept by reference, not copied.
			dishindexlist=disharray;
			// This call blocks until the dialog closes.
			ShowDialog();
			if (exitstatus)
			{ 

				// Hands the working copy itself to the caller, not another copy.
				sptb=SpecialDetailTable;
			}
		   // Runs right after the hand-off, so on a confirmed close the caller receives the table
		   // that is disposed here.
		   SpecialDetailTable.Dispose();
			SpecialDetailTable = null; 
			// The filter is cleared so the next opening shows every request.
			filter = string.Empty;
			
		}

		public void getload(ArrayList disharray ,ref DataTable sptb,int spcat)
		{
			// Presets the category filter before the dialog opens, so the load handler shows only
			// that category. The filter is cleared again after the dialog closes.
			filter="catagory = " + spcat ;
			getload(disharray,ref sptb);
			filter=string.Empty;
		}

	

		private void bncancel_Click(object sender, System.EventArgs e)
		{
			// This is also the CancelButton, so Escape takes the same path and the copy is
			// dropped.
			exitstatus=false;
			Close();
		}

		/// <summary>
		/// The handlers below are wired to Click. The number in each trailing comment is the method
		/// id it sets, which is also its index into colors.
		/// </summary>
		private void rtbadd2_CheckedChanged(object sender, System.EventArgs e) //2
		{
			if (rtbadd2.Checked) method=2;	
		}

		private void rtbAdd_CheckedChanged(object sender, System.EventArgs e) //1
		{
			if(rtbAdd.Checked) method=1;	
		}

		private void rtbadd3_CheckedChanged(object sender, System.EventArgs e) //3
		{
			if(rtbadd3.Checked)	 method=3;	
		}

		private void rtbsub_CheckedChanged(object sender, System.EventArgs e) //4
		{
			if(rtbsub.Checked) method=4;	
		}

		private void rtbsub2_CheckedChanged(object sender, System.EventArgs e)  //5
		{
			if(rtbsub2.Checked) method=5;	
		}

		private void rtbw_CheckedChanged(object sender, System.EventArgs e)  //6
		{
			if(rtbw.Checked)	 method=6;	
		}

		private void rdnormal_CheckedChanged(object sender, System.EventArgs e)  //0
		{
			if(rdnormal.Checked)	 method=0;		
		}

		/// <summary>
		/// After getload returns, the caller can check whether the changes were accepted.
		/// </summary>
		public bool exstatus
		{	
			get{return exitstatus;}
		}


		/// <summary>
		/// Deletes every request on the selected dishes. These deletions stay pending until
		/// AcceptChanges is called or the table is handed back.
		/// </summary>
		private void btremove_Click(object sender, System.EventArgs e)
		{
			foreach (int n in dishindexlist)
			{
				int index=n;
				// Select skips rows already deleted, so a second press finds nothing more to
				// delete.
				DataRow [] myDataRows=SpecialDetailTable.Select("DishIDindex=" + index);
				for (int i=0;i<=myDataRows.Length-1;++i)
				{
					myDataRows[i].Delete ();
				}
			}
			// The grid is redrawn so the buttons fall back to colour 0 for the cleared dishes.
			showspecial(filter, SpMenuPageNum);
		}

		private void bnShowall_Click(object sender, System.EventArgs e)
		{
			// The current page number is kept, so a page past the new end redraws nothing.
			filter=String.Empty ;
			showspecial(filter, SpMenuPageNum);
		}

		private void btnSpPrevPage_Click(object sender, System.EventArgs e)
		{
			// The arrows are hidden at each end, so in normal use the page stays in range.
			SpMenuPageNum--;
			showspecial(filter, SpMenuPageNum);
		}

		private void btnSpNextPage_Click(object sender, System.EventArgs e)
		{
			SpMenuPageNum++;
			showspecial(filter, SpMenuPageNum);
			
		}

		private void btnSpCatPrev_Click(object sender, System.EventArgs e)
		{
			SpCatPageNum--;
			showspecialcat(SpCatPageNum);		
		}

		private void btnSpCatNext_Click(object sender, System.EventArgs e)
		{
			SpCatPageNum++;
			showspecialcat(SpCatPageNum);	
		}

		private void bnSpecialPrice_Click(object sender, System.EventArgs e)
		{
			frmNumInput frmnumInput=new frmNumInput() ;
			frmnumInput.ShowDialog() ;
			if (frmnumInput.status)
			{
				// double.Parse throws on text that is not a number.
				double subfee=double.Parse(frmnumInput.value);
				// Writes to the request last clicked on each selected dish, leaving pending changes as they are.
				setLastRequest("subfee",subfee);
			}

			frmnumInput.Dispose() ;
		}

		private void setLastRequest(string column, object value)
		{
			foreach (int s in dishindexlist)
			{
				DataRow r=SpecialDetailTable.Rows.Find(new object[2]{s,lastSpecialID});
				// Deleted rows are skipped, because writing to a deleted row throws.
				if (r!=null && r.RowState!=DataRowState.Deleted)
					r[column]=value;
			}
		}

		private void rtbOnly_CheckedChanged(object sender, System.EventArgs e)
		{
			if (rtbOnly.Checked) method=7;	
		}

		private void rtbEmpty_CheckedChanged(object sender, System.EventArgs e)
		{
			if (rtbEmpty.Checked) method=8;	
		}

		private void Button1_Click(object sender, System.EventArgs e)
		{
			// This handler is wired to bnSpecialAMOUNT and sets the item count instead of the fee.
			frmIteminput frmicp = new frmIteminput();
			frmicp.ShowDialog();
			if (frmicp.status)
			{
				int item = frmicp.value ;
				// The same rule applies here: it targets the request last clicked.
				setLastRequest("item",item);
			}
			frmicp.Dispose() ; 
		}

		private void bnKeyIn_Click(object sender, System.EventArgs e)
		{
			// The key-in dialog receives 0 when no category has been clicked.
			frmKeyinSpRequest fkeyin = new frmKeyinSpRequest(specialCategory);
			if (DialogResult.OK == fkeyin.ShowDialog())
			{
				// Refreshes everything, because the key-in dialog may have added a request or a
				// category.
				showspecial(filter, SpMenuPageNum);
				showspecialcat(SpCatPageNum);
				loadMethod();
			}
			fkeyin.Dispose();
		}

		
	}
}

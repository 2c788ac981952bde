/*
 * Lets staff mark the dishes of one menu category as combo main items, combo sub items or plain
 * dishes, and edit the general combo settings. Loading fills the category list. Picking a category
 * filters the shared menu table into the grid. Moving the grid cursor copies that row's flags into
 * fields, which ShowInfo then shows. Save writes the flags to the grid row and to the comboinfo
 * and submenu tables, using the Id, index, intCategoryID and intComboNo values left by earlier
 * events. Update stores the prefix, separator and maximum in the first description row and in
 * GlobalConstants, then reloads that table.
 */
namespace NorraRo
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.Data;
	using System.Data.OleDb;

	/// <summary>
	/// Form for configuring combo dishes and general combo settings.
	/// </summary>
		public class frmComboDish : System.Windows.Forms.Form
	{
		protected System.Windows.Forms.Button btnSave;
		protected System.Windows.Forms.Label lblCategory;
		protected System.Windows.Forms.ComboBox cboCategory;
		protected System.Windows.Forms.DataGrid dg;
		private bool isHide;
		internal System.Windows.Forms.GroupBox GroupBox2;
		protected System.Windows.Forms.Button btnClose;
		internal System.Windows.Forms.CheckBox chkComboDish;
		internal System.Windows.Forms.RadioButton rbnMain;
		internal System.Windows.Forms.RadioButton rbnSub;
		internal System.Windows.Forms.Label Label1;
		internal System.Windows.Forms.TextBox txtDishName;
		internal System.Windows.Forms.GroupBox gb;
		internal System.Windows.Forms.TextBox txtNo;
		internal System.Windows.Forms.GroupBox GroupBox1;
		internal System.Windows.Forms.Label Label2;
		internal System.Windows.Forms.Label Label3;
		internal System.Windows.Forms.Label Label4;
		internal System.Windows.Forms.Button btnUpdate;
		internal System.Windows.Forms.Label Label5;
		internal System.Windows.Forms.TextBox txtPrefix;
		internal System.Windows.Forms.TextBox txtSeparator;
		internal System.Windows.Forms.TextBox txtMaxNo;
		internal System.Windows.Forms.DataGridTableStyle DataGridTableStyle1;
		internal System.Windows.Forms.DataGridBoolColumn DataGridBoolColumn1;
		internal System.Windows.Forms.DataGridBoolColumn DataGridBoolColumn2;
		internal System.Windows.Forms.DataGridBoolColumn DataGridBoolColumn3;
		internal System.Windows.Forms.DataGridBoolColumn DataGridBoolColumn4;
		internal System.Windows.Forms.DataGridBoolColumn DataGridBoolColumn5;
		internal System.Windows.Forms.DataGridBoolColumn DataGridBoolColumn6;
		/// <summary>
		/// The submenuid of the grid row selected last, kept as text; Save and ShowInfo use it in
		/// queries and filters.
		/// </summary>
		private string Id;
		/// <summary>
		/// The row position within the filtered view dv, not within the underlying menu table.
		/// </summary>
		private int index;
		private bool isComboDish = false;
		private bool isSubItem = false;
		/// <summary>
		/// The sub-item count parsed from txtNo; it is filled only when a main combo item is being
		/// edited.
		/// </summary>
		private int intComboNo;
		internal System.Windows.Forms.Button BtLang;
		private NorraRo.PosControl.Keyboard2 keyboard21;
		private System.Windows.Forms.Button btKeyboard;
		/// <summary>
		/// Set on every category change and written into the categoryid column of comboinfo.
		/// </summary>
		private int intCategoryID;
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Bound to cboCategory, so a combo box index is also a row index here.
		/// </summary>
		protected DataTable dtCategory = new DataTable();
		/// <summary>
		/// Replaced by CNN.menudatatable.DefaultView, which is one shared view object, so its
		/// RowFilter also affects other code that uses that view.
		/// </summary>
		protected DataView dv = new DataView();
		public frmComboDish()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
	
		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.lblCategory = new System.Windows.Forms.Label();
            this.cboCategory = new System.Windows.Forms.ComboBox();
            this.dg = new System.Windows.Forms.DataGrid();
            this.DataGridTableStyle1 = new System.Windows.Forms.DataGridTableStyle();
            this.DataGridBoolColumn1 = new System.Windows.Forms.DataGridBoolColumn();
            this.DataGridBoolColumn2 = new System.Windows.Forms.DataGridBoolColumn();
            this.DataGridBoolColumn3 = new System.Windows.Forms.DataGridBoolColumn();
            this.DataGridBoolColumn4 = new System.Windows.Forms.DataGridBoolColumn();
            this.DataGridBoolColumn5 = new System.Windows.Forms.DataGridBoolColumn();
            this.DataGridBoolColumn6 = new System.Windows.Forms.DataGridBoolColumn();
            this.btnClose = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.GroupBox2 = new System.Windows.Forms.GroupBox();
            this.txtDishName = new System.Windows.Forms.TextBox();
            this.Label1 = new System.Windows.Forms.Label();
            this.gb = new System.Windows.Forms.GroupBox();
            this.Label5 = new System.Windows.Forms.Label();
            this.txtNo = new System.Windows.Forms.TextBox();
            this.rbnMain = new System.Windows.Forms.RadioButton();
            this.rbnSub = new System.Windows.Forms.RadioButton();
            this.chkComboDish = new System.Windows.Forms.CheckBox();
            this.GroupBox1 = new System.Windows.Forms.GroupBox();
            this.btnUpdate = new System.Windows.Forms.Button();
            this.txtMaxNo = new System.Windows.Forms.TextBox();
            this.Label4 = new System.Windows.Forms.Label();
            this.txtSeparator = new System.Windows.Forms.TextBox();
            this.Label3 = new System.Windows.Forms.Label();
            this.txtPrefix = new System.Windows.Forms.TextBox();
            this.Label2 = new System.Windows.Forms.Label();
            this.BtLang = new System.Windows.Forms.Button();
            this.keyboard21 = new NorraRo.PosControl.Keyboard2();
            this.btKeyboard = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dg)).BeginInit();
            this.GroupBox2.SuspendLayout();
            this.gb.SuspendLayout();
            this.GroupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblCategory
            // 
            this.lblCategory.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCategory.Location = new System.Drawing.Point(19, 17);
            this.lblCategory.Name = "lblCategory";
            this.lblCategory.Size = new System.Drawing.Size(240, 25);
            this.lblCategory.TabIndex = 12;
            this.lblCategory.Text = "Please select a category:";
            // 
            // cboCategory
            // 
            this.cboCategory.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cboCategory.Location = new System.Drawing.Point(19, 52);
            this.cboCategory.Name = "cboCategory";
            this.cboCategory.Size = new System.Drawing.Size(384, 33);
            this.cboCategory.TabIndex = 11;
            this.cboCategory.SelectedIndexChanged += new System.EventHandler(this.cboCategory_SelectedIndexChanged);
            // 
            // dg
            // 
            this.dg.DataMember = "";
            this.dg.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.dg.Location = new System.Drawing.Point(19, 92);
            this.dg.Name = "dg";
            this.dg.Size = new System.Drawing.Size(520, 596);
            this.dg.TabIndex = 10;
            this.dg.TableStyles.AddRange(new System.Windows.Forms.DataGridTableStyle[] {
            this.DataGridTableStyle1});
            this.dg.CurrentCellChanged += new System.EventHandler(this.dg_CurrentCellChanged);
            // 
            // DataGridTableStyle1
            // 
            this.DataGridTableStyle1.DataGrid = this.dg;
            this.DataGridTableStyle1.GridColumnStyles.AddRange(new System.Windows.Forms.DataGridColumnStyle[] {
            this.DataGridBoolColumn1,
            this.DataGridBoolColumn2,
            this.DataGridBoolColumn3,
            this.DataGridBoolColumn4,
            this.DataGridBoolColumn5,
            this.DataGridBoolColumn6});
            this.DataGridTableStyle1.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            // 
            // DataGridBoolColumn1
            // 
            this.DataGridBoolColumn1.Width = 75;
            // 
            // DataGridBoolColumn2
            // 
            this.DataGridBoolColumn2.Width = 75;
            // 
            // DataGridBoolColumn3
            // 
            this.DataGridBoolColumn3.Width = 75;
            // 
            // DataGridBoolColumn4
            // 
            this.DataGridBoolColumn4.Width = 75;
            // 
            // DataGridBoolColumn5
            // 
            this.DataGridBoolColumn5.Width = 75;
            // 
            // DataGridBoolColumn6
            // 
            this.DataGridBoolColumn6.Width = 75;
            // 
            // btnClose
            // 
            this.btnClose.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnClose.Location = new System.Drawing.Point(861, 619);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(135, 69);
            this.btnClose.TabIndex = 20;
            this.btnClose.Text = "Close";
            this.btnClose.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnSave
            // 
            this.btnSave.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSave.Location = new System.Drawing.Point(316, 253);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(135, 69);
            this.btnSave.TabIndex = 19;
            this.btnSave.Text = "Save";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // GroupBox2
            // 
            this.GroupBox2.Controls.Add(this.txtDishName);
            this.GroupBox2.Controls.Add(this.Label1);
            this.GroupBox2.Controls.Add(this.gb);
            this.GroupBox2.Controls.Add(this.chkComboDish);
            this.GroupBox2.Controls.Add(this.btnSave);
            this.GroupBox2.Location = new System.Drawing.Point(545, 36);
            this.GroupBox2.Name = "GroupBox2";
            this.GroupBox2.Size = new System.Drawing.Size(469, 354);
            this.GroupBox2.TabIndex = 20;
            this.GroupBox2.TabStop = false;
            this.GroupBox2.Text = "Menu Information";
            // 
            // txtDishName
            // 
            this.txtDishName.Location = new System.Drawing.Point(116, 33);
            this.txtDishName.Name = "txtDishName";
            this.txtDishName.ReadOnly = true;
            this.txtDishName.Size = new System.Drawing.Size(320, 21);
            this.txtDishName.TabIndex = 5;
            // 
            // Label1
            // 
            this.Label1.Location = new System.Drawing.Point(30, 33);
            this.Label1.Name = "Label1";
            this.Label1.Size = new System.Drawing.Size(80, 24);
            this.Label1.TabIndex = 4;
            this.Label1.Text = "Dish Name:";
            // 
            // gb
            // 
            this.gb.Controls.Add(this.Label5);
            this.gb.Controls.Add(this.txtNo);
            this.gb.Controls.Add(this.rbnMain);
            this.gb.Controls.Add(this.rbnSub);
            this.gb.Location = new System.Drawing.Point(35, 116);
            this.gb.Name = "gb";
            this.gb.Size = new System.Drawing.Size(416, 107);
            this.gb.TabIndex = 3;
            this.gb.TabStop = false;
            // 
            // Label5
            // 
            this.Label5.Location = new System.Drawing.Point(83, 64);
            this.Label5.Name = "Label5";
            this.Label5.Size = new System.Drawing.Size(94, 26);
            this.Label5.TabIndex = 4;
            this.Label5.Text = "# of Sub Items";
            // 
            // txtNo
            // 
            this.txtNo.Location = new System.Drawing.Point(181, 61);
            this.txtNo.Name = "txtNo";
            this.txtNo.Size = new System.Drawing.Size(85, 21);
            this.txtNo.TabIndex = 3;
            this.txtNo.Enter += new System.EventHandler(this.txtNo_Enter);
            this.txtNo.Validating += new System.ComponentModel.CancelEventHandler(this.txtNo_Validating);
            // 
            // rbnMain
            // 
            this.rbnMain.Checked = true;
            this.rbnMain.Location = new System.Drawing.Point(73, 16);
            this.rbnMain.Name = "rbnMain";
            this.rbnMain.Size = new System.Drawing.Size(147, 38);
            this.rbnMain.TabIndex = 1;
            this.rbnMain.TabStop = true;
            this.rbnMain.Text = "Main Item";
            // 
            // rbnSub
            // 
            this.rbnSub.Location = new System.Drawing.Point(303, 20);
            this.rbnSub.Name = "rbnSub";
            this.rbnSub.Size = new System.Drawing.Size(131, 38);
            this.rbnSub.TabIndex = 2;
            this.rbnSub.Text = "Sub Item";
            // 
            // chkComboDish
            // 
            this.chkComboDish.Location = new System.Drawing.Point(40, 78);
            this.chkComboDish.Name = "chkComboDish";
            this.chkComboDish.Size = new System.Drawing.Size(411, 29);
            this.chkComboDish.TabIndex = 0;
            this.chkComboDish.Text = "Is Combo Dish";
            this.chkComboDish.CheckedChanged += new System.EventHandler(this.chkComboDish_CheckedChanged);
            // 
            // GroupBox1
            // 
            this.GroupBox1.Controls.Add(this.btnUpdate);
            this.GroupBox1.Controls.Add(this.txtMaxNo);
            this.GroupBox1.Controls.Add(this.Label4);
            this.GroupBox1.Controls.Add(this.txtSeparator);
            this.GroupBox1.Controls.Add(this.Label3);
            this.GroupBox1.Controls.Add(this.txtPrefix);
            this.GroupBox1.Controls.Add(this.Label2);
            this.GroupBox1.Location = new System.Drawing.Point(549, 441);
            this.GroupBox1.Name = "GroupBox1";
            this.GroupBox1.Size = new System.Drawing.Size(465, 172);
            this.GroupBox1.TabIndex = 21;
            this.GroupBox1.TabStop = false;
            this.GroupBox1.Text = "General Information";
            // 
            // btnUpdate
            // 
            this.btnUpdate.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnUpdate.Location = new System.Drawing.Point(312, 55);
            this.btnUpdate.Name = "btnUpdate";
            this.btnUpdate.Size = new System.Drawing.Size(135, 69);
            this.btnUpdate.TabIndex = 6;
            this.btnUpdate.Text = "Update";
            this.btnUpdate.Click += new System.EventHandler(this.btnUpdate_Click);
            // 
            // txtMaxNo
            // 
            this.txtMaxNo.Location = new System.Drawing.Point(173, 103);
            this.txtMaxNo.Name = "txtMaxNo";
            this.txtMaxNo.Size = new System.Drawing.Size(119, 21);
            this.txtMaxNo.TabIndex = 5;
            this.txtMaxNo.Enter += new System.EventHandler(this.txtMaxNo_Enter);
            // 
            // Label4
            // 
            this.Label4.Location = new System.Drawing.Point(29, 104);
            this.Label4.Name = "Label4";
            this.Label4.Size = new System.Drawing.Size(145, 31);
            this.Label4.TabIndex = 4;
            this.Label4.Text = "Max. No Of Subitems:";
            // 
            // txtSeparator
            // 
            this.txtSeparator.Location = new System.Drawing.Point(116, 65);
            this.txtSeparator.MaxLength = 50;
            this.txtSeparator.Name = "txtSeparator";
            this.txtSeparator.Size = new System.Drawing.Size(176, 21);
            this.txtSeparator.TabIndex = 3;
            this.txtSeparator.Enter += new System.EventHandler(this.txtSeparator_Enter);
            // 
            // Label3
            // 
            this.Label3.Location = new System.Drawing.Point(26, 68);
            this.Label3.Name = "Label3";
            this.Label3.Size = new System.Drawing.Size(131, 25);
            this.Label3.TabIndex = 2;
            this.Label3.Text = "Separator ID";
            // 
            // txtPrefix
            // 
            this.txtPrefix.Location = new System.Drawing.Point(140, 31);
            this.txtPrefix.MaxLength = 10;
            this.txtPrefix.Name = "txtPrefix";
            this.txtPrefix.Size = new System.Drawing.Size(151, 21);
            this.txtPrefix.TabIndex = 1;
            this.txtPrefix.Enter += new System.EventHandler(this.txtPrefix_Enter);
            // 
            // Label2
            // 
            this.Label2.Location = new System.Drawing.Point(25, 34);
            this.Label2.Name = "Label2";
            this.Label2.Size = new System.Drawing.Size(133, 32);
            this.Label2.TabIndex = 0;
            this.Label2.Text = "Prefix String:";
            // 
            // BtLang
            // 
            this.BtLang.BackColor = System.Drawing.SystemColors.Control;
            this.BtLang.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F);
            this.BtLang.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.BtLang.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.BtLang.Location = new System.Drawing.Point(577, 619);
            this.BtLang.Name = "BtLang";
            this.BtLang.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.BtLang.Size = new System.Drawing.Size(196, 69);
            this.BtLang.TabIndex = 103;
            this.BtLang.Text = "Eng&lish/中文";
            this.BtLang.UseVisualStyleBackColor = false;
            this.BtLang.Click += new System.EventHandler(this.BtLang_Click);
            // 
            // keyboard21
            // 
            this.keyboard21.Location = new System.Drawing.Point(12, 12);
            this.keyboard21.Name = "keyboard21";
            this.keyboard21.Size = new System.Drawing.Size(749, 351);
            this.keyboard21.TabIndex = 213;
            this.keyboard21.Visible = false;
            // 
            // btKeyboard
            // 
            this.btKeyboard.Location = new System.Drawing.Point(661, 396);
            this.btKeyboard.Name = "btKeyboard";
            this.btKeyboard.Size = new System.Drawing.Size(89, 29);
            this.btKeyboard.TabIndex = 214;
            this.btKeyboard.Text = "Keyb";
            this.btKeyboard.UseVisualStyleBackColor = true;
            this.btKeyboard.Click += new System.EventHandler(this.btKeyboard_Click);
            // 
            // frmComboDish
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
            this.ClientSize = new System.Drawing.Size(1024, 760);
            this.Controls.Add(this.btKeyboard);
            this.Controls.Add(this.keyboard21);
            this.Controls.Add(this.BtLang);
            this.Controls.Add(this.GroupBox1);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.lblCategory);
            this.Controls.Add(this.cboCategory);
            this.Controls.Add(this.dg);
            this.Controls.Add(this.GroupBox2);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "frmComboDish";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "frmCategory";
            this.Load += new System.EventHandler(this.frmCategory_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dg)).EndInit();
            this.GroupBox2.ResumeLayout(false);
            this.GroupBox2.PerformLayout();
            this.gb.ResumeLayout(false);
            this.gb.PerformLayout();
            this.GroupBox1.ResumeLayout(false);
            this.GroupBox1.PerformLayout();
            this.ResumeLayout(false);

		}
		#endregion

		private void frmCategory_Load(object sender, System.EventArgs e)
		{
			// Sizes the form 15 pixels smaller than the CNN dimensions in each direction, then
			// copies the current global combo settings into the General Information boxes.
			Width = CNN.WinFormWidth - 15;
			Height = CNN.WinFormHeight - 15;
			loadCategory();
			txtPrefix.Text = GlobalConstants.preStringOfSubItem;
			txtSeparator.Text = GlobalConstants.strComboSeparator;
			txtMaxNo.Text = GlobalConstants.intMaxNumber.ToString();

			// Runs after the designer texts are set, so the translated captions replace them.
			setLang();
			// The on-screen keyboard types into the separator box until another box gets focus.
			keyboard21.InputControl = txtSeparator;
		}

		/// <summary>
		/// Each caption passes its English text to CNN.funcLang as the lookup key; this runs on
		/// load and on every language toggle.
		/// </summary>
		private void setLang()
		{
			btnSave.Text = CNN.funcLang("Save");
			btnUpdate.Text = CNN.funcLang("Update");
			btnClose.Text = CNN.funcLang("Close");
			lblCategory.Text = CNN.funcLang("Please select a category:");
			GroupBox2.Text = CNN.funcLang("Menu Information");
			Label1.Text = CNN.funcLang("Dish Name:");
			chkComboDish.Text = CNN.funcLang("Is Combo Dish");
			rbnMain.Text = CNN.funcLang("Main Item");
			rbnSub.Text = CNN.funcLang("Sub Item");
			Label5.Text = CNN.funcLang("# of Sub Items");
			GroupBox1.Text = CNN.funcLang("General Information");
			Label2.Text = CNN.funcLang("Prefix String");
			Label3.Text = CNN.funcLang("Separator ID");
			Label4.Text = CNN.funcLang("Max. No Of Subitems:");
			btKeyboard.Text = CNN.funcLang("Keyboard");

		}
		
		private void loadCategory()
		{
			MyDBC mydb = new MyDBC();
			string strsql;
			// The condition MenuCatagoryID>0 leaves out category ids of zero or below; rows are
			// sorted by English name whatever the display language.
			strsql = "select * from menucatagory  where MenuCatagoryID>0 order by EnName" ;
			mydb.TableFill(mydb.Mysqlconn,strsql, ref dtCategory);

			// Add a PrimaryKey constraint to the DataTable.
			dtCategory.PrimaryKey = new DataColumn[] {dtCategory.Columns["MenuCatagoryID"]};

			// Binding a non-empty list can select its first item and raise SelectedIndexChanged,
			// which loads the grid.
			cboCategory.DataSource = dtCategory;

			// Only the displayed column follows the language; indexes still map to dtCategory
			// rows.
			cboCategory.DisplayMember = CNN.enLang?"EnName" : "CNCatagoryName";

			mydb.Mysqlconn.Close();
			mydb.Mysqlconn.Dispose();
			mydb = null;
		}

		private void cboCategory_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			int iPos;
			string strTitle;
			// This relies on SelectedIndex being a valid row of dtCategory, which holds because
			// the combo box is bound to that table.
			iPos = cboCategory.SelectedIndex;
			intCategoryID = Convert.ToInt32(dtCategory.Rows[iPos]["MenuCatagoryID"]);
			strTitle = Convert.ToString(dtCategory.Rows[iPos]["enname"]);

			ShowSubmenu(intCategoryID);
			OnSelectedIndexChanged();
		}

		/// <summary>
		/// An empty hook that runs after the grid is refreshed, so derived forms can react to a
		/// category change.
		/// </summary>
		public virtual void OnSelectedIndexChanged()
		{
			
		}

		public virtual void ShowSubmenu(int intCategoryID)
		{
			dv = CNN.menudatatable.DefaultView;
			// For example, category 7 gives the filter "MenuCatagoryID=7".
			dv.RowFilter = "MenuCatagoryID="+intCategoryID;
			dg.DataSource = dv;
			// Turns off the blank append row, so the grid cannot add dishes.
			dv.AllowNew = false;

			DataGridTableStyle Table1 ;
			Table1 = new DataGridTableStyle();
			// The style applies only when MappingName equals the bound table's name.
			Table1.MappingName = CNN.menudatatable.TableName;
			//readonly table style
			Table1.ReadOnly = true;

			//ID#
			DataGridTextBoxColumn Style1 = new DataGridTextBoxColumn();
			Style1.HeaderText = "ID#";
			Style1.MappingName = "SubmenuID";
			Style1.ReadOnly = true;
			Style1.Width = 40;
			Style1.Alignment = HorizontalAlignment.Center;
			//En. Name
			DataGridTextBoxColumn Style2 = new DataGridTextBoxColumn();
			Style2.HeaderText = "En Dish Name";
			Style2.MappingName = "EnDishName";
			Style2.Width = 150;
			Style2.Alignment = HorizontalAlignment.Center;
			//Ch. Name
			DataGridTextBoxColumn Style3 = new DataGridTextBoxColumn();
			Style3.HeaderText = "中文名";
			Style3.MappingName = "CnDishName";
			Style3.Width = 150;
			Style3.Alignment = HorizontalAlignment.Center;
			//combo
			DataGridBoolColumn Col4 = new DataGridBoolColumn();
			Col4.HeaderText = "Combo Dish";
			Col4.MappingName = "isComboDish";
			Col4.Width = 45;
			//Sub Item
			DataGridBoolColumn subitemCol = new DataGridBoolColumn();
			subitemCol.HeaderText = "Sub Item";
			subitemCol.MappingName = "issubitem";
			subitemCol.Alignment = HorizontalAlignment.Center;
			subitemCol.Width = 45;
			subitemCol.ReadOnly = true;
		

			//Hide
			DataGridBoolColumn Col5 = new DataGridBoolColumn();
			Col5.HeaderText = "Hide";
			Col5.MappingName = "hide";
			Col5.Alignment = HorizontalAlignment.Center;
			Col5.Width = 45;
			Col5.ReadOnly = true;

			// Add the column styles to the table style.
			Table1.GridColumnStyles.AddRange( 
				new DataGridColumnStyle[] {
											  Style1,
											  Style2,
											  Style3,
											  Col4,
											  subitemCol,
											  Col5
										  });

			
			// Clearing first ensures that only the newly built style is used after repeated
			// category switches.
			dg.TableStyles.Clear();
			dg.TableStyles.Add(Table1);
		}

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			// Reloads the shared comboinfo and SubMenu copies through CNN before the form is
			// disposed.
			CNN.getHostTable("comboinfo");
			CNN.getHostTable("SubMenu");
			Dispose();
		}

		public void ShowInfo()
		{
			// The binding is added only once; adding a second binding to the same Text property
			// throws.
			if(txtDishName.DataBindings.Count==0)
				txtDishName.DataBindings.Add("Text",dv,"EnDishName");
			
			
			chkComboDish.Checked = isComboDish;
			// The sub-item controls are usable only for combo dishes.
			gb.Enabled = isComboDish;
			if(isSubItem)
			{
				rbnSub.Checked = true;
				rbnMain.Checked = false;
			}
			else
			{
				rbnSub.Checked = false;
				rbnMain.Checked = true;
			}

			// Shows itemcount from the first comboinfo row for this dish, or clears the box when
			// there is none.
			DataRow[] searchRows = CNN.comboinfotable.Select( "menuid='" + Id +"'");
			if(searchRows.Length>0)
			{
				int i = Convert.ToInt32(searchRows[0]["itemcount"]);
				txtNo.Text = i.ToString();

			}
			else
			{
				txtNo.Text = "";
			}
		}

		private void dg_CurrentCellChanged(object sender, System.EventArgs e)
		{
			// The row number indexes dv, the filtered view, so it matches the rows the grid shows.
			index = dg.CurrentCell.RowNumber;
			Id = dv[index]["submenuid"].ToString();
			// Convert.ToBoolean throws on DBNull or unconvertible values, so each flag defaults to
			// false in those cases.
			try
			{isComboDish = Convert.ToBoolean(dv[index]["isComboDish"]);}
			catch(Exception)
			{isComboDish=false;}
			try
			{isSubItem = Convert.ToBoolean(dv[index]["issubitem"]);}
			catch(Exception)
			{isSubItem=false;}
			try
			{isHide = Convert.ToBoolean(dv[index]["hide"]);}
			catch(Exception)
			{isHide=false;}

			ShowInfo();
		}

		private void btnSave_Click(object sender, System.EventArgs e)
		{
			string mystr;
			// For a main combo item, txtNo must hold an integer; otherwise focus returns to txtNo
			// and nothing is saved.
			if(chkComboDish.Checked && rbnMain.Checked && !int.TryParse(txtNo.Text, out intComboNo))
			{
				txtNo.Focus();
				return;
			}
			MyDBC mydb  = new MyDBC();
			// A null Id becomes an empty key, which makes the queries below match only rows with
			// an empty id.
			string safeId = Id == null ? "" : MySql.Data.MySqlClient.MySqlHelper.EscapeString(Id);

			
			// There are three outcomes. A plain dish gets every flag cleared and its comboinfo row
			// removed. A sub item gets combo and sub set and its comboinfo row removed. A main
			// item gets combo and hide set and its comboinfo row replaced.
			if(chkComboDish.Checked == false)
			{
				dv[index]["isComboDish"] = false;
				dv[index]["issubitem"] = false;
				dv[index]["hide"] = false;
				mystr = "delete from comboinfo  where menuid='" + safeId +"'";
				mydb.UpdateDB(mydb.Mysqlconn,mystr,null);
				mystr = " isComboDish=false,issubitem=false,hide=false ";
			}
			else
			{
				if(rbnSub.Checked)
				{
					dv[index]["isComboDish"] = true;
					dv[index]["issubitem"] = true;
					dv[index]["hide"] = false;
					mystr = "delete from comboinfo  where menuid='" + safeId +"'";
					mydb.UpdateDB(mydb.Mysqlconn,mystr,null);
					mystr = " isComboDish=true,issubitem=true,hide=false ";
				}
				else
				{
					dv[index]["isComboDish"] = true;
					dv[index]["issubitem"] = false;
					dv[index]["hide"] = true;
					// This also removes other rows in the same category whose count is 0 or equals
					// this count. For example, with category 3 and count 2, any row with
					// categoryid 3 and itemcount 2 is deleted, so this dish is then the only one
					// in category 3 with count 2.
					mystr  = "delete from comboinfo  where menuid='" + safeId +"' or (categoryid="+intCategoryID+" and (itemcount= 0 or itemcount="+intComboNo+"))";
					mydb.UpdateDB(mydb.Mysqlconn,mystr,null);
					// intComboNo is read from txtNo at the start of this save, so the count
					// written is the one shown for this dish.
					mystr  = "insert into comboinfo  (menuid,itemcount,categoryid) values ('" + safeId +"'," + intComboNo+","+intCategoryID+")";
					mydb.UpdateDB(mydb.Mysqlconn,mystr,null);
					// Reloads the comboinfo copy, so ShowInfo reads the new count.
					MainLib.loadComboInfoTable();

					mystr = " isComboDish=true,issubitem=false,hide=true ";
				}
			}

			
			// Marks the row edits above as unchanged in the shared table, since the database is
			// updated directly below.
			CNN.menudatatable.AcceptChanges();

			// Rows whose parentid is this dish get the same flags as the dish itself.
			mystr = "update submenu  set " + mystr + " where submenuid='" + safeId +"' or parentid = '" + safeId + "'";
			mydb.UpdateDB(mydb.Mysqlconn,mystr,null);

			mydb.Mysqlconn.Close();
			mydb.Mysqlconn.Dispose();
			mydb = null;
		}

		private void chkComboDish_CheckedChanged(object sender, System.EventArgs e)
		{
			// Updates the field first, because ShowInfo reads isComboDish, not the checkbox.
			isComboDish = chkComboDish.Checked;
			ShowInfo();
		}

		private void txtNo_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Checks only when a main combo item is being edited; a non-integer cancels
			// validation, so focus stays in txtNo.
			if(chkComboDish.Checked && rbnMain.Checked)
			{
				try
				{
					intComboNo = int.Parse(txtNo.Text);
				}
				catch(Exception)
				{
					e.Cancel = true;
				}
			}
		}

		private void btnUpdate_Click(object sender, System.EventArgs e)
		{
			try
			{
				DataRow dr;
				// If destb has no rows, Rows[0] throws; the message is then shown and nothing is
				// saved.
				dr = CNN.destb.Rows[0];
				dr["ComboSeparator"] = txtSeparator.Text;
				dr["PrefixString"] = txtPrefix.Text;
				dr["MaxNumber"] = txtMaxNo.Text;
				GlobalConstants.preStringOfSubItem = txtPrefix.Text;
				GlobalConstants.strComboSeparator = txtSeparator.Text;
				try
				{
					GlobalConstants.intMaxNumber = int.Parse(txtMaxNo.Text);
				}
				catch(Exception)
				{
					// A non-integer maximum falls back to 5 in GlobalConstants, but the
					// description row keeps the raw text.
					GlobalConstants.intMaxNumber = 5;
				}


			}
			catch(Exception)
			{
				MessageBox.Show("Please update the table first!");
				return;
			}

			UpdateDatabase();
		}
		private void UpdateDatabase()
		{
			try
			{
				// Open Connection
				MyDBC mydb  = new MyDBC();

				string mystr;
				mystr = "select * from description";
				mydb.dbfill(mydb.Mysqlconn,mystr,CNN.destb);
				mydb.UpdateDB(mydb.Mysqlconn,mystr,null);
				CNN.destb.AcceptChanges();


				// Reloads the host's description table after the write; any exception above shows
				// the support message instead.
				CNN.getHostTable("description");
			}
			catch(Exception)
			{
				MessageBox.Show("Can't update information! Please contact technical support!");
			}
		}

		private void BtLang_Click(object sender, System.EventArgs e)
		{
			// In three-language mode the language cycles through CNN.turn3Lang; otherwise it
			// switches between English and Chinese.
			if(CNN.Lang3)
			{
				CNN.turn3Lang();
			}
			else
			{
				CNN.enLang = !CNN.enLang;
			}
			setLang();
			// Reloads the categories so the combo box shows names in the new language.
			loadCategory();		
		}

		private void btKeyboard_Click(object sender, System.EventArgs e)
		{
			keyboard21.Visible = !keyboard21.Visible;
			// The keyboard panel overlaps other controls, so it is moved to the front when it is
			// shown.
			keyboard21.BringToFront();
		}

		private void txtNo_Enter(object sender, System.EventArgs e)
		{
			// Each Enter handler points the on-screen keyboard at the box that just got focus.
			keyboard21.InputControl = txtNo;
		}

		private void txtPrefix_Enter(object sender, System.EventArgs e)
		{
			keyboard21.InputControl = txtPrefix;
		}

		private void txtSeparator_Enter(object sender, System.EventArgs e)
		{
			keyboard21.InputControl = txtSeparator;
		}

		private void txtMaxNo_Enter(object sender, System.EventArgs e)
		{
			keyboard21.InputControl = txtMaxNo;
		}
	}
}

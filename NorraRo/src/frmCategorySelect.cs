/*
 * Lets the user pick one menu category in a borderless dialog and hands it back through the public
 * id field, which stays -1 on cancel or when nothing is clicked. On load, the section buttons are
 * labelled from CNN.roomdatatable, and a working copy of CNN.menucattable is built in which every
 * row is flagged disabled and its sequence field is raised by 100. ShowMenuCategory then draws one
 * page of the current section's rows as radio buttons in plcategory. The section buttons and the
 * arrow buttons redraw that page through the shared sectionid and catpagenum state. Further
 * methods renumber rows in the copy and write the numbers back to the MySQL and SQLite
 * menucatagory tables.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using MySql.Data.MySqlClient;
using System.Data.SQLite;
using LanriRo;
using Common;

namespace NorraRo
{
	public class frmCategorySelect : System.Windows.Forms.Form
	{
		private string _fieldName;

		private int sectionid = 1;
		private int catpagenum = 1;
		/// <summary>
		/// A page holds row size times column size category buttons.
		/// </summary>
		private int category_table_row_size=CNN.btRowNum;
		private int category_table_col_size=CNN.CataCols;
		/// <summary>
		/// When true, choosing another section restarts currentIndex at 1; print mode sets it false
		/// so numbering runs on across sections.
		/// </summary>
		private bool _ClearIndex;
		private bool _ShowAll;
		/// <summary>
		/// Working copy of CNN.menucattable, so flag and sequence edits stay local until UpdateData
		/// writes them out.
		/// </summary>
		private DataTable newTable;
		private Font sectionFont = new Font("Arial", 12, FontStyle.Bold);
		internal System.Windows.Forms.RadioButton rd8;
		internal System.Windows.Forms.RadioButton rd7;
		internal System.Windows.Forms.RadioButton rd6;
		internal System.Windows.Forms.RadioButton rd5;
		internal System.Windows.Forms.Button btOK;
		private System.Windows.Forms.Panel panel1;
		internal System.Windows.Forms.Panel plcategory;
		internal System.Windows.Forms.Button bnnecat;
		internal System.Windows.Forms.Button bnpvcat;
		internal System.Windows.Forms.RadioButton rdD;
		internal System.Windows.Forms.RadioButton rdC;
		internal System.Windows.Forms.RadioButton rdB;
		internal System.Windows.Forms.RadioButton rdA;
		internal System.Windows.Forms.Button btnCancel;
		/// <summary>
		/// Result read by the caller after the dialog closes; -1 means no category was picked.
		/// </summary>
		public int id = -1;
		/// <summary>
		/// Next sequence number that addToNewtable assigns.
		/// </summary>
		private int currentIndex = 1;
		internal System.Windows.Forms.GroupBox gb;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public frmCategorySelect()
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
				if(components != null)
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
			this.plcategory = new System.Windows.Forms.Panel();
			this.bnnecat = new System.Windows.Forms.Button();
			this.bnpvcat = new System.Windows.Forms.Button();
			this.rdD = new System.Windows.Forms.RadioButton();
			this.rdC = new System.Windows.Forms.RadioButton();
			this.rdB = new System.Windows.Forms.RadioButton();
			this.rdA = new System.Windows.Forms.RadioButton();
			this.btnCancel = new System.Windows.Forms.Button();
			this.gb = new System.Windows.Forms.GroupBox();
			this.rd8 = new System.Windows.Forms.RadioButton();
			this.rd7 = new System.Windows.Forms.RadioButton();
			this.rd6 = new System.Windows.Forms.RadioButton();
			this.rd5 = new System.Windows.Forms.RadioButton();
			this.btOK = new System.Windows.Forms.Button();
			this.panel1 = new System.Windows.Forms.Panel();
			this.gb.SuspendLayout();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// plcategory
			// 
			this.plcategory.Location = new System.Drawing.Point(193, 4);
			this.plcategory.Name = "plcategory";
			this.plcategory.Size = new System.Drawing.Size(200, 608);
			this.plcategory.TabIndex = 1;
			// 
			// bnnecat
			// 
			this.bnnecat.BackColor = System.Drawing.Color.BurlyWood;
			this.bnnecat.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold);
			this.bnnecat.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.bnnecat.Location = new System.Drawing.Point(321, 627);
			this.bnnecat.Name = "bnnecat";
			this.bnnecat.Size = new System.Drawing.Size(80, 40);
			this.bnnecat.TabIndex = 68;
			this.bnnecat.Tag = "1";
			this.bnnecat.Text = "=>";
			this.bnnecat.UseVisualStyleBackColor = false;
			this.bnnecat.Visible = false;
			this.bnnecat.Click += new System.EventHandler(this.bnnecat_Click);
			// 
			// bnpvcat
			// 
			this.bnpvcat.BackColor = System.Drawing.Color.BurlyWood;
			this.bnpvcat.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold);
			this.bnpvcat.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.bnpvcat.Location = new System.Drawing.Point(201, 627);
			this.bnpvcat.Name = "bnpvcat";
			this.bnpvcat.Size = new System.Drawing.Size(80, 40);
			this.bnpvcat.TabIndex = 67;
			this.bnpvcat.Tag = "-1";
			this.bnpvcat.Text = "<=";
			this.bnpvcat.UseVisualStyleBackColor = false;
			this.bnpvcat.Visible = false;
			this.bnpvcat.Click += new System.EventHandler(this.bnnecat_Click);
			// 
			// rdD
			// 
			this.rdD.Appearance = System.Windows.Forms.Appearance.Button;
			this.rdD.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
			this.rdD.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.rdD.Location = new System.Drawing.Point(16, 256);
			this.rdD.Name = "rdD";
			this.rdD.Size = new System.Drawing.Size(104, 48);
			this.rdD.TabIndex = 92;
			this.rdD.Text = "D";
			this.rdD.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.rdD.CheckedChanged += new System.EventHandler(this.rdA_CheckedChanged);
			// 
			// rdC
			// 
			this.rdC.Appearance = System.Windows.Forms.Appearance.Button;
			this.rdC.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
			this.rdC.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.rdC.Location = new System.Drawing.Point(16, 184);
			this.rdC.Name = "rdC";
			this.rdC.Size = new System.Drawing.Size(104, 48);
			this.rdC.TabIndex = 91;
			this.rdC.Text = "C";
			this.rdC.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.rdC.CheckedChanged += new System.EventHandler(this.rdA_CheckedChanged);
			// 
			// rdB
			// 
			this.rdB.Appearance = System.Windows.Forms.Appearance.Button;
			this.rdB.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
			this.rdB.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.rdB.Location = new System.Drawing.Point(16, 112);
			this.rdB.Name = "rdB";
			this.rdB.Size = new System.Drawing.Size(104, 48);
			this.rdB.TabIndex = 90;
			this.rdB.Text = "B";
			this.rdB.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.rdB.CheckedChanged += new System.EventHandler(this.rdA_CheckedChanged);
			// 
			// rdA
			// 
			this.rdA.Appearance = System.Windows.Forms.Appearance.Button;
			this.rdA.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
			this.rdA.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.rdA.Location = new System.Drawing.Point(16, 40);
			this.rdA.Name = "rdA";
			this.rdA.Size = new System.Drawing.Size(104, 48);
			this.rdA.TabIndex = 89;
			this.rdA.Text = "A";
			this.rdA.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.rdA.CheckedChanged += new System.EventHandler(this.rdA_CheckedChanged);
			// 
			// btnCancel
			// 
			this.btnCancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btnCancel.Location = new System.Drawing.Point(494, 511);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(112, 64);
			this.btnCancel.TabIndex = 98;
			this.btnCancel.Text = "Close";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// gb
			// 
			this.gb.Controls.Add(this.rd8);
			this.gb.Controls.Add(this.rd7);
			this.gb.Controls.Add(this.rd6);
			this.gb.Controls.Add(this.rd5);
			this.gb.Controls.Add(this.rdA);
			this.gb.Controls.Add(this.rdB);
			this.gb.Controls.Add(this.rdC);
			this.gb.Controls.Add(this.rdD);
			this.gb.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.gb.Location = new System.Drawing.Point(15, 4);
			this.gb.Name = "gb";
			this.gb.Size = new System.Drawing.Size(136, 608);
			this.gb.TabIndex = 100;
			this.gb.TabStop = false;
			this.gb.Text = "Section";
			// 
			// rd8
			// 
			this.rd8.Appearance = System.Windows.Forms.Appearance.Button;
			this.rd8.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
			this.rd8.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.rd8.Location = new System.Drawing.Point(16, 546);
			this.rd8.Name = "rd8";
			this.rd8.Size = new System.Drawing.Size(104, 48);
			this.rd8.TabIndex = 93;
			this.rd8.Text = "H";
			this.rd8.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.rd8.Visible = false;
			this.rd8.CheckedChanged += new System.EventHandler(this.rdA_CheckedChanged);
			// 
			// rd7
			// 
			this.rd7.Appearance = System.Windows.Forms.Appearance.Button;
			this.rd7.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
			this.rd7.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.rd7.Location = new System.Drawing.Point(16, 473);
			this.rd7.Name = "rd7";
			this.rd7.Size = new System.Drawing.Size(104, 48);
			this.rd7.TabIndex = 103;
			this.rd7.Text = "G";
			this.rd7.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.rd7.Visible = false;
			this.rd7.CheckedChanged += new System.EventHandler(this.rdA_CheckedChanged);
			// 
			// rd6
			// 
			this.rd6.Appearance = System.Windows.Forms.Appearance.Button;
			this.rd6.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
			this.rd6.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.rd6.Location = new System.Drawing.Point(16, 403);
			this.rd6.Name = "rd6";
			this.rd6.Size = new System.Drawing.Size(104, 48);
			this.rd6.TabIndex = 94;
			this.rd6.Text = "F";
			this.rd6.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.rd6.Visible = false;
			this.rd6.CheckedChanged += new System.EventHandler(this.rdA_CheckedChanged);
			// 
			// rd5
			// 
			this.rd5.Appearance = System.Windows.Forms.Appearance.Button;
			this.rd5.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
			this.rd5.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.rd5.Location = new System.Drawing.Point(16, 327);
			this.rd5.Name = "rd5";
			this.rd5.Size = new System.Drawing.Size(104, 48);
			this.rd5.TabIndex = 93;
			this.rd5.Text = "E";
			this.rd5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.rd5.Visible = false;
			this.rd5.CheckedChanged += new System.EventHandler(this.rdA_CheckedChanged);
			// 
			// btOK
			// 
			this.btOK.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btOK.Location = new System.Drawing.Point(494, 260);
			this.btOK.Name = "btOK";
			this.btOK.Size = new System.Drawing.Size(112, 64);
			this.btOK.TabIndex = 101;
			this.btOK.Text = "Comfirm";
			this.btOK.Click += new System.EventHandler(this.btOK_Click);
			// 
			// panel1
			// 
			this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panel1.Controls.Add(this.btOK);
			this.panel1.Controls.Add(this.gb);
			this.panel1.Controls.Add(this.btnCancel);
			this.panel1.Controls.Add(this.plcategory);
			this.panel1.Location = new System.Drawing.Point(8, 8);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(673, 662);
			this.panel1.TabIndex = 102;
			// 
			// frmCategorySelect
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(689, 673);
			this.Controls.Add(this.bnnecat);
			this.Controls.Add(this.bnpvcat);
			this.Controls.Add(this.panel1);
			this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "frmCategorySelect";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Load += new System.EventHandler(this.frmCategorySelect_Load);
			this.gb.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
		/// <summary>
		/// Each of the first four roomdatatable rows labels one fixed button, A to D, and stores
		/// its roomid in Tag, which rdA_CheckedChanged reads as the section id. The English name
		/// column is used when CNN.enLang is set, and buttons with no row are hidden.
		/// </summary>
		private void loadSections()
		{
			string fieldName="CnName";
			if (CNN.enLang) fieldName="enname";
            if (CNN.roomdatatable.Rows.Count >= 1)
            {
                rdA.Text = CNN.roomdatatable.Rows[0][fieldName].ToString();
                rdA.Tag =CNN.roomdatatable.Rows[0]["roomid"];
			}
			else
				rdA.Visible=false;
            if (CNN.roomdatatable.Rows.Count >= 2)
            {
                rdB.Text =CNN.roomdatatable.Rows[1][fieldName].ToString();
                rdB.Tag = CNN.roomdatatable.Rows[1]["roomid"];
			}
			else
				rdB.Visible=false;
            if (CNN.roomdatatable.Rows.Count >= 3)
            {
                rdC.Text = CNN.roomdatatable.Rows[2][fieldName].ToString();
                rdC.Tag = CNN.roomdatatable.Rows[2]["roomid"];
			}
			else
				rdC.Visible=false;
            if (CNN.roomdatatable.Rows.Count >= 4)
            {
                rdD.Text = CNN.roomdatatable.Rows[3][fieldName].ToString();
                rdD.Tag = CNN.roomdatatable.Rows[3]["roomid"];
			}
			else
				rdD.Visible=false;
            if (CNN.roomdatatable.Rows.Count >= 5)
            {
                // Rows from the fifth on are matched by name to rd5..rd8, searched through nested
                // controls; a row with no button of that name, such as a ninth, is skipped.
                for (int i=5;i<=CNN.roomdatatable.Rows.Count;i++)
                {
					Control[] con;
					string str;
					str="rd"+i.ToString();
					con=this.Controls.Find(str,true);
					if(con.Length >0)
					{
						con[0].Visible = true;
                        con[0].Text =CNN.roomdatatable.Rows[i - 1][fieldName].ToString();
                        con[0].Tag = CNN.roomdatatable.Rows[i - 1]["roomid"];
					}
                }
            }
		}
		private void frmCategorySelect_Load(object sender, System.EventArgs e)
		{
			
			// The mode fields must be set before initData, because it builds the copy and the
			// first page from _fieldName and _ShowAll.
			loadSections();
			_ClearIndex=true;
			_fieldName="showseq";
			_ShowAll=false;
			gb.Enabled=true;
			initData();
			btnCancel.Text=CNN.funcLang("Cancel");
            btOK.Text = CNN.funcLang("Confirm");
		}
		/// <summary>
		/// For example, a null sequence becomes 100 and 7 becomes 107, which keeps untouched rows
		/// after any row later given 1, 2, 3 by addToNewtable.
		/// </summary>
		private void initNewTable(string fieldName)
		{
			newTable=CNN.menucattable.Copy();
			for(int i=0;i<=newTable.Rows.Count -1;i++)
			{
				newTable.Rows[i]["disabled"]=true;
				if(newTable.Rows[i][fieldName].Equals(DBNull.Value))
				{
					newTable.Rows[i][fieldName]=100;
				}
				else
				{
					newTable.Rows[i][fieldName]=Convert.ToInt32(newTable.Rows[i][fieldName])+100;
				}
			}
		}
		
		/// <summary>
		/// Returns -1 when Section is 0 or the page starts past the last row, otherwise 0. A zero
		/// section returns before the panel is cleared, so the previous page stays on screen.
		/// </summary>
		private int ShowMenuCategory(int Section,DataTable table,Panel pl,int intPageNo,bool disable,string fieldName)
		{
			Color btNormalColor;
			btNormalColor=Color.Khaki;
			
			if(Section==0)
				return -1;

			int itemWitdh;
			int itemHeight;

			int pageItemsNum= category_table_row_size*category_table_col_size;
			string strSel;
			// The bool is concatenated as True or False. Show-all mode ignores the section and
			// takes every category whose id is above 0.
			if(_ShowAll)
			{
				strSel="disabled="+disable +" and MenuCatagoryID>0" ;
			}
			else
			{
				strSel="section= " +Section+" and disabled="+disable;
			}
			DataRow[] foundRows =table.Select(strSel,fieldName);

			int itemCount=foundRows.Length;
			pl.Controls.Clear();
			int itemStart=(intPageNo-1)*pageItemsNum;
			// The panel is already cleared here, so a page past the end leaves it empty.
			if(itemStart >itemCount-1) return -1;
			
			// The arrow buttons are shown or hidden only when listing disabled rows.
			if(disable)
			{
				if(intPageNo>1)
					bnpvcat.Visible=true;
				else
					bnpvcat.Visible=false;
			}

			// With 12 items per page and 30 rows, page 3 gives start 24 and end 35, clamped to 29,
			// so the next arrow hides; page 2 ends at 23 and keeps it shown.
			int itemEnd=intPageNo*pageItemsNum-1;
			if(itemEnd>itemCount-1) itemEnd=itemCount-1;
			if(disable)
			{
				if(itemEnd<itemCount -1)
					bnnecat.Visible=true;
				else
					bnnecat.Visible=false;
			}
			pl.Controls.Clear();
			long tempid=0;
			int rowNum,colNum;
			for(int j=itemStart;j<=itemEnd;j++)
			{
				int normalindex=j-itemStart;
				// Buttons are 100 by 50. With 2 columns, index 5 lands in column 1 and row 2, at x
				// 100 and y 105.
				colNum=normalindex%category_table_col_size;
				itemWitdh=colNum*100;
				rowNum=Convert.ToInt32(Math.Floor(((double)(normalindex))/((double)(category_table_col_size))));
				itemHeight=5+rowNum*50;
				string str;
				int intCataID;
				
				DataRow dr = foundRows[j];
				intCataID=Convert.ToInt32(dr["MenuCatagoryID"]);
				tempid=intCataID;
				if(CNN.enLang)
				{
					str=dr["EnName"].ToString();
				}
				else
				{
					str=CNN.boolConfig("SampleChimeseTexT")?CNN.TurnSampleCH(dr["CNCatagoryName"].ToString()):dr["CNCatagoryName"].ToString();
				}
				RadioButton Myradiobutton= new RadioButton();
				Common.Globals.SetMyRadioButton(Myradiobutton,tempid.ToString(),str,itemWitdh,itemHeight,100,50,Convert.ToInt32(j),FlatStyle.Standard,sectionFont);
				Myradiobutton.Tag=dr[fieldName].ToString();
				Myradiobutton.TextAlign =ContentAlignment.MiddleCenter;
				Myradiobutton.BackColor =btNormalColor;
				// This assignment replaces the Tag set above, so the click handler reads
				// MenuCatagoryID.
				Myradiobutton.Tag =dr["MenuCatagoryID"];
				pl.Controls.Add(Myradiobutton);
				Myradiobutton.Click += new System.EventHandler(this.Myradiobutton_DoubleClick);
				
			}
			return 0;
		}

		private void bnnecat_Click(object sender, System.EventArgs e)
		{

			// Both arrows share this handler: Tag "1" moves forward and "-1" moves back.
			if(Convert.ToInt32((sender as Button).Tag)==1)
				catpagenum++;
			else
				catpagenum--;
			ShowMenuCategory(sectionid,newTable,plcategory, catpagenum,true,_fieldName);
		}
		private void Myradiobutton_DoubleClick(object sender, System.EventArgs e)
		{
			id=Convert.ToInt32((sender as RadioButton).Tag);
		}
		/// <summary>
		/// Toggles the row's disabled flag and gives it the next sequence number. If no row has the
		/// given id, dr[0] throws.
		/// </summary>
		private void addToNewtable(int id)
		{
			DataRow[] dr=newTable.Select("MenuCatagoryID= " + id);
			dr[0]["disabled"]=!(CNN.GetBoolean(dr[0]["disabled"]));
			dr[0][_fieldName]=currentIndex;
			currentIndex++;
		}

		private void initData()
		{
			initNewTable(_fieldName);
			currentIndex=1;
			ShowMenuCategory(sectionid,newTable,plcategory, catpagenum,true,_fieldName);
		}

		private void btnStartOver_Click(object sender, System.EventArgs e)
		{
			initData();
		}

		/// <summary>
		/// Writes each row's value in the given column to menucatagory, one UPDATE per row. Any
		/// exception shows an error naming the column.
		/// </summary>
		private void UpdateData(string fieldName)
		{
			try
			{
				MyDBC myconn = new MyDBC();
				MyDBLite litconn = new MyDBLite();
				for(int i=0;i<=newTable.Rows.Count -1;i++)
				{
					int intCataID=Convert.ToInt32(newTable.Rows[i]["MenuCatagoryID"]);
					int intshowSeq=Convert.ToInt32(newTable.Rows[i][fieldName]);
					string strSql="update menucatagory  set "+fieldName +"=" +intshowSeq +" where MenuCatagoryID="+intCataID;
					myconn.UpdateDB(myconn.Mysqlconn ,strSql,null);
                    // The SQLite copy is skipped when the DirectAccessMysqlNotNeedSqliteMenu
                    // option is on.
                    if (!CNN.boolConfig("DirectAccessMysqlNotNeedSqliteMenu"))litconn.UpdateDB(litconn.Sqliteconn, strSql, null);
					
				}
				// Reloads CNN's menu table so other screens see the new order.
				CNN.loadMENUtable();
				myconn.Mysqlconn.Close();
				myconn.Mysqlconn.Dispose();
				myconn=null;
				litconn.Sqliteconn.Close();
				litconn.Sqliteconn.Dispose();
				litconn=null;
				MessageBox.Show("Information updated successfully!");
			}
			catch
			{
				MessageBox.Show("Error in updating "+fieldName);
			}
		}

		/// <summary>
		/// Shows one message box per row with its English name and current sequence.
		/// </summary>
		private void check()
		{
			for(int i=0;i<=newTable.Rows.Count -1;i++)
			{
				string ss=newTable.Rows[i]["enname"].ToString();
				int jj=Convert.ToInt32(newTable.Rows[i][_fieldName]);

				MessageBox.Show(ss +","+jj.ToString());
			}
		}

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			// Clears the choice so the caller sees no selection.
			id=-1;
			Close();
		}

		private void rdA_CheckedChanged(object sender, System.EventArgs e)
		{
			catpagenum=1;
			RadioButton rd =(RadioButton)sender;
			// The Tag holds the roomid stored by loadSections; Convert.ToInt32 turns a null Tag
			// into 0, which ShowMenuCategory ignores.
			sectionid=Convert.ToInt32(rd.Tag);
			if (_ClearIndex)
				currentIndex=1;
			ShowMenuCategory(sectionid,newTable,plcategory, catpagenum,true,_fieldName);
		}

		/// <summary>
		/// Display-order mode: numbers showseq within each chosen section.
		/// </summary>
		private void rbShow_CheckedChanged(object sender, System.EventArgs e)
		{
			
			_ClearIndex=true;
			_fieldName="showseq";
			_ShowAll=false;
			gb.Visible=true;
			initData();
		}

		/// <summary>
		/// Print-order mode: numbers printseq across all sections, so the section picker is hidden.
		/// </summary>
		private void rbPrint_CheckedChanged(object sender, System.EventArgs e)
		{
			_ClearIndex=false;
			_fieldName="printseq";
			_ShowAll=true;
			gb.Visible=false;
			initData();
		}

		private void btOK_Click(object sender, System.EventArgs e)
		{
			// Closes without changing id, so the last category clicked is returned.
			Close();
		}
	}
}

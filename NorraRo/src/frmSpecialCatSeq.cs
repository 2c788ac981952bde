/*
 * Lets the user build a new order for the special categories in the spcat table by clicking them
 * one at a time. initData loads the rows, and initNewTable copies them into a working table where
 * every row starts disabled and sits in the left panel. ShowQuickSpecial draws either the enabled
 * or the disabled rows of that table as paged radio buttons in one of the two panels. Each click
 * goes through addToNewtable, which moves a row between the panels and stamps it with the next
 * running number, then both panels are redrawn. Save writes the chosen column of every row back
 * through UpdateData and reloads; Start Over and the mode buttons reload without saving.
 */
using System;
using System.Drawing;
using System.Data;
using System.Windows.Forms;

namespace NorraRo
{
	public class frmSpecialCatSeq : System.Windows.Forms.Form
	{
		#region public fields
        /// <summary>
        /// Buttons per row in a panel; with 12 rows a page holds 2*12 = 24 categories.
        /// </summary>
        private const int category_table_col_size = 2;
        public RadioButton CurrentRadioButton;
        internal System.Windows.Forms.Panel plcategory;
		#endregion
		#region private fields
        internal System.Windows.Forms.Button bnnecat;
        internal System.Windows.Forms.Button bnpvcat;
        internal System.Windows.Forms.Button bnNewNext;
        internal System.Windows.Forms.Button bnNewPre;
        internal System.Windows.Forms.Button btnStartOver;
        internal System.Windows.Forms.Button btnSave;
        internal System.Windows.Forms.Button btnCancel;
        internal System.Windows.Forms.Panel plNew;
        internal System.Windows.Forms.GroupBox GroupBox1;
        internal System.Windows.Forms.RadioButton rbShow;
        internal System.Windows.Forms.RadioButton rbPrint;
        /// <summary>
        /// catpagenum and Newcatpagenum are the 1-based pages shown in the left and right panels.
        /// </summary>
        private int sectionid = 1, catpagenum = 1, Newcatpagenum = 1;
        private static Color sectionBgcolor;
        private static Color sectionCurrentColor;
        private static Color sectioncolor;
        internal System.Windows.Forms.Label Label1;
        internal System.Windows.Forms.Label Label2;
        private Font sectionFont = new Font("Arial", 12, FontStyle.Bold);
        private int MenuCatagoryID = 0;
		/// <summary>
		/// Sequence column being sorted, edited and saved, "showseq" or "printseq".
		/// </summary>
		private string _fieldName;
		/// <summary>
		/// When true, the handlers that reset the pages also restart numbering at 1.
		/// </summary>
		private bool _ClearIndex;
		/// <summary>
		/// Working copy of MyQuickSpTable that clicks edit; only its _fieldName column is written
		/// back on save.
		/// </summary>
		private System.Data.DataTable newTable;
		private System.Data.DataTable MyQuickSpTable;
		private int id;
		private bool _updateOk;
		/// <summary>
		/// Next sequence number handed to a category moved to the new side; numbering starts at 1.
		/// </summary>
		private int currentIndex = 1;
        private System.ComponentModel.Container components = null;
		#endregion
		#region ctor
		public frmSpecialCatSeq()
		{
			sectionBgcolor = Color.DarkMagenta;
			sectionCurrentColor = Color.MediumOrchid;
			sectioncolor = Color.White;
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

		}
		#endregion
		#region Clean-up codes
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
		#endregion
		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		[System.Diagnostics.DebuggerStepThrough]
		private void InitializeComponent()
		{
            this.plcategory = new System.Windows.Forms.Panel();
            this.bnnecat = new System.Windows.Forms.Button();
            this.bnpvcat = new System.Windows.Forms.Button();
            this.plNew = new System.Windows.Forms.Panel();
            this.bnNewNext = new System.Windows.Forms.Button();
            this.bnNewPre = new System.Windows.Forms.Button();
            this.btnStartOver = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.GroupBox1 = new System.Windows.Forms.GroupBox();
            this.rbPrint = new System.Windows.Forms.RadioButton();
            this.rbShow = new System.Windows.Forms.RadioButton();
            this.Label1 = new System.Windows.Forms.Label();
            this.Label2 = new System.Windows.Forms.Label();
            this.GroupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // plcategory
            // 
            this.plcategory.Location = new System.Drawing.Point(308, 51);
            this.plcategory.Name = "plcategory";
            this.plcategory.Size = new System.Drawing.Size(200, 577);
            this.plcategory.TabIndex = 1;
            // 
            // bnnecat
            // 
            this.bnnecat.BackColor = System.Drawing.Color.BurlyWood;
            this.bnnecat.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bnnecat.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.bnnecat.Location = new System.Drawing.Point(416, 638);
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
            this.bnpvcat.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bnpvcat.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.bnpvcat.Location = new System.Drawing.Point(308, 640);
            this.bnpvcat.Name = "bnpvcat";
            this.bnpvcat.Size = new System.Drawing.Size(80, 40);
            this.bnpvcat.TabIndex = 67;
            this.bnpvcat.Tag = "-1";
            this.bnpvcat.Text = "<=";
            this.bnpvcat.UseVisualStyleBackColor = false;
            this.bnpvcat.Visible = false;
            this.bnpvcat.Click += new System.EventHandler(this.bnnecat_Click);
            // 
            // plNew
            // 
            this.plNew.Location = new System.Drawing.Point(592, 51);
            this.plNew.Name = "plNew";
            this.plNew.Size = new System.Drawing.Size(200, 577);
            this.plNew.TabIndex = 93;
            // 
            // bnNewNext
            // 
            this.bnNewNext.BackColor = System.Drawing.Color.BurlyWood;
            this.bnNewNext.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bnNewNext.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.bnNewNext.Location = new System.Drawing.Point(712, 638);
            this.bnNewNext.Name = "bnNewNext";
            this.bnNewNext.Size = new System.Drawing.Size(80, 40);
            this.bnNewNext.TabIndex = 95;
            this.bnNewNext.Tag = "1";
            this.bnNewNext.Text = "=>";
            this.bnNewNext.UseVisualStyleBackColor = false;
            this.bnNewNext.Visible = false;
            this.bnNewNext.Click += new System.EventHandler(this.bnNewNext_Click);
            // 
            // bnNewPre
            // 
            this.bnNewPre.BackColor = System.Drawing.Color.BurlyWood;
            this.bnNewPre.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bnNewPre.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.bnNewPre.Location = new System.Drawing.Point(592, 638);
            this.bnNewPre.Name = "bnNewPre";
            this.bnNewPre.Size = new System.Drawing.Size(80, 40);
            this.bnNewPre.TabIndex = 94;
            this.bnNewPre.Tag = "-1";
            this.bnNewPre.Text = "<=";
            this.bnNewPre.UseVisualStyleBackColor = false;
            this.bnNewPre.Visible = false;
            this.bnNewPre.Click += new System.EventHandler(this.bnNewNext_Click);
            // 
            // btnStartOver
            // 
            this.btnStartOver.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnStartOver.Location = new System.Drawing.Point(872, 432);
            this.btnStartOver.Name = "btnStartOver";
            this.btnStartOver.Size = new System.Drawing.Size(112, 64);
            this.btnStartOver.TabIndex = 96;
            this.btnStartOver.Text = "Start Over";
            this.btnStartOver.Click += new System.EventHandler(this.btnStartOver_Click);
            // 
            // btnSave
            // 
            this.btnSave.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSave.Location = new System.Drawing.Point(872, 525);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(112, 64);
            this.btnSave.TabIndex = 97;
            this.btnSave.Text = "Save";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancel.Location = new System.Drawing.Point(872, 614);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(112, 64);
            this.btnCancel.TabIndex = 98;
            this.btnCancel.Text = "Close";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // GroupBox1
            // 
            this.GroupBox1.Controls.Add(this.rbPrint);
            this.GroupBox1.Controls.Add(this.rbShow);
            this.GroupBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.GroupBox1.Location = new System.Drawing.Point(809, 29);
            this.GroupBox1.Name = "GroupBox1";
            this.GroupBox1.Size = new System.Drawing.Size(669, 56);
            this.GroupBox1.TabIndex = 99;
            this.GroupBox1.TabStop = false;
            this.GroupBox1.Text = "Special Category Sequence Setup";
            this.GroupBox1.Visible = false;
            // 
            // rbPrint
            // 
            this.rbPrint.Enabled = false;
            this.rbPrint.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbPrint.Location = new System.Drawing.Point(456, 24);
            this.rbPrint.Name = "rbPrint";
            this.rbPrint.Size = new System.Drawing.Size(240, 24);
            this.rbPrint.TabIndex = 1;
            this.rbPrint.Text = "Printing Sequence";
            this.rbPrint.CheckedChanged += new System.EventHandler(this.rbPrint_CheckedChanged);
            // 
            // rbShow
            // 
            this.rbShow.Checked = true;
            this.rbShow.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbShow.Location = new System.Drawing.Point(136, 24);
            this.rbShow.Name = "rbShow";
            this.rbShow.Size = new System.Drawing.Size(208, 24);
            this.rbShow.TabIndex = 0;
            this.rbShow.TabStop = true;
            this.rbShow.Text = "Showing Sequence";
            this.rbShow.CheckedChanged += new System.EventHandler(this.rbShow_CheckedChanged);
            // 
            // Label1
            // 
            this.Label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Label1.Location = new System.Drawing.Point(308, 24);
            this.Label1.Name = "Label1";
            this.Label1.Size = new System.Drawing.Size(200, 24);
            this.Label1.TabIndex = 101;
            this.Label1.Text = "Original Sequence:";
            // 
            // Label2
            // 
            this.Label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Label2.Location = new System.Drawing.Point(592, 27);
            this.Label2.Name = "Label2";
            this.Label2.Size = new System.Drawing.Size(200, 24);
            this.Label2.TabIndex = 102;
            this.Label2.Text = "New Sequence:";
            // 
            // frmSpecialCatSeq
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(1024, 741);
            this.Controls.Add(this.Label2);
            this.Controls.Add(this.Label1);
            this.Controls.Add(this.GroupBox1);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnStartOver);
            this.Controls.Add(this.bnNewNext);
            this.Controls.Add(this.bnNewPre);
            this.Controls.Add(this.plNew);
            this.Controls.Add(this.bnnecat);
            this.Controls.Add(this.bnpvcat);
            this.Controls.Add(this.plcategory);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "frmSpecialCatSeq";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Load += new System.EventHandler(this.frmCategorySeq_Load);
            this.GroupBox1.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion

		#region event handler
		/// <summary>
		/// Starts in showing-sequence mode and loads the data before the captions are translated
		/// through CNN.funcLang.
		/// </summary>
		private void frmCategorySeq_Load(object sender, System.EventArgs e)
		{
			_ClearIndex = true;
			_fieldName ="showseq";
			initData();
            btnCancel.Text = CNN.funcLang("Close");
            btnSave.Text = CNN.funcLang("Save");
            btnStartOver.Text = CNN.funcLang("Start Over");
            Label1.Text = CNN.funcLang("Original Sequence:");
            Label2.Text = CNN.funcLang("New Sequence:");
		}
		#endregion

		/// <summary>
		/// Every row starts on the original side (disabled) and its number is pushed up by 100, so
		/// the rows keep their old relative order while sorting after the small numbers that picks
		/// get; for example 3 becomes 103, and a null becomes 100.
		/// </summary>
		private void initNewTable(string fieldName)
		{
			newTable = MyQuickSpTable.Copy();
			for (int i=0;i<=newTable.Rows.Count-1;i++)
			{
				newTable.Rows[i]["disabled"] = true;
				if (newTable.Rows[i][fieldName].Equals(DBNull.Value)) {
					newTable.Rows[i][fieldName] = 100;
				}
				else {
					newTable.Rows[i][fieldName] = Convert.ToInt32(newTable.Rows[i][fieldName]) + 100;
				}
			}
		}
		
		/// <summary>
		/// Returns -1 when nothing falls on the requested page, else 0. The filter picks the
		/// original side (disable true) or the new side (false) and sorts by fieldName, so the
		/// right panel lists picks in the order they were made.
		/// </summary>
		private int ShowQuickSpecial(System.Data.DataTable table, System.Windows.Forms.Panel pl, int intPageNo, bool disable, string fieldName)
		{
			Color bgcolor = Color.Khaki;
			string sqlStr="disabled="+disable + " and id>0";
			DataRow[] Rows = table.Select(sqlStr, fieldName);
			int count = Rows.Length;
			// Disposing a child removes it from pl.Controls, so the loop walks backward to keep
			// the remaining indexes valid.
			for (int k = pl.Controls.Count - 1; k >= 0; k--)
				pl.Controls[k].Dispose();
			if (Rows.Length==0)
			{
				pl.Controls.Clear();
				return -1;
			}
			
			pl.Controls.Clear();
			int start;		
			// First and last row index of the page: page 2 gives start 24 and last 47, and with 30
			// rows last is clamped to 29, which hides the next button.
			start = (intPageNo - 1) * category_table_col_size*12;
			if (start > count-1)
			{
				return -1;
			}
			else
			{
				if (disable)
				{
					bnpvcat.Visible = (intPageNo > 1);
				}
				else
				{
					bnNewPre.Visible = (intPageNo > 1);
				}
				int last;
				last = intPageNo * category_table_col_size*12 - 1;
				if (last > count-1)
				{
					last = count-1;
				}
				if (disable)
				{
					bnnecat.Visible = (last < count-1);
				}
				else
				{
					bnNewNext.Visible = (last < count-1);
				}
				pl.Controls.Clear();
				GC.Collect();
				for (int i = start; i <= last; i++)
				{
					int tempI = i-start;
					// Grid position from the index within the page: tempI 5 gives column x 100 and
					// row y 5 + 2*50 = 105.
					int c = ((int)(tempI%category_table_col_size))*100;
					int r = 5+(Convert.ToInt32(Math.Floor((double)(tempI/category_table_col_size)))*50);
					DataRow rs = Rows[i];
					int tempInt = Convert.ToInt32(rs["ID"]);
					string tempSn;
					if(CNN.enLang)
					{
						tempSn = Convert.ToString(rs["ename"]);
					}
					else
					{
						tempSn =CNN.boolConfig("SampleChimeseTexT")? CNN.TurnSampleCH(rs["cname"].ToString()):rs["cname"].ToString();
					}
					RadioButton MyRadioButton = new RadioButton();
					Common.Globals.SetMyRadioButton(MyRadioButton, Convert.ToString(MenuCatagoryID), tempSn, c, r, 100, 50,i, FlatStyle.Standard, sectionFont);
					
					MyRadioButton.Tag = rs[fieldName].ToString(); 
					MyRadioButton.TextAlign = ContentAlignment.MiddleCenter;
					MyRadioButton.BackColor = bgcolor;
					// The row ID is what the click handler reads back to find the row.
					MyRadioButton.Tag = rs["iD"];
					pl.Controls.Add(MyRadioButton);
					MyRadioButton.Click += new System.EventHandler(this.Myradiobutton_DoubleClick);
				}
				return 0;
			}
		}

		/// <summary>
		/// Shared by both arrows of the left panel; the button Tag, 1 or -1, picks the direction.
		/// </summary>
		private void bnnecat_Click(object sender, System.EventArgs e)
		{
			if (Convert.ToInt32( ((Button)sender).Tag) == 1 )
			{
				catpagenum = catpagenum + 1;
			}
			else 
			{
				catpagenum = catpagenum -1;
			}
			ShowQuickSpecial(newTable, plcategory, catpagenum,true, _fieldName);
		}

		/// <summary>
		/// Wired to each button's Click in ShowQuickSpecial; it moves the row and redraws both
		/// panels at their current pages.
		/// </summary>
		private void Myradiobutton_DoubleClick(object sender, System.EventArgs e)
		{
			id = Convert.ToInt32( ((RadioButton)sender).Tag);
			addToNewtable(id);
			ShowQuickSpecial(newTable, plcategory, catpagenum,true, _fieldName);
			ShowQuickSpecial(newTable, plNew, Newcatpagenum,false, _fieldName);
		}

		/// <summary>
		/// Toggles the row between sides. Moving back to the original side adds 100 to its number,
		/// so a pick numbered 1 becomes 101; moving to the new side takes currentIndex. Numbers
		/// already handed out are not reused.
		/// </summary>
		private void addToNewtable(int id)
		{
			DataRow[] dr = newTable.Select("ID= " + id );
			dr[0]["disabled"] = !CNN.GetBoolean( dr[0]["disabled"]);
			if (CNN.GetBoolean(dr[0]["disabled"]))
			{
				dr[0][_fieldName] = Convert.ToInt32(dr[0][_fieldName]) + 100;
				return;
			}
			dr[0][_fieldName] = currentIndex;
		    currentIndex++;
		}

		/// <summary>
		/// Same paging as bnnecat_Click, but for the new-sequence panel.
		/// </summary>
		private void bnNewNext_Click(object sender, System.EventArgs e)
		{
			if (Convert.ToInt32( ((Button)sender).Tag) == 1 )
			{
				Newcatpagenum = Newcatpagenum + 1;
			}
			else 
			{
				Newcatpagenum = Newcatpagenum -1;
			}
			ShowQuickSpecial(newTable, plNew, Newcatpagenum,false, _fieldName);
		}

		/// <summary>
		/// Reloads from the database and rebuilds the working table, discarding all picks; the
		/// current page numbers are kept.
		/// </summary>
		private void initData()
		{
			MyDBC MyDB=new MyDBC();
			string insqlcom="SELECT spcatid as ID, enname as ename,CnName as cname,disabled,showseq FROM spcat";
			MyQuickSpTable=new DataTable();
			MyDB.TableFill(MyDB.Mysqlconn,insqlcom,ref MyQuickSpTable);
			MyQuickSpTable.PrimaryKey = new DataColumn[] {MyQuickSpTable.Columns["ID"]};
			MyDB.Mysqlconn.Close();
			MyDB.Mysqlconn.Dispose();
			MyDB=null;
			
			initNewTable(_fieldName);
			currentIndex = 1;
			ShowQuickSpecial(newTable, plcategory, catpagenum,true, _fieldName);
			ShowQuickSpecial(newTable, plNew, Newcatpagenum,false, _fieldName);
		}

		private void btnStartOver_Click(object sender, System.EventArgs e)
		{
			initData();
		}

		/// <summary>
		/// Writes the _fieldName value of every row, picked or not, to MySQL and, unless the config
		/// flag is set, to the SQLite copy too. _updateOk turns true only if every statement and
		/// close ran; any exception leaves it false and shows the error box.
		/// </summary>
		private void UpdateData(string fieldName)
		{
			_updateOk = false;
			try
			{
				MyDBC MyDB=new MyDBC();
				MyDBLite MyDBL1=new MyDBLite();
				for(int i=0;i<=newTable.Rows.Count-1;i++)
				{
					string sn = newTable.Rows[i]["ename"].ToString();
					int id = Convert.ToInt32(newTable.Rows[i]["ID"]);
					int intValue = Convert.ToInt32(newTable.Rows[i][fieldName]);
					string sqlStr="update spcat  set "+ fieldName +"="+intValue + " where spcatid=" + id;
					MyDB.UpdateDB(MyDB.Mysqlconn, sqlStr, null);
				if(  !CNN.boolConfig("DirectAccessMysqlNotNeedSqliteMenu")) MyDBL1.UpdateDB(MyDBL1.Sqliteconn, sqlStr, null);
				}
				MyDB.Mysqlconn.Close();
				MyDB.Mysqlconn.Dispose();
				MyDB=null;
				MyDBL1.Sqliteconn.Close();
				MyDBL1.Sqliteconn.Dispose();
				MyDBL1=null;
				_updateOk = true;
				MessageBox.Show("Information updated successfully!");
			}
			catch
			{
				MessageBox.Show("Error in updating " + fieldName);
			}
		}
		
		private void check()
		{
			for(int i=0;i<=newTable.Rows.Count-1;i++)
			{
				string sn = newTable.Rows[i]["enname"].ToString();
				int showseq = Convert.ToInt32(newTable.Rows[i][_fieldName]);

				MessageBox.Show(sn+","+showseq);
			}
		}

		private void btnSave_Click(object sender, System.EventArgs e)
		{
			// The buttons stay disabled during the save, and Refresh repaints them before the
			// blocking update runs.
			btnSave.Enabled = false;
			btnCancel.Enabled = false;
			btnStartOver.Enabled = false;
			this.Refresh();
			UpdateData(_fieldName);
			CNN.dbSync=true;
			// Reloads from the database after a save that went through, so the screen shows the
			// stored order; after a failed one the picks stay for another try.
			if (_updateOk)
			{
				initData();
			}
			btnSave.Enabled = true;
			btnCancel.Enabled = true;
			btnStartOver.Enabled = true;
		}

        /// <summary>
        /// Disposing the form closes it.
        /// </summary>
        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            Dispose();
        }

		/// <summary>
		/// Resets both panels to page 1 and restarts numbering only in the mode where _ClearIndex
		/// is set.
		/// </summary>
		private void rdA_CheckedChanged(object sender, System.EventArgs e)
		{
			catpagenum=1;
			Newcatpagenum=1;
			sectionid = Convert.ToInt32( ((RadioButton)sender).Tag);
			if (_ClearIndex)
			{
				currentIndex = 1;
			}
			ShowQuickSpecial(newTable, plcategory, catpagenum,true, _fieldName);
			ShowQuickSpecial(newTable, plNew, Newcatpagenum,false, _fieldName);
		}

		/// <summary>
		/// Switching mode changes the column that is sorted and saved, and reloads, dropping
		/// unsaved picks.
		/// </summary>
		private void rbShow_CheckedChanged(object sender, System.EventArgs e)
		{
			_ClearIndex = true;
			_fieldName = "showseq";
			initData();
		}

		private void rbPrint_CheckedChanged(object sender, System.EventArgs e)
		{
			_ClearIndex = false;
			_fieldName = "printseq";
			initData();
		}

		/// <summary>
		/// Acts only on the button being checked; an empty Name is replaced by -1 so it parses as a
		/// category ID.
		/// </summary>
		private void Myradiobutton_CheckedChanged(object sender, System.EventArgs e)
		{
			RadioButton rd=(RadioButton)sender;
			if (rd.Name=="") {
				rd.Name="-1";
			}
			if (rd.Checked)
			{
				CurrentRadioButton=(RadioButton)sender;
				catpagenum = 1;
				Newcatpagenum = 1;
				MenuCatagoryID = Convert.ToInt32(rd.Name);
				if (_ClearIndex)
				{
					currentIndex =1;
				}
				
				ShowQuickSpecial(newTable, plcategory, catpagenum,true,_fieldName);
				ShowQuickSpecial(newTable, plNew, Newcatpagenum,false,_fieldName);
			}
		}
	}
}

/*
 * A WinForms dialog for maintaining the quickspecial table, where each row links a menu category,
 * a special method number and a special. The constructor fills the pickers from the shared CNN
 * tables in the current language. Load opens the connection kept in conn and calls showqsplist,
 * which re-reads the joined rows into the grid. Add and delete write straight to the database
 * through SQL text and then call showqsplist, so the grid is reloaded rather than edited in place;
 * a completed copy reloads it too. The copy runs on a second connection of its own, and conn is
 * closed when the form closes.
 */
namespace NorraRo
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.Data;
	using CommonBase;

	public class frmQuickSpSet : System.Windows.Forms.Form
	{

		internal System.Windows.Forms.GroupBox GroupBox2;

		internal System.Windows.Forms.ComboBox cbTo;
		internal System.Windows.Forms.Label Label5;
		internal System.Windows.Forms.ComboBox cbFrom;
		internal System.Windows.Forms.Label Label4;
		private System.Windows.Forms.Button Button1;
		private System.Windows.Forms.Button Button2;
		private System.ComponentModel.Container components = null;
		private System.Data.DataView dv;

		private System.Windows.Forms.GroupBox GroupBox1;
		private System.Windows.Forms.Label Label3;
		private System.Windows.Forms.Label Label2;
		private System.Windows.Forms.Button bnADD;
		private System.Windows.Forms.DataGrid dgsplist;
		private System.Windows.Forms.Button bnDel;
		private System.Windows.Forms.Button bnclose;
		internal System.Windows.Forms.Label Label7;
		internal System.Windows.Forms.ComboBox cbMenuCat;
		internal System.Windows.Forms.ComboBox cbspecial;
		internal System.Windows.Forms.ComboBox cbmethod;
		internal System.Windows.Forms.ComboBox cbSpecialCat;
		internal System.Windows.Forms.Label Label1;

		/// <summary>
		/// Holds the rows from the last showqsplist query; bnADD_Click reads its row count to find
		/// the grid's last row, so it must match what the grid shows.
		/// </summary>
		private System.Data.DataTable quickSpecialDetailsTable = new System.Data.DataTable();
		/// <summary>
		/// View over CNN.specialdatatable that feeds cbspecial; cbSpecialCat_SelectedIndexChanged
		/// narrows it by setting RowFilter.
		/// </summary>
		private System.Data.DataView dvSpecialTable;
		private int menucatid;
		private System.Data.IDbConnection conn;
		private System.Data.DataView dvQSPDetails;
		/// <summary>
		/// Method names from CNN.getSpecialMethodList, indexed by the stored methodid 1 to 7 when
		/// the grid is filled.
		/// </summary>
		private string[] strMethods;

		/// <summary>
		/// Sentinel first entries of cbSpecialCat; the category handler compares the combo text
		/// against these to clear the special filter.
		/// </summary>
		private const string ALL_CATEGORY_EN = "All Category";
		private const string ALL_CATEGORY_CN = "全部類";

		public frmQuickSpSet(int mcatid)
		{
			dvSpecialTable = new DataView(CNN.specialdatatable);
			dv = new DataView(CNN.quicksptable);

			InitializeComponent();
			menucatid = mcatid;

			System.Data.DataView dvSpcTable = new System.Data.DataView(CNN.spcattable);
			// Sorted by English name in both languages; the category handler looks names up by
			// text, not by position, so this order does not affect the filter.
			dvSpcTable.Sort = "enname ASC";
			if (CNN.langstr == "zh-CHT")
			{
				cbSpecialCat.Items.Add(ALL_CATEGORY_CN);
				for (int i = 0; i <= dvSpcTable.Count - 1; i++)
				{
					// Column 1 is shown for zh-CHT and column 2 otherwise; the handler uses the
					// same indices to match the selection back to the category id in column 0.
					cbSpecialCat.Items.Add(dvSpcTable[i][1]);
				}
			}
			else
			{
				cbSpecialCat.Items.Add(ALL_CATEGORY_EN);
				for (int i = 0; i <= dvSpcTable.Count - 1; i++)
				{
					cbSpecialCat.Items.Add(dvSpcTable[i][2]);
				}
			}
			// The SelectedIndexChanged handler is already wired by InitializeComponent, so this
			// selection runs it and clears the special filter.
			cbSpecialCat.SelectedIndex = 0;

			cbspecial.ValueMember = "S_ID";
			dvSpecialTable.Sort = "enContent ASC";
			cbspecial.DataSource = dvSpecialTable;
			if (CNN.langstr == "zh-CHT")
			{
				cbspecial.DisplayMember = "Content";
			}
			else
			{
				cbspecial.DisplayMember = "enContent";
			}
			// With an empty special table there is no index 0 to select.
			if (cbspecial.Items.Count > 0)
			{
				cbspecial.SelectedIndex = 0;
			}

			//New add in culture
			cbMenuCat.ValueMember = "MenuCatagoryID";
			cbMenuCat.DataSource = CNN.menucattable;
			if (CNN.langstr == "zh-CHT")
			{
				cbMenuCat.DisplayMember = "CNCatagoryName";
			}
			else
			{
				cbMenuCat.DisplayMember = "EnName";
			}

			cbFrom.ValueMember = "MenuCatagoryID";
			cbFrom.DataSource = CNN.menucattable;
			if (CNN.langstr == "zh-CHT")
			{
				cbFrom.DisplayMember = "CNCatagoryName";
			}
			else
			{
				cbFrom.DisplayMember = "EnName";
			}

			// cbMenuCat and cbFrom are given the same DataTable object, so in the form's
			// BindingContext they share one position and picking a category in either moves both;
			// cbTo uses the DefaultView, a different object, so it keeps its own position.
			System.Data.DataView dtTable = CNN.menucattable.DefaultView;
			cbTo.ValueMember = "MenuCatagoryID";
			cbTo.DataSource = dtTable;
			if (CNN.langstr == "zh-CHT")
			{
				cbTo.DisplayMember = "CNCatagoryName";
			}
			else
			{
				cbTo.DisplayMember = "EnName";
			}

			// print method
			string[] methods;
			methods = CNN.getSpecialMethodList();
			// Skips the first and last list entries and then appends an Empty item, so combo index
			// k stands for methodid k+1; with a nine-entry list the combo holds entries 1 to 7 at
			// indexes 0 to 6 and Empty at index 7, giving methodid 8, which matches the cases in
			// showqsplist.
			for (int i = 1; i <= methods.Length - 2; i += 1)
			{
				cbmethod.Items.Add(methods[i]);
			}

			if (CNN.langstr.Equals("zh-CHT"))
				cbmethod.Items.Add("(空)");
			else
				cbmethod.Items.Add("(Empty)");

			if (cbmethod.Items.Count > 0)
			{
				cbmethod.SelectedIndex = 0;
			}
		}

		/// <summary>
		/// Releases the designer components before the base form disposes its controls.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region " Windows Form Designer generated code "


		[System.Diagnostics.DebuggerStepThrough]
		private void InitializeComponent()
		{
			this.GroupBox1 = new System.Windows.Forms.GroupBox();
			this.cbSpecialCat = new System.Windows.Forms.ComboBox();
			this.Label1 = new System.Windows.Forms.Label();
			this.cbMenuCat = new System.Windows.Forms.ComboBox();
			this.Label7 = new System.Windows.Forms.Label();
			this.cbmethod = new System.Windows.Forms.ComboBox();
			this.cbspecial = new System.Windows.Forms.ComboBox();
			this.Label3 = new System.Windows.Forms.Label();
			this.Label2 = new System.Windows.Forms.Label();
			this.bnADD = new System.Windows.Forms.Button();
			this.dgsplist = new System.Windows.Forms.DataGrid();
			this.bnDel = new System.Windows.Forms.Button();
			this.bnclose = new System.Windows.Forms.Button();
			this.GroupBox2 = new System.Windows.Forms.GroupBox();
			this.Button1 = new System.Windows.Forms.Button();
			this.cbTo = new System.Windows.Forms.ComboBox();
			this.Label5 = new System.Windows.Forms.Label();
			this.cbFrom = new System.Windows.Forms.ComboBox();
			this.Label4 = new System.Windows.Forms.Label();
			this.Button2 = new System.Windows.Forms.Button();
			this.Load += new System.EventHandler(this.frmquickspset_Load);
			this.Closing += new System.ComponentModel.CancelEventHandler(this.frmQuickSpSet_Closing);
			this.cbSpecialCat.SelectedIndexChanged += new System.EventHandler(this.cbSpecialCat_SelectedIndexChanged);
			this.bnADD.Click += new System.EventHandler(this.bnADD_Click);
			this.bnDel.Click += new System.EventHandler(this.bnDel_Click);
			this.bnclose.Click += new System.EventHandler(this.bnclose_Click);
			this.Button1.Click += new System.EventHandler(this.Button1_Click);
			this.Button2.Click += new System.EventHandler(this.Button2_Click);
			this.GroupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)this.dgsplist).BeginInit();
			this.GroupBox2.SuspendLayout();
			this.SuspendLayout();
			//
			//GroupBox1
			//
			this.GroupBox1.Controls.Add(this.cbSpecialCat);
			this.GroupBox1.Controls.Add(this.Label1);
			this.GroupBox1.Controls.Add(this.cbMenuCat);
			this.GroupBox1.Controls.Add(this.Label7);
			this.GroupBox1.Controls.Add(this.cbmethod);
			this.GroupBox1.Controls.Add(this.cbspecial);
			this.GroupBox1.Controls.Add(this.Label3);
			this.GroupBox1.Controls.Add(this.Label2);
			this.GroupBox1.Controls.Add(this.bnADD);
			this.GroupBox1.Location = new System.Drawing.Point(407, 15);
			this.GroupBox1.Name = "GroupBox1";
			this.GroupBox1.Size = new System.Drawing.Size(288, 254);
			this.GroupBox1.TabIndex = 7;
			this.GroupBox1.TabStop = false;
			this.GroupBox1.Text = "Add New Quick Special";
			//
			//cbSpecialCat
			//
			this.cbSpecialCat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbSpecialCat.Font = new System.Drawing.Font("Microsoft Sans Serif", 12.0f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, Convert.ToByte(0));
			this.cbSpecialCat.Location = new System.Drawing.Point(120, 111);
			this.cbSpecialCat.Name = "cbSpecialCat";
			this.cbSpecialCat.Size = new System.Drawing.Size(152, 28);
			this.cbSpecialCat.TabIndex = 13;
			//
			//Label1
			//
			this.Label1.Location = new System.Drawing.Point(8, 119);
			this.Label1.Name = "Label1";
			this.Label1.Size = new System.Drawing.Size(96, 14);
			this.Label1.TabIndex = 12;
			this.Label1.Text = "Special Category";
			this.Label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			//
			//cbMenuCat
			//
			this.cbMenuCat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbMenuCat.Font = new System.Drawing.Font("Microsoft Sans Serif", 12.0f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, Convert.ToByte(0));
			this.cbMenuCat.Location = new System.Drawing.Point(120, 24);
			this.cbMenuCat.Name = "cbMenuCat";
			this.cbMenuCat.Size = new System.Drawing.Size(152, 28);
			this.cbMenuCat.TabIndex = 2;
			//
			//Label7
			//
			this.Label7.Location = new System.Drawing.Point(8, 32);
			this.Label7.Name = "Label7";
			this.Label7.Size = new System.Drawing.Size(88, 14);
			this.Label7.TabIndex = 11;
			this.Label7.Text = "Menu Category";
			this.Label7.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			//
			//cbmethod
			//
			this.cbmethod.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbmethod.Font = new System.Drawing.Font("Microsoft Sans Serif", 12.0f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, Convert.ToByte(0));
			this.cbmethod.Location = new System.Drawing.Point(120, 67);
			this.cbmethod.Name = "cbmethod";
			this.cbmethod.Size = new System.Drawing.Size(152, 28);
			this.cbmethod.TabIndex = 4;
			//
			//cbspecial
			//
			this.cbspecial.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbspecial.Font = new System.Drawing.Font("Microsoft Sans Serif", 12.0f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, Convert.ToByte(0));
			this.cbspecial.Location = new System.Drawing.Point(120, 157);
			this.cbspecial.Name = "cbspecial";
			this.cbspecial.Size = new System.Drawing.Size(152, 28);
			this.cbspecial.TabIndex = 6;
			//
			//Label3
			//
			this.Label3.Location = new System.Drawing.Point(8, 165);
			this.Label3.Name = "Label3";
			this.Label3.Size = new System.Drawing.Size(96, 14);
			this.Label3.TabIndex = 4;
			this.Label3.Text = "Special";
			this.Label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			//
			//Label2
			//
			this.Label2.Location = new System.Drawing.Point(8, 75);
			this.Label2.Name = "Label2";
			this.Label2.Size = new System.Drawing.Size(88, 14);
			this.Label2.TabIndex = 2;
			this.Label2.Text = "Special Method";
			this.Label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			//
			//bnADD
			//
			this.bnADD.BackColor = System.Drawing.Color.BurlyWood;
			this.bnADD.Location = new System.Drawing.Point(72, 198);
			this.bnADD.Name = "bnADD";
			this.bnADD.Size = new System.Drawing.Size(136, 47);
			this.bnADD.TabIndex = 8;
			this.bnADD.Text = "ADD";
			this.bnADD.UseVisualStyleBackColor = false;
			//
			//dgsplist
			//
			this.dgsplist.CaptionText = "Quick Input Setting";
			this.dgsplist.DataMember = "";
			this.dgsplist.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dgsplist.Location = new System.Drawing.Point(13, 15);
			this.dgsplist.Name = "dgsplist";
			this.dgsplist.Size = new System.Drawing.Size(373, 555);
			this.dgsplist.TabIndex = 6;
			//
			//bnDel
			//
			this.bnDel.BackColor = System.Drawing.Color.BurlyWood;
			this.bnDel.Location = new System.Drawing.Point(418, 469);
			this.bnDel.Name = "bnDel";
			this.bnDel.Size = new System.Drawing.Size(103, 49);
			this.bnDel.TabIndex = 9;
			this.bnDel.Text = "Delete";
			this.bnDel.UseVisualStyleBackColor = false;
			//
			//bnclose
			//
			this.bnclose.BackColor = System.Drawing.Color.BurlyWood;
			this.bnclose.Location = new System.Drawing.Point(479, 536);
			this.bnclose.Name = "bnclose";
			this.bnclose.Size = new System.Drawing.Size(136, 48);
			this.bnclose.TabIndex = 10;
			this.bnclose.Text = "Close";
			this.bnclose.UseVisualStyleBackColor = false;
			//
			//GroupBox2
			//
			this.GroupBox2.Controls.Add(this.Button1);
			this.GroupBox2.Controls.Add(this.cbTo);
			this.GroupBox2.Controls.Add(this.Label5);
			this.GroupBox2.Controls.Add(this.cbFrom);
			this.GroupBox2.Controls.Add(this.Label4);
			this.GroupBox2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, Convert.ToByte(0));
			this.GroupBox2.Location = new System.Drawing.Point(407, 275);
			this.GroupBox2.Name = "GroupBox2";
			this.GroupBox2.Size = new System.Drawing.Size(288, 165);
			this.GroupBox2.TabIndex = 11;
			this.GroupBox2.TabStop = false;
			this.GroupBox2.Text = "Copy all quickspeical of the Menucategory To others Menucategory";
			//
			//Button1
			//
			this.Button1.BackColor = System.Drawing.Color.BurlyWood;
			this.Button1.Location = new System.Drawing.Point(148, 119);
			this.Button1.Name = "Button1";
			this.Button1.Size = new System.Drawing.Size(136, 40);
			this.Button1.TabIndex = 16;
			this.Button1.Text = "Confiirm";
			this.Button1.UseVisualStyleBackColor = false;
			//
			//cbTo
			//
			this.cbTo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbTo.Font = new System.Drawing.Font("Microsoft Sans Serif", 12.0f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, Convert.ToByte(0));
			this.cbTo.Location = new System.Drawing.Point(120, 79);
			this.cbTo.Name = "cbTo";
			this.cbTo.Size = new System.Drawing.Size(152, 28);
			this.cbTo.TabIndex = 14;
			//
			//Label5
			//
			this.Label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, Convert.ToByte(0));
			this.Label5.Location = new System.Drawing.Point(8, 83);
			this.Label5.Name = "Label5";
			this.Label5.Size = new System.Drawing.Size(106, 20);
			this.Label5.TabIndex = 15;
			this.Label5.Text = "To ";
			this.Label5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			//
			//cbFrom
			//
			this.cbFrom.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbFrom.Font = new System.Drawing.Font("Microsoft Sans Serif", 12.0f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, Convert.ToByte(0));
			this.cbFrom.Location = new System.Drawing.Point(120, 35);
			this.cbFrom.Name = "cbFrom";
			this.cbFrom.Size = new System.Drawing.Size(152, 28);
			this.cbFrom.TabIndex = 12;
			//
			//Label4
			//
			this.Label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, Convert.ToByte(0));
			this.Label4.Location = new System.Drawing.Point(8, 39);
			this.Label4.Name = "Label4";
			this.Label4.Size = new System.Drawing.Size(106, 20);
			this.Label4.TabIndex = 13;
			this.Label4.Text = "From ";
			this.Label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			//
			//Button2
			//
			this.Button2.BackColor = System.Drawing.Color.BurlyWood;
			this.Button2.Location = new System.Drawing.Point(576, 469);
			this.Button2.Name = "Button2";
			this.Button2.Size = new System.Drawing.Size(103, 49);
			this.Button2.TabIndex = 12;
			this.Button2.Text = "Sequence Setting";
			this.Button2.UseVisualStyleBackColor = false;
			//
			//frmQuickSpSet
			//
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.SystemColors.Control;
			this.ClientSize = new System.Drawing.Size(707, 596);
			this.Controls.Add(this.Button2);
			this.Controls.Add(this.GroupBox2);
			this.Controls.Add(this.GroupBox1);
			this.Controls.Add(this.dgsplist);
			this.Controls.Add(this.bnDel);
			this.Controls.Add(this.bnclose);
			this.ControlBox = false;
			this.Name = "frmQuickSpSet";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Quick Special";
			this.GroupBox1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)this.dgsplist).EndInit();
			this.GroupBox2.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion

		/// <summary>
		/// Opens the connection used by showqsplist, delete and add, then loads the method names
		/// before filling the grid, because showqsplist indexes strMethods.
		/// </summary>
		private void frmquickspset_Load(object sender, EventArgs e)
		{
			CNN.menucattable.Rows.Find(menucatid);
			//grab series connection
			conn = GlobalLib.InitDB(CNN.GetConnectionString());

			strMethods = CNN.getSpecialMethodList();
			showqsplist();
		}

		/// <summary>
		/// Re-reads every quickspecial row with its category and special names and rebinds the grid
		/// to a fresh view; the LEFT JOINs keep rows whose category or special is missing, showing
		/// blank names. The constant 'method' column is a placeholder that the loop below
		/// overwrites.
		/// </summary>
		private void showqsplist()
		{
			string sqlstr = "SELECT quickspecial.ID,quickspecial.menucatid, MenuCatagory.EnName, MenuCatagory.CNCatagoryName, quickspecial.methodid, 'method'AS method,quickspecial.specialid, Special.Content, Special.enContent " + "from (quickspecial LEFT JOIN MenuCatagory ON quickspecial.menucatid=MenuCatagory.MenuCatagoryID) LEFT JOIN Special ON quickspecial.specialid=Special.S_ID ORDER BY quickspecial.ID";

			quickSpecialDetailsTable = GlobalLib.TableFill(conn, sqlstr, null);
			// The table style added below is matched by this name, so MappingName and TableName
			// must agree for the four-column layout to apply.
			quickSpecialDetailsTable.TableName = "QuickSpecialDetails";
			//Create Primary Key
			quickSpecialDetailsTable.PrimaryKey = new System.Data.DataColumn[] {quickSpecialDetailsTable.Columns["ID"]};

			dvQSPDetails = new DataView(quickSpecialDetailsTable);
			dgsplist.DataSource = dvQSPDetails;
			// Styles are cleared and the new style is added only after the loop, so the cell
			// indexes there follow the query's full column order: 4 is methodid and 5 is method.
			// Adding the four-column style first would shift those indexes.
			dgsplist.TableStyles.Clear();
			for (int i = 0; i <= quickSpecialDetailsTable.Rows.Count - 1; i++)
			{
				//set the method string
				switch (Convert.ToInt32(dgsplist[i, 4]))
				{
					// Methodid 1 to 7 take the name at the same index in strMethods and 8 is the
					// Empty choice; any other value leaves the placeholder text.
					case 1:
						dgsplist[i, 5] = strMethods[1];
						break;
					case 2:
						dgsplist[i, 5] = strMethods[2];
						break;
					case 3:
						dgsplist[i, 5] = strMethods[3];
						break;
					case 4:
						dgsplist[i, 5] = strMethods[4];
						break;
					case 5:
						dgsplist[i, 5] = strMethods[5];
						break;
					case 6:
						dgsplist[i, 5] = strMethods[6];
						break;
					case 7:
						dgsplist[i, 5] = strMethods[7];
						break;
					case 8:
						if (CNN.langstr.Equals("zh-CHT"))
							dgsplist[i, 5] = "(空)";
						else
							dgsplist[i, 5] = "(Empty)";
						break;
				}

			}
			// Hides the grid's new-row line, so row indexes only point at data rows.
			dvQSPDetails.AllowNew = false;

			DataGridTableStyle dataGridTableStyle = new DataGridTableStyle();
			dataGridTableStyle.MappingName = quickSpecialDetailsTable.TableName;
			DataGridTextBoxColumn column = new DataGridTextBoxColumn();
			column.HeaderText = "ID#";
			column.MappingName = "ID";
			column.ReadOnly = true;
			column.Width = 60;
			column.Alignment = System.Windows.Forms.HorizontalAlignment.Center;

			DataGridTextBoxColumn column0 = new DataGridTextBoxColumn();
			column0.HeaderText = "Menu Category";
			if (CNN.langstr.Equals("zh-CHT"))
			{
				column0.MappingName = "CNCatagoryName";
			}
			else
			{
				column0.MappingName = "EnName";
			}
			column0.Width = 80;
			column0.Alignment = System.Windows.Forms.HorizontalAlignment.Center;

			DataGridTextBoxColumn column1 = new DataGridTextBoxColumn();
			column1.HeaderText = "Method";
			column1.MappingName = "method";
			column1.Width = 80;
			column1.Alignment = System.Windows.Forms.HorizontalAlignment.Center;

			DataGridTextBoxColumn column2 = new DataGridTextBoxColumn();
			column2.HeaderText = "Special";
			if (CNN.langstr.Equals("zh-CHT"))
			{
				column2.MappingName = "Content";
			}
			else
			{
				column2.MappingName = "enContent";
			}
			column2.Width = 80;
			column2.Alignment = System.Windows.Forms.HorizontalAlignment.Center;

			GridColumnStylesCollection columnStyles = dataGridTableStyle.GridColumnStyles;
			// Only these four columns appear; menucatid, methodid and specialid stay in the table
			// but are hidden.
			columnStyles.AddRange(new DataGridColumnStyle[] {column, column0, column1, column2});
			dgsplist.TableStyles.Add(dataGridTableStyle);
		}

		private void bnclose_Click(System.Object sender, System.EventArgs e)
		{
			Close();
		}

		private void bnDel_Click(System.Object sender, System.EventArgs e)
		{

			// CurrentRowIndex is -1 when the grid has no rows, and then nothing is deleted.
			if (dgsplist.CurrentRowIndex >= 0)
			{
				try
				{
					IDbCommand updatecomm;
					updatecomm = conn.CreateCommand();
					// Column 0 of the current row is ID under the table style.
					updatecomm.CommandText = "DELETE FROM quickspecial WHERE ID=" + int.Parse(dgsplist[dgsplist.CurrentRowIndex, 0].ToString());
					updatecomm.ExecuteNonQuery();
				}
				catch (Exception)
				{
					MessageBox.Show("Failed to delete!");
				}
				// The grid is reloaded whether or not the delete succeeded.
				showqsplist();
			}


		}

		private void bnADD_Click(System.Object sender, System.EventArgs e)
		{
			try
			{
				IDbCommand updatecomm;
				updatecomm = conn.CreateCommand();
				// An empty table starts IDs at 1. Otherwise the new ID is one more than the last
				// grid row's ID, which is the largest because the query orders by ID; for IDs 3, 5
				// and 9 the new row gets 10. That row count comes from the last load, not from
				// this count query.
				updatecomm.CommandText = " select count(*) from quickspecial";
				int i = 0;
				i = int.Parse(updatecomm.ExecuteScalar().ToString());
				if (i == 0)
				{
					// methodid is the combo index plus one, matching the mapping built in the
					// constructor; menucatid and specialid come from the bound ValueMembers.
					updatecomm.CommandText = "INSERT INTO quickspecial(id,menucatid,methodid,specialid) VALUES(" + 1 + "," + int.Parse(cbMenuCat.SelectedValue.ToString()) + "," + (cbmethod.SelectedIndex + 1) + "," + int.Parse(cbspecial.SelectedValue.ToString()) + ")";
				}
				else
				{
					updatecomm.CommandText = "INSERT INTO quickspecial(id,menucatid,methodid,specialid) VALUES(" + (int.Parse(dgsplist[quickSpecialDetailsTable.Rows.Count - 1, 0].ToString()) + 1) + "," + int.Parse(cbMenuCat.SelectedValue.ToString()) + "," + (cbmethod.SelectedIndex + 1) + "," + int.Parse(cbspecial.SelectedValue.ToString()) + ")";
				}
				updatecomm.ExecuteNonQuery();
			}
			catch (FormatException)
			{
				MessageBox.Show("Format Error");
			}
			catch (InvalidConstraintException)
			{
				MessageBox.Show("special id not exist");
			}
			catch (Exception)
			{
				MessageBox.Show("illegal add");
			}
			// Runs after every attempt, so a failed insert still refreshes the grid.
			showqsplist();
		}

		private void frmQuickSpSet_Closing(System.Object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Closes the connection opened in frmquickspset_Load.
			conn.Close();
		}

		/// <summary>
		/// Finds the category whose name in the current language equals the combo text and filters
		/// dvSpecialTable, and so cbspecial, to its id from column 0. The first matching name wins;
		/// with no match, the previous filter stays.
		/// </summary>
		private void cbSpecialCat_SelectedIndexChanged(System.Object sender, System.EventArgs e)
		{
			if (CNN.langstr == "zh-CHT")
			{
				if (cbSpecialCat.Text.Equals(ALL_CATEGORY_CN))
				{
					dvSpecialTable.RowFilter = "";
				}
				else
				{
					for (int i = 0; i <= CNN.spcattable.Rows.Count - 1; i++)
					{
						if (cbSpecialCat.Text.Equals(CNN.spcattable.Rows[i].ItemArray[1].ToString()))
						{
							dvSpecialTable.RowFilter = "Catagory=" + CNN.spcattable.Rows[i].ItemArray[0].ToString();
							break;
						}
					}
				}
			}
			else
			{
				if (cbSpecialCat.Text.Equals(ALL_CATEGORY_EN))
				{
					dvSpecialTable.RowFilter = "";
				}
				else
				{
					for (int i = 0; i <= CNN.spcattable.Rows.Count - 1; i++)
					{
						if (cbSpecialCat.Text.Equals(CNN.spcattable.Rows[i].ItemArray[2].ToString()))
						{
							dvSpecialTable.RowFilter = "Catagory=" + CNN.spcattable.Rows[i].ItemArray[0].ToString();
							break;
						}
					}
				}
			}
		}

		private void Button1_Click(System.Object sender, System.EventArgs e)
		{

			// Compares the selected MenuCatagoryID values, not the displayed names.
			if (cbFrom.SelectedValue.ToString() == cbTo.SelectedValue.ToString())
			{
				MessageBox.Show("Can't copy this category to itself");
				return;
			}
			//Checking the data for the Select Table
			DataTable dt = new DataTable();
			// maxId is read as max(id)+1 before any insert, and each copied row takes the next
			// value; copying two rows when the largest ID is 9 inserts IDs 10 and 11.
			int maxId = 0;

			string strinsert = "insert into quickspecial(id,menucatid,methodid,specialid) values";
			IDbConnection checkconn;
			string sqlstr = "SELECT * from quickspecial where menucatid=" + Convert.ToInt32(cbFrom.SelectedValue);
			// Uses its own connection, separate from conn, and closes it before each return below.
			checkconn = GlobalLib.InitDB(CNN.GetConnectionString());
			dt = GlobalLib.TableFill(checkconn, sqlstr, null);

			//' check the data for the insert table
			GlobalLib.readfill(checkconn, ref maxId, "select max(id)+1 from quickspecial");
			// There is nothing to copy when the source category has no rows.
			if ((dt == null) | dt.Rows.Count == 0)
			{
				checkconn.Close();
				return;
			}
			//Display the confirmed message

			if (MessageBox.Show("This will copy all quick special of '" + cbFrom.Text + "'   to menucategory '" + cbTo.Text + "'. Are you sure? (Yes/No)", "Warning", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2) != System.Windows.Forms.DialogResult.Yes)
			{
				// Any answer but Yes, including the default No button, stops the copy.
				checkconn.Close();
				return;
			}


			int mprice;

			// mprice holds the target MenuCatagoryID, written as the menucatid of each copied row;
			// method and special are copied unchanged.
			mprice = Convert.ToInt32(cbTo.SelectedValue);
			//Construct the sql command string
			foreach (System.Data.DataRow row in dt.Rows)
			{
				// Builds one multi-row INSERT; each row ends with a comma, and the last one is
				// replaced by a semicolon after the loop.
				strinsert = strinsert + "(" + maxId + " ," + mprice + "," + Convert.ToInt32(row["methodid"]) + "," + Convert.ToInt32(row["specialid"]) + "),";
				maxId += 1;
			}
			//now replace the ending with ;
			strinsert = strinsert.Substring(0, strinsert.Length - 1) + ";";

			//' and perform the sql command
			GlobalLib.UpdateDB(checkconn, strinsert, null);
			checkconn.Close();
			// Reloads the grid so the copied rows appear.
			showqsplist();
		}

		private void Button2_Click(System.Object sender, System.EventArgs e)
		{
			// Shown modally and disposed here, since a form shown with ShowDialog is not disposed
			// when it closes; this form's grid is not reloaded afterwards.
			frmQuickSpSeq dlgqakspseq = new frmQuickSpSeq();
			dlgqakspseq.ShowDialog();
			dlgqakspseq.Dispose();
		}

	}
}

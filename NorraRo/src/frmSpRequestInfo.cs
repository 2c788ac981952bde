/*
 * Shows and edits the special request settings of one submenu dish: its special category, its
 * number of free items and the price for each additional item. On load it fills the category list
 * from the shared category table, reloads the shared request table from the database, and binds
 * that table to the grid. It then shows the entry for SubMenuId, which the caller may set before
 * showing the form. Picking a grid row switches the shown submenu. Save and Delete change the
 * SpRequestInfo table, then reload the shared request table and rebind the grid so it matches the
 * database.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace NorraRo
{
	/// <summary>
	/// Summary description for ServiceFactorFrm.
	/// </summary>
	public class frmSpRequestInfo : System.Windows.Forms.Form
	{
        /// <summary>
        /// Menu row of the submenu last shown by showDishName.
        /// </summary>
        private System.Data.DataRow dr;

		private System.ComponentModel.Container components;
        internal System.Windows.Forms.DataGrid dg;
        internal System.Windows.Forms.Label Label1;
        internal System.Windows.Forms.Label Label2;
        internal System.Windows.Forms.Label Label3;
        internal System.Windows.Forms.Label Label4;
        internal System.Windows.Forms.GroupBox GroupBox1;
        internal System.Windows.Forms.TextBox txtDishName;
        internal System.Windows.Forms.ComboBox cboCategory;
        internal System.Windows.Forms.ComboBox cboNumber;
        internal System.Windows.Forms.TextBox txtPrice;
        internal System.Windows.Forms.Label lblSubmenuid;
        internal System.Windows.Forms.TextBox txtsubmenuid;
        internal System.Windows.Forms.DataGridTableStyle DataGridTableStyle1;
        internal System.Windows.Forms.Button btnDelete;
        internal System.Windows.Forms.Button btnSave;
        internal System.Windows.Forms.Button btnClose;
        /// <summary>
        /// Submenu id currently shown; when empty, the dish fields are blanked and the special
        /// fields are left as they are.
        /// </summary>
        private String _SubMenuId = "";

		public frmSpRequestInfo()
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
            this.dg = new System.Windows.Forms.DataGrid();
            this.DataGridTableStyle1 = new System.Windows.Forms.DataGridTableStyle();
            this.Label1 = new System.Windows.Forms.Label();
            this.Label2 = new System.Windows.Forms.Label();
            this.Label3 = new System.Windows.Forms.Label();
            this.Label4 = new System.Windows.Forms.Label();
            this.txtDishName = new System.Windows.Forms.TextBox();
            this.cboCategory = new System.Windows.Forms.ComboBox();
            this.cboNumber = new System.Windows.Forms.ComboBox();
            this.txtPrice = new System.Windows.Forms.TextBox();
            this.btnClose = new System.Windows.Forms.Button();
            this.GroupBox1 = new System.Windows.Forms.GroupBox();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnDelete = new System.Windows.Forms.Button();
            this.lblSubmenuid = new System.Windows.Forms.Label();
            this.txtsubmenuid = new System.Windows.Forms.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this.dg)).BeginInit();
            this.GroupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // dg
            // 
            this.dg.AllowSorting = false;
            this.dg.DataMember = "";
            this.dg.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.dg.Location = new System.Drawing.Point(16, 16);
            this.dg.Name = "dg";
            this.dg.ReadOnly = true;
            this.dg.Size = new System.Drawing.Size(416, 472);
            this.dg.TabIndex = 0;
            this.dg.CurrentCellChanged += new System.EventHandler(this.dg_CurrentCellChanged);
            this.dg.TableStyles.AddRange(new System.Windows.Forms.DataGridTableStyle[] {
            this.DataGridTableStyle1});
            // 
            // DataGridTableStyle1
            // 
            this.DataGridTableStyle1.DataGrid = this.dg;
            this.DataGridTableStyle1.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.DataGridTableStyle1.MappingName = "";
            this.DataGridTableStyle1.PreferredRowHeight = 22;
            // 
            // Label1
            // 
            this.Label1.Location = new System.Drawing.Point(16, 64);
            this.Label1.Name = "Label1";
            this.Label1.Size = new System.Drawing.Size(88, 23);
            this.Label1.TabIndex = 4;
            this.Label1.Text = "Dish Name:";
            // 
            // Label2
            // 
            this.Label2.Location = new System.Drawing.Point(16, 104);
            this.Label2.Name = "Label2";
            this.Label2.Size = new System.Drawing.Size(104, 23);
            this.Label2.TabIndex = 5;
            this.Label2.Text = "Special Category";
            // 
            // Label3
            // 
            this.Label3.Location = new System.Drawing.Point(16, 144);
            this.Label3.Name = "Label3";
            this.Label3.Size = new System.Drawing.Size(120, 23);
            this.Label3.TabIndex = 6;
            this.Label3.Text = "Number Of Free Item";
            // 
            // Label4
            // 
            this.Label4.Location = new System.Drawing.Point(16, 184);
            this.Label4.Name = "Label4";
            this.Label4.Size = new System.Drawing.Size(128, 23);
            this.Label4.TabIndex = 7;
            this.Label4.Text = "Price For Additional Item ";
            // 
            // txtDishName
            // 
            this.txtDishName.Location = new System.Drawing.Point(152, 64);
            this.txtDishName.Name = "txtDishName";
            this.txtDishName.ReadOnly = true;
            this.txtDishName.Size = new System.Drawing.Size(136, 20);
            this.txtDishName.TabIndex = 1;
            this.txtDishName.Text = "";
            // 
            // cboCategory
            // 
            this.cboCategory.Location = new System.Drawing.Point(152, 104);
            this.cboCategory.Name = "cboCategory";
            this.cboCategory.Size = new System.Drawing.Size(136, 21);
            this.cboCategory.TabIndex = 2;
            this.cboCategory.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.cboCategory_KeyPress);
            // 
            // cboNumber
            // 
            this.cboNumber.Items.AddRange(new object[] {
            "0",
            "1",
            "2",
            "3",
            "4",
            "5",
            "6",
            "7",
            "8",
            "10",
            "11",
            "12"});
            this.cboNumber.Location = new System.Drawing.Point(152, 144);
            this.cboNumber.Name = "cboNumber";
            this.cboNumber.Size = new System.Drawing.Size(136, 21);
            this.cboNumber.TabIndex = 3;
            this.cboNumber.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.cboNumber_KeyPress);
            // 
            // txtPrice
            // 
            this.txtPrice.Location = new System.Drawing.Point(152, 184);
            this.txtPrice.Name = "txtPrice";
            this.txtPrice.Size = new System.Drawing.Size(112, 20);
            this.txtPrice.TabIndex = 8;
            this.txtPrice.Text = "";
            // 
            // btnClose
            // 
            this.btnClose.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnClose.Location = new System.Drawing.Point(608, 416);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(120, 64);
            this.btnClose.TabIndex = 10;
            this.btnClose.Text = "Close";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // GroupBox1
            // 
            this.GroupBox1.Controls.Add(this.btnSave);
            this.GroupBox1.Controls.Add(this.btnDelete);
            this.GroupBox1.Controls.Add(this.lblSubmenuid);
            this.GroupBox1.Controls.Add(this.txtsubmenuid);
            this.GroupBox1.Controls.Add(this.Label1);
            this.GroupBox1.Controls.Add(this.txtPrice);
            this.GroupBox1.Controls.Add(this.cboCategory);
            this.GroupBox1.Controls.Add(this.txtDishName);
            this.GroupBox1.Controls.Add(this.Label3);
            this.GroupBox1.Controls.Add(this.cboNumber);
            this.GroupBox1.Controls.Add(this.Label4);
            this.GroupBox1.Controls.Add(this.Label2);
            this.GroupBox1.Location = new System.Drawing.Point(456, 16);
            this.GroupBox1.Name = "GroupBox1";
            this.GroupBox1.Size = new System.Drawing.Size(312, 344);
            this.GroupBox1.TabIndex = 9;
            this.GroupBox1.TabStop = false;
            // 
            // btnSave
            // 
            this.btnSave.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSave.Location = new System.Drawing.Point(184, 256);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(96, 56);
            this.btnSave.TabIndex = 12;
            this.btnSave.Text = "Save";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnDelete.Location = new System.Drawing.Point(32, 256);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(96, 56);
            this.btnDelete.TabIndex = 11;
            this.btnDelete.Text = "Delete";
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // lblSubmenuid
            // 
            this.lblSubmenuid.Location = new System.Drawing.Point(16, 24);
            this.lblSubmenuid.Name = "lblSubmenuid";
            this.lblSubmenuid.Size = new System.Drawing.Size(120, 24);
            this.lblSubmenuid.TabIndex = 10;
            this.lblSubmenuid.Text = "Submenu ID";
            // 
            // txtsubmenuid
            // 
            this.txtsubmenuid.Location = new System.Drawing.Point(152, 24);
            this.txtsubmenuid.Name = "txtsubmenuid";
            this.txtsubmenuid.ReadOnly = true;
            this.txtsubmenuid.Size = new System.Drawing.Size(136, 20);
            this.txtsubmenuid.TabIndex = 9;
            this.txtsubmenuid.Text = "";
            // 
            // frmSpRequestInfo
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(800, 526);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.GroupBox1);
            this.Controls.Add(this.dg);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmSpRequestInfo";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Special Request Information";
            this.Load += new System.EventHandler(this.frmSpRequestInfo_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dg)).EndInit();
            this.GroupBox1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#endregion
        public String SubMenuId
        {
            get{return _SubMenuId;}
            set { _SubMenuId = value; }
        }

        private void frmSpRequestInfo_Load(object sender, System.EventArgs e)
        {
            LoadSpCategory();
            // The connection is opened only to refill CommonBase.CNN.spRequesetable and is closed
            // before the grid is bound to that table.
            System.Data.IDbConnection dbConnection = CommonBase.GlobalLib.InitDB(CommonBase.CNN.GetConnectionString());
            CommonBase.MainLib.loadSpRequestInfo(ref dbConnection);
            dbConnection.Close();
            dg.DataSource = CommonBase.CNN.spRequesetable;
            showDishName(_SubMenuId);
            showSpecialInfo(SubMenuId);

        }

        /// <summary>
        /// Maps the category name shown in cboCategory to its spcatid by a linear scan of the
        /// category table. It returns an empty string when no name matches, which btnSave_Click
        /// treats as no selection.
        /// </summary>
        private String GetCategoryID()
        {           
            for (int i = 0; i <= CommonBase.CNN.spcattable.Rows.Count - 1; i++)
            {
                if (cboCategory.Text.Equals(CommonBase.CNN.spcattable.Rows[i]["enname"].ToString()))
                {
                    return CommonBase.CNN.spcattable.Rows[i]["spcatid"].ToString();
                }
 
            }
            return "";
        }


        /// <summary>
        /// Reverse of GetCategoryID: maps spcatid to the English name, or to an empty string when
        /// the id is absent, which blanks the combo text.
        /// </summary>
        private String getCategoryName(String id)
        {
            for (int i = 0; i <= CommonBase.CNN.spcattable.Rows.Count - 1; i++)
            {
                if (id.Equals(CommonBase.CNN.spcattable.Rows[i]["spcatid"].ToString()))
                {
                    return CommonBase.CNN.spcattable.Rows[i]["enname"].ToString();
                }
 
            }
            return "";
        }

        private void LoadSpCategory()
        {
            for (int i = 0; i <= CommonBase.CNN.spcattable.Rows.Count - 1; i++)
            {
                cboCategory.Items.Add(CommonBase.CNN.spcattable.Rows[i]["enname"].ToString());
  
            }
            // Preselects the first category; this requires the category table to hold at least one
            // row, since index 0 does not exist otherwise.
            cboCategory.SelectedIndex = 0;
        }
        private void showDishName(String submenuid)
        {
            if (submenuid.Trim() != "")
            {
                // Rows.Find looks up by the menu table's primary key and returns null when no row
                // matches, so the id is expected to exist in the menu table.
                dr = CommonBase.CNN.menudatatable.Rows.Find(submenuid);
                txtDishName.Text = dr["enDishName"].ToString();
                txtsubmenuid.Text = submenuid;
            }
            else
            {
                txtDishName.Text = "";
                txtsubmenuid.Text = "";
            }
   
        }
        private void showSpecialInfo(String submenuid)
        {
            if (submenuid.Trim() != "")
            {
                // Single quotes are doubled so an id containing one stays a valid filter literal;
                // only the first matching row is shown.
                System.Data.DataRow[] Rows = CommonBase.CNN.spRequesetable.Select("submenuid='" + submenuid.Replace("'", "''") + "'");

                if (Rows.Length > 0)
                {
                    cboNumber.Text = Rows[0]["NoOfFree"].ToString();
                    // The price column is cast to double, so it must hold a double value; 2.5 is
                    // shown as 2.50.
                    txtPrice.Text = CommonBase.GlobalFunctions.StringFormat((double)Rows[0]["price"],"#0.00");
                    cboCategory.Text = getCategoryName(Rows[0]["categoryid"].ToString());
                }
                else
                {
                    cboNumber.Text = "";
                    txtPrice.Text = "";
                    cboCategory.Text = "";
                }
   
            }
  
        }

        private void dg_CurrentCellChanged(object sender, System.EventArgs e)
        {
            int curRow=dg.CurrentRowIndex;
            if (curRow < 0)
            {
                return;
            }
            // Column 1 of the current grid row is taken as the submenu id.
            _SubMenuId = dg[curRow, 1].ToString();
            showDishName(_SubMenuId);
            showSpecialInfo(_SubMenuId);

        }

        private void btnClose_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        private void btnDelete_Click(object sender, System.EventArgs e)
        {
            if (MessageBox.Show("Do you really want to delete special information for " + txtDishName.Text + "?",
                    "Delete", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                System.Data.IDbConnection dbConnection;
                System.Data.IDbCommand dbCommand;
                String strSQL;

                dbConnection = CommonBase.GlobalLib.InitDB(CommonBase.CNN.GetConnectionString());
                dbCommand = dbConnection.CreateCommand();
                // Removes every request row for the shown submenu id, with quotes doubled as in
                // the filter above.
                strSQL = "delete from SpRequestInfo where SubMenuID='" + txtsubmenuid.Text.Replace("'", "''") + "'";
                dbCommand.CommandText = strSQL;
                dbCommand.ExecuteNonQuery();
                //reload special request data
                CommonBase.MainLib.loadSpRequestInfo(ref dbConnection); 
                dg.DataSource = CommonBase.CNN.spRequesetable;              
                dbConnection.Close();
                dbConnection.Dispose();
            }

        }

        private void btnSave_Click(object sender, System.EventArgs e)
        {
            System.Data.IDbConnection dbConnection;           
            String strSQL;
            dbConnection = CommonBase.GlobalLib.InitDB(CommonBase.CNN.GetConnectionString());

            String catid;
            Single price;
            try
            {
                // An empty or unparseable price is saved as 0 rather than rejected; parsing
                // follows the current culture.
                price = Convert.ToSingle(txtPrice.Text);
            }
            catch (Exception) {
                price = 0;
            }
            
            catid=GetCategoryID();
            if (catid == "")
            {
                MessageBox.Show("Please select a category!");
                return;
 
            }
            if (cboNumber.Text == "")
            {
                MessageBox.Show("Please select the number for free item!");
                return;
 
            }
            System.Data.IDbCommand dbCommand = dbConnection.CreateCommand();
            // Save replaces rather than updates: any existing row for the submenu is deleted
            // first, then a new row is inserted with a fresh id.
            strSQL = "delete from SpRequestInfo where SubMenuID='" + txtsubmenuid.Text.Replace("'", "''") + "'";
            CommonBase.GlobalLib.UpdateDB(dbConnection, strSQL);
            // The next id is the current maximum plus one; if readfill leaves id at 0, as it can
            // for an empty table, the first id used is 1.
            strSQL = "select max(id) +1 from SpRequestInfo";
            int id = 0;
            CommonBase.GlobalLib.readfill(dbConnection, ref id, strSQL);
            if (id == 0)
                id = 1;

            // The price is written with the invariant culture so the SQL always uses a dot as
            // decimal separator, e.g. 2.5 rather than 2,5. cboNumber.Text is converted to an
            // integer, which relies on the combo holding one of its numeric items.
            strSQL = "insert into SpRequestInfo(id,SubMenuID,CategoryID,NoOfFree,price) values (" + id + ",'" 
                + txtsubmenuid.Text.Replace("'", "''") + "','" + catid.Replace("'", "''") + "'," +
                Convert.ToInt32(cboNumber.Text) + "," + Convert.ToString(price, System.Globalization.CultureInfo.InvariantCulture) + ")";
            dbCommand.CommandText = strSQL;
            dbCommand.ExecuteNonQuery();
            //reload special request data
            CommonBase.MainLib.loadSpRequestInfo(ref dbConnection);
            dg.DataSource = CommonBase.CNN.spRequesetable;
            dbConnection.Close();
            dbConnection.Dispose();



        }

        /// <summary>
        /// Marking every key press as handled stops typed text, so the number comes from the list
        /// items.
        /// </summary>
        private void cboNumber_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            e.Handled = true;
        }

        /// <summary>
        /// Same for the category list, so its text is a name loaded from the category table or the
        /// empty text set by showSpecialInfo.
        /// </summary>
        private void cboCategory_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            e.Handled = true;

        }

        

        
    }
}

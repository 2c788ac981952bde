/*
 * A customer lookup and entry dialog. As the phone box changes, the digits (with dashes removed)
 * go to searchphonenum, which queries the customer table through MyDBC when there are 7 or 10 of
 * them, then fills the name box, the type label and the public CustomerID, CustomerPhone and
 * CustomerName fields. When several rows match, a list of entries opens beside the phone box;
 * clicking one can refill the phone and reload a record by id through searchCid. Confirm runs
 * saveCustInfo, which updates the matching row or inserts a new one, then closes the dialog. The
 * on-screen keyboard types into whichever text box last got focus.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using LanriRo;
using System.Data;
using MySql.Data.MySqlClient;
using System.Net.NetworkInformation;

namespace NorraRo
{
	/// <summary>
	/// Summary description for frmCustInfo.
	/// </summary>
	public class frmCustInfo : System.Windows.Forms.Form
	{
        /// <summary>
        /// On-screen keyboard; the Load and Enter handlers point its InputControl at the text box
        /// that should receive its keys.
        /// </summary>
        private Keyboardmini keyboard1;
		protected System.Windows.Forms.TextBox txtPhone;
		protected System.Windows.Forms.TextBox txtName;
		protected System.Windows.Forms.Label lbName;
		protected System.Windows.Forms.Label lbPhone;
		protected System.Windows.Forms.Button btClose;
        public System.Windows.Forms.Button bnConfirm;
        private System.Windows.Forms.GroupBox Gbox;
        internal System.Windows.Forms.Label lblCustomerAddressType;
        protected System.Windows.Forms.Button btnC;
        protected System.Windows.Forms.Button switchtochinese;
        internal System.Windows.Forms.ListBox lbCustomerAddress;
        private System.ComponentModel.IContainer components = null;

        public string CustomerPhone = string.Empty;
        public string CustomerName = string.Empty;
        /// <summary>
        /// -1 means no record is loaded; saveCustInfo only looks up by id when this is not -1.
        /// </summary>
        public int CustomerID = -1;
        /// <summary>
        /// Type of the loaded record, with the stored value "Z" shown as "Home".
        /// </summary>
        protected string cCustomerAddressType;
        protected DataTable dotb;
        private DataRow cmyDataRow;
        /// <summary>
        /// Entries bound to lbCustomerAddress, including the appended "ClOSE" item as the last
        /// element; MouseUp relies on that position.
        /// </summary>
        private ArrayList curAddressesList = new ArrayList();
        /// <summary>
        /// Index of the last picked list entry; 0 doubles as "none", since ShowAddressList only
        /// reapplies a positive index.
        /// </summary>
        private int iIndexAddresses = 0;
        /// <summary>
        /// Used both as the maximum number of list entries and as the digit count below which
        /// entries are prefixed with their phone number.
        /// </summary>
        private int telnum = 10;
		public frmCustInfo()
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
            this.txtPhone = new System.Windows.Forms.TextBox();
            this.txtName = new System.Windows.Forms.TextBox();
            this.lbName = new System.Windows.Forms.Label();
            this.lbPhone = new System.Windows.Forms.Label();
            this.btClose = new System.Windows.Forms.Button();
            this.bnConfirm = new System.Windows.Forms.Button();
            this.Gbox = new System.Windows.Forms.GroupBox();
            this.lbCustomerAddress = new System.Windows.Forms.ListBox();
            this.switchtochinese = new System.Windows.Forms.Button();
            this.btnC = new System.Windows.Forms.Button();
            this.lblCustomerAddressType = new System.Windows.Forms.Label();
            this.keyboard1 = new NorraRo.Keyboardmini();
            this.Gbox.SuspendLayout();
            this.SuspendLayout();
            // 
            // txtPhone
            // 
            this.txtPhone.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F);
            this.txtPhone.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.txtPhone.Location = new System.Drawing.Point(92, 35);
            this.txtPhone.Name = "txtPhone";
            this.txtPhone.Size = new System.Drawing.Size(248, 31);
            this.txtPhone.TabIndex = 0;
            this.txtPhone.TextChanged += new System.EventHandler(this.txtPhone_TextChanged);
            this.txtPhone.Enter += new System.EventHandler(this.txtPhone_Enter);
            // 
            // txtName
            // 
            this.txtName.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F);
            this.txtName.Location = new System.Drawing.Point(92, 97);
            this.txtName.MaxLength = 100;
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(248, 31);
            this.txtName.TabIndex = 75;
            this.txtName.Enter += new System.EventHandler(this.txtName_Enter);
            // 
            // lbName
            // 
            this.lbName.AutoSize = true;
            this.lbName.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbName.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F);
            this.lbName.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lbName.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lbName.Location = new System.Drawing.Point(35, 101);
            this.lbName.Name = "lbName";
            this.lbName.Size = new System.Drawing.Size(48, 18);
            this.lbName.TabIndex = 76;
            this.lbName.Text = "Name";
            // 
            // lbPhone
            // 
            this.lbPhone.AutoSize = true;
            this.lbPhone.BackColor = System.Drawing.SystemColors.ControlLight;
            this.lbPhone.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F);
            this.lbPhone.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lbPhone.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lbPhone.Location = new System.Drawing.Point(35, 42);
            this.lbPhone.Name = "lbPhone";
            this.lbPhone.Size = new System.Drawing.Size(51, 18);
            this.lbPhone.TabIndex = 74;
            this.lbPhone.Text = "Phone";
            // 
            // btClose
            // 
            this.btClose.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(128)))), ((int)(((byte)(255)))));
            this.btClose.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btClose.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold);
            this.btClose.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btClose.Location = new System.Drawing.Point(824, 52);
            this.btClose.Name = "btClose";
            this.btClose.Size = new System.Drawing.Size(107, 70);
            this.btClose.TabIndex = 87;
            this.btClose.Text = "Close";
            this.btClose.UseVisualStyleBackColor = false;
            this.btClose.Click += new System.EventHandler(this.btClose_Click);
            // 
            // bnConfirm
            // 
            this.bnConfirm.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this.bnConfirm.Cursor = System.Windows.Forms.Cursors.Hand;
            this.bnConfirm.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold);
            this.bnConfirm.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.bnConfirm.Location = new System.Drawing.Point(695, 52);
            this.bnConfirm.Name = "bnConfirm";
            this.bnConfirm.Size = new System.Drawing.Size(96, 70);
            this.bnConfirm.TabIndex = 86;
            this.bnConfirm.Text = "Confirm";
            this.bnConfirm.UseVisualStyleBackColor = false;
            this.bnConfirm.Click += new System.EventHandler(this.bnConfirm_Click);
            // 
            // Gbox
            // 
            this.Gbox.Controls.Add(this.lbCustomerAddress);
            this.Gbox.Controls.Add(this.switchtochinese);
            this.Gbox.Controls.Add(this.btnC);
            this.Gbox.Controls.Add(this.lblCustomerAddressType);
            this.Gbox.Controls.Add(this.btClose);
            this.Gbox.Controls.Add(this.keyboard1);
            this.Gbox.Controls.Add(this.bnConfirm);
            this.Gbox.Controls.Add(this.txtPhone);
            this.Gbox.Controls.Add(this.txtName);
            this.Gbox.Controls.Add(this.lbName);
            this.Gbox.Controls.Add(this.lbPhone);
            this.Gbox.Location = new System.Drawing.Point(3, 13);
            this.Gbox.Name = "Gbox";
            this.Gbox.Size = new System.Drawing.Size(950, 420);
            this.Gbox.TabIndex = 88;
            this.Gbox.TabStop = false;
            this.Gbox.Text = "Customer Information";
            // 
            // lbCustomerAddress
            // 
            this.lbCustomerAddress.BackColor = System.Drawing.SystemColors.Info;
            this.lbCustomerAddress.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbCustomerAddress.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F);
            this.lbCustomerAddress.ItemHeight = 24;
            this.lbCustomerAddress.Location = new System.Drawing.Point(346, 42);
            this.lbCustomerAddress.Name = "lbCustomerAddress";
            this.lbCustomerAddress.Size = new System.Drawing.Size(500, 218);
            this.lbCustomerAddress.TabIndex = 91;
            this.lbCustomerAddress.Visible = false;
            this.lbCustomerAddress.MouseUp += new System.Windows.Forms.MouseEventHandler(this.lbCustomerAddress_MouseUp);
            // 
            // switchtochinese
            // 
            this.switchtochinese.BackColor = System.Drawing.SystemColors.Control;
            this.switchtochinese.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.switchtochinese.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.switchtochinese.Location = new System.Drawing.Point(525, 52);
            this.switchtochinese.Name = "switchtochinese";
            this.switchtochinese.Size = new System.Drawing.Size(128, 67);
            this.switchtochinese.TabIndex = 90;
            this.switchtochinese.Text = "English/中文";
            this.switchtochinese.UseVisualStyleBackColor = false;
            this.switchtochinese.Click += new System.EventHandler(this.switchtochinese_Click);
            // 
            // btnC
            // 
            this.btnC.BackColor = System.Drawing.Color.BurlyWood;
            this.btnC.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnC.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold);
            this.btnC.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnC.Location = new System.Drawing.Point(384, 52);
            this.btnC.Name = "btnC";
            this.btnC.Size = new System.Drawing.Size(88, 38);
            this.btnC.TabIndex = 89;
            this.btnC.Text = "&Clear        ";
            this.btnC.UseVisualStyleBackColor = false;
            // 
            // lblCustomerAddressType
            // 
            this.lblCustomerAddressType.AutoSize = true;
            this.lblCustomerAddressType.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold);
            this.lblCustomerAddressType.ForeColor = System.Drawing.SystemColors.Desktop;
            this.lblCustomerAddressType.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblCustomerAddressType.Location = new System.Drawing.Point(391, 101);
            this.lblCustomerAddressType.Name = "lblCustomerAddressType";
            this.lblCustomerAddressType.Size = new System.Drawing.Size(66, 24);
            this.lblCustomerAddressType.TabIndex = 88;
            this.lblCustomerAddressType.Text = "Home";
            // 
            // keyboard1
            // 
            this.keyboard1.Location = new System.Drawing.Point(2, 160);
            this.keyboard1.Name = "keyboard1";
            this.keyboard1.Size = new System.Drawing.Size(951, 254);
            this.keyboard1.TabIndex = 9;
            // 
            // frmCustInfo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(959, 445);
            this.ControlBox = false;
            this.Controls.Add(this.Gbox);
            this.Name = "frmCustInfo";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Load += new System.EventHandler(this.frmCustInfo_Load);
            this.Gbox.ResumeLayout(false);
            this.Gbox.PerformLayout();
            this.ResumeLayout(false);

        }
		#endregion

		private void frmCustInfo_Load(object sender, System.EventArgs e)
		{
            // Title goes through CNN.funcLang so it follows the configured language; the boxes are
            // cleared and the keyboard aimed at the phone box.
            Gbox.Text = CNN.funcLang("Customer Information");
			txtName.Text="";
			txtPhone.Text="";
			txtPhone.Focus();
            keyboard1.InputControl = txtPhone;
		}



        private void txtPhone_TextChanged(object sender, System.EventArgs e)
        {
            // Dashes are stripped so a formatted "555-123-4567" reaches the search as 10 digits.
            searchphonenum(txtPhone.Text.Replace("-", ""));

        }

        /// <summary>
        /// Returns true when at least one row matched. Lengths other than 7 or 10 return false
        /// without clearing fields set by an earlier match.
        /// </summary>
        protected virtual bool searchphonenum(string phonenum)
        {
            bool largeryeso = false;
            if (phonenum.Trim() == string.Empty)
            {
                return false;
            }
            if ((phonenum.Trim().Length != 7) && (phonenum.Trim().Length != 10))
            {
                return false;
            }
            DataTable dt1 = new DataTable();
            string sqlS = "";
            string safePhone = MySqlHelper.EscapeString(phonenum);
            if (phonenum.Trim().Length == 10)
            {
                // Exact match on phone1. The union keeps only the newest row (highest CustomerID)
                // for each of Z, Home, Office and Other1, but every Other2 row and every
                // empty-type row. The final ordering puts the newest match first.
                sqlS = "(SELECT  *  FROM customer  where phone1= '" + safePhone + "' and  type='Z' order by CustomerID desc limit 0,1) union ("
                + "SELECT  *  FROM customer  where phone1= '" + safePhone + "' and   type='Home'  order by CustomerID desc limit 0,1) union ("
                + "SELECT  *  FROM customer  where phone1= '" + safePhone + "' and   type='Office' order by CustomerID desc limit 0,1) union ("
                + "SELECT  *  FROM customer  where phone1= '" + safePhone + "' and   type='Other1' order by CustomerID desc limit 0,1 )  union ("
                + "SELECT  *  FROM customer  where phone1= '" + safePhone + "' and type='Other2') union ("
                + "SELECT  *  FROM customer  where phone1= '" + safePhone + "' and type='') order by CustomerID desc";
            }
            else if (phonenum.Trim().Length == 7)
            {
                // Partial match anywhere in phone1, so several different phones can match; still
                // one row per type except Other2, and no empty-type branch.
                sqlS = "(SELECT  *  FROM customer  where phone1 like '%" + safePhone.Trim() + "%' and  type='Z' order by CustomerID desc limit 0,1) union ("
                    + "SELECT  *  FROM customer  where phone1 like '%" + safePhone.Trim() + "%' and   type='Home'  order by CustomerID desc limit 0,1) union ("
                    + "SELECT  *  FROM customer  where phone1 like '%" + safePhone.Trim() + "%' and   type='Office' order by CustomerID desc limit 0,1) union ("
                    + "SELECT  *  FROM customer  where phone1 like '%" + safePhone.Trim() + "%' and   type='Other1' order by CustomerID desc limit 0,1 )  union ("
                    + "SELECT  *  FROM customer  where phone1  like '%" + safePhone.Trim() + "%' and type='Other2') order by CustomerID desc";
            }
            MyDBC MyConn = new MyDBC();
            MyConn.TableFill(MyConn.Mysqlconn, sqlS, ref dt1);
            if (dt1.Rows.Count == 0)
            {
                largeryeso = false;
            }
            else
            {
                // The entry list opens only when more than one row matched; a single match hides
                // it.
                if (dt1.Rows.Count > 1)
                {
                    curAddressesList = GetAddressList(dt1, this.telnum);
                    ShowCustomerAddressList(curAddressesList);
                }
                else
                {
                    HideAddressList();
                }
                dotb = new DataTable();
                cmyDataRow = null;
                // Row 0 is the newest match because of the descending CustomerID order.
                cmyDataRow = dt1.Rows[0];
                CustomerID = Convert.ToInt32(cmyDataRow["CustomerId"]);
                // Stores the input without dashes, so after a 7-digit partial match this is the
                // partial number, not the stored phone1.
                CustomerPhone = phonenum;
                cCustomerAddressType = cmyDataRow["type"].ToString();
                if (cCustomerAddressType == "Z")
                {
                    cCustomerAddressType = "Home";
                }
                lblCustomerAddressType.Text = cCustomerAddressType;
                // The newest row's name is used, then the newest non-empty name stored for that
                // phone.
                CustomerName = cmyDataRow["Name"].ToString();
                if (CustomerName == "") CustomerName = getNameByPhone(phonenum);
                txtName.Text = CustomerName;
                largeryeso = true;
            }
            (MyConn.Mysqlconn).Close();
            (MyConn.Mysqlconn).Dispose();
            MyConn = null;

            return largeryeso;
        }

        private void txtPhone_Enter(object sender, EventArgs e)
        {
            keyboard1.InputControl = txtPhone;
        }

        private void txtName_Enter(object sender, EventArgs e)
        {
            keyboard1.InputControl = txtName;
        }

        /// <summary>
        /// Brings the list above the keyboard and other controls, then reselects the remembered
        /// entry.
        /// </summary>
        public void ShowAddressList()
        {
            lbCustomerAddress.BringToFront();
            lbCustomerAddress.Visible = true;

            if (iIndexAddresses > 0 && lbCustomerAddress.Items.Count >= iIndexAddresses)
            {
                lbCustomerAddress.SelectedIndex = iIndexAddresses;
            }
        }

        public void HideAddressList()
        {
            // Resetting the index means the next opening starts with no remembered selection.
            iIndexAddresses = 0;
            lbCustomerAddress.Visible = false;
        }

        public  void ShowCustomerAddressList(ArrayList stAddresses)
        {
            // Mutates the passed list in place, so when curAddressesList is passed, it also gains
            // the closing entry that MouseUp expects to find last.
            stAddresses.Add("ClOSE");
            // Clearing the binding first makes the box rebind even when the same list object is
            // assigned again.
            lbCustomerAddress.DataSource = null;
            // Overlaps the phone box's lower-right corner: with the box at (92,35) and size 248x31
            // the list lands at Left 300, Top 46.
            lbCustomerAddress.Left = txtPhone.Location.X + txtPhone.Width - 40;
            lbCustomerAddress.Top = txtPhone.Location.Y + txtPhone.Height - 20;
            lbCustomerAddress.DataSource = stAddresses;
            if (stAddresses.Count > 0)
            {
                ShowAddressList();
            }
            else
            {
                HideAddressList();
            }
        }

        /// <summary>
        /// Builds one display string per row, in row order, stopping after maxList entries.
        /// </summary>
        public ArrayList GetAddressList(DataTable curAddress, int maxList)
        {
            ArrayList curAddresses = new ArrayList();
            for (int i = 0; i <= curAddress.Rows.Count - 1; i++)
            {
                string strType = "";
                // A null type becomes an empty string rather than "DBNull".
                if (curAddress.Rows[i]["type"].Equals(DBNull.Value))
                {
                }
                else
                {
                    strType = Convert.ToString(curAddress.Rows[i]["type"]);
                }
                string strTypeShow = strType;
                // For input shorter than telnum digits (the partial search), each entry is
                // prefixed with its full phone, e.g. "5551234567 Home", so matches on different
                // numbers can be told apart. For 10-digit input the entry is just the type.
                if (txtPhone.Text.Replace("-", "").Trim().Length < this.telnum)
                {
                    if (curAddress.Rows[i]["phone1"].Equals(DBNull.Value))
                    {
                    }
                    else
                    {
                        strTypeShow = Convert.ToString(curAddress.Rows[i]["phone1"]) + " " + strTypeShow;
                    }
                }
                curAddresses.Add(strTypeShow);
                // With maxList 10, rows 0 through 9 are kept and the rest are ignored.
                if (i == maxList - 1)
                {
                    return curAddresses;
                }
            }
            return curAddresses;
        }
        /// <summary>
        /// Returns the newest non-empty name stored under exactly this phone, or an empty string
        /// when there is none.
        /// </summary>
        private string getNameByPhone(string phonenum)
        {
            string tn = string.Empty;
              string strSql = "select Name from customer  where Phone1='" + MySqlHelper.EscapeString(phonenum) + "'  and name<>'' order by customerid desc ";
                DataTable cdtb = new DataTable();
                MyDBC lMyConn = new MyDBC();
                lMyConn.TableFill(lMyConn.Mysqlconn, strSql, ref cdtb);
                (lMyConn.Mysqlconn).Close();
                (lMyConn.Mysqlconn).Dispose();
                lMyConn = null;
               if (cdtb.Rows.Count > 0)
               {
                   tn = cdtb.Rows[0]["Name"].ToString();
               }
               return tn;
        }


        private void lbCustomerAddress_MouseUp(object sender, MouseEventArgs e)
        {
            // Acts only on a click that leaves a selection in the visible list.
            if (lbCustomerAddress.Visible && lbCustomerAddress.SelectedValue != null)
            {
                // The last item is the "ClOSE" entry, so choosing it skips straight to clearing
                // and hiding the list.
                if (lbCustomerAddress.SelectedIndex < curAddressesList.Count - 1)
                {
                    iIndexAddresses = lbCustomerAddress.SelectedIndex;
                    if (txtPhone.Text.Replace("-", "").Trim().Length < this.telnum)
                    {
                        string curAddress = lbCustomerAddress.SelectedValue.ToString();
                        // In the prefixed form the first space ends the phone number, so this is
                        // that number's length.
                        int iLength = curAddress.IndexOf(" ");


                        // The number is copied back only when it is longer than 7 characters, e.g.
                        // "5551234567 Home" gives 10 and sets "5551234567", or "555-123-4567" when
                        // CustInfoSeparatePhone is on. Setting the text fires TextChanged, so the
                        // phone search runs again.
                        if (iLength > 7)
                        {
                            if (CNN.boolConfig("CustInfoSeparatePhone"))
                            {
                                txtPhone.Text = SeparatePhone(curAddress.Substring(0, iLength));
                            }
                            else
                            {
                                txtPhone.Text = curAddress.Substring(0, iLength);
                            }
                        }
                    }
                    // Entries that already contain the displayed type need no reload.
                    if (lbCustomerAddress.SelectedValue.ToString().IndexOf(lblCustomerAddressType.Text.Trim()) == -1)
                    {
                       
                        // The type is recovered by stripping the phone digits from the entry;
                        // phone1 is stored without SeparatePhone's dashes, so they are dropped here
                        // and in the query.
                        string Ctype = lbCustomerAddress.SelectedValue.ToString().Replace(txtPhone.Text.Replace("-", ""), "").Trim();
                        if (Ctype.Length > 0)
                        {
                            DataTable dttmp1 = new DataTable();
                            string sqlcsql = "";
                            // Looks up the record with exactly this phone and type; the first
                            // row's id is then loaded in full through searchCid.
                            sqlcsql = " SELECT  *  FROM customer  where phone1= '" + MySqlHelper.EscapeString(txtPhone.Text.Replace("-", "").Trim()) + "' and  type='" +
                                      MySqlHelper.EscapeString(Ctype) + "'";
                            MyDBC myConn1 = new MyDBC();
                            myConn1.TableFill(myConn1.Mysqlconn, sqlcsql, ref dttmp1);
                            if (dttmp1.Rows.Count > 0)
                            {
                                CustomerID = Convert.ToInt32(dttmp1.Rows[0]["CustomerId"]);
                                searchCid(CustomerID);
                            }
                            (myConn1.Mysqlconn).Close();
                            myConn1 = null;
                        }
                    }
                }
                // Emptied and hidden after every handled click, whichever entry was chosen.
                curAddressesList.Clear();
                HideAddressList();
            }
        }
        /// <summary>
        /// Groups as 3-3-rest, e.g. "5551234567" becomes "555-123-4567"; the caller only passes
        /// numbers longer than 7 characters.
        /// </summary>
        private string SeparatePhone(string Phone)
        {
            return Phone.Substring(0, 3) + "-" + Phone.Substring(3, 3) + "-" + Phone.Substring(6);
        }
        /// <summary>
        /// Loads one record by id, hides the list and fills the same fields as searchphonenum,
        /// except that CustomerPhone takes the stored phone1 and an empty name is not backfilled.
        /// Nothing happens for -1 or an unknown id.
        /// </summary>
        protected virtual void searchCid(int ccid)
        {
            if (ccid == -1)
            {
                return;
            }
            DataTable dt1 = new DataTable();
            string sqlS = "";
            sqlS ="SELECT  *  FROM customer  where CustomerID ="+ccid;
            MyDBC MyConn = new MyDBC();
            MyConn.TableFill(MyConn.Mysqlconn, sqlS, ref dt1);
            if (dt1.Rows.Count > 0)
            {
                HideAddressList();
                dotb = new DataTable();
                cmyDataRow = null;
                cmyDataRow = dt1.Rows[0];
                CustomerID = Convert.ToInt32(cmyDataRow["CustomerId"]);
                CustomerPhone =cmyDataRow["phone1"].ToString();
                cCustomerAddressType = cmyDataRow["type"].ToString();
                if (cCustomerAddressType == "Z")
                {
                    cCustomerAddressType = "Home";
                }
                lblCustomerAddressType.Text = cCustomerAddressType;
                CustomerName = cmyDataRow["Name"].ToString();
                txtName.Text = CustomerName;
            }

            (MyConn.Mysqlconn).Close();
            (MyConn.Mysqlconn).Dispose();
            MyConn = null;

        }

        private void btClose_Click(object sender, EventArgs e)
        {
            // Closes without saving.
            Close();
        }

        private void bnConfirm_Click(object sender, EventArgs e)
        {

            // Saves first so the public fields hold the stored record's values when the form
            // closes.
            saveCustInfo();
            this.Close();
        }

        private void switchtochinese_Click(object sender, EventArgs e)
        {
            txtName.Focus();
            // Sends Ctrl+Space to the focused name box, the key chord Windows input methods
            // commonly use to switch input language.
            SendKeys.Send("^( )");
        }

      

        private void saveCustInfo()
        {
            // Nothing is saved when both the name and the phone are empty.
            if ((txtName.Text.Trim().Length == 0) && ((txtPhone.Text.Replace("-", "").Trim() == string.Empty)))
            {
                return;

            }
            CustomerPhone = txtPhone.Text.Replace("-", "").Trim();
            // Apostrophes become a typographic ’ before storage; the queries below repeat the same
            // replacement so their text matches.
            CustomerName = txtName.Text.Replace("'", "’");
            cCustomerAddressType = lblCustomerAddressType.Text.Trim();
            // An empty label falls back to "Home".
            if (cCustomerAddressType == "") cCustomerAddressType = "Home";
            MyDBC myConn = new MyDBC();
            string sqlc;
            string sqlS = "";
            DataTable dt1 = new DataTable();
            // With 7 or more digits, the target is the newest row with the same type and phone.
            if (CustomerPhone.Length >= 7)
            {
                sqlS = "SELECT customerid FROM customer  where type = '" + MySqlHelper.EscapeString(cCustomerAddressType) + "'  and phone1= '" +
                           MySqlHelper.EscapeString(txtPhone.Text.Replace("-", "").Trim()) + "'  order by customerid desc limit 0,1 ;";
                myConn.TableFill(myConn.Mysqlconn, sqlS, ref dt1);
                  
            }
            else if (txtPhone.Text.Replace("-", "").Trim().Length < 7 && CustomerID != -1)
            {
                sqlS = "SELECT customerid FROM customer  where customerid = " + CustomerID;
                myConn.TableFill(myConn.Mysqlconn, sqlS, ref dt1);
            }

            // Other2 rows are never updated in place. They go through find-or-insert, which lets
            // one phone hold several Other2 rows, matching the search that returns all of them.
            if ((dt1 != null) && (dt1.Rows.Count > 0) && (cCustomerAddressType != "Other2"))
            {
                CustomerID = Convert.ToInt32(dt1.Rows[0]["customerid"]);
                // Overwrites type, name and phone1 of the matched row with the current box values.
                sqlc = " Update customer  set type='" + MySqlHelper.EscapeString(cCustomerAddressType) + "',name='" + MySqlHelper.EscapeString(txtName.Text.Replace("'", "’")) + "',phone1='" + MySqlHelper.EscapeString(txtPhone.Text.Replace("-", "").Trim()) +
                       "'  where  customerid = " + CustomerID + " ;";

                ((DbClass)myConn).UpdateDB(myConn.Mysqlconn, sqlc, null);
            }
            else
            {
                // Set when a row with the same type, name and phone already exists; its id is
                // reused and nothing is inserted.
                bool ibnew = false;
                sqlc = "SELECT customerid FROM customer  where type='" + MySqlHelper.EscapeString(cCustomerAddressType) + "' and name='" + MySqlHelper.EscapeString(txtName.Text.Replace("'", "’")) + "' and  phone1='" + MySqlHelper.EscapeString(txtPhone.Text.Replace("-", "").Trim()) + "'";
                DataTable  dttmp = new DataTable();
                myConn.TableFill(myConn.Mysqlconn, sqlc, ref dttmp);
                if (dttmp.Rows.Count > 0)
                {
                    ibnew = true;
                    CustomerID = Convert.ToInt32(dttmp.Rows[0]["customerid"]);
                }
                if (!ibnew)
                {
                    sqlc = " insert into customer  (type,name,phone1) values ('" + MySqlHelper.EscapeString(cCustomerAddressType) + "','" + MySqlHelper.EscapeString(txtName.Text.Replace("'", "’")) + "','" + MySqlHelper.EscapeString(txtPhone.Text.Replace("-", "").Trim()) + "' );";

                    CustomerID = ((DbClass)myConn).InsertDB(myConn.Mysqlconn, sqlc, null);
                    // When InsertDB reports -1, LAST_INSERT_ID is read on the same connection,
                    // which is where MySQL keeps that value.
                    if (CustomerID == -1)
                    {
                        sqlc = "select LAST_INSERT_ID()";
                        myConn.readfill(myConn.Mysqlconn, ref CustomerID, sqlc);

                    }
                }
            }

            (myConn.Mysqlconn).Close();
            (myConn.Mysqlconn).Dispose();
            myConn = null;
        }
    }
}

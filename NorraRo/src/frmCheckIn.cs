/*
 * Runs a check-in/out kiosk where an employee either swipes a card or types an ID on the on-screen
 * keypad. Load builds today's date range from server time, loads employee data and creates the
 * shared Global.curEmployee. Both inputs land in txbEntry. TextChanged handles a framed card swipe
 * on its own, while keypad digits wait for OK. Each path strips the card framing with
 * ProcessCardId, finds the card row with Global.CheckCardId and passes it to curEmployee. The
 * resulting message goes to the top of the message list. Admin Login opens an admin dialog after a
 * role-0 login and pauses barcode scanning.
 */
namespace NorraRo
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public class frmCheckIn : Form
    {
        private IContainer components;
        internal GroupBox GroupBox1;
        internal Button btnClose;
        internal ListBox lbMessageBox;
        /// <summary>
        /// Turned on at load and when the form gains focus, and turned off when it loses focus or
        /// is left.
        /// </summary>
        internal Timer TimerSwipe;
        /// <summary>
        /// Takes both card-reader keystrokes and keypad digits; PasswordChar hides the ID as it is
        /// entered.
        /// </summary>
        internal TextBox txbEntry;
        internal Label Label3;
        internal Button btnClearLog;
        internal Button btnAdminLogin;
        internal Label lbMessageLog;
        internal GroupBox GroupBox2;
        internal Panel Panel1;
        internal Button btnOK;
        internal Button btnClear;
        internal Button btn0;
        internal Button btn3;
        internal Button btn2;
        internal Button btn1;
        internal Button btn6;
        internal Button btn5;
        internal Button btn4;
        internal Button btn9;
        internal Button btn8;
        internal Button btn7;

        public frmCheckIn()
        {
            this.InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        [System.Diagnostics.DebuggerStepThrough]
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.GroupBox1 = new System.Windows.Forms.GroupBox();
            this.btnAdminLogin = new System.Windows.Forms.Button();
            this.btnClearLog = new System.Windows.Forms.Button();
            this.lbMessageBox = new System.Windows.Forms.ListBox();
            this.btnClose = new System.Windows.Forms.Button();
            this.TimerSwipe = new System.Windows.Forms.Timer(this.components);
            this.txbEntry = new System.Windows.Forms.TextBox();
            this.Label3 = new System.Windows.Forms.Label();
            this.lbMessageLog = new System.Windows.Forms.Label();
            this.GroupBox2 = new System.Windows.Forms.GroupBox();
            this.Panel1 = new System.Windows.Forms.Panel();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnClear = new System.Windows.Forms.Button();
            this.btn0 = new System.Windows.Forms.Button();
            this.btn3 = new System.Windows.Forms.Button();
            this.btn2 = new System.Windows.Forms.Button();
            this.btn1 = new System.Windows.Forms.Button();
            this.btn6 = new System.Windows.Forms.Button();
            this.btn5 = new System.Windows.Forms.Button();
            this.btn4 = new System.Windows.Forms.Button();
            this.btn9 = new System.Windows.Forms.Button();
            this.btn8 = new System.Windows.Forms.Button();
            this.btn7 = new System.Windows.Forms.Button();
            this.GroupBox1.SuspendLayout();
            this.GroupBox2.SuspendLayout();
            this.Panel1.SuspendLayout();
            this.SuspendLayout();
            this.GroupBox1.Controls.Add(this.btnAdminLogin);
            this.GroupBox1.Controls.Add(this.btnClearLog);
            this.GroupBox1.Controls.Add(this.lbMessageBox);
            this.GroupBox1.Controls.Add(this.btnClose);
            this.GroupBox1.Location = new System.Drawing.Point(10, 0x2b);
            this.GroupBox1.Name = "GroupBox1";
            this.GroupBox1.Size = new System.Drawing.Size(0x283, 0x11c);
            this.GroupBox1.TabIndex = 0;
            this.GroupBox1.TabStop = false;
            this.GroupBox1.Text = "Message";
            this.btnAdminLogin.BackColor = System.Drawing.Color.BurlyWood;
            this.btnAdminLogin.Location = new System.Drawing.Point(0xdd, 0xe9);
            this.btnAdminLogin.Name = "btnAdminLogin";
            this.btnAdminLogin.Size = new System.Drawing.Size(0xc9, 0x2b);
            this.btnAdminLogin.TabIndex = 5;
            this.btnAdminLogin.Text = "Admin Login";
            this.btnAdminLogin.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            this.btnAdminLogin.UseVisualStyleBackColor = false;
            this.btnAdminLogin.Click += new System.EventHandler(this.btnAdminLogin_Click);
            this.btnClearLog.BackColor = System.Drawing.Color.BurlyWood;
            this.btnClearLog.Location = new System.Drawing.Point(10, 0xe9);
            this.btnClearLog.Name = "btnClearLog";
            this.btnClearLog.Size = new System.Drawing.Size(0xd3, 0x2b);
            this.btnClearLog.TabIndex = 4;
            this.btnClearLog.Text = "Clear Logs";
            this.btnClearLog.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            this.btnClearLog.UseVisualStyleBackColor = false;
            this.btnClearLog.Click += new System.EventHandler(this.btnClearLog_Click);
            this.lbMessageBox.ItemHeight = 12;
            this.lbMessageBox.Items.AddRange(new object[] { "To check in or check out, swipe your card now." });
            this.lbMessageBox.Location = new System.Drawing.Point(10, 0x11);
            this.lbMessageBox.Name = "lbMessageBox";
            this.lbMessageBox.Size = new System.Drawing.Size(0x270, 0xc4);
            this.lbMessageBox.TabIndex = 1;
            this.btnClose.BackColor = System.Drawing.Color.BurlyWood;
            this.btnClose.Location = new System.Drawing.Point(0x1a6, 0xe9);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(0xd4, 0x2b);
            this.btnClose.TabIndex = 7;
            this.btnClose.Text = "Close";
            this.btnClose.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            this.btnClose.UseVisualStyleBackColor = false;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            this.TimerSwipe.Interval = 700;
            this.TimerSwipe.Tick += new System.EventHandler(this.TimerSwipe_Tick);
            this.txbEntry.Font = new System.Drawing.Font("Microsoft Sans Serif", 12f);
            this.txbEntry.Location = new System.Drawing.Point(0x86, 0x150);
            this.txbEntry.Name = "txbEntry";
            this.txbEntry.PasswordChar = '*';
            this.txbEntry.Size = new System.Drawing.Size(0x18a, 0x1a);
            this.txbEntry.TabIndex = 0;
            this.txbEntry.TextChanged += new System.EventHandler(this.txbEntry_TextChanged);
            this.Label3.Location = new System.Drawing.Point(10, 0x11);
            this.Label3.Name = "Label3";
            this.Label3.Size = new System.Drawing.Size(0x56, 0x19);
            this.Label3.TabIndex = 7;
            this.Label3.Text = "Last Action:";
            this.Label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lbMessageLog.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75f, System.Drawing.FontStyle.Bold);
            this.lbMessageLog.ForeColor = System.Drawing.Color.RoyalBlue;
            this.lbMessageLog.Location = new System.Drawing.Point(0x56, 0x11);
            this.lbMessageLog.Name = "lbMessageLog";
            this.lbMessageLog.Size = new System.Drawing.Size(0x22d, 0x1a);
            this.lbMessageLog.TabIndex = 8;
            this.lbMessageLog.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.GroupBox2.Controls.Add(this.Panel1);
            this.GroupBox2.Location = new System.Drawing.Point(130, 0x17b);
            this.GroupBox2.Name = "GroupBox2";
            this.GroupBox2.Size = new System.Drawing.Size(0x193, 0x12e);
            this.GroupBox2.TabIndex = 9;
            this.GroupBox2.TabStop = false;
            this.Panel1.Controls.Add(this.btnOK);
            this.Panel1.Controls.Add(this.btnClear);
            this.Panel1.Controls.Add(this.btn0);
            this.Panel1.Controls.Add(this.btn3);
            this.Panel1.Controls.Add(this.btn2);
            this.Panel1.Controls.Add(this.btn1);
            this.Panel1.Controls.Add(this.btn6);
            this.Panel1.Controls.Add(this.btn5);
            this.Panel1.Controls.Add(this.btn4);
            this.Panel1.Controls.Add(this.btn9);
            this.Panel1.Controls.Add(this.btn8);
            this.Panel1.Controls.Add(this.btn7);
            this.Panel1.Location = new System.Drawing.Point(10, 9);
            this.Panel1.Name = "Panel1";
            this.Panel1.Size = new System.Drawing.Size(0x180, 0x11c);
            this.Panel1.TabIndex = 0x36;
            this.btnOK.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75f);
            this.btnOK.Location = new System.Drawing.Point(0x103, 0xd3);
            this.btnOK.Name = "btnOK";
            this.btnOK.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.btnOK.Size = new System.Drawing.Size(0x6a, 70);
            this.btnOK.TabIndex = 0x40;
            this.btnOK.TabStop = false;
            this.btnOK.Text = "OK";
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            this.btnClear.BackColor = System.Drawing.SystemColors.Control;
            this.btnClear.Font = new System.Drawing.Font("Microsoft Sans Serif", 12f, System.Drawing.FontStyle.Bold);
            this.btnClear.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnClear.Location = new System.Drawing.Point(0x90, 0xd3);
            this.btnClear.Name = "btnClear";
            this.btnClear.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.btnClear.Size = new System.Drawing.Size(0x6a, 70);
            this.btnClear.TabIndex = 0x3f;
            this.btnClear.TabStop = false;
            this.btnClear.Text = "Clea&r";
            this.btnClear.UseVisualStyleBackColor = true;
            this.btnClear.Click += new EventHandler(this.btnClear_Click_1);
            this.btn0.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75f, System.Drawing.FontStyle.Bold);
            this.btn0.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btn0.Location = new System.Drawing.Point(0x1d, 0xd3);
            this.btn0.Name = "btn0";
            this.btn0.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.btn0.Size = new System.Drawing.Size(0x69, 70);
            this.btn0.TabIndex = 0x3e;
            this.btn0.TabStop = false;
            this.btn0.Text = "0";
            this.btn0.Click += new EventHandler(this.btn7_Click);
            this.btn3.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75f, System.Drawing.FontStyle.Bold);
            this.btn3.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btn3.Location = new System.Drawing.Point(0x103, 0x8e);
            this.btn3.Name = "btn3";
            this.btn3.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.btn3.Size = new System.Drawing.Size(0x6a, 70);
            this.btn3.TabIndex = 0x3d;
            this.btn3.TabStop = false;
            this.btn3.Text = "3";
            this.btn3.Click += new EventHandler(this.btn7_Click);
            this.btn2.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75f, System.Drawing.FontStyle.Bold);
            this.btn2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btn2.Location = new System.Drawing.Point(0x90, 0x8e);
            this.btn2.Name = "btn2";
            this.btn2.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.btn2.Size = new System.Drawing.Size(0x6a, 70);
            this.btn2.TabIndex = 60;
            this.btn2.TabStop = false;
            this.btn2.Text = "2";
            this.btn2.Click += new EventHandler(this.btn7_Click);
            this.btn1.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75f, System.Drawing.FontStyle.Bold);
            this.btn1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btn1.Location = new System.Drawing.Point(0x1d, 0x8e);
            this.btn1.Name = "btn1";
            this.btn1.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.btn1.Size = new System.Drawing.Size(0x69, 70);
            this.btn1.TabIndex = 0x3b;
            this.btn1.TabStop = false;
            this.btn1.Text = "1";
            this.btn1.Click += new EventHandler(this.btn7_Click);
            this.btn6.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75f, System.Drawing.FontStyle.Bold);
            this.btn6.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btn6.Location = new System.Drawing.Point(0x103, 0x49);
            this.btn6.Name = "btn6";
            this.btn6.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.btn6.Size = new System.Drawing.Size(0x6a, 70);
            this.btn6.TabIndex = 0x3a;
            this.btn6.TabStop = false;
            this.btn6.Text = "6";
            this.btn6.Click += new EventHandler(this.btn7_Click);
            this.btn5.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75f, System.Drawing.FontStyle.Bold);
            this.btn5.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btn5.Location = new System.Drawing.Point(0x90, 0x49);
            this.btn5.Name = "btn5";
            this.btn5.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.btn5.Size = new System.Drawing.Size(0x6a, 70);
            this.btn5.TabIndex = 0x39;
            this.btn5.TabStop = false;
            this.btn5.Text = "5";
            this.btn5.Click += new EventHandler(this.btn7_Click);
            this.btn4.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75f, System.Drawing.FontStyle.Bold);
            this.btn4.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btn4.Location = new System.Drawing.Point(0x1d, 0x49);
            this.btn4.Name = "btn4";
            this.btn4.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.btn4.Size = new System.Drawing.Size(0x69, 70);
            this.btn4.TabIndex = 0x38;
            this.btn4.TabStop = false;
            this.btn4.Text = "4";
            this.btn4.Click += new EventHandler(this.btn7_Click);
            this.btn9.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75f, System.Drawing.FontStyle.Bold);
            this.btn9.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btn9.Location = new System.Drawing.Point(0x103, 4);
            this.btn9.Name = "btn9";
            this.btn9.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.btn9.Size = new System.Drawing.Size(0x6a, 70);
            this.btn9.TabIndex = 0x37;
            this.btn9.TabStop = false;
            this.btn9.Text = "9";
            this.btn9.Click += new EventHandler(this.btn7_Click);
            this.btn8.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75f, System.Drawing.FontStyle.Bold);
            this.btn8.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btn8.Location = new System.Drawing.Point(0x90, 4);
            this.btn8.Name = "btn8";
            this.btn8.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.btn8.Size = new System.Drawing.Size(0x6a, 70);
            this.btn8.TabIndex = 0x36;
            this.btn8.TabStop = false;
            this.btn8.Text = "8";
            this.btn8.Click += new EventHandler(this.btn7_Click);
            this.btn7.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75f, System.Drawing.FontStyle.Bold);
            this.btn7.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btn7.Location = new System.Drawing.Point(0x1d, 4);
            this.btn7.Name = "btn7";
            this.btn7.Size = new System.Drawing.Size(0x69, 70);
            this.btn7.TabIndex = 0x35;
            this.btn7.Text = "7";
            this.btn7.Click += new EventHandler(this.btn7_Click);
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
            this.ClientSize = new System.Drawing.Size(0x29f, 0x2b1);
            this.ControlBox = false;
            this.Controls.Add(this.GroupBox2);
            this.Controls.Add(this.lbMessageLog);
            this.Controls.Add(this.Label3);
            this.Controls.Add(this.txbEntry);
            this.Controls.Add(this.GroupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "frmCheckIn";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Employee Management System";
            this.Load += new EventHandler(this.frmCheckIn_Load);
            this.LostFocus += new EventHandler(this.frmCheckIn_LostFocus);
            this.GotFocus += new EventHandler(this.frmCheckIn_GotFocus);
            this.Leave += new EventHandler(this.frmCheckIn_Leave);
            this.GroupBox1.ResumeLayout(false);
            this.GroupBox2.ResumeLayout(false);
            this.Panel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void frmCheckIn_Load(object sender, EventArgs e)
        {
            this.refreshForm();
            // The range spans one server-day: a server time of 14:30 gives a start of 00:00:00 and
            // an end of 23:59:59 on that date.
            Global.CheckInStartDate = MainLib.GetServerDateTime().Date;
            Global.CheckInEndDate = Global.CheckInStartDate.AddDays(1.0).AddSeconds(-1.0);
            // With an invalid database the form shows a message and closes, so curEmployee is
            // never created and the timer stays off.
            if (Global.isDataBaseValid())
            {
                Global.LoadEmployeesData();
                EmployeeLib.LoadEmployeeList("", false, Global.employeeList);
                // One EmployeeCard instance is reused by every swipe and OK press, and each use
                // resets it before a lookup.
                Global.curEmployee = new EmployeeCard();
                this.TimerSwipe.Enabled = true;
            }
            else
            {
                MessageBox.Show("Loading database failed. Please check the installation or reinstall the application.", "Loading failed", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                this.Close();
            }
        }
        /// <summary>
        /// Splits on '%', '?' and ';' and keeps the first piece, or the second if the input began
        /// with a delimiter. For example, "%12345?" splits into "", "12345", "" and gives "12345",
        /// while a typed "12345" gives itself. Writing txbEntry.Text here fires TextChanged again
        /// with the bare ID, which matches neither framing pattern.
        /// </summary>
        public void ProcessCardId(ref string strID)
        {
            string delimStr = "%?;";
            char[] delimiter = delimStr.ToCharArray();
            string[] strIDsplit = strID.Split(delimiter);
            if (strIDsplit[0] == "")
            {
                strID = strIDsplit[1];
            }
            else
            {
                strID = strIDsplit[0];
            }
            strID = strID.Replace("%", "");
            strID = strID.Replace("?", "");
            this.txbEntry.Text = strID;
            this.lbMessageLog.Text = strID;
        }

        /// <summary>
        /// Puts back the single localized prompt after clearing, matching what refreshForm shows at
        /// startup.
        /// </summary>
        private void btnClearLog_Click(object sender, EventArgs e)
        {
            this.lbMessageBox.Items.Clear();
            string strMsg = CNN.funcLang("To check in or check out, swipe your card now.");
            this.lbMessageBox.Items.Insert(0, strMsg);
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            // Clears the scan pause that btnAdminLogin_Click sets; within this form only this
            // handler clears it.
            CNN.pauseBarCodeScan = false;
            this.Close();
        }

        private void TimerSwipe_Tick(object sender, EventArgs e)
        { }

        private void btnAdminLogin_Click(object sender, EventArgs e)
        {
            // Only a successful DoLogin pauses scanning and opens the admin dialog modally; the
            // pause is still set when the dialog returns.
            if (this.DoLogin())
            {
                CNN.pauseBarCodeScan = true;
                frmAdminSel sel = new frmAdminSel();
                sel.ShowDialog();
                sel.Dispose();
            }
        }
        private void frmCheckIn_Leave(object sender, EventArgs e)
        {
            this.TimerSwipe.Enabled = false;
        }
        private void frmCheckIn_LostFocus(object sender, EventArgs e)
        {
            this.TimerSwipe.Enabled = false;
        }
        private void frmCheckIn_GotFocus(object sender, EventArgs e)
        {
            this.TimerSwipe.Enabled = true;
        }

        private void btnMyHours_Click(object sender, EventArgs e)
        {
            MessageBox.Show("Develope Note: This button will show a form for a user to swipe his/her card then it will display the total hours within the selected date");
        }

        /// <summary>
        /// Shows the login dialog modally and treats a role of 0 as admin, storing the login state,
        /// role and ID in Global. Any other role returns false, and the dialog is disposed on both
        /// branches.
        /// </summary>
        private bool DoLogin()
        {
            int waiterId = -1 ;
            int role = - 1;
            frmLogin login = new frmLogin();
            login.ShowDialog();
            waiterId = login.WaiterID;
            role = login.role;
            if (role == 0)
            {
                Global.checkisLogin = true;
                Global.checkadminRole = 0;
                Global.checkadminID = waiterId;
                login.Dispose();
                return true;

            }
            else
            {
                login.Dispose();
                return false;

            }

        }

        /// <summary>
        /// Replaces the designer captions with localized text and resets the entry box and message
        /// list to the single prompt.
        /// </summary>
        private void refreshForm()
        {
            this.txbEntry.Text = "";
            this.Text = CNN.funcLang("Employee Check in/out Management");
            this.btnClearLog.Text = CNN.funcLang("Clear Logs");
            this.btnClose.Text = CNN.funcLang("Close");
            this.btnAdminLogin.Text = CNN.funcLang("Admin Login");
            this.lbMessageBox.Items.Clear();
            string strMsg = CNN.funcLang("To check in or check out, swipe your card now.");
            this.lbMessageBox.Items.Insert(0, strMsg);
        }

        /// <summary>
        /// Every digit button, 0 through 9, is wired here; the clicked button's caption is appended
        /// to the entry.
        /// </summary>
        private void btn7_Click(object sender, EventArgs e)
        {
            this.txbEntry.Text = this.txbEntry.Text + ((Button)sender).Text;
        }

        private void btnClear_Click_1(object sender, EventArgs e)
        {
            this.txbEntry.Text = "";
        }

        /// <summary>
        /// Handles a typed ID. Blank or whitespace-only input is rejected before curEmployee is
        /// touched.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            if (txbEntry.Text.Trim() == "")
            {
                MessageBox.Show("Please input your Id!");
                return;
            }
            Global.curEmployee.ResetData();

            string now = string.Empty;
            string strID = this.txbEntry.Text;
            ProcessCardId(ref strID);
            // A null row means the ID has no card record, so only an error line with the server
            // time is produced.
            System.Data.DataRow employeeCardRow = Global.CheckCardId(strID);
            if (employeeCardRow == null)
            {
                Global.curEmployee.ResetData();
                now = MainLib.GetServerDateTime() + "  " + CNN.funcLang("Error: invalid card.");
            }
            else
            {
              
                Global.curEmployee.ProcessEmployee(employeeCardRow);
                bool doAction = Global.curEmployee.DoCheckAction(ref now);
                // When DoCheckAction returns false, the stored ischeckedin flag is set to the
                // opposite of the value just read and employee data is reloaded so Global matches
                // the table. The ID is escaped with MySqlHelper before it is placed in the SQL
                // text.
                if (doAction == false)
                {
                    MyDBC sqlcon = new MyDBC();
                    string sql;
                    if (Global.curEmployee.isCheckedin)
                    {
                        sql = "update employeecard set ischeckedin =0 where cardID ='" + MySql.Data.MySqlClient.MySqlHelper.EscapeString(strID) + "'";
                    }
                    else
                    {
                        sql = "update employeecard set ischeckedin =1 where cardID ='" + MySql.Data.MySqlClient.MySqlHelper.EscapeString(strID) + "'";
                    }
                    sqlcon.UpdateDB(sqlcon.Mysqlconn, sql, null);
                    Global.LoadEmployeesData();
                    sqlcon.Mysqlconn.Close();
                    sqlcon.Mysqlconn.Dispose();
                    sqlcon = null;
                }
            }

            this.txbEntry.SelectAll();
            // Clearing the text fires TextChanged, which blanks lbMessageLog, so the label is set
            // only after this.
            this.txbEntry.Text = "";

            this.lbMessageLog.Text = now;
            // Only non-empty messages are added. Each one is inserted at index 0 and selected, so
            // the newest entry stays visible at the top.
            if (!now.Equals(string.Empty))
            {
                this.lbMessageBox.Items.Insert(0, now);
                this.lbMessageBox.SelectedIndex = 0;
            }
            this.txbEntry.Focus();
        }

        /// <summary>
        /// Detects complete reader input as it arrives. Text framed as "%...?" is looked up at once
        /// without pressing OK. Text framed as ";...?" is discarded without a lookup. Unlike
        /// btnOK_Click, the return value of DoCheckAction is not used here.
        /// </summary>
        private void txbEntry_TextChanged(object sender, EventArgs e)
        {
            string strScanText = this.txbEntry.Text.Trim();
            string now = string.Empty;
            if (strScanText.StartsWith("%") && strScanText.EndsWith("?"))
            {
                Global.curEmployee.ResetData();
                ProcessCardId(ref strScanText);
                System.Data.DataRow employeeCardRow = Global.CheckCardId(strScanText);
                if (employeeCardRow == null)
                {
                    Global.curEmployee.ResetData();
                    now = MainLib.GetServerDateTime() + "  " + CNN.funcLang("Error: invalid card.");
                }
                else
                {
                    Global.curEmployee.ProcessEmployee(employeeCardRow);
                    Global.curEmployee.DoCheckAction(ref now);
                }
                this.txbEntry.SelectAll();
                this.txbEntry.Text = "";
            }
            if (strScanText.StartsWith(";") && strScanText.EndsWith("?"))
            {
                this.txbEntry.SelectAll();
                this.txbEntry.Text = "";
            }

            // Runs on every change, so each keystroke and each nested clear sets the label to the
            // current message, or to empty when nothing was processed.
            this.lbMessageLog.Text = now;
            if (!now.Equals(string.Empty))
            {
                this.lbMessageBox.Items.Insert(0, now);
                this.lbMessageBox.SelectedIndex = 0;
            }
        }

    }
}

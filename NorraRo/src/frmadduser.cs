/*
 * Provides an employee form whose base class frmEmSet lays out the fields, reacts to role,
 * active-account and card-swipe input, and leaves saving and loading to the virtual hooks accept
 * and init. On Load, init runs first. GlobalConstants flags then decide whether the Cashier choice
 * shows and whether the password is masked. The password box is enabled only for an active account
 * with certain roles, and text swiped from a card reader is cut down to the ID between its
 * delimiters. frmEditEm fills the controls from the CNN.emdatatable row for one staff ID and, on
 * Confirm, validates and writes the changes with an SQL update, then reloads that table.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using CommonBase;

namespace NorraRo
{
   /// <summary>
   /// Summary description for frmEmSet.
   /// </summary>
   public class frmEmSet :Form
   {
      private Container components;
      private Button bnClose;
      private Label lbname;
      private Label Label1;
      private Label Label2;
      private Label Label3;
      private Label lbpass;
      protected TextBox txcomments;
      protected TextBox txlname;
      protected TextBox txPhone;
      protected TextBox txfname;
      protected TextBox txPassword;
      protected RadioButton rdrole2;
      protected RadioButton rdrole1;
      protected RadioButton rdmale;
      protected RadioButton rdfemale;
      protected GroupBox GroupBox2;
      protected Label lbconfirm;
      protected Button bnAccept;
      protected GroupBox gb1;
      protected GroupBox GroupBox1;
      protected CheckBox cha;
      protected RadioButton rdrole0;
      protected RadioButton rdrole3;
      protected RadioButton rdrole4;
      protected RadioButton rdrole5;
      protected RadioButton rdrole7;
      protected RadioButton rdrole6;

      public frmEmSet()
      {
         //
         // Required for Windows Form Designer support
         //
         InitializeComponent();
      }

      /// <summary>
      /// Clean up any resources being used.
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

      #region Windows Form Designer generated code

      /// <summary>
      /// Required method for Designer support - do not modify
      /// the contents of this method with the code editor.
      /// </summary>
      private void InitializeComponent()
      {
         System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmEmSet));
         this.bnClose = new System.Windows.Forms.Button();
         this.txfname = new System.Windows.Forms.TextBox();
         this.txlname = new System.Windows.Forms.TextBox();
         this.txPhone = new System.Windows.Forms.TextBox();
         this.txcomments = new System.Windows.Forms.TextBox();
         this.lbname = new System.Windows.Forms.Label();
         this.Label1 = new System.Windows.Forms.Label();
         this.Label2 = new System.Windows.Forms.Label();
         this.Label3 = new System.Windows.Forms.Label();
         this.lbpass = new System.Windows.Forms.Label();
         this.txPassword = new System.Windows.Forms.TextBox();
         this.bnAccept = new System.Windows.Forms.Button();
         this.rdrole2 = new System.Windows.Forms.RadioButton();
         this.rdrole1 = new System.Windows.Forms.RadioButton();
         this.gb1 = new System.Windows.Forms.GroupBox();
         this.rdrole7 = new System.Windows.Forms.RadioButton();
         this.rdrole6 = new System.Windows.Forms.RadioButton();
         this.rdrole5 = new System.Windows.Forms.RadioButton();
         this.rdrole4 = new System.Windows.Forms.RadioButton();
         this.rdrole3 = new System.Windows.Forms.RadioButton();
         this.rdrole0 = new System.Windows.Forms.RadioButton();
         this.GroupBox1 = new System.Windows.Forms.GroupBox();
         this.rdmale = new System.Windows.Forms.RadioButton();
         this.rdfemale = new System.Windows.Forms.RadioButton();
         this.GroupBox2 = new System.Windows.Forms.GroupBox();
         this.lbconfirm = new System.Windows.Forms.Label();
         this.cha = new System.Windows.Forms.CheckBox();
         this.gb1.SuspendLayout();
         this.GroupBox1.SuspendLayout();
         this.GroupBox2.SuspendLayout();
         this.SuspendLayout();
         // 
         // bnClose
         // 
         this.bnClose.BackColor = System.Drawing.Color.BurlyWood;
         this.bnClose.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
         this.bnClose.Font = new System.Drawing.Font("Microsoft Sans Serif", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.bnClose.Location = new System.Drawing.Point(216, 594);
         this.bnClose.Name = "bnClose";
         this.bnClose.Size = new System.Drawing.Size(200, 97);
         this.bnClose.TabIndex = 10;
         this.bnClose.Text = "Close/Cancel";
         this.bnClose.UseVisualStyleBackColor = false;
         this.bnClose.Click += new System.EventHandler(this.bnClose_Click);
         // 
         // txfname
         // 
         this.txfname.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.txfname.Location = new System.Drawing.Point(128, 88);
         this.txfname.Name = "txfname";
         this.txfname.Size = new System.Drawing.Size(184, 26);
         this.txfname.TabIndex = 11;
         // 
         // txlname
         // 
         this.txlname.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.txlname.Location = new System.Drawing.Point(128, 128);
         this.txlname.Name = "txlname";
         this.txlname.Size = new System.Drawing.Size(184, 26);
         this.txlname.TabIndex = 12;
         // 
         // txPhone
         // 
         this.txPhone.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.txPhone.Location = new System.Drawing.Point(128, 168);
         this.txPhone.Name = "txPhone";
         this.txPhone.Size = new System.Drawing.Size(184, 26);
         this.txPhone.TabIndex = 13;
         // 
         // txcomments
         // 
         this.txcomments.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.txcomments.Location = new System.Drawing.Point(128, 368);
         this.txcomments.Multiline = true;
         this.txcomments.Name = "txcomments";
         this.txcomments.Size = new System.Drawing.Size(304, 96);
         this.txcomments.TabIndex = 14;
         // 
         // lbname
         // 
         this.lbname.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.lbname.Location = new System.Drawing.Point(32, 88);
         this.lbname.Name = "lbname";
         this.lbname.Size = new System.Drawing.Size(80, 24);
         this.lbname.TabIndex = 15;
         this.lbname.Text = "First Name";
         // 
         // Label1
         // 
         this.Label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.Label1.Location = new System.Drawing.Point(32, 128);
         this.Label1.Name = "Label1";
         this.Label1.Size = new System.Drawing.Size(80, 24);
         this.Label1.TabIndex = 16;
         this.Label1.Text = "Last Name";
         // 
         // Label2
         // 
         this.Label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.Label2.Location = new System.Drawing.Point(32, 168);
         this.Label2.Name = "Label2";
         this.Label2.Size = new System.Drawing.Size(80, 24);
         this.Label2.TabIndex = 17;
         this.Label2.Text = "Phone #";
         // 
         // Label3
         // 
         this.Label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.Label3.Location = new System.Drawing.Point(32, 368);
         this.Label3.Name = "Label3";
         this.Label3.Size = new System.Drawing.Size(80, 24);
         this.Label3.TabIndex = 18;
         this.Label3.Text = "Introduction";
         // 
         // lbpass
         // 
         this.lbpass.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.lbpass.Location = new System.Drawing.Point(32, 544);
         this.lbpass.Name = "lbpass";
         this.lbpass.Size = new System.Drawing.Size(80, 24);
         this.lbpass.TabIndex = 20;
         this.lbpass.Text = "Password";
         // 
         // txPassword
         // 
         this.txPassword.Enabled = false;
         this.txPassword.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.txPassword.Location = new System.Drawing.Point(128, 544);
         this.txPassword.Name = "txPassword";
         this.txPassword.Size = new System.Drawing.Size(184, 26);
         this.txPassword.TabIndex = 19;
         this.txPassword.TextChanged += new System.EventHandler(this.txPassword_TextChanged);
         this.txPassword.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txPassword_KeyDown);
         this.txPassword.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txPassword_KeyPress);
         // 
         // bnAccept
         // 
         this.bnAccept.BackColor = System.Drawing.Color.BurlyWood;
         this.bnAccept.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
         this.bnAccept.Font = new System.Drawing.Font("Microsoft Sans Serif", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.bnAccept.Location = new System.Drawing.Point(8, 594);
         this.bnAccept.Name = "bnAccept";
         this.bnAccept.Size = new System.Drawing.Size(200, 97);
         this.bnAccept.TabIndex = 21;
         this.bnAccept.Text = "Register";
         this.bnAccept.UseVisualStyleBackColor = false;
         this.bnAccept.Click += new System.EventHandler(this.bnAccept_Click);
         // 
         // rdrole2
         // 
         this.rdrole2.Location = new System.Drawing.Point(96, 16);
         this.rdrole2.Name = "rdrole2";
         this.rdrole2.Size = new System.Drawing.Size(74, 32);
         this.rdrole2.TabIndex = 25;
         this.rdrole2.Text = "Delivery";
         this.rdrole2.CheckedChanged += new System.EventHandler(this.rdrole2_CheckedChanged);
         // 
         // rdrole1
         // 
         this.rdrole1.Checked = true;
         this.rdrole1.Location = new System.Drawing.Point(16, 16);
         this.rdrole1.Name = "rdrole1";
         this.rdrole1.Size = new System.Drawing.Size(72, 32);
         this.rdrole1.TabIndex = 24;
         this.rdrole1.TabStop = true;
         this.rdrole1.Text = "Waiter";
         // 
         // gb1
         // 
         this.gb1.Controls.Add(this.rdrole7);
         this.gb1.Controls.Add(this.rdrole6);
         this.gb1.Controls.Add(this.rdrole5);
         this.gb1.Controls.Add(this.rdrole4);
         this.gb1.Controls.Add(this.rdrole3);
         this.gb1.Controls.Add(this.rdrole0);
         this.gb1.Controls.Add(this.rdrole1);
         this.gb1.Controls.Add(this.rdrole2);
         this.gb1.Location = new System.Drawing.Point(32, 272);
         this.gb1.Name = "gb1";
         this.gb1.Size = new System.Drawing.Size(448, 80);
         this.gb1.TabIndex = 26;
         this.gb1.TabStop = false;
         this.gb1.Text = "Role";
         // 
         // rdrole7
         // 
         this.rdrole7.Location = new System.Drawing.Point(176, 40);
         this.rdrole7.Name = "rdrole7";
         this.rdrole7.Size = new System.Drawing.Size(82, 32);
         this.rdrole7.TabIndex = 32;
         this.rdrole7.Text = "Bartender";
         this.rdrole7.CheckedChanged += new System.EventHandler(this.rdrole2_CheckedChanged);
         // 
         // rdrole6
         // 
         this.rdrole6.Location = new System.Drawing.Point(96, 40);
         this.rdrole6.Name = "rdrole6";
         this.rdrole6.Size = new System.Drawing.Size(72, 32);
         this.rdrole6.TabIndex = 31;
         this.rdrole6.Text = "Busboy";
         // 
         // rdrole5
         // 
         this.rdrole5.Location = new System.Drawing.Point(16, 40);
         this.rdrole5.Name = "rdrole5";
         this.rdrole5.Size = new System.Drawing.Size(72, 32);
         this.rdrole5.TabIndex = 30;
         this.rdrole5.Text = "Host";
         // 
         // rdrole4
         // 
         this.rdrole4.Location = new System.Drawing.Point(264, 16);
         this.rdrole4.Name = "rdrole4";
         this.rdrole4.Size = new System.Drawing.Size(56, 32);
         this.rdrole4.TabIndex = 29;
         this.rdrole4.Text = "Chef";
         this.rdrole4.CheckedChanged += new System.EventHandler(this.rdrole2_CheckedChanged);
         // 
         // rdrole3
         // 
         this.rdrole3.Location = new System.Drawing.Point(264, 40);
         this.rdrole3.Name = "rdrole3";
         this.rdrole3.Size = new System.Drawing.Size(80, 32);
         this.rdrole3.TabIndex = 27;
         this.rdrole3.Text = "Cashier";
         this.rdrole3.CheckedChanged += new System.EventHandler(this.rdrole3_CheckedChanged);
         // 
         // rdrole0
         // 
         this.rdrole0.Enabled = false;
         this.rdrole0.Location = new System.Drawing.Point(176, 16);
         this.rdrole0.Name = "rdrole0";
         this.rdrole0.Size = new System.Drawing.Size(72, 32);
         this.rdrole0.TabIndex = 26;
         this.rdrole0.Text = "Manager";
         this.rdrole0.CheckedChanged += new System.EventHandler(this.rdrole0_CheckedChanged);
         // 
         // GroupBox1
         // 
         this.GroupBox1.Controls.Add(this.rdmale);
         this.GroupBox1.Controls.Add(this.rdfemale);
         this.GroupBox1.Location = new System.Drawing.Point(32, 208);
         this.GroupBox1.Name = "GroupBox1";
         this.GroupBox1.Size = new System.Drawing.Size(280, 56);
         this.GroupBox1.TabIndex = 27;
         this.GroupBox1.TabStop = false;
         this.GroupBox1.Text = "Gender";
         // 
         // rdmale
         // 
         this.rdmale.Checked = true;
         this.rdmale.Location = new System.Drawing.Point(16, 16);
         this.rdmale.Name = "rdmale";
         this.rdmale.Size = new System.Drawing.Size(112, 32);
         this.rdmale.TabIndex = 24;
         this.rdmale.TabStop = true;
         this.rdmale.Text = "Male";
         // 
         // rdfemale
         // 
         this.rdfemale.Location = new System.Drawing.Point(152, 16);
         this.rdfemale.Name = "rdfemale";
         this.rdfemale.Size = new System.Drawing.Size(112, 32);
         this.rdfemale.TabIndex = 25;
         this.rdfemale.Text = "Female";
         // 
         // GroupBox2
         // 
         this.GroupBox2.Controls.Add(this.lbconfirm);
         this.GroupBox2.Location = new System.Drawing.Point(513, 48);
         this.GroupBox2.Name = "GroupBox2";
         this.GroupBox2.Size = new System.Drawing.Size(304, 344);
         this.GroupBox2.TabIndex = 28;
         this.GroupBox2.TabStop = false;
         this.GroupBox2.Text = "Confirm";
         // 
         // lbconfirm
         // 
         this.lbconfirm.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.lbconfirm.Location = new System.Drawing.Point(40, 48);
         this.lbconfirm.Name = "lbconfirm";
         this.lbconfirm.Size = new System.Drawing.Size(224, 248);
         this.lbconfirm.TabIndex = 0;
         // 
         // cha
         // 
         this.cha.Location = new System.Drawing.Point(128, 496);
         this.cha.Name = "cha";
         this.cha.Size = new System.Drawing.Size(104, 32);
         this.cha.TabIndex = 29;
         this.cha.Text = "Active Account";
         this.cha.CheckedChanged += new System.EventHandler(this.cha_CheckedChanged);
         // 
         // frmEmSet
         // 
         this.ClientSize = new System.Drawing.Size(853, 713);
         this.Controls.Add(this.cha);
         this.Controls.Add(this.GroupBox2);
         this.Controls.Add(this.gb1);
         this.Controls.Add(this.bnAccept);
         this.Controls.Add(this.lbpass);
         this.Controls.Add(this.txPassword);
         this.Controls.Add(this.txcomments);
         this.Controls.Add(this.txPhone);
         this.Controls.Add(this.txlname);
         this.Controls.Add(this.txfname);
         this.Controls.Add(this.Label3);
         this.Controls.Add(this.Label2);
         this.Controls.Add(this.Label1);
         this.Controls.Add(this.lbname);
         this.Controls.Add(this.bnClose);
         this.Controls.Add(this.GroupBox1);
         this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
         this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
         this.MaximizeBox = false;
         this.MinimizeBox = false;
         this.Name = "frmEmSet";
         this.Text = "frmNewem";
         this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
         this.Load += new System.EventHandler(this.frmNewem_Load);
         this.gb1.ResumeLayout(false);
         this.GroupBox1.ResumeLayout(false);
         this.GroupBox2.ResumeLayout(false);
         this.ResumeLayout(false);
         this.PerformLayout();

      }
      #endregion

      private void bnClose_Click(object sender, System.EventArgs e)
      {
         Close();
      }

      /// <summary>
      /// Save hook, empty here; frmEditEm supplies the update logic.
      /// </summary>
      protected virtual void accept()
      {
      }
      private void bnAccept_Click(object sender, System.EventArgs e)
      {
         accept();
      }

      /// <summary>
      /// Hook for filling the controls, run first in the Load handler.
      /// </summary>
      protected virtual void init()
      {
      }

      /// <summary>
      /// Because init runs first, a subclass can set controls that the flag checks below then
      /// adjust. When the cashier flag is off, Cashier is hidden and the role group narrows from
      /// 448 to 330 pixels, which cuts off the Chef and Cashier buttons at x 264.
      /// </summary>
      private void frmNewem_Load(object sender, System.EventArgs e)
      {
         init();

         if (GlobalConstants.blnRequiredPasswordForCashier)
         {
           this.rdrole3.Visible = true;
           this.gb1.Width = 448;
         }
         else
         {
             rdrole3.Visible = false;
             this.gb1.Width = 330;
         }

         if (!GlobalConstants.blnEmployeeDisplayPassword)
         {
             // Masking is only switched on here; otherwise the designer default leaves the
             // password readable.
             txPassword.UseSystemPasswordChar = true;
         }

      }
      /// <summary>
      /// Enabled only when the account is active and one of Waiter, Manager, Cashier, Host, Busboy
      /// or Delivery is checked, so Chef and Bartender disable it. It is re-evaluated when cha,
      /// Delivery, Chef or Bartender changes, which covers every switch into or out of Chef or
      /// Bartender.
      /// </summary>
      public void setpasbox() 
      {
         txPassword.Enabled = cha.Checked&&(rdrole1.Checked
            ||rdrole0.Checked||rdrole3.Checked||rdrole5.Checked||rdrole6.Checked||rdrole2.Checked);
      }

      private void cha_CheckedChanged(object sender, System.EventArgs e)
      {
         
         setpasbox();
      }

      private void rdrole2_CheckedChanged(object sender, System.EventArgs e)
      {
         setpasbox();  
      }

      private void txPassword_KeyPress(object sender, KeyPressEventArgs e)
      {
      }

      private void txPassword_KeyDown(object sender, KeyEventArgs e)
      {

      }

      /// <summary>
      /// Two card-reader formats are recognised. Writing the stripped ID back raises this event
      /// again, but by then the text holds no delimiter, so neither branch matches a second time.
      /// </summary>
      private void txPassword_TextChanged(object sender, EventArgs e)
      {
         string strTemp = txPassword.Text;
         if (strTemp.StartsWith("%") && strTemp.EndsWith("?"))
         {
            ProcessCardId(ref strTemp);
            txPassword.Text = strTemp;
         }

         //For MSR IntelliScan ProSD
         //;10005%?;
         if (strTemp.StartsWith(";") && strTemp.Contains("?"))
         {
           ProcessCardIdNew(ref strTemp);
           txPassword.Text = strTemp;
         }
      }

      /// <summary>
      /// Splits on '%', '?' and ';' and keeps the second piece; for example ";10005%?;" splits into
      /// "", "10005", "", "", "" and yields "10005". The text always starts with a delimiter, so
      /// index 1 exists.
      /// </summary>
      public void ProcessCardIdNew(ref string strID)
      {
        string stSplit = "%?;";
        string[] spres = strID.Split(stSplit.ToCharArray());

        strID = spres[1];
        strID = strID.Replace("%", "");
        strID = strID.Replace("?", "");
      }

      /// <summary>
      /// Same steps as ProcessCardIdNew; for example "%1234?" splits into "", "1234", "" and yields
      /// "1234".
      /// </summary>
      public void ProcessCardId(ref string strID)
      {
        string stSplit = "%?;";
        string[] spres = strID.Split(stSplit.ToCharArray());

        strID = spres[1];
        strID = strID.Replace("%", "");
        strID = strID.Replace("?", "");
      }

      private void rdrole0_CheckedChanged(object sender, EventArgs e)
      {

      }

      private void rdrole3_CheckedChanged(object sender, EventArgs e)
      {
      }

   }


   /// <summary>
   /// Edits one existing employee. The base constructor builds the full layout first, and then this
   /// class relabels the accept button and resizes the form.
   /// </summary>
   public class frmEditEm : frmEmSet
   {
      /// <summary>
      /// The emdatatable row for staffid, looked up in init and read again in accept to tell the
      /// admin account apart.
      /// </summary>
      private DataRow myDataRow;
      private int staffid;
      private bool passflag;
      public frmEditEm(int staffid)
      {
         InitializeComponent();
         this.staffid = staffid;
      }

      private void InitializeComponent()
      {
         this.GroupBox2.SuspendLayout();
         this.gb1.SuspendLayout();
         this.GroupBox1.SuspendLayout();
         this.SuspendLayout();
	      // 
	      // bnAccept
	      // 
	      this.bnAccept.Text = "Confirm";
	      // 
	      // frmEditEm
         // 
         this.Load += new System.EventHandler(this.frmEditEm_Load);
         this.gb1.Size = new System.Drawing.Size(440, 72);
	      this.ClientSize = new System.Drawing.Size(1024, 768);
	      this.Name = "frmEditEm";
         this.GroupBox2.ResumeLayout(false);
         this.gb1.ResumeLayout(false);
         this.GroupBox1.ResumeLayout(false);
         this.ResumeLayout(false);
         this.PerformLayout();
      }

      /// <summary>
      /// Doubles backslashes and single quotes so a value can sit inside a quoted SQL literal, for
      /// example O'Brien becomes O''Brien. Null passes through unchanged.
      /// </summary>
      private static string SqlEscape(string value)
      {
         if (value == null)
            return value;
         return value.Replace("\\", "\\\\").Replace("'", "''");
      }

      /// <summary>
      /// Checks run in order and stop at the first failure: both names are required, then a
      /// password if the box is enabled.
      /// </summary>
      protected override void accept()
      {
         string fname = txfname.Text;
         string lname = txlname.Text;
         string pass = txPassword.Text;
         if(fname==string.Empty||lname==string.Empty)
         {
            MessageBox.Show("Name can not be empty");
            return;
         }
         if(txPassword.Enabled&&pass == string.Empty)
         {
            MessageBox.Show("password cannot be empty");
            return;
         }
		   // Rejects only when exactly one row has this password and that row is another
		   // employee's. If the match is this employee's own row, the second Select finds 1 and
		   // the save goes ahead.
		   if(txPassword.Enabled && CNN.emdatatable.Select("password='"+pass.Replace("'", "''")+"'").Length ==1 
            && CNN.emdatatable.Select("password='"+pass.Replace("'", "''")+"' and staffID="+staffid).Length ==0)
         {
            MessageBox.Show("This password has been used. Please Try another");
            return;
         }
         // Disabled once validation passes, and this class never enables it again, so a form
         // instance submits at most one update.
         bnAccept.Enabled = false;
         string phone= txPhone.Text;

         // The admin keeps the stored role. For anyone else, role starts at 0, which is also
         // Manager's value, since rdrole0 has no branch. Each later check overwrites it, so the
         // last checked button wins.
         int role=0;
         if(Convert.ToInt32(myDataRow["staffID"])==CNN.adminID)
            role = Convert.ToInt32(myDataRow["role"]);
         else
         {
            if(rdrole1.Checked)
               role=1;
            if(rdrole2.Checked)
               role=2;
            if(rdrole3.Checked)
               role=3;
            if(rdrole4.Checked)
               role=4;
            if(rdrole5.Checked)
               role=5;
            if(rdrole6.Checked)
               role=6;
            if(rdrole7.Checked)
               role=7;
         }
         bool gender = rdmale.Checked;
         IDbConnection cnn = null;
         cnn =GlobalLib.InitDB(CNN.GetConnectionString());
         // A disabled password box writes SQL null, so moving to Chef or Bartender or deactivating
         // clears the stored password.
         if(txPassword.Enabled)
            pass ="'"+SqlEscape(pass)+"'";
         else
            pass = "null";
         string endSql;
         // A null enddate marks an active account and now() ends it; init reads an account as
         // active only when enddate is null and a password exists.
         if(cha.Checked)
            endSql = "null";
         else
         {
            endSql = "now()";
         }
         try
         {
            string sql;
            if(Convert.ToInt32(myDataRow["staffID"])!=CNN.adminID)
            {
               // The bool gender is concatenated as True or False. Only this branch writes role
               // and enddate; the admin branch below leaves both unchanged.
               sql = "update employee set lname='" + SqlEscape(lname)+
                  "',fname='"+SqlEscape(fname)+"',phone='"+ SqlEscape(phone)+
                  "',gender="+gender+" ,role="+role+
                  ",comments='"+SqlEscape(txcomments.Text)+
                  "',password="+pass+", enddate="+endSql+" where staffid="+staffid;
               GlobalLib.UpdateDB(cnn, sql, null);
           
               if (cha.Checked==false)
               {
                  if (CNN.DeleEmployeeCardWhenDisableEmployee)
                  {
                     sql = "delete from employeecard where staffid=" + staffid;
                     GlobalLib.UpdateDB(cnn, sql, null);
                  }
               }

               lbconfirm.Text = "The information updated successfully!";

               // Reloads the cached table so later duplicate-password checks and Rows.Find see the
               // saved values.
               CommonBase.MainLib.loadEMtable(ref cnn);
            }
            else
            {
               sql = "update employee set lname='" + SqlEscape(lname)+
                  "',fname='"+SqlEscape(fname)+"',phone='"+ SqlEscape(phone)+
                  "',gender="+gender+" ,comments='"+SqlEscape(txcomments.Text)+
                  "',password=" + pass + " where staffid="+ CNN.adminID;
               GlobalLib.UpdateDB(cnn, sql, null);
                
               lbconfirm.Text = "The admin information updated successfully!";
               CommonBase.MainLib.loadEMtable(ref cnn);
            }
         }
         catch(Exception)
         {
            MessageBox.Show("Error in updating information!");
         }
         // Runs after success or a caught failure.
         cnn.Close();
      }

      /// <summary>
      /// Manager becomes selectable only for a logged-in session whose adminRole and adminID are
      /// both 0.
      /// </summary>
      protected override void init()
      {
         if(CNN.isLogin && CNN.adminRole==0 && CNN.adminID==0)
         {
            rdrole0.Enabled = true;
         }

         // Rows.Find needs a primary key on emdatatable; it returns null when no row matches
         // staffid.
         myDataRow=CNN.emdatatable.Rows.Find(staffid);
         if(myDataRow == null)
         {
            MessageBox.Show("staff not found");
            return;
         }
         txlname.Text = myDataRow["lname"].ToString();
         txfname.Text = myDataRow["fname"].ToString();
         txPhone.Text = myDataRow["phone"].ToString();
         txcomments.Text = myDataRow["comments"].ToString();
         if(myDataRow["enddate"].Equals(DBNull.Value) && !myDataRow["password"].Equals(DBNull.Value))
         {
            cha.Checked = true;
            txPassword.Text =myDataRow["password"].ToString();
         }
         else
         {
            cha.Checked = false;
            txPassword.Text = string.Empty;
         }
         if(Convert.ToBoolean(myDataRow["Gender"]))
            rdmale.Checked = true;
         else
            rdfemale.Checked = true;
         int role= Convert.ToInt32(myDataRow["role"]);
         // Role 0 disables the whole role group. Values outside 0 to 7 leave the designer default,
         // Waiter, checked.
         switch(role)
         {
            case 0:
               gb1.Enabled = false;
               break;
            case 1:
               rdrole1.Checked = true;
               break;
            case 2:
               rdrole2.Checked=true;
               break;
            case 3:
               rdrole3.Checked = true;
               break;
            case 4:
               rdrole4.Checked =true;
               break;
            case 5:
               rdrole5.Checked = true;
               break;
            case 6:
               rdrole6.Checked = true;
               break;
            case 7:
               rdrole7.Checked = true;
               break;
         }
		   // When adminID is 0, a role-0 row for anyone else gets the group back with Manager
		   // checked. The admin's own row has its active box locked, and its role re-selected,
		   // while a role-0 admin's group stays disabled.
		   if(Convert.ToInt32(myDataRow["role"])==0
            && CNN.adminID==0 && Convert.ToInt32(myDataRow["staffID"])!=CNN.adminID)
         {
            gb1.Enabled = true;
            rdrole0.Checked=true;
         }
         else if(Convert.ToInt32(myDataRow["staffID"])==CNN.adminID)
         {
            this.cha.Enabled = false;
            role = Convert.ToInt32(myDataRow["role"]);

            switch(role)
            {
               case 0:
                  rdrole0.Checked=true;
                  break;
               case 1:
                  rdrole1.Checked=true;
                  break;
               case 2:
                  rdrole2.Checked=true;
                  break;
               case 3:
                  rdrole3.Checked=true;
                  break;
               case 4:
                  rdrole4.Checked=true;
                  break;
               case 5:
                  rdrole5.Checked=true;
                  break;
               case 6:
                  rdrole6.Checked=true;
                  break;
               case 7:
                  rdrole7.Checked=true;
                  break;
            }
         }
      }

      private void frmEditEm_Load(object sender, EventArgs e)
      {
         
      }

      private void rdrole2_CheckedChanged(object sender, EventArgs e)
      {
      }
 
   }
}

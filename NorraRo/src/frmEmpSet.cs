/*
 * Base form for the employee screens, holding the name, phone, gender, role, active and password
 * controls. Its Load handler sizes the form, points the on-screen keyboard at the comments box and
 * then calls the virtual init; the Confirm button calls the virtual accept. Both are empty here,
 * for subclasses to fill. It also enables txPassword only for an active account with a password
 * role, strips card-reader framing typed into the password box, and sends keyboard input to
 * whichever text box last gained focus.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data.SqlClient;
namespace NorraRo
{
	//Summary description for frmEmpSet.
	public class frmEmpSet : System.Windows.Forms.Form
	{
	  /// <summary>
	  /// frmEditEmp writes a null end date when this is checked and now() when it is not.
	  /// </summary>
	  protected System.Windows.Forms.CheckBox cha;
		protected System.Windows.Forms.GroupBox GroupBox2;
		protected System.Windows.Forms.Label lbconfirm;
		protected System.Windows.Forms.GroupBox gb1;
		protected System.Windows.Forms.RadioButton rdrole7;
		protected System.Windows.Forms.RadioButton rdrole6;
		protected System.Windows.Forms.RadioButton rdrole5;
		protected System.Windows.Forms.RadioButton rdrole4;
		protected System.Windows.Forms.RadioButton rdrole3;
		protected System.Windows.Forms.RadioButton rdrole0;
		protected System.Windows.Forms.RadioButton rdrole1;
		protected System.Windows.Forms.RadioButton rdrole2;
		protected System.Windows.Forms.Button bnAccept;
		private System.Windows.Forms.Label lbpass;
		protected System.Windows.Forms.TextBox txPassword;
		protected System.Windows.Forms.TextBox txcomments;
		protected System.Windows.Forms.TextBox txPhone;
		protected System.Windows.Forms.TextBox txlname;
		protected System.Windows.Forms.TextBox txfname;
		private System.Windows.Forms.Label Label3;
		private System.Windows.Forms.Label Label2;
		private System.Windows.Forms.Label Label1;
		private System.Windows.Forms.Label lbname;
		private System.Windows.Forms.Button bnClose;
		protected System.Windows.Forms.GroupBox GroupBox1;
		protected System.Windows.Forms.RadioButton rdmale;
		protected System.Windows.Forms.RadioButton rdfemale;
		private System.Windows.Forms.CheckBox chkshowpw;
		protected System.Windows.Forms.RadioButton rdWaitress;
		private Button btKeyboard;
        private PosControl.Keyboard2 keyboard21;
		private System.ComponentModel.IContainer components = null;

		public frmEmpSet()
		{
			InitializeComponent();
		}

		private void bnClose_Click(object sender, System.EventArgs e)
		{
			Dispose();
		}
		protected virtual void accept()
		{
		}
		private void bnAccept_Click(object sender, System.EventArgs e)
		{
			accept();
		}
		protected virtual  void  init()
        {
        }
		private void frmNewem_Load(object sender,System.EventArgs e)
		{
		    // The form fills the configured window size less 10; in a portrait window the Close
		    // button moves left to 450.
		    Width =CNN.WinFormWidth-10;  
			Height = CNN.WinFormHeight - 10;
            if (CNN.WinFormWidth < CNN.WinFormHeight)
            {
                bnClose.Left = 450;
            }
            bnClose.Text = CNN.funcLang("Close");
			btKeyboard.Text = CNN.funcLang("Keyboard");
			keyboard21.InputControl = txcomments;
            // Called last, so a subclass's init works on a form that is already sized and can
            // override captions set above.
            init();
		}

	    public void setpasbox()
		{
			// Needs Active checked and one of roles 0, 1, 2, 3, 5, 6 or Waitress, so Chef and
			// Bartender never get a password. Only cha, rdrole2, rdrole4 and rdrole7 call this
			// method.
			txPassword.Enabled = (cha.Checked && (rdrole1.Checked|rdrole0.Checked|rdrole3.Checked|rdrole5.Checked|rdrole6.Checked|rdrole2.Checked|rdWaitress.Checked));
		}

		private void cha_CheckedChanged(object sender, System.EventArgs e)
		{
			setpasbox();
		}

		/// <summary>
		/// Wired to Delivery, Chef and Bartender; a radio button raises CheckedChanged when it is
		/// unchecked as well, so leaving any of these also runs setpasbox.
		/// </summary>
		private void rdrole2_CheckedChanged(object sender, System.EventArgs e)
		{
		  setpasbox();
		}

		private void txPassword_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
		}
		private void txPassword_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
		}
		private void txPassword_TextChanged(object sender, System.EventArgs e)
		{
			string strID = txPassword.Text;
			// Assigning Text re-enters this handler, but the stripped value no longer starts with
			// % or ;, so it stops there; the second test sees the already stripped value.
			if (strID.StartsWith("%") && strID.EndsWith("?"))
			{
				ProcessCardId(ref strID);
				txPassword.Text = strID;
			}
            if (strID.StartsWith(";") && strID.Contains("?"))
            {
                ProcessCardIdNew(ref strID);
                txPassword.Text = strID;
            }
		}
        public void ProcessCardIdNew(ref string strID)
        {
            string strDelDiv = "%?;";
            // Splitting on %, ? and ; puts the card field at index 1: ";5678?" gives "", "5678",
            // "" and keeps "5678".
            string[] arrary = strID.Split(strDelDiv.ToCharArray());
            strID = arrary[1];
            strID = strID.Replace("%", "");
            strID = strID.Replace("?", "");
        }
        public void ProcessCardId(ref string strID)
        {
            string strDelDiv = "%?;";
            // "%1234?" gives "", "1234", "" and keeps "1234"; anything after a further frame
            // character is dropped.
            string[] arrary = strID.Split(strDelDiv.ToCharArray());
            strID = arrary[1];
            strID = strID.Replace("%", "");
            strID = strID.Replace("?", "");
        }

		private void rdrole0_CheckedChanged(object sender, System.EventArgs e)
		{
		}

		private void rdrole3_CheckedChanged(object sender, System.EventArgs e)
		{

		}

		private void chkshowpw_CheckedChanged(object sender, System.EventArgs e)
		{
			if (chkshowpw.Checked)
			{
				// '\0' turns masking off, so the password shows as typed.
				txPassword.PasswordChar = '\0';
			}
			else
			{
					txPassword.PasswordChar = '*';
			}
		}

		private void txfname_Enter(object sender, EventArgs e)
		{
			// Each text box takes over the on-screen keyboard when it gains focus.
			keyboard21.InputControl = txfname;
		}

		private void txlname_Enter(object sender, EventArgs e)
		{
			keyboard21.InputControl = txlname;
		}

		private void txPhone_Enter(object sender, EventArgs e)
		{
			keyboard21.InputControl = txPhone;
		}

		private void txcomments_Enter(object sender, EventArgs e)
		{
			keyboard21.InputControl = txcomments;
		}

		private void txPassword_Enter(object sender, EventArgs e)
		{
			keyboard21.InputControl = txPassword;
		}

		private void btKeyboard_Click(object sender, EventArgs e)
		{
			keyboard21.Visible = !keyboard21.Visible;
			// Raises the keyboard above the fields it overlaps.
			keyboard21.BringToFront();
		}


		/// <param name="disposing">true if disposing and not finalizing; false otherwise</param>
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
		private void InitializeComponent()
		{
			this.cha = new System.Windows.Forms.CheckBox();
			this.GroupBox2 = new System.Windows.Forms.GroupBox();
			this.lbconfirm = new System.Windows.Forms.Label();
			this.gb1 = new System.Windows.Forms.GroupBox();
			this.rdWaitress = new System.Windows.Forms.RadioButton();
			this.rdrole7 = new System.Windows.Forms.RadioButton();
			this.rdrole6 = new System.Windows.Forms.RadioButton();
			this.rdrole5 = new System.Windows.Forms.RadioButton();
			this.rdrole4 = new System.Windows.Forms.RadioButton();
			this.rdrole3 = new System.Windows.Forms.RadioButton();
			this.rdrole0 = new System.Windows.Forms.RadioButton();
			this.rdrole1 = new System.Windows.Forms.RadioButton();
			this.rdrole2 = new System.Windows.Forms.RadioButton();
			this.bnAccept = new System.Windows.Forms.Button();
			this.lbpass = new System.Windows.Forms.Label();
			this.txPassword = new System.Windows.Forms.TextBox();
			this.txcomments = new System.Windows.Forms.TextBox();
			this.txPhone = new System.Windows.Forms.TextBox();
			this.txlname = new System.Windows.Forms.TextBox();
			this.txfname = new System.Windows.Forms.TextBox();
			this.Label3 = new System.Windows.Forms.Label();
			this.Label2 = new System.Windows.Forms.Label();
			this.Label1 = new System.Windows.Forms.Label();
			this.lbname = new System.Windows.Forms.Label();
			this.bnClose = new System.Windows.Forms.Button();
			this.GroupBox1 = new System.Windows.Forms.GroupBox();
			this.rdmale = new System.Windows.Forms.RadioButton();
			this.rdfemale = new System.Windows.Forms.RadioButton();
			this.chkshowpw = new System.Windows.Forms.CheckBox();
			this.btKeyboard = new System.Windows.Forms.Button();
			this.keyboard21 = new NorraRo.PosControl.Keyboard2();
			this.GroupBox2.SuspendLayout();
			this.gb1.SuspendLayout();
			this.GroupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// cha
			// 
			this.cha.Location = new System.Drawing.Point(64, 438);
			this.cha.Name = "cha";
			this.cha.Size = new System.Drawing.Size(142, 32);
			this.cha.TabIndex = 45;
			this.cha.Text = "Active Account";
			this.cha.CheckedChanged += new System.EventHandler(this.cha_CheckedChanged);
			// 
			// GroupBox2
			// 
			this.GroupBox2.Controls.Add(this.lbconfirm);
			this.GroupBox2.Location = new System.Drawing.Point(542, 30);
			this.GroupBox2.Name = "GroupBox2";
			this.GroupBox2.Size = new System.Drawing.Size(304, 344);
			this.GroupBox2.TabIndex = 44;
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
			// gb1
			// 
			this.gb1.Controls.Add(this.rdWaitress);
			this.gb1.Controls.Add(this.rdrole7);
			this.gb1.Controls.Add(this.rdrole6);
			this.gb1.Controls.Add(this.rdrole5);
			this.gb1.Controls.Add(this.rdrole4);
			this.gb1.Controls.Add(this.rdrole3);
			this.gb1.Controls.Add(this.rdrole0);
			this.gb1.Controls.Add(this.rdrole1);
			this.gb1.Controls.Add(this.rdrole2);
			this.gb1.Location = new System.Drawing.Point(61, 254);
			this.gb1.Name = "gb1";
			this.gb1.Size = new System.Drawing.Size(475, 80);
			this.gb1.TabIndex = 42;
			this.gb1.TabStop = false;
			this.gb1.Text = "Role";
			// 
			// rdWaitress
			// 
			this.rdWaitress.Location = new System.Drawing.Point(10, 42);
			this.rdWaitress.Name = "rdWaitress";
			this.rdWaitress.Size = new System.Drawing.Size(74, 32);
			this.rdWaitress.TabIndex = 33;
			this.rdWaitress.Text = "Waitress";
			// 
			// rdrole7
			// 
			this.rdrole7.Location = new System.Drawing.Point(251, 40);
			this.rdrole7.Name = "rdrole7";
			this.rdrole7.Size = new System.Drawing.Size(82, 32);
			this.rdrole7.TabIndex = 32;
			this.rdrole7.Text = "Bartender";
			this.rdrole7.CheckedChanged += new System.EventHandler(this.rdrole2_CheckedChanged);
			// 
			// rdrole6
			// 
			this.rdrole6.Location = new System.Drawing.Point(170, 40);
			this.rdrole6.Name = "rdrole6";
			this.rdrole6.Size = new System.Drawing.Size(72, 32);
			this.rdrole6.TabIndex = 31;
			this.rdrole6.Text = "Busboy";
			// 
			// rdrole5
			// 
			this.rdrole5.Location = new System.Drawing.Point(88, 40);
			this.rdrole5.Name = "rdrole5";
			this.rdrole5.Size = new System.Drawing.Size(72, 32);
			this.rdrole5.TabIndex = 30;
			this.rdrole5.Text = "Host";
			// 
			// rdrole4
			// 
			this.rdrole4.Location = new System.Drawing.Point(251, 16);
			this.rdrole4.Name = "rdrole4";
			this.rdrole4.Size = new System.Drawing.Size(56, 32);
			this.rdrole4.TabIndex = 29;
			this.rdrole4.Text = "Chef";
			this.rdrole4.CheckedChanged += new System.EventHandler(this.rdrole2_CheckedChanged);
			// 
			// rdrole3
			// 
			this.rdrole3.Location = new System.Drawing.Point(309, 16);
			this.rdrole3.Name = "rdrole3";
			this.rdrole3.Size = new System.Drawing.Size(80, 32);
			this.rdrole3.TabIndex = 27;
			this.rdrole3.Text = "Cashier";
			this.rdrole3.CheckedChanged += new System.EventHandler(this.rdrole3_CheckedChanged);
            // 
            // rdrole0
            // 
            this.rdrole0.Enabled = false;
			this.rdrole0.Location = new System.Drawing.Point(170, 16);
			this.rdrole0.Name = "rdrole0";
			this.rdrole0.Size = new System.Drawing.Size(72, 32);
			this.rdrole0.TabIndex = 26;
			this.rdrole0.Text = "Manager";
			this.rdrole0.CheckedChanged += new System.EventHandler(this.rdrole0_CheckedChanged);
			// 
			// rdrole1
			// 
			this.rdrole1.Checked = true;
			this.rdrole1.Location = new System.Drawing.Point(10, 16);
			this.rdrole1.Name = "rdrole1";
			this.rdrole1.Size = new System.Drawing.Size(72, 32);
			this.rdrole1.TabIndex = 24;
			this.rdrole1.TabStop = true;
			this.rdrole1.Text = "Waiter";
			// 
			// rdrole2
			// 
			this.rdrole2.Location = new System.Drawing.Point(90, 16);
			this.rdrole2.Name = "rdrole2";
			this.rdrole2.Size = new System.Drawing.Size(74, 32);
			this.rdrole2.TabIndex = 25;
			this.rdrole2.Text = "Delivery";
			this.rdrole2.CheckedChanged += new System.EventHandler(this.rdrole2_CheckedChanged);
			// 
			// bnAccept
			// 
			this.bnAccept.BackColor = System.Drawing.Color.BurlyWood;
			this.bnAccept.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.bnAccept.Font = new System.Drawing.Font("Microsoft Sans Serif", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bnAccept.Location = new System.Drawing.Point(109, 514);
			this.bnAccept.Name = "bnAccept";
			this.bnAccept.Size = new System.Drawing.Size(200, 97);
			this.bnAccept.TabIndex = 41;
			this.bnAccept.Text = "Register";
			this.bnAccept.UseVisualStyleBackColor = false;
			this.bnAccept.Click += new System.EventHandler(this.bnAccept_Click);
			// 
			// lbpass
			// 
			this.lbpass.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lbpass.Location = new System.Drawing.Point(61, 473);
			this.lbpass.Name = "lbpass";
			this.lbpass.Size = new System.Drawing.Size(80, 24);
			this.lbpass.TabIndex = 40;
			this.lbpass.Text = "Password";
			// 
			// txPassword
			// 
			this.txPassword.Enabled = false;
			this.txPassword.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.txPassword.Location = new System.Drawing.Point(157, 473);
			this.txPassword.Name = "txPassword";
			this.txPassword.PasswordChar = '*';
			this.txPassword.Size = new System.Drawing.Size(184, 26);
			this.txPassword.TabIndex = 39;
			this.txPassword.TextChanged += new System.EventHandler(this.txPassword_TextChanged);
			this.txPassword.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txPassword_KeyDown);
			this.txPassword.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txPassword_KeyPress);
			this.txPassword.Enter += new System.EventHandler(this.txPassword_Enter);
			// 
			// txcomments
			// 
			this.txcomments.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.txcomments.Location = new System.Drawing.Point(157, 350);
			this.txcomments.Multiline = true;
			this.txcomments.Name = "txcomments";
			this.txcomments.Size = new System.Drawing.Size(304, 82);
			this.txcomments.TabIndex = 34;
			this.txcomments.Enter += new System.EventHandler(this.txcomments_Enter);
			// 
			// txPhone
			// 
			this.txPhone.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.txPhone.Location = new System.Drawing.Point(157, 150);
			this.txPhone.Name = "txPhone";
			this.txPhone.Size = new System.Drawing.Size(184, 26);
			this.txPhone.TabIndex = 33;
			this.txPhone.Enter += new System.EventHandler(this.txPhone_Enter);
			// 
			// txlname
			// 
			this.txlname.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.txlname.Location = new System.Drawing.Point(157, 110);
			this.txlname.Name = "txlname";
			this.txlname.Size = new System.Drawing.Size(184, 26);
			this.txlname.TabIndex = 32;
			this.txlname.Enter += new System.EventHandler(this.txlname_Enter);
			// 
			// txfname
			// 
			this.txfname.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.txfname.Location = new System.Drawing.Point(157, 70);
			this.txfname.Name = "txfname";
			this.txfname.Size = new System.Drawing.Size(184, 26);
			this.txfname.TabIndex = 31;
			this.txfname.Enter += new System.EventHandler(this.txfname_Enter);
			// 
			// Label3
			// 
			this.Label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.Label3.Location = new System.Drawing.Point(61, 350);
			this.Label3.Name = "Label3";
			this.Label3.Size = new System.Drawing.Size(80, 24);
			this.Label3.TabIndex = 38;
			this.Label3.Text = "Introduction";
			// 
			// Label2
			// 
			this.Label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.Label2.Location = new System.Drawing.Point(61, 150);
			this.Label2.Name = "Label2";
			this.Label2.Size = new System.Drawing.Size(80, 24);
			this.Label2.TabIndex = 37;
			this.Label2.Text = "Phone #";
			// 
			// Label1
			// 
			this.Label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.Label1.Location = new System.Drawing.Point(61, 110);
			this.Label1.Name = "Label1";
			this.Label1.Size = new System.Drawing.Size(80, 24);
			this.Label1.TabIndex = 36;
			this.Label1.Text = "Last Name";
			// 
			// lbname
			// 
			this.lbname.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lbname.Location = new System.Drawing.Point(61, 70);
			this.lbname.Name = "lbname";
			this.lbname.Size = new System.Drawing.Size(80, 24);
			this.lbname.TabIndex = 35;
			this.lbname.Text = "First Name";
			// 
			// bnClose
			// 
			this.bnClose.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(128)))), ((int)(((byte)(255)))));
			this.bnClose.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.bnClose.Font = new System.Drawing.Font("Microsoft Sans Serif", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.bnClose.Location = new System.Drawing.Point(637, 514);
			this.bnClose.Name = "bnClose";
			this.bnClose.Size = new System.Drawing.Size(200, 97);
			this.bnClose.TabIndex = 30;
			this.bnClose.Text = "Close/Cancel";
			this.bnClose.UseVisualStyleBackColor = false;
			this.bnClose.Click += new System.EventHandler(this.bnClose_Click);
			// 
			// GroupBox1
			// 
			this.GroupBox1.Controls.Add(this.rdmale);
			this.GroupBox1.Controls.Add(this.rdfemale);
			this.GroupBox1.Location = new System.Drawing.Point(61, 190);
			this.GroupBox1.Name = "GroupBox1";
			this.GroupBox1.Size = new System.Drawing.Size(280, 56);
			this.GroupBox1.TabIndex = 43;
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
			// chkshowpw
			// 
			this.chkshowpw.AutoSize = true;
			this.chkshowpw.Location = new System.Drawing.Point(375, 473);
			this.chkshowpw.Name = "chkshowpw";
			this.chkshowpw.Size = new System.Drawing.Size(102, 16);
			this.chkshowpw.TabIndex = 46;
			this.chkshowpw.Text = "Show Password";
			this.chkshowpw.UseVisualStyleBackColor = true;
			this.chkshowpw.CheckedChanged += new System.EventHandler(this.chkshowpw_CheckedChanged);
			// 
			// btKeyboard
			// 
			this.btKeyboard.Location = new System.Drawing.Point(415, 147);
			this.btKeyboard.Name = "btKeyboard";
			this.btKeyboard.Size = new System.Drawing.Size(75, 29);
			this.btKeyboard.TabIndex = 143;
			this.btKeyboard.Text = "Keyb";
			this.btKeyboard.UseVisualStyleBackColor = true;
			this.btKeyboard.Click += new System.EventHandler(this.btKeyboard_Click);
			// 
			// keyboard21
			// 
			this.keyboard21.Location = new System.Drawing.Point(231, 182);
			this.keyboard21.Name = "keyboard21";
			this.keyboard21.Size = new System.Drawing.Size(749, 351);
			this.keyboard21.TabIndex = 144;
			this.keyboard21.Visible = false;
			// 
			// frmEmpSet
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(1008, 745);
			this.ControlBox = false;
			this.Controls.Add(this.btKeyboard);
			this.Controls.Add(this.keyboard21);
			this.Controls.Add(this.chkshowpw);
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
			this.Name = "frmEmpSet";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.Load += new System.EventHandler(this.frmNewem_Load);
			this.GroupBox2.ResumeLayout(false);
			this.gb1.ResumeLayout(false);
			this.GroupBox1.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}

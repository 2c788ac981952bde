/*
 * Lays out a borderless, maximized settings screen with multiline fields for three messages. They
 * are a welcome message, a message after a ticket prints and a message for items without a
 * description. A group box holds the picture fields. The text boxes start empty, and the Close
 * button closes the form.
 */
namespace NorraRo {
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data.OleDb;
using System.Configuration;



	/// <summary>
	/// Summary description for frmCustModeSetting.
	/// </summary>
	public class frmCustModeSetting : System.Windows.Forms.Form
	{
	   #region SysDesign,Code
		/// <summary>
		/// Controls added to this group are placed relative to the group box, not to the form.
		/// </summary>
		internal System.Windows.Forms.GroupBox gbCUST;
		internal System.Windows.Forms.TextBox txtPicType;
		internal System.Windows.Forms.Label lblPicType;
		internal System.Windows.Forms.TextBox txtPicLocation;
		internal System.Windows.Forms.Label lblPicLocation;
		internal System.Windows.Forms.TextBox txtWelcome;
		internal System.Windows.Forms.Label lblWelcome;
		internal System.Windows.Forms.TextBox txtThank;
		internal System.Windows.Forms.Label lblThank;
		internal System.Windows.Forms.Label lblPicSpeed;
		internal System.Windows.Forms.TextBox txtPicSpeed;
		internal System.Windows.Forms.Label lblDefSmPic;
		internal System.Windows.Forms.TextBox txtDefSmPic;
		internal System.Windows.Forms.Label lblDefLgPic;
		internal System.Windows.Forms.TextBox txtDefLgPic;
		/// <summary>
		/// This label and TextBox1 form the pair for the message shown for items that have no
		/// description.
		/// </summary>
		internal System.Windows.Forms.Label Label1;
		internal System.Windows.Forms.TextBox TextBox1;
		#endregion
		/// <summary>
		/// Save and Close share one font and size and sit at the bottom right of the 1036 by 780
		/// client area.
		/// </summary>
		internal System.Windows.Forms.Button btnClose;
		internal System.Windows.Forms.Button btnSave;

		private System.ComponentModel.Container components;

		public frmCustModeSetting()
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
			// Held components are only released when disposing is true. base.Dispose runs in both
			// cases.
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
			this.txtWelcome = new System.Windows.Forms.TextBox();
			this.Load += new System.EventHandler(this.frmCustModeSetting_Load);
			this.lblWelcome = new System.Windows.Forms.Label();
			this.btnClose = new System.Windows.Forms.Button();
			this.btnClose.Click += new System.EventHandler(this.Button1_Click);
			this.gbCUST = new System.Windows.Forms.GroupBox();
			this.txtDefLgPic = new System.Windows.Forms.TextBox();
			this.lblDefLgPic = new System.Windows.Forms.Label();
			this.txtDefSmPic = new System.Windows.Forms.TextBox();
			this.lblDefSmPic = new System.Windows.Forms.Label();
			this.txtPicSpeed = new System.Windows.Forms.TextBox();
			this.lblPicSpeed = new System.Windows.Forms.Label();
			this.txtPicType = new System.Windows.Forms.TextBox();
			this.lblPicType = new System.Windows.Forms.Label();
			this.txtPicLocation = new System.Windows.Forms.TextBox();
			this.lblPicLocation = new System.Windows.Forms.Label();
			this.txtThank = new System.Windows.Forms.TextBox();
			this.lblThank = new System.Windows.Forms.Label();
			this.Label1 = new System.Windows.Forms.Label();
			this.TextBox1 = new System.Windows.Forms.TextBox();
			this.btnSave = new System.Windows.Forms.Button();
			this.gbCUST.SuspendLayout();
			this.SuspendLayout();
			// 
			// txtWelcome
			// 
			this.txtWelcome.Location = new System.Drawing.Point(32, 48);
			this.txtWelcome.Multiline = true;
			this.txtWelcome.Name = "txtWelcome";
			this.txtWelcome.Size = new System.Drawing.Size(360, 144);
			this.txtWelcome.TabIndex = 0;
			this.txtWelcome.Text = "";
			// 
			// lblWelcome
			// 
			this.lblWelcome.Location = new System.Drawing.Point(32, 24);
			this.lblWelcome.Name = "lblWelcome";
			this.lblWelcome.Size = new System.Drawing.Size(352, 24);
			this.lblWelcome.TabIndex = 1;
			this.lblWelcome.Text = "Welcome Message:";
			// 
			// btnClose
			// 
			this.btnClose.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btnClose.Location = new System.Drawing.Point(816, 632);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(144, 80);
			this.btnClose.TabIndex = 2;
			this.btnClose.Text = "Close";
			// 
			// gbCUST
			// 
			this.gbCUST.Controls.Add(this.txtDefLgPic);
			this.gbCUST.Controls.Add(this.lblDefLgPic);
			this.gbCUST.Controls.Add(this.txtDefSmPic);
			this.gbCUST.Controls.Add(this.lblDefSmPic);
			this.gbCUST.Controls.Add(this.txtPicSpeed);
			this.gbCUST.Controls.Add(this.lblPicSpeed);
			this.gbCUST.Controls.Add(this.txtPicType);
			this.gbCUST.Controls.Add(this.lblPicType);
			this.gbCUST.Controls.Add(this.txtPicLocation);
			this.gbCUST.Controls.Add(this.lblPicLocation);
			this.gbCUST.Location = new System.Drawing.Point(520, 24);
			this.gbCUST.Name = "gbCUST";
			this.gbCUST.Size = new System.Drawing.Size(472, 168);
			this.gbCUST.TabIndex = 51;
			this.gbCUST.TabStop = false;
			this.gbCUST.Text = "Picture Setting";
			// 
			// txtDefLgPic
			// 
			this.txtDefLgPic.Location = new System.Drawing.Point(144, 120);
			this.txtDefLgPic.Name = "txtDefLgPic";
			this.txtDefLgPic.Size = new System.Drawing.Size(176, 20);
			this.txtDefLgPic.TabIndex = 9;
			this.txtDefLgPic.Text = "";
			// 
			// lblDefLgPic
			// 
			this.lblDefLgPic.Location = new System.Drawing.Point(8, 120);
			this.lblDefLgPic.Name = "lblDefLgPic";
			this.lblDefLgPic.Size = new System.Drawing.Size(120, 16);
			this.lblDefLgPic.TabIndex = 8;
			this.lblDefLgPic.Text = "Default Large Picture:";
			// 
			// txtDefSmPic
			// 
			this.txtDefSmPic.Location = new System.Drawing.Point(144, 96);
			this.txtDefSmPic.Name = "txtDefSmPic";
			this.txtDefSmPic.Size = new System.Drawing.Size(176, 20);
			this.txtDefSmPic.TabIndex = 7;
			this.txtDefSmPic.Text = "";
			// 
			// lblDefSmPic
			// 
			this.lblDefSmPic.Location = new System.Drawing.Point(8, 96);
			this.lblDefSmPic.Name = "lblDefSmPic";
			this.lblDefSmPic.Size = new System.Drawing.Size(120, 16);
			this.lblDefSmPic.TabIndex = 6;
			this.lblDefSmPic.Text = "Default Small Picture:";
			// 
			// txtPicSpeed
			// 
			this.txtPicSpeed.Location = new System.Drawing.Point(144, 72);
			this.txtPicSpeed.Name = "txtPicSpeed";
			this.txtPicSpeed.Size = new System.Drawing.Size(112, 20);
			this.txtPicSpeed.TabIndex = 5;
			this.txtPicSpeed.Text = "";
			// 
			// lblPicSpeed
			// 
			this.lblPicSpeed.Location = new System.Drawing.Point(8, 72);
			this.lblPicSpeed.Name = "lblPicSpeed";
			this.lblPicSpeed.Size = new System.Drawing.Size(120, 16);
			this.lblPicSpeed.TabIndex = 4;
			this.lblPicSpeed.Text = "Picture Move Speed:";
			// 
			// txtPicType
			// 
			this.txtPicType.Location = new System.Drawing.Point(144, 48);
			this.txtPicType.Name = "txtPicType";
			this.txtPicType.Size = new System.Drawing.Size(176, 20);
			this.txtPicType.TabIndex = 3;
			this.txtPicType.Text = "";
			// 
			// lblPicType
			// 
			this.lblPicType.Location = new System.Drawing.Point(8, 48);
			this.lblPicType.Name = "lblPicType";
			this.lblPicType.Size = new System.Drawing.Size(80, 24);
			this.lblPicType.TabIndex = 2;
			this.lblPicType.Text = "Picture Type:";
			// 
			// txtPicLocation
			// 
			this.txtPicLocation.Location = new System.Drawing.Point(144, 24);
			this.txtPicLocation.Name = "txtPicLocation";
			this.txtPicLocation.Size = new System.Drawing.Size(176, 20);
			this.txtPicLocation.TabIndex = 1;
			this.txtPicLocation.Text = "";
			// 
			// lblPicLocation
			// 
			this.lblPicLocation.Location = new System.Drawing.Point(8, 24);
			this.lblPicLocation.Name = "lblPicLocation";
			this.lblPicLocation.Size = new System.Drawing.Size(96, 24);
			this.lblPicLocation.TabIndex = 0;
			this.lblPicLocation.Text = "Picture Location:";
			// 
			// txtThank
			// 
			this.txtThank.Location = new System.Drawing.Point(32, 232);
			this.txtThank.Multiline = true;
			this.txtThank.Name = "txtThank";
			this.txtThank.Size = new System.Drawing.Size(360, 72);
			this.txtThank.TabIndex = 52;
			this.txtThank.Text = "";
			// 
			// lblThank
			// 
			this.lblThank.Location = new System.Drawing.Point(32, 208);
			this.lblThank.Name = "lblThank";
			this.lblThank.Size = new System.Drawing.Size(216, 24);
			this.lblThank.TabIndex = 53;
			this.lblThank.Text = "Messsage After Print Ticket:";
			// 
			// Label1
			// 
			this.Label1.Location = new System.Drawing.Point(32, 320);
			this.Label1.Name = "Label1";
			this.Label1.Size = new System.Drawing.Size(272, 24);
			this.Label1.TabIndex = 54;
			this.Label1.Text = "Message For No Description Item:";
			// 
			// TextBox1
			// 
			this.TextBox1.Location = new System.Drawing.Point(32, 344);
			this.TextBox1.Multiline = true;
			this.TextBox1.Name = "TextBox1";
			this.TextBox1.Size = new System.Drawing.Size(360, 80);
			this.TextBox1.TabIndex = 55;
			this.TextBox1.Text = "";
			// 
			// btnSave
			// 
			this.btnSave.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btnSave.Location = new System.Drawing.Point(600, 632);
			this.btnSave.Name = "btnSave";
			this.btnSave.Size = new System.Drawing.Size(144, 80);
			this.btnSave.TabIndex = 56;
			this.btnSave.Text = "Save";
			// 
			// frmCustModeSetting
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(1036, 780);
			this.Controls.Add(this.btnSave);
			this.Controls.Add(this.TextBox1);
			this.Controls.Add(this.Label1);
			this.Controls.Add(this.lblThank);
			this.Controls.Add(this.txtThank);
			this.Controls.Add(this.gbCUST);
			this.Controls.Add(this.btnClose);
			this.Controls.Add(this.lblWelcome);
			this.Controls.Add(this.txtWelcome);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "frmCustModeSetting";
			this.Text = "frmCustModeSetting";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.gbCUST.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// InitializeComponent wires this to btnClose.Click, despite the handler's name.
		/// </summary>
		private void Button1_Click(object sender, System.EventArgs e)
		{

			Close();


		}

		private void frmCustModeSetting_Load(object sender, System.EventArgs e)
		{
			
		}


	}

}

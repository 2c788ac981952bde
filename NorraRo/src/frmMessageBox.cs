/*
 * Modal message box: the caller sets Message, Caption and Style before showing it, and the Load
 * handler copies them into the label and title, picks OK or Yes/No buttons and passes the text to
 * Temp.tts. Closing calls Temp.ttsSkip.
 */
#pragma warning disable 109

using System;
using System.Drawing;
using System.Windows.Forms;

namespace NorraRo
{
	public class frmMessageBox : System.Windows.Forms.Form
	{
		private string _Info;
		private string _Caption;
		private System.Drawing.Color _backcolor;
		private System.ComponentModel.Container components;
		protected System.Windows.Forms.Label lblInfo;
		protected System.Windows.Forms.Button btnYes;
		protected System.Windows.Forms.Button btnNo;
		protected System.Windows.Forms.Button btnOK;
		protected System.Windows.Forms.PictureBox PictureBox1;
		public byte sp_Style = 1;
		public frmMessageBox()
		{
			_backcolor = System.Drawing.Color.Blue;
			InitializeComponent();
		}

		protected override void Dispose(bool disposing)
		{
			if(disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		[System.Diagnostics.DebuggerStepThrough]
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmMessageBox));
			this.lblInfo = new System.Windows.Forms.Label();
			this.Load += new System.EventHandler(this.frmMessageBox_Load);
		    this.Closing += new System.ComponentModel.CancelEventHandler(this.frmMessageBox_Closing);
            this.btnYes = new System.Windows.Forms.Button();
            this.btnNo = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnOK.Click += new EventHandler(btnOK_Click);
            this.PictureBox1 = new System.Windows.Forms.PictureBox();
			this.SuspendLayout();
			// 
			// lblInfo
			// 
			this.lblInfo.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblInfo.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
			this.lblInfo.Location = new System.Drawing.Point(152, 16);
			this.lblInfo.Name = "lblInfo";
			this.lblInfo.Size = new System.Drawing.Size(432, 144);
			this.lblInfo.TabIndex = 0;
			this.lblInfo.Text = "message";
			this.lblInfo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;

			// 
			// btnYes
			// 
			this.btnYes.BackColor = System.Drawing.Color.Yellow;
			this.btnYes.DialogResult = System.Windows.Forms.DialogResult.Yes;
			this.btnYes.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnYes.Location = new System.Drawing.Point(136, 200);
			this.btnYes.Name = "btnYes";
			this.btnYes.Size = new System.Drawing.Size(96, 56);
			this.btnYes.TabIndex = 1;
			this.btnYes.Text = "Yes";

			// 
			// btnNo
			// 
			this.btnNo.BackColor = System.Drawing.Color.LimeGreen;
			this.btnNo.DialogResult = System.Windows.Forms.DialogResult.No;
			this.btnNo.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnNo.Location = new System.Drawing.Point(368, 200);
			this.btnNo.Name = "btnNo";
			this.btnNo.Size = new System.Drawing.Size(104, 56);
			this.btnNo.TabIndex = 2;
			this.btnNo.Text = "No";


			// 
			// btnOK
			// 
			this.btnOK.BackColor = System.Drawing.Color.Tomato;
			this.btnOK.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnOK.Location = new System.Drawing.Point(256, 200);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(96, 56);
			this.btnOK.TabIndex = 3;
			this.btnOK.Text = "OK";
			this.btnOK.Visible = false;

			// 
			// PictureBox1
			// 
			this.PictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("PictureBox1.Image")));
			this.PictureBox1.Location = new System.Drawing.Point(8, 16);
			this.PictureBox1.Name = "PictureBox1";
			this.PictureBox1.Size = new System.Drawing.Size(128, 128);
			this.PictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.PictureBox1.TabIndex = 4;
			this.PictureBox1.TabStop = false;

			// 
			// frmMessageBox
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(8, 19);
			this.BackColor = System.Drawing.SystemColors.Control;
			this.ClientSize = new System.Drawing.Size(608, 286);
			this.Controls.Add(this.PictureBox1);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnNo);
			this.Controls.Add(this.btnYes);
			this.Controls.Add(this.lblInfo);
			this.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
			this.FormBorderStyle = FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmMessageBox";
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterScreen;
			this.Text = "frmMessageBox";
			this.ResumeLayout(false);

		}

		public byte Style
		{
			get 
			{ 
				return sp_Style;
			} 
			set
			{
				sp_Style = value;
			}
		}

		/// <summary>
		/// Only stored; the label is filled on load, so setting this after the form is shown
		/// changes nothing on screen.
		/// </summary>
		public string Message
		{
			set 
			{ 
				_Info = value;
			} 
		}
		public Color FormBackcolor
		{
			set 
			{ 
			} 
		}

		public string Caption
		{
			set 
			{ 
				_Caption = value;
			} 
		}

		private void frmMessageBox_Load(object sender, System.EventArgs e)
		{
			onformload();
		}

        protected virtual void onformload()        {
			lblInfo.Text = _Info;
			this.Text = _Caption;
			// Style 0 shows OK alone; any other value, including the default 1, shows Yes and No.
			if (sp_Style == 0)
			{
				ShowOK(true);
			}
			else
			{
				ShowOK(false);
            }

            Temp.tts(lblInfo.Text, Temp.mary);
        }

        private void ShowOK(bool b)
		{
			this.btnOK.Visible = b;
			this.btnYes.Visible = !b;
			this.btnNo.Visible = !b;
		}

		/// <summary>
		/// btnOK has no DialogResult set here, so it closes the form itself.
		/// </summary>
		private void btnOK_Click(object sender, System.EventArgs e)
		{
			Close();
		}

        private void frmMessageBox_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            Temp.ttsSkip();
        }
	}
}

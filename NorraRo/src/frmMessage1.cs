/*
 * Shows a titled message dialog whose Done button closes it, and because Done is both the accept
 * and cancel button, Enter and Escape close it too. Loading the form starts a one-second timer.
 * When auto-close is on, each tick shows a countdown in the label, and the form closes once the
 * counter reaches zero.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Threading;

namespace NorraRo
{
	public class frmMessage1 : System.Windows.Forms.Form
	{
		private System.ComponentModel.Container components;
		internal System.Windows.Forms.Label lbMessage;
		internal System.Windows.Forms.Timer TimerSwipe;
		internal System.Windows.Forms.Button btDone;
		public  string	msgLine;
		public	bool	autoClose;
		public	int		counter;


		/// <summary>
		/// This constructor leaves autoClose false and msgLine null, so the form keeps the
		/// placeholder text and waits for Done.
		/// </summary>
		public frmMessage1()
		{
			InitializeComponent();
		}
		protected override void Dispose(bool disposing)
		{
			if(disposing)
			{
				if(components != null)
					components.Dispose();
			}
			base.Dispose(disposing);
		}

		[System.Diagnostics.DebuggerStepThrough()]
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.Load += new System.EventHandler(this.frmMessage_Load);
			this.Leave += new System.EventHandler(this.frmMessage_Leave);
			this.lbMessage = new System.Windows.Forms.Label();
			this.TimerSwipe = new System.Windows.Forms.Timer(this.components);
			this.TimerSwipe.Tick += new System.EventHandler(this.TimerSwipe_Tick);
			this.btDone = new System.Windows.Forms.Button();
			this.btDone.Click += new System.EventHandler(this.btDone_Click);
			this.SuspendLayout();
			//lbMessage
			this.lbMessage.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lbMessage.ForeColor = System.Drawing.Color.RoyalBlue;
			this.lbMessage.Location = new System.Drawing.Point(24, 24);
			this.lbMessage.Name = "lbMessage";
			this.lbMessage.Size = new System.Drawing.Size(384, 64);
			this.lbMessage.TabIndex = 4;
			this.lbMessage.Text = "Message";
			this.lbMessage.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			//TimerSwipe
			this.TimerSwipe.Interval = 1000;
			//btDone
			this.btDone.BackColor = System.Drawing.Color.BurlyWood;
			this.btDone.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btDone.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btDone.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btDone.ForeColor = System.Drawing.SystemColors.ControlText;
			this.btDone.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.btDone.Location = new System.Drawing.Point(120, 112);
			this.btDone.Name = "btDone";
			this.btDone.Size = new System.Drawing.Size(192, 32);
			this.btDone.TabIndex = 6;
			this.btDone.TabStop = false;
			this.btDone.Text = "Done";
			// frmMessage
			this.AcceptButton = this.btDone;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.btDone;
			this.ClientSize = new System.Drawing.Size(432, 166);
			this.ControlBox = false;
			this.Controls.Add(this.btDone);
			this.Controls.Add(this.lbMessage);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
			this.Name = "frmMessage";
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Message";
			this.ResumeLayout(false);
		}
		/// <summary>
		/// seconds is where the countdown starts. It only takes effect when bAutoClose is true.
		/// </summary>
		public frmMessage1( string titleMessage, string LineMessage, bool bAutoClose, int seconds )
		{
			InitializeComponent();
			// InitializeComponent sets Text to "Message", so the title must be assigned after it
			// or it would be overwritten.
			this.Text	= titleMessage;
			this.msgLine = LineMessage;
			this.autoClose = bAutoClose;
			this.counter = seconds;
		}

		private void frmMessage_Load(object sender, System.EventArgs e)
		{
			// A null message keeps the designer's placeholder text.
			if(msgLine != null)
				lbMessage.Text = msgLine;
			TimerSwipe.Enabled = true;

		}

		private void TimerSwipe_Tick(object sender, System.EventArgs e)
		{
			// Without autoClose the ticks do nothing, and only Done or the Enter/Escape keys close
			// the form.
			if(autoClose)
			{
				// A counter of zero or less closes the form on the first tick. Starting at 3, the
				// label shows 3, 2 and 1, then the form closes.
				if(counter > 0)
				{
					lbMessage.Text = msgLine + " Closing in " + counter + " seconds.";
					// Update repaints the label now, before the thread sleeps.
					this.Update();
					counter--;
					System.Threading.Thread.Sleep(1000);
				}
				else
					Close();
			}
		}

		private void frmMessage_Leave(object sender, System.EventArgs e)
		{
			TimerSwipe.Enabled = false;

		}

		private void btDone_Click(object sender, System.EventArgs e)
		{
			Close();
		}

	}
}

/*
 * Shows a fixed message and a growing row of dots while a caller waits. Load starts a one-second
 * UI timer whose ticks show one of the overlapping dot labels at a time, advancing the shared flag
 * counter. The timer is disposed when the form closes.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace NorraRo
{
	/// <summary>
	/// Wait dialog shown while the payment terminal is processing.
	/// </summary>
	public class WaitForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.PictureBox pictureBox1;
		/// <summary>
		/// Public so callers can replace the main message text.
		/// </summary>
		public System.Windows.Forms.Label Info0;
		private System.Windows.Forms.Label Info1;
		private System.Windows.Forms.Label Info2;
		private System.Windows.Forms.Label Info3;
		private System.Windows.Forms.Label Info4;
		private System.Windows.Forms.Label Info5;
		/// <summary>
		/// Has no text at design time; public so outside code can write a status line above the
		/// message.
		/// </summary>
		public System.Windows.Forms.Label lbECRstatus;

		/// <summary>
		/// Which dot label the next tick shows, cycling 1 to 5; any other value makes ticks do
		/// nothing.
		/// </summary>
		private int flag = 1;

		public WaitForm()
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
				// Only designer-added components land here; the load-time timer is not among them.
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WaitForm));
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.Info0 = new System.Windows.Forms.Label();
            this.Info1 = new System.Windows.Forms.Label();
            this.Info2 = new System.Windows.Forms.Label();
            this.Info3 = new System.Windows.Forms.Label();
            this.Info4 = new System.Windows.Forms.Label();
            this.Info5 = new System.Windows.Forms.Label();
            this.lbECRstatus = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(13, 11);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(94, 73);
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            // 
            // Info0
            // 
            this.Info0.AllowDrop = true;
            this.Info0.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Info0.Location = new System.Drawing.Point(125, 32);
            this.Info0.Name = "Info0";
            this.Info0.Size = new System.Drawing.Size(233, 28);
            this.Info0.TabIndex = 1;
            this.Info0.Text = "POSLink Is Processing, Please Wait";
            this.Info0.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // Info1
            // 
            this.Info1.AllowDrop = true;
            this.Info1.Font = new System.Drawing.Font("Microsoft Sans Serif", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Info1.Location = new System.Drawing.Point(135, 54);
            this.Info1.Name = "Info1";
            this.Info1.Size = new System.Drawing.Size(34, 30);
            this.Info1.TabIndex = 0;
            this.Info1.Text = "..";
            this.Info1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Info2
            // 
            this.Info2.Font = new System.Drawing.Font("Microsoft Sans Serif", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Info2.Location = new System.Drawing.Point(135, 54);
            this.Info2.Name = "Info2";
            this.Info2.Size = new System.Drawing.Size(50, 30);
            this.Info2.TabIndex = 2;
            this.Info2.Text = "....";
            // 
            // Info3
            // 
            this.Info3.Font = new System.Drawing.Font("Microsoft Sans Serif", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Info3.Location = new System.Drawing.Point(135, 54);
            this.Info3.Name = "Info3";
            this.Info3.Size = new System.Drawing.Size(78, 30);
            this.Info3.TabIndex = 3;
            this.Info3.Text = ".......";
            // 
            // Info4
            // 
            this.Info4.Font = new System.Drawing.Font("Microsoft Sans Serif", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Info4.Location = new System.Drawing.Point(135, 54);
            this.Info4.Name = "Info4";
            this.Info4.Size = new System.Drawing.Size(142, 30);
            this.Info4.TabIndex = 4;
            this.Info4.Text = "..............";
            // 
            // Info5
            // 
            this.Info5.Font = new System.Drawing.Font("Microsoft Sans Serif", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Info5.Location = new System.Drawing.Point(135, 54);
            this.Info5.Name = "Info5";
            this.Info5.Size = new System.Drawing.Size(204, 30);
            this.Info5.TabIndex = 5;
            this.Info5.Text = ".....................";
            // 
            // lbECRstatus
            // 
            this.lbECRstatus.AllowDrop = true;
            this.lbECRstatus.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbECRstatus.Location = new System.Drawing.Point(125, 4);
            this.lbECRstatus.Name = "lbECRstatus";
            this.lbECRstatus.Size = new System.Drawing.Size(233, 28);
            this.lbECRstatus.TabIndex = 6;
            this.lbECRstatus.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // WaitForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(361, 95);
            this.ControlBox = false;
            this.Controls.Add(this.lbECRstatus);
            this.Controls.Add(this.Info5);
            this.Controls.Add(this.Info4);
            this.Controls.Add(this.Info3);
            this.Controls.Add(this.Info2);
            this.Controls.Add(this.Info1);
            this.Controls.Add(this.Info0);
            this.Controls.Add(this.pictureBox1);
            this.MaximumSize = new System.Drawing.Size(377, 111);
            this.MinimumSize = new System.Drawing.Size(377, 111);
            this.Name = "WaitForm";
            this.Load += new System.EventHandler(this.WaitForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// All five dot labels share one position with growing widths, so showing exactly one per
		/// tick makes the dots grow, five one-second steps per cycle.
		/// </summary>
		public void timer_Tick(object sender,System.EventArgs e)
		{
			// Example trace: with flag at 3, Info3 alone becomes visible and flag moves to 4;
			// after the flag 5 branch it wraps back to 1.
			if(flag == 1)
			{
				Info1.Visible = true;
				Info2.Visible = false;
				Info3.Visible = false;
				Info4.Visible = false;
				Info5.Visible = false;
				flag = 2;
			}
			else if(flag == 2)
			{
				Info1.Visible = false;
				Info2.Visible = true;
				Info3.Visible = false;
				Info4.Visible = false;
				Info5.Visible = false;
				flag = 3;
			}
			else if(flag == 3)
			{
				Info1.Visible = false;
				Info2.Visible = false;
				Info3.Visible = true;
				Info4.Visible = false;
				Info5.Visible = false;
				flag = 4;
			}
			else if(flag == 4)
			{
				Info1.Visible = false;
				Info2.Visible = false;
				Info3.Visible = false;
				Info4.Visible = true;
				Info5.Visible = false;
				flag = 5;
			}
			else if(flag == 5)
			{
				Info1.Visible = false;
				Info2.Visible = false;
				Info3.Visible = false;
				Info4.Visible = false;
				Info5.Visible = true;
				flag = 1;
			}

		}

		private void WaitForm_Load(object sender, System.EventArgs e)
		{
			// This timer ticks on the UI thread, so the handler may touch labels directly. Until
			// the first tick, no dot label is hidden.
			System.Windows.Forms.Timer timer1=new System.Windows.Forms.Timer();
			timer1.Interval = 1000;
			// The handler is attached before the timer is enabled, so no tick can fire unhandled.
			timer1.Tick += new System.EventHandler(this.timer_Tick);
			timer1.Enabled = true;
			// Disposing stops the timer, which Dispose(bool) would not reach because it is not
			// held in components.
			this.FormClosed += delegate { timer1.Dispose(); };
		}

	}
}

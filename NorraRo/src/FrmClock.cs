/*
 * Shows a small dialog for choosing a time of day as hour, minutes, seconds and AM or PM, with up
 * and down buttons above and below each box. Button handlers rewrite box text, and each numeric
 * box's TextChanged handler then clamps and reformats whatever lands there, whether typed or set
 * by a button. The chosen time is not kept on the form but written to the shared CNN.TimeString,
 * which is cleared on load, filled by Confirm and cleared by Close. A static Default gives one
 * reusable instance that is dropped when it closes.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows.Forms;
using System.Drawing;

namespace NorraRo
{
	public class FrmClock : System.Windows.Forms.Form
	{
		public FrmClock()
		{
			InitializeComponent();
			// Only the first instance is kept as the default. Forms made with new after that are
			// not tracked.
			if (defaultInstance == null) {
				defaultInstance = this;
				FormClosed += defaultInstance_FormClosed;
			}
		}
		
		#region Default Instance

		/// <summary>
		/// Holds the form returned by Default; it is set by the first constructor call and reset to
		/// null by the FormClosed handler.
		/// </summary>
		private static FrmClock defaultInstance;

		/// <summary>
		/// Builds the form lazily on first read, so callers can show it and later read TimeS
		/// without keeping their own reference; a read after the form has closed yields a fresh
		/// form rather than the closed one.
		/// </summary>
		public static FrmClock Default {
			get {
				if (defaultInstance == null) {
					defaultInstance = new FrmClock();
					// The reset handler is attached here and in the constructor, so the default is
					// cleared when it closes.
					defaultInstance.FormClosed += defaultInstance_FormClosed;
				}
				
				return defaultInstance;
			}
			
		}
		
		private static void defaultInstance_FormClosed(object sender, FormClosedEventArgs e)
		{
			// After a close, the next read of Default builds a new form with the designer values.
			defaultInstance = null;
		}
		#endregion
		
		//Form overrides dispose to clean up the component list.
		[System.Diagnostics.DebuggerNonUserCode()]
		protected override void Dispose(bool disposing)
		{
			// Managed members are only touched when disposing is true, since the finalizer path
			// passes false.
			if (disposing) {
				if ((components != null)) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		
		//Required by the Windows Form Designer 
		internal System.Windows.Forms.TextBox boxHour;
		internal System.Windows.Forms.TextBox BoxMin;
		internal System.Windows.Forms.TextBox boxSec;
		internal System.Windows.Forms.TextBox boxAP;
		internal System.Windows.Forms.Button bnHPlus;
		internal System.Windows.Forms.Button bnHMinus;
		internal System.Windows.Forms.Button bnMPlus1;
		internal System.Windows.Forms.Button bnSPlus1;
		internal System.Windows.Forms.Button bnMMinus1;
		internal System.Windows.Forms.Button bnSMinus1;
		internal System.Windows.Forms.Button bnMMinus2;
		internal System.Windows.Forms.Button bnSMinus2;
		internal System.Windows.Forms.Button bnMPlus2;
		internal System.Windows.Forms.Button bnSPlus2;
		internal System.Windows.Forms.Button bnAM;
		internal System.Windows.Forms.Button bnPM;
		internal System.Windows.Forms.Button Button12;
		internal System.Windows.Forms.Button Button13;

		//NOTE: The following procedure is required by the Windows Form Designer
		//It can be modified using the Windows Form Designer.  
		//Do not modify it using the code editor.
		[System.Diagnostics.DebuggerStepThrough()]
		private void InitializeComponent()
		{
			this.boxHour = new System.Windows.Forms.TextBox();
			this.BoxMin = new System.Windows.Forms.TextBox();
			this.boxSec = new System.Windows.Forms.TextBox();
			this.boxAP = new System.Windows.Forms.TextBox();
			this.bnHPlus = new System.Windows.Forms.Button();
			this.bnHMinus = new System.Windows.Forms.Button();
			this.bnMPlus1 = new System.Windows.Forms.Button();
			this.bnSPlus1 = new System.Windows.Forms.Button();
			this.bnMMinus1 = new System.Windows.Forms.Button();
			this.bnSMinus1 = new System.Windows.Forms.Button();
			this.bnMMinus2 = new System.Windows.Forms.Button();
			this.bnSMinus2 = new System.Windows.Forms.Button();
			this.bnMPlus2 = new System.Windows.Forms.Button();
			this.bnSPlus2 = new System.Windows.Forms.Button();
			this.bnAM = new System.Windows.Forms.Button();
			this.bnPM = new System.Windows.Forms.Button();
			this.Button12 = new System.Windows.Forms.Button();
			this.Button13 = new System.Windows.Forms.Button();
			this.SuspendLayout();
			//
			//boxHour
			//
			this.boxHour.Font = new System.Drawing.Font("Microsoft Sans Serif", 20f);
			this.boxHour.Location = new System.Drawing.Point(54, 76);
			this.boxHour.Name = "boxHour";
			this.boxHour.Size = new System.Drawing.Size(79, 38);
			this.boxHour.TabIndex = 0;
			this.boxHour.Text = "06";
			this.boxHour.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.boxHour.TextChanged += new System.EventHandler(boxHour_TextChanged);
			//
			//BoxMin
			//
			this.BoxMin.Font = new System.Drawing.Font("Microsoft Sans Serif", 20f);
			this.BoxMin.Location = new System.Drawing.Point(139, 76);
			this.BoxMin.Name = "BoxMin";
			this.BoxMin.Size = new System.Drawing.Size(80, 38);
			this.BoxMin.TabIndex = 1;
			this.BoxMin.Text = "00";
			this.BoxMin.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.BoxMin.TextChanged += new System.EventHandler(BoxMin_TextChanged);
			//
			//boxSec
			//
			this.boxSec.Font = new System.Drawing.Font("Microsoft Sans Serif", 20f);
			this.boxSec.Location = new System.Drawing.Point(225, 76);
			this.boxSec.Name = "boxSec";
			this.boxSec.Size = new System.Drawing.Size(80, 38);
			this.boxSec.TabIndex = 2;
			this.boxSec.Text = "00";
			this.boxSec.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.boxSec.TextChanged += new System.EventHandler(boxSec_TextChanged);
			//
			//boxAP
			//
			this.boxAP.Font = new System.Drawing.Font("Microsoft Sans Serif", 20f);
			this.boxAP.Location = new System.Drawing.Point(311, 76);
			this.boxAP.Name = "boxAP";
			this.boxAP.Size = new System.Drawing.Size(80, 38);
			this.boxAP.TabIndex = 3;
			this.boxAP.Text = "AM";
			this.boxAP.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			//
			//bnHPlus
			//
			this.bnHPlus.BackColor = System.Drawing.Color.Lime;
			this.bnHPlus.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.bnHPlus.Font = new System.Drawing.Font("Microsoft Sans Serif", 16f, System.Drawing.FontStyle.Bold);
			this.bnHPlus.Location = new System.Drawing.Point(68, 38);
			this.bnHPlus.Name = "bnHPlus";
			this.bnHPlus.Size = new System.Drawing.Size(50, 32);
			this.bnHPlus.TabIndex = 4;
			this.bnHPlus.Text = "▲";
			this.bnHPlus.UseVisualStyleBackColor = false;
			this.bnHPlus.Click += new System.EventHandler(bnHPlus_Click);
			//
			//bnHMinus
			//
			this.bnHMinus.BackColor = System.Drawing.Color.OrangeRed;
			this.bnHMinus.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.bnHMinus.Cursor = System.Windows.Forms.Cursors.IBeam;
			this.bnHMinus.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.bnHMinus.Font = new System.Drawing.Font("Microsoft Sans Serif", 16f, System.Drawing.FontStyle.Bold);
			this.bnHMinus.Location = new System.Drawing.Point(68, 116);
			this.bnHMinus.Name = "bnHMinus";
			this.bnHMinus.Size = new System.Drawing.Size(50, 32);
			this.bnHMinus.TabIndex = 5;
			this.bnHMinus.Text = "▼";
			this.bnHMinus.UseVisualStyleBackColor = false;
			this.bnHMinus.Click += new System.EventHandler(bnHMinus_Click);
			//
			//bnMPlus1
			//
			this.bnMPlus1.BackColor = System.Drawing.Color.Lime;
			this.bnMPlus1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.bnMPlus1.Font = new System.Drawing.Font("Microsoft Sans Serif", 16f, System.Drawing.FontStyle.Bold);
			this.bnMPlus1.Location = new System.Drawing.Point(139, 38);
			this.bnMPlus1.Name = "bnMPlus1";
			this.bnMPlus1.Size = new System.Drawing.Size(38, 32);
			this.bnMPlus1.TabIndex = 6;
			this.bnMPlus1.Text = "▲";
			this.bnMPlus1.UseVisualStyleBackColor = false;
			this.bnMPlus1.Click += new System.EventHandler(bnMPlus1_Click);
			//
			//bnSPlus1
			//
			this.bnSPlus1.BackColor = System.Drawing.Color.Lime;
			this.bnSPlus1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.bnSPlus1.Font = new System.Drawing.Font("Microsoft Sans Serif", 16f, System.Drawing.FontStyle.Bold);
			this.bnSPlus1.Location = new System.Drawing.Point(225, 38);
			this.bnSPlus1.Name = "bnSPlus1";
			this.bnSPlus1.Size = new System.Drawing.Size(38, 32);
			this.bnSPlus1.TabIndex = 7;
			this.bnSPlus1.Text = "▲";
			this.bnSPlus1.UseVisualStyleBackColor = false;
			this.bnSPlus1.Click += new System.EventHandler(bnSPlus1_Click);
			//
			//bnMMinus1
			//
			this.bnMMinus1.BackColor = System.Drawing.Color.OrangeRed;
			this.bnMMinus1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.bnMMinus1.Font = new System.Drawing.Font("Microsoft Sans Serif", 16f, System.Drawing.FontStyle.Bold);
			this.bnMMinus1.Location = new System.Drawing.Point(139, 116);
			this.bnMMinus1.Name = "bnMMinus1";
			this.bnMMinus1.Size = new System.Drawing.Size(38, 32);
			this.bnMMinus1.TabIndex = 8;
			this.bnMMinus1.Text = "▼";
			this.bnMMinus1.UseVisualStyleBackColor = false;
			this.bnMMinus1.Click += new System.EventHandler(bnMMinus1_Click);
			//
			//bnSMinus1
			//
			this.bnSMinus1.BackColor = System.Drawing.Color.OrangeRed;
			this.bnSMinus1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.bnSMinus1.Font = new System.Drawing.Font("Microsoft Sans Serif", 16f, System.Drawing.FontStyle.Bold);
			this.bnSMinus1.Location = new System.Drawing.Point(225, 116);
			this.bnSMinus1.Name = "bnSMinus1";
			this.bnSMinus1.Size = new System.Drawing.Size(38, 32);
			this.bnSMinus1.TabIndex = 9;
			this.bnSMinus1.Text = "▼";
			this.bnSMinus1.UseVisualStyleBackColor = false;
			this.bnSMinus1.Click += new System.EventHandler(bnSMinus1_Click);
			//
			//bnMMinus2
			//
			this.bnMMinus2.BackColor = System.Drawing.Color.OrangeRed;
			this.bnMMinus2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.bnMMinus2.Font = new System.Drawing.Font("Microsoft Sans Serif", 16f, System.Drawing.FontStyle.Bold);
			this.bnMMinus2.Location = new System.Drawing.Point(181, 116);
			this.bnMMinus2.Name = "bnMMinus2";
			this.bnMMinus2.Size = new System.Drawing.Size(38, 32);
			this.bnMMinus2.TabIndex = 10;
			this.bnMMinus2.Text = "▼";
			this.bnMMinus2.UseVisualStyleBackColor = false;
			this.bnMMinus2.Click += new System.EventHandler(bnMMinus2_Click);
			//
			//bnSMinus2
			//
			this.bnSMinus2.BackColor = System.Drawing.Color.OrangeRed;
			this.bnSMinus2.Cursor = System.Windows.Forms.Cursors.Default;
			this.bnSMinus2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.bnSMinus2.Font = new System.Drawing.Font("Microsoft Sans Serif", 16f, System.Drawing.FontStyle.Bold);
			this.bnSMinus2.Location = new System.Drawing.Point(267, 116);
			this.bnSMinus2.Name = "bnSMinus2";
			this.bnSMinus2.Size = new System.Drawing.Size(38, 32);
			this.bnSMinus2.TabIndex = 11;
			this.bnSMinus2.Text = "▼";
			this.bnSMinus2.UseVisualStyleBackColor = false;
			this.bnSMinus2.Click += new System.EventHandler(bnSMinus2_Click);
			//
			//bnMPlus2
			//
			this.bnMPlus2.BackColor = System.Drawing.Color.Lime;
			this.bnMPlus2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.bnMPlus2.Font = new System.Drawing.Font("Microsoft Sans Serif", 16f, System.Drawing.FontStyle.Bold);
			this.bnMPlus2.Location = new System.Drawing.Point(181, 38);
			this.bnMPlus2.Name = "bnMPlus2";
			this.bnMPlus2.Size = new System.Drawing.Size(38, 32);
			this.bnMPlus2.TabIndex = 12;
			this.bnMPlus2.Text = "▲";
			this.bnMPlus2.UseVisualStyleBackColor = false;
			this.bnMPlus2.Click += new System.EventHandler(bnMPlus2_Click);
			//
			//bnSPlus2
			//
			this.bnSPlus2.BackColor = System.Drawing.Color.Lime;
			this.bnSPlus2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.bnSPlus2.Font = new System.Drawing.Font("Microsoft Sans Serif", 16f, System.Drawing.FontStyle.Bold);
			this.bnSPlus2.Location = new System.Drawing.Point(267, 38);
			this.bnSPlus2.Name = "bnSPlus2";
			this.bnSPlus2.Size = new System.Drawing.Size(38, 32);
			this.bnSPlus2.TabIndex = 13;
			this.bnSPlus2.Text = "▲";
			this.bnSPlus2.UseVisualStyleBackColor = false;
			this.bnSPlus2.Click += new System.EventHandler(bnSPlus2_Click);
			//
			//bnAM
			//
			this.bnAM.BackColor = System.Drawing.Color.Lime;
			this.bnAM.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.bnAM.Font = new System.Drawing.Font("Microsoft Sans Serif", 16f, System.Drawing.FontStyle.Bold);
			this.bnAM.Location = new System.Drawing.Point(324, 38);
			this.bnAM.Name = "bnAM";
			this.bnAM.Size = new System.Drawing.Size(67, 32);
			this.bnAM.TabIndex = 14;
			this.bnAM.Text = "AM";
			this.bnAM.UseVisualStyleBackColor = false;
			this.bnAM.Click += new System.EventHandler(bnAM_Click);
			//
			//bnPM
			//
			this.bnPM.BackColor = System.Drawing.Color.OrangeRed;
			this.bnPM.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.bnPM.Font = new System.Drawing.Font("Microsoft Sans Serif", 16f, System.Drawing.FontStyle.Bold);
			this.bnPM.Location = new System.Drawing.Point(324, 116);
			this.bnPM.Name = "bnPM";
			this.bnPM.Size = new System.Drawing.Size(67, 32);
			this.bnPM.TabIndex = 15;
			this.bnPM.Text = "PM";
			this.bnPM.UseVisualStyleBackColor = false;
			this.bnPM.Click += new System.EventHandler(bnPM_Click);
			//
			//Button12
			//
			this.Button12.BackColor = System.Drawing.Color.Lime;
			this.Button12.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.Button12.Font = new System.Drawing.Font("Microsoft Sans Serif", 16f, System.Drawing.FontStyle.Bold);
			this.Button12.Location = new System.Drawing.Point(97, 184);
			this.Button12.Name = "Button12";
			this.Button12.Size = new System.Drawing.Size(122, 51);
			this.Button12.TabIndex = 16;
			this.Button12.Text = "Confirm";
			this.Button12.UseVisualStyleBackColor = false;
			this.Button12.Click += new System.EventHandler(Button12_Click);
			//
			//Button13
			//
			this.Button13.BackColor = System.Drawing.Color.FromArgb(128, 128, 255);
			this.Button13.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.Button13.Font = new System.Drawing.Font("Microsoft Sans Serif", 16f, System.Drawing.FontStyle.Bold);
			this.Button13.Location = new System.Drawing.Point(225, 184);
			this.Button13.Name = "Button13";
			this.Button13.Size = new System.Drawing.Size(122, 51);
			this.Button13.TabIndex = 17;
			this.Button13.Text = "Close";
			this.Button13.UseVisualStyleBackColor = false;
			this.Button13.Click += new System.EventHandler(Button13_Click);
			//
			//FrmClock
			//
			this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 12f);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(452, 256);
			this.Controls.Add(this.Button13);
			this.Controls.Add(this.Button12);
			this.Controls.Add(this.bnPM);
			this.Controls.Add(this.bnAM);
			this.Controls.Add(this.bnSPlus2);
			this.Controls.Add(this.bnMPlus2);
			this.Controls.Add(this.bnSMinus2);
			this.Controls.Add(this.bnMMinus2);
			this.Controls.Add(this.bnSMinus1);
			this.Controls.Add(this.bnMMinus1);
			this.Controls.Add(this.bnSPlus1);
			this.Controls.Add(this.bnMPlus1);
			this.Controls.Add(this.bnHMinus);
			this.Controls.Add(this.bnHPlus);
			this.Controls.Add(this.boxAP);
			this.Controls.Add(this.boxSec);
			this.Controls.Add(this.BoxMin);
			this.Controls.Add(this.boxHour);
			this.Name = "FrmClock";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "TIME SELECT";
			this.Load += new System.EventHandler(FrmClock_Load);
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		/// <summary>
		/// Stays null here because InitializeComponent adds nothing to it, so Dispose skips it.
		/// </summary>
		System.ComponentModel.Container components = null;
		/// <summary>
		/// Because it reads CNN.TimeString rather than form state, it can still be read after the
		/// form has closed.
		/// </summary>
		public string TimeS {
			// This reads the shared value directly. It is empty until Confirm is pressed, and it
			// is cleared again on the next load.
			get { return CNN.TimeString; }
		}

		/// <summary>
		/// Adds one hour and wraps past 12 to 0; the assignment then runs boxHour_TextChanged,
		/// which leaves any value in 0..12 as it is. Example: "12" becomes 13, wraps to 0 and shows
		/// "00".
		/// </summary>
		private void bnHPlus_Click(object sender, System.EventArgs e)
		{
			int b = default(int);
			try {
				b = int.Parse(boxHour.Text);
				b += 1;
				// The hour cycles 0..12 inclusive, so 12 goes up to 00 and 00 goes down to 12.
				if (b > 12) {
					b = 0;
				}
				boxHour.Text = Common.Globals.StringFormat(b, "00");
			} catch (Exception ex) {
			}
		}

		/// <summary>
		/// Mirror of bnHPlus_Click: "00" becomes -1, wraps to 12 and shows "12".
		/// </summary>
		private void bnHMinus_Click(object sender, System.EventArgs e)
		{
			int b = default(int);
			try {
                b = int.Parse(boxHour.Text);
				b -= 1;
				if (b < 0) {
					b = 12;
				}
                boxHour.Text = Common.Globals.StringFormat(b, "00");
			} catch (Exception ex) {
			}
		}

		/// <summary>
		/// Example: "45" has tens digit 4, which becomes 5, giving "55"; pressing again gives 6,
		/// which wraps to 0 and yields "05".
		/// </summary>
		private void bnMPlus1_Click(object sender, System.EventArgs e)
		{
			int b = default(int);
			try {
                // This relies on the text being two characters. The TextChanged handler pads every
                // parsed value to two digits. If Substring throws, the empty catch leaves the text
                // unchanged.
                b = int.Parse(BoxMin.Text.Substring(0, 1));
				b += 1;
				// The tens digit cycles 0..5 and the ones digit cycles 0..9 independently, with no
				// carry between them.
				if (b > 5) {
					b = 0;
				}
                BoxMin.Text = Common.Globals.StringFormat(b, "0") + BoxMin.Text.Substring(1, 1);
			} catch (Exception ex) {
			}
		}

		private void bnMMinus1_Click(object sender, System.EventArgs e)
		{
			int b = default(int);
			try {
                b = int.Parse(BoxMin.Text.Substring(0, 1));
				b -= 1;
				if (b < 0) {
					b = 5;
				}
                BoxMin.Text = Common.Globals.StringFormat(b, "0") + BoxMin.Text.Substring(1, 1);
			} catch (Exception ex) {
			}
		}

		/// <summary>
		/// Changes only the ones digit and keeps the tens digit, so "29" becomes "20", not "30".
		/// </summary>
		private void bnMPlus2_Click(object sender, System.EventArgs e)
		{
			int b = default(int);
			try {
                b = int.Parse(BoxMin.Text.Substring(1, 1));
				b += 1;
				if (b > 9) {
					b = 0;
				}
                BoxMin.Text = BoxMin.Text.Substring(0, 1) + Common.Globals.StringFormat(b, "0");
			} catch (Exception ex) {
			}
		}

		/// <summary>
		/// "20" becomes "29"; nothing is borrowed from the tens digit.
		/// </summary>
		private void bnMMinus2_Click(object sender, System.EventArgs e)
		{
			int b = 0;
			try {
                b = int.Parse(BoxMin.Text.Substring(1, 1));
				b -= 1;
				if (b < 0) {
					b = 9;
				}
                BoxMin.Text = BoxMin.Text.Substring(0, 1) + Common.Globals.StringFormat(b, "0");
			} catch (Exception ex) {
			}
		}

		/// <summary>
		/// Same digit-wise scheme as the minute buttons, applied to boxSec, with the tens digit
		/// wrapping from above 6 back to 0.
		/// </summary>
		private void bnSPlus1_Click(object sender, System.EventArgs e)
		{
			int b = 0;
			try {
                b = int.Parse(boxSec.Text.Substring(0, 1));
				b += 1;
				if (b > 6) {
					b = 0;
				}
                boxSec.Text = Common.Globals.StringFormat(b, "0") + boxSec.Text.Substring(1, 1);
			} catch (Exception ex) {
			}
		}

		/// <summary>
		/// The tens digit wraps from below 0 to 6, and the ones digit is kept as it is.
		/// </summary>
		private void bnSMinus1_Click(object sender, System.EventArgs e)
		{
			int b = 0;
			try {
                b = int.Parse(boxSec.Text.Substring(0, 1));
				b -= 1;
				if (b < 0) {
					b = 6;
				}
                boxSec.Text = Common.Globals.StringFormat(b, "0") + boxSec.Text.Substring(1, 1);
			} catch (Exception ex) {
			}
		}

		/// <summary>
		/// The ones digit of seconds wraps from 9 to 0 with no carry, so "59" becomes "50".
		/// </summary>
		private void bnSPlus2_Click(object sender, System.EventArgs e)
		{
			int b = 0;
			try {
                b = int.Parse(boxSec.Text.Substring(1, 1));
				b += 1;
				if (b > 9) {
					b = 0;
				}
                boxSec.Text = boxSec.Text.Substring(0, 1) + Common.Globals.StringFormat(b, "0");
			} catch (Exception ex) {
			}
		}

		/// <summary>
		/// "50" becomes "59"; the tens digit is left alone.
		/// </summary>
		private void bnSMinus2_Click(object sender, System.EventArgs e)
		{
			int b = 0;
			try {
                b = int.Parse(boxSec.Text.Substring(1, 1));
				b -= 1;
				if (b < 0) {
					b = 9;
				}
                boxSec.Text = boxSec.Text.Substring(0, 1) + Common.Globals.StringFormat(b, "0");
			} catch (Exception ex) {
			}
		}

		/// <summary>
		/// Sets only the marker and leaves the hour boxes untouched; boxAP has no TextChanged
		/// handler, so no clamping runs for it.
		/// </summary>
		private void bnAM_Click(object sender, System.EventArgs e)
		{
			boxAP.Text = "AM";
		}

		private void bnPM_Click(object sender, System.EventArgs e)
		{
			boxAP.Text = "PM";
		}
		/// <summary>
		/// Runs both on typing and on every assignment from the hour buttons. Example: typing "15"
		/// clamps to 12 and shows "12", "-3" parses and clamps to 0, and "ab" fails to parse and
		/// shows "00".
		/// </summary>
		private void boxHour_TextChanged(object sender, System.EventArgs e)
		{
			try {
				int b = int.Parse(boxHour.Text);
				if (b > 12) {
					b = 12;
				} else if (b < 0) {
					b = 0;
				}
				// Assigning Text raises TextChanged again. The second pass formats to the same
				// string, so the repeat stops there. Anything that will not parse becomes "00".
				boxHour.Text = Common.Globals.StringFormat(b, "00");
			} catch (Exception ex) {
				boxHour.Text = "00";
			}
		}

		/// <summary>
		/// Example: typing "75" is held at 59 before it is formatted back into the box.
		/// </summary>
		private void BoxMin_TextChanged(object sender, System.EventArgs e)
		{
			try {
				// This clamps to 0..59. The tens buttons allow a tens digit up to 5, so
				// only typed values reach the upper clamp.
				int b = int.Parse(BoxMin.Text);
				if (b > 59) {
					b = 59;
				} else if (b < 0) {
					b = 0;
				}
                BoxMin.Text = Common.Globals.StringFormat(b, "00");
			} catch (Exception ex) {
				BoxMin.Text = "00";
			}
		}

		/// <summary>
		/// Same 0..59 clamp and "00" fallback as the minutes box, applied to every change to
		/// boxSec.
		/// </summary>
		private void boxSec_TextChanged(object sender, System.EventArgs e)
		{
			try {
				int b = int.Parse(boxSec.Text);
				if (b > 59) {
					b = 59;
				} else if (b < 0) {
					b = 0;
				}
                boxSec.Text = Common.Globals.StringFormat(b, "00");
			} catch (Exception ex) {
				boxSec.Text = "00";
			}
		}

		/// <summary>
		/// Reads the four boxes as they stand; the numeric ones have already been normalised by
		/// their TextChanged handlers, so no further checks run here.
		/// </summary>
		private void Button12_Click(object sender, System.EventArgs e)
		{
            // Stores the time as eight characters with no separators, hours, minutes, seconds and
            // then AM or PM. Example: 6:30:00 PM becomes "063000PM".
            CNN.TimeString = boxHour.Text + BoxMin.Text + boxSec.Text + boxAP.Text;
			Close();
		}

		/// <summary>
		/// Close raises FormClosed, which also resets Default.
		/// </summary>
		private void Button13_Click(object sender, System.EventArgs e)
		{
            // Closing without confirming leaves the stored time empty, so callers can tell a
            // cancel from a chosen time.
            CNN.TimeString = string.Empty;
			Close();
		}

		/// <summary>
		/// Load runs when a form instance is first shown, so reading TimeS before the form is shown
		/// returns whatever value was stored last.
		/// </summary>
		private void FrmClock_Load(object sender, System.EventArgs e)
		{
            // Clears the stored time on every load, so closing through the title bar also leaves
            // it empty. Only Button12 sets a value.
            CNN.TimeString = string.Empty;
		}
	}
}

using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

namespace NorraRo
{
	partial class frmCreditAmount : global::System.Windows.Forms.Form
	{

		//Form overrides dispose to clean up the component list.
		[DebuggerNonUserCode()]
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		internal System.Windows.Forms.Label lblCardNum;
		internal System.Windows.Forms.Label lblTodaysID;
		internal System.Windows.Forms.Label lblAmount;
		internal System.Windows.Forms.Label lblCardType;
		internal System.Windows.Forms.Label lblPostAmount;
		internal System.Windows.Forms.Button Button2;
		internal System.Windows.Forms.Label lbMessage;
		internal System.Windows.Forms.Button bnOK;
		internal System.IO.Ports.SerialPort SerialPort1;
		private System.ComponentModel.IContainer components;
		internal System.Windows.Forms.Button bnback;
		internal System.Windows.Forms.Button bnC;
		internal System.Windows.Forms.Button bnDot;
		internal System.Windows.Forms.Button bn0;
		internal System.Windows.Forms.Button bn3;
		internal System.Windows.Forms.Button bn2;
		internal System.Windows.Forms.Button bn1;
		internal System.Windows.Forms.Button bn4;
		internal System.Windows.Forms.Button bn5;
		internal System.Windows.Forms.Button bn6;
		internal System.Windows.Forms.Button bn9;
		internal System.Windows.Forms.Button bn8;
		internal System.Windows.Forms.Button bn7;
		internal System.Windows.Forms.Label Label7;
		internal System.Windows.Forms.TextBox txtInput;
		internal System.Windows.Forms.Label lbTips;
		internal System.Windows.Forms.Label lbPostTips;
		//NOTE: The following procedure is required by the Windows Form Designer
		//It can be modified using the Windows Form Designer.  
		//Do not modify it using the code editor.
		[DebuggerStepThrough()]
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.lblCardNum = new System.Windows.Forms.Label();
			this.lblTodaysID = new System.Windows.Forms.Label();
			this.lblAmount = new System.Windows.Forms.Label();
			this.lblCardType = new System.Windows.Forms.Label();
			this.lblPostAmount = new System.Windows.Forms.Label();
			this.Button2 = new System.Windows.Forms.Button();
			this.lbMessage = new System.Windows.Forms.Label();
			this.bnOK = new System.Windows.Forms.Button();
			this.SerialPort1 = new System.IO.Ports.SerialPort(this.components);
			this.bnback = new System.Windows.Forms.Button();
			this.bnC = new System.Windows.Forms.Button();
			this.bnDot = new System.Windows.Forms.Button();
			this.bn0 = new System.Windows.Forms.Button();
			this.bn3 = new System.Windows.Forms.Button();
			this.bn2 = new System.Windows.Forms.Button();
			this.bn1 = new System.Windows.Forms.Button();
			this.bn4 = new System.Windows.Forms.Button();
			this.bn5 = new System.Windows.Forms.Button();
			this.bn6 = new System.Windows.Forms.Button();
			this.bn9 = new System.Windows.Forms.Button();
			this.bn8 = new System.Windows.Forms.Button();
			this.bn7 = new System.Windows.Forms.Button();
			this.Label7 = new System.Windows.Forms.Label();
			this.txtInput = new System.Windows.Forms.TextBox();
			this.lbTips = new System.Windows.Forms.Label();
			this.lbPostTips = new System.Windows.Forms.Label();
			this.SuspendLayout();
			//
			//lblCardNum
			//
			this.lblCardNum.AutoSize = true;
			this.lblCardNum.ForeColor = System.Drawing.SystemColors.ActiveCaption;
			this.lblCardNum.Location = new System.Drawing.Point(12, 133);
			this.lblCardNum.Name = "lblCardNum";
			this.lblCardNum.Size = new System.Drawing.Size(227, 24);
			this.lblCardNum.TabIndex = 0;
			this.lblCardNum.Text = "The Credit Card Number :";
			//
			//lblTodaysID
			//
			this.lblTodaysID.AutoSize = true;
			this.lblTodaysID.ForeColor = System.Drawing.SystemColors.ActiveCaption;
			this.lblTodaysID.Location = new System.Drawing.Point(12, 28);
			this.lblTodaysID.Name = "lblTodaysID";
			this.lblTodaysID.Size = new System.Drawing.Size(91, 24);
			this.lblTodaysID.TabIndex = 1;
			this.lblTodaysID.Text = "OrderID : ";
			//
			//lblAmount
			//
			this.lblAmount.AutoSize = true;
			this.lblAmount.ForeColor = System.Drawing.SystemColors.ActiveCaption;
			this.lblAmount.Location = new System.Drawing.Point(12, 62);
			this.lblAmount.Name = "lblAmount";
			this.lblAmount.Size = new System.Drawing.Size(91, 24);
			this.lblAmount.TabIndex = 2;
			this.lblAmount.Text = "Amount : ";
			//
			//lblCardType
			//
			this.lblCardType.AutoSize = true;
			this.lblCardType.ForeColor = System.Drawing.SystemColors.ActiveCaption;
			this.lblCardType.Location = new System.Drawing.Point(12, 179);
			this.lblCardType.Name = "lblCardType";
			this.lblCardType.Size = new System.Drawing.Size(162, 24);
			this.lblCardType.TabIndex = 3;
			this.lblCardType.Text = "Credit Card Type :";
			//
			//lblPostAmount
			//
			this.lblPostAmount.AutoSize = true;
			this.lblPostAmount.ForeColor = System.Drawing.SystemColors.ActiveCaption;
			this.lblPostAmount.Location = new System.Drawing.Point(12, 226);
			this.lblPostAmount.Name = "lblPostAmount";
			this.lblPostAmount.Size = new System.Drawing.Size(165, 24);
			this.lblPostAmount.TabIndex = 4;
			this.lblPostAmount.Text = "Prev Post Amount:";
			//
			//Button2
			//
			this.Button2.BackColor = System.Drawing.Color.PaleTurquoise;
			this.Button2.Location = new System.Drawing.Point(16, 342);
			this.Button2.Name = "Button2";
			this.Button2.Size = new System.Drawing.Size(112, 70);
			this.Button2.TabIndex = 9;
			this.Button2.Text = "Close";
			this.Button2.UseVisualStyleBackColor = false;
			this.Button2.Click += new System.EventHandler(this.Button2_Click);
			//
			//lbMessage
			//
			this.lbMessage.AutoSize = true;
			this.lbMessage.ForeColor = System.Drawing.Color.OrangeRed;
			this.lbMessage.Location = new System.Drawing.Point(14, 422);
			this.lbMessage.Name = "lbMessage";
			this.lbMessage.Size = new System.Drawing.Size(235, 24);
			this.lbMessage.TabIndex = 10;
			this.lbMessage.Text = "Order Pay Status:Authorize";
			//
			//bnOK
			//
			this.bnOK.BackColor = System.Drawing.Color.Orange;
			this.bnOK.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75f, System.Drawing.FontStyle.Bold);
			this.bnOK.ForeColor = System.Drawing.SystemColors.ControlText;
			this.bnOK.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.bnOK.Location = new System.Drawing.Point(515, 273);
			this.bnOK.Name = "bnOK";
			this.bnOK.Size = new System.Drawing.Size(86, 140);
			this.bnOK.TabIndex = 36;
			this.bnOK.Text = "O&K";
			this.bnOK.UseVisualStyleBackColor = false;
			this.bnOK.Click += new System.EventHandler(this.bnOK_Click);
			//
			//bnback
			//
			this.bnback.BackColor = System.Drawing.Color.Plum;
			this.bnback.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75f, System.Drawing.FontStyle.Bold);
			this.bnback.ForeColor = System.Drawing.SystemColors.ControlText;
			this.bnback.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.bnback.Location = new System.Drawing.Point(429, 342);
			this.bnback.Name = "bnback";
			this.bnback.Size = new System.Drawing.Size(86, 70);
			this.bnback.TabIndex = 37;
			this.bnback.Text = "<-";
			this.bnback.UseVisualStyleBackColor = false;
			this.bnback.Click += new System.EventHandler(this.bnback_Click);
			//
			//bnC
			//
			this.bnC.BackColor = System.Drawing.Color.Chartreuse;
			this.bnC.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75f, System.Drawing.FontStyle.Bold);
			this.bnC.ForeColor = System.Drawing.SystemColors.ControlText;
			this.bnC.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.bnC.Location = new System.Drawing.Point(344, 342);
			this.bnC.Name = "bnC";
			this.bnC.Size = new System.Drawing.Size(86, 70);
			this.bnC.TabIndex = 35;
			this.bnC.Text = "C";
			this.bnC.UseVisualStyleBackColor = false;
			this.bnC.Click += new System.EventHandler(this.bnC_Click);
			//
			//bnDot
			//
			this.bnDot.BackColor = System.Drawing.Color.SkyBlue;
			this.bnDot.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75f, System.Drawing.FontStyle.Bold);
			this.bnDot.ForeColor = System.Drawing.SystemColors.ControlText;
			this.bnDot.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.bnDot.Location = new System.Drawing.Point(429, 273);
			this.bnDot.Name = "bnDot";
			this.bnDot.Size = new System.Drawing.Size(86, 70);
			this.bnDot.TabIndex = 34;
			this.bnDot.Text = "00";
			this.bnDot.UseVisualStyleBackColor = false;
			this.bnDot.Click += new System.EventHandler(this.bnDot_Click);
			//
			//bn0
			//
			this.bn0.BackColor = System.Drawing.Color.Ivory;
			this.bn0.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75f, System.Drawing.FontStyle.Bold);
			this.bn0.ForeColor = System.Drawing.SystemColors.ControlText;
			this.bn0.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.bn0.Location = new System.Drawing.Point(344, 273);
			this.bn0.Name = "bn0";
			this.bn0.Size = new System.Drawing.Size(86, 70);
			this.bn0.TabIndex = 33;
			this.bn0.Text = "0";
			this.bn0.UseVisualStyleBackColor = false;
			this.bn0.Click += new System.EventHandler(this.bn0_Click);
			//
			//bn3
			//
			this.bn3.BackColor = System.Drawing.Color.Beige;
			this.bn3.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75f, System.Drawing.FontStyle.Bold);
			this.bn3.ForeColor = System.Drawing.SystemColors.ControlText;
			this.bn3.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.bn3.Location = new System.Drawing.Point(515, 202);
			this.bn3.Name = "bn3";
			this.bn3.Size = new System.Drawing.Size(86, 70);
			this.bn3.TabIndex = 32;
			this.bn3.Text = "3";
			this.bn3.UseVisualStyleBackColor = false;
			this.bn3.Click += new System.EventHandler(this.bn3_Click);
			//
			//bn2
			//
			this.bn2.BackColor = System.Drawing.Color.LightSalmon;
			this.bn2.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75f, System.Drawing.FontStyle.Bold);
			this.bn2.ForeColor = System.Drawing.SystemColors.ControlText;
			this.bn2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.bn2.Location = new System.Drawing.Point(429, 202);
			this.bn2.Name = "bn2";
			this.bn2.Size = new System.Drawing.Size(86, 70);
			this.bn2.TabIndex = 31;
			this.bn2.Text = "2";
			this.bn2.UseVisualStyleBackColor = false;
			this.bn2.Click += new System.EventHandler(this.bn2_Click);
			//
			//bn1
			//
			this.bn1.BackColor = System.Drawing.Color.Tomato;
			this.bn1.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75f, System.Drawing.FontStyle.Bold);
			this.bn1.ForeColor = System.Drawing.SystemColors.ControlText;
			this.bn1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.bn1.Location = new System.Drawing.Point(344, 202);
			this.bn1.Name = "bn1";
			this.bn1.Size = new System.Drawing.Size(86, 70);
			this.bn1.TabIndex = 30;
			this.bn1.Text = "1";
			this.bn1.UseVisualStyleBackColor = false;
			this.bn1.Click += new System.EventHandler(this.bn1_Click);
			//
			//bn4
			//
			this.bn4.BackColor = System.Drawing.Color.PaleGreen;
			this.bn4.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75f, System.Drawing.FontStyle.Bold);
			this.bn4.ForeColor = System.Drawing.SystemColors.ControlText;
			this.bn4.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.bn4.Location = new System.Drawing.Point(344, 133);
			this.bn4.Name = "bn4";
			this.bn4.Size = new System.Drawing.Size(86, 70);
			this.bn4.TabIndex = 27;
			this.bn4.Text = "4";
			this.bn4.UseVisualStyleBackColor = false;
			this.bn4.Click += new System.EventHandler(this.bn4_Click);
			//
			//bn5
			//
			this.bn5.BackColor = System.Drawing.Color.ForestGreen;
			this.bn5.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75f, System.Drawing.FontStyle.Bold);
			this.bn5.ForeColor = System.Drawing.SystemColors.ControlText;
			this.bn5.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.bn5.Location = new System.Drawing.Point(429, 133);
			this.bn5.Name = "bn5";
			this.bn5.Size = new System.Drawing.Size(86, 70);
			this.bn5.TabIndex = 28;
			this.bn5.Text = "5";
			this.bn5.UseVisualStyleBackColor = false;
			this.bn5.Click += new System.EventHandler(this.bn5_Click);
			//
			//bn6
			//
			this.bn6.BackColor = System.Drawing.Color.DodgerBlue;
			this.bn6.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75f, System.Drawing.FontStyle.Bold);
			this.bn6.ForeColor = System.Drawing.SystemColors.ControlText;
			this.bn6.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.bn6.Location = new System.Drawing.Point(515, 133);
			this.bn6.Name = "bn6";
			this.bn6.Size = new System.Drawing.Size(86, 70);
			this.bn6.TabIndex = 29;
			this.bn6.Text = "6";
			this.bn6.UseVisualStyleBackColor = false;
			this.bn6.Click += new System.EventHandler(this.bn6_Click);
			//
			//bn9
			//
			this.bn9.BackColor = System.Drawing.Color.Cornsilk;
			this.bn9.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75f, System.Drawing.FontStyle.Bold);
			this.bn9.ForeColor = System.Drawing.SystemColors.ControlText;
			this.bn9.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.bn9.Location = new System.Drawing.Point(515, 62);
			this.bn9.Name = "bn9";
			this.bn9.Size = new System.Drawing.Size(86, 70);
			this.bn9.TabIndex = 26;
			this.bn9.Text = "9";
			this.bn9.UseVisualStyleBackColor = false;
			this.bn9.Click += new System.EventHandler(this.bn9_Click);
			//
			//bn8
			//
			this.bn8.BackColor = System.Drawing.Color.Orange;
			this.bn8.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75f, System.Drawing.FontStyle.Bold);
			this.bn8.ForeColor = System.Drawing.SystemColors.ControlText;
			this.bn8.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.bn8.Location = new System.Drawing.Point(429, 62);
			this.bn8.Name = "bn8";
			this.bn8.Size = new System.Drawing.Size(86, 70);
			this.bn8.TabIndex = 25;
			this.bn8.Text = "8";
			this.bn8.UseVisualStyleBackColor = false;
			this.bn8.Click += new System.EventHandler(this.bn8_Click);
			//
			//bn7
			//
			this.bn7.BackColor = System.Drawing.Color.MediumPurple;
			this.bn7.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75f, System.Drawing.FontStyle.Bold);
			this.bn7.ForeColor = System.Drawing.SystemColors.ControlText;
			this.bn7.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.bn7.Location = new System.Drawing.Point(344, 62);
			this.bn7.Name = "bn7";
			this.bn7.Size = new System.Drawing.Size(86, 70);
			this.bn7.TabIndex = 24;
			this.bn7.Text = "7";
			this.bn7.UseVisualStyleBackColor = false;
			this.bn7.Click += new System.EventHandler(this.bn7_Click);
			//
			//Label7
			//
			this.Label7.AutoSize = true;
			this.Label7.Location = new System.Drawing.Point(270, 20);
			this.Label7.Name = "Label7";
			this.Label7.Size = new System.Drawing.Size(160, 24);
			this.Label7.TabIndex = 6;
			this.Label7.Text = "Cut Back Amount:";
			//
			//txtInput
			//
			this.txtInput.Location = new System.Drawing.Point(429, 20);
			this.txtInput.Name = "txtInput";
			this.txtInput.Size = new System.Drawing.Size(167, 29);
			this.txtInput.TabIndex = 7;
			this.txtInput.Text = "0.00";
			this.txtInput.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.txtInput.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtInput_KeyDown);
			//
			//lbTips
			//
			this.lbTips.AutoSize = true;
			this.lbTips.ForeColor = System.Drawing.SystemColors.ActiveCaption;
			this.lbTips.Location = new System.Drawing.Point(14, 98);
			this.lbTips.Name = "lbTips";
			this.lbTips.Size = new System.Drawing.Size(56, 24);
			this.lbTips.TabIndex = 39;
			this.lbTips.Text = "Tips: ";
			//
			//lbPostTips
			//
			this.lbPostTips.AutoSize = true;
			this.lbPostTips.ForeColor = System.Drawing.SystemColors.ActiveCaption;
			this.lbPostTips.Location = new System.Drawing.Point(12, 273);
			this.lbPostTips.Name = "lbPostTips";
			this.lbPostTips.Size = new System.Drawing.Size(135, 24);
			this.lbPostTips.TabIndex = 40;
			this.lbPostTips.Text = "Prev Post Tips:";
			//
			//frmCreditAmount
			//
			this.AutoScaleDimensions = new System.Drawing.SizeF(11.0f, 24.0f);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(623, 452);
			this.ControlBox = false;
			this.Controls.Add(this.lbPostTips);
			this.Controls.Add(this.lbTips);
			this.Controls.Add(this.bnback);
			this.Controls.Add(this.bnOK);
			this.Controls.Add(this.bnC);
			this.Controls.Add(this.bnDot);
			this.Controls.Add(this.bn0);
			this.Controls.Add(this.bn3);
			this.Controls.Add(this.bn2);
			this.Controls.Add(this.bn1);
			this.Controls.Add(this.bn5);
			this.Controls.Add(this.bn4);
			this.Controls.Add(this.bn8);
			this.Controls.Add(this.bn7);
			this.Controls.Add(this.bn6);
			this.Controls.Add(this.bn9);
			this.Controls.Add(this.lbMessage);
			this.Controls.Add(this.Button2);
			this.Controls.Add(this.txtInput);
			this.Controls.Add(this.Label7);
			this.Controls.Add(this.lblPostAmount);
			this.Controls.Add(this.lblCardType);
			this.Controls.Add(this.lblAmount);
			this.Controls.Add(this.lblTodaysID);
			this.Controls.Add(this.lblCardNum);
			this.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, System.Convert.ToByte(0));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
			this.Margin = new System.Windows.Forms.Padding(6);
			this.MinimizeBox = false;
			this.Name = "frmCreditAmount";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Credit Post Auth";
			this.Load += new System.EventHandler(this.frmCreditTip_Load);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
	}
}

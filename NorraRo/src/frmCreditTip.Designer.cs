using System;
using System.Diagnostics;
using System.Drawing;

namespace NorraRo
{
	public partial class frmCreditTip : global::System.Windows.Forms.Form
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

		//Required by the Windows Form Designer
		private System.ComponentModel.IContainer components = null;

		//NOTE: The following procedure is required by the Windows Form Designer
		//It can be modified using the Windows Form Designer.  
		//Do not modify it using the code editor.
		[DebuggerStepThrough()]
		private void InitializeComponent()
		{
			this.btnSub = new System.Windows.Forms.Button();
			this.lbMessage = new System.Windows.Forms.Label();
			this.Button2 = new System.Windows.Forms.Button();
			this.txtInput = new System.Windows.Forms.TextBox();
			this.Label7 = new System.Windows.Forms.Label();
			this.lblPostAmount = new System.Windows.Forms.Label();
			this.lblCardType = new System.Windows.Forms.Label();
			this.lblAmount = new System.Windows.Forms.Label();
			this.lblTodaysID = new System.Windows.Forms.Label();
			this.lblCardNum = new System.Windows.Forms.Label();
			this.bnOK = new System.Windows.Forms.Button();
			this.numKey1 = new global::NorraRo.PosControl.NumKey();
			this.SuspendLayout();
			//
			//btnSub
			//
			this.btnSub.BackColor = System.Drawing.Color.MediumAquamarine;
			this.btnSub.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75f, System.Drawing.FontStyle.Bold);
			this.btnSub.ForeColor = System.Drawing.SystemColors.ControlText;
			this.btnSub.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.btnSub.Location = new System.Drawing.Point(345, 369);
			this.btnSub.Name = "btnSub";
			this.btnSub.Size = new System.Drawing.Size(86, 70);
			this.btnSub.TabIndex = 48;
			this.btnSub.Text = "-";
			this.btnSub.UseVisualStyleBackColor = false;
			this.btnSub.Click += new EventHandler(this.btnSub_Click);
			//
			//lbMessage
			//
			this.lbMessage.AutoSize = true;
			this.lbMessage.ForeColor = System.Drawing.Color.OrangeRed;
			this.lbMessage.Location = new System.Drawing.Point(25, 430);
			this.lbMessage.Name = "lbMessage";
			this.lbMessage.Size = new System.Drawing.Size(47, 12);
			this.lbMessage.TabIndex = 47;
			this.lbMessage.Text = "Message";
			//
			//Button2
			//
			this.Button2.BackColor = System.Drawing.Color.PaleTurquoise;
			this.Button2.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25f);
			this.Button2.Location = new System.Drawing.Point(27, 350);
			this.Button2.Name = "Button2";
			this.Button2.Size = new System.Drawing.Size(112, 70);
			this.Button2.TabIndex = 46;
			this.Button2.Text = "Close";
			this.Button2.UseVisualStyleBackColor = false;
			this.Button2.Click += new EventHandler(this.Button2_Click);
			//
			//txtInput
			//
			this.txtInput.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25f);
			this.txtInput.Location = new System.Drawing.Point(440, 28);
			this.txtInput.Name = "txtInput";
			this.txtInput.Size = new System.Drawing.Size(167, 29);
			this.txtInput.TabIndex = 45;
			this.txtInput.Text = "0.00";
			this.txtInput.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			//
			//Label7
			//
			this.Label7.AutoSize = true;
			this.Label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25f);
			this.Label7.Location = new System.Drawing.Point(309, 30);
			this.Label7.Name = "Label7";
			this.Label7.Size = new System.Drawing.Size(113, 24);
			this.Label7.TabIndex = 44;
			this.Label7.Text = "Tip Amount:";
			//
			//lblPostAmount
			//
			this.lblPostAmount.AutoSize = true;
			this.lblPostAmount.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25f);
			this.lblPostAmount.ForeColor = System.Drawing.SystemColors.ActiveCaption;
			this.lblPostAmount.Location = new System.Drawing.Point(23, 200);
			this.lblPostAmount.Name = "lblPostAmount";
			this.lblPostAmount.Size = new System.Drawing.Size(165, 24);
			this.lblPostAmount.TabIndex = 43;
			this.lblPostAmount.Text = "Prev Post Amount:";
			//
			//lblCardType
			//
			this.lblCardType.AutoSize = true;
			this.lblCardType.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25f);
			this.lblCardType.ForeColor = System.Drawing.SystemColors.ActiveCaption;
			this.lblCardType.Location = new System.Drawing.Point(23, 152);
			this.lblCardType.Name = "lblCardType";
			this.lblCardType.Size = new System.Drawing.Size(162, 24);
			this.lblCardType.TabIndex = 42;
			this.lblCardType.Text = "Credit Card Type :";
			//
			//lblAmount
			//
			this.lblAmount.AutoSize = true;
			this.lblAmount.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25f);
			this.lblAmount.ForeColor = System.Drawing.SystemColors.ActiveCaption;
			this.lblAmount.Location = new System.Drawing.Point(23, 70);
			this.lblAmount.Name = "lblAmount";
			this.lblAmount.Size = new System.Drawing.Size(91, 24);
			this.lblAmount.TabIndex = 41;
			this.lblAmount.Text = "Amount : ";
			//
			//lblTodaysID
			//
			this.lblTodaysID.AutoSize = true;
			this.lblTodaysID.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25f);
			this.lblTodaysID.ForeColor = System.Drawing.SystemColors.ActiveCaption;
			this.lblTodaysID.Location = new System.Drawing.Point(23, 36);
			this.lblTodaysID.Name = "lblTodaysID";
			this.lblTodaysID.Size = new System.Drawing.Size(104, 24);
			this.lblTodaysID.TabIndex = 40;
			this.lblTodaysID.Text = "TodaysID : ";
			//
			//lblCardNum
			//
			this.lblCardNum.AutoSize = true;
			this.lblCardNum.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25f);
			this.lblCardNum.ForeColor = System.Drawing.SystemColors.ActiveCaption;
			this.lblCardNum.Location = new System.Drawing.Point(23, 108);
			this.lblCardNum.Name = "lblCardNum";
			this.lblCardNum.Size = new System.Drawing.Size(227, 24);
			this.lblCardNum.TabIndex = 39;
			this.lblCardNum.Text = "The Credit Card Number :";
			//
			//bnOK
			//
			this.bnOK.BackColor = System.Drawing.Color.Orange;
			this.bnOK.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75f, System.Drawing.FontStyle.Bold);
			this.bnOK.ForeColor = System.Drawing.SystemColors.ControlText;
			this.bnOK.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.bnOK.Location = new System.Drawing.Point(430, 369);
			this.bnOK.Name = "bnOK";
			this.bnOK.Size = new System.Drawing.Size(174, 70);
			this.bnOK.TabIndex = 50;
			this.bnOK.Text = "O&K";
			this.bnOK.UseVisualStyleBackColor = false;
			this.bnOK.Click += new EventHandler(this.bnOK_Click);
			//
			//numKey1
			//
			this.numKey1.Location = new System.Drawing.Point(342, 79);
			this.numKey1.Name = "numKey1";
			this.numKey1.Size = new System.Drawing.Size(265, 290);
			this.numKey1.TabIndex = 49;
			this.numKey1.Load += new EventHandler(this.numKey1_Load);
			//
			//frmCreditTip
			//
			this.AutoScaleDimensions = new System.Drawing.SizeF(6.0f, 12.0f);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(630, 471);
			this.ControlBox = false;
			this.Controls.Add(this.bnOK);
			this.Controls.Add(this.numKey1);
			this.Controls.Add(this.btnSub);
			this.Controls.Add(this.lbMessage);
			this.Controls.Add(this.Button2);
			this.Controls.Add(this.txtInput);
			this.Controls.Add(this.Label7);
			this.Controls.Add(this.lblPostAmount);
			this.Controls.Add(this.lblCardType);
			this.Controls.Add(this.lblAmount);
			this.Controls.Add(this.lblTodaysID);
			this.Controls.Add(this.lblCardNum);
			this.Name = "frmCreditTip";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Credit Post Auth";
			this.Load += new EventHandler(this.CreditTip_Load);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		internal System.Windows.Forms.Button btnSub;
		internal System.Windows.Forms.Label lbMessage;
		internal System.Windows.Forms.Button Button2;
		internal System.Windows.Forms.TextBox txtInput;
		internal System.Windows.Forms.Label Label7;
		internal System.Windows.Forms.Label lblPostAmount;
		internal System.Windows.Forms.Label lblCardType;
		internal System.Windows.Forms.Label lblAmount;
		internal System.Windows.Forms.Label lblTodaysID;
		internal System.Windows.Forms.Label lblCardNum;
		private PosControl.NumKey numKey1;
		internal System.Windows.Forms.Button bnOK;
	}
}

/*
 * Variant of the shared message box that moves the inherited controls and keeps the third button
 * visible as a Cancel button beside the two choices.
 */
#pragma warning disable 109

using System;
using System.Drawing;
using System.Windows.Forms;

namespace NorraRo
{
	public class frmDeleteMsgBox : frmMessageBox
	{
		private System.ComponentModel.Container components;
		public frmDeleteMsgBox()
		{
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
            this.Load += new EventHandler(this.frmDeleteMsgBox_Load);
            this.lblInfo.Location = new System.Drawing.Point(144, 16);
			this.lblInfo.Name = "lblInfo";
			this.lblInfo.Size = new System.Drawing.Size(472, 184);
			this.lblInfo.Text = "";

			this.btnNo.Location = new System.Drawing.Point(264, 232);
			this.btnNo.Name = "btnNo";
			this.btnNo.Text = "2";

			this.btnOK.DialogResult = DialogResult.Cancel;
			this.btnOK.Location = new System.Drawing.Point(432, 232);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(96, 48);
			this.btnOK.Text = "Cancel";
			this.btnOK.Visible = true;

			this.PictureBox1.Name = "PictureBox1";

			this.btnYes.Location = new System.Drawing.Point(104, 232);
			this.btnYes.Name = "btnYes";
			this.btnYes.Text = "1";

			this.AutoScaleBaseSize = new System.Drawing.Size(8, 19);
			this.ClientSize = new System.Drawing.Size(626, 328);
			this.Name = "frmDeleteMsgBox";
			this.Text = "frmDeleteMsgBox";
		}
		/// <summary>
		/// Runs after the base Load handler, which hides btnOK unless Style is 0, so the button is
		/// shown again here.
		/// </summary>
		private void frmDeleteMsgBox_Load(object sender, System.EventArgs e)
		{
			this.btnOK.Visible = true;
			this.btnOK.Size = new System.Drawing.Size(96,56);
		}

		private void btnOK_Click(object sender, System.EventArgs e)
		{
		}

    }
}

/*
 * A dialog for editing one item: an English name, a second name, eight price strings and a "not
 * print to" value. The caller sets the public fields and shows the form. Load copies those fields
 * into the text boxes and rebuilds most labels through CNN. OK trims every box back into the
 * fields and sets statu, while Cancel only clears statu. Each box's Enter handler points the
 * on-screen keyboard at that box.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace NorraRo
{
	public class frmSpecialEdit : System.Windows.Forms.Form
	{
		private System.Windows.Forms.TextBox txtp6;
		private System.Windows.Forms.Label lbp6;
		private System.Windows.Forms.TextBox txtp5;
		private System.Windows.Forms.Label lbp5;
		private System.Windows.Forms.TextBox txtp4;
		private System.Windows.Forms.Label lbp4;
		private System.Windows.Forms.TextBox txtp3;
		private System.Windows.Forms.Label lbp3;
		private System.Windows.Forms.TextBox txtp2;
		private System.Windows.Forms.Label lbp2;
		private System.Windows.Forms.TextBox txtp1;
		private System.Windows.Forms.Label lbp1;
		private System.Windows.Forms.TextBox txtenname;
		private System.Windows.Forms.Label Label3;
		private System.Windows.Forms.TextBox txtCnName;
		private System.Windows.Forms.Label Label2;
		internal System.Windows.Forms.Button btCancel;
		internal System.Windows.Forms.Button bnAdd;
		internal System.Windows.Forms.Label lbTitle;
		/// <summary>
		/// The null check is needed because components stays null unless the designer adds a
		/// component to it.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if(disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		
        //Required by the Windows Form Designer
        private System.ComponentModel.IContainer components = null;
		
        //NOTE: The following procedure is required by the Windows Form Designer
        //It can be modified using the Windows Form Designer.  
        //Do not modify it using the code editor.
        private void InitializeComponent()
		{
			this.txtp6 = new System.Windows.Forms.TextBox();
			this.lbp6 = new System.Windows.Forms.Label();
			this.txtp5 = new System.Windows.Forms.TextBox();
			this.lbp5 = new System.Windows.Forms.Label();
			this.txtp4 = new System.Windows.Forms.TextBox();
			this.lbp4 = new System.Windows.Forms.Label();
			this.txtp3 = new System.Windows.Forms.TextBox();
			this.lbp3 = new System.Windows.Forms.Label();
			this.txtp2 = new System.Windows.Forms.TextBox();
			this.lbp2 = new System.Windows.Forms.Label();
			this.txtp1 = new System.Windows.Forms.TextBox();
			this.lbp1 = new System.Windows.Forms.Label();
			this.txtenname = new System.Windows.Forms.TextBox();
			this.Label3 = new System.Windows.Forms.Label();
			this.txtCnName = new System.Windows.Forms.TextBox();
			this.Label2 = new System.Windows.Forms.Label();
			this.btCancel = new System.Windows.Forms.Button();
			this.bnAdd = new System.Windows.Forms.Button();
			this.lbTitle = new System.Windows.Forms.Label();
			this.switchtochinese = new System.Windows.Forms.Button();
			this.txtNotPrintTo = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.lbp7 = new System.Windows.Forms.Label();
			this.lbp8 = new System.Windows.Forms.Label();
			this.txtp7 = new System.Windows.Forms.TextBox();
			this.txtp8 = new System.Windows.Forms.TextBox();
			this.keyboard1 = new NorraRo.PosControl.Keyboard();
			this.SuspendLayout();
			// 
			// txtp6
			// 
			this.txtp6.Location = new System.Drawing.Point(645, 90);
			this.txtp6.Name = "txtp6";
			this.txtp6.Size = new System.Drawing.Size(240, 21);
			this.txtp6.TabIndex = 17;
			this.txtp6.Text = "0";
			this.txtp6.Enter += new System.EventHandler(this.txtp6_Enter);
			// 
			// lbp6
			// 
			this.lbp6.Location = new System.Drawing.Point(661, 72);
			this.lbp6.Name = "lbp6";
			this.lbp6.Size = new System.Drawing.Size(208, 17);
			this.lbp6.TabIndex = 16;
			this.lbp6.Text = "Price for GO/WITH";
			this.lbp6.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// txtp5
			// 
			this.txtp5.Location = new System.Drawing.Point(647, 38);
			this.txtp5.Name = "txtp5";
			this.txtp5.Size = new System.Drawing.Size(240, 21);
			this.txtp5.TabIndex = 15;
			this.txtp5.Text = "0";
			this.txtp5.Enter += new System.EventHandler(this.txtp5_Enter);
			// 
			// lbp5
			// 
			this.lbp5.Location = new System.Drawing.Point(661, 21);
			this.lbp5.Name = "lbp5";
			this.lbp5.Size = new System.Drawing.Size(208, 16);
			this.lbp5.TabIndex = 14;
			this.lbp5.Text = "Price for NO";
			this.lbp5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// txtp4
			// 
			this.txtp4.Location = new System.Drawing.Point(375, 186);
			this.txtp4.Name = "txtp4";
			this.txtp4.Size = new System.Drawing.Size(240, 21);
			this.txtp4.TabIndex = 13;
			this.txtp4.Text = "0";
			this.txtp4.Enter += new System.EventHandler(this.txtp4_Enter);
			// 
			// lbp4
			// 
			this.lbp4.Location = new System.Drawing.Point(391, 169);
			this.lbp4.Name = "lbp4";
			this.lbp4.Size = new System.Drawing.Size(208, 16);
			this.lbp4.TabIndex = 12;
			this.lbp4.Text = "Price for LESS";
			this.lbp4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// txtp3
			// 
			this.txtp3.Location = new System.Drawing.Point(375, 142);
			this.txtp3.Name = "txtp3";
			this.txtp3.Size = new System.Drawing.Size(240, 21);
			this.txtp3.TabIndex = 11;
			this.txtp3.Text = "0";
			this.txtp3.Enter += new System.EventHandler(this.txtp3_Enter);
			// 
			// lbp3
			// 
			this.lbp3.Location = new System.Drawing.Point(391, 124);
			this.lbp3.Name = "lbp3";
			this.lbp3.Size = new System.Drawing.Size(208, 16);
			this.lbp3.TabIndex = 10;
			this.lbp3.Text = "Price for SUBSTITUTE";
			this.lbp3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// txtp2
			// 
			this.txtp2.Location = new System.Drawing.Point(375, 90);
			this.txtp2.Name = "txtp2";
			this.txtp2.Size = new System.Drawing.Size(240, 21);
			this.txtp2.TabIndex = 9;
			this.txtp2.Text = "0";
			this.txtp2.Enter += new System.EventHandler(this.txtp2_Enter);
			// 
			// lbp2
			// 
			this.lbp2.Location = new System.Drawing.Point(391, 73);
			this.lbp2.Name = "lbp2";
			this.lbp2.Size = new System.Drawing.Size(208, 16);
			this.lbp2.TabIndex = 8;
			this.lbp2.Text = "Price for MORE";
			this.lbp2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// txtp1
			// 
			this.txtp1.Location = new System.Drawing.Point(375, 38);
			this.txtp1.Name = "txtp1";
			this.txtp1.Size = new System.Drawing.Size(240, 21);
			this.txtp1.TabIndex = 7;
			this.txtp1.Text = "0";
			this.txtp1.Enter += new System.EventHandler(this.txtp1_Enter);
			// 
			// lbp1
			// 
			this.lbp1.Location = new System.Drawing.Point(391, 21);
			this.lbp1.Name = "lbp1";
			this.lbp1.Size = new System.Drawing.Size(208, 16);
			this.lbp1.TabIndex = 6;
			this.lbp1.Text = "Price for ADD";
			this.lbp1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// txtenname
			// 
			this.txtenname.Location = new System.Drawing.Point(60, 145);
			this.txtenname.Name = "txtenname";
			this.txtenname.Size = new System.Drawing.Size(240, 21);
			this.txtenname.TabIndex = 5;
			this.txtenname.Enter += new System.EventHandler(this.txtenname_Enter);
			// 
			// Label3
			// 
			this.Label3.Location = new System.Drawing.Point(76, 128);
			this.Label3.Name = "Label3";
			this.Label3.Size = new System.Drawing.Size(208, 16);
			this.Label3.TabIndex = 4;
			this.Label3.Text = "Special Name";
			this.Label3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// txtCnName
			// 
			this.txtCnName.Location = new System.Drawing.Point(60, 94);
			this.txtCnName.Name = "txtCnName";
			this.txtCnName.Size = new System.Drawing.Size(240, 21);
			this.txtCnName.TabIndex = 3;
			this.txtCnName.Enter += new System.EventHandler(this.txtCnName_Enter);
			// 
			// Label2
			// 
			this.Label2.Location = new System.Drawing.Point(81, 77);
			this.Label2.Name = "Label2";
			this.Label2.Size = new System.Drawing.Size(207, 16);
			this.Label2.TabIndex = 2;
			this.Label2.Text = "材料名";
			this.Label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// btCancel
			// 
			this.btCancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.25F);
			this.btCancel.Location = new System.Drawing.Point(674, 223);
			this.btCancel.Name = "btCancel";
			this.btCancel.Size = new System.Drawing.Size(96, 52);
			this.btCancel.TabIndex = 16;
			this.btCancel.Text = "Cancel";
			this.btCancel.Click += new System.EventHandler(this.btCancel_Click);
			// 
			// bnAdd
			// 
			this.bnAdd.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.25F);
			this.bnAdd.Location = new System.Drawing.Point(468, 223);
			this.bnAdd.Name = "bnAdd";
			this.bnAdd.Size = new System.Drawing.Size(96, 52);
			this.bnAdd.TabIndex = 15;
			this.bnAdd.Text = "OK";
			this.bnAdd.Click += new System.EventHandler(this.bnAdd_Click);
			// 
			// lbTitle
			// 
			this.lbTitle.AutoSize = true;
			this.lbTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F);
			this.lbTitle.Location = new System.Drawing.Point(26, 9);
			this.lbTitle.Name = "lbTitle";
			this.lbTitle.Size = new System.Drawing.Size(45, 24);
			this.lbTitle.TabIndex = 17;
			this.lbTitle.Text = "Title";
			this.lbTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// switchtochinese
			// 
			this.switchtochinese.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.switchtochinese.Location = new System.Drawing.Point(78, 223);
			this.switchtochinese.Name = "switchtochinese";
			this.switchtochinese.Size = new System.Drawing.Size(186, 52);
			this.switchtochinese.TabIndex = 53;
			this.switchtochinese.Text = "English/中文 ";
			this.switchtochinese.Click += new System.EventHandler(this.switchtochinese_Click);
			// 
			// txtNotPrintTo
			// 
			this.txtNotPrintTo.Location = new System.Drawing.Point(893, 242);
			this.txtNotPrintTo.Name = "txtNotPrintTo";
			this.txtNotPrintTo.Size = new System.Drawing.Size(43, 21);
			this.txtNotPrintTo.TabIndex = 55;
			this.txtNotPrintTo.Enter += new System.EventHandler(this.txtp6_Enter);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(778, 241);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(109, 21);
			this.label1.TabIndex = 56;
			this.label1.Text = "Not Print To";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lbp7
			// 
			this.lbp7.Location = new System.Drawing.Point(672, 124);
			this.lbp7.Name = "lbp7";
			this.lbp7.Size = new System.Drawing.Size(208, 17);
			this.lbp7.TabIndex = 57;
			this.lbp7.Text = "Price for GO/WITH";
			this.lbp7.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lbp8
			// 
			this.lbp8.Location = new System.Drawing.Point(672, 168);
			this.lbp8.Name = "lbp8";
			this.lbp8.Size = new System.Drawing.Size(208, 17);
			this.lbp8.TabIndex = 58;
			this.lbp8.Text = "Price for BLANK";
			this.lbp8.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// txtp7
			// 
			this.txtp7.Location = new System.Drawing.Point(645, 144);
			this.txtp7.Name = "txtp7";
			this.txtp7.Size = new System.Drawing.Size(240, 21);
			this.txtp7.TabIndex = 59;
			this.txtp7.Text = "0";
			this.txtp7.Enter += new System.EventHandler(this.txtp6_Enter);
			// 
			// txtp8
			// 
			this.txtp8.Location = new System.Drawing.Point(643, 187);
			this.txtp8.Name = "txtp8";
			this.txtp8.Size = new System.Drawing.Size(240, 21);
			this.txtp8.TabIndex = 60;
			this.txtp8.Text = "0";
			this.txtp8.Enter += new System.EventHandler(this.txtp6_Enter);
			// 
			// keyboard1
			// 
			this.keyboard1.Location = new System.Drawing.Point(0, 291);
			this.keyboard1.Name = "keyboard1";
			this.keyboard1.Size = new System.Drawing.Size(951, 288);
			this.keyboard1.TabIndex = 54;
			// 
			// frmSpecialEdit
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(947, 591);
			this.ControlBox = false;
			this.Controls.Add(this.txtp8);
			this.Controls.Add(this.txtp7);
			this.Controls.Add(this.lbp8);
			this.Controls.Add(this.lbp7);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.txtNotPrintTo);
			this.Controls.Add(this.keyboard1);
			this.Controls.Add(this.switchtochinese);
			this.Controls.Add(this.txtp6);
			this.Controls.Add(this.lbTitle);
			this.Controls.Add(this.lbp6);
			this.Controls.Add(this.btCancel);
			this.Controls.Add(this.txtp5);
			this.Controls.Add(this.bnAdd);
			this.Controls.Add(this.lbp5);
			this.Controls.Add(this.txtp4);
			this.Controls.Add(this.txtCnName);
			this.Controls.Add(this.lbp4);
			this.Controls.Add(this.Label2);
			this.Controls.Add(this.txtp3);
			this.Controls.Add(this.Label3);
			this.Controls.Add(this.lbp3);
			this.Controls.Add(this.txtenname);
			this.Controls.Add(this.txtp2);
			this.Controls.Add(this.lbp1);
			this.Controls.Add(this.lbp2);
			this.Controls.Add(this.txtp1);
			this.Name = "frmSpecialEdit";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Load += new System.EventHandler(this.frmSpecialEdit_Load);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		
		/// <summary>
		/// The caller reads this after the dialog closes. It is true only when OK was pressed;
		/// Cancel leaves it false.
		/// </summary>
		public bool statu = false;
		/// <summary>
		/// Both names go in and out: Load shows them, and OK overwrites them with the trimmed box
		/// text.
		/// </summary>
		public string enname = "";
		public string CnName = "";
		/// <summary>
		/// Price fields are kept as the trimmed text the user typed. Nothing here parses or checks
		/// them as numbers, so the caller must handle empty or non-numeric values.
		/// </summary>
		public string p1 = "0";
		public string p2 = "0";
		public string p3 = "0";
		public string p4 = "0";
		public string p5 = "0";
		public string p6 = "0";
        public string p7 = "0";
        public string p8 = "0";
		/// <summary>
		/// Load shows this as the heading text, so the default "0" appears literally if the caller
		/// leaves it unset.
		/// </summary>
		public string title = "0";
        /// <summary>
        /// Round-trips through txtNotPrintTo the same way the price fields do, trimmed on OK.
        /// </summary>
        public string NoTPrintTo = "";
		
		/// <summary>
		/// Whichever box raised Enter last receives the keys typed on this keyboard.
		/// </summary>
		private NorraRo.PosControl.Keyboard keyboard1;
		private System.Windows.Forms.TextBox txtNotPrintTo;
		private System.Windows.Forms.Label label1;
		protected System.Windows.Forms.Button switchtochinese;
		private System.Windows.Forms.Label lbp7;
		private System.Windows.Forms.Label lbp8;
		private System.Windows.Forms.TextBox txtp7;
		private System.Windows.Forms.TextBox txtp8;
		/// <summary>
		/// Moves focus to the name box before sending the input-language toggle key.
		/// </summary>
		private void switchtochinese_Click(object sender, System.EventArgs e)
		{
            txtCnName.Focus();
            // SendKeys delivers Ctrl+Space to whichever control has focus, so the focus call above
            // must run first or the toggle would reach another control.
            SendKeys.Send("^( )");
        }

		/// <summary>
		/// Copies the caller's public fields into the boxes. The caller must set those fields
		/// before showing the dialog.
		/// </summary>
		private void frmSpecialEdit_Load(object sender, System.EventArgs e)
		{
			lbTitle.Text = title;
			txtenname.Text = enname;
			txtCnName.Text = CnName;
			txtp1.Text = p1;
			txtp2.Text = p2;
			txtp3.Text = p3;
			txtp4.Text = p4;
			txtp5.Text = p5;
			txtp6.Text = p6;
            txtp7.Text = p7;
            txtp8.Text = p8;
            txtNotPrintTo.Text = NoTPrintTo;
            // Labels are rebuilt at load from the translated prefix and the modifier kind names 1
            // through 7. This replaces the designer text.
            lbp1.Text = CNN.funcLang("Price for ") + CNN.getSpecialMethod(1); 
            lbp2.Text = CNN.funcLang("Price for ") + CNN.getSpecialMethod(2);
            lbp3.Text = CNN.funcLang("Price for ") + CNN.getSpecialMethod(3);
            lbp4.Text = CNN.funcLang("Price for ") + CNN.getSpecialMethod(4);
            lbp5.Text = CNN.funcLang("Price for ") + CNN.getSpecialMethod(5);
            lbp6.Text = CNN.funcLang("Price for ") + CNN.getSpecialMethod(6);
            lbp7.Text = CNN.funcLang("Price for ") + CNN.getSpecialMethod(7);
            // label1 gets only the translated caption, with no modifier name added.
            label1.Text = CNN.funcLang("Not Print To");
			// The on-screen keyboard starts out typing into the name box, since no box has raised
			// Enter yet.
			keyboard1.InputControl = txtCnName;
		}
		
		/// <summary>
		/// Every field is overwritten on OK, including ones the user did not touch, so the caller
		/// should read them only when statu is true.
		/// </summary>
		private void bnAdd_Click(object sender, System.EventArgs e)
		{
			// Values are trimmed, so text that is only spaces comes back as an empty string.
			enname = txtenname.Text.Trim();
			CnName = txtCnName.Text.Trim();
			p1 = txtp1.Text.Trim();
			p2 = txtp2.Text.Trim();
			p3 = txtp3.Text.Trim();
			p4 = txtp4.Text.Trim();
			p5 = txtp5.Text.Trim();
            p6 = txtp6.Text.Trim();
            p7 = txtp7.Text.Trim();
            p8 = txtp8.Text.Trim();
            NoTPrintTo = txtNotPrintTo.Text.Trim();
			// Set just before Close, after every field has been copied back.
			statu = true;
			// No DialogResult is set here, so the caller has to check statu to tell OK from
			// Cancel.
			Close();
		}
		
		/// <summary>
		/// Nothing is copied back on Cancel, so the public fields keep the values the caller put in
		/// before showing the form.
		/// </summary>
		private void btCancel_Click(object sender, System.EventArgs e)
		{
			statu = false;
			Close();
		}
		
		/// <summary>
		/// Each Enter handler points the on-screen keyboard at the box that just took focus, so
		/// keys go to the box being edited.
		/// </summary>
		private void txtCnName_Enter(object sender, System.EventArgs e)
		{
			// The cast holds because this handler is wired only to a TextBox in
			// InitializeComponent.
			keyboard1.InputControl = (TextBox) sender;
		}
		
		private void txtenname_Enter(object sender, System.EventArgs e)
		{
			keyboard1.InputControl = (TextBox) sender;
		}
		
		private void txtp1_Enter(object sender, System.EventArgs e)
		{
			keyboard1.InputControl = (TextBox) sender;
		}
		
		private void txtp2_Enter(object sender, System.EventArgs e)
		{
			keyboard1.InputControl = (TextBox) sender;
		}
		
		private void txtp3_Enter(object sender, System.EventArgs e)
		{
			keyboard1.InputControl = (TextBox) sender;
		}
		
		private void txtp4_Enter(object sender, System.EventArgs e)
		{
			keyboard1.InputControl = (TextBox) sender;
		}
		
		private void txtp5_Enter(object sender, System.EventArgs e)
		{
			keyboard1.InputControl = (TextBox) sender;
		}
		
		/// <summary>
		/// This handler also serves txtp7, txtp8 and txtNotPrintTo. It uses sender rather than
		/// naming txtp6, so each of those boxes becomes the keyboard target when it takes focus.
		/// </summary>
		private void txtp6_Enter(object sender, System.EventArgs e)
		{
			keyboard1.InputControl = (TextBox) sender;
		}
		/// <summary>
		/// The constructor only builds the controls. The caller sets the public fields after
		/// construction and before showing the form, since Load is what reads them.
		/// </summary>
		public frmSpecialEdit()
		{
			InitializeComponent();
		}
	}
	
}

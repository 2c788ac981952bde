using System;
using System.Drawing;
using System.Windows.Forms;

namespace NorraRo
{
	public partial class frmAddMenuCat
	{
		private System.ComponentModel.IContainer components = null;

		internal Button bnAdd;
		internal Label Label3;
		internal Label Label2;
		private TextBox txtCn;
		private TextBox txtEn;
		internal Button btCancel;
		internal Label lbTitle;
		protected Button switchtochinese;

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.bnAdd = new Button();
			this.Label3 = new Label();
			this.Label2 = new Label();
			this.txtCn = new TextBox();
			this.txtEn = new TextBox();
			this.btCancel = new Button();
			this.lbTitle = new Label();
			this.switchtochinese = new Button();
			this.SuspendLayout();
			// 
			// bnAdd
			// 
			this.bnAdd.Font = new Font("Microsoft Sans Serif", 10.25F);
			this.bnAdd.Location = new Point(221, 219);
			this.bnAdd.Name = "bnAdd";
			this.bnAdd.Size = new Size(96, 59);
			this.bnAdd.TabIndex = 13;
			this.bnAdd.Text = "OK";
			this.bnAdd.Click += new EventHandler(this.bnAdd_Click);
			// 
			// Label3
			// 
			this.Label3.Font = new Font("Microsoft Sans Serif", 10.25F);
			this.Label3.Location = new Point(38, 131);
			this.Label3.Name = "Label3";
			this.Label3.Size = new Size(88, 24);
			this.Label3.TabIndex = 12;
			this.Label3.Text = "中文名";
			this.Label3.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// Label2
			// 
			this.Label2.Font = new Font("Microsoft Sans Serif", 10.25F);
			this.Label2.Location = new Point(38, 83);
			this.Label2.Name = "Label2";
			this.Label2.Size = new Size(88, 24);
			this.Label2.TabIndex = 11;
			this.Label2.Text = "English Name";
			this.Label2.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// txtCn
			// 
			this.txtCn.Font = new Font("Microsoft Sans Serif", 10.25F);
			this.txtCn.Location = new Point(142, 131);
			this.txtCn.Name = "txtCn";
			this.txtCn.Size = new Size(192, 23);
			this.txtCn.TabIndex = 9;
			// 
			// txtEn
			// 
			this.txtEn.Font = new Font("Microsoft Sans Serif", 10.25F);
			this.txtEn.Location = new Point(142, 83);
			this.txtEn.Name = "txtEn";
			this.txtEn.Size = new Size(192, 23);
			this.txtEn.TabIndex = 8;
			// 
			// btCancel
			// 
			this.btCancel.Font = new Font("Microsoft Sans Serif", 10.25F);
			this.btCancel.Location = new Point(58, 219);
			this.btCancel.Name = "btCancel";
			this.btCancel.Size = new Size(96, 59);
			this.btCancel.TabIndex = 14;
			this.btCancel.Text = "Cancel";
			this.btCancel.Click += new EventHandler(this.btCancel_Click);
			// 
			// lbTitle
			// 
			this.lbTitle.AutoSize = true;
			this.lbTitle.Font = new Font("Microsoft Sans Serif", 14.25F);
			this.lbTitle.Location = new Point(38, 26);
			this.lbTitle.Name = "lbTitle";
			this.lbTitle.Size = new Size(45, 24);
			this.lbTitle.TabIndex = 15;
			this.lbTitle.Text = "Title";
			this.lbTitle.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// switchtochinese
			// 
			this.switchtochinese.ImeMode = ImeMode.NoControl;
			this.switchtochinese.Location = new Point(142, 160);
			this.switchtochinese.Name = "switchtochinese";
			this.switchtochinese.Size = new Size(122, 28);
			this.switchtochinese.TabIndex = 52;
			this.switchtochinese.Text = "English/中文 ";
			this.switchtochinese.Click += new EventHandler(this.switchtochinese_Click);
			// 
			// frmAddMenuCat
			// 
			this.AutoScaleDimensions = new SizeF(6F, 12F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.ClientSize = new Size(379, 317);
			this.ControlBox = false;
			this.Controls.Add(this.switchtochinese);
			this.Controls.Add(this.lbTitle);
			this.Controls.Add(this.btCancel);
			this.Controls.Add(this.bnAdd);
			this.Controls.Add(this.Label3);
			this.Controls.Add(this.Label2);
			this.Controls.Add(this.txtCn);
			this.Controls.Add(this.txtEn);
			this.Name = "frmAddMenuCat";
			this.StartPosition = FormStartPosition.CenterScreen;
			this.Load += new EventHandler(this.frmAddMenuCat_Load);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}

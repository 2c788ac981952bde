/*
 * Collects an English and a Chinese name. Callers set title, enname and CnName before showing the
 * form, and Load copies them into the controls. OK saves the trimmed text and sets statu true;
 * Cancel sets statu false.
 */
using System;
using System.Windows.Forms;

namespace NorraRo
{
	public partial class frmAddMenuCat : Form
	{
		public frmAddMenuCat()
		{
			InitializeComponent();
		}
				
		public bool statu = false;
		public string enname = "";
		public string CnName = "";
		public string title = "";
		private void btCancel_Click(object sender, System.EventArgs e)
		{
			statu = false;
			Close();
		}
		private void bnAdd_Click(object sender, System.EventArgs e)
		{
			enname = txtEn.Text.Trim();
			CnName = txtCn.Text.Trim();
			statu = true;
			Close();
		}

		private void frmAddMenuCat_Load(object sender, System.EventArgs e)
		{
			this.lbTitle.Text = this.title;
			this.txtEn.Text = enname;
			this.txtCn.Text = CnName;
		}
		private void switchtochinese_Click(object sender, System.EventArgs e)
		{
			txtCn.Focus();
			// Sends Ctrl+Space after focusing txtCn, so the keystroke goes to that box.
			SendKeys.Send("^( )");
		}
	}
}

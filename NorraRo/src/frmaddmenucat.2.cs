/*
 * Dialog that collects a numeric ID and English and Chinese names. Clicking OK stores them and
 * closes the form, after which the caller reads them through id, enname and CnName, which keep
 * their defaults until OK is clicked.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace NorraRo
{
	public class frmaddmenucat : System.Windows.Forms.Form
	{
		private System.ComponentModel.Container components = null;
    private TextBox txtID;
    internal Label Label1;
    internal Label Label2;
    internal Label Label3;
    internal Button bnAdd;
    private TextBox txtEn;
    protected Button switchtochinese;
    private TextBox txtCn;

    public frmaddmenucat()
		{
			InitializeComponent();
		}

    protected override void Dispose(bool disposing)
    {
      if (disposing && components != null)
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    [System.Diagnostics.DebuggerStepThrough()]
    private void InitializeComponent()
    {
      txtID = new TextBox();
      txtEn = new TextBox();
      txtCn = new TextBox();
      Label1 = new Label();
      Label2 = new Label();
      Label3 = new Label();
      bnAdd = new Button();
      switchtochinese = new Button();
      SuspendLayout();
      txtID.Location = new Point(120, 72);
      txtID.Name = "txtID";
      txtID.Size = new Size(192, 21);
      txtID.TabIndex = 0;
      txtEn.Location = new Point(120, 120);
      txtEn.Name = "txtEn";
      txtEn.Size = new Size(192, 21);
      txtEn.TabIndex = 1;
      txtCn.Location = new Point(120, 168);
      txtCn.Name = "txtCn";
      txtCn.Size = new Size(192, 21);
      txtCn.TabIndex = 2;
      Label1.Location = new Point(16, 72);
      Label1.Name = "Label1";
      Label1.Size = new Size(88, 24);
      Label1.TabIndex = 3;
      Label1.Text = "ID";
      Label1.TextAlign = ContentAlignment.MiddleLeft;
      Label2.Location = new Point(16, 120);
      Label2.Name = "Label2";
      Label2.Size = new Size(88, 24);
      Label2.TabIndex = 4;
      Label2.Text = "English Name";
      Label2.TextAlign = ContentAlignment.MiddleLeft;
      Label3.Location = new Point(16, 168);
      Label3.Name = "Label3";
      Label3.Size = new Size(88, 24);
      Label3.TabIndex = 5;
      Label3.Text = "中文名";
      Label3.TextAlign = ContentAlignment.MiddleLeft;
      bnAdd.Location = new Point(128, 256);
      bnAdd.Name = "bnAdd";
      bnAdd.Size = new Size(96, 32);
      bnAdd.TabIndex = 6;
      bnAdd.Text = "OK";
      bnAdd.Click += new EventHandler(bnAdd_Click);
      switchtochinese.ImeMode = ImeMode.NoControl;
      switchtochinese.Location = new Point(218, 195);
      switchtochinese.Name = "switchtochinese";
      switchtochinese.Size = new Size(94, 32);
      switchtochinese.TabIndex = 51;
      switchtochinese.Text = "En/Cn";
      switchtochinese.Click += new EventHandler(switchtochinese_Click);
      ClientSize = new Size(346, 343);
      ControlBox = false;
      Controls.Add(switchtochinese);
      Controls.Add(bnAdd);
      Controls.Add(Label3);
      Controls.Add(Label2);
      Controls.Add(Label1);
      Controls.Add(txtCn);
      Controls.Add(txtEn);
      Controls.Add(txtID);
      FormBorderStyle = FormBorderStyle.FixedDialog;
      Name = "frmaddmenucat";
      Text = "Add New";
      ResumeLayout(false);
      PerformLayout();
    }

    private int _id;
		public int id
		{
			get
			{
				return _id;
			}
		}
		
		private string _enname;
		public string enname
		{
			get
			{
				return _enname;
			}
		}

		private string _CnName;
		public string CnName
		{
			get
			{
				return _CnName;
			}
		}

		private void bnAdd_Click(object sender, System.EventArgs e)
		{
			try
			{
				_id = int.Parse(txtID.Text);
			}
			catch (Exception)
			{
				// Any parse failure, such as empty text, "12a" or a number beyond int range, gives
				// 0, the same as a typed 0.
				_id = 0;
			}

			_enname = txtEn.Text;
			_CnName = txtCn.Text;
			Close();
		}

    private void switchtochinese_Click(object sender, System.EventArgs e)
    {
      // Focus moves to the Chinese box first so the Ctrl+Space keystroke sent next lands there.
      txtCn.Focus();
      System.Windows.Forms.SendKeys.Send("^( )");
    }
  }
}

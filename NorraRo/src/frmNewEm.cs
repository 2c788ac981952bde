/*
 * Adds an employee from the inherited entry form's fields. accept checks the names and password,
 * stores the row in two SQL statements (insert, then password and end date) and reloads the cached
 * employee table. init sets the starting state of the role and end-date controls.
 */
namespace NorraRo
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;

	/// <summary>
	/// 将 frmNewEm 的摘要说明。
	/// </summary>
	public class frmNewEm : frmEmSet
	{
		/// <summary>
		/// Stays null because InitializeComponent adds nothing to it, so Dispose skips it.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public frmNewEm()
		{
			//
			// Windows 窗体设计器支持所必需的
			//
			InitializeComponent();
		}

		/// <summary>
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Windows 窗体设计器生成的代码
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		[System.Diagnostics.DebuggerStepThrough]
		private void InitializeComponent()
		{ 
			// 
			// lbconfirm
			// 
			this.lbconfirm.Name = "lbconfirm";
			this.Load += new System.EventHandler(this.frmNewEm_Load);
			// 
			// GroupBox1
			// 
			this.GroupBox1.Name = "GroupBox1";
			// 
			// rdrole0
			// 
			this.rdrole0.Name = "rdrole0";
			// 
			// rdrole3
			// 
			this.rdrole3.Name = "rdrole3";
			// 
			// rdrole4
			// 
			this.rdrole4.Name = "rdrole4";
			// 
			// bnAccept
			// 
			this.bnAccept.Name = "bnAccept";
			// 
			// rdfemale
			// 
			this.rdfemale.Name = "rdfemale";
			// 
			// rdrole6
			// 
			this.rdrole6.Name = "rdrole6";
			// 
			// rdmale
			// 
			this.rdmale.Name = "rdmale";
			// 
			// GroupBox2
			// 
			this.GroupBox2.Name = "GroupBox2";
			// 
			// rdrole5
			// 
			this.rdrole5.Name = "rdrole5";
			// 
			// cha
			// 
			this.cha.Name = "cha";
			// 
			// gb1
			// 
			this.gb1.Name = "gb1";
			this.gb1.Size = new System.Drawing.Size(440, 72);
			// 
			// rdrole1
			// 
			this.rdrole1.Name = "rdrole1";
			// 
			// rdrole2
			// 
			this.rdrole2.Name = "rdrole2";
			// 
			// txPassword
			// 
			this.txPassword.Name = "txPassword";
			// 
			// txfname
			// 
			this.txfname.Name = "txfname";
			// 
			// txPhone
			// 
			this.txPhone.Name = "txPhone";
			// 
			// txlname
			// 
			this.txlname.Name = "txlname";
			// 
			// txcomments
			// 
			this.txcomments.Name = "txcomments";
			// 
			// frmNewEm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(1024, 768);
			this.Name = "frmNewEm";
		}
		#endregion

		/// <summary>
		/// Doubles backslashes, then single quotes, so O'Brien becomes O''Brien inside a quoted SQL
		/// literal; null is returned unchanged.
		/// </summary>
		private static string SqlText(string value)
		{
			if (value == null)
				return value;
			return value.Replace("\\", "\\\\").Replace("'", "''");
		}

		protected override void accept()
		{
			string fname=txfname.Text;
			string lname=txlname.Text;			
			string phone=txPhone.Text;
			string password=txPassword.Text;
			// Only empty text is rejected, so a name of spaces passes.
			if(fname==string.Empty || lname==string.Empty)
			{
				MessageBox.Show("Name can not be empty");
				return;
			}
			if(txPassword.Enabled && password.Trim()==string.Empty)
			{
				MessageBox.Show("password cannot be empty");
				return;
			}
			// Looks for the password in the in-memory employee table, with quotes doubled for the
			// filter expression.
			if(txPassword.Enabled && CommonBase.CNN.emdatatable.Select("password='"+password.Replace("'", "''")+"'").Length>0)
			{
				MessageBox.Show("This password has been used. Please Try another");
				return;
			}

			// Every earlier return leaves the button enabled for a retry; from here on it stays
			// disabled.
			bnAccept.Enabled = false;

			// Stays 0 when none of rdrole1 to rdrole7 is checked, including when rdrole0 is
			// chosen.
			int i_role=0;
			if(rdrole1.Checked)
				i_role=1;
			else if(rdrole2.Checked)
				i_role=2;
			else if(rdrole3.Checked)
				i_role=3;
			else if(rdrole4.Checked)
				i_role=4;
			else if(rdrole5.Checked)
				i_role=5;
			else if(rdrole6.Checked)
				i_role=6;
			else if(rdrole7.Checked)
                i_role = 7;
			
			bool sex=false;
			if(rdmale.Checked)
				sex=true;                        
            System.Data.IDbConnection cn = null;
            cn = CommonBase.GlobalLib.InitDB(CommonBase.CNN.GetConnectionString());
            string ssql="";
            ssql ="select max(staffid)+1 from employee";
            int staffid=0;
            CommonBase.GlobalLib.readfill(cn, ref staffid, ssql);
            ssql = "insert into employee (staffid,lname,fname,phone,role,comments) values ("
                + staffid+ ",'"+SqlText(lname)+"','"+SqlText(fname)+"','"+SqlText(phone)+"',"+i_role+",'"+SqlText(txcomments.Text)+"')";
            CommonBase.GlobalLib.UpdateDB(cn, ssql, null);
            string str="Your Working ID is :"+staffid;
            string msg = string.Empty;
            // Becomes a quoted literal or the keyword null, and the message on screen shows that
            // form, e.g. 'abc'.
            if (txPassword.Enabled)
                password = "'" + SqlText(password) + "'";
            else
                password = "null";
            string enddate;
            // A checked cha leaves enddate null; otherwise the database's now() stamps it.
            if (cha.Checked)
                enddate = "null";
            else
                enddate = "now()";
            ssql = "update employee set password= "+ password +", enddate="+enddate+" where staffid="+staffid;
            CommonBase.GlobalLib.UpdateDB(cn, ssql, null);
            msg = "Your password is:"+ password;
            lbconfirm.Text = msg;
            // Reloads the cached table so later duplicate-password checks see the new row.
            CommonBase.MainLib.loadEMtable(ref cn);
            cn.Close();
		}
		protected override void init()
		{
			// Role 0 is offered only to a logged-in user whose admin role and admin ID are both 0.
			if(CommonBase.CNN.isLogin&&CommonBase.CNN.adminRole==0&&CommonBase.CNN.adminID==0)
			{
				rdrole0.Enabled=true;
			}
			// New employees start with no end date.
			cha.Checked=true;
		}

		private void frmNewEm_Load(object sender, System.EventArgs e)
		{
		
		}

		private void rdrole3_CheckedChanged(object sender, System.EventArgs e)
		{
		
		}
	}
}

/*
 * Edits one existing employee. The constructor keeps the staff id, and the base form's Load
 * handler calls init, which finds that id in CNN.emdatatable, keeps the row in myDataRow and
 * copies it into the shared controls. The base Confirm button calls accept, which validates the
 * input, reads myDataRow again, builds one UPDATE statement and runs it through MyDBC. A row whose
 * staffID equals CNN.adminID is treated as the signed-in account's own record: its active flag
 * cannot be changed, and its role and end date are left out of the update.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Data;
using MySql.Data.MySqlClient;
namespace NorraRo
{
	//Summary description for frmEditEmp.
	public class frmEditEmp : frmEmpSet
	{
        private DataRow myDataRow;
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Key value searched in init and used in the WHERE clause; it stays 0 when the
        /// parameterless constructor is used.
        /// </summary>
        int staffid;


		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Only resizes and renames the form; the controls it suspends already exist because the
		/// base constructor runs before this one.
		/// </summary>
		private void InitializeComponent()
		{
			this.GroupBox2.SuspendLayout();
			this.gb1.SuspendLayout();
			this.GroupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// frmEditEmp
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(1022, 621);
			this.Name = "frmEditEmp";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.GroupBox2.ResumeLayout(false);

            this.gb1.ResumeLayout(false);
			this.GroupBox1.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		public frmEditEmp()
		{
			InitializeComponent();
		}

		public frmEditEmp(Int32 staffid)
		{
			InitializeComponent();
            this.staffid = staffid;
		}

		protected override void init()
		{
			this.bnAccept.Text = CNN.funcLang("Confirm");
			// The wider group box makes room for the Cashier button, which is shown only when this
			// setting is on.
			if (CNN.boolConfig("RequiredPasswordForCashier"))
			{
				rdrole3.Visible = true;
                gb1.Width = 448;
			}
			else
			{
				rdrole3.Visible = false;
                gb1.Width = 330;
			}
			// The Manager button starts disabled in the designer and is enabled only for a
			// signed-in user whose role and id are both 0.
			if(CNN.isLogin && CNN.adminRole==0&& CNN.adminID==0)
			  rdrole0.Enabled=true;
            // Rows.Find searches by the table's primary key; null means no employee has this id.
            myDataRow = CNN.emdatatable.Rows.Find(staffid);
			if (myDataRow == null)
			{
				MessageBox.Show("staff not found");
			}
				//into edit mode.
			else
			{
                this.txlname.Text=myDataRow["lname"].ToString();
                this.txfname.Text = myDataRow["fname"].ToString();
                this.txPhone.Text = myDataRow["phone"].ToString();
                this.txcomments.Text=myDataRow["comments"].ToString();
                // An end date marks the account inactive, so no password is shown; otherwise a
                // stored password marks it active. Changing cha.Checked raises cha_CheckedChanged,
                // which runs setpasbox and so decides whether txPassword is enabled.
                if (!myDataRow["enddate"].Equals(System.DBNull.Value))
				{
					cha.Checked = false;
				    this.txPassword.Text = string.Empty;
				}
				else if (!myDataRow["password"].Equals(System.DBNull.Value))
				{
					cha.Checked = true;
                    this.txPassword.Text = myDataRow["password"].ToString();
				}
				else
				{
					cha.Checked = false;
                    this.txPassword.Text = string.Empty;
				}
                if (Convert.ToBoolean(myDataRow["Gender"]))
				{
					rdmale.Checked = true;
				}
				else
				{
					rdfemale.Checked = true;
				}
                // Role 0 has no button here and instead locks the whole role group; a number
                // outside 0 to 8 leaves the designer default, Waiter, checked.
                switch (Convert.ToInt32(myDataRow["role"]))
				{
					case 0:
						gb1.Enabled = false;
						break;
					case 1:
						rdrole1.Checked = true;
						break;
					case 2:
						rdrole2.Checked = true;
						break;
					case 3:
						rdrole3.Checked = true;
						break;
					case 4:
						rdrole4.Checked = true;
						break;
					case 5:
						rdrole5.Checked = true;
						break;
					case 6:
						rdrole6.Checked = true;
						break;
					case 7:
						rdrole7.Checked = true;
						break;
					case 8:
						rdWaitress.Checked = true;
						break;
				}
                // A manager row becomes editable again only when the signed-in user has id 0 and
                // is not editing their own row.
                if ( Convert.ToInt32(myDataRow["role"]) == 0 && CNN.adminID == 0&& Convert.ToInt32(myDataRow["staffID"])!=CNN.adminID)
				{
					//setting servmanger.
					gb1.Enabled = true;
					rdrole0.Checked = true;
				}
                else if (Convert.ToInt32(myDataRow["staffID"]) == CNN.adminID)
				{
					//setting its owner
					cha.Enabled = false;
                    // Repeats the mapping so role 0 also checks rdrole0 on the own row; the group
                    // box stays disabled in that case.
                    switch (Convert.ToInt32(myDataRow["role"]))
					{
						case 0:
							rdrole0.Checked = true;
							break;
						case 1:
							rdrole1.Checked = true;
							break;
						case 2:
							rdrole2.Checked = true;
							break;
						case 3:
							rdrole3.Checked = true;
							break;
						case 4:
							rdrole4.Checked = true;
							break;
						case 5:
							rdrole5.Checked = true;
							break;
						case 6:
							rdrole6.Checked = true;
							break;
						case 7:
							rdrole7.Checked = true;
							break;
						case 8:
							rdWaitress.Checked = true;
							break;
					}
				}
			}
		}
	
		/// <summary>
		/// Each failed check shows a message and returns with Confirm still enabled; once the
		/// checks pass, the button is disabled and nothing below enables it again.
		/// </summary>
		protected override void accept()
		{
			string fname = txfname.Text;
			string lname = txlname.Text;
			string pass = txPassword.Text;
			if (fname == string.Empty || lname == string.Empty)
			{
				MessageBox.Show("Name can not be empty");
				return;
			}

			if (txPassword.Enabled && (pass == string.Empty))
			{
				MessageBox.Show("password cannot be empty");
				return;
			}

            // Quotes are doubled for DataTable.Select syntax. If staff 7 already uses the entered
            // password and this is staff 9, the first Select returns 1 row and the second returns
            // 0, so the input is rejected.
            string passFilter = pass.Replace("'", "''");
            if (txPassword.Enabled && CNN.emdatatable.Select("password='" + passFilter + "'").Length == 1 && (CNN.emdatatable.Select("password='" + passFilter + "' and staffID="+staffid).Length==0))
			{
				MessageBox.Show("This password has been used. Please Try another");
				return;
			}
				bnAccept.Enabled = false;
			string phone = txPhone.Text;
			Int32 role = 0;
            // The own row keeps its stored role; otherwise the checked button gives 1 to 8, and
            // rdrole0 has no branch, so it stays 0.
            if (Convert.ToInt32(myDataRow["staffID"]) == CNN.adminID)
			{
                role =  Convert.ToInt32(myDataRow["role"]);
			}
			else
			{
                if (rdrole1.Checked)
				{
					role = 1;
				}
				else if (rdrole2.Checked)
				{
					role = 2;
				}
				else if (rdrole3.Checked)
				{
					role = 3;
				}
				else if (rdrole4.Checked)
				{
					role = 4;
				}
				else if (rdrole5.Checked)
				{
					role = 5;
				}
				else if (rdrole6.Checked)
				{
					role = 6;
				}
				else if (rdrole7.Checked)
				{
					role = 7;
				}
				else if (rdWaitress.Checked)
				{
					role = 8;
				}
			}
          
			bool gender = rdmale.Checked;

			MyDBC DBC = new MyDBC();
			// A disabled password box writes SQL null, which clears any stored password; an
			// unchecked Active box stamps the end date with now().
			if (txPassword.Enabled)
				pass = "'" + MySqlHelper.EscapeString(pass) + "'";
			else
				pass = "null";
			string enddateCond = (cha.Checked) ? "null" : "now()";

			try
			{
                if (Convert.ToInt32(myDataRow["staffID"]) != CNN.adminID)
				{
					string updString = "update employee  set lname='" + MySqlHelper.EscapeString(lname) +"',fname='" + MySqlHelper.EscapeString(fname) +"',phone='" +MySqlHelper.EscapeString(phone) +"',gender="+gender + " ,role="+role+",comments='"+MySqlHelper.EscapeString(txcomments.Text)+"',password="+pass+", enddate="+ enddateCond+" where staffid="+staffid;
					DBC.UpdateDB(DBC.Mysqlconn, updString);

                    lbconfirm.Text="The information updated successfully!";

					MainLib.loadEMtable();
				}
				else //it is for servmanager updating
				{
					// Sets neither role nor enddate, and keys on CNN.adminID instead of staffid.
					string updString = "update employee  set lname='" + MySqlHelper.EscapeString(lname) +"',fname='" + MySqlHelper.EscapeString(fname) +"',phone='" +MySqlHelper.EscapeString(phone) +"',gender="+gender + " ,comments='"+MySqlHelper.EscapeString(txcomments.Text)+"',password="+pass+" where staffid="+CNN.adminID;
					DBC.UpdateDB(DBC.Mysqlconn, updString);
					lbconfirm.Text="The admin information updated successfully!";
					MainLib.loadEMtable();
				}
			}
			catch (Exception exp)
			{
				MessageBox.Show("Error in updating information!");

			}
			DBC.Mysqlconn.Close();
			DBC.Mysqlconn.Dispose();
			DBC=null;
		}

	}
}

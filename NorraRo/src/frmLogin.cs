/*
 * Password prompt built on frmPass that turns the typed text into a staff id and role. btOk first
 * looks for an employee whose Password column matches the text. If none matches and the
 * UseTimecard setting is on, it reloads the timecard employee data, strips card-swipe delimiters
 * from the input and looks the result up as a card id. On a match it sets statu, WaiterID and role
 * and then closes. Callers read these fields and password after showLoginForm returns; Clear
 * resets them so one instance can be shown again.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;

using System.Resources;

namespace  NorraRo
{
	/// <summary>
	/// Summary description for login.
	/// </summary>
	public class frmLogin : NorraRo.frmPass  //form
	{
		private System.ComponentModel.IContainer components = null;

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
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// txtpw
			// 
			// 
			// frmLogin
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(372, 478);
			this.ControlBox = false;
			this.Name = "frmLogin";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Enter Your Password";
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		
		
	
		
		
		/// <summary>
		/// True only after a match that gives a WaiterID above -1; btCancel sets it false.
		/// </summary>
		public bool statu = false;
		public int WaiterID = -1;
		public int role = -1;
		public bool PressOK = false;
		
		public frmLogin()
		{
			InitializeComponent();
		}

		// The text of the password accepted by OK; empty when the form was cancelled.
		public string password
		{
			get { return statu ? txtpw.Text.Trim() : string.Empty; }
		}

		public void Clear()
		{
			statu = false;
			WaiterID = -1;
			role = -1;
			PressOK = false;
			txtpw.Clear();
		}

		// Shows the form modally from a clean state, so one instance can ask again.
		public void showLoginForm()
		{
			Clear();
			this.ShowDialog();
		}

		protected override CreateParams CreateParams
		{
			get
			{
				CreateParams cp = base.CreateParams;
				// 0x02000000 is the Win32 WS_EX_COMPOSITED style, which paints the whole window
				// double-buffered.
				if (CNN.EnableDoubleBuffer) cp.ExStyle |= 0x02000000;
				return cp;
			}
		}

		public override void baseDataLoad()
		{}

		public override void btCancel()
		{
			this.statu = false;
			this.Close();
		}

		public override void btOk()
		{
		
			// Blocks a second OK while a lookup is running; reset on empty input and at the end.
			if (PressOK) return;
			PressOK = true;
			if (txtpw.Text.Trim() == "")
			{
				PressOK = false;
				return;
			}
			if (CNN.emdatatable.Rows.Count == 0) MainLib.loadEMtable();
			// Doubling single quotes keeps an apostrophe in the password from breaking the
			// DataTable.Select expression.
			DataRow[] r = CNN.emdatatable.Select("Password='" + txtpw.Text.Trim().Replace("'", "''") + "'");
			
			if (r.Length == 0)
			{
				if (CNN.boolConfig("UseTimecard"))
				{
					if (Global.isDataBaseValid())
					{
						Global.LoadEmployeesData();
						EmployeeLib.LoadEmployeeList("", false, Global.employeeList);
						Global.curEmployee = new EmployeeCard();
					}
					else
					{
						MessageBox.Show("Loading database failed. Please check the installation or reinstall the application.",
							"Loading failed", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
						this.Close();
					}

					string pass = txtpw.Text;
					// Also writes the stripped id back into txtpw, so password then returns the
					// card id, not the raw swipe.
					ProcessCardId(ref pass);
					DataRow pRow = Global.CheckCardId(pass);
					if (pRow != null)
					{
						WaiterID = Convert.ToInt32(pRow["staffID"]);
						DataRow myRow = CNN.emdatatable.Rows.Find(WaiterID);
						// A card owner missing from emdatatable keeps role at -1, although the
						// login still succeeds.
						if (myRow != null)
						{
							role = Convert.ToInt32(myRow["role"]);
						}

						if (WaiterID > -1)
						{
							this.statu = true;
							this.Close();
						}
						else
						{
							this.statu = false;
							this.Close();
						}            
					}
				}
			}
			else
			{
				WaiterID = Convert.ToInt32(r[0]["staffID"]);
				role = Convert.ToInt32(r[0]["role"]);
				if (WaiterID>-1)
				{
					this.statu = true;
					this.Close();
				}
				else
				{
					this.statu = false;
					this.Close();
				}
			}
			PressOK = false;
		}

		/// <summary>
		/// Splits on '%', '?' and ';' and keeps the first piece, or the second when the input
		/// starts with a delimiter. For example, "%12345?" splits into "", "12345" and "", so the
		/// result is "12345".
		/// </summary>
		public void ProcessCardId(ref string strID)
		{
			string delimStr = "%?;";

			string[] res = strID.Split(delimStr.ToCharArray());
			if (res[0] == "")
			{
				strID = res[1];
			}
			else
			{
				strID = res[0];
			}
			strID = strID.Replace("%", "");
			strID = strID.Replace("?", "");
			this.txtpw.Text = strID;
		}
	}
}

/*
 * Lists employees through the inherited list form and narrows the list with role and status check
 * boxes. genstr turns the boxes, and the login state in CNN, into one DataView row filter string
 * that showembun receives on every box change and on each activation. The same string filters the
 * printed list, so the screen and the paper match. New and modify open other forms in the same MDI
 * parent at this form's size, and Load sizes the form, translates button text and sets AllEmp.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using System.Drawing.Printing;
using Common;

namespace NorraRo
{
	using PrintModule = Common.PrintModule;
	public class frmEmpSelect : frmEmlist
	{
		internal System.Windows.Forms.GroupBox GroupBox2;
		internal System.Windows.Forms.CheckBox chkBar;
		internal System.Windows.Forms.CheckBox chkBusboy;
		internal System.Windows.Forms.CheckBox chkHost;
		internal System.Windows.Forms.CheckBox chkChef;
		internal System.Windows.Forms.CheckBox chkC;
		private System.Windows.Forms.CheckBox chkD;
		private System.Windows.Forms.CheckBox chkW;
		internal System.Windows.Forms.GroupBox GroupBox3;
		private System.Windows.Forms.CheckBox chkV;
		private System.Windows.Forms.CheckBox chki;
		protected System.Windows.Forms.Button bnClose;
		protected System.Windows.Forms.Button btNewEmp;
		internal System.Windows.Forms.CheckBox chWaitress;
		protected System.Windows.Forms.Button btPrint;
	
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		public frmEmpSelect()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Example: not logged in, only Waiters and Chef checked, Actived only gives "(False or
		/// role=1 or role=4) and enddate is null".
		/// </summary>
		private string genstr()
		{
			// Starting with False lets every checked role add an "or role=N" clause; with no role
			// checked, "(False)" matches no row.
			string filtstr = "False";
			// Role 0 rows appear only for a logged-in admin role 0; admin ID 0 sees every role 0
			// row, other admins do not see staffID 0.
			if (CNN.isLogin==true&&CNN.adminRole==0&&CNN.adminID==0)
			{
				filtstr += " or role=0 ";
			}
			else
				if (CNN.isLogin==true&&CNN.adminRole==0)
			{
				// In DataView expressions "and" binds tighter than "or", so this reads as "or
				// (role=0 and staffID<>0)".
				filtstr += " or  role=0 and staffID<> 0";
			}
			if (chkW.Checked==true)
			{
				filtstr += " or role=1";
			}

			// The Waitress box adds role 8, not the next number after Waiters.
			if (chWaitress.Checked==true)
			{
				filtstr += " or role=8";
			}
			if (chkD.Checked==true)
			{
				filtstr += " or role=2";
			}
			if (chkC.Checked==true)
			{
				filtstr += " or role=3";
			}
			if (chkChef.Checked==true)
			{
				filtstr += " or role=4";
			}
			if (chkHost.Checked==true)
			{
				filtstr += " or role=5";
			}
			
			if (chkBusboy.Checked==true)
			{
				filtstr += " or role=6";
			}
			if (chkBar.Checked==true)
			{
				filtstr += " or role=7";
			}

			// The brackets make the status clause apply to the whole role chain, e.g. "(False or
			// role=1) and enddate is null".
			filtstr = "(" + filtstr + ")";
			// Both status boxes checked adds no status clause; neither checked adds "and false",
			// which empties the list.
			if (chkV.Checked==true&&chki.Checked==true)
			{
			}
			else
			{
				if (chkV.Checked==true)
				{
					filtstr += " and enddate is null";
				}
				else
				{
					if (chki.Checked==true)
					{
						filtstr += " and not (enddate is null)";
					}
					else
					{
						filtstr += " and false";
					}
				}
			}
			return filtstr;
		}
		/// <summary>
		/// The edit form opens as a sibling in the same MDI parent, at this form's size.
		/// </summary>
		protected override void modify(int staffid)
		{
			frmEditEmp efrm=new frmEditEmp(staffid);
			efrm.MdiParent=this.MdiParent;
			efrm.Height=this.Height;
			efrm.Width=this.Width;
			efrm.Show();
		}

		/// <summary>
		/// Every role and status box is wired to this handler, so any change rebuilds the whole
		/// filter.
		/// </summary>
		private void chkW_CheckedChanged(object sender, System.EventArgs e)
		{
			showembun(this.genstr());
		}
			

		/// <summary>
		/// Setting chkC.Checked here can raise CheckedChanged, which filters the list before AllEmp
		/// is set further down.
		/// </summary>
		private void frmEmSelect_Load(object sender, System.EventArgs e)
		{
			this.Width=CNN.WinFormWidth-10;
			this.Height=CNN.WinFormHeight-10;

			// When this config is off the cashier box is hidden and unchecked, so role 3 never
			// enters the filter.
			if (CNN.boolConfig("RequiredPasswordForCashier"))
			{
				this.chkC.Visible=true;
				this.chkC.Checked=true;
			}
			else
			{
				this.chkC.Visible=false;
				this.chkC.Checked=false;
			}

			// bnClose takes over from the inherited btClose; the designer puts both at the same
			// point.
			btClose.Visible=false;
			bnClose.Text=CNN.funcLang("Close");
			btNewEmp.Text=CNN.funcLang("New");
			btPrint.Text=CNN.funcLang("Print List");
			// On a screen taller than wide, Close is moved below New.
			if (CNN.WinFormWidth<CNN.WinFormHeight)
			{
				bnClose.Top=btNewEmp.Top+btNewEmp.Height+50;
				bnClose.Left=btNewEmp.Left;
			}


			// With AllEmp true, printing loads the table with loadAllEMtable rather than
			// loadEMtable.
			this.AllEmp=true;

			// A LiteMode value of 1 hides printing; other values leave it as set in the designer.
			if (CNN.intConfig("LiteMode")==1)
				this.btPrint.Visible=false;
		}

		private void bnClose_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		/// <summary>
		/// The new-employee form opens without a staff ID, at this form's size, in the same MDI
		/// parent.
		/// </summary>
		private void btNewEmp_Click(object sender, System.EventArgs e)
		{
			frmNewEm fNewEmp=new frmNewEm();
			fNewEmp.MdiParent=this.MdiParent;
			fNewEmp.Height=this.Height;
			fNewEmp.Width=this.Width;
			fNewEmp.Show();
		}

		/// <summary>
		/// The filter is re-applied on each activation so edits made in the child forms show when
		/// this form regains focus.
		/// </summary>
		private void frmEmpSelect_Activated(object sender, System.EventArgs e)
		{
			this.showembun(genstr());	
		}

		private void btPrint_Click(object sender, System.EventArgs e)
		{
			// The table is loaded and filtered here only to skip printing when no row matches; the
			// page handler loads and filters it again.
			if (this.AllEmp==true)
                              MainLib.loadAllEMtable();
                        else
                              MainLib.loadEMtable();

			// Only current rows, sorted by Fname, are counted, the same view the page handler
			// builds.
			DataView dv=new DataView(CNN.emdatatable,"","Fname",DataViewRowState.CurrentRows);
			dv.RowFilter=this.genstr();

			// With no matching row nothing is sent to the printer and no message is shown.
			if (dv.Count>0)
			{
				System.Drawing.Printing.PrintDocument pd=new PrintDocument();
				pd.PrinterSettings.Collate=false;
				pd.PrintPage += new PrintPageEventHandler(this.PrintDocument_PrintPage);
				pd.Print();
			}
		}

		/// <summary>
		/// Builds a table of print lines with PrintModule: two headings, one line per employee, a
		/// small spacer and a centered dotted line. It then hands the table to
		/// PrintModule.PrintData with the configured print width.
		/// </summary>
		protected void PrintDocument_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
		{
			DateTime Printtime=MainLib.GetServerDateTime();
			DataTable tbPrint=PrintModule.getTbPrint();
			// This font is used when ReportPrintFont is empty.
			string fName="GulimChe";
			if (CNN.config("ReportPrintFont").Length>0) fName=CNN.config("ReportPrintFont");
			PrintModule.AddData(ref tbPrint, "Employee List:", fName, 12,0);
			PrintModule.AddData(ref tbPrint,"#.  Name                [ Role ]      Phone",fName, 12,0);

			if (this.AllEmp==true)
                       		MainLib.loadAllEMtable();
		        else
                       		MainLib.loadEMtable();

			// Rows print in Fname order under the same filter as the screen.
			DataView dv=new DataView(CNN.emdatatable,"","Fname",DataViewRowState.CurrentRows);

			// i numbers printed lines from 1, so the first employee prints as "1# ".
			int i=0;
			dv.RowFilter=this.genstr();
			for(int m=0;m<dv.Count;m++)
			{
				DataRowView dr=dv[m];
				int staffid=Convert.ToInt32(dr["staffID"]);

				string nn=dr["fname"].ToString()+" "+dr["lname"].ToString();
								
				int role=Convert.ToInt32(dr["role"]);

				// The phone is trimmed so padded values do not widen the line.
				string phone=dr["phone"].ToString().Trim();

				i++;
				// The role value indexes stafftypes, so every role in the filter needs an entry
				// there.
				Common.PrintModule.AddData(ref tbPrint, i+"# "+nn+"  [ "+CNN.stafftypes[role]+" ]  "+phone,fName, 12, 0);
			}

			// The spacer uses size 4 instead of 12, which leaves a smaller gap before the closing
			// line.
			PrintModule.AddData(ref tbPrint, " ",fName, 4);
			PrintModule.AddData(ref tbPrint, ". . . . . . . .",fName, 12,0,"center");
			PrintModule.PrintData(sender, e, tbPrint, CNN.intConfig("PrintAreaWidth"));
		}

			

		#region Windows Form Designer generated code

		/// <summary>
		/// Disposes the designer's components container and then lets the base form dispose the
		/// rest.
		/// </summary>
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

		/// <summary>
		/// Every box starts checked except Inactived, so the first filter shows active staff of all
		/// roles, and the cashier box is then set by Load.
		/// </summary>
		private void InitializeComponent()
		{
			this.GroupBox2 = new System.Windows.Forms.GroupBox();
			this.chWaitress = new System.Windows.Forms.CheckBox();
			this.chkBar = new System.Windows.Forms.CheckBox();
			this.chkBusboy = new System.Windows.Forms.CheckBox();
			this.chkHost = new System.Windows.Forms.CheckBox();
			this.chkChef = new System.Windows.Forms.CheckBox();
			this.chkC = new System.Windows.Forms.CheckBox();
			this.chkD = new System.Windows.Forms.CheckBox();
			this.chkW = new System.Windows.Forms.CheckBox();
			this.GroupBox3 = new System.Windows.Forms.GroupBox();
			this.chkV = new System.Windows.Forms.CheckBox();
			this.chki = new System.Windows.Forms.CheckBox();
			this.bnClose = new System.Windows.Forms.Button();
			this.btNewEmp = new System.Windows.Forms.Button();
			this.btPrint = new System.Windows.Forms.Button();
			this.GroupBox2.SuspendLayout();
			this.GroupBox3.SuspendLayout();
			this.SuspendLayout();
			// 
			// btClose
			// 
			this.btClose.Location = new System.Drawing.Point(620, 470);
			// 
			// GroupBox2
			// 
			this.GroupBox2.Controls.AddRange(new System.Windows.Forms.Control[] {
																					this.chWaitress,
																					this.chkBar,
																					this.chkBusboy,
																					this.chkHost,
																					this.chkChef,
																					this.chkC,
																					this.chkD,
																					this.chkW});
			this.GroupBox2.Location = new System.Drawing.Point(12, 470);
			this.GroupBox2.Name = "GroupBox2";
			this.GroupBox2.Size = new System.Drawing.Size(337, 120);
			this.GroupBox2.TabIndex = 87;
			this.GroupBox2.TabStop = false;
			this.GroupBox2.Text = "Role Filter";
			// 
			// chWaitress
			// 
			this.chWaitress.Checked = true;
			this.chWaitress.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chWaitress.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.chWaitress.Location = new System.Drawing.Point(126, 19);
			this.chWaitress.Name = "chWaitress";
			this.chWaitress.Size = new System.Drawing.Size(100, 32);
			this.chWaitress.TabIndex = 42;
			this.chWaitress.Text = "Waitress";
			this.chWaitress.CheckedChanged += new System.EventHandler(this.chkW_CheckedChanged);
			// 
			// chkBar
			// 
			this.chkBar.Checked = true;
			this.chkBar.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkBar.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.chkBar.Location = new System.Drawing.Point(229, 52);
			this.chkBar.Name = "chkBar";
			this.chkBar.Size = new System.Drawing.Size(100, 32);
			this.chkBar.TabIndex = 41;
			this.chkBar.Text = "Bartender";
			this.chkBar.CheckedChanged += new System.EventHandler(this.chkW_CheckedChanged);
			// 
			// chkBusboy
			// 
			this.chkBusboy.Checked = true;
			this.chkBusboy.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkBusboy.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.chkBusboy.Location = new System.Drawing.Point(126, 80);
			this.chkBusboy.Name = "chkBusboy";
			this.chkBusboy.Size = new System.Drawing.Size(120, 32);
			this.chkBusboy.TabIndex = 40;
			this.chkBusboy.Text = "Busboy";
			this.chkBusboy.CheckedChanged += new System.EventHandler(this.chkW_CheckedChanged);
			// 
			// chkHost
			// 
			this.chkHost.Checked = true;
			this.chkHost.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkHost.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.chkHost.Location = new System.Drawing.Point(126, 56);
			this.chkHost.Name = "chkHost";
			this.chkHost.Size = new System.Drawing.Size(100, 24);
			this.chkHost.TabIndex = 39;
			this.chkHost.Text = "Host";
			this.chkHost.CheckedChanged += new System.EventHandler(this.chkW_CheckedChanged);
			// 
			// chkChef
			// 
			this.chkChef.Checked = true;
			this.chkChef.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkChef.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.chkChef.Location = new System.Drawing.Point(229, 19);
			this.chkChef.Name = "chkChef";
			this.chkChef.Size = new System.Drawing.Size(94, 32);
			this.chkChef.TabIndex = 38;
			this.chkChef.Text = "Chef";
			this.chkChef.CheckedChanged += new System.EventHandler(this.chkW_CheckedChanged);
			// 
			// chkC
			// 
			this.chkC.Checked = true;
			this.chkC.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkC.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.chkC.Location = new System.Drawing.Point(16, 80);
			this.chkC.Name = "chkC";
			this.chkC.Size = new System.Drawing.Size(104, 32);
			this.chkC.TabIndex = 36;
			this.chkC.Text = "Cashier";
			this.chkC.CheckedChanged += new System.EventHandler(this.chkW_CheckedChanged);
			// 
			// chkD
			// 
			this.chkD.Checked = true;
			this.chkD.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkD.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.chkD.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.chkD.Location = new System.Drawing.Point(16, 48);
			this.chkD.Name = "chkD";
			this.chkD.Size = new System.Drawing.Size(103, 32);
			this.chkD.TabIndex = 35;
			this.chkD.Text = "Delivery";
			this.chkD.CheckedChanged += new System.EventHandler(this.chkW_CheckedChanged);
			// 
			// chkW
			// 
			this.chkW.Checked = true;
			this.chkW.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkW.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.chkW.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.chkW.Location = new System.Drawing.Point(16, 22);
			this.chkW.Name = "chkW";
			this.chkW.Size = new System.Drawing.Size(104, 26);
			this.chkW.TabIndex = 34;
			this.chkW.Text = "Waiters";
			this.chkW.CheckedChanged += new System.EventHandler(this.chkW_CheckedChanged);
			// 
			// GroupBox3
			// 
			this.GroupBox3.Controls.AddRange(new System.Windows.Forms.Control[] {
																					this.chkV,
																					this.chki});
			this.GroupBox3.Location = new System.Drawing.Point(355, 470);
			this.GroupBox3.Name = "GroupBox3";
			this.GroupBox3.Size = new System.Drawing.Size(129, 120);
			this.GroupBox3.TabIndex = 88;
			this.GroupBox3.TabStop = false;
			this.GroupBox3.Text = "Status Filter";
			// 
			// chkV
			// 
			this.chkV.Checked = true;
			this.chkV.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkV.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.chkV.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.chkV.Location = new System.Drawing.Point(16, 24);
			this.chkV.Name = "chkV";
			this.chkV.Size = new System.Drawing.Size(107, 32);
			this.chkV.TabIndex = 36;
			this.chkV.Text = "Actived";
			this.chkV.CheckedChanged += new System.EventHandler(this.chkW_CheckedChanged);
			// 
			// chki
			// 
			this.chki.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.chki.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.chki.Location = new System.Drawing.Point(16, 56);
			this.chki.Name = "chki";
			this.chki.Size = new System.Drawing.Size(107, 24);
			this.chki.TabIndex = 37;
			this.chki.Text = "Inactived";
			this.chki.CheckedChanged += new System.EventHandler(this.chkW_CheckedChanged);
			// 
			// bnClose
			// 
			this.bnClose.BackColor = System.Drawing.Color.FromArgb(128, 128, 255);
			this.bnClose.Cursor = System.Windows.Forms.Cursors.Hand;
			this.bnClose.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold);
			this.bnClose.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.bnClose.Location = new System.Drawing.Point(620, 470);
			this.bnClose.Name = "bnClose";
			this.bnClose.Size = new System.Drawing.Size(129, 100);
			this.bnClose.TabIndex = 89;
			this.bnClose.Text = "Close";
			this.bnClose.UseVisualStyleBackColor = false;
			this.bnClose.Click += new System.EventHandler(this.bnClose_Click);
			// 
			// btNewEmp
			// 
			this.btNewEmp.BackColor = System.Drawing.Color.BurlyWood;
			this.btNewEmp.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btNewEmp.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold);
			this.btNewEmp.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.btNewEmp.Location = new System.Drawing.Point(489, 470);
			this.btNewEmp.Name = "btNewEmp";
			this.btNewEmp.Size = new System.Drawing.Size(129, 100);
			this.btNewEmp.TabIndex = 90;
			this.btNewEmp.Text = "New";
			this.btNewEmp.UseVisualStyleBackColor = false;
			this.btNewEmp.Click += new System.EventHandler(this.btNewEmp_Click);
			// 
			// btPrint
			// 
			this.btPrint.BackColor = System.Drawing.Color.BurlyWood;
			this.btPrint.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btPrint.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold);
			this.btPrint.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.btPrint.Location = new System.Drawing.Point(490, 576);
			this.btPrint.Name = "btPrint";
			this.btPrint.Size = new System.Drawing.Size(129, 51);
			this.btPrint.TabIndex = 91;
			this.btPrint.Text = "Print List";
			this.btPrint.UseVisualStyleBackColor = false;
			this.btPrint.Click += new System.EventHandler(this.btPrint_Click);
			// 
			// frmEmpSelect
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(1008, 745);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.btPrint,
																		  this.btNewEmp,
																		  this.bnClose,
																		  this.GroupBox3,
																		  this.GroupBox2});
			this.Name = "frmEmpSelect";
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Load += new System.EventHandler(this.frmEmSelect_Load);
			this.Activated += new System.EventHandler(this.frmEmpSelect_Activated);
			this.Controls.SetChildIndex(this.btClose, 0);
			this.Controls.SetChildIndex(this.GroupBox2, 0);
			this.Controls.SetChildIndex(this.GroupBox3, 0);
			this.Controls.SetChildIndex(this.bnClose, 0);
			this.Controls.SetChildIndex(this.btNewEmp, 0);
			this.Controls.SetChildIndex(this.btPrint, 0);
			this.GroupBox2.ResumeLayout(false);
			this.GroupBox3.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	}
}

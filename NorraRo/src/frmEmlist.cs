/*
 * Base form that draws one button per employee row into a scrolling panel and sends button clicks
 * to the overridable modify hook. showembun reloads the employee table, either every employee or
 * the default set depending on AllEmp. It sorts the rows by first name, applies the caller's
 * filter and lays the buttons out five per row through addEMbtn. The row with staff id 0 and role
 * 0 is placed first. Each button's Name carries the staff id as text, and Mybuton_click parses it
 * back. Subclasses supply the filter and override modify to act on the choice.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using Common;
namespace NorraRo
{
	/// <summary>
	/// Summary description for frmEmlist.
	/// </summary>
	public class frmEmlist : System.Windows.Forms.Form
	{
		protected System.Windows.Forms.Panel groupBox1;
		protected System.Windows.Forms.Button btClose;
		private System.ComponentModel.IContainer components = null;
		/// <summary>
		/// Clean up any resources being used.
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

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.groupBox1 = new System.Windows.Forms.Panel();
			this.btClose = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// groupBox1
			// 
			this.groupBox1.AutoScroll = true;
			this.groupBox1.Location = new System.Drawing.Point(2, 12);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(746, 452);
			this.groupBox1.TabIndex = 0;
			this.groupBox1.Text = "Employee List";
			// 
			// btClose
			// 
			this.btClose.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(128)), ((System.Byte)(128)), ((System.Byte)(255)));
			this.btClose.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btClose.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold);
			this.btClose.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.btClose.Location = new System.Drawing.Point(619, 470);
			this.btClose.Name = "btClose";
			this.btClose.Size = new System.Drawing.Size(129, 100);
			this.btClose.TabIndex = 86;
			this.btClose.Text = "Close";
			this.btClose.UseVisualStyleBackColor = false;
			this.btClose.Click += new System.EventHandler(this.btClose_Click);
			// 
			// frmEmlist
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(752, 592);
			this.ControlBox = false;
			this.Controls.Add(this.btClose);
			this.Controls.Add(this.groupBox1);
			this.Name = "frmEmlist";
			this.Load += new System.EventHandler(this.frmEmlist_Load);
			this.ResumeLayout(false);

		}
		#endregion

		#region variables
		/// <summary>
		/// Must be set before showembun runs, since it chooses which loader fills CNN.emdatatable.
		/// </summary>
		public bool AllEmp = false;
		#endregion

		public frmEmlist()
		{
			InitializeComponent(); 
		}
		private void btClose_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		/// <summary>
		/// Does nothing here, so employee buttons have no effect unless a subclass overrides it.
		/// </summary>
		protected virtual void modify(int staffid)
		{
		}

		private void Mybuton_click(object sender, System.EventArgs e)
		{
			// Works only because addEMbtn stores the staff id as the button Name.
			int cid = int.Parse(((Button)sender).Name);
			modify(cid);
		}
		
		/// <summary>
		/// i is the row in the view and index is the grid slot; they differ once the self row is
		/// moved to slot 0. With width 145 and height 105, slot 7 lands at x = 10 + 2*145 = 300 and
		/// y = 20 + 1*105 = 125.
		/// </summary>
		protected void addEMbtn(DataView dv, int i, int index) // Waiter Button Settings
		{
			int width = 145; 
			// In portrait the panel shrinks to the screen width less 45, and each column gets a
			// fifth of that width.
			if (CNN.WinFormWidth < CNN.WinFormHeight)
			{
				this.groupBox1.Width = CNN.WinFormWidth - 45;
				width = Convert.ToInt32(this.groupBox1.Width / 5);
			}
			int height = 105;
			// More than 20 rows halves the button height so more rows fit before scrolling.
			if (dv.Count > 20) height = 55;
			DataRowView myrow = dv[i];
			int x = 10 + ((index % 5) * width);
			int y = 20 + (Convert.ToInt32(Math.Floor((double)index / 5)) * height);

			
			int staffid = Convert.ToInt32(myrow["staffid"]);
			int staffrole = Convert.ToInt32(myrow["role"]);
			String emname = myrow["fname"].ToString() + " " + myrow["lname"].ToString();
			
			Button bnTable = new Button();
			Globals.SetMyButton(bnTable, staffid.ToString() , emname + Globals.CRLF + CNN.stafftypes[staffrole], x, y, width - 10, height - 5, i, System.Windows.Forms.FlatStyle.Flat);
			bnTable.Font = new System.Drawing.Font("Arial",  12F,  System.Drawing.FontStyle.Regular,System.Drawing.GraphicsUnit.Point);
			// Staff with no end date are pink and ended staff are gray; gray only appears when the
			// filter lets ended rows through.
			if (myrow["enddate"] == System.DBNull.Value)
				bnTable.BackColor = System.Drawing.Color.LightPink;
			else
			{
				bnTable.BackColor = System.Drawing.Color.Gray;
			}
			this.groupBox1.Controls.Add(bnTable);	
			bnTable.Click += new System.EventHandler(this.Mybuton_click);
		}
		protected void showembun(string filter)
		{
			if (AllEmp)
			{
				MainLib.loadAllEMtable();
			}
			else
			{
				MainLib.loadEMtable();
			}
			DataView dv = new DataView(CNN.emdatatable, "", "Fname", DataViewRowState.CurrentRows);
			int index = 0;
			dv.RowFilter = filter;
			// Removes the previous buttons so repeated calls do not stack grids.
			this.groupBox1.Controls.Clear();
			int i;
			// Always show self first 
			int idxAlreadyAdded = -1;
			int newindex = 0;
			for(i=index;i<=(dv.Count - 1);i++)
			{
				DataRowView myrow = dv[i];
				int staffid = Convert.ToInt32(myrow["staffID"]);
				int staffrole = Convert.ToInt32(myrow["role"]);
				// Only the first row with both values 0 is pulled forward; the break stops the
				// search.
				if (staffrole ==0 && staffid == 0)
				{
					idxAlreadyAdded = i;
					addEMbtn(dv, i, newindex);
					newindex++;
					break;
				}
			}
			for(i=index;i<=(dv.Count - 1);i++)
			{
				// Prevents the promoted row from getting a second button.
				if (idxAlreadyAdded == i) continue; // Skip Self button as it has been added
				addEMbtn(dv, i, newindex);
				newindex++;
			}
		}

		private void frmEmlist_Load(object sender, System.EventArgs e)
		{
			this.groupBox1.Text = CNN.funcLang("Employee List");
			this.btClose.Text = CNN.funcLang("Close");
			if (CNN.WinFormWidth < CNN.WinFormHeight)
			{
				// Keeps the Close button inside a portrait screen, 25 pixels from the right edge.
				this.btClose.Left = CNN.WinFormWidth - this.btClose.Width - 25;
			}
		}
	}
}

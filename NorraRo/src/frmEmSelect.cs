/*
 * Lets the user pick one staff member from the employee button grid inherited from frmEmlist and
 * hands the choice back in WaiterID. On load it shows the name of the incoming WaiterID and builds
 * the grid filtered to rows with no enddate. A staff click goes through the overridden modify,
 * which stores the id and closes. The extra button closes with -1. The base Close button leaves
 * WaiterID as it came in, so the caller can tell the three outcomes apart.
 */
using System;
using System.Data;
using System.Windows.Forms;
namespace NorraRo
{
	/// <summary>
	/// Summary description for frmEmSelect.
	/// </summary>
	public class frmEmSelect : NorraRo.frmEmlist
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label lbWaiterName;
		
		public int WaiterID = -1;
		/// <summary>
		/// Only changes the caption of bnNoWaiter; clicking it still returns -1 either way.
		/// </summary>
		public bool voidtoSelectAll = false;
		
		private System.ComponentModel.IContainer components = null;
		internal System.Windows.Forms.Button bnNoWaiter;

		
		public frmEmSelect()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}
		public frmEmSelect(int cid)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			this.WaiterID = cid;
		}
		private string genstr()
		{
			// Used as the DataView RowFilter in showembun, so only staff whose end date is unset
			// get buttons.
			string cmdText = "   enddate is null";
			return cmdText;
		}
		protected override void modify(int staffid)
		{
			// Set before Close so the caller reads the chosen id once ShowDialog returns.
			this.WaiterID = staffid;
			this.Close();
		}
		private void frmEmSelect_Load(object sender, System.EventArgs e)
		{
			bnNoWaiter.Text = this.voidtoSelectAll ? CNN.funcLang("All") : CNN.funcLang("Void Waiter");
			lbWaiterName.Text = "";
			if (CNN.emdatatable.Rows.Count == 0) MainLib.loadEMtable();
			// An id with no matching row, such as the default -1, leaves the name label blank.
			DataRow r = CNN.emdatatable.Rows.Find(WaiterID);
			if (r != null)
			{
				lbWaiterName.Text = r["fname"].ToString() + " " + r["lname"].ToString();
			}
			this.showembun(genstr());
			if (this.Width > CNN.WinFormWidth) this.Width = CNN.WinFormWidth;
		}

		private void bnNoWaiter_Click(object sender, System.EventArgs e)
		{
			// Differs from btClose, which keeps the WaiterID passed to the constructor.
			WaiterID = -1;
			Close();
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.label1 = new System.Windows.Forms.Label();
			this.lbWaiterName = new System.Windows.Forms.Label();
			this.bnNoWaiter = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold);
			this.label1.Location = new System.Drawing.Point(12, 482);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(150, 24);
			this.label1.TabIndex = 87;
			this.label1.Text = "Current Waiter:";
			// 
			// lbWaiterName
			// 
			this.lbWaiterName.AutoSize = true;
			this.lbWaiterName.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold);
			this.lbWaiterName.Location = new System.Drawing.Point(46, 522);
			this.lbWaiterName.Name = "lbWaiterName";
			this.lbWaiterName.Size = new System.Drawing.Size(130, 24);
			this.lbWaiterName.TabIndex = 88;
			this.lbWaiterName.Text = "Waiter Name";
			// 
			// bnNoWaiter
			// 
			this.bnNoWaiter.BackColor = System.Drawing.Color.BurlyWood;
			this.bnNoWaiter.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold);
			this.bnNoWaiter.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.bnNoWaiter.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.bnNoWaiter.Location = new System.Drawing.Point(320, 470);
			this.bnNoWaiter.Name = "bnNoWaiter";
			this.bnNoWaiter.Size = new System.Drawing.Size(129, 100);
			this.bnNoWaiter.TabIndex = 111;
			this.bnNoWaiter.Text = "Void Waiter";
			this.bnNoWaiter.UseVisualStyleBackColor = false;
			this.bnNoWaiter.Click += new System.EventHandler(this.bnNoWaiter_Click);
			// 
			// frmEmSelect
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(792, 592);
			this.Controls.Add(this.bnNoWaiter);
			this.Controls.Add(this.lbWaiterName);
			this.Controls.Add(this.label1);
			this.Name = "frmEmSelect";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Load += new System.EventHandler(this.frmEmSelect_Load);
			this.Controls.SetChildIndex(this.label1, 0);
			this.Controls.SetChildIndex(this.btClose, 0);
			this.Controls.SetChildIndex(this.lbWaiterName, 0);
			this.Controls.SetChildIndex(this.bnNoWaiter, 0);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

	}
}

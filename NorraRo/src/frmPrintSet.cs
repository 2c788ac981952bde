/*
 * Shows and edits the printers assigned to one dish, using rows kept in the shared
 * CNN.printsettable. The constructor wraps that table in a DataView. The Load handler looks up the
 * dish name, adds it to the title and then filters, sorts and styles the grid. Add and Delete
 * change rows of the in-memory table only.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using CommonBase;
using System.Data.SqlClient;

namespace NorraRo
{
	/// <summary>
	/// Summary description for frmprintset.
	/// </summary>
	public class frmPrintSet : System.Windows.Forms.Form
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.Button bnclose;
		private System.Windows.Forms.DataGrid dgprint;
		internal System.Windows.Forms.GroupBox GroupBox1;
		private System.Windows.Forms.Label Label1;
		private System.Windows.Forms.TextBox txtprinterid;
		private System.Windows.Forms.Button bnadd;
		private System.Windows.Forms.Button bndelete;
		private System.Data.DataView dv;

		private string DishID = "";

		public frmPrintSet(string DishID)
		{
			// The view wraps the shared table itself, so rows added or deleted through this form
			// change CNN.printsettable.
			dv=new DataView(CNN.printsettable);
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			this.DishID=DishID;
		}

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

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		[System.Diagnostics.DebuggerStepThrough]
		private void InitializeComponent()
		{
			this.dgprint = new System.Windows.Forms.DataGrid();
			this.Load += new System.EventHandler(this.frmprintset_Load);
			this.bnclose = new System.Windows.Forms.Button();
			this.bnclose.Click += new System.EventHandler(this.bnclose_Click);
			this.GroupBox1 = new System.Windows.Forms.GroupBox();
			this.txtprinterid = new System.Windows.Forms.TextBox();
			this.Label1 = new System.Windows.Forms.Label();
			this.bnadd = new System.Windows.Forms.Button();
			this.bnadd.Click += new System.EventHandler(this.bnadd_Click);
			this.bndelete = new System.Windows.Forms.Button();
			this.bndelete.Click += new System.EventHandler(this.bndelete_Click);
			((System.ComponentModel.ISupportInitialize)(this.dgprint)).BeginInit();
			this.GroupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// dgprint
			// 
			this.dgprint.DataMember = "";
			this.dgprint.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dgprint.Location = new System.Drawing.Point(8, 8);
			this.dgprint.Name = "dgprint";
			this.dgprint.Size = new System.Drawing.Size(152, 272);
			this.dgprint.TabIndex = 0;
			// 
			// bnclose
			// 
			this.bnclose.Location = new System.Drawing.Point(192, 232);
			this.bnclose.Name = "bnclose";
			this.bnclose.Size = new System.Drawing.Size(104, 32);
			this.bnclose.TabIndex = 1;
			this.bnclose.Text = "Close";
			// 
			// GroupBox1
			// 
			this.GroupBox1.Controls.Add(this.txtprinterid);
			this.GroupBox1.Controls.Add(this.Label1);
			this.GroupBox1.Controls.Add(this.bnadd);
			this.GroupBox1.Location = new System.Drawing.Point(184, 16);
			this.GroupBox1.Name = "GroupBox1";
			this.GroupBox1.Size = new System.Drawing.Size(120, 152);
			this.GroupBox1.TabIndex = 2;
			this.GroupBox1.TabStop = false;
			this.GroupBox1.Text = "Add Printer";
			// 
			// txtprinterid
			// 
			this.txtprinterid.Location = new System.Drawing.Point(8, 64);
			this.txtprinterid.Name = "txtprinterid";
			this.txtprinterid.Size = new System.Drawing.Size(104, 21);
			this.txtprinterid.TabIndex = 1;
			this.txtprinterid.Text = "";
			// 
			// Label1
			// 
			this.Label1.Location = new System.Drawing.Point(8, 24);
			this.Label1.Name = "Label1";
			this.Label1.Size = new System.Drawing.Size(104, 24);
			this.Label1.TabIndex = 0;
			this.Label1.Text = "Printer ID";
			this.Label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// bnadd
			// 
			this.bnadd.Location = new System.Drawing.Point(8, 104);
			this.bnadd.Name = "bnadd";
			this.bnadd.Size = new System.Drawing.Size(104, 32);
			this.bnadd.TabIndex = 3;
			this.bnadd.Text = "Add";
			// 
			// bndelete
			// 
			this.bndelete.Location = new System.Drawing.Point(192, 184);
			this.bndelete.Name = "bndelete";
			this.bndelete.Size = new System.Drawing.Size(104, 32);
			this.bndelete.TabIndex = 3;
			this.bndelete.Text = "Delete";
			// 
			// frmPrintSet
			// 
			this.AutoScale = false;
			this.ClientSize = new System.Drawing.Size(320, 285);
			this.ControlBox = false;
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.bndelete,
																		  this.GroupBox1,
																		  this.bnclose,
																		  this.dgprint});
			this.Name = "frmprintset";
			this.Text = "Printer Setting for";
			((System.ComponentModel.ISupportInitialize)(this.dgprint)).EndInit();
			this.GroupBox1.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

		private void frmprintset_Load(object sender, System.EventArgs e)
		{
			string dishname="";
			// If the lookup fails the grid is never bound and stays empty.
			if (!CNN.getDishName (DishID,CNN.langstr,ref dishname))
			{
				MessageBox.Show ("dish not exist");
				return;
			}
			this.Text=this.Text+" "+dishname;
			showprintlist();
		}

		private void showprintlist()
		{
			// Single quotes are doubled, so an ID like A'B becomes 'A''B' inside the filter
			// expression.
			dv.RowFilter="DishID= '"+(DishID ?? "").Replace("'","''")+"'";
			dv.AllowNew=false;
			dv.Sort ="printerid";
			dgprint.DataSource =dv;

			DataGridTableStyle ts=new DataGridTableStyle();
			// The style applies only when its MappingName matches the bound table's name, and it
			// shows just the printerid column.
			ts.MappingName =CNN.printsettable.TableName;

			DataGridTextBoxColumn cs;
			cs=new DataGridTextBoxColumn();
			cs.HeaderText ="Printer ID";
			cs.MappingName ="printerid";
			cs.Width =110;
			cs.Alignment =HorizontalAlignment.Center;
			ts.GridColumnStyles.AddRange (new DataGridColumnStyle[]{cs});

			dgprint.TableStyles.Clear ();
			dgprint.TableStyles.Add (ts);
		}

		private void bnclose_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		private void bnadd_Click(object sender, System.EventArgs e)
		{
			// Only an exactly empty string is refused; spaces pass.
			if (txtprinterid.Text ==string.Empty)
			{
				MessageBox.Show ("Printer ID cannot be empty");
				return;
			}
			try
			{
				DataRow dr=CNN.printsettable.NewRow();
				dr ["DishID"]=DishID;
				dr ["printerid"]=txtprinterid.Text ;
				// The filtered view picks up the new row, so the grid shows it at once.
				CNN.printsettable.Rows.Add (dr);
			}
			catch (Exception )
			{
				// Any exception from NewRow or Rows.Add ends in this one message.
				MessageBox.Show ("Error");
				return;
			}
		}

		private void bndelete_Click(object sender, System.EventArgs e)
		{
			// The index counts rows of the sorted, filtered view, so dv[r] is the row shown there;
			// -1 means no current row.
			int r=dgprint.CurrentRowIndex;
			if (r>=0)
			{
				dv[r].Delete();
			}

		}
	}
}

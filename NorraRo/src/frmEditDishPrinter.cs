/*
 * Shows the rows of the shared printer table as a checkable list and pre-checks the printers found
 * in a Hashtable given by the caller. On OK it clears that same Hashtable and refills it with the
 * checked entries, keyed by list position. On Cancel it leaves the Hashtable untouched. The caller
 * reads the result through getPrinters after the form closes.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data.OleDb;
using System.Data;
using System.Configuration;
using System.Drawing.Printing;
namespace NorraRo
{
	/// <summary>
	/// Summary description for frmEditDishPrinter.
	/// </summary>
	public class frmEditDishPrinter : System.Windows.Forms.Form
	{
		private System.Data.DataView dv;

		private System.Windows.Forms.Button bnclose;
		private System.Windows.Forms.Button bnsave;
		
		private string defaultprinter ;

		private Hashtable m_alstPrinters = new Hashtable();

		private PrintDialog dialog = new PrintDialog();
		private System.Drawing.Printing.PrintDocument PrDoc;

		internal System.Windows.Forms.ListView lvPrinters;
		internal System.Windows.Forms.ColumnHeader ColumnHeader1;
		internal System.Windows.Forms.ColumnHeader ColumnHeader2;
		internal System.Windows.Forms.Label Label1;
		private System.ComponentModel.Container components = null;

		public frmEditDishPrinter()
		{
			// The list is built from this shared table's default view.
			dv  = CommonBase.CNN.printertb.DefaultView;
			InitializeComponent();
		}
		public frmEditDishPrinter(Hashtable alstPrinters)
		{
			dv  = CommonBase.CNN.printertb.DefaultView;
			InitializeComponent();

			// This keeps the caller's Hashtable reference rather than a copy, so bnsave_Click
			// changes the caller's table directly.
			m_alstPrinters = alstPrinters;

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
		private void InitializeComponent()
		{
			this.bnclose = new System.Windows.Forms.Button();
			this.Load += new System.EventHandler(this.frmpsetup_Load);
			this.bnclose.Click += new System.EventHandler(this.bnclose_Click);
			this.bnsave = new System.Windows.Forms.Button();
			this.bnsave.Click += new System.EventHandler(this.bnsave_Click);
			this.PrDoc = new System.Drawing.Printing.PrintDocument();
			this.lvPrinters = new System.Windows.Forms.ListView();
			this.ColumnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.ColumnHeader2 = new System.Windows.Forms.ColumnHeader();
			this.Label1 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// bnclose
			// 
			this.bnclose.BackColor = System.Drawing.Color.BurlyWood;
			this.bnclose.ForeColor = System.Drawing.Color.Black;
			this.bnclose.Location = new System.Drawing.Point(248, 112);
			this.bnclose.Name = "bnclose";
			this.bnclose.Size = new System.Drawing.Size(104, 56);
			this.bnclose.TabIndex = 5;
			this.bnclose.Text = "Cancel";
			// 
			// bnsave
			// 
			this.bnsave.BackColor = System.Drawing.Color.BurlyWood;
			this.bnsave.ForeColor = System.Drawing.Color.Black;
			this.bnsave.Location = new System.Drawing.Point(248, 40);
			this.bnsave.Name = "bnsave";
			this.bnsave.Size = new System.Drawing.Size(104, 56);
			this.bnsave.TabIndex = 6;
			this.bnsave.Text = "OK";
			// 
			// lvPrinters
			// 
			this.lvPrinters.Alignment = System.Windows.Forms.ListViewAlignment.Default;
			this.lvPrinters.CheckBoxes = true;
			this.lvPrinters.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																						 this.ColumnHeader1,
																						 this.ColumnHeader2});
			this.lvPrinters.Location = new System.Drawing.Point(8, 40);
			this.lvPrinters.Name = "lvPrinters";
			this.lvPrinters.Size = new System.Drawing.Size(200, 120);
			this.lvPrinters.TabIndex = 7;
			this.lvPrinters.View = System.Windows.Forms.View.List;
			// 
			// ColumnHeader1
			// 
			this.ColumnHeader1.Text = "Location";
			this.ColumnHeader1.Width = 160;
			// 
			// ColumnHeader2
			// 
			this.ColumnHeader2.Text = "Model";
			this.ColumnHeader2.Width = 160;
			// 
			// Label1
			// 
			this.Label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Label1.ForeColor = System.Drawing.Color.Goldenrod;
			this.Label1.Location = new System.Drawing.Point(8, 8);
			this.Label1.Name = "Label1";
			this.Label1.Size = new System.Drawing.Size(184, 23);
			this.Label1.TabIndex = 8;
			this.Label1.Text = "Printer List:";
			// 
			// frmEditDishPrinter
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(8, 17);
			this.ClientSize = new System.Drawing.Size(360, 206);
			this.ControlBox = false;
			this.Controls.Add(this.Label1);
			this.Controls.Add(this.lvPrinters);
			this.Controls.Add(this.bnsave);
			this.Controls.Add(this.bnclose);
			this.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Name = "frmEditDishPrinter";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Printer Setting For Dish";
			this.ResumeLayout(false);

		}
		#endregion
		private void frmpsetup_Load(object sender, System.EventArgs e)
		{
			dialog.Document = this.PrDoc;
			dialog.AllowSomePages = false;
			dialog.AllowPrintToFile = false;
			dialog.AllowSelection = false;
			dialog.ShowHelp = false;
			dialog.ShowNetwork = false;

			defaultprinter = dialog.PrinterSettings.PrinterName;


			dv.AllowNew = false;
			// Each table row adds one item whose text comes from the row's second column.
			for(int i = 0 ;i <= dv.Table.Rows.Count -1 ; i++)
			{
				ListViewItem LvItem = new ListViewItem();
				LvItem.Text = dv[i][1].ToString();

				lvPrinters.Items.Add(LvItem);
			}


			// With nothing to pre-select, the first printer is checked as a default.
			if(m_alstPrinters.Count == 0)
			{
			
				// set defautl printer
				if(lvPrinters.Items.Count > 0)
				{
					lvPrinters.Items[0].Checked = true;
				}

				return;
			}

			int k = 0;
			foreach(object key in m_alstPrinters.Keys)
			{
				// Saved keys are index strings and saved values are printer texts, so after a save
				// it is the value that matches. For example, {"2": "Kitchen"} re-checks the item
				// "Kitchen".
				for(k = 0; k <= lvPrinters.Items.Count -1 ; k++)
				{
					// Entries whose key and value both match no item text are skipped without notice.
					if(key.ToString() == lvPrinters.Items[k].Text || Convert.ToString(m_alstPrinters[key]) == lvPrinters.Items[k].Text)
					{
						lvPrinters.Items[k].Checked = true;
						break;
					}
				}
				
			}
		}

		private void bnclose_Click(object sender, System.EventArgs e)
		{
			// The Hashtable is not touched, so the caller keeps the selection it passed in.
			this.Close();
		}

		private void bnsave_Click(object sender, System.EventArgs e)
		{

			// Clearing first means unchecked printers drop out. If nothing is checked, the table
			// is left empty and the next open checks the first item by default.
			m_alstPrinters.Clear();
			for(int i = 0; i <= lvPrinters.Items.Count -1 ; i ++)
			{
				if(lvPrinters.Items[i].Checked)
				{
					// Keys are unique list indexes, so Add never meets a duplicate. With items A,
					// B and C and only A and C checked, the table becomes {"0": "A", "2": "C"}.
					m_alstPrinters.Add(i.ToString(),lvPrinters.Items[i].Text);
				}
			}

			this.Close();

		}


		public Hashtable getPrinters()
		{
			// This returns the same Hashtable instance that was passed to the constructor, or the
			// form's own one if none was passed.
			return m_alstPrinters;
		}

	}


}

/*
 * Main menu setup form with a DataGrid bound to CommonBase.CNN.mmtb and Save and Close buttons.
 * The Load event and Save clicks go through the virtual OnFormLoad and OnSaveClick, and the
 * controls are protected, so a subclass can bind another table while keeping this layout and Close
 * behaviour. Grid edits are written straight into the bound table. Save persists it through CNN,
 * and Close only closes the form.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;

namespace NorraRo
{
	/// <summary>
	/// Summary description for frmmainmenuSetup.
	/// </summary>
	public class frmmainmenuSetup : System.Windows.Forms.Form
	{
		protected System.Windows.Forms.DataGrid dgmm;
		private System.ComponentModel.Container components;
		protected System.Windows.Forms.Button bnsave;
		protected System.Windows.Forms.Button bnclose;

		public frmmainmenuSetup()
		{
			//
			// Required for Windows Form Designer support
			//	
			InitializeComponent();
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
			this.dgmm = new System.Windows.Forms.DataGrid();
			this.Load += new System.EventHandler(this.frmmainmenuSetup_Load);
			this.bnsave = new System.Windows.Forms.Button();
			this.bnsave.Click += new System.EventHandler(this.bnsave_Click);
			this.bnclose = new System.Windows.Forms.Button();
			this.bnclose.Click += new System.EventHandler(this.bnclose_Click);
			((System.ComponentModel.ISupportInitialize)(this.dgmm)).BeginInit();
			this.SuspendLayout();
			// 
			// dgmm
			// 
			this.dgmm.DataMember = "";
			this.dgmm.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dgmm.Location = new System.Drawing.Point(8, 24);
			this.dgmm.Name = "dgmm";
			this.dgmm.Size = new System.Drawing.Size(360, 184);
			this.dgmm.TabIndex = 0;
			// 
			// bnsave
			// 
			this.bnsave.BackColor = System.Drawing.Color.BurlyWood;
			this.bnsave.ForeColor = System.Drawing.Color.Black;
			this.bnsave.Location = new System.Drawing.Point(32, 240);
			this.bnsave.Name = "bnsave";
			this.bnsave.Size = new System.Drawing.Size(104, 56);
			this.bnsave.TabIndex = 8;
			this.bnsave.Text = "Save";
			// 
			// bnclose
			// 
			this.bnclose.BackColor = System.Drawing.Color.BurlyWood;
			this.bnclose.ForeColor = System.Drawing.Color.Black;
			this.bnclose.Location = new System.Drawing.Point(232, 240);
			this.bnclose.Name = "bnclose";
			this.bnclose.Size = new System.Drawing.Size(104, 56);
			this.bnclose.TabIndex = 7;
			this.bnclose.Text = "Close";
			// 
			// frmmainmenuSetup
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(408, 334);
			this.Controls.Add(this.bnsave);
			this.Controls.Add(this.bnclose);
			this.Controls.Add(this.dgmm);
			this.Name = "frmmainmenuSetup";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Main Menu Setup";
			((System.ComponentModel.ISupportInitialize)(this.dgmm)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		private void bnsave_Click(object sender, System.EventArgs e)
		{
			OnSaveClick();
		}

		/// <summary>
		/// Calls savemmSetting and then mmsetting on the shared CNN object. Unlike the override in
		/// frmSpecialMethodSetting, nothing here catches an exception from either call.
		/// </summary>
		public virtual void OnSaveClick(){CommonBase.CNN.savemmSetting();
			CommonBase.CNN.mmsetting();  }
		private void frmmainmenuSetup_Load(object sender, System.EventArgs e)
		{
			OnFormLoad();
		}
		public virtual void OnFormLoad()
		{
			// With no table loaded, the grid stays unbound and shows no columns.
			if(CommonBase.CNN.mmtb==null)return;
			DataView tblArea = CommonBase.CNN.mmtb.DefaultView;
			// New rows are blocked, but deletion keeps the DataView default, which allows it.
			tblArea.AllowNew = false;

			dgmm.DataSource = tblArea;
			DataGridTableStyle ts1 = new DataGridTableStyle();
			ts1.MappingName = CommonBase.CNN.mmtb.TableName;

			DataGridTextBoxColumn AreaNameCol=new DataGridTextBoxColumn();
			AreaNameCol.HeaderText = "Menu ID";
			AreaNameCol.MappingName = "name";
			// The name column is read-only, so only the Chinese and English texts can be edited.
			AreaNameCol.ReadOnly = true;
			AreaNameCol.Width = 100;
			AreaNameCol.Alignment = HorizontalAlignment.Right;

			DataGridTextBoxColumn ChColumn=new DataGridTextBoxColumn();
			ChColumn.HeaderText = "Chinese";
			ChColumn.MappingName = "Chinese";
			ChColumn.ReadOnly = false;
			ChColumn.Width = 100;
			ChColumn.Alignment = HorizontalAlignment.Right;

			DataGridTextBoxColumn enColumn=new DataGridTextBoxColumn();
			enColumn.HeaderText = "English";
			enColumn.MappingName = "English";
			enColumn.ReadOnly = false;
			enColumn.Width = 100;
			enColumn.Alignment = HorizontalAlignment.Right;

			ts1.GridColumnStyles.AddRange(new DataGridColumnStyle[] {
				AreaNameCol
				,ChColumn
				,enColumn
				});

			// Clearing before Add avoids a duplicate mapping name if the form is loaded again.
			dgmm.TableStyles.Clear();

			dgmm.TableStyles.Add(ts1);




		}

		private void bnclose_Click(object sender, System.EventArgs e)
		{
			

			// Closing does not revert edits the grid has already written into mmtb.
			this.Close();
		}

		


	}
}

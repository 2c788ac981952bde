/*
 * Edits the special method table using the grid and buttons inherited from frmmainmenuSetup. The
 * base constructor builds those controls and routes Load and Save clicks to the virtual OnFormLoad
 * and OnSaveClick hooks. The overrides here bind CommonBase.CNN.spMethodTB instead of the main
 * menu table, show it in seq order with three editable columns, and save through CNN. Errors in
 * either hook end in a message box rather than an exception.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;

namespace NorraRo
{
	/// <summary>
	/// Summary description for frmSpecialMethodSetting.
	/// </summary>
	public class frmSpecialMethodSetting : frmmainmenuSetup
	{
		private System.ComponentModel.Container components;

		/// <summary>
		/// The base constructor runs first and creates dgmm, bnsave and bnclose, so
		/// InitializeComponent here only moves and resizes them.
		/// </summary>
		public frmSpecialMethodSetting()
		{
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
			((System.ComponentModel.ISupportInitialize)(this.dgmm)).BeginInit();
			// 
			// dgmm
			// 
			this.dgmm.Location = new System.Drawing.Point(16, 32);
			this.Load += new System.EventHandler(frmSpecialMethodSetting_Load);
			this.dgmm.Name = "dgmm";
			this.dgmm.Size = new System.Drawing.Size(352, 240);
			// 
			// bnclose
			// 
			this.bnclose.Location = new System.Drawing.Point(216, 304);
			this.bnclose.Name = "bnclose";
			// 
			// bnsave
			// 
			this.bnsave.Location = new System.Drawing.Point(40, 304);
			this.bnsave.Name = "bnsave";

			
			// 
			// frmSpecialMethodSetting
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(384, 390);
			this.Name = "frmSpecialMethodSetting";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Special Method Setup";
			((System.ComponentModel.ISupportInitialize)(this.dgmm)).EndInit();


		}

		#endregion

		public override void OnFormLoad()
		{
			try
			{
				// DefaultView is the one view shared by every user of the table, so these flags
				// and the sort stay on it after the form closes. Rows can be edited but not added
				// or deleted.
				DataView tblArea = CommonBase.CNN.spMethodTB.DefaultView;
				tblArea.AllowNew = false;
				tblArea.AllowDelete = false;
				tblArea.Sort = "seq";

				dgmm.DataSource = tblArea;
				DataGridTableStyle ts1 = new DataGridTableStyle();
				// The style is applied only when its MappingName equals the bound table's name.
				ts1.MappingName = CommonBase.CNN.spMethodTB.TableName;

				DataGridTextBoxColumn seqCol=new DataGridTextBoxColumn();
				seqCol.HeaderText = "seq";
				seqCol.MappingName = "seq";
                seqCol.ReadOnly = false;

				seqCol.Width = 50;
				seqCol.Alignment = HorizontalAlignment.Center;

				DataGridTextBoxColumn enCol=new DataGridTextBoxColumn();
				enCol.HeaderText = "English";
				enCol.MappingName = "enname";
                enCol.ReadOnly = false;
				enCol.Width = 150;
				enCol.Alignment = HorizontalAlignment.Center;

				DataGridTextBoxColumn chCol=new DataGridTextBoxColumn();
				chCol.HeaderText = "Chinese";
				chCol.MappingName = "CnName";
				chCol.ReadOnly = false;
				chCol.Width = 150;
				chCol.Alignment = HorizontalAlignment.Center;

				ts1.GridColumnStyles.AddRange(new DataGridColumnStyle[] {
													  seqCol
													  ,enCol
													  ,chCol
				});

				// Clearing first stops a repeat load from adding a second style with the same
				// mapping name, which the collection rejects.
				dgmm.TableStyles.Clear();

				dgmm.TableStyles.Add(ts1);
			}
			catch
			{
				// Any failure, including a null spMethodTB, lands here and can leave the grid
				// bound but only partly styled.
				MessageBox.Show("Error to load special method, please check setting in setting.xml");
			}
		}

		public override void OnSaveClick()
		{
			try
			{
				// Saves to Config.db, then reloads from it; a failure in either step shows the same
				// message and is not rethrown.
				CNN.saveSpecialMethod();
				MainLibLite.loadspMethodTB();
			}
			catch(Exception)
			{
				MessageBox.Show("Error to update special method setting, please check setting.xml");
			}
		}

		private void bnclose_Click(object sender, System.EventArgs e)
		{
			try
			{
				CommonBase.CNN.spMethodTB.RejectChanges();
			}
			catch{}		
		}

        private void frmSpecialMethodSetting_Load(object sender, EventArgs e)
        {

        }
	}
}

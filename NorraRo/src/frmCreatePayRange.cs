/*
 * Shows VIP card pay thresholds (minimum amount, maximum amount and points to add) in an editable
 * grid. The grid is bound to the shared default view of VIPCardService.VIPCardPayThresholdTable.
 * Load sets the button captions, creates the service instance and binds the grid, and the button
 * handlers rely on that instance. New and Delete go through the service and then rebind the grid.
 * Save checks each visible row's MinValue against its MaxValue before saving all rows, while a
 * failed check or Close reloads the stored values.
 */
using System;
using System.Drawing;
using System.Data;
using System.Resources;
using System.ComponentModel;
using Microsoft.Win32;
using System.Windows.Forms;
using System.Data.OleDb;
using System.Security;

namespace NorraRo
{
	public class frmCreatePayRange : System.Windows.Forms.Form
	{
		#region Components
		private System.Windows.Forms.DataGrid PayRangeMenu;
		internal System.Windows.Forms.Button bnclose;
		internal System.Windows.Forms.Button SavePayRange;
		internal System.Windows.Forms.Button NewType;
		private System.Windows.Forms.Button DelType;
		#endregion
		/// <summary>
		/// Created in the Load handler, so the button handlers assume Load has run before any
		/// click.
		/// </summary>
		private VIPCardService vipCardSvc;

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null) 
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.PayRangeMenu = new System.Windows.Forms.DataGrid();
            this.bnclose = new System.Windows.Forms.Button();
            this.SavePayRange = new System.Windows.Forms.Button();
            this.NewType = new System.Windows.Forms.Button();
            this.DelType = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.PayRangeMenu)).BeginInit();
            this.SuspendLayout();
            // 
            // PayRangeMenu
            // 
            this.PayRangeMenu.BackgroundColor = System.Drawing.Color.Azure;
            this.PayRangeMenu.DataMember = "";
            this.PayRangeMenu.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
            this.PayRangeMenu.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.PayRangeMenu.Location = new System.Drawing.Point(12, 11);
            this.PayRangeMenu.Name = "PayRangeMenu";
            this.PayRangeMenu.Size = new System.Drawing.Size(443, 232);
            this.PayRangeMenu.TabIndex = 2;
            // 
            // bnclose
            // 
            this.bnclose.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.bnclose.Location = new System.Drawing.Point(379, 257);
            this.bnclose.Name = "bnclose";
            this.bnclose.Size = new System.Drawing.Size(76, 37);
            this.bnclose.TabIndex = 3;
            this.bnclose.Text = "Close";
            this.bnclose.UseVisualStyleBackColor = true;
            this.bnclose.Click += new System.EventHandler(this.bnclose_Click);
            // 
            // SavePayRange
            // 
            this.SavePayRange.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.SavePayRange.Location = new System.Drawing.Point(282, 257);
            this.SavePayRange.Name = "SavePayRange";
            this.SavePayRange.Size = new System.Drawing.Size(91, 37);
            this.SavePayRange.TabIndex = 4;
            this.SavePayRange.Text = "Save";
            this.SavePayRange.UseVisualStyleBackColor = true;
            this.SavePayRange.Click += new System.EventHandler(this.SavePayRange_Click);
            // 
            // NewType
            // 
            this.NewType.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.NewType.Location = new System.Drawing.Point(92, 257);
            this.NewType.Name = "NewType";
            this.NewType.Size = new System.Drawing.Size(88, 37);
            this.NewType.TabIndex = 5;
            this.NewType.Text = "New";
            this.NewType.UseVisualStyleBackColor = true;
            this.NewType.Click += new System.EventHandler(this.NewType_Click);
            // 
            // DelType
            // 
            this.DelType.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.DelType.Location = new System.Drawing.Point(186, 257);
            this.DelType.Name = "DelType";
            this.DelType.Size = new System.Drawing.Size(90, 37);
            this.DelType.TabIndex = 6;
            this.DelType.Text = "Delete";
            this.DelType.UseVisualStyleBackColor = true;
            this.DelType.Click += new System.EventHandler(this.DelType_Click);
            // 
            // frmCreatePayRange
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.LightCyan;
            this.ClientSize = new System.Drawing.Size(477, 305);
            this.Controls.Add(this.DelType);
            this.Controls.Add(this.NewType);
            this.Controls.Add(this.SavePayRange);
            this.Controls.Add(this.bnclose);
            this.Controls.Add(this.PayRangeMenu);
            this.Name = "frmCreatePayRange";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "CreatePayRangeForPoint";
            this.Load += new System.EventHandler(this.frmCreatePayRange_Load);
            ((System.ComponentModel.ISupportInitialize)(this.PayRangeMenu)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Never given a container here, so Dispose only reaches base.Dispose.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public frmCreatePayRange()
		{
			InitializeComponent();
		}

		private void frmCreatePayRange_Load(object sender, System.EventArgs e)
		{
            DelType.Text = CNN.funcLang("Delete");
            NewType.Text = CNN.funcLang("New");
            SavePayRange.Text = CNN.funcLang("Save");
            bnclose.Text = CNN.funcLang("Close");

			vipCardSvc = new VIPCardService(true);
			ShowPayRangeMenu(); 
		}

		private void ShowPayRangeMenu()
		{
			// The static table's DefaultView is shared, so the filter set here also narrows the
			// rows that CheckValue and DelType_Click read.
			DataView mDataView = VIPCardService.VIPCardPayThresholdTable.DefaultView;			
			// Rows with a negative PRange stay in the table but are hidden from the grid.
			mDataView.RowFilter = "PRange >= 0";
			// Stops the grid from offering a blank append row, so new bands come only through the
			// New dialog.
			mDataView.AllowNew = false;
			PayRangeMenu.DataSource = mDataView;
			
			DataGridTableStyle tableStyle = new DataGridTableStyle();
			// The style applies only when MappingName equals the bound table's name; otherwise the
			// grid shows its default columns.
			tableStyle.MappingName = VIPCardService.VIPCardPayThresholdTable.TableName;
			DataGridTextBoxColumn colMinValue = new DataGridTextBoxColumn();
			colMinValue.HeaderText = "Minimum Amount($)";
			colMinValue.MappingName = "MinValue";
			colMinValue.Width = 150;
			colMinValue.ReadOnly = false;
			colMinValue.Alignment = HorizontalAlignment.Center;

			DataGridTextBoxColumn colMaxValue = new DataGridTextBoxColumn();
			colMaxValue.HeaderText = "Maximum Amount($)";
			colMaxValue.MappingName = "MaxValue";
			colMaxValue.Width = 150;
			colMaxValue.ReadOnly = false;
			colMaxValue.Alignment = HorizontalAlignment.Center;
			
			DataGridTextBoxColumn colPointAdd = new DataGridTextBoxColumn();
			colPointAdd.HeaderText = "Points To Add";   
			colPointAdd.MappingName = "PointAdd";
			colPointAdd.Width = 100;
			colPointAdd.Alignment = HorizontalAlignment.Center;

			tableStyle.GridColumnStyles.AddRange(new DataGridColumnStyle[] {colMinValue, colMaxValue, colPointAdd});
			// Cleared first because this method runs again after every add, delete and failed
			// save, so each call leaves a single style.
			PayRangeMenu.TableStyles.Clear();
			PayRangeMenu.TableStyles.Add(tableStyle);
		}

		private void bnclose_Click(object sender, System.EventArgs e)
		{
			vipCardSvc.LoadVIPRangeThreshold(); /* reload original values */
			Close();
		}

		private void SavePayRange_Click(object sender, System.EventArgs e)
		{
			// Saves only when every visible row passes CheckValue; otherwise the edits are
			// discarded by reloading and rebinding.
			if (this.CheckValue() == true)
			{
				SaveAll();
			}
			else
			{
				vipCardSvc.LoadVIPRangeThreshold(); /* reload original values */
				ShowPayRangeMenu();
			}
		}

		private void SaveAll()
		{
			vipCardSvc.SaveAllVIPRangeThreshold();
		}

		private void NewType_Click(object sender, System.EventArgs e)
		{
			frmCreateNewPayRange frmCreateNewPayRange = new frmCreateNewPayRange();
			frmCreateNewPayRange.ShowDialog();
			// Values are read after ShowDialog returns and before Dispose, whichever way the
			// dialog was closed.
			int minValue = frmCreateNewPayRange.MinValue;
			int maxValue = frmCreateNewPayRange.MaxValue;
			int point = frmCreateNewPayRange.Point;
			frmCreateNewPayRange.Dispose();
			// A dialog closed without entering anything leaves Point 0, which adds no band.
			vipCardSvc.AddVIPRangeThreshold(minValue, maxValue, point);
			ShowPayRangeMenu();
		}

		private bool CheckValue()
		{
			bool result = true;
			try
			{
				DataView mDataView = VIPCardService.VIPCardPayThresholdTable.DefaultView;
				int mCount = mDataView.Count;
				if (mCount == 0)
				{
					return result;
				}
				int minValue = 0;
				int maxValue = 0;
				for (int i = 0; i < mCount; i++)
				{
					minValue = 0;
					maxValue = 0;
					// For example, a row with MinValue 100 and MaxValue 50 fails and stops the
					// loop, while 50 and 50 pass because only a strictly greater minimum is
					// rejected.
					minValue = Convert.ToInt32(mDataView[i]["MinValue"]);
					maxValue = Convert.ToInt32(mDataView[i]["MaxValue"]);
					if (minValue > maxValue)
					{
						result = false;
						MessageBox.Show("Please check value, Max > Min","Warning!");
						break;
					}
				}
				return result;
			}
			catch (Exception)
			{
				// A value that can't be converted lands here with result still true, because a
				// failing row breaks out before any later conversion, so the save goes ahead.
				return result;
			}
		}

		private void DelType_Click(object sender, System.EventArgs e)
		{
			DataView mDataView = VIPCardService.VIPCardPayThresholdTable.DefaultView;
			// CurrentRowIndex indexes the same filtered view the grid is bound to, so
			// mDataView[index] is the selected row; a negative index is skipped.
			int index = PayRangeMenu.CurrentRowIndex;
			if (index >= 0)
			{
				DialogResult myResult;			
				myResult = MessageBox.Show("Delete the Range? (Yes/No)","Warning!",MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
				if (myResult == DialogResult.Yes)
				{
					DataRowView mRow = mDataView[index];
					// PRange, not the grid position, identifies the band passed to the service.
					int pRange = Convert.ToInt32(mRow["PRange"]);
					vipCardSvc.DelVIPRangeThreshold(pRange);			
					ShowPayRangeMenu();
				}
			}
		}

	}
}

/*
 * Shows point rate types from the shared VIPCardService.VIPCardPTypeTable in a grid, with only the
 * PointCent column visible and only rows where PRate >= 0. Load sets localized button captions,
 * creates the service and binds the grid. New opens a child dialog and adds a type when it returns
 * a positive PointCent. Save passes all types to the service, and Delete, which starts hidden,
 * removes the selected row by its PRate.
 */
namespace NorraRo {
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using System.ComponentModel;
    using System.Data;
    
    
    public class frmCreatePointType : System.Windows.Forms.Form {
        private System.Windows.Forms.DataGrid CardTypeMenu;
        internal System.Windows.Forms.Button bnclose;
        internal System.Windows.Forms.Button SaveCardType;
        internal System.Windows.Forms.Button NewType;
        internal System.Windows.Forms.Button BnDelete;
        /// <summary>
        /// Created in the Load handler, and every button handler uses it, so Load must run before
        /// any click.
        /// </summary>
        private VIPCardService vipCardSvc;      
        private System.ComponentModel.Container components = null;
        
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        [System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent() {
            this.CardTypeMenu = new System.Windows.Forms.DataGrid();
            this.bnclose = new System.Windows.Forms.Button();
            this.SaveCardType = new System.Windows.Forms.Button();
            this.NewType = new System.Windows.Forms.Button();
            this.BnDelete = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.CardTypeMenu)).BeginInit();
            this.SuspendLayout();
            // 
            // CardTypeMenu
            // 
            this.CardTypeMenu.BackgroundColor = System.Drawing.Color.Azure;
            this.CardTypeMenu.DataMember = "";
            this.CardTypeMenu.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.CardTypeMenu.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.CardTypeMenu.Location = new System.Drawing.Point(12, 11);
            this.CardTypeMenu.Name = "CardTypeMenu";
            this.CardTypeMenu.Size = new System.Drawing.Size(443, 228);
            this.CardTypeMenu.TabIndex = 2;
            // 
            // bnclose
            // 
            this.bnclose.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bnclose.Location = new System.Drawing.Point(379, 257);
            this.bnclose.Name = "bnclose";
            this.bnclose.Size = new System.Drawing.Size(76, 37);
            this.bnclose.TabIndex = 3;
            this.bnclose.Text = "Close";
            this.bnclose.UseVisualStyleBackColor = true;
            this.bnclose.Click += new System.EventHandler(this.bnclose_Click);
            // 
            // SaveCardType
            // 
            this.SaveCardType.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.SaveCardType.Location = new System.Drawing.Point(282, 257);
            this.SaveCardType.Name = "SaveCardType";
            this.SaveCardType.Size = new System.Drawing.Size(91, 37);
            this.SaveCardType.TabIndex = 4;
            this.SaveCardType.Text = "Save";
            this.SaveCardType.UseVisualStyleBackColor = true;
            this.SaveCardType.Click += new System.EventHandler(this.SaveCardType_Click);
            // 
            // NewType
            // 
            this.NewType.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.NewType.Location = new System.Drawing.Point(188, 257);
            this.NewType.Name = "NewType";
            this.NewType.Size = new System.Drawing.Size(88, 37);
            this.NewType.TabIndex = 5;
            this.NewType.Text = "New";
            this.NewType.UseVisualStyleBackColor = true;
            this.NewType.Click += new System.EventHandler(this.NewType_Click);
            // 
            // BnDelete
            // 
            this.BnDelete.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BnDelete.Location = new System.Drawing.Point(14, 257);
            this.BnDelete.Name = "BnDelete";
            this.BnDelete.Size = new System.Drawing.Size(81, 37);
            this.BnDelete.TabIndex = 6;
            this.BnDelete.Text = "Delete";
            this.BnDelete.UseVisualStyleBackColor = true;
            this.BnDelete.Visible = false;
            this.BnDelete.Click += new System.EventHandler(this.BnDelete_Click);
            // 
            // frmCreatePointType
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.LightCyan;
            this.ClientSize = new System.Drawing.Size(477, 305);
            this.Controls.Add(this.BnDelete);
            this.Controls.Add(this.NewType);
            this.Controls.Add(this.SaveCardType);
            this.Controls.Add(this.bnclose);
            this.Controls.Add(this.CardTypeMenu);
            this.Name = "frmCreatePointType";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "CreatePointType";
            this.Load += new System.EventHandler(this.frmCreatePointType_Load);
            ((System.ComponentModel.ISupportInitialize)(this.CardTypeMenu)).EndInit();
            this.ResumeLayout(false);

        }
        #region "Construct & Destruct"
        public frmCreatePointType()
        {
            InitializeComponent();
        }

        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
        private void  frmCreatePointType_Load(System.Object sender, System.EventArgs e)
		{
			BnDelete.Text = CNN.funcLang("Delete");
			NewType.Text = CNN.funcLang("New");
			SaveCardType.Text = CNN.funcLang("Save");
			bnclose.Text = CNN.funcLang("Close");

            vipCardSvc = new VIPCardService(true);
            ShowCardTypeMenu();
		}
        private void ShowCardTypeMenu()
        {
	        DataView tableView = VIPCardService.VIPCardPTypeTable.DefaultView;  
	        // Rows with a negative PRate are hidden, and Delete indexes this same DefaultView, so
	        // grid row numbers match view rows.
	        tableView.RowFilter = "PRate >= 0";
	        // Stops the grid from offering a blank new row, so types can only be added through the
	        // New dialog.
	        tableView.AllowNew = false;
	        CardTypeMenu.DataSource = tableView;  
	
	        DataGridTableStyle tableStyle = new DataGridTableStyle();
	        // The style takes effect only when this matches the bound table's name.
	        tableStyle.MappingName = VIPCardService.VIPCardPTypeTable.TableName;

	        DataGridTextBoxColumn columnTextBoxStyle = new DataGridTextBoxColumn();
	        columnTextBoxStyle.HeaderText = "$ = 1 Point";
	        columnTextBoxStyle.MappingName = "PointCent";
	        columnTextBoxStyle.Width = 200;
	        columnTextBoxStyle.ReadOnly = false;
	        columnTextBoxStyle.Alignment = HorizontalAlignment.Center;

	        tableStyle.GridColumnStyles.AddRange( new DataGridColumnStyle[] { columnTextBoxStyle });

	        // Clearing first means a later call, such as after a delete, does not add a second
	        // style with the same mapping name.
	        CardTypeMenu.TableStyles.Clear();
	        CardTypeMenu.TableStyles.Add(tableStyle);
        }
        private void bnclose_Click(object sender, System.EventArgs e)
        {
	        vipCardSvc.LoadVIPPointPType();
	        this.Close();
        }

        private void SaveCardType_Click(object sender, System.EventArgs e)
        {
	         SaveAll();
        }
        private void SaveAll()
        {
            // Values typed into PointCent cells go straight into the shared table, and this call
            // passes that table to the service.
            vipCardSvc.SaveAllVIPPointPType();
        }
        private void NewType_Click(object sender, System.EventArgs e)
        {
	        frmCreateNewPointType NewPoint = new frmCreateNewPointType();
	        NewPoint.ShowDialog();
	        // Zero or less means no type is added. The dialog is disposed in both branches because
	        // ShowDialog does not dispose it.
	        if (NewPoint.PointCent <= 0 )
	        {		
		        NewPoint.Dispose();
	        }
	        else
	        {
		        vipCardSvc.AddVIPPointType(NewPoint.PointCent);
		        NewPoint.Dispose();
	        }		
        }
        private void BnDelete_Click(object sender, System.EventArgs e)
        {
	        DataView tableView = VIPCardService.VIPCardPTypeTable.DefaultView;

	        // CurrentRowIndex is -1 when the grid has no current row.
	        if (CardTypeMenu.CurrentRowIndex >= 0) 
	        {
		        if (MessageBox.Show("Delete the Point Rate Type? (Yes/No)","Warning!",
			        MessageBoxButtons.YesNo,MessageBoxIcon.Warning) == DialogResult.Yes)
		        {
			        // The grid is bound to this DefaultView, so CurrentRowIndex 1 selects the
			        // second visible, filtered row.
			        DataRowView SelRow = tableView[CardTypeMenu.CurrentRowIndex];
			        int PRate = Convert.ToInt32(SelRow["PRate"]);
			        vipCardSvc.DelVIPPointType(PRate);
			        // Rebinds the grid after the type is removed.
			        ShowCardTypeMenu();
		        }		
	        }	
        }
    }
}

/*
 * Lets a user view, add and delete loyalty-card types kept in the shared CNN.VIPCardTypeTable
 * through a data grid. On load the table is filled from the database, then its default view is
 * filtered and bound to the grid with a three-column style. New rows are built from a modal dialog
 * and stay in memory until Save. Delete removes the selected view row and then runs the same
 * database step as Save.
 */
namespace NorraRo
{
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Diagnostics;
    using System.Drawing;
    using System.Windows.Forms;
    using CommonBase;


    /// <summary>
    /// Edits loyalty-card discount types held in the shared CNN.VIPCardTypeTable.
    /// </summary>
    public class frmCreateCardType : Form
    {
        /// <summary>
        /// Shows the filtered default view, so its CurrentRowIndex counts rows of that view, which
        /// Delete relies on.
        /// </summary>
        private System.Windows.Forms.DataGrid CardTypeMenu;
        internal System.Windows.Forms.Button bnclose;
        internal System.Windows.Forms.Button SaveCardType;
        internal System.Windows.Forms.Button NewType;
        internal System.Windows.Forms.Button BnDelete;
        private Container components = null;

        public frmCreateCardType()
        {
            this.InitializeComponent();
        }

        private void frmCreateCardType_Load(object sender, EventArgs e)
        {
            // The table must be loaded before the grid is bound to its view.
            this.LoadDB();
            this.ShowCardTypeMenu();
        }

		 /// <summary>
		 /// Opens a connection from CNN's connection string and passes it by reference to
		 /// MainLib.loadVipCardTypeTable, then closes whatever connection the variable holds
		 /// afterwards.
		 /// </summary>
		 private void LoadDB()
		{
            IDbConnection cnn = (IDbConnection)GlobalLib.InitDB(CNN.GetConnectionString());
            CommonBase.MainLib.loadVipCardTypeTable(ref cnn);
			cnn.Close();
		}

        /// <summary>
        /// Binds the grid and sets its columns. Example: a row with Rate -1 stays in the table but
        /// is not listed, while rows with Rate 0 and up are.
        /// </summary>
        private void ShowCardTypeMenu()
        {
            // DefaultView is shared, so this filter applies to every user of the table's default
            // view.
            DataView myView = CNN.VIPCardTypeTable.DefaultView;
            // Rows with a negative Rate are hidden from the grid.
            myView.RowFilter = "Rate >= 0";
            // New rows come only from the New button, which assigns Rate.
            myView.AllowNew = false;
            CardTypeMenu.DataSource = myView;

            DataGridTableStyle tableStyle = new DataGridTableStyle();
            // The style applies only when MappingName equals the bound table's name; Rate is not
            // shown.
            tableStyle.MappingName = CNN.VIPCardTypeTable.TableName;

            // All three columns are editable, so typing in the grid changes the bound table rows
            // in memory.
            DataGridTextBoxColumn styleColEn = new DataGridTextBoxColumn();
            styleColEn.HeaderText = "RateEnName";
            styleColEn.MappingName = "RateEnName";
            styleColEn.Width = 100;
            styleColEn.ReadOnly = false;
            styleColEn.Alignment = HorizontalAlignment.Center;

            DataGridTextBoxColumn styleColEn1 = new DataGridTextBoxColumn();
            styleColEn1.HeaderText = "RateCnName";
            styleColEn1.MappingName = "RateCnName";
            styleColEn1.Width = 100;
            styleColEn1.ReadOnly = false;
            styleColEn1.Alignment = HorizontalAlignment.Center;

            DataGridTextBoxColumn styleColEn2 = new DataGridTextBoxColumn();
            styleColEn2.HeaderText = "Percentage";
            styleColEn2.MappingName = "Percentage";
            styleColEn2.Width = 100;
            styleColEn2.ReadOnly = false;
            styleColEn2.Alignment = HorizontalAlignment.Center;

            tableStyle.GridColumnStyles.AddRange(new DataGridColumnStyle[] { styleColEn, styleColEn1, styleColEn2 });

            // Clearing first means a repeat call replaces the style instead of adding a second one
            // for the same table.
            this.CardTypeMenu.TableStyles.Clear();
            this.CardTypeMenu.TableStyles.Add(tableStyle);

        }

      

        private void bnclose_Click(object sender, EventArgs e)
        {
            base.Close();
        }

        private void SaveCardType_Click(object sender, EventArgs e)
        {
            this.SaveAll();
        }

       
		 /// <summary>
		 /// Both Save and Delete use this as their only database step.
		 /// </summary>
		 private void SaveAll()
		{
            // Opens a fresh connection and hands GlobalLib.dbfill the vipcardsetup query together
            // with the shared table, then closes the connection.
            IDbConnection cnn = (IDbConnection)GlobalLib.InitDB(CNN.GetConnectionString());
			string mysql="select * from vipcardsetup";
			GlobalLib.dbfill(cnn,mysql,CNN.VIPCardTypeTable);
			cnn.Close();

		}

        /// <summary>
        /// Collects a new card type from a modal dialog and appends it to the shared table.
        /// ShowDialog blocks, so the dialog's properties are read only after it closes.
        /// </summary>
        private void NewType_Click(object sender, EventArgs e)
        {
            frmCreateNewCardType type = new frmCreateNewCardType();
            type.ShowDialog();
            // A single space from the dialog means no type was created.
            if (type.RateEnName == " ")
            {
                type.Dispose();
            }
            else
            {
                // NewRow gives a detached row with the table's columns. It joins the table and the
                // view only after Rows.Add.
                DataRow newrow = CNN.VIPCardTypeTable.NewRow();
                newrow["Percentage"] = type.Percentage;
                newrow["RateEnName"] = type.RateEnName;
                newrow["RateCnName"] = type.RateCnName;
                // Count covers every table row, including ones the Rate filter hides. If the last
                // row has Rate -3, the new row gets -2 and is not shown in the grid.
                if (CNN.VIPCardTypeTable.Rows.Count == 0)
                {
                    newrow["Rate"] = 0;

                }
                else
                {
                    // Rate is one more than the last row's Rate, not the largest. Example: last
                    // Rate 4 gives 5; an empty table starts at 0.
                    newrow["Rate"] = Convert.ToInt32(CNN.VIPCardTypeTable.Rows[CNN.VIPCardTypeTable.Rows.Count - 1]["Rate"]) + 1;
                }
                // The dialog is disposed only after its three values have been copied into the
                // row.
                type.Dispose();
                try
                {
                    // The row exists only in memory until Save; a rejected add shows a message.
                    CNN.VIPCardTypeTable.Rows.Add(newrow);
                  
                }
                catch (Exception)
                {
                    MessageBox.Show("Can not Create new card type");
                }
               
            }
            
        }

        private void BnDelete_Click(object sender, EventArgs e)
        {
            DataView myView = CNN.VIPCardTypeTable.DefaultView;
            // CurrentRowIndex is -1 when nothing is selected.
            if ((this.CardTypeMenu.CurrentRowIndex >= 0) && (MessageBox.Show("Delete the CardType? (Yes/No)", "Warning!", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes))
            {
                // The index refers to the filtered view, so the row is read from the view, not the
                // table.
                DataRowView rowView = myView[this.CardTypeMenu.CurrentRowIndex];
                int id = Convert.ToInt32(rowView["Rate"]);
                DataRow[] datarow = CNN.VIPCardTypeTable.Select("Rate=" + id);
                // Deleting through the DataRowView deletes the underlying table row, which then
                // drops out of the view.
                rowView.Delete();
                // The deletion is saved at once, unlike new rows.
                this.SaveAll();
            }
        }

        /// <summary>
        /// Frees the container's components when disposing, then lets Form release the rest.
        /// </summary>
        [DebuggerNonUserCode]
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer-built layout. It creates the grid and four buttons, wires each button's Click
        /// and the form's Load to the handlers above, and brackets the grid setup with
        /// BeginInit/EndInit.
        /// </summary>
        [DebuggerStepThrough]
        private void InitializeComponent()
        {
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
            this.CardTypeMenu.DataMember = "";
            this.CardTypeMenu.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.CardTypeMenu.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.CardTypeMenu.Location = new System.Drawing.Point(12, 12);
            this.CardTypeMenu.Name = "CardTypeMenu";
            this.CardTypeMenu.Size = new System.Drawing.Size(443, 173);
            this.CardTypeMenu.TabIndex = 2;
            // 
            // bnclose
            // 
            this.bnclose.Location = new System.Drawing.Point(379, 278);
            this.bnclose.Name = "bnclose";
            this.bnclose.Size = new System.Drawing.Size(76, 40);
            this.bnclose.TabIndex = 3;
            this.bnclose.Text = "Close";
            this.bnclose.UseVisualStyleBackColor = true;
            this.bnclose.Click += new System.EventHandler(this.bnclose_Click);
            // 
            // SaveCardType
            // 
            this.SaveCardType.Location = new System.Drawing.Point(282, 278);
            this.SaveCardType.Name = "SaveCardType";
            this.SaveCardType.Size = new System.Drawing.Size(91, 40);
            this.SaveCardType.TabIndex = 4;
            this.SaveCardType.Text = "Save";
            this.SaveCardType.UseVisualStyleBackColor = true;
            this.SaveCardType.Click += new System.EventHandler(this.SaveCardType_Click);
            // 
            // NewType
            // 
            this.NewType.Location = new System.Drawing.Point(101, 278);
            this.NewType.Name = "NewType";
            this.NewType.Size = new System.Drawing.Size(88, 40);
            this.NewType.TabIndex = 5;
            this.NewType.Text = "New";
            this.NewType.UseVisualStyleBackColor = true;
            this.NewType.Click += new System.EventHandler(this.NewType_Click);
            // 
            // BnDelete
            // 
            this.BnDelete.Location = new System.Drawing.Point(195, 278);
            this.BnDelete.Name = "BnDelete";
            this.BnDelete.Size = new System.Drawing.Size(81, 40);
            this.BnDelete.TabIndex = 6;
            this.BnDelete.Text = "Delete";
            this.BnDelete.UseVisualStyleBackColor = true;
            this.BnDelete.Click += new System.EventHandler(this.BnDelete_Click);
            // 
            // frmCreateCardType
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(477, 330);
            this.Controls.Add(this.BnDelete);
            this.Controls.Add(this.NewType);
            this.Controls.Add(this.SaveCardType);
            this.Controls.Add(this.bnclose);
            this.Controls.Add(this.CardTypeMenu);
            this.Name = "frmCreateCardType";
            this.Text = "CreateCardType";
            this.Load += new System.EventHandler(this.frmCreateCardType_Load);
            ((System.ComponentModel.ISupportInitialize)(this.CardTypeMenu)).EndInit();
            this.ResumeLayout(false);
        }
       
    }
}

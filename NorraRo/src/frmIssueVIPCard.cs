/*
 * Lists the VIP cards held in CommonBase.CNN.VIPCardTable in a grid and lets staff edit, issue,
 * delete and save them. Load fills the shared table from the database, and ShowVIPMenu binds the
 * table's default view to the grid. Grid edits stay in that shared table until SaveChanges runs
 * from the Save or Delete button. Issuing a card first needs a login with role 0; the card details
 * then come from a modal dialog and are appended as a new row. The three Create buttons only open
 * their own modal dialogs.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;

namespace NorraRo
{
	public class frmIssueVIPCard : System.Windows.Forms.Form
	{
		private System.ComponentModel.Container components = null;
        internal System.Windows.Forms.Button bnclose;
		private System.Windows.Forms.DataGrid VIPmenu;
		internal System.Windows.Forms.Button SaveVip;
		internal System.Windows.Forms.Button IssueNewCard;
        internal System.Windows.Forms.Button bnCreateCardType;
        /// <summary>
        /// Waiter id from the last login attempt, written into the WaiterID column of each card
        /// issued here; Login overwrites it even when the login is refused.
        /// </summary>
        public int WaiterIDF = 0;
        internal System.Windows.Forms.Button BnDeleteCard;		
        internal System.Windows.Forms.Button bnCreatePointType;
        internal System.Windows.Forms.Button bnCreatePayRange;
	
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

        private void InitializeComponent()
		{
            this.bnclose = new System.Windows.Forms.Button();
            this.VIPmenu = new System.Windows.Forms.DataGrid();
            this.SaveVip = new System.Windows.Forms.Button();
            this.IssueNewCard = new System.Windows.Forms.Button();
            this.bnCreateCardType = new System.Windows.Forms.Button();
            this.BnDeleteCard = new System.Windows.Forms.Button();
            this.bnCreatePointType = new System.Windows.Forms.Button();
            this.bnCreatePayRange = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.VIPmenu)).BeginInit();
            this.SuspendLayout();
            // 
            // bnclose
            // 
            this.bnclose.Location = new System.Drawing.Point(638, 12);
            this.bnclose.Name = "bnclose";
            this.bnclose.Size = new System.Drawing.Size(128, 40);
            this.bnclose.TabIndex = 0;
            this.bnclose.Text = "Close";
            this.bnclose.UseVisualStyleBackColor = true;
            this.bnclose.Click += new System.EventHandler(this.bnclose_Click);
            // 
            // VIPmenu
            // 
            this.VIPmenu.DataMember = "";
            this.VIPmenu.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.VIPmenu.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.VIPmenu.Location = new System.Drawing.Point(12, 12);
            this.VIPmenu.Name = "VIPmenu";
            this.VIPmenu.Size = new System.Drawing.Size(620, 520);
            this.VIPmenu.TabIndex = 1;
            // 
            // SaveVip
            // 
            this.SaveVip.Location = new System.Drawing.Point(638, 58);
            this.SaveVip.Name = "SaveVip";
            this.SaveVip.Size = new System.Drawing.Size(128, 40);
            this.SaveVip.TabIndex = 2;
            this.SaveVip.Text = "Save";
            this.SaveVip.UseVisualStyleBackColor = true;
            this.SaveVip.Click += new System.EventHandler(this.SaveVip_Click);
            // 
            // IssueNewCard
            // 
            this.IssueNewCard.Location = new System.Drawing.Point(638, 104);
            this.IssueNewCard.Name = "IssueNewCard";
            this.IssueNewCard.Size = new System.Drawing.Size(128, 40);
            this.IssueNewCard.TabIndex = 3;
            this.IssueNewCard.Text = "IssueNewCard";
            this.IssueNewCard.UseVisualStyleBackColor = true;
            this.IssueNewCard.Click += new System.EventHandler(this.IssueNewCard_Click);
            // 
            // bnCreateCardType
            // 
            this.bnCreateCardType.Location = new System.Drawing.Point(638, 150);
            this.bnCreateCardType.Name = "bnCreateCardType";
            this.bnCreateCardType.Size = new System.Drawing.Size(128, 40);
            this.bnCreateCardType.TabIndex = 4;
            this.bnCreateCardType.Text = "CreateCardType";
            this.bnCreateCardType.UseVisualStyleBackColor = true;
            this.bnCreateCardType.Click += new System.EventHandler(this.bnCreateCardType_Click);
            // 
            // BnDeleteCard
            // 
            this.BnDeleteCard.Location = new System.Drawing.Point(638, 199);
            this.BnDeleteCard.Name = "BnDeleteCard";
            this.BnDeleteCard.Size = new System.Drawing.Size(128, 40);
            this.BnDeleteCard.TabIndex = 5;
            this.BnDeleteCard.Text = "DeleteCard";
            this.BnDeleteCard.UseVisualStyleBackColor = true;
            this.BnDeleteCard.Click += new System.EventHandler(this.BnDeleteCard_Click);
            // 
            // bnCreatePointType
            // 
            this.bnCreatePointType.Location = new System.Drawing.Point(638, 248);
            this.bnCreatePointType.Name = "bnCreatePointType";
            this.bnCreatePointType.Size = new System.Drawing.Size(128, 40);
            this.bnCreatePointType.TabIndex = 6;
            this.bnCreatePointType.Text = "CreatePointType";
            this.bnCreatePointType.UseVisualStyleBackColor = true;
            this.bnCreatePointType.Click += new System.EventHandler(this.bnCreatePointType_Click);
            // 
            // bnCreatePayRange
            // 
            this.bnCreatePayRange.Location = new System.Drawing.Point(638, 297);
            this.bnCreatePayRange.Name = "bnCreatePayRange";
            this.bnCreatePayRange.Size = new System.Drawing.Size(128, 40);
            this.bnCreatePayRange.TabIndex = 7;
            this.bnCreatePayRange.Text = "CreatePayRange";
            this.bnCreatePayRange.UseVisualStyleBackColor = true;
            this.bnCreatePayRange.Click += new System.EventHandler(this.bnCreatePayRange_Click);
            // 
            // frmIssueVIPCard
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.ClientSize = new System.Drawing.Size(1024, 768);
            this.ControlBox = false;
            this.Controls.Add(this.BnDeleteCard);
            this.Controls.Add(this.bnCreatePointType);
            this.Controls.Add(this.bnCreatePayRange);
            this.Controls.Add(this.bnCreateCardType);
            this.Controls.Add(this.IssueNewCard);
            this.Controls.Add(this.SaveVip);
            this.Controls.Add(this.VIPmenu);
            this.Controls.Add(this.bnclose);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "frmIssueVIPCard";
            this.Text = "Form2";
            this.Load += new System.EventHandler(this.frmIssueVIPCard_Load);
            ((System.ComponentModel.ISupportInitialize)(this.VIPmenu)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion

        public frmIssueVIPCard()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		private void frmIssueVIPCard_Load(object sender, System.EventArgs e)
		{
            // The connection is used only to load the table, so it is closed before the grid is
            // styled.
            IDbConnection conn = CommonBase.GlobalLib.InitDB(CommonBase.CNN.GetConnectionString());
            CommonBase.MainLib.loadVipCardTable(ref conn);
            conn.Close();
            ///load style
            ShowVIPMenu();
        }
		
		private void ShowVIPMenu()
		{
			// construct the table style
			DataView dv = CommonBase.CNN.VIPCardTable.DefaultView;
			// Stops the grid from adding rows through its empty last line; new cards come through
			// IssueNewCard_Click instead.
			dv.AllowNew = false;
			VIPmenu.DataSource = dv;
			DataGridTableStyle ts1 = new DataGridTableStyle();
			// The style applies only while MappingName equals the bound table's name; otherwise
			// the grid falls back to showing every column with default headers.
			ts1.MappingName = CommonBase.CNN.VIPCardTable.TableName; 
			DataGridTextBoxColumn col0 = new DataGridTextBoxColumn();
			col0.HeaderText = "Card#";
			col0.MappingName = "CardNo";	
			col0.Width = 100;
			col0.ReadOnly = false;
			col0.Alignment = HorizontalAlignment.Center;	

			DataGridTextBoxColumn col2 = new DataGridTextBoxColumn();
			col2.HeaderText = "RateName";			
			col2.MappingName = "RateEnname";	
			col2.Width = 100;
			col2.ReadOnly = false;
			col2.Alignment = HorizontalAlignment.Center;
			
			DataGridTextBoxColumn col3 = new DataGridTextBoxColumn();
			col3.HeaderText = "Percentage";			
			col3.MappingName = "Percentage";			
			col3.Width = 100;
			col3.ReadOnly = false;
			col3.Alignment = HorizontalAlignment.Center;

			DataGridTextBoxColumn col4 = new DataGridTextBoxColumn();
			col4.HeaderText = "IssueTime";			
			col4.MappingName = "IssueTime";			
			col4.Width = 100;
			col4.ReadOnly = false;
			col4.Alignment = HorizontalAlignment.Center;

			DataGridTextBoxColumn col5 = new DataGridTextBoxColumn();
			col5.HeaderText = "ExpireTime";			
			col5.MappingName = "ExpireTime";			
			col5.Width = 100;
			col5.ReadOnly = false;
			col5.Alignment = HorizontalAlignment.Center;
									
			DataGridTextBoxColumn col6 = new DataGridTextBoxColumn();
			col6.HeaderText = "WaiterID";			
			col6.MappingName = "WaiterID";	
			col6.Width = 50;
			col6.ReadOnly = false;
			col6.Alignment = HorizontalAlignment.Center;

			DataGridTextBoxColumn col7 = new DataGridTextBoxColumn();
			col7.HeaderText = "Status";			
			col7.MappingName = "Void";	
			col7.Width = 50;
			col7.ReadOnly = false;
			col7.Alignment = HorizontalAlignment.Center;

			DataGridTextBoxColumn col10 = new DataGridTextBoxColumn();
			col10.HeaderText = "CustomerTele";			
			// The CustomerTele column shows CustomerID; SaveChanges turns a phone number typed
			// here into a customer id.
			col10.MappingName = "CustomerID";			
			col10.Width = 120;
			col10.ReadOnly = false;
			col10.Alignment = HorizontalAlignment.Center;

			ts1.GridColumnStyles.AddRange(new DataGridColumnStyle[]
										 {
											 col0,col2,col3,col4,col5,col6,col7, col10	
										 }
									 );
                     
			// Clearing first keeps a repeat call from adding a second style with the same mapping
			// name, which the style collection rejects.
			VIPmenu.TableStyles.Clear();
			VIPmenu.TableStyles.Add(ts1);
		}

		private void bnclose_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		private void SaveVip_Click(object sender, System.EventArgs e)
		{
			SaveChanges();
		}

		/// <summary>
		/// In each new row, and each row whose CustomerID was edited, treats CustomerID as a phone
		/// number and replaces it with the matching customer id, or 0 if there is no match. Then
		/// it saves the table to vipcard and reloads the cards the pay screens look up.
		/// </summary>
		private void SaveChanges()
		{			
			System.Data.IDbConnection cn = CommonBase.GlobalLib.InitDB( CommonBase.CNN.GetConnectionString());						
			string strSQL = "select CustomerID from customer where phone1 = @phone";

			int customerID;
			// Opened here only if InitDB did not already return the connection open.
			if (cn.State != ConnectionState.Open)
				cn.Open();
			// Select returns an array snapshot, so rewriting CustomerID inside the loop does not
			// disturb the iteration; deleted and unchanged rows are not included.
			foreach (DataRow row in CommonBase.CNN.VIPCardTable.Select("", "", DataViewRowState.Added | DataViewRowState.ModifiedCurrent))
			{
				// A modified row whose CustomerID was not edited already holds a resolved id;
				// looking it up as a phone would overwrite that id with the lookup result.
				if (row.RowState == DataRowState.Modified && row["CustomerID"].Equals(row["CustomerID", DataRowVersion.Original]))
					continue;
				object result;
				using (IDbCommand cmd = cn.CreateCommand())
				{
					cmd.CommandText = strSQL;
					IDbDataParameter phoneParam = cmd.CreateParameter();
					phoneParam.ParameterName = "@phone";
					phoneParam.Value = row["CustomerID"];
					cmd.Parameters.Add(phoneParam);
					result = cmd.ExecuteScalar();
				}
				// Example: typing 5551234 stores the CustomerID of the customer whose phone1 is
				// 5551234, say 17, and an unknown phone stores 0. New rows are looked up too, so a
				// card issued with CustomerID 0 is looked up with phone 0.
				if(result != null)			
					customerID = Convert.ToInt32(result);
				else
					customerID = 0;
							
				row["CustomerID"] = customerID;		
			}
		
			strSQL = "select * from vipcard";			
			CommonBase.GlobalLib.dbfill( cn,  strSQL,  CommonBase.CNN.VIPCardTable);				
			cn.Close();		
			new VIPCardService(true).SaveAllVIPCard();
		}		

		private void IssueNewCard_Click(object sender, System.EventArgs e)
		{
			// Nothing is issued unless Login accepts a role-0 user.
			if(Login())
			{
				frmIssueNewCard frmInC = new frmIssueNewCard();
				frmInC.ShowDialog();			
				// A null CardNumber ends the click here with no row added.
				if(frmInC.CardNumber==null)
				{
					frmInC.Dispose();
					return;
				}								
				DataRow dr = CommonBase.CNN.VIPCardTable.NewRow();			
				dr["CardNo"] = frmInC.CardNumber ?? "";
				dr["CustomerID"] = 0;
				dr["IssueTime"] = new MySql.Data.Types.MySqlDateTime(Convert.ToDateTime(frmInC.IssueDate));
				dr["ExpireTime"] = new MySql.Data.Types.MySqlDateTime(Convert.ToDateTime(frmInC.ExpireDate));
				// Percentage and Rate come from the chosen card type, and RateEnName and
				// RateCnName both get the type name.
				dr["Percentage"] = CommonBase.CNN.getVipCardPercentage(frmInC.CardType);
				dr["Rate"] = CommonBase.CNN.getVipCardRate(frmInC.CardType);
				dr["RateEnName"] = frmInC.CardType;
				dr["RateCnName"] = frmInC.CardType;
				dr["WaiterID"] = WaiterIDF;
				dr["Void"] = 0;
				// Disposed only after every field has been read from it.
				frmInC.Dispose();
				try 
				{
					// On success the row stays in VIPCardTable as Added until SaveChanges runs; if
					// Rows.Add throws, AddCardPType is skipped and only the message shows.
					CommonBase.CNN.VIPCardTable.Rows.Add(dr);			
					// The pay screens find a card through its point row, of the point type its card type numbers.
					new VIPCardService(true).AddCardPType(dr["CardNo"].ToString(), Convert.ToInt32(dr["Rate"]));
				} 
				catch (Exception ex) 
				{
					MessageBox.Show("Can not Issue new card :" + ex.Message);
				}
			}
		}
		/// <summary>
		/// Shows the login form and returns true only for a WaiterID other than -1 with role 0,
		/// which also sets CNN.isLogin; roles 2, 4, 5 and 6 are refused first, and any other role
		/// falls through to false.
		/// </summary>
		private bool Login()
		{
			frmLogin frmLog = new frmLogin();
			frmLog.showLoginForm();			
		
			WaiterIDF = frmLog.WaiterID;
			int iresult=frmLog.WaiterID;
			if ((iresult ==-1)|(frmLog.role == 4)|(frmLog.role == 2)|(frmLog.role == 5)|(frmLog.role == 6))
			{
				return false;
			}
			else
			{
				if (frmLog.role == 0)
				{
					if(frmLog.role==0)
						CommonBase.CNN.isLogin = true;

					return true;
				}
				else
					return false;
			}		
		}

        /// <summary>
        /// Each Create button opens its dialog modally and disposes it once it closes; nothing on
        /// this form is refreshed afterwards.
        /// </summary>
        private void bnCreateCardType_Click(object sender, EventArgs e)
        {
            frmCreateCardType frm = new frmCreateCardType();
            frm.ShowDialog();
            frm.Dispose();
        }

        private void bnCreatePointType_Click(object sender, EventArgs e)
        {
            frmCreatePointType frm = new frmCreatePointType();
            frm.ShowDialog();
            frm.Dispose();
        }

        private void bnCreatePayRange_Click(object sender, EventArgs e)
        {
            frmCreatePayRange frm = new frmCreatePayRange();
            frm.ShowDialog();
            frm.Dispose();
        }

        private void BnDeleteCard_Click(object sender, EventArgs e)
        {
            DataView dv = CommonBase.CNN.VIPCardTable.DefaultView;
            if (VIPmenu.CurrentRowIndex >= 0)
            {
                if (MessageBox.Show("Delete the Card? (Yes/No)", "Warning!", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                {
                    // The grid is bound to this same DefaultView, so CurrentRowIndex addresses the
                    // selected card in it.
                    DataRowView drv = dv[VIPmenu.CurrentRowIndex];
                    string CardNumber = drv["CardNo"].ToString();
                    CommonBase.CNN.VIPCardTable.Select("CardNo='" + CardNumber + "'");
                    // Delete marks the row Deleted, or drops it outright if it was added and never
                    // accepted. SaveChanges then saves the whole table, including any other
                    // pending edits.
                    drv.Delete();
                    SaveChanges();
                }
            }
        }
	}
}

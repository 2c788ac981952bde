/*
 * Manages employee access cards stored in the rows of Global.cardTable, supporting registration of
 * a new card, editing of a card's number, owner or wage, and deletion of a card. The value set
 * through CardAction (default CardNew) is read when the form loads to choose which group, buttons
 * and pickers appear, and again by the registered-employee picker handler. On load, all employees
 * go into Global.employeeList and card holders into Global.selectedEmpList, and these are bound to
 * the combo boxes. Each action validates input, checks cardTable rows by staff ID and card number,
 * persists through EmployeeLib, then reloads Global.selectedEmpList and rebinds cbEmployees. The
 * card text boxes reduce reader swipe strings to the bare card number as they change.
 */
using System.Data;
using System.Drawing.Printing;
using System;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using System.Data.SQLite;
using System.Diagnostics;
using System.Management;
using System.Drawing;


namespace NorraRo
{
	public class frmEmpCardMgmt : System.Windows.Forms.Form
	{

		internal System.Windows.Forms.Label Label1;
		/// <summary>
		/// Picker of card holders bound to Global.selectedEmpList; its SelectedValue is the staff
		/// ID that update and delete act on, and changing it fills the edit fields.
		/// </summary>
		internal System.Windows.Forms.ComboBox cbEmployees;
		internal System.Windows.Forms.Label Label2;
		internal System.Windows.Forms.GroupBox gbRegisterNew;
		internal System.Windows.Forms.Button btnDoRegister;
		internal System.Windows.Forms.TextBox txbCardID;
		internal System.Windows.Forms.Label Label3;
		internal System.Windows.Forms.GroupBox gbEditEmployee;
		internal System.Windows.Forms.Button btnDelete;
		internal System.Windows.Forms.Button btnUpdate;
		internal System.Windows.Forms.TextBox tbEditCardID;
		internal System.Windows.Forms.Label Label4;
		internal System.Windows.Forms.Label Label5;
		internal System.Windows.Forms.Button btnClose;
		/// <summary>
		/// Wage box in the edit group; txbWage below is the wage box in the register group.
		/// </summary>
		internal System.Windows.Forms.TextBox tbWage;
		internal System.Windows.Forms.Label Label6;
		internal System.Windows.Forms.TextBox txbWage;
		internal System.Windows.Forms.Label Label7;
		internal System.Windows.Forms.Label Label8;
		internal System.Windows.Forms.Label lbMessage;
		/// <summary>
		/// All employees in the register group; its SelectedValue is the staff ID written to a new
		/// card row.
		/// </summary>
		internal System.Windows.Forms.ComboBox cbAllEmployeeList;
		/// <summary>
		/// All employees in the edit group; its SelectedValue is the target owner, so picking
		/// someone other than the current holder makes an update move the card.
		/// </summary>
		internal System.Windows.Forms.ComboBox cbAllEditEmployeeList;

		


		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Defaults to CardNew, so the form opens in register mode unless CardAction is assigned
		/// before Load.
		/// </summary>
		private enumAction cardAction = enumAction.CardNew;

		public frmEmpCardMgmt()
		{
			//This call is required by the Windows Form Designer.
			InitializeComponent();




		}

		protected override void Dispose(bool disposing)
		{
			if (disposing) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

	
		/// <summary>
		/// Builds the layout; the edit group starts hidden, and ControlBox is false so the title
		/// bar has no close box and the Close button serves as the exit.
		/// </summary>
		[System.Diagnostics.DebuggerStepThrough()]
		private void InitializeComponent()
		{
			this.Label1 = new System.Windows.Forms.Label();
			this.cbEmployees = new System.Windows.Forms.ComboBox();
			this.gbRegisterNew = new System.Windows.Forms.GroupBox();
			this.cbAllEmployeeList = new System.Windows.Forms.ComboBox();
			this.txbWage = new System.Windows.Forms.TextBox();
			this.Label7 = new System.Windows.Forms.Label();
			this.btnDoRegister = new System.Windows.Forms.Button();
			this.txbCardID = new System.Windows.Forms.TextBox();
			this.Label2 = new System.Windows.Forms.Label();
			this.Label3 = new System.Windows.Forms.Label();
			this.gbEditEmployee = new System.Windows.Forms.GroupBox();
			this.cbAllEditEmployeeList = new System.Windows.Forms.ComboBox();
			this.tbWage = new System.Windows.Forms.TextBox();
			this.Label6 = new System.Windows.Forms.Label();
			this.btnDelete = new System.Windows.Forms.Button();
			this.btnUpdate = new System.Windows.Forms.Button();
			this.tbEditCardID = new System.Windows.Forms.TextBox();
			this.Label4 = new System.Windows.Forms.Label();
			this.Label5 = new System.Windows.Forms.Label();
			this.btnClose = new System.Windows.Forms.Button();
			this.Label8 = new System.Windows.Forms.Label();
			this.lbMessage = new System.Windows.Forms.Label();
			this.gbRegisterNew.SuspendLayout();
			this.gbEditEmployee.SuspendLayout();
			this.SuspendLayout();
			//
			//Label1
			//
			this.Label1.Location = new System.Drawing.Point(32, 60);
			this.Label1.Name = "Label1";
			this.Label1.Size = new System.Drawing.Size(120, 25);
			this.Label1.TabIndex = 0;
			this.Label1.Text = "Select Employee:";
			this.Label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			//
			//cbEmployees
			//
			this.cbEmployees.Font = new System.Drawing.Font("Microsoft Sans Serif", 12, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
			this.cbEmployees.Location = new System.Drawing.Point(144, 60);
			this.cbEmployees.Name = "cbEmployees";
			this.cbEmployees.Size = new System.Drawing.Size(259, 28);
			this.cbEmployees.TabIndex = 0;
			this.cbEmployees.Text = "ComboBox1";
			this.cbEmployees.SelectedIndexChanged += new System.EventHandler(this.cbEmployees_SelectedIndexChanged);
			//
			//gbRegisterNew
			//
			this.gbRegisterNew.Controls.Add(this.cbAllEmployeeList);
			this.gbRegisterNew.Controls.Add(this.txbWage);
			this.gbRegisterNew.Controls.Add(this.Label7);
			this.gbRegisterNew.Controls.Add(this.btnDoRegister);
			this.gbRegisterNew.Controls.Add(this.txbCardID);
			this.gbRegisterNew.Controls.Add(this.Label2);
			this.gbRegisterNew.Controls.Add(this.Label3);
			this.gbRegisterNew.Location = new System.Drawing.Point(51, 96);
			this.gbRegisterNew.Name = "gbRegisterNew";
			this.gbRegisterNew.Size = new System.Drawing.Size(586, 162);
			this.gbRegisterNew.TabIndex = 3;
			this.gbRegisterNew.TabStop = false;
			this.gbRegisterNew.Text = "Register New Employee Card";
			//
			//cbAllEmployeeList
			//
			this.cbAllEmployeeList.Font = new System.Drawing.Font("Microsoft Sans Serif", 12, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
			this.cbAllEmployeeList.Location = new System.Drawing.Point(123, 69);
			this.cbAllEmployeeList.Name = "cbAllEmployeeList";
			this.cbAllEmployeeList.Size = new System.Drawing.Size(259, 28);
			this.cbAllEmployeeList.TabIndex = 13;
			//
			//txbWage
			//
			this.txbWage.Font = new System.Drawing.Font("Microsoft Sans Serif", 12, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
			this.txbWage.Location = new System.Drawing.Point(123, 112);
			this.txbWage.Name = "txbWage";
			this.txbWage.Size = new System.Drawing.Size(259, 26);
			this.txbWage.TabIndex = 12;
			this.txbWage.Text = "0.0";
			//
			//Label7
			//
			this.Label7.Location = new System.Drawing.Point(12, 107);
			this.Label7.Name = "Label7";
			this.Label7.Size = new System.Drawing.Size(109, 25);
			this.Label7.TabIndex = 11;
			this.Label7.Text = "Hourly wage:";
			this.Label7.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			//
			//btnDoRegister
			//
			this.btnDoRegister.BackColor = System.Drawing.Color.BurlyWood;
			this.btnDoRegister.Location = new System.Drawing.Point(432, 106);
			this.btnDoRegister.Name = "btnDoRegister";
			this.btnDoRegister.Size = new System.Drawing.Size(154, 43);
			this.btnDoRegister.TabIndex = 4;
			this.btnDoRegister.Text = "Register";
			this.btnDoRegister.TextAlign = System.Drawing.ContentAlignment.BottomRight;
			this.btnDoRegister.UseVisualStyleBackColor = false;
			this.btnDoRegister.Click += new System.EventHandler(this.btnDoRegister_Click);
			//
			//txbCardID
			//
			this.txbCardID.Font = new System.Drawing.Font("Microsoft Sans Serif", 12, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
			this.txbCardID.ImeMode = System.Windows.Forms.ImeMode.Disable;
			this.txbCardID.Location = new System.Drawing.Point(123, 26);
			this.txbCardID.Name = "txbCardID";
			this.txbCardID.Size = new System.Drawing.Size(259, 26);
			this.txbCardID.TabIndex = 2;
			this.txbCardID.TextChanged += new System.EventHandler(this.txbCardID_TextChanged);
			//
			//Label2
			//
			this.Label2.Location = new System.Drawing.Point(49, 27);
			this.Label2.Name = "Label2";
			this.Label2.Size = new System.Drawing.Size(68, 25);
			this.Label2.TabIndex = 0;
			this.Label2.Text = "Card ID:";
			this.Label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			//
			//Label3
			//
			this.Label3.Location = new System.Drawing.Point(10, 69);
			this.Label3.Name = "Label3";
			this.Label3.Size = new System.Drawing.Size(105, 25);
			this.Label3.TabIndex = 4;
			this.Label3.Text = "Select Employee:";
			this.Label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			//
			//gbEditEmployee
			//
			this.gbEditEmployee.Controls.Add(this.cbAllEditEmployeeList);
			this.gbEditEmployee.Controls.Add(this.tbWage);
			this.gbEditEmployee.Controls.Add(this.Label6);
			this.gbEditEmployee.Controls.Add(this.btnDelete);
			this.gbEditEmployee.Controls.Add(this.btnUpdate);
			this.gbEditEmployee.Controls.Add(this.tbEditCardID);
			this.gbEditEmployee.Controls.Add(this.Label4);
			this.gbEditEmployee.Controls.Add(this.Label5);
			this.gbEditEmployee.Location = new System.Drawing.Point(67, 95);
			this.gbEditEmployee.Name = "gbEditEmployee";
			this.gbEditEmployee.Size = new System.Drawing.Size(586, 163);
			this.gbEditEmployee.TabIndex = 4;
			this.gbEditEmployee.TabStop = false;
			this.gbEditEmployee.Text = "Edit Employee Card";
			this.gbEditEmployee.Visible = false;
			//
			//cbAllEditEmployeeList
			//
			this.cbAllEditEmployeeList.Font = new System.Drawing.Font("Microsoft Sans Serif", 12, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
			this.cbAllEditEmployeeList.Location = new System.Drawing.Point(106, 115);
			this.cbAllEditEmployeeList.Name = "cbAllEditEmployeeList";
			this.cbAllEditEmployeeList.Size = new System.Drawing.Size(259, 28);
			this.cbAllEditEmployeeList.TabIndex = 14;
			this.cbAllEditEmployeeList.Text = "ComboBox1";
			//
			//tbWage
			//
			this.tbWage.Font = new System.Drawing.Font("Microsoft Sans Serif", 12, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
			this.tbWage.Location = new System.Drawing.Point(106, 70);
			this.tbWage.Name = "tbWage";
			this.tbWage.Size = new System.Drawing.Size(259, 26);
			this.tbWage.TabIndex = 10;
			//
			//Label6
			//
			this.Label6.Location = new System.Drawing.Point(6, 70);
			this.Label6.Name = "Label6";
			this.Label6.Size = new System.Drawing.Size(109, 25);
			this.Label6.TabIndex = 9;
			this.Label6.Text = "Hourly wage:";
			this.Label6.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			//
			//btnDelete
			//
			this.btnDelete.BackColor = System.Drawing.Color.BurlyWood;
			this.btnDelete.Location = new System.Drawing.Point(436, 103);
			this.btnDelete.Name = "btnDelete";
			this.btnDelete.Size = new System.Drawing.Size(147, 43);
			this.btnDelete.TabIndex = 8;
			this.btnDelete.Text = "Delete";
			this.btnDelete.TextAlign = System.Drawing.ContentAlignment.BottomRight;
			this.btnDelete.UseVisualStyleBackColor = false;
			this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
			//
			//btnUpdate
			//
			this.btnUpdate.BackColor = System.Drawing.Color.BurlyWood;
			this.btnUpdate.Location = new System.Drawing.Point(436, 60);
			this.btnUpdate.Name = "btnUpdate";
			this.btnUpdate.Size = new System.Drawing.Size(147, 43);
			this.btnUpdate.TabIndex = 7;
			this.btnUpdate.Text = "Update";
			this.btnUpdate.TextAlign = System.Drawing.ContentAlignment.BottomRight;
			this.btnUpdate.UseVisualStyleBackColor = false;
			this.btnUpdate.Click += new System.EventHandler(this.btnUpdate_Click);
			//
			//tbEditCardID
			//
			this.tbEditCardID.Font = new System.Drawing.Font("Microsoft Sans Serif", 12, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
			this.tbEditCardID.Location = new System.Drawing.Point(106, 26);
			this.tbEditCardID.Name = "tbEditCardID";
			this.tbEditCardID.Size = new System.Drawing.Size(259, 26);
			this.tbEditCardID.TabIndex = 5;
			this.tbEditCardID.TextChanged += new System.EventHandler(this.tbEditCardID_TextChanged);
			//
			//Label4
			//
			this.Label4.Location = new System.Drawing.Point(48, 26);
			this.Label4.Name = "Label4";
			this.Label4.Size = new System.Drawing.Size(67, 25);
			this.Label4.TabIndex = 0;
			this.Label4.Text = "Card ID:";
			this.Label4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			//
			//Label5
			//
			this.Label5.Location = new System.Drawing.Point(19, 115);
			this.Label5.Name = "Label5";
			this.Label5.Size = new System.Drawing.Size(96, 25);
			this.Label5.TabIndex = 4;
			this.Label5.Text = "Employee ID:";
			this.Label5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			//
			//btnClose
			//
			this.btnClose.BackColor = System.Drawing.Color.BurlyWood;
			this.btnClose.Location = new System.Drawing.Point(470, 288);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(154, 43);
			this.btnClose.TabIndex = 12;
			this.btnClose.Text = "Close";
			this.btnClose.TextAlign = System.Drawing.ContentAlignment.BottomRight;
			this.btnClose.UseVisualStyleBackColor = false;
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			//
			//Label8
			//
			this.Label8.Location = new System.Drawing.Point(29, 17);
			this.Label8.Name = "Label8";
			this.Label8.Size = new System.Drawing.Size(48, 25);
			this.Label8.TabIndex = 13;
			this.Label8.Text = "Status:";
			this.Label8.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			//
			//lbMessage
			//
			this.lbMessage.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25f, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
			this.lbMessage.ForeColor = System.Drawing.Color.RoyalBlue;
			this.lbMessage.Location = new System.Drawing.Point(86, 17);
			this.lbMessage.Name = "lbMessage";
			this.lbMessage.Size = new System.Drawing.Size(490, 25);
			this.lbMessage.TabIndex = 14;
			this.lbMessage.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			//
			//frmEmpCardMgmt
			//
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.ClientSize = new System.Drawing.Size(681, 347);
			this.ControlBox = false;
			this.Controls.Add(this.lbMessage);
			this.Controls.Add(this.Label8);
			this.Controls.Add(this.btnClose);
			this.Controls.Add(this.cbEmployees);
			this.Controls.Add(this.Label1);
			this.Controls.Add(this.gbRegisterNew);
			this.Controls.Add(this.gbEditEmployee);
			this.Name = "frmEmpCardMgmt";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Employee Admin";
			this.Load += new System.EventHandler(this.frmAdmin_Load);
			this.gbRegisterNew.ResumeLayout(false);
			this.gbRegisterNew.PerformLayout();
			this.gbEditEmployee.ResumeLayout(false);
			this.gbEditEmployee.PerformLayout();
			this.ResumeLayout(false);
		}

		/// <summary>
		/// Write-only; it takes effect on layout only if assigned before the Load event, since
		/// frmAdmin_Load reads the field just once.
		/// </summary>
		public enumAction CardAction {
			set { cardAction = value; }
		}
		private void btnClose_Click(object sender, System.EventArgs e)
		{
			// Closing the form also logs the current user out.
			Global.DoLogout();
			this.Close();
		}

		private void frmAdmin_Load(System.Object sender, System.EventArgs e)
		{
			// A fresh collection replaces the shared list on every load, so both the switch and
			// the binding calls below see current data.
			Global.employeeList = new EmployeeCollection();
			EmployeeLib.LoadEmployeeList("", false, Global.employeeList);
			EmployeeLib.LoadRegisteredEmployees(ref Global.selectedEmpList);

			bool blnUpdate = false;
			bool blnDelete = false;
			bool blnNew = true;
			bool blnNewEditList = false;
			// CardNew shows the register group and the edit-list fields. Update and Delete keep
			// the register group and show the employee picker instead, with the card and wage
			// boxes enabled only for Update.
			switch (cardAction) {
				case enumAction.CardNew:
					lbMessage.Text = string.Empty;
					gbRegisterNew.Visible = true;
					gbEditEmployee.Visible = false;
					blnNew = false;
					blnNewEditList = true;
					DisplayNewAllEmployeeList(Global.employeeList);
					break;
				case enumAction.CardUpdate:
					blnUpdate = true;
					break;
				case enumAction.CardDel:
					blnDelete = true;
					break;
				default:
					// Any action value outside the three handled cases stops the form from
					// loading.
					throw new Exception("suplied parameter is out of scope of enuPath");
			}
			btnUpdate.Visible = blnUpdate;
			btnDelete.Visible = blnDelete;
			cbEmployees.Visible = blnNew;
			Label1.Visible = blnNew;
            Label8.Visible = blnNew;
			tbEditCardID.Enabled = blnUpdate;
			tbWage.Enabled = blnUpdate;
			Label5.Visible = blnNewEditList;
			cbAllEditEmployeeList.Visible = blnNewEditList;
			// The full list is bound first so that when DisplayEmployeeList selects the first card
			// holder, the handler can set cbAllEditEmployeeList.SelectedValue against an already
			// bound list.
			if(blnUpdate || blnDelete) {
				DisplayAllEmployeeList(Global.employeeList);
				DisplayEmployeeList(Global.selectedEmpList);
			}

			// Captions are translated after visibility is set; the status messages written by the
			// action handlers are not passed through funcLang.
			btnClose.Text = CNN.funcLang("Close");
			btnUpdate.Text = CNN.funcLang("Update");
			btnDelete.Text = CNN.funcLang("Delete");
			btnDoRegister.Text = CNN.funcLang("Register");
			this.Text = CNN.funcLang("Employee Admin");
			Label8.Text = CNN.funcLang("Status:");
			Label1.Text = CNN.funcLang("Select Employee:");
			gbRegisterNew.Text = CNN.funcLang("Register New Employee Card");
			Label3.Text = CNN.funcLang("Select Employee:");
			Label7.Text = CNN.funcLang("Hourly wage:");
			gbEditEmployee.Text = CNN.funcLang("Edit Employee Card");
			Label6.Text = CNN.funcLang("Hourly wage:");
			Label5.Text = CNN.funcLang("Employee ID:");
		}

		private void cbEmployees_SelectedIndexChanged(System.Object sender, System.EventArgs e)
		{
			lbMessage.Text = string.Empty;
			// Nothing to edit when the rebound list is empty, nor in new-card mode, where the
			// picker is hidden and the register group has to stay.
			if (cbEmployees.SelectedItem == null || cardAction == enumAction.CardNew)
				return;
			tbEditCardID.Text = ((Employee)(cbEmployees.SelectedItem)).GetCardID();
			// Starting the edit picker on the current holder means an update with the picker
			// untouched takes the same-employee branch in btnUpdate_Click.
			cbAllEditEmployeeList.SelectedValue = ((Employee)(cbEmployees.SelectedItem)).staffID;
			tbWage.Text = ((Employee)(cbEmployees.SelectedItem)).GetWage().ToString();
			// The edit group is moved onto the register group's position so the two panels occupy
			// the same place and only one is visible at a time.
			gbEditEmployee.Location = gbRegisterNew.Location;
			gbEditEmployee.Visible = true;
			gbRegisterNew.Visible = false;
        }

		/// <summary>
		/// Shows the register group and rebinds the full employee list to its picker.
		/// </summary>
		private void btnRegisterNew_Click(object sender, System.EventArgs e)
		{
			lbMessage.Text = string.Empty;
			gbRegisterNew.Visible = true;
			gbEditEmployee.Visible = false;
			DisplayNewAllEmployeeList(Global.employeeList);
		}

		private void btnDoRegister_Click(object sender, System.EventArgs e)
		{
			// Strips any sentinels the TextChanged handler did not consume, so ValidateNumber sees
			// only the card digits.
			txbCardID.Text = txbCardID.Text.Replace("%", "");
			txbCardID.Text = txbCardID.Text.Replace("?", "");
			lbMessage.Text = string.Empty;
			// Any message from ValidateNumber is replaced by a fixed message box; when it passes,
			// DoRegister validates again and also checks the wage.
			string strRet = Global.ValidateNumber("Card ID", txbCardID.Text, true, 1);
			if(strRet != string.Empty)
            {
				MessageBox.Show("Card ID should be all number.", "Card ID", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			
			else if(DoRegister()) 
			{
			}
		}
		private void btnDelete_Click(object sender, System.EventArgs e)
		{
			lbMessage.Text = string.Empty;
			DoDelete();
		}
		
		/// <summary>
		/// Returns true only when a new card row was added and saved; every refusal returns false
		/// with the reason in lbMessage or a message box.
		/// </summary>
		private bool DoRegister() 
		{
			string strRet = string.Empty;
			strRet = Global.ValidateString("Card ID", txbCardID.Text, 1, 50);
			strRet += Global.ValidateDouble("Wage", txbWage.Text, false, 0.0f);
			// The validators return an empty string on success and concatenated messages on
			// failure, so any text means at least one field failed.
			if(strRet == string.Empty || strRet.Length==0) 
			{
				lbMessage.Text = string.Empty;
				Employee staffCls = new Employee();

				// A null SelectedValue converts to 0, which is then looked up like any other staff
				// ID.
				int iId = Convert.ToInt32(cbAllEmployeeList.SelectedValue);
				string staffName = staffCls.GetNameByID(iId.ToString());

				// A non-null row means the card number is already in the table.
				DataRow cardDr = Global.CheckCardId(txbCardID.Text);
				// An empty name is treated as "no such employee" and is checked before the
				// duplicate-card test so the more basic error is reported first.
				if(staffName.Equals(string.Empty))
				{
					lbMessage.Text = "Employee does not exist.";
				}
				else if (cardDr != null)
                {
					lbMessage.Text = "Card is already registered";
				}
				else
				{
					// The staff ID comes from the combo's SelectedValue, so an employee who
					// already owns a card is refused here even when the card number itself is new.
					DataRow[] drs = Global.cardTable.Select("staffID = " + iId);
					if (((drs == null) || (drs.Length == 0)) && (!staffName.Equals(string.Empty)))
					{
						// The row is added to the in-memory table first, and SaveEmployeesData
						// then persists the table.
						DataRow dr1 = Global.cardTable.NewRow();	//add new empl
						dr1["cardID"] = txbCardID.Text;
						dr1["staffID"] = iId;
						// A new card starts with no last action (-1) and not checked in.
						dr1["lastactionid"] = -1;
						dr1["wage"] = Convert.ToDouble(txbWage.Text);
						dr1["ischeckedin"] = false;
						Global.cardTable.Rows.Add(dr1);
						EmployeeLib.SaveEmployeesData();

						// The registered list is rebuilt from storage after saving so the picker
						// shows the new row.
						Global.selectedEmpList = new EmployeeCollection();
						EmployeeLib.LoadRegisteredEmployees(ref Global.selectedEmpList);
						RefreshDisplayList(Global.selectedEmpList);
						lbMessage.Text = "Card registered successfully!";

						return(true);
					} 
					else if(staffName.Equals(string.Empty)) 
					{
						lbMessage.Text = "Employee does not exist or has been registered!";
						return(false);
					}
					else
					{
						lbMessage.Text = "Employee has already been registered!";
						return(false);
					}
				}
			}
			else
			{
				MessageBox.Show(strRet, "Error", MessageBoxButtons.OK
					, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
				return (false);
			}
			return (false);
		}

		/// <summary>
		/// Deletes the card of the employee selected in cbEmployees after a Yes confirmation; a No
		/// answer leaves the table and the status label untouched.
		/// </summary>
		private void DoDelete()
		{
			lbMessage.Text = string.Empty;
			if (cbEmployees.SelectedItem == null)
			{
				lbMessage.Text = "Please select an employee first.";
				return;
			}

			// Uses the staff ID bound as ValueMember, not the list index, to find the card row.
			int iId = Convert.ToInt32(cbEmployees.SelectedValue);
			DataRow[] drs = Global.cardTable.Select("staffID = " + iId);
			if ((drs != null) && (drs.Length > 0))
			{					
				// Only the first matching row is deleted; the register and update paths keep one
				// row per staff ID.
				if (MessageBox.Show("Account " + drs[0]["cardID"].ToString() + " will be deleted. Are you sure? (Yes/No)" 
					, "Delete Account", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation ) == DialogResult.Yes)
				{
					// After the row is deleted the registered list is rebuilt, and rebinding
					// selects the first remaining holder, which refills the edit fields through
					// the selection handler.
					EmployeeLib.DeleteCard(drs[0]);
					Global.selectedEmpList = new EmployeeCollection();
					EmployeeLib.LoadRegisteredEmployees(ref Global.selectedEmpList);
					RefreshDisplayList(Global.selectedEmpList);
					lbMessage.Text = "Account deleted successfully!";			
				}
			}
			else
			{
				lbMessage.Text = "Employee is not registered.";
			}

		}

		/// <summary>
		/// Sets ValueMember before DataSource and selects the first item when the list is
		/// non-empty, which raises SelectedIndexChanged and fills the edit fields.
		/// </summary>
		public void DisplayEmployeeList(EmployeeCollection empList)
		{
			cbEmployees.Text = string.Empty;
			cbEmployees.ValueMember = "staffID";
			cbEmployees.DataSource = empList;
			cbEmployees.DisplayMember = "FullName";
			if(cbEmployees.Items.Count > 0) 
				cbEmployees.SelectedIndex = 0;
		}
		/// <summary>
		/// Same binding pattern as DisplayEmployeeList, applied to the edit group's full employee
		/// picker.
		/// </summary>
		public void DisplayAllEmployeeList(EmployeeCollection empList)
		{
			cbAllEditEmployeeList.Text = string.Empty;
			cbAllEditEmployeeList.ValueMember = "staffID";
			cbAllEditEmployeeList.DataSource = empList;
			cbAllEditEmployeeList.DisplayMember = "FullName";
			if(cbAllEditEmployeeList.Items.Count > 0) 
				cbAllEditEmployeeList.SelectedIndex = 0;
		}
		/// <summary>
		/// Same binding pattern, applied to the register group's employee picker.
		/// </summary>
		public void DisplayNewAllEmployeeList(EmployeeCollection empList)
		{
			cbAllEmployeeList.Text = string.Empty;
			cbAllEmployeeList.ValueMember = "staffID";
			cbAllEmployeeList.DataSource = empList;
			cbAllEmployeeList.DisplayMember = "FullName";
			if(cbAllEmployeeList.Items.Count > 0) 
				cbAllEmployeeList.SelectedIndex = 0;
		}
		/// <summary>
		/// Same binding as DisplayEmployeeList without clearing Text, used after a save so the
		/// picker reflects the reloaded list.
		/// </summary>
		public void RefreshDisplayList(EmployeeCollection selEmpList)
		{
			cbEmployees.ValueMember = "staffID";
			cbEmployees.DataSource = selEmpList;
			cbEmployees.DisplayMember = "FullName";
			if(cbEmployees.Items.Count > 0) 
				cbEmployees.SelectedIndex = 0;	
		}

		/// <summary>
		/// Updates the selected holder's card row: it validates the card and wage, requires the
		/// holder to still own a row, then either moves the card to a new owner or changes the
		/// number and wage in place, saving through EmployeeLib.UpdateCard and rebinding the
		/// picker.
		/// </summary>
		private void btnUpdate_Click(object sender, System.EventArgs e)
		{
			if (cbEmployees.SelectedItem == null)
			{
				lbMessage.Text = "Please select an employee first.";
				return;
			}

			lbMessage.Text = string.Empty;
			string strRet = string.Empty;
			// Unlike registration, the update path returns the combined validator messages in one
			// message box rather than a fixed text.
			strRet = Global.ValidateNumber("Card ID", tbEditCardID.Text, true, 1); 
			strRet += Global.ValidateDouble("Wage", tbWage.Text, false, 0.0f);
			if(strRet == string.Empty || strRet.Length == 0)
			{
				// The selected employee must still own a card row; otherwise nothing is updated.
				int iOldId = Convert.ToInt32(cbEmployees.SelectedValue);
			    DataRow[] drs = Global.cardTable.Select("staffID = " + iOldId);
			    if((drs == null) || (drs.Length == 0))
			    {
			        lbMessage.Text = "Employee is not registered.";
			        return;
			    }

			    int iNewId = Convert.ToInt32(cbAllEditEmployeeList.SelectedValue);
			    DataRow[] idRows;
			    // Moving a card to another employee is allowed only when that employee has no card
			    // row yet, which keeps at most one card per staff ID, and no other employee owns the
			    // card number.
			    if(iNewId != iOldId)
			    {
				    idRows = Global.cardTable.Select("staffID = " + iNewId);
				    if((idRows == null) || (idRows.Length == 0)) 
				    {
				        DataRow[] tempdrs = Global.cardTable.Select("CardID= '" + tbEditCardID.Text + "'");
				        // A match owned by the current holder is allowed, so the same card number
				        // can move to the new employee; e.g. holder 5 moving card 123 to employee
				        // 8 passes when card 123 belongs to 5.
				        if (tempdrs.Length > 0 && Convert.ToInt32(tempdrs[0]["staffID"]) != iOldId)
				        {
				            lbMessage.Text = "card number has already been registered!";
				            return;
				        }
				        // The row is changed in memory before UpdateCard is called, so a refusal
				        // above leaves it untouched.
				        drs[0]["cardID"]  = tbEditCardID.Text;
				        drs[0]["staffID"]  = iNewId;
				        drs[0]["wage"]  = Convert.ToDouble(tbWage.Text);
				        lbMessage.Text = string.Empty;

				        EmployeeLib.UpdateCard(drs[0]);
				        Global.selectedEmpList = new EmployeeCollection();
				        EmployeeLib.LoadRegisteredEmployees(ref Global.selectedEmpList);
				        RefreshDisplayList(Global.selectedEmpList);
				        lbMessage.Text = "Account updated successfully!";
				    } 
				    else
				    {
				        lbMessage.Text = "Employee has already been registered!";
				    }
			    }
			    else
			    {
			        // Only reached when the employee is unchanged. A card number owned by a
			        // different staff ID is refused, while the employee's own current card number
			        // is allowed through so the wage alone can be changed.
			        DataRow[] tempdrs = Global.cardTable.Select("CardID= '" + tbEditCardID.Text + "'");
			        if (tempdrs.Length > 0)
			        {
			            // Holds the staff ID of the row that already owns the typed card number,
			            // compared against the unchanged employee's ID.
			            int CardID = Convert.ToInt32(tempdrs[0]["staffID"]);
			            if (CardID != iNewId)
			            {
			                lbMessage.Text = "card number has already been registered!";
			                return;
			            }else
                        {
                            idRows = Global.cardTable.Select("staffID = " + iNewId);
                            
                            drs[0]["cardID"] = tbEditCardID.Text;
                            drs[0]["wage"] = Convert.ToDouble(tbWage.Text);
                            lbMessage.Text = string.Empty;

                            EmployeeLib.UpdateCard(drs[0]);
                            Global.selectedEmpList = new EmployeeCollection();
                            EmployeeLib.LoadRegisteredEmployees(ref Global.selectedEmpList);
                            RefreshDisplayList(Global.selectedEmpList);
                            lbMessage.Text = "Account updated successfully!";
                        }

                    }
                    else
			        {

			            // Reached when the typed card number is not in the table, so the holder
			            // keeps their row and gets a new number and wage.
			            idRows = Global.cardTable.Select("staffID = " + iNewId);
			        
			            drs[0]["cardID"] = tbEditCardID.Text;
			            drs[0]["wage"] = Convert.ToDouble(tbWage.Text);
			            lbMessage.Text = string.Empty;

			            EmployeeLib.UpdateCard(drs[0]);
			            Global.selectedEmpList = new EmployeeCollection();
			            EmployeeLib.LoadRegisteredEmployees(ref Global.selectedEmpList);
			            RefreshDisplayList(Global.selectedEmpList);
			            lbMessage.Text = "Account updated successfully!";
			        }
			    }
			}
			else
			{
				MessageBox.Show(strRet, "Error", MessageBoxButtons.OK
					, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
			}
		}

		private void txbCardID_TextChanged(object sender, System.EventArgs e)
		{
			String cardID = txbCardID.Text;
			// Only a complete swipe (starts with "%" and ends with "?") is reduced, so partially
			// typed reader input is left alone until the terminator arrives. Assigning Text raises
			// this handler again, but the reduced value no longer starts with a sentinel, so it
			// stops there.
			if (cardID.StartsWith("%") && cardID.EndsWith("?"))
			{
				ProcessCardId(ref cardID);
				txbCardID.Text = cardID;
			}

			// Runs after the "%" check on the possibly already reduced value, so a string handled
			// above is not processed twice.
			if(cardID.StartsWith(";") && cardID.Contains("?"))
			{
				ProcessCardIdNew(ref cardID);
				txbCardID.Text = cardID;
			}
		}

		/// <summary>
		/// Applies the same swipe reduction as txbCardID_TextChanged to the edit box, so a swipe
		/// into either field leaves only the card number.
		/// </summary>
		private void tbEditCardID_TextChanged(object sender, System.EventArgs e)
		{
			String cardID = tbEditCardID.Text;
			if (cardID.StartsWith("%") && cardID.EndsWith("?"))
			{
				ProcessCardId(ref cardID);
				tbEditCardID.Text = cardID;
			}

			if(cardID.StartsWith(";") && cardID.Contains("?"))
			{
				ProcessCardIdNew(ref cardID);
				tbEditCardID.Text = cardID;
			}
		}

		//new card
		public void ProcessCardIdNew(ref string strID)
		{
			string strDelim = "%?;";
			// Splitting on all three sentinels means a reader string like ";123?" yields an empty
			// first element, so the card number sits at index 1. Input with no delimiter after the
			// first character leaves only one element and index 1 throws.
			string[] tmpList = strID.Split(strDelim.ToCharArray());
			strID = tmpList[1];
			strID = strID.Replace("%", "");
			strID = strID.Replace("?", "");
		}
		
		/// <summary>
		/// Same body as ProcessCardIdNew, used for "%" swipes: "%123?" splits into "", "123" and
		/// "", so index 1 gives "123".
		/// </summary>
		public void ProcessCardId(ref string strID)
		{
			string strDelim = "%?;";
			string[] tmpList = strID.Split(strDelim.ToCharArray());
			strID = tmpList[1];
			strID = strID.Replace("%", "");
			strID = strID.Replace("?", "");
		}

	}
}

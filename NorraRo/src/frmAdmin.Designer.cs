using System;
using System.Data;
using System.Windows.Forms;
// A simple form that allows assigning cards to employees.

namespace NorraRo
{
    public class frmAdmin : Form
    {
        // Required designer variable.
        private System.ComponentModel.Container components = null;


        internal System.Windows.Forms.Label Label1;
        internal System.Windows.Forms.Button btnRegisterNew;
        internal System.Windows.Forms.Label Label2;
        internal System.Windows.Forms.Label Label3;
        internal System.Windows.Forms.GroupBox gbRegisterNew;
        internal System.Windows.Forms.TextBox txbCardID;
        internal System.Windows.Forms.Label Label4;
        internal System.Windows.Forms.Label Label5;
        internal System.Windows.Forms.GroupBox gbEditEmployee;
        internal System.Windows.Forms.Button btnClose;
        internal System.Windows.Forms.Button btnDoRegister;
        internal System.Windows.Forms.Button btnViewReport;
        internal System.Windows.Forms.Button btnDelete;
        internal System.Windows.Forms.Button btnUpdate;
        internal System.Windows.Forms.TextBox tbEditCardID;
        internal System.Windows.Forms.Label Label8;
        internal System.Windows.Forms.Label lbMessage;
        internal System.Windows.Forms.ComboBox cbEmployees;
        internal System.Windows.Forms.TextBox tbWage;
        internal System.Windows.Forms.Label Label6;
        internal System.Windows.Forms.TextBox txbWage;
        internal System.Windows.Forms.Label Label7;
        internal System.Windows.Forms.ComboBox cbAllEmployeeList;
        internal System.Windows.Forms.ComboBox cbAllEditEmployeeList;
        

        public frmAdmin()
        {
            InitializeComponent();
        }

        
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null) {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }


        //NOTE: The following procedure Is required by the Windows Form Designer
        
        //It can be modified using the Windows Form Designer.  
        //Do not modify it using the code editor.
        [System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent()
        {
            this.Label1 = new System.Windows.Forms.Label();
            this.cbEmployees = new System.Windows.Forms.ComboBox();
            this.btnRegisterNew = new System.Windows.Forms.Button();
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
            this.btnViewReport = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.Label8 = new System.Windows.Forms.Label();
            this.lbMessage = new System.Windows.Forms.Label();
            this.gbRegisterNew.SuspendLayout();
            this.gbEditEmployee.SuspendLayout();
            this.SuspendLayout();
            this.Label1.Location = new System.Drawing.Point(19, 60);
            this.Label1.Name = "Label1";
            this.Label1.Size = new System.Drawing.Size(120, 25);
            this.Label1.TabIndex = 0;
            this.Label1.Text = "Select Employee:";
            this.Label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.cbEmployees.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbEmployees.Location = new System.Drawing.Point(154, 60);
            this.cbEmployees.Name = "cbEmployees";
            this.cbEmployees.Size = new System.Drawing.Size(259, 28);
            this.cbEmployees.TabIndex = 0;
            this.cbEmployees.Text = "ComboBox1";
            this.cbEmployees.SelectedIndexChanged += new System.EventHandler(this.cbEmployees_SelectedIndexChanged);
            this.btnRegisterNew.BackColor = System.Drawing.Color.BurlyWood;
            this.btnRegisterNew.Location = new System.Drawing.Point(96, 284);
            this.btnRegisterNew.Name = "btnRegisterNew";
            this.btnRegisterNew.Size = new System.Drawing.Size(154, 43);
            this.btnRegisterNew.TabIndex = 1;
            this.btnRegisterNew.Text = "Register New";
            this.btnRegisterNew.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            this.btnRegisterNew.UseVisualStyleBackColor = false;
            this.btnRegisterNew.Click += new System.EventHandler(this.btnRegisterNew_Click);
            this.gbRegisterNew.Controls.Add(this.cbAllEmployeeList);
            this.gbRegisterNew.Controls.Add(this.txbWage);
            this.gbRegisterNew.Controls.Add(this.Label7);
            this.gbRegisterNew.Controls.Add(this.btnDoRegister);
            this.gbRegisterNew.Controls.Add(this.txbCardID);
            this.gbRegisterNew.Controls.Add(this.Label2);
            this.gbRegisterNew.Controls.Add(this.Label3);
            this.gbRegisterNew.Location = new System.Drawing.Point(38, 103);
            this.gbRegisterNew.Name = "gbRegisterNew";
            this.gbRegisterNew.Size = new System.Drawing.Size(586, 162);
            this.gbRegisterNew.TabIndex = 3;
            this.gbRegisterNew.TabStop = false;
            this.gbRegisterNew.Text = "Register New employee  Card";
            this.cbAllEmployeeList.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbAllEmployeeList.Location = new System.Drawing.Point(106, 69);
            this.cbAllEmployeeList.Name = "cbAllEmployeeList";
            this.cbAllEmployeeList.Size = new System.Drawing.Size(259, 28);
            this.cbAllEmployeeList.TabIndex = 13;
            this.cbAllEmployeeList.Text = "ComboBox1";
            this.txbWage.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txbWage.Location = new System.Drawing.Point(106, 112);
            this.txbWage.Name = "txbWage";
            this.txbWage.Size = new System.Drawing.Size(259, 26);
            this.txbWage.TabIndex = 12;
            this.txbWage.Text = "0.0";
            this.Label7.Location = new System.Drawing.Point(19, 112);
            this.Label7.Name = "Label7";
            this.Label7.Size = new System.Drawing.Size(96, 25);
            this.Label7.TabIndex = 11;
            this.Label7.Text = "Hourly wage:";
            this.Label7.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnDoRegister.BackColor = System.Drawing.Color.BurlyWood;
            this.btnDoRegister.Location = new System.Drawing.Point(413, 103);
            this.btnDoRegister.Name = "btnDoRegister";
            this.btnDoRegister.Size = new System.Drawing.Size(153, 43);
            this.btnDoRegister.TabIndex = 4;
            this.btnDoRegister.Text = "Register";
            this.btnDoRegister.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            this.btnDoRegister.UseVisualStyleBackColor = false;
            this.btnDoRegister.Click += new System.EventHandler(this.btnDoRegister_Click);
            this.txbCardID.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txbCardID.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.txbCardID.Location = new System.Drawing.Point(106, 26);
            this.txbCardID.Name = "txbCardID";
            this.txbCardID.Size = new System.Drawing.Size(259, 26);
            this.txbCardID.TabIndex = 2;
            this.txbCardID.TextChanged += new System.EventHandler(this.txbCardID_TextChanged);
            this.Label2.Location = new System.Drawing.Point(38, 26);
            this.Label2.Name = "Label2";
            this.Label2.Size = new System.Drawing.Size(68, 25);
            this.Label2.TabIndex = 0;
            this.Label2.Text = "Card ID:";
            this.Label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.Label3.Location = new System.Drawing.Point(10, 69);
            this.Label3.Name = "Label3";
            this.Label3.Size = new System.Drawing.Size(96, 25);
            this.Label3.TabIndex = 4;
            this.Label3.Text = "Employee:";
            this.Label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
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
            this.gbEditEmployee.Text = "Edit employee  Card";
            this.gbEditEmployee.Visible = false;
            this.cbAllEditEmployeeList.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbAllEditEmployeeList.Location = new System.Drawing.Point(106, 69);
            this.cbAllEditEmployeeList.Name = "cbAllEditEmployeeList";
            this.cbAllEditEmployeeList.Size = new System.Drawing.Size(259, 28);
            this.cbAllEditEmployeeList.TabIndex = 14;
            this.cbAllEditEmployeeList.Text = "ComboBox1";
            this.tbWage.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbWage.Location = new System.Drawing.Point(106, 112);
            this.tbWage.Name = "tbWage";
            this.tbWage.Size = new System.Drawing.Size(259, 26);
            this.tbWage.TabIndex = 10;
            this.Label6.Location = new System.Drawing.Point(19, 112);
            this.Label6.Name = "Label6";
            this.Label6.Size = new System.Drawing.Size(96, 25);
            this.Label6.TabIndex = 9;
            this.Label6.Text = "Hourly wage:";
            this.Label6.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnDelete.BackColor = System.Drawing.Color.BurlyWood;
            this.btnDelete.Location = new System.Drawing.Point(394, 103);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(172, 43);
            this.btnDelete.TabIndex = 8;
            this.btnDelete.Text = "Delete";
            this.btnDelete.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            this.btnDelete.UseVisualStyleBackColor = false;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            this.btnUpdate.BackColor = System.Drawing.Color.BurlyWood;
            this.btnUpdate.Location = new System.Drawing.Point(394, 60);
            this.btnUpdate.Name = "btnUpdate";
            this.btnUpdate.Size = new System.Drawing.Size(172, 43);
            this.btnUpdate.TabIndex = 7;
            this.btnUpdate.Text = "Update";
            this.btnUpdate.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            this.btnUpdate.UseVisualStyleBackColor = false;
            this.btnUpdate.Click += new System.EventHandler(this.btnUpdate_Click);
            this.tbEditCardID.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbEditCardID.Location = new System.Drawing.Point(106, 26);
            this.tbEditCardID.Name = "tbEditCardID";
            this.tbEditCardID.Size = new System.Drawing.Size(259, 26);
            this.tbEditCardID.TabIndex = 5;
            this.tbEditCardID.TextChanged += new System.EventHandler(this.tbEditCardID_TextChanged);
            this.Label4.Location = new System.Drawing.Point(48, 26);
            this.Label4.Name = "Label4";
            this.Label4.Size = new System.Drawing.Size(67, 25);
            this.Label4.TabIndex = 0;
            this.Label4.Text = "Card ID:";
            this.Label4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.Label5.Location = new System.Drawing.Point(19, 69);
            this.Label5.Name = "Label5";
            this.Label5.Size = new System.Drawing.Size(96, 25);
            this.Label5.TabIndex = 4;
            this.Label5.Text = "Employee ID:";
            this.Label5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnViewReport.BackColor = System.Drawing.Color.BurlyWood;
            this.btnViewReport.Location = new System.Drawing.Point(250, 284);
            this.btnViewReport.Name = "btnViewReport";
            this.btnViewReport.Size = new System.Drawing.Size(153, 43);
            this.btnViewReport.TabIndex = 11;
            this.btnViewReport.Text = "View Report";
            this.btnViewReport.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            this.btnViewReport.UseVisualStyleBackColor = false;
            this.btnViewReport.Click += new System.EventHandler(this.btnViewReport_Click);
            this.btnClose.BackColor = System.Drawing.Color.BurlyWood;
            this.btnClose.Location = new System.Drawing.Point(403, 284);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(154, 43);
            this.btnClose.TabIndex = 12;
            this.btnClose.Text = "Close";
            this.btnClose.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            this.btnClose.UseVisualStyleBackColor = false;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            this.Label8.Location = new System.Drawing.Point(29, 17);
            this.Label8.Name = "Label8";
            this.Label8.Size = new System.Drawing.Size(48, 25);
            this.Label8.TabIndex = 13;
            this.Label8.Text = "Status:";
            this.Label8.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lbMessage.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbMessage.ForeColor = System.Drawing.Color.RoyalBlue;
            this.lbMessage.Location = new System.Drawing.Point(86, 17);
            this.lbMessage.Name = "lbMessage";
            this.lbMessage.Size = new System.Drawing.Size(490, 25);
            this.lbMessage.TabIndex = 14;
            this.lbMessage.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
            this.ClientSize = new System.Drawing.Size(680, 365);
            this.ControlBox = false;
            this.Controls.Add(this.gbRegisterNew);
            this.Controls.Add(this.gbEditEmployee);
            this.Controls.Add(this.lbMessage);
            this.Controls.Add(this.Label8);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnViewReport);
            this.Controls.Add(this.btnRegisterNew);
            this.Controls.Add(this.cbEmployees);
            this.Controls.Add(this.Label1);
            this.Name = "frmAdmin";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Employee Admin";
            this.Load += new System.EventHandler(this.frmAdmin_Load);
            this.gbRegisterNew.ResumeLayout(false);
            this.gbRegisterNew.PerformLayout();
            this.gbEditEmployee.ResumeLayout(false);
            this.gbEditEmployee.PerformLayout();
            this.ResumeLayout(false);
        }

        #region button
        private void btnClose_Click(object sender, System.EventArgs e)
        {
            Global.DoLogout();
            Close();
        }
        #endregion
        
        #region Frame event

        private void frmAdmin_Load(object sender, System.EventArgs e)
        {
            //Get all employees.
            Global.employeeList = new EmployeeCollection();
            EmployeeLib.LoadEmployeeList("", false, Global.employeeList);

            //Load all the card registered.
            EmployeeLib.LoadRegisteredEmployees(ref Global.selectedEmpList);
            DisplayAllEmployeeList(Global.employeeList);
            DisplayNewAllEmployeeList(Global.employeeList);

            //Display the registered card.
            DisplayEmployeeList(Global.selectedEmpList);
        }

        private void cbEmployees_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            lbMessage.Text = string.Empty;

            if (cbEmployees.SelectedItem == null)
            {
                return;
            }

            //Update the data of the check box list item.
            tbEditCardID.Text = ((Employee)cbEmployees.SelectedItem).GetCardID();
            cbAllEditEmployeeList.SelectedValue = ((Employee)cbEmployees.SelectedItem).staffID;
            tbWage.Text = ((Employee)cbEmployees.SelectedItem).GetWage().ToString();

            gbEditEmployee.Location = gbRegisterNew.Location;
            gbEditEmployee.Visible = true;
            gbRegisterNew.Visible = false;
        }

        private void btnRegisterNew_Click(object sender, System.EventArgs e)
        {
            lbMessage.Text = string.Empty;
            gbRegisterNew.Visible = true;
            gbEditEmployee.Visible = false;
            DisplayNewAllEmployeeList(Global.employeeList);
        }

        private void btnDoRegister_Click(object sender, System.EventArgs e)
        {
            txbCardID.Text = txbCardID.Text.Replace("%", "");
            txbCardID.Text = txbCardID.Text.Replace("?", "");
            lbMessage.Text = string.Empty;
            string strMsg = Global.ValidateNumber("Card ID", txbCardID.Text, true, 1);
            if (strMsg != string.Empty)
            {
                MessageBox.Show("Card ID should be all number.", "Card ID", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            DoRegister();
        }

        private void btnDelete_Click(object sender, System.EventArgs e)
        {
            lbMessage.Text = string.Empty;
            DoDelete();
        }
        #endregion

        #region DoWork
        private bool DoRegister()
        {
            string strMessage = string.Empty;

            strMessage = Global.ValidateString("Card ID", txbCardID.Text, 1, 50);
            strMessage += Global.ValidateDouble("Wage", txbWage.Text, false, 0);

            if (strMessage == string.Empty || strMessage.Length == 0)
            {
                lbMessage.Text = string.Empty;
                Employee emp = new Employee();
                int empID = Convert.ToInt32(cbAllEmployeeList.SelectedValue);
                string empName = emp.GetNameByID(empID.ToString());

                DataRow card = Global.CheckCardId(txbCardID.Text);

                if (empName.Equals(string.Empty))
                {
                    lbMessage.Text = "Employee does not exist.";
                }
                else if (card != null)
                {
                    lbMessage.Text = "Card is already registered";
                }
                else
                {
                    //Check if the employee has been registered.
                    DataRow[] rows = Global.cardTable.Select("staffID = " + empID);

                    if ((rows == null || rows.Length == 0) && (!empName.Equals(string.Empty)))
                    {
                        DataRow newRow = Global.cardTable.NewRow();

                        newRow["cardID"] = txbCardID.Text;
                        newRow["staffID"] = empID;
                        newRow["lastactionid"] = -1;
                        newRow["wage"] = Convert.ToDouble(txbWage.Text);
                        newRow["ischeckedin"] = false;

                        Global.cardTable.Rows.Add(newRow);
                        EmployeeLib.SaveEmployeesData();

                        Global.selectedEmpList = new EmployeeCollection();
                        EmployeeLib.LoadRegisteredEmployees(ref Global.selectedEmpList);

                        RefreshDisplayList(Global.selectedEmpList);
                        lbMessage.Text = "Card registered successfully!";
                        return true;
                    }

                    if (empName.Equals(string.Empty))
                    {
                        lbMessage.Text = "Employee does not exist or has been registered!";
                        return false;
                    }

                    lbMessage.Text = "Employee has already been registered!";
                    return false;
                }
            }
            else
            {
                MessageBox.Show(strMessage, "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                return false;
            }
            return false;
        }

        private void DoDelete()
        {
            lbMessage.Text = string.Empty;

            if (cbEmployees.SelectedItem == null)
            {
                lbMessage.Text = "Please select an employee  first.";
                return;
            }

            //Check if the employee has been registered.
            DataRow[] rows = Global.cardTable.Select("staffID = " + Convert.ToInt32(cbEmployees.SelectedValue));
            
            if (rows == null || rows.Length == 0)
            {
                lbMessage.Text = "Employee is not registered.";
            }
            else
            {
                if (MessageBox.Show("Account " + rows[0]["cardID"].ToString() + " will be deleted. Are you sure? (Yes/No)", "Delete Account",MessageBoxButtons.YesNo,MessageBoxIcon.Warning) == DialogResult.Yes)
                {
                    EmployeeLib.DeleteCard(rows[0]);
                    Global.selectedEmpList = new EmployeeCollection();
                    EmployeeLib.LoadRegisteredEmployees(ref Global.selectedEmpList);

                    RefreshDisplayList(Global.selectedEmpList);
                    lbMessage.Text = "Account deleted successfully!";
                }
            }
        }

        public void DisplayEmployeeList(EmployeeCollection empList)
        {
            cbEmployees.Text = string.Empty;
            cbEmployees.ValueMember = "staffID";
            cbEmployees.DataSource = empList;
            cbEmployees.DisplayMember = "FullName";
                            
            if (cbEmployees.Items.Count > 0)
            {
                cbEmployees.SelectedIndex = 0;
            }
        }

        public void DisplayAllEmployeeList(EmployeeCollection empList)
        {
            cbAllEditEmployeeList.Text = string.Empty;
            cbAllEditEmployeeList.ValueMember = "staffID";
            cbAllEditEmployeeList.DataSource = empList;
            cbAllEditEmployeeList.DisplayMember = "FullName";

            if (cbAllEditEmployeeList.Items.Count > 0)
            {
                cbAllEditEmployeeList.SelectedIndex = 0;
            }
        }

        public void DisplayNewAllEmployeeList(EmployeeCollection empList)
        {
            cbAllEmployeeList.Text = string.Empty;
            cbAllEmployeeList.ValueMember = "staffID";
            cbAllEmployeeList.DataSource = empList;
            cbAllEmployeeList.DisplayMember = "FullName";

            if (cbAllEmployeeList.Items.Count > 0)
            {
                cbAllEmployeeList.SelectedIndex = 0;
            }
        }

        public void RefreshDisplayList(EmployeeCollection selEmpList)
        {
            cbEmployees.ValueMember = "staffID";
            cbEmployees.DataSource = selEmpList;
            cbEmployees.DisplayMember = "FullName";

            if (cbEmployees.Items.Count > 0)
            {
                cbEmployees.SelectedIndex = 0;
            }
        }
        #endregion

        private void btnUpdate_Click(object sender, System.EventArgs e)
        {
            if (cbEmployees.SelectedItem == null)
            {
                lbMessage.Text = "Please select an employee  first.";
                return;
            }

            lbMessage.Text = string.Empty;

            string strMessage = string.Empty;

            strMessage = Global.ValidateNumber("Card ID", tbEditCardID.Text, true, 1);
            strMessage += Global.ValidateDouble("Wage", tbWage.Text, false, 0);

            if (strMessage == string.Empty || strMessage.Length == 0)
            {
                int empID = Convert.ToInt32(cbEmployees.SelectedValue);

                //Check if the employee has been registered.
                DataRow[] rows = Global.cardTable.Select("staffID = " + empID);

                if (rows == null || rows.Length == 0)
                {
                    lbMessage.Text = "Employee is not registered.";
                }
                else
                {
                    int iCurSelEmpID = Convert.ToInt32(cbAllEditEmployeeList.SelectedValue);

                    if (iCurSelEmpID != empID)
                    {
                        DataRow[] orig_rows = Global.cardTable.Select("staffID = " + iCurSelEmpID);
                        if (orig_rows == null || orig_rows.Length == 0)
                        {
                            DataRow[] ccrows = Global.cardTable.Select("CardID= '" + tbEditCardID.Text + "'");
                            if (ccrows.Length > 0 && Convert.ToInt32(ccrows[0]["staffID"]) != empID)
                            {
                                lbMessage.Text = "card number has already been registered!";
                                return;
                            }

                            rows[0]["cardID"] = tbEditCardID.Text;
                            rows[0]["staffID"] = iCurSelEmpID;
                            rows[0]["wage"] = Convert.ToDouble(tbWage.Text);

                            lbMessage.Text = string.Empty;
                            EmployeeLib.UpdateCard(rows[0]);

                            Global.selectedEmpList = new EmployeeCollection();
                            EmployeeLib.LoadRegisteredEmployees(ref Global.selectedEmpList);

                            RefreshDisplayList(Global.selectedEmpList);
                            lbMessage.Text = "Account updated successfully!";
                        }
                        else
                        {
                            lbMessage.Text = "Employee has already been registered!";
                        }  
                    }else
                    {                        
                        DataRow[] ccrows = Global.cardTable.Select("CardID= '" + tbEditCardID.Text + "'");
                        if (ccrows.Length > 0)
                        {
                            if (Convert.ToInt32(ccrows[0]["staffID"]) != iCurSelEmpID)
                            {
                                lbMessage.Text = "card number has already been registered!";
                                return;
                            }
                        }

                        rows[0]["cardID"] = tbEditCardID.Text;                        
                        rows[0]["wage"] = Convert.ToDouble(tbWage.Text);

                        lbMessage.Text = string.Empty;
                        EmployeeLib.UpdateCard(rows[0]);

                        Global.selectedEmpList = new EmployeeCollection();
                        EmployeeLib.LoadRegisteredEmployees(ref Global.selectedEmpList);

                        RefreshDisplayList(Global.selectedEmpList);
                        lbMessage.Text = "Account updated successfully!";
                    }
                }
            }
            else
            {
                MessageBox.Show(strMessage, "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// Show the report form.
        /// </summary>
        private void btnViewReport_Click(object sender, System.EventArgs e)
        {
            if (cbEmployees.SelectedIndex >= 0)
            {
                frmAdminReport form = new frmAdminReport(cbEmployees.SelectedIndex);
                form.ShowDialog();
                form.Dispose();
            }
            else
            {
                lbMessage.Text = "Please select an employee  first!";
            }
        }

        private void txbCardID_TextChanged(object sender, System.EventArgs e)
        {
            string ss = txbCardID.Text;
            if (ss.StartsWith("%") && ss.EndsWith("?"))
            {
                ProcessCardId(ref ss);
                txbCardID.Text = ss;
            }
            if (ss.StartsWith(";") && ss.Contains("?"))
            {
                ProcessCardIdNew(ref ss);
                txbCardID.Text = ss;
            }

        }

        private void tbEditCardID_TextChanged(object sender, System.EventArgs e)
        {
            string ss = tbEditCardID.Text;
            if (ss.StartsWith("%") && ss.EndsWith("?"))
            {
                ProcessCardId(ref ss);
                tbEditCardID.Text = ss;
            }
            if (ss.StartsWith(";") && ss.Contains("?"))
            {
                ProcessCardIdNew(ref ss);
                tbEditCardID.Text = ss;
            }

        }

        public  void ProcessCardIdNew(ref string strID)
        {
            string aa = "%?;";
            string[] bb = strID.Split(aa.ToCharArray());
            strID = bb[1];
            strID = strID.Replace("%", "");
            strID = strID.Replace("?", "");
            
        }

        public  void ProcessCardId(ref string strID)
        {
            string aa = "%?;";
            string[] bb = strID.Split(aa.ToCharArray());
            strID = bb[1];
            strID = strID.Replace("%", "");
            strID = strID.Replace("?", "");

        }
    }
}

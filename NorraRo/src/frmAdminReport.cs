/*
 * Shows a time-card report for one employee or for every registered employee, writing the same
 * lines into a list box and into arr, and prints arr either to a Windows printer or to an ESC-mode
 * printer port. Load, the employee combo box, Select All and Refresh each load log rows through
 * EmployeeCardLib and pass them to DisplayLogList, which clears and rebuilds both the list box and
 * arr. Pay builds a payment slip into arr with SetPayLogList, prints it twice, marks the
 * employee's logs paid and then redisplays, which overwrites the slip. The date range shown in the
 * headers lives in Global.CheckInStartDate and CheckInEndDate; Refresh and Pay set it, and closing
 * the form resets it to today.
 */
using System;
using Common;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;


namespace NorraRo
{
	using PrintModule = Common.PrintModule;
	public class frmAdminReport : System.Windows.Forms.Form
	{
		internal System.Windows.Forms.GroupBox GroupBox1;
		internal System.Windows.Forms.Button btnClose;
		internal System.Windows.Forms.ListBox lbMessageBox;
		internal System.Windows.Forms.Label Label3;
		internal System.Windows.Forms.ComboBox cbEmployees;
		internal System.Windows.Forms.Label Label6;
		internal System.Windows.Forms.Label Label7;
		internal System.Windows.Forms.DateTimePicker dtpTo;
		internal System.Windows.Forms.Label lbFrom;
		internal System.Windows.Forms.DateTimePicker dtpFrom;
		internal System.Windows.Forms.Button btnSelectAllEmp;
		internal System.Windows.Forms.Button btnPrintReport;
		private System.Windows.Forms.Panel palPay;
		internal System.Windows.Forms.Button btPay;
		internal System.Windows.Forms.Label txtUnPaidAmount;
		internal System.Windows.Forms.Label lbUnPaid;
		internal System.Windows.Forms.Button btnRefresh;
		/// <summary>
		/// Builds the controls, with the pay panel inside the message group box to the right of the
		/// list box; Load either hides that panel and widens the list box, or leaves it for
		/// DisplayLogList to show.
		/// </summary>
		[System.Diagnostics.DebuggerStepThrough]
		private void InitializeComponent()
		{
			this.GroupBox1 = new System.Windows.Forms.GroupBox();
			this.btnRefresh = new System.Windows.Forms.Button();
			this.Label6 = new System.Windows.Forms.Label();
			this.Label7 = new System.Windows.Forms.Label();
			this.dtpTo = new System.Windows.Forms.DateTimePicker();
			this.lbFrom = new System.Windows.Forms.Label();
			this.dtpFrom = new System.Windows.Forms.DateTimePicker();
			this.lbMessageBox = new System.Windows.Forms.ListBox();
			this.btnClose = new System.Windows.Forms.Button();
			this.btnPrintReport = new System.Windows.Forms.Button();
			this.Label3 = new System.Windows.Forms.Label();
			this.cbEmployees = new System.Windows.Forms.ComboBox();
			this.btnSelectAllEmp = new System.Windows.Forms.Button();
			this.palPay = new System.Windows.Forms.Panel();
			this.btPay = new System.Windows.Forms.Button();
			this.lbUnPaid = new System.Windows.Forms.Label();
			this.txtUnPaidAmount = new System.Windows.Forms.Label();
			this.GroupBox1.SuspendLayout();
			this.palPay.SuspendLayout();
			this.SuspendLayout();
			
			this.GroupBox1.Controls.Add(this.btnRefresh);
			this.GroupBox1.Controls.Add(this.Label6);
			this.GroupBox1.Controls.Add(this.Label7);
			this.GroupBox1.Controls.Add(this.dtpTo);
			this.GroupBox1.Controls.Add(this.lbFrom);
			this.GroupBox1.Controls.Add(this.dtpFrom);
			this.GroupBox1.Controls.Add(this.lbMessageBox);
			this.GroupBox1.Controls.Add(this.palPay);
			this.GroupBox1.Location = new System.Drawing.Point(10, 43);
			this.GroupBox1.Name = "GroupBox1";
			this.GroupBox1.Size = new System.Drawing.Size(643, 457);
			this.GroupBox1.TabIndex = 0;
			this.GroupBox1.TabStop = false;
			this.GroupBox1.Text = "Message";
			
			this.btnRefresh.BackColor = System.Drawing.Color.BurlyWood;
			this.btnRefresh.Location = new System.Drawing.Point(509, 396);
			this.btnRefresh.Name = "btnRefresh";
			this.btnRefresh.Size = new System.Drawing.Size(115, 43);
			this.btnRefresh.TabIndex = 18;
			this.btnRefresh.Text = "Refresh";
			this.btnRefresh.TextAlign = System.Drawing.ContentAlignment.BottomRight;
			this.btnRefresh.UseVisualStyleBackColor = false;
			this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
	
			this.Label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.Label6.Location = new System.Drawing.Point(19, 336);
			this.Label6.Name = "Label6";
			this.Label6.Size = new System.Drawing.Size(87, 25);
			this.Label6.TabIndex = 17;
			this.Label6.Text = "Date Range:";
			this.Label6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
	
			this.Label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.Label7.Location = new System.Drawing.Point(58, 414);
			this.Label7.Name = "Label7";
			this.Label7.Size = new System.Drawing.Size(57, 24);
			this.Label7.TabIndex = 16;
			this.Label7.Text = "To:";
			this.Label7.TextAlign = System.Drawing.ContentAlignment.MiddleRight;

			this.dtpTo.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.dtpTo.Location = new System.Drawing.Point(125, 405);
			this.dtpTo.Name = "dtpTo";
			this.dtpTo.Size = new System.Drawing.Size(374, 29);
			this.dtpTo.TabIndex = 15;

			this.lbFrom.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lbFrom.Location = new System.Drawing.Point(58, 362);
			this.lbFrom.Name = "lbFrom";
			this.lbFrom.Size = new System.Drawing.Size(57, 25);
			this.lbFrom.TabIndex = 13;
			this.lbFrom.Text = "From:";
			this.lbFrom.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.dtpFrom.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.dtpFrom.Location = new System.Drawing.Point(125, 353);
			this.dtpFrom.Name = "dtpFrom";
			this.dtpFrom.Size = new System.Drawing.Size(374, 29);
			this.dtpFrom.TabIndex = 14;
			this.lbMessageBox.ItemHeight = 12;
			this.lbMessageBox.Items.AddRange(new object[] {
			"To check in or check out, swipe your card now."});
			this.lbMessageBox.Location = new System.Drawing.Point(10, 17);
			this.lbMessageBox.Name = "lbMessageBox";
			this.lbMessageBox.Size = new System.Drawing.Size(326, 292);
			this.lbMessageBox.TabIndex = 1;

			this.btnClose.BackColor = System.Drawing.Color.BurlyWood;
			this.btnClose.Location = new System.Drawing.Point(336, 526);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(298, 43);
			this.btnClose.TabIndex = 7;
			this.btnClose.Text = "Close";
			this.btnClose.TextAlign = System.Drawing.ContentAlignment.BottomRight;
			this.btnClose.UseVisualStyleBackColor = false;
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);

			this.btnPrintReport.BackColor = System.Drawing.Color.BurlyWood;
			this.btnPrintReport.Location = new System.Drawing.Point(29, 526);
			this.btnPrintReport.Name = "btnPrintReport";
			this.btnPrintReport.Size = new System.Drawing.Size(297, 43);
			this.btnPrintReport.TabIndex = 6;
			this.btnPrintReport.Text = "Print Report";
			this.btnPrintReport.TextAlign = System.Drawing.ContentAlignment.BottomRight;
			this.btnPrintReport.UseVisualStyleBackColor = false;
			this.btnPrintReport.Click += new System.EventHandler(this.btnPrintReport_Click);

			this.Label3.Location = new System.Drawing.Point(10, 17);
			this.Label3.Name = "Label3";
			this.Label3.Size = new System.Drawing.Size(86, 25);
			this.Label3.TabIndex = 7;
			this.Label3.Text = "Employee:";
			this.Label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.cbEmployees.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.cbEmployees.Location = new System.Drawing.Point(86, 17);
			this.cbEmployees.Name = "cbEmployees";
			this.cbEmployees.Size = new System.Drawing.Size(260, 28);
			this.cbEmployees.TabIndex = 8;
			this.cbEmployees.Text = "ComboBox1";
			this.cbEmployees.SelectedIndexChanged += new System.EventHandler(this.cbEmployees_SelectedIndexChanged);

			this.btnSelectAllEmp.BackColor = System.Drawing.Color.BurlyWood;
			this.btnSelectAllEmp.Location = new System.Drawing.Point(374, 9);
			this.btnSelectAllEmp.Name = "btnSelectAllEmp";
			this.btnSelectAllEmp.Size = new System.Drawing.Size(269, 34);
			this.btnSelectAllEmp.TabIndex = 9;
			this.btnSelectAllEmp.Text = "Select All Employees";
			this.btnSelectAllEmp.TextAlign = System.Drawing.ContentAlignment.BottomRight;
			this.btnSelectAllEmp.UseVisualStyleBackColor = false;
			this.btnSelectAllEmp.Click += new System.EventHandler(this.btnSelectAllEmp_Click);
			
			this.palPay.Controls.Add(this.txtUnPaidAmount);
			this.palPay.Controls.Add(this.lbUnPaid);
			this.palPay.Controls.Add(this.btPay);
			this.palPay.Location = new System.Drawing.Point(364, 20);
			this.palPay.Name = "palPay";
			this.palPay.Size = new System.Drawing.Size(260, 289);
			this.palPay.TabIndex = 19;
	
			this.btPay.BackColor = System.Drawing.Color.BurlyWood;
			this.btPay.Location = new System.Drawing.Point(70, 180);
			this.btPay.Name = "btPay";
			this.btPay.Size = new System.Drawing.Size(115, 43);
			this.btPay.TabIndex = 19;
			this.btPay.Text = "Pay";
			this.btPay.TextAlign = System.Drawing.ContentAlignment.BottomRight;
			this.btPay.UseVisualStyleBackColor = false;
			this.btPay.Click += new System.EventHandler(this.btPay_Click);

			this.lbUnPaid.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lbUnPaid.Location = new System.Drawing.Point(37, 56);
			this.lbUnPaid.Name = "lbUnPaid";
			this.lbUnPaid.Size = new System.Drawing.Size(87, 25);
			this.lbUnPaid.TabIndex = 20;
			this.lbUnPaid.Text = "UnPaid Amount:";
			this.lbUnPaid.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

			this.txtUnPaidAmount.AutoSize = true;
			this.txtUnPaidAmount.Font = new System.Drawing.Font("Microsoft Sans Serif", 18.25F);
			this.txtUnPaidAmount.Location = new System.Drawing.Point(81, 106);
			this.txtUnPaidAmount.Name = "txtUnPaidAmount";
			this.txtUnPaidAmount.Size = new System.Drawing.Size(76, 29);
			this.txtUnPaidAmount.TabIndex = 21;
			this.txtUnPaidAmount.Text = "$0.00";
			this.txtUnPaidAmount.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.ClientSize = new System.Drawing.Size(657, 578);
			this.ControlBox = false;
			this.Controls.Add(this.btnSelectAllEmp);
			this.Controls.Add(this.cbEmployees);
			this.Controls.Add(this.Label3);
			this.Controls.Add(this.btnClose);
			this.Controls.Add(this.btnPrintReport);
			this.Controls.Add(this.GroupBox1);
			this.Name = "frmAdminReport";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Employee Report";
			this.Load += new System.EventHandler(this.frmAdminReport_Load);
			this.Closed += new System.EventHandler(this.frmAdminReport_Closed);
			this.GroupBox1.ResumeLayout(false);
			this.palPay.ResumeLayout(false);
			this.palPay.PerformLayout();
			this.ResumeLayout(false);
		}

		/// <summary>
		/// Log rows most recently loaded by a handler; DisplayLogList and SetPayLogList take rows
		/// as a parameter of the same name that shadows this field.
		/// </summary>
		private System.Data.DataRow[] logDrs;
		/// <summary>
		/// Plain-text lines of the last report or payment slip built; both print paths print
		/// exactly these lines, so whatever was built last is what prints.
		/// </summary>
		private ArrayList arr = new System.Collections.ArrayList();

		public frmAdminReport()
		{
			InitializeComponent();
		}

	
		//Forms overrides dispose to clean up the component list.
		protected override void Dispose(bool disposing )
		{
			if (disposing)	{
				if (components != null) {
					components.Dispose ();
				}
			}
			base.Dispose (disposing);
		}

		private Container components = null;
			/// <summary>
			/// Combo box index to select on Load, where -1 keeps the first-item selection made by
			/// DisplayEmployeeList; handlers later reuse it for the current index, with -1 meaning
			/// all employees.
			/// </summary>
			public int selIndex = -1;
			
			/// <summary>
			/// The index is only stored here and is applied in Load, after the combo box has been
			/// bound to the employee list.
			/// </summary>
			public frmAdminReport(int selectedIndex)
			{
				selIndex = selectedIndex;
				//This call is required by the Windows Form Designer.
				InitializeComponent();
		}
		


		private void frmAdminReport_Load(object sender, System.EventArgs e)
		{
// When payments are off, the pay panel is hidden and the list box is widened into the space the
// panel used.
if (!CNN.boolConfig("TimeCardPayment")){
			lbMessageBox.Width = 623;
			palPay.Visible = false;
}

			//-------Populate Employee List--------
			EmployeeLib.LoadRegisteredEmployees(ref Global.selectedEmpList);
			// Binding the list selects the first employee, which already triggers a log load
			// through the combo box handler before the code below loads again.
			DisplayEmployeeList(Global.selectedEmpList);

			// The employee picked before (the index passed to the constructor) is selected here.
			if (selIndex > -1) cbEmployees.SelectedIndex = selIndex;
			// selIndex is re-read, so -1 here means the combo box has no item at all, and then
			// every employee's logs are loaded.
			selIndex = cbEmployees.SelectedIndex;
			if (selIndex == -1)
			{
				logDrs = EmployeeCardLib.LoadAllLogs();
			}
			else
			{
				logDrs = EmployeeCardLib.LoadLogsByCardId(EmployeeLib.GetCardByID(System.Convert.ToInt32(cbEmployees.SelectedValue)));
			}
			DisplayLogList(logDrs, (selIndex == -1) ? -1 : System.Convert.ToInt32(cbEmployees.SelectedValue));
setLang();
		}
		/// <summary>
		/// Replaces the designer captions with CNN.funcLang lookups of the English text; Load calls
		/// it last, so these captions win over the ones set in InitializeComponent.
		/// </summary>
		private void setLang()
		{
			    this.btnClose.Text =  CNN.funcLang("Close");
				this.Text       =  CNN.funcLang("Employee Report");
				this.btnSelectAllEmp.Text = CNN.funcLang("Select All Employees");
				this.Label3.Text         = CNN.funcLang("Employee:");
				this.btnRefresh.Text = CNN.funcLang("Refresh");
				this.btnPrintReport.Text = CNN.funcLang("Print Report");
				this.Label6.Text         = CNN.funcLang("Date Range:");
				this.lbFrom.Text     =  CNN.funcLang("From:");
				this.Label7.Text      =  CNN.funcLang("To:");
		}	
		private void btnClose_Click(object sender, System.EventArgs e)
		{
			
			Close();
		}

		/// <summary>
		/// Rebuilds the list box and arr from scratch. An empID of -1 gives one section per
		/// employee in Global.selectedEmpList; any other value is looked up in that list as a
		/// staffID. The pay panel is hidden first, and only the single-employee branch shows it
		/// again when payments are enabled, so the all-employees view never offers Pay.
		/// </summary>
		public void DisplayLogList(System.Data.DataRow[] logDrs, int empID)
		{
			//----Display log list information------
			palPay.Visible = false;
			lbMessageBox.Items.Clear();
			string strMessage = string.Empty;
			
			arr.Clear();
			
			if (empID == -1) {
			
				strMessage = "FROM: " + Global.CheckInStartDate.ToShortDateString() + "  TO: " + Global.CheckInEndDate.ToShortDateString();
				lbMessageBox.Items.Add(strMessage);
			arr.Add(strMessage);
				strMessage = " ";
				lbMessageBox.Items.Add(strMessage);
			arr.Add(strMessage);
				
				// For each employee, the passed-in logDrs supplies the total hours through the
				// cardid match, while logDrs1, that employee's own logs, supplies the event
				// history rows.
				foreach (Employee emp in Global.selectedEmpList)
				{
					string cardID = null;
					System.Data.DataRow[] logDrs1;
					cardID = emp.GetCardID();
					logDrs1 = EmployeeCardLib.LoadLogsByCardId(cardID);

					strMessage = "CARD ID: " + cardID;
					lbMessageBox.Items.Add(strMessage);
					arr.Add(strMessage);
					strMessage = "NAME: " + emp.FullName;
					lbMessageBox.Items.Add(strMessage);
					arr.Add(strMessage);
					strMessage = "WAGE: " + CNN.formatCurrency(emp.GetWage(),100);
					lbMessageBox.Items.Add(strMessage);
					arr.Add(strMessage);

					//Compute total hour and minute
					int tHours = 0;
					int tMinutes = 0;
					int tSeconds = 0;
				
					foreach (System.Data.DataRow row in logDrs)
					{
						System.Data.DataRow drow;
						drow = row;
						// Rows are matched by comparing the cardid column as text with the card
						// ID; rows with no outtime are still open and add nothing to the total.
						if (drow["cardid"].ToString() == cardID)
						{
							if (drow["outtime"] == null || drow["outtime"].Equals(DBNull.Value))
							{
								continue;
							}
							
							System.DateTime inTime = System.Convert.ToDateTime(drow["intime"]);
							System.DateTime outTime = System.Convert.ToDateTime(drow["outtime"]);
						
							// The same counters go into every call without being reset, so the
							// totals are whatever TimeDifference leaves in them after the last
							// closed row.
							Global.TimeDifference(inTime, outTime, ref tHours, ref tMinutes, ref tSeconds);
						}
					}

					// Minutes are zero-padded to two digits, so 5 minutes prints as "HOURS:
					// 7,MINUTES:05".
					string strM = "";
					if (tMinutes < 10)
					{
						strM = "0";
					}
			
				// tH and tM take the totals now, because the event loop below reuses tHours and
				// tMinutes for each row, and the Sub Total line needs the earlier values.
				string tH = tHours.ToString();
				string tM = strM + tMinutes.ToString();
				
					strMessage = "HOURS: " + tHours + ",MINUTES:" + strM + tMinutes;
					lbMessageBox.Items.Add(strMessage);
			arr.Add(strMessage);
			
					double wage = emp.GetWage();
					double pay = 0;
					double paid = 0;
				
					// Seconds are ignored; at a wage of 12 with 7 h 30 min, 12 * (7 + 30/60.0) =
					// 90. Using 60.0 keeps the division in floating point.
					pay = wage * (tHours + (tMinutes / 60.0));
					strMessage = "PAY: " + CNN.formatCurrency(pay,100);
					lbMessageBox.Items.Add(strMessage);
			arr.Add(strMessage);

					// An employee with no logs gets only the summary lines and the trailing blank
					// line, with no history header.
					if (logDrs1.Length > 0)
					{
						strMessage = "EVENT HISTORY: ";
						lbMessageBox.Items.Add(strMessage);
			arr.Add(strMessage);
						
							strMessage = "Date       Start     End   H:MM  "+(CNN.boolConfig("TimeCardPayment")?"IsPaid":"");
							lbMessageBox.Items.Add(strMessage);
			arr.Add(strMessage);
						
						strMessage = "---------------------------------------";
						lbMessageBox.Items.Add(strMessage);
			arr.Add(strMessage);
						
						foreach (System.Data.DataRow row1 in logDrs1)
						{
							System.Data.DataRow drow;
							drow = row1;
							System.DateTime inTime = DateTime.Now;
							if (drow["intime"] != DBNull.Value){
								inTime = System.Convert.ToDateTime(drow["intime"]);
							
								// The date is built as month/day/two-digit year and padded by
								// rdstr to 10 characters, then the start time to 8, so the values
								// line up under the header columns.
								strMessage = inTime.Month + "/" + inTime.Day + "/" + inTime.Year.ToString().Substring(2);
								strMessage = Globals.rdstr(strMessage, 10);
							
								strMessage = strMessage + Globals.rdstr(Globals.StringFormat(inTime, " HH:mm"),8);
							}
							
							if (drow["outtime"] != DBNull.Value)
							{
								System.DateTime outTime = System.Convert.ToDateTime(drow["outtime"]);
								
								// Counters are zeroed so this row's H:MM and paid amount cover
								// only this row's span; when intime is null they stay at 0:00.
								tHours = 0;
								tMinutes = 0;
								tSeconds = 0;
								if (drow["intime"] != DBNull.Value)
									Global.TimeDifference(inTime, outTime, ref tHours, ref tMinutes, ref tSeconds);
							
								strMessage = strMessage + Globals.rdstr(Globals.StringFormat(outTime, " HH:mm"),8);
								
								// Hours below 10 get a leading space and minutes a leading zero,
								// so 7 h 5 min prints as " 7:05".
								strMessage = strMessage + ((tHours > 9) ? tHours.ToString() : " " + tHours.ToString()) + ":";
								strMessage = strMessage + ((tMinutes > 9) ? tMinutes.ToString() : "0" + tMinutes.ToString());
								// Only closed rows flagged paystatus add to paid, at the same
								// hourly rate, so UnPaid is total pay minus the sum over those
								// rows.
								if (CNN.GetBoolean(drow["paystatus"])) paid += wage*(tHours + tMinutes/ 60.0);
							}
							// The check mark marks paid rows and appears only when payments are
							// enabled, matching the IsPaid header column.
							if (CNN.GetBoolean(drow["paystatus"]) && CNN.boolConfig("TimeCardPayment")) strMessage +=" √";
							lbMessageBox.Items.Add(strMessage);
							arr.Add(strMessage);
						}

						strMessage = "---------------------------------------";
						lbMessageBox.Items.Add(strMessage);
			arr.Add(strMessage);
						strMessage = "Sub Total                 " + tH + ":" + tM;
						lbMessageBox.Items.Add(strMessage);
			arr.Add(strMessage);

						if (CNN.boolConfig("TimeCardPayment")){
							strMessage = Globals.CRLF;
							lbMessageBox.Items.Add(strMessage);
							arr.Add(strMessage);
							strMessage = "Paid: " + CNN.formatCurrency(paid,9) + "   UnPaid: " + CNN.formatCurrency(pay-paid,9);
							lbMessageBox.Items.Add(strMessage);
							arr.Add(strMessage);
							strMessage = Globals.CRLF;
							lbMessageBox.Items.Add(strMessage);
							arr.Add(strMessage);
						}
				}
				strMessage = Globals.CRLF;
				lbMessageBox.Items.Add(strMessage);
			arr.Add(strMessage);

				}
			}
			
			else
			{
				Employee emp;
				// The employee is looked up by staffID, the combo box's value member.
				emp = Global.selectedEmpList.Find(empID);
				
				strMessage = "FROM: " + Global.CheckInStartDate.ToShortDateString();
				lbMessageBox.Items.Add(strMessage);
			arr.Add(strMessage);
				strMessage = "TO: " + Global.CheckInEndDate.ToShortDateString();
				lbMessageBox.Items.Add(strMessage);
			arr.Add(strMessage);
				strMessage = "CARD ID: " + emp.GetCardID();
				lbMessageBox.Items.Add(strMessage);
			arr.Add(strMessage);
				strMessage = "NAME: " + emp.FullName;
				lbMessageBox.Items.Add(strMessage);
			arr.Add(strMessage);
				strMessage = "WAGE: " + CNN.formatCurrency(emp.GetWage(),100);
				lbMessageBox.Items.Add(strMessage);
			arr.Add(strMessage);

				//Compute total hour and minute
				int tHours = 0;
				int tMinutes = 0;
				int tSeconds = 0;
				
				foreach (System.Data.DataRow row in logDrs)
				{
					System.Data.DataRow drow;
					drow = row;
					if (drow["outtime"] == null || drow["outtime"].Equals(DBNull.Value))
					{
						continue;
					}
						
					System.DateTime inTime = System.Convert.ToDateTime(drow["intime"]);
					System.DateTime outTime = System.Convert.ToDateTime(drow["outtime"]);
						
					Global.TimeDifference(inTime, outTime, ref tHours, ref tMinutes, ref tSeconds);
				}

				string strM = "";
				if (tMinutes < 10)
				{
					strM = "0";
				}
			
				string tH = tHours.ToString();
				string tM = strM + tMinutes.ToString();
				
				strMessage = "HOURS: " + tHours + ",MINUTES:" + strM + tMinutes;
				lbMessageBox.Items.Add(strMessage);
			arr.Add(strMessage);
			
				double wage = emp.GetWage();
				double pay = 0;
				double paid = 0;
				
				pay = wage * (tHours + (tMinutes / 60.0));
				strMessage = "PAY: " + CNN.formatCurrency(pay,100);
				lbMessageBox.Items.Add(strMessage);
			arr.Add(strMessage);

				strMessage = " ";
				lbMessageBox.Items.Add(strMessage);
			arr.Add(strMessage);

				strMessage = "EVENT HISTORY: ";
				lbMessageBox.Items.Add(strMessage);
			arr.Add(strMessage);

				// With no logs, the placeholder line is written and the pay panel stays hidden.
				if (logDrs.Length == 0) //If no logs are found
				{
					strMessage = "     No event found.";
					lbMessageBox.Items.Add(strMessage);
			arr.Add(strMessage);
				}
				else
				{
					strMessage = "Date       Start     End   H:MM  "+(CNN.boolConfig("TimeCardPayment")?"IsPaid":"");
					lbMessageBox.Items.Add(strMessage);
			arr.Add(strMessage);

					strMessage = "---------------------------------------";
					lbMessageBox.Items.Add(strMessage);
			arr.Add(strMessage);
					
					foreach (System.Data.DataRow row in logDrs)
					{
						System.Data.DataRow drow;
						drow = row;
						System.DateTime inTime = DateTime.Now;
						if (drow["intime"] != DBNull.Value){
							inTime = System.Convert.ToDateTime(drow["intime"]);

							strMessage = inTime.Month + "/" + inTime.Day + "/" + inTime.Year.ToString().Substring(2);
							strMessage = Globals.rdstr(strMessage, 10);
							strMessage += Globals.rdstr(Globals.StringFormat(inTime, " HH:mm"),8);
						}
						
						if (drow["outtime"] != DBNull.Value)
						{
							System.DateTime outTime = System.Convert.ToDateTime(drow["outtime"]);

							tHours = 0;
							tMinutes = 0;
							tSeconds = 0;
							if (drow["intime"] != DBNull.Value)
								Global.TimeDifference(inTime, outTime, ref tHours, ref tMinutes, ref tSeconds);

							strMessage = strMessage + Globals.rdstr(Globals.StringFormat(outTime, " HH:mm"),8);
							
							strMessage = strMessage + ((tHours > 9) ? tHours.ToString() : " " + tHours.ToString()) + ":";
							strMessage = strMessage + ((tMinutes > 9) ? tMinutes.ToString() : "0" + tMinutes.ToString());
							if (CNN.GetBoolean(drow["paystatus"])) paid += wage*(tHours + tMinutes/ 60.0);
						}
							if (CNN.GetBoolean(drow["paystatus"]) && CNN.boolConfig("TimeCardPayment")) strMessage +=" √";
						lbMessageBox.Items.Add(strMessage);
			arr.Add(strMessage);
					}

					strMessage = "---------------------------------------";
					lbMessageBox.Items.Add(strMessage);
			arr.Add(strMessage);
					strMessage = "Sub Total                " + tH + ":" + tM;
					lbMessageBox.Items.Add(strMessage);
			arr.Add(strMessage);
					if (CNN.boolConfig("TimeCardPayment")){
						// Only here, in the single-employee view with at least one log, does the
						// Pay button become reachable.
						palPay.Visible = true;
						strMessage = Globals.CRLF;
						lbMessageBox.Items.Add(strMessage);
						arr.Add(strMessage);
						strMessage = "Paid: " + CNN.formatCurrency(paid,9) + "   UnPaid: " + CNN.formatCurrency(pay-paid,9);
						lbMessageBox.Items.Add(strMessage);
						arr.Add(strMessage);
						// btPay_Click reads this label back, so its text must stay a number with
						// an optional leading "$".
						txtUnPaidAmount.Text = CNN.formatCurrency(pay-paid,9);
					}
				}
			}
		}

		/// <summary>
		/// Sets ValueMember to staffID, so SelectedValue, which the handlers convert with
		/// Convert.ToInt32, holds the staff ID, and shows FullName in the list.
		/// </summary>
		public void DisplayEmployeeList(EmployeeCollection selEmpList)
		{
			cbEmployees.Text = string.Empty;
			cbEmployees.ValueMember = "staffID";
			cbEmployees.DataSource = selEmpList;
			cbEmployees.DisplayMember = "FullName";
			
			if (cbEmployees.Items.Count > 0)
			{
				// Moving to the first item raises cbEmployees_SelectedIndexChanged when the index
				// changes, which loads and shows that employee's logs.
				cbEmployees.SelectedIndex = 0;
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
		/// <summary>
		/// Shows every employee without changing the combo box selection; selIndex -1 selects
		/// DisplayLogList's all-employees branch.
		/// </summary>
		private void btnSelectAllEmp_Click(object sender, System.EventArgs e)
		{
			selIndex = -1;
			logDrs = EmployeeCardLib.LoadAllLogs();
			DisplayLogList(logDrs, selIndex);
		}

		/// <summary>
		/// Each change of employee reloads the logs for that employee's card and rebuilds the
		/// report, replacing arr.
		/// </summary>
		private void cbEmployees_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			logDrs = EmployeeCardLib.LoadLogsByCardId(EmployeeLib.GetCardByID(System.Convert.ToInt32(cbEmployees.SelectedValue)));
			DisplayLogList(logDrs, System.Convert.ToInt32(cbEmployees.SelectedValue));
		}

		private void btnRefresh_Click(object sender, System.EventArgs e)
		{
			System.DateTime fromDate;
			System.DateTime toDate;
			
			fromDate = dtpFrom.Value.Date;
			// To covers the whole chosen day: the To date plus one day minus one second is
			// 23:59:59 on that day, so From and To on the same day pass the check.
			toDate = dtpTo.Value.Date.AddDays(1).AddSeconds(-1);
			
			if (toDate.CompareTo(fromDate) >= 0)
			{			
				Global.CheckInStartDate = fromDate;
				Global.CheckInEndDate = toDate;

				// The index comes from the combo box, so after Select All Employees, a Refresh
				// shows the selected employee again whenever one is selected.
				selIndex = cbEmployees.SelectedIndex;
				if (selIndex == -1)
				{
					logDrs = EmployeeCardLib.LoadAllLogs();
				}
				else
				{
					logDrs = EmployeeCardLib.LoadLogsByCardId(EmployeeLib.GetCardByID(System.Convert.ToInt32(cbEmployees.SelectedValue)));
				}
				// When nothing is selected, -1 is passed so every employee is listed.
				DisplayLogList(logDrs, (selIndex == -1) ? -1 : System.Convert.ToInt32(cbEmployees.SelectedValue));
			}
			else
			{
				MessageBox.Show("From date must be before To date.");
			}
		}

		private void frmAdminReport_Closed(object sender, System.EventArgs e)
		{
			// Closing resets the shared range to all of today, 00:00:00 through 23:59:59, so other
			// screens don't keep this form's range.
			Global.CheckInStartDate = System.DateTime.Now.Date;
			Global.CheckInEndDate = Global.CheckInStartDate.Date.AddDays(1).AddSeconds(-1);
		}

		private void btnPrintReport_Click(object sender, System.EventArgs e)
		{	
// In ESC mode the lines go to the port of the printer row chosen by CNN.bagprinter; otherwise the
// default Windows printer is used.
if (CNN.boolConfig("ESCModePrinter")){
	PrintDocument2b_PrintPage(CNN.printertb.Rows[CNN.bagprinter]["PrinterPort"].ToString());
}else{
			System.Drawing.Printing.PrintDocument pd = new System.Drawing.Printing.PrintDocument();
			pd.PrinterSettings.Collate = false;
			pd.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.PrintDocument2_PrintPage);
			pd.Print();
}
		}
		
		private void PrintDocument2_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
		{
			//-----Print Report-----//
			System.Drawing.Font printFont = new System.Drawing.Font("Times New Roman", 12, FontStyle.Regular);
			float x = 0;
			float y = 0;
			string text;

            // HasMorePages is never set, so all lines go onto one page.
            for (int i = 0; i <= arr.Count - 1; i++)
			{
				text = arr[i].ToString();
				CNN.writeLine2e(e.Graphics, text, printFont, 1, y, ref x, false);
			}
		}

		private void PrintDocument2b_PrintPage(string PrinterPort)
		{
			// A blank port means no printer is set up, and nothing is printed.
			if (PrinterPort.Trim().Length == 0) return;

			//-----Print Report-----//
System.Data.DataTable tbPrint = PrintModule.getTbPrint();
			string text;

		    for (int i = 0; i <= arr.Count - 1; i++)
			{
				text = arr[i].ToString();
				// Each arr line becomes one row of the print table in the given font at size 10.
				PrintModule.AddData(ref tbPrint, text, "GulimChe", 10);
			}
			CNN.PrintData(PrinterPort, tbPrint);
		}

		/// <summary>
		/// Pays the selected employee's unpaid logs. The order matters: build the slip into arr,
		/// print it, mark the logs paid, then redisplay, which replaces arr with the normal report.
		/// </summary>
		private void btPay_Click(object sender, System.EventArgs e)
		{
			try{
				// The amount shown by DisplayLogList gates payment: "$0.05" becomes 0.05, which is
				// below 0.1, so nothing happens, and text that can't be parsed also returns.
				if (System.Convert.ToDouble(txtUnPaidAmount.Text.Replace("$",""))<.1) return;
			}catch{
				return;
			}
			System.DateTime fromDate;
			System.DateTime toDate;

			fromDate = dtpFrom.Value.Date;
			toDate = dtpTo.Value.Date.AddDays(1).AddSeconds(-1);

			if (toDate.CompareTo(fromDate) >= 0) {
				Global.CheckInStartDate = fromDate;
				Global.CheckInEndDate = toDate;

				selIndex = cbEmployees.SelectedIndex;
				// Pay needs one employee; with no selection it stops here, before printing or
				// marking anything.
				if (selIndex == -1) {
					return;
				} else {
					logDrs = EmployeeCardLib.LoadUnPaidLogsByCardId(EmployeeLib.GetCardByID(System.Convert.ToInt32(cbEmployees.SelectedValue)));
				}
				SetPayLogList(logDrs, System.Convert.ToInt32(cbEmployees.SelectedValue));
// The slip prints twice; before the second copy the last line is removed, which is the signature
// line unless NotPrintSignature is set.
btnPrintReport_Click(sender, e);
arr.RemoveAt(arr.Count-1);
btnPrintReport_Click(sender, e);
				// Logs are marked paid only after both prints and are then reloaded and
				// redisplayed; DisplayLogList clears arr, so the slip can't be printed again
				// afterwards.
				EmployeeCardLib.SetPaidLogsByCardId(EmployeeLib.GetCardByID(System.Convert.ToInt32(cbEmployees.SelectedValue)));
				logDrs = EmployeeCardLib.LoadLogsByCardId(EmployeeLib.GetCardByID(System.Convert.ToInt32(cbEmployees.SelectedValue)));
				DisplayLogList(logDrs, System.Convert.ToInt32(cbEmployees.SelectedValue));
			} else {
				MessageBox.Show("From date must be before To date.");
			}
		}

		/// <summary>
		/// Builds a payment slip into arr only and leaves the list box alone. It expects the rows
		/// from LoadUnPaidLogsByCardId, so every closed row counts toward the payment and, with
		/// payments enabled, every row gets a check mark.
		/// </summary>
		public void SetPayLogList(System.Data.DataRow[] logDrs, int empID) {
			//----Build payment slip lines------
			string strMessage = string.Empty;
			
			arr.Clear();
			Employee emp;
			emp = Global.selectedEmpList.Find(empID);
			
			strMessage = "FROM: " + Global.CheckInStartDate.ToShortDateString();
			arr.Add(strMessage);
			strMessage = "TO: " + Global.CheckInEndDate.ToShortDateString();
			arr.Add(strMessage);
			strMessage = "NAME: " + emp.FullName;
			arr.Add(strMessage);
			strMessage = "WAGE: " + CNN.formatCurrency(emp.GetWage(),100);
			arr.Add(strMessage);

			//Compute total hour and minute
			System.Data.DataRow drow;
			int tHours = 0;
			int tMinutes = 0;
			int tSeconds = 0;
			
			// Totals accumulate across rows in the same way as in DisplayLogList, and open rows
			// are skipped.
			foreach (System.Data.DataRow row in logDrs)
			{
				drow = row;
				if (drow["outtime"] == null || drow["outtime"].Equals(DBNull.Value))
				{
					continue;
				}
					
				System.DateTime inTime = System.Convert.ToDateTime(drow["intime"]);
				System.DateTime outTime = System.Convert.ToDateTime(drow["outtime"]);
					
				Global.TimeDifference(inTime, outTime, ref tHours, ref tMinutes, ref tSeconds);

			}

			string strM = "";
			if (tMinutes < 10)
			{
				strM = "0";
			}
		
			// The subtotal is taken before the row loop overwrites tHours and tMinutes.
			string tH = tHours.ToString();
			string tM = strM + tMinutes.ToString();
			
			strMessage = "HOURS: " + tHours + ",MINUTES:" + strM + tMinutes;
			arr.Add(strMessage);
			
			double wage = emp.GetWage();
			double pay = 0;
			double paid = 0;
			
			pay = wage * (tHours + (tMinutes / 60.0));
			strMessage = "PAY: " + CNN.formatCurrency(pay,100);
			arr.Add(strMessage);

			strMessage = " ";
			arr.Add(strMessage);

			strMessage = "EVENT HISTORY: ";
			arr.Add(strMessage);

			if (logDrs.Length == 0) //If no logs are found
			{
				strMessage = "     No event found.";
				arr.Add(strMessage);
			}
			else
			{
				strMessage = "Date       Start     End   H:MM  "+(CNN.boolConfig("TimeCardPayment")?"IsPaid":"");
				arr.Add(strMessage);

				strMessage = "---------------------------------------";
				arr.Add(strMessage);
				
				foreach (System.Data.DataRow row in logDrs)
				{
					drow = row;
					System.DateTime inTime = System.Convert.ToDateTime(drow["intime"]);

					strMessage = inTime.Month + "/" + inTime.Day + "/" + inTime.Year.ToString().Substring(2);
					strMessage = Globals.rdstr(strMessage, 10);
					strMessage += Globals.rdstr(Globals.StringFormat(inTime, " HH:mm"),8);
					
					if (drow["outtime"] != DBNull.Value)
					{
						System.DateTime outTime = System.Convert.ToDateTime(drow["outtime"]);

						tHours = 0;
						tMinutes = 0;
						tSeconds = 0;
						
						Global.TimeDifference(inTime, outTime, ref tHours, ref tMinutes, ref tSeconds);

						strMessage = strMessage + Globals.rdstr(Globals.StringFormat(outTime, " HH:mm"),8);
						
						strMessage = strMessage + ((tHours > 9) ? tHours.ToString() : " " + tHours.ToString()) + ":";
						strMessage = strMessage + ((tMinutes > 9) ? tMinutes.ToString() : "0" + tMinutes.ToString());
						// Each closed row adds its own wage times hours, so the payment is the sum
						// of per-row amounts rather than the PAY line.
						paid += wage*(tHours + tMinutes/ 60.0);
					}
						if (CNN.boolConfig("TimeCardPayment")) strMessage +=" √";
					arr.Add(strMessage);
				}

				strMessage = "---------------------------------------";
				arr.Add(strMessage);
				strMessage = "Sub Total                " + tH + ":" + tM;
				arr.Add(strMessage);
				strMessage = Globals.CRLF;
				arr.Add(strMessage);
				// Payment is the sum of the per-row amounts, formatted with CNN.formatCurrency.
				strMessage = "Payment: " + CNN.formatCurrency(paid,12);
				arr.Add(strMessage);
				strMessage = Globals.CRLF;
				arr.Add(strMessage);
				// The signature line is added only when NotPrintSignature is off, so it is the
				// last line of the slip.
				if (!CNN.boolConfig("NotPrintSignature")){
					strMessage = "    Signature: _________________";
					arr.Add(strMessage);
				}
			}
		}
	}
}

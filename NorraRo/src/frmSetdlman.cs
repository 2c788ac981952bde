/*
 * A Windows Forms screen based on frmEmlist that shows one button per staff row from
 * CNN.emdatatable and opens an employee report when a clicked button passes a login check. On load
 * it sets whether the cashier report button is visible. It may also prompt a login that limits the
 * rows to one staff member. Then it fills a delivery-role list through showembun, and a list of
 * all current staff in plReport through showembun2. Each button carries its staffid, which the
 * click handler reads back.
 */
namespace NorraRo
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.Data;
	using System.Data.OleDb;
	using CommonBase;



	public class frmSetdlman : frmEmlist
	{

        internal System.Windows.Forms.GroupBox GroupBox2;
        internal System.Windows.Forms.Panel plReport; 
        private Button CashierReport;
       

		private System.ComponentModel.Container components = null;

		public frmSetdlman()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		[System.Diagnostics.DebuggerStepThrough()]
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSetdlman));
            this.GroupBox2 = new System.Windows.Forms.GroupBox();
            this.plReport = new System.Windows.Forms.Panel();
            this.CashierReport = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.GroupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // bnClose
            // 
            resources.ApplyResources(this.btClose, "bnClose");
            // 
            // pnEM
            // 
            resources.ApplyResources(this.groupBox1, "pnEM");
            // 
            // GroupBox1
            // 
            resources.ApplyResources(this.groupBox1, "GroupBox1");
            // 
            // GroupBox2
            // 
            this.GroupBox2.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                                    this.plReport});
            resources.ApplyResources(this.GroupBox2, "GroupBox2");
            this.GroupBox2.Name = "GroupBox2";
            this.GroupBox2.TabStop = false;
            // 
            // plReport
            // 
            resources.ApplyResources(this.plReport, "plReport");
            this.plReport.Name = "plReport";
            // 
            // CashierReport
            // 
            this.CashierReport.BackColor = System.Drawing.Color.BurlyWood;
            resources.ApplyResources(this.CashierReport, "CashierReport");
            this.CashierReport.Name = "CashierReport";
            this.CashierReport.UseVisualStyleBackColor = false;
            this.CashierReport.Click += new System.EventHandler(this.CashierReport_Click);
            // 
            // frmSetdlman
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                          this.CashierReport,
                                                                          this.GroupBox2});
            this.Name = "frmSetdlman";
            this.Load += new System.EventHandler(this.frmsetdlman_Load);
            this.Controls.SetChildIndex(this.btClose, 0);
            this.Controls.SetChildIndex(this.GroupBox2, 0);
            this.Controls.SetChildIndex(this.groupBox1, 0);
            this.Controls.SetChildIndex(this.CashierReport, 0);
            this.groupBox1.ResumeLayout(false);
            this.GroupBox2.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#endregion

		/// <summary>
		/// Opens the chosen staff member's frmSetWaiMai dialog modally, disposes it once it closes,
		/// then closes this form as well.
		/// </summary>
		protected override void modify(int staffid)
		{
			frmSetWaiMai fdb = new frmSetWaiMai(staffid);
			fdb.ShowDialog();
			fdb.Dispose();
			Close();
		}

        private void frmsetdlman_Load(object sender, EventArgs e)
        {
            // The cashier report button shows only when the ManCashier setting and the cashier
            // login flag are both true.
            if (CNN.ManCashier && GlobalConstants.blnCashierLogin)
            {
                CashierReport.Visible = true;
            }
            else
            {
                CashierReport.Visible = false;
            }

            string strR="";
            // In owner-only mode a login is required. A negative WaiterID closes the form. A
            // positive one adds a staffid condition in front of both filters. Zero leaves the
            // filters unrestricted.
            if (CNN.DeliveryAssignOnlyShowOwner)
            {
                frmLogin log = new frmLogin();
                log.showLoginForm();
                int intR = log.WaiterID;
                if (intR < 0)
                {
                    log.Dispose();
                    this.Close();
                }
                if (intR > 0)
                {
                    // For example, WaiterID 7 gives " staffid=7 and ", so the delivery filter
                    // becomes " staffid=7 and   role=2 and enddate is null".
                    strR = " " + " staffid=" + intR + " " +" and" + " " ;
                }
            }
          
         
            // Only windows larger than 1024x768 stretch GroupBox2 and plReport, each 20 pixels
            // narrower than its container.
            if ((this.Height > 768)||(this.Width >1024))
            {
                this.GroupBox2.Width = this.Width - 20;
                this.plReport.Width = this.GroupBox2.Width - 20;
            }

            // Waiters (role 1) join role 2 only when the setting allows it. Both filters keep only
            // staff with no end date.
            if (CNN.DeliveryAssignIncludeWaiter)
            {
                showembun(strR + " " + " (role=2 or role =1) and enddate is null");
            }
            else
            {
                showembun(strR + " " + " role=2 and enddate is null");
            }
            
            showembun2(strR + " " + " enddate is null");
        }

        public void showembun2(string filter)
        {
            // Column width is an eighth of groupBox1's width minus 5. For example, 840 pixels
            // gives 105 - 5 = 100, so buttons are 95 wide.
            int Width = System.Convert.ToInt32(this.groupBox1.Width / 8) - 5;
            DataView dv = new DataView(CNN.emdatatable, "", "Fname",
                DataViewRowState.CurrentRows);
            int k = 0;
            dv.RowFilter = filter;
            this.plReport.Controls.Clear();
            bool IsWai = true;
            // For a logged-in user with adminRole 0 and a nonzero adminID, rows whose staffid and
            // role are both 0 get no button.
            if ((CNN.isLogin) && CNN.adminRole == 0 && CNN.adminID != 0 && dv.Count>0)
            {
                IsWai = false;
            }
            int n = k;

            // k is 0, so every row is visited. n counts only the buttons actually created.
            for (int i = k; i <= dv.Count - 1; i++)
            {
               
                DataRowView rowView = dv[i];
                // Buttons sit in a grid eight columns wide. Row index 10 lands in column 2 of row
                // 1, giving Left = 20 + 2*Width and Top = 100.
                int Left = 20 + i % 8 * Width;
                int Top = 20 + System.Convert.ToInt32(System.Math.Floor(i / 8.0) * 80);
                int staffid = System.Convert.ToInt32(rowView["staffid"]);
                int role = System.Convert.ToInt32(rowView["role"]);
                string empname = rowView["lname"].ToString() + " " + rowView["fname"].ToString();

               
                    Button btn = new Button();
                    Size btnSize = new Size(Width - 5, 75);
                    if (staffid != 0 || role != 0 || IsWai == true)
                    {
                        n++;
                        // Receipt style "3" shows only the name. Other styles add the role name
                        // from CNN.stafftypes on a second line.
                        if (CNN.ReceiptStyle == "3")
                        {
                            CNN.SetMyButton(btn, staffid.ToString(), empname, Left, Top, btnSize, n, FlatStyle.Flat);
                        }
                        else
                        {
                            CNN.SetMyButton(btn, staffid.ToString(),empname + GlobalConstants.CRLF + CNN.stafftypes[role], Left, Top, btnSize, n, FlatStyle.Flat);
                        }
                        btn.Font = new Font("Arial", 12F, FontStyle.Regular, GraphicsUnit.Point);
                        // Current staff are pink and ended staff gray. Under the load filter
                        // "enddate is null", every button is pink.
                        if (rowView["enddate"] == System.DBNull.Value)
                        {
                            btn.BackColor = Color.LightPink;
                        }
                        else
                        {
                            btn.BackColor = Color.Gray;
                        }
                        this.plReport.Controls.Add(btn);
                        btn.Click += new System.EventHandler(this.Mybuton1_click);
                    }
                
             
            }
        }

        private void Mybuton1_click(object sender, EventArgs e)
        {
            // The staffid was passed to SetMyButton as the button's name string, and int.Parse
            // turns it back into a number.
            int staffid = int.Parse(((System.Windows.Forms.Button)sender).Name);
            if (IsAuthenticated(staffid))
            {
                frmEmployeeReport dlg = new frmEmployeeReport(staffid);

                dlg.ShowDialog();
                dlg.Dispose();
            }
        }

        private bool IsAuthenticated(int oriWaiterID)
        {
            // Owner-only mode already required a login on load, so no second prompt is shown here.
            if (CNN.DeliveryAssignOnlyShowOwner)
            {
                return true;
            }

            frmLogin log = new frmLogin();
            log.showLoginForm();
            int waiterIDFromLogin = log.WaiterID;
            // Access goes to role 0 logins, or to the same staff member when
            // WaiterCanShowEmpReport is set. A nonzero login still cannot open the report for
            // staffid 0.
            if (log.role == 0 || (oriWaiterID == waiterIDFromLogin && CNN.WaiterCanShowEmpReport))
            {
                if (log.WaiterID != 0 && oriWaiterID == 0)
                {
                     return false;            
                }
                return true;
            }
            return false;
        }

        private void CashierReport_Click(object sender, EventArgs e)
        {
            // Opens the cashier report modally and disposes it after it closes.
            frmCashierReport dlg = new frmCashierReport();
            dlg.ShowDialog();
            dlg.Dispose();
        }

	}
}

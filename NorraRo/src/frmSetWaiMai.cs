/*
 * A Windows Forms screen, built on frmGetorder, for assigning delivery orders to the one staff
 * member given by serverid. filter() builds the order query from the form's state: delivery orders
 * (OrderType=0), either for today or, in history mode, for a 6:00-to-6:00 day. The two view
 * checkboxes and the owner and phone settings narrow that query further. modify(OrderID) either
 * prints the order's check or toggles the order between unassigned (WaiterID 0) and this staff
 * member, then writes WaiterID and finished to the orders table and unlocks the order. On closing,
 * each row of orderTable is locked, written back if modified, and unlocked.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Net.NetworkInformation;
using System.Security.Principal;
using System.Management;
using System.Net.Sockets;

namespace NorraRo
{
	/// <summary>
	/// Summary description for frmSetWaiMai.
	/// </summary>
	public class frmSetWaiMai : NorraRo.frmGetorder
	{
        /// <summary>
        /// Staff ID that orders are assigned to; filter() and modify() compare WaiterID against it,
        /// and it supplies the staff name shown in lbinfo.
        /// </summary>
        private int serverid;
        
		internal System.Windows.Forms.CheckBox CheckBox1;
        internal System.Windows.Forms.CheckBox ChPrintCheck;
        /// <summary>
        /// Created at declaration rather than in InitializeComponent; it shares CheckBox1's
        /// handler, and filter() reads it only when CheckBox1 is unchecked.
        /// </summary>
        System.Windows.Forms.CheckBox CheckBox2 = new CheckBox();
        /// <summary>
        /// Holds the row ThreadClosing is processing; after closing it still refers to the last row
        /// visited.
        /// </summary>
        private DataRow mynewrow;

		private System.Windows.Forms.Label label2;
        /// <summary>
        /// Set after one accepted admin login in modify(), so later unassignments on this form skip
        /// the login prompt even when ChangeOrderNeedAdmin is on.
        /// </summary>
        private bool IsLogin;

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

        public frmSetWaiMai(int serverid)
		{
			//
			// Required for Windows Form Designer support
			//
            this.serverid = serverid;
            // datestr is the day used by filter() in history mode; it starts as today's date.
            datestr = CommonBase.CNN.gettodaydate();
			InitializeComponent();
            // Shows the assigned staff member's name; the closing handler later appends a waiting
            // message to this text.
            lbinfo.Text = CommonBase.CNN.getstaffname(serverid);
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Managed components are released only when disposing is true; base.Dispose runs in
			// both cases.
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
            this.CheckBox1 = new System.Windows.Forms.CheckBox();
            this.ChPrintCheck = new System.Windows.Forms.CheckBox();
            this.Closing += new System.ComponentModel.CancelEventHandler(this.frmsetwaimai_Closing);
            this.CheckBox1.CheckedChanged += new System.EventHandler(this.CheckBox1_CheckedChanged);
            this.CheckBox2.CheckedChanged += new System.EventHandler(this.CheckBox1_CheckedChanged);            
            this.GroupBox1.SuspendLayout();
            this.GroupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // Serving
            // 
            this.Serving.BackColor = System.Drawing.Color.LightGray;
            this.Serving.Location = new System.Drawing.Point(306, 96);
            // 
            // rdall
            // 
            this.rdall.BackColor = System.Drawing.Color.Pink;
            this.rdall.Checked = true;
            this.rdall.TabStop = true;
            // 
            // Chb
            //
            this.Chb.BackColor = System.Drawing.Color.LightGray;
            this.Chb.Location = new System.Drawing.Point(220, 96);
            // 
            // mc1
            // 
            this.mc1.TodayDate = new System.DateTime(2006, 1, 17, 0, 0, 0, 0);
            //
            // GroupBox2
            //
            this.GroupBox2.Controls.Add(this.CheckBox1);
            this.GroupBox2.Controls.Add(this.CheckBox2);
            this.GroupBox2.Controls.Add(this.ChPrintCheck);
            this.GroupBox2.Controls.SetChildIndex(this.Serving, 0);
            this.GroupBox2.Controls.SetChildIndex(this.CheckBox1, 0);
            this.GroupBox2.Controls.SetChildIndex(this.Chb, 0);
            this.GroupBox2.Controls.SetChildIndex(this.bnNS, 0);
            this.GroupBox2.Controls.SetChildIndex(this.lbinfo, 0);
            this.GroupBox2.Controls.SetChildIndex(this.Button1, 0);
            this.GroupBox2.Controls.SetChildIndex(this.mc1, 0);
            this.GroupBox2.Controls.SetChildIndex(this.rdall, 0);
            this.GroupBox2.Controls.SetChildIndex(this.rdDL, 0);
            this.GroupBox2.Controls.SetChildIndex(this.rdEI, 0);
            this.GroupBox2.Controls.SetChildIndex(this.rdWT, 0);
            this.GroupBox2.Controls.SetChildIndex(this.rdPU, 0);
            // 
            // CheckBox1
            //
            this.CheckBox1.Font = new System.Drawing.Font("Times New Roman", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.CheckBox1.Location = new System.Drawing.Point(220, 142);
            this.CheckBox1.Name = "CheckBox1";            
            this.CheckBox1.Size = new System.Drawing.Size(86, 40);
            this.CheckBox1.TabIndex = 21;
            this.CheckBox1.Text = "Show All";
            this.CheckBox1.UseVisualStyleBackColor = true;
            // 
            // CheckBox2
            // 
            this.CheckBox2.Font = new System.Drawing.Font("Times New Roman", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.CheckBox2.Location = new System.Drawing.Point(320, 142);
            this.CheckBox2.Name = "CheckBox2";
            this.CheckBox2.Size = new System.Drawing.Size(86, 40);
            this.CheckBox2.TabIndex = 22;
            this.CheckBox2.Text = "Show Assigned";
            this.CheckBox2.UseVisualStyleBackColor = true;
            // 
            // ChPrintCheck
            // 
            this.ChPrintCheck.Font = new System.Drawing.Font("Times New Roman", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.ChPrintCheck.Location = new System.Drawing.Point(220, 20);
            this.ChPrintCheck.Name = "CheckBox1";
            this.ChPrintCheck.Size = new System.Drawing.Size(150, 40);
            this.ChPrintCheck.TabIndex = 22;
            this.ChPrintCheck.Text = "Select To Print Check For Assigned";
            this.ChPrintCheck.UseVisualStyleBackColor = true;
            this.ChPrintCheck.Visible = false;
            //
            // frmSetWaiMai
            //
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(1008, 712);
            this.Name = "frmSetWaiMai";
            this.GroupBox1.ResumeLayout(false);
            this.GroupBox2.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion


        protected override void modify(int OrderID)
        {
            DataRow mydatarow;
            // The order must be present in orderTable; the first matching row is used.
            mydatarow = orderTable.Select("OrderID=" + OrderID)[0];
            // Print mode: when the print checkbox is shown and ticked, modify prints instead of
            // changing the assignment, and only for orders already assigned to this staff member.
            if (ChPrintCheck.Visible && ChPrintCheck.Checked)
            {
                if (Convert.ToInt32(mydatarow["WaiterID"]) == serverid)
                {
                    frmCreditCardPayment frmpy;
                    // A payment form is created only to call PrintCheck, then closed and disposed;
                    // nothing is written to the orders table on this path.
                    frmpy = new frmCreditCardPayment(OrderID);
                    frmpy.PrintCheck();
                    frmpy.Close();
                    frmpy.Dispose();
                    return;
                }
                else
                {
                    MessageBox.Show("NO Print Check,The order " + OrderID.ToString() + " is not Assigned to This Waiter.");
                    return;
                }
            }
            // Assignment toggles: an unassigned order (WaiterID 0) goes to this staff member,
            // another member's order moves here only with AutoDeliveryAssign and confirmation, and
            // every other case unassigns.
            if (Convert.ToInt32(mydatarow["WaiterID"]) == 0)
            {
                mydatarow["WaiterID"] = serverid;
            }
            else if (CommonBase.CNN.AutoDeliveryAssign && Convert.ToInt32(mydatarow["WaiterID"]) != serverid)
            {
                
                // The roles index CNN.stafftypes, so the prompt shows each person's staff type
                // next to the name; moving an order from staff 3 to staff 5 lists both names with
                // their types.
                int oldrole = CommonBase.GlobalFunctions.GetWaiterRole(
                              Convert.ToInt32(mydatarow["WaiterID"]));
                int newrole = CommonBase.GlobalFunctions.GetWaiterRole(serverid);
                string s = "Do you want to Change Delivery Assign?\r\n\r\nfrom:  "
                           + CommonBase.CreditFunction.GetWaiterName(Convert.ToInt32(mydatarow["WaiterID"]))
                           + " (" + CommonBase.CNN.stafftypes[oldrole] + ") "
                           + "\r\nto:  "
                           + CommonBase.CreditFunction.GetWaiterName(serverid) 
                           + " (" + CommonBase.CNN.stafftypes[newrole] + ") ";
                // Cancel leaves the row untouched and skips the database update.
                if (MessageBox.Show(s, "", MessageBoxButtons.OKCancel) == DialogResult.Cancel)
                {
                    return;
                }
                mydatarow["WaiterID"] = serverid; 
            }
            else if(!IsLogin)
            {
                if (CommonBase.CNN.ChangeOrderNeedAdmin)
                {
                    frmLogin loginfrm = new frmLogin();
                    loginfrm.showLoginForm();
                    // A role of 0 is the only login result accepted for unassigning.
                    if (loginfrm.role == 0)
                    {
                        mydatarow["WaiterID"] = 0;
                        IsLogin = true;
                    }
                    else
                    {
                        // A refused login reverts the row to its original values, and the update
                        // below still writes those values.
                        mydatarow.RejectChanges();
                    }
                }
                else
                {
                    mydatarow["WaiterID"] = 0;      
                }
            }
            else
            {
                // After an accepted login, unassigning needs no further prompt.
                mydatarow["WaiterID"] = 0;
            }

            IDbConnection cnn = null;
            string strdb = null;
            cnn = CommonBase.GlobalLib.InitDB(CommonBase.CNN.GetConnectionString());

            // Writes both WaiterID and finished from the row: OrderID 12 assigned to staff 5 gives
            // "update orders set WaiterID = 5,finished= ... where OrderID = 12".
            strdb = "update orders set WaiterID = "
                       + Convert.ToInt32(mydatarow["WaiterID"])
                       + ",finished= "
                       + CommonBase.CNN.GetBoolean(mydatarow["finished"])
                       + " where OrderID = "
                       + Convert.ToInt32(mydatarow["OrderID"])
                       ;
            CommonBase.GlobalLib.UpdateDB(cnn, strdb, null);
            // The order is unlocked only after the write; then the connection is closed and the
            // list is reloaded with searchorder.
            CommonBase.GlobalFunctions.UnLockOrder(OrderID, this);
            cnn.Close();
            searchorder("true");
        }

        protected override string filter()
        {
            string s2 = "";
            // The owner restriction s2 is appended only to the Show All view; the other two views
            // already limit WaiterID themselves.
            if (CommonBase.CNN.DeliveryAssignOnlyShowOwner)
            {
                s2 = " and (WaiterID=0 or WaiterID=" + serverid + ") ";
            }
            // By default, orders with customer ID 0 are excluded; DeliveryPhoneNoLimit drops that
            // condition.
            string s3 = " and  customer.customerid <>0 ";
            if (CommonBase.CNN.DeliveryPhoneNoLimit)
            {
                s3 = "";
            }

            if (CommonBase.CNN.HistoryDelivery)
            {
                // The history window runs from 6:00 on datestr to 6:00 the next day, so orders
                // placed after midnight count toward the previous day; parsing "6 am" yields the
                // hour 6.
                string s1 = "timstamp>='" + datestr.Year 
                       + "-" + datestr.Month + "-" + datestr.Day + " "
                       + Convert.ToDateTime("6 am").Hour + ":00:00' and" +
                       "  timstamp<' " + datestr.AddDays(1).Year 
                       + "-" + datestr.AddDays(1).Month + "-" + datestr.AddDays(1).Day 
                       + " "
                       + Convert.ToDateTime("6 am").Hour + ":00:00' ";
                // Show All takes priority; otherwise Show Assigned unchecked means unassigned
                // orders only, and checked means unassigned orders plus this member's. With
                // serverid 5, that adds " and (WaiterID=0 or WaiterID=5) ".
                if (CheckBox1.Checked)
                {
                    return s1 + s2 + " and OrderType=0   " + s3;
                }
                else if (!CheckBox2.Checked)
                {
                    return s1 + " and OrderType=0  and WaiterID=0 " + s3;
                }
                else
                {
                    return s1 + " and OrderType=0  and (WaiterID=0 or WaiterID="
                            + serverid + ") " + s3;
                }
            }
            // Same three views as above, but bounded by the today filter from GlobalFunctions
            // instead of the datestr window.
            if (CheckBox1.Checked)
            {
                return CommonBase.GlobalFunctions.getTimeStampFilterString4SearchingTodayOrders() + s2 + " and OrderType=0   " + s3;
            }
            else if (!CheckBox2.Checked)
            {
                return CommonBase.GlobalFunctions.getTimeStampFilterString4SearchingTodayOrders() + " and OrderType=0  and WaiterID=0 " + s3;
            }
            else
            {
                return CommonBase.GlobalFunctions.getTimeStampFilterString4SearchingTodayOrders() + " and OrderType=0  and (WaiterID=0 or WaiterID="
                        + serverid + ") " + s3;
            }
        }

        protected override void initcontrol()
        {
            // The form is fixed to delivery orders: the delivery radio is selected, Chb is
            // checked, Serving is cleared and the other selections are disabled.
            rdDL.Checked = true;
            this.Chb.Checked = true;
            Serving.Checked = false;
            disableselctions();
            if (CommonBase.CNN.HistoryDelivery)
            {
                // The calendar is enabled only in history mode, where datestr picks the day.
                mc1.Enabled = true;
            }
            if (CommonBase.CNN.ShowPrintAssigned)
            {
                // Showing the print checkbox is what makes print mode reachable in modify().
                ChPrintCheck.Visible = true;
            }
        }

        protected override void setcolor(Button mybutton, DataRow myDataRow)
        {
            // Unassigned and unfinished orders use mycolors[0], unassigned and finished orders use
            // mycolors[1], and any assigned order uses mycolors[3] whatever its finished state.
            if (Convert.ToInt32(myDataRow["WaiterID"]) == 0)
            {
                if (CommonBase.CNN.GetBoolean(myDataRow["finished"]))
                {
                    mybutton.BackColor = mycolors[1];
                }
                else
                {
                    mybutton.BackColor = mycolors[0];
                }
            }
            else
            {
                mybutton.BackColor = mycolors[3]; 
            }
        }

        private void frmsetwaimai_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            lbinfo.AutoSize = true;
            lbinfo.Text = lbinfo.Text+"\r\nPlease waitting  for assign ...";
            lbinfo.ForeColor = Color.Red;
            // Refresh repaints the label immediately, because the write-back below runs on the UI
            // thread and blocks painting until it ends.
            this.Refresh();
            
            ThreadClosing();
        }

        private void ThreadClosing()
        {
            IDbConnection cnn = null;
            string strdb = null;
            cnn = CommonBase.GlobalLib.InitDB(CommonBase.CNN.GetConnectionString());
            bool isLocked = false;
            bool notFound = false;
            // Every row in orderTable is locked before it is written; rows locked by others or no
            // longer found are reported and skipped, so they are neither written nor unlocked.
            foreach (DataRow mdr in orderTable.Rows)
            {
                mynewrow = mdr;
                int OrderID = Convert.ToInt32(mynewrow["OrderID"]);
                CommonBase.GlobalFunctions.GetOrderInfoAndLock(OrderID, this, ref isLocked, ref notFound);
                if (isLocked)
                {
                    CommonBase.GlobalFunctions.WriteLog
                        (" The order " + OrderID.ToString() + " is locked by others. frmSetWaiMai",
                        CommonBase.CNN.CreditLogFile);
                    MessageBox.Show("The order " + OrderID.ToString() + " is locked by others");
                    continue;
                }
                else if (notFound)
                {
                    MessageBox.Show("The order " + OrderID.ToString() + " is not found");
                    continue;
                }
                {
                    // Only rows changed in memory are written; unchanged rows are only unlocked.
                    if (mynewrow.RowState == DataRowState.Modified)
                    {
                        strdb = "update orders set WaiterID = "
                           + Convert.ToInt32(mynewrow["WaiterID"])
                           + ",finished= "
                           + CommonBase.CNN.GetBoolean(mynewrow["finished"])
                           + " where OrderID = "
                           + Convert.ToInt32(mynewrow["OrderID"])
                           ;
                        CommonBase.GlobalLib.UpdateDB(cnn, strdb, null);
                    }
                    CommonBase.GlobalFunctions.UnLockOrder(OrderID, this);
                }
            }
            cnn.Close();
        }

        private void rdDL_CheckedChanged(object sender, System.EventArgs e)
        {

        }

        private void Button1_Click(object sender, System.EventArgs e)
        {

        }

        /// <summary>
        /// Both view checkboxes share this handler, so toggling either one calls init() again for
        /// the new filter.
        /// </summary>
        private void CheckBox1_CheckedChanged(object sender, EventArgs e)
        {
            init();
        }

        private void chb_checkchanged(object sender, EventArgs e)
        {
            // Chb's background shows its state: white when checked, light gray when not.
            if (this.Chb.Checked)
            {
                Chb.BackColor = System.Drawing.Color.White;
            }
            else
            {
                Chb.BackColor = System.Drawing.Color.LightGray;
            }
        }

        private void serving_checkchanged(object sender, EventArgs e)
        {
            // Serving follows the same colouring rule: white when checked, light gray when not.
            if (this.Serving.Checked)
            {
                Serving.BackColor = System.Drawing.Color.White;
            }
            else
            {
                Serving.BackColor = System.Drawing.Color.LightGray;
            }
        }
	}
}

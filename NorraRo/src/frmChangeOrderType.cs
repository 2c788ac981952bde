/*
 * Shows a small dialog of order-type buttons so the user can switch the current order to eat-in,
 * wait, pickup, delivery or up to three extra types. The constructor disables the button for the
 * current type and applies edition rules. The Load handler then sets labels from the shared
 * CommonBase.CNN settings, applies the disable lists, reveals the extra buttons and resizes the
 * grid to fit. Every type button goes through change_order, which stores the new type, may open a
 * table or customer dialog, updates shared flags and closes the form, after which the caller reads
 * orderType, bChangeOrderType, customerID and tableIDs.
 */
#pragma warning disable 109

using System;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;

using log4net;

namespace NorraRo
{
	public class frmChangeOrderType : System.Windows.Forms.Form
	{
		private System.ComponentModel.Container components;

        internal System.Windows.Forms.Button btn_Exit;
        internal System.Windows.Forms.Button bnpickup;
        internal System.Windows.Forms.Button bnDelievery;
        internal System.Windows.Forms.Button btnwait;
        internal System.Windows.Forms.Button btMenu5;
        internal System.Windows.Forms.Button btMenu6;
        internal System.Windows.Forms.Button btMenu7;
        internal System.Windows.Forms.Button btnEatIn;
        int _orderType;
        int _WaiterID;
        int _customerID;
        string _tableIDs;
        /// <summary>
        /// Starts at 1; only the PersonNum setter changes it.
        /// </summary>
        int _PersonNum = 1;
        /// <summary>
        /// Stays false unless change_order runs, so closing with Exit or Escape reports no change
        /// to the caller.
        /// </summary>
        bool _bChangeOrderType = false;
        /// <summary>
        /// Number of type buttons on show; it stays 4 unless the Load handler finds settings for
        /// btMenu5, btMenu6 or btMenu7, and its final value drives the resize.
        /// </summary>
        int ordertypeCount = 4;

        /// <summary>
        /// frmChangeOrderType class constractor
        /// </summary>
        /// <param name="origOrderType">order type of current order</param>
        /// <param name="origCustomerID">customer ID of current order</param>
        public frmChangeOrderType(int origOrderType, int origCustomerID)
        {
            //
            // Windows フォーム デザイナ サポートに必要です。
            //
            InitializeComponent();

            _orderType = origOrderType;
            _customerID = origCustomerID;

            _bChangeOrderType = false;

            // Disables the button for the order's current type so it can't be picked again; a
            // value outside 0–3 leaves all four standard buttons enabled.
            switch (_orderType)
            { 
                case 0:
                    bnDelievery.Enabled = false;
                    break;
                case 1:
                    btnEatIn.Enabled = false;
                    // When dine-in orders are locked, the other three standard buttons are
                    // disabled as well, so all four are off, and a message box says so before the
                    // form appears.
                    if (CommonBase.CNN.NotChangeDineinOrderType)
                    {
                        bnpickup.Enabled = false;
                        bnDelievery.Enabled = false;
                        btnwait.Enabled = false;
                        MessageBox.Show("Changing Dinein order type  function is not supported.");
                    }
                    break;
                case 2:
                    btnwait.Enabled = false;
                    break;
                case 3:
                    bnpickup.Enabled = false;
                    break;
                
                default:
                    break;
            
            }

               // In the BUFF edition with main menu option 4 disabled, the eat-in button is
               // re-enabled even for an eat-in order and relabelled from index 5 of the English or
               // other label array; its click then sends type 4 instead of 1.
               if (CommonBase.CNN.sAppEdition == "BUFF") {
                    if (CommonBase.CNN.isMainMenuDisable(4)) {
                        btnEatIn.Enabled = true;
                        if ( CommonBase.CNN.langstr == "en-US" )
                           btnEatIn.Text = CommonBase.CNN.ebnt[5];
 		        else
                           btnEatIn.Text = CommonBase.CNN.cbnt[5];
                       }
               }
        }
        /// <summary>
        /// 使用されているリソースに後処理を実行します。
        /// </summary>
        /// Dispose clean up everything that in the context.
        protected override void Dispose(bool disposing)
		{
			if(disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows フォーム デザイナで生成されたコード
		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		[System.Diagnostics.DebuggerStepThrough]
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmChangeOrderType));
            this.btn_Exit = new System.Windows.Forms.Button();
            this.bnpickup = new System.Windows.Forms.Button();
            this.bnDelievery = new System.Windows.Forms.Button();
            this.btnwait = new System.Windows.Forms.Button();
            this.btnEatIn = new System.Windows.Forms.Button();
            this.btMenu5 = new System.Windows.Forms.Button();
            this.btMenu6 = new System.Windows.Forms.Button();
            this.btMenu7 = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // btn_Exit
            // 
            this.btn_Exit.AccessibleDescription = null;
            this.btn_Exit.AccessibleName = null;
            resources.ApplyResources(this.btn_Exit, "btn_Exit");
            this.btn_Exit.BackColor = System.Drawing.Color.BurlyWood;
            this.btn_Exit.BackgroundImage = null;
            this.btn_Exit.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btn_Exit.Name = "btn_Exit";
            this.btn_Exit.TabStop = false;
            this.btn_Exit.UseVisualStyleBackColor = false;
            this.btn_Exit.Click += new System.EventHandler(this.btn_Exit_Click);
            // 
            // bnpickup
            // 
            this.bnpickup.AccessibleDescription = null;
            this.bnpickup.AccessibleName = null;
            resources.ApplyResources(this.bnpickup, "bnpickup");
            this.bnpickup.BackColor = System.Drawing.Color.BurlyWood;
            this.bnpickup.BackgroundImage = null;
            this.bnpickup.Name = "bnpickup";
            this.bnpickup.TabStop = false;
            this.bnpickup.UseVisualStyleBackColor = false;
            this.bnpickup.Click += new System.EventHandler(this.bnpickup_Click);
            // 
            // bnDelievery
            // 
            this.bnDelievery.AccessibleDescription = null;
            this.bnDelievery.AccessibleName = null;
            resources.ApplyResources(this.bnDelievery, "bnDelievery");
            this.bnDelievery.BackColor = System.Drawing.Color.BurlyWood;
            this.bnDelievery.BackgroundImage = null;
            this.bnDelievery.Name = "bnDelievery";
            this.bnDelievery.TabStop = false;
            this.bnDelievery.UseVisualStyleBackColor = false;
            this.bnDelievery.Click += new System.EventHandler(this.bnDelievery_Click);
            // 
            // btnwait
            // 
            this.btnwait.AccessibleDescription = null;
            this.btnwait.AccessibleName = null;
            resources.ApplyResources(this.btnwait, "btnwait");
            this.btnwait.BackColor = System.Drawing.Color.BurlyWood;
            this.btnwait.BackgroundImage = null;
            this.btnwait.Name = "btnwait";
            this.btnwait.TabStop = false;
            this.btnwait.UseVisualStyleBackColor = false;
            this.btnwait.Click += new System.EventHandler(this.btnwait_Click);
            // 
            // btnEatIn
            // 
            this.btnEatIn.AccessibleDescription = null;
            this.btnEatIn.AccessibleName = null;
            resources.ApplyResources(this.btnEatIn, "btnEatIn");
            this.btnEatIn.BackColor = System.Drawing.Color.BurlyWood;
            this.btnEatIn.BackgroundImage = null;
            this.btnEatIn.Name = "btnEatIn";
            this.btnEatIn.TabStop = false;
            this.btnEatIn.UseVisualStyleBackColor = false;
            this.btnEatIn.Click += new System.EventHandler(this.btnEatIn_Click);
            // 
            // btMenu5
            // 
            this.btMenu5.AccessibleDescription = null;
            this.btMenu5.AccessibleName = null;
            resources.ApplyResources(this.btMenu5, "btMenu5");
            this.btMenu5.BackColor = System.Drawing.Color.BurlyWood;
            this.btMenu5.BackgroundImage = null;
            this.btMenu5.Name = "btMenu5";
            this.btMenu5.TabStop = false;
            this.btMenu5.UseVisualStyleBackColor = false;
            this.btMenu5.Click += new System.EventHandler(this.btMenu5_Click);
            // 
            // btMenu6
            // 
            this.btMenu6.AccessibleDescription = null;
            this.btMenu6.AccessibleName = null;
            resources.ApplyResources(this.btMenu6, "btMenu6");
            this.btMenu6.BackColor = System.Drawing.Color.BurlyWood;
            this.btMenu6.BackgroundImage = null;
            this.btMenu6.Name = "btMenu6";
            this.btMenu6.TabStop = false;
            this.btMenu6.UseVisualStyleBackColor = false;
            this.btMenu6.Click += new System.EventHandler(this.btMenu6_Click);
            // 
            // btMenu7
            // 
            this.btMenu7.AccessibleDescription = null;
            this.btMenu7.AccessibleName = null;
            resources.ApplyResources(this.btMenu7, "btMenu7");
            this.btMenu7.BackColor = System.Drawing.Color.BurlyWood;
            this.btMenu7.BackgroundImage = null;
            this.btMenu7.Name = "btMenu7";
            this.btMenu7.TabStop = false;
            this.btMenu7.UseVisualStyleBackColor = false;
            this.btMenu7.Click += new System.EventHandler(this.btMenu7_Click);
            // 
            // frmChangeOrderType
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.BackgroundImage = null;
            this.CancelButton = this.btn_Exit;
            this.Controls.Add(this.btMenu7);
            this.Controls.Add(this.btMenu6);
            this.Controls.Add(this.btMenu5);
            this.Controls.Add(this.btnwait);
            this.Controls.Add(this.btn_Exit);
            this.Controls.Add(this.bnpickup);
            this.Controls.Add(this.bnDelievery);
            this.Controls.Add(this.btnEatIn);
            this.Font = null;
            this.Icon = null;
            this.Name = "frmChangeOrderType";
            this.Load += new System.EventHandler(this.frmChangeOrderType_Load);
            this.ResumeLayout(false);

        }

  
        /// <summary>
        /// True when the order type was changed in this form.
        /// </summary>
        public bool bChangeOrderType
        {
            get 
            { return _bChangeOrderType; }
            set
            { _bChangeOrderType = value;  }
        }

        /// <summary>
        /// valid setting values are
        /// delivery 0
        /// eatin 1
        /// wait 2
        /// pickup 3
        /// </summary>
        public int orderType
        {
            get
            { return _orderType; }
            set{ _orderType = value; }
        }
        /// <summary>
        /// Waiter ID of the order
        /// </summary>
        public int WaiterID
        {
            get
            { return _WaiterID; }
            set { _WaiterID = value; }
        }

        /// <summary>
        /// CustomerID number of delivery customer
        /// </summary>
        public int customerID
        {
            get
            { return _customerID; }
            set
            { _customerID = value; }
        }

        /// <summary>
        /// tableid concat as delimeter of /
        /// </summary>
        public string tableIDs
        {
            get
            { return _tableIDs; }
            set { _tableIDs = value; }
        }
        public int PersonNum
        {
            get { return _PersonNum; }
            set { _PersonNum = value; }
        }



        #endregion

        /// <summary>
        /// Form close.
        /// </summary>
        private void btn_Exit_Click(object sender, System.EventArgs e)
		{
			// btn_Exit is also the form's CancelButton with DialogResult Cancel, so Escape ends
			// here too and _bChangeOrderType stays false.
			this.Close();
		}


        /// <summary>
        /// Eatin button click
        /// sets order type to eatin.
        /// </summary>
        /// <param name="sender">button object</param>
        /// <param name="e">event obj</param>
        private void btnEatIn_Click(object sender, System.EventArgs e)
        {
            // Repeats the BUFF test from the constructor and Load so the relabelled eat-in button
            // sends type 4.
            if ( CommonBase.CNN.sAppEdition == "BUFF") {
                   if (CommonBase.CNN.isMainMenuDisable(4)) {
                       change_order(4);
                       return;
                   }
               }
            change_order(1);
        }
        /// <summary>
        /// Wait button click
        /// sets order type to 2.
        /// </summary>
        /// <param name="sender">button obj </param>
        /// <param name="e">event obj</param>
        private void btnwait_Click(object sender, System.EventArgs e)
        {
            change_order(2);
        }
        /// <summary>
        /// Pickup button click
        /// sets order type to 3.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void bnpickup_Click(object sender, System.EventArgs e)
        {            
            change_order(3);
        }

        /// <summary>
        /// delivery button click
        /// sets order type to 0 and force open customer
        /// control form  to register delivery customer
        /// information.
        /// </summary>
        /// <param name="sender">button obj</param>
        /// <param name="e">event obj</param>
        private void bnDelievery_Click(object sender, System.EventArgs e)
        {
            change_order(0);
        }

        /// <summary>
        /// change order type.
        /// </summary>
        /// <param name="OrderType">new order type</param>
        private void change_order( int OrderType)
        {
            // The type and change flag are set before any follow-up dialog, so they hold even if
            // that dialog is cancelled.
            this._orderType = OrderType;
            _bChangeOrderType = true;
            //eatin button click
            if (OrderType == 1)
            {
                // Eat-in clears the wait/pickup flag and opens the table-setting dialog modally
                // with this form as owner, disposing it once it returns.
                CommonBase.CNN.waitpickupOrder = false;

                frmTableSetting frm = frmTableSetting.GetInstance(this);
                frm.ShowDialog(this);
				frm.Dispose();




            }//end of eatin
            else if (OrderType == 2)  //wait button clsick
            {
                // Types 2 and 3 both set waitpickupOrder to true and open no further dialog.
                CommonBase.CNN.waitpickupOrder = true;
            }//end of wait
            else if (OrderType == 3)  //save order
            {
                CommonBase.CNN.waitpickupOrder = true;
            }
            else if (OrderType == 4)  //in buffet
            {
                CommonBase.CNN.waitpickupOrder = false;
            }
            else
            {
                // Every value other than 1–4, including 0, 6 and 7, lands here: the customer
                // dialog runs modally with ChangeOrderTypeOP true only for its duration, its
                // CustomerID replaces customerID, and tableIDs is set to an empty string.
                CommonBase.CNN.waitpickupOrder = false;
                CommonBase.CNN.ChangeOrderTypeOP = true;
                frmOutOrder frm = new frmOutOrder(this);
                frm.ShowDialog(this);
                customerID = frm.CustomerID;
                frm.Dispose();
                CommonBase.CNN.ChangeOrderTypeOP = false;
                _tableIDs = "";
            }
            // Closes on every path, so one click ends this dialog whatever the follow-up dialog
            // returned.
            this.Close();
        }
        /// <summary>
        /// Not used.
        /// </summary>
        /// <param name="orderType"></param>
        /// <param name="WaiterID"></param>
        /// <param name="customerID"></param>
        public void changeOrderType(int orderType, int WaiterID, int customerID)
        {
        }

        private void frmChangeOrderType_Load(object sender, EventArgs e)
        {
            // Load runs after the constructor, so these labels replace any it set; indexes 0–3
            // give eat-in, wait, pickup and delivery in both arrays.
            if (CommonBase.CNN.langstr == "en-US")
            {
                btnEatIn.Text = CommonBase.CNN.ebnt[0];
                btnwait.Text = CommonBase.CNN.ebnt[1];
                bnpickup.Text = CommonBase.CNN.ebnt[2];
                bnDelievery.Text = CommonBase.CNN.ebnt[3];

            }
            else
            {
                btnEatIn.Text = CommonBase.CNN.cbnt[0];
                btnwait.Text = CommonBase.CNN.cbnt[1];
                bnpickup.Text = CommonBase.CNN.cbnt[2];
                bnDelievery.Text = CommonBase.CNN.cbnt[3];
            }

            // Disables delivery, wait and pickup but not eat-in, on top of whatever the
            // constructor already disabled.
            if (CommonBase.GlobalConstants.blnDenyChangeDineInType)
            {
                bnDelievery.Enabled = false;
                btnwait.Enabled = false;
                bnpickup.Enabled = false;
            }

            // special processing
            DispMenu();

            // Reapply the BUFF eat-in setup, since the labels and DispMenu above reset it.
            if (CommonBase.CNN.sAppEdition == "BUFF" && CommonBase.CNN.isMainMenuDisable(4))
            {
                btnEatIn.Enabled = true;
                btnEatIn.Text = CommonBase.CNN.langstr == "en-US" ? CommonBase.CNN.ebnt[5] : CommonBase.CNN.cbnt[5];
            }

               // Non-blank custom names are applied after the BUFF relabel, so DineInChangeTo wins
               // over the index 5 label.
               if (CommonBase.CNN.WaitChangeTo.Trim().Length > 0)
                   btnwait.Text = CommonBase.CNN.WaitChangeTo.Trim();
               if (CommonBase.CNN.DineInChangeTo.Trim().Length > 0)
                   btnEatIn.Text = CommonBase.CNN.DineInChangeTo.Trim();
               // The tests run in order 5, 6, 7 and the last match sets ordertypeCount; for
               // example a phone-in name plus more than six ebnt entries gives 6, and a non-blank
               // Orderenname[7] as well gives 7. btMenu7 can only appear when btMenu5 does.
               if (CommonBase.CNN.PhoneInChangeTo.Trim().Length > 0)
               {
                   ordertypeCount = 5;
                   btMenu5.Visible = true;
                   btMenu5.Text = CommonBase.CNN.PhoneInChangeTo.Trim();
               }
               if (CommonBase.CNN.ebnt.Length > 6)
               {
                   ordertypeCount = 6;
                   btMenu6.Visible = true;
                   btMenu6.Text = CommonBase.CNN.ebnt[6];
               }
               if (CommonBase.CNN.PhoneInChangeTo.Trim().Length > 0 && CommonBase.CNN.Orderenname[7].Trim().Length > 0)
               {
                   ordertypeCount = 7;
                   btMenu7.Visible = true;
                   btMenu7.Text = CommonBase.CNN.Orderenname[7].Trim();
               }
               // The designed heights of the eat-in and pickup rows make up the vertical space the
               // new rows must share.
               int orgheight = this.btnEatIn.Height + this.bnpickup.Height;
               int orgwidth = this.btnEatIn.Width;
               int orgwidth2 = this.btnwait.Width;

               int btnewheight = this.btnEatIn.Height;
               int btnewwidth = this.btnEatIn.Width;

               // Worked example: with 60-pixel eat-in and pickup buttons, orgheight is 120, so 7
               // buttons get 30 each and 5 or 6 buttons get 40; with 4 the designed heights stay.
               if (ordertypeCount > 6)   //7 menu
               {
                   btnewheight = orgheight / 4;
               }
               else if (ordertypeCount > 4)   // 6 menu
               {
                   btnewheight = orgheight / 3;
               }
               // Re-lays out the grid: eat-in and wait keep their tops, pickup and delivery form
               // row two directly under eat-in, and btMenu5 and btMenu6 form row three under
               // pickup in the eat-in and delivery columns; the extras copy eat-in's width and
               // font.
               if (ordertypeCount > 4)
               {
                   this.btnEatIn.Height = btnewheight;
                   this.btnwait.Height = btnewheight;
                   this.bnpickup.Height = btnewheight;
                   this.bnDelievery.Height = btnewheight;
                   this.btMenu5.Height = btnewheight;
                   this.btMenu6.Height = btnewheight;
                   this.btMenu7.Height = btnewheight;

                   this.btMenu5.Width = btnewwidth;
                   this.btMenu6.Width = btnewwidth;
                   this.btMenu7.Width = btnewwidth;


                   this.btMenu5.Font = this.btnEatIn.Font;
                   this.btMenu6.Font = this.btnEatIn.Font;
                   this.btMenu7.Font = this.btnEatIn.Font;

                   this.bnpickup.Top = this.btnEatIn.Top + this.btnEatIn.Height;
                   this.bnDelievery.Top = this.btnEatIn.Top + this.btnEatIn.Height;
                   this.btMenu5.Top = this.bnpickup.Top + this.bnpickup.Height;
                   this.btMenu6.Top = this.btMenu5.Top;
                   this.btMenu5.Left = btnEatIn.Left;
                   this.btMenu6.Left = bnDelievery.Left;
               }
               // A seventh button gets a fourth row directly under btMenu5.
               if (ordertypeCount > 6)   //7 menu
               {
                   this.btMenu7.Top = this.btMenu5.Top + this.btMenu5.Height;
                   this.btMenu7.Left = this.btMenu5.Left;
               }

        }

        /// <summary>
        /// Reads a comma-separated setting such as "1,3", which disables wait and then delivery; an
        /// empty setting returns at once, int.Parse accepts surrounding spaces, and entries it
        /// rejects become 0, which SetMenuOption ignores.
        /// </summary>
        public  void DispMenu() {
            if (CommonBase.CNN.MainMenuDisableOption.Length == 0)   return;

            string[] menus = CommonBase.CNN.MainMenuDisableOption.Split(",".ToCharArray());
            
            int dispVal;
            
            foreach (string menu in menus)
            {
                dispVal = 0;
                try {
                    dispVal = int.Parse(menu);
                } catch (Exception) {
                    dispVal = 0;
                }
                SetMenuOption(dispVal);
            }
        }
        /// <summary>
        /// Maps 1 to wait, 2 to pickup, 3 to delivery and 4 to eat-in; other values do nothing, and
        /// since it only disables, repeated entries are harmless.
        /// </summary>
        public void SetMenuOption(int myint)
        {
            switch (myint)
            {
                case 1:
                    this.btnwait.Enabled = false;
                    break;
                case 2:
                    this.bnpickup.Enabled = false;
                    break;
                case 3:
                    this.bnDelievery.Enabled = false;
                    break;
                case 4:
                    this.btnEatIn.Enabled = false;
                    break;
            }
        }

        /// <summary>
        /// Sends type 4, the same value as the BUFF eat-in button.
        /// </summary>
        private void btMenu5_Click(object sender, EventArgs e)
        {
            change_order(4);  // phone order
        }

        /// <summary>
        /// Types 6 and 7 are outside 1–4, so change_order opens the customer dialog for them just
        /// as for delivery.
        /// </summary>
        private void btMenu6_Click(object sender, EventArgs e)
        {
            change_order(6);
        }

        private void btMenu7_Click(object sender, EventArgs e)
        {
            change_order(7);
        }
    }
}

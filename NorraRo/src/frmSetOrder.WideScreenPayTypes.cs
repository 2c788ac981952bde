/*
 * Event handlers for the order form. They cover the coupon toggle, the order-type buttons, a timer
 * that reloads menu categories when the set shown for the current hour changes, the layout of the
 * pay-type buttons by screen size, the toggles for the quick special-text popup, the print-check
 * button and the shared CNN.pauseBarCodeScan flag set while certain text fields have focus. Most
 * handlers store a value in form state (OrderType, CouponList, CNN flags) and then pass it to a
 * form method such as setOrderType, setPayType or ShowPrice.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlTypes;
using System.Data.Common;
using NorraRo.PosControl;

using System.ComponentModel.Design;


using NorraRo;
using MySql.Data.MySqlClient;


using AxMapPoint;
using MapPoint;
using System.Security.Cryptography;


namespace NorraRo
{
	/// <summary>
	/// Summary description for frmSetOrder.
	/// </summary>
	
	public partial class frmSetOrder : System.Windows.Forms.Form
	{		

		#region Event Handling Code
		private void chkCoupon_CheckedChanged(object sender, System.EventArgs e)
		{
			if (chkCoupon.Checked)
			{
				SetCoupon();
			}
			else
			{
				// Turning the coupon off treats a blank paid input as "0". If nothing is left
				// unpaid but something was paid, it returns early: CouponList is kept and the
				// price is not recomputed.
				string textPayed = txtinput.Text.Trim() =="" ? "0" : txtinput.Text.Trim();
				double amt2;
				// A blank unpaid box becomes "0" here, so the conversion below can parse it.
				try
				{
					amt2 = Convert.ToDouble(txtUnPaid.Text);
				}
				catch
				{
					txtUnPaid.Text = txtUnPaid.Text.Trim() =="" ? "0" : txtUnPaid.Text.Trim();
				}
				double amt = Convert.ToDouble(txtUnPaid.Text) ;
				// Example: unpaid 0 and paid 25 returns here. Unpaid 12.50 goes on to clear the
				// coupons, recompute the price and reset the label.
				if (amt <=0 && Convert.ToDouble(textPayed) >0)
				{
					return;
				}
				CouponList.Clear();
				ShowPrice();
				chkCoupon.Text = "Coupon";
			}
		}

		/// <summary>
		/// Each of the seven order-type buttons stores its code, 0 to 6, in OrderType before
		/// applying it with setOrderType.
		/// </summary>
		private void btodtype0_Click(object sender, System.EventArgs e)
		{
			OrderType = 0;
			setOrderType(OrderType);
		}

		private void btodtype1_Click(object sender, System.EventArgs e)
		{
			OrderType = 1;
			setOrderType(OrderType);
		}

		private void btodtype2_Click(object sender, System.EventArgs e)
		{
			OrderType = 2;
			setOrderType(OrderType);
		}

		private void btodtype3_Click(object sender, System.EventArgs e)
		{
			OrderType = 3;
			setOrderType(OrderType);
		}

		private void btodtype4_Click(object sender, System.EventArgs e)
		{
			OrderType = 4;
			setOrderType(OrderType);
		}

		private void btodtype5_Click(object sender, System.EventArgs e)
		{
			OrderType = 5;
			setOrderType(OrderType);
		}

		private void btodtype6_Click(object sender, System.EventArgs e)
		{
			OrderType = 6;
			setOrderType(OrderType);
		}

		private void timerCata_Tick(object sender, System.EventArgs e)
		{
			// When this config flag is set, the timer turns itself off and is never restarted from
			// here.
			if (CNN.boolConfig("NoControlCatagoryShow")) {
				timerCata.Enabled =false ;
				return;
			}
			if (CNN.menucattableAll.Rows.Count ==0) CNN.loadCataAll();
			if (CNN.menucattableAll.Rows.Count > 0) {
				// DayOfWeek gives 0 for Sunday up to 6 for Saturday. The digit is matched against
				// the NotShowWeekDays text with LIKE.
				int wk0 = Convert.ToInt32(System.DateTime.Today.DayOfWeek);
				// Finds categories with limited hours (starting after 0 or ending before 24) that
				// are not hidden today. With none, the shown set cannot change by hour, so the
				// timer stops.
				DataRow[] whlwk0 = CNN.menucattableAll.Select(" (StartTime > 0 or EndTime <24) and ((NotShowWeekDays is null) or ( NotShowWeekDays Not Like '%" 
					+ wk0.ToString().Trim() + "%')) ");
				if (whlwk0.Length == 0) {
					timerCata.Enabled =false ;
					return;
				}
				// The AutoPhone timer is paused during the check and restored to its earlier state
				// at the end.
				bool autophone =AutoPhone.Enabled ;
				AutoPhone.Enabled =false ;
				DateTime ss = MainLib.GetServerDateTime();
				int hh = Convert.ToInt32(ss.Hour.ToString()) ;
				// Categories active in the server's current hour. Example: with hh = 14, a row
				// with StartTime 11 and EndTime 15 matches, but one with EndTime 14 does not.
				DataRow[] dr0 =CNN.menucattableAll.Select("(StartTime <= " + hh + " and EndTime >" + hh + " ) and ((NotShowWeekDays is null) or  " +
					"(NotShowWeekDays Not Like '%" + wk0.ToString().Trim() + "%'))" );
				// A count that differs from the loaded menucattable means the hourly set changed.
				// The timer is stopped while the menu is reloaded and redrawn, then restarted.
				if (dr0.Length !=  CNN.menucattable.Rows.Count){
					timerCata.Enabled =false ;
					CNN.loadMENUtable();
                    ShowMenuCategory(sectionid);
					// Re-checks the previously selected category radio by its name. Any failure,
					// such as the category no longer being shown, is ignored.
					try
					{
						string cname = this.CurrentCataRd.Name;
						RadioButton crd = (RadioButton)getControl(cname)[0];
						crd.Checked =true ;
					}
					catch 
					{}
					timerCata.Enabled =true ;
				}
				AutoPhone.Enabled =autophone ;
			}
		}

		private void btspecial_Click(object sender, System.EventArgs e)
		{
			bnspecial_Click(sender,e);
		}

		private void btChangeOK_Click(object sender, System.EventArgs e)
		{
			palChange.Visible =false ;
		}

		private void timerChange_Tick(object sender, System.EventArgs e)
		{
			// Single-shot timer: it disables itself and hides the change panel.
			timerChange.Enabled =false ;
			palChange.Visible =false ;
		}

		private void AutoCashPay_Tick(object sender, System.EventArgs e)
		{
            AutoCashPay.Enabled = false;
		}

        /// <summary>
        /// Lays out the pay-type radio buttons. Widths of 1025 to 1079 with a height of at least
        /// 768 match neither branch and leave the layout unchanged.
        /// </summary>
        public void wScreenPayType() {
            int topp = 0;
            int btnwidth = rdCash.Width;
            int cintb = 0;
            Control con;
            // For a wide or short screen, the four extra pay buttons always move into groupBox1.
            // Every visible control there is then spread across the full width.
            if (CNN.WinFormWidth > 1079 || CNN.WinFormHeight <768) {
                palPay.Width = palSystem.Width;
                groupBox1.Height = 95;
                groupBox1.Left = 0;
                groupBox1.Width = palPay.Width;
                palPayConf.Width = palPay.Width;
                palPayConf.Top = 110;
                // Centers GBconfirm in the space right of numKey2, less a 100-pixel margin.
                // Example: palPay 1000, numKey2 300 and GBconfirm 400 put it 100 pixels right of
                // numKey2.
                GBconfirm.Left = numKey2.Left + numKey2.Width 
                    + Convert.ToInt32((palPay.Width - numKey2.Width - GBconfirm.Width - 100) / 2);
                palCash.Left = GBconfirm.Left;
                palCash2.Left = GBconfirm.Left;
                chkTerminalPay.Left = GBconfirm.Left;
                ExtPaygB.Controls.Remove(rdbedit);
                ExtPaygB.Controls.Remove(rdClub);
                ExtPaygB.Controls.Remove(rdCompl);
                ExtPaygB.Controls.Remove(rdCart);
                groupBox1.Controls.Add(rdbedit);
                groupBox1.Controls.Add(rdClub);
                groupBox1.Controls.Add(rdCompl);
                groupBox1.Controls.Add(rdCart);
                foreach (Object o in groupBox1.Controls) {
                    con = (System.Windows.Forms.Control)o;
                    if (con.Visible) {
                        cintb = cintb + 1;
                    }
                }
                // The count includes every visible control, but only controls whose name contains
                // "rd" are placed. Example: width 800 with 8 visible gives width 98 and lefts of
                // 1, 100, 199 and so on.
                if (cintb > 0) btnwidth = Convert.ToInt32(groupBox1.Width / cintb) - 2;
                foreach (Object o in groupBox1.Controls)
                {
                   con = (System.Windows.Forms.Control)o;
                   if (con.Visible)
                       if (!(con.Name.IndexOf("rd") == -1))
                       {
                           con.Left = topp + 1;
                           con.Top = 5;
                           con.Width = btnwidth;
                           topp = topp + btnwidth + 1;
                       }
               }
                ExtPaygB.Top = groupBox1.Top + groupBox1.Height;
                this.Update();
            } else if (CNN.WinFormWidth <=1024) {
                int cintc = 0;
                // cintc counts the visible buttons in ExtPaygB only while that box is shown, after
                // it is placed to the right of palPayConf.
                if (ExtPaygB.Visible) {
                    palPayConf.Left = -15;
                    rdbedit.Left = 0;
                    rdClub.Left = 0;
                    rdCompl.Left = 0;
                    rdCart.Left = 0;
                    ExtPaygB.Top = groupBox1.Top + groupBox1.Height;
                    ExtPaygB.Left = palPayConf.Left + palPayConf.Width;
                    foreach (Object o in ExtPaygB.Controls) {
                        con = (System.Windows.Forms.Control)o;
                        if (con.Visible) {
                            cintc = cintc + 1;
                        }
                    }
                }
                foreach (Object o in groupBox1.Controls) {
                    con = (System.Windows.Forms.Control)o;
                    if (con.Visible) {
                        cintb = cintb + 1;
                    }
                }
                // With fewer than 6 visible buttons, any visible extra buttons merge into
                // groupBox1 and ExtPaygB is hidden.
                if (cintb < 6 && cintc > 0) {
                    ExtPaygB.Controls.Remove(rdbedit);
                    ExtPaygB.Controls.Remove(rdClub);
                    ExtPaygB.Controls.Remove(rdCompl);
                    ExtPaygB.Controls.Remove(rdCart);
                    groupBox1.Controls.Add(rdbedit);
                    groupBox1.Controls.Add(rdClub);
                    groupBox1.Controls.Add(rdCompl);
                    groupBox1.Controls.Add(rdCart);
                    ExtPaygB.Visible = false;
                }
                if (cintb < 6 ) {
                    groupBox1.Left = 0;
                    groupBox1.Width = palPay.Width;
                    // cintb was counted before the merge, so the moved buttons are added back
                    // through cintc. Example: 4 + 2 buttons across 600 pixels gives a width of 98.
                    if (cintb > 0) btnwidth = Convert.ToInt32(groupBox1.Width / (cintb + cintc)) - 2;
                    foreach (Object o in groupBox1.Controls)  {
                        con = (System.Windows.Forms.Control)o;
                        if (con.Visible) {
                            if (!(con.Name.IndexOf("rd") == -1))
                            {
                                con.Left = topp + 1;
                                con.Top = 5;
                                con.Width = btnwidth;
                                topp = topp + btnwidth + 1;
                            }
                        }
                    }
                }
            }
        }

   private void btmap_hide_Click(object sender, EventArgs e) {
       panel_map.Visible=false;
   }
   /// <summary>
   /// Pay-type codes 8 to 11 are passed with their radio button to setPayType.
   /// </summary>
   private void rdbedit_CheckedChanged( object sender, EventArgs e ) {
       setPayType(rdbedit,8);
   }
   private void rdClub_CheckedChanged( object sender, EventArgs e ) {
       setPayType(rdClub, 9);
   }
   private void rdCompl_CheckedChanged( object sender, EventArgs e ) {
       setPayType(rdCompl, 10);
   }
   private void rdCart_CheckedChanged( object sender, EventArgs e ) {
       setPayType(rdCart, 11);
   }
   private void timer200_Tick( object sender, EventArgs e ) {
       // With this flag set, printing the check is allowed only when every detail row has finished
       // = 1. An empty order or one unfinished row disables it.
       if (CNN.boolConfig("DisablePrintCheckBeforeSendAll")) {
           if (OrderDetailDataTable.Rows.Count == 0) {
               bnPrtCheck.Enabled = false;
           } else {
               DataRow[] wd2 = OrderDetailDataTable.Select(" finished = 1 ");
               bnPrtCheck.Enabled = (wd2.Length == OrderDetailDataTable.Rows.Count);
           }
       }
   }
   private void chPopup_Click( object sender, EventArgs e ) {
       // Flips FillShapeType between 0 and 1 and mirrors it on the other control. This handler
       // only opens palListEd, and only when the result is 1.
       chAutoPopup.FillShapeType = 1 - chAutoPopup.FillShapeType;
       chPopup.FillShapeType = chAutoPopup.FillShapeType;
       if (chAutoPopup.FillShapeType == 1 ) {
           palListEd.Visible = true;
           txtQSpTxt.Text = "";
       }
   }
   private void chAutoPopup_Click( object sender, EventArgs e ) {
       // Same toggle; this handler only hides palListEd, and only when the result is 0.
       chAutoPopup.FillShapeType = 1 - chAutoPopup.FillShapeType;
       chPopup.FillShapeType = chAutoPopup.FillShapeType;
       if (chAutoPopup.FillShapeType == 0) {
           palListEd.Visible = false;
       }
   }
   private void txtinput_Enter( object sender, EventArgs e ) {
       // The shared flag stays true while any of the four text fields below has focus and is
       // cleared on leave.
       CNN.pauseBarCodeScan = true;
   }
   private void txtinput_Leave( object sender, EventArgs e ) {
       CNN.pauseBarCodeScan = false;
   }
   private void txtQSpTxt_Leave( object sender, EventArgs e ) {
       CNN.pauseBarCodeScan = false; 
   }
   private void txtQSpTxt_Enter( object sender, EventArgs e ) {
       CNN.pauseBarCodeScan = true;
   }
   private void Txtdishcode_Leave( object sender, EventArgs e ) {
       CNN.pauseBarCodeScan = false; 
   }
   private void Txtdishcode_Enter( object sender, EventArgs e ) {
       CNN.pauseBarCodeScan = true;
   }
   private void txtSearch_Leave( object sender, EventArgs e ) {
       CNN.pauseBarCodeScan = false; 
   }
   private void txtSearch_Enter( object sender, EventArgs e ) {
       CNN.pauseBarCodeScan = true;
   }
   private void btPreSPTxt_Click( object sender, EventArgs e ) {
       // Runs only when PreQuickSpecialText is configured. Text chosen in the dialog replaces
       // txtQSpTxt. Any non-empty text, including text left from before a cancel, is then
       // submitted through btQSpTxt_Click.
       if (CNN.config("PreQuickSpecialText").Length > 0) {
           frmPreQuickSpecial w = new frmPreQuickSpecial();
           w.ShowDialog();
           if (w.status) {
               txtQSpTxt.Text = w.SpTxt;
           }
           w.Dispose();
           if (txtQSpTxt.Text.Trim().Length > 0) btQSpTxt_Click(sender, e);
       }
   }

		#endregion

		protected override void Dispose(bool disposing)
		{
			// The components container is disposed only on an explicit dispose, before the base
			// form releases its own resources.
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

	}
}

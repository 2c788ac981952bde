/*
 * Lays out the payment-type area of the frmUnionPay form to fit the screen size held in CNN, and
 * handles a few form events. countCouponFee adds a capped coupon amount to a running total.
 * wScreenPayType and wScreenPayType2 resize panels from CNN.WinFormWidth and palList, and the
 * second also moves four radio buttons between ExtPaygB and groupBox1 and spreads the visible ones
 * across one row. The text box enter and leave handlers switch CNN.pauseBarCodeScan on and off.
 */
using System;
using System.Windows.Forms;

namespace NorraRo
{
	/// <summary>
	/// Summary description for frmUnionPay.
	/// </summary>
	public partial class frmUnionPay : System.Windows.Forms.Form
	{
		// 覆盖金额计算
		private double countCouponFee(double vOrginCouponTotal, double countTotal)
		{
			double vCountOverMoney = 0, vReturnCountMoney = 0;
			// With a zero or negative total, or with no coupons, nothing is added and the original
			// total comes back unchanged.
			if (countTotal > 0 && CouponList.Count > 0)
			{
				foreach (Coupon vCoupon in CouponList)
				{
					vCountOverMoney = vCountOverMoney + vCoupon.getCouponFee(countTotal);					
				}

				// Caps the coupon sum at countTotal. Example: coupons giving 30 and 50 against a
				// total of 60 sum to 80, so 60 is used; with an original total of 10 the result is
				// 70.
				if (vCountOverMoney < countTotal)
				{
					vReturnCountMoney = vCountOverMoney;
				}
				else
				{
					vReturnCountMoney = countTotal;
				}
			}
			return vOrginCouponTotal + vReturnCountMoney;	
		}		

		private void bnPrtCheck_Click(object sender, System.EventArgs e)
		{
			PrintCashReceipt(-1);
		}

		public void wScreenPayType()
		{
			if(CNN.WinFormWidth > 1079)
			{
				palPay.Width = (CNN.WinFormWidth-palList.Width-140);
				palPayConf.Width =  palPay.Width;
				// Centres GBconfirm in the space to the right of numKey2 inside palPay.
				GBconfirm.Left = numKey2.Left + numKey2.Width +Convert.ToInt32((palPay.Width - numKey2.Width - GBconfirm.Width)/2);
				palCash.Left = GBconfirm.Left;
			}
		}

		public void wScreenPayType2() {
			int intLeft = 0;
			int intWidth = this.rdCash.Width;
			int intAllow = 0;

			// Widths from 1025 to 1079 with a height of at least 768 match neither branch, so only
			// the final ExtPaygB placement runs for them.
			if (CNN.WinFormWidth > 1079 || CNN.WinFormHeight < 768) {// 1280 1024 1440 
				#region 1280/1024/1440
				palPay.Width = (CNN.WinFormWidth - palList.Width - 140);
				palPayConf.Width = palPay.Width;
				GBconfirm.Left = numKey2.Left + numKey2.Width + Convert.ToInt32((palPay.Width - numKey2.Width - GBconfirm.Width) / 2);
				palCash.Left = GBconfirm.Left;

				// 扩展面板移动到
				groupBox1.Height = 95;
				groupBox1.Left = 0;
				groupBox1.Width = palPay.Width;
				palPayConf.Width = palPay.Width;
				palPayConf.Top = 95 + 15;
				GBconfirm.Left = numKey2.Left + numKey2.Width
					+ Convert.ToInt32((palPay.Width - numKey2.Width - GBconfirm.Width - 100) / 2);
				palCash.Left = GBconfirm.Left;
				chkTerminalPay.Left = GBconfirm.Left;

				// Moves the four extra radio buttons into the main row, so ExtPaygB no longer
				// holds them.
				this.ExtPaygB.Controls.Remove(this.rdbedit);
				this.ExtPaygB.Controls.Remove(this.rdClub);
				this.ExtPaygB.Controls.Remove(this.rdCompl);
				this.ExtPaygB.Controls.Remove(this.rdCart);

				this.groupBox1.Controls.Add(this.rdbedit);
				this.groupBox1.Controls.Add(this.rdClub);
				this.groupBox1.Controls.Add(this.rdCompl);
				this.groupBox1.Controls.Add(this.rdCart);

				// Every visible control is counted, even though only those whose name contains
				// "rd" are placed below.
				foreach (object m in groupBox1.Controls) {
					Control cControl = (Control)m;
					if (cControl.Visible) { intAllow++; }
				}

				// Splits the row evenly. Example: a width of 600 with 5 visible controls gives 118
				// each, and the buttons start at Left 1, 120, 239 and so on.
				if (intAllow > 0) intWidth = Convert.ToInt32(this.groupBox1.Width / intAllow) - 2;

				foreach (object k in groupBox1.Controls) {
					Control cControl = (Control)k;
					if (cControl.Visible)
						if (cControl.Name.IndexOf("rd") > -1) {
							cControl.Left = intLeft + 1;
							cControl.Top = 5;
							cControl.Width = intWidth;
							intLeft = intLeft + intWidth + 1;
						}
				}
				#endregion 1280/1024/1440
			}
			else if (CNN.WinFormWidth <= 1024) {// 800
				#region 800
				int intAllow2 = 0;
				// ExtPaygB is placed to the right of palPayConf, and its visible controls are
				// counted only when the panel is showing.
				if (this.ExtPaygB.Visible) {
					this.palPayConf.Left = -15;
					this.rdbedit.Left = 0;
					this.rdClub.Left = 0;
					this.rdCompl.Left = 0;
					this.rdCart.Left = 0;
					this.ExtPaygB.Top = groupBox1.Top + groupBox1.Height;
					palPay.Width = (CNN.WinFormWidth - btClose.Width - palList.Width - 60);
					ExtPaygB.Left = palPayConf.Left + palPayConf.Width;

					// 计算个数
					foreach (object m in ExtPaygB.Controls) {
						Control cControl = (Control)m;
						if (cControl.Visible) { intAllow2++; }
					}
				}

				foreach (object k in groupBox1.Controls) {
					Control cControl = (Control)k;
					if (cControl.Visible) { intAllow++; }
				}

				// With fewer than six visible buttons, the extra buttons are brought back into the
				// main row and the side panel is hidden.
				if (intAllow < 6 && intAllow2 > 0) {
					this.ExtPaygB.Controls.Remove(this.rdbedit);
					this.ExtPaygB.Controls.Remove(this.rdClub);
					this.ExtPaygB.Controls.Remove(this.rdCompl);
					this.ExtPaygB.Controls.Remove(this.rdCart);

					this.groupBox1.Controls.Add(this.rdbedit);
					this.groupBox1.Controls.Add(this.rdClub);
					this.groupBox1.Controls.Add(this.rdCompl);
					this.groupBox1.Controls.Add(this.rdCart);
					this.ExtPaygB.Visible = false;
				}

				if (intAllow < 6) {
					// 扩展面板移动到
					palPay.Width = (CNN.WinFormWidth - btClose.Width - palList.Width - 60);
					groupBox1.Left = 0;
					groupBox1.Width = palPay.Width;
					this.ExtPaygB.Visible = false;

					// intAllow and intAllow2 were counted before the buttons moved. Example: 4
					// plus 2 across a width of 600 gives 98 each.
					if (intAllow > 0) intWidth = Convert.ToInt32(this.groupBox1.Width / (intAllow + intAllow2)) - 2;

					foreach (object k in groupBox1.Controls) {
						Control cControl = (Control)k;
						if (cControl.Visible) {
							if (cControl.Name.IndexOf("rd") > -1) {
								cControl.Left = intLeft + 1;
								cControl.Top = 5;
								cControl.Width = intWidth;
								intLeft = intLeft + intWidth + 1;
							}
						}
					}
				}
				#endregion 800
			}
			// Runs for every screen size and keeps ExtPaygB directly under groupBox1.
			ExtPaygB.Top = groupBox1.Top + groupBox1.Height;
		}

		private void frmUnionPay_Activated(object sender, System.EventArgs e)
		{
			// Resets strPreUnionPay to "|" each time the form becomes active.
			strPreUnionPay = "|";
            if(CNN.WinFormWidth <= 1024) {
			    this.ExtPaygB.Visible = false;
			}			
		}

		private void txtinput_Leave(object sender, System.EventArgs e)
		{
            CNN.pauseBarCodeScan = false;
		}

		private void txtinput_Enter(object sender, System.EventArgs e)
		{
            CNN.pauseBarCodeScan = true;
		}

		/// <summary> 
		/// 清理所有正在使用的资源。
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
	}
}

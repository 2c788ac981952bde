/*
 * A borderless order-review screen lists the guest's current order as receipt text and offers
 * buttons to change, pay for or leave that order. showreciept reads the shop header fields from
 * CommonBase.CNN and the order and special-request rows from the Temp tables. It turns each row
 * into fixed-width lines, then appends totals from caculateorderfee. The edit buttons are enabled
 * only while the order has rows. Most button handlers close this form and then open the next
 * dialog modally, and the Closing handler calls Temp.ttsSkip on every close.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Data;
using System.ComponentModel;
using System.Media;

namespace NorraRo
{
	/// <summary>
	/// showreciept is protected and the Load handler is empty, so the receipt list stays empty
	/// until a caller or subclass runs showreciept.
	/// </summary>
	public class frmCheck : System.Windows.Forms.Form
	{
		/// <summary>
		/// This stays null unless the designer adds components, which is why Dispose checks it
		/// before disposing.
		/// </summary>
		private System.ComponentModel.Container components;
		/// <summary>
		/// The receipt is shown one string per item. SelectionMode.None keeps the list
		/// display-only, so its SelectedIndexChanged handler has nothing to react to.
		/// </summary>
		protected System.Windows.Forms.ListBox lbpayment;
		protected System.Windows.Forms.Button btnBack;
		protected System.Windows.Forms.GroupBox GroupBox4;
		protected System.Windows.Forms.Button btnDelete;
		protected System.Windows.Forms.Button btnCancel;
		protected System.Windows.Forms.Button btnCheckout;
		protected System.Windows.Forms.Button btnContinue;
		protected System.Windows.Forms.Button btnQty;
		protected System.Windows.Forms.Button btnRequest;

		public frmCheck()
		{
			InitializeComponent();
		}

		/// <summary>
		/// The designer container is released only on an explicit dispose. Finalizer calls skip it
		/// and go straight to the base class.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if(disposing)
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
		/// Event handlers are attached as each control is created, before any layout properties are
		/// set. The control tree is filled only between SuspendLayout and ResumeLayout(false).
		/// </summary>
		[System.Diagnostics.DebuggerStepThrough]
		private void InitializeComponent()
		{
			this.btnBack = new System.Windows.Forms.Button();
			this.Load += new System.EventHandler(this.frmMenuCategory_Load);
			this.btnBack.Click += new System.EventHandler(this.btnBack_Click);
			this.Closing += new System.ComponentModel.CancelEventHandler(this.frmCheck_Closing);
			this.GroupBox4 = new System.Windows.Forms.GroupBox();
			this.lbpayment = new System.Windows.Forms.ListBox();
			this.lbpayment.SelectedIndexChanged += new System.EventHandler(this.lbpayment_SelectedIndexChanged);
			this.btnDelete = new System.Windows.Forms.Button();
			this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			this.btnCheckout = new System.Windows.Forms.Button();
			this.btnCheckout.Click += new System.EventHandler(this.btnCheckout_Click);
			this.btnContinue = new System.Windows.Forms.Button();
			this.btnContinue.Click += new System.EventHandler(this.btnContinue_Click);
			this.btnQty = new System.Windows.Forms.Button();
			this.btnQty.Click += new System.EventHandler(this.btnQty_Click);
			this.btnRequest = new System.Windows.Forms.Button();
			this.btnRequest.Click += new System.EventHandler(this.btnRequest_Click);
			this.GroupBox4.SuspendLayout();
			this.SuspendLayout();
			//
			// btnBack
			//
			this.btnBack.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(128)), ((System.Byte)(255)));
			this.btnBack.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btnBack.Location = new System.Drawing.Point(584, 696);
			this.btnBack.Name = "btnBack";
			this.btnBack.Size = new System.Drawing.Size(160, 64);
			this.btnBack.TabIndex = 2;
			this.btnBack.Text = "Back";
			//
			// GroupBox4
			//
			this.GroupBox4.Controls.Add(this.lbpayment);
			this.GroupBox4.ForeColor = System.Drawing.SystemColors.ControlText;
			this.GroupBox4.Location = new System.Drawing.Point(472, 0);
			this.GroupBox4.Name = "GroupBox4";
			this.GroupBox4.Size = new System.Drawing.Size(384, 680);
			this.GroupBox4.TabIndex = 74;
			this.GroupBox4.TabStop = false;
			this.GroupBox4.Text = "Invoice Info";
			//
			// lbpayment
			//
			this.lbpayment.BackColor = System.Drawing.SystemColors.Info;
			this.lbpayment.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.lbpayment.Font = new System.Drawing.Font("NSimSun", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(134)));
			this.lbpayment.ItemHeight = 19;
			this.lbpayment.Location = new System.Drawing.Point(8, 16);
			this.lbpayment.Name = "lbpayment";
			this.lbpayment.SelectionMode = System.Windows.Forms.SelectionMode.None;
			this.lbpayment.Size = new System.Drawing.Size(368, 646);
			this.lbpayment.TabIndex = 8;
			//
			// btnDelete
			//
			this.btnDelete.BackColor = System.Drawing.Color.Tomato;
			this.btnDelete.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btnDelete.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.btnDelete.Location = new System.Drawing.Point(872, 72);
			this.btnDelete.Name = "btnDelete";
			this.btnDelete.Size = new System.Drawing.Size(120, 64);
			this.btnDelete.TabIndex = 80;
			this.btnDelete.Text = "Delete";
			//
			// btnCancel
			//
			this.btnCancel.BackColor = System.Drawing.Color.DeepSkyBlue;
			this.btnCancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btnCancel.Location = new System.Drawing.Point(872, 576);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(120, 64);
			this.btnCancel.TabIndex = 79;
			this.btnCancel.Text = "Cancel Order";
			//
			// btnCheckout
			//
			this.btnCheckout.BackColor = System.Drawing.Color.Turquoise;
			this.btnCheckout.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btnCheckout.Location = new System.Drawing.Point(872, 472);
			this.btnCheckout.Name = "btnCheckout";
			this.btnCheckout.Size = new System.Drawing.Size(120, 64);
			this.btnCheckout.TabIndex = 78;
			this.btnCheckout.Text = "Checkout";
			//
			// btnContinue
			//
			this.btnContinue.BackColor = System.Drawing.Color.LawnGreen;
			this.btnContinue.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btnContinue.Location = new System.Drawing.Point(872, 368);
			this.btnContinue.Name = "btnContinue";
			this.btnContinue.Size = new System.Drawing.Size(120, 64);
			this.btnContinue.TabIndex = 77;
			this.btnContinue.Text = "Continue To Order";
			//
			// btnQty
			//
			this.btnQty.BackColor = System.Drawing.Color.Gold;
			this.btnQty.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btnQty.Location = new System.Drawing.Point(872, 176);
			this.btnQty.Name = "btnQty";
			this.btnQty.Size = new System.Drawing.Size(120, 64);
			this.btnQty.TabIndex = 76;
			this.btnQty.Text = "Set Quantity";
			//
			// btnRequest
			//
			this.btnRequest.BackColor = System.Drawing.SystemColors.ControlDark;
			this.btnRequest.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btnRequest.Location = new System.Drawing.Point(872, 272);
			this.btnRequest.Name = "btnRequest";
			this.btnRequest.Size = new System.Drawing.Size(120, 64);
			this.btnRequest.TabIndex = 75;
			this.btnRequest.Text = "Special Request";
			//
			// frmCheck
			//
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(1036, 780);
			this.Controls.Add(this.btnDelete);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnCheckout);
			this.Controls.Add(this.btnContinue);
			this.Controls.Add(this.btnQty);
			this.Controls.Add(this.btnRequest);
			this.Controls.Add(this.GroupBox4);
			this.Controls.Add(this.btnBack);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "frmCheck";
			this.ShowInTaskbar = false;
			this.Text = "frmMenuCategory";
			this.GroupBox4.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// The Load handler is empty, so opening the form fills nothing by itself.
		/// </summary>
		private void frmMenuCategory_Load(object sender, System.EventArgs e)
		{
		
		}

		/// <summary>
		/// Continue, Cancel and Back are left alone so the guest can still leave an empty order.
		/// </summary>
		private void ShowButton(bool blnShow)
		{
			this.btnRequest.Enabled = blnShow;
			this.btnQty.Enabled = blnShow;
			this.btnDelete.Enabled = blnShow;
			this.btnCheckout.Enabled = blnShow;
		}

		/// <summary>
		/// Only leading padding is added, so centred lines have no trailing spaces.
		/// </summary>
		private string stringCenter(string str,int totallength)
		{
			string padding;
			int strlen = str.Length;
			// Integer division rounds the padding down. For example, "Tip" in 33 columns gets (33
			// - 3) / 2 = 15 leading spaces, and an odd remainder shifts the text one column left.
			int iblank = Convert.ToInt32((totallength-strlen)/2);
			padding = CommonBase.CNN.rdstr(" ",iblank);
			return padding+str;
		}


		protected void showreciept()
		{
			// 33 is the column width used to centre the header lines.
			int linelen = 33;
			string strDesc = "";
			// With no shop name the method returns before clearing the list, so whatever was shown
			// before stays on screen.
			if (CommonBase.CNN.resname == "")
			{				
				return;
			}

			lbpayment.Items.Clear();
			lbpayment.Items.Add(this.stringCenter(CommonBase.CNN.resname,linelen));
			lbpayment.Items.Add(this.stringCenter(CommonBase.CNN.streetname,linelen));
			// City, state and zip are joined into one string before centring, so the whole address
			// line is centred as a unit.
			lbpayment.Items.Add(this.stringCenter(CommonBase.CNN.cityname + "," + CommonBase.CNN.statename +" " + CommonBase.CNN.zipcode,linelen));
			lbpayment.Items.Add(this.stringCenter(CommonBase.CNN.telinfo,linelen));
			// The fax line is optional, while the name, street, address and phone lines are always
			// added.
			if( CommonBase.CNN.faxinfo != String.Empty )
			{
				lbpayment.Items.Add(this.stringCenter(CommonBase.CNN.faxinfo,linelen));
			}
			// A lone line break item acts as a blank separator row in the list.
			lbpayment.Items.Add("\r\n");

			double dblSubtotal = 0;
			DataRow[]drsp;
			DataView drview = Temp.OrderDetailTemp.DefaultView;
			// Button state follows the view's row count, and it is set before any row is
			// formatted.
			if (drview.Count == 0)
			{
				ShowButton(false);
			}
			else
			{
				ShowButton(true);
			}
			// Rows come from the DefaultView, so they follow that view's current sort and filter
			// rather than raw table order.
			for(int i = 0 ; i <= drview.Count - 1 ; i++)
			{
				string dishid = drview[i]["DishID"].ToString();
				// indexs identifies this order row and is the key into SpecialDetailTemp below.
				int indexs = Convert.ToInt32(drview[i]["indexs"]);
				double dblAmt,dblQty;
				string strAmt;
				double dblFee = Convert.ToDouble(drview[i]["Fee"]);
				double dblPrice = Convert.ToDouble(drview[i]["dishprice"]);
				// The unit price includes the per-dish fee. For example, a price of 8.50 plus a
				// fee of 1.00 at quantity 2 gives an amount of 19.00.
				double dblUP = dblPrice + dblFee;
				dblQty = Convert.ToDouble(drview[i]["quantity"]);
				string strClang = "";
				dblAmt = dblUP * dblQty;
				strDesc = CommonBase.CNN.get_DishDesc(dishid);

				// Only rows that are taxable, not free and not deleted count toward this running
				// subtotal.
				if(CommonBase.CNN.GetBoolean(drview[i]["taxable"]) 
					&& !CommonBase.CNN.GetBoolean(drview[i]["freedish"])
					&& !CommonBase.CNN.GetBoolean(drview[i]["deleted"]))
				{
					dblSubtotal = dblSubtotal + dblAmt;
				}

				strAmt = string.Empty;
				// The dish line is added only when a name is found. After this call strClang holds
				// that name, and the special-request lines below reuse it.
				if(CommonBase.CNN.getDishName(dishid,"en-US",ref strClang)==true)
				{
					// The line starts with a space, then rdstr sets the quantity to width 3 and
					// the name to width 20, and rdm formats the amount. For example, quantity 2 of
					// a 19.00 dish gives one line ending in that amount.
					strAmt = " "+CommonBase.CNN.rdstr(dblQty.ToString(),3) + CommonBase.CNN.rdstr(strClang, 20)+CommonBase.CNN.rdm(dblAmt);
					lbpayment.Items.Add(strAmt);
					// strClang is passed by ref, so ishot can change the name that the
					// special-request lines reuse.
					CommonBase.CNN.ishot(ref strClang);
				}

				// A row marked both deleted and free shows only VOIDED, because the deleted check
				// comes first.
				if ( CommonBase.CNN.GetBoolean(drview[i]["deleted"]))
				{
					strAmt = CommonBase.CNN.rdstr("VOIDED",40)+"-"+CommonBase.CNN.rdm(dblAmt);
					lbpayment.Items.Add(strAmt);
				}
				else if ( CommonBase.CNN.GetBoolean(drview[i]["freedish"]))
				{
					strAmt = CommonBase.CNN.rdstr("FREE",40)+"-"+CommonBase.CNN.rdm(dblAmt);
					lbpayment.Items.Add(strAmt);
				}

				// Special requests are tied to the order row by its indexs value, not by DishID,
				// so the same dish ordered twice keeps separate requests.
				drsp = Temp.SpecialDetailTemp.Select("DishIDindex="+indexs);
				if(drsp.Length>0)
				{
					strAmt = "   " + CommonBase.CNN.rdm(dblPrice)+"  "+strClang;
					for(int j = 0;j<=drsp.Length - 1;j++)
					{
						// methodid is used directly as an index into CommonBase.CNN.specialMethod.
						int specialid = Convert.ToInt32(drsp[j]["specialid"]);
						int iMethodid = Convert.ToInt32(drsp[j]["methodid"]);
						double dblSubFee = Convert.ToDouble(drsp[j]["subfee"]);
						int iItem = Convert.ToInt32(drsp[j]["item"]);
						string strDesc1 = "";
						CommonBase.CNN.getspecialname(specialid,ref strDesc1,"en-US");
						// Each request line shows subfee times its item count.
						strAmt = "   "+CommonBase.CNN.rdm(dblSubFee * iItem)+"  "+CommonBase.CNN.specialMethod[iMethodid]+" "+strDesc1+"   ";
						lbpayment.Items.Add(strAmt);
					}
				}

				if(dblQty > 1 )
				{
					strAmt = "   (Unit Price)"+CommonBase.GlobalFunctions.StringFormat(dblAmt,"$0.00") + " X (Quantity)"+dblQty +strDesc;
				}
			}
			// Two separator rows set the totals block apart from the item lines.
			lbpayment.Items.Add("\r\n");
			lbpayment.Items.Add("\r\n");

			// An empty order shows no totals block.
			if (Temp.OrderDetailTemp.Rows.Count == 0) 
			{
				return;
			}

			drview = Temp.OrderDetailTemp.DefaultView;
			// The printed subtotal and tax come from caculateorderfee, which writes them into Temp
			// for later screens, not from the running subtotal above.
			CommonBase.CNN.caculateorderfee(drview,ref Temp.dblSubtotal,ref Temp.dblTax);
			// Each label starts after 10 columns of rdstr padding and is set to width 12 before
			// the colon. That layout lines up the colons of all four total lines.
			lbpayment.Items.Add(CommonBase.CNN.rdstr(" ",10)+CommonBase.CNN.rdstr("Sub Total",12)+":"+CommonBase.CNN.rdm(Temp.dblSubtotal));
			lbpayment.Items.Add(CommonBase.CNN.rdstr(" ",10)+CommonBase.CNN.rdstr("Taxable Amt",12)+":"+CommonBase.CNN.rdm(Temp.dblSubtotal));
			lbpayment.Items.Add(CommonBase.CNN.rdstr(" ",10)+CommonBase.CNN.rdstr("TAX",12)+":"+CommonBase.CNN.rdm(Temp.dblTax));
			// Total is recomputed as tax plus subtotal. For example, a subtotal of 20.00 with tax
			// of 1.60 prints 21.60.
			lbpayment.Items.Add(CommonBase.CNN.rdstr(" ",10)+CommonBase.CNN.rdstr("Total",12)+":"+CommonBase.CNN.rdm(Temp.dblTax + Temp.dblSubtotal));
		}

		private void btnBack_Click(object sender, System.EventArgs e)
		{
			OnButtonBackClick();
		}

		/// <summary>
		/// This hook does nothing here. A subclass overrides it to decide what Back does.
		/// </summary>
		public virtual void OnButtonBackClick()
		{
		}

		private void btnCheckout_Click(object sender, System.EventArgs e)
		{
			// This screen is closed before the next dialog opens modally, so only one ordering
			// screen is live at a time; its opener disposes it.
			this.Close();
			frmPaymentType frm = new frmPaymentType();
			frm.ShowDialog();
			frm.Dispose();
		}

		/// <summary>
		/// The delete dialog is created up front so that both branches can configure and show the
		/// same instance.
		/// </summary>
		private void btnDelete_Click(object sender, System.EventArgs e)
		{
			frmDeleteItem frm = new frmDeleteItem();
			// The delete choice dialog appears only when some special request exists. Yes means
			// main course, No means special request, and anything else aborts without leaving this
			// screen.
			if (Temp.SpecialDetailTemp.Rows.Count != 0)
			{
				frmDeleteMsgBox msg = new frmDeleteMsgBox();
				string str = "You can delete main course or special request!\r\n Which item do you want to delete?";
				str = str+"\r\n\r\n'1' to delete main course\r\n'2' to delete special request\r\n'Cancel' to cancel deletion";
				msg.Message = str;
				DialogResult rs = msg.ShowDialog();
				if(rs == DialogResult.Yes)
				{
					// In main-course mode only main dishes can be picked. Special requests stay
					// visible for context but are disabled.
					frm.EnableMaindish = true;
					frm.ShowSpecial = true;
					frm.EnableSpecial = false;
					frm.Message = "Please click on the main course that you want to delete.";
				}
				else if (rs == DialogResult.No)
				{
					// In special-request mode the flags are reversed: only special requests can be
					// picked.
					frm.EnableMaindish = false;
					frm.ShowSpecial = true;
					frm.EnableSpecial = true;
					frm.Message = "Please click on the special request that you want to delete.";
				}
				else 
				{
					msg.Dispose();
					return;
				}
				msg.Dispose();
				this.Close();
				base.Dispose();
				frm.ShowDialog();
			}
			else
			{
				frm.EnableMaindish = true;
				frm.ShowSpecial = true;
				frm.EnableSpecial = false;
				frm.Message = "Please click on the main course that you want to delete.";
				this.Close();
				base.Dispose();
				frm.ShowDialog();
			}
			frm.Dispose();
		}

		/// <summary>
		/// Continue leaves the order intact and returns to category browsing in a new modal
		/// frmCategory.
		/// </summary>
		private void btnContinue_Click(object sender, System.EventArgs e)
		{
			Temp.ttsSkip();
			this.Close();
			base.Dispose();
			frmCategory frm = new frmCategory();
			frm.ShowDialog();
			frm.Dispose();
		}

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			// The confirmation dialog's text is set before it is shown.
			frmCancelOrder frm = new frmCancelOrder();
			frm.MsgInfo = "Do you really want to cancel the order?";
			// Only a Yes answer closes this screen. Any other answer returns the guest to the
			// receipt.
			if (frm.ShowDialog() == DialogResult.Yes)
			{
				frm.Dispose();
				this.Close();
				base.Dispose();
			}
			frm.Dispose();
		}

		/// <summary>
		/// The special-request screen opens with main dishes selectable and requests shown but
		/// disabled, so the guest first picks the dish the request attaches to.
		/// </summary>
		private void btnRequest_Click(object sender, System.EventArgs e)
		{
			this.Close();
			base.Dispose();
			frmAddSpecialRequest frm = new frmAddSpecialRequest();
			frm.EnableMaindish = true;
			frm.ShowSpecial = true;
			frm.EnableSpecial = false;
			frm.ShowDialog();
			frm.Dispose();
		}

		/// <summary>
		/// The quantity screen uses the same selection flags as the special-request screen, so only
		/// main dishes can be chosen.
		/// </summary>
		private void btnQty_Click(object sender, System.EventArgs e)
		{
			this.Close();
			base.Dispose();
			frmChangeQty frm = new frmChangeQty();
			frm.EnableMaindish = true;
			frm.ShowSpecial = true;
			frm.EnableSpecial = false;
			frm.ShowDialog();
			frm.Dispose();
		}

		private void frmCheck_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Every close path runs this, including the button handlers that already called Close,
			// so Continue triggers ttsSkip twice.
			Temp.ttsSkip();
		}

		/// <summary>
		/// Nothing is handled here, since lbpayment does not allow selection.
		/// </summary>
		private void lbpayment_SelectedIndexChanged(object sender, System.EventArgs e)
		{
		
		}
	}
}

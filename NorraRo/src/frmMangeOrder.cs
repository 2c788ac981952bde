/*
 * Specialises the frmGetorder order list: it shows orders for the date picked in calendar mc1.
 * Choosing an order opens frmListOrderDetails, and the list is reloaded with init() once that
 * dialog closes. An added bnCreditForce button opens frmCreditAuthMan. On load the form sets
 * isManageOrder and hides that button unless credit card payment is enabled.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data.OleDb;

using CommonBase;

namespace NorraRo
{
	/// <summary>
	/// 后台订单管理...
	/// </summary>
	public class frmMangeOrder : frmGetorder
	{
        internal System.Windows.Forms.Button bnCreditForce;
		/// <summary>
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.Container components = null;

		public frmMangeOrder()
		{
			//
			// Windows 窗体设计器支持所必需的
			//
			InitializeComponent();
		}

		/// <summary>
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows 窗体设计器生成的代码
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		[System.Diagnostics.DebuggerStepThrough]
		private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMangeOrder));
            this.bnCreditForce = new System.Windows.Forms.Button();
            this.bnCreditForce.Click += new System.EventHandler(this.bnCreditForce_Click);
            this.Load += new System.EventHandler(this.frmMangeOrder_Load);
            this.GroupBox1.SuspendLayout();
            this.GroupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // mc1
            // 
            this.mc1.TodayDate = new System.DateTime(2006, 4, 18, 0, 0, 0, 0);
            // 
            // lbinfo
            // 
            resources.ApplyResources(this.lbinfo, "lbinfo");
            // 
            // Button1
            // 
            resources.ApplyResources(this.Button1, "Button1");
            // 
            // bnNS
            // 
            resources.ApplyResources(this.bnNS, "bnNS");
            // 
            // GroupBox2
            // 
            this.GroupBox2.Controls.Add(this.bnCreditForce);
            this.GroupBox2.Controls.SetChildIndex(this.lbinfo, 0);
            this.GroupBox2.Controls.SetChildIndex(this.bnCreditForce, 0);
            this.GroupBox2.Controls.SetChildIndex(this.Button1, 0);
            this.GroupBox2.Controls.SetChildIndex(this.bnNS, 0);
            this.GroupBox2.Controls.SetChildIndex(this.Chb, 0);
            this.GroupBox2.Controls.SetChildIndex(this.mc1, 0);
            this.GroupBox2.Controls.SetChildIndex(this.rdall, 0);
            this.GroupBox2.Controls.SetChildIndex(this.rdDL, 0);
            this.GroupBox2.Controls.SetChildIndex(this.rdEI, 0);
            this.GroupBox2.Controls.SetChildIndex(this.rdWT, 0);
            this.GroupBox2.Controls.SetChildIndex(this.rdPU, 0);
            this.GroupBox2.Controls.SetChildIndex(this.Serving, 0);
            // 
            // bnCreditForce
            // 
            this.bnCreditForce.BackColor = System.Drawing.Color.BurlyWood;
            resources.ApplyResources(this.bnCreditForce, "bnCreditForce");
            this.bnCreditForce.Name = "bnCreditForce";
            this.bnCreditForce.UseVisualStyleBackColor = false;
            // 
            // frmMangeOrder
            // 
            resources.ApplyResources(this, "$this");
            this.Name = "frmMangeOrder";
            this.GroupBox1.ResumeLayout(false);
            this.GroupBox2.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#endregion
		override protected void modify(int OrderID)
		{
			frmListOrderDetails L=new frmListOrderDetails(OrderID);
			 L.ShowDialog();
			 L.Dispose();
            // Reloading after the dialog closes makes edits done there show in the list.
            init();
            
		}
		override protected string filter()
		{
                // Only orders whose orderdate equals the calendar's selected start date are
                // listed.
                return "orderdate=" + CommonBase.CNN.GetDateStr(mc1.SelectionStart);
		}
		override protected void initcontrol()
		{
			rdall.Checked=true;
            Chb.Checked = false;
            Serving.Checked = true;
		}

		private void mc1_DateChanged(object sender, System.Windows.Forms.DateRangeEventArgs e)
		{
		
		}

        private void bnCreditForce_Click(object sender, EventArgs e)
        {
            frmCreditAuthMan authCredit = new frmCreditAuthMan();
            authCredit.ShowDialog();
            authCredit.Dispose();
        }

        private void frmMangeOrder_Load(object sender, EventArgs e)
        {
            // Set before the credit check, so it holds whether or not the button is hidden.
            isManageOrder = true;
            if (CommonBase.CNN.creditcardpayment)
            {
                return;
            }
            else { 
              this.bnCreditForce.Visible =false;
            }
        }

	}
}

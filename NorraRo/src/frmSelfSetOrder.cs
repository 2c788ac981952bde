/*
 * Opens the SetOrder editor for a given order and cid, passing the fixed values 0 and 2 as the
 * first two base constructor arguments. Beyond that it only adds a designer container and an empty
 * Load handler.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;


namespace NorraRo
{
	public class frmSelfSetOrder :SetOrder
    {
		/// <summary>
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.Container components = null;

        public frmSelfSetOrder(int OrderID,int cid)
            : base(0, 2, OrderID,cid)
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
			// The container is disposed only on explicit disposal; base cleanup runs either way.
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
            this.components = new System.ComponentModel.Container();
            this.Load += new System.EventHandler(this.frmSelfSetOrder_Load);
		}
		#endregion

        private void frmSelfSetOrder_Load(object sender, System.EventArgs e)
        {

        }
	}
}

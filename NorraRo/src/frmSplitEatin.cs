/*
 * Lists a given set of orders through the frmGetorder list. When one is chosen, the form closes
 * itself and opens frmSplitOrders on that order. The order IDs given to the constructor become the
 * list filter through frmGetorder.OrderIDfilter.
 */
using System.ComponentModel;
using System.Windows.Forms;
using System.Data.OleDb;


using CommonBase;


namespace NorraRo
{
    public class frmSplitEatin : NorraRo.frmGetorder
	{
        /// <summary>
        /// Set only by the array constructor; the parameterless constructor leaves it null.
        /// </summary>
        private int[] OrderIDs;
		/// <summary>
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.Container components = null;
        public frmSplitEatin()
		{
			//
			// Windows 窗体设计器支持所必需的
			//
			InitializeComponent();
		}
        public frmSplitEatin(int[] orders)
        {
            //
            // Windows 窗体设计器支持所必需的
            //
            InitializeComponent();
            OrderIDs = orders;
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
			this.components = new System.ComponentModel.Container();
		}
		#endregion

        
       

       override protected void modify(int oid)
       {
           // This list closes first, then the split dialog opens modally and is disposed when it
           // returns.
           Close();
           frmSplitOrders f2 = new frmSplitOrders(oid);
           f2.ShowDialog();
           f2.Dispose();
       }

       override protected string filter()
       {
           // Whatever array was passed in, including null from the parameterless constructor, goes
           // straight to OrderIDfilter.
           return frmGetorder.OrderIDfilter(OrderIDs);
       }
       override protected void initcontrol()
       {
           rdall.Checked=true;
           Chb.Checked = false;
           Serving.Checked = false;
       }




    }
}

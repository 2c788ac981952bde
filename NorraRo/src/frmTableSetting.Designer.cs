namespace NorraRo
{
    partial class frmTableSetting
    {
        #region Windows Form Designer generated code

        /// <summary>
        ///  Required method for Designer support - do not modify
        ///  the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // rdPayOrder, rdSplitOrder, btManageOrder: SetOrder pays and splits on its own screen
            // 
            this.rdPayOrder.Visible = false;
            this.rdSplitOrder.Visible = false;
            this.btManageOrder.Visible = false;
            // 
            // frmTableSetting
            // 
            this.Name = "frmTableSetting";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.ResumeLayout(false);

        }

        #endregion
    }
}

namespace NorraRo
{
    partial class frmTableNewOrder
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
            // frmTableNewOrder
            // 
            this.Name = "frmTableNewOrder";
            this.ResumeLayout(false);

        }

        #endregion
    }
}

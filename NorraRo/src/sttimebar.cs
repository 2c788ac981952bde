using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace NorraRo
{
	/// <summary>
	/// Summary description for sttimebar.
	/// </summary>
	public class sttimebar : System.Windows.Forms.StatusBar
	{
        private System.ComponentModel.Container components = null;
        /// <summary>
        /// Created inside components, so disposing the bar also disposes the timer.
        /// </summary>
        private System.Windows.Forms.Timer timingtriger;

		public sttimebar()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing) 
		{
			if (disposing)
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
            this.components = new System.ComponentModel.Container();
            this.timingtriger = new System.Windows.Forms.Timer(this.components);
            // 
            // timingtriger
            // 
            this.timingtriger.Tick += new System.EventHandler(this.timingtriger_Tick);
            this.timingtriger.Enabled = true;

		}
		#endregion

        private void timingtriger_Tick(object sender, System.EventArgs e)
        {
            // Formats with the current culture; at the default 100 ms interval the text is
            // rewritten about ten times a second.
            this.Text = System.DateTime.Now.ToString();
        }
	}
}

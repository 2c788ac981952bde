using System;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;
using ThoughtWorks.QRCode.Codec;



namespace NorraRo
{
	/// <summary>
	/// Summary description for frmPayEatIn.
	/// </summary>
	public class frmPayEatIn : frmPayOrder
	{

		private int[] OrderIDs;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public frmPayEatIn():base()
		{
			// Required for Windows Form Designer support
			InitializeComponent();
		}
		public frmPayEatIn(int[] orders):base()
		{
			// Required for Windows Form Designer support
			this.InitializeComponent();
			// Stores the array reference as given, so later changes by the caller show up in
			// filter().
			OrderIDs=orders;

		}

		/// <summary>
		/// Clean up any resources being used.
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

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		[System.Diagnostics.DebuggerStepThrough]
		private void InitializeComponent()
		{
            this.GroupBox1.SuspendLayout();
            this.GroupBox2.SuspendLayout();
            this.SuspendLayout();
            // lbPrintCheck
            this.lbPrintCheck.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            // rdall
            this.rdall.BackColor = System.Drawing.Color.Pink;
            this.rdall.Checked = true;
            this.rdall.TabStop = true;
            // Chb
            this.Chb.BackColor = System.Drawing.Color.White;
            this.Chb.Checked = true;
            this.Chb.CheckState = System.Windows.Forms.CheckState.Checked;
            this.Name = "frmPayEatIn";
            this.ClientSize = new System.Drawing.Size(1016, 772);
            this.mc1.TodayDate = new System.DateTime(2007, 4, 26, 0, 0, 0, 0);
            this.GroupBox1.ResumeLayout(false);
            this.GroupBox2.ResumeLayout(false);
            this.ResumeLayout(false);
		}

		#endregion
		protected override string filter() 
		{
			// The filter is built from OrderIDs, which only the int[] constructor sets; after the
			// parameterless constructor it is null here.
			return frmGetorder.OrderIDfilter(OrderIDs);
		}
		/// <summary>
		/// Order matters: rdEI is checked before disableselctions locks the other options, so
		/// dine-in stays selected. Chb starts checked in the designer and is cleared here.
		/// </summary>
		protected override void initcontrol()
		{
			this.rdEI.Checked=true;

			this.Chb.Checked =false;
			this.disableselctions();
		

		}
	}
}

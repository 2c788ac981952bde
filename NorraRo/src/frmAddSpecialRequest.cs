using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using MySql.Data.MySqlClient;

namespace NorraRo
{
	/// <summary>
	/// Summary description for frmSpecialRequest.
	/// </summary>
	public class frmAddSpecialRequest : frmOrderDetail
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public frmAddSpecialRequest()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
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

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.lblMsg.Name = "lblMsg";
			this.Load += new System.EventHandler(this.frmAddSpecialRequest_Load);
			// 
			// frmAddSpecialRequest
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(1036, 780);
			this.Name = "frmAddSpecialRequest";
			this.Text = "frmAddSpecialRequest";

		}
		#endregion

		private void frmAddSpecialRequest_Load(object sender, System.EventArgs e)
		{
			// The prompt is shown and spoken; pending speech is skipped first so prompts don't
			// queue up.
			lblMsg.Text = "Please click on the item that you want to add special request to";
			Temp.ttsSkip();
			Temp.tts(lblMsg.Text, Temp.mary);
		}

		protected  override void OnListBnClick(object sender, EventArgs e)
		{
			// Each list button is named after its row index in the order detail view, which is why
			// its name parses to an int.
			int index = int.Parse(((Button)sender).Name);
			string selectedDishName = string.Empty;
			Temp.ttsSkip();
			revbut(index, ref selectedDishName);
			// The list is refreshed before the question so the picked dish appears selected behind
			// the confirmation dialog.
			refreshPnlist(sp_blnShowSpecial, sp_blnEnableSpecial, sp_blnEnableMaindish);

			frmMessageBox frmMsg=new frmMessageBox();
			frmMsg.Message="Add special request to "+selectedDishName+" ?";
			if(frmMsg.ShowDialog()==DialogResult.Yes)
			{
				// The index is used against DefaultView, so it follows the view's current sort and
				// filter, not the raw table order.
				DataRowView OrderDetailTemprow = Temp.OrderDetailTemp.DefaultView[index];
				Temp.strDishID = OrderDetailTemprow["DishID"].ToString();
				// This form closes before the request form opens, so the staff return to the
				// caller rather than this list.
				Close();
				frmSpecialRequest temp=new frmSpecialRequest();
				temp.ShowDialog();
				temp.Dispose();
			}
			else
			{
				// On No the selection is cleared and the list redrawn, leaving the form open for
				// another pick.
				ClearFlag();
				ShowList();
			}
			frmMsg.Dispose();
		}
	}
}

/*
 * A form derived from frmSpecialRequest that lets staff pick a special-request category from a
 * paged grid of buttons, then pick a special from a second paged grid. showspecialcat fills
 * pnspcat with category buttons, 12 per page in a 4 by 3 grid. A category click builds a row
 * filter, stores it in the filter field and calls showspecial, which fills plsp with up to 32
 * specials per page in a 4 by 8 grid. Only one of the two panels is shown at a time, and
 * next/previous paging reuses the filter from the last category click.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using System.Data;

namespace NorraRo
{
	public class frmAdditionalRequest : NorraRo.frmSpecialRequest
	{
		private System.ComponentModel.Container components = null;
		internal System.Windows.Forms.Panel pnspcat;
		internal System.Windows.Forms.Panel plsp;
		/// <summary>
		/// Button colour palette; showspecial paints every special button with entry 1.
		/// </summary>
		private System.Drawing.Color[] colors = new Color[]{Color.LightCyan, Color.LightSteelBlue, Color.Orchid, Color.Lime, Color.PapayaWhip,Color.LightPink,Color.LightSalmon, Color.Gold, Color.DodgerBlue, Color.NavajoWhite};
		internal System.Windows.Forms.Button btnCategory;
		private int method=1;
		private string filter=string.Empty;
		private int SpCatPageNum=1;
		private int SpMenuPageNum=1;

		public frmAdditionalRequest()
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
		[System.Diagnostics.DebuggerStepThrough]
		private void InitializeComponent()
		{
            this.pnspcat = new System.Windows.Forms.Panel();
            this.Load += new System.EventHandler(this.frmAdditionalRequest_Load);
            this.plsp = new System.Windows.Forms.Panel();
            this.btnCategory = new System.Windows.Forms.Button();
            this.btnCategory.Click += new System.EventHandler(this.btnCategory_Click);
            this.pnMenuItemSp.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnSpNextPage
            // 
            this.btnSpNextPage.Name = "btnSpNextPage";
            // 
            // btnSpPrevPage
            // 
            this.btnSpPrevPage.Name = "btnSpPrevPage";
            // 
            // pnMenuItemSp
            // 
            this.pnMenuItemSp.Controls.Add(this.pnspcat);
            this.pnMenuItemSp.Controls.Add(this.plsp);
            this.pnMenuItemSp.Name = "pnMenuItemSp";
            // 
            // btnAdditional
            // 
            this.btnAdditional.BackColor = System.Drawing.Color.Aquamarine;
            this.btnAdditional.Name = "btnAdditional";
            this.btnAdditional.Text = "Original Request";
            // 
            // btnContinue
            // 
            this.btnContinue.Name = "btnContinue";
            // 
            // btnCheckout
            // 
            this.btnCheckout.Name = "btnCheckout";
            // 
            // btnCancel
            // 
            this.btnCancel.Name = "btnCancel";
            // 
            // btnRequest
            // 
            this.btnRequest.Name = "btnRequest";
            // 
            // btnQty
            // 
            this.btnQty.Name = "btnQty";
            // 
            // btnDelete
            // 
            this.btnDelete.Name = "btnDelete";
            // 
            // GroupBox4
            // 
            this.GroupBox4.Name = "GroupBox4";
            // 
            // lbpayment
            // 
            this.lbpayment.Name = "lbpayment";
            // 
            // btnBack
            // 
            this.btnBack.Name = "btnBack";
            // 
            // pnspcat
            // 
            this.pnspcat.Location = new System.Drawing.Point(8, 16);
            this.pnspcat.Name = "pnspcat";
            this.pnspcat.Size = new System.Drawing.Size(440, 288);
            this.pnspcat.TabIndex = 0;
            // 
            // plsp
            // 
            this.plsp.Location = new System.Drawing.Point(8, 16);
            this.plsp.Name = "plsp";
            this.plsp.Size = new System.Drawing.Size(440, 584);
            this.plsp.TabIndex = 1;
            // 
            // btnCategory
            // 
            this.btnCategory.BackColor = System.Drawing.Color.Yellow;
            this.btnCategory.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCategory.Location = new System.Drawing.Point(304, 688);
            this.btnCategory.Name = "btnCategory";
            this.btnCategory.Size = new System.Drawing.Size(152, 72);
            this.btnCategory.TabIndex = 82;
            this.btnCategory.Text = "Category";
            // 
            // frmAdditionalRequest
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(1036, 780);
            this.Controls.Add(this.btnCategory);
            this.Name = "frmAdditionalRequest";
            this.Text = "frmAdditionalRequest";
            this.Controls.SetChildIndex(this.pnMenuItemSp, 0);
            this.Controls.SetChildIndex(this.btnCategory, 0);
            this.Controls.SetChildIndex(this.GroupBox4, 0);
            this.Controls.SetChildIndex(this.btnRequest, 0);
            this.Controls.SetChildIndex(this.btnQty, 0);
            this.Controls.SetChildIndex(this.btnContinue, 0);
            this.Controls.SetChildIndex(this.btnCheckout, 0);
            this.Controls.SetChildIndex(this.btnCancel, 0);
            this.Controls.SetChildIndex(this.btnDelete, 0);
            this.Controls.SetChildIndex(this.btnAdditional, 0);
            this.Controls.SetChildIndex(this.btnSpPrevPage, 0);
            this.Controls.SetChildIndex(this.btnSpNextPage, 0);
            this.Controls.SetChildIndex(this.btnBack, 0);
            this.pnMenuItemSp.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion
		/// <summary>
		/// Draws the first category page, then the receipt.
		/// </summary>
		public override void OnFormLoad()
		{
			showspecialcat(SpCatPageNum);
			showreciept();
		}

		/// <summary>
		/// This form is closed first, then a plain frmSpecialRequest is shown modally and disposed
		/// once it returns.
		/// </summary>
		protected override void OnAdditionalClick()
		{
			Close();
			frmSpecialRequest f1 =new frmSpecialRequest();
			f1.ShowDialog();
			f1.Dispose();
		}

		private void frmAdditionalRequest_Load(object sender, System.EventArgs e)
		{

		}

		private void showspecialcat(int pagenum)
		{
			DataView tb = CommonBase.CNN.spcattable.DefaultView;
			int jj = tb.Count;
			// Example: with 15 categories, page 2 gives beginrec 12 and endrec 23, which is
			// clamped to 14, so the next button is hidden. A page past the end returns and leaves
			// the panel unchanged.
			int beginrec = (pagenum - 1)*12;
			if(beginrec > jj -1)
				return; //end of record. 
			btnSpCatPrev.Visible = pagenum > 1;

			int endrec = pagenum * 12 - 1;
			if( endrec > jj -1)
				endrec = jj - 1;
			btnSpCatNext.Visible = endrec < jj -1;

			// Counting down keeps the indices valid while disposed buttons leave the collection.
			for (int k = pnspcat.Controls.Count - 1; k >= 0; k--)
				pnspcat.Controls[k].Dispose();
			pnspcat.Controls.Clear();
			GC.Collect();

			// draw special categories
			int  cat=0;
			string CatName = "";

			// The sort is set before rows are read by index, so positions follow spcatid order.
			tb.Sort="spcatid asc";
			for(int i=beginrec;i<=endrec;i++)
			{
				int inpage = i-beginrec;
                // Example: inpage 5 is column 1, row 1, giving x 110 and y 96 on the 440 by 288
                // panel.
                int x = (inpage % 4) * (pnspcat.Width /4);
				int y= Convert.ToInt32(Math.Floor((float)inpage/4) * (pnspcat.Height/3));
                DataRowView cpRow = tb[i];
				cat=Convert.ToInt32(cpRow["spcatid"]);
				
				// Id 999 gets no button, but it still uses its grid slot and leaves a gap.
				if (cat!=999)
				{
					if (CommonBase.CNN.langstr=="en-US"){ CatName = cpRow["enname"].ToString(); }
					else {CatName = cpRow["CnName"].ToString(); }
					Button btn=new Button();
                    Size btnSize = new Size(pnspcat.Width/4, pnspcat.Height/3);
					CommonBase.CNN.SetMyButton(btn,cat.ToString(),CatName,x,y,btnSize,i,FlatStyle.Flat);	
					pnspcat.Controls.Add(btn);
					btn.Click+=new EventHandler(SPcatbutton_click);
				}
			}

			plsp.Visible=false;
			pnspcat.Visible=true;
			btnCategory.Visible=false;
		}

		private void SPcatbutton_click(object sender, System.EventArgs e)
		{
	
			// The button's Name is parsed as the category id. Id 0 keeps the previous filter.
			int catvalue=int.Parse(((Button)sender).Name);
			if (catvalue!=0 )
				filter= "Catagory=" +catvalue.ToString()+" and showincustmode=true" ;

            SpMenuPageNum = 1;
            showspecial(filter, SpMenuPageNum);
			bnSpecialPrice.Visible=false;
			btnCategory.Visible=true;
		}

		private void showspecial(string filter,int pagenum)
		{
			DataView tb = CommonBase.CNN.specialdatatable.DefaultView;
			// The filter is applied to the shared DefaultView before counting, so paging works
			// only over the matching rows.
			tb.RowFilter = filter;
            int jj = tb.Count;
            int beginrec = (pagenum - 1) * 32;
            if (beginrec > jj - 1)
                return; 
			btnSpPrevPage.Visible = pagenum > 1;

			int endrec = pagenum * 32 - 1;
			if( endrec > jj -1)
				endrec = jj - 1;
			btnSpNextPage.Visible = endrec < jj -1;

			for (int k = plsp.Controls.Count - 1; k >= 0; k--)
				plsp.Controls[k].Dispose();
			plsp.Controls.Clear();
			GC.Collect();

			// draw special menu
			int  specialid=0;
			
			// The sort order comes from the sSortSpecialBy setting and is applied before rows are
			// read by index.
			if (CommonBase.CNN.sSortSpecialBy.Equals("name"))
			{
				CommonBase.CNN.specialdatatable.DefaultView.Sort="enContent ASC";
			}
			else
			{
				CommonBase.CNN.specialdatatable.DefaultView.Sort="S_ID ASC";
			}

			for(int i=beginrec;i<=endrec;i++)
			{
				int inpage = i-beginrec;
                int x = (inpage % 4) * (plsp.Width /4);
                // Example: inpage 9 is column 1, row 2, giving y 146 on the 584-high panel.
                int y = Convert.ToInt32(Math.Floor((float)inpage / 4) * (plsp.Height / 8));
				
				DataRowView cpRow = tb[i];
				specialid=Convert.ToInt32(cpRow["S_ID"]);
				string specialname;
				if (CommonBase.CNN.langstr =="en-US")
				{ specialname = cpRow["enContent"].ToString();}
				else 
				{ specialname = cpRow["Content"].ToString();}
				Button btn=new Button();
                Size btnSize = new Size(plsp.Width/4, plsp.Height/8);
				CommonBase.CNN.SetMyButton(btn,specialid.ToString(),specialname,x,y,btnSize,i,FlatStyle.Flat);
				btn.BackColor=colors[1];
				plsp.Controls.Add(btn);
				btn.Click+=new EventHandler(MyQuickSPbuton_click);
				plsp.Visible=true;
				pnspcat.Visible=false;
			}
		}

		private void SP_click(object sender, System.EventArgs e)
		{
		}

		

		/// <summary>
		/// Always redraws the first category page.
		/// </summary>
		private void btnCategory_Click(object sender, System.EventArgs e)
		{
			showspecialcat(1);
			btnCategory.Visible=false;
		}

		/// <summary>
		/// The counter changes before the redraw. Paging past the end is stopped only by
		/// showspecial hiding the next/previous buttons.
		/// </summary>
		protected override void OnNextPageClick()
		{
			SpMenuPageNum++;
			showspecial(filter,SpMenuPageNum);
		}

		protected override void OnPrevPageClick()
		{
			SpMenuPageNum--;
			showspecial(filter,SpMenuPageNum);
		}
	}

	
}

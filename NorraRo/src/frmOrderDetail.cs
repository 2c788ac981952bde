/*
 * Shows the lines of the current order, held in Temp.OrderDetailTemp, as a paged column of
 * buttons, and keeps the subtotal, tax and total labels and the matching Temp totals in step with
 * it. On load every line's clicked flag is cleared. ShowList then runs LoadToArray, which turns
 * each order row into an '@'-separated entry in Temp.arrayDetail, followed by its special rows
 * when specials are shown. refreshPnlist parses one page of those entries back into buttons, and
 * ShowPrice recomputes the totals. Tapping a line toggles its clicked flag and asks for a
 * quantity, which is then applied to every clicked row through SearchModifiedDish. The order
 * table, the special table, the entry list and the totals all live in Temp and are changed in
 * place.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using CommonBase;
namespace NorraRo
{
	/// <summary>
	/// Summary description for frmOrderDetail.
	/// </summary>
	public class frmOrderDetail : System.Windows.Forms.Form
	{
        /// <summary>
        /// Rows per page for ResetShow's dindex clamp; the button panel pages by numbuttons
        /// instead.
        /// </summary>
        private const int listpagesize = 8;

		private static System.Drawing.Color catbuncolor;
		private static System.Drawing.Color catclickedcolor;
		private static System.Drawing.Color color1;
		private static System.Drawing.Color color2;
		private static System.Drawing.Color selectedcolor;
		private static System.Drawing.Color finishedcolor;
		private static System.Drawing.Color printcolor;
		/// <summary>
		/// Action applied by SearchModifiedDish to each clicked order row; setmodifier is the one
		/// used here.
		/// </summary>
		protected delegate void modifier(System.Data.DataRowView myDataRowView);
		/// <summary>
		/// Subtotal and tax are filled in by CNN.caculateorderfee in ShowPrice through ref
		/// parameters.
		/// </summary>
		private double PayableSum=0;
		private double PayableTax=0;
		/// <summary>
		/// Subtracted from the total in ShowPrice after being capped at the subtotal; it starts at
		/// zero.
		/// </summary>
		private double Discount=0;
		/// <summary>
		/// Quantity last entered in the quantity dialog; setmodifier reads it for every clicked
		/// row, and a value of zero or less means remove or void.
		/// </summary>
		protected double setquan=0;
        private double dchargeamount = 0;
        private double dcharge=0;
        private double lamount = 0;
        /// <summary>
        /// Login result kept for the life of the form: once isLogin is true, DeleteModifier stops
        /// prompting and reuses loginWaiterID and loginedRole.
        /// </summary>
        private int loginWaiterID = 0;
        private int loginedRole;
        private bool isLogin = false;

		/// <summary>
		/// Page index that ResetShow clamps to the range 1 through the number of 8-row pages.
		/// </summary>
		private int dindex=1;
        private int iPnlistItemIndex2Show;

		System.ComponentModel.Container components;
        internal System.Windows.Forms.Panel Pnlist;
        internal System.Windows.Forms.Button bndn;
        internal System.Windows.Forms.Button bnUp;
        internal System.Windows.Forms.Label lbconclusion;
        internal System.Windows.Forms.Button btnCancel;
        internal System.Windows.Forms.Label Label4;
        internal System.Windows.Forms.Label Label5;
        internal System.Windows.Forms.Label lblTax;
        internal System.Windows.Forms.Label lblTotal;
        internal System.Windows.Forms.Label Label3;
        protected System.Windows.Forms.Label lblMsg;
        /// <summary>
        /// Rebuilt by reloadPnlistItemHeight, one entry per special row and per resolvable dish
        /// row.
        /// </summary>
        System.Collections.ArrayList arrPnlistItemHeight = new System.Collections.ArrayList();
		// The font size defines how big the buttons are
        private System.Drawing.Font bnfont = new System.Drawing.Font("Arial", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);

		/// <summary>
		/// Read on every refresh; the public properties below only set these, so a change shows
		/// after the next ShowList or page move.
		/// </summary>
		protected bool sp_blnShowSpecial=true;
		protected bool sp_blnEnableSpecial=true;
		protected bool sp_blnEnableMaindish=true;

        /// <summary>
        /// Buttons per panel page: page n shows entries (n-1)*11 through n*11-1 of
        /// Temp.arrayDetail.
        /// </summary>
        int numbuttons = 11;	//Number of buttons to show
		/// <summary>
		/// 1-based page of the button panel, moved by the Prev and Next buttons.
		/// </summary>
		int currentPageNo=1;

		/// <summary>
		/// The colours are static, so each new form writes them again; refreshPnlist reads color2
		/// and selectedcolor when it builds buttons.
		/// </summary>
		public frmOrderDetail()
		{
			catbuncolor=Color.Khaki;
			catclickedcolor=Color.LemonChiffon;
			color1=Color.Salmon;
			color2=Color.PapayaWhip;
			selectedcolor=Color.Pink;
			finishedcolor=Color.Silver;
			printcolor=Color.LawnGreen;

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
            this.Pnlist = new System.Windows.Forms.Panel();
            this.Load += new System.EventHandler(this.frmOrderDetail_Load);
            this.Pnlist.Paint += new System.Windows.Forms.PaintEventHandler(this.Pnlist_Paint);
            this.Closing += new System.ComponentModel.CancelEventHandler(this.frmOrderDetail_Closing);
            this.bndn = new System.Windows.Forms.Button();
            this.bndn.Click += new System.EventHandler(this.bndn_Click);
            this.bnUp = new System.Windows.Forms.Button();
            this.bnUp.Click += new System.EventHandler(this.bnUp_Click);
            this.lbconclusion = new System.Windows.Forms.Label();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            this.lblTax = new System.Windows.Forms.Label();
            this.lblTotal = new System.Windows.Forms.Label();
            this.Label3 = new System.Windows.Forms.Label();
            this.Label4 = new System.Windows.Forms.Label();
            this.Label5 = new System.Windows.Forms.Label();
            this.lblMsg = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // Pnlist
            // 
            this.Pnlist.AutoScroll = true;
            this.Pnlist.BackColor = System.Drawing.SystemColors.Control;
            this.Pnlist.Location = new System.Drawing.Point(232, 96);
            this.Pnlist.Name = "Pnlist";
            this.Pnlist.Size = new System.Drawing.Size(568, 495);
            this.Pnlist.TabIndex = 2;
            // 
            // bndn
            // 
            this.bndn.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(255)))));
            this.bndn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bndn.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bndn.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.bndn.Location = new System.Drawing.Point(808, 520);
            this.bndn.Name = "bndn";
            this.bndn.Size = new System.Drawing.Size(96, 72);
            this.bndn.TabIndex = 11;
            this.bndn.Text = "Next Page";
            this.bndn.Visible = false;
            // 
            // bnUp
            // 
            this.bnUp.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(255)))));
            this.bnUp.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bnUp.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bnUp.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.bnUp.Location = new System.Drawing.Point(128, 520);
            this.bnUp.Name = "bnUp";
            this.bnUp.Size = new System.Drawing.Size(96, 72);
            this.bnUp.TabIndex = 12;
            this.bnUp.Text = "Prev. Page";
            this.bnUp.Visible = false;
            // 
            // lbconclusion
            // 
            this.lbconclusion.BackColor = System.Drawing.Color.Aqua;
            this.lbconclusion.Font = new System.Drawing.Font("Microsoft Sans Serif", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbconclusion.ForeColor = System.Drawing.Color.Black;
            this.lbconclusion.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lbconclusion.Location = new System.Drawing.Point(568, 616);
            this.lbconclusion.Name = "lbconclusion";
            this.lbconclusion.Size = new System.Drawing.Size(160, 40);
            this.lbconclusion.TabIndex = 13;
            this.lbconclusion.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.Color.Yellow;
            this.btnCancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancel.Location = new System.Drawing.Point(816, 616);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(168, 96);
            this.btnCancel.TabIndex = 18;
            this.btnCancel.Text = "Close";
            // 
            // lblTax
            // 
            this.lblTax.BackColor = System.Drawing.Color.Aqua;
            this.lblTax.Font = new System.Drawing.Font("Microsoft Sans Serif", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTax.ForeColor = System.Drawing.Color.Black;
            this.lblTax.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblTax.Location = new System.Drawing.Point(568, 664);
            this.lblTax.Name = "lblTax";
            this.lblTax.Size = new System.Drawing.Size(160, 40);
            this.lblTax.TabIndex = 19;
            this.lblTax.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblTotal
            // 
            this.lblTotal.BackColor = System.Drawing.Color.Aqua;
            this.lblTotal.Font = new System.Drawing.Font("Microsoft Sans Serif", 27.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTotal.ForeColor = System.Drawing.Color.Black;
            this.lblTotal.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblTotal.Location = new System.Drawing.Point(568, 712);
            this.lblTotal.Name = "lblTotal";
            this.lblTotal.Size = new System.Drawing.Size(160, 40);
            this.lblTotal.TabIndex = 20;
            this.lblTotal.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // Label3
            // 
            this.Label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Label3.Location = new System.Drawing.Point(424, 616);
            this.Label3.Name = "Label3";
            this.Label3.Size = new System.Drawing.Size(128, 40);
            this.Label3.TabIndex = 21;
            this.Label3.Text = "Subtotal:";
            this.Label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // Label4
            // 
            this.Label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Label4.Location = new System.Drawing.Point(424, 664);
            this.Label4.Name = "Label4";
            this.Label4.Size = new System.Drawing.Size(128, 40);
            this.Label4.TabIndex = 22;
            this.Label4.Text = "Tax:";
            this.Label4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // Label5
            // 
            this.Label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Label5.Location = new System.Drawing.Point(424, 712);
            this.Label5.Name = "Label5";
            this.Label5.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.Label5.Size = new System.Drawing.Size(128, 40);
            this.Label5.TabIndex = 22;
            this.Label5.Text = "Total:";
            this.Label5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblMsg
            // 
            this.lblMsg.Font = new System.Drawing.Font("Microsoft Sans Serif", 26.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMsg.ForeColor = System.Drawing.Color.OrangeRed;
            this.lblMsg.Location = new System.Drawing.Point(8, 8);
            this.lblMsg.Name = "lblMsg";
            this.lblMsg.Size = new System.Drawing.Size(1016, 88);
            this.lblMsg.TabIndex = 24;
            this.lblMsg.Text = "message";
            this.lblMsg.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // frmOrderDetail
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(1036, 780);
            this.Controls.Add(this.lblMsg);
            this.Controls.Add(this.Label3);
            this.Controls.Add(this.lblTotal);
            this.Controls.Add(this.lblTax);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.bndn);
            this.Controls.Add(this.bnUp);
            this.Controls.Add(this.Pnlist);
            this.Controls.Add(this.lbconclusion);
            this.Controls.Add(this.Label4);
            this.Controls.Add(this.Label5);
            this.ForeColor = System.Drawing.Color.Black;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "frmOrderDetail";
            this.ShowInTaskbar = false;
            this.Text = "frmOrderDetail";
            this.ResumeLayout(false);

        }
       
		#endregion

		/// <summary>
		/// Whether LoadToArray adds each dish's special rows as their own entries below it.
		/// </summary>
		public bool	ShowSpecial
		{
			set
			{
				sp_blnShowSpecial=value;
			}
			get
			{
				return sp_blnShowSpecial;
			}
		}
		/// <summary>
		/// Enabled state given to special-entry buttons on the next refresh.
		/// </summary>
		public bool	EnableSpecial
		{
			set
			{
				sp_blnEnableSpecial=value;
			}
			get
			{
				return sp_blnEnableSpecial;
			}
		}
		/// <summary>
		/// Enabled state given to dish-entry buttons (tag "0") on the next refresh.
		/// </summary>
		public bool	EnableMaindish
		{
			set
			{
				sp_blnEnableMaindish=value;
			}
			get
			{
				return sp_blnEnableMaindish;
			}
		}

		/// <summary>
		/// Clearing the flags first means no line opens selected.
		/// </summary>
		private void frmOrderDetail_Load(object sender, System.EventArgs e)
		{
			ClearFlag();
			ShowList();
		}

		/// <summary>
		/// Sets the row's clicked flag. A row that was Unchanged is accepted again, so the flag
		/// alone doesn't leave it Modified, while Added or Modified rows keep their state.
		/// </summary>
		private void SaveDataRowToDB(System.Data.DataRow myDataRow,bool b)
		{
			bool accept_change=myDataRow.RowState==System.Data.DataRowState.Unchanged;
			myDataRow["clicked"]=b;
			if (accept_change)
				myDataRow.AcceptChanges();
		}
		/// <summary>
		/// Rebuilds the panel from the current table and then refreshes the totals; used after any
		/// change to the order rows.
		/// </summary>
		protected void ShowList()
		{
			refreshPnlist(sp_blnShowSpecial,sp_blnEnableSpecial,sp_blnEnableMaindish);
			ShowPrice();
		}
		/// <summary>
		/// index is a position in the table's DefaultView, matching the first field of a dish entry
		/// built by LoadToArray; the row's clicked flag is flipped.
		/// </summary>
		protected void revbut(int index)
		{
			System.Data.DataRowView myDataRowView=Temp.OrderDetailTemp.DefaultView[index];
			SaveDataRowToDB(myDataRowView,!Convert.ToBoolean(myDataRowView["clicked"]));
		}
		/// <summary>
		/// Same toggle as revbut(int), and also returns the dish's name in CNN.langstr through
		/// enName.
		/// </summary>
		protected void revbut(int index,ref string enName)
		{
			System.Data.DataRowView myDataRowView=Temp.OrderDetailTemp.DefaultView[index];
			string dishid=myDataRowView["DishID"].ToString();
			CNN.getDishName(dishid,CNN.langstr, ref enName);
			SaveDataRowToDB(myDataRowView,!Convert.ToBoolean(myDataRowView["clicked"]));
		}
		private void SaveDataRowToDB(System.Data.DataRowView dvrow,bool b)
		{
			SaveDataRowToDB(dvrow.Row,b);
		}
		/// <summary>
		/// Splits an entry 'name@desc@tag@clicked' at its first three '@' signs; everything after
		/// the third one is the clicked flag. For '2@ 1 Soup@0@1' this gives name '2', tag '0' and
		/// clicked '1'. With fewer than three '@' signs, IndexOf returns -1 and Substring throws,
		/// and an '@' inside the description shifts every later field.
		/// </summary>
		private void getButtonInfo(string strTemp,ref string strName,ref string strDesc,ref string strTag,ref string strClicked)
		{
			int atposition;
			//Name
			atposition=strTemp.IndexOf("@",0);
			strName=strTemp.Substring(0,atposition).Trim();
			strTemp=strTemp.Remove(0,atposition+1);
			//Desc
			atposition=strTemp.IndexOf("@",0);
            // Not trimmed, unlike the other fields, so any leading spaces in the line text are
            // kept.
            strDesc = strTemp.Substring(0, atposition);
			strTemp=strTemp.Remove(0,atposition+1).Trim();
			//Tag
			atposition=strTemp.IndexOf("@",0);
			strTag=strTemp.Substring(0,atposition).Trim();
			//Clicked
			strClicked=strTemp.Remove(0,atposition+1).Trim();
		}
		/// <summary>
		/// Shows one page of Temp.arrayDetail as buttons. The parameters decide which buttons are
		/// enabled, while whether specials are listed comes from sp_blnShowSpecial.
		/// </summary>
		protected void refreshPnlist(bool blnShowSpecial,bool blnEnableSpecial,bool blnEnableMainDish)
		{
			int iStartIndex,iScrollIndex, i;
			int panelItem_height=45;
			LoadToArray(sp_blnShowSpecial);
			int iItemCount=Temp.arrayDetail.Count;
			// With no entries, the total labels and the message are hidden.
			if (iItemCount==0)
				ShowButton(false);
			else
				ShowButton(true);

			// Example with 25 entries: on page 1, 25 > 11, so indices 0 to 10 are shown and Next
			// appears. On page 3, 25 <= 33, so indices 22 to 24 are shown and Next hides. If the
			// page lies past the last entry, the range is empty and the panel stays blank.
			if (iItemCount>numbuttons*currentPageNo)
			{
				iStartIndex=(currentPageNo-1)*numbuttons;
				iScrollIndex=currentPageNo*numbuttons-1;
				bndn.Visible=true;
			}
			else
			{
				iStartIndex=(currentPageNo-1)*numbuttons;
				iScrollIndex=iItemCount-1;
				bndn.Visible=false;
			}
			
			int leftmargin=0;
			int itemWidth=Pnlist.Width-2;

			// Buttons from the previous page are removed before the new page is built.
			Pnlist.Controls.Clear();
			GC.Collect();
			string strTemp=string.Empty;
			string strName="",strDesc="",strTag="",strClicked="";
			for (i=iStartIndex;i<=iScrollIndex;i++)
			{
				strTemp=Temp.arrayDetail[i].ToString();
				getButtonInfo(strTemp,ref strName,ref strDesc,ref strTag,ref strClicked);
				System.Windows.Forms.Button bn=new System.Windows.Forms.Button();
				// Passes 100 + i, the entry's position across all pages. The offset argument grows
				// by 45 per button, so a full page of 11 uses offsets 0 to 450.
				CNN.SetMyButton(bn,strName,strDesc,0,leftmargin,new System.Drawing.Size(itemWidth, panelItem_height),100 + i,FlatStyle.Flat,bnfont,blnEnableMainDish);
				bn.TextAlign=ContentAlignment.TopLeft;
				bn.Tag = strTag;
                // Tag "0" marks a dish entry, whose colour shows whether the row is clicked and
                // which blnEnableMainDish governs. Any other tag is the dish index of a special
                // entry, governed by blnEnableSpecial.
                if (strTag == "0")
				{
					if (strClicked=="0")
						bn.BackColor=color2;
					else
						bn.BackColor=selectedcolor;
					bn.Enabled=blnEnableMainDish;
				}
				else
					bn.Enabled=blnEnableSpecial;
				leftmargin+=panelItem_height;
				Pnlist.Controls.Add(bn);
				// Each click goes to OnListBnClick, which expects the button's Name to parse as a
				// row index.
				bn.Click+=new System.EventHandler(listbnclick);
			}
		}
		/// <summary>
		/// Recomputes the order money from the table's DefaultView and writes it to the labels and
		/// to Temp.dbTotal, Temp.dblSubtotal and Temp.dblTax.
		/// </summary>
		private void ShowPrice()
		{
			if (Temp.OrderDetailTemp==null)
				return;

			System.Data.DataView mydv=Temp.OrderDetailTemp.DefaultView;
			CNN.caculateorderfee(mydv,ref PayableSum,ref PayableTax);
			double PayableDiscount=0;
			// The tax label and Temp.dblTax show PayableTax under this name.
			PayableDiscount=PayableTax;
			
			// Capping the discount at the subtotal keeps the total from falling below charge plus
			// tax.
			if (Discount>PayableSum*1)
				Discount=PayableSum*1;
            dcharge = 0;
			
			
				lbconclusion.Text=GlobalFunctions.StringFormat(PayableSum,"$0.00");
				lblTax.Text=GlobalFunctions.StringFormat(PayableDiscount,"$0.00");
				
				// Example: a subtotal of 20.00 and tax of 1.60, with no charge or discount, gives
				// a total of 21.60.
				lblTotal.Text=GlobalFunctions.StringFormat(PayableSum+dcharge+PayableTax-Discount,"$0.00");
				lamount=PayableSum+dcharge+PayableTax-Discount;
				Temp.dbTotal=lamount;
                Temp.dblSubtotal = PayableSum;
                Temp.dblTax = PayableDiscount;
		}

		/// <summary>
		/// Rebuilds Temp.arrayDetail from the order rows in DefaultView order. Each row gives an
		/// entry 'rowIndex@text@0@clicked'. When blnShowSpecial is true, one entry per matching
		/// special row follows it. A row whose dish name can't be found is deleted instead of
		/// listed.
		/// </summary>
		private void LoadToArray(bool blnShowSpecial)
		{
			Temp.arrayDetail.Clear();
			int iRow;
			//--------------------------------------------------------
			System.Data.DataView mydv=Temp.OrderDetailTemp.DefaultView;
			string myString=string.Empty;
			string clicked="0";
			string dishid="";
			string dishname="";
			int dishindex=0;
			string specname="";
			string dishdesc="";
			string iTemp;
			for (iRow=0;iRow<=mydv.Count-1;iRow++)
			{
				specname=string.Empty;
				System.Data.DataRowView myDataRowView=mydv[iRow];
				dishid=myDataRowView["DishID"].ToString();
                bool finished = CNN.GetBoolean(myDataRowView["finished"]);
                bool deleted = CNN.GetBoolean(myDataRowView["deleted"]);
                bool isfree = CNN.GetBoolean(myDataRowView["freedish"]);
				dishindex=Convert.ToInt32(myDataRowView["indexs"]);
				double myint=Convert.ToDouble(myDataRowView["quantity"]);
				dishdesc=CNN.get_DishDesc(dishid);
				if (CNN.getDishName(dishid,CNN.langstr,ref dishname))
				{
					System.Data.DataRow[] myDataRow;
					myDataRow=Temp.SpecialDetailTemp.Select("DishIDindex="+dishindex);
					//--------------------------------------------------
					string special_info="";
					string price_info;
					// The cases are checked in order, so free wins over voided. Rows whose DishID
					// is "999999" show only dishprice; others show dishprice and fee joined by
					// '+'.
					if (isfree)
						price_info="  FREE  ";
					else if (deleted)
						price_info=" VOIDED ";
					else if (dishid=="999999")
						price_info = CNN.rdm(Convert.ToDouble(myDataRowView["dishprice"]));
					else
						price_info= CNN.rdm(Convert.ToDouble(myDataRowView["dishprice"])) +"+" + CNN.rdm(Convert.ToDouble(myDataRowView["fee"]));

					
					// These rows show as '#' and their indexs value plus one, so indexs 0 shows as
					// #1.
					if (dishid == "999999")
						iTemp=String.Concat("#",Convert.ToInt32(myDataRowView["indexs"])+1 ,"    ",price_info,GlobalConstants.CRLF );
					else
					{
						iTemp=String.Concat(CNN.rdstr(myint.ToString(),3),dishdesc,
							" X",price_info," ",
							dishname,
							GlobalConstants.CRLF );
						iTemp+=special_info;
					}
						
					
					// clicked becomes "1" only for a selected row; refreshPnlist colours those
					// buttons with selectedcolor.
					clicked="0";
					if (Convert.ToBoolean(myDataRowView["clicked"]))
					{
						clicked="1";
						DateTime sendtime=DateTime.Now;
						if (!(myDataRowView["printtime"].Equals(System.DBNull.Value)))
						{
							special_info="Printer Schedule: " + myDataRowView["printtime"].ToString();
						}
					}
					else
					{
						if (!deleted || !finished)
							if (!finished && !(myDataRowView["printtime"].Equals(System.DBNull.Value)) 
								&& myDataRow.Length==0)
						{
							DateTime sendtime=DateTime.Now;
							if (!(myDataRowView["printtime"].Equals(System.DBNull.Value)))
							{
								DateTime printtime=Convert.ToDateTime(myDataRowView["printtime"]);
								if (printtime.CompareTo(sendtime)>0)
								{
									special_info="Printer Schedule: " + myDataRowView["printtime"].ToString();
								}
							}

						}
					}

					// The first field is the row's position in DefaultView, which OnListBnClick
					// later hands to revbut.
					myString=iRow.ToString() + "@" + iTemp + "@0@" + clicked;
					
					Temp.arrayDetail.Add(myString);
					if (blnShowSpecial)
					{
						string spec_info="";
						int iRowCount;
						int specids;
						string specname1;
						int methodid;
						// A special entry carries a filter string instead of a row index, the dish
						// index as its tag, and a clicked flag of "0", for example 'DishIDindex=3
						// and specialid=7@...@3@0'.
						for (iRowCount=0;iRowCount<=myDataRow.Length-1;iRowCount++)
						{
							specids=Convert.ToInt32(myDataRow[iRowCount]["specialid"] );
							specname1="";
							CNN.getspecialname(specids,ref specname1,CNN.langstr);
							methodid=Convert.ToInt32(myDataRow[iRowCount]["methodid"]);
							specname=CNN.rdstr(" ",10);
							// An item count of 1 is left out of the text; any other count is
							// written, for example as '2X ', before the special's name.
							if (Convert.ToInt32(myDataRow[iRowCount]["item"])==1)
								specname=specname + " " + CNN.getSpecialMethod(methodid) +" " + specname1;
							else
								specname=specname + " " + CNN.getSpecialMethod(methodid) +" " + Convert.ToString(myDataRow[iRowCount]["item"]) + "X "  + specname1; 
							spec_info="DishIDindex=" + dishindex + " and specialid=" + specids;
							myString=spec_info + "@" + specname +  "@" + dishindex.ToString() + "@0";
							Temp.arrayDetail.Add(myString);
						}
					}
				}
				else
				{
					// The row is deleted from the table and gets no entry: an Added row is removed
					// outright, and any other row becomes Deleted.
					myDataRowView.Delete();
				}
			}//end for
		}
		/// <summary>
		/// Clears the panel and rebuilds arrPnlistItemHeight with one entry for each special row of
		/// a dish whose name resolves, then one for the dish row itself. Every entry added is 45.
		/// </summary>
		private void reloadPnlistItemHeight()
		{
			System.Data.DataView mydv=Temp.OrderDetailTemp.DefaultView;
			int iRow;
			int panelItem_height=0;
			int itemWidth=Pnlist.Width-2;

			Pnlist.Controls.Clear();
			GC.Collect();
			string dishid="";
			string dishname="";
			string iTemp="";
			int dishindex=0;
			string specname="";
			string dishdesc="";
			arrPnlistItemHeight.Clear();
			for (iRow=0;iRow<=mydv.Count-1;iRow++)
			{
				specname=string.Empty;
				System.Data.DataRowView myDataRowView=mydv[iRow];
				dishid=myDataRowView["DishID"].ToString();
                bool finished = CNN.GetBoolean(myDataRowView["finished"]);
                bool deleted = CNN.GetBoolean(myDataRowView["deleted"]);
                bool isfree = CNN.GetBoolean(myDataRowView["freedish"]);
				dishindex=Convert.ToInt32(myDataRowView["indexs"]);
				double myint=Convert.ToDouble(myDataRowView["quantity"]);
				dishdesc=CNN.get_DishDesc(dishid);
                if (CNN.getDishName(dishid, CNN.langstr, ref dishname))
				{
					System.Data.DataRow[] myDataRow;
					myDataRow=Temp.SpecialDetailTemp.Select("DishIDindex="+dishindex);
					int iCount;
					//--------------------------------------------------
					for (iCount=0;iCount<=myDataRow.Length-1;iCount++)
					{
						int specids;
						string specname1;
						int methodid;
						specids=Convert.ToInt32(myDataRow[iCount]["specialid"] );
						specname1="";
						CNN.getspecialname(specids,ref specname1,CNN.langstr);
						// A missing methodid falls back to 0, and a missing item count is written
						// without a count.
						if (GlobalFunctions.IsDBNull(myDataRow[iCount]["methodid"]))
							methodid=0;
						else
							methodid=Convert.ToInt32(myDataRow[iCount]["methodid"]);
						if (GlobalFunctions.IsDBNull(myDataRow[iCount]["item"]))
							specname=specname + " " + CNN.getSpecialMethod(methodid) +" " + specname1 +",";
						else if (Convert.ToInt32(myDataRow[iCount]["item"])==1)
						{
							specname=specname + " "  + CNN.getSpecialMethod(methodid) +" " + specname1 +",";
						}
						else
							specname=specname + " " + CNN.getSpecialMethod(methodid) +" " + Convert.ToString(myDataRow[iCount]["item"]) + "X "  + specname1 +",";
						panelItem_height=45;
						arrPnlistItemHeight.Add(panelItem_height);
					}
					string special_info="Special:" + specname;
					string price_info;
					if (isfree)
						price_info="  FREE  ";
					else if (deleted)
						price_info=" VOIDED ";
					else if (dishid=="999999")
						price_info = CNN.rdm(Convert.ToDouble(myDataRowView["dishprice"]));
					else
						price_info= CNN.rdm(Convert.ToDouble(myDataRowView["dishprice"])) +"+" + CNN.rdm(Convert.ToDouble(myDataRowView["fee"]));
						
					if (Convert.ToBoolean(myDataRowView["clicked"]))
					{
						DateTime sendtime=DateTime.Now;
						if (!(myDataRowView["printtime"].Equals(System.DBNull.Value)))
						{
							special_info="Printer Schedule: " + myDataRowView["printtime"].ToString();
						}
					}
					else
					{
						if (myDataRow.Length==0)
						{
							DateTime sendtime=DateTime.Now;
							if (!(myDataRowView["printtime"].Equals(System.DBNull.Value)))
							{
								DateTime printtime=Convert.ToDateTime(myDataRowView["printtime"]);
								if (printtime.CompareTo(sendtime)>0)
								{
									special_info="Printer Schedule: " + myDataRowView["printtime"].ToString();
								}
							}
						}
					}
					if (dishid == "999999")
					{
						iTemp=String.Concat("#",Convert.ToInt32(myDataRowView["indexs"])+1 ,"    ",price_info,GlobalConstants.CRLF);
						SizeF mySize=this.CreateGraphics().MeasureString(iTemp,bnfont);
						float textWidth=mySize.Width;
						SizeF mySize2=this.CreateGraphics().MeasureString(iTemp,bnfont);
						float lineHeight=mySize2.Height;
						double iLines=Math.Floor((double)textWidth/itemWidth);
						if (iLines<textWidth/Pnlist.Width)
							iLines++;
						panelItem_height=Convert.ToInt32(iLines*lineHeight)+5;
					}
					else
					{
						iTemp=String.Concat(CNN.rdstr(myint.ToString(),3),dishdesc,
							" X",price_info," ",
							dishname,
							GlobalConstants.CRLF);
						SizeF mySize2=this.CreateGraphics().MeasureString(iTemp,bnfont);
						float lineHeight=mySize2.Height;
						SizeF mySize=this.CreateGraphics().MeasureString(iTemp,bnfont);
						float textWidth=mySize.Width;
						double iLines=Math.Floor((double)textWidth/itemWidth);
						if (iLines<textWidth/Pnlist.Width)
							iLines++;
						panelItem_height=Convert.ToInt32(iLines*lineHeight);
						iTemp+=special_info;
						textWidth=this.CreateGraphics().MeasureString(special_info,bnfont).Width;
						iLines=Math.Floor((double)textWidth/itemWidth);
						if (iLines<textWidth/Pnlist.Width)
							iLines++;
						panelItem_height=panelItem_height+Convert.ToInt32(iLines*lineHeight)+5;
					}
					panelItem_height=45;
					arrPnlistItemHeight.Add(panelItem_height);
				}
			}
		}
		/// <summary>
		/// Walks DefaultView from the last row to the first, so a delegate that removes a row
		/// doesn't shift the positions still to be visited.
		/// </summary>
		protected void SearchModifiedDish(modifier dg)
		{
			for (int i=Temp.OrderDetailTemp.DefaultView.Count-1;i>=0;i--)
			{
				System.Data.DataRowView myDataRowView=Temp.OrderDetailTemp.DefaultView[i];
				if (Convert.ToBoolean(myDataRowView["clicked"]))
				{
					dg(myDataRowView);
				}
			}
		}
		/// <summary>
		/// Applies the entered quantity to one selected line. Finished lines keep their quantity, a
		/// quantity of zero or less removes or voids the line, and the selection is cleared
		/// afterwards.
		/// </summary>
		protected void setmodifier(System.Data.DataRowView  myDataRowView)
		{
			// A positive quantity on a finished row returns here, so that row also stays clicked.
			if (CNN.GetBoolean(myDataRowView["finished"]) && setquan>0)
				return;
			if (setquan<=0)
			{
				DeleteModifier(myDataRowView);
				return;
			}
			double quan=Convert.ToDouble(myDataRowView["quantity"]);
			// setquan comes from int.Parse, so only whole quantities are stored.
			myDataRowView["quantity"]=setquan;
			// Rows handed to DeleteModifier don't get this reset, so a voided or locked row stays
			// clicked.
			myDataRowView["clicked"]=false;
		}
		/// <summary>
		/// Returns the autolock setting of the section that owns the dish's menu category. A
		/// category id of 0 or less, or any failure in the lookups such as a missing row, gives
		/// false.
		/// </summary>
		private bool CheckLock(string DishID)
		{
			int menucategoryid=CNN.getmenucatid(DishID);
			try
			{
				if (menucategoryid>0)
				{
					int sectionid=Convert.ToInt32(CNN.menucattable.Rows.Find(menucategoryid)["section"]);
					bool autolock=CNN.GetBoolean(CNN.roomdatatable.Rows.Find(sectionid)["autolock"]);
					return autolock;
				}
			}
			catch (Exception)
			{
				return false;
			}
			return false;
		}
		/// <summary>
		/// Removes every special row of the dish, accepting each removal at once, then recomputes
		/// the dish's fee, which becomes 0 with no specials left.
		/// </summary>
		private void RemoveSpecial(int dishindex)
		{
			System.Data.DataRow[] myDataRow;
			myDataRow=Temp.SpecialDetailTemp.Select("DishIDindex="+dishindex);
			for (int i=0;i<= myDataRow.Length-1;i++)
			{
				Temp.SpecialDetailTemp.Rows.Remove(myDataRow[i]);
				Temp.SpecialDetailTemp.AcceptChanges();
			}
			RecaculateFee(dishindex);
		}
		/// <summary>
		/// Sets the dish row's fee to the sum of subfee times item over its special rows. For
		/// example, subfee 0.50 with item 2 plus subfee 1.00 with item 1 gives 2.00. The order
		/// table must have a primary key that finds the row by dishindex.
		/// </summary>
		protected void RecaculateFee(int dishindex)
		{
			System.Data.DataRow orderdetailrow=Temp.OrderDetailTemp.Rows.Find(dishindex);
			System.Data.DataRow [] myDataRow=Temp.SpecialDetailTemp.Select("DishIDindex="+dishindex);
			double newfee=0;
			for (int i=0;i<=myDataRow.Length-1;i++)
			{
                newfee += Convert.ToDouble(myDataRow[i]["subfee"]) * Convert.ToInt32(myDataRow[i]["item"]);
			}
			orderdetailrow["fee"]=newfee;
		}
		/// <summary>
		/// Removes or voids one line. A finished line needs a login: with ChangeOrderNeedAdmin the
		/// role must be 0, and otherwise any waiter id above -1 will do. Passing flips deleted, so
		/// a second pass restores a voided line. An unfinished line is removed with its specials
		/// when its row state is Added or its section isn't auto-locked; otherwise nothing changes.
		/// </summary>
		private void DeleteModifier(System.Data.DataRowView myDataRowView)
		{
			if(CNN.GetBoolean(myDataRowView["finished"]))
			{
				if (!isLogin)
				{
					// Reset before the dialog so the check below depends only on this login's
					// result.
					loginWaiterID = -1;
					frmLogin dlg=new frmLogin();
					dlg.showLoginForm();
					loginWaiterID = dlg.WaiterID;
                    if (CNN.ChangeOrderNeedAdmin)
                    {
                        loginedRole = dlg.role;
                        if (loginedRole == 0)
                        {
                            isLogin = true;
                        }
                    }
                    else
                    {
                        if (loginWaiterID > -1)
                        {
                            isLogin = true;
                        }
                    }
					dlg.Dispose();
				}
                // Also runs when the dialog was skipped because an earlier login succeeded, using
                // the remembered id and role.
                if (CNN.ChangeOrderNeedAdmin)
                {
                    if (loginedRole == 0)
                    {
                        myDataRowView["deleted"] = !CNN.GetBoolean(myDataRowView["deleted"]);
                    }
                }
                else
                {
                    if (loginWaiterID > -1)
                    {
                        myDataRowView["deleted"] = !CNN.GetBoolean(myDataRowView["deleted"]);
                    }
                    
                }
			}
			else
			{
				bool isnew=	myDataRowView.Row.RowState==System.Data.DataRowState.Added;
				int dishindex=Convert.ToInt32(myDataRowView["indexs"]);
				string dishid=myDataRowView["DishID"].ToString();
				// The single '|' evaluates CheckLock even for new rows, but a new row is removed
				// whatever the lock says.
				if (isnew | !CheckLock(dishid))
				{
					RemoveSpecial(dishindex);
					Temp.OrderDetailTemp.Rows.Remove(myDataRowView.Row);
					// AcceptChanges here also commits any other pending changes in the order
					// table.
					Temp.OrderDetailTemp.AcceptChanges();
					return;
				}
			}
		}
		/// <summary>
		/// Unselects every row in DefaultView; rows that were Unchanged stay Unchanged.
		/// </summary>
		protected void ClearFlag()
		{
			for (int i=0;i<=Temp.OrderDetailTemp.DefaultView.Count-1;i++)
			{
				System.Data.DataRowView myDataRowView=Temp.OrderDetailTemp.DefaultView[i];
				SaveDataRowToDB(myDataRowView,false);
			}
		}
		/// <summary>
		/// Example: 17 rows give ceil(17 / 8) = 3 pages, so dindex 5 becomes 3. With no rows,
		/// maxcount is 0 and dindex ends at 1.
		/// </summary>
		private void ResetShow()
		{
			int maxcount;
			maxcount=Convert.ToInt32(Math.Ceiling(Temp.OrderDetailTemp.DefaultView.Count/(double)listpagesize));
			if (maxcount<dindex)
				dindex=maxcount ;
			if (dindex<=1)
				dindex=1;
			ShowList();
		}
		/// <summary>
		/// This form closes first, then frmCategory opens modally, so the handler returns only
		/// after the category form closes.
		/// </summary>
		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			Temp.ttsSkip();
			Close();
			frmCategory myForm=new frmCategory();
			myForm.ShowDialog();
			myForm.Dispose();
		}
		/// <summary>
		/// Hides or shows the totals and the message together; the paging and Close buttons are not
		/// affected.
		/// </summary>
		private void ShowButton(bool blnShow)
		{
			Label3.Visible=blnShow;
			Label4.Visible=blnShow;
			Label5.Visible=blnShow;
			lblTax.Visible=blnShow;
			lblTotal.Visible=blnShow;
			lbconclusion.Visible=blnShow;
			lblMsg.Visible=blnShow;
		}
		protected void listbnclick(object sender, System.EventArgs e)
		{
			OnListBnClick(sender,e);
		}
		/// <summary>
		/// Virtual so a derived form can replace the click behaviour; listbnclick only forwards to
		/// it.
		/// </summary>
		protected virtual void OnListBnClick(object sender, System.EventArgs e)
		{
			// convert the button name to an integer
			int i;
			// A button whose Name isn't an integer is ignored.
			if (!int.TryParse(((Button)sender).Name, out i))
				return;
			// find the button in the data table and reverse it
			revbut(i);

			// reload the list
			refreshPnlist(sp_blnShowSpecial,sp_blnEnableSpecial,sp_blnEnableMaindish);
			// The list is redrawn before the dialog, so the row just toggled shows as selected
			// while the quantity is typed.
			frmQuanInput dlg=new frmQuanInput();
			dlg.ShowDialog();
			if (dlg.status)
			{
				// int.Parse throws if the dialog's value isn't a whole number.
				setquan =int.Parse(dlg.value);
				modifier dg=new modifier(setmodifier);
				// Every clicked row gets the quantity, not only the one just tapped, so selections
				// made earlier, even on other pages, change too.
				SearchModifiedDish(dg);
				ShowList();
			}
			dlg.Dispose();
		}

		/// <summary>
		/// Prev is hidden on page 1, which keeps currentPageNo from going below 1; Next's
		/// visibility is set by refreshPnlist.
		/// </summary>
		private void bnUp_Click(object sender, System.EventArgs e)
		{
			currentPageNo--;
			refreshPnlist(sp_blnShowSpecial,sp_blnEnableSpecial,sp_blnEnableMaindish);
			if (currentPageNo>1)
			{
				bnUp.Visible=true;
			}
			else
			{
				bnUp.Visible=false;
			}
		}

		/// <summary>
		/// refreshPnlist shows Next only while later entries exist, which bounds how far this can
		/// move.
		/// </summary>
		private void bndn_Click(object sender, System.EventArgs e)
		{
			currentPageNo++;
			refreshPnlist(sp_blnShowSpecial,sp_blnEnableSpecial,sp_blnEnableMaindish);
			if (currentPageNo>1)
			{
				bnUp.Visible=true;
			}
			else
			{
				bnUp.Visible=false;
			}
		}

		private void Pnlist_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
		}

		/// <summary>
		/// Runs on every close, including the one btnCancel_Click starts, which has already called
		/// Temp.ttsSkip itself.
		/// </summary>
		private void frmOrderDetail_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			Temp.ttsSkip();
		}
	}
}

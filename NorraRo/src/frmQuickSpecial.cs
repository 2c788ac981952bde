/*
 * Shows a paged grid of quick-special buttons for the current menu category. Clicking a button
 * applies that special and method to every selected, unfinished dish in the order. It writes or
 * updates rows in the special-detail table, then recomputes each dish fee from them. The form
 * closes after a click or Cancel, and closes at once on load when nothing matches.
 */
#region

using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

#endregion

namespace NorraRo
{
    public class frmQuickSpecial : Form 
	{
		int OrderID;
		/// <summary>
		/// One-based page of buttons to show; only page 1 is requested here.
		/// </summary>
		int SpMenuPageNum=1;
        double sngPrice;
        private System.ComponentModel.Container components;
        internal System.Windows.Forms.Panel pnQuicksp;
        internal System.Windows.Forms.Button btnCancel;
        public frmQuickSpecial()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

		#region Windows Form Designer generated code
		[System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent()
        {
            pnQuicksp = new System.Windows.Forms.Panel();
            Load += new System.EventHandler(this.frmQuickSpecial_Load);
            btnCancel = new System.Windows.Forms.Button();
            btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            this.SuspendLayout();
            // 
            // pnQuicksp
            // 
            pnQuicksp.Location = new System.Drawing.Point(32, 32);
            pnQuicksp.Name = "pnQuicksp";
            pnQuicksp.Size = new System.Drawing.Size(512, 240);
            pnQuicksp.TabIndex = 71;
            // 
            // btnCancel
            // 
            btnCancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            btnCancel.Location = new System.Drawing.Point(376, 304);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new System.Drawing.Size(136, 72);
            btnCancel.TabIndex = 72;
            btnCancel.Text = "Cancel";
            // 
            // frmQuickSpecial
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            ClientSize = new System.Drawing.Size(584, 400);
            this.Controls.Add(btnCancel);
            this.Controls.Add(pnQuicksp);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            MinimizeBox = false;
            this.Name = "frmQuickSpecial";
            ShowInTaskbar = false;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Quick Special";
            this.ResumeLayout(false);

        }
		#endregion

		private void frmQuickSpecial_Load(object sender, EventArgs e)
		{
			// The category button's Name is concatenated into the filter, so it must be numeric.
			// Category rows sort before the general menucatid=0 rows.
			DataRow[] myDisplayPageQuerys = CommonBase.CNN.quicksptable.Select("menucatid=0 or menucatid="+Temp.currentCategoryButton.Name,"menucatid desc, id asc");//根据menukindid检索出那些适于该菜的菜谱
			if(myDisplayPageQuerys.Length>0) {
				ShowQuickSpecial(myDisplayPageQuerys,SpMenuPageNum);
			}
			else
			{
				Close();
			}
		}
		private void ShowQuickSpecial(DataRow[] myDataRows, int pagenum)
		{
			int myButtonRowNum = 3;										//Panel每列排3个Menu
			int myButtonColNum = 4; 									//Panel每行排4个Menu
			int myButtonNum = myButtonRowNum * myButtonColNum;			//Panel每页数量
			int myTableRowNum = myDataRows.Length;	//取出数据库中菜谱数量
			if(myTableRowNum==0)
			{
				pnQuicksp.Visible = false;						//如果没有菜可以显示则直接关闭Panel
				return;
			}
			pnQuicksp.Visible = true;
			// Page 2 gives start 12 and end 23. With 15 rows the end is clamped to 14, so three
			// buttons are shown.
			int myStartRecord = (pagenum-1)*myButtonNum;				//每个Panel中第一个菜在数据库中的位置
			// A page past the last row returns and leaves the panel's current buttons in place.
			if(myStartRecord>myTableRowNum-1)
				return;
			int myEndRecord = pagenum * myButtonNum-1;					//每个Panel中最后一个菜在数据库中的位置
			if(myEndRecord>myTableRowNum-1)
				myEndRecord = myTableRowNum-1;							//如果超过总菜数，则为最后一个菜
			pnQuicksp.Controls.Clear();
			System.GC.Collect();
			// With the designer's 512×240 panel, each button is 128 wide and 80 high.
			int mybuttonWidth = pnQuicksp.Width/myButtonColNum; 		//按钮宽度
			int mybuttonHeight = pnQuicksp.Height/myButtonRowNum; 		//按钮高度
			for(int i=myStartRecord;i<=myEndRecord;i++) 				//在Panel中显示菜
			{
				int x = i-myStartRecord;
				// Buttons fill row by row. The sixth button (x=5) goes to column 1, row 1, at
				// (128,80).
				int mybuttonXPosition=(x%myButtonColNum)*mybuttonWidth;	//每个菜按钮的横坐标
				int mybuttonYPosition=System.Convert.ToInt32( Math.Floor((double)x/myButtonColNum) * mybuttonHeight);//每个菜按钮的纵坐标

				DataRow dsrow = myDataRows[i];
				// The row ID is stored as the button Name, and the click handler parses it back to
				// look the row up by primary key.
				int myButtonName = System.Convert.ToInt32(dsrow["ID"]);		//菜按钮编号
				int spid=System.Convert.ToInt32(dsrow["specialid"]);
				int methodid = System.Convert.ToInt32(dsrow["methodid"]);
				string spname = "";
				CommonBase.CNN.getspecialname(spid,ref spname,CommonBase.CNN.langstr);
				string methodname = CommonBase.CNN.getSpecialMethod(methodid);
				Button buttonMenu = new Button();
				Size myButonSize = new Size(mybuttonWidth,mybuttonHeight);
				CommonBase.CNN.SetMyButton(buttonMenu,myButtonName.ToString(),methodname+CommonBase.GlobalConstants.CRLF+spname,mybuttonXPosition,mybuttonYPosition,myButonSize,i,FlatStyle.Flat);
				buttonMenu.BackColor = Color.Lavender;
				pnQuicksp.Controls.Add(buttonMenu);
				buttonMenu.Click += new EventHandler(MyQuickSPbuton_click);
			}
		}
		private ArrayList GetDishIndexID()
		{
			ArrayList ret = new ArrayList();
			// Reads through the table's default view, so any filter set on that view limits which
			// dishes count.
			foreach(DataRowView drv in  Temp.OrderDetailTemp.DefaultView)
			{
				// A dish is a target only when it is marked clicked and not finished; the method
				// returns its "indexs" values.
				if(System.Convert.ToBoolean(drv["clicked"]) && !CommonBase.CNN.GetBoolean(drv["finished"]))
				{
					ret.Add(drv["indexs"]);
				}
			}
			return ret;
		}

        private void MyQuickSPbuton_click(object sender, EventArgs e)
		{
			GetDishIndexID();
			ArrayList clickedRows=GetDishIndexID();
            // With no selected dishes nothing is applied, but the form still closes.
            if (clickedRows.Count > 0)
            {
				int QuickId=int.Parse(((Button)sender).Name);
                DataRow dr = CommonBase.CNN.quicksptable.Rows.Find(QuickId);
                int methodid = System.Convert.ToInt32(dr["methodid"]);
                int specialid = System.Convert.ToInt32(dr["specialid"]);
                // Fees are recalculated only when the special was applied. It is not applied when
                // the price prompt is cancelled.
                if (addsptodishs(clickedRows,specialid, methodid, Temp.SpecialDetailTemp))
                {
					foreach(int index in clickedRows)
					{
						RecaculateFee(index);
					}
                }
            }
			Close();
		}

        public bool addsptodishs(ArrayList dishindexlist, int specialid, int methodid, DataTable spdtable)
        {
            DataRow spdr = CommonBase.CNN.specialdatatable.Rows.Find(specialid);
            double subfee = 0;
            // Methods 1 to 6 take their price from columns p1..p6, and any other method leaves the
            // price at 0. A negative stored price means the user is asked for one, and cancelling
            // aborts the whole apply.
            if (methodid > 0 && methodid < 7)
            {
                 subfee = System.Convert.ToDouble(spdr["p" + methodid]);
                if (subfee < 0)
                {
                    frmNumInput myInput = new frmNumInput();
                    myInput.ShowDialog();
                    if (!myInput.status)
                    {
                        myInput.Dispose();
                        return false;
                    }
                    subfee = double.Parse(myInput.value);
                    myInput.Dispose();
                }
            }
			sngPrice=subfee;
			foreach(int i in dishindexlist)
			{
				this.addsptodish(i,specialid, methodid, spdtable, subfee);
			}
            return true;
        }
		private void RecaculateFee(int dishindex)
        {
            DataRow drDish = Temp.OrderDetailTemp.Rows.Find(dishindex);
            // Select skips rows deleted by addsptodish. The fee is the sum of subfee × item, so
            // rows of 2.5×1 and 1.0×3 give 5.5, which replaces the dish's fee.
            DataRow[] drows = Temp.SpecialDetailTemp.Select("DishIDindex=" + dishindex);
            double recaculatefee = 0;
            for (int irow = 0; irow <= drows.Length - 1; irow++)
            {
                recaculatefee += System.Convert.ToDouble(drows[irow]["subfee"]) * System.Convert.ToInt32(drows[irow]["item"]);
            }
            drDish["fee"] = recaculatefee;
        }

        private void addsptodish(int dishindex, int specialid, int methodid, DataTable spdtable, double subfee)
        {
			// The lookup needs a two-column primary key, dish index then special id.
			DataRow md = spdtable.Rows.Find(new object[2] { dishindex, specialid });
            if (md == null)
            {
                // Method 0 with no existing row adds nothing. New rows start with an item count of
                // 1.
                if (methodid != 0)
                {
                    DataRow drNew = spdtable.NewRow();
                    drNew["oid"] = OrderID;
                    drNew["DishIDindex"] =dishindex;
                    drNew["specialid"] = specialid;
                    drNew["methodid"] = methodid;
                    drNew["subfee"] = subfee;
                    drNew["item"] = 1;
                    spdtable.Rows.Add(drNew);
                }
            }
            else
            {
                if (methodid == 0)
                {
                    // Method 0 removes an existing special from the dish.
                    md.Delete();
                }
                else
                {
                    // The existing row keeps its item count, and only its method and price change.
                    md["oid"] = OrderID;
                    md["DishIDindex"] = dishindex;
                    md["specialid"] = specialid;
                    md["methodid"] = methodid;
                    md["subfee"] = subfee;
                }

            }
            
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Closes without touching any order data.
            Close();
        }
	}
}

/*
 * Finds the todaysID numbers missing from the orders placed on the date picked in the month
 * calendar, and can fill each gap with a placeholder order. Loading the form or changing the date
 * runs get_ids, which rebuilds the shared ids string as a pipe-separated list of missing numbers,
 * then shows the list and enables bt_check only when it is non-empty. Clicking bt_check passes
 * that list to fix_todaysID, which inserts one orders row per missing number.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;

namespace NorraRo
{
	public class CheckTodaysID : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;
        private System.Windows.Forms.MonthCalendar obtime1;
        internal System.Windows.Forms.Button bt_check;
        internal System.Windows.Forms.Button bt_Close;
        private Label label1;
        private string ids = "";

		public CheckTodaysID()
		{
			//
			// Windows 窗体设计器支持所必需的
			//
			InitializeComponent();
		}

		private void bt_Close_Click(object sender, System.EventArgs e)
		{
			// 关闭本窗口
				this.Close();
		}

        private void CheckTodaysID_Load(object sender, EventArgs e)
        { 
           // ids is only ever appended to in get_ids, so it must be cleared first or an earlier
           // date's gaps would stay in the list.
           ids = ""; 
           get_ids(); 
           if (ids != "")
           {
               label1.Text = "Break TodaysID:" + Environment.NewLine + ids.Replace("|", ",");
               bt_check.Enabled = true;
           }
           else
           {
               label1.Text = "No Break TodaysID.";
               bt_check.Enabled = false;
           }
        }

        /// <summary>
        /// bt_check is enabled only when ids is non-empty, so the guard here just repeats that
        /// condition.
        /// </summary>
        private void bt_check_Click(object sender, EventArgs e)
        {
           if (ids != "")
           {
               fix_todaysID(ids);
               
           }
        }
        private void get_ids()
        {
            DateTime tt = obtime1.SelectionStart;            
            // Builds the date's midnight as yyyy-MM-dd 00:00:00 by zero-padding one-digit parts,
            // so month 3 and day 7 become 03 and 07.
            string sbt = tt.Year + "-" + (tt.Month.ToString().Length == 1 ? "0" + tt.Month.ToString() : tt.Month.ToString()) + "-" + (tt.Day.ToString().Length == 1 ? "0" + tt.Day.ToString() : tt.Day.ToString()) + " 00:00:00";// 今日开始

            IDbConnection connSQL = CommonBase.GlobalLib.InitDB(CommonBase.CNN.GetConnectionString());
            string sqr = "select todaysID from orders where Orderdate='" + sbt + "' order by todaysID ";            
            System.Data.DataTable dtt = CommonBase.GlobalLib.TableFill(connSQL, sqr, null);
            // With zero or one row the loop below never runs, so no gaps are reported, and numbers
            // below the first stored todaysID are never counted as missing.
            int lastintid= -1;
            if (dtt.Rows.Count > 0)
            {
                lastintid=Convert.ToInt32(dtt.Rows[0]["todaysID"]);
            }
            for (int kk = 1; kk < dtt.Rows.Count; kk++)
            {
                int  currentintid =Convert.ToInt32( dtt.Rows[kk]["todaysID"]);
                // For sorted rows 1,2,5,6,9 the gaps 3,4 and 7,8 give ids "3|4|7|8|".
                if (currentintid != (lastintid + 1))
                {
                    for (int i = lastintid + 1; i < currentintid; i++)
                    {
                        ids += i.ToString() + "|";
                    }
                }
                lastintid = Convert.ToInt32(dtt.Rows[kk]["todaysID"]);
                
            }
            // An extra pipe makes the trailing pair "||", which the Replace then removes, so
            // "3|4|7|8|" ends as "3|4|7|8".
            if (ids != "")
            {
                ids+= "|";
            }
            ids=ids.Replace("||","");
            connSQL.Close();

        }

        private void fix_todaysID(string ids)
        {
            IDbConnection connSQL = CommonBase.GlobalLib.InitDB(CommonBase.CNN.GetConnectionString());
            //设置orderID
            string ssql1, ssql2;
            ssql1 = "select max(OrderID)+1 from orders";
            ssql2 = "select max(OrderID)+1 from orderdetails";
            int OrderID1 = 0;
            int OrderID2 = 0;
            // RemoveEmptyEntries drops any empty piece, so each element is one missing number.
            string[] ss = ids.Split("|".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
            // The next OrderID starts from the largest max(OrderID)+1 read from orders,
            // orderdetails, invoice and suborders.
            CommonBase.GlobalLib.readfill(connSQL, ref OrderID1, ssql1);
            CommonBase.GlobalLib.readfill(connSQL, ref OrderID2, ssql2);
             if (OrderID2 > OrderID1)
             {
                 OrderID1 = OrderID2;
             }	// 取两表最大值
             ssql1 = "select max(OrderID)+1 from invoice";
             ssql2 = "select max(OrderID)+1 from suborders";
             CommonBase.GlobalLib.readfill(connSQL, ref OrderID2, ssql1);
             if (OrderID2 > OrderID1) 
             {
                 OrderID1 = OrderID2;
             }	// 取两表最大值
             CommonBase.GlobalLib.readfill(connSQL, ref OrderID2, ssql2);
             if (OrderID2 > OrderID1) 
             {
                 OrderID1 = OrderID2;
             }	// 取两表最大值
             // If every read left the value at 0, numbering starts at 1.
             if (OrderID1 == 0)
             {
                 OrderID1 = 1;
             }

             OrderID1 = CommonBase.CNN.getMyId(connSQL,OrderID1, "OrderID"); 
             DateTime t1 = obtime1.SelectionStart;            

             string Orderdate = t1.Year + "-" + (t1.Month.ToString().Length == 1 ? "0" + t1.Month.ToString() : t1.Month.ToString()) + "-" + (t1.Day.ToString().Length == 1 ? "0" + t1.Day.ToString() : t1.Day.ToString()) + " 00:00:00";// 今日开始
             // Inserted rows get the chosen day as orderdate and 16:00:00 on that day as TimStamp.
             string TimStamp = t1.Year + "-" + (t1.Month.ToString().Length == 1 ? "0" + t1.Month.ToString() : t1.Month.ToString()) + "-" + (t1.Day.ToString().Length == 1 ? "0" + t1.Day.ToString() : t1.Day.ToString()) + " 16:00:00";
             int OrderType=3;
             string custname="";
             int WaiterID = CommonBase.CNN.adminID;
             int customerid = 0;
             // Each missing number gets its own row with OrderType 3, the adminID as waiter,
             // customerid 0 and empty tables and custname; OrderID rises by one per row.
             for (int kk = 0; kk < ss.Length; kk++)
             {
                 string sbt = "insert into orders (OrderID,WaiterID,OrderType,customerid,TodaysID,tables,custname,orderdate,TimStamp) values (" + OrderID1.ToString() + "," + WaiterID.ToString() + "," + OrderType.ToString() + "," + customerid.ToString() + "," + ss[kk].ToString() + ",'" + custname + "','','" + Orderdate + "','" + TimStamp + "')";
                 CommonBase.GlobalLib.UpdateDBNew(connSQL, sbt);
                 OrderID1++;
             }

             connSQL.Close();
             label1.Text = "Insert:" + ids.Replace("|", ",") + " Finished.";
             // The button stays disabled until the date changes or the form reloads, which
             // rebuilds the list from the database.
             bt_check.Enabled = false;
        }

        private void obtime1_DateChanged(object sender, DateRangeEventArgs e)
        {
            // Reuses the load handler so the new date's gaps are recomputed and the label and
            // button state refreshed.
            CheckTodaysID_Load(sender, e);
        }
        /// <summary>
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// components is released only on an explicit dispose, and the base form then frees its
			// own resources.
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
        private void InitializeComponent()
        {
            this.obtime1 = new System.Windows.Forms.MonthCalendar();
            this.bt_check = new System.Windows.Forms.Button();
            this.bt_Close = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // obtime1
            // 
            this.obtime1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.obtime1.Location = new System.Drawing.Point(18, 18);
            this.obtime1.Name = "obtime1";
            this.obtime1.TabIndex = 1;
            this.obtime1.DateChanged += new System.Windows.Forms.DateRangeEventHandler(this.obtime1_DateChanged);
            // 
            // bt_check
            // 
            this.bt_check.BackColor = System.Drawing.Color.BurlyWood;
            this.bt_check.Enabled = false;
            this.bt_check.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bt_check.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold);
            this.bt_check.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.bt_check.Location = new System.Drawing.Point(94, 242);
            this.bt_check.Name = "bt_check";
            this.bt_check.Size = new System.Drawing.Size(193, 86);
            this.bt_check.TabIndex = 3;
            this.bt_check.Text = "New Order for Break TodaysID";
            this.bt_check.UseVisualStyleBackColor = false;
            this.bt_check.Click += new System.EventHandler(this.bt_check_Click);
            // 
            // bt_Close
            // 
            this.bt_Close.BackColor = System.Drawing.Color.BurlyWood;
            this.bt_Close.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bt_Close.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold);
            this.bt_Close.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.bt_Close.Location = new System.Drawing.Point(385, 242);
            this.bt_Close.Name = "bt_Close";
            this.bt_Close.Size = new System.Drawing.Size(147, 86);
            this.bt_Close.TabIndex = 4;
            this.bt_Close.Text = "Close";
            this.bt_Close.UseVisualStyleBackColor = false;
            this.bt_Close.Click += new System.EventHandler(this.bt_Close_Click);
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("宋体", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.ForeColor = System.Drawing.Color.Red;
            this.label1.Location = new System.Drawing.Point(346, 18);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(226, 145);
            this.label1.TabIndex = 5;
            // 
            // CheckTodaysID
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(626, 404);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.bt_Close);
            this.Controls.Add(this.bt_check);
            this.Controls.Add(this.obtime1);
            this.Name = "CheckTodaysID";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "CheckTodaysID";
            this.Load += new System.EventHandler(this.CheckTodaysID_Load);
            this.ResumeLayout(false);

        }
		#endregion

    }
}

/*
 * Shows one kitchen order. On load it reads the order with its customer and its invoices, gets the
 * dish and special rows through CNN, then fills the title label, the side label and an owner-drawn
 * dish list. Each tappable dish line ends with "!!@@" and its indexs value. The click handler
 * reads that value back to step the dish through no prefix, then [Cooking], then [Finish], then
 * back, and writes each change to orderdetails. The draw handler colours lines by the same
 * prefixes, while the two buttons write the order-level CookStatus, reload the tables and redraw
 * only the title.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using LanriRo;
using Common;

namespace NorraRo
{
    /// <summary>
    /// Kitchen view of one order: a title with status and dish total, a side label with table,
    /// waiter and customer, and one list line per dish followed by its specials. Tapping a dish
    /// line steps its cooking state.
    /// </summary>
    public class frmMonitorOrder : System.Windows.Forms.Form
    {
        /// <summary>
        /// Set once by the constructor and put into every query and update this form runs.
        /// </summary>
        protected int OrderID;
        private System.Windows.Forms.Button btClose;
        private System.Windows.Forms.Label lbOrder;
        /// <summary>
        /// These tables are refilled each time initdatabase runs; showOrderTitle reads only the
        /// first row of orderTable.
        /// </summary>
        protected DataTable orderTable = new DataTable();
        protected DataTable orderDetailTable = new DataTable();
        protected  DataTable InvoiceTable = new DataTable();
        private DataTable SpecialDetailTable = new DataTable();

        internal System.Windows.Forms.Button btFinish;
        /// <summary>
        /// Indent placed before each special line so it sits under its dish.
        /// </summary>
        private string strBlankBeforeSpec = "    ";
        private System.ComponentModel.IContainer components = null;

        internal System.Windows.Forms.Button btActive;

        private System.Windows.Forms.ListBox listDishs;
        private System.Windows.Forms.Label lbMess;
        /// <summary>
        /// Only stores the id; no data is read until the Load event fires.
        /// </summary>
        public frmMonitorOrder(int oid)
        {
            InitializeComponent();
            OrderID = oid;
        }

        protected override System.Windows.Forms.CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;
                // WS_EX_COMPOSITED makes Windows paint the form and its children double-buffered,
                // which cuts flicker.
                if (CNN.EnableDoubleBuffer) cp.ExStyle |= 0x02000000;
                return cp;
            }
        }


        private void btClose_Click(object sender, System.EventArgs e)
        {
            // Disposes the form, so the caller cannot show it again.
            Dispose();
        }

        /// <summary>
        /// Captions go through CNN.funcLang at load, so the designer texts only show before Load
        /// runs.
        /// </summary>
        private void setLang()
        {
            btClose.Text = CNN.funcLang("Close");
            btFinish.Text = CNN.funcLang("Set Finish");
            btActive.Text = CNN.funcLang("Set Active");
        }



        /// <summary>
        /// initdatabase must run first; both show methods read the tables it fills.
        /// </summary>
        private void frmMonitorOrder_Load(object sender, System.EventArgs e)
        {
            setLang();
            initdatabase();
            showOrderTitle();   
            showOrderDetail();
            
        
        }

        protected void initdatabase()
        {
            // Each query helper opens its own MyDBC connection and closes and disposes it once the
            // tables are filled.
            MyDBC dbc = new MyDBC();
            string s;
            // LEFT JOIN keeps orders that have no customer; customerid then comes back empty and
            // showOrderTitle treats it as -1.
            s = "SELECT orders.*, customer.*  FROM  orders LEFT JOIN customer  ON orders.customerid= customer.customerid" +
                " where orders.OrderID=" + OrderID;
            
          
            dbc.TableFill(dbc.Mysqlconn,s,ref  orderTable);
            // The query filters on a single OrderID, so keying the table on that column leaves at
            // most one row per id.
            orderTable.PrimaryKey=new DataColumn[]{orderTable.Columns["OrderID"]};

            s = "select invoice.*   from invoice  where  OpTag = 1 and OrderID=" + OrderID ;
            dbc.TableFill(dbc.Mysqlconn, s, ref InvoiceTable);
            
            
            // The connection is closed before the CNN calls, which load the detail and special
            // tables on their own.
            dbc.Mysqlconn.Close ();
            dbc.Mysqlconn.Dispose ();
            dbc =null;
            // The dish rows and their specials come back in separate tables; showOrderDetail joins
            // them on indexs and DishIDindex.
            CNN.GetOrderDetailInfo(OrderID, ref orderDetailTable);
            CNN.GetSpecialDetailInfo(OrderID, ref SpecialDetailTable);
        }

        private void showOrderTitle()
        {
            // With no order row the title is blanked and the method returns before lbMess is
            // touched.
            if (orderTable.Rows.Count == 0)
            {
                lbOrder.Text = "";
                return;
            }
            int tid = Convert.ToInt32(orderTable.Rows[0]["TodaysID"]);

            int cookstus = Convert.ToInt32(orderTable.Rows[0]["CookStatus"]);
            string sCookstus = "ACTIVE";
            // Any CookStatus other than 1 shows as ACTIVE.
            if (cookstus == 1) sCookstus = "FINISH";
            string dt = Convert.ToDateTime(orderTable.Rows[0]["timstamp"]).ToShortTimeString();
            int ordertype = Convert.ToInt32(orderTable.Rows[0]["OrderType"]);
            // OrderType indexes the name arrays directly; a value past their end throws.
            string stype = CNN.enLang? CNN.OrdertypesEn[ordertype] : CNN.OrdertypesCn[ordertype];
            double subtotal = Convert.ToDouble(orderTable.Rows[0]["subtotal"]);

            // The title reads time, "#" and TodaysID, the translated status in brackets, the order
            // type name, then the subtotal formatted with ".00".
            lbOrder.Text = dt + " #" + tid.ToString().Trim()+"  ["+CNN.funcLang(sCookstus)+"]  " + stype+"   "+CNN.funcLang("Dishs Amount")+":$"+ Globals.StringFormat(subtotal, ".00").Trim();
            // lbMess is rebuilt from empty, so the reloads done by the buttons do not stack lines.
            lbMess.Text = "";

            string tables =orderTable.Rows[0]["Tables"].ToString().Trim ();
            int WaiterId = 0;
            // A null WaiterID fails the conversion and becomes 0, so no waiter line is shown.
            try
            {
                WaiterId = Convert.ToInt32(orderTable.Rows[0]["WaiterID"]);
            }
            catch (Exception )
                {
                WaiterId = 0;
            }

            // The table is listed only for OrderType 1.
            if (ordertype == 1 && tables.Length > 0)
            {
                lbMess.Text += "Table : " + Globals.CRLF +  tables + Globals.CRLF;
            }

            if (WaiterId > 0)
            {
                lbMess.Text += "Waiter : " + Globals.CRLF + CNN.getWaiterName(WaiterId) + Globals.CRLF;
            }




            // The LEFT JOIN gives an empty customerid for orders with no customer, and that empty
            // value is mapped to "-1".
            string s_customerid = orderTable.Rows[0]["customerid"].ToString().Trim();
            s_customerid = (s_customerid.Length == 0) ? "-1" : s_customerid;
            if (s_customerid != "-1")
            {
                // With this config set, only the phone number is shown instead of name, street and
                // phone.
                if (CNN.boolConfig("CustInfoOnlyPhone"))
                    lbMess.Text += "Phone    : " + Globals.CRLF + orderTable.Rows[0]["phone1"] + Globals.CRLF;
                else
                {

                    lbMess.Text += "Customer : " + Globals.CRLF + orderTable.Rows[0]["Name"] + Globals.CRLF;
                    lbMess.Text += "Street   : " + Globals.CRLF + orderTable.Rows[0]["Street"] + Globals.CRLF;
                    lbMess.Text += "Phone    : " + Globals.CRLF + orderTable.Rows[0]["phone1"] + Globals.CRLF;
                }
            }
        }

        private void showOrderDetail()
        {
            // Clearing first lets the method rebuild the whole list each time it runs.
            listDishs.Items.Clear();
            int indexs = 0;
            // FreeDish marks sub-item dishes for their special lines; it is separate from the
            // per-row freedish, which only hides the amount.
            bool FreeDish = false;



            // An order with no dish rows leaves the list empty.
            if (orderDetailTable.Rows.Count == 0) return;
            foreach (DataRow row in orderDetailTable.Rows)
            {
                string dishId = Convert.ToString(row["DishID"]);
                double quantity = Convert.ToDouble(row["quantity"]);
                double dishprice = Convert.ToDouble(row["dishprice"]);
                double fee = Convert.ToDouble(row["fee"]);
                bool freedish = CNN.GetBoolean(row["freedish"]);

                bool deleted = CNN.GetBoolean(row["deleted"]);
                // indexs identifies the dish line within the order; it is the join key for
                // specials and the tail that the click handler parses.
                indexs = Convert.ToInt32(row["indexs"]);
                // Specials are joined to the dish by its indexs value, in addid order.
                DataRow[] specialRows = SpecialDetailTable.Select("DishIDindex=" + indexs, "addid");

                string dishName = "";
                bool isdiySubItem = false;
                bool boolAsSubItem = false;
                // Fills the name and both sub-item flags by reference; only a dish with both flags
                // true is prefixed.
                CNN.getDishName(dishId, ref dishName, ref isdiySubItem, ref boolAsSubItem);

                CNN.ishot(ref dishName);

                // A name whose second-to-last character is ":" loses its last two characters:
                // "Rice:1" becomes "Rice".
                if ((dishName.Length > 1))
                {
                    if (dishName.Substring(dishName.Length - 2, 1) == ":") dishName = dishName.Substring(0, dishName.Length - 2);
                }

                // Sub-items get the prefix, and FreeDish carries it onto their special lines
                // below.
                if (boolAsSubItem && isdiySubItem)
                {
                    dishName = GlobalConstants.preStringOfSubItem + dishName;
                    FreeDish = true;
                }
                else
                {
                    FreeDish = false;
                }

                if (deleted)//菜已经被删除就要划去
                {
                    // Voided lines have no "!!@@" tail, so tapping them does nothing.
                    listDishs.Items.Add("Voided ==> " + dishName);
                }
                else
                {
                    // Adds up subfee times item over this dish's specials.
                    double tmp_price = 0;
                    foreach (DataRow ss in specialRows)
                    {
                        DataRow rrr = ss;
                        double rfee = Convert.ToDouble(rrr["subfee"]);
                        int times = Convert.ToInt32(rrr["item"]);

                        tmp_price = tmp_price + rfee * times;
                    }


                    double itemAmount;
                    if (CNN.GetBoolean(row["deleted"]))
                    {
                        itemAmount = 0;
                    }
                    else
                    {
                        itemAmount = dishprice * quantity + fee;
                        // Special fees are taken off the line total: price 8, quantity 2, fee 1,
                        // special 0.5 x 2 gives 17 - 1 = 16.
                        if (tmp_price > 0)
                        {
                            itemAmount = dishprice * quantity + fee - tmp_price;
                        }
                    }


                    // Free dishes show no amount.
                    string price = freedish ? "" : Globals.rdm(itemAmount);


                    // The dish name is padded to 21 minus this value before the price is added.
                    int chineseNum = Globals.ChineseNum(dishName);
                    int cookstatus = Convert.ToInt32(row["CookStatus"]);
                    string sstatus = "";
                    // 0 gives no prefix. These prefixes are the exact text that MyListBox_click
                    // and MyListBox_DrawItem search for.
                    if (cookstatus == 1) sstatus = CNN.funcLang("[Cooking]");
                    if (cookstatus == 2) sstatus = CNN.funcLang("[Finish]");


                    // The KitchenPrice setting decides whether the amount appears on the line.
                    if (CNN.GetBoolean(CNN.getPreContent("KitchenPrice")))
                    {
                        // Padding with listDishs.Width spaces pushes the "!!@@"+indexs tail off
                        // screen; the click handler parses it back to find the dish line.
                        listDishs.Items.Add(sstatus + Convert.ToString(row["quantity"]) + " x " +
                                    Globals.rdstr(dishName, 21 - chineseNum) + " " + price + Globals.rdstr(" ", listDishs.Width) + "!!@@" + indexs);
                    }
                    else
                    {
                        listDishs.Items.Add(sstatus + Convert.ToString(row["quantity"]) + " x " +
                                    dishName + Globals.rdstr(" ", listDishs.Width) + "!!@@" + indexs);
                    }


                    foreach (DataRow ss in specialRows)
                    {
                        DataRow rrr = ss;
                        int specialId = Convert.ToInt32(rrr["specialid"]);
                        int methodId = Convert.ToInt32(rrr["methodid"]);
                        double rfee = Convert.ToDouble(rrr["subfee"]);
                        int times = Convert.ToInt32(rrr["item"]);

                        string s1 = "";
                        // Gets the special's name in the current language by reference.
                        CNN.getspecialname(specialId, ref s1, CNN.enLang);
                        // Specials with no charge show no amount.
                        string stotal = (rfee * times) > 0 ? Globals.StringFormat(rfee * times, "0.00") : "";

                        // Specials under a sub-item dish get the same prefix as the dish.
                        string accompanyDish = FreeDish ? GlobalConstants.preStringOfSubItem : "";

                        // The count is shown only when it is more than 1.
                        string s_times = (times == 1 ? "" : times.ToString().Trim());
                        // Special lines carry no "!!@@" tail and cannot be tapped.
                        listDishs.Items.Add(strBlankBeforeSpec + accompanyDish + CNN.getSpecialMethod(methodId) + " " + s_times + s1 + " " + stotal);
                    }
                }
            }
        }



        /// <summary>
        /// Reloads after the update so the title shows the new FINISH status.
        /// </summary>
        private void btFinish_Click(object sender, System.EventArgs e)
        {
            MyDBC dbc = new MyDBC();
            string s_cmd;

            // Sets the whole order to finished (1). Only the title is redrawn; dish lines keep
            // their own status.
            s_cmd = "update   orders set CookStatus =1 where OrderID =" + OrderID;

            dbc.UpdateDB(dbc.Mysqlconn, s_cmd);

            dbc.Mysqlconn.Close();
            dbc.Mysqlconn.Dispose();
            dbc = null;
            // initdatabase also reloads the detail tables, but showOrderDetail is not called, so
            // the list keeps its current lines.
            initdatabase();
            showOrderTitle();
        }

        /// <summary>
        /// Same flow as btFinish_Click, writing 0 so the title shows ACTIVE again.
        /// </summary>
        private void btActive_Click(object sender, System.EventArgs e)
        {
            MyDBC dbc = new MyDBC();
            string s_cmd;

            // Sets the whole order back to active (0); dish lines are left as they are.
            s_cmd = "update   orders set CookStatus =0 where OrderID =" + OrderID;

            dbc.UpdateDB(dbc.Mysqlconn, s_cmd);

            dbc.Mysqlconn.Close();
            dbc.Mysqlconn.Dispose();
            dbc = null;
            initdatabase();
            showOrderTitle();
        }


        /// <summary>
        /// Writes one dish line's status. The OrderID parameter hides the field of the same name.
        /// </summary>
        public void setCookStatus(int OrderID, int Indexes, int CookStatus)
        {
            MyDBC dbc = new MyDBC();
            string s_cmd;

            // Writes one dish row, matched by the order id and its indexs value.
            s_cmd = "update   orderdetails  set CookStatus =" + CookStatus + " where OrderID =" + OrderID + " and indexs =" + Indexes;

            dbc.UpdateDB(dbc.Mysqlconn, s_cmd);

            dbc.Mysqlconn.Close();
            dbc.Mysqlconn.Dispose();
            dbc = null;
        }



       public void MyListBox_click (object sender, System.EventArgs e)
        {
            ListBox MyList = (ListBox)sender;
            // SelectedIndex is -1 when the tap lands below the last item.
            int index = MyList.SelectedIndex ;

            if (index <0)
                return;

            string s = MyList.Items[index].ToString();

            // Lines without the tail (voided dishes, specials) are ignored.
            int p = s.IndexOf("!!@@");
            if (p == -1)
                return;
            // For a line ending in "!!@@7" this gives "7"; the padding spaces before the marker
            // are left out.
            string indexs = s.Substring(p + 4).Trim();
            
            if (indexs.Length == 0)
            {
              return;
            }
            int indextemps = -1;
            try
            {
                // A tail that is not an integer leaves the line and the database unchanged.
                indextemps = int.Parse(indexs);

            }
            catch
            {
                return;
            }

            //found Cooking status
            if (s.IndexOf(CNN.funcLang("[Cooking]")) != -1)
           {
               
               // Remove and insert at the same index so the changed text is redrawn.
               MyList.Items.RemoveAt(index);
               // The [Cooking] check runs first, so a Cooking line becomes Finish (2) and does not
               // also match the later tests.
               MyList.Items.Insert(index, CNN.funcLang("[Finish]") + s.Replace(CNN.funcLang("[Cooking]"), ""));
                setCookStatus(OrderID, indextemps, 2);

                return;

                 }

            //found Finish status
            if (s.IndexOf(CNN.funcLang("[Finish]")) != - 1)
            {
                MyList.Items.RemoveAt(index);
                // A Finish line loses its prefix and returns to 0, which closes the cycle 0, 1, 2,
                // 0.
                MyList.Items.Insert(index, s.Replace(CNN.funcLang("[Finish]"), ""));
                setCookStatus(OrderID, indextemps, 0);

                return;

            }
            // A line with neither prefix gets [Cooking] at the front and is stored as 1.
            MyList.Items.RemoveAt(index);
            MyList.Items.Insert(index, CNN.funcLang("[Cooking]") + s.ToString());
            setCookStatus(OrderID, indextemps, 1);

            

        }


        public void MyListBox_DrawItem(object sender, System.Windows.Forms.DrawItemEventArgs e)
        {
 
          ListBox MyList = (ListBox)sender;

          // Draw requests can carry index -1, for example when the list is empty.
          if (e.Index < 0)
              return;

          string s = MyList.Items[e.Index].ToString();

          Brush myBrush;
          // Colour follows the prefix, so funcLang must give the same text as when the line was
          // built.
          if (s.IndexOf (CNN.funcLang("[Cooking]")) != -1)
          {
              //red 
              myBrush = new SolidBrush(Color.Red);
          }
          else
          {
              if (s.IndexOf (CNN.funcLang("[Finish]")) != -1)
              {
                  myBrush = new SolidBrush(Color.Blue);
              }
              else
              {
                  myBrush = new SolidBrush(Color.Black);
              }
          }
 
            // The stored text is drawn, so the off-screen "!!@@" tail runs past the right edge and
            // is clipped.
            e.Graphics.DrawString(MyList.Items[e.Index].ToString(), MyList.Font, myBrush, e.Bounds, StringFormat.GenericDefault);
              e.DrawFocusRectangle();
        }


        #region "component designer generated code"


        /// <summary>
        /// Frees designer components when disposing; btClose_Click calls Dispose with no argument,
        /// which also ends here.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// listDishs is OwnerDrawFixed, so every line is painted by MyListBox_DrawItem at the fixed
        /// 43-pixel height.
        /// </summary>
        private void InitializeComponent()
        {
            this.btClose = new System.Windows.Forms.Button();
            this.lbOrder = new System.Windows.Forms.Label();
            this.btFinish = new System.Windows.Forms.Button();
            this.btActive = new System.Windows.Forms.Button();
            this.listDishs = new System.Windows.Forms.ListBox();
            this.lbMess = new System.Windows.Forms.Label();
            this.SuspendLayout();
            //
            // btClose
            //
            this.btClose.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(128)))), ((int)(((byte)(255)))));
            this.btClose.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btClose.Font = new System.Drawing.Font("Microsoft Sans Serif", 16F, System.Drawing.FontStyle.Bold);
            this.btClose.Location = new System.Drawing.Point(840, 589);
            this.btClose.Name = "btClose";
            this.btClose.Size = new System.Drawing.Size(140, 80);
            this.btClose.TabIndex = 10;
            this.btClose.Text = "Close";
            this.btClose.UseVisualStyleBackColor = false;
            this.btClose.Click += new System.EventHandler(this.btClose_Click);
            //
            // lbOrder
            //
            this.lbOrder.AutoSize = true;
            this.lbOrder.Font = new System.Drawing.Font("Arial", 30F, System.Drawing.FontStyle.Bold);
            this.lbOrder.Location = new System.Drawing.Point(12, 23);
            this.lbOrder.Name = "lbOrder";
            this.lbOrder.Size = new System.Drawing.Size(129, 46);
            this.lbOrder.TabIndex = 11;
            this.lbOrder.Text = "Order";
            //
            // btFinish
            //
            this.btFinish.BackColor = System.Drawing.Color.BurlyWood;
            this.btFinish.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btFinish.Font = new System.Drawing.Font("Microsoft Sans Serif", 16F, System.Drawing.FontStyle.Bold);
            this.btFinish.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btFinish.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btFinish.Location = new System.Drawing.Point(840, 475);
            this.btFinish.Name = "btFinish";
            this.btFinish.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.btFinish.Size = new System.Drawing.Size(140, 80);
            this.btFinish.TabIndex = 127;
            this.btFinish.Text = "Set Finish";
            this.btFinish.UseVisualStyleBackColor = false;
            this.btFinish.Click += new System.EventHandler(this.btFinish_Click);
            //
            // btActive
            //
            this.btActive.BackColor = System.Drawing.Color.BurlyWood;
            this.btActive.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btActive.Font = new System.Drawing.Font("Microsoft Sans Serif", 16F, System.Drawing.FontStyle.Bold);
            this.btActive.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btActive.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btActive.Location = new System.Drawing.Point(840, 348);
            this.btActive.Name = "btActive";
            this.btActive.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.btActive.Size = new System.Drawing.Size(140, 80);
            this.btActive.TabIndex = 128;
            this.btActive.Text = "Set Active";
            this.btActive.UseVisualStyleBackColor = false;
            this.btActive.Click += new System.EventHandler(this.btActive_Click);
            //
            // listDishs
            //
            this.listDishs.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.listDishs.Font = new System.Drawing.Font("新宋体", 32F, System.Drawing.FontStyle.Bold);
            this.listDishs.FormattingEnabled = true;
            this.listDishs.ItemHeight = 43;
            this.listDishs.Location = new System.Drawing.Point(14, 82);
            this.listDishs.Name = "listDishs";
            this.listDishs.Size = new System.Drawing.Size(783, 606);
            this.listDishs.TabIndex = 129;
            this.listDishs.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.MyListBox_DrawItem);
            this.listDishs.Click += new System.EventHandler(this.MyListBox_click);
            //
            // lbMess
            //
            this.lbMess.AutoSize = true;
            this.lbMess.Font = new System.Drawing.Font("Arial", 14F);
            this.lbMess.Location = new System.Drawing.Point(803, 82);
            this.lbMess.Name = "lbMess";
            this.lbMess.Size = new System.Drawing.Size(88, 22);
            this.lbMess.TabIndex = 130;
            this.lbMess.Text = "Message";
            //
            // frmMonitorOrder
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1008, 744);
            this.ControlBox = false;
            this.Controls.Add(this.lbMess);
            this.Controls.Add(this.listDishs);
            this.Controls.Add(this.btActive);
            this.Controls.Add(this.btFinish);
            this.Controls.Add(this.lbOrder);
            this.Controls.Add(this.btClose);
            this.Name = "frmMonitorOrder";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Load += new System.EventHandler(this.frmMonitorOrder_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }


        #endregion

    }
}

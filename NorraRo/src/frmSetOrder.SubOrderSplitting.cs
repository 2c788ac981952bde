/*
 * Splits an order into sub-orders by the split ID stamped on each dish, and drives the panel where
 * staff assign those IDs, alongside quick-amount buttons, an other-charge checkbox and linked-dish
 * quantity handling. Dish rows live in OrderDetailDataTable. The tag panel (showSplitTag,
 * ShowButt, setListBox, MyListBox_click) reads them, while btChangID_Click and btRemoveTag_Click
 * write SplitID and SplitTag and then redraw the panel. subOrderSplitID holds the highest ID
 * assigned and bounds the paging in ShowButt. AutoSplitOrder later moves every row with a positive
 * SplitID into a new order per group and rewrites the totals of the original and of the orders
 * SplitSubOrder returns for it.
 */
namespace NorraRo
{
	using System;
	using System.Collections;
	using System.ComponentModel;
	using System.Drawing;
	using System.Data;
	using System.Data.OleDb;
	using System.Windows.Forms;
	using MySql.Data.MySqlClient;
	using Common;
	
	public partial class frmSetOrder: System.Windows.Forms.Form
	{
		#region 分单
		/// <summary>
		/// Reads the original order's header through GetOrderInfoAndLock, moves the tagged detail
		/// rows into new orders in the database, then recomputes each order's header. If the header
		/// read returns no rows, nothing else happens, but the connection is still closed at the
		/// end. Tagged rows must come grouped by SplitID. A new order is created whenever the ID
		/// differs from the previous row's, so an ID that reappears after a different one starts
		/// yet another order.
		/// </summary>
		private void AutoSplitOrder()
		{
			MyDBC CNDBC = new MyDBC();
			string strSQL;
			int k = 1;//是否第一道菜
			// i is the split ID whose new order is currently open. It starts at 0, and only rows
			// with SplitID > 0 are taken, so the first row always opens an order.
			int i = 0;
			int tableflag = -1;
			int ordertype = -1;

			int UserID = WaiterID;
			double Subtotal = 0;
			double Discount = 0;

			double dcharge = 0;
			double Gratuity = 0;//tip
			double tipRateBeforePay = 0;

			DateTime TimStamp;
			string strTables = "";
			int NumPersons = 0;
			bool NameEmpty = false;

			int finished = 0;


			double ind_sbtotal = 0, ind_Taxamt = 0;

			int order_taxable = 1; //1--chargeTax,0--NochargeTax

            bool orgordeIsEditing = false;

            bool orgorderIsPreSettled = false;

			CNN.ordertable = GlobalFunctions.GetOrderInfoAndLock(orgOrderID, this, ref orgorderIsPreSettled, ref orgordeIsEditing);

			if (CNN.ordertable.Rows.Count > 0)
			{
				Subtotal = System.Convert.ToDouble(CNN.ordertable.Rows[0]["SubTotal"]);
				order_taxable = System.Convert.ToInt32(CNN.ordertable.Rows[0]["taxable"]);
				// tableflag takes the Ordertype column and ordertype takes the customerid column.
				// Both are passed to CreateNewOrder. tableflag also selects delivery-charge
				// sharing (0) and table linking (1) further down.
				tableflag = System.Convert.ToInt32(CNN.ordertable.Rows[0]["Ordertype"]);
				ordertype = System.Convert.ToInt32(CNN.ordertable.Rows[0]["customerid"]);
				UserID = System.Convert.ToInt32(CNN.ordertable.Rows[0]["WaiterID"]);
				orgTodayID = System.Convert.ToInt32(CNN.ordertable.Rows[0]["TodaysID"]);
				Discount = System.Convert.ToDouble(CNN.ordertable.Rows[0]["Discount"]);
				dcharge = System.Convert.ToDouble(CNN.ordertable.Rows[0]["dcharge"]);
				tipRateBeforePay = System.Convert.ToDouble(CNN.ordertable.Rows[0]["tipRateBeforePay"]);
				//备用
				Gratuity = System.Convert.ToDouble(CNN.ordertable.Rows[0]["Gratuity"]);
				TimStamp = System.Convert.ToDateTime(CNN.ordertable.Rows[0]["TimStamp"]);

				strTables = CNN.ordertable.Rows[0]["tables"].ToString().Trim();

				NumPersons = System.Convert.ToInt32(CNN.ordertable.Rows[0]["numperson"]);

				NameEmpty = CNN.GetBoolean(CNN.ordertable.Rows[0]["CustName"]);
				//关于客单percent discount
				if (CNN.boolConfig("EnableAutoPercentDiscount"))
				{
					DiscountPerncent = System.Convert.ToDouble(CNN.ordertable.Rows[0]["DiscountPerncent"]);
				}
				
				finished = System.Convert.ToInt32(CNN.ordertable.Rows[0]["finished"]);
				// Filters the in-memory detail table, not the database, so the SplitID values set
				// in the tag panel decide the groups. Each row is then moved in the database by
				// its indexs value.
				DataRow[] rows = OrderDetailDataTable.Select(" SplitID > 0 and OrderID=" + orgOrderID);
				for (int j = 0; j < rows.Length; j++)
				{
					string subOIDstr = rows[j]["SplitID"].ToString().Trim();
					if (subOIDstr == "")
						subOIDstr = "0";
					if( i != System.Convert.ToInt32(subOIDstr))
					{
						i = System.Convert.ToInt32(subOIDstr);
						// With PreTodaysID on, a sub-order day number is fetched into
						// CNN.PreTodaysID before CreateNewOrder runs for the new group.
						if (CNN.boolConfig("PreTodaysID"))
						{
							CNN.PreTodaysID = CNN.getSubTodaysID(System.Net.Dns.GetHostName(), OrderType);
						}

						// Returns the new day number and fills newOrderID by ref. The rows and
						// special details below are moved under that ID.
						newTodayID = CNN.CreateNewOrder(ref newOrderID, tableflag, strTables, UserID, ordertype);

						// Dish indices restart at 1 in each new order.
						k = 1;

						// In either old sub-order style, the getnewid entry for the day number
						// just issued is removed. A few lines below, the new order also takes the
						// original's TodaysID, so every sub-order shows the original's day number.
						if (CNN.boolConfig("SubOrderOldStyle") || CNN.boolConfig("SubOrderOldStyleNum/Count"))
						{
							strSQL = "delete from   getnewid   where  id =" + newTodayID + " and  idtype =" + tableflag;

							CNDBC.UpdateDB(CNDBC.Mysqlconn, strSQL);

						}


						// CustName is written here from the bool's string form. The totals update
						// at the end rewrites it as '1' or empty for every order in the split
						// list.
						strSQL = "update  orders set CustName = '" + NameEmpty + "' where orderid =" + newOrderID;
						if (CNN.boolConfig("SubOrderOldStyle") || CNN.boolConfig("SubOrderOldStyleNum/Count"))
						{
							newTodayID = orgTodayID;
							strSQL = "update  orders set CustName = '" + NameEmpty + "',TodaysID=" + newTodayID + " where orderid =" + newOrderID;
						}


						CNDBC.UpdateDB(CNDBC.Mysqlconn, strSQL);

						// The percent discount is copied only when the config is on and a positive
						// value is present. With the config on, that value was loaded from the
						// original order above.
						if (DiscountPerncent > 0 && CNN.boolConfig("EnableAutoPercentDiscount"))
						{
							strSQL = "update  orders set DiscountPerncent =  " + DiscountPerncent + "  where orderid =" + newOrderID;
							CNDBC.UpdateDB(CNDBC.Mysqlconn, strSQL);
						}

						try
						{
							// Links the original and new order with SplitMode 0. A failed insert
							// is ignored and the move carries on. The totals pass below asks
							// SplitSubOrder for the original's new IDs.
							strSQL = "Insert into splitinfor(OrderID, NewID,SplitMode) values(" + orgOrderID + "," + newOrderID + ",0)";
							CNDBC.UpdateDB(CNDBC.Mysqlconn, strSQL);
						}
						catch
						{
							//NOTHING
						}

						// For tableflag 1, the new order is linked to the original's tables string
						// with status 0. Failures are ignored.
						if (tableflag == 1)
						{
							if (strTables != "")
							{
								try
								{
									strSQL = "insert into orderntable(OrderID,tbID,status) values(" + newOrderID + ",'" + MySqlHelper.EscapeString(strTables) + "',0)";
									CNDBC.UpdateDB(CNDBC.Mysqlconn, strSQL);
								}
								catch
								{
									//NOTHING
								}
							}
						}
					}
					// The row's old index identifies it under the original order. It takes the
					// next index k in the new order, and its SplitID is cleared. Example: rows
					// tagged 2 at old indices 3 and 7 become indices 1 and 2 of that new order.
					int IndexNo = System.Convert.ToInt32(rows[j]["indexs"]);
					strSQL = "update  orderdetails   set  OrderID =" + newOrderID
						+ ",indexs =" + k + ",SplitID = 0  where OrderID =" + orgOrderID + " and indexs=" + IndexNo;

					CNDBC.UpdateDB(CNDBC.Mysqlconn, strSQL);

					//update SpecialDetails

					strSQL = "update specialdetails  set oid=" + newOrderID + ", DishIDindex=" + k
						+ "  where oid=" + orgOrderID + " and DishIDindex=" + IndexNo;
					// Special details must follow their dish with the same old-to-new index
					// mapping, matched on the original order ID and old index. Without this step
					// they would stay attached to the original order.
					CNDBC.UpdateDB(CNDBC.Mysqlconn, strSQL);


					k++;
				}

				// The totals pass runs over the original plus each ID that SplitSubOrder returns
				// for it. If that table has no rows, no totals are rewritten.
				DataTable subOrderTag = CNN.SplitSubOrder(orgOrderID);

				if (subOrderTag.Rows.Count > 0)
				{
					// Slot 0 holds the original order, so its header is also recomputed from the
					// dishes it kept.
					int[] strOrder = new int[subOrderTag.Rows.Count + 1];
					strOrder[0] = orgOrderID;

					for (int j = 0; j < subOrderTag.Rows.Count; j++)
					{
						strOrder[j + 1] = System.Convert.ToInt32(subOrderTag.Rows[j]["newID"]);
					}

					//拆分主单
                    for (int j = 0; j < strOrder.Length; j++)
					{
						// OrderDetailDataTable is passed by ref to GetOrderDetailInfo for each
						// order in turn. A 'clicked' column defaulting to false is then added
						// before the totals are computed from its default view.
						CNN.GetOrderDetailInfo(strOrder[j], ref OrderDetailDataTable);

						DataColumn col = new DataColumn("clicked", typeof(System.Boolean));
						col.DefaultValue = false;
						OrderDetailDataTable.Columns.Add(col);

						DataView view = OrderDetailDataTable.DefaultView;

						// ind_sbtotal and ind_Taxamt come back as this order's subtotal and tax.
						CNN.caculateorderfee(view, ref ind_sbtotal, ref ind_Taxamt);


						double TableDcharge = 0;
						// The delivery charge is shared only for tableflag 0, evenly over every
						// order in the list including the original: dcharge 6 over the original
						// and two sub-orders gives 2 each. Other types get 0.
						if (tableflag == 0)
						{
							if (dcharge > 0)
							{
								TableDcharge = dcharge / strOrder.Length;
							}
						}

						// The original discount is shared in proportion to subtotal: Discount 10,
						// Subtotal 100 and this order at 40 gives 4.
						double TableDiscount = Discount * (ind_sbtotal / Subtotal);

						if (OrderDetailDataTable.Columns.Contains("discount"))
						{
							// With PackageCkeckPrintDishDiscount on and a discount column present,
							// the proportional share is replaced by the sum of this order's line
							// discounts.
							if (CNN.boolConfig("PackageCkeckPrintDishDiscount"))
							{
								double TableDiscount1 = 0;
								for (int dt_j = 0; dt_j < OrderDetailDataTable.Rows.Count; dt_j++)
								{
									TableDiscount1 += System.Convert.ToDouble(OrderDetailDataTable.Rows[dt_j]["discount"]);
								}
								TableDiscount = TableDiscount1;
							}
						}

						//小费
						if (tipRateBeforePay < 0.01 && Gratuity > 0)
							if ((Subtotal + dcharge) > 0)
							{
								// A gratuity with no stored rate is turned into a rate taken from
								// the original's totals, so every pass uses the same rate.
								// Example: Gratuity 15, Subtotal 90 and dcharge 10 give a rate of
								// 15. An order at 40 with a delivery share of 2 then gets a tip of
								// 6.3.
								tipRateBeforePay = Gratuity/(Subtotal+dcharge)*100;
							}
                     
						double TablGratuity = 0;
						// The tip for each order is a percentage of that order's subtotal plus its
						// delivery share, as the rate was taken over subtotal plus delivery.
						if (tipRateBeforePay > 0)
							TablGratuity = (ind_sbtotal + TableDcharge) * tipRateBeforePay/100;

						// Each order in the list gets its recomputed subtotal and tax and its
						// shares of discount, delivery and tip. It also takes the original's
						// taxable and finished values, and numperson is set to 1 on all of them.
						strSQL = "update  orders set  Subtotal=" + ind_sbtotal.ToString() +
							", Tax=" + ind_Taxamt.ToString() + ",taxable=" + order_taxable +
							",Discount=" + TableDiscount.ToString() + ", dcharge=" + TableDcharge.ToString() + ",tipRateBeforePay =" + tipRateBeforePay +
							",Gratuity=" + TablGratuity +
							",finished=" + finished + ",CustName ='" + (NameEmpty ? "1" : "") +
							"',numperson = " + 1 + " where OrderID= " + strOrder[j];
						CNDBC.UpdateDB(CNDBC.Mysqlconn, strSQL);

					}
				}

			}
			// The connection is closed and disposed whether or not the order was found.
			CNDBC.Mysqlconn.Close();
			CNDBC.Mysqlconn.Dispose();
			CNDBC = null;
		}
		#endregion
        private void btSubSplitTagHide_Click(object sender, EventArgs e)
        {
           palSubSplitTag.Visible = false;
        }
        
		/// <summary>
		/// Places the tag panel over palShow and fills it, then draws the current page of groups,
		/// marks the order as edited and refreshes the list. Visible is set first because
		/// showSplitTag does nothing while the panel is hidden.
		/// </summary>
		private void btAllSplitTag_Click(object sender, System.EventArgs e)
		{
			palSubSplitTag.Left = palShow.Left;
			palSubSplitTag.Top = palShow.Top;
			palSubSplitTag.Visible = true;
			showSplitTag();
			ShowButt(pagenum);
			EditSuatu = true;
            ShowList();
			palSubSplitTag.BringToFront();
		}
        private void showSplitTag()
        {
            if (palSubSplitTag.Visible)
            {

                // The numeric keypad types into the split-ID box.
                numKey3.InputControl = txtSplitID;

                string DishID = "";
                string DishPY = "";
                // splitIDLists collects distinct tags between '|' marks so that IndexOf can test
                // membership. Tags 1, 2, 1 and an empty one give '|1|2|' and a count of 2. A tag
                // of 0 is not empty, so it still counts.
                string splitIDLists = "|";
                for (int i = 0; i < OrderDetailDataTable.Rows.Count; i++)
                {
                    string one_splitTag = OrderDetailDataTable.Rows[i]["SplitID"].ToString().Trim();
                    if (one_splitTag.Length > 0 && splitIDLists.IndexOf("|" + one_splitTag + "|") == -1)
                        splitIDLists += one_splitTag + "|";

                }
                string[] splitIDs = splitIDLists.Split("|".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);

                lbTagNum.Text = System.Convert.ToString(splitIDs.Length);

                // GetDishIndexID(false) yields 1-based row positions, and the first one is shown.
                // When it yields none, the row at currentOldDishIndex is used instead.
                ArrayList snlist = GetDishIndexID(false);

                if (snlist.Count > 0)
                {
                    txtSplitID.Text = OrderDetailDataTable.Rows[(int)snlist[0] - 1]["SplitID"].ToString();
                    DishID = OrderDetailDataTable.Rows[(int)snlist[0] - 1]["dishid"].ToString();
                    CNN.getDishName(DishID, ref DishPY);
                    // A name whose second-to-last character is ':' loses its last two characters,
                    // so 'Soup:L' becomes 'Soup'.
                    if (DishPY.Length > 1)
                    {
                        if (DishPY.Substring(DishPY.Length - 2, 1) == ":")
                            DishPY = DishPY.Substring(0, DishPY.Length - 2);

                    }
                    
                    lbTagDish.Text = DishPY;
                    currentSelectDishIndex = (int)snlist[0] - 1;
                }
                else
                {
                    txtSplitID.Text = OrderDetailDataTable.Rows[(int)currentOldDishIndex]["SplitID"].ToString();
                    DishID = OrderDetailDataTable.Rows[(int)currentOldDishIndex]["dishid"].ToString();
                    CNN.getDishName(DishID, ref DishPY);
                    if (DishPY.Length > 1)
                    {
                        if (DishPY.Substring(DishPY.Length - 2, 1) == ":")
                            DishPY = DishPY.Substring(0, DishPY.Length - 2);

                    }
                    
                    lbTagDish.Text = DishPY;
                    currentSelectDishIndex = (int)currentOldDishIndex;
                }
                
                // The change button is enabled only when the selected row position is above 0, so
                // the first row's tag cannot be changed with it.
                btChangID.Enabled = currentSelectDishIndex > 0;

            }
        }
        /// <summary>
        /// Builds the list text for one split group from its non-deleted rows, with entries
        /// separated by '^'. Each entry is quantity, description, ' x ', the trimmed name
        /// (sub-items prefixed), rdstr of a space sized from a third of the panel width, then
        /// '!!@@' and the row's indexs value for MyListBox_click to read back. The trailing '^'
        /// leaves an empty last entry once split.
        /// </summary>
        private string GetOrderDetailString( int SPlitID)
        {
            string strlist;
            int indexNum = 0;
            string SpdishName = "";
            DataRow[] dishlist = OrderDetailDataTable.Select(" SplitID =" + SPlitID);
            string DishID = "";
            string DishPY = "";
            strlist = "";
            foreach (DataRow row in dishlist)
            {
                DishID = System.Convert.ToString(row["DishID"]);
                if (!CNN.GetBoolean(row["deleted"]))
                {
                    DishPY = "";
                    CNN.getDishName(DishID, ref DishPY);
                    if (DishPY.Length > 1)
                    {
                        if (DishPY.Substring(DishPY.Length - 2, 1) == ":")
                            DishPY = DishPY.Substring(0, DishPY.Length - 2);

                    }
                    if (CNN.isSubItem(DishID))
                    {
                        DishPY = GlobalConstants.preStringOfSubItem + DishPY;
                    }
                    indexNum = System.Convert.ToInt32(row["indexs"]);
                    SpdishName = CNN.get_DishDesc(System.Convert.ToString(row["DishID"]));
                    strlist = strlist + System.Convert.ToString(row["quantity"])
                        + SpdishName + " x " + DishPY + Common.Globals.rdstr(" ", System.Convert.ToInt32(palSplitList.Width / 3)) + "!!@@" + indexNum + "^";
                }
            }
            return strlist;
        }

        #region 按钮
        /// <summary>
        /// Lays out up to six groups per page in a grid of three columns and two rows, each a
        /// header button above a list box. Page n covers split IDs (n-1)*6 through n*6 inclusive,
        /// clamped to subOrderSplitID. IDs with no rows are skipped, and k counts only the groups
        /// actually drawn.
        /// </summary>
        protected void ShowButt(int pagenum)
        {
            int xNum = 3;
            int width = System.Convert.ToInt32(palSplitList.Width / xNum);
            int ViewM = 2;
            int yWide = System.Convert.ToInt32((palSplitList.Height - 80) / 2);
            int num = 2 * xNum;

            // Page 1 starts at 0, so untagged rows with SplitID 0 appear as group 0. The next-page
            // button is enabled when subOrderSplitID+1 exceeds both 6 and this page's end; for
            // example, subOrderSplitID 8 on page 1 gives 9 > 6.
            int beginnum = (pagenum - 1) * num;
            int endnum = pagenum * num;
            //判断是否有下一页
            if (subOrderSplitID + 1 > num && subOrderSplitID + 1 > endnum)
            {
                bnNextPage.Enabled = true;
            }
            else
            {
                bnNextPage.Enabled = false;
            }
            //判断当前页是否有下页
            if (endnum > subOrderSplitID)
            {
                endnum = subOrderSplitID;
            }
            if (pagenum > 1)
            {
                btnPrevPage.Enabled = true;
            }
            else
            {
                btnPrevPage.Enabled = false;
            }

            int k = 0;

            // Old controls are cleared first, so each call redraws the whole page.
            palSplitList.Controls.Clear();
            for (int i = beginnum; i <= endnum; i++)
            {
                DataRow[] dishlist = OrderDetailDataTable.Select(" SplitID =" + i);
                if (dishlist.Length > 0)
                {
                    if (k < 6)
                    {


                        int x;
                        //设置坐标x
                        x = k % xNum * (width + ViewM);
                        // The grid row is k/3. Buttons sit at row*yWide and lists 40 below them.
                        // The second row (k from 3 to 5) shifts both down a further 40 to clear
                        // the first row's buttons, and the column x is (k%3)*(width+2).
                        int y = 40 + System.Convert.ToInt32(System.Math.Floor((double)(k / xNum)) * yWide);
                        int butx1 = x + System.Convert.ToInt32(width / 2);
                        int buty1 = System.Convert.ToInt32(System.Math.Floor((double)(k / xNum)) * yWide);
                        if (k > 2) y += 40;

                        if (k > 2) buty1 += 40;
                        Button t_bn = new Button();
                        ListBox lb = new ListBox();
                        string labelstr = CNN.funcLang("Split Tag ID:") + i;
                        // Dine-in orders with DineOrderDishAssignGuest on label groups as guests
                        // instead of split tags.
                        if (OrderType == 1 && CNN.boolConfig("DineOrderDishAssignGuest"))
                            labelstr = CNN.funcLang("Guest ID:") + i;
                        Common.Globals.SetMyButton(t_bn, i.ToString(), labelstr, x, buty1, width, 40, k, FlatStyle.Flat);

                        string strlist;

                        strlist = GetOrderDetailString(i);

                        // The list box is named with the split ID and filled from the entries
                        // GetOrderDetailString built.
                        setListBox(lb, i.ToString(), strlist, x, y, width, yWide, k);

                        t_bn.Font = new Font("Arial", 14, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
                        t_bn.TextAlign = ContentAlignment.MiddleLeft;

                        palSplitList.Controls.Add(t_bn);

                        palSplitList.Controls.Add(lb);
                        lb.Click += new System.EventHandler(MyListBox_click);
                        k++;
                    }
                }
            }
        }
        #endregion
        /// <summary>
        /// Splits the text on '^' and adds one item per piece, including the empty piece after a
        /// trailing '^'.
        /// </summary>
        private void setListBox(ListBox mylistbox, string Name, string Text, int x, int y, int width, int height, int TabIndex)
        {
            mylistbox.Size = new System.Drawing.Size(width, height);
            mylistbox.Name = Name;
            string[] dlist = Text.Split("^".ToCharArray());
            foreach (string d in dlist)
            {
                mylistbox.Items.Add(d);

            }
            mylistbox.TabIndex = TabIndex;

            mylistbox.Location = new System.Drawing.Point(x, y);
            mylistbox.Font = new System.Drawing.Font("Arial", 16, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
        }
        /// <summary>
        /// Selects the dish behind a clicked list entry. The number after '!!@@' is looked up with
        /// Rows.Find, which needs OrderDetailDataTable's primary key to hold that index. Entries
        /// without the marker, such as the empty last one, are ignored. The 1-based index minus 1
        /// is then taken as the row position used by the change and remove buttons.
        /// </summary>
        public void MyListBox_click(object sender, EventArgs e)
        {
            ListBox lbbox = (ListBox)sender;
            int num = int.Parse(lbbox.Name);
            int self = lbbox.SelectedIndex;
            if (self < 0)
                return;
            string lbValue = lbbox.Items[self].ToString();
            int posi = lbValue.IndexOf("!!@@");

            if (posi == -1)
                return;

            string id1 = lbValue.Substring(posi + "!!@@".Length).Trim();
            if (id1.Length == 0)
                return;

            int indexno = System.Convert.ToInt32(id1);

            DataRow row = this.OrderDetailDataTable.Rows.Find(indexno);

            if (row != null)
            {
                txtSplitID.Text = row["SplitID"].ToString();
                string DishID = row["dishid"].ToString();
                string DishPY = "";
                CNN.getDishName(DishID, ref DishPY);
                if (DishPY.Length > 1)
                {
                    if (DishPY.Substring(DishPY.Length - 2, 1) == ":")
                        DishPY = DishPY.Substring(0, DishPY.Length - 2);

                }
                
                lbTagDish.Text = DishPY;
                currentSelectDishIndex = indexno - 1; 
            }
        }
       
        private void btnPrevPage_Click(object sender, EventArgs e)
        {
            // ShowButt disables this button on page 1, so pagenum does not drop below 1 from here.
            pagenum--;
            ShowButt(pagenum);
        }

        private void bnNextPage_Click(object sender, EventArgs e)
        {
            pagenum++;
            ShowButt(pagenum);
        }

       
        /// <summary>
        /// A non-numeric split ID makes int.Parse throw, and the empty catch leaves everything
        /// unchanged. SplitID and SplitTag both get the new value. subOrderSplitID only ever grows,
        /// so ShowButt's paging reaches the highest ID used.
        /// </summary>
        private void btChangID_Click(object sender, EventArgs e)
        {
            try
            {

                int TableRN = int.Parse(txtSplitID.Text);



                OrderDetailDataTable.Rows[currentSelectDishIndex]["SplitID"] = TableRN;
                OrderDetailDataTable.Rows[currentSelectDishIndex]["SplitTag"] = TableRN;

                if (subOrderSplitID < TableRN)
                    subOrderSplitID = TableRN;

                showSplitTag();
                ShowButt(pagenum);
                EditSuatu = true;
                ShowList();               
               
                

            }
            catch
            {
            }
        }

        /// <summary>
        /// The split-ID box must still parse as an integer; otherwise the catch skips the reset.
        /// subOrderSplitID is left as it is.
        /// </summary>
        private void btRemoveTag_Click(object sender, EventArgs e)
        {
            try
            {

                int TableRN = int.Parse(txtSplitID.Text);

                OrderDetailDataTable.Rows[currentSelectDishIndex]["SplitID"] = 0;
                OrderDetailDataTable.Rows[currentSelectDishIndex]["SplitTag"] = 0;

                showSplitTag();
                ShowButt(pagenum);
                EditSuatu = true;

                ShowList();



            }
            catch
            {
            }
        }


  

        private void frmSetOrder_FormClosed(object sender, FormClosedEventArgs e)
        {
          
            // Memory is cleared on close only for DefaultLoadPage 0 or 2.
            if (CNN.DefaultLoadPage == 0 || CNN.DefaultLoadPage == 2)
            {
                CNN.ClearMemory();
            }
  

        }


      

       

        /// <summary>
        /// Each quick-amount button copies its own caption, minus any '$', into txtinput. The btC
        /// and bnC handlers below repeat this same body.
        /// </summary>
        private void btC10_Click(object sender, EventArgs e)
        {
            txtinput.Text = ((Button)sender).Text.Replace("$", "");
        }

        private void btC20_Click(object sender, EventArgs e)
        {
            txtinput.Text = ((Button)sender).Text.Replace("$", "");

        }

        private void btC30_Click(object sender, EventArgs e)
        {
            txtinput.Text = ((Button)sender).Text.Replace("$", "");

        }

        private void btC40_Click(object sender, EventArgs e)
        {
            txtinput.Text = ((Button)sender).Text.Replace("$", ""); 
        }

        private void btC50_Click(object sender, EventArgs e)
        {
            txtinput.Text = ((Button)sender).Text.Replace("$", "");
     
        }

        private void btC60_Click(object sender, EventArgs e)
        {
            txtinput.Text = ((Button)sender).Text.Replace("$", ""); 
        }

        private void btC70_Click(object sender, EventArgs e)
        {
            txtinput.Text = ((Button)sender).Text.Replace("$", "");
        }

        private void btC80_Click(object sender, EventArgs e)
        {
            txtinput.Text = ((Button)sender).Text.Replace("$", "");
        }

        private void btC90_Click(object sender, EventArgs e)
        {
            txtinput.Text = ((Button)sender).Text.Replace("$", ""); 
        }

        private void btC100_Click(object sender, EventArgs e)
        {
            txtinput.Text = ((Button)sender).Text.Replace("$", ""); 

        }

        private void btC110_Click(object sender, EventArgs e)
        {
            txtinput.Text = ((Button)sender).Text.Replace("$", ""); 
        }

        private void btC120_Click(object sender, EventArgs e)
        {
            txtinput.Text = ((Button)sender).Text.Replace("$", "");

        }

        /// <summary>
        /// ShowPrice runs first. The checkbox label is built from OtherCharge as it stands here,
        /// before the fixed-value block below may change it.
        /// </summary>
        private void chOtherCharge_CheckedChanged(object sender, EventArgs e)
        {

            ShowPrice();
            if (chOtherCharge.Checked)
            {
               chOtherCharge.Text = CNN.config("OtherChargeText") + "(=" + Common.Globals.StringFormat(OtherCharge, "$0.00") + ")";
            }
            else
            {
               chOtherCharge.Text = CNN.config("OtherChargeText") + "(=$0.00)";
            }

            if (CNN.config("OtherChargeText").Length > 0   && CNN.doubConfig("OtherChargeValue") > 0 && !CNN.boolConfig("AutoAddChargeWhenCreditCardPay"))
            {
                bnSplitPackager.Text = OtherCharge.ToString() + " " + CNN.config("OtherChargeText");
            }

            // With a fixed value configured, OtherCharge follows the checkbox: the configured
            // value when checked (an empty setting counts as 0), and 0 when unchecked.
            if (CNN.config("OtherChargeText").Length > 0 && CNN.doubConfig("OtherChargeFixedValue") > 0 )
            {

                if (chOtherCharge.Checked)
                {
                    string oValue = CNN.config("OtherChargeFixedValue");
                    if (oValue.Length == 0) oValue = "0";

                 
                    OtherCharge = System.Convert.ToDouble(oValue);

                }
                else
                {
                    OtherCharge = 0;
                }

                // Unless AutoAddChargeWhenCreditCardPay is on, the button shows the amount with
                // the text, or the text alone when the amount is 0.
                if (!CNN.boolConfig("AutoAddChargeWhenCreditCardPay"))
                {
                    bnSplitPackager.BackColor = Color.GreenYellow;
                    if (OtherCharge > 0)
                    {
                        bnSplitPackager.Text = OtherCharge.ToString() + " " + CNN.config("OtherChargeText");
                    }
                    else
                    {
                        bnSplitPackager.Text = CNN.config("OtherChargeText");
                    }
                }
                
            }
            
          
                // The value of otherCharge will be stored into the table ordertable when we create an order or save an order.   Meanwhile, CNN.ordertable was refreshed,so top of all , we should let the datasoruce for system to change.            
            if(OrderID != -1)
                if (CNN.ordertable.Rows.Count > 0)
                    CNN.ordertable.Rows[0]["OtherCharge"] = OtherCharge;

            // setUnpaid runs after OtherCharge has been written into the loaded order row.
            setUnpaid();
            EditSuatu = true;
        }

        private void bnC5_Click(object sender, EventArgs e)
        {
            txtinput.Text = ((Button)sender).Text.Replace("$", "");
        }

        private void bnC10_Click(object sender, EventArgs e)
        {
            txtinput.Text = ((Button)sender).Text.Replace("$", "");
        }

        private void bnC20_Click(object sender, EventArgs e)
        {
            txtinput.Text = ((Button)sender).Text.Replace("$", "");
        }

        private void bnC50_Click(object sender, EventArgs e)
        {
            txtinput.Text = ((Button)sender).Text.Replace("$", "");
        }

        private void bnC100_Click(object sender, EventArgs e)
        {
            txtinput.Text = ((Button)sender).Text.Replace("$", "");
        }

        private void AutoCreditSwpie_Tick(object sender, EventArgs e)
        {
            // Disabling the timer first means each enable runs the confirm handler only once.
            AutoCreditSwpie.Enabled = false;
            bnconfirm_Click(sender, e);

        }
        private void GCCollect()
        {
            if (CNN.boolConfig("UsePrintQueue") && CNN.boolConfig("PrinterStation") && CNN.isHost)
            {
               
            }
        }

        /// <summary>
        /// Raises the quantity of dishes linked to a dish through its '|'-separated AutoDish value
        /// in the menu table. With the main dish at row 4 and 'A|B', A is looked for at row 5 and B
        /// at row 6. Entries equal to the dish itself are skipped, and so are dish IDs containing
        /// 'XXXSP'.
        /// </summary>
        private void AutoDishQtyAdd(int dindex)
        {
            string SelectDishID = OrderDetailDataTable.Rows[dindex]["dishID"].ToString();
            if (SelectDishID.IndexOf("XXXSP") > -1)
                return;
            string AutoDishlist = "";

            DataRow row = CNN.menudatatableNoSp.Rows.Find(SelectDishID);

            if (row != null)
            {
                AutoDishlist = row["AutoDish"].ToString().Trim();
            }

            if (AutoDishlist.Length > 0)
            {
                string[] disharry = AutoDishlist.Split("|".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);


                for (int i = 0; i < disharry.Length; i++)
                {
                    if (disharry[i].ToString() != SelectDishID && OrderDetailDataTable.Rows.Count > dindex + i + 1 && OrderDetailDataTable.Rows[dindex + i + 1]["dishID"].ToString() == disharry[i].ToString())
                    {
                        // Linked dishes are taken to sit right after the main dish in list order,
                        // at position dindex+i+1. As in AutoDishQtySub, that row must exist and
                        // hold the linked dish.
                        if (CNN.boolConfig("AddSameDishAsNewDishAfterSendAll") && CNN.GetBoolean(OrderDetailDataTable.Rows[dindex + i + 1]["finished"]))
                        {
                            // When AddSameDishAsNewDishAfterSendAll is on and the linked line is
                            // already finished, a new line is added instead. addsprow then gets
                            // the 1-based position dindex+i+2, that row's OrderID and the row
                            // count after the add.
                            AddDish(OrderDetailDataTable.Rows[dindex + i + 1]["dishID"].ToString());
                            CNN.addsprow(dindex + i + 1 + 1, System.Convert.ToInt32(OrderDetailDataTable.Rows[dindex + i + 1]["OrderID"]),
                                OrderDetailDataTable.Rows.Count, SpecialDetailTable);
                        }
                        else
                        {
                            // Otherwise the linked line's quantity goes up by 1 and its finished
                            // flag is cleared.
                            double tempqty = System.Convert.ToDouble(OrderDetailDataTable.Rows[dindex + i + 1]["quantity"]);

                            tempqty++;

                            OrderDetailDataTable.Rows[dindex + i + 1]["quantity"] = tempqty;
                            OrderDetailDataTable.Rows[dindex + i + 1]["finished"] = 0;
                        }
                    }
                }

                // AcceptChanges marks every edit made to the detail table as unchanged.
                OrderDetailDataTable.AcceptChanges();

            }
        }

        /// <summary>
        /// Does the reverse of AutoDishQtyAdd: each linked dish found at its expected slot loses 1.
        /// </summary>
        private void AutoDishQtySub(int dindex)
        {

            string SelectDishID = OrderDetailDataTable.Rows[dindex]["dishID"].ToString();
            if (SelectDishID.IndexOf("XXXSP") > -1)
                return;
            string AutoDishlist = "";

            DataRow row = CNN.menudatatableNoSp.Rows.Find(SelectDishID);

            if (row != null)
            {
                AutoDishlist = row["AutoDish"].ToString().Trim();
            }

            if (AutoDishlist.Length > 0)
            {
                string[] disharry = AutoDishlist.Split("|".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);


                for (int i = 0; i < disharry.Length; i++)
                {
                    if (disharry[i].ToString() != SelectDishID)
                    {
                        if (OrderDetailDataTable.Rows.Count > dindex + i + 1)
                        {

                            if (OrderDetailDataTable.Rows[dindex + i + 1]["dishID"].ToString() == disharry[i].ToString())
                            {
                                bool finished2 = false;//未集中打印
                                // finished2 stays false for a new order (OrderID -1 or below).
                                // Otherwise it is true when the linked line is finished or the
                                // order row's isPrintChecked is set.
                                if (OrderID > -1)
                                    finished2 = (CNN.GetBoolean(OrderDetailDataTable.Rows[dindex + i + 1]["finished"]) || CNN.GetBoolean(CNN.ordertable.Rows[0]["isPrintChecked"]));

                                double tempqty = System.Convert.ToDouble(OrderDetailDataTable.Rows[dindex + i + 1]["quantity"]);
                                // A quantity of 1 or less is voided rather than decremented once
                                // the line has been sent or the check printed.
                                if ((tempqty - 1) < 0.001)
                                {
                                    if (OrderID != -1 && finished2)
                                    {
                                        OrderDetailDataTable.Rows[dindex + i + 1]["deleted"] = 1;
                                    }
                                    else
                                    {
                                        // Example: a quantity of 1 on a line where finished2 is
                                        // false becomes 0.
                                        tempqty--;
                                        OrderDetailDataTable.Rows[dindex + i + 1]["quantity"] = tempqty;
                                    }
                                }
                                else
                                {
                                    tempqty--;
                                    OrderDetailDataTable.Rows[dindex + i + 1]["quantity"] = tempqty;
                                }

                            }
                        }
                    }
                }

                OrderDetailDataTable.AcceptChanges();


            }
        }
        /// <summary>
        /// On deleting a dish, each linked dish found at its slot is handled in one of two ways. It
        /// is zeroed with its special details removed when the line is unfinished and the order is
        /// new or its check isn't printed. Otherwise its deleted flag is toggled.
        /// </summary>
        private void AutoDishQtyDel(int dindex)
        {

            string SelectDishID = OrderDetailDataTable.Rows[dindex]["dishID"].ToString();
            if (SelectDishID.IndexOf("XXXSP") > -1)
                return;
            string AutoDishlist = "";

            DataRow row = CNN.menudatatableNoSp.Rows.Find(SelectDishID);

            if (row != null)
            {
                AutoDishlist = row["AutoDish"].ToString().Trim();
            }

            if (AutoDishlist.Length > 0)
            {
                string[] disharry = AutoDishlist.Split("|".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);


                for (int i = 0; i < disharry.Length; i++)
                {
                    if (disharry[i].ToString() != SelectDishID && OrderDetailDataTable.Rows.Count > dindex + i + 1 && OrderDetailDataTable.Rows[dindex + i + 1]["dishID"].ToString() == disharry[i].ToString())
                    {

                        if (!CNN.GetBoolean(OrderDetailDataTable.Rows[dindex + i + 1]["finished"]) && (OrderID <= -1 || !CNN.GetBoolean(CNN.ordertable.Rows[0]["isPrintChecked"])))
                        {

                            OrderDetailDataTable.Rows[dindex + i + 1]["quantity"] = 0;
                            // Special details are matched by the 1-based index of the row that
                            // was changed.
                            DataRow[] drow = SpecialDetailTable.Select("DishIDindex=" + (dindex + i + 2));

                            for (int j = 0; j <= drow.Length - 1; j++)
                            {
                                drow[j].Delete();
                            }



                        }
                        else
                        {
                            // The flag is toggled, so deleting twice restores the line. BtAddOne
                            // follows the new flag, and isHasVoidDish is set.
                            OrderDetailDataTable.Rows[dindex + i + 1]["deleted"] = !CNN.GetBoolean(OrderDetailDataTable.Rows[dindex + i + 1]["deleted"]);
                            BtAddOne.Enabled = !CNN.GetBoolean(OrderDetailDataTable.Rows[dindex + i + 1]["deleted"]);
                            isHasVoidDish = true;

                        }
                    }
                }

                // AcceptChanges here applies to the detail table, not to SpecialDetailTable.
                OrderDetailDataTable.AcceptChanges();


            }
        }
	}
}

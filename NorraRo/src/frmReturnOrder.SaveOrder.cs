/*
 * Keeps an in-memory order detail table (OrderDetailDataTable) and its special-detail table in
 * step while a return order is edited, shows the totals, and writes the order back to MySQL. Rows
 * are selected through a "clicked" flag: revbut clears every flag and then sets one. The quantity
 * buttons act on the selected rows through GetDishIndexID, and ProcessDetail then drops
 * zero-quantity rows and renumbers the rest. Many methods reach a row as Rows[indexs - 1], so
 * after each edit "indexs" must equal the row's position plus one. Saving goes bnReturnOrder_Click
 * → SaveOrder → SaveOrderDetailToDB: the stored detail rows are deleted and every in-memory row is
 * inserted again, numbered by position.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using System.Data;
using MySql.Data.MySqlClient;

namespace NorraRo
{
	public partial class frmReturnOrder : System.Windows.Forms.Form
	{
		/// <summary>
		/// Counts the run of combo rows at the end of the order, walking from the last row back and
		/// skipping deleted rows. A row counts when getDishName resolves it with bIsCombo and
		/// bState both true. The first resolved non-combo row stops the walk, and rows that don't
		/// resolve are passed over. Returns true while the count is below both the global cap and
		/// the combo's own limit. Example: intMaxNumber 10, combo limit 3, last three rows combos →
		/// iDcount 3, 3 &lt; 3 fails → false.
		/// </summary>
		private bool canAdd()
		{
          
			//判断是否到组合限制
			int i;
			string MenuID = "";
			int IndexID = 0;
			string tmpname = "";
			bool bState = false;
			bool bIsCombo = false;
			int Count = OrderDetailDataTable.Rows.Count;
			int iDcount = 0;
			// Starts at the global cap, so with no combo rows at the end only that cap applies.
			int maxValid=GlobalConstants.intMaxNumber;
			for(i=Count - 1;i >= 0;i-- )
			{
                MenuID = OrderDetailDataTable.Rows[i]["DishID"].ToString();
                IndexID = Convert.ToInt32(OrderDetailDataTable.Rows[i]["indexs"]);
                if (!CNN.GetBoolean(OrderDetailDataTable.Rows[i]["deleted"]))
                {
                    if (CNN.getDishName(MenuID, ref tmpname, ref bIsCombo, ref bState))
                    {
                        if (bIsCombo && bState)
                        {
                            // Only the newest combo row, the first one met walking backwards,
                            // supplies the limit.
                            if (iDcount == 0)
                            {
                                maxValid = CNN.getComboMaxValid(MenuID);
                            }
                            iDcount++;
                        }
                        else break;
                    }
                }
			}
			if (iDcount < GlobalConstants.intMaxNumber && iDcount < maxValid)
			{
				return true;
			}
			else
			{
				return false;
			}
		}

		/// <summary>
		/// Sets "clicked" to false on every row the DefaultView shows. Rows hidden by the view's
		/// filter keep their flag. Unchanged rows stay Unchanged (see SaveDataRowToDB).
		/// </summary>
		internal void ClearFlag()
		{
			if(!Equals(OrderDetailDataTable,null))
			{
				for(int i=0;i<=OrderDetailDataTable.DefaultView.Count-1;i++)
				{
					DataRowView dr=OrderDetailDataTable.DefaultView[i];
					SaveDataRowToDB(dr, false);

				}
			}
		}

		/// <summary>
		/// 显示价格，
		/// </summary>
		internal void ShowPrice()
		{
			// With no table the labels keep their old text.
			if(OrderDetailDataTable == null)
            {
               
                return;
            }
            tipAmt = 0;
			 
			taxamount=0;
			double temptpa=0;
            double fee = 0;
                DataView dv = OrderDetailDataTable.DefaultView;
                // caculateorderfee fills PayableSum and PayableTax by ref and returns a fee that
                // is shown on the subtotal line instead of the tax line.
                fee = CNN.caculateorderfee(dv, ref PayableSum, ref PayableTax);
                
            double netpos = PayableSum + PayableTax - temptpa;
                //没有内折的支付金额
                double netexpectPOS = PayableSum - temptpa;
                 taxamount=PayableTax;
                 // Fee is added to the subtotal and taken off the tax, so the grand total is
                 // unchanged. Example: sum 20, tax 2.6, fee 0.6 → subtotal 20.60, tax 2.00, total
                 // 22.60.
                 lblSubtotal.Text = Common.Globals.StringFormat(PayableSum + fee, "0.00");
                 
                lblTax.Text = Common.Globals.StringFormat(taxamount - fee, "0.00");

                // The PayableSum > 0.001 guard keeps the derived rate from dividing by zero on an
                // empty or zero-priced order.
                if (CNN.boolConfig("IsPrintTaxPcent")&&PayableSum>0.001)
                {

                    // When OnlyTAX returns 1111, the rate is derived from the totals: 2.6 / 20 *
                    // 100 → 13.000. Otherwise the configured fraction is scaled: 0.13 → 13.000.
                    double tax_pcent =  CNN.OnlyTAX()==1111?   (System.Math.Round(taxamount / (PayableSum ) * 100, 3)): (System.Math.Round(CNN.OnlyTAX() * 100,3));


                    ltTax.Text = CNN.funcLang("Tax") + Common.Globals.StringFormat(tax_pcent, "0.000") + "%";
                }
                else
                {
                    ltTax.Text = CNN.funcLang("Tax");

                }




                // Uses taxamount without the fee shift, so it matches subtotal plus tax as
                // displayed.
                lbconclusion.Text = Common.Globals.StringFormat(PayableSum+taxamount, "0.00");
		
		
		}


		/// <summary>
		/// Redraws the item list first, then recomputes the totals from the same table.
		/// </summary>
		private void ShowList()
		{
			refreshPnlist();
			ShowPrice();
		}

        /// <summary>
        /// Returns the "indexs" of every row in view order, whatever the flags say.
        /// </summary>
        private ArrayList GetDishIndexIDForSp()
        {
            ArrayList arrlist = new ArrayList();
            foreach (DataRowView dr in OrderDetailDataTable.DefaultView)
            {
                arrlist.Add(dr["indexs"]);
            }
            return arrlist;

        }
        /// <summary>
        /// The button's Name is the row's position in DefaultView, written as digits. A Name that
        /// isn't a number makes int.Parse throw.
        /// </summary>
        private void listbnclick(object sender, System.EventArgs e)
		{
			int index=int.Parse(((Button)sender).Name);
			revbut(index);

			refreshPnlist();
            
		}

        /// <summary>
        /// Quantity buttons are named "Qty" plus the view position. Unlike listbnclick, this
        /// handler does not redraw the list.
        /// </summary>
        private void listbnclickQ(object sender, System.EventArgs e)
        {
             int index = int.Parse((( Button)sender).Name.Replace("Qty", ""));

             revbut(index);
        }

        /// <summary>
        /// Price buttons are named "Price" plus the view position. The list is not redrawn here
        /// either.
        /// </summary>
        private void listbnclickP(object sender, System.EventArgs e)
        {
             int index = int.Parse((( Button)sender).Name.Replace("Price", ""));

          
            revbut(index);
        }


        /// <summary>
        /// Makes the selection single: every flag is cleared first, then only the row at this view
        /// position (not its "indexs") is marked.
        /// </summary>
        private void revbut(int index)
        {
            DataRowView dr=OrderDetailDataTable.DefaultView[index];
            
            ClearFlag();
            SaveDataRowToDB(dr, true);
        }
		/// <summary>
		/// 改变datarow的状态，并更改每时刻的时间
		/// </summary>
		/// <param name="myDataRow"></param>
		/// <param name="b"></param>
		private void SaveDataRowToDB(DataRow myDataRow, bool b)
		{
            // The variable is true when the row has no pending edit. Only in that case is
            // AcceptChanges called, so that setting the flag doesn't mark the row Modified. Rows
            // already Added or Modified keep their pending state.
            bool IsDataRowChange = (myDataRow.RowState == DataRowState.Unchanged);
			myDataRow["clicked"] = b;

            if (IsDataRowChange)
            {
                myDataRow.AcceptChanges();
            }
		}

		/// <summary>
		/// Row-view overload; forwards the underlying DataRow. Only the in-memory "clicked" column
		/// is touched, never the database.
		/// </summary>
		private void SaveDataRowToDB(DataRowView dvrow,bool b)
		{
            SaveDataRowToDB(dvrow.Row, b);
		}
		/// <summary>
		/// The literal "true" leading the filter lets the optional "and clicked" clause be
		/// appended. Rows are sorted by printseq, then indexs, only when both print-sequence flags
		/// are on.
		/// </summary>
		public DataRow[] GetPrintOrderDetail(bool isclicked)
		{
			
			string strrowfilte =isclicked?" and clicked":"";
            DataRow[] droworderdetail;

            if (CNN.blnPrintSeq && CNN.blnHasPrintSeq)
            {
                droworderdetail = OrderDetailDataTable.Select("true " + strrowfilte, "printseq,indexs");
            }
            else
            {
                droworderdetail = OrderDetailDataTable.Select("true " + strrowfilte);
            }
            return droworderdetail;
		}

        /// <summary>
        /// Same as the overload above, but keeps only rows whose finished is 0.
        /// </summary>
        public DataRow[] GetPrintOrderDetail()
        {

            string strrowfilte = " and finished = 0";
            DataRow[] droworderdetail;

            if (CNN.blnPrintSeq && CNN.blnHasPrintSeq)
            {
                droworderdetail = OrderDetailDataTable.Select("true " + strrowfilte, "printseq,indexs");
            }
            else
            {
                droworderdetail = OrderDetailDataTable.Select("true " + strrowfilte);
            }
            return droworderdetail;
        }
		/// <summary>
		/// Looks the dish up in comboinfotable, with quotes doubled so the id stays inside the
		/// filter's string literal and a null id searches for "". countItem is written only when a
		/// match is found; otherwise the caller's value is left as it was.
		/// </summary>
		public bool isComboDishTitle(string DishID,ref int countItem)
		{
			bool dishState=false;
			DataRow[] dr = CNN.comboinfotable.Select("menuid='" + (DishID ?? "").Replace("'", "''") + "'");
			if (dr.Length>0 )
			{
				dishState=true;
				countItem=Convert.ToInt32(dr[0]["ItemCount"]);
			}
			else
			{
				dishState=false;
			}
			return dishState;
		}
	

		private void bnUp_Click(object sender, System.EventArgs e)
		{
	
			// Moves one page back through the list and clamps at 0.
			iPnlistItemIndex2Show -= CurrPageButtonNum;
            if (iPnlistItemIndex2Show < 0) iPnlistItemIndex2Show = 0;
			// Example: index 12, page 8, iButtonNum 8 → 4, and 4 - 8 ≤ 0 disables bnUp. This
			// handler never re-enables the button.
			if (iPnlistItemIndex2Show - iButtonNum <= 0)
			{
				bnUp.Enabled = false;
			}
            refreshPnlist();
          
		}

		private void bndn_Click(object sender, System.EventArgs e)
		{
	
			// Moves one page forward and clamps at the last row. On an empty table the index ends
			// at -1.
			iPnlistItemIndex2Show += CurrPageButtonNum;
            if (iPnlistItemIndex2Show > OrderDetailDataTable.Rows.Count - 1) iPnlistItemIndex2Show = OrderDetailDataTable.Rows.Count - 1;

            refreshPnlist();
		
		}

		/// <summary>
		/// Returns the "indexs" of selected rows that are not finished. When IsAddAfterSendAll is
		/// on, it also returns selected finished rows if vAddSign is false. When vAddSign is true,
		/// each selected finished row is not returned; a new copy of its dish is added instead,
		/// carrying its fee and specials. Both calls in this file pass false.
		/// </summary>
		private ArrayList GetDishIndexID(bool vAddSign)
		{
            ArrayList arrlist = new ArrayList();
            foreach (DataRowView dr in OrderDetailDataTable.DefaultView)
            {

                if (Convert.ToBoolean(dr["clicked"]) && !CNN.GetBoolean(dr["finished"]))
                {
               		arrlist.Add(dr["indexs"]);
                }
                else if (!vAddSign && Convert.ToBoolean(dr["clicked"]) && CNN.boolConfig("IsAddAfterSendAll") && CNN.GetBoolean(dr["finished"]))
                {
                    arrlist.Add(dr["indexs"]);
                }
                //结帐后可以再加菜
                else if (vAddSign && Convert.ToBoolean(dr["clicked"]) && CNN.boolConfig("IsAddAfterSendAll") && CNN.GetBoolean(dr["finished"]))
                {
                    string MenuID = Convert.ToString(dr["dishID"]);
                    if (!GlobalFunctions.isBuffetDishAdd(MenuID, OrderType, OrderDetailDataTable))
                    {
                        // Blocked buffet dishes get a message and are skipped.
                        frmShowMess mess = new frmShowMess("Please Select  Buffet price first.", 5);
                        mess.ShowDialog();
                        mess.Dispose();
                        continue;
                    }
                    //检查当前菜品是否在可以从菜单中输入的时段内
                    if (GlobalFunctions.isDishOutTime(MenuID))
                    {
                        string tmpname ="";
                        bool bIsCombo =false;
                        bool bState = false;
                        CNN.getDishName(MenuID, ref tmpname, ref bIsCombo, ref bState);
                         
                        // Collects each out-of-time dish name once, separated by three spaces, for
                        // the caller to show.
                        if (OutTimeDish.IndexOf(tmpname) == -1)
                        {
                            OutTimeDish = OutTimeDish + "   " + tmpname;
                        }
                    }
                    else
                    {
                      
                        AddDish(Convert.ToString(dr["dishID"]), Convert.ToDouble(dr["fee"]));
                        // AddDish is expected to leave the new row's index in currentNewDishIndex.
                        // A value ≤ 0 means no row was added, so no specials are copied.
                        int newdishid = getCurrentNewDishIndex();
                        if (newdishid > 0)
                        {
                            copyDishSpecial(OrderID, newdishid, int.Parse(dr["indexs"].ToString()));
                        }


                    }



                }
            }
            return arrlist;
		}

        /// <summary>
        /// Returns the field as last set. Within this file it is read right after AddDish.
        /// </summary>
        public int getCurrentNewDishIndex()
        {
            return currentNewDishIndex;
        }

    /// <summary>
    /// Duplicates the stored special rows of the old dish index under the new one with a single
    /// insert…select in the database. It then reloads SpecialDetailTable for the whole order. The
    /// reload uses the OrderID field, not pOrderID.
    /// </summary>
    private void copyDishSpecial(int pOrderID, int newDishIndex, int oldDishIndex)
        {
            MyDBC Mydbc = new MyDBC();
            string sqlcmd = "insert into specialdetails(oid, dishidindex, specialid, methodid, subfee,item,addid)  select oid, " +
                        newDishIndex + ", specialid, methodid, subfee,item,addid from specialdetails  where oid= " + pOrderID + " and dishidindex=" + oldDishIndex;

            Mydbc.UpdateDB(Mydbc.Mysqlconn, sqlcmd);

            string selectcmd = "select sd.* from specialdetails  sd where oid=" + OrderID;
            try
            {
                Mydbc.TableFill(Mydbc.Mysqlconn, selectcmd, ref SpecialDetailTable);
                // The key (DishIDindex, specialid) means one row per special per dish. Duplicate
                // pairs make this assignment throw, and the catch shows a message.
                SpecialDetailTable.PrimaryKey = new DataColumn[] { (SpecialDetailTable.Columns["DishIDindex"]), SpecialDetailTable.Columns["specialid"] };

            }
            catch
            {
                frmShowMess mess = new frmShowMess("Fill SpecialDetail Eror", true);
                mess.ShowDialog();
                mess.Dispose();
            }
            // The connection is closed and released whether or not the reload worked.
            Mydbc.Mysqlconn.Close();
            Mydbc.Mysqlconn.Dispose();
           
            Mydbc = null;

        }
		private void BtAddOne_Click(object sender, System.EventArgs e)
		{
          

			// Adds one to each selected unfinished row. Rows are reached as Rows[indexs - 1],
			// which relies on indexs matching position + 1.
			ArrayList arrlist1=GetDishIndexID(false);
       
			if(arrlist1.Count>0)
			{
				double tmpdouble=0;
				foreach(int tmpIndex in arrlist1)
				{
					tmpdouble=Convert.ToDouble(OrderDetailDataTable.Rows[tmpIndex-1]["quantity"]);
					tmpdouble++;
					OrderDetailDataTable.Rows[tmpIndex-1]["quantity"]=tmpdouble;


				}
                // Accepts the edits so the list and totals start from a clean state.
                OrderDetailDataTable.AcceptChanges();
			}
			else
			{

				// With nothing selected, currentOldDishIndex is used as a 0-based row position.
				double tmpdouble=Convert.ToDouble(OrderDetailDataTable.Rows[currentOldDishIndex]["quantity"]);

				OrderDetailDataTable.Rows[currentOldDishIndex]["quantity"]=tmpdouble+1;
			}
			// EditSuatu marks unsaved edits; SaveOrder sets it back to false.
			EditSuatu = true;
			ShowList();
		}

		/// <summary>
		/// Takes one off each selected row, or off currentOldDishIndex when nothing is selected. A
		/// row is treated as finished only on a saved order (OrderID &gt; -1), when the row is
		/// finished or the order's isPrintChecked is set. Finished rows may need one manager login
		/// per click. After the loop, the row before the first selected row is reselected.
		/// </summary>
		private void BtMinsOne_Click(object sender, System.EventArgs e)
		{

            ArrayList arrlist = GetDishIndexID(false);
			double tmpdouble=0;
            int revind = 0;
            bool isNeedManagerConfirm = false;
            bool needProcessDetail = false;

			
			if(arrlist.Count>0)
			{
				foreach(int tmpIndex in arrlist)
				{
                    if (revind == 0)
                    {
                       
                        // revind holds the first selected indexs above 1, minus one. Example:
                        // indexs 5 → revind 4, and revbut(3) later selects view position 3, the
                        // row with indexs 4.
                        if(tmpIndex-1>0) revind = tmpIndex - 1;
                    }
					 tmpdouble=Convert.ToDouble(OrderDetailDataTable.Rows[tmpIndex-1]["quantity"]);
                     bool bIsFinished = false;
                      if (OrderID > -1)  bIsFinished=CNN.GetBoolean(OrderDetailDataTable.Rows[tmpIndex - 1]["finished"]) || CNN.GetBoolean(CNN.ordertable.Rows[0]["isPrintChecked"]);
                      // Asked once per click. A refused login returns at once: rows handled
                      // earlier keep their new quantities, and the list isn't redrawn.
                      if (bIsFinished && CNN.boolConfig("DeleteDishNeedManagerPassword") && !isNeedManagerConfirm)
                                {
                                    

                                    CNN.isLogin = false;
                                    if (!LoginLib.SuperLogin())
                                    {
                                        return;
                                    }
                                    else
                                    {
                                       isNeedManagerConfirm = true;
                                    }
                                }
                      // Marks that a finished dish was voided with manager approval. SaveOrder
                      // then records the admin as the order's editor.
                      if (bIsFinished && isNeedManagerConfirm) { isHasVoidDish=true; }

					// When a quantity would drop to zero, a finished item on a saved order is
					// flagged as deleted and keeps its row. A new item goes to zero and is removed
					// by ProcessDetail once every selected row has been handled.
					if(tmpdouble-1 < 0.001)
					{
                       

						//如果是sendorder,不是新的菜，也不是打印过对主菜
						if(OrderID != -1 && bIsFinished)
						{
                            // The deleted flag keeps the row and its stored index, so the finished
                            // dish can still be written as deleted.
                            if (tmpIndex > 0) { OrderDetailDataTable.Rows[tmpIndex - 1]["deleted"] = 1; }
						}
						else
						{
							//新菜品

							tmpdouble--;
								// The quantity drops to 0 or below. Removal waits for
								// ProcessDetail, because renumbering during the loop would shift
								// the indexs still to come.
								OrderDetailDataTable.Rows[tmpIndex-1]["quantity"]=tmpdouble;
                              //delete the dish
                            needProcessDetail = true;


						}
					}
					else
					{
                        

						tmpdouble--;
						// Example: quantity 3 → 2, which takes this branch, since 2 - 1 is not
						// below 0.001.
						OrderDetailDataTable.Rows[tmpIndex-1]["quantity"]=tmpdouble;
						   //是已经保存的单，还没打印
						if(bIsFinished)
						{
                            DataRow dr = OrderDetailDataTable.Rows.Find(tmpIndex);
                            // Rows.Find(tmpIndex) looks the row up by key, so the primary key is
                            // "indexs". The row splitorderdelete returns has its clicked flag
                            // cleared.
                            SaveDataRowToDB(CNN.splitorderdelete(dr, currentOldDishIndex, OrderDetailDataTable, SpecialDetailTable, 1, OrderID),false);
						}

                        
					}
					
				}
                if (needProcessDetail) ProcessDetail();
                OrderDetailDataTable.AcceptChanges();
			}
			else
			{
                // Same steps for the single row at currentOldDishIndex. Its key is that position +
                // 1.
                tmpdouble = Convert.ToDouble(OrderDetailDataTable.Rows[currentOldDishIndex]["quantity"]);
                bool bIsFinished = false;
                if (OrderID > -1) bIsFinished = CNN.GetBoolean(OrderDetailDataTable.Rows[currentOldDishIndex]["finished"]) || CNN.GetBoolean(CNN.ordertable.Rows[0]["isPrintChecked"]);
                if (bIsFinished && CNN.boolConfig("DeleteDishNeedManagerPassword") && !isNeedManagerConfirm)
                {
                    CNN.isLogin = false;
                    if (!LoginLib.SuperLogin())
                    {
                        return;
                    }
                    isNeedManagerConfirm = true;
                }
                if (tmpdouble - 1 < 0.001)
                {
                    if (OrderID != -1 && bIsFinished)
                    {
                        OrderDetailDataTable.Rows[currentOldDishIndex]["deleted"] = 1;
                    }
                    else
                    {
                        OrderDetailDataTable.Rows[currentOldDishIndex]["quantity"] = tmpdouble - 1;
                        ProcessDetail();
                    }
                }
                else
                {
                    OrderDetailDataTable.Rows[currentOldDishIndex]["quantity"] = tmpdouble - 1;
                    if (bIsFinished)
                    {
                        DataRow dr = OrderDetailDataTable.Rows.Find(currentOldDishIndex + 1);
                        SaveDataRowToDB(CNN.splitorderdelete(dr, currentOldDishIndex, OrderDetailDataTable, SpecialDetailTable, 1, OrderID), false);
                    }
                }
			}
			EditSuatu = true;
            // revind - 1 > 0 needs revind ≥ 2, so a first selection at indexs 1 or 2 leaves the
            // selection to ProcessDetail/ClearFlag state.
            if (revind>0 && revind - 1 > 0) revbut(revind - 1);
			ShowList();
		}

        /// <summary>
        /// Pass one walks backwards, so removing a row doesn't shift rows not yet visited. It
        /// removes rows whose quantity is below 0.001 when the order is unsaved (OrderID == -1) or
        /// the row isn't finished; the condition reduces to exactly that. The removed dish's
        /// special rows go with it. Pass two renumbers "indexs" to position + 1 and moves the
        /// special rows to the new number.
        /// </summary>
        private void ProcessDetail()
        {
            int indexid = 0;
            double quantity = 0;
            bool bIsFinished =false;

            for(int i= OrderDetailDataTable.Rows.Count -1 ; i >-1 ; i--)
                {
                 
                    indexid = Convert.ToInt32(OrderDetailDataTable.Rows[i]["indexs"]);
                    quantity = Convert.ToDouble(OrderDetailDataTable.Rows[i]["quantity"]);
                    bIsFinished =CNN.GetBoolean(OrderDetailDataTable.Rows[i]["finished"]);;

                    if (quantity < 0.001)
                    {
                        if (OrderID == -1 || !(OrderID == -1 ? true : bIsFinished))
                        {

                        indexid = Convert.ToInt32(OrderDetailDataTable.Rows[i]["indexs"]);
                        OrderDetailDataTable.Rows.Remove(OrderDetailDataTable.Rows[i]);
                            OrderDetailDataTable.AcceptChanges();
             
               
                // Special rows are tied to a dish only by DishIDindex, so they have to be removed
                // by that value.
                DataRow[] drSp = SpecialDetailTable.Select("DishIDindex=" + indexid);
                for (int k = 0; k <= drSp.Length - 1; k++)
                    drSp[k].Delete();

                     
                        }
                        else
                        { }

                    }
                    else
                    { }
                     
                  
                }
            	

            // Commits the special deletions so pass two's Select no longer sees them.
            SpecialDetailTable.AcceptChanges();


            for (int i = 0; i < OrderDetailDataTable.Rows.Count ; i++)
                {

                    indexid = Convert.ToInt32(OrderDetailDataTable.Rows[i]["indexs"]);
                    // Example: remaining rows 1, 3, 4 become 1, 2, 3. Specials for 3 move to 2,
                    // then those for 4 move to 3. New numbers are never above old ones, and rows
                    // are handled in ascending order, so moved specials aren't matched again.
                    if (indexid != (i + 1))
                    {
                        OrderDetailDataTable.Rows[i]["indexs"] = (i + 1);


                        DataRow[] drSp = SpecialDetailTable.Select("DishIDindex=" + indexid);
                        for (int k = 0; k <= drSp.Length - 1; k++)
                            drSp[k]["DishIDindex"] = i+1;
                    }
            }
            OrderDetailDataTable.AcceptChanges();
            SpecialDetailTable.AcceptChanges();


        }

	

		/// <summary>
		/// Empty handler; activating the form runs nothing here.
		/// </summary>
		private void frmSetOrder_Activated(object sender, System.EventArgs e)
		{
         

		


		}


		/// <summary>
		/// Finds "palMenu" anywhere under the form; if none exists, [0] throws. With MenuShowStyle
		/// 1 the menu panel is hidden in favour of the category and section panels. Section 1 is
		/// shown in either case.
		/// </summary>
		private void NewShow()
		{


			Control c=(Control) Controls.Find("palMenu",true)[0];

			btRowNum=CNN.btRowNum;
            btColNum = CNN.btColNum;
			if (CNN.intConfig("MenuShowStyle") == 1)
			{
				c.Visible=false;
				palCata.Visible=true;
                palSection.Visible = true;

			}


			SetSection(1);

		}
        /// <summary>
        /// Like BtMinsOne_Click, but acts only when rows are selected and doesn't set
        /// isHasVoidDish. ProcessDetail is called inside the loop each time a new row reaches zero.
        /// ShowList runs only in the selected-rows case.
        /// </summary>
        private void BnMinsOne_Click(object sender, System.EventArgs e)
        {
            ArrayList arrlist = GetDishIndexID(false);


            if (arrlist.Count > 0)
            {
                double tmpdouble = 0;
                int revind = 0;
                bool isNeedManagerConfirm = false;
                foreach (int tmpIndex in arrlist)
                {
                    if (revind == 0)
                    {

                        if (tmpIndex - 1 > 0) revind = tmpIndex - 1;
                    }
                    tmpdouble = Convert.ToDouble(OrderDetailDataTable.Rows[tmpIndex - 1]["quantity"]);
                    bool bIsFinished = false;
                    if (OrderID > -1) bIsFinished = CNN.GetBoolean(OrderDetailDataTable.Rows[tmpIndex - 1]["finished"]) || CNN.GetBoolean(CNN.ordertable.Rows[0]["isPrintChecked"]);
                    if (bIsFinished && CNN.boolConfig("DeleteDishNeedManagerPassword") && !isNeedManagerConfirm)
                    {


                        CNN.isLogin = false;
                        if (!LoginLib.SuperLogin())
                        {
                            return;
                        }
                        else
                        {
                            isNeedManagerConfirm = true;
                        }
                    }

                    if (tmpdouble - 1 < 0.001)
                    {


                        //如果是sendorder,不是新的菜，也不是打印过对主菜
                        if (OrderID != -1 && bIsFinished)
                        {
                            if (tmpIndex > 0) { OrderDetailDataTable.Rows[tmpIndex - 1]["deleted"] = 1; }
                        }
                        else
                        {
                            //新菜品

                            tmpdouble--;
                            OrderDetailDataTable.Rows[tmpIndex - 1]["quantity"] = tmpdouble;
                            //delete the dish
                            ProcessDetail();


                        }
                    }
                    else
                    {


                        tmpdouble--;
                        OrderDetailDataTable.Rows[tmpIndex - 1]["quantity"] = tmpdouble;
                        //是已经保存的单，还没打印
                        if (bIsFinished)
                        {
                            DataRow dr = OrderDetailDataTable.Rows.Find(tmpIndex);
                            SaveDataRowToDB(CNN.splitorderdelete(dr, currentOldDishIndex, OrderDetailDataTable, SpecialDetailTable, 1, OrderID), false);
                        }


                    }

                }
                OrderDetailDataTable.AcceptChanges();
                EditSuatu = true;
                if (revind > 0 && revind - 1 > 0) revbut(revind - 1);
                ShowList();




            }

        }
        /// <summary>
        /// Ignored for paid orders and empty orders. The button is disabled while saving so it
        /// can't be pressed again, and is enabled again afterwards. SaveOrder(true, 1) saves in
        /// print-all mode with send-all code 1. Only a successful save marks the order finished,
        /// opens the cash drawer and takes cash payment. NewOrder runs whether the save worked or
        /// not.
        /// </summary>
        private void bnReturnOrder_Click(object sender, System.EventArgs e)
        {
            if (isPayOrder) return;
            if (OrderDetailDataTable.Rows.Count == 0) return;

            bnReturnOrder.Enabled = false;
            if (SaveOrder(true,1))
            {
                SetOrderFinish();
                CNN.opencashdrawer();
                makeCashPayment();
            }

            bnReturnOrder.Enabled = true;
            NewOrder();
        }


        /// <summary>
        /// Sets orders.finished only for a saved order that isn't already finished and whose
        /// in-memory rows all have finished = 1. Example: 4 rows with 3 finished → nothing changes.
        /// </summary>
        private void SetOrderFinish()
        {
            if (isPayOrder) return;
            if (OrderDetailDataTable.Rows.Count == 0) return;
            if (OrderID == -1) return;

            if (CNN.getOrderFinish(OrderID) == 1) return;

            DataRow[] dr = OrderDetailDataTable.Select(" finished = 1 ");
            if (dr.Length == OrderDetailDataTable.Rows.Count)
            {
                MyDBC Mydbc = new MyDBC();
                string sqlcmd = "update  orders set finished = 1   where OrderID= " + OrderID;
                Mydbc.UpdateDB(Mydbc.Mysqlconn, sqlcmd);
                Mydbc.Mysqlconn.Close();
                Mydbc.Mysqlconn.Dispose();
                Mydbc = null;
            }

        }
        /// <summary>
        /// 布尔值，是否print整张单，如果不是，打印没有打印的单，
        /// 返回bool
        /// </summary>
        /// <param name="isPrintAll"></param>
        /// <returns></returns>
        private bool SaveOrder(bool isPrintAll, int vIsSendAll )
        {
          
            //for seperate waiter make order and asign order.
            string sqlcmd = "";

            // The caller's waiter is kept so it can be restored on failure and at the end.
            int tmpWaiter = WaiterID;
            // A delivery order (type 0) with no waiter gets the current waiter when
            // AutoDeliveryAssign is on.
            if (OrderType == 0 && CNN.boolConfig("AutoDeliveryAssign") && WaiterID <= 0)
            {
                WaiterID = CNN.WaiterID;
            }

            
            
            // OnlyDineInWaiter strips the waiter from every order type except 1.
            if (CNN.boolConfig("OnlyDineInWaiter") && OrderType != 1)
            {
                WaiterID = -1;
            }
            // Without AutoDeliveryAssign, a new delivery order is saved with no waiter.
            if (!CNN.boolConfig("AutoDeliveryAssign") && OrderType == 0 && WaiterID>0 && OrderID==-1)
            {
                WaiterID = -1;
            }
            
            MyDBC Mydbc = new MyDBC();
            
            bool bisneedupdate = false;
            // CreateNewOrder fills OrderID by ref and returns TodaysID. A return of 0 is treated
            // as failure: a message is shown, the waiter is restored, and nothing else is written.
            TodaysID = CNN.CreateNewOrder(ref OrderID, (int)ORDERSTATE.UNKNOWN, TablesID, WaiterID, cid, PayableSum, taxamount, Discount + CouponAmount, tipAmt, dcharge, numperson, bisneedupdate, true);
            if (TodaysID == 0)
            {
                frmShowMess mess = new frmShowMess("There is many errors when Creating a New Order", true);
                mess.ShowDialog();
                mess.Dispose();
                Mydbc.Mysqlconn.Close();
                Mydbc.Mysqlconn.Dispose();

                Mydbc = null;
                WaiterID = tmpWaiter;
                return false;
            }
            // Stored detail and special rows are cleared first, so the database ends up matching
            // the in-memory table exactly. Deleted and renumbered rows don't leave stale copies.
            sqlcmd = "delete from  orderdetails  where orderid =" + OrderID;
            Mydbc.UpdateDB(Mydbc.Mysqlconn, sqlcmd);
            sqlcmd = "delete from specialdetails   where oid =" + OrderID;
            Mydbc.UpdateDB(Mydbc.Mysqlconn, sqlcmd);
            SaveOrderDetailToDB(Mydbc, isPrintAll, vIsSendAll);

            // The editor is recorded as the admin when a dish was voided under the manager
            // settings, as the current waiter under RequirePasswordEditorder, and as -1 otherwise.
            if (isHasVoidDish && (CNN.boolConfig("OnlyManagerEditFinishOrder") || CNN.boolConfig("DeleteDishNeedManagerPassword")))
            {

               CNN.EditOrderOperater(OrderID, CNN.adminID, Mydbc);
            }
            else if (isHasVoidDish && CNN.boolConfig("RequirePasswordEditorder"))
            {
                CNN.EditOrderOperater(OrderID, CNN.WaiterID, Mydbc);

            }
            else
            {
                CNN.EditOrderOperater(OrderID, -1, Mydbc);
              
            }

            // When no rows remain, the order and its details are deleted unless getOrder3Status
            // reports 1. Errors here are ignored.
            if (OrderDetailDataTable.Rows.Count == 0)
            {
                try
                {
                    if (CNN.getOrder3Status(OrderID) == 1)
                    {
                        ////do nothing
                    }
                    else
                    {
                        sqlcmd ="delete from  orders where orderid =" + OrderID;
                        Mydbc.UpdateDB(Mydbc.Mysqlconn, sqlcmd);
                        sqlcmd = "delete from  orderdetails  where orderid =" + OrderID;
                        Mydbc.UpdateDB(Mydbc.Mysqlconn, sqlcmd);
                        sqlcmd = "delete from specialdetails   where oid =" + OrderID;
                        Mydbc.UpdateDB(Mydbc.Mysqlconn, sqlcmd);
                    }
                }
                catch
                {

                }
            }
            Mydbc.Mysqlconn.Close();
            Mydbc.Mysqlconn.Dispose();
           
            Mydbc = null;
            // The order is reloaded after the connection is closed, and EditSuatu is cleared to
            // mark the form as saved.
            MainLib.loadOrderTable(OrderID);
            EditSuatu = false;

            //for seperate waiter make order and asign order.
            WaiterID = (OrderType == 0 && !CNN.boolConfig("AutoDeliveryAssign")) ? -1 : tmpWaiter;

            return true;
            

		}

        /// <summary>
        /// Inserts one orderdetails row for every in-memory row, deleted ones included. j numbers
        /// them 1, 2, 3… in table order, so the stored indexs are positions whatever the in-memory
        /// "indexs" say. Each row's finished, ispaid and issendall values are worked out here and
        /// also written back to the row.
        /// </summary>
        private void SaveOrderDetailToDB(MyDBC Mydbc, bool isPrintAll, int vIsSendAll)
		{
            int IntYES = 0;
            int IntNo = 0;
            int j = 1;
            string sqlcmd = "";

            DataRow myDataRow;

            bool bIsFinished = false;
            string MyDishID = "";
            double MyQuantity = 0;
            bool bisDelete = false;
            bool taxable = false;
            double MyPrice = 0;
            double MyFee = 0;
            int printseq = 0;
            bool freedish = false;
             // Pending edits are accepted first so every row is read from its current values.
             OrderDetailDataTable.AcceptChanges();
             foreach (DataRow dr in OrderDetailDataTable.Rows)
             {
                 myDataRow = dr;
                 bisDelete = CNN.GetBoolean(myDataRow["deleted"]);

                 myDataRow["OrderID"] = OrderID;
                 // EscapeString makes the id usable inside the quoted SQL literal.
                 MyDishID = MySqlHelper.EscapeString(Convert.ToString(myDataRow["DishID"]));
                 MyQuantity = Convert.ToDouble(myDataRow["quantity"]);
                 MyFee = Convert.ToDouble(myDataRow["Fee"]);
                 MyPrice = Convert.ToDouble(myDataRow["dishprice"]);
                 taxable = CNN.GetBoolean(myDataRow["taxable"]);
                 freedish = CNN.GetBoolean(myDataRow["freedish"]);
                 string tmpSplitID = myDataRow["SplitID"].ToString().Trim();
                 // Blank split values are stored as 0 so Convert.ToInt32 gets a number.
                 if (tmpSplitID.Length == 0) tmpSplitID = "0";
                 string tmpSplitTag = myDataRow["SplitTag"].ToString().Trim();
                    if (tmpSplitTag.Length == 0) tmpSplitTag = "0";
                    int mySplitID = Convert.ToInt32(tmpSplitID);
                    int mySplitTag = Convert.ToInt32(tmpSplitTag);
                 try
                 {
                     // A printseq that won't convert, such as DBNull, falls back to 0.
                     printseq = Convert.ToInt32(myDataRow["printseq"]);
                 }
                 catch (Exception)
                 {
                     printseq = 0;
                 }
				// Print-all mode: a row never printed (printtime null) is stored as finished, and
				// a printed row as not finished.
				if (isPrintAll)	   //1)打印总单此时打印类容是未打印类容--对支票改动表了；2）sendorder （每次传送都是新单，未打印类容）
				{
				
					if(myDataRow["printtime"]==System.DBNull.Value)	 //insert a new dish 
					{
						bIsFinished =true;
					}
					else
					{
						bIsFinished =false;
					}
				} 
				else//打印bnNew_Click开始点击的内容, after print order start,the added dish or not finished is printed add dished is not finished
				{
                //listperson 打印bnNew_Click开始到目前为止的已点内容
					if(myDataRow["printtime"]==System.DBNull.Value)	 //insert a new dish 
					{
						// Otherwise, an unprinted selected row counts as added and is finished.
						// Unprinted unselected rows, and printed unselected rows, keep their
						// stored finished value.
						if(Convert.ToBoolean(myDataRow["clicked"]))//add dish
						{
							bIsFinished=true;
						}
						else	 //not add dish will depend on waiter click finished or not
						{

                            bIsFinished = CNN.GetBoolean(myDataRow["finished"]);;
						}
					} 
					else//update the dish, 
					{
						// A printed row that is still selected is stored as not finished.
						if(Convert.ToBoolean(myDataRow["clicked"]))//post new dish,,, this will not happen, 在前面printtime是未赋值，bnNew_Click开始时间之间打印过
						{
							bIsFinished=false;
						}
						else   //the dish post already before.
						{
                            bIsFinished = CNN.GetBoolean(myDataRow["finished"]);;
						}
					}

				}
                //IsSendall==1 then get all paid
                int iSendAll = Convert.ToInt32(myDataRow["IsSendall"] == System.DBNull.Value ? 0 : myDataRow["IsSendall"]);
                int iPaid = Convert.ToInt32(myDataRow["IsPaid"] == System.DBNull.Value ? 0 : myDataRow["IsPaid"]);
                int bIspaid = 0;
                int bIsSendall = 0;
                // IntYES and IntNo are both 0. So with vIsSendAll 1 a finished unpaid row gets
                // ispaid 0 and issendall 0. With 2 it gets ispaid 0 and keeps issendall. Any other
                // code keeps both. A row already paid keeps both values, and an unfinished row
                // gets 0 and 0.
                if (bIsFinished)
                {
                    if (iPaid == 0)//if not paid before
                    {
                        if (vIsSendAll == 1)
                        {
                            bIspaid = iPaid; //second time get payed
                            bIsSendall = IntYES; // get all paid
                        }
                        else if (vIsSendAll == 2)
                        {
                            bIspaid = IntNo; //second time get payed
                            bIsSendall = iSendAll; // get all paid
                        }
                        else//0
                        {
                            bIspaid = iPaid; //second time get payed
                            bIsSendall = iSendAll; // get all paid
                        }

                    }
                    else //if paid before
                    {
                        bIspaid = iPaid; //second time get payed
                        bIsSendall = iSendAll; // get all paid
                    }
                }
                else
                {
                    bIspaid = IntNo; //second time get payed
                    bIsSendall = IntNo; // get all paid
                }
                myDataRow["ispaid"] = bIspaid;
                myDataRow["issendall"] = bIsSendall;
		
			
				if(!(myDataRow["printtime"]==System.DBNull.Value))
				{
                    DateTime printtime = Convert.ToDateTime(myDataRow["printtime"]);

					// The bool values appear in the SQL as True/False, which MySQL reads as its
					// TRUE/FALSE literals. The printtime column is included only when the row has
					// one.
					sqlcmd= "insert into  orderdetails  (indexs,DishID,OrderID,quantity,Fee,dishprice,finished,deleted,printtime,taxable, freedish,printseq, issendall, ispaid,SplitID,SplitTag) values ("
						+ j +",'"+MyDishID+"'"+ "," + OrderID +","+MyQuantity+","+ MyFee+","+MyPrice.ToString()
						+"," + bIsFinished+ "," + bisDelete+ ", " + CNN.GetDateStr(printtime) +"," + taxable + ","+freedish
						+ "," + printseq 
                        +","+bIsSendall +","+ bIspaid 
                        +"," + mySplitID +"," + mySplitTag
						+")";
				}
				else
				{
					sqlcmd= "insert into  orderdetails  (indexs,DishID,OrderID,quantity,Fee,dishprice,finished,deleted,taxable, freedish,printseq, issendall, ispaid,SplitID,SplitTag) values ("
						+ j +",'"+MyDishID+"'"+ "," + OrderID +","+MyQuantity+","+ MyFee +","+MyPrice.ToString()
						+"," + bIsFinished+ "," + bisDelete+ "," + taxable + ","+freedish
						+ "," + printseq  
                        +","+bIsSendall +","+ bIspaid 
                        + "," + mySplitID + "," + mySplitTag
						+")";
				}
				// On a failed insert, the current row's stored detail and the order's invoices, logs,
				// cashier rows and suborders are deleted. The current row is then inserted again.
				try
				{
					Mydbc.InsertDB(Mydbc.Mysqlconn, sqlcmd);
				}
				catch
				{

					sqlcmd = "delete FROM  orderdetails  where OrderID = " + OrderID + " and indexs = " + j;
					Mydbc.UpdateDB(Mydbc.Mysqlconn, sqlcmd);
					
					sqlcmd = "delete FROM invoice  where OrderID = " + OrderID;
					Mydbc.UpdateDB(Mydbc.Mysqlconn, sqlcmd);
					sqlcmd = "delete FROM tablesettinglog where OrderID = " + OrderID;
					Mydbc.UpdateDB(Mydbc.Mysqlconn, sqlcmd);
					sqlcmd = "delete FROM cashieropeninfo where OrderID = " + OrderID;
					Mydbc.UpdateDB(Mydbc.Mysqlconn, sqlcmd);
                    sqlcmd = "delete FROM suborders where OrderID = " + OrderID;
                    Mydbc.UpdateDB(Mydbc.Mysqlconn, sqlcmd);
					sqlcmd = "SELECT * FROM  credittransinfomps where InvoiceID in (SELECT InvoiceID FROM invoice  WHERE OrderID = " + OrderID +");";
					Mydbc.UpdateDB(Mydbc.Mysqlconn, sqlcmd);

                    if (!(myDataRow["printtime"] == System.DBNull.Value))
                    {
                        DateTime printtime = Convert.ToDateTime(myDataRow["printtime"]);
                        sqlcmd = "insert into  orderdetails  (indexs,DishID,OrderID,quantity,Fee,dishprice,finished,deleted,printtime,taxable, freedish,printseq, issendall, ispaid,SplitID,SplitTag) values ("
                            + j + ",'" + MyDishID + "'" + "," + OrderID + "," + MyQuantity + "," + MyFee + "," + MyPrice.ToString()
                            + "," + bIsFinished + "," + bisDelete + ", " + CNN.GetDateStr(printtime) + "," + taxable + "," + freedish
                            + "," + printseq
                        + "," + bIsSendall + "," + bIspaid
                          + "," + mySplitID + "," + mySplitTag
                            + ")";
                    }
                    else
                    {
                        sqlcmd = "insert into  orderdetails  (indexs,DishID,OrderID,quantity,Fee,dishprice,finished,deleted,taxable, freedish,printseq, issendall, ispaid,SplitID,SplitTag) values ("
                            + j + ",'" + MyDishID + "'" + "," + OrderID + "," + MyQuantity + "," + MyFee + "," + MyPrice.ToString()
                            + "," + bIsFinished + "," + bisDelete + "," + taxable + "," + freedish
                            + "," + printseq
                           + "," + bIsSendall + "," + bIspaid
                            + "," + mySplitID + "," + mySplitTag
                            + ")";
                    }
					Mydbc.UpdateDB(Mydbc.Mysqlconn, sqlcmd);
				}
				// Counts every row, including those written as deleted, so numbering matches table
				// order.
				j++;

				
			}
		}

	}
}

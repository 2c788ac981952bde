/*
 * Handles the special-request, fee, tip and per-dish discount parts of the order form, plus the
 * label text for a dish's special requests. A special button click reads the selected dish indexes
 * into the shared dishindexlist. addsptodishs then looks up the price for the current method, and
 * addsptodish adds, counts, rewrites or deletes rows in SpecialDetailTable, which is keyed by dish
 * index and special id. After any change the handlers call ProcessSpecial, RecaculateFee for each
 * selected dish, ShowList and then the customer display. The price and quantity buttons rely on an
 * earlier special click, which leaves iCurrentSpecialId and the matching row behind. The category
 * and request menus page through shared page counters and the filter string built by the category,
 * key-in and search handlers.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;
using System.ComponentModel.Design;
using MySql.Data.MySqlClient;
using System.Linq;

namespace NorraRo
{
	public partial class SetOrder : System.Windows.Forms.Form
	{

		/// <summary>
		/// Chooses the method source by UI language: en-US uses specialMethod, any other language
		/// uses specialMethodCN, and the choice is handed to the one-argument overload.
		/// </summary>
		private void loadMethod()
		{
			if (CommonBase.CNN.langstr == "en-US")
			{
				loadMethod(CommonBase.CNN.specialMethod);
			}
			else
			{

				loadMethod(CommonBase.CNN.specialMethodCN);


			}


		}
		/// <summary>
		/// Returns the method id stored for the pair (dish index, special id), or 0 when no row
		/// exists. The two-value Find only works because SpecialDetailTable's primary key is
		/// exactly these two columns in this order, the same order addsptodish uses.
		/// </summary>
		private int getcolor(int index, int spid)
		{
			DataRow dr;
			dr = SpecialDetailTable.Rows.Find(new object[] { index, spid });
			if (dr == null)
			{
				return 0;
			}
			else
			{
				return Convert.ToInt32(dr["methodid"]);
			}
		}

		//add special request
		private void SPbutton_click(object sender, System.EventArgs e)
		{

			// Refreshes the shared dishindexlist. addItemSpRequest reads this same list later
			// without refreshing it.
			dishindexlist = GetDishIndexID(false);
			

			if (dishindexlist.Count > 0)
			{
				// The button's Name holds the numeric special id. It is kept in iCurrentSpecialId
				// so btnSpPrice_Click can find the row it creates.
				Button mybut = (Button)sender;
				int spid = int.Parse(mybut.Name);
				iCurrentSpecialId = spid;
				int index;

				// The button takes the method's colour and the adjust buttons are updated only
				// when addsptodishs returns true. It returns false when the fee prompt is
				// cancelled, and then no rows were changed.
				if (addsptodishs(dishindexlist, spid, method, SpecialDetailTable))
				{
					mybut.BackColor = colors[method];

                    // && binds tighter than ||, so methods 1–3 and anything above 6 show the
                    // adjust buttons, while 0 and 4–6 hide both. For example method 2 shows them
                    // and method 5 hides them. The CUST edition never shows the price button.
                    if (method > 0 && method < 4 || method > 6)
                    {
                        if(CommonBase.CNN.sAppEdition == "CUST")
                        {
                            btnSpPrice.Visible = false;
                        }
                        else
                        {
                            btnSpPrice.Visible = true;
                        }
                        btnSpQuan.Visible = true;
                    }
                    else
                    {
                        btnSpPrice.Visible = false;
                        btnSpQuan.Visible = false;
                    }
				}
				// This runs even when nothing was added. Each dish's recalculated fee s is summed
				// into s1, which only the plain customer display uses.
				ProcessSpecial();
				double s = 0;
				double s1 = 0;
				foreach (int x in dishindexlist)
				{
					index = x;
					s = 0;

					RecaculateFee(index, ref s);
					s1 = s1 + s;
				}

				ShowList();

				// Display type 2 and type 1 get only the total text. Any other type also gets the
				// summed special fee s1.
				if (CommonBase.CNN.CustDispWhenOrder)
                {
                    if (CommonBase.CNN.customerdisplayType == 2)
                    {
                        CommonBase.CNN.CustomerDisplayLED2(lbconclusion.Text, "2");
                    }
                    else
                    {
                        if (CommonBase.CNN.customerdisplayType == 1)
                        {
                            CommonBase.CNN.CustomerDisplayLED1(lbconclusion.Text, "2");
                        }
                        else
                        {
                            CommonBase.CNN.customerdisplay(s1, lbconclusion.Text, "Special Fee");
                        }
                    }
                }
                
            }
		}

        /// <summary>
        /// Gets the fee from the special's row in specialdatatable, using the column "p" + methodid
        /// for methods 1 to maxPriceId. For example method 3 reads "p3", and method 7 is priced
        /// only when EnableSpecialPrice7 is set. Method 0 and methods outside that range apply a
        /// fee of 0. A negative stored price means the fee is asked for each time. Cancelling that
        /// prompt returns false before any dish is touched.
        /// </summary>
        public bool addsptodishs(ArrayList dishindexlist, int specialid, int methodid, DataTable spdtable)
		{
			DataRow dr;
			dr = CommonBase.CNN.specialdatatable.Rows.Find(specialid);
			double subfee = 0;
			int maxPriceId = 6;

			if (CommonBase.CNN.EnableSpecialPrice7)
			{
				maxPriceId = 7;
			}

			if (methodid > 0 && methodid < maxPriceId + 1)
			{

				subfee = Convert.ToDouble(dr[("p" + methodid.ToString())]);

                if (subfee < 0)
			    {
					frmNumInput f = new frmNumInput();
					f.ShowDialog();
					if (!f.status)
					{
						return false;
					}
					else
					{
						subfee = double.Parse(f.value);
					}

				}



			}
			// Every selected dish gets the same fee and method.
			foreach (int index in dishindexlist)
			{
				addsptodish(index, specialid, methodid, spdtable, subfee);
			}
            return true;
		}

        /// <summary>
        /// Has four outcomes for the pair (dish index, special id). With no row and a non-zero
        /// method, it adds a new row with item 1. With no row and method 0, it does nothing. With
        /// an existing row and method 0, it deletes the row, which is how the "normal" radio
        /// removes a special. With an existing row and the same method, it adds one to item. With
        /// an existing row and a different method, it rewrites method and fee but leaves item
        /// alone.
        /// </summary>
        private void addsptodish(int dishindex, int specialid, int methodid, DataTable spdtable, double subfee)
        {
            int newseqid;
            DataRow dr, dr2;
            int item ;
            string strLastSeqnum;
            dr = spdtable.Rows.Find(new object[] { dishindex, specialid });
            if (dr == null)
            {
                if (methodid != 0)
                {
                    dr2 = spdtable.NewRow();
                    dr2["oid"] = OrderID;
                    dr2["DishIDindex"] = dishindex;
                    dr2["specialid"] = specialid;
                    dr2["methodid"] = methodid;
                    dr2["subfee"] = subfee;
                    dr2["item"] = 1;
                    newseqid = 1;
                    // With SpecialSeqByOperate, addid is one more than the addid of the table's
                    // last row, whatever dish that row belongs to. For example, a last addid of 7
                    // gives 8. An empty table or a blank addid starts at 1. Otherwise the sequence
                    // comes from GetSpecailSeq for this special.
                    if (CommonBase.CNN.SpecialSeqByOperate)
                    {
                        #region "special sequence can be reseted"
                        if (spdtable.Rows.Count == 0)
                        {
                            newseqid = 1;
                        }
                        else
                        {

                            strLastSeqnum = spdtable.Rows[spdtable.Rows.Count - 1]["addid"].ToString().Trim();


                            if (strLastSeqnum.Length > 0)
                            {
                                newseqid = Convert.ToInt32(strLastSeqnum) + 1;
                            }
                            else
                            {
                                newseqid = 1;
                            }

                        }
                        #endregion
                        dr2["addid"] = newseqid;
                    }
                    else
                    {
                        dr2["addid"] = CommonBase.CNN.GetSpecailSeq(specialid);

                    }
                    spdtable.Rows.Add(dr2);
                }



            }
            else
            {
                if (methodid == 0)
                {
                    // Delete on a row added since the last AcceptChanges removes it at once. Any
                    // other row is only marked Deleted until changes are accepted.
                    dr.Delete();
                    return;
                }
                //增加特殊要求的数量
                
                if (methodid == Convert.ToInt32(dr["methodid"]))
                {
                    // Pressing the same special with the same method again counts it once more,
                    // for example item 2 becomes 3. The fee passed in is ignored in this case.
                    item = (Convert.ToInt32(dr["item"]) + 1);
                    dr["item"] = item;
                    return;
                }
                else
                {
                    // The key columns are written back with the values already used to find the
                    // row. Only method and fee actually change, and item keeps its count.
                    dr["oid"] = OrderID;
                    dr["DishIDindex"] = dishindex;
                    dr["specialid"] = specialid;
                    dr["methodid"] = methodid;
                    dr["subfee"] = subfee;
                    return;
                }
               

            }
        }
		
		//quick addition of special request
		protected void MySPbuton_click(object sender, System.EventArgs e)
		{
			// Only records which quick button was pressed. addItemSpRequest later uses
			// currentButton, so this must run first.
			quickid = System.Int32.Parse(((Button)sender).Name);
			currentButton = (Button)sender;


		}
        /// <summary>
        /// Applies the recorded quick special to whatever dishindexlist last held, because the list
        /// is not refreshed here. iCurrentSpecialId is not updated here, so the price button still
        /// targets the last special added through SPbutton_click.
        /// </summary>
        private void addItemSpRequest(int quickid)
        {
            Button mybut = currentButton;
            int spid = quickid;
            int index;

            if (addsptodishs(dishindexlist, spid, method, SpecialDetailTable))
            {
                mybut.BackColor = colors[method];
                setBtnSPPriceAndQuantity(method);
            }
            ProcessSpecial();
            double s = 0;
            double s1 = 0;

            foreach (int x in dishindexlist)
            {
                index = x;
                s = 0;

                RecaculateFee(index, ref s);
                s1 = s1 + s;
            }

            ShowList();

            if (CommonBase.CNN.CustDispWhenOrder)
            {
                if (CommonBase.CNN.customerdisplayType == 2)
                {
                    CommonBase.CNN.CustomerDisplayLED2(lbconclusion.Text, "2");
                }
                else
                {
                    if (CommonBase.CNN.customerdisplayType == 1)
                    {
                        CommonBase.CNN.CustomerDisplayLED1(lbconclusion.Text, "2");
                    }
                    else
                    {
                        CommonBase.CNN.customerdisplay(s1, lbconclusion.Text, "Special Fee");
                    }
                }
            }
        }
		/// <summary>
		/// Closes the special-request panel and returns typing focus to the dish code box.
		/// </summary>
		private void Button9_Click(object sender, System.EventArgs e)
		{
			plSpecialEdit.Visible = false;
			plSpecialEdit.SendToBack();
			Txtdishcode.Focus();

		}

		private void plSpecialEdit_GotFocus(object sender, System.EventArgs e)
		{

		}

		private void plSpecialEdit_VisibleChanged(object sender, System.EventArgs e)
		{

		}

		/// <summary>
		/// Overwrites the fee of the current special on the last selected dish only, after a
		/// numeric prompt. The totals are still recalculated for every selected dish.
		/// </summary>
		private void btnSpPrice_Click(object sender, System.EventArgs e)
		{

			dishindexlist = GetDishIndexID(false);
			if (dishindexlist.Count > 0)
			{
				frmNumInput f = new frmNumInput();
				f.ShowDialog();
				if (f.status)
				{
					double x = double.Parse(f.value);
					DataRow[] fr4;
					// The filter is built by string concatenation, for example "specialid=12 and
					// DishIDindex=4". When several rows match, the last one is taken.
					fr4 = SpecialDetailTable.Select("specialid=" + iCurrentSpecialId + " and DishIDindex=" + dishindexlist[dishindexlist.Count - 1].ToString());
					if (fr4.Length > 0)
					{
						fr4[fr4.Length - 1]["subfee"] = x;
						// AcceptChanges commits every pending change in the table, including
						// deletions that addsptodish has only marked.
						SpecialDetailTable.AcceptChanges();

						ProcessSpecial();
						double s = 0;
						double s1 = 0;
						foreach (int i in dishindexlist)
						{
							s = 0;
							RecaculateFee(i, ref s);
							s1 = s1 + s;
						}

						ShowList();
						if (CommonBase.CNN.CustDispWhenOrder)
                        {
                            if (CommonBase.CNN.customerdisplayType == 2)
                            {
                                CommonBase.CNN.CustomerDisplayLED2(lbconclusion.Text, "2");
                            }
                            else
                            {
                                if (CommonBase.CNN.customerdisplayType == 1)
                                {
                                    CommonBase.CNN.CustomerDisplayLED1(lbconclusion.Text, "2");
                                }
                                else
                                {
                                    CommonBase.CNN.customerdisplay(s1, lbconclusion.Text, "Special Fee");
                                }
                            }
						}

					}
				}

			}

		}

		/// <summary>
		/// Sets the count of the last special row for the last selected dish, whichever special
		/// that row is. ShowList runs even without a match, but the customer display is only
		/// updated when a row was changed.
		/// </summary>
		private void btnSpQuan_Click(object sender, System.EventArgs e)
		{
			dishindexlist = GetDishIndexID(false);
			if (dishindexlist.Count > 0)
			{
				frmIteminput f = new frmIteminput();
				f.ShowDialog();
				if (f.status)
				{
					int x = f.value;
					DataRow[] fr2 = SpecialDetailTable.Select("DishIDindex=" + dishindexlist[dishindexlist.Count - 1].ToString());

					double s = 0;
					double s1 = 0;
					if (fr2.Length > 0)
					{
						fr2[fr2.Length - 1]["item"] = x;
						SpecialDetailTable.AcceptChanges();
						ProcessSpecial();
						foreach (int i in dishindexlist)
						{
							s = 0;
							RecaculateFee(i, ref s);
							s1 = s1 + s;
						}

					}


					ShowList();
					if (fr2.Length > 0)
					{
						if (CommonBase.CNN.CustDispWhenOrder)
                        {
                            if (CommonBase.CNN.customerdisplayType == 2)
                            {
                                CommonBase.CNN.CustomerDisplayLED2(lbconclusion.Text, "2");
                            }
                            else
                            {
                                if (CommonBase.CNN.customerdisplayType == 1)
                                {
                                    CommonBase.CNN.CustomerDisplayLED1(lbconclusion.Text, "2");
                                }
                                else
                                {
                                    CommonBase.CNN.customerdisplay(s1, lbconclusion.Text, "Special Fee");
                                }
                            }
						}
					}
				}

			}


		}

        /// <summary>
        /// Method 0 makes the next special click remove that special from the selected dishes, or
        /// add nothing when it is absent.
        /// </summary>
        private void rdnormal_Click(object sender, System.EventArgs e)
        {
            if (rdnormal.Checked == true)
            {
                method = 0;
            }
		}

		private void btnSpNextPage_Click_1(object sender, System.EventArgs e)
		{
			// The page counter is changed here without a range check. showspecial redraws using
			// the current filter.
			SpMenuPageNum += 1;
            showspecial(this.filter, SpMenuPageNum);
		}

		private void btnSpPrevPage_Click_1(object sender, System.EventArgs e)
		{
			SpMenuPageNum -= 1;
            showspecial(this.filter, SpMenuPageNum);
		}

		private void bnShowall_Click(object sender, System.EventArgs e)
		{

            // Clears the filter but keeps the current page number.
            this.filter = string.Empty;
            showspecial(this.filter, SpMenuPageNum);

		}
        /// <summary>
        /// Shows four categories per page. For example, page 2 with 6 categories gives startid 4
        /// and endid 7, which is clamped to 5. Prev is then shown and Next hidden because 5 &lt; 5
        /// is false. A page starting past the end returns without touching the buttons. The sort is
        /// applied before rows are read by position.
        /// </summary>
        private void showspecialcat(int pagenum)
        {
            DataView tbs = CommonBase.CNN.spcattable.DefaultView;
            int tnum = tbs.Count;
            int startid = (pagenum - 1) * 4;
            if (startid > tnum - 1) {
                return;
            }
            btnSpCatPrev.Visible = pagenum > 1 ? true : false;
            int endid = pagenum * 4 - 1;
            if (endid > tnum - 1) {
                endid = tnum - 1;
            }
            btnSpCatNext.Visible = endid < tnum - 1 ? true : false;
            int iColor;
            int iSpCatId, i;
            string spname = "";
            if (CommonBase.CNN.blnShowSpecialCatSeq)
            {
                tbs.Sort = "showseq asc";
            }
            else
            {
                tbs.Sort = "spcatid asc";
            }
            int k = 0;
            for (i = startid; i <= endid; i++) {
                k = k + 1;
                DataRowView dr = tbs[i];
                iSpCatId = System.Convert.ToInt32(dr["spcatid"]);
                // Category 999 is skipped but still uses up its slot number k, so that slot's
                // button is not rewritten.
                if (iSpCatId != 999) {
                    if (CommonBase.CNN.langstr == "en-US") {
                        spname = dr["enname"].ToString();
                    }
                    else {
                        spname = dr["CnName"].ToString();
                    }
                    SetMySpButton(iSpCatId.ToString(), spname, k, i);
                }
            }

            // Blanks the unused slots. For example, with k = 2 the loop runs i = 0..2 and raises k
            // to 3, 4 and 5, clearing slots 3 and 4. Slot 5 falls through SetMySpButton's switch.
            if (k < 4) {
                for (i = 0; i <= 4 - k; i++) {
                    k = k + 1;
                    SetMySpButton("", "", k, i);
                }
            }

        }
		/// <summary>
		/// Maps slot numbers 1–4 to the four category buttons. Any other number is ignored.
		/// </summary>
		private void SetMySpButton(string spid, string spname, int CurBtIndex, int i)
		{
			switch (CurBtIndex)
			{
				case 1:
					SetMySpButton1(spid, spname, btnSpCat1, i);
					break;
				case 2:
					SetMySpButton1(spid, spname, btnSpCat2, i);
					break;
				case 3:
					SetMySpButton1(spid, spname, btnSpcat3, i);
					break;
				case 4:
					SetMySpButton1(spid, spname, btnSpCat4, i);
					break;
			}

		}
		/// <summary>
		/// The Name carries the category id that SPcatbutton_click parses. An empty Name marks a
		/// blank slot.
		/// </summary>
		private void SetMySpButton1(string spid, string spname, Button mybut, int i)
		{
			mybut.Text = spname;
			mybut.Name = spid;
            if (this.ifCurrentCat(spid))
            {
                mybut.BackColor = Color.PeachPuff;
            }
            else
            {
                mybut.BackColor = Color.Linen;
            }
		}

        /// <summary>
        /// Tells whether the current filter is the category form "Catagory=&lt;id&gt;" set by
        /// SPcatbutton_click with this id. Splitting on '=' must give exactly two parts. Search
        /// filters give one part unless the search text itself holds '='.
        /// </summary>
        private bool ifCurrentCat(string spid)
        {
            if (this.filter == "")
            {
                return false;
            }
            else
            {
                string[] ss = this.filter.Split("=".ToCharArray());
                if (ss.Length == 2)
                {
                    if (spid == ss[1])
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
        }
		private void SPcatbutton_click(object sender, System.EventArgs e)
		{

			// Blank slots have an empty Name and are ignored. Id 0 keeps the previous filter.
			if (((Button)sender).Name != "")
			{

				int spcatid = int.Parse(((Button)sender).Name);
				specialCategory = spcatid;
				if (spcatid != 0)
				{

                    this.filter = "Catagory=" + spcatid;
				}

                // The request menu goes back to page 1. The categories are redrawn so the
                // highlight follows the new filter.
                SpMenuPageNum = 1;
                showspecial(this.filter, SpMenuPageNum);
                
                showspecialcat(SpCatPageNum);

			}



		}

		private void btnSpCatNext_Click(object sender, System.EventArgs e)
		{
			SpCatPageNum += 1;
			showspecialcat(SpCatPageNum);

		}

		private void btnSpCatPrev_Click(object sender, System.EventArgs e)
		{
			SpCatPageNum -= 1;
			showspecialcat(SpCatPageNum);

		}

		/// <summary>
		/// English text wins over Chinese text when both are given. Single quotes are doubled so
		/// they stay literal in the DataView expression, and the trailing * is its wildcard. The
		/// current page number is kept, not reset.
		/// </summary>
		private void bnKeyIn_Click(object sender, System.EventArgs e)
		{
			frmKeyinSpRequest f = new frmKeyinSpRequest(specialCategory);

			if (f.ShowDialog() == DialogResult.OK)
			{
				string strEn = f.EnName;
				string strCn = f.CnName;
				this.filter = "";
				if (strEn != "")
				{
                    this.filter = this.filter + "(encontent like '" + strEn.Replace("'", "''") + "*')";
				}
				else if (strCn != "")
				{
                    this.filter = this.filter + "(content like '" + strCn.Replace("'", "''") + "*')";

				}

                showspecial(this.filter, SpMenuPageNum);
                showspecialcat(SpCatPageNum);
				loadMethod();

			}
			
			f.Dispose();


		}

		private void txtSearch_TextChanged(object sender, System.EventArgs e)
		{
            // Matches the typed prefix against both name columns on every keystroke and resets to
            // page 1. Empty text gives like '*', which matches all non-null names.
            this.filter = "(encontent like '" + txtSearch.Text.Replace("'", "''") + "*') or (content like '" + txtSearch.Text.Replace("'", "''") + "*')";
            showspecial(this.filter, 1);
        }

		private void Txtdishcode_TextChanged(object sender, System.EventArgs e)
		{
            

        }

        /// <summary>
        /// Returns the position of the first character from '1' to '9'; '0' does not count. For
        /// example "AB12" gives 2 and "A05" gives 2. With no such digit it returns 0, the same as a
        /// match at position 0.
        /// </summary>
        private int GetFistDigitalofDishID(String DishID)
        {
            char CurrentChar;
            int ResultID = 0;
            for (int i = 0; i <= (DishID.Length - 1); i++)
            {
                CurrentChar = DishID.ToCharArray(i, 1)[0];
                if (CurrentChar > '0' && CurrentChar <= '9')
                {
                    ResultID = i;
                    return ResultID;
                }
            }
            return ResultID;
        }
		private void btnSubst_Click(object sender, System.EventArgs e)
		{
            // A second press leaves substitute mode. Entering it needs exactly one selected dish,
            // whose index is kept in SubstituteNum. Otherwise nothing changes.
            if (IsSubStitute)
			{
                IsSubStitute = false;
				btnSubst.BackColor = Color.BurlyWood;
			}
			else
			{
				dishindexlist = GetDishIndexID(false);
                if (dishindexlist.Count == 1)
                {
                    SubstituteNum = Convert.ToInt32(dishindexlist[0]);
                    IsSubStitute = true;
                    btnSubst.BackColor = Color.White;
                }
               
			}
		}

		/// <summary>
		/// _Tip is always stored as a percentage. A rate of 0.15 becomes 15. An amount is turned
		/// into a percentage of sum + delivery charge + tax − discount, so 10 on a base of 80 gives
		/// 12.5. A zero base gives 0 instead of dividing by zero.
		/// </summary>
		public void SetTip(double tip, bool IsByAmount)
		{

			if (IsByAmount == false)
			{

				_Tip = tip * 100;
				ShowPrice();
				return;

			}
			else
			{

                if (PayableSum + dcharge + PayableTax - Discount == 0)
				{
					_Tip = 0;
				}
				else
				{

                    _Tip = (tip / (PayableSum + dcharge + PayableTax - Discount)) * 100;
				}

				ShowPrice();
			}

		}
        /// <summary>
        /// Stores the tax only. The price display is not refreshed here.
        /// </summary>
        public void SetTax(double Tax)
        {
            PayableTax = Tax;
        }
		/// <summary>
		/// Builds the label for a percentage discount with two decimals, for example 12.5 gives
		/// "(12.50%)". 0 gives an empty string.
		/// </summary>
		private string addPercentageDiscount(double percentage)
		{

			string strFilter;

			if (percentage == 0)
			{

				strFilter = "";

			}
			else
			{

                strFilter = "(" + string.Format("{0:0.00}", percentage) + "%)";

			}


			return strFilter;
		}
		private void btnEditW_Click(System.Object sender, System.EventArgs e)
		{
			
		}
		/// <summary>
		/// In phone-service-charge mode the fee goes into the order row's ServiceCharge. Otherwise
		/// pickup (type 3) and wait (type 2) orders put it in dcharge when their fee is enabled. A
		/// percentage is taken of PayableSum, so 10% of 50 is 5. A cancelled dialog keeps the
		/// earlier charge, which is still written back.
		/// </summary>
		private void btnBlank_Click(System.Object sender, System.EventArgs e)
		{

			if (CommonBase.CNN.EnablePhoneServiceCharges)
			{

				frmAddFee f1;
				f1 = new frmAddFee(PayableSum);
				f1.Text = "Enter service fee";
				f1.ShowDialog();

				if (f1.exitstatus)
				{
					if (f1.isPercentage)
					{

						phone_service_charge = f1.inputAmount * PayableSum / 100;
					}
					else
					{
						phone_service_charge = f1.getamount;
					}

				}
				CommonBase.CNN.ordertable.Rows[0]["ServiceCharge"] = phone_service_charge;
				f1.Dispose();
				ShowPrice();
			}
			else
			{
				if ((OrderType == 3 && CommonBase.CNN.EnablePickUpFee) || (OrderType == 2 && CommonBase.CNN.EnableWaitFee))
				{
					frmAddFee f1;
					f1 = new frmAddFee(PayableSum);
					f1.Text = "Enter service fee";
					f1.ShowDialog();

					if (f1.exitstatus)
					{
						if (f1.isPercentage)
						{

							dcharge = f1.inputAmount * PayableSum / 100;
						}
						else
						{
							dcharge = f1.getamount;
						}

					}
					f1.Dispose();
					changeDcharge = true;
					ShowPrice();


				}

			}



		}
		/// <summary>
		/// Only a role-0 login restores the single main tab and re-enables and relabels the
		/// navigation controls. Any other result changes nothing.
		/// </summary>
		private void btnSimSwitch_Click(object sender, EventArgs e)
		{

			frmLogin f1;
			f1 = new frmLogin();
			f1.Clear();
			f1.showLoginForm();
			if (f1.role == 0)
			{
				TabControl1.TabPages.Clear();
				TabControl1.TabPages.Add(TabPage1);
				bnCustomer.Enabled = true;
				bnCustomer.Text = "Customer";
				bnNextOrder.Enabled = true;
				bnNextOrder.Text = "&Next Order";
				bnPrevOrder.Enabled = true;
				bnPrevOrder.Text = "Pre&vious Order";
				rdact.Enabled = true;
				rdact.Text = "Actions";
				rdquic.Enabled = true;
				rdquic.Text = "Quick Input";
				rdOP.Enabled = true;
				rdOP.Text = "Operation";
				RadioButtonQuickCasher.Enabled = true;
				RadioButtonQuickCasher.Text = "Quick Cashier";
			}


		}

		private void btn2Main_Click(object sender, EventArgs e)
		{

			// needSave is always false, so the form always resets its data, closes and disposes.
			bool needSave = false;
			if (!needSave)
			{
				InitData();
				this.Close();
				this.Dispose(true);
			}


		}
		private void btndfee_Click(System.Object sender, System.EventArgs e)
		{
			frmNumInput f1;
			f1 = new frmNumInput();
			f1.Text = "Enter delivery fee";
			f1.ShowDialog();

			if (f1.status)
			{
				// An entered 0 is stored as 0.00001, so dcharge stays non-zero. changeDcharge is
				// set even when the dialog is cancelled.
				dcharge = double.Parse(f1.value);
				if (dcharge == 0)
				{
					dcharge = 0.00001D;
				}
			}
			f1.Dispose();
			changeDcharge = true;
			ShowPrice();

		}
		/// <summary>
		/// Writes the gratuity (4 decimals) and the tip rate into the orders row through a
		/// concatenated SQL update. It then reloads ordertable with GetOrderInfoAndLock. Order ids
		/// of 0 or less are skipped.
		/// </summary>
		private void saveGratuity(int OrderID)
		{
			//if TipIncluded =1, update Gratuity to  Orders table
			if (OrderID > 0)
			{
				string strSql;
				bool datachange, orderLocked;
				IDbConnection conn;
				conn = CommonBase.GlobalLib.InitDB(CommonBase.CNN.GetConnectionString());
				strSql = "update orders set Gratuity=" + CommonBase.GlobalFunctions.StringFormat(dGratuity, "0.0000") + ", tipRateBeforePay =" + _Tip + " where OrderID=" + OrderID;
				CommonBase.GlobalLib.UpdateDB(conn, strSql, null);

				datachange = false;
				orderLocked = false;
				CommonBase.CNN.ordertable = CommonBase.GlobalFunctions.GetOrderInfoAndLock(OrderID, this, ref orderLocked, ref datachange);
				conn.Close();
			}
		}

		/// <summary>
		/// Collects the "indexs" key of every row that is clicked and not deleted, in DefaultView
		/// order.
		/// </summary>
		private ArrayList GetDishDiscIndexID()
		{
			ArrayList ss = new ArrayList();
			foreach (DataRowView mRow in OrderDetailDataTable.DefaultView)
			{
				if (System.Convert.ToBoolean(mRow["clicked"]) && !CommonBase.CNN.GetBoolean(mRow["deleted"]))
				{
					ss.Add(mRow["indexs"]);
				}
			}
			return ss;
		}
		private void btnDishDisc_Click(System.Object sender, System.EventArgs e)
		{
            //Discount 普通打折放这里
			double itemprice = 0;
            double item_discount=0;
			ArrayList ss = GetDishDiscIndexID();
			if (ss.Count == 0)
			{
				return;
			}

			// Saved orders that are already paid cannot get a discount.
			if (OrderID > 0)
			{
				bool paid = CommonBase.CNN.GetBoolean(CommonBase.CNN.ordertable.Rows[0]["PayStatus"]);
				if (paid)
				{
					System.Windows.Forms.MessageBox.Show("This Order is Paided!");
					return;
				}
			}



			// NoAllPasswordForDiscount skips every login check. In admin-password mode the login
			// is asked once and then cached in isLogin. Otherwise it is asked every time all items
			// have been sent, unless dine-in is exempt. Role 0 passes, and role 3 passes too when
			// BossPasswordForCashPay is set.
			if (!CommonBase.CNN.NoAllPasswordForDiscount)
			{
				if (CommonBase.GlobalConstants.blnNeedAdminPasswordForDiscount)
				{
					if (CommonBase.GlobalConstants.blnNeedPasswordForOperation)
					{
                        if(!isLogin)
                        {
                            frmLogin f1 = new frmLogin();
                            f1.showLoginForm();

                            if (f1.role == 0 || (CommonBase.CNN.BossPasswordForCashPay && f1.role == 3))
                            {
                                isLogin = true;
                            }
                            else
                            {
                                isLogin = false;
                                return;
                            }
                        }
					}


				}
				else
				{
					if (this.IsAllOrderItemSent() && !CommonBase.GlobalConstants.blnNoNeedPasswordForDineIn)
					{
						frmLogin f1 = new frmLogin();
						f1.showLoginForm();

						if (f1.role == 0 || (CommonBase.CNN.BossPasswordForCashPay && f1.role == 3))
						{
							isLogin = true;
						}
						else
						{
							isLogin = false;
							return;
						}
					}

				}


			}

            int i = 0;
            DataRow r;
			// Each index must be a primary key of OrderDetailDataTable. itemprice sums price ×
			// quantity, i counts units, and item_discount sums the existing discounts, with a
			// blank value read as 0.
			foreach (int m in ss)
			{

                string sss;
				r = OrderDetailDataTable.Rows.Find(m);
				itemprice += System.Convert.ToDouble(r["dishprice"]) *System.Convert.ToInt32(r["quantity"]);
				i += System.Convert.ToInt32(r["quantity"]);
                sss = r["discount"].ToString().Trim();
                if(sss.Length==0)
                {
                    sss = "0";
                }
                item_discount += System.Convert.ToDouble(sss);
			}
			double dvalue = 0;
			frmDiscount f = new frmDiscount(itemprice);
			f.ShowDialog();
			if (f.exitstatus)
			{
				if (f.isPercentage)
				{
					dvalue = f.inputAmount * itemprice / 100;
				}
				else
				{
					
					dvalue = f.getamount;
				}

				if ((OrderID > 0))
				{
					double paidsum = System.Convert.ToDouble(CommonBase.CNN.ordertable.Rows[0]["Paidamount"]);
					// The new net discount may not exceed what is still unpaid. For example, a
					// total of 40 with 10 paid leaves 30, so a new discount of 35 over an existing
					// 0 is refused.
					if (System.Convert.ToDouble(this.lbconclusion.Text) - paidsum < (dvalue - item_discount))
					{

						if (System.Convert.ToDouble(this.lbconclusion.Text) - paidsum > 0)
						{
							System.Windows.Forms.MessageBox.Show("Can NOT Discount,It MUST Less then " + CommonBase.GlobalFunctions.StringFormat(System.Convert.ToDouble(this.lbconclusion.Text) - paidsum, "0.00") + " !");
							return;
						}
						else
						{
							System.Windows.Forms.MessageBox.Show("Can NOT Discount for 0 Total.");
							return;
						}
					}
				}

                // For example, 9 over rows with quantities 1 and 2 gives i = 3 and 3 per unit, so
                // the rows get 3 and 6. Earlier row discounts are replaced, not added to.
                if (item_discount != dvalue)//single item discount value is not equal to total dvalue,in order to clear it,we need to split the total into single discounts evenly
                {
                    foreach (int m in ss)
                    {
                        r = OrderDetailDataTable.Rows.Find(m);
                        r["discount"] = System.Convert.ToInt32(r["quantity"]) * (dvalue / i);
                    }

                    OrderDetailDataTable.AcceptChanges();
                }

                // Only the difference is added, so old row discounts are not counted twice. For
                // example, Discount 5 with item_discount 2 and a new value of 6 becomes 9.
                Discount = Discount + dvalue - item_discount;

				ShowPrice();

			}

			// The list and display refresh even when the dialog was cancelled.
			ShowList();
			if (CommonBase.CNN.CustDispWhenOrder)
            {
                if (CommonBase.CNN.customerdisplayType == 2)
                {
                    CommonBase.CNN.CustomerDisplayLED2(lbconclusion.Text, "2");
                }
                else
                {
                    if (CommonBase.CNN.customerdisplayType == 1)
                    {
                        CommonBase.CNN.CustomerDisplayLED1(lbconclusion.Text, "2");
                    }
                    else
                    {
                        CommonBase.CNN.customerdisplay(Discount, lbconclusion.Text.Trim(), "Discount:");
                    }
                }
			}
			f.Dispose();

        }
		/// <summary>
		/// Lays out the fee buttons each time the form is activated. In phone-service-charge mode,
		/// Add, the delivery fee, the blank button and Print are chained left to right at three
		/// quarters of Pay's width, so 120 gives 90. The delivery fee button shows only for order
		/// type 0. Without that mode, a type 0 order puts the delivery fee button where the blank
		/// button was. Pickup and wait orders with their fee enabled show "Service Fee", or "PSC".
		/// </summary>
		private void SetOrder_Activated(object sender, System.EventArgs e)
		{
			btnBlank.Text = "";
			if (CommonBase.CNN.EnablePhoneServiceCharges)
			{
				btnBlank.Text = "PSC";
				btnBlank.Visible = true;
				btndfee.Visible = false;
				btnBlank.BringToFront();
				int mwidth = System.Convert.ToInt32(btnPay.Width * 3/ 4);
				bnAdd.Width = mwidth;
				btnPrint.Width = mwidth;
				btnBlank.Width = mwidth;
				btndfee.Width = mwidth;
				btndfee.Left = bnAdd.Left + bnAdd.Width;
				btnBlank.Left = btndfee.Left + btndfee.Width;
				btnPrint.Left = btnBlank.Left + btnBlank.Width;
				if (OrderType == 0)
				{
					btndfee.Visible = true;
				}
			}
			else
			{
				if (OrderType == 0)
				{
					btnBlank.Visible = false;
					btndfee.Visible = true;
					btndfee.Top = btnBlank.Top;
					btndfee.Left = btnBlank.Left;
					btnBlank.BringToFront();
				}
				else
				{


					if ((OrderType == 3 && CommonBase.CNN.EnablePickUpFee) || (OrderType == 2 && CommonBase.CNN.EnableWaitFee))
					{
						btnBlank.Text = "Service Fee";
						btnBlank.Visible = true;
						btndfee.Visible = false;
						btnBlank.BringToFront();
						if (CommonBase.CNN.SamplePhoneServiceCharges)
						{
							btnBlank.Text = "PSC";
						}

					}


				}

			}


		}

        /// <summary>
        /// Builds one text line for each special request on a dish, ordered by addid, and returns
        /// how many there are in inum. Language 1 looks up names as zh-CHT and anything else as
        /// en-US, while the method name lookup gets the raw number. The fee appears only when fee ×
        /// count is positive, and the count appears only when it is above 1.
        /// </summary>
        private string printLabel_SP(int LabelPrintLang, string DishIndex, ref int inum, int curri)
        {
            String sTemp1 = "";
            DataRow[] sRow = SpecialDetailTable.Select("oid=" + OrderID + " and DishIDindex=" + DishIndex, "addid");

            System.Drawing.Font sFont = new System.Drawing.Font(CommonBase.CNN.LabelFontName, CommonBase.CNN.LabelFontSize - 3);
            String LabelLang;
            if (LabelPrintLang == 1)
            {
                LabelLang = "zh-CHT";
            }
            else
            {
                LabelLang = "en-US";
            }
            int isnum = 0;
            foreach (DataRow dr in sRow)
            {
                isnum += 1;
                int iSpecialId;
                iSpecialId = System.Convert.ToInt32(dr["specialid"]);
                int iMethodId;
                iMethodId = System.Convert.ToInt32(dr["methodid"]);
                double dFee;
                dFee = System.Convert.ToDouble(dr["subfee"]);
                int iItem;
                iItem = System.Convert.ToInt32(dr["item"]);
                string strSpecial;
                strSpecial = "";
                CommonBase.CNN.getspecialname(iSpecialId, ref strSpecial, LabelLang);
                string strFee;
                if ((dFee * iItem) > 0)
                {
                    strFee = CommonBase.GlobalFunctions.StringFormat(dFee * iItem, "0.00");
                }
                else
                {
                    strFee = string.Empty;
                }
                string strFULLname;
                strFULLname = "   ";
                if (iItem > 1)
                {
                    strFULLname = CommonBase.CNN.getSpecialMethod(iMethodId, LabelPrintLang) + " " + iItem.ToString().Trim() + " " + strSpecial + " " + strFee;
                }
                else
                {
                    strFULLname = CommonBase.CNN.getSpecialMethod(iMethodId, LabelPrintLang) + " " + strSpecial + " " + strFee;
                }

                // Each line starts with A60 and a y position of 60 + (isnum + curri) × 30. For
                // example curri 2 with the first special gives 150. The full name is wrapped in
                // double quotes.
                sTemp1 += "A60," + (60 + (isnum + curri) * 30) + ",0,4,1,1,N,\"" + strFULLname + "\"" + Environment.NewLine;

            }
            inum = isnum;
            return sTemp1;
        }
		/// <summary>
		/// True only when the detail row exists in LabelOrderDetail and its Setlabel flag is set. A
		/// missing row gives false.
		/// </summary>
		private bool ToLabelPrint(int dindex)
		{
           DataRow dr;
			dr = LabelOrderDetail.Rows.Find(dindex);

			if (!Equals(dr, null) && CommonBase.CNN.GetBoolean(dr["Setlabel"]))
			{

				return true;
			}


			return false;
		}

        /// <summary>
        /// Same lookup as ToLabelPrint, reading the finished flag.
        /// </summary>
        private bool isDetailFinish(int dindex)
        {

            DataRow dr;
            dr = LabelOrderDetail.Rows.Find(dindex);

            if (!Equals(dr, null) && CommonBase.CNN.GetBoolean(dr["finished"]))
            {

                return true;
            }


            return false;
        }
        /// <summary>
        /// Same lookup, reading the deleted flag. A missing row counts as not voided.
        /// </summary>
        private bool isDetailVoided(int dindex)
        {

            DataRow dr;
            dr = LabelOrderDetail.Rows.Find(dindex);

            if (!Equals(dr, null) && CommonBase.CNN.GetBoolean(dr["deleted"]))
            {

                return true;
            }


            return false;
        }
	}

}

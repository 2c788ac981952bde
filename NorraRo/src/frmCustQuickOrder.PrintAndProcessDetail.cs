/*
 * Prints or reprints an order's tickets and keeps the form's order-detail rows consistent: adding
 * quick lines, answering state queries, summing non-discountable amounts, toggling tax, paging the
 * list, dropping empty lines, building combo rows and reloading a saved order.
 * OrderDetailDataTable holds the lines, keyed by their 1-based "indexs" value. SpecialDetailTable
 * rows attach to a line through DishIDindex, so removing or renumbering a line has to update its
 * specials too. Row 0 of CNN.ordertable is the order header that reloading fills and printing
 * reads. A print request runs in this order: the package method, an optional print-sequence
 * refresh, the doc-thread method, then one printer class.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;
using System.Data.OleDb;
using System.Net.NetworkInformation;
using Common;
using MySql.Data.MySqlClient;
using NorraRo.Properties;


namespace NorraRo
{
    public partial class frmCustQuickOrder : System.Windows.Forms.Form
    {
        #region Print
        /// <summary>
        /// Gives each order line a print sequence. It starts from the submenu entry for the line's
        /// dish and climbs at most two parent levels, stopping at the first entry whose parent is
        /// null or "0". A dish missing from the lookup, or any missing ancestor, gets 0. The lines
        /// that follow a combo title inherit the title's value.
        /// </summary>
        private void updatePrintSeqInformation()
        {
            MyDBC mydb = new MyDBC();

            System.Data.DataTable printseqtable = new System.Data.DataTable();

            // Each result row carries the menu category's printseq plus the dish's own
            // dishprintseq. UNION drops duplicate rows.
            string sqlQuery = "select sm.submenuid, sm.parentid, mc.printseq+sm.dishprintseq as printseq from submenu  sm, menucatagory  mc where '{0}' = '{0}' and sm.MenuCatagoryID = mc.MenuCatagoryID union select sm.submenuid, sm.parentid, mc.printseq+sm.dishprintseq as printseq from submenu  sm, submenu  sm2,menucatagory mc where '{0}' = '{0}' and sm.MenuCatagoryID = mc.MenuCatagoryID and sm.parentid = 0 and sm2.parentid = sm.submenuid and sm2.parentid != 0  union select sm.submenuid, sm.parentid, mc.printseq+sm.dishprintseq as printseq from submenu  sm, submenu  sm2, submenu  sm3, menucatagory  mc where '{0}' = '{0}' and sm.MenuCatagoryID = mc.MenuCatagoryID and sm.parentid = 0 and sm2.parentid = sm.submenuid and sm2.parentid = 0 and sm3.parentid =  sm2.submenuid and sm3.parentid !=0";

            mydb.TableFill(mydb.Mysqlconn, sqlQuery, ref printseqtable);

            DataTable dt = printseqtable;
            // Making submenuid the primary key is what lets Rows.Find below look up a dish or a
            // parent by id.
            DataColumn[] primaryKey = new DataColumn[1];
            primaryKey[0] = printseqtable.Columns["submenuid"];
            dt.PrimaryKey = primaryKey;

            DataRow printseqrow;
            string dishid;

            int i1;
            // i1 is also advanced inside the body when a combo title is met, so its sub-item rows
            // are skipped here instead of being looked up again.
            for (i1 = 0; i1 <= (OrderDetailDataTable.Rows.Count - 1); i1++)
            {
                printseqrow = OrderDetailDataTable.Rows[i1];
                dishid = Convert.ToString(printseqrow["DishID"]);

                DataRow selectedRow = printseqtable.Rows.Find(dishid);

                if (selectedRow == null)
                {
                    printseqrow["printseq"] = 0;
                    continue;
                }

                // A null or "0" parent means the dish is itself the top entry, so its own sequence
                // is used.
                if (selectedRow["parentID"] == DBNull.Value)
                {
                    printseqrow["printseq"] = selectedRow["printseq"];
                }
                else if (Convert.ToString(selectedRow["parentid"]) == "0")
                {
                    printseqrow["printseq"] = selectedRow["printseq"];
                }
                else
                {
                    string parentid1 = Convert.ToString(selectedRow["parentid"]);
                    DataRow selectedParentRow1 = printseqtable.Rows.Find(parentid1);

                    if (selectedParentRow1 == null)
                    {
                        printseqrow["printseq"] = 0;
                    }
                    else if (selectedParentRow1["parentID"] == DBNull.Value)
                    {
                        printseqrow["printseq"] = selectedParentRow1["printseq"];
                    }
                    else if (Convert.ToString(selectedParentRow1["parentid"]) == "0")
                    {
                        printseqrow["printseq"] = selectedParentRow1["printseq"];
                    }
                    else
                    {
                        // Third level: whatever parent this grandparent has, its own printseq is
                        // used, so deeper chains stop here.
                        string parentid2 = Convert.ToString(selectedParentRow1["parentID"]);
                        DataRow selectedParentRow2 = printseqtable.Rows.Find(parentid2);

                        if (selectedParentRow2 == null)
                        {
                            printseqrow["printseq"] = 0;
                        }
                        else if (selectedParentRow2["parentID"] == DBNull.Value)
                        {
                            printseqrow["printseq"] = selectedParentRow2["printseq"];
                        }
                        else if (Convert.ToString(selectedParentRow2["parentid"]) == "0")
                        {
                            printseqrow["printseq"] = selectedParentRow2["printseq"];
                        }
                        else
                        {
                            printseqrow["printseq"] = selectedParentRow2["printseq"];
                        }
                    }
                }

                // Example: a combo title at row 2 with ItemCount 3 copies its value into rows 3, 4
                // and 5, and the loop resumes at row 6. The bound on i1 stops the copy at the last
                // row of the table.
                int itemcount = 0;
                if (isComboDishTitle(dishid, ref itemcount))
                {
                    for (int i = 1; i <= itemcount && i1 + 1 < OrderDetailDataTable.Rows.Count; i++)
                    {
                        i1++;
                        OrderDetailDataTable.Rows[i1]["printseq"] = printseqrow["printseq"];
                    }
                }

            }

            mydb.Mysqlconn.Close();
            mydb.Mysqlconn.Dispose();
            mydb = null; 
        }

        /// <summary>
        /// Tells whether DishID is a combo title by filtering CNN.comboinfotable on menuid. When it
        /// is, countItem receives the first match's ItemCount. Otherwise countItem is left
        /// unchanged, so callers preset it (updatePrintSeqInformation passes 0).
        /// </summary>
        public bool isComboDishTitle(string DishID,ref int countItem)
        {
            bool returnvalue = false; 
            DataRow[] dr = CNN.comboinfotable.Select("menuid='" + DishID + "'");
            if (dr.Length > 0)
            {
                returnvalue = true;
                countItem =Convert.ToInt32( dr[0]["ItemCount"]);
            }
            else
            {
                returnvalue = false;
            }
            return returnvalue;
        }

        /// <summary>
        /// Builds the reprint request. The paid flag comes from the header's PayStatus and stays
        /// false when no header row is loaded. Print sequences are refreshed first only when both
        /// print-sequence flags are on.
        /// </summary>
        private void RePrintOrderPackage(bool isPrintAll)
        {
            bool ispaid = false;
            if (CNN.ordertable.Rows.Count != 0)
                ispaid = CNN.GetBoolean(CNN.ordertable.Rows[0]["PayStatus"]);
            PrintData printData = new PrintData();

            if (CNN.blnPrintSeq && CNN.blnHasPrintSeq)
            {
                updatePrintSeqInformation();
            }

            // The copy has AcceptChanges called on it, so its rows show as unchanged while the
            // live table keeps its row states.
            System.Data.DataTable dt = OrderDetailDataTable.Copy();
            dt.AcceptChanges();

            printData.IsOrderPaid = ispaid;
            printData.printDataTable = dt;
            printData.isPrintAll = isPrintAll;


            RePrintDocThread(printData);
        }

        /// <summary>
        /// Reprint counterpart of PrintDocThread. The rows to print come from GetPrintOrderDetail
        /// called with the inverse of isPrintAll, and the chosen printer's RprDoc is called instead
        /// of prDoc.
        /// </summary>
        protected void RePrintDocThread(object printData)
        {
            PrintData data = (PrintData)printData;

            bool IsOrderPaid = data.IsOrderPaid;


            System.Data.DataRow[] strdt;
            strdt = GetPrintOrderDetail(!data.isPrintAll);

            // Automatic party tip: the host and party features and auto-tip are all on, the guest
            // count reaches the configured party size, OrderType is 1, and no tip is set yet
            // (below 0.01). _Tip is then stored as a percentage, so a tiprate of 0.15 gives 15.
            if (CNN.boolConfig("IfNeedHostFunction") && CNN.boolConfig("DineInPartyFunction") && CNN.boolConfig("DineInPartyAutoTip") && this.numperson >= CNN.intConfig("DineInPartyNumberOfPeople") && this.OrderType == 1 && this._Tip < 0.01)
            {
                this._Tip = Convert.ToDouble(CNN.tiprate * 100.0);
            }

          

            // The printer path is chosen in priority order: the print queue station, but only on
            // the host; then direct ESC output; then the driver-based printer. All three receive
            // the same arguments. Every printer reads the order row, so with no order row there is
            // no ticket to print.
            if (CNN.ordertable.Rows.Count == 0) return;
            if (CNN.boolConfig("UsePrintQueue") && CNN.boolConfig("PrinterStation") && CNN.isHost)
            {

                PrinterStation print = new PrinterStation(strdt, CNN.ordertable.Rows[0], SpecialDetailTable, OrderID, cphone, caddr, ccity, czip, cname, dcharge, Discount, _Tip, IsOrderPaid, preAcctNo, preExpDate);
                print.discountPercentage = discountPercentage;
                print.RprDoc();
            }
            else if (CNN.boolConfig("ESCModePrinter"))
            {
                PrintNoDriver print = new PrintNoDriver(strdt, CNN.ordertable.Rows[0], SpecialDetailTable, OrderID, cphone, caddr, ccity, czip, cname, dcharge, Discount, _Tip, IsOrderPaid, preAcctNo, preExpDate);
                print.discountPercentage = discountPercentage;
                print.RprDoc();

            }
            else
            {
                PrintImplement print = new PrintImplement(strdt, CNN.ordertable.Rows[0], SpecialDetailTable, OrderID, cphone, caddr, ccity, czip, cname, dcharge, Discount, _Tip, IsOrderPaid, preAcctNo, preExpDate);
                print.discountPercentage = discountPercentage;
                print.RprDoc();
            }

        }

        /// <summary>
        /// Same steps as RePrintOrderPackage, except the detail copy keeps its row states, and it
        /// hands off to PrintDocThread.
        /// </summary>
        private void PrintOrderPackage(bool isPrintAll)
        {
            bool ispaid = false;
            if (CNN.ordertable.Rows.Count != 0)
                ispaid = CNN.GetBoolean(CNN.ordertable.Rows[0]["PayStatus"]);
            PrintData printData = new PrintData();

            if (CNN.blnPrintSeq && CNN.blnHasPrintSeq)
            {
                updatePrintSeqInformation();
            }

            System.Data.DataTable dt = OrderDetailDataTable.Copy();

            printData.IsOrderPaid = ispaid;
            printData.printDataTable = dt;
            printData.isPrintAll = isPrintAll;

            PrintDocThread(printData);
        }

        protected void PrintDocThread(object printData)
        {
            PrintData data = (PrintData)printData;

            bool IsOrderPaid = data.IsOrderPaid;


            System.Data.DataRow[] strdt;
            // When printing everything with SendAllNotFinish on, the parameterless
            // GetPrintOrderDetail overload is used. Every other case passes the inverse of
            // isPrintAll, as the reprint path does.
            if (data.isPrintAll && CNN.boolConfig("SendAllNotFinish"))
            {
                strdt = GetPrintOrderDetail();
             
            }
            else
            {
                strdt = GetPrintOrderDetail(!data.isPrintAll);
            }


            if (CNN.boolConfig("IfNeedHostFunction") && CNN.boolConfig("DineInPartyFunction") && CNN.boolConfig("DineInPartyAutoTip") && this.numperson >= CNN.intConfig("DineInPartyNumberOfPeople") && this.OrderType == 1 && this._Tip < 0.01)
            {
                this._Tip = Convert.ToDouble(CNN.tiprate * 100.0);
            }



            // Every printer reads the order row, so with no order row there is no ticket to print.
            if (CNN.ordertable.Rows.Count == 0) return;
            // Same printer priority as the reprint path: the print queue station only on the host,
            // then ESC mode, then the driver printer. Here each one's prDoc is called.
            if (CNN.boolConfig("UsePrintQueue") && CNN.boolConfig("PrinterStation") && CNN.isHost)
            {

                PrinterStation print = new PrinterStation(strdt, CNN.ordertable.Rows[0], SpecialDetailTable, OrderID, cphone, caddr, ccity, czip, cname, dcharge, Discount, _Tip, IsOrderPaid, preAcctNo, preExpDate);
                print.discountPercentage = discountPercentage;
                print.prDoc();
            }
            else if (CNN.boolConfig("ESCModePrinter"))
            {
                PrintNoDriver print = new PrintNoDriver(strdt, CNN.ordertable.Rows[0], SpecialDetailTable, OrderID, cphone, caddr, ccity, czip, cname, dcharge, Discount, _Tip, IsOrderPaid, preAcctNo, preExpDate);
                print.discountPercentage = discountPercentage;
                print.prDoc();

            }
            else
            {
                PrintImplement print = new PrintImplement(strdt, CNN.ordertable.Rows[0], SpecialDetailTable, OrderID, cphone, caddr, ccity, czip, cname, dcharge, Discount, _Tip, IsOrderPaid, preAcctNo, preExpDate);
                print.discountPercentage = discountPercentage;
                print.prDoc();
            }
        }
        #endregion

        #region Method for POS Help Windows
        /// <summary>
        /// Shows or hides the palShow help panel. No other state is touched.
        /// </summary>
        private void showMenu()
        {
            palShow.Visible = true;
        }




        private void hideMenu()
        {
            palShow.Visible = false;
        }
        #endregion


        #region opr Order Detail Data
        /// <summary>
        /// Appends a priced quick line with the fixed DishID "999999", quantity 1 and the given
        /// price. Its index is one past the indexs of the last row in the default view, or 1 when
        /// the view is empty. For example, a last row with indexs 4 gives 5. The method returns 1
        /// on every path.
        /// </summary>
        internal int AddQuickDish(double price)
        {
            DataView dv = OrderDetailDataTable.DefaultView;
            int index;
            if (dv.Count == 0)
            {
                index = 1;
            }
            else
            {
                DataRowView drv = dv[dv.Count - 1];
                int tm = Convert.ToInt32(drv["indexs"]);
                index = tm + 1;
            }

            DataRow newDR = OrderDetailDataTable.NewRow();
            // ClearFlag runs after NewRow but before the new row is filled or added, so only rows
            // already in the table are affected by it.
            ClearFlag();

            newDR["quantity"] = 1;
            newDR["indexs"] = index;
            newDR["OrderID"] = OrderID;
            newDR["DishID"] = "999999";
            newDR["fee"] = 0;
            newDR["dishprice"] = price;
            newDR["taxable"] = true;
            newDR["finished"] = false;
            newDR["deleted"] = false;
            newDR["clicked"] = true;
            newDR["freedish"] = false;
            newDR["printseq"] = false;

            // The row is committed at once with AcceptChanges, so later change tracking does not
            // see it as Added.
            OrderDetailDataTable.Rows.Add(newDR);
            OrderDetailDataTable.AcceptChanges();
            ShowList();
            this.Update();
            // The price goes to the customer display together with the current conclusion label
            // text.
            CNN.customerdisplay(price, lbconclusion.Text, "Dish Price");
            return 1;


        }

        #endregion
        private void ButtonQuickCasherInput_Click(object sender, EventArgs e)
        {


        }

        /// <summary>
        /// Returns true only when every row in the default view is finished, so an empty view gives
        /// true. All four queries below scan DefaultView, so any row filter on that view limits
        /// what they see.
        /// </summary>
        public bool IfFinished()
        {
            for (int i = 0; i <= (OrderDetailDataTable.DefaultView.Count - 1); i++)
            {
                if (!CNN.GetBoolean(OrderDetailDataTable.DefaultView[i]["finished"]))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// True as soon as any visible line is marked deleted. An empty view gives false.
        /// </summary>
        public bool IfNeedVoid()
        {
            for (int i = 0; i <= (OrderDetailDataTable.DefaultView.Count - 1); i++)
            {
                if (CNN.GetBoolean(OrderDetailDataTable.DefaultView[i]["deleted"]))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// True when a visible line is deleted and not yet flagged IsSendAll.
        /// </summary>
        public bool IfVoidSend()
        {
            for (int i = 0; i <= (OrderDetailDataTable.DefaultView.Count - 1); i++)
            {
                if (CNN.GetBoolean(OrderDetailDataTable.DefaultView[i]["deleted"]) && !CNN.GetBoolean(OrderDetailDataTable.DefaultView[i]["IsSendAll"]))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Counts the visible lines whose SplitID equals SubSplitID. It gives 0 when there are
        /// none.
        /// </summary>
        public int getDetailSplitNum(int SubSplitID)
        {
            int num = 0;
            for (int i = 0; i <= (OrderDetailDataTable.DefaultView.Count - 1); i++)
            {
                if (Convert.ToInt32(OrderDetailDataTable.DefaultView[i]["SplitID"]) == SubSplitID) num++;
            }
            return num;
        }

        private void lblDelievery_Click(object sender, EventArgs e)
        {

        }

        private void lblTipDel_Click(object sender, EventArgs e)
        {

        }

        private void lblDiscountNew_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Sums (dishprice + fee) × quantity over the lines whose menu category is listed in the
        /// comma-separated NotDiscountMenuCata setting. Deleted and free lines are skipped. For
        /// example, with the setting "3,7", a category-3 line priced 10 with fee 1.5 and quantity 2
        /// adds 23. An empty setting returns 0.
        /// </summary>
        private double getNotDiscountAmount(DataTable oddetailtb)
        {
            double returnvalue = 0.0;
            string catid = "";

            string NotDiscountMenuCata = CNN.config("NotDiscountMenuCata");
            if (NotDiscountMenuCata != "")
            {
                // The pieces are not trimmed, and isInArry compares them by exact string, so "3,
                // 7" would give " 7", which matches no category id.
                string[] DisCataArry = NotDiscountMenuCata.Split(",".ToCharArray());
                for (int i = 0; i < oddetailtb.Rows.Count; i++)
                {
                    catid = CNN.getmenucatid(oddetailtb.Rows[i]["DishID"].ToString()).ToString();
                    if (!(CNN.GetBoolean(oddetailtb.Rows[i]["deleted"]) || CNN.GetBoolean(oddetailtb.Rows[i]["freedish"])))
                    {
                        if (isInArry(DisCataArry, catid))
                        {
                            returnvalue += (Convert.ToDouble(oddetailtb.Rows[i]["dishprice"]) + Convert.ToDouble(oddetailtb.Rows[i]["fee"])) * Convert.ToDouble(oddetailtb.Rows[i]["quantity"]);
                        }

                    }
                }
            }
            return returnvalue;
        }

        /// <summary>
        /// Exact, case-sensitive linear search. An empty array returns false.
        /// </summary>
        private bool isInArry(string[] DisCata, string CataID)
        {
            for (int i = 0; i < DisCata.Length; i++)
            {
                if (DisCata[i] == CataID) return true;
            }
            return false;
        }

        private void lblTax_Click(object sender, EventArgs e)
        {
        }

        #region Method for menu command button

        /// <summary>
        /// The box means tax-exempt, so checking it clears taxable on every line and unchecking
        /// takes each line's flag again from the menu. Totals are then redrawn.
        /// </summary>
        private void chkPaytaxable_CheckedChanged(object sender, EventArgs e)
        {
            double price = 0;
            int spcat = 0;
            bool taxable = true;
            int nextcat = 0;
            bool Iscolor = false;
            bool IsAccounted = false;
            for (int i = 0; i < OrderDetailDataTable.Rows.Count; i++)
            {
                // Each line starts as not taxable. When the box is checked, short-circuiting skips
                // GetDishps entirely, so the line stays false.
                taxable = false;
                if (!chkPaytaxable.Checked && !GetDishps(OrderDetailDataTable.Rows[i]["DishID"].ToString(), OrderType, ref price, ref spcat, ref taxable, ref nextcat, ref Iscolor, ref IsAccounted))
                {
                    // When the box is unchecked, GetDishps fills taxable from the menu. If the
                    // dish lookup fails, the line falls back to taxable.
                    taxable = true;
                }
                OrderDetailDataTable.Rows[i]["taxable"] = taxable;
            }
            OrderDetailDataTable.AcceptChanges();
            ShowPrice();
        }


        #endregion

        #region method for navigate show list

        /// <summary>
        /// Moves the list start back one page, clamping at 0. The up button is disabled once the
        /// start is within iButtonNum of the top.
        /// </summary>
        private void bnUp_Click(object sender, EventArgs e)
        {
            iPnlistItemIndex2Show -= CurrPageButtonNum;
            if (iPnlistItemIndex2Show < 0) iPnlistItemIndex2Show = 0;
            if (iPnlistItemIndex2Show - iButtonNum <= 0)
            {
                bnUp.Enabled = false;
            }
            refreshPnlist();
        }

        private void bndn_Click(object sender, EventArgs e)
        {
            // Moves the list start forward one page, clamped to the last row index so it never
            // points past the table.
            iPnlistItemIndex2Show += CurrPageButtonNum;
            if (iPnlistItemIndex2Show > OrderDetailDataTable.Rows.Count - 1) iPnlistItemIndex2Show = OrderDetailDataTable.Rows.Count - 1;
            refreshPnlist();
        }

        #endregion

        #region Process OrderDetail

        #region static method

        #region Normal
        /// <summary>
        /// Removes zero-quantity lines (below 0.001) together with their specials, then renumbers
        /// indexs to 1..n. The new numbers are also written into each line's specials so the
        /// DishIDindex links keep pointing at the right line.
        /// </summary>
        private void ProcessDetail()
        {

            int index;
            double iquantity;
            bool ifClicked = false;
            int j = OrderDetailDataTable.Rows.Count - 1;
            // The walk runs from the bottom up, so removing row j never shifts the rows still to
            // be visited.
            for (j = OrderDetailDataTable.Rows.Count - 1; j > -1; j--)
            {
                index = Convert.ToInt32(OrderDetailDataTable.Rows[j]["indexs"]);

                iquantity = Convert.ToDouble(OrderDetailDataTable.Rows[j]["quantity"]);
                ifClicked = CNN.GetBoolean(OrderDetailDataTable.Rows[j]["finished"]);
                if (iquantity < 0.001)
                {
                    // The condition reduces to "new order (OrderID -1) or line not finished". A
                    // finished zero-quantity line on a saved order is kept.
                    if ((OrderID == -1) || !((OrderID == -1) | ifClicked))
                    {
                        index = Convert.ToInt32(OrderDetailDataTable.Rows[j]["indexs"]);
                        OrderDetailDataTable.Rows.Remove(OrderDetailDataTable.Rows[j]);
                        OrderDetailDataTable.AcceptChanges();
                        DataRow[] drs = SpecialDetailTable.Select("DishIDindex=" + index);
                        for (int i = 0; i <= (drs.Length - 1); i++)
                        {
                            drs[i].Delete();
                        }
                    }
                }
            }
            // Committing here makes the Delete calls above drop the special rows from the table.
            SpecialDetailTable.AcceptChanges();
            int oldindex;
            j = 0;
            // Example: surviving indexs 1, 3, 4 become 1, 2, 3, and specials linked to 3 and 4 are
            // moved to 2 and 3.
            for (j = 0; j < OrderDetailDataTable.Rows.Count; j++)
            {
                oldindex = Convert.ToInt32(OrderDetailDataTable.Rows[j]["indexs"]);
                if (oldindex != (j + 1))
                {
                    OrderDetailDataTable.Rows[j]["indexs"] = j + 1;
                    DataRow[] drs = SpecialDetailTable.Select("DishIDindex=" + oldindex);
                    for (int i = 0; i <= (drs.Length - 1); i++)
                    {
                        drs[i]["DishIDindex"] = j + 1;
                    }
                }
            }
            OrderDetailDataTable.AcceptChanges();
            SpecialDetailTable.AcceptChanges();
        }
        #endregion

        #region comb
        /// <summary>
        /// Walks the lines bottom up and collects the indexs of pending combo sub-items in the
        /// shared comboArray. That field is also read by UpdateRow, which uses its Count to choose
        /// the combo. When a run of sub-items ends, a combo row is created, or the title line above
        /// is rewritten into the matching combo. Any early return stops the whole walk and leaves
        /// comboArray as it stands.
        /// </summary>
        private void ProcessDetailComb()
        {
            string dishid = "";
            string dishname = "";
            int dishindex = 0;

            bool ismenu = false;
            bool isMenuComboSubitem = false;
            bool ifClicked = false;
            bool isvoided = false;
            int catid = 0;

            int sessionCuttentCatID = 0;
            int drlength = 0;
            drlength = OrderDetailDataTable.Rows.Count; // get # of records in the order

            // comboArray is shared form state, so it is cleared before the walk to keep earlier
            // runs out of the count.
            comboArray.Clear();
            int i;
            if ((drlength <= 0))
            {

                return;
            }
            for (i = (drlength - 1); i >= 0; i--)
            {
                dishid = OrderDetailDataTable.Rows[i]["DishID"].ToString();  // get record's dish id
                dishindex = Convert.ToInt32(OrderDetailDataTable.Rows[i]["indexs"]);  // get record's dish index #
                isvoided = CNN.GetBoolean(OrderDetailDataTable.Rows[i]["deleted"]);
                ifClicked = CNN.GetBoolean(OrderDetailDataTable.Rows[i]["finished"]);


                if (CNN.getDishName(dishid, ref dishname, ref ismenu, ref isMenuComboSubitem, ref catid))
                {
                    if (ismenu && isMenuComboSubitem)
                    {
                        // A finished or voided sub-item ends the run. Any sub-items already
                        // collected are turned into a new combo row inserted below this line,
                        // when a combo of that many sub-items exists.
                        if ((ifClicked | isvoided))
                        {
                            if (((comboArray.Count > 0)))
                            {
                                // AddNewRow is only called when a combo of this size and category
                                // exists. Comparing row counts confirms that a row was appended
                                // before data is shifted into it.
                                int rowsBefore = this.OrderDetailDataTable.Rows.Count;
                                if (CNN.comboinfotable.Select("itemcount=" + comboArray.Count + " and categoryid=" + sessionCuttentCatID + " and (categoryid<800 or menuid like '" + sessionCurrentComboDishID + "%')").Length > 0)
                                    this.AddNewRow(sessionCuttentCatID);
                                if (this.OrderDetailDataTable.Rows.Count > rowsBefore)
                                {
                                    this.MoveData(i);
                                    this.UpdateRow((i + 1), sessionCuttentCatID);
                                    // This marks the table's last row as clicked, which after the
                                    // shift is not necessarily the new combo row.
                                    this.OrderDetailDataTable.Rows[this.OrderDetailDataTable.Rows.Count - 1]["clicked"] = true;
                                }
                                this.ShowList();
                                comboArray.Clear();
                            }

                        }
                        else
                        {
                            // With a single-line order there is no run to end, so the combo is
                            // built at once. MoveData(0) copies row 0 into the appended row 1, and
                            // UpdateRow(0) then overwrites row 0 with the combo. This leaves the
                            // combo above the sub-item.
                            if (drlength == 1)
                            {
                                comboArray.Add(dishindex);
                                if (catid == 0)
                                {
                                    catid = CNN.getmenucatid(dishid);
                                }
                                this.AddNewRow(catid);
                                this.MoveData(i);
                                this.UpdateRow(0, catid);
                                this.OrderDetailDataTable.Rows[this.OrderDetailDataTable.Rows.Count - 1]["clicked"] = true;
                                this.ShowList();
                                comboArray.Clear();
                            }
                            else
                            {
                                comboArray.Add(dishindex);
                            }

                        }
                    }
                    else //end of menu sub item
                    {
                        // A row that is not a sub-item ends the run of sub-items collected below
                        // it.
                        if ((comboArray.Count > 0))
                        {
                            // A combo title row. It is rewritten in place into the combo whose
                            // itemcount equals the number of collected sub-items and whose
                            // category matches. The match must be below category 800, or its
                            // menuid must start with sessionCurrentComboDishID.
                            if (!ismenu && isMenuComboSubitem)
                            {
                                //start of process menu dish
                                if (comboArray.Count == 0)                    //no sub item
                                {
                                    return;
                                }
                                if (sessionCuttentCatID == 0)
                                {
                                    sessionCuttentCatID = CNN.getmenucatid(dishid);
                                }

                                DataRow[] drs = CNN.comboinfotable.Select("itemcount=" + comboArray.Count + " and categoryid=" + sessionCuttentCatID + "  and (categoryid<800 or  menuid like '" + sessionCurrentComboDishID + "%')");

                                if ((drs.Length == 0))
                                {
                                    return;
                                }
                                // The title dish must contain sessionCurrentComboDishID unless the
                                // matched combo's category is below 800. Otherwise the walk stops
                                // and the title is left as it is.
                                if (!(dishid.Contains(sessionCurrentComboDishID) || (Convert.ToInt32(drs[0]["categoryid"]) < 800)))
                                {
                                    return;
                                }
                                string tmpDishID = drs[0]["menuid"].ToString();
                                this.updateComboItem(dishindex, tmpDishID);
                                this.ShowList();
                                comboArray.Clear();
                            }
                            else
                            {
                                // Any other row ending a run of one sub-item gets a new combo row
                                // inserted below it. This path does not check that a matching
                                // combo exists first.
                                if (comboArray.Count < 2)
                                {
                                    int rowsBefore = this.OrderDetailDataTable.Rows.Count;
                                    this.AddNewRow(sessionCuttentCatID);
                                    if (this.OrderDetailDataTable.Rows.Count > rowsBefore)
                                    {
                                        this.MoveData(i);
                                        this.UpdateRow((i + 1), sessionCuttentCatID);
                                        this.OrderDetailDataTable.Rows[this.OrderDetailDataTable.Rows.Count - 1]["clicked"] = true;
                                    }
                                    this.ShowList();
                                    comboArray.Clear();
                                }
                            }
                        }
                        else
                        {
                            // A title row with no sub-items below it that is neither voided nor
                            // finished is removed, along with its specials. Removing row i is safe
                            // because the walk only moves upward from here.
                            if (!ismenu && (isMenuComboSubitem != false && !(isvoided)) && !ifClicked)
                            {
                                RemoveSpecial(dishindex);
                                OrderDetailDataTable.Rows.Remove(OrderDetailDataTable.Rows[i]);
                                OrderDetailDataTable.AcceptChanges();
                                comboArray.Clear();
                            }

                        }
                    }
                    if (ismenu && isMenuComboSubitem)
                    {
                        // The category recorded here comes from the sub-item just processed. A row
                        // reached later, higher in the table, therefore uses the category of the
                        // nearest sub-item below it.
                        sessionCuttentCatID = catid;
                    }


                }
            }

        }

        /// <summary>
        /// Shifts the values of rows i..n-2 down one position, walking from the bottom so nothing
        /// is overwritten before it is copied. This duplicates row i into row i+1. Example: with 6
        /// rows and i = 2, rows 5, 4 and 3 take the values of rows 4, 3 and 2. indexs, IsColor and
        /// IsAccounted are not shifted, so each position keeps its own values for them.
        /// </summary>
        private void MoveData(int i)
        {
            for (int j = (OrderDetailDataTable.Rows.Count - 1); j > (i + 1 - 1); j--)
            {
                OrderDetailDataTable.Rows[j]["quantity"] = OrderDetailDataTable.Rows[j - 1]["quantity"];
                OrderDetailDataTable.Rows[j]["OrderID"] = OrderDetailDataTable.Rows[j - 1]["OrderID"];
                OrderDetailDataTable.Rows[j]["DishID"] = OrderDetailDataTable.Rows[j - 1]["DishID"];
                OrderDetailDataTable.Rows[j]["fee"] = OrderDetailDataTable.Rows[j - 1]["fee"];
                OrderDetailDataTable.Rows[j]["dishprice"] = OrderDetailDataTable.Rows[j - 1]["dishprice"];
                OrderDetailDataTable.Rows[j]["printtime"] = OrderDetailDataTable.Rows[j - 1]["printtime"];
                OrderDetailDataTable.Rows[j]["taxable"] = OrderDetailDataTable.Rows[j - 1]["taxable"];
                OrderDetailDataTable.Rows[j]["finished"] = OrderDetailDataTable.Rows[j - 1]["finished"];
                OrderDetailDataTable.Rows[j]["deleted"] = OrderDetailDataTable.Rows[j - 1]["deleted"];
                OrderDetailDataTable.Rows[j]["clicked"] = OrderDetailDataTable.Rows[j - 1]["clicked"];
                OrderDetailDataTable.Rows[j]["freedish"] = OrderDetailDataTable.Rows[j - 1]["freedish"];
                OrderDetailDataTable.Rows[j]["printseq"] = OrderDetailDataTable.Rows[j - 1]["printseq"];
                OrderDetailDataTable.Rows[j]["SplitID"] = OrderDetailDataTable.Rows[j - 1]["SplitID"];
                OrderDetailDataTable.Rows[j]["SplitTag"] = OrderDetailDataTable.Rows[j - 1]["SplitTag"];
            }
            OrderDetailDataTable.AcceptChanges();
        }

        /// <summary>
        /// Fills row i with the combo whose itemcount equals comboArray.Count for category catID,
        /// priced and flagged through GetDishps. The row gets quantity 1, or the scale weight for
        /// scale items. Split fields are reset to 0.
        /// </summary>
        private void UpdateRow(int i, int catID)
        {
            double dishprice = 0;
            int dishindex = 0;
            bool taxable = false;
            int quantity = 0;
            bool finished = false;
            int dishPrintSeq = 0;

            bool isDeleted = false;
            bool isFreeDish = false;
            int categoryPrintSeq = 0;

            bool isColor = false;
            bool isAccounted = false;
            bool isForCancel = false;

            string dishid = "";
            string dishname = "";

            DataRow[] drs = CNN.comboinfotable.Select("itemcount=" + comboArray.Count + " and categoryid=" + catID + " and (categoryid<800 or menuid like '" + sessionCurrentComboDishID + "%')");
            try
            {
                // With no matching combo, drs[0] throws and the exception is swallowed. dishid
                // then stays empty, and GetDishps decides whether the method returns early.
                dishid = drs[0]["menuid"].ToString();
            }
            catch { }

            bool blnTmp = GetDishps(dishid, OrderType, ref dishprice, ref dishindex, ref taxable, ref quantity, ref isDeleted, ref finished, ref isFreeDish, ref isForCancel, ref dishPrintSeq, ref categoryPrintSeq, ref isColor, ref isAccounted, ref currentDishPrintSeq);

            if (!blnTmp)
            {
                return;
            }

            dishname = CNN.get_DishDesc(dishid);
            if (CNN.IsScaleItem(dishname))
            {
                double tempWeight = 0;
                CNN.GetScaleWeight(iScaleInterval);
                tempWeight = CNN.DScaleWeight;
                // A zero scale reading returns before any column is written, leaving the row as
                // MoveData left it.
                if (tempWeight == 0) return;
                OrderDetailDataTable.Rows[i]["quantity"] = tempWeight;
            }
            else
            {
                OrderDetailDataTable.Rows[i]["quantity"] = 1;
            }
            OrderDetailDataTable.Rows[i]["OrderID"] = OrderID;
            OrderDetailDataTable.Rows[i]["DishID"] = dishid;
            OrderDetailDataTable.Rows[i]["fee"] = 0;
            OrderDetailDataTable.Rows[i]["dishprice"] = dishprice;
            OrderDetailDataTable.Rows[i]["taxable"] = taxable;
            OrderDetailDataTable.Rows[i]["finished"] = false;
            OrderDetailDataTable.Rows[i]["deleted"] = false;
            OrderDetailDataTable.Rows[i]["clicked"] = false;
            OrderDetailDataTable.Rows[i]["freedish"] = false;

            // The sum uses the form's current category and dish sequence fields.
            // currentDishPrintSeq was just refreshed by the GetDishps call above.
            OrderDetailDataTable.Rows[i]["printseq"] = currentCategoryPrintSeq + currentDishPrintSeq; 
            OrderDetailDataTable.Rows[i]["IsColor"] = isColor;
            OrderDetailDataTable.Rows[i]["IsAccounted"] = isAccounted;
            OrderDetailDataTable.Rows[i]["SplitID"] = 0;
            OrderDetailDataTable.Rows[i]["SplitTag"] = 0;
            OrderDetailDataTable.AcceptChanges();
        }

        /// <summary>
        /// Drops every special attached to the line, then recalculates that line's fee through
        /// RecaculateFee. The fee it returns is discarded here.
        /// </summary>
        private void RemoveSpecial(int dishindex)
        {
            DataRow[] drs = SpecialDetailTable.Select("DishIDindex=" + dishindex);
            for (int i = 0; i <= (drs.Length - 1); i++)
            {
                SpecialDetailTable.Rows.Remove(drs[i]);
                SpecialDetailTable.AcceptChanges();
            }
            double fee = 0;
            RecaculateFee(dishindex, ref fee);
        }

        /// <summary>
        /// Rewrites the title line found by comboIndex into the given combo menu item. Rows.Find
        /// matches comboIndex against the table's primary key. The finished and clicked flags are
        /// left as they were. The combo's quantity is then pushed to the sub-items that follow.
        /// </summary>
        private void updateComboItem(int comboIndex, string menuid)
        {
            double dishprice = 0;
            int dishindex = 0;
            bool taxable = false;
            int quantity = 0;

            bool isColor = false;
            bool isAccounted = false;


            bool blnTmp = GetDishps(menuid, OrderType, ref dishprice, ref dishindex, ref taxable, ref quantity, ref isColor, ref isAccounted);
            if (!blnTmp)
            {
                return;
            }

            DataRow dr = OrderDetailDataTable.Rows.Find(comboIndex);

            dr["indexs"] = comboIndex;
            dr["OrderID"] = OrderID;
            dr["DishID"] = menuid;
            dr["fee"] = 0;
            dr["dishprice"] = dishprice;
            dr["taxable"] = taxable;

            dr["deleted"] = false;
            dr["freedish"] = false;
            dr["printseq"] = currentCategoryPrintSeq + currentDishPrintSeq;

            dr["IsColor"] = isColor;
            dr["isAccounted"] = isAccounted;
            OrderDetailDataTable.AcceptChanges();
            UpdateQtySubItem(comboIndex);


        }

        /// <summary>
        /// Finds the title line's quantity, then copies it to each later line that is a sub-item,
        /// stopping at the first line that is not. For example, a title at index 4 with quantity 2
        /// gives its sub-items at 5 and 6 quantity 2, and index 7 being a plain dish ends the loop.
        /// The quantity is only picked up if the title row appears earlier in the view than its
        /// sub-items.
        /// </summary>
        private void UpdateQtySubItem(int dishIndex)
        {
            bool ismenu = false;
            string dishid = "";
            string dishname = "";
            bool isMenuComboSubitem = false;
            double quantity = 0;
            int cnt;
            for (cnt = 0; cnt <= (OrderDetailDataTable.DefaultView.Count - 1); cnt++)
            {
                DataRowView drv = OrderDetailDataTable.DefaultView[cnt];
                //update menu itemquantity
                if (Convert.ToInt32(drv["indexs"]) == dishIndex)
                {
                    quantity = Convert.ToDouble(drv["quantity"]);
                }
                if (Convert.ToInt32(drv["indexs"]) > dishIndex)
                {
                    dishid = drv["DishID"].ToString();
                    // Lines whose dish lookup fails are skipped without stopping the scan.
                    if (CNN.getDishName(dishid, ref dishname, ref ismenu, ref isMenuComboSubitem))
                    {
                        if (ismenu && isMenuComboSubitem)
                        {
                            drv["quantity"] = quantity;
                        }
                        else
                        {
                            return;
                        }

                    }
                }
            }
        }

        #endregion

        #endregion

        #region method
        /// <summary>
        /// Marks the order void and records the current admin as operator, using a connection that
        /// is closed and disposed right after the update.
        /// </summary>
        private void SaveOperateIDforDeleDish(int OrderID)
        {
            MyDBC sqlDB = new MyDBC();
            string sql;
            sql = "update  orders set orderisvoid = 1,OperaterID =" + CNN.adminID + "  where orderID=" + OrderID;
            sqlDB.UpdateDB(sqlDB.Mysqlconn, sql);
            sqlDB.Mysqlconn.Close();
            sqlDB.Mysqlconn.Dispose();
            sqlDB = null;
        }
        #endregion

        #endregion


        #region Prometheus - Guest
        private void GetInfo()
        {
            if (this.OrderType == 1 || this.OrderType == 4)
            {
            }
            // Shows name, phone and address in the info label and hides the customer picture. This
            // happens when a phone number is known, or otherwise when a customer id is set. When
            // neither holds, the label keeps its current text.
            if (cphone != "")
            {
                lbinfo.Text = cname + Common.Globals.CRLF + "(" + cphone + ")" + Common.Globals.CRLF + caddr;
                lbinfo.Font = CustomerFont;
                pictCustomer.Visible = false;
            }
            else
            {
                if (cid != -1)
                {
                    lbinfo.Text = cname + Common.Globals.CRLF + "(" + cphone + ")" + Common.Globals.CRLF + caddr;
                    lbinfo.Font = CustomerFont;
                    pictCustomer.Visible = false;
                }
            }

        }
        #endregion


        /// <summary>
        /// Both the button and the label minimize the form.
        /// </summary>
        private void btMini_Click(object sender, EventArgs e)
        {
            this.WindowState = FormWindowState.Minimized;
        }

        private void lbMini_Click(object sender, EventArgs e)
        {
            this.WindowState = FormWindowState.Minimized;
        }

        /// <summary>
        /// Reloads the current order from the database. It refreshes the header fields, split
        /// state, detail lines, tax box, customer data and specials. Split state is reset first, so
        /// an order with no header row still ends up with consistent defaults.
        /// </summary>
        private void ReLoadOrder()
        {
            splitMode = "";
            splitFrom = "";
            splitNum = 1;
            bool blnSubmitCmt = false;
            bool processed = false;
            // The header table is replaced globally on CNN, so the printing methods above read
            // this row afterwards.
            CNN.ordertable = GlobalFunctions.GetOrderInfoAndLock(OrderID, this, ref processed, ref blnSubmitCmt);
            if (CNN.ordertable.Rows.Count > 0)
            {
                this.OrderType = Convert.ToInt32(CNN.ordertable.Rows[0]["Ordertype"]);
                cid = Convert.ToInt32(CNN.ordertable.Rows[0]["customerid"]);
                this.WaiterID = Convert.ToInt32(CNN.ordertable.Rows[0]["WaiterID"]);
                this.TodaysID = Convert.ToInt32(CNN.ordertable.Rows[0]["TodaysID"]);
                this.Discount = Convert.ToDouble(CNN.ordertable.Rows[0]["Discount"]);
                this.dcharge = Convert.ToDouble(CNN.ordertable.Rows[0]["dcharge"]);
                this._Tip = Convert.ToDouble(CNN.ordertable.Rows[0]["tipRateBeforePay"]);
                this.dGratuity = Convert.ToDouble(CNN.ordertable.Rows[0]["Gratuity"]);
                this.OrderTime = Convert.ToDateTime(CNN.ordertable.Rows[0]["TimStamp"]);
                this.lbWaiter.Text = CNN.getWaiterName(this.WaiterID);
                TablesID = CNN.ordertable.Rows[0]["tables"].ToString().Trim();
                this.oldTablesID = TablesID;

                this.numperson = Convert.ToInt32(CNN.ordertable.Rows[0]["numperson"]);
                this.oldnumperson = this.numperson;
                // isNewCustomer is read through GetBoolean from the CustName column.
                this.isNewCustomer = CNN.GetBoolean(CNN.ordertable.Rows[0]["CustName"]);

            }

            splitMode = CNN.SplitMode(OrderID);
            splitFrom = CNN.SplitFrom(OrderID);
            // An order that was not split from another counts as its own split source. splitNum is
            // one more than the source's current split count.
            if (splitFrom == "") splitFrom = OrderID.ToString();
            splitNum = CNN.SplitNum(Convert.ToInt32(splitFrom)) + 1;

            GetOrderDetailInfo();
            // A new order keeps the current tax-exempt box. A saved order takes the inverse of its
            // stored taxable flag, when its row was loaded.
            if (OrderID != -1 && CNN.ordertable.Rows.Count > 0)
            {
                chkPaytaxable.Checked = !CNN.GetBoolean(CNN.ordertable.Rows[0]["taxable"]);
            }
            // cid is passed by reference, so it may change here. The GetInfo call that follows
            // depends on its value afterwards.
            CNN.GetCustomerInfo(ref cid, ref  cphone, ref cnote, ref cnote2, ref  caddr, ref  ccity, ref  czip, ref cname, ref dchargeamount);

            if (cid != -1) GetInfo();
            CNN.GetSpecialDetailInfo(OrderID, ref SpecialDetailTable);
            // A split order with no specials of its own, in split mode "1", takes its specials
            // from the order it was split from.
            if (SpecialDetailTable.Rows.Count == 0 && splitMode == "1")
            {
                CNN.GetSpecialDetailInfo(Convert.ToInt32(splitFrom), ref SpecialDetailTable);
            }
        }

    }
}

/*
 * Handles the order form's discount, tax toggle, list paging and order-detail cleanup, all working
 * on the shared OrderDetailDataTable and SpecialDetailTable. The two tables are linked by a detail
 * row's indexs value and a special row's DishIDindex, so any step that removes or renumbers detail
 * rows has to update the special rows the same way. The discount handler produces Discount and
 * DiscountPerncent, and reCountDiscount later rebuilds Discount from that percent. ProcessDetail
 * drops zero-quantity rows and renumbers indexs to 1..n. ProcessDetailComb uses comboArray to
 * group combo item rows under a combo header row, inserting header rows through AddNewRow,
 * MoveData and UpdateRow.
 */
#region

using System;
using System.Data;
using System.Windows.Forms;
using Common;

#endregion

namespace NorraRo
{
    public partial class frmSetOrder : Form
    {
        /// <summary>
        /// Runs the whole discount flow. It checks the config switches, the paid lock and the
        /// manager login, then opens frmDiscount on a base amount and turns the entry into a
        /// discount amount. That amount is rejected if it exceeds what is still owed; otherwise it
        /// becomes Discount and the totals and unpaid amount are refreshed.
        /// </summary>
        private void lblDiscountNew_Click(object sender, EventArgs e)
        {
            // Manual discount entry is off when DisableDiscount is set or when an automatic
            // percent above zero is configured.
            if (CNN.boolConfig("DisableDiscount")) return;
            if (CNN.intConfig("OrderAutoDiscountPercent") > 0) return;
            palListEd.Visible = false;
            if(!CNN.boolConfig("SpecialPanlNotAutoHide"))
            plSpecialEdit.Visible = false;
            // Only a saved order (OrderID above zero) is checked for paid status, read from row 0
            // of CNN.ordertable; a paid order cannot take a discount.
            if (OrderID > 0)
            {
                bool firsttime = CNN.GetBoolean(CNN.ordertable.Rows[0]["PayStatus"]);
                if (firsttime)
                {
                        frmShowMess frmShowMess = new frmShowMess("This Order is Paided!", 5);
                        frmShowMess.ShowDialog();
                        frmShowMess.Dispose();
                        return;
                }

            }
            if (!CNN.boolConfig("MenuMultiSelect"))
                MultiSelect = false;

            if (CNN.boolConfig("ManagerToDiscount"))
                {
                    if (!LoginLib.SuperLogin())
                        return;
                }
            // Records whether the cashier had typed an amount different from the unpaid total.
            // setUnpaid later overwrites txtinput, so this flag lets the typed amount be put back.
            // Example: unpaid 50.00 and input 20 gives setPaymoney true.
            string paymoney = txtinput.Text;
            bool setPaymoney = !(Convert.ToDouble(paymoney) == Convert.ToDouble(txtUnPaid.Text));
            // Value of the items in categories excluded from discount, taken from the
            // NotDiscountMenuCata config.
            double NotDiscountAmount= getNotDiscountAmount(OrderDetailDataTable);

            var frmDiscount = new frmDiscount();
            frmDiscount.value = lblDiscountNew.Text;
            // Sets the base the dialog works from. With IsTaxAfterDiscount the whole PayableSum is
            // used; otherwise the excluded items are taken out first. Example: PayableSum 100 with
            // 30 excluded gives a base of 70.
            if (CNN.boolConfig("IsTaxAfterDiscount"))
            {
                frmDiscount.totalAmount = PayableSum;
            }
            else
            {
            frmDiscount.totalAmount = PayableSum - NotDiscountAmount;
            }
            frmDiscount.ShowDialog();
            if (frmDiscount.status)
            {
                EditSuatu = true;
                string value = frmDiscount.value.Trim();
                // An empty entry counts as zero.
                double dvalue = value == "" ? 0 : Convert.ToDouble(value);
                double disvalue;
                // disvalue is always a percent and is used only for the manager threshold check.
                // Example: 10 off a base of 80 gives 12.5.
                if (frmDiscount.ByAmount)
                    disvalue = (dvalue / frmDiscount.totalAmount) * 100;
                else
                    disvalue = dvalue;

               
                // When ManagerToDiscount is on, the login was already required before the dialog
                // opened, so the threshold only applies otherwise. A MorePercentDiscountManager of
                // zero or less turns the check off; otherwise a percent at or above it needs a
                // manager login.
                if (CNN.boolConfig("ManagerToDiscount")==false)
                {
                    if (CNN.doubConfig("MorePercentDiscountManager") > 0 && CNN.doubConfig("MorePercentDiscountManager") <= disvalue)
                        if (!LoginLib.SuperLogin())
                            return;
                }

                
                double discountValue;
                // In amount mode the entry itself is the discount, and IsAddUp adds it to the
                // Discount already on the order.
                if (frmDiscount.ByAmount)
                {
                    discountValue = dvalue;
                    if (frmDiscount.IsAddUp)
                        discountValue += Discount;
                    // A zero amount with EnableAutoPercentDiscount clears the stored percent, so
                    // reCountDiscount stops rebuilding a percent discount. The zero is written to
                    // the orders row only when the order exists in the database (OrderID not -1).
                    if (discountValue == 0 && CNN.boolConfig("EnableAutoPercentDiscount"))
                    {
                        DiscountPerncent = 0;

                        if (OrderID != -1)
                        {
                            var thisconn = new MyDBC();
                            string strSql = "update  orders set DiscountPerncent=" + DiscountPerncent +
                                            " where OrderID= " + OrderID;

                            thisconn.UpdateDB(thisconn.Mysqlconn, strSql);
                            thisconn.Mysqlconn.Close();
                            thisconn.Mysqlconn.Dispose();
                            thisconn = null;
                        }
                    }
                }
                else
                {
                    // In percent mode the discount is a share of the base. Example: base 80 at 10
                    // gives 8. With IsAddUp the percent applies only to what remains after the
                    // existing discount: existing 5, base 80, 10 percent gives 5 + 75*0.1 = 12.5.
                    discountValue = frmDiscount.totalAmount*dvalue/100;
                    if (frmDiscount.IsAddUp)
                        discountValue = Discount + (frmDiscount.totalAmount - Discount)*dvalue/100;
                    if (CNN.boolConfig("EnableAutoPercentDiscount"))
                    {
                        // DiscountPerncent is stored as a fraction (10 becomes 0.1) because
                        // reCountDiscount multiplies a base amount by it directly.
                        DiscountPerncent = dvalue/100;

                        if (OrderID != -1)
                        {
                            var thisconn = new MyDBC();
                            string strSql = "update  orders set DiscountPerncent=" + DiscountPerncent +
                                            " where OrderID= " + OrderID;

                            thisconn.UpdateDB(thisconn.Mysqlconn, strSql);
                            thisconn.Mysqlconn.Close();
                            thisconn.Mysqlconn.Dispose();
                            thisconn = null;
                        }
                    }
                }
                // A zero order discount also clears every item-level discount. A row whose
                // assignment throws is skipped, and the list is then redrawn.
                if(discountValue ==0)
                {
                    // Reset discount in item list when discount is 0
                    for (int n = 0; n < OrderDetailDataTable.Rows.Count; n++)
                    {
                        try
                        {
                            OrderDetailDataTable.Rows[n]["discount"] = 0;
                        }
                        catch
                        {
                        }

                    }
                    refreshPnlist();
                }
                // Nothing past this point runs when the discount is unchanged.
                if (Discount != discountValue)
                {
                    if (OrderID>0)
                    {
                        double paid = CNN.getOrderPaidAmount(OrderID);
                        // The discount may not exceed the order total in lbconclusion minus the
                        // amount already paid. Example: total 60 with 50 paid leaves 10, so a 15
                        // discount is refused with a message naming 10.00. When nothing is left to
                        // pay, the zero-total message is shown instead.
                        if ((Convert.ToDouble(lbconclusion.Text) - paid) < (discountValue))
                        {
                            if ((Convert.ToDouble(lbconclusion.Text) - paid) > 0)
                            {
                                var frmShowMess = new frmShowMess(
                                    "Can NOT Discount,It MUST Less then " + (Convert.ToDouble(lbconclusion.Text) - paid).StringFormat("0.00") + " !", 5);
                                frmShowMess.ShowDialog();
                                frmShowMess.Dispose();
                            }
                            else
                            {
                                var frmShowMess = new frmShowMess("Can NOT Discount for 0 Total.", 5);
                                frmShowMess.ShowDialog();
                                frmShowMess.Dispose();
                            }
                            return;
                        }
                    }
                    // Unless PackageCkeckPrintDishDiscount is set, the order-level discount
                    // replaces any per-dish discounts, which are zeroed and committed.
                    if (!CNN.boolConfig("PackageCkeckPrintDishDiscount"))
                    {
                        foreach (System.Data.DataRow dr in OrderDetailDataTable.Rows)
                        {
                            dr["discount"] = 0.0;
                        }
                        OrderDetailDataTable.AcceptChanges();
                    }
                    Discount = discountValue;

                    // setUnpaid reads lbconclusion.Text and, while the pay panel is visible,
                    // resets txtinput to the new unpaid amount. The discount is also sent to the
                    // customer display.
                    ShowPrice();
                    setUnpaid();
                    CNN.customerdisplay(Discount, lbconclusion.Text.Trim(), "Discount");
                        if (setPaymoney)
                    {
                        // Puts the earlier typed amount back when paymenttype is below 5 or when
                        // that amount is still below the new unpaid total. Example: typed 20 with
                        // new unpaid 45.00 restores 20.
                        if (paymenttype < 5 || (Convert.ToDouble(paymoney) < Convert.ToDouble(txtUnPaid.Text)))
                        {
                            txtinput.Text = paymoney;
                        }
                    }

                }

            }
            // Disposes the dialog on the paths that reach the end of the method.
            frmDiscount.Dispose();
        }

        /// <summary>
        /// Rebuilds Discount after the detail rows change. It first sums the per-item discounts.
        /// With EnableAutoPercentDiscount and an existing order discount, it recomputes Discount
        /// from the stored DiscountPerncent. The item sum is used only when no order-level discount
        /// is left.
        /// </summary>
        private void reCountDiscount()
        {
            double tempdis = 0;
            for (int i = 0; i < OrderDetailDataTable.Rows.Count; i++)
            {
                try
                {
                    // Item discounts that cannot be converted to a number are skipped by the empty
                    // catch.
                    tempdis += Convert.ToDouble(OrderDetailDataTable.Rows[i]["discount"]);
                }
                catch
                {
                }
            }

            if (CNN.boolConfig("EnableAutoPercentDiscount") && Discount > 0)
            {
                DataView dv = OrderDetailDataTable.DefaultView;
                double noTaxable = 0;
                double tax = 0;
                // caculateorderfee fills noTaxable through ref, and that value is the base the
                // stored percent is applied to.
                double total = CNN.caculateorderfee(dv, ref noTaxable, ref tax);
                double reduveOfNoDiscount = getNotDiscountAmount(OrderDetailDataTable);

                // Example: noTaxable 100 at 0.1 gives 10. Without IsTaxAfterDiscount the 30 of
                // excluded items are taken off first, giving (100-30)*0.1 = 7.
                if (CNN.boolConfig("IsTaxAfterDiscount"))
                {
                    Discount = noTaxable * DiscountPerncent;
                }
                else
                {
                    Discount = (noTaxable - reduveOfNoDiscount) * DiscountPerncent;
                }
            }
            // Item-level discounts become the order discount only when no order discount exists.
            // Example: two items discounted 2 and 3 with Discount 0 gives 5.
            if (Discount==0 && tempdis>0 )
                Discount = tempdis;
            
        }

        /// <summary>
        /// Cal the no discount dish price
        /// </summary>
        /// <returns></returns>
        private double getNotDiscountAmount(DataTable oddetailtb)
        {
            // Returns 0 without scanning when NotDiscountMenuCata is empty. Otherwise that setting
            // is read as a comma-separated list of category ids, and each row's category from
            // getmenucatid is compared to it as a string.
            double NotDiscountAmount = 0;
            string strDishId = "";
            if (CNN.config("NotDiscountMenuCata") != "")
            {
                string[] DisCata = CNN.config("NotDiscountMenuCata").Split(",".ToCharArray());
                for (int i = 0; i < oddetailtb.Rows.Count; i++)
                {
                    strDishId = CNN.getmenucatid(Convert.ToString(oddetailtb.Rows[i]["DishID"])).ToString();
                    // Deleted and free rows never count toward the excluded amount.
                    if (!CNN.GetBoolean(oddetailtb.Rows[i]["deleted"])
                        && !CNN.GetBoolean(oddetailtb.Rows[i]["freedish"]))
                        if (isInArry(DisCata, strDishId))
                        {
                            // A row adds (price + fee) * quantity. Example: price 8, fee 1 and
                            // quantity 2 add 18.
                            NotDiscountAmount += (Convert.ToDouble(oddetailtb.Rows[i]["dishprice"]) +
                                                  Convert.ToDouble(oddetailtb.Rows[i]["fee"])) *
                                                 Convert.ToDouble(oddetailtb.Rows[i]["quantity"]);
                        }
                }
                return NotDiscountAmount;
            }
            else
            {
                return 0;
            }
        }
        /// <summary>
        /// Exact, case-sensitive string match against each entry. An empty array returns false.
        /// </summary>
        private bool isInArry(string[] DisCata, string CataID)
        {
            for (int i = 0; i < DisCata.Length; i++)
                if (DisCata[i] == CataID)
                    return true;
            return false;
        }

        /// <summary>
        /// Toggles the tax-exempt checkbox unless the order is paid and PaidedOrderNotModify is
        /// set. The toggle fires chkPaytaxable_CheckedChanged, which redoes every row's taxable
        /// flag.
        /// </summary>
        private void lblTax_Click(object sender, EventArgs e)
        {
            if (OrderID > 0)
            {
                if (CNN.GetBoolean(CNN.ordertable.Rows[0]["PayStatus"]) && CNN.boolConfig("PaidedOrderNotModify"))
                {
                    
                        frmShowMess frmShowMess = new frmShowMess("This Order is Paided!", 5);
                        frmShowMess.ShowDialog();
                        frmShowMess.Dispose();
                        return;
                    
                }
            }
            chkPaytaxable.Checked = !chkPaytaxable.Checked;
            EditSuatu = true;
        }
        /// <summary>
        /// Hides the edit panels and recalculates the unpaid amount, but only while the pay panel
        /// is shown. Example: total 45.5 with 20 paid writes "25.50" into both txtUnPaid and
        /// txtinput.
        /// </summary>
        private void setUnpaid()
        {

            palListEd.Visible = false;
            if(!CNN.boolConfig("SpecialPanlNotAutoHide"))
            plSpecialEdit.Visible = false;

            if (!CNN.boolConfig("MenuMultiSelect"))
                MultiSelect = false;

            if (palPay.Visible)
            {
                double paidamt = CNN.getOrderPaidAmount(OrderID);
                double unpaid = Convert.ToDouble(lbconclusion.Text) - paidamt;
                txtUnPaid.Text = unpaid.StringFormat("0.00");
                txtinput.Text = txtUnPaid.Text;
            }
        }
        /// <summary>
        /// Rewrites the taxable flag on every detail row and then refreshes the totals.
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
                // Checked means tax exempt, so every row is cleared; unchecked takes each row's
                // flag again from the menu.
                taxable = false;
                // Because of the short-circuit, GetDishps is called only when the box is
                // unchecked; it then sets taxable from the menu through ref. When it returns
                // false, the row falls back to taxable.
                if (!chkPaytaxable.Checked && !GetDishps(OrderDetailDataTable.Rows[i]["DishID"].ToString(), OrderType, ref price, ref spcat, ref taxable, ref nextcat, ref Iscolor, ref IsAccounted))
                {
                    taxable = true;
                }
                OrderDetailDataTable.Rows[i]["taxable"] = taxable;
            }
            // Committing before ShowPrice means the totals are computed from the new flags.
            OrderDetailDataTable.AcceptChanges();
            ShowPrice();
            setUnpaid();

        }
        /// <summary>
        /// Moves the item list back one page. It walks backward from the item just before the
        /// current page start and adds each item's height (iButtonHeight plus its extra height in
        /// arrPnlistItemHeight) to HeightTitle until the panel height is exceeded. The earliest
        /// item that still fits becomes the new page start. Example: title 30, button 40, no extras
        /// and a panel of 200 fit four items (190); the fifth would reach 230.
        /// </summary>
        private void bnUp_Click(object sender, EventArgs e)
        {
            palListEd.Visible = false;
            if(!CNN.boolConfig("SpecialPanlNotAutoHide"))
            plSpecialEdit.Visible = false;
            DataView dv = OrderDetailDataTable.DefaultView;
            dv.Sort = "indexs";
            int rowcount = dv.Count;

            int clienthight = HeightTitle;
           
            int buttonnum = 0;
            //find first index to show
            for (int i = iCurrPageStartIndex - 1; i >= 0; i--)
            {
                // Items without a recorded height are skipped rather than indexed past the end of
                // arrPnlistItemHeight.
                if (i < arrPnlistItemHeight.Count)
                {
                    int itemheight = iButtonHeight + Convert.ToInt32(arrPnlistItemHeight[i]);
                    clienthight += itemheight;
                    if (clienthight > PnListbk.Height)
                    {
                        break; //next do recaculate and break
                    }

                    iPnlistItemIndex2Show = i;

                    buttonnum += 1;
                }
            }

            // An end index of zero resets paging to the top of the list.
            if (iCurrPageEndIndex == 0)
            { //rare
               
                iCurrPageStartIndex = 0;
                iPnlistItemIndex2Show = 0;

            }
            else
            {
                    iCurrPageStartIndex = iPnlistItemIndex2Show;
                    // The page end is its start plus the number of items that fit.
                    iCurrPageEndIndex = iPnlistItemIndex2Show + buttonnum;
            }

            // The up button is disabled once the first item is the page start.
            if (iPnlistItemIndex2Show == 0)
                bnUp.Enabled = false ;
            refreshPnlist();

        }

        /// <summary>
        /// Moves the item list forward one page. The down button stays enabled only when an item
        /// overflows the panel.
        /// </summary>
        private void bndn_Click(object sender, EventArgs e)
        {
            palListEd.Visible = false;
            if(!CNN.boolConfig("SpecialPanlNotAutoHide"))
            plSpecialEdit.Visible = false;
            DataView dv = OrderDetailDataTable.DefaultView;
            dv.Sort = "indexs";
            int rowcount = dv.Count;
            int clienthight = HeightTitle;

            // Normal case: the page has content and more rows follow. The new page starts after
            // the old end, and items are counted while their heights fit. Each row index up to
            // rowcount needs an entry in arrPnlistItemHeight.
            if (iCurrPageEndIndex > iCurrPageStartIndex && iCurrPageEndIndex < rowcount)
            {
                iCurrPageStartIndex = iCurrPageEndIndex + 1;
                iPnlistItemIndex2Show = iCurrPageStartIndex;
                bnUp.Enabled = true;

                int buttonnum = 0;
                bndn.Enabled = false;
                for (int i = iCurrPageStartIndex; i < rowcount; i++)
                {
                    clienthight += Convert.ToInt32(arrPnlistItemHeight[i])+iButtonHeight ; 
                    if (clienthight > PnListbk.Height)
                    {
                        bndn.Enabled = true;
                        break; //next do recaculate and break
                    }
                    buttonnum += 1;

                   
                    
                }
                // Same end rule as bnUp_Click: start plus the count of items that fit.
                iCurrPageEndIndex = iCurrPageStartIndex + buttonnum;
            }
            else
            {
                // Fallback case: steps through the rows from the current start. Each visited row
                // becomes the start, and revbut is called for it when it is past the first row.
                // The walk stops at the first overflow.
                bndn.Enabled = false;
                for (int i =iCurrPageStartIndex; i<rowcount;i++)
                {
                    clienthight += iButtonHeight;
                    clienthight += Convert.ToInt32(arrPnlistItemHeight[i]);
                    iPnlistItemIndex2Show = i;
                    iCurrPageStartIndex = i;
                    if (i > 0)
                    {
                        revbut(i);
                        bnUp.Enabled = true;
                    }
                    if (clienthight > PnListbk.Height)
                    {
                        bndn.Enabled = true;
                        break; //next do recaculate and break
                    }
                }


            }


            refreshPnlist();

        }
        /// <summary>
        /// Cleans the detail table in three passes. The first removes zero-quantity rows and their
        /// special rows. The second renumbers indexs to 1-based positions and moves the special
        /// rows' links to match. The third, for dine orders with guest assignment on, sorts the
        /// rows by guest.
        /// </summary>
        private void ProcessDetail()
        {
            int DishIndex;
            double quantiy;
            bool finished = false;
            // Walks backward so that removing row i does not shift any row not yet visited.
            for (int i = OrderDetailDataTable.Rows.Count - 1; i > -1; i--)
            {
                DishIndex = Convert.ToInt32(OrderDetailDataTable.Rows[i]["indexs"]);
                quantiy = Convert.ToDouble(OrderDetailDataTable.Rows[i]["quantity"]);
                finished = CNN.GetBoolean(OrderDetailDataTable.Rows[i]["finished"]);

                // Below 0.001 counts as zero, which absorbs floating-point leftovers from quantity
                // changes.
                if (quantiy < 0.001)
                {
                    // A new order (OrderID -1) drops every zero row. A saved order keeps finished
                    // rows, so items already sent remain.
                    if (OrderID == -1)
                    {
                        DishIndex = Convert.ToInt32(OrderDetailDataTable.Rows[i]["indexs"]);
                        OrderDetailDataTable.Rows.Remove(OrderDetailDataTable.Rows[i]);
                        OrderDetailDataTable.AcceptChanges();

                        //find special rows
                        DataRow[] drs = SpecialDetailTable.Select("DishIDindex=" + DishIndex);
                        for (int m = 0; m <= drs.Length - 1; m++)
                        {
                            // Special rows are only marked Deleted here; they are committed once
                            // after the loop.
                            drs[m].Delete();
                        }

                    }
                    else
                    {
                        if (OrderID != - 1 && !finished)
                        {
                            DishIndex = Convert.ToInt32(OrderDetailDataTable.Rows[i]["indexs"]);
                            OrderDetailDataTable.Rows.Remove(OrderDetailDataTable.Rows[i]);
                            OrderDetailDataTable.AcceptChanges();

                            //find special rows
                            DataRow[] drs = SpecialDetailTable.Select("DishIDindex=" + DishIndex);
                            for (int m = 0; m <= drs.Length - 1; m++)
                            {
                                drs[m].Delete();
                            }
                        }
                    }
                }
            }
                SpecialDetailTable.AcceptChanges();

                // Renumbers rows so indexs equals position + 1 and moves each matching special row
                // along. Example: indexes 1, 3, 4 become 1, 2, 3, and specials linked to 3 and 4
                // are moved to 2 and 3.
                for (int i = 0; i < OrderDetailDataTable.Rows.Count; i++)
                {
                    DishIndex = Convert.ToInt32(OrderDetailDataTable.Rows[i]["indexs"]);
                    if (DishIndex != i + 1)
                    {
                        OrderDetailDataTable.Rows[i]["indexs"] = i + 1;
                        //find special rows
                        DataRow[] drs = SpecialDetailTable.Select("DishIDindex=" + DishIndex);
                        for (int m = 0; m <= drs.Length - 1; m++)
                        {
                            drs[m]["DishIDindex"] = i + 1;
                        }


                    }
                }
                OrderDetailDataTable.AcceptChanges();
                SpecialDetailTable.AcceptChanges();
                // Assign guest to dishes for dine orders
                if (CNN.boolConfig("DineOrderDishAssignGuest") && OrderType == (int)OrderLib.OrderTypeEnum.dine)
                {
                    // Rows with no guest (SplitID and SplitTag both 0) temporarily get numperson +
                    // 1 so they sort after every guest. Example: with numperson 3 they get 4.
                    for (int i = 0; i < OrderDetailDataTable.Rows.Count; i++)
                    {
                        if (Convert.ToInt32(OrderDetailDataTable.Rows[i]["SplitID"]) == 0 && Convert.ToInt32(OrderDetailDataTable.Rows[i]["SplitTag"]) == 0)
                        {
                            OrderDetailDataTable.Rows[i]["SplitID"] = numperson + 1;
                            OrderDetailDataTable.Rows[i]["SplitTag"] = numperson + 1;
                        }
                    }

                    // Exchange sort on SplitTag through SwapRow, so the rows end up grouped by
                    // guest in ascending order.
                    for (int i = 0; i < OrderDetailDataTable.Rows.Count - 1; i++)
                    {
                        for (int j = i + 1; j < OrderDetailDataTable.Rows.Count; j++)
                        {
                            if (Convert.ToInt32(OrderDetailDataTable.Rows[j]["SplitTag"]) < Convert.ToInt32(OrderDetailDataTable.Rows[i]["SplitTag"]))
                            {
                                SwapRow(j, i);
                            }
                        }
                    }

                    // Puts the temporary guest number back to 0 on the unassigned rows, which now
                    // sit at the end.
                    for (int i = 0; i < OrderDetailDataTable.Rows.Count; i++)
                    {
                        if (Convert.ToInt32(OrderDetailDataTable.Rows[i]["SplitID"]) == numperson + 1 && Convert.ToInt32(OrderDetailDataTable.Rows[i]["SplitTag"]) == numperson + 1)
                        {
                            OrderDetailDataTable.Rows[i]["SplitID"] = 0;
                            OrderDetailDataTable.Rows[i]["SplitTag"] = 0;
                        }

                    }
                    OrderDetailDataTable.AcceptChanges();
                    SpecialDetailTable.AcceptChanges();
                }

        }

        /// <summary>
        /// Marks linked rows deleted when their parent row is both finished and deleted. A parent's
        /// links come from the AutoDish field of its menu row, read as a '|'-separated list of dish
        /// ids. Example: with AutoDish "A|B", rows j+1 and j+2 are checked, and any whose dishID is
        /// A or B is marked deleted.
        /// </summary>
        private void autoVoidLinkDishs()
        {
            // Auto void link dishes
            for (int j = 0; j < OrderDetailDataTable.Rows.Count; j++)
            {
                string dishindex = OrderDetailDataTable.Rows[j]["dishID"].ToString().Trim();
                // Rows whose dishID contains XXXSP are skipped and never looked up in
                // menudatatableNoSp.
                if (dishindex.IndexOf("XXXSP") != -1)
                    continue;
                System.Data.DataRow drmenu = CNN.menudatatableNoSp.Rows.Find(dishindex);
                string linkItem = "";
                if (drmenu != null)
                {
                    linkItem = drmenu["AutoDish"].ToString().Trim();
                }

                if (linkItem.Length > 0
                    && Convert.ToInt32(OrderDetailDataTable.Rows[j]["finished"]) == 1
                    && Convert.ToInt32(OrderDetailDataTable.Rows[j]["deleted"]) == 1)
                {
                    string[] arrLinkItem = linkItem.Split("|".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);

                    for (int i = 0; i < arrLinkItem.Length; i++)
                    {
                        for (int n = 0; n < arrLinkItem.Length; n++)
                        {
                            // Only the next arrLinkItem.Length rows after the parent are searched,
                            // and the bound check keeps the search inside the table.
                            if (j + n + 1 < OrderDetailDataTable.Rows.Count
                                && OrderDetailDataTable.Rows[j + n + 1]["dishID"].ToString().Trim() == arrLinkItem[i].ToString())
                            {
                                OrderDetailDataTable.Rows[j + n + 1]["deleted"] = 1;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Groups combo item rows under a combo header by walking the rows bottom-up. Unsent combo
        /// item rows (isCombo and comboitem both set by getDishName) collect their indexs in
        /// comboArray, and currentgroup takes their category. Reaching a header or a sent row
        /// closes the group: a matching comboinfotable entry either rewrites the header through
        /// updateComboItem or inserts a new header row. Both lookups match itemcount to the group
        /// size and categoryid to the group, and accept categories of 800 and above only when
        /// menuid starts with sessionCurrentComboDishID.
        /// </summary>
        private void ProcessDetailComb()
        {

            string DishID = "";
            string dishname = "";
            int dishindex = 0;
            bool isCombo = false;
            bool comboitem = false;
            bool clicked = false;
            bool deleted = false;
            int iCatID = 0;

            int detailrows = OrderDetailDataTable.Rows.Count;
            comboArray.Clear();
            int currentgroup = 0;
            // An empty table leaves comboArray cleared and does nothing else.
            if (detailrows <= 0)
                return;

            for (int i = detailrows - 1; i >= 0; i--)
            {
                DishID = OrderDetailDataTable.Rows[i]["DishID"].ToString();
                dishindex = Convert.ToInt32(OrderDetailDataTable.Rows[i]["indexs"]);
                deleted = CNN.GetBoolean(OrderDetailDataTable.Rows[i]["deleted"]);
                clicked = CNN.GetBoolean(OrderDetailDataTable.Rows[i]["finished"]);
                if (CNN.getDishName(DishID, ref dishname, ref isCombo, ref comboitem, ref iCatID))
                {
                    if (isCombo && comboitem)
                    {
                        // A sent or deleted combo item closes any pending group so it is not
                        // merged with older rows; the group becomes a row when a combo of its size exists.
                        if (clicked || deleted)
                        {
                            if (comboArray.Count > 0)
                            {
                                // rowsBefore shows whether AddNewRow actually appended a row.
                                // MoveData then shifts rows down from i, UpdateRow overwrites row
                                // i+1 with the combo header, and the last row is marked clicked.
                                int rowsBefore = OrderDetailDataTable.Rows.Count;
                                if (CNN.comboinfotable.Select("itemcount=" + comboArray.Count + " and categoryid=" + currentgroup + " and (categoryid<800 or menuid like '" + sessionCurrentComboDishID + "%')").Length > 0)
                                    AddNewRow(currentgroup);
                                if (OrderDetailDataTable.Rows.Count > rowsBefore)
                                {
                                    MoveData(i);
                                    UpdateRow(i + 1, currentgroup);
                                    OrderDetailDataTable.Rows[OrderDetailDataTable.Rows.Count - 1]["clicked"] = true;
                                }

                                ShowList();
                                comboArray.Clear();

                            }
                        }
                        else
                        {
                            // With a single detail row, the lone combo item gets a header built
                            // from its own category; UpdateRow(0) writes the header in place and
                            // the item moves to row 1.
                            if (detailrows == 1)
                            {
                                comboArray.Add(dishindex);
                                if (iCatID == 0)
                                    iCatID = CNN.getmenucatid(DishID);
                                int rowsBefore = OrderDetailDataTable.Rows.Count;
                                AddNewRow(iCatID);
                                if (OrderDetailDataTable.Rows.Count > rowsBefore)
                                {
                                    MoveData(i);
                                    UpdateRow(0, iCatID);
                                    OrderDetailDataTable.Rows[OrderDetailDataTable.Rows.Count - 1]["clicked"] = true;
                                }
                                ShowList();
                                comboArray.Clear();
                            }
                            else
                            {
                                // More rows remain, so the item is only collected until its header
                                // or a sent row is reached.
                                comboArray.Add(dishindex);
                            }

                        }
                    }
                    else
                    {

                        if (comboArray.Count > 0)
                        {
                            // The row is a combo header. Its category becomes the group when none
                            // was set, and the header is rewritten to the combo menu id whose item
                            // count matches the collected rows.
                            if (!isCombo && comboitem)
                            {
                                if (currentgroup == 0)
                                {
                                    currentgroup = CNN.getmenucatid(DishID);
                                }

                                System.Data.DataTable comboinfotable = CNN.comboinfotable;
                                DataRow[] catclass = comboinfotable.Select("itemcount=" + comboArray.Count + " and categoryid=" + currentgroup + "  and (categoryid<800 or " + " menuid like '" + sessionCurrentComboDishID + "%')");

                                // With no matching combo definition the method stops, leaving the
                                // remaining rows unprocessed.
                                if (catclass.Length == 0)
                                {
                                    return;
                                }
                                // A combo from a category of 800 or above is accepted only when
                                // this header's DishID contains sessionCurrentComboDishID.
                                if (!DishID.Contains(sessionCurrentComboDishID) && Convert.ToInt32(catclass[0]["categoryid"]) >= 800)
                                    return;
                                string combodishid = catclass[0]["menuid"].ToString();
                                updateComboItem(dishindex, combodishid);
                                ShowList();
                                comboArray.Clear();
                            }
                            else
                            {
                                // A row that is not a combo header closes a group of at most one
                                // pending item by inserting a header after row i; larger groups
                                // are left as they are.
                                if (comboArray.Count < 2)
                                {
                                    int rowsBefore = OrderDetailDataTable.Rows.Count;
                                    AddNewRow(currentgroup);
                                    if (OrderDetailDataTable.Rows.Count > rowsBefore)
                                    {
                                        MoveData(i);
                                        UpdateRow(i + 1, currentgroup);
                                        OrderDetailDataTable.Rows[OrderDetailDataTable.Rows.Count - 1]["clicked"] = true;
                                    }

                                    ShowList();
                                    comboArray.Clear();
                                }

                            }
                        }

                        else
                        {
                            // An unsent, undeleted header with no collected items is removed
                            // together with its special rows, and newComboFlag is set.
                            if (!isCombo && comboitem && !deleted && !clicked)
                            {
                                try
                                {
                                    RemoveSpecial(dishindex);
                                    OrderDetailDataTable.Rows.Remove(OrderDetailDataTable.Rows[i]);

                                }
                                catch { }
                                OrderDetailDataTable.AcceptChanges();
                                comboArray.Clear();
                                newComboFlag = true;

                            }

                        }
                    }
                    // Combo item rows set the group to their own category for the header lookups
                    // above.
                    if (isCombo && comboitem)
                    {
                        currentgroup = iCatID;
                    }
                }
            }
        }

        /// <summary>
        /// Copies the row data at k-1 into row k for every k from the last row down to i+1, which
        /// frees slot i+1 for UpdateRow. indexs, IsColor and IsAccounted are not copied, so they
        /// stay with their position. Example: with five rows, MoveData(1) fills row 4 from 3, 3
        /// from 2 and 2 from 1, leaving rows 1 and 2 equal until row 2 is overwritten.
        /// </summary>
        private void MoveData(int i)
        {
            for (int k = OrderDetailDataTable.Rows.Count - 1; k > i; k--)
            {
                OrderDetailDataTable.Rows[k]["quantity"] = OrderDetailDataTable.Rows[k - 1]["quantity"];
                OrderDetailDataTable.Rows[k]["OrderID"] = OrderDetailDataTable.Rows[k - 1]["OrderID"];
                OrderDetailDataTable.Rows[k]["DishID"] = OrderDetailDataTable.Rows[k - 1]["DishID"];
                OrderDetailDataTable.Rows[k]["fee"] = OrderDetailDataTable.Rows[k - 1]["fee"];
                OrderDetailDataTable.Rows[k]["dishprice"] = OrderDetailDataTable.Rows[k - 1]["dishprice"];
                OrderDetailDataTable.Rows[k]["printtime"] = OrderDetailDataTable.Rows[k - 1]["printtime"];
                OrderDetailDataTable.Rows[k]["taxable"] = OrderDetailDataTable.Rows[k - 1]["taxable"];
                OrderDetailDataTable.Rows[k]["finished"] = OrderDetailDataTable.Rows[k - 1]["finished"];
                OrderDetailDataTable.Rows[k]["deleted"] = OrderDetailDataTable.Rows[k - 1]["deleted"];
                OrderDetailDataTable.Rows[k]["clicked"] = OrderDetailDataTable.Rows[k - 1]["clicked"];
                OrderDetailDataTable.Rows[k]["freedish"] = OrderDetailDataTable.Rows[k - 1]["freedish"];
                OrderDetailDataTable.Rows[k]["printseq"] = OrderDetailDataTable.Rows[k - 1]["printseq"];
                OrderDetailDataTable.Rows[k]["SplitID"] = OrderDetailDataTable.Rows[k - 1]["SplitID"];
                OrderDetailDataTable.Rows[k]["SplitTag"] = OrderDetailDataTable.Rows[k - 1]["SplitTag"];
            }

            OrderDetailDataTable.AcceptChanges();
        }

        /// <summary>
        /// Fills row i with the combo dish whose comboinfotable entry matches the size of
        /// comboArray and category catID.
        /// </summary>
        private void UpdateRow(int i, int catID)
        {

            double currentDishPrice = 0;
            int currentDishFee = 0;
            bool currentDishTaxable = false;
            int currentDishTaxtype = 0;
            bool currentDishFreedish = false;
            int dishCategoryPrintSeq = 0;
            bool currentDishIsObility = false;
            bool currentCanSelected = false;
            int checkUnitId = 0;
            bool currentIsColor = false;
            bool IsAccounted = false;
            bool newAdded = false;
            string menuid = "";
            string menuname = "";

            System.Data.DataTable comboinfotable = CNN.comboinfotable;
            DataRow[] catclass = comboinfotable.Select("itemcount=" + comboArray.Count + " and categoryid=" + catID + " and (categoryid<800 or" + " menuid like '" + sessionCurrentComboDishID + "%')");
            // When no entry matches, the empty catch leaves menuid empty. The row is written only
            // if GetDishps then succeeds.
            try
            {
                menuid = catclass[0]["menuid"].ToString();
            }
            catch
            {
            }

            if (!GetDishps(menuid, OrderType, ref currentDishPrice,
                           ref currentDishFee, ref currentDishTaxable, ref currentDishTaxtype, ref currentDishIsObility, ref currentDishFreedish, ref currentCanSelected, ref newAdded, ref dishCategoryPrintSeq,
                           ref checkUnitId, ref currentIsColor, ref IsAccounted, ref currentDishPrintSeq)) return;
            menuname = CNN.get_DishDesc(menuid);

            // A scale item takes its quantity from the scale. A zero weight stops the method and
            // leaves the row unchanged.
            if (CNN.IsScaleItem(menuname))
            {
                double itemWeight = 0;
                CNN.GetScaleWeight(iScaleInterval);
                itemWeight = CNN.DScaleWeight;
                if (itemWeight == 0) return;
                OrderDetailDataTable.Rows[i]["quantity"] = itemWeight;
            }
            else
            {
                OrderDetailDataTable.Rows[i]["quantity"] = 1;
            }

            OrderDetailDataTable.Rows[i]["OrderID"] = OrderID;
            OrderDetailDataTable.Rows[i]["DishID"] = menuid;
            OrderDetailDataTable.Rows[i]["fee"] = 0;
            OrderDetailDataTable.Rows[i]["dishprice"] = currentDishPrice;
            OrderDetailDataTable.Rows[i]["taxable"] = currentDishTaxable;
            OrderDetailDataTable.Rows[i]["finished"] = false;
            OrderDetailDataTable.Rows[i]["deleted"] = false;
            OrderDetailDataTable.Rows[i]["clicked"] = false;
            OrderDetailDataTable.Rows[i]["freedish"] = false;
            // The print sequence adds the currentCategoryPrintSeq field to currentDishPrintSeq,
            // which GetDishps fills through ref.
            OrderDetailDataTable.Rows[i]["printseq"] = currentCategoryPrintSeq + currentDishPrintSeq;
            OrderDetailDataTable.Rows[i]["IsColor"] = currentIsColor;
            OrderDetailDataTable.Rows[i]["IsAccounted"] = IsAccounted;
            OrderDetailDataTable.Rows[i]["SplitID"] = 0;
            OrderDetailDataTable.Rows[i]["SplitTag"] = 0;

            OrderDetailDataTable.AcceptChanges();



        }
        /// <summary>
        /// Removes a dish's special rows outright (Remove, not Delete). It then recalculates the
        /// dish's fee through RecaculateFee and refreshes the LED customer display for display type
        /// 1 or 2.
        /// </summary>
        private void RemoveSpecial(int dishindex)
        {
            //find special rows
            DataRow[] drs = SpecialDetailTable.Select("DishIDindex=" + dishindex);
            for (int i = 0; i <= drs.Length - 1; i++)
            {
                SpecialDetailTable.Rows.Remove(drs[i]);
                SpecialDetailTable.AcceptChanges();

            }
            //add new duty fee for specials ,if none, donothing
            double dutyfee = 0;
            RecaculateFee(dishindex, ref dutyfee);
            if (CNN.intConfig("customerdisplayType") == 1)
            {
                CNN.CustomerDisplayLED1(lbconclusion.Text, "2");
            }
            else if (CNN.intConfig("customerdisplayType") == 2)
            {
                CNN.CustomerDisplayLED2(lbconclusion.Text, "2");
            }

        }

        /// <summary>
        /// Rewrites the header row whose primary key is comboIndex into the combo dish menuid, then
        /// copies its quantity onto the item rows after it.
        /// </summary>
        private void updateComboItem(int comboIndex, string menuid)
        {
            double currentDishPrice = 0;
            int currentDishFee = 0;
            bool currentDishTaxable = false;
            int currentDishTaxtype = 0;
            bool currentDishFreedish = false;
            int dishCategoryPrintSeq = 0;
            bool currentDishIsObility = false;
            bool newAdded = false;
            bool IsAccounted = false;
            bool currentCanSelected = false;
            int checkUnitId = 0;
            bool currentIsColor = false;

            if (!GetDishps(menuid, OrderType,
                          ref currentDishPrice, ref currentDishFee,
                          ref currentDishTaxable, ref currentDishTaxtype, ref currentDishIsObility, ref currentDishFreedish, ref currentCanSelected,
                          ref newAdded, ref dishCategoryPrintSeq, ref checkUnitId,
                          ref currentIsColor, ref IsAccounted, ref currentDishPrintSeq)) return;

            DataRow dr;
            //find the dishIndex row
            dr = OrderDetailDataTable.Rows.Find(comboIndex);

            dr["indexs"] = comboIndex;
            dr["OrderID"] = OrderID;
            dr["DishID"] = menuid;
            dr["fee"] = 0;
            dr["dishprice"] = currentDishPrice;
            // With isAnyCombo set, a combo whose category belongs to a section other than
            // sectionid is priced at 0.
            if(isAnyCombo)
            if (CNN.getSectionId(CNN.getmenucatid(menuid)) != sectionid)
                dr["dishprice"] = 0;
            dr["taxable"] = currentDishTaxable;
            dr["deleted"] = false;
            // clicked is set only when both flags from GetDishps are true; otherwise the row keeps
            // its current clicked value.
            if (currentDishIsObility && currentCanSelected)
                dr["clicked"] = true;
            dr["freedish"] = false;
            dr["printseq"] = currentCategoryPrintSeq + currentDishPrintSeq;
            dr["IsColor"] = currentIsColor;
            dr["isAccounted"] = IsAccounted;
            OrderDetailDataTable.AcceptChanges();
            UpdateQtySubItem(comboIndex);
        }
        /// <summary>
        /// for some combo, subitems has quantity
        /// </summary>
        /// <param name="dishIndex"></param>
        private void UpdateQtySubItem(int dishIndex)
        {

            bool exists = false;
            string menuid = "";
            string menuname = "";
            bool currentIsCombo = false;
            double qty = 0;

            for (int i = 0; i <= OrderDetailDataTable.DefaultView.Count - 1; i++)
            {
                DataRowView drv = OrderDetailDataTable.DefaultView[i];
                if (Convert.ToInt32(drv["indexs"]) == dishIndex)
                {
                    qty = Convert.ToDouble(drv["quantity"]);
                }
                if (Convert.ToInt32(drv["indexs"]) > dishIndex)
                {
                    menuid = drv["DishID"].ToString();
                    if (CNN.getDishName(menuid, ref menuname, ref exists, ref currentIsCombo))
                        if (currentIsCombo && exists)
                        {
                            drv["quantity"] = qty;

                        }
                        else
                            return;

                }

            }


        }
        /// <summary>
        /// Before the open-order screen is shown, an edited order is either auto-saved or the user
        /// is asked. A failed save aborts with a message.
        /// </summary>
        private void btOpenOrder_Click(object sender, EventArgs e)
        {
            palSpecialList.Visible = false;
            palChange.Visible = false;

            if (EditSuatu)
            {
                int result;
                if (OrderID != -1 || OrderDetailDataTable.Rows.Count > 0)
                {
                    if (CNN.boolConfig("AutoSaveEdittingOrder"))
                    {
                        if (!SaveOrder(false, 0))
                        {
                            var frmShowMess2 = new frmShowMess("Order NOT Save, No Change.", 5);
                            frmShowMess2.ShowDialog();
                            frmShowMess2.Dispose();
                            return;
                        }
                    }
                    else
                    {
                        // In the result, -1 cancels, 1 saves first, and any other value continues
                        // without saving.
                        var frmShowMess = new frmShowMess(-1, "Save this Order before Open Order ?");
                        frmShowMess.ShowDialog();
                        result = frmShowMess.Result;
                        frmShowMess.Dispose();
                        if (result == -1)
                            return;
                        if (result == 1)
                        {
                            if (!SaveOrder(false, 0))
                            {
                                var frmShowMess2 = new frmShowMess("Order NOT Save, No Change.", 5);
                                frmShowMess2.ShowDialog();
                                frmShowMess2.Dispose();
                                return;
                            }
                        }
                    }
                }
            }

            // Returning from the manage-order screen sets CNN.AutoCloseManage and clears the local
            // flag.
            if (ComeFromManageeOrder)
            {
                CNN.AutoCloseManage = true;
                ComeFromManageeOrder = false;
            }
            // Clears the check table and the current order before this form hides, so the next
            // order starts empty.
            CNN.clearCheckTable();
            isPayOrder = false;
            ClearOrder();
            frmOpenOrder openorderfrm = new frmOpenOrder();

            openorderfrm.ComeFromSetOrder = true;
            openorderfrm.MdiParent = MdiParent;
            // With ReturnTag set, the open-order form is shown without ComeFromSetOrder, and
            // ReturnTag is reset.
            if (ReturnTag == true)
            {
                ReturnTag = false;
                openorderfrm.ComeFromSetOrder = false;
            }
            openorderfrm.Show();
            this.Hide();
        }
        /// <summary>
        /// Hides the keyboard and the edit panels. In multi-select mode it clears the row flags and
        /// turns multi-select off unless MenuMultiSelect keeps it on, then redraws the list.
        /// </summary>
        private void btdishhide_Click(object sender, EventArgs e)
        {
            keyboard1.Visible = false;
            palListEd.Visible = false;
            if(!CNN.boolConfig("SpecialPanlNotAutoHide"))
            plSpecialEdit.Visible = false;
           

            if (MultiSelect)
            {
                ClearFlag();
                if (!CNN.boolConfig("MenuMultiSelect"))
                {
                    MultiSelect = false;
                    ckMultiSelect.Checked = false;
                }
                refreshPnlist();
            }
        }

        /// <summary>
        /// Adds one to the selected dishes. An empty table returns at once.
        /// </summary>
        private void BtAddOne_Click(object sender, EventArgs e)
        {
            if (OrderDetailDataTable.Rows.Count == 0) return;
            // Each selected value is treated as a 1-based indexs, so the row used is dishindex -
            // 1, matching the numbering from ProcessDetail.
            System.Collections.ArrayList ma = GetDishIndexID(false);
            double innum = 0;
            if (ma.Count > 0)
            {
                foreach (int dishindex in ma)
                {
                    // With AddSameDishAsNewDishAfterSendAll, a dish already sent is added as a new
                    // row, and addsprow copies its specials to the new last row. Otherwise the
                    // quantity grows by one (2 becomes 3) and finished is cleared so the row is
                    // sent again.
                    if (CNN.boolConfig("AddSameDishAsNewDishAfterSendAll")
                                            && CNN.GetBoolean(OrderDetailDataTable.Rows[dishindex - 1]["finished"]))
                    {
                        AddDish(OrderDetailDataTable.Rows[dishindex - 1]["dishID"].ToString());
                        CNN.addsprow(dishindex,
                                     Convert.ToInt32(OrderDetailDataTable.Rows[dishindex - 1]["OrderID"]),
                                     OrderDetailDataTable.Rows.Count,
                                     SpecialDetailTable);
                    }
                    else
                    {
                        innum = Convert.ToDouble(OrderDetailDataTable.Rows[dishindex - 1]["quantity"]);

                        innum += 1;
                        OrderDetailDataTable.Rows[dishindex - 1]["quantity"] = innum;

                        OrderDetailDataTable.Rows[dishindex - 1]["finished"] = 0;
                    }
                    // AutoDishQtyAdd runs for the row that was added to.
                    AutoDishQtyAdd(dishindex - 1);
                }
                OrderDetailDataTable.AcceptChanges();
            }
            else// single sel
            {
                // With no multi-selection, currentOldDishIndex is used as a 0-based row position,
                // hence the + 1 passed to addsprow.
                if (CNN.boolConfig("AddSameDishAsNewDishAfterSendAll")
                                        && CNN.GetBoolean(OrderDetailDataTable.Rows[currentOldDishIndex]["finished"]))
                {
                    AddDish(OrderDetailDataTable.Rows[currentOldDishIndex]["dishID"].ToString());
                    CNN.addsprow(currentOldDishIndex + 1,
                                 Convert.ToInt32(OrderDetailDataTable.Rows[currentOldDishIndex]["OrderID"]),
                                 OrderDetailDataTable.Rows.Count,
                                 SpecialDetailTable);
                }
                else
                {
                    innum = Convert.ToDouble(OrderDetailDataTable.Rows[currentOldDishIndex]["quantity"]);
                    OrderDetailDataTable.Rows[currentOldDishIndex]["quantity"] = innum + 1;
                    OrderDetailDataTable.Rows[currentOldDishIndex]["finished"] = 0;
                }
                AutoDishQtyAdd(currentOldDishIndex);
            }
            EditSuatu = true;
            ShowList();
            CNN.customerdisplay(0, lbconclusion.Text, "");
        }
    }
}

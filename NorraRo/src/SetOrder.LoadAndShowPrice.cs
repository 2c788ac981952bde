/*
 * Builds the order screen's item list heights and price summary from the order detail table's
 * default view and the special detail table. It also lays out the form on load and keeps each
 * row's "clicked" selection flag. Loading lays out the controls, initializes the database and the
 * order, and then calls ShowList. ShowList builds an OrderPayment, refreshes the item list and
 * recomputes subtotal, tax, delivery charge, tip and total into labels. The special-detail helpers
 * keep SpecialDetailTable rows keyed by each dish's "indexs" value and recompute a dish's fee from
 * its specials. Selection helpers change only the in-memory "clicked" column, so a selection does
 * not leave an otherwise unchanged row marked as modified.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Imaging;
using System.Data;
using NorraRo.Properties;
using System.Data.SqlTypes;
using System.Collections;
using System.Drawing.Printing;

using System.Collections.Generic;

namespace NorraRo
{
    /// <summary>
    /// Summary description for SetOrder.
    /// </summary>
    public partial class SetOrder : Form
    {
        /// <summary>
        /// Rebuilds arrPnlistItemHeight with one estimated pixel height per order row whose dish
        /// name lookup succeeds, after disposing every child control of Pnlist. Rows where
        /// getDishName returns false add no entry, so list positions follow the successful rows
        /// only. Heights come from measuring the row's text with bnfont and counting how many panel
        /// widths it spans.
        /// </summary>
        private void reloadPnlistItemHeight()
        {
            DataView dv = OrderDetailDataTable.DefaultView;
            int i;
            int itemheigt = 0;
            // Wrap width for the line count: two pixels narrower than the panel itself.
            int itemwith = this.Pnlist.Width - 2;
            // Walks backwards because disposing a WinForms control removes it from its parent's
            // Controls collection, which would shift the later indexes if iterating forwards.
            for (int k = Pnlist.Controls.Count - 1; k >= 0; k--)
            {
                Pnlist.Controls[k].Dispose();
            }
            Pnlist.Controls.Clear();
            System.GC.Collect();
            string sql = "";
            string DishName = "";
            string Item;
            int dishindex = 0;
            string Specials;
            string ss2;
            string DishDesc;
            // Cleared first so the list only ever holds heights for the current contents of the
            // view.
            arrPnlistItemHeight.Clear();
            for (i = 0; i <= dv.Count - 1; i++)
            {
                Specials = string.Empty;
                DataRowView dvrow = dv[i];
                // Holds the row's DishID text, which is used for name, description and special
                // lookups and for the "999999" comparison below.
                sql = dvrow["DishID"].ToString();
                bool fin = CommonBase.CNN.GetBoolean(dvrow["finished"]);
                bool del = CommonBase.CNN.GetBoolean(dvrow["deleted"]);
                bool free = CommonBase.CNN.GetBoolean(dvrow["freedish"]);
                dishindex = Convert.ToInt32(dvrow["indexs"]);
                double item = Convert.ToDouble(dvrow["quantity"]);

                DishDesc = CommonBase.CNN.get_DishDesc(sql);

                if (CommonBase.CNN.getDishName(sql, CommonBase.CNN.langstr, ref DishName))
                {
                    // Specials for this dish are the SpecialDetailTable rows whose DishIDindex
                    // equals the row's "indexs", sorted by addid so they appear in the order they
                    // were added.
                    DataRow[] rows = SpecialDetailTable.Select("DishIDindex=" + dishindex, "addid");
                    for (int j = 0; j <= rows.Length - 1; j++)
                    {
                        int specialid = Convert.ToInt32(rows[j]["specialid"]);
                        string spdes = "";
                        CommonBase.CNN.getspecialname(specialid, ref spdes, CommonBase.CNN.langstr);
                        int method;
                        // A missing methodid is treated as method 0 when asking getSpecialMethod
                        // for its text.
                        if (CommonBase.GlobalFunctions.IsDBNull(rows[j]["methodid"]))
                        {
                            method = 0;
                        }
                        else
                        {
                            method = Convert.ToInt32(rows[j]["methodid"]);
                        }

                        // A null or 1 item count prints no count; any other count is written as
                        // "nX". For example, item 3 with spdes "Onion" yields " <method text> 3X
                        // Onion,".
                        if (CommonBase.GlobalFunctions.IsDBNull(rows[j]["item"]))
                        {
                            Specials += " " + CommonBase.CNN.getSpecialMethod(method) + " " + spdes + ",";
                        }
                        else if (Convert.ToInt32(rows[j]["item"]) == 1)
                        {
                            Specials += " " + CommonBase.CNN.getSpecialMethod(method) + " " + spdes + ",";
                        }
                        else
                        {
                            Specials += " " + CommonBase.CNN.getSpecialMethod(method) + " " + Convert.ToString(rows[j]["item"]) + "X " + spdes + ",";
                        }
                    }
                    // Second display line: the configured SpecialTextForOrder prefix followed by
                    // the accumulated specials, each ending in a comma.
                    ss2 = CommonBase.CNN.SpecialTextForOrder + Specials;
                    string str3;
                    // Price text priority is free first, then voided, then the price. A "999999"
                    // dish shows only dishprice. Other dishes show "dishprice+fee", and the "+fee"
                    // part is dropped when fee is below 0.01, e.g. price 8 with fee 0 shows rdm(8)
                    // only.
                    if (free)
                    {
                        str3 = "  FREE  ";
                    }
                    else if (del)
                    {
                        str3 = " VOIDED ";
                    }
                    else if (sql == "999999")
                    {
                        str3 = CommonBase.CNN.rdm(Convert.ToDouble(dvrow["dishprice"]));
                    }
                    else
                    {
                        str3 = CommonBase.CNN.rdm(Convert.ToDouble(dvrow["dishprice"])) + "+" + CommonBase.CNN.rdm(Convert.ToDouble(dvrow["fee"]));
                        if (Convert.ToDouble(dvrow["fee"]) < 0.01)
                        {
                            str3 = CommonBase.CNN.rdm(Convert.ToDouble(dvrow["dishprice"]));
                        }
                    }
                    // For a clicked row that has a printtime, the second line becomes the printer
                    // schedule text and replaces the specials text in the measurement. An
                    // unclicked row keeps the specials line.
                    bool clickedFlag = Convert.ToBoolean(dvrow["clicked"]);
                    if (clickedFlag)
                    {
                        DateTime now = System.DateTime.Now;
                        if (!dvrow["printtime"].Equals(DBNull.Value))
                        {
                            ss2 = " Printer Schedule: " + dvrow["printtime"].ToString();
                        }
                    }
                    else
                    {
                        DateTime now = System.DateTime.Now;
                        if (!dvrow["printtime"].Equals(DBNull.Value))
                        {
                            if (Convert.ToDateTime(dvrow["printtime"]).CompareTo(now) > 0)
                            {
                                ss2 = CommonBase.CNN.SpecialTextForOrder + Specials;
                            }
                        }
                    }
                    // "999999" rows are measured as a single "#index" line plus the price, with 5
                    // pixels of padding added to the height.
                    if (sql == "999999")
                    {
                        Item = "#" + Convert.ToInt32(dvrow["indexs"]) + (int)Chars.Space + "    " + str3 +
                               CommonBase.GlobalConstants.CRLF;
                        SizeF sizeS01 = this.CreateGraphics().MeasureString(Item, bnfont);
                        float LenS01 = sizeS01.Width;
                        SizeF sizeS02 = this.CreateGraphics().MeasureString(Item, bnfont);
                        float heighS03 = sizeS02.Height;
                        // Line count is floor(width / itemwith), bumped by one when width /
                        // Pnlist.Width is larger. Example with Pnlist.Width 202 (itemwith 200):
                        // width 500 gives floor(2.5)=2 and 500/202≈2.48>2, so 3 lines. Width 400
                        // gives 2 and 400/202≈1.98, so it stays 2. Width 100 gives 0 and 0.495>0,
                        // so 1 line.
                        double lineSp03 = Math.Floor(Convert.ToDouble(LenS01 / itemwith));
                        if (lineSp03 < LenS01 / Pnlist.Width)
                        {
                            lineSp03++;
                        }
                        itemheigt = Convert.ToInt32(lineSp03 * heighS03) + 5;
                    }
                    else
                    {
                        // Main line: the quantity formatted through rdstr with width 4, then the
                        // dish description, " X", the price text and the dish name.
                        Item = CommonBase.CNN.rdstr(item.ToString(), 4) + DishDesc + " X" + str3 + " " + DishName + CommonBase.GlobalConstants.CRLF;
                        SizeF sizeS01 = this.CreateGraphics().MeasureString(Item, bnfont);
                        float heighS03 = sizeS01.Height;
                        SizeF sizeS02 = this.CreateGraphics().MeasureString(Item, bnfont);
                        float LenS01 = sizeS02.Width;
                        double lineSp03 = Math.Floor((double)LenS01/(double)itemwith);
                        if (lineSp03 < LenS01 / Pnlist.Width)
                        {
                            lineSp03++;
                        }
                        // Height of the main line; the specials line below is counted separately
                        // with the same per-line height heighS03.
                        itemheigt = Convert.ToInt32(lineSp03 * heighS03);

                        Item = Item + ss2;
                        // The second line is measured on its own text so its wrap count does not
                        // depend on the length of the main line.
                        LenS01 = this.CreateGraphics().MeasureString(ss2, bnfont).Width;
                        lineSp03 = Math.Floor((double)LenS01 / (double)itemwith);
                        if (lineSp03 < LenS01 / Pnlist.Width)
                        {
                            lineSp03++;
                        }
                        // Total row height is the main-line height plus the second-line height
                        // plus 5 pixels of padding.
                        itemheigt = itemheigt + Convert.ToInt32(lineSp03 * heighS03) + 5;
                    }
                    // Appended only for rows that reached this point, i.e. whose dish name lookup
                    // succeeded.
                    arrPnlistItemHeight.Add(itemheigt);
                }
            }
        }
        /// <summary>
        /// Recomputes the order's money figures and writes them into the summary labels. As side
        /// effects it updates the fields PayableSum, PayableTax, Discount, dcharge, _Tip and, for
        /// an empty order, dGratuity. It returns at once when no order detail table is loaded.
        /// </summary>
        internal void ShowPrice()
        {
            if (OrderDetailDataTable == null)
            {
                return;
            }

            double gratuity = 0;
            double svgratuity = 0;
            double dGratuity1 = 0;
            DataView dv = OrderDetailDataTable.DefaultView;
            // With tax-after-discount the fee routine also receives Discount. Both routines fill
            // PayableSum and PayableTax by reference from the current view.
            if (CommonBase.CNN.IsTaxAfterDiscount)
            {
                CommonBase.CNN.caculateorderfeeEx(dv, Discount, ref PayableSum, ref PayableTax);
            }
            else
            {
                CommonBase.CNN.caculateorderfee(dv, ref PayableSum, ref PayableTax);
            }
            // Reads the gratuity already attached to the invoice rows; dGratuity1 is added to the
            // dGratuity field to form the displayed gratuity.
            CommonBase.CNN.caculatepaiddishfee(invoicetable.DefaultView, ref svgratuity, ref dGratuity1);

            double shifttax = 0;

            // When chktaxable is checked, PayableTax is forced to 0 and shifttax stays 0.
            // Otherwise the displayed tax equals PayableTax, except that with
            // blnAddTaxForDineInOnly any non-dine-in order gets zero tax.
            if (!chktaxable.Checked)
            {
                if (CommonBase.GlobalConstants.blnAddTaxForDineInOnly)
                {
                    if (OrderType == (int)OrderTypes.DINE_IN)
                    {
                        shifttax = PayableTax;
                    }
                    else
                    {
                        shifttax = 0;
                        PayableTax = 0;
                    }
                }
                else
                {
                    shifttax = PayableTax;
                }
            }
            else
            {
                PayableTax = 0;
            }

            string s3;
            // With a positive tip rate, the rate is recomputed from the real gratuity as a
            // percentage of PayableSum + dcharge, using dcharge as left by the previous call.
            // Example: gratuity 6 over 40 + 0 gives 15.0000. A zero base resets the rate to 0 and
            // clears the text box. The gratuity is then saved for OrderID.
            if (_Tip > 0)
            {
                gratuity = dGratuity1 + dGratuity;
                if (PayableSum + dcharge == 0)
                {
                    _Tip = 0;
                    txtTipRate.Text = "";
                }
                else
                {
                    _Tip = gratuity/(PayableSum + dcharge)*100;
                    txtTipRate.Text = CommonBase.GlobalFunctions.StringFormat(_Tip, "0.0000");
                }
                saveGratuity(OrderID);
                s3 = " Tip: " + String.Format("{0:$0.00}", gratuity);
            }
            else
            {
                gratuity = dGratuity1 + dGratuity;
                s3 = "";
            }

            // Caps the discount at the subtotal: a 25.00 discount on a 20.00 subtotal becomes
            // 20.00.
            if (Discount > PayableSum*(1))
            {
                Discount = PayableSum*(1);
            }

            if (Discount != 0)
            {
                s3 = s3 + "Discount:" + CommonBase.GlobalFunctions.StringFormat(Discount, "$0.00") +
                     CommonBase.GlobalConstants.CRLF;
            }
            else
            {
                s3 += CommonBase.GlobalConstants.CRLF;
            }

            // Delivery charge rules for a delivery order with a nonzero cid. When the fee must not
            // be zero or TodaysID is 0, an order below the minimum amount (subtotal + tax −
            // discount) with a positive subtotal gets a charge. That charge is dchargeamount
            // unless it was changed by hand, or DefaultDeliveryFee when the current charge is
            // effectively zero. Orders at or above the minimum lose the charge unless extra fees
            // are allowed and the order is saved or was changed by hand.
            if (OrderType == (int)OrderTypes.Delivery && cid != 0)
            {
                if (CommonBase.CNN.DeliveryFeeMustNotZero || TodaysID == 0)
                {
                    if (PayableSum > 0 && PayableSum + PayableTax - Discount < CommonBase.CNN.mindelcharamt)
                    {
                        if (dchargeamount > 0 && !changeDcharge)
                        {
                            // The tiny addition before rounding lifts values sitting just under a
                            // half cent. For example, 2.345 becomes 2.34501, which rounds to 2.35
                            // instead of possibly 2.34 under Math.Round's default banker's
                            // rounding.
                            dcharge = dchargeamount + 0.00001;
                            dcharge = Math.Round(dcharge, 2);
                        }
                        else if (dcharge < 0.00002)
                        {
                            dcharge = Math.Round(CommonBase.CNN.DefaultDeliveryFee + 0.0001, 2);
                        }
                    }
                    else if (!CommonBase.CNN.CanAddDeliFeeMoreThenMinDeliAmount || (OrderID <= 0 && !changeDcharge))
                    {
                        dcharge = 0;
                    }
                }
                // Independent second check: when the fee may be zero, an order at or above the
                // minimum loses its charge under the same clearing condition as above.
                if (PayableSum + PayableTax - Discount >= CommonBase.CNN.mindelcharamt && !CommonBase.CNN.DeliveryFeeMustNotZero && (!CommonBase.CNN.CanAddDeliFeeMoreThenMinDeliAmount || (OrderID <= 0 && !changeDcharge)))
                {
                    dcharge = 0;
                }
            }
            else if (OrderType != (int) OrderTypes.PickUp || !CommonBase.CNN.EnablePickUpFee)
            {
                if (OrderType != (int) OrderTypes.WaitFMLater || !CommonBase.CNN.EnableWaitFee)
                {
                    dcharge = 0;
                }
            }

            // An empty subtotal clears the delivery charge and both the displayed and the stored
            // extra gratuity.
            if (PayableSum == 0)
            {
                dcharge = 0;
                gratuity = 0;
                dGratuity = 0;
            }

            if (dcharge > 0)
            {
                s3 = s3 + "Delivery Charge:" + CommonBase.GlobalFunctions.StringFormat(dcharge, "$0.00");
            }

            lblSubtotal.Text = CommonBase.GlobalFunctions.StringFormat(PayableSum, "0.00");

            // When delivery fees are taxable, the fee's tax is added to the displayed tax and
            // PayableTax takes that total. For example, a 5.00 charge at TAX3 0.08 adds 0.40.
            if (OrderType == (int) OrderTypes.Delivery && dcharge > 0 && CommonBase.CNN.EnableTaxForDeliveryFee)
            {
                shifttax += dcharge*CommonBase.CNN.TAX3;            //Consider Tax to delivery charge.
                PayableTax = shifttax;
            }

            lblTax.Text = CommonBase.GlobalFunctions.StringFormat(shifttax, "0.00");

            // The tax percentage label is shown only when enabled and the subtotal is above 0.001,
            // which also keeps the divisions below away from zero. When OnlyTAX() returns 1111,
            // the rate is derived from the amounts, e.g. 3.25 tax on 40.00 gives 8.125%. With a
            // taxed delivery fee, the base becomes PayableSum + dcharge. Otherwise OnlyTAX() times
            // 100 is shown.
            if (CommonBase.CNN.IsPrintTaxPcent == true && PayableSum > 0.001)
            {
                double shifttax2 = 0;
                if (CommonBase.CNN.OnlyTAX() == 1111)
                {
                    shifttax2 = Math.Round(shifttax / PayableSum * 100, 3);
                }
                else
                {
                    shifttax2 = Math.Round(CommonBase.CNN.OnlyTAX() * 100, 3);
                }
                if (OrderType == (int) OrderTypes.Delivery && dcharge > 0 && CommonBase.CNN.EnableTaxForDeliveryFee)
                {
                    if (CommonBase.CNN.OnlyTAX() == 1111)
                    {
                        shifttax2 = Math.Round(shifttax / (PayableSum + dcharge) * 100, 3);
                    }
                    else
                    {
                        shifttax2 = Math.Round(CommonBase.CNN.OnlyTAX() * 100, 3);
                    }
                }
                ltTax.Text = "Tax" + CommonBase.GlobalFunctions.StringFormat(shifttax2, "0.000") + "%";
            }
            else
            {

                ltTax.Text = "Tax";
            }

            lblDelievery.Text = "DV:" + CommonBase.GlobalFunctions.StringFormat(dcharge, "0.00");
            // Shows discount and coupon together as one negative figure.
            lblDiscountNew.Text = CommonBase.GlobalFunctions.StringFormat(-Discount - CouponAmount, "0.00");
            // Combined adjustments line: delivery charge, minus discount, plus gratuity, minus
            // coupon, plus phone service charge. The credit charge is included only when
            // CreditChargePcent is positive.
            lblTipDel.Text = CommonBase.GlobalFunctions.StringFormat(dcharge - Discount + gratuity - CouponAmount + phone_service_charge, "0.00");
            if (CommonBase.CNN.CreditChargePcent > 0)
            {
                lblTipDel.Text = CommonBase.GlobalFunctions.StringFormat(dcharge - Discount + gratuity - CouponAmount + CreditCharge + phone_service_charge, "0.00");
            }
            // The grand total always adds CreditCharge. Example: subtotal 40, charge 5, tax 3.6,
            // gratuity 6 and no other adjustments give rdm(54.6).
            lbconclusion.Text = CommonBase.CNN.rdm(PayableSum + dcharge + PayableTax - Discount + gratuity - CouponAmount + CreditCharge + phone_service_charge);
        }

        /// <summary>
        /// Rebuilds the payment helper from the current tables before the list and the prices are
        /// redrawn, so all three reflect the same data.
        /// </summary>
        private void ShowList()
        {
            orderPayment = new OrderPayment(CommonBase.CNN.ordertable, invoicetable, OrderDetailDataTable);
            refreshPnlist();
            ShowPrice();
        }

        /// <summary>
        /// Sets the row's "clicked" flag in memory only. A row that was Unchanged is accepted again
        /// so that selecting it does not mark it as modified. Rows already Added or Modified keep
        /// their state, so their pending edits are not committed by this call.
        /// </summary>
        private void SaveDataRowToDB(DataRow myDataRow, bool b)
        {
            bool wasUnchanged;
            wasUnchanged = myDataRow.RowState == DataRowState.Unchanged;
            myDataRow["clicked"] = b;
            if (wasUnchanged)
            {
                myDataRow.AcceptChanges();
            }
        }

        private void SaveDataRowToDB(DataRowView dvrow, bool b)
        {
            SaveDataRowToDB(dvrow.Row, b);
        }

        /// <summary>
        /// Toggles the "clicked" flag of the view row at the given position.
        /// </summary>
        private void revbut(int index)
        {
            DataRowView dvrow = OrderDetailDataTable.DefaultView[index];
            SaveDataRowToDB(dvrow, (!(Convert.ToBoolean(dvrow["clicked"]))));
        }

        /// <summary>
        /// Handles a click on a list button: the button's Name carries the row index as an integer,
        /// and int.Parse throws if it does not.
        /// </summary>
        private void listbnclick(object sender, System.EventArgs e)
        {
            int index;
            index = int.Parse(((Button)sender).Name);
            string DishID = OrderDetailDataTable.Rows[index]["DishID"].ToString();

            // A sub-item that is already finished cannot be selected or deselected.
            if (CommonBase.CNN.isSubItem(DishID) && CommonBase.CNN.GetBoolean(OrderDetailDataTable.Rows[index]["finished"]))
            {
                return;
            }
            bnSpecialPrice.Enabled = false;

            revbut(index);

            refreshPnlist();
            // After toggling, the indexes of clicked unfinished rows decide the special panel's
            // fate: it is refreshed if it is visible and anything is selected, and hidden when
            // nothing is.
            dishindexlist = GetDishIndexID(false);
            if (dishindexlist.Count > 0)
            {
                if ((plSpecialEdit.Visible == true))
                {
                    showspecial(filter, SpMenuPageNum);
                    showspecialcat(SpCatPageNum);
                    loadMethod();
                }
            }
            else
            {
                plSpecialEdit.Visible = false;
                plSpecialEdit.SendToBack();
            }
        }

        /// <summary>
        /// Deselects every row in the view; it does nothing when no order detail table exists.
        /// </summary>
        internal void ClearFlag()
        {
            if (Object.Equals(OrderDetailDataTable, null))
            {
                return;
            }

            for (int index = 0; index <= OrderDetailDataTable.DefaultView.Count - 1; index++)
            {
                DataRowView dvrow = OrderDetailDataTable.DefaultView[index];
                SaveDataRowToDB(dvrow, false);
            }
        }

        /// <summary>
        /// Selects every row in the view, using the same state-preserving setter as ClearFlag.
        /// </summary>
        private void SetFlagTrue()
        {
            for (int index = 0; index <= OrderDetailDataTable.DefaultView.Count - 1; index++)
            {
                DataRowView dvrow = OrderDetailDataTable.DefaultView[index];
                SaveDataRowToDB(dvrow, true);
            }
        }

        /// <summary>
        /// Replaces the selection: clears all flags, then marks each row whose primary key value
        /// appears in dishlist. A null list leaves nothing selected.
        /// </summary>
        private void setflag(ArrayList dishlist)
        {
            this.ClearFlag();
            if (dishlist != null)
            {
                DataRow dr;
                foreach (int i in dishlist)
                {
                    dr = OrderDetailDataTable.Rows.Find(i);
                    SaveDataRowToDB(dr, true);
                }
            }
        }

        private void SetClientStatus()
        {
            CommonBase.GlobalFunctions.SetClientStatus2();
        }

        /// <summary>
        /// Form load. On screens wider than 1024 or taller than 768 it first rescales the button
        /// grids to fill the form. It then initializes data, and closes the form if that fails.
        /// Finally it applies option-driven visibility, tip defaults, colors, fonts and the table
        /// status.
        /// </summary>
        private void setorder_Load(object sender, System.EventArgs e)
        {
            priceLine1Top = lblTax.Top;
            priceLine2Top = lblTipDel.Top;
            this.label2.Text = CommonBase.GlobalFunctions.ShowUrlMess("setorder");
            btnBlank.SendToBack();
            if ((this.Height > 768 || this.Width > 1024))
            {

                GB1.Height = this.Height;
                GB1.Width = this.Width;
                plcategory.Height = GB1.Height - 10;
                // Column width is a fifth of the space left of Pnlist minus 2, and row height a
                // thirteenth of the category panel. Example: width 1280 with Pnlist 380 gives
                // 900/5 − 2 = 178.
                int pnWidth = Convert.ToInt32((GB1.Width - Pnlist.Width) / 5) - 2;
                int pnHeight = Convert.ToInt32(plcategory.Height / 13);
                bnpvcat.Height = pnHeight;
                bnpvcat.Top = 12 * pnHeight + plcategory.Top;
                bnnecat.Height = pnHeight;
                bnnecat.Top = 12 * pnHeight + plcategory.Top;
                bnpvcat.Width = pnWidth;
                bnnecat.Width = pnWidth;
                bnnecat.Left = pnWidth + plcategory.Left;
                // Category buttons form two columns, with pos counting down from 25 in collection
                // order. A button with Top > 0 moves to row (pos − pos%2)/2, so pos 25 and 24 both
                // go to row 12. Odd positions move to the right column; even ones keep their Left.
                int pos = 25;
                plcategory.Width = 2 * pnWidth;
                int pt;
                foreach (Control bn in plcategory.Controls)
                {
                    bn.Height = pnHeight;
                    bn.Width = pnWidth;
                    if (bn.Top > 0)
                    {
                        pt = (pos - (pos % 2)) / 2;
                        bn.Top = pt * pnHeight;
                    }
                    if (pos % 2 == 1)
                    {
                        bn.Left = pnWidth;
                    }
                    pos--;
                }

                Plmenu.Height = GB1.Height - 10;
                Plmenu.Width = 3 * pnWidth;
                Plmenu.Left = plcategory.Left + (2 * pnWidth) + 2;
                // Menu buttons form three columns counting down from 37, on row (pos + pos%3)/3.
                // Pos 37 (remainder 1) goes to row 12 in the right column, 36 (remainder 0) to row
                // 12 in the middle, and 35 (remainder 2) to row 12 keeping its Left.
                pos = 37;
                int pt1;
                foreach (Control bn in Plmenu.Controls)
                {
                    bn.Height = pnHeight;
                    bn.Width = pnWidth;
                    if (bn.Top > 0)
                    {
                        pt1 = (pos + (pos % 3)) / 3;
                        bn.Top = pt1 * pnHeight;
                    }
                    if (pos % 3 == 0)
                    {
                        bn.Left = pnWidth;
                    }
                    if (pos % 3 == 1)
                    {
                        bn.Left = (pnWidth * 2);
                    }
                    pos--;
                }

                btn2Main.Height = pnHeight;
                btn2Main.Top = 11 * pnHeight + Plmenu.Top;
                btnclose.Height = pnHeight;
                btnclose.Top = 12 * pnHeight + Plmenu.Top;
                btn2Main.Width = pnWidth;
                btnclose.Width = pnWidth;
                btn2Main.Left = Plmenu.Left + 2 * pnWidth;
                btnclose.Left = Plmenu.Left + 2 * pnWidth;

                Panel1.Height = GB1.Height - Panel1.Top;
                TabControl1.Height = Panel1.Height;
                TabPage1.Height = Panel1.Height;
                // Tab page controls: pos is decremented before use, so the first control gets pos
                // 14 and row (14 + 2)/3 − 1 = 4.
                pos = 15;
                int pt2;
                foreach (Control bn in TabPage1.Controls)
                {
                    pos--;
                    bn.Height = pnHeight;
                    pt2 = (pos + pos % 3) / 3 - 1;
                    bn.Top = pt2 * pnHeight;
                }

                btnBlank.Top = btndfee.Top;
                btnBlank.SendToBack();
                CheckBoxPrintTip.Top = btnBlank.Top;
                RadioButtonQuickCasher.Height = pnHeight;
                rdOP.Height = pnHeight;
                rdquic.Height = pnHeight;
                rdact.Height = pnHeight;
                bnNextOrder.Height = pnHeight;
                bnPrevOrder.Height = pnHeight;
                Button4.Height = pnHeight;
                bnspecial.Height = pnHeight;
                bnprintall.Height = pnHeight;
                bnCustomer.Height = pnHeight;

                // The right-hand buttons are stacked upward from the close button's row, one row
                // height apart.
                RadioButtonQuickCasher.Top = btnclose.Top;
                rdOP.Top = RadioButtonQuickCasher.Top - pnHeight;
                rdquic.Top = RadioButtonQuickCasher.Top - 2 * pnHeight;
                rdact.Top = RadioButtonQuickCasher.Top - 3 * pnHeight;
                bnNextOrder.Top = RadioButtonQuickCasher.Top - 4 * pnHeight;
                bnPrevOrder.Top = RadioButtonQuickCasher.Top - 5 * pnHeight;
                Button4.Top = RadioButtonQuickCasher.Top - 6 * pnHeight;
                bnspecial.Top = bnNextOrder.Top;
                bnprintall.Top = bnNextOrder.Top;
                bnCustomer.Top = bnNextOrder.Top;

                Panel1.Top = bnNextOrder.Top - 2;
                panel2.Top = Button4.Top + 5;

                label2.Top = Button4.Top - label2.Height;

                // Leaves eight row heights below the item list for the button stack.
                Pnlist.Height = GB1.Height - 8 * pnHeight;
                Pnlist.Left = GB1.Width - Pnlist.Width;

                RadioButtonQuickCasher.Left = Pnlist.Left;
                rdOP.Left = Pnlist.Left;
                rdquic.Left = Pnlist.Left;
                rdact.Left = Pnlist.Left;
                bnNextOrder.Left = Pnlist.Left;
                bnPrevOrder.Left = Pnlist.Left;
                Button4.Left = Pnlist.Left;
                this.label2.Left = Pnlist.Left;
                bnspecial.Left = Pnlist.Left + bnPrevOrder.Width;
                bnprintall.Left = Pnlist.Left + 2 * bnPrevOrder.Width;
                bnCustomer.Left = Pnlist.Left + 3 * bnPrevOrder.Width;

                Panel1.Left = GB1.Width - Panel1.Width;
                panel2.Left = Pnlist.Left + bnPrevOrder.Width;

                this.lbOrderType.Left = Pnlist.Left;
                this.lbinfo.Left = GB1.Width - lbinfo.Width;

                this.lbItems.Left = lbOrderType.Left + lbOrderType.Width;

                // True only for forms wider than 1024 but at most 768 high; Panel1 is then pinned
                // to the bottom edge.
                if ((this.Height <= 768))
                {
                    Panel1.Top = this.Height - Panel1.Height;
                }
            }

            // Initialization must succeed before the order is loaded and shown; on failure the
            // form closes and disposes, and the rest of the load is skipped.
            if (InitDatabase())
            {
                InitOrder();

                ShowList();
            }
            else
            {
                Close();
                Dispose();
                return;
            }

            if (sloadEasyPanel == "false")
            {
                if (CommonBase.CNN.EnableQuickCasher == true)
                {
                    RadioButtonQuickCasher.Enabled = true;
                }
                else
                {
                    RadioButtonQuickCasher.Enabled = false;
                }
            }

            if (this.OrderType == (int)OrderTypes.DINE_IN && CommonBase.CNN.NotDineinChangeOrderType == true)
            {
                bnChangeOrderType.Enabled = false;
            }

            if (OrderType == (int)OrderTypes.DINE_IN | OrderType == (int)OrderTypes.Party)
            {
                CheckBoxPrintTip.Visible = true;
                btnBlank.Visible = false;
            }
            else
            {
                CheckBoxPrintTip.Visible = false;
                btnBlank.Visible = true;
            }

            if (CommonBase.CNN.EnablePayment == true)
            {
                btnPay.Enabled = true;
            }
            else
            {
                btnPay.Enabled = false;
            }


            if (CommonBase.CNN.langstr == "en-US")
            {
                btnTipRate.Text = CommonBase.GlobalConstants.txtTip;
            }

            btnPrint.Enabled = CommonBase.CNN.bSendSelectedDish;

            // An automatic tip rate applies to a new, empty dine-in order, or to a party of at
            // least DineInPartyNumberOfPeople guests when the host and party options are all on
            // and OrderType is 1.
            if (CommonBase.GlobalConstants.blnAutoAddTip && OrderType == (int) OrderTypes.DINE_IN &&
                OrderDetailDataTable.Rows.Count == 0)
            {
                _Tip = Convert.ToDouble(CommonBase.CNN.tiprate*100);
                txtTipRate.Text = _Tip.ToString();
            }
            else if (CommonBase.CNN.IfNeedHostFunction && CommonBase.CNN.DineInPartyFunction && CommonBase.CNN.DineInPartyAutoTip && GuestNumber >= CommonBase.CNN.DineInPartyNumberOfPeople && OrderType == 1)
            {
                _Tip = Convert.ToDouble(CommonBase.CNN.tiprate * 100);
                txtTipRate.Text = _Tip.ToString();
            }

            CheckBoxPrintTip.Checked = CommonBase.CNN.PrintTips;

            // Special-method buttons take colors 0 to 8, so colors needs at least nine entries.
            rtbAdd.BackColor = colors[1];
            rtbadd2.BackColor = colors[2];
            rtbadd3.BackColor = colors[3];
            rtbsub.BackColor = colors[4];
            rtbsub2.BackColor = colors[5];
            rtbw.BackColor = colors[6];
            rdnormal.BackColor = colors[0];
            rtbOnly.BackColor = colors[7];
            rtbEmpty.BackColor = colors[8];

            this.Focus();
            this.TabIndex = 0;

            if (CommonBase.CNN.SetOrderDefaultToInput == true)
            {
                rdquic.Checked = true;
            }

            SetTableStatus(OrderID);
            
            if (OrderType == 0)
            {
                btndfee.Visible = true;
                btndfee.Enabled = true;
            }
            else
            {
                btndfee.Visible = false;
                btndfee.Enabled = false;
            }
            if (!CommonBase.CNN.isHost && CommonBase.CNN.OnlyHostDisc)
            {
                btnDishDisc.Visible = false;
                bnDiscount.Visible = false;
            }
            if (CommonBase.CNN.IsPrintLabel)
            {
                btSetLabel.Visible = true;
                btSetLabel.Text = (CommonBase.CNN.clang == 0) ? "Set/UnSet Label" : "設置/取消 標簽";
            }
            // Swaps the tax row with the tip row using the Top values captured at the start of
            // load.
            if (CommonBase.CNN.SwapLocationTaxDiscount)
            {
                this.ltTax.Top = priceLine2Top;
                this.lblTax.Top = priceLine2Top;
                this.ltTip.Top = priceLine1Top;
                this.lblTipDel.Top = priceLine1Top;
            }
            #region "Font For new Menu"
            // One bold Arial font at MenuFontShowSize is shared by every category and menu button.
            Font subFont = new Font("Arial", CommonBase.CNN.MenuFontShowSize, FontStyle.Bold);
            foreach (Control lc in plcategory.Controls)
            {
                lc.Font = subFont;
            }
            foreach (Control lc in Plmenu.Controls)
            {
                lc.Font = subFont;
            }
            #endregion
        }

        /// <summary>
        /// Moves the order's row in orderntable from status 0 to 1; rows with any other status are
        /// untouched. An exception from the update is swallowed, and the connection is closed
        /// afterwards either way.
        /// </summary>
        private void SetTableStatus(int OrderID)
        {
            System.Data.IDbConnection dbConn = CommonBase.GlobalLib.InitDB(CommonBase.CNN.GetConnectionString());

            try
            {
                string sqlstr = "update orderntable set status = 1 where OrderID = " + OrderID + " and status = 0";
                CommonBase.GlobalLib.UpdateDB(dbConn, sqlstr, null);               
            }
            catch (Exception ex)
            { 
            
            }
            dbConn.Close();
        }

        /// <summary>
        /// For Special panel refresh use
        /// </summary>
        private ArrayList GetDishIndexIDForSp()
        {
            // Returns the "indexs" value of every row in the view, whether or not it is selected.
            ArrayList res = new ArrayList();

            foreach (DataRowView dvrow in OrderDetailDataTable.DefaultView)
            {
                res.Add(dvrow["indexs"]);
            }

            return res;
        }

        /// <summary>
        /// Returns the "indexs" of clicked, unfinished rows. When vAddSign is true and
        /// IsAddAfterSendAll is on, each clicked finished row is instead re-added as a new dish
        /// with the same fee and a copy of its specials, and it is not put in the result. A failed
        /// buffet check shows a message, clears buffetDishadd and skips the row. A dish outside its
        /// time is named in OutTimeDish and sets someDishOutTime.
        /// </summary>
        private ArrayList GetDishIndexID(bool vAddSign)
        {
            ArrayList res = new ArrayList();

            string sql;
            int dishindex;
            foreach (DataRowView dvrow in OrderDetailDataTable.DefaultView)
            {
                if (System.Convert.ToBoolean(dvrow["clicked"]) && !CommonBase.CNN.GetBoolean(dvrow["finished"]))
                {
                    res.Add(dvrow["indexs"]);
                }
                else if (vAddSign && System.Convert.ToBoolean(dvrow["clicked"]) && CommonBase.CNN.IsAddAfterSendAll && CommonBase.CNN.GetBoolean(dvrow["finished"]))
                {
                    sql = Convert.ToString(dvrow["dishID"]);
                    if (!CommonBase.GlobalFunctions.isBuffetDishAdd(sql, OrderType, OrderDetailDataTable))
                    {
                        MessageBox.Show("Please Select  Buffet price first. ");
                        buffetDishadd = false;
                        continue;
                    }
                    if (CommonBase.GlobalFunctions.isDishOutTime(sql))
                    {
                        string name = "";
                        bool isScale = false;
                        bool isSpecial = false;
                        CommonBase.CNN.getDishName(sql, CommonBase.CNN.langstr, ref name, ref isScale, ref isSpecial);
                        // A name already contained in OutTimeDish is not appended a second time.
                        if (OutTimeDish.IndexOf(name) == -1)
                        { OutTimeDish = OutTimeDish + "   " + name; }
                        someDishOutTime = true;
                    }
                    else
                    {
                        AddDish(Convert.ToString(dvrow["dishID"]), Convert.ToDouble(dvrow["fee"]));
                        //copy dish specials
                        dishindex = getCurrentNewDishIndex();
                        if (dishindex > 0)
                        {
                            copyDishSpecial(OrderID, dishindex, int.Parse(dvrow["indexs"].ToString()));
                        }
                    }

                    // The payment helper is rebuilt after each re-added row so it sees the new
                    // detail row.
                    orderPayment = new OrderPayment(CommonBase.CNN.ordertable, invoicetable, OrderDetailDataTable);
                }
            }
            return res;
        }

        /// <summary>
        /// Copies, in the database, every special of oldDishIndex to newDishIndex within order
        /// pOrderID, keeping method, fee, count and addid. It then reloads SpecialDetailTable for
        /// the form's OrderID and keys it on DishIDindex plus specialid. If the reload fails, a
        /// message is shown and the previous table stays in place.
        /// </summary>
        private void copyDishSpecial(int pOrderID, int newDishIndex,
                                     int oldDishIndex)
        {
            System.Data.IDbConnection dbConn = null;
            dbConn = CommonBase.GlobalLib.InitDB(CommonBase.CNN.GetConnectionString());
            string sqlstr0 = @"insert into specialdetails(oid, dishidindex, specialid, methodid, subfee,item,addid) " +
                             " select oid, " + newDishIndex +
                             ", specialid, methodid, subfee,item,addid from specialdetails where oid= " + pOrderID +
                             " and dishidindex=" + oldDishIndex;

            CommonBase.GlobalLib.UpdateDB(dbConn, sqlstr0, null);
            // The GuidAvoidCache value is added as an extra selected column, so the query text
            // differs on each call.
            string sqlstr = "select sd.*, '" + CommonBase.GlobalFunctions.GuidAvoidCache() + "' from specialdetails sd where oid=" + OrderID;
            try
            {
                SpecialDetailTable = CommonBase.GlobalLib.TableFill(dbConn, sqlstr, (System.Data.IDbTransaction)null);
                this.SpecialDetailTable.PrimaryKey = new System.Data.DataColumn[] { this.SpecialDetailTable.Columns["DishIDindex"], this.SpecialDetailTable.Columns["specialid"] };

            }
            catch
            {
                MessageBox.Show("Fill SpecialDetail Eror");
            }
            dbConn.Close();
        }

        /// <summary>
        /// Sets the dish's fee to the sum of subfee × item over its specials. For example, 0.50 × 2
        /// plus 1.00 × 1 gives 2.00, and a dish with no specials gets 0. It expects an order detail
        /// row with that "indexs".
        /// </summary>
        private void RecaculateFee(int dishindex)
        {
            DataRow[] rows1 = OrderDetailDataTable.Select("indexs=" + dishindex);
            DataRow[] rows2 = SpecialDetailTable.Select("DishIDindex=" + dishindex);

            double newfee = 0;

            for (int i = 0; i <= rows2.Length - 1; i++)
            {
                newfee = newfee + (Convert.ToDouble(rows2[i]["subfee"])*Convert.ToInt32(rows2[i]["item"]));
            }
            rows1[0]["fee"] = newfee;
        }

        /// <summary>
        /// Same calculation, also returning the new fee through the ref parameter for the customer
        /// display callers.
        /// </summary>
        private void RecaculateFee(int dishindex, ref double fee)
        {
            DataRow[] rows1 = OrderDetailDataTable.Select("indexs=" + dishindex);
            DataRow[] rows2 = SpecialDetailTable.Select("DishIDindex=" + dishindex);

            double newfee = 0;

            for (int i = 0; i <= rows2.Length - 1; i++)
            {
                newfee = newfee + (Convert.ToDouble(rows2[i]["subfee"])*Convert.ToInt32(rows2[i]["item"]));
            }
            rows1[0]["fee"] = newfee;
            fee = newfee;
        }

        /// <summary>
        /// Renumbers "indexs" as 1..n in table row order and accepts each row, so the renumbering
        /// is not left as a pending change; the list is then redrawn.
        /// </summary>
        private void ReCountIndexs()
        {
            int index = 1;
            foreach (DataRow row in OrderDetailDataTable.Rows)
            {
                row["indexs"] = index;
                index++;
                row.AcceptChanges();
            }
            refreshPnlist();
        }

        /// <summary>
        /// Removes a dish's specials from memory and shifts every higher DishIDindex down by one to
        /// follow the removed dish, accepting each change. It then deletes that index's specials
        /// from the database, recomputes the fee at the index and pushes the amount to the customer
        /// display.
        /// </summary>
        private void DeleteSpecials(int dishindex)
        {
            DataRow[] rows = SpecialDetailTable.Select("DishIDindex=" + dishindex);
            for (int i = 0; i <= rows.Length - 1; i++)
            {
                SpecialDetailTable.Rows.Remove(rows[i]);
                SpecialDetailTable.AcceptChanges();
            }
            foreach (DataRow row in SpecialDetailTable.Rows)
            {
                if (Convert.ToInt32(row["DishIDindex"]) > dishindex)
                {
                    row["DishIDindex"] = Convert.ToInt32(row["DishIDindex"])-1;
                    row.AcceptChanges();
                }
            }

            System.Data.IDbConnection dbConn = CommonBase.GlobalLib.InitDB(CommonBase.CNN.GetConnectionString());
            string sqlstr = "delete from specialdetails where oid=" + OrderID + " and dishidindex=" + dishindex;
            CommonBase.GlobalLib.UpdateDB(dbConn, sqlstr, null);
            dbConn.Close();

            double subfee = 0;
            RecaculateFee(dishindex, ref subfee);

            // Display type 2 and 1 send the current total label to the LED routines; any other
            // type also sends the recomputed special fee.
            if (CommonBase.CNN.CustDispWhenOrder)
            {
                if (CommonBase.CNN.customerdisplayType == 2)
                {
                    CommonBase.CNN.CustomerDisplayLED2(this.lbconclusion.Text, "2");
                }
                else if (CommonBase.CNN.customerdisplayType == 1)
                {
                    CommonBase.CNN.CustomerDisplayLED1(this.lbconclusion.Text, "2");
                }
                else
                {
                    CommonBase.CNN.customerdisplay(subfee, this.lbconclusion.Text, "Special Fee");
                }
            }

        }

        /// <summary>
        /// Drops all specials of one dish from memory only, without renumbering or touching the
        /// database, then recomputes that dish's fee and updates the customer display as
        /// DeleteSpecials does.
        /// </summary>
        private void RemoveSpecial(int dishindex)
        {
            DataRow[] rows = SpecialDetailTable.Select("DishIDindex=" + dishindex);
            int i;
            for (i = 0; i <= rows.Length - 1; i++)
            {
                SpecialDetailTable.Rows.Remove(rows[i]);
                SpecialDetailTable.AcceptChanges();
            }
            double subfee = 0;
            RecaculateFee(dishindex, ref subfee);

            if (CommonBase.CNN.CustDispWhenOrder)
            {
                if (CommonBase.CNN.customerdisplayType == 2)
                {
                    CommonBase.CNN.CustomerDisplayLED2(this.lbconclusion.Text, "2");
                }
                else if (CommonBase.CNN.customerdisplayType == 1)
                {
                    CommonBase.CNN.CustomerDisplayLED1(this.lbconclusion.Text, "2");
                }
                else
                {
                    CommonBase.CNN.customerdisplay(subfee, this.lbconclusion.Text, "Special Fee");
                }
            }
        }

    }
}

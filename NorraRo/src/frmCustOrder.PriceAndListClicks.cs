/*
 * Works out and shows the price breakdown for the order being edited, handles clicks on the item
 * list's row and quantity buttons, and sends the order to the kitchen. ShowPrice takes the
 * subtotal and tax from the detail rows, paid invoices and coupons, then applies the tax rules,
 * gratuity, the discount cap and the delivery fee (through setDcharge and CalcDistDcharge) before
 * writing the labels. A row click sets or toggles the in-memory "clicked" column through revbut
 * and SaveDataRowToDB, and GetDishIndexID then rebuilds dishindexlist from it. A quantity edit
 * goes through ClickQ and setQty, which update the row and call ShowList to redraw and reprice.
 * Form fields such as PayableSum, PayableTax, taxamount, Discount, dcharge, dGratuity and _Tip are
 * shared: ShowPrice writes them and setDcharge, saveGratuity and EmailSend read them.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Data;
using LanriRo;
using MySql.Data.Types;
using Common;
namespace NorraRo
{
    public partial class frmCustOrder : System.Windows.Forms.Form
    {
        /// <summary>
        /// Recomputes every price field and label in a fixed order: base sums, tax rules, tip,
        /// discount cap, delivery fee, labels, then the split-mode override. Later steps read
        /// values set by earlier ones, so moving a block changes the results.
        /// </summary>
        internal void ShowPrice()
        {
            // Without a detail table nothing is recalculated, and the labels keep their last
            // values.
            if (OrderDetailDataTable == null) return;
            tipAmt = 0;
            taxamount = 0;
            double tips = 0;
            double DisFee = 0;
            double paidAmt = 0;
            DataView dvDetail = OrderDetailDataTable.DefaultView;
            if (CNN.boolConfig("IsTaxAfterDiscount"))
            {
                DisFee = CNN.caculateorderfeeEx(dvDetail, Discount, ref PayableSum, ref PayableTax);
            }
            else
            {
                DisFee = CNN.caculateorderfee(dvDetail, ref PayableSum, ref PayableTax);
            }

            // paidAmt and tips come from the invoice rows already paid. paidAmt is subtracted from
            // the order totals below.
            CNN.caculatepaiddishfee(this.invoicetable.DefaultView, ref paidAmt, ref tips);
            // Coupons are loaded only for saved orders (OrderID > 0); otherwise CouponList and
            // CouponAmount keep their previous values.
            if (OrderID > 0) CNN.caculateCoupon(OrderID.ToString(), ref CouponList, ref CouponAmount);
            double orderTotal = PayableSum + PayableTax - paidAmt;
            double foodtotal = PayableSum - paidAmt;

            // A checked chkPaytaxable means the order is tax exempt, and the else branch zeroes
            // both tax fields.
            if (!chkPaytaxable.Checked)
            {
                // With AddTaxForDineInOnly, only OrderType 1 keeps the full tax. Other types are
                // taxed only on the menu categories listed in MustIncludeTaxMenuCatagory, and an
                // empty setting means no tax at all.
                if (CNN.boolConfig("AddTaxForDineInOnly"))
                {
                    if (OrderType == 1)
                        taxamount = PayableTax;
                    else
                    {
                        string str = CNN.config("MustIncludeTaxMenuCatagory");
                        if (str.Length == 0)
                        {
                            taxamount = 0;
                            PayableTax = 0;
                        }
                        else
                        {
                            // The setting is pipe-separated with empty parts dropped, so "A||B|"
                            // gives ["A","B"], and "|" alone gives an empty array and zero tax.
                            string[] categarr = str.Split("|".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                            if (categarr.Length == 0 || dvDetail.Count == 0)
                            {
                                taxamount = 0;
                                PayableTax = 0;
                            }
                            else
                            {
                                // caculateMustTax fills taxamount for the listed categories only,
                                // and its return value replaces DisFee for the label split.
                                DisFee = CNN.caculateMustTax(dvDetail, ref taxamount, categarr);
                                PayableTax = taxamount;
                                orderTotal = PayableSum + PayableTax - paidAmt;
                            }
                        }
                    }
                }
                else
                {
                    taxamount = PayableTax;
                }
            }
            else
            {
                PayableTax = 0; taxamount = 0;
            }
            string tips_str = "";
            // When a tip rate is set, the tip is the invoice tips plus dGratuity. The rate is then
            // restated as a percentage of subtotal plus delivery; for example, dGratuity 5 on
            // PayableSum 45 and dcharge 5 gives _Tip 10. The 0.001 guard prevents division by
            // zero. dcharge here still holds the value from the previous ShowPrice run, because
            // setDcharge is called further down.
            if ((_Tip) > 0)
            {
                tipAmt = tips + dGratuity;
                dGratuity = tipAmt - tips;
                if (PayableSum + dcharge > 0.001)
                {
                    _Tip = (dGratuity / (PayableSum + dcharge) * 100);
                }
                // Writes the gratuity and rate to the orders table and reloads CNN.ordertable.
                saveGratuity(OrderID);
                tips_str = " Tip: " + String.Format("{0:$0.00}", tipAmt);
            }
            else tipAmt = tips + dGratuity;

            // The discount is capped at the subtotal: a Discount of 60 on a PayableSum of 45
            // becomes 45.
            if (Discount > PayableSum * 1)
            {
                Discount = PayableSum * 1;
            }
            // Rounds to two decimals through a formatted string; for example, 3.456 becomes 3.46.
            if (Discount != 0) Discount = Convert.ToDouble(Globals.StringFormat(Discount, "0.00"));
            if (Discount != 0)
            {
                tips_str += "Discount:" + Globals.StringFormat(Discount, "$0.00") + Globals.CRLF;
            }
            else
            {
                tips_str += Globals.CRLF;
            }
            //配送费
            if (OrderType == 0)
            {
                // Only delivery orders (OrderType 0) get a fee from setDcharge, and every other
                // type has dcharge zeroed. With EnableTaxForDeliveryFee the fee is taxed at
                // CNN.TAX3; for example, dcharge 5 at 0.08 adds 0.40 to taxamount.
                setDcharge();
                if (CNN.boolConfig("EnableTaxForDeliveryFee"))
                {
                    taxamount += dcharge * CNN.TAX3;
                    PayableTax = taxamount;
                }
            }
            else dcharge = 0;
            // An empty order drops every extra charge. Otherwise a delivery subtotal below
            // DeliveryMiniDishAmount is raised to it (12 with a minimum of 15 becomes 15). This
            // happens after setDcharge, so the fee was decided on the real subtotal.
            if (PayableSum == 0)
            {
                dcharge = 0;
                tipAmt = 0;
                dGratuity = 0;
                OtherCharge = 0;
            }
            else if (OrderType == 0 && PayableSum < CNN.doubConfig("DeliveryMiniDishAmount"))
                PayableSum = CNN.doubConfig("DeliveryMiniDishAmount");
            if (dcharge > 0)//有配送费
            {
                tips_str += "Delivery Charge:" + Globals.StringFormat(dcharge, "$0.00");
            }
            // The subtotal label adds DisFee and the tax label subtracts it, so the two labels
            // still add up to PayableSum + taxamount.
            lblSubtotal.Text = Globals.StringFormat(PayableSum + DisFee, "0.00");
            lblTax.Text = Globals.StringFormat(taxamount - DisFee, "0.00");
            if (CNN.boolConfig("IsPrintTaxPcent") && PayableSum > 0.001)
            {

                // When OnlyTAX() returns 1111, the percentage is derived from the amounts
                // (taxamount 4 on PayableSum 50 shows 8.000%). Otherwise it is the configured rate
                // times 100.
                double tax_pcent = CNN.OnlyTAX() == 1111 ? Math.Round(taxamount / PayableSum * 100, 3) : Math.Round(CNN.OnlyTAX() * 100, 3);
                ltTax.Text = CNN.funcLang("Tax") + Globals.StringFormat(tax_pcent, "0.000") + "%";
            }
            else
                ltTax.Text = CNN.funcLang("Tax") + (chkPaytaxable.Checked ? "(" + CNN.funcLang("No Tax") + ")" : "");
            lblDelievery.Text = Globals.StringFormat(dcharge, "0.00");
            // Discount and coupons are shown together as a negative figure: 5 and 2 show -7.00.
            lblDiscountNew.Text = Globals.StringFormat(0 - Discount - CouponAmount, "0.00");
            lblTipDel.Text = Globals.StringFormat(tipAmt, "0.00");
            // Grand total: for example, 50 + 5 delivery + 4 tax - 5 discount + 6 tip - 2 coupon +
            // 0 other = 58.00.
            lbconclusion.Text = Globals.StringFormat(PayableSum + dcharge + taxamount - Discount + tipAmt - CouponAmount + OtherCharge, "0.00");
            // In split mode "1", the subtotal and tax come from the stored order row rather than
            // the detail rows, so both labels and the total are overwritten. The tip rate is
            // recomputed against that subtotal and saved again.
            if (splitMode == "1")
            {
                PayableSum = Convert.ToDouble(CNN.ordertable.Rows[0]["subtotal"]);
                taxamount = Convert.ToDouble(CNN.ordertable.Rows[0]["tax"]);
                PayableTax = taxamount;
                if (chkPaytaxable.Checked)
                {
                    PayableTax = 0; taxamount = 0;
                }
                lblSubtotal.Text = Globals.StringFormat(PayableSum, "0.00");
                lblTax.Text = Globals.StringFormat(taxamount, "0.00");
                lbconclusion.Text = Globals.rdm(PayableSum + dcharge + taxamount - Discount + tipAmt - CouponAmount + OtherCharge);
                if (PayableSum + dcharge > 0.001)
                {
                    _Tip = (dGratuity / (PayableSum + dcharge) * 100);
                }
                saveGratuity(OrderID);
            }


        }
        /// <summary>
        /// Decides dcharge for a delivery order. The fee comes from the customer's stored fee, else
        /// from the distance tiers when those are configured, else from DefaultDeliveryFee while
        /// the order is under MinDelCharAmt. Two final overrides can still zero it.
        /// </summary>
        private void setDcharge()
        {


            // The customer-specific fee is loaded only when no fee is set yet and a customer is
            // attached (cid != -1).
            if (dchargeamount < 0.01 && cid != -1) dchargeamount = CNN.getCustomerDcharge(cid);

            // Distance pricing needs both DistanceDcharge and GeoLocation set (more than two
            // characters) and no fixed fee already chosen.
            if (CNN.DistanceDcharge.Trim().Length > 2 && CNN.GeoLocation.Trim().Length > 2 && dchargeamount < 0.01)
            {
                // DeliveryAddr caches the last address looked up, so repeated ShowPrice calls do
                // not query the distance again for the same address.
                if (DeliveryAddr == "" || DeliveryAddr != caddr)
                {
                    DeliveryAddr = caddr;
                    if (DeliveryAddr.Trim() != "") dchargeamount = CalcDistDcharge(DeliveryAddr + " " + ccity + "," + czip);
                }
                // The small addend nudges halfway values upward before rounding to cents: 2.345
                // becomes 2.34501 and rounds to 2.35.
                if (dchargeamount > 0) dcharge = Math.Round((dchargeamount + 0.00001), 2);
            }
            else if ((dcharge < 0.01 && CNN.boolConfig("DeliveryFeeMustNotZero")) || (TodaysID == 0 && dcharge < 0.01))
            {
                // A fee applies only to a non-empty order whose subtotal plus tax minus discount
                // is under MinDelCharAmt. The stored customer fee is preferred over
                // DefaultDeliveryFee.
                if (PayableSum > 0 && PayableSum + PayableTax - Discount < CNN.doubConfig("MinDelCharAmt"))
                {
                    if (dchargeamount > 0) dcharge = Math.Round((dchargeamount + 0.00001), 2);
                    else dcharge = Math.Round(CNN.doubConfig("DefaultDeliveryFee") + 0.0001, 2);
                }
                else
                    dcharge = 0;
            }
            //if the pay more than MinDelCharAmt, there is no delivery charge
            if (PayableSum + taxamount - Discount >= CNN.doubConfig("MinDelCharAmt")) dcharge = 0;
            // A manually entered fee of zero (boolIndchar with inputdcharge 0) forces free
            // delivery, unless DeliveryFeeMustNotZero is set.
            if (boolIndchar && inputdcharge == 0 && !(CNN.boolConfig("DeliveryFeeMustNotZero"))) dcharge = 0;
        }
        /// <summary>
        /// Returns the delivery fee for the distance to the customer. With MapRouter "1", it
        /// geocodes strAddr and measures from the store coordinates. Otherwise it asks MapDistance
        /// using the caddr, ccity and czip fields rather than strAddr.
        /// </summary>
        private double CalcDistDcharge(string strAddr)
        {
            double dist_dcharge = 0;
            double dist = 0;
            // GeoLocation must hold at least two "|"-separated parts ("lat|long"), or the [1]
            // index below throws.
            string[] geoLocation = CNN.GeoLocation.Trim().Split("|".ToCharArray());
            if (CNN.config("MapRouter") == "1")
            {
                string[] oPoints = { "", "" };
                oPoints = CNN.getGeoCoords(strAddr);
                // If either coordinate pair is blank, dist stays 0, which selects the first tier.
                if (geoLocation[0].Trim().Length > 0 && geoLocation[1].Trim().Length > 0 && oPoints[0].Trim().Length > 0 && oPoints[1].Trim().Length > 0)
                {
                    double sLat = double.Parse(geoLocation[0]);
                    double sLong = double.Parse(geoLocation[1]);
                    double dLat = double.Parse(oPoints[0]);
                    double dLong = double.Parse(oPoints[1]);
                    dist = CNN.CalcDistance(sLat, sLong, dLat, dLong);
                }
            }
            else
            {
                dist = CNN.MapDistance.getDistance(caddr, ccity, czip);
            }
            // DistanceDcharge is "limit$fee" tiers joined by ";" in ascending limit order. The
            // first tier whose limit exceeds dist wins, and beyond all limits the last tier's fee
            // applies. With "3$2;6$4;10$6", dist 4.5 gives 4 and dist 12 gives 6. Segments without
            // "$" are skipped, so with a trailing ";" the last-tier fallback never fires and a
            // distance beyond every limit yields 0.
            string[] SD = CNN.DistanceDcharge.Split(";".ToCharArray());
            bool exloop = false;
            for (int i = 0; i < SD.Length; i++)
            {
                string[] sDcost = SD[i].Split("$".ToCharArray());
                if (sDcost.Length > 1)
                {
                    if (dist < Convert.ToDouble(sDcost[0]) && !exloop)
                    {
                        dist_dcharge = Convert.ToDouble(sDcost[1]);
                        exloop = true;
                    }
                    if (i == SD.Length - 1 && dist >= Convert.ToDouble(sDcost[0]) && !exloop) dist_dcharge = Convert.ToDouble(sDcost[1]);

                }
            }
            // A zero fee becomes DefaultDeliveryFee when DeliveryFeeMustNotZero is set.
            if (dist_dcharge < 0.01 && CNN.boolConfig("DeliveryFeeMustNotZero")) dist_dcharge = CNN.doubConfig("DefaultDeliveryFee");
            return dist_dcharge;
        }

        /// <summary>
        /// Ends processes matching the given name through CNN.FindAndKillProcess. Any exception is
        /// swallowed.
        /// </summary>
        private void KillMapPoint()
        {
            try
            {
                CNN.FindAndKillProcess("mappoint");
            }
            catch
            {
            }
        }
        /// <summary>
        /// Deletes every *.ptt file in the folder of tmpFilename, not just that file; only the
        /// path's directory is used. Each failure is ignored, so one locked file does not stop the
        /// rest.
        /// </summary>
        private void DeleteTmpFiles(string tmpFilename)
        {
            System.IO.FileInfo fileinfor = new System.IO.FileInfo(tmpFilename);
            string[] filenames = System.IO.Directory.GetFiles(fileinfor.DirectoryName, "*.ptt");
            foreach (string fn in filenames)
            {
                try
                {
                    System.IO.File.Delete(fn);
                }
                catch { }
            }
        }

        /// <summary>
        /// Rebuilds the item list before repricing it.
        /// </summary>
        private void ShowList()
        {
            refreshPnlist();
            ShowPrice();
        }
        /// <summary>
        /// filter is expected as "column=value". The result is true only with exactly one "=" and a
        /// matching value: "catid=12" with spid "12" is true, and "a=b=c" is false.
        /// </summary>
        private bool ifCurrentCat(string spid)
        {
            if (filter == "") return false;
            string[] tmpfilterarr = filter.Split("=".ToCharArray());
            if (tmpfilterarr.Length == 2)
                return spid == tmpfilterarr[1];
            else
                return false;
        }
        /// <summary>
        /// Returns the method id that all selected dishes share for this special: 0 when none has
        /// it, and 7 when they differ (methods 2 and 2 give 2; 2 and 0 give 7). dishindexlist must
        /// not be empty, because [0] is read first.
        /// </summary>
        private int getcolor(int spid)
        {
            int basecolor = getcolor(System.Convert.ToInt32(dishindexlist[0]), spid);
            foreach (int index in dishindexlist)
            {
                if (basecolor != this.getcolor(index, spid))
                {
                    return 7;
                }
            }
            return basecolor;
        }
        private int getcolor(int index, int spid)
        {
            // Looks up by the (DishIDindex, specialid) primary key that copyDishSpecial sets. A
            // missing row gives 0.
            System.Data.DataRow drow = SpecialDetailTable.Rows.Find(new object[] { index, spid });

            if (drow == null)
            {
                return 0;
            }
            else
                return System.Convert.ToInt32(drow["methodid"]);
        }
        private void btnSubMenuClose_Click(object sender, System.EventArgs e)
        {
            this.plSubMenu.Visible = false;
        }



        /// <summary>
        /// Only sets "clicked" in memory. If the row was Unchanged, AcceptChanges keeps a click
        /// alone from marking it modified, while rows already added or edited keep their pending
        /// state.
        /// </summary>
        private void SaveDataRowToDB(System.Data.DataRow myDataRow, bool b)
        {
            bool isnew = myDataRow.RowState == System.Data.DataRowState.Unchanged;

            myDataRow["clicked"] = b;
            if (isnew)
            {
                myDataRow.AcceptChanges();
            }
        }
        private void SaveDataRowToDB(System.Data.DataRowView dvrow, bool b)
        {
            SaveDataRowToDB(dvrow.Row, b);
        }
        /// <summary>
        /// Collects indexs from every row in the view, clicked or not.
        /// </summary>
        private System.Collections.ArrayList GetDishIndexIDForSp()
        {
            System.Collections.ArrayList array = new System.Collections.ArrayList();
            foreach (System.Data.DataRowView dvrow in this.OrderDetailDataTable.DefaultView)
            {
                array.Add(dvrow["indexs"]);
            }
            return array;
        }
        /// <summary>
        /// The button's Name is the row position. Rows[index] here and DefaultView[index] in revbut
        /// point at the same row only while the view is unsorted and unfiltered.
        /// </summary>
        private void listbnclick(object sender, System.EventArgs e)
        {
            int index = System.Int32.Parse(((System.Windows.Forms.Button)sender).Name);//上面各种栏位的POSITION
            string dishid = OrderDetailDataTable.Rows[index]["DishID"].ToString();
            // Sub-items already sent (finished) do not respond to clicks.
            if (CNN.isSubItem(dishid))
            {
                if (CNN.GetBoolean(OrderDetailDataTable.Rows[index]["finished"]))
                {
                    return;
                }
            }

            this.moreSpShow(index + 1);
            this.IsSubStitute = false;

            this.revbut(index);

            refreshPnlist();

            this.dishindexlist = this.GetDishIndexID(false);
            // In multi-select, a click that cleared the last selected row is undone, so one row
            // stays selected unless it is finished.
            if (this.dishindexlist.Count == 0 && MultiSelect)
            {
                if (CNN.GetBoolean(OrderDetailDataTable.Rows[index]["finished"])) return;

                this.revbut(index);
                refreshPnlist();
                this.dishindexlist = this.GetDishIndexID(false);
            }

        }


        /// <summary>
        /// Quantity-button handler. A paid order is locked when PaidedOrderNotModify is set. The
        /// button name is "Qty" plus the row position.
        /// </summary>
        private void listbnclickQ(object sender, System.EventArgs e)
        {
            if (this.OrderID > 0)
            {
                if (CNN.GetBoolean(CNN.ordertable.Rows[0]["PayStatus"]) && CNN.boolConfig("PaidedOrderNotModify"))
                {
                    frmShowMess frm1 = new frmShowMess("This Order is Paided!", 5);
                    frm1.ShowDialog();
                    frm1.Dispose();
                    return;
                }
            }
            int index = System.Int32.Parse(((System.Windows.Forms.Button)sender).Name.Replace("Qty", ""));//上面各种栏位的POSITION

            if (MultiSelect)
            {
                revbut(index);
                refreshPnlist();
            }
            else
            {
                // A blank quantity button marks the row as not deleted again before editing.
                if (((System.Windows.Forms.Button)sender).Text == "")
                {
                    OrderDetailDataTable.Rows[index]["deleted"] = 0;
                }

                string dr = ((System.Windows.Forms.Button)sender).Text;

                ClickQ(index);
            }


        }
        /// <summary>
        /// Selects the row and opens the quantity editor. Finished sub-items are ignored.
        /// </summary>
        private void ClickQ(int index)
        {
            string dishid = OrderDetailDataTable.Rows[index]["DishID"].ToString();
            if (CNN.isSubItem(dishid))
            {
                if (CNN.GetBoolean(OrderDetailDataTable.Rows[index]["finished"]))
                {
                    return;
                }
            }
            // Changing a finished dish, or any dish once the check has printed, needs a manager
            // login when DeleteDishNeedManagerPassword is set. isLogin is cleared first, and a
            // failed SuperLogin aborts the edit.
            if ((CNN.GetBoolean(OrderDetailDataTable.Rows[index]["finished"]) || (OrderID > -1 && CNN.GetBoolean(CNN.ordertable.Rows[0]["isPrintChecked"]))) && CNN.boolConfig("DeleteDishNeedManagerPassword"))
            {
                CNN.isLogin = false;
                if (!LoginLib.SuperLogin())
                {
                    return;
                }
            }
            this.revbut(index);

            refreshPnlist();
            this.setQty(index);
        }
        /// <summary>
        /// In single-select, every flag is cleared before this row is set. In multi-select, the
        /// row's clicked flag is toggled.
        /// </summary>
        private void revbut(int index)
        {

            //判断多㣫
            DataRowView drv = this.OrderDetailDataTable.DefaultView[index];
            if (!MultiSelect)
            {
                ClearFlag();

                this.SaveDataRowToDB(drv, true);//save db
            }
            else
            {
                //save the click to db
                this.SaveDataRowToDB(drv, !System.Convert.ToBoolean(drv["clicked"]));
            }


        }
        /// <summary>
        /// Asks for a new quantity and applies it. isFinish marks dishes that are already sent or
        /// have a printed check on a saved order.
        /// </summary>
        private void setQty(int index)
        {
            string oldqty = OrderDetailDataTable.Rows[index]["quantity"].ToString();
            string dishid = System.Convert.ToString(OrderDetailDataTable.Rows[index]["dishID"]);
            bool isFinish = false;
            if (OrderID > -1) isFinish = (CNN.GetBoolean(OrderDetailDataTable.Rows[index]["finished"]) || CNN.GetBoolean(CNN.ordertable.Rows[0]["isPrintChecked"]));
            string dishname = "";
            // A name whose second-to-last character is ":" loses its last two characters: "Soup:L"
            // becomes "Soup".
            CNN.getDishName(dishid, ref dishname); if (dishname.Length > 1) { if (dishname.Substring(dishname.Length - 2, 1) == ":") dishname = dishname.Substring(0, dishname.Length - 2); }
            frmNumInput frm1 = new frmNumInput();
            frm1.showTitle = CNN.funcLang("Enter Quantity") + "," + dishname;
            frm1.IsShowDot = true;
            frm1.showDeleAll = true;
            frm1.value = oldqty;
            frm1.ShowDialog();
            // Changes apply only when the dialog is confirmed.
            if (frm1.status)
            {
                EditSuatu = true;
                double tmpdoubel = System.Double.Parse(frm1.value);

                //第四种情况 修改为0 直接删掉行,
                if (tmpdoubel < 0.001)
                {
                    // Zero on a finished dish of a saved order keeps the row but flags it deleted.
                    // Any other row gets quantity 0 and is removed through ProcessDetail.
                    if (OrderID != -1 && isFinish)
                    {
                        OrderDetailDataTable.Rows[index]["deleted"] = (int)1;
                    }
                    else
                    {
                        OrderDetailDataTable.Rows[index]["quantity"] = tmpdoubel;
                        ProcessDetail();
                    }
                }
                else
                {
                    OrderDetailDataTable.Rows[index]["quantity"] = tmpdoubel;
                    // Lowering a finished dish's quantity splits the difference into a separate
                    // delete record; old 3 and new 1 passes 2. The row is found by primary key
                    // index + 1, which relies on keys running one above positions.
                    if (isFinish && System.Convert.ToDouble(oldqty) > tmpdoubel)
                    {
                        System.Data.DataRow dr = OrderDetailDataTable.Rows.Find(index + 1);
                        this.SaveDataRowToDB(CNN.splitorderdelete(dr, index, OrderDetailDataTable, SpecialDetailTable, System.Convert.ToDouble(oldqty) - tmpdoubel, OrderID), false);

                    }
                }
                // Commits every pending edit in the table, then recombines the rows and reprices
                // through ShowList.
                OrderDetailDataTable.AcceptChanges();
                ProcessDetailComb();
                ShowList();

            }
            frm1.Dispose();

        }
        //根据选择内容来获得 dishindex 列表
        /// <param name="vAddSign">true add dish to list,false return index id </param>
        private System.Collections.ArrayList GetDishIndexID(bool vAddSign)
        {
            // Returns indexs of clicked rows that are not finished. With IsAddAfterSendAll,
            // clicked finished rows are also returned when vAddSign is false, while with vAddSign
            // true they are added again as new dishes instead of being listed.
            System.Collections.ArrayList array = new System.Collections.ArrayList();


            foreach (System.Data.DataRowView dvrow in this.OrderDetailDataTable.DefaultView)
            {
                if (System.Convert.ToBoolean(dvrow["clicked"]) && !CNN.GetBoolean(dvrow["finished"]))
                {
                    array.Add(dvrow["indexs"]);
                }
                else if (!vAddSign && System.Convert.ToBoolean(dvrow["clicked"]) && CNN.boolConfig("IsAddAfterSendAll") && CNN.GetBoolean(dvrow["finished"]))
                {
                    array.Add(dvrow["indexs"]);
                }
                else if (vAddSign && System.Convert.ToBoolean(dvrow["clicked"]) && CNN.boolConfig("IsAddAfterSendAll") && CNN.GetBoolean(dvrow["finished"]))
                {
                    string dishid = System.Convert.ToString(dvrow["dishID"]);
                    // A dish needing a buffet price is skipped with a message. Out-of-time dishes
                    // are skipped and their names added once each, space-separated, to
                    // OutTimeDish.
                    if (!GlobalFunctions.isBuffetDishAdd(dishid, OrderType, OrderDetailDataTable))
                    {
                        frmShowMess frm1 = new frmShowMess("Please Select  Buffet price first.", 5);
                        frm1.ShowDialog(); frm1.Dispose();
                        continue;
                    }
                    if (GlobalFunctions.isDishOutTime(dishid))
                    {
                        string dishname = "";
                        bool isweekday = false;
                        bool options = false;
                        CNN.getDishName(dishid, ref dishname, ref isweekday, ref options);
                        if (OutTimeDish.IndexOf(dishname) == -1)
                            OutTimeDish = OutTimeDish + "   " + dishname;
                        continue;
                    }
                    // After adding the copy, its specials are cloned from the original row when
                    // AddDish produced a new index (greater than 0).
                    AddDish(System.Convert.ToString(dvrow["dishID"]), System.Convert.ToDouble(dvrow["fee"]));
                    int newindex = getCurrentNewDishIndex();
                    if (newindex > 0)
                    {
                        copyDishSpecial(OrderID, newindex, System.Int32.Parse(dvrow["indexs"].ToString()));
                    }
                }
            }
            return array;
        }
        /// <summary>
        /// Unlike GetDishIndexID, this includes finished rows: every clicked row counts.
        /// </summary>
        private System.Collections.ArrayList GetSelectDishIndexID()
        {
            System.Collections.ArrayList array = new System.Collections.ArrayList();
            foreach (System.Data.DataRowView dvrow in this.OrderDetailDataTable.DefaultView)
            {
                if (System.Convert.ToBoolean(dvrow["clicked"]))
                {
                    array.Add(dvrow["indexs"]);
                }
            }
            return array;
        }
        public int getCurrentNewDishIndex()
        {
            return this.currentNewDishIndex;
        }
        /// <summary>
        /// Copies the old dish index's specials rows to the new index in the database. It then
        /// reloads SpecialDetailTable for this.OrderID and restores the (DishIDindex, specialid)
        /// key that getcolor's Find depends on.
        /// </summary>
        private void copyDishSpecial(int pOrderID, int newDishIndex, int oldDishIndex)
        {
            MyDBC dmyDBC = new MyDBC();

            string sqlcopyspecial = "insert into specialdetails(oid, dishidindex, specialid, methodid, subfee,item,addid)"
+ "  select oid, " + newDishIndex.ToString() + ", specialid, methodid, subfee,item,addid from specialdetails "
+ " where oid= " + pOrderID.ToString() + " and dishidindex=" + oldDishIndex.ToString()
;
            ((DbClass)dmyDBC).UpdateDB(dmyDBC.Mysqlconn, sqlcopyspecial);
            string sqls = "select sd.* " + ""
+ "  from specialdetails  sd where oid=" + this.OrderID
            ;
            try
            {
                dmyDBC.TableFill(dmyDBC.Mysqlconn, sqls, ref this.SpecialDetailTable);
                this.SpecialDetailTable.PrimaryKey = new System.Data.DataColumn[2] { this.SpecialDetailTable.Columns["DishIDindex"], this.SpecialDetailTable.Columns["specialid"] };
            }
            catch
            {
                // A failed reload shows a message, and the connection is still closed afterwards.
                frmShowMess frm0 = new frmShowMess("Fill SpecialDetail Eror", true); frm0.ShowDialog(); frm0.Dispose();
            }

            dmyDBC.Mysqlconn.Close();
            dmyDBC.Mysqlconn.Dispose();
            dmyDBC = null;
        }
        /// <summary>
        /// 保存小费数量显示信息
        /// </summary>
        /// <param name="OrderID"></param>
        private void saveGratuity(int OrderID)
        {
            // Only saved orders are written. Gratuity is stored with four decimals along with the
            // _Tip rate, and CNN.ordertable is then reloaded so later reads of the order row, such
            // as split mode and PayStatus, see the new values.
            if (OrderID > 0)
            {
                System.Data.DataTable dt = new System.Data.DataTable();
                MyDBC dmyDBC = new MyDBC();
                string sql2 = "update  orders set Gratuity="
+ Globals.StringFormat(this.dGratuity, "0.0000")
+ ", tipRateBeforePay =" + this._Tip
+ " where OrderID=" + OrderID.ToString();
                ((DbClass)dmyDBC).UpdateDB(dmyDBC.Mysqlconn, sql2);
                bool needCalTax = false;
                bool isNew = false;
                CNN.ordertable = GlobalFunctions.GetOrderInfoAndLock(OrderID, this, ref isNew, ref needCalTax);
                dmyDBC.Mysqlconn.Close();
                dmyDBC.Mysqlconn.Dispose();
                dmyDBC = null;
            }
        }
        //remote order automatically sending email
        private void EmailSend()
        {
            // Sends only for delivery orders (OrderType 0) with a customer attached and a
            // comma-separated address list in the Email setting. The HTML body lists the header,
            // customer details, a map link and image, non-deleted dishes with their specials, and
            // the totals.
            string emailadd = CNN.config("Email");
            if (this.OrderType == 0 && emailadd.Length > 0 && this.cid > -1)
            {
                string[] emailaddrs = emailadd.Split(",".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                if (emailaddrs.Length > 0)
                {
                    NorraRo.Mail email = new NorraRo.Mail();
                    string orderDate = CNN.GetDateStr(MainLib.GetServerDateTime()).Replace("'", "");
                    string emailbody = CNN.resname + "<br />" + orderDate + "<br />";
                    emailbody += CNN.OrdertypesEn[this.OrderType] + " #" + TodaysID.ToString() + "<br /><br />";

                    emailbody += "-------------------------------- <br />";
                    emailbody += "Customer Information <br />";
                    emailbody += "--------------------------------  <br />";
                    emailbody += cname + "  <br />";
                    emailbody += cphone + " <br />";
                    string custAddr = caddr + "," + ccity + "," + czip + "  <br />";
                    emailbody += custAddr + "  <br />";
                    emailbody += "<a href='http://maps.google.com/maps?saddr=" + CNN.Origin + "&daddr=" + custAddr + "'>(MAP Path)</a> <br />";
                    emailbody += "<img  alt='Customer Map' src='http://maps.google.com/maps/api/staticmap?center=" + custAddr + "zoom=17&size=600x600&maptype=roadmap&markers=red|" + custAddr + "&sensor=false ' />  <br />";
                    emailbody += "--------------------------------  <br />";
                    emailbody += "Dishes<br />";
                    emailbody += "-------------------------------- <br />";
                    int i;
                    bool deleted;
                    string dishid = "", dishname = "";
                    foreach (System.Data.DataRow dr in this.OrderDetailDataTable.Rows)
                    {
                        deleted = CNN.GetBoolean(dr["deleted"]);
                        dishid = dr["DishID"].ToString();
                        int dishindex = System.Convert.ToInt32(dr["indexs"]);
                        if (!deleted)
                        {
                            if (CNN.getDishName(dishid, ref dishname))
                            {
                                emailbody += dishname + " <br />";
                                // Specials for a dish are matched on DishIDindex and listed in
                                // addid order.
                                System.Data.DataRow[] drsp = this.SpecialDetailTable.Select("DishIDindex=" + dishindex, "addid");
                                for (i = 0; i < drsp.Length; i++)
                                {
                                    int specialid = System.Convert.ToInt32(drsp[i]["specialid"]);
                                    string specialname = "";
                                    CNN.getspecialname(specialid, ref specialname, CNN.enLang);
                                    int specialmethodid = System.Convert.ToInt32(drsp[i]["methodid"]);
                                    emailbody += "&nbsp;&nbsp;&nbsp;&nbsp;" + CNN.getSpecialMethod(specialmethodid).Trim() + " " + specialname.Trim() + " <br />";
                                }
                            }
                        }
                    }
                    emailbody += "--------------------------------  <br />";
                    emailbody += "Sub-Total:" + Globals.StringFormat(PayableSum, "0.00") + " <br />";
                    if (taxamount > 0.01) emailbody += "Tax:" + Common.Globals.StringFormat(taxamount, "0.00") + "  <br />";
                    if (dcharge > 0.01) emailbody += "Delivery Charge:" + Globals.StringFormat(dcharge, "0.00") + "  <br />";
                    if (tipAmt > 0.01) emailbody += "Tip:" + Globals.StringFormat(tipAmt, "0.00") + "  <br />";
                    if ((Discount + CouponAmount) > 0.01) emailbody += "Discount:" + Globals.StringFormat(Discount + CouponAmount, "0.00") + "  <br />";
                    // Total is subtotal + tax + delivery + tip - (discount + coupons); for
                    // example, 50 + 4 + 5 + 6 - 7 = 58.00.
                    emailbody += "Total:" + Globals.StringFormat(PayableSum + taxamount + dcharge + tipAmt - (Discount + CouponAmount), "0.00") + "  <br />";


                    email.send(emailaddrs, "POS: " + CNN.OrdertypesEn[this.OrderType] + " #" + TodaysID.ToString() + " (" + orderDate + ")", emailbody);
                }
            }
        }

        //发送到厨房打印
        private void bnsendall_Click(object sender, System.EventArgs e)
        {
            // Empty orders and orders opened for payment are not sent.
            if (this.OrderDetailDataTable.Rows.Count == 0) return;
            if (this.isPayOrder) return;
            this.palSpecialList.Visible = false;
            bool IsReturn = false;
            // The button stays disabled until the send finishes or is cancelled.
            bnsendall.Enabled = false;
            if (OrderID != -1)
            {
                // IsReturn records that the order had already gone to the kitchen, which chooses
                // reprint over first print.
                IsReturn = CNN.getOrderFinish(OrderID) == 1;//已经发送过厨房
            }
            // Nothing is printed, emailed or navigated unless SaveOrder succeeds.
            if (SaveOrder(true, 1))
            {
                if (CNN.boolConfig("IsPrintLabel"))
                {
                    // Labels print only for saved orders that are not OrderType 1.
                    if (OrderID > 0 && OrderType != 1)
                    {
                        printLabel(OrderID);
                        printLabel2(OrderID);
                    }
                }
                if (IsReturn)
                {
                    // Rows with finished 0 are items added since the last send.
                    DataRow[] SL = this.OrderDetailDataTable.Select(" finished =0 ");
                    // With new items, or with RePrintNoNeedConfirm, it reprints without asking.
                    // TempOnlyNewMenuInReprint limits the reprint to new items when configured. An
                    // order type listed in OrderTypeNoPrintPackage is skipped; this is a substring
                    // match, so "0|2" skips types 0 and 2.
                    if (CNN.boolConfig("RePrintNoNeedConfirm") || SL.Length > 0)
                    {
                        if (SL.Length > 0)
                            CNN.TempOnlyNewMenuInReprint = CNN.boolConfig("OnlyNewMenuInRePrint") || CNN.boolConfig("OnlyNewMenuInRePrintKitchen");
                        if (CNN.config("OrderTypeNoPrintPackage").IndexOf(this.OrderType.ToString()) == -1) RePrintOrderPackage(true);
                    }
                    else
                    {
                        // Asks before resending. A result of -1 cancels and re-enables the button,
                        // 1 reprints, and any other value skips printing.
                        frmShowMess frm = new frmShowMess(-1, "Do you want to send your order to kitchen again?", (CNN.boolConfig("OnlyNewMenuInRePrint") || CNN.boolConfig("OnlyNewMenuInRePrintKitchen")) && SL.Length > 0, CNN.funcLang("Only New Menu In RePrint?"));
                        frm.ShowDialog();
                        int rt = frm.Result;
                        CNN.TempOnlyNewMenuInReprint = false;
                        frm.Dispose();
                        if (rt == -1)
                        {
                            this.bnsendall.Enabled = true;
                            return;
                        }
                        else if (rt == 1)
                        {
                            if (CNN.config("OrderTypeNoPrintPackage").IndexOf(this.OrderType.ToString()) == -1) RePrintOrderPackage(true);
                        }
                    }
                    // Resets the reprint filter to its configured default after any reprint path.
                    CNN.TempOnlyNewMenuInReprint = CNN.boolConfig("OnlyNewMenuInRePrint");
                }
                else
                {
                    // First send: prints the package, then marks the order and its detail rows
                    // finished.
                    if (CNN.config("OrderTypeNoPrintPackage").IndexOf(this.OrderType.ToString()) == -1) PrintOrderPackage(true);//检查各种选框和小单
                    SetOrderFinish();//发送到厨房检查
                    SetOrderDetailFinish();
                    // A split order is divided into sub-orders. Each is loaded, repriced, printed
                    // and marked in turn, so OrderID ends as the last sub-order's id.
                    if (this.splitNum > 1)
                    {
                        System.Data.DataTable split_OID = new System.Data.DataTable();
                        split_OID = CNN.SplitSubOrder(this.OrderID);
                        for (int i = 0; i < split_OID.Rows.Count; i++)
                        {
                            this.OrderID = System.Convert.ToInt32(split_OID.Rows[i]["newID"]);
                            this.ReLoadOrder();
                            this.ShowList();
                            if (CNN.config("OrderTypeNoPrintPackage").IndexOf(this.OrderType.ToString()) == -1) PrintOrderPackage(true);
                            this.SetOrderFinish();//发送到厨房检查
                        }
                    }
                }
                // Emails the order, unlocks it and starts a fresh order.
                EmailSend();
                if (OrderID != -1) GlobalFunctions.UnLockOrder(OrderID);
                NewOrder();
            }
            bnsendall.Enabled = true;
            // MainLoadTable is cleared for every order type except 1.
            if (OrderType != 1)
                MainLoadTable = false;
            if (!CNN.boolConfig("StayOnOrderPageAfterSendAll"))
            {
                // For OrderType 1, DefaultLoadPage is restored from config unless it is already 2.
                if (CNN.DefaultLoadPage != 2 && OrderType == 1) CNN.DefaultLoadPage = CNN.intConfig("DefaultLoadPage");
                // Goes to the table page when DefaultLoadPage is 2 or MainLoadTable is set,
                // recreating the form if it was disposed.
                if (CNN.DefaultLoadPage == 2 || MainLoadTable)
                {
                    ClearOrder();
                    if (CNN.TableForm.IsDisposed)
                    {
                        CNN.TableForm = new frmtableSelect();
                        CNN.TableForm.MdiParent = this.MdiParent;
                    }
                    CNN.TableForm.Show();
                    CNN.TableForm.Activate();
                    CNN.TableForm.BringToFront();
                    CNN.TableAutoRefresh = true;
                    this.Hide();
                }
                else if (isNewOrder && OrderID == -1 && CNN.DefaultLoadPage == 3)
                {
                    ClearOrder();
                    if (!CNN.boolConfig("MainMenuWaiterLogin"))
                    {
                        WaiterID = -1;
                        CNN.WaiterID = -1;
                        lbWaiter.Text = "";
                    }
                    if (CNN.HomeForm.IsDisposed)
                    {
                        CNN.HomeForm = new frmMainMenu();
                        CNN.HomeForm.MdiParent = this.MdiParent;
                    }
                    CNN.HomeForm.Show();
                    CNN.HomeForm.Activate();
                    CNN.HomeForm.BringToFront();
                    this.Hide();
                }
            }
            bnsendall.Enabled = true;
            // Multi-select is turned off after sending unless MenuMultiSelect keeps it on.
            if (!CNN.boolConfig("MenuMultiSelect")) MultiSelect = false;


        }


    }
}

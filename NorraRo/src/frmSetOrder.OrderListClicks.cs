/*
 * Handles taps on the rows of the order-detail list and the panels those taps open, and turns them
 * into selection changes, quantity edits, dish discounts and copies of dish specials. Each row is
 * a set of controls whose names end in the row's position: the plain-numbered button, "Label",
 * "Qty" and "Price". Each handler parses that position from the sender's name and uses it as an
 * index into OrderDetailDataTable. Most handlers first stop when the order is paid and locked by
 * config, or when the pay panel is open. They then select the row through revbut, repaint with
 * refreshPnlist, and rebuild the selection with GetDishIndexID. That selection, dishindexlist,
 * decides which buttons and special panels are enabled or shown.
 */
namespace NorraRo
{
    using Common;
    using LanriRo;
    using NorraRo.PosControl;
    using System;
    using System.Collections;
    using System.Data;
    using System.Drawing;
    using System.Windows.Forms;

    public partial class frmSetOrder : Form
    {
        /// <summary>
        /// Handles a tap on a row's "Label" control: it only changes the selection and closes the
        /// list-edit panel, and it opens no quantity or price dialog.
        /// </summary>
        private void listMyLableclick(object sender, EventArgs e)
        {
            frmShowMess mess;

            // Only a saved order (OrderID above 0) is checked against PayStatus. The order's
            // header is read from the first row of CNN.ordertable.
            if (this.OrderID >0)
            {
                if (CNN.GetBoolean(CNN.ordertable.Rows[0]["PayStatus"]) && CNN.boolConfig("PaidedOrderNotModify"))
                {
                    mess = new frmShowMess("This Order is Paided!", 5);
                    mess.ShowDialog();
                    mess.Dispose();
                    return;
                }
            }

            // While the pay panel is open, the tap is ignored.
            if (this.palPay.Visible)
            {
                return;
            }


            // The label is named "Label" plus the row position, so "Label4" gives index 4. The
            // same number is used for Rows[index] here and for DefaultView[index] in revbut.
            int index = int.Parse(((Label)sender).Name.Replace("Label", ""));
            string dishid = this.OrderDetailDataTable.Rows[index]["DishID"].ToString();
            // A sub-item row that is already finished cannot be selected.
            if (CNN.isSubItem(dishid) && CNN.GetBoolean(this.OrderDetailDataTable.Rows[index]["finished"])) return;
            moreSpShow(index + 1);
            IsSubStitute = false;
            if (this.palPay.Visible)
            {
                this.palPay.Visible = false;
                this.showMenu();
            }
            this.palListEd.Visible = false;
            this.ckMultiSelect.Checked = this.MultiSelect;
            this.revbut(index);
            this.refreshPnlist();
            this.dishindexlist = this.GetDishIndexID(false);
            // In multi-select mode, tapping a selected row toggles it off. If that leaves nothing
            // selected and the row is unfinished, revbut runs again on the same row, so the tapped
            // row becomes the selection once more.
            if (this.dishindexlist.Count == 0 && this.MultiSelect && !CNN.GetBoolean(this.OrderDetailDataTable.Rows[index]["finished"]))
            {
                this.revbut(index);
                this.refreshPnlist();
                this.dishindexlist = this.GetDishIndexID(false);
            }
            // With no usable selection, the tapped position is kept in currentOldDishIndex.
            // bnspecial_Click then falls back to this row.
            if (this.dishindexlist.Count <= 0)
            {
                currentOldDishIndex = index;
            }
        }

        /// <summary>
        /// Handles a tap on a row's main button, whose name is the bare row position. Besides
        /// selecting the row, it sets up the list-edit panel, the up/down and timer controls, and
        /// whichever special or fee panel the config calls for.
        /// </summary>
        private void listbnclick(object sender, EventArgs e)
        {
            frmShowMess mess;

            if (this.OrderID > 0)
            {
                if (CNN.GetBoolean(CNN.ordertable.Rows[0]["PayStatus"]) && CNN.boolConfig("PaidedOrderNotModify"))
                {
                    mess = new frmShowMess("This Order is Paided!", 5);
                    mess.ShowDialog();
                    mess.Dispose();
                    return;
                }
            }

            if (this.palPay.Visible)
            {
                return;
            }



            // The button's whole name is the index, so "7" gives row 7. A name that is not a
            // number makes int.Parse throw.
            int index = int.Parse(((Button)sender).Name);

            string dishid = this.OrderDetailDataTable.Rows[index]["DishID"].ToString();
            if (CNN.isSubItem(dishid) && CNN.GetBoolean(this.OrderDetailDataTable.Rows[index]["finished"])) return;
            moreSpShow(index + 1);
            IsSubStitute = false;
            if (this.palPay.Visible)
            {
                this.palPay.Visible = false;
                this.showMenu();
            }
            // The list-edit panel opens only when the special-fee group is hidden, SpecialFeePopup
            // is off, and chAutoPopup's FillShapeType is 1. Its quick-special text box starts
            // empty.
            if (!this.gbSpFee.Visible && !CNN.boolConfig("SpecialFeePopup") && chAutoPopup.FillShapeType ==1)
            {
                this.palListEd.Visible = true;
                this.palListEd.BringToFront();
                txtQSpTxt.Text = "";
            }

            this.ckMultiSelect.Checked = this.MultiSelect;
            // In multi-select mode, the up/down buttons and the panel-hide timer are switched off.
            // In single mode they are switched back on.
            if (this.MultiSelect)
            {
                this.btup.Enabled = false;
                this.btdn.Enabled = false;
                this.TimerHidepal.Enabled = false;
            }
            else
            {
                this.btup.Enabled = true;
                this.btdn.Enabled = true;
                this.TimerHidepal.Enabled = true;
            }
            // When each dish may have only one unit, the add-one button is disabled.
            if (CNN.boolConfig("OnlyOneQtyForDishInOrder"))
            {
                this.BtAddOne.Enabled = false;
            }
            this.revbut(index);
            this.refreshPnlist();
            this.dishindexlist = this.GetDishIndexID(false);
            // This is the same re-select step as in listMyLableclick: in multi-select mode, an
            // unfinished row is never left unselected by the tap.
            if (this.dishindexlist.Count == 0 && this.MultiSelect && !CNN.GetBoolean(this.OrderDetailDataTable.Rows[index]["finished"]))
            {
                this.revbut(index);
                this.refreshPnlist();
                this.dishindexlist = this.GetDishIndexID(false);
            }
            if (this.dishindexlist.Count > 0)
            {
                this.btdishclear.Enabled = true;
                this.bnSpSpecial.Enabled = true;
                // Substitution needs exactly one row, so it is offered only in single-select mode.
                if (this.MultiSelect)
                {
                    this.btnSubst.Enabled = false;
                }
                else
                {
                    this.btnSubst.Enabled = true;
                }

                // With SpecialFeePopup on, the fee panel replaces the special list. btSpFee_Click
                // receives this tap's sender and arguments.
                if (CNN.boolConfig("SpecialFeePopup"))
                {
                    this.palSpecialList.Visible = false;
                    btSpFee_Click(sender, e);
                }
                else
                {

                    // With SpecialPopup on, the special-edit panel is forced open and the hide
                    // timer stopped, unless the fee group is already showing.
                    if (CNN.boolConfig("SpecialPopup") && !gbSpFee.Visible)
                    {
                        this.TimerHidepal.Enabled = false;
                        this.plSpecialEdit.Visible = true;
                        this.plSpecialEdit.BringToFront();
                    }
                    // Panels that are already open are refreshed for the new selection: the fee
                    // group, the split-tag panel and the special lists.
                    if (gbSpFee.Visible) btSpFee_Click(sender, e);
                    if (palSubSplitTag.Visible) showSplitTag();
                    if (this.plSpecialEdit.Visible)
                    {
                        this.showspecial(this.filter, this.SpMenuPageNum);
                        this.showspecialcat(this.SpCatPageNum);
                        this.loadMethod();
                    }
                }
            }
            else
            {
                // Nothing usable is selected, so the dish-level buttons are disabled. The special
                // panel closes unless SpecialPanlNotAutoHide is set.
                currentOldDishIndex = index;
                if (!CNN.boolConfig("SpecialPanlNotAutoHide")) this.plSpecialEdit.Visible = false;
                this.btdishclear.Enabled = false;
                this.bnSpSpecial.Enabled = false;
                this.btnSubst.Enabled = false;
            }


        }

        /// <summary>
        /// Handles a tap on a row's "Qty" control. In multi-select mode it only toggles the row
        /// into the selection and opens the list-edit panel. In single mode it goes on to the
        /// quantity dialog through ClickQ.
        /// </summary>
        private void listbnclickQ(object sender, EventArgs e)
        {
            frmShowMess mess;

            if (this.OrderID > 0)
            {
                if (CNN.GetBoolean(CNN.ordertable.Rows[0]["PayStatus"]) && CNN.boolConfig("PaidedOrderNotModify"))
                {
                    mess = new frmShowMess("This Order is Paided!", 5);
                    mess.ShowDialog();
                    mess.Dispose();
                    return;
                }
            }

            if (this.palPay.Visible)
            {
                return;
            }
            // "Qty3" gives index 3.
            int index = int.Parse(((Button)sender).Name.Replace("Qty", ""));

            if (this.MultiSelect)
            {
                txtQSpTxt.Text = "";
                this.palListEd.Visible = true;
                this.palListEd.BringToFront();
                this.btnSubst.Enabled = false;
                this.btup.Enabled = false;
                this.btdn.Enabled = false;
                this.TimerHidepal.Enabled = false;
                this.revbut(index);
                this.refreshPnlist();
            }
            else
            {
                // An empty quantity caption resets the row's deleted flag to 0 before ClickQ edits
                // the quantity.
                if (((Button)sender).Text == "")
                {
                    this.OrderDetailDataTable.Rows[index]["deleted"] = 0;
                }
                this.ClickQ(index);


            }
        }

        /// <summary>
        /// Asks for authorisation where needed, makes the row the selection and opens the quantity
        /// dialog through setQty. It then refreshes or hides the special panel to match the new
        /// selection.
        /// </summary>
        private void ClickQ(int index)
        {
            if (this.palPay.Visible)
            {
                return;
            }

            string dishid = this.OrderDetailDataTable.Rows[index]["DishID"].ToString();
            if (CNN.isSubItem(dishid) && CNN.GetBoolean(this.OrderDetailDataTable.Rows[index]["finished"])) return;
            // The row counts as protected when it is finished, or when a saved order (OrderID
            // above -1) is marked isPrintChecked. If both password configs are on, only the boss
            // login is asked for. CNN.isLogin is cleared before each prompt, and a failed login
            // leaves the quantity unchanged.
            if ((CNN.GetBoolean(OrderDetailDataTable.Rows[index]["finished"]) || (OrderID > -1 && CNN.GetBoolean(CNN.ordertable.Rows[0]["isPrintChecked"]))) && CNN.boolConfig("DeleteDishNeedBossPassword"))
            {
                CNN.isLogin = false;
                if (!LoginLib.BossLogin())
                {
                    return;
                }
            }
            else if ((CNN.GetBoolean(OrderDetailDataTable.Rows[index]["finished"]) || (OrderID > -1 && CNN.GetBoolean(CNN.ordertable.Rows[0]["isPrintChecked"]))) && CNN.boolConfig("DeleteDishNeedManagerPassword"))
            {
                CNN.isLogin = false;
                if (!LoginLib.SuperLogin())
                {
                    return;
                }
            }

            // The row is selected before setQty, so the quantity dialog and the later
            // GetDishIndexID both work on this row.
            this.revbut(index);
            this.refreshPnlist();
            this.setQty(index);
            this.dishindexlist = this.GetDishIndexID(false);
            if (this.dishindexlist.Count > 0)
            {

                if (this.plSpecialEdit.Visible)
                {
                    this.showspecial(this.filter, this.SpMenuPageNum);
                    this.showspecialcat(this.SpCatPageNum);
                    this.loadMethod();
                }
            }
            else if (!CNN.boolConfig("SpecialPanlNotAutoHide"))
            {
                this.plSpecialEdit.Visible = false;
                this.plSpecialEdit.SendToBack();
            }
        }

        /// <summary>
        /// Handles a tap on a row's "Price" control. It can restore a voided row, toggle the row in
        /// multi-select mode, or open the discount dialog for one row.
        /// </summary>
        private void listbnclickP(object sender, EventArgs e)
        {
            frmShowMess mess;

            if (this.OrderID > 0)
            {
                if (CNN.GetBoolean(CNN.ordertable.Rows[0]["PayStatus"]) && CNN.boolConfig("PaidedOrderNotModify"))
                {
                    mess = new frmShowMess("This Order is Paided!", 5);
                    mess.ShowDialog();
                    mess.Dispose();
                    return;
                }
            }

            if (this.palPay.Visible)
            {
                return;
            }
            int index = int.Parse(((Button)sender).Name.Replace("Price", ""));
            string dishId = OrderDetailDataTable.Rows[index]["DishID"].ToString();
            // Dishes whose menu category is in the no-discount list get a message and nothing
            // else, even in multi-select mode or on a VOID row.
            if (CNN.isInNoDiscount(CNN.getmenucatid(dishId).ToString()))
            {
                mess = new frmShowMess("This Dish No Discount!", 5);
                mess.ShowDialog();
                mess.Dispose();
            }
            else if (this.MultiSelect)
            {
                txtQSpTxt.Text = "";
                this.palListEd.Visible = true;
                this.palListEd.BringToFront();
                this.btnSubst.Enabled = false;
                this.btup.Enabled = false;
                this.btdn.Enabled = false;
                this.TimerHidepal.Enabled = false;
                this.revbut(index);
                this.refreshPnlist();
                // A caption of "VOID" marks a deleted row. Tapping it clears deleted and redraws
                // the list, which restores the dish.
                if (((Button)sender).Text == "VOID")
                {
                    this.OrderDetailDataTable.Rows[index]["deleted"] = 0;
                    this.ShowList();
                }
            }
            else if (((Button)sender).Text == "VOID")
            {
                this.OrderDetailDataTable.Rows[index]["deleted"] = 0;
                this.ShowList();
            }
            else
            {
                string dishid = this.OrderDetailDataTable.Rows[index]["DishID"].ToString();
                if (CNN.isSubItem(dishid) && CNN.GetBoolean(this.OrderDetailDataTable.Rows[index]["finished"])) return;

                // Unlike ClickQ, only the row's finished flag triggers the boss or manager
                // password here; isPrintChecked is not checked. The boss password again takes
                // precedence.
                if ((CNN.GetBoolean(OrderDetailDataTable.Rows[index]["finished"])) && CNN.boolConfig("DeleteDishNeedBossPassword"))
                {
                    CNN.isLogin = false;
                    if (!LoginLib.BossLogin())
                    {
                        return;
                    }
                }
                else if ((CNN.GetBoolean(OrderDetailDataTable.Rows[index]["finished"])) && CNN.boolConfig("DeleteDishNeedManagerPassword"))
                {
                    CNN.isLogin = false;
                    if (!LoginLib.SuperLogin())
                    {
                        return;
                    }
                }


                this.revbut(index);
                this.refreshPnlist();

                // The discount dialog follows the selection step, so the refresh below sees this
                // row as selected.
                this.setDishDiscount(index);
                this.dishindexlist = this.GetDishIndexID(false);
                if (dishindexlist.Count > 0)
                {

                    if (this.plSpecialEdit.Visible)
                    {
                        this.showspecial(this.filter, this.SpMenuPageNum);
                        this.showspecialcat(this.SpCatPageNum);
                        this.loadMethod();
                    }
                }
                else if (!CNN.boolConfig("SpecialPanlNotAutoHide"))
                {
                    this.plSpecialEdit.Visible = false;
                    this.plSpecialEdit.SendToBack();
                }
            }
        }

        /// <summary>
        /// Marks the row at position index of DefaultView as clicked and hands it to
        /// SaveDataRowToDB. In single mode, ClearFlag runs first and true is passed. In
        /// multi-select mode, the opposite of the row's current clicked value is passed, so
        /// repeated calls flip the row.
        /// </summary>
        private void revbut(int index)
        {
            DataRowView row = OrderDetailDataTable.DefaultView[index];
            if (!this.MultiSelect)
            {
                ClearFlag();
                SaveDataRowToDB(row, true);
            }
            else
            {
                SaveDataRowToDB(row, !(Convert.ToBoolean(row["clicked"])));
            }
        }


        /// <summary>
        /// Repaints the visible rows of the list by state. The range runs from iCurrPageStartIndex
        /// through iPnlistItemIndex2Show, inclusive. Positions past the end of the view are
        /// skipped. Only single-select mode repaints the page. In both modes the row at index is
        /// then painted selectedcolor.
        /// </summary>
        private void setFlagColor(int index)
        {
            DataView orderDetailTbl;

            if (!this.MultiSelect)
            {
                orderDetailTbl = this.OrderDetailDataTable.DefaultView;

                // This sets DefaultView's sort to "indexs", so every later DefaultView[index]
                // lookup, including revbut's, uses that order.
                orderDetailTbl.Sort = "indexs";
                for (int i = this.iCurrPageStartIndex; i <= this.iPnlistItemIndex2Show; i++)
                {
                    Color c = this.color2;
                    if (i < orderDetailTbl.Count)
                    {
                        DataRowView rw = orderDetailTbl[i];
                        bool finished = CNN.GetBoolean(rw["finished"]);
                        bool deleted = CNN.GetBoolean(rw["deleted"]);
                        string splitid = rw["SplitID"].ToString().Trim();
                        // An empty SplitID counts as 0, which means the row is not split. A
                        // non-numeric value would make Convert.ToInt32 throw below.
                        if (splitid == "") splitid = "0";

                        // Colour precedence: clicked (substitute or selected colour), then deleted
                        // and finished, then finished, then never printed. A row that has never
                        // been printed is tinted by split parity: 1 or 3 pink, 2 or 4 yellow, 0
                        // plain.
                        if (Convert.ToBoolean(rw["clicked"]))
                        {
                            if (IsSubStitute)
                            {
                                c = SubStituteColor;
                            }
                            else
                            {
                                c = selectedcolor;
                            }
                        }
                        else if (deleted && finished)
                        {
                            c = color1;
                        }
                        else if (finished)
                        {
                            c = finishedcolor;
                        }
                        else if (rw["printtime"].Equals(System.DBNull.Value))
                        {
                            if (Convert.ToInt32(splitid) % 2 == 1 && Convert.ToInt32(splitid) > 0)
                            {
                                c = System.Drawing.Color.LightPink;
                            }
                            else if (Convert.ToInt32(splitid) % 2 == 0 && Convert.ToInt32(splitid) > 0)
                            {
                                c = System.Drawing.Color.LightYellow;
                            }
                            else
                            {
                                c = this.color2;
                            }


                        }
                        else
                        {
                            // A printed row is plain unless its printtime is later than the
                            // server's current time, in which case it gets printcolor.
                            c = this.color2;
                            DateTime tc1 = MainLib.GetServerDateTime();
                            if (!rw["printtime"].Equals(System.DBNull.Value) && Convert.ToDateTime(rw["printtime"]).CompareTo(tc1) > 0)
                            {
                                c = printcolor;
                            }
                        }
                        // Split parity then overrides every earlier choice, selection included.
                        // SplitID "3" ends Blue and "2" ends Red. Only 0 keeps the colour picked
                        // above.
                        if (Convert.ToInt32(splitid) % 2 == 1 && Convert.ToInt32(splitid) > 0)
                        {
                            c = System.Drawing.Color.Blue;
                        }
                        else if (Convert.ToInt32(splitid) % 2 == 0 && Convert.ToInt32(splitid) > 0)
                        {
                            c = System.Drawing.Color.Red;
                        }
                        // Row controls are found by name anywhere under Pnlist. The Label control
                        // must exist for every row button found, because Find(...)[0] is indexed
                        // directly. Qty and Price controls are painted only when MenuListStyle is
                        // 0.
                        Control[] Availclb = this.Pnlist.Controls.Find(i.ToString(), true);
                        if (Availclb.Length > 0)
                        {
                            Availclb[0].BackColor = c;
                            this.Pnlist.Controls.Find("Label" + i, true)[0].BackColor = c;
                            if (CNN.intConfig("MenuListStyle") == 0)
                            {
                                this.Pnlist.Controls.Find("Qty" + i, true)[0].BackColor = c;
                                this.Pnlist.Controls.Find("Price" + i, true)[0].BackColor = c;
                            }
                        }
                    }
                }
            }
            // Runs in both modes, so the given row always ends up in selectedcolor.
            foreach (Control Availclb in Pnlist.Controls)
            {
                if (Availclb.Name == index.ToString())
                {
                    Availclb.BackColor = selectedcolor;
                    Pnlist.Controls.Find("Label" + index, true)[0].BackColor = selectedcolor;
                    if (CNN.intConfig("MenuListStyle") == 0)
                    {
                        Pnlist.Controls.Find("Qty" + index, true)[0].BackColor = selectedcolor;
                        Pnlist.Controls.Find("Price" + index, true)[0].BackColor = selectedcolor;
                    }
                }
            }

        }

        /// <summary>
        /// Shows the numeric dialog pre-filled with the row's quantity and applies the confirmed
        /// value. A zero marks a saved, protected dish as deleted. A reduction of a protected dish
        /// is split off through CNN.splitorderdelete. After a confirmed change, the table is
        /// committed and the list and totals are refreshed.
        /// </summary>
        private void setQty(int index)
        {
            string qty = this.OrderDetailDataTable.Rows[index]["quantity"].ToString();
            string dishId = Convert.ToString(this.OrderDetailDataTable.Rows[index]["dishID"]);
            bool isFinished = false;
            // isFinished is computed only for orders with OrderID above -1. It is true for a
            // finished row, or when the whole order is print-checked.
            if (OrderID > -1) isFinished =CNN.GetBoolean(this.OrderDetailDataTable.Rows[index]["finished"]) || CNN.GetBoolean(CNN.ordertable.Rows[0]["isPrintChecked"]);
            string dishNames = "";
            CNN.getDishName(dishId, ref dishNames);
            // A name whose second-to-last character is ':' loses its last two characters. "Soup:A"
            // becomes "Soup".
            if (dishNames.Length > 1)
            {
                if (dishNames.Substring(dishNames.Length - 2, 1) == ":") dishNames = dishNames.Substring(0, dishNames.Length - 2);
            }
            
            frmNumInput numInput = new frmNumInput();
            numInput.showTitle = CNN.funcLang("Enter Quantity") + "," + dishNames;
            numInput.IsShowDot = true;
            numInput.showDeleAll = true;
            numInput.value = qty;
            numInput.ShowPerButt = true;
            numInput.ShowDialog();
            // Nothing changes unless the dialog reports status true. The returned text must parse
            // as a double, or double.Parse throws.
            if (numInput.status)
            {
                EditSuatu = true;
                double qtychange = double.Parse(numInput.value);
                // Lowering the quantity of an unfinished dish on a saved order asks for the
                // manager password when that config is set. A refused login returns without
                // applying the value.
                if (qtychange < System.Convert.ToDouble(qty) && OrderID > -1 && !CNN.GetBoolean(OrderDetailDataTable.Rows[index]["finished"]) && CNN.boolConfig("SavedOrderDeleteNotFinishDishNeedManagerPassword"))
                {
                    CNN.isLogin = false;
                    if (!LoginLib.SuperLogin())
                    {
                        return;
                    }
                }
                // Any value below 0.001 counts as zero. A protected dish on a saved order keeps
                // its quantity and is flagged deleted. Otherwise the zero is written and
                // ProcessDetail handles the row.
                if (qtychange < 0.001)
                {
                    
                    
                    if (OrderID != -1 && isFinished)
                    {
                        OrderDetailDataTable.Rows[index]["deleted"] = 1;
                    }
                    else
                    {
                        this.OrderDetailDataTable.Rows[index]["quantity"] = qtychange;
                        this.ProcessDetail();
                    }
                }
                else
                {
                    this.OrderDetailDataTable.Rows[index]["quantity"] = qtychange;
                    // Reducing a protected dish splits off the difference. Going from 3 to 1
                    // passes 2. Rows.Find looks up the primary key index + 1, so positions are
                    // 0-based and keys 1-based. The returned row is saved with false.
                    if (isFinished && Convert.ToDouble(qty) > qtychange)
                    {
                        DataRow row = this.OrderDetailDataTable.Rows.Find(index + 1);
                        SaveDataRowToDB(CNN.splitorderdelete(row, index, this.OrderDetailDataTable, this.SpecialDetailTable, Convert.ToDouble(qty) - qtychange, OrderID), false);
                    }

                }
                this.OrderDetailDataTable.AcceptChanges();
                this.ProcessDetailComb();
                this.ShowList();
                this.setUnpaid();
            }
            numInput.Dispose();
        }

        /// <summary>
        /// Opens the discount dialog for one row and applies the chosen mode. The mode is a free
        /// dish, a replacing discount (amount, percent or new total), or an add-up that raises the
        /// unit price instead. Both replacing modes keep the form's running Discount total in step.
        /// </summary>
        private void setDishDiscount(int index)
        {
            // When ManagerToDiscount is set, the manager password comes first, and a refusal ends
            // the method before the dialog.
            if (CNN.boolConfig("ManagerToDiscount"))
            {
                if (!LoginLib.SuperLogin())
                {
                    return;
                }
            }
            bool isFreeDish = Convert.ToBoolean(this.OrderDetailDataTable.Rows[index]["freedish"]);
            string dishId = Convert.ToString(this.OrderDetailDataTable.Rows[index]["dishID"]);
            string discount = Convert.ToString(this.OrderDetailDataTable.Rows[index]["discount"]);
            discount = discount.Trim().Length == 0 ? "0" : discount.Trim();
            // DishTamount is the line total before discount: quantity 2 at 6.50 gives 13.
            double DishTamount = (Convert.ToDouble(this.OrderDetailDataTable.Rows[index]["quantity"])) * (Convert.ToDouble(this.OrderDetailDataTable.Rows[index]["dishprice"]));
            frmDishDiscount discountInput = new frmDishDiscount();
            string dishNames = "";
            CNN.getDishName(dishId, ref dishNames);
            if (dishNames.Length > 1)
            {
                if (dishNames.Substring(dishNames.Length - 2, 1) == ":") dishNames = dishNames.Substring(0, dishNames.Length - 2);
            }
            discountInput.showTitle = CNN.funcLang("Dish Discount") + "," + dishNames;
            discountInput.IsShowDot = true;
            discountInput.totalAmount = DishTamount;
            discountInput.isFreeDish = isFreeDish;
            discountInput.value = discount;
            discountInput.ShowDialog();

            if (discountInput.status)
            {
                // Making the dish free zeroes its discount and takes the old row discount back out
                // of Discount. Any percent-based order discount is then recalculated.
                if (discountInput.isFreeDish)
                {
                    EditSuatu = true;
                    this.OrderDetailDataTable.Rows[index]["freedish"] = true;
                    this.OrderDetailDataTable.Rows[index]["discount"] = 0;
                    this.OrderDetailDataTable.AcceptChanges();
                    Discount = Discount - Convert.ToDouble(discount);
                    if (CNN.boolConfig("EnableAutoPercentDiscount") && this.DiscountPerncent > 0)
                        reCountDiscount();
                    this.ShowList();
                    this.setUnpaid();
                }
                else
                {
                    if (isFreeDish)
                    {
                        EditSuatu = true;
                        this.OrderDetailDataTable.Rows[index]["freedish"] = false;
                        this.OrderDetailDataTable.AcceptChanges();
                    }
                    string priceStr = discountInput.value.Trim();
                    double newDiscount = priceStr == "" ? 0 : Convert.ToDouble(priceStr);
                    // Replacing mode. By amount, ndk is the value. By percent, it is that share of
                    // the line total: 10 on 13 gives 1.3. Otherwise the value is the new line
                    // total: 10 on 13 gives a discount of 3.
                    if (!discountInput.AddUp)
                    {
                        double ndk = 0;
                        if (discountInput.ByAmount)
                        {
                            ndk = newDiscount;
                        }
                        else if (discountInput.ByPercen)
                        {
                            ndk = discountInput.totalAmount * newDiscount / 100;
                        }
                        else
                        {
                            ndk = DishTamount - newDiscount;
                        }
                        // Only a discount that differs from the stored one is applied.
                        if (Convert.ToDouble(discount) != ndk)
                        {
                            if (OrderID > 0)
                            {
                                // On a saved order, the discount must not exceed the shown total
                                // in lbconclusion minus what is already paid. When that remainder
                                // is zero or less, a different message is shown. Either way the
                                // method returns before the row is changed.
                                double OrderPaidAmount = CNN.getOrderPaidAmount(OrderID);
                                if (Convert.ToDouble(lbconclusion.Text) - OrderPaidAmount < ndk)
                                {
                                    if (Convert.ToDouble(lbconclusion.Text) - OrderPaidAmount > 0)
                                    {
                                        frmShowMess mess = new frmShowMess("Can NOT Discount,It MUST Less then " + Common.Globals.StringFormat(Convert.ToDouble(lbconclusion.Text) - OrderPaidAmount, "0.00") + " !", 5);
                                        mess.ShowDialog();
                                        mess.Dispose();
                                    }
                                    else
                                    {
                                        frmShowMess mess = new frmShowMess("Can NOT Discount for 0 Total.", 5);
                                        mess.ShowDialog();
                                        mess.Dispose();
                                    }
                                    return;
                                }
                            }
                            EditSuatu = true;
                            // With TempNewDishPriceNoDiscountStyle, the discount is built into the
                            // unit price instead: (13 - 3) / 2 gives 5, and the discount column
                            // stays as it was. Otherwise the discount is stored, and Discount
                            // moves by the difference between the new and old values.
                            if (CNN.boolConfig("TempNewDishPriceNoDiscountStyle"))
                            {
                                this.OrderDetailDataTable.Rows[index]["dishprice"] = (DishTamount - ndk) / Convert.ToDouble(this.OrderDetailDataTable.Rows[index]["quantity"]);
                                this.OrderDetailDataTable.AcceptChanges();
                                CNN.customerdisplay((DishTamount - ndk) / Convert.ToDouble(this.OrderDetailDataTable.Rows[index]["quantity"]), this.lbconclusion.Text.Trim(), "Dish Price");
                            }
                            else
                            {
                                this.OrderDetailDataTable.Rows[index]["discount"] = ndk;
                                this.OrderDetailDataTable.AcceptChanges();
                                this.Discount = (this.Discount - Convert.ToDouble(discount)) + ndk;
                                CNN.customerdisplay(this.Discount, this.lbconclusion.Text.Trim(), "Discount");
                            }
                        }
                    }
                    else
                    {
                        // Add-up mode works the other way round. Amount and percent give the
                        // increase, and a plain value is a new total: 15 on 13 gives 2. A positive
                        // increase clears the row discount, takes it out of Discount and raises
                        // the unit price, so (13 + 2) / 2 gives 7.5. Zero or a negative result
                        // changes nothing.
                        double ndk = 0;
                        if (discountInput.ByAmount)
                        {
                            ndk = newDiscount;
                        }
                        else if (discountInput.ByPercen)
                        {
                            ndk = discountInput.totalAmount * newDiscount / 100;
                        }
                        else
                        {
                            ndk = newDiscount - DishTamount;
                        }
                        if (ndk > 0)
                        {
                            EditSuatu = true;
                            this.OrderDetailDataTable.Rows[index]["discount"] = 0;
                            this.OrderDetailDataTable.AcceptChanges();
                            this.Discount -= Convert.ToDouble(discount);
                            this.OrderDetailDataTable.Rows[index]["dishprice"] = (DishTamount + ndk) / Convert.ToDouble(this.OrderDetailDataTable.Rows[index]["quantity"]);
                        }
                    }
                    // EditSuatu is a form field that is not reset here. A true value left over
                    // from an earlier edit also triggers this recount and refresh.
                    if (EditSuatu)
                    {
                        if (CNN.boolConfig("EnableAutoPercentDiscount") && this.DiscountPerncent > 0)
                            reCountDiscount();
                        this.ShowList();
                        this.setUnpaid();
                    }
                }
            }
            discountInput.Dispose();
            this.OrderDetailDataTable.AcceptChanges();
        }

       

        
        /// <summary>
        /// Returns the "indexs" values of the selected rows, taken in DefaultView order. Unfinished
        /// clicked rows are always included. Finished clicked rows are included only when
        /// IsAddAfterSendAll is set and vAddSign is false.
        /// </summary>
        private ArrayList GetDishIndexID(bool vAddSign)
        {
            ArrayList dishindexidlist = new ArrayList();
            foreach (DataRowView dish in this.OrderDetailDataTable.DefaultView)
            {
                if ((Convert.ToBoolean(dish["clicked"]) && !CNN.GetBoolean(dish["finished"])))
                {
                    dishindexidlist.Add(dish["indexs"]);
                }
                else if (!vAddSign && Convert.ToBoolean(dish["clicked"]) && CNN.boolConfig("IsAddAfterSendAll") && CNN.GetBoolean(dish["finished"]))
                {
                    dishindexidlist.Add(dish["indexs"]);
                }
                else if (vAddSign && Convert.ToBoolean(dish["clicked"]) && CNN.boolConfig("IsAddAfterSendAll") && CNN.GetBoolean(dish["finished"]))
                {
                    string DishID = Convert.ToString(dish["dishID"]);
                    
                    // A buffet dish that fails the buffet check shows a message and is skipped.
                    // The loop continues with the next row.
                    if(!Common.GlobalFunctions.isBuffetDishAdd(DishID, OrderType,OrderDetailDataTable))
                    {
                        frmShowMess mess = new frmShowMess("Please Select  Buffet price first.", 5);
                        mess.ShowDialog();
                        mess.Dispose();
                        continue;
                    }
                    // A dish outside its serving time is not added. Its name is appended once to
                    // OutTimeDish, three spaces before each name, for the caller to report.
                    if (GlobalFunctions.isDishOutTime(DishID))
                    {                        
                            string itemname="";
                            bool isDayMenu = false;
                            bool isComb =false;
                            CNN.getDishName(DishID, ref itemname, ref isDayMenu, ref isComb);
                            if (OutTimeDish.IndexOf(itemname)==-1) OutTimeDish += "   " +     itemname;                    
                    }
                    else
                    {

                        string DishIDNeedByQty = Convert.ToString(dish["dishID"]);
                        AddDish(DishIDNeedByQty, Convert.ToDouble(dish["fee"]));

                        // Specials are copied only when currentNewDishIndex is positive after
                        // AddDish.
                        int newindex = getCurrentNewDishIndex();
                        if (newindex > 0)
                        {
                            copyDishSpecial(OrderID, newindex, int.Parse(dish["indexs"].ToString()));
                        }
                        
                    }
                }
            }
            return dishindexidlist;
        }


        /// <summary>
        /// Unlike GetDishIndexID, returns every clicked row's "indexs", finished or not, and has no
        /// side effects.
        /// </summary>
        private ArrayList GetSelectDishIndexID()
        {
            ArrayList dishindexidlist = new ArrayList();
            foreach (DataRowView dish in this.OrderDetailDataTable.DefaultView)
            {
                if (Convert.ToBoolean(dish["clicked"]))
                {
                    dishindexidlist.Add(dish["indexs"]);
                }
            }
            return dishindexidlist;
        }

        public int getCurrentNewDishIndex()
        {
            return currentNewDishIndex;
        }
        /// <summary>
        /// Duplicates all specialdetails rows of oldDishIndex under newDishIndex within order
        /// pOrderID, using one INSERT ... SELECT. It then reloads SpecialDetailTable from the
        /// database, so the copies appear in memory.
        /// </summary>
        private void copyDishSpecial(int pOrderID, int newDishIndex, int oldDishIndex)
        {
            MyDBC mycls = new MyDBC();
            string insertSql = "insert into specialdetails(oid, dishidindex, specialid, methodid, subfee,item,addid) " +
                 " select oid, " + newDishIndex + ", specialid, methodid, subfee,item,addid from specialdetails " +
                " where oid= " + pOrderID + " and dishidindex=" + oldDishIndex;
            mycls.UpdateDB(mycls.Mysqlconn, insertSql, null);




            // The reload uses the form's OrderID field, not pOrderID. Its primary key is
            // (DishIDindex, specialid), so one special appears at most once per dish.
            string sql = "select sd.* from specialdetails " +
                           " sd where oid=" + OrderID;

            try
            {
                mycls.TableFill(mycls.Mysqlconn, sql, ref SpecialDetailTable);
                this.SpecialDetailTable.PrimaryKey = new DataColumn[2] { SpecialDetailTable.Columns["DishIDindex"], SpecialDetailTable.Columns["specialid"] };
            }
            catch
            {
                // A failed fill shows a message but leaves the table as it was. The connection is
                // closed either way.
                frmShowMess tframe = new frmShowMess("Fill SpecialDetail Eror", true);
                tframe.ShowDialog();
                tframe.Dispose();
            }
            mycls.Mysqlconn.Close();
            mycls.Mysqlconn.Dispose();
            mycls = null;
        }

        /// <summary>
        /// Opens the special-edit panel for the current selection. With no selection, it uses the
        /// last tapped row, currentOldDishIndex.
        /// </summary>
        private void bnspecial_Click(object sender, EventArgs e)
        {
            if (this.OrderDetailDataTable.Rows.Count == 0) return;
            if (CNN.boolConfig("SpecialPopup"))
            {
                // not hide ,no change
            }
            else
            {
                this.palListEd.Visible = false;
            }
            // Without MenuMultiSelect, multi-select mode is switched off before the selection is
            // read.
            if (!CNN.boolConfig("MenuMultiSelect"))
            {
                MultiSelect = false;
            }
            this.dishindexlist = this.GetDishIndexID(false);
            if (this.dishindexlist.Count > 0)
            {
                this.showspecial(this.filter, this.SpMenuPageNum);
                this.showspecialcat(this.SpCatPageNum);
                this.loadMethod();
                this.plSpecialEdit.BringToFront();
                this.plSpecialEdit.Visible = true;
                // With AddSpecialShowFeePanel, the fee panel opens at the first selected dish that
                // already has special rows, and the method returns. If none has any, the fee panel
                // is hidden.
                if (CNN.boolConfig("AddSpecialShowFeePanel"))
                {
                    foreach (int dishindex in this.dishindexlist)
                    {
                        DataRow[] rows = SpecialDetailTable.Select("  DishIDindex=" + dishindex.ToString(), "addid");
                        if(rows.Length>0)
                        {
                            btSpFee_Click(sender, e);
                            return;
                        }
                    }
                    this.palSpFee.Visible = false;
                }
            }
            else
            {
                // The fallback row is used only if it is not deleted. In this branch the fee panel
                // is not hidden when the row has no specials.
                if (!CNN.GetBoolean(OrderDetailDataTable.Rows[currentOldDishIndex]["deleted"]))
                {
                    this.showspecial(this.filter, this.SpMenuPageNum);
                    this.showspecialcat(this.SpCatPageNum);
                    this.loadMethod();
                    this.plSpecialEdit.BringToFront();
                    this.plSpecialEdit.Visible = true;
                    if (CNN.boolConfig("AddSpecialShowFeePanel"))
                    {
                        DataRow[] rows = SpecialDetailTable.Select("  DishIDindex=" + currentOldDishIndex.ToString(), "addid");
                        if (rows.Length > 0)
                        {
                            btSpFee_Click(sender, e);
                        }
                    }
                }
            }
        }

        private void Button9_Click(object sender, EventArgs e)
        {
            this.plSpecialEdit.Visible = false;
            if (CNN.boolConfig("AddSpecialShowFeePanel")) this.palSpFee.Visible = false;
        }

        /// <summary>
        /// Closes the quick-input panel and sets CNN.pauseBarCodeScan back to false.
        /// </summary>
        private void button3_Click(object sender, EventArgs e)
        {
            this.palQinput.Visible = false;
            CNN.pauseBarCodeScan = false;
        }

        /// <summary>
        /// Opens the quick dish-code panel for non-pay orders, aligned with palShow's left edge. A
        /// non-empty QuickInputChrH config renames the keypad's enter button, and the keypad is
        /// then bound to Txtdishcode.
        /// </summary>
        private void btQinput_Click(object sender, EventArgs e)
        {
            if (this.isPayOrder)
            {
                return;
            }
            this.palQinput.Visible = true;
            this.Txtdishcode.Focus();
            this.palQinput.Left = this.palShow.Left;
            this.palQinput.BringToFront();

            if (CNN.config("QuickInputChrH") != "")
            {
                Control[] c = this.numKeyCode1.Controls.Find("InputButtonEnter", true);
                if (c.Length > 0) c[0].Text = CNN.config("QuickInputChrH");

            }
            numKeyCode1.InputControl = Txtdishcode;
        }


        private void btnBlank_Click(object sender, EventArgs e)
        {
            this.palOp.Visible = false;
        }

        private void btOp_Click(object sender, EventArgs e)
        {
            this.palOp.Visible = true;
        }

        /// <summary>
        /// For a saved order (the parameter is above 0), writes the gratuity to the orders row with
        /// four decimals, together with _Tip as tipRateBeforePay. It then reloads CNN.ordertable
        /// through GetOrderInfoAndLock, so the header holds the new values. The rePrompted and
        /// isNew results are not used.
        /// </summary>
        private void saveGratuity(int OrderID)
        {
            if (OrderID > 0)
            {
                DataTable Detables = new DataTable();

                MyDBC mycls = new MyDBC();
                string sql;
                sql = "update  orders set Gratuity=" + Common.Globals.StringFormat(this.dGratuity, "0.0000") + ", tipRateBeforePay =" + this._Tip + " where OrderID=" + OrderID;
                mycls.UpdateDB(mycls.Mysqlconn, sql, null);
                bool rePrompted = false;
                bool isNew = false;
                CNN.ordertable = GlobalFunctions.GetOrderInfoAndLock(OrderID, this,ref rePrompted,ref isNew);
                mycls.Mysqlconn.Close();
                mycls.Mysqlconn.Dispose();
                mycls = null;
            }
        }


    }
}

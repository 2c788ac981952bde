/*
 * Voids or removes part of one order-detail row on the SetOrder form, working on
 * OrderDetailDataTable and the form-wide Discount total. The path depends on the row's finished
 * and deleted flags, then on the ChangeOrderNeedAdmin and dine-in no-password settings, then on
 * the form's isLogin field. Each path does one of three things: flips the row's flags in place,
 * removes the row, or asks for an amount through frmNumInput and moves that amount into a new row.
 * Changes are committed with AcceptChanges on the whole table. DeleteSpecials and ReCountIndexs
 * run only for rows that are not finished. isLogin and loginedRole are form fields, so a login
 * made here carries over to later calls on the same form.
 */
using System;
using System.Data;
using System.Windows.Forms;
using NorraRo;
using PINPadDevice;
using System.Threading;
using System.Collections.Generic;
using MySql.Data.MySqlClient;
using System.Management;
using CommonBase;

namespace NorraRo
{
    public partial class SetOrder : System.Windows.Forms.Form
    {
        /// <summary>
        /// Removes or voids part of the selected order row. Rows not yet finished with the deleted
        /// flag clear are removed outright when allowed. Deleted or finished rows need a login
        /// unless the dine-in no-password setting is on. Their voided quantity is moved to a new
        /// row with both flags flipped. On every path that does not return early, the list and
        /// customer display are refreshed afterwards.
        /// </summary>
        private void DeleteModifier(DataRowView myDataRowView)
        {
            try
            {
                // Read before any branch because the row may be removed from the table later,
                // while the customer display at the end still needs the price.
                double dishprice = Convert.ToDouble(myDataRowView["dishprice"]);
                // Stays 0 unless an amount path sets it. After the dialog, 0 is the signal to stop
                // with nothing changed, so a typed 0 is handled exactly like a cancel or an
                // unreadable entry.
                double delAmount = 0;
                // Captured before the row can be removed or renumbered, so DeleteSpecials always
                // receives the row's original indexs.
                int Id = Convert.ToInt32(myDataRowView["indexs"]);
                // -1 means no login result yet in this call. It is replaced by the WaiterID from a
                // login form, and only values above -1 count as a successful login on the paths
                // that test it.
                int checkPassWordRole = -1;
                // Rows not yet finished take the first branch. Finished rows take the else branch,
                // which never calls DeleteSpecials or ReCountIndexs.
                if (!CNN.GetBoolean(myDataRowView["finished"]))
                {
                    // Deleted rows go through the login rules below. Rows with the deleted flag
                    // clear skip the login and are removed directly when they are new or their
                    // dish is not locked.
                    if (CNN.GetBoolean(myDataRowView["deleted"]))
                    {
                        // The dish id is kept as a string for the split row's DishID and for the
                        // getDishLabelPrt lookup that sets its label flag.
                        string dishid = myDataRowView["DishID"].ToString();
                        // Read once before any change. The row's own quantity column is lowered
                        // later, but this local keeps the old value for the per-unit discount
                        // share and the full-void test. Example: quantity 3 and an entry of 3 make
                        // quantity - delAmount equal 0.
                        double quantity = Convert.ToDouble(myDataRowView["quantity"]);
                        // When admin rights are required, only a login with role 0 can change the
                        // row. Once isLogin is set, later calls on this form skip the prompt.
                        if (CNN.ChangeOrderNeedAdmin)
                        {
                            if (!isLogin)
                            {
                                // A new login form is built on each prompt. Its WaiterID and role
                                // are read only after showLoginForm returns, so both must hold
                                // their final values by then.
                                frmLogin frm = new frmLogin();
                                frm.showLoginForm();
                                // The WaiterID is stored on the admin path too, although only the
                                // role decides the outcome when the inner admin test holds. It is
                                // used in the else branch further down.
                                checkPassWordRole = frm.WaiterID;
                                // On this path the outer test already passed, so the role check
                                // inside decides whether the row changes.
                                if (CNN.ChangeOrderNeedAdmin)
                                {
                                    // loginedRole is a form field, so the role from this login can
                                    // still be read after the method returns, whatever the role
                                    // turns out to be.
                                    loginedRole = frm.role;
                                    // Any role other than 0 leaves the row untouched and isLogin
                                    // unset, so the next attempt shows the login form again.
                                    if (loginedRole == 0)//Admin
                                    {
                                        // isLogin is set before the row change. A later early
                                        // return, for example on a zero entry, still leaves the
                                        // form logged in, and the next call goes straight to the
                                        // isLogin branch.
                                        isLogin = true;

                                        // Exact double comparison: a quantity such as 1.0 read
                                        // from the row matches, but a fractional quantity near 1
                                        // takes the input path instead.
                                        if (quantity == 1)
                                        {
                                            // Specials tied to this row's indexs are cleared
                                            // before the flags change and before ReCountIndexs
                                            // renumbers rows. Id was read at the start, so it
                                            // still holds the row's original number.
                                            DeleteSpecials(Id);
                                            // Both flags are flipped rather than set, so applying
                                            // this to the same row twice restores its original
                                            // state.
                                            myDataRowView["deleted"] = !CNN.GetBoolean(myDataRowView["deleted"]);
                                            myDataRowView["finished"] = !CNN.GetBoolean(myDataRowView["finished"]);
                                            // The whole row is voided, so its whole discount
                                            // leaves the form's Discount total. Example: a row
                                            // discount of 1.25 lowers Discount by 1.25, and the
                                            // row then holds 0. An empty discount cell throws here
                                            // and ends in the catch block after the flags have
                                            // already flipped.
                                            Discount -= Convert.ToDouble(myDataRowView["discount"]);
                                            myDataRowView["discount"] = 0;
                                            // Runs last on this path, so it sees the row with both
                                            // flags flipped and its discount cleared.
                                            ReCountIndexs();
                                        }
                                        else
                                        {
                                            // A new input dialog is built for each amount prompt.
                                            // Every exit from this block disposes it, whether that
                                            // exit is an early return or the normal end.
                                            frmNumInput numInput = new frmNumInput();
                                            // Every amount prompt in this method uses the same
                                            // caption.
                                            numInput.Text = "Please Input A number";
                                            // showDeleAll is set to true on every amount prompt in
                                            // this method before the dialog can be shown.
                                            numInput.showDeleAll = true;
                                            // With DeleteAllFlag set, the dialog is never shown
                                            // and the whole quantity is voided. The dialog is
                                            // still created here and disposed on every exit.
                                            if (CNN.DeleteAllFlag)
                                            {
                                                // Voiding the whole quantity makes quantity -
                                                // delAmount zero further down. The original row is
                                                // then removed once the split row holding all the
                                                // units is in the table.
                                                delAmount = quantity;
                                            }
                                            else
                                            {
                                                // ShowDialog blocks until the dialog closes, so
                                                // value is read only after the user has finished
                                                // typing or has cancelled.
                                                numInput.ShowDialog();
                                                try
                                                {
                                                    // double.Parse follows the current culture, so the
                                                    // decimal separator typed must match the Windows
                                                    // regional settings. Fractional amounts are
                                                    // accepted.
                                                    delAmount = double.Parse(numInput.value);
                                                }
                                                catch (Exception) { delAmount = 0; }
                                            }
                                            // A cancelled dialog, empty text or unparsable text
                                            // all end up as zero here. The method then returns
                                            // with nothing changed, skipping the list refresh and
                                            // customer display update at the end.
                                            if (delAmount == 0)
                                            {
                                                // At this point nothing has been written to the row,
                                                // to Discount or to the table, so disposing and
                                                // leaving keeps the order exactly as it was.
                                                numInput.Dispose();
                                                // Returning here also skips ShowList, the customer
                                                // display update and the Sleep at the end of the try
                                                // block.
                                                return;
                                            }
                                            // Amounts up to and including the quantity pass. An
                                            // amount equal to the quantity voids the whole row
                                            // through the split-and-remove steps below.
                                            if (delAmount > quantity)
                                            {
                                                // An entry above the quantity is refused unless it
                                                // is exactly 9999, which is taken as the whole
                                                // quantity. Any other larger amount shows a message
                                                // and returns with the row unchanged.
                                                if (delAmount == 9999)
                                                {
                                                    // After this the amount equals the quantity. The
                                                    // same full-void steps then run as for an exact
                                                    // entry: split row added, original removed, specials
                                                    // cleared and ReCountIndexs called.
                                                    delAmount = quantity;
                                                }
                                                else
                                                {
                                                    // Disposed before the message box, so the input
                                                    // dialog is gone by the time the warning appears.
                                                    numInput.Dispose();
                                                    MessageBox.Show("Can not delete so much!!!");
                                                    // No change has reached the row or Discount yet, so
                                                    // this return leaves the order untouched and the
                                                    // list unrefreshed.
                                                    return;
                                                }
                                            }
                                            // The row's discount is spread evenly per unit and the
                                            // voided units' share leaves the order total. Example:
                                            // quantity 4, discount 2.00, voiding 1 takes 0.50 off
                                            // Discount. This must run before the next line, which
                                            // overwrites the discount it reads.
                                            Discount -= ((delAmount) * (Convert.ToDouble(myDataRowView["discount"]) / quantity));
                                            // The remaining units keep their share of the row's
                                            // discount. Continuing the example, 3 × 0.50 = 1.50
                                            // stays on the row, so 0.50 + 1.50 equals the original
                                            // 2.00. The split row gets no discount column, so the
                                            // voided units carry none.
                                            myDataRowView["discount"] = ((quantity - delAmount) * (Convert.ToDouble(myDataRowView["discount"]) / quantity));
                                            // The local quantity still holds the value before this
                                            // change, and the steps below rely on it for the
                                            // full-void test.
                                            myDataRowView["quantity"] = quantity - delAmount;
                                            // Commits the reduced quantity and discount before the
                                            // view is read and the split row is added. It also
                                            // marks every row in the table as Unchanged, which
                                            // affects the isNew test on later calls.
                                            OrderDetailDataTable.AcceptChanges();
                                            // DefaultView reflects any Sort or RowFilter set on
                                            // the table, and that decides which row counts as last
                                            // below.
                                            DataView dv = OrderDetailDataTable.DefaultView;
                                            // The new row's indexs is one above the indexs of the
                                            // last row in the default view. This holds only while
                                            // that view ends with the highest indexs; a sort or
                                            // filter on DefaultView changes which row is read
                                            // here.
                                            DataRowView drv = dv[dv.Count - 1];
                                            // Convert.ToInt32 on an empty indexs cell throws.
                                            // Control then goes to the catch block after the
                                            // lowered quantity and discount were already committed
                                            // by the AcceptChanges above.
                                            int indexs = Convert.ToInt32(drv["indexs"]);
                                            // NewRow only builds a detached row with the table's
                                            // columns and their defaults. It joins the table only
                                            // at Rows.Add.
                                            DataRow addrow = OrderDetailDataTable.NewRow();
                                            // The split row holds exactly the voided units.
                                            // Example: quantity 5 and an entry of 2 leave 3 on the
                                            // original row and put 2 here.
                                            addrow["quantity"] = delAmount;
                                            // Example: if the last row in the view has indexs 7,
                                            // the split row gets 8, which places it after the rows
                                            // already numbered in that view.
                                            addrow["indexs"] = indexs + 1;
                                            // Copying OrderID keeps the split row in the same
                                            // order as the row it came from.
                                            addrow["OrderID"] = myDataRowView["OrderID"];
                                            addrow["DishID"] = dishid;
                                            // The split row carries no fee, whatever the original
                                            // row held.
                                            addrow["fee"] = 0;
                                            // The unit price is copied unchanged, so the split
                                            // row's value is its own quantity times the original
                                            // price.
                                            addrow["dishprice"] = myDataRowView["dishprice"];
                                            addrow["taxable"] = myDataRowView["taxable"];
                                            addrow["printtime"] = myDataRowView["printtime"];
                                            // The split row gets the opposite deleted and finished
                                            // flags of the row it came from, while that row keeps
                                            // its own. After a partial void, the kept quantity
                                            // stays in its old state and the voided quantity sits
                                            // in a separate row with both flags flipped.
                                            addrow["deleted"] = !CNN.GetBoolean(myDataRowView["deleted"]);
                                            addrow["finished"] = !CNN.GetBoolean(myDataRowView["finished"]);
                                            addrow["clicked"] = myDataRowView["clicked"];
                                            addrow["freedish"] = myDataRowView["freedish"];
                                            // The split row's print sequence comes from the form's
                                            // current category and dish settings, not from the row
                                            // being voided.
                                            addrow["printseq"] = currentCategoryPrintSeq + currentDishPrintSeq;
                                            addrow["IsColor"] = myDataRowView["IsColor"];
                                            // IsColor and IsAccounted are copied as they stand,
                                            // while fee, printseq and Setlabel are set fresh for
                                            // the split row.
                                            addrow["IsAccounted"] = myDataRowView["IsAccounted"];
                                            // The label setting is looked up again for the dish
                                            // rather than copied from the original row.
                                            addrow["Setlabel"] = CNN.getDishLabelPrt(dishid) ? 1 : 0;
                                            // The split row enters the table in the Added state.
                                            OrderDetailDataTable.Rows.Add(addrow);
                                            // This second commit moves the split row from Added to
                                            // Unchanged before the original row can be removed
                                            // below.
                                            OrderDetailDataTable.AcceptChanges();
                                            // When the whole quantity was voided, the split row
                                            // already holds it all, so the original row is
                                            // dropped. The split row was added first so its indexs
                                            // was computed while the original was still present;
                                            // ReCountIndexs then renumbers the rest.
                                            if (quantity - delAmount == 0)
                                            {
                                                // Specials tied to the original indexs are cleared
                                                // only on a full void. After a partial void they
                                                // stay with the original row, which still exists
                                                // with the remaining units.
                                                DeleteSpecials(Id);
                                                // Rows.Remove takes the row out of the table. After
                                                // this, myDataRowView points at a row that is no
                                                // longer in the table, and nothing later on this
                                                // path reads it again.
                                                OrderDetailDataTable.Rows.Remove(myDataRowView.Row);
                                                OrderDetailDataTable.AcceptChanges();
                                                // Called after the removal and its commit, so it
                                                // runs on the table without the original row but
                                                // with the split row.
                                                ReCountIndexs();
                                            }
                                            // Reached after both partial and full voids, so the
                                            // dialog is released once the split is complete.
                                            numInput.Dispose();
                                        }
                                    }
                                }
                                else
                                {
                                    // Reached only when the second ChangeOrderNeedAdmin test
                                    // fails. No row changes here; a WaiterID above -1 only sets
                                    // isLogin for later calls.
                                    if (checkPassWordRole > -1)
                                    {
                                        isLogin = true;
                                    }
                                }
                                // The login form is disposed only after the row change, because
                                // its WaiterID and role are read first.
                                frm.Dispose();
                            }
                            else
                            {
                                // An earlier successful login on this form lets the change through
                                // without asking again or rechecking the role.
                                if (quantity == 1)
                                {
                                    // Follows the same order as the role-0 login path: specials
                                    // first, then both flags, then the whole discount leaves
                                    // Discount, then ReCountIndexs. The login role is not checked
                                    // again.
                                    DeleteSpecials(Id);
                                    myDataRowView["deleted"] = !CNN.GetBoolean(myDataRowView["deleted"]);
                                    myDataRowView["finished"] = !CNN.GetBoolean(myDataRowView["finished"]);
                                    Discount -= Convert.ToDouble(myDataRowView["discount"]);
                                    myDataRowView["discount"] = 0;
                                    // Because the row stays in the table with flipped flags, this
                                    // runs on the full set of rows, the changed one included.
                                    ReCountIndexs();
                                }
                                else
                                {
                                    // Same input and split steps as the first admin path, run
                                    // without a login prompt because isLogin is already set.
                                    frmNumInput numInput = new frmNumInput();
                                    // No prompt for a login appears before this dialog. Only the
                                    // amount entry can stop the change on this path.
                                    numInput.Text = "Please Input A number";
                                    numInput.showDeleAll = true;
                                    // Here too DeleteAllFlag voids the whole quantity without
                                    // showing the dialog, so the row is split fully and the
                                    // original removed.
                                    if (CNN.DeleteAllFlag)
                                    {
                                        delAmount = quantity;
                                    }
                                    else
                                    {
                                        // The dialog is the only user input on this path, because
                                        // the earlier login already counts.
                                        numInput.ShowDialog();
                                        try
                                        {
                                            // Example: an entry of 2 with quantity 5 passes both
                                            // checks below and splits 2 units off.
                                            delAmount = double.Parse(numInput.value);
                                        }
                                        catch (Exception) { delAmount = 0; }
                                    }
                                    // A zero result leaves isLogin set, since it was already true
                                    // before this call started.
                                    if (delAmount == 0)
                                    {
                                        numInput.Dispose();
                                        return;
                                    }
                                    // Example: quantity 3 with an entry of 5 shows the warning and
                                    // returns. An entry of 9999 becomes 3 and voids the row fully.
                                    if (delAmount > quantity)
                                    {
                                        if (delAmount == 9999)
                                        {
                                            delAmount = quantity;
                                        }
                                        else
                                        {
                                            numInput.Dispose();
                                            MessageBox.Show("Can not delete so much!!!");
                                            return;
                                        }
                                    }
                                    // Example: quantity 6, discount 3.00 and an entry of 2 lower
                                    // Discount by 2 × 0.50 = 1.00.
                                    Discount -= ((delAmount) * (Convert.ToDouble(myDataRowView["discount"]) / quantity));
                                    // Continuing the example, the row keeps 4 × 0.50 = 2.00 of its
                                    // discount.
                                    myDataRowView["discount"] = ((quantity - delAmount) * (Convert.ToDouble(myDataRowView["discount"]) / quantity));
                                    // The row now holds 4 units, while the local quantity still
                                    // holds 6 for the full-void test further down.
                                    myDataRowView["quantity"] = quantity - delAmount;
                                    OrderDetailDataTable.AcceptChanges();
                                    DataView dv = OrderDetailDataTable.DefaultView;
                                    DataRowView drv = dv[dv.Count - 1];
                                    int indexs = Convert.ToInt32(drv["indexs"]);
                                    DataRow addrow = OrderDetailDataTable.NewRow();
                                    addrow["quantity"] = delAmount;
                                    // Uses the same numbering rule as the other split steps: one
                                    // above the indexs of the last row in the default view.
                                    addrow["indexs"] = indexs + 1;
                                    addrow["OrderID"] = myDataRowView["OrderID"];
                                    addrow["DishID"] = dishid;
                                    addrow["fee"] = 0;
                                    addrow["dishprice"] = myDataRowView["dishprice"];
                                    addrow["taxable"] = myDataRowView["taxable"];
                                    addrow["printtime"] = myDataRowView["printtime"];
                                    addrow["deleted"] = !CNN.GetBoolean(myDataRowView["deleted"]);
                                    addrow["finished"] = !CNN.GetBoolean(myDataRowView["finished"]);
                                    addrow["clicked"] = myDataRowView["clicked"];
                                    addrow["freedish"] = myDataRowView["freedish"];
                                    addrow["printseq"] = currentCategoryPrintSeq + currentDishPrintSeq;
                                    addrow["IsColor"] = myDataRowView["IsColor"];
                                    addrow["IsAccounted"] = myDataRowView["IsAccounted"];
                                    // getDishLabelPrt is asked again for each split row. A true
                                    // result stores 1 and a false result stores 0.
                                    addrow["Setlabel"] = CNN.getDishLabelPrt(dishid) ? 1 : 0;
                                    OrderDetailDataTable.Rows.Add(addrow);
                                    OrderDetailDataTable.AcceptChanges();
                                    // Example: quantity 6 with an entry of 6 gives 0, so the
                                    // original row is removed. An entry of 2 gives 4 and the row
                                    // stays.
                                    if (quantity - delAmount == 0)
                                    {
                                        DeleteSpecials(Id);
                                        // The split row added just before keeps the voided units,
                                        // so removing the original loses no quantity.
                                        OrderDetailDataTable.Rows.Remove(myDataRowView.Row);
                                        OrderDetailDataTable.AcceptChanges();
                                        ReCountIndexs();
                                    }
                                    // The dialog is disposed after the split and any removal, on
                                    // both partial and full voids.
                                    numInput.Dispose();

                                }
                            }
                        }

                        // No password needed to change order in the dine-in program
                        else if (GlobalConstants.blnNoNeedPasswordForDineIn)
                        {
                            // With the dine-in no-password setting on and admin not required, the
                            // change goes ahead with no login at all.
                            if (quantity == 1)
                            {
                                // On the dine-in no-password path the flip happens at once. No
                                // login form is shown and isLogin is left as it was.
                                DeleteSpecials(Id);
                                myDataRowView["deleted"] = !CNN.GetBoolean(myDataRowView["deleted"]);
                                myDataRowView["finished"] = !CNN.GetBoolean(myDataRowView["finished"]);
                                Discount -= Convert.ToDouble(myDataRowView["discount"]);
                                myDataRowView["discount"] = 0;
                                // Runs after the flags flip and the discount clears, matching the
                                // order on the login paths.
                                ReCountIndexs();
                            }
                            else
                            {
                                // Same input and split steps as the admin path; the rules for
                                // zero, oversize and 9999 entries apply unchanged.
                                frmNumInput numInput = new frmNumInput();
                                numInput.Text = "Please Input A number";
                                numInput.showDeleAll = true;
                                if (CNN.DeleteAllFlag)
                                {
                                    delAmount = quantity;
                                }
                                else
                                {
                                    numInput.ShowDialog();
                                    try
                                    {
                                        delAmount = double.Parse(numInput.value);
                                    }
                                    catch (Exception) { delAmount = 0; }
                                }
                                // A zero result returns with nothing changed. No login state is
                                // touched, because this path never asks for one.
                                if (delAmount == 0)
                                {
                                    numInput.Dispose();
                                    return;
                                }
                                if (delAmount > quantity)
                                {
                                    // An entry of exactly 9999 is treated as the whole quantity
                                    // here as on the other paths.
                                    if (delAmount == 9999)
                                    {
                                        delAmount = quantity;
                                    }
                                    else
                                    {
                                        numInput.Dispose();
                                        MessageBox.Show("Can not delete so much!!!");
                                        return;
                                    }
                                }
                                // Example: quantity 10, discount 5.00 and an entry of 3 take 3 ×
                                // 0.50 = 1.50 off Discount.
                                Discount -= ((delAmount) * (Convert.ToDouble(myDataRowView["discount"]) / quantity));
                                // Continuing the example, the row keeps 7 × 0.50 = 3.50, so 1.50 +
                                // 3.50 matches the original 5.00.
                                myDataRowView["discount"] = ((quantity - delAmount) * (Convert.ToDouble(myDataRowView["discount"]) / quantity));
                                // The row now holds 7 units. The split row created next receives
                                // the other 3.
                                myDataRowView["quantity"] = quantity - delAmount;
                                OrderDetailDataTable.AcceptChanges();
                                DataView dv = OrderDetailDataTable.DefaultView;
                                DataRowView drv = dv[dv.Count - 1];
                                int indexs = Convert.ToInt32(drv["indexs"]);
                                DataRow addrow = OrderDetailDataTable.NewRow();
                                addrow["quantity"] = delAmount;
                                // If the last row in the default view has indexs 4, the split row
                                // gets 5.
                                addrow["indexs"] = indexs + 1;
                                addrow["OrderID"] = myDataRowView["OrderID"];
                                addrow["DishID"] = dishid;
                                addrow["fee"] = 0;
                                addrow["dishprice"] = myDataRowView["dishprice"];
                                addrow["taxable"] = myDataRowView["taxable"];
                                addrow["printtime"] = myDataRowView["printtime"];
                                addrow["deleted"] = !CNN.GetBoolean(myDataRowView["deleted"]);
                                addrow["finished"] = !CNN.GetBoolean(myDataRowView["finished"]);
                                addrow["clicked"] = myDataRowView["clicked"];
                                addrow["freedish"] = myDataRowView["freedish"];
                                addrow["printseq"] = currentCategoryPrintSeq + currentDishPrintSeq;
                                addrow["IsColor"] = myDataRowView["IsColor"];
                                addrow["IsAccounted"] = myDataRowView["IsAccounted"];
                                addrow["Setlabel"] = CNN.getDishLabelPrt(dishid) ? 1 : 0;
                                OrderDetailDataTable.Rows.Add(addrow);
                                // Commits the split row before the full-void test, so the removal
                                // below never undoes it.
                                OrderDetailDataTable.AcceptChanges();
                                // Example: quantity 10 with an entry of 10, or 9999, gives 0, and
                                // the original row goes.
                                if (quantity - delAmount == 0)
                                {
                                    DeleteSpecials(Id);
                                    OrderDetailDataTable.Rows.Remove(myDataRowView.Row);
                                    OrderDetailDataTable.AcceptChanges();
                                    // Runs after the original row is gone, on a table that still
                                    // holds the split row.
                                    ReCountIndexs();
                                }
                                // Disposed on both the partial and full outcomes of this path.
                                numInput.Dispose();

                            }

                        }
                        else
                        {
                            // Without the admin requirement, any login that returns a WaiterID
                            // above -1 is enough. That login also sets isLogin for later calls.
                            if (!isLogin)
                            {
                                // Reached only when admin rights are not required and the dine-in
                                // no-password setting is off.
                                frmLogin frm = new frmLogin();
                                frm.showLoginForm();
                                // WaiterID alone decides on this path. The role is never read, so
                                // loginedRole keeps whatever an earlier call left in it.
                                checkPassWordRole = frm.WaiterID;
                                // A WaiterID of -1 or below leaves the row unchanged. The form is
                                // still disposed below and the list still refreshed.
                                if (checkPassWordRole > -1)
                                {
                                    // Set before the row change, so a later zero entry or oversize
                                    // entry still leaves the form logged in.
                                    isLogin = true;
                                    // Exact comparison as on the other paths: only a quantity of
                                    // exactly 1 is flipped in place without an amount prompt.
                                    if (quantity == 1)
                                    {
                                        DeleteSpecials(Id);
                                        myDataRowView["deleted"] = !CNN.GetBoolean(myDataRowView["deleted"]);
                                        myDataRowView["finished"] = !CNN.GetBoolean(myDataRowView["finished"]);
                                        Discount -= Convert.ToDouble(myDataRowView["discount"]);
                                        myDataRowView["discount"] = 0;
                                        // Runs after DeleteSpecials and the flag change, as on
                                        // every quantity-1 path for rows that are not finished.
                                        ReCountIndexs();
                                    }
                                    else
                                    {
                                        // Same input and split steps as the admin path, reached
                                        // only after a successful waiter login.
                                        frmNumInput numInput = new frmNumInput();
                                        // The login has already succeeded here, so the amount
                                        // entry decides how many units leave the row.
                                        numInput.Text = "Please Input A number";
                                        numInput.showDeleAll = true;
                                        if (CNN.DeleteAllFlag)
                                        {
                                            delAmount = quantity;
                                        }
                                        else
                                        {
                                            numInput.ShowDialog();
                                            try
                                            {
                                                delAmount = double.Parse(numInput.value);
                                            }
                                            catch (Exception) { delAmount = 0; }
                                        }
                                        // A zero entry returns before any row change, but isLogin
                                        // stays true from the login just made.
                                        if (delAmount == 0)
                                        {
                                            numInput.Dispose();
                                            return;
                                        }
                                        if (delAmount > quantity)
                                        {
                                            if (delAmount == 9999)
                                            {
                                                delAmount = quantity;
                                            }
                                            else
                                            {
                                                numInput.Dispose();
                                                MessageBox.Show("Can not delete so much!!!");
                                                return;
                                            }
                                        }
                                        // Example: quantity 8, discount 4.00 and an entry of 8
                                        // lower Discount by the full 4.00.
                                        Discount -= ((delAmount) * (Convert.ToDouble(myDataRowView["discount"]) / quantity));
                                        // Continuing the example, 0 × 0.50 leaves the row with no
                                        // discount.
                                        myDataRowView["discount"] = ((quantity - delAmount) * (Convert.ToDouble(myDataRowView["discount"]) / quantity));
                                        // With the example entry the row's quantity becomes 0, and
                                        // the test below then removes it.
                                        myDataRowView["quantity"] = quantity - delAmount;
                                        OrderDetailDataTable.AcceptChanges();
                                        DataView dv = OrderDetailDataTable.DefaultView;
                                        DataRowView drv = dv[dv.Count - 1];
                                        int indexs = Convert.ToInt32(drv["indexs"]);
                                        DataRow addrow = OrderDetailDataTable.NewRow();
                                        addrow["quantity"] = delAmount;
                                        addrow["indexs"] = indexs + 1;
                                        addrow["OrderID"] = myDataRowView["OrderID"];
                                        addrow["DishID"] = dishid;
                                        addrow["fee"] = 0;
                                        addrow["dishprice"] = myDataRowView["dishprice"];
                                        addrow["taxable"] = myDataRowView["taxable"];
                                        addrow["printtime"] = myDataRowView["printtime"];
                                        addrow["deleted"] = !CNN.GetBoolean(myDataRowView["deleted"]);
                                        addrow["finished"] = !CNN.GetBoolean(myDataRowView["finished"]);
                                        addrow["clicked"] = myDataRowView["clicked"];
                                        addrow["freedish"] = myDataRowView["freedish"];
                                        addrow["printseq"] = currentCategoryPrintSeq + currentDishPrintSeq;
                                        addrow["IsColor"] = myDataRowView["IsColor"];
                                        addrow["IsAccounted"] = myDataRowView["IsAccounted"];
                                        addrow["Setlabel"] = CNN.getDishLabelPrt(dishid) ? 1 : 0;
                                        OrderDetailDataTable.Rows.Add(addrow);
                                        OrderDetailDataTable.AcceptChanges();
                                        // With the entry of 8 from the example, this test holds
                                        // and the original row is removed after the split row has
                                        // taken all 8 units.
                                        if (quantity - delAmount == 0)
                                        {
                                            DeleteSpecials(Id);
                                            OrderDetailDataTable.Rows.Remove(myDataRowView.Row);
                                            OrderDetailDataTable.AcceptChanges();
                                            ReCountIndexs();
                                        }
                                        numInput.Dispose();
                                    }
                                }
                                // Disposed whether or not the login counted, after any row change
                                // it allowed has run.
                                frm.Dispose();
                            }
                            else
                            {
                                // Already logged in on this form, so the change goes ahead without
                                // a prompt.
                                if (quantity == 1)
                                {
                                    // Already logged in on this form, so DeleteSpecials and the
                                    // flag flip run at once.
                                    DeleteSpecials(Id);
                                    myDataRowView["deleted"] = !CNN.GetBoolean(myDataRowView["deleted"]);
                                    myDataRowView["finished"] = !CNN.GetBoolean(myDataRowView["finished"]);
                                    Discount -= Convert.ToDouble(myDataRowView["discount"]);
                                    myDataRowView["discount"] = 0;
                                    // Runs on the table with the row still present and its flags
                                    // flipped.
                                    ReCountIndexs();
                                }
                                else
                                {
                                    // No login prompt comes before this dialog, because isLogin
                                    // was set by an earlier call.
                                    frmNumInput numInput = new frmNumInput();
                                    numInput.Text = "Please Input A number";
                                    numInput.showDeleAll = true;
                                    if (CNN.DeleteAllFlag)
                                    {
                                        delAmount = quantity;
                                    }
                                    else
                                    {
                                        numInput.ShowDialog();
                                        try
                                        {
                                            delAmount = double.Parse(numInput.value);
                                        }
                                        catch (Exception) { delAmount = 0; }
                                    }
                                    // A zero result returns and leaves isLogin as it was.
                                    if (delAmount == 0)
                                    {
                                        numInput.Dispose();
                                        return;
                                    }
                                    if (delAmount > quantity)
                                    {
                                        if (delAmount == 9999)
                                        {
                                            delAmount = quantity;
                                        }
                                        else
                                        {
                                            numInput.Dispose();
                                            MessageBox.Show("Can not delete so much!!!");
                                            return;
                                        }
                                    }
                                    // Example: quantity 5, discount 1.00 and an entry of 1 take
                                    // 0.20 off Discount.
                                    Discount -= ((delAmount) * (Convert.ToDouble(myDataRowView["discount"]) / quantity));
                                    // Continuing the example, the row keeps 4 × 0.20 = 0.80.
                                    myDataRowView["discount"] = ((quantity - delAmount) * (Convert.ToDouble(myDataRowView["discount"]) / quantity));
                                    // The row keeps 4 units and the split row gets 1.
                                    myDataRowView["quantity"] = quantity - delAmount;
                                    OrderDetailDataTable.AcceptChanges();
                                    DataView dv = OrderDetailDataTable.DefaultView;
                                    DataRowView drv = dv[dv.Count - 1];
                                    int indexs = Convert.ToInt32(drv["indexs"]);
                                    DataRow addrow = OrderDetailDataTable.NewRow();
                                    addrow["quantity"] = delAmount;
                                    addrow["indexs"] = indexs + 1;
                                    addrow["OrderID"] = myDataRowView["OrderID"];
                                    addrow["DishID"] = dishid;
                                    addrow["fee"] = 0;
                                    addrow["dishprice"] = myDataRowView["dishprice"];
                                    addrow["taxable"] = myDataRowView["taxable"];
                                    addrow["printtime"] = myDataRowView["printtime"];
                                    addrow["deleted"] = !CNN.GetBoolean(myDataRowView["deleted"]);
                                    addrow["finished"] = !CNN.GetBoolean(myDataRowView["finished"]);
                                    addrow["clicked"] = myDataRowView["clicked"];
                                    addrow["freedish"] = myDataRowView["freedish"];
                                    addrow["printseq"] = currentCategoryPrintSeq + currentDishPrintSeq;
                                    addrow["IsColor"] = myDataRowView["IsColor"];
                                    addrow["IsAccounted"] = myDataRowView["IsAccounted"];
                                    addrow["Setlabel"] = CNN.getDishLabelPrt(dishid) ? 1 : 0;
                                    OrderDetailDataTable.Rows.Add(addrow);
                                    OrderDetailDataTable.AcceptChanges();
                                    // Example: quantity 5 with an entry of 1 gives 4, so the
                                    // original row stays and only the split row is added.
                                    if (quantity - delAmount == 0)
                                    {
                                        DeleteSpecials(Id);
                                        OrderDetailDataTable.Rows.Remove(myDataRowView.Row);
                                        OrderDetailDataTable.AcceptChanges();
                                        ReCountIndexs();
                                    }
                                    // Released after the split, whichever outcome the full-void
                                    // test had.
                                    numInput.Dispose();
                                }
                            }
                        }
                    }
                    else
                    {
                        // RowState is Added only until the next AcceptChanges on the table. The
                        // split and remove steps in this method call AcceptChanges on the whole
                        // table, so after any of them every remaining row counts as not new,
                        // including rows added earlier and never saved.
                        bool isNew = myDataRowView.Row.RowState == DataRowState.Added;
                        // On this branch the dish id serves only the CheckLock test below, because
                        // no split row is built here.
                        string dishid = myDataRowView["DishID"].ToString();
                        // Read here to choose between removing a one-unit row and prompting for an
                        // amount.
                        double quantity = Convert.ToDouble(myDataRowView["quantity"]);
                        // The single | evaluates both sides, so CheckLock runs even for a new row.
                        // A row that is not new and whose dish is locked falls through with
                        // nothing changed, yet the list and customer display below are still
                        // refreshed.
                        if (isNew | !CheckLock(dishid))
                        {
                            // Exact comparison: a row holding exactly 1 unit is removed with no
                            // prompt.
                            if (quantity == 1)
                            {
                                // Example: a row discount of 0.75 lowers Discount by 0.75. An
                                // empty discount cell throws here and ends in the catch block
                                // before the row is removed.
                                Discount -= Convert.ToDouble(myDataRowView["discount"]);
                                myDataRowView["discount"] = 0;
                                // Called with the Id read at the start, before the row is removed
                                // and before ReCountIndexs runs.
                                DeleteSpecials(Id);
                                // Rows that are not deleted are removed from the table outright,
                                // with no split row kept. Their discount leaves the total first,
                                // while the row can still be read.
                                OrderDetailDataTable.Rows.Remove(myDataRowView.Row);
                                // AcceptChanges on the table also commits every other pending
                                // edit, addition or deletion in it, not just this removal.
                                OrderDetailDataTable.AcceptChanges();
                                // Runs after the removal is committed, on a table that no longer
                                // holds the row.
                                ReCountIndexs();
                            }
                            else
                            {
                                // Reads the same value already read a few lines above; the row has
                                // not changed in between.
                                quantity = Convert.ToDouble(myDataRowView["quantity"]);
                                // The dialog value decides how many units leave. The row is only
                                // lowered or removed, never split.
                                frmNumInput numInput = new frmNumInput();
                                numInput.Text = "Please Input A number";
                                numInput.showDeleAll = true;
                                if (CNN.DeleteAllFlag)
                                {
                                    delAmount = quantity;
                                }
                                else
                                {
                                    numInput.ShowDialog();
                                    try
                                    {
                                        delAmount = double.Parse(numInput.value);
                                    }
                                    catch (Exception) { delAmount = 0; }
                                }
                                // A zero entry returns with the row unchanged, even for a new row
                                // that is not locked.
                                if (delAmount == 0)
                                {
                                    numInput.Dispose();
                                    return;
                                }
                                // Example: quantity 2 with an entry of 3 shows the warning and
                                // returns. An entry of 9999 becomes 2.
                                if (delAmount > quantity)
                                {
                                    if (delAmount == 9999)
                                    {
                                        delAmount = quantity;
                                    }
                                    else
                                    {
                                        numInput.Dispose();
                                        MessageBox.Show("Can not delete so much!!!");
                                        return;
                                    }
                                }
                                // Example: quantity 4, discount 1.00 and an entry of 1 take 0.25
                                // off Discount.
                                Discount -= ((delAmount) * (Convert.ToDouble(myDataRowView["discount"]) / quantity));
                                // Continuing the example, the row keeps 3 × 0.25 = 0.75 of its
                                // discount.
                                myDataRowView["discount"] = ((quantity - delAmount) * (Convert.ToDouble(myDataRowView["discount"]) / quantity));
                                // Here a partial void only lowers the quantity; no split row is
                                // created, so the voided units leave no trace in the table.
                                myDataRowView["quantity"] = quantity - delAmount;
                                // Commits the lowered quantity and discount. No row is added on
                                // this path, so the only step left is a possible removal.
                                OrderDetailDataTable.AcceptChanges();
                                // The row is removed only when the whole quantity was voided,
                                // including the 9999 and delete-all cases.
                                if (quantity - delAmount == 0)
                                {
                                    // Specials are cleared only when the whole row goes. A partial
                                    // reduction keeps them with the row.
                                    DeleteSpecials(Id);
                                    OrderDetailDataTable.Rows.Remove(myDataRowView.Row);
                                    OrderDetailDataTable.AcceptChanges();
                                    // Runs after the emptied row is removed and committed.
                                    ReCountIndexs();
                                }
                                // Disposed on both the reduced and the removed outcomes.
                                numInput.Dispose();
                            }
                        }
                    }
                }
                else
                {
                    // Finished rows follow the same login rules as deleted ones. Their specials
                    // and the indexs numbering are left as they are on every path.
                    string dishid = myDataRowView["DishID"].ToString();
                    // Read once and used for both the one-unit test and the per-unit discount
                    // share on this branch.
                    double quantity = Convert.ToDouble(myDataRowView["quantity"]);
                    // Same three-way choice as for deleted rows: admin required first, then
                    // dine-in no-password, then waiter login.
                    if (CNN.ChangeOrderNeedAdmin)
                    {
                        if (!isLogin)
                        {
                            // A new login form is built here as on the deleted-row path. Its
                            // WaiterID and role are read after showLoginForm returns.
                            frmLogin frm = new frmLogin();
                            frm.showLoginForm();
                            checkPassWordRole = frm.WaiterID;
                            if (CNN.ChangeOrderNeedAdmin)
                            {
                                // The role is kept in the form field loginedRole whether or not it
                                // turns out to be 0.
                                loginedRole = frm.role;
                                if (loginedRole == 0)
                                {
                                    // Set before the row change, so a later zero or oversize entry
                                    // still leaves the form logged in.
                                    isLogin = true;
                                    if (quantity == 1)
                                    {
                                        // With a quantity of 1 the row's flags flip in place and
                                        // its discount leaves the total. The row stays in the
                                        // table; nothing is split off or removed.
                                        myDataRowView["deleted"] = !CNN.GetBoolean(myDataRowView["deleted"]);
                                        // After this flip finished is false, so a later call on
                                        // the same row takes the first branch of this method.
                                        myDataRowView["finished"] = !CNN.GetBoolean(myDataRowView["finished"]);
                                        // Example: a row discount of 2.00 lowers Discount by 2.00
                                        // and the row's discount becomes 0.
                                        Discount -= Convert.ToDouble(myDataRowView["discount"]);
                                        myDataRowView["discount"] = 0;
                                    }
                                    else
                                    {
                                        // Same input steps as the unfinished-row paths; the split
                                        // row again gets flags opposite to the finished row's.
                                        frmNumInput numInput = new frmNumInput();
                                        // The dialog follows the same rules for zero, oversize and
                                        // 9999 entries as every other amount prompt here.
                                        numInput.Text = "Please Input A number";
                                        numInput.showDeleAll = true;
                                        if (CNN.DeleteAllFlag)
                                        {
                                            delAmount = quantity;
                                        }
                                        else
                                        {
                                            numInput.ShowDialog();
                                            try
                                            {
                                                delAmount = double.Parse(numInput.value);
                                            }
                                            catch (Exception) { delAmount = 0; }
                                        }
                                        if (delAmount == 0)
                                        {
                                            numInput.Dispose();
                                            return;
                                        }
                                        if (delAmount > quantity)
                                        {
                                            if (delAmount == 9999)
                                            {
                                                delAmount = quantity;
                                            }
                                            else
                                            {
                                                numInput.Dispose();
                                                MessageBox.Show("Can not delete so much!!!");
                                                return;
                                            }
                                        }
                                        // Example: quantity 3, discount 0.90 and an entry of 1
                                        // take 0.30 off Discount.
                                        Discount -= ((delAmount) * (Convert.ToDouble(myDataRowView["discount"]) / quantity));
                                        // Continuing the example, the row keeps 2 × 0.30 = 0.60.
                                        myDataRowView["discount"] = ((quantity - delAmount) * (Convert.ToDouble(myDataRowView["discount"]) / quantity));
                                        myDataRowView["quantity"] = quantity - delAmount;
                                        // Commits the lowered quantity before the last row of the
                                        // default view is read for numbering.
                                        OrderDetailDataTable.AcceptChanges();
                                        DataView dv = OrderDetailDataTable.DefaultView;
                                        DataRowView drv = dv[dv.Count - 1];
                                        int indexs = Convert.ToInt32(drv["indexs"]);
                                        DataRow addrow = OrderDetailDataTable.NewRow();
                                        addrow["quantity"] = delAmount;
                                        // The split row is numbered one above the last row in the
                                        // default view, as on the unfinished-row paths.
                                        addrow["indexs"] = indexs + 1;
                                        addrow["OrderID"] = myDataRowView["OrderID"];
                                        addrow["DishID"] = dishid;
                                        addrow["fee"] = 0;
                                        addrow["dishprice"] = myDataRowView["dishprice"];
                                        addrow["taxable"] = myDataRowView["taxable"];
                                        addrow["printtime"] = myDataRowView["printtime"];
                                        // Example: a finished row with deleted clear gives a split
                                        // row with deleted set and finished clear.
                                        addrow["deleted"] = !CNN.GetBoolean(myDataRowView["deleted"]);
                                        addrow["finished"] = !CNN.GetBoolean(myDataRowView["finished"]);
                                        addrow["clicked"] = myDataRowView["clicked"];
                                        addrow["freedish"] = myDataRowView["freedish"];
                                        addrow["printseq"] = currentCategoryPrintSeq + currentDishPrintSeq;
                                        addrow["IsColor"] = myDataRowView["IsColor"];
                                        addrow["IsAccounted"] = myDataRowView["IsAccounted"];
                                        addrow["Setlabel"] = CNN.getDishLabelPrt(dishid) ? 1 : 0;
                                        OrderDetailDataTable.Rows.Add(addrow);
                                        // Commits the split row before the full-void test below.
                                        OrderDetailDataTable.AcceptChanges();
                                        if (quantity - delAmount == 0)
                                        {
                                            // A full void on a finished row drops the original
                                            // once the split row holds the whole quantity. Indexs
                                            // are not renumbered afterwards on this path.
                                            OrderDetailDataTable.Rows.Remove(myDataRowView.Row);
                                            // Commits the removal. Specials tied to the original
                                            // indexs stay in place on this path.
                                            OrderDetailDataTable.AcceptChanges();
                                        }
                                        // Disposed after the split, on both partial and full
                                        // voids.
                                        numInput.Dispose();

                                    }
                                }
                            }
                            else
                            {
                                // No row changes here. A WaiterID above -1 only sets isLogin for
                                // later calls.
                                if (checkPassWordRole > -1)
                                {
                                    isLogin = true;
                                }
                            }
                            // Disposed after the role has been read and any row change has run.
                            frm.Dispose();
                        }
                        else
                        {
                            // A previous login on this form lets the finished row change with no
                            // prompt and no role check.
                            if (quantity == 1)
                            {
                                myDataRowView["deleted"] = !CNN.GetBoolean(myDataRowView["deleted"]);
                                myDataRowView["finished"] = !CNN.GetBoolean(myDataRowView["finished"]);
                                Discount -= Convert.ToDouble(myDataRowView["discount"]);
                                // The discount is cleared after it has been taken off Discount, so
                                // the subtraction reads the old value.
                                myDataRowView["discount"] = 0;
                            }
                            else
                            {
                                // No login comes before this dialog on the already-logged-in path
                                // for finished rows.
                                frmNumInput numInput = new frmNumInput();
                                numInput.Text = "Please Input A number";
                                numInput.showDeleAll = true;
                                if (CNN.DeleteAllFlag)
                                {
                                    delAmount = quantity;
                                }
                                else
                                {
                                    numInput.ShowDialog();
                                    try
                                    {
                                        delAmount = double.Parse(numInput.value);
                                    }
                                    catch (Exception) { delAmount = 0; }
                                }
                                // A zero result returns with the finished row unchanged and
                                // isLogin still set.
                                if (delAmount == 0)
                                {
                                    numInput.Dispose();
                                    return;
                                }
                                if (delAmount > quantity)
                                {
                                    if (delAmount == 9999)
                                    {
                                        delAmount = quantity;
                                    }
                                    else
                                    {
                                        numInput.Dispose();
                                        MessageBox.Show("Can not delete so much!!!");
                                        return;
                                    }
                                }
                                // Example: quantity 4, discount 2.00 and an entry of 3 take 1.50
                                // off Discount.
                                Discount -= ((delAmount) * (Convert.ToDouble(myDataRowView["discount"]) / quantity));
                                // Continuing the example, the row keeps 1 × 0.50 = 0.50.
                                myDataRowView["discount"] = ((quantity - delAmount) * (Convert.ToDouble(myDataRowView["discount"]) / quantity));
                                myDataRowView["quantity"] = quantity - delAmount;
                                OrderDetailDataTable.AcceptChanges();
                                DataView dv = OrderDetailDataTable.DefaultView;
                                DataRowView drv = dv[dv.Count - 1];
                                int indexs = Convert.ToInt32(drv["indexs"]);
                                DataRow addrow = OrderDetailDataTable.NewRow();
                                addrow["quantity"] = delAmount;
                                addrow["indexs"] = indexs + 1;
                                addrow["OrderID"] = myDataRowView["OrderID"];
                                addrow["DishID"] = dishid;
                                addrow["fee"] = 0;
                                addrow["dishprice"] = myDataRowView["dishprice"];
                                addrow["taxable"] = myDataRowView["taxable"];
                                addrow["printtime"] = myDataRowView["printtime"];
                                addrow["deleted"] = !CNN.GetBoolean(myDataRowView["deleted"]);
                                addrow["finished"] = !CNN.GetBoolean(myDataRowView["finished"]);
                                addrow["clicked"] = myDataRowView["clicked"];
                                addrow["freedish"] = myDataRowView["freedish"];
                                addrow["printseq"] = currentCategoryPrintSeq + currentDishPrintSeq;
                                addrow["IsColor"] = myDataRowView["IsColor"];
                                addrow["IsAccounted"] = myDataRowView["IsAccounted"];
                                addrow["Setlabel"] = CNN.getDishLabelPrt(dishid) ? 1 : 0;
                                OrderDetailDataTable.Rows.Add(addrow);
                                OrderDetailDataTable.AcceptChanges();
                                // Example: quantity 2 with an entry of 2 removes the original.
                                // Specials tied to its indexs are not cleared on this path.
                                if (quantity - delAmount == 0)
                                {
                                    OrderDetailDataTable.Rows.Remove(myDataRowView.Row);
                                    // Commits the removal. No ReCountIndexs call follows on this
                                    // finished-row path.
                                    OrderDetailDataTable.AcceptChanges();
                                }
                                // Released after the split and any removal.
                                numInput.Dispose();
                            }
                        }
                    }

                    // No password needed to change order in the dine-in program
                    else if (GlobalConstants.blnNoNeedPasswordForDineIn)
                    {
                        // With the dine-in no-password setting on, a one-unit finished row flips
                        // at once with no login form.
                        if (quantity == 1)
                        {
                            myDataRowView["deleted"] = !CNN.GetBoolean(myDataRowView["deleted"]);
                            myDataRowView["finished"] = !CNN.GetBoolean(myDataRowView["finished"]);
                            Discount -= Convert.ToDouble(myDataRowView["discount"]);
                            // The row stays in the table with both flags flipped and a zero
                            // discount.
                            myDataRowView["discount"] = 0;
                        }
                        else
                        {
                            // Dine-in no-password path for finished rows; same steps as above,
                            // with no indexs renumbering after a full void.
                            frmNumInput numInput = new frmNumInput();
                            numInput.Text = "Please Input A number";
                            numInput.showDeleAll = true;
                            if (CNN.DeleteAllFlag)
                            {
                                delAmount = quantity;
                            }
                            else
                            {
                                numInput.ShowDialog();
                                try
                                {
                                    delAmount = double.Parse(numInput.value);
                                }
                                catch (Exception) { delAmount = 0; }
                            }
                            // A zero entry returns before any change. No login state is involved
                            // on this path.
                            if (delAmount == 0)
                            {
                                numInput.Dispose();
                                return;
                            }
                            if (delAmount > quantity)
                            {
                                if (delAmount == 9999)
                                {
                                    delAmount = quantity;
                                }
                                else
                                {
                                    numInput.Dispose();
                                    MessageBox.Show("Can not delete so much!!!");
                                    return;
                                }
                            }
                            // Example: quantity 6, discount 1.20 and an entry of 3 take 0.60 off
                            // Discount.
                            Discount -= ((delAmount) * (Convert.ToDouble(myDataRowView["discount"]) / quantity));
                            // Continuing the example, the row keeps 3 × 0.20 = 0.60.
                            myDataRowView["discount"] = ((quantity - delAmount) * (Convert.ToDouble(myDataRowView["discount"]) / quantity));
                            myDataRowView["quantity"] = quantity - delAmount;
                            OrderDetailDataTable.AcceptChanges();
                            DataView dv = OrderDetailDataTable.DefaultView;
                            DataRowView drv = dv[dv.Count - 1];
                            int indexs = Convert.ToInt32(drv["indexs"]);
                            DataRow addrow = OrderDetailDataTable.NewRow();
                            addrow["quantity"] = delAmount;
                            addrow["indexs"] = indexs + 1;
                            addrow["OrderID"] = myDataRowView["OrderID"];
                            addrow["DishID"] = dishid;
                            addrow["fee"] = 0;
                            addrow["dishprice"] = myDataRowView["dishprice"];
                            addrow["taxable"] = myDataRowView["taxable"];
                            addrow["printtime"] = myDataRowView["printtime"];
                            addrow["deleted"] = !CNN.GetBoolean(myDataRowView["deleted"]);
                            addrow["finished"] = !CNN.GetBoolean(myDataRowView["finished"]);
                            addrow["clicked"] = myDataRowView["clicked"];
                            addrow["freedish"] = myDataRowView["freedish"];
                            addrow["printseq"] = currentCategoryPrintSeq + currentDishPrintSeq;
                            addrow["IsColor"] = myDataRowView["IsColor"];
                            addrow["IsAccounted"] = myDataRowView["IsAccounted"];
                            addrow["Setlabel"] = CNN.getDishLabelPrt(dishid) ? 1 : 0;
                            OrderDetailDataTable.Rows.Add(addrow);
                            OrderDetailDataTable.AcceptChanges();
                            // Example: quantity 6 with an entry of 6 removes the original row
                            // after its split row was added.
                            if (quantity - delAmount == 0)
                            {
                                OrderDetailDataTable.Rows.Remove(myDataRowView.Row);
                                OrderDetailDataTable.AcceptChanges();
                            }
                            // Disposed on both outcomes of the full-void test.
                            numInput.Dispose();

                        }

                    }
                    else
                    {
                        // Reached only when neither the admin requirement nor the dine-in
                        // no-password setting applies.
                        if (!isLogin)
                        {
                            frmLogin frm = new frmLogin();
                            frm.showLoginForm();
                            // Only WaiterID is read here. The role from this login is not stored.
                            checkPassWordRole = frm.WaiterID;
                            // A WaiterID of -1 or below leaves the finished row unchanged, and the
                            // form is still disposed after this block.
                            if (checkPassWordRole > -1)
                            {
                                isLogin = true;
                                // Exact comparison: only a quantity of exactly 1 flips the row in
                                // place.
                                if (quantity == 1)
                                {
                                    myDataRowView["deleted"] = !CNN.GetBoolean(myDataRowView["deleted"]);
                                    myDataRowView["finished"] = !CNN.GetBoolean(myDataRowView["finished"]);
                                    // Example: a row discount of 0.40 lowers Discount by 0.40.
                                    Discount -= Convert.ToDouble(myDataRowView["discount"]);
                                    myDataRowView["discount"] = 0;
                                }
                                else
                                {
                                    // The amount prompt is reached only after the waiter login
                                    // just succeeded.
                                    frmNumInput numInput = new frmNumInput();
                                    numInput.Text = "Please Input A number";
                                    numInput.showDeleAll = true;
                                    if (CNN.DeleteAllFlag)
                                    {
                                        delAmount = quantity;
                                    }
                                    else
                                    {
                                        numInput.ShowDialog();
                                        try
                                        {
                                            delAmount = double.Parse(numInput.value);
                                        }
                                        catch (Exception) { delAmount = 0; }
                                    }
                                    // A zero entry returns, but isLogin remains true from the
                                    // login just made.
                                    if (delAmount == 0)
                                    {
                                        numInput.Dispose();
                                        return;
                                    }
                                    if (delAmount > quantity)
                                    {
                                        if (delAmount == 9999)
                                        {
                                            delAmount = quantity;
                                        }
                                        else
                                        {
                                            numInput.Dispose();
                                            MessageBox.Show("Can not delete so much!!!");
                                            return;
                                        }
                                    }
                                    // Example: quantity 5, discount 2.50 and an entry of 2 take
                                    // 1.00 off Discount.
                                    Discount -= ((delAmount) * (Convert.ToDouble(myDataRowView["discount"]) / quantity));
                                    // Continuing the example, the row keeps 3 × 0.50 = 1.50.
                                    myDataRowView["discount"] = ((quantity - delAmount) * (Convert.ToDouble(myDataRowView["discount"]) / quantity));
                                    myDataRowView["quantity"] = quantity - delAmount;
                                    OrderDetailDataTable.AcceptChanges();
                                    DataView dv = OrderDetailDataTable.DefaultView;
                                    DataRowView drv = dv[dv.Count - 1];
                                    int indexs = Convert.ToInt32(drv["indexs"]);
                                    DataRow addrow = OrderDetailDataTable.NewRow();
                                    addrow["quantity"] = delAmount;
                                    addrow["indexs"] = indexs + 1;
                                    addrow["OrderID"] = myDataRowView["OrderID"];
                                    addrow["DishID"] = dishid;
                                    addrow["fee"] = 0;
                                    addrow["dishprice"] = myDataRowView["dishprice"];
                                    addrow["taxable"] = myDataRowView["taxable"];
                                    addrow["printtime"] = myDataRowView["printtime"];
                                    addrow["deleted"] = !CNN.GetBoolean(myDataRowView["deleted"]);
                                    addrow["finished"] = !CNN.GetBoolean(myDataRowView["finished"]);
                                    addrow["clicked"] = myDataRowView["clicked"];
                                    addrow["freedish"] = myDataRowView["freedish"];
                                    addrow["printseq"] = currentCategoryPrintSeq + currentDishPrintSeq;
                                    addrow["IsColor"] = myDataRowView["IsColor"];
                                    addrow["IsAccounted"] = myDataRowView["IsAccounted"];
                                    addrow["Setlabel"] = CNN.getDishLabelPrt(dishid) ? 1 : 0;
                                    OrderDetailDataTable.Rows.Add(addrow);
                                    OrderDetailDataTable.AcceptChanges();
                                    // Example: quantity 5 with an entry of 5 removes the original
                                    // row. No ReCountIndexs follows.
                                    if (quantity - delAmount == 0)
                                    {
                                        OrderDetailDataTable.Rows.Remove(myDataRowView.Row);
                                        OrderDetailDataTable.AcceptChanges();
                                    }
                                    numInput.Dispose();
                                }
                            }
                            // Disposed whether or not the login counted, once any row change has
                            // run.
                            frm.Dispose();
                        }
                        else
                        {
                            // Already logged in, so a one-unit finished row flips without a
                            // prompt.
                            if (quantity == 1)
                            {
                                myDataRowView["deleted"] = !CNN.GetBoolean(myDataRowView["deleted"]);
                                myDataRowView["finished"] = !CNN.GetBoolean(myDataRowView["finished"]);
                                Discount -= Convert.ToDouble(myDataRowView["discount"]);
                                // The row keeps its place and indexs; only its flags and discount
                                // change.
                                myDataRowView["discount"] = 0;
                            }
                            else
                            {
                                // The last amount prompt, for finished rows when no login is
                                // needed because isLogin is set.
                                frmNumInput numInput = new frmNumInput();
                                numInput.Text = "Please Input A number";
                                numInput.showDeleAll = true;
                                if (CNN.DeleteAllFlag)
                                {
                                    delAmount = quantity;
                                }
                                else
                                {
                                    numInput.ShowDialog();
                                    try
                                    {
                                        delAmount = double.Parse(numInput.value);
                                    }
                                    catch (Exception) { delAmount = 0; }
                                }
                                // A zero entry returns with no change to the row, Discount or the
                                // table.
                                if (delAmount == 0)
                                {
                                    numInput.Dispose();
                                    return;
                                }
                                if (delAmount > quantity)
                                {
                                    if (delAmount == 9999)
                                    {
                                        delAmount = quantity;
                                    }
                                    else
                                    {
                                        numInput.Dispose();
                                        MessageBox.Show("Can not delete so much!!!");
                                        return;
                                    }
                                }
                                // Example: quantity 2, discount 1.00 and an entry of 1 take 0.50
                                // off Discount.
                                Discount -= ((delAmount) * (Convert.ToDouble(myDataRowView["discount"]) / quantity));
                                // Continuing the example, the row keeps 1 × 0.50 = 0.50.
                                myDataRowView["discount"] = ((quantity - delAmount) * (Convert.ToDouble(myDataRowView["discount"]) / quantity));
                                myDataRowView["quantity"] = quantity - delAmount;
                                OrderDetailDataTable.AcceptChanges();
                                DataView dv = OrderDetailDataTable.DefaultView;
                                DataRowView drv = dv[dv.Count - 1];
                                int indexs = Convert.ToInt32(drv["indexs"]);
                                DataRow addrow = OrderDetailDataTable.NewRow();
                                addrow["quantity"] = delAmount;
                                addrow["indexs"] = indexs + 1;
                                addrow["OrderID"] = myDataRowView["OrderID"];
                                addrow["DishID"] = dishid;
                                addrow["fee"] = 0;
                                addrow["dishprice"] = myDataRowView["dishprice"];
                                addrow["taxable"] = myDataRowView["taxable"];
                                addrow["printtime"] = myDataRowView["printtime"];
                                addrow["deleted"] = !CNN.GetBoolean(myDataRowView["deleted"]);
                                addrow["finished"] = !CNN.GetBoolean(myDataRowView["finished"]);
                                addrow["clicked"] = myDataRowView["clicked"];
                                addrow["freedish"] = myDataRowView["freedish"];
                                addrow["printseq"] = currentCategoryPrintSeq + currentDishPrintSeq;
                                addrow["IsColor"] = myDataRowView["IsColor"];
                                addrow["IsAccounted"] = myDataRowView["IsAccounted"];
                                addrow["Setlabel"] = CNN.getDishLabelPrt(dishid) ? 1 : 0;
                                OrderDetailDataTable.Rows.Add(addrow);
                                OrderDetailDataTable.AcceptChanges();
                                // Example: quantity 2 with an entry of 2, or 9999, removes the
                                // original once the split row holds both units.
                                if (quantity - delAmount == 0)
                                {
                                    OrderDetailDataTable.Rows.Remove(myDataRowView.Row);
                                    OrderDetailDataTable.AcceptChanges();
                                }
                                // Disposed after the split, on both partial and full voids.
                                numInput.Dispose();
                            }
                        }
                    }

                }
                // Rebuilds the visible order list from the table after every path that did not
                // return early, including paths where nothing changed.
                ShowList();
                // CustDispWhenOrder controls only the display update. ShowList above has already
                // run either way.
                if (CNN.CustDispWhenOrder)
                {
                    // Type 2 and type 1 use the two LED calls with the order summary text; every
                    // other value sends the row's price and the summary to the customer display.
                    if (CNN.customerdisplayType == 2)
                    {
                        // Both LED calls pass the summary label's text as it stands after
                        // ShowList, plus the same fixed second argument.
                        CNN.CustomerDisplayLED2(lbconclusion.Text, "2");
                    }
                    else if (CNN.customerdisplayType == 1)
                    {
                        CNN.CustomerDisplayLED1(lbconclusion.Text, "2");
                    }
                    else
                    {
                        // dishprice is the price read from the row at the start, even when the row
                        // was removed or only part of it was voided.
                        CNN.customerdisplay(dishprice, lbconclusion.Text, "Dish Price");
                    }
                }

                // Blocks the UI thread for 200 ms after every completed path, whether or not the
                // customer display was updated.
                System.Threading.Thread.Sleep(200);
            }
            catch
            {
                // Any exception resets the screen state and asks for a retry. Changes already
                // applied to rows, Discount or the table before the failure are not rolled back.
                ClearFlag();
                // Runs after ClearFlag and before refreshPnlist, so the screen is reset before the
                // list panel is rebuilt.
                ResetShow();
                refreshPnlist();
                // The message is the only sign of the failure here. The exception itself is caught
                // without a variable and neither kept nor shown.
                MessageBox.Show("Delete Item Fail,Try again.");

            }
        }

    }
}

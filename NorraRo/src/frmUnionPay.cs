/*
 * Builds the union-pay screen: on load it sizes and positions controls from the configured window
 * size, shows or hides payment-type buttons by config flags, localizes captions, and then calls
 * wScreenPayType, setlang, initdatabase and ShowButt in that order. Two order lists are paged
 * through PageNum and PageNum2, and every paging or filter handler does nothing while palPay is
 * visible. GetOrderDetailString turns one order into display text and resizes lbOrderInfo to
 * match. getBeforeTotal sums the balance still owed across a set of order rows.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Collections.Generic;
using System.Data;
using System.Drawing.Printing;
using NorraRo.PosControl;
using System.ComponentModel;
using System.Management;

namespace NorraRo
{
    public partial class frmUnionPay : System.Windows.Forms.Form
    {
        #region Designer generated code

        /// <summary>
        /// Returns a header line "Order #: " plus TodaysID, followed by one "quantity+description x
        /// name" line per non-deleted detail row; it also resizes lbOrderInfo as a side effect.
        /// </summary>
        string GetOrderDetailString(int OrderID)
        {
            string strfomat = string.Empty;
            string SQL;
            string dishdesc = "";
            MyDBC DBC = new MyDBC();

            DataTable DTorderdetail = new DataTable();
            DataTable DTorderold = new DataTable();
            string tempOrderID = "";

            // tempOrderID is used to load details only when SplitMode returns "1"; otherwise
            // OrderID itself is used.
            tempOrderID = CNN.SplitFromList(OrderID);

            SQL = "select orders.*  from  orders where OrderID=" + OrderID;

            // The connection is closed and disposed right after the single fill, and DBC is nulled
            // so it cannot be reused below.
            DBC.TableFill(DBC.Mysqlconn, SQL, ref DTorderold);
            DBC.Mysqlconn.Close();
            DBC.Mysqlconn.Dispose();
            DBC = null;

            if (CNN.SplitMode(OrderID) == "1")
            { CNN.GetOrderDetailInfo(Convert.ToInt32(tempOrderID), ref DTorderdetail); }
            else
            { CNN.GetOrderDetailInfo(OrderID, ref DTorderdetail); }

            string DishName = "";
            // Requires the orders query to return at least one row, since Rows[0] is indexed
            // directly. The split suffix is appended only when either SubOrderOldStyle flag is on.
            strfomat += "Order #: " + Convert.ToString(DTorderold.Rows[0]["TodaysID"])+( CNN.boolConfig("SubOrderOldStyle") || CNN.boolConfig("SubOrderOldStyleNum/Count") ? CNN.getSplitChr(OrderID,tempOrderID):"") + "\r\n";
            foreach (DataRow orderdetailrow in DTorderdetail.Rows)
            {
                if (!CNN.GetBoolean(orderdetailrow["deleted"]))
                {
                        // DishName is passed by ref and reused across iterations, so each call
                        // overwrites the previous row's name.
                        CNN.getDishName(Convert.ToString(orderdetailrow["DishID"]), ref DishName);
                        dishdesc = CNN.get_DishDesc(Convert.ToString(orderdetailrow["DishID"]));
                        strfomat += Convert.ToString(orderdetailrow["quantity"]) + dishdesc + " x " + DishName + "\r\n";
                }
            }
            // The count includes deleted rows even though they are not printed. For example, 1 row
            // gives 20*3=60, 2 rows give 80, 3 rows give 60, and 5 rows give 100.
            int ilength = DTorderdetail.Rows.Count;
            if (ilength < 3)
            {
                lbOrderInfo.Height = 20 * (ilength + 2);
            }
            else
            {
                lbOrderInfo.Height = 20 * ilength;
            }
            DTorderold.Dispose();
            DTorderdetail.Dispose();

            return strfomat;
        }
        
        private void frmUnionPay_Load(object sender, System.EventArgs e)
        {
                // The form is made 10px smaller than the configured size, and the right-column
                // buttons sit 20px from its right edge.
                Width = CNN.WinFormWidth-10;
                Height = CNN.WinFormHeight-10;
                btClose.Left = Width - btClose.Width - 20;
                btnPrevPage.Left = Width - btnPrevPage.Width - 20;
                bnNextPage.Left = Width - bnNextPage.Width - 20;
                bnNS.Left = Width - bnNS.Width - 20;
                btUnionPay.Left = Width - btUnionPay.Width - 20;
                // The first order list takes the width left after palList, the nav button and a
                // 50px margin; the second list and palPay copy that width and left edge.
                PalOrderList.Width = Width - palList.Width - btnPrevPage.Width - 50;
                btPrevPage.Left = btnPrevPage.Left;
                btNextPage.Left = bnNextPage.Left;
                PalOrderList2.Width = PalOrderList.Width;
                palPay.Left = PalOrderList.Left;
                palPay.Width = PalOrderList.Width;
                
            try
            {
                // Only display type 0 gets the port configured with a DOS mode string (96 baud
                // code, no parity, 8 data bits, 1 stop bit); any error is swallowed.
                if (CNN.intConfig("customerdisplayType") == 0)
                {
                    string port = CNN.config("customerdisplayport");
                    CNN.Execute("mode " + port + ":96,n,8,1", 1);
                }
            }
            catch { }
            // path is the style-specific folder, and path2 is the shared style folder used only
            // for the Check and House images. Image.FromFile throws when a file is missing, and
            // these card images are not inside a try.
            string path = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "style/" + CNN.PosStyle + "/");
            string path2 = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "style/");
            rdvisa.Image = Image.FromFile(path + "visa.jpg");
            rdMaster.Image = Image.FromFile(path + "Master.jpg");
            rdAm.Image = Image.FromFile(path + "Amex.jpg");
            rdDis.Image = Image.FromFile(path + "Disc.jpg");
            rdCash.Image = Image.FromFile(path + "Cash.jpg");
            btnTip.Image = Image.FromFile(path + "btnTip.jpg");
            bnDiscount.Image = Image.FromFile(path + "bnDiscount.jpg");

            rdGift.Image = Image.FromFile(path + "Gift.jpg");
            rdGift.Visible = CNN.intConfig("GiftCardVersion") > 0;
            bnUseVIPCard.Visible = CNN.intConfig("VIPPointSetting") > 0;
            chkReceipt.Checked = CNN.boolConfig("showrecieptafterconfirm");

            rdGift.Image = Image.FromFile(path + "Gift.jpg");
            // This assignment replaces the one above, so the gift button shows when
            // GiftCardVersion > 0 or the gift-card-only flag is set.
            rdGift.Visible = CNN.intConfig("GiftCardVersion") > 0 || CNN.boolConfig("EnableGiftCardForPaymentTypeOnly");


            if (CNN.boolConfig("EnableCheckForPaymentType"))
            {
                rdCheck.Visible = true;
                // Loading the image and renaming share one try, so a failed image load also skips
                // the rename. The hashpayment[7] caption is used only when the new-name setting is
                // non-empty.
                try { rdCheck.Image = Image.FromFile(path2 + "Check.jpg"); if(CNN.config("DefinePaymrntTypeCheckNewName").Length>0) rdCheck.Text = CNN.hashpayment[7]; }
                catch { }
            }
            if (CNN.boolConfig("EnableHouseAcctForPaymentType"))
            {
                rdHouse.Visible = true;
                try { rdHouse.Image = Image.FromFile(path2 + "House.jpg"); if (CNN.config("DefinePaymentTypeHouseAcctNewName").Length > 0) rdHouse.Text = CNN.hashpayment[12]; }
                catch { }
            }
            // The extra payment group appears only if at least one of the four flags is on. Above
            // 1024px wide it stays inside palPay, right-aligned at groupBox1's top. Otherwise it
            // moves onto the form near the top-right, its buttons narrow to 100px at left 0, and
            // btClose is lifted above btUnionPay.
            if (CNN.boolConfig("EnableDebitForPaymentType") || CNN.boolConfig("EnableClubForPaymentType") || CNN.boolConfig("EnableComplForPaymentType") || CNN.boolConfig("EnableCartForPaymentType"))
            {
                if (CNN.WinFormWidth > 1024)
                {
                    ExtPaygB.Visible = true;
                    ExtPaygB.Left = palPay.Width - ExtPaygB.Width;
                    ExtPaygB.Top = groupBox1.Top;

                }
                else
                {
                    // The control must leave palPay before being added to the form; BringToFront
                    // keeps it above the form's other controls.
                    palPay.Controls.Remove(ExtPaygB);
                    this.Controls.Add(ExtPaygB);
                    ExtPaygB.Visible = true;
                    ExtPaygB.Top = 10;
                    ExtPaygB.Left = CNN.WinFormWidth - 100;
                    
                    ExtPaygB.BringToFront();

                    rdbedit.Width = 100;
                    rdClub.Width = 100;
                    rdCompl.Width = 100;
                    rdCart.Width = 100;

                    rdbedit.Left = 0;
                    rdClub.Left = 0;
                    rdCompl.Left = 0;
                    rdCart.Left = 0;
                    btClose.Top = btUnionPay.Top - btClose.Height - 10;
                }
                // Each enabled type takes its renamed caption from hashpayment, with indexes 8 to
                // 11 for debit, club, compl and cart.
                if (CNN.boolConfig("EnableDebitForPaymentType"))
                {
                    rdbedit.Visible = true;
                    if (CNN.config("DefinePaymrntTypeDebitNewName").Length > 0) rdbedit.Text = CNN.hashpayment[8];
                }
                if (CNN.boolConfig("EnableClubForPaymentType"))
                {
                    rdClub.Visible = true;
                    if (CNN.config("DefinePaymrntTypeClubNewName").Length > 0) rdClub.Text = CNN.hashpayment[9];
                }

                if (CNN.boolConfig("EnableComplForPaymentType"))
                {
                    rdCompl.Visible = true;
                    if (CNN.config("DefinePaymrntTypeComplNewName").Length > 0) rdCompl.Text = CNN.hashpayment[10];
                }
                if (CNN.boolConfig("EnableCartForPaymentType"))
                {
                    rdCart.Visible = true;
                    if (CNN.config("DefinePaymrntTypeCartNewName").Length > 0) rdCart.Text = CNN.hashpayment[11];
                }
            }

            if (CNN.boolConfig("NoTSupportAmex"))
                rdAm.Visible = false;
            if (CNN.boolConfig("NoTSupportDiscover"))
                rdDis.Visible = false;
            // With neither card payment nor terminal pay enabled, the card buttons stay visible
            // but are disabled.
            if (!CNN.boolConfig("creditcardpayment") && !CNN.boolConfig("TerminalPay"))
            {
                rdvisa.Enabled = false;
                rdMaster.Enabled = false;
                rdAm.Enabled = false;
                rdDis.Enabled = false;
            }
            chkTerminalPay.Visible = CNN.boolConfig("TerminalPay");
            // The NFC panel is placed exactly over palCredMethod, so the two share one spot on
            // screen.
            paNFCMethod.Top = palCredMethod.Top;
            paNFCMethod.Left = palCredMethod.Left;
            palCredMethod.Visible = CNN.boolConfig("creditcardpayment");
            // In terminal-only mode both method panels are hidden and terminal pay is preselected.
            if (!CNN.boolConfig("creditcardpayment") && CNN.boolConfig("TerminalPay"))
            {
                palCredMethod.Visible = false;
                paNFCMethod.Visible = false;
                chkTerminalPay.Checked = true;
            }
            // The keypad writes into txtinput by default, or into txtPayInput when auto decimal
            // point input is on.
            numKey2.InputControl = txtinput;
            if (CNN.boolConfig("PayInputAmountAutoPoint"))
            {
                txtPayInput.Visible = true;
                numKey2.InputControl = txtPayInput;
            }
            chOtherCharge.Visible = CNN.config("OtherChargeText").Length > 0;
            chOtherCharge.Checked = false;

            // The coupon box goes directly below GBconfirm, and the other-charge box is moved to
            // overlap the coupon box's bottom by 10px.
            if (CNN.intConfig("CouponVersion") > 0)
            {
                chkCoupon.Top = GBconfirm.Top + GBconfirm.Height;
                if (CNN.config("OtherChargeText").Length > 0)
                {
                    chOtherCharge.Top = chkCoupon.Top + chkCoupon.Height - 10;
                }
                chkCoupon.Visible = true;
            }
            // Runs after all layout and visibility changes, so the first page is drawn with the
            // final control sizes.
            wScreenPayType();
            setlang();
            initdatabase();
            ShowButt(PageNum);
        }
        
        void setlang()
        {
            btClose.Text = CNN.funcLang("Close");
            btnPrevPage.Text = CNN.funcLang("Prev Page");
            bnNextPage.Text = CNN.funcLang("Next Page");
            btPrevPage.Text = CNN.funcLang("Prev Page");
            btNextPage.Text = CNN.funcLang("Next Page");
            btUnionPay.Text = CNN.funcLang("Pay");
            PalOrderList.Text = CNN.funcLang("Order List ( Click to Union Pay )");
            PalOrderList2.Text = CNN.funcLang("Order List ( Click to Remove Union Pay )");
            bnconfirm.Text = CNN.funcLang("Confirm");
            Button22.Text = CNN.funcLang("Cancel");
            label3.Text = CNN.funcLang("UnPaid");
            label2.Text = CNN.funcLang("Input Amount");
            bnNS.Text = CNN.funcLang("Order Type");
            bnUseVIPCard.Text = CNN.funcLang("VIP Card");
            if (CNN.config("TextForTip").Length > 0)
            {
                btnTip.Text = CNN.funcLang(CNN.config("TextForTip"));
            }
            else
            {
                btnTip.Text = CNN.funcLang("Tip");
            }
            bnPrtCheck.Text = CNN.funcLang("Print Check");
            btNoTax.Text = CNN.funcLang("No Tax");
            bnDiscount.Text = CNN.funcLang("Discount");
        }

        /// <summary>
        /// Disposing the form closes it without any further checks.
        /// </summary>
        private void btClose_Click(object sender, System.EventArgs e)
        {
            Dispose();
        }
        #endregion
        /// <summary>
        /// No bounds are checked here; PageNum can go below zero or past the last page before
        /// ShowButt receives it.
        /// </summary>
        private void btnPrevPage_Click(object sender, System.EventArgs e)
        {
            if (palPay.Visible) return;
            PageNum--;
            ShowButt(PageNum);
        }

        private void bnNextPage_Click(object sender, System.EventArgs e)
        {
            if (palPay.Visible) return;
            PageNum++;
            ShowButt(PageNum);
        }

        /// <summary>
        /// Pages the second list through its own counter, independent of PageNum.
        /// </summary>
        private void btPrevPage_Click(object sender, System.EventArgs e)
        {
            if (palPay.Visible) return;
            PageNum2--;
            ShowButt2(PageNum2);
        }

        private void btNextPage_Click(object sender, System.EventArgs e)
        {
            if (palPay.Visible) return;
            PageNum2++;
            ShowButt2(PageNum2);
        }
        /// <summary>
        /// Only a confirmed dialog changes the filter; conditionint stores OrderType + 1 and the
        /// first list is redrawn at its current page. The dialog is disposed either way.
        /// </summary>
        private void bnNS_Click(object sender, System.EventArgs e)
        {
            if (palPay.Visible) return;
            frmOrderFilter frm = new frmOrderFilter();
            frm.showAllType = true;
            frm.ShowDialog();
            if (frm.status)
            {
                conditionint = frm.OrderType + 1;
                ShowButt(PageNum);
            }
            frm.Dispose();
        }

        /// <summary>
        /// Sums subtotal + tax + gratuity + delivery charge - discount - paid amount per row. For
        /// example, 10 + 0.8 + 1 + 3 - 2 - 5 gives 7.8 for an OrderType 0 row. Each value is
        /// rounded to 2 places after a tiny upward nudge, so a stored 2.67499 becomes 2.68. An
        /// empty array returns 0.
        /// </summary>
        protected double getBeforeTotal(DataRow[] drs)
        {
            double tdTotal = 0d;
            int i_OrderType = -1;
            double dSubtotal, dDiscount, dTax, dGratuity, dDcharge, dPaidAmount;
            foreach (DataRow mr in drs)
            {
                i_OrderType = Convert.ToInt32(mr["OrderType"]);
                dSubtotal = Math.Round(Convert.ToDouble(mr["Subtotal"]) + 0.0001, 2);
                dDiscount = Math.Round(Convert.ToDouble(mr["Discount"]) + 0.00001, 2);
                dTax = Math.Round(Convert.ToDouble(mr["tax"]) + 0.0001, 2);
                dGratuity = Math.Round(Convert.ToDouble(mr["gratuity"]) + 0.0001, 2);
                dPaidAmount = Math.Round(Convert.ToDouble(mr["paidamount"]) + 0.0001, 2);
                dDcharge = 0;
                // Delivery charge counts only for OrderType 0; for any other type it stays 0.
                if (i_OrderType == 0)
                    dDcharge = Math.Round(Convert.ToDouble(mr["dcharge"]) + 0.0001, 2);
                tdTotal = tdTotal + dSubtotal + dTax + dDcharge + dGratuity
                    - dDiscount - dPaidAmount;
            }
            return tdTotal;
        }
        /// <summary>
        /// Does a linear, exact, case-sensitive string match and returns false for an empty array.
        /// </summary>
        private bool isInArry(string[] DisCata,string CataID)
        {
            for (int i = 0; i < DisCata.Length; i++)
            {
                if (DisCata[i] == CataID) return true;
            }
            return false;
        }
    }
}

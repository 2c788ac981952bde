/*
 * Loads one order, or one sub order of a split order, for payment; renders it as a text receipt in
 * a list box; and settles the payment. The constructors record which order to open and how to find
 * it. initdatabase locks and reads the order, sub order, detail, special and invoice rows into
 * shared fields. showreciept turns those fields into receipt lines and the amount due in txtinput,
 * so it needs initdatabase to have run first. When card payment is handled in this form,
 * frmPayment_Load runs load_form, sets up the card-method tabs for the active processor, then
 * calls LoadOrder and ConfirmPay, which opens the cash drawer if set to and hands off to card
 * processing or outputdb.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
namespace NorraRo
{
    public partial class frmCreditCardPayment : System.Windows.Forms.Form
    {
        
        #region designer
        
        /// <summary>
        /// Cash-register entry point: the order is opened directly by OrderID. Tip is a percentage
        /// and is stored as a fraction, e.g. 15 becomes 0.15 in _TipRate. OK stays disabled while
        /// no cashier is signed in (cashierid 0).
        /// </summary>
        public frmCreditCardPayment(int OrderID, double Tip,SetOrder callForm):this()
        {
            this.OrderID = OrderID;
            this.CashRegister = true;
            this._TipRate = Tip/100;
            if (CommonBase.CNN.cashierid == 0)
            {
                this.bnOK.Enabled = false;
            }
            this.callForm = callForm;
        }

        /// <summary>
        /// Opens an order by its daily number and date instead of its OrderID. CashRegister is not
        /// set here, and when it is false initdatabase looks the order up by TodaysID and
        /// todaydate.
        /// </summary>
        public frmCreditCardPayment(int OrderID, string todaydate)
            : this()
        {
            TodaysID = OrderID;
            this.todaydate = todaydate;
            if (CommonBase.CNN.cashierid == 0)
            {
                this.bnOK.Enabled = false;
            }

        }
        public frmCreditCardPayment(int OrderID, string todaydate, bool notQuickCash)
            : this(OrderID, todaydate)
        {
        }

        /// <summary>
        /// Delegates with CashRegister true, so initdatabase locks the order straight from OrderID.
        /// </summary>
        public frmCreditCardPayment(int OrderID)
            : this(OrderID, true)
        {
        }

        public bool IncomeReportUnlock = false;
        public bool isQuickPayment = false;

        /// <summary>
        /// True unless the last tip was entered as an amount.
        /// </summary>
        public bool TipMethodPercent
        {
            get { return !IsTipAccount; }
        }

        /// <summary>
        /// CashRegister picks how initdatabase finds the order: true uses OrderID as given, false
        /// uses TodaysID with todaydate.
        /// </summary>
        public frmCreditCardPayment(int OrderID, bool CashRegister)
            : this()
        {
            this.OrderID = OrderID;
            this.CashRegister = CashRegister;
            if (CommonBase.CNN.cashierid == 0)
            {
                this.bnOK.Enabled = false;
            }

        }



        #endregion

        #region common function
        /// <summary>
        /// set all button enabled or disabled while editing or no edit
        /// </summary>
        /// <param name="b"> is enble button</param>
        protected void setpaybn(bool b)
        {
            rdCash.Enabled = b;
            // Each payment radio is switched only when its IfEnable flag is set, so a method that
            // is turned off stays disabled whatever b is.
            if (IfEnableVisa)
                rdvisa.Enabled = b;
            if (IfEnableMast)
                rdMaster.Enabled = b;
            if (IfEnableAE)
                rdAm.Enabled = b;
            if (IfEnableCheck)
                rdCheck.Enabled = b;
            if (IfEnableAtm)
                rdATM.Enabled = b;
            if (IfEnableDiner)
                rdDiners.Enabled = b;
            if (IfEnableGift)
                rdGift.Enabled = b;
            if (IfEnableCom)
                rdComp.Enabled = b;
            if (IfEnableCarte)
                rdCarte.Enabled = b;
            if (IfEnableAcct)
                rdHouse.Enabled = b;
            if (IfEnableDis)
                rdDis.Enabled = b;
            if (IfEnableCash)
                rdCash.Enabled = b;
            bn1.Enabled = b;
            bn2.Enabled = b;
            bn3.Enabled = b;
            bn4.Enabled = b;
            bn5.Enabled = b;
            bn6.Enabled = b;
            bn7.Enabled = b;
            bn8.Enabled = b;
            bn9.Enabled = b;
            bn0.Enabled = b;
            bnDot.Enabled = b;
            bnC.Enabled = b;
            bnback.Enabled = b;
            // Even when enabling, OK stays off without a signed-in cashier (cashierid 0), matching
            // the constructors.
            bnOK.Enabled = b && CommonBase.CNN.cashierid != 0;
            bnDiscount.Enabled = b;

            chktaxable.Enabled = b;
            bnTAXchange.Enabled = b;
            // payflag, the read-only input and GBconfirm all follow the inverse of b, so disabling
            // the buttons is what puts the form into payment-confirm mode.
            payflag = !b;
            this.txtinput.ReadOnly = !b;
            GBconfirm.Visible = !b;


            btnTip.Enabled = b;
            // Card-method tabs are shown only in confirm mode, when cards are processed in this
            // form rather than on a terminal. They appear for payment types 1 to 4 with a total
            // above -0.01, which lets a zero total through despite rounding. The debit panel
            // appears for type 8.
            if (CommonBase.CNN.creditcardpayment)
            {
                if (!CommonBase.GlobalConstants.blnTerminalPay)
                {
                    if (paymenttype > 0 && paymenttype < 5 && totalamount > -0.01)
                    {
                        tabCredMethod.Visible = !b;
                    }
                    if (CommonBase.CNN.creditcardpayment && !CommonBase.GlobalConstants.blnTerminalPay && paymenttype == 8)
                    {
                        pnDebit.Visible = !b;
                    }
                }


            }
        }

        public bool initdatabase()
        {
            // Returns false after showing a message and setting OrderID to -1 when the order is
            // missing or locked. On success it fills the order, customer, detail and payment
            // fields that showreciept reads.
            IDbConnection cono = CommonBase.GlobalLib.InitDB(CommonBase.CNN.GetConnectionString());
            string sqlstr;
            bool lockedbyother = false;
            bool norows = false;
            {
                // The cash-register path locks the order by OrderID. The other path first resolves
                // the OrderID from TodaysID and the date, then locks with the same call.
                if (CashRegister)
                {
                    orderTable = CommonBase.GlobalFunctions.GetOrderInfoAndLock(OrderID, this, ref lockedbyother, ref norows);
                }
                else
                {
                    sqlstr = "select * from orders where TodaysID=" + TodaysID + " and Orderdate =" + todaydate;
                    orderTable = CommonBase.GlobalLib.TableFill(cono, sqlstr, null);
                    // Exactly one order must match the daily number and date; zero or several
                    // matches both count as missing.
                    if (orderTable.Rows.Count != 1)
                    {
                        cono.Close();
                        MessageBox.Show("Error!! Order does not exist");
                        this.OrderID = -1;
                        return false;
                    }
                    this.OrderID = Convert.ToInt32(orderTable.Rows[0]["OrderID"]);
                    orderTable = CommonBase.GlobalFunctions.GetOrderInfoAndLock(OrderID, this, ref lockedbyother, ref norows);
                }
                cono.Close();
                // A lock held elsewhere is reported before a missing row.
                if (lockedbyother)
                {
                    MessageBox.Show("Error!! Order is locked");
                    this.OrderID = -1;
                    return false;
                }
                else if (norows)
                {
                    MessageBox.Show("Error!! Order does not exist");
                    this.OrderID = -1;
                    return false;
                }

                DataRow r = orderTable.Rows[0];
                // Both IDs are refreshed from the locked row, so they agree whichever constructor
                // was used.
                this.OrderID = Convert.ToInt32(r["OrderID"]);
                TodaysID = Convert.ToInt32(r["TodaysID"]);
                // Whether any suborders rows exist picks the path: none means the whole order is
                // paid, any means only the sub order named by SubOrderID.
                sqlstr = "select * from suborders where OrderID=" + OrderID;
                subOrderTable = CommonBase.GlobalLib.TableFill(cono, sqlstr, null);
                if (subOrderTable.Rows.Count == 0)
                {
                    DataRow FlagRow = orderTable.Rows[0];
                    // The small nudge before rounding pushes values stored just under a half cent
                    // upward, e.g. 10.004999 + 0.0001 = 10.005099, which rounds to 10.01.
                    ordertotal = Math.Round(Convert.ToDouble(FlagRow["Subtotal"]) + 0.0001, 2);
                    taxtotal = Math.Round(Convert.ToDouble(FlagRow["tax"]) + 0.00001, 2);
                    Discount = Math.Round(Convert.ToDouble(FlagRow["Discount"]) + 0.00001, 2);
                    CommonBase.MainLib.loadMENUtable(ref cono);
                    CommonBase.MainLib.loadSPtable(ref cono);
                    // tipRateBeforePay holds a percentage, e.g. 18 becomes 0.18; a null value
                    // means no rate.
                    if (CommonBase.GlobalFunctions.IsDBNull(FlagRow["tipRateBeforePay"]))
                    {
                        _TipRate = 0;
                    }
                    else
                    {
                        _TipRate = Convert.ToDouble(FlagRow["tipRateBeforePay"]) / 100;
                    }
                    OrderID = Convert.ToInt32(FlagRow["OrderID"]);
                    OrderType = Convert.ToInt32(FlagRow["Ordertype"]);
                    orderDateTime = Convert.ToDateTime(FlagRow["TimStamp"]).ToString();
                    cid = Convert.ToInt32(FlagRow["customerid"]);

                    // chktaxable being checked means tax-free, so it is the inverse of the taxable
                    // column; showreciept then leaves tax out of the total.
                    chktaxable.Checked = !CommonBase.CNN.GetBoolean(FlagRow["taxable"]);
                    CommonBase.CNN.GetCustomerInfo(cono, ref cid, ref cphone, ref cnote, ref caddr, ref ccity, ref czip, ref cname, 0);
                    txtnote2.Text = cnote2;
                    CommonBase.CNN.GetBoolean(FlagRow["paystatus"]);
                    WaiterID = Convert.ToInt32(FlagRow["WaiterID"]);
                    TableStr = FlagRow["tables"].ToString();
                    // The waiter is found by key in emdatatable; an ID of 0 or no match gives an
                    // empty name, otherwise "Lname Fname".
                    DataRow WaiterRow = CommonBase.CNN.emdatatable.Rows.Find(WaiterID);
                    if (WaiterRow == null || WaiterID == 0)
                        waitername = string.Empty;
                    else
                        waitername = WaiterRow["Lname"].ToString() + " " + WaiterRow["Fname"].ToString();
                    cid = Convert.ToInt32(FlagRow["CustomerID"]);
                    CommonBase.CNN.GetCustomerInfo(cono, ref cid, ref cphone, ref cnote, ref caddr, ref ccity, ref czip, ref cname, dcharge);
                    dcharge = Convert.ToDouble(FlagRow["dcharge"]);
                    // These detail and special tables feed the item and modifier lines in
                    // showreciept.
                    CommonBase.CNN.GetOrderDetailInfo(ref cono, OrderID, ref orderdetailtable);
                    CommonBase.CNN.GetSpecialDetailInfo(cono, OrderID, ref SpecialDetailTable);

                    // Every invoice row of the order is a prior payment or credit; OrderPayment
                    // sums them into paidtotal and paidTipsTotal.
                    sqlstr = "select * from invoice where OrderID=" + OrderID;
                    this.invoicetable = CommonBase.GlobalLib.TableFill(cono, sqlstr, null);

                    paidtotal = 0;
                    paidTipsTotal = 0;
                    orderPayment = new OrderPayment(orderTable, invoicetable, orderdetailtable);
                    paidtotal = orderPayment.getPaidTotal();
                    paidTipsTotal = orderPayment.getPaidTipTotal();
                    cono.Close();

                    // The view leaves out rows whose DishID is the split-bag item, so they never
                    // show on the receipt.
                    orows = new DataView(orderdetailtable);
                    orows.RowFilter = "DishID <> '" + CommonBase.CNN.splitbagid + "'";
                    updatedflag = false;
                    // Tip still owed is zero here unless IsSubOrder was already set; otherwise it
                    // is the gratuity minus tips already paid.
                    if (!IsSubOrder)
                    {
                        _TipBeforePay = 0;
                    }
                    else
                    {
                        _TipBeforePay = Convert.ToDouble(FlagRow["Gratuity"]) - paidTipsTotal;
                    }

                    return true;
                }
                else
                {
                    // IsSubOrder drives the sub-order totals and layout in showreciept.
                    IsSubOrder = true;
                    DataRow FlagRow = orderTable.Rows[0];
                    ordertotal = Math.Round(Convert.ToDouble(FlagRow["Subtotal"]) + 0.0001, 2);
                    taxtotal = Math.Round(Convert.ToDouble(FlagRow["tax"]) + 0.0001, 2);
                    CommonBase.MainLib.loadMENUtable(ref cono);
                    CommonBase.MainLib.loadSPtable(ref cono);
                    if (CommonBase.GlobalFunctions.IsDBNull(FlagRow["tipRateBeforePay"]))
                    {
                        _TipRate = 0;
                    }
                    else
                    {
                        _TipRate = Convert.ToDouble(FlagRow["tipRateBeforePay"]) / 100;
                    }
                    TodaysID = Convert.ToInt32(FlagRow["TodaysID"]);
                    OrderType = Convert.ToInt32(FlagRow["Ordertype"]);
                    orderDateTime = Convert.ToDateTime(FlagRow["TimStamp"]).ToString();

                    cid = Convert.ToInt32(FlagRow["customerid"]);
                    chktaxable.Checked = !CommonBase.CNN.GetBoolean(FlagRow["taxable"]);
                    CommonBase.CNN.GetCustomerInfo(cono, ref cid, ref cphone, ref cnote, ref caddr, ref ccity, ref czip, ref cname, 0);
                    txtnote2.Text = cnote2;
                    CommonBase.CNN.GetBoolean(FlagRow["paystatus"]);
                    WaiterID = Convert.ToInt32(FlagRow["WaiterID"]);
                    TableStr = FlagRow["tables"].ToString();
                    DataRow WaiterRow = CommonBase.CNN.emdatatable.Rows.Find(WaiterID);
                    if (WaiterRow == null || WaiterID == 0)
                        waitername = string.Empty;
                    else
                        waitername = WaiterRow["Lname"].ToString() + " " + WaiterRow["Fname"].ToString();
                    cid = Convert.ToInt32(FlagRow["CustomerID"]);
                    DataRow[] tarr;
                    object[] tempObjArr;
                    // The sub order row is matched by SubOrderID with single quotes doubled. A
                    // missing or locked row, or an empty SubOrderID, stops loading with false.
                    if (this.SubOrderID != string.Empty)
                    {
                        tarr = subOrderTable.Select("subOrderID='" + (SubOrderID ?? string.Empty).Replace("'", "''") + "'");
                        if (tarr.Length == 0)
                        {
                            MessageBox.Show("No this order");
                            return false;
                        }
                        if (CommonBase.CNN.GetBoolean(tarr[0]["locked"]))
                        {
                            MessageBox.Show("This Sub Order is locked");
                            return false;
                        }
                        // The sub order's locked flag is cleared in the database and in the cached
                        // row; AcceptChanges keeps the cached row from showing as an unsaved edit.
                        tempObjArr = new object[2];
                        tempObjArr[0] = OrderID;
                        tempObjArr[1] = (SubOrderID ?? string.Empty).Replace("'", "''");
                        sqlstr = string.Format("update suborders set locked = false where OrderID={0} and subOrderID='{1}'", tempObjArr);
                        CommonBase.GlobalLib.UpdateDB(cono, sqlstr, null);
                        tarr[0]["locked"] = false;
                        tarr[0].AcceptChanges();
                        // The sub order supplies its own subtotal and discount; OrginDiscount
                        // keeps the discount as loaded.
                        subOrdertotal1 = Convert.ToDouble(tarr[0]["Subtotal"]);
                        Discount = Math.Round(Convert.ToDouble(tarr[0]["Discount"]) + 0.0001, 2);
                        OrginDiscount = Discount;

                    }
                    else
                    {
                        this.txttotal.Text = "None";
                        return false;
                    }
                    CommonBase.CNN.GetCustomerInfo(cono, ref cid, ref cphone, ref cnote, ref caddr, ref ccity, ref czip, ref cname, dcharge);
                    dcharge = Convert.ToDouble(FlagRow["dcharge"]);
                    CommonBase.CNN.GetOrderDetailInfo(ref cono, OrderID, ref orderdetailtable);
                    CommonBase.CNN.GetSpecialDetailInfo(cono, OrderID, ref SpecialDetailTable);
                    tempObjArr = new object[3];
                    tempObjArr[0] = OrderID;
                    tempObjArr[1] = (SubOrderID ?? string.Empty).Replace("'", "''");
                    // Invoices are limited to this sub order, so paidtotal and paidTipsTotal count
                    // only its payments.
                    sqlstr = string.Format("select * from invoice where OrderID={0} and SubOrderID='{1}'", tempObjArr);

                    invoicetable = CommonBase.GlobalLib.TableFill(cono, sqlstr, null);
                    paidtotal = 0;
                    paidTipsTotal = 0;
                    orderPayment = new OrderPayment(orderTable, invoicetable, orderdetailtable);
                    paidtotal = orderPayment.getPaidTotal();
                    paidTipsTotal = orderPayment.getPaidTipTotal();
                    cono.Close();
                    orows = new DataView(orderdetailtable);
                    orows.RowFilter = "DishID <> '" + CommonBase.CNN.splitbagid + "'";
                    updatedflag = false;
                    if (!IsSubOrder)
                    {
                        _TipBeforePay = 0;
                    }
                    else
                    {
                        // Tip still owed is the order gratuity minus tips already paid, e.g. 10.00
                        // gratuity with 4.00 paid leaves 6.00.
                        _TipBeforePay = Convert.ToDouble(FlagRow["Gratuity"]) - paidTipsTotal;
                    }


                    return true;
                }
            }
        }

        /// <summary>
        /// show the receipt in receipt area of form
        /// </summary>
        protected void showreciept()
        {

            // Rebuilds lbpayment from scratch each call and recomputes taxableamount,
            // _TipBeforePay, totalamount and, for sub orders, SubOrderTotal. Its last step writes
            // the amount due to txtinput and txttotal.
            int i;
            double quantity, fee, total, tempPrice;
            string productitemid;
            int indexs;
            DataRow[] DishDataRow;
            string showstr = "";
            int v_specialid, v_methodid, v_subitem;
            double v_subfee;
            int sw;


            lbpayment.Items.Clear();
            lbpayment.Items.Add(CommonBase.CNN.resname);
            lbpayment.Items.Add(CommonBase.CNN.streetname);
            ListBox.ObjectCollection ri = lbpayment.Items;
            ri.Add(CommonBase.CNN.cityname + "," + CommonBase.CNN.statename + " " + CommonBase.CNN.zipcode);
            lbpayment.Items.Add(CommonBase.CNN.telinfo);
            // The fax line is added only when faxinfo is not empty.
            if (0 != System.String.Compare(CommonBase.CNN.faxinfo, string.Empty))
                lbpayment.Items.Add(CommonBase.CNN.faxinfo);
            lbpayment.Items.Add("Date: " + System.DateTime.Today);
            lbpayment.Items.Add("Order #:" + TodaysID);
            lbpayment.Items.Add(CommonBase.CNN.Ordertypes(OrderType));
            lbpayment.Items.Add("Waiter: " + waitername);
            if (TableStr != string.Empty)
                lbpayment.Items.Add("Table: " + TableStr);
            // The customer block appears only when the order has a customer (cid not 0).
            if (cid != 0)
            {
                lbpayment.Items.Add("Customer :" + cname);
                lbpayment.Items.Add("Phone: " + cphone);
                lbpayment.Items.Add(caddr);
                lbpayment.Items.Add(ccity + "," + czip);

            }
            // taxableamount is rebuilt here from the item rows, not read from the order.
            taxableamount = 0;
            double Qsum = 0;
            for (i = 0; i <= orows.Count - 1; i++)
            {
                productitemid = orows[i]["DishID"].ToString();
                indexs = Convert.ToInt32(orows[i]["indexs"]);
                fee = Convert.ToDouble(orows[i]["Fee"]);
                quantity = Convert.ToDouble(orows[i]["quantity"]);
                Qsum += quantity;
                showstr = "";
                tempPrice = Convert.ToDouble(orows[i]["dishprice"]);
                // Line total is (price + fee) × quantity, e.g. (8.50 + 1.00) × 2 = 19.00.
                total = (tempPrice + fee) * quantity;
                string dishDesc = CommonBase.CNN.get_DishDesc(productitemid);
                // Only lines that are taxable, not free and not deleted add to taxableamount.
                if (CommonBase.CNN.GetBoolean(orows[i]["taxable"]) && !CommonBase.CNN.GetBoolean(orows[i]["freedish"]) && !CommonBase.CNN.GetBoolean(orows[i]["deleted"]))
                {
                    this.taxableamount += total;

                }
                showstr = string.Empty;
                string desc = string.Empty;
                // The item line is printed only when getDishName finds a name: quantity in 4
                // columns, description, then the name in 25 columns and the amount.
                if (CommonBase.CNN.getDishName(productitemid, "en-US", ref desc))
                {
                    showstr = " " + CommonBase.CNN.rdstr(quantity.ToString(), 4) +
                        dishDesc + "X " +
                        CommonBase.CNN.rdstr(desc, 25) + CommonBase.CNN.rdm(total);
                    lbpayment.Items.Add(showstr);
                    CommonBase.CNN.ishot(ref desc);
                }

                // A voided or free line is followed by an adjustment line showing its total;
                // deleted is checked first, so a voided free item shows only as VOIDED.
                if (CommonBase.CNN.GetBoolean(orows[i]["deleted"]))
                {
                    showstr = CommonBase.CNN.rdstr("VOIDED", 40) + "-" + CommonBase.CNN.rdm(total);
                    lbpayment.Items.Add(showstr);
                }
                else if (CommonBase.CNN.GetBoolean(orows[i]["freedish"]))
                {
                    showstr = CommonBase.CNN.rdstr("FREE", 40) + "-" + CommonBase.CNN.rdm(total);
                    lbpayment.Items.Add(showstr);
                }

                // Check the Special
                DishDataRow = SpecialDetailTable.Select("DishIDindex=" + indexs);
                if (DishDataRow.Length != 0)
                {
                    showstr = "   " + CommonBase.CNN.rdm(tempPrice) + "  " + desc;

                    lbpayment.Items.Add(showstr);
                    for (sw = 0; sw <= DishDataRow.Length - 1; sw++)
                    {
                        v_specialid = Convert.ToInt32(DishDataRow[sw]["specialid"]);
                        v_methodid = Convert.ToInt32(DishDataRow[sw]["methodid"]);
                        v_subfee = Convert.ToDouble(DishDataRow[sw]["subfee"]);
                        v_subitem = Convert.ToInt32(DishDataRow[sw]["item"]);
                        string ppsd = "";
                        CommonBase.CNN.getspecialname(v_specialid, ref ppsd, "en-US");
                        showstr = "   " + CommonBase.CNN.rdm(v_subfee * v_subitem) + "  " + v_subitem + "X " + CommonBase.CNN.specialMethod[v_methodid].TrimEnd(new char[0]) + " " + ppsd.TrimEnd(new char[0]) + " ";

                        lbpayment.Items.Add(showstr);
                    }
                }
            }
            // _TipBeforePay is recomputed from Gratuity here and replaces the value set in
            // initdatabase: the full gratuity for a whole order, gratuity minus paid tips for a
            // sub order.
            if (orderTable.Rows.Count > 0)
            {
                DataRow OTRow = orderTable.Rows[0];
                if (IsSubOrder == false)
                {
                    _TipBeforePay = Convert.ToDouble(OTRow["Gratuity"]);
                }
                else
                {
                    _TipBeforePay = Convert.ToDouble(OTRow["Gratuity"]) - paidTipsTotal;
                }
            }
            else
            {
                _TipBeforePay = 0;
            }

            double orderDisc = 0;
            DataRow DiscRow = orderTable.Rows[0];
            orderDisc = Convert.ToDouble(DiscRow["Discount"]);
            // The starting total is the order subtotal less discount: the order's Discount column
            // for a sub order, or the rounded Discount field for a whole order. For example, 50.00
            // − 5.00 = 45.00.
            if (IsSubOrder)
                totalamount = ordertotal - orderDisc;
            else
                totalamount = ordertotal - Discount;

            lbpayment.Items.Add(CommonBase.CNN.rdstr(" ", 10) + CommonBase.CNN.rdstr("Total   #", 9) + ":" + CommonBase.CNN.rdint(Qsum));
            lbpayment.Items.Add(CommonBase.CNN.rdstr(" ", 10) + CommonBase.CNN.rdstr("Sub Total", 9) + ":" + CommonBase.CNN.rdm(ordertotal));
            // With Canadian tax the single taxtotal is split by the GST and PST rates, e.g. 13.00
            // with rates 5 and 8 prints 5.00 GST and 8.00 PST.
            if (CommonBase.GlobalConstants.blnCanadaTax)
            {
                lbpayment.Items.Add(CommonBase.CNN.rdstr(" ", 1) + CommonBase.CNN.rdstr("Taxable amount", 14) + CommonBase.CNN.rdm(taxableamount) + CommonBase.CNN.rdstr(" GST ", 4) + CommonBase.CNN.rdstr("TAX", 3) + ":" + CommonBase.CNN.rdm(taxtotal * CommonBase.CNN.GstTax / (CommonBase.CNN.GstTax + CommonBase.CNN.PstTax)));
                lbpayment.Items.Add(CommonBase.CNN.rdstr(" ", 1) + CommonBase.CNN.rdstr("Taxable amount", 14) + CommonBase.CNN.rdm(taxableamount) + CommonBase.CNN.rdstr(" PST ", 4) + CommonBase.CNN.rdstr("TAX", 3) + ":" + CommonBase.CNN.rdm(taxtotal * CommonBase.CNN.PstTax / (CommonBase.CNN.GstTax + CommonBase.CNN.PstTax)));
            }
            else
            {
                lbpayment.Items.Add(CommonBase.CNN.rdstr(" ", 1) + CommonBase.CNN.rdstr("Taxable amount", 14) + CommonBase.CNN.rdm(taxableamount) + CommonBase.CNN.rdstr(" ", 1) + CommonBase.CNN.rdstr("TAX", 3) + ":" + CommonBase.CNN.rdm(taxtotal));
            }
            // A tax-free order prints the tax as a negative line and keeps it out of totalamount;
            // otherwise the tax is added.
            if (chktaxable.Checked)
            {
                lbpayment.Items.Add(CommonBase.CNN.rdstr(" ", 10) + CommonBase.CNN.rdstr("Tax Free", 12) + ":" + CommonBase.CNN.rdm(-taxtotal));
            }
            else
            {
                totalamount += taxtotal;
            }
            // For a sub order the order total is shown only for context. The amount due is
            // SubOrderTotal = sub subtotal − paid − sub discount + remaining tip, e.g. 30 − 10 − 2
            // + 3 = 21.
            if (IsSubOrder)
            {
                lbpayment.Items.Add(CommonBase.CNN.rdstr(" ", 5) + CommonBase.CNN.rdstr("Discount", 14) + ":" + CommonBase.CNN.rdm(-orderDisc));
                lbpayment.Items.Add(CommonBase.CNN.rdstr(" ", 5) + CommonBase.CNN.rdstr("Order Total", 14) + ":" + CommonBase.CNN.rdm(totalamount));
                lbpayment.Items.Add(" This order is splitted");
                lbpayment.Items.Add(" Sub Order #:" + TodaysID + SubOrderID);
                lbpayment.Items.Add(CommonBase.CNN.rdstr(" Sub Order Total", 19) + ":" + CommonBase.CNN.rdm(subOrdertotal1));

                if (paidtotal != 0)
                {
                    // Positive invoice amounts are listed as payments named through shashpayment
                    // by payment type; zero or negative ones are listed as credits with the sign
                    // flipped.
                    foreach (DataRow pr in invoicetable.Rows)
                    {
                        double _pay;
                        int payid;
                        _pay = Convert.ToDouble(pr["Amount"]);
                        payid = Convert.ToInt32(pr["paymenttype"]);
                        if (_pay > 0)
                        {
                            lbpayment.Items.Add(CommonBase.CNN.rdstr(" ", 5) + CommonBase.CNN.rdstr("Paid by " + CommonBase.CNN.shashpayment[payid], 14) + ":" + CommonBase.CNN.rdm(_pay));
                        }
                        else
                        {
                            lbpayment.Items.Add(CommonBase.CNN.rdstr(" ", 5) + CommonBase.CNN.rdstr("Credit:", 14) + ":" + CommonBase.CNN.rdm(-_pay));
                        }

                    }
                }
                if (Discount != 0)
                    lbpayment.Items.Add(CommonBase.CNN.rdstr(" ", 5) + CommonBase.CNN.rdstr("Discount", 14) + ":" + CommonBase.CNN.rdm(-Discount));

                SubOrderTotal = subOrdertotal1 - paidtotal - Discount + _TipBeforePay;
                if (_TipBeforePay > 0)
                {
                    lbpayment.Items.Add(CommonBase.CNN.rdstr(" ", 5) + CommonBase.CNN.rdstr(CommonBase.GlobalConstants.txtTip, 14) + ":" + CommonBase.CNN.rdm(_TipBeforePay));
                }

                lbpayment.Items.Add(CommonBase.CNN.rdstr(" ", 5) + CommonBase.CNN.rdstr("Total", 14) + ":" + CommonBase.CNN.rdm(SubOrderTotal));
                // The amount due is written as two-decimal text into txtinput, and txttotal
                // repeats it with a dollar sign.
                txtinput.Text = CommonBase.GlobalFunctions.StringFormat(SubOrderTotal, "0.00");
                txttotal.Text = "$" + txtinput.Text;
            }
            else
            {
                if (Discount != 0)
                    lbpayment.Items.Add(CommonBase.CNN.rdstr(" ", 10) + CommonBase.CNN.rdstr("Discount", 12) + ":" + CommonBase.CNN.rdm(-Discount));
                if (paidtotal != 0)
                {
                    // For a whole order each payment line also shows its tip in parentheses.
                    foreach (DataRow pr in invoicetable.Rows)
                    {
                        double _pay, _Tip;
                        int payid;
                        _pay = Convert.ToDouble(pr["Amount"]);
                        _Tip = Convert.ToDouble(pr["Tip"]);
                        payid = Convert.ToInt32(pr["paymenttype"]);
                        if (_pay > 0)
                        {
                            lbpayment.Items.Add(CommonBase.CNN.rdstr(" ", 10) + CommonBase.CNN.rdstr("Paid by " + CommonBase.CNN.shashpayment[payid], 11) + "(Tip):" + CommonBase.CNN.rdm(_pay) + "(" + CommonBase.GlobalFunctions.StringFormat(_Tip, "0.00") + ")");
                        }
                        else
                        {
                            lbpayment.Items.Add(CommonBase.CNN.rdstr(" ", 10) + CommonBase.CNN.rdstr("Credit:", 13) + ":" + CommonBase.CNN.rdm(-_pay));
                        }

                    }
                }

                // Whole-order amount due: total after discount and tax, minus paid, plus the
                // delivery charge (order type 0 with a customer and a positive charge), plus the
                // tip. For example, 45 + 3.60 − 20 + 5 + 4 = 37.60.
                totalamount -= paidtotal;
                if (OrderType == 0 && cid != 0 && dcharge > 0)
                {
                    lbpayment.Items.Add(CommonBase.CNN.rdstr("  Delivery Charge", 28) + CommonBase.CNN.rdstr(" Amount:", 13) + ":" + CommonBase.CNN.rdm(dcharge));
                    totalamount += dcharge;
                }
                if (_TipBeforePay > 0)
                {
                    
                    lbpayment.Items.Add(CommonBase.CNN.rdstr(" ", 10) + CommonBase.CNN.rdstr(CommonBase.GlobalConstants.txtTip, 13) + ":" + CommonBase.CNN.rdm(_TipBeforePay));
                }
                lbpayment.Items.Add(CommonBase.CNN.rdstr(" ", 10) + CommonBase.CNN.rdstr("Total", 12) + ":" + CommonBase.CNN.rdm(totalamount + _TipBeforePay));
                txtinput.Text = CommonBase.GlobalFunctions.StringFormat(totalamount + _TipBeforePay, "0.00");
                txttotal.Text = "$" + txtinput.Text;
            }
            this.upflag = false;
        }
        #endregion

        #region event
        //########################################################
        /// <summary>
        /// Load Order for paying (create)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// 
        public void frmPayment_Load(object sender, System.EventArgs e)
        {
            // If load_form fails the form closes and is disposed before any tab setup runs.
            if (!this.load_form())
            {
                this.Close();
                this.Dispose();
                return;
            }
            this.ListView1.LabelWrap = true;


            // For MPS the tab pages depend on which credit methods are on; with neither on, the
            // pre-auth page is still added. The swiped handler is called directly so it runs even
            // when the radio was already checked and no change event fires.
            if (CommonBase.CNN.IsMPS)
            {
                tabCredMethod.TabPages.Clear();
                if (CommonBase.CreditFunction.CreditMethodISPrevAuth)
                    tabCredMethod.TabPages.Add(TabPage1);
                if (CommonBase.CreditFunction.CreditMethodISSale)
                    tabCredMethod.TabPages.Add(TabPage2);
                if (!CommonBase.CreditFunction.CreditMethodISPrevAuth && !CommonBase.CreditFunction.CreditMethodISSale)
                    tabCredMethod.TabPages.Add(TabPage1);

                this.tabCredMethod.SelectTab(0);
                rdswiped.Checked = true;
                rdswiped_CheckedChanged(null, null);
            }
            else if (CommonBase.CNN.IsTDC)
            {
                if (CommonBase.CreditFunction.CreditMethodISPrevAuth)
                {
                    tabCredMethod.TabPages.Clear();
                    tabCredMethod.TabPages.Add(TabPage2);
                    tabCredMethod.TabPages.Add(TabPage1);
                    this.tabCredMethod.SelectTab(1);
                    rdSSwiped.Checked = true;
                    rdSSwiped_CheckedChanged(null, null);
                }
                else
                {
                    tabCredMethod.TabPages.Clear();
                    tabCredMethod.TabPages.Add(TabPage2);
                    this.tabCredMethod.SelectTab(0);
                    rdSSwiped.Checked = true;
                    rdSSwiped_CheckedChanged(null, null);
                }
            }
            else
            {
                // Other processors keep the designer's pages and select index 0 for pre-auth or 1
                // for sale.
                if (CommonBase.CreditFunction.CreditMethodISPrevAuth)
                {
                    this.tabCredMethod.SelectTab(0);
                    rdswiped.Checked = true;
                    rdswiped_CheckedChanged(null, null);
                }
                else
                {
                    this.tabCredMethod.SelectTab(1);
                    rdSSwiped.Checked = true;
                    rdSSwiped_CheckedChanged(null, null);
                }
            }
            // The method tabs stay hidden until setpaybn shows them in confirm mode.
            tabCredMethod.Visible = false;
            this.GiftBalance.Visible = true;

            // Quick-cash and terminal modes stop here. Otherwise the order is loaded and confirmed
            // at once, with 200 ms pauses that block the UI thread.
            if (CommonBase.CNN.QuickCashPayment) return;
            if (CommonBase.CNN.creditcardpayment)
            {
                if (CommonBase.GlobalConstants.blnTerminalPay)
                {
                    return;
                }
                else
                {
                    System.Threading.Thread.Sleep(200);
                    LoadOrder();
                    System.Threading.Thread.Sleep(200);
                    ConfirmPay();
                }
            }
        }
        #endregion

        #region special function
        private void ConfirmPay()
        {
            // Payment type 5 skips the drawer and card checks and goes straight to outputdb. On
            // success it thanks the customer and closes; on failure it reloads through
            // initdatabase and cancels confirm mode.
            if (paymenttype == 5)
            {
                bool atest = outputdb();
                if (atest)
                {
                    CommonBase.CNN.setcustomerdisplay("\x1b@" + CommonBase.CNN.rdstr(CommonBase.CNN.resname, 20) + "\r" + "Thank You");
                    this.Close();
                }
                else
                {
                    initdatabase();
                    cancelok();
                }
                chktaxable_changedUpdateDB();
                return;

            }
            // The cash drawer opens for a type only when that type's cho flag is set; types not
            // listed never open it.
            switch (paymenttype)
            {
                case 1:
                    if (choVisa) CommonBase.CNN.opencashdrawer();
                    break;
                case 2:
                    if (choMast) CommonBase.CNN.opencashdrawer();
                    break;
                case 3:
                    if (choAE) CommonBase.CNN.opencashdrawer();
                    break;
                case 4:
                    if (choDis) CommonBase.CNN.opencashdrawer();
                    break;
                case 6:
                    if (choGift) CommonBase.CNN.opencashdrawer();
                    break;
                case 7:
                    if (choCheck) CommonBase.CNN.opencashdrawer();
                    break;
                case 8:
                    if (choAtm) CommonBase.CNN.opencashdrawer();
                    break;
                case 9:
                    if (choDiner) CommonBase.CNN.opencashdrawer();
                    break;
                case 10:
                    if (choCom) CommonBase.CNN.opencashdrawer();
                    break;
                case 11:
                    if (choCarte) CommonBase.CNN.opencashdrawer();
                    break;
                case 12:
                    if (choAcct) CommonBase.CNN.opencashdrawer();
                    break;
            }
            int CCType = paymenttype;
            // Types 1 to 4 are processed as cards in this form when card payment is on and
            // terminal pay is off; all other types go through outputdb with the same success and
            // failure handling as type 5.
            if (CommonBase.CNN.creditcardpayment && !CommonBase.GlobalConstants.blnTerminalPay && CCType < 5)
            {
                makeCreditCardPayment();
            }
            else
            {
                bool atest = outputdb();

                if (atest)
                {
                    CommonBase.CNN.setcustomerdisplay("\x1b@" + CommonBase.CNN.rdstr(CommonBase.CNN.resname, 20) + "\r" + "Thank You");
                    this.Close();
                }
                else
                {
                    initdatabase();
                    cancelok();
                }
            }
            // The tax-free setting is written back after every payment attempt, whichever branch
            // ran.
            chktaxable_changedUpdateDB();
        }

        #endregion
    }
}

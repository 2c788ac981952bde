/*
 * Shows one order as a receipt in a list box and lets the user pick a new payment type, which
 * Confirm writes to every invoice row of that order. Load sets up the payment buttons from
 * configuration and then calls showreciept, which reads the order, its details, modifiers and
 * invoice rows to build the receipt lines. Each payment button's CheckedChanged handler goes
 * through setPayType, which stores the chosen type id in the shared paymenttype field and relabels
 * the button. btConfirm_Click writes paymenttype to the invoice table and then calls showreciept
 * again so the list shows the updated payment names.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;

namespace NorraRo
{
    public partial class frmChangePayType : Form
    {
        /// <summary>
        /// Order whose receipt is shown and whose invoice rows Confirm updates; the constructor
        /// replaces the -1 default before Load reads it.
        /// </summary>
        public int OrderID = -1;
        /// <summary>
        /// Type id that Confirm writes; it starts at 5 (the id rdCash passes), is overwritten by
        /// showreciept with the type of the last invoice row read, and by setPayType whenever a
        /// button becomes checked.
        /// </summary>
        public int paymenttype =5;
        /// <summary>
        /// Only stores the order id; nothing is queried until the Load event fires.
        /// </summary>
        public frmChangePayType(int oID)
        {
            InitializeComponent();
            OrderID = oID;
        }

        private void btClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Translates only the title, the two buttons and the two caption labels; payment button
        /// texts are set in Load and setPayType instead.
        /// </summary>
        private void setLang()
        {
            this.Text = CNN.funcLang("Change Pay Type");
            btClose.Text= CNN.funcLang("Close");
            btConfirm.Text = CNN.funcLang("Confirm");
            label1.Text = CNN.funcLang("Current Payment Type:");
            label3.Text = CNN.funcLang("New Payment Type:");
        }

        /// <summary>
        /// Builds the image folder as the application's style folder plus the PosStyle subfolder,
        /// then shows, hides, renames or disables payment buttons by configuration before drawing
        /// the receipt.
        /// </summary>
        private void frmChangePayType_Load(object sender, EventArgs e)
        {
            String sBm1 = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "style") + System.IO.Path.DirectorySeparatorChar;
            String sBm = sBm1 + CNN.PosStyle + System.IO.Path.DirectorySeparatorChar;

            // These image loads are outside any try, so a missing file here raises out of Load.
            rdvisa.Image = Image.FromFile(sBm + "visa.jpg");
            rdMaster.Image = Image.FromFile(sBm + "Master.jpg");
            rdAm.Image = Image.FromFile(sBm + "Amex.jpg");
            rdDis.Image = Image.FromFile(sBm + "Disc.jpg");
            rdCash.Image = Image.FromFile(sBm + "Cash.jpg");
            rdGift.Image = Image.FromFile(sBm + "Gift.jpg"); 
            rdGift.Visible = CNN.intConfig("GiftCardVersion") > 0;


            // This second pair of lines decides the result: Gift is visible when the gift card
            // version is above zero or the gift-for-payment-type-only flag is set.
            rdGift.Image = Image.FromFile(sBm + "Gift.jpg");
            rdGift.Visible = (CNN.intConfig("GiftCardVersion") > 0 || CNN.boolConfig("EnableGiftCardForPaymentTypeOnly"));

            // Check and House load their images from the style folder itself, not the PosStyle
            // subfolder, and a failure to load is swallowed so the button stays visible without an
            // image.
            if (CNN.boolConfig("EnableCheckForPaymentType"))
            {
                rdCheck.Visible = true;
                try
                {
                    rdCheck.Image = Image.FromFile(sBm1 + "Check.jpg");
                 
                    // When a new-name setting exists the button shows the hashpayment entry for
                    // its own type id, 7 here and 12 for House below.
                    if (CNN.config("DefinePaymrntTypeCheckNewName").Length > 0) rdCheck.Text = CNN.hashpayment[7];

                }
                catch
                {

                }
            }

            if (CNN.boolConfig("EnableHouseAcctForPaymentType"))
            {
                rdHouse.Visible = true;
                try
                {
                    rdHouse.Image = Image.FromFile(sBm1 + "House.jpg");
                 
                    if (CNN.config("DefinePaymentTypeHouseAcctNewName").Length > 0) rdHouse.Text = CNN.hashpayment[12];

                }
                catch
                {

                }
            }

            // The four extra types live in ExtPaygB; each is shown only by its own flag, and a set
            // rename setting replaces its text with hashpayment entries 8 to 11.
            if (CNN.boolConfig("EnableDebitForPaymentType") || CNN.boolConfig("EnableClubForPaymentType") || CNN.boolConfig("EnableComplForPaymentType") || CNN.boolConfig("EnableCartForPaymentType"))
            {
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

            if (CNN.boolConfig("NoTSupportAmex")) rdAm.Visible = false; 
            if (CNN.boolConfig("NoTSupportDiscover")) rdDis.Visible = false;
            // Without credit card payment or terminal pay the four card buttons stay visible but
            // cannot be checked.
            if (!(CNN.boolConfig("creditcardpayment") || CNN.boolConfig("TerminalPay")))
            {
                rdvisa.Enabled = false;
                rdMaster.Enabled = false;
                rdAm.Enabled = false;
                rdDis.Enabled = false;
            }

            showreciept();
            setLang();
        }

        /// <summary>
        /// Rebuilds the whole receipt in lbUnionPay: header, order line, items with modifiers,
        /// totals, tax and the payments already recorded, and also resets paymenttype and label2
        /// from the invoice rows.
        /// </summary>
        private void showreciept()
        {
            DataTable dbrs = new DataTable();
            DataTable paydbrs = new DataTable();
            DataTable vdbrs = new DataTable();
            DataTable vdbrs1 = new DataTable();
            DataTable sdbrs = new DataTable();

            MyDBC CN = new MyDBC();
            string strSQL = "SELECT orders.*  from  orders   where  OrderID =" + OrderID.ToString();
            CN.TableFill(CN.Mysqlconn, strSQL, ref dbrs);

            DataRow[] orders = dbrs.Select();
            // An OrderID with no row makes orders[0] throw, so the form needs an existing order.
            DataRow order = orders[0];


            DateTime myday = Convert.ToDateTime(order["TimStamp"]);

            lbUnionPay.Items.Clear();

            //res info
            lbUnionPay.Items.Add(CNN.resname);
         
            lbUnionPay.Items.Add(CNN.streetname);
            lbUnionPay.Items.Add(CNN.cityname + "," + CNN.statename + " " + CNN.zipcode);
            lbUnionPay.Items.Add(CNN.telinfo);
            if (CNN.faxinfo != string.Empty)
            {
                lbUnionPay.Items.Add(CNN.faxinfo);
            }
            lbUnionPay.Items.Add("Date: " + myday.Date.ToString("MM/dd/yyyy"));
            lbUnionPay.Items.Add("");

            int iordertype = Convert.ToInt32(order["OrderType"]);
            // Adding a tiny amount before rounding pushes exact halves upward despite Math.Round's
            // default round-to-even, e.g. a stored 2.345 (held as 2.34499...) becomes 2.3451 and
            // rounds to 2.35.
            double debtsubtotal = Math.Round(Convert.ToDouble(order["Subtotal"]) + 0.0001, 2);
            double debtdis = Math.Round(Convert.ToDouble(order["Discount"]) + 0.00001, 2);
            double debttax = Math.Round(Convert.ToDouble(order["tax"]) + 0.0001, 2);
            double debttip = Math.Round(Convert.ToDouble(order["gratuity"]) + 0.0001, 2);
            double debtpaid = Math.Round(Convert.ToDouble(order["paidamount"]) + 0.0001, 2);
            double iCouponTotal = Math.Round(Convert.ToDouble(order["couponTotal"]) + 0.0001, 2);
           

            double deb = 0;
            double dbOtherCharge = Math.Round(Convert.ToDouble(order["OtherCharge"]) + 0.0001, 2);
            // For a split order the details may live on the order it came from; when SplitFrom is
            // empty the order counts as its own source.
            string sMode = CNN.SplitMode(OrderID);
            string sFrom = CNN.SplitFrom(OrderID);
            if (sFrom == "") sFrom = OrderID.ToString();
            // Divisor for split-by-amount shares: if SplitNum returns 2, each item amount and the
            // tax are shown as thirds.
            int iSplitNum = CNN.SplitNum(Convert.ToInt32(sFrom)) + 1;
            string sChr = "";
            if (CNN.boolConfig("SubOrderOldStyle") || CNN.boolConfig("SubOrderOldStyleNum/Count"))
            {
                sChr = CNN.getSplitChr(OrderID, sFrom);
            }


            // Delivery charge is read only for order type 0; other types keep deb at 0, which also
            // suppresses the delivery lines below.
            if (iordertype == 0) deb = Math.Round(Convert.ToDouble(order["dcharge"]) + 0.0001, 2);

            lbUnionPay.Items.Add("           Order #" + order["TodaysID"].ToString() + sChr + "  " + (CNN.enLang ? CNN.OrdertypesEn[iordertype] : CNN.OrdertypesCn[iordertype]));
            lbUnionPay.Items.Add("");

            if (sMode == "1")
            {
                lbUnionPay.Items.Add("(Split by Amount from :#" + CNN.getTodaysID(Convert.ToInt32(sFrom)) + ")");
            }
            if (Convert.ToInt32(order["waiterid"]) != -1)
            {
                lbUnionPay.Items.Add("Waiter: " + CNN.getWaiterName(Convert.ToInt32(order["waiterid"])));
            }
            if (order["Tables"].ToString().Trim() != string.Empty)
            {
                lbUnionPay.Items.Add("Table: " + order["Tables"].ToString());
            }
            lbUnionPay.Items.Add("-----------------------------------");
            // Only invoice rows with OpTag=1 are listed as payments.
            strSQL = "select * from invoice  where OpTag=1 and  OrderID=" + OrderID.ToString();
            CN.TableFill(CN.Mysqlconn, strSQL, ref paydbrs);
            CNN.GetOrderDetailInfo(OrderID, ref vdbrs1);
            CNN.GetSpecialDetailInfo(OrderID, ref sdbrs);
            // A split-by-amount order with no detail rows of its own shows the items and modifiers
            // of its source order instead.
            if (sMode == "1" && vdbrs1.Rows.Count == 0)
            {
                CNN.GetOrderDetailInfo(Convert.ToInt32(sFrom), ref vdbrs1);
                CNN.GetSpecialDetailInfo(Convert.ToInt32(sFrom), ref sdbrs);
            }

            DataView myView = new DataView(vdbrs1);
            // Rows whose DishID equals splitbagid are filtered out, so they are neither listed nor
            // counted.
            myView.RowFilter = "DishID <> '" + CNN.splitbagid + "'";
            string dishname;
            double totalItemCount = 0;
            double taxAmt = 0;

            for (int i = 0; i <= myView.Count - 1; i++)
            {
                string dishID;
                int asid;
                double addfee, Quantity;
                string ss;
                double subt;


                dishID = myView[i]["DishID"].ToString();
                asid = Convert.ToInt32(myView[i]["indexs"]);
                addfee = Convert.ToDouble(myView[i]["Fee"]);
                Quantity = Convert.ToDouble(myView[i]["quantity"]);
                ss = "";
                totalItemCount += Quantity;

                double price = Convert.ToDouble(myView[i]["dishprice"]);
                // Line amount is price plus per-item fee times quantity, e.g. (8.50 + 0.50) x 2 =
                // 18.00.
                subt = (price + addfee) * Quantity;
                dishname = CNN.get_DishDesc(dishID);

                if (CNN.GetBoolean(myView[i]["taxable"])
                    && !CNN.GetBoolean(myView[i]["freedish"])
                    && !CNN.GetBoolean(myView[i]["deleted"]))
                {
                    if (sMode == "1")
                    {
                        taxAmt += subt/iSplitNum;
                    }
                    else
                    {
                        taxAmt += subt;
                    }
                }

                string dishinfo = string.Empty;
                if (CNN.getDishName(dishID, ref ss))
                {
                    // The name field width is 20 less the value ChineseNum gives for the name; in
                    // split mode it is 17 and the line ends with "/" and the split count.
                    dishinfo = " " + Quantity.ToString() + "X " + Common.Globals.rdstr(ss, 20 - Common.Globals.ChineseNum(ss)) + Common.Globals.rdm(subt);
                    if (sMode == "1")
                    {
                        dishinfo = " " + Quantity.ToString() + dishname + "X " + Common.Globals.rdstr(ss, 17 - Common.Globals.ChineseNum(ss)) + Common.Globals.rdm(subt) + "/" + System.Convert.ToString(iSplitNum).Trim();
                    }
                    lbUnionPay.Items.Add(dishinfo);
                    CNN.ishot(ref ss); ;
                }

                // A voided or free item keeps its normal line and gets an extra VOIDED or FREE
                // line with the amount shown negative.
                if (CNN.GetBoolean(myView[i]["deleted"]))
                {
                    dishinfo = Common.Globals.rdstr("VOIDED", 40) + "-" + Common.Globals.rdm(subt);
                    lbUnionPay.Items.Add(dishinfo);
                }else
                    if (CNN.GetBoolean(myView[i]["freedish"]))
                {
                    dishinfo = Common.Globals.rdstr("FREE", 40) + "-" + Common.Globals.rdm(subt);
                    lbUnionPay.Items.Add(dishinfo);
                }

                //删除掉不能打折的菜式
                if (!CNN.GetBoolean(myView[i]["deleted"]) && !CNN.GetBoolean(myView[i]["freedish"]))
                {
                    string Notdiscountcata = CNN.config("NotDiscountMenuCata");
                    string[] sdisResult = Notdiscountcata.Split(",".ToCharArray());
                    double iNotDisPrice = 0;
                    if (isInArry(sdisResult, CNN.getmenucatid(dishID).ToString().Trim()))
                    {
                        iNotDisPrice += subt;
                    }
                }

                // Modifiers belong to a detail row through DishIDindex matching its indexs value
                // and are listed in addid order.
                DataRow[] tmpdishnr = sdbrs.Select("DishIDindex=" + asid.ToString(), "addid");

                if (tmpdishnr.Length > 0)
                {
                    for (int j = 0; j <= tmpdishnr.Length - 1; j++)
                    {
                        int specid, methodid;
                        double tamt;
                        int item;
                        string tmtstr;
                        string dishnrname;

                        specid = Convert.ToInt32(tmpdishnr[j]["specialid"]);
                        methodid = Convert.ToInt32(tmpdishnr[j]["methodid"]);
                        tamt = Convert.ToDouble(tmpdishnr[j]["subfee"]);
                        item = Convert.ToInt32(tmpdishnr[j]["item"]);
                        // The modifier amount is shown only when fee times count is positive, e.g.
                        // 0.75 x 2 prints 1.50 while a zero fee prints nothing.
                        tmtstr = (tamt * item) > 0 ? Common.Globals.rdm((tamt * item)) : "";
                        dishnrname = "";
                        //method as string
                        CNN.getspecialname(specid, ref dishnrname, CNN.enLang);


                        dishinfo = "     " + item + "x " + CNN.specialMethod[methodid].TrimEnd() + " " + dishnrname.TrimEnd() + " " + tmtstr;
                        if (sMode == "1")
                        {
                            dishinfo = "     " + item + "x " + CNN.specialMethod[methodid].TrimEnd() + " " + dishnrname.TrimEnd() + "/" + Convert.ToString(iSplitNum).Trim() + " " + tmtstr;
                        }
                        lbUnionPay.Items.Add(dishinfo);
                    }
                }

            }

            double total = debtsubtotal + debttax + deb - debtdis - debtpaid;
            if (CNN.intConfig("CouponVersion") > 0) total -= iCouponTotal;

            lbUnionPay.Items.Add("-----------------------------------");
            //以下为显示:Sub、tax、To pay、Paid、Change
            lbUnionPay.Items.Add(Common.Globals.rdstr(" ", 1) + Common.Globals.rdstr("Total   #:", 23) + Common.Globals.rdint(totalItemCount));
            lbUnionPay.Items.Add(Common.Globals.rdstr(" ", 1) + Common.Globals.rdstr("Sub Total:", 23) + Common.Globals.rdm(debtsubtotal));

            //对某些产品免税
            double iNotTaxes = 0;
            double iTaxes = 0;
            // With tax after discount the discount is passed to caculateorderfeeEx and a NaN
            // result is treated as zero tax; otherwise caculateorderfee computes it without the
            // discount.
            if (CNN.boolConfig("IsTaxAfterDiscount"))
            {
                double iDis = 0;
                iDis = debtdis;
                 CNN.caculateorderfeeEx(myView, iDis, ref iNotTaxes, ref iTaxes);
                if (Double.IsNaN(iTaxes)) iTaxes = 0;
                taxAmt = iTaxes;
            }
            else
            {
                CNN.caculateorderfee(myView, ref iNotTaxes, ref iTaxes);
            }



            // A split-by-amount order shows only its share of the tax.
            if (sMode == "1")
            {
                iTaxes = iTaxes / iSplitNum;
            }

            // Under the dine-in-only rule only order type 1 keeps tax; every other type shows
            // zero.
            if (CNN.boolConfig("AddTaxForDineInOnly"))
            {
                if (iordertype == 1)
                {
                    taxAmt = iTaxes;
                }
                else
                {
                    iTaxes = 0;
                    taxAmt = 0;
                }
            }
            else
            {
                taxAmt = iTaxes;
            }

            if (CNN.boolConfig("CanadaTax"))
            {
                // Canadian mode shows only the GST part of the tax: with tax 13, GstTax 5 and
                // PstTax 8 the line shows 13 x 5 / 13 = 5.
                lbUnionPay.Items.Add(Common.Globals.rdstr(" ", 0) + Common.Globals.rdstr(" GST ", 4) + Common.Globals.rdstr("TAX:", 19) + Common.Globals.rdm(taxAmt * CNN.doubConfig("GstTax") / (CNN.doubConfig("GstTax") + CNN.doubConfig("PstTax"))));
            }
            else
            {
                lbUnionPay.Items.Add(Common.Globals.rdstr(" ", 1) + Common.Globals.rdstr("TAX:", 23) + Common.Globals.rdm(taxAmt));
            }

            // A delivery order with a delivery charge but almost no tax gets tax on the charge
            // alone, printed as a second TAX line, e.g. 3.00 x 0.08 = 0.24.
            if (CNN.boolConfig("EnableTaxForDeliveryFee") && iordertype == 0 && deb > 0.001 && taxAmt < 0.01)
            {
                taxAmt = deb * CNN.TAX3;
                iTaxes = taxAmt;
                lbUnionPay.Items.Add(Common.Globals.rdstr(" ", 1) + Common.Globals.rdstr("TAX:", 23) + Common.Globals.rdm(taxAmt));
            }

            if (debtdis > 0.001)
            {
                lbUnionPay.Items.Add(Common.Globals.rdstr(" ", 1) + Common.Globals.rdstr("Discount:", 23) + Common.Globals.rdm(0 - debtdis));

            }
            if (deb > 0.001)
            {
                lbUnionPay.Items.Add(Common.Globals.rdstr(" ", 1) + Common.Globals.rdstr("Delivery Charge:", 23) + Common.Globals.rdm(deb));
            }
            if (debttip > 0.001)
            {
                // The tip label comes from the TextForTip setting and is not padded like the other
                // total lines.
                lbUnionPay.Items.Add(Common.Globals.rdstr(" ", 1) + CNN.config("TextForTip") + ":" + Common.Globals.rdm(debttip));
            }

            if (dbOtherCharge > 0 && CNN.config("OtherChargeText").Length > 0)
            {
                lbUnionPay.Items.Add(Common.Globals.rdstr(" ", 1) + CNN.config("OtherChargeText") + ":" + Common.Globals.rdm(dbOtherCharge));
            }

            lbUnionPay.Items.Add("-----------------------------------");


            // Payments are listed only when the order's paid amount is above 0.001; label2 then
            // collects the names of the positive payments, separated by spaces.
            if (debtpaid > 0.001)
            {
                string sPayment = "";

                foreach (DataRow dr0000 in paydbrs.Rows)
                {
                    Double Amt = Convert.ToDouble(dr0000["Amount"]);
                    Double TipAmt = Convert.ToDouble(dr0000["Tip"]);
                    int iPaymentType = Convert.ToInt32(dr0000["paymenttype"]);
                    // After the loop paymenttype holds the last row's type, so Confirm without a
                    // new selection writes that type back.
                    paymenttype = iPaymentType;
                    if ((Amt) > 0)
                    {
                        lbUnionPay.Items.Add(Common.Globals.rdstr(" ", 1) + Common.Globals.rdstr("Paid by " + CNN.hashpayment[iPaymentType] + ":", 23) + Common.Globals.rdm(Amt));
                        sPayment = sPayment + CNN.hashpayment[iPaymentType] + " ";
                    }
                    else
                    {
                        // A zero or negative invoice amount is shown as a credit with its sign
                        // flipped, e.g. -5.00 prints as 5.00.
                        lbUnionPay.Items.Add(Common.Globals.rdstr(" ", 1) + Common.Globals.rdstr("Credit(Return)", 23) + ":" + Common.Globals.rdm(0 - Amt));
                    }
                }

                label2.Text = sPayment;
            }

            CN.Mysqlconn.Close();
            CN.Mysqlconn.Dispose();
            CN = null;
        }

        /// <summary>
        /// Exact, case-sensitive match of the category id against each entry of the split config
        /// list.
        /// </summary>
        private bool isInArry(string[] DisCata, string CataID)
        {
            for (int k = 0; k < DisCata.Length; k++)
            {
                if (DisCata[k] == CataID)
                    return true;
            }
            return false;

        }

        /// <summary>
        /// Runs for both the check and uncheck events of a button: the checked one records its type
        /// id, shows its name in label4 and gets a check mark, the unchecked one gets its plain
        /// hashpayment name back.
        /// </summary>
        private void setPayType(RadioButton rdbt,int iPayType)
        {
            if (rdbt.Checked)
            {
                paymenttype = iPayType;
                label4.Text = CNN.hashpayment[iPayType];
                rdbt.FlatStyle = FlatStyle.System;
                rdbt.Text = CNN.hashpayment[iPayType] + "[√]";
            }
            else
            {
                rdbt.FlatStyle = FlatStyle.Standard;
                rdbt.Text = CNN.hashpayment[iPayType];
            }

             UnsetPayType(rdbt, iPayType);
        }

        /// <summary>
        /// Radio buttons only clear each other inside the same container, so this clears the other
        /// group by hand; it acts only while ExtPaygB is visible, which the designer sets to false.
        /// </summary>
        private void UnsetPayType(RadioButton rdbt,int iPayType)
        {  
            if (ExtPaygB.Visible)
            {
                if (rdbt.Checked)
                {
                    // Ids 8 to 11 are the ExtPaygB buttons, so checking one clears the main group
                    // and checking any other clears ExtPaygB; each cleared button's own handler
                    // then restores its text.
                    if (iPayType >= 8 && iPayType <= 11)
                    {
                        rdvisa.Checked = false;
                        rdMaster.Checked = false;
                        rdAm.Checked = false;
                        rdDis.Checked = false;
                        rdCash.Checked = false;
                        rdGift.Checked = false;
                        rdCheck.Checked = false;
                        rdHouse.Checked = false;
                    }
                    else
                    {
                        rdbedit.Checked = false;
                        rdClub.Checked = false;
                        rdCompl.Checked = false;
                        rdCart.Checked = false;
                    }
                }
            }

        }

        /// <summary>
        /// Each handler passes its button and fixed type id: Visa 1, Master 2, Amex 3, Discover 4,
        /// Cash 5, Gift 6, Check 7, House 12, Debit 8, Club 9, Complimentary 10, Carte Blanche 11.
        /// </summary>
        private void rdvisa_CheckedChanged(object sender, EventArgs e)
        {
            setPayType(rdvisa, 1);
        }

        private void rdMaster_CheckedChanged(object sender, EventArgs e)
        {
            setPayType(rdMaster, 2);
        }

        private void rdAm_CheckedChanged(object sender, EventArgs e)
        {
            setPayType(rdAm, 3);
        }

        private void rdDis_CheckedChanged(object sender, EventArgs e)
        {
            setPayType(rdDis, 4);
        }

        private void rdCash_CheckedChanged(object sender, EventArgs e)
        {
            setPayType(rdCash, 5);
        }

        private void rdGift_CheckedChanged(object sender, EventArgs e)
        {
            setPayType(rdGift, 6);
        }

        private void rdCheck_CheckedChanged(object sender, EventArgs e)
        {
            setPayType(rdCheck, 7);
        }

        private void rdHouse_CheckedChanged(object sender, EventArgs e)
        {
            setPayType(rdHouse, 12);
        }

        private void rdbedit_CheckedChanged(object sender, EventArgs e)
        {
            setPayType(rdbedit, 8);
        }

        private void rdClub_CheckedChanged(object sender, EventArgs e)
        {
            setPayType(rdClub, 9);
        }

        private void rdCompl_CheckedChanged(object sender, EventArgs e)
        {
            setPayType(rdCompl, 10);
        }

        private void rdCart_CheckedChanged(object sender, EventArgs e)
        {
            setPayType(rdCart, 11);
        }

        /// <summary>
        /// Sets the type on every invoice row of the order, whatever its OpTag, then redraws the
        /// receipt so the paid lines and label2 show the new payment name.
        /// </summary>
        private void btConfirm_Click(object sender, EventArgs e)
        {
            MyDBC CN = new MyDBC();
            string sSQL = "update invoice set paymenttype = " + paymenttype + "   where  OrderID =" + OrderID.ToString();
            CN.UpdateDB(CN.Mysqlconn, sSQL, null);
            CN.Mysqlconn.Close();
            CN.Mysqlconn.Dispose();
            CN = null;

            showreciept();
        }
    }
}

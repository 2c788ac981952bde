/*
 * Builds the order screen's sub-menu and special-instruction buttons, adds dishes to the in-memory
 * order detail table, and recomputes the order's subtotal, tax, discount, tip, delivery and extra
 * charges for display. Buttons are laid out on panels page by page. Clicking a special applies it
 * to the selected dishes, recalculates their fees and then calls ShowList, which refreshes the
 * list and runs ShowPrice. ShowPrice drives all the money logic: it reads OrderDetailDataTable's
 * default view and the invoice table, calls setDcharge (which may call CalcDistDcharge) and
 * CalOtherCharge, and writes totals into labels and the unpaid-amount boxes. Form fields such as
 * PayableSum, PayableTax, taxamount, Discount, dcharge, dGratuity and OtherCharge are shared by
 * these methods, so the order in which ShowPrice updates them shapes every result.
 */
using System;
using System.Collections;
using System.Data;
using System.IO;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;
using MySql.Data.Types;
using System.Linq;
using System.Drawing.Printing;
using Microsoft.Win32;
using MySql.Data.MySqlClient;

namespace NorraRo
{
    public partial class frmSetOrder : System.Windows.Forms.Form
    {
        //点击子菜单事件
        private void ShowSubMenuDishes(System.Data.DataRow[] myDataRows, int pagenum)
        {
            string menuid;
            string content = "";
            int x, y;
            int count = myDataRows.Length;
            //1行按2个菜显示，行数为：( 子菜项个数 + 余数增加一行 )/ 2
            int rowNum = Convert.ToInt32((count + 1) / 2);
            // Together with the line above, this leaves the right-hand slot of the last row for
            // the Cancel button. With 5 dishes, rowNum is 3: slots 0–4 hold dishes and slot 5
            // holds Cancel. With 4 dishes, rowNum is (5/2)=2 plus 1 = 3: slots 0–3 hold dishes,
            // slot 4 stays empty and slot 5 holds Cancel.
            if (count % 2 == 0) rowNum++;                   //增加一行作为取消按钮所放行
            int pagesize = rowNum * 2;              //每页个数=行数*2
            int start = (pagenum - 1) * pagesize;
            // pagesize is count+1 or count+2, so page 1 holds every dish and any later page
            // returns here without touching the panel. An empty array also returns here for page
            // 1, because start 0 is greater than -1.
            if (start > count - 1)
            {
                return;
            }
            int end = pagenum * pagesize - 1;
            if (end > count - 1)
            {
                end = count - 1;
            }

            //调整子菜单面板大小
            plSubMenu.Height = btHeight * rowNum; 
            // The old buttons are removed before the new page is drawn, so the panel never mixes
            // two sub-menus.
            plSubMenu.Controls.Clear();

            for (int i = start; i <= end; i++)
            {
                // a is the slot on this page, laid out in two columns that are btWidth+20 wide.
                // For example, a = 3 gives x = btWidth+20 and, through integer division 3/2 = 1, y
                // = btHeight.
                int a = i - start;
                x = (a % 2) * (btWidth+20);
                y = Convert.ToInt32(Math.Floor(Convert.ToDouble(a / 2)) * btHeight);

                System.Data.DataRow myrow = myDataRows[i];
                menuid = myrow["subMenuID"].ToString();
                // English text wins when enLang is set. Otherwise the Chinese name is used, passed
                // through TurnSampleCH when the SampleChimeseTexT option is on.
                content = CNN.enLang ? myrow["enDishName"].ToString() : 
                    CNN.boolConfig("SampleChimeseTexT") ? CNN.TurnSampleCH(myrow["CnDishName"].ToString()) : 
                    myrow["CnDishName"].ToString();

                // With the third-language mode on, status 3 keeps the text after the configured
                // separator and status 1 keeps the text before it. Other status values leave the
                // name whole.
                if (CNN.Lang3 && CNN.LangStatus == 3)
                {
                    int pos = content.IndexOf(CNN.config("ThirdLanguageSeparator"));
                    // pos + 1 skips exactly one character at the separator position, so only the
                    // remainder after that one character is kept.
                    if (pos != -1) content = content.Substring(pos + 1);
                }
                if (CNN.Lang3 && CNN.LangStatus == 1)
                {
                    int pos = content.IndexOf(CNN.config("ThirdLanguageSeparator"));
                    if (pos != -1) content = content.Substring(0, pos);
                }

                Button mybutton = new Button();
                mybutton.Tag = menuid;
                mybutton.BackColor = Color.Aquamarine;
                // content is passed by ref, so ishot and isDishColor may change the label text
                // before it reaches the button.
                if (CNN.ishot(ref content) == 1) //菜是HOT类型  
                {
                    mybutton.BackColor = Color.Tomato;
                    mybutton.Text = content;
                }
                else
                {
                    //看看菜是否有颜色设置
                    int Colorindex = CNN.isDishColor(ref content);
                    // An index of 8 is the "no colour found" result, and the default Aquamarine
                    // stays. Any other index selects an entry of DishColorArr.
                    if (Colorindex != 8) //找到了颜色设置
                    {
                        string[] dishColorStr = CNN.DishColorArr[Colorindex].Split(",".ToCharArray());
                        // The entry is read as comma-separated red, green and blue numbers.
                        // Anything other than exactly three parts keeps the current colour.
                        if (dishColorStr.Length == 3) //返回的颜色必须是三个数
                        {
                            mybutton.BackColor = Color.FromArgb(Convert.ToInt32(dishColorStr[0]), Convert.ToInt32(dishColorStr[1]), Convert.ToInt32(dishColorStr[2]));
                        }
                    }
                }

                // The width passed matches the column step used for x, so the two columns sit side
                // by side without overlapping.
                Common.Globals.SetMyButton(mybutton, menuid, content, x, y, btWidth+20, btHeight, i, FlatStyle.Popup, menuFont);
                plSubMenu.Controls.Add(mybutton);
                mybutton.Click += new System.EventHandler(this.Mybuton_click);
            }
            //增加一个取消键
            string strCancel = CNN.funcLang("Cancel");
            Button cancelbutton = new Button();
            // Cancel goes in the right column of the last row (x = btWidth+20, y =
            // btHeight*(rowNum-1)), the slot kept free by the rowNum calculation.
            Common.Globals.SetMyButton(cancelbutton, "btnSubMenuClose", strCancel, btWidth+20, btHeight * (rowNum - 1), btWidth+20, btHeight, 3, FlatStyle.Popup, menuFont);
            cancelbutton.BackColor = Color.Aquamarine;
            plSubMenu.Controls.Add(cancelbutton);
            cancelbutton.Click += new EventHandler(btnSubMenuClose_Click);
        }

        /// <summary>
        /// Appends one dish row for the given category to OrderDetailDataTable and commits it
        /// locally. It silently adds nothing when no dish matches, when GetDishps fails, or when a
        /// scale item reads zero weight.
        /// </summary>
        private void AddNewRow(int catID)
        {
            double dishprice = 0;
            int catChoiceID = 0;
            bool taxable = false;
            int indexs = 0;
            bool IsColor = false;
            bool IsAccounted = false;
            string dishDesc = "";
            System.Data.DataTable dt = CNN.comboinfotable;
            // Only rows with itemcount=1 in this category qualify. Categories below 800 always
            // pass; higher ones pass only when their menuid starts with the current combo dish id.
            // The first matching row supplies the dish.
            System.Data.DataRow[] rs = dt.Select("itemcount=1 and categoryid=" + catID + "  and (categoryid<800 or  menuid like '" + sessionCurrentComboDishID + "%')");  //获取菜的id
            if (rs.Length == 0)
            {
                return;
            }
            string menuid = rs[0]["menuid"].ToString();
            // GetDishps fills price, choice id, taxable, colour and accounting flags through its
            // ref arguments. A false result ends the method with no row added.
            if (!GetDishps(menuid, OrderType, ref dishprice, ref catChoiceID, ref taxable, ref indexs, ref IsColor, ref IsAccounted))
            {
                return;
            }

            //建一条菜品的记录
            DataView dv = OrderDetailDataTable.DefaultView;
            int totalcount = dv.Count;              //查看该单点了多少道菜
            // The new row's sequence number is the last row's indexs in view order plus one (last
            // 7 gives 8), or 1 for an empty order. This replaces whatever GetDishps wrote into
            // indexs.
            if (dv.Count == 0)
            {
                indexs = 1;
            }
            else
            {
                System.Data.DataRowView dr = dv[dv.Count - 1];	//看最近插入的菜是第几道
                int lastOne = System.Convert.ToInt32(dr["indexs"]);
                indexs = lastOne + 1;
            }

            // NewRow only creates the row. The ClearFlag call that follows resets clicked on every
            // existing row, so only the row being built is left marked clicked.
            System.Data.DataRow newOne = OrderDetailDataTable.NewRow();
            //首先清除标志
            ClearFlag();

            dishDesc = CNN.get_DishDesc(menuid);
            // For scale items, the quantity is the weight read from the scale. A zero reading
            // returns here after ClearFlag has already run but before any row is added.
            if (CNN.IsScaleItem(dishDesc))
            {
                double weight = 0;
                CNN.GetScaleWeight(iScaleInterval);
                weight = CNN.DScaleWeight;
                if (weight == 0.0) return;
                newOne["quantity"] = weight;
            }
            else
            {
                newOne["quantity"] = 1;
            }
            newOne["indexs"] = indexs;
            newOne["OrderID"] = OrderID;
            newOne["DishID"] = menuid;
            newOne["fee"] = 0;
            newOne["dishprice"] = dishprice;
            newOne["taxable"] = taxable;
            newOne["finished"] = false;
            newOne["deleted"] = false;
            newOne["clicked"] = true;
            newOne["freedish"] = false;
            // The print sequence is the sum of the current category and dish sequence values held
            // on the form.
            newOne["printseq"] = currentCategoryPrintSeq + currentDishPrintSeq;
            newOne["IsColor"] = IsColor;
            newOne["IsAccounted"] = IsAccounted;
            newOne["IsSendall"] = 0;
            newOne["IsPaid"] = 0;

            OrderDetailDataTable.Rows.Add(newOne);
            // AcceptChanges leaves the new row Unchanged, so later clicked-flag edits through
            // SaveDataRowToDB are committed at once instead of marking it Modified.
            OrderDetailDataTable.AcceptChanges();
        }
		
        /// <summary>
        /// Counts the run of combo items at the bottom of the order and decides whether one more
        /// may be added. The walk goes from the newest row upward, skips deleted rows and rows
        /// whose dish lookup fails, and stops at the first dish that is not both duplicate-allowed
        /// and taxable.
        /// </summary>
        private bool canAdd()
        {
            string dishid;
            string dishName="";
            int indexs=0;
            bool taxable = false;       //菜可以收税
            bool duPlicate = false;     //不允许有重号菜
            int i = OrderDetailDataTable.Rows.Count;
            double count = 0;       //定义一个组合菜的数量计数器
            int iComboMax = GlobalConstants.intMaxNumber;    //初始化一个组合可选菜的最大数量
            //确定该菜是否在菜单中,如果是组合菜就要验证数量是否符合组合菜配餐数量
            for (i = i - 1; i >= 0; i--)		//自底向上读取 
            {
                dishid = OrderDetailDataTable.Rows[i]["DishID"].ToString();
                indexs = System.Convert.ToInt32(OrderDetailDataTable.Rows[i]["indexs"]);
                if ((CNN.GetBoolean(OrderDetailDataTable.Rows[i]["deleted"])))	//已经被删除
                {
                    continue;
                }				
                // getDishName fills dishName, duPlicate and taxable by ref. When it returns false,
                // the row neither counts nor ends the run.
                if (CNN.getDishName(dishid, ref dishName, ref duPlicate, ref taxable))
                {
                    if (duPlicate && taxable)   //重号的并且是菜才计数
                    {
                        // Only the first counted row, the newest, sets the combo maximum through
                        // getComboMaxValid.
                        if (count < 1)
                        {
                            iComboMax = CNN.getComboMaxValid(dishid);    //获取组合的最大菜计数
                        }
                        count++;
                    }
                    else 
                    {
                        // The first ordinary dish marks the top of the current combo, so counting
                        // stops there.
                        break;
                    }
                }
            }
            // Both limits must hold. For example, with a combo maximum of 3, two trailing combo
            // rows give count 2 and true; three give false.
            if (count < GlobalConstants.intMaxNumber && count < iComboMax)       //组合可用菜的数量
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// Same limit check for a known dish id, with the caller supplying how many items are
        /// already counted in currentCount.
        /// </summary>
        private bool canAdd(string DishID, int currentCount)
        {
            string dishName = "";
            bool taxable = false;       //菜可以收税
            bool duPlicate = false;     //不允许有重号菜
            double count = 0;       //定义一个组合菜的数量计数器
            int iComboMax = GlobalConstants.intMaxNumber;    //初始化一个组合可选菜的最大数量
            //确定该菜是否在菜单中,如果是组合菜就要验证数量是否符合组合菜配餐数量
            if (CNN.getDishName(DishID, ref dishName, ref duPlicate, ref taxable))
            {
                if (duPlicate && taxable)   //重号的并且是菜才计数
                {
                    // count starts at 0 here, so the combo maximum is fetched whenever the dish is
                    // duplicate-allowed and taxable; otherwise it stays
                    // GlobalConstants.intMaxNumber.
                    if (count < 1)
                    {
                        iComboMax = CNN.getComboMaxValid(DishID);    //获取组合的最大菜计数
                    }
                }
            }
            if (currentCount < GlobalConstants.intMaxNumber && currentCount < iComboMax)       //组合可用菜的数量
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        //在点单前清除标志
        internal void ClearFlag()
        {
            // A null table is a no-op. Otherwise every row visible in the default view gets
            // clicked = false.
            if(!Object.Equals(OrderDetailDataTable,null))
            {
                for(int i=0;i<=OrderDetailDataTable.DefaultView.Count-1;i++)
                {
                    System.Data.DataRowView dvrow = OrderDetailDataTable.DefaultView[i];
                    SaveDataRowToDB(dvrow, false);
                }
            }

        }
        internal void ShowPrice()
        {
            // ShowPrice recomputes and displays every total for the order; with no detail table it
            // does nothing, not even toggling AutoPhone.
            if (OrderDetailDataTable == null) return;

            //为了防止计算订单费用时影响手机查询在线点单的状态，所以刷新费用时设置手机查询在线点单非激活状态
            bool tmpState = AutoPhone.Enabled;
            AutoPhone.Enabled = false;

            // Tip and tax are reset on each call, while Discount, dcharge, dGratuity and
            // OtherCharge carry over from earlier calls and are adjusted below.
            tipAmt = 0.0;
            taxamount = 0;
            double PayedAmount = 0.0;
            double PayedTax = 0.0;
            double discfee = 0.0;
            System.Data.DataView dv = OrderDetailDataTable.DefaultView;

            //是否启用先计算折扣再计算税
            if (CNN.boolConfig("IsTaxAfterDiscount"))
            {
                // Both calculators fill PayableSum and PayableTax by ref and return discfee, which
                // later moves an amount from the tax line to the subtotal line.
                discfee = CNN.caculateorderfeeEx(dv, Discount, ref PayableSum, ref PayableTax);
            }
            else
            {
                discfee = CNN.caculateorderfee(dv, ref PayableSum, ref PayableTax);
            }

            // PayedAmount and PayedTax come from the invoice rows of sub-orders already paid;
            // PayedAmount is taken off the amounts computed next.
            CNN.caculatepaiddishfee(invoicetable.DefaultView, ref PayedAmount, ref PayedTax);       //付款的子单
            // Coupons are only looked up for a saved order (OrderID > 0); CouponList and
            // CouponAmount keep their old values otherwise.
            if(OrderID>0)CNN.caculateCoupon(OrderID.ToString(),ref CouponList,ref CouponAmount);   //计算优惠券支付的价格
            double myPaid = PayableSum + PayableTax - PayedAmount;          //总金额
            double myPaidNoTax = PayableSum - PayedAmount;                  //未缴纳的税的菜价

            //计算税的情况
            if (!chkPaytaxable.Checked)
            {
                // With AddTaxForDineInOnly, order type 1 keeps the full tax. Other types pay tax
                // only on the categories listed in MustIncludeTaxMenuCatagory, and none when that
                // setting is empty.
                if (CNN.boolConfig("AddTaxForDineInOnly"))
                {
                    if (OrderType == 1)
                    {
                        taxamount = PayableTax;
                    }
                    else
                    {
                        string configTax = CNN.config("MustIncludeTaxMenuCatagory");
                        if (configTax.Length == 0)
                        {
                            taxamount = 0;
                            PayableTax = 0;
                        }
                        else
                        {
                            // The setting is '|'-separated with empty entries dropped, so a value
                            // like "3|7" gives two categories. An all-separator value or an empty
                            // order zeroes the tax.
                            string[] taxCatArr = configTax.Split("|".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                            if (taxCatArr.Length == 0 || dv.Count == 0)
                            {
                                taxamount = 0;
                                PayableTax = 0;
                            }
                            else
                            {
                                // caculateMustTax writes the tax for the listed categories into
                                // taxamount and replaces discfee with its own return value.
                                discfee = CNN.caculateMustTax(dv, ref taxamount, taxCatArr);    //重新计算可以收税的菜的价格
                                PayableTax = taxamount;
                                myPaid = PayableSum + PayableTax - PayedAmount;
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
                // The no-tax checkbox overrides every tax option and zeroes both tax figures.
                PayableTax = 0;
                taxamount = 0.0;
            }
            string strTip = "";
            if(_Tip>0)
            {
                // tipAmt is PayedTax plus the stored gratuity, and the next line sets dGratuity
                // back to tipAmt - PayedTax, that is, its previous value.
                tipAmt = PayedTax + dGratuity;           //增加gra
                dGratuity = tipAmt - PayedTax;
                if ((PayableSum + dcharge) > 0)
                {
                    // The tip percentage is rebuilt from the gratuity: $5 on a $40 subtotal with
                    // $10 delivery gives 10. dcharge here is still the value from before
                    // setDcharge runs further down.
                    _Tip = ((dGratuity) / (PayableSum + dcharge)) * 100.0;
                }
                saveGratuity(OrderID);
                strTip = " Tip: " + string.Format("{0:$0.00}", tipAmt); 
            }
            else
            {
                tipAmt = PayedTax + dGratuity;
                strTip = "";
            }
  
            //计算折扣
            if (CNN.intConfig("OrderAutoDiscountPercent") > 0)
            {
                // An automatic percentage replaces any manual discount: 10 on a $50 subtotal gives
                // $5.
                Discount = PayableSum * CNN.intConfig("OrderAutoDiscountPercent") * 0.01;
            }
            // The discount is capped at the subtotal, so the order total cannot go negative
            // through the discount alone.
            if (Discount > PayableSum * 1) 
            {
                Discount = PayableSum * 1;
            }

            //处理价格小数
            if (Discount != 0.0)
                Discount = System.Convert.ToDouble(Common.Globals.StringFormat(Discount, "0.00"));

            // The discount is rounded to cents first, so the label and every later total use the
            // same two-decimal value.
            if (Discount != 0.0)
            {
                strTip = strTip + "Discount:" + Common.Globals.StringFormat(Discount, "$0.00") + Common.Globals.CRLF;
            }
            else
            {
                strTip += Common.Globals.CRLF;
            }

            // Delivery fees apply when every order type allows them, for order type 0, or when the
            // type number appears as a substring of OrderTypeCanAddDcharge.
            if (CNN.boolConfig("AllOrderTypeCanAddDcharge")
                || OrderType == 0
                || CNN.config("OrderTypeCanAddDcharge").IndexOf(OrderType.ToString()) != -1)
            {
                setDcharge();

                if (CNN.boolConfig("EnableTaxForDeliveryFee"))
                {
                    // Delivery tax uses the TAX3 rate on the fee, is added to the dish tax, and
                    // PayableTax follows it.
                    taxamount += dcharge * CNN.TAX3;
                    PayableTax = taxamount;
                }
            }
            else
            {
                dcharge = 0;
            }

            // An empty order clears delivery, tip, gratuity and the other charge. It also resets
            // the charge button to its plain caption and unticks it when a fixed other-charge is
            // configured.
            if (PayableSum == 0)
            {
                dcharge = 0;
                tipAmt = 0;
                dGratuity = 0;
                OtherCharge = 0.0;
                if (CNN.config("OtherChargeText").Length > 0 && CNN.doubConfig("OtherChargeFixedValue") > 0 && !CNN.boolConfig("AutoAddChargeWhenCreditCardPay"))
                {
                    bnSplitPackager.Text = CNN.config("OtherChargeText");
                    chOtherCharge.Checked = false;
                }
            }
            else if (CNN.boolConfig("AllOrderTypeCanAddDcharge")
                || OrderType == 0
                || CNN.config("OrderTypeCanAddDcharge").IndexOf(OrderType.ToString()) != -1)
            {
                // For orders that may carry delivery, a subtotal below DeliveryMiniDishAmount is
                // raised to it: $8 against a $10 minimum becomes $10. Tax and delivery are not
                // recalculated after this raise.
                if (PayableSum < CNN.doubConfig("DeliveryMiniDishAmount"))
                {
                    PayableSum = CNN.doubConfig("DeliveryMiniDishAmount");
                }
            }
            // The other charge is based on the possibly raised subtotal, and the button caption
            // shows the amount when a percentage or flat value is configured.
            OtherCharge = CalOtherCharge(PayableSum, false);
            if (CNN.config("OtherChargeText").Length > 0 && CNN.doubConfig("OtherChargeValue") > 0 && !CNN.boolConfig("AutoAddChargeWhenCreditCardPay"))
            {
                bnSplitPackager.Text = OtherCharge.ToString() + " " + CNN.config("OtherChargeText");
            }

            if (dcharge > 0)
            {
                strTip = strTip + "Delivery Charge:" + Common.Globals.StringFormat(dcharge, "$0.00");
            }
            // discfee moves between the two lines. With PayableSum 20, discfee 1 and tax 2, the
            // labels read 21.00 and 1.00, and their sum is unchanged.
            lblSubtotal.Text = Common.Globals.StringFormat(PayableSum + discfee, "0.00");
            lblTax.Text = Common.Globals.StringFormat(taxamount - discfee, "0.00");
            if (CNN.boolConfig("IsPrintTaxPcent") && PayableSum > 0.001)
            {
                double taxpcent;
                // When OnlyTAX() returns 1111, the percentage comes from the actual tax over the
                // subtotal, e.g. 1.30 on 20.00 gives 6.500%; otherwise the configured rate times
                // 100 is shown.
                taxpcent = (CNN.OnlyTAX() == 1111) ? Math.Round(taxamount / PayableSum * 100.0, 3) : Math.Round(CNN.OnlyTAX() * 100.0, 3); 
                ltTax.Text = CNN.funcLang("Tax") + Common.Globals.StringFormat(taxpcent, "0.000") + "%";
            }
            else
            {
                ltTax.Text = CNN.funcLang("Tax") + (chkPaytaxable.Checked ? "(" + CNN.funcLang("No Tax") + ")" : "");
            }
            lblDelievery.Text = Common.Globals.StringFormat(dcharge, "0.00");
            // Discount and coupons are shown together as one negative figure.
            lblDiscountNew.Text = Common.Globals.StringFormat(0 - Discount - CouponAmount, "0.00");
            lblTipDel.Text = Common.Globals.StringFormat(tipAmt, "0.00");
            // The grand total is subtotal + delivery + tax - discount + tip - coupons + other
            // charge. For example, 20 + 5 + 2 - 1 + 3 - 0 + 0 = 29.00.
            lbconclusion.Text = Common.Globals.StringFormat(PayableSum + dcharge + taxamount - Discount + tipAmt - CouponAmount + OtherCharge, "0.00");
            // In split mode "1", subtotal and tax come from the first row of the order record
            // instead of the detail rows. The other charge is recomputed as a split share and the
            // total is rebuilt with rdm.
            if (splitMode == "1")
            {
                PayableSum = System.Convert.ToDouble(CNN.ordertable.Rows[0]["subtotal"]);
                taxamount = System.Convert.ToDouble(CNN.ordertable.Rows[0]["tax"]);
                PayableTax = taxamount;
                if (chkPaytaxable.Checked)
                {
                    PayableTax = 0;
                    taxamount = 0;
                }
                OtherCharge = CalOtherCharge(PayableSum, true);
                if (CNN.config("OtherChargeText").Length > 0 && CNN.doubConfig("OtherChargeValue") > 0 && !CNN.boolConfig("AutoAddChargeWhenCreditCardPay"))
                {
                    bnSplitPackager.Text = OtherCharge.ToString() + " " + CNN.config("OtherChargeText");
                }

                lblSubtotal.Text = Common.Globals.StringFormat(PayableSum, "0.00");
                lblTax.Text = Common.Globals.StringFormat(taxamount, "0.00");
                lbconclusion.Text = Common.Globals.rdm(PayableSum + dcharge + taxamount - Discount + tipAmt - CouponAmount + OtherCharge);
                // The 0.001 guard keeps the percentage division away from a zero base;
                // saveGratuity runs either way.
                if ((PayableSum + dcharge) > 0.001)
                {
                    _Tip = ((dGratuity) / (PayableSum + dcharge)) * 100.0;
                }
                saveGratuity(OrderID);
            }
            // The coupon branch runs only when coupons are enabled, the pay panel is open and the
            // coupon box caption carries a dollar amount. Ticking it takes CurrentCouponAmount off
            // the total as well.
            if (CNN.intConfig("CouponVersion") > 0 && palPay.Visible && chkCoupon.Text.IndexOf("$") != -1)
            {
                if(chkCoupon.Checked)
                {
                    if (CurrentCouponAmount > 0)
                    {
                         lbconclusion.Text = Common.Globals.rdm(PayableSum + dcharge + taxamount - Discount + tipAmt - CouponAmount - CurrentCouponAmount + OtherCharge);
                         double tmpPaid = CNN.getOrderPaidAmount(OrderID);
                         // The unpaid amount is the total label parsed back to a number minus what
                         // the database records as already paid for this order; the input box is
                         // set to match.
                         double tmpUnpid = double.Parse(lbconclusion.Text) - tmpPaid;
                         txtUnPaid.Text = Common.Globals.StringFormat(tmpUnpid, "0.00");
                         txtinput.Text = txtUnPaid.Text;
                    }
                }
                else
                {
                    double tmpPaid = CNN.getOrderPaidAmount(OrderID);
                    double tmpUnpid = double.Parse(lbconclusion.Text) - tmpPaid;
                    txtUnPaid.Text = Common.Globals.StringFormat(tmpUnpid, "0.00");
                    txtinput.Text = txtUnPaid.Text;
                }       //免费的优惠券和土豪金优惠券，只要勾选界面上就必须使用优惠券，在save时使用的CurrentCoupon
            }
            else if (palPay.Visible && txtUnPaid.Text != lbconclusion.Text)
            {                
                // Without the coupon path, the unpaid box is refreshed only while the pay panel is
                // open and its text differs from the total label.
                double tmpPaid = CNN.getOrderPaidAmount(OrderID);
                double tmpUnpid = double.Parse(lbconclusion.Text) - tmpPaid;
                txtUnPaid.Text = Common.Globals.StringFormat(tmpUnpid, "0.00");
                txtinput.Text = txtUnPaid.Text;
            }
            //还原手机查询在线点单的状态
            AutoPhone.Enabled = tmpState;
        }
        /// <summary>
        /// Returns the extra order charge for the given subtotal. isSplit1 divides a flat charge
        /// among the parent order and its splits. The result starts from the current OtherCharge,
        /// so an unticked charge keeps its earlier value unless the pay-status rule zeroes it.
        /// </summary>
        private double CalOtherCharge(double PaySum,bool isSplit1)
        {
            //如果设置了指定的值
            if (CNN.config("OtherChargeText").Length > 0 && CNN.doubConfig("OtherChargeFixedValue") > 0 && OtherCharge>0)
            {
                // Once a fixed charge is configured and OtherCharge is already positive, that
                // amount is returned unchanged.
                return OtherCharge;
            }

            double ltRetOtherCharge = OtherCharge;
            //个性功能：只有当餐单产生了付款记录时，才显示加收OtherCharge
            if (CNN.boolConfig("AutoAddChargeWhenCreditCardPay"))
            {
                bool canPay = false;
                if (CNN.ordertable.Rows.Count > 0)
                {
                    // With AutoAddChargeWhenCreditCardPay, the charge is zero until the first
                    // order record's PayStatus is true, or when no order record is loaded.
                    canPay = CNN.GetBoolean(CNN.ordertable.Rows[0]["PayStatus"]);
                }
                if(!canPay)
                    ltRetOtherCharge = 0.0;
            }
            // Only a ticked charge box with a positive subtotal and a configured caption computes
            // a new value from OtherChargeValue.
            if (chOtherCharge.Checked)
            {
                if (PaySum > 0 && CNN.config("OtherChargeText").Length > 0)
                {
                    string str = CNN.config("OtherChargeValue");
                    // An empty or non-numeric OtherChargeValue yields no charge.
                    if (str.Length == 0)
                        ltRetOtherCharge = 0.0;
                    else
                    {
                        if (Common.Globals.IsNumeric(CNN.config("OtherChargeValue")))
                        {
                            double OtherChargeValue = Convert.ToDouble(CNN.config("OtherChargeValue"));
                            // A zero or negative value falls back to OtherChargeFixedValue when
                            // one is set; otherwise the previous amount stays.
                            if (OtherChargeValue <= 0)
                            {
                                //如果OtherChargeValue为0则查看OtherChargeFixedValue是否设置，userguide第61页
                                if (CNN.config("OtherChargeText").Length > 0 && CNN.doubConfig("OtherChargeFixedValue") > 0)
                                {
                                    ltRetOtherCharge = CNN.doubConfig("OtherChargeFixedValue");
                                }
                            }
                            else if (OtherChargeValue > 0 && OtherChargeValue < 1)
                            {
                                // Values between 0 and 1 are rates: 0.035 on $40.00 gives $1.40,
                                // rounding halves away from zero.
                                ltRetOtherCharge = Math.Round(PaySum * OtherChargeValue, 2, MidpointRounding.AwayFromZero);
                            }
                            else
                            {
                                // Values of 1 or more are flat amounts in currency.
                                ltRetOtherCharge = OtherChargeValue;
                                if (isSplit1)
                                {
                                    //子单分子单后价格也翻倍
                                    string fatherOrder = CNN.SplitFrom(OrderID);
                                    if (fatherOrder == "") fatherOrder = OrderID.ToString();
                                    // The flat amount is shared by the parent order and all its
                                    // splits. If SplitNum returns 2, three orders share it, so $6
                                    // becomes $2.00 each. A blank SplitFrom result means this
                                    // order is itself the parent.
                                    int OrderNum = CNN.SplitNum(Convert.ToInt32(fatherOrder)) + 1;
                                    ltRetOtherCharge = Math.Round(OtherChargeValue / OrderNum, 2, MidpointRounding.AwayFromZero);
                                }
                            }
                        }
                        else
                        {
                            ltRetOtherCharge = 0.0; 
                        }
                    }
                }
            }

            return ltRetOtherCharge;
        }
        /// <summary>
        /// Sets dcharge from, in turn, a customer-specific fee, distance pricing, or a
        /// minimum-order rule, then applies the free-delivery threshold and the manual-zero
        /// override.
        /// </summary>
        private void setDcharge()
        {
            // A customer's stored fee is looked up only when none is loaded and a customer id is
            // set (cid is not -1).
            if(dchargeamount<0.01&&cid!=-1)
                  dchargeamount=  CNN.getCustomerDcharge(cid);   //获取对应客户的外卖费

            // Distance pricing needs both the distance table and the store location to be
            // configured (more than two characters each) and no customer fee.
            if(CNN.DistanceDcharge.Trim().Length>2 && CNN.GeoLocation.Trim().Length>2 && dchargeamount<0.01)//如果设置了距离定价配置,并且对应客户没有对应外卖费
            {
                //获取坐标只有在第一次计算的时候才获取
                if(DeliveryAddr=="" || DeliveryAddr !=caddr)//如果地址为空或者订单送货的地址改变
                {
                    // The distance fee is recalculated only when no address was used yet or the
                    // order's address changed, which avoids a new lookup on every price refresh.
                    DeliveryAddr =caddr;
                    if(DeliveryAddr.Trim()!="") //已经存在收货地址
                    {
                        dchargeamount=CalcDistDcharge(DeliveryAddr + " " + ccity + "," + czip);
                    }
                }

                if(dchargeamount>0)
                {
                    // The tiny addend makes values stored just under a half cent, such as 2.005
                    // held as 2.00499…, round up to 2.01 instead of down.
                    dcharge=Math.Round(dchargeamount+0.00001,2);
                }
            }
            else if(dcharge < 0.01 && (CNN.boolConfig("DeliveryFeeMustNotZero")|| TodaysID==0 && dcharge < 0.01))
            {
                //如果配送费小于0.01，并且开启了自动计算最低配送费配置
                if(PayableSum>0 &&  PayableSum +PayableTax -Discount<CNN.doubConfig("MinDelCharAmt"))
                {
                    //在配置了最低配送费的前提下，如果没有设置最低配送费外卖，则采用指定的配送费(DefaultDeliveryFee)
                    if(dchargeamount>0)
                    {
                        // Below the minimum order amount, the stored fee is used when positive;
                        // otherwise DefaultDeliveryFee is used. At or above it, no fee is set
                        // here.
                        dcharge=Math.Round(dchargeamount+0.00001,2);
                    }
                    else
                    {
                        dcharge=Math.Round(CNN.doubConfig("DefaultDeliveryFee")+0.0001,2);
                    }
                }
                else
                {
                    dcharge=0;
                }
            }

            //在配置了最低配送费的前提下，如果几个价格之和达到了配送费要求，则配送费为0
            if(CNN.doubConfig("MinDelCharAmt")>0 && PayableSum +taxamount -Discount>=CNN.doubConfig("MinDelCharAmt"))
            {
                // Reaching MinDelCharAmt with subtotal + tax - discount always makes delivery
                // free, whichever branch set dcharge.
                dcharge=0;
            }
            // A delivery fee the user entered as 0 sticks, unless the fee is configured as never
            // zero.
            if (boolIndchar && inputdcharge == 0 && !(CNN.boolConfig("DeliveryFeeMustNotZero")) ) dcharge = 0;
        }
        /// <summary>
        /// 用GPS计算配送费
        /// </summary>
        /// <param name="strAddr"></param>
        /// <returns></returns>
        private double CalcDistDcharge(string strAddr)
        {
            // The fee comes from a tier table. DistanceDcharge holds entries of the form
            // "limit$fee" separated by ';'. With "3$2;6$4;10$6", a distance of 4.5 gives 4, and 12
            // gives 6 because it is past the last limit.
            double dd = 0;
            double distance = 0;
            // The store location is read as two '|'-separated numbers, the first used as longitude
            // and the second as latitude.
            string[] geoLoc = CNN.GeoLocation.Trim().Split("|".ToCharArray());
            string[] geoLocation;
            // MapRouter "1" geocodes the given address and measures from the store coordinates;
            // any other setting asks MapDistance using the form's own address, city and zip
            // instead of strAddr.
            if(CNN.config("MapRouter")=="1")
            {
                geoLocation=CNN.getGeoCoords(strAddr);

                // Distance stays 0 unless both coordinate pairs are non-blank, which puts the
                // order in the first tier.
                if(geoLoc[0].Trim().Length>0&& geoLoc[1].Trim().Length>0&&geoLocation[0].Trim().Length>0&& geoLocation[1].Trim().Length>0)
                {
                    double flon,flat,tlon,tlat;
                    flon = double.Parse(geoLoc[0]);
                    flat = double.Parse(geoLoc[1]);
                    tlon = double.Parse(geoLocation[0]);
                    tlat = double.Parse(geoLocation[1]);

                    distance = CNN.CalcDistance(flon,flat,tlon,tlat);
                }
            }
            else
            {
                distance = CNN.MapDistance.getDistance(caddr, ccity, czip);
            }

            //获取最匹配的距离
            string[] strDist = CNN.DistanceDcharge.Split(";".ToCharArray());
            bool found = false;
            for (int i = 0; i < strDist.Length; i++)
            {
                // Entries without a '$' are skipped; tiers are checked in listed order, so the
                // first limit above the distance wins.
                string[] tmpDist = strDist[i].Split("$".ToCharArray());
                if (tmpDist.Length > 1)
                {
                    if (distance < Convert.ToDouble(tmpDist[0]) && !found)
                    {
                        dd = Convert.ToDouble(tmpDist[1]);
                        found = true;
                    }
                    // When no limit is above the distance, the last entry's fee applies, provided
                    // the distance is at least that entry's limit.
                    if (i == (strDist.Length - 1) && distance >= Convert.ToDouble(tmpDist[0]) && !found)
                        dd = Convert.ToDouble(tmpDist[1]);
                }
            }

            // A zero result is replaced by DefaultDeliveryFee when fees must not be zero.
            if (dd < 0.01 && CNN.boolConfig("DeliveryFeeMustNotZero"))
                dd = CNN.doubConfig("DefaultDeliveryFee");
            return dd;
        }

        /// <summary>
        /// Closes every running mappoint process and ignores any error it raises.
        /// </summary>
        private void KillMapPoint()
        {
            try
            {
                CNN.FindAndKillProcess("mappoint");//把系统中所有的mappoint都关闭
            }
            catch
            {
            }
        }

        /// <summary>
        /// Deletes every .ptt file in the folder of the given path. Only the folder is used, and
        /// each file that cannot be deleted is skipped.
        /// </summary>
        private void DeleteTmpFiles(string tmpFilename)
        {
            FileInfo fi = new FileInfo(tmpFilename);

            string[] files = Directory.GetFiles(fi.DirectoryName, "*.ptt");
            foreach (string file in files)
            {
                try
                {
                    File.Delete(file);
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// 显示点了的菜品的列表
        /// </summary>
        private void ShowList()
        {
            // The dish list is refreshed before totals are recomputed, so ShowPrice reads the same
            // rows the list shows.
            refreshPnlist();
            ShowPrice();
        }


		/// <summary>
		/// Shows up to four special categories per page on the fixed buttons btnSpCat1–4 and blanks
		/// any unused ones.
		/// </summary>
		private void showspecialcat(int pagenum)
		{
			System.Data.DataView dv=CNN.spcattable.DefaultView;

			int itemnum=dv.Count;
			// Page 2 covers view positions 4–7. A start past the end leaves every button as it
			// was.
			int start=(pagenum-1)*4;
			if(start>itemnum-1)return;
			btnSpCatPrev.Visible=pagenum>1;
			int end=pagenum*4-1;
			if(end>itemnum-1)
			{
				end=itemnum-1;
			}
			btnSpCatNext.Visible=end<itemnum-1;
			int spcatid;
			string content="";
			// The sort is set on the same view that is read below, so rows are taken in the chosen
			// order.
			dv.Sort=CNN.boolConfig("ShowSpecialCatBySeq")?"showseq asc":"spcatid asc";
			int position=0;
			for(int i=start;i<=end;i++)
			{
                position++;
				System.Data.DataRowView myrow=dv[i];
				spcatid=System.Convert.ToInt32(myrow["spcatid"]);
				// Category 999 is never shown, though it still advances position.
				if(spcatid==999)
				{
					continue;
				}
				content=CNN.enLang?myrow["enname"].ToString():myrow["CnName"].ToString();
                SetMySpButton(spcatid.ToString(), content, position, i);
			}
			if (position < 4)
			{
				// Unused slots are cleared: six categories on page 2 fill slots 1 and 2 and blank
				// slots 3 and 4.
				int reset = 4 - position;
				for (int i = 0; i < reset; i++)
				{
					position++;
					SetMySpButton("", "", position, i);
				}
			}
		}


        /// <summary>
        /// Maps slot numbers 1–4 to the four category buttons; any other number is ignored.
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

        private void SetMySpButton1(string spid, string spname, Button mybut, int i)
        {
            mybut.Text = spname;
            mybut.Name = spid;
            // The button's Name holds the category id, and the active category is highlighted in
            // PeachPuff.
            mybut.BackColor = ifCurrentCat(spid) ? Color.PeachPuff : Color.Linen;
        }
        private bool ifCurrentCat(string spid)
        {
            if (filter == "") return false; 
            // The filter must split on '=' into exactly two parts, such as "key=5", and the
            // category matches when its id text equals the right-hand part.
            string[] splitFilter = filter.Split("=".ToCharArray());
            if (splitFilter.Length == 2)
            {
                return (spid == splitFilter[1]);
            }
            return false;
        }

          /// <summary>
          /// Draws one page of up to 24 special buttons in six columns of 93×47 pixels from the
          /// rows matching filter, then ticks the radio button for the current method.
          /// </summary>
          private void showspecial(string filter, int pagenum)
        {
            // Colours are worked out against every dish in the order, not only the selected ones.
            dishindexlist = GetDishIndexIDForSp();
            System.Data.DataView dv = CNN.specialdatatable.DefaultView;
            dv.RowFilter = filter;
            int itemnum = dv.Count;
            // Page 2 covers positions 24–47. When start is past the last row, the panel and paging
            // buttons are left untouched.
            int start = (pagenum - 1) * 24;
            if (start > itemnum - 1) return;
            btSpPrevPage.Visible = pagenum > 1;
            int end = pagenum * 24 - 1;
            if (end > itemnum - 1)
            {
                end = itemnum - 1;
            }
            btSpNextPage.Visible = end < itemnum - 1;
            // Old buttons are disposed before the controls are cleared, so their resources are
            // released and not just detached.
            for (int k = plsp.Controls.Count - 1; k >= 0; k--)
                plsp.Controls[k].Dispose();
            plsp.Controls.Clear();

            //按照sequence排序
            if (CNN.boolConfig("ShowSpecialBySeq"))
            {
                // The sort is applied to the same default view as dv, before any row is read.
                CNN.specialdatatable.DefaultView.Sort = "showseq ASC";
            }
            else
            {
                if (CNN.config("SortSpecialBy").ToLower() == "name")
                    CNN.specialdatatable.DefaultView.Sort = "enContent ASC";
                else
                    CNN.specialdatatable.DefaultView.Sort = "S_ID ASC";
            }


            int isid;        //不用的地方为-1
            int x, y;
            int w = 93;
            int h = 47;
            for (int i = start; i <= end; i++)
            {
                int a = i - start;
                // For slot a = 13, x = 1×93 = 93 and, by integer division 13/6 = 2, y = 2×47 = 94.
                x = (a % 6) * w;
                y = Convert.ToInt32(Math.Floor(Convert.ToDouble(a / 6)) * h);

                System.Data.DataRowView myrow = dv[i];
                isid = System.Convert.ToInt32(myrow["S_ID"]);
                string content = CNN.enLang?myrow["enContent"].ToString():myrow["Content"].ToString();
                Button mybutton = new Button();
                Common.Globals.SetMyButton(mybutton, isid.ToString(), content.Trim(), x, y, w, h, i, System.Windows.Forms.FlatStyle.Flat, specialFont);
                // The button colour is the colours entry at the index from getcolor: 0 when
                // unused, the shared method id, or 7 when dishes differ.
                mybutton.BackColor = colors[Convert.ToInt32(getcolor(isid))];              
                plsp.Controls.Add(mybutton);
                mybutton.Click += new System.EventHandler(this.SPbutton_click);
            }
            // Methods 1–8 each tick one radio button; any other value ticks none.
            switch (method)
            {
                case 1:
                    rtbAdd.Checked = true;
                    break;
                case 2:
                    rtbadd2.Checked = true;
                    break;
                case 3:
                    rtbadd3.Checked = true;
                    break;
                case 4:
                    rtbsub.Checked = true;
                    break;
                case 5:
                    rtbsub2.Checked = true;
                    break;
                case 6:
                    rtbw.Checked = true;
                    break;
                case 7:
                    rtbOnly.Checked = true;
                    break;
                case 8:
                    rtbEmpty.Checked = true;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Returns the method id this special has on every dish in dishindexlist, 7 when dishes
        /// disagree, and 0 for an empty list.
        /// </summary>
        private int getcolor(int spid)
        {
            //如果没有一个菜单位被选择，则颜色就会显示为白色
            if (dishindexlist.Count == 0) return 0;
            int firstSelectedColor = getcolor(System.Convert.ToInt32(dishindexlist[0]), spid);
            foreach (int i in dishindexlist)
            {
                if(firstSelectedColor!=getcolor(i,spid))
                {
                    return 7;
                }
            }
            return firstSelectedColor;
        }

        /// <summary>
        /// Looks up the special on one dish by the two-part key (dish index, special id).
        /// SpecialDetailTable needs a primary key in that column order, and a missing row counts as
        /// method 0.
        /// </summary>
        private int getcolor(int index,int spid)
        {
            System.Data.DataRowCollection rows = SpecialDetailTable.Rows;
            System.Data.DataRow mydataRow = rows.Find(new object[] { index, spid });
            if (mydataRow == null)
            {
                return 0;
            }
            else
                return System.Convert.ToInt32(mydataRow["methodid"]);
        }
        /// <summary>
        /// Needs at least nine captions: 0 normal, 1–3 the add options, 4–5 the subtract options, 6
        /// rtbw, 7 only and 8 empty, with a translated "(Empty)" when the last is blank.
        /// </summary>
        private void loadMethod(string[] str)
        {
            rtbAdd.Text = str[1].ToString();
            rtbadd2.Text = str[2].ToString();
            rtbadd3.Text = str[3].ToString();

            rtbsub2.Text = str[5].ToString();
            rtbsub.Text = str[4].ToString();
            rtbw.Text = str[6].ToString();
            rtbOnly.Text = str[7].ToString();

            rdnormal.Text = str[0].ToString();
            if (str[8].ToString() == "")
            {
                rtbEmpty.Text = "(" + CNN.funcLang("Empty") + ")";
            }
            else
            {
                rtbEmpty.Text = str[8].ToString();
            }
        }

        /// <summary>
        /// Picks the English or Chinese caption set from the enLang setting.
        /// </summary>
        private void loadMethod()
        {
            if (CNN.enLang)
            {
                loadMethod(CNN.specialMethod);
            }
            else
            {
                loadMethod(CNN.specialMethodCN);
            }
        }

        /// <summary>
        /// Hides the sub-menu panel without changing the order.
        /// </summary>
        private void btnSubMenuClose_Click(object sender, EventArgs e)
        {
            plSubMenu.Visible = false;
        }

        /// <summary>
        /// Sets the clicked flag. A row that was Unchanged is committed again so the flag edit does
        /// not mark it Modified; rows already Added or Modified keep their pending state.
        /// </summary>
        private void SaveDataRowToDB(DataRow myDataRow, bool b)//先保存到本地，然后同步到数据库
        {
            bool bb = myDataRow.RowState == DataRowState.Unchanged;
            myDataRow["clicked"] = b;
            if (bb)
            {
                myDataRow.AcceptChanges();
            }
        }
		private void SaveDataRowToDB(System.Data.DataRowView dvrow,bool b)//先保存到本地，然后同步到数据库
		{
            SaveDataRowToDB(dvrow.Row, b);
		}


        /// <summary>
        /// Collects the indexs value of every row in the detail view, in view order, without
        /// filtering deleted rows.
        /// </summary>
        private ArrayList GetDishIndexIDForSp()
        {
            ArrayList alist = new ArrayList();
            foreach (DataRowView myrow in OrderDetailDataTable.DefaultView)
            {
                alist.Add(myrow["indexs"]);
            }
            return alist;
        }
        /// <summary>
        /// Applies the clicked special with the current method either to all selected dishes or,
        /// when none are selected, to the current dish only; fees are recalculated and totals
        /// redisplayed.
        /// </summary>
        private void SPbutton_click(object sender, EventArgs e)
        {
            dishindexlist = GetDishIndexID(false);     //获取选中的菜
            if (dishindexlist.Count > 0)
            {
                System.Windows.Forms.Button button = (System.Windows.Forms.Button)sender;
                // The button's Name must hold the numeric special id, and int.Parse throws
                // otherwise.
                int spId = int.Parse(button.Name);
                iCurrentSpecialId = spId;
                if (addsptodishs(dishindexlist, spId, method, SpecialDetailTable))
                {
                    // A successful apply repaints the button in the method's colour.
                    button.BackColor = colors[method];
                    //#133256 - No price fully for Special
                    if (method > 0 && method < 4 || method > 6)
                    {
                        btnSpPrice.Visible = false;
                        btnSpQuan.Visible = true;
                    }
                    else
                    {
                        btnSpPrice.Visible = false;
                        btnSpQuan.Visible = false;
                    }
                    btnSpPrice.Visible = true;
                    btnSpQuan.Visible = true;
                }
                double dishPrice = 0, totalPrice = 0;
                foreach (int myi in dishindexlist)
                {
                    int indexs = myi;
                    dishPrice = 0;
                    // Each selected dish's fee is recalculated by its indexs; totalPrice sums the
                    // results.
                    RecaculateFee(indexs, ref dishPrice);   //重新计算一个菜的价格
                    totalPrice += dishPrice;
                }

                ShowList();
                if (CNN.boolConfig("AddSpecialShowFeePanel")) btSpFee_Click(sender, e);
                // Customer display types 1 and 2 receive the new total text shown in the total
                // label.
                if (CNN.intConfig("customerdisplayType") == 1)
                {
                    CNN.CustomerDisplayLED1(lbconclusion.Text, "2");
                }
                if (CNN.intConfig("customerdisplayType") == 2)
                {
                    CNN.CustomerDisplayLED2(lbconclusion.Text, "2");
                }
            }
            else  //当前配置不允许选择多个特殊字段
            {
                // The current dish is found by its row position, and currentOldDishIndex + 1 is
                // used as its indexs value. A dish marked deleted is left alone.
                if (!CNN.GetBoolean(OrderDetailDataTable.Rows[currentOldDishIndex]["deleted"]))       //只处理没有被申请删除的菜
                {
                    Button button = (Button)sender;
                    int spId = int.Parse(button.Name);
                    double myIncAmtInput = 0;
                    // For methods 1–6, the surcharge comes from the special's "p" column for that
                    // method; method 2 reads "p2". An unknown special leaves it at 0.
                    if (method > 0 && method < 7)       //按照单价来进行加价
                    {
                        DataRow spRow = CNN.specialdatatable.Rows.Find(spId);
                        if (spRow != null)
                        {
                            myIncAmtInput = Convert.ToDouble(spRow["p" + method]);
                        }
                        // A negative stored price means none is set, so the user types one in.
                        // Cancelling the number pad aborts without changes.
                        if (myIncAmtInput < 0)      //如果特殊膳食没有设置价格
                        {
                            frmNumInput fi = new frmNumInput();
                            fi.ShowDialog();
                            if (!fi.status)
                            {
                                fi.Dispose();
                                return;
                            }
                            else
                                myIncAmtInput = double.Parse(fi.value);                             
                        }
                    }
                    // The special is added with the surcharge, its extra display is refreshed, and
                    // the dish price is recalculated before totals are redrawn.
                    addsptodish(currentOldDishIndex + 1, spId, method, SpecialDetailTable,myIncAmtInput);
                    moreSpShow(currentOldDishIndex + 1);
                    double dishPrice = 0;
                    RecaculateFee(currentOldDishIndex + 1, ref dishPrice);    //重新计算菜的价格
                    ShowList();
                    if (CNN.intConfig("customerdisplayType") == 1)
                    {
                        CNN.CustomerDisplayLED1(lbconclusion.Text, "2");
                    }
                    if (CNN.intConfig("customerdisplayType") == 2)
                    {
                        CNN.CustomerDisplayLED2(lbconclusion.Text, "2");
                    }
                }
            }
        }
	}
}
